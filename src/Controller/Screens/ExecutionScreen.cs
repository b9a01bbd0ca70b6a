using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Services;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Client.CE2.Views;
using ElbeRix.Flow.Engine.Runtime.Step;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Framework.Util;
using ElbeRix.Flow.Client.CE2.Views.Execution;
using ElbeRix.Flow.Communication.DC.Administration.Branding;

namespace ElbeRix.Flow.Client.CE2.Controller.Screens
{
    /// <summary>
    /// Basis für alle Screencontroller
    /// Grundlage für den Clientflow
    /// 1 Screencontroller pro Screen, bei modalen Screens auch 1 Screencontroller pro modalem Screen
    /// </summary>
    internal abstract class ExecutionScreen
    {
        /// <summary>
        /// Protected, so only derived screen controllers can be created.
        /// </summary>
        protected ExecutionScreen()
        {
        }
    }
}
