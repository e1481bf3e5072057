// Stand-in for the outside control library BarTender: GroupPaneBar, a bar of collapsible group
// panes stacked from the top, and GroupPane, one captioned pane. Called members only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BarTender
{
    public class GroupPaneBar : Panel, ISupportInitialize
    {
        public int MinimumExpandedHeight { get; set; }
        public Color HeaderColor1 { get; set; } = SystemColors.ButtonFace;
        public Color HeaderColor2 { get; set; } = SystemColors.AppWorkspace;

        /// <summary>Adds a pane under the ones already there, with content below its caption.</summary>
        public GroupPane Add(Control content, string caption, Image image, bool expanded)
        {
            GroupPane pane = new GroupPane(this, content, caption, image, expanded);
            Controls.Add(pane);
            // Docked-top controls stack from the last in the collection: the newest goes first in it.
            pane.BringToFront();
            return pane;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupPane : Panel
    {
        private readonly GroupPaneBar m_bar;
        private readonly Control m_content;
        private readonly int m_contentHeight;
        private readonly Label m_header = new Label();

        internal GroupPane(GroupPaneBar bar, Control content, string caption, Image image, bool expanded)
        {
            m_bar = bar;
            m_content = content;
            m_contentHeight = content.Height;
            Text = caption;
            Dock = DockStyle.Top;
            m_header.Text = caption;
            m_header.Image = image;
            m_header.ImageAlign = ContentAlignment.MiddleLeft;
            m_header.TextAlign = ContentAlignment.MiddleCenter;
            m_header.Dock = DockStyle.Top;
            m_header.Height = 26;
            m_header.BackColor = bar.HeaderColor1;
            m_header.Click += delegate { Expanded = !Expanded; };
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            Controls.Add(m_header);
            Expanded = expanded;
        }

        private bool Expanded
        {
            get { return m_content.Visible; }
            set
            {
                m_content.Visible = value;
                m_header.BackColor = value ? m_bar.HeaderColor1 : m_bar.HeaderColor2;
                Height = m_header.Height + (value ? Math.Max(m_contentHeight, m_bar.MinimumExpandedHeight) : 0);
            }
        }
    }
}
