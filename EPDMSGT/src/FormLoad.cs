/*
 * Runs the login window: on load it reads the province number, city number and remembered account
 * from appconfig.xml, then chooses between a lock-based login and an account login depending on
 * the city name. The lock path gets a key number from a lock.bat file or from a chain of USB key
 * readers, fetches that lock's record from the lock service and checks the typed user name and the
 * MD5 of the password against it. The account path asks the shared EiClientService, first trying
 * an 18-character user name as a person login. Results are written into TuShenClient.g_UserInfo.
 * On success the service is handed to baseForm and MainForm opens modally while this form stays
 * hidden.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELRALIN.Key;
using UploadOperationLogic;
using System.Security.Cryptography;
using System.Xml;

using UploadOperationLogic.EiClient;
using EPDMSGT;


namespace EPDMSGT
{
    /// <summary>
    /// 当登录管理进程，对验证数据正确后，锁定在main为程序的界面。
    /// 当用户数据错误后，提示错误提示消息。
    /// </summary>
    public partial class FormLoad : Form
    {
        /// <summary>
        /// Created lazily on first read: the city's config row is fetched by
        /// TuShenClient.g_UserInfo.CityNum and its EiClientUrl column becomes the address. If no
        /// row comes back, the error text is shown and the instance is still cached without that
        /// address. Assigning null makes the next read repeat the whole lookup.
        /// </summary>
        public static UploadOperationLogic.EiClient.EiClientService m_eiClientService
        {
            get { 
                if(_eiClientService==null)
                {
                    _eiClientService = new UploadOperationLogic.EiClient.EiClientService();
                    string errMsg=string.Empty;
                   EPDMSGT.UpdateService.UpGradeService upGradeSvr = new EPDMSGT.UpdateService.UpGradeService();
                   // errMsg is passed by ref so the service's own message is what the else branch
                   // shows.
                   System.Data.DataTable dTableLockId = upGradeSvr.GetCityConfigInfo(UploadOperationLogic.TuShenClient.g_UserInfo.CityNum,ref errMsg);
                   if (dTableLockId != null && dTableLockId.Rows.Count > 0)
                       _eiClientService.Url = dTableLockId.Rows[0]["EiClientUrl"].ToString();
                   else
                       MessageBox.Show(errMsg);
                    
                }
              
                return _eiClientService;
            }
            set {
                _eiClientService = value;
            }
        }
        /// <summary>
        /// The placeholder for the user name box; the TextChanged and KeyDown handlers compare
        /// against this exact text, so both follow any change to it.
        /// </summary>
        private static string userNamePrompt = "请输入用户名（统一社会信用代码）";
        /// <summary>
        /// The methods that use the config path build their own local copy with the same value,
        /// which hides this field.
        /// </summary>
        private static string configPath = string.Format("{0}appconfig.xml", System.AppDomain.CurrentDomain.BaseDirectory);
        private static string helpPrompt = "第一次登录需要点击立即注册按钮进行注册，用户名默认为单位统一社会信用代码，如需保存密码，请勾选记住密码选项。";
        /// <summary>
        /// Set by ReadLock and sent to the lock service by getCorpInfo; once it is non-empty,
        /// ValidityUser never reads the lock again.
        /// </summary>
        private string lockNum;
        /// <summary>
        /// Filled by getCorpInfo; ValidityUser reads its first row only after getCorpInfo has
        /// returned true.
        /// </summary>
        private DataTable m_dtLockInfo;
        private static EiClientService _eiClientService = null;
        /// <summary>
        /// These two native calls are used only by Domain_MouseDown to drag the borderless form.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        protected static extern bool ReleaseCapture();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        protected static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        public FormLoad()
        {
            InitializeComponent();
            // The designer sets TopMost to true, and it is cleared again here right after
            // InitializeComponent.
            TopMost = false;
            this.Focus();
        }
        /// <summary>
        /// 读锁
        /// </summary>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        private bool ReadLock(ref string strMsg)
        {
            string keyNum=string.Empty;
            // Resolved against the current working directory, unlike appconfig.xml, which is
            // looked up in the application base directory.
            string lockNumFilePath = System.IO.Directory.GetCurrentDirectory()
                + "\\lock.bat";
            // When the file exists, its trimmed text becomes the lock number and no key reader is
            // tried.
            if (System.IO.File.Exists(lockNumFilePath))
            {
                lockNum = System.IO.File.ReadAllText(lockNumFilePath).Trim();
                return true;
            }
            // Readers run in a fixed order, each only while keyNum is still empty, so the first
            // non-empty number wins; each reader's out message overwrites strMsg.
            try
            {
                CoUsbkey g = new CoUsbkey();
                keyNum = g.GetKeyNum(out strMsg);
            }
            catch (Exception err)
            {
                // The first reader's exception replaces strMsg; later exceptions are appended
                // after a marker digit.
                strMsg = "\n大明锁驱动未安装，请安装大明锁驱动！\n"+err.ToString();
            }
            try
            {
                if (string.IsNullOrEmpty(keyNum))
                {
                    keyNum = EPassNDKey.GetKeyNum(out strMsg);
                }
            }
            catch(Exception err)
            {
                strMsg += "\n2"+err.ToString();
            }
            try
            {
                if (string.IsNullOrEmpty(keyNum))
                {
                    keyNum = EPass1000Key.GetKeyNum(out strMsg);
                }
            }
            catch (Exception err)
            {
                strMsg += "\n3" + err.ToString();
            }
            try
            {
                if (string.IsNullOrEmpty(keyNum))
                {
                    keyNum = EPass1000NDKey.GetKeyNum(out strMsg);               
                }
            }
            catch (Exception err)
            {
                strMsg += "\n4" + err.ToString();
            }
            // False only when every reader left keyNum empty; strMsg then holds whatever the last
            // reader or exception left.
            if (string.IsNullOrEmpty(keyNum)) return false;

            lockNum = keyNum;    
            return true;
        }


        /// <summary>
        /// 验证用户信息
        /// </summary>
        /// <returns></returns>
        private bool ValidityUser(bool isLockValidity,out string userCorpName,out bool isValidatedUser)
        {

            string errMsg=string.Empty;

            #region for checkLogin
            // Both outs are assigned before any early return, as the out rules require.
            isValidatedUser = false;
            userCorpName = string.Empty;
            if (string.IsNullOrEmpty(txtboxusername.Text))
            {
                MessageBox.Show("请输入用户名！"); txtboxusername.Focus(); return false;
            }

            string currentCityName = TuShenClient.g_UserInfo.CityName;
            // For these five city names an empty password is refused here; for other cities it
            // passes on to the lock check, where its hash is compared.
            if (currentCityName.Equals("章丘")||currentCityName.Equals("黄岛")
                ||currentCityName.Contains("重庆")
                ||currentCityName.Contains("泸州")|| currentCityName.Contains("惠州"))
            {
                if (string.IsNullOrEmpty(txtboxpassword.Text))
                {
                    MessageBox.Show("请输入用户密码！"); txtboxpassword.Focus(); return false;
                }
            }

            string corpCode=string.Empty;            
            // isLockValidity is decided by btnload_Click and is true for every city outside the
            // five names.
            if (isLockValidity)        // 有锁验证
            {
                isValidatedUser = true;

                errMsg = string.Empty;
                // Short-circuit: ReadLock runs only when no lock number is known yet.
                if ((string.IsNullOrEmpty(lockNum)) && !ReadLock(ref errMsg))
                {
                    MessageBox.Show("读锁失败，请检查锁是否可以正常使用！ error message:" + errMsg); 
                    return false;
                }

                if ( !getCorpInfo( ref errMsg))
                {
                    MessageBox.Show(errMsg);
                    return false;
                }

                string lockUserName = m_dtLockInfo.Rows[0]["UserName"] != null ? m_dtLockInfo.Rows[0]["UserName"].ToString() : "";

                // Exact, case-sensitive comparison with the user name stored for the lock.
                if (!txtboxusername.Text.Equals(lockUserName))
                {
                    MessageBox.Show("用户名与该锁不匹配！");
                    return false;
                }
                string lockPwd = m_dtLockInfo.Rows[0]["UserPwd"] != null ? m_dtLockInfo.Rows[0]["UserPwd"].ToString() : "";
                // The stored value is compared with GlobalFun.MD5Encrypt of the typed text, so the
                // service must hold the hash, not the plain password.
                if (!lockPwd .Equals( GlobalFun.MD5Encrypt(txtboxpassword.Text)))
                {
                    MessageBox.Show("密码不正确！");
                    return false;
                }

                corpCode = m_dtLockInfo.Rows[0]["FullCorpCode"] != null ? m_dtLockInfo.Rows[0]["FullCorpCode"].ToString() : "";
                userCorpName = m_dtLockInfo.Rows[0]["CorpName"] != null ? m_dtLockInfo.Rows[0]["CorpName"].ToString() : "";

            }
            else   // 登录
            {
                string s = string.Empty;
                // Example: an 18-character name such as an ID number is tried first as a person
                // login; if that fails, the same text goes on to the corporate check, and the
                // message in s is dropped.
                if (txtboxusername.Text.Length == 18)
                {
                    if (validityUserWithIDNumber(ref userCorpName, ref s))
                    {
                        isValidatedUser = true;
                        return true;
                    }
                }
                DataTable dtCorpBasicInfo = null;
                // The service sets isValidatedUser through ref; the password is sent hashed here.
                dtCorpBasicInfo = m_eiClientService.GetCorpBasicInfoForZhangQiuUploadToolLogin("",txtboxusername.Text, GlobalFun.MD5Encrypt(txtboxpassword.Text), ref isValidatedUser, ref errMsg);

                if (dtCorpBasicInfo == null)
                {
                    MessageBox.Show(errMsg);
                    return false;
                }

                corpCode = dtCorpBasicInfo.Rows[0]["CorpCode"] != null ? dtCorpBasicInfo.Rows[0]["CorpCode"].ToString() : "";
                userCorpName = dtCorpBasicInfo.Rows[0]["CorpName"] != null ? dtCorpBasicInfo.Rows[0]["CorpName"].ToString() : "";
            }

            #endregion  // checkLogin

    
            // Both the lock path and the corporate path end here; the person path returns earlier
            // because validityUserWithIDNumber has already filled g_UserInfo.
            TuShenClient.g_UserInfo.UserName = userCorpName;
            TuShenClient.g_UserInfo.FullCorpCode = corpCode;
            
            return true;
        }

        /// <summary>
        /// 身份证号验证
        /// </summary>
        /// <param name="userCorpName"></param>
        /// <param name="errMsg"></param>
        private bool validityUserWithIDNumber(ref string userCorpName, ref string errMsg)
        {
            // Unlike the corporate check, the password goes to the service as typed, without
            // hashing.
            DataTable dtPrjInfo = m_eiClientService.GetCorpPersonPrjInfo(txtboxusername.Text, txtboxpassword.Text, ref errMsg);
            if (dtPrjInfo != null && dtPrjInfo.Rows.Count > 0)
            {
                userCorpName = dtPrjInfo.Rows[0]["UserName"].ToString();
                TuShenClient.g_UserInfo.UserName = dtPrjInfo.Rows[0]["UserName"].ToString();
                TuShenClient.g_UserInfo.IDNumber = txtboxusername.Text;
                // Marks the session as a person client; the other paths leave PrivilegeType as it
                // was.
                TuShenClient.g_UserInfo.PrivilegeType = UserInfo.UserPrivilegeType.PersonClient;
                TuShenClient.g_UserInfo.FullCorpCode = dtPrjInfo.Rows[0]["FullCorpCode"].ToString();
            }
            else
            {
                // The service's message is kept after the fixed prefix.
                errMsg = "验证失败!"+errMsg;
                return false;
            }
            return true;
        }

        /// <summary>
        ///  获取单位信息
        /// </summary>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        private bool getCorpInfo(ref string strMsg)
        {
            try
            {
                
                EPDMSGT.EILockService.BelralinManageService Web = new EPDMSGT.EILockService.BelralinManageService();
                // The LockServiceUrl app setting, when present, overrides the built-in address.
                Web.Url = System.Configuration.ConfigurationManager.AppSettings["LockServiceUrl"] ?? "http://lockservice.example/EIService/BelralinManageService.asmx";
     m_dtLockInfo = Web.GetLockOutNum("<LOCK_SERVICE_KEY>", lockNum, ref strMsg);
                // A null or empty table replaces whatever message the service returned with a
                // fixed one.
                if (m_dtLockInfo == null || m_dtLockInfo.Rows.Count < 1)
                {
                    strMsg = "不存在该锁信息！";
                    return false;
                }

                TuShenClient.g_UserInfo.UserName = m_dtLockInfo.Rows[0]["CorpName"].ToString();
                TuShenClient.g_UserInfo.FullCorpCode=m_dtLockInfo.Rows[0]["FullCorpCode"].ToString();
                TuShenClient.g_UserInfo.LockNum = lockNum;
               
                return true;
            }
               
            catch (Exception err)
            {
                // The exception text is shown here, and the caller then shows strMsg as well.
                MessageBox.Show(err.Message);
                
            }

            return false;
        }

        private void btnload_Click(object sender, EventArgs e)
        {
            bool isLockValidity=false;      
            bool isValidatedUser = true;
            string userCorpName=string.Empty; 
                        
            string currentCityName = TuShenClient.g_UserInfo.CityName;
            // Any city outside the five names logs in with the lock; those five use the account
            // login.
            if (!currentCityName.Equals("章丘") && !currentCityName.Equals("黄岛")

                && !currentCityName.Contains("重庆")
                && !currentCityName.Contains("泸州") && !currentCityName.Contains("惠州")) 
                isLockValidity = true;
            // Without the city's configuration the service has no address: the message is shown,
            // and the next login asks for the configuration again.
            if (string.IsNullOrEmpty(m_eiClientService.Url))
            {
                m_eiClientService = null;
                return;
            }
            if (!ValidityUser(isLockValidity,out userCorpName ,out isValidatedUser))
            {
                return;
            }
            // baseForm gets the same service instance, with the URL already resolved for the city.
            baseForm.m_eiClientService = m_eiClientService;
            // Login details are written only after validation succeeds.
            saveUserLoginInfo();  // 保存登录信息
            this.DialogResult = DialogResult.OK;
            // Hide keeps this form alive while MainForm.ShowDialog blocks; Close runs only after
            // MainForm has been closed.
            Hide();  

            MainForm mainForm = new MainForm(userCorpName
               ,isValidatedUser);
            mainForm.ShowDialog();

            this.Close();
        }

        private void btncancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Domain_MouseDown(object sender, MouseEventArgs e)
        {
            // Only single clicks start a drag, so double clicks on the form do nothing here.
            if (e.Clicks == 1)
            {
                ReleaseCapture();
                // Mouse capture is released first so the message sent to this form's handle can
                // take over the drag.
                SendMessage(this.Handle, 274, 61458, 0);
            }
        }

        private void FormLoad_Load(object sender, EventArgs e)
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            // With the same colour as both BackColor and TransparencyKey, blue areas of the form
            // are drawn see-through.
            this.BackColor = Color.Blue;
            this.TransparencyKey = Color.Blue;
            this.MouseDown += new MouseEventHandler(Domain_MouseDown);

            TuShenClient.g_UserInfo.IsUnderEI = false;  // 得获得用户信息后方可设置IsUnderEi
            // Must run before m_eiClientService is first read, since it fills CityNum, which the
            // service lookup uses.
            readClientLocalityInfo();

            // 切换到章丘的登录框
            string currentCityName = TuShenClient.g_UserInfo.CityName;
            if (!currentCityName.Equals("章丘") && !currentCityName.Equals("黄岛")
                && !currentCityName.Contains("重庆")
                && !currentCityName.Contains("泸州")
                && !currentCityName.Contains("惠州"))
            {
                // Lock-based cities hide the register picture and try their own background; a
                // missing or unreadable image is ignored and the designer background stays.
                pictureBoxRegeit.Visible = false;
                try
                {
                    this.BackgroundImage = Image.FromFile(Application.StartupPath + "\\report\\bg_勘察.png");
                }
                catch (Exception)
                {
                    
                    
                }
            }
            else
            {
               

                lbHelp.Visible = true;

                // The prompt is inserted only when the box is empty, so a remembered user name is
                // kept; this assignment also fires txtboxusername_TextChanged.
                if (txtboxusername.Text.Equals(string.Empty))
                    txtboxusername.Text = userNamePrompt;
        

                //用户名和密码提示
                ToolTip help = new ToolTip();
                help.SetToolTip(lbHelp, helpPrompt);

            }


        }
        /// <summary>
        ///  保存登录信息
        /// </summary>
        private void saveUserLoginInfo()
        {
            string configPath = string.Format("{0}appconfig.xml", AppDomain.CurrentDomain.BaseDirectory);
            // Nothing is saved when the file is absent; missing nodes are created under /root.
            if (System.IO.File.Exists(configPath))
            {

                XmlDocument XmlDoc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities.
                XmlDoc.XmlResolver = null;
                XmlDoc.Load(configPath);

                #region 不存在：创建新节点
                XmlNode xmlNode = XmlDoc.SelectSingleNode("/root/ifRememberAccount");
                XmlNode xmlNodeUsername = XmlDoc.SelectSingleNode("/root/lastUserName");
                XmlNode xmlNodepassword = XmlDoc.SelectSingleNode("/root/lastPassword");
                XmlNode root = XmlDoc.SelectSingleNode("/root");
                if (xmlNode == null)
                {
                    xmlNode = XmlDoc.CreateNode(XmlNodeType.Element, "ifRememberAccount", "");
                    xmlNode.InnerText = "false";
                    root.AppendChild(xmlNode);
                }
                if (xmlNodeUsername == null)
                {
                    xmlNodeUsername = XmlDoc.CreateNode(XmlNodeType.Element, "lastUserName", "");
                    xmlNodeUsername.InnerText = "";
                    root.AppendChild(xmlNodeUsername);
                }
                if (xmlNodepassword == null)
                {
                    xmlNodepassword = XmlDoc.CreateNode(XmlNodeType.Element, "lastPassword", "" );
                    xmlNodepassword.InnerText = "";
                    root.AppendChild(xmlNodepassword);
                }
                #endregion



                // Checked: the flag becomes "true" and both fields are stored as typed. Unchecked:
                // all three are cleared, which readClientLocalityInfo reads as not remembered. The
                // "false" given to a new node is always overwritten before saving.
                if (cbIfRememberAccount.Checked)
                {
                    xmlNode.InnerText = "true";
                    xmlNodeUsername.InnerText = txtboxusername.Text;
                    xmlNodepassword.InnerText = txtboxpassword.Text;
                }
                else
                {
                    xmlNode.InnerText = string.Empty;
                    xmlNodeUsername.InnerText = string.Empty;
                    xmlNodepassword.InnerText = string.Empty;
                }

                XmlDoc.Save(configPath);
            }



        }

        /// <summary>
        /// 读取协同端的地域信息
        /// </summary>
        private void readClientLocalityInfo()
        {
            string configPath = string.Format("{0}appconfig.xml", AppDomain.CurrentDomain.BaseDirectory);
            if (System.IO.File.Exists(configPath))
            {

                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.XmlResolver = null;
                XmlDoc.Load(configPath);

                TuShenClient.g_UserInfo.ProvinceNum=getXmlSingleNode(XmlDoc,"/root/ProvinceNum");
                TuShenClient.g_UserInfo.CityNum=getXmlSingleNode(XmlDoc,"/root/CityNum");

             
                // Any non-empty text counts as checked, so only an empty or missing node leaves
                // the box unchecked.
                cbIfRememberAccount.Checked = getXmlSingleNode(XmlDoc, "/root/ifRememberAccount") == string.Empty ? false : true;
                if (cbIfRememberAccount.Checked)
                {
                    txtboxusername.Text = getXmlSingleNode(XmlDoc, "/root/lastUserName");
                    // Setting these texts fires the TextChanged handlers, so the placeholder logic
                    // runs on the remembered name.
                    txtboxpassword.Text = getXmlSingleNode(XmlDoc, "/root/lastPassword");
                }
            }
        }

        /// <summary>
        /// Returns the node's InnerXml, or an empty string when the path matches nothing.
        /// </summary>
        private static string getXmlSingleNode(XmlDocument doc, string xmlPath)
        {
            XmlNode xmlNode = doc.SelectSingleNode(xmlPath);
            if (xmlNode == null)
                return string.Empty;

            return xmlNode.InnerXml;
        }

        private void pictureBoxForgeitpassword_Click(object sender, EventArgs e)
        {

        }

        private void pictureBoxRegeit_Click(object sender, EventArgs e)
        {
            // The register dialog opens modally and its result is not used.
            RegisterForm form = new RegisterForm();

            form.ShowDialog();

        }

        private void txtboxusername_TextChanged(object sender, EventArgs e)
        {
            // 切换到章丘登录框提示语言切换
            string currentCityName = TuShenClient.g_UserInfo.CityName;
            // The placeholder behaviour applies only to the five account-login cities.
            if (!currentCityName.Equals("章丘") && !currentCityName.Equals("黄岛")
                && !currentCityName.Contains("重庆")
                && !currentCityName.Contains("泸州")
                && !currentCityName.Contains("惠州"))
                return;


            TextBox textBox = sender as TextBox;
            string tipMsg = userNamePrompt;
            if (textBox == null)
                return;
            // The handler detaches itself while it rewrites Text so its own changes do not
            // re-enter it, and it reattaches at the end.
            if (textBox.Name.Equals(txtboxusername.Name))
                textBox.TextChanged -= txtboxusername_TextChanged;
            else
                textBox.TextChanged -= txtboxpassword_TextChanged;

            // Example: when the user clears the box, the prompt comes back; when a key is typed
            // into a box showing the prompt, the prompt is removed, the typed characters stay and
            // the caret moves to the end.
            if (textBox.Text == "")
            {
                textBox.Text = tipMsg;
            }
            else if (textBox.Text != tipMsg && textBox.Text.Contains(tipMsg))
            {
                textBox.Text = textBox.Text.Replace(tipMsg, "");
                textBox.SelectionStart = textBox.Text.Length;
            }

            // The prompt is shown in grey italics; any other text in the regular font and the
            // window text colour.
            if (textBox.Text == tipMsg)
            {
                textBox.Font = new Font(textBox.Font, textBox.Font.Style | FontStyle.Italic);
                textBox.ForeColor = Color.Gray;
            }
            else
            {
                textBox.Font = new Font(textBox.Font, FontStyle.Regular);
                textBox.ForeColor = SystemColors.WindowText;
            }

            if (textBox.Name.Equals(txtboxusername.Name))
                textBox.TextChanged += txtboxusername_TextChanged;
            else
                textBox.TextChanged += txtboxpassword_TextChanged;

        }



        private void txtboxpassword_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs before the key is inserted: the prompt is cleared with the handler detached, so the
        /// empty box is not refilled. Example: with the prompt showing, pressing 9 leaves just "9".
        /// </summary>
        private void txtboxusername_KeyDown(object sender, KeyEventArgs e)
        {
            if (txtboxusername.Text.Equals(userNamePrompt))
            {
                txtboxusername.TextChanged -= txtboxusername_TextChanged;
                txtboxusername.Text = string.Empty;
                txtboxusername.TextChanged += txtboxusername_TextChanged;
            }
        }

       
    
    }
}
