/*
 * Flow control that can request full height and signals height changes.
 */
namespace ElbeRix.Flow.Client.CE2.Controls
{
    internal interface IFlexibleHeightControl : IFlowControl
    {
        bool WantsFullHeight { get; }
        int MinHeight { get; }
        void NotifyHeightChanged();
    }
}
