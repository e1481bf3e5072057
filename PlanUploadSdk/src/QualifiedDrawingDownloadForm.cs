/*
 * Lists approved projects in a grid and opens a follow-up dialog for the row the user clicks.
 * Loading fills the province list, and choosing a province refills the city list. Choosing a city
 * or pressing the query button runs the same steps: set the inherited CityName, fetch a DataSet
 * from m_planCensorService, filter its first table by the four text boxes, then bind the result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace PlanUploadSdk
{
    public partial class QualifiedDrawingDownloadForm : baseForm
    {

        /// <summary>
        /// Set to "dgvOkprjinfo" only when a row's button is clicked, just before the dialog opens.
        /// </summary>
        public string DgvControlName { get; private set; }
        public QualifiedDrawingDownloadForm()
        {
            InitializeComponent();
            // When IsUnderEI is set, user info is reinitialized after the controls are built.
            if (TuShenClient.g_UserInfo.IsUnderEI)
            {
                UserInfo.InitWithEpdmOperationUserInfo();
            }
        }

        private void QualifiedDrawingDownloadForm_Load(object sender, EventArgs e)
        {
            // 载入省份
            foreach (string prov in m_config.ProvinceAndCity.Keys)
            {
                this.cmbboxprjprovice.Items.Add(prov);
            }
            // A known province number is turned into a name, which is put in the province box. A
            // non-empty result locks the box. An empty one shows errMsg and leaves the box
            // enabled.
            if (TuShenClient.g_UserInfo.ProvinceNum != "")
            {
                string errMsg = string.Empty;
                this.cmbboxprjprovice.Text = belralinConfig.GetProvinceOrCityNameByNum(TuShenClient.g_UserInfo.ProvinceNum, ref errMsg);
                if (!string.IsNullOrEmpty(this.cmbboxprjprovice.Text))
                {
                    this.cmbboxprjprovice.Enabled = false;
                }
                else
                {
                    MessageBox.Show(errMsg);
                }
            }
            // Without this, the grid would add a column for every field in the table. With it,
            // only the designer's columns show, bound by DataPropertyName.
            dgvOkprjinfo.AutoGenerateColumns = false;
        }


        /// <summary>
        /// 查询项目信息
        /// </summary>

        private void btnselect_Click(object sender, EventArgs e)
        {
            // A city must be chosen first. The button warns and moves focus to the city box, while
            // the city handler just returns.
            if (string.IsNullOrEmpty(this.cmbboxcity.Text))
            {
                MessageBox.Show("请先选择地市！");
                this.cmbboxcity.Focus();
                return;
            }
            this.CityName = this.cmbboxcity.Text;

            string errorTips = string.Empty;

            DataSet dt = m_planCensorService.GetPlanCensorPrjInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, 1,
                ref errorTips);
            // Any errorTips, a null DataSet or a DataSet with no tables stops the binding. In the
            // last two cases errorTips may be empty, so the message box can be blank.
            if (dt == null || dt.Tables.Count == 0 || !string.IsNullOrEmpty(errorTips))
            {
                MessageBox.Show(errorTips);
                return;
            }
            this.dgvOkprjinfo.DataSource = this.getFiltatedDataTable(dt.Tables[0]);
        }
        /// <summary>
        /// Starting from "1=1" lets each non-blank box append its own clause. Blank boxes add
        /// nothing. Clone copies only the schema, so ImportRow adds just the matching rows and
        /// sourceDt is left unchanged.
        /// </summary>
        private DataTable getFiltatedDataTable(DataTable sourceDt)
        {
            var filter = "1=1";
            if (!tbPrjNameFiltater.Text.Trim().Equals(""))
            {
                // The blank check uses the trimmed text, but the untrimmed text is escaped, so
                // leading and trailing spaces still count when matching.
                filter += string.Format("And PrjName like '%{0}%'", EscapeLikeValue(tbPrjNameFiltater.Text));
            }
            if (!tbAddressFiltater.Text.Trim().Equals(""))
            {
                filter += string.Format("And Address like '%{0}%'", EscapeLikeValue(tbAddressFiltater.Text));
            }
            if (!tbBuildCorpNameFiltater.Text.Trim().Equals(""))
            {
                filter += string.Format("And BuildCorpName like '%{0}%'", EscapeLikeValue(tbBuildCorpNameFiltater.Text));
            }
            if (!tbCenSorShipNameFiltater.Text.Trim().Equals(""))
            {
                filter += string.Format("And CenSorShipName like '%{0}%'", EscapeLikeValue(tbCenSorShipNameFiltater.Text));
            }
            var dt = sourceDt.Clone();
            var drl = sourceDt.Select(filter);
            for (int i = 0; i < drl.Length; i++)
            {
                dt.ImportRow(drl[i]);
            }
            return dt;
        }

        /// <summary>
        /// In the filter, [, ], * and % are wrapped in brackets so they match literally. A single
        /// quote is doubled so it stays inside the quoted string. For example, it's 5% becomes
        /// it''s 5[%].
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            var sb = new System.Text.StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '[' || ch == ']' || ch == '*' || ch == '%')
                {
                    sb.Append('[').Append(ch).Append(']');
                }
                else if (ch == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// 审查合格项目信息点击
        /// </summary>

        private void dataGridViewonlineprjinfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1. Only the button column acts.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.ColumnIndex != this.Columnopterate.Index)
            {
                return;
            }
            // The hidden guid column holds row_guid. Convert.ToString turns null or DBNull into an
            // empty string.
            string prjguid = Convert.ToString(this.dgvOkprjinfo.Rows[e.RowIndex].Cells[this.Columnprjguid.Index].Value);

            this.DgvControlName = "dgvOkprjinfo";

            QualifiedDrawingFilterForm dowloadcorrectdrawing = new QualifiedDrawingFilterForm(prjguid);
            dowloadcorrectdrawing.Owner = this;
            // The dialog is modal, so this handler waits until it closes.
            dowloadcorrectdrawing.ShowDialog();
        }

        private void cmbboxprjprovice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The city list is cleared before it is refilled, so cities from the previous province
            // never remain.
            this.cmbboxcity.Items.Clear();
            foreach (string city in m_config.ProvinceAndCity[this.cmbboxprjprovice.Text])
            {
                this.cmbboxcity.Items.Add(city);
            }
        }

        private void cmbboxcity_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cmbboxcity.Text))
            {
                return;
            }
            this.CityName = this.cmbboxcity.Text;

            string errorTips = string.Empty;

            DataSet dt = m_planCensorService.GetPlanCensorPrjInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, 1,
                ref errorTips);
            if (dt == null || dt.Tables.Count == 0 || !string.IsNullOrEmpty(errorTips))
            {
                MessageBox.Show(errorTips);
                return;
            }
            this.dgvOkprjinfo.DataSource = this.getFiltatedDataTable(dt.Tables[0]);
        }
    }
}
