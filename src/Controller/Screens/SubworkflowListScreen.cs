namespace ElbeRix.Flow.Client.CE2.Controller.Screens {
    using global::ElbeRix.Flow.Engine.Runtime.UI;

    /// <summary>
    /// A screen that lists the errands of an output sub-task.
    /// </summary>
    internal class SubworkflowListScreen : ExecutionScreen {
        public SubworkflowListScreen(OutputSubTask subTask) {
            SubTask = subTask;
        }

        public OutputSubTask SubTask { get; private set; }
    }
}
