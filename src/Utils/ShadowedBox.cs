/*
 * Draws a bordered, filled box with a two-pixel drop shadow on its right and bottom edges,
 * optionally with a small upward arrow over its top edge. The public Render overloads all end in
 * the private Render, passing either the default fill brush or a temporary brush for an alternate
 * colour, plus an arrow position that defaults to 0. Inner gives the content area inside the
 * border. The floor colour paints the corners the shadow leaves bare and the arrow background; the
 * shadow colour is derived from it.
 */
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Utils
{
    internal class ShadowedBox
    {
        private readonly int _borderWidth = 2;
        private readonly int _arrowWidth = 11;
        private readonly int _arrowHeight = 6;

        private readonly Pen _borderPen;
        private readonly SolidBrush _floorBrush;
        private readonly SolidBrush _shadowBrush;
        private readonly SolidBrush _fillBrush;
        private readonly bool _hasArrow;

        private readonly Bitmap _arrowOffscreen;

        public ShadowedBox(Color borderColor, Color fillColor, Color floorColor, bool hasArrow)
        {
            _borderPen = new Pen(borderColor);
            _floorBrush = new SolidBrush(floorColor);
            _fillBrush = new SolidBrush(fillColor);
            _shadowBrush = new SolidBrush(floorColor.ChangeColorBrightness(-0.25f));
            _hasArrow = hasArrow;

            if (hasArrow)
                _arrowOffscreen = new Bitmap(_arrowWidth, _arrowHeight);
        }

        public Color FloorColor
        {
            get { return _floorBrush.Color; }
        }

        public int BorderWidth
        {
            get { return _borderWidth; }
        }

        /// <summary>
        /// For bounds 100x50 the content area is (1,1,96,46); with an arrow the top moves down five
        /// pixels and the height loses six, giving (1,6,96,40).
        /// </summary>
        public Rectangle Inner(Rectangle bounds)
        {
            var intern = new Rectangle(bounds.Left + 1, bounds.Top + 1, bounds.Width - _borderWidth - 2, bounds.Height - _borderWidth - 2);

            if (_hasArrow)
            {
                intern.Location = new Point(intern.Left, intern.Top + _arrowHeight - 1);
                intern.Size = new Size(intern.Width, intern.Height - _arrowHeight);
            }
            return intern;
        }

        public void Render(Graphics g, Rectangle bounds)
        {
            Render(g, bounds, 0);
        }

        public void Render(Graphics g, Rectangle bounds, int arrowX)
        {
            Render(g, bounds, _fillBrush, arrowX);
        }

        public void Render(Graphics g, Rectangle bounds, Color alternateFillColor)
        {
            Render(g, bounds, alternateFillColor, 0);
        }

        /// <summary>
        /// The temporary brush lives only for this one draw and is disposed afterwards.
        /// </summary>
        public void Render(Graphics g, Rectangle bounds, Color alternateFillColor, int arrowX)
        {
            using (var alternateBrush = new SolidBrush(alternateFillColor))
                Render(g, bounds, alternateBrush, arrowX);
        }

        private void Render(Graphics g, Rectangle bounds, SolidBrush fillBrush, int arrowX)
        {
            // The right and bottom borderWidth+1 pixels are kept free for the shadow: for bounds
            // 100x50, r is (0,0,97,47), DrawRectangle covers columns 0 to 97, and the shadow fills
            // 98 and 99.
            var r = new Rectangle(bounds.Left, bounds.Top, bounds.Width - _borderWidth - 1, bounds.Height - _borderWidth - 1);
            // _arrowWidth / 2 is integer division (11/2 = 5), so the arrow spans arrowX-5 to
            // arrowX+5.
            var arrow = new Rectangle(arrowX - _arrowWidth / 2, 0, _arrowWidth, _arrowHeight);

            var originalClip = g.Clip;

            if (_hasArrow)
            {
                // The box starts five pixels lower so the arrow overlaps its top edge; excluding
                // the arrow area stops the top border from being drawn there, so the arrow opens
                // into the box.
                r.Location = new Point(r.Left, r.Top + _arrowHeight - 1);
                r.Size = new Size(r.Width, r.Height - _arrowHeight + 1);
                g.ExcludeClip(arrow);
            }

            g.FillRectangle(fillBrush, r.Left + 1, r.Top + 1, r.Width - 1, r.Height - 1);
            g.DrawRectangle(_borderPen, r);

            // The shadow strips are placed from the Graphics origin using only the bounds width
            // and height, offset by borderWidth so they sit below and to the right of the box.
            g.FillRectangle(_shadowBrush, _borderWidth, bounds.Height - _borderWidth, bounds.Width - _borderWidth, _borderWidth);
            g.FillRectangle(_shadowBrush, bounds.Width - _borderWidth, _borderWidth, _borderWidth, bounds.Height - _borderWidth);

            // Floor-coloured squares fill the bottom-left and top-right corners that the offset
            // shadow leaves uncovered.
            g.FillRectangle(_floorBrush, 0, bounds.Height - _borderWidth, _borderWidth, _borderWidth);
            g.FillRectangle(_floorBrush, bounds.Width - _borderWidth, 0, _borderWidth, _borderWidth);

            g.Clip = originalClip;
            originalClip.Dispose();

            if (_hasArrow)
            {
                var coords = new[]
                {
                    new Point(0, _arrowHeight),
                    new Point(_arrowWidth / 2, 0),
                    new Point(_arrowWidth, _arrowHeight),
                    new Point(0, _arrowHeight),
                };

                // The arrow is drawn off screen on a floor-coloured background, filled with the
                // box's own brush and outlined only on its two slanted sides, then copied into the
                // arrow rectangle.
                using (var offscreenG = Graphics.FromImage(_arrowOffscreen))
                {
                    offscreenG.Clear(_floorBrush.Color);
                    offscreenG.FillPolygon(fillBrush, coords);
                    offscreenG.DrawLine(_borderPen, coords[0], coords[1]);
                    offscreenG.DrawLine(_borderPen, coords[1], coords[2]);
                }

                g.DrawImage(_arrowOffscreen, arrow, new Rectangle(0, 0, _arrowWidth, _arrowHeight), GraphicsUnit.Pixel);
            }

        }
    }
}
