// Test helper: answers the modal windows the forms open, the way a user answers them. Message boxes:
// the text is recorded and Yes/OK is pressed. File dialogs: FileName is typed and Open/Save pressed.
// Folder dialogs: FolderName is picked and OK pressed. The project's own dialogs: handed, in the order
// they open, to the actions queued with Then. It works through a form timer, so it runs while a
// modal window's message loop runs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ElecTuShenCilent.Tests
{
    internal sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public string FileName;
        public string FolderName;
        private readonly Queue<Action<Form>> forms = new Queue<Action<Form>>();
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private Timer timer;

        /// <summary>Starts answering on the calling thread (a form timer ticks only in its own thread's loops).</summary>
        public void Start()
        {
            if (timer != null) return;
            timer = new Timer { Interval = 50 };
            timer.Tick += OnTick;
            timer.Start();
        }

        /// <summary>The next dialog of the project's own is driven by this action.</summary>
        public Dialogs Then(Action<Form> drive)
        {
            Start();
            forms.Enqueue(drive);
            return this;
        }

        public bool Saw(string messageStart)
        {
            return Messages.Any(m => m.StartsWith(messageStart));
        }

        private void OnTick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!f.Modal || !f.Visible || handled.Contains(f)) continue;
                handled.Add(f);
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)Field(f, "msgbox_text"));
                    MessageBoxButtons buttons = (MessageBoxButtons)Field(f, "msgbox_buttons");
                    f.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                }
                else if (f.GetType().Name == "DialogForm")
                {
                    f.BeginInvoke(new Action(() => AnswerCommonDialog(f)));
                }
                else
                {
                    Action<Form> drive = forms.Count > 0 ? forms.Dequeue() : (x => { Messages.Add("unexpected dialog " + x.Name); x.Close(); });
                    f.BeginInvoke(new Action(() =>
                    {
                        try { drive(f); }
                        catch (Exception ex) { Messages.Add("dialog action failed: " + ex); f.Close(); }
                    }));
                }
            }
        }

        private void AnswerCommonDialog(Form f)
        {
            Control tree = All(f).FirstOrDefault(c => c.GetType().Name == "FolderBrowserTreeView");
            if (tree != null)
            {
                ((FolderBrowserDialog)Field(tree, "parentDialog")).SelectedPath = FolderName;
                f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                return;
            }
            f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = FileName;
            f.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
        }

        /// <summary>Closes the dialog once the given message has been seen (a progress window).</summary>
        public Action<Form> CloseWhenSeen(string messageStart)
        {
            return f =>
            {
                Timer wait = new Timer { Interval = 100 };
                wait.Tick += (s, e) => { if (Saw(messageStart)) { wait.Stop(); f.Close(); } };
                wait.Start();
            };
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control k in All(c)) yield return k;
            }
        }

        public void Dispose()
        {
            if (timer == null) return;
            timer.Stop();
            timer.Dispose();
        }

        // ---- what a user does on a form

        public static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>Brings the button's tab page to the front, as a user does, then clicks the button.</summary>
        public static void Click(Control root, string buttonName)
        {
            Button button = Get<Button>(root, buttonName);
            for (Control c = button; c != null; c = c.Parent)
            {
                TabPage page = c as TabPage;
                if (page != null) ((TabControl)page.Parent).SelectedTab = page;
            }
            Application.DoEvents();
            if (!button.CanSelect)
            {
                throw new InvalidOperationException(buttonName + " cannot be clicked (enabled " + button.Enabled + ", visible " + button.Visible + ")");
            }
            button.PerformClick();
        }

        /// <summary>Clicks the cell (a grid's button column raises its content click).</summary>
        public static void ClickCell(DataGridView dgv, int row, int column)
        {
            dgv.CurrentCell = dgv.Rows[row].Cells[column];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(dgv, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        /// <summary>The index of the first grid row whose bound column has the value, or -1.</summary>
        public static int RowOf(DataGridView dgv, string column, string value)
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                DataRowView row = dgv.Rows[i].DataBoundItem as DataRowView;
                if (row != null && row.Row[column].ToString() == value) return i;
            }
            return -1;
        }

        public static void Select(DataGridView dgv, int row)
        {
            dgv.CurrentCell = dgv.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            dgv.Rows[row].Selected = true;
        }
    }
}
