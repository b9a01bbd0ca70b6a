/*
 * These xUnit tests drive the client's MainForm against a FlowServer started for each test and
 * logged in as "u1". Each test opens the "Delivery" row, fills the barcode boxes of the step, taps
 * named execution buttons, and then checks label texts, box contents, menu rows and the lines the
 * server printed. xUnit builds a new instance for every test, so the constructor and Dispose give
 * each test its own server and form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
using ElbeRix.Flow.Client.CE2.Views.Execution;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class WorkflowTests : IDisposable
    {
        private readonly global::FlowServer.FlowServer _server;
        private readonly MainForm _form;

        public WorkflowTests()
        {
            string address;
            _server = Ui.StartServer(out address);
            _form = Ui.LoggedIn(address, "u1");
        }

        public void Dispose()
        {
            _server.Stop();
            _form.Close();
        }

        private void Open(string row)
        {
            Ui.TapRow(Ui.Find<CustomListBox>(_form), row);
        }

        private string StepText
        {
            // Joins every Label text of the current step with "|". Tests then use Contains on the
            // whole step, or Split('|').First() to read only the first label.
            get { return string.Join("|", Ui.All(Ui.Find<UserStepPanel>(_form)).OfType<Label>().Select(l => l.Text)); }
        }

        private BarcodeTextBox Box(int index)
        {
            // The index counts only BarcodeTextBox controls, in the order Ui.All yields them. The
            // tests treat box 0 as the name and box 1 as the amount. ElementAt throws if the step
            // has fewer boxes.
            return Ui.All(Ui.Find<UserStepPanel>(_form)).OfType<BarcodeTextBox>().ElementAt(index);
        }

        private void Tap(string button)
        {
            // Finds the button by its control Name, for example "_forwardButton", and taps it at
            // point (1, 1). First throws if no control has that name.
            Ui.Tap(Ui.All(Ui.Find<ExecutionButtonsView>(_form)).First(c => c.Name == button), 1, 1);
        }

        private void FillFirstStep()
        {
            Open("Delivery");
            Box(0).Text = "abc";
            Box(1).Text = "12.50";
        }

        [Fact]
        public void AFinishedDeliveryPostsItsResultAndStartsTheLinkedReceipt()
        {
            FillFirstStep();
            // The test expects "abc" to come back as "ABC" once it is typed into the box.
            Assert.Equal("ABC", Box(0).Text);
            Tap("_forwardButton");
            Assert.Contains("Elbe street 12", StepText);
            var grid = Ui.Find<Controls.GridControl>(_form);
            var widths = Ui.Find<ListView>(grid).Columns.Cast<ColumnHeader>().Select(c => c.Width).ToArray();
            // Columns 1 and 2 together must fill the grid to within 24 pixels. For a grid 240
            // wide, their sum must lie between 216 and 240.
            Assert.InRange(widths[1] + widths[2], grid.Width - 24, grid.Width);
            // Collects the text of the dialogs shown during the tap.
            var said = Ui.ClosingModals(() => Tap("_forwardButton"));
            Assert.Contains("The delivery is recorded; it can't be undone from here on.", said);
            Assert.False(Ui.Find<ExecutionButtonsView>(_form).UndoEnabled);

            _form.Show();
            Tap("_exitDisclosureButton");
            Tap("_exitDisclosureButton");
            // After the two taps, Assert.Single requires exactly one ExitSelectorControl on the
            // form.
            var exits = Ui.Find<CustomListBox>(Assert.Single(Ui.All(_form).OfType<ExitSelectorControl>()));
            Assert.Equal(new[] { "Delivered", "Not delivered" }, exits.Items.Cast<ExitListItem>().Select(i => i.Exit.Text));
            Ui.Press("\r");

            // The typed "12.50" must reach the server as 12.5.
            Assert.Contains(_server.Printed, l => l.StartsWith("Result of u1") && l.Contains("<Value Name=\"name\">ABC</Value>")
                && l.Contains("<Value Name=\"amount\">12.5</Value>") && l.Contains("<Value Name=\"kind\">Box</Value>"));
            Assert.Equal("Confirm the receipt.", StepText.Split('|').First());
            Tap("_forwardButton");
            Assert.Equal("Delivery", Ui.RowText(Ui.Find<CustomListBox>(_form).Items[0]));
        }

        [Fact]
        public void ForwardWaitsUntilTheStepIsAcceptable()
        {
            Open("Delivery");
            // Forward is tapped with both boxes empty, then with only the amount filled. The step
            // moves on only after the name is filled too.
            Tap("_forwardButton");
            Box(1).Text = "12.50";
            Tap("_forwardButton");
            Assert.Contains("Recipient", StepText);
            Box(0).Text = "x";
            Tap("_forwardButton");
            Assert.Contains("Elbe street 12", StepText);
        }

        [Fact]
        public void UndoReturnsToTheFirstStepWithItsValues()
        {
            FillFirstStep();
            // Undo is off while the job is still on its first step.
            Assert.False(Ui.Find<ExecutionButtonsView>(_form).UndoEnabled);
            Tap("_forwardButton");
            Tap("_undoButton");
            Assert.Equal("ABC", Box(0).Text);
            Assert.Equal("12.5", Box(1).Text);
        }

        [Fact]
        public void APausedJobResumesFromTheMenuWhereItStood()
        {
            FillFirstStep();
            Tap("_forwardButton");
            Tap("_pauseButton");
            var list = Ui.Find<CustomListBox>(_form);
            // A paused job leaves an accessory image on its menu row. Tapping that row resumes the
            // job at the second step.
            Assert.NotNull(((TwoRowListBoxItem)list.Items[0]).AccessoryImage);
            Ui.TapRow(list, "Delivery");
            Assert.Contains("Elbe street 12", StepText);
            Tap("_undoButton");
            Assert.Equal("ABC", Box(0).Text);
        }

        [Fact]
        public void QuitDropsTheJob()
        {
            FillFirstStep();
            Tap("_quitButton");
            var list = Ui.Find<CustomListBox>(_form);
            // Quit leaves no image on the row. Reopening the row starts the job over with an empty
            // name box.
            Assert.Null(((TwoRowListBoxItem)list.Items[0]).AccessoryImage);
            Ui.TapRow(list, "Delivery");
            Assert.Equal("", Box(0).Text);
        }
    }
}
