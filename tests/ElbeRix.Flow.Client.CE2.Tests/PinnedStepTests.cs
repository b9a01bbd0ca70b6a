/*
 * Tests the top-bar buttons of the execution screen that stand for pinned steps. The first test
 * runs the Delivery workflow on the local server and passes a pinned step. It then opens that
 * step's popup to read back the entered values, and undoes the step. The second test builds a Job
 * from inline XML and drives it around a loop of four steps. It then checks which pinned steps
 * ScreenStack lists and how many buttons ExecutionTopButtonsView shows for them.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE2.Controller.Screens;
using ElbeRix.Flow.Client.CE2.Controls;
using ElbeRix.Flow.Client.CE2.Generic_Controls;
using ElbeRix.Flow.Client.CE2.Views.Execution;
using ElbeRix.Flow.Client.CE2.Views.Popups;
using ElbeRix.Flow.Client.Runtime;
using ElbeRix.Flow.Communication.DC.Administration.Branding;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class PinnedStepTests
    {
        [Fact]
        public void APassedPinnedStepGetsAButtonThatShowsItsItems()
        {
            string address;
            var server = Ui.StartServer(out address);
            try
            {
                var form = Ui.LoggedIn(address, "u1");
                form.Show();
                Ui.TapRow(Ui.Find<CustomListBox>(form), "Delivery");
                var boxes = Ui.All(form).OfType<BarcodeTextBox>().ToList();
                // Entering abc and 1 and moving forward passes the pinned step.
                boxes[0].Text = "abc";
                boxes[1].Text = "1";
                Ui.Tap(Ui.All(form).First(c => c.Name == "_forwardButton"), 1, 1);

                // Only visible drop-down buttons count, and two are visible after the step is
                // passed.
                var buttons = Ui.All(Ui.Find<ExecutionTopButtonsView>(form)).OfType<DropDownButton>().Where(b => b.Visible).ToList();
                Assert.Equal(2, buttons.Count);
                string shown = null;
                int arrow = 0;
                Ui.AnsweringModals(() => Ui.Tap(buttons.Single(b => b.Name == "_pinned2Button"), 1, 1), popup =>
                {
                    Assert.IsType<PinnedStepForm>(popup);
                    // The popup is a PinnedStepForm. Its arrow position is read here for the
                    // assert below, its boxes give the step's values, and its only text button
                    // closes it.
                    arrow = Ui.Find<DroppedDownPanel>(popup).ArrowXPosition;
                    shown = string.Join("|", Ui.All(popup).OfType<BarcodeTextBox>().Select(b => b.Text));
                    Ui.Tap(Ui.All(popup).OfType<TextOnlyButton>().Single(), 1, 1);
                });
                // The entered abc comes back as ABC.
                Assert.Equal("ABC|1", shown);
                Assert.Equal(43 + 20, arrow);

                // Undo steps back before the pinned step, which leaves one visible button.
                Ui.Tap(Ui.All(form).First(c => c.Name == "_undoButton"), 1, 1);
                Assert.Single(Ui.All(Ui.Find<ExecutionTopButtonsView>(form)).OfType<DropDownButton>().Where(b => b.Visible));
            }
            finally { server.Stop(); Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close()); }
        }

        [Fact]
        public void AtMostThreeButtonsShowTheNewestPinnedStepsOnceEach()
        {
            var job = new Job(XElement.Parse(@"<Workflow Id='11111111-1111-1111-1111-111111111111'>
                <Step Id='p1' Pinned='0'><Exit Target='p2' /></Step><Step Id='p2' Pinned='1'><Exit Target='p3' /></Step>
                <Step Id='p3' Pinned='2'><Exit Target='p4' /></Step><Step Id='p4' Pinned='0'><Exit Target='p1' /></Step></Workflow>"));
            job.Start();
            // Starting on p1, four moves go p2, p3, p4 and back to p1, so the job stands on p1
            // again.
            for (int i = 0; i < 4; i++) job.MoveForward(job.CurrentUserStep.Exits[0]);
            var stack = new ScreenStack();
            stack.PushJob(job);
            // Each step appears once, newest visit first. p1 is listed only for its latest visit,
            // not for the start.
            Assert.Equal(new[] { "p1", "p4", "p3", "p2" }, stack.PinnedSteps.Select(p => p.Step.Identity));

            var top = new ExecutionTopButtonsView();
            var host = new Form();
            host.Controls.Add(top);
            host.Show();
            // Three theme colours are passed, and three of the four pinned steps get a visible
            // button.
            top.BindPinnedSteps(stack.PinnedSteps, new SharedTheme(new[] { "FF0000", "00FF00", "0000FF" }));
            Assert.Equal(3, top.Controls.OfType<DropDownButton>().Count(b => b.Visible));
            var pinned = stack.PinnedSteps.ToList();
            // The newest entry has arrow x 20. The oldest, beyond the three buttons, gives 0.
            Assert.Equal(20, top.GetPinnedArrowX(pinned[0]));
            Assert.Equal(0, top.GetPinnedArrowX(pinned[3]));
            host.Close();
        }
    }
}
