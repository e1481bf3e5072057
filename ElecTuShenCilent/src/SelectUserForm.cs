using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 选择本单位人员（项目负责人）：确定后给出姓名、证件号码和联系电话
    /// </summary>
    public partial class SelectUserForm : baseForm
    {
        public string UserName { get; private set; }

        public object UserIDCard { get; private set; }

        public string PhoneNum { get; private set; }

        public SelectUserForm()
        {
            InitializeComponent();
        }

        private void SelectUserForm_Load(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            dgvUser.AutoGenerateColumns = false;
            DataTable dt = m_eiClientService.GetCorpPersonnelInfo(TuShenClient.g_UserInfo.LockNum, TuShenClient.g_UserInfo.FullCorpCode, "", ref strMsg);
            if (dt == null)
            {
                MessageBox.Show(strMsg);
                return;
            }
            dgvUser.DataSource = dt;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (dgvUser.CurrentRow == null)
            {
                MessageBox.Show("请选择人员！");
                return;
            }
            DataRow dr = ((DataRowView)dgvUser.CurrentRow.DataBoundItem).Row;
            UserName = dr["UserName"].ToString();
            UserIDCard = dr["IDCard"];
            PhoneNum = dr["Phone"].ToString();
            DialogResult = DialogResult.OK;
        }

        private void dgvUser_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnOk_Click(sender, e);
            }
        }
    }
}
