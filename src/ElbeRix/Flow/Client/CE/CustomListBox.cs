/*
 * Draws IListBoxItems of differing heights stacked from the top and shifted up by the scrollbar's
 * ScrollTop. It tracks a pressed index while a finger is down and a selected index afterwards.
 * Item positions are found by summing heights on each use, so nothing is cached. Any change to the
 * items only needs InvalidateScrollbar to update the scroll range and redraw. ItemCollection calls
 * back into its owner on every insert, remove and clear, and removing or clearing also drops the
 * selection so no stale index survives.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Generic_Controls;
using ElbeRix.Flow.Client.CE2.Generic_Controls.ListBox;
using ElbeRix.Framework.Util;

namespace ElbeRix.Flow.Client.CE
{
    /// <summary>
    /// An owner-drawn list of IListBoxItems that scrolls with a CustomVScrollbar. A tap or the
    /// arrow keys select an item; a tap on it or Enter opens it (ItemOpened), and a tap on its
    /// accessory button raises AlternativeActionClicked.
    /// </summary>
    public class CustomListBox : Control, IListBox
    {
        /// <summary>
        /// When painting, Pressed wins over Selected: the item being tapped draws as Pressed even
        /// if it is also the selected one.
        /// </summary>
        public enum ItemState { Normal, Pressed, Selected }

        /// <summary>The items; every change redraws the list.</summary>
        public class ItemCollection : Collection<IListBoxItem>
        {
            private readonly CustomListBox _owner;

            public ItemCollection(CustomListBox owner) { _owner = owner; }

            public void AddRange(IEnumerable<IListBoxItem> items)
            {
                // Adding through the inner Items list bypasses InsertItem, so the scrollbar is
                // recalculated once for the whole range rather than once per item. ToList
                // snapshots the source first.
                foreach (var item in items.ToList()) Items.Add(item);
                _owner.InvalidateScrollbar();
            }

            protected override void InsertItem(int index, IListBoxItem item) { base.InsertItem(index, item); _owner.InvalidateScrollbar(); }
            protected override void RemoveItem(int index) { base.RemoveItem(index); _owner.ResetSelection(); _owner.InvalidateScrollbar(); }
            protected override void ClearItems() { base.ClearItems(); _owner.ResetSelection(); _owner.InvalidateScrollbar(); }
        }

        private readonly float _scaleFactor;
        private readonly CustomVScrollbar _scrollbar;
        /// <summary>
        /// -1 means nothing is selected or pressed. Both go back to -1 whenever items are removed
        /// or cleared.
        /// </summary>
        private int _selectedIndex = -1;
        private int _pressedIndex = -1;

        public CustomListBox(float scaleFactor) : this(scaleFactor, true) { }

        public CustomListBox(float scaleFactor, bool showScrollbar)
        {
            _scaleFactor = scaleFactor;
            Items = new ItemCollection(this);
            BackColor = Color.White;
            // The scrollbar is 12 scaled units wide and starts hidden.
            _scrollbar = new CustomVScrollbar { Dock = DockStyle.Right, Width = (int)(12 * scaleFactor), Visible = false };
            _scrollbar.ScrollTopChanged += (s, e) => Invalidate();
            // When not added, the scrollbar still holds the ScrollTop that painting, hit testing
            // and ScrollIntoView use; it is just never shown.
            if (showScrollbar) Controls.Add(_scrollbar);
        }

        public ItemCollection Items { get; private set; }

        public event EventHandler ItemOpened;
        public event EventHandler<ValueEventArgs<IListBoxItem>> AlternativeActionClicked;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            // The index isn't range-checked. An out-of-range value is stored, ignored by
            // ScrollIntoView, and makes SelectedItem return null.
            set { _selectedIndex = value; ScrollIntoView(value); Invalidate(); }
        }

        public IListBoxItem SelectedItem
        {
            get { return _selectedIndex >= 0 && _selectedIndex < Items.Count ? Items[_selectedIndex] : null; }
        }

        private int ItemsWidth
        {
            // Items draw narrower while the scrollbar shows. The accessory hit area is measured
            // from this right edge.
            get { return ClientSize.Width - (_scrollbar.Visible ? _scrollbar.Width : 0); }
        }

        private int ItemTop(int index)
        {
            // For example, heights 26, 40 and 26 with ScrollTop 30 put item 2 at 66 - 30 = 36.
            return Items.Take(index).Sum(i => i.GetHeight(_scaleFactor)) - _scrollbar.ScrollTop;
        }

        private int IndexAt(int y)
        {
            // Adds heights until y is above an item's bottom edge. With heights 26 and 40 and
            // ScrollTop 0, y 30 gives index 1; a y below the last item gives -1.
            int top = -_scrollbar.ScrollTop;
            for (int i = 0; i < Items.Count; i++)
            {
                top += Items[i].GetHeight(_scaleFactor);
                if (y < top) return i;
            }
            return -1;
        }

        public void InvalidateScrollbar()
        {
            var total = Items.Sum(i => i.GetHeight(_scaleFactor));
            _scrollbar.ScrollableAreaHeight = total;
            // The scrollbar shows only when it was added and the items are taller than the client
            // area.
            _scrollbar.Visible = Controls.Contains(_scrollbar) && total > ClientSize.Height;
            // When the list shrinks, ScrollTop is pulled back to the new maximum, or to 0 when
            // everything fits and the maximum is negative.
            if (_scrollbar.ScrollTop > Math.Max(0, _scrollbar.MaximumScrollTop)) _scrollbar.ScrollTop = Math.Max(0, _scrollbar.MaximumScrollTop);
            Invalidate();
        }

        public void ResetScrollbar()
        {
            // Only the offset is reset. The list selection and menu code call this right after
            // clearing the items.
            _scrollbar.ScrollTop = 0;
        }

        public void ResetSelection()
        {
            _selectedIndex = _pressedIndex = -1;
            Invalidate();
        }

        private void ScrollIntoView(int index)
        {
            if (index < 0 || index >= Items.Count) return;
            int top = ItemTop(index), height = Items[index].GetHeight(_scaleFactor);
            // An item above the view scrolls up by its negative top so it meets the top edge. One
            // cut off at the bottom scrolls down just enough to show its bottom, capped at the
            // maximum. For example, client height 100, top 90 and height 26 scroll down by 16.
            if (top < 0) _scrollbar.ScrollTop += top;
            else if (top + height > ClientSize.Height) _scrollbar.ScrollTop = Math.Min(_scrollbar.ScrollTop + top + height - ClientSize.Height, Math.Max(0, _scrollbar.MaximumScrollTop));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            InvalidateScrollbar();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(BackColor);
            int top = -_scrollbar.ScrollTop;
            // Painting stops at the first item whose top is below the client area, and items
            // wholly above the view (top + height <= 0) are skipped.
            for (int i = 0; i < Items.Count && top < ClientSize.Height; i++)
            {
                var item = Items[i];
                int height = item.GetHeight(_scaleFactor);
                if (top + height > 0)
                {
                    var state = i == _pressedIndex ? ItemState.Pressed : i == _selectedIndex ? ItemState.Selected : ItemState.Normal;
                    // An item draws greyed when the list is disabled or the item isn't selectable.
                    item.Render(e.Graphics, 0, top, ItemsWidth, state, Enabled && item.IsSelectable, _scaleFactor);
                }
                top += height;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Taking focus on a tap lets the arrow keys and Enter reach this list afterwards.
            Focus();
            var index = IndexAt(e.Y);
            // A tap on a non-selectable item, such as a header, or below the last item presses
            // nothing.
            _pressedIndex = index >= 0 && Items[index].IsSelectable ? index : -1;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            var index = _pressedIndex;
            _pressedIndex = -1;
            // The tap counts only if the finger is lifted over the same item it went down on.
            // Sliding off cancels it and just redraws.
            if (index >= 0 && index == IndexAt(e.Y))
            {
                _selectedIndex = index;
                Invalidate();
                var item = Items[index];
                // The accessory zone is the rightmost GetAlternativeActionButtonWidth units of the
                // item area. If nothing handles AlternativeActionClicked, a tap there opens the
                // item instead.
                var onAccessory = item.HasAlternativeActionButton && e.X >= ItemsWidth - item.GetAlternativeActionButtonWidth(_scaleFactor);
                if (onAccessory && AlternativeActionClicked != null) AlternativeActionClicked(this, new ValueEventArgs<IListBoxItem>(item));
                else ItemOpened.Do(h => h(this, EventArgs.Empty));
            }
            else Invalidate();
            base.OnMouseUp(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Up and Down are claimed as input keys so they reach OnKeyDown instead of moving the
            // focus.
            return keyData == Keys.Up || keyData == Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                int step = e.KeyCode == Keys.Up ? -1 : 1;
                // Searches from the current index in the key's direction for the next selectable
                // item, skipping headers. From no selection (-1), Down starts at 0 and Up finds
                // nothing. At either end the selection stays where it is.
                for (int i = _selectedIndex + step; i >= 0 && i < Items.Count; i += step)
                    if (Items[i].IsSelectable) { SelectedIndex = i; break; }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter && SelectedItem != null)
            {
                ItemOpened.Do(h => h(this, EventArgs.Empty));
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }
    }
}
