/*
 * A button that paints a shadowed box behind an optional centered image, switching the box to dark
 * blue while pressed.
 */
using ElbeRix.Flow.Client.CE2.Utils;
using System.Drawing;

namespace ElbeRix.Flow.Client.CE2.Generic_Controls
{
    public class DropDownButton : CustomButton
    {
        private ShadowedBox _background;
        private Image _image;

        public DropDownButton()
        {
            SetColors(Color.White, Color.Gray);
        }

        public void SetColors(Color fillColor, Color floorColor)
        {
            // Replaces the whole background with a new black-bordered box, so the colors can
            // change at any time; the button then repaints at once.
            _background = new ShadowedBox(Color.Black, fillColor, floorColor, false);
            ControlsHelper.InvalidateAndUpdate(this);
        }
        

        public Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                ControlsHelper.InvalidateAndUpdate(this);
            }
        }

        protected override void Render(Graphics graphics, bool pressed)
        {
            if (pressed) _background.Render(graphics, ClientRectangle, Color.DarkBlue);
            else _background.Render(graphics, ClientRectangle);
            // Drawn after the background so the image stays on top.
            if (_image!=null) GraphicsExtensions.DrawImageCentered(graphics, _image, ClientRectangle);
        }
    }
}
