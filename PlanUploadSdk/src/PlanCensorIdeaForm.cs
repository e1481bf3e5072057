/*
 * Shows the review opinions for one project and sends back the replies typed into the grid. On
 * load it takes the project's name and review stage from the owning list form's grid, then fetches
 * the opinions for that project and stage. Saving packs every row's id and reply into XML, sends
 * it, and reloads the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using UploadOperationLogic;

namespace PlanUploadSdk
{
    /// <summary>
    /// 方案审查意见及回复：列出项目的审查意见，填写回复后保存（与施工图审查意见回复同一服务）。
    /// </summary>
    public class PlanCensorIdeaForm : baseForm
    {
        /// <summary>
        /// Stays empty when the owner is not a PlanCensorOptionsForm or the row is not found; the
        /// query is then still sent with an empty stage.
        /// </summary>
        private string m_strCensorStage = string.Empty;

        public PlanCensorIdeaForm(string prjGuid)
        {
            InitializeComponent();
            // Only the three designed columns show; ideaguid stays hidden in the bound table,
            // where the save step reads it.
            dgvCensoridea.AutoGenerateColumns = false;
            m_CurrentForAttributes.PrjGuid = prjGuid;
        }

        private void PlanCensorIdeaForm_Load(object sender, EventArgs e)
        {
            // 由打开本窗体的项目列表取得项目名称及审查阶段
            PlanCensorOptionsForm parentForm = this.Owner as PlanCensorOptionsForm;
            if (parentForm != null)
            {
                // The search includes nested controls. The grid's DataSource is cast to DataTable,
                // so a grid bound to anything else throws here.
                Control[] controls = parentForm.Controls.Find(parentForm.DgvControlName, true);
                if (controls.Length > 0)
                {
                    foreach (DataRow dr in ((DataTable)((DataGridView)controls[0]).DataSource).Rows)
                    {
                        if (dr["row_guid"].ToString() == m_CurrentForAttributes.PrjGuid)
                        {
                            labelprjname.Text = dr["PrjName"].ToString();
                            m_strCensorStage = dr["censorstage"].ToString();
                            break;
                        }
                    }
                }
            }
            getPrjCensorIdea();
        }

        private void getPrjCensorIdea()
        {
            string errMsg = string.Empty;
            DataSet ds = m_eiClientService.GetPrjCensorIdea(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, m_CurrentForAttributes.PrjGuid, m_strCensorStage, ref errMsg);
            if (ds == null)
            {
                MessageBox.Show("未获取到审查意见！" + errMsg);
                return;
            }
            dgvCensoridea.DataSource = ds.Tables[0];
        }

        private void btnreply_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell being edited; without it, the last reply typed would not
            // yet be in Mark and would be missing from the XML.
            dgvCensoridea.EndEdit();
            DataTable dtCensorIdea = (DataTable)dgvCensoridea.DataSource;
            if (dtCensorIdea == null || dtCensorIdea.Rows.Count == 0)
            {
                MessageBox.Show("没有需要保存的回复审查意见！");
                return;
            }
            // For a row with ideaguid g1 and Mark ok, the XML becomes <root><item guid="g1"
            // replyidea="ok" /></root>. Every row is sent, whether or not it has a reply.
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("root");
            xmlDoc.AppendChild(root);
            foreach (DataRow dr in dtCensorIdea.Rows)
            {
                XmlElement item = xmlDoc.CreateElement("item");
                item.SetAttribute("guid", dr["ideaguid"].ToString());
                item.SetAttribute("replyidea", dr["Mark"].ToString());
                root.AppendChild(item);
            }
            string errMsg = string.Empty;
            if (!m_eiClientService.ReplyPrjCensorIdeas("", TuShenClient.g_UserInfo.FullCorpCode, xmlDoc.InnerXml, ref errMsg))
            {
                MessageBox.Show(errMsg);
                return;
            }
            MessageBox.Show("保存回复成功！");
            getPrjCensorIdea();
        }

        private Label labelprjname;
        private DataGridView dgvCensoridea;
        private DataGridViewTextBoxColumn ColumnSpecName;
        private DataGridViewTextBoxColumn ColumnCensorIdea;
        private DataGridViewTextBoxColumn ColumnReply;
        private Button btnreply;
        private Button btnclose;

        private void InitializeComponent()
        {
            this.labelprjname = new Label();
            this.dgvCensoridea = new DataGridView();
            this.ColumnSpecName = new DataGridViewTextBoxColumn();
            this.ColumnCensorIdea = new DataGridViewTextBoxColumn();
            this.ColumnReply = new DataGridViewTextBoxColumn();
            this.btnreply = new Button();
            this.btnclose = new Button();
            this.SuspendLayout();
            this.labelprjname.AutoSize = true;
            this.labelprjname.Location = new System.Drawing.Point(12, 12);
            this.labelprjname.Name = "labelprjname";
            this.ColumnSpecName.DataPropertyName = "SpecName";
            this.ColumnSpecName.HeaderText = "审查专业";
            this.ColumnSpecName.ReadOnly = true;
            this.ColumnCensorIdea.DataPropertyName = "CensorIdea";
            this.ColumnCensorIdea.HeaderText = "审查意见";
            this.ColumnCensorIdea.ReadOnly = true;
            this.ColumnCensorIdea.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnReply.DataPropertyName = "Mark";
            this.ColumnReply.HeaderText = "回复内容";
            this.ColumnReply.Name = "ColumnReply";
            this.ColumnReply.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dgvCensoridea.Columns.AddRange(new DataGridViewColumn[] { this.ColumnSpecName, this.ColumnCensorIdea, this.ColumnReply });
            this.dgvCensoridea.AllowUserToAddRows = false;
            this.dgvCensoridea.AllowUserToDeleteRows = false;
            this.dgvCensoridea.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvCensoridea.Location = new System.Drawing.Point(12, 36);
            this.dgvCensoridea.Name = "dgvCensoridea";
            this.dgvCensoridea.Size = new System.Drawing.Size(760, 470);
            this.btnreply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnreply.Location = new System.Drawing.Point(580, 518);
            this.btnreply.Name = "btnreply";
            this.btnreply.Size = new System.Drawing.Size(90, 30);
            this.btnreply.Text = "保存回复";
            this.btnreply.Click += new EventHandler(this.btnreply_Click);
            this.btnclose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnclose.DialogResult = DialogResult.Cancel;
            this.btnclose.Location = new System.Drawing.Point(682, 518);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(90, 30);
            this.btnclose.Text = "关闭";
            this.ClientSize = new System.Drawing.Size(784, 560);
            this.Controls.Add(this.labelprjname);
            this.Controls.Add(this.dgvCensoridea);
            this.Controls.Add(this.btnreply);
            this.Controls.Add(this.btnclose);
            this.CancelButton = this.btnclose;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "PlanCensorIdeaForm";
            this.Text = "方案审查意见回复";
            this.Load += new EventHandler(this.PlanCensorIdeaForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
