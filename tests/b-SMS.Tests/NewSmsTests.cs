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

        [Fact]
        public void TextSplitterSplitsShortEmptyAndTooLongTexts()
        {
            TextSplitter splitter = new TextSplitter();
            // The diacritics option may be set before any text.
            splitter.RemoveDiacritics = true;
            splitter.Text = "";
            Assert.Empty(splitter.SplitTextIntoMessages());
            // UCS-2 text of 70 characters is one whole message.
            string ucs2 = new string('\u0436', 70);
            splitter.Text = ucs2;
            Assert.Equal(new[] { ucs2 }, splitter.SplitTextIntoMessages());
            // A text over the cap is cut to it and split into its 10 parts.
            splitter.Text = new string('\u0436', 1000);
            Assert.True(splitter.TooLong);
            Assert.Equal(new string('\u0436', 670), string.Concat(splitter.SplitTextIntoMessages()));
            splitter.Text = new string('a', 2000);
            Assert.True(splitter.TooLong);
            Assert.Equal(new string('a', 1530), string.Concat(splitter.SplitTextIntoMessages()));
            Assert.DoesNotContain(null, splitter.SplitTextIntoMessages());
        }
    }
}
