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
using ElbeRix.Flow.Client.CE2.DependencyInjection;
using ElbeRix.Flow.Client.CE2.Generic_Controls;
using ElbeRix.Flow.Client.CE2.Generic_Controls.ListBox;
using ElbeRix.Flow.Client.CE2.Services;
using ElbeRix.Flow.Client.CE2.Session;
using ElbeRix.Flow.Client.CE2.Settings;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Client.CE2.Views;
using ElbeRix.Flow.Client.CE2.Views.Popups;
using ElbeRix.Flow.Client.Runtime.Menu;
using ElbeRix.Flow.Communication;
using ElbeRix.Flow.Communication.DC.Administration.Branding;
using ElbeRix.Flow.Hook.Interfaces;
using ElbeRix.Flow.Strings;
using ElbeRix.Framework.Communication;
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

        /// <summary>
        /// Creates the channel to the server at login.
        /// </summary>
        internal IRemoteChannelProvider RemoteChannelProvider = new ChannelProvider.ChannelProvider(true);

        public MainForm()
        {
            var folder = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            PersistentDictionary.Instance = new PersistentDictionary(new DiskStorage(Path.Combine(folder, "Settings")), Path.Combine(folder, "settings.default"));
            CeTranslationsContainer.Instance.Init(new Translations());
            Text = "ElbeRix Flow";
            ClientSize = new Size(260, 320);
            ShowEnterView();
        }

        /// <summary>
        /// The fontsFactor setting, by which every view scales its text.
        /// </summary>
        private float TextScaleFactor
        {
            get { return (float)(Util.TryParseToDecimal(PersistentDictionary.Instance[SettingsConsts.fontsFactor]) ?? 1); }
        }

        private void ShowView(Control view)
        {
            Controls.Clear();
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
            HttpRequestWrapper.ServerAddress = address;
            _channel = RemoteChannelProvider.CreateRemoteChannel(address);
            if (!Call("api/Sitting", () => { RegisterSitting(); LoadMenus(); })) return;
            _logger.LogInfo("User " + userId + " logged in");
            ShowMenuView(_menus.FirstOrDefault());
        }

        private void LogOut()
        {
            _logger.LogInfo("User " + _userId + " logged out");
            _channel = null;
            ShowEnterView();
        }

        /// <summary>
        /// The parameters that name the user's sitting in every call.
        /// </summary>
        private Dictionary<string, string> Sitting()
        {
            return new Dictionary<string, string> { { "X-Flow-User", _userId }, { "X-Flow-Host", PersistentDictionary.Instance.HostName } };
        }

        private void RegisterSitting()
        {
            _channel.Post("api/Sitting", Sitting(), stream => { });
        }

        private void LoadMenus()
        {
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
                    using (var onHold = new OnHoldForm())
                    {
                        onHold.OnHoldFormRefresh += (s, e) => onHold.DialogResult = DialogResult.Retry;
                        onHold.ShowDialog(this);
                    }
                }
                catch (TransportException ex) when (IsSittingTaken(ex))
                {
                    if (PopupService.ShowThief() != DialogResult.Retry)
                    {
                        LogOut();
                        return false;
                    }
                    call = (Action)RegisterSitting + call;
                }
                catch (Exception ex)
                {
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
            _pager.SelectedHeaderChanged += (s, e) => FillMenu(list);
            list.ItemOpened += (s, e) => OpenMenuItem(list, list.SelectedItem.Tag);
            userButton.Klick += (s, e) => ShowUserPopup();
            FillMenu(list);
        }

        private void FillMenu(CustomListBox list)
        {
            list.Items.Clear();
            list.ResetScrollbar();
            if (_pager.SelectedHeader != null)
                list.Items.AddRange(new ListBoxItemFactory(ScaleFactor, TextScaleFactor).CreateListItems((WorkflowMenu)_pager.SelectedHeader));
        }

        private void OpenMenuItem(CustomListBox list, object tag)
        {
            var inbox = tag as Inbox;
            if (inbox != null)
            {
                var factory = new ListBoxItemFactory(ScaleFactor, TextScaleFactor);
                list.Items.Clear();
                list.ResetScrollbar();
                list.Items.Add(factory.CreateNavigationItem(inbox.Title));
                list.Items.AddRange(inbox.ResumableWorkflows.Select(r => factory.CreateItem(r)));
            }
            else if ("<GOBACK>".Equals(tag))
                FillMenu(list);
        }

        private void ShowUserPopup()
        {
            var result = PopupService.ShowUserForm();
            if (result == PopupService.UserFormResult.LogOut) LogOut();
            else if (result == PopupService.UserFormResult.Settings) ShowSettingsView(() => ShowMenuView((WorkflowMenu)_pager.SelectedHeader));
        }
    }
}
