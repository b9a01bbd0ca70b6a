/*
 * Draws and drives a custom vertical scrollbar whose ScrollTop is a pixel offset into an area
 * ScrollableAreaHeight pixels tall; the handle is that area scaled down to the control height by
 * SizeFactor. Pressing on the handle starts a drag that maps the pointer's Y back to ScrollTop,
 * while pressing elsewhere pages by one control height and repeats every 500 ms through a timer
 * until the button is released. Each ScrollTop change repaints and raises ScrollTopChanged, and
 * painting goes through a cached offscreen bitmap to reduce flicker.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Generic_Controls.ListBox
{
      public class CustomVScrollbar : System.Windows.Forms.Control
      {
            /// <summary>
            /// Brushes and pen are static, so every instance shares them.
            /// </summary>
            private static readonly Brush _backgroundBrush = new SolidBrush(Color.WhiteSmoke);
            private static readonly Brush _handleBrush = new SolidBrush(Color.DimGray);
            private static readonly Brush _handleBrushActive = new SolidBrush(Color.DarkBlue);
            private static readonly Pen _borderPen = new Pen(Color.Black);

            private int _scrollTop;
            private int _scrollableAreaHeight;
            private Bitmap _offscreen = null;
            private bool _isDragging = false;
            private bool _isPaging = false;
            private Timer _pagingTimer = null;
            /// <summary>
            /// Distance from the handle's top to the press point, kept during a drag so the handle
            /// does not jump under the pointer.
            /// </summary>
            private int _handleMouseOffset = 0;

            public CustomVScrollbar()
            {
                  _pagingTimer = new Timer();
                  _pagingTimer.Tick += new EventHandler(PagingTimer_Tick);
                  _pagingTimer.Interval = 500;
            }

            public int ScrollTop
            {
                  get { return _scrollTop; }
                  set
                  {
                        // No clamping happens here; DoPage and OnMouseMove keep the value between
                        // 0 and MaximumScrollTop before assigning it.
                        _scrollTop = value;

                        Invalidate();
                        OnScrollTopChanged(this, new EventArgs());
                  }
            }

            public event EventHandler ScrollTopChanged;

            public int ScrollableAreaHeight
            {
                  get { return _scrollableAreaHeight; }
                  set
                  {
                        _scrollableAreaHeight = value;
                        Invalidate();
                  }
            }

            public int MaximumScrollTop
            {
                  // Example: a 1000 px area in a 200 px control gives 800, the largest offset that
                  // still fills the view.
                  get { return ScrollableAreaHeight - ClientSize.Height; }
            }

            protected virtual void OnScrollTopChanged(object sender, EventArgs args)
            {
                  if (ScrollTopChanged != null) ScrollTopChanged(sender, args);
            }

            ///// <summary>
            ///// Disabled painting for flicker-free experience
            ///// </summary>
            ///// <param name="e"></param>
            protected override void OnPaintBackground(PaintEventArgs e)
            {
                  return;
            }
            ///// <summary>
            ///// Handle all painting here and use double-buffering
            ///// </summary>
            ///// <param name="e"></param>
            protected override void OnPaint(PaintEventArgs e)
            {
                  // The bitmap is recreated only when the client size changes, and the old one is
                  // disposed first.
                  if (_offscreen == null || _offscreen.Size.Width != ClientSize.Width || _offscreen.Size.Height != ClientSize.Height)
                  {
                        if (_offscreen != null) _offscreen.Dispose();
                        _offscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
                  }

                  Graphics offscreenGraphics = Graphics.FromImage(_offscreen);
                  try
                  {
                        Rectangle handleRect = GetHandleRectangle();


                        // white background
                        offscreenGraphics.FillRectangle(_backgroundBrush, ClientRectangle);

                        // Draw handle
                        if (Enabled) offscreenGraphics.FillRectangle(_isDragging ? _handleBrushActive : _handleBrush, handleRect);

                        // Border around control
                        offscreenGraphics.DrawRectangle(_borderPen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);

                  }
                  finally
                  {
                        // dispose of Graphics in case of exceptions
                        if (offscreenGraphics != null) offscreenGraphics.Dispose();
                  }

                  // Blit offscreen graphics as background image to reduce flicker
                  e.Graphics.DrawImage(_offscreen, 0, 0);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                  Rectangle handleRect = GetHandleRectangle();
                  // if pointer is within handles, start dragging
                  if (handleRect.Contains(e.X, e.Y))
                  {
                        _isDragging = true;
                        _handleMouseOffset = e.Y - handleRect.Top;
                        Invalidate();
                  }
                  // if pointer not in handle, update scroll accordingly
                  else
                  {
                        // Paging happens once right away, then again on each timer tick while the
                        // button stays down.
                        _isPaging = true;
                        _pagingTimer.Enabled = true;
                        DoPage(e.Y);
                  }
            }

            private void PagingTimer_Tick(object sender, EventArgs e)
            {
                  if (_isPaging)
                  {
                        // The pointer is re-read on each tick, so paging stops once the handle
                        // reaches it, because DoPage does nothing for a Y inside the handle.
                        Point pt = PointToClient(MousePosition);
                        DoPage(pt.Y);
                  }
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                  if (_isDragging)
                  {
                        // Example: SizeFactor 0.2, offset 10 and pointer Y 60 give handle top 50
                        // and ScrollTop 250, capped at MaximumScrollTop.
                        int dY = Math.Max(e.Y - _handleMouseOffset, 0);
                        int scrollOffset = (int)(dY / SizeFactor);
                        ScrollTop = Math.Min(scrollOffset, MaximumScrollTop);
                  }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                  // Ends both dragging and paging; the repaint restores the inactive handle
                  // colour.
                  _isDragging = _isPaging = false;
                  _pagingTimer.Enabled = false;
                  Invalidate();
            }

            private void DoPage(int y)
            {
                  Rectangle handleRect = GetHandleRectangle();
                  // Above the handle scrolls up one control height, below scrolls down, clamped to
                  // 0 and MaximumScrollTop; a Y within the handle or on its edges changes nothing.
                  if (y < handleRect.Top)
                        ScrollTop = Math.Max(0, ScrollTop - PagingOffset);
                  else if (y > handleRect.Bottom)
                        ScrollTop = Math.Min(MaximumScrollTop, ScrollTop + PagingOffset);
            }

            private int PagingOffset
            {
                  get { return ClientRectangle.Height; }
            }

            private Rectangle GetHandleRectangle()
            {
                  // 0 is top of control, so need to inverse value in order to use as our top
                  double handleHeight = Math.Max(ClientSize.Height * SizeFactor, ClientSize.Width);
                  double handleTop = ScrollTop * SizeFactor;
                  // The handle spans the full width; its height is the control height scaled by
                  // SizeFactor but at least the control width, e.g. 20 px wide over 5000 px in 200
                  // px gives 20 px instead of 8, and its top is ScrollTop scaled the same way.
                  return new Rectangle(0, (int)handleTop, ClientSize.Width, (int)handleHeight);
            }

            /// <summary>
            /// Factor by which the height of the scrolling area must be multiplied in order to get the height of the control.
            /// If the return value is f, the height of the control should be CustomVScrollbar.ScrollableAreaHeight * f
            /// </summary>
            private double SizeFactor
            {
                  // Example: a 200 px control over a 1000 px area gives 0.2.
                  get { return 1 / ((double)ScrollableAreaHeight / (double)ClientRectangle.Height); }
            }

            protected override void Dispose(bool disposing)
            {
                  if (disposing)
                  {
                        // The timer and bitmap are released only when disposing is true.
                        _pagingTimer.Dispose();
                        if (_offscreen != null) _offscreen.Dispose();
                  }
                  base.Dispose(disposing);
            }

      }
}
