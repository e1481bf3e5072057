using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EPDMSGT.Tests
{
    /// <summary>
    /// Acts as the user while the program waits in a modal window: records and closes each message box
    /// (Mono's MessageBox is a form of its own) and hands each other window that opens to its handler.
    /// </summary>
    internal class Ui
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Dictionary<string, Action<Form>> handlers = new Dictionary<string, Action<Form>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();

        public Ui On(string formTypeName, Action<Form> handler)
        {
            handlers[formTypeName] = handler;
            return this;
        }

        /// <summary>
        /// Runs act and answers the windows it opens. A handler whose action opens a window in turn runs it
        /// through Run again: a timer does not tick again while its own tick is running.
        /// </summary>
        public void Run(Action act)
        {
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || seen.Contains(form))
                        continue;
                    string name = form.GetType().Name;
                    if (name == "MessageBoxForm")
                    {
                        seen.Add(form);
                        Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                    else if (handlers.ContainsKey(name))
                    {
                        seen.Add(form);
                        handlers[name](form);
                    }
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }
    }
}
