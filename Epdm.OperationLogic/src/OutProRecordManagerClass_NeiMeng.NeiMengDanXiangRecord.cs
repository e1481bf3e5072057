/*
 * Saves one single-project filing, plus the ID-card images of its staff, to the database in one
 * transaction, and builds a display text for a company's qualification certificates. The save
 * method opens a connection through m_UserInfo, builds a bar code, and then creates or renumbers a
 * tbUpfile header row whose number becomes the RecordNum of every child row. It then deletes all
 * child rows for that number and inserts the corporation, project and two staff tables from the
 * supplied DataSet. For each staff row it calls SaveUserIDCardInfo on the same command and
 * transaction, and that method deserializes a stored image through IDCardImageBinder.
 * ReadCertPrintDescriptionForShow stands apart: it merges certificate detail rows into one string
 * by certificate type.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;



namespace Epdm.OperationLogic
{
    /// <summary>
    /// 内蒙古项目外出人员保存数据处理类
    /// </summary>
    public partial class OutProRecordManagerClass_NeiMeng
    {
        #region 保存内蒙古单项目备案资料
        /// <summary>
        /// 保存内蒙古单项目备案资料
        /// </summary>
        public bool SaveNeiMengDanXiangRecordData(ref string strID, string strUpFileName, string strSCCorpName, DataSet ds, out string strErrMsg)
        {
            // strErrMsg is an out parameter, so it must be set before the early return on a failed
            // connection.
            strErrMsg = "";
            // Every failure path restores strID from this copy, so the caller's ref value only
            // changes when the commit succeeds.
            string strOldID = strID;
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            object obj = null;
            string strUpFilenum = "";
            // The template has no {2} slot. string.Format fills {0}, {1}, {3} and {4}, and the
            // file name and city go in as the @UpFileName and @OwnerCity parameters.
            string strCommUpFile = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{3}',{4},@OwnerCity)";

            // Each @name here must be added in the loop over NM_SingleCorpBasicInfo rows, because
            // that loop reuses this text for every row.
            string strCommCorp = "INSERT INTO NM_SingleCorpBasicInfo(Row_GUID,RecordNum,CorpName,Address,PostCode,LegalMan,LegalManEmail,CertTradeRange,CertLevel,CertAwardDepart,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName,LinkMan,LinkPhone,CertCode,OfficePhone,buspeoname,buspeotele,SCCorpName) values(@Row_GUID,@RecordNum,@CorpName,@Address,@PostCode,@LegalMan,@LegalManEmail,@CertTradeRange,@CertLevel,@CertAwardDepart,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName,@LinkMan,@LinkPhone,@CertCode,@OfficePhone,@buspeoname,@buspeotele,@SCCorpName)";

            // This table and NM_SingleXCTechPeople have the same columns, so the two staff loops
            // bind an identical parameter set.
            string strCommTech = "INSERT INTO NM_SingleTechPeople(Row_GUID,TechTitleNum,UserNum,UserName,Sex,BearRole,SpecialityName,IDCard,SortNum,LinkPhone,RecordNum,IsProjectHead,RegCertNum,RegSealNum,RegEngineertypeNum,Age) values (@Row_GUID,@TechTitleNum,@UserNum,@UserName,@Sex,@BearRole,@SpecialityName,@IDCard,@SortNum,@LinkPhone,@RecordNum,@IsProjectHead,@RegCertNum,@RegSealNum,@RegEngineertypeNum,@Age)";
            string strCommXcTech = "INSERT INTO NM_SingleXCTechPeople(Row_GUID,TechTitleNum,UserNum,UserName,Sex,BearRole,SpecialityName,IDCard,SortNum,LinkPhone,RecordNum,IsProjectHead,RegCertNum,RegSealNum,RegEngineertypeNum,Age) values (@Row_GUID,@TechTitleNum,@UserNum,@UserName,@Sex,@BearRole,@SpecialityName,@IDCard,@SortNum,@LinkPhone,@RecordNum,@IsProjectHead,@RegCertNum,@RegSealNum,@RegEngineertypeNum,@Age)";
            string strCommPro = "insert into NM_SingleProject(Row_GUID,opName,OpSize,BuildCorpName,BuildCorpLinkPhone,ProvinceNum,CityNum,RecordNum,BuildAddress,FinishInvest,BuildCorpLinkMan ,BuildCorpLinkManPhone ,BuildCorpLinkEmail,ProType ,BuildArea  ,ProZZType , BargainValue  )  values(@Row_GUID,@opName,@OpSize,@BuildCorpName,@BuildCorpLinkPhone,@ProvinceNum,@CityNum,@RecordNum,@BuildAddress,@FinishInvest,@BuildCorpLinkMan ,@BuildCorpLinkManPhone ,@BuildCorpLinkEmail,@ProType ,@BuildArea  ,@ProZZType , @BargainValue )";

            string strCorpCode = "";
            string strSingleCode = "";
            string strSCNum = "";
            int intIndex = 0;
            // The connection opens before the try, so a failure here returns without reaching the
            // finally block and its CloseConnection call.
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // Only the first column of the first row is read. If tbCorpBasicInfo is empty, obj
                // is null, ToString throws, and the catch returns false while trans is still null.
                comm.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                obj = comm.ExecuteScalar();
                strCorpCode = obj.ToString();

                // The bar code prefix is the full corp code, then the current year and month as
                // six digits, then the fixed text "05". A six-digit sequence is appended below.
                strSingleCode = strCorpCode + DateTime.Now.ToString("yyyyMM") + "05";
                // LIKE with a trailing % finds every bar code that shares this month's prefix. The
                // suffix has a fixed width, so the string maximum is also the highest sequence.
                comm.CommandText = "Select Max(BarCode) from NM_SingleCorpBasicInfo where BarCode like @BarCode";
                comm.Parameters.Clear();
                comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strSingleCode + "%", -1));
                obj = comm.ExecuteScalar();
                comm.Parameters.Clear();
                // No bar code exists yet for this prefix, so numbering starts at one.
                if (obj == null || obj == DBNull.Value || obj.ToString() == "")
                    strSCNum = "000001";
                else
                {
                    strSCNum = obj.ToString();
                    // The last six characters are taken as the sequence, so any stored bar code
                    // with a shorter or non-numeric tail makes Substring or int.Parse throw into
                    // the catch.
                    strSCNum = strSCNum.Substring(strSCNum.Length - 6);
                    intIndex = int.Parse(strSCNum);
                    intIndex++;
                    // Adding 1000000 and dropping the first digit zero-pads the result to six
                    // digits. For example, a tail of "000041" gives 41, then 42, then 1000042, and
                    // finally "000042".
                    intIndex = 1000000 + intIndex;
                    strSCNum = intIndex.ToString().Substring(1);
                }
                strSingleCode = strSingleCode + strSCNum;

                // bNew starts true, which means the caller passed an existing record number. It
                // becomes false only when a fresh tbUpfile row is inserted just below.
                bool bNew = true;
                trans = m_UserInfo.BeginTransaction();

                // From here on, every command on comm runs inside trans, including those issued by
                // SaveUserIDCardInfo.
                comm.Transaction = trans;
                // An empty strID or "-1" means the filing has no header row yet.
                if (strID == "" || strID == "-1")
                {
                    // The next number is max(UpFileNum)+1, or 1 when the table is empty or its
                    // maximum is not positive. For example, a maximum of 17 gives 18.
                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    obj = comm.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        strUpFilenum = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strUpFilenum = "1";
                    // The owner city is the CityName of the tbcitydic row whose citynum equals the
                    // CityNum of the first NM_SingleProject row. If that table has no rows or no
                    // city matches, indexing throws and the whole save rolls back. 38 is the fixed
                    // UpFileTypeNum for this kind of filing.
                    strCommUpFile = string.Format(strCommUpFile, strUpFilenum, 38, strUpFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID, m_UserInfo.DidscDS.Tables["tbcitydic"].Select(string.Format("citynum='{0}'", ds.Tables["NM_SingleProject"].Rows[0]["CityNum"].ToString()))[0]["CityName"].ToString());
                    comm.CommandText = strCommUpFile;
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", m_UserInfo.DidscDS.Tables["tbcitydic"].Select(string.Format("citynum='{0}'", ds.Tables["NM_SingleProject"].Rows[0]["CityNum"].ToString()))[0]["CityName"].ToString(), -1));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    // strID now holds the newly inserted number, so the deletes below find no rows
                    // for it.
                    strID = strUpFilenum;
                    bNew = false;
                }

                // One @RecordNum parameter serves all four deletes, because they only change
                // CommandText between executions.
                comm.Parameters.Clear();
                comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));

                // Existing child rows are removed first, so the inserts below replace the filing's
                // contents instead of adding to them.
                comm.CommandText = "delete from NM_SingleTechPeople  where RecordNum=@RecordNum";
                comm.ExecuteNonQuery();

                comm.CommandText = "delete from NM_SingleXCTechPeople  where RecordNum=@RecordNum";
                comm.ExecuteNonQuery();

                comm.CommandText = "delete from NM_SingleCorpBasicInfo where RecordNum=@RecordNum";
                comm.ExecuteNonQuery();

                comm.CommandText = "delete from NM_SingleProject where RecordNum=@RecordNum";
                comm.ExecuteNonQuery();
                comm.Parameters.Clear();
                // An existing filing gets its header refreshed and is then moved to a new, highest
                // number.
                if (bNew == true)
                {
                    // Only {1} and {2} appear in the format text, so strID and strUpFileName are
                    // ignored by Format and bound as parameters instead. SENDSUCCESSTIME is
                    // cleared on every save.
                    comm.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum", strID, m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strUpFileName);
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", m_UserInfo.DidscDS.Tables["tbcitydic"].Select(string.Format("citynum='{0}'", ds.Tables["NM_SingleProject"].Rows[0]["CityNum"].ToString()))[0]["CityName"].ToString(), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();

                    // This maximum includes the record's own row. A record that already holds the
                    // highest number therefore moves to that number plus one.
                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    obj = comm.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        strUpFilenum = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strUpFilenum = "1";


                    // @NewNum and @OldNum stay bound for the tbNeiMengImageInfo update that
                    // follows, because the parameters are not cleared between the two statements.
                    comm.CommandText = "update  tbupfile set UpFileNum=@NewNum where UpFileNum =@OldNum ";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@NewNum", strUpFilenum, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OldNum", strID, -1));
                    comm.ExecuteNonQuery();

                    // Images already stored under the old number follow the record.
                    // SaveUserIDCardInfo then finds them and skips re-inserting them. For example,
                    // record 5 with a table maximum of 17 becomes 18, its images move from 5 to
                    // 18, and all child rows below are written with 18.
                    comm.CommandText = "update tbNeiMengImageInfo set RecordNum=@NewNum where RecordNum=@OldNum";
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();

                    // All child inserts below use this renumbered value, and the caller receives
                    // it through ref only if the commit succeeds.
                    strID = strUpFilenum;
                }








                // Every corporation row in the DataSet gets the same generated bar code and the
                // same strSCCorpName value.
                foreach (DataRow dr in ds.Tables["NM_SingleCorpBasicInfo"].Rows)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = strCommCorp;
                    // The "B" format writes the GUID in braces, and a new key is made for every
                    // inserted row.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", dr["PostCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalManEmail", dr["LegalManEmail"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", dr["LinkMan"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertLevel", dr["CertLevel"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertAwardDepart", dr["CertAwardDepart"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strSingleCode, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr["StateNum"], -1));
                    // OwnerCity comes from the first project row's city, not from this corporation
                    // row's own CityNum column.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", m_UserInfo.DidscDS.Tables["tbcitydic"].Select(string.Format("citynum='{0}'", ds.Tables["NM_SingleProject"].Rows[0]["CityNum"].ToString()))[0]["CityName"].ToString(), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", dr["ReportDate"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CityName", dr["CityName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OfficePhone", dr["OfficePhone"], -1));

                    comm.Parameters.Add(m_UserInfo.CreateParamter("@buspeoname", dr["buspeoname"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@buspeotele", dr["buspeotele"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SCCorpName", strSCCorpName, -1));

                    comm.ExecuteNonQuery();
                }





                // Each project row is inserted under the same strID. The first row's CityNum is
                // also the one that picks the owner city used above.
                foreach (DataRow dr in ds.Tables["NM_SingleProject"].Rows)
                {
                    comm.Parameters.Clear();
                    comm.CommandText = strCommPro;

                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dr["OpSize"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", dr["BuildCorpName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpLinkPhone", dr["BuildCorpLinkPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum", dr["ProvinceNum"], -1));

                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"], -1));


                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@FinishInvest", dr["FinishInvest"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpLinkMan", dr["BuildCorpLinkMan"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpLinkManPhone", dr["BuildCorpLinkManPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpLinkEmail", dr["BuildCorpLinkEmail"], -1));

                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProType", dr["ProType"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildArea", dr["BuildArea"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProZZType", dr["ProZZType"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BargainValue", dr["BargainValue"], -1));


                    comm.ExecuteNonQuery();
                }

                // The sort needs a TechTitleName column in the input table, even though that
                // column is not saved. SortNum is assigned in this sorted order.
                DataView dv = new DataView(ds.Tables["NM_SingleTechPeople"]);
                dv.Sort = "TechTitleName asc,SpecialityName asc";
                // ii is not reset before the second staff loop, so the XC staff numbers continue
                // after the first list. For example, three staff and two XC staff get 1 to 3 and
                // then 4 to 5.
                int ii = 0;
                foreach (DataRowView dr in dv)
                {
                    ii++;
                    // SortNum is written back into the caller's DataSet row before it is read out
                    // as a parameter.
                    dr["SortNum"] = ii;
                    comm.Parameters.Clear();
                    comm.CommandText = strCommTech;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", dr["SpecialityName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BearRole", dr["BearRole"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsProjectHead", dr["IsProjectHead"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["RegCertNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["RegSealNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineertypeNum", dr["RegEngineertypeNum"], -1));
                    comm.ExecuteNonQuery();

                    // These staff use attachment type 2 and image type 4 when RegEngineertypeNum
                    // is non-empty, and 3 and 6 otherwise.
                    int AttachBigType = dr["RegEngineertypeNum"].ToString().Length > 0 ? 2 : 3;
                    int ImageType = dr["RegEngineertypeNum"].ToString().Length > 0 ? 4 : 6;
                    // On failure the method returns without committing. strErrMsg holds the
                    // helper's message, and the finally block disposes the transaction and closes
                    // the connection.
                    if (!SaveUserIDCardInfo(comm, strID, dr, AttachBigType, ImageType, out strErrMsg))
                    {
                        strID = strOldID;
                        return false;
                    }
                }

                dv = new DataView(ds.Tables["NM_SingleXCTechPeople"]);
                dv.Sort = "TechTitleName asc,SpecialityName asc";
                foreach (DataRowView dr in dv)
                {
                    ii++;
                    dr["SortNum"] = ii;
                    comm.Parameters.Clear();
                    comm.CommandText = strCommXcTech;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", dr["SpecialityName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BearRole", dr["BearRole"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsProjectHead", dr["IsProjectHead"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["RegCertNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["RegSealNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineertypeNum", dr["RegEngineertypeNum"], -1));
                    comm.ExecuteNonQuery();

                    // XC staff use attachment type 4 and image type 10 when RegEngineertypeNum is
                    // non-empty, and 5 and 12 otherwise, which keeps their images apart from the
                    // first staff list.
                    int AttachBigType = dr["RegEngineertypeNum"].ToString().Length > 0 ? 4 : 5;
                    int ImageType = dr["RegEngineertypeNum"].ToString().Length > 0 ? 10 : 12;
                    if (!SaveUserIDCardInfo(comm, strID, dr, AttachBigType, ImageType, out strErrMsg))
                    {
                        strID = strOldID;
                        return false;
                    }
                }
                dv.Dispose();
                dv = null;


                // The commit is reached only after every delete, insert and image copy has
                // succeeded.
                trans.Commit();
                return true;
            }
            catch (Exception err)
            {
                // Any exception, including a failed city lookup or bar-code parse, undoes every
                // insert, delete and renumbering done in this call. strID is set back to the value
                // the caller passed in.
                if (trans != null) trans.Rollback();
                strID = strOldID;
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                // The finally block runs on every path after the connection opened, including the
                // early returns inside the staff loops, so the command and transaction are always
                // released and the connection closed.
                if (trans != null) trans.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region 保存用户身份证正反面信息到tbNeiMengImageInfo
        /// <summary>
        /// 保存用户身份证正反面信息到tbNeiMengImageInfo
        /// </summary>
        private bool SaveUserIDCardInfo(BelralinCommand comm, string strID, DataRowView dr, int AttachBigType, int ImageType, out string strErrMsg)
        {
            // The caller's comm already carries the open transaction, so everything this method
            // writes commits or rolls back with the filing.
            strErrMsg = "";
            try
            {
                // A matching image row for this record, user and type pair counts as already
                // saved. This makes repeated saves of the same filing add no duplicates.
                comm.CommandText = "SELECT COUNT(*) FROM tbNeiMengImageInfo WHERE RecordNum=@RecordNum and UserNum=@UserNum and AttachBigType=@AttachBigType and ImageType=@ImageType";
                comm.Parameters.Clear();
                comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", AttachBigType, -1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", ImageType, -1));
                int i = Convert.ToInt32(comm.ExecuteScalar());
                comm.Parameters.Clear();
                if (i > 0)
                    return true;

                // The source image is the user's stored blob. If there is none, the method returns
                // true without inserting anything.
                comm.CommandText = "SELECT UserImage FROM tbUserIDCardInfo WHERE UserNum=@UserNum";
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"].ToString(), -1));
                object obj = comm.ExecuteScalar();
                comm.Parameters.Clear();
                if (obj != null && obj != DBNull.Value)
                {

                    // The blob holds a BinaryFormatter-serialized image. The binder allows only
                    // Bitmap, so any other stored type throws SerializationException, which is
                    // caught and reported as false.
                    byte[] buffer = (byte[])obj;
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer);
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    bf.Binder = new IDCardImageBinder();
                    System.Drawing.Image img = bf.Deserialize(ms) as System.Drawing.Image;

                    // The JPEG is written to the temp folder under the user's trimmed name only to
                    // measure its size. A later save for the same name overwrites it.
                    string strTempPath = System.IO.Path.GetTempPath() + "\\" + dr["UserName"].ToString().Trim() + "的身份证.jpg";
                    img.Save(strTempPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    System.IO.FileInfo fi = new System.IO.FileInfo(strTempPath);
                    // The cast applies to Length before the integer division, so the size is
                    // truncated to whole kilobytes. For example, 2047 bytes gives 1, and anything
                    // under 1024 bytes gives 0.
                    int intFileSize = (int)fi.Length / 1024;

                    // string.Format with no arguments returns the verbatim text unchanged, line
                    // break included.
                    comm.CommandText = string.Format(@"INSERT INTO tbNeiMengImageInfo(ImageNum,RecordNum,FileName,Extension,UserNum,UserName,IDCard,OpGuid,OpName,AttachBigType,ImageType,ImageContent,ImgIndex,FileSize,CreateDate)
                                                                               VALUES(@ImageNum,@RecordNum,@FileName,@Extension,@UserNum,@UserName,@IDCard,@OpGuid,@OpName,@AttachBigType,@ImageType,@ImageContent,@ImgIndex,@FileSize,@CreateDate)");

                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageNum", Guid.NewGuid().ToString("B"), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["UserName"].ToString() + "的身份证.jpg", -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpGuid", DBNull.Value, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OpName", DBNull.Value, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", AttachBigType, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", ImageType, -1));
                    // ImageContent stores the original serialized buffer, not the JPEG bytes
                    // written to the temp file.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageContent", buffer, 1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", 1, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", intFileSize, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), 2));
                    comm.ExecuteNonQuery();
                }
                // True covers both outcomes: an image was inserted, or the user had no stored
                // image.
                return true;
            }
            catch (Exception err)
            {
                // Errors are only reported back. Rolling back is left to the caller, which owns
                // comm and its transaction.
                strErrMsg = err.Message;
                return false;
            }
        }
        #endregion

        /// <summary>
        /// 只允许还原位图类型的身份证图片
        /// </summary>
        private sealed class IDCardImageBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Only the full type name is compared and assemblyName is ignored. A Bitmap name binds
            /// to the local Bitmap type, and every other name throws, which stops deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(System.Drawing.Bitmap).FullName)
                    return typeof(System.Drawing.Bitmap);
                throw new System.Runtime.Serialization.SerializationException("不允许的类型：" + typeName);
            }
        }

        /// <summary>
        /// 包装一个资质证书的名称表达式
        /// </summary>
        /// <param name="strCertTypeNum">资质类型编码</param>
        ///<param name="strCertNum">证书编码</param>
        ///<param name="dt0022">公司资质明细表</param>
        /// <returns>可以显示的资质表达式</returns>
        private string ReadCertPrintDescriptionForShow(string strCertTypeNum, string strCertNum, DataTable dt0022)
        {
            string strTradeTypeName = "";
            string strBoundName = "";
            string strTitleLevelName = "";
            string strSpecialName = "专业";
            string strCertTradeRange = "";
            string strTradeAndBoundName = "";
            System.Data.DataTable dt1 = null;
            System.Data.DataRow[] da;

            // Bound names in this list get no 专业 or 专项 suffix in the "300" branch.
            string[] strZYType = { "建筑工程", "人防工程" };
            // Trade types in this list take 专项 instead of 专业 in the "300" branch.
            string[] strZxType = { "建筑装饰工程设计专项", "建筑智能化系统设计专项", "建筑幕墙工程设计专项", "轻型钢结构工程设计专项", "风景园林工程设计专项", "消防设施工程设计专项", "环境工程", "照明工程设计专项" };

            string strTitleLevelNum = "-1";
            DataTable dt;
            // Clone copies only the schema, and the matching rows are then imported. The filter is
            // built by concatenation, so strCertNum must form a valid DataTable expression value.
            dt = dt0022.Clone();
            System.Data.DataRow[] drs;
            drs = dt0022.Select("CertNum=" + strCertNum);
            foreach (System.Data.DataRow dr in drs)
                dt.ImportRow(dr);

            // Type "200" takes the first remaining row, gathers every row with the same
            // TradeTypeNum and TitleLevelNum, and emits one clause per group. Clauses are joined
            // with "；" and the result ends with "。".
            if (strCertTypeNum == "200")
            {  //建筑业企业
                dt1 = dt.Copy();
                while (dt1.Rows.Count > 0)
                {
                    strTradeTypeName = dt1.Rows[0]["TRADETYPEName"].ToString();

                    strBoundName = dt1.Rows[0]["TradeBoundName"].ToString();
                    strTitleLevelName = dt1.Rows[0]["TitleLevelName"].ToString();

                    strTitleLevelNum = dt1.Rows[0]["TitleLevelNum"].ToString();
                    // An empty level becomes -1 so the Select expression stays valid. A row whose
                    // level is empty then matches no group, falls to the single-row path and is
                    // still removed.
                    if (strTitleLevelNum == "") strTitleLevelNum = "-1";
                    da = dt1.Select(string.Format("TradeTypeNum={0} and TitleLevelNum={1}", dt1.Rows[0]["TradeTypeNum"].ToString(), strTitleLevelNum));
                    // For a group of two or more, bound names are joined with "、" inside
                    // full-width parentheses and followed by 专业. For example, trade A, level L and
                    // bounds x and y give "A（x、y）专业L".
                    if (da != null && da.Length > 1)
                    {//有合并专业
                        strTradeAndBoundName = "";
                        foreach (System.Data.DataRow d in da)
                        {
                            if (d["TradeBoundName"].ToString() != "" || d["TradeBoundName"].ToString() != "")
                            {
                                if (strTradeAndBoundName == "") strTradeAndBoundName = d["TradeBoundName"].ToString();
                                else strTradeAndBoundName = strTradeAndBoundName + "、" + d["TradeBoundName"].ToString();
                            }
                        }
                        if (strTradeAndBoundName != "") strTradeAndBoundName = "（" + strTradeAndBoundName + "）专业";
                        if (strCertTradeRange == "") strCertTradeRange = strTradeTypeName + strTradeAndBoundName + strTitleLevelName;
                        else
                        {
                            strCertTradeRange = strCertTradeRange + "；" + strTradeTypeName + strTradeAndBoundName + strTitleLevelName;
                        }
                        // Rows are deleted from the end, and AcceptChanges below removes them from
                        // Rows. Without that step, deleted rows would still count and the loop
                        // would not shrink.
                        for (int i = da.Length - 1; i >= 0; i--)
                            da[i].Delete();
                    }
                    else
                    {
                        // A lone row gives "A（x）专业L" when it has a bound name, or just "AL"
                        // without one.
                        if (strBoundName != "")
                        {
                            strTradeAndBoundName = strTradeTypeName + "（" + strBoundName + "）" + "专业" + strTitleLevelName;
                        }
                        else
                            strTradeAndBoundName = strTradeTypeName + strTitleLevelName;


                        if (strCertTradeRange == "")
                            strCertTradeRange = strTradeAndBoundName;
                        else
                            strCertTradeRange = strCertTradeRange + "；" + strTradeAndBoundName;
                        dt1.Rows[0].Delete();
                    }
                    // Each pass removes at least the first row once changes are accepted, so the
                    // while loop ends.
                    dt1.AcceptChanges();
                }
                if (strCertTradeRange != "") strCertTradeRange = strCertTradeRange + "。";
            }
            else if (strCertTypeNum == "300")
            {
                // For type "300", any row with TradeTypeNum 900 makes the result that row's trade
                // name plus 甲级 on its own, and all other rows are ignored.
                da = dt.Select("TradeTypeNum=900");
                if (da != null && da.Length > 0)
                {
                    strCertTradeRange = da[0]["TRADETYPEName"].ToString() + "甲级";
                }
                else
                {
                    dt1 = dt.Copy();
                    while (dt1.Rows.Count > 0)
                    {
                        strTradeTypeName = dt1.Rows[0]["TRADETYPEName"].ToString();
                        strBoundName = dt1.Rows[0]["TradeBoundName"].ToString();
                        strTitleLevelName = dt1.Rows[0]["TitleLevelName"].ToString();
                        // The suffix is reset for each group, so a 专项 match applies only to the
                        // current trade type.
                        strSpecialName = "专业";
                        foreach (string s1 in strZxType)
                        {
                            if (s1.Equals(strTradeTypeName))
                            {
                                strSpecialName = "专项";
                                break;
                            }
                        }
                        strTitleLevelNum = dt1.Rows[0]["TitleLevelNum"].ToString();
                        if (strTitleLevelNum == "") strTitleLevelNum = "-1";
                        da = dt1.Select(string.Format("TradeTypeNum={0} and TitleLevelNum={1}", dt1.Rows[0]["TradeTypeNum"].ToString(), strTitleLevelNum));
                        if (da != null && da.Length > 1)
                        {//有合并专业
                            strTradeAndBoundName = "";
                            foreach (System.Data.DataRow d in da)
                            {
                                if (d["TradeBoundName"].ToString() == "")
                                {
                                }
                                else
                                {
                                    if (strTradeAndBoundName == "") strTradeAndBoundName = d["TradeBoundName"].ToString();
                                    else strTradeAndBoundName = strTradeAndBoundName + "、" + d["TradeBoundName"].ToString();
                                }
                            }
                            if (strTradeAndBoundName != "")
                            {
                                bool b = false;
                                foreach (string s1 in strZYType)
                                {
                                    // In the grouped case, a substring match against the strZYType
                                    // names drops the suffix for the whole group.
                                    if (strTradeAndBoundName.Contains(s1))
                                    {
                                        b = true;
                                        break;
                                    }
                                }
                                if (b)
                                {
                                    strTradeAndBoundName = "（" + strTradeAndBoundName + "）";
                                }
                                else
                                {
                                    strTradeAndBoundName = "（" + strTradeAndBoundName + "）" + strSpecialName;
                                }
                            }
                            if (strCertTradeRange == "") strCertTradeRange = strTradeTypeName + strTradeAndBoundName + strTitleLevelName;
                            else
                            {
                                strCertTradeRange = strCertTradeRange + "；" + strTradeTypeName + strTradeAndBoundName + strTitleLevelName;
                            }
                            for (int i = da.Length - 1; i >= 0; i--)
                                da[i].Delete();
                        }
                        else
                        {
                            if (strBoundName != "")
                            {
                                List<string> list = new List<string>(strZYType);
                                // The single-row case needs an exact bound-name match in strZYType
                                // before it drops the suffix.
                                if (list.Contains(strBoundName))
                                {
                                    strTradeAndBoundName = strTradeTypeName + "（" + strBoundName + "）" + strTitleLevelName;
                                }
                                else
                                {
                                    strTradeAndBoundName = strTradeTypeName + "（" + strBoundName + "）" + strSpecialName + strTitleLevelName;
                                }
                            }
                            else
                                strTradeAndBoundName = strTradeTypeName + strTitleLevelName;


                            if (strCertTradeRange == "")
                                strCertTradeRange = strTradeAndBoundName;
                            else
                                strCertTradeRange = strCertTradeRange + "；" + strTradeAndBoundName;
                            dt1.Rows[0].Delete();
                        }
                        // As in the "200" branch, accepting changes removes the deleted rows so
                        // the loop moves on to the next ungrouped row.
                        dt1.AcceptChanges();
                    }
                    if (strCertTradeRange != "") strCertTradeRange = strCertTradeRange + "。";
                }
            }
            else if (strCertTypeNum == "500")
            {//人防设计
                // For type "500", each row adds a "\r\n" line built from its TRADETYPEName and
                // TitleLevelName, so the result starts with a line break and gets no final period.
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    strBoundName = dr["TRADETYPEName"].ToString();
                    strTitleLevelName = dr["TitleLevelName"].ToString();
                    strCertTradeRange = strCertTradeRange + "\r\n" + strBoundName + strTradeTypeName + strTitleLevelName;
                }
            }
            else
            {//老规则处理
                // Any other type lists every row as bound name, trade name and level, each
                // preceded by "\r\n", with no grouping and no final period.
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    strTradeTypeName = dr["TRADETYPEName"].ToString();
                    strBoundName = dr["TradeBoundName"].ToString();
                    strTitleLevelName = dr["TitleLevelName"].ToString();
                    strCertTradeRange = strCertTradeRange + "\r\n" + strBoundName + strTradeTypeName + strTitleLevelName;
                }
            }
            // Both working tables are released, and dt1 stays null for branches that never copy
            // it.
            if (dt != null) dt.Dispose();
            if (dt1 != null) dt1.Dispose();
            return strCertTradeRange;

        }
    }
}
