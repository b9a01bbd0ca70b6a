/*
 * A labelled drop-down that lets the user pick one row of a MenuSelectionItem. The constructor
 * builds the widgets and scales their fonts. Bind then fills the list from the model and writes
 * each later pick back to the model's SelectedIndex. Any selection change raises
 * AcceptableChanged, so the host can re-read IsAcceptable, which is true once a row is selected.
 */
using System;
using System.Windows.Forms;
using ElbeRix.Flow.Engine.Runtime.UI;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    public class MenuSelectionControl : UserControl, IFlowControl
    {
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.ComboBox comboBox;
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.label.Location = new System.Drawing.Point(4, 4);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(306, 20);
            this.label.Text = "label1";
            // 
            // comboBox
            // 
            this.comboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBox.Location = new System.Drawing.Point(4, 27);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(306, 23);
            this.comboBox.TabIndex = 1;
            // 
            // MenuSelectionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.label);
            this.Name = "MenuSelectionControl";
            this.Size = new System.Drawing.Size(313, 56);
            this.ResumeLayout(false);

        }
        #endregion

        private MenuSelectionItem model;

        public MenuSelectionControl(float textScaleFactor)
        {
            InitializeComponent();

            comboBox.KeyPress += new KeyPressEventHandler(comboBox_KeyPress);
            // DropDownList stops the user from typing free text, so the selected index is always a
            // real row or -1.
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.SelectedIndexChanged += (s, a) => OnAcceptableChanged();
            // Fonts are scaled after InitializeComponent has set the designer sizes; for example,
            // the 10pt bold label with a factor of 1.5 becomes 15pt.
            float comboBoxNewFontSize = this.comboBox.Font.Size * textScaleFactor;
            float labelNewFontSize = this.label.Font.Size * textScaleFactor;

            this.comboBox.Font = new System.Drawing.Font(this.comboBox.Font.Name, comboBoxNewFontSize, this.comboBox.Font.Style);
            this.label.Font = new System.Drawing.Font(this.label.Font.Name, labelNewFontSize, this.label.Font.Style);
        }

        private void OnAcceptableChanged()
        {
            if (AcceptableChanged != null)
                AcceptableChanged(this, new EventArgs());
        }

        private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        /// <summary>
        /// Rows are appended to the combo box in model order, so combo index i matches model.Rows
        /// index i.
        /// </summary>
        public void Bind(MenuSelectionItem model)
        {
            this.model = model;
            label.Text = model.Prompt;

            foreach (var item in model.Rows)
                comboBox.Items.Add(item.DisplayText);

            // A model index of -1 means nothing chosen yet, so the first row is shown; the index
            // is applied only when at least one row exists, since setting it on an empty list
            // would be out of range.
            var selectedIndex = model.SelectedIndex == -1 ? 0 : model.SelectedIndex;

            if (comboBox.Items.Count > 0)
                comboBox.SelectedIndex = selectedIndex;

            // This handler is attached after the initial selection, so showing row 0 for a model
            // index of -1 does not write 0 back; the model changes only on later picks.
            comboBox.SelectedIndexChanged += 
                new EventHandler((sender, args) => { this.model.SelectedIndex = comboBox.SelectedIndex; });
        }

        #region ICaptureControl Members

        public bool Focusable
        {
            get { return true; }
        }

        public int ControlHeight
        {
            get { return this.Height; }
        }

        public void GainFocus()
        {
            comboBox.Focus();
        }

        public event EventHandler Completed;

        #endregion

        #region ITextCaptureControl Members

        /// <summary>
        /// With no rows, or before Bind, the index is -1 and the control is not acceptable.
        /// </summary>
        public bool IsAcceptable
        {
            get { return comboBox.SelectedIndex >= 0; }
        }

        public event EventHandler AcceptableChanged;

        #endregion
    }
}
