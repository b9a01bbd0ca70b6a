/*
 * Shows a model's subtasks as a vertical stack of row controls inside a filling panel. Each row's
 * open event is re-raised as this control's SubTaskOpened, with this control as sender. Rows take
 * their width from ClientSize when Bind runs, then stretch with the control through their left and
 * right anchors.
 */
using System;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Controls.SubTasks.SubTaskList;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Framework.Util;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    public partial class SubTaskListControl : UserControl, IFlowControl 
    {
        private float _scaleFactor = 1;

        /// <summary>
        /// SubTaskOpened is a public delegate field, not an event, so outside code can also assign
        /// or invoke it directly.
        /// </summary>
        public EventHandler<ValueEventArgs<SubTask>> SubTaskOpened;

        public SubTaskListControl(float scaleFactor)
        {
            InitializeComponent();
            _scaleFactor = scaleFactor;
        }

        public void Bind(SubTaskListItem model)
        {
            var currentTop = 0;
            foreach (var subtask in model.SubTasks)
            {
                // A row is marked as not runnable only for a VerbSubTask whose CanRunSubTask is
                // false; every other subtask type passes true as the last argument.
                var isRed = (subtask is VerbSubTask) && (!((VerbSubTask)subtask).CanRunSubTask);
                // The third argument is true only for the first row, the one placed at top 0.
                var rowItem = new SubTaskRowControl(subtask,_scaleFactor, currentTop == 0, !isRed) {Top = currentTop, Width =ClientSize.Width, Anchor = (AnchorStyles.Left | AnchorStyles.Right)};
                rowItem.SubTaskOpened += Row_SubTaskListRowClicked;
                panelSubTaskList.Controls.Add(rowItem);
                // Rows stack top to bottom: with row heights 30 and 40, the rows sit at tops 0 and
                // 30, and the next would start at 70.
                currentTop += rowItem.Height;
            }
        }

        private void Row_SubTaskListRowClicked(object sender, ValueEventArgs<SubTask> e)
        {
            // The row's event args are passed on unchanged; only the sender becomes this control.
            Monads.Do(SubTaskOpened, h => h(this, e));
        }

        #region IFlowControl Member

        public bool Focusable
        {
            get { return true; }
        }
        
        public int ControlHeight
        {
            get { return Height; }
        }

        public void GainFocus()
        {
            
        }

        public event EventHandler Completed;

        public bool IsAcceptable
        {
            get { return true; }
        }

        public event EventHandler AcceptableChanged;

        #endregion

    }
}
