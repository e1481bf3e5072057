/*
 * Removes an uploaded-file record together with the rows tied to it, writes local receive and case
 * status into two basic-info tables, and runs small scalar lookups, all through the shared
 * m_UserInfo connection helper. The methods open the connection with InitConnection, build
 * commands with m_UserInfo.CreateCommand, and close the connection in finally blocks; the
 * GetSRRecTypeNum overload that takes a command closes it only when bolIsCloseConn asks for that.
 * Failures inside the try blocks come back as a false, null or -1 return with the reason in
 * strErrMsg. The delete method picks its set of tables from a type code string and runs every
 * statement for that code inside one transaction, so the deletes commit or roll back together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.InteropServices;/*必须添加类库引用*/
using System.Globalization;
using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass
    {
        #region 删除数据库信息
        /// <summary>
        /// Deletes the tbUpFile row numbered strID and, depending on strUpfileTypeNum, the rows in
        /// the tables tied to that upload, returning true once the transaction commits and false
        /// with strErrMsg set otherwise. Different type codes match the same number against
        /// different key columns (UpFileNum, OUTPROVINCENUM, CaseNum, APTITUDENUM, AptitudeNum,
        /// ReportNum, RecordNum, OutProvinceNum), so the upload number is also the key of those
        /// child rows.
        /// </summary>
        public bool DeleteUpFileInfoInfo(string strID, string strUpfileTypeNum, out string strErrMsg)
        {
            strErrMsg = "";
            // tr and cmd start as null so the catch and finally blocks can tell which of them were
            // actually created before a failure.
            BelralinTransaction tr = null;
            BelralinCommand cmd = null;
            decimal dID;
            // Accepts only surrounding whitespace, a leading sign and a decimal point, parsed with
            // the invariant culture so a comma is never read as a decimal separator; anything
            // else, including null or an empty string, fails here before a connection is opened.
            if (!decimal.TryParse(strID, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dID))
            {
                strErrMsg = "编号格式不正确：" + strID;
                return false;
            }
            // Re-renders the parsed number so the text spliced into every statement below holds
            // only digits, an optional minus sign and a point: " +42 " becomes "42", while "42.50"
            // stays "42.50" because decimal keeps its scale.
            strID = dID.ToString(CultureInfo.InvariantCulture);
            string sqlDelete = string.Format("delete tbUpFile where UpFileNum={0}", strID);
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                sqlDelete = string.Format("delete from tbUpFile where UpFileNum={0}", strID);
            // A failed InitConnection returns false with its own message before any transaction
            // exists, so nothing has been deleted.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

                try
                {
                    cmd = m_UserInfo.CreateCommand();
                    // Every delete in the chosen branch runs under this one transaction, so if a
                    // statement throws part-way, the catch rolls back the rows this call already
                    // removed instead of leaving some tables cleared and others not.
                    tr = m_UserInfo.BeginTransaction();
                    cmd.Transaction = tr;
                    

                    // Type codes are compared as exact strings, so " 9" or "09" match no branch;
                    // an unmatched code skips every delete, and the empty transaction still
                    // commits and the method returns true.
                    if (strUpfileTypeNum == "9")
                    {
                        // For code "9" the child rows are keyed by UpFileNum, the same column as
                        // tbUpFile, and the tbUpFile row itself goes last.
                        cmd.CommandText = "delete from TBAPTITUDECERTSUBJOIN where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from TBAPTITUDECERTMEMO where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "8")
                    {
                        // Code "8" shares the memo table with code "9" but clears
                        // TBAPTITUDECERTALTER in place of TBAPTITUDECERTSUBJOIN.
                        cmd.CommandText = "delete from TBAPTITUDECERTALTER where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from TBAPTITUDECERTMEMO where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "11")
                    {
                        // Here the upload number is matched against OUTPROVINCENUM instead of an
                        // UpFileNum column.
                        cmd.CommandText = "delete from TBOUTPROVINCE where OUTPROVINCENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "10")
                    {
                        // Seven tables keyed by CaseNum are emptied for this number before the
                        // upload row is removed.
                        cmd.CommandText = "delete from tbXJCaseBasicInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbXJCaseProject where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbXJCaseUser where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbXJCaseEquip where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbXJCaseCertInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbXJCaseBranchHead where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from TBXJCASEAPTITUDE where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "12")
                    {
                        // Ten YTH_ tables share the APTITUDENUM key; each one is cleared for this
                        // number in turn, and then tbUpFile.
                        cmd.CommandText = "delete from YTH_APTITUDE where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from YTH_APTITUDEBASICINFO where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from YTH_APTITUDEEQUIP where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from YTH_APTITUDEFINANCE where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from YTH_APTITUDEMANAGER where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from YTH_APTITUDEPEOPLE where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from YTH_APTITUDEPM where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from YTH_APTITUDEPROJECT where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from YTH_APTITUDEREGPEOPLE where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from YTH_APTITUDETECH where APTITUDENUM=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "0" || strUpfileTypeNum == "1")
                    {
                        // Codes "0" and "1" clear the same fourteen AptitudeNum-keyed tables,
                        // tbAptitude among them, and then the tbUpFile row.
                        cmd.CommandText = "delete from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeTech  where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeAward where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from  tbAptitudePeople where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeEquip where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeProject where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudePrincipal where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitude where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbTradeComp where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUserOwner where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeYearCheck where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeAttachFile where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeAttachment where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "13")
                    {
                        // Code "13" clears a smaller set than "0" and "1" (no award, equipment,
                        // principal, year-check or attachment tables) and adds
                        // tbAptitudeDynamicCheckCert and tbAptitudeHnImg.
                        cmd.CommandText = "delete from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeTech  where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from  tbAptitudePeople where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeProject where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitude where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbTradeComp where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();


                        cmd.CommandText = "delete from tbUserOwner where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeDynamicCheckCert where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();

                        // This delete comes after the tbUpFile one, but because both run in the
                        // same transaction they commit or roll back together, so the order does
                        // not change what ends up committed.
                        cmd.CommandText = "delete from tbAptitudeHnImg where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "14")
                    {
                        // Code "14" adds tbAptitudeSuperviseCheck and keeps tbAptitudeEquip, but
                        // it skips tbAptitudePeople, the award and principal tables, and the
                        // year-check and attachment tables.
                        cmd.CommandText = "delete from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeTech  where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeSuperviseCheck where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeEquip where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitudeProject where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbAptitude where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbTradeComp where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUserOwner where AptitudeNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "15")
                    {
                        // Code "15" clears four single-case tables keyed by CaseNum before the
                        // upload row.
                        cmd.CommandText = "delete from tbXJCaseSingleBasicInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbXJCaseSingleProject where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbXJCaseSingleTechPeople where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbXJCaseSingleHead where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();


                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "16")
                    {
                        // Code "16" keys its three BJ_Single tables by RecordNum.
                        cmd.CommandText = "delete from BJ_SingleCorpBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_SingleProjectInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_SinglePeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();


                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "17")
                    {
                        // Code "17" matches the number against OutProvinceNum in one table only,
                        // then removes the upload row.
                        cmd.CommandText = "delete from BJ_CorpBJ_OutApp where OutProvinceNum=" + strID;
                        cmd.ExecuteNonQuery();
                        
                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "18")
                    {
                        // Codes "18" and "19" each clear seven parallel tables that differ only in
                        // the BJ_ZZJDJC_ versus BJ_RCSHZ_ prefix.
                        cmd.CommandText = "delete from BJ_ZZJDJC_CorpBasicInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_ZZJDJC_ForeignCorpInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_ZZJDJC_CorpCertInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_ZZJDJC_CertListInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_ZZJDJC_Op where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_ZZJDJC_UserInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_ZZJDJC_RegUserInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }

                    else if (strUpfileTypeNum == "19")
                    {
                        // Same seven-table layout as code "18", under the BJ_RCSHZ_ prefix.
                        cmd.CommandText = "delete from BJ_RCSHZ_CorpBasicInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_RCSHZ_ForeignCorpInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_RCSHZ_CorpCertInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_RCSHZ_CertListInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_RCSHZ_Op where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_RCSHZ_UserInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from BJ_RCSHZ_RegUserInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "2" || strUpfileTypeNum == "6" || strUpfileTypeNum == "7")
                    {
                        // Codes "2", "6" and "7" share one branch that clears eight
                        // ReportNum-keyed tables, tbStatReport among them, before the upload row.
                        cmd.CommandText = "delete from tbSROperation where ReportNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbSRFinance where ReportNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbSRArmyoperation where ReportNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from  tbSRArmyFinance where ReportNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbSRPeople where ReportNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbSRBasicInfo where ReportNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbStatReport where ReportNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbSRUnderCorpInfo where ReportNum=" + strID;
                        cmd.ExecuteNonQuery();
                      
                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "3")
                    {
                        // Unlike the other branches, this delete has no WHERE clause, so every
                        // tbPutonBargain row is removed whatever strID is; MSSQL gets the short
                        // "delete table" form and Access or SQLite the "delete from" form.
                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            cmd.CommandText = "delete tbPutonBargain";
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            cmd.CommandText = "delete from tbPutonBargain";

                        cmd.ExecuteNonQuery();

                        // After that table is cleared, only the upload row itself is removed by
                        // number.
                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            cmd.CommandText = "delete tbUpFile      where UpFileNum=" + strID;
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "4" || strUpfileTypeNum == "5")
                    {
                        // Codes "4" and "5" have no child tables in this method, so only the
                        // tbUpFile row is deleted.
                        if (m_UserInfo.DataType == DatabaseType.MSSQL)
                            cmd.CommandText = "delete tbUpFile      where UpFileNum=" + strID;
                        else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                            cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "20")
                    {
                        // Code "20" clears six AH_DQ tables keyed by RecordNum.
                        cmd.CommandText = "delete from AH_DQCorpBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from AH_DQCorpBranchBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from AH_DQBranchTechPeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from AH_DQBranchRegPeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from AH_DQBranchProject where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from AH_DQBranchEquip where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "21")
                    {
                        // Code "21" clears three AH_Single tables keyed by RecordNum.
                        cmd.CommandText = "delete from AH_SingleCorpBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from AH_SingleBranchProject where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from AH_SingleTechPeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "22")
                    {
                        // Code "22" follows the "18"/"19" layout with an NM_ZZDTKH_ prefix and
                        // adds an equipment table, eight tables in all.
                        cmd.CommandText = "delete from NM_ZZDTKH_CorpBasicInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_ZZDTKH_ForeignCorpInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_ZZDTKH_CorpCertInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_ZZDTKH_CertListInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_ZZDTKH_Op where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_ZZDTKH_UserInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_ZZDTKH_RegUserInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_ZZDTKH_EquipInfo where CaseNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "23")
                    {
                        // Code "23" clears two GS_Rec tables keyed by RecordNum.
                        cmd.CommandText = "delete from GS_RecCorpBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GS_RecTechPeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "24")
                    {
                        // Code "24" clears three HN_Single tables keyed by RecordNum.
                        cmd.CommandText = "delete from HN_SingleProject where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from HN_SingleBargainImage where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from HN_SingleTechPeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "25")
                    {
                        // Code "25" matches the number against OutProvinceNum in HN_OutApp, as
                        // code "17" does for its own table.
                        cmd.CommandText = "delete from HN_OutApp where OutProvinceNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "30")
                    {
                        // Code "30" clears GS_DQBranchScan after the tbUpFile row; inside the
                        // single transaction, this order does not change what is committed.
                        cmd.CommandText = "delete from GS_DQCorpBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GS_DQCorpBranchBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();


                        cmd.CommandText = "delete from GS_DQBranchTechPeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GS_DQBranchProject where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GS_DQBranchEquip where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();


                        cmd.CommandText = "delete from GS_DQBranchScan where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    else if (strUpfileTypeNum == "31")
                    {
                        // Code "31" clears three GS_Single tables keyed by RecordNum.
                        cmd.CommandText = "delete from GS_SingleCorpBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GS_SingleBranchProject where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GS_SingleTechPeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();

                    }

                    else if (strUpfileTypeNum == "38")
                    {
                        // Code "38" clears four NM_Single tables keyed by RecordNum.
                        cmd.CommandText = "delete from NM_SingleCorpBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_SingleProject where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_SingleTechPeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from NM_SingleXCTechPeople where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();

                    }
                    else if (strUpfileTypeNum == "40"||strUpfileTypeNum=="41")
                    {
                       

                        // Codes "40" and "41" share six ZJ_OutRenew tables keyed by RecordNum;
                        // codes "42" and "43" below repeat the same layout with a GX_ prefix.
                        cmd.CommandText = "delete from ZJ_OutRenewCorpBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from ZJ_OutRenewForeignCorpInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from ZJ_OutRenewCertInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from ZJ_OutRenewRegUserInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from ZJ_OutRenewTechUserInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from ZJ_OutRenewProject where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();

                    }
                    else if (strUpfileTypeNum == "42" || strUpfileTypeNum == "43")
                    {

                        cmd.CommandText = "delete from GX_OutRenewCorpBasicInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GX_OutRenewForeignCorpInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GX_OutRenewCertInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GX_OutRenewRegUserInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GX_OutRenewTechUserInfo where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from GX_OutRenewProject where RecordNum=" + strID;
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbUpFile where UpFileNum=" + strID;
                        cmd.ExecuteNonQuery();
                    }
                    // Reached after whichever branch ran, or after none; Commit makes the deletes
                    // permanent, and only then does the method report success.
                    tr.Commit();
                    return true;
                }
                catch (Exception Ex)
                {
                    // tr is still null only if CreateCommand or BeginTransaction threw, and in
                    // that case no delete ran, so there is nothing to undo.
                    if (tr != null)
                        tr.Rollback();
                    // Only the exception message is passed back to the caller; the exception type
                    // and stack are dropped.
                    strErrMsg = Ex.Message;
                    return false;

                }
                finally
                {
                    // The finally block also runs after the returns in try and catch, so the
                    // transaction and command are disposed and the connection closed on success
                    // and on failure.
                    if (tr != null)
                        tr.Dispose();

                    if (cmd != null)
                        cmd.Dispose();
                    cmd = null;
                    tr = null;
                    m_UserInfo.CloseConnection();
                }
            
            
            
        }
        #endregion
        #region 单项延续更新接收状态
        /// <summary>
        /// Copies receive and case status from the first row of the GS_SingleCorpBasicInfo table in
        /// ds into the local* columns of the GS_SingleCorpBasicInfo row whose RecordNum equals
        /// strID, returning true once the update executes. The reads and date parsing happen before
        /// the try, so a missing table, an empty table or a date that cannot be parsed throws to
        /// the caller instead of filling strErrMsg.
        /// </summary>
        public bool UpdateDanXiangReciveState(string strID, DataSet ds, out string strErrMsg)
        {
            // Every value is read from row 0 of the named table; ToString turns a DBNull cell into
            // an empty string, which the emptiness checks rely on.
            string reciveDate = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["ReceiveDate"].ToString();
            if (reciveDate == "")
            {
                reciveDate = "Null";
            }
            else
            {
                reciveDate = "'" + System.DateTime.Parse(reciveDate).ToString("yyyy-MM-dd") + "'";
            }
            // The free-text fields are kept as plain strings here and get their single quotes
            // doubled only when the SQL is formatted.
            string ReceiveStatusName = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["ReceiveStatusName"].ToString();
            string ReceiveAdvice = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["ReceiveAdvice"].ToString();
            string caseDate = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["CaseDate"].ToString();
            // An empty value becomes the bare SQL keyword Null; any other value is parsed with the
            // current culture and written back as a quoted yyyy-MM-dd literal, so any time part is
            // dropped.
            if (caseDate == "")
            {
                caseDate = "Null";
            }
            else
            {
                caseDate = "'" + System.DateTime.Parse(caseDate).ToString("yyyy-MM-dd") + "'";
            }
            string caseStatusName = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["CaseStatusName"].ToString();
            string ProCaseAdvice = ds.Tables["GS_SingleCorpBasicInfo"].Rows[0]["ProCaseAdvice"].ToString();

            strErrMsg = "";
            // The receive date actually written comes from the first table in ds by position, not
            // from the named table read above; when the DataSet holds only that one table, both
            // are the same.
            string ServerReciveDate = ds.Tables[0].Rows[0]["ReceiveDate"].ToString();
            if (ServerReciveDate == "")
            {
                ServerReciveDate = "Null";
            }
            else
            {
                // Same empty-to-Null rule, so an empty receive date in ds writes NULL into
                // localReceiveDate.
                ServerReciveDate = "'" + System.DateTime.Parse(ServerReciveDate).ToString("yyyy-MM-dd") + "'";
            }
            BelralinCommand cmd = null;
            // Placeholders {0} and {5} have no quotes around them because their values already
            // carry quotes or are Null; {3} is the record number, used in the WHERE clause
            // although it is the fourth argument.
            string strSql = @"update GS_SingleCorpBasicInfo set localReceiveDate={0},localReceiveAdvice='{1}',localReceiveStatusName='{2}',
                                                                               localCaseStatusName='{4}',localCaseDate={5},localProCaseAdvice='{6}' where RecordNum='{3}'";
            // Doubling single quotes keeps each value inside its literal, so it's becomes it''s; a
            // null strID is formatted as an empty literal.
            strSql = string.Format(strSql, ServerReciveDate, ReceiveAdvice.Replace("'", "''"), ReceiveStatusName.Replace("'", "''"), (strID ?? "").Replace("'", "''"), caseStatusName.Replace("'", "''"), caseDate, ProCaseAdvice.Replace("'", "''"));
            // The connection is opened only after the SQL is fully built, so a parsing failure
            // above never leaves a connection open.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
                // Success means the statement executed; the affected-row count is ignored, so a
                // RecordNum that matches no row still returns true.
                return true;
            }
            catch (Exception Ex)
            {
                strErrMsg = Ex.Message;
                return false;

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 施工延续更新接收状态
        /// <summary>
        /// Works like UpdateDanXiangReciveState, but for GS_DQCorpBasicInfo: the first row of that
        /// named table in ds supplies status, advice and case date, the first table in ds supplies
        /// the receive date, and the row whose RecordNum equals strID receives them in its local*
        /// columns. Reads and parsing before the try throw to the caller instead of filling
        /// strErrMsg.
        /// </summary>
        public bool UpdateBQReciveState(string strID, DataSet ds, out string strErrMsg)
        {
            string reciveDate = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["ReceiveDate"].ToString();
            if (reciveDate == "")
            {
                reciveDate = "Null";
            }
            else
            {
                reciveDate = "'" + System.DateTime.Parse(reciveDate).ToString("yyyy-MM-dd") + "'";
            }
            string ReceiveStatusName = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["ReceiveStatusName"].ToString();
            string ReceiveAdvice = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["ReceiveAdvice"].ToString();
            string caseDate = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["CaseDate"].ToString();
            // Same date rule as the single-record method: empty becomes Null, and anything else
            // becomes a quoted yyyy-MM-dd literal parsed with the current culture.
            if (caseDate == "")
            {
                caseDate = "Null";
            }
            else
            {
                caseDate = "'" + System.DateTime.Parse(caseDate).ToString("yyyy-MM-dd") + "'";
            }
            string caseStatusName = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["CaseStatusName"].ToString();
            string ProCaseAdvice = ds.Tables["GS_DQCorpBasicInfo"].Rows[0]["ProCaseAdvice"].ToString();

            strErrMsg = "";
            string ServerReciveDate = ds.Tables[0].Rows[0]["ReceiveDate"].ToString();
            if (ServerReciveDate == "")
            {
                ServerReciveDate = "Null";
            }
            else
            {
                ServerReciveDate = "'" + System.DateTime.Parse(ServerReciveDate).ToString("yyyy-MM-dd") + "'";
            }
            BelralinCommand cmd = null;
            string strSql = @"update GS_DQCorpBasicInfo set localReceiveDate={0},localReceiveAdvice='{1}',localReceiveStatusName='{2}',
                                               localCaseStatusName='{4}',localCaseDate={5},localProCaseAdvice='{6}'   where RecordNum='{3}'
                                              ";
            // Argument order and quote doubling match the single-record method, so {3} again
            // carries strID into the WHERE clause.
            strSql = string.Format(strSql, ServerReciveDate, ReceiveAdvice.Replace("'", "''"), ReceiveStatusName.Replace("'", "''"), (strID ?? "").Replace("'", "''"), caseStatusName.Replace("'", "''"), caseDate, ProCaseAdvice.Replace("'", "''"));
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception Ex)
            {
                strErrMsg = Ex.Message;
                return false;

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion


        /// <summary>
        /// Runs caller-supplied SQL as given and returns the first column of the first row as a
        /// string. No rows gives null, while a database NULL gives an empty string because DBNull
        /// prints as empty. A failure also gives null, so callers tell a missing row from an error
        /// by whether strErrMsg is empty.
        /// </summary>
        public string OpenSingleSQL(string strSQL,out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd=null;
            object objValue=null;
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd=m_UserInfo.CreateCommand();
                cmd.CommandText = strSQL;
                // ExecuteScalar reads only the first cell; extra rows or columns the query returns
                // are ignored.
                objValue = cmd.ExecuteScalar();
                if (objValue != null)
                    return objValue.ToString();
                else
                    return null;
            }
            catch (Exception Ex)
            {
                strErrMsg = Ex.Message;
                return null;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                // The connection is closed on every path after it was opened, including the
                // returns inside try and catch.
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }

        /// <summary>
        /// Opens the connection, creates a command and hands it to the overload with bolIsCloseConn
        /// set to true, so the overload closes the connection; this method only disposes the
        /// command. Returns -1 with strErrMsg set on failure.
        /// </summary>
        public int GetSRRecTypeNum(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))  
                return -1;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // strErrMsg comes back filled by the overload; anything thrown before the overload
                // is reached lands in the catch below.
                return GetSRRecTypeNum(cmd, true, out strErrMsg);
            }
            catch (Exception Ex)
            {
                strErrMsg = Ex.Message;
                return -1;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;

            }
           
        }


        /// <summary>
        /// Classifies the company row in tbCorpBasicInfo as 1, 2 or 3, using a command supplied by
        /// the caller. The connection is closed afterwards only when bolIsCloseConn is true, so a
        /// caller that passes false keeps it open for further commands. Returns -1 with strErrMsg
        /// set when initialization or the query fails.
        /// </summary>
        public int GetSRRecTypeNum(BelralinCommand comm,bool bolIsCloseConn ,out string strErrMsg)
        {
            strErrMsg = "";
            BelralinDataReader dr = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))  return -1;
            // This default stands when the table is empty or when neither rule below applies.
            int iSRRecType=1;
            try
            {
                comm.CommandText = "Select IsGroupCorp,FullCorpCode from tbCorpBasicInfo";
                dr = comm.ExecuteReader();
                // Only the first row read is considered; any further rows are ignored.
                if (dr.Read())
                {
                    // The group flag is checked first and wins: IsGroupCorp "1" gives 2 whatever
                    // FullCorpCode holds. Otherwise a code starting with "43" gives 3; for
                    // example, IsGroupCorp NULL with such a code yields 3, and any other code
                    // leaves 1. A FullCorpCode shorter than two characters, or NULL (which prints
                    // as empty), makes Substring throw, and the catch turns that into -1.
                    if (dr["IsGroupCorp"] != DBNull.Value && dr["IsGroupCorp"].ToString() == "1")
                        iSRRecType = 2;
                    else if (dr["FullCorpCode"].ToString().Substring(0, 2) == "43")
                        iSRRecType = 3;
                }
                // The reader is closed here on the success path and disposed in finally on every
                // path.
                dr.Close();
                return iSRRecType;
            }
            catch (Exception Ex)
            {
                strErrMsg = Ex.Message;
                return -1;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
                dr = null;
                // With bolIsCloseConn false, the connection used for this query stays open for the
                // caller to close.
                if (bolIsCloseConn)
                    m_UserInfo.CloseConnection();
            }
        }

    }
}
