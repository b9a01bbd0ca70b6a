// Stand-in for the maker's client runtime (ElbeRix.Flow.Client.Runtime.Menu and the shared data
// contracts, not available): the workflow menus and the theme that the server sends, read from
// its XML answers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ElbeRix.Flow.Communication.DC;
using ElbeRix.Flow.Communication.DC.Administration.Branding;

namespace ElbeRix.Flow.Communication.DC
{
    /// <summary>What a menu entry tells of its workflow.</summary>
    public class SharedWorkflowHeader
    {
        public string Identity { get; set; }
        public string IconIdentifier { get; set; }
    }
}

namespace ElbeRix.Flow.Communication.DC.Administration.Branding
{
    /// <summary>The colours of the user's theme, as hex codes "RRGGBB".</summary>
    public class SharedTheme
    {
        public SharedTheme(IEnumerable<string> hexCodes)
        {
            HexCodes = hexCodes.ToList();
        }

        public IList<string> HexCodes { get; private set; }

        public static SharedTheme FromXml(XElement theme)
        {
            return new SharedTheme(theme.Elements("Color").Select(c => c.Value));
        }
    }
}

namespace ElbeRix.Flow.Communication.DC.Extensions
{
    public static class SharedThemeExtensions
    {
        /// <summary>The colour at the index, else the first one, else "".</summary>
        public static string HexCodeForIndexOrFirstOrEmpty(this SharedTheme theme, int index)
        {
            if (index >= 0 && index < theme.HexCodes.Count) return theme.HexCodes[index];
            return theme.HexCodes.FirstOrDefault() ?? "";
        }
    }
}

namespace ElbeRix.Flow.Client.Runtime.Menu
{
    public class WorkflowMenu
    {
        public string Title { get; set; }
        public IEnumerable<WorkflowMenuItem> UncategorizedItems { get; set; }
        public IEnumerable<Category> Categories { get; set; }

        public override string ToString()
        {
            return Title;
        }

        /// <summary>Reads &lt;Menus&gt; of &lt;Menu Title&gt; elements holding items and &lt;Category Title&gt; elements.</summary>
        public static IList<WorkflowMenu> ReadAll(XElement menus)
        {
            return menus.Elements("Menu").Select(m => new WorkflowMenu
            {
                Title = (string)m.Attribute("Title"),
                UncategorizedItems = ReadItems(m),
                Categories = m.Elements("Category").Select(c => new Category { Title = (string)c.Attribute("Title"), Items = ReadItems(c) }).ToList()
            }).ToList();
        }

        private static List<WorkflowMenuItem> ReadItems(XElement parent)
        {
            var items = new List<WorkflowMenuItem>();
            foreach (var e in parent.Elements())
            {
                WorkflowMenuItem item;
                if (e.Name == "Startable") item = new StartableWorkflow { Description = (string)e.Attribute("Description"), SharedWorkflowHeader = ReadHeader(e) };
                else if (e.Name == "Inbox") item = new Inbox { IconString = (string)e.Attribute("Icon"), ResumableWorkflows = e.Elements("Resumable").Select(ReadResumable).ToList() };
                else continue;
                item.Title = (string)e.Attribute("Title");
                item.IsVisible = (bool?)e.Attribute("Visible") ?? true;
                items.Add(item);
            }
            return items;
        }

        private static ResumableWorkflow ReadResumable(XElement e)
        {
            return new ResumableWorkflow
            {
                Identity = (string)e.Attribute("Id"),
                Title = (string)e.Attribute("Title"),
                Description = (string)e.Attribute("Description"),
                IconString = (string)e.Attribute("Icon"),
                IsConsumed = (bool?)e.Attribute("Consumed") ?? false,
                SharedWorkflowHeader = ReadHeader(e)
            };
        }

        private static SharedWorkflowHeader ReadHeader(XElement e)
        {
            return new SharedWorkflowHeader { Identity = (string)e.Attribute("Workflow"), IconIdentifier = (string)e.Attribute("Icon") };
        }
    }

    public abstract class WorkflowMenuItem
    {
        public string Title { get; set; }
        public bool IsVisible { get; set; }
    }

    public class Category
    {
        public string Title { get; set; }
        public IEnumerable<WorkflowMenuItem> Items { get; set; }
    }

    public class StartableWorkflow : WorkflowMenuItem
    {
        public string Description { get; set; }
        public SharedWorkflowHeader SharedWorkflowHeader { get; set; }
        /// <summary>Set by the client while it keeps a paused job of this workflow.</summary>
        public bool IsRunning { get; set; }
    }

    public class Inbox : WorkflowMenuItem
    {
        public string IconString { get; set; }
        public IEnumerable<ResumableWorkflow> ResumableWorkflows { get; set; }
    }

    /// <summary>A piece of work waiting in an inbox; Identity names it, the header its workflow.</summary>
    public class ResumableWorkflow
    {
        public string Identity { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string IconString { get; set; }
        public bool IsConsumed { get; set; }
        public bool IsRunning { get; set; }
        public SharedWorkflowHeader SharedWorkflowHeader { get; set; }
    }
}
