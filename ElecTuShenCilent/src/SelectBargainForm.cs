using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 选择本单位的合同（存储过程 ECA_GetCorpBargainInfo）：确定后给出合同编号
    /// </summary>
    public partial class SelectBargainForm : baseForm
    {
        public string BargainNum { get; private set; }

        public SelectBargainForm()
        {
            InitializeComponent();
        }

        private void SelectBargainForm_Load(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            dgvBargain.AutoGenerateColumns = false;
            DataTable dt = EiClientProcedure.Execute("ECA_GetCorpBargainInfo", ref strMsg, "FullCorpCode", TuShenClient.g_UserInfo.FullCorpCode);
            if (dt == null)
            {
                MessageBox.Show(strMsg);
                return;
            }
            dgvBargain.DataSource = dt;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvBargain.CurrentRow == null)
            {
                MessageBox.Show("请选择合同！");
                return;
            }
            BargainNum = ((DataRowView)dgvBargain.CurrentRow.DataBoundItem).Row["BargainNum"].ToString();
            DialogResult = DialogResult.OK;
        }

        private void dgvBargain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnOk_Click(sender, e);
            }
        }
    }
}
