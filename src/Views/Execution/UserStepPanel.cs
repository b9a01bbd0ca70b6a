/*
 * Turns a list of interaction items into stacked child controls, sizes them to a height budget and
 * re-raises their events with the panel as sender. Bind reads ClientSize.Width, so the panel's
 * width should be set before calling it. Bind builds controls through InteractionControlFactory,
 * may swap a lone two-level control for its second-level form or stretch full-height controls into
 * spare space, then stacks them, sets the panel height and calls SetupEvents. SetupEvents chains
 * focus from each focusable control to the next and forwards sub-task, second-level, acceptability
 * and completion events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using ElbeRix.Flow.Client.CE2.Controls;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Framework.Util;
using Panel = System.Windows.Forms.Panel;

namespace ElbeRix.Flow.Client.CE2.Views.Execution
{
    public class UserStepPanel : Panel
	{
		private float _scaleFactor;
		private float _textScaleFactor;
		/// <summary>
		/// Stays null when no theme color is given, in which case OnPaintBackground falls back to
		/// default painting.
		/// </summary>
		private ShadowedBox _background;
		private Pen borderPen = new Pen(Color.FromArgb(unchecked((int)0xffafafaf)));

		public UserStepPanel(float scaleFactor, float textScaleFactor, Color? themeColor)
		{
			_scaleFactor = scaleFactor;
			_textScaleFactor = textScaleFactor;

			if (themeColor.HasValue)
				_background = new ShadowedBox(Color.Black, Color.White, themeColor.Value, false);
		}

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_background != null)
                _background.Render(e.Graphics, new Rectangle(0, 0, Width, Height));
            else
                base.OnPaintBackground(e);
        }

		/// <summary>
		/// The default theme color is Gray, so a panel built this way always draws the shadowed
		/// background.
		/// </summary>
		public UserStepPanel() : this(1.0f, 1.0f, Color.Gray)
		{
		}

		public void FocusFirstChild()
		{
			// Children that are not IFlowControl are ignored when choosing focus.
			var firstFocusableControl = Controls.OfType<IFlowControl>().Where(c => c.Focusable).FirstOrDefault();

			if (firstFocusableControl != null)
				firstFocusableControl.GainFocus();
		}

		public bool IsReachable { get; set; }

		/// <summary>
		/// Scaled padding in pixels, truncated by the cast: a scale of 1.5 gives 9.
		/// </summary>
		public int Margin { get { return (int)(_scaleFactor * 6.0f); } }

		private static bool WantsFullHeight(Control control)
		{
			return control is IFlexibleHeightControl && (control as IFlexibleHeightControl).WantsFullHeight;
		}

		public void Bind(IEnumerable<InteractionItem> interactionItems, int maxHeight, Strings.Translations translations)
		{
			// Materialized once so that ElementAt below finds the item at the same position as its
			// control in the list.
			interactionItems = interactionItems.ToList();

			// maxHeight now means the room inside the top and bottom margins.
			maxHeight -= 2 * Margin;
			var controlWidth = ClientSize.Width - (2 * Margin);
			var controls = interactionItems.Select(
				(i) => InteractionControlFactory.CreateInteractionControl(i, _scaleFactor, _textScaleFactor, controlWidth, translations)).Cast<Control>().ToList();

			var totalHeight = controls.Sum(c => c.Height);

			// Extra sizing happens only when the natural heights leave spare room.
			if (totalHeight < maxHeight)
			{
				var nonTwoLevelControlsHeight = controls
					.Where((c) => !(c is ITwoLevelControl))
					.Sum((c) => c.Height);
				var twoLevelControlCount = controls.Count(c => c is ITwoLevelControl);
				if (twoLevelControlCount == 1)
				{
					var twoLevelControl = controls.OfType<ITwoLevelControl>().First();
					var twoLevelHeight = maxHeight - nonTwoLevelControlsHeight;
					var halfHeight = maxHeight / 2;
					// Example: maxHeight 300 and other controls totalling 100 give 200, above 150,
					// so the second-level form is used at height 200; with others at 200 the
					// compact control stays.
					if (twoLevelHeight > halfHeight)
					{
						var twoLevelIndex = controls.IndexOf(twoLevelControl as Control);
						var twoLevelInput = interactionItems.ElementAt(twoLevelIndex);
						controls[twoLevelIndex] = InteractionControlFactory.CreateSecondLevelInteractionControl(
							twoLevelInput, _scaleFactor, _textScaleFactor, controlWidth, translations, true);
						controls[twoLevelIndex].Height = twoLevelHeight;
					}
				} else if (twoLevelControlCount == 0 && controls.Any(WantsFullHeight))
				{
					var nonFlexibleControlsHeight = controls.Where((c) => !WantsFullHeight(c)).Sum((c) => c.Height);
					var flexibleHeight = maxHeight - nonFlexibleControlsHeight;
					// Integer division drops any remainder: 251 pixels over two controls gives 125
					// each.
					var flexibleHeightControlHeight = flexibleHeight / controls.Count(WantsFullHeight);
					foreach (var flexibleHeightControl in controls.Where(WantsFullHeight))
					{
						flexibleHeightControl.Height = flexibleHeightControlHeight;
						(flexibleHeightControl as IFlexibleHeightControl).NotifyHeightChanged();
					}

				}
			}

			int y = Margin;
			foreach (var control in controls)
			{
				control.Left = Margin;
				control.Width = controlWidth;
				// Anchoring on both sides lets the controls' width follow the panel when it is
				// resized.
				control.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
				control.Top = y;

				Controls.Add(control);

				y += control.Height;
			}

			// Sums every child in Controls, not just the new ones, plus both margins, and never
			// goes below 28 pixels.
			Height = Math.Max(Controls.Cast<Control>().Sum((c) => c.Height) + (2 * Margin), 28);

			SetupEvents();
		}
		
		public bool IsAcceptable
		{
			get
			{
				// True when there are no IFlowControl children, since All is true on an empty
				// sequence.
				return Controls.OfType<IFlowControl>().All(c => c.IsAcceptable);
			}
		}

		public event EventHandler AcceptableChanged;

		private void SetupEvents()
		{
			var allControlsList = Controls.OfType<IFlowControl>().ToList();
			
			for (int controlIndex = 0; controlIndex < allControlsList.Count; controlIndex++)
			{
				var control = allControlsList[controlIndex];

				var subTaskListControl = control as SubTaskListControl;
				
				if (subTaskListControl != null)
					subTaskListControl.SubTaskOpened += (s, e) =>
						{
							// Any sub-task that is not a VerbSubTask is cast to OutputSubTask.
							if (e.Value is VerbSubTask)
								VerbSubTaskOpened.Do((h) => h(this, new ValueEventArgs<VerbSubTask>((VerbSubTask) e.Value)));
							else
								OutputSubTaskOpened.Do(h => h(this, new ValueEventArgs<OutputSubTask>((OutputSubTask) e.Value)));
						};

				if (control is ITwoLevelControl)
				{
					var twoLevel = control as ITwoLevelControl;
					
					twoLevel.ShowSecondLevel += (s, e) =>
					{
						InteractionItemSecondLevelOpened.Do((h) => h(this, new ValueEventArgs<InteractionItem>(twoLevel.InteractionItem)));
					};
				}

				control.AcceptableChanged += (s, e) =>
				{
					AcceptableChanged.Do((h) => h(this, EventArgs.Empty));
				};

				if (control.Focusable)
				{
					// Completing a focusable control moves focus to the next focusable one; only
					// the last focusable control gets control_Completed, which may raise the
					// panel's Completed.
					var nextFocusable = allControlsList.Skip(controlIndex + 1).FirstOrDefault((c) => c.Focusable);
					
					if (nextFocusable != null)
						control.Completed += (s, e) => nextFocusable.GainFocus();
					else
						control.Completed += control_Completed;
				}
			}
		}

		void control_Completed(object sender, EventArgs e)
		{
			var inputControls = Controls.OfType<IFlowControl>().ToList();
			// The panel reports completion only when every control is acceptable, so the last
			// control finishing is not enough by itself.
			if (inputControls.All(c => c.IsAcceptable))
				Completed.Do((h) => h(this, EventArgs.Empty));
		}

		protected override void Dispose(bool disposing)
		{
			// The pen is released only on explicit disposal, not from a finalizer.
			if (disposing) borderPen.Dispose();
			base.Dispose(disposing);
		}

		public event EventHandler Completed;
		public event EventHandler<ValueEventArgs<VerbSubTask>> VerbSubTaskOpened;
		public event EventHandler<ValueEventArgs<OutputSubTask>> OutputSubTaskOpened;
		public event EventHandler<ValueEventArgs<InteractionItem>> InteractionItemSecondLevelOpened;
	}
}
