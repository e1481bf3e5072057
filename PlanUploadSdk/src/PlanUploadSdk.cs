/*
 * Two Windows Forms dialogs for plan-review projects. PlanCensorOptionsForm fills a province list
 * from the inherited configuration and locks it to the user's province when one is known, which in
 * turn fills the city list. Choosing a city or pressing the query button fetches project rows from
 * the inherited service and binds a locally filtered copy to the grid. A button cell opens
 * PlanCensorIdeaForm for that row's hidden row_guid value. PlanCensorAddSpecForm offers specialty
 * names absent from a given list and returns the chosen one through _StrSpecName when closed with
 * OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace PlanUploadSdk
{
    public class PlanCensorOptionsForm : UploadOperationLogic.baseForm
    {
        #region 成员变量
        /// <summary>
        /// Set to the grid's control name just before the detail dialog opens, so the owned dialog
        /// can tell which grid launched it.
        /// </summary>
        public string DgvControlName { get; private set; }
        #endregion

        #region 构造函数
        public PlanCensorOptionsForm()
        {
            InitializeComponent();
            // The user-info reload only runs for users flagged IsUnderEI; everyone else keeps the
            // existing g_UserInfo.
            if (UploadOperationLogic.TuShenClient.g_UserInfo.IsUnderEI)
            {
                UploadOperationLogic.UserInfo.InitWithEpdmOperationUserInfo();
            }
        }
        #endregion

        #region 事件函数
        private void CensorOptionsForm_Load(object sender, EventArgs e)
        {
            string strCityName;
            //初始化项目省份
            foreach (string strprojcieprivce in m_config.ProvinceAndCity.Keys)
            {
                cmbboxprjprovice.Items.Add(strprojcieprivce);
            }

            //根据省份编码初始化项目所属省份
            if (UploadOperationLogic.TuShenClient.g_UserInfo.ProvinceNum != "")
            {
                strCityName = string.Empty;
                // The city name is passed by ref. On a DropDownList combo, assigning Text selects
                // the matching item and raises SelectedIndexChanged, which fills the city list. If
                // no province name comes back, Text stays empty and the ref string is shown to the
                // user instead.
                cmbboxprjprovice.Text = UploadOperationLogic.belralinConfig.GetProvinceOrCityNameByNum(UploadOperationLogic.TuShenClient.g_UserInfo.ProvinceNum, ref strCityName);
                if (!string.IsNullOrEmpty(cmbboxprjprovice.Text))
                {
                    cmbboxprjprovice.Enabled = false;
                }
                else
                {
                    MessageBox.Show(strCityName);
                }
            }
            // Only the designer columns are shown; each binds to its source column through
            // DataPropertyName.
            dataGridViewonlineprjinfo.AutoGenerateColumns = false;
        }

        private void btnselect_Click(object sender, EventArgs e)
        {
            //如果未选择地市或省份 则提示用户选择地市
            if (string.IsNullOrEmpty(cmbboxprjprovice.Text) || string.IsNullOrEmpty(cmbboxcity.Text))
            {
                MessageBox.Show("请先选择地市！");
                cmbboxcity.Focus();
                return;
            }

            this.CityName = cmbboxcity.Text;
            string strSpecName = string.Empty;
            // The final argument is 0 here and 1 in the city handler; CityName is set first, ahead
            // of the query.
            DataSet dsPrjInfo = m_planCensorService.GetPlanCensorPrjInfo(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum, UploadOperationLogic.TuShenClient.g_UserInfo.FullCorpCode, 0, ref strSpecName);
            if (dsPrjInfo == null)
            {
                MessageBox.Show("未查询到项目！");
                return;
            }
            dataGridViewonlineprjinfo.DataSource = getFiltatedDataTable(dsPrjInfo.Tables[0]);
        }

        /// <summary>
        /// ANDs a LIKE clause onto the always-true "1=1" for each non-blank filter box, then copies
        /// the matching rows into a new table. A whitespace-only box adds no clause, but non-blank
        /// input is escaped untrimmed.
        /// </summary>
        private DataTable getFiltatedDataTable(DataTable sourceDt)
        {
            //生成过滤字符串
            string filterStr = "1=1";
            if (!tbPrjNameFiltater.Text.Trim().Equals(""))
            {
                filterStr += string.Format("And PrjName like '%{0}%'", EscapeFilterValue(tbPrjNameFiltater.Text));
            }
            if (!tbAddressFiltater.Text.Trim().Equals(""))
            {
                filterStr += string.Format("And Address like '%{0}%'", EscapeFilterValue(tbAddressFiltater.Text));
            }
            if (!tbBuildCorpNameFiltater.Text.Trim().Equals(""))
            {
                filterStr += string.Format("And BuildCorpName like '%{0}%'", EscapeFilterValue(tbBuildCorpNameFiltater.Text));
            }
            if (!tbCenSorShipNameFiltater.Text.Trim().Equals(""))
            {
                filterStr += string.Format("And CenSorShipName like '%{0}%'", EscapeFilterValue(tbCenSorShipNameFiltater.Text));
            }
            // Clone copies only the schema; ImportRow then copies each selected row's values into
            // it.
            DataTable newDataTable = sourceDt.Clone();
            DataRow[] rows = sourceDt.Select(filterStr);
            for (int i = 0; i < rows.Length; i++)
            {
                newDataTable.ImportRow(rows[i]);
            }
            return newDataTable;
        }

        //转义过滤条件中的引号和通配符
        private static string EscapeFilterValue(string value)
        {
            // Makes user text literal inside a single-quoted LIKE pattern. Brackets, '*' and '%'
            // are wrapped in brackets and a quote is doubled, so 50%'s becomes 50[%]''s.
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '[':
                    case ']':
                    case '*':
                    case '%':
                        sb.Append('[').Append(ch).Append(']');
                        break;
                    case '\'':
                        sb.Append("''");
                        break;
                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        private void dataGridViewonlineprjinfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1, and only the button column opens the dialog.
            if (e.RowIndex < 0 || e.ColumnIndex != this.Columnopterate.Index)
            {
                return;
            }
            //实例化业务办理窗体
            string strprjcode = Convert.ToString(this.dataGridViewonlineprjinfo.Rows[e.RowIndex].Cells[Columnprjguid.Index].Value);
            DgvControlName = this.dataGridViewonlineprjinfo.Name;
            // The dialog is modal with this form as Owner, so the grid stays unchanged until it
            // closes.
            PlanCensorIdeaForm form = new PlanCensorIdeaForm(strprjcode);
            form.Owner = this;
            form.ShowDialog();
        }
        #endregion

        #region 自定义函数
        ///根据所选择的省份 选择相应的地市
        private void cmbboxprjprovice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing first keeps cities from a previously chosen province out of the list.
            cmbboxcity.Items.Clear();
            foreach (string strcitycode in m_config.ProvinceAndCity[cmbboxprjprovice.Text])
            {
                // Any city entry containing either of these two names is left out of the list.
                if (strcitycode.Contains("宁波") || strcitycode.Contains("湖州"))
                {
                    continue;
                }
                cmbboxcity.Items.Add(strcitycode);
            }
        }

        ///根据所选地市查询上传的项目信息
        private void cmbboxcity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler also fires while the lists are being cleared and refilled, so it only
            // queries once both a province and a city are selected.
            if (string.IsNullOrEmpty(cmbboxprjprovice.Text) || string.IsNullOrEmpty(cmbboxcity.Text))
            {
                return;
            }
            this.CityName = cmbboxcity.Text;
            string strSpecName = string.Empty;

            DataSet dsPrjInfo = m_planCensorService.GetPlanCensorPrjInfo(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum, UploadOperationLogic.TuShenClient.g_UserInfo.FullCorpCode, 1, ref strSpecName);
            if (dsPrjInfo == null)
            {
                MessageBox.Show("未查询到项目！");
                return;
            }
            dataGridViewonlineprjinfo.DataSource = getFiltatedDataTable(dsPrjInfo.Tables[0]);
        }
        #endregion

        #region 自动生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Hidden grid columns still bind data; the click handler reads the hidden
        /// row_guid column.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.tabControlprjinfo = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage(); this.dataGridViewonlineprjinfo = new System.Windows.Forms.DataGridView();
            this.Columnopterate = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ColumnPrjName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnprjcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnprjaddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnprjguid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnbuildcorpname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnbaoshendate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columndesigncorpname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columncensorcorpname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnprjcensorstage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Columnprjstate = new System.Windows.Forms.DataGridViewTextBoxColumn(); this.cmbboxcity = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbboxprjprovice = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbSelectCity = new System.Windows.Forms.Label();
            this.btnselect = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.tbBuildCorpNameFiltater = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbCenSorShipNameFiltater = new System.Windows.Forms.TextBox();
            this.tbAddressFiltater = new System.Windows.Forms.TextBox();
            this.tbPrjNameFiltater = new System.Windows.Forms.TextBox();
            this.tabControlprjinfo.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewonlineprjinfo)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControlprjinfo
            // 
            this.tabControlprjinfo.Anchor = (((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlprjinfo.Controls.Add(this.tabPage1);
            this.tabControlprjinfo.Location = new System.Drawing.Point(7, 97);
            this.tabControlprjinfo.Name = "tabControlprjinfo";
            this.tabControlprjinfo.SelectedIndex = 0;
            this.tabControlprjinfo.Size = new System.Drawing.Size(731, 688);
            this.tabControlprjinfo.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dataGridViewonlineprjinfo);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(723, 662);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "在审或修改中项目";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dataGridViewonlineprjinfo
            // 
            this.dataGridViewonlineprjinfo.AllowUserToAddRows = false;
            this.dataGridViewonlineprjinfo.AllowUserToDeleteRows = false;
            this.dataGridViewonlineprjinfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewonlineprjinfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewonlineprjinfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Columnopterate,
            this.ColumnPrjName,
            this.Columnprjcode,
            this.Columnprjaddress,
            this.Columnprjguid,
            this.Columnbuildcorpname,
            this.Columnbaoshendate,
            this.Columndesigncorpname,
            this.Columncensorcorpname,
            this.Columnprjcensorstage,
            this.Columnprjstate});
            this.dataGridViewonlineprjinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewonlineprjinfo.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewonlineprjinfo.Name = "dataGridViewonlineprjinfo";
            this.dataGridViewonlineprjinfo.RowTemplate.Height = 23;
            this.dataGridViewonlineprjinfo.Size = new System.Drawing.Size(717, 656);
            this.dataGridViewonlineprjinfo.TabIndex = 0;
            this.dataGridViewonlineprjinfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewonlineprjinfo_CellContentClick);
            // 
            // Columnopterate
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Red;
            this.Columnopterate.DefaultCellStyle = dataGridViewCellStyle1;
            this.Columnopterate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Columnopterate.HeaderText = "操作";
            this.Columnopterate.Name = "Columnopterate";
            this.Columnopterate.ReadOnly = true;
            this.Columnopterate.Text = "业务办理";
            this.Columnopterate.ToolTipText = "业务办理";
            this.Columnopterate.UseColumnTextForButtonValue = true;
            // 
            // ColumnPrjName
            // 
            this.ColumnPrjName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnPrjName.DataPropertyName = "PrjName";
            this.ColumnPrjName.HeaderText = "送审项目名称";
            this.ColumnPrjName.Name = "ColumnPrjName";
            this.ColumnPrjName.ReadOnly = true;
            // 
            // Columnprjcode
            // 
            this.Columnprjcode.DataPropertyName = "prjreviewNum";
            this.Columnprjcode.HeaderText = "项目代码";
            this.Columnprjcode.Name = "Columnprjcode";
            this.Columnprjcode.ReadOnly = true;
            this.Columnprjcode.Width = 200;
            // 
            // Columnprjaddress
            // 
            this.Columnprjaddress.DataPropertyName = "Address";
            this.Columnprjaddress.HeaderText = "项目地址";
            this.Columnprjaddress.Name = "Columnprjaddress";
            this.Columnprjaddress.ReadOnly = true;
            this.Columnprjaddress.Visible = false;
            // 
            // Columnprjguid
            // 
            this.Columnprjguid.DataPropertyName = "row_guid";
            this.Columnprjguid.HeaderText = "prjguid";
            this.Columnprjguid.Name = "Columnprjguid";
            this.Columnprjguid.ReadOnly = true;
            this.Columnprjguid.Visible = false;
            // 
            // Columnbuildcorpname
            // 
            this.Columnbuildcorpname.DataPropertyName = "BuildCorpName";
            this.Columnbuildcorpname.HeaderText = "建设单位";
            this.Columnbuildcorpname.Name = "Columnbuildcorpname";
            this.Columnbuildcorpname.ReadOnly = true;
            this.Columnbuildcorpname.Visible = false;
            // 
            // Columnbaoshendate
            // 
            this.Columnbaoshendate.DataPropertyName = "ADDDATETIME";
            this.Columnbaoshendate.HeaderText = "报审日期";
            this.Columnbaoshendate.Name = "Columnbaoshendate";
            this.Columnbaoshendate.ReadOnly = true;
            // 
            // Columndesigncorpname
            // 
            this.Columndesigncorpname.DataPropertyName = "DesignCorpName";
            this.Columndesigncorpname.HeaderText = "设计单位";
            this.Columndesigncorpname.Name = "Columndesigncorpname";
            this.Columndesigncorpname.ReadOnly = true;
            // 
            // Columncensorcorpname
            // 
            this.Columncensorcorpname.DataPropertyName = "CenSorShipName";
            this.Columncensorcorpname.HeaderText = "审查机构";
            this.Columncensorcorpname.Name = "Columncensorcorpname";
            this.Columncensorcorpname.ReadOnly = true;
            this.Columncensorcorpname.Visible = false;
            // 
            // Columnprjcensorstage
            // 
            this.Columnprjcensorstage.DataPropertyName = "censorstage";
            this.Columnprjcensorstage.HeaderText = "审查阶段";
            this.Columnprjcensorstage.Name = "Columnprjcensorstage";
            this.Columnprjcensorstage.ReadOnly = true;
            this.Columnprjcensorstage.Visible = false;
            // 
            // Columnprjstate
            // 
            this.Columnprjstate.DataPropertyName = "censorstate";
            this.Columnprjstate.HeaderText = "审查状态";
            this.Columnprjstate.Name = "Columnprjstate";
            this.Columnprjstate.ReadOnly = true;
            this.Columnprjstate.Visible = false;
            // 
            // cmbboxcity
            // 
            this.cmbboxcity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxcity.FormattingEnabled = true;
            this.cmbboxcity.Location = new System.Drawing.Point(304, 6);
            this.cmbboxcity.Name = "cmbboxcity";
            this.cmbboxcity.Size = new System.Drawing.Size(187, 20);
            this.cmbboxcity.TabIndex = 15;
            this.cmbboxcity.SelectedIndexChanged += new System.EventHandler(this.cmbboxcity_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(218, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 14;
            this.label2.Text = "项目所在地市：";
            // 
            // cmbboxprjprovice
            // 
            this.cmbboxprjprovice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbboxprjprovice.FormattingEnabled = true;
            this.cmbboxprjprovice.Location = new System.Drawing.Point(83, 6);
            this.cmbboxprjprovice.Name = "cmbboxprjprovice";
            this.cmbboxprjprovice.Size = new System.Drawing.Size(129, 20);
            this.cmbboxprjprovice.TabIndex = 13;
            this.cmbboxprjprovice.SelectedIndexChanged += new System.EventHandler(this.cmbboxprjprovice_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "项目所在省：";
            // 
            // lbSelectCity
            // 
            this.lbSelectCity.AutoSize = true;
            this.lbSelectCity.ForeColor = System.Drawing.Color.OrangeRed;
            this.lbSelectCity.Location = new System.Drawing.Point(574, 10);
            this.lbSelectCity.Name = "lbSelectCity";
            this.lbSelectCity.Size = new System.Drawing.Size(377, 12);
            this.lbSelectCity.TabIndex = 25;
            this.lbSelectCity.Text = "请选择项目所在省、地市后点击查询按钮可获取该地市所报审项目信息";
            // 
            // btnselect
            // 
            this.btnselect.Location = new System.Drawing.Point(649, 45);
            this.btnselect.Name = "btnselect";
            this.btnselect.Size = new System.Drawing.Size(70, 32);
            this.btnselect.TabIndex = 24;
            this.btnselect.Text = "查询";
            this.btnselect.UseVisualStyleBackColor = true;
            this.btnselect.Click += new System.EventHandler(this.btnselect_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(5, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 50;
            this.label7.Text = "建设单位：";
            // 
            // tbBuildCorpNameFiltater
            // 
            this.tbBuildCorpNameFiltater.Location = new System.Drawing.Point(100, 64);
            this.tbBuildCorpNameFiltater.Name = "tbBuildCorpNameFiltater";
            this.tbBuildCorpNameFiltater.Size = new System.Drawing.Size(206, 21);
            this.tbBuildCorpNameFiltater.TabIndex = 49;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(338, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 48;
            this.label6.Text = "项目所在地：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(338, 68);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 47;
            this.label5.Text = "审查机构：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 46;
            this.label4.Text = "送审项目名称：";
            // 
            // tbCenSorShipNameFiltater
            // 
            this.tbCenSorShipNameFiltater.Location = new System.Drawing.Point(421, 64);
            this.tbCenSorShipNameFiltater.Name = "tbCenSorShipNameFiltater";
            this.tbCenSorShipNameFiltater.Size = new System.Drawing.Size(206, 21);
            this.tbCenSorShipNameFiltater.TabIndex = 45;
            // 
            // tbAddressFiltater
            // 
            this.tbAddressFiltater.Location = new System.Drawing.Point(421, 37);
            this.tbAddressFiltater.Name = "tbAddressFiltater";
            this.tbAddressFiltater.Size = new System.Drawing.Size(206, 21);
            this.tbAddressFiltater.TabIndex = 44;
            // 
            // tbPrjNameFiltater
            // 
            this.tbPrjNameFiltater.Location = new System.Drawing.Point(100, 37);
            this.tbPrjNameFiltater.Name = "tbPrjNameFiltater";
            this.tbPrjNameFiltater.Size = new System.Drawing.Size(206, 21);
            this.tbPrjNameFiltater.TabIndex = 43;
            // 
            // PlanCensorOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 797);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbBuildCorpNameFiltater);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbCenSorShipNameFiltater);
            this.Controls.Add(this.tbAddressFiltater);
            this.Controls.Add(this.tbPrjNameFiltater);
            this.Controls.Add(this.lbSelectCity);
            this.Controls.Add(this.btnselect);
            this.Controls.Add(this.cmbboxcity);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbboxprjprovice);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControlprjinfo);
            this.Name = "PlanCensorOptionsForm";
            this.Text = "审查意见";
            this.Load += new System.EventHandler(this.CensorOptionsForm_Load);
            this.tabControlprjinfo.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewonlineprjinfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;
        private TabControl tabControlprjinfo;
        private TabPage tabPage1;
        private DataGridView dataGridViewonlineprjinfo;
        private ComboBox cmbboxcity;
        private Label label2;
        private ComboBox cmbboxprjprovice;
        private Label label1;
        private Label lbSelectCity;
        private Button btnselect;
        private Label label7;
        private TextBox tbBuildCorpNameFiltater;
        private Label label6;
        private Label label5;
        private Label label4;
        private TextBox tbCenSorShipNameFiltater;
        private TextBox tbAddressFiltater;
        private TextBox tbPrjNameFiltater;
        private DataGridViewButtonColumn Columnopterate;
        private DataGridViewTextBoxColumn ColumnPrjName;
        private DataGridViewTextBoxColumn Columnprjcode;
        private DataGridViewTextBoxColumn Columnprjaddress;
        private DataGridViewTextBoxColumn Columnprjguid;
        private DataGridViewTextBoxColumn Columnbuildcorpname;
        private DataGridViewTextBoxColumn Columnbaoshendate;
        private DataGridViewTextBoxColumn Columndesigncorpname;
        private DataGridViewTextBoxColumn Columncensorcorpname;
        private DataGridViewTextBoxColumn Columnprjcensorstage;
        private DataGridViewTextBoxColumn Columnprjstate;
        #endregion
    }

    public class PlanCensorAddSpecForm : System.Windows.Forms.Form
    {
        #region 构造函数

        /// <summary>
        /// Stores the arguments before InitializeComponent, replacing the empty table created by
        /// the field initializer. Passing null for the table makes Load close the dialog.
        /// </summary>
        public PlanCensorAddSpecForm(System.Data.DataTable dtSpecDic, List<string> lstTreeSpecLife)
        {
            this.dtSpecDic = dtSpecDic;
            this.lstTreeSpecLife = lstTreeSpecLife;
            InitializeComponent();
        }
        #endregion

        #region 属性

        private string strSpecName;

        public string _StrSpecName
        {
            get { return strSpecName; }
            set { strSpecName = value; }
        }

        private List<string> lstTreeSpecLife;

        /// <summary>
        /// Returns the same list instance passed to the constructor.
        /// </summary>
        public List<string> _LstTreeSpecLife
        {
            get { return lstTreeSpecLife; }
            set { lstTreeSpecLife = value; }
        }
        #endregion

        #region 事件响应函数

        private void PlanCensorAddSpecForm_Load(object sender, EventArgs e)
        {
            //1.有效性检验
            if (dtSpecDic == null)
            {
                Close();
                return;
            }

            //2.初始化页面信息
            for (int i = 0; i < dtSpecDic.Rows.Count; i++)
            {
                // Only specialty names not already in lstTreeSpecLife are offered, so the dialog
                // cannot add one twice.
                if (!lstTreeSpecLife.Contains(dtSpecDic.Rows[i]["SpecName"].ToString()))
                {
                    comboBox1.Items.Add(System.Convert.ToString(dtSpecDic.Rows[i]["SpecName"]));
                }
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; strSpecName is left as it was.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // The trimmed selection is stored before validation. On OK the caller reads it through
            // _StrSpecName, while an empty choice keeps the dialog open.
            strSpecName = comboBox1.Text.Trim();
            if (string.IsNullOrEmpty(strSpecName))
            {
                MessageBox.Show("请选择要添加的专业。");
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion

        #region 自动生成的代码
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnSure = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 35);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(222, 20);
            this.comboBox1.TabIndex = 0;
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(29, 74);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 1;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnSure
            // 
            this.btnSure.Location = new System.Drawing.Point(147, 74);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 23);
            this.btnSure.TabIndex = 2;
            this.btnSure.Text = "添加";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "请选择专业：";
            // 
            // PlanCensorAddSpecForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(247, 109);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.comboBox1);
            this.Name = "PlanCensorAddSpecForm";
            this.Text = "添加审查专业信息";
            this.Load += new System.EventHandler(this.PlanCensorAddSpecForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Button btnSure;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// This initializer runs before the constructor body, which always overwrites it.
        /// </summary>
        private System.Data.DataTable dtSpecDic = new System.Data.DataTable();
        #endregion
    }
}
