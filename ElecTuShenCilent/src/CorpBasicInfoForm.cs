/*
 * Loads the logged-in company's record, staff list and supporting-file tree from the service when
 * the form opens, and sends edits back through it. The form load fills the region combos first,
 * which also sets the shared address prompt, and only then loads the company fields, because those
 * fields are matched against the region list and the prompt. The certificate tree is built from
 * the catalog table before file rows are attached to it, since files find their parent catalog by
 * node name. Tree nodes are named "Catalog" or "File" plus a server id, and the add and delete
 * handlers pick their action and their id from that prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    public partial class CorpBasicInfoForm : UploadOperationLogic.baseForm
    {
        #region 编辑器

        /// <summary>
        /// Positions in imgList, following the key order set in the designer: 0 Modify, 1 Material,
        /// 2 FolderClosed, 3 FolderOpened, 4 pdf, 5 rar, 6 copy; "others" therefore shows the copy
        /// icon.
        /// </summary>
        private struct IconIndexes
        {
            public const int Modify = 0;
            public const int Material = 1;
            public const int FolderClosed = 2;
            public const int FolderOpened = 3;
            public const int Pdf = 4;
            public const int Zip = 5;
            public const int others = 6;
        }

        #endregion

        /// <summary>
        /// Static, so every instance of the form shares it: the province+city+region prefix that
        /// InitializeProvinceAndCity computes and that the address box is refilled with when empty;
        /// an address still equal to it counts as not filled in.
        /// </summary>
        static string addressPrompt = "";
        /// <summary>
        /// Server directory name passed to the upload helper for the provincial filing certificate.
        /// </summary>
        static string m_corpCertificateDirName = "CorpCerificateDir";

        public CorpBasicInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the staff grid from the server; on a null table the message is shown and the
        /// grid keeps its old data source.
        /// </summary>
        private void getCorpPersonnelInfoFromServer()
        {
            string strMsg = string.Empty;
            // With auto-generation off, only the designer's five columns appear, bound by
            // DataPropertyName.
            this.dgvPersonnel.AutoGenerateColumns = false;
            DataTable dt = m_eiClientService.GetCorpPersonnelInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, "", ref strMsg);
            if (dt == null)
            {
                MessageBox.Show(strMsg);
                return;
            }

            // The table starts with only an auto-increment column seeded at 1; Merge then adds the
            // server columns and rows, and each merged row takes the next value, so three staff
            // rows are numbered 1, 2, 3 in the "viewRowNum" column that the first grid column
            // binds to.
            DataTable dtAll = new DataTable();
            DataColumn dc = new DataColumn();
            dc.ColumnName = "viewRowNum";
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = 1;
            dc.AutoIncrementStep = 1;
            dtAll.Columns.Add(dc);
            dtAll.Merge(dt);
            this.dgvPersonnel.DataSource = dtAll;
        }

        /// <summary>
        /// 构建材料文件目录
        /// </summary>
        /// <param name="dtCertificateCatalog"></param>
        private void buildCorpCertificateCatalog(DataTable dtCertificateCatalog)
        {
            List<DataRow> hasAddedRowList = new List<DataRow>();
            tvCorpCertificateFiles.Nodes.Clear();
            // Catalog rows may arrive with a child before its parent, so the rows are scanned
            // repeatedly: a child whose parent node does not exist yet is skipped and picked up on
            // a later pass. The outer loop stops once every row is placed, or after as many passes
            // as there are rows; a row whose parent id never appears is left out of the tree.
            for (int i = 0, s = dtCertificateCatalog.Rows.Count; i < s && dtCertificateCatalog.Rows.Count > hasAddedRowList.Count; i++)
            {
                foreach (DataRow dr in dtCertificateCatalog.Rows)
                {
                    if (hasAddedRowList.Contains(dr)) continue;
                    // A parent id of "-1" marks a top-level catalog; its node goes at the tree
                    // root with the Material icon.
                    if (dr["ParentCatalogId"].ToString().Equals("-1"))//在添加第一级目录
                    {
                        TreeNode newNode = new TreeNode();
                        newNode.Name = "Catalog" + dr["CatalogID"].ToString();
                        newNode.Text = dr["CatalogName"].ToString();
                        newNode.ImageIndex = IconIndexes.Material;
                        this.tvCorpCertificateFiles.Nodes.Add(newNode);
                        hasAddedRowList.Add(dr);
                    }
                    else//添加子节点
                    {
                        // Find with searchAllChildren true looks for the parent's "Catalog"+id key
                        // at any depth, so nesting can go beyond two levels.
                        TreeNode[] tns = this.tvCorpCertificateFiles.Nodes.Find("Catalog" + dr["ParentCatalogId"].ToString(), true);
                        if (tns.Length > 0)
                        {
                            TreeNode newNode = new TreeNode();
                            newNode.Name = "Catalog" + dr["CatalogID"].ToString();
                            newNode.Text = dr["CatalogName"].ToString();
                            newNode.ImageIndex = IconIndexes.FolderClosed;
                            tns[0].Nodes.Add(newNode);
                            hasAddedRowList.Add(dr);
                        }
                    }
                }
            }
            // Expanding raises AfterExpand for each node, and the handlers attached in the form
            // load then set the open-folder icons.
            this.tvCorpCertificateFiles.ExpandAll();
        }

        /// <summary>
        /// Attaches one node per uploaded file under its catalog node, so it must run after
        /// buildCorpCertificateCatalog; a null table with an empty message returns without any
        /// prompt.
        /// </summary>
        private void getCorpCertficateFilesInfo()
        {
            string strMsg = string.Empty;
            DataTable dtOut = m_eiClientService.GetCorpCertificateFileInfo(TuShenClient.g_UserInfo.LockNum,
                TuShenClient.g_UserInfo.FullCorpCode, string.Empty, ref strMsg);

            if (dtOut == null)
            {
                if (!strMsg.Equals(string.Empty))
                {
                    MessageBox.Show(strMsg);
                }
                return;
            }
            List<DataRow> hasAddedRowList = new List<DataRow>();
            // Same bounded multi-pass scan as the catalog build; a file whose CatalogId matches no
            // node is tried again on each pass and is never shown.
            for (int i = 0, s = dtOut.Rows.Count; i < s && dtOut.Rows.Count > hasAddedRowList.Count; i++)
            {
                foreach (DataRow dr in dtOut.Rows)
                {
                    if (hasAddedRowList.Contains(dr)) continue;
                    TreeNode[] tempTns = this.tvCorpCertificateFiles.Nodes.Find("Catalog" + dr["CatalogId"].ToString(), true);
                    if (tempTns.Length > 0)
                    {
                        TreeNode tempTn = new TreeNode();
                        // The "File" prefix plus the server guid is what the delete handler strips
                        // to get the id it sends back.
                        tempTn.Name = "File" + dr["fileGuid"].ToString();
                        tempTn.Text = dr["FileName"].ToString() + dr["FileExtension"].ToString();
                        tempTn.ImageIndex = getFileIconIndex(dr["FileExtension"].ToString());
                        tempTns[0].Nodes.Add(tempTn);
                        // Recomputes the "(n)" child count on the catalog's caption after each
                        // added file.
                        RefreshTreeNodeText(tempTns[0]);
                        hasAddedRowList.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Expects a table with at least one row; only row 0 is read. Besides filling the text
        /// boxes, it chooses read-only or editable mode and the review button caption from the
        /// CaseResult column.
        /// </summary>
        private void InitializeWithDataTable(DataTable corpBasicInfo)
        {
            this.tbCorpName.Text = corpBasicInfo.Rows[0]["CorpName"].ToString();
            this.tbCorpCode.Text = corpBasicInfo.Rows[0]["CorpCode"].ToString();
            this.tbLegalMan.Text = corpBasicInfo.Rows[0]["LegalMan"].ToString();
            // Setting the text raises tbaddress_TextChanged, so an empty address from the server
            // is replaced by the address prompt.
            this.tbaddress.Text = corpBasicInfo.Rows[0]["address"].ToString();

            this.tbTitleLevelName1.Text = corpBasicInfo.Rows[0]["TitleLevelName1"].ToString();
            this.tbTitleLevelName2.Text = corpBasicInfo.Rows[0]["TitleLevelName2"].ToString();
            this.tbTitleLevelName3.Text = corpBasicInfo.Rows[0]["TitleLevelName3"].ToString();
            this.tbTitleLevelName4.Text = corpBasicInfo.Rows[0]["TitleLevelName4"].ToString();

            this.tbCertCode1.Text = corpBasicInfo.Rows[0]["CertCode1"].ToString();
            this.tbCertCode2.Text = corpBasicInfo.Rows[0]["CertCode2"].ToString();
            this.tbCertCode3.Text = corpBasicInfo.Rows[0]["CertCode3"].ToString();
            this.tbCertCode4.Text = corpBasicInfo.Rows[0]["CertCode4"].ToString();
            // The contacts column may be missing from the server table; in that case the field and
            // its label are hidden instead of left blank.
            if (corpBasicInfo.Columns.Contains("LegalManContacts"))
            {
                this.tbLegalManContacts.Text = corpBasicInfo.Rows[0]["LegalManContacts"].ToString();
            }
            else
            {
                this.tbLegalManContacts.Visible = false;
                this.label15.Visible = false;
            }
            // Picks the region whose name appears in the address text; cmbRegionName must already
            // be filled, which the form load does first. If several regions match, the last one in
            // the list wins.
            foreach (string s in cmbRegionName.Items)
            {
                if (this.tbaddress.Text.Contains(s))
                {
                    this.cmbRegionName.Text = s;
                }
            }
            // A DBNull result is turned into "", which takes the same locked path as "1".
            string audintResult = corpBasicInfo.Rows[0]["CaseResult"] == DBNull.Value ? "" : corpBasicInfo.Rows[0]["CaseResult"].ToString();
            // For "" or "1", every text box in the basic-info group becomes read-only and review,
            // certificate upload, file delete and staff edit/delete are disabled, while adding
            // files stays enabled.
            if (audintResult.Equals("") || audintResult.Equals("1"))
            {
                foreach (Control c in this.gbBasicInfo.Controls)
                {
                    TextBox t = c as TextBox;
                    if (t != null)
                    {
                        t.ReadOnly = true;
                    }
                }
                btnCommit.Enabled = false;
                btnUploadCertificate.Enabled = false;
                this.btnDelectCertificateFiles.Enabled = false;
                this.btnAddCertificateFiles.Enabled = true;
                btnDelete.Enabled = false;
                btnAmend.Enabled = false;
            }
            else
            {
                foreach (Control gbControl in this.gbBasicInfo.Controls)
                {
                    TextBox textBox = gbControl as TextBox;
                    // Any other result reopens editing for all boxes except the company code,
                    // which stays read-only as set in the designer.
                    if (textBox != null && textBox.Name != tbCorpCode.Name)
                    {
                        textBox.ReadOnly = false;
                    }
                }
            }
            // A result of "2" changes the caption to "re-initiate review"; every other value
            // restores the default caption.
            if (audintResult.Equals("2"))
            {
                btnCommit.Text = "重新发起审查";
            }
            else
            {
                btnCommit.Text = "发起审查";
            }
            
        }

        /// <summary>
        /// Asks the server for the current review state using the code in the (read-only) company
        /// code box and shows a message for each state.
        /// </summary>
        private void btnCheckRegistration_Click(object sender, EventArgs e)
        {
            string strMsg = "";
            bool bResult = false;
            DataTable dtCorpBasicInfo = m_eiClientService.GetCorpBasicInfoForZhangQiuUploadToolLogin(this.tbCorpCode.Text.Trim(), "", "", ref bResult, ref strMsg);

            if (dtCorpBasicInfo == null || dtCorpBasicInfo.Rows.Count == 0)
            {
                MessageBox.Show(strMsg);
                return;
            }
            // The indexer does not return null for an empty cell; a DBNull cell gives "" from
            // ToString, so it lands in the first branch with the server's message.
            string audintResult = dtCorpBasicInfo.Rows[0]["CaseResult"] != null ? dtCorpBasicInfo.Rows[0]["CaseResult"].ToString() : "";
            if (audintResult.Equals("") || audintResult.Equals("0"))
            {
                MessageBox.Show(strMsg);
            }
            else if (audintResult.Equals("2"))
            {
                // For "2" the reviewer's advice from CaseAdvice is added below the server message.
                string advice = dtCorpBasicInfo.Rows[0]["CaseAdvice"].ToString();
                MessageBox.Show(strMsg + "\r\n未通过意见：" + advice);
            }
            else
            {
                // Any other value shows the approved message.
                MessageBox.Show("已通过审核，可正常登录使用！");
            }



        }

        private void cmbboxcity_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void CorpBasicInfoForm_Load(object sender, EventArgs e)
        {
            // These handlers must be attached before the tree is built, so that ExpandAll in
            // buildCorpCertificateCatalog sets the folder icons.
            this.tvCorpCertificateFiles.AfterCollapse += new TreeViewEventHandler(treeView1_AfterCollapse);
            this.tvCorpCertificateFiles.AfterExpand += new TreeViewEventHandler(treeView1_AfterExpand);
            // Must run before the address box is set and before InitializeCorpInfo, because it
            // produces addressPrompt and the region items those steps use.
            InitializeProvinceAndCity();
            this.tbaddress.Text = addressPrompt;
            InitializeCorpInfo();
            getCorpPersonnelInfoFromServer();
            DataTable dt = CorpBasicInfo.GetCorpCertificateCatalog(m_eiClientService);
            buildCorpCertificateCatalog(dt);
            getCorpCertficateFilesInfo();
        }

        /// <summary>
        /// Fills the province, city and region combos, preferring the service's city record for the
        /// user's CityNum and falling back to the local configuration table when the call fails or
        /// returns nothing.
        /// </summary>
        private void InitializeProvinceAndCity()
        {
            XmlDocument doc = new XmlDocument();
            // Builds the parameter XML <root><params AdmCode="..."/></root> for the stored
            // procedure.
            XmlElement root = doc.CreateElement("root"); //加进为根节点 
            doc.AppendChild(root);
            XmlElement pm = doc.CreateElement("params"); //建立子节点 
            root.AppendChild(pm);
            pm.SetAttribute("AdmCode", TuShenClient.g_UserInfo.CityNum); //向子节点写入属性 

            string strMsg = string.Empty;
            DataSet ds = null;
            try
            {
                CityName = TuShenClient.g_UserInfo.CityName;
                ds = m_eiClientService.ExecuteStoredProceduresGetTable(string.Empty,
                    new string[] { "ECA_GetCityInfo" }, new string[] { doc.InnerXml }, ref strMsg);

            }
            catch (Exception ex)
            {
                // The error text is kept only locally; a failed call simply leads to the
                // configuration fallback below.
                strMsg = ex.ToString();
            }
            if (ds != null)
            {
                // Only row 0 supplies the province and city; rows beyond it are used only as
                // region names.
                DataTable cityInfo = ds.Tables[0];
                cmbProvinceName.Items.Add(cityInfo.Rows[0]["ProvinceName"].ToString());
                cmbCityName.Items.Add(cityInfo.Rows[0]["CityName"].ToString());
                // Detached before setting the text, since a selection change would otherwise run
                // the handler that clears the city items and reloads them from the configuration
                // table, dropping the city just added.
                cmbProvinceName.SelectedIndexChanged -= cmbboxprjprovice_SelectedIndexChanged;
                cmbProvinceName.Text = cityInfo.Rows[0]["ProvinceName"].ToString();
                this.cmbProvinceName.Enabled = false;
                cmbCityName.Text = cityInfo.Rows[0]["CityName"].ToString();
                this.cmbCityName.Enabled = false;

                // A CodeType of "2" lists every returned region and leaves the region combo
                // selectable; otherwise the single region is selected and locked.
                if (cityInfo.Rows[0]["CodeType"].ToString().Equals("2"))
                {
                    foreach (DataRow cityInfoRow in cityInfo.Rows)
                    {
                        cmbRegionName.Items.Add(cityInfoRow["RegionName"].ToString());
                    }
                }
                else
                {
                    cmbRegionName.Items.Add(cityInfo.Rows[0]["RegionName"].ToString());
                    cmbRegionName.Text = cityInfo.Rows[0]["RegionName"].ToString();
                    cmbRegionName.Enabled = false;
                }
            }
            else
            {
                //获取省份信息
                foreach (string province in m_config.ProvinceAndCity.Keys)
                {
                    // In the fallback the province handler is still attached, so setting the
                    // province text below loads that province's cities before the city text is
                    // set.
                    cmbProvinceName.Items.Add(province);
                }
                cmbProvinceName.Text = TuShenClient.g_UserInfo.ProvinceName;
                cmbCityName.Text = TuShenClient.g_UserInfo.CityName;
                // A combo is locked only when the user profile supplied a value for it; the city
                // is locked only if the province was locked too.
                if (!cmbProvinceName.Text.Equals(string.Empty))
                {
                    cmbProvinceName.Enabled = false;
                    if (!cmbCityName.Text.Equals(string.Empty))
                    {
                        cmbCityName.Enabled = false;
                    }
                }
                // Hidden with no items, so the region adds nothing to the prompt; with province
                // "P" and city "C" the prompt becomes "PC".
                this.cmbRegionName.Visible = false;
            }
            // When the city name contains this text, the city combo is hidden and left out of the
            // prompt, so province "P" and region "R" give "PR" instead of province+city+region.
            if (cmbCityName.Text.Contains("重庆"))
            {
                this.cmbCityName.Visible = false;
                addressPrompt = cmbProvinceName.Text + this.cmbRegionName.Text;
            }
            else
            {
                addressPrompt = cmbProvinceName.Text + cmbCityName.Text + this.cmbRegionName.Text;
            }
        }
        /// <summary>
        /// Reloads the company record and reapplies it to the form; the save and review handlers
        /// call this to refresh the lock state after they succeed.
        /// </summary>
        private void InitializeCorpInfo()
        {
            string errMsg = "";
            DataTable corpBasicInfo = m_eiClientService.GetCorpBasicInfo(TuShenClient.g_UserInfo.FullCorpCode, "", "", ref errMsg);
            if (corpBasicInfo == null)
            {
                MessageBox.Show(errMsg);
                return;
            }
            InitializeWithDataTable(corpBasicInfo);
        }

        /// <summary>
        /// The handler detaches itself while writing the prompt, because setting Text inside
        /// TextChanged would raise the event again; it then reattaches. Clearing the box therefore
        /// restores the prompt, unless the prompt is empty.
        /// </summary>
        private void tbaddress_TextChanged(object sender, EventArgs e)
        {
            this.tbaddress.TextChanged -= new EventHandler(tbaddress_TextChanged);
            if (this.tbaddress.Text == "" && addressPrompt != "")
            {
                this.tbaddress.Text = addressPrompt;
            }
            this.tbaddress.TextChanged += new EventHandler(tbaddress_TextChanged);
        }

        /// <summary>
        /// Replaces the city list with the configured cities for the chosen province; it is
        /// detached when the service supplies the city record.
        /// </summary>
        private void cmbboxprjprovice_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.cmbCityName.Items.Clear();
            foreach (string city in m_config.ProvinceAndCity[cmbProvinceName.Text])
            {
                cmbCityName.Items.Add(city);
            }
        }

        /// <summary>
        /// 保存企业信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveCorpInfo_Click(object sender, EventArgs e)
        {
            string strMsg = "";
            // Saves without the field checks that the review button performs.
            if (!isSaveCorpInfoSucceed(CorpBasicInfo.AddType.SaveCorpBasicInfo, ref strMsg))
            {
                MessageBox.Show(strMsg);
                return;
            }
            MessageBox.Show("保存成功！");
            // Reloading applies the server's result, which may switch the form into read-only
            // mode.
            InitializeCorpInfo();
        }

        /// <summary>
        /// 发起审查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCommit_Click(object sender, EventArgs e)
        {
            // Checks run in screen order and stop at the first missing field, moving focus to it.
            if (string.IsNullOrEmpty(this.tbCorpName.Text))
            {
                MessageBox.Show("请填写企业名称！");
                this.tbCorpName.Focus();
                return;
            }
            // An address still equal to the prompt holds only the region prefix, so it counts as
            // empty.
            if (addressPrompt.Equals(this.tbaddress.Text))
            {
                MessageBox.Show("请填写企业详细地址！");
                this.tbaddress.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.tbLegalMan.Text))
            {
                MessageBox.Show("请填写法人姓名！");
                this.tbLegalMan.Focus();
                return;
            }
            // At least one of the four level boxes must be filled, but only the first certificate
            // number is required.
            if (string.IsNullOrEmpty(this.tbTitleLevelName1.Text)
                && string.IsNullOrEmpty(this.tbTitleLevelName2.Text)
                && string.IsNullOrEmpty(this.tbTitleLevelName3.Text)
                && string.IsNullOrEmpty(this.tbTitleLevelName4.Text))
            {
                MessageBox.Show("请至少填写一个资质等级！");
                this.tbTitleLevelName1.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.tbCertCode1.Text))
            {
                MessageBox.Show("请填写资质编号！");
                this.tbCertCode1.Focus();
                return;
            }
            string strMsg = string.Empty;
            // The record is saved first and then submitted for review as a second call; the submit
            // is not attempted if the save fails, and both reuse the same message variable.
            if (!isSaveCorpInfoSucceed(CorpBasicInfo.AddType.SaveCorpBasicInfo, ref strMsg))
            {
                MessageBox.Show("操作失败！" + strMsg);
                return;
            }
            else
            {
                if (!isSaveCorpInfoSucceed(CorpBasicInfo.AddType.UploadForAssess, ref strMsg))
                {
                    MessageBox.Show("操作失败！" + strMsg);
                    return;
                }
            }
            MessageBox.Show("发起审查成功！等待主管部门审核，通过后即可使用；点击“审查进度查询”按钮可查询审核状态。");
            InitializeCorpInfo();
        }


        /// <summary>
        /// Copies the form values into the shared static dictionary on CorpBasicInfo and asks its
        /// singleton to perform the given operation, so the dictionary always holds the last values
        /// written by any caller.
        /// </summary>
        private bool isSaveCorpInfoSucceed(CorpBasicInfo.AddType addType, ref string strMsg)
        {
            CorpBasicInfo.CorpBasicInfoDic["CityNum"] = TuShenClient.g_UserInfo.CityNum;
            CorpBasicInfo.CorpBasicInfoDic["ProvinceNum"] = TuShenClient.g_UserInfo.ProvinceNum;
            CorpBasicInfo.CorpBasicInfoDic["CorpCode"] = this.tbCorpCode.Text;
            CorpBasicInfo.CorpBasicInfoDic["LegalMan"] = this.tbLegalMan.Text;
            string address = this.tbaddress.Text;
            // The prompt alone is stored as an empty address.
            if (address == addressPrompt)
            {
                address = string.Empty;
            }
            CorpBasicInfo.CorpBasicInfoDic["address"] = address;
            CorpBasicInfo.CorpBasicInfoDic["CorpName"] = this.tbCorpName.Text;
            CorpBasicInfo.CorpBasicInfoDic["TitleLevelName1"] = this.tbTitleLevelName1.Text;
            CorpBasicInfo.CorpBasicInfoDic["CertCode1"] = this.tbCertCode1.Text;
            CorpBasicInfo.CorpBasicInfoDic["TitleLevelName2"] = this.tbTitleLevelName2.Text;
            CorpBasicInfo.CorpBasicInfoDic["CertCode2"] = this.tbCertCode2.Text;
            CorpBasicInfo.CorpBasicInfoDic["TitleLevelName3"] = this.tbTitleLevelName3.Text;
            CorpBasicInfo.CorpBasicInfoDic["CertCode3"] = this.tbCertCode3.Text;
            CorpBasicInfo.CorpBasicInfoDic["TitleLevelName4"] = this.tbTitleLevelName4.Text;
            CorpBasicInfo.CorpBasicInfoDic["CertCode4"] = this.tbCertCode4.Text;
            // The contacts value is only sent when the user's city name contains this text; for
            // other cities the key keeps whatever value the dictionary already had.
            if (TuShenClient.g_UserInfo.CityName.Contains("黄岛"))
            {
                CorpBasicInfo.CorpBasicInfoDic["LegalManContacts"] = this.tbLegalManContacts.Text;
            }
            return CorpBasicInfo.m_CorpBasicInfo.IsAmendCorpBasicInfoSucceed(addType, m_eiClientService, out strMsg);
        }

        /// <summary>
        /// The dialog saves its own data after OK; the grid is reloaded from the server only when
        /// that save succeeds.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            AddCorpUserForm form = new AddCorpUserForm();
            if (DialogResult.OK != form.ShowDialog())
            {
                return;
            }
            string strMsg = string.Empty;
            if (form.SaveData(ref strMsg))
            {
                this.getCorpPersonnelInfoFromServer();
            }
            else
            {
                MessageBox.Show(strMsg);
            }
        }

        private void btnAmend_Click(object sender, EventArgs e)
        {
            if (this.dgvPersonnel.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选择要修改的人员！");
                return;
            }
            string strMsg = string.Empty;
            // The selected row's ID number (the ColumnIDNum cell) is the key used to fetch the
            // full staff record that prefills the edit dialog.
            DataTable dt = m_eiClientService.GetCorpPersonnelInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, Convert.ToString(this.dgvPersonnel.SelectedRows[0].Cells["ColumnIDNum"].Value), ref strMsg);
            AddCorpUserForm form = new AddCorpUserForm(dt);
            if (DialogResult.OK != form.ShowDialog())
            {
                return;
            }
            if (form.SaveData(ref strMsg))
            {
                this.getCorpPersonnelInfoFromServer();
            }
            else
            {
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// Deletes by the selected row's ID number with no confirmation prompt, then reloads the
        /// grid.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.dgvPersonnel.SelectedRows.Count < 1)
            {
                MessageBox.Show("请选择要删除的人员！");
                return;
            }
            string strMsg = string.Empty;
            bool result = m_eiClientService.DeleteCorpPersonnelInfo(string.Empty, TuShenClient.g_UserInfo.FullCorpCode, Convert.ToString(this.dgvPersonnel.SelectedRows[0].Cells["ColumnIDNum"].Value), ref strMsg);
            if (result)
            {
                this.getCorpPersonnelInfoFromServer();
            }
            else
            {
                MessageBox.Show(strMsg);
            }
        }

        /// <summary>
        /// A cancelled file dialog returns false with an empty message, so nothing is shown in that
        /// case.
        /// </summary>
        private void btnUploadCertificate_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            if (!isUploadAffixInfoSucceed(ref strMsg))
            {
                if (!strMsg.Equals(string.Empty))
                {
                    MessageBox.Show(strMsg);
                }
                return;
            }
            MessageBox.Show("上传凭证成功！");
            InitializeCorpInfo();
        }

        /// <summary>
        /// 上传省厅备案凭证并更新数据库
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool isUploadAffixInfoSucceed(ref string errMsg)
        {
            #region 省厅备案凭证文件上传

            OpenFileDialog ofdProjDesignAffix = new OpenFileDialog();
            ofdProjDesignAffix.Multiselect = false;
            string exfilename = "";
            if (ofdProjDesignAffix.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // The extension is upper-cased, so ".exe" and ".EXE" are both rejected by the check
            // below.
            exfilename = Path.GetExtension(ofdProjDesignAffix.FileName).ToUpper();
            if (exfilename == ".EXE" || exfilename == ".DLL" || exfilename == ".COM" || exfilename == ".OCX")
            {
                MessageBox.Show("附件不能为exe、com、dll、ocx等可执行或动态链接库文件！", "提示");
                return false;
            }

            string strLocalPath = ofdProjDesignAffix.FileName;
            string strFileName = Path.GetFileName(strLocalPath);
            // The server file name is a new guid plus the upper-cased extension, so repeated
            // uploads of the same local file do not share a name.
            string strServerPath = System.Guid.NewGuid().ToString() + exfilename;
            // The shared dictionary gets the full company code here, in place of the text box
            // value that isSaveCorpInfoSucceed writes.
            CorpBasicInfo.CorpBasicInfoDic["CorpCode"] = TuShenClient.g_UserInfo.FullCorpCode;
            if (!isUploadAffixFilesSucceed(strServerPath, strLocalPath, ref errMsg))
            {
                if (!errMsg.Equals(string.Empty))
                {
                    MessageBox.Show(errMsg);
                }
                return false;
            }
            // The record update runs only after the file bytes reached the server.
            if (!CorpBasicInfo.m_CorpBasicInfo.IsAmendCorpBasicInfoSucceed(CorpBasicInfo.AddType.AddCertificateFile, m_eiClientService, out errMsg))
            {
                return false;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// 调用UploadOperationLogic中的方法实现项目文件的上传
        /// </summary>
        /// <param name="serviceFileName"></param>
        /// <param name="fileLocalPath"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool isUploadAffixFilesSucceed(string serviceFileName, string fileLocalPath, ref string errMsg)
        {
            bool bResult = true;
            // An empty name or path returns false without setting a message.
            if (string.Equals(serviceFileName, string.Empty) || string.Equals(fileLocalPath, string.Empty))
                return false;
            // FileShare.ReadWrite lets the file be read while another program still has it open
            // for writing.
            FileStream fsLocal = new FileStream(fileLocalPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

            try
            {
                // The whole file is read into one array, so its size must fit within int range and
                // available memory.
                byte[] myByteArray = new byte[fsLocal.Length];
                fsLocal.Read(myByteArray, 0, (int)fsLocal.Length);
                bResult = FileUpDownloadHelper.UploadDesignAffix(
                    m_affixFileServiceDownload, serviceFileName, myByteArray, ref errMsg,
                    m_corpCertificateDirName);
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                bResult = false;
            }
            finally
            {
                // Closing in finally releases the local file whether the upload succeeds or
                // throws.
                if (fsLocal != null)
                {
                    fsLocal.Close();
                }
            }
            return bResult;
        }

        private void btnAddCertificateFiles_Click(object sender, EventArgs e)
        {
            if (tvCorpCertificateFiles.SelectedNode == null)
            {
                MessageBox.Show("请选择需要添加材料的文件目录！");
                return;
            }
            // Files may only go under a catalog node that has a parent, so top-level catalogs and
            // file nodes are refused.
            if (!tvCorpCertificateFiles.SelectedNode.Name.Contains("Catalog") ||
                tvCorpCertificateFiles.SelectedNode.Parent == null)
            {
                MessageBox.Show("请选择正确的材料目录！");
                return;
            }
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            List<string> errorUploadFileNameList = new List<string>();
            string errMsg = string.Empty;
            foreach (string fileName in ofd.FileNames)
            {
                #region 添加一个新文件

                string exfilename = Path.GetExtension(fileName).ToUpper();
                // One executable-type file stops the whole batch; files earlier in the selection
                // have already been uploaded and stay.
                if (exfilename == ".EXE" || exfilename == ".DLL" || exfilename == ".COM" || exfilename == ".OCX")
                {
                    MessageBox.Show("材料不能为exe、com、dll、ocx等可执行或动态链接库文件！", "提示");
                    return;
                }
                string strFileName = Path.GetFileName(fileName);
                // Each file is read fully into memory and sent with its metadata in a single
                // service call.
                FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                byte[] buff = new byte[fs.Length];
                fs.Read(buff, 0, (int)fs.Length);
                fs.Close();
                string guid = System.Guid.NewGuid().ToString();
                XmlDocument xmldoc = new XmlDocument();
                XmlElement xmlroot = xmldoc.CreateElement("root");       //加进为根节点 
                xmldoc.AppendChild(xmlroot);
                XmlElement xmlparams = xmldoc.CreateElement("corpCertificateFileInfo");    //建立子节点 
                xmlroot.AppendChild(xmlparams);
                // The catalog id is the selected node's name with the "Catalog" prefix removed.
                xmlparams.SetAttribute("CatalogId", this.tvCorpCertificateFiles.SelectedNode.Name.Replace("Catalog", ""));
                // The stored name drops the extension, which goes in its own upper-cased
                // attribute; for "report.pdf" this gives FileName "report" and FileExtension
                // ".PDF".
                xmlparams.SetAttribute("FileName", string.IsNullOrEmpty(Path.GetExtension(strFileName)) ? strFileName : strFileName.Replace(Path.GetExtension(strFileName), ""));
                xmlparams.SetAttribute("FileExtension", exfilename);
                xmlparams.SetAttribute("fileGuid", guid);
                if (!m_eiClientService.AddCorpCertificateFileInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, xmldoc.InnerXml, buff, ref errMsg))
                {
                    // Failures are collected and the loop goes on; errMsg keeps only the latest
                    // failure's text.
                    errorUploadFileNameList.Add(strFileName);
                }
                else
                {
                    // The node gets the same guid sent to the server, so a later delete can send
                    // it back.
                    TreeNode newRow = new TreeNode();
                    newRow.Name = "File" + guid;
                    newRow.Text = strFileName;
                    newRow.ImageIndex = getFileIconIndex(exfilename);
                    this.tvCorpCertificateFiles.SelectedNode.Nodes.Add(newRow);
                    RefreshTreeNodeText(tvCorpCertificateFiles.SelectedNode);
                }

                #endregion
            }
            if (errorUploadFileNameList.Count > 0)
            {
                MessageBox.Show(string.Format("添加材料出错！上传失败文件：{0},errmsg:{1}", string.Join("、", errorUploadFileNameList.ToArray()), errMsg));
            }
        }

        /// <summary>
        /// Replaces any "(n)" suffix with the current child count and expands the node; for example
        /// "Licenses(2)" with three children becomes "Licenses(3)", and with none it becomes
        /// "Licenses". A '(' at index 0 is not treated as a suffix.
        /// </summary>
        private void RefreshTreeNodeText(TreeNode tn)
        {
            int bracketsIndex = tn.Text.IndexOf('(');
            if (bracketsIndex > 0)
            {
                tn.Text = tn.Text.Substring(0, bracketsIndex);
            }
            if (tn.Nodes.Count > 0)
            {
                tn.Text += string.Format("({0})", tn.Nodes.Count);
            }
            tn.Expand();
        }

        private void btnDelectCertificateFiles_Click(object sender, EventArgs e)
        {
            if (tvCorpCertificateFiles.SelectedNode == null)
            {
                MessageBox.Show("请选择要删除的材料文件！");
                return;
            }
            // Only nodes whose name contains "File" can be deleted; catalog nodes are refused with
            // the same message.
            if (!tvCorpCertificateFiles.SelectedNode.Name.Contains("File"))
            {
                MessageBox.Show("请选择要删除的材料文件！");
                return;
            }
            string errMsg = string.Empty;
            if (!m_eiClientService.DeleteCorpCertificateFile(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode,
                tvCorpCertificateFiles.SelectedNode.Name.Replace("File", ""), ref errMsg))
                MessageBox.Show(errMsg);
            else
            {
                // The parent is taken before Remove, which detaches the node, so its count can be
                // refreshed afterwards.
                TreeNode parent = tvCorpCertificateFiles.SelectedNode.Parent;
                tvCorpCertificateFiles.SelectedNode.Remove();
                RefreshTreeNodeText(parent);
            }
        }

        /// <summary>
        /// Top-level nodes keep the Material icon; second-level nodes switch to the open-folder
        /// icon, and deeper nodes are left as they are. SelectedImageIndex is set as well so a
        /// selected node shows the same icon.
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Parent == null)
            {
                e.Node.ImageIndex = IconIndexes.Material;

                e.Node.SelectedImageIndex = e.Node.ImageIndex;
            }
            else if (e.Node.Parent.Parent == null)
            {
                e.Node.ImageIndex = IconIndexes.FolderOpened;
                e.Node.SelectedImageIndex = e.Node.ImageIndex;
            }
        }

        /// <summary>
        /// Mirrors AfterExpand, setting second-level nodes back to the closed-folder icon.
        /// </summary>
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Parent == null)
            {
                e.Node.ImageIndex = IconIndexes.Material;

                e.Node.SelectedImageIndex = e.Node.ImageIndex;
            }
            else if (e.Node.Parent.Parent == null)
            {
                e.Node.ImageIndex = IconIndexes.FolderClosed;
                e.Node.SelectedImageIndex = e.Node.ImageIndex;
            }

        }

        /// <summary>
        /// The match is case-sensitive on dotted upper-case extensions, as both callers supply;
        /// ".pdf" in lower case would fall to the default icon.
        /// </summary>
        private int getFileIconIndex(string Extention)
        {
            switch (Extention)
            {
                case ".PDF":
                    return IconIndexes.Pdf;
                case ".ZIP":
                case ".RAR":
                case ".7Z":
                    return IconIndexes.Zip;
                default:
                    return IconIndexes.others;
            }
        }
    }
}
