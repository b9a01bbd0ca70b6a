/*
 * Draws a button as its text alone. The text is centred vertically and aligned horizontally by
 * TextAlignment, which is centred unless changed. It is black on the back colour, or white on a
 * dark blue fill while pressed. The static Render lets other code draw the same look into any
 * rectangle.
 */
using System.Drawing;
using ElbeRix.Flow.Client.CE2.Utils;

namespace ElbeRix.Flow.Client.CE2.Generic_Controls
{
    /// <summary>
    /// A button drawn as its text alone, highlighted while pressed.
    /// </summary>
    public class TextOnlyButton : CustomButton
    {
        private static readonly Brush HighlightBrush = new SolidBrush(Color.DarkBlue);

        public TextOnlyButton()
        {
            TextAlignment = StringAlignment.Center;
        }

        public StringAlignment TextAlignment { get; set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            // Redrawing on a text change shows a new caption at once.
            Invalidate();
        }

        protected override void Render(Graphics graphics, bool pressed)
        {
            graphics.Clear(BackColor);
            Render(graphics, Text, Font, pressed, ClientRectangle, TextAlignment);
        }

        public static void Render(Graphics g, string text, Font font, bool highlighted, Rectangle bounds, StringAlignment alignment)
        {
            if (highlighted) g.FillRectangle(HighlightBrush, bounds);
            // The StringFormat is disposed after its single draw call.
            using (var format = new StringFormat { Alignment = alignment, LineAlignment = StringAlignment.Center })
                g.DrawString(text, font, highlighted ? Palette.WhiteSolidBrush : Palette.BlackSolidBrush, bounds, format);
        }
    }
}
