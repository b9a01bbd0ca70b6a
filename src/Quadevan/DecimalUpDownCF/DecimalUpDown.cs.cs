using System.Windows.Forms;

namespace Quadevan.DecimalUpDownCF
{
    /// <summary>
    /// Raised when focus moves, with FocusEventArgs giving the details.
    /// </summary>
    public delegate void ChangeFocusEventDelegate(object sender, FocusEventArgs e);

}
