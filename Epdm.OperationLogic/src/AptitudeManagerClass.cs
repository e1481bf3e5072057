/*
 * Loads lookup tables into the dictionary DataSet held by the shared user-info object, and
 * resolves service addresses from a name-server web service. Resolved addresses are cached as
 * properties on that same object and saved, on a best-effort basis, to the local tbFtp table.
 * GetServerUrl fetches every address in one pass, and the province, image, out-of-Beijing and P2P
 * methods refresh a single address with the same registration checks. The Get*Service methods
 * build web-service clients from cached values and apply the shared timeout and proxy settings.
 * Every database method opens the connection through m_UserInfo and closes it again before
 * returning, so calls do not overlap on it.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// The one object every method reads and writes: it owns the database connection, the
        /// DidscDS dictionary DataSet, the proxy settings and all the cached server addresses.
        /// Anything one method stores here is what later methods, and later instances that receive
        /// the same object, will see.
        /// </summary>
        UserInfo m_UserInfo = null;
        /// <summary>
        /// The user-info object is taken once, at construction, so each method of this instance
        /// works against the same connection and cache.
        /// </summary>
        public AptitudeManagerClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }
        /// <summary>
        /// 读取本地字典表
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool ReadAptitudeManagerrDiscDataSet(out string strErrMsg)
        {
            // The out parameter is set first so it holds a defined value on every return path. The
            // method returns true even when all four tables were already present, though it still
            // opens and closes the connection to do so.
            strErrMsg = "";

            // Both start as null so the finally block can tell which objects were actually created
            // before a failure.
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tTempAdapter = null;
            // The connection opens before the try block, so a failure here returns early without
            // reaching the cleanup in finally.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                tempCommand = m_UserInfo.CreateCommand();
                // One adapter is reused for every table by swapping its SelectCommand text before
                // each fill.
                tTempAdapter = m_UserInfo.CreateDataAdapter(tempCommand);

                // The load-once test is by table name. If the second fill throws, the first table
                // stays in DidscDS, and the next call skips it and resumes at the second. To force
                // a reload, a caller would have to remove the table from DidscDS first.
                if (!m_UserInfo.DidscDS.Tables.Contains("TBPRINCIPALUNITDIC"))
                {
                    tTempAdapter.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                    // The target table name is passed explicitly, and it is the same name the
                    // Contains check looks for. A different name here would cause the table to be
                    // fetched again on every call.
                    m_UserInfo.DataAdapterFill(tTempAdapter, m_UserInfo.DidscDS, "TBPRINCIPALUNITDIC");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    tTempAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(tTempAdapter, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
                {
                    tTempAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(tTempAdapter, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    tTempAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(tTempAdapter, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }            
                // Reached only after every missing table has been filled; an exception in any fill
                // skips this and goes to the catch block.
                return true;
            }
            catch (Exception Ex)
            {
                // Only the exception message is passed back. Tables filled before the failure are
                // kept in DidscDS rather than rolled back.
                strErrMsg = Ex.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on both success and failure, so the shared connection is closed
                // after every call.
                if (tempCommand != null)
                    tempCommand.Dispose();
                // The command is disposed first, then the adapter is released and the connection
                // is closed. The locals are cleared so nothing keeps the released objects.
                tempCommand = null;
                m_UserInfo.CloseDbDataAdapter(tTempAdapter);
                m_UserInfo.CloseConnection();
                tTempAdapter = null;
            }
        }
        /// <summary>
        /// 读取地市
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool ReadAptitudeCityList(out string strErrMsg)
        {
            // Uses the same open, fill-if-absent, close sequence as the dictionary loader. It
            // touches only the TBCITYDIC table, so the two loaders can be called in either order.
            strErrMsg = "";
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tTempAdapter = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                tempCommand = m_UserInfo.CreateCommand();
                tTempAdapter = m_UserInfo.CreateDataAdapter(tempCommand);

                // The city table follows the same load-once rule as the other lookup tables.
                if (!m_UserInfo.DidscDS.Tables.Contains("TBCITYDIC"))
                {
                    tTempAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    m_UserInfo.DataAdapterFill(tTempAdapter, m_UserInfo.DidscDS, "TBCITYDIC");
                }
                return true;
            }
            catch (Exception Ex)
            {
                strErrMsg = Ex.Message;
                return false;
            }
            finally
            {
                // Runs whether the fill succeeded or threw. Cleanup order matches the dictionary
                // loader: command, then adapter, then connection.
                if (tempCommand != null)
                    tempCommand.Dispose();
                m_UserInfo.CloseDbDataAdapter(tTempAdapter);
                tTempAdapter = null;
                tempCommand = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubling single quotes keeps a value that contains ' from ending the SQL or filter
            // literal early. Null passes through unchanged, and string.Format then renders it as
            // an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 读取评审服务器地址
        /// </summary>
        /// <param name="IsReGet"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetServerUrl(bool IsReGet, out string strErrMsg)
        {
            // The steps run in a fixed order: the cache check, the registration checks, one
            // name-server session for every entry, the required-address checks, and finally the
            // local save. Any exception during the name-server session returns false before the
            // save step runs.
            strErrMsg = "";
            // Without IsReGet, a non-empty cached ServerIP skips the whole lookup, so the other
            // addresses are not refreshed either.
            if (IsReGet == false && m_UserInfo.ServerIP != "")
                return true;
            // The empty code and the two placeholder codes count as "not registered" and stop the
            // lookup before any network call.
            if (m_UserInfo.FullCorpCode == "" ||
                m_UserInfo.FullCorpCode == "000001" ||
                m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            // This runs after the empty and placeholder tests. A single-character code such as "7"
            // reaches this point and is rejected here, before Substring would fail on it.
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            // The name-server key is "0" plus the first two characters of the corp code; for a
            // code of "110105" this sends "011". The length check above keeps Substring from
            // throwing.
            string strFullcorpcode = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            // Each of these locals holds the raw reply for one entry. They start as empty strings
            // and are written to tbFtp exactly as received, which is separate from the cached
            // property that is set only for non-null replies.
            string strResult = "";
            string strExternResult = "";
            string strExternReportResult = "";
            string strZCRYNameServerUrl = "";
            string zCRYNameServerUrl_Center = string.Empty;

            string zCRYClientType = string.Empty;
            string anHuiWsUrl = string.Empty;
            string ganSuWsUrl = string.Empty;
            string xinJiangWsUrl = string.Empty;
            string beiJingWsUrl = string.Empty;
            string neiMengWsUrl = string.Empty;
            string imageServiceUrl = string.Empty;
            string csFileServiceUrl = string.Empty;


            string strP2pResult = "";
            // Declared outside the try block so the finally block can release it after both
            // success and failure.
            Epdm.OperationLogic.BelralinService.NameServer tempNameServer = null;
            try
            {
                tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                // An empty ProxyUrl means direct calls. Credentials are attached only when a proxy
                // user name is also set, and the password is passed as stored, even when it is
                // empty.
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                // A null reply leaves the cached address as it was. The validation further down
                // then checks that cached value, not this reply.
                strResult = tempNameServer.getConfigUrl(2602, "0", strFullcorpcode);
                if (strResult != null)
                    m_UserInfo.ServerIP = strResult;
                // Entry 2601 uses the same corp-derived key as 2602. Its reply becomes
                // ReportServerIP, which is one of the three addresses that must be present at the
                // end.
                strExternResult = tempNameServer.getConfigUrl(2601, "0", strFullcorpcode);
                if (strExternResult != null)
                    m_UserInfo.ReportServerIP = strExternResult;
                // The P2P entry is requested with "0" for both arguments rather than the corp key,
                // so every registered corp gets the same address.
                strP2pResult = tempNameServer.getConfigUrl(2520, "0", "0");
                // The P2P base URL always ends with "/" so callers can append page names. An empty
                // reply stays empty so the check below still catches it. A null reply would throw
                // here and land in the catch block.
                if (strP2pResult != "" && !strP2pResult.EndsWith("/"))
                    strP2pResult += "/";
                // Because the trailing-slash step above dereferences the reply, this null check
                // never sees a null. A null reply has already thrown by this point.
                if (strP2pResult != null)
                    m_UserInfo.P2pServerIP = strP2pResult;

                // int.Parse drops leading zeros, so a ProvinceNum of "05" becomes "5". A
                // non-numeric value throws and fails the whole lookup.
                string provinceNum = m_UserInfo.ProvinceNum != "" ? int.Parse(m_UserInfo.ProvinceNum).ToString() : "0";
                // Management department "47" always uses the name-server entry for "32", whatever
                // its own province is.
                if (m_UserInfo.ZCRY_ManageDeptNum == "47")
                    strZCRYNameServerUrl = tempNameServer.getConfigUrl(20, "20", "32");
                else
                    strZCRYNameServerUrl = tempNameServer.getConfigUrl(20, "20", provinceNum);
                if (strZCRYNameServerUrl != null)
                    m_UserInfo.ZCRY_NameServerUrl = strZCRYNameServerUrl;
                // The central entry is always requested with province "0". Its value is compared
                // with the provincial reply just below, so both must be fetched before the client
                // type is decided.
                zCRYNameServerUrl_Center = tempNameServer.getConfigUrl(20, "20", "0");
                if (zCRYNameServerUrl_Center != null)
                    m_UserInfo.ZCRY_NameServerUrl_Center = zCRYNameServerUrl_Center;
                // When the provincial expert name server matches the central one, the client runs
                // in mixed-province mode. That mode also decides below which specialty types are
                // opened.
                if (strZCRYNameServerUrl == zCRYNameServerUrl_Center)
                {
                    zCRYClientType = "VER_MIXPROVINCE";
                }
                else
                {
                    zCRYClientType = "VER_INDPROVINCE";
                }
                // The client type is stored before the ProConf.xml step. If that step throws, the
                // method returns false, but ZCRY_ClientType already holds the new value.
                m_UserInfo.ZCRY_ClientType = zCRYClientType;

                //专家库特殊处理
                string exePath = m_UserInfo.ApplicationPath + "\\ProConf.xml";
                // The ProConf.xml override is optional. It applies only when a row matches the
                // current management department, and only the first matching row is used.
                if (System.IO.File.Exists(exePath))
                {
                    DataSet ds = new DataSet();
                    // ReadXml infers the table layout from the file itself. The filter below
                    // relies on the first inferred table having ManageDepartNum and ClientType
                    // columns; a file without a table or without those columns throws and fails
                    // the whole lookup.
                    ds.ReadXml(exePath);
                    // The department number goes into a DataTable.Select filter expression, so
                    // single quotes are doubled to keep the expression valid.
                    DataRow[] drs = ds.Tables[0].Select(string.Format("ManageDepartNum='{0}'", EscapeSqlValue(m_UserInfo.ZCRY_ManageDeptNum)));
                    // When no row matches, the three ZCRY_QY flags keep whatever values they
                    // already had; nothing resets them here.
                    if (drs.Length > 0)
                    {
                        // A null ClientType cell converts to an empty string, which has no ";" and
                        // therefore falls through to the default flags below.
                        string clientType = drs[0]["ClientType"].ToString();
                        // The text after the first ";" must hold at least two characters, one per
                        // flag. A shorter value makes Substring throw, and the whole lookup fails.
                        // A third character, if present, sets SecondImage; otherwise it defaults
                        // to "0".
                        if (clientType.Contains(";"))
                        {
                            // Worked example: the value "A;101" splits into "A" and "101", giving
                            // FirstSigPic "1", SecondSigPic "0" and SecondImage "1". The value
                            // "A;10" gives "1", "0" and the default "0". Text after a second ";"
                            // is ignored.
                            string[] romStr = clientType.Split(';');
                            m_UserInfo.ZCRY_QY_FirstSigPic = romStr[1].Substring(0, 1);
                            m_UserInfo.ZCRY_QY_SecondSigPic = romStr[1].Substring(1, 1);
                            if (romStr[1].Length > 2)
                            {
                                m_UserInfo.ZCRY_QY_SecondImage = romStr[1].Substring(2, 1);
                            }
                            else
                            {
                                m_UserInfo.ZCRY_QY_SecondImage = "0";
                            }
                        }
                        else
                        {
                            // These fixed defaults apply only when a matching row exists but its
                            // ClientType contains no ";".
                            m_UserInfo.ZCRY_QY_FirstSigPic = "1";
                            m_UserInfo.ZCRY_QY_SecondSigPic = "0";
                            m_UserInfo.ZCRY_QY_SecondImage = "0";
                        }
                    }
                }
                //安徽外省备案服务
                anHuiWsUrl = tempNameServer.getConfigUrl(2603, "0", strFullcorpcode);
                if (anHuiWsUrl != null)
                    m_UserInfo.AnHuiServerIP = anHuiWsUrl;
                //甘肃外省备案服务
                ganSuWsUrl = tempNameServer.getConfigUrl(2604, "0", strFullcorpcode);
                if (ganSuWsUrl != null)
                    m_UserInfo.GanSuServerIP = ganSuWsUrl;
                //进疆外省备案服务
                xinJiangWsUrl = tempNameServer.getConfigUrl(2605, "0", strFullcorpcode);
                if (xinJiangWsUrl != null)
                    m_UserInfo.XinJiangServerIP = xinJiangWsUrl;
                //进京外省备案服务
                beiJingWsUrl = tempNameServer.getConfigUrl(2606, "0", strFullcorpcode);
                if (beiJingWsUrl != null)
                    m_UserInfo.BeiJingServerIP = beiJingWsUrl;
                //内蒙古外省备案服务
                neiMengWsUrl = tempNameServer.getConfigUrl(2607, "0", strFullcorpcode);
                if (neiMengWsUrl != null)
                    m_UserInfo.NeiMengServerIP = neiMengWsUrl;
                //扫描件图片服务器
                imageServiceUrl = tempNameServer.getConfigUrl(2608, "0", strFullcorpcode);
                // Entry 2608 is also refreshed on its own by GetImageServerUrl, which writes it to
                // the same cached property and tbFtp column.
                if (imageServiceUrl != null)
                    m_UserInfo.ImageServerIP = imageServiceUrl;
                //文件上报服务器
                csFileServiceUrl = tempNameServer.getConfigUrl(2610, "0", strFullcorpcode);
                if (csFileServiceUrl != null)
                    m_UserInfo.CsFileServerIP = csFileServiceUrl;
            }
            catch (Exception Ex)
            {
                // The prefix message is combined with the exception text. Properties assigned
                // before the failing call keep their new values, so the cache can be left partly
                // refreshed.
                strErrMsg = "读取资质申报接收服务器以及信息服务平台地址失败，请稍候再试！" + Ex.Message;
                return false;
            }
            finally
            {
                // A throwing NameServer constructor would leave this null and make Dispose throw
                // from the finally block.
                tempNameServer.Dispose();
                tempNameServer = null;
            }
            // Only the filing, report and P2P addresses are required. The provincial, image and
            // file addresses may come back empty without failing the call.
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "资质申报接收服务器地址不存在！";
                return false;
            }
            if (m_UserInfo.ReportServerIP == "")
            {
                strErrMsg = "统计报表接收服务器地址不存在！";
                return false;
            }
            if (m_UserInfo.P2pServerIP == "")
            {
                strErrMsg = "信息服务平台服务器地址不存在！";
                return false;
            }
            // The save step runs only after all three required addresses are present. An
            // InitConnection failure leaves its message in strErrMsg, yet the method still returns
            // true.
            BelralinCommand tempCommand = null;
            // Persisting to tbFtp is best effort. A failed connection or update still returns
            // true, and the in-memory addresses stay in effect.
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    // A single command object carries both updates in sequence, and each update
                    // replaces its CommandText before executing.
                    tempCommand = m_UserInfo.CreateCommand();
                    // The update has no WHERE clause, so it rewrites every row of tbFtp. Values
                    // are written as returned, which may be null or empty, even where the cached
                    // property kept an older value.
                    tempCommand.CommandText = string.Format("update tbFtp set APTITUDECASEWSURL='{0}',WEBSERVICEURL='{1}',P2pUrl='{2}',StateNum='{3}'," +
                        "ZCRY_NameServerUrl='{4}',"+
                        "ZCRY_ClientType='{5}',"+
                        "AnHuiWsUrl='{6}',"+
                        "GanSuWsUrl='{7}',"+
                        "XinJiangWsUrl='{8}',"+
                        "BeiJingWsUrl='{9}',"+
                        "NeiMengWsUrl='{10}',"+
                        "ZCRY_NameServerUrl_Center='{11}',"+
                        "ImageServiceUrl='{12}',"+
                        "CsFileServiceUrl='{13}'" , 
                        EscapeSqlValue(strResult), EscapeSqlValue(strExternResult), EscapeSqlValue(strP2pResult), EscapeSqlValue(strFullcorpcode), EscapeSqlValue(strZCRYNameServerUrl), 
                        EscapeSqlValue(zCRYClientType), EscapeSqlValue(anHuiWsUrl), EscapeSqlValue(ganSuWsUrl), EscapeSqlValue(xinJiangWsUrl), EscapeSqlValue(beiJingWsUrl), EscapeSqlValue(neiMengWsUrl), EscapeSqlValue(zCRYNameServerUrl_Center),
                        EscapeSqlValue(imageServiceUrl), EscapeSqlValue(csFileServiceUrl));
                    // The tbFtp update runs before the specialty update inside the same try block.
                    // If it throws, the specialty table is left unchanged.
                    tempCommand.ExecuteNonQuery();


                    //专家库的关闭职称和学历
                    if (zCRYClientType == "VER_MIXPROVINCE")
                    {
                        tempCommand.CommandText = "UPDATE ZCRY_tbSpecialtyTypeDic SET IsOpened = 0 WHERE SpecialtyTypeNum IN (2, 12)";
                    }
                    else
                    {
                        tempCommand.CommandText = "UPDATE ZCRY_tbSpecialtyTypeDic SET IsOpened = 1 WHERE SpecialtyTypeNum IN (2, 12)";
                    }
                    tempCommand.ExecuteNonQuery();


                }
                catch (Exception)
                {
                }
                finally
                {
                    if (tempCommand != null)
                        tempCommand.Dispose();
                    tempCommand = null;
                    // The connection is closed after both success and a swallowed exception,
                    // matching the open and close pairing in every other method.
                    m_UserInfo.CloseConnection();
                }
            }
            return true;
        }
        #region 外省备案服务

        /// <summary>
        /// 服务器地址刷新，安徽外省备案刷新
        /// </summary>
        /// <param name="IsReGet"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetAnHuiServerUrl(bool IsReGet, out string strErrMsg)
        {
            // Runs the same cache and registration checks as GetServerUrl, but fetches only entry
            // 2603 and stores only AnHuiServerIP. Unlike GetServerUrl, its failure message does
            // not include the exception text.
            strErrMsg = "";
            if (IsReGet == false && m_UserInfo.AnHuiServerIP != "")
                return true;
            if (m_UserInfo.FullCorpCode == "" ||
                m_UserInfo.FullCorpCode == "000001" ||
                m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            // The key is built exactly as in GetServerUrl, so both methods ask the name server for
            // the same Anhui entry.
            string strFullcorpcode = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            string strResult = "";
            Epdm.OperationLogic.BelralinService.NameServer tempNameServer = null;
            try
            {
                tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                // 安徽省外省备案
                strResult = tempNameServer.getConfigUrl(2603, "0", strFullcorpcode);
                if (strResult != null)
                    m_UserInfo.AnHuiServerIP = strResult;
            }
            catch (Exception Ex)
            {
                // The caught exception is not included in strErrMsg; only the fixed prompt reaches
                // the caller.
                strErrMsg = "读取安徽外省备案服务器地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                tempNameServer.Dispose();
                tempNameServer = null;
            }

            // Trim makes an address of only spaces count as missing. The full GetServerUrl does
            // not trim its checks.
            if (m_UserInfo.AnHuiServerIP.Trim() == "")
            {
                strErrMsg = "安徽外省备案接收服务器地址不存在！";
                return false;
            }
            // The save step runs only after the trimmed check above has passed. A connection
            // failure still ends in a true return, with strErrMsg set by InitConnection.
            BelralinCommand tempCommand = null;
            // As in GetServerUrl, a failed local save is ignored and the method still returns
            // true.
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    tempCommand = m_UserInfo.CreateCommand();
                    // The update writes strResult, which may be null. In that case it clears the
                    // column even though the cached address was kept.
                    tempCommand.CommandText = string.Format("update tbFtp set AnHuiWsUrl='{0}'", EscapeSqlValue(strResult));
                    tempCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (tempCommand != null)
                        tempCommand.Dispose();
                    tempCommand = null;
                    m_UserInfo.CloseConnection();
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes only the Inner Mongolia address, entry 2607, with the same checks and save
        /// rules as the Anhui version.
        /// </summary>
        public bool GetNeiMengServerUrl(bool IsReGet, out string strErrMsg)
        {
            strErrMsg = "";
            // The cache test compares against "" without trimming. A cached value made only of
            // spaces therefore counts as present and returns true at once, even though the later
            // trimmed check would reject that same value.
            if (IsReGet == false && m_UserInfo.NeiMengServerIP != "")
                return true;
            if (m_UserInfo.FullCorpCode == "" ||
                m_UserInfo.FullCorpCode == "000001" ||
                m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            string strFullcorpcode = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            string strResult = "";
            Epdm.OperationLogic.BelralinService.NameServer tempNameServer = null;
            try
            {
                tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                // 内蒙古自治区外省备案
                strResult = tempNameServer.getConfigUrl(2607, "0", strFullcorpcode);
                if (strResult != null)
                    m_UserInfo.NeiMengServerIP = strResult;
            }
            catch (Exception)
            {
                strErrMsg = "读取内蒙外省备案服务器地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                tempNameServer.Dispose();
                tempNameServer = null;
            }

            // This reads the cached property, so a null reply combined with an older cached value
            // still passes, while the save below writes an empty value for that null reply.
            if (m_UserInfo.NeiMengServerIP.Trim() == "")
            {
                strErrMsg = "内蒙外省备案接收服务器地址不存在！";
                return false;
            }
            BelralinCommand tempCommand = null;
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    tempCommand = m_UserInfo.CreateCommand();
                    tempCommand.CommandText = string.Format("update tbFtp set NeiMengWsUrl='{0}'", EscapeSqlValue(strResult));
                    tempCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (tempCommand != null)
                        tempCommand.Dispose();
                    tempCommand = null;
                    m_UserInfo.CloseConnection();
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes only the Gansu address, entry 2604, with the same checks and save rules as the
        /// Anhui version.
        /// </summary>
        public bool GetGanSuServerUrl(bool IsReGet, out string strErrMsg)
        {
            strErrMsg = "";
            if (IsReGet == false && m_UserInfo.GanSuServerIP != "")
                return true;
            if (m_UserInfo.FullCorpCode == "" ||
                m_UserInfo.FullCorpCode == "000001" ||
                m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            // For a corp code of "620102", the key sent is "062". Every single-address method
            // derives its key the same way.
            string strFullcorpcode = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            string strResult = "";
            Epdm.OperationLogic.BelralinService.NameServer tempNameServer = null;
            try
            {
                tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                // 甘肃外省备案
                strResult = tempNameServer.getConfigUrl(2604, "0", strFullcorpcode);
                if (strResult != null)
                    m_UserInfo.GanSuServerIP = strResult;
            }
            catch (Exception Ex)
            {
                strErrMsg = "读取甘肃外省备案服务器地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                tempNameServer.Dispose();
                tempNameServer = null;
            }

            // Only the Gansu address is validated. The other cached addresses are neither read nor
            // changed by this method.
            if (m_UserInfo.GanSuServerIP.Trim() == "")
            {
                strErrMsg = "甘肃外省备案接收服务器地址不存在！";
                return false;
            }
            BelralinCommand tempCommand = null;
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    tempCommand = m_UserInfo.CreateCommand();
                    tempCommand.CommandText = string.Format("update tbFtp set GanSuWsUrl='{0}'", EscapeSqlValue(strResult));
                    tempCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (tempCommand != null)
                        tempCommand.Dispose();
                    tempCommand = null;
                    m_UserInfo.CloseConnection();
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes only the Xinjiang address, entry 2605, with the same checks and save rules as
        /// the Anhui version.
        /// </summary>
        public bool GetXinJiangServerUrl(bool IsReGet, out string strErrMsg)
        {
            strErrMsg = "";
            if (IsReGet == false && m_UserInfo.XinJiangServerIP != "")
                return true;
            if (m_UserInfo.FullCorpCode == "" ||
                m_UserInfo.FullCorpCode == "000001" ||
                m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            string strFullcorpcode = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            string strResult = "";
            Epdm.OperationLogic.BelralinService.NameServer tempNameServer = null;
            try
            {
                tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                // 进疆外省备案
                strResult = tempNameServer.getConfigUrl(2605, "0", strFullcorpcode);
                if (strResult != null)
                    m_UserInfo.XinJiangServerIP = strResult;
            }
            catch (Exception Ex)
            {
                strErrMsg = "读取进疆备案服务器地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                tempNameServer.Dispose();
                tempNameServer = null;
            }

            if (m_UserInfo.XinJiangServerIP.Trim() == "")
            {
                strErrMsg = "进疆备案接收服务器地址不存在！";
                return false;
            }
            BelralinCommand tempCommand = null;
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    tempCommand = m_UserInfo.CreateCommand();
                    // Only the XinJiangWsUrl column is set, on every row of tbFtp. The other
                    // columns written by GetServerUrl keep their saved values.
                    tempCommand.CommandText = string.Format("update tbFtp set XinJiangWsUrl='{0}'", EscapeSqlValue(strResult));
                    tempCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (tempCommand != null)
                        tempCommand.Dispose();
                    tempCommand = null;
                    m_UserInfo.CloseConnection();
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes only the Beijing address, entry 2606, with the same checks and save rules as
        /// the Anhui version.
        /// </summary>
        public bool GetBeiJingServerUrl(bool IsReGet, out string strErrMsg)
        {
            strErrMsg = "";
            // Like the other single-province methods, a false IsReGet returns true immediately
            // when BeiJingServerIP is already non-empty, without checking registration.
            if (IsReGet == false && m_UserInfo.BeiJingServerIP != "")
                return true;
            if (m_UserInfo.FullCorpCode == "" ||
                m_UserInfo.FullCorpCode == "000001" ||
                m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            string strFullcorpcode = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            string strResult = "";
            Epdm.OperationLogic.BelralinService.NameServer tempNameServer = null;
            try
            {
                tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                // 外埠企业进京备案备案
                strResult = tempNameServer.getConfigUrl(2606, "0", strFullcorpcode);
                if (strResult != null)
                    m_UserInfo.BeiJingServerIP = strResult;
            }
            catch (Exception Ex)
            {
                strErrMsg = "读取外埠企业进京备案服务器地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                tempNameServer.Dispose();
                tempNameServer = null;
            }

            // The trimmed check runs after the finally block has released the name-server client,
            // so a failure here leaves nothing open.
            if (m_UserInfo.BeiJingServerIP.Trim() == "")
            {
                strErrMsg = "外埠企业进京备案接收服务器地址不存在！";
                return false;
            }
            BelralinCommand tempCommand = null;
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    tempCommand = m_UserInfo.CreateCommand();
                    tempCommand.CommandText = string.Format("update tbFtp set BeiJingWsUrl='{0}'", EscapeSqlValue(strResult));
                    tempCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (tempCommand != null)
                        tempCommand.Dispose();
                    tempCommand = null;
                    m_UserInfo.CloseConnection();
                }
            }
            return true;
        }

        /// <summary>
        /// 读取出京证明服务器地址
        /// </summary>
        /// <param name="IsReGet"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetOutBJDownloadServerUrl(bool IsReGet, out string strErrMsg)
        {
            // Entry 2609 is requested only here; GetServerUrl does not fetch it, so OutBJServerIP
            // is filled by this method alone. The address is also never saved to tbFtp, so it
            // lives only in memory.
            strErrMsg = "";
            if (IsReGet == false && m_UserInfo.OutBJServerIP != "")
                return true;
            if (m_UserInfo.FullCorpCode == "" ||
                m_UserInfo.FullCorpCode == "000001" ||
                m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            string strFullcorpcode = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            string strResult = "";
            Epdm.OperationLogic.BelralinService.NameServer tempNameServer = null;
            try
            {
                tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                // 出京证明服务器地址
                strResult = tempNameServer.getConfigUrl(2609, "0", strFullcorpcode);
                if (strResult != null)
                    m_UserInfo.OutBJServerIP = strResult;
            }
            catch (Exception Ex)
            {
                strErrMsg = "读取出京证明服务器地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                tempNameServer.Dispose();
                tempNameServer = null;
            }

            if (m_UserInfo.OutBJServerIP.Trim() == "")
            {
                strErrMsg = "出京证明服务器地址不存在！";
                return false;
            }
            // No database connection is opened at any point, so a true result depends on the
            // name-server call alone.
            return true;
        }

        /// <summary>
        /// Refreshes only the scanned-image service address, entry 2608, and saves it to
        /// ImageServiceUrl.
        /// </summary>
        public bool GetImageServerUrl(bool IsReGet, out string strErrMsg)
        {
            strErrMsg = "";
            // A false IsReGet returns any non-empty cached image address, including one that
            // GetServerUrl filled earlier.
            if (IsReGet == false && m_UserInfo.ImageServerIP != "")
                return true;
            if (m_UserInfo.FullCorpCode == "" ||
                m_UserInfo.FullCorpCode == "000001" ||
                m_UserInfo.FullCorpCode == "999999")
            {
                strErrMsg = "请先注册！";
                return false;
            }
            if (m_UserInfo.FullCorpCode.Length < 2)
            {
                strErrMsg = "全国唯一码不正确，请重新注册！";
                return false;
            }
            string strFullcorpcode = "0" + m_UserInfo.FullCorpCode.Substring(0, 2);
            string strResult = "";
            Epdm.OperationLogic.BelralinService.NameServer tempNameServer = null;
            try
            {
                tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                // 资质申报图片管理单独服务
                strResult = tempNameServer.getConfigUrl(2608, "0", strFullcorpcode);
                if (strResult != null)
                    m_UserInfo.ImageServerIP = strResult;
            }
            catch (Exception Ex)
            {
                strErrMsg = "读取资质申报扫描件上报服务器地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                tempNameServer.Dispose();
                tempNameServer = null;
            }

            // Uses the same trimmed check as the province methods. GetServerUrl, by contrast,
            // accepts an empty image address.
            if (m_UserInfo.ImageServerIP.Trim() == "")
            {
                strErrMsg = "资质申报扫描件上报服务器地址不存在！";
                return false;
            }
            BelralinCommand tempCommand = null;
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    tempCommand = m_UserInfo.CreateCommand();
                    tempCommand.CommandText = string.Format("update tbFtp set ImageServiceUrl='{0}'", EscapeSqlValue(strResult));
                    tempCommand.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (tempCommand != null)
                        tempCommand.Dispose();
                    tempCommand = null;
                    m_UserInfo.CloseConnection();
                }
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 读取信息服务器服务器地址
        /// </summary>
        /// <param name="IsReGet"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetServerUrl2(bool IsReGet, out string strErrMsg)
        {
            // No registration checks are made here, because the P2P entry is requested with "0"
            // for both arguments and needs no corp key. This method can therefore run before a
            // corp code exists.
            strErrMsg = "";
            if (IsReGet == false && m_UserInfo.P2pServerIP != "")
                return true;
            string strP2pResult = "";
            Epdm.OperationLogic.BelralinService.NameServer tempNameServer = null;
            try
            {
                tempNameServer = new Epdm.OperationLogic.BelralinService.NameServer();
                if (m_UserInfo.ProxyUrl != "")
                {
                    tempNameServer.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        tempNameServer.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }
                strP2pResult = tempNameServer.getConfigUrl(2520, "0", "0");
                // Unlike GetServerUrl, the reply is stored without a null check. A null reply
                // throws in EndsWith and is reported as a lookup failure.
                if (strP2pResult != "" && !strP2pResult.EndsWith("/"))
                    strP2pResult += "/";
                m_UserInfo.P2pServerIP = strP2pResult;
            }
            catch (Exception Ex)
            {
                strErrMsg = "读取资质申报接收接收服务器以及信息服务平台地址失败，请稍候再试！";
                return false;
            }
            finally
            {
                tempNameServer.Dispose();
                tempNameServer = null;
            }

            // The check does not trim. An address of only spaces would pass, and "/" would already
            // have been appended to it above.
            if (m_UserInfo.P2pServerIP == "")
            {
                strErrMsg = "信息服务平台服务器地址不存在！";
                return false;
            }
            BelralinCommand tempCommand = null;
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    tempCommand = m_UserInfo.CreateCommand();
                    // Only the P2pUrl column is updated, on every row. As in the other methods, a
                    // failure is swallowed and true is still returned.
                    tempCommand.CommandText = string.Format("update tbFtp set P2pUrl='{0}'", EscapeSqlValue(strP2pResult));
                    tempCommand.ExecuteNonQuery();
                }
                catch (Exception Ex)
                {
                }
                finally
                {
                    if (tempCommand != null)
                        tempCommand.Dispose();
                    tempCommand = null;
                    m_UserInfo.CloseConnection();
                }
            }
            return true;
        }
        /// <summary>
        /// 获取服务器实例
        /// </summary>
        /// <param name="strServerIP">url</param>
        /// <param name="tempCertRegCheckService">服务器实例</param>
        private void GetCertRegCheckService(string strServerIP,out Epdm.OperationLogic.CertRegCheckService.CertRegCheckService tempCertRegCheckService)
        {
            // A new client is created on every call and handed back through the out parameter, so
            // disposing it is left to the caller. The URL is used exactly as passed, with nothing
            // appended.
            tempCertRegCheckService = new Epdm.OperationLogic.CertRegCheckService.CertRegCheckService();
            tempCertRegCheckService.Url = strServerIP;
            // A 1,800,000 ms timeout is 30 minutes, which leaves time for large uploads.
            tempCertRegCheckService.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;
            // Uses the same proxy rule as the name-server calls: only a non-empty ProxyUrl adds a
            // proxy, and credentials follow only when a user name is set.
            if (m_UserInfo.ProxyUrl != "")
            {
                // The second argument, true, makes local addresses bypass the proxy. Credentials
                // are set only when a proxy user name is configured.
                tempCertRegCheckService.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    tempCertRegCheckService.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
        }
        /// <summary>
        /// 其他业务
        /// </summary>
        /// <param name="tempCreditAlterService"></param>
        public void GetCreditAlterService(out Epdm.OperationLogic.CreditAlterService.CreditAlterService tempCreditAlterService)
        {
            string strFullcorpcode = "";
            // A fresh client is created on every call, and the caller owns and disposes it.
            tempCreditAlterService = new Epdm.OperationLogic.CreditAlterService.CreditAlterService();
            // CreditAlterIP is used as the full URL, unlike the ZJCase client, which adds a page
            // name.
            tempCreditAlterService.Url = m_UserInfo.CreditAlterIP;
            // Uses the shared web-service timeout constant, the same one the certificate and
            // quality-data clients apply.
            tempCreditAlterService.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;
            if (m_UserInfo.ProxyUrl != "")
            {
                tempCreditAlterService.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    tempCreditAlterService.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
        }
        /// <summary>
        /// 质监数据上报
        /// </summary>
        /// <param name="strSoftProvinceNum"></param>
        /// <param name="tempZJCaseWebService"></param>
        public void GetQmsdClientService(string strSoftProvinceNum, out Epdm.OperationLogic.ZJCaseWebService.ZJCaseWebService tempZJCaseWebService)
        {
            // Starts empty and is set by InitQmiClientServer through its out parameter.
            string strUrlIpOrHostName = "";
            // InitQmiClientServer supplies the base URL. Because the page name is appended
            // directly, that base must end with "/".
            InitQmiClientServer(strSoftProvinceNum, out strUrlIpOrHostName);
            string strServerIP = strUrlIpOrHostName;

            tempZJCaseWebService = new Epdm.OperationLogic.ZJCaseWebService.ZJCaseWebService();
            // Worked example: a base of "X/" produces "X/ZJCaseWebService.asmx". A base without a
            // trailing slash would run the page name into the last path segment.
            tempZJCaseWebService.Url = strServerIP + "ZJCaseWebService.asmx";
            // The timeout is applied before the proxy settings; neither step contacts the service,
            // so the order carries no risk.
            tempZJCaseWebService.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;
            if (m_UserInfo.ProxyUrl != "")
            {
                tempZJCaseWebService.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    tempZJCaseWebService.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
        }
    }
}
