/*
 * Carries a checkpoint's title and text with an event.
 */
using System;

namespace ElbeRix.Flow.Client.CE2.Listeners
{
    public class CheckpointOccuredEventArgs:EventArgs
    {
        public string CheckpointText { get; set; }

        public string CheckpointTitle { get; set; }
    }
}
