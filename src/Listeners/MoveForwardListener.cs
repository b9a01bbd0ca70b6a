/*
 * Receives step, backtrack and finish callbacks from a running job and turns them into UI events
 * plus a little state. Machine steps raise the enter and exit events and nothing else. On entry, a
 * checkpoint step raises an event carrying its title and text, and a pinned step is recorded once
 * in PinnedSteps. When a job finishes with a follow-on workflow, that workflow's Guid is kept as a
 * string in LinkedWorkflowIdentity.
 */
using System;
using System.Collections.Generic;
using ElbeRix.Flow.Client.Runtime;
using ElbeRix.Flow.Engine.Runtime.Data;
using ElbeRix.Flow.Engine.Runtime.Step;

namespace ElbeRix.Flow.Client.CE2.Listeners
{
    public class MoveForwardListener : IJobListener
    {
        public event EventHandler<CheckpointOccuredEventArgs> OnCheckpointOccured;

        public event EventHandler OnMachineStepEntered;

        public event EventHandler OnMachineStepExited;

        public event EventHandler OnBacktrackOccured;
                /// <summary>
                /// Holds each pinned step at most once, in the order first entered; nothing here
                /// removes entries, not even OnBacktrack.
                /// </summary>
                private readonly List<PinnedStepInstance> pinnedSteps = new List<PinnedStepInstance>();

        public IEnumerable<PinnedStepInstance> PinnedSteps
        {
            get { return pinnedSteps; }
            private set { }
        }

        public void OnEnteredStep(WorkflowStepInstance stepInstance)
        {
            // Machine steps return early, so they are never also checked as checkpoint or pinned
            // steps.
            if (stepInstance.IsMachine())
            {
                if (this.OnMachineStepEntered != null)
                {
                    // Subscribers receive null rather than EventArgs.Empty, here and in the other
                    // raised events.
                    this.OnMachineStepEntered(this, null);
                }
                return;
            }
            if (stepInstance.IsCheckpoint())
            {
                var checkpointInstance = stepInstance.AsCheckpoint();
                if (this.OnCheckpointOccured != null)
                {
                    this.OnCheckpointOccured(this, new CheckpointOccuredEventArgs() { CheckpointText = checkpointInstance.Text, CheckpointTitle = checkpointInstance.Title });
                }
            }
            else if (stepInstance.IsPinned())
            {
                // Contains relies on the pinned instance's equality, so entering an equal pinned
                // step again adds nothing.
                if (!pinnedSteps.Contains(stepInstance.AsPinned()))
                    pinnedSteps.Add(stepInstance.AsPinned());
            }

        }

        public void OnExitedStep(WorkflowStepInstance stepInstance)
        {
            if (stepInstance.IsMachine())
            {
                if (this.OnMachineStepExited != null)
                {
                    this.OnMachineStepExited(this, null);
                }
                return;
            }
        }


        public void OnBacktrack(IEnumerable<WorkflowStepInstance> stepInstances)
        {
            if (this.OnBacktrackOccured != null)
            {
                this.OnBacktrackOccured(this, null);
            }
        }


        public void OnFinished(RecordTrinket resultOrNull, Guid nextWorkflowOrEmpty)
        {
            // An empty Guid means no follow-on workflow, and then the previous
            // LinkedWorkflowIdentity is left as it was, not cleared.
            if (nextWorkflowOrEmpty != Guid.Empty)
            {
                this.LinkedWorkflowIdentity = nextWorkflowOrEmpty.ToString();
            }
        }

        public string LinkedWorkflowIdentity { get; private set; }


        public void OnHandover()
        {
        }
    }
}
