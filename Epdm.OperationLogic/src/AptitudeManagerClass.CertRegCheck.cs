/*
 * Validates a qualification application and exchanges its data with remote services: it checks
 * company and scan completeness locally, sends staff and certificate data for remote checks, and
 * uploads personal ID-card records. Each public method opens the connection through m_UserInfo,
 * turns incoming IDs into integer literals with ToSqlInteger, and builds SQL strings run through
 * one reused command and adapter. Results come back as a bool, or an int for the head count, plus
 * an error message in an out parameter, and exceptions are caught and turned into that message.
 * Finally blocks release the command, adapter, connection, DataSet and service proxy. The check
 * service address is cached in CertRegCheck.xml beside the executable and fetched from a name
 * server when that file lacks it.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Collections.Generic; 
using System.Net;
using Common;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 资质管理类
    /// </summary>
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 资质核查
        /// </summary>
        /// <param name="strID">资质ID</param>
        /// <param name="strAptitudeKindNum">资质类型码</param>
        /// <param name="strCheckResult">核查结果</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>执行结果</returns>
        public bool CertRegCheck(string strID, string strAptitudeKindNum, out string strCheckResult, out string strErrMsg)
        {
            // Builds one DataSet holding the application's trade and level rows,
            // registered-engineer counts per type, and technical staff counts per speciality. It
            // passes that DataSet, the province number and the company name to the remote check
            // service, whose reply becomes the return value and strCheckResult. Both outputs start
            // empty so every early return leaves them defined.
            strErrMsg = "";
            strCheckResult = "";
            // Only kind "003" gets past this guard; any other kind returns false with a message
            // before a connection is opened.
            if (strAptitudeKindNum != "003")
            {
                strErrMsg = "资质核查暂时只针对行业、专业（含事务所）、专项资质";
                return false;
            }

            BelralinCommand ccCommand = null;
            BelralinDataAdapter ccAdapter = null;
            DataSet dsEnd = null;
            // This return happens before the try, so the finally block does not run; nothing has
            // been created yet that would need releasing.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            Epdm.OperationLogic.CertRegCheckService.CertRegCheckService objService = null;
            string strCheckUrl = "";
            try
            {
                // Normalizes the ID before it is concatenated into every query below; a
                // non-numeric ID throws here and is reported through the catch.
                strID = ToSqlInteger(strID);
                ccCommand = m_UserInfo.CreateCommand();
                dsEnd = new DataSet();
                // The same command and adapter serve every query that follows: only CommandText
                // changes, and each fill adds a separately named table to dsEnd.
                ccAdapter = m_UserInfo.CreateDataAdapter(ccCommand);
                if (strAptitudeKindNum != "004")
                    ccCommand.CommandText = "select Trade,TradeBoundNum,AppLevel,1 as SortNum from tbAptitude where AptitudeNum=" + strID;
                else
                    ccCommand.CommandText = "select TradeTypeNum as Trade,null as TradeBoundNum,ApplyLevelNum as AppLevel,1 as SortNum from YTH_Aptitude where AptitudeNum=" + strID;
                
                // CorpCertInfo receives Trade, TradeBoundNum, AppLevel and a SortNum column that
                // is renumbered further down.
                m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "CorpCertInfo");

                if (strAptitudeKindNum != "004")
                    ccCommand.CommandText = "select RegEngineerTypeNum,COUNT(*) as PersonCount from tbAptitudeRegPeople where AptitudeNum=" + strID + " group by RegEngineerTypeNum";
                else
                { }                  

                // RegPeopleInfo gets one row per registered engineer type with the number of
                // people of that type.
                m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "RegPeopleInfo");



                if (strAptitudeKindNum != "004")
                {
                    // The inner query keeps distinct (speciality, TechNum) pairs, so a person
                    // listed more than once under the same speciality is counted once.
                    ccCommand.CommandText = "select A.OwnerSpecialityName as SpecialityName,count(*) as PersonCount from (select OwnerSpecialityName,TechNum from tbUserOwner  where AptitudeNum=" + strID + " group by OwnerSpecialityName,TechNum) A Group by A.OwnerSpecialityName";
                    m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "TechPeopleInfo");
                    // Counts, per speciality, the staff in tbAptitudeTech whose TechNum has no
                    // tbUserOwner row for this application, so nobody already counted in
                    // TechPeopleInfo is counted again.
                    ccCommand.CommandText = "select  SpecialityNum as SpecialityName,count(*) as PersonCount from tbAptitudeTech where AptitudeNum=" + strID + " and TechNum not in  (select TechNum from tbUserOwner where AptitudeNum=" + strID + ") Group by SpecialityNum";
                    m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "TechPeopleInfo2");
                }
                else
                { }                  

                DataRow[] drFinds = null;
                DataRow drTemp1, drTemp2;
                // Merges TechPeopleInfo2 into TechPeopleInfo so the service sees a single count
                // per speciality.
                foreach (DataRow drTemp in dsEnd.Tables["TechPeopleInfo2"].Rows)
                {
                    drTemp1 = drTemp;
                    // Single quotes in the speciality name are doubled because the name is placed
                    // inside a quoted DataTable.Select filter expression.
                    drFinds = dsEnd.Tables["TechPeopleInfo"].Select("SpecialityName='" + drTemp1["SpecialityName"].ToString().Replace("'", "''") + "'");
                    if (drFinds != null && drFinds.Length > 0)
                    {
                        // Adds the counts when the speciality already exists; for example, 3
                        // people in TechPeopleInfo and 2 in TechPeopleInfo2 for the same
                        // speciality leave a single row of 5.
                        drFinds[0]["PersonCount"] = int.Parse(drFinds[0]["PersonCount"].ToString()) + int.Parse(drTemp1["PersonCount"].ToString());
                    }
                    else
                    {
                        // A speciality found only in TechPeopleInfo2 is copied over as a new row
                        // with its count unchanged.
                        drTemp2 = dsEnd.Tables["TechPeopleInfo"].NewRow();
                        drTemp2["SpecialityName"] = drTemp1["SpecialityName"];
                        drTemp2["PersonCount"] = drTemp1["PersonCount"];
                        dsEnd.Tables["TechPeopleInfo"].Rows.Add(drTemp2);
                    }
                }
                int iTemp = 1;
                // Overwrites the constant 1 from the query with a running number, so n certificate
                // rows carry SortNum 1 through n in table order.
                foreach (DataRow drTemp in dsEnd.Tables["CorpCertInfo"].Rows)
                {
                    drTemp1 = drTemp;
                    drTemp1["SortNum"] = iTemp;
                    iTemp++;
                }
                // The helper table is dropped so the service receives only CorpCertInfo,
                // RegPeopleInfo and TechPeopleInfo.
                dsEnd.Tables.Remove("TechPeopleInfo2");

                // The address is looked up only after the data is assembled; an empty address
                // aborts before any service object is created.
                strCheckUrl = GetCertRegCheckUrl(out strErrMsg);
                if (strCheckUrl == "")
                {
                    // Keeps the more specific message from the lookup when there is one and falls
                    // back to a generic message otherwise.
                    if (strErrMsg == "")
                        strErrMsg = "资质核查服务地址为空，暂时不能进行资质核查！";
                    return false;
                }
                // GetCertRegCheckService places a proxy for the looked-up address into objService,
                // which the finally block disposes.
                GetCertRegCheckService(strCheckUrl, out objService);
                // Parsing and re-printing ProvinceNum drops leading zeros, so "032" is sent as
                // "32"; a non-numeric province number throws and ends up in strErrMsg.
                return objService.AptitudeCheckInfo(int.Parse(m_UserInfo.ProvinceNum).ToString(), m_UserInfo.CorpName, dsEnd, out strCheckResult, out strErrMsg);
            }
            catch (Exception ex)
            {
                // Any failure in the queries, the URL lookup or the service call returns false
                // with the exception text.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on every path after the try starts, successful returns included:
                // command, adapter, connection, DataSet, then the service proxy.
                if (ccCommand != null)
                    ccCommand.Dispose();
                m_UserInfo.CloseDbDataAdapter(ccAdapter);

                ccAdapter = null;
                ccCommand = null;
                m_UserInfo.CloseConnection();
                if (dsEnd != null)
                    dsEnd.Dispose();
                dsEnd = null;
                if (objService != null)
                {
                    objService.Dispose();
                    objService = null;
                }
            }
        }

        /// <summary>
        /// Returns the check service address: it reads the cached value from CertRegCheck.xml first
        /// and asks the name server only when that gives nothing. Exceptions from loading a
        /// malformed file are not caught here and reach the caller.
        /// </summary>
        private string GetCertRegCheckUrl(out string strErrMsg)
        {
            strErrMsg = "";
            string strCheckUrl = "";
            // The file is looked for in the application's startup folder, the same path that
            // ReGetCertRegCheckUrl writes to.
            string strFileConfigPath = Application.StartupPath + "\\CertRegCheck.xml";
            if (File.Exists(strFileConfigPath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(strFileConfigPath);
                // A missing node or an empty text both leave strCheckUrl empty, which triggers the
                // refresh below.
                XmlNode objNodeCict = xmlDoc.SelectSingleNode(string.Format("/root/CertRegCheckUrl"));
                if (objNodeCict != null)
                    strCheckUrl = objNodeCict.InnerText;
                xmlDoc = null;
            }
            // Only on this fallback can strErrMsg become non-empty, because the local read sets no
            // message.
            if (strCheckUrl == "")
                strCheckUrl = ReGetCertRegCheckUrl(out strErrMsg);
            return strCheckUrl;
        }

        /// <summary>
        /// Fetches the check service address from the name server and writes it into
        /// CertRegCheck.xml so later calls can read it locally. It returns an empty string with a
        /// message whenever the company is unregistered, the request fails or the server returns no
        /// address.
        /// </summary>
        public string ReGetCertRegCheckUrl(out string strErrMsg)
        {
            strErrMsg = "";
            // The values "", "000001" and "999999" are all treated as not registered, and no
            // network request is made.
            if (m_UserInfo.FullCorpCode == "" || m_UserInfo.FullCorpCode == "000001" || m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return "";
            }
            // A code shorter than two characters is rejected, because other methods read its first
            // two characters with Substring(0, 2).
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return "";
            }
            string strCheckUrl = "";
            Epdm.OperationLogic.BelralinService.NameServer objNameServer = null;
            try
            {
                objNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                // The proxy is used only when a proxy URL is configured, and credentials are
                // attached only when a user name is also set; the true argument bypasses the proxy
                // for local addresses.
                if (m_UserInfo.ProxyUrl != "")
                {
                    objNameServer.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        objNameServer.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                // The arguments are passed exactly as written; the reply is the address string, or
                // empty when the server has none.
                strCheckUrl = objNameServer.getConfigUrl(2525, "0", "0");
            }
            catch (Exception ex)
            {
                // The finally block still disposes the name-server proxy before this early return
                // takes effect.
                strErrMsg = "读取服务器地址失败，请稍候再试！" + ex.Message;
                return "";
            }
            finally
            {
                objNameServer.Dispose();
                objNameServer = null;
            }
            // An empty reply is treated as a failure and is not written to the file, so the next
            // call asks the server again.
            if (strCheckUrl == "")
            {
                strErrMsg = "资质核查服务地址不存在！";
                return "";
            }



            // Template used when no usable file exists; {0} is replaced with the address, and the
            // declaration names gb2312 as the encoding.
            string strInnerXML = "<?xml version=\"1.0\" encoding=\"gb2312\" ?> <root>  <CertRegCheckUrl>{0}</CertRegCheckUrl> </root> ";
            XmlDocument tmpConfigXML = new XmlDocument();
            // An existing file is edited in place so that any other content under its root stays
            // as it was.
            if (System.IO.File.Exists(Application.StartupPath + "\\CertRegCheck.xml"))
            {
                try
                {
                    tmpConfigXML.Load(Application.StartupPath + "\\CertRegCheck.xml");
                    XmlNode objNodeCict = tmpConfigXML.SelectSingleNode(string.Format("/root/CertRegCheckUrl"));
                    if (objNodeCict == null)
                    {
                        XmlElement objElement = tmpConfigXML.CreateElement(@"CertRegCheckUrl");
                        objElement.InnerText = strCheckUrl;
                        // The new element is appended under the document's root element, whatever
                        // that root is named.
                        tmpConfigXML.DocumentElement.AppendChild(objElement);
                    }
                    else
                    {
                        objNodeCict.InnerText = strCheckUrl;
                    }

                }
                catch (Exception)
                {
                    // A file that cannot be loaded or edited is replaced entirely by the template
                    // holding the new address.
                    tmpConfigXML.InnerXml = string.Format(strInnerXML, strCheckUrl);
                }
            }
            else
            {
                tmpConfigXML.InnerXml = string.Format(strInnerXML, strCheckUrl);
            }

            // Overwrites the file on every successful fetch; an exception from saving is not
            // caught here and reaches the caller.
            tmpConfigXML.Save(Application.StartupPath + "\\CertRegCheck.xml");
            tmpConfigXML = null;

            return strCheckUrl;
        }

        /// <summary>
        /// 上传人员身份证信息到服务器中心数据库
        /// </summary>
        /// <param name="strUserNum">人员id</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns></returns>
        public bool UploadUserIdCardInfo(string strUserNum, out string strErrMsg)
        {
            //上传人员证件信息至服务器
            strErrMsg = "";
            // Sends one person's ID-card record, together with the company's FullCorpCode, as a
            // compressed DataSet to the receive service. It returns true only when the service
            // answers 1.
            BelralinCommand ccCommand = null;
            BelralinDataAdapter ccAdapter = null;
            DataSet dsEnd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            byte[] btTemp = null;
            Epdm.OperationLogic.EIReceiveService.EIReceiveService objEIReceiveService = null;
            string strLicense = "LICENSE_PLACEHOLDER"; //许可证
            // The password is sent as the Base64 of its bytes in the system's default code page,
            // not as plain text.
            string strPassWord = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("PASSWORD_PLACEHOLDER"));
            try
            {
                strUserNum = ToSqlInteger(strUserNum);
                ccCommand = m_UserInfo.CreateCommand();
                // Each matching ID-card row is paired with FullCorpCode from the tbCorpBasicInfo
                // rows, so the uploaded table carries the company code alongside the personal
                // fields.
                ccCommand.CommandText = "select t.*,t1.FullCorpCode from tbUserIDCardInfo t,tbCorpBasicInfo t1  where t.UserNum=" + strUserNum;
                dsEnd = new DataSet();
                ccAdapter = m_UserInfo.CreateDataAdapter(ccCommand);
                m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "tbUserIDCardInfo");
                // No row means nothing has been saved for this user yet, so nothing is uploaded.
                if (dsEnd.Tables[0].Rows.Count == 0)
                {
                    strErrMsg = "未找到该人员的身份证信息，请先保存数据！";
                    return false;
                }
                // Two columns are added for the receiving side; only the first row gets DataSource
                // = 1, and ReceiveDate is left null for every row.
                dsEnd.Tables["tbUserIDCardInfo"].Columns.Add("DataSource", typeof(int));
                dsEnd.Tables["tbUserIDCardInfo"].Columns.Add("ReceiveDate", typeof(DateTime));
                dsEnd.Tables["tbUserIDCardInfo"].Rows[0]["DataSource"] = 1;
                // Compression covers every table in dsEnd; any message it writes into strErrMsg is
                // replaced by the later steps.
                btTemp = Common.Belralin.CompressionDataSet(dsEnd, ref strErrMsg);
                if (m_UserInfo.ServerIP == "")
                {
                    strErrMsg = "服务器地址为空，请重新获取服务器地址！";
                    return false;
                }
                bool bGuangXi = false;
                // The flag is set only for codes starting with "20" or "12" whose server address
                // contains one of the listed hosts. A FullCorpCode shorter than two characters
                // throws here and is reported through the catch.
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.147") || m_UserInfo.ServerIP.Trim().Contains("operation.example") || m_UserInfo.ServerIP.Trim().Contains("sys69.region.example"))
                        bGuangXi = true;
                }
                // The message from GetServerUrl is replaced by a fixed one when it returns false.
                bool bTemp = GetServerUrl(bGuangXi, out strErrMsg);
                if (!bTemp)
                {
                    strErrMsg = "重新获取服务器地址失败！";
                    return false;
                }
                // The proxy is built from m_UserInfo.ServerIP as it stands after GetServerUrl has
                // run.
                GetEIReceiveService(m_UserInfo.ServerIP, out objEIReceiveService);
                int iTemp = 0;
                iTemp = objEIReceiveService.UploadUserIDCardInfo(strLicense, strPassWord, btTemp, out strErrMsg);
                // Only 1 counts as success; any other value returns false with whatever message
                // the service put into strErrMsg.
                if (iTemp == 1)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Releases the database objects and the service proxy whether the upload
                // succeeded, failed or threw.
                if (ccCommand != null)
                    ccCommand.Dispose();
                m_UserInfo.CloseDbDataAdapter(ccAdapter);

                ccAdapter = null;
                ccCommand = null;
                m_UserInfo.CloseConnection();
                if (dsEnd != null)
                    dsEnd.Dispose();
                dsEnd = null;
                if (objEIReceiveService != null)
                {
                    objEIReceiveService.Dispose();
                    objEIReceiveService = null;
                }
            }

        }

        /// <summary>
        /// 更新人员身份证数据上传状态
        /// </summary>
        /// <param name="strUserNum">人员id</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateUserIdCardUploadStatus(string strUserNum, out string strErrMsg)
        {
            // Marks a person's ID-card record as uploaded and stamps it with the current local
            // time; it is meant to run after UploadUserIdCardInfo succeeds.
            strErrMsg = "";
            BelralinCommand ccCommand = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                ccCommand = m_UserInfo.CreateCommand();
                strUserNum = ToSqlInteger(strUserNum);
                // The timestamp is embedded as text in 24-hour yyyy-MM-dd HH:mm:ss form.
                ccCommand.CommandText = string.Format("update tbUserIDCardInfo  set IsUpload=1,UploadDate='{1}' where UserNum={0}", strUserNum, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                ccCommand.ExecuteNonQuery();
                // Returns true even when no row matched, because the affected row count is not
                // checked.
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (ccCommand != null)
                    ccCommand.Dispose();
                ccCommand = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 判断资质申请中企业基本信息字段是否完整
        /// </summary>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns></returns>
        public bool JudgeCorpBasicInfoField(out string strErrMsg)
        {
            // Checks the first company row for required blank fields and, for some registration
            // types, for at least one complete foreign-equity row. All missing labels are returned
            // together in strErrMsg rather than stopping at the first one.
            strErrMsg = "";
            BelralinCommand ccCommand = null;
            BelralinDataAdapter ccAdapter = null;
            DataSet dsEnd = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                ccCommand = m_UserInfo.CreateCommand();
                ccCommand.CommandText = "select * from tbCorpBasicInfo";
                dsEnd = new DataSet();
                ccAdapter = m_UserInfo.CreateDataAdapter(ccCommand);
                // The fill order sets the table indexes used below: 0 is the company table and 1
                // is the foreign-equity table.
                m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "tbCorpBasicInfo");
                ccCommand.CommandText = "select * from tbForeignCorpInfo";
                m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "tbForeignCorpInfo");

                string strTemp = "";
                // Only the first company row is examined; if the table is empty, Rows[0] throws
                // and the exception text is returned with false.
                if (dsEnd.Tables[0].Rows[0]["CorpName"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "企业名称、";
                }
                if (dsEnd.Tables[0].Rows[0]["CorpCode"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "组织机构代码、";
                }
                if (dsEnd.Tables[0].Rows[0]["CreditCode"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "统一社会信用代码、";
                }
                if (dsEnd.Tables[0].Rows[0]["LicenseNum"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "营业执照注册号、";
                }
                if (dsEnd.Tables[0].Rows[0]["CorpRegPostCode"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "工商注册邮编、";
                }
                if (dsEnd.Tables[0].Rows[0]["Postalcode"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "邮政编码、";
                }
                if (dsEnd.Tables[0].Rows[0]["StateNum"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "所属省市、";
                }
                if (dsEnd.Tables[0].Rows[0]["CorpRegStateNum"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "工商注册省市、";
                }
                if (dsEnd.Tables[0].Rows[0]["CorpRegCityNum"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "工商注册地市、";
                }
                if (dsEnd.Tables[0].Rows[0]["CorpRegAdminAreaNum"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "工商注册区县、";
                }
                if (dsEnd.Tables[0].Rows[0]["CorpRegAddress"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "工商注册地址、";
                }
                if (dsEnd.Tables[0].Rows[0]["CorpBirthYear"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "工商注册时间、";
                }
                if (dsEnd.Tables[0].Rows[0]["FirstBirthYear"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "最早成立时间、";
                }
                if (dsEnd.Tables[0].Rows[0]["LicenseAddress"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "营业执照住所、";
                }
                if (dsEnd.Tables[0].Rows[0]["LegalMan"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "法人姓名、";
                }
                if (dsEnd.Tables[0].Rows[0]["LegalManIDTypeNum"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "法人证件类型、";
                }
                if (dsEnd.Tables[0].Rows[0]["LegalManIDCard"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "法人证件号码、";
                }

                if (dsEnd.Tables[0].Rows[0]["RegPrin"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "注册资本金、";
                }
                if (dsEnd.Tables[0].Rows[0]["PrincipalUnitNum"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "注册资本币种、";
                }
                if (dsEnd.Tables[0].Rows[0]["RealCapital"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "实收资本金、";
                }
                if (dsEnd.Tables[0].Rows[0]["RealCapitalUnit"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "实收资本币种、";
                }
                if (dsEnd.Tables[0].Rows[0]["CertificateOrg"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "营业执照发照机关、";
                }

                if (dsEnd.Tables[0].Rows[0]["OFFICEPHONE"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "办公电话、";
                }
                if (dsEnd.Tables[0].Rows[0]["ADDRESS"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "企业经营办公地址、";
                }
                if (dsEnd.Tables[0].Rows[0]["LINKMANMOBILE"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "紧急联系人手机、";
                }
                if (dsEnd.Tables[0].Rows[0]["FAXNO"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "传真号码、";
                }
                if (dsEnd.Tables[0].Rows[0]["EMAIL"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "电子邮箱、";
                }
                // The trimmed registration type is kept because it also decides whether the
                // foreign-equity check below applies.
                string strEconType = dsEnd.Tables[0].Rows[0]["EconTypeNum"].ToString().Trim();
                if (dsEnd.Tables[0].Rows[0]["EconTypeNum"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "登记注册类型、";
                }
                if (dsEnd.Tables[0].Rows[0]["NetAsset"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "净资产、";
                }
                if (dsEnd.Tables[0].Rows[0]["NetAssetUnitNum"].ToString().Trim() == "")
                {
                    strTemp = strTemp + "净资产币种、";
                }
                // The check applies when the type starts with '2' or '3' or is one of the listed
                // codes; for example "2100" and "1704" are checked, but "1100" is not. The
                // non-empty test comes first, so strEconType[0] is never read on an empty string.
                if (strEconType != "" && (strEconType[0] == '2' || strEconType[0] == '3' || strEconType == "1704" || strEconType == "1705" || strEconType == "1706" || strEconType == "1707" || strEconType == "1708" || strEconType == "1709" || strEconType == "1735" || strEconType == "1736"))
                {
                    bool bTemp = false;
                    foreach (DataRow drTemp in dsEnd.Tables[1].Rows)
                    {
                        // A row counts only when all three fields are non-blank; one such row is
                        // enough, and none, including an empty table, adds the label.
                        if (drTemp["HostPromotors"].ToString().Trim() != "" && drTemp["HostPromtNature"].ToString().Trim() != "" && drTemp["ComposeRatio"].ToString().Trim() != "")
                        {
                            bTemp = true;
                            break;
                        }
                    }
                    if (!bTemp)
                    {
                        strTemp = strTemp + "企业股份外资情况表、";
                    }
                }
                if (strTemp != "")
                {
                    // Every label ends with the "、" separator, so the last character is cut off;
                    // missing company name and e-mail give "企业名称、电子邮箱".
                    strTemp = strTemp.Substring(0, strTemp.Length - 1);
                    strErrMsg = strTemp;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (ccCommand != null)
                    ccCommand.Dispose();
                m_UserInfo.CloseDbDataAdapter(ccAdapter);

                ccAdapter = null;
                ccCommand = null;
                m_UserInfo.CloseConnection();
                if (dsEnd != null)
                    dsEnd.Dispose();
                dsEnd = null;
            }
        }

        /// <summary>
        /// Asks the receive service whether the application's staff pass a regional personnel
        /// check, sending names and ID numbers as a compressed DataSet. Applications of the matched
        /// type return true without contacting the service, and only the prefixes "12" and "20"
        /// reach a service method.
        /// </summary>
        public bool JudgeUserIsInZJCase(string strID, string strAptitudeKindNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand ccCommand = null;
            BelralinDataAdapter ccAdapter = null;
            DataSet dsEnd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            byte[] btTemp = null;
            Epdm.OperationLogic.EIReceiveService.EIReceiveService objEIReceiveService = null;
            string strLicense = "LICENSE_PLACEHOLDER"; //许可证
            string strPassWord = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("PASSWORD_PLACEHOLDER"));
            bool bMiss = false;
            try
            {
                strID = ToSqlInteger(strID);
                ccCommand = m_UserInfo.CreateCommand();
                // The type test uses a different table and value depending on kind: ATypeNum '007'
                // in tbAptitude, or 1 in YTH_Aptitude for kind "004".
                if (strAptitudeKindNum != "004")
                {
                    ccCommand.CommandText = "select count(*) from tbAptitude where ATypeNum='007' and  AptitudeNum=" + strID;
                    if (int.Parse(ccCommand.ExecuteScalar().ToString()) > 0)
                        bMiss = true;
                }
                else
                {
                    ccCommand.CommandText = "select count(*) from YTH_Aptitude where ATypeNum=1 and  AptitudeNum=" + strID;
                    if (int.Parse(ccCommand.ExecuteScalar().ToString()) > 0)
                        bMiss = true;
                }
                // A matching application is accepted at once, and no staff data is read or sent.
                if (bMiss)
                    return true;
                //专业资质人员是否在当地通过信息核实
                if (strAptitudeKindNum != "004")
                    ccCommand.CommandText = "select UserName,IDCard from tbAptitudeTech where AptitudeNum=" + strID;
                else
                    ccCommand.CommandText = "select UserName,IDCard from YTH_AptitudeTech where AptitudeNum=" + strID;
                dsEnd = new DataSet();
                ccAdapter = m_UserInfo.CreateDataAdapter(ccCommand);
                // The technical-staff names and ID numbers go into table "tbAptitudeTech"
                // whichever source table was queried, so the service sees the same table names for
                // both kinds.
                m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "tbAptitudeTech");
                if (strAptitudeKindNum != "004")
                    ccAdapter.SelectCommand.CommandText = "select UserName,IDCard from tbAptitudeRegPeople where AptitudeNum=" + strID;
                else
                    ccAdapter.SelectCommand.CommandText = "select UserName,IDCard from YTH_AptitudeRegPeople where AptitudeNum=" + strID;

                m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "tbAptitudeRegPeople");
                // Only kind "004" adds a third table of project managers to the data sent.
                if (strAptitudeKindNum == "004")
                {
                    ccAdapter.SelectCommand.CommandText = "select UserName,IDCard from YTH_AptitudePM where AptitudeNum=" + strID;
                    m_UserInfo.DataAdapterFill(ccAdapter, dsEnd, "tbAptitudePM");
                }
                // All tables in dsEnd are compressed into one byte array, which both service
                // methods receive.
                btTemp = Common.Belralin.CompressionDataSet(dsEnd, ref strErrMsg);
                if (m_UserInfo.ServerIP == "")
                {
                    strErrMsg = "服务器地址为空，请重新获取服务器地址！";
                    return false;
                }
                bool bGuangXi = false;
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.147") || m_UserInfo.ServerIP.Trim().Contains("operation.example") || m_UserInfo.ServerIP.Trim().Contains("sys69.region.example"))
                        bGuangXi = true;
                }
                bool bTemp = GetServerUrl(bGuangXi, out strErrMsg);
                if (!bTemp)
                {
                    strErrMsg = "重新获取服务器地址失败！";
                    return false;
                }
                GetEIReceiveService(m_UserInfo.ServerIP, out objEIReceiveService);
                int iTemp = 0;
                // The first two characters of FullCorpCode choose the service method; any other
                // prefix leaves iTemp at 0, so the method returns false with the message left by
                // GetServerUrl.
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                    iTemp = objEIReceiveService.JudgeUserIsInZJCase(strLicense, strPassWord, m_UserInfo.FullCorpCode, btTemp, out strErrMsg);
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20")
                    iTemp = objEIReceiveService.JudgeUserIsInGXCase(strLicense, strPassWord, m_UserInfo.FullCorpCode, btTemp, out strErrMsg);
                if (iTemp == 1)
                    return true;
                return false;

            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (ccCommand != null)
                    ccCommand.Dispose();
                m_UserInfo.CloseDbDataAdapter(ccAdapter);

                ccAdapter = null;
                ccCommand = null;
                m_UserInfo.CloseConnection();
                if (dsEnd != null)
                    dsEnd.Dispose();
                dsEnd = null;
                if (objEIReceiveService != null)
                {
                    objEIReceiveService.Dispose();
                    objEIReceiveService = null;
                }
            }
        }

        /// <summary>
        /// Checks that the required scans are attached before an application is sent. It returns
        /// true when no scan group is defined for the kind and type; otherwise it needs a report
        /// record, at least one detail row, and a scan for every required sign, with special rules
        /// for signs 107 to 110.
        /// </summary>
        public bool TestAnHuiImageIsAdd(string strID, string strAptitudeKindNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand ccCommand = null;
            BelralinDataAdapter ccAdapter = null;
            DataTable dtableFiles = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                strID = ToSqlInteger(strID);
                ccCommand = m_UserInfo.CreateCommand();
                if (strAptitudeKindNum != "004")
                    ccCommand.CommandText = "select ATypeNum from tbAptitude where AptitudeNum=" + strID;
                else
                    ccCommand.CommandText = "select ATypeNum from YTH_Aptitude where AptitudeNum=" + strID;
                // A missing application row makes ExecuteScalar return null, so ToString throws
                // and the catch returns false with the exception text.
                string strATypeNum = ccCommand.ExecuteScalar().ToString();
                // Kind "002" is matched on kind alone; every other kind must also match the
                // application's ATypeNum, which therefore has to be numeric.
                if (strAptitudeKindNum == "002")
                    ccCommand.CommandText = "select count(*) from tbReportImageGroupDic where ApKindNum=" + int.Parse(strAptitudeKindNum);
                else
                    ccCommand.CommandText = "select count(*) from tbReportImageGroupDic where ApKindNum=" + int.Parse(strAptitudeKindNum) + " and ATypeNum=" + int.Parse(strATypeNum);
                // Zero dictionary rows means nothing is required, so the application passes
                // without any scan check.
                if (int.Parse(ccCommand.ExecuteScalar().ToString()) <= 0)
                {
                    return true;
                }
                if (strAptitudeKindNum != "004")
                    ccCommand.CommandText = "select Row_GUID from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                else
                    ccCommand.CommandText = "select Row_GUID from YTH_AptitudeBasicInfo where AptitudeNum=" + strID;

                // The basic-info GUID links the application to its scan records; quotes are
                // doubled because it is embedded inside quoted SQL literals.
                string strBasicInfoGuid = ccCommand.ExecuteScalar().ToString().Replace("'", "''");
                ccAdapter = m_UserInfo.CreateDataAdapter(ccCommand);
                ccAdapter.SelectCommand.CommandText = "select count(*) from tbReportManage where ID='" + strBasicInfoGuid + "'";
                // A missing report header and a header with no detail rows give the same message.
                if (int.Parse(ccAdapter.SelectCommand.ExecuteScalar().ToString()) <= 0)
                {
                    strErrMsg = "当前资质申请还未添加扫描件，请先添加扫描件！";
                    return false;
                }
                ccAdapter.SelectCommand.CommandText = "select count(*) from tbReportDetail where ReportNum='" + strBasicInfoGuid + "'";
                if (int.Parse(ccAdapter.SelectCommand.ExecuteScalar().ToString()) <= 0)
                {
                    strErrMsg = "当前资质申请还未添加扫描件，请先添加扫描件！";
                    return false;
                }
                // The left join keeps detail rows whose sign has no dictionary entry; their
                // ImageSignName is empty.
                ccAdapter.SelectCommand.CommandText = "select A.*,B.Name as ImageSignName from tbReportDetail A left join tbImageSign B on A.ImageSignNum=B.ID where A.ReportNum='" + strBasicInfoGuid + "'";
                dtableFiles = new DataTable();
                m_UserInfo.DataAdapterFill(ccAdapter, dtableFiles);
                bool bTemp = true;
                bool b107 = true;
                bool b108 = true;
                bool b109 = true;
                bool b110 = true;
                string strTemp = "";
                string strTemp2 = "";
                if (dtableFiles.Rows.Count > 0)
                {
                    foreach (DataRow drFile in dtableFiles.Rows)
                    {
                        // A blank ReportImageId marks a required scan that has not been attached
                        // yet.
                        if (drFile["ReportImageId"].ToString().Trim() == "")
                        {
                            if (drFile["ImageSignNum"].ToString() == "107")//固定场所产权证
                            {
                                b107 = false;
                            }
                            else if (drFile["ImageSignNum"].ToString() == "108")
                            {
                                b108 = false;
                            }
                            else if (drFile["ImageSignNum"].ToString() == "109")
                            {
                                b109 = false;
                            }
                            else if (drFile["ImageSignNum"].ToString() == "110")
                            {
                                b110 = false;
                            }
                            else
                            {
                                // Any other missing sign fails at once and the loop stops at the
                                // first one, keeping the sign name or, if the sign has no name,
                                // the row's UserName for the message.
                                bTemp = false;
                                if (drFile["ImageSignName"].ToString().Trim() != "")
                                    strTemp = drFile["ImageSignName"].ToString();
                                else
                                    strTemp2 = drFile["UserName"].ToString();
                                break;
                            }
                        }
                    }
                }
                if (bTemp)
                {
                    // Signs 107 and 108 stand in for each other, so the check fails only when both
                    // are missing.
                    if (b107 == false && b108 == false)
                    {
                        bTemp = false;
                        strTemp = "固定办公场所产权证或固定办公场所出租（借）方产权证";
                    }
                    // With 107 missing but 108 present, 109 or 110 must be there; for example,
                    // 107, 109 and 110 all missing while 108 is present fails, but adding 109
                    // passes. This case and the previous one cannot both match, since one needs
                    // 108 missing and the other 108 present.
                    if (b107 == false && b108 != false && b109 == false && b110 == false)
                    {
                        bTemp = false;
                        strTemp = "固定办公场所租赁合同或固定办公场所借用协议";
                    }

                }
                if (!bTemp)
                {
                    // The sign name is used when known, otherwise the person's name from the
                    // unattached detail row.
                    if (strTemp != "")
                        strErrMsg = "当前资质申请的扫描件还未添加全，" + strTemp + "未添加，请先添加全再发送！";
                    else
                        strErrMsg = "当前资质申请的扫描件还未添加全，" + strTemp2 + "的扫描件未添加，请先添加全再发送！";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (ccCommand != null)
                    ccCommand.Dispose();
                m_UserInfo.CloseDbDataAdapter(ccAdapter);

                ccAdapter = null;
                ccCommand = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取未注册服务人数
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="IsShiWuSuo"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public int ReadNotRegPeopleTotal(string strID, out bool IsShiWuSuo, out string strErrMsg)
        {
            // Returns the stored count of unregistered service staff, 0 when no value is stored
            // and -1 on error. IsShiWuSuo reports whether the application has a non-null
            // AppCertNum under one of the listed Trade codes.
            IsShiWuSuo = false;
            strErrMsg = "";
            BelralinCommand ccCommand = null;
            object o = null;
            string strSQL = "";
            string strSQL2 = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return -1;
            try
            {
                strID = ToSqlInteger(strID);
                // Both statements are built before the command exists; the Trade list is fixed in
                // the SQL.
                strSQL = string.Format( "select AppCertNum from tbAptitude  where aptitudenum={0} and Trade in(330,331,332,333,334,931,932,933,934)",strID);
                strSQL2 = "select NotRegPeopleTotal from tbAptitudePeople where aptitudenum=" + strID;
                ccCommand = m_UserInfo.CreateCommand();
                ccCommand.CommandText = strSQL;
                o = ccCommand.ExecuteScalar();
                // No row and a NULL AppCertNum both give false, so only a stored certificate
                // number under a listed trade sets IsShiWuSuo.
                if (o == null || o == DBNull.Value)
                    IsShiWuSuo = false;
                else
                    IsShiWuSuo = true;
                ccCommand.CommandText = strSQL2;
                o = ccCommand.ExecuteScalar();
                // A missing tbAptitudePeople row or a NULL count both return 0; a non-integer
                // value throws and becomes -1.
                if (o == null || o == DBNull.Value)
                    return 0;
                else
                    return int.Parse(o.ToString());
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                // -1 is kept apart from 0 so callers can tell a failure from an empty count;
                // IsShiWuSuo keeps whatever value it had when the exception occurred.
                return -1;
            }
            finally
            {
                if (ccCommand != null)
                    ccCommand.Dispose();
                ccCommand = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Checks that RegCode and CorpCode agree with FullCorpCode through UserInfo.check, passing
        /// CorpCode as both the second and third argument. Characters 1 to 6 of the result must
        /// equal FullCorpCode exactly; a result of "X123456" matches "123456", and an empty or
        /// shorter result fails before Substring is reached.
        /// </summary>
        private bool CheckFullcorpcode(out string strErrMsg)
        {
            strErrMsg = "";
            string tcode = UserInfo.check(m_UserInfo.RegCode, m_UserInfo.CorpCode, m_UserInfo.CorpCode);
            if (tcode == "" || tcode.Length < 7 || tcode.Substring(1, 6) != m_UserInfo.FullCorpCode)
            {
                strErrMsg = "请确认企业组织机构代码、注册号、全国唯一编码输入正确！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Trims the value, parses it as a 64-bit integer and prints it back with invariant
        /// formatting, so " 0042 " becomes "42" and the text put into SQL is only digits with an
        /// optional leading minus sign. Non-numeric text throws FormatException, values beyond the
        /// long range throw OverflowException, and null throws; every caller here makes this call
        /// inside its try block, so these become error messages.
        /// </summary>
        private static string ToSqlInteger(string strValue)
        {
            return long.Parse(strValue.Trim()).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
