/*
 * Shows a user-message exception in a modal form centred on the primary screen, then disposes it.
 * OK is returned whatever the user does.
 */
using System.Windows.Forms;
using System.Drawing;
using ElbeRix.Flow.Client.CE2.Session;
using Flow6.Library.Exceptions;

namespace ElbeRix.Flow.Client.CE2.Views.Popups
{
    public static class CustomMessageBox
    {
        public static DialogResult Show(FlowClientUserMessageException fex)
        {
            using (var userMessageForm = new UserMessageExceptionFrom())
            {
                userMessageForm.Bind(fex);
                // Centres on the working area; for example, a 240 px wide area and a 200 px wide
                // form give x = 120 - 100 = 20.
                userMessageForm.Location = new Point(
                    (Screen.PrimaryScreen.WorkingArea.Width / 2) - (userMessageForm.Width/2),
                    (Screen.PrimaryScreen.WorkingArea.Height / 2) - (userMessageForm.Height / 2));
                userMessageForm.ShowDialog();
            }

            return DialogResult.OK;

        }
    }
}
