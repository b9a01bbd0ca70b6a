/*
 * Event data for an opened workflow: its shared header, identifier, whether it can be started, and
 * a resumable workflow that may be null.
 */
using System;
using ElbeRix.Flow.Communication.DC;
using ElbeRix.Flow.Client.Runtime.Menu;

namespace ElbeRix.Flow.Client.CE2.AppEventArgs
{
    public class WorkflowOpenedEventArgs:EventArgs
    {
        public SharedWorkflowHeader WorkflowHeader { get; set; }
        public String WorkflowIdentifier { get; set; }
        public Boolean IsStartableWorkflow { get; set; }
        public ResumableWorkflow ResumableWorkflowOrNull { get; set; }
    }
}
