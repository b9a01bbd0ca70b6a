/*
 * Base for owner-drawn buttons that track their own press state and raise Klick only when the
 * pointer is released over them. _down records that a press is in progress, and _on records
 * whether the pointer is still inside. Subclasses draw through Render, which receives pressed only
 * while both flags are set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Framework;
using ElbeRix.Framework.Util;

namespace ElbeRix.Flow.Client.CE2.Generic_Controls
{
    public abstract class CustomButton : Control
    {
        private bool _on = false;
        private bool _down = false;
        public event EventHandler Klick;

        protected abstract void Render(Graphics graphics, bool pressed);

        protected override void OnPaint(PaintEventArgs e)
        {
            Render(e.Graphics, _on && _down);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A press always starts inside the control, so both flags are set together.
            _down = _on = true;

            ControlsHelper.InvalidateAndUpdate(this);

            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Dragging out clears _on so the button redraws unpressed, and dragging back in sets
            // it again; a repaint happens only when the flag changes.
            if (_down)
            {
                bool inside = ClientRectangle.Contains(e.X, e.Y);

                if (inside && !_on)
                {
                    _on = true;
                    ControlsHelper.InvalidateAndUpdate(this);
                }
                else if (_on && !inside)
                {
                    _on = false;
                    ControlsHelper.InvalidateAndUpdate(this);
                }
            }

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A release outside the control, with _on already cleared, produces no click.
            if (_on)
                OnKlick(EventArgs.Empty);

            _down = _on = false;

            ControlsHelper.InvalidateAndUpdate(this);
            
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Overrides that do not call this base version suppress the Klick event.
        /// </summary>
        protected virtual void OnKlick(EventArgs args)
        {
            if (Klick != null)
                Klick(this, args);
        }
    }
}
