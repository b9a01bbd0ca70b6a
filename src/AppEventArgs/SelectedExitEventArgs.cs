/*
 * Event data carrying one UserStepExit in a settable SelectedExit property.
 */
using System;
using ElbeRix.Flow.Engine.Runtime.Step;

namespace ElbeRix.Flow.Client.CE2.AppEventArgs
{
    public class SelectedExitEventArgs:EventArgs
    {
        public UserStepExit SelectedExit { get; set; }
    }
}
