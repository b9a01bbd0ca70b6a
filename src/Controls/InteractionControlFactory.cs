/*
 * Picks the control for an interaction item by the item's runtime type, creates it at the given
 * width with the text scale (and, for some kinds, the layout scale), and binds it to the item.
 * Static text and record fields also get their height found for that width. List selections have
 * the persisted Scan settings copied onto the item before binding, at the first level and at the
 * second level alike, so scanned values are matched by the current settings.
 */
using System;
using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
using System.Windows.Forms;
using GridItem = ElbeRix.Flow.Engine.Runtime.UI.GridItem;
using ElbeRix.Flow.Client.CE2.Settings;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Flow.Strings;

namespace ElbeRix.Flow.Client.CE2.Controls
{
    /// <summary>
    /// Makes the control that shows an interaction item, bound to it and sized to the width.
    /// </summary>
    internal static class InteractionControlFactory
    {
        public static Control CreateInteractionControl(InteractionItem item, float scaleFactor, float textScaleFactor, int width, Translations translations)
        {
            // The type checks run in order and the first match wins. Only static text and record
            // fields have their height worked out after binding, because it depends on the bound
            // text and the width. Apart from the sub-task list, the other branches set no height
            // here.
            if (item is StaticTextItem)
            {
                var control = new TextMessageControl(textScaleFactor) { Width = width };
                control.Bind((StaticTextItem)item);
                control.FindDesiredHeight(width);
                return control;
            }
            if (item is TextInputItem || item is NumericInputItem)
            {
                var control = new TextBoxControl(textScaleFactor) { Width = width };
                // One text box control serves both input kinds; the cast picks the Bind overload
                // for the item's type.
                if (item is TextInputItem) control.Bind((TextInputItem)item);
                else control.Bind((NumericInputItem)item);
                return control;
            }
            if (item is MenuSelectionItem)
            {
                var control = new MenuSelectionControl(textScaleFactor) { Width = width };
                control.Bind((MenuSelectionItem)item);
                return control;
            }
            if (item is RecordFieldItem)
            {
                var control = new RecordFieldControl(textScaleFactor) { Width = width };
                control.Bind((RecordFieldItem)item);
                control.FindDesiredHeight(width);
                return control;
            }
            if (item is ListPresentationItem)
            {
                var control = new ListPresentationControl(scaleFactor, textScaleFactor) { Width = width };
                control.Bind((ListPresentationItem)item);
                return control;
            }
            if (item is GridItem)
            {
                var control = new GridControl { Width = width };
                control.Bind((GridItem)item);
                return control;
            }
            if (item is ListSelectionItem)
            {
                var control = new ListFirstLevelControl(scaleFactor) { Width = width };
                // Only the first-level list gets the translations. The item is given the Scan
                // settings before binding.
                control.Bind(WithScanSettings((ListSelectionItem)item), translations);
                return control;
            }
            if (item is SubTaskListItem)
            {
                // Each sub-task row counts as the height of a TwoRowListBoxItem with no small
                // text, which is Scale(26) at this scale factor. Three sub-tasks give three times
                // that.
                var rowHeight = new TwoRowListBoxItem().GetHeight(scaleFactor);
                var control = new SubTaskListControl(scaleFactor) { Width = width, Height = ((SubTaskListItem)item).SubTasks.Count * rowHeight };
                control.Bind((SubTaskListItem)item);
                return control;
            }
            // Any other item type is refused, with the type's short name as the message.
            throw new NotSupportedException(item.GetType().Name);
        }

        /// <summary>
        /// The full list of a list selection, shown on its own screen or, inPlace, inside its step.
        /// </summary>
        public static Control CreateSecondLevelInteractionControl(InteractionItem item, float scaleFactor, float textScaleFactor, int width, Translations translations, bool inPlace)
        {
            // The item is cast to ListSelectionItem without a check, so any other item type throws
            // InvalidCastException here.
            var control = new MultiSelectionControl { Width = width };
            control.Bind(WithScanSettings((ListSelectionItem)item), scaleFactor, textScaleFactor);
            return control;
        }

        /// <summary>
        /// Hands the Scan settings to the item, which matches scanned values by them.
        /// </summary>
        private static ListSelectionItem WithScanSettings(ListSelectionItem item)
        {
            // Each flag is read from the persisted settings through Convert.ToBoolean. Text that
            // isn't a boolean throws FormatException, and null gives false. The item is changed in
            // place and returned, so it can be passed straight to Bind.
            item.MatchOnLargeText = Convert.ToBoolean(PersistentDictionary.Instance[SettingsConsts.matchOnLargeText]);
            item.MatchOnSmallText = Convert.ToBoolean(PersistentDictionary.Instance[SettingsConsts.matchOnSmallText]);
            item.ExactMatch = Convert.ToBoolean(PersistentDictionary.Instance[SettingsConsts.exactMatch]);
            return item;
        }
    }
}
