/*
 * A list-row button that draws an IListBoxItem, adds a dotted focus frame, treats Enter as a
 * click, and feeds typed characters to a barcode recognizer whose results it raises again as
 * BarcodeScanned. SetListBoxItemAndAdjustHeight has to run before any key press arrives, because
 * OnKeyPress uses the recognizer created there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Framework.Util;

namespace ElbeRix.Flow.Client.CE2.Generic_Controls
{
    public class ListBoxItemButton : CustomButton
    {
        private static readonly Pen _focusPen = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot };

        private CE.IListBoxItem _item;
        private float _scaleFactor;

        private BarcodeRecognizer _barcodeRecognizer;

        public void SetListBoxItemAndAdjustHeight(CE.IListBoxItem item, float scaleFactor)
        {
            _item = item;
            _scaleFactor = scaleFactor;
            // Each call creates a new recognizer and subscription, and from then on only the
            // newest one receives key presses.
            _barcodeRecognizer = new BarcodeRecognizer();
            _barcodeRecognizer.BarcodeScanned +=
                ((s, e) => OnBarcodeScanned(e));
            // The control height follows the item at this scale, and is then repainted at once.
            Height = item.GetHeight(scaleFactor);
            Invalidate();
            Update();
        }

        protected override void Render(Graphics graphics, bool pressed)
        {
            if (_item != null)
            {
                CE.CustomListBox.ItemState state = pressed
                                                       ? CE.CustomListBox.ItemState.Pressed
                                                       : CE.CustomListBox.ItemState.Normal;
                _item.Render(graphics, 0, 0, Width, state, Enabled, _scaleFactor);

                // The frame is drawn only when not pressed; Width - 1 and Height - 1 keep its
                // right and bottom edges inside the client area.
                if (Focused && !pressed)
                    graphics.DrawRectangle(_focusPen, 0, 0, Width - 1, Height - 1);
            }
        }


        public event EventHandler<ValueEventArgs<string>> BarcodeScanned;

        protected virtual void OnBarcodeScanned(ValueEventArgs<string> args)
        {
            BarcodeScanned.Do(h => h(this, args));
        }

        /// <summary>
        /// Repaints so the focus frame shows as soon as focus arrives.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            Invalidate();
            Update();
            base.OnGotFocus(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            _barcodeRecognizer.KeyPress(e);
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys.Enter and Keys.Return have the same value; the key is marked handled and is not
            // passed to the base handler.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
            {
                OnKlick(EventArgs.Empty);
                e.Handled = true;
            }
            else base.OnKeyDown(e);
        }
    }
}
