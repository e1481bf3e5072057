/*
 * Stores scanned qualification images for a person or a company. Each DataSet row carries a
 * BinaryFormatter-serialized image, which is decoded through a binder that admits only Bitmap and
 * Metafile, written to strAttachPath under a GUID file name, and registered in both tbAttachFile
 * and tbAptitudeAttachFile. Both methods open the connection through m_UserInfo, run all
 * statements on one reused command inside one transaction, clear parameters after each statement,
 * and release everything in finally. The person method first deletes that person's rows, flags
 * images of 350 KB or more in tbUserAlterCheck instead of registering them, and removes replaced
 * files only after commit.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// 资质构件管理类
    /// </summary>
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 更新人员资质附件
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="strUserNum"></param>
        /// <param name="strUserName"></param>
        /// <param name="strIDCard"></param>
        /// <param name="strAptitudeNum"></param>
        /// <param name="strAttachPath"></param>
        /// <returns></returns>
        public bool UpdateAptitudeUserImage(DataSet ds, string strUserNum, string strUserName, string strIDCard, string strAptitudeNum, string strAttachPath, out string strLeng, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinTransaction trans = null;
            BelralinDataAdapter da = null;
            // The decoding locals are declared outside try so the finally block can dispose an
            // image still held when an exception interrupts a row.
            byte[] b = null;
            MemoryStream mem = null;
            BinaryFormatter Bf = null;
            Image i = null;
            // strLeng gathers one warning per oversize image across all rows; the method still
            // returns true when it is non-empty, so callers must read it separately.
            strLeng = "";
            // A connection failure returns here, before the try block, so the finally cleanup,
            // including CloseConnection, does not run on this path.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                // Every statement below runs on this one command inside this one transaction, so
                // an exception at any row undoes the database changes of all rows. The adapter
                // built from cmd is used only to read the old guids.
                trans = m_UserInfo.BeginTransaction();
                cmd = m_UserInfo.CreateCommand();
                cmd.Transaction = trans;
                da = m_UserInfo.CreateDataAdapter(cmd);
                #region 先处理修改后标记为需要提交
                // Rows marked as altered get a tbUserAlterCheck entry whose Id is their image
                // type. The step is skipped when the table has no IsAlterImage column, and the
                // filter drops rows where IsAlterImage or AlterDate is DBNull.
                if (ds.Tables[0].Columns.Contains("IsAlterImage"))
                {
                    DataRow[] drs = ds.Tables[0].Select("IsAlterImage is not null and AlterDate is not null");
                    string strId = "";
                    if (drs.Length > 0)
                    {
                        for (int i1 = 0; i1 < drs.Length; i1++)
                        {
                            strId = drs[i1]["ImageType"].ToString();
                            // For image types 1 to 3 the count makes the insert happen at most
                            // once per Id, user name and ID card, so resubmitting the same person
                            // adds no duplicate; type 4 and other types get no entry here.
                            if (strId == "1")
                            {
                                cmd.CommandText = "select count(*) from tbUserAlterCheck where id='1' and username=@UserName and idcard=@idCard";
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drs[i1]["UserName"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@idCard", drs[i1]["IdCard"].ToString(), -1));
                                int num = Convert.ToInt32(cmd.ExecuteScalar());
                                // Parameters are cleared after every statement because the same
                                // command is reused; a leftover parameter would stay attached to
                                // the next statement's text.
                                cmd.Parameters.Clear();
                                if (num == 0)
                                {
                                    cmd.CommandText = "insert into tbUserAlterCheck(Id,UserName,idCard) values(1,@UserName,@idCard)";
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drs[i1]["UserName"].ToString(), -1));
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@idCard", drs[i1]["IdCard"].ToString(), -1));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }
                            }
                            if (strId == "2")
                            {
                                cmd.CommandText = "select count(*) from tbUserAlterCheck where id='2' and username=@UserName and idcard=@idCard";
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drs[i1]["UserName"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@idCard", drs[i1]["IdCard"].ToString(), -1));
                                int num = Convert.ToInt32(cmd.ExecuteScalar());
                                cmd.Parameters.Clear();
                                if (num == 0)
                                {
                                    cmd.CommandText = "insert into tbUserAlterCheck(Id,UserName,idCard) values(2,@UserName,@idCard)";
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drs[i1]["UserName"].ToString(), -1));
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@idCard", drs[i1]["IdCard"].ToString(), -1));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }
                            }
                            if (strId == "3")
                            {
                                cmd.CommandText = "select count(*) from tbUserAlterCheck where id='3' and username=@UserName and idcard=@idCard";
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drs[i1]["UserName"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@idCard", drs[i1]["IdCard"].ToString(), -1));
                                int num = Convert.ToInt32(cmd.ExecuteScalar());
                                cmd.Parameters.Clear();
                                if (num == 0)
                                {
                                    cmd.CommandText = "insert into tbUserAlterCheck(Id,UserName,idCard) values(3,@UserName,@idCard)";
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drs[i1]["UserName"].ToString(), -1));
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@idCard", drs[i1]["IdCard"].ToString(), -1));
                                    cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                }
                            }
                        }
                    }
                }
                #endregion
                //先删除用户的照片
                string strSql = "select guid from tbAptitudeAttachFile where IDCard=@IDCard and username=@UserName and AttachTypeID in ('20002','20004','20005','20021') and aptitudenum=@AptitudeNum and guid not in (select guid from tbAptitudeAttachFile where aptitudenum<>@AptitudeNum)";
                // Selects the guids of this person's attachments of the four types under this
                // aptitude number. It leaves out any guid also registered under another aptitude
                // number, so a file still used there is never queued for deletion.
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum, -1));
                // Paths of the files to delete after commit. Any path that the loop below writes
                // again is taken out, so its new content survives; e.g. when guid g is reused,
                // strAttachPath\g is kept.
                List<string> lstOldFiles = new List<string>();
                DataTable dt = new DataTable();
                m_UserInfo.DataAdapterFill(da, dt);
                // Cleared after the fill, before the delete statements add their own copies of the
                // same parameters.
                cmd.Parameters.Clear();
                if (dt != null && dt.Rows.Count > 0)
                {
                    string strFile = "";
                    string strGuid = "";
                    // Each guid becomes a path under strAttachPath; files are named by guid alone,
                    // without extension.
                    foreach (DataRow ddr in dt.Rows)
                    {
                        strGuid = ddr["Guid"].ToString();
                        strFile = Path.Combine(strAttachPath, strGuid);
                        lstOldFiles.Add(strFile);
                    }
                }
                // With the old paths recorded, the rows are removed: from tbAptitudeAttachFile
                // only under this aptitude number, and from tbAttachFile for all of the person's
                // rows of these types.
                cmd.CommandText = "delete from tbAptitudeAttachFile where IDCard=@IDCard and username=@UserName and AttachTypeID in ('20002','20004','20005','20021') and aptitudenum=@AptitudeNum";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum, -1));
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                cmd.CommandText = "delete from tbAttachFile where IDCard=@IDCard and username=@UserName and AttachTypeID in ('20002','20004','20005','20021')";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName, -1));
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                //删除掉旧的记录文件
                cmd.CommandText = "delete from tbUserAlterCheck where IDCard=@IDCard and username=@UserName and IsNeedAdd=1 and aptitudenum=@AptitudeNum";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum, -1));
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                // Each DataSet row is one image: ImageType chooses the kind, ImgIndex is stored as
                // AttachIndex, and UserImage holds the serialized picture.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string sFileName = "";
                    string sDesc = "";
                    string sAttachTypeID = "";
                    // Image type 1 to 4 picks file name, description and AttachTypeID, e.g. type 2
                    // gives 20004 and a name ending in 的毕业证.jpg; any other value leaves all three
                    // as empty strings, and the row is stored with those blanks.
                    if (dr["ImageType"].ToString() == "1")
                    {
                        sFileName = dr["UserName"].ToString() + "的身份证.jpg";
                        sDesc = dr["UserName"].ToString() + "的身份证";
                        sAttachTypeID = "20002";
                    }
                    else
                        if (dr["ImageType"].ToString() == "2")
                        {
                            sFileName = dr["UserName"].ToString() + "的毕业证.jpg";
                            sDesc = dr["UserName"].ToString() + "的毕业证";
                            sAttachTypeID = "20004";
                        }
                        else
                            if (dr["ImageType"].ToString() == "3")
                            {
                                sFileName = dr["UserName"].ToString() + "的职称证.jpg";
                                sDesc = dr["UserName"].ToString() + "的职称证";
                                sAttachTypeID = "20005";
                            }
                            else
                                if (dr["ImageType"].ToString() == "4")
                                {
                                    sFileName = dr["UserName"].ToString() + "的注册证.jpg";
                                    sDesc = dr["UserName"].ToString() + "的注册证";
                                    sAttachTypeID = "20021";
                                }
                    // A fresh guid is used unless a lookup below finds one; oGuid2 is checked
                    // second, so a tbAptitudeAttachFile guid wins when both tables return one.
                    string sGuid = Guid.NewGuid().ToString();
                    object oGuid = null;
                    // oGuid comes from tbAttachFile, and oGuid2 from tbAptitudeAttachFile under
                    // this aptitude number.
                    object oGuid2 = null;

                    // An empty ImgIndex, from null or DBNull, is matched with is null because =
                    // never matches a SQL NULL.
                    if (string.IsNullOrEmpty(dr["ImgIndex"].ToString()))
                    {
                        cmd.CommandText = "select Guid from tbAttachFile where IDCard=@IDCard and AttachTypeID=@AttachTypeID and AttachIndex is null";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                        oGuid = cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                    }else
                    {
                        cmd.CommandText = "select Guid from tbAttachFile where IDCard=@IDCard and AttachTypeID=@AttachTypeID and AttachIndex=@AttachIndex";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"].ToString(), -1));
                        oGuid = cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                    }
                    
                    // The second lookup repeats the first against tbAptitudeAttachFile, narrowed
                    // to this aptitude number.
                    if (string.IsNullOrEmpty(dr["ImgIndex"].ToString()))
                    {
                        cmd.CommandText = "select Guid from tbAptitudeAttachFile where IDCard=@IDCard and AttachTypeID=@AttachTypeID and AttachIndex is null and Aptitudenum=@Aptitudenum";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Aptitudenum", strAptitudeNum, -1));
                        oGuid2 = cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                    }
                    else
                    {
                        cmd.CommandText = "select Guid from tbAptitudeAttachFile where IDCard=@IDCard and AttachTypeID=@AttachTypeID and AttachIndex=@AttachIndex and Aptitudenum=@Aptitudenum";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"].ToString(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Aptitudenum", strAptitudeNum, -1));
                        oGuid2 = cmd.ExecuteScalar();
                        cmd.Parameters.Clear();
                    }
                    // The person's rows were deleted earlier in this transaction, so the lookups
                    // above only find rows stored under another user name for the same ID card, or
                    // rows inserted earlier in this loop. Otherwise both flags stay true and new
                    // rows are inserted.
                    bool IsAdd = true;
                    bool IsAdd2 = true;
                    // A guid counts only when it is neither null, DBNull nor blank after Trim.
                    if (oGuid != null && oGuid != System.DBNull.Value && oGuid.ToString().Trim() != "")
                    {
                        IsAdd = false;
                        sGuid = oGuid.ToString();
                    }
                    if (oGuid2 != null && oGuid2 != System.DBNull.Value && oGuid2.ToString().Trim() != "")
                    {
                        IsAdd2 = false;
                        sGuid = oGuid2.ToString();
                    }
                    // UserImage holds a BinaryFormatter stream; the binder throws for any type
                    // other than Bitmap or Metafile, which lands in the catch below and rolls
                    // every row back.
                    b = (byte[])dr["UserImage"];
                    mem = new MemoryStream(b);
                    Bf = new BinaryFormatter();
                    Bf.Binder = new AptitudeImageBinder();
                    i = Bf.Deserialize(mem) as Image;
                    //保存为文件
                    string strFile = Path.Combine(strAttachPath, sGuid);
                    lstOldFiles.Remove(strFile);
                    // Any existing file under this guid is deleted first, then the decoded image
                    // is written in its place.
                    if (File.Exists(strFile))
                    {
                        File.Delete(strFile);
                    }
                    i.Save(strFile);


                    // The size is read back from the written file, so it reflects the saved image
                    // rather than the serialized bytes in UserImage.
                    FileInfo fi1 = new FileInfo(strFile);
                    long lTotal = fi1.Length;
                    // Integer KB, rounded down. For example, 358,399 bytes gives 349 and passes,
                    // 358,400 bytes gives exactly 350 and is flagged, and 400,000 bytes gives 390.
                    // lTotal keeps the exact byte count for the FileSize column.
                    int iSize = (int)fi1.Length / 1024;
                    string sSize = iSize + " KB";
                    fi1 = null;
                    // Images of 350 KB or more get no row in either attachment table; the file
                    // written above stays on disk.
                    if (iSize >= 350)
                    {
                        // 358400 is 350 × 1024 bytes. If the person already has an attachment of
                        // this type below that size under any aptitude number, the oversize image
                        // is neither flagged nor registered. These checks use the row's UserName
                        // and IdCard columns rather than strUserName and strIDCard.
                        cmd.CommandText = "select count(*) from tbaptitudeattachfile where username=@UserName and idcard=@IDCard and attachtypeid=@AttachTypeID and filesize<358400";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["idcard"].ToString(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                        int sjcount = Convert.ToInt32(cmd.ExecuteScalar());
                        cmd.Parameters.Clear();
                        if (sjcount == 0)
                        {
                            // With no smaller copy on record, a warning naming the file is
                            // appended, and a tbUserAlterCheck row for this type and ImgIndex is
                            // inserted, or its IsNeedAdd is set back to 1. The aptitude number is
                            // stored only on insert.
                            strLeng = strLeng + sFileName + "超过规定限制350KB,请重新替换符合要求的扫描件！";
                            cmd.CommandText = "select count(*) from tbUserAlterCheck where id=@Id and username=@UserName and idcard=@idCard and ImgIndex=@ImgIndex";
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Id", dr["ImageType"].ToString(), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@idCard", dr["IdCard"].ToString(), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"].ToString(), -1));
                            int num = Convert.ToInt32(cmd.ExecuteScalar());
                            cmd.Parameters.Clear();
                            if (num == 0)
                            {
                                cmd.CommandText = "insert into tbUserAlterCheck(Id,UserName,idCard,IsNeedAdd,ImgIndex,RowGuid,AptitudeNum) values(@Id,@UserName,@idCard,@IsNeedAdd,@ImgIndex,@RowGuid,@AptitudeNum)";
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Id", dr["ImageType"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@idCard", dr["IdCard"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsNeedAdd", 1, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"], -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RowGuid", Guid.NewGuid().ToString(), -1));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                            else
                            {
                                cmd.CommandText = "update tbUserAlterCheck set IsNeedAdd=1 where username=@UserName and idcard=@idCard and id=@Id and ImgIndex=@ImgIndex";
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@idCard", dr["IdCard"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Id", dr["ImageType"].ToString(), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"].ToString(), -1));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                        }
                    }
                    else
                    {

                        // Below the limit the image is registered in tbAttachFile with
                        // AttachBigType 2 and the person's number, name and ID card; when a guid
                        // was found, the existing row is updated instead.
                        if (IsAdd)
                        {

                            cmd.CommandText = "insert into tbAttachFile(Guid,FileName,Extension,FileSize,FileSizeShow,CreateTime,Description,AttachTypeID,AttachIndex,AttachBigType,UserNum,UserName,IDCard) values(@Guid,@FileName,@Extension,@FileSize,@FileSizeShow,@CreateTime,@Description,@AttachTypeID,@AttachIndex,@AttachBigType,@UserNum,@UserName,@IDCard)";

                            // When only tbAptitudeAttachFile had a record, its guid is reused for
                            // this new tbAttachFile row, so both rows point to the same file.
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", sGuid, -1));

                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", sFileName, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", lTotal.ToString(), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", sSize, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", sDesc, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"], -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", "2", -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));


                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                        else
                        {
                            // The update is keyed by ID card, type and index, not by the guid that
                            // was found, and rewrites name, size, time and description.
                            cmd.CommandText = "update tbAttachFile  set FileName=@FileName,Extension=@Extension,FileSize=@FileSize,FileSizeShow=@FileSizeShow,CreateTime=@CreateTime,Description=@Description where IDCard=@IDCard and AttachTypeID=@AttachTypeID and AttachIndex=@AttachIndex";

                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", sFileName, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", lTotal, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", sSize, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", sDesc, -1));

                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"].ToString(), -1));


                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }

                        //同时更新资质明细照片表
                        if (IsAdd2)
                        {

                            cmd.CommandText = "insert into tbAptitudeAttachFile(AptitudeNum,Guid,FileName,Extension,FileSize,FileSizeShow,CreateTime,Description,AttachTypeID,AttachIndex,AttachBigType,UserNum,UserName,IDCard) values(@AptitudeNum,@Guid,@FileName,@Extension,@FileSize,@FileSizeShow,@CreateTime,@Description,@AttachTypeID,@AttachIndex,@AttachBigType,@UserNum,@UserName,@IDCard)";

                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum, -1));
                            // When only tbAttachFile had a record, this new row reuses its guid
                            // and file.
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", sGuid, -1));

                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", sFileName, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", lTotal.ToString(), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", sSize, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", sDesc, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"], -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", "2", -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));


                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                        else
                        {
                            // Uses the same keys as the tbAttachFile update, plus AptitudeNum.
                            cmd.CommandText = "update tbAptitudeAttachFile  set FileName=@FileName,Extension=@Extension,FileSize=@FileSize,FileSizeShow=@FileSizeShow,CreateTime=@CreateTime,Description=@Description where AptitudeNum=@AptitudeNum and IDCard=@IDCard and AttachTypeID=@AttachTypeID and AttachIndex=@AttachIndex";

                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", sFileName, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", lTotal, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", sSize, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", sDesc, -1));

                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"].ToString(), -1));

                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }

                        // Releases the decoded image before the next row; the finally block
                        // disposes any image still held.
                        b = null;
                        mem = null;
                        Bf = null;
                        if (i != null)
                            i.Dispose();
                        i = null;
                    }
                }





                // Old files are deleted only after commit, so a rollback leaves them in place.
                trans.Commit();
                foreach (string strOldFile in lstOldFiles)
                {
                    // Each file gets its own try, and a failed deletion is swallowed, so one
                    // locked file neither stops the rest nor turns a committed save into false.
                    try
                    {
                        if (File.Exists(strOldFile))
                        {
                            File.Delete(strOldFile);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                // Rolls back every row; image files already written in the loop stay on disk, and
                // files deleted before writing are not restored.
                if (trans != null)
                    trans.Rollback();
                // Only the exception's message is returned; strLeng keeps any warnings gathered
                // before the failure.
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                // Runs after both returns inside try: it disposes the transaction and command,
                // closes the connection and disposes any remaining image.
                if (trans != null)
                    trans.Dispose();
                trans = null;
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
                b = null;
                mem = null;
                Bf = null;
                if (i != null)
                    i.Dispose();
                i = null;

            }
        }
        /// <summary>
        /// 更新单位相片
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="strAptitudeNum"></param>
        /// <param name="strAttachPath"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateAptitudeCorpImage(DataSet ds, string strAptitudeNum, string strAttachPath, out string strErrMsg)
        {
            // Follows the person method's pattern without prior deletion, size limit or old-file
            // cleanup: each row is inserted or updated in place, and records for types not in ds
            // are left alone.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinTransaction trans = null;
            byte[] b = null;
            MemoryStream mem = null;
            BinaryFormatter Bf = null;
            Image i = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                trans = m_UserInfo.BeginTransaction();
                cmd = m_UserInfo.CreateCommand();
                cmd.Transaction = trans;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // These start empty, so an unknown ImageType yields a blank name, description
                    // and type.
                    string sFileName = "";
                    string sDesc = "";
                    string sAttachTypeID = "";
                    // Image types 1 to 5 pick the document name and AttachTypeID, e.g. type 4
                    // gives 20026 and 企业法定代表人证明文件.jpg.
                    if (dr["ImageType"].ToString() == "1")
                    {
                        sFileName = "企业原资质证书副本.jpg";
                        sDesc = "企业原资质证书副本";
                        sAttachTypeID = "10007";
                    }
                    else
                        if (dr["ImageType"].ToString() == "2")
                        {
                            sFileName = "企业法人营业执照副本.jpg";
                            sDesc = "企业法人营业执照副本";
                            sAttachTypeID = "10002";
                        }
                        else
                            if (dr["ImageType"].ToString() == "3")
                            {
                                sFileName = "办公场所证明材料.jpg";
                                sDesc = "办公场所证明材料";
                                sAttachTypeID = "10004";
                            }
                            else
                                if (dr["ImageType"].ToString() == "4")
                                {
                                    sFileName = "企业法定代表人证明文件.jpg";
                                    sDesc = "企业法定代表人证明文件";
                                    sAttachTypeID = "20026";
                                }
                                else
                                    if (dr["ImageType"].ToString() == "5")
                                    {
                                        sFileName = "企业总工程师证明文件.jpg";
                                        sDesc = "企业总工程师证明文件";
                                        sAttachTypeID = "20027";
                                    }
                    // A fresh guid is used only when neither table has a record for this type and
                    // index.
                    string sGuid = Guid.NewGuid().ToString();
                    //先判断增加还是修改
                    cmd.CommandText = "select Guid from tbAttachFile where AttachTypeID=@AttachTypeID and AttachIndex=@AttachIndex";

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"].ToString(), -1));
                    object oGuid = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();



                    cmd.CommandText = "select Guid from tbAptitudeAttachFile where AttachTypeID=@AttachTypeID and AttachIndex=@AttachIndex and AptitudeNum=@AptitudeNum";

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum, -1));
                    object oGuid2 = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();

                    bool IsAdd = true;
                    bool IsAdd2 = true;
                    if (oGuid != null && oGuid != System.DBNull.Value && oGuid.ToString().Trim() != "")
                    {
                        IsAdd = false;
                        sGuid = oGuid.ToString();
                    }
                    // As in the person method, a guid from tbAptitudeAttachFile takes precedence
                    // over one from tbAttachFile.
                    if (oGuid2 != null && oGuid2 != System.DBNull.Value && oGuid2.ToString().Trim() != "")
                    {
                        IsAdd2 = false;
                        sGuid = oGuid2.ToString();
                    }

                    // CorpImage is decoded through the same restricted binder; a disallowed type
                    // throws and rolls back all rows.
                    b = (byte[])dr["CorpImage"];

                    mem = new MemoryStream(b);
                    Bf = new BinaryFormatter();
                    Bf.Binder = new AptitudeImageBinder();

                    i = Bf.Deserialize(mem) as Image;
                    //保存为文件
                    string strFile = Path.Combine(strAttachPath, sGuid);
                    // A found guid makes the new image overwrite that file; with a new guid a new
                    // file is created and nothing else on disk is removed.
                    if (File.Exists(strFile))
                    {
                        File.Delete(strFile);
                    }
                    i.Save(strFile);


                    FileInfo fi1 = new FileInfo(strFile);
                    long lTotal = fi1.Length;
                    // The size is read back from the written file in integer KB, e.g. 51,200 bytes
                    // shows as 50 KB; no size limit applies to company images.
                    int iSize = (int)fi1.Length / 1024;
                    string sSize = iSize + " KB";
                    fi1 = null;


                    // Company attachments use AttachBigType 1 and carry no person columns.
                    if (IsAdd)
                    {
                        cmd.CommandText = "insert into tbAttachFile(Guid,FileName,Extension,FileSize,FileSizeShow,CreateTime,Description,AttachTypeID,AttachIndex,AttachBigType) values(@Guid,@FileName,@Extension,@FileSize,@FileSizeShow,@CreateTime,@Description,@AttachTypeID,@AttachIndex,@AttachBigType)";
                        // When only tbAptitudeAttachFile had a record, its guid is reused here, so
                        // both tables point to the same file.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", sGuid, -1));

                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", sFileName, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", lTotal.ToString(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", sSize, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", sDesc, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                        // AttachIndex is inserted as the raw column value, while the lookups above
                        // used its string form.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", "1", -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    else
                    {

                        // This update reaches every tbAttachFile row with this type and index.
                        cmd.CommandText = "update tbAttachFile  set FileName=@FileName,Extension=@Extension,FileSize=@FileSize,FileSizeShow=@FileSizeShow,CreateTime=@CreateTime,Description=@Description where AttachTypeID=@AttachTypeID and AttachIndex=@AttachIndex";

                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", sFileName, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", lTotal, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", sSize, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", sDesc, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"].ToString(), -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }

                    //同时更新资质明细照片表
                    if (IsAdd2)
                    {
                        cmd.CommandText = "insert into tbAptitudeAttachFile(AptitudeNum,Guid,FileName,Extension,FileSize,FileSizeShow,CreateTime,Description,AttachTypeID,AttachIndex,AttachBigType) values(@AptitudeNum,@Guid,@FileName,@Extension,@FileSize,@FileSizeShow,@CreateTime,@Description,@AttachTypeID,@AttachIndex,@AttachBigType)";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum, -1));
                        // When only tbAttachFile had a record, this new row reuses its guid and
                        // file.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Guid", sGuid, -1));

                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", sFileName, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", lTotal.ToString(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", sSize, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", sDesc, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachBigType", "1", -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    else
                    {

                        // Same as the tbAttachFile update, restricted to this aptitude number.
                        cmd.CommandText = "update tbAptitudeAttachFile  set FileName=@FileName,Extension=@Extension,FileSize=@FileSize,FileSizeShow=@FileSizeShow,CreateTime=@CreateTime,Description=@Description where AptitudeNum=@AptitudeNum and AttachTypeID=@AttachTypeID and AttachIndex=@AttachIndex";

                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileName", sFileName, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Extension", "JPG", -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSize", lTotal, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileSizeShow", sSize, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateTime", DateTime.Now, 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@Description", sDesc, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachTypeID", sAttachTypeID, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AttachIndex", dr["ImgIndex"].ToString(), -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    // Releases the decoded image before the next row.
                    b = null;
                    mem = null;
                    Bf = null;
                    if (i != null)
                        i.Dispose();
                    i = null;
                }




                // Commits all rows together; any exception before this point rolls back every row.
                trans.Commit();
                return true;
            }
            catch (Exception err)
            {
                // Files saved before the failure stay on disk.
                if (trans != null)
                    trans.Rollback();
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                // Runs after both returns inside try and releases the transaction, command,
                // connection and last image.
                if (trans != null)
                    trans.Dispose();
                trans = null;
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
                b = null;
                mem = null;
                Bf = null;
                if (i != null)
                    i.Dispose();
                i = null;

            }
        }

        /// <summary>
        /// 仅允许图像类型的反序列化绑定
        /// </summary>
        private sealed class AptitudeImageBinder : SerializationBinder
        {
            /// <summary>
            /// Only the type name is compared; assemblyName is ignored, and the System.Drawing
            /// types are returned. Any other type throws a SerializationException whose message is
            /// the type name, so Deserialize in the two update methods fails into their rollback.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Bitmap).FullName)
                    return typeof(Bitmap);
                if (typeName == typeof(Metafile).FullName)
                    return typeof(Metafile);
                throw new SerializationException(typeName);
            }
        }
    }
}
