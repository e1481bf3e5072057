// Test helper: answers the dialogs a page opens (its own dialogs, message boxes, file dialogs) while the
// page's code waits in ShowDialog, by polling the open forms from a WinForms timer on the test's thread; and hosts a page as the program does.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IxvaNix.Tests
{
    sealed class Ui : IDisposable
    {
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 50 };
        /// <summary>Texts of the message boxes that were answered.</summary>
        public readonly List<string> Messages = new List<string>();

        public Ui()
        {
            timer.Tick += delegate { Poll(); };
            timer.Start();
        }

        private Ui Add(Func<Form, bool> match, Action<Form> answer)
        {
            answers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, answer));
            return this;
        }

        /// <summary>The next dialog of type T gets this answer (dialogs are answered in order).</summary>
        public Ui Then<T>(Action<T> answer) where T : Form
        {
            return Add(f => f is T, f => answer((T)f));
        }

        /// <summary>The next message box is answered with the given result.</summary>
        public Ui Message(DialogResult result)
        {
            return Add(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = result;
            });
        }

        /// <summary>The next file dialog opens these files.</summary>
        public Ui Files(params string[] files)
        {
            return Add(f => Owner(f) is FileDialog, f =>
            {
                FileDialog dialog = (FileDialog)Owner(f);
                Field<ComboBox>(dialog, "fileNameComboBox").Text = files.Length == 1 ? files[0] : "\"" + string.Join("\" \"", files) + "\"";
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }

        /// <summary>The common dialog (e.g. a file dialog) a Mono dialog window belongs to.</summary>
        private static object Owner(Form f)
        {
            FieldInfo field = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? null : field.GetValue(f);
        }

        public bool Done { get { return answers.Count == 0; } }

        /// <summary>Answers a shown modal dialog that matches the next answer; the answer runs from the dialog's message loop.</summary>
        private void Poll()
        {
            if (answers.Count == 0) return;
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            foreach (Form form in forms)
            {
                if (seen.Contains(form) || !form.Visible || !form.Modal || !form.IsHandleCreated || !answers.Peek().Key(form)) continue;
                seen.Add(form);
                // A dialog that was closed can be shown again (Mono keeps one window per file dialog) and is answered anew.
                EventHandler hidden = null;
                hidden = delegate { if (!form.Visible) { seen.Remove(form); form.VisibleChanged -= hidden; } };
                form.VisibleChanged += hidden;
                Action<Form> answer = answers.Dequeue().Value;
                form.BeginInvoke((MethodInvoker)delegate { answer(form); });
                return;
            }
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void Click(object owner, string name)
        {
            object item = Field<object>(owner, name);
            if (item is ToolStripButton) ((ToolStripButton)item).PerformClick();
            else ((Button)item).PerformClick();
        }

        /// <summary>Pumps until every answer has been given (or fails after about ten seconds).</summary>
        public void Wait()
        {
            for (int i = 0; i < 100 && !Done; i++) Pump();
            Assert.True(Done, "a dialog the test expected was not shown");
        }

        /// <summary>Shows a page inside a window, as the main window's content panel and the project page do.</summary>
        public static Form Host(Form page)
        {
            Form host = new Form { ClientSize = new Size(1000, 650) };
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            page.Visible = true;
            host.Controls.Add(page);
            host.Show();
            Pump();
            return host;
        }

        public static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
