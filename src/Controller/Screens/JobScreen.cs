namespace ElbeRix.Flow.Client.CE2.Controller.Screens {
    using global::ElbeRix.Flow.Client.Runtime;

    /// <summary>
    /// A screen that shows the current step of a job. A job that will disappear if paused is
    /// dropped, not kept, when the user pauses it.
    /// </summary>
    internal class JobScreen : ExecutionScreen {
        public JobScreen(Job job, bool willDisappearIfPaused) {
            Job = job;
            WillDisappearIfPaused = willDisappearIfPaused;
        }

        public Job Job { get; private set; }

        public bool WillDisappearIfPaused { get; private set; }
    }
}
