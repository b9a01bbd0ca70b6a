using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Communication.DC.Administration.Branding;
using ElbeRix.Flow.Communication.DC.Extensions;
using ElbeRix.Flow.Engine.Runtime.Step;
using ElbeRix.Framework.Util;

using ElbeRix.Flow.Client.CE2.Generic_Controls;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Controls;

namespace ElbeRix.Flow.Client.CE2.Views.Execution
{
    /// <summary>
    /// Zeigt die Trigger-Buttons für das View an.
    /// </summary>
    public class ExecutionTopButtonsView : UserControl
    {
        /// <summary>
        /// Three fixed slots, left to right at x 0, 43 and 86; PinnedStepButtons yields them in
        /// this order, and that order is the index mapping to _pinnedSteps.
        /// </summary>
        private DropDownButton _pinned1Button;
        private DropDownButton _pinned2Button;
        private DropDownButton _pinned3Button;
        /// <summary>
        /// Container for designer variables.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region GUI-Designer-Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._pinned1Button = new ElbeRix.Flow.Client.CE2.Generic_Controls.DropDownButton();
            this._pinned2Button = new ElbeRix.Flow.Client.CE2.Generic_Controls.DropDownButton();
            this._pinned3Button = new ElbeRix.Flow.Client.CE2.Generic_Controls.DropDownButton();
            this.SuspendLayout();
            // 
            // _pinned1Button
            // 
            this._pinned1Button.Location = new System.Drawing.Point(0, 1);
            this._pinned1Button.Name = "_pinned1Button";
            this._pinned1Button.Size = new System.Drawing.Size(40, 28);
            this._pinned1Button.TabIndex = 1;
            this._pinned1Button.Text = "dropDownButton1";
            this._pinned1Button.Visible = false;
            // 
            // _pinned2Button
            // 
            this._pinned2Button.Location = new System.Drawing.Point(43, 1);
            this._pinned2Button.Name = "_pinned2Button";
            this._pinned2Button.Size = new System.Drawing.Size(40, 28);
            this._pinned2Button.TabIndex = 2;
            this._pinned2Button.Text = "dropDownButton2";
            this._pinned2Button.Visible = false;
            // 
            // _pinned3Button
            // 
            this._pinned3Button.Location = new System.Drawing.Point(86, 1);
            this._pinned3Button.Name = "_pinned3Button";
            this._pinned3Button.Size = new System.Drawing.Size(40, 28);
            this._pinned3Button.TabIndex = 3;
            this._pinned3Button.Text = "dropDownButton3";
            this._pinned3Button.Visible = false;
            // 
            // ExecutionTopButtonsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._pinned3Button);
            this.Controls.Add(this._pinned2Button);
            this.Controls.Add(this._pinned1Button);
            this.Name = "ExecutionTopButtonsView";
            this.Size = new System.Drawing.Size(229, 31);
            this.ResumeLayout(false);

        }
        #endregion


        /// <summary>
        /// Parallel to PinnedStepButtons: the step at index i is shown on button i. It never holds
        /// more entries than there are buttons.
        /// </summary>
        private List<PinnedStepInstance> _pinnedSteps = new List<PinnedStepInstance>();
        
        /// <summary>
        /// Erzeugt eine neue Instanz des ExecutionTopButtonsView
        /// </summary>
        public ExecutionTopButtonsView()
        {
            InitializeComponent();

            //alle Pinned-Buttons mit einem Info-Icon ausstatten
            PinnedStepButtons.ForEach(b => b.Image = Images.info);

            //Event deployen
            PinnedStepButtons.ForEach(b => b.Klick += PinnedButton_Klick);
        }

        /// <summary>
        /// Zwecks Korrektur des X-Wertes für den Pfeil, der nach unten zeigt
        /// </summary>
        public int GetPinnedArrowX(PinnedStepInstance pinned)
        {
            // Returns 0 when the step is not currently bound, so the arrow falls back to the left
            // edge.
            DropDownButton btn = GetButtonForPinnedStep(pinned);
            if (btn != null)
                //Pfeil bekommt den mittleren Punkt des Buttons
                return btn.Left + (btn.Width / 2);
            else
                return 0;
        }

        /// <summary>
        /// Setzt die Hintergrundfarbe aller Elemente von ExecutionTopButtonsView
        /// </summary>
        /// <param name="backgroundColor"></param>
        public void SetBackgroundColor(Color backgroundColor)
        {
            BackColor = backgroundColor;
        }

