using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IPSwitch.Tests
{
    /// <summary>
    /// Runs an action on the test thread and closes every modal box it opens, so that no run waits
    /// for a person. Returns the texts of the message boxes, or the titles of other dialogs.
    /// </summary>
    static class Dialogs
    {
        public static List<string> Run(Action action, Action<Form> onDialog = null)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in ToList(Application.OpenForms))
                {
                    if (!f.Modal || !f.Visible)
                        continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text == null && onDialog != null && handled.Add(f))
                    {
                        // A dialog is handed over once, outside this tick, so that a box it opens is
                        // closed by a later tick; if it is still open after that, it is closed.
                        seen.Add(f.Text);
                        f.BeginInvoke((MethodInvoker)(() => onDialog(f)));
                        continue;
                    }
                    if (text != null)
                        seen.Add((string)text.GetValue(f));
                    else if (!handled.Contains(f))
                        seen.Add(f.Text);
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Lets the form's thread work (timers, Invoke from other threads) until the condition holds.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        static List<Form> ToList(FormCollection forms)
        {
            var list = new List<Form>();
            foreach (Form f in forms) list.Add(f);
            return list;
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Raise(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        public static void SetStatic(Type type, string name, object value)
        {
            type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }
    }
}
