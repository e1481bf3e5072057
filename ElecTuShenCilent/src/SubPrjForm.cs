using System;
using System.Data;
using System.Windows.Forms;
using ElecTuShenCilent.SubPrjInfo;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 项目单体信息：本项目的单体列表（存储过程 ECA_GetCensorSubPrjInfo），按工程类型打开单体窗体添加、修改、查看
    /// </summary>
    public partial class SubPrjForm : baseForm
    {
        private EngineeringType m_engineeringType;

        public SubPrjForm(EngineeringType engineeringType)
        {
            InitializeComponent();
            m_engineeringType = engineeringType;
        }

        public static SubPrjForm CreateInstance(EngineeringType engineeringType)
        {
            return new SubPrjForm(engineeringType);
        }

        private void SubPrjForm_Load(object sender, EventArgs e)
        {
            dgvSubPrj.AutoGenerateColumns = false;
            // 只读项目只能查看单体
            btnAdd.Enabled = !m_CurrentForAttributes.IsReadOnly;
            btnEdit.Enabled = !m_CurrentForAttributes.IsReadOnly;
            loadSubPrjInfo();
        }

        private void loadSubPrjInfo()
        {
            string strMsg = string.Empty;
            DataTable dt = EiClientProcedure.Execute("ECA_GetCensorSubPrjInfo", ref strMsg, "PrjGuid", m_CurrentForAttributes.PrjGuid,
                "FullCorpCode", TuShenClient.g_UserInfo.FullCorpCode);
            if (dt == null)
            {
                MessageBox.Show("获取单体信息失败！" + strMsg);
                return;
            }
            dgvSubPrj.DataSource = dt;
        }

        /// <summary>
        /// 单体窗体以“保存并填写下一项”关闭时再打开一个新的
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            DialogResult result;
            do
            {
                using (SubPrjBasicInfoBase form = SubPrjBasicInfoBase.CreateInstance(m_engineeringType))
                {
                    result = form.ShowDialog();
                }
            }
            while (result == DialogResult.Retry);
            loadSubPrjInfo();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            openSelectedSubPrj(FormOpenState.EditData);
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            openSelectedSubPrj(FormOpenState.View);
        }

        private void openSelectedSubPrj(FormOpenState formOpenState)
        {
            if (dgvSubPrj.CurrentRow == null)
            {
                MessageBox.Show("请选择单体！");
                return;
            }
            DataRow dr = ((DataRowView)dgvSubPrj.CurrentRow.DataBoundItem).Row;
            using (SubPrjBasicInfoBase form = SubPrjBasicInfoBase.CreateInstance(dr, formOpenState, m_engineeringType))
            {
                form.ShowDialog();
            }
            loadSubPrjInfo();
        }
    }
}
