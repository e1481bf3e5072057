/*
 * Deletes an uploaded report file together with every dependent row for its type, writes local
 * receipt and case results back into two record tables, runs a one-value query, and classifies the
 * company record. Every public method opens its connection through m_UserInfo.InitConnection,
 * works through a command from m_UserInfo.CreateCommand, and closes the connection in a finally
 * block. Failures come back as false, null or -1 with the text in strErrMsg rather than as
 * exceptions, except where a step runs before the try block. The delete runs as one transaction.
 * One GetSRRecTypeNum overload opens its own connection, and the other reuses a caller's command
 * and closes the connection only on request.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Web.Services;
using System.Runtime.Remoting;
using System.Web;
using System.Security.Cryptography;

using Common;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 上报文件封装类
    /// </summary>
    public partial class UploadFileInfoClass_New
    {
        /// <summary>
        /// 删除主表信息（包括删除上报文件和更新上报文件类型）
        /// </summary>
        public bool DeleteUpFileInfoInfo(string strID, string strUpfileTypeNum, out string strErrMsg)
        {
            // strErrMsg is cleared so a successful call returns an empty message. trans and comm
            // start as null so the finally block disposes only what was actually created when a
            // step inside the try throws.
            strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand comm = null;

            long lngID;
            // The ID must parse as a 64-bit integer, so empty or non-numeric text fails here
            // before any connection is opened. Every statement below concatenates strID itself
            // rather than lngID, so this parse is the only check this method applies to that text.
            if (!long.TryParse(strID, out lngID))
            {
                strErrMsg = "上报文件编号无效";
                return false;
            }

            // The connection is opened outside the try block. If it fails, the method returns with
            // InitConnection's message and the finally block never runs, so CloseConnection is not
            // called on this path.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                comm = m_UserInfo.CreateCommand();

                // Every delete below runs in this one transaction, so a file's rows are either all
                // removed or all kept. The command must be attached to the transaction before its
                // first ExecuteNonQuery.
                trans = m_UserInfo.BeginTransaction();

                comm.Transaction = trans;

                // The type number is matched by exact string comparison, so text such as "09" or "
                // 9" matches no branch. A value that matches no branch runs no statement, yet it
                // still reaches the commit and returns true. Each branch deletes that type's
                // detail rows, using whatever key column the table family has (AptitudeNum,
                // CaseNum, RecordNum, ReportNum, OutProvinceNum, APTITUDENUM) set equal to the
                // same ID, and also deletes the tbUpFile row.
                if (strUpfileTypeNum == "9")
                {

                    // Type 9 removes two detail tables keyed by UpFileNum and then the header row.
                    comm.CommandText = "delete from TBAPTITUDECERTSUBJOIN where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from TBAPTITUDECERTMEMO where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "8")
                {
                    // Type 8 shares TBAPTITUDECERTMEMO with type 9 but deletes from
                    // TBAPTITUDECERTALTER in place of the SUBJOIN table.
                    comm.CommandText = "delete from TBAPTITUDECERTALTER where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from TBAPTITUDECERTMEMO where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "11")
                {
                    // Type 11 matches its one detail table on OUTPROVINCENUM, and that column is
                    // compared to the same number used for UpFileNum.
                    comm.CommandText = "delete from TBOUTPROVINCE where OUTPROVINCENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "10")
                {
                    // Type 10 clears seven case tables by CaseNum before it deletes the header
                    // row.
                    comm.CommandText = "delete from tbXJCaseBasicInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbXJCaseProject where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbXJCaseUser where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbXJCaseEquip where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbXJCaseCertInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbXJCaseBranchHead where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from TBXJCASEAPTITUDE where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();

                }
                else if (strUpfileTypeNum == "12")
                {
                    // Type 12 clears ten YTH_APTITUDE tables by APTITUDENUM before it deletes the
                    // header row.
                    comm.CommandText = "delete from YTH_APTITUDE where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from YTH_APTITUDEBASICINFO where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from YTH_APTITUDEEQUIP where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from YTH_APTITUDEFINANCE where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from YTH_APTITUDEMANAGER where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from YTH_APTITUDEPEOPLE where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from YTH_APTITUDEPM where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from YTH_APTITUDEPROJECT where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from YTH_APTITUDEREGPEOPLE where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from YTH_APTITUDETECH where APTITUDENUM=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "0" || strUpfileTypeNum == "1")
                {
                    // Types 0 and 1 get the widest aptitude cleanup: fourteen tables keyed by
                    // AptitudeNum, including tbTradeComp and tbUserOwner, and then the header row.
                    comm.CommandText = "delete from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeTech  where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeAward where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from  tbAptitudePeople where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeEquip where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeProject where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbAptitudePrincipal where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitude where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbTradeComp where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUserOwner where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeYearCheck where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeAttachFile where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeAttachment where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "13")
                {
                    // Type 13 deletes a subset of the type 0/1 tables, leaving out the award,
                    // equipment, principal, year-check and attachment tables, and adds
                    // tbAptitudeDynamicCheckCert and tbAptitudeHnImg.
                    comm.CommandText = "delete from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeTech  where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from  tbAptitudePeople where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeProject where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbAptitude where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbTradeComp where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUserOwner where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeDynamicCheckCert where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();

                    // This delete runs after the tbUpFile delete. Because both are in the same
                    // transaction, a failure here still rolls back the header delete.
                    comm.CommandText = "delete from tbAptitudeHnImg where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "14")
                {
                    // Type 14 follows the type 13 shape, but it deletes tbAptitudeSuperviseCheck
                    // and tbAptitudeEquip in place of the people, dynamic-check and image tables.
                    comm.CommandText = "delete from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeTech  where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeSuperviseCheck where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeEquip where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbAptitudeProject where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbAptitude where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbTradeComp where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUserOwner where AptitudeNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "15")
                {
                    // Type 15 clears four single-case tables by CaseNum.
                    comm.CommandText = "delete from tbXJCaseSingleBasicInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbXJCaseSingleProject where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbXJCaseSingleTechPeople where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbXJCaseSingleHead where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();

                }
                else if (strUpfileTypeNum == "16")
                {
                    // Type 16 clears three BJ_Single tables keyed by RecordNum.
                    comm.CommandText = "delete from BJ_SingleCorpBasicInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_SingleProjectInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_SinglePeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "17")
                {
                    // Type 17 has one detail table, matched on OutProvinceNum.
                    comm.CommandText = "delete from BJ_CorpBJ_OutApp where OutProvinceNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();

                }
                else if (strUpfileTypeNum == "18")
                {
                    // Types 18 and 19 delete from the same seven-table layout under different
                    // prefixes, all matched on CaseNum. Type 22 repeats that layout and adds an
                    // equipment table.
                    comm.CommandText = "delete from BJ_ZZJDJC_CorpBasicInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_ZZJDJC_ForeignCorpInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_ZZJDJC_CorpCertInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_ZZJDJC_CertListInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_ZZJDJC_Op where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_ZZJDJC_UserInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_ZZJDJC_RegUserInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "19")
                {
                    comm.CommandText = "delete from BJ_RCSHZ_CorpBasicInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_RCSHZ_ForeignCorpInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_RCSHZ_CorpCertInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_RCSHZ_CertListInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_RCSHZ_Op where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_RCSHZ_UserInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from BJ_RCSHZ_RegUserInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "2" || strUpfileTypeNum == "6" || strUpfileTypeNum == "7")
                {
                    // Types 2, 6 and 7 share the statistical report cleanup keyed by ReportNum. It
                    // also removes the finance tables further down.
                    comm.CommandText = "delete from tbSROperation where ReportNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbSRFinance where ReportNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbSRArmyoperation where ReportNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from  tbSRArmyFinance where ReportNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbSRPeople where ReportNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbSRBasicInfo where ReportNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from tbStatReport where ReportNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbSRUnderCorpInfo where ReportNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
					//财务报表新增  20130429
					comm.CommandText = "delete from tbFinance_file where ToRowGuid in (select RowGuid from tbFinance_top where ReportNum=" + strID + ")";
                    comm.ExecuteNonQuery();
					comm.CommandText = "delete from tbFinance_top where ReportNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "3")
                {
                    // For type 3 this statement has no where clause, so it removes every row of
                    // tbPutonBargain. MSSQL gets the T-SQL form without FROM, while Access and
                    // SQLite get "delete from".
                    if (m_UserInfo.DataType == DatabaseType.MSSQL) comm.CommandText = "delete tbPutonBargain";
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite) comm.CommandText = "delete from tbPutonBargain";
                    comm.ExecuteNonQuery();
                    // The header delete uses the same split by database type as the statement
                    // above.
                    if (m_UserInfo.DataType == DatabaseType.MSSQL) comm.CommandText = "delete tbUpFile      where UpFileNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite) comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "4" || strUpfileTypeNum == "5")
                {
                    // Types 4 and 5 have no detail tables in this method, so only the header row
                    // is deleted.
                    if (m_UserInfo.DataType == DatabaseType.MSSQL) comm.CommandText = "delete tbUpFile      where UpFileNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite) comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "20") //20151209 安徽地勘主表
                {
                    // Type 20 clears six AH_DQ tables by RecordNum, covering the company, branch,
                    // people, project and equipment rows, and then the header row.
                    comm.CommandText = "delete from AH_DQCorpBasicInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from AH_DQCorpBranchBasicInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from AH_DQBranchTechPeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    
                    comm.CommandText = "delete from AH_DQBranchRegPeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    
                    comm.CommandText = "delete from AH_DQBranchProject where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from AH_DQBranchEquip where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();


                }
                else if (strUpfileTypeNum == "21") //20151221 安徽地勘个人主表
                {
                    // Type 21 clears three AH_Single tables by RecordNum before it deletes the
                    // header row.
                    comm.CommandText = "delete from AH_SingleCorpBasicInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from AH_SingleBranchProject where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    
                    comm.CommandText = "delete from AH_SingleTechPeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();


                }
                else if (strUpfileTypeNum == "22") //20160414 南京主表
                {
                    // Type 22 uses the seven-table layout of types 18 and 19 under the NM_ZZDTKH_
                    // prefix and adds NM_ZZDTKH_EquipInfo.
                    comm.CommandText = "delete from NM_ZZDTKH_CorpBasicInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from NM_ZZDTKH_ForeignCorpInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from NM_ZZDTKH_CorpCertInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from NM_ZZDTKH_CertListInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from NM_ZZDTKH_Op where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from NM_ZZDTKH_UserInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from NM_ZZDTKH_RegUserInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from NM_ZZDTKH_EquipInfo where CaseNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }

                else if (strUpfileTypeNum == "23") //20160603 新疆单项
                {
                    // Type 23 deletes two GS_Rec tables by RecordNum.
                    comm.CommandText = "delete from GS_RecCorpBasicInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GS_RecTechPeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "24") //20160605 河南个人单项
                {
                    // Type 24 deletes three HN_Single tables by RecordNum, including the bargain
                    // image table.
                    comm.CommandText = "delete from HN_SingleProject where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from HN_SingleBargainImage where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from HN_SingleTechPeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();


                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "25") //河南个人省外单项
                {
                    // Type 25 has one detail table, matched on OutProvinceNum like type 17.
                    comm.CommandText = "delete from HN_OutApp where OutProvinceNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "30")//20161010 新疆地勘文件
                {
                    // Type 30 clears five GS_DQ tables and the header row. GS_DQBranchScan is
                    // deleted last, after the header row, inside the same transaction.
                    comm.CommandText = "delete from GS_DQCorpBasicInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GS_DQCorpBranchBasicInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    
                    comm.CommandText = "delete from GS_DQBranchTechPeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    
                    comm.CommandText = "delete from GS_DQBranchProject where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    
                    comm.CommandText = "delete from GS_DQBranchEquip where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GS_DQBranchScan where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                else if (strUpfileTypeNum == "31")//20161010 新疆个人地勘
                {
                    // Type 31 deletes three GS_Single tables by RecordNum.
                    comm.CommandText = "delete from GS_SingleCorpBasicInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GS_SingleBranchProject where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GS_SingleTechPeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                ////////////////20161120 新增南京个人专业甲级上报文件主表
                else if (strUpfileTypeNum == "38")
                {
                    // Type 38 deletes four NM_Single tables by RecordNum, covering two kinds of
                    // technical people tables.
                    comm.CommandText = "delete from NM_SingleCorpBasicInfo where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from NM_SingleProject where RecordNum=" + strID;
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from NM_SingleTechPeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();
                    comm.CommandText = "delete from NM_SingleXCTechPeople where RecordNum=" + strID;
                    comm.ExecuteNonQuery();


                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                ////////////////20170213 新增浙江省外延续单项（新办）
                else if (strUpfileTypeNum == "40" || strUpfileTypeNum == "41")
                {
                    // Types 40 and 41 share one cleanup of six ZJ_OutRenew tables keyed by
                    // RecordNum.
                    comm.CommandText = "delete from ZJ_OutRenewCorpBasicInfo where RecordNum=" + strID;//企业信息主表
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from ZJ_OutRenewForeignCorpInfo where RecordNum=" + strID; // 外资
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from ZJ_OutRenewCertInfo where RecordNum=" + strID;//企业资质
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from ZJ_OutRenewRegUserInfo where RecordNum=" + strID;//注册人员
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from ZJ_OutRenewTechUserInfo where RecordNum=" + strID;//非执业人员
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from ZJ_OutRenewProject where RecordNum=" + strID;//工程业绩
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                ////////////////20170502 新增广西省外延续(续期、 不需要且旧版)
                else if (strUpfileTypeNum == "42" || strUpfileTypeNum == "43")
                {
                    // Types 42 and 43 repeat the six-table layout of types 40 and 41 under the GX_
                    // prefix.
                    comm.CommandText = "delete from GX_OutRenewCorpBasicInfo where RecordNum=" + strID;//企业信息主表
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GX_OutRenewForeignCorpInfo where RecordNum=" + strID; // 外资
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GX_OutRenewCertInfo where RecordNum=" + strID;//企业资质
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GX_OutRenewRegUserInfo where RecordNum=" + strID;//注册人员
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GX_OutRenewTechUserInfo where RecordNum=" + strID;//非执业人员
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from GX_OutRenewProject where RecordNum=" + strID;//工程业绩
                    comm.ExecuteNonQuery();

                    comm.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                    comm.ExecuteNonQuery();
                }
                
                // The commit is reached only when every statement in the chosen branch ran without
                // throwing. Row counts from ExecuteNonQuery are not checked, so an ID with no rows
                // in any table still returns true.
                trans.Commit();
                return true;
            }
            catch (System.Exception ex)
            {
                // An exception rolls back whatever deletes had already run. trans is null here
                // when the failure came before BeginTransaction returned, for example inside
                // CreateCommand. The message goes back through strErrMsg instead of being
                // rethrown.
                if (trans != null) trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // This block runs after both the commit path and the rollback path. It disposes
                // the transaction and then the command, and closes the connection opened before
                // the try block.
                if (trans != null) trans.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }

        }


        /// <summary>
        /// 更新单项得相关受理情况
        /// </summary>
        public bool UpdateDanXiangReciveState(string strID, DataSet ds, out string strErrMsg)
        {
            // All inputs come from row 0 of the dataset table named GS_SingleCorpBasicInfo, so
            // that table must exist and hold at least one row. These reads run before the try
            // block, so a missing table or an empty table throws to the caller instead of setting
            // strErrMsg.
            string strReceiveDate = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["ReceiveDate"].ToString();
            if (strReceiveDate == "")
            {
                strReceiveDate = "Null";
            }
            else
            {
                // Each date becomes a SQL literal. Empty text becomes the bare keyword Null. Any
                // other text is parsed with DateTime.Parse using the current culture and rewritten
                // as a quoted yyyy-MM-dd value, which drops the time part. Text that does not
                // parse throws out of the method.
                strReceiveDate = "'" + DateTime.Parse(strReceiveDate).ToString("yyyy-MM-dd") + "'";
            }
            string ReceiveState = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["ReceiveStatusName"].ToString(); //受理状态
            string ReceiveAdvice = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["ReceiveAdvice"].ToString(); //受理意见
            string strCaseDate = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["CaseDate"].ToString(); //办结时间
            if (strCaseDate == "")
            {
                strCaseDate = "Null";
            }
            else
            {
                // The case date gets the same conversion and fills placeholder {5}.
                strCaseDate = "'" + DateTime.Parse(strCaseDate).ToString("yyyy-MM-dd") + "'";
            }
            string CaseState = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["CaseStatusName"].ToString(); //办结状态
            string ProCaseAdvice = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["ProCaseAdvice"].ToString(); //办结意见

            strErrMsg = "";
            // The receive date that is written to the database, placeholder {0}, is read from the
            // first table in the dataset by position, not from the named table. It equals the
            // named table's value only when that table is first.
            string rvdate = ds.Tables[0].Rows[0]["ReceiveDate"].ToString();
            if (rvdate == "")
            {
                rvdate = "Null";
            }
            else
            {
                rvdate = "'" + DateTime.Parse(rvdate).ToString("yyyy-MM-dd") + "'";
            }

            BelralinCommand comm = null;
            // The placeholders are not in order: {3} is the RecordNum in the where clause. {0} and
            // {5} have no quotes in the template because their values already carry quotes or are
            // the bare Null keyword. Every other value is wrapped in single quotes.
            string updateSql = @"update GS_SingleCorpBasicInfo set localReceiveDate={0},localReceiveAdvice='{1}',localReceiveStatusName='{2}',
                                                                               localCaseStatusName='{4}',localCaseDate={5},localProCaseAdvice='{6}' where RecordNum='{3}'";

            // The argument positions map as follows: rvdate to {0}, the receive advice to {1}, the
            // receive state to {2}, the ID to {3}, the case state to {4}, the case date to {5} and
            // the case advice to {6}. The text values pass through EscapeSql first.
            string strUpdateSql = string.Format(updateSql, rvdate, EscapeSql(ReceiveAdvice), EscapeSql(ReceiveState), EscapeSql(strID), EscapeSql(CaseState), strCaseDate, EscapeSql(ProCaseAdvice));

            // The connection is opened only after the statement is built, so bad input in the
            // dataset fails without opening a connection.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                comm = m_UserInfo.CreateCommand();
                comm.CommandText = strUpdateSql;
                // This is a single statement, so no transaction is used. The affected-row count is
                // ignored, so a RecordNum that matches no row still returns true.
                comm.ExecuteNonQuery();

                return true;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The connection is closed on both success and failure. Only an early return from
                // InitConnection skips this block.
                if (comm != null) comm.Dispose();
                comm = null;
                m_UserInfo.CloseConnection();

            }

        }

        /// <summary>
        /// 更新地勘得相关受理情况
        /// </summary>
        public bool UpdateBQReciveState(String strID, DataSet ds, out string strErrMsg)
        {
            // This method follows the same steps as UpdateDanXiangReciveState, but it reads from
            // and updates GS_DQCorpBasicInfo. The named table must exist with at least one row, or
            // the exception reaches the caller.
            string strReceiveDate = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["ReceiveDate"].ToString();
            if (strReceiveDate == "")
            {
                strReceiveDate = "Null";
            }
            else
            {
                strReceiveDate = "'" + DateTime.Parse(strReceiveDate).ToString("yyyy-MM-dd") + "'";
            }
            string ReceiveState = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["ReceiveStatusName"].ToString(); //受理状态
            string ReceiveAdvice = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["ReceiveAdvice"].ToString(); //受理意见
            string strCaseDate = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["CaseDate"].ToString(); //办结时间
            if (strCaseDate == "")
            {
                strCaseDate = "Null";
            }
            else
            {
                strCaseDate = "'" + DateTime.Parse(strCaseDate).ToString("yyyy-MM-dd") + "'";
            }
            string CaseState = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["CaseStatusName"].ToString(); //办结状态
            string ProCaseAdvice = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["ProCaseAdvice"].ToString(); //办结意见

            strErrMsg = "";
            // As in the method above, the written receive date comes from the dataset's first
            // table by position.
            string rvdate = ds.Tables[0].Rows[0]["ReceiveDate"].ToString();
            if (rvdate == "")
            {
                rvdate = "Null";
            }
            else
            {
                rvdate = "'" + DateTime.Parse(rvdate).ToString("yyyy-MM-dd") + "'";
            }
            BelralinCommand comm = null;

            // {3} is the RecordNum in the where clause, and {0} and {5} are unquoted date literals
            // or Null. The trailing whitespace inside the verbatim string does not change the
            // statement.
            string updateSql = @"update GS_DQCorpBasicInfo set localReceiveDate={0},localReceiveAdvice='{1}',localReceiveStatusName='{2}',
                                               localCaseStatusName='{4}',localCaseDate={5},localProCaseAdvice='{6}'   where RecordNum='{3}'
                                              ";

            // The argument order matches the method above, so each placeholder gets the same kind
            // of value.
            string strUpdateSql = string.Format(updateSql, rvdate, EscapeSql(ReceiveAdvice), EscapeSql(ReceiveState), EscapeSql(strID), EscapeSql(CaseState), strCaseDate, EscapeSql(ProCaseAdvice));

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                comm = m_UserInfo.CreateCommand();

                comm.CommandText = strUpdateSql;
                // Zero matched rows is not treated as a failure.
                comm.ExecuteNonQuery();
                return true;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (comm != null) comm.Dispose();
                comm = null;
                m_UserInfo.CloseConnection();
            }

        }

        //单个数据返回
        #region
        /// <summary>
        /// 单个数据返回
        /// </summary>
        public  string OpenSingleSQL(string strSQL, out string strErrMsg)
        {
            // strSQL is executed as given, with no transaction, and the result is turned into
            // text.
            strErrMsg = "";
            BelralinCommand cmd = null;
            object objValue = null;
            //控制连接字符串

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // null is also returned when the connection fails or the query throws. Callers
                // need strErrMsg to tell these failures apart from a query that returned no rows.
                return null;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSQL;
                // ExecuteScalar returns the first column of the first row. With no rows it returns
                // null, and this method then returns null. A NULL column comes back as DBNull,
                // whose ToString is an empty string, so the caller sees "" rather than null.
                objValue = cmd.ExecuteScalar();
                if (objValue != null)
                {
                    return objValue.ToString();
                }

                return null;
            }
            catch (System.Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The command is disposed and the connection closed whatever the outcome.
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }
        #endregion

        /// <summary>
        /// This overload opens its own connection and then hands its command to the other overload
        /// with the close flag set to true. That overload therefore closes the connection, and this
        /// finally block only disposes the command.
        /// </summary>
        public int GetSRRecTypeNum(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comm = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return -1;
            }	
		    try
            {
                comm = m_UserInfo.CreateCommand();

                // The result is 1, 2 or 3 on success and -1 on any failure in either overload.
                return GetSRRecTypeNum(comm, true, out strErrMsg);
            }
            catch (System.Exception e)
            {
                strErrMsg = e.Message;
                return -1;
            }
            finally
            {
                if (comm != null) comm.Dispose();
                comm = null;
            }
        }

        /// <summary>
        /// The caller supplies the command and keeps ownership of it, since this method never
        /// disposes comm. Passing false for bolIsCloseConn leaves the connection open so the caller
        /// can keep using the same command afterwards.
        /// </summary>
        public int GetSRRecTypeNum(BelralinCommand comm, bool bolIsCloseConn, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinDataReader rd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return -1;
            }	
            // The default result of 1 stands when the table has no rows or when neither test below
            // matches.
            Int32 iRes = 1;//1表示企业
		    try
            {
                // Only the first row that the reader returns is examined, and any further rows are
                // ignored.
                comm.CommandText = "Select IsGroupCorp,FullCorpCode from tbCorpBasicInfo";
                rd = comm.ExecuteReader();
                if (rd.Read())
                {
                    // The tests run in order. IsGroupCorp equal to "1" gives 2, even when
                    // FullCorpCode starts with "43". Otherwise a FullCorpCode starting with "43"
                    // gives 3. For example, IsGroupCorp 0 with FullCorpCode "43xxxx" returns 3. A
                    // FullCorpCode that is NULL (which turns into "") or shorter than two
                    // characters makes Substring throw, which leads to -1.
                    if (rd["IsGroupCorp"] !=  System.DBNull.Value && rd["IsGroupCorp"].ToString() == "1")
                        iRes = 2;
                    else if (rd["FullCorpCode"].ToString().Substring(0, 2) == "43")
                        iRes = 3;
                }
                // The reader is closed before returning, and the finally block then disposes it.
                rd.Close();
                return iRes;
            }
            catch (System.Exception e)
            {
                // -1 lies outside the 1 to 3 range of success values, so callers can tell a
                // failure from a classification.
                strErrMsg = e.Message;
                return -1;
            }
            finally
            {
                if (rd != null)  rd.Dispose();
                rd = null;
                // The connection is closed only when the caller asks for it. Otherwise it stays
                // open for the caller's command.
                if (bolIsCloseConn) m_UserInfo.CloseConnection();
            }
        }
    }
}
