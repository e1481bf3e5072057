/*
 * Logs a user in against the local database and fills the shared UserInfo object with the session,
 * company and server data the rest of the program reads. ValidityUser first brings the schema up
 * to date on every call: it adds any missing columns, rewrites some stored service addresses and
 * runs one-off data fixes. It then checks the credentials: the admin name against the system
 * password in tbFtp, any other name against tbUserInfo. Last, it reads the company row and sets
 * menu parameters. ReadDefaultLoginData relies on the UserID and DeptID that ValidityUser leaves
 * behind, so it runs after a successful login; it loads addresses, menus, permissions, reminders,
 * department top numbers and XML settings. Every public method opens the connection itself, closes
 * it in finally, and reports failure through strErrMsg and a false return instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections.Generic;
#region
using System.Data;
#endregion

namespace Epdm.OperationLogic
{
    public class UserLoginClass
    {
        /// <summary>
        /// Session holder shared by every method here. Each method uses it to open and close the
        /// connection and to create commands, adapters and transactions, and writes the results of
        /// its reads back into its properties.
        /// </summary>
        private UserInfo m_UserInfo;

        public UserLoginClass()
        {
            // The object comes from the UserInfo.CreateInstance factory, not from a constructor,
            // so the fields written by the methods below land in whatever instance that factory
            // hands out.
            m_UserInfo = UserInfo.CreateInstance();
        }

        //转义SQL字符串中的单引号
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so that the value can be placed inside a '...' SQL
            // literal; for example it's becomes it''s. A null value is returned as null, and
            // string.Format then renders it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns true only when the credentials match. Before it checks them, it runs the whole
        /// schema upgrade and the data fixes below, so every login attempt (even one that fails on
        /// the password) may change the database. Any exception becomes a false return, with the
        /// exception message in strErrMsg.
        /// </summary>
        public bool ValidityUser(string strUserName, string strPwd, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinDataReader readerdb = null;
            BelralinDataAdapter tempda = null;
            BelralinCommand tempcmd = null;
            object temp;
            DataTable dttemp = null;
            DataTable tempDT = null;
            bool isValidityUser = false;
            bool isSystemUser = false;
            // The comparison ignores case, so Admin or ADMIN also take the system-user path, which
            // checks only the password.
            if (string.Compare(strUserName, "admin", true) == 0) isSystemUser = true;
            // Connection setup happens before the try block. If InitConnection fails, the method
            // returns with the message InitConnection gave, and the finally block does not run,
            // because nothing has been opened yet.
            m_UserInfo.InitServer();
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            // Runs once the connection is open and before any of the schema work that follows.
            m_UserInfo.ReadZHImgae();
            try
            {
                //设定一个表要增加的字段信息
                tempcmd = m_UserInfo.CreateCommand();

                // Reads all of tbftp for two purposes: to learn which columns exist, and to supply
                // the row 0 values that the address checks below compare against.
                tempcmd.CommandText = "select * from tbftp";
                tempda = m_UserInfo.CreateDataAdapter(tempcmd);
                dttemp = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, dttemp);
                // The adapter is closed and set to null as soon as the snapshot is filled, and a
                // fresh adapter is created for the user-table checks further down.
                m_UserInfo.CloseDbDataAdapter(tempda);
                tempda = null;

                //判断这个表是否包含某个字段
                bool IsHaveColumn_IsUpdatP2pRegInfo = dttemp.Columns.Contains("IsUpdatP2pRegInfo");
                bool IsHaveColumn_AnHuiWsUrl = dttemp.Columns.Contains("AnHuiWsUrl");
                bool IsHaveColumn_GanSuWsUrl = dttemp.Columns.Contains("GanSuWsUrl");
                bool IsHaveColumn_XinJiangWsUrl = dttemp.Columns.Contains("XinJiangWsUrl");
                bool IsHaveColumn_BeiJingWsUrl = dttemp.Columns.Contains("BeiJingWsUrl");
                bool IsHaveColumn_NeiMengWsUrl = dttemp.Columns.Contains("NeiMengWsUrl");
                bool IsHaveColumn_BeiAnSigPicUrl = dttemp.Columns.Contains("BeiAnSigPicUrl");
                bool IsHaveColumn_BeiAnSigPicReportUrl = dttemp.Columns.Contains("BeiAnSigPicReportUrl");
                bool IsHaveColumn_ZCRY_NameServerUrl_Center = dttemp.Columns.Contains("ZCRY_NameServerUrl_Center");
                bool IsHaveColumn_ImageServiceUrl = dttemp.Columns.Contains("ImageServiceUrl");
                bool IsHaveColumn_CsFileServiceUrl = dttemp.Columns.Contains("CsFileServiceUrl");
                bool IsHaveColumn_EquipNumber = dttemp.Columns.Contains("EquipNumber");
                bool IsHaveColumn_CreditAlterWsUrl = dttemp.Columns.Contains("CreditAlterWsUrl");
                bool IsHaveColumn_APTITUDECASEWSURL = dttemp.Columns.Contains("APTITUDECASEWSURL");
                bool IsHaveColumn_ZCRY_NameServerUrl = dttemp.Columns.Contains("ZCRY_NameServerUrl");

                //如果没有这个字段则自动添加
                if (!IsHaveColumn_AnHuiWsUrl)
                {
                    // Each missing column is added once. On the next login Contains finds it, so
                    // the ALTER is skipped, and repeated logins leave the schema as it is.
                    tempcmd.CommandText = "alter table tbftp add AnHuiWsUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                }

                if (!IsHaveColumn_NeiMengWsUrl)
                {
                    tempcmd.CommandText = "alter table tbftp add NeiMengWsUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!IsHaveColumn_ZCRY_NameServerUrl_Center)
                {
                    tempcmd.CommandText = "alter table tbftp add ZCRY_NameServerUrl_Center varchar(200)";
                    tempcmd.ExecuteNonQuery();
                    // A column created at this point gets a default address in every row straight
                    // away, so later reads of ZCRY_NameServerUrl_Center never see it empty on a
                    // database that has just been upgraded.
                    tempcmd.CommandText = "update tbftp set ZCRY_NameServerUrl_Center = 'http://203.0.113.10/APZCRY/PublicServices/NameServer.asmx'";
                    tempcmd.ExecuteNonQuery();
                }

                // A stored address is rewritten only when it equals one exact old value. Any other
                // value, including an empty one, is left alone. The comparison reads row 0, but
                // the UPDATE has no WHERE clause, so it changes every row.
                if (dttemp.Rows[0]["APTITUDECASEWSURL"].ToString() == "http://203.0.113.11/KCSJServices/EIReceiveService.asmx")
                {
                    tempcmd.CommandText = "update tbftp set APTITUDECASEWSURL = 'http://203.0.113.12/KCSJServices/EIReceiveService.asmx'";
                    tempcmd.ExecuteNonQuery();
                }
                if (dttemp.Rows[0]["ZCRY_NameServerUrl"].ToString() == "http://203.0.113.13/apzcry_33_zhejiang/PublicServices/NameServer.asmx")
                {
                    tempcmd.CommandText = "update tbftp set ZCRY_NameServerUrl = 'http://203.0.113.12/apzcry_33_zhejiang/PublicServices/NameServer.asmx'";
                    tempcmd.ExecuteNonQuery();
                }
                // This check needs the column flag because ImageServiceUrl may not exist yet. It
                // is only added further down, so a database that lacks the column gets the column
                // on this login but no address rewrite.
                if (IsHaveColumn_ImageServiceUrl && dttemp.Rows[0]["ImageServiceUrl"].ToString() == "http://203.0.113.11/BelralinImageService88/AptitudeAttachManageService.asmx")
                {
                    tempcmd.CommandText = "update tbftp set ImageServiceUrl = 'http://203.0.113.12/BelralinImageService88/AptitudeAttachManageService.asmx'";
                    tempcmd.ExecuteNonQuery();
                }
                // Same exact-match rewrite, applied to the report service address held in
                // WEBSERVICEURL.
                if (dttemp.Rows[0]["WEBSERVICEURL"].ToString() == "http://203.0.113.14/KCSJServices/EIReceiveService.asmx")
                {
                    tempcmd.CommandText = "update tbftp set WEBSERVICEURL = 'http://203.0.113.15:8080/KCSJServices/EIReceiveService.asmx'";
                    tempcmd.ExecuteNonQuery();
                }

                if (!IsHaveColumn_GanSuWsUrl)
                {
                    tempcmd.CommandText = "alter table tbftp add GanSuWsUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                }

                if (!IsHaveColumn_XinJiangWsUrl)
                {
                    tempcmd.CommandText = "alter table tbftp add XinJiangWsUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                }

                if (!IsHaveColumn_BeiJingWsUrl)
                {
                    tempcmd.CommandText = "alter table tbftp add BeiJingWsUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                }

                if (!IsHaveColumn_ImageServiceUrl)
                {
                    tempcmd.CommandText = "alter table tbftp add ImageServiceUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                }

                if (!IsHaveColumn_CsFileServiceUrl)
                {
                    tempcmd.CommandText = "alter table tbftp add CsFileServiceUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                }

                if (!IsHaveColumn_EquipNumber)
                {
                    // EquipNumber gets a wider varchar(1000) than the other address columns, which
                    // are varchar(200).
                    tempcmd.CommandText = "alter table tbftp add EquipNumber varchar(1000)";
                    tempcmd.ExecuteNonQuery();
                }

                if (!IsHaveColumn_IsUpdatP2pRegInfo)
                {
                    // This column is new on databases being upgraded, so it starts as NULL. The
                    // P2P cleanup below treats NULL as not yet done.
                    tempcmd.CommandText = "alter table tbftp add IsUpdatP2pRegInfo int";
                    tempcmd.ExecuteNonQuery();
                }
                // When the column is new, every row gets the default address. When it already
                // exists, the default is written only if row 0 holds an empty value;
                // DBNull.ToString() also gives "", so NULL is filled as well.
                if (!IsHaveColumn_BeiAnSigPicUrl)
                {
                    tempcmd.CommandText = "alter table tbftp add BeiAnSigPicUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                    tempcmd.CommandText = "update tbftp set BeiAnSigPicUrl='http://svc-a.example/SOA/MIService/SigPicService.asmx'";
                    tempcmd.ExecuteNonQuery();
                }
                else
                {
                    // The Rows.Count check keeps an empty tbftp from causing an index error here.
                    // In that case the UPDATE is skipped, because it would have no rows to change
                    // anyway.
                    if (dttemp.Rows.Count > 0 && dttemp.Rows[0]["BeiAnSigPicUrl"].ToString() == "")
                    {
                        tempcmd.CommandText = "update tbftp set BeiAnSigPicUrl='http://svc-a.example/SOA/MIService/SigPicService.asmx'";
                        tempcmd.ExecuteNonQuery();
                    }
                }

                // Same add-or-fill rule as BeiAnSigPicUrl above, applied to the report address
                // column.
                if (!IsHaveColumn_BeiAnSigPicReportUrl)
                {
                    tempcmd.CommandText = "alter table tbftp add BeiAnSigPicReportUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                    tempcmd.CommandText = "update tbftp set BeiAnSigPicReportUrl='http://svc-a.example/KCSJServices/EIReceiveService.asmx'";
                    tempcmd.ExecuteNonQuery();
                }
                else
                {
                    if (dttemp.Rows.Count > 0 && dttemp.Rows[0]["BeiAnSigPicReportUrl"].ToString() == "")
                    {
                        tempcmd.CommandText = "update tbftp set BeiAnSigPicReportUrl='http://svc-a.example/KCSJServices/EIReceiveService.asmx'";
                        tempcmd.ExecuteNonQuery();
                    }
                }


                // Same add-or-fill rule, applied to the credit-code change service address.
                if (!IsHaveColumn_CreditAlterWsUrl)
                {
                    tempcmd.CommandText = "alter table tbftp add CreditAlterWsUrl varchar(200)";
                    tempcmd.ExecuteNonQuery();
                    tempcmd.CommandText = "update tbftp set CreditAlterWsUrl='http://svc-b.example/CreditCodeAlterService/CreditAlterService.asmx'";
                    tempcmd.ExecuteNonQuery();
                }
                else
                {
                    if (dttemp.Rows.Count > 0 && dttemp.Rows[0]["CreditAlterWsUrl"].ToString() == "")
                    {
                        tempcmd.CommandText = "update tbftp set CreditAlterWsUrl='http://svc-b.example/CreditCodeAlterService/CreditAlterService.asmx'";
                        tempcmd.ExecuteNonQuery();
                    }
                }
                // The tbftp snapshot is no longer needed. From here on, each table is read again
                // just before its own column checks.
                dttemp.Dispose();
                dttemp = null;

                //如果这个字段为空或为0,表示是第一次升级数据库这个版本数据,由于P2P的单位需要删数据重新下载,所以这里自动删除
                tempcmd.CommandText = "select IsUpdatP2pRegInfo from tbftp";
                // ExecuteScalar gives the first row's value. It is null when tbftp has no rows and
                // DBNull when the flag is NULL. Either of those, or a value of 0, clears
                // tbP2pRegInfo once and sets the flag to 1, so later logins skip the delete.
                temp = tempcmd.ExecuteScalar();
                if (temp == null || temp == System.DBNull.Value || temp.ToString() == "0")
                {
                    tempcmd.CommandText = "delete from tbP2pRegInfo";
                    tempcmd.ExecuteNonQuery();

                    tempcmd.CommandText = "update tbftp set IsUpdatP2pRegInfo=1";
                    tempcmd.ExecuteNonQuery();
                }

                //判断是否有这个字段保存子系统管理员权限
                tempcmd.CommandText = "select * from tbUserInfo";
                tempda = m_UserInfo.CreateDataAdapter(tempcmd);
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("ischildadmin"))
                {
                    tempcmd.CommandText = "alter table tbUserInfo add IsChildAdmin int";
                    tempcmd.ExecuteNonQuery();
                }
                tempDT.Dispose();
                tempDT = null;
                //判断是否有这个字段保存单位归属类型
                tempda.SelectCommand.CommandText = "select * from tbDepart";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                //顶级部门编号
                if (!tempDT.Columns.Contains("topdepartnum"))
                {
                    tempcmd.CommandText = "alter table TBDEPART add TopDepartNum int";
                    tempcmd.ExecuteNonQuery();
                }
                //部门类型
                if (!tempDT.Columns.Contains("departtype"))
                {
                    tempcmd.CommandText = "alter table TBDEPART add DepartType int";
                    tempcmd.ExecuteNonQuery();

                    // Rows that already exist get DepartType -1 when the column is first added.
                    // Login later copies DepartType into the session as text, so these rows give
                    // "-1" instead of an empty value.
                    tempcmd.CommandText = "update TBDEPART set DepartType=-1";
                    tempcmd.ExecuteNonQuery();
                }
                //是否参与统计
                if (!tempDT.Columns.Contains("isvisible"))
                {
                    tempcmd.CommandText = "alter table TBDEPART add IsVisible int";
                    tempcmd.ExecuteNonQuery();
                }
                tempDT.Dispose();
                tempDT = null;
                //分支机构归属
                tempda.SelectCommand.CommandText = "select * from tbCorpBasicInfo";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("IsBranchCorp"))
                {
                    tempcmd.CommandText = "alter table tbCorpBasicInfo add IsBranchCorp smallint";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OldCorpCode"))
                {
                    tempcmd.CommandText = "alter table tbCorpBasicInfo add OldCorpCode varchar(20)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("NetAsset"))
                {
                    tempcmd.CommandText = "alter table tbCorpBasicInfo add NetAsset decimal(15, 4)";
                    tempcmd.ExecuteNonQuery();
                }
                tempDT.Dispose();
                tempDT = null;

                //上年度人员信息中的持证人员年薪总额
                tempda.SelectCommand.CommandText = "select * from tbSRPeople";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("ElyeeYearlyAllpayment"))
                {
                    tempcmd.CommandText = "alter table tbSRPeople add ElyeeYearlyAllpayment numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                tempDT.Dispose();
                tempDT = null;
                //上年度运营情况
                tempda.SelectCommand.CommandText = "select * from tbSROperation";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("EnterpriseNewPatent"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add EnterpriseNewPatent int";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("NewProTechnologyEnterprises"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add NewProTechnologyEnterprises int";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngSurveyCombined"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add EngSurveyCombined numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngDesignCombined"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add EngDesignCombined numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngGeneralContracting"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add EngGeneralContracting numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ContractsSpecialDesign"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add ContractsSpecialDesign numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngTechnicalCombined"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add EngTechnicalCombined numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngConsultingNewSigningContracts"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add EngConsultingNewSigningContracts numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngSupervisionNewSignedContracts"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add EngSupervisionNewSignedContracts numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("NewSigningManagement"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add NewSigningManagement numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngCostConsultingNewSigningContracts"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add EngCostConsultingNewSigningContracts numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("NewSigningCombined"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add NewSigningCombined numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OverEngGeneralContracting"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add OverEngGeneralContracting numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ComConOverEngContracting"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add ComConOverEngContracting numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OverEngNewSigningContracts"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add OverEngNewSigningContracts numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ReportEngSurveyCombined"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add ReportEngSurveyCombined numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ReportEngDesignCombined"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add ReportEngDesignCombined numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ReportEngTechnicalCombined"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add ReportEngTechnicalCombined numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ReportNewSigningCombined"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add ReportNewSigningCombined numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ReportOverEngNewSigningContracts"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add ReportOverEngNewSigningContracts numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OutPrjEcon_NewContractInvest"))
                {
                    // The extra spaces and tab characters inside these ALTER strings are plain SQL
                    // whitespace and do not change the statement.
                    tempcmd.CommandText = "alter table tbSROperation  add OutPrjEcon_NewContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("FJEngDesignContractInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation add FJEngDesignContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("SZEngDesignContractInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation add SZEngDesignContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OutEngNewContractInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation add OutEngNewContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngDesignInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation add EngDesignInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngDesignArea"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation add EngDesignArea numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OtherEngContractInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation add OtherEngContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("PrseNewContractInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation add PrseNewContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("BidingAgent_NewContractInvest"))
                {

                    tempcmd.CommandText = "alter table  tbSROperation\tadd BidingAgent_NewContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngSuppr_NewContractInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation add EngSuppr_NewContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("PrjManage_NewContractInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation\tadd PrjManage_NewContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("Constrost_NewContractInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation\t add Constrost_NewContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OutotherEngContractInvest"))
                {
                    tempcmd.CommandText = "alter table  tbSROperation add OutotherEngContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("Fj_EngAllNewContractInvest"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add Fj_EngAllNewContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("Sz_EngNewContractInvest"))
                {
                    tempcmd.CommandText = "alter table tbSROperation add Sz_EngNewContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("SpeDesignContractInvest"))
                {
                    tempcmd.CommandText = "alter table tbSROperation  add SpeDesignContractInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                tempDT.Dispose();
                tempDT = null;
                //上年度财务信息
                tempda.SelectCommand.CommandText = "select * from tbSRFinance";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("ConstructionRevenue"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add ConstructionRevenue numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OverEngConstruction"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add OverEngConstruction numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("FixedAssetsCostPrice"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add FixedAssetsCostPrice numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("YearDepreciation"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add YearDepreciation numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("CostOfSales"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add CostOfSales numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ManagementFees"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add ManagementFees numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("Tax"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add Tax numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("Travel"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add Travel numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("FinanceCharges"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add FinanceCharges numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("NetInterestCosts"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add NetInterestCosts numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("GainsChangesFairValue"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add GainsChangesFairValue numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ReturnOnInvestment"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add ReturnOnInvestment numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OperatingProfit"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add OperatingProfit numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OutOperatingIncome"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add OutOperatingIncome numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("GovernmentSubsidies"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add GovernmentSubsidies numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("Compensation"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add Compensation numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ZCJZSS"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add ZCJZSS numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("BNYJZZS"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add BNYJZZS numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngAllInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add EngAllInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("FjEngDesignInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add FjEngDesignInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("SzEngDesignInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add SzEngDesignInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("BidAgentInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add BidAgentInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("EngSuperInvest"))
                {

                    tempcmd.CommandText = "alter table tbSRFinance  add EngSuperInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ProjectManageInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add ProjectManageInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("CtnCost"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add CtnCost numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OutOtherEngInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add OutOtherEngInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("SzEngInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add SzEngInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("SpeDesignInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add SpeDesignInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("ReniEngInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add ReniEngInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("PheInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add PheInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("FJEngInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add FJEngInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("BuiOutInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance  add  BuiOutInvest numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("OutOperatingExpenses"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add\t OutOperatingExpenses numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("TotalProfit"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add\t TotalProfit numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("TaxPayable"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add\t TaxPayable numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("NetMargin"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add\t NetMargin numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("FixedInvest"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add \tFixedInvest\tnumeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("TealDepreciation"))
                {
                    tempcmd.CommandText = "alter table tbSRFinance add\t TealDepreciation numeric(15,3)";
                    tempcmd.ExecuteNonQuery();

                }
                tempDT.Dispose();
                tempDT = null;

                //实际投资
                tempda.SelectCommand.CommandText = "select * from tbCorpBasicInfo";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("RealCapital"))
                {
                    tempcmd.CommandText = "alter table tbCorpBasicInfo add RealCapital numeric(10,2)";
                    tempcmd.ExecuteNonQuery();
                }
                tempDT.Dispose();
                tempDT = null;
                //实际投资---资质申报
                tempda.SelectCommand.CommandText = "select * from tbAptitudeBasicInfo";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("RealCapital"))
                {
                    tempcmd.CommandText = "alter table tbAptitudeBasicInfo add RealCapital numeric(10,2)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("NetAsset"))
                {
                    tempcmd.CommandText = "alter table tbAptitudeBasicInfo add NetAsset decimal(15, 4)";
                    tempcmd.ExecuteNonQuery();
                }
                tempDT.Dispose();
                tempDT = null;

                // Adds a ratio column with numeric(5,2) to the foreign company table when it is
                // missing.
                tempda.SelectCommand.CommandText = "select * from tbForeignCorpInfo";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("ComposeRatio"))
                {
                    tempcmd.CommandText = "alter table tbForeignCorpInfo add ComposeRatio numeric(5,2)";
                    tempcmd.ExecuteNonQuery();
                }
                tempDT.Dispose();
                tempDT = null;

                //勘察费
                tempda.SelectCommand.CommandText = "select * from tbBargain";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("DesignMoney"))
                {
                    tempcmd.CommandText = "alter table tbBargain add DesignMoney numeric(15,3)";
                    tempcmd.ExecuteNonQuery();
                }

                // The censor project table gains amount and area columns, each added only when
                // absent.
                tempda.SelectCommand.CommandText = "select * from QMI_tbCensorPrjInfo";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (!tempDT.Columns.Contains("BargainAmount"))
                {
                    tempcmd.CommandText = "alter table QMI_tbCensorPrjInfo add BargainAmount numeric(15,4)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("TenderMoney"))
                {
                    tempcmd.CommandText = "alter table QMI_tbCensorPrjInfo add TenderMoney  numeric(15,4)";
                    tempcmd.ExecuteNonQuery();
                }
                if (!tempDT.Columns.Contains("Area"))
                {
                    tempcmd.CommandText = "alter table QMI_tbCensorPrjInfo add Area numeric(15,2)";
                    tempcmd.ExecuteNonQuery();
                }


                // Moves projects that match the province code '012005' and the city '330782' to
                // the province code '012782'. The sub-project rows are updated first, because
                // their subquery selects by the parent's old code; if the parents changed first,
                // the subquery would match nothing.
                tempda.SelectCommand.CommandText = "select * from qmi_tbcensorprjinfo where softprovincenum='012005' and citynum='330782'";
                tempDT = new DataTable();
                m_UserInfo.DataAdapterFill(tempda, tempDT);
                if (tempDT != null && tempDT.Rows.Count > 0)
                {
                    tempcmd.CommandText = "update qmi_tbcensorsubprjinfo set softprovincenum='012782' where prjnum  in (select prjnum from qmi_tbcensorprjinfo where softprovincenum='012005' and citynum='330782')";
                    tempcmd.ExecuteNonQuery();

                    tempcmd.CommandText = "update qmi_tbcensorprjinfo set softprovincenum='012782' where softprovincenum='012005' and citynum='330782'";
                    tempcmd.ExecuteNonQuery();
                }

                tempDT.Dispose();
                tempDT = null;

                // The schema work is finished, so the adapter is released before the credentials
                // are checked.
                m_UserInfo.CloseDbDataAdapter(tempda);
                tempda = null;

                if (isSystemUser)
                {
                    //判断输入密码是否正确
                    tempcmd.CommandText = string.Format("select FTPNUM from tbFtp where SYSPW='{0}'", EscapeSql(strPwd));
                    temp = tempcmd.ExecuteScalar();
                    if (temp == null || temp == System.DBNull.Value)
                    {
                        strErrMsg = "密码错误！";
                        return false;
                    }
                    // The admin gets a fixed identity. UserID "-1" is later put straight into the
                    // permission query, and OwnerDeptID "-1" stands in for a real top department.
                    m_UserInfo.IsSystemUser = true;
                    m_UserInfo.UserID = "-1";
                    m_UserInfo.UserName = "管理员";
                    m_UserInfo.OwnerDeptID = "-1";
                    m_UserInfo.DepartType = "1";
                    m_UserInfo.IsChildAdmin = false;
                }
                else
                {
                    //判断用户是否存在
                    tempcmd.CommandText = string.Format("select UserNum from tbUserInfo where UserLoginName='{0}'", EscapeSql(strUserName));
                    // The login name is checked on its own first, so that an unknown user gets a
                    // different message from a wrong password.
                    temp = tempcmd.ExecuteScalar();
                    if (temp == null || temp == System.DBNull.Value)
                    {
                        strErrMsg = string.Format("用户：{0} 不存在！", strUserName);
                        return false;
                    }
                    //判断密码是否正确
                    tempcmd.CommandText = string.Format(@"select tbUserInfo.UserNum,tbUserInfo.DepartNum,tbUserInfo.UserName,tbUserInfo.UserLoginName,tbUserInfo.NowEngageEDate,tbUserInfo.WorkThingNum, tbDepart.DepartName,tbDepart.TopDepartNum,tbDepart.DepartType,tbUserInfo.IsChildAdmin " +
                        " from tbUserInfo tbUserInfo left join tbDepart on tbDepart.DepartNum=tbUserInfo.DepartNum where tbUserInfo.UserLoginNAME='{0}' and tbUserInfo.pw='{1}'", EscapeSql(strUserName), EscapeSql(strPwd));
                    // The left join keeps a user who has no matching department, with empty
                    // department fields. Only the first row returned is used.
                    readerdb = tempcmd.ExecuteReader();
                    while (readerdb.Read())
                    {
                        // A user whose WorkThingNum is "008" is rejected with the transferred-away
                        // message. The early return leaves the reader open, and the finally block
                        // closes it.
                        if (readerdb["WorkThingNum"].ToString() == "008")
                        {
                            strErrMsg = "当前人员已经调离！";
                            return false;
                        }
                        isValidityUser = true;
                        m_UserInfo.UserID = readerdb["UserNum"].ToString();
                        m_UserInfo.UserName = readerdb["UserName"].ToString();
                        m_UserInfo.DeptID = readerdb["DepartNum"].ToString();
                        m_UserInfo.DeptName = readerdb["DepartName"].ToString();
                        m_UserInfo.OwnerDeptID = readerdb["TopDepartNum"].ToString();
                        m_UserInfo.DepartType = readerdb["DepartType"].ToString();
                        // IsChildAdmin is true only for the exact text "1"; NULL becomes "" and
                        // therefore false.
                        m_UserInfo.IsChildAdmin = readerdb["IsChildAdmin"].ToString() == "1";
                        break;
                    }
                    // At this point the login name exists (checked above), so no row from the
                    // joined query means the password did not match.
                    if (!isValidityUser)
                    {
                        strErrMsg = "密码错误！";
                        return false;
                    }
                    // The reader is closed and set to null before the command is reused, so the
                    // finally block does not close it a second time.
                    readerdb.Close();
                    readerdb.Dispose();
                    readerdb = null;
                }

                //修改tbCertListInfo的ApproveDate
                try
                {
                    tempcmd.Parameters.Clear();
                    // The condition 1>2 returns no rows, so the Fill brings back only the column
                    // list, which is enough to test for ApproveDate.
                    tempcmd.CommandText = "select * from tbCertListInfo where 1>2";
                    tempDT = new DataTable();
                    tempda = m_UserInfo.CreateDataAdapter(tempcmd);
                    m_UserInfo.DataAdapterFill(tempda, tempDT);
                    m_UserInfo.CloseDbDataAdapter(tempda);
                    tempda = null;

                    if (tempDT.Columns.Contains("ApproveDate"))
                    {
                        // Fills each missing ApproveDate from the AwardDate of the tbCorpCertInfo
                        // row with the same CertNum. The empty catch lets login go on when these
                        // tables or columns do not exist.
                        tempcmd.CommandText = "update tbCertListInfo set ApproveDate=(Select AwardDate from tbCorpCertInfo where CertNum=tbCertListInfo.CertNum) where ApproveDate is null";
                        tempcmd.ExecuteNonQuery();
                    }

                    tempDT.Dispose();
                    tempDT = null;
                }
                catch (Exception) { }

                // 省厅端受理系统 - 每次登录系统后，将所有本业务办理单位的资质受理信息的“受理日期”重置为空，
                // 以方便员工登录系统后推送任务
                // 如果未办结的任务，需要手动退到企业方
                try
                {
                    tempcmd.Parameters.Clear();
                    // 更新受理状态
                    tempcmd.CommandText = "update SLB_TB_CORPSQINFO set acceptdate=null";
                    tempcmd.ExecuteNonQuery();
                    // 删除授权书或授权确认函内的多余的负责人信息
                    tempcmd.CommandText = "delete from tbAptitudePrincipal where APTITUDENUM=-1";
                    tempcmd.ExecuteNonQuery();
                }
                catch (Exception) { }

                // Loads the company identity from the first tbCorpBasicInfo row only; the break at
                // the end of the loop stops after that row.
                tempcmd.CommandText = "select FullCorpCode,CorpCode,CorpName,StateNum,OwnerCity,OldCorpCode,AdminSubjectionNum from tbCorpBasicInfo";
                readerdb = tempcmd.ExecuteReader();
                while (readerdb.Read())
                {
                    m_UserInfo.FullCorpCode = readerdb["FullCorpCode"].ToString();
                    // Iszhcorp is set to 1 when the code starts with "43" but is never reset to 0
                    // here. A value set earlier on the same UserInfo therefore stays.
                    if (readerdb["FullCorpCode"].ToString().StartsWith("43", StringComparison.Ordinal))
                        m_UserInfo.Iszhcorp = 1;
                    m_UserInfo.CorpCode = readerdb["CorpCode"].ToString();
                    m_UserInfo.CorpName = readerdb["CorpName"].ToString();
                    m_UserInfo.ProvinceNum = readerdb["StateNum"].ToString();
                    m_UserInfo.OwnerCity = readerdb["OwnerCity"].ToString();
                    m_UserInfo.OldCorpCode = readerdb["OldCorpCode"].ToString();
                    m_UserInfo.AdminSubjectionNum = readerdb["AdminSubjectionNum"].ToString();

                    #region 菜单自动升级版本属于哪儿个省份的参数
                    // Chooses the Paramter1 value for the menus under parentid 1514. StateNum
                    // "005" gives '005' whatever the city. StateNum "012" with one of the listed
                    // OwnerCity values gives that city's code. Every other case, including
                    // StateNum "012" with an unlisted city, falls through to '012'.
                    if (readerdb["StateNum"].ToString() == "005")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='005'  where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "杭州市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012001'  where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "宁波市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012002'  where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "丽水市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012011' where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "衢州市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012008' where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "义乌市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012782' where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "舟山市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012009' where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "绍兴市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012006' where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "金华市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012007' where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "台州市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012010' where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else if (readerdb["StateNum"].ToString() == "012" && readerdb["OwnerCity"].ToString() == "湖州市")
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012005' where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    else
                    {
                        tempcmd.CommandText = "update tbMenuManage set Paramter1='012' where parentid='1514'";
                        tempcmd.ExecuteNonQuery();
                    }
                    #endregion

                    // Only the first company row is used, so the menu parameter is written at most
                    // once per login.
                    break;
                }
                readerdb.Close();
                readerdb.Dispose();
                readerdb = null;



                //如果是建筑企业,就更改菜单的LAYERFORM为动态评定的
                DataSet Menu = null;
                // Skips the menu change when no company code was read. The check also keeps
                // Substring(0, 2) away from an empty string.
                if (m_UserInfo.FullCorpCode != null && m_UserInfo.FullCorpCode != "")
                {
                    if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20")
                    {
                        Menu = new DataSet();
                        tempda = m_UserInfo.CreateDataAdapter(tempcmd);
                        tempda.SelectCommand.CommandText = "select ClassName from tbMenuManage where id='703'";
                        m_UserInfo.DataAdapterFill(tempda, Menu, "tbMenuManage");
                        // The menu class for id 703 is rewritten only when it differs, so repeated
                        // logins do not update it again.
                        if (Menu.Tables[0].Rows.Count > 0 && Menu.Tables[0].Rows[0]["ClassName"].ToString() != "Epdm.DynamicCheck.MainForm")
                        {
                            tempcmd.CommandText = "update tbMenuManage set ClassName='Epdm.DynamicCheck.MainForm' where id='703'";
                            tempcmd.ExecuteNonQuery();
                        }
                        m_UserInfo.CloseDbDataAdapter(tempda);
                        tempda = null;
                        Menu.Dispose();
                        Menu = null;
                    }
                }

                // Reached only after the schema upgrade, the credential check and the company load
                // have all succeeded.
                return true;
            }
            catch (Exception e)
            {
                // Schema changes and data fixes that ran before the exception stay in place,
                // because no transaction wraps them. Only the message reaches the caller.
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on every exit path, including the early password returns. The
                // connection is always closed, so UserInfo keeps no open connection between calls.
                if (readerdb != null)
                {
                    readerdb.Close();
                    readerdb.Dispose();
                }
                m_UserInfo.CloseDbDataAdapter(tempda);

                if (dttemp != null) dttemp.Dispose();
                if (tempcmd != null) tempcmd.Dispose();
                tempcmd = null;
                readerdb = null;
                tempda = null;
                dttemp = null;
                m_UserInfo.CloseConnection();
            }
        }

        //读默认登录的数据(从文件中读取的内容)
        public bool ReadDefaultLoginData(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinDataReader readerdb = null;
            BelralinDataAdapter tempda = null;
            BelralinCommand tempcmd = null;
            object temp;
            DataTable dttemp = null;
            bool IsTopAdmin = false;
            bool isValidityUser = false;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            // The registry key setup runs after the connection opens and before any query.
            m_UserInfo.InitLocalEiMessageInfoRegistryKey();
            try
            {
                tempcmd = m_UserInfo.CreateCommand();

                //注册码和企业信息
                tempcmd.CommandText = "select FullCorpCode,CorpCode,CorpName,StateNum,CityNum,ZCRY_CorpGUID,(select PROVINCENUM from TBPROVINCEDIC  where STATENUM = a.StateNum) as PROVINCENUM,OwnerCity from tbCorpBasicInfo a";
                // The subquery turns the company's StateNum into a PROVINCENUM through
                // TBPROVINCEDIC. Only the first company row is read.
                readerdb = tempcmd.ExecuteReader();
                while (readerdb.Read())
                {
                    m_UserInfo.FullCorpCode = readerdb["FullCorpCode"].ToString();
                    // The empty check keeps Substring from running on an empty code. As in the
                    // login, Iszhcorp is only ever raised to 1 here, never cleared.
                    if (m_UserInfo.FullCorpCode != "" && m_UserInfo.FullCorpCode.Substring(0, 2) == "43")
                        m_UserInfo.Iszhcorp = 1;
                    m_UserInfo.CorpCode = readerdb["CorpCode"].ToString();
                    m_UserInfo.CorpName = readerdb["CorpName"].ToString();
                    m_UserInfo.ProvinceNum = readerdb["StateNum"].ToString();
                    m_UserInfo.CityNum = readerdb["CityNum"].ToString();
                    m_UserInfo.OwnerCity = readerdb["OwnerCity"].ToString();
                    m_UserInfo.ZCRY_QYGUID = readerdb["ZCRY_CorpGUID"].ToString();
                    m_UserInfo.ZCRY_ManageDeptNum = readerdb["PROVINCENUM"].ToString();//这是所属省份用来上传到主库用于判断签名章是什么类型的
                    // A PROVINCENUM of "44" combined with CityNum "19002" is stored as "47". That
                    // value is what the ProConf.xml lookup below matches on.
                    if (m_UserInfo.ZCRY_ManageDeptNum == "44" && m_UserInfo.CityNum == "19002")//东莞市市直
                    {
                        m_UserInfo.ZCRY_ManageDeptNum = "47";
                    }
                    break;
                }
                readerdb.Close();
                readerdb.Dispose();
                readerdb = null;

                //判断是否启用了按照指定的系统进入
                tempcmd.CommandText = "select BeforeDay from tbSetupDataManage where id=1";
                // IsChildDeptManage is true whenever row id=1 has a non-null BeforeDay. A missing
                // row gives null and so false.
                temp = tempcmd.ExecuteScalar();
                if (temp != null && temp != System.DBNull.Value)
                    m_UserInfo.IsChildDeptManage = true;
                else
                    m_UserInfo.IsChildDeptManage = false;

                //如果是省厅的,就启用,后面那个语句只有省厅的才有意义执行,因为这张表只有省厅的才有
                if (m_UserInfo.Iszhcorp == 1)
                {
                    tempcmd.CommandText = "update tbFtp set ZCRY_ClientType='VER_MIXPROVINCE'";
                    tempcmd.ExecuteNonQuery();

                    tempcmd.CommandText = @"UPDATE ZCRY_tbSpecialtyTypeDic SET IsOpened = 0 WHERE SpecialtyTypeNum IN (2, 12)";
                    tempcmd.ExecuteNonQuery();
                }

                //连接地址和注册码
                tempcmd.CommandText = "select Temp,Ver,IsBlankDB,WEBSERVICEURL,APTITUDECASEWSURL,P2pUrl,StateNum,CORPSERVICENUMBER,ZCRY_NameServerUrl,ZCRY_NameServerUrl_Center,ZCRY_ClientType,AnHuiWsUrl,GanSuWsUrl,XinJiangWsUrl" +
                            ",BeiJingWsUrl,NeiMengWsUrl,BeiAnSigPicUrl,BeiAnSigPicReportUrl,ImageServiceUrl,CsFileServiceUrl,HeNanWsUrl,CreditAlterWsUrl from tbFtp";
                // HeNanWsUrl is read here, but the login upgrade never adds it, so this query
                // relies on the column already being in tbFtp.
                readerdb = tempcmd.ExecuteReader();
                int provincenum;
                while (readerdb.Read())
                {
                    m_UserInfo.RegCode = readerdb["Temp"].ToString();
                    //CORPSERVICENUMBER是习惯码 NULL ; "0 ; "2.0 全部兼容 ; "2.1 去掉16进制的前5个字节 采用新的加密 ; "3 采用新的加密
                    m_UserInfo.CorpServiceNumber = readerdb["CORPSERVICENUMBER"].ToString();
                    // A NULL Ver defaults to 1001. Non-numeric text makes int.Parse throw, and the
                    // outer catch turns that into a false return.
                    m_UserInfo.DBVer = readerdb["Ver"] != DBNull.Value ? int.Parse(readerdb["Ver"].ToString()) : 1001;
                    m_UserInfo.IsBlankDB = readerdb["IsBlankDB"].ToString();

                    // Server addresses are copied only when the company code is real, meaning not
                    // empty, "000001" or "999999", and StateNum is set.
                    if (m_UserInfo.FullCorpCode != "" && m_UserInfo.FullCorpCode != "000001"
                        && m_UserInfo.FullCorpCode != "999999" && readerdb["StateNum"] != System.DBNull.Value)
                    {
                        // The first two digits of the code must equal StateNum as a number. For
                        // example, code "330100" gives 33, which matches StateNum "033". StateNum
                        // "012" does not match, so the session addresses stay as they were.
                        provincenum = int.Parse(m_UserInfo.FullCorpCode.Substring(0, 2));
                        if (provincenum == int.Parse(readerdb["StateNum"].ToString()))
                        {
                            m_UserInfo.ServerIP = readerdb["APTITUDECASEWSURL"].ToString();
                            m_UserInfo.ReportServerIP = readerdb["WEBSERVICEURL"].ToString();
                            m_UserInfo.P2pServerIP = readerdb["P2pUrl"].ToString();
                            m_UserInfo.ZCRY_NameServerUrl = readerdb["ZCRY_NameServerUrl"].ToString();      //代理主库
                            m_UserInfo.ZCRY_NameServerUrl_Center = readerdb["ZCRY_NameServerUrl_Center"].ToString();      //代理主库
                            m_UserInfo.ZCRY_ClientType = readerdb["ZCRY_ClientType"].ToString();
                            m_UserInfo.AnHuiServerIP = readerdb["AnHuiWsUrl"].ToString();
                            m_UserInfo.HeNanServerIP = readerdb["HeNanWsUrl"].ToString();
                            m_UserInfo.GanSuServerIP = readerdb["GanSuWsUrl"].ToString();
                            m_UserInfo.XinJiangServerIP = readerdb["XinJiangWsUrl"].ToString();
                            m_UserInfo.BeiJingServerIP = readerdb["BeiJingWsUrl"].ToString();
                            m_UserInfo.NeiMengServerIP = readerdb["NeiMengWsUrl"].ToString();
                            m_UserInfo.BeiAnSigPicUrl = readerdb["BeiAnSigPicUrl"].ToString();
                            m_UserInfo.BeiAnSigPicReportUrl = readerdb["BeiAnSigPicReportUrl"].ToString();
                            m_UserInfo.ImageServerIP = readerdb["ImageServiceUrl"].ToString();
                            m_UserInfo.CsFileServerIP = readerdb["CsFileServiceUrl"].ToString();
                            m_UserInfo.CreditAlterIP = readerdb["CreditAlterWsUrl"].ToString();
                        }
                    }
                    // Only the first tbFtp row is used for the registration code, the version and
                    // the addresses.
                    break;
                }
                readerdb.Close();
                readerdb.Dispose();
                readerdb = null;

                //读数据
                tempda = m_UserInfo.CreateDataAdapter(tempcmd);
                tempda.SelectCommand.CommandText = "select * from tbMenuManage order by ParentID,SortNum";
                // Menus are loaded into the shared DidscDS under the table name tbMenuManage,
                // ordered by ParentID and then SortNum, so child menus follow in their sort order.
                m_UserInfo.DataAdapterFill(tempda, m_UserInfo.DidscDS, "tbMenuManage");

                //根据权限信息确定菜单数据
                if (!isValidityUser)
                {
                    dttemp = new DataTable();
                    // The UserID is appended as a bare number, so it must be numeric text, for
                    // example "-1" for the admin. The PowerIDs go into the tbUserPowerManage table
                    // of DidscDS.
                    tempda.SelectCommand.CommandText = "select PowerID from tbUserPowerManage where UserID=" + m_UserInfo.UserID;
                    m_UserInfo.DataAdapterFill(tempda, m_UserInfo.DidscDS, "tbUserPowerManage");
                }

                //查询到期提醒
                string strName = "select tbBargain.BargainName,tbBargain.BargainCode,tbBargainRemind.* from tbBargainRemind tbBargainRemind left join tbBargain on tbBargain.BargainNum = tbBargainRemind.BargainNum where (tbBargainRemind.IsEnd is null or tbBargainRemind.IsEnd=0) and (AfterDate>='{0}' or (AfterDate<'{0}' and LastRemindDate is null)) order by tbBargainRemind.AfterDate";
                // Reminders are loaded when they are not ended and either fall due today or later,
                // or are already past but were never reminded. The date is written as yyyy-MM-dd
                // text inside the SQL.
                tempda.SelectCommand.CommandText = string.Format(strName, DateTime.Now.ToString("yyyy-MM-dd"));
                m_UserInfo.DataAdapterFill(tempda, m_UserInfo.DidscDS, "tbBargainRemind");

                //加载系统提醒
                strName = string.Format("select * from tbSysAlertManage where (IsEnd is null or IsEnd=0) and EndDate is not null and EndDate>'{0}' and BeginDate is not null and BeginDate<='{0}' and (LastUpdateDate is null or LastUpdateDate<'{0}') order by AlertType", DateTime.Now.ToString("yyyy-MM-dd"));
                // System alerts are loaded when today falls in [BeginDate, EndDate) and they were
                // not last updated today, sorted by AlertType.
                tempda.SelectCommand.CommandText = strName;
                m_UserInfo.DataAdapterFill(tempda, m_UserInfo.DidscDS, "tbSysAlertManage");


                //如果是部门管理员的话,就加载部门表,
                tempcmd.CommandText = "select DepartNum from tbDepart where TopDepartNum is null or TopDepartNum=-1";
                // The scalar is the DepartNum of the first top-level department. Department data
                // is loaded only when one exists and its value is not empty.
                temp = tempcmd.ExecuteScalar();
                if (temp != null && temp != System.DBNull.Value)
                {
                    if (temp.ToString() != "")
                    {
                        strName = "select * from tbDepart order by PreDepartNum,sortnum";
                        tempda.SelectCommand.CommandText = strName;
                        m_UserInfo.DataAdapterFill(tempda, m_UserInfo.DidscDS, "tbDepart");
                        //更新每个记录的顶级编号
                        UpdateAllTopDepartNum(m_UserInfo.DidscDS.Tables["tbDepart"], tempcmd);
                        //加载部门数据后,马上加载程序部门的顶级编号
                        //释放部门数据
                        m_UserInfo.DidscDS.Tables["tbDepart"].Dispose();
                        // After UpdateAllTopDepartNum has written the top numbers to the database,
                        // the in-memory copy is disposed and removed, so DidscDS does not keep a
                        // tbDepart table.
                        m_UserInfo.DidscDS.Tables.Remove("tbDepart");
                    }
                }

                // Proxy settings come from an optional XML file. ReadProxyInfo handles its own
                // errors, so it cannot end the login.
                ReadProxyInfo();
                m_UserInfo.LoginTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");


                //动态评定登录方式设置
                try
                {
                    // ProConf.xml is optional. DTDs are ignored and no external resources are
                    // resolved while it is read, and any error is swallowed by the empty catch
                    // below.
                    string proConfFile = m_UserInfo.ApplicationPath + "\\ProConf.xml";
                    if (File.Exists(proConfFile))
                    {
                        DataSet ds = new DataSet();
                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.DtdProcessing = DtdProcessing.Ignore;
                        settings.XmlResolver = null;
                        using (XmlReader reader = XmlReader.Create(proConfFile, settings))
                            ds.ReadXml(reader);

                        //浙江：VER_ALL双击，VER_ALL;00右键、VER_ALL;01左键（0.否1.是商用章2.是单位印章;0.否1.是单位印章2.是商用章）
                        DataRow[] rows = ds.Tables[0].Select(string.Format("ManageDepartNum='{0}'", m_UserInfo.ZCRY_ManageDeptNum));
                        if (rows.Length > 0)
                        {
                            string type = rows[0]["ClientType"].ToString();
                            // A ClientType of "VER_ALL;01" gives the type VER_ALL, FirstSigPic
                            // "0", SecondSigPic "1" and SecondImage "0"; "ver_all;120" gives
                            // VER_ALL, "1", "2" and "0". With no semicolon, the defaults are "1",
                            // "0" and "0".
                            if (type.Contains(";"))
                            {
                                string[] res = type.Split(';');
                                m_UserInfo.ZCRY_ClientType = res[0].ToUpper();
                                // A suffix shorter than two characters makes Substring throw. The
                                // empty catch then leaves ZCRY_ClientType already changed and the
                                // signature fields as they were.
                                m_UserInfo.ZCRY_QY_FirstSigPic = res[1].Substring(0, 1);
                                m_UserInfo.ZCRY_QY_SecondSigPic = res[1].Substring(1, 1);
                                if (res[1].Length > 2)
                                {
                                    m_UserInfo.ZCRY_QY_SecondImage = res[1].Substring(2, 1);
                                }
                                else
                                {
                                    m_UserInfo.ZCRY_QY_SecondImage = "0";
                                }
                            }
                            else
                            {
                                m_UserInfo.ZCRY_ClientType = type.ToUpper();
                                m_UserInfo.ZCRY_QY_FirstSigPic = "1";
                                m_UserInfo.ZCRY_QY_SecondSigPic = "0";
                                m_UserInfo.ZCRY_QY_SecondImage = "0";
                            }
                        }
                    }
                }
                catch { }


                // A missing ProConf.xml or a failure while reading it does not change the result;
                // only database errors reach the catch that returns false.
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // Same cleanup as the login: the reader, the adapter and the command are released,
                // and the connection is closed on every path.
                if (readerdb != null)
                {
                    readerdb.Close();
                    readerdb.Dispose();
                }
                m_UserInfo.CloseDbDataAdapter(tempda);

                if (dttemp != null) dttemp.Dispose();
                if (tempcmd != null) tempcmd.Dispose();
                tempcmd = null;
                readerdb = null;
                tempda = null;
                dttemp = null;
                m_UserInfo.CloseConnection();
            }
        }

        //更换所有的顶级编号
        private void UpdateAllTopDepartNum(DataTable tempdt, BelralinCommand comm)
        {
            // Does nothing for an empty table. Otherwise every TopDepartNum update and the
            // read-back of the current user run in one transaction, so they commit or roll back
            // together.
            if (tempdt.Rows.Count <= 0) return;
            comm.Parameters.Clear();
            BelralinTransaction trans = null;
            BelralinDataReader tempdr = null;
            try
            {
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                string strPreDepartID = "";
                string strChildDepartID = "";
                List<string> listChildDepart = null;
                // Roots are the departments whose PreDepartNum is -1, taken from DidscDS. The
                // caller passes that same table as tempdt, so the roots and the child search use
                // the same data.
                DataRow[] rows = m_UserInfo.DidscDS.Tables["tbDepart"].Select("PreDepartNum=-1");
                foreach (DataRow r in rows)
                {
                    listChildDepart = new List<string>();
                    strPreDepartID = r["DepartNum"].ToString();
                    listChildDepart.Add(strPreDepartID);
                    //判断有没有下级部门
                    GetAllChildDepartID(tempdt, strPreDepartID, ref listChildDepart);
                    strChildDepartID = "";
                    foreach (string temp in listChildDepart)
                        strChildDepartID += "," + temp;
                    // The list always starts with the root, so the joined text is never empty.
                    // Substring(1) removes only the leading comma.
                    if (strChildDepartID != "")
                        strChildDepartID = strChildDepartID.Substring(1);
                    comm.CommandText = string.Format("update tbDepart set TopDepartNum={1} where DepartNum in({0})", strChildDepartID, strPreDepartID);
                    comm.ExecuteNonQuery();
                }
                if (m_UserInfo.DeptID != "")
                {
                    // Reads the current user's department after the updates, inside the same
                    // transaction, so OwnerDeptID and DepartType show the newly written top
                    // number.
                    comm.CommandText = "select TopDepartNum,DepartType  from tbDepart where DepartNum=" + m_UserInfo.DeptID;
                    tempdr = comm.ExecuteReader();
                    while (tempdr.Read())
                    {
                        m_UserInfo.OwnerDeptID = tempdr["TopDepartNum"].ToString();
                        m_UserInfo.DepartType = tempdr["DepartType"].ToString();
                        break;
                    }
                }
                trans.Commit();
            }
            catch (Exception) 
            {
                if (trans != null)
                    trans.Rollback();
            }
            finally
            {
                if (tempdr != null)
                {
                    tempdr.Close();
                    tempdr.Dispose();
                }
                if (trans != null)
                    trans.Dispose();
                // The caller's command is reused after this method returns, so its Transaction is
                // cleared once the transaction has been disposed.
                comm.Transaction = null;
                trans = null;
                tempdr = null;
            }
        }
        /// <summary>
        /// Adds the descendants of strParentID depth first, each child followed by its own subtree.
        /// The ID goes into the filter as a bare number, and the PreDepartNum links must form a
        /// tree for the recursion to end.
        /// </summary>
        private void GetAllChildDepartID(DataTable tempdt, string strParentID, ref List<string> list)
        {
            DataRow[] rows = tempdt.Select("PreDepartNum="+strParentID);
            foreach (DataRow r in rows)
            {
                list.Add(r["DepartNum"].ToString());
                GetAllChildDepartID(tempdt, r["DepartNum"].ToString(), ref list);
            }
        }

        //读代理服务器信息
        private void ReadProxyInfo()
        {
            // Reads ServerIP, Port, UserName and UserPwd from ProxyServer.xml beside the
            // application. A missing file returns at once. A missing element throws inside the try
            // and returns, keeping whatever was assigned before it.
            XmlDocument doc = null;
            string strFile = m_UserInfo.ApplicationPath + "\\ProxyServer.xml";
            if (!File.Exists(strFile)) return;
            doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(strFile);
                string strIP = doc.DocumentElement["ServerIP"].InnerText;
                string strPort = doc.DocumentElement["Port"].InnerText;
                // ProxyUrl is set only when both parts are present, for example host and 8080 give
                // host:8080. Otherwise its previous value stays.
                if (strIP != "" && strPort != "")
                    m_UserInfo.ProxyUrl = strIP + ":" + strPort;
                m_UserInfo.ProxyUserName = doc.DocumentElement["UserName"].InnerText;
                m_UserInfo.ProxyUserPwd = doc.DocumentElement["UserPwd"].InnerText;
            }
            catch (Exception) { return; }
            finally { doc = null; }
        }

        //修改登录密码
        public bool ModifyUserPassword(string strOldPwd, string strNewPwd, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempcmd = null;
            object temp = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                tempcmd = m_UserInfo.CreateCommand();
                // IsSystemUser was set by ValidityUser. The admin password is written to every
                // tbftp row, while other users are updated by their numeric UserID.
                if (m_UserInfo.IsSystemUser)
                {
                    tempcmd.CommandText = string.Format("update tbftp set SYSPW='{0}'", EscapeSql(strNewPwd));
                    tempcmd.ExecuteNonQuery();
                }
                else
                {
                    tempcmd.CommandText = string.Format("update tbUserInfo set pw='{1}' where usernum={0}", m_UserInfo.UserID, EscapeSql(strNewPwd));
                    tempcmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tempcmd != null)
                    tempcmd.Dispose();
                tempcmd = null;
                m_UserInfo.CloseConnection();
            }
        }
        //读企业信息
        public bool ReadRegInfo(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempcmd = null;
            BelralinDataReader readerdb = null;
            object temp = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                tempcmd = m_UserInfo.CreateCommand();
                // A missing or NULL Temp value makes RegCode "". Both corporate codes are reset
                // before the company read, so no company row leaves them empty and not stale.
                tempcmd.CommandText = "select Temp from tbFtp";
                temp = tempcmd.ExecuteScalar();
                if (temp != null && temp != System.DBNull.Value)
                    m_UserInfo.RegCode = temp.ToString();
                else
                    m_UserInfo.RegCode = "";
                m_UserInfo.FullCorpCode = "";
                m_UserInfo.CorpCode = "";

                tempcmd.CommandText = "select FullCorpCode,CorpCode from tbCorpBasicInfo";
                readerdb = tempcmd.ExecuteReader();
                while (readerdb.Read())
                {
                    m_UserInfo.FullCorpCode = readerdb["FullCorpCode"].ToString();
                    m_UserInfo.CorpCode = readerdb["CorpCode"].ToString();
                    break;
                }
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (readerdb != null)
                {
                    readerdb.Close();
                    readerdb.Dispose();
                }
                if (tempcmd != null)
                    tempcmd.Dispose();
                tempcmd = null;
                readerdb = null;
                m_UserInfo.CloseConnection();
            }
        }
        //保存企业信息(在线注册的时候调用)
        public bool SaveRegInfo(string strFullCorpCode, string strCorpCode, string strKeyCode, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempcmd = null;
            BelralinTransaction tempTran = null;
            object temp = null;
            string strCmd = "";
            bool bIsGroup = false;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                // The key write, the company write, the state code and the P2P cleanup share one
                // transaction, so a failure rolls all of them back.
                tempcmd = m_UserInfo.CreateCommand();
                tempTran = m_UserInfo.BeginTransaction();
                tempcmd.Transaction = tempTran;
                tempcmd.CommandText = string.Format("Update tbFtp set Temp='{0}' Where FTPNUM=1", EscapeSql(strKeyCode));
                tempcmd.ExecuteNonQuery();

                tempcmd.CommandText = "select FullCorpCode from tbCorpBasicInfo";
                temp = tempcmd.ExecuteScalar();
                if (temp != null && temp != System.DBNull.Value)
                {
                    // Compares the characters at positions 1 and 2 of the key, so "X43..." adds
                    // ISGROUPCORP=0. A key shorter than three characters throws, which triggers
                    // the rollback.
                    if (strKeyCode.Substring(1, 2) == "43")
                        strCmd = "update tbCorpBasicInfo set FullCorpCode='{0}',CorpCode='{1}',ISGROUPCORP=0";
                    else
                        strCmd = "update tbCorpBasicInfo set FullCorpCode='{0}',CorpCode='{1}'";
                }
                else
                {
                    // When no company row exists, one is inserted with just the two codes;
                    // otherwise every existing row is updated.
                    strCmd = "insert into tbCorpBasicInfo(FullCorpCode,CorpCode) values('{0}','{1}')";
                }
                tempcmd.CommandText = string.Format(strCmd, EscapeSql(strFullCorpCode), EscapeSql(strCorpCode));
                tempcmd.ExecuteNonQuery();
                // FullCorpCode is assigned before the commit, so after a rollback it keeps the new
                // value, while CorpCode and RegCode keep their old ones.
                m_UserInfo.FullCorpCode = strFullCorpCode;
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "43")
                {
                    strCmd = "update tbFtp set StateNum='043'";
                    tempcmd.CommandText = strCmd;
                    tempcmd.ExecuteNonQuery();
                }

                // Registration data in tbP2pRegInfo is cleared whenever the codes are saved.
                tempcmd.CommandText = "delete from tbP2pRegInfo";
                tempcmd.ExecuteNonQuery();

                tempTran.Commit();
                m_UserInfo.FullCorpCode = strFullCorpCode;
                m_UserInfo.CorpCode = strCorpCode;
                m_UserInfo.RegCode = strKeyCode;
                return true;
            }
            catch (Exception e)
            {
                if (tempTran != null) tempTran.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tempTran != null) tempTran.Dispose();
                if (tempcmd != null) tempcmd.Dispose();
                tempcmd = null;
                tempTran = null;
                m_UserInfo.CloseConnection();
            }
        }
        private string check(string password, string jgdm, string key)
        {
            return "";
        }

        /// <summary>
        /// Turns the first four characters into their decimal character codes and pads codes below
        /// 10 to two digits; "AB12" gives "65664950". Codes of 100 or more add three digits. An
        /// input shorter than four characters makes Substring throw.
        /// </summary>
        private string untransstr(string sstr)
        {
            string jj = "";
            string s;
            char c = '\0';
            int x = 1;
            while (x <= 4)
            {
                s = sstr.Substring(x - 1, 1);
                c = s[0];
                int asc = c;
                s = asc.ToString();
                if (s.Length == 1)
                    s = "0" + s;
                x++;
                jj = jj + s;
            }
            return jj;
        }

        //修改企业分支机构性质标识
        public bool UpdateIsBranchCorp(string IsBranchCorp, out string strErrMsg)
        {
            strErrMsg = "";
            // A blank value becomes "0". Other text must parse as an integer, or int.Parse throws
            // and the catch returns false with the message.
            if (IsBranchCorp.Trim() == "")
                IsBranchCorp = "0";
            BelralinCommand tempcmd = null;
            string temp = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                tempcmd = m_UserInfo.CreateCommand();

                // No WHERE clause, so every company row gets the same flag.
                tempcmd.CommandText = string.Format("Update tbCorpBasicInfo set IsBranchCorp={0}", int.Parse(IsBranchCorp));
                tempcmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tempcmd != null)
                    tempcmd.Dispose();
                tempcmd = null;
                m_UserInfo.CloseConnection();
            }
        }
        //修改旧企业统一社会信用编号
        public bool UpdateCreditCode(string strCorpCode, string strCreditCode, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempcmd = null;
            object temp = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                tempcmd = m_UserInfo.CreateCommand();
                // Only rows whose CorpCode equals strCorpCode change: the credit code replaces
                // CorpCode, and the old code goes into oldCorpCode. When nothing matches, no row
                // changes and the method still returns true.
                tempcmd.CommandText = string.Format("update tbCorpBasicInfo set CorpCode='{0}',oldCorpCode='{2}' where CorpCode='{1}'", EscapeSql(strCreditCode), EscapeSql(strCorpCode), EscapeSql(strCorpCode));
                tempcmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tempcmd != null)
                    tempcmd.Dispose();
                tempcmd = null;
                m_UserInfo.CloseConnection();
            }
        }
    }
}
