/*
 * Checks the menu screen reached after login against the local server. It covers the pager's name
 * and page count, the rows of each menu page, the Inbox's workflow list and the way back out of
 * it, and logout. Log lines that the client sends are read from server.Printed. They confirm
 * login, logout and, once debugEnabled is set, debug logging of calls.
 */
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE.Generic_Controls.ListBox;
using ElbeRix.Flow.Client.CE2.Generic_Controls;
using ElbeRix.Flow.Client.CE2.Views;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class MenuScreenTests
    {
        [Fact]
        public void LoginLoadsTheUsersMenusFromTheServer()
        {
            string address;
            var server = Ui.StartServer(out address);
            try
            {
                var form = Ui.LoggedIn(address, "u1");
                var pager = Ui.Find<PagerHeaderView>(form);
                var list = Ui.Find<CustomListBox>(form);
                Assert.Equal("Menu 1 [1/2]", Ui.Find<Label>(pager, "nameLabel").Text);
                Assert.Equal(new[] { "Delivery", "Receipt", "Picking", "Inspection", "Inbox", "STOCK", "Stock count" }, list.Items.Select(Ui.RowText));
                // The fifth row, Inbox, shows its number of workflows as small text.
                Assert.Equal("3 workflows", ((TwoRowListBoxItem)list.Items[4]).SmallText);

                var next = Ui.All(pager).OfType<TextOnlyButton>().First(b => b.Text == ">");
                // Paging forward from the last page wraps around to the first, as the second tap
                // shows.
                Ui.Tap(next, 1, 1);
                Assert.Equal("Menu 2 [2/2]", Ui.Find<Label>(pager, "nameLabel").Text);
                Assert.Equal(new[] { "RETURNS", "Return" }, list.Items.Select(Ui.RowText));
                Ui.Tap(next, 1, 1);
                Assert.Equal("Menu 1 [1/2]", Ui.Find<Label>(pager, "nameLabel").Text);
                // The login log line carries this machine's host name and the user id.
                Assert.Contains(server.Printed, l => l.StartsWith("LogInfo: Device " + Dns.GetHostName()) && l.Contains("u1 logged in"));
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void TheInboxListsItsWorkflowsUnderTheGoBackRow()
        {
            string address;
            var server = Ui.StartServer(out address);
            try
            {
                var list = Ui.Find<CustomListBox>(Ui.LoggedIn(address, "u1"));
                Ui.TapRow(list, "Inbox");
                // Once the Inbox is open, the first row is a go-back row titled Inbox and tagged
                // <GOBACK>, followed by the workflows. One workflow is disabled and carries an
                // accessory image, and another shows "-" as its small text.
                var rows = list.Items.Cast<TwoRowListBoxItem>().ToList();
                Assert.Equal(new[] { "Inbox", "Delivery 4711", "Delivery 4712", "Receipt 815" }, rows.Select(r => r.LargeText));
                Assert.Equal("<GOBACK>", rows[0].Tag);
                Assert.False(rows[2].Enabled);
                Assert.NotNull(rows[2].AccessoryImage);
                Assert.Equal("-", rows[3].SmallText);

                // Tapping the go-back row restores the menu.
                Ui.TapRow(list, "Inbox");
                Assert.Equal("Delivery", Ui.RowText(list.Items[0]));
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void LogoutReturnsToTheLoginScreen()
        {
            string address;
            var server = Ui.StartServer(out address);
            try
            {
                var form = Ui.LoggedIn(address, "u1");
                form.Show();
                // The image button opens a modal popup, and the answer clicks its logout button.
                Ui.AnsweringModals(() => Ui.Tap(Ui.Find<ImageButton>(form), 1, 1), popup => Ui.Click(Ui.Find<Button>(popup, "btnLogout")));
                Ui.Find<EnterView>(form);
                Assert.Contains(server.Printed, l => l.StartsWith("LogInfo: Device") && l.Contains("u1 logged out"));

                // No debug lines are sent while debugEnabled is off. After it is turned on, typing
                // u2 plus Enter into the focused box logs in again and sends a debug line naming
                // api/Sitting.
                Assert.DoesNotContain(server.Printed, l => l.StartsWith("LogDebug"));
                PersistentDictionary.Instance["debugEnabled"] = "True";
                Ui.Press("u2\r");
                Assert.Equal("Delivery", Ui.RowText(Ui.Find<CustomListBox>(form).Items[0]));
                Assert.Contains(server.Printed, l => l.StartsWith("LogDebug: Device") && l.Contains("api/Sitting"));
                form.Close();
            }
            finally { server.Stop(); }
        }
    }
}
