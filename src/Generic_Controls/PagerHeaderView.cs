/*
 * A header bar that pages through a list of header objects with previous and next buttons and
 * shows the current header's text and position. Bind copies the headers into a list and sets the
 * selection, which may be null but must otherwise be in the list. Stepping wraps around at both
 * ends. Each step updates the label and buttons before raising SelectedHeaderChanged.
 */
namespace ElbeRix.Flow.Client.CE2.Generic_Controls {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public partial class PagerHeaderView : UserControl {
        private List<Object> headers;
        private Object selected;

        public PagerHeaderView() {
            InitializeComponent();

            nextButton.Klick += nextButton_Klick;
            prevButton.Klick += prevButton_Klick;
        }

        public void Bind(IEnumerable<object> headers, object selectedHeader) {
            this.headers = headers.ToList();
            // A null selection is accepted and shown as "-"; a non-null header that is not in the
            // list throws.
            if (selectedHeader!=null && !this.headers.Contains(selectedHeader)) throw new ArgumentException("Header object does not exist.");
            selected = selectedHeader;

            BindSelected();
        }

        public IEnumerable<object> Headers {
            get {
                return headers;
            }
        }

        public object SelectedHeader {
            get {
                return selected;
            }
        }

        /// <summary>
        /// Draws one-pixel gray rules along the top edge and along the last pixel row, which is
        /// Height-1 so it stays inside the control.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.DrawLine(linePen, 0, 0, Width, 0);
            e.Graphics.DrawLine(linePen, 0, Height-1, Width, Height-1);
            base.OnPaint(e);
        }

        private void BindSelected() {
            if (selected == null) nameLabel.Text = "-";
            else nameLabel.Text = selected.ToString() + " [" + (headers.IndexOf(selected) + 1) + "/" + headers.Count + "]";
            // The buttons hide only for an empty list, because stepping wraps. With a single
            // header, both neighbours are that same header.
            prevButton.Visible = !(PreviousOrNull()==null);
            nextButton.Visible = !(NextOrNull()==null);
        }

        private object PreviousOrNull() {
            if (!headers.Any()) return null;
            // From the first header this wraps to the last, e.g. index 0 of five steps to index 4.
            // A null selection gives -1 and also lands on the last header.
            int index = headers.IndexOf(selected);
            if (index > 0) return headers[index-1];
            else
                return headers[headers.Count() - 1];
        }
        private object NextOrNull() {
            if (!headers.Any()) return null;
            // From the last header this wraps to index 0. A null selection gives -1, which is
            // below Count-1, so it steps to index 0.
            int index = headers.IndexOf(selected);
            if (index < headers.Count()-1) return headers[index+1];
            else
                return headers[0];
        }

        /// <summary>
        /// The event is raised even when the list is empty and the selection stays null.
        /// </summary>
        internal void SelectNextMenu() {
            selected = NextOrNull();
            BindSelected();
            OnSelectedHeaderChanged(this, EventArgs.Empty);
        }
        internal void SelectPreviousMenu() {
            selected = PreviousOrNull();
            BindSelected();
            OnSelectedHeaderChanged(this, EventArgs.Empty);
        }
        private void nextButton_Klick(object sender, EventArgs e) {
            SelectNextMenu();
        } 
        private void prevButton_Klick(object sender, EventArgs e) {
            SelectPreviousMenu();
        }



        public event EventHandler SelectedHeaderChanged;
        protected void OnSelectedHeaderChanged(object sender, EventArgs args) {
            if (SelectedHeaderChanged != null) SelectedHeaderChanged(sender, args);
        }
    }
}
