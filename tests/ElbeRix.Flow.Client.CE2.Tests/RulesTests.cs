/*
 * Checks two input rules in isolation. The barcode recognizer raises only text found between a
 * pair of markers. The decimal helpers accept a dot or a comma as the separator, but not both in
 * one value.
 */
using System;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE2.Utils;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class RulesTests
    {
        [Fact]
        public void BarcodeRecognizerRaisesOnlyWhatStandsBetweenTwoMarkers()
        {
            Ui.FreshSettings();
            var recognizer = new BarcodeRecognizer();
            var scans = new System.Collections.Generic.List<string>();
            recognizer.BarcodeScanned += (s, e) => scans.Add(e.Value);
            // With ; as the marker, ab stands outside any pair and is dropped, and ;471; raises
            // 471. x is dropped too, and ;; raises an empty scan.
            foreach (var c in "ab;471;x;;") recognizer.KeyPress(new KeyPressEventArgs(c));
            Assert.Equal(new[] { "471", "" }, scans);
        }

        [Fact]
        public void DecimalRulesTakeEitherSeparatorButNeverBoth()
        {
            Assert.True(ControlsHelper.IsValidDecimal("12.50"));
            Assert.True(ControlsHelper.IsValidDecimal("12,50"));
            // A separator with no digit before it fails, as does a value with both separators or a
            // letter.
            Assert.False(ControlsHelper.IsValidDecimal(".5"));
            Assert.False(ControlsHelper.IsValidDecimal("1.000,5"));
            Assert.False(ControlsHelper.IsValidDecimal("12a"));
            Assert.Equal(12.5m, ControlsHelper.DecimalCultureParse("12,5"));
            // Parsing a value that holds both separators throws.
            Assert.Throws<Exception>(() => ControlsHelper.DecimalCultureParse("1,000.5"));

            var box = new BarcodeTextBox { IsNumeric = true };
            // An empty numeric box has no valid decimal. 12,50 parses to 12.5.
            box.Text = "";
            Assert.False(box.HasValidDecimalValue);
            box.Text = "12,50";
            Assert.True(box.HasValidDecimalValue);
            Assert.Equal(12.5m, box.DecimalValue);
        }
    }
}
