/*
 * Shows a project's sub-units and their disciplines as a two-level tree and, in a grid, the
 * drawings of one censor stage, and lets the user add, rename or delete sub-units, add or delete
 * disciplines, upload drawing files and delete drawings. On load one service call returns four
 * tables; the drawing rows of the chosen stage are copied into dtPrjDrawInfo and the tree is built
 * from the sub-unit and discipline tables. Selecting a node rebinds the grid to a filtered view of
 * dtPrjDrawInfo. Each edit goes through a private wrapper around the service that returns false
 * (and logs) on failure, and the tree or table changes only when it returns true. The constructor
 * must set the stage and editable flag before Load, which reads both.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UploadOperationLogic;

#endregion

namespace PlanUploadSdk
{
    public partial class PlanCensorAddDraw : baseForm
    {
        #region 私有成员
        /// <summary>
        /// Tables[0] of the catalog call: the sub-units, one per top-level tree node, read through
        /// the subprjname and subprjguid columns.
        /// </summary>
        private DataTable dtPrjSubInfo = new DataTable();
        /// <summary>
        /// Tables[2]: disciplines, each tied to a sub-unit by subprjguid and shown as a child of
        /// that sub-unit's node.
        /// </summary>
        private DataTable dtPrjSpecInfo = new DataTable();
        /// <summary>
        /// Holds only the rows of Tables[1] whose stage equals m_CensorStage; every grid view
        /// filters this table, and uploads and deletions edit it after the service succeeds.
        /// </summary>
        private DataTable dtPrjDrawInfo = new DataTable();
        /// <summary>
        /// Tables[3], handed whole to PlanCensorAddSpecForm as the choices for a new discipline.
        /// </summary>
        private DataTable dtPrjSpecDic = new DataTable();
        /// <summary>
        /// 审查阶段    1-初审 2-复审
        /// </summary>
        private int m_CensorStage = 1;
        /// <summary>
        /// When false, Load leaves the sub-unit toolbar hidden and disables the drawing toolbar.
        /// </summary>
        private bool m_isEditable = true;     //可编辑标志
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="censorStage">审查阶段    1-初审 2-复审</param>
        public PlanCensorAddDraw(int censorStage, bool isEditable)
        {
            // Must run first, since the following lines use controls it creates.
            InitializeComponent();
            // The designer's tool strips are Transparent in System render mode. Mono's system
            // renderer fills a strip with its BackColor, so Transparent comes out black and hides
            // the buttons' texts; the strips take their group box's colour, which shows through
            // them on Windows.
            tsOperations.BackColor = groupBox2.BackColor;
            toolStrip2.BackColor = groupBox1.BackColor;
            // With auto-generation off, the grid shows only the three designer columns, bound by
            // DataPropertyName to pltname, pltnum and pltguid, instead of one column per table
            // column.
            dgvDrawInfo.AutoGenerateColumns = false;
            m_CensorStage = censorStage;
            m_isEditable = isEditable;
        }
        #endregion

        #region 窗体加载
        private void PlanCensorAddDraw_Load(object sender, EventArgs e)
        {
            //获取子项和图纸信息
            DataSet dsInfo = GetSubAndDrawInfo();
            // Fewer than four tables would make the index reads below throw, so the form closes
            // instead; GetSubAndDrawInfo returns null after an exception, which also lands here.
            if (dsInfo == null || dsInfo.Tables.Count < 4)
            {
                MessageBox.Show("初始化错误，请重新登录。");
                this.Close();
                return;
            }
            dtPrjSubInfo = dsInfo.Tables[0];
            DataTable dtAll = dsInfo.Tables[1];
            //筛选出选择的审查阶段的图纸信息
            string strFilterAll = string.Format("stage = {0}", m_CensorStage);
            // Clone copies the schema without rows and ImportRow copies each match, so
            // dtPrjDrawInfo is a table separate from dtAll.
            DataTable dtStageInfo = dtAll.Clone();
            DataRow[] drStageInfo = dtAll.Select(strFilterAll);
            for (int i = 0; i < drStageInfo.Length; i++)
            {
                dtStageInfo.ImportRow(drStageInfo[i]);
            }
            //把筛选的图纸信息赋值给页面要用的datatable
            dtPrjDrawInfo = dtStageInfo;
            dtPrjSpecInfo = dsInfo.Tables[2];
            dtPrjSpecDic = dsInfo.Tables[3];
            // This first node is replaced on the loop's first pass; it only gives the variable a
            // starting value.
            TreeNode node = new TreeNode();
            foreach (DataRow dr in dtPrjSubInfo.Rows)
            {
                node = treeViewSubInfo.Nodes.Add(dr["subprjname"].ToString());
                node.Tag = dr["subprjguid"].ToString();
                // Picks this sub-unit's disciplines by its guid; they are added as children in
                // table order.
                DataRow[] drs = dtPrjSpecInfo.Select(string.Format("subprjguid='{0}'", dr["subprjguid"].ToString()));
                foreach (DataRow ds in drs)
                {
                    TreeNode specnode = new TreeNode(ds["specname"].ToString());
                    specnode.Tag = ds["specguid"].ToString();
                    node.Nodes.Add(specnode);
                }
            }
            // Expands every node so the disciplines are visible without clicking.
            treeViewSubInfo.ExpandAll();
            // The sub-unit and discipline toolbar starts hidden in the designer; it is shown when
            // the drawings may be edited.
            toolStrip2.Visible = m_isEditable;
            if (!m_isEditable)
            {
                // The whole drawing toolbar is disabled, so neither adding nor deleting drawings
                // is possible.
                tsOperations.Enabled = false; //工具栏禁用
            }
        }


        #endregion

        #region toolStrip绘制边线
        /// <summary>
        /// toolStrip的绘制事件，裁剪绘制区域以去掉toolStrip的边框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStrip1_Paint(object sender, PaintEventArgs e)
        {

            // Clips painting to a rectangle two pixels narrower and shorter than the strip, so the
            // border the system renderer draws on the right and bottom edges falls outside it; the
            // rectangle is sized from tsOperations for either sender.
            if ((sender as ToolStrip).RenderMode == ToolStripRenderMode.System)
            {
                Rectangle borders = new Rectangle(0, 0, tsOperations.Width - 2, tsOperations.Height - 2);
                e.Graphics.SetClip(borders);
            }
        }
        #endregion

        #region treeview绘制节点
        private void treeViewSubInfo_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // The designer sets OwnerDrawText, and this hands every node back to default drawing.
            e.DrawDefault = true;
        }
        #endregion

        #region 选择node
        private void treeViewSubInfo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Guards against the event arriving with no selected node.
            if (treeViewSubInfo.SelectedNode != null)
            {
                // A new view is built on each selection: a sub-unit node lists the drawings whose
                // subprjguid is its Tag, a discipline node those whose specguid is its Tag. Uploads
                // store both, so a drawing added under a node is listed under that same node.
                DataView dvPrjDrawInfo = new DataView(dtPrjDrawInfo);
                // Example: a sub-unit node whose Tag is "abc" gives "subprjguid='abc'", a
                // discipline node gives "specguid='abc'". Rows added to dtPrjDrawInfo later show
                // up if they match, since the view tracks its table.
                dvPrjDrawInfo.RowFilter = string.Format("{0}='{1}'", treeViewSubInfo.SelectedNode.Parent == null ? "subprjguid" : "specguid", treeViewSubInfo.SelectedNode.Tag);
                dgvDrawInfo.DataSource = dvPrjDrawInfo;
            }
        }
        #endregion

        #region 添加单体
        private void btnAddSub_Click(object sender, EventArgs e)
        {
            // Opens the sub-unit name dialog for a new entry; nothing happens if it is cancelled.
            PlanCensorAddSubForm subForm = new PlanCensorAddSubForm(1);
            if (subForm.ShowDialog() == DialogResult.OK)
            {
                // An empty name never reaches the service.
                if (!string.IsNullOrEmpty(subForm.SubName))
                {
                    // The guid is made on the client and sent with the name, so the node's Tag is
                    // set without reloading the catalog.
                    string strSubGuid = Guid.NewGuid().ToString();
                    if (UploadSubInfo(subForm.SubName, strSubGuid))
                    {
                        TreeNode subnode = new TreeNode(subForm.SubName);
                        subnode.Tag = strSubGuid;
                        // The new node goes at the end of the top level, with no children and
                        // without being selected.
                        treeViewSubInfo.Nodes.Add(subnode);
                    }
                    else
                    {
                        MessageBox.Show("添加失败。\r\n原因：未知");
                    }
                }
                else
                {
                    MessageBox.Show("添加失败。\r\n原因：单体名称为空。");
                }
            }
        }
        #endregion

        #region 修改单体
        private void btnEditSub_Click(object sender, EventArgs e)
        {
            // The dialog is created before the selection check, so it is simply dropped when no
            // sub-unit is selected.
            PlanCensorAddSubForm subForm = new PlanCensorAddSubForm(0);
            // Only a top-level sub-unit node can be renamed here.
            if (treeViewSubInfo.SelectedNode == null || treeViewSubInfo.SelectedNode.Parent != null)
            {
                MessageBox.Show("请选择一个单体。");
                return;
            }
            // Prefills the dialog with the current name.
            subForm.SubName = treeViewSubInfo.SelectedNode.Text;
            if (subForm.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(subForm.SubName))
                {
                    // The same service call as for adding is made, but with the node's existing
                    // guid instead of a new one; the node's text changes only if it returns true.
                    if (UploadSubInfo(subForm.SubName, treeViewSubInfo.SelectedNode.Tag.ToString()))
                    {
                        treeViewSubInfo.SelectedNode.Text = subForm.SubName;
                    }
                    else
                    {
                        MessageBox.Show("修改失败。\r\n原因：未知");
                    }
                }
                else
                {
                    MessageBox.Show("修改失败。\r\n原因：单体名称为空。");
                }
            }
        }
        #endregion

        #region 添加专业
        private void btnAddSpec_Click(object sender, EventArgs e)
        {
            // Disciplines can only be placed under a top-level sub-unit node.
            if (treeViewSubInfo.SelectedNode == null || treeViewSubInfo.SelectedNode.Parent != null)
            {
                MessageBox.Show("请选择一个单体。");
                return;
            }
            // Convert.ToString turns a null Tag into an empty string, which the check below
            // catches.
            string strSubGuid = Convert.ToString(treeViewSubInfo.SelectedNode.Tag);
            if (string.IsNullOrEmpty(strSubGuid))
            {
                MessageBox.Show("单体信息初始化失败，请重启。");
                return;
            }
            // Names of the disciplines already under this sub-unit, passed with the dictionary
            // table to the dialog.
            List<string> lstExistSpec = new List<string>();
            if (treeViewSubInfo.SelectedNode.Nodes.Count > 0)
            {
                foreach (TreeNode nd in treeViewSubInfo.SelectedNode.Nodes)
                {
                    lstExistSpec.Add(nd.Text);
                }
            }
            PlanCensorAddSpecForm specForm = new PlanCensorAddSpecForm(dtPrjSpecDic, lstExistSpec);
            if (specForm.ShowDialog() == DialogResult.OK)
            {
                // The discipline guid is made here so the new child node can be tagged as soon as
                // the service accepts it.
                string strSpecGuid = Guid.NewGuid().ToString();
                bool bSubInfo = AddSpecInfo(specForm._StrSpecName, strSubGuid, strSpecGuid);
                if (bSubInfo)
                {
                    TreeNode nd = treeViewSubInfo.SelectedNode.Nodes.Add(specForm._StrSpecName);
                    nd.Tag = strSpecGuid;
                }
                else
                {
                    MessageBox.Show("专业添加失败，请先检查网络是否畅通或服务器是否正在维护。\r\n若不是网络问题，再与管理员联系。");
                }
            }
        }
        #endregion

        #region 删除单体或专业
        private void btnDelSub_Click(object sender, EventArgs e)
        {
            // Without a selection the button does nothing and shows no message.
            if (treeViewSubInfo.SelectedNode == null)
            {
                return;
            }
            // A node without a parent is a sub-unit; the prompt warns that its disciplines and
            // drawings go with it.
            if (treeViewSubInfo.SelectedNode.Parent == null)//删除单体
            {
                if (MessageBox.Show("确定删除吗？将删除与该单体关联的所有专业及图纸。", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) != DialogResult.OK)
                {
                    return;
                }
                // The node leaves the tree only after the service reports success; otherwise the
                // tree is left as it was.
                bool bDelSub = DelSubInfo(Convert.ToString(treeViewSubInfo.SelectedNode.Tag));
                if (bDelSub)
                {
                    treeViewSubInfo.SelectedNode.Remove();
                }
                else
                {
                    MessageBox.Show("删除失败，请检查网络是否可以连接互联网，或询问客服人员服务器是否正在维护中后重试登录，若多次均看到此提示，请联系管理员检查问题。");
                }
            }
            else if (treeViewSubInfo.SelectedNode.Parent.Parent == null)
            {
                if (MessageBox.Show("确定删除吗？将删除与该专业关联的所有图纸。", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) != DialogResult.OK)
                {
                    return;
                }
                bool bDelSpec = DelSpecInfo(Convert.ToString(treeViewSubInfo.SelectedNode.Tag));
                if (bDelSpec)
                {
                    treeViewSubInfo.SelectedNode.Remove();
                }
                else
                {
                    MessageBox.Show("删除失败，请检查网络是否可以连接互联网，或询问客服人员服务器是否正在维护中后重试登录，若多次均看到此提示，请联系管理员检查问题。");
                }
            }
        }
        #endregion

        #region 图纸文件上传
        /// <summary>
        /// 图纸文件上传
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Either a sub-unit or a discipline node may be selected; the drawing is attached to
            // it.
            if (treeViewSubInfo.SelectedNode == null)
            {
                MessageBox.Show("请选择单体？");
                return;
            }
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.Title = "请选择添加的图纸";
            // A node whose text is exactly "技术图纸" restricts the dialog to dwf files; any other
            // node allows dwg, pdf and zip.
            if (treeViewSubInfo.SelectedNode.Text == "技术图纸")
            {
                openFileDialog.Filter = "dwf文件|*.dwf";
            }
            else
            {
                openFileDialog.Filter = "dwg文件|*.dwg|pdf文件|*.pdf|压缩包文件|*.zip";
            }
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return; //没有选择文件时直接返回
            }
            string[] filenames = openFileDialog.FileNames;
            if (treeViewSubInfo.SelectedNode == null)
            {
                MessageBox.Show("请选择单体？");
                return;
            }

            string strFileExtension;
            string strLocalFileName;
            string strFileGuid;

            //遍历本次添加的任务，若添加失败，则放入一个字符串中。最后执行完成后，进行统一的反馈。避免长时间等待多个提示框对话框。
            string strBeaddField = string.Empty;
            // Each file is first stored on the file service and then recorded; a failure at either
            // step adds its name to the list, and the loop goes on with the next file.
            foreach (string item in filenames)
            {
                strFileExtension = Path.GetExtension(item);
                strLocalFileName = Path.GetFileNameWithoutExtension(item);
                // Example: "A-01 plan.dwg" gives ".dwg" and "A-01 plan"; the file is stored
                // remotely under the new guid plus ".dwg", while the guid alone becomes the
                // record's pltguid.
                strFileGuid = Guid.NewGuid().ToString();
                if (UploadDraw(item, strFileGuid + strFileExtension))//先把文件上传至服务器
                {
                    // Runs only after the file itself was stored, so no record is made for a file
                    // that failed to upload.
                    bool bUploadFile = AddPlanCensorFilePrjInfo(strFileExtension, strLocalFileName, strFileGuid);
                    if (!bUploadFile)
                    {
                        // Names are gathered in quotes, separated by spaces, so one message
                        // reports all failures at the end.
                        strBeaddField = strBeaddField + "“" + strLocalFileName + "” ";
                    }
                }
                else
                {
                    strBeaddField = strBeaddField + "“" + strLocalFileName + "” ";
                }
            }
            if (!string.IsNullOrEmpty(strBeaddField))
            {
                MessageBox.Show("部分文件上传成功，其中 " + strBeaddField + " 等文件上传失败，请检查文件大小是否符合要求，或检查网络连接是否稳定。");
            }
            else
            {
                // Reached only when no name was added to the failure list, so every selected file
                // was stored and recorded.
                MessageBox.Show(string.Format("共{0}张上传成功。", filenames.Length));
            }
        }
        #endregion

        #region 删除审图中图纸

        /// <summary>
        /// 删除审图中图纸
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelDraw_Click(object sender, EventArgs e)
        {
            // Rows come from the grid's current filtered view; full-row selection lets several be
            // deleted at once.
            if (dgvDrawInfo.SelectedRows.Count > 0)
            {
                if (MessageBox.Show("确定删除所有选择的图纸吗，一经删除将不可恢复，请确认是否删除？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.OK)
                {
                    List<string> lisDelGuid = new List<string>();
                    foreach (DataGridViewRow item in this.dgvDrawInfo.SelectedRows)
                    {
                        // Reads the hidden fileguid column, which is bound to pltguid.
                        lisDelGuid.Add(item.Cells[fileguid.Index].Value.ToString());
                    }
                    if (lisDelGuid.Count >= 0)
                    {
                        // All guids go to the service in one call, and local rows are removed only
                        // when it returns true.
                        if (DelDrawInfo(lisDelGuid.ToArray()))
                        {
                            foreach (string item in lisDelGuid)
                            {
                                DataRow[] drs = dtPrjDrawInfo.Select("pltguid='" + item + "'");
                                if (drs.Length > 0)
                                {
                                    // Delete marks the row, and the AcceptChanges after the loop
                                    // removes it from the table, so the bound view drops it from
                                    // the grid.
                                    drs[0].Delete();
                                }
                            }
                            dtPrjDrawInfo.AcceptChanges();
                        }
                        else
                        {
                            MessageBox.Show("部分图纸未删除成功，请重新启动后再次删除，若多次均未能删除，请联系客服人员。");
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("未查到要删除的记录，请重启后尝试");
            }
        }
        #endregion

        #region 调用WebService
        /// <summary>
        /// 获取单体和图纸信息
        /// </summary>
        /// <returns></returns>
        private DataSet GetSubAndDrawInfo()
        {
            try
            {
                string strMsg = string.Empty;
                // The user's LockNum and FullCorpCode identify the caller and PrjGuid picks the
                // project; strMsg is filled by reference but not read here.
                DataSet drInfo = m_planCensorService.GetPlanCensorPrjCatalogInfo(TuShenClient.g_UserInfo.LockNum,
                    TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, ref strMsg);
                return drInfo;
            }
            catch (Exception ex)
            {
                // Shows the full exception text and returns null, which Load treats as a failed
                // start.
                MessageBox.Show(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 上传子项信息
        /// </summary>
        /// <param name="strSubName"></param>
        /// <param name="strSubGuid"></param>
        /// <returns></returns>
        private bool UploadSubInfo(string strSubName, string strSubGuid)
        {
            string strMsg = string.Empty;
            try
            {
                bool bRet = m_planCensorService.AddPlanCensorSubPrjInfo(TuShenClient.g_UserInfo.LockNum,
                    TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, strSubGuid, strSubName,
                    ref strMsg);
                return bRet;
            }
            catch (Exception err)
            {
                // A frame with file information is built inside this method so the log records
                // where the exception was caught.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                System.Diagnostics.StackFrame sf = st.GetFrame(0);
                belralinLog.WriteLog(err.ToString() + "\r\n" + strMsg, sf);
                return false;
            }
        }

        /// <summary>
        /// 删除子项信息
        /// </summary>
        /// <param name="strSubGuid"></param>
        /// <returns></returns>
        private bool DelSubInfo(string strSubGuid)
        {
            string strMsg = string.Empty;
            try
            {
                return m_planCensorService.DelPlanCensorSubPrjInfo(TuShenClient.g_UserInfo.LockNum,
                    TuShenClient.g_UserInfo.FullCorpCode, strSubGuid, ref strMsg);
            }
            catch (Exception err)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                System.Diagnostics.StackFrame sf = st.GetFrame(0);
                belralinLog.WriteLog(err.ToString() + strMsg, sf);
                return false;
            }
        }

        /// <summary>
        /// 添加审图出图信息
        /// </summary>
        /// <param name="strFileExtension">文件扩展名</param>
        /// <param name="strLocalFileName">本地文件名</param>
        /// <param name="strFileGuid">文件guid</param>
        /// <returns></returns>
        private bool AddPlanCensorFilePrjInfo(string strFileExtension, string strLocalFileName, string strFileGuid)
        {
            try
            {
                string strMsg = string.Empty;
                string strDrawName = string.Empty;
                string strDrawNum = string.Empty;
                // Splits the local file name into drawing name and drawing number through the two
                // ref strings, which both start empty.
                FileUpDownloadHelper.AnalysisDrawingFileName(strLocalFileName, ref strDrawName, ref strDrawNum);
                // With a discipline node selected the sub-unit is its parent; with a sub-unit node
                // selected there is no discipline.
                TreeNode subNode = treeViewSubInfo.SelectedNode.Parent ?? treeViewSubInfo.SelectedNode;
                // A sub-unit node gives an empty discipline guid, which is both sent and stored in
                // the local row.
                string strSpecGuid = treeViewSubInfo.SelectedNode.Parent == null ? string.Empty : Convert.ToString(treeViewSubInfo.SelectedNode.Tag);
                bool bRet = m_planCensorService.AddPlanCensorFilePrjInfo(TuShenClient.g_UserInfo.LockNum,
                    TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid,
                    Convert.ToString(subNode.Tag),
                    strSpecGuid, strFileGuid, strDrawName
                    , strDrawNum, strFileExtension, m_CensorStage, ref strMsg);
                if (bRet)
                {
                    // The local row copies what was sent to the service, so the grid shows the
                    // drawing without reloading. stage is written from m_CensorStage to match the
                    // load filter. The row appears in the bound view only if it matches the current
                    // filter.
                    DataRow row = dtPrjDrawInfo.NewRow();
                    // pltguid holds the guid without extension, matching the hidden grid column
                    // used for deletion.
                    row["pltguid"] = strFileGuid;
                    row["prjguid"] = m_CurrentForAttributes.PrjGuid;
                    row["subprjguid"] = Convert.ToString(subNode.Tag);
                    row["pltname"] = strDrawName;
                    row["pltnum"] = strDrawNum;
                    row["FileExtension"] = strFileExtension;
                    row["designcorpcode"] = TuShenClient.g_UserInfo.FullCorpCode;
                    row["specguid"] = strSpecGuid;
                    row["stage"] = m_CensorStage.ToString();
                    // The row joins the table in Added state; the AcceptChanges in
                    // btnDelDraw_Click later commits it along with the deletions.
                    dtPrjDrawInfo.Rows.Add(row);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception err)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                System.Diagnostics.StackFrame sf = st.GetFrame(0);
                belralinLog.WriteLog(err.ToString(), sf);
                return false;
            }
        }

        /// <summary>
        /// 删除审查出图图纸
        /// </summary>
        /// <param name="strFileGuids"></param>
        /// <returns></returns>
        private bool DelDrawInfo(string[] strFileGuids)
        {
            string strMsg = string.Empty;
            try
            {
                return m_planCensorService.DelPlanCenorFilePrjInfo(TuShenClient.g_UserInfo.LockNum,
                    TuShenClient.g_UserInfo.FullCorpCode, strFileGuids, ref strMsg);
            }
            catch (Exception err)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                System.Diagnostics.StackFrame sf = st.GetFrame(0);
                belralinLog.WriteLog(err.ToString() + strMsg, sf);
                return false;
            }
        }

        /// <summary>
        /// 上传图纸文件
        /// </summary>
        /// <param name="strFilePath"></param>
        /// <returns></returns>
        private bool UploadDraw(string strFilePath, string strFileName)
        {
            try
            {
                // A file that no longer exists returns false without calling the service.
                if (!File.Exists(strFilePath))
                {
                    return false;
                }
                // The whole file is read into memory and sent in one call.
                byte[] bytes = File.ReadAllBytes(strFilePath);
                // strFileName is the guid plus extension built in btnAdd_Click, stored under the
                // current project's guid.
                return m_planFIleService.UploadFile(m_CurrentForAttributes.PrjGuid, strFileName, bytes);
            }
            catch (Exception err)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                System.Diagnostics.StackFrame sf = st.GetFrame(0);
                belralinLog.WriteLog(err.ToString(), sf);
                return false;
            }
        }

        /// <summary>
        /// 添加专业信息
        /// </summary>
        /// <param name="strSpecName"></param>
        /// <param name="strSubGuid"></param>
        /// <param name="strSpecGuid"></param>
        private bool AddSpecInfo(string strSpecName, string strSubGuid, string strSpecGuid)
        {
            string strMsg = string.Empty;
            try
            {
                bool bRet = m_planCensorService.AddPlanCensorSpecPrjInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode,
                    m_CurrentForAttributes.PrjGuid, strSubGuid, strSpecGuid, strSpecName, ref strMsg);
                return bRet;
            }
            catch (Exception err)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                System.Diagnostics.StackFrame sf = st.GetFrame(0);
                // Writes every argument and strMsg with the exception, so a failed add can be
                // traced from the log alone.
                belralinLog.WriteLog("LockNum:" + TuShenClient.g_UserInfo.LockNum + "\r\nFullCorpCode:" + TuShenClient.g_UserInfo.FullCorpCode + "\r\nPrjGuid:" + m_CurrentForAttributes.PrjGuid
                    + "\r\nSubGuid" + strSubGuid + "\r\nSpecGuid:" + strSpecGuid + "\r\nSpecName" + strSpecName + "\r\nMessage:" + strMsg + "\r\nErrorMessage" + err.ToString(), sf);
                return false;
            }
        }

        /// <summary>
        /// 删除专业信息
        /// </summary>
        /// <param name="strSpecGuid">专业guid</param>
        /// <returns></returns>
        private bool DelSpecInfo(string strSpecGuid)
        {
            string strMsg = string.Empty;
            try
            {
                // Returns the service's result unchanged; the caller removes the tree node only
                // when it is true.
                bool bRet = m_planCensorService.DelPlanCensorSpecInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, strSpecGuid, ref strMsg);
                return bRet;
            }
            catch (Exception err)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace(new System.Diagnostics.StackFrame(true));
                System.Diagnostics.StackFrame sf = st.GetFrame(0);
                belralinLog.WriteLog("SpecGuid:" + strSpecGuid + err.ToString() + "\r\n" + strMsg, sf);
                return false;
            }
        }
        #endregion
    }
}
