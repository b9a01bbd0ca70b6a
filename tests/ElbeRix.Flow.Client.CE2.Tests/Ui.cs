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
            return All(root).OfType<T>().First(c => name == null || c.Name == name);
        }

        public static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var inner in All(c)) yield return inner;
            }
        }

        public static void Click(Control control)
        {
            Invoke(control, "OnClick", EventArgs.Empty);
        }

        public static void Type(Control control, string keys)
        {
            foreach (var key in keys) Invoke(control, "OnKeyPress", new KeyPressEventArgs(key));
        }

        public static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        /// <summary>Runs the action and closes each modal box it opens; returns the boxes' texts.</summary>
        public static List<string> ClosingModals(Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    texts.AddRange(form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)).Where(t => t != null));
                    texts.AddRange(All(form).Select(c => c.Text));
                    form.Close();
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); }
            return texts;
        }

        /// <summary>Settings from the shipped defaults, kept in memory.</summary>
        public static void FreshSettings()
        {
            PersistentDictionary.Instance = new PersistentDictionary(new MemoryStorage(), DefaultsFile);
            Session.CeTranslationsContainer.Instance.Init(new Strings.Translations());
        }

        public static string DefaultsFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(Ui).Assembly.Location), "settings.default"); }
        }
    }
}
