/*
 * Collects keyboard-wedge scanner input in a private buffer and keeps it out of the text; ordinary
 * typing passes through, and reading the text as a decimal is left to ControlsHelper.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Utils;

namespace ElbeRix.Flow.Client.CE
{
    /// <summary>
    /// A text box for a keyboard-wedge scanner: the characters between two PreAndPostfixChar
    /// markers replace its text and raise BarcodeScanned. In numeric mode it reads its text as a
    /// decimal by ControlsHelper's rules.
    /// </summary>
    public class BarcodeTextBox : TextBox
    {
        private readonly StringBuilder _scan = new StringBuilder();
        /// <summary>
        /// True between an opening and a closing marker; while set, every key goes to _scan and
        /// none reaches the text.
        /// </summary>
        private bool _inScan;

        public char PreAndPostfixChar { get; set; }

        public bool IsNumeric { get; set; }

        public event BarcodeScannedEventHandler BarcodeScanned;

        public bool HasValidDecimalValue
        {
            get { return ControlsHelper.IsValidDecimal(Text) && ControlsHelper.DecimalCultureParse(Text).HasValue; }
        }

        public decimal DecimalValue
        {
            get { return ControlsHelper.DecimalCultureParse(Text) ?? 0; }
            // Ignored unless IsNumeric is set.
            set { if (IsNumeric) Text = value.ToString(); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // PreAndPostfixChar starts as '\0' until it is set.
            if (e.KeyChar == PreAndPostfixChar)
            {
                e.Handled = true;
                if (_inScan)
                {
                    _inScan = false;
                    // Replaces the whole text, so typing "ab", then marker, "123", marker leaves
                    // "123".
                    Text = _scan.ToString();
                    SelectionStart = Text.Length;
                    if (BarcodeScanned != null)
                        BarcodeScanned(this, new BarcodeScannedEventArgs { Data = Text });
                }
                else
                {
                    // Clearing the buffer drops anything left from an earlier scan that never got
                    // its closing marker.
                    _scan.Length = 0;
                    _inScan = true;
                }
            }
            else if (_inScan)
            {
                e.Handled = true;
                _scan.Append(e.KeyChar);
            }
            // Still raised with Handled set, so KeyPress handlers see marker and scanned keys, but
            // the box doesn't insert them.
            base.OnKeyPress(e);
        }
    }
}
