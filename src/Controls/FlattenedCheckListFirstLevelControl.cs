/*
 * Shows the first sub-task of a sub-task list item as one tappable list row, and reports a tap or
 * Enter press through SubTaskOpened. Bind stores the item and builds a two-row list box item from
 * the first sub-task's text and icon; the base button draws that item and takes its height from
 * it. InteractionItem and IsAcceptable read the stored item, so Bind has to run before either is
 * used.
 */
using System;
using System.Diagnostics.Contracts;
using System.Linq;
using ElbeRix.Flow.Client.CE2.Generic_Controls;
using ElbeRix.Flow.Client.CE2.Services;
using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Framework.Util;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    internal class FlattenedCheckListFirstLevelControl : ListBoxItemButton, ITwoLevelControl
    {
        private readonly float _scaleFactor;

        private SubTaskListItem _item;

        public FlattenedCheckListFirstLevelControl(float scaleFactor)
        {
            _scaleFactor = scaleFactor;
        }

        public event EventHandler SubTaskOpened;
        public event EventHandler<EventArgs> ShowSecondLevel;

        /// <summary>
        /// Overrides the base click without calling it, so a click raises only SubTaskOpened and
        /// never the inherited Klick event.
        /// </summary>
        protected override void OnKlick(EventArgs args)
        {
            SubTaskOpened.Do(h => h(this, EventArgs.Empty));
        }

        public void Bind(SubTaskListItem item)
        {
            _item = item;
            // First() throws when SubTasks is empty, so a bound item needs at least one sub-task.
            var subTask = item.SubTasks.First();

            // The row height comes from this item at the stored scale factor.
            SetListBoxItemAndAdjustHeight(new TwoRowListBoxItem
                                        {
                                            LargeText = subTask.Text,
                                            Image = IconService.GetIcon(subTask.IconString),
                                            ImageAttr = Generic_Controls.ListBox.ListBoxItemFactory.DefaultImageAttributes,
                                            Enabled = true
                                        },
            _scaleFactor);
        }

        public InteractionItem InteractionItem { get { return _item; } }

        public bool Focusable
        {
            get { return true; }
        }

        public new void GainFocus()
        {
            Focus();
        }

        public event EventHandler Completed;

        public bool IsAcceptable
        {
            get
            {
                // Delegates to the bound item, so this reflects that item's current output state.
                return _item.IsOutputAcceptable;
            }
        }

        public event EventHandler AcceptableChanged;

        public int ControlHeight
        {
            get { return Height; }
        }
    }
}
