/*
 * Stores photos in tbReportImageDetail, links them to report rows in tbReportDetail through a
 * shared ReportImageID, maintains the per-owner photo order, and records report uploads in
 * tbReportManage and tbUpFile. Every method opens the m_UserInfo connection, builds one command
 * and reuses it for each statement, and clears its parameters between statements. Every method
 * except GetReportNum runs its statements in one transaction: it commits on success, and on any
 * exception it rolls back, returns false and puts the exception message in strErrMsg. The finally
 * block always disposes the command and transaction and calls CloseConnection, so each public call
 * stands alone and leaves no open connection behind.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 添加报表上传照片
        /// </summary>
        /// <param name="dr">照片信息</param>
        /// <param name="strErrMsg">出错信息</param>
        /// <returns>true：成功　false：失败</returns>
        public bool AppendImageDetail_Single(DataRow dr, out string strErrMsg)
        {
            // The out parameter must be assigned before any return. InitConnection overwrites it
            // with its own message when the connection fails.
            strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            // This check is outside the try, so a failed open returns false at once and the
            // finally block, with its CloseConnection, does not run.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return false;
            // Both IDs start empty. strReportImageID is filled only when an existing row already
            // carries a group ID, and the insert path checks for "" to decide whether to generate
            // a new one.
            string strReportImageDetailID = "";
            string strReportImageID = "";
            try
            {
                comm = m_UserInfo.CreateCommand();
                // The lookups, the insert or update, and the tbReportDetail link all run in this
                // transaction, so they commit together or are all rolled back.
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                string strImgType = dr["ImgType"].ToString();//图片类型
                string sgrUserNum = dr["UserNum"].ToString();//个人组织机构代码或者出资人组织机构代码
                string strImageSignNum = dr["ImageSignNum"].ToString();//企业出资人ID
                //根据“组织机构代码+出资人ID+图片类型(个人、法人)”查询tbReportImageDetail表中的ReportImageID字段
                //tbReportImageDetail表是tbReportDetail的扩展表之一，tbReportImageDetail表保留最新的出资人照片，而tbReportDetail表保留所有报表的出资人照片。
                if (strImgType == "0")
                {
                    // When ImgType is "0", rows are matched on ImageSignNum alone; for any other
                    // type they are matched on UserNum. ExecuteScalar returns the first column of
                    // the first row, so if several rows match, whichever row the database returns
                    // first supplies the group ID.
                    comm.CommandText = "select ReportImageID from tbReportImageDetail where ImageSignNum=@ImageSignNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", strImageSignNum));
                }
                else
                {
                    comm.CommandText = "select ReportImageID from tbReportImageDetail where UserNum=@UserNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", sgrUserNum));
                }
                object obj = comm.ExecuteScalar();
                // The same command object is reused for every statement, so parameters are cleared
                // after each one; otherwise they would be sent again with the next statement.
                comm.Parameters.Clear();
                // A null, DBNull or blank result all mean "no existing group". strReportImageID
                // then stays "" and the insert branch generates a new group ID.
                if (obj != null && obj != System.DBNull.Value && obj.ToString().Trim() != "")
                    strReportImageID = obj.ToString();

                //根据“组织机构代码+出资人ID+图片类型(个人、法人)”查询tbReportImageDetail表中的某出资人的图片
                if (strImgType == "0")
                {
                    // This second lookup finds the specific detail row to overwrite. For types
                    // other than "0" it matches both UserNum and ImageSignNum, which is narrower
                    // than the group lookup above. Example: one UserNum with photos under two
                    // ImageSignNum values shares one ReportImageID, but each has its own
                    // ReportImageDetailID.
                    comm.CommandText = "select ReportImageDetailID from tbReportImageDetail where ImageSignNum=@ImageSignNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", strImageSignNum));
                }
                else
                {
                    comm.CommandText = "select ReportImageDetailID from tbReportImageDetail where UserNum=@UserNum and ImageSignNum=@ImageSignNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", sgrUserNum));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", strImageSignNum));
                }
                obj = comm.ExecuteScalar();
                comm.Parameters.Clear();

                // A found detail row is updated in place. Otherwise a new row is inserted under
                // the existing or a newly generated group ID.
                if (obj != null && obj != System.DBNull.Value && obj.ToString().Trim() != "")//修改
                {
                    // The update replaces Name, image, thumbnail and createdate and increments
                    // ImgVer in SQL (for example 3 becomes 4). It leaves the identity columns and
                    // ReportImageID untouched. Only the insert path writes IDs back into dr.
                    strReportImageDetailID = obj.ToString();
                    //修改个人图片信息
                    comm.CommandText = "update tbReportImageDetail set Name=@Name,createdate=@createdate,img=@img,thumbnail=@thumbnail,ImgVer=ImgVer+1 where ReportImageDetailID=@ReportImageDetailID";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Name", dr["Name"]));
                    // createdate is taken from the local clock of this process, not from the
                    // database server.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@createdate", DateTime.Now, 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@img", dr["img"], 1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@thumbnail", dr["thumbnail"], 1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", strReportImageDetailID));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                }
                else//新增
                {
                    //增加照片信息
                    comm.CommandText = "insert into tbReportImageDetail(ReportImageDetailID,ReportImageID,ImageSignNum,Name,UserNum,UserName,IdCard,IdCardType,img,thumbnail,ImgIndex,createdate,ImgType,ImgVer,UserType) values(@ReportImageDetailID,@ReportImageID,@ImageSignNum,@Name,@UserNum,@UserName,@IdCard,@IdCardType,@img,@thumbnail,@ImgIndex,@createdate,@ImgType,@ImgVer,@UserType)";
                    // IDs use the "B" GUID format, which is a braced string such as
                    // {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}. An existing ReportImageID is reused
                    // so the new photo joins that group; otherwise a fresh GUID starts a group.
                    strReportImageDetailID = System.Guid.NewGuid().ToString("B");
                    if (strReportImageID == "")
                        strReportImageID = System.Guid.NewGuid().ToString("B");
                    // The generated keys are written into the caller's DataRow, so the caller
                    // holds the IDs that were stored. A later UpdateUserCorpImage call needs
                    // ReportImageDetailID from the row.
                    dr["ReportImageDetailID"] = strReportImageDetailID;
                    dr["ReportImageID"] = strReportImageID;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", strReportImageDetailID));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageID", strReportImageID));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", dr["ImageSignNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Name", dr["Name"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IdCard", dr["IdCard"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IdCardType", dr["IdCardType"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@img", dr["img"], 1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@thumbnail", dr["thumbnail"], 1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@createdate", DateTime.Now, 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgType", dr["ImgType"]));
                    // On insert, ImgVer is taken as given from the row. Only the update path
                    // increments it.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgVer", dr["ImgVer"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserType", dr["UserType"]));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                }
                // All tbReportDetail rows for the same ImageSignNum (type "0") or the same UserNum
                // (other types) are pointed at this group ID. This runs on both the insert and the
                // update path, so every report of that owner references the group.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageID", strReportImageID));
                if (strImgType == "0")
                {
                    comm.CommandText = "update tbReportDetail set ReportImageID=@ReportImageID where ImageSignNum=@ImageSignNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", strImageSignNum));
                }
                else
                {
                    comm.CommandText = "update tbReportDetail set ReportImageID=@ReportImageID where UserNum=@UserNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", sgrUserNum));
                }
                // Parameters are not cleared here because the command is disposed in finally and
                // not reused.
                comm.ExecuteNonQuery();
                // Commit is reached only after every statement has succeeded. Any exception before
                // it goes to the catch block, which undoes all of the writes above.
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // trans is still null if CreateCommand or BeginTransaction threw, so there is
                // nothing to roll back in that case.
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                trans = null;
                // CloseConnection runs on every path that got past InitConnection, including the
                // successful return inside try.
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 添加报表上传照片
        /// </summary>
        /// <param name="drs">照片信息集合</param>
        /// <param name="strErrMsg">出错信息</param>
        /// <returns>true：成功　false：失败</returns>
        public bool AppendImageDetail_Multi_Old(DataRow[] drs, out string strErrMsg)
        {
            // A null or empty array returns false with strErrMsg still "", so the caller sees a
            // failure with no message. No connection is opened in that case.
            strErrMsg = "";
            if (drs == null || drs.Length == 0)
                return false;
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            // strInsertSql writes one tbReportDetail row per report with a numeric ID and
            // ReportNum but no image bytes. strInsertSql2 stores the image bytes in
            // tbReportImageDetail, without a ReportImageID. The two are tied together by
            // ReportImageDetailID.
            string strInsertSql = "insert into tbReportDetail(ID,ReportNum,ImageSignNum,Name,UserNum,UserName,IdCard,IdCardType,ImgIndex,createdate,ImgType,ImgVer,UserType,ReportImageDetailID) values(@ID,@ReportNum,@ImageSignNum,@Name,@UserNum,@UserName,@IdCard,@IdCardType,@ImgIndex,@createdate,@ImgType,@ImgVer,@UserType,@ReportImageDetailID)";
            string strInsertSql2 = "insert into tbReportImageDetail(ReportImageDetailID,ImageSignNum,Name,UserNum,UserName,IdCard,IdCardType,img,thumbnail,ImgIndex,createdate,ImgType,ImgVer,UserType) values(@ReportImageDetailID,@ImageSignNum,@Name,@UserNum,@UserName,@IdCard,@IdCardType,@img,@thumbnail,@ImgIndex,@createdate,@ImgType,@ImgVer,@UserType)";

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return false;

            // OrderID holds the next tbReportDetail ID. It is set from max(id) below and increased
            // after each insert.
            int OrderID = -1;
            DataSet ds = null;
            BelralinDataAdapter da = null;


            try
            {
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                // The lookup keys come from drs[0] only, so every row in drs is treated as
                // belonging to the same owner as the first one.
                string strImgType = drs[0]["ImgType"].ToString();//图片类型
                string strImageSignNum = drs[0]["ImageSignNum"].ToString();//企业出资人ID
                string sgrUserNum = drs[0]["UserNum"].ToString();//个人组织机构代码或者出资人组织机构代码

                //根据“组织机构代码+图片类型(个人、法人)+出资人ID”查询tbReportDetail表中的ReportNum字段
                //tbReportDetail表保留所有报表的出资人照片
                if (strImgType == "0")
                {
                    // distinct collects each report of this owner once, even if it already has
                    // several photo rows.
                    comm.CommandText = "select distinct ReportNum from tbReportDetail where ImageSignNum=@ImageSignNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", strImageSignNum));
                }
                else
                {
                    comm.CommandText = "select distinct ReportNum from tbReportDetail where UserNum=@UserNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", sgrUserNum));
                }

                // The ReportNum list is loaded into a DataSet so the loop below can walk it once
                // for each photo.
                da = m_UserInfo.CreateDataAdapter(comm);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(da, ds);
                comm.Parameters.Clear();

                // The next ID is max(id)+1. For example, max 41 gives 42, and an empty table,
                // where max returns DBNull, gives 1. The same command is reused, and its
                // parameters were cleared just before.
                comm.CommandText = "select max(id) from tbReportDetail";
                object objID = comm.ExecuteScalar();

                if (objID == null || objID == System.DBNull.Value)
                    OrderID = 1;
                else
                    OrderID = int.Parse(objID.ToString()) + 1;
                // For each photo, one tbReportImageDetail row is inserted, then one tbReportDetail
                // row for each ReportNum found. Example: 2 photos and 3 reports give 2 + 6
                // inserts, with tbReportDetail IDs 42 through 47. With no reports found, only the
                // image rows are inserted.
                for (int n = 0; n < drs.Length; n++)
                {
                    DataRow dr = drs[n];
                    // The CommandText switches between the two insert statements inside the loop,
                    // and each switch follows a Parameters.Clear so no parameters carry over.
                    comm.CommandText = strInsertSql2; //增加照片信息
                    //增加tbReportImageDetail照片信息。
                    //tbReportImageDetail表是tbReportDetail的扩展表之一，tbReportImageDetail表保留最新的出资人照片，而tbReportDetail表保留所有报表的出资人照片。
                    string strReportImageDetailID = System.Guid.NewGuid().ToString("B");
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", strReportImageDetailID));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", dr["ImageSignNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Name", dr["Name"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IdCard", dr["IdCard"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IdCardType", dr["IdCardType"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@img", dr["img"], 1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@thumbnail", dr["thumbnail"], 1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@createdate", DateTime.Now, 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgType", dr["ImgType"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgVer", dr["ImgVer"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserType", dr["UserType"]));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    string strTemp;
                    //根据上面查询ReportNum报表编号，将照片添加到tbReportDetail表中。
                    foreach (DataRow dr1 in ds.Tables[0].Rows)
                    {
                        strTemp = dr1["ReportNum"].ToString();
                        // dr["ID"] is set only for the report whose ReportNum equals the photo
                        // row's own ReportNum, so the caller's row learns the ID of its own
                        // tbReportDetail row. If no report matches, the ID stays unchanged.
                        if (strTemp == dr["ReportNum"].ToString())
                            dr["ID"] = OrderID;

                        comm.CommandText = strInsertSql;
                        // The insert runs for every ReportNum in the list, not only for the
                        // matching one, so each report receives a copy of the photo's metadata.
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ID", OrderID));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strTemp));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", dr["ImageSignNum"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@Name", dr["Name"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@IdCard", dr["IdCard"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@IdCardType", dr["IdCardType"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@createdate", DateTime.Now, 2));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgType", dr["ImgType"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgVer", dr["ImgVer"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@UserType", dr["UserType"]));
                        comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", strReportImageDetailID));
                        comm.ExecuteNonQuery();
                        comm.Parameters.Clear();
                        // OrderID advances after every tbReportDetail insert, so IDs stay distinct
                        // within this call across all photos and reports.
                        OrderID++;
                    }
                }

                // All image and detail inserts for the whole batch commit together. An exception
                // on any photo undoes the entire batch.
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 添加报表上传照片
        /// </summary>
        /// <param name="drs">照片信息集合</param>
        /// <param name="strErrMsg">出错信息</param>
        /// <returns>true：成功　false：失败</returns>
        public bool AppendImageDetail_Multi(DataRow[] drs, out string strErrMsg)
        {
            // As in the other batch method, a null or empty array fails with an empty message and
            // opens no connection.
            strErrMsg = "";
            if (drs == null || drs.Length == 0)
                return false;
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            string strInsertSql2 = "insert into tbReportImageDetail(ReportImageDetailID,ReportImageID,ImageSignNum,Name,UserNum,UserName,IdCard,IdCardType,img,thumbnail,ImgIndex,createdate,ImgType,ImgVer,UserType) values(@ReportImageDetailID,@ReportImageID,@ImageSignNum,@Name,@UserNum,@UserName,@IdCard,@IdCardType,@img,@thumbnail,@ImgIndex,@createdate,@ImgType,@ImgVer,@UserType)";

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return false;
            // strReportImageID is shared across the loop, so every photo in the batch ends up
            // under one group ID.
            string strReportImageID = "";
            try
            {
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                string strImgType = drs[0]["ImgType"].ToString();//图片类型
                string strImageSignNum = drs[0]["ImageSignNum"].ToString();//企业出资人ID
                // The key values come from the first row only, so all rows in drs must belong to
                // the same owner for the group lookup and the link update to match them.
                string sgrUserNum = drs[0]["UserNum"].ToString();//个人组织机构代码或者出资人组织机构代码

                //根据“组织机构代码+出资人ID+图片类型(个人、法人)”查询tbReportImageDetail表中的ReportImageID字段
                //tbReportImageDetail表是tbReportDetail的扩展表之一，tbReportImageDetail表保留最新的出资人照片，而tbReportDetail表保留所有报表的出资人照片。
                if (strImgType == "0")
                {
                    // This is the same group lookup as in AppendImageDetail_Single. If several
                    // rows match, the first row returned supplies the ID.
                    comm.CommandText = "select ReportImageID from tbReportImageDetail where ImageSignNum=@ImageSignNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", strImageSignNum));
                }
                else
                {
                    comm.CommandText = "select ReportImageID from tbReportImageDetail where UserNum=@UserNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", sgrUserNum));
                }
                object obj = comm.ExecuteScalar();
                comm.Parameters.Clear();
                // A null, DBNull or blank result leaves the ID empty, and a new one is created on
                // the first loop pass.
                if (obj != null && obj != System.DBNull.Value && obj.ToString().Trim() != "")
                    strReportImageID = obj.ToString();


                // Each photo is always inserted as a new row. There is no update path here, unlike
                // AppendImageDetail_Single, so existing photos of the owner remain and the new
                // ones are added.
                for (int n = 0; n < drs.Length; n++)
                {
                    DataRow dr = drs[n];
                    comm.CommandText = strInsertSql2; //增加照片信息
                    //增加tbReportImageDetail照片信息。
                    //tbReportImageDetail表是tbReportDetail的扩展表之一，tbReportImageDetail表保留最新的出资人照片，而tbReportDetail表保留所有报表的出资人照片。
                    string strReportImageDetailID = System.Guid.NewGuid().ToString("B");
                    // The group ID is generated at most once, on the first pass when it is still
                    // empty, and later passes reuse it. Example: 3 photos with no existing group
                    // give one new group GUID and three distinct detail GUIDs.
                    if (strReportImageID == "")
                        strReportImageID = System.Guid.NewGuid().ToString("B");
                    // The keys are written back into each caller row before the insert, matching
                    // what is stored.
                    dr["ReportImageDetailID"] = strReportImageDetailID;
                    dr["ReportImageID"] = strReportImageID;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", strReportImageDetailID));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageID", strReportImageID));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", dr["ImageSignNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Name", dr["Name"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IdCard", dr["IdCard"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IdCardType", dr["IdCardType"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@img", dr["img"], 1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@thumbnail", dr["thumbnail"], 1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@createdate", DateTime.Now, 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgType", dr["ImgType"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgVer", dr["ImgVer"]));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserType", dr["UserType"]));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                }
                //更新tbReportDetail表中的ReportImageID字段
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageID", strReportImageID));
                if (strImgType == "0")
                {
                    comm.CommandText = "update tbReportDetail set ReportImageID=@ReportImageID where ImageSignNum=@ImageSignNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", strImageSignNum));
                }
                else
                {
                    comm.CommandText = "update tbReportDetail set ReportImageID=@ReportImageID where UserNum=@UserNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", sgrUserNum));
                }
                // For type "0", every tbReportDetail row with this ImageSignNum now points at the
                // group; for other types, every row with this UserNum does.
                comm.ExecuteNonQuery();
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 增加报告数据
        /// </summary>
        /// <param name="strAptitudeKindNum">业务类型</param>
        /// <param name="strReportNum">报表ID</param>
        /// <param name="strFileName">图片文件名</param>
        /// <param name="strImageName">图片文字名称</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true：成功　false：失败</returns>
        public bool InsertReportManage(string strAptitudeKindNum, string strReportNum, string strFileName, string strImageName, out string strErrMsg)
        {
            // The method first sets tbUpFile.IsExistImage from whether the report has linked
            // photos. Only when photos exist does it go on to insert or refresh the tbReportManage
            // row.
            strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;
            // This is the insert form. It is replaced by an update statement further down when a
            // tbReportManage row with this id already exists.
            string strInsertSql = "insert into tbReportManage(ID,Name,ReportType,ReportType2,CorpName,FullCorpCode,CorpCode,createdate,ip,filename,mark,FileVer) values(@ID,@Name,@ReportType,@ReportType2,@CorpName,@FullCorpCode,@CorpCode,@createdate,@ip,@filename,@mark,@FileVer)";
            bool IsInsert = false;
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;

                #region 修改tbUpFile上传数据表中的图片列表情况标志
                //根据报表条形码获得资质业务编号AptitudeNum
                if (strAptitudeKindNum != "004")
                    comm.CommandText = "select AptitudeNum from tbAptitudeBasicInfo where Row_GUID=@ReportNum";
                else
                    comm.CommandText = "select AptitudeNum from YTH_AptitudeBasicInfo where Row_GUID=@ReportNum";
                // ReportNum is matched against Row_GUID in the basic-info table, which is the YTH_
                // table when the kind is "004", to get AptitudeNum. If no row matches,
                // ExecuteScalar returns null and ToString throws, which rolls back and returns
                // false.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strReportNum));
                string strAptitudeNum = comm.ExecuteScalar().ToString();
                // Parameters are not cleared between these two queries, so the same @ReportNum
                // parameter is reused. This query counts the report's tbReportDetail rows that
                // already carry a ReportImageID, as set by the Append methods.
                comm.CommandText = "select count(*) from tbReportDetail where ReportNum=@ReportNum and ReportImageID is not null";
                object obj = comm.ExecuteScalar();
                comm.Parameters.Clear();
                //根据资质业务tbAptitudeBasicInfo.AptitudeNum下是否出资（控股）人员添加照片修改IsExistImage
                //IsExistImage为1表示出资（控股）人员添加照片。
                //IsExistImage为0表示未添加照片。
                if (!(int.Parse(obj.ToString()) > 0))
                {
                    //没有上传照片
                    comm.CommandText = "update tbUpFile set IsExistImage=0 where UpFileNum=@UpFileNum";
                    // A count of zero sets IsExistImage=0, commits and returns true at once;
                    // tbReportManage is not touched in that case.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strAptitudeNum));
                    comm.ExecuteNonQuery();
                    trans.Commit();
                    return true;
                }
                else
                {
                    // A count above zero sets IsExistImage=1 and continues to the tbReportManage
                    // step.
                    comm.CommandText = "update tbUpFile set IsExistImage=1 where UpFileNum=@UpFileNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strAptitudeNum));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                }
                #endregion

                //根据报表条形码获得接收这个报表业务的信息
                comm.CommandText = "select count(*) from tbReportManage where id=@ReportNum";
                // An existing tbReportManage row is looked up by id = ReportNum to choose between
                // insert and update.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strReportNum));
                obj = comm.ExecuteScalar();
                // A count of 0 selects insert. Any positive count selects update.
                if (!(int.Parse(obj.ToString()) > 0))
                    IsInsert = true;
                else
                    IsInsert = false;
                // In update mode only the upload time and FileVer change: createdate is written
                // into the SQL text as yyyy-MM-dd HH:mm:ss and FileVer increases by one. Name,
                // filename and mark keep their stored values.
                if (!IsInsert)
                    //修改报表上传时间
                    strInsertSql = string.Format("update tbReportManage set createdate='{0}',FileVer=FileVer+1 where id=@ID",
                                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                //级联查询该报表的贸易类型、贸易范围、级别、资质类型
                if (strAptitudeKindNum != "004")
                    comm.CommandText = "select C.TradeTypeName,D.TradeBoundName,E.TitleLevelName,F.ATypeName " +
                        "from tbAptitude A inner join tbAptitudeBasicInfo B on A.AptitudeNum=B.AptitudeNum " +
                        "left join tbTradeTypeDic C on A.Trade=C.TradeTypeNum " +
                        "left join tbTradeTypeBoundDic D on A.Trade=D.TradeTypeNum and A.TradeBoundNum=D.TradeBoundNum " +
                        "left join tbCertTitleLevelDic E on A.AppLevel=E.TitleLevel " +
                        "left join tbAptitudeType F on A.ATypeNum=F.ATypeNum " +
                        "where B.Row_GUID=@ReportNum";
                else
                    comm.CommandText = "select C.TradeTypeName,'' as TradeBoundName,E.ApplyLevelName as TitleLevelName,F.ATypeName " +
                        "from YTH_Aptitude A inner join YTH_AptitudeBasicInfo B on A.AptitudeNum=B.AptitudeNum " +
                        "left join YTH_TradeTypeDic C on A.TradeTypeNum=C.TradeTypeNum " +
                        "left join YTH_ApplyLevelDic E on A.ApplyLevelNum=E.ApplyLevelNum " +
                        "left join YTH_ApplyTypeDic F on A.ATypeNum=F.ATypeNum " +
                        "where B.Row_GUID=@ReportNum";
                // The joined names are read into a DataSet so they can be folded into the mark
                // text. The left joins keep the row even when a dictionary entry is missing, and a
                // missing entry gives an empty field.
                ds = new DataSet();
                da = m_UserInfo.CreateDataAdapter(comm);
                m_UserInfo.DataAdapterFill(da, ds);
                comm.Parameters.Clear();

                // Each result row adds "TradeType|TradeBound|TitleLevel|AType;". Example: one row
                // A,B,C,D gives "A|B|C|D", and two rows give "A|B|C|D;E|F|G|H". For "004",
                // TradeBoundName is always empty, giving "A||C|D".
                string strMark = "";//备注
                //只有一行，不过还是遍历一下，这样即使有多条数据也没有关系。
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    strMark = strMark + dr["TradeTypeName"].ToString() + "|"
                        + dr["TradeBoundName"].ToString() + "|"
                        + dr["TitleLevelName"].ToString() + "|"
                        + dr["ATypeName"].ToString() + ";";
                }
                // The guard skips Substring when no rows came back, because Length-1 on an empty
                // string would throw. Otherwise it drops the trailing ";".
                if (strMark != "")
                    strMark = strMark.Substring(0, strMark.Length - 1);

                // The same command runs either the insert or the update built above. The update
                // only needs @ID, so the other parameters are added only for insert.
                comm.CommandText = strInsertSql; //增加报表文件数据图片
                if (IsInsert)
                {
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ID", strReportNum));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Name", strImageName));
                    // A new tbReportManage row always starts with ReportType 1 and FileVer 1.
                    // Later calls for the same id take the update path and increment FileVer.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportType", 1));//1=首次申请
                    // The kind code is parsed as an integer, so "004" is stored as 4. A
                    // non-numeric code throws and the whole call is rolled back, including the
                    // IsExistImage change.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportType2", int.Parse(strAptitudeKindNum)));//业务类型
                    // The company name and codes come from the logged-in m_UserInfo, not from the
                    // report row.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", m_UserInfo.CorpName));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@FullCorpCode", m_UserInfo.FullCorpCode));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", m_UserInfo.CorpCode));//企业组织机构代码
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@createdate", DateTime.Now, 2));
                    // ip is stored as a database null.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ip", System.DBNull.Value));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@filename", strFileName));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@mark", strMark));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@FileVer", 1));
                }
                else
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ID", strReportNum));
                // One ExecuteNonQuery performs either the insert or the update, and the commit
                // then also keeps the IsExistImage=1 change made earlier.
                comm.ExecuteNonQuery();
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 修改图片名字
        /// </summary>
        /// <param name="strReportImageDetailID">图片ID</param>
        /// <param name="strImageName">图片名字</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true:成功  false:失败</returns>
        public bool UpdateImageName(string strReportImageDetailID, string strImageName, out string strErrMsg)
        {
            // Unlike the Append methods, InitConnection is called inside the try here, so a failed
            // open still reaches the finally block and its CloseConnection call.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            string strSql = "update tbReportImageDetail set Name=@Name where ReportImageDetailID=@ReportImageDetailID";
            try
            {
                if (m_UserInfo.InitConnection(out strErrMsg) == false)
                    return false;
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                comm.CommandText = strSql;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@Name", strImageName));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", strReportImageDetailID));
                // The number of affected rows is not checked, so an unknown ReportImageDetailID
                // still returns true with no change.
                comm.ExecuteNonQuery();

                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Here the command is disposed before the transaction, the reverse of the order
                // used by the Append methods.
                if (comm != null)
                    comm.Dispose();
                if (trans != null)
                    trans.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 删除个人图片
        /// </summary>
        /// <param name="strReportImageDetailID">报表的详细图片ID</param>
        /// <param name="strUserNum">组织机构代码</param>
        /// <param name="strImageSignNum">企业出资人ID</param>
        /// <param name="strCurImgIndex">当前序号</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true:成功  false:失败</returns>
        public bool DeleteUserImage(string strReportImageDetailID, string strUserNum, string strImageSignNum, string strCurImgIndex, out string strErrMsg)
        {
            // The method deletes one photo by ID, then closes the gap in ImgIndex for the same
            // owner. Both steps commit together.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            string strSql = "delete from tbReportImageDetail where ReportImageDetailID=@ReportImageDetailID";

            try
            {
                if (m_UserInfo.InitConnection(out strErrMsg) == false)
                    return false;
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                comm.CommandText = strSql;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", strReportImageDetailID));
                // The row is removed first, so the renumbering below only touches the remaining
                // photos.
                comm.ExecuteNonQuery();
                comm.Parameters.Clear();

                //修改照片序号
                comm.CommandText = "update tbReportImageDetail set ImgIndex=ImgIndex-1 where UserNum=@UserNum and ImageSignNum=@ImageSignNum and ImgIndex>@ImgIndex";
                // Later photos of the same UserNum and ImageSignNum shift down by one to keep the
                // order contiguous. Example: indexes 1,2,3,4 with 2 deleted leave 1,3,4, which
                // become 1,2,3. The index arrives as a string and the database does the
                // comparison.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", strImageSignNum));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", strCurImgIndex));
                comm.ExecuteNonQuery();
                // If either statement throws, the rollback restores the deleted row and the old
                // indexes together.
                trans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (comm != null)
                    comm.Dispose();
                if (trans != null)
                    trans.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 修改某企业某出资人图片
        /// </summary>
        /// <param name="dr">图片详细信息</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns> true:成功  false:失败</returns>
        public bool UpdateUserCorpImage(DataRow dr, out string strErrMsg)
        {
            // The photo is located only by dr["ReportImageDetailID"], so the row must already
            // carry a stored ID, such as one written back by the Append methods.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            try
            {
                if (m_UserInfo.InitConnection(out strErrMsg) == false)
                    return false;

                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                // This is the same column update as the in-place branch of
                // AppendImageDetail_Single. ImgVer is incremented in SQL, and the group link and
                // ImgIndex are untouched.
                comm.CommandText = "update tbReportImageDetail set Name=@Name,createdate=@createdate,img=@img,thumbnail=@thumbnail,ImgVer=ImgVer+1 where ReportImageDetailID=@ReportImageDetailID";

                comm.Parameters.Add(m_UserInfo.CreateParamter("@Name", dr["Name"]));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@createdate", DateTime.Now, 2));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@img", dr["img"], 1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@thumbnail", dr["thumbnail"], 1));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", dr["ReportImageDetailID"]));
                // A missing or unknown ID updates nothing and still returns true.
                comm.ExecuteNonQuery();
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (comm != null)
                    comm.Dispose();
                if (trans != null)
                    trans.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 删除某企业图片
        /// </summary>
        /// <param name="strReportImageDetailID">报表的详细图片ID</param>
        /// <param name="strImageSignNum">企业出资人ID</param>
        /// <param name="strCurImgIndex">当前序号</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true:成功  false:失败</returns>
        public bool DeleteCorpImage(string strReportImageDetailID, string strImageSignNum, string strCurImgIndex, out string strErrMsg)
        {
            // This is the company-photo counterpart of DeleteUserImage: it deletes by ID, then
            // renumbers the later photos.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            string strSql = "delete from tbReportImageDetail where ReportImageDetailID=@ReportImageDetailID";

            try
            {
                if (m_UserInfo.InitConnection(out strErrMsg) == false)
                    return false;
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                comm.CommandText = strSql;
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", strReportImageDetailID));
                comm.ExecuteNonQuery();
                comm.Parameters.Clear();

                //修改照片序号
                comm.CommandText = "update tbReportImageDetail set ImgIndex=ImgIndex-1 where ImageSignNum=@ImageSignNum and ImgIndex>@ImgIndex";
                // The renumbering is scoped by ImageSignNum alone, unlike DeleteUserImage, which
                // also matches UserNum. Every photo under this ImageSignNum with a higher index
                // moves down by one.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ImageSignNum", strImageSignNum));
                comm.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", strCurImgIndex));
                comm.ExecuteNonQuery();
                // The delete and the renumbering commit as one unit. A failure in either undoes
                // both.
                trans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (comm != null)
                    comm.Dispose();
                if (trans != null)
                    trans.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 获取报表的条形码
        /// </summary>
        /// <param name="strReportNum">报表条形码</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool GetReportNum(string strAptitudeKindNum, string strUpFileNum, out string strReportNum, out string strATypeNum, out string strATypeName, out string strErrMsg)
        {
            // All out parameters start as "", so a caller that ignores the false return reads
            // empty strings, not stale values.
            strErrMsg = "";
            strReportNum = "";
            strATypeNum = "";
            strATypeName = "";
            // No transaction is used here, so the backfill update below is not wrapped with the
            // read in one transaction.
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            string strBarCode = "";
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // When the kind is "004", the query reads from the YTH_ tables; otherwise it reads
                // from the tb tables. The type name comes through a left join, so a missing type
                // entry gives an empty name.
                if (strAptitudeKindNum != "004")
                    comm.CommandText = "select A.Row_GUID as ReportNum,B.ATypeNum,A.BarCode,C.ATypeName from tbAptitudeBasicInfo A inner join tbAptitude B on A.AptitudeNum=B.AptitudeNum left join tbAptitudeType C on B.ATypeNum=C.ATypeNum where A.AptitudeNum=@AptitudeNum";
                else
                    comm.CommandText = "select A.Row_GUID as ReportNum,B.ATypeNum,A.BarCode,C.ATypeName from YTH_AptitudeBasicInfo A inner join YTH_Aptitude B on A.AptitudeNum=B.AptitudeNum left join YTH_ApplyTypeDic C on B.ATypeNum=C.ATypeNum where A.AptitudeNum=@AptitudeNum";
                comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strUpFileNum));
                DataSet ds = new DataSet();
                da = m_UserInfo.CreateDataAdapter(comm);
                m_UserInfo.DataAdapterFill(da, ds);
                comm.Parameters.Clear();
                // Only the first result row is read. With no matching AptitudeNum, Rows[0] throws
                // and the method returns false with that message.
                strReportNum = ds.Tables[0].Rows[0]["ReportNum"].ToString();
                strBarCode = ds.Tables[0].Rows[0]["BarCode"].ToString();
                // ATypeNum is parsed as an integer and converted back, which drops leading zeros,
                // so "03" becomes "3". An empty or non-numeric value throws and returns false.
                strATypeNum = int.Parse(ds.Tables[0].Rows[0]["ATypeNum"].ToString()).ToString();
                strATypeName = ds.Tables[0].Rows[0]["ATypeName"].ToString();
                //为了兼容就报表，如果报表以前没有生成条形码，则改用上传条形码。
                if (strReportNum.Trim() == "")
                {
                    //更新报表编号
                    strReportNum = strBarCode;
                    // When Row_GUID is blank, the BarCode is used as the report number and saved
                    // into Row_GUID. Later calls then read it directly, and InsertReportManage can
                    // find the record by it.
                    if (strAptitudeKindNum != "004")
                        comm.CommandText = "update tbAptitudeBasicInfo set Row_GUID=@ReportNum where AptitudeNum=@AptitudeNum";
                    else
                        comm.CommandText = "update YTH_AptitudeBasicInfo set Row_GUID=@ReportNum where AptitudeNum=@AptitudeNum";
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strReportNum));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strUpFileNum));
                    // The update's result is not checked, and strReportNum already holds the
                    // BarCode whether or not a row was changed.
                    comm.ExecuteNonQuery();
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
                // The data adapter is disposed here along with the command, since this method
                // creates one to fill the result set.
                if (comm != null)
                    comm.Dispose();
                comm = null;
                if (da != null)
                {
                    da.Dispose();
                    da = null;
                }
                m_UserInfo.CloseConnection();
            }
        }
    }
}
