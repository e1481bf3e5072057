using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Stubs.Testing;
using UploadOperationLogic;
using UploadOperationLogic.EiClient;
using Xunit;

namespace ElecTuShenCilent.Tests
{
    /// <summary>The stand-in services, started once for a test class.</summary>
    public sealed class Services : IDisposable
    {
        public readonly StubHost Host = new StubHost();

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    /// <summary>
    /// Start of each test: the stand-in services run and a user is signed in the way FormLoad leaves it
    /// (TuShenClient.g_UserInfo filled, its EI-client service handed to baseForm).
    /// </summary>
    public abstract class FormTest : IClassFixture<Services>, IDisposable
    {
        protected const string ChongqingCorp = "91500000MA5U00001X";
        protected const string NewPrj = "6b1f0c52-3a1e-4d7b-9c1a-000000000001";
        protected const string ReviewedPrj = "6b1f0c52-3a1e-4d7b-9c1a-000000000003";

        protected readonly StubHost host;
        internal readonly Dialogs dialogs = new Dialogs();

        protected FormTest(Services services)
        {
            this.host = services.Host;
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        protected EiClientService Service
        {
            get { return baseForm.m_eiClientService; }
        }

        /// <summary>A company account's login: the privilege stays what a fresh UserInfo holds, as FormLoad leaves it.</summary>
        protected void Login(string corpCode, string provinceNum, string cityNum, string lockNum = "")
        {
            UserInfo user = new UserInfo();
            TuShenClient.g_UserInfo = user;
            user.ProvinceNum = provinceNum;
            user.CityNum = cityNum;
            user.FullCorpCode = corpCode;
            user.LockNum = lockNum;
            user.UserName = corpCode;
            baseForm.m_eiClientService = new EiClientService { Url = host.BaseUrl + "EiClientService.asmx" };
        }

        /// <summary>The login by an 18-character ID number, with what FormLoad.validityUserWithIDNumber sets from the service's answer.</summary>
        protected void LoginAsPerson(string idNumber, string password, string provinceNum, string cityNum)
        {
            string msg = "";
            Login("", provinceNum, cityNum);
            DataTable person = Service.GetCorpPersonPrjInfo(idNumber, password, ref msg);
            Assert.True(person != null, msg);
            UserInfo user = TuShenClient.g_UserInfo;
            user.UserName = person.Rows[0]["UserName"].ToString();
            user.IDNumber = idNumber;
            user.PrivilegeType = UserInfo.UserPrivilegeType.PersonClient;
            user.FullCorpCode = person.Rows[0]["FullCorpCode"].ToString();
        }

        /// <summary>Registers a company (as the registration window does), still to be reviewed, and signs in as it.</summary>
        protected string RegisterAndLogin()
        {
            string corpCode = "91500000T" + Guid.NewGuid().ToString("N").Substring(0, 9).ToUpper();
            Login(corpCode, "500000", "500100");
            CorpBasicInfo.CorpBasicInfoDic = null;
            CorpBasicInfo.CorpBasicInfoDic["ProvinceNum"] = "500000";
            CorpBasicInfo.CorpBasicInfoDic["CityNum"] = "500100";
            CorpBasicInfo.CorpBasicInfoDic["CorpName"] = "测试设计院" + corpCode;
            CorpBasicInfo.CorpBasicInfoDic["CorpCode"] = corpCode;
            CorpBasicInfo.CorpBasicInfoDic["Loginname"] = corpCode;
            CorpBasicInfo.CorpBasicInfoDic["password"] = GlobalFun.MD5Encrypt("pw1");
            string msg;
            Assert.True(CorpBasicInfo.m_CorpBasicInfo.IsAmendCorpBasicInfoSucceed(CorpBasicInfo.AddType.Regist, Service, out msg), msg);
            return corpCode;
        }

        /// <summary>Opens a form as the main window's navigation does: created by its parameterless constructor and shown.</summary>
        protected Form Open(string typeName)
        {
            dialogs.Start();
            Form form = (Form)typeof(CorpBasicInfo).Assembly.CreateInstance(typeName);
            form.Show();
            Application.DoEvents();
            return form;
        }

        protected DataRow CorpRow(string corpCode)
        {
            string msg = "";
            return Service.GetCorpBasicInfo(corpCode, "", "", ref msg).Rows[0];
        }

        public void Dispose()
        {
            dialogs.Dispose();
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
            {
                f.Dispose();
            }
        }
    }
}
