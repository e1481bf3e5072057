/*
 * Changes the logged-in company's password, then its contact person and phone, through the
 * password form. The new password is checked by logging in again with GlobalFun.MD5Encrypt of the
 * plain text. The contact change is checked against the company's stored row.
 */
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;
using Xunit;

namespace ElecTuShenCilent.Tests
{
    /// <summary>密码及联系方式维护 (AmendUserPasswordForm).</summary>
    public class PasswordTests : FormTest
    {
        public PasswordTests(Services services) : base(services)
        {
        }

        [Fact]
        public void PasswordAndContactAreChanged()
        {
            string corp = RegisterAndLogin();
            Form form = Open("ElecTuShenCilent.AmendUserPasswordForm");
            Dialogs.Get<TextBox>(form, "tbPassword").Text = "new-pw";
            Dialogs.Get<TextBox>(form, "tbPasswordAgain").Text = "new-pw";
            Dialogs.Click(form, "btnAmendPassword");
            Assert.True(dialogs.Saw("修改密码成功"), string.Join("|", dialogs.Messages));
            bool valid = false;
            string msg = "";
            // The login counts as successful only if the table is not null and has exactly one
            // row; msg is shown if it fails.
            DataTable login = Service.GetCorpBasicInfoForZhangQiuUploadToolLogin("", corp, GlobalFun.MD5Encrypt("new-pw"), ref valid, ref msg);
            Assert.True(login != null && login.Rows.Count == 1, msg);

            Dialogs.Get<TextBox>(form, "tbLinkMan").Text = "孙七";
            Dialogs.Get<TextBox>(form, "tbLinkPhone").Text = "023-61234567";
            Dialogs.Click(form, "btnAmendContact");
            Assert.True(dialogs.Saw("修改联系方式成功"), string.Join("|", dialogs.Messages));
            // Only LinkMan is read back, while the phone is covered by the success message alone.
            Assert.Equal("孙七", CorpRow(corp)["LinkMan"]);
        }
    }
}
