/*
 * Shows progress for all of the unit's projects. On load, the form calls the refresh handler
 * directly, so the first display and the 刷新 button run the same query. Passing null skips the role
 * filter, so every returned row is listed, with 已上报 and 已受理 columns added.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 项目进度查询：本单位各送审项目的审查阶段、状态、是否已上报及是否已受理
    /// </summary>
    public partial class CensorPrjProgressForm : baseForm
    {
        public CensorPrjProgressForm()
        {
            InitializeComponent();
        }

        private void CensorPrjProgressForm_Load(object sender, EventArgs e)
        {
            dgvPrjProgress.AutoGenerateColumns = false;
            btnSelect_Click(sender, e);
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            DataTable dt = DesignPrjInfoForm.GetCorpPrjInfo(null, ref strMsg);
            if (dt == null)
            {
                MessageBox.Show("未查询到项目！" + strMsg);
                return;
            }
            dgvPrjProgress.DataSource = dt;
        }
    }
}
