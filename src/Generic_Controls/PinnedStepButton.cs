/*
 * A picture box that carries the pinned step it stands for, along with the whole list of pinned
 * steps.
 */
using System.Collections.Generic;
using ElbeRix.Flow.Engine.Runtime.Step;
using System.Windows.Forms;

namespace ElbeRix.Flow.Client.CE2.Generic_Controls
{
    public class PinnedStepButton : PictureBox
    {
        public PinnedStepInstance PinnedStep { get; set; }
        public List<PinnedStepInstance> AllPinnedSteps { get; set; }

    }
}
