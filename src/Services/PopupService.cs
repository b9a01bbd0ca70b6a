/*
 * Shows or creates popup forms centered on the primary screen's working area and maps what the
 * user did in them to a return value. The two Show methods run their form modally and dispose it
 * before returning. CreatePinnedStepPopup returns an unshown form that the caller owns.
 */
using ElbeRix.Flow.Client.CE2.Views.Popups;
using System.Drawing;
using System.Windows.Forms;

namespace ElbeRix.Flow.Client.CE2.Services
{
    public static class PopupService
    {
        public static DialogResult ShowThief()
        {
            // Stays Abort unless OnTakeBackSitting fires before the dialog closes, which switches
            // it to Retry.
            var result = DialogResult.Abort;
            using (var popup = new Views.TakeBackSittingForm())
            {
                // Centering example: a working area of 240 by 320 and a form of 200 by 100 give
                // location (20, 110).
                popup.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width / 2) - (popup.Width / 2), (Screen.PrimaryScreen.WorkingArea.Height / 2) - (popup.Height / 2));
                popup.OnTakeBackSitting += delegate { result = DialogResult.Retry; };
                popup.ShowDialog();
            }
            return result;          

        }

        public static PinnedStepForm CreatePinnedStepPopup(int width, int height)
        {
            var stepPopup = new PinnedStepForm();
            stepPopup.FormBorderStyle = FormBorderStyle.FixedSingle;
            stepPopup.Width = width;
            stepPopup.Height = height;
            stepPopup.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width / 2) - (stepPopup.Width / 2), (Screen.PrimaryScreen.WorkingArea.Height / 2) - (stepPopup.Height / 2));
            return stepPopup;
        }

        public enum UserFormResult { None, LogOut, Settings }

        public static UserFormResult ShowUserForm()
        {
            var result = UserFormResult.None;
            using (var popup = new UserDetailsForm())
            {
                popup.FormBorderStyle = FormBorderStyle.FixedSingle;
                popup.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width / 2) - (popup.Width / 2), (Screen.PrimaryScreen.WorkingArea.Height / 2) - (popup.Height / 2));
                // Each handler records the choice and then closes the form, which ends ShowDialog;
                // closing the form any other way returns None.
                popup.UserFormShowSettings += delegate { result = UserFormResult.Settings; popup.Close(); };
                popup.UserLoggingOut += delegate { result = UserFormResult.LogOut; popup.Close(); };
                popup.ShowDialog();
            }
            return result;
        }
    }
}
