/*
 * Scrollbar and selection reset hooks a list box exposes to callers.
 */
namespace ElbeRix.Flow.Client.CE2.Generic_Controls
{
    public interface IListBox
    {
        void InvalidateScrollbar();
        void ResetScrollbar();
        void ResetSelection();
    }
}
