/*
 * Builds list box entries for the workflow menu and for list rows. Entries are two-row items:
 * large text, small text, an icon and an optional accessory image. The object each entry stands
 * for is kept in Tag, so a click can be traced back to it. CreateListItems walks a WorkflowMenu
 * and turns it into a flat list: visible uncategorized entries first, then for each category an
 * upper-case header followed by its visible entries. Icons are drawn with a shared ImageAttributes
 * whose white colour key makes pure white pixels transparent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElbeRix.Flow.Client.Runtime.Menu;
using ElbeRix.Flow.Client.CE2.Session;
using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
using ElbeRix.Flow.Engine.Runtime.UI;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using System.Drawing.Imaging;
using System.Drawing;
using ElbeRix.Flow.Client.CE2.Services;

namespace ElbeRix.Flow.Client.CE2.Generic_Controls.ListBox
{
    public class ListBoxItemFactory
    {
        /// <summary>
        /// Created once in the static constructor and shared by every item that uses
        /// DefaultImageAttributes.
        /// </summary>
        private static ImageAttributes _imageAttributes;
        /// <summary>
        /// Both factors are passed only to header items, which use them for their own layout and
        /// text sizing.
        /// </summary>
        private float ScaleFactor { get; set; }
        private float TextScaleFactor { get; set; }

        public ListBoxItemFactory(float scaleFactor, float textScaleFactor)
        {
            ScaleFactor = scaleFactor;
            TextScaleFactor = textScaleFactor;
        }

        static ListBoxItemFactory()
        {
            _imageAttributes = new ImageAttributes();
            // Keying the range white to white makes only exact white pixels transparent when
            // images are drawn with these attributes.
            _imageAttributes.SetColorKey(Color.White, Color.White);
        }

        public static ImageAttributes DefaultImageAttributes
        {
            get
            {
                return _imageAttributes;
            }
        }

        /// <summary>
        /// A list row keeps its row index in Tag rather than the row object.
        /// </summary>
        internal TwoRowListBoxItem CreateItem(Engine.Runtime.UI.ListRow row)
        {
            var item = CreateItem();

            item.LargeText = row.LargeText;
            // A "|" in the small text becomes a line break, so "Qty 3|Bin 7" shows as two lines.
            item.SmallText = row.SmallText.Replace("|", Environment.NewLine);
            item.Tag = row.RowIndex;

            return item;
        }

		#region WorkflowMenuItem Factory Methods

		private TwoRowListBoxItem CreateItem(bool isInMenu)
		{
            return new TwoRowListBoxItem() { Enabled = true };
        }

        private TwoRowListBoxItem CreateItem()
        {
            return new TwoRowListBoxItem() { Enabled = true };
        }

        public IListBoxItem CreateItem(StartableWorkflow startableWorkflow)
        {
            var item = CreateItem(true);

            item.LargeText = startableWorkflow.Title;
            item.SmallText = startableWorkflow.Description;
            item.Tag = startableWorkflow;
            // The icon is looked up from the workflow's shared header.
            item.Image = IconService.GetIcon(startableWorkflow.SharedWorkflowHeader.IconIdentifier);
            item.ImageAttr = ListBoxItemFactory.DefaultImageAttributes;

			// A running workflow is marked with the resume image.
			if (startableWorkflow.IsRunning) item.AccessoryImage = Images.resume;

            return item;
        }

        public IListBoxItem CreateItem(ResumableWorkflow resumableWorkflow)
        {
            var item = CreateItem(true);

            item.LargeText = resumableWorkflow.Title;
            // An empty or null description is shown as "-" so the second line is never blank.
            item.SmallText = string.IsNullOrEmpty(resumableWorkflow.Description) ? "-" : resumableWorkflow.Description;
            item.Tag = resumableWorkflow;
            item.Image = IconService.GetIcon(resumableWorkflow.IconString);
            item.ImageAttr = ListBoxItemFactory.DefaultImageAttributes;

			// Running is checked first, so a workflow that is both running and consumed stays
			// enabled with the resume image. Only a consumed workflow that is not running is
			// disabled and shows the check mark.
			if (resumableWorkflow.IsRunning)
                item.AccessoryImage = Images.resume;
            else if (resumableWorkflow.IsConsumed)
            {
                item.Enabled = false;
                item.AccessoryImage = Images.tinycheck;
            }

            return item;
        }

        public IListBoxItem CreateItem(Inbox inbox, int totalItems)
        {
            // Picks the singular or plural wording; for example, 1 gives "1 workflow" and 3 gives
            // "3 workflows".
            var itemsText = (totalItems == 1 ? "{0} workflow" : "{0} workflows");

            var item = CreateItem(true);

            item.LargeText = inbox.Title;
            item.SmallText = string.Format(itemsText, totalItems);
            item.Tag = inbox;
            item.Image = IconService.GetIcon(inbox.IconString);
            item.ImageAttr = ListBoxItemFactory.DefaultImageAttributes;

            return item;
        }

        public IListBoxItem CreateItem(Category category, int totalItems)
        {
            var itemsText = (totalItems == 1 ? "{0} workflow" : "{0} workflows");

            var item = CreateItem(true);

            item.LargeText = category.Title;
            item.SmallText = string.Format(itemsText, totalItems);
            item.Tag = category;
            // Categories always use the folder image instead of an icon lookup.
            item.Image = Images.folder;
            item.ImageAttr = ListBoxItemFactory.DefaultImageAttributes;

            return item;
        }

        public IListBoxItem CreateNavigationItem(string itemText)
        {
            var item = CreateItem(true);

            // need at least two lines of text
            item.LargeText = itemText;
            item.SmallText = string.Format("{0}{1}", 
                CeTranslationsContainer.Instance.Translations.GoBack, Environment.NewLine); 
            // The marker string in Tag lets a click handler tell the back entry apart from
            // workflow, inbox and category objects.
            item.Tag = "<GOBACK>";
            item.Image = Images.backArrow;
            item.ImageAttr = ListBoxItemFactory.DefaultImageAttributes;
            item.SeparatorBelow = true;

            return item;
        }

		#endregion

		#region HeaderItem Factory Methods

		public HeaderListBoxItem CreateHeaderItem(string headerText)
        {
            return new HeaderListBoxItem(ScaleFactor, TextScaleFactor)
            {
                Text = headerText
            };
        }

		#endregion

        public IEnumerable<IListBoxItem> CreateListItems(WorkflowMenu menu)
        {
            // Every category gets a header, even one with no visible items.
            var list = menu.Categories.ToList();

            var retVal = new List<IListBoxItem>();

            // Only StartableWorkflow and Inbox entries produce list items here; other kinds of
            // visible menu items are left out.
            foreach (WorkflowMenuItem item in menu.UncategorizedItems.Where(i=>i.IsVisible))
            {
                if (item is StartableWorkflow)
                {
                    var startableWorkflow = item as StartableWorkflow;
                    var createdItem = CreateItem(startableWorkflow);
                    retVal.Add(createdItem);
                }

                if (item is Inbox)
                {
                    var inbox = item as Inbox;
                    // The inbox's small text counts all of its resumable workflows, not only the
                    // visible ones.
                    var inboxItem = CreateItem(inbox, inbox.ResumableWorkflows.Count());
                    retVal.Add(inboxItem);
                }
            }

            foreach (var category in list)
            {
                retVal.Add(CreateHeaderItem(category.Title.ToUpper()));

                foreach (WorkflowMenuItem item in category.Items.Where(i => i.IsVisible))
                {
                    if (item is StartableWorkflow)
                    {
                        var startableWorkflow = item as StartableWorkflow;
                        var createdItem = CreateItem(startableWorkflow);
                        retVal.Add(createdItem);
                    }

                    if (item is Inbox)
                    {
                        var inbox = item as Inbox;
                        var inboxItem = CreateItem(inbox, inbox.ResumableWorkflows.Count());
                        retVal.Add(inboxItem);
                    }
                }
            }

            return retVal;
        }
    }
}
