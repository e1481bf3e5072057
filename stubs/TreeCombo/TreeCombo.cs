// Stand-in for UtilityLibrary.Combos.TreeCombo, an outside WinForms control: a text box with a
// drop-down button that opens a tree view; picking a node puts its text in the box. Only the
// members ElecTuShenCilent's sub-project forms call are here (Text, TreeDropDown, TreeImageList, DropDownHeigth).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UtilityLibrary.Combos
{
    public class TreeCombo : UserControl
    {
        private readonly TextBox m_text = new TextBox();
        private readonly Button m_button = new Button();
        private readonly TreeView m_tree = new TreeView();
        private readonly ToolStripDropDown m_dropDown = new ToolStripDropDown();

        public TreeCombo()
        {
            m_button.Text = "▼";
            m_button.Width = 18;
            m_button.Dock = DockStyle.Right;
            m_button.Click += (s, e) => ShowDropDown();
            m_text.Dock = DockStyle.Fill;
            Controls.Add(m_text);
            Controls.Add(m_button);
            Height = m_text.PreferredHeight;
            m_tree.AfterSelect += (s, e) => { m_text.Text = e.Node.Text; m_dropDown.Close(); };
            m_dropDown.Items.Add(new ToolStripControlHost(m_tree) { AutoSize = false });
        }

        /// <summary>The tree shown in the drop-down.</summary>
        public TreeView TreeDropDown { get { return m_tree; } }

        public ImageList TreeImageList
        {
            get { return m_tree.ImageList; }
            set { m_tree.ImageList = value; }
        }

        public int DropDownHeigth { get; set; } = 200;

        public override string Text
        {
            get { return m_text.Text; }
            set { m_text.Text = value; }
        }

        private void ShowDropDown()
        {
            m_dropDown.Items[0].Size = new Size(Width, DropDownHeigth);
            m_dropDown.Show(this, new Point(0, Height));
        }
    }
}
