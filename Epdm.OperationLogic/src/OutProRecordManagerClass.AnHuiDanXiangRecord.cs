/*
 * Saves and reads back one Anhui single record. The save method writes a caller-supplied DataSet
 * into tbUpfile and three AH_Single* tables inside one transaction. The read method loads those
 * rows again for printing, and a private helper turns certificate detail rows into one text
 * description. Save and read share the record number: the save creates or reuses a tbUpfile row,
 * deletes the child rows under the old number, renumbers the file row and inserts fresh child rows
 * under the new number, which it hands back through the ref argument. Each public method opens the
 * connection through m_UserInfo and closes it in its finally block.
 */
using System;
using System.Data;
using System.Collections.Generic;
using BelralinDataBaseProxy;
using Epdm.OperationLogic;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 产量产值上报数据操作类。
    /// </summary>
    public partial class OutProRecordManagerClass
    {

        /// <summary>
        /// 保存安徽省工程勘察设计企、事业单位基本情况统计表
        /// </summary>
        public bool SaveAnHuiDanXiangRecordData(ref string strID, string strUpFileName, string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            // The out message starts empty so callers can test it after a true return; on failure
            // it carries the exception message.
            strErrMsg = "";
            BelralinTransaction Trans = null;
            BelralinCommand Cmd = null;
            object objData = null;
            string strNewID = "";
            // Only the file name and owner city are bound as parameters here; the number, type
            // code, date and user number are pasted in by string.Format further down.
            string strUpFileSql = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{2}',{3},@OwnerCity)";
            // The three insert templates are reused for every row; each loop clears the parameters
            // and binds a fresh set before executing.
            string strExcelSql = "INSERT INTO AH_SingleCorpBasicInfo(Row_GUID,RecordNum,CorpName,Address,EconTypeNum,PostCode,LegalMan,OfficePhone,LinkMan,LinkPhone,CertTradeRange,ProjectInfo,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName,CorpApKindNum) values(@Row_GUID,@RecordNum,@CorpName,@Address,@EconTypeNum,@PostCode,@LegalMan,@OfficePhone,@LinkMan,@LinkPhone,@CertTradeRange,@ProjectInfo,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName,@CorpApKindNum)";
            string strTechPeopleSql = "INSERT INTO AH_SingleTechPeople(Row_GUID,TechTitleNum,UserNum,UserName,Sex,BearRole,SpecialtyName,IDCard,SortNum,LinkPhone,RecordNum,IsProjectHead) values (@Row_GUID,@TechTitleNum,@UserNum,@UserName,@Sex,@BearRole,@SpecialtyName,@IDCard,@SortNum,@LinkPhone,@RecordNum,@IsProjectHead)";
            string strSingleProSql = "insert into AH_SingleBranchProject(Row_GUID,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,ProvinceNum,CityNum,RecordNum,BargainCode,OpCode,BuildAddress,FinishInvest,BuildArea,BargainSignDate,DesignFees)  values(@Row_GUID,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@ProvinceNum,@CityNum,@RecordNum,@BargainCode,@OpCode,@BuildAddress,@FinishInvest,@BuildArea,@BargainSignDate,@DesignFees)";

            string strCorpCode = "";
            string strDefaultCardID = "";
            string strCardID = "";
            int e = 0;
            // Kept so the catch block can hand the caller back the number it passed in.
            string strOldID = strID;

            // If the connection cannot be opened, the method returns at once with the message from
            // InitConnection, and the finally block never runs.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                Cmd = m_UserInfo.CreateCommand();

                // 获取单位代码
                Cmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                // Reads FullCorpCode from tbCorpBasicInfo; if that table has no row, ExecuteScalar
                // gives null, ToString throws, and the catch turns this into a false return.
                objData = Cmd.ExecuteScalar();
                strCorpCode = objData.ToString();

                // The bar code prefix is the corporation code, the current year and month, and the
                // literal "11"; a six-digit sequence is added below.
                strDefaultCardID = strCorpCode + System.DateTime.Now.ToString("yyyyMM") + "11";
                Cmd.Parameters.Clear();
                // The prefix plus "%" makes the LIKE match every bar code already issued under
                // this prefix, so Max returns the highest one.
                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strDefaultCardID + "%", -1));
                Cmd.CommandText = "Select Max(BarCode) from AH_SingleCorpBasicInfo where BarCode like @BarCode";
                objData = Cmd.ExecuteScalar();
                Cmd.Parameters.Clear();
                // No bar code under this prefix yet, so the sequence starts at 000001.
                if (objData == null || objData == System.DBNull.Value || objData.ToString() == "")
                {
                    strCardID = "000001";
                }
                else
                {
                    // Takes the last six characters as the sequence and zero-pads the next value.
                    // Example: a maximum ending in 000041 gives 41+1=42, then 1000042, then
                    // "000042" after dropping the leading 1. A suffix of 999999 gives 2000000,
                    // which becomes "000000". A non-numeric suffix makes int.Parse throw before
                    // the transaction has begun.
                    strCardID = objData.ToString();
                    strCardID = strCardID.Substring(strCardID.Length - 6);
                    e = int.Parse(strCardID);
                    e = e + 1;
                    e = 1000000 + e;
                    strCardID = e.ToString().Substring(1);
                }
                // This full bar code is given to every AH_SingleCorpBasicInfo row inserted below.
                strDefaultCardID = strDefaultCardID + strCardID;

                // Stays true when the caller passes an existing record number, which selects the
                // update-and-renumber path below; the new-record branch clears it.
                bool blnInsert = true;

                // 开启事务
                Trans = m_UserInfo.BeginTransaction();
                // Everything from here to Commit runs on this transaction. The bar code lookup
                // above ran before it began, so it is not part of the rollback.
                Cmd.Transaction = Trans;

                // 保存上传文件信息
                if (strID == "" || strID == "-1")
                {
                    // An empty or "-1" number means a new record: its tbUpfile number is the
                    // current maximum plus one, or 1 when the table is empty or its maximum is not
                    // positive.
                    Cmd.CommandText = "select max(upfileNum) from tbupfile";
                    objData = Cmd.ExecuteScalar();
                    if (objData != null && objData != System.DBNull.Value && int.Parse(objData.ToString()) > 0)
                    {
                        strNewID = (int.Parse(objData.ToString()) + 1).ToString();
                    }
                    else
                    {
                        strNewID = "1";
                    }
                    // Fills the template placeholders with the new number, the literal file type
                    // 21, the current time to the minute and the user number.
                    strUpFileSql = string.Format(strUpFileSql, strNewID, 21, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"), m_UserInfo.UserID);
                    Cmd.CommandText = strUpFileSql;
                    Cmd.Parameters.Clear();
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName ?? "", -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity ?? "", -1));
                    Cmd.ExecuteNonQuery();
                    Cmd.Parameters.Clear();
                    // strID is passed by ref. If a later step fails and the transaction is rolled
                    // back, the caller gets the number it passed in.
                    strID = strNewID;
                    // The new row already carries the final number, so the renumbering step below
                    // is skipped.
                    blnInsert = false;
                }

                // 删除再插入记录文件记录单
                Cmd.Parameters.Clear();
                // The old child rows are always removed before the new ones are inserted. For a
                // new record nothing matches, and for an existing one the whole record is
                // replaced.
                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                Cmd.CommandText = "delete from AH_SingleTechPeople  where RecordNum=@RecordNum";
                Cmd.ExecuteNonQuery();
                Cmd.CommandText = "delete from AH_SingleCorpBasicInfo where RecordNum=@RecordNum";
                Cmd.ExecuteNonQuery();
                Cmd.CommandText = "delete from AH_SingleBranchProject where RecordNum=@RecordNum";
                Cmd.ExecuteNonQuery();

                // For an existing record, the tbUpfile row is refreshed (time, user, file name,
                // owner city, SENDSUCCESSTIME cleared) and then moved to a new number.
                if (blnInsert == true)
                {
                    // 更新上传记录
                    Cmd.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@RecordNum",
                         m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The @RecordNum parameter added before the deletes is still on the command
                    // and supplies the WHERE value here.
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName ?? "", -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity ?? "", -1));
                    Cmd.ExecuteNonQuery();
                    Cmd.Parameters.Clear();

                    // 生成ID
                    Cmd.CommandText = "select max(upfileNum) from tbupfile";
                    // The maximum is read after the update, so the record's own row counts.
                    // Example: record 5 with a table maximum of 12 moves to 13, and the children
                    // are inserted under 13.
                    objData = Cmd.ExecuteScalar();
                    if (objData != null && objData != System.DBNull.Value && int.Parse(objData.ToString()) > 0)
                    {
                        strNewID = (int.Parse(objData.ToString()) + 1).ToString();
                    }
                    else
                    {
                        strNewID = "1";
                    }
                    // Parameters were cleared after the update, so @RecordNum has to be bound
                    // again for the renumbering statement.
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    Cmd.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@RecordNum ", strNewID);
                    Cmd.ExecuteNonQuery();
                    // From here on every child row uses the new number, and the caller receives it
                    // through the ref argument if the commit succeeds.
                    strID = strNewID;
                }

                // Builds one summary from the first AH_SingleBranchProject row, in the form
                // 项目名称：…、地点：…、所属行业：…、所属专业：…、规模：…. If that table has no rows, Rows[0] throws and
                // the whole save is rolled back.
                string strPro;
                strPro = "";
                strPro += "项目名称：" + ds.Tables["AH_SingleBranchProject"].Rows[0]["OpName"].ToString() + "、";
                strPro += "地点：" + ds.Tables["AH_SingleBranchProject"].Rows[0]["BuildAddress"].ToString() + "、";
                strPro += "所属行业：" + ds.Tables["AH_SingleBranchProject"].Rows[0]["OpTypeName"].ToString() + "、";
                // The profession part is added only when TradeBoundNum is non-blank after
                // trimming, so an empty value leaves no dangling label.
                if (ds.Tables["AH_SingleBranchProject"].Rows[0]["TradeBoundNum"].ToString().Trim() != "")
                    strPro += "所属专业：" + ds.Tables["AH_SingleBranchProject"].Rows[0]["TradeBoundNum"].ToString() + "、";
                strPro += "规模：" + ds.Tables["AH_SingleBranchProject"].Rows[0]["OpSize"].ToString();
                // Every corporation row gets the same record number, bar code, project summary and
                // owner city; only the remaining columns come from the row itself.
                foreach (DataRow dr in ds.Tables["AH_SingleCorpBasicInfo"].Rows)
                {
                    Cmd.Parameters.Clear();
                    Cmd.CommandText = strExcelSql;

                    // The "B" format gives a braced GUID string, and a new one is made for each
                    // inserted row.
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", dr["EconTypeNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", dr["PostCode"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@OfficePhone", dr["OfficePhone"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", dr["LinkMan"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectInfo", strPro, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strDefaultCardID, -1));                    
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr["StateNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", dr["ReportDate"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityName", dr["CityName"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpApKindNum", dr["CorpApKindNum"], -1));

                    Cmd.ExecuteNonQuery();
                }

                // One AH_SingleBranchProject row is inserted per input row. The date columns
                // (Bdate, Edate, ComDate, BargainSignDate) pass 2 as the last argument to
                // CreateParamter, while the other columns pass -1.
                foreach (DataRow dr in ds.Tables["AH_SingleBranchProject"].Rows)
                {
                    Cmd.Parameters.Clear();
                    Cmd.CommandText = strSingleProSql;

                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dr["OpSize"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", dr["Bdate"], 2));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Edate", dr["Edate"], 2));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@ComDate", dr["ComDate"], 2));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", dr["MassResult"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", dr["DWorkPhaseNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", dr["OpTypeNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr["TradeBoundNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", dr["ProlevelNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum", dr["ProvinceNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainCode", dr["BargainCode"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpCode", dr["OpCode"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishInvest", dr["FinishInvest"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", dr["BuildArea"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainSignDate", dr["BargainSignDate"], 2));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@DesignFees", dr["DesignFees"], -1));

                    Cmd.ExecuteNonQuery();
                }

                // Technical staff are inserted in order of title name, then specialty name; the
                // input table needs a TechTitleName column or setting Sort throws.
                DataView dvExecel = new DataView(ds.Tables["AH_SingleTechPeople"]);
                dvExecel.Sort = "TechTitleName asc,SpecialtyName asc";
                int intExcel = 0;
                foreach (DataRowView dr in dvExecel)
                {
                    intExcel++;
                    // The running position 1..n becomes SortNum. It is written through the row
                    // view into the caller's own table, and it is also the value bound below.
                    // SortNum is not a sort key, so the edit does not reorder the view during the
                    // loop.
                    dr["SortNum"] = intExcel;
                    Cmd.Parameters.Clear();
                    Cmd.CommandText = strTechPeopleSql;
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dr["SpecialtyName"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@BearRole", dr["BearRole"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                    Cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsProjectHead", dr["IsProjectHead"], -1));
                    Cmd.ExecuteNonQuery();
                }
                dvExecel.Dispose();
                dvExecel = null;

                // 提交事务
                Trans.Commit();

                // Returning after Commit still runs the finally block, which disposes the
                // transaction and command and closes the connection.
                return true;
            }
            catch (Exception e1)
            {
                // Trans is still null if the failure came before BeginTransaction (for example in
                // the bar code lookup), so there is nothing to roll back then.
                if (Trans != null) Trans.Rollback();
                strID = strOldID;
                strErrMsg = e1.Message;
                return false;
            }
            finally
            {
                // Runs on every path after the connection opened, success or failure.
                if (Trans != null) Trans.Dispose();
                if (Cmd != null) Cmd.Dispose();
                Cmd = null;
                Trans = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// 读取资质说明
        /// </summary>
        private string ReadCertPrintDescriptionForShow(string strCertTypeNum, string strCertNum, DataTable dt0022)
        {
            // Builds a description of one certificate's qualifications from the rows of dt0022
            // that carry that certificate number. The wording follows the certificate type code:
            // 200 and 300 group rows, 500 and any other code list them one per line.
            string strTradeTypeName = "";
            string strTradeBoundName = "";
            string strTitleLevelName = "";
            string strTradeBoundNameSpecialty = "";
            string strTradeDescription = "";
            string strTradeBoundNameNum = "-1";

            DataTable dtGroup = null;
            DataRow[] atyDel = null;
            // Trade boundary names in this list suppress the trailing 专业/专项 word in the type 300
            // wording.
            string[] strSzTRADETYPE = {"建筑工程", "人防工程" };
            // Trade type names in this list switch the type 300 suffix from 专业 to 专项.
            string[] strSzSpeciaTRADETYPE = { "建筑装饰工程设计专项", "建筑智能化系统设计专项", "建筑幕墙工程设计专项", "轻型钢结构工程设计专项", "风景园林工程设计专项", "消防设施工程设计专项", "环境工程","照明工程设计专项" };
            string strSpecilaType = "专业";            

            // Clone copies only the schema, and ImportRow copies each matching row, so the later
            // deletes never touch the caller's table.
            DataTable dtNew = dt0022.Clone();
            // The filter is built by concatenation without quotes, so strCertNum must form a valid
            // DataTable expression against CertNum.
            DataRow[] drSource = dt0022.Select("CertNum=" + strCertNum);
            foreach (DataRow drSourceRow in drSource)
            {
                DataRow dr = drSourceRow;
                dtNew.ImportRow(dr);
            }

            strTradeBoundNameNum = "-1";
            // Type 200 groups rows by trade type number and title level number, one group per
            // pass, joining the groups with "；".
            if (strCertTypeNum == "200")
            {
                dtGroup = dtNew.Copy();
                // Each pass takes the first remaining row, handles its group and deletes what it
                // handled; AcceptChanges then removes the deleted rows so Rows.Count drops.
                while(dtGroup.Rows.Count > 0)
                {
                    strTradeTypeName = dtGroup.Rows[0]["TRADETYPEName"].ToString();
                    strTradeBoundName = dtGroup.Rows[0]["TradeBoundName"].ToString();
                    strTitleLevelName = dtGroup.Rows[0]["TitleLevelName"].ToString();
                    strTradeBoundNameNum = dtGroup.Rows[0]["TitleLevelNum"].ToString();
                    if (strTradeBoundNameNum == "") strTradeBoundNameNum = "-1";

                    // An empty TitleLevelNum is looked up as '-1'. Such a row therefore does not
                    // match itself, and it falls to the single-row branch.
                    atyDel = dtGroup.Select(string.Format("TradeTypeNum='{0}' and TitleLevelNum='{1}'", dtGroup.Rows[0]["TradeTypeNum"].ToString(), strTradeBoundNameNum));
                    // Several rows in one group are merged into one phrase. Example: type A at
                    // level L with boundaries P and Q gives "A（P、Q）专业L".
                    if (atyDel != null && atyDel.Length > 1)
                    {
                        strTradeBoundNameSpecialty = "";
                        foreach (DataRow drDel in atyDel)
                        {
                            DataRow dr = drDel;
                            // Rows with an empty boundary name are skipped, so they add no extra
                            // "、".
                            if (dr["TradeBoundName"].ToString() == "" || dr["TradeBoundName"].ToString() == "")
                            {
                            }
                            else if (strTradeBoundNameSpecialty == "")
                                strTradeBoundNameSpecialty = dr["TradeBoundName"].ToString();
                            else
                                strTradeBoundNameSpecialty += "、" + dr["TradeBoundName"].ToString();
                        }

                        // When every boundary in the group is empty, the parentheses and 专业 are
                        // left out, and only type plus level remains.
                        if (strTradeBoundNameSpecialty != "") strTradeBoundNameSpecialty = "（" + strTradeBoundNameSpecialty + "）专业";
                        if (strTradeDescription == "")
                            strTradeDescription = strTradeTypeName + strTradeBoundNameSpecialty + strTitleLevelName;
                        else
                            strTradeDescription = strTradeDescription + "；" + strTradeTypeName + strTradeBoundNameSpecialty + strTitleLevelName;
                        // Deleting from the end of the array marks every group row, including the
                        // first one, as deleted before AcceptChanges.
                        for (int intDel = atyDel.Length-1; intDel>=0; intDel--)
                            atyDel[intDel].Delete();
                    }
                    else
                    {
                        // A lone row gives "A（P）专业L" when it has boundary P, and "AL" when it has
                        // none.
                        if (strTradeBoundName != "")
                            strTradeBoundNameSpecialty = strTradeTypeName + "（" + strTradeBoundName + "）专业" + strTitleLevelName;
                        else
                            strTradeBoundNameSpecialty = strTradeTypeName + strTitleLevelName;
                        if (strTradeDescription == "")
                            strTradeDescription = strTradeBoundNameSpecialty;
                        else
                            strTradeDescription = strTradeDescription + "；" + strTradeBoundNameSpecialty;
                        // Only the first row is removed here, which is enough for the loop to move
                        // on.
                        dtGroup.Rows[0].Delete();
                    }
                    // Without AcceptChanges the deleted rows would stay in Rows and Rows[0] would
                    // keep pointing at a deleted row.
                    dtGroup.AcceptChanges();
                }

                // The description ends with a full stop only when at least one group produced
                // text.
                if (strTradeDescription != "") strTradeDescription += "。";
                
            }
            else if (strCertTypeNum == "300")
            {
                // For type 300, any row with trade type 900 ends the work at once: the description
                // is that row's type name plus 甲级, and every other row is ignored.
                atyDel = dtNew.Select("TradeTypeNum=900");
                if (atyDel != null && atyDel.Length > 0)
                {
                    // Unlike the grouped wording below, this result gets no closing "。".
                    strTradeDescription = atyDel[0]["TRADETYPEName"].ToString() + "甲级";
                }
                else
                {
                    dtGroup = dtNew.Copy();
                    while (dtGroup.Rows.Count > 0)
                    {
                        strTradeTypeName = dtGroup.Rows[0]["TRADETYPEName"].ToString();
                        strTradeBoundName = dtGroup.Rows[0]["TradeBoundName"].ToString();
                        strTitleLevelName = dtGroup.Rows[0]["TitleLevelName"].ToString();
                        strSpecilaType = "专业";
                        // The suffix is reset to 专业 for each group and becomes 专项 only when the
                        // type name exactly equals an entry in the special list.
                        foreach (string strST in strSzSpeciaTRADETYPE)
                        {
                            if (strST.Equals(strTradeTypeName))
                            {
                                strSpecilaType = "专项";
                                break;
                            }
                        }
 

                        strTradeBoundNameNum = dtGroup.Rows[0]["TitleLevelNum"].ToString();
                        if (strTradeBoundNameNum == "") strTradeBoundNameNum = "-1";

                        atyDel = dtGroup.Select(string.Format("TradeTypeNum='{0}' and TitleLevelNum='{1}'", dtGroup.Rows[0]["TradeTypeNum"].ToString(), strTradeBoundNameNum));
                        if (atyDel != null && atyDel.Length > 1)
                        {
                            strTradeBoundNameSpecialty = "";
                            foreach (DataRow drDel in atyDel)
                            {
                                DataRow dr = drDel;
                                if (dr["TradeBoundName"].ToString() == "")
                                {
                                }
                                else if (strTradeBoundNameSpecialty == "")
                                    strTradeBoundNameSpecialty = dr["TradeBoundName"].ToString();
                                else
                                    strTradeBoundNameSpecialty += "、" + dr["TradeBoundName"].ToString();
                            }

                            // For merged boundaries, the suffix is dropped when the joined text
                            // contains any of the listed names as a substring. Example: "P、建筑工程"
                            // gives "（P、建筑工程）" with no 专业/专项.
                            if (strTradeBoundNameSpecialty != "")
                            {
                                bool bSpet = false;
                                foreach (string strST in strSzTRADETYPE)
                                {
                                    if (strTradeBoundNameSpecialty.Contains(strST))
                                    {
                                        bSpet = true;
                                        break;
                                    }
                                }
                                if (bSpet)
                                {
                                    strTradeBoundNameSpecialty = "（" + strTradeBoundNameSpecialty + "）";
                                }
                                else
                                {
                                    strTradeBoundNameSpecialty = "（" + strTradeBoundNameSpecialty + "）" + strSpecilaType;
                                }
                            }

                            if (strTradeDescription == "")
                                strTradeDescription = strTradeTypeName + strTradeBoundNameSpecialty + strTitleLevelName;
                            else
                                strTradeDescription = strTradeDescription + "；" + strTradeTypeName + strTradeBoundNameSpecialty + strTitleLevelName;
                            for (int intDel = atyDel.Length - 1; intDel >= 0; intDel--)
                                atyDel[intDel].Delete();
                        }
                        else
                        {
                            if (strTradeBoundName != "")
                            {
                                bool bSpet = false;                                
                                // For a single boundary, the check is an exact match against the
                                // list, not a substring test as in the merged case.
                                List<string> listSp = new List<string>(strSzTRADETYPE);
                                if (listSp.Contains(strTradeBoundName))
                                {
                                    bSpet = true;
                                }

                                // With the suffix: "A（P）专业L" or "A（P）专项L". Without it: "A（P）L".
                                // With no boundary at all: "AL".
                                if (bSpet)
                                {
                                    strTradeBoundNameSpecialty = strTradeTypeName + "（" + strTradeBoundName + "）" + strTitleLevelName;
                                }
                                else
                                {
                                    strTradeBoundNameSpecialty = strTradeTypeName + "（" + strTradeBoundName + "）" + strSpecilaType + strTitleLevelName;
                                }
                            }                                
                            else
                                strTradeBoundNameSpecialty = strTradeTypeName + strTitleLevelName;
                            if (strTradeDescription == "")
                                strTradeDescription = strTradeBoundNameSpecialty;
                            else
                                strTradeDescription = strTradeDescription + "；" + strTradeBoundNameSpecialty;
                            dtGroup.Rows[0].Delete();
                        }
                        dtGroup.AcceptChanges();
                    }

                    if (strTradeDescription != "") strTradeDescription += "。";
                }
            }
            else if (strCertTypeNum == "500")
            {
                // Type 500 lists each row on its own line as type name plus level name.
                // strTradeBoundName is not assigned in this branch, so it adds its initial empty
                // value.
                foreach (DataRow drNext in dtNew.Rows)
                {
                    DataRow dr = drNext;
                    strTradeTypeName = dr["TRADETYPEName"].ToString();
                    strTitleLevelName = dr["TitleLevelName"].ToString();
                    // Each entry is prefixed with "\r\n", so a non-empty result starts with a line
                    // break.
                    strTradeDescription = strTradeDescription + "\r\n" + strTradeTypeName + strTradeBoundName + strTitleLevelName;
                }
            }
            else
            {
                // Any other type code lists every row as boundary, type and level, in that order,
                // each line preceded by "\r\n" and with no grouping.
                foreach (DataRow drNext in dtNew.Rows)
                {
                    DataRow dr = drNext;
                    strTradeTypeName = dr["TRADETYPEName"].ToString();
                    strTradeBoundName = dr["TradeBoundName"].ToString();
                    strTitleLevelName = dr["TitleLevelName"].ToString();
                    strTradeDescription = strTradeDescription + "\r\n" + strTradeBoundName + strTradeTypeName + strTitleLevelName;  
                }
            }

            // Both work tables are local copies, so disposing them leaves dt0022 untouched.
            if (dtNew != null) dtNew.Dispose();
            if (dtGroup != null) dtGroup.Dispose();

            return strTradeDescription;
        }


        /// <summary>
        /// 仅针对安徽省的
        /// 读取单项记录的打印数据
        /// </summary>
        /// <param name="strID">记录编码</param>
        /// <param name="strErrMsg">出错信息</param>
        public DataSet ReadAnHuiSinglePrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand Cmd = null;
            BelralinDataAdapter da = null;

            // The inner join keeps only corporation rows that have a branch project under the same
            // record number, and gives one row per corporation–project pair. The left join keeps
            // rows whose economic type is missing from the dictionary.
            string strCorpBasicInfoSql = "select A.*,B.EconTypeName,C.BargainSignDate,C.DesignFees from AH_SingleCorpBasicInfo A inner join AH_SingleBranchProject C on A.RecordNum=C.RecordNum " +
                                        " left join tbEconTypeDic B        on A.EconTypeNum =B.EconTypeNum where A.RecordNum=@RecordNum ";
            // Node starts as a copy of SortNum and is renumbered below; the rows come back in
            // SortNum order.
            string strTechPeopleSql = "select A.*,B.TechTitleName,A.SortNum as Node from AH_SingleTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum where A.RecordNum=@RecordNum order by SortNum";

            // 连接数据库
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                Cmd = m_UserInfo.CreateCommand();
                // One @RecordNum parameter serves both queries, because the second query only
                // changes the adapter's command text.
                Cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));

                // 读取单位基本情况表数据
                Cmd.CommandText = strCorpBasicInfoSql;
                // The adapter wraps Cmd, so changing da.SelectCommand.CommandText below changes
                // the same command that still holds @RecordNum.
                da = m_UserInfo.CreateDataAdapter(Cmd);
                ds = new DataSet();                
                m_UserInfo.DataAdapterFill(da, ds, "AH_SingleCorpBasicInfo");

                // 读取技术人员数据
                da.SelectCommand.CommandText = strTechPeopleSql;                
                // The second fill adds the staff rows as a separate table in the same DataSet.
                m_UserInfo.DataAdapterFill(da, ds, "AH_SingleTechPeople");

                // 日期采用中文日期表示
                if (!ds.Tables["AH_SingleCorpBasicInfo"].Columns.Contains("StrBargainSignDate")) ds.Tables["AH_SingleCorpBasicInfo"].Columns.Add("StrBargainSignDate", typeof(string));
                // Both display columns are added only if missing, so refilling a table that
                // already has them does not throw.
                if (!ds.Tables["AH_SingleCorpBasicInfo"].Columns.Contains("StrReportDate")) ds.Tables["AH_SingleCorpBasicInfo"].Columns.Add("StrReportDate", typeof(string));

                string strDate;
                DateTime dtReportDate;
                // The casts below need DateTime values; any other type throws, and the method then
                // returns null with the message.
                foreach (DataRow dr in ds.Tables["AH_SingleCorpBasicInfo"].Rows)
                {
                    // A null contract signing date leaves StrBargainSignDate empty; otherwise it
                    // is formatted as yyyy-MM-dd.
                    if (dr["BargainSignDate"] != System.DBNull.Value)
                        dr["StrBargainSignDate"] = ((DateTime)dr["BargainSignDate"]).ToString("yyyy-MM-dd");

                    if (dr["ReportDate"] != System.DBNull.Value)
                    {
                        dtReportDate = ((DateTime)dr["ReportDate"]);
                        // The year, month and day are passed separately as "yyyy", "MM" and "dd"
                        // strings to the UserInfo helpers and joined with 年, 月 and 日.
                        strDate = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(dtReportDate.ToString("yyyy")), UserInfo.GetChineseMonth(dtReportDate.ToString("MM")), UserInfo.GetChineseDay(dtReportDate.ToString("dd")));
                        dr["StrReportDate"] = strDate;
                    }
                }

                int inItem;
                // Node becomes the row position plus one, so repeated or missing SortNum values
                // still print as 1..n. Example: SortNum 1, 3, 3 gives Node 1, 2, 3.
                for (inItem = 0; inItem < ds.Tables["AH_SingleTechPeople"].Rows.Count; inItem++)
                {
                    ds.Tables["AH_SingleTechPeople"].Rows[inItem]["Node"] = inItem + 1;
                }
                return ds;
            }
            catch (Exception e)
            {
                // On any failure the caller gets null and the exception message; the finally block
                // still closes the adapter and the connection.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (Cmd != null) Cmd.Dispose();
                Cmd = null;
                ds = null;

                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }            
        }

    }
}
