using System.Windows.Forms;
using ElbeRix.Flow.Engine.Runtime.UI;
using System.Drawing;
using ElbeRix.Flow.Client.CE2.Utils;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    /// <summary>
    /// A read-only flow control: it cannot take focus, has no value and is always acceptable.
    /// </summary>
    public class TextMessageControl : UserControl, IFlowControl
    {
        private System.Windows.Forms.Label label;

        /// <summary>
        /// Container for designer variables.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TextMessageControl( float textScaleFactor)
        {
            InitializeComponent();
            // Scales the designer font, for example 9 pt times 1.5 gives 13.5 pt; style and face
            // are kept.
            var newFontSize = label.Font.Size*textScaleFactor;
            label.Font = new Font(label.Font.Name, newFontSize, label.Font.Style);

        }

        public void Bind(StaticTextItem model)
        {
            // Height is not recalculated here; FindDesiredHeight has to be called after Bind.
            label.Text = model.Text;
        }

        public void FindDesiredHeight(int width)
        {
            // Measuring starts at the current label height, but only the width restricts wrapping.
            Size desiredSize = TextLayout.MeasureString(label, label.Text, new Rectangle(0,0,width, label.Height));
            // Adds 8 px for the shadow, so 40 px of text gives a control height of 48.
            Height = desiredSize.Height+8;//8px Schatten
        }

        public bool Focusable
        {
            // Callers must check this first, because GainFocus throws.
            get { return false; }
        }

        public void GainFocus()
        {
            // hier sollte nie was passieren, weil wir false zurückliefern an der guten Ordnung halber
            throw new System.NotSupportedException();
        }

        public int ControlHeight
        {
            get { return Height; }
        }

        public event System.EventHandler Completed;

        /// <summary>
        /// Reading the value throws, so callers must not query it for this control.
        /// </summary>
        public object Value
        {
            // da man über dieses Control nicht editieren kann
            // wird es immer nur killed
            get { throw new System.NotSupportedException(); }
        }

        public bool IsAcceptable
        {
            // Always true, so AcceptableChanged is never raised here.
            get { return true; }
        }

        public event System.EventHandler AcceptableChanged;


        public bool WantsFullHeight { get { return false; } }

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
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(328, 32);
            this.label.Text = "label1";
            // 
            // TextMessageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label);
            this.Name = "TextMessageControl";
            this.Size = new System.Drawing.Size(328, 32);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
