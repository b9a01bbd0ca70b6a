/*
 * Event arguments that carry one integer tab index through a plain read-write property.
 */
using System;

namespace ElbeRix.Flow.Client.CE2.AppEventArgs
{
    public class WorkflowsReloadedEventArgs : EventArgs
    {
        private int _LastTabIndex;
        /// <summary>
        /// Reads 0 until set, and any int, including a negative one, is stored without a check.
        /// </summary>
        public int LastTabIndex
        {
            get { return _LastTabIndex; }
            set { _LastTabIndex = value; }
        }
    }
}
