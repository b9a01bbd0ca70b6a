/*
 * Shows a prompt label above a barcode-capable text box and keeps a bound text or numeric model in
 * step with what is typed or scanned. The constructor scales both fonts and wires every text
 * change to AcceptableChanged, so a host can re-read IsAcceptable after each edit. A Bind
 * overload, called after construction, copies the model into the box and adds a TextChanged
 * handler that writes edits back to the model. A barcode scan replaces the text and raises
 * Completed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Framework.Util;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE2.Settings;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    public class TextBoxControl : UserControl, IFlexibleHeightControl, IFlowControl
    {
        public delegate bool MethodInvokerWithBooleanResult();
        private System.Guid Id = Guid.NewGuid();

        private Label label;
        private BarcodeTextBox textBox;
        private System.ComponentModel.IContainer components = null;

        public TextBoxControl(float textScaleFactor)
        {
            InitializeComponent();
            textBox.Text = string.Empty;

            // Fires on every edit, including text set by Bind or a scan, so listeners can recheck
            // IsAcceptable.
            textBox.TextChanged += (s, e) => { OnAcceptableChanged(); };

            textBox.BarcodeScanned += new BarcodeScannedEventHandler(textBox_BarcodeScanned);           

            // Scaling must follow InitializeComponent, which creates the base fonts; with a factor
            // of 1.5 the label's 10 pt Arial becomes 15 pt. A new Font is built because an
            // existing Font's size cannot be changed.
            float textBoxNewFontSize = textBox.Font.Size * textScaleFactor;
            float labelNewFontSize = label.Font.Size * textScaleFactor;

            
            textBox.Font = new Font(textBox.Font.Name, textBoxNewFontSize, textBox.Font.Style);
            label.Font = new Font(label.Font.Name, labelNewFontSize, label.Font.Style);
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
            this.label = new Label();
            this.textBox = new BarcodeTextBox();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label.Font = new Font("Arial", 10F, FontStyle.Bold);
            this.label.Location = new Point(4, 5);
            this.label.Name = "label";
            this.label.Size = new Size(265, 20);
            this.label.Text = "label1";
            // 
            // textBox
            // 
            this.textBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textBox.HideSelection = false;
            this.textBox.IsNumeric = false;
            this.textBox.Location = new Point(4, 28);
            this.textBox.Name = "textBox";
            this.textBox.PreAndPostfixChar = ';';
            this.textBox.Size = new Size(265, 23);
            this.textBox.TabIndex = 1;
            this.textBox.GotFocus += new EventHandler(this.textBox_GotFocus);
            // 
            // TextBoxControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.label);
            this.Name = "TextBoxControl";
            this.Size = new Size(274, 56);
            this.ResumeLayout(false);
        }

        private bool allowEmpty;

        /// <summary>
        /// Handlers receive a fresh empty EventArgs, not the scan arguments, so the scanned value
        /// has to be read from the text box.
        /// </summary>
        protected virtual void OnCompleted(EventArgs e)
        {
            if (Completed != null)
            {
                Completed(this, new System.EventArgs());                
            }
        }

        private void textBox_BarcodeScanned(object sender, BarcodeScannedEventArgs e)
        {
            textBox.Text = e.Data;
            OnCompleted(e);
        }

        /// <summary>
        ///  Bind the UI element to a model, initializing it with data from model.
        ///  Whenever the element changes its content, the model is updated accordingly.
        /// </summary>
        public void Bind(TextInputItem model)
        {
            // Takes the first character of the stored setting as PreAndPostfixChar, falling back
            // to ';' when no settings dictionary instance exists.
            textBox.PreAndPostfixChar = PersistentDictionary.Instance != null ? PersistentDictionary.Instance[SettingsConsts.preAndPostfixChar][0] : ';';

            textBox.Text = model.Value;
            label.Text = model.Prompt;
            allowEmpty = model.AllowEmpty;
            textBox.Multiline = model.Multiline;
            if (model.PasswordMask) textBox.PasswordChar = '*';
            if (model.ForceUppercase) textBox.Text = textBox.Text.ToUpper();
            textBox.TextChanged += (s, e) =>
            {
                if (model.ForceUppercase)
                {
                    // Setting Text inside TextChanged raises TextChanged again; clearing the flag
                    // first stops the nested call from uppercasing and recursing, and moving the
                    // caret to the end lets typing continue after the text.
                    if (isFirstChange)
                    {
                        isFirstChange = false;
                        textBox.Text = textBox.Text.ToUpper();
                        textBox.SelectionStart = textBox.Text.Length;
                        isFirstChange = true;
                    }
                }
                model.Value = textBox.Text;
            };
        }

        public event EventHandler Completed;

        public bool IsAcceptable
        {
            get
            {
                // Numeric mode accepts only a parseable decimal regardless of allowEmpty; text
                // mode accepts any nonempty text, or empty text when the model allows it.
                if (textBox.IsNumeric)
                {
                    return textBox.HasValidDecimalValue;
                }
                else
                {
                    return textBox.Text.Length > 0 || allowEmpty;
                }
            }
        }

        /// <summary>
        /// Indicates whether the control's Value is acceptable, so that an OK button may be enabled.
        /// </summary>
        public event EventHandler AcceptableChanged;

        /// <summary>
        ///  Bind the UI element to a model, initializing it with data from model.
        ///  Whenever the element changes its content, the model is updated accordingly.
        /// </summary>
        public void Bind(NumericInputItem model)
        {
            textBox.Text = MakeString(model.Value);
            label.Text = model.Prompt;

            allowEmpty = false;
            textBox.IsNumeric = true;

            textBox.TextChanged += (o, e) =>
            {
                // Because IsNumeric is set just above, the decimal branch is taken; text that is
                // not a valid decimal leaves the model's last value in place.
                if (textBox.HasValidDecimalValue) model.Value =
                    (textBox.IsNumeric ? (object)textBox.DecimalValue : textBox.Text) as decimal?;
            };
        }

        /// <summary>
        /// Selecting everything on focus lets the next keystroke or scan replace the previous
        /// value.
        /// </summary>
        private void textBox_GotFocus(object sender, EventArgs e)
        {
            textBox.Focus();            
            textBox.SelectAll();
        }


        public bool Focusable
        {
            get { return true; }
        }

        public void GainFocus()
        {
            textBox.Focus();
            textBox.SelectAll();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            textBox.Focus();
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Returns the Height in pixel of this control
        /// </summary>
        public int ControlHeight
        {
            get { return this.Height; }
        }

        private void OnAcceptableChanged()
        {
            if (AcceptableChanged != null)
                AcceptableChanged(this, new EventArgs());
        }


        private string MakeString(decimal? value)
        {
            // Null yields an empty box; otherwise the culture-formatted decimal is trimmed of
            // trailing zeros.
            if (value.HasValue)
            {
                return RemovePointZero(value.ToString());
            }
            else
            {
                return "";
            }
        }

        private string RemovePointZero(string s)
        {
            // Trimming only when a separator is present keeps integers intact: "12.50" becomes
            // "12.5", "3.00" becomes "3", while "100" stays "100" instead of losing its zeros.
            if ((s.Contains(",")) || (s.Contains(".")))
            {
                s = s.TrimEnd('0');
                return s.TrimEnd(',', '.');
            }
            return s;
        }

        /// <summary>
        /// Multiline boxes ask the host for full height; single-line ones keep their own height.
        /// </summary>
        public bool WantsFullHeight
        {
            get { return this.textBox.Multiline; }
        }

        public int MinHeight
        {
            get { return this.Height; }
        }

        public void NotifyHeightChanged()
        {
            // NOP
        }

        private bool isFirstChange = true;
    }
}
