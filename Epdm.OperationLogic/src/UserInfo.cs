/*
 * Holds one process-wide login session and the gateway to the local SQLite database epdmdb.db.
 * Callers get the shared instance from CreateInstance, read and write its public session fields,
 * and run SQL in one of two ways: directly, by bracketing CreateCommand and DataAdapterFill or
 * ExecuteNonQuery between InitConnection and CloseConnection, or through OpenSQL and ExecSQL,
 * which do that bracketing themselves. The database object is created lazily on first use and then
 * kept for the life of the instance. A reference count lets nested callers share one open
 * connection. A single lock guards instance creation, database creation and the count. Static
 * helpers produce MD5 hex digests and Chinese numerals for dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 当前登录信息：the one session of the client (user, company, service addresses read from
    /// tbFtp at login) and the access to its database, epdmdb.db beside the program.
    /// </summary>
    public partial class UserInfo
    {
        /// <summary>
        /// Created once by CreateInstance and never replaced, so every caller reads and writes the
        /// same session fields.
        /// </summary>
        private static UserInfo m_Instance = null;
        /// <summary>
        /// Serves the singleton, the lazy database creation and the connection count together;
        /// Monitor locks are re-entrant, so InitConnection can hold it while MyBelralinDataBase
        /// calls InitServer, which locks it again on the same thread.
        /// </summary>
        private static readonly object m_Lock = new object();

        public static UserInfo CreateInstance()
        {
            lock (m_Lock)
            {
                // The check sits inside the lock, so two threads racing on first use still end up
                // sharing one instance.
                if (m_Instance == null) m_Instance = new UserInfo();
                return m_Instance;
            }
        }

        private UserInfo()
        {
        }

        #region 会话信息
        public string UserID = "";
        public string UserName = "";
        public string DeptID = "";
        public string DeptName = "";
        public string OwnerDeptID = "";
        public string DepartType = "";
        public bool IsSystemUser = false;
        public bool IsChildAdmin = false;
        public bool IsChildDeptManage = false;
        public string LoginTime = "";

        public string FullCorpCode = "";
        public string CorpCode = "";
        public string OldCorpCode = "";
        public string CorpName = "";
        public string ProvinceNum = "";
        public string CityNum = "";
        public string OwnerCity = "";
        public string AdminSubjectionNum = "";
        public int Iszhcorp = 0;
        public string RegCode = "";
        public string CorpServiceNumber = "";
        public int DBVer = 1001;
        public string IsBlankDB = "";

        public string ZCRY_QYGUID = "";
        public string ZCRY_ManageDeptNum = "";
        public string ZCRY_ClientType = "";
        public string ZCRY_QY_FirstSigPic = "";
        public string ZCRY_QY_SecondSigPic = "";
        public string ZCRY_QY_SecondImage = "";

        public string ServerIP = "";
        public string ReportServerIP = "";
        public string P2pServerIP = "";
        public string ZCRY_NameServerUrl = "";
        public string ZCRY_NameServerUrl_Center = "";
        public string AnHuiServerIP = "";
        public string HeNanServerIP = "";
        public string GanSuServerIP = "";
        public string XinJiangServerIP = "";
        public string BeiJingServerIP = "";
        public string NeiMengServerIP = "";
        public string DortaVikServerIP = "";
        public string OutBJServerIP = "";
        public string BeiAnSigPicUrl = "";
        public string BeiAnSigPicReportUrl = "";
        public string ImageServerIP = "";
        public string CsFileServerIP = "";
        public string CreditAlterIP = "";
        /// <summary>
        /// Each instance starts with an empty ID/Name/Url table, so callers can add rows without
        /// defining columns first.
        /// </summary>
        public DataTable ServerUrlDT = NewServerUrlDT();

        private static DataTable NewServerUrlDT()
        {
            DataTable dt = new DataTable("ServerUrl");
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Url", typeof(string));
            return dt;
        }

        public string ProxyUrl = "";
        public string ProxyUserName = "";
        public string ProxyUserPwd = "";

        public int NodeWidth = 0;
        public int NodeHeight = 0;
        public bool Rotated = false;
        public int QualityNodeWidth = 0;
        public int QualityNodeHeight = 0;
        public bool QualityRotated = false;

        public Dictionary<string, string> TagList = new Dictionary<string, string>();
        public Dictionary<string, object> KeyList = new Dictionary<string, object>();

        /// <summary>
        /// 字典缓存：menus, rights and the dictionaries the job classes load once.
        /// </summary>
        public DataSet DidscDS = new DataSet();
        #endregion

        #region 数据库
        private BelralinDataBase m_BelralinDataBase = null;
        /// <summary>
        /// Counts successful InitConnection calls not yet matched by CloseConnection; the
        /// connection is closed only when this falls back to zero.
        /// </summary>
        private int m_nConnectionCount = 0;

        public DatabaseType DataType { get { return DatabaseType.SQLite; } }

        /// <summary>
        /// 程序目录 (epdmdb.db, ProxyServer.xml, ProConf.xml, Epdm.xml).
        /// </summary>
        public string ApplicationPath
        {
            // BaseDirectory normally ends in a separator; trimming it keeps strings built as
            // "{0}\name" from getting a doubled separator.
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'); }
        }

        /// <summary>
        /// Access图片库 (used by the *ForAccess blueprint methods).
        /// </summary>
        public string ImageConntionString
        {
            get { return string.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\ImageData.mdb", ApplicationPath); }
        }

        public BelralinDataBase MyBelralinDataBase
        {
            get
            {
                // The null test here runs without the lock; InitServer repeats it under the lock,
                // so only one BelralinDataBase is ever built.
                if (m_BelralinDataBase == null) InitServer();
                return m_BelralinDataBase;
            }
        }

        public void InitServer()
        {
            lock (m_Lock)
            {
                if (m_BelralinDataBase != null) return;
                // FailIfMissing=true is the System.Data.SQLite option that makes opening fail when
                // epdmdb.db is absent, instead of silently creating an empty database beside the
                // program.
                m_BelralinDataBase = new BelralinDataBase(string.Format("Data Source={0};FailIfMissing=true", Path.Combine(ApplicationPath, "epdmdb.db")));
            }
        }

        /// <summary>
        /// Every call that returns true must be paired with exactly one CloseConnection; on failure
        /// the count is not raised, so the caller must not close.
        /// </summary>
        public bool InitConnection(out string strErrMsg)
        {
            strErrMsg = "";
            try
            {
                lock (m_Lock)
                {
                    // The count is raised only after Open succeeds, so a throwing Open leaves the
                    // count unchanged and reports the exception text through strErrMsg.
                    MyBelralinDataBase.Open();
                    m_nConnectionCount++;
                }
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
        }

        public void CloseConnection()
        {
            lock (m_Lock)
            {
                // The guard keeps an extra or unmatched close from driving the count below zero;
                // e.g. two opens and two closes go 2→1→0 and close only on the second.
                if (m_nConnectionCount > 0) m_nConnectionCount--;
                if (m_nConnectionCount == 0 && m_BelralinDataBase != null) m_BelralinDataBase.Close();
            }
        }

        /// <summary>
        /// 强制关闭连接
        /// </summary>
        public void CloseConnection2()
        {
            lock (m_Lock)
            {
                // Closes no matter how many opens are outstanding and resets the count, so the
                // next InitConnection starts counting from one again.
                m_nConnectionCount = 0;
                if (m_BelralinDataBase != null) m_BelralinDataBase.Close();
            }
        }

        public BelralinCommand CreateCommand()
        {
            return new BelralinCommand(MyBelralinDataBase);
        }

        public BelralinTransaction BeginTransaction()
        {
            return new BelralinTransaction(MyBelralinDataBase);
        }

        public BelralinDataAdapter CreateDataAdapter(BelralinCommand cmd)
        {
            return new BelralinDataAdapter(MyBelralinDataBase, cmd);
        }

        public void CloseDbDataAdapter(BelralinDataAdapter da)
        {
        }

        /// <summary>
        /// 创建参数：nType -1 other, 1 binary, 2 date (the codes of BelralinCommand).
        /// </summary>
        public IDataParameter CreateParamter(string strName, object objValue, int nType)
        {
            // Parameters are built as SQLite parameters because DataType is always SQLite;
            // GetParamters later turns them back into type codes.
            SQLiteParameter parameter = new SQLiteParameter(strName);
            if (nType == 2) parameter.DbType = DbType.DateTime;
            else if (nType == 1) parameter.DbType = DbType.Binary;
            // A C# null becomes DBNull.Value, which is how ADO.NET parameters carry SQL NULL.
            parameter.Value = objValue ?? DBNull.Value;
            return parameter;
        }

        public IDataParameter CreateParamter(string strName, object objValue)
        {
            return CreateParamter(strName, objValue, -1);
        }

        private BelralinDataParamter[] GetParamters(BelralinCommand cmd)
        {
            List<BelralinDataParamter> list = new List<BelralinDataParamter>();
            foreach (IDataParameter p in cmd.Parameters)
            {
                // Reverses CreateParamter's codes: every date-like DbType maps to 2 and Binary to
                // 1, so a parameter created with type 2 (DateTime) comes back as 2; any other
                // type, strings included, becomes -1.
                int nType = p.DbType == DbType.Date || p.DbType == DbType.DateTime || p.DbType == DbType.DateTime2 || p.DbType == DbType.DateTimeOffset ? 2 : p.DbType == DbType.Binary ? 1 : -1;
                list.Add(new BelralinDataParamter(p.ParameterName, p.Value, nType));
            }
            return list.ToArray();
        }

        private static string GetTransactionKey(BelralinCommand cmd)
        {
            // An empty key is passed when the command has no transaction; otherwise the
            // transaction's key lets Fill run inside it.
            return cmd.Transaction != null ? cmd.Transaction.TransactionKey : "";
        }

        private static int GetCommandType(BelralinCommand cmd)
        {
            // Only stored procedures get 1; text and table-direct commands both become -1.
            return cmd.CommandType == CommandType.StoredProcedure ? 1 : -1;
        }

        public int DataAdapterFill(BelralinDataAdapter da, DataTable dt)
        {
            return DataAdapterFill(da, dt, 0, 0);
        }

        /// <summary>
        /// 分页填充：nPageSize rows from row nStartRecord (all rows when nPageSize is 0).
        /// </summary>
        public int DataAdapterFill(BelralinDataAdapter da, DataTable dt, int nStartRecord, int nPageSize)
        {
            BelralinCommand cmd = da.SelectCommand;
            // The adapter only carries the select command: text, type, parameters and transaction
            // key are taken from it and the fill itself runs on the shared database object.
            return MyBelralinDataBase.Fill(GetTransactionKey(cmd), cmd.CommandText, GetCommandType(cmd), GetParamters(cmd), dt, nStartRecord, nPageSize);
        }

        public int DataAdapterFill(BelralinDataAdapter da, DataSet ds, string strTableName)
        {
            BelralinCommand cmd = da.SelectCommand;
            return MyBelralinDataBase.Fill(GetTransactionKey(cmd), cmd.CommandText, GetCommandType(cmd), GetParamters(cmd), ds, strTableName);
        }

        public int DataAdapterFill(BelralinDataAdapter da, DataSet ds)
        {
            return DataAdapterFill(da, ds, null);
        }

        public int DataAdapterFill2(BelralinDataAdapter da, DataSet ds, string strTableName)
        {
            return DataAdapterFill(da, ds, strTableName);
        }

        public DataTable OpenSQL(string strSQL, out string strErrMsg)
        {
            strErrMsg = "";
            // If opening fails, null is returned without CloseConnection, since the count was
            // never raised; the finally below closes only after a successful open.
            if (!InitConnection(out strErrMsg)) return null;
            try
            {
                BelralinCommand cmd = CreateCommand();
                cmd.CommandText = strSQL;
                DataTable dt = new DataTable();
                DataAdapterFill(CreateDataAdapter(cmd), dt);
                return dt;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // Runs on success and on error, so each OpenSQL leaves the count where it found
                // it.
                CloseConnection();
            }
        }

        public bool ExecSQL(string strSQL, out string strErrMsg)
        {
            strErrMsg = "";
            if (!InitConnection(out strErrMsg)) return false;
            try
            {
                BelralinCommand cmd = CreateCommand();
                cmd.CommandText = strSQL;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                CloseConnection();
            }
        }
        #endregion

        /// <summary>
        /// 读企业的图片信息 (called at login; nothing in this library reads its result).
        /// </summary>
        public void ReadZHImgae()
        {
        }

        /// <summary>
        /// 本地EI信息的注册表项 (called at login; nothing in this library reads it).
        /// </summary>
        public void InitLocalEiMessageInfoRegistryKey()
        {
        }

        public DataSet DecompressDataSet(byte[] data, out string strErrMsg)
        {
            strErrMsg = "";
            return Common.Belralin.DecompressDataSet(data, ref strErrMsg);
        }

        public byte[] CompressionDataSet(DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            return Common.Belralin.CompressionDataSet(ds, ref strErrMsg);
        }

        #region 静态方法
        public static string MD5Encrypt(string strText)
        {
            // Encoding.Default is the system code page under .NET Framework, so text outside ASCII
            // hashes the same only on machines with the same code page.
            byte[] hash = MD5.Create().ComputeHash(Encoding.Default.GetBytes(strText));
            StringBuilder sb = new StringBuilder();
            // "x2" writes each of MD5's 16 bytes as two lowercase hex digits, giving a
            // 32-character string.
            foreach (byte b in hash) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        /// <summary>
        /// 注册码校验：its algorithm is not part of this library, so no registration code is
        /// accepted (the result never holds the company code).
        /// </summary>
        public static string check(string strRegCode, string strCorpCode, string strKey)
        {
            return "";
        }

        private static readonly string[] ChineseDigits = { "〇", "一", "二", "三", "四", "五", "六", "七", "八", "九" };

        public static string GetChineseYear(string strYear)
        {
            StringBuilder sb = new StringBuilder();
            // Maps each digit character one by one, with no place words (for example '0' becomes
            // 〇); non-digit characters are copied unchanged.
            foreach (char c in strYear) sb.Append(char.IsDigit(c) ? ChineseDigits[c - '0'] : c.ToString());
            return sb.ToString();
        }

        private static string GetChineseNumber(int n)
        {
            // Covers 0 to 99, enough for months and days. Single digits map directly. Otherwise
            // the tens digit is written only when above 1: 25 gives 二十五, 10 gives 十, 15 gives 十五
            // and 30 gives 三十.
            if (n < 10) return ChineseDigits[n];
            return (n / 10 > 1 ? ChineseDigits[n / 10] : "") + "十" + (n % 10 > 0 ? ChineseDigits[n % 10] : "");
        }

        public static string GetChineseMonth(string strMonth)
        {
            // int.Parse accepts leading zeros, so "05" becomes 5 and gives 五; text that is not a
            // number throws FormatException.
            return GetChineseNumber(int.Parse(strMonth));
        }

        public static string GetChineseDay(string strDay)
        {
            return GetChineseNumber(int.Parse(strDay));
        }
        #endregion
    }
}
