/*
 * Contract shared by flow controls: focus handling, completion and acceptability events, and the
 * height the control occupies.
 */
using System;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    internal interface IFlowControl
    {
        bool Focusable { get; }
        void GainFocus();
        event EventHandler Completed;
        bool IsAcceptable { get; }
        event EventHandler AcceptableChanged;
        int ControlHeight { get; }
    }
}
