/*
 * Reads and annotates upload-file records through a shared UserInfo object, which supplies the
 * database connection, the remote service proxy, the company code and a cached dictionary DataSet.
 * GetStatReportTakeBackInfo fills a caller-supplied table with acceptance and return details
 * fetched from the report server. IsAllowAnHuiDanXiang checks whether any type-20 upload exists
 * locally. ReadUpFileInfoDataSet queries the local upload register and makes sure the shared
 * dictionary tables are loaded. Each database method opens the connection itself and closes it in
 * its finally block.
 */
using System;
using System.Text;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 工商_上报文件数据对象
    /// </summary>
    public partial class UploadFileInfoClass_New
    {
        /// <summary>
        /// The connection, command factory, service proxy and dictionary cache all come from this
        /// one object. Every method here depends on it being set by the constructor.
        /// </summary>
        private UserInfo m_UserInfo = null;

        public UploadFileInfoClass_New()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// 获取企业年检材料接受和退回情况
        /// </summary>
        public bool GetStatReportTakeBackInfo(System.Data.DataTable dt, out string strErrMsg)
        {
            string uid = "report_user";
            // The password is sent as the Base64 form of its bytes in the system default encoding,
            // paired with the fixed user name above.
            string pwd = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("PASSWORD_PLACEHOLDER"));
            //获取报表服务器远程WEBSERVICE对象
            Epdm.OperationLogic.EIReceiveService.EIReceiveService objProxy = null;
            strErrMsg = "";
            try
            {
                // The proxy is created for the configured report server address and is disposed in
                // the finally block on every path.
                m_UserInfo.GetEIReceiveService(m_UserInfo.ReportServerIP, out objProxy);

                byte[] outBit = null;
                // The query is scoped to this company by FullCorpCode. The result arrives as a
                // compressed byte array in outBit.
                int ret = objProxy.GetStatReportTakeBackInfo(uid, pwd, m_UserInfo.FullCorpCode, out outBit, out strErrMsg);
                // Any return value other than 1 fails with the service's own message left in
                // strErrMsg.
                if (ret != 1)
                {
                    return false;
                }
                // The first table of this DataSet is the remote source that the second loop
                // matches against.
                System.Data.DataSet ds = m_UserInfo.DecompressDataSet(outBit, out strErrMsg);

                // dt must already contain the columns UpFileTypeNum, UpFileType, CreateDate,
                // StatYear, StatMonth, OpeDate and TakeBackCause. The first pass derives the match
                // keys, and the second pass uses them.
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // Local type numbers 2, 7 and 6 become the report codes 11, 12 and 13. Rows
                    // with any other type number keep their current UpFileType.
                    if (row["UpFileTypeNum"].ToString() == "2")//企业年检材料
                    {
                        row["UpFileType"] = 11;
                    }
                    else if (row["UpFileTypeNum"].ToString() == "7")//大检查材料
                    {
                        row["UpFileType"] = 12;
                    }//年审
                    else if (row["UpFileTypeNum"].ToString() == "6")
                    {
                        row["UpFileType"] = 13;
                    }
                    // CreateDate must parse as a date. If it does not, the exception goes to the
                    // catch below.
                    row["StatYear"] = System.DateTime.Parse(row["CreateDate"].ToString()).Year;
                    row["StatMonth"] = System.DateTime.Parse(row["CreateDate"].ToString()).Month;
                }

                // For example, a row with UpFileTypeNum "7" now carries UpFileType 12. It is
                // matched against remote rows with UpFileType=12 and the same year and month, and
                // only the first match is copied.
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // The filter is built by concatenating values, so UpFileType, StatYear and
                    // StatMonth must hold plain numbers.
                    System.Data.DataRow[] rows = ds.Tables[0].Select("UpFileType=" + row["UpFileType"] + " and StatYear=" + row["StatYear"]
                        + " and StatMonth=" + row["StatMonth"]);
                    // Rows with no remote match keep their existing OpeDate and TakeBackCause.
                    if (rows != null && rows.Length > 0)
                    {
                        row["OpeDate"] = rows[0]["OpeDate"];
                        row["TakeBackCause"] = rows[0]["TakeBackCause"];
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // Every exception in the try block produces this connection message, including
                // date-parse and filter errors.
                strErrMsg = "无法连接到远程服务器(统计报表)！";
                return false;
            }
            finally
            {
                if (objProxy != null)
                    objProxy.Dispose();
                objProxy = null;
            }
        }

        /// <summary>
        /// 是否允许暗红单项补充材料出证
        /// </summary>
        public bool IsAllowAnHuiDanXiang(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand objCommand = null;
            // The method returns true when at least one upload of type number 20 exists.
            string strSql = "select count(*) from TBUPFILE where UPFILETYPENUM=20";
            // If the connection cannot be opened, the method returns before the try block, so the
            // finally block does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                objCommand = m_UserInfo.CreateCommand();
                objCommand.CommandText = strSql;
                Object oResult = objCommand.ExecuteScalar();
                // The scalar count is converted through its string form, so this works whatever
                // numeric type the provider returns.
                if (int.Parse(oResult.ToString()) < 1)
                {
                    return false;
                }

                return true;
            }
            catch (Exception Err)
            {
                strErrMsg = Err.Message;
                return false;
            }
            finally
            {
                if (objCommand != null)
                    objCommand.Dispose();
                objCommand = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取上报文件登记库(包括登记库/数字签名库和单点对位库)
        /// </summary>
        public System.Data.DataTable ReadUpFileInfoDataSet(string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            System.Data.DataTable dt = null;
            BelralinCommand objCommand = null;
            BelralinDataAdapter objAdapter = null;
            // These are the dictionary tables that the method loads into the shared DidscDS cache,
            // if they are missing, after the main query.
            string[] strDidscName = {"tbCertTitleLevelDic",
                                    "TBADMINSUBJECTIONDIC",
                                    "TBPRINCIPALUNITDIC",//主管部门
                                    "TBSTATEDIC",
                                    "TBCITYDIC",
                                    "TBADMINAREADIC",
                                    "TBECONTYPEDIC",
                                    "TBNATIONALDIC",
                                    "TBCORPMAINBUSINESSDIC",
                                    "TBIDTYPEDIC"};
            // {0} is replaced by strFilter after the always-true (1=1) condition. The filter must
            // therefore be empty or begin with a connective such as " and ".
            string sql = @"select TBUPFILETYPE.UPFILETYPEName, tbAptitudeBasicInfo.AptitudeKindNum,tbAptitudeBasicInfo.BarCode,TBUPFILE.UPFILENUM, TBUPFILE.CHECKMEMO, TBUPFILE.ValidateCode, TBUPFILE.CHECKPASS, TBUPFILE.UPFILENAME,tbUserInfo.UserName,TBUPFILE.UpFileTypeNum,TBUPFILE.UserNum,TBUPFILE.CREATEDATE,TBUPFILE.NewSRFlag,TBUPFILE.SENDSUCCESSTIME,TBUPFILE.OwnerCity,TBUPFILE.SendType,TBUPFILE.IsExistImage,TBUPFILE.IsSendImage,TBUPFILE.SendImageDate 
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
                                   	end as ATypeName
                                  from TBUPFILE TBUPFILE
                                  left join TBUPFILETYPE        on tbUpFileType.UpFileTypeNum      = TBUPFILE.UpFileTypeNum 
                                  left join tbAptitude          on tbAptitude.AptitudeNum          = TBUPFILE.UPFILENUM 
                                  left join tbAptitudeBasicInfo on tbAptitudeBasicInfo.AptitudeNum = TBUPFILE.UPFILENUM 
                                  left join tbUserInfo          on tbUserInfo.UserNum              = TBUPFILE.UserNum 
                                  where (1=1) {0} order by TBUPFILE.UPFILENUM desc";
            //access对此SQL语句有兼容问题，另外写了一句
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // The Access query leaves out BarCode, the join to tbAptitude and the ATypeName
                // column. Callers must not rely on those columns when DataType is Access.
                sql = "select tbUpFileType.UPFILETYPEName, tbAptitudeBasicInfo.AptitudeKindNum,TBUPFILE.UPFILENUM, TBUPFILE.CHECKMEMO, TBUPFILE.ValidateCode, TBUPFILE.CHECKPASS, TBUPFILE.UPFILENAME,tbUserInfo.UserName,TBUPFILE.UpFileTypeNum,TBUPFILE.UserNum,TBUPFILE.CREATEDATE,TBUPFILE.NewSRFlag,TBUPFILE.SENDSUCCESSTIME,TBUPFILE.OwnerCity,TBUPFILE.SendType,TBUPFILE.IsExistImage,TBUPFILE.IsSendImage,TBUPFILE.SendImageDate from (((TBUPFILE left join tbUpFileType        on tbUpFileType.UpFileTypeNum      = TBUPFILE.UpFileTypeNum) left join tbAptitudeBasicInfo on tbAptitudeBasicInfo.AptitudeNum = TBUPFILE.UPFILENUM) left join tbUserInfo          on tbUserInfo.UserNum              = TBUPFILE.UserNum) where (1=1) {0} order by TBUPFILE.UPFILENUM desc ";

            }
           
            // strFilter is inserted as SQL text, not as a parameter.
            sql = string.Format(sql, strFilter);
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                objCommand = m_UserInfo.CreateCommand();
                objCommand.CommandText = sql;
                objAdapter = m_UserInfo.CreateDataAdapter(objCommand);
                dt = new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(objAdapter, dt);

                // These two added columns show the 1/0 image flags as 是/否. Any value other than
                // "1", including DBNull, shows as 否.
                dt.Columns.Add("IsExistImageName", typeof(string));
                dt.Columns.Add("IsSendImageName", typeof(string));
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    if (row["IsExistImage"].ToString() == "1")
                    {
                        row["IsExistImageName"] = "是";
                    }
                    else
                    {
                        row["IsExistImageName"] = "否";
                    }

                    if (row["IsSendImage"].ToString() == "1")
                    {
                        row["IsSendImageName"] = "是";
                    }
                    else
                    {
                        row["IsSendImageName"] = "否";
                    }

                }

                //获取附属字典表类对象
                foreach (String strDidscTableName in strDidscName)
                {
                    // Each dictionary is loaded only once into the cache on m_UserInfo. Later
                    // calls skip tables that are already present.
                    if (!m_UserInfo.DidscDS.Tables.Contains(strDidscTableName))
                    {
                        switch (strDidscTableName)
                        {
                            case "tbCertTitleLevelDic":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                                break;
                            case "TBADMINSUBJECTIONDIC":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM TBADMINSUBJECTIONDIC ORDER BY AdminSujectionCode";
                                break;
                            case "TBPRINCIPALUNITDIC":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                                break;
                            case "TBSTATEDIC":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                                break;
                            case "TBCITYDIC":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                                break;
                            case "TBADMINAREADIC":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM TBADMINAREADIC";
                                break;
                            case "TBECONTYPEDIC":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM TBECONTYPEDIC ORDER BY PARENTECONNUM,ECONTYPENUM";
                                break;
                            case "TBNATIONALDIC":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM TBNATIONALDIC";
                                break;
                            case "TBCORPMAINBUSINESSDIC":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM tbCorpMainBusinessDic";
                                break;
                            case "TBIDTYPEDIC":
                                objAdapter.SelectCommand.CommandText = "SELECT * FROM TBIDTYPEDIC";
                                break;
                        }
                        // The adapter's select command is the same command object that ran the
                        // main query. Its text is replaced for each dictionary before filling the
                        // named table.
                        m_UserInfo.DataAdapterFill(objAdapter, m_UserInfo.DidscDS, strDidscTableName);
                    }
                }
                foreach (System.Data.DataRow row in dt.Rows)
                {
                    // An empty or -1 UserNum means the record has no linked user. DataRow column
                    // lookup ignores case, so "userName" writes the UserName column.
                    if (row["UserNum"].ToString() == "" || row["UserNum"].ToString() == "-1")
                    {
                        row["userName"] = "管理员";
                    }
                }

                return dt;
            }
            catch (Exception Err)
            {
                strErrMsg = Err.Message;
                return null;
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (objCommand != null)
                    objCommand.Dispose();
                objCommand = null;
                dt = null;
                // The adapter and connection are released on both the success and error paths.
                m_UserInfo.CloseDbDataAdapter(objAdapter);
                m_UserInfo.CloseConnection();
                objAdapter = null;
            }
        }
    }
}
