using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Services;
using ElbeRix.Flow.Client.CE2.Session;
using ElbeRix.Flow.Client.CE2.Settings;
using ElbeRix.Flow.Client.CE2.Utils;
using ElbeRix.Flow.Client.CE2.Views;
using ElbeRix.Flow.Strings;

namespace ElbeRix.Flow.Client.CE2
{
    /// <summary>
    /// The program's window: loads the settings and shows one screen at a time.
    /// </summary>
    public class MainForm : Form
    {
        private const float ScaleFactor = 1f;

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
            view.SettingsButtonClicked += (s, e) => ShowSettingsView();
            ShowView(view);
            view.FocusTextBox();
        }

        private void ShowSettingsView()
        {
            var view = new SettingsView(ScaleFactor, TextScaleFactor);
            view.SaveButtonClicked += (s, e) => view.Commit();
            view.BackButtonClicked += (s, e) => ShowEnterView();
            ShowView(view);
        }
    }
}
