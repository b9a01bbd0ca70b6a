/*
 * Pulls barcodes out of a keystroke stream: a delimiter character opens a barcode, the characters
 * after it are buffered, and the next delimiter raises BarcodeScanned with the buffered text. Keys
 * typed outside a delimited run are ignored, and _inBarcode carries the open or closed state
 * between calls.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Settings;
using ElbeRix.Framework.Util;

namespace ElbeRix.Flow.Client.CE2.Utils
{
    internal class BarcodeRecognizer
    {
        private StringBuilder _builder;
        private bool _inBarcode;

        /// <summary>
        /// Read on every key press, so a changed setting takes effect immediately; ';' is used only
        /// when no PersistentDictionary instance exists.
        /// </summary>
        private char PreAndPostfixChar
        {
            get
            {
                return PersistentDictionary.Instance != null
                    ? PersistentDictionary.Instance[SettingsConsts.preAndPostfixChar][0]
                    : ';';
            }
        }

        public BarcodeRecognizer()
        {
            _builder = new StringBuilder();
        }

        public event EventHandler<ValueEventArgs<string>> BarcodeScanned;

        public void KeyPress(KeyPressEventArgs args)
        {
            if (args.KeyChar == PreAndPostfixChar)
            {
                if (_inBarcode)
                {
                    BarcodeScanned.Do(h => h(this, new ValueEventArgs<string>(_builder.ToString())));
                    _inBarcode = false;
                }
                else
                {
                    // Clears text left from an earlier scan so each barcode starts empty; two
                    // delimiters in a row therefore report an empty string.
                    _builder.Remove(0, _builder.Length);
                    _inBarcode = true;
                }
            }
            else if (_inBarcode)
                _builder.Append(args.KeyChar);
        }
    }
}
