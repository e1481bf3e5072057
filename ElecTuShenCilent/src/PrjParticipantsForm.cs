using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 项目参与人员：本单位参与该项目的人员及其承担的工作（存储过程 ECA_GetCensorPrjPersonInfo）
    /// </summary>
    public partial class PrjParticipantsForm : baseForm
    {
        public PrjParticipantsForm()
        {
            InitializeComponent();
        }

        private void PrjParticipantsForm_Load(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            dgvParticipants.AutoGenerateColumns = false;
            DataTable dt = EiClientProcedure.Execute("ECA_GetCensorPrjPersonInfo", ref strMsg, "PrjGuid", m_CurrentForAttributes.PrjGuid,
                "FullCorpCode", TuShenClient.g_UserInfo.FullCorpCode);
            if (dt == null)
            {
                MessageBox.Show("获取项目参与人员失败！" + strMsg);
                return;
            }
            dgvParticipants.DataSource = dt;
        }
    }
}
