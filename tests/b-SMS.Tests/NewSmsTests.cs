using Xunit;

// The client keeps its state in static members (Backend, Settings, managers): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calmera.Aweg.Client.Tests
{
    public class NewSmsTests
    {
        [Fact]
        public void TextSplitterCountsPartsOfALongText()
        {
            TextSplitter splitter = new TextSplitter();
            splitter.Text = new string('a', 160);
            Assert.Equal(1, splitter.NumberOfMessages);
            splitter.Text = new string('a', 161);
            Assert.Equal(2, splitter.NumberOfMessages);
        }
    }
}
