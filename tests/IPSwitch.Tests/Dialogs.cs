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
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(ToList(Application.OpenForms)))
                {
                    if (!f.Modal || !f.Visible)
                        continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    if (onDialog != null && text == null)
                        onDialog(f);
                    else
                        f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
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
    }
}
