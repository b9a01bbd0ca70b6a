// Stand-in for the maker's step engine and client runtime (ElbeRix.Flow.Engine,
// ElbeRix.Flow.Client.Runtime, not available): a job runs a workflow definition (XML) step by
// step, keeping the trail of the steps it passed and telling its listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ElbeRix.Flow.Engine.Model;
using ElbeRix.Flow.Engine.Runtime.Data;
using ElbeRix.Flow.Engine.Runtime.Step;
using ElbeRix.Flow.Engine.Runtime.UI;

namespace ElbeRix.Flow.Engine.Model
{
    /// <summary>A named part of a workflow definition, such as a step.</summary>
    public class WorkflowPart
    {
        public string Identity { get; set; }
    }
}

namespace ElbeRix.Flow.Engine.Runtime.Data
{
    /// <summary>A record of values by name, such as a job's result.</summary>
    public class RecordTrinket
    {
        public RecordTrinket(IEnumerable<KeyValuePair<string, string>> values) { Values = values.ToList(); }

        public IList<KeyValuePair<string, string>> Values { get; private set; }

        public XElement ToXml(Guid workflow)
        {
            return new XElement("Result", new XAttribute("Workflow", workflow), Values.Select(v => new XElement("Value", new XAttribute("Name", v.Key), v.Value)));
        }
    }
}

namespace ElbeRix.Flow.Engine.Runtime.Step
{
    /// <summary>A step that a job entered; Part is the step of the definition.</summary>
    public abstract class WorkflowStepInstance
    {
        public WorkflowPart Part { get; set; }
        public bool IsMachine() { return this is MachineStepInstance; }
        public bool IsCheckpoint() { return this is CheckpointStepInstance; }
        public CheckpointStepInstance AsCheckpoint() { return (CheckpointStepInstance)this; }
        public bool IsPinned() { return this is PinnedStepInstance; }
        public PinnedStepInstance AsPinned() { return (PinnedStepInstance)this; }
    }

    /// <summary>A step that shows its items to the user, who leaves it by one of its exits.</summary>
    public class UserStepInstance : WorkflowStepInstance
    {
        public IList<InteractionItem> Items { get; set; }
        public IList<UserStepExit> Exits { get; set; }
    }

    /// <summary>A user step that stays at hand (pinned) after the job passed it.</summary>
    public class PinnedStepInstance : UserStepInstance
    {
        public WorkflowPart Step { get { return Part; } }
        public int BackgroundColorIndex { get; set; }
    }

    /// <summary>A step the machine does; it passes straight on to its exit.</summary>
    public class MachineStepInstance : WorkflowStepInstance
    {
    }

    /// <summary>A point the job can't move back past; its message is shown as it is passed.</summary>
    public class CheckpointStepInstance : WorkflowStepInstance
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public class UserStepExit
    {
        public string Text { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>The step the exit leads to; null finishes the job.</summary>
        public string Target { get; set; }
    }
}

namespace ElbeRix.Flow.Client.Runtime
{
    public interface IJobListener
    {
        void OnEnteredStep(WorkflowStepInstance stepInstance);
        void OnExitedStep(WorkflowStepInstance stepInstance);
        void OnBacktrack(IEnumerable<WorkflowStepInstance> stepInstances);
        void OnFinished(RecordTrinket resultOrNull, Guid nextWorkflowOrEmpty);
        void OnHandover();
    }

    /// <summary>
    /// One run of a workflow definition: &lt;Workflow Id Title Linked&gt; holding &lt;Step&gt; (items
    /// and &lt;Exit Text Target Default&gt;, Pinned="colour index"), &lt;Machine Exit&gt; and
    /// &lt;Checkpoint Title Text Exit&gt; elements, each with an Id; the first one starts.
    /// </summary>
    public class Job
    {
        private readonly XElement _definition;
        private readonly List<WorkflowStepInstance> _trail = new List<WorkflowStepInstance>();
        private readonly List<IJobListener> _listeners = new List<IJobListener>();

