// Stand-in for the maker's step engine (ElbeRix.Flow.Engine, not available): the interaction
// items of a user step that the client's controls show and fill, read from a workflow
// definition's XML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ElbeRix.Flow.Engine.Model.UI.Grid;
using ElbeRix.Flow.Engine.Runtime.UI.Grid;

namespace ElbeRix.Flow.Engine.Runtime.UI
{
    /// <summary>One element of a user step; Name is the key of its value in the job's result.</summary>
    public abstract class InteractionItem
    {
        public string Name { get; set; }
        public string Prompt { get; set; }

        /// <summary>The item that an element of a step's definition describes.</summary>
        public static InteractionItem Read(XElement e)
        {
            InteractionItem item;
            switch (e.Name.LocalName)
            {
                case "StaticText": item = new StaticTextItem { Text = (string)e.Attribute("Text") }; break;
                case "RecordField": item = new RecordFieldItem { Label = (string)e.Attribute("Label"), Text = (string)e.Attribute("Text") }; break;
                case "TextInput":
                    item = new TextInputItem
                    {
                        AllowEmpty = (bool?)e.Attribute("AllowEmpty") ?? false,
                        ForceUppercase = (bool?)e.Attribute("Uppercase") ?? false,
                        Multiline = (bool?)e.Attribute("Multiline") ?? false,
                        PasswordMask = (bool?)e.Attribute("Password") ?? false
                    };
                    break;
                case "NumericInput": item = new NumericInputItem(); break;
                case "MenuSelection": item = new MenuSelectionItem { Rows = e.Elements("Row").Select(r => new MenuRow { DisplayText = r.Value }).ToList() }; break;
                case "ListPresentation": item = new ListPresentationItem { Groups = e.Elements("Group").Select(g => new ListGroup { Text = (string)g.Attribute("Text"), Rows = ReadRows(g) }).ToList() }; break;
                case "ListSelection": item = new ListSelectionItem(ReadRows(e)) { MultiSelect = (bool?)e.Attribute("Multi") ?? false }; break;
                case "Grid": item = GridItem.Read(e); break;
                case "SubTasks": item = new SubTaskListItem { SubTasks = e.Elements().Select(SubTask.Read).ToList() }; break;
                default: throw new ArgumentException("Unknown item " + e.Name);
            }
            item.Name = (string)e.Attribute("Name");
            item.Prompt = (string)e.Attribute("Prompt");
            return item;
        }

        private static List<ListRow> ReadRows(XElement parent)
        {
            return parent.Elements("Row").Select((r, i) => new ListRow { RowIndex = i, LargeText = (string)r.Attribute("Text"), SmallText = (string)r.Attribute("Small") ?? "" }).ToList();
        }
    }

    /// <summary>An item whose value goes into the job's result.</summary>
    public abstract class InputInteractionItem : InteractionItem
    {
        public abstract bool IsOutputAcceptable { get; }
        public abstract string ValueText { get; }
    }

    public class StaticTextItem : InteractionItem
    {
        public string Text { get; set; }
    }

    public class RecordFieldItem : InteractionItem
    {
        public string Label { get; set; }
        public string Text { get; set; }
    }

    public class TextInputItem : InputInteractionItem
    {
        public string Value { get; set; }
        public bool AllowEmpty { get; set; }
        public bool Multiline { get; set; }
        public bool PasswordMask { get; set; }
        public bool ForceUppercase { get; set; }
        public override bool IsOutputAcceptable { get { return AllowEmpty || !string.IsNullOrEmpty(Value); } }
        public override string ValueText { get { return Value ?? ""; } }
    }

    public class NumericInputItem : InputInteractionItem
    {
        public decimal? Value { get; set; }
        public override bool IsOutputAcceptable { get { return Value.HasValue; } }
        public override string ValueText { get { return Value.HasValue ? (Value.Value / 1.000000000000000000000000000000000m).ToString(CultureInfo.InvariantCulture) : ""; } }
    }

    public class MenuRow
    {
        public string DisplayText { get; set; }
    }

    public class MenuSelectionItem : InputInteractionItem
    {
        public MenuSelectionItem() { SelectedIndex = -1; }
        public IList<MenuRow> Rows { get; set; }
        /// <summary>-1 while the user chose nothing; the first row then counts.</summary>
        public int SelectedIndex { get; set; }
        public override bool IsOutputAcceptable { get { return Rows.Any(); } }
        public override string ValueText { get { return Rows.Any() ? Rows[Math.Max(0, SelectedIndex)].DisplayText : ""; } }
    }

    /// <summary>A row of a list presentation or list selection; RowIndex is its place in the list.</summary>
    public class ListRow
    {
        public int RowIndex { get; set; }
        public string LargeText { get; set; }
        public string SmallText { get; set; }
    }

