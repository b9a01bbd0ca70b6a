/*
 * Entry point that creates the main form and runs the Windows Forms message loop until that form
 * closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using ElbeRix.Flow.Client.CE2.Services;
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
            Application.Run(new MainForm());
        }
    }
}
