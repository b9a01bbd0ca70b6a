/*
 * Shows a step's exits in a list box sized to fit every row. When focused, it preselects the
 * default exit. Opening an item raises ExitSelected with that item's exit.
 */
namespace ElbeRix.Flow.Client.CE2.Views.Execution {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ElbeRix.Flow.Client.CE;
    using ElbeRix.Flow.Client.CE2.Utils;
    using ElbeRix.Flow.Engine.Runtime.Step;
    using ElbeRix.Framework.Util;

    internal class ExitSelectorControl : System.Windows.Forms.Control {
        private int selectedIndex = 0;
        private CustomListBox _list;
        public EventHandler<ValueEventArgs<UserStepExit>> ExitSelected;

        public void Bind(IEnumerable<UserStepExit> exits, float scaleFactor, System.Drawing.Font itemFont) {
            exits = exits.ToArray();
            // FocusList uses this index only when it is above -1; otherwise row 0 stays selected.
            selectedIndex = exits.FirstIndexWhere(x => x.IsDefault);
            // The height fits all rows exactly, e.g. three exits give three times the scaled row
            // height.
            Height = exits.Count()*ExitListItem.GetRowHeight(scaleFactor);
            _list = new CustomListBox(scaleFactor, false) {Dock = System.Windows.Forms.DockStyle.Fill};
            _list.Items.AddRange(exits.Select(e => new ExitListItem(e, itemFont)).ToArray());
            _list.ItemOpened += List_ItemOpened;
            Controls.Add(_list);
        }

        public void FocusList() {
            _list.Focus();
            _list.SelectedIndex = 0;
            if (selectedIndex > -1) {
                _list.SelectedIndex = selectedIndex;
            }
        }

        private void List_ItemOpened(object sender, EventArgs e) {
            // With no selected item, a null exit is passed to the handlers.
            var selected = _list.SelectedItem != null ? _list.SelectedItem.Cast<ExitListItem>().Exit : null;
            ExitSelected.Do(h => h(this, new ValueEventArgs<UserStepExit>(selected)));
        }
    }
}
