using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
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
        private static byte[] m_FreshDatabase = null;

        public static UserInfo Fresh()
        {
            string strErrMsg;
            UserInfo userInfo = UserInfo.CreateInstance();
            userInfo.CloseConnection2();
            userInfo.DidscDS = new DataSet();
            string strFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "epdmdb.db");
            File.Delete(strFile);
            // The example creates the run's first; the later ones are copies of it.
            if (m_FreshDatabase != null)
                File.WriteAllBytes(strFile, m_FreshDatabase);
            else
            {
                Assert.True(Program.CreateDatabase(out strErrMsg), strErrMsg);
                m_FreshDatabase = File.ReadAllBytes(strFile);
            }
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
            dr["NowEngageDate"] = new DateTime(2005, 7, 1);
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

        /// <summary>
        /// Sends a record as the upload form does once the licence check has passed: to a folder
        /// (iSendType 0: a file is written) and to the receiving stand-in (iSendType 1: the
        /// asynchronous answer is awaited). The progress text is the message of a failure.
        /// </summary>
        public static void SendBoth(Func<int, string, QEIDownLoadDataState, bool> send)
        {
            string strDir = Path.Combine(Path.GetTempPath(), "epdm-send-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(strDir);
            try
            {
                QEIDownLoadDataState state = NewState();
                Assert.True(send(0, strDir, state), state.UpdateRichTextBox.Text);
                Assert.True(Directory.GetFiles(strDir).Length > 0, state.UpdateRichTextBox.Text);
                state = NewState();
                Assert.True(send(1, strDir, state), state.UpdateRichTextBox.Text);
                Await(state);
            }
            finally
            {
                Directory.Delete(strDir, true);
            }
        }

        /// <summary>
        /// Waits for the answer of an asynchronous call (its handler, posted to this thread's
        /// message loop, sets IsEnd) and asserts success.
        /// </summary>
        public static void Await(QEIDownLoadDataState state)
        {
            for (int i = 0; i < 300 && !state.IsEnd; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(state.Result, state.ErrMsg + state.UpdateRichTextBox.Text);
        }

        /// <summary>
        /// Fills a table of the DataSet from the database, as the forms read their tables.
        /// </summary>
        public static void Fill(DataSet ds, string strTable, string strSQL)
        {
            UserInfo userInfo = UserInfo.CreateInstance();
            string strErrMsg;
            Assert.True(userInfo.InitConnection(out strErrMsg), strErrMsg);
            try
            {
                BelralinCommand cmd = userInfo.CreateCommand();
                cmd.CommandText = strSQL;
                userInfo.DataAdapterFill(userInfo.CreateDataAdapter(cmd), ds, strTable);
            }
            finally
            {
                userInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Runs statements on the database, to set up what no step of the program writes.
        /// </summary>
        public static void Execute(params string[] strSQL)
        {
            UserInfo userInfo = UserInfo.CreateInstance();
            string strErrMsg;
            Assert.True(userInfo.InitConnection(out strErrMsg), strErrMsg);
            try
            {
                BelralinCommand cmd = userInfo.CreateCommand();
                foreach (string strStatement in strSQL)
                {
                    cmd.CommandText = strStatement;
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                userInfo.CloseConnection();
            }
        }

        /// <summary>
        /// How a record was last sent, as the send's answer recorded it in tbUpFile.
        /// </summary>
        public static string SendType(string strUpFileNum)
        {
            DataSet ds = new DataSet();
            Fill(ds, "tbUpFile", "select SendType from tbUpFile where UpFileNum=" + long.Parse(strUpFileNum));
            return ds.Tables["tbUpFile"].Rows[0]["SendType"].ToString();
        }

        public static QEIDownLoadDataState NewState()
        {
            QEIDownLoadDataState state = new QEIDownLoadDataState();
            Form form = new Form();
            state.UpdateRichTextBox = new RichTextBox();
            form.Controls.Add(state.UpdateRichTextBox);
            return state;
        }
    }
}
