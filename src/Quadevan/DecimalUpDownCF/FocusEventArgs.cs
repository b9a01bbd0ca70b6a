using System;

namespace Quadevan.DecimalUpDownCF
{
    /// <summary>
    /// Event data of ChangeFocusEventDelegate.
    /// </summary>
    public class FocusEventArgs : EventArgs
    {
    }
}
