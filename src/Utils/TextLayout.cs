/*
 * Measures how much space text needs when it is wrapped to a given width. Three MeasureString
 * overloads call DrawText from the Windows CE core library with DT_CALCRECT, which fills in the
 * rectangle without drawing anything. The Control overload borrows the window's device context,
 * selects the control's font into it and hands off to the Graphics-only overload. That overload
 * takes no font and measures with whatever font the context already holds. MeasureTextHeight
 * instead estimates the height with managed Graphics.MeasureString on a throwaway bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ElbeRix.Flow.Client.CE2.Utils
{
    internal class TextLayout
    {
        /// <summary>
        /// With this flag DrawText only computes the bounding rectangle and draws nothing.
        /// </summary>
        static int DT_CALCRECT = 0x00000400;
        /// <summary>
        /// Wraps lines at the rectangle's right edge, so the width stays fixed and the bottom edge
        /// moves down to fit the text.
        /// </summary>
        static int DT_WORDBREAK = 0x00000010;

        /// <summary>
        /// Sequential layout marshals the fields in the same order as the native RECT that DrawText
        /// reads and updates.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public Int32 left;
            public Int32 top;
            public Int32 right;
            public Int32 bottom;
        }

        [DllImport("coredll.dll")]
        private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("coredll.dll")]
        static extern Int32 DrawText(
            IntPtr hdc,
            string lpStr,
            Int32 nCount,
            ref RECT lpRect,
            UInt32 wFormat);

        [DllImport("coredll.dll")]
        static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("coredll.dll")]
        static extern Int32 ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("coredll.dll")]
        static extern bool DeleteObject(IntPtr hObject);

        public static Size MeasureString(Graphics gr, string text, Font font, Rectangle rect)
        {
            // top stays 0, so after DrawText the bottom edge equals the text height and the
            // returned height is that text height.
            RECT rc = new RECT();
            rc.left = rect.Left;
            rc.right = rect.Right;
            rc.bottom = rect.Bottom;

            IntPtr fontHandle = font.ToHfont();
            IntPtr hdc = gr.GetHdc();
            IntPtr oldFontHandle = SelectObject(hdc, fontHandle);
            int flags = DT_CALCRECT | DT_WORDBREAK;
            DrawText(hdc, text, text.Length, ref rc, (UInt32)flags);
            // The previous font has to be selected back before DeleteObject below, because GDI
            // will not delete a font that is still selected into a device context.
            SelectObject(hdc, oldFontHandle);
            gr.ReleaseHdc(hdc);
            DeleteObject(fontHandle);
            return new Size(rc.right - rc.left, rc.bottom - rc.top);
        }

        public static Size MeasureString(Control control, string text, Rectangle rect)
        {
            Size sz = Size.Empty;

            IntPtr fontHandle = control.Font.ToHfont();
            IntPtr hdc = GetDC(control.Handle);
            using (Graphics gr = Graphics.FromHdc(hdc))
            {
                // The font selected here is the one the inner overload measures with, since that
                // overload takes no font.
                IntPtr oldFontHandle = SelectObject(hdc, fontHandle);
                sz = MeasureString(gr, text, rect);
                SelectObject(hdc, oldFontHandle);
            }
            ReleaseDC(control.Handle, hdc);
            DeleteObject(fontHandle);
            return sz;
        }

        public static Size MeasureString(Graphics gr, string text, Rectangle rect)
        {
            // Null or empty text returns a zero size before any device context is taken.
            if (String.IsNullOrEmpty(text))
                return new Size(0, 0);

            RECT rc = new RECT();
            rc.left = rect.Left;
            rc.right = rect.Right;
            rc.bottom = rect.Bottom;
            rc.top = rect.Top;
            IntPtr hdc = gr.GetHdc();

            int flags = DT_CALCRECT | DT_WORDBREAK;
            // DrawText's return value is the height of the wrapped text and is used in place of
            // rc.bottom - rc.top, while the width still comes from the adjusted rectangle.
            int height = DrawText(hdc, text, text.Length, ref rc, (UInt32)flags);

            gr.ReleaseHdc(hdc);

            return new Size(rc.right - rc.left, height);
        }


        /// <summary>
        /// width must be greater than 2, because at exactly 2 the line count divides by zero. For
        /// example, a one-line width of 250 and height of 15 with width 102 gives 250 / 100 = 2
        /// plus 1, so 3 lines and 45 are returned. A text width that divides evenly still gets the
        /// extra line.
        /// </summary>
        public static int MeasureTextHeight(Font font, string text, int width) {

            int stringHeight = 0;
            using (Bitmap dummyImage = new Bitmap(1, 1))
            {
                using (Graphics drawing = Graphics.FromImage(dummyImage))
                {
                    int textWidth = (int)drawing.MeasureString(text, font).Width;
                    int textHeight = (int)drawing.MeasureString(text, font).Height;

                    // if integer devision results a rest, add 1 to the result, otherwise the text
                    // gets cut off in some cases
                    int lines = (textWidth / (width - 2)) + 1;
                    // sometimes MeasureString resolution is not high enough
                    // for custom fonts, so we reduce the flow area of 2 pixel to make sure that the
                    // text will be inside its borders in the drawing phase

                    stringHeight = textHeight * lines;
                }
            }
            return stringHeight;
        }
    }
}
