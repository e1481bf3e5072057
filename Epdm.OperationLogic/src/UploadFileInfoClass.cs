/*
 * Reads and annotates upload-file records from the local database and from the remote report
 * service, all through one UserInfo instance that supplies connections, commands, adapters and the
 * service proxy. GetStatReportTakeBackInfo fetches take-back details from the service and copies
 * them onto matching rows of a table the caller passes in. IsAllowAnHuiDanXiang counts local
 * uploads of type 20. ReadUpFileInfoDataSet runs the upload listing with a caller filter, adds
 * display columns, and loads any missing dictionary tables into the shared DidscDS. The database
 * methods call InitConnection before querying and CloseConnection in their finally blocks.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

using Epdm.OperationLogic.EIReceiveService;

namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// Shared helper for every method here: database access, adapter filling, service creation,
        /// data set decompression and cached dictionary tables.
        /// </summary>
        private UserInfo m_UserInfo = null;

        public UploadFileInfoClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }

        #region 导入建造师资料相关函数
        /// <summary>
        /// 获取统计报表数据
        /// </summary>
        /// <param name="dt">上报文件信息表</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>成功返回true</returns>
        public bool GetStatReportTakeBackInfo(DataTable dt, out string strErrMsg)
        {
            strErrMsg = "";
            string userName = "YOUR_USER_NAME";
            // The service expects the password Base64-encoded from the bytes of the system default
            // code page.
            string pwd = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_PASSWORD"));
            

            EIReceiveService.EIReceiveService eiService = null;

            try
            {
                m_UserInfo.GetEIReceiveService(m_UserInfo.ReportServerIP, out eiService);

                byte[] resultsDataSet = null;
                int hr;

                // Only a return code of 1 counts as success. For any other code, the message the
                // service wrote into strErrMsg is passed back to the caller unchanged.
                hr = eiService.GetStatReportTakeBackInfo(userName, pwd, m_UserInfo.FullCorpCode, out resultsDataSet, out strErrMsg);

                if (hr != 1)
                    return false;


                // The service returns its data set as compressed bytes. Only the first table of
                // the decompressed result is used below.
                DataSet dsResults = m_UserInfo.DecompressDataSet(resultsDataSet, out strErrMsg);
                foreach (DataRow dr in dt.Rows)
                {
                    // Maps the local type number to the report type the service uses: 2 becomes
                    // 11, 7 becomes 12 and 6 becomes 13. Any other number leaves the row's
                    // existing UpFileType as it is.
                    if (dr["UpFileTypeNum"].ToString() == "2")
                        dr["UpFileType"] = 11; // 建造师
                    else if (dr["UpFileTypeNum"].ToString() == "7")
                        dr["UpFileType"] = 12; // 项目负责人
                    else if (dr["UpFileTypeNum"].ToString() == "6")
                        dr["UpFileType"] = 13; // 信用档案
                   
                    // CreateDate must parse as a date. If it does not, the exception is caught
                    // below and reported as a connection failure. Example: a row with
                    // UpFileTypeNum "2" and a CreateDate in May gets UpFileType 11 and StatMonth
                    // 5.
                    dr["StatYear"] = DateTime.Parse(dr["CreateDate"].ToString()).Year;
                    dr["StatMonth"] = DateTime.Parse(dr["CreateDate"].ToString()).Month;

                }
                foreach (DataRow dr in dt.Rows)
                {
                    // The filter text is built from the three derived values, so the example row
                    // becomes UpFileType=11 and StatYear=<its year> and StatMonth=5.
                    DataRow[] dr2 = dsResults.Tables[0].Select("UpFileType=" + dr["UpFileType"].ToString() + " and StatYear=" + dr["StatYear"].ToString()+" and StatMonth="+dr["StatMonth"].ToString());
                    if (dr2 != null && dr2.Length > 0)
                    {
                        // Only the first matching service row is copied. Rows with no match keep
                        // their existing OpeDate and TakeBackCause.
                        dr["OpeDate"] = dr2[0]["OpeDate"];
                        dr["TakeBackCause"] = dr2[0]["TakeBackCause"];
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // Every exception, whether from the network, parsing or the filter, is reported
                // with this same connection message.
                strErrMsg = "无法连接到远程服务器(统计报表)！";
                return false;
            }
            finally
            {
                // The proxy is disposed on every path, including early returns.
                if (eiService != null)
                    eiService.Dispose();
                eiService = null;
            }
        }

        /// <summary>
        /// 安徽单向补充现场核查数据时检查当前是否已经上传过一次
        /// </summary>
        public bool IsAllowAnHuiDanXiang(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dbCommand = null;
            string strSql = "select count(*) from TBUPFILE where UPFILETYPENUM=20";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = strSql;

                object objCount = dbCommand.ExecuteScalar();

                // Returns true when at least one type-20 upload already exists and false when
                // there are none. A null scalar throws and is returned as false with the exception
                // message.
                if (!(int.Parse(objCount.ToString()) < 1))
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
                if (dbCommand != null)
                    dbCommand.Dispose();

                dbCommand = null;

                m_UserInfo.CloseConnection();
            }

        }
        #endregion

        #region 上报文件的读取
        /// <summary>
        /// 读取数据库中上报文件数据集
        /// </summary>
        public DataTable ReadUpFileInfoDataSet(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dataTable = null;
            BelralinCommand dbCommand = null;
            BelralinDataAdapter da = null;

            // Dictionary tables loaded into the shared DidscDS after the main query. Each name
            // must have a matching case in the switch below.
            string[] strDicTableNames = new string[]{
                "tbCertTitleLevelDic",
                "TBADMINSUBJECTIONDIC",
                "TBPRINCIPALUNITDIC",
                "TBSTATEDIC",
                "TBCITYDIC",
                "TBADMINAREADIC",
                "TBECONTYPEDIC",
                "TBNATIONALDIC",
                "TBCORPMAINBUSINESSDIC",
                "TBIDTYPEDIC",
                "tbSCCorpDic"};

            // strFilter is inserted verbatim after where (1=1). A non-empty filter therefore has
            // to begin with a connective such as and.
            string strCommand = @"select TBUPFILETYPE.UPFILETYPEName, tbAptitudeBasicInfo.AptitudeKindNum,tbAptitudeBasicInfo.BarCode,TBUPFILE.UPFILENUM, TBUPFILE.CHECKMEMO, TBUPFILE.ValidateCode, TBUPFILE.CHECKPASS, TBUPFILE.UPFILENAME,tbUserInfo.UserName,TBUPFILE.UpFileTypeNum,TBUPFILE.UserNum,TBUPFILE.CREATEDATE,TBUPFILE.NewSRFlag,TBUPFILE.SENDSUCCESSTIME,TBUPFILE.OwnerCity,TBUPFILE.SendType,TBUPFILE.IsExistImage,TBUPFILE.IsSendImage,TBUPFILE.SendImageDate 
                                  ,case TBAPTITUDE.ATypeNum 
                                    when '001' then '核定' 
                                    when '002' then '升级' 
                                    when '004' then '增项' 
                                    when '013' then '延续' 
                                    when '005' then '其他' 
                                    when '007' then '首次申请' 
                                    when '014' then '重新核定' 
                                    when '010' then '吸收合并' 
                                    when '015' then '整体改制' 
                                    when '016' then '换证' 
                                    when '012' then '跨省变更' 
                                    else            ''     
                                   	end as ATypeName,
                                    tbAptitudeBasicInfo.CreditCode
                                  from TBUPFILE TBUPFILE
                                  left join TBUPFILETYPE        on tbUpFileType.UpFileTypeNum      = TBUPFILE.UpFileTypeNum 
                                  left join tbAptitude          on tbAptitude.AptitudeNum          = TBUPFILE.UPFILENUM 
                                  left join tbAptitudeBasicInfo on tbAptitudeBasicInfo.AptitudeNum = TBUPFILE.UPFILENUM 
                                  left join tbUserInfo          on tbUserInfo.UserNum              = TBUPFILE.UserNum 
                                  where (1=1) {0} order by TBUPFILE.UPFILENUM desc";
            // The Access form of the query nests its joins in parentheses. It leaves out the
            // tbAptitude join and the BarCode, ATypeName and CreditCode columns, so callers cannot
            // count on those columns being present.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strCommand = @"select tbUpFileType.UPFILETYPEName, tbAptitudeBasicInfo.AptitudeKindNum,TBUPFILE.UPFILENUM, TBUPFILE.CHECKMEMO, TBUPFILE.ValidateCode, TBUPFILE.CHECKPASS, TBUPFILE.UPFILENAME,tbUserInfo.UserName,TBUPFILE.UpFileTypeNum,TBUPFILE.UserNum,TBUPFILE.CREATEDATE,TBUPFILE.NewSRFlag,TBUPFILE.SENDSUCCESSTIME,TBUPFILE.OwnerCity,TBUPFILE.SendType,TBUPFILE.IsExistImage,TBUPFILE.IsSendImage,TBUPFILE.SendImageDate from (((TBUPFILE left join tbUpFileType        on tbUpFileType.UpFileTypeNum      = TBUPFILE.UpFileTypeNum) left join tbAptitudeBasicInfo on tbAptitudeBasicInfo.AptitudeNum = TBUPFILE.UPFILENUM) left join tbUserInfo          on tbUserInfo.UserNum              = TBUPFILE.UserNum) where (1=1) {0} order by TBUPFILE.UPFILENUM desc ";
            }
            strCommand=string.Format(strCommand,strFilter);

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dbCommand = m_UserInfo.CreateCommand();
                dbCommand.CommandText = strCommand;
                da = m_UserInfo.CreateDataAdapter(dbCommand);

                dataTable = new DataTable();

                m_UserInfo.DataAdapterFill(da, dataTable);

                // Display columns derived from the flag values. Only the text "1" shows as yes;
                // null or any other value shows as no.
                dataTable.Columns.Add("IsExistImageName", typeof(string));
                dataTable.Columns.Add("IsSendImageName", typeof(string));

                foreach (DataRow dr in dataTable.Rows)
                {
                    if (dr["IsExistImage"].ToString() == "1")
                        dr["IsExistImageName"] = "是";
                    else
                        dr["IsExistImageName"] = "否";

                    if (dr["IsSendImage"].ToString() == "1")
                        dr["IsSendImageName"] = "是";
                    else
                        dr["IsSendImageName"] = "否";


                }

               

                // 读取数据字典信息

                foreach (string strValue in strDicTableNames)
                {
                    // A dictionary table is loaded only if DidscDS does not already hold it, so
                    // later calls on the same UserInfo reuse the earlier copy. The adapter is
                    // reused, and only its command text changes for each table.
                    if (!m_UserInfo.DidscDS.Tables.Contains(strValue))
                    {
                        switch (strValue)
                        {
                            case "tbCertTitleLevelDic":
                                da.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                                break;

                            case "TBADMINSUBJECTIONDIC":
                                da.SelectCommand.CommandText = "SELECT * FROM TBADMINSUBJECTIONDIC ORDER BY AdminSujectionCode";
                                break;
                            case "TBPRINCIPALUNITDIC":
                                da.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                                break;
                            case "TBSTATEDIC":
                                da.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                                break;
                            case "TBCITYDIC":
                                da.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                                break;
                            case "TBADMINAREADIC":
                                da.SelectCommand.CommandText = "SELECT * FROM TBADMINAREADIC";
                                break;
                            case "TBECONTYPEDIC":
                                da.SelectCommand.CommandText = "SELECT * FROM TBECONTYPEDIC ORDER BY PARENTECONNUM,ECONTYPENUM";
                                break;
                            case "TBNATIONALDIC":
                                da.SelectCommand.CommandText = "SELECT * FROM TBNATIONALDIC";
                                break;
                            case "TBCORPMAINBUSINESSDIC":
                                da.SelectCommand.CommandText = "SELECT * FROM tbCorpMainBusinessDic";
                                break;
                            case "TBIDTYPEDIC":
                                da.SelectCommand.CommandText = "SELECT * FROM TBIDTYPEDIC";
                                break;
                            case "tbSCCorpDic":
                                da.SelectCommand.CommandText = "select * from tbSCCorpDic";
                                break;
                        }

                        // If any dictionary load fails, the catch returns null for the whole
                        // listing, even though the main query succeeded.
                        m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, strValue);
                    }
                }

                // UserNum 为空或为 -1 时用户名显示为管理员
                foreach (DataRow dr in dataTable.Rows)
                {
                    // Runs after the main fill, so null UserNum values, which stringify as empty,
                    // also show as the administrator label.
                    if (dr["UserNum"].ToString() == "" || dr["UserNum"].ToString() == "-1")
                        dr["userName"] = "管理员";
                }

                return dataTable;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The finally block disposes the table before the caller receives it. Its rows
                // stay readable, but callers should not rely on it being live.
                if (dataTable != null)
                    dataTable.Dispose();

                if (dbCommand != null)
                    dbCommand.Dispose();

                dbCommand = null;
                dataTable = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();

                da = null;
            }
        }

        #endregion
    }
}
