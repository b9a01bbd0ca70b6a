/*
 * Checks that TextMessageControl sets its height from its text when fitted to a width of 200. One
 * word stays between 12 and 40 high. Eighteen repeated sentences must reach more than five times
 * the one-word height, less 8.
 */
using System.Linq;
using ElbeRix.Flow.Client.CE2.Controls;
using ElbeRix.Flow.Engine.Runtime.UI;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class TextMeasuringTests
    {
        [Fact]
        public void ALongStaticTextIsSeveralLinesTall()
        {
            var oneWord = new TextMessageControl(1);
            oneWord.Bind(new StaticTextItem { Text = "Delivery" });
            oneWord.FindDesiredHeight(200);
            var longText = new TextMessageControl(1);
            longText.Bind(new StaticTextItem { Text = string.Join(" ", Enumerable.Repeat("Check the parcel.", 18)) });
            longText.FindDesiredHeight(200);

            Assert.InRange(oneWord.Height, 12, 40);
            Assert.True(longText.Height > 5 * (oneWord.Height - 8), longText.Height + " vs " + oneWord.Height);
        }
    }
}
