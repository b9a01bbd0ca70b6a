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
            using (var uMefForm = new UserMessageExceptionFrom())
            {
                uMefForm.Bind(fex);
                // The popup is centred on the screen's working area, so with a 240 wide area and
                // an 80 wide form, Left is 120 - 40 = 80.
                uMefForm.Location = new Point(
                    (Screen.PrimaryScreen.WorkingArea.Width / 2) - (uMefForm.Width/2),
                    (Screen.PrimaryScreen.WorkingArea.Height / 2) - (uMefForm.Height / 2));
                uMefForm.ShowDialog();
                
            };

            // This always returns OK, whatever way the dialog was closed.
            return DialogResult.OK;

        }
    }
}
