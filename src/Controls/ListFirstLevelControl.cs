/*
 * A list-box button that sums up a selection item's current choice in one row and leaves the full
 * choice to a second level. Bind stores the item and translations, and it must run before any
 * click, scan, display or acceptability check, since all of these read the stored item. A click
 * only raises ShowSecondLevel. A scanned barcode that matches a row selects that row directly and
 * rebuilds the summary row.
 */
namespace ElbeRix.Flow.Client.CE2.Controls {
    using System;
    using System.Linq;
    using ElbeRix.Flow.Client.CE;
    using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
    using ElbeRix.Flow.Client.CE2.Generic_Controls;
    using ElbeRix.Flow.Client.CE2.Generic_Controls.ListBox;
    using ElbeRix.Flow.Client.CE2.Utils;
    using ElbeRix.Flow.Engine.Runtime.UI;
    using ElbeRix.Flow.Strings;
    using ElbeRix.Framework.Util;

    internal class ListFirstLevelControl : ListBoxItemButton, ITwoLevelControl, IFlowControl {
        private readonly float _scaleFactor;
        private ListSelectionItem _item;
        private Translations _translations;

        public ListFirstLevelControl(float scaleFactor) {
            _scaleFactor = scaleFactor;
        }

        /// <summary>
        /// The row is rebuilt and the height adjusted here, so binding a different item resizes the
        /// control.
        /// </summary>
        public void Bind(ListSelectionItem item, Translations translations) {
            _item = item;
            _translations = translations;
            SetListBoxItemAndAdjustHeight(CreateListBoxItem(), _scaleFactor);
        }

        protected override void OnKlick(EventArgs args) {
            ShowSecondLevel.Do(h => h(this, EventArgs.Empty));
        }

        /// <summary>
        /// Only the first matching row is used; when nothing matches, the selection and the display
        /// stay as they were.
        /// </summary>
        protected override void OnBarcodeScanned(ValueEventArgs<string> args) {
            var matchedRow = _item.MatchScannedValue(args.Value).Rows.FirstOrDefault();
            if (matchedRow != null) {
                _item.Rows.FirstSelectedRow = matchedRow;
                SetListBoxItemAndAdjustHeight(CreateListBoxItem(), _scaleFactor);
            }
        }

        private IListBoxItem CreateListBoxItem() {
            TwoRowListBoxItem item = null;
            if (_item.Rows.SelectedRows.Any()) {
                // With multi-select the row shows a count instead of a row, e.g. three selected
                // rows give "3 " followed by the Selected translation. When the prompt is empty
                // the small line is null; otherwise it carries the count.
                if (_item.MultiSelect) {
                    String text = _item.Rows.SelectedIndices.Count() + " " + _translations.Selected;
                    item = new TwoRowListBoxItem { LargeText = _item.Prompt.IfNullOrEmpty(text), SmallText = String.IsNullOrEmpty(_item.Prompt) ? null : text, ImageAttr = ListBoxItemFactory.DefaultImageAttributes };
                }
                else
                    item = new ListBoxItemFactory(_scaleFactor, 1f).CreateItem(_item.Rows.SelectedRows.First());
            }
            else {
                // With nothing selected, the selection hint fills the same prompt and small-line
                // layout as the count above.
                item = new TwoRowListBoxItem { LargeText = _item.Prompt.IfNullOrEmpty(_translations.SelectionHint), SmallText = String.IsNullOrEmpty(_item.Prompt) ? null : _translations.SelectionHint, ImageAttr = ListBoxItemFactory.DefaultImageAttributes };
            }
            item.AccessoryImage = Images.dots;
            return item;
        }

        public event EventHandler<System.EventArgs> ShowSecondLevel;
        public InteractionItem InteractionItem { get { return _item; } }
        public bool Focusable { get { return true; } }
        public void GainFocus() {
            Focus();
        }

        public event EventHandler Completed;
        /// <summary>
        /// Read from the bound item on each access, so a barcode selection is reflected without
        /// rebinding.
        /// </summary>
        public bool IsAcceptable { get { return _item.IsOutputAcceptable; } }
        public event EventHandler AcceptableChanged;
        public int ControlHeight { get { return Height; } }
    }
}
