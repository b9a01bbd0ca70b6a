/*
 * A panel that paints a shadowed box as its background and hosts one content control placed inside
 * the box's inner area.
 */
namespace ElbeRix.Flow.Client.CE2.Views.Execution {
    using System.Drawing;

    using ElbeRix.Flow.Client.CE2.Utils;

    using Control = System.Windows.Forms.Control;
    using Panel = System.Windows.Forms.Panel;
    using PaintEventArgs = System.Windows.Forms.PaintEventArgs;

    internal class DroppedDownPanel : Panel {
        private readonly ShadowedBox _background;
        public int ArrowXPosition { get; set; }

        public DroppedDownPanel(Color fillColor, Color floorColor) {
            _background = new ShadowedBox(Color.Black, fillColor, floorColor, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e) {
            // Zero or less means centred, e.g. a width of 240 passes 120 to the box renderer.
            int x = ArrowXPosition > 0 ? ArrowXPosition : Width/2;

            _background.Render(e.Graphics, ClientRectangle, x);
        }

        /// <summary>
        /// The control is anchored on all sides so it resizes with the panel. The panel itself is
        /// returned, not the added control.
        /// </summary>
        public Control SetContentControl(Control control) {
            control.Position(_background.Inner(ClientRectangle)).AnchorAll().AddTo(Controls);
            return this;
        }
    }
}
