/*
 * Runs a console walk-through of the library: it makes sure a SQLite database file exists beside
 * the program, logs in with the given or default credentials, and loads the default login data. It
 * then prints the first company basic-information row. Exit codes are 2 when the database cannot
 * be created, 1 when login or the company read fails, and 0 on success.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Epdm.OperationLogic.Example
{
    /// <summary>
    /// Epdm.OperationLogic's example: what the client does first (session, login, login data), then one job:
    /// the company's basic information.
    /// Usage: Epdm.OperationLogic.Example.exe [user] [password]   (default admin admin)
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Missing arguments fall back to admin; a single argument sets only the user name.
            string strUser = args.Length > 0 ? args[0] : "admin";
            string strPwd = args.Length > 1 ? args[1] : "admin";
            string strErrMsg;
            if (!CreateDatabase(out strErrMsg))
            {
                Console.WriteLine("数据库创建失败：" + strErrMsg);
                return 2;
            }
            UserInfo userInfo = UserInfo.CreateInstance();
            UserLoginClass login = new UserLoginClass();
            // The || short-circuits, so ReadDefaultLoginData runs only after ValidityUser
            // succeeds, and strErrMsg carries the message of whichever step failed.
            if (!login.ValidityUser(strUser, strPwd, out strErrMsg) || !login.ReadDefaultLoginData(out strErrMsg))
            {
                Console.WriteLine("登录失败：" + strErrMsg);
                return 1;
            }
            Console.WriteLine("登录成功：{0}，{1}（{2}）", userInfo.UserName, userInfo.CorpName, userInfo.FullCorpCode);

            DataSet ds = new CorpBasicInfoClass().ReadCorpBasicInfoDataSet(out strErrMsg);
            if (ds == null)
            {
                Console.WriteLine("读企业信息失败：" + strErrMsg);
                return 1;
            }
            // Only the first row of tbCorpBasicInfo is printed.
            DataRow dr = ds.Tables["tbCorpBasicInfo"].Rows[0];
            Console.WriteLine("企业：{0}，组织机构代码 {1}，法人 {2}，地址 {3}", dr["CorpName"], dr["CorpCode"], dr["LegalMan"], dr["Address"]);
            return 0;
        }

        /// <summary>
        /// Creates epdmdb.db beside the program from epdmdb.sql (shipped with the library) when it
        /// is not there yet.
        /// </summary>
        public static bool CreateDatabase(out string strErrMsg)
        {
            strErrMsg = "";
            string strDir = AppDomain.CurrentDomain.BaseDirectory;
            string strFile = Path.Combine(strDir, "epdmdb.db");
            // An existing file is used as is; the SQL script runs only when no file is present.
            if (File.Exists(strFile)) return true;
            try
            {
                SQLiteConnection.CreateFile(strFile);
                using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + strFile))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        // epdmdb.sql is read from the same directory and sent as a single command
                        // text.
                        cmd.CommandText = File.ReadAllText(Path.Combine(strDir, "epdmdb.sql"));
                        cmd.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Removing the half-built file means the next run passes the File.Exists check
                // only after a complete script run.
                if (File.Exists(strFile)) File.Delete(strFile);
                strErrMsg = e.Message;
                return false;
            }
        }
    }
}
