/*
 * A list row whose height is 26 units plus 14 for each line of its small text, all scaled. Render
 * fills the background by state and draws an optional image vertically centred at the left. Beside
 * the image go the large text on one 18-unit line and the small text under it. The accessory image
 * is centred in a 32-unit strip at the right, and CustomListBox treats that strip as the
 * alternative action button. Selectability follows Enabled, so a disabled row can't be pressed or
 * chosen.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ElbeRix.Flow.Client.CE2.Generic_Controls;
using ElbeRix.Flow.Client.CE2.Utils;

namespace ElbeRix.Flow.Client.CE.Generic_Controls.ListBox
{
    /// <summary>
    /// A list row with an image, a large text above a small one (one line for each of its line
    /// breaks) and an accessory image on the right, which is the row's alternative action button.
    /// </summary>
    public class TwoRowListBoxItem : IListBoxItem
    {
        private static readonly Font LargeFont = new Font("Arial", 10F, FontStyle.Bold);
        private static readonly Font SmallFont = new Font("Arial", 8F, FontStyle.Regular);
        private static readonly Pen SeparatorPen = new Pen(Color.Gray);
        private static readonly Brush SelectedBrush = new SolidBrush(Color.FromArgb(200, 215, 240));
        private static readonly Brush PressedBrush = new SolidBrush(Color.DarkBlue);

        public string LargeText { get; set; }
        public string SmallText { get; set; }
        public Image Image { get; set; }
        public ImageAttributes ImageAttr { get; set; }
        public Image AccessoryImage { get; set; }
        public bool Enabled { get; set; }
        public bool SeparatorAbove { get; set; }
        public bool SeparatorBelow { get; set; }
        public object Tag { get; set; }
        public string[] SearchFields { get; set; }

        private int SmallLines
        {
            // Counts lines by splitting on '\n': "a\nb" gives 2, while null or empty gives 0 and
            // no small text is drawn.
            get { return string.IsNullOrEmpty(SmallText) ? 0 : SmallText.Split('\n').Length; }
        }

        public int GetHeight(float scaleFactor)
        {
            // For example, two small lines give Scale(26 + 28) = Scale(54), and no small text
            // gives Scale(26).
            return ControlsHelper.Scale(26 + 14 * SmallLines, scaleFactor);
        }

        public bool IsSelectable
        {
            get { return Enabled; }
        }

        public bool HasAlternativeActionButton
        {
            get { return AccessoryImage != null; }
        }

        public int GetAlternativeActionButtonWidth(float scaleFactor)
        {
            return HasAlternativeActionButton ? ControlsHelper.Scale(32, scaleFactor) : 0;
        }

        public void Render(Graphics g, int left, int top, int width, CustomListBox.ItemState state, bool enabled, float scaleFactor)
        {
            int height = GetHeight(scaleFactor), margin = ControlsHelper.Scale(4, scaleFactor);
            if (state != CustomListBox.ItemState.Normal)
                g.FillRectangle(state == CustomListBox.ItemState.Pressed ? PressedBrush : SelectedBrush, left, top, width, height);
            // Text is white on the dark pressed fill, and grey when either the list or this row is
            // disabled.
            var textBrush = state == CustomListBox.ItemState.Pressed ? Palette.WhiteSolidBrush : enabled && Enabled ? Palette.BlackSolidBrush : Palette.GraySolidBrush;

            int textLeft = left + margin;
            if (Image != null)
            {
                var imageBounds = new Rectangle(textLeft, top + (height - Image.Height) / 2, Image.Width, Image.Height);
                if (ImageAttr != null) g.DrawImage(Image, imageBounds, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, ImageAttr);
                else g.DrawImage(Image, imageBounds);
                textLeft += Image.Width + margin;
            }
            // The text width leaves out both margins, the image and its margin when there is an
            // image, and the accessory strip, so text stops before the accessory image.
            int textWidth = left + width - textLeft - GetAlternativeActionButtonWidth(scaleFactor) - margin;
            g.DrawString(LargeText ?? "", LargeFont, textBrush, new RectangleF(textLeft, top + margin, textWidth, ControlsHelper.Scale(18, scaleFactor)));
            if (SmallLines > 0)
                g.DrawString(SmallText, SmallFont, textBrush, new RectangleF(textLeft, top + margin + ControlsHelper.Scale(18, scaleFactor), textWidth, height));
            if (AccessoryImage != null)
                g.DrawImageCentered(AccessoryImage, new Rectangle(left + width - GetAlternativeActionButtonWidth(scaleFactor), top, GetAlternativeActionButtonWidth(scaleFactor), height));

            if (SeparatorAbove) g.DrawLine(SeparatorPen, left, top, left + width, top);
            // The bottom separator is drawn on the row's last pixel line, keeping it inside the
            // item's own height.
            if (SeparatorBelow) g.DrawLine(SeparatorPen, left, top + height - 1, left + width, top + height - 1);
        }
    }
}
