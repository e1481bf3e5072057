/*
 * Reads a local supplementary-information report (a tbFinance_top header row, its scanned files
 * and the list of file groups) by report number and validates it. It also uploads a DataSet to a
 * remote EIReceiveService in fixed-size chunks within one session, deletes a local report, and
 * asks the local database and the remote service about annual statistical reports. Local queries
 * open the shared m_UserInfo connection, build commands and adapters from it, and close them in
 * finally blocks. Remote calls get a service proxy from m_UserInfo.GetEIReceiveService, and two of
 * them then override its URL. Errors come back through out strings rather than exceptions.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using BelralinDataBaseProxy;
using Epdm.OperationLogic.EIReceiveService;
using System.Data.SQLite;
using System.IO;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// 采集信息上传类(新）
    /// </summary>
    public partial class UploadFileInfoClass_New
    {

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g.
            // O'Neil becomes O''Neil; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 上传文件信息（《勘察设计企业补充信息表》加扫描件的压缩包）

        /// <summary>
        /// 获取（省系统自动生成的报表号）本地没有上报的《勘察设计企业补充信息表》及其扫描件的压缩包（直接复制采集信息上传方法）
        /// </summary>
        /// <param name="strErrMsg">返回的错误信息</param>
        /// <returns></returns>
        //20150118修改
        public bool GetUpLoadAllBuChongInfoNoUpload(string strReportNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmm = null;
            BelralinDataAdapter da = null;
            // Both queries key on ReportNum: the file query selects the scans whose ToRowGuid
            // points at the RowGuid of any header row with that report number.
            string strSQL = string.Format("select * from tbFinance_top where ReportNum='{0}'", EscapeSql(strReportNum));
            string strFile = string.Format(@"select * from tbFinance_file where ToRowGuid in (select RowGuid from tbFinance_top where ReportNum='{0}')", EscapeSql(strReportNum));
            // The group list is read in full, ordered by orderbyNum, so IsChackInfo checks every
            // group and not only groups that already have scans.
            string strAttch = @"select * from tbFinanceGroup_file Order by orderbyNum ;";
            // If the connection cannot be opened, strErrMsg carries the reason from InitConnection
            // and nothing is queried.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmm = m_UserInfo.CreateCommand();
                cmm.CommandText = strSQL;
                da = m_UserInfo.CreateDataAdapter(cmm);

                ds = new DataSet();
                // One adapter is reused for all three reads by swapping its select text; each fill
                // lands in its own named table, which IsChackInfo looks up by name.
                m_UserInfo.DataAdapterFill(da, ds, "tbFinance_top");

                da.SelectCommand.CommandText = strFile;
                m_UserInfo.DataAdapterFill(da, ds, "tbFinance_file");

                da.SelectCommand.CommandText = strAttch;
                m_UserInfo.DataAdapterFill(da, ds, "tbFinanceGroup_file");
            }
            catch (Exception e)
            {
                // On a query error the exception message is returned and validation never runs.
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (cmm != null)
                    cmm.Dispose();
                cmm = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
            bool yes = IsChackInfo(ds, out strErrMsg);
            // Udate is set on the first header row, as yyyy-MM-dd, only when validation passes.
            if (yes)
            {
                //添加最后修改时间
                ds.Tables["tbFinance_top"].Rows[0]["Udate"] = DateTime.Now.ToString("yyyy-MM-dd");

                return true;
            }
            return false;
        }
        #endregion


        #region 检查《勘察设计企业补充信息表》数据
        /// <summary>
        /// 检查《勘察设计企业补充信息表》数据
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        ///20150118修改
        public bool IsChackInfo(DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            //基本信息
            if (ds != null && ds.Tables["tbFinance_top"].Rows.Count > 0)
            {
                // Checks run in this order on the first header row only, and the first empty field
                // decides the message; a DBNull value also counts as empty because its ToString is
                // an empty string.
                if (ds.Tables["tbFinance_top"].Rows[0]["Year"].ToString() == "")
                {
                    strErrMsg = "年份不能为空！";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["CorpName"].ToString() == "")
                {
                    strErrMsg = "企业名称不能为空！";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["Corpcode"].ToString() == "")
                {
                    strErrMsg = "统一社会信用代码（组织机构代码不能为空！）";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["ProvinceName"].ToString() == "")
                {
                    strErrMsg = "企业所在省市不能为空！";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["Income"].ToString() == "")
                {
                    strErrMsg = "勘察设计总收入不能为空！";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["linkman"].ToString() == "")
                {
                    strErrMsg = "联系人不能为空！";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["linktel"].ToString() == "")
                {
                    strErrMsg = "联系电话不能为空！";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["linkphone"].ToString() == "")
                {
                    strErrMsg = "手机不能为空！";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["Cdate"].ToString() == "")
                {
                    strErrMsg = "生成时间不能为空！";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["State"].ToString() == "")
                {
                    strErrMsg = "状态不能为空空！";
                    return false;
                }
                // ReportNum and RowGuid share one generic message.
                if (ds.Tables["tbFinance_top"].Rows[0]["ReportNum"].ToString() == "")
                {
                    strErrMsg = "数据错误！";
                    return false;
                }
                if (ds.Tables["tbFinance_top"].Rows[0]["RowGuid"].ToString() == "")
                {
                    strErrMsg = "数据错误！";
                    return false;
                }
            }
            else
            {
                strErrMsg = "没有补充信息基本数据！";
                return false;
            }

            // At least one scan row must exist before the per-group check runs.
            if (ds != null && ds.Tables["tbFinance_file"].Rows.Count > 0)
            {
                #region 检查各分组是否上传扫描件
                foreach (DataRow dr in ds.Tables["tbFinanceGroup_file"].Rows)
                {
                    // The group named 其他证明材料 is optional and skipped; every other group needs at
                    // least one scan row.
                    if (dr["GroupName"].ToString() == "其他证明材料")
                        continue;
                    // The filter is built from the group's Id, so a group with Id 3 yields
                    // GroupId='3' and passes only if some scan row has GroupId 3.
                    DataRow[] drs = ds.Tables["tbFinance_file"].Select(string.Format("GroupId='{0}'", dr["Id"]));
                    if (drs.Length == 0)
                    {
                        strErrMsg = string.Format("{0}没有上传扫描件，请上传后重新上报！", dr["GroupName"].ToString());
                        return false;
                    }
                }
                #endregion
            }
            else
            {
                strErrMsg = "没有上传扫描件！不允许上报！";
                return false;
            }
            return true;
        }
        #endregion



        #region 上传企业上传信息
        /// <summary>
        ///  上传企业上传信息
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="strErrMsgAll"></param>
        /// <returns></returns>
        public bool UploadData(DataSet ds, out string strErrMsgAll)
        {

            // Before any upload, a copy of the whole DataSet with its schema is written under Temp
            // in the startup folder, named Record_ plus the current time as yyyyMMddhhmmss.
            if (!File.Exists(Application.StartupPath + @"\Temp"))
            {
                Directory.CreateDirectory(Application.StartupPath + @"\Temp");
            }
            ds.WriteXml(Application.StartupPath + @"\Temp\Record_" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".xml", System.Data.XmlWriteMode.WriteSchema);

            Epdm.OperationLogic.EIReceiveService.EIReceiveService m_Service = null;
            // The proxy comes from m_UserInfo. Its URL is then chosen by exact string match on
            // ReportServerIP: each listed value maps to a fixed endpoint, and anything else falls
            // back to EIReceiveService_ReportUrl from application settings. The timeout of 600000
            // ms allows ten minutes per call.
            m_UserInfo.GetEIReceiveService(m_UserInfo.ReportServerIP, out m_Service);

            if (m_UserInfo.ReportServerIP == "http://203.0.113.10:3381/KCSJServices/EIReceiveService.asmx")
            {
                m_Service.Url = "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx";
            }
            else if (m_UserInfo.ReportServerIP == "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx")
            {
                m_Service.Url = "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx";
            }
            else if (m_UserInfo.ReportServerIP == "http://192.168.5.129:3380/KCSJServices/EIReceiveService.asmx")
            {
                m_Service.Url = "http://192.168.5.129:3380/KCSJServices/EIReceiveService.asmx";
            }
            else {
                m_Service.Url = Properties.Settings.Default.EIReceiveService_ReportUrl;
            }

            //默认给时间
            m_Service.Timeout = 600000;
            string strErrMsg = "";
            // The DataSet is serialized with its schema to a temporary file, read whole into
            // bDatas, and the file is deleted, so the payload is the same XML as the Temp copy.
            string tmpfilename = System.IO.Path.GetTempFileName();
            System.IO.FileStream file = null;
            byte[] bDatas = null;
            ds.WriteXml(tmpfilename, System.Data.XmlWriteMode.WriteSchema);
            file = new System.IO.FileStream(tmpfilename, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            bDatas = new byte[file.Length];
            file.Read(bDatas, 0, bDatas.Length);
            file.Close();
            System.IO.File.Delete(tmpfilename);


            byte[] bytesDatas = null;
            int BytePack = 512 * 1000;//与 服务端的 必须一致
            // iCount is the chunk count rounded up: with 1,200,000 bytes, 1,200,000 / 512,000 = 2,
            // and since 2 × 512,000 = 1,024,000 is less than the length, it becomes 3.
            int iCount = bDatas.Length / BytePack;
            bool yes = true; ;
            if (BytePack * iCount < bDatas.Length) iCount++;
            string strSessionID;
            int i = 0, j;
            try
            {
                //开始
                strSessionID = m_Service.BeginCorpClientUpload();
                for (i = 0; i < iCount; i++)//分段 上传
                {
                    // Only the last chunk can be shorter: in the example above it holds 1,200,000
                    // − 1,024,000 = 176,000 bytes, and the others hold 512,000.
                    if ((i + 1) * BytePack > bDatas.Length)
                        bytesDatas = new byte[bDatas.Length - BytePack * i];
                    else
                        bytesDatas = new byte[BytePack];
                    Buffer.BlockCopy(bDatas, i * BytePack, bytesDatas, 0, bytesDatas.Length);
                    // Each chunk is tried up to three times, and the loop stops at the first
                    // success.
                    for (j = 0; j < 3; j++)
                    {
                        yes = m_Service.CorpClientUpload(strSessionID, bytesDatas, out strErrMsg);
                        if (yes)
                            break;
                    }
                    // After three failed attempts the upload stops and reports the message from
                    // the last attempt, without calling EndCorpClientUpload.
                    if (!yes)
                    {
                        strErrMsgAll = strErrMsg;
                        return false;
                    }


                }
                // The overall result and message come from the server's end-of-session call.
                return m_Service.EndCorpClientUpload(strSessionID, out strErrMsgAll);
                
                
            }
            catch (Exception e)
            {
                // Any exception, including one from BeginCorpClientUpload, becomes a false result
                // with a prefixed message.
                strErrMsgAll = "上报失败11:--"+e.Message;
                return false;
            }
            finally
            {
                bytesDatas = null;
                bDatas = null;
            }


        }

        #endregion
        #region 删除补充信息表所有数据
        /// <summary>
        /// Returns true once both deletes commit; any exception is caught and its message returned,
        /// while finally disposes the transaction and command and closes the connection.
        /// </summary>
        public bool DeleteBuChongInfo(string strReportNum,out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction tran=null;
            BelralinCommand cmm=null;
            try
            {
                cmm = m_UserInfo.CreateCommand();
                // The command is enlisted in the transaction before any statement runs.
                tran = m_UserInfo.BeginTransaction();
                cmm.Transaction = tran;
                // Scan rows go first because this delete finds them through the header rows'
                // RowGuid, which would no longer exist once the header rows are deleted.
                cmm.CommandText =string.Format("delete from tbFinance_file where ToRowGuid in (select RowGuid from tbFinance_top where ReportNum='{0}')",
                    EscapeSql(strReportNum));

                cmm.ExecuteNonQuery();
                cmm.CommandText =string.Format( "delete from tbFinance_top where ReportNum='{0}'",EscapeSql(strReportNum));
                cmm.ExecuteNonQuery();
                tran.Commit();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
                if (cmm != null)
                    cmm.Dispose();
                cmm = null;
                tran = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region   到中心服务器获取统计年报是否存在，中心返回评估报表的年份

        /// <summary>
        /// Looks up local TBUPFILE rows of UPFILETYPENUM 2 whose CREATEDATE equals midnight on the
        /// last day of the given year.
        /// </summary>
        public DataSet GetNianBaoIsExist(string year, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmm = null;
            BelralinDataAdapter da = null;
            string strSQL1;
            string sql="select UPFILENUM from TBUPFILE where CREATEDATE='";
            // For year Y, tmpYear is Y+1; parsing gives January 1 of Y+1, and subtracting a day
            // gives December 31 of Y at 00:00:00. A non-numeric year throws here, outside the try
            // block, so the exception reaches the caller.
            int tmpYear = Convert.ToInt32(year) + 1;
            DateTime dt = DateTime.Parse(tmpYear.ToString() + "-01-01");
            dt = dt.AddDays(-1);
            strSQL1 = string.Format(sql+ dt.ToString("yyyy-MM-dd HH:mm:ss").Replace("/", "-") + "' and UPFILETYPENUM=2");
            // Null, not an empty DataSet, signals that the connection or the query failed.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmm = m_UserInfo.CreateCommand();
                cmm.CommandText = strSQL1;
                da = m_UserInfo.CreateDataAdapter(cmm);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(da, ds, "TBUPFILE");
                return ds;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (cmm != null)
                    cmm.Dispose();
                cmm = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }


        #endregion

        #region 远程调用查询统计报表是否被退回
        /// <summary>
        /// 查询统计报表是否被退回
        /// </summary>
        /// <param name="strCorpCode"></param>
        /// <param name="strCorpName"></param>
        /// <param name="year"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool GetNianBaoIsTuihui(string strCorpCode, string strCorpName, int year, out string strErrMsg)
        {
            strErrMsg = "";
            string strAsmxUserName = @"YOUR_ASMX_USER";
            // The password is sent as Base64 of its bytes in the system default encoding, together
            // with the user name, on each call.
            string strAsmxPassword = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(@"YOUR_ASMX_PASSWORD"));
            Epdm.OperationLogic.EIReceiveService.EIReceiveService m_Service = null;
            try
            {
                m_UserInfo.GetEIReceiveService(m_UserInfo.ReportServerIP, out m_Service);

                // Same URL selection as in UploadData.
                if (m_UserInfo.ReportServerIP == "http://203.0.113.10:3381/KCSJServices/EIReceiveService.asmx")
                {
                    m_Service.Url = "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx";
                }
                else if (m_UserInfo.ReportServerIP == "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx")
                {
                    m_Service.Url = "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx";
                }
                else if (m_UserInfo.ReportServerIP == "http://192.168.5.129:3380/KCSJServices/EIReceiveService.asmx")
                {
                    m_Service.Url = "http://192.168.5.129:3380/KCSJServices/EIReceiveService.asmx";
                }
                else
                {
                    m_Service.Url = Properties.Settings.Default.EIReceiveService_ReportUrl;
                }
                // The service decides whether the report for this code, name and year was
                // returned; its message comes back through strErrMsg.
                return m_Service.GetNianBaoIsTuihui(strAsmxUserName, strAsmxPassword, strCorpCode, strCorpName, year, out strErrMsg);
            }
            catch (Exception)
            {
                // Any exception, whether from getting the proxy or from the call, becomes a fixed
                // connection-failure message and false.
                strErrMsg = "无法连接到远程服务器(统计报表)！";
                return false;
            }
            finally
            {
                m_Service.Dispose();
                m_Service = null;
            }

        }
        #endregion

        #region 根据单位名称查询其年报状态
        /// <summary>
        /// 根据单位名称查询其年报状态
        /// </summary>
        /// <param name="strCorpName">单位名称</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetNianBaoAllStatusInfo(string strCorpName, out string strErrMsg)
        {
            strErrMsg = "";
            string strAsmxUserName = @"YOUR_ASMX_USER";
            string strAsmxPassword = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(@"YOUR_ASMX_PASSWORD"));
            Epdm.OperationLogic.EIReceiveService.EIReceiveService m_Service = null;
            try
            {
                m_UserInfo.GetEIReceiveService(m_UserInfo.ReportServerIP, out m_Service);
                // Unlike the two methods above, this uses the URL set by GetEIReceiveService
                // unchanged.
                return m_Service.GetNianBaoAllStatusInfo(strAsmxUserName, strAsmxPassword, strCorpName, out strErrMsg);
            }
            catch (Exception)
            {
                strErrMsg = "无法连接到远程服务器(统计报表)！";
                // Null signals failure, with a fixed message in strErrMsg.
                return null;
            }
            finally
            {
                m_Service.Dispose();
                m_Service = null;
            }
        }
        #endregion
    }
}
