/*
 * Item drawn by CustomListBox: it reports its height and alternative-action button width for a
 * given scale factor, renders itself in a list state, and carries searchable text fields.
 */
using System;
using System.Drawing;
using ElbeRix.Flow.Client.CE2.Generic_Controls;

namespace ElbeRix.Flow.Client.CE
{
    public interface IListBoxItem
    {
        int GetHeight(float scaleFactor);

        void Render(Graphics g, int left, int top, int width, CustomListBox.ItemState state, bool enabled, float scaleFactor);
        int GetAlternativeActionButtonWidth(float scaleFactor);

        bool IsSelectable { get; }

        object Tag { get; set; }

        String[] SearchFields { get; set; }

        bool HasAlternativeActionButton { get; }
    }
}
