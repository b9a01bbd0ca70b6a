/*
 * Builds a small fixed, topmost dialog with a message and two buttons; only Take back raises
 * OnTakeBackSitting, and then the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElbeRix.Flow.Client.CE2.Views
{
    /// <summary>
    /// Tells the user that the session is held on another device and offers to take it back.
    /// </summary>
    public class TakeBackSittingForm : Form
    {
        public event EventHandler OnTakeBackSitting;

        public TakeBackSittingForm()
        {
            var label = new Label { Text = "You are logged in on another device.", Location = new Point(10, 10), Size = new Size(200, 40) };
            var takeBackButton = new Button { Text = "Take back", Location = new Point(10, 60), Size = new Size(95, 30) };
            // DialogResult.Cancel makes this button close the form when it is shown modally,
            // without raising the event.
            var closeButton = new Button { Text = "Close", Location = new Point(115, 60), Size = new Size(95, 30), DialogResult = DialogResult.Cancel };
            takeBackButton.Click += (s, e) =>
            {
                // Subscribers run before Close, so the form is still open while they handle the
                // event; with no subscriber the click only closes it.
                if (OnTakeBackSitting != null) OnTakeBackSitting(this, EventArgs.Empty);
                Close();
            };
            Controls.AddRange(new Control[] { label, takeBackButton, closeButton });
            ClientSize = new Size(220, 100);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            StartPosition = FormStartPosition.Manual;
            ControlBox = false;
            TopMost = true;
            Text = "Session";
        }
    }
}
