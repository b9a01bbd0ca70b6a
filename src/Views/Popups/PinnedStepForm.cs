using System.Windows.Forms;

namespace ElbeRix.Flow.Client.CE2.Views.Popups
{
    /// <summary>
    /// The popup that shows a pinned step.
    /// </summary>
    public class PinnedStepForm : Form
    {
        public PinnedStepForm()
        {
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
        }
    }
}
