/*
 * Test helpers that drive Windows Forms controls without real input. They find controls by walking
 * the control tree, call protected event methods by reflection, and feed keys to the focused
 * control. Modal forms are answered from a timer that keeps ticking inside the modal loop. Other
 * helpers start the local Flow server on a free port, log a new MainForm in, and reset settings to
 * the shipped defaults in memory. PersistentDictionary.Instance is shared static state, so a test
 * sets the values it needs before building views.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ElbeRix.Flow.Client.CE2.Services;

namespace ElbeRix.Flow.Client.CE2.Tests
{
    /// <summary>Drives the program's controls as a user would.</summary>
    static class Ui
    {
        public static T Find<T>(Control root, string name = null) where T : Control
        {
            // Returns the first match in depth-first order. First throws when nothing matches,
            // which fails the test.
            return All(root).OfType<T>().First(c => name == null || c.Name == name);
        }

        public static IEnumerable<Control> All(Control root)
        {
            // Depth-first with each parent before its children, so Find returns the outermost
            // match.
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var inner in All(c)) yield return inner;
            }
        }

        public static void Click(Control control)
        {
            // OnClick is protected. Calling it directly raises Click without any mouse input.
            Invoke(control, "OnClick", EventArgs.Empty);
        }

        public static void Type(Control control, string keys)
        {
            // Every character goes through OnKeyPress, Enter included, unlike Press.
            foreach (var key in keys) Invoke(control, "OnKeyPress", new KeyPressEventArgs(key));
        }

        /// <summary>
        /// Sends the keys to the control that holds the keyboard focus, as the window system
        /// does: Enter ('\r') as a key down, any other key as a typed character.
        /// </summary>
        public static void Press(string keys)
        {
            // The focused window is read from the non-public XplatUI type of the Windows Forms
            // assembly, reached by reflection.
            var getFocus = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("GetFocus", BindingFlags.Static | BindingFlags.NonPublic);
            foreach (var key in keys)
            {
                // Focus is read again for every key, since a key such as Enter can move it.
                var focused = Control.FromHandle((IntPtr)getFocus.Invoke(null, null));
                // Keys are dropped while no control has focus.
                if (focused == null) continue;
                var message = key == '\r' ? Message.Create(focused.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero) : Message.Create(focused.Handle, 0x102, (IntPtr)key, IntPtr.Zero);
                // PreProcessMessage gives the control and its parents a first chance at keys such
                // as Enter. The message reaches the window procedure only when that step does not
                // handle it.
                if (!focused.PreProcessMessage(ref message)) focused.WindowTarget.OnMessage(ref message);
            }
        }

        public static void Invoke(object target, string method, params object[] args)
        {
            // Takes the first public or non-public method with this name and argument count. A
            // method that throws surfaces as a TargetInvocationException, which ChannelRulesTests
            // unwraps.
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        /// <summary>Runs the action and closes each modal box it opens; returns the boxes' texts.</summary>
        public static List<string> ClosingModals(Action action)
        {
            var texts = new List<string>();
            AnsweringModals(action, form =>
            {
                // Private string fields are read too, so texts the form keeps outside its controls
                // are also collected.
                texts.AddRange(form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)).Where(t => t != null));
                texts.AddRange(All(form).Select(c => c.Text));
                form.Close();
            });
            return texts;
        }

        /// <summary>Runs the action; each modal form it opens is handed to the answer.</summary>
        public static void AnsweringModals(Action action, Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires while a ShowDialog
            // inside action runs its nested message loop.
            var timer = new Timer { Interval = 50 };
            var answered = new HashSet<Form>();
            timer.Tick += (s, e) =>
            {
                // answered.Add is true only the first time, so each modal form is handed to answer
                // once even if it stays open across ticks. ToList copies the selection first
                // because answering may close forms.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && answered.Add(f)).ToList())
                    answer(form);
            };
            timer.Start();
            // The timer stops even if the action throws, so later tests do not get stray answers.
            try { action(); } finally { timer.Stop(); }
        }

        public static void Tap(Control control, int x, int y)
        {
            // A tap is a left-button down and then up at the same point.
            Invoke(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            Invoke(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        /// <summary>Taps the list's row whose large text or header text is given.</summary>
        public static void TapRow(CE.CustomListBox list, string text)
        {
            // Row tops are summed from the heights of the rows above, and the tap lands at x 10, 2
            // pixels into the row. For example, rows 30 and 40 high put the third row's tap at y
            // 72.
            int top = 0;
            foreach (var item in list.Items)
            {
                if (RowText(item) == text) { Tap(list, 10, top + 2); return; }
                top += item.GetHeight(1);
            }
            // No row has the text.
            throw new ArgumentException("No row " + text);
        }

        public static string RowText(CE.IListBoxItem item)
        {
            var row = item as CE.Generic_Controls.ListBox.TwoRowListBoxItem;
            // A row that is not a TwoRowListBoxItem is treated as a header item, and any other
            // type fails the cast.
            return row != null ? row.LargeText : ((CE.Generic_Controls.ListBox.HeaderListBoxItem)item).Text;
        }

        /// <summary>A Flow server stand-in on a free port of this machine.</summary>
        public static global::FlowServer.FlowServer StartServer(out string address)
        {
            var port = FreePort();
            // The server reads its data from the data folder beside the test assembly.
            var server = new global::FlowServer.FlowServer(port, Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "data"));
            server.Start();
            address = "http://127.0.0.1:" + port;
            return server;
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port, which is released again at once.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            var port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>The program started and logged in as the user against the server.</summary>
        public static MainForm LoggedIn(string address, string userId)
        {
            var form = new MainForm();
            // The address goes into the shared settings before the login click.
            PersistentDictionary.Instance["address"] = address;
            var enter = Find<Views.EnterView>(form);
            enter.UserId = userId;
            // The click runs the login call in place, so after a successful call the returned form
            // already shows the menu.
            Click(Find<Button>(enter, "loginButton"));
            return form;
        }

        /// <summary>Settings from the shipped defaults, kept in memory.</summary>
        public static void FreshSettings()
        {
            // Replaces the shared settings with an in-memory store loaded from the defaults file,
            // so nothing is written to disk. Translations are reset as well.
            PersistentDictionary.Instance = new PersistentDictionary(new MemoryStorage(), DefaultsFile);
            Session.CeTranslationsContainer.Instance.Init(new Strings.Translations());
        }

        public static string DefaultsFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "settings.default"); }
        }
    }
}