        public Job(XElement definition)
        {
            _definition = definition;
        }

        public Guid WorkflowIdentity { get { return (Guid)_definition.Attribute("Id"); } }
        public IEnumerable<WorkflowStepInstance> Trail { get { return _trail; } }
        public bool IsFinished { get; private set; }
        public RecordTrinket Result { get; private set; }

        /// <summary>The user step the job waits in; null once it finished.</summary>
        public UserStepInstance CurrentUserStep
        {
            get { return IsFinished ? null : _trail.LastOrDefault() as UserStepInstance; }
        }

        public void AddListener(IJobListener listener)
        {
            _listeners.Add(listener);
        }

        public void Start()
        {
            Enter(_definition.Elements().First());
        }

        /// <summary>Leaves the current user step by the exit.</summary>
        public void MoveForward(UserStepExit exit)
        {
            var current = CurrentUserStep;
            _listeners.ForEach(l => l.OnExitedStep(current));
            GoTo(exit.Target);
        }

        /// <summary>True when the step is in the trail and no checkpoint stands after it.</summary>
        public bool CanMoveBackTo(UserStepInstance stepInstance)
        {
            var index = _trail.IndexOf(stepInstance);
            return !IsFinished && index >= 0 && !_trail.Skip(index).Any(s => s.IsCheckpoint());
        }

        public void MoveBack(UserStepInstance stepInstance)
        {
            var index = _trail.IndexOf(stepInstance);
            var dropped = _trail.Skip(index + 1).ToList();
            _trail.RemoveRange(index + 1, dropped.Count);
            _listeners.ForEach(l => l.OnBacktrack(dropped));
        }

        private void GoTo(string target)
        {
            if (string.IsNullOrEmpty(target)) Finish();
            else Enter(_definition.Elements().First(e => (string)e.Attribute("Id") == target));
        }

        private void Enter(XElement step)
        {
            var instance = Instantiate(step);
            _trail.Add(instance);
            _listeners.ForEach(l => l.OnEnteredStep(instance));
            if (instance is UserStepInstance) return;
            if (instance.IsMachine()) _listeners.ForEach(l => l.OnExitedStep(instance));
            GoTo((string)step.Attribute("Exit"));
        }

        private static WorkflowStepInstance Instantiate(XElement step)
        {
            WorkflowStepInstance instance;
            if (step.Name == "Machine") instance = new MachineStepInstance();
            else if (step.Name == "Checkpoint") instance = new CheckpointStepInstance { Title = (string)step.Attribute("Title"), Text = (string)step.Attribute("Text") };
            else
            {
                var pinned = (int?)step.Attribute("Pinned");
                var user = pinned.HasValue ? new PinnedStepInstance { BackgroundColorIndex = pinned.Value } : new UserStepInstance();
                user.Items = step.Elements().Where(e => e.Name != "Exit").Select(InteractionItem.Read).ToList();
                user.Exits = step.Elements("Exit").Select(e => new UserStepExit { Text = (string)e.Attribute("Text"), Target = (string)e.Attribute("Target"), IsDefault = (bool?)e.Attribute("Default") ?? false }).ToList();
                instance = user;
            }
            instance.Part = new WorkflowPart { Identity = (string)step.Attribute("Id") };
            return instance;
        }

        private void Finish()
        {
            IsFinished = true;
            Result = new RecordTrinket(_trail.OfType<UserStepInstance>().SelectMany(s => s.Items).OfType<InputInteractionItem>()
                .Where(i => i.Name != null).Select(i => new KeyValuePair<string, string>(i.Name, i.ValueText)));
            var linked = (Guid?)_definition.Attribute("Linked") ?? Guid.Empty;
            _listeners.ForEach(l => l.OnFinished(Result, linked));
        }
    }
}
