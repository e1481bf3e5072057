/*
 * Tests login, users with rights, departments, saved query conditions and report reminders against
 * the shared "epdmdb" database collection. Each test starts with Session.Fresh(), which hands back
 * the UserInfo that later Session.Login calls refill, so the assertions read that same object.
 * Work goes through the operation classes, each reporting failure by returning false with its
 * message in strErrMsg. That message is passed to Assert.True so a failed call shows why.
 */
using System;
using System.Data;
using Epdm.OperationLogic;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>Login, users and rights, departments, report reminders.</summary>
    [Collection("epdmdb")]
    public class LoginTests
    {
        [Fact]
        public void AdminLoginLoadsTheCompanyServicesAndReportReminders()
        {
            UserInfo userInfo = Session.Fresh();
            string strErrMsg;
            Assert.True(userInfo.IsSystemUser);
            // The built-in administrator carries the user number "-1" and is flagged as the system
            // user.
            Assert.Equal("-1", userInfo.UserID);
            Assert.Equal("120001", userInfo.FullCorpCode);
            Assert.Equal("示例勘察设计院", userInfo.CorpName);
            Assert.Equal("http://127.0.0.1:8765/EIReceiveService.asmx", userInfo.ServerIP);
            // DidscDS is the dictionary data set the login loads; the menu table must be in it.
            Assert.True(userInfo.DidscDS.Tables.Contains("tbMenuManage"));

            // The quarterly-report reminder the settings ask for, set from the authority's declaration periods.
            DataTable settings = new DataTable();
            foreach (string strColumn in new[] { "ID", "Name", "BeforeDay", "SysAlert", "ShortAlert" })
                settings.Columns.Add(strColumn);
            // ID 101 is the setting the later alert query looks up by AlertType, with BeforeDay 5
            // and SysAlert 1; ShortAlert is 0.
            settings.Rows.Add("101", "统计报表季报", "5", "1", "0");
            SystemManagerClass system = new SystemManagerClass();
            DataSet messages;
            // The settings must be saved before the alerts are rebuilt, since the next call builds
            // the alert from them; the messages output is not checked.
            Assert.True(system.UpdateSetupDataInfo(settings, "", "", out messages, out strErrMsg), strErrMsg);
            Assert.True(system.UpdateTongJiAndYearReportAlertInfo(out strErrMsg), strErrMsg);
            DataSet alerts = new DataSet();
            Session.Fill(alerts, "tbSysAlertManage", "select Title from tbSysAlertManage where AlertType=101");
            // The alert title is the setting's Name followed by an extra suffix, so renaming the
            // setting changes this expected text.
            Assert.Equal("统计报表季报填报提醒", alerts.Tables["tbSysAlertManage"].Rows[0]["Title"]);
        }

        [Fact]
        public void WrongPasswordAndUnknownUserAreRefused()
        {
            Session.Fresh();
            string strErrMsg;
            UserLoginClass login = new UserLoginClass();
            // A known user with a bad password and an unknown user get different messages; only
            // the second names the login that was tried.
            Assert.False(login.ValidityUser("admin", "wrong", out strErrMsg));
            Assert.Equal("密码错误！", strErrMsg);
            Assert.False(login.ValidityUser("nobody", "x", out strErrMsg));
            Assert.Equal("用户：nobody 不存在！", strErrMsg);
        }

        [Fact]
        public void DepartmentAndUserWithRightsLogIn()
        {
            UserInfo userInfo = Session.Fresh();
            string strErrMsg;
            string strDepart = "";
            DepartClass depart = new DepartClass();
            // strDepart starts empty and is passed by ref; the save fills in the new department's
            // number, which the staff record and the DeptID check use below.
            Assert.True(depart.SaveDepartInfo(ref strDepart, "设计一所", "1", 0, 1, out strErrMsg), strErrMsg);
            string strDup = "";
            // A fresh empty number makes this a second insert, not an update, and the same name at
            // the same level is refused.
            Assert.False(depart.SaveDepartInfo(ref strDup, "设计一所", "1", 0, 1, out strErrMsg));
            Assert.Equal("当前待添加的机构名称跟同级机构的名称重复！", strErrMsg);

            string strUserNum = Session.AddStaff("李工", "330102198005010011", strDepart);
            SystemManagerClass system = new SystemManagerClass();
            // Gives the new staff member right 703, the login name "ligong" and the password
            // "secret".
            Assert.True(system.UpdateRolePowerInfo(strUserNum, "703", "ligong", "李工", true, "secret", out strErrMsg), strErrMsg);

            // The rights form stores the MD5 of the password; the login compares what it is given.
            UserLoginClass login = new UserLoginClass();
            // ValidityUser compares the string it is given with the stored one.
            Assert.False(login.ValidityUser("ligong", "wrong", out strErrMsg));
            Assert.Equal("密码错误！", strErrMsg);
            // The login succeeds only when handed the MD5 form of the password, matching what the
            // rights form stored.
            Session.Login("ligong", UserInfo.MD5Encrypt("secret"));
            // userInfo was returned by Session.Fresh() before this login, yet now shows the new
            // user, department and rights.
            Assert.Equal(strUserNum, userInfo.UserID);
            Assert.Equal(strDepart, userInfo.DeptID);
            Assert.Equal("设计一所", userInfo.DeptName);
            DataTable powers = userInfo.DidscDS.Tables["tbUserPowerManage"];
            // The first right row of the logged-in user is the 703 granted above.
            Assert.Equal("703", powers.Rows[0]["PowerID"].ToString());
        }

        [Fact]
        public void SavedConditionsAreKeptPerUserAndNameOnce()
        {
            Session.Fresh();
            string strErrMsg;
            ConditionClass condition = new ConditionClass();
            // A blank first argument saves a new condition, here for user -1.
            Assert.True(condition.Save("", "在职高工", 1, "<c/>", "TechTitleNum='001'", -1, out strErrMsg), strErrMsg);
            // The same name for the same user is refused.
            Assert.False(condition.Save("", "在职高工", 1, "<c/>", "TechTitleNum='001'", -1, out strErrMsg));
            Assert.Equal("已包含名为在职高工的查询条件", strErrMsg);
            DataTable dt = condition.SetConditions(1, -1, out strErrMsg);
            Assert.True(dt != null, strErrMsg);
            Assert.Equal("TechTitleNum='001'", dt.Select("Name='在职高工'")[0]["filter"]);
            // Asked for user 5 instead of -1, the list lacks the condition, so conditions are kept
            // per user.
            Assert.Empty(condition.SetConditions(1, 5, out strErrMsg).Select("Name='在职高工'"));
        }

        [Fact]
        public void ASavedConditionIsRenamed()
        {
            Session.Fresh();
            string strErrMsg;
            ConditionClass condition = new ConditionClass();
            Assert.True(condition.Save("", "在职高工", 1, "<c/>", "TechTitleNum='001'", -1, out strErrMsg), strErrMsg);
            // Insert takes the old name first: the condition is renamed and its filter replaced,
            // not added beside it.
            Assert.True(condition.Insert("在职高工", "高级工程师", 1, "<c/>", "TechTitleNum='002'", -1, out strErrMsg), strErrMsg);
            DataTable dt = condition.SetConditions(1, -1, out strErrMsg);
            Assert.Empty(dt.Select("Name='在职高工'"));
            Assert.Equal("TechTitleNum='002'", dt.Select("Name='高级工程师'")[0]["filter"]);
        }

        [Fact]
        public void ADatabaseNotYetRegisteredLogsIn()
        {
            UserInfo userInfo = Session.Fresh();
            // Blanking FullCorpCode puts the database in the state before registration.
            Session.Execute("update tbCorpBasicInfo set FullCorpCode=''");
            Session.Login("admin", "admin");
            // The login still succeeds, and the blank code is carried through as an empty string.
            Assert.Equal("", userInfo.FullCorpCode);
        }
    }
}
