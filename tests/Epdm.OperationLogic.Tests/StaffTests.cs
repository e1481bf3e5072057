/*
 * Tests staff records through UserBasicInfoClass. Each test seeds people with Session.AddStaff,
 * reads a person's detail DataSet, edits its tbUserInfo row or adds tbRegThing rows in memory, and
 * saves both with one SaveUserInfo call. It then checks the outcome through another read or a
 * direct query made with Session.Fill. The cases are registration certificates, expiry reminders
 * created per registration, an ID-card read that updates the address, a duplicate ID card that is
 * refused, and a departed person who is refused at login.
 */
using System;
using System.Data;
using Epdm.OperationLogic;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>Staff records.</summary>
    [Collection("epdmdb")]
    public class StaffTests
    {
        [Fact]
        public void StaffAreAddedEditedAndListed()
        {
            Session.Fresh();
            string strErrMsg;
            // AddStaff returns the new person's UserNum, which is the key for every later read of
            // that person.
            string strUserNum = Session.AddStaff("赵工", "330102198001010013", "1");
            Session.AddStaff("钱工", "330102198202020021", "1");

            UserBasicInfoClass staff = new UserBasicInfoClass();
            DataSet ds = staff.ReadUserInfoDetails(strUserNum, out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow dr = ds.Tables["tbUserInfo"].Rows[0];
            dr["TechTitleNum"] = "001";
            // The new registration row joins the detail set, so the same SaveUserInfo call that
            // stores the person row also stores it.
            DataRow reg = ds.Tables["tbRegThing"].NewRow();
            reg["RegEngineerTypeNum"] = "011";
            reg["RegCertNum"] = "AY123301234";
            ds.Tables["tbRegThing"].Rows.Add(reg);
            Assert.True(staff.SaveUserInfo(dr, ds, out strErrMsg), strErrMsg);
            // ReadUserRegInfo takes no person number; with only this one registration added, row 0
            // is the certificate just saved.
            Assert.Equal("AY123301234", staff.ReadUserRegInfo(out strErrMsg).Rows[0]["RegCertNum"]);

            DataTable dt = staff.ReadUserInfo(out strErrMsg);
            Assert.True(dt != null, strErrMsg);
            // Two rows, one for each person added at the start of this test.
            Assert.Equal(2, dt.Rows.Count);
            // UserNum goes into the filter without quotes, so the column is compared as a number.
            DataRow zhao = dt.Select("UserNum=" + strUserNum)[0];
            Assert.Equal("赵工", zhao["UserName"]);
            // ToString keeps the check independent of the column type the table comes back with.
            Assert.Equal("001", zhao["TechTitleNum"].ToString());
        }

        [Fact]
        public void EachRegistrationKeepsItsExpiryReminder()
        {
            Session.Fresh();
            string strErrMsg;
            // The setup table uses untyped string columns. Row 103 is the registered-person expiry
            // alert, with BeforeDay 30, SysAlert on and ShortAlert off.
            DataTable settings = new DataTable();
            foreach (string strColumn in new[] { "ID", "Name", "BeforeDay", "SysAlert", "ShortAlert" })
                settings.Columns.Add(strColumn);
            settings.Rows.Add("103", "注册人员到期", "30", "1", "0");
            DataSet messages;
            // The setting is saved before the person has any registration, so the alerts queried
            // below can only come from the later SaveUserInfo call.
            Assert.True(new SystemManagerClass().UpdateSetupDataInfo(settings, "", "", out messages, out strErrMsg), strErrMsg);
            string strUserNum = Session.AddStaff("吴工", "330102198505050057", "1");
            UserBasicInfoClass staff = new UserBasicInfoClass();
            DataSet ds = staff.ReadUserInfoDetails(strUserNum, out strErrMsg);
            foreach (string strType in new[] { "011", "021" })
            {
                DataRow reg = ds.Tables["tbRegThing"].NewRow();
                reg["RegEngineerTypeNum"] = strType;
                // Both registrations expire one year from today, and each type gets its own row.
                reg["AvailabilityDate"] = DateTime.Today.AddYears(1);
                ds.Tables["tbRegThing"].Rows.Add(reg);
            }
            Assert.True(staff.SaveUserInfo(ds.Tables["tbUserInfo"].Rows[0], ds, out strErrMsg), strErrMsg);
            DataSet alerts = new DataSet();
            // OutKey2 holds the registration type. One alert per registration therefore gives two
            // rows, sorted as 011 then 021.
            Session.Fill(alerts, "tbSysAlertManage", "select OutKey2 from tbSysAlertManage where AlertType=103 order by OutKey2");
            DataRowCollection rows = alerts.Tables["tbSysAlertManage"].Rows;
            Assert.Equal(2, rows.Count);
            Assert.Equal("011", rows[0]["OutKey2"].ToString());
            Assert.Equal("021", rows[1]["OutKey2"].ToString());
        }

        [Fact]
        public void AnIDCardReadUpdatesThePerson()
        {
            Session.Fresh();
            string strErrMsg;
            string strUserNum = Session.AddStaff("郑工", "330102198606060063", "1");
            DataTable card = new DataTable();
            foreach (string strColumn in new[] { "UserNum", "UserName", "IDCard", "Sex", "Nation", "HomeAddr" })
                card.Columns.Add(strColumn);
            card.Columns.Add("Birthday", typeof(DateTime));
            // Rows.Add with values returns the new row, which is passed to the save in place of a
            // row from a card read.
            DataRow dr = card.Rows.Add(strUserNum, "郑工", "330102198606060063", "男", "汉族", "杭州市西湖路1号", new DateTime(1986, 6, 6));
            // The card's HomeAddr value ends up in the ADDRESS column of tbUserInfo, as the query
            // below checks.
            Assert.True(new UserBasicInfoClass().SaveUserIDCardInfo_NeiMeng(dr, false, out strErrMsg), strErrMsg);
            DataSet ds = new DataSet();
            Session.Fill(ds, "tbUserInfo", "select ADDRESS from tbUserInfo where UserNum=" + strUserNum);
            Assert.Equal("杭州市西湖路1号", ds.Tables["tbUserInfo"].Rows[0]["ADDRESS"]);
        }

        [Fact]
        public void AnIDCardHeldByAnotherPersonIsRefused()
        {
            Session.Fresh();
            string strErrMsg;
            Session.AddStaff("孙工", "330102198303030035", "1");
            UserBasicInfoClass staff = new UserBasicInfoClass();
            // A UserNum of "-1" still returns the detail tables, and NewRow uses the tbUserInfo
            // schema from them to build a new person.
            DataSet ds = staff.ReadUserInfoDetails("-1", out strErrMsg);
            DataRow dr = ds.Tables["tbUserInfo"].NewRow();
            dr["UserName"] = "李四";
            dr["IDTypeNum"] = "001";
            dr["IDCard"] = "330102198303030035";
            dr["DepartNum"] = "1";
            // The save fails because this ID card already belongs to the person added above, and
            // the message names both the number and its holder.
            Assert.False(staff.SaveUserInfo(dr, ds, out strErrMsg));
            Assert.Equal("证件号码：330102198303030035 与孙工的证件号码重复！", strErrMsg);
        }

        [Fact]
        public void ADepartedPersonCannotLogIn()
        {
            Session.Fresh();
            string strErrMsg;
            string strUserNum = Session.AddStaff("周工", "330102198404040041", "1");
            // This gives the person the login name "zhou" with password "pw", so ValidityUser has
            // an account to check.
            Assert.True(new SystemManagerClass().UpdateRolePowerInfo(strUserNum, "", "zhou", "周工", true, "pw", out strErrMsg), strErrMsg);
            UserBasicInfoClass staff = new UserBasicInfoClass();
            DataSet ds = staff.ReadUserInfoDetails(strUserNum, out strErrMsg);
            // Setting WorkThingNum to "008" and saving is what makes the later login fail with the
            // departed message.
            ds.Tables["tbUserInfo"].Rows[0]["WorkThingNum"] = "008";
            Assert.True(staff.SaveUserInfo(ds.Tables["tbUserInfo"].Rows[0], ds, out strErrMsg), strErrMsg);
            // ValidityUser receives the MD5 hash of the password, not the plain text.
            Assert.False(new UserLoginClass().ValidityUser("zhou", UserInfo.MD5Encrypt("pw"), out strErrMsg));
            Assert.Equal("当前人员已经调离！", strErrMsg);
        }
    }
}
