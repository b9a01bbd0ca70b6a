/*
 * Tests the sub-tasks of the Inspection workflow against the local server. Each test gets a fresh
 * server and a form logged in as u1, standing on the inspection step. The constructor sets this
 * up, and Dispose tears it down; xUnit calls Dispose after each test. The helpers open a sub-task
 * row by index, press forward, tell whether the inspection step is shown, and find the errand list
 * of the open sub-task.
 */
using System;
using System.Linq;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
using ElbeRix.Flow.Client.CE2.Controls.SubTasks.SubTaskList;
using ElbeRix.Flow.Client.CE2.Views.Execution;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class SubTaskTests : IDisposable
    {
        private readonly global::FlowServer.FlowServer _server;
        private readonly MainForm _form;

        public SubTaskTests()
        {
            string address;
            _server = Ui.StartServer(out address);
            _form = Ui.LoggedIn(address, "u1");
            Ui.TapRow(Ui.Find<CustomListBox>(_form), "Inspection");
        }

        public void Dispose()
        {
            _server.Stop();
            _form.Close();
        }

        private void OpenSubTask(int index)
        {
            // Index counts sub-task rows in the form's depth-first control order.
            Ui.Tap(Ui.All(_form).OfType<SubTaskRowControl>().ElementAt(index), 1, 1);
        }

        private void Forward()
        {
            Ui.Tap(Ui.All(_form).First(c => c.Name == "_forwardButton"), 1, 1);
        }

        private bool OnInspectionStep
        {
            // The inspection step is recognised by its four sub-task rows.
            get { return Ui.All(_form).OfType<SubTaskRowControl>().Count() == 4; }
        }

        private CustomListBox Errands
        {
            get { return Ui.Find<CustomListBox>(Ui.Find<SubtaskListPanel>(_form)); }
        }

        [Fact]
        public void AVerbSubTaskRunsItsSubWorkflowUnlessItCannotRun()
        {
            // Sub-task 1 cannot run and leaves the step in place. Sub-task 0 starts a
            // sub-workflow, and forward finishes it.
            OpenSubTask(1);
            Assert.True(OnInspectionStep);
            OpenSubTask(0);
            Assert.False(OnInspectionStep);
            Forward();
            Assert.True(OnInspectionStep);

            OpenSubTask(0);
            // Pausing the sub-workflow also returns to the inspection step.
            Ui.Tap(Ui.All(_form).First(c => c.Name == "_pauseButton"), 1, 1);
            Assert.True(OnInspectionStep);
        }

        [Fact]
        public void CreatedItemsShowTheirResultAndCanBeDeleted()
        {
            // Sub-task 2 starts with only the New damage row. Each pass of the loop creates one
            // damage item with a part and a size of 12.
            OpenSubTask(2);
            Assert.Equal(new[] { "New damage" }, Errands.Items.Select(Ui.RowText));
            foreach (var part in new[] { "Door", "Hood" })
            {
                Ui.TapRow(Errands, "New damage");
                var boxes = Ui.All(Ui.Find<UserStepPanel>(_form)).OfType<BarcodeTextBox>().ToList();
                boxes[0].Text = part;
                boxes[1].Text = "12";
                Forward();
            }
            var rows = Errands.Items.Cast<TwoRowListBoxItem>().ToList();
            Assert.Equal(new[] { "Damage 1", "Damage 2", "New damage" }, rows.Select(r => r.LargeText));
            // A created item shows its entered values as small text and carries an accessory
            // image.
            Assert.Equal("part Door | size 12", rows[0].SmallText);
            Assert.NotNull(rows[0].AccessoryImage);

            // A tap near the right edge at the top of the first row deletes Damage 1.
            Ui.Tap(Errands, Errands.Width - 2, 2);
            Assert.Equal(new[] { "Damage 2", "New damage" }, Errands.Items.Select(Ui.RowText));
        }

        [Fact]
        public void DoneCheckListErrandsShowGreyedAndTheStepsResultIsPosted()
        {
            // The form is shown so that the focused control receives the Enter sent by Ui.Press.
            _form.Show();
            OpenSubTask(3);
            foreach (var check in new[] { "Tyres", "Lights" })
            {
                Ui.TapRow(Errands, check);
                Ui.Press("\r");
            }
            // Both checks are done and greyed out, and two lines containing 77777777 were sent to
            // the server.
            Assert.All(Errands.Items.Cast<TwoRowListBoxItem>(), r => Assert.False(r.Enabled));
            Assert.Equal(2, _server.Printed.Count(l => l.Contains("77777777")));
            // Tapping a done errand keeps the list open.
            Ui.TapRow(Errands, "Tyres");
            Assert.NotNull(Ui.Find<SubtaskListPanel>(_form));

            // The last text button leaves the list, and forward then sends the step's result line
            // for u1.
            Ui.Tap(Ui.All(_form).OfType<Generic_Controls.TextOnlyButton>().Last(), 1, 1);
            Forward();
            Assert.Contains(_server.Printed, l => l.StartsWith("Result of u1") && l.Contains("44444444"));
        }
    }
}
