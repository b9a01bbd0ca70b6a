/*
 * A list row that draws one user step exit's text as a text-only button, far-aligned and shown in
 * the button's selected look when the row is selected. Every row has the same height, 28 scaled by
 * the factor. The static GetRowHeight lets callers size a list before any item exists.
 */
namespace ElbeRix.Flow.Client.CE2.Views.Execution {
    using System.Drawing;
    using ElbeRix.Flow.Client.CE;
    using ElbeRix.Flow.Client.CE2.Generic_Controls;
    using ElbeRix.Flow.Client.CE2.Utils;
    using ElbeRix.Flow.Engine.Runtime.Step;

    internal class ExitListItem : IListBoxItem {
        private static readonly Brush _brush = new SolidBrush(Color.Black);
        private readonly UserStepExit _exit;
        private readonly Font _font;

        public ExitListItem(UserStepExit exit, Font font) {
            _exit = exit;
            _font = font;
        }

        public UserStepExit Exit {
            get { return _exit; }
        }

        public static int GetRowHeight(float scaleFactor) {
            return ControlsHelper.Scale(28, scaleFactor);
        }

        public int GetHeight(float scaleFactor) {
            return GetRowHeight(scaleFactor);
        }

        public void Render(Graphics g, int left, int top, int width, CustomListBox.ItemState state, bool enabled, float scaleFactor) {
            // The bounds use this row's own height instead of any height given by the caller.
            var bounds = new Rectangle(left, top, width, GetHeight(scaleFactor));
            TextOnlyButton.Render(g, _exit.Text, _font, state == CustomListBox.ItemState.Selected, bounds, StringAlignment.Far);
        }

        public bool IsSelectable {
            get { return true; }
        }

        public object Tag { get; set; }
        public string[] SearchFields { get; set; }
        /// <summary>
        /// There is no alternative action button, which is why the width below is zero.
        /// </summary>
        public bool HasAlternativeActionButton {
            get { return false; }
        }

        public int GetAlternativeActionButtonWidth(float scaleFactor) {
            return 0;
        }
    }
}
