using System;
using System.Collections.Generic;

namespace Calmera.Aweg.Client
{
    /// <summary>
    /// The items of a distribution list. Enumerates a copy, so items can be removed while the
    /// collection is iterated.
    /// </summary>
    public class DistributionListItemCollection : IEnumerable<DistributionListItem>
    {
        private List<DistributionListItem> _items = new List<DistributionListItem>();

        public int Count
        {
            get { return _items.Count; }
        }

        public void Add(DistributionListItem item)
        {
            _items.Add(item);
        }

        public bool Remove(DistributionListItem item)
        {
            return _items.Remove(item);
        }

        public IEnumerator<DistributionListItem> GetEnumerator()
        {
            return new List<DistributionListItem>(_items).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The distribution lists, found by their ID.
    /// </summary>
    public class DistributionListCollection : IEnumerable<DistributionList>
    {
        private List<DistributionList> _lists = new List<DistributionList>();

        /// <summary>
        /// The list with the given ID, or null when there is none.
        /// </summary>
        public DistributionList this[object id]
        {
            get { return _lists.Find(delegate(DistributionList dl) { return object.Equals(dl.ID, id); }); }
        }

        public int Count
        {
            get { return _lists.Count; }
        }

        public void Add(DistributionList list)
        {
            _lists.Add(list);
        }

        public void AddRange(IEnumerable<DistributionList> lists)
        {
            _lists.AddRange(lists);
        }

        public void Remove(object id)
        {
            _lists.RemoveAll(delegate(DistributionList dl) { return object.Equals(dl.ID, id); });
        }

        public void Clear()
        {
            _lists.Clear();
        }

        public IEnumerator<DistributionList> GetEnumerator()
        {
            return new List<DistributionList>(_lists).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