    public class ListGroup
    {
        public string Text { get; set; }
        public IList<ListRow> Rows { get; set; }
    }

    public class ListPresentationItem : InteractionItem
    {
        public IList<ListGroup> Groups { get; set; }
    }

    /// <summary>The rows of a list selection and which of them are selected.</summary>
    public class ListSelectionRows : IEnumerable<ListRow>
    {
        private readonly IList<ListRow> _rows;
        private readonly SortedSet<int> _selected = new SortedSet<int>();

        public ListSelectionRows(IList<ListRow> rows) { _rows = rows; }

        public IEnumerable<ListRow> SelectedRows { get { return _selected.Select(i => _rows[i]); } }
        public IEnumerable<int> SelectedIndices { get { return _selected; } }

        /// <summary>The first selected row; setting it makes it the only selected one (null clears).</summary>
        public ListRow FirstSelectedRow
        {
            get { return SelectedRows.FirstOrDefault(); }
            set { _selected.Clear(); if (value != null) _selected.Add(value.RowIndex); }
        }

        public void Toggle(ListRow row)
        {
            if (!_selected.Remove(row.RowIndex)) _selected.Add(row.RowIndex);
        }

        public IEnumerator<ListRow> GetEnumerator() { return _rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ListSelectionMatch
    {
        public IEnumerable<ListRow> Rows { get; set; }
    }

    public class ListSelectionItem : InputInteractionItem
    {
        public ListSelectionItem(IList<ListRow> rows) { Rows = new ListSelectionRows(rows); }

        public ListSelectionRows Rows { get; private set; }
        public bool MultiSelect { get; set; }

        /// <summary>The scan settings: which texts a scanned value is compared with, and whether it must equal them.</summary>
        public bool MatchOnLargeText { get; set; }
        public bool MatchOnSmallText { get; set; }
        public bool ExactMatch { get; set; }

        /// <summary>The rows whose large or small text (as the settings say) equals, or holds, the value.</summary>
        public ListSelectionMatch MatchScannedValue(string value)
        {
            Func<string, bool> matches = text => !string.IsNullOrEmpty(text) &&
                (ExactMatch ? string.Equals(text, value, StringComparison.OrdinalIgnoreCase) : text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0);
            return new ListSelectionMatch { Rows = Rows.Where(r => (MatchOnLargeText && matches(r.LargeText)) || (MatchOnSmallText && matches(r.SmallText))).ToList() };
        }

        public override bool IsOutputAcceptable { get { return Rows.SelectedRows.Any(); } }
        public override string ValueText { get { return string.Join(", ", Rows.SelectedRows.Select(r => r.LargeText)); } }
    }

    public class GridItem : InteractionItem
    {
        public IList<GridColumn> Columns { get; set; }
        public GridRows Rows { get; set; }

        internal static GridItem Read(XElement e)
        {
            var columns = e.Elements("Column").Select((c, i) => new GridColumn
            {
                Ordinal = i,
                Title = (string)c.Attribute("Title"),
                IsVisible = (bool?)c.Attribute("Visible") ?? true,
                SizeMode = (string)c.Attribute("Size") == "Auto" ? GridColumnSizeMode.Auto : GridColumnSizeMode.Fixed,
                Size = (GridColumnSize)Enum.Parse(typeof(GridColumnSize), (string)c.Attribute("Size") == "Auto" ? "Normal" : (string)c.Attribute("Size") ?? "Normal")
            }).ToList();
            var rows = e.Elements("Row").Select(r => new GridRow(r.Elements("Cell").Select((c, i) => new GridCell { Column = columns[i], DisplayText = c.Value }).ToList())).ToList();
            return new GridItem { Columns = columns, Rows = new GridRows { VisibleRows = rows } };
        }
    }

    public class GridRows
    {
        public IEnumerable<GridRow> VisibleRows { get; set; }
    }
}

namespace ElbeRix.Flow.Engine.Model.UI.Grid
{
    public enum GridColumnSizeMode { Auto, Fixed }

    public enum GridColumnSize { Small, Normal, Large }
}

namespace ElbeRix.Flow.Engine.Runtime.UI.Grid
{
    public class GridColumn
    {
        public int Ordinal { get; set; }
        public string Title { get; set; }
        public bool IsVisible { get; set; }
        public GridColumnSizeMode SizeMode { get; set; }
        public GridColumnSize Size { get; set; }
    }

    public class GridCell
    {
        public GridColumn Column { get; set; }
        public string DisplayText { get; set; }
    }

    /// <summary>A row of a grid: its cells in column order.</summary>
    public class GridRow : IEnumerable<GridCell>
    {
        public GridRow(IList<GridCell> cells) { Cells = cells; }
        public IList<GridCell> Cells { get; private set; }
        public IEnumerator<GridCell> GetEnumerator() { return Cells.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
