/*
 * Stores and loads statement materials in a local database: a PublicityResult header row with its
 * PublicityResults detail rows and AttachmentFile rows, plus PublicityResult_SJ and
 * AttachmentFile_SJ tables for the upgrade case. One shared instance, reached through
 * CreateInstance, holds a UserInfo object whose connection, command, adapter and transaction
 * helpers every method uses. Each method opens the connection and closes it in its finally block.
 * Write methods run their statements on one command bound to one transaction. GetCsFileService
 * builds the scan-upload web-service client after GetImageServerUrl has looked up its address,
 * cached it in UserInfo and stored it in tbFtp. SqlText doubles single quotes in values spliced
 * into SQL text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Net;

using System.Data.SqlClient;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// 陈述材料管理类
    /// </summary>
    public class CsclManagerClass
    {
        /// <summary>
        /// 创建实例
        /// </summary>
        /// <returns></returns>
        public static CsclManagerClass CreateInstance()
        {
            // Creates the instance on the first call. Every later call returns that same object,
            // so DsDic, ZZLX and SJ_ZHZZ are shared by all callers.
            if (tempCsclManagerClass == null)
                tempCsclManagerClass = new CsclManagerClass();
            return tempCsclManagerClass;
        }

        /// <summary>
        /// 项目申请信息数据集
        /// </summary>
        public DataSet DsDic
        {
            // Returns the public dsdic field, which starts as null.
            get { return dsdic; }
        }

        /// <summary>
        /// Returns the public zzlx field, which starts as an empty string.
        /// </summary>
        public string ZZLX
        {
            get { return zzlx; }
        }


        /// <summary>
        /// 升级标记 当前是否是窗口的升级状态
        /// </summary>
        public bool SJ_ZHZZ
        {
            get
            {
                return sj_zhzz;
            }
            set
            {
                sj_zhzz = value;
            }
        }

        public DataSet dsdic = null;
        public string zzlx = "";
        /// <summary>
        /// Read and written only through SJ_ZHZZ. It starts as false.
        /// </summary>
        bool sj_zhzz = false; //CCIR升级，ZHZZ 组合补级
        /// <summary>
        /// Set once in the constructor. All database and web-service helpers below go through this
        /// object.
        /// </summary>
        UserInfo m_UserInfo = null;
        /// <summary>
        /// 类的初始化
        /// </summary>
        public CsclManagerClass()
        {
            // Takes UserInfo from its own CreateInstance rather than constructing one.
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// 获得陈述材料
        /// </summary>
        /// <param name="guid">唯一标志</param>
        /// <param name="strErrMsg">返回错误信息</param>
        public DataSet GetCsclDataSet(string guid, out string strErrMsg)
        {
            DataSet resultDataSet = null;
            BelralinCommand command = null;
            BelralinDataAdapter dataAdapter = null;

            string strFilter = "";

            strErrMsg = "";
            // One filter fragment serves all three queries. It begins with "and", which is why
            // each template ends in "where 1=1 {0}". The guid passes through SqlText, so a quote
            // in it is doubled.
            strFilter = string.Format(" and PublicityResult.guid='{0}'", SqlText(guid));


            string strMainSql = "select PublicityResult.* from PublicityResult where 1=1 {0}";
            // The left join is filtered on the header's guid, so only detail rows whose PublicGuid
            // points at that header come back. The attachment query below works the same way.
            string strDetailSql = "select PublicityResults.* from PublicityResults left join PublicityResult on PublicityResult.guid=PublicityResults.PublicGuid where 1=1 {0}";
            string strAttachmentFileSql = "select AttachmentFile.* from AttachmentFile left join PublicityResult on PublicityResult.guid=AttachmentFile.PublicGuid where 1=1 {0}";

            try
            {
                resultDataSet = new DataSet();
                command = m_UserInfo.CreateCommand();

                command.CommandText = string.Format(strMainSql, strFilter);
                // The adapter is created once from this command, and the command text is rewritten
                // before each later fill.
                dataAdapter = m_UserInfo.CreateDataAdapter(command);
                // The table names given here (PublicityResult, PublicityResults, AttachmentFile)
                // are the names SaveAll later looks up in the DataSet it receives.
                m_UserInfo.DataAdapterFill(dataAdapter, resultDataSet, "PublicityResult");

                command.CommandText = string.Format(strDetailSql, strFilter);
                m_UserInfo.DataAdapterFill(dataAdapter, resultDataSet, "PublicityResults");


                command.CommandText = string.Format(strAttachmentFileSql, strFilter);
                m_UserInfo.DataAdapterFill(dataAdapter, resultDataSet, "AttachmentFile");

                // Adds an extra FullCorpCode string column after loading. If the query had already
                // returned a column with that name, Add would throw and the method would return
                // null. Because the database table has no such column, SaveAll's schema check
                // leaves it out of the SQL it writes.
                resultDataSet.Tables["PublicityResult"].Columns.Add("FullCorpCode", typeof(String));


                return resultDataSet;
            }
            catch (System.Exception ex)
            {
                // Any failure in the three fills or in the column add gives the caller null plus
                // the exception message.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The finally block runs after the return value has been taken. Nulling the local
                // here does not change what the caller receives.
                if (resultDataSet != null) resultDataSet.Dispose();
                if (command != null) command.Dispose();
                command = null;
                resultDataSet = null;
                // The adapter and the connection are closed on success and on failure alike.
                m_UserInfo.CloseDbDataAdapter(dataAdapter);
                m_UserInfo.CloseConnection();
                dataAdapter = null;
            }
        }

        /// <summary>
        /// 获取陈述材料扫描件上报服务
        /// </summary>
        /// <param name="tempManageService">返回扫描件上报服务</param>
        public void GetCsFileService(out CsFileManagerService.CsFileManagerService tempManageService)
        {
            string strErrMsg = "";
            // isReGet forces a fresh address lookup. It stays false when a usable address is
            // already cached.
            bool isReGet = false;

            // A fresh lookup is forced when the cached address is blank after trimming or contains
            // any one of the four listed host strings.
            if (m_UserInfo.CsFileServerIP.Trim() == ""
                || m_UserInfo.CsFileServerIP.Contains("203.0.113.10")
                || m_UserInfo.CsFileServerIP.Contains("files-a.example")
                || m_UserInfo.CsFileServerIP.Contains("files-b.example")
                || m_UserInfo.CsFileServerIP.Contains("203.0.113.20"))
                isReGet = true;

            // The bool result and the error message are not used here. The client is built from
            // whatever CsFileServerIP holds afterwards, so a failed lookup leaves the previous
            // value in place.
            GetImageServerUrl(isReGet, out strErrMsg);

            tempManageService = new CsFileManagerService.CsFileManagerService();
            tempManageService.Url = m_UserInfo.CsFileServerIP;
            // The timeout comes from the shared CommonValues constant, not from a per-call value.
            tempManageService.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;
            // A proxy is set only when ProxyUrl is non-empty, and credentials only when a proxy
            // user name is given. Passing true to WebProxy bypasses the proxy for local addresses.
            // GetImageServerUrl applies the same rules to its name-server client.
            if (m_UserInfo.ProxyUrl != "")
            {
                tempManageService.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    tempManageService.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
        }

        /// <summary>
        /// 此方法用于获取新的扫描件服务地址
        /// </summary>
        /// <param name="IsReGet">是否重新获取，IP据此重新获取后，此值一定要等于False，因此重新获取IP后，此值一定要为False</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>
        public bool GetImageServerUrl(bool IsReGet, out string strErrMsg)
        {
            strErrMsg = "";

            // When no refresh is forced and an address is already cached, the method returns true
            // with no network call. This test does not trim the value, unlike the blank test in
            // GetCsFileService.
            if (!IsReGet && m_UserInfo.CsFileServerIP != "") return true;

            // An empty code and the two listed codes stop the lookup with a message asking the
            // user to register first.
            if (m_UserInfo.FullCorpCode == "" || m_UserInfo.FullCorpCode == "000001" || m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }

            // At least two characters are needed for the Substring below. A code of length one
            // would otherwise throw.
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            // The organisation code is "0" followed by the first two characters of FullCorpCode.
            // For example, a code beginning "11" gives "011".
            string strApsOrgCode = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            string str_Address = "";

            BelralinService.NameServer pnmdip = null;
            //查询扫描件服务地址
            try
            {
                // The name-server client uses the same proxy and credential rules as the upload
                // client.
                pnmdip = new BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    pnmdip.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        pnmdip.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                // The two fixed arguments are passed as they stand. A null result leaves
                // CsFileServerIP unchanged, while any non-null result, even an empty one,
                // overwrites it.
                str_Address = pnmdip.getConfigUrl(2610, "0", strApsOrgCode);
                if (str_Address != null)
                    m_UserInfo.CsFileServerIP = str_Address;
            }
            catch (Exception e)
            {

                // Any exception from creating the client or from the lookup ends the method with
                // false and this fixed message. The exception itself is discarded.
                strErrMsg = "读取陈述材料扫描件上报服务器地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                pnmdip.Dispose();
                pnmdip = null;
            }

            // The check reads the cached value after the lookup. When the name server returned
            // null, it is the earlier cached value that gets tested.
            if (m_UserInfo.CsFileServerIP.Trim() == "")
            {
                strErrMsg = "陈述材料扫描件上报服务器地址不存在！";
                return false;
            }
            else//获取到的扫描件服务地址保存起来
            {
                BelralinCommand command1 = null;
                // The update has no where clause, so it rewrites CsFileServiceUrl in every tbFtp
                // row. If the connection cannot be opened, nothing is stored, but the method still
                // returns true.
                if (m_UserInfo.InitConnection(out strErrMsg))
                {
                    try
                    {
                        command1 = m_UserInfo.CreateCommand();
                        command1.CommandText = string.Format("update tbFtp set CsFileServiceUrl='{0}'", SqlText(str_Address));
                        // An exception from this update is swallowed, and the lookup is still
                        // reported as successful.
                        command1.ExecuteNonQuery();
                    }
                    catch (Exception err)
                    {
                    }
                    finally
                    {
                        if (command1 != null) command1.Dispose();
                        command1 = null;
                        m_UserInfo.CloseConnection();
                    }

                }
            }
            return true;

        }

        /// <summary>
        /// 保存所有陈述材料
        /// </summary>
        /// <param name="dss">数据集</param>
        /// <param name="showType">类型</param>
        /// <param name="strErrMsg">返回错误信息</param>
        public bool SaveAll(DataSet dss, int showType, ref string strErrMsg)
        {
            BelralinTransaction tran = null;
            BelralinCommand command = null;
            BelralinDataAdapter dataAdapter = null;

            // The connection must open before any work starts. If it fails, the method returns
            // false with the message InitConnection set.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            DataSet ds = new DataSet();
            // The list pieces below each start with a comma, which Substring(1) removes before
            // use. For columns Guid and Name, the second list becomes "Guid,Name", the third
            // "@Guid,@Name" and the fourth "Guid=@Guid,Name=@Name".
            string m_CmdTextFirst = "";
            string m_CmdTextSecond = "";
            string m_CmdTextThird = "";
            string m_CmdTextFour = "";

            try
            {

                command = m_UserInfo.CreateCommand();

                // Every statement in this method runs on this one command inside this transaction.
                // That is what lets Commit or Rollback cover the header, detail and attachment
                // writes together.
                tran = m_UserInfo.BeginTransaction();
                command.Transaction = tran;

                if (dataAdapter == null)
                {
                    dataAdapter = m_UserInfo.CreateDataAdapter(command);

                }

                string m_CmdText;

                // The 1<>1 condition returns no rows, only the schema. It gives the set of columns
                // the database table really has.
                m_CmdText = "select * from PublicityResult where 1<>1";
                DataTable columns = new DataTable();
                columns = executeForTable(m_CmdText, out strErrMsg);
                DataRow dr;

                // Only the first header row is saved. An empty table throws here, and the
                // transaction is rolled back.
                dr = dss.Tables["PublicityResult"].Rows[0];

                for (int iPara = 0; iPara < dss.Tables["PublicityResult"].Columns.Count; iPara++)
                {
                    DataColumn drc = dss.Tables["PublicityResult"].Columns[iPara];

                    // Columns that exist in the DataSet but not in the database table, such as the
                    // FullCorpCode column added by GetCsclDataSet, get neither SQL text nor a
                    // parameter.
                    if (!columns.Columns.Contains(drc.ColumnName))
                    {
                        continue;
                    }
                    m_CmdTextSecond += string.Format(",{0}", drc.ColumnName);
                    m_CmdTextThird += string.Format(",@{0}", drc.ColumnName);
                    m_CmdTextFour += string.Format(",{0}=@{0}", drc.ColumnName);

                    // Whatever value the row holds is ignored. A new code of the form "FS-" plus
                    // an upper-case GUID is written on both insert and update, so each save
                    // produces a fresh code.
                    if (drc.ColumnName.ToLower() == "publicityresultcode")              //如果为行政许可编号,则自动生成补级行政许可编号
                    {
                        command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, "FS-" + System.Guid.NewGuid().ToString().ToUpper(), -1));
                        continue;
                    }
                    // DBNull converts to an empty string, so both null and empty values are
                    // written as DBNull.
                    if (dr[drc.ColumnName].ToString() == "")
                    {
                        command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, System.DBNull.Value, -1));//如果为空,则赋值为空
                    }
                    else
                    {
                        // A case-insensitive name match on "date" or "time", such as CreateTime or
                        // UpdateDate, passes the raw value with type code 2. Every other column is
                        // passed as a string with -1.
                        if (drc.ColumnName.ToLower().Contains("date") || drc.ColumnName.ToLower().Contains("time"))
                            command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, dr[drc.ColumnName], 2));//DATE
                        else
                            command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, dr[drc.ColumnName].ToString(), -1));//每个值赋值为对应的guid
                    }
                }

                // A showType of 1 inserts. Any other value updates the row whose guid matches the
                // first row of Tables[0], which is PublicityResult in the DataSet that
                // GetCsclDataSet builds.
                if (showType == 1)
                {
                    m_CmdText = "insert into PublicityResult({0})values({1})";
                    // If no column survived the schema check, the list is empty, Substring(1)
                    // throws, and the whole save rolls back.
                    m_CmdTextSecond = m_CmdTextSecond.Substring(1);
                    m_CmdTextThird = m_CmdTextThird.Substring(1);
                    m_CmdText = string.Format(m_CmdText, m_CmdTextSecond, m_CmdTextThird);
                }
                else
                {
                    m_CmdText = "update PublicityResult set {0} where guid='{1}'";

                    m_CmdTextFour = m_CmdTextFour.Substring(1);
                    m_CmdText = string.Format(m_CmdText, m_CmdTextFour, SqlText(dss.Tables[0].Rows[0]["guid"]));
                }

                command.CommandText = m_CmdText;
                command.ExecuteNonQuery();
                // Parameters and list pieces are reset so the statements that follow start empty.
                command.Parameters.Clear();
                m_CmdText = "";
                m_CmdTextSecond = "";
                m_CmdTextThird = "";
                m_CmdTextFour = "";

                // Detail rows are replaced as a whole: every stored row for this header guid is
                // deleted, then each row in the DataSet is inserted again.
                m_CmdText = string.Format("delete from PublicityResults where PublicGuid='{0}'", SqlText(dss.Tables["PublicityResult"].Rows[0]["Guid"]));
                command.CommandText = m_CmdText;
                command.ExecuteNonQuery();

                // Unlike the header, every detail column is written. There is no schema check and
                // no code generation. Two detail rows give two insert statements.
                for (int i = 0; i < dss.Tables["PublicityResults"].Rows.Count; i++)
                {
                    DataRow dr2 = dss.Tables["PublicityResults"].Rows[i];
                    for (int iPara = 0; iPara < dss.Tables["PublicityResults"].Columns.Count; iPara++)
                    {
                        DataColumn drc = dss.Tables["PublicityResults"].Columns[iPara];

                        m_CmdTextSecond += string.Format(",{0}", drc.ColumnName);
                        m_CmdTextThird += string.Format(",@{0}", drc.ColumnName);
                        if (dr2[drc.ColumnName].ToString() == "")//如果为空,则赋值为空
                        {
                            command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, System.DBNull.Value, -1));
                        }
                        else
                        {
                            if (drc.ColumnName.ToLower().Contains("date") || drc.ColumnName.ToLower().Contains("time"))
                                command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, dr2[drc.ColumnName], 2));//DATE
                            else
                                command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, dr2[drc.ColumnName].ToString(), -1));//每个值赋值为对应的guid
                        }
                    }

                    m_CmdText = "insert into PublicityResults({0})values({1})";

                    m_CmdTextSecond = m_CmdTextSecond.Substring(1);
                    m_CmdTextThird = m_CmdTextThird.Substring(1);

                    m_CmdText = string.Format(m_CmdText, m_CmdTextSecond, m_CmdTextThird);

                    command.CommandText = m_CmdText;
                    command.ExecuteNonQuery();
                    // The parameter names repeat for each row, so they must be cleared before the
                    // next row adds them again.
                    command.Parameters.Clear();
                    m_CmdText = "";
                    m_CmdTextSecond = "";
                    m_CmdTextThird = "";
                    m_CmdTextFour = "";

                }
                //保存附件记录
                m_CmdText = string.Format("delete from AttachmentFile where PublicGuid='{0}'", SqlText(dss.Tables[0].Rows[0]["Guid"]));
                // Attachments follow the same delete-then-insert pattern, keyed on the Guid of the
                // first row of Tables[0].
                command.CommandText = m_CmdText;
                command.ExecuteNonQuery();

                // This loop matches the detail loop: all columns, and the same null and date/time
                // rules for parameters.
                for (int i = 0; i < dss.Tables["AttachmentFile"].Rows.Count; i++)
                {
                    DataRow dr2 = dss.Tables["AttachmentFile"].Rows[i];
                    for (int iPara = 0; iPara < dss.Tables["AttachmentFile"].Columns.Count; iPara++)
                    {
                        DataColumn drc = dss.Tables["AttachmentFile"].Columns[iPara];

                        m_CmdTextSecond += string.Format(",{0}", drc.ColumnName);
                        m_CmdTextThird += string.Format(",@{0}", drc.ColumnName);
                        if (dr2[drc.ColumnName].ToString() == "")//如果为空,则赋值为空
                        {
                            command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, System.DBNull.Value, -1));
                        }
                        else
                        {
                            if (drc.ColumnName.ToLower().Contains("date") || drc.ColumnName.ToLower().Contains("time"))
                                command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, dr2[drc.ColumnName], 2));//DATE
                            else
                                command.Parameters.Add(m_UserInfo.CreateParamter("@" + drc.ColumnName, dr2[drc.ColumnName].ToString(), -1));//每个值赋值为对应的guid
                        }
                    }

                    m_CmdText = "insert into AttachmentFile({0})values({1})";

                    m_CmdTextSecond = m_CmdTextSecond.Substring(1);
                    m_CmdTextThird = m_CmdTextThird.Substring(1);

                    m_CmdText = string.Format(m_CmdText, m_CmdTextSecond, m_CmdTextThird);

                    command.CommandText = m_CmdText;
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                    m_CmdText = "";
                    m_CmdTextSecond = "";
                    m_CmdTextThird = "";
                    m_CmdTextFour = "";

                }
                // The commit runs only after the header, details and attachments have all been
                // written. Any exception before it rolls back all three and returns false with the
                // message.
                tran.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                tran.Rollback();
                return false;
            }
            finally
            {
                // Runs on every path: objects are disposed and the connection is closed even after
                // a rollback.
                if (ds != null) ds.Dispose();
                if (dataAdapter != null) dataAdapter.Dispose();
                if (tran != null) tran.Dispose();
                if (command != null) command.Dispose();
                m_UserInfo.CloseConnection();
                command = null;
                tran = null;

            }
        }


        /// <summary>
        /// 加载陈述材料列表
        /// </summary>
        /// <param name="strErrMsg">返回错误信息</param>
        public DataTable getMainList(ref string strErrMsg)
        {

            string strSql;

            try
            {
                // Reads every header row, with no filter or ordering.
                strSql = "select * from PublicityResult";
                // executeForTable catches its own errors and returns null with a message, so the
                // catch below only sees other failures.
                return executeForTable(strSql, out strErrMsg);
            }
            catch (System.Exception err)
            {
                strErrMsg = err.Message;
            }
            return null;
        }
        /// <summary>
        /// 删除陈述信息
        /// </summary>
        /// <param name="guid">唯一标志</param>
        /// <param name="strErrMsg">返回错误信息</param>
        public void DelCsInfo(string guid, string filePath, ref string strErrMsg)
        {
            // filePath is the folder holding attachment files. Each file is named by its
            // attachment row's guid.
            String ZZfilePath = filePath;
            BelralinCommand command = null;
            BelralinDataAdapter dataAdapter = null;
            BelralinTransaction tran = null;

            try
            {
                // If the connection cannot be opened, the method returns with only the message
                // set, and nothing is deleted.
                if (!m_UserInfo.InitConnection(out strErrMsg)) return;

                command = m_UserInfo.CreateCommand();

                tran = m_UserInfo.BeginTransaction();
                command.Transaction = tran;


                // Deletion order is header, then details, then reading the attachment rows to find
                // their files, then removing the files and the attachment rows, then the commit.
                string m_CmdText = string.Format("delete from PublicityResult where guid='{0}'", SqlText(guid));
                command.CommandText = m_CmdText;
                command.ExecuteNonQuery();

                m_CmdText = string.Format("delete from PublicityResults where PublicGuid='{0}'", SqlText(guid));
                command.CommandText = m_CmdText;
                command.ExecuteNonQuery();

                DataTable dtAttachmentFile = executeForTable(string.Format("select * from AttachmentFile where PublicGuid='{0}'", SqlText(guid)), out strErrMsg);
                foreach (DataRow drFile in dtAttachmentFile.Rows)
                {
                    // Files are looked up by guid, with no extension, inside filePath, and missing
                    // files are skipped. Deleting files is not part of the transaction, so a
                    // rollback restores rows but not files.
                    if (File.Exists(Path.Combine(ZZfilePath, drFile["guid"].ToString())))
                        File.Delete(Path.Combine(ZZfilePath, drFile["guid"].ToString()));
                }

                m_CmdText = string.Format("delete from AttachmentFile where PublicGuid='{0}'", SqlText(guid));
                command.CommandText = m_CmdText;
                command.ExecuteNonQuery();


                // Once the commit succeeds, strErrMsg holds whatever the last executeForTable call
                // set, normally an empty string.
                tran.Commit();

            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                tran.Rollback();
            }
            finally
            {
                if (dataAdapter != null) dataAdapter.Dispose();
                if (tran != null) tran.Dispose();
                if (command != null) command.Dispose();
                m_UserInfo.CloseConnection();
                command = null;
                tran = null;
            }
        }

        /// <summary>
        /// 读取附件存放地址
        /// </summary>
        /// <param name="StartupPath">文件启动位置</param>
        /// <returns></returns>
        public string ReadAttachPath(string StartupPath)
        {
            // The configuration is read from AttachConfig2.xml in the startup folder. If the file
            // is absent, the method returns an empty string.
            if (File.Exists(StartupPath + "\\AttachConfig2.xml"))
            {
                DataSet AttachDataSet = new DataSet();
                AttachDataSet.ReadXml(StartupPath + "\\AttachConfig2.xml");
                // Returns AttachPath from the first row of the first table. A file without that
                // table, row or column throws here, and the exception is not caught in this
                // method.
                return AttachDataSet.Tables[0].Rows[0]["AttachPath"].ToString();


            }

            else
            {
                return "";
            }
        }

        /// <summary>
        /// 修改陈述材料的上报状态
        /// </summary>
        /// <param name="applystyle">所属建筑业统计</param>
        /// <param name="strGuid">guid</param>
        /// <param name="strErrMsg">异常错误信息</param>
        /// <returns></returns>
        public bool UpdatePublicStatus(ApplyStyle applystyle, string strGuid, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand command = null;

            BelralinTransaction tran = null;

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            try
            {

                tran = m_UserInfo.BeginTransaction();
                command = m_UserInfo.CreateCommand();
                command.Transaction = tran;

                // BuJi marks the row in PublicityResult and ShengJi marks the row in
                // PublicityResult_SJ. Each matches on Guid.
                if (applystyle == ApplyStyle.BuJi) //补送单位
                {
                    command.CommandText = string.Format("update PublicityResult  set IsUpload=1 where Guid='{0}'", SqlText(strGuid));
                }
                else if (applystyle == ApplyStyle.ShengJi) //升级单位
                {
                    command.CommandText = string.Format("update PublicityResult_SJ  set IsUpload=1 where Guid='{0}'", SqlText(strGuid));
                }
                // Sets IsUpload to 1. If no row matches the guid, the update changes nothing, and
                // the method still commits and returns true.
                command.ExecuteNonQuery();
                tran.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                if (tran != null)
                    tran.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
                tran = null;

                if (command != null) command.Dispose();
                command = null;

                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 获取打印数据
        /// <param name="dsDic">陈实材料数据集</param>
        /// <param name="guid">唯一标识符</param>
        /// <param name="isSend">是否已上报</param>
        /// <param name="strErrMsg">异常错误信息</param>
        /// </summary>
        public DataSet getPrintData(DataSet dsDic, string guid, out bool isSend, out string strErrMsg)
        {
            isSend = false;
            // Takes the code and enterprise name from the header row.
            string strSql = "select PublicityResultCode,EnterpriseName from PublicityResult where Guid='" + SqlText(guid) + "'";
            DataTable ErrObjResult = executeForTable(strSql, out strErrMsg);
            // The aliases give the detail columns the names Reason, ItemValue and SqContentCode,
            // which the merge below relies on.
            string strSql2 = "select ResultDetail as Reason,ItemValue,ContentName as SqContentCode from PublicityResults where PublicGuid='" + SqlText(guid) + "'";
            DataTable PublicityResults = executeForTable(strSql2, out strErrMsg);
            // Clone copies only the schema. A single row is then built that merges every detail
            // row.
            DataTable dt = PublicityResults.Clone();
            DataRow dr = dt.NewRow();
            if (PublicityResults.Rows.Count > 0)
            {
                foreach (DataRow row in PublicityResults.Rows)
                {
                    // Each field starts as DBNull, which concatenates as an empty string. Two
                    // details with reasons "A" and "B" give "A\r\nB\r\n".
                    dr["Reason"] += row["Reason"] + "\r\n";
                    dr["ItemValue"] += row["ItemValue"] + "\r\n";
                    dr["SqContentCode"] += row["SqContentCode"] + "\r\n";

                }
            }

            // The merged row is added even when there are no details, so the print table always
            // has exactly one row.
            dt.Rows.Add(dr);
            ErrObjResult.TableName = "PublicityResult";
            dt.TableName = "PublicityResults";
            DataSet ds = new DataSet();
            // The header and merged detail tables go into a new DataSet under the names
            // PublicityResult and PublicityResults.
            ds.Tables.Add(ErrObjResult);
            ds.Tables.Add(dt);

            // isSend becomes true when the first header row has a non-empty PublicityResultCode.
            if (ErrObjResult != null)
                if (ErrObjResult.Rows[0]["PublicityResultCode"].ToString() != "")
                    isSend = true;
            return ds;
        }

        /// <summary>
        /// 返回任何查询数据
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns></returns>
        private object executeScalar(string strSql, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand command = null;
            // If the connection cannot be opened, the method returns null before any command is
            // created. Otherwise it returns the first column of the first row, or null on error
            // with the message set.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            command = m_UserInfo.CreateCommand();

            try
            {
                command.CommandText = strSql;

                return command.ExecuteScalar();
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
            }
            finally
            {
                if (command != null) command.Dispose();
                m_UserInfo.CloseConnection();
                command = null;
            }
            return null;
        }

        /// <summary>
        /// 返回dataTable
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns></returns>
        private DataTable executeForTable(string strSql, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand command = null;
            BelralinDataAdapter dataAdapter = null;
            // Opens its own connection and closes it in finally, so each call is self-contained.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

            command = m_UserInfo.CreateCommand();
            if (dataAdapter == null)
            {
                // A new adapter is created from a new command on every call.
                dataAdapter = m_UserInfo.CreateDataAdapter(command);
            }
            try
            {
                command.CommandText = strSql;

                DataTable dataTable = new DataTable();

                // On any exception the method returns null and sets strErrMsg. On success
                // strErrMsg stays empty.
                m_UserInfo.DataAdapterFill(dataAdapter, dataTable);

                return dataTable;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
            }
            finally
            {
                if (dataAdapter != null) dataAdapter.Dispose();
                if (command != null) command.Dispose();
                m_UserInfo.CloseConnection();
                command = null;
            }
            return null;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">值</param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Convert.ToString turns null and DBNull into an empty string, then each single quote
            // is doubled. For example, a'b becomes a''b.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 获得升级陈述材料
        /// </summary>
        /// <param name="strErrMsg">返回错误信息</param>
        public DataTable GetSJCSInfo(ref string strErrMsg)
        {
            string strSql;
            DataTable dataTable = new DataTable();
            try
            {
                // Reads every upgrade header row, newest CreateTime first.
                strSql = "SELECT * FROM PublicityResult_SJ ORDER BY CreateTime DESC";
                dataTable = executeForTable(strSql, out strErrMsg);
                return dataTable;
            }
            catch (System.Exception err)
            {
                strErrMsg = err.Message;
            }
            return null;
        }

        /// <summary>
        /// 获得升级陈述材料
        /// </summary>
        /// <param name="mainGuid">ShenBao_JZSGQY_Main中的唯一标识符</param>
        /// <param name="strErrMsg">返回错误信息</param>
        public DataSet GetSJCsclDataSet(string mainGuid, out string strErrMsg)
        {
            DataSet resultDataSet = null;
            BelralinCommand command = null;
            BelralinDataAdapter dataAdapter = null;

            strErrMsg = "";


            // Both queries select by the upgrade header's GUID. Attachments are joined to their
            // header through PublicGuid.
            string strMainSql = "SELECT * FROM PublicityResult_SJ WHERE GUID='{0}'";
            string strAttachmentFileSql = "SELECT AttachmentFile_SJ.* FROM AttachmentFile_SJ left join PublicityResult_SJ on PublicityResult_SJ.GUID=AttachmentFile_SJ.PublicGuid WHERE PublicityResult_SJ.GUID='{0}'";

            try
            {
                resultDataSet = new DataSet();
                command = m_UserInfo.CreateCommand();

                command.CommandText = string.Format(strMainSql, SqlText(mainGuid));
                dataAdapter = m_UserInfo.CreateDataAdapter(command);
                // Loads into the table names PublicityResult and AttachmentFile, the same names
                // GetCsclDataSet uses and SaveApplyItemInfo reads, but with no detail table.
                m_UserInfo.DataAdapterFill(dataAdapter, resultDataSet, "PublicityResult");

                command.CommandText = string.Format(strAttachmentFileSql, SqlText(mainGuid));
                m_UserInfo.DataAdapterFill(dataAdapter, resultDataSet, "AttachmentFile");

                return resultDataSet;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (resultDataSet != null) resultDataSet.Dispose();
                if (command != null) command.Dispose();
                command = null;
                resultDataSet = null;
                m_UserInfo.CloseDbDataAdapter(dataAdapter);
                m_UserInfo.CloseConnection();
                dataAdapter = null;
            }
        }

        /// <summary>
        /// 保存陈述材料升级信息
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="ShowType">类型</param>
        /// <param name="OldPublicGuid">原陈述材料guid</param>
        /// <param name="strErrMsg">返回错误信息</param>
        public bool SaveApplyItemInfo(DataSet ds, int ShowType, string OldPublicGuid, ref string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction tran = null;
            BelralinCommand command = null;

            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

                tran = m_UserInfo.BeginTransaction();
                command = m_UserInfo.CreateCommand();
                command.Transaction = tran;

                // One timestamp in the "yyyy-MM-dd HH:mm:ss" format is taken once and written as
                // CreateTime on the header and on every attachment.
                string strTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // A ShowType of 2 first deletes the old header and its attachments by
                // OldPublicGuid. Any other value only inserts.
                if (ShowType == 2)//如果是修改
                {

                    string firtSql = string.Format("DELETE FROM PublicityResult_SJ WHERE GUID='{0}'", SqlText(OldPublicGuid));
                    command.CommandText = firtSql;
                    command.ExecuteNonQuery();

                    string thirdSql = string.Format("DELETE FROM AttachmentFile_SJ WHERE PublicGuid='{0}'", SqlText(OldPublicGuid));
                    command.CommandText = thirdSql;
                    command.ExecuteNonQuery();
                }

                // Values are spliced into the text as quoted literals that pass through SqlText,
                // not passed as parameters. The fourteen columns match the fourteen placeholders
                // in order.
                string strSql = @"INSERT INTO PublicityResult_SJ(GUID,EnterpriseName,BarCode,TradeBoundName,SpecQuality,
                                                                                 TitleLevel,TitleLevelName,ATypeNum,ATypeName,PublicityResultCode,
                                                                                 TradeTypeName,AptitudeKindNum,AptitudeKindName,CreateTime)
                                                                          VALUES('{0}','{1}','{2}','{3}','{4}',
                                                                                 '{5}','{6}','{7}','{8}','{9}',
                                                                                 '{10}','{11}','{12}','{13}')";
                DataRow dr = ds.Tables["PublicityResult"].Rows[0];
                // The new upgrade header's GUID is taken from the row's PublicGuid column, not
                // from its Guid column.
                string strGuid = dr["PublicGuid"].ToString();
                string firstSql = string.Format(strSql, SqlText(strGuid), SqlText(dr["EnterpriseName"]), SqlText(dr["BarCode"])
                                                             , SqlText(dr["TradeBoundName"]), SqlText(dr["SpecQuality"]), SqlText(dr["TitleLevel"])
                                                             , SqlText(dr["TitleLevelName"]), SqlText(dr["ATypeNum"]), SqlText(dr["ATypeName"])
                                                             , SqlText(dr["PublicityResultCode"]), SqlText(dr["TradeTypeName"]), SqlText(dr["AptitudeKindNum"])
                                                             , SqlText(dr["AptitudeKindName"]), strTime);
                command.CommandText = firstSql;
                command.ExecuteNonQuery();

                // Only attachment rows whose PublicGuid equals that value are inserted. The Select
                // filter uses the same quote doubling. For example, PublicGuid X selects the rows
                // with PublicGuid 'X'.
                DataRow[] drs = ds.Tables["AttachmentFile"].Select(string.Format("PublicGuid='{0}'", SqlText(strGuid)));
                foreach (DataRow drSub in drs)
                {
                    string strAttachmentFileSql = @"INSERT INTO AttachmentFile_SJ(GUID,PublicGuid,FileName,Section,Category,
                                                                                      EntityName,ExtensionInfo,Extension,FileSize,FileSizeShow,
                                                                                      Description,CreateTime)
                                                                               VALUES('{0}','{1}','{2}','{3}','{4}',
                                                                                      '{5}','{6}','{7}','{8}','{9}',
                                                                                      '{10}','{11}')";

                    string _firstSql = string.Format(strAttachmentFileSql, SqlText(drSub["Guid"]), SqlText(drSub["PublicGuid"]), SqlText(drSub["FileName"])
                                                                        , SqlText(drSub["Section"]), SqlText(drSub["Category"]), SqlText(drSub["EntityName"])
                                                                        , SqlText(drSub["ExtensionInfo"]), SqlText(drSub["Extension"]), SqlText(drSub["FileSize"])
                                                                        , SqlText(drSub["FileSizeShow"]), SqlText(drSub["Description"]), strTime);
                    command.CommandText = _firstSql;
                    command.ExecuteNonQuery();
                }

                // The commit covers the optional deletes, the header insert and all attachment
                // inserts. The true result is returned after the finally block has closed the
                // connection.
                tran.Commit();
            }
            catch (System.Exception ex)
            {

                // tran is null if the failure came before BeginTransaction, so the rollback is
                // guarded.
                if (tran != null)
                    tran.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (command != null) command.Dispose();
                command = null;
                if (tran != null) tran.Dispose();
                tran = null;
                m_UserInfo.CloseConnection();
            }

            return true;
        }

        /// <summary>
        /// 删除陈述信息升级信息
        /// </summary>
        /// <param name="Guid">guid</param>
        /// <param name="filePath">文件地址</param>
        /// <param name="strErrMsg">返回错误信息</param>
        public void DelSJCsInfo(string Guid, string filePath, ref string strErrMsg)
        {

            BelralinCommand command = null;
            BelralinDataAdapter dataAdapter = null;
            BelralinTransaction tran = null;

            try
            {

                // If the connection cannot be opened, the method returns with only the message
                // set.
                if (!m_UserInfo.InitConnection(out strErrMsg)) return;

                command = m_UserInfo.CreateCommand();

                tran = m_UserInfo.BeginTransaction();
                command.Transaction = tran;

                // The header row is deleted first, then the attachment rows are read so their
                // files can be found on disk.
                string _firstSql = string.Format("delete from PublicityResult_SJ where Guid='{0}'", SqlText(Guid));
                command.CommandText = _firstSql;
                command.ExecuteNonQuery();

                DataTable _dtAttachmentFile = executeForTable(string.Format("select * from AttachmentFile_SJ where PublicGuid='{0}'", SqlText(Guid)), out strErrMsg);
                foreach (DataRow drFile in _dtAttachmentFile.Rows)
                {
                    // Files are named by the attachment Guid inside filePath, and missing ones are
                    // skipped. As in DelCsInfo, file deletion is not undone by a rollback.
                    if (File.Exists(Path.Combine(filePath, drFile["Guid"].ToString())))
                        File.Delete(Path.Combine(filePath, drFile["Guid"].ToString()));
                }

                string _secondSql = string.Format("delete from AttachmentFile_SJ where PublicGuid='{0}'", SqlText(Guid));
                command.CommandText = _secondSql;
                command.ExecuteNonQuery();

                // Commits the header and attachment-row deletes together.
                tran.Commit();

            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                tran.Rollback();
            }
            finally
            {
                if (dataAdapter != null) dataAdapter.Dispose();
                if (tran != null) tran.Dispose();
                if (command != null) command.Dispose();
                m_UserInfo.CloseConnection();
                command = null;
                tran = null;
            }
        }

        /// <summary>
        /// 获取打印数据
        /// <param name="dsDic">陈实材料数据集</param>
        /// <param name="guid">唯一标识符</param>
        /// <param name="isSend">是否已上报</param>
        /// <param name="strErrMsg">异常错误信息</param>
        /// </summary>
        public DataSet getJSPrintData(DataSet dsDic, string guid, out bool isSend, out string strErrMsg)
        {
            isSend = false;
            // Reads only the upgrade header's code and name. There is no detail table for
            // upgrades.
            string strSql = string.Format(@"SELECT PublicityResultCode,EnterpriseName FROM PublicityResult_SJ WHERE Guid='{0}'", SqlText(guid));
            DataTable ErrObjResult = executeForTable(strSql, out strErrMsg);

            // isSend becomes true when the first row's PublicityResultCode has any characters.
            if (ErrObjResult != null)
                if (ErrObjResult.Rows[0]["PublicityResultCode"].ToString().Length > 0)
                    isSend = true;
            // The table is renamed PublicityResult so that the DataSet has the same table name as
            // the one getPrintData returns.
            ErrObjResult.TableName = "PublicityResult";

            DataSet dsJS = new DataSet();
            dsJS.Tables.Add(ErrObjResult);

            return dsJS;
        }

        /// <summary>
        /// Backing field for CreateInstance. It starts as null and holds the single shared instance
        /// once it has been created.
        /// </summary>
        private static CsclManagerClass tempCsclManagerClass = null;

        /// <summary>
        /// 申请类型
        /// </summary>
        public enum ApplyStyle
        {
            /// <summary>
            /// 补级
            /// </summary>
            BuJi = 0,
            /// <summary>
            /// 升级
            /// </summary>
            ShengJi = 1,
        }
    }
}
