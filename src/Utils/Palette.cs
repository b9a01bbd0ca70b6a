/*
 * Shared static black, white and gray brushes and a black pen, created once and reused by drawing
 * code.
 */
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Utils
{
    internal static class Palette
    {
        public static readonly Brush BlackSolidBrush = new SolidBrush(Color.Black);
        public static readonly Pen BlackPen = new Pen(Color.Black);
        public static readonly Brush WhiteSolidBrush = new SolidBrush(Color.White);
        public static readonly Brush GraySolidBrush = new SolidBrush(Color.Gray);
    }
}
