/*
 * Shows the project's upload table, from GetUploadDataTable(true), in a read-only grid through a
 * DataView, with a keyword box that filters by drawing name or number. The query button only
 * rewrites the view's RowFilter, so the table behind it is never reloaded or changed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaNix
{
    /// <summary>
    /// 图纸查询：项目各审查阶段的图纸，可按图名或图号检索
    /// </summary>
    internal class DrawingList : BaseForm
    {
        private readonly DataView view;
        private readonly TextBox txtKeyWord = new TextBox();

        public DrawingList()
        {
            Name = "DrawingList";
            Text = "图纸查询";
            view = new DataView(Project.Instance.CurrPrjData.GetUploadDataTable(true));
            DataGridView grid = DialogBase.NewGrid(view, true);
            grid.Name = "dgvDrawing";
            Panel top = new Panel();
            top.Dock = DockStyle.Top;
            top.Height = 36;
            Label label = new Label();
            label.Text = "图名/图号：";
            label.Location = new Point(8, 11);
            label.AutoSize = true;
            top.Controls.Add(label);
            txtKeyWord.Width = 200;
            txtKeyWord.Location = new Point(80, 8);
            txtKeyWord.Name = "txtKeyWord";
            top.Controls.Add(txtKeyWord);
            Button btnQuery = new Button();
            btnQuery.Text = "查询";
            btnQuery.Location = new Point(290, 7);
            btnQuery.Name = "btnQuery";
            btnQuery.Click += new EventHandler(btnQuery_Click);
            top.Controls.Add(btnQuery);
            Controls.Add(grid);
            Controls.Add(top);
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Escapes the key for a DataView LIKE: ' is doubled, and [, * and % are wrapped in
            // brackets so they match literally. For example, A*1 becomes A[*]1, giving FileName
            // like '%A[*]1%'. An empty key clears the filter and shows every row.
            string key = txtKeyWord.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            view.RowFilter = key == string.Empty ? string.Empty : "FileName like '%" + key + "%' or FileCode like '%" + key + "%'";
        }
    }
}
