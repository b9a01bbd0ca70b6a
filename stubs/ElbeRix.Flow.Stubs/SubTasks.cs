// Stand-in for the maker's step engine (ElbeRix.Flow.Engine, not available): the sub-tasks of a
// step and their errands; each sub-task runs a sub-workflow that the server serves.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ElbeRix.Flow.Engine.Runtime.Data;

namespace ElbeRix.Flow.Engine.Runtime.UI
{
    public class SubTaskListItem : InputInteractionItem
    {
        public IList<SubTask> SubTasks { get; set; }

        /// <summary>Every check list must be completed.</summary>
        public override bool IsOutputAcceptable
        {
            get { return SubTasks.OfType<OutputSubTask>().SelectMany(s => s.Errands).OfType<CheckListSubTaskErrand>().All(e => e.IsCompleted); }
        }

        public override string ValueText
        {
            get { return string.Join(", ", SubTasks.OfType<ItemCreationSubTask>().SelectMany(s => s.Errands).Select(e => e.Text)); }
        }
    }

    /// <summary>A task beside the step's items; Workflow names the sub-workflow it runs.</summary>
    public abstract class SubTask
    {
        public string Text { get; set; }
        public string IconString { get; set; }
        public Guid Workflow { get; set; }

        internal static SubTask Read(XElement e)
        {
            SubTask subTask;
            switch (e.Name.LocalName)
            {
                case "Verb": subTask = new VerbSubTask { CanRunSubTask = (bool?)e.Attribute("CanRun") ?? true }; break;
                case "ItemCreation": subTask = new ItemCreationSubTask { NewText = (string)e.Attribute("New") }; break;
                case "CheckList": subTask = new OutputSubTask(e.Elements("Errand").Select(x => new CheckListSubTaskErrand { Text = (string)x.Attribute("Text"), Workflow = (Guid)x.Attribute("Workflow") })); break;
                default: throw new ArgumentException("Unknown sub-task " + e.Name);
            }
            subTask.Text = (string)e.Attribute("Text");
            subTask.IconString = (string)e.Attribute("Icon");
            subTask.Workflow = (Guid?)e.Attribute("Workflow") ?? Guid.Empty;
            return subTask;
        }
    }

    /// <summary>Runs its sub-workflow once, when it can.</summary>
    public class VerbSubTask : SubTask
    {
        public bool CanRunSubTask { get; set; }
    }

    /// <summary>A sub-task whose work is a list of errands (a check list when they are CheckListSubTaskErrands).</summary>
    public class OutputSubTask : SubTask
    {
        public OutputSubTask() : this(Enumerable.Empty<Errand>()) { }
        public OutputSubTask(IEnumerable<Errand> errands) { Errands = errands.ToList(); }
        public IList<Errand> Errands { get; private set; }
    }

    /// <summary>Each run of its sub-workflow creates an errand, which holds the run's result.</summary>
    public class ItemCreationSubTask : OutputSubTask
    {
        public string NewText { get; set; }

        public CreatedSubTaskErrand CreateErrand(RecordTrinket result)
        {
            var errand = new CreatedSubTaskErrand
            {
                Text = Text + " " + (Errands.Count + 1),
                Workflow = Workflow,
                IsRemovable = true,
                Blurbs = result.Values.Select(v => new SubworkflowErrandBlurb { Key = v.Key, Value = v.Value }).ToList()
            };
            Errands.Add(errand);
            return errand;
        }
    }

    public abstract class Errand
    {
        public Errand() { Blurbs = new List<SubworkflowErrandBlurb>(); }
        public string Text { get; set; }
        public Guid Workflow { get; set; }
        public IList<SubworkflowErrandBlurb> Blurbs { get; set; }
    }

    public class CreatedSubTaskErrand : Errand
    {
        public bool IsRemovable { get; set; }
    }

    public class CheckListSubTaskErrand : Errand
    {
        public bool IsCompleted { get; set; }
    }

    /// <summary>One value of a sub-workflow's result, shown with its errand.</summary>
    public class SubworkflowErrandBlurb
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
