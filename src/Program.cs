using System;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Properties;
using System.Drawing.Imaging;
using ElbeRix.Flow.Client.CE2.Services;
using ElbeRix.Flow.Client.CE2.Resources;
using ElbeRix.Flow.Client.CE2.Services.Translations;
using ElbeRix.Flow.CE2.Services.FlowLogger;
using ElbeRix.Flow.Client.CE2.Session;

namespace ElbeRix.Flow.Client.CE2
{
    static class Program
    {
        /// <summary>
        /// Main entry - must be MTA
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Runs the message loop on the main form until that form closes.
            Application.Run(new MainForm());
        }
    }
}
