/*
 * Registration dialog. It checks the required fields and the repeated password, then fills the
 * shared CorpBasicInfo.CorpBasicInfoDic with the province and city from TuShenClient.g_UserInfo
 * plus the typed values. It submits that as a Regist request through FormLoad.m_eiClientService,
 * and it returns OK and closes only when the service reports success.
 */
using System;
using System.Windows.Forms;
using ElecTuShenCilent;
using UploadOperationLogic;

namespace EPDMSGT
{
    /// <summary>
    /// 单位注册：用户名为统一社会信用代码，注册后等待审核。
    /// </summary>
    public partial class RegisterForm : Form
    {
        public RegisterForm()
        {
            InitializeComponent();
        }

        private void btnRegist_Click(object sender, EventArgs e)
        {
            // Name and code are trimmed before the check, so spaces alone count as empty. The
            // password is not trimmed, so both password boxes must match exactly, spaces included.
            if (tbCorpName.Text.Trim() == "" || tbCorpCode.Text.Trim() == "" || tbPassword.Text == "")
            {
                MessageBox.Show("请填写单位名称、统一社会信用代码和密码！");
                return;
            }
            if (tbPassword.Text != tbPasswordAgain.Text)
            {
                MessageBox.Show("两次输入的密码不一致！");
                return;
            }
            CorpBasicInfo.CorpBasicInfoDic["ProvinceNum"] = TuShenClient.g_UserInfo.ProvinceNum;
            CorpBasicInfo.CorpBasicInfoDic["CityNum"] = TuShenClient.g_UserInfo.CityNum;
            CorpBasicInfo.CorpBasicInfoDic["CorpName"] = tbCorpName.Text.Trim();
            CorpBasicInfo.CorpBasicInfoDic["CorpCode"] = tbCorpCode.Text.Trim();
            // Loginname is the same trimmed credit code that is stored as CorpCode.
            CorpBasicInfo.CorpBasicInfoDic["Loginname"] = tbCorpCode.Text.Trim();
            // Only the MD5Encrypt result goes into the dictionary, never the typed text.
            CorpBasicInfo.CorpBasicInfoDic["password"] = GlobalFun.MD5Encrypt(tbPassword.Text);
            CorpBasicInfo.CorpBasicInfoDic["LegalMan"] = tbLegalMan.Text.Trim();
            CorpBasicInfo.CorpBasicInfoDic["LinkMan"] = tbLinkMan.Text.Trim();
            CorpBasicInfo.CorpBasicInfoDic["LinkPhone"] = tbLinkPhone.Text.Trim();
            CorpBasicInfo.CorpBasicInfoDic["address"] = tbAddress.Text.Trim();

            // Without the city's configuration the service has no address: the message is shown,
            // and the next try asks for the configuration again.
            if (string.IsNullOrEmpty(FormLoad.m_eiClientService.Url))
            {
                // The dictionary already holds the values written above. Returning here leaves the
                // dialog open and sends nothing.
                FormLoad.m_eiClientService = null;
                return;
            }
            string strMsg;
            // On failure, strMsg carries the service's reason, which is appended to the message.
            // The dialog stays open so the user can change the fields and press register again.
            if (!CorpBasicInfo.m_CorpBasicInfo.IsAmendCorpBasicInfoSucceed(CorpBasicInfo.AddType.Regist, FormLoad.m_eiClientService, out strMsg))
            {
                MessageBox.Show("注册失败！" + strMsg);
                return;
            }
            MessageBox.Show("注册成功，请等待审核！");
            // This is set before Close so the caller sees OK. Cancel comes from btnCancel's own
            // DialogResult.
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
