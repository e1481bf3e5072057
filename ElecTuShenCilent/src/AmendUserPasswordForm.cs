/*
 * Lets the logged-in unit change its login password, or its contact person and phone. On load, the
 * form reads the unit's basic info by FullCorpCode and fills in the two contact boxes. Each button
 * checks its input, then writes its values into the static CorpBasicInfo.CorpBasicInfoDic. It then
 * calls amendCorpBasicInfo, which submits with the matching AddType and shows the result. That
 * dictionary is shared state, so its keys must be written before the submit call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 密码及联系方式维护：修改本单位的登录密码，或联系人和联系电话（CorpBasicInfo 的 AmendPasswords / AmendContactPersonAndPhone）
    /// </summary>
    public partial class AmendUserPasswordForm : baseForm
    {
        public AmendUserPasswordForm()
        {
            InitializeComponent();
        }

        private void AmendUserPasswordForm_Load(object sender, EventArgs e)
        {
            string strMsg = string.Empty;
            // strMsg collects the service's message, which is shown to the user if no row comes
            // back.
            DataTable dt = m_eiClientService.GetCorpBasicInfo(TuShenClient.g_UserInfo.FullCorpCode, "", "", ref strMsg);
            // With no data the contact boxes stay empty, but both buttons still work.
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show(strMsg);
                return;
            }
            // Only the first row is read, even if several rows are returned.
            tbLinkMan.Text = dt.Rows[0]["LinkMan"].ToString();
            tbLinkPhone.Text = dt.Rows[0]["LinkPhone"].ToString();
        }

        private void btnAmendPassword_Click(object sender, EventArgs e)
        {
            if (tbPassword.Text.Equals(string.Empty))
            {
                MessageBox.Show("请输入新密码！");
                tbPassword.Focus();
                return;
            }
            // The comparison is exact and case-sensitive, so "Abc" and "abc" count as different.
            if (!tbPassword.Text.Equals(tbPasswordAgain.Text))
            {
                MessageBox.Show("两次输入的密码不一致！");
                tbPasswordAgain.Focus();
                return;
            }
            CorpBasicInfo.CorpBasicInfoDic["CorpCode"] = TuShenClient.g_UserInfo.FullCorpCode;
            // Only the MD5Encrypt result is put in the dictionary, so the typed text itself is
            // never sent.
            CorpBasicInfo.CorpBasicInfoDic["password"] = GlobalFun.MD5Encrypt(tbPassword.Text);
            amendCorpBasicInfo(CorpBasicInfo.AddType.AmendPasswords, "修改密码");
        }

        private void btnAmendContact_Click(object sender, EventArgs e)
        {
            // Both fields are required after trimming, and the trimmed values are what get stored,
            // so " 张三 " is saved as "张三".
            if (tbLinkMan.Text.Trim().Equals(string.Empty) || tbLinkPhone.Text.Trim().Equals(string.Empty))
            {
                MessageBox.Show("请填写联系人和联系电话！");
                return;
            }
            CorpBasicInfo.CorpBasicInfoDic["CorpCode"] = TuShenClient.g_UserInfo.FullCorpCode;
            CorpBasicInfo.CorpBasicInfoDic["LinkMan"] = tbLinkMan.Text.Trim();
            CorpBasicInfo.CorpBasicInfoDic["LinkPhone"] = tbLinkPhone.Text.Trim();
            amendCorpBasicInfo(CorpBasicInfo.AddType.AmendContactPersonAndPhone, "修改联系方式");
        }

        private void amendCorpBasicInfo(CorpBasicInfo.AddType addType, string operationName)
        {
            string strMsg;
            // The operation name begins the message, so a failed password change shows "修改密码失败！"
            // followed by strMsg.
            if (!CorpBasicInfo.m_CorpBasicInfo.IsAmendCorpBasicInfoSucceed(addType, m_eiClientService, out strMsg))
            {
                MessageBox.Show(operationName + "失败！" + strMsg);
                return;
            }
            MessageBox.Show(operationName + "成功！");
        }
    }
}
