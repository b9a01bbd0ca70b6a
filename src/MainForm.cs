/*
 * Drives the whole client: the enter and settings views, login, the menu, and running jobs through
 * a stack of screens. ShowCurrentScreen rebuilds the window from the top of _screens, showing a
 * job step, a second-level item or a sub-task's errands, and falls back to the menu when the stack
 * is empty. Each action that changes the stack calls it afterwards. Paused jobs are kept under the
 * key they were opened by, so the menu can mark them running and resume them. Server calls go
 * through Call, which retries, registers the sitting again or reports the failure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml.Linq;
using ElbeRix.Common.Log;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE2.Controller;
using ElbeRix.Flow.Client.CE2.Controller.Screens;
using ElbeRix.Flow.Client.CE2.DependencyInjection;
using ElbeRix.Flow.Client.CE2.Generic_Controls;
using ElbeRix.Flow.Client.CE2.Generic_Controls.ListBox;
using ElbeRix.Flow.Client.CE2.Services;
using ElbeRix.Flow.Client.CE2.Session;
using ElbeRix.Flow.Client.CE2.Settings;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Client.CE2.Listeners;
using ElbeRix.Flow.Client.CE2.Views;
using ElbeRix.Flow.Client.CE2.Views.Execution;
using ElbeRix.Flow.Client.CE2.Views.Popups;
using ElbeRix.Flow.Client.Runtime;
using ElbeRix.Flow.Client.Runtime.Menu;
using ElbeRix.Flow.Communication;
using ElbeRix.Flow.Communication.DC.Administration.Branding;
using ElbeRix.Flow.Communication.DC.Extensions;
using ElbeRix.Flow.Engine.Runtime.Step;
using ElbeRix.Flow.Engine.Runtime.UI;
using ElbeRix.Flow.Hook.Interfaces;
using ElbeRix.Flow.Strings;
using ElbeRix.Framework.Communication;
using ElbeRix.Framework.Util;
using Flow6.Library.Exceptions;

namespace ElbeRix.Flow.Client.CE2
{
    /// <summary>
    /// The program's window: loads the settings and shows one screen at a time.
    /// </summary>
    public class MainForm : Form
    {
        private const float ScaleFactor = 1f;
        private readonly INcLogger _logger = new NcLogger();
        private IRemoteChannel _channel;
        private string _userId;
        private IList<WorkflowMenu> _menus = new List<WorkflowMenu>();
        private SharedTheme _theme;
        private PagerHeaderView _pager;
        private int _menuIndex;
        private readonly ScreenStack _screens = new ScreenStack();
        /// <summary>
        /// _pausedJobs maps the key a job was opened under (a workflow identity, or a resumable's
        /// identity) to the paused job. _jobKeys holds the reverse so Pause can find that key.
        /// </summary>
        private readonly Dictionary<string, Job> _pausedJobs = new Dictionary<string, Job>();
        private readonly Dictionary<Job, string> _jobKeys = new Dictionary<Job, string>();
        /// <summary>
        /// _listeners keeps each started job's listener so Finish can read its linked workflow.
        /// _whenSubJobFinished holds the callback for a job run as a sub-job.
        /// </summary>
        private readonly Dictionary<Job, MoveForwardListener> _listeners = new Dictionary<Job, MoveForwardListener>();
        private readonly Dictionary<Job, Action<Job>> _whenSubJobFinished = new Dictionary<Job, Action<Job>>();
        /// <summary>
        /// The action for Enter on the current screen. ShowView clears it, so a screen sets it
        /// after showing; null leaves Enter to the focused control.
        /// </summary>
        private Action _enterKey;

        /// <summary>
        /// Creates the channel to the server at login.
        /// </summary>
        internal IRemoteChannelProvider RemoteChannelProvider = new ChannelProvider.ChannelProvider(true);

        public MainForm()
        {
            // Settings live in a Settings folder beside the program's assembly, with
            // settings.default next to it. This must come before TextScaleFactor or any view reads
            // PersistentDictionary.Instance.
            var folder = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            PersistentDictionary.Instance = new PersistentDictionary(new DiskStorage(Path.Combine(folder, "Settings")), Path.Combine(folder, "settings.default"));
            CeTranslationsContainer.Instance.Init(new Translations());
            Text = "ElbeRix Flow";
            ClientSize = new Size(260, 320);
            // KeyPreview lets OnKeyDown see Enter before the focused control, for _enterKey.
            KeyPreview = true;
            ShowEnterView();
        }

        /// <summary>
        /// The fontsFactor setting, by which every view scales its text.
        /// </summary>
        private float TextScaleFactor
        {
            // When the parse helper returns null, the text scale is 1.
            get { return (float)(Util.TryParseToDecimal(PersistentDictionary.Instance[SettingsConsts.fontsFactor]) ?? 1); }
        }

        private void ShowView(Control view)
        {
            _enterKey = null;
            // Each view replaces the previous one. The old controls are removed and the form takes
            // the focus before the new view is docked in.
            Controls.Clear();
            Focus();
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        private void ShowEnterView()
        {
            var view = new EnterView(ScaleFactor, TextScaleFactor);
            view.Bind();
            view.SettingsButtonClicked += (s, e) => ShowSettingsView(ShowEnterView);
            view.LoginButtonClicked += (s, e) => LogIn(view.UserId);
            ShowView(view);
            view.FocusTextBox();
        }

        private void ShowSettingsView(Action back)
        {
            var view = new SettingsView(ScaleFactor, TextScaleFactor);
            view.SaveButtonClicked += (s, e) => view.Commit();
            view.BackButtonClicked += (s, e) => back();
            ShowView(view);
        }

        /// <summary>
        /// Takes the user's sitting at the server at the address setting and loads the user's
        /// menus and theme.
        /// </summary>
        private void LogIn(string userId)
        {
            _userId = userId;
            var address = PersistentDictionary.Instance[SettingsConsts.address];
            // The address setting goes to both the HTTP helper and the new channel before the
            // first call.
            HttpRequestWrapper.ServerAddress = address;
            _channel = RemoteChannelProvider.CreateRemoteChannel(address);
            // Registering the sitting and loading the menus run as one call, so a retry after a
            // taken sitting repeats both. On failure the enter view stays.
            if (!Call("api/Sitting", () => { RegisterSitting(); LoadMenus(); })) return;
            _logger.LogInfo("User " + userId + " logged in");
            // Opens on the first menu, or on none when the user has no menus.
            ShowMenuView(_menus.FirstOrDefault());
        }

        private void LogOut()
        {
            _logger.LogInfo("User " + _userId + " logged out");
            // Logging out drops the channel, the screen stack and all paused jobs, so paused jobs
            // are lost.
            _channel = null;
            _screens.Clear();
            _pausedJobs.Clear();
            ShowEnterView();
        }

        /// <summary>
        /// The parameters that name the user's sitting in every call.
        /// </summary>
        private Dictionary<string, string> Sitting()
        {
            // Every request carries the user id and this device's host name.
            return new Dictionary<string, string> { { "X-Flow-User", _userId }, { "X-Flow-Host", PersistentDictionary.Instance.HostName } };
        }

        private void RegisterSitting()
        {
            // The posted body is empty because the write callback writes nothing.
            _channel.Post("api/Sitting", Sitting(), stream => { });
        }

        private void LoadMenus()
        {
            // Menus and theme arrive as XML text. A parse failure throws, and Call's general
            // handler reports it, since both callers run this inside Call.
            _menus = WorkflowMenu.ReadAll(XElement.Parse(_channel.Get("api/Menus", Sitting()).Text));
            _theme = SharedTheme.FromXml(XElement.Parse(_channel.Get("api/Theme", Sitting()).Text));
        }

        /// <summary>
        /// Runs a server call. While the server can't be reached for a possibly temporary reason
        /// the on-hold form waits for Refresh; a sitting taken by another device may be taken
        /// back; any other failure is shown. Returns whether the call succeeded.
        /// </summary>
        private bool Call(string what, Action call)
        {
            // The loop repeats only in the two recoverable cases. Success and reported failures
            // return.
            while (true)
            {
                try
                {
                    if (_logger.IsDebugEnabled) _logger.LogDebug("Calling " + what);
                    call();
                    return true;
                }
                catch (TransportException ex) when (ex.IsPossiblyTemporary)
                {
                    // A possibly temporary transport failure shows the on-hold form modally.
                    // Refresh closes it with Retry, but however the form closes, the loop runs the
                    // call again.
                    using (var onHold = new OnHoldForm())
                    {
                        onHold.OnHoldFormRefresh += (s, e) => onHold.DialogResult = DialogResult.Retry;
                        onHold.ShowDialog(this);
                    }
                }
                catch (TransportException ex) when (IsSittingTaken(ex))
                {
                    // A 409 Conflict means the sitting is taken elsewhere. Unless the user answers
                    // Retry, the user is logged out and the call counts as failed.
                    if (PopupService.ShowThief() != DialogResult.Retry)
                    {
                        LogOut();
                        return false;
                    }
                    // Combining the delegates makes the retried call register the sitting again
                    // before the original work. Each further conflict prepends one more
                    // registration.
                    call = (Action)RegisterSitting + call;
                }
                catch (Exception ex)
                {
                    // Only a WebException with a server response is logged. Without a response,
                    // the message says the server can't be reached. Any other exception, including
                    // a transport failure that is neither temporary nor a conflict, is shown as
                    // refused.
                    var answer = ex.InnerException as WebException;
                    if (answer != null && answer.Response != null) _logger.LogError("The call " + what + " failed", ex);
                    CustomMessageBox.Show(new FlowClientUserMessageException(
                        answer != null && answer.Response == null ? "The Flow server can't be reached." : "The Flow server refused the call.",
                        "The call " + what + " failed.", ex.ToString()));
                    return false;
                }
            }
        }

        private static bool IsSittingTaken(TransportException ex)
        {
            // A conflict is recognised only when the inner exception is a WebException whose
            // response is an HttpWebResponse with status 409.
            var answer = ex.InnerException is WebException ? ((WebException)ex.InnerException).Response as HttpWebResponse : null;
            return answer != null && answer.StatusCode == HttpStatusCode.Conflict;
        }

        private void ShowMenuView(WorkflowMenu selected)
        {
            var view = new Panel { BackColor = Color.White };
            var list = new CustomListBox(ScaleFactor) { Dock = DockStyle.Fill };
            _pager = new PagerHeaderView { Dock = DockStyle.Top };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 46 };
            var userButton = new ImageButton { Image = Images.info, Bounds = new Rectangle(4, 4, 44, 38), BackColor = Color.White };
            bottom.Controls.Add(userButton);
            view.Controls.Add(list);
            view.Controls.Add(_pager);
            view.Controls.Add(bottom);
            ShowView(view);

            _pager.Bind(_menus.Cast<object>(), selected);
            // A header change records its index, so ShowCurrentScreen can reopen the same menu
            // later, and then refills the list.
            _pager.SelectedHeaderChanged += (s, e) => { _menuIndex = _menus.IndexOf((WorkflowMenu)_pager.SelectedHeader); FillMenu(list); };
            list.ItemOpened += (s, e) => OpenMenuItem(list, list.SelectedItem.Tag);
            userButton.Klick += (s, e) => ShowUserPopup();
            FillMenu(list);
        }

        private void FillMenu(CustomListBox list)
        {
            list.Items.Clear();
            list.ResetScrollbar();
            var menu = _pager.SelectedHeader as WorkflowMenu;
            if (menu == null) return;
            // Each startable workflow, whether uncategorized or in a category, is marked running
            // if a paused job is kept under its workflow identity. That identity is the key
            // OpenWorkflow uses for started workflows.
            foreach (var startable in menu.UncategorizedItems.Concat(menu.Categories.SelectMany(c => c.Items)).OfType<StartableWorkflow>())
                startable.IsRunning = _pausedJobs.ContainsKey(startable.SharedWorkflowHeader.Identity);
            list.Items.AddRange(new ListBoxItemFactory(ScaleFactor, TextScaleFactor).CreateListItems(menu));
        }

        private void OpenMenuItem(CustomListBox list, object tag)
        {
            var inbox = tag as Inbox;
            if (inbox != null)
            {
                var factory = new ListBoxItemFactory(ScaleFactor, TextScaleFactor);
                list.Items.Clear();
                list.ResetScrollbar();
                // An inbox replaces the list in place: a navigation row titled with the inbox,
                // then its resumable workflows. Each is marked running when a paused job is kept
                // under its own identity.
                list.Items.Add(factory.CreateNavigationItem(inbox.Title));
                foreach (var resumable in inbox.ResumableWorkflows) resumable.IsRunning = _pausedJobs.ContainsKey(resumable.Identity);
                list.Items.AddRange(inbox.ResumableWorkflows.Select(r => factory.CreateItem(r)));
            }
            else if ("<GOBACK>".Equals(tag))
                FillMenu(list);
            else if (tag is StartableWorkflow)
                OpenWorkflow(((StartableWorkflow)tag).SharedWorkflowHeader.Identity, ((StartableWorkflow)tag).SharedWorkflowHeader.Identity);
            else if (tag is ResumableWorkflow)
                OpenWorkflow(((ResumableWorkflow)tag).Identity, ((ResumableWorkflow)tag).SharedWorkflowHeader.Identity);
        }

        /// <summary>
        /// Resumes the paused job kept under the key, or starts the workflow.
        /// </summary>
        private void OpenWorkflow(string key, string workflow)
        {
            Job job;
            // A kept paused job is resumed and taken off the paused list. Otherwise a new job
            // starts, and a failed start leaves the current view as it is.
            if (_pausedJobs.TryGetValue(key, out job)) _pausedJobs.Remove(key);
            else if ((job = StartJob(workflow)) == null) return;
            // The key is recorded for new jobs too, so pausing later files the job where the menu
            // looks: a started workflow under its identity, a resumable under its own.
            _jobKeys[job] = key;
            // Opening a workflow starts a fresh stack with this job as its only screen.
            _screens.Clear();
            _screens.PushJob(job);
            ShowCurrentScreen();
        }

        /// <summary>
        /// Fetches the workflow's definition and starts a job of it; null when the call failed.
        /// </summary>
        private Job StartJob(string workflow)
        {
            XElement definition = null;
            var parameters = Sitting();
            parameters["id"] = workflow;
            // Fetching inside Call handles outages and taken sittings there. A null return tells
            // the caller nothing started.
            if (!Call("api/Workflow", () => definition = XElement.Parse(_channel.Get("api/Workflow", parameters).Text))) return null;
            var job = new Job(definition);
            var listener = new MoveForwardListener();
            listener.OnCheckpointOccured += (s, e) => MessageBox.Show(e.CheckpointText, e.CheckpointTitle);
            listener.OnMachineStepEntered += (s, e) => Cursor.Current = Cursors.WaitCursor;
            listener.OnMachineStepExited += (s, e) => Cursor.Current = Cursors.Default;
            // The listener is kept per job so Finish can later read LinkedWorkflowIdentity from
            // it. It is added before Start, so it is in place when the job starts.
            _listeners[job] = listener;
            job.AddListener(listener);
            job.Start();
            return job;
        }

        /// <summary>
        /// Shows the top screen of the stack, or the menu when the stack is empty.
        /// </summary>
        private void ShowCurrentScreen()
        {
            // Anything but the three screen kinds, including an empty stack, shows the menu at the
            // last recorded index. ElementAtOrDefault gives null when that index no longer exists.
            var screen = _screens.CurrentScreenOrNull;
            if (screen is JobScreen) ShowJobScreen((JobScreen)screen);
            else if (screen is InteractionItemScreen) ShowInteractionItemScreen(((InteractionItemScreen)screen).InteractionItem);
            else if (screen is SubworkflowListScreen) ShowSubTaskScreen(((SubworkflowListScreen)screen).SubTask);
            else ShowMenuView(_menus.ElementAtOrDefault(_menuIndex));
        }

        private Color ThemeColor
        {
            // The theme's first colour, or white when the theme gives none.
            get { return ColorHelper.ParseHexColor(_theme.HexCodeForIndexOrFirstOrEmpty(0).IfNullOrEmpty("FFFFFF")); }
        }

        private void ShowJobScreen(JobScreen screen)
        {
            var job = screen.Job;
            var step = job.CurrentUserStep;
            var translations = CeTranslationsContainer.Instance.Translations;
            var view = new Panel { BackColor = Color.White };
            var scroller = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            var top = new ExecutionTopButtonsView { Dock = DockStyle.Top };
            var buttons = new ExecutionButtonsView { Dock = DockStyle.Bottom };
            view.Controls.Add(scroller);
            view.Controls.Add(top);
            view.Controls.Add(buttons);
            // The view is shown before the step is bound, so the scroller already has its docked
            // size when the step panel is sized to it.
            ShowView(view);

            top.SetBackgroundColor(Color.White);
            top.BindPinnedSteps(_screens.PinnedSteps, _theme);
            top.PinnedStepOpened += (s, e) => ShowPinnedStep(top, e.Value);
            var panel = BindStepPanel(scroller, step.Items, ThemeColor);
            buttons.SetExits(step.Exits, translations.Next);
            buttons.UndoEnabled = job.CanMoveBackOneStep();

            // Forward and exit selection do nothing until the step's items are acceptable.
            buttons.Forward += (s, e) => { if (panel.IsAcceptable) MoveForward(job, e.Value); };
            buttons.ShowExits += (s, e) => { if (panel.IsAcceptable) ShowExitSelector(view, buttons, job, e.Value); };
            // Undo moves the job back and rebuilds from the stack, which still holds this job's
            // screen.
            buttons.Undo += (s, e) => { job.MoveBackOneStep(); ShowCurrentScreen(); };
            buttons.Paused += (s, e) => Pause(screen);
            // Quit empties the stack without keeping the job, so it isn't offered for resuming.
            buttons.Quit += (s, e) => { _screens.Clear(); ShowCurrentScreen(); };
            // A control that completes, such as a single selection, acts like Enter on the
            // buttons.
            panel.Completed += (s, e) => buttons.EnterKey();
            panel.InteractionItemSecondLevelOpened += (s, e) => { _screens.PushInteractionItem(e.Value); ShowCurrentScreen(); };
            // A verb sub-task runs only when it allows it. Its finished job triggers no further
            // action.
            panel.VerbSubTaskOpened += (s, e) => { if (e.Value.CanRunSubTask) RunSubJob(e.Value.Workflow, subJob => { }); };
            panel.OutputSubTaskOpened += (s, e) => { _screens.PushSubTask(e.Value); ShowCurrentScreen(); };
            _enterKey = buttons.EnterKey;
            panel.FocusFirstChild();
        }

        /// <summary>
        /// A step panel showing the items in the scrolling panel, as wide as it is.
        /// </summary>
        private UserStepPanel BindStepPanel(Panel scroller, IEnumerable<InteractionItem> items, Color themeColor)
        {
            var panel = new UserStepPanel(ScaleFactor, TextScaleFactor, themeColor) { Width = scroller.ClientSize.Width };
            scroller.Controls.Add(panel);
            panel.Bind(items, scroller.ClientSize.Height, CeTranslationsContainer.Instance.Translations);
            // The panel is bound at the scroller's full width. If it ends up taller than the
            // scroller, it is narrowed by the system scrollbar width so the vertical scrollbar
            // doesn't cover it.
            if (panel.Height > scroller.ClientSize.Height) panel.Width -= SystemInformation.VerticalScrollBarWidth;
            return panel;
        }

        /// <summary>
        /// Shows the pinned step's items in a popup under the top buttons, its arrow pointing up
        /// at the step's button.
        /// </summary>
        private void ShowPinnedStep(ExecutionTopButtonsView top, PinnedStepInstance pinned)
        {
            // The popup fills the space below the top buttons. The using block disposes it once
            // the modal ShowDialog returns.
            using (var popup = PopupService.CreatePinnedStepPopup(top.Width, ClientSize.Height - top.Bottom))
            {
                popup.Location = top.PointToScreen(new Point(0, top.Height));
                var color = ColorHelper.ParseHexColor(_theme.HexCodeForIndexOrFirstOrEmpty(pinned.BackgroundColorIndex).IfNullOrEmpty("FFFFFF"));
                var dropped = new DroppedDownPanel(color, Color.White) { Dock = DockStyle.Fill, ArrowXPosition = top.GetPinnedArrowX(pinned) };
                popup.Controls.Add(dropped);
                dropped.BringToFront();
                var content = new Panel { AutoScroll = true };
                dropped.SetContentControl(content);
                BindStepPanel(content, pinned.Items, color);
                popup.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows the exit list over the buttons, which then takes Enter; one that is shown already
        /// only takes the focus.
        /// </summary>
        private void ShowExitSelector(Panel view, ExecutionButtonsView buttons, Job job, IEnumerable<UserStepExit> exits)
        {
            var shown = view.Controls.OfType<ExitSelectorControl>().FirstOrDefault();
            if (shown != null)
            {
                shown.FocusList();
                return;
            }
            var selector = new ExitSelectorControl { Dock = DockStyle.Bottom };
            selector.Bind(exits, ScaleFactor, buttons.ForwardButtonFont);
            selector.ExitSelected += (s, e) => { if (e.Value != null) MoveForward(job, e.Value); };
            view.Controls.Add(selector);
            view.Controls.SetChildIndex(selector, 1);
            // Clearing _enterKey lets Enter reach the focused exit list instead of the buttons.
            _enterKey = null;
            selector.FocusList();
        }

        /// <summary>
        /// A paused job is kept for resuming from the menu, unless it will disappear if paused.
        /// </summary>
        private void Pause(JobScreen screen)
        {
            // The job's screen is popped first. A job that will disappear if paused is dropped,
            // and the screen below shows. Any other job is filed under its key and the whole stack
            // is cleared, which returns to the menu.
            _screens.Pop();
            if (!screen.WillDisappearIfPaused)
            {
                _pausedJobs[_jobKeys[screen.Job]] = screen.Job;
                _screens.Clear();
            }
            ShowCurrentScreen();
        }

        private void MoveForward(Job job, UserStepExit exit)
        {
            job.MoveForward(exit);
            // A finished job goes through Finish. Otherwise the screen is rebuilt for the job's
            // new current step.
            if (job.IsFinished) Finish(job);
            else ShowCurrentScreen();
        }

        /// <summary>
        /// Posts the finished job's result; then starts its linked workflow, if any, or goes back
        /// to the reloaded menu.
        /// </summary>
        private void Finish(Job job)
        {
            // The result XML is built first, so the stream callback only writes its UTF-8 bytes.
            var result = job.Result.ToXml(job.WorkflowIdentity).ToString();
            // Call handles retries and shows any failure; the steps after it run either way.
            Call("api/Result", () => _channel.Post("api/Result", Sitting(), stream =>
            {
                var data = System.Text.Encoding.UTF8.GetBytes(result);
                stream.Write(data, 0, data.Length);
            }));
            _screens.Pop();
            Action<Job> whenFinished;
            // A sub-job's callback gets the finished job after its screen is popped and before the
            // screen beneath is rebuilt.
            if (_whenSubJobFinished.TryGetValue(job, out whenFinished)) whenFinished(job);
            var linked = _listeners[job].LinkedWorkflowIdentity;
            // With the stack empty, a linked workflow opens next, keyed by its own identity.
            // Otherwise the menus are reloaded before the menu shows, and nothing more is shown
            // here if the reload fails. A non-empty stack, as after a sub-job, shows the screen
            // beneath.
            if (_screens.IsEmpty && linked != null)
                OpenWorkflow(linked, linked);
            else if (_screens.IsEmpty && Call("api/Menus", LoadMenus))
                ShowCurrentScreen();
            else if (!_screens.IsEmpty)
                ShowCurrentScreen();
        }

        /// <summary>
        /// Runs a sub-workflow as a job above the current screen, which shows again when the job
        /// finished (after whenFinished) or was paused (which drops it).
        /// </summary>
        private void RunSubJob(Guid workflow, Action<Job> whenFinished)
        {
            // The sub-workflow starts from its Guid in text form and is pushed above the current
            // screen without a key in _jobKeys.
            var job = StartJob(workflow.ToString());
            if (job == null) return;
            _whenSubJobFinished[job] = whenFinished;
            _screens.PushJob(job, true);
            ShowCurrentScreen();
        }

        /// <summary>
        /// The errands of an output sub-task: the "new" row runs the item-creation sub-workflow
        /// and adds an errand with its result; a check-list errand runs its sub-workflow and is
        /// then completed; the trash deletes a created errand.
        /// </summary>
        private void ShowSubTaskScreen(OutputSubTask subTask)
        {
            var view = new Panel { BackColor = Color.White };
            var list = new SubtaskListPanel(ScaleFactor) { Dock = DockStyle.Fill };
            var back = new TextOnlyButton { Dock = DockStyle.Bottom, Height = 40, Text = CeTranslationsContainer.Instance.Translations.GoBack, BackColor = Color.White };
            view.Controls.Add(list);
            view.Controls.Add(back);
            ShowView(view);
            list.Bind(subTask);
            // The errand is created from the job's Result only when the sub-job finishes, so a
            // paused creation job adds nothing.
            list.ErrandCreated += (s, e) => RunSubJob(e.Value.Workflow, job => ((ItemCreationSubTask)e.Value).CreateErrand(job.Result));
            list.ErrandOpened += (s, e) =>
            {
                var checkListErrand = e.Value as CheckListSubTaskErrand;
                // Only an unfinished check-list errand runs, and it is marked completed when its
                // job finishes.
                if (checkListErrand != null && !checkListErrand.IsCompleted) RunSubJob(checkListErrand.Workflow, job => checkListErrand.IsCompleted = true);
            };
            // Deleting removes the errand from the sub-task's errand list directly.
            list.ErrandDeleted += (s, e) => subTask.Errands.Remove(e.Value);
            back.Klick += (s, e) => { _screens.Pop(); ShowCurrentScreen(); };
            list.FocusList();
        }

        /// <summary>
        /// The second level of an item on its own screen; when it completes, the step shows again.
        /// </summary>
        private void ShowInteractionItemScreen(InteractionItem item)
        {
            var view = new Panel { BackColor = Color.White };
            var secondLevel = new SecondLevelPanel { Dock = DockStyle.Fill };
            var done = new TextOnlyButton { Dock = DockStyle.Bottom, Height = 40, Text = CeTranslationsContainer.Instance.Translations.Next, BackColor = Color.White };
            view.Controls.Add(secondLevel);
            view.Controls.Add(done);
            ShowView(view);
            secondLevel.Bind(item, ScaleFactor, CeTranslationsContainer.Instance.Translations);
            // Completion of the second level, the Next button and Enter each pop this screen and
            // rebuild the step beneath.
            Action back = () => { _screens.Pop(); ShowCurrentScreen(); };
            secondLevel.Completed += (s, e) => back();
            done.Klick += (s, e) => back();
            _enterKey = back;
            secondLevel.FocusItem();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Enter runs the screen's action only when one is set.
            if (e.KeyCode == Keys.Enter && _enterKey != null)
            {
                _enterKey();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        private void ShowUserPopup()
        {
            var result = PopupService.ShowUserForm();
            // Settings opened from the menu go back to the menu on the pager's current header.
            if (result == PopupService.UserFormResult.LogOut) LogOut();
            else if (result == PopupService.UserFormResult.Settings) ShowSettingsView(() => ShowMenuView((WorkflowMenu)_pager.SelectedHeader));
        }
    }
}
