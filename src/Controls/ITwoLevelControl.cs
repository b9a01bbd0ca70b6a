/*
 * Flow control bound to an InteractionItem that can request a second-level view.
 */
using System;
using ElbeRix.Flow.Engine.Runtime.UI;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    internal interface ITwoLevelControl : IFlowControl
    {
        InteractionItem InteractionItem { get; }
        event EventHandler<EventArgs> ShowSecondLevel;
    }
}
