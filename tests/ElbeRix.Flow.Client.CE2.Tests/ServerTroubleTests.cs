/*
 * Shows how the client reacts when the server cannot be reached or answers with an error. A
 * wrapping channel provider makes the first call time out as a possibly temporary
 * TransportException, which brings up the on-hold form whose refresh button retries. An address
 * with nothing listening, or a workflow the server refuses, brings up the error box instead. A
 * sitting taken over by another device offers a choice between taking it back and closing. Modal
 * forms are answered through Ui.AnsweringModals and Ui.ClosingModals.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE;
using ElbeRix.Flow.Client.CE2.Views;
using ElbeRix.Flow.Client.CE2.Views.Execution;
using ElbeRix.Flow.Client.CE2.Views.Popups;
using ElbeRix.Flow.Client.Runtime.Menu;
using ElbeRix.Flow.Communication;
using ElbeRix.Flow.Hook.Interfaces;
using ElbeRix.Framework.Communication;
using Xunit;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    public class ServerTroubleTests
    {
        /// <summary>Hands out the program's own channel, whose first call times out.</summary>
        private class TimingOutOnce : IRemoteChannelProvider, IRemoteChannel
        {
            /// <summary>
            /// This is the wrapped channel, set in CreateRemoteChannel. Get and Post forward to it,
            /// so they need that call first.
            /// </summary>
            private IRemoteChannel _channel;
            /// <summary>
            /// Becomes true once the single timeout has been thrown, after which calls pass
            /// straight through.
            /// </summary>
            private bool _timedOut;

            public IRemoteChannel CreateRemoteChannel(string serverAddress)
            {
                // Wraps a channel from the program's own provider, built with false, and hands out
                // itself. As a result, every call runs TimeOutOnce first.
                _channel = new ChannelProvider.ChannelProvider(false).CreateRemoteChannel(serverAddress);
                return this;
            }

            private void TimeOutOnce()
            {
                if (_timedOut) return;
                _timedOut = true;
                // Marked possibly temporary, and this is what the first test sees end in the
                // on-hold form.
                throw new TransportException(new WebException("timed out", WebExceptionStatus.Timeout)) { IsPossiblyTemporary = true };
            }

            public RemoteResponse Get(string apiMethod, Dictionary<string, string> parameters) { TimeOutOnce(); return _channel.Get(apiMethod, parameters); }
            public RemoteResponse Post(string apiMethod, Dictionary<string, string> parameters, Action<Stream> write) { TimeOutOnce(); return _channel.Post(apiMethod, parameters, write); }
        }

        [Fact]
        public void ATemporaryFailureWaitsOnHoldUntilRefreshSucceeds()
        {
            string address;
            var server = Ui.StartServer(out address);
            try
            {
                var form = new MainForm { RemoteChannelProvider = new TimingOutOnce() };
                PersistentDictionary.Instance["address"] = address;
                var enter = Ui.Find<EnterView>(form);
                enter.UserId = "u1";
                var onHold = new List<Form>();
                // The login call times out and the on-hold form appears once. Clicking its refresh
                // button retries the call, which now reaches the server.
                Ui.AnsweringModals(() => Ui.Click(Ui.Find<Button>(enter, "loginButton")), f => { onHold.Add(f); Ui.Click(Ui.Find<Button>(f, "ButtonRefresh")); });
                Assert.IsType<OnHoldForm>(onHold.Single());
                Assert.Equal("Delivery", Ui.RowText(Ui.Find<CustomListBox>(form).Items[0]));
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void ALastingFailureOrAnErrorAnswerShowsTheErrorBox()
        {
            var form = new MainForm();
            // A free port with nothing listening makes the login call fail.
            PersistentDictionary.Instance["address"] = "http://127.0.0.1:" + Ui.FreePort();
            var enter = Ui.Find<EnterView>(form);
            enter.UserId = "u1";
            // The error box texts include the message, the failed call and the exception type
            // name, and the login screen stays.
            var said = Ui.ClosingModals(() => Ui.Click(Ui.Find<Button>(enter, "loginButton")));
            Assert.Contains("The Flow server can't be reached.", said);
            Assert.Contains("The call api/Sitting failed.", said);
            Assert.Contains(said, t => t.Contains("TransportException"));
            Ui.Find<EnterView>(form);

            string address;
            var server = Ui.StartServer(out address);
            try
            {
                form = Ui.LoggedIn(address, "u1");
                var list = Ui.Find<CustomListBox>(form);
                ((StartableWorkflow)list.Items[0].Tag).SharedWorkflowHeader.Identity = Guid.Empty.ToString();
                // The workflow identity was overwritten on the row's tag, so the server refuses
                // api/Workflow. The client then logs an error line to the server.
                said = Ui.ClosingModals(() => Ui.TapRow(list, "Delivery"));
                Assert.Contains("The Flow server refused the call.", said);
                Assert.Contains("The call api/Workflow failed.", said);
                Assert.Contains(server.Printed, l => l.StartsWith("LogError: Device") && l.Contains("api/Workflow"));
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void ASittingTakenByAnotherDeviceCanBeTakenBack()
        {
            string address;
            var server = Ui.StartServer(out address);
            try
            {
                var form = Ui.LoggedIn(address, "u1");
                IRemoteChannel otherDevice = new ChannelProvider.WinCEHttpRemoteChannel(address);
                // Posting api/Sitting as u1 from another host takes the user's sitting away from
                // this client.
                Action steal = () => otherDevice.Post("api/Sitting", new Dictionary<string, string> { { "X-Flow-User", "u1" }, { "X-Flow-Host", "other-device" } }, s => { });

                steal();
                // Answering Take back lets the workflow start, and quitting returns to the menu.
                Ui.AnsweringModals(() => Ui.TapRow(Ui.Find<CustomListBox>(form), "Delivery"),
                    f => Ui.Click(Ui.All(f).OfType<Button>().First(b => b.Text == "Take back")));
                Ui.Find<UserStepPanel>(form);
                Ui.Tap(Ui.All(form).First(c => c.Name == "_quitButton"), 1, 1);

                steal();
                // Answering Close ends the session and returns to the login screen.
                Ui.AnsweringModals(() => Ui.TapRow(Ui.Find<CustomListBox>(form), "Delivery"),
                    f => Ui.Click(Ui.All(f).OfType<Button>().First(b => b.Text == "Close")));
                Ui.Find<EnterView>(form);
            }
            finally { server.Stop(); }
        }
    }
}
