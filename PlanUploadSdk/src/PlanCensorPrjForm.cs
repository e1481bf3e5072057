/*
 * Lets the user pick a province and city, fetch plan-review project records from
 * m_planCensorService, narrow them by four text filters and open a detail dialog for a chosen row.
 * Load fills the province list from m_config.ProvinceAndCity. Choosing a province rebuilds the
 * city list. Choosing a city and clicking the query button both set CityName, run the same fetch
 * and rebind the grid through getFiltatedDataTable. The grid's button column passes the row's
 * hidden row_guid value to PlanCensorPrjInfoForm.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UploadOperationLogic;

namespace PlanUploadSdk
{
    public partial class PlanCensorPrjForm : baseForm
    {
        public PlanCensorPrjForm()
        {
            InitializeComponent();
            // This runs only when the global user info reports IsUnderEI, and before any Load
            // handler reads that user info.
            if (UploadOperationLogic.TuShenClient.g_UserInfo.IsUnderEI)
            {
                UploadOperationLogic.UserInfo.InitWithEpdmOperationUserInfo();
            }
        }

        private void PlanCensorPrjForm_Load(object sender, EventArgs e)
        {
            foreach (string sprovince in m_config.ProvinceAndCity.Keys)
            {
                this.cmbboxprjprovice.Items.Add(sprovince);
            }

            string sErrMsg;
            // Setting Text on a DropDownList combo selects the matching item, which fires
            // SelectedIndexChanged and fills the city list. A non-empty result locks the province;
            // an empty one shows the lookup's error message.
            if (TuShenClient.g_UserInfo.ProvinceNum != "")
            {
                sErrMsg = string.Empty;
                this.cmbboxprjprovice.Text = belralinConfig.GetProvinceOrCityNameByNum(TuShenClient.g_UserInfo.ProvinceNum, ref sErrMsg);
                if (!string.IsNullOrEmpty(this.cmbboxprjprovice.Text))
                {
                    this.cmbboxprjprovice.Enabled = false;
                }
                else
                {
                    MessageBox.Show(sErrMsg);
                }
            }

            // Only the designer columns are shown, and each is bound to the table through its
            // DataPropertyName.
            dataGridViewonlineprjinfo.AutoGenerateColumns = false;
        }

        void dataGridViewonlineprjinfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have RowIndex -1 and are ignored, as are clicks outside the button
            // column.
            if (e.RowIndex < 0 || e.ColumnIndex != this.Columnopterate.Index)
            {
                return;
            }

            // Convert.ToString turns a null or DBNull cell into an empty string rather than
            // throwing.
            string prjguid = Convert.ToString(this.dataGridViewonlineprjinfo.Rows[e.RowIndex].Cells[this.Columnprjguid.Index].Value);

            PlanCensorPrjInfoForm PlanCensorPrjInfoForm = new PlanCensorPrjInfoForm(prjguid);

            // The dialog is modal, and the grid is not refetched after it closes.
            PlanCensorPrjInfoForm.ShowDialog();
        }

        private void btnselect_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbboxcity.Text))
            {
                MessageBox.Show("请先选择地市！");
                cmbboxcity.Focus();
                return;
            }
            CityName = cmbboxcity.Text;
            string sErrMsg = string.Empty;

            // The arguments are the lock number, the full corp code and the constant 1. The
            // selected city is not passed here.
            DataSet dsONline = m_planCensorService.GetPlanCensorPrjInfo(
                                 TuShenClient.g_UserInfo.LockNum,
                                 TuShenClient.g_UserInfo.FullCorpCode,
                                 1,
                                 ref sErrMsg);

            // A non-empty error text counts as failure even when tables came back. A null result
            // can show an empty message.
            if (dsONline == null || dsONline.Tables.Count == 0 || !string.IsNullOrEmpty(sErrMsg))
            {
                MessageBox.Show(sErrMsg);
                return;
            }

            dataGridViewonlineprjinfo.DataSource = getFiltatedDataTable(dsONline.Tables[0]);
        }
        //获取过滤过的表
        DataTable getFiltatedDataTable(DataTable sourceDt)
        {
            // "1=1" gives each optional condition below something to append to.
            string sFilter = "1=1";

            // Blank or whitespace-only boxes add no condition. Untrimmed text is escaped, so "A'B"
            // becomes like '%A''B%'.
            if (!tbPrjNameFiltater.Text.Trim().Equals(""))
            {
                sFilter += string.Format("And PrjName like '%{0}%'", EscapeFilterValue(tbPrjNameFiltater.Text));
            }

            if (!tbAddressFiltater.Text.Trim().Equals(""))
            {
                sFilter += string.Format("And Address like '%{0}%'", EscapeFilterValue(tbAddressFiltater.Text));
            }

            if (!tbBuildCorpNameFiltater.Text.Trim().Equals(""))
            {
                sFilter += string.Format("And BuildCorpName like '%{0}%'", EscapeFilterValue(tbBuildCorpNameFiltater.Text));
            }

            if (!tbCenSorShipNameFiltater.Text.Trim().Equals(""))
            {
                sFilter += string.Format("And CenSorShipName like '%{0}%'", EscapeFilterValue(tbCenSorShipNameFiltater.Text));
            }

            // Clone copies only the schema. ImportRow copies each matching row, so the result does
            // not share rows with sourceDt.
            DataTable dtFilted = sourceDt.Clone();

            // Every column named in the filter must exist in sourceDt, or Select throws.
            DataRow[] fileredRows = sourceDt.Select(sFilter);

            for (int i = 0; i < fileredRows.Length; i++)
            {
                dtFilted.ImportRow(fileredRows[i]);
            }

            return dtFilted;
        }

        /// <summary>
        /// Makes user text literal inside a DataTable LIKE pattern. Wildcards and brackets are
        /// wrapped in brackets, so "50%" becomes "50[%]", and single quotes are doubled.
        /// </summary>
        static string EscapeFilterValue(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%')
                {
                    sb.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    sb.Append("''");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private void cmbboxprjprovice_SelectedIndexChanged(object sender, EventArgs e)
        {
            //指定了某个省
            this.cmbboxcity.Items.Clear();

            // Cities whose names contain either of these two strings are left out of the list.
            foreach (string sCity in this.m_config.ProvinceAndCity[cmbboxprjprovice.Text])
            {
                if (sCity.Contains("宁波") || sCity.Contains("湖州"))
                {
                    continue;
                }
                this.cmbboxcity.Items.Add(sCity);
            }
        }

        private void cmbboxcity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the city items in the province handler can raise this event with no
            // selection.
            if (string.IsNullOrEmpty(cmbboxcity.Text))
            {
                return;
            }
            // This repeats btnselect_Click's fetch, so any change to one must be mirrored in the
            // other.
            CityName = cmbboxcity.Text;
            string sErrMsg = string.Empty;

            DataSet dsONline = m_planCensorService.GetPlanCensorPrjInfo(
                                 TuShenClient.g_UserInfo.LockNum,
                                 TuShenClient.g_UserInfo.FullCorpCode,
                                 1,
                                 ref sErrMsg);

            if (dsONline == null || dsONline.Tables.Count == 0 || !string.IsNullOrEmpty(sErrMsg))
            {
                MessageBox.Show(sErrMsg);
                return;
            }

            dataGridViewonlineprjinfo.DataSource = getFiltatedDataTable(dsONline.Tables[0]);
        }
    }
}
