/*
 * Execution screen that holds one interaction item, set in the constructor and not settable from
 * outside afterwards.
 */
namespace ElbeRix.Flow.Client.CE2.Controller.Screens {
    using global::ElbeRix.Flow.Engine.Runtime.UI;

    internal class InteractionItemScreen : ExecutionScreen {
        public InteractionItemScreen(InteractionItem item) {
            InteractionItem = item;
        }

        public InteractionItem InteractionItem { get; private set; }
    }
}
