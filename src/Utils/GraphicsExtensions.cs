/*
 * Draws an image at its own size, centred in a rectangle: a 20-wide image in a 100-wide box starts
 * 40 in.
 */
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Utils
{
    public static class GraphicsExtensions
    {
        public static void DrawImageCentered(this Graphics g, Image image, Rectangle bounds)
        {
            g.DrawImage(image, bounds.Left + (bounds.Width - image.Width) / 2, bounds.Top + (bounds.Height - image.Height) / 2, image.Width, image.Height);
        }
    }
}
