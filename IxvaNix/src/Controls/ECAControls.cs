/*
 * Provides WinForms controls that bind to ADO.NET data. The text box and the combo box read one
 * column of a DataRow into the control, check it, and write it back. Each step first passes
 * ECAControlHelper.HasField, so a null row, an empty field name, a deleted row or a missing column
 * is skipped without an error. ECADataGridView rebinds a child BindingSource whenever the parent's
 * current row moves. ECAListView rebuilds its items from a DataTable or DataView each time
 * DataSource is set. MoveDgvr only reports Up or Down through RowMove and leaves the actual move
 * to its subscriber.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IxvaNix
{
    /// <summary>
    /// 数据绑定输入控件：BaseForm 在加载时绑定、确定时校验并写回当前行
    /// </summary>
    public interface IECAControl
    {
        void BindData(DataRow row);
        /// <summary>
        /// Counterpart of BindData: it puts the control's current value back into the same column
        /// of row.
        /// </summary>
        void WriteBackData(DataRow row);
        /// <summary>必填而为空时提示并返回 true</summary>
        bool ValidateIsNull();
    }

    /// <summary>按数据源显示数据的控件</summary>
    public interface IECADataControl
    {
    }

    /// <summary>绑定到数据行的树节点</summary>
    public interface IECATreeDataItem
    {
    }

    /// <summary>
    /// 绑定到数据行中名为 DataFieldName 的列的文本框
    /// </summary>
    public class ECATextBox : TextBox, IECAControl
    {
        /// <summary>
        /// Column name in the bound row. When it is null or empty, BindData and WriteBackData do
        /// nothing, and the warning falls back to it when DataFieldDisplayName is null.
        /// </summary>
        public string DataFieldName { get; set; }
        public string DataFieldDisplayName { get; set; }
        /// <summary>
        /// When false, ValidateIsNull always returns false, so the box is never a required field.
        /// </summary>
        public bool ValidatorEnabled { get; set; }

        /// <summary>
        /// A DBNull value becomes an empty string through ToString. If the row lacks the column,
        /// the current text is left as it is.
        /// </summary>
        public void BindData(DataRow row)
        {
            if (ECAControlHelper.HasField(row, DataFieldName))
                this.Text = row[DataFieldName].ToString();
        }

        /// <summary>
        /// Stores the text unchanged, so an empty box writes an empty string and not DBNull.
        /// </summary>
        public void WriteBackData(DataRow row)
        {
            if (ECAControlHelper.HasField(row, DataFieldName))
                row[DataFieldName] = this.Text;
        }

        /// <summary>
        /// Whitespace-only text counts as empty: "  " trims to length 0. A shown, enabled box
        /// holding only spaces therefore warns, takes focus and returns true, so the caller can
        /// stop.
        /// </summary>
        public bool ValidateIsNull()
        {
            // A hidden box cannot be filled in by the user, so only shown boxes are checked.
            if (!ValidatorEnabled || !Visible || this.Text.Trim().Length > 0)
                return false;
            // FindForm makes the warning modal to the form that contains the box.
            MessageBox.Show(this.FindForm(), (DataFieldDisplayName ?? DataFieldName) + "不能为空！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.Focus();
            return true;
        }
    }

    /// <summary>
    /// 绑定到数据行中名为 DataFieldName 的列的下拉框（按显示文本选择）
    /// </summary>
    public class RENTEVIAComboBox : ComboBox, IECAControl
    {
        public string DataFieldName { get; set; }
        public string DataFieldDisplayName { get; set; }

        /// <summary>
        /// Selects the item whose display text equals the stored value exactly, ignoring case as
        /// FindStringExact does. When nothing matches, index is -1 and the current selection is
        /// kept.
        /// </summary>
        public void BindData(DataRow row)
        {
            if (!ECAControlHelper.HasField(row, DataFieldName))
                return;
            int index = this.FindStringExact(row[DataFieldName].ToString());
            if (index >= 0)
                this.SelectedIndex = index;
        }

        /// <summary>
        /// Writes the displayed text rather than SelectedValue, which matches how BindData selects
        /// by text.
        /// </summary>
        public void WriteBackData(DataRow row)
        {
            if (ECAControlHelper.HasField(row, DataFieldName))
                row[DataFieldName] = this.Text;
        }

        /// <summary>
        /// Never reports an empty value, so a combo box is never treated as required.
        /// </summary>
        public bool ValidateIsNull()
        {
            return false;
        }
    }

    /// <summary>
    /// HasField is the guard before every read and write. Reading the current values of a Deleted
    /// row would throw, so deleted rows are excluded along with null rows, empty names and absent
    /// columns.
    /// </summary>
    static class ECAControlHelper
    {
        public static bool HasField(DataRow row, string field)
        {
            return row != null && !string.IsNullOrEmpty(field) && row.RowState != DataRowState.Deleted && row.Table.Columns.Contains(field);
        }
    }

    public class ECADataGridView : DataGridView, IECADataControl
    {
        /// <summary>
        /// The child BindingSource whose parent's CurrentChanged has already been subscribed.
        /// Comparing against it keeps a repeated assignment of the same source from adding the
        /// handler twice.
        /// </summary>
        private BindingSource childSource;

        /// <summary>
        /// A grid bound to a child list (a BindingSource over a parent BindingSource and a relation) follows the
        /// parent's current row: the child list is resolved again, from its first row, whenever the parent's current row changes.
        /// Mono's BindingSource resolves it once only; while the parent has no rows it resolves it to a placeholder
        /// list of the relation's IBindingList, and the grid makes its columns from that list's properties
        /// (AllowEdit, AllowNew …). When the rows' list replaces the placeholder, the grid is bound again, so that
        /// its columns are the rows' columns.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            BindingSource source = this.DataSource as BindingSource;
            BindingSource parent = source == null ? null : source.DataSource as BindingSource;
            // A source counts as a child list only when its own DataSource is another
            // BindingSource and it names a DataMember. Plain bindings go straight to the base.
            if (parent != null && source != childSource && !string.IsNullOrEmpty(source.DataMember))
            {
                childSource = source;
                parent.CurrentChanged += new EventHandler(parent_CurrentChanged);
            }
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Forces the child list to be resolved again for the parent's new current row. Clearing
        /// DataMember silently and then restoring it with events on makes the source read the
        /// relation anew and raise one change notification.
        /// </summary>
        private void parent_CurrentChanged(object sender, EventArgs e)
        {
            // Recorded before the list is resolved again: a list that is not a DataView at this
            // point is the placeholder.
            bool placeholder = !(childSource.List is DataView);
            string member = childSource.DataMember;
            childSource.Position = 0;
            childSource.RaiseListChangedEvents = false;
            childSource.DataMember = string.Empty;
            childSource.RaiseListChangedEvents = true;
            childSource.DataMember = member;
            // The grid is rebound only on the step from placeholder to real rows, and only while
            // it still shows this source. Clearing DataSource first makes the second assignment a
            // real change.
            if (placeholder && childSource.List is DataView && this.DataSource == childSource)
            {
                this.DataSource = null;
                this.DataSource = childSource;
            }
        }

        /// <summary>清空表格：有数据源时解除绑定，否则删除所有行</summary>
        public void RemoveAllRows()
        {
            // Rows.Clear throws on a bound grid, so a bound grid is emptied by unbinding it. The
            // underlying table keeps its rows.
            if (this.DataSource != null)
                this.DataSource = null;
            else
                this.Rows.Clear();
        }
    }

    public class ECAColumnHeader : ColumnHeader
    {
        /// <summary>显示的数据列名；"AutoSerialNum" 显示行号</summary>
        public string DataPropertyName { get; set; }
    }

    /// <summary>
    /// Keeps the DataRowView an item was built from, so a selected item leads back to its row.
    /// </summary>
    public class ECAListViewItem : ListViewItem
    {
        public DataRowView DataBoundItem { get; set; }
    }

    /// <summary>
    /// 按数据源（DataTable 或 DataView）逐行生成列表项，子项以列的 DataPropertyName 命名
    /// </summary>
    public class ECAListView : ListView, IECADataControl
    {
        private object dataSource;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                // The object is stored and returned exactly as set. Only a DataTable (through its
                // DefaultView) or a DataView produces items; any other value just empties the
                // list.
                dataSource = value;
                DataView view = value is DataTable ? ((DataTable)value).DefaultView : value as DataView;
                // BeginUpdate and EndUpdate around the rebuild keep the list from repainting for
                // every item.
                this.BeginUpdate();
                this.Items.Clear();
                if (view != null)
                {
                    // Counts in view order, so a sorted or filtered view numbers its visible rows
                    // 1, 2, 3 … .
                    int serialNum = 0;
                    foreach (DataRowView drv in view)
                    {
                        serialNum++;
                        ECAListViewItem item = new ECAListViewItem();
                        item.DataBoundItem = drv;
                        for (int i = 0; i < this.Columns.Count; i++)
                        {
                            ECAColumnHeader header = this.Columns[i] as ECAColumnHeader;
                            // A plain ColumnHeader falls back to its Name. Example: with headers
                            // [AutoSerialNum, PrjName] over a table that has PrjName, the first
                            // row gives item text "1" and one subitem holding that row's PrjName.
                            string name = header == null ? this.Columns[i].Name : header.DataPropertyName;
                            string text = string.Empty;
                            if (name == "AutoSerialNum")
                                text = serialNum.ToString();
                            else if (!string.IsNullOrEmpty(name) && view.Table.Columns.Contains(name))
                                text = drv[name].ToString();
                            // Column 0 is the item's own text, which is already SubItems[0]. Later
                            // columns are appended, and empty cells are added too, so SubItems[i]
                            // always exists here.
                            if (i == 0)
                                item.Text = text;
                            else
                                item.SubItems.Add(text);
                            // Naming each subitem lets a cell be found by its column name.
                            item.SubItems[i].Name = name;
                        }
                        this.Items.Add(item);
                    }
                }
                this.EndUpdate();
            }
        }
    }

    public enum RowMoveAction
    {
        Up,
        Down
    }

    public class RowMoveEventArgs : EventArgs
    {
        public RowMoveEventArgs(RowMoveAction action)
        {
            Action = action;
        }

        public RowMoveAction Action { get; private set; }
    }

    /// <summary>
    /// 上移 / 下移按钮
    /// </summary>
    public class MoveDgvr : UserControl
    {
        public delegate void RowMoveEventHandler(object sender, RowMoveEventArgs e);

        /// <summary>
        /// Raised with the clicked direction. The control moves no rows itself.
        /// </summary>
        public event RowMoveEventHandler RowMove;

        public MoveDgvr()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.AutoSize = true;
            panel.Dock = DockStyle.Fill;
            panel.WrapContents = false;
            panel.Controls.Add(CreateButton("上移", RowMoveAction.Up));
            panel.Controls.Add(CreateButton("下移", RowMoveAction.Down));
            this.Controls.Add(panel);
        }

        private Button CreateButton(string text, RowMoveAction action)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Margin = new Padding(1);
            // The direction travels in Tag, so one click handler serves both buttons.
            button.Tag = action;
            button.Click += new EventHandler(button_Click);
            return button;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // With no subscriber, a click does nothing.
            if (RowMove != null)
                RowMove(this, new RowMoveEventArgs((RowMoveAction)((Button)sender).Tag));
        }
    }
}
