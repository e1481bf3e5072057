/*
 * Lets a design unit read the review opinions of one project at a chosen review stage, type
 * replies into a grid, save and submit them, and move reply attachments to and from the server.
 * Loading runs from CensorIdeaReplyForm_Load into getPrjCensorIdea, which fetches the opinions,
 * numbers and filters them, binds the grids, fills four shared attachment-name lists and decides
 * through setFormCantAmend which buttons stay usable. Save and submit read the bound DataTables
 * back, turn their reply columns into XML and send it; submit saves first and reports the reply
 * state only after that succeeds. The two export paths fill HTML templates read from the working
 * directory and write the result to a path the user picks. Several branches depend on the user's
 * city name, which switches the department-opinion grid, extra columns and the export layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    public partial class CensorIdeaReplyForm : baseForm
    {
        /// <summary>
        /// Name of the latest review stage the server reports for this project. getPrjCensorIdea
        /// seeds it once from the common opinions, overwrites it from the first opinion row, and
        /// compares it with the stage shown in cbCensorState to decide whether replying is allowed.
        /// An empty value is treated as an unknown stage and locks the form.
        /// </summary>
        private string lastCensorName = string.Empty;

        /// <summary>
        /// The project key goes into the shared attributes before the form is shown, because Load,
        /// every service call and both exports read it from there rather than taking it as an
        /// argument.
        /// </summary>
        public CensorIdeaReplyForm(string prjGuid)
        {
            InitializeComponent();
            m_CurrentForAttributes.PrjGuid = prjGuid;
        }

        /// <summary>
        /// Passes the real sender on, which is what makes SaveReplyIdeas show its success message;
        /// the boolean result is not needed here.
        /// </summary>
        private void btnreply_Click(System.Object sender, System.EventArgs e)
        {
            SaveReplyIdeas(sender, e);
        }

        /// <summary>
        /// Sends the reply text of every row currently bound to the grids, not only the checked
        /// ones, and returns true only when every service call it makes succeeds. A null sender, as
        /// btnTj_Click passes, suppresses the success message so a save-and-submit ends with a
        /// single message. On success the grids are reloaded from the server, so the grid then
        /// shows what the server returns and every selection tick is cleared.
        /// </summary>
        private bool SaveReplyIdeas(object sender, EventArgs e)
        {
            // A grid with no data source is treated as an empty table, so the emptiness checks
            // below need no null tests.
            DataTable dtCensorIdeaSource = (DataTable)dgvCensoridea.DataSource ?? new DataTable();
            DataTable dtDepartmentIdeaSource = (DataTable)dgvDepartmentIdeas.DataSource;
            if (dtDepartmentIdeaSource == null)
            {
                dtDepartmentIdeaSource = new DataTable();
            }
            // The save is refused only when both tables are empty; the wording depends on whether
            // this city shows the department grid at all.
            if (dtCensorIdeaSource.Rows.Count == 0 && dtDepartmentIdeaSource.Rows.Count == 0)
            {
                if (TuShenClient.g_UserInfo.CityName.Contains("重庆") || TuShenClient.g_UserInfo.CityName.Contains("泸州") || TuShenClient.g_UserInfo.CityName.Contains("惠州"))
                    MessageBox.Show("没有需要保存的回复主管部门意见 或 回复图审意见！");
                else
                    MessageBox.Show("没有需要保存的回复图审意见！");
                return false;
            }
            // The payload has the shape <root><item guid=".." replyidea=".."/>...</root>, one item
            // per row. The guid comes from the hidden IdeaGuid column and the reply from Mark, the
            // column the editable reply cell is bound to. DataRow lookup by name falls back to a
            // case-insensitive match, so "ideaguid" reaches the IdeaGuid column.
            if (dtCensorIdeaSource.Rows.Count != 0)
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement root = xmlDoc.CreateElement("root");
                xmlDoc.AppendChild(root);
                foreach (DataRow dr in dtCensorIdeaSource.Rows)
                {
                    XmlElement item = xmlDoc.CreateElement("item");
                    item.SetAttribute("guid", dr["ideaguid"].ToString());
                    item.SetAttribute("replyidea", dr["Mark"].ToString());
                    root.AppendChild(item);
                }
                string _strErrMsg = string.Empty;
                // The first argument is passed empty here while the read calls pass the lock
                // number. A false result returns before the department replies are sent, so a
                // failed opinion save also leaves department replies unsent.
                if (!m_eiClientService.ReplyPrjCensorIdeas("", TuShenClient.g_UserInfo.FullCorpCode, xmlDoc.InnerXml, ref _strErrMsg))
                {
                    MessageBox.Show(_strErrMsg);
                    return false;
                }
            }
            // Department replies are saved only for the three cities whose department grid is
            // shown; elsewhere that grid is hidden and its table ignored here.
            if (TuShenClient.g_UserInfo.CityName.Contains("重庆") || TuShenClient.g_UserInfo.CityName.Contains("泸州") || TuShenClient.g_UserInfo.CityName.Contains("惠州"))
            {
                if (dtDepartmentIdeaSource.Rows.Count != 0)
                {
                    // Same XML shape as the opinion payload, but keyed by the department row's
                    // rowguid and carrying DesignReplyContent, the one editable column of that
                    // grid.
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlElement root = xmlDoc.CreateElement("root");
                    xmlDoc.AppendChild(root);
                    foreach (DataRow dr in dtDepartmentIdeaSource.Rows)
                    {
                        XmlElement item = xmlDoc.CreateElement("item");
                        item.SetAttribute("guid", dr["rowguid"].ToString());
                        item.SetAttribute("replyidea", dr["DesignReplyContent"].ToString());
                        root.AppendChild(item);
                    }
                    string _strErrMsg = string.Empty;
                    if (!m_eiClientService.ReplyPrjDepartmentIdeas("", TuShenClient.g_UserInfo.FullCorpCode, xmlDoc.InnerXml, ref _strErrMsg))
                    {
                        MessageBox.Show(_strErrMsg);
                        return false;
                    }

                }

            }
            if (sender != null)
                MessageBox.Show("保存回复成功！");
            // The select-all box is cleared before the reload because the checkbox column has no
            // bound data, so the reloaded rows come back unticked; leaving the box checked would
            // claim a state the rows no longer have.
            cbSelectAll.Checked = false;
            getPrjCensorIdea();
            showReplyCount();
            return true;
        }

        /// <summary>
        /// Disables save, submit and delete-attachment, and sets the upload button to the given
        /// flag, so true locks replying but still allows uploading attachments. Nothing in this
        /// form sets save, submit or delete back to enabled, so once any caller locks them they
        /// stay locked until the form closes; only the upload button can be switched back on by a
        /// later call with true.
        /// </summary>
        private void setFormCantAmend(bool ifExceptUploadAffix = false)
        {
            btnUploadAffix.Enabled = ifExceptUploadAffix;

            btnreply.Enabled = false;
            btnTj.Enabled = false;
            btnDelectAffix.Enabled = false;
        }

        /// <summary>
        /// Builds a new table whose first column, viewRowNum, is an auto-increment counter starting
        /// at 1; Merge then copies the source's columns and rows in, and each merged row draws the
        /// next counter value. For a three-row source the numbers come out 1, 2, 3. The source
        /// table is left as it was.
        /// </summary>
        private DataTable addviewRowNumForDataTable(DataTable dt)
        {
            DataTable newDt = new DataTable();
            DataColumn dc = new DataColumn();
            dc.ColumnName = "viewRowNum";
            dc.AutoIncrement = true;
            dc.AutoIncrementSeed = 1;
            dc.AutoIncrementStep = 1;
            newDt.Columns.Add(dc);
            newDt.Merge(dt);
            return newDt;
        }

        /// <summary>
        /// Reloads everything for the stage named in cbCensorState: Tables[0] of the result holds
        /// the per-drawing opinions and Tables[1] the common opinions. A null DataSet stops the
        /// reload with the service error and leaves all grids showing their earlier data.
        /// </summary>
        private void getPrjCensorIdea()
        {
            string errMsg = string.Empty;
            DataSet ds = m_eiClientService.GetPrjCensorIdea(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, cbCensorState.Text, ref errMsg);
            if (ds == null)
            {
                MessageBox.Show("未获取到审查意见！" + errMsg);
                return;
            }
            //获取审查意见
            DataTable filtaredSourceDt = getFiltatedDataTable(addviewRowNumForDataTable(ds.Tables[0]));
            this.dgvCensoridea.DataSource = filtaredSourceDt;

            //获取通用审查意见
            {
                // Opinions are numbered before the search filter runs, so filtered rows keep their
                // place in the full list: if rows 2 and 5 match, the grid shows 序号 2 and 5, not 1
                // and 2. Besides filling the common grid, the first common row sets the stage text
                // in the combo box to whatever stage name the server put there. lastCensorName is
                // seeded from it only while still empty; the opinion rows below overwrite it.
                DataTable reprtInFilterDt = addviewRowNumForDataTable(ds.Tables[1]);
                this.dgvCommonCensorIdea.DataSource = reprtInFilterDt;
                if (reprtInFilterDt != null && reprtInFilterDt.Rows.Count > 0)//设置阶段
                {
                    cbCensorState.Text = reprtInFilterDt.Rows[0]["CensorName"] == DBNull.Value ? "" : reprtInFilterDt.Rows[0]["CensorName"].ToString();
                    if (lastCensorName.Equals(string.Empty))
                    {
                        lastCensorName = cbCensorState.Text;
                    }
                }
            }

            {
                // Lock rules, in this order: an isfirm of "1" on the first row locks replies and
                // uploads; then, if the latest stage is unknown or differs from the stage shown,
                // replies and uploads are locked; only when the shown stage is the latest one and
                // it has no opinion rows are replies locked but uploads enabled. Example: box
                // "二审", latest "二审", zero rows gives upload on, save and submit off; box "一审",
                // latest "二审" gives everything off.
                DataTable dt = filtaredSourceDt;
                if (dt.Rows.Count > 0)
                {
                    string isfirm = dt.Rows[0]["isfirm"] == DBNull.Value ? "" : dt.Rows[0]["isfirm"].ToString();
                    if (isfirm.Equals("1"))
                    {
                        setFormCantAmend(false);
                    }
                    // Attachment names are read from the filtered rows, so a search that matches
                    // nothing skips this call and the attachment boxes and download lists keep the
                    // values of the previous load.
                    getPrjCensorIdeaAffix(dt);
                    lastCensorName = dt.Rows[0]["LastCensorName"] == DBNull.Value ? "" : dt.Rows[0]["LastCensorName"].ToString();
                }
                // When no rows came back, lastCensorName still holds the value from the common
                // opinions or an earlier load, so the comparison uses that.
                if (lastCensorName.Equals(string.Empty) || !lastCensorName.Equals(cbCensorState.Text))
                {
                    setFormCantAmend(false);
                }
                else if (!lastCensorName.Equals(string.Empty) && lastCensorName.Equals(cbCensorState.Text) && dt.Rows.Count == 0)
                {
                    setFormCantAmend(true);
                }
            }

            //获取主管部门意见
            if (TuShenClient.g_UserInfo.CityName.Contains("重庆") || TuShenClient.g_UserInfo.CityName.Contains("泸州") || TuShenClient.g_UserInfo.CityName.Contains("惠州"))
            {
                // An empty stage defaults to the first stage in the combo list before the
                // department query, and that text stays in the box for later calls.
                if (cbCensorState.Text.Equals(string.Empty))
                    cbCensorState.Text = "一审";
                DataTable dt = m_eiClientService.GetPrjDepartmentsIdeas(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, cbCensorState.Text, ref errMsg);
                // A null result with an empty error message returns silently; with a message it is
                // shown. In both cases the department grid keeps its earlier data.
                if (dt == null)
                {
                    if (!errMsg.Equals(string.Empty))
                        MessageBox.Show("获取主管部门意见失败！" + errMsg);
                    return;
                }
                else
                {
                    this.dgvDepartmentIdeas.DataSource = addviewRowNumForDataTable(dt);
                }
            }
        }

        /// <summary>
        /// Picks the attachment names this user may see, using the first row that lists the user's
        /// corporation code in each role column. An EconCorpFullCorpCode match fills the left-hand
        /// names from the FileName3/4 columns; for the right-hand names the first match among
        /// DesignCorpFullCorpCode, DesignCorpFullCorpCode1 and DesignCorpFullCorpCode2 wins, each
        /// with its own numbered file columns. DBNull becomes an empty string throughout, so a user
        /// matching no role gets empty boxes and empty lists.
        /// </summary>
        private void getPrjCensorIdeaAffix(DataTable dtSource)
        {
            if (dtSource.Rows.Count < 1)
                return;
            DataRow[] designDr = dtSource.Select(string.Format("DesignCorpFullCorpCode = '{0}'", TuShenClient.g_UserInfo.FullCorpCode));
            DataRow[] econDr = dtSource.Select(string.Format("EconCorpFullCorpCode = '{0}'", TuShenClient.g_UserInfo.FullCorpCode));
            //兼容设计单位1、设计单位2的权限
            DataRow[] designRowDr1 = dtSource.Select(string.Format("DesignCorpFullCorpCode1 = '{0}'", TuShenClient.g_UserInfo.FullCorpCode));
            DataRow[] designRowDr2 = dtSource.Select(string.Format("DesignCorpFullCorpCode2 = '{0}'", TuShenClient.g_UserInfo.FullCorpCode));
            string lCensorIdeaFileName = string.Empty;
            string lReplyIdeaFileName = string.Empty;
            string lCensorIdeaServerFileName = string.Empty;
            string lReplyIdeaServerFileName = string.Empty;
            string rCensorIdeaFileName = string.Empty;
            string rReplyIdeaFileName = string.Empty;
            string rCensorIdeaServerFileName = string.Empty;
            string rReplyIdeaServerFileName = string.Empty;
            if (econDr.Length > 0)
            {
                lCensorIdeaFileName = econDr[0]["FileName3"] == DBNull.Value ? "" : Convert.ToString(econDr[0]["FileName3"]);
                lReplyIdeaFileName = econDr[0]["FileName4"] == DBNull.Value ? "" : Convert.ToString(econDr[0]["FileName4"]);
                lCensorIdeaServerFileName = econDr[0]["ServerFileName3"] == DBNull.Value ? "" : Convert.ToString(econDr[0]["ServerFileName3"]);
                lReplyIdeaServerFileName = econDr[0]["ServerFileName4"] == DBNull.Value ? "" : Convert.ToString(econDr[0]["ServerFileName4"]);
            }
            if (designDr.Length > 0)
            {
                rCensorIdeaFileName = designDr[0]["FileName"] == DBNull.Value ? "" : Convert.ToString(designDr[0]["FileName"]);
                rReplyIdeaFileName = designDr[0]["FileName2"] == DBNull.Value ? "" : Convert.ToString(designDr[0]["FileName2"]);
                rCensorIdeaServerFileName = designDr[0]["ServerFileName"] == DBNull.Value ? "" : Convert.ToString(designDr[0]["ServerFileName"]);
                rReplyIdeaServerFileName = designDr[0]["ServerFileName2"] == DBNull.Value ? "" : Convert.ToString(designDr[0]["ServerFileName2"]);
            }
            else if (designRowDr1.Length > 0)
            {
                rCensorIdeaFileName = designRowDr1[0]["FileName5"] == DBNull.Value ? "" : Convert.ToString(designRowDr1[0]["FileName5"]);
                rReplyIdeaFileName = designRowDr1[0]["FileName6"] == DBNull.Value ? "" : Convert.ToString(designRowDr1[0]["FileName6"]);
                rCensorIdeaServerFileName = designRowDr1[0]["ServerFileName5"] == DBNull.Value ? "" : Convert.ToString(designRowDr1[0]["ServerFileName5"]);
                rReplyIdeaServerFileName = designRowDr1[0]["ServerFileName6"] == DBNull.Value ? "" : Convert.ToString(designRowDr1[0]["ServerFileName6"]);
            }
            else if (designRowDr2.Length > 0)
            {
                rCensorIdeaFileName = designRowDr2[0]["FileName7"] == DBNull.Value ? "" : Convert.ToString(designRowDr2[0]["FileName7"]);
                rReplyIdeaFileName = designRowDr2[0]["FileName8"] == DBNull.Value ? "" : Convert.ToString(designRowDr2[0]["FileName8"]);
                rCensorIdeaServerFileName = designRowDr2[0]["ServerFileName7"] == DBNull.Value ? "" : Convert.ToString(designRowDr2[0]["ServerFileName7"]);
                rReplyIdeaServerFileName = designRowDr2[0]["ServerFileName8"] == DBNull.Value ? "" : Convert.ToString(designRowDr2[0]["ServerFileName8"]);
            }
            // The separator is chosen from the censor-side names alone and reused for the reply
            // line. Example: left "a.doc", right "b.doc" gives "a.doc、b.doc"; left empty gives
            // just "b.doc". When one censor name is empty, two set reply names are joined with no
            // separator.
            string tempSpitString = "、";
            if (rCensorIdeaFileName.Equals(string.Empty) || lCensorIdeaFileName.Equals(string.Empty))
            {
                tempSpitString = string.Empty;
            }
            tbCensorIdeaAffixName.Text = lCensorIdeaFileName + tempSpitString + rCensorIdeaFileName;
            tbReplyAffixFileName.Text = lReplyIdeaFileName + tempSpitString + rReplyIdeaFileName;

            //--------------------设计端下载附件所需参数
            this.m_DownLoadReplyServerFileNames.Clear();
            this.m_DownLoadReplyServerFileNames.Add(lReplyIdeaServerFileName);
            this.m_DownLoadReplyServerFileNames.Add(rReplyIdeaServerFileName);
            // Remove drops only the first empty string it finds, so it is called once per original
            // entry to strip every blank. Example: ["", "b.doc"] becomes ["b.doc"]; ["", ""]
            // becomes empty. The server and local lists are stripped separately, so they stay
            // paired by index only while a file's server name and display name are both blank or
            // both set.
            for (int i = this.m_DownLoadReplyServerFileNames.Count, j = 0; j < i; j++)
            {
                this.m_DownLoadReplyServerFileNames.Remove(string.Empty);
            }

            // Local names are the display names the download helper receives alongside the server
            // names, in the same left-then-right order.
            m_DownLoadReplyLocalFileNames.Clear();
            m_DownLoadReplyLocalFileNames.Add(lReplyIdeaFileName);
            m_DownLoadReplyLocalFileNames.Add(rReplyIdeaFileName);
            for (int i = m_DownLoadReplyLocalFileNames.Count, j = 0; j < i; j++)
            {
                m_DownLoadReplyLocalFileNames.Remove(string.Empty);
            }

            //--------------------------图审机构回复附件
            this.m_DownLoadCensorServerFileNames.Clear();
            this.m_DownLoadCensorServerFileNames.Add(lCensorIdeaServerFileName);
            this.m_DownLoadCensorServerFileNames.Add(rCensorIdeaServerFileName);
            for (int i = this.m_DownLoadCensorServerFileNames.Count, j = 0; j < i; j++)
            {
                this.m_DownLoadCensorServerFileNames.Remove(string.Empty);
            }

            m_DownLoadCensorLocalFileNames.Clear();
            m_DownLoadCensorLocalFileNames.Add(lCensorIdeaFileName);
            m_DownLoadCensorLocalFileNames.Add(rCensorIdeaFileName);
            for (int i = m_DownLoadCensorLocalFileNames.Count, j = 0; j < i; j++)
            {
                m_DownLoadCensorLocalFileNames.Remove(string.Empty);
            }
        }


        /// <summary>
        /// Turns the two search boxes into a DataTable filter expression: the unit-name box becomes
        /// a LIKE match with wildcards on both sides, the specialty box an exact match, and single
        /// quotes are doubled as the expression syntax needs inside a literal, so "A'B" becomes
        /// 'A''B'. The emptiness test trims the text but the filter uses it untrimmed. Matching
        /// rows are imported into a clone, so the result keeps every column, viewRowNum included;
        /// with both boxes blank the filter is 1=1 and every row is copied.
        /// </summary>
        private DataTable getFiltatedDataTable(DataTable sourceDt)
        {
            string filterText = "1=1";
            if (!tbSubPrjName.Text.Trim().Equals(""))
            {
                filterText += string.Format("And SubPrjName like '%{0}%'", this.tbSubPrjName.Text.Replace("'", "''"));
            }
            if (!tbSpec.Text.Trim().Equals(""))
            {
                filterText += string.Format("And SpecName = '{0}'", this.tbSpec.Text.Replace("'", "''"));
            }
            DataTable filtedTable = sourceDt.Clone();
            DataRow[] drs = sourceDt.Select(filterText);
            for (int i = 0; i < drs.Length; i++)
            {
                filtedTable.ImportRow(drs[i]);
            }
            return filtedTable;
        }

        /// <summary>
        /// The project list table borrowed from the owner's grid, and this project's row in it.
        /// Both stay null when the form is not opened by a CensorOptionsForm or the project is not
        /// in that list; btnExportIdea_Click and printHZ401 read m_drPrjRow, so they depend on this
        /// lookup having found the row.
        /// </summary>
        private DataTable m_dtPrjInfo = null;
        private DataRow m_drPrjRow = null;

        /// <summary>
        /// Runs once when the form opens: locks come first, from the owner's state and the user's
        /// city and privilege, and getPrjCensorIdea runs last, where its own rules can add further
        /// locks or enable uploads.
        /// </summary>
        private void CensorIdeaReplyForm_Load(object sender, EventArgs e)
        {
            // The opener is read from Owner, so it only counts when the form was shown with an
            // owner. When the owner's active grid is the one named OkDgvName, the form opens
            // locked, uploads included.
            var parentForm = this.Owner as CensorOptionsForm;
            if (parentForm != null)
            {
                if (parentForm.DgvControlName.Equals(CensorOptionsForm.OkDgvName))
                {
                    setFormCantAmend(false);
                }
                // Searches nested containers of the owner for the grid by name and scans its bound
                // table for the row whose prjguid equals this project's key; the first match
                // supplies the title label and m_drPrjRow.
                Control[] controls = parentForm.Controls.Find(parentForm.DgvControlName, true);
                if (controls.Length > 0)
                {
                    DataGridView dgvPrjList = (DataGridView)controls[0];
                    m_dtPrjInfo = (DataTable)dgvPrjList.DataSource;
                    foreach (DataRow dr in m_dtPrjInfo.Rows)
                    {
                        if (dr["prjguid"].ToString() == m_CurrentForAttributes.PrjGuid)
                        {
                            m_drPrjRow = dr;
                            labelprjname.Text = dr["PrjName"].ToString();
                            break;
                        }
                    }
                }
            }
            // Turned off before the first binding so each grid shows only its designer columns;
            // left on, every column of the service result would be added as well.
            this.dgvCommonCensorIdea.AutoGenerateColumns = false;
            this.dgvCensoridea.AutoGenerateColumns = false;
            this.dgvDepartmentIdeas.AutoGenerateColumns = false;
            this.cbSelectAll.Checked = false;
            // Outside the three cities the department group is hidden and the three XF columns
            // with it. Inside them, a user of the first city who is not an admin gets a locked
            // form, uploads included.
            if (!(TuShenClient.g_UserInfo.CityName.Contains("重庆") || TuShenClient.g_UserInfo.CityName.Contains("泸州") || TuShenClient.g_UserInfo.CityName.Contains("惠州")))
            {
                hideDepartmentIdeasModel();
                ColumnXFCHILDTYPE.Visible = false;
                ColumnXFSINGLETYPE.Visible = false;
                ColumnXFWGLX.Visible = false;
            }
            else if (TuShenClient.g_UserInfo.CityName.Contains("重庆") && !TuShenClient.g_UserInfo.PrivilegeType.Equals(UploadOperationLogic.UserInfo.UserPrivilegeType.admin))
            {
                //重庆非管理员登录时无回复权限
                setFormCantAmend(false);
            }
            // The counter label is refreshed after every load, because it reads the newly bound
            // table.
            getPrjCensorIdea();
            showReplyCount();
        }

        /// <summary>
        /// Hides the department group and lets the opinion group take over its space: the group
        /// moves up to the department group's top and grows by the gap. With the designer positions
        /// 72 and 173 the gap is 101, so the opinion group moves to 72 and its height goes from 309
        /// to 410.
        /// </summary>
        private void hideDepartmentIdeasModel()
        {
            gbDepartmentIdeas.Visible = false;
            var reduceHight = 0;
            reduceHight = Math.Abs(gbDepartmentIdeas.Location.Y - gbCensorIdeas.Location.Y);
            gbCensorIdeas.Location = new Point(gbCensorIdeas.Location.X, gbDepartmentIdeas.Location.Y);
            gbCensorIdeas.Size = new Size(gbCensorIdeas.Size.Width, gbCensorIdeas.Size.Height + reduceHight);
        }

        /// <summary>
        /// The close button is wired to this handler; it only closes the form.
        /// </summary>
        private void button1_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Exports the opinions of the shown stage as a document. The suggested name joins the
        /// project title and m_drPrjRow's stage name, for example "X【一审审查意见表】.doc". For the 宁波 city
        /// the document is built from the grid's own table, so it follows the current search
        /// filter; every other city fetches a fresh print DataSet for the stage and ignores the
        /// filter.
        /// </summary>
        private void btnExportIdea_Click(object sender, EventArgs e)
        {
            DataTable tempdt = (DataTable)dgvCensoridea.DataSource ?? new DataTable();
            if (tempdt.Rows.Count == 0)
            {
                MessageBox.Show("没有可以导出的意见！");
                return;
            }
            SaveFileDialog sfd = new SaveFileDialog();
            // Needs m_drPrjRow from Load; this is read before the save dialog opens.
            string censorStageName = m_drPrjRow["CensorStateName"].ToString();
            sfd.FileName = string.Format("{0}【{1}审查意见表】.doc", labelprjname.Text, censorStageName);
            if (sfd.ShowDialog() != DialogResult.OK)
                return;
            // The city test here uses the base form's CityName, while the lock and department
            // checks above use the logged-in user's CityName.
            if (base.CityName.Equals("宁波"))
            {
                printHZ401(tempdt, sfd.FileName);
                return;
            }
            string errMsg = string.Empty;
            DataSet ds = m_eiClientService.GetPrjTechnologyCensorInfoPrintDataSet(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, cbCensorState.Text, ref errMsg);
            if (ds == null)
            {
                MessageBox.Show(errMsg, "提示");
                return;
            }
            print401(ds, sfd.FileName);
        }

        /// <summary>
        /// Submits the replies: after a yes/no confirmation that revised drawings are uploaded,
        /// every row must hold a reply, the replies are saved, and only then is the reply state
        /// sent. A refusal at any step leaves the form open and the state unsent.
        /// </summary>
        private void btnTj_Click(object sender, EventArgs e)
        {
            string errMsg = string.Empty;
            DialogResult dlg = MessageBox.Show("是否确认修改完毕的图纸已经上传", "提交意见回复", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dlg.Equals(DialogResult.No))
            {
                return;
            }
            // Checks the bound rows; the first row with a blank or whitespace-only reply stops the
            // submit, and the message shows that row's viewRowNum, which is its number in the
            // unfiltered list. An empty or unbound grid passes this check.
            var dtCensorIdea = (DataTable)dgvCensoridea.DataSource ?? new DataTable();
            foreach (DataRow dr in dtCensorIdea.Rows)
            {
                string viewLineIndex = dr["viewRowNum"].ToString();
                if (dr["Mark"].ToString().Trim().Equals(string.Empty))
                {
                    MessageBox.Show(string.Format("回复意见不能为空！第{0}行", viewLineIndex));
                    return;
                }
            }

            // Because || short-circuits, SaveReplyIdeas runs only when the city test on its left
            // is false; it gets a null sender so its own success message stays silent and only the
            // submit result is shown. A failed save skips the state upload and shows no further
            // message here.
            if (CityName.Equals("桐庐") &&
                CityName.Equals("杭州") && dtCensorIdea.Columns.Count >= 15 ||
                SaveReplyIdeas(null, null))
            {

                // The state upload decides success or failure of the submit; its error text is
                // appended to the failure message.
                if (m_eiClientService.UploadDesignReplyState(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, ref errMsg))
                {
                    try
                    {
                        // The node call's result is not used and any exception from it is
                        // discarded, so the success message and closing happen whatever it does.
                        var ret = m_eiClientService.AddDesignReplyStateNode(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, ref errMsg);
                    }
                    catch { }
                    MessageBox.Show("提交成功！");
                    this.Close();
                }
                else
                {
                    MessageBox.Show("提交失败！ error message:"+ errMsg);
                }
            }

        }

        /// <summary>
        /// Builds one table per specialty from the grid's rows, places them into the
        /// NewCensorIdeaHZ.htm template at %txtContent%, writes the result to the chosen path and
        /// opens it. The tables are HTML; the path is the one the save dialog returned, which was
        /// suggested with a .doc name.
        /// </summary>
        private void printHZ401(DataTable tempdt, string strExportFileName)
        {
            // Per-specialty table template: %PrjName%, %PrjCode%, %DesignCorpName%, %SpecName% and
            // %SpecIdea% are replaced once per table, and %trItme% receives the concatenated
            // opinion rows.
            string state_1 = "<table class=MsoTableGrid border=1 cellspacing=0 cellpadding=0 width=649 style='width:486.7pt;margin-left:-35.7pt;border-collapse:collapse;border:none'>" +
            " <tr style='height:25.5pt'>" +
            "  <td width=142 colspan=2 style='width:106.35pt;border:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>项目名称</span></p>" +
            "  </td>" +
            "  <td width=312 style='width:233.9pt;border:solid windowtext 1.0pt;border-left:" +
            "  none;padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US style='font-family:宋体'>%PrjName%</span></p>" +
            "  </td>" +
            "  <td width=85 style='width:63.75pt;border:solid windowtext 1.0pt;border-left:" +
            "  none;padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>项目编号</span></p>" +
            "  </td>" +
            "  <td width=110 style='width:82.7pt;border:solid windowtext 1.0pt;border-left:" +
            "  none;padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US style='font-family:宋体'>%PrjCode%</span></p>" +
            "  </td>" +
            " </tr>" +
            " <tr style='height:25.5pt'>" +
            "  <td width=142 colspan=2 style='width:106.35pt;border:solid windowtext 1.0pt;" +
            "  border-top:none;padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>勘察设计单位</span></p>" +
            "  </td>" +
            "  <td width=312 style='width:233.9pt;border-top:none;border-left:none;" +
            "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US style='font-family:宋体'>%DesignCorpName%</span></p>" +
            "  </td>" +
            "  <td width=85 style='width:63.75pt;border-top:none;border-left:none;" +
            "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>专业</span></p>" +
            "  </td>" +
            "  <td width=110 style='width:82.7pt;border-top:none;border-left:none;" +
            "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US style='font-family:宋体'>%SpecName%</span></p>" +
            "  </td>" +
            " </tr>" +
            " <tr style='height:38.05pt'>" +
            "  <td width=142 colspan=2 style='width:106.35pt;border:solid windowtext 1.0pt;" +
            "  border-top:none;padding:0cm 5.4pt 0cm 5.4pt;height:38.05pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>通用审查意见</span></p>" +
            "  </td>" +
            "  <td width=507 colspan=3 style='width:380.35pt;border-top:none;border-left:" +
            "  none;border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:38.05pt'>" +
            "  <p class=MsoNormal align=left style='text-align:left'><span lang=EN-US style='font-family:宋体'>%SpecIdea%</span></p>" +
            "  </td>" +
            " </tr>" +
            " <tr style='height:25.5pt'>" +
            "  <td width=47 style='width:35.45pt;border:solid windowtext 1.0pt;border-top:" +
            "  none;padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>序号</span></p>" +
            "  </td>" +
            "  <td width=95 style='width:70.9pt;border-top:none;border-left:none;border-bottom:" +
            "  solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;padding:0cm 5.4pt 0cm 5.4pt;" +
            "  height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>图号</span></p>" +
            "  </td>" +
            "  <td width=312 style='width:233.9pt;border-top:none;border-left:none;" +
            "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>审查意见</span></p>" +
            "  </td>" +
            "  <td width=85 style='width:63.75pt;border-top:none;border-left:none;" +
            "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>违规类型 </span></p>" +
            "  </td>" +
            "  <td width=110 style='width:82.7pt;border-top:none;border-left:none;" +
            "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:25.5pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span style='font-family:宋体'>意见回复</span></p>" +
            "  </td>" +
            " </tr>" +
            " %trItme%" +
            " </table>";

            // One opinion row; its composite format slots are, in order, sequence number, drawing
            // number, opinion, violation type and reply.
            string state_2 = " <tr style='height:19.85pt'>" +
            "  <td width=47 style='width:35.45pt;border:solid windowtext 1.0pt;border-top:" +
            "  none;padding:0cm 5.4pt 0cm 5.4pt;height:19.85pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US style='font-family:宋体'>{0}</span></p>" +
            "  </td>" +
            "  <td width=95 style='width:70.9pt;border-top:none;border-left:none;border-bottom:" +
            "  solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;padding:0cm 5.4pt 0cm 5.4pt;" +
            "  height:19.85pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US style='font-family:宋体'>{1}</span></p>" +
            "  </td>" +
            "  <td width=312 style='width:233.9pt;border-top:none;border-left:none;" +
            "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:19.85pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US style='font-family:宋体'>{2}</span></p>" +
            "  </td>" +
            "  <td width=85 style='width:63.75pt;border-top:none;border-left:none;" +
            "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:19.85pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US style='font-family:宋体'>{3}</span></p>" +
            "  </td>" +
            "  <td width=110 style='width:82.7pt;border-top:none;border-left:none;" +
            "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
            "  padding:0cm 5.4pt 0cm 5.4pt;height:19.85pt'>" +
            "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US style='font-family:宋体'>{4}</span></p>" +
            "  </td>" +
            " </tr>";

            // Three empty paragraphs appended after each table to separate consecutive specialty
            // tables.
            string state_3 = "<p class=MsoNormal><span lang=EN-US style='font-family:" +
            "宋体'>&nbsp;</span></p><p class=MsoNormal><span lang=EN-US style='font-family:宋体'>&nbsp;</span></p><p class=MsoNormal><span lang=EN-US style='font-family:宋体'>&nbsp;</span></p>";

            string tableText = string.Empty;
            // The project-name cell of every table shows the first grid row's unit name, not the
            // project's own name, and the corporation names and code come from m_drPrjRow.
            string strSubPrjName = tempdt.Rows[0]["SubPrjName"].ToString();
            string strDesignCorpName = m_drPrjRow["designcorpname"].ToString();
            string strEconCorpName = m_drPrjRow["EconCorpName"].ToString();
            string strPrjCode = m_drPrjRow["PrjCode"].ToString();
            List<string> havedSpecList = new List<string>();
            // Specialties are taken in the order they first appear; havedSpecList makes each one
            // produce exactly one table even when its rows are scattered through the grid.
            foreach (DataRow dr in tempdt.Rows)
            {
                string strInSpecName = dr["SpecName"].ToString();
                if (!havedSpecList.Contains(strInSpecName))
                {
                    havedSpecList.Add(strInSpecName);
                    string strSpecIdea = dr["SpecNameIdea"].ToString();
                    string htmlText = string.Empty;
                    string tbIdeaListText = string.Empty;
                    htmlText = state_1.Replace("%PrjName%", strSubPrjName);
                    // The specialties 勘察 and 岩土 show the Econ corporation name in the unit cell;
                    // all others show the design corporation name.
                    if (strInSpecName.Equals("勘察") || strInSpecName.Equals("岩土"))
                    {
                        htmlText = htmlText.Replace("%DesignCorpName%", strEconCorpName);
                    }
                    else
                    {
                        htmlText = htmlText.Replace("%DesignCorpName%", strDesignCorpName);
                    }
                    htmlText = htmlText.Replace("%SpecName%", strInSpecName);
                    htmlText = htmlText.Replace("%PrjCode%", strPrjCode);
                    htmlText = htmlText.Replace("%SpecIdea%", strSpecIdea);


                    // The specialty name is quoted into a DataTable filter; the column name is
                    // matched case-insensitively, so specname finds SpecName. Row numbers restart
                    // at 1 in each table, so they differ from the grid's viewRowNum.
                    DataRow[] inSpecDrs = tempdt.Select(" specname='" + strInSpecName + "'");
                    for (int i = 0; i < inSpecDrs.Length; i++)
                    {
                        DataRow row = inSpecDrs[i];
                        tbIdeaListText += string.Format(state_2, (i + 1), row["PlotNo"].ToString(), row["CensorIdea"].ToString(), row["RuleBreakTypeName"].ToString(),
                            row["Mark"].ToString());
                    }
                    htmlText = htmlText.Replace("%trItme%", tbIdeaListText);
                    tableText += htmlText + state_3;
                }
            }

            FileStream oFileStream = null;
            try
            {
                string content = "";
                string strHtmlFileName = "";
                //从应用程序启动的路径下带report子目录下读取意见模板
                strHtmlFileName = Directory.GetCurrentDirectory() + @"\report\NewCensorIdeaHZ.htm";
                if (!File.Exists(strHtmlFileName))
                {
                    MessageBox.Show("模版文件：NewCensorIdeaHZ.htm 不存在！");
                    return;
                }
                // The whole template is read in one buffer and decoded with Encoding.Default, the
                // system's ANSI code page; the output is encoded the same way below, so the
                // document keeps the template's encoding.
                oFileStream = new System.IO.FileStream(strHtmlFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                byte[] oData = new byte[oFileStream.Length];
                oFileStream.Read(oData, 0, oData.Length);
                oFileStream.Close();
                oFileStream.Dispose();
                oFileStream = null;
                content = System.Text.Encoding.Default.GetString(oData);

                content = content.Replace("%txtContent%", tableText);

                //判断目标文件是不是只读属性，如果是，则修改
                if (System.IO.File.Exists(strExportFileName)
                    && (System.IO.File.GetAttributes(strExportFileName)
                    & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                {
                    // A read-only target would make the write fail, so its attributes are replaced
                    // by Archive first, which clears the read-only flag.
                    System.IO.FileInfo fi = new System.IO.FileInfo(strExportFileName);
                    fi.Attributes = System.IO.FileAttributes.Archive;
                    fi = null;
                }
                oData = System.Text.Encoding.Default.GetBytes(content);
                // FileMode.Create overwrites an existing document at that path.
                oFileStream = new System.IO.FileStream(strExportFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                oFileStream.Write(oData, 0, oData.Length);
                oFileStream.Flush();
                oFileStream.Close();
                oFileStream.Dispose();
                oFileStream = null;

                MessageBox.Show("导出审查意见书成功！", "提示");
                // Opening by path hands the document to the program registered for its extension.
                System.Diagnostics.Process.Start(strExportFileName);
            }
            catch (Exception err)
            {
                MessageBox.Show("打印文档处理错误！" + err.Message);
            }
            finally
            {
                // Only closes a stream still open, which happens when an exception interrupted a
                // read or write.
                if (oFileStream != null)
                {
                    oFileStream.Close();
                    oFileStream.Dispose();
                }
                oFileStream = null;
            }
        }

        /// <summary>
        /// Builds the review-opinion document from the service's print DataSet, which must contain
        /// tbCensorPrjInfo, tbCensorInfo, tbSpecCensorInfo and tbCensorIdea. It produces one or
        /// more pages per specialty and reviewer, each holding eight opinion rows, joins all pages
        /// into %pagetext% and fills the QMINewCensorIdea.htm template together with the header
        /// values kept in a Hashtable.
        /// </summary>
        private void print401(DataSet tempds, string strExportFileName)
        {
            DataRow[] rows = null;

            DataRow[] if_IDs = null;
            // An empty project-info table stops the export before any HTML is built; tbCensorInfo
            // is read at row 0 below without such a check.
            if (tempds.Tables["tbCensorPrjInfo"].Rows.Count <= 0)
            {
                MessageBox.Show("项目基本信息在服务器上不存在！请查看服务器地址是否连接错误。", "提示");
                return;
            }
            #region 拼模板用HTML
            // One opinion row with seven composite format slots: sequence number, unit, drawing
            // number, opinion description, violation type, handling result and reply.
            string html_2 = "<tr style='mso-yfti-irow:5;height:36.0pt'>\r\n" +
                                              " <td width=30 align=center style='width:22.75pt;border:solid windowtext 1.0pt;border-top:\r\n" +
                                              " none;mso-border-left-alt:solid windowtext .5pt;mso-border-bottom-alt:solid windowtext .5pt;\r\n" +
                                              " mso-border-right-alt:solid windowtext .5pt;padding:0cm 0cm 0cm 0cm;\r\n" +
                                              " height:36.0pt'>{0}</td>\r\n" +
                                              " <td width=66 style='width:49.7pt;border-top:none;border-left:none;border-bottom:\r\n" +
                                              " solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;mso-border-left-alt:\r\n" +
                                              " solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;mso-border-bottom-alt:\r\n" +
                                              " solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;padding:\r\n" +
                                              " 0cm 0cm 0cm 0cm;height:36.0pt'>{1}</td>\r\n" +
                                              " <td width=73 style='width:55.05pt;border-top:none;border-left:none;\r\n" +
                                              " border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;\r\n" +
                                              " mso-border-left-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;\r\n" +
                                              " mso-border-bottom-alt:solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;\r\n" +
                                              " padding:0cm 5.4pt 0cm 5.4pt;height:36.0pt'>{2}</td>\r\n" +
                                              " <td width=198 colspan=2 style='width:148.85pt;border-top:none;border-left:\r\n" +
                                              " none;border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;\r\n" +
                                              " mso-border-left-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;\r\n" +
                                              " mso-border-bottom-alt:solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;\r\n" +
                                              " padding:0cm 5.4pt 0cm 5.4pt;height:36.0pt'>{3}</td>\r\n" +
                                              " <td width=123 style='width:92.15pt;border-top:none;border-left:none;\r\n" +
                                              " border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;\r\n" +
                                              " mso-border-left-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;\r\n" +
                                              " mso-border-bottom-alt:solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;\r\n" +
                                              " padding:0cm 5.4pt 0cm 5.4pt;height:36.0pt'>{4}</td>\r\n" +
                                              " <td width=78 style='width:58.3pt;border-top:none;border-left:none;border-bottom:\r\n" +
                                              " solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;mso-border-left-alt:\r\n" +
                                              " solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;mso-border-bottom-alt:\r\n" +
                                              " solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;padding:\r\n" +
                                              " 0cm 5.4pt 0cm 5.4pt;height:36.0pt'>{5}</td>\r\n" +
                                              " <td width=155 style='width:116.2pt;border-top:none;border-left:none;\r\n" +
                                              " border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;\r\n" +
                                              " mso-border-left-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;\r\n" +
                                              " mso-border-bottom-alt:solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;\r\n" +
                                              " padding:0cm 5.4pt 0cm 5.4pt;height:36.0pt'>{6}</td>\r\n" +
                                              "</tr>";

            // One page: it starts with a forced page break, so every specialty or reviewer block
            // begins on a new page. Its placeholders are %censorname%, %prjname%, %prjcode%,
            // %specname%, %zhushenren%, %username%, %officephone%, the three tick boxes %b1% to
            // %b3%, and %tableitem% for the eight rows. The %censoridea% row sits inside an HTML
            // comment, so its replaced text does not show.
            string html_3 = "<span lang=EN-US style='font-size:12.0pt;font-family:宋体'><br clear=all style='mso-special-character:line-break;page-break-before:always'></span>" +
                                                "<p class=MsoNormal align=left style='text-align:left;mso-pagination:widow-orphan'><span" +
                                                " lang=EN-US style='font-size:12.0pt;font-family:宋体;mso-font-kerning:0pt'><o:p>&nbsp;</o:p></span></p>" +

                                                "<p class=MsoNormal align=center style='text-align:center'><b style='mso-bidi-font-weight:" +
                                                "normal'><span style='font-size:16.0pt;mso-bidi-font-size:12.0pt;font-family:" +
                                                "仿宋_GB2312'>房屋建筑和市政基础设施工程施工图设计文件审查<span lang=EN-US><o:p></o:p></span></span></b></p>" +

                                                "<p class=MsoNormal align=center style='text-align:center'><span" +
                                                "style='font-size:14.0pt;mso-bidi-font-size:12.0pt;font-family:黑体;letter-spacing:1.0pt;mso-bidi-font-weight:bold'><span" +
                                                " style='font-family:宋体'>审</span> <span style='font-family:宋体;'>查</span> <span" +
                                                " style='font-family:宋体;'>意</span> <span style='font-family:宋体;'>见</span> <span" +
                                                " style='font-family:宋体;'>书<b>（<span" +
                                                "lang=EN-US style='font-size:14.0pt;mso-bidi-font-size:16.0pt;letter-spacing:1.0pt'></b></span><b><u>%censorname%" +
                                                " </u><span" +
                                                "style='font-size:14.0pt;mso-bidi-font-size:16.0pt;font-family:宋体;letter-spacing:1.0pt'></b><b><span" +
                                                " style='font-family:宋体;'>）</span><span" +
                                                "lang=EN-US style='font-size:14.0pt;mso-bidi-font-size:16.0pt;letter-spacing:1.0pt'><span" +
                                                " lang=EN-US><o:p></o:p></span></b></p>" +

                                                "<p class=MsoNormal align=right></p>" +

                                                "<div align=center>" +

                                                "<table class=MsoNormalTable border=1 cellspacing=0 cellpadding=0 width=724" +
                                                " style='width:543.0pt;border-collapse:collapse;border:none;mso-border-alt:solid windowtext .5pt;" +
                                                " mso-yfti-tbllook:1184;mso-padding-alt:0cm 5.4pt 0cm 5.4pt'>" +
                                                " <tr style='mso-yfti-irow:0;mso-yfti-firstrow:yes;height:20.55pt'>" +
                                                "  <td width=97 colspan=2 style='width:72.45pt;border:solid windowtext 1.0pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='margin-left:-2.5pt;mso-para-margin-left:" +
                                                "  -.24gd;text-align:center'><span style='font-family:宋体'>工程名称<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=272 colspan=3 style='width:203.9pt;border:solid windowtext 1.0pt;" +
                                                "  border-left:none;mso-border-left-alt:solid windowtext .5pt;mso-border-alt:" +
                                                "  solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal><span lang=EN-US style='font-family:宋体'>%prjname%<o:p></o:p></span></p>" +
                                                "  </td>" +
                                                "  <td width=123 style='width:92.15pt;border:solid windowtext 1.0pt;border-left:" +
                                                "  none;mso-border-left-alt:solid windowtext .5pt;mso-border-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='margin-left:-3.55pt;mso-para-margin-left:" +
                                                "  -.34gd;text-align:center'><span style='font-family:宋体'>审查编号<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=233 colspan=2 style='width:174.5pt;border:solid windowtext 1.0pt;" +
                                                "  border-left:none;mso-border-left-alt:solid windowtext .5pt;mso-border-alt:" +
                                                "  solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='margin-left:-3.55pt;mso-para-margin-left:" +
                                                "  -.34gd;text-align:center'><span lang=EN-US style='font-family:宋体'>%prjcode%<o:p></o:p></span></p>" +
                                                "  </td>" +
                                                " </tr>" +
                                                " <tr style='mso-yfti-irow:1;height:20.6pt'>" +
                                                "  <td width=97 colspan=2 style='width:72.45pt;border:solid windowtext 1.0pt;" +
                                                "  border-top:none;mso-border-top-alt:solid windowtext .5pt;mso-border-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='margin-left:-2.5pt;mso-para-margin-left:" +
                                                "  -.24gd;text-align:center'><span style='font-family:宋体'>专业<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=73 style='width:55.05pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US" +
                                                "  style='font-family:宋体'>%specname%<o:p></o:p></span></p>" +
                                                "  </td>" +
                                                "  <td width=126 style='width:94.4pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='margin-left:-3.55pt;mso-para-margin-left:" +
                                                "  -.34gd;text-align:center'><span style='font-family:宋体'>主审人<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "   <td width=73 style='width:54.45pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>%zhushenren%<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +

                                                "  <td width=123 style='width:92.15pt;border:solid windowtext 1.0pt;border-left:" +
                                                "  none;mso-border-left-alt:solid windowtext .5pt;mso-border-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='margin-left:-3.55pt;mso-para-margin-left:" +
                                                "  -.34gd;text-align:center'><span style='font-family:宋体'>审查结论<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=233 colspan=2 align=center valign=middle style='width:174.5pt;border:solid windowtext 1.0pt;" +
                                                "  border-left:none;mso-border-left-alt:solid windowtext .5pt;mso-border-alt:" +
                                                "  solid windowtext .5pt;height:20.55pt'>" +
                                                "  <span lang=EN-US style='font-family:宋体'>%b1%通过&nbsp;%b2%修改&nbsp;%b3%一次审查退回</span>" +
                                                "  </td>" +
                                                " </tr>" +
                                                " <!--" +
                                                " <tr style='mso-yfti-irow:2;height:20.55pt'>" +
                                                "  <td width=97 colspan=2 style='width:72.45pt;border:solid windowtext 1.0pt;" +
                                                "  border-top:none;mso-border-top-alt:solid windowtext .5pt;mso-border-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>审查意见<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=627 colspan=6 style='width:470.55pt;border-top:none;border-left:" +
                                                "  none;border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal><span lang=EN-US style='font-family:宋体'>%censoridea%</span><o:p></o:p></p>" +
                                                "  </td>" +
                                                " </tr>" +
                                                " -->" +
                                                " <tr style='mso-yfti-irow:3;height:20.55pt'>" +
                                                "  <td width=97 colspan=2 style='width:72.45pt;border:solid windowtext 1.0pt;" +
                                                "  border-top:none;mso-border-top-alt:solid windowtext .5pt;mso-border-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>审 查 人<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=73 style='width:55.05pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US" +
                                                "  style='font-family:宋体'>%username%<o:p></o:p></span></p>" +
                                                "  </td>" +
                                                "  <td width=126 style='width:94.4pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>联系电话<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=73 style='width:54.45pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>%officephone%<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td colspan=2 style='border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US" +
                                                "  style='font-family:宋体'>审查人对设计回复确认签字<o:p></o:p></span></p>" +
                                                "  </td>" +
                                                "  <td style='border-top:none;border-left:" +
                                                "  none;border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.55pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center;word-break:break-all'><span" +
                                                "  style='font-family:宋体'>&nbsp;<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                " </tr>" +
                                                " <tr style='mso-yfti-irow:4;height:20.6pt'>" +
                                                "  <td width=30 style='width:22.75pt;border:solid windowtext 1.0pt;border-top:" +
                                                "  none;mso-border-top-alt:solid windowtext .5pt;mso-border-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 0cm 0cm 0cm;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体;letter-spacing:-1.0pt'>序号<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=66 style='width:49.7pt;border-top:none;border-left:none;border-bottom:" +
                                                "  solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;mso-border-top-alt:" +
                                                "  solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;mso-border-alt:" +
                                                "  solid windowtext .5pt;padding:0cm 0cm 0cm 0cm;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>单体<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=73 style='width:55.05pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>图号<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=198 colspan=2 style='width:148.85pt;border-top:none;border-left:" +
                                                "  none;border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='margin-left:6.0pt;text-align:center'><span" +
                                                "  style='font-family:宋体'>审查意见描述<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=123 style='width:92.15pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>违规类型<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=78 style='width:58.3pt;border-top:none;border-left:none;border-bottom:" +
                                                "  solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;mso-border-top-alt:" +
                                                "  solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;mso-border-alt:" +
                                                "  solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>处理意见<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=155 style='width:116.2pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-top-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-alt:solid windowtext .5pt;padding:0cm 5.4pt 0cm 5.4pt;height:20.6pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>设计单位回复意见<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                " </tr>" +
                                                " %tableitem%" +
                                                " <tr style='mso-yfti-irow:15;height:36.0pt'>" +
                                                "  <td width=170 colspan=3 style='width:127.5pt;border:solid windowtext 1.0pt;" +
                                                "  border-top:none;mso-border-left-alt:solid windowtext .5pt;mso-border-bottom-alt:" +
                                                "  solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;padding:" +
                                                "  0cm 0cm 0cm 0cm;height:36.0pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>设计回复人<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=198 colspan=2 style='width:148.85pt;border-top:none;border-left:" +
                                                "  none;border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-left-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-bottom-alt:solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:36.0pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US" +
                                                "  style='font-family:宋体'>&nbsp;<o:p></o:p></span></p>" +
                                                "  </td>" +
                                                "  <td width=201 colspan=2 style='width:150.45pt;border-top:none;border-left:" +
                                                "  none;border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-left-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-bottom-alt:solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:36.0pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>设计回复人联系电话<span lang=EN-US>&nbsp;&nbsp;<o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=155 style='width:116.2pt;border-top:none;border-left:none;" +
                                                "  border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-left-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-bottom-alt:solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:36.0pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US" +
                                                "  style='font-family:宋体'>&nbsp;<o:p></o:p></span></p>" +
                                                "  </td>" +
                                                " </tr>" +
                                                " <tr style='mso-yfti-irow:16;mso-yfti-lastrow:yes;height:36.0pt'>" +
                                                "  <td width=170 colspan=3 style='width:127.5pt;border:solid windowtext 1.0pt;" +
                                                "  border-top:none;mso-border-left-alt:solid windowtext .5pt;mso-border-bottom-alt:" +
                                                "  solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;padding:" +
                                                "  0cm 0cm 0cm 0cm;height:36.0pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>设计回复时间<span lang=EN-US><o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                "  <td width=198 colspan=2 style='width:148.85pt;border-top:none;border-left:" +
                                                "  none;border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-left-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-bottom-alt:solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:36.0pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span lang=EN-US" +
                                                "  style='font-family:宋体'><o:p>&nbsp;</o:p></span></p>" +
                                                "  </td>" +
                                                "  <td width=155 colspan=3 style='width:266.65pt;border-top:none;border-left:" +
                                                "  none;border-bottom:solid windowtext 1.0pt;border-right:solid windowtext 1.0pt;" +
                                                "  mso-border-left-alt:solid windowtext .5pt;mso-border-left-alt:solid windowtext .5pt;" +
                                                "  mso-border-bottom-alt:solid windowtext .5pt;mso-border-right-alt:solid windowtext .5pt;" +
                                                "  padding:0cm 5.4pt 0cm 5.4pt;height:36.0pt'>" +
                                                "  <p class=MsoNormal align=center style='text-align:center'><span" +
                                                "  style='font-family:宋体'>设计单位盖章<span lang=EN-US>&nbsp;<o:p></o:p></span></span></p>" +
                                                "  </td>" +
                                                " </tr>" +
                                                "</table>" +
                                                "</div>";

            #endregion

            #region 替换字符并导出

            // These values feed both the template-level Hashtable and each page; header values
            // come only from row 0 of their tables.
            string strPrjName = tempds.Tables["tbCensorPrjInfo"].Rows[0]["PrjName"].ToString();
            string strPrjCode = tempds.Tables["tbCensorPrjInfo"].Rows[0]["PrjCode"].ToString();
            string censoShipName = tempds.Tables["tbCensorPrjInfo"].Rows[0]["CenSorShipName"].ToString();
            string designCorpName = tempds.Tables["tbCensorPrjInfo"].Rows[0]["DesignCorpName"].ToString();
            string econCorpName = tempds.Tables["tbCensorPrjInfo"].Rows[0]["EconCorpName"].ToString();
            string buildCorpName = tempds.Tables["tbCensorPrjInfo"].Rows[0]["BuildCorpName"].ToString();
            string censorName = tempds.Tables["tbCensorInfo"].Rows[0]["CensorName"].ToString();
            string userName = tempds.Tables["tbCensorInfo"].Rows[0]["UserName"].ToString();
            string censorResultName = tempds.Tables["tbCensorInfo"].Rows[0]["CensorResultName"].ToString();
            // A DBNull date becomes DateTime.MinValue, which below selects blank padding instead
            // of year, month and day.
            DateTime date = tempds.Tables["tbCensorInfo"].Rows[0]["CensorEDate"] != DBNull.Value ? (DateTime)tempds.Tables["tbCensorInfo"].Rows[0]["CensorEDate"] : DateTime.MinValue;

            // Empty header values become &nbsp; so the template cells keep their height; the keys
            // are replaced in the whole template, not in the pages.
            Hashtable ht = new Hashtable();
            ht.Add("%prjname%", strPrjName != "" ? strPrjName : "&nbsp;");
            ht.Add("%censorname%", censorName != "" ? censorName : "&nbsp;");
            ht.Add("%censorshipname%", censoShipName != "" ? censoShipName : "&nbsp;");
            ht.Add("%designcorpname%", designCorpName != "" ? designCorpName : "&nbsp;");
            ht.Add("%econcorpname%", econCorpName != "" ? econCorpName : "&nbsp;");
            ht.Add("%buildcorpname%", buildCorpName != "" ? buildCorpName : "&nbsp;");
            ht.Add("%a%", censorResultName != "" ? censorResultName : "&nbsp;");
            if (date != DateTime.MinValue)
            {
                ht.Add("%year%", date.Year);
                ht.Add("%mm%", date.Month);
                ht.Add("%dd%", date.Day);
            }
            else
            {
                ht.Add("%year%", "&nbsp;&nbsp;&nbsp;&nbsp;");
                ht.Add("%mm%", "&nbsp;&nbsp;");
                ht.Add("%dd%", "&nbsp;&nbsp;");
            }
            //------------------------------------------------采集专业
            int _ij = 0;
            List<string> specList = new List<string>();
            List<string> userNameList = new List<string>();
            StringBuilder sbTableHtml = new StringBuilder();
            string strHtml = "";
            string strHtmlTemp = "";
            // Distinct specialty names in order of first appearance.
            foreach (DataRow dr in tempds.Tables["tbSpecCensorInfo"].Rows)
            {
                if (!specList.Contains(dr["specname"].ToString()))
                {
                    specList.Add(dr["specname"].ToString());
                }
            }
            // With no specialty, a single blank page is still produced so the document is never
            // empty; its eight rows are all &nbsp;.
            if (specList.Count <= 0)//无审查专业
            {
                strHtml = html_3;
                strHtml = strHtml.Replace("%prjname%", strPrjName);
                strHtml = strHtml.Replace("%prjcode%", strPrjCode);
                strHtml = strHtml.Replace("%specname%", "&nbsp;");
                strHtml = strHtml.Replace("%censoridea%", "&nbsp;");
                strHtml = strHtml.Replace("%username%", "&nbsp;");
                strHtml = strHtml.Replace("%zhushenren%", userName);
                strHtml = strHtml.Replace("%censorname%", censorName);
                strHtml = strHtml.Replace("%b1%", "□");
                strHtml = strHtml.Replace("%b2%", "□");
                strHtml = strHtml.Replace("%b3%", "□");
                for (int n = 0; n < 8; n++)
                {
                    sbTableHtml.AppendFormat(html_2, "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;");
                }
                strHtml = strHtml.Replace("%tableitem%", sbTableHtml.ToString());
                strHtmlTemp = strHtml;
            }
            // For each specialty the reviewer list is rebuilt; a specialty with no reviewers
            // yields one blank page carrying only the specialty name.
            foreach (string s in specList)
            {
                userNameList.Clear();
                if_IDs = tempds.Tables["tbSpecCensorInfo"].Select(string.Format("specname='{0}'", s));
                foreach (DataRow dr in if_IDs)
                {
                    if (!userNameList.Contains(dr["UserName"].ToString()))
                    {
                        userNameList.Add(dr["UserName"].ToString());
                    }
                }
                if (userNameList.Count <= 0)//该专业下无审查人员
                {
                    strHtml = html_3;
                    strHtml = strHtml.Replace("%prjname%", strPrjName);
                    strHtml = strHtml.Replace("%prjcode%", strPrjCode);
                    strHtml = strHtml.Replace("%specname%", s);
                    strHtml = strHtml.Replace("%censoridea%", "&nbsp;");
                    strHtml = strHtml.Replace("%username%", "&nbsp;");
                    strHtml = strHtml.Replace("%zhushenren%", userName);
                    strHtml = strHtml.Replace("%censorname%", censorName);
                    strHtml = strHtml.Replace("%officephone%", "&nbsp;");
                    strHtml = strHtml.Replace("%b1%", "□");
                    strHtml = strHtml.Replace("%b2%", "□");
                    strHtml = strHtml.Replace("%b3%", "□");
                    for (int n = 0; n < 8; n++)
                    {
                        sbTableHtml.AppendFormat(html_2, "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;");
                    }
                    strHtml = strHtml.Replace("%tableitem%", sbTableHtml.ToString());
                    strHtmlTemp += strHtml;
                }
                foreach (string sUserName in userNameList)
                {
                    // For one specialty and reviewer, if_IDs holds that reviewer's specialty
                    // record, whose first entry supplies the name, phone and tick box, and rows
                    // holds the opinions that go into the table.
                    if_IDs = tempds.Tables["tbSpecCensorInfo"].Select(string.Format("specname='{0}' and UserName='{1}'", s, sUserName));
                    rows = tempds.Tables["tbCensorIdea"].Select(string.Format("specname='{0}' and UserName='{1}'", s, sUserName));
                    // The page count is the row count divided by eight, rounded up. Example: 17
                    // rows gives 17/8 = 2, and since 16 < 17 the count becomes 3; 16 rows give
                    // exactly 2. Zero rows give 0, which the branch below handles.
                    int _count = rows.Length / 8;
                    if (_count * 8 < rows.Length)
                        _count += 1;
                    // With no opinions the loop below runs zero times, so this branch emits one
                    // page with eight blank rows, still filled with the reviewer's details.
                    if (rows.Length == 0)//常规图审
                    {
                        strHtml = html_3;
                        strHtml = strHtml.Replace("%prjname%", strPrjName);
                        strHtml = strHtml.Replace("%prjcode%", strPrjCode);
                        strHtml = strHtml.Replace("%specname%", s);
                        strHtml = strHtml.Replace("%censoridea%", if_IDs[0]["CensorIdea"].ToString() != "" ? if_IDs[0]["CensorIdea"].ToString() : "&nbsp;");
                        strHtml = strHtml.Replace("%username%", if_IDs[0]["username"].ToString() != "" ? if_IDs[0]["username"].ToString() : "&nbsp;");
                        // The phone cell uses OfficePhone, then HPhone if that is empty, and
                        // &nbsp; when both are empty.
                        if (if_IDs[0]["OfficePhone"].ToString() != "")
                            strHtml = strHtml.Replace("%officephone%", if_IDs[0]["OfficePhone"].ToString());
                        else if (if_IDs[0]["HPhone"].ToString() != "")
                            strHtml = strHtml.Replace("%officephone%", if_IDs[0]["HPhone"].ToString());
                        else
                            strHtml = strHtml.Replace("%officephone%", "&nbsp;");
                        strHtml = strHtml.Replace("%zhushenren%", userName);
                        strHtml = strHtml.Replace("%censorname%", censorName);
                        // The code "001" ticks the first box, "002" the second and "003" the
                        // third; any other value leaves all three unticked.
                        if (if_IDs[0]["CensorResultNum"].ToString() == "001")
                        {
                            strHtml = strHtml.Replace("%b1%", "√");
                            strHtml = strHtml.Replace("%b2%", "□");
                            strHtml = strHtml.Replace("%b3%", "□");
                        }
                        else if (if_IDs[0]["CensorResultNum"].ToString() == "002")
                        {
                            strHtml = strHtml.Replace("%b1%", "□");
                            strHtml = strHtml.Replace("%b2%", "√");
                            strHtml = strHtml.Replace("%b3%", "□");
                        }
                        else if (if_IDs[0]["CensorResultNum"].ToString() == "003")
                        {
                            strHtml = strHtml.Replace("%b1%", "□");
                            strHtml = strHtml.Replace("%b2%", "□");
                            strHtml = strHtml.Replace("%b3%", "√");
                        }
                        else
                        {
                            strHtml = strHtml.Replace("%b1%", "□");
                            strHtml = strHtml.Replace("%b2%", "□");
                            strHtml = strHtml.Replace("%b3%", "□");
                        }
                        // The row builder is emptied before each page, so a page holds only its
                        // own eight rows.
                        if (sbTableHtml.Length > 0)
                            sbTableHtml.Remove(0, sbTableHtml.Length);
                        for (int n = 0; n < 8; n++)
                        {
                            sbTableHtml.AppendFormat(html_2, "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;");
                        }
                        strHtml = strHtml.Replace("%tableitem%", sbTableHtml.ToString());
                        strHtmlTemp += strHtml;
                    }
                    // One page per group of eight opinions; each page repeats the header cells.
                    for (int k = 0; k < _count; k++)
                    {
                        strHtml = html_3;
                        strHtml = strHtml.Replace("%prjname%", strPrjName);
                        strHtml = strHtml.Replace("%prjcode%", strPrjCode);
                        strHtml = strHtml.Replace("%specname%", s);
                        strHtml = strHtml.Replace("%censoridea%", if_IDs[0]["CensorIdea"].ToString() != "" ? if_IDs[0]["CensorIdea"].ToString() : "&nbsp;");
                        strHtml = strHtml.Replace("%username%", if_IDs[0]["username"].ToString() != "" ? if_IDs[0]["username"].ToString() : "&nbsp;");
                        strHtml = strHtml.Replace("%zhushenren%", userName);
                        strHtml = strHtml.Replace("%censorname%", censorName);
                        if (if_IDs[0]["OfficePhone"].ToString() != "")
                            strHtml = strHtml.Replace("%officephone%", if_IDs[0]["OfficePhone"].ToString());
                        else if (if_IDs[0]["HPhone"].ToString() != "")
                            strHtml = strHtml.Replace("%officephone%", if_IDs[0]["HPhone"].ToString());
                        else
                            strHtml = strHtml.Replace("%officephone%", "&nbsp;");
                        if (if_IDs[0]["CensorResultNum"].ToString() == "001")
                        {
                            strHtml = strHtml.Replace("%b1%", "√");
                            strHtml = strHtml.Replace("%b2%", "□");
                            strHtml = strHtml.Replace("%b3%", "□");
                        }
                        else if (if_IDs[0]["CensorResultNum"].ToString() == "002")
                        {
                            strHtml = strHtml.Replace("%b1%", "□");
                            strHtml = strHtml.Replace("%b2%", "√");
                            strHtml = strHtml.Replace("%b3%", "□");
                        }
                        else if (if_IDs[0]["CensorResultNum"].ToString() == "003")
                        {
                            strHtml = strHtml.Replace("%b1%", "□");
                            strHtml = strHtml.Replace("%b2%", "□");
                            strHtml = strHtml.Replace("%b3%", "√");
                        }
                        else
                        {
                            strHtml = strHtml.Replace("%b1%", "□");
                            strHtml = strHtml.Replace("%b2%", "□");
                            strHtml = strHtml.Replace("%b3%", "□");
                        }
                        if (sbTableHtml.Length > 0)
                            sbTableHtml.Remove(0, sbTableHtml.Length);
                        for (int n = 0; n < 8; n++)
                        {
                            // Rows are numbered continuously across a reviewer's pages: on page k,
                            // slot n shows opinion k*8+n, numbered one higher. With 17 rows, page
                            // 3 shows 17 in its first slot and seven blank rows after it.
                            _ij = k * 8 + n;
                            if (rows.Length <= _ij)
                            {
                                sbTableHtml.AppendFormat(html_2, "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;", "&nbsp;");
                            }
                            else
                            {
                                sbTableHtml.AppendFormat(html_2,
                                    _ij + 1,
                                    rows[_ij]["subprjname"],
                                    rows[_ij]["PlotNo"],
                                    rows[_ij]["rulebreakdesc"],
                                    rows[_ij]["RuleBreakTypeName"],
                                    rows[_ij]["CensorResultName"],
                                    rows[_ij]["CensorMark"]);
                            }
                        }
                        strHtml = strHtml.Replace("%tableitem%", sbTableHtml.ToString());
                        strHtmlTemp += strHtml;
                    }
                }
            }

            // All pages, in specialty then reviewer order, become the single %pagetext% value.
            ht.Add("%pagetext%", strHtmlTemp);

            // The DataSet is disposed here, so nothing after this point reads it.
            tempds.Dispose();
            FileStream oFileStream = null;
            byte[] oData = null;
            string content = "";
            string strHtmlFileName = "";

            try
            {
                //从应用程序启动的路径下带report子目录下读取意见模板
                strHtmlFileName = Directory.GetCurrentDirectory() + @"\report\QMINewCensorIdea.htm";
                //若模版文件放置在应用程序启目录下则读取该目录下模板文件
                if (!File.Exists(strHtmlFileName))
                {
                    // Falls back to the working directory itself when the report subfolder has no
                    // template.
                    strHtmlFileName = Directory.GetCurrentDirectory() + @"\QMINewCensorIdea.htm";
                    if (!File.Exists(strHtmlFileName))
                    {
                        MessageBox.Show("模版文件：QMINewCensorIdea.htm 不存在！", "提示");
                        return;
                    }
                }
                oFileStream = new System.IO.FileStream(strHtmlFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                oData = new byte[oFileStream.Length];
                oFileStream.Read(oData, 0, oData.Length);
                oFileStream.Close();
                oFileStream.Dispose();
                oFileStream = null;
                content = System.Text.Encoding.Default.GetString(oData);
                // Every Hashtable key is replaced throughout the template; integer values such as
                // the year are converted with ToString.
                foreach (DictionaryEntry si in ht)
                {
                    content = content.Replace(si.Key.ToString(), si.Value.ToString());
                }
                //判断目标文件是不是只读属性，如果是，则修改
                if (System.IO.File.Exists(strExportFileName)
                    && (System.IO.File.GetAttributes(strExportFileName)
                    & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(strExportFileName);
                    fi.Attributes = System.IO.FileAttributes.Archive;
                    fi = null;
                }
                oData = System.Text.Encoding.Default.GetBytes(content);
                oFileStream = new System.IO.FileStream(strExportFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                oFileStream.Write(oData, 0, oData.Length);
                oFileStream.Flush();
                oFileStream.Close();
                oFileStream.Dispose();
                oFileStream = null;

                MessageBox.Show("导出审查意见书成功！", "提示");
                System.Diagnostics.Process.Start(strExportFileName);
            }
            catch (Exception err)
            {
                // Read, write or open errors end here with the exception message; the finally
                // block still closes any open stream.
                MessageBox.Show("打印文档处理错误！" + err.Message, "提示");
                return;
            }
            finally
            {
                if (oFileStream != null)
                {
                    oFileStream.Close();
                    oFileStream.Dispose();
                }
                oData = null;
                oFileStream = null;
            }
            #endregion
        }

        /// <summary>
        /// Double-clicking any cell other than the reply cell toggles the current row's selection
        /// tick, reading the tick from EditedFormattedValue so an uncommitted checkbox edit is
        /// honoured. Double-clicking the reply cell leaves the tick alone, so it can be edited
        /// instead.
        /// </summary>
        private void dataGridViewcensoridea_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (dgvCensoridea.CurrentRow.Cells["ColumnReply"] == null)
                return;

            if (dgvCensoridea.CurrentCell.ColumnIndex != dgvCensoridea.CurrentRow.Cells["ColumnReply"].ColumnIndex)
            {
                if (dgvCensoridea.CurrentRow.Cells["Columnselectreply"].EditedFormattedValue.ToString() == "True")
                {
                    dgvCensoridea.CurrentRow.Cells["Columnselectreply"].Value = false;
                }
                else
                {
                    dgvCensoridea.CurrentRow.Cells["Columnselectreply"].Value = true;
                }
            }
        }

        /// <summary>
        /// Batch reply: after the reply cell of a ticked row is edited, its text is copied into the
        /// reply cell of every ticked row. Example: rows 1, 3 and 4 ticked, text typed in row 3,
        /// and rows 1, 3 and 4 all get that text. Editing an unticked row, or any other column,
        /// changes only that cell.
        /// </summary>
        private void dataGridViewcensoridea_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (dgvCensoridea.CurrentCell == null)
                return;

            if (dgvCensoridea.CurrentCell.ColumnIndex != dgvCensoridea.CurrentRow.Cells["ColumnReply"].ColumnIndex)
                return;

            if (dgvCensoridea.CurrentRow.Cells["Columnselectreply"].EditedFormattedValue.ToString() != "True")
                return;

            string strWrongPltName = dgvCensoridea.CurrentRow.Cells["ColumnReply"].Value.ToString();
            foreach (DataGridViewRow dgvr in dgvCensoridea.Rows)
            {
                if (dgvr.Cells[Columnselectreply.Index].EditedFormattedValue.ToString() == "True")
                {
                    dgvr.Cells["ColumnReply"].Value = strWrongPltName;
                }
            }

        }

        /// <summary>
        /// Writes the strings "True" or "False" into every row's tick cell; the checks elsewhere
        /// compare EditedFormattedValue with "True", so they accept these values.
        /// </summary>
        private void cbSelectAll_Click(object sender, EventArgs e)
        {
            if (cbSelectAll.Checked)
            {
                foreach (DataGridViewRow dgvr in dgvCensoridea.Rows)
                {
                    dgvr.Cells[Columnselectreply.Index].Value = "True";
                }
            }
            else
            {
                foreach (DataGridViewRow dgvr in dgvCensoridea.Rows)
                {
                    dgvr.Cells[Columnselectreply.Index].Value = "False";
                }
            }
        }
        /// <summary>
        /// The label is reset to zeros first, so a missing or empty table leaves zero counts
        /// instead of stale ones. A row counts as unreplied when its trimmed Mark is empty.
        /// Example: 10 rows with 3 blank replies gives 共10 条/已回复：7 条/未回复：3 条.
        /// </summary>
        private void showReplyCount()
        {
            string formatStr = "共{0} 条/已回复：{1} 条/未回复：{2} 条";
            int totalCount = 0;
            int replyedCount = 0;
            int noReplyedCount = 0;
            lbReplyCount.Text = string.Format(formatStr, totalCount, replyedCount, noReplyedCount);

            DataTable sourceDt = dgvCensoridea.DataSource as DataTable;
            if (sourceDt == null)
            {
                return;
            }
            if (sourceDt.Rows.Count == 0)
            {
                return;
            }
            totalCount = sourceDt.Rows.Count;
            foreach (DataRow dr in sourceDt.Rows)
            {
                if (dr["Mark"].ToString().Trim().Equals(string.Empty))
                {
                    noReplyedCount++;
                }
            }

            replyedCount = totalCount - noReplyedCount;

            lbReplyCount.Text = string.Format(formatStr, totalCount, replyedCount, noReplyedCount);
        }

        /// <summary>
        /// Reloads from the server and applies the two search boxes to the result; the filtering
        /// happens in this form, not in the query.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            getPrjCensorIdea();
            showReplyCount();
        }

        /// <summary>
        /// Downloads the drawing files of type wrongpltfile for the project and the stage shown,
        /// from m_pltServer. An error is shown only when the call fails and supplies a message.
        /// </summary>
        private void btnExportWrongPlt_Click(object sender, EventArgs e)
        {
            string errMsg = string.Empty;
            bool ret = FileUpDownloadHelper.DownLoadFile(CityName,
                m_pltServer,
                m_CurrentForAttributes.PrjGuid,
                cbCensorState.Text,
                FileUpDownloadHelper.DownloadType.wrongpltfile, ref errMsg);
            if (!ret && !errMsg.Equals(string.Empty))
            {
                MessageBox.Show(errMsg);
            }
        }

        /// <summary>
        /// Choosing a stage does nothing by itself; the new stage is used on the next reload, for
        /// example when 查询 is clicked.
        /// </summary>
        private void cbCensorState_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// While select-all is on, every row is ticked again after a sort, so the checkbox column
        /// keeps matching cbSelectAll.
        /// </summary>
        private void dataGridViewcensoridea_Sorted(object sender, EventArgs e)
        {
            if (cbSelectAll.Checked)
            {
                foreach (DataGridViewRow dgvr in dgvCensoridea.Rows)
                {
                    dgvr.Cells[Columnselectreply.Index].Value = "True";
                }
            }
        }

        /// <summary>
        /// Server names and display names for the two attachment kinds, filled by
        /// getPrjCensorIdeaAffix and read by the two download buttons; each pair of lists is handed
        /// to the helper together.
        /// </summary>
        private List<string> m_DownLoadCensorServerFileNames = new List<string>();
        private List<string> m_DownLoadCensorLocalFileNames = new List<string>();
        private List<string> m_DownLoadReplyServerFileNames = new List<string>();
        private List<string> m_DownLoadReplyLocalFileNames = new List<string>();


        /// <summary>
        /// The check uses the text box, which getPrjCensorIdeaAffix fills in step with these lists.
        /// This and btnDownLoadAffix_Click use the same download type and service; they differ only
        /// in which pair of lists they pass.
        /// </summary>
        private void btnDownloadCensorIdeaAffix_Click(object sender, EventArgs e)
        {
            if (tbCensorIdeaAffixName.Text.Equals(string.Empty))
            {
                MessageBox.Show("没有需要下载的图审回复附件");
                return;
            }
            string errMsg = string.Empty;

            string[] builderDownloadFiles = m_DownLoadCensorServerFileNames.ToArray();
            string[] builderLocalFiles = m_DownLoadCensorLocalFileNames.ToArray();
            bool ret = FileUpDownloadHelper.DownLoadFile(CityName,
                m_affixFileServiceDownload,
                m_CurrentForAttributes.PrjGuid,
                FileUpDownloadHelper.DownloadType.censordesignreplyaffix, builderDownloadFiles, builderLocalFiles, ref errMsg);
            if (!ret && !errMsg.Equals(string.Empty))
            {
                MessageBox.Show(errMsg);
            }
            if (ret) MessageBox.Show("下载成功！");
        }

        /// <summary>
        /// Downloads the design-side reply attachments from the reply lists; as above, an error is
        /// shown only when a message came back, and success gets its own message.
        /// </summary>
        private void btnDownLoadAffix_Click(object sender, EventArgs e)
        {
            if (tbReplyAffixFileName.Text.Equals(string.Empty))
            {
                MessageBox.Show("没有可以下载的设计回复附件");
                return;
            }
            string errMsg = string.Empty;

            string[] builderDownloadFiles = m_DownLoadReplyServerFileNames.ToArray();
            string[] builderLocalFiles = m_DownLoadReplyLocalFileNames.ToArray();
            bool ret = FileUpDownloadHelper.DownLoadFile(CityName,
                m_affixFileServiceDownload,
                m_CurrentForAttributes.PrjGuid,
                FileUpDownloadHelper.DownloadType.censordesignreplyaffix, builderDownloadFiles, builderLocalFiles, ref errMsg);
            if (!ret && !errMsg.Equals(string.Empty))
            {
                MessageBox.Show(errMsg);
            }
            if (ret) MessageBox.Show("下载成功！");
        }
        /// <summary>
        /// Lets the user pick one or two files, uploads them under new server names and then
        /// records them with the service. The first file picked is taken as the design attachment
        /// and the second as the Econ one. Returns false on cancel, on too many files, on a blocked
        /// extension, on a declined confirmation, or on any failed upload or record call.
        /// </summary>
        private bool isUploadAffixInfoSucceed(ref string errMsg)
        {
            OpenFileDialog temofile = new OpenFileDialog();
            temofile.Multiselect = true;
            string tsfilename = "";
            string tsfilename2 = "";
            if (temofile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            // More than two files are refused outright; zero cannot occur because the dialog
            // returned OK.
            if (temofile.FileNames.Length > 2)
            {
                MessageBox.Show("至多选择两个文件，且第一个是设计的，第二个是勘察的");
                return false;
            }
            // The extension is upper-cased so the block list matches any case: ".exe", ".Dll" and
            // ".OCX" are all refused. The upper-cased extension is also reused as the server
            // file's suffix.
            tsfilename = Path.GetExtension(temofile.FileNames[0]).ToUpper();
            if (tsfilename == ".EXE" || tsfilename == ".DLL" || tsfilename == ".COM" || tsfilename == ".OCX")
            {
                MessageBox.Show("附件不能为exe、com、dll、ocx等可执行或动态链接库文件！", "提示");
                return false;
            }
            string designLocalFileName = temofile.FileNames[0];
            string designFileName = Path.GetFileName(designLocalFileName);
            string econLocalFileName = string.Empty;
            string econFileName = string.Empty;
            // With two files the user must confirm the design-then-Econ order; cancelling uploads
            // nothing.
            if (temofile.FileNames.Length == 2)
            {
                tsfilename2 = Path.GetExtension(temofile.FileNames[1]).ToUpper();
                econLocalFileName = temofile.FileNames[1];
                econFileName = Path.GetFileName(econLocalFileName);
                if (tsfilename2 == ".EXE" || tsfilename2 == ".DLL" || tsfilename2 == ".COM" || tsfilename2 == ".OCX")
                {
                    MessageBox.Show("附件不能为exe、com、dll、ocx等可执行或动态链接库文件！", "提示");
                    return false;
                }

                DialogResult retDlg = MessageBox.Show(string.Format("您选择了两个附件：\r\n第一个：{0}\r\n第二个：{1}\r\n确定前一个是设计上传附件，后一个是勘察上传附件？", designFileName, econFileName), "设计/勘察上传提示", MessageBoxButtons.OKCancel);
                if (!retDlg.Equals(DialogResult.OK))
                {
                    return false;
                }
            }
            // Server names are a new GUID plus the upper-cased extension, such as "<guid>.PDF", so
            // uploads never reuse a name. With only one file picked, FileName2 is empty but
            // ServiceFileName2 still holds a new GUID with no extension.
            Guid g = Guid.NewGuid();
            string serviceFileName = g.ToString() + tsfilename;

            string econServiceFileName = Guid.NewGuid().ToString() + tsfilename2;

            // The record sent to the service is <root><designreplyaffixinfo .../></root>, carrying
            // the user's corporation code, the project, the shown stage, and both display and
            // server names.
            XmlDocument doc = new XmlDocument();
            XmlElement mroot = doc.CreateElement("root");
            doc.AppendChild(mroot);
            XmlElement fileElement = doc.CreateElement("designreplyaffixinfo");
            mroot.AppendChild(fileElement);
            fileElement.SetAttribute("DesignCode", TuShenClient.g_UserInfo.FullCorpCode);
            fileElement.SetAttribute("PrjGuid", m_CurrentForAttributes.PrjGuid);
            fileElement.SetAttribute("CensorStageName", cbCensorState.Text);
            fileElement.SetAttribute("FileName1", designFileName);
            fileElement.SetAttribute("ServiceFileName1", serviceFileName);
            fileElement.SetAttribute("FileName2", econFileName);
            fileElement.SetAttribute("ServiceFileName2", econServiceFileName);
           
            // Files are uploaded before the record is sent, so no record is added for a file that
            // failed to upload. A design file already uploaded is not removed here when the second
            // upload or the record call fails.
            if (!isUploadAffixFilesSucceed(serviceFileName, designLocalFileName, ref errMsg))
            {
                if (!errMsg.Equals(string.Empty))
                {
                    MessageBox.Show(errMsg);
                }
                return false;
            }
            // The second upload runs only when a second file was picked.
            if (!econFileName.Equals(string.Empty) && !isUploadAffixFilesSucceed(econServiceFileName, econLocalFileName, ref errMsg))
            {
                if (!errMsg.Equals(string.Empty))
                {
                    MessageBox.Show(errMsg);
                }
                return false;
            }
            // A failed record call returns false with the service's message in errMsg, which the
            // caller shows.
            if (!m_eiClientService.AddDesignReplyCensorIdeaAffixInfo("", doc.InnerXml, ref errMsg))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads a local file into memory and hands the bytes to the upload helper under the given
        /// server name. Empty arguments return false with errMsg unchanged, so the callers show
        /// nothing; exceptions are turned into false with the full exception text in errMsg.
        /// </summary>
        private bool isUploadAffixFilesSucceed(string serviceFileName, string fileLocalPath, ref string errMsg)
        {
            bool ret = true;
            if (serviceFileName.Equals(string.Empty) || fileLocalPath.Equals(string.Empty))
            {
                return false;
            }
            // FileShare.ReadWrite allows the file to be read even while another program holds it
            // open for writing.
            System.IO.FileStream fs = new FileStream(fileLocalPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                byte[] bytFile = new byte[fs.Length];
                fs.Read(bytFile, 0, (int)fs.Length);

                ret = FileUpDownloadHelper.UploadDesignAffix(m_affixFileServiceDownload, serviceFileName, bytFile, ref errMsg);
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                ret = false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
            return ret;
        }
        /// <summary>
        /// After a successful upload the opinions are reloaded, which refreshes the attachment
        /// names and download lists; the reply counter is not refreshed here.
        /// </summary>
        private void btnUploadAffix_Click(object sender, EventArgs e)
        {
            string errMsg = string.Empty;
            if (!isUploadAffixInfoSucceed(ref errMsg))
            {
                if (!errMsg.Equals(string.Empty))
                {
                    MessageBox.Show(errMsg);
                }
                return;
            }
            MessageBox.Show("上传附件成功！");
            getPrjCensorIdea();
        }

        private void btnDelectAffix_Click(object sender, EventArgs e)
        {
        }
    }
}
