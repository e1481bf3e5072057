/*
 * Keeps one shared object that manages personnel declarations for technical staff and registered
 * engineers in a local database, and sends packed declaration data to a remote web service. Every
 * database method follows the same pattern: open the connection through the UserInfo instance,
 * build commands and adapters from it, run its SQL, and close the connection in finally. Failures
 * come back as a false or null result plus an out error string, not as exceptions. The server
 * address comes from a local XML file in InitMIService, or from a name service through
 * GetServerUrl, which writes it back to that file; GetQmsdClientService then builds the
 * web-service client from it. Upload flows read local rows, pack them with CompressionDataSet,
 * send them through the client, and then mark the local rows as uploaded.
 */
using System;
using System.Xml;
using System.Data;
using System.Data.OleDb;

using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Epdm.OperationLogic.BelralinService;

namespace Epdm.OperationLogic
{
    //人员数据
    /// <summary>
    /// OutProRecordManagerClass的说明。
    /// </summary>
    public	class OutProRecordManagerClass_HeNan
    {
        /// <summary>
        /// Holds the single shared instance. It stays null until the first CreateInstance call, and
        /// every later call returns this same object.
        /// </summary>
        private static OutProRecordManagerClass_HeNan m_OutProRecordManagerClass_HeNan = null;							//私有静态变量
        /// <summary>
        /// Set once in the constructor. Every method gets its connection, commands, adapters,
        /// parameters, proxy settings and corporation code from this object, and opens and closes
        /// the connection through it.
        /// </summary>
        private UserInfo m_UserInfo = null;                         //当前用户信息
        private DataSet didscds = null;
        /// <summary>
        /// Base address of the web server, always ending in "/" once it is not empty. InitMIService
        /// clears and refills it, and GetServerUrl overwrites it; GetQmsdClientService reads it to
        /// build the service URL.
        /// </summary>
        private string m_strQmsdServerIP = "";                       //Web服务器IP

        /// <summary>
        /// Holds the full-width digit characters zero to nine in order, so index n gives the
        /// full-width form of digit n; for example, index 3 gives the full-width three.
        /// </summary>
        public static string[] SBCCaseStrList = new string[] { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };


        /// <summary>
        /// 构造函数
        /// </summary>
        public OutProRecordManagerClass_HeNan()
        {
            // Takes the shared UserInfo instance, so this object and any other users of
            // UserInfo.CreateInstance work against the same connection and settings.
            m_UserInfo = UserInfo.CreateInstance();

        }

        /// <summary>
        /// 创建类的唯一实例
        /// </summary>
        /// <returns></returns>
        public static OutProRecordManagerClass_HeNan CreateInstance()
        {
            // The first call builds the instance and later calls reuse it. Because of this,
            // m_strQmsdServerIP and m_UserInfo are shared by every caller in the process.
            if (m_OutProRecordManagerClass_HeNan == null)
                m_OutProRecordManagerClass_HeNan = new OutProRecordManagerClass_HeNan();
            return m_OutProRecordManagerClass_HeNan;

        }

        /// <summary>
        /// 当前用户信息
        /// </summary>
        public UserInfo CurrentUserInfo
        {
            get
            {
                return m_UserInfo;
            }
        }


        /// <summary>
        /// Returns the didscds field as it stands. The dictionary tables loaded by
        /// ReadHNUserDicInfo are stored in m_UserInfo.DidscDS, not in this field.
        /// </summary>
        public DataSet DidscDS
        {
            get
            {
                return didscds;
            }
        }

