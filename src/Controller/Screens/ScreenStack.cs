/*
 * Keeps the client's navigation history as a last-in-first-out stack of execution screens, each
 * wrapping a job, a subtask list or an interaction item, with the top entry being the screen shown
 * now. The push methods add on top, and Pop removes the top. Every query walks the stack from top
 * to bottom. CurrentJob and PinnedSteps look only at job screens and skip the other kinds.
 */
using System.Collections.Generic;
using System.Linq;
using ElbeRix.Flow.Client.Runtime;
using ElbeRix.Flow.Engine.Model;
using ElbeRix.Flow.Engine.Runtime.Step;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Framework.Util;

namespace ElbeRix.Flow.Client.CE2.Controller.Screens
{
	class ScreenStack
	{
		public void              Clear()                                              { _stack.Clear(); }
		public void              PushJob(Job job)                                     { PushJob(job, false); }
		public void              PushJob(Job job, bool willDisappearIfPaused)         { _stack.Push(new JobScreen(job, willDisappearIfPaused)); }
		public void              PushSubTask(OutputSubTask subtask)                   { _stack.Push(new SubworkflowListScreen(subtask)); }
		public void              PushInteractionItem(InteractionItem item)            { _stack.Push(new InteractionItemScreen(item)); }
		/// <summary>
		/// Stack&lt;T&gt;.Pop throws InvalidOperationException when the stack is empty, so callers
		/// check IsEmpty or Count first.
		/// </summary>
		public void              Pop()                                                { _stack.Pop(); }
		public int               Count()                                              { return _stack.Count; }

		public bool              IsEmpty                                              { get { return !_stack.Any(); } }

		/// <summary>
		/// The job can come from a screen below the top when the top is a subtask or interaction
		/// screen, and it is null when no job screen is stacked at all.
		/// </summary>
		public Job               CurrentJob                                           { get { var job = TopmostJobScreenOrNull; if (job == null) return null; else return job.Job; } }
		/// <summary>
		/// Goes through the job screens from the top down and takes each job's pinned steps in
		/// reverse trail order. Entries whose step has the same Identity are filtered as
		/// duplicates, so a step pinned in more than one stacked job is kept only once.
		/// </summary>
		public IEnumerable<PinnedStepInstance> PinnedSteps                            { get { return _stack.OfType<JobScreen>().SelectMany(screen => screen.Job.Trail.OfType<PinnedStepInstance>().Reverse()).Distinct(p => (object)((WorkflowPart)p.Step).Identity); } }
		public ExecutionScreen   CurrentScreenOrNull                                  { get { return _stack.Any() ? _stack.Peek() : null; } }
		                                                                                                                          
		/// <summary>
		/// Stack enumeration starts at the top, so FirstOrDefault returns the most recently pushed
		/// job screen.
		/// </summary>
		JobScreen                TopmostJobScreenOrNull                               { get { return _stack.OfType<JobScreen>().FirstOrDefault(); } } 


		private readonly Stack<ExecutionScreen>    _stack = new Stack<ExecutionScreen>();
	}
}
