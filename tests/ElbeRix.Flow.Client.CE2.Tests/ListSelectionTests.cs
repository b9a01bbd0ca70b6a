/*
 * Exercises list selection in the execution screen. A first-level control shows the chosen row,
 * and a second-level panel lets the user search and pick rows. A scan can also pick a row
 * directly, governed by the matchOnLargeText, matchOnSmallText and exactMatch settings. The first
 * test walks a whole workflow against the local server through MainForm, while the second builds
 * the control alone on in-memory settings. Both read the control's shown texts from a private
 * field by reflection.
 */
using System.Linq;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
using ElbeRix.Flow.Client.CE2.Controls;
using ElbeRix.Flow.Client.CE2.Views.Execution;
using ElbeRix.Flow.Engine.Runtime.UI;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class ListSelectionTests
    {
        private static string Shown(ListFirstLevelControl control)
        {
            // The _item field is private to the control's base type, so it must be looked up on
            // BaseType. GetField on the derived type does not return private fields declared on a
            // base.
            var item = (TwoRowListBoxItem)control.GetType().BaseType.GetField("_item", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(control);
            return item.LargeText + "|" + item.SmallText;
        }

        [Fact]
        public void ARowIsChosenThroughTheSecondLevel()
        {
            string address;
            var server = Ui.StartServer(out address);
            try
            {
                var form = Ui.LoggedIn(address, "u1");
                // The form is shown so that a control can hold focus for Ui.Press.
                form.Show();
                Ui.TapRow(Ui.Find<CustomListBox>(form), "Picking");
                var firstLevel = Ui.Find<ListFirstLevelControl>(form);
                Assert.Equal("Article|Tap to select", Shown(firstLevel));
                var completed = 0;
                Ui.Find<UserStepPanel>(form).Completed += (s, e) => completed++;
                // A scan of 3 into the step's first barcode box does not complete the step while
                // the list row is still unchosen.
                Ui.Type(Ui.All(Ui.Find<UserStepPanel>(form)).OfType<BarcodeTextBox>().First(), ";3;");
                Assert.Equal(0, completed);

                // Tapping the first-level control opens the second-level panel. Typing "bo" into
                // the focused control narrows the rows to Bolt and Bolt cutter.
                Ui.Tap(firstLevel, 1, 1);
                var secondLevel = Ui.Find<MultiSelectionControl>(Ui.Find<SecondLevelPanel>(form));
                Ui.Press("bo");
                var list = Ui.Find<CustomListBox>(secondLevel);
                Assert.Equal(new[] { "Bolt", "Bolt cutter" }, list.Items.Select(Ui.RowText));
                Ui.TapRow(list, "Bolt");
                // Choosing Bolt returns to the first level, which now shows the row's large and
                // small text.
                Assert.Equal("Bolt|4711", Shown(Ui.Find<ListFirstLevelControl>(form)));

                Ui.All(Ui.Find<UserStepPanel>(form)).OfType<BarcodeTextBox>().First().Text = "3";
                // With a row chosen and the count set to 3, forward moves on to the next step,
                // whose list starts with A1.
                Ui.Tap(Ui.All(form).First(c => c.Name == "_forwardButton"), 1, 1);
                Assert.Equal("A1", Ui.RowText(Ui.Find<CustomListBox>(Ui.Find<MultiSelectionControl>(Ui.Find<UserStepPanel>(form))).Items[0]));
                Ui.TapRow(Ui.Find<CustomListBox>(form), "B1");

                var extras = Ui.Find<ListFirstLevelControl>(form);
                Ui.Tap(extras, 1, 1);
                list = Ui.Find<CustomListBox>(Ui.Find<SecondLevelPanel>(form));
                Ui.TapRow(list, "Manual");
                Ui.TapRow(list, "Sticker");
                // The extras list takes several rows, and Enter confirms them. The first level
                // then shows how many rows were chosen instead of a row's text.
                Ui.Invoke(form, "OnKeyDown", new KeyEventArgs(Keys.Enter));
                Assert.Equal("Extras|2 selected", Shown(Ui.Find<ListFirstLevelControl>(form)));
                form.Close();
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void AScanOnTheFirstLevelSelectsTheMatchingRowByTheScanSettings()
        {
            Ui.FreshSettings();
            // With small text only, the scan 4711 matches Bolt by its small text. The scan 4712
            // appears only in a large text, so it leaves Bolt chosen.
            PersistentDictionary.Instance["matchOnLargeText"] = "False";
            var item = new ListSelectionItem(new[] { new ListRow { RowIndex = 0, LargeText = "Bolt", SmallText = "4711" }, new ListRow { RowIndex = 1, LargeText = "Nut 4712", SmallText = "N" } }) { Prompt = "Article" };
            var control = (ListFirstLevelControl)InteractionControlFactory.CreateInteractionControl(item, 1, 1, 200, new Strings.Translations());

            Ui.Type(control, ";4711;");
            Assert.Equal("Bolt|4711", Shown(control));
            Ui.Type(control, ";4712;");
            Assert.Equal("Bolt", item.Rows.FirstSelectedRow.LargeText);

            PersistentDictionary.Instance["matchOnLargeText"] = "True";
            PersistentDictionary.Instance["matchOnSmallText"] = "False";
            // The control is rebuilt after each settings change. The asserts read the selection
            // from item, which outlives the control. With large text only, 4712 matches "Nut 4712"
            // as part of its large text, while 4711 matches no large text and leaves Nut chosen.
            control = (ListFirstLevelControl)InteractionControlFactory.CreateInteractionControl(item, 1, 1, 200, new Strings.Translations());
            Ui.Type(control, ";4712;");
            Assert.Equal("Nut 4712", item.Rows.FirstSelectedRow.LargeText);
            Ui.Type(control, ";4711;");
            Assert.Equal("Nut 4712", item.Rows.FirstSelectedRow.LargeText);

            // With exactMatch on, "bolt" still matches Bolt regardless of case. "nut" does not
            // match "Nut 4712" as a part of it, so Bolt stays chosen.
            PersistentDictionary.Instance["exactMatch"] = "True";
            control = (ListFirstLevelControl)InteractionControlFactory.CreateInteractionControl(item, 1, 1, 200, new Strings.Translations());
            Ui.Type(control, ";bolt;");
            Assert.Equal("Bolt", item.Rows.FirstSelectedRow.LargeText);
            Ui.Type(control, ";nut;");
            Assert.Equal("Bolt", item.Rows.FirstSelectedRow.LargeText);
        }
    }
}
