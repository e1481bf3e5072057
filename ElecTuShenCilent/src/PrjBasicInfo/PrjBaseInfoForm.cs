/*
 * Shows and edits the basic information of one project under review. On load it fetches a one-row
 * DataTable from the client service and copies its columns into the designer's controls. It then
 * shows, hides, relabels and moves controls by the user's city name and user type, and applies
 * read-only mode last. Key-press handlers keep the numeric boxes to typed digits, with a decimal
 * point allowed in the area, investment and coordinate boxes. JudgeDataIsRight checks three
 * required fields, and SaveData sends the values back through the same service as XML, using the
 * user type to pick which column pair receives the bargain number and manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace ElecTuShenCilent.PrjBasicInfo
{
    public partial class PrjBaseInfoForm : PrjBasicInfoBase
    {


        public PrjBaseInfoForm()
        {
            InitializeComponent();

        }


        /// <summary>
        /// Looks up the project by the user's lock number, the current project GUID and the full
        /// corp code. The service fills strMsg, and that message is shown only when no row comes
        /// back.
        /// </summary>
        private void PrjBaseInfoForm_Load(object sender, EventArgs e)
        {
            try
            {
                string strMsg = string.Empty;
                System.Data.DataTable dt = UploadOperationLogic.baseForm.m_eiClientService.GetCensorPrjBaseInfo(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum, UploadOperationLogic.baseForm.m_CurrentForAttributes.PrjGuid, UploadOperationLogic.TuShenClient.g_UserInfo.FullCorpCode, ref strMsg);
                // A null or empty table leaves every control at its designer state, so the message
                // box is the only feedback.
                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show(strMsg);
                    return;
                }
                initializePage(dt);
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the form may stay partly filled.
                UploadOperationLogic.belralinLog.WriteLog(ex.Message);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 统一控件移动函数
        /// </summary>
        /// <param name="c">控件名</param>
        /// <param name="distant">移动距离</param>
        /// <param name="isX">true为X轴移动，false为Y轴</param>
        private void moveControls(Control c, int distant, bool isX)
        {
            // Shifts a control by distant pixels along one axis and keeps the other coordinate; a
            // negative distant moves it left or up.
            if (isX)
                c.Location = new Point(c.Location.X + distant, c.Location.Y);
            else
                c.Location = new Point(c.Location.X, c.Location.Y + distant);
        }
        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="dtBaseInfo"></param>
        private void initializePage(System.Data.DataTable dtBaseInfo)
        {
            // Only row 0 is read. Convert.ToString turns DBNull into an empty string, but a column
            // missing from the table throws, and PrjBaseInfoForm_Load catches that.
            this.txtboxbuildcorpname.Text = Convert.ToString(dtBaseInfo.Rows[0]["BuildCorpName"]);
            this.txtboxprjaddress.Text = Convert.ToString(dtBaseInfo.Rows[0]["Address"]);
            this.txtboxthisprjname.Text = Convert.ToString(dtBaseInfo.Rows[0]["PrjName"]);
            this.tbCensorPrjName.Text = Convert.ToString(dtBaseInfo.Rows[0]["CensorPrjName"]);
            this.txtboxprjtype.Text = Convert.ToString(dtBaseInfo.Rows[0]["censortype"]);
            this.txtboxprjreviewnum.Text = Convert.ToString(dtBaseInfo.Rows[0]["reviewNum"]);
            this.txtboxbuildlinker.Text = Convert.ToString(dtBaseInfo.Rows[0]["CoprCMan"]);
            this.txtboxbuildlinkerphone.Text = Convert.ToString(dtBaseInfo.Rows[0]["OfficePhone"]);
            this.cbGreenbuildgrade.Text = Convert.ToString(dtBaseInfo.Rows[0]["GreenLevel"]);
            this.tbLongitude.Text = Convert.ToString(dtBaseInfo.Rows[0]["Longitude"]);
            this.tbLatitude.Text = Convert.ToString(dtBaseInfo.Rows[0]["Latitude"]);
            // The same three-way city-name test gates the extra area fields here, the layout
            // changes below and the extra attributes in SaveData, so all three places must change
            // together. Only "惠州" also loads the RenFangLevel column.
            if (UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("\u91cd\u5e86") || UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("\u6cf8\u5dde") || UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("惠州"))
            {
                this.tbFabricatedArea.Text = Convert.ToString(dtBaseInfo.Rows[0]["FabricatedArea"]);
                this.tbFinishedHouseArea.Text = Convert.ToString(dtBaseInfo.Rows[0]["FinishedHouseArea"]);
                if (UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("惠州"))
                    this.tbRenFangLevel.Text = Convert.ToString(dtBaseInfo.Rows[0]["RenFangLevel"]);
            }
            this.txtboxthistotalarea.Text = Convert.ToString(dtBaseInfo.Rows[0]["area1"]);
            this.txtboxupfloortotalarea.Text = Convert.ToString(dtBaseInfo.Rows[0]["TopSumArea"]);
            this.txtboxdownfloortotalarea.Text = Convert.ToString(dtBaseInfo.Rows[0]["ButtomArea"]);
            this.txtboxthisgaiyusuan.Text = Convert.ToString(dtBaseInfo.Rows[0]["AllInvest"]);
            this.txtboxtotalcarparkers.Text = Convert.ToString(dtBaseInfo.Rows[0]["CarWei"]);

            // For Investigator users the bargain number comes from BargainNum and the manager from
            // the EconCorp columns. All other user types use BargainNum2 and the DesignCorp
            // columns, and SaveData writes to the same split.
            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.UserType == UploadOperationLogic.baseForm.UserTypeStatus.Investigator)
                this.txtboxbargainnum.Text = Convert.ToString(dtBaseInfo.Rows[0]["BargainNum"]);
            else
                this.txtboxbargainnum.Text = Convert.ToString(dtBaseInfo.Rows[0]["BargainNum2"]);

            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.UserType == UploadOperationLogic.baseForm.UserTypeStatus.Investigator)
            {
                this.txtboxprjmanager.Text = Convert.ToString(dtBaseInfo.Rows[0]["EconCorpLinkMan"]);
                this.txtboxprjlinkerphone.Text = Convert.ToString(dtBaseInfo.Rows[0]["EconCorpLinkPhone"]);
            }
            else
            {
                this.txtboxprjmanager.Text = Convert.ToString(dtBaseInfo.Rows[0]["DesignCorpLinkMan"]);
                this.txtboxprjlinkerphone.Text = Convert.ToString(dtBaseInfo.Rows[0]["DesignCorpLinkPhone"]);
            }
            // The first two cases compare the whole city name, so only an exact "章丘" or "黄岛" hides
            // the bargain group; the default branch matches by substring.
            switch (UploadOperationLogic.TuShenClient.g_UserInfo.CityName)
            {
                case "章丘":
                    gbBargain.Visible = false;
                    break;
                case "黄岛":
                    gbBargain.Visible = false;
                    break;
                default:
                    if (UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("\u91cd\u5e86") || UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("\u6cf8\u5dde") || UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("惠州"))
                    {
                        if (UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("惠州"))
                        {
                            this.lbRenFangLevel.Visible = true;
                            this.tbRenFangLevel.Visible = true;
                        }
                        this.lbPrjNameOfThisTime.Text = "      子项名称：";
                        this.lbPrjType.Text = "工程性质";
                        // In these cities the bargain number is typed rather than picked, so the
                        // box is unlocked and the picker button hidden.
                        this.txtboxbargainnum.ReadOnly = false;
                        this.btnselectbargain.Visible = false;
                        this.lbLatitude.Visible = false;
                        this.tbLatitude.Visible = false;
                        this.lbLongitude.Visible = false;
                        this.tbLongitude.Visible = false;

                        this.lbFabricatedArea.Visible = true;
                        this.tbFabricatedArea.Visible = true;
                        this.lbFinishedHouseArea.Visible = true;
                        this.tbFinishedHouseArea.Visible = true;

                        // Latitude and longitude are hidden just above, so the fabricated and
                        // finished-house fields take over their row by copying the latitude
                        // label's Y. With the designer values they move from Y 324 and 320 to 336.
                        this.lbFabricatedArea.Location = new Point(this.lbFabricatedArea.Location.X, this.lbLatitude.Location.Y);
                        this.tbFabricatedArea.Location = new Point(this.tbFabricatedArea.Location.X, this.tbLatitude.Location.Y);
                        this.lbFinishedHouseArea.Location = new Point(this.lbFinishedHouseArea.Location.X, this.lbLatitude.Location.Y);
                        this.tbFinishedHouseArea.Location = new Point(this.tbFinishedHouseArea.Location.X, this.tbLatitude.Location.Y);

                        if (UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("\u91cd\u5e86"))
                        {
                            this.lbPrjNameOfThisTime.Text = "      子项目名称：";

                            this.lbPrjName.Text = "工程名称";
                            // This swaps the two name rows. With the designer positions distant is
                            // 102 - 63 = 39, so lbPrjNameOfThisTime goes 63→102 and lbPrjName
                            // 102→63. Likewise txtboxthisprjname goes 59→98 and tbCensorPrjName
                            // 98→59.
                            int distant = this.lbPrjName.Location.Y - this.lbPrjNameOfThisTime.Location.Y;
                            moveControls(this.lbPrjNameOfThisTime, distant, false);
                            moveControls(this.lbPrjName, -distant, false);
                            moveControls(this.txtboxthisprjname, distant, false);
                            moveControls(this.tbCensorPrjName, -distant, false);

                            this.lbprjmanager.Visible = false;
                            this.lbprjlinkerphone.Visible = false;
                            this.txtboxprjmanager.Visible = false;
                            this.txtboxprjlinkerphone.Visible = false;
                            this.btnselectprjmanager.Visible = false;

                            // After hiding the manager row, the green-grade row moves up into its
                            // place. With the designer positions distant is 297 - 336 = -39, so
                            // the fabricated label goes 336→297 and the combo box 332→293. This
                            // step depends on the moves at 769 having run first.
                            distant = this.lbprjmanager.Location.Y - this.lbgreenbuildgrade.Location.Y;
                            moveControls(this.lbgreenbuildgrade, distant, false);
                            moveControls(this.lbFabricatedArea, distant, false);
                            moveControls(this.lbFinishedHouseArea, distant, false);
                            moveControls(this.cbGreenbuildgrade, distant, false);
                            moveControls(this.tbFabricatedArea, distant, false);
                            moveControls(this.tbFinishedHouseArea, distant, false);
                        }
                    }
                    break;
            }

            // This runs after the city layout, so for Investigator users it re-hides the
            // coordinate and area fields even where a city branch had shown them. It also drops
            // the economic-indicator group and takes 20 pixels off the basic-info group's height.
            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.UserType == UploadOperationLogic.baseForm.UserTypeStatus.Investigator)
            {
                this.lbgreenbuildgrade.Visible = false;
                this.cbGreenbuildgrade.Visible = false;
                this.gbCorrelationEconomicNorm.Visible = false;
                var size = this.gbPrjBasicInfo.Size;

                this.gbPrjBasicInfo.Size = new Size(size.Width, this.gbPrjBasicInfo.Size.Height - 20);
                this.lbLatitude.Visible = false;
                this.lbLongitude.Visible = false;
                this.tbLatitude.Visible = false;
                this.tbLongitude.Visible = false;
                this.tbFabricatedArea.Visible = false;
                this.tbFinishedHouseArea.Visible = false;
                this.lbFabricatedArea.Visible = false;
                this.lbFinishedHouseArea.Visible = false;
            }
            // Read-only mode is applied last so that it overrides the editability set by the city
            // branches above.
            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.IsReadOnly)
            {
                this.txtboxprjmanager.ReadOnly = true;
                this.btnselectprjmanager.Enabled = false;

                this.txtboxprjlinkerphone.ReadOnly = true;
                this.tbLatitude.ReadOnly = true;
                this.tbLongitude.ReadOnly = true;

                this.btnselectbargain.Enabled = false;
                this.gbCorrelationEconomicNorm.Enabled = false;
            }
        }

        /// <summary>
        /// The bargain number changes only when the dialog returns OK; cancelling leaves the
        /// current text in place. The using block disposes the dialog afterwards.
        /// </summary>
        private void btnselectbargain_Click(object sender, EventArgs e)
        {
            using (SelectBargainForm selFor = new SelectBargainForm())
            {
                if (DialogResult.OK == selFor.ShowDialog())
                {
                    this.txtboxbargainnum.Text = selFor.BargainNum;
                }
            }
        }

        /// <summary>
        /// On OK this fills the manager name and phone together and stores the picked user's ID
        /// card in the manager box's Tag. That Tag is not included in the XML that SaveData builds.
        /// </summary>
        private void btnSelectPrjManager_Click(object sender, EventArgs e)
        {
            using (SelectUserForm selFor = new SelectUserForm())
            {
                if (DialogResult.OK == selFor.ShowDialog())
                {
                    this.txtboxprjmanager.Text = selFor.UserName;
                    this.txtboxprjmanager.Tag = selFor.UserIDCard;
                    this.txtboxprjlinkerphone.Text = selFor.PhoneNum;
                }
            }
        }
        /// <summary>
        /// 检测输入信息的完整性等
        /// </summary>
        /// <returns></returns>
        public override bool JudgeDataIsRight()
        {
            // The checks run in this order and stop at the first empty field, so only one message
            // is shown. Only the phone box gets focus on failure.
            if (string.IsNullOrEmpty(this.txtboxbargainnum.Text))
            {
                MessageBox.Show("合同编号不能为空！");
                return false;
            }
            if (string.IsNullOrEmpty(this.txtboxprjmanager.Text))//设置负责人时，select控件设置项目负责人
            {
                MessageBox.Show("项目负责人不能为空！");

                return false;
            }
            if (string.IsNullOrEmpty(this.txtboxprjlinkerphone.Text))
            {
                MessageBox.Show("项目负责人电话不能为空！");
                this.txtboxprjlinkerphone.Select();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 空文本框置为0
        /// </summary>
        private void setTextBoxEmptyToZero()
        {
            // Only direct children of the economic-indicator group are checked, and they are
            // filled whether that group is visible or not. A box already holding text such as
            // "12." is left as is.
            foreach (Control c in this.gbCorrelationEconomicNorm.Controls)
            {
                TextBox tb = c as TextBox;
                if (tb != null && tb.Text.Equals(string.Empty))
                    tb.Text = "0";
            }

            // These two area boxes sit in the basic-info group, so the loop above misses them.
            // They are zero-filled in every city, even though SaveData only sends them for the
            // three city-name matches.
            if (tbFabricatedArea.Text.Equals(string.Empty))
                tbFabricatedArea.Text = "0";
            if (tbFinishedHouseArea.Text.Equals(string.Empty))
                tbFinishedHouseArea.Text = "0";
        }

        public override bool SaveData(ref string strMsg)
        {
            // Zero-filling runs first so that the numeric attributes are sent as "0" rather than
            // empty. It writes into the visible boxes, so the form keeps showing the zeros after
            // saving.
            setTextBoxEmptyToZero();

            // Builds a document of the form <root><prjinfo PrjGuid=".." GreenLevel=".."
            // .../></root>. Its InnerXml string is what the service receives.
            XmlDocument doc = new XmlDocument();
            XmlElement rootXmlnode = doc.CreateElement("root");
            doc.AppendChild(rootXmlnode);

            XmlElement xmlnode = doc.CreateElement("prjinfo");
            xmlnode.SetAttribute("PrjGuid", UploadOperationLogic.baseForm.m_CurrentForAttributes.PrjGuid);

            xmlnode.SetAttribute("GreenLevel", this.cbGreenbuildgrade.Text);

            xmlnode.SetAttribute("Longitude", this.tbLongitude.Text);
            xmlnode.SetAttribute("Latitude", this.tbLatitude.Text);
            if (UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("\u91cd\u5e86") || UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("\u6cf8\u5dde") || UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("惠州"))
            {
                xmlnode.SetAttribute("FabricatedArea", this.tbFabricatedArea.Text.ToString());
                xmlnode.SetAttribute("FinishedHouseArea", this.tbFinishedHouseArea.Text.ToString());
                if (UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("惠州"))
                    xmlnode.SetAttribute("RenFangLevel", this.tbRenFangLevel.Text.ToString());
            }


            xmlnode.SetAttribute("area1", this.txtboxthistotalarea.Text.ToString());
            xmlnode.SetAttribute("TopSumArea", this.txtboxupfloortotalarea.Text.ToString());
            xmlnode.SetAttribute("ButtomArea", this.txtboxdownfloortotalarea.Text.ToString());
            xmlnode.SetAttribute("AllInvest", this.txtboxthisgaiyusuan.Text.ToString());
            xmlnode.SetAttribute("CarWei", this.txtboxtotalcarparkers.Text.ToString());
            // Both attribute pairs are always written, and the ones for the other user type are
            // set to empty strings.
            if (UploadOperationLogic.baseForm.m_CurrentForAttributes.UserType == UploadOperationLogic.baseForm.UserTypeStatus.Investigator)
            {
                xmlnode.SetAttribute("BargainNum", this.txtboxbargainnum.Text.ToString());
                xmlnode.SetAttribute("BargainNum2", "");

                xmlnode.SetAttribute("EconCorpLinkMan", this.txtboxprjmanager.Text.ToString());
                xmlnode.SetAttribute("EconCorpLinkPhone", this.txtboxprjlinkerphone.Text.ToString());
                xmlnode.SetAttribute("DesignCorpLinkMan", "");
                xmlnode.SetAttribute("DesignCorpLinkPhone", "");
            }
            else
            {
                xmlnode.SetAttribute("BargainNum", "");
                xmlnode.SetAttribute("BargainNum2", this.txtboxbargainnum.Text.ToString());
                xmlnode.SetAttribute("EconCorpLinkMan", "");
                xmlnode.SetAttribute("EconCorpLinkPhone", "");
                xmlnode.SetAttribute("DesignCorpLinkMan", this.txtboxprjmanager.Text.ToString());
                xmlnode.SetAttribute("DesignCorpLinkPhone", this.txtboxprjlinkerphone.Text.ToString());
            }

            rootXmlnode.AppendChild(xmlnode);


            // The return value and strMsg come straight from the service call; this method adds no
            // result handling of its own.
            return UploadOperationLogic.baseForm.m_eiClientService.UpdateCensorPrjBaseInfo(UploadOperationLogic.TuShenClient.g_UserInfo.LockNum,
                                                                                                UploadOperationLogic.TuShenClient.g_UserInfo.FullCorpCode,
                                                                                                doc.InnerXml, ref strMsg);
        }

        #region private method
        private void limitTextBoxInt(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0-9 (codes 48-57) and backspace (code 8) get through; every
                // other character is marked Handled and never reaches the box. Only typed
                // characters are filtered, not text set in code.
                int c = (int)e.KeyChar;
                if (c < 48 || c > 57) //ASCII码表对应0~9为48~57,向键盘退格键为8=VK_BACK
                {
                    if (c != 8) //屏蔽除0~9与其他非退格键的输入
                        e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
            }
        }

        private void limitTextBoxDouble(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The first test lets only digits, backspace and '.' through. The block below then
                // decides whether a '.' is kept.
                if (e.KeyChar < '0' || e.KeyChar > '9')
                {
                    if (e.KeyChar != (char)8 && e.KeyChar != '.')
                        e.Handled = true;
                }
                if (e.KeyChar == '.')
                {
                    // A point typed into an empty box is dropped, so a value cannot start with
                    // '.'.
                    if (((TextBox)sender).Text.Length <= 0)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        float sum = 0;
                        float f = 0;
                        bool sumBool = false;
                        bool fBool = false;
                        // Compares the text before and after adding the point. For "12", "12."
                        // parses, so the point is kept. For "12.5", "12.5." fails while "12.5"
                        // parses, so the second point is blocked.
                        sumBool = float.TryParse(((TextBox)sender).Text, out sum);
                        fBool = float.TryParse(((TextBox)sender).Text + e.KeyChar.ToString(), out f);
                        if (!fBool)
                        {
                            if (sumBool)
                            {
                                e.Handled = true;
                            }
                            else
                            {
                                // When the current text itself fails to parse, the point is let
                                // through. This branch is reached only after the first test has
                                // already passed '.'.
                                e.Handled = false;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("输入数值有误！请检查。 error message:" + ex.ToString());
            }
        }
        #endregion

        private void txtboxthistotalarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxupfloortotalarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxdownfloortotalarea_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void txtboxthisgaiyusuan_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        /// <summary>
        /// The parking-space count uses the integer filter, so it accepts no decimal point.
        /// </summary>
        private void txtboxtotalcarparkers_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxInt(sender, e);
        }

        /// <summary>
        /// Both coordinate boxes use the decimal filter, and like the other filtered boxes they
        /// have no minus sign or range check.
        /// </summary>
        private void tbLongitude_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

        private void tbLatitude_KeyPress(object sender, KeyPressEventArgs e)
        {
            limitTextBoxDouble(sender, e);
        }

    }
}
