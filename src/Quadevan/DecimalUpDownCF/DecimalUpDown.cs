using System.Drawing;
using System.Windows.Forms;

namespace Quadevan.DecimalUpDownCF
{
    /// <summary>
    /// Raised when focus moves, with FocusEventArgs giving the details.
    /// </summary>
    public delegate void ChangeFocusEventDelegate(object sender, FocusEventArgs e);

    /// <summary>
    /// An up-down box for decimal values, stepping by Increment between Minimum and Maximum.
    /// </summary>
    public class DecimalUpDown : NumericUpDown
    {
        public DecimalUpDown()
        {
            DecimalPlaces = 1;
        }

        /// <summary>
        /// The frame colour; the text area keeps the window colour, so the value stays readable.
        /// </summary>
        public new Color BackColor { get; set; }
    }
}
