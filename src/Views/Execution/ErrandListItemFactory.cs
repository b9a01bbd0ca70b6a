/*
 * Turns subtask errands into two-row list box entries, and also builds the entry used to add a new
 * item. The errand is kept in Tag. The small text joins the errand's blurbs into one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ElbeRix.Flow.Client.CE;
using System.Collections;
using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
using ElbeRix.Flow.Engine.Runtime.UI;

namespace ElbeRix.Flow.Client.CE2.Views.Execution
{
    internal static class ErrandListItemFactory
    {
        public static IListBoxItem CreateItem(Errand errand)
        {

            // A created subtask can be selected only while it is removable, and only then does it
            // show the trash image.
            if (errand is CreatedSubTaskErrand)
            {
                var item = errand as CreatedSubTaskErrand;

                var listItem = new TwoRowListBoxItem()
                {
                    LargeText = item.Text,
                    SmallText = BuildBlurbText(item.Blurbs),
                    Tag = errand,
                    Enabled = item.IsRemovable,
                    AccessoryImage = item.IsRemovable ? Images.trash : null
                    
                };

                return listItem;
            }
            else if (errand is CheckListSubTaskErrand)
            {
                // A checklist subtask stays selectable until it is completed.
                var item = errand as CheckListSubTaskErrand;
                var listItem = new TwoRowListBoxItem()
                {
                    LargeText = item.Text,
                    SmallText = BuildBlurbText(item.Blurbs),
                    Enabled = !item.IsCompleted,
                    Tag = errand
                };

                return listItem;
            }

            // Any other errand type has no list representation and throws.
            throw new NotImplementedException();
        }

        /// <summary>
        /// The add entry has no Tag or small text. Its separator above sets it apart from the
        /// errand entries.
        /// </summary>
        public static IListBoxItem CreateNewItemItem(string text)
        {
            var item = new TwoRowListBoxItem()
            {
                LargeText = text,
                Enabled = true,
                SeparatorAbove = true
            };

            return item;
        }

        /// <summary>
        /// Each blurb becomes "key value", with blurbs joined by " | "; for example, (Qty, 3) and
        /// (Bin, 7) give "Qty 3 | Bin 7". No blurbs give an empty string.
        /// </summary>
        private static string BuildBlurbText(IEnumerable<SubworkflowErrandBlurb> blurbs)
        {
            var sb = new StringBuilder();
            foreach (var blurb in blurbs)
            {
                if (sb.Length > 0) sb.Append(" | ");
                sb.Append(blurb.Key);
                sb.Append(" ");
                sb.Append(blurb.Value);
            }
            return sb.ToString();
        }
    }
}
