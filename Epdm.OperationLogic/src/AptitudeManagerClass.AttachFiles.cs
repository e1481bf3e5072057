/*
 * Stores, deletes and reads attachment records for qualification applications, and decides whether
 * an application needs attachments at all. Each file has a base row in tbAttachFile and a link row
 * per application in tbAptitudeAttachFile, and the two share a Guid. Saving and marking as
 * uploaded change both rows inside one transaction. Deleting removes the link row and, unless the
 * base row is flagged as reported, the base row too. Every method opens the session connection
 * through m_UserInfo, builds its commands from it and closes the connection in finally. Failures
 * come back as false or null, with the exception text in strErrMsg.
 */
using System;
using System.Collections;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 资质管理逻辑类
    /// </summary>
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 保存附件记录
        /// </summary> 
        /// <returns></returns>
        public bool SaveAttachFile(bool IsAdd, DataRow dr, out string strErrMsg)
        {
            // Returns true only after Commit. When IsAdd is true it inserts a base row and a link
            // row; otherwise it edits both by Guid. On any exception it rolls back, copies the
            // message into strErrMsg and returns false. dr is read only by column name, so its
            // table needs just the columns that the chosen branch reads, and those differ between
            // the two branches.
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            BelralinTransaction dbCst = null;

            // A failed InitConnection returns before the try block, so finally does not run and
            // CloseConnection is not called on this path. strErrMsg then holds whatever
            // InitConnection wrote.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                // The transaction is begun before the command is created and is assigned to it.
                // Every statement below must run on dbCmd so that they all commit or roll back
                // together.
                dbCst = m_UserInfo.BeginTransaction();
                dbCmd = m_UserInfo.CreateCommand();
                dbCmd.Transaction = dbCst;

                // Add path: dr must carry every column named below, including AptitudeNum and
                // Guid, or the indexer throws and the transaction is rolled back.
                if (IsAdd)
                {
                    // The column list and the values list must stay in the same order. Adding a
                    // column means adding it in both lists and adding a matching parameter below.
                    dbCmd.CommandText = "insert into tbAttachFile(Guid,FileName,Extension,FileSize,FileSizeShow,CreateTime,Description,AttachTypeID,AttachIndex,AttachBigType,UserNum,UserName,IDCard,OpNum,AwardNum,RegEngineerTypeNum,EduLevelNum,LearnSpec,TechTitleNum,TitleSpec,OpName,AwardName) values(@Guid,@FileName,@Extension,@FileSize,@FileSizeShow,@CreateTime,@Description,@AttachTypeID,@AttachIndex,@AttachBigType,@UserNum,@UserName,@IDCard,@OpNum,@AwardNum,@RegEngineerTypeNum,@EduLevelNum,@LearnSpec,@TechTitleNum,@TitleSpec,@OpName,@AwardName)";
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", dr["Guid"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["FileName"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", dr["Extension"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", dr["FileSize"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", dr["FileSizeShow"]));
                    // CreateTime comes from the local clock, not from dr. The two inserts each
                    // read DateTime.Now, so their times may differ by the time between the calls.
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", dr["Description"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", dr["AttachTypeID"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["AttachIndex"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", dr["AttachBigType"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardNum", dr["AwardNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", dr["EduLevelNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", dr["LearnSpec"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleSpec", dr["TitleSpec"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardName", dr["AwardName"]));
                    dbCmd.ExecuteNonQuery();
                    // Parameters are cleared after every statement because the command object is
                    // reused. Leftover names would clash with the next statement's parameters.
                    dbCmd.Parameters.Clear();

                    // The link row repeats the whole file record and adds AptitudeNum. Both tables
                    // must receive the same Guid, because later updates and deletes match on it.
                    dbCmd.CommandText = "insert into tbAptitudeAttachFile(AptitudeNum,Guid,FileName,Extension,FileSize,FileSizeShow,CreateTime,Description,AttachTypeID,AttachIndex,AttachBigType,UserNum,UserName,IDCard,OpNum,AwardNum,RegEngineerTypeNum,EduLevelNum,LearnSpec,TechTitleNum,TitleSpec,OpName,AwardName) values(@AptitudeNum,@Guid,@FileName,@Extension,@FileSize,@FileSizeShow,@CreateTime,@Description,@AttachTypeID,@AttachIndex,@AttachBigType,@UserNum,@UserName,@IDCard,@OpNum,@AwardNum,@RegEngineerTypeNum,@EduLevelNum,@LearnSpec,@TechTitleNum,@TitleSpec,@OpName,@AwardName)";
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", dr["AptitudeNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", dr["Guid"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["FileName"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", dr["Extension"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", dr["FileSize"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", dr["FileSizeShow"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", dr["Description"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", dr["AttachTypeID"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["AttachIndex"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", dr["AttachBigType"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardNum", dr["AwardNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", dr["EduLevelNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", dr["LearnSpec"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleSpec", dr["TitleSpec"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardName", dr["AwardName"]));
                    // If this second insert throws, the rollback also undoes the first insert, so
                    // the add path never leaves a base row without its link row.
                    dbCmd.ExecuteNonQuery();
                    dbCmd.Parameters.Clear();
                }
                else
                {
                    //修改tbAttachFile表，修改tbAptitudeAttachFile，重置上报标志
                    dbCmd.CommandText = "update tbAttachFile set FileName=@FileName,Extension=@Extension,FileSize=@FileSize,FileSizeShow=@FileSizeShow,CreateTime=@CreateTime,Description=@Description,RegEngineerTypeNum=@RegEngineerTypeNum,EduLevelNum=@EduLevelNum,LearnSpec=@LearnSpec,TechTitleNum=@TechTitleNum,TitleSpec=@TitleSpec,IsUpload=null,UploadDate=null,HeYanResult=null,HeYanAdvice=null,HeYanUser=null,HeYanDate=null,CensorResult=null,CensorAdvice=null,CensorUser=null,CensorDate=null where Guid=@Guid";
                    // Only the columns named in the SQL change. AttachTypeID, AttachIndex,
                    // AttachBigType, UserNum, UserName, IDCard, OpNum, AwardNum, OpName and
                    // AwardName keep their values from the insert. Nulling the upload and review
                    // columns makes an edited file read as neither reported nor reviewed. A Guid
                    // that matches no row updates nothing, and the method still commits and
                    // returns true.
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["FileName"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", dr["Extension"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", dr["FileSize"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", dr["FileSizeShow"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", dr["Description"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", dr["EduLevelNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", dr["LearnSpec"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleSpec", dr["TitleSpec"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", dr["Guid"]));
                    dbCmd.ExecuteNonQuery();
                    dbCmd.Parameters.Clear();

                    // Every link row with this Guid gets the new file details, whatever
                    // application it belongs to.
                    dbCmd.CommandText = "update tbAptitudeAttachFile set FileName=@FileName,Extension=@Extension,FileSize=@FileSize,FileSizeShow=@FileSizeShow,CreateTime=@CreateTime,Description=@Description,RegEngineerTypeNum=@RegEngineerTypeNum,EduLevelNum=@EduLevelNum,LearnSpec=@LearnSpec,TechTitleNum=@TechTitleNum,TitleSpec=@TitleSpec where Guid=@Guid";
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["FileName"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", dr["Extension"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", dr["FileSize"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", dr["FileSizeShow"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", dr["Description"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", dr["EduLevelNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", dr["LearnSpec"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleSpec", dr["TitleSpec"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", dr["Guid"]));
                    dbCmd.ExecuteNonQuery();
                    dbCmd.Parameters.Clear();

                    // Upload and review state on the link row is reset only for this application's
                    // row, not for other applications sharing the Guid.
                    dbCmd.CommandText = "update tbAptitudeAttachFile set IsUpload=null,UploadDate=null,HeYanResult=null,HeYanAdvice=null,HeYanUser=null,HeYanDate=null,CensorResult=null,CensorAdvice=null,CensorUser=null,CensorDate=null where Guid=@Guid and AptitudeNum=@AptitudeNum";
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", dr["Guid"]));
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", dr["AptitudeNum"]));
                    dbCmd.ExecuteNonQuery();
                    dbCmd.Parameters.Clear();
                }

                // Both branches reach this point only after every statement has run without
                // throwing.
                dbCst.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rollback runs only if the transaction was started. A failure in BeginTransaction
                // leaves dbCst null.
                if (dbCst != null) dbCst.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The finally block runs after the return in try and after the one in catch alike.
                // The transaction, then the command, then the connection are released on success
                // and on failure.
                if (dbCst != null) dbCst.Dispose(); dbCst = null;
                if (dbCmd != null) dbCmd.Dispose(); dbCmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 删除附件记录
        /// </summary> 
        /// <returns></returns>
        public bool DeleteAttachFile(string strAptitudeNum, string strGuid, out string strErrMsg)
        {
            // Each statement here commits on its own, because no transaction is begun. The link
            // row for this application is always deleted. The base row is deleted only when it is
            // not flagged as reported. The method returns true in both cases, so the return value
            // does not say whether the base row was kept.
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            object ret = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            string strInfo = "";

            try
            {
                dbCmd = m_UserInfo.CreateCommand();

                // ExecuteScalar yields the first column of the first row, or null when no row has
                // this Guid.
                dbCmd.CommandText = "Select IsUpload from tbAttachFile where  Guid=@Guid";
                dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", strGuid));
                ret = dbCmd.ExecuteScalar();
                dbCmd.Parameters.Clear();
                // A missing row, a NULL value or anything other than "1" after trimming counts as
                // not yet reported.
                if (ret != null && ret != DBNull.Value && ret.ToString().Trim() == "1")
                {
                    strInfo = "证明文件基本表已经上报，不能删除！";
                }
                else
                {
                    // This branch is reached when IsUpload is NULL, when no base row exists, or
                    // for a value such as "0". A stored " 1 " trims to "1" and takes the other
                    // branch instead.
                    dbCmd.CommandText = "delete from  tbAttachFile where Guid=@Guid";
                    dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", strGuid));
                    dbCmd.ExecuteNonQuery();
                    dbCmd.Parameters.Clear();
                }

                // This runs whether or not the base row was kept. The statements are not in one
                // transaction, so a failure here leaves an earlier base-row delete in place.
                dbCmd.CommandText = "delete from  tbAptitudeAttachFile where AptitudeNum=@AptitudeNum and Guid=@Guid";
                dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum));
                dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", strGuid));
                // Zero matching link rows is not an error. The statement simply affects nothing
                // and the method returns true.
                dbCmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); dbCmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        //删除证明文件
        public bool DelAttachFile_NeiMeng(string strUserNum, string strProjectNum, int strAttachBigType, int strFileTypeNum, string strImageNum, int ImgIndex, out string strErrMsg)
        {
            // Deletes one image row by ImageNum, then shifts ImgIndex down for the later images of
            // the same AttachBigType and ImageType within the chosen owner scope. If the image is
            // flagged as reported, nothing is deleted and the message is returned in strErrMsg
            // with false. Despite their prefix, strAttachBigType and strFileTypeNum are ints, and
            // they are written into the SQL text as quoted values.
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            object ret = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            string strInfo = "";

            try
            {
                dbCmd = m_UserInfo.CreateCommand();

                dbCmd.CommandText = "Select IsUpload from tbNeiMengImageInfo where ImageNum=@ImageNum";
                dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@ImageNum", strImageNum));
                ret = dbCmd.ExecuteScalar();
                // This result is read without clearing the parameters. The @ImageNum parameter
                // added above is still attached, and the delete below reuses it.
                if (ret != null && ret != DBNull.Value && ret.ToString().Trim() == "1")
                {
                    strInfo = "证明文件已经上报，不能删除！";
                    strErrMsg = strInfo;
                    // Returning from inside try still runs finally, so the command is disposed and
                    // the connection closed.
                    return false;
                }
                else
                {
                    dbCmd.CommandText = "delete from tbNeiMengImageInfo where ImageNum=@ImageNum";
                    // The delete and the renumbering are separate statements that each commit on
                    // their own, with no transaction around them.
                    dbCmd.ExecuteNonQuery();
                    // Clearing here is required so that only the scope parameter chosen below goes
                    // with the renumbering statement.
                    dbCmd.Parameters.Clear();

                    // strUserNum and strProjectNum must not be null. A null reaches .Length and
                    // throws, and that exception is reported through strErrMsg after the delete
                    // has already run.
                    string strWhere = "";
                    // UserNum takes priority over the project number. If both are empty, no scope
                    // filter is added and the renumbering covers every owner's images of that
                    // type.
                    if (strUserNum.Length > 0)
                    {
                        strWhere = " and UserNum=@UserNum ";
                        dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum));
                    }
                    else if (strProjectNum.Length > 0)
                    {
                        strWhere = " and OpGuid=@OpGuid ";
                        dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpGuid", strProjectNum));
                    }

                    // Example: deleting index 2 from the set 1, 2, 3, 4 turns 3 and 4 into 2 and
                    // 3, so indexes stay contiguous. The delete and this update are not in one
                    // transaction.
                    dbCmd.CommandText = string.Format("update tbNeiMengImageInfo set ImgIndex=ImgIndex-1 where ImgIndex>{0} and AttachBigType='{1}' and ImageType='{2}' {3}", ImgIndex, strAttachBigType, strFileTypeNum, strWhere);
                    // Worked text: ImgIndex 2, strAttachBigType 3, strFileTypeNum 5 and a
                    // non-empty strUserNum give "update tbNeiMengImageInfo set ImgIndex=ImgIndex-1
                    // where ImgIndex>2 and AttachBigType='3' and ImageType='5'  and
                    // UserNum=@UserNum ", with @UserNum bound as a parameter.
                    dbCmd.ExecuteNonQuery();
                }

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose(); dbCmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        //判断是否需要上传资料 默认安徽的新增技术工种
        public bool IsNeedAddAttach(string strAptitudeNum, out string strErrMsg)
        {
            // Loads the tbAptitude rows for this AptitudeNum and returns true as soon as one row
            // qualifies. False can mean that no row qualified, that no row was found, or that an
            // exception occurred. Only the exception case writes ex.Message into strErrMsg, so
            // callers must check that text to tell an error from a plain no.
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            BelralinDataAdapter dbCda = null;
            DataSet dsIsAdd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            bool IsAdd = false;
            // The trade codes here are compared as strings against Trade.ToString(). An entry must
            // match the stored text exactly, with no padding or leading zeros.
            ArrayList TempTrade = new ArrayList();
            TempTrade.Add("910");
            TempTrade.Add("911");
            TempTrade.Add("912");
            TempTrade.Add("916");
            TempTrade.Add("917");
            TempTrade.Add("918");
            TempTrade.Add("919");
            TempTrade.Add("924");
            TempTrade.Add("1957");
            TempTrade.Add("1967");
            TempTrade.Add("954");
            TempTrade.Add("925");  //安徽版

            try
            {
                dbCmd = m_UserInfo.CreateCommand();
                dbCda = m_UserInfo.CreateDataAdapter(dbCmd);
                dsIsAdd = new DataSet();
                // Only AppLevel, ATypeNum and Trade are read from the result, even though every
                // column is selected.
                dbCda.SelectCommand.CommandText = "select * from tbAptitude where AptitudeNum=@AptitudeNum";
                dbCda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum));
                m_UserInfo.DataAdapterFill2(dbCda, dsIsAdd, "tbAptitude");

                foreach (DataRow drAdd in dsIsAdd.Tables["tbAptitude"].Rows)
                {
                    //针对广西的 企业如果资质等级为二级，那就要上传
                    if ((m_UserInfo.AdminSubjectionNum == "040" || m_UserInfo.AdminSubjectionNum == "042") && drAdd["AppLevel"].ToString() == "001")
                    {
                        // The first rule depends on the session's AdminSubjectionNum being one of
                        // the two listed codes and on AppLevel being "001". Sessions with any
                        // other code fall through to the second rule.
                        IsAdd = true;
                        break;
                    }
                    else if (drAdd["AppLevel"].ToString() == "001" && drAdd["ATypeNum"].ToString() != "013" && !TempTrade.Contains(drAdd["Trade"].ToString()))
                    {
                        // Example: AppLevel "001", ATypeNum "002" and Trade "930" give true. The
                        // same row with Trade "910" is in the list and does not qualify, and with
                        // ATypeNum "013" it does not qualify either, so the loop moves on to the
                        // next row.
                        IsAdd = true;
                        break;
                    }
                }

                // Reached after a break or after every row has been checked. A table with no rows
                // leaves IsAdd false.
                return IsAdd;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The dataset, command and adapter are released here whichever return ran.
                if (dsIsAdd != null) dsIsAdd.Dispose();
                if (dbCmd != null) dbCmd.Dispose(); dbCmd = null;
                m_UserInfo.CloseDbDataAdapter(dbCda);
                dbCda = null;
                dsIsAdd = null;
                m_UserInfo.CloseConnection();
            }
        }
        //判断是否需要上传资料 默认安徽的新增技术工种
        public bool IsNeedAddAttach_HeNan(string strAptitudeNum, out string strErrMsg, out bool isWBW)
        {
            // Same lookup as IsNeedAddAttach, but the second rule is an OR with no ATypeNum check.
            // isWBW also reports whether a row with a listed trade was seen. isWBW is set to false
            // before the connection check, so every return path leaves it defined.
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            BelralinDataAdapter dbCda = null;
            DataSet dsIsAdd = null;
            isWBW = false;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            bool IsAdd = false;
            ArrayList TempTrade = new ArrayList();
            TempTrade.Add("910");
            TempTrade.Add("911");
            TempTrade.Add("912");
            TempTrade.Add("916");
            TempTrade.Add("917");
            TempTrade.Add("918");
            TempTrade.Add("919");
            TempTrade.Add("924");
            TempTrade.Add("1957");
            TempTrade.Add("1967");
            TempTrade.Add("954");
            TempTrade.Add("925");  //安徽版

            try
            {
                dbCmd = m_UserInfo.CreateCommand();
                dbCda = m_UserInfo.CreateDataAdapter(dbCmd);
                dsIsAdd = new DataSet();
                dbCda.SelectCommand.CommandText = "select * from tbAptitude where AptitudeNum=@AptitudeNum";
                dbCda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum));
                m_UserInfo.DataAdapterFill2(dbCda, dsIsAdd, "tbAptitude");

                foreach (DataRow drAdd in dsIsAdd.Tables["tbAptitude"].Rows)
                {
                    //针对广西的 企业如果资质等级为二级，那就要上传
                    if ((m_UserInfo.AdminSubjectionNum == "040" || m_UserInfo.AdminSubjectionNum == "042") && drAdd["AppLevel"].ToString() == "001")
                    {
                        // Example: AppLevel "002" with Trade "910" passes neither rule, so IsAdd
                        // stays false and isWBW becomes true. AppLevel "001" with Trade "910" sets
                        // IsAdd to true and leaves the loop before isWBW is touched for that row.
                        IsAdd = true;
                        break;
                    }
                    else if (drAdd["AppLevel"].ToString() == "001" || !TempTrade.Contains(drAdd["Trade"].ToString()))
                    {
                        IsAdd = true;
                        break;
                    }
                    // This is reached only when the Trade is in the list, because any other trade
                    // has already left the loop above.
                    if (TempTrade.Contains(drAdd["Trade"].ToString()))
                        isWBW = true;
                }

                // A true isWBW set by an earlier row stays true even when a later row then sets
                // IsAdd and breaks.
                return IsAdd;
            }
            catch (Exception ex)
            {
                // On an exception the method returns false, but isWBW keeps whatever the loop had
                // already set.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dsIsAdd != null) dsIsAdd.Dispose();
                if (dbCmd != null) dbCmd.Dispose(); dbCmd = null;
                m_UserInfo.CloseDbDataAdapter(dbCda);
                dbCda = null;
                dsIsAdd = null;
                m_UserInfo.CloseConnection();
            }
        }

        //判断是否需要上传资料（山东版）
        public bool IsNeedAddAttach_ShanDong(string strAptitudeNum, out string strErrMsg)
        {
            // Same shape as IsNeedAddAttach, but the exclusion list lacks "925" and there is no
            // session region check. A row qualifies by its ATypeNum being in a fixed set with a
            // trade outside the list, or by one of two trades at AppLevel "003".
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            BelralinDataAdapter dbCda = null;
            DataSet dsIsAdd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            bool IsAdd = false;
            ArrayList TempTrade = new ArrayList();
            TempTrade.Add("910");
            TempTrade.Add("911");
            TempTrade.Add("912");
            TempTrade.Add("916");
            TempTrade.Add("917");
            TempTrade.Add("918");
            TempTrade.Add("919");
            TempTrade.Add("924");
            TempTrade.Add("1957");
            TempTrade.Add("1967");
            TempTrade.Add("954");

            try
            {
                dbCmd = m_UserInfo.CreateCommand();
                dbCda = m_UserInfo.CreateDataAdapter(dbCmd);
                dsIsAdd = new DataSet();
                dbCda.SelectCommand.CommandText = "select * from tbAptitude where AptitudeNum=@AptitudeNum";
                dbCda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum));
                m_UserInfo.DataAdapterFill2(dbCda, dsIsAdd, "tbAptitude");

                foreach (DataRow drAdd in dsIsAdd.Tables["tbAptitude"].Rows)
                {
                    // ATypeNum and AppLevel are compared as text, so padded or differently
                    // formatted values never match.
                    string sTypeNum = drAdd["ATypeNum"].ToString();
                    string sLevel = drAdd["AppLevel"].ToString();
                    if ((drAdd["Trade"].ToString() == "917" || drAdd["Trade"].ToString() == "924") && sLevel == "003")
                    {
                        // The trade check comes first, because both trades are in the exclusion
                        // list and the second branch would never accept them.
                        return true;
                    }
                    else if ((sTypeNum == "001" || sTypeNum == "002" || sTypeNum == "004" || sTypeNum == "007" || sTypeNum == "013" || sTypeNum == "014")
                        && !TempTrade.Contains(drAdd["Trade"].ToString()))
                    {
                        // Example: ATypeNum "007" with Trade "930" qualifies. ATypeNum "003" never
                        // qualifies. Trade "917" at AppLevel "003" returns true through the first
                        // branch, but at AppLevel "001" it falls to the second branch, where the
                        // listed trade fails the check.
                        IsAdd = true;
                        break;
                    }
                }

                return IsAdd;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dsIsAdd != null) dsIsAdd.Dispose();
                if (dbCmd != null) dbCmd.Dispose(); dbCmd = null;
                m_UserInfo.CloseDbDataAdapter(dbCda);
                dbCda = null;
                dsIsAdd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取要上载的附件记录
        /// </summary> 
        /// <returns></returns>
        public DataSet ReadAptitudeAttachForUploadDataSet(string strAptitudeNum, out string strErrMsg)
        {
            // Fills one DataSet with the link rows from tbAptitudeAttachFile and the rows of
            // tbAptitudeAttachment for this AptitudeNum. It returns null when the connection fails
            // or a query throws, and strErrMsg then carries the reason.
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            BelralinDataAdapter dbCda = null;
            DataSet ds = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                dbCmd = m_UserInfo.CreateCommand();
                dbCda = m_UserInfo.CreateDataAdapter(dbCmd);

                ds = new DataSet();
                // The parameter is added once and kept for the second CommandText, so it must not
                // be cleared between the two fills.
                dbCda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum));
                dbCda.SelectCommand.CommandText = "select * from tbAptitudeAttachFile where AptitudeNum=@AptitudeNum";
                // The third argument becomes the table name in ds, which is how callers look up
                // each result.
                m_UserInfo.DataAdapterFill2(dbCda, ds, "tbAptitudeAttachFile");
                dbCda.SelectCommand.CommandText = "select * from tbAptitudeAttachment where AptitudeNum=@AptitudeNum";
                m_UserInfo.DataAdapterFill2(dbCda, ds, "tbAptitudeAttachment");

                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dbCmd != null) dbCmd.Dispose(); dbCmd = null;
                m_UserInfo.CloseDbDataAdapter(dbCda);
                dbCda = null;
                ds = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取相关人员信息（逻辑合并结果）
        /// </summary> 
        /// <returns></returns>
        public DataTable ReadAptitudeUserDataSet(string strAptitudeNum, out string strErrMsg)
        {
            // Merges an application's technical staff and registered people into one table. A
            // registered person replaces the tech row with the same IDCard. isReg marks the
            // source, "0" for tech and "1" for registered, and registered rows get TechType "0".
            // It returns null on connection failure or exception.
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            BelralinDataAdapter dbCda = null;
            DataSet ds = null;
            DataTable dt = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                dbCmd = m_UserInfo.CreateCommand();
                dbCda = m_UserInfo.CreateDataAdapter(dbCmd);

                ds = new DataSet();
                dbCda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum));
                dbCda.SelectCommand.CommandText = "select TechNum as UserNum,UserName,IDCard,'0' as isReg,TechType from tbAptitudeTech where AptitudeNum=@AptitudeNum";
                m_UserInfo.DataAdapterFill2(dbCda, ds, "tbAptitudeTech");
                dbCda.SelectCommand.CommandText = "select RegNum as UserNum,UserName,IDCard,'1' as isReg,'0' as TechType from tbAptitudeRegPeople where AptitudeNum=@AptitudeNum";
                m_UserInfo.DataAdapterFill2(dbCda, ds, "tbAptitudeRegPeople");

                // The copy keeps the tech table's schema. Both queries select the same column
                // names so that ImportRow lines up.
                dt = ds.Tables["tbAptitudeTech"].Copy();
                // With no registered rows the loop does not run, and the result is just the copied
                // tech table.
                DataRow[] drSelect = null;
                for (int i = 0; i < ds.Tables["tbAptitudeRegPeople"].Rows.Count; i++)
                {
                    // Single quotes are doubled because the ID card text is placed inside a
                    // DataTable filter expression.
                    drSelect = dt.Select("IDCard='" + ds.Tables["tbAptitudeRegPeople"].Rows[i]["IDCard"].ToString().Replace("'", "''") + "'");
                    // Only the first match is removed. If the tech list holds the same IDCard
                    // twice, one tech row stays next to the imported registered row.
                    if (drSelect != null && drSelect.Length > 0) dt.Rows.Remove(drSelect[0]);
                    // ImportRow copies values into dt's schema and appends the row at the end.
                    // Example: tech rows A(IDCard X) and B(IDCard Y) with registered rows C(Y) and
                    // D(Z). C removes B and is appended, then D is appended, giving A, C, D.
                    dt.ImportRow(ds.Tables["tbAptitudeRegPeople"].Rows[i]);
                }

                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (dbCmd != null) dbCmd.Dispose(); dbCmd = null;
                m_UserInfo.CloseDbDataAdapter(dbCda);
                dbCda = null;
                ds = null;
                if (dt != null) dt.Dispose();
                dt = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 获取附件数据库服务远程引用
        /// </summary>
        public void GetAptitudeAttachService(out AptitudeAttachManageService.AptitudeAttachManageService tempManageService)
        {
            // Builds the attachment web service client from the session's image server, timeout
            // and proxy settings and hands it back through the out parameter. It has no return
            // value and no error output of its own, so an empty or wrong URL surfaces only when
            // the client is first called.
            string strErrInfo = "";
            bool IsBELRALIN = false;
            // The flag is true when no image server is configured or the configured one matches
            // any of the three listed hosts. GetImageServerUrl receives it before the service is
            // built, so the URL read on the next lines is whatever that call leaves in
            // ImageServerIP.
            if (m_UserInfo.ImageServerIP.Trim() == "" || m_UserInfo.ImageServerIP.Contains("203.0.113.10") || m_UserInfo.ImageServerIP.Contains("images1.example") || m_UserInfo.ImageServerIP.Contains("images2.example"))
                IsBELRALIN = true;
            GetImageServerUrl(IsBELRALIN, out strErrInfo);
            // The service URL must be set from ImageServerIP after GetImageServerUrl has run.
            // Reading it earlier would miss any value that call writes. Its error text is not
            // checked here.
            tempManageService = new AptitudeAttachManageService.AptitudeAttachManageService();
            tempManageService.Url = m_UserInfo.ImageServerIP;
            // For this generated web service client, Timeout is measured in milliseconds.
            tempManageService.Timeout = Common.Services.CommonValues.WEBSERVICE_TIMEOUT;//默认超时时间为100秒，改为30分钟
            // A proxy is used only when ProxyUrl is non-empty. Credentials are attached only when
            // a proxy user name is also given. The true argument bypasses the proxy for local
            // addresses.
            if (m_UserInfo.ProxyUrl != "")
            {
                tempManageService.Proxy = new System.Net.WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    tempManageService.Proxy.Credentials = new System.Net.NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
        }

        /// <summary>
        /// 更新附件上传状态
        /// </summary> 
        /// <returns></returns>
        public bool UpdateAptitudeAttachStatus(string strAptitudeNum, string strGuid, out string strErrMsg)
        {
            // Marks one file as uploaded on this application's link row and on its base row inside
            // one transaction. It returns true after Commit, or false with ex.Message after a
            // rollback.
            strErrMsg = "";
            BelralinCommand dbCmd = null;
            BelralinTransaction dbCst = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                dbCst = m_UserInfo.BeginTransaction();
                dbCmd = m_UserInfo.CreateCommand();
                dbCmd.Transaction = dbCst;

                //修改附件当前状态
                dbCmd.CommandText = string.Format("update tbAptitudeAttachFile  set IsUpload=1,UploadDate='{0}' where AptitudeNum=@AptitudeNum and Guid=@Guid", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum));
                dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", strGuid));
                // A pair that matches no link row updates nothing, and the base-row update still
                // runs and commits.
                dbCmd.ExecuteNonQuery();
                dbCmd.Parameters.Clear();

                // DateTime.Now is read again here, so the two rows can differ by a second at a
                // boundary.
                dbCmd.CommandText = string.Format("update tbAttachFile  set IsUpload=1,UploadDate='{0}' where Guid=@Guid", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                dbCmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", strGuid));
                dbCmd.ExecuteNonQuery();
                dbCmd.Parameters.Clear();

                dbCst.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rolling back here also undoes the link-row update when the base-row update is
                // the one that failed.
                if (dbCst != null) dbCst.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dbCst != null) dbCst.Dispose(); dbCst = null;
                if (dbCmd != null) dbCmd.Dispose(); dbCmd = null;
                m_UserInfo.CloseConnection();
            }
        }

    }
}
