/*
 * Copies the HeYan and Censor review results for an aptitude's attachments from a remote web
 * service into the local tables. It also checks an aptitude's stored records for blank required
 * fields before a declaration file is generated. GetAttachCensorStatus fetches a compressed
 * DataSet through the service, unpacks it with m_UserInfo, then writes each row into two tables
 * inside one transaction. TestJSBAptitudeDataValid runs four queries that share one command,
 * adapter and parameter, and builds one message with a section per table that has gaps. Each
 * database phase calls m_UserInfo.InitConnection first and CloseConnection in a finally block.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using Epdm.OperationLogic.AptitudeAttachManageService;

#endregion

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// Third argument to m_UserInfo.CreateParamter for every parameter except the HeYanDate and
        /// CensorDate ones, which take DateParamType instead.
        /// </summary>
        private const int StringParamType = -1;
        private const int DateParamType = 2;

        /// <summary>
        /// Returns true when the service reports no rows or when every reported row has been
        /// written to both tables. It returns false with a message in strErrMsg when the service
        /// call, decompression, connection or any update fails.
        /// </summary>
        public bool GetAttachCensorStatus(string strAptitudeNum, out string strErrMsg)
        {
            strErrMsg = "";

            // Declared outside the try so the finally block can dispose the service even when
            // creating it or calling it throws.
            AptitudeAttachManageService.AptitudeAttachManageService AptitudeManageService = null;
            string strUserName = "YOUR_SERVICE_USER_NAME";
            // The password sent to the service is derived from the user name through
            // UserInfo.MD5Encrypt, so both credentials follow from strUserName alone.
            string strPassWord = UserInfo.MD5Encrypt(strUserName);

            byte[] bDataSetData;
            DataSet dsData;

            try
            {
                // The service reply is a byte array holding a compressed DataSet. It is filtered
                // by the aptitude number and the current user's FullCorpCode.
                GetAptitudeAttachService(out AptitudeManageService);
                //使用WebService
                bDataSetData = AptitudeManageService.GetAttachCensorStatus(strUserName, strPassWord, strAptitudeNum,
                    m_UserInfo.FullCorpCode, out strErrMsg);
                // A null payload returns false and keeps whatever message the service wrote to
                // strErrMsg.
                if (bDataSetData == null)
                    return false;
                // DecompressDataSet overwrites strErrMsg. A null result means the payload could
                // not be turned back into a DataSet.
                dsData = m_UserInfo.DecompressDataSet(bDataSetData, out strErrMsg);
                if (dsData == null)
                    return false;
            }
            catch (Exception ex)
            {
                // Any exception from creating the service, calling it or decompressing the payload
                // ends up here. The local database has not been touched at this point.
                strErrMsg = "无法连接远程服务器：" + ex.Message;
                return false;
            }
            finally
            {
                if (AptitudeManageService != null)
                    AptitudeManageService.Dispose();
                AptitudeManageService = null;
            }

            // dsData is non-null here, because every failure path above has already returned. An
            // empty first table counts as success and never opens a connection.
            if (dsData.Tables[0].Rows.Count <= 0)
                return true;

            BelralinCommand cmd = null;
            BelralinTransaction trans = null;

            // If the connection cannot be opened, the method returns early and the finally below
            // never runs. dsData is then left for the garbage collector.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                // One transaction covers every row, so the two updates per row either all take
                // effect or none do. For example, three reported rows mean six updates and then a
                // single commit.
                trans = m_UserInfo.BeginTransaction();
                cmd = m_UserInfo.CreateCommand();
                cmd.Transaction = trans;

                foreach (DataRow dr in dsData.Tables[0].Rows)
                {
                    // The first update matches on both AptitudeNum and Guid, so it changes only
                    // the attachment row that belongs to this aptitude.
                    cmd.CommandText =
                        "update tbAptitudeAttachFile  set HeYanResult=@HeYanResult,HeYanAdvice=@HeYanAdvice,HeYanUser=@HeYanUser,HeYanDate=@HeYanDate,CensorResult=@CensorResult,CensorAdvice=@CensorAdvice,CensorUser=@CensorUser,CensorDate=@CensorDate where AptitudeNum=@AptitudeNum and Guid=@Guid";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HeYanResult", dr["HeYanResult"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HeYanAdvice", dr["HeYanAdvice"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HeYanUser", dr["HeYanUser"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HeYanDate", dr["HeYanDate"],
                        DateParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorResult", dr["CensorResult"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorAdvice", dr["CensorAdvice"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorUser", dr["CensorUser"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorDate", dr["CensorDate"],
                        DateParamType));
                    // AptitudeNum comes from the method argument rather than from the service row.
                    // This ties the update to the aptitude that was asked for.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum,
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", dr["Guid"],
                        StringParamType));
                    cmd.ExecuteNonQuery();
                    // The same command runs the next statement, which adds parameters with the
                    // same names. Clearing here keeps exactly one set of parameters on each
                    // execution.
                    cmd.Parameters.Clear();

                    // The second update matches on Guid alone, so every tbAttachFile row with that
                    // Guid gets the same review values, whatever aptitude it belongs to.
                    cmd.CommandText =
                        "update tbAttachFile  set HeYanResult=@HeYanResult,HeYanAdvice=@HeYanAdvice,HeYanUser=@HeYanUser,HeYanDate=@HeYanDate,CensorResult=@CensorResult,CensorAdvice=@CensorAdvice,CensorUser=@CensorUser,CensorDate=@CensorDate where Guid=@Guid";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HeYanResult", dr["HeYanResult"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HeYanAdvice", dr["HeYanAdvice"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HeYanUser", dr["HeYanUser"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HeYanDate", dr["HeYanDate"],
                        DateParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorResult", dr["CensorResult"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorAdvice", dr["CensorAdvice"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorUser", dr["CensorUser"],
                        StringParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorDate", dr["CensorDate"],
                        DateParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", dr["Guid"],
                        StringParamType));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                // The commit is reached only after every row's two updates have succeeded.
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // trans is still null if BeginTransaction itself threw, so there is nothing to
                // roll back. Otherwise every update made so far is undone.
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs after the commit's return as well as after a failure. It disposes the
                // transaction and command, closes the connection and releases the downloaded
                // DataSet.
                if (trans != null)
                    trans.Dispose();
                trans = null;
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;

                m_UserInfo.CloseConnection();
                if (dsData != null)
                    dsData.Dispose();
                dsData = null;
            }
        }

        /// <summary>
        /// Returns true only when nothing is missing. Otherwise strErrMsg holds one section per
        /// table that has blank fields, each section naming the offending fields. A query or data
        /// error returns false with the exception message instead.
        /// </summary>
        public bool TestJSBAptitudeDataValid(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                string strFLString = "";

                // The adapter is bound to cmd, and @AptitudeNum is added only once. All four
                // queries reuse both; only CommandText changes between fills.
                cmd = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(cmd);
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, StringParamType));

                cmd.CommandText =
                    "select * from tbAptitudeBasicInfo where AptitudeNum=@AptitudeNum";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(da, dt);
                strFLString = "";
                // Only the first basic-info row is checked. If no row matches strID, Rows[0]
                // throws and the catch returns false with that exception's message. Each blank
                // field appends its label followed by the '、' separator.
                if (dt.Rows[0]["CorpName"].ToString().Trim() == "")
                    strFLString = strFLString + "企业名称、";
                if (dt.Rows[0]["CorpCode"].ToString().Trim() == "")
                    strFLString = strFLString + "组织机构代码、";
                if (dt.Rows[0]["CreditCode"].ToString().Trim() == "")
                    strFLString = strFLString + "统一社会信用代码、";
                if (dt.Rows[0]["LicenseNum"].ToString().Trim() == "")
                    strFLString = strFLString + "营业执照注册号、";
                if (dt.Rows[0]["CorpRegPostCode"].ToString().Trim() == "")
                    strFLString = strFLString + "工商注册邮编、";
                if (dt.Rows[0]["Postalcode"].ToString().Trim() == "")
                    strFLString = strFLString + "邮政编码、";
                if (dt.Rows[0]["StateNum"].ToString().Trim() == "")
                    strFLString = strFLString + "所属省市、";
                if (dt.Rows[0]["CorpRegStateNum"].ToString().Trim() == "")
                    strFLString = strFLString + "工商注册省市、";
                if (dt.Rows[0]["CorpRegCityNum"].ToString().Trim() == "")
                    strFLString = strFLString + "工商注册地市、";
                if (dt.Rows[0]["CorpRegAdminAreaNum"].ToString().Trim() == "")
                    strFLString = strFLString + "工商注册区县、";
                if (dt.Rows[0]["CorpRegAddress"].ToString().Trim() == "")
                    strFLString = strFLString + "工商注册地址、";
                if (dt.Rows[0]["CorpBirthYear"].ToString().Trim() == "")
                    strFLString = strFLString + "工商注册时间、";
                if (dt.Rows[0]["FirstBirthYear"].ToString().Trim() == "")
                    strFLString = strFLString + "最早成立时间、";
                if (dt.Rows[0]["LicenseAddress"].ToString().Trim() == "")
                    strFLString = strFLString + "营业执照住所、";
                if (dt.Rows[0]["LegalMan"].ToString().Trim() == "")
                    strFLString = strFLString + "法人姓名、";
                if (dt.Rows[0]["LegalManIDTypeNum"].ToString().Trim() == "")
                    strFLString = strFLString + "法人证件类型、";
                if (dt.Rows[0]["LegalManIDCard"].ToString().Trim() == "")
                    strFLString = strFLString + "法人证件号码、";
                if (dt.Rows[0]["RegPrin"].ToString().Trim() == "")
                    strFLString = strFLString + "注册资本金、";
                if (dt.Rows[0]["PrincipalUnitNum"].ToString().Trim() == "")
                    strFLString = strFLString + "注册资本币种、";
                if (dt.Rows[0]["RealCapital"].ToString().Trim() == "")
                    strFLString = strFLString + "实收资本金、";
                if (dt.Rows[0]["RealCapitalUnit"].ToString().Trim() == "")
                    strFLString = strFLString + "实收资本币种、";
                if (dt.Rows[0]["CertificateOrg"].ToString().Trim() == "")
                    strFLString = strFLString + "营业执照发照机关、";
                if (dt.Rows[0]["OFFICEPHONE"].ToString().Trim() == "")
                    strFLString = strFLString + "办公电话、";
                if (dt.Rows[0]["ADDRESS"].ToString().Trim() == "")
                    strFLString = strFLString + "企业经营办公地址、";
                if (dt.Rows[0]["LINKMANMOBILE"].ToString().Trim() == "")
                    strFLString = strFLString + "紧急联系人手机、";
                if (dt.Rows[0]["FAXNO"].ToString().Trim() == "")
                    strFLString = strFLString + "传真号码、";
                if (dt.Rows[0]["EMAIL"].ToString().Trim() == "")
                    strFLString = strFLString + "电子邮箱、";
                if (dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() == "")
                    strFLString = strFLString + "登记注册类型、";
                if (dt.Rows[0]["NetAsset"].ToString().Trim() == "")
                    strFLString = strFLString + "净资产、";
                if (dt.Rows[0]["NetAssetUnitNum"].ToString().Trim() == "")
                    strFLString = strFLString + "净资产币种、";
                // The non-empty test guards the [0] index. Codes starting with '2' or '3', or
                // equal to one of the listed values, also need foreign-shareholding data. For
                // example, "2100" and "1704" trigger the check, while "1710" does not.
                if (dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() != "" && 
                    (
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim()[0] == '2' ||
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim()[0] == '3' ||
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() == "1704" ||
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() == "1705" ||
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() == "1706" ||
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() == "1707" || 
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() == "1708" ||
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() == "1709" ||
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() == "1735" || 
                        dt.Rows[0]["AptitudeEconTypeNum"].ToString().Trim() == "1736")
                    )
                {
                    // The basic-info table is no longer needed once its fields have been read, so
                    // it is swapped for a fresh table to hold the foreign-corp rows.
                    dt.Dispose();
                    dt = null;
                    dt = new DataTable();
                    cmd.CommandText =
                        "select * from tbAptitudeForeignCorpInfo where AptitudeNum=@AptitudeNum";
                    m_UserInfo.DataAdapterFill(da, dt);
                    bool bForeignCase = false;
                    // One row with all three of HostPromotors, HostPromtNature and ComposeRatio
                    // filled is enough to pass. The loop stops at the first such row, and no rows
                    // at all counts as missing.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["HostPromotors"].ToString().Trim() != "" &&
                            dr["HostPromtNature"].ToString().Trim() != "" &&
                            dr["ComposeRatio"].ToString().Trim() != "")
                        {
                            bForeignCase = true;
                            break;
                        }
                    }
                    if (!bForeignCase)
                    {
                        strFLString = strFLString + "企业股份外资情况表、";
                    }
                }

                // Substring drops the trailing separator. For example, two blank fields give
                // "label1、label2、", which is trimmed to "label1、label2" before being added with a
                // blank line after it.
                if (strFLString != "")
                    strErrMsg = strErrMsg + "企业基本信息中以下字段为空，请先在“企业基本信息”模块完善再重新生成该资质申报文件：" +
                                strFLString.Substring(0, strFLString.Length - 1) + "\r\n\r\n";
                dt.Dispose();
                dt = null;

                strFLString = "";
                string strErrPersonInfo = "";
                cmd.CommandText =
                    "select * from tbAptitudeWorkHistory where AptitudeNum=@AptitudeNum";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(da, dt);
                foreach (DataRow dr in dt.Rows)
                {
                    // Reset for each work-history row, so every person's entry lists only that
                    // row's blank fields, separated by commas.
                    strFLString = "";
                    if (dr["BDate"].ToString().Trim() == "")
                        strFLString = strFLString + "开始时间为空,";
                    if (dr["CorpName"].ToString().Trim() == "")
                        strFLString = strFLString + "聘用企业为空,";
                    if (dr["DutyName"].ToString().Trim() == "")
                        strFLString = strFLString + "职务为空,";
                    if (dr["StationName"].ToString().Trim() == "")
                        strFLString = strFLString + "技术岗位为空,";
                    if (dr["Authenticator"].ToString().Trim() == "")
                        strFLString = strFLString + "证明人为空,";
                    if (dr["LinkPhone"].ToString().Trim() == "")
                        strFLString = strFLString + "联系电话为空,";
                    // Each incomplete row adds "UserName(fields);". A person with several
                    // incomplete rows appears once per row.
                    if (strFLString != "")
                        strErrPersonInfo = strErrPersonInfo + dr["UserName"].ToString() + "(" +
                                           strFLString.Substring(0, strFLString.Length - 1) + ");";
                }
                // The final ';' is trimmed in the same way as the basic-info list.
                if (strErrPersonInfo != "")
                    strErrMsg = strErrMsg + "以下人员的工作经历信息未填写完整，请在“人员管理”模块补充，然后重新生成该资质申报文件：" +
                                strErrPersonInfo.Substring(0, strErrPersonInfo.Length - 1) + "\r\n\r\n";
                dt.Dispose();
                dt = null;

                strFLString = "";
                strErrPersonInfo = "";
                cmd.CommandText =
                    "select * from tbAptitudeWorkAch where AptitudeNum=@AptitudeNum";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(da, dt);
                foreach (DataRow dr in dt.Rows)
                {
                    strFLString = "";
                    if (dr["ProjectName"].ToString().Trim() == "")
                        strFLString = strFLString + "项目名称为空,";
                    if (dr["ProjectAddress"].ToString().Trim() == "")
                        strFLString = strFLString + "项目所在地为空,";
                    if (dr["TitleLevel"].ToString().Trim() == "")
                        strFLString = strFLString + "项目级别为空,";
                    if (dr["ProjectSize"].ToString().Trim() == "")
                        strFLString = strFLString + "项目规模为空,";
                    if (dr["TakeonPart"].ToString().Trim() == "")
                        strFLString = strFLString + "承担角色为空,";
                    if (dr["CorpName"].ToString().Trim() == "")
                        strFLString = strFLString + "完成单位为空,";
                    if (dr["Level"].ToString().Trim() == "")
                        strFLString = strFLString + "完成单位资质等级为空,";
                    if (dr["FinishCorpStateName"].ToString().Trim() == "")
                        strFLString = strFLString + "完成单位所属省市或部门为空,";
                    if (dr["Authenticator"].ToString().Trim() == "")
                        strFLString = strFLString + "证明人为空,";
                    if (dr["LinkPhone"].ToString().Trim() == "")
                        strFLString = strFLString + "联系电话为空,";
                    // Achievement entries are labelled "UserName-ProjectName", so the same person
                    // can appear once for each incomplete project.
                    if (strFLString != "")
                        strErrPersonInfo = strErrPersonInfo + dr["UserName"].ToString() + "-" +
                                           dr["ProjectName"].ToString() + "(" +
                                           strFLString.Substring(0, strFLString.Length - 1) + ");";
                }
                if (strErrPersonInfo != "")
                    strErrMsg = strErrMsg + "以下人员的业绩信息未填写完整，请重新生成该资质申报文件，在人员业绩界面逐条进行完善：" +
                                strErrPersonInfo.Substring(0, strErrPersonInfo.Length - 1) + "\r\n\r\n";
                dt.Dispose();
                dt = null;

                strFLString = "";
                string strErrProjectInfo = "";
                cmd.CommandText =
                    "select * from tbAptitudeProject where AptitudeNum=@AptitudeNum";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(da, dt);
                foreach (DataRow dr in dt.Rows)
                {
                    strFLString = "";
                    if (dr["OpName"].ToString().Trim() == "")
                        strFLString = strFLString + "项目名称为空,";
                    if (dr["OpTypeNum"].ToString().Trim() == "")
                        strFLString = strFLString + "所属行业为空,";
                    if (dr["ProLevelNum"].ToString().Trim() == "")
                        strFLString = strFLString + "工程等级为空,";
                    if (dr["OpSize"].ToString().Trim() == "")
                        strFLString = strFLString + "项目技术指标为空,";
                    if (dr["KcSjCompany"].ToString().Trim() == "")
                        strFLString = strFLString + "勘察设计企业名称为空,";
                    if (dr["KcSjCompanyCertLevel"].ToString().Trim() == "")
                        strFLString = strFLString + "企业资质及等级为空,";
                    if (dr["BuilderContactPerson"].ToString().Trim() == "")
                        strFLString = strFLString + "企业联系人为空,";
                    if (dr["BuilderMobilePhone"].ToString().Trim() == "")
                        strFLString = strFLString + "企业联系人手机为空,";
                    if (dr["BuilderPhone"].ToString().Trim() == "")
                        strFLString = strFLString + "企业联系人电话为空,";
                    if (dr["BuildAddress"].ToString().Trim() == "")
                        strFLString = strFLString + "建设地点为空,";

                    // Entries are labelled by OpName, which can itself be blank when "项目名称为空" is
                    // among the listed fields.
                    if (strFLString != "")
                        strErrProjectInfo = strErrProjectInfo + dr["OpName"].ToString() + "(" +
                                            strFLString.Substring(0, strFLString.Length - 1) + ");";
                }
                // This last section ends with a single line break, whereas each earlier section
                // ends with a blank line.
                if (strErrProjectInfo != "")
                    strErrMsg = strErrMsg +
                                "以下项目部分信息未填写完整，请在“勘察设计项目管理”模块补充，然后重新生成该资质申报文件：" +
                                strErrProjectInfo.Substring(0, strErrProjectInfo.Length - 1) + "\r\n";
                dt.Dispose();
                dt = null;

                // The result depends only on strErrMsg being empty. Any text already placed in it
                // by InitConnection would therefore also make the method return false.
                if (strErrMsg == "")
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
                // dt can still be set here when an exception interrupted one of the sections, so
                // it is disposed along with the command and adapter before the connection is
                // closed.
                if (cmd != null)
                    cmd.Dispose();
                m_UserInfo.CloseDbDataAdapter(da);
                da = null;
                cmd = null;
                if (dt != null)
                    dt.Dispose();
                dt = null;
                m_UserInfo.CloseConnection();
            }
        }
    }
}
