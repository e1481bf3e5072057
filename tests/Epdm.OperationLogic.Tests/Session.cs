using System;
using System.Data;
using System.IO;
using Epdm.OperationLogic;
using Epdm.OperationLogic.Example;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>
    /// A fresh epdmdb.db and a login in the example's start order (UserInfo.CreateInstance →
    /// UserLoginClass.ValidityUser → ReadDefaultLoginData).
    /// </summary>
    static class Session
    {
        public static UserInfo Fresh()
        {
            string strErrMsg;
            UserInfo userInfo = UserInfo.CreateInstance();
            userInfo.CloseConnection2();
            userInfo.DidscDS = new DataSet();
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "epdmdb.db"));
            Assert.True(Program.CreateDatabase(out strErrMsg), strErrMsg);
            Login("admin", "admin");
            return userInfo;
        }

        public static void Login(string strUser, string strPwd)
        {
            string strErrMsg;
            UserLoginClass login = new UserLoginClass();
            Assert.True(login.ValidityUser(strUser, strPwd, out strErrMsg), strErrMsg);
            Assert.True(login.ReadDefaultLoginData(out strErrMsg), strErrMsg);
        }

        /// <summary>
        /// Adds a staff member through UserBasicInfoClass as the staff form does.
        /// </summary>
        public static string AddStaff(string strName, string strIDCard, string strDepartNum)
        {
            string strErrMsg;
            UserBasicInfoClass staff = new UserBasicInfoClass();
            DataSet ds = staff.ReadUserInfoDetails("-1", out strErrMsg);
            Assert.True(ds != null, strErrMsg);
            DataRow dr = ds.Tables["tbUserInfo"].NewRow();
            dr["UserName"] = strName;
            dr["Sex"] = "001";
            dr["IDTypeNum"] = "001";
            dr["IDCard"] = strIDCard;
            dr["DepartNum"] = strDepartNum;
            dr["WorkThingNum"] = "001";
            dr["TechTitleNum"] = "002";
            dr["Birthday"] = new DateTime(1980, 5, 1);
            Assert.True(staff.SaveUserInfo(dr, ds, out strErrMsg), strErrMsg);
            return dr["UserNum"].ToString();
        }

        /// <summary>
        /// The detail reads join the contract's code and name in beside the project's own (X and
        /// X1); the form keeps the project's.
        /// </summary>
        public static void KeepOwnColumns(DataTable dt)
        {
            foreach (string strName in new[] { "BargainName1", "BargainCode1" })
                if (dt.Columns.Contains(strName)) dt.Columns.Remove(strName);
        }
    }
}
