using System.Drawing;
using ElbeRix.Flow.Client.CE2.Generic_Controls;
using ElbeRix.Flow.Client.CE2.Utils;

namespace ElbeRix.Flow.Client.CE
{
    /// <summary>
    /// A button that shows only its image, darkened while pressed and greyed while disabled.
    /// </summary>
    public class ImageButton : CustomButton
    {
        private Image _image;

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        protected override void Render(Graphics graphics, bool pressed)
        {
            graphics.Clear(pressed ? Color.DarkBlue : Enabled ? BackColor : Color.LightGray);
            graphics.DrawRectangle(Palette.BlackPen, 0, 0, Width - 1, Height - 1);
            if (_image != null) graphics.DrawImageCentered(_image, ClientRectangle);
        }
    }
}
