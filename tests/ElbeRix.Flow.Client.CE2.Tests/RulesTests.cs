using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE2.Services;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Framework.Storage;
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
            foreach (var c in "ab;471;x;;") recognizer.KeyPress(new KeyPressEventArgs(c));
            Assert.Equal(new[] { "471", "" }, scans);
        }

        [Fact]
        public void StoragesKeepEntriesAndSubsectors()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            foreach (IPersistentStorage storage in new IPersistentStorage[] { new DiskStorage(folder), new MemoryStorage() })
            {
                storage.WriteEntry("a", s => s.Write(new byte[] { 1, 2 }, 0, 2));
                storage.WriteEntry("a", s => s.WriteByte(3));
                storage.RenameEntry("a", "b");
                Assert.Equal(new[] { "b" }, storage.Entries.ToArray());
                using (var read = storage.ReadEntry("b")) Assert.Equal(3, read.ReadByte());
                Assert.Throws(storage is DiskStorage ? typeof(IOException) : typeof(ArgumentException), () => { storage.WriteEntry("c", s => { }); storage.RenameEntry("b", "c"); });

                storage.Subsector("x").WriteEntry("y", s => { });
                Assert.True(storage.Subsector("x").ContainsEntry("y"));
                storage.DeleteEntry("missing");
                storage.DeleteAll();
                Assert.Empty(storage.Entries);
                Assert.Empty(storage.SubsectorsIds);
            }
            Assert.True(Directory.Exists(folder));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DecimalRulesTakeEitherSeparatorButNeverBoth()
        {
            Assert.True(ControlsHelper.IsValidDecimal("12.50"));
            Assert.True(ControlsHelper.IsValidDecimal("12,50"));
            Assert.False(ControlsHelper.IsValidDecimal(".5"));
            Assert.False(ControlsHelper.IsValidDecimal("1.000,5"));
            Assert.False(ControlsHelper.IsValidDecimal("12a"));
            Assert.Equal(12.5m, ControlsHelper.DecimalCultureParse("12,5"));
            Assert.Throws<Exception>(() => ControlsHelper.DecimalCultureParse("1,000.5"));

            var box = new BarcodeTextBox { IsNumeric = true };
            box.Text = "";
            Assert.False(box.HasValidDecimalValue);
            box.Text = "12,50";
            Assert.True(box.HasValidDecimalValue);
            Assert.Equal(12.5m, box.DecimalValue);
        }
    }
}
