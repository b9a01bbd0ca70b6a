/*
 * One clickable row in a sub-task list. The constructor builds a single row from the sub-task's
 * text and icon, and a click raises SubTaskOpened carrying that sub-task. Each row draws a
 * separator below itself, and only the first row also draws one above. Stacked rows therefore show
 * one line between neighbours.
 */
namespace ElbeRix.Flow.Client.CE2.Controls.SubTasks.SubTaskList {
    using System;
    using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
    using ElbeRix.Flow.Client.CE2.Generic_Controls;
    using ElbeRix.Flow.Client.CE2.Generic_Controls.ListBox;
    using ElbeRix.Flow.Client.CE2.Services;
    using ElbeRix.Flow.Client.CE2.Utils;
    using ElbeRix.Flow.Engine.Runtime.UI;

    using ElbeRix.Framework.Util;

    internal class SubTaskRowControl : ListBoxItemButton {
        private readonly SubTask _subtask;

        /// <summary>
        /// All display values, including enabled, are fixed here; nothing in this class rebuilds
        /// the item afterwards.
        /// </summary>
        public SubTaskRowControl(SubTask subtask, float scaleFactor, bool isFirst, bool enabled) {
            _subtask = subtask;
            SetListBoxItemAndAdjustHeight(new TwoRowListBoxItem {
                                                                    LargeText = subtask.Text,
                                                                    Image = IconService.GetIcon(subtask.IconString),
                                                                    ImageAttr = ListBoxItemFactory.DefaultImageAttributes,
                                                                    SeparatorBelow = true,
                                                                    SeparatorAbove = isFirst,
                                                                    Enabled = enabled
                                                                }, scaleFactor);
        }

        public event EventHandler<ValueEventArgs<SubTask>> SubTaskOpened;

        protected override void OnKlick(EventArgs args) {
            SubTaskOpened.Do(h => h(this, new ValueEventArgs<SubTask>(_subtask)));
        }
    }
}