        /// <summary>
        /// 获取按布置传输服务的客户端
        /// </summary>
        public void GetQmsdClientService(string strSoftProvinceNum, out HeNanCaseWebService.HeNanCaseWebService tempHeNanCaseWebService)
        {
            // Must run before the URL is built, because it resets and then fills
            // m_strQmsdServerIP, from the XML file or from the name service.
            InitMIService(strSoftProvinceNum);
            string PostServerUrl = m_strQmsdServerIP;
            tempHeNanCaseWebService = new HeNanCaseWebService.HeNanCaseWebService();
            // The address is either empty or ends in "/", so appending the page name gives the
            // full service path. An empty address leaves only the page name.
            tempHeNanCaseWebService.Url = PostServerUrl + "HeNanCaseWebService.asmx";
            // 30 × 60 × 1000 = 1,800,000 milliseconds, so each call to the web service may run for
            // up to thirty minutes before timing out.
            tempHeNanCaseWebService.Timeout = 30 * 60 * 1000; //30分钟超时
            // A proxy is set only when a proxy URL is configured; the true argument makes local
            // addresses bypass it. Credentials are attached only when a proxy user name is also
            // given.
            if (m_UserInfo.ProxyUrl != "")
            {
                tempHeNanCaseWebService.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    tempHeNanCaseWebService.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
        }

        /// <summary>
        /// Resolves the server address for one province number. It reads the XML file first and
        /// asks the name service only when the file gives nothing, so a stored address avoids any
        /// network lookup.
        /// </summary>
        private void InitMIService(string strSoftProvinceNum)
        {
            // Cleared first so that a missing file, a missing Item node or an empty node all leave
            // the field empty, which sends control to the remote lookup below.
            m_strQmsdServerIP = "";
            // The file sits in the application's startup folder, at the same path that
            // GetServerUrl later writes.
            string strFileName = Application.StartupPath + "\\HeNanCaseClient.xml";
            if (System.IO.File.Exists(strFileName))
            {
                XmlDocument m_xmldoc = new XmlDocument();
                m_xmldoc.Load(strFileName);
                // The query selects the QmsdServerIP child of the Item whose ID attribute equals
                // the province number. For "016" it reads /root/Item[@ID='016']/QmsdServerIP; any
                // other Item is ignored.
                XmlNode node = m_xmldoc.SelectSingleNode(string.Format(@"/root/Item[@ID='{0}']/QmsdServerIP", strSoftProvinceNum));

                if (node != null)
                    m_strQmsdServerIP = node.InnerText;
                // Normalises the address so later string concatenation always has a separator, for
                // example turning "host/app" into "host/app/".
                if (m_strQmsdServerIP != "" && !m_strQmsdServerIP.EndsWith("/"))
                    m_strQmsdServerIP += "/";
                m_xmldoc = null;
            }
            //设置中没有相应的值
            string strErrMsg = "";
            // Passes IsReGet as true so GetServerUrl skips its cached-address shortcut. The error
            // text is dropped here, so a failed lookup shows up only as an empty address.
            if (m_strQmsdServerIP == "")
                GetServerUrl(strSoftProvinceNum, true, out strErrMsg);
        }

        /// <summary>
        /// Returns true when a usable address is set. With IsReGet false and an address already
        /// cached, it returns at once. Otherwise it checks the registration code, asks the name
        /// service, normalises the answer and saves it to the XML file for the province.
        /// </summary>
        public bool GetServerUrl(string strSoftProvinceNum, bool IsReGet, out string strErrMsg)
        {
            strErrMsg = "";
            if (!IsReGet && m_strQmsdServerIP != "")
                return true;
            // An empty corporation code, "000001" and "999999" are all treated as unregistered,
            // and the method stops before any network call.
            if (m_UserInfo.FullCorpCode == "" || m_UserInfo.FullCorpCode == "000001" || m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            // A code of one character, such as "5", passes the check above but is rejected here.
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            // An empty province number falls back to "016", and that value is also used for the
            // saved XML Item.
            if (strSoftProvinceNum == "")
                strSoftProvinceNum = "016";
            NameServer wService = null;
            try
            {
                wService = new NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    wService.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        wService.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                // The name service is called with the fixed arguments 2524 and "0" plus the
                // province number. Its answer replaces the cached address, even when that answer
                // is empty.
                m_strQmsdServerIP = wService.getConfigUrl(2524, "0", strSoftProvinceNum);
            }
            catch (Exception ep)
            {
                // The exception message is appended to the user-facing text. The cached address
                // keeps whatever it held before the call.
                strErrMsg = "读取服务器地址失败，请稍候再试！" + ep.Message;
                return false;
            }
            finally
            {
                // Runs on every path, including the early returns from the catch block, so the
                // name-service proxy is always disposed.
                if (wService != null)
                    wService.Dispose();
                wService = null;
            }
            // An empty answer counts as failure, and the XML file is not written in that case.
            if (m_strQmsdServerIP == "")
            {
                strErrMsg = "河南资质行业管理服务器地址不存在！";
                return false;
            }
            if (m_strQmsdServerIP != "" && !m_strQmsdServerIP.EndsWith("/"))
                m_strQmsdServerIP += "/";
            // Template for a one-item document: {0} is the province number and {1} is the address.
            // It is used when the file does not exist or cannot be loaded and edited.
            string strXml = @"<?xml version=""1.0"" encoding=""gb2312"" ?> <root>  <Item ID=""{0}"">   <QmsdServerIP>{1}</QmsdServerIP> </Item></root> ";
            XmlDocument m_xmldoc = new XmlDocument();
            if (File.Exists(Application.StartupPath + "\\HeNanCaseClient.xml"))
            {
                try
                {
                    // Any error while loading or editing, such as malformed XML, falls to the
                    // catch below. That catch replaces the whole document with the one-item
                    // template, so Items for other provinces are dropped.
                    m_xmldoc.Load(Application.StartupPath + "\\HeNanCaseClient.xml");
                    // Removes a QmsdServerIP element placed directly under the root, so that only
                    // per-Item entries remain in the saved file.
                    if (m_xmldoc.DocumentElement["QmsdServerIP"] != null)
                        m_xmldoc.DocumentElement.RemoveChild(m_xmldoc.DocumentElement["QmsdServerIP"]);
                    // Looks up the Item for this province. Either a new Item is appended or the
                    // existing one is updated in place, so each province keeps at most one entry
                    // written by this method.
                    XmlNode curNode = m_xmldoc.SelectSingleNode(string.Format(@"/root/Item[@ID='{0}']", strSoftProvinceNum));
                    if (curNode == null)
                    {
                        // No Item matches: a new Item is built with the ID attribute and a
                        // QmsdServerIP child, then appended to the root.
                        XmlElement iteme = m_xmldoc.CreateElement("Item");
                        iteme.SetAttribute("ID", strSoftProvinceNum);
                        XmlElement ele = m_xmldoc.CreateElement("QmsdServerIP");
                        ele.InnerText = m_strQmsdServerIP;
                        iteme.AppendChild(ele);
                        m_xmldoc.DocumentElement.AppendChild(iteme);
                    }
                    else
                    {
                        // Writes back the same ID value the node was matched on, so the attribute
                        // is unchanged.
                        curNode.Attributes.GetNamedItem("ID").InnerText = strSoftProvinceNum;
                        // An Item without an address child gets one created first, so the
                        // assignment below always finds an element.
                        if (curNode["QmsdServerIP"] == null)
                        {
                            XmlElement ele = m_xmldoc.CreateElement("QmsdServerIP");
                            curNode.AppendChild(ele);
                        }
                        curNode["QmsdServerIP"].InnerText = m_strQmsdServerIP;
                    }
                }
                catch (Exception) { m_xmldoc.InnerXml = string.Format(strXml, strSoftProvinceNum, m_strQmsdServerIP); }
            }
            else
            {
                m_xmldoc.InnerXml = string.Format(strXml, strSoftProvinceNum, m_strQmsdServerIP);
            }
            // Overwrites the file with whichever document was built. A later InitMIService call
            // then finds the address locally and skips the network lookup.
            m_xmldoc.Save(Application.StartupPath + "\\HeNanCaseClient.xml");
            m_xmldoc = null;
            return true;
        }

        #region 人员申报和上报

        /// <summary>
        /// 获取当前申报的人员 新聘
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable GetHNDeclareTechUser(out string strErrMsg)
        {
            // Lists the technical-staff declarations of type 1 together with display columns. It
            // returns null and an error message if the connection or the query fails.
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            // IsUpload 1 maps to one label and anything else to the other. DeclareType 1, 2 or 3
            // map to labels, while any other type gives a null name. The left join keeps
            // declarations that have no department, with a null DepartName, and IsSelected is a
            // constant 0 column for selection.
            string strSql = "select A.*,case A.IsUpload when 1 then '是' else '否' end as IsUploadName,case A.DeclareType when 1 then '新聘' when 2 then '变更' when 3 then '调离' end as DeclareTypeName,B.DepartName,0 as IsSelected from HN_DeclareTechUser A left join tbDepart B on A.DepartID=B.DepartNum where A.DeclareType=1";

            // When the connection cannot be opened, strErrMsg carries the reason from
            // InitConnection and nothing else runs.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dt = new DataTable();
                dbAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(dbAdapter, dt);
                // These five columns are added after the fill, so they are not database columns
                // and every row starts with nulls in them.
                dt.Columns.Add("CaseStatusName", typeof(string));
                dt.Columns.Add("CaseDate", typeof(DateTime));
                dt.Columns.Add("CaseAdvice", typeof(string));
                dt.Columns.Add("ProCaseDate", typeof(DateTime));
                dt.Columns.Add("ProCaseAdvice", typeof(string));
                return dt;
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return null;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dt != null)
                    dt.Dispose();
                if (dbAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;
                dt = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 删除一条申报信息
        /// </summary>
        /// <param name="strDeclareID"></param>
        /// <returns></returns>
        public bool DeleteHNTechUserDeclareInfo(string strDeclareID, out string strErrMsg)
        {
            // Deletes a declaration and its image rows together, but only when the declaration has
            // not been uploaded.
            strErrMsg = "";
            BelralinCommand dbCommand = null;
            BelralinTransaction dbTr = null;
            object objUpload = null;
            string strSql = "delete from HN_DeclareTechUser where DeclareID=@DeclareID";
            string strSqlImage = "delete from HN_DeclareUserImage where DeclareID=@DeclareID";
            string strSqlCheckUpload = @"select IsUpload from HN_DeclareTechUser where DeclareID=@DeclareID";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                // The transaction starts before the check, so the upload check and both deletes
                // run inside one transaction.
                dbTr = m_UserInfo.BeginTransaction();
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.Transaction = dbTr;
                // One @DeclareID parameter serves all three statements, because each of them uses
                // the same parameter name.
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", strDeclareID));
                dbCommand.CommandText = strSqlCheckUpload;
                objUpload = dbCommand.ExecuteScalar();
                // Only the value "1" blocks deletion. A missing row (null) or a database null lets
                // the method continue, and the deletes then remove nothing.
                if (objUpload != null && objUpload != DBNull.Value && objUpload.ToString() == "1")
                {
                    strErrMsg = "当前申报信息已经上报，不能被删除！";
                    // Returns without Commit; the finally block disposes the transaction and
                    // closes the connection.
                    return false;
                }
                dbCommand.CommandText = strSql;
                dbCommand.ExecuteNonQuery();
                // Images are deleted by DeclareID in the same transaction as the declaration row,
                // so a failure on either delete rolls back both.
                dbCommand.CommandText = strSqlImage;
                dbCommand.ExecuteNonQuery();
                dbTr.Commit();
                return true;
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                // Guards against a failure raised before BeginTransaction returned, when dbTr is
                // still null.
                if (dbTr != null)
                    dbTr.Rollback();
                return false;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dbTr != null)
                    dbTr.Dispose();
                dbTr = null;
                m_UserInfo.CloseConnection();
                dbCommand = null;
            }
        }


        /// <summary>
        /// 读取用户的信息
        /// </summary>
        /// <param name="strIDCards"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadHNUserBasicTabelData(string strIDCards, out string strErrMsg)
        {
            // Reads basic personal data, work history and achievements for a set of people into
            // one DataSet, with one table for each query.
            strErrMsg = "";
            DataSet dsTmp = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            string strSql = "select distinct t2.UserNum,t2.UserName,t3.SexName,t2.BIRTHDAY,t2.IDCARD," +
                                     "t6.EDULEVELNAME,t2.LEARNSPECIALITY,  " +
                                     " t5.TECHTITLENAME,t7.WORKSTATIONNAME,t2.SPECIALITYNAME,t2.FINISHSCHOOL,t2.GRADUATEDATE  " +
                            " from tbUserInfo            t2  " +
                            " left join tbsexdic         t3 on t2.sex           = t3.sexnum  " +
                            " left join tbTECHTITLEdic   t5 on t2.TechTitleNum  = t5.TechTitleNum  " +
                            " left join TBEDULEVELDIC    t6 on t2.EDULEVELNUM   = t6.EDULEVELNUM  " +
                            " left join tbWORKSTATIONdic t7 on t2.WORKSTATIONnum= t7.WORKSTATIONnum" +
                              "  where t2.IDCard in ({0})";
            string strSql1 = "select a.* from tbworkhistory a inner join tbUserInfo b on a.usernum=b.usernum where b.IDCard in ({0})";
            string strSql2 = "select a.* from tbworkach a inner join tbUserInfo b on a.usernum=b.usernum where b.IDCard in ({0})";
            // strIDCards is placed verbatim inside IN (...). The caller must therefore pass
            // ready-made SQL literals separated by commas, for example "'a','b'", and the same
            // list is used by all three queries.
            strSql = string.Format(strSql, strIDCards);
            strSql1 = string.Format(strSql1, strIDCards);
            strSql2 = string.Format(strSql2, strIDCards);
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = strSql;
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dsTmp = new DataSet();
                // The three fills land in tables named tbUserInfo, tbworkhistory and tbworkach.
                // The last two reach their people by joining tbUserInfo on IDCard.
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "tbUserInfo");
                dbAdapter.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "tbworkhistory");
                dbAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "tbworkach");
                return dsTmp;
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return null;
            }
            finally
            {
                if (dsTmp != null)
                    dsTmp.Dispose();
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                dsTmp = null;
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                m_UserInfo.CloseConnection();
                dbAdapter = null;
            }
        }

        /// <summary>
        /// 读取用户受理数据-没有备案人员了
        /// </summary>
        /// <param name="strIDCards"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadHNUserTotalData(string strIDCards, out string strErrMsg)
        {
            // Reads a short summary of each person, with education and title names, and adds a
            // running number.
            strErrMsg = "";
            DataSet dsTmp = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            string strSql = string.Format("select B.UserName," +
                                     "B.IDCard," +
                                     "B.SpecialityName," +
                                     "C.EduLevelName," +
                                    "D.TechTitleName " +
                               "from tbUserInfo B " +
                               "left join tbEduLevelDic C on B.EduLevelNum=C.EduLevelNum " +
                               "left join tbTechTitleDic D on B.TechTitleNum=D.TechTitleNum where B.IDCard in ({0})"
                                    , strIDCards);
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dsTmp = new DataSet();
                dbAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "tbUserInfo");
                // Node is numbered 1 to n in the order the rows were filled; with three rows
                // returned, they get 1, 2 and 3.
                dsTmp.Tables["tbUserInfo"].Columns.Add("Node", typeof(int));
                int i = 1;
                foreach (DataRow dr in dsTmp.Tables["tbUserInfo"].Rows)
                {
                    dr["Node"] = i;
                    i++;
                }
                return dsTmp;
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return null;
            }
            finally
            {
                if (dsTmp != null)
                    dsTmp.Dispose();
                if (dbCommand != null)
                    dbCommand.Dispose();
                dsTmp = null;
                dbCommand = null;
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;
                m_UserInfo.CloseConnection();
            }
        }



        /// <summary>
        /// Checks the corporation's certificates. It returns true when none exist at all, and false
        /// with a message when certificates exist but none is flagged as primary trade, or when the
        /// primary one has a blank level.
        /// </summary>
        public bool IsExistPriTrade(out string strErrMsg)
        {
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            BelralinCommand dbCommand = null;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = "select count(*) from TBCORPCERTINFO";
                object objRst = dbCommand.ExecuteScalar();
                // A count of zero returns true right away, so a database with no certificates
                // passes without further checks.
                if (int.Parse(objRst.ToString()) <= 0)
                {
                    return true;
                }
                dbCommand.CommandText = "select count(*) from TBCORPCERTINFO t1 inner join tbcertlistinfo t2 on t1.CertNum=t2.CertNum where t2.IsPriTrade=1";
                objRst = dbCommand.ExecuteScalar();
                if (int.Parse(objRst.ToString()) <= 0)
                {
                    strErrMsg = "没有主行业证书信息，请先到“资质证书”模块填写对应信息！";
                    return false;
                }
                // ExecuteScalar reads only the first column of the first row, so when several
                // primary-trade certificates exist only the first one returned has its level
                // checked.
                dbCommand.CommandText = "select t1.TitleLevel from TBCORPCERTINFO t1 inner join tbcertlistinfo t2 on t1.CertNum=t2.CertNum where t2.IsPriTrade=1";
                objRst = dbCommand.ExecuteScalar();
                // A database-null level turns into an empty string through ToString, so it is
                // treated the same as a blank level.
                if (objRst.ToString().Trim() == "")
                {
                    strErrMsg = "主行业证书没有等级，请先到“资质证书”模块填写对应的等级！";
                    return false;
                }
                return true;
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return false;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 判断人员是否已经存在业绩信息
        /// </summary>
        /// <param name="Users"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool JudgeUserIsAddWorkHistory(List<DataRow> Users, out string strErrMsg)
        {
            // Checks that each given person, matched on both name and ID card, has at least one
            // work-history row. On failure, strErrMsg lists the names of everyone who has none.
            strErrMsg = "";
            BelralinCommand dbCommand = null;
            string strsql = "select count(*) from tbWorkHistory A inner join tbUserInfo B on A.UserNum=B.UserNum where B.UserName=@UserName and B.IDCard=@IDCard";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                foreach (DataRow dr in Users)
                {
                    // Parameters are cleared each time round, so each row's name and ID card
                    // replace the previous pair instead of adding to it.
                    dbCommand.Parameters.Clear();
                    dbCommand.CommandText = strsql;
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString()));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"].ToString()));
                    if (!(int.Parse(dbCommand.ExecuteScalar().ToString()) > 0))
                    {
                        // Names collect with a trailing comma each, for example "A,B,", and the
                        // comma after the last name is removed below to give "A,B".
                        strErrMsg += dr["UserName"].ToString() + ",";
                    }
                }
                if (strErrMsg != "")
                    strErrMsg = strErrMsg.Substring(0, strErrMsg.Length - 1);
                // Any name in the list means failure. An empty input list leaves the message empty
                // and returns true.
                if (strErrMsg != "")
                    return false;
                return true;
            }
            catch (Exception ep)
            {
                // An exception replaces any names gathered so far with the exception message.
                strErrMsg = ep.Message;
                return false;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// 读取技术人员申报信息
        /// </summary>
        /// <param name="strDeclareID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadHNTechUserInfoDetails(string strDeclareId, out string strUserNum, out string strErrMsg)
        {
            // Loads everything needed to edit one technical declaration. It finds the person by
            // the declaration's name and ID card, then fills six named tables. strUserNum stays
            // "-1" when no person matches.
            strErrMsg = "";
            strUserNum = "-1";
            DataSet dsTmp = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            // A batch of six queries: {0} becomes the numeric UserNum and @DeclareId stays a
            // parameter. The results are renamed by their position after the fill, so the order of
            // the statements matters.
            string strSql = "select * from tbWorkHistory where UserNum={0};" +
                            "select * from tbWorkAch     where UserNum={0};" +
                            "select * from tbUserInfo    where UserNum={0};" +
                            "select * from HN_DeclareTechUser     where DeclareId=@DeclareId;" +
                            "select A.* from HN_DeclareUserImage A inner join HN_DeclareTechUser B on A.IDCard=B.IDCard where B.DeclareId=@DeclareId;" +
                            "select tbRegThing.*,tbRegEngineerSpecialtyDic.RegSpecialtyName,tbRegEngineerSpecialtyDic2.RegSpecialtyName as CopyRegSpecialtyName,tbGetTitleModeDic.GetTitleModeName,tbRegEngineerTypeDic.RegEngineerTypeName " +
                            "from tbRegThing tbRegThing " +
                            "left join tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic  on tbRegEngineerSpecialtyDic.RegSpecialtyNum  = tbRegThing.RegSpecialtyNum " +
                            "left join tbRegEngineerSpecialtyDic tbRegEngineerSpecialtyDic2 on tbRegEngineerSpecialtyDic2.RegSpecialtyNum = tbRegThing.CopyRegSpecialtyNum " +
                            "left join tbGetTitleModeDic         tbGetTitleModeDic          on tbGetTitleModeDic.GetTitleModeNum          = tbRegThing.GetTitleModeNum " +
                            "left join tbRegEngineerTypeDic      tbRegEngineerTypeDic       on tbRegEngineerTypeDic.RegEngineerTypeNum    = tbRegThing.RegEngineerTypeNum " +
                            "where tbRegThing.UserNum={0}";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                // Runs before the read and outside any transaction, setting every null ImgIndex in
                // the image table to 1. The change stays even if a later step fails.
                dbCommand.CommandText = @"update HN_DeclareUserImage set ImgIndex=1 where ImgIndex is null";
                dbCommand.ExecuteNonQuery();
                // The person is matched on both name and ID card. When several people match,
                // ExecuteScalar returns the first UserNum.
                dbCommand.CommandText = "select A.UserNum from tbUserInfo A inner join HN_DeclareTechUser B on A.UserName=B.UserName and A.IDCard=B.IDCard where B.DeclareId=@DeclareId";
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareId", strDeclareId));
                object objTemp = dbCommand.ExecuteScalar();
                if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString().Trim() != "")
                {
                    strUserNum = objTemp.ToString();
                    // The adapter is built on the same command, so the @DeclareId parameter added
                    // above is still bound when the batch runs.
                    dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                    dsTmp = new DataSet();
                    dbAdapter.SelectCommand.CommandText = string.Format(strSql, strUserNum);
                    m_UserInfo.DataAdapterFill(dbAdapter, dsTmp);
                    // Assumes the batch returns exactly six result sets in the order written;
                    // reordering the SQL means changing these names too.
                    dsTmp.Tables[0].TableName = "tbWorkHistory";
                    dsTmp.Tables[1].TableName = "tbWorkAch";
                    dsTmp.Tables[2].TableName = "tbUserInfo";
                    dsTmp.Tables[3].TableName = "HN_DeclareTechUser";
                    dsTmp.Tables[4].TableName = "HN_DeclareUserImage";
                    dsTmp.Tables[5].TableName = "tbRegThing";
                    // UserRegNum numbers registration rows 1, 2, 3 and so on in fill order.
                    dsTmp.Tables["tbRegThing"].Columns.Add("UserRegNum", typeof(int));
                    for (int i = 0; i < dsTmp.Tables["tbRegThing"].Rows.Count; i++)
                        dsTmp.Tables["tbRegThing"].Rows[i]["UserRegNum"] = i + 1;
                    // Marks the added values as unchanged, so the new column does not appear as a
                    // pending modification.
                    dsTmp.AcceptChanges();
                    return dsTmp;
                }
                else
                {
                    // No person matches the declaration's name and ID card, so the method returns
                    // null with a message.
                    strErrMsg = "该人员已经删除！";
                    return null;
                }
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return null;
            }
            finally
            {
                if (dsTmp != null)
                    dsTmp.Dispose();
                if (dbCommand != null)
                    dbCommand.Dispose();
                dsTmp = null;
                dbCommand = null;
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取用户受理数据-没有备案人员了
        /// </summary>
        /// <param name="strFilter"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetHNUserSelectDataSet(string strFilter, out string strErrMsg)
        {
            // Lists people who can be chosen for a new declaration, using fixed eligibility rules
            // plus the caller's extra filter.
            strErrMsg = "";
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            DataSet dsTmp = null;
            // The rules exclude WorkThingNum '008' and require a NOWSPECIALITYBDATE. With {0} = Y,
            // they keep people born in year Y-60 or later and whose NOWSPECIALITYBDATE is Y-10 or
            // earlier, and they also need a third TechtitleNum character of 1 to 3 or a tbregthing
            // row whose type is not '600'. strFilter is appended verbatim, so it must begin with a
            // connector such as "and".
            string strSql = @"select A.UserNum,A.IdTypeNum,A.DepartNum,A.UserName,A.IdCard,B.DepartName,C.TechTitleName,D.SexName,A.LearnSpeciality,A.SpecialityName from tbUserInfo A left join tbDepart B on A.DepartNum=B.DepartNum left join tbTechTitleDic C on A.TechTitleNum=C.TechTitleNum left join tbSexDic D on A.Sex=D.SexNum where A.WorkThingNum<>'008' and A.NOWSPECIALITYBDATE is NOT NULL and {0}-year(A.birthday)<=60 and {0}-A.NOWSPECIALITYBDATE>=10 and (substring(A.TechtitleNum,3,1) in ('1','2','3') or A.UserNum in (select UserNum from tbregthing where REGENGINEERTYPENUM<>'600'))  " + strFilter;

            // SQLite has no year() or substring(), so this variant uses strftime('%Y', ...) and
            // substr with the same positions and limits.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = @"select A.UserNum,A.IdTypeNum,A.DepartNum,A.UserName,A.IdCard,B.DepartName,C.TechTitleName,D.SexName,A.LearnSpeciality,A.SpecialityName from tbUserInfo A left join tbDepart B on A.DepartNum=B.DepartNum left join tbTechTitleDic C on A.TechTitleNum=C.TechTitleNum left join tbSexDic D on A.Sex=D.SexNum where A.WorkThingNum<>'008' and A.NOWSPECIALITYBDATE is NOT NULL and {0}-strftime('%Y',A.birthday)<=60 and {0}-A.NOWSPECIALITYBDATE>=10 and (substr(A.TechtitleNum,3,1) in ('1','2','3') or A.UserNum in (select UserNum from tbregthing where REGENGINEERTYPENUM<>'600'))   " + strFilter;
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dsTmp = new DataSet();
                // Both {0} placeholders take the same current year, which is taken once from the
                // local clock.
                dbAdapter.SelectCommand.CommandText = string.Format(strSql, DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "tbUserInfo");
                return dsTmp;
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return null;
            }
            finally
            {
                if (dsTmp != null)
                    dsTmp.Dispose();
                if (dbAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(dbAdapter);
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                dbAdapter = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// 保存申报人员信息(暂时不包含照片)
        /// </summary>
        /// <param name="iDeclareType"></param>
        /// <param name="iUserType"></param>
        /// <param name="drs"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveDeclareUserInfo(int iDeclareType, int iUserType, DataRow[] drs, out string strErrMsg)
        {
            // Inserts one declaration of the given type for each selected person, skipping people
            // who already have a declaration of that type. All inserts are committed together.
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            BelralinTransaction dbTr = null;
            BelralinDataAdapter dbAdapter = null;
            BelralinCommand dbCommand = null;
            DataTable dt = null;
            DataTable dtCancle = null;
            string strSql = "";
            // A user type of 2 selects the registered-engineer table for the duplicate check; any
            // other value reads the technical table.
            string strTempTableName = "HN_DeclareTechUser";
            if (iUserType == 2)
                strTempTableName = "HN_DeclareRegUser";
            // Loads existing declarations of the same type, so the duplicate check below runs in
            // memory instead of issuing one query per person.
            strSql = "select * from " + strTempTableName + " where DeclareType=" + iDeclareType.ToString();
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dt = new DataTable();
                dbAdapter.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(dbAdapter, dt);

                // The transaction starts after the read, so only the inserts are inside it.
                dbTr = m_UserInfo.BeginTransaction();
                dbCommand.Transaction = dbTr;

                DataRow[] dr = null;
                string strValue = "";
                foreach (DataRow drTh in drs)
                {

                    //判断是否申报过了
                    dr = dt.Select(string.Format("UserName='{0}' and IDCard='{1}'", drTh["UserName"], drTh["IDCard"]));
                    // A person whose name and ID card already appear in an existing declaration of
                    // this type is skipped silently and does not count as an error.
                    if (dr != null && dr.Length > 0)
                        continue;
                    if (iDeclareType == 4 && dtCancle != null)
                    {
                        dr = dtCancle.Select(string.Format("UserName='{0}' and IDCard='{1}'", drTh["UserName"], drTh["IDCard"]));
                        if (dr != null && dr.Length > 0)
                        {
                            continue;
                        }
                    }
                    dbCommand.Parameters.Clear();
                    if (iUserType == 1)
                    {
                        // New technical rows start with IsUpload 0 and all three image flags at 0.
                        // SaveUserInfo sets the flags later.
                        dbCommand.CommandText = @"insert into HN_DeclareTechUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistIDCardImage,IsExistGraduateImage,IsExistTitleImage) values(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0)";
                        // The "B" format gives 32 hex digits with hyphens inside braces, and a new
                        // identifier is made for every inserted row.
                        strValue = Guid.NewGuid().ToString("B");
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", strValue));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drTh["UserNum"]));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drTh["UserName"]));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", drTh["IdTypeNum"]));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drTh["IDCard"]));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareType", iDeclareType.ToString()));
                        // The three-argument form with 2 is used for every DateTime value in this
                        // class, and with 1 for every byte-array value.
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsUpload", 0));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DepartID", drTh["DepartNum"]));
                        dbCommand.ExecuteNonQuery();
                    }
                    else
                    {
                        // Registered-engineer rows carry a fourth image flag, IsExistRegCertImage,
                        // which also starts at 0.
                        dbCommand.CommandText = @"insert into HN_DeclareRegUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistIDCardImage,IsExistGraduateImage,IsExistTitleImage,IsExistRegCertImage) values(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0,0)";
                        strValue = Guid.NewGuid().ToString("B");
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", strValue));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drTh["UserNum"]));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drTh["UserName"]));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", drTh["IdTypeNum"]));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drTh["IDCard"]));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareType", iDeclareType.ToString()));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsUpload", 0));
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DepartID", drTh["DepartNum"]));
                        dbCommand.ExecuteNonQuery();
                    }
                }
                // Committed once after the loop, so a failure on any insert rolls back every row
                // from this call.
                dbTr.Commit();
                return true;
            }
            catch (Exception ep)
            {
                if (dbTr != null)
                    dbTr.Rollback();
                strErrMsg = ep.Message;
                return false;
            }
            finally
            {
                if (dbTr != null)
                    dbTr.Dispose();
                if (dbAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;
                dbTr = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 读取城市基础数据-为后续使用
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool ReadHNUserDicInfo(out string strErrMsg)
        {
            // Loads the shared lookup tables into m_UserInfo.DidscDS, each under its upper-case
            // name. A table already present is skipped, so later calls only load what is missing.
            strErrMsg = "";
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            // The order here is the load order. A name must also have a case in the switch below,
            // or the adapter runs whatever query was set for the previous table.
            string[] strDicTableName = {"TBDEPART", "TBSEXDIC", "TBNATIONALDIC", "TBEDULEVELDIC", "TBIDTYPEDIC",
                                        "TBNATIONDIC", "TBCLANDIC","TBDUTYDIC","TBREGENGINEERTYPEDIC","TBGETTITLEMODEDIC",
                                        "TBREGENGINEERSPECIALTYDIC","TBTEACHTYPEDIC","TBSPECIALITYDIC","TBWORKSTATIONDIC",
                                        "TBTECHTITLEDIC","TBWORKTHINGDIC","TBCERTTITLELEVELDIC"};
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                foreach (string strTabelName in strDicTableName)
                {
                    // A cached table is never reloaded here. To refresh one, remove it from
                    // DidscDS first, as SaveUserInfo does for TBUSERINFO.
                    if (m_UserInfo.DidscDS.Tables.Contains(strTabelName))
                        continue;
                    switch (strTabelName)
                    {
                        // Departments are ordered by parent and then sort number. A few other
                        // tables below are also sorted, and the rest keep database order.
                        case "TBDEPART": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBDEPART ORDER BY PREDEPARTNUM,SORTNUM"; break;

                        case "TBSEXDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC"; break;

                        case "TBNATIONALDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBNATIONALDIC"; break;

                        case "TBEDULEVELDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBEDULEVELDIC ORDER BY EDULEVELNUM DESC"; break;

                        case "TBIDTYPEDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBIDTYPEDIC"; break;

                        case "TBNATIONDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBNATIONDIC"; break;

                        case "TBCLANDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBCLANDIC"; break;

                        case "TBDUTYDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBDUTYDIC order by sortNum"; break;

                        case "TBREGENGINEERTYPEDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC"; break;

                        case "TBGETTITLEMODEDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBGETTITLEMODEDIC"; break;

                        case "TBREGENGINEERSPECIALTYDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERSPECIALTYDIC"; break;

                        case "TBTEACHTYPEDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBTEACHTYPEDIC"; break;

                        case "TBSPECIALITYDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME"; break;

                        case "TBWORKSTATIONDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM tbWorkStationDic"; break;

                        case "TBTECHTITLEDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC"; break;

                        case "TBWORKTHINGDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM TBWORKTHINGDIC"; break;

                        case "TBCERTTITLELEVELDIC": dbAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel"; break;


                    }
                    // Fills under the upper-case name, which is the same name that the Contains
                    // check above looks for.
                    m_UserInfo.DataAdapterFill(dbAdapter, m_UserInfo.DidscDS, strTabelName);
                }
                return true;
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return false;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                dbAdapter = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 保存人员信息
        /// </summary>
        /// <param name="strBarCode"></param>
        /// <param name="iUserType"></param>
        /// <param name="dr"></param>
        /// <param name="dtUserImage"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>

        public bool SaveUserInfo(string strBarCode, int iUserType, DataRow dr, string strDeclareID, DataTable dtUserImage, out string strErrMsg)
        {
            // Inserts or updates one person in tbUserInfo from dr, rewrites the image flags on the
            // declaration, replaces all stored images and updates the display name in
            // tbP2pUserInfo. Everything runs in one transaction.
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            strErrMsg = "";
            BelralinTransaction dbTr = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            object objTemp = null;
            DataSet dsTmp = null;
            // Finds any person who already holds the same ID type and number, before any change is
            // made.
            string strSqlUser = "select UserNum from tbUserInfo where IDTypeNum=@IDTypeNum and IDCard=@IDCard ";
            string strSqlInsertUserInfo = "INSERT INTO tbUserInfo({0}) values({1})";
            string strSqlUpdateUserInfo = "update tbUserInfo set {0} where UserNum=@UserNum";
            string strUserPars = "";
            string strUserValues = "";
            string strUserUpdate = "";
            bool bFlage = true;
            try
            {

                #region 设置用户基本信息数据
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = strSqlUser;
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", dr["IDTypeNum"]));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"]));
                objTemp = dbCommand.ExecuteScalar();
                // A match with a different UserNum is rejected, naming the other person. For a new
                // person, dr's UserNum is empty, so any existing match counts as a duplicate.
                if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString() != dr["UserNum"].ToString())
                {
                    dbCommand.CommandText = "select UserName from tbUserInfo where IDTypeNum=@IDTypeNum and IDCard=@IDCard ";
                    objTemp = dbCommand.ExecuteScalar();
                    strErrMsg = string.Format("证件号码：{0} 与{1}的证件号码重复！", dr["IDCard"], objTemp.ToString());
                    return false;
                }
                dbCommand.Parameters.Clear();
                dsTmp = new DataSet();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);

                // UserNum<0 returns no rows, so this fill only fetches the column schema of
                // tbUserInfo.
                dbAdapter.SelectCommand.CommandText = "select * from tbUserInfo where UserNum<0";
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "tbUserInfo");
                // Builds the column lists from columns found in both the schema and dr, skipping
                // DepartName. Memo is bracketed, and UserNum is left out of the SET list. With
                // UserNum, UserName and Memo, the lists become "USERNUM,USERNAME,[MEMO]",
                // "@USERNUM,@USERNAME,@MEMO" and "USERNAME=@USERNAME,[MEMO]=@MEMO".
                foreach (DataColumn dc in dsTmp.Tables["tbUserInfo"].Columns)
                {
                    if (!dr.Table.Columns.Contains(dc.ColumnName))
                        continue;
                    if (string.Compare(dc.ColumnName, "DepartName", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strUserPars = strUserPars + ",[" + dc.ColumnName.ToUpper() + "]";
                    else
                        strUserPars = strUserPars + "," + dc.ColumnName.ToUpper();
                    strUserValues = strUserValues + ",@" + dc.ColumnName.ToUpper();
                    if (string.Compare(dc.ColumnName, "UserNum", true) == 0)
                        continue;
                    if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                        strUserUpdate += string.Format(",[{0}]=@{0}", dc.ColumnName.ToUpper());
                    else
                        strUserUpdate += string.Format(",{0}=@{0}", dc.ColumnName.ToUpper());
                }
                // Drops the leading comma. When no column is shared, the string is empty and
                // Substring(1) throws, which the catch reports as failure.
                strUserPars = strUserPars.Substring(1);
                strUserValues = strUserValues.Substring(1);
                strUserUpdate = strUserUpdate.Substring(1);
                strSqlInsertUserInfo = string.Format(strSqlInsertUserInfo, strUserPars, strUserValues);
                strSqlUpdateUserInfo = string.Format(strSqlUpdateUserInfo, strUserUpdate);
                //插入的执行语句
                dbTr = m_UserInfo.BeginTransaction();
                dbCommand.Transaction = dbTr;
                // An empty UserNum means a new person. UserNum becomes the table maximum plus 1,
                // for example 58 after 57, or 1 when the table is empty. SortNum becomes the
                // maximum within the department plus 1.
                if (dr["UserNum"].ToString() == "")
                {
                    dbCommand.CommandText = "select max(UserNum) from tbUserInfo";
                    objTemp = dbCommand.ExecuteScalar();
                    if (objTemp == null || objTemp == DBNull.Value || int.Parse(objTemp.ToString()) <= 0)
                        dr["UserNum"] = 1;
                    else
                        dr["UserNum"] = int.Parse(objTemp.ToString()) + 1;
                    // The department parameter is cleared straight after use, so it does not mix
                    // with the column parameters added below.
                    dbCommand.CommandText = "select max(SortNum) from tbUserInfo where DepartNum=@DepartNum";
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DepartNum", dr["DepartNum"]));
                    objTemp = dbCommand.ExecuteScalar();
                    dbCommand.Parameters.Clear();
                    if (objTemp == null || objTemp == DBNull.Value || int.Parse(objTemp.ToString()) <= 0)
                        dr["SortNum"] = 1;
                    else
                        dr["SortNum"] = int.Parse(objTemp.ToString()) + 1;
                    dbCommand.CommandText = strSqlInsertUserInfo;
                    bFlage = true;

                }
                else
                {
                    dbCommand.CommandText = strSqlUpdateUserInfo;
                    bFlage = false;
                }
                // Parameters are added with the same skip rules as the lists above. When updating,
                // UserNum is left out here and appended last as the WHERE parameter.
                foreach (DataColumn dc in dsTmp.Tables["tbUserInfo"].Columns)
                {
                    if (!dr.Table.Columns.Contains(dc.ColumnName))
                        continue;
                    if (string.Compare(dc.ColumnName, "DepartName", true) == 0)
                        continue;
                    if (!bFlage)
                    {
                        if (string.Compare(dc.ColumnName, "UserNum", true) == 0)
                            continue;
                    }
                    // Byte-array and DateTime columns use the typed forms of CreateParamter; every
                    // other column uses the plain form.
                    if (dc.DataType == typeof(byte[]))
                    {
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                    }
                    else if (dc.DataType == typeof(System.DateTime))
                    {
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                    }
                    else
                    {
                        dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName]));
                    }
                }
                if (!bFlage)
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", dr["UserNum"]));
                dbCommand.ExecuteNonQuery();

                #endregion

                #region 设置照片信息
                // The flags are "0" or "1" strings. For types 0 to 3 only the first row of the
                // type is checked for a non-null image; for types 4 and 5 any row with an image
                // sets the flag.
                string b0 = "0", b1 = "0", b2 = "0", b3 = "0";
                string strImageD4 = "0", strImageD5 = "0";
                //加入新的照片信息
                DataRow[] drTemp = dtUserImage.Select("ImageType=0");
                // A type with no rows, or whose first row holds a null image, leaves its flag at
                // "0".
                if (drTemp != null && drTemp.Length > 0)
                {
                    if (drTemp[0]["UserImage"] != DBNull.Value)
                    {

                        b0 = "1";

                    }

                }
                drTemp = dtUserImage.Select("ImageType=1");
                if (drTemp != null && drTemp.Length > 0)
                {
                    if (drTemp[0]["UserImage"] != DBNull.Value)
                    {

                        b1 = "1";

                    }

                }
                drTemp = dtUserImage.Select("ImageType=2");
                if (drTemp != null && drTemp.Length > 0)
                {
                    if (drTemp[0]["UserImage"] != DBNull.Value)
                    {

                        b2 = "1";

                    }

                }
                drTemp = dtUserImage.Select("ImageType=3");
                if (drTemp != null && drTemp.Length > 0)
                {
                    if (drTemp[0]["UserImage"] != DBNull.Value)
                    {

                        b3 = "1";

                    }

                }

                // Any row of type 4 with an image sets the flag, and the loop stops at the first
                // one found.
                drTemp = dtUserImage.Select("ImageType=4");
                if (drTemp != null && drTemp.Length > 0)
                {
                    foreach (DataRow drItem in drTemp)
                    {
                        if (drItem["UserImage"] != DBNull.Value)
                        {

                            strImageD4 = "1";
                            break;
                        }

                    }

                }

                drTemp = dtUserImage.Select("ImageType=5");
                if (drTemp != null && drTemp.Length > 0)
                {
                    foreach (DataRow drItem in drTemp)
                    {
                        if (drItem["UserImage"] != DBNull.Value)
                        {

                            strImageD5 = "1";
                            break;
                        }

                    }
                }

                //技术人员
                if (iUserType == 1)
                {
                    dbCommand.Parameters.Clear();
                    // Editing a technical declaration resets IsUpload to 0 and clears UploadDate,
                    // so the declaration shows as not uploaded until UpdateUserUploadStatus runs
                    // again. Type 5 images set IsExistSheBao.
                    dbCommand.CommandText = @"update HN_DeclareTechUser set BarCode=@BarCode,UserName=@UserName,IdTypeNum=@IdTypeNum,IDCard=@IDCard,IsExistIDCardImage=@IsExistIDCardImage,IsExistGraduateImage=@IsExistGraduateImage,IsExistTitleImage=@IsExistTitleImage,IsExistSheBao=@IsExistSheBao,IsUpload=0,UploadDate=null where DeclareID=@DeclareID";
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", dr["IdTypeNum"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", strDeclareID));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsExistIDCardImage", b1));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsExistGraduateImage", b2));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsExistTitleImage", b3));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsExistSheBao", strImageD5));
                    dbCommand.ExecuteNonQuery();
                    dbCommand.Parameters.Clear();
                }
                else
                    //注册工程师
                {
                    dbCommand.Parameters.Clear();
                    // HN_DeclareRegUser holds no BarCode, IsExistSheBao or UploadDate column.
                    dbCommand.CommandText = @"update HN_DeclareRegUser set UserName=@UserName,IdTypeNum=@IdTypeNum,IDCard=@IDCard,IsExistIDCardImage=@IsExistIDCardImage,IsExistGraduateImage=@IsExistGraduateImage,IsExistTitleImage=@IsExistTitleImage,IsExistRegCertImage=@IsExistRegCertImage,IsUpload=0 where DeclareID=@DeclareID";
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", dr["IdTypeNum"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", strDeclareID));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsExistIDCardImage", b1));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsExistGraduateImage", b2));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsExistTitleImage", b3));
                    // Type 4 images set the registration-certificate flag, which exists only on
                    // the registered-engineer table.
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsExistRegCertImage", strImageD4));
                    dbCommand.ExecuteNonQuery();
                    dbCommand.Parameters.Clear();
                }

                //从数据库删除当前用户的照片信息
                dbCommand.CommandText = "delete from HN_DeclareUserImage where UserName=@UserName and  IDCard=@IDCard";
                // Deletes every image stored for this name and ID card and then inserts every row
                // of dtUserImage, so dtUserImage must hold the complete set of images.
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString()));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"].ToString()));
                dbCommand.ExecuteNonQuery();
                dbCommand.Parameters.Clear();

                foreach (DataRow drItem in dtUserImage.Rows)
                {
                    // Each image keeps its own ImageID, UserNum and ImgIndex from the table, but
                    // every image is tied to the DeclareID passed in.
                    dbCommand.CommandText = @"insert into HN_DeclareUserImage(ImageID,DeclareID,UserNum,UserName,IdTypeNum,IdCard,ImageType,UserImage,ImgIndex) values(@ImageID,@DeclareID,@UserNum,@UserName,@IdTypeNum,@IdCard,@ImageType,@UserImage,@ImgIndex)";
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", drItem["ImageID"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", strDeclareID));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drItem["UserNum"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drItem["UserName"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", drItem["IdTypeNum"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdCard", drItem["IdCard"]));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", drItem["ImageType"]));
                    // The image bytes use the form with 1, the same one used for byte-array
                    // columns above.
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", drItem["UserImage"], 1));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", drItem["ImgIndex"]));
                    dbCommand.ExecuteNonQuery();
                    dbCommand.Parameters.Clear();
                }

                #endregion

                dbCommand.Parameters.Clear();

                //更新OA表
                dbCommand.CommandText = "update tbP2pUserInfo set ShowName=@ShowName where OutKey=@OutKey";
                // Keeps the display name in tbP2pUserInfo in step with the person's name, matching
                // OutKey to UserNum; a missing row changes nothing.
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ShowName", dr["UserName"].ToString()));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OutKey", dr["UserNum"].ToString()));
                dbCommand.ExecuteNonQuery();

                // After the commit, the cached TBUSERINFO table is disposed and removed, so the
                // next reader reloads the edited data.
                dbTr.Commit();
                if (m_UserInfo.DidscDS.Tables.Contains("TBUSERINFO"))
                {
                    m_UserInfo.DidscDS.Tables["TBUSERINFO"].Dispose();
                    m_UserInfo.DidscDS.Tables.Remove("TBUSERINFO");
                }
            }
            catch (Exception ep)
            {
                if (dbTr != null)
                    dbTr.Rollback();
                strErrMsg = ep.Message;
                return false;
            }
            finally
            {
                if (dsTmp != null)
                    dsTmp.Dispose();
                if (dbTr != null)
                    dbTr.Dispose();
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                dbTr = null;
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                m_UserInfo.CloseConnection();
            }
            // Reached only when the try block finished without an exception, which means after the
            // commit.
            return true;
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="strImageID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DeleteUserImage(string strImageID, string strUserNum, string strImageType, string strCurImgIndex, out string strErrMsg)
        {
            // Deletes one image and closes the gap in the numbering of the remaining images of the
            // same person and type. An image that does not exist counts as success.
            strErrMsg = "";
            BelralinCommand dbCommand = null;
            BelralinTransaction dbTr = null;
            string strSql = "delete from HN_DeclareUserImage where ImageID=@ImageID";
            //读取数据
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = "select count(*) from HN_DeclareUserImage where ImageId=@ImageID";
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", strImageID));
                // A count of zero returns true without opening a transaction, so deleting an image
                // twice is harmless.
                if (!(int.Parse(dbCommand.ExecuteScalar().ToString()) > 0))
                    return true;
                // The delete and the renumbering share one transaction, so the indexes never stay
                // with a gap.
                dbTr = m_UserInfo.BeginTransaction();
                dbCommand.Transaction = dbTr;
                dbCommand.CommandText = strSql;
                dbCommand.ExecuteNonQuery();
                dbCommand.Parameters.Clear();
                // Moves later images up by one: with indexes 1, 2, 3 and 4, deleting 2 turns 3 and
                // 4 into 2 and 3.
                dbCommand.CommandText = "update HN_DeclareUserImage set ImgIndex=ImgIndex-1 where UserNum=@UserNum and ImageType=@ImageType and ImgIndex>@ImgIndex";
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", strImageType));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", strCurImgIndex));
                dbCommand.ExecuteNonQuery();
                dbTr.Commit();
                return true;
            }
            catch (Exception ep)
            {
                if (dbTr != null)
                    dbTr.Rollback();
                strErrMsg = ep.Message;
                return false;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dbTr != null)
                    dbTr.Dispose();
                dbTr = null;
                dbCommand = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 修改图片
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateUserImage(DataRow dr, out string strErrMsg)
        {
            // Replaces the bytes of one stored image, keyed by ImageID. An image that does not
            // exist is treated as success and nothing is written.
            strErrMsg = "";
            BelralinCommand dbCommand = null;
            BelralinTransaction dbTr = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = "select count(*) from HN_DeclareUserImage where ImageId=@ImageID";
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", dr["ImageID"].ToString()));
                if (!(int.Parse(dbCommand.ExecuteScalar().ToString()) > 0))
                    return true;
                // Cleared before the update, which binds its own @ImageID together with the image
                // bytes.
                dbCommand.Parameters.Clear();
                dbTr = m_UserInfo.BeginTransaction();
                dbCommand.Transaction = dbTr;
                dbCommand.CommandText = "update HN_DeclareUserImage set UserImage=@UserImage where ImageID=@ImageID";
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", dr["UserImage"], 1));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", dr["ImageID"]));
                dbCommand.ExecuteNonQuery();
                dbTr.Commit();
                return true;
            }
            catch (Exception ep)
            {
                if (dbTr != null)
                    dbTr.Rollback();
                strErrMsg = ep.Message;
                return false;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dbTr != null)
                    dbTr.Dispose();
                dbTr = null;
                dbCommand = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 修改上传状态
        /// </summary>
        /// <param name="strDeclareID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateUserUploadStatus(string strDeclareID, out string strErrMsg)
        {
            // Marks a declaration as uploaded. The same DeclareID is applied to both tables and
            // only the table that holds it changes. Only the technical table records UploadDate,
            // written to the minute in yyyy-MM-dd HH:mm form.
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            BelralinCommand dbCommand = null;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();

                dbCommand.CommandText = string.Format("update HN_DeclareTechUser set IsUpload=1,UploadDate='{0}' where DeclareID=@DeclareID", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", strDeclareID));
                dbCommand.ExecuteNonQuery();
                // The @DeclareID parameter from the first statement is still bound, so the second
                // update reuses it.
                dbCommand.CommandText = "update HN_DeclareRegUser set IsUpload=1 where DeclareID=@DeclareID";
                dbCommand.ExecuteNonQuery();
                return true;
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return false;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                m_UserInfo.CloseConnection();
            }

        }


        /// <summary>
        /// 读取按人员申报的内容
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strIDCard"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public byte[] GetUploadUserDetailDataSet(string strUserName, string strIDCard, int iUserType, int iDeclareType, out string strErrMsg)
        {
            // Packs everything about one person's declaration into compressed bytes for upload. It
            // returns null with a message when the person is not found or any step fails.
            strErrMsg = "";
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            DataSet dsTech = null;
            string strUserNum = "";
            string strSql1 = "select UserNum from tbUserInfo where UserName=@UserName and IDCard=@IDCard";
            object objTemp = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = strSql1;
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard));
                objTemp = dbCommand.ExecuteScalar();
                dbCommand.Parameters.Clear();
                // No person with this name and ID card gives an error; a match provides the
                // UserNum used in the formatted queries below.
                if (objTemp == null || objTemp == DBNull.Value)
                {
                    strErrMsg = "人员信息不存在！";
                    return null;
                }
                strUserNum = objTemp.ToString();
                string strSql2 = "";
                if (iUserType == 1)
                {
                    // Joins the declaration by name and ID card for the given type. The comma join
                    // with tbCorpBasicInfo pairs each row with every corporation row, which
                    // attaches FullCorpCode.
                    strSql2 = string.Format(@"SELECT t1.*,t2.FullCorpCode,t3.DeclareType,t3.DeclareID FROM tbUserInfo t1 inner join HN_DeclareTechUser t3 on (t1.UserName=t3.UserName and t1.IDCard=t3.IDCard),tbCorpBasicInfo t2 
            where t3.DeclareType={1} and t1.UserNum={0}", strUserNum, iDeclareType.ToString());
                }
                else if (iUserType == 2)
                {
                    strSql2=string.Format(@"SELECT t1.*,t2.FullCorpCode,t3.DeclareType,t3.DeclareID FROM tbUserInfo t1 inner join HN_DeclareRegUser t3 on (t1.UserName=t3.UserName and t1.IDCard=t3.IDCard),tbCorpBasicInfo t2 
            where t3.DeclareType={1} and t1.UserNum={0}", strUserNum, iDeclareType.ToString());
                }
                // The achievement, work-history and registration queries use the same comma join
                // to attach FullCorpCode to each row.
                string strSql3 = string.Format(@"SELECT t1.*,t2.FullCorpCode FROM tbWorkAch  t1,tbCorpBasicInfo t2 
            where t1.UserNum={0}", strUserNum);
                string strSql4 = string.Format(@"SELECT t1.*,t2.FullCorpCode FROM tbWorkHistory t1,tbCorpBasicInfo t2 
            where t1.UserNum={0}", strUserNum);
                string strSql5 = @"SELECT t1.*,t2.FullCorpCode FROM HN_DeclareUserImage t1,tbCorpBasicInfo t2 
            where t1.UserName=@UserName and t1.IDCard=@IDCard";
                string strSql8 = string.Format(@"SELECT t1.*,t2.FullCorpCode FROM tbRegThing t1,tbCorpBasicInfo t2 
            where t1.UserNum={0}", strUserNum);

                //人员的资质
                string strSql9 = @"select t1.CertTypeNum,t1.TitleLevel from tbCorpCertInfo t1,tbcertlistinfo t2 where t1.CertNum=t2.CertNum and t2.IsPriTrade=1";
                // The adapter is built on dbCommand, so parameters added to dbCommand are the ones
                // bound when a fill runs.
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dsTech = new DataSet();
                dbAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTech, "HN_tbCaseUserInfo");
                dbAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTech, "HN_tbCaseWorkAch");
                dbAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTech, "HN_tbCaseWorkHistory");
                dbAdapter.SelectCommand.CommandText = strSql5;
                // Only the image query uses named parameters. They are added just before its fill
                // and cleared right after, so the later formatted queries run with no parameters.
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName));
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard));
                m_UserInfo.DataAdapterFill(dbAdapter, dsTech, "HN_DeclareUserImage");
                dbCommand.Parameters.Clear();
                dbAdapter.SelectCommand.CommandText = strSql8;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTech, "HN_tbCaseRegThing");
                dbAdapter.SelectCommand.CommandText = strSql9;
                // Adds the corporation's primary-trade certificate types and levels.
                m_UserInfo.DataAdapterFill(dbAdapter, dsTech, "tbCorpCertInfo");
                // These columns are added empty after the fills. AcceptChanges then marks every
                // row unchanged, so the packed DataSet carries no pending edits.
                dsTech.Tables["HN_tbCaseUserInfo"].Columns.Add("ReceiveDate", typeof(DateTime));
                dsTech.Tables["HN_tbCaseUserInfo"].Columns.Add("CaseStatusNum", typeof(int));
                dsTech.Tables["HN_tbCaseUserInfo"].Columns.Add("ServerUserNum", typeof(int));
                dsTech.Tables["HN_tbCaseWorkAch"].Columns.Add("ServerUserNum", typeof(int));
                dsTech.Tables["HN_tbCaseWorkAch"].Columns.Add("ServerDeedNum", typeof(int));
                dsTech.Tables["HN_tbCaseWorkHistory"].Columns.Add("ServerUserNum", typeof(int));
                dsTech.Tables["HN_tbCaseWorkHistory"].Columns.Add("ServerWSNum", typeof(int));
                dsTech.Tables["HN_tbCaseRegThing"].Columns.Add("ServerUserNum", typeof(int));
                dsTech.Tables["HN_tbCaseRegThing"].Columns.Add("ServerRegThingNum", typeof(int));
                dsTech.Tables["HN_DeclareUserImage"].Columns.Add("ServerUserNum", typeof(int));
                dsTech.Tables["HN_DeclareUserImage"].Columns.Add("ServerUserImageNum", typeof(int));
                dsTech.AcceptChanges();
                // Compression errors come back through strErrMsg, and the result is whatever
                // CompressionDataSet returns.
                return m_UserInfo.CompressionDataSet(dsTech, out strErrMsg);
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return null;
            }
            finally
            {
                if (dsTech != null)
                    dsTech.Dispose();
                if (dbAdapter != null)
                    m_UserInfo.CloseDbDataAdapter(dbAdapter);
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                dsTech = null;
                dbAdapter = null;

                m_UserInfo.CloseConnection();
            }

        }



        /// <summary>
        /// Forwards one person's packed data to the web service for province "016" and returns its
        /// result and message. Any exception is replaced by a fixed cannot-connect message.
        /// </summary>
        public bool SaveTechUserInfo(string strFullCorpCode, string strPwd, string strCorpName, string strCorpCode, string strUserName, string strIDCard, byte[] buf, out string strErrMsg)
        {
            strErrMsg = "";
            HeNanCaseWebService.HeNanCaseWebService tempWSQMS1 = null;
            try
            {
                // Builds a fresh client each call; this also resolves the server address again
                // through InitMIService.
                GetQmsdClientService("016", out tempWSQMS1);

                return tempWSQMS1.SaveTechUserInfo(strFullCorpCode, strPwd, strCorpName, strCorpCode, strUserName, strIDCard, buf, out strErrMsg);
            }
            catch (Exception)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                // The client is disposed in finally on both success and failure paths.
                if (tempWSQMS1 != null)
                    tempWSQMS1.Dispose();
                tempWSQMS1 = null;
            }
        }



        //读取单项上传数据
        public byte[] GetUploadSingleProjectDataSet(string strUpFileNum, out string strOpName, out string strErrMsg)
        {
            // Packs one project record, with its people and contract images plus the corporation
            // rows, into compressed bytes for upload. OpName is read from the first project row.
            strOpName = "";
            strErrMsg = "";
            DataSet dsTmp = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter dbAdapter = null;
            byte[] bTemp = null;
            string strSql1 = "select t2.FullCorpCode,t1.* from HN_SingleProject t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSql2 = "select t2.FullCorpCode,t1.* from HN_SingleTechPeople t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSql3 = "select t2.FullCorpCode,t1.* from HN_SingleBargainImage t1,tbCorpBasicInfo t2 where t1.RecordNum=@RecordNum";
            string strSql4 = "select * from tbCorpBasicInfo";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                // One @RecordNum parameter serves the first three queries. It is cleared before
                // the fourth, which takes no parameters.
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strUpFileNum));
                dsTmp = new DataSet();
                dbAdapter = m_UserInfo.CreateDataAdapter(dbCommand);
                dbAdapter.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "HN_SingleProject");
                dbAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "HN_SingleTechPeople");
                dbAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "HN_SingleBargainImage");
                dbCommand.Parameters.Clear();
                dbAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(dbAdapter, dsTmp, "tbCorpBasicInfo");

                //用于服务器端定位编号
                dsTmp.Tables["HN_SingleProject"].Columns.Add("ReceiveDate", typeof(DateTime));
                // Both added columns start empty, and AcceptChanges marks them unchanged before
                // packing.
                dsTmp.Tables["HN_SingleProject"].Columns.Add("CaseStatusNum", typeof(int));
                dsTmp.AcceptChanges();

                // A record number with no project row makes Rows[0] throw, so the method returns
                // null with the exception message.
                strOpName = dsTmp.Tables["HN_SingleProject"].Rows[0]["OpName"].ToString();

                return m_UserInfo.CompressionDataSet(dsTmp, out strErrMsg);
            }
            catch (Exception ep)
            {
                strErrMsg = ep.Message;
                return null;
            }
            finally
            {
                if (dsTmp != null)
                    dsTmp.Dispose();
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                dsTmp = null;
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                m_UserInfo.CloseConnection();
                dbAdapter = null;
            }
        }
        /// <summary>
        /// 保存项目信息
        /// </summary>
        /// <param name="strFullCorpCode"></param>
        /// <param name="strOpName"></param>
        /// <param name="buf"></param>
        /// <param name="strRegNumber"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveHNSingleData(string strFullCorpCode, string strPwd, string strOpName, byte[] buf, out string strRegNumber, out string strErrMsg)
        {
            // Sends packed project data to the web service for province "016". On success
            // strRegNumber holds the number the service returned; any exception gives the fixed
            // cannot-connect message.
            strErrMsg = "";
            strRegNumber = "";
            HeNanCaseWebService.HeNanCaseWebService tempWSQMS1 = null;
            try
            {
                GetQmsdClientService("016", out tempWSQMS1);
                // Both out values come straight from the service call; when the call throws,
                // strRegNumber stays empty.
                return tempWSQMS1.SaveHNSingleData(strFullCorpCode, strPwd, strOpName, buf, out strRegNumber, out strErrMsg);
            }
            catch (Exception)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                // Disposes the client whether or not the call succeeded.
                if (tempWSQMS1 != null)
                    tempWSQMS1.Dispose();
                tempWSQMS1 = null;
            }
        }



        //更新上传状态
        public bool UpdateSingleProjectUploadStatus(string strID, string strRegNumber, out string strErrMsg)
        {
            // Records a successful project upload. The same strID is used as both UpFileNum and
            // RecordNum, and both updates run in one transaction.
            strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            BelralinCommand dbCommand = null;
            BelralinTransaction dbTr = null;
            try
            {
                dbTr = m_UserInfo.BeginTransaction();
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.Transaction = dbTr;
                // Stamps the send time to the minute in yyyy-MM-dd HH:mm form, together with a
                // fixed send-type label.
                dbCommand.CommandText = string.Format("update tbUpFile set SendSuccessTime='{0}',SendType='{1}' where UpFileNum=@UpFileNum", DateTime.Now.ToString("yyyy-MM-dd HH:mm"), "网络发送");
                dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));

                dbCommand.ExecuteNonQuery();
                dbCommand.Parameters.Clear();
                // An empty registration number skips the project update and only the upload file
                // row is stamped.
                if (strRegNumber != "")
                {
                    dbCommand.CommandText = "update HN_SingleProject set RegNumber=@RegNumber where RecordNum=@RecordNum";
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegNumber", strRegNumber));
                    dbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    dbCommand.ExecuteNonQuery();
                }
                dbTr.Commit();
                return true;

            }
            catch (Exception ep)
            {
                // The message is kept before rollback, and nothing from either update persists
                // after a failure.
                strErrMsg = ep.Message;
                if (dbTr != null)
                    dbTr.Rollback();
                return false;
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                dbCommand = null;
                if (dbTr != null)
                    dbTr.Dispose();
                dbTr = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
    }
}
