/*
 * Event data that carries one pinned step instance in a settable property.
 */
namespace ElbeRix.Flow.Client.CE2.AppEventArgs {
    using System;
    using ElbeRix.Flow.Engine.Runtime.Step;

    public class PinnedUserStepOpenedEventArgs : EventArgs {
        public PinnedStepInstance PinnedStep { get; set; }
    }
}
