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
        private readonly TextBox txtKeyWord = new TextBox { Width = 200, Location = new Point(80, 8), Name = "txtKeyWord" };

        public DrawingList()
        {
            Name = "DrawingList";
            Text = "图纸查询";
            view = new DataView(Project.Instance.CurrPrjData.GetUploadDataTable(true));
            DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill, DataSource = view, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White, Name = "dgvDrawing"
            };
            Panel top = new Panel { Dock = DockStyle.Top, Height = 36 };
            top.Controls.Add(new Label { Text = "图名/图号：", Location = new Point(8, 11), AutoSize = true });
            top.Controls.Add(txtKeyWord);
            Button btnQuery = new Button { Text = "查询", Location = new Point(290, 7), Name = "btnQuery" };
            btnQuery.Click += delegate { Query(); };
            top.Controls.Add(btnQuery);
            Controls.Add(grid);
            Controls.Add(top);
        }

        private void Query()
        {
            string key = txtKeyWord.Text.Trim().Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            view.RowFilter = key == string.Empty ? string.Empty : "FileName like '%" + key + "%' or FileCode like '%" + key + "%'";
        }
    }
}
