// Stand-in for the maker's step engine (ElbeRix.Flow.Engine, not available): the interaction
// items of a user step that the client's controls show and fill, read from a workflow
// definition's XML.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ElbeRix.Flow.Engine.Runtime.UI
{
    /// <summary>One element of a user step; Name is the key of its value in the job's result.</summary>
    public abstract class InteractionItem
    {
        public string Name { get; set; }
        public string Prompt { get; set; }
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

    /// <summary>A row of a list presentation or list selection; RowIndex is its place in the list.</summary>
    public class ListRow
    {
        public int RowIndex { get; set; }
        public string LargeText { get; set; }
        public string SmallText { get; set; }
    }
}
