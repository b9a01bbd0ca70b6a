using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using Bold;
using WM.SmartFormatter;
using WM.SmartFormatter.LikeWinMo2003;
using ElbeRix.Flow.Client.CE2.Properties;
using ElbeRix.Flow.Client.CE2.Services;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Client.CE2.Views;
using ElbeRix.Flow.Communication.Client.ServerProxy;
using ElbeRix.Flow.Communication.DC.Administration.Configuration;
using ElbeRix.Flow.Communication.DC.WorkflowRuntime;
using ElbeRix.Flow.Engine.Runtime.Step;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Flow.Engine.Runtime.Workflow;
using ElbeRix.Flow.RemoteProxy.Communication;
using ElbeRix.Framework.Util;
using ElbeRix.Flow.Engine.Runtime.Scope;
using ElbeRix.Flow.Client.CE2.Views.Execution;
using ElbeRix.Flow.Client.CE2.Views.Business;
using ElbeRix.Flow.Client.CE2.Controller.Execution;
using ElbeRix.Flow.Communication.DC.Administration.Branding;
using Theme = ElbeRix.Flow.Client.CE2.Design.Theme;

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
