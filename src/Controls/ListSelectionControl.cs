using System;
using System.Linq;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE2.Generic_Controls.ListBox;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Framework.Util;
using ElbeRix.Flow.Client.CE2.Settings;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    /// <summary>
    /// The second level of a list selection: its rows, narrowed by the filter as the user types.
    /// A tap selects a row and completes a single selection, or toggles the row of a
    /// multi-selection; a barcode scanned into the filter selects the row it matches.
    /// </summary>
    public class ListSelectionControl : UserControl, IFlowControl
    {
        private const string FilterPrompt = "Filter:";
        private Label _title;
        private BarcodeTextBox _filter;
        private CustomListBox _list;
        private ListSelectionItem _item;
        private ListBoxItemFactory _factory;

        /// <summary>
        /// Takes the layout's title, filter box and the panel that holds the list.
        /// </summary>
        protected void SetLayout(Label title, BarcodeTextBox filter, Panel listPanel)
        {
            _title = title;
            _filter = filter;
            _list = new CustomListBox(1) { Dock = DockStyle.Fill };
            _list.ItemOpened += (s, e) => Select(_item.Rows.ElementAt((int)_list.SelectedItem.Tag));
            listPanel.Dock = DockStyle.Fill;
            listPanel.Controls.Add(_list);
        }

        public void Bind(ListSelectionItem item, float scaleFactor, float textScaleFactor)
        {
            _item = item;
            _factory = new ListBoxItemFactory(scaleFactor, textScaleFactor);
            _title.Text = item.Prompt;
            _filter.PreAndPostfixChar = PersistentDictionary.Instance[SettingsConsts.preAndPostfixChar][0];
            FillList();
        }

        private void FillList()
        {
            var filter = _filter.Text == FilterPrompt ? "" : _filter.Text;
            _list.Items.Clear();
            _list.ResetScrollbar();
            foreach (var row in _item.Rows.Where(r => (r.LargeText + " " + r.SmallText).IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0))
            {
                var listItem = _factory.CreateItem(row);
                if (_item.Rows.SelectedIndices.Contains(row.RowIndex)) listItem.AccessoryImage = Images.tinycheck;
                _list.Items.Add(listItem);
            }
        }

        private void Select(ListRow row)
        {
            if (_item.MultiSelect) _item.Rows.Toggle(row);
            else _item.Rows.FirstSelectedRow = row;
            AcceptableChanged.Do(h => h(this, EventArgs.Empty));
            if (_item.MultiSelect) FillList();
            else Completed.Do(h => h(this, EventArgs.Empty));
        }

        protected void listSelectionFilter_BarcodeScanned(object sender, BarcodeScannedEventArgs e)
        {
            var row = _item.MatchScannedValue(e.Data).Rows.FirstOrDefault();
            _filter.Text = "";
            if (row != null) Select(row);
        }

        protected void listSelectionFilter_GotFocus(object sender, EventArgs e)
        {
            if (_filter.Text == FilterPrompt) _filter.Text = "";
        }

        protected void listSelectionFilter_TextChanged(object sender, EventArgs e)
        {
            if (_item != null) FillList();
        }

        /// <summary>
        /// Focusing the control focuses its filter, so that typing filters and a scan selects.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            _filter.Focus();
        }

        public bool Focusable { get { return true; } }
        public void GainFocus() { _filter.Focus(); }
        public event EventHandler Completed;
        public bool IsAcceptable { get { return _item.IsOutputAcceptable; } }
        public event EventHandler AcceptableChanged;
        public int ControlHeight { get { return Height; } }
    }
}
