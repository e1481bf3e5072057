/*
 * Small shared helpers: an enum of toolbar functions, a holder for multi-selected sub-projects,
 * SQLite queries, zip extraction, registry icon lookup, and list, grid and list-view utilities.
 * Every helper is stateless except two: SQLiteHelper, whose normalized connection string must be
 * set before ExecuteDataSet is called, and GlobalValue's static dictionary, which lasts for the
 * whole process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IxvaNix
{
    /// <summary>
    /// 窗体类型
    /// </summary>
    public enum FormType
    {
        ProjectEdit
    }

    /// <summary>
    /// 上报工具主窗口显示的功能：按钮名为 "tsb" + 名称
    /// </summary>
    [Flags]
    public enum RequiredFunc
    {
        /// <summary>
        /// Each value is a power of two so functions can be combined with |; for example,
        /// FindProject | UploadData is 17.
        /// </summary>
        FindProject = 1,
        BuildCatalog = 2,
        AddDrawing = 4,
        AddMaterial = 8,
        UploadData = 16,
        DrawingList = 32
    }

    static class GlobalValue
    {
        /// <summary>一次选中的多个单体：键为单体 GUID，值为单体名称</summary>
        public static Dictionary<string, string> MultipleSubPrjNameAndGuid = new Dictionary<string, string>();
    }

    /// <summary>
    /// 本地 SQLite 数据库访问
    /// </summary>
    static class SQLiteHelper
    {
        /// <summary>
        /// Holds only the normalized string; the setter never stores the raw value.
        /// </summary>
        private static string connectionString;

        /// <summary>
        /// 连接字符串；其中的 Password 项不用（普通 SQLite 文件不加密），路径中的 \ 在非 Windows 上换成 /
        /// </summary>
        public static string ConnectionString
        {
            get { return connectionString; }
            set
            {
                // The builder parses the value, so a malformed connection string throws here
                // rather than at query time.
                SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder(value);
                builder.Remove("Password");
                // For example, Data Source=data\prj.db is stored as data/prj.db on Linux or macOS.
                if (Path.DirectorySeparatorChar == '/')
                    builder.DataSource = builder.DataSource.Replace('\\', '/');
                connectionString = builder.ConnectionString;
            }
        }

        /// <summary>执行一条或以分号分隔的多条查询，每条查询得到一个表</summary>
        public static DataSet ExecuteDataSet(string sql)
        {
            DataSet ds = new DataSet();
            using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, conn))
            {
                // Fill opens and closes the connection itself. Each statement's result set becomes
                // Table, Table1 and so on, in order.
                adapter.Fill(ds);
            }
            return ds;
        }
    }

    static class Zip
    {
        /// <summary>解压到 targetDir；包不设密码（数据包的加密在外层）</summary>
        public static void UnZip(string zipFile, string targetDir, string password, bool overWrite)
        {
            using (ZipArchive zip = ZipFile.OpenRead(zipFile))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    // Backslashes in entry names become / before combining, so archives written
                    // with Windows separators still unpack into subfolders.
                    string path = Path.Combine(targetDir, entry.FullName.Replace('\\', '/'));
                    // Entries ending in / are folder records: the folder is created and nothing is
                    // extracted.
                    if (entry.FullName.EndsWith("/"))
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    // Parent folders are created first because ExtractToFile does not create them.
                    // With overWrite false, an existing file raises IOException.
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, overWrite);
                }
            }
        }
    }

    /// <summary>
    /// 系统中登记的文件类型图标
    /// </summary>
    static class RegisteredFileType
    {
        /// <summary>扩展名 → 图标位置（"文件,序号"）</summary>
        public static Hashtable GetFileTypeAndIcon()
        {
            Hashtable result = new Hashtable();
            foreach (string name in Registry.ClassesRoot.GetSubKeyNames())
            {
                if (!name.StartsWith("."))
                    continue;
                using (RegistryKey extKey = Registry.ClassesRoot.OpenSubKey(name))
                {
                    // Only subkeys starting with "." are extensions. Each one's default value
                    // names a file type, and that type's DefaultIcon default value is the icon
                    // location, for example .txt → txtfile → txtfile\DefaultIcon. Extensions
                    // without a type or icon are left out.
                    string type = extKey == null ? null : extKey.GetValue("") as string;
                    if (string.IsNullOrEmpty(type))
                        continue;
                    using (RegistryKey iconKey = Registry.ClassesRoot.OpenSubKey(type + "\\DefaultIcon"))
                    {
                        string icon = iconKey == null ? null : iconKey.GetValue("") as string;
                        if (!string.IsNullOrEmpty(icon))
                            result[name] = icon;
                    }
                }
            }
            return result;
        }

        public static Icon ExtractIconFromFile(string iconLocation)
        {
            // Keeps the part before the first comma and strips the surrounding quotes, so
            // "\"app.exe\",-2" gives app.exe. The index is dropped, so the result is the file's
            // associated icon.
            string file = iconLocation.Split(',')[0].Trim('"');
            return Icon.ExtractAssociatedIcon(file);
        }
    }

    static class ListBoxHelper
    {
        /// <summary>从列表框中移去选中的项（绑定数据源的列表框重新绑定其余的项）</summary>
        public static void RemoveListBoxItems(ListBox.SelectedObjectCollection selectedItems, ListBox listBox)
        {
            // The kept items are gathered into a separate list first; the box is refilled only
            // after the enumeration ends.
            ArrayList kept = new ArrayList();
            foreach (object item in listBox.Items)
            {
                if (!selectedItems.Contains(item))
                    kept.Add(item);
            }
            // Items cannot be changed on a data-bound list, so a bound list is rebound to the kept
            // items instead. DisplayMember and ValueMember are saved beforehand and set again
            // after the DataSource change.
            if (listBox.DataSource == null)
            {
                listBox.Items.Clear();
                listBox.Items.AddRange(kept.ToArray());
                return;
            }
            string displayMember = listBox.DisplayMember;
            string valueMember = listBox.ValueMember;
            listBox.DataSource = kept;
            listBox.DisplayMember = displayMember;
            listBox.ValueMember = valueMember;
        }
    }

    static class DataGridViewHelper
    {
        /// <summary>
        /// 把表格中选中的行上移或下移一行（交换两行的内容），并保持选中
        /// </summary>
        public static void DataRowMove(DataGridView dgv, DataTable table, RowMoveAction action)
        {
            if (dgv.SelectedRows.Count == 0)
                return;
            // Only the first selected row moves. Nothing happens at either edge; for example, Up
            // on index 0 gives a target of -1 and returns.
            int index = dgv.SelectedRows[0].Index;
            int target = action == RowMoveAction.Up ? index - 1 : index + 1;
            if (target < 0 || target >= dgv.Rows.Count)
                return;
            DataRow row = ((DataRowView)dgv.Rows[index].DataBoundItem).Row;
            DataRow other = ((DataRowView)dgv.Rows[target].DataBoundItem).Row;
            // The two rows swap their values, not their positions, so the table's row order stays
            // the same and only the contents trade places.
            object[] values = row.ItemArray;
            row.ItemArray = other.ItemArray;
            other.ItemArray = values;
            dgv.ClearSelection();
            dgv.Rows[target].Selected = true;
            // The current cell follows the moved row and keeps the same column, or column 0 when
            // no cell was current.
            dgv.CurrentCell = dgv.Rows[target].Cells[dgv.CurrentCell == null ? 0 : dgv.CurrentCell.ColumnIndex];
        }
    }
}

namespace RENTEVIAUtility.Commen
{
    /// <summary>
    /// 按一列的文本排序列表项
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; }
        public SortOrder Order { get; set; }

        public int Compare(object x, object y)
        {
            // SortOrder.None treats every pair as equal.
            if (Order == SortOrder.None)
                return 0;
            // Text is compared using the current culture, and descending order simply negates the
            // result. A column beyond an item's subitems counts as empty text, so such items come
            // first in ascending order.
            int result = string.Compare(SubItemText((ListViewItem)x), SubItemText((ListViewItem)y), StringComparison.CurrentCulture);
            return Order == SortOrder.Ascending ? result : -result;
        }

        private string SubItemText(ListViewItem item)
        {
            return SortColumn < item.SubItems.Count ? item.SubItems[SortColumn].Text : string.Empty;
        }
    }

    public static class ListViewHelper
    {
        /// <summary>点击列头按该列排序，再次点击同一列时反向</summary>
        public static void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView listView = (ListView)sender;
            ListViewColumnSorter sorter = listView.ListViewItemSorter as ListViewColumnSorter;
            // Does nothing unless the ListView's ListViewItemSorter is already a
            // ListViewColumnSorter.
            if (sorter == null)
                return;
            // Clicking the same column while it is ascending switches to descending; any other
            // click starts ascending. For example, clicking column 2 twice sorts it ascending,
            // then descending.
            if (sorter.SortColumn == e.Column && sorter.Order == SortOrder.Ascending)
                sorter.Order = SortOrder.Descending;
            else
                sorter.Order = SortOrder.Ascending;
            sorter.SortColumn = e.Column;
            listView.Sort();
        }
    }
}
