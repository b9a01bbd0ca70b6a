/*
 * Draws a row of boxed tab headers across the top of the control and hosts one content control
 * below them. Bind supplies the header objects and the selection. The ToString text of each header
 * is measured on the next paint and cached in headerWidths. Painting and mouse hit-testing both
 * walk that cache left to right, starting at the scaled margin. Clicking a different header
 * changes the selection, raises SelectedHeaderChanged and repaints at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Utils;
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Generic_Controls
{
	public class BlockyTabView:Control
	{
        private const int MARGIN = 8;
        private const int HEADER_HEIGHT = 32;
        private const int HEADER_PADDING = 8;

        private Brush textBrush = Palette.BlackSolidBrush;
        private Pen borderPen = Palette.BlackPen;
        private object[] headers;
        private object selected;
        /// <summary>
        /// Text widths in the same order as headers; null means they are measured again on the next
        /// paint. A tab is this width plus two paddings.
        /// </summary>
        private int[] headerWidths;
        /// <summary>
        /// Off-screen image of the header band only; it is rebuilt whenever the client width
        /// changes.
        /// </summary>
        private Bitmap buffer;
        private Control contentControl;

        public BlockyTabView()
        {
            // Layout sizes go through the Scaled* properties, which read this factor on every
            // access.
            ScaleFactor = 1;
            BackColor = Color.White;
        }

        public float ScaleFactor { get; set; }

        public Control ContentControl
        {
            get { return contentControl; }
            set
            {
                if (contentControl != null) Controls.Remove(contentControl);
                // Places the control below the header band, using the ClientSize at the moment of
                // assignment: x is the margin, y is the margin plus header height, and the width
                // is the client width minus two margins. The height is the client height minus the
                // header height and two margins.
                ControlsHelper.AnchorAll(
                    ControlsHelper.Position(value, 
                    ScaledMargin, 
                    ScaledMargin + ScaledHeaderHeight, 
                    ClientSize.Width - 2 * ScaledMargin, 
                    ClientSize.Height - (ScaledMargin + ScaledHeaderHeight + ScaledMargin)));
                contentControl = value;
                Controls.Add(value);
            }
        }

		public void Bind(IEnumerable<object> headers, object selectedHeader)
		{
            // Copies the sequence, so later changes to the source don't affect the tabs, and drops
            // the cached widths so the new labels are measured.
            this.headers = headers.ToArray();
            InvalidateHeaderWidths();
            // The headers are already replaced when this check runs, so a failing call leaves the
            // new headers with the previous selection.
            if (!this.headers.Contains(selectedHeader)) throw new ArgumentException("Header object does not exist.");
            selected = selectedHeader;
            Invalidate();
		}

        public IEnumerable<object> Headers { get { return headers; } }
        public object SelectedHeader { get { return selected; } }

        public event EventHandler SelectedHeaderChanged;

    	protected void OnSelectedHeaderChanged(object sender, EventArgs args)
    	{
    		if (SelectedHeaderChanged != null)
    			SelectedHeaderChanged(sender, args);
    	}

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only clicks inside the header band are hit-tested, against the widths measured by
            // the last paint.
            if (e.Y <= ScaledHeaderHeight)
            {
                int pos = ScaledMargin;
                for(int i = 0;i<headers.Length;i++)
                {
                    int width = headerWidths[i] + 2 * ScaledHeaderPadding;
                    // Both bounds are inclusive, so the pixel shared by two tabs goes to the left
                    // one. With a scaled margin of 8 and padding of 8, a label measuring 40 spans
                    // x 8 to 64, and the next tab starts at 64.
                    if (e.X >= pos && e.X <= pos + width)
                    {
                        if (headers[i] != selected)
                        {
                            selected = headers[i];
                            OnSelectedHeaderChanged(this, EventArgs.Empty);
                            Invalidate();
                            Update();
                        }
                        // A hit on any tab, including the already selected one, stops here and is
                        // not passed to the base class.
                        return;
                    }
                    pos += width;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (buffer == null || buffer.Size.Width != ClientSize.Width)
            {
                if (buffer != null) buffer.Dispose();
                buffer = new Bitmap(ClientSize.Width, ScaledHeaderHeight);
            }
            CalculateHeaderWidthsIfNeeded(e.Graphics);

            using (var g = Graphics.FromImage(buffer))
            {
                g.Clear(Color.White);
                int pos = ScaledMargin;
                // Last pixel row of the bitmap, where the baseline is drawn.
                int bottom = ScaledHeaderHeight - 1;
                for (int i = 0; i < headers.Length; i++)
                {
                    var header = headers[i];
                    var text = header.ToString();
                    int width = headerWidths[i];
                    // The selected tab is outlined on its left, top and right with no bottom line,
                    // so it opens toward the content; other tabs draw only the baseline.
                    if (header == selected)
                    {
                        g.DrawLine(borderPen, pos, bottom, pos, 0);
                        g.DrawLine(borderPen, pos, 0, pos + width + ScaledHeaderPadding * 2, 0);
                        g.DrawLine(borderPen, pos + width + ScaledHeaderPadding * 2, 0, pos + width + ScaledHeaderPadding * 2, bottom);
                    }
                    else
                        g.DrawLine(borderPen, pos, bottom, pos + width + ScaledHeaderPadding * 2, bottom);

                    g.DrawString(text, Font, textBrush, pos + ScaledHeaderPadding, ScaledHeaderPadding);
                    pos += width + ScaledHeaderPadding * 2;
                }
                // Extends the baseline from the end of the last tab to the right margin.
                g.DrawLine(borderPen, pos, bottom, ClientSize.Width - ScaledMargin, bottom);
            }

            e.Graphics.DrawImage(buffer, 0, 0);
        }

        private int ScaledMargin { get { return ControlsHelper.Scale(MARGIN, ScaleFactor); } }
        private int ScaledHeaderHeight { get { return ControlsHelper.Scale(HEADER_HEIGHT, ScaleFactor); } }
        private int ScaledHeaderPadding { get { return ControlsHelper.Scale(HEADER_PADDING, ScaleFactor); } }

        private void InvalidateHeaderWidths()
        {
            headerWidths = null;
        }

        private void CalculateHeaderWidthsIfNeeded(Graphics g)
        {
            if (headerWidths == null)
                headerWidths =
                    (from h in headers select h.ToString()).
                    Select(h => (int)g.MeasureString(h, Font).Width).ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && buffer != null) buffer.Dispose();
            base.Dispose(disposing);
        }
    }
}
