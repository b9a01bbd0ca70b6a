/*
 * Shows the navigation buttons of a running step and turns clicks and the Enter key into Paused,
 * Quit, Undo, Forward or ShowExits events for the host. SetExits must be called for each step: it
 * stores the step's exits and shows the text Forward button when there is exactly one, the dots
 * disclosure button when there are several, and neither when there are none. Forward carries the
 * chosen exit, ShowExits the whole list so the host can offer a choice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Framework;
using ElbeRix.Framework.Util;

namespace ElbeRix.Flow.Client.CE2.Views.Execution
{
    public class ExecutionButtonsView : UserControl
    {
        private ElbeRix.Flow.Client.CE.ImageButton _pauseButton;
        private ElbeRix.Flow.Client.CE.ImageButton _quitButton;
        private ElbeRix.Flow.Client.CE2.Generic_Controls.TextOnlyButton _forwardButton;
        private ElbeRix.Flow.Client.CE.ImageButton _exitDisclosureButton;
        private ElbeRix.Flow.Client.CE.ImageButton _undoButton;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts empty, so pressing Enter before the first SetExits raises ShowExits with an empty
        /// list.
        /// </summary>
        List<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit> _exits = new List<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit>();

        public ExecutionButtonsView()
        {
            InitializeComponent();

            _pauseButton.Image = Images.icon_back;
            _quitButton.Image = Images.icon_exit;
            _exitDisclosureButton.Image = Images.dots;
            _undoButton.Image = Images.icon_undo;

            _pauseButton.Klick += PauseButton_Klick;
            _quitButton.Klick += QuitButton_Klick;
            _forwardButton.Klick += ForwardButton_Klick;
            _exitDisclosureButton.Klick += ExitDisclosureButton_Klick;
            _undoButton.Klick += UndoButton_Klick;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._quitButton = new ElbeRix.Flow.Client.CE.ImageButton();
            this._pauseButton = new ElbeRix.Flow.Client.CE.ImageButton();
            this._forwardButton = new ElbeRix.Flow.Client.CE2.Generic_Controls.TextOnlyButton();
            this._exitDisclosureButton = new ElbeRix.Flow.Client.CE.ImageButton();
            this._undoButton = new ElbeRix.Flow.Client.CE.ImageButton();
            this.SuspendLayout();
            // 
            // _quitButton
            // 
            this._quitButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this._quitButton.BackColor = Color.White;
            this._quitButton.Location = new Point(54, 4);
            this._quitButton.Name = "_quitButton";
            this._quitButton.Size = new Size(43, 39);
            this._quitButton.TabIndex = 1;
            this._quitButton.Text = "imageButton2";
            // 
            // _pauseButton
            // 
            this._pauseButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this._pauseButton.BackColor = Color.White;
            this._pauseButton.Location = new Point(4, 4);
            this._pauseButton.Name = "_pauseButton";
            this._pauseButton.Size = new Size(44, 39);
            this._pauseButton.TabIndex = 0;
            this._pauseButton.Text = "imageButton1";
            // 
            // _forwardButton
            // 
            this._forwardButton.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this._forwardButton.BackColor = Color.White;
            this._forwardButton.Font = new Font("Arial", 10F, ((FontStyle)((FontStyle.Bold | FontStyle.Underline))));
            this._forwardButton.Location = new Point(151, 4);
            this._forwardButton.Name = "_forwardButton";
            this._forwardButton.Size = new Size(84, 39);
            this._forwardButton.TabIndex = 2;
            this._forwardButton.Text = "Options";
            this._forwardButton.TextAlignment = StringAlignment.Far;
            // 
            // _exitDisclosureButton
            // 
            this._exitDisclosureButton.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Right)));
            this._exitDisclosureButton.BackColor = Color.White;
            this._exitDisclosureButton.Location = new Point(189, 4);
            this._exitDisclosureButton.Name = "_exitDisclosureButton";
            this._exitDisclosureButton.Size = new Size(46, 39);
            this._exitDisclosureButton.TabIndex = 3;
            this._exitDisclosureButton.Text = "imageButton1";
            // 
            // _undoButton
            // 
            this._undoButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this._undoButton.BackColor = Color.White;
            this._undoButton.Location = new Point(102, 4);
            this._undoButton.Name = "_undoButton";
            this._undoButton.Size = new Size(43, 39);
            this._undoButton.TabIndex = 4;
            // 
            // ExecutionButtonsView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this._undoButton);
            this.Controls.Add(this._exitDisclosureButton);
            this.Controls.Add(this._forwardButton);
            this.Controls.Add(this._quitButton);
            this.Controls.Add(this._pauseButton);
            this.Name = "ExecutionButtonsView";
            this.Size = new Size(238, 46);
            this.ResumeLayout(false);
        }

        public event EventHandler Paused;
        public event EventHandler Quit;
        public event EventHandler Undo;
        public event EventHandler<ValueEventArgs<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit>> Forward;
        public event EventHandler<ValueEventArgs<IEnumerable<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit>>> ShowExits;

        /// <summary>
        /// Resolution order: a single exit goes forward directly; otherwise the first exit flagged
        /// IsDefault goes forward; otherwise the whole list is handed to ShowExits. With three
        /// exits where only the second is default, Enter forwards the second.
        /// </summary>
        public void EnterKey()
        {
            if (_exits.Count == 1) Forward.Do(h => h(this, new ValueEventArgs<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit>(_exits.First())));
            else if (_exits.Any(e => e.IsDefault)) Forward.Do(h => h(this, new ValueEventArgs<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit>(_exits.First(e => e.IsDefault))));
            else ShowExits.Do(h => h(this, new ValueEventArgs<IEnumerable<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit>>(_exits)));
        }

        /// <summary>
        /// Quit and Undo are hidden when disabled, whereas Pause stays visible and is only
        /// disabled.
        /// </summary>
        public bool QuitEnabled
        {
            get
            {
                return _quitButton.Visible;
            }
            set
            {
                _quitButton.Visible = value;
            }
        }

        public bool PauseEnabled
        {
            get
            {
                return _pauseButton.Enabled;
            }
            set
            {
                _pauseButton.Enabled = value;
            }
        }

        public bool UndoEnabled
        {
            get
            {
                return _undoButton.Visible;
            }
            set
            {
                _undoButton.Visible = value;
            }
        }

        public Font ForwardButtonFont
        {
            get
            {
                return _forwardButton.Font;
            }
        }

        public void SetExits(IEnumerable<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit> exits, string defaultText)
        {
            // ToList takes a snapshot, so later changes to the caller's collection do not alter
            // what the buttons emit.
            _exits = exits.ToList();
            _forwardButton.Visible = _exits.Any();

            // The forward and disclosure buttons overlap at the right edge, so each branch leaves
            // at most one of them visible.
            if (_exits.Count() == 1)
            {
                _exitDisclosureButton.Visible = false;
                _forwardButton.Visible = true;
                // An exit without its own text falls back to the caller's defaultText.
                _forwardButton.Text = string.IsNullOrEmpty(_exits.First().Text) ? defaultText : _exits.First().Text;
            }
            else
            {
                // Several or zero exits hide the forward button; the disclosure button appears
                // only when there is at least one exit to list.
                _forwardButton.Visible = false;
                _exitDisclosureButton.Visible = _exits.Any();
            }
        }

        private void QuitButton_Klick(object sender, EventArgs e)
        {
            Quit.Do(h => h(this, EventArgs.Empty));
        }

        private void PauseButton_Klick(object sender, EventArgs e)
        {
            Paused.Do(h => h(this, EventArgs.Empty));
        }

        private void ForwardButton_Klick(object sender, EventArgs e)
        {
            // The forward button is visible only with exactly one exit, so First is that exit.
            Forward.Do(h => h(this, new ValueEventArgs<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit>(_exits.First())));
        }

        private void ExitDisclosureButton_Klick(object sender, EventArgs e)
        {
            ShowExits.Do(h => h(this, new ValueEventArgs<IEnumerable<ElbeRix.Flow.Engine.Runtime.Step.UserStepExit>>(_exits)));
        }

        private void UndoButton_Klick(object sender, EventArgs e)
        {
            Undo.Do(h => h(this, EventArgs.Empty));
        }
    }
}
