/*
 * Adds, edits and deletes the rows of a DataGridView that is bound through a BindingSource.
 * OperateForm chooses both the editing form and the ProjectDataSubmit call that sends changes to
 * the server. A new row is added to its table before the form opens, so a cancelled add has to
 * delete it again. A delete first copies the rows to a separate table, so listeners can still read
 * their values after Delete. The events let callers fill defaults (AfterItemCreated), veto a
 * delete (BeforeItemsDeleted) and react once the submit has succeeded (AfterItemsDeleted).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace IxvaNix
{
    /// <summary>
    /// 编辑数据行所用的窗口
    /// </summary>
    public enum OperateForm
    {
        AddSingleSpecForm,
        AddSingleSubPrjForm,
        AddDrawingForm
    }

    public delegate void ItemAddedEventHandler(object sender, ItemAddedOperateEventArgs e);

    public delegate void ItemsDeletedEventHandler(object sender, ItemsDeletedOperateEventArgs e);

    public class ItemAddedOperateEventArgs : EventArgs
    {
        public ItemAddedOperateEventArgs(DataRow newRow)
        {
            NewRow = newRow;
        }

        public DataRow NewRow { get; private set; }
    }

    /// <summary>
    /// Deriving from CancelEventArgs lets a BeforeItemsDeleted handler set Cancel. The same
    /// instance is then passed on to AfterItemsDeleted.
    /// </summary>
    public class ItemsDeletedOperateEventArgs : CancelEventArgs
    {
        public ItemsDeletedOperateEventArgs(DataTable dtblDelete)
        {
            DtblDelete = dtblDelete;
        }

        /// <summary>被删除行的副本（删除后仍可读取）</summary>
        public DataTable DtblDelete { get; private set; }
    }

    /// <summary>
    /// 表格数据的添加、修改、删除：行经表格的 BindingSource 建立，在 OperateForm 指定的窗口中编辑，
    /// 确定后提交到服务器
    /// </summary>
    public abstract class ECADataOperate<T> where T : DataGridView
    {
        /// <summary>
        /// Chooses both the form in CreateForm and the call in Submit; in both switches the default
        /// branch covers AddDrawingForm.
        /// </summary>
        private readonly OperateForm operateForm;

        protected ECADataOperate(T dataControl, OperateForm operateForm)
        {
            DataControl = dataControl;
            this.operateForm = operateForm;
        }

        public T DataControl { get; private set; }

        public event ItemAddedEventHandler AfterItemCreated;
        public event ItemsDeletedEventHandler BeforeItemsDeleted;
        public event ItemsDeletedEventHandler AfterItemsDeleted;

        /// <summary>
        /// The grid must be bound to a BindingSource before any operation, or this cast throws.
        /// </summary>
        private BindingSource Source
        {
            get { return (BindingSource)DataControl.DataSource; }
        }

        /// <summary>新建一行（表格经关系绑定时带上父行的关联值），编号并通知 AfterItemCreated</summary>
        public DataRow CreateNewRow()
        {
            // If the grid is bound through a parent BindingSource and DataMember names a child
            // relation of the parent row's table, the row is created in the relation's child
            // table. Otherwise it comes from the source's DataView table or, failing that, from
            // the DataSet table named by DataMember.
            BindingSource parent = Source.DataSource as BindingSource;
            DataRowView parentRow = parent == null ? null : parent.Current as DataRowView;
            DataRelation relation = parentRow != null && parentRow.Row.Table.ChildRelations.Contains(Source.DataMember) ? parentRow.Row.Table.ChildRelations[Source.DataMember] : null;
            // In the last case the source's DataSource must be a DataSet.
            DataTable table = relation != null ? relation.ChildTable : Source.List is DataView ? ((DataView)Source.List).Table : ((DataSet)Source.DataSource).Tables[Source.DataMember];
            DataRow row = table.NewRow();
            if (relation != null)
            {
                // Key columns pair by position: ChildColumns[0] takes the parent row's value of
                // ParentColumns[0], and so on. The new row therefore shows under the current
                // parent.
                for (int i = 0; i < relation.ChildColumns.Length; i++)
                    row[relation.ChildColumns[i]] = parentRow[relation.ParentColumns[i].ColumnName];
            }
            // row_guid later names the row's server file (see ECAUtility.DeleteFile).
            if (row.Table.Columns.Contains("row_guid"))
                row["row_guid"] = ECAUtility.GetGuid();
            // SortNum is counted before the row is added: with 3 rows in the source, the new row
            // gets 4 and sorts last.
            if (row.Table.Columns.Contains("SortNum"))
                row["SortNum"] = Source.Count + 1;
            // The row is added at once, so it already shows in the grid while the form is open.
            table.Rows.Add(row);
            if (AfterItemCreated != null)
                AfterItemCreated(this, new ItemAddedOperateEventArgs(row));
            return row;
        }

        public void AddItem()
        {
            AddItem(false);
        }

        /// <summary>连续添加：窗口自动以下一个待添加的名称确定</summary>
        public void AddItemAgain()
        {
            AddItem(true);
        }

        /// <summary>
        /// automatic only matters for AddSingleSubPrjForm, where AutoProcessing runs instead of the
        /// modal dialog. DialogResult is read from the form in either case.
        /// </summary>
        private void AddItem(bool automatic)
        {
            DataRow row = CreateNewRow();
            Form form = CreateForm(row);
            AddSingleSubPrjForm subPrjForm = form as AddSingleSubPrjForm;
            if (automatic && subPrjForm != null)
                subPrjForm.AutoProcessing();
            else
                form.ShowDialog(DataControl.FindForm());
            // The row is still in the Added state, so Delete on any result other than OK removes
            // it from the table completely.
            if (form.DialogResult == DialogResult.OK)
                Submit();
            else
                row.Delete();
        }

        public void EditItem()
        {
            // Edits the first selected row, which has to exist and be bound to a DataRowView. The
            // form works on that row directly.
            DataRow row = ((DataRowView)DataControl.SelectedRows[0].DataBoundItem).Row;
            if (CreateForm(row).ShowDialog(DataControl.FindForm()) == DialogResult.OK)
                Submit();
        }

        public void RemoveSelectedItems()
        {
            List<DataRow> rows = new List<DataRow>();
            // Selected grid rows without a DataRowView behind them are skipped.
            foreach (DataGridViewRow dgvr in DataControl.SelectedRows)
            {
                DataRowView drv = dgvr.DataBoundItem as DataRowView;
                if (drv != null)
                    rows.Add(drv.Row);
            }
            if (rows.Count == 0)
            {
                ECAUtility.ShowInfo("请您选择要删除的数据条目！", DataControl.FindForm());
                return;
            }
            // The copy is made before Delete, because a deleted row's current values can no longer
            // be read. Clone copies only the schema, and ItemArray supplies the values.
            DataTable dtblDelete = rows[0].Table.Clone();
            foreach (DataRow row in rows)
                dtblDelete.Rows.Add(row.ItemArray);
            ItemsDeletedOperateEventArgs e = new ItemsDeletedOperateEventArgs(dtblDelete);
            if (BeforeItemsDeleted != null)
                BeforeItemsDeleted(this, e);
            if (e.Cancel)
                return;
            // Rows are marked deleted locally first, and then all pending changes are submitted.
            // If Submit fails, it has already shown the error, and AfterItemsDeleted is not
            // raised.
            foreach (DataRow row in rows)
                row.Delete();
            if (!Submit())
                return;
            if (AfterItemsDeleted != null)
                AfterItemsDeleted(this, e);
        }

        /// <summary>提交表中所有新增、修改、删除的行；失败时提示并返回 false</summary>
        public bool Submit()
        {
            // Combining all three states sends inserts, updates and deletes in one call.
            DataRowState state = DataRowState.Added | DataRowState.Modified | DataRowState.Deleted;
            try
            {
                switch (operateForm)
                {
                    case OperateForm.AddSingleSpecForm:
                        ProjectDataSubmit.SubmitSpecData(state);
                        break;
                    case OperateForm.AddSingleSubPrjForm:
                        ProjectDataSubmit.SubmitSubPrjData(state);
                        break;
                    default:
                        ProjectDataSubmit.SubmitDrawingData(state);
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception from the submit is shown to the user and turned into false.
                // RemoveSelectedItems, for example, then skips AfterItemsDeleted.
                ECAUtility.ShowError("保存失败！原因：\r\n" + ex.Message, DataControl.FindForm());
                return false;
            }
        }

        public void RefreshData()
        {
            // false means only values changed and not the list's schema, so the grid keeps its
            // columns.
            Source.ResetBindings(false);
        }

        /// <summary>
        /// Each form receives the row to edit. An unknown enum value falls through to
        /// AddDrawingForm.
        /// </summary>
        private Form CreateForm(DataRow row)
        {
            switch (operateForm)
            {
                case OperateForm.AddSingleSpecForm:
                    return new AddSingleSpecForm(row);
                case OperateForm.AddSingleSubPrjForm:
                    return new AddSingleSubPrjForm(row);
                default:
                    return new AddDrawingForm(row);
            }
        }
    }

    public class ECADataGridViewOperate : ECADataOperate<ECADataGridView>
    {
        public ECADataGridViewOperate(ECADataGridView dataControl, OperateForm operateForm)
            : base(dataControl, operateForm)
        {
        }
    }
}
