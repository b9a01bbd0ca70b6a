/*
 * Shows a titled, read-only list of grouped rows inside the panel created by the designer code.
 * The constructor builds an item factory and a CustomListBox at the given scales and docks the
 * list into the panel. Bind clears the list, its scrolling and its selection, sets the title from
 * the prompt, then adds an optional header for each group followed by one item per row, and
 * refreshes the scrollbar once at the end.
 */
using System;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Generic_Controls.ListBox;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Flow.Client.CE;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    public partial class ListPresentationControl : UserControl, IFlexibleHeightControl
    {
        private CustomListBox listBox;

        public float textScaleFactor { get; set; }
        public float scaleFactor { get; set; }

        private ListBoxItemFactory ListPresentationListboxItemFactory { get; set; }

        public ListPresentationControl(float scaleFactor, float textScaleFactor)
        {
            // Must come first, because the panel the list box is added to is created here.
            InitializeComponent();

            ListPresentationListboxItemFactory = new ListBoxItemFactory(scaleFactor, textScaleFactor);

            this.textScaleFactor = textScaleFactor;
            this.scaleFactor = scaleFactor;

            listBox = new CustomListBox(scaleFactor);
            listBox.Dock = DockStyle.Fill;
            panel.Controls.Add(listBox);
        }

        public void Bind(ListPresentationItem model)
        {
            // Clearing items, scroll position and selection keeps a previous model's rows and
            // state from carrying over into the new one.
            listBox.Items.Clear();
            listBox.ResetScrollbar();
            listBox.ResetSelection();

            labelTitle.Text = model.Prompt;

            foreach (var group in model.Groups)
            {
                // A group with null or empty text gets no header, so its rows follow straight
                // after the previous group's rows.
                if (!String.IsNullOrEmpty(group.Text))
                {
                    listBox.Items.Add(ListPresentationListboxItemFactory.CreateHeaderItem(group.Text));
                }

                foreach (var row in group.Rows)
                {
                    listBox.Items.Add(ListPresentationListboxItemFactory.CreateItem(row));
                }
            }

            // Recalculated once after all items are added, since the scroll range depends on the
            // total item height.
            listBox.InvalidateScrollbar();
        }

        public bool Focusable
        {
            get { return false; }
        }

        public int ControlHeight
        {
            get { return Height; }
        }

        public new void GainFocus()
        {
            listBox.Focus();
        }
        public event EventHandler Completed;

        public bool IsAcceptable
        {
            get { return true; }
        }
        public event EventHandler AcceptableChanged;

        public bool WantsFullHeight
        {
            get { return true; }
        }

        public int MinHeight
        {
            get { return 60; }
        }

        /// <summary>
        /// The visible height changed, so the scroll range must be recomputed against it.
        /// </summary>
        public void NotifyHeightChanged()
        {
            listBox.InvalidateScrollbar();
        }
    }
}
