/*
 * Stores and reads back one single-item registration record made of a tbUpfile header row keyed by
 * UpFileNum and child rows in GS_SingleCorpBasicInfo, GS_SingleBranchProject, GS_SingleTechPeople
 * and GS_SingleBranchScan, all linked through RecordNum. SaveGanSuDanXiangRecordData writes the
 * caller's DataSet into those tables inside one transaction, giving new records the next header
 * number and moving re-saved records to a fresh number. ReadGanSuSinglePrintDataSet reads the same
 * tables back with dictionary joins, then adds formatted date columns and renumbers the people for
 * printing. ReadCertPrintDescriptionForShow turns one certificate's rows into a single display
 * sentence by grouping rows of the same trade and title level. Both public methods open the shared
 * m_UserInfo connection with InitConnection and close it in their finally block, so every database
 * call sits between that pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Common;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 企业外省进甘相关类
    /// </summary>
    public partial class OutProRecordManagerClass_GanSu
    {
        /// <summary>
        /// 保存外省企业进入当地单项新办数据
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="ds"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveGanSuDanXiangRecordData(ref string strID, string strUpFileName, string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            // The out parameter is assigned at once, so a successful return hands back an empty
            // message.
            strErrMsg = "";
            // This text mixes composite-format slots {0}..{3}, filled by string.Format only in the
            // new-record branch, with named parameters for the file name and city.
            string strInsert1 = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{2}',{3},@OwnerCity)";
            // Every child insert below uses a fresh Row_GUID and the current strID as RecordNum,
            // which is the only link back to the tbUpfile header.
            string strInsert2 = "INSERT INTO GS_SingleCorpBasicInfo(Row_GUID,RecordNum,CorpName,Address,PostCode,LegalMan,LinkMan,LinkPhone,MobilePhone,CertTradeRange,CertCode,BarCode,CorpCode,OwnerCity,ReportDate,IsHaveBranch,BranchMainPhone,IsBranchRegist,BranchEffectDate,localReceiveDate,localReceiveAdvice,localReceiveStatusName,localCaseStatusName,localCaseDate,localProCaseAdvice) values(@Row_GUID,@RecordNum,@CorpName,@Address,@PostCode,@LegalMan,@LinkMan,@LinkPhone,@MobilePhone,@CertTradeRange,@CertCode,@BarCode,@CorpCode,@OwnerCity,@ReportDate,@IsHaveBranch,@BranchMainPhone,@IsBranchRegist,@BranchEffectDate,@localReceiveDate,@localReceiveAdvice,@localReceiveStatusName,@localCaseStatusName,@localCaseDate,@localProCaseAdvice)";

            //增加职业资格证号码(建设部证书号)字段
            string strInsert4 = "INSERT INTO GS_SingleTechPeople(Row_GUID,TechTitleNum,UserNum,UserName,Sex,BearRole,SpecialtyName,IDCard,SortNum,RegEngineerType,RecordNum,IsProjectHead,NOWSPECIALITYBDATE) values (@Row_GUID,@TechTitleNum,@UserNum,@UserName,@Sex,@BearRole,@SpecialtyName,@IDCard,@SortNum,@RegEngineerType,@RecordNum,@IsProjectHead,@NOWSPECIALITYBDATE)";
            // Project rows use the same RecordNum key; BargainSignDate is bound with a different
            // third argument than the other fields.
            string strInsert5 = "insert into GS_SingleBranchProject(Row_GUID,RecordNum,opName,BuildCorpName,BuildCorpLinkMan,BuildCorpLinkPhone,ProvinceNum,CityNum,BuildAddress,OpType,OpSize,BargainSignDate,BargainValue,PrjPhaseNum,YDGHCertNum,GCGHCertNum,GCGHAwardDepart,YDGHAwardDepart,PrjLX,PrjLXFileNum,PrjXZ,PrjDJ,IsGSHT,PlanLicenseNum) " +
                " values(@Row_GUID,@RecordNum,@opName,@BuildCorpName,@BuildCorpLinkMan,@BuildCorpLinkPhone,@ProvinceNum,@CityNum,@BuildAddress,@OpType,@OpSize,@BargainSignDate,@BargainValue,@PrjPhaseNum,@YDGHCertNum,@GCGHCertNum,@GCGHAwardDepart,@YDGHAwardDepart,@PrjLX,@PrjLXFileNum,@PrjXZ,@PrjDJ,@IsGSHT,@PlanLicenseNum)";

            // Scan rows carry ScanPic exactly as the caller's DataSet holds it.
            string strInsert6 = "insert into GS_SingleBranchScan(Row_GUID,ScanTypeNum,ScanPic,RecordNum) values(@Row_GUID,@ScanTypeNum,@ScanPic,@RecordNum)";

            string strDocCode = "";
            string strCorpID = "";
            string strFullBarCode = "";
            // Running counter that gives each person row a 1-based order within this record.
            int nSortNum;
            // Stays true for an existing record, which makes the update-and-renumber block run; it
            // is set false right after a new header is inserted so that block is skipped.
            bool bSetTime = true;

            // The caller's ID is kept so the catch block can hand it back unchanged when the save
            // fails after strID was replaced.
            string strOldID = strID;
            BelralinTransaction trans = null;
            BelralinCommand cmm = null;
            object obj;
            // When the connection cannot open, the method returns before the try, so the finally
            // block with CloseConnection is not reached.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmm = m_UserInfo.CreateCommand();
                // ExecuteScalar yields the first column of the first row; with an empty
                // tbCorpBasicInfo obj is null, ToString throws, and the catch returns false while
                // trans is still null.
                cmm.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                obj = cmm.ExecuteScalar();
                strDocCode = obj.ToString();
                // The ID is the full corp code, then 12 digits from yyMMddHHmmss, then the suffix
                // "31", so a code of n characters yields n + 14 characters.
                strCorpID = strDocCode +
                        DateTime.Now.ToString("yyMMddHHmmss") + "31";
                cmm.CommandText = string.Format("Select Max(BarCode) from GS_SingleCorpBasicInfo where BarCode like '{0}%'",
                    strCorpID);

                // Each corp row written below gets this value as its BarCode.
                strFullBarCode = strCorpID;

                // All writes from here on run in this transaction; cmm.Transaction has to be set
                // before the next command executes.
                trans = m_UserInfo.BeginTransaction();
                cmm.Transaction = trans;
                // Both an empty string and "-1" mean the record has never been stored, so a new
                // header row is created.
                if (strID == "" || strID == "-1")//如果尚未保存
                {
                    //保存tbUPFile记录
                    cmm.CommandText = "select max(upfileNum) from tbupfile";
                    // The new number is max + 1, e.g. a max of 57 gives 58; an empty table, a NULL
                    // result or a max of zero or less gives "1".
                    obj = cmm.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && Int32.Parse(obj.ToString()) > 0)
                        strID = (Int32.Parse(obj.ToString()) + 1).ToString();
                    else
                        strID = "1";
                    // Slots are filled as {0} the new UpFileNum, {1} the type value 31, {2} the
                    // current local time, {3} the logged-in user's ID.
                    strInsert1 = string.Format(strInsert1, strID, 31, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), this.m_UserInfo.UserID);
                    cmm.CommandText = strInsert1;
                    // The command is reused for every statement, so leftover parameters are
                    // cleared before binding this one's.
                    cmm.Parameters.Clear();
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    cmm.ExecuteNonQuery();
                    // The record was just created with the new number, so the renumbering step
                    // below is not needed.
                    bSetTime = false;
                }

                //清理运输途中波动时的已经插入的数据
                cmm.Parameters.Clear();
                // This single @RecordNum parameter serves all four deletes and, in the
                // existing-record path, the two updates that follow, because the list is not
                // cleared in between.
                cmm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                // Removing every child row for this number first means repeated saves of one
                // record replace its children rather than duplicate them.
                cmm.CommandText = "delete from GS_SingleTechPeople  where RecordNum=@RecordNum";
                cmm.ExecuteNonQuery();
                cmm.CommandText = "delete from GS_SingleCorpBasicInfo where RecordNum=@RecordNum";
                cmm.ExecuteNonQuery();
                cmm.CommandText = "delete from GS_SingleBranchProject where RecordNum=@RecordNum";
                cmm.ExecuteNonQuery();
                cmm.CommandText = "delete from GS_SingleBranchScan where RecordNum=@RecordNum";
                cmm.ExecuteNonQuery();
                // Re-saving an existing record refreshes its header, clears SENDSUCCESSTIME, and
                // moves the header to a new number that the children inserted below use.
                if (bSetTime)
                {
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    // Note the slot order: {0} is the user ID and {1} the timestamp; @RecordNum
                    // still holds the old number, so the old header row is the one updated.
                    cmm.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@RecordNum", this.m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmm.ExecuteNonQuery();

                    // The max is read after the update and includes this record's own row, so if
                    // it already held the max, e.g. 40, the new number is 41.
                    cmm.CommandText = "select max(upfileNum) from tbupfile";
                    obj = cmm.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && Int32.Parse(obj.ToString()) > 0)
                        strID = (Int32.Parse(obj.ToString()) + 1).ToString();
                    else
                        strID = "1";
                    // The header keeps its content but takes the new number; the old number's
                    // children were removed above, so nothing is left under it.
                    cmm.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@RecordNum ", strID);
                    cmm.ExecuteNonQuery();
                }

                //插入GS_SingleCorpBasicInfo表
                foreach (DataRow row in ds.Tables["GS_SingleCorpBasicInfo"].Rows)
                {
                    // Parameter names repeat on every row, so the list is emptied each pass before
                    // rebinding.
                    cmm.Parameters.Clear();
                    cmm.CommandText = strInsert2;

                    // The "B" format gives the GUID in braces; a new one is made per inserted row.
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    // strID here is the final number, after any renumbering, so children match the
                    // header.
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", row["CorpName"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@Address", row["Address"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", row["PostCode"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", row["LegalMan"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", row["LinkMan"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", row["LinkPhone"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@MobilePhone", row["MobilePhone"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", row["CertTradeRange"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", row["CertCode"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@PrjDirector", row["PrjDirector"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@RegTechTitle", row["RegTechTitle"], -1));
                    // All corp rows saved in one call share the same generated barcode.
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strFullBarCode, -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", row["CorpCode"], -1));
                    // OwnerCity comes from the method argument, not from the row.
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", row["ReportDate"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@IsHaveBranch", row["IsHaveBranch"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BranchMainPhone", row["BranchMainPhone"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@IsBranchRegist", row["IsBranchRegist"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BranchEffectDate", row["BranchEffectDate"], -1));

                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@localReceiveDate", row["localReceiveDate"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@localReceiveAdvice", row["localReceiveAdvice"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@localReceiveStatusName", row["localReceiveStatusName"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@localProCaseAdvice", row["localProCaseAdvice"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@localCaseDate", row["localCaseDate"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@localCaseStatusName", row["localCaseStatusName"], -1));
                    cmm.ExecuteNonQuery();
                }

                //插入GS_SingleBranchProject表
                foreach (DataRow row in ds.Tables["GS_SingleBranchProject"].Rows)
                {
                    // Same per-row pattern as the corp table: clear, set text, bind, execute.
                    cmm.Parameters.Clear();
                    cmm.CommandText = strInsert5;

                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    // Links the project to the header through the final record number.
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@OpName", row["OpName"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", row["BuildCorpName"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpLinkMan", row["BuildCorpLinkMan"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpLinkPhone", row["BuildCorpLinkPhone"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@OpType", row["OpType"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@PrjPhaseNum", row["PrjPhaseNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", row["OpSize"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum", row["ProvinceNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", row["CityNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", row["BuildAddress"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BargainSignDate", row["BargainSignDate"], 2));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BargainValue", row["BargainValue"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@YDGHCertNum", row["YDGHCertNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@GCGHCertNum", row["GCGHCertNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@GCGHAwardDepart", row["GCGHAwardDepart"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@YDGHAwardDepart", row["YDGHAwardDepart"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@PrjLX", row["PrjLX"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@PrjLXFileNum", row["PrjLXFileNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@PrjXZ", row["PrjXZ"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@PrjDJ", row["PrjDJ"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@IsGSHT", row["IsGSHT"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@PlanLicenseNum", row["PlanLicenseNum"], -1));
                    cmm.ExecuteNonQuery();
                }

                //插入GS_SingleTechPeople表
                #region 给人员记录赋值顺序号
                DataView dv = new DataView(ds.Tables["GS_SingleTechPeople"]);
                // People are ordered by TechTitleName, then SpecialtyName, and SortNum follows
                // that order; e.g. three rows sorted this way get 1, 2 and 3. The source table
                // needs a TechTitleName column or setting Sort throws.
                dv.Sort = "TechTitleName asc,SpecialtyName asc";
                nSortNum = 0;
                foreach (DataRowView row in dv)
                {
                    nSortNum++;
                    // The number is written back into the caller's DataTable row; because SortNum
                    // is not a sort key, writing it does not reorder the view while it is
                    // enumerated.
                    row["SortNum"] = nSortNum;
                    cmm.Parameters.Clear();
                    cmm.CommandText = strInsert4;

                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", row["UserNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", row["UserName"], -1));
                    //增加职业资格证号码(建设部证书号)字段
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", row["TechTitleNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", row["SpecialtyName"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@BearRole", row["BearRole"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerType", row["RegEngineerType"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@Sex", row["Sex"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", row["IDCard"], -1));
                    // Binds the SortNum value assigned a few lines above.
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["SortNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@IsProjectHead", row["IsProjectHead"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@NOWSPECIALITYBDATE", row["NOWSPECIALITYBDATE"], -1));

                    cmm.ExecuteNonQuery();
                }

                #endregion


                //插入GS_SingleBranchScan表

                foreach (DataRow row in ds.Tables["GS_SingleBranchScan"].Rows)
                {
                    // Scan rows follow the same clear-and-rebind pattern with their own insert
                    // text.
                    cmm.Parameters.Clear();
                    cmm.CommandText = strInsert6;

                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@ScanTypeNum", row["ScanTypeNum"], -1));
                    cmm.Parameters.Add(m_UserInfo.CreateParamter("@ScanPic", row["ScanPic"], -1));

                    cmm.ExecuteNonQuery();
                }

                dv.Dispose();
                dv = null;

                // Commit happens only after all four child tables are written; any exception
                // before this leaves nothing from this call in the database.
                trans.Commit();
                return true;
            }
            catch (Exception er)
            {
                // trans is null when the failure came before BeginTransaction, such as the corp
                // code read, so there is nothing to roll back.
                if (trans != null)
                    trans.Rollback();
                // Puts back the caller's original ID, so a failed save never reports a number that
                // was not committed.
                strID = strOldID;
                strErrMsg = er.Message;
                return false;
            }
            finally
            {
                // The finally block runs after either return, releasing the transaction and
                // command and closing the connection opened by InitConnection.
                if (trans != null)
                    trans.Dispose();
                if (cmm != null)
                    cmm.Dispose();
                cmm = null;
                trans = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取施工图设计文件编制深度印章备案表内容
        /// </summary>
        /// <param name="strCertTypeNum"></param>
        /// <param name="strCertNum"></param>
        /// <param name="dt0022"></param>
        /// <returns></returns>
        private string ReadCertPrintDescriptionForShow(string strCertTypeNum, string strCertNum, DataTable dt0022)
        {
            // Collects the result; the "200" and "300" branches join phrases with "；" and end with
            // "。", the other branches put "\r\n" before each line.
            string strDescriptionForShow = "";
            string strBoundName = "";
            string strTitleName = "";
            // Default suffix after a bracketed bound name; the "300" branch resets it per row and
            // may switch it to "专项".
            string strZhuanYe = "专业";//2011-6-15修改专业名称翻译问题
            string strTradeFont = "";
            string strBoundFont = "";
            DataTable dtCopy = null;
            DataRow[] dr3 = null;
            // Bound names matched against this list get brackets without a suffix in the "300"
            // branch.
            string[] TxtSpecialGongCheng = new string[] { "建筑工程", "人防工程" };
            // Trade names equal to one of these use "专项" instead of "专业" as the suffix.
            string[] TxtSpecialZhuanXiang = new string[] {
                            "建筑装饰工程设计专项",
                            "建筑智能化系统设计专项",
                            "建筑幕墙工程设计专项",
                            "轻型钢结构工程设计专项",
                            "风景园林工程设计专项",
                            "消防设施工程设计专项",
                            "环境工程",
                            "照明工程设计专项"
            };

            // Clone copies only the schema; the matching rows are imported into it, so the deletes
            // below never touch the caller's dt0022.
            DataTable dtFilter = dt0022.Clone();
            // strCertNum is placed in the filter expression without quotes, so it has to be a
            // literal the CertNum column can compare against.
            dr3 = dt0022.Select("CertNum=" + strCertNum);
            foreach (DataRow row in dr3)
            {
                dtFilter.ImportRow(row);
            }
            // An empty TitleLevelNum is replaced with -1 so the Select expression below still has
            // a value on its right side.
            string strTitleLevelNum = "-1";
            if (strCertTypeNum == "200")
            {
                // The copy is consumed: each pass takes row 0, finds every row with the same
                // TradeTypeNum and TitleLevelNum, emits one phrase, deletes the handled rows, and
                // the loop ends when no rows remain.
                dtCopy = dtFilter.Copy();
                while (dtCopy.Rows.Count > 0)
                {
                    strTradeFont = dtCopy.Rows[0]["TRADETYPEName"].ToString();
                    strBoundFont = dtCopy.Rows[0]["TradeBoundName"].ToString();
                    strTitleName = dtCopy.Rows[0]["TitleLevelName"].ToString();
                    strTitleLevelNum = dtCopy.Rows[0]["TitleLevelNum"].ToString();
                    if (strTitleLevelNum == "")
                        strTitleLevelNum = "-1";

                    // If row 0 had an empty TitleLevelNum the filter compares against -1, which
                    // can return no rows; the else branch then still deletes row 0, so the loop
                    // keeps moving.
                    dr3 = dtCopy.Select(string.Format("TradeTypeNum={0} and TitleLevelNum={1}",
                            dtCopy.Rows[0]["TradeTypeNum"].ToString() //专业
                            , strTitleLevelNum));//职称
                    // A group of several rows becomes one phrase: non-empty bound names joined by
                    // "、" in full-width brackets plus "专业", e.g. trade A, bounds X and Y, level L
                    // gives "A（X、Y）专业L".
                    if (dr3 != null && dr3.Length > 1)
                    {
                        strBoundName = "";

                        foreach (DataRow row in dr3)
                        {
                            if (row["TradeBoundName"].ToString() == "")
                                continue;
                            if (strBoundName == "")
                                strBoundName = row["TradeBoundName"].ToString();
                            else
                                strBoundName = strBoundName + "、" + row["TradeBoundName"].ToString();
                        }
                        if (strBoundName != "")
                            strBoundName = "（" + strBoundName + "）专业";
                        if (strDescriptionForShow == "")
                            strDescriptionForShow = strTradeFont + strBoundName + strTitleName;
                        else
                            strDescriptionForShow = strDescriptionForShow + "；" + strTradeFont + strBoundName + strTitleName;
                        // Deleted rows stay in Rows until AcceptChanges below, so the loop simply
                        // marks every row of the group.
                        for (int i = dr3.Length - 1; i >= 0; i--)
                            dr3[i].Delete();
                    }
                    else
                    {
                        // A single row gets "trade（bound）专业" plus its TradeTypeBoundChildMark and
                        // title, or just trade and title when it has no bound.
                        if (strBoundFont != "")
                            strBoundName = strTradeFont + "（" + strBoundFont + "）专业" + dtCopy.Rows[0]["TradeTypeBoundChildMark"].ToString() + strTitleName;
                        else
                            strBoundName = strTradeFont + strTitleName;

                        if (strDescriptionForShow == "")
                            strDescriptionForShow = strBoundName;
                        else
                            strDescriptionForShow = strDescriptionForShow + "；" + strBoundName;
                        // Only row 0 is deleted here, which is enough to shrink the table each
                        // pass.
                        dtCopy.Rows[0].Delete();
                    }
                    // AcceptChanges removes the rows marked deleted; without it Rows.Count would
                    // not fall and Rows[0] could point at a deleted row.
                    dtCopy.AcceptChanges();
                }
                // The closing "。" is added only when at least one phrase was produced.
                if (strDescriptionForShow != "")
                    strDescriptionForShow = strDescriptionForShow + "。";
            }
            else if (strCertTypeNum == "300")
            {
                // Any row with TradeTypeNum 900 settles the whole result: that row's trade name
                // plus "甲级", and all other rows are ignored.
                dr3 = dtFilter.Select("TradeTypeNum=900");
                if (dr3 != null && dr3.Length > 0)
                {
                    strDescriptionForShow = dr3[0]["TRADETYPEName"].ToString() + "甲级";
                }
                else
                {
                    dtCopy = dtFilter.Copy();
                    while (dtCopy.Rows.Count > 0)
                    {
                        strTradeFont = dtCopy.Rows[0]["TRADETYPEName"].ToString();
                        strBoundFont = dtCopy.Rows[0]["TradeBoundName"].ToString();
                        strTitleName = dtCopy.Rows[0]["TitleLevelName"].ToString();
                        // Reset per row so a "专项" choice for one trade does not carry over to the
                        // next.
                        strZhuanYe = "专业";
                        // Only an exact match of the full trade name switches the suffix.
                        foreach (string str in TxtSpecialZhuanXiang)
                        {
                            if (str.Equals(strTradeFont))
                            {
                                strZhuanYe = "专项";
                                break;
                            }
                        }

                        strTitleLevelNum = dtCopy.Rows[0]["TitleLevelNum"].ToString();
                        if (strTitleLevelNum == "")
                            strTitleLevelNum = "-1";

                        // Same grouping by trade type and title level as in the "200" branch.
                        dr3 = dtCopy.Select(string.Format("TradeTypeNum={0} and TitleLevelNum={1}",
                            dtCopy.Rows[0]["TradeTypeNum"].ToString() //专业
                            , strTitleLevelNum));//职称

                        // Grouped rows join their bound names with "、" like the "200" branch, but
                        // the suffix depends on the tests below.
                        if (dr3 != null && dr3.Length > 1)
                        {
                            strBoundName = "";
                            foreach (DataRow row in dr3)
                            {
                                if (row["TradeBoundName"].ToString() == "")
                                {
                                    continue;
                                }
                                if (strBoundName == "")
                                    strBoundName = row["TradeBoundName"].ToString();
                                else
                                    strBoundName = strBoundName + "、" + row["TradeBoundName"].ToString();
                            }

                            // If the joined bound text contains either listed name as a substring,
                            // only brackets are added; otherwise the bracket is followed by "专业"
                            // or "专项".
                            if (strBoundName != "")
                            {
                                bool blValue = false;
                                foreach (string strValue in TxtSpecialGongCheng)
                                {
                                    if (strBoundName.Contains(strValue))
                                    {
                                        blValue = true;
                                        break;
                                    }
                                }
                                if (blValue)
                                {
                                    strBoundName = "（" + strBoundName + "）";
                                }
                                else
                                {
                                    strBoundName = "（" + strBoundName + "）" + strZhuanYe;
                                }
                            }

                            if (strDescriptionForShow == "")
                                strDescriptionForShow = strTradeFont + strBoundName + strTitleName;
                            else
                                strDescriptionForShow = strDescriptionForShow + "；" + strTradeFont + strBoundName + strTitleName;
                            // Marks the whole group deleted; AcceptChanges at the end of the pass
                            // removes it.
                            for (int i = dr3.Length - 1; i >= 0; i--)
                                dr3[i].Delete();
                        }
                        else
                        {
                            if (strBoundFont != "")
                            {
                                List<string> list = new List<string>(TxtSpecialGongCheng);
                                // The single-row case checks exact equality with a list entry,
                                // while the grouped case above uses a substring test on the joined
                                // names.
                                if (list.Contains(strBoundFont))//只有建筑工程（建筑工程甲级、人防工程甲级）带（），其他带（）专业
                                {
                                    strBoundName = strTradeFont + "（" + strBoundFont + "）" + strTitleName;
                                }
                                else
                                {
                                    strBoundName = strTradeFont + "（" + strBoundFont + "）" + strZhuanYe + strTitleName;
                                }

                            }
                            else
                                strBoundName = strTradeFont + strTitleName;

                            if (strDescriptionForShow == "")
                                strDescriptionForShow = strBoundName;
                            else
                                strDescriptionForShow = strDescriptionForShow + "；" + strBoundName;
                            // Removing row 0 moves the loop on to the next remaining row.
                            dtCopy.Rows[0].Delete();
                        }
                        dtCopy.AcceptChanges();
                    }
                    // As in the "200" branch, the "。" is added only when some text was built.
                    if (strDescriptionForShow != "")
                        strDescriptionForShow = strDescriptionForShow + "。";
                }

            }
            else if (strCertTypeNum == "500")//工程设计企业分支机构备案证书
            {
                // Each row adds "\r\n" plus trade name and title; strBoundName is still "" in this
                // branch, and the result has no closing "。".
                foreach (DataRow row in dtFilter.Rows)
                {
                    strTradeFont = row["TRADETYPEName"].ToString();

                    strTitleName = row["TitleLevelName"].ToString();
                    strDescriptionForShow += "\r\n" + strTradeFont + strBoundName + strTitleName;
                }
            }
            else
            {
                // Other certificate types put the bound name before the trade name, one line per
                // row, each starting with "\r\n".
                foreach (DataRow row in dtFilter.Rows)
                {
                    strTradeFont = row["TRADETYPEName"].ToString();
                    strBoundName = row["TradeBoundName"].ToString();
                    strTitleName = row["TitleLevelName"].ToString();
                    strDescriptionForShow += "\r\n" + strBoundName + strTradeFont + strTitleName;
                }
            }
            // Only the temporary tables made here are disposed; dt0022 is left as the caller
            // passed it.
            if (dtFilter != null)
                dtFilter.Dispose();
            if (dtCopy != null)
                dtCopy.Dispose();
            return strDescriptionForShow;
        }


        /// <summary>
        /// 读取打印相关的Dataset
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadGanSuSinglePrintDataSet(string strID, out string strErrMsg)
        {
            // The message stays empty unless the connection or a query fails.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmm = null;
            BelralinDataAdapter da = null;

            //取分支机构的机构信息
            string strSQL1 = "select A.*,C.*,B.prjphasename from GS_SingleCorpBasicInfo A inner join GS_SingleBranchProject C on A.RecordNum=C.RecordNum  left join  GS_PrjPhaseDic B on C.prjphasenum = B.prjphasenum " +
                " where A.RecordNum=@RecordNum ";

            //增加职业资格证号码(建设部证书号)字段
            string strSQL4 = "select A.*,B.TechTitleName,A.SortNum as Node from GS_SingleTechPeople A left join tbTechTitleDic B " +
             "      on A.TechTitleNum        =B.TechTitleNum where A.RecordNum=@RecordNum order by SortNum";
            // The dictionary query has no filter and returns every phase row.
            string strSQL7 = "select prjphasenum,prjphasename From GS_PrjPhaseDic ";
            // Reads the header row whose UpFileNum equals the record number.
            string strSQL8 = "select * from TBUPFILE where UpFileNum=@RecordNum ";

            // On a connection failure the method returns null before the try block.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmm = m_UserInfo.CreateCommand();
                cmm.CommandText = strSQL1;
                // The parameter stays on the adapter's SelectCommand while only its text changes,
                // so the later queries that use @RecordNum rely on this one binding.
                cmm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                da = m_UserInfo.CreateDataAdapter(cmm);
                ds = new DataSet();
                // This table holds joined rows: an inner join gives one row per branch project of
                // the record, so a record with no project gives no rows here.
                m_UserInfo.DataAdapterFill(da, ds, "GS_SingleCorpBasicInfo");

                da.SelectCommand.CommandText = strSQL4;
                m_UserInfo.DataAdapterFill(da, ds, "GS_SingleTechPeople");

                da.SelectCommand.CommandText = strSQL7;
                m_UserInfo.DataAdapterFill(da, ds, "GS_PrjPhaseDic");

                da.SelectCommand.CommandText = strSQL8;
                m_UserInfo.DataAdapterFill(da, ds, "TBUPFILE");


                // These string columns are added only when the query did not already return them,
                // so they exist before the loop writes into them.
                if (!ds.Tables["GS_SingleCorpBasicInfo"].Columns.Contains("StrBargainSignDate"))
                    ds.Tables["GS_SingleCorpBasicInfo"].Columns.Add("StrBargainSignDate", typeof(string));
                if (!ds.Tables["GS_SingleCorpBasicInfo"].Columns.Contains("StrReportDate"))
                    ds.Tables["GS_SingleCorpBasicInfo"].Columns.Add("StrReportDate", typeof(string));
                if (!ds.Tables["GS_SingleCorpBasicInfo"].Columns.Contains("StrStampEffectBDate"))
                    ds.Tables["GS_SingleCorpBasicInfo"].Columns.Add("StrStampEffectBDate", typeof(string));
                if (!ds.Tables["GS_SingleCorpBasicInfo"].Columns.Contains("StrStampEffectEDate"))
                    ds.Tables["GS_SingleCorpBasicInfo"].Columns.Add("StrStampEffectEDate", typeof(string));
                foreach (DataRow row in ds.Tables["GS_SingleCorpBasicInfo"].Rows)
                {
                    // BargainSignDate comes from the joined project columns and is cast directly
                    // to DateTime for "yyyy-MM-dd".
                    if (row["BargainSignDate"] != DBNull.Value)
                        row["StrBargainSignDate"] = ((DateTime)row["BargainSignDate"]).ToString("yyyy-MM-dd");
                    // Reads the first TBUPFILE row for every corp row; if no header row exists,
                    // Rows[0] throws, and the catch returns null.
                    if (ds.Tables["TBUPFILE"].Rows[0]["SENDSUCCESSTIME"] != DBNull.Value)
                    {
                        //转成中文格式显示
                        DateTime curDate = (DateTime)(ds.Tables["TBUPFILE"].Rows[0]["SENDSUCCESSTIME"]);
                        // The report date is built from year, month and day strings passed to
                        // UserInfo's GetChineseYear, GetChineseMonth and GetChineseDay, joined
                        // with 年, 月 and 日.
                        string strPrintDate = string.Format("{0}年{1}月{2}日",
                            UserInfo.GetChineseYear(curDate.ToString("yyyy")), UserInfo.GetChineseMonth(curDate.ToString("MM")), UserInfo.GetChineseDay(curDate.ToString("dd")));
                        row["StrReportDate"] = strPrintDate;

                        //有效日期开始
                        string strStampEffectBDate = string.Format("{0}年{1}月{2}日",
                                      curDate.ToString("yyyy"), curDate.ToString("MM"), curDate.ToString("dd"));

                        //有效日期结束
                        string strStampEffectEDate = string.Format("{0}年{1}月{2}日",
                                 (int.Parse(curDate.ToString("yyyy")) + 1), curDate.ToString("MM"), curDate.ToString("dd"));
                        row["StrStampEffectBDate"] = strStampEffectBDate;
                        row["StrStampEffectEDate"] = strStampEffectEDate;

                    }
                }

                // Node is overwritten with the 1-based position in SortNum order, so it runs 1, 2,
                // 3 even if stored SortNum values have gaps.
                for (int nRow = 0; nRow < ds.Tables["GS_SingleTechPeople"].Rows.Count; nRow++)
                {
                    ds.Tables["GS_SingleTechPeople"].Rows[nRow]["Node"] = nRow + 1;
                }
                return ds;
            }
            catch (Exception er)
            {
                // Any exception gives a null result with the message in strErrMsg.
                strErrMsg = er.Message;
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
                // The adapter is closed through m_UserInfo before the connection itself is closed.
                this.m_UserInfo.CloseDbDataAdapter(da);
                this.m_UserInfo.CloseConnection();
                da = null;
            }
        }
    }
}