        /// <summary>
        /// Bindet die übergebenen PinnedSteps an die entsprechenden Buttons dieser View
        /// </summary>
        /// <param name="pinned"></param>
        /// <param name="activeTheme"></param>
        public void BindPinnedSteps(IEnumerable<PinnedStepInstance> pinned, SharedTheme activeTheme)
        {
            // Materialized once so the enumerable is not enumerated again for the count and the
            // skip.
            PinnedStepInstance[] pinnedArray = pinned.ToArray();
            List<DropDownButton> buttonList = PinnedStepButtons.ToList();

            //ggf. die ältesten PinnedSteps raushauen (die Liste kommt neueste zuerst)
            if (pinnedArray.Length > buttonList.Count)
                _pinnedSteps = pinnedArray.Take(buttonList.Count).ToList();
            else
                _pinnedSteps = pinnedArray.ToList();

            //alle Pinned-Steps ausblenden, die nicht mehr reingehen
            if (_pinnedSteps.Count < buttonList.Count)
                buttonList.Skip(_pinnedSteps.Count).ForEach(b => b.Visible = false);

            //alle gewünschten Steps auf den Buttons reinknallen
            foreach (PinnedStepInstance pinnedStep in _pinnedSteps)
            {
                // A missing or empty color falls back to white, so the parse below always gets a
                // hex string.
                string hexCode = activeTheme.HexCodeForIndexOrFirstOrEmpty(pinnedStep.BackgroundColorIndex);
                // Never null here, because every step in the loop was just put into _pinnedSteps.
                DropDownButton button = GetButtonForPinnedStep(pinnedStep);
                button.Visible = true;
                // The second color is the current BackColor, so SetBackgroundColor should run
                // before binding for the buttons to match.
                button.SetColors(
                    ColorHelper.ParseHexColor(hexCode.IfNullOrEmpty("FFFFFF")),
                    BackColor);
            }
        }

        /// <summary>
        /// Pinned-Step wurde auf dem View verlangt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PinnedButton_Klick(object sender, EventArgs e)
        {
            // Only the three pinned buttons are wired to this handler, so the cast holds.
            var btn = (DropDownButton)sender;

            //finde den entsprechenden Pinned Step
            PinnedStepInstance pinned = GetPinnedStepForButton(btn);

            // Monads.Do is given the event's delegate and the call to it; listeners get the step
            // bound to the tapped button.
            Monads.Do(PinnedStepOpened, 
                    h => h(this, new ValueEventArgs<PinnedStepInstance>(pinned)));
        }

        /// <summary>
        /// Liefert den Button, auf dem der übergebene PinnedStepInstance gehostet wird.
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        private DropDownButton GetButtonForPinnedStep(PinnedStepInstance step)
        {
            // Lookup goes by list position, so if the same instance is bound twice, the first
            // button is returned.
            if (_pinnedSteps.Contains(step))
                return PinnedStepButtons.ElementAt(_pinnedSteps.IndexOf(step));
            return null;
        }

        /// <summary>
        /// Liefert den PinnedStepInstance der auf dem übergebenen Button gehostet wird
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        private PinnedStepInstance GetPinnedStepForButton(DropDownButton button)
        {
            // A button beyond the bound steps has index >= Count and throws; hidden buttons cannot
            // be tapped, so this stays in range.
            return _pinnedSteps[PinnedStepButtons.ToList().IndexOf(button)];
        }

        /// <summary>
        /// Liefert die Anzahl möglicher Pinned-Step-Buttons auf dieser View
        /// </summary>
        private int PinnedStepButtonCount { get { return PinnedStepButtons.Count(); } }

        /// <summary>
        /// Liefert einen IEnumerable über alle verfügbaren pinned-Step-Buttons
        /// </summary>
        private IEnumerable<DropDownButton> PinnedStepButtons
        {
            // An iterator, so each access starts a fresh enumeration; ToList and ElementAt rely on
            // the fixed order 1, 2, 3.
            get
            {
                yield return _pinned1Button;
                yield return _pinned2Button;
                yield return _pinned3Button;
            }
        }

        /// <summary>
        /// Tritt auf, wenn ein gebundener PinnedStep gestartet werden soll
        /// </summary>
        public event EventHandler<ValueEventArgs<PinnedStepInstance>> PinnedStepOpened;
    }
}
