/*
 * Manages the project's material tree, in which catalogs and uploaded files are rows of
 * Project.Instance.CurrPrjData.dtblMaterial, each bound to a RENTEVIATreeNode and linked to its
 * parent through row_guid and prow_guid. Each toolbar action follows the same order: change the
 * DataTable, submit it through ProjectDataSubmit.SubmitMaterialData with the matching
 * DataRowState, then update the tree. Node icons come from imageList1, whose slots must line up
 * with the IconIndexes constants. Catalog rows have CatalogType "2" and file rows have "1", and
 * rows with SystemCatalog "1" cannot be deleted, renamed or dragged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using UploadOperationLogic;



namespace IxvaNix
{
    /// <summary>
    /// 材料附件管理控件
    /// </summary>
    internal partial class AddMaterial : BaseForm
    {
        /// <summary>
        /// Builds the form, fills the icons and binds the tree to the material table. fillImageList
        /// runs before binding so the icon slots exist when the nodes are first drawn.
        /// </summary>
        public AddMaterial()
        {
            InitializeComponent();
            fillImageList();
            // Setting DataSource builds the nodes from the table, using the designer's row_guid
            // and prow_guid key fields and the catalogname display field.
            this.treeView1.DataSource = Project.Instance.CurrPrjData.dtblMaterial;

            this.treeView1.AfterCollapse += new TreeViewEventHandler(treeView1_AfterCollapse);
            this.treeView1.AfterExpand += new TreeViewEventHandler(treeView1_AfterExpand);
            this.treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
            // Binding leaves every node on the default icon, so a recursive pass gives each file
            // its type icon and each catalog its folder icon.
            SetFileNodeImage(treeView1.Nodes);

            // Users in Chongqing with the even privilege type are read-only, so the form's buttons
            // are switched with the "1" argument.
            if (TuShenClient.g_UserInfo.CityName.Contains("重庆") && TuShenClient.g_UserInfo.PrivilegeType.Equals(UserInfo.UserPrivilegeType.even))
            {
                ECAUtility.SetFormButtonEnabled(this, "1");//只读用户控制
            }

        }

        /// <summary>
        /// Files cannot hold children, so "add file" is enabled only while a catalog node is
        /// selected.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RENTEVIATreeNode node = e.Node as RENTEVIATreeNode;
            if (JudgeFile(node))
            {
                this.tsbAddFile.Enabled = false;
            }
            else
            {
                this.tsbAddFile.Enabled = true;
            }
        }
        /// <summary>
        /// The open-folder icon is set only when the node has children; an empty catalog keeps the
        /// closed icon.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                e.Node.ImageIndex = IconIndexes.FolderOpened;
                e.Node.SelectedImageIndex = e.Node.ImageIndex;
            }
        }
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            e.Node.ImageIndex = IconIndexes.FolderClosed;
            e.Node.SelectedImageIndex = e.Node.ImageIndex;
        }
        /// <summary>
        /// A row is a system catalog when its SystemCatalog column reads "1"; ToString lets a
        /// numeric or string value match.
        /// </summary>
        private bool JudgeSystemCatalog(RENTEVIATreeNode node)
        {
            DataRowView rView = node.DataBoundItem;
            if (rView["SystemCatalog"].ToString() == "1")
                return true;
            return false;
        }
        /// <summary>
        /// A row is a file when its CatalogType column reads "1". The comparison goes through
        /// ToString, so it matches both the string "1" set by the catalog path and the integer 1
        /// set by tsbAddFile_Click.
        /// </summary>
        private bool JudgeFile(RENTEVIATreeNode node)
        {
            DataRowView rView = node.DataBoundItem;
            if (rView["CatalogType"].ToString() == "1")
                return true;
            return false;
        }

        /// <summary>
        /// [以后当会一个阶段多次审批的情况下，需要注意添加目录的时候]
        /// 注意：添加目录和添加文件均使用的是这个规则
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool JudgeFileCanDelete(RENTEVIATreeNode node)
        {
            // The row may be changed when its CensorPhaseID equals the current project's phase or
            // is empty. For example, with current phase "P2", rows tagged "P2" or "" pass and a
            // row tagged "P1" is refused. Any error while reading the row also counts as refused.
            try
            {
                DataRowView rView = node.DataBoundItem;
                return Project.Instance.CurrPrjDesc.strCensorPhaseID.Equals(rView["CensorPhaseID"].ToString()) || rView["CensorPhaseID"].ToString().Equals(string.Empty);
            }
            catch (Exception e)
            {
                return false;
            }

        }
        /// <summary>
        /// Walks the tree depth first, setting each node's image and selected image to the same
        /// index, so selection does not swap the icon.
        /// </summary>
        private void SetFileNodeImage(TreeNodeCollection treeNodes)
        {
            if (treeNodes == null || treeNodes.Count == 0)
                return;

            foreach (RENTEVIATreeNode node in treeNodes)
            {
                SetFileNodeImage(node.Nodes);
                node.ImageIndex = getImageIndex(node);
                node.SelectedImageIndex = node.ImageIndex;
            }
        }
        /// <summary>
        /// Takes the last row of the table's default view as the new node's bound row, so it must
        /// run right after the row has been added to dtblMaterial. Text and keys come from the
        /// passed row.
        /// </summary>
        private RENTEVIATreeNode AddNode(RENTEVIATreeNode pnode, DataRow row)
        {
            int dataindex = -1;
            DataRowView rView = Project.Instance.CurrPrjData.dtblMaterial.DefaultView[Project.Instance.CurrPrjData.dtblMaterial.DefaultView.Count - 1];
            string text = row["catalogName"].ToString();
            string key = row["row_guid"].ToString();
            string pkey = row["prow_guid"].ToString();

            RENTEVIATreeNode node = treeView1.AddNode(pnode.Nodes, rView, text, key, pkey, dataindex);
            node.ImageIndex = getImageIndex(node);
            node.SelectedImageIndex = node.ImageIndex;
            return node;
        }
        /// <summary>
        /// Appends four file-type icons after the two folder images the designer loads from
        /// resources, giving slots 0 to 5 in IconIndexes order.
        /// </summary>
        private void fillImageList()
        {
            try
            {
                Hashtable iconsInfo = RegisteredFileType.GetFileTypeAndIcon();
                imageList1.Images.Add(getIcon(iconsInfo, ".pdf"));
                imageList1.Images.Add(getIcon(iconsInfo, ".zip"));
                imageList1.Images.Add(getIcon(iconsInfo, ".rar"));
                imageList1.Images.Add(getIcon(iconsInfo, ".7z"));
            }
            catch (Exception e)
            {
                // Any failure, including an extension with no registered icon, clears the list and
                // loads six built-in images. Any icons added before the failure are dropped, so
                // the indexes stay aligned; zip, rar and 7z all share the rar image here.
                imageList1.Images.Clear();
                imageList1.Images.Add(global::IxvaNix.Properties.Resources.FolderClosed);
                imageList1.Images.Add(global::IxvaNix.Properties.Resources.Folder);
                imageList1.Images.Add(global::IxvaNix.Properties.Resources.pdf);
                imageList1.Images.Add(global::IxvaNix.Properties.Resources.rar);
                imageList1.Images.Add(global::IxvaNix.Properties.Resources.rar);
                imageList1.Images.Add(global::IxvaNix.Properties.Resources.rar);
            }
        }
        /// <summary>
        /// Looks up the icon source registered for the extension and throws if there is none, which
        /// sends fillImageList into its fallback.
        /// </summary>
        private Icon getIcon(Hashtable iconsInfo, string extension)
        {
            if (iconsInfo.ContainsKey(extension))
            {
                return RegisteredFileType.ExtractIconFromFile(iconsInfo[extension].ToString());
            }
            throw new Exception();
        }
        /// <summary>
        /// File nodes get an icon by their extension, compared without regard to case, so
        /// "Plan.ZIP" maps to Zip. A file with any other extension falls through to the folder
        /// icons, the same as a catalog.
        /// </summary>
        private int getImageIndex(RENTEVIATreeNode node)
        {
            if (JudgeFile(node))
            {
                string fileName = node.Text;
                string extension = Path.GetExtension(fileName);
                if (extension.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    return IconIndexes.Pdf;
                }
                if (extension.Equals(".Zip", StringComparison.OrdinalIgnoreCase))
                {
                    return IconIndexes.Zip;
                }
                if (extension.Equals(".Rar", StringComparison.OrdinalIgnoreCase))
                {
                    return IconIndexes.Rar;
                }
                if (extension.Equals(".7z", StringComparison.OrdinalIgnoreCase))
                {
                    return IconIndexes._7z;
                }
            }
            if (node.IsExpanded)
            {
                return IconIndexes.FolderOpened;
            }
            return IconIndexes.FolderClosed;
        }

        /// <summary>
        /// 文件或目录图片索引
        /// </summary>
        private struct IconIndexes
        {
            public const int FolderClosed = 0;
            public const int FolderOpened = 1;
            public const int Pdf = 2;
            public const int Zip = 3;
            public const int Rar = 4;
            public const int _7z = 5;
        }

        /// <summary>
        /// 删除选中的节点
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // Checks run in order: a node must be selected, it must not be a system catalog, and
            // it must belong to the current review phase; each failure shows a message and stops.
            if (treeView1.SelectedNode == null)
            {
                ECAUtility.ShowInfo("请您选择要删除的节点！", this);
                return;
            }
            if (JudgeSystemCatalog((RENTEVIATreeNode)treeView1.SelectedNode))
            {
                ECAUtility.ShowInfo("删除失败！原因：系统节点无法删除。", this);
                return;
            }
            if (!JudgeFileCanDelete((RENTEVIATreeNode)treeView1.SelectedNode))
            {
                ECAUtility.ShowInfo("删除失败！原因：不能删除非本图审阶段附件。", this);
                return;
            }
            // Nodes.Count counts only direct children, so a catalog holding two sub-catalogs with
            // five files each reports 2. Anything but Yes, including Cancel, aborts.
            if (treeView1.SelectedNode.Nodes.Count > 0)
            {
                if (MessageBox.Show(this.FindForm(), "当前节点包含"+treeView1.SelectedNode.Nodes.Count.ToString()+"个子节点，您确定要删除吗？", "系统提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }
            else
            {
                if (MessageBox.Show(this.FindForm(), "您确定要删除选定的资料条目吗？", "系统提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }

            try
            {
                RENTEVIATreeNode node = treeView1.SelectedNode as RENTEVIATreeNode;
                RemoveNode(node);
                // The rows are removed first, and then the deletions are submitted; an error in
                // either is shown to the user.
                ProjectDataSubmit.SubmitMaterialData(DataRowState.Deleted);
            }
            catch (Exception ee)
            {
                ECAUtility.ShowError(ee.Message, this);
            }
        }
        private void RemoveNode(RENTEVIATreeNode pNode)
        {
            // Children are removed depth first so each bound row is removed before its parent; a
            // copy of the child list is walked, as each removal shortens the list itself.
            foreach (RENTEVIATreeNode node in new ArrayList(pNode.Nodes))
            {
                RemoveNode(node);
            }
            pNode.Remove(true);
        }
        /// <summary>
        /// Adds a child catalog under the selected node, which may itself be a file, since only a
        /// null selection is checked. The new row is handed to AddMaterialCatalogForm before any
        /// key is set, and catalogName is read from it afterwards.
        /// </summary>
        private void tsbAddLowerCatalog_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                ECAUtility.ShowInfo("请您先选择上级目录节点！", this);
                return;
            }
            RENTEVIATreeNode node = (RENTEVIATreeNode)treeView1.SelectedNode;
            DataRow row = Project.Instance.CurrPrjData.dtblMaterial.NewRow();
            AddMaterialCatalogForm addMaterialCatalogForm = new AddMaterialCatalogForm(row);
            if (addMaterialCatalogForm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // 构造新行
                    row["row_guid"] = ECAUtility.GetGuid();
                    row["prow_guid"] = node.Row_Guid;
                    row["SystemCatalog"] = "0";
                    row["CatalogType"] = "2";
                    // The virtual path joins the parent's tree path and the new name with a
                    // backslash, for example "Materials\Drawings" plus "Plans" gives
                    // "Materials\Drawings\Plans".
                    row["FileVirtualPath"] = node.FullPath + "\\" + row["catalogName"].ToString();
                    row["CensorPhaseID"] = Project.Instance.CurrPrjDesc.strCensorPhaseID;

                    // 提交行
                    Project.Instance.CurrPrjData.dtblMaterial.Rows.Add(row);
                    ProjectDataSubmit.SubmitMaterialData(DataRowState.Added);

                    // 添加节点树
                    RENTEVIATreeNode cNode = AddNode(node, row);

                    // 展开节点
                    cNode.Expand();
                    treeView1.SelectedNode = cNode;
                }
                catch (Exception ee)
                {
                    ECAUtility.ShowError(ee.Message, this);
                    // Undoes edits on the row if adding, submitting or building the node fails.
                    row.RejectChanges();
                }
            }
        }
        private void tsbModifyCatalog_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null)
            {
                ECAUtility.ShowInfo("请您选择要修改的目录！", this);
                return;
            }
            if (JudgeSystemCatalog((RENTEVIATreeNode)treeView1.SelectedNode))
            {
                ECAUtility.ShowInfo("系统节点无法修改！", this);
                return;
            }

            RENTEVIATreeNode node = (RENTEVIATreeNode)treeView1.SelectedNode;
            // The dialog edits the bound row in place, so on OK the changes are already in the
            // table and only need submitting.
            AddMaterialCatalogForm amcForm = new AddMaterialCatalogForm(node.DataBoundItem.Row);
            if (amcForm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // 提交行
                    ProjectDataSubmit.SubmitMaterialData(DataRowState.Modified);
                    // 添加节点树
                    node.Text = node.DataBoundItem["catalogName"].ToString();
                }
                catch (Exception ee)
                {
                    ECAUtility.ShowError(ee.Message, this);
                }
            }
        }
        /// <summary>
        /// Uploads each chosen file as a child row of the selected catalog. A failure on one file
        /// is recorded and the loop goes on with the next.
        /// </summary>
        private void tsbAddFile_Click(object sender, EventArgs e)
        {
            if (treeView1.SelectedNode == null || JudgeFile(treeView1.SelectedNode as RENTEVIATreeNode))
            {
                ECAUtility.ShowInfo("请您先选择目录节点！", this);
                return;
            }
            RENTEVIATreeNode node = (RENTEVIATreeNode)treeView1.SelectedNode;
            openFileDialog1.Title = "正在将文件添加到《" + node.FullPath + "》目录";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                treeView1.BeginUpdate();
                StringBuilder sb = new StringBuilder();
                int totalCount = openFileDialog1.FileNames.Length;
                // Starts at the file count and loses one per failure. With 3 files of which one is
                // too large, the summary reports 2 successes and lists the failed file.
                int successCount = totalCount;
                // Holds the last successfully added node, which is expanded and selected only when
                // every file succeeded.
                RENTEVIATreeNode eNode = null;

                using (ProgressBarHelper progressBarHelper = new ProgressBarHelper(totalCount, "正在提交文件，请稍候..."))
                {
                    int fileIndex = 0;
                    foreach (string fileName in openFileDialog1.FileNames)
                    {
                        string fileNameByShort = Path.GetFileName(fileName);
                        progressBarHelper.SetDisplayText("正在提交第 " + (++fileIndex).ToString() + " 个文件：" + fileNameByShort);
                        try
                        {
                            // 构造新行
                            DataRow row = Project.Instance.CurrPrjData.dtblMaterial.NewRow();
                            string guid = ECAUtility.GetGuid();
                            row["row_guid"] = guid;
                            row["catalogName"] = fileNameByShort;
                            row["prow_guid"] = node.Row_Guid;
                            row["systemcatalog"] = 0;
                            row["catalogtype"] = 1;
                            row["filevirtualpath"] = node.FullPath + "\\" + fileNameByShort;
                            row["CensorPhaseID"] = Project.Instance.CurrPrjDesc.strCensorPhaseID;

                            // 提交行
                            Project.Instance.CurrPrjData.dtblMaterial.Rows.Add(row);

                            // 上传附件
                            string FilePath = string.Empty;
                            string errorMsg = string.Empty;
                            // The size check runs first, so an oversized file is never uploaded.
                            // The row is added to the table beforehand because AddNode reads the
                            // newest view row.
                            if (CheckZipLength(fileName, ref errorMsg) && ECAUtility.UploadFile(guid, fileName, ref FilePath))
                            {
                                eNode = AddNode(node, row);
                            }
                            else
                            {
                                // Rejecting an added row removes it from the table. The error text
                                // is the size message when there is one, and otherwise the string
                                // that UploadFile left in FilePath.
                                row.RejectChanges();
                                if (string.IsNullOrEmpty(errorMsg))
                                {
                                    throw new Exception(FilePath);
                                }
                                else
                                {
                                    throw new Exception(errorMsg);
                                }
                            }
                            // Submission happens per file, only after its upload and tree node
                            // succeeded.
                            ProjectDataSubmit.SubmitMaterialData(DataRowState.Added);
                        }
                        catch (Exception ee)
                        {
                            successCount--;
                            sb.AppendLine(fileNameByShort + "（" + ee.Message + "）");
                        }
                        progressBarHelper.Next();
                    }
                }

                if (sb.Length > 0)
                {
                    ECAUtility.ShowInfo("成功上传 " + successCount + " 个文件，以下文件上传失败，请重新上传！\r\n" + sb.ToString(), this);
                }
                else
                {
                    ECAUtility.ShowInfo("成功上传所有文件，共 " + successCount.ToString() + " 个。", this);
                    if (eNode != null)
                    {
                        eNode.Expand();
                        treeView1.SelectedNode = eNode;
                    }
                }
                // Pairs with BeginUpdate above so the tree redraws once after the batch.
                treeView1.EndUpdate();
            }
        }
        //检测上传文件大小
        private bool CheckZipLength(string filePath, ref string errorMsg)
        {
            bool ret = true; ;
            string ExtensionName = Path.GetExtension(filePath);
            FileInfo fifo = new FileInfo(filePath);
            // Converts the limit from megabytes to bytes; a limit of 20 gives 20 × 1024 × 1024 =
            // 20,971,520 bytes. The check applies to every extension.
            long zipsize = AppInfo.MaterialFileMaxSize * 1024 * 1024;
            if (fifo.Length > zipsize)
            {
                errorMsg = "上传文件大小不得超过" + AppInfo.MaterialFileMaxSize.ToString() + "MB！";
                ret = false;
            }
            return ret;
        }
        private void treeView1_DragDrop(object sender, DragEventArgs e)
        {
            // The data format is the node's full type name, matching what treeView1_ItemDrag
            // passes to DoDragDrop.
            if (e.Data.GetDataPresent("IxvaNix.RENTEVIATreeNode"))
            {
                try
                {
                    RENTEVIATreeNode draggedNode = (RENTEVIATreeNode)e.Data.GetData("IxvaNix.RENTEVIATreeNode");

                    // 忽略依然为相同的父节点
                    Point point = ((RENTEVIATreeView)sender).PointToClient(new Point(e.X, e.Y));
                    RENTEVIATreeNode desNode = (RENTEVIATreeNode)((RENTEVIATreeView)sender).GetNodeAt(point);
                    // Dropping onto the current parent would change nothing, so it is skipped.
                    if (draggedNode.Parent == desNode)
                        return;
                    // Dropping onto the node itself or one of its descendants would make the row
                    // its own ancestor, so such a drop does nothing.
                    for (TreeNode node = desNode; node != null; node = node.Parent)
                        if (node == draggedNode)
                            return;

                    // 保存到数据库
                    RENTEVIATreeNode cloneNode = (RENTEVIATreeNode)draggedNode.Clone();
                    DataRowView rView = cloneNode.DataBoundItem;
                    cloneNode.PNodeValue = desNode.Row_Guid;
                    rView["PRow_Guid"] = desNode.Row_Guid;
                    // Only the moved node's own virtual path is rebuilt from the target's path and
                    // its text.
                    rView["FileVirtualPath"] = desNode.FullPath + "\\" + cloneNode.Text;
                    ProjectDataSubmit.SubmitMaterialData(DataRowState.Modified);

                    // 刷新树形控件
                    desNode.Nodes.Insert(desNode.Nodes.Count, cloneNode);
                    treeView1.SelectedNode = cloneNode;
                    desNode.Expand();
                    draggedNode.Remove();
                }
                catch (Exception ee)
                {
                    ECAUtility.ShowError(ee.Message, this);
                }
            }
        }
        private void treeView1_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("IxvaNix.RENTEVIATreeNode"))
            {
                RENTEVIATreeNode node = (RENTEVIATreeNode)e.Data.GetData("IxvaNix.RENTEVIATreeNode");
                // System catalogs show the no-drop cursor, so they cannot be moved; any other data
                // format is refused as well.
                if (JudgeSystemCatalog(node))
                {
                    e.Effect = DragDropEffects.None;
                }
                else
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        private void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only left-button drags start a move, and the dragged item is the tree node itself.
            if (e.Button == MouseButtons.Left)
            {
                base.DoDragDrop(e.Item, DragDropEffects.Move);
            }
        }

        private void tsbtnHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("1.选择目录，点击“添加目录”按钮即可添加。\r\n2.选中目录点击“修改目录名称按钮”即可修改。\r\n3.选中目录，点击“添加文件”按钮，文件就添加在此目录下了。\r\n4.选择目录或文件，点击“删除”按钮，即可删除。"
                , "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
    }
}
