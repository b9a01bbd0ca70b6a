/*
 * A fixed-height group header drawn as bold text on a grey band. It can't be selected and has no
 * accessory button, so CustomListBox never presses it, skips it with the arrow keys and reports no
 * tap on it.
 */
using System.Drawing;
using ElbeRix.Flow.Client.CE2.Generic_Controls;
using ElbeRix.Flow.Client.CE2.Utils;

namespace ElbeRix.Flow.Client.CE.Generic_Controls.ListBox
{
    /// <summary>
    /// A grey header row above a group of rows; it can't be selected.
    /// </summary>
    public class HeaderListBoxItem : IListBoxItem
    {
        private static readonly Brush Background = new SolidBrush(Color.Gainsboro);
        private readonly float _scaleFactor;
        private readonly Font _font;

        public HeaderListBoxItem(float scaleFactor, float textScaleFactor)
        {
            _scaleFactor = scaleFactor;
            // The font follows the text scale only. The band's height and the text's 4- and 3-unit
            // offsets follow the scale factor passed to GetHeight and Render.
            _font = new Font("Arial", 8F * textScaleFactor, FontStyle.Bold);
        }

        public string Text { get; set; }
        public object Tag { get; set; }
        public string[] SearchFields { get; set; }

        public int GetHeight(float scaleFactor)
        {
            return ControlsHelper.Scale(20, scaleFactor);
        }

        public void Render(Graphics g, int left, int top, int width, CustomListBox.ItemState state, bool enabled, float scaleFactor)
        {
            // The band fills the item's full width and height. A null Text draws as empty.
            g.FillRectangle(Background, left, top, width, GetHeight(scaleFactor));
            g.DrawString(Text ?? "", _font, Palette.BlackSolidBrush, left + ControlsHelper.Scale(4, scaleFactor), top + ControlsHelper.Scale(3, scaleFactor));
        }

        public bool IsSelectable
        {
            get { return false; }
        }

        public bool HasAlternativeActionButton
        {
            get { return false; }
        }

        public int GetAlternativeActionButtonWidth(float scaleFactor)
        {
            return 0;
        }
    }
}
