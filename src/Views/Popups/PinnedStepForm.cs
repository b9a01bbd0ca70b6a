using System.Drawing;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Generic_Controls;

namespace ElbeRix.Flow.Client.CE2.Views.Popups
{
    /// <summary>
    /// The popup that shows a pinned step above a button that closes it.
    /// </summary>
    public class PinnedStepForm : Form
    {
        public PinnedStepForm()
        {
            var closeButton = new TextOnlyButton { Dock = DockStyle.Bottom, Height = 32, Text = "Close", BackColor = Color.White };
            closeButton.Klick += (s, e) => Close();
            Controls.Add(closeButton);
            BackColor = Color.White;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
        }
    }
}
