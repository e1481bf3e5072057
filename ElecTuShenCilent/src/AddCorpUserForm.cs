/*
 * Dialog for adding or editing a person of the user's unit. btnOk_Click only checks the name and
 * ID number and sets OK. The caller then calls SaveData, which sends the fields with the unit's
 * FullCorpCode to ECA_AddCorpPersonnelInfo. In edit mode, the first row of the passed table fills
 * the fields and locks the ID number.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 添加或修改本单位人员：确定后由调用者 SaveData 保存（存储过程 ECA_AddCorpPersonnelInfo，按证件号码新增或修改）
    /// </summary>
    public partial class AddCorpUserForm : baseForm
    {
        public AddCorpUserForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 修改人员：以该人员的信息（第一行）初始化，证件号码不能修改
        /// </summary>
        public AddCorpUserForm(DataTable personRow)
            : this()
        {
            // A null or empty table leaves the form in add mode, with blank fields and an editable
            // ID number.
            if (personRow == null || personRow.Rows.Count == 0)
            {
                return;
            }
            DataRow dr = personRow.Rows[0];
            tbUserName.Text = dr["UserName"].ToString();
            // Text is assigned directly. The combo boxes keep the default editable style, so a
            // stored value outside their item list still shows as it is.
            cmbSexName.Text = dr["SexName"].ToString();
            cmbIDTYPEname.Text = dr["IDTYPEname"].ToString();
            tbIDCard.Text = dr["IDCard"].ToString();
            // The ID number is the key for insert-or-update, so edit mode keeps it fixed.
            tbIDCard.ReadOnly = true;
            // Phone is an optional column here; without it the box stays empty.
            if (personRow.Columns.Contains("Phone"))
            {
                tbPhone.Text = dr["Phone"].ToString();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (tbUserName.Text.Trim().Equals(string.Empty))
            {
                MessageBox.Show("请填写姓名！");
                tbUserName.Focus();
                return;
            }
            if (tbIDCard.Text.Trim().Equals(string.Empty))
            {
                MessageBox.Show("请填写证件号码！");
                tbIDCard.Focus();
                return;
            }
            // Setting DialogResult on a modal form closes it; nothing is saved at this point.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 保存人员；登录密码为空时不修改密码
        /// </summary>
        public override bool SaveData(ref string strMsg)
        {
            // An empty box is sent as an empty string rather than MD5Encrypt of an empty string,
            // so a blank entry stays distinct from any real password hash.
            string password = tbPassword.Text.Equals(string.Empty) ? string.Empty : GlobalFun.MD5Encrypt(tbPassword.Text);
            // Success means Execute returned non-null. strMsg is passed by ref so the message from
            // Execute reaches the caller.
            return EiClientProcedure.Execute("ECA_AddCorpPersonnelInfo", ref strMsg,
                "FullCorpCode", TuShenClient.g_UserInfo.FullCorpCode,
                "UserName", tbUserName.Text.Trim(),
                "SexName", cmbSexName.Text,
                "IDTYPEname", cmbIDTYPEname.Text,
                "IDCard", tbIDCard.Text.Trim(),
                "Phone", tbPhone.Text.Trim(),
                "password", password) != null;
        }
    }
}
