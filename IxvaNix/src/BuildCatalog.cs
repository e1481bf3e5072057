/*
 * Runs a two-pane editor for the current project's disciplines (left grid) and their sub-projects
 * (right grid), both bound to tables in Project.Instance.CurrPrjData. Adding, editing and deleting
 * go through two ECADataOperate command objects. The form hooks their delete events: a
 * before-handler gathers dependent rows into a shared list and asks the user to confirm, and the
 * matching after-handler deletes those rows and submits them. Move controls reorder rows in memory
 * and set flags, which the save-sort buttons check before submitting. A context menu copies
 * sub-project cells and pastes clipboard lines as new sub-projects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using UploadOperationLogic;

namespace IxvaNix
{
    /// <summary>
    /// The constructor must call InitializeComponent before anything else, because the grids and
    /// buttons it binds, wraps and hides are created there.
    /// </summary>
    internal class BuildCatalog : BaseForm
    {
        /// <summary>
        /// Set by moveSpec_RowMove and cleared only after tsbSaveSpecSort_Click submits without
        /// error.
        /// </summary>
        private bool _isMoveSpec;
        /// <summary>
        /// Set by moveSubPrj_RowMove and cleared only after tsbSaveSubPrjSort_Click submits.
        /// </summary>
        private bool _isMoveSubPrj;
        /// <summary>
        /// Becomes true after the first copy that returns clipboard content;
        /// contextMenuStrip1_Opening reads it.
        /// </summary>
        private bool _blnPasteEnabled;
        /// <summary>
        /// Command object over dgvSpec; AddItem and EditItem use the single-discipline form passed
        /// in the constructor.
        /// </summary>
        private ECADataOperate<ECADataGridView> _cmdSpec;
        /// <summary>
        /// Command object over dgvSubPrj; its AfterItemCreated hook fills the parent link on new
        /// rows.
        /// </summary>
        private ECADataOperate<ECADataGridView> _cmdSubPrj;
        /// <summary>
        /// Filled by whichever before-delete handler ran last and read by the after-delete
        /// handlers. For a discipline delete it holds sub-project and drawing rows; for a
        /// sub-project delete it holds drawing rows only.
        /// </summary>
        private List<DataRow> _listCascadeDataRow = new List<DataRow>();

        /// <summary>
        /// Designer container that owns the context menu and tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiPaste;
        private System.Windows.Forms.ToolStripMenuItem tsmiCut;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton tsbAddSubPrj;
        private System.Windows.Forms.ToolStripButton tsbModifySubPrj;
        private System.Windows.Forms.ToolStripButton tsbDeleteSubPrj;
        private System.Windows.Forms.ToolStripButton tsbSaveSubPrjSort;
        private ECADataGridView dgvSubPrj;
        private System.Windows.Forms.DataGridViewTextBoxColumn SubPrjName;
        private MoveDgvr moveSubPrj;
        private ECADataGridView dgvSpec;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpecName;
        private System.Windows.Forms.DataGridViewTextBoxColumn SpecManager;
        private System.Windows.Forms.DataGridViewTextBoxColumn SJR;
        private MoveDgvr moveSpec;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbAddSpec;
        private System.Windows.Forms.ToolStripButton tsbModifySpec;
        private System.Windows.Forms.ToolStripButton tsbDeleteSpec;
        private System.Windows.Forms.ToolStripButton tsbQuickAddSpec;
        private System.Windows.Forms.ToolStripButton tsbSaveSpecSort;
        private System.Windows.Forms.ToolStripButton toolStripButton1;

        public BuildCatalog()
        {
            InitializeComponent();

            // The spec source must exist before the sub-project source, because the second one is
            // built on top of it through the relation.
            BindingSource bsSpecInfo = new BindingSource(Project.Instance.CurrPrjData.dstSpecSubPrj, "Spec");
            dgvSpec.DataSource = bsSpecInfo;

            // Binding through the "SpecSubPrj" relation of the spec binding source makes the right
            // grid show only children of the selected discipline row, so changing the left
            // selection refilters it.
            BindingSource bsSubPrj = new BindingSource(bsSpecInfo, "SpecSubPrj");
            dgvSubPrj.DataSource = bsSubPrj;

            // The command objects are created after binding, so they act on the bound rows.
            _cmdSpec = new ECADataGridViewOperate(dgvSpec, OperateForm.AddSingleSpecForm);
            _cmdSubPrj = new ECADataGridViewOperate(dgvSubPrj, OperateForm.AddSingleSubPrjForm);

            // Before-handlers confirm and collect; after-handlers delete what was collected. Both
            // are needed for a cascade to happen.
            _cmdSpec.AfterItemsDeleted += new ItemsDeletedEventHandler(dgvSpec_AfterItemsDeleted);
            _cmdSpec.BeforeItemsDeleted += new ItemsDeletedEventHandler(dgvSpec_BeforeItemsDeleted);

            _cmdSubPrj.AfterItemCreated += new ItemAddedEventHandler(dgvSubPrj_AfterItemCreated);
            _cmdSubPrj.BeforeItemsDeleted += new ItemsDeletedEventHandler(dgvSubPrj_BeforeItemsDeleted);
            _cmdSubPrj.AfterItemsDeleted += new ItemsDeletedEventHandler(dgvSubPrj_AfterItemsDeleted);

            // Survey projects keep a single fixed discipline: add, delete, quick add and
            // reordering are hidden, and the fixed row is created and submitted only when the grid
            // is empty.
            if (Project.Instance.CurrPrjDesc.PrjType == ProjectType.SurveyProject)
            {
                tsbAddSpec.Visible = false;
                tsbDeleteSpec.Visible = false;
                tsbQuickAddSpec.Visible = false;
                tsbSaveSpecSort.Visible = false;
                moveSpec.Enabled = false;


                // The count is read after binding, so it reflects rows already loaded for the
                // project.
                if (dgvSpec.Rows.Count == 0)
                {
                    // The new row gets a fresh guid, and later sub-projects link to that guid.
                    DataRow newrow = Project.Instance.CurrPrjData.dtblSpec.NewRow();
                    newrow["row_guid"] = ECAUtility.GetGuid();
                    // The grid is empty here, so SortNum becomes 1.
                    newrow["SortNum"] = dgvSpec.Rows.Count + 1;
                    newrow["SpecName"] = "岩土";
                    Project.Instance.CurrPrjData.dtblSpec.Rows.Add(newrow);
                    // Submitted at once, so the fixed row is stored before the user can add
                    // sub-projects under it.
                    ProjectDataSubmit.SubmitSpecData(DataRowState.Added);
                }
                // Survey projects rename the right grid's column header in place of the designer's
                // header text.
                dgvSubPrj.Columns["SubPrjName"].HeaderText = "分类名称";

            }


            // Delete buttons are hidden for projects that are not in their first review.
            if (!Project.Instance.CurrPrjDesc.isFirstCensor)
            {
                tsbDeleteSpec.Visible = false;
                tsbDeleteSubPrj.Visible = false;
            }

            // Only users whose city name contains the given text and whose privilege type equals
            // this value get the form-wide button setting.
            if (TuShenClient.g_UserInfo.CityName.Contains("重庆") && TuShenClient.g_UserInfo.PrivilegeType.Equals((UserInfo.UserPrivilegeType)2))
            {
                ECAUtility.SetFormButtonEnabled(
                    this, "1");
            }
        }

        /// <summary>
        /// Collects every sub-project under the disciplines about to be removed and every drawing
        /// under those sub-projects. The counts go into the confirmation text, e.g. 2 sub-projects
        /// with 3 and 4 drawings show "2" and "7". Any answer but Yes, including Cancel or closing
        /// the box, cancels the delete.
        /// </summary>
        void dgvSpec_BeforeItemsDeleted(object sender, ItemsDeletedOperateEventArgs e)
        {
            // The cascade list is shared with the sub-project handlers; it is rebuilt here so rows
            // gathered for an earlier delete are never removed again.
            _listCascadeDataRow.Clear();//清空级联集合
            // nCount totals sub-projects and nCount1 totals drawings across all discipline rows
            // being deleted.
            int nCount = 0;
            int nCount1 = 0;
            DataRow[] selectSubPrj;
            DataRow[] selectDrawings;
            foreach (DataRow row in e.DtblDelete.Rows)
            {
                // The filter is built by joining the row guid into a DataTable.Select expression,
                // so it matches on exact guid text.
                selectSubPrj = Project.Instance.CurrPrjData.dtblSubPrj.Select(" specRow_Guid = '" + row["row_guid"] + "'");
                // A discipline with no sub-projects adds nothing, and its drawings are not
                // searched.
                if (selectSubPrj != null && selectSubPrj.Length > 0)
                {
                    foreach (DataRow drow in selectSubPrj)
                    {
                        _listCascadeDataRow.Add(drow);
                    }
                    nCount += selectSubPrj.Length;
                    foreach (DataRow row1 in selectSubPrj)
                    {
                        // Drawings are searched per sub-project guid, so drawings under
                        // sub-projects of several deleted disciplines all collect into one list
                        // and one total.
                        selectDrawings = Project.Instance.CurrPrjData.dtblDrawing.Select(" subPrjRow_Guid = '" + row1["row_guid"] + "'");
                        if (selectDrawings != null && selectDrawings.Length > 0)
                        {
                            foreach (DataRow drow1 in selectDrawings)
                            {
                                _listCascadeDataRow.Add(drow1);
                            }
                            nCount1 += selectDrawings.Length;
                        }
                    }
                }
            }

            string referstringMsg = string.Empty;
            // The plain question is shown only when both totals are zero.
            if (nCount == 0 && nCount1 == 0)
            {
                referstringMsg = "您确定要删除选定的专业条目吗？";

            }
            else
            {
                referstringMsg = "当前选定专业已经添加了" + nCount + "个单体信息，共计" + nCount1 + "张图纸，您确定要删除吗？";
            }

            if (MessageBox.Show(referstringMsg, "系统提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Runs only after the discipline rows were removed and the user confirmed, so the
        /// collected children are deleted now. Sub-projects are submitted before drawings, in that
        /// order, and a failure in either marks the event cancelled and shows the message.
        /// </summary>
        void dgvSpec_AfterItemsDeleted(object sender, ItemsDeletedOperateEventArgs e)
        {
            // DataRow.Delete marks existing rows as Deleted, and the submit calls below pick rows
            // by that state. If the user cancelled, this handler is not reached, so the list is
            // left untouched.
            foreach (DataRow row in _listCascadeDataRow)
            {
                row.Delete();
            }
            try
            {
                ProjectDataSubmit.SubmitSubPrjData(DataRowState.Deleted);
                ProjectDataSubmit.SubmitDrawingData(DataRowState.Deleted);
            }
            catch (Exception exp)
            {
                e.Cancel = true;
                ECAUtility.ShowError(exp.Message, this);
            }

        }

        /// <summary>
        /// Moving only reorders rows in memory and sets the flag; nothing is stored until the
        /// matching save-sort button is pressed.
        /// </summary>
        private void moveSpec_RowMove(object sender, RowMoveEventArgs e)
        {
            // The helper gets the grid, the backing table and the direction from the event, and
            // swaps rows there; SortNum is recalculated only on save.
            DataGridViewHelper.DataRowMove(dgvSpec, Project.Instance.CurrPrjData.dtblSpec, e.Action);
            _isMoveSpec = true;
        }

        private void tslQuickAddSpec_Click(object sender, EventArgs e)
        {
            // The dialog supplies the names through ArrSpecInfo; a non-OK result adds nothing.
            AddSpecForm frm = new AddSpecForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string[] arrSpecInfo = frm.ArrSpecInfo;
                // New quick-added rows continue the numbering after the existing rows, e.g. 3 rows
                // present and 2 names give SortNum 4 and 5. The values are passed in the table's
                // column order.
                int nStartNum = dgvSpec.Rows.Count + 1;
                for (int i = 0; i < arrSpecInfo.Length; i++)
                {
                    Project.Instance.CurrPrjData.dtblSpec.Rows.Add(arrSpecInfo[i], "", "", ECAUtility.GetGuid(), (nStartNum + i).ToString());
                }

                // Quick-added rows are stored immediately, unlike reordering, which waits for the
                // save button.
                ProjectDataSubmit.SubmitSpecData(DataRowState.Added);
            }

        }

        private void tsbAddSpec_Click(object sender, EventArgs e)
        {
            // AddItem opens the add form given to the command object at construction.
            _cmdSpec.AddItem();
        }

        private void tsbModifySpec_Click(object sender, EventArgs e)
        {
            // Editing requires a selected row; double-clicking a cell goes through this same
            // check.
            if (_cmdSpec.DataControl.SelectedRows == null || _cmdSpec.DataControl.SelectedRows.Count == 0)
            {
                ECAUtility.ShowInfo("请您选择要修改的数据条目！", this);
                return;
            }

            // EditItem works on the row selected in the grid the command object wraps.
            _cmdSpec.EditItem();

        }

        private void dgvSpec_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.tsbModifySpec_Click(null, null);
        }

        private void tsbDeleteSpec_Click(object sender, EventArgs e)
        {
            // RemoveSelectedItems raises the before and after delete events wired in the
            // constructor, so the cascade handlers run from here.
            _cmdSpec.RemoveSelectedItems();
        }

        private void tsbSaveSpecSort_Click(object sender, EventArgs e)
        {
            // Save happens only after a move and only when sort numbers were set; the flag is
            // cleared on success so a second click does nothing.
            if (_isMoveSpec && ECAUtility.SetSortNumAfterMove(dgvSpec))
            {
                try
                {
                    ProjectDataSubmit.SubmitSpecData(DataRowState.Modified);
                    // FindForm is passed as owner, so the message box is parented to the
                    // containing form when this one is embedded.
                    ECAUtility.ShowInfo("保存成功！", this.FindForm());
                    _isMoveSpec = false;
                }
                catch (Exception exp)
                {
                    ECAUtility.ShowError("保存失败！原因：\r\n" + exp.Message, this);
                }

            }
        }

        /// <summary>
        /// Deletes only the drawings gathered by the matching before-handler; only drawing
        /// deletions are submitted here.
        /// </summary>
        void dgvSubPrj_AfterItemsDeleted(object sender, ItemsDeletedOperateEventArgs e)
        {
            // The list was rebuilt by dgvSubPrj_BeforeItemsDeleted, so only drawings of the
            // removed sub-projects are deleted.
            foreach (DataRow row in _listCascadeDataRow)
            {
                row.Delete();
            }
            try
            {
                ProjectDataSubmit.SubmitDrawingData(DataRowState.Deleted);
            }
            catch (Exception exp)
            {
                // Setting Cancel reports the failure back to the command object.
                e.Cancel = true;
                ECAUtility.ShowError(exp.Message, this);
            }
        }

        /// <summary>
        /// Same pattern one level down: only drawings hang under a sub-project, so one count drives
        /// the message and the cascade list.
        /// </summary>
        void dgvSubPrj_BeforeItemsDeleted(object sender, ItemsDeletedOperateEventArgs e)
        {
            _listCascadeDataRow.Clear();//清空级联集合
            int nCount = 0;
            DataRow[] select;
            foreach (DataRow row in e.DtblDelete.Rows)
            {
                // Same exact-guid filter as the discipline handler, run against the drawing table.
                select = Project.Instance.CurrPrjData.dtblDrawing.Select(" subPrjRow_Guid = '" + row["row_guid"] + "'");
                if (select != null && select.Length > 0)
                {
                    foreach (DataRow drow in select)
                    {
                        _listCascadeDataRow.Add(drow);
                    }
                    nCount += select.Length;
                }
            }

            string referstringMsg = string.Empty;
            if (nCount == 0)
            {
                referstringMsg = "您确定要删除选定的单体条目吗？";
            }
            else
            {
                referstringMsg = "当前选定单体已经添加了" + nCount.ToString() + "张图纸，您确定要删除吗？";
            }

            // Unlike the discipline prompt, this box is owned by the containing form.
            if (MessageBox.Show(this.FindForm(), referstringMsg, "系统提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }


        }

        /// <summary>
        /// A new sub-project copies the manager and designer columns and their ID codes from its
        /// parent discipline, and stores the parent guid in SpecRow_Guid. That guid is the key the
        /// delete handlers search on, so it must be set here.
        /// </summary>
        private void dgvSubPrj_AfterItemCreated(object sender, ItemAddedOperateEventArgs e)
        {


            DataRow newRow = e.NewRow;
            // The parent is found through the same SpecSubPrj relation the right grid is bound
            // through, so it is the discipline selected when the row was created.
            DataRow parentRow = newRow.GetParentRow("SpecSubPrj");
            newRow["SpecManager"] = parentRow["SpecManager"];
            newRow["SpecManagerIDCode"] = parentRow["SpecManagerIDCode"];
            newRow["SJR"] = parentRow["SJR"];
            newRow["SJRIDCode"] = parentRow["SJRIDCode"];

            newRow["SpecRow_Guid"] = parentRow["row_guid"];

        }

        private void moveSubPrj_RowMove(object sender, RowMoveEventArgs e)
        {
            // Same in-memory reorder as the discipline grid, on the sub-project table.
            DataGridViewHelper.DataRowMove(dgvSubPrj, Project.Instance.CurrPrjData.dtblSubPrj, e.Action);
            _isMoveSubPrj = true;
        }

        /// <summary>
        /// A real click passes a sender and requires a selected discipline. Recursive calls pass
        /// null and go through AddItemAgain instead. After each add the first key of
        /// MultipleSubPrjNameAndGuid is removed and the method calls itself while keys remain, so
        /// one call per pending name is made; an error clears the dictionary to end the chain.
        /// </summary>
        private void tsbAddSubPrj_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                // This check runs only on the first call; recursive calls rely on the discipline
                // chosen here.
                if (dgvSpec.SelectedRows.Count == 0)
                {
                    ECAUtility.ShowInfo("请您先选择对应的专业！", this);
                    return;
                }
                _cmdSubPrj.AddItem();

                if (GlobalValue.MultipleSubPrjNameAndGuid.Count != 0)
                {
                    // The keys are copied to an array because a Dictionary key collection cannot
                    // be indexed.
                    string[] arrdictionary = new string[GlobalValue.MultipleSubPrjNameAndGuid.Keys.Count];
                    GlobalValue.MultipleSubPrjNameAndGuid.Keys.CopyTo(arrdictionary, 0);
                    // Removes the name just handled. For example, if three names are pending after
                    // AddItem, this leaves 2, the recursive call leaves 1, the next leaves 0, and
                    // the chain stops: one AddItem plus two AddItemAgain calls.
                    GlobalValue.MultipleSubPrjNameAndGuid.Remove(arrdictionary[0]);
                }

                if (GlobalValue.MultipleSubPrjNameAndGuid.Count != 0)
                {
                    this.tsbAddSubPrj_Click(null, null);
                }
                
            }
            else
            {
                try
                {
                    // Each recursive level has its own try. An error is handled at the level where
                    // it occurs, and clearing the dictionary there means no further call starts.
                    _cmdSubPrj.AddItemAgain();
                    if (GlobalValue.MultipleSubPrjNameAndGuid.Count != 0)
                    {
                        string[] arrdictionary = new string[GlobalValue.MultipleSubPrjNameAndGuid.Keys.Count];
                        GlobalValue.MultipleSubPrjNameAndGuid.Keys.CopyTo(arrdictionary, 0);
                        GlobalValue.MultipleSubPrjNameAndGuid.Remove(arrdictionary[0]);
                    }

                    if (GlobalValue.MultipleSubPrjNameAndGuid.Count != 0)
                    {
                        this.tsbAddSubPrj_Click(null, null);
                    }
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.ToString());
                    GlobalValue.MultipleSubPrjNameAndGuid.Clear();
                }

            }
        }

        private void tsbModifySubPrj_Click(object sender, EventArgs e)
        {
            // Same selection check as the discipline edit; double-clicking a sub-project cell
            // passes through here.
            if (_cmdSubPrj.DataControl.SelectedRows == null || _cmdSubPrj.DataControl.SelectedRows.Count == 0)
            {
                ECAUtility.ShowInfo("请您选择要修改的数据条目！", this);
                return;
            }


            _cmdSubPrj.EditItem();

        }

        private void dgvSubPrj_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.tsbModifySubPrj_Click(null, null);
        }

        private void tsbDeleteSubPrj_Click(object sender, EventArgs e)
        {
            _cmdSubPrj.RemoveSelectedItems();
        }

        /// <summary>
        /// Unlike the discipline save, a submit failure here is not caught.
        /// </summary>
        private void tsbSaveSubPrjSort_Click(object sender, EventArgs e)
        {
            // Runs only after a move, and only when the helper reports that sort numbers were set.
            if (_isMoveSubPrj && ECAUtility.SetSortNumAfterMove(dgvSubPrj))
            {
                ProjectDataSubmit.SubmitSubPrjData(DataRowState.Modified);
                ECAUtility.ShowInfo("保存成功！", this);
                _isMoveSubPrj = false;
            }
        }


        /// <summary>
        /// Paste is only switched on after a copy in this form; it is never switched back off.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (_blnPasteEnabled)
            {
                // Without a prior copy, the paste item keeps the disabled state it was given in
                // InitializeComponent.
                tsmiPaste.Enabled = true;
            }
        }

        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            // Clipboard copy omits header text, so pasted text holds only cell values.
            DataObject content = dgvSubPrj.GetClipboardContent();
            // A null result means nothing was selected to copy, so the clipboard and the paste
            // flag are left as they were.
            if (content == null)
            {
                return;
            }
            Clipboard.SetDataObject(content);
            // From now on, every opening of the context menu enables paste.
            _blnPasteEnabled = true;
        }

        /// <summary>
        /// Each non-empty clipboard line becomes one new sub-project under the selected discipline,
        /// with its name trimmed. Nothing happens without a selected discipline or text on the
        /// clipboard. All rows are submitted at once, then the grid is reloaded.
        /// </summary>
        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            if (dgvSpec.SelectedRows.Count == 0)
            {
                return;
            }

            object obj = dgvSpec.SelectedRows[0].DataBoundItem;

            IDataObject iData = Clipboard.GetDataObject();
            // Non-text clipboard content is ignored, so nothing is created.
            if (!iData.GetDataPresent(DataFormats.Text))
            {
                return;
            }
            string text = (string)iData.GetData(DataFormats.Text);
            // Splitting on CRLF with empty entries removed means that, for example,
            // "A\r\n\r\nB\r\n" yields two names, A and B.
            string[] arrValue = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            DataRow newRow;
            foreach (string item in arrValue)
            {
                // CreateNewRow adds the row through the command object, and nothing is stored
                // until Submit below. Every pasted row goes under the discipline that is currently
                // selected.
                newRow = _cmdSubPrj.CreateNewRow();
                newRow["SubPrjName"] = item.Trim();
            }
            _cmdSubPrj.Submit();
            // RefreshData reloads the grid after the submit, so the new rows appear from the
            // stored data.
            _cmdSubPrj.RefreshData();
        }

        private void tsmiCut_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // The import dialog is shown modally. Its button starts hidden in InitializeComponent.
            Form importManagementFrom = new ImportForm();
            importManagementFrom.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed cleanup: the designer container is disposed when called from Dispose(),
            // then the base form finishes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, wires each event handler the methods above rely on, and lays out
        /// the split panes, with disciplines and their toolbar on the left and sub-projects, their
        /// toolbar and the context menu on the right. Paste starts disabled, and the quick add,
        /// import and cut items start hidden. Both grids are read-only, full-row-select and not
        /// sortable, so order changes come only from the move controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildCatalog));
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.moveSubPrj = new MoveDgvr();
            this.dgvSubPrj = new ECADataGridView();
            this.SubPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.moveSpec = new MoveDgvr();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbAddSubPrj = new System.Windows.Forms.ToolStripButton();
            this.tsbModifySubPrj = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteSubPrj = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveSubPrjSort = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbAddSpec = new System.Windows.Forms.ToolStripButton();
            this.tsbModifySpec = new System.Windows.Forms.ToolStripButton();
            this.tsbDeleteSpec = new System.Windows.Forms.ToolStripButton();
            this.tsbQuickAddSpec = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveSpecSort = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.dgvSpec = new ECADataGridView();
            this.SpecName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpecManager = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SJR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubPrj)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpec)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopy,
            this.tsmiPaste,
            this.tsmiCut});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 70);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // tsmiCopy
            // 
            this.tsmiCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsmiCopy.Image")));
            this.tsmiCopy.Name = "tsmiCopy";
            this.tsmiCopy.Size = new System.Drawing.Size(100, 22);
            this.tsmiCopy.Text = "复制";
            this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Enabled = false;
            this.tsmiPaste.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPaste.Image")));
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.Size = new System.Drawing.Size(100, 22);
            this.tsmiPaste.Text = "粘贴";
            this.tsmiPaste.Click += new System.EventHandler(this.tsmiPaste_Click);
            // 
            // tsmiCut
            // 
            this.tsmiCut.Image = global::IxvaNix.Properties.Resources.cut;
            this.tsmiCut.Name = "tsmiCut";
            this.tsmiCut.Size = new System.Drawing.Size(100, 22);
            this.tsmiCut.Text = "剪切";
            this.tsmiCut.Visible = false;
            this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
            // 
            // moveSubPrj
            // 
            this.moveSubPrj.AutoSize = true;
            this.moveSubPrj.BackColor = System.Drawing.Color.Transparent;
            this.moveSubPrj.Location = new System.Drawing.Point(241, 1);
            this.moveSubPrj.Name = "moveSubPrj";
            this.moveSubPrj.Size = new System.Drawing.Size(122, 26);
            this.moveSubPrj.TabIndex = 14;
            this.toolTip1.SetToolTip(this.moveSubPrj, "排完序后记得保存哦！");
            this.moveSubPrj.RowMove += new MoveDgvr.RowMoveEventHandler(this.moveSubPrj_RowMove);
            // 
            // dgvSubPrj
            // 
            this.dgvSubPrj.AllowUserToAddRows = false;
            this.dgvSubPrj.AllowUserToDeleteRows = false;
            this.dgvSubPrj.AllowUserToResizeRows = false;
            this.dgvSubPrj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSubPrj.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSubPrj.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgvSubPrj.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSubPrj.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SubPrjName});
            this.dgvSubPrj.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvSubPrj.Location = new System.Drawing.Point(0, 27);
            this.dgvSubPrj.Name = "dgvSubPrj";
            this.dgvSubPrj.ReadOnly = true;
            this.dgvSubPrj.RowTemplate.Height = 23;
            this.dgvSubPrj.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSubPrj.Size = new System.Drawing.Size(340, 486);
            this.dgvSubPrj.TabIndex = 12;
            this.toolTip1.SetToolTip(this.dgvSubPrj, "注：添加单体前请您先选择对应的专业");
            this.dgvSubPrj.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSubPrj_CellDoubleClick);
            // 
            // SubPrjName
            // 
            this.SubPrjName.DataPropertyName = "SubPrjName";
            this.SubPrjName.HeaderText = "单体/分类名称";
            this.SubPrjName.Name = "SubPrjName";
            this.SubPrjName.ReadOnly = true;
            this.SubPrjName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SubPrjName.ToolTipText = "添加单体前请您先选择专业条目";
            // 
            // moveSpec
            // 
            this.moveSpec.BackColor = System.Drawing.Color.Transparent;
            this.moveSpec.Location = new System.Drawing.Point(240, 1);
            this.moveSpec.Name = "moveSpec";
            this.moveSpec.Size = new System.Drawing.Size(124, 24);
            this.moveSpec.TabIndex = 13;
            this.toolTip1.SetToolTip(this.moveSpec, "排完序后记得保存哦！");
            this.moveSpec.RowMove += new MoveDgvr.RowMoveEventHandler(this.moveSpec_RowMove);
            // 
            // toolStrip2
            // 
            this.toolStrip2.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddSubPrj,
            this.tsbModifySubPrj,
            this.tsbDeleteSubPrj,
            this.tsbSaveSubPrjSort});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(402, 25);
            this.toolStrip2.TabIndex = 7;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbAddSubPrj
            // 
            this.tsbAddSubPrj.Image = global::IxvaNix.Properties.Resources.Add;
            this.tsbAddSubPrj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddSubPrj.Name = "tsbAddSubPrj";
            this.tsbAddSubPrj.Size = new System.Drawing.Size(52, 22);
            this.tsbAddSubPrj.Text = "添加";
            this.tsbAddSubPrj.Click += new System.EventHandler(this.tsbAddSubPrj_Click);
            // 
            // tsbModifySubPrj
            // 
            this.tsbModifySubPrj.Image = global::IxvaNix.Properties.Resources.Modify;
            this.tsbModifySubPrj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbModifySubPrj.Name = "tsbModifySubPrj";
            this.tsbModifySubPrj.Size = new System.Drawing.Size(52, 22);
            this.tsbModifySubPrj.Text = "修改";
            this.tsbModifySubPrj.Click += new System.EventHandler(this.tsbModifySubPrj_Click);
            // 
            // tsbDeleteSubPrj
            // 
            this.tsbDeleteSubPrj.Image = global::IxvaNix.Properties.Resources.Delete;
            this.tsbDeleteSubPrj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteSubPrj.Name = "tsbDeleteSubPrj";
            this.tsbDeleteSubPrj.Size = new System.Drawing.Size(52, 22);
            this.tsbDeleteSubPrj.Text = "删除";
            this.tsbDeleteSubPrj.Click += new System.EventHandler(this.tsbDeleteSubPrj_Click);
            // 
            // tsbSaveSubPrjSort
            // 
            this.tsbSaveSubPrjSort.Image = global::IxvaNix.Properties.Resources.Save;
            this.tsbSaveSubPrjSort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveSubPrjSort.Name = "tsbSaveSubPrjSort";
            this.tsbSaveSubPrjSort.Size = new System.Drawing.Size(76, 22);
            this.tsbSaveSubPrjSort.Text = "保存排序";
            this.tsbSaveSubPrjSort.ToolTipText = "保存排序";
            this.tsbSaveSubPrjSort.Click += new System.EventHandler(this.tsbSaveSubPrjSort_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddSpec,
            this.tsbModifySpec,
            this.tsbDeleteSpec,
            this.tsbQuickAddSpec,
            this.tsbSaveSpecSort,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(423, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbAddSpec
            // 
            this.tsbAddSpec.Image = global::IxvaNix.Properties.Resources.Add;
            this.tsbAddSpec.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAddSpec.Name = "tsbAddSpec";
            this.tsbAddSpec.Size = new System.Drawing.Size(52, 22);
            this.tsbAddSpec.Text = "添加";
            this.tsbAddSpec.Click += new System.EventHandler(this.tsbAddSpec_Click);
            // 
            // tsbModifySpec
            // 
            this.tsbModifySpec.Image = global::IxvaNix.Properties.Resources.Modify;
            this.tsbModifySpec.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbModifySpec.Name = "tsbModifySpec";
            this.tsbModifySpec.Size = new System.Drawing.Size(52, 22);
            this.tsbModifySpec.Text = "修改";
            this.tsbModifySpec.Click += new System.EventHandler(this.tsbModifySpec_Click);
            // 
            // tsbDeleteSpec
            // 
            this.tsbDeleteSpec.Image = global::IxvaNix.Properties.Resources.Delete;
            this.tsbDeleteSpec.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeleteSpec.Name = "tsbDeleteSpec";
            this.tsbDeleteSpec.Size = new System.Drawing.Size(52, 22);
            this.tsbDeleteSpec.Text = "删除";
            this.tsbDeleteSpec.Click += new System.EventHandler(this.tsbDeleteSpec_Click);
            // 
            // tsbQuickAddSpec
            // 
            this.tsbQuickAddSpec.Image = global::IxvaNix.Properties.Resources.QuickAdd;
            this.tsbQuickAddSpec.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbQuickAddSpec.Name = "tsbQuickAddSpec";
            this.tsbQuickAddSpec.Size = new System.Drawing.Size(76, 22);
            this.tsbQuickAddSpec.Text = "快速添加";
            this.tsbQuickAddSpec.ToolTipText = "快速添加";
            this.tsbQuickAddSpec.Visible = false;
            this.tsbQuickAddSpec.Click += new System.EventHandler(this.tslQuickAddSpec_Click);
            // 
            // tsbSaveSpecSort
            // 
            this.tsbSaveSpecSort.Image = global::IxvaNix.Properties.Resources.Save;
            this.tsbSaveSpecSort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveSpecSort.Name = "tsbSaveSpecSort";
            this.tsbSaveSpecSort.Size = new System.Drawing.Size(76, 22);
            this.tsbSaveSpecSort.Text = "保存排序";
            this.tsbSaveSpecSort.ToolTipText = "保存排序";
            this.tsbSaveSpecSort.Click += new System.EventHandler(this.tsbSaveSpecSort_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::IxvaNix.Properties.Resources.import;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(76, 22);
            this.toolStripButton1.Text = "数据导入";
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // dgvSpec
            // 
            this.dgvSpec.AllowUserToAddRows = false;
            this.dgvSpec.AllowUserToDeleteRows = false;
            this.dgvSpec.AllowUserToResizeRows = false;
            this.dgvSpec.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvSpec.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSpec.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgvSpec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSpec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SpecName,
            this.SpecManager,
            this.SJR});
            this.dgvSpec.Location = new System.Drawing.Point(0, 27);
            this.dgvSpec.Name = "dgvSpec";
            this.dgvSpec.ReadOnly = true;
            this.dgvSpec.RowTemplate.Height = 23;
            this.dgvSpec.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSpec.Size = new System.Drawing.Size(362, 486);
            this.dgvSpec.TabIndex = 11;
            this.dgvSpec.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSpec_CellDoubleClick);
            // 
            // SpecName
            // 
            this.SpecName.DataPropertyName = "SpecName";
            this.SpecName.HeaderText = "专业";
            this.SpecName.Name = "SpecName";
            this.SpecName.ReadOnly = true;
            this.SpecName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SpecManager
            // 
            this.SpecManager.DataPropertyName = "SpecManager";
            this.SpecManager.HeaderText = "专业负责人";
            this.SpecManager.Name = "SpecManager";
            this.SpecManager.ReadOnly = true;
            this.SpecManager.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SJR
            // 
            this.SJR.DataPropertyName = "SJR";
            this.SJR.HeaderText = "设计人";
            this.SJR.Name = "SJR";
            this.SJR.ReadOnly = true;
            this.SJR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.moveSpec);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.dgvSpec);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.moveSubPrj);
            this.splitContainer1.Panel2.Controls.Add(this.dgvSubPrj);
            this.splitContainer1.Panel2.Controls.Add(this.toolStrip2);
            this.splitContainer1.Size = new System.Drawing.Size(829, 513);
            this.splitContainer1.SplitterDistance = 423;
            this.splitContainer1.TabIndex = 16;
            // 
            // BuildCatalog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MintCream;
            this.ClientSize = new System.Drawing.Size(829, 513);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(829, 513);
            this.Name = "BuildCatalog";
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubPrj)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSpec)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
