/*
 * Covers the login and settings screens. The login button follows whether the user id box holds
 * text, and a scan between the configured markers fills in the user id. Saving settings writes
 * them to a Settings folder beside the assembly, and a new MainForm reads them back from there.
 * The settings test deletes that folder before and after it runs, so runs do not see each other's
 * files.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE2.Views;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class LoginScreenTests
    {
        [Fact]
        public void LoginButtonIsEnabledOnlyWhileAUserIdIsTyped()
        {
            Ui.FreshSettings();
            var view = new EnterView(1, 1);
            var login = Ui.Find<Button>(view, "loginButton");
            var box = Ui.Find<BarcodeTextBox>(view);

            // With no user id typed, the button starts disabled.
            Assert.False(login.Enabled);
            Assert.Equal("Log in!", login.Text);
            box.Text = "u1";
            Assert.True(login.Enabled);
            box.Text = "";
            Assert.False(login.Enabled);
        }

        [Fact]
        public void AScanBetweenTheMarkersBecomesTheUserIdAndEnterLogsIn()
        {
            Ui.FreshSettings();
            PersistentDictionary.Instance["preAndPostfixChar"] = "#";
            var view = new EnterView(1, 1);
            view.Bind();
            var loggedIn = 0;
            view.LoginButtonClicked += (s, e) => loggedIn++;
            var box = Ui.Find<BarcodeTextBox>(view);

            Ui.Type(box, "#u7#");
            // Enter on the box raises LoginButtonClicked once, and by then UserId holds the
            // scanned text without its markers.
            Ui.Invoke(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));

            Assert.Equal("u7", view.UserId);
            Assert.Equal(1, loggedIn);
        }

        [Fact]
        public void SettingsSaveRefusesEmptyFieldsAndStoresTheValues()
        {
            var settingsFolder = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "Settings");
            // The test starts with no saved settings, and the prefix box shows ; in that state.
            if (Directory.Exists(settingsFolder)) Directory.Delete(settingsFolder, true);
            var form = new MainForm();
            Ui.Click(Ui.Find<ImageButton>(form, "btnSettings"));
            var settings = Ui.Find<SettingsView>(form);
            var address = Ui.Find<TextBox>(settings, "tbAddress");
            Assert.Equal(";", Ui.Find<TextBox>(settings, "tbPrefix").Text);

            address.Text = "";
            // An empty address makes the save refuse with a message box and write no file.
            var said = Ui.ClosingModals(() => Ui.Click(Ui.Find<Button>(settings, "saveButton")));
            Assert.Contains("Please fill all fields.", said);
            Assert.False(Directory.Exists(settingsFolder) && Directory.GetFiles(settingsFolder).Any());

            address.Text = "http://localhost:1";
            Ui.Find<TextBox>(settings, "tbPrefix").Text = "#";
            Ui.Find<Quadevan.DecimalUpDownCF.DecimalUpDown>(settings).Value = 1.5m;
            said = Ui.ClosingModals(() => Ui.Click(Ui.Find<Button>(settings, "saveButton")));
            Assert.Contains("Settings saved!", said);

            Ui.Click(Ui.Find<Button>(settings, "backButton"));
            Assert.Single(Ui.All(form).OfType<EnterView>());
            // A second MainForm loads the saved settings. Its user id label font is the first
            // form's font scaled by 1.5, within one point.
            var restarted = new MainForm();
            Assert.Equal("#", PersistentDictionary.Instance["preAndPostfixChar"]);
            Assert.Equal(1.5m, decimal.Parse(PersistentDictionary.Instance["fontsFactor"]));
            Assert.Equal(Ui.Find<EnterView>(form).Font.Size * 1.5f, Ui.Find<Label>(restarted, "userIdLabel").Font.Size, 1);
            Directory.Delete(settingsFolder, true);
        }
    }
}
