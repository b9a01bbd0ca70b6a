/*
 * A read-only display of one record field: a bold label above its text, both docked to the top of
 * a white, scrollable panel. The constructor scales both fonts. Bind copies the model's label and
 * text in. FindDesiredHeight then resizes each label to fit its wrapped text at a given width and
 * sets the control's own height from the two.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Flow.Client.CE2.Utils;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    public class RecordFieldControl : UserControl, IFlowControl
    {
        private System.Windows.Forms.Label labelLabel;
        private System.Windows.Forms.Label textLabel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Registrera automatiskt genererad kod

        /// <summary>
        /// Krävs för Designer-stöd - ändra inte
        /// innehållet i den här metoden med kodredigeraren.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelLabel = new System.Windows.Forms.Label();
            this.textLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelLabel
            // 
            this.labelLabel.BackColor = System.Drawing.Color.White;
            this.labelLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelLabel.Location = new System.Drawing.Point(0, 0);
            this.labelLabel.Name = "labelLabel";
            this.labelLabel.Size = new System.Drawing.Size(105, 32);
            this.labelLabel.Text = "this is very long text in label for two lines it should be bold";
            // 
            // textLabel
            // 
            this.textLabel.BackColor = System.Drawing.Color.White;
            this.textLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.textLabel.Location = new System.Drawing.Point(0, 32);
            this.textLabel.Name = "textLabel";
            this.textLabel.Size = new System.Drawing.Size(105, 52);
            this.textLabel.Text = "this is very sdssssssssssssssssssssssssss sdsdssdsdsdsdlong text in label for two lines or ewven sometimes threee";
            // 
            // RecordFieldControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.textLabel);
            this.Controls.Add(this.labelLabel);
            this.Name = "RecordFieldControl";
            this.Size = new System.Drawing.Size(105, 44);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each font is rebuilt at its designer size times the factor, keeping name and style; a
        /// factor of 1 leaves sizes unchanged.
        /// </summary>
        public RecordFieldControl(float textScaleFactor)
		{
			InitializeComponent();

            float labelNewFontSize = this.labelLabel.Font.Size * textScaleFactor;
            float textNewFontSize = this.textLabel.Font.Size * textScaleFactor;

            this.labelLabel.Font = new System.Drawing.Font(this.labelLabel.Font.Name, labelNewFontSize, this.labelLabel.Font.Style);
            this.textLabel.Font = new System.Drawing.Font(this.textLabel.Font.Name, textNewFontSize, this.textLabel.Font.Style);
        }

		#region IFlowControl Members

        public void Bind(RecordFieldItem model)
         {
            this.labelLabel.Text = model.Label;
            // With both labels docked to the top, the control at the back of the z-order is docked
            // first, so sending the field label to the back keeps it above the text.
            this.labelLabel.SendToBack();
            this.textLabel.Text = model.Text;
        }


        /// <summary>
        /// Heights are measured with the current label texts, so this is meaningful only after
        /// Bind. For example, if the label needs 20 px and the text 36 px at this width, the
        /// control becomes 20 + 36 + 5 = 61 px high.
        /// </summary>
        public void FindDesiredHeight(int width)
        {
            Size recordLabelSize = ElbeRix.Flow.Client.CE2.Utils.TextLayout.MeasureString(this.labelLabel, this.labelLabel.Text,
                new Rectangle(0, 0, width, this.labelLabel.Height));

            Size recordTextSize = ElbeRix.Flow.Client.CE2.Utils.TextLayout.MeasureString(this.textLabel, this.textLabel.Text,
                new Rectangle(0, 0, width, this.textLabel.Height));

            this.textLabel.Height = recordTextSize.Height;
            this.labelLabel.Height = recordLabelSize.Height;

            this.Height = this.textLabel.Height + this.labelLabel.Height + 5;
        }

        /// <summary>
        /// The field only displays data, so it reports itself as not focusable, and GainFocus does
        /// nothing.
        /// </summary>
        public bool Focusable
        {
            get { return false; }
        }

        public void GainFocus()
        {
            
        }

        public int ControlHeight
        {
            get { return this.Height; }
        }

        public event EventHandler Completed;

        #endregion

        #region ITextCaptureControl Members

        /// <summary>
        /// Nothing here is edited, so the field never blocks acceptance.
        /// </summary>
        public bool IsAcceptable
        {
            get { return true; }
        }

        public event EventHandler AcceptableChanged;

        #endregion
    }

}
