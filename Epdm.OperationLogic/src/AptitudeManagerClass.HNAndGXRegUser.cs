/*
 * Merges downloaded person and registration data into the local tbUserInfo, HN_DeclareRegUser,
 * tbRegThing and HN_DeclareUserImage tables in one transaction, and starts asynchronous
 * SigPicService queries for the current company's registered persons. UpdateHNCorpRegUserInfo runs
 * three passes in a fixed order: persons are matched or created, their registrations are attached,
 * and then signature images are stored. Each later pass finds persons by name and ID card, so it
 * only sees those the earlier passes left in place. The two download methods differ in the service
 * they call and in whether specialties 2 and 12 are included or excluded. They return once the
 * request is sent, and a completion handler chosen by iDeclareType decompresses the reply, passes
 * it to UpdateOutGXCorpRegUserInfo and reports the outcome through the QEIDownLoadDataState sent
 * as user state.
 */
using System;
using System.Data;
using System.IO;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        #region 建设部上传人员信息
        /// <summary>
        /// 建设部上传人员信息
        /// </summary>
        public bool UpdateHNCorpRegUserInfo(DataSet ds, DataSet dsUserSigPic, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinTransaction tran = null;
            BelralinDataAdapter da = null;
            DataTable dtOldData = null;
            DataTable dtNewData = null;
            string strIDType = "";
            string strFields = "";
            string strValues = "";
            // The connection must be open before CreateCommand and BeginTransaction below. If it
            // cannot be opened, the method returns false with the message from InitConnection and
            // touches nothing.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // Every statement in all three passes runs on this one command and transaction.
                // Either the commit at the end applies everything, or the rollback in the catch
                // undoes everything.
                tran = m_UserInfo.BeginTransaction();
                cmd.Transaction = tran;
                da = m_UserInfo.CreateDataAdapter(cmd);
                dtOldData = new DataTable();
                // Loads the existing declare rows once, before any inserts. It is used only to
                // avoid adding a second declare row for a person who already has one. Rows
                // inserted during this call are not added to it, so two input rows with the same
                // name and ID would each insert a declare row.
                da.SelectCommand.CommandText = "select * from HN_DeclareRegUser where DeclareType=1 and IsInHeNan =1";
                m_UserInfo.DataAdapterFill(da, dtOldData);
                // The next free UserNum is the current maximum plus one, or 1 when the table is
                // empty or the maximum is NULL. For example, a maximum of 57 gives 58. The value
                // is read once and then counted up locally after each new person.
                int iUserNum = 1;
                cmd.CommandText = "select Max(UserNum) from tbUserInfo";
                object objRowNum = cmd.ExecuteScalar();
                if (objRowNum != null && objRowNum != DBNull.Value && objRowNum.ToString().Trim() != "")
                    iUserNum = int.Parse(objRowNum.ToString()) + 1;
                foreach (DataRow dr in ds.Tables["HN_DownRegUserInfo"].Rows)
                {
                    strIDType = dr["IDTypeNum"].ToString();
                    // Normalises the type code by parsing and prefixing "00". Both "1" and "01"
                    // become "001", while "10" becomes "0010". A non-numeric value makes int.Parse
                    // throw, which rolls back the whole call.
                    strIDType = "00" + int.Parse(strIDType).ToString();
                    string strOldIDNum = "";
                    string strNewIDNum = "";
                    // Only type "001" gets both ID forms, one taken as given and the other from
                    // ConvertIDCard, chosen by whether the input has 18 characters. For any other
                    // type the old form stays empty and the new form is the trimmed input.
                    if (strIDType == "001")
                    {
                        if (dr["IDCard"].ToString().Trim().Length == 18)
                        {
                            strOldIDNum = ConvertIDCard(dr["IDCard"].ToString().Trim());
                            strNewIDNum = dr["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strOldIDNum = dr["IDCard"].ToString().Trim();
                            strNewIDNum = ConvertIDCard(dr["IDCard"].ToString().Trim());
                        }
                    }
                    else
                    {
                        strNewIDNum = dr["IDCard"].ToString().Trim();
                    }

                    // Matches a person by name plus either ID form. Both the column and the
                    // parameters are upper-cased, so a stored ID with a lower-case letter still
                    // matches.
                    cmd.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (upper(IDCard)=@OldIDCard or upper(IDCard)=@NewIDCard)";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OldIDCard", strOldIDNum.ToString().ToUpper()));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NewIDCard", strNewIDNum.ToString().ToUpper()));
                    object objUserNum = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    if (objUserNum != null && objUserNum != DBNull.Value && objUserNum.ToString().Trim() != "")
                    {
                        // For a person who already exists, the phone is refreshed and the stored
                        // ID is rewritten in the new form, upper-cased. Later passes can then
                        // match on that form.
                        cmd.CommandText = "update tbUserInfo set HPhone=@HPhone,IdCard=@IdCard where UserNum=@UserNum";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@HPhone", dr["HPhone"].ToString()));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IdCard", strNewIDNum.ToString().ToUpper()));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", objUserNum.ToString()));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();

                        // DataTable.Select takes a filter expression rather than parameters, so
                        // single quotes in the name and ID are doubled to keep the string literals
                        // intact.
                        DataRow[] dr_select = dtOldData.Select(string.Format("UserName='{0}' and IDCard='{1}'", dr["UserName"].ToString().Replace("'", "''"), strNewIDNum.ToString().ToUpper().Replace("'", "''")));
                        if (dr_select != null && dr_select.Length > 0)
                            continue;
                        cmd.CommandText = "select DepartNum from tbUserInfo where UserNum=@UserNum";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", objUserNum.ToString()));
                        // The existing person's DepartNum becomes the declare row's DepartID. A
                        // NULL DepartNum comes back as DBNull, whose ToString() is an empty
                        // string.
                        string strDepartID = cmd.ExecuteScalar().ToString();
                        cmd.Parameters.Clear();
                        // A new declare row starts with all five Exist flags at 0 and IsUpload at
                        // 0. The signature pass further down may later set IsExistSigPic.
                        cmd.CommandText = @"insert into HN_DeclareRegUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistSigPic,IsExistIDCardImage,
                                                                           IsExistGraduateImage,IsExistTitleImage,IsExistRegCertImage,IsInHeNan) 
                                             values(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0,0,0,@IsInHeNan)";
                        // The "B" format gives a GUID in braces, for example
                        // {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}, which is used as the row key.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", Guid.NewGuid().ToString("B")));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", objUserNum.ToString()));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", strIDType));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strNewIDNum.ToString().ToUpper()));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareType", 1));
                        // The extra argument 2 is the same one the column loop below passes for
                        // DateTime columns, while 1 is used for byte[] values.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsUpload", 0));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DepartID", strDepartID));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsInHeNan", 1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    else
                    {
                        // Builds an insert for a new person from every column of the source table,
                        // then appends DepartNum fixed at -1 and the locally assigned UserNum.
                        string sql = "insert into tbUserInfo({0},DepartNum,UserNum) values({1},-1,@UserNum)";
                        strFields = "";
                        strValues = "";
                        foreach (DataColumn dc in dr.Table.Columns)
                        {
                            // UserNum is skipped in the field list because the template already
                            // appends it. Listing it twice would name the column twice in the
                            // insert.
                            if (string.Compare(dc.ColumnName, "UserNum", true) == 0)
                                continue;
                            // Memo is the only column written as a bracketed quoted identifier.
                            // All other names are used bare and upper-cased.
                            if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                                strFields += ",[" + dc.ColumnName.ToUpper() + "]";
                            else
                                strFields += "," + dc.ColumnName.ToUpper();
                            // Placeholders are "@" plus the upper-cased column name, the same
                            // names the parameter loop below creates, which is what ties values to
                            // fields.
                            strValues += ",@" + dc.ColumnName.ToUpper();
                        }
                        // Drops the leading comma. For example, columns UserName, IDCard and Memo
                        // give "USERNAME,IDCARD,[MEMO]" and "@USERNAME,@IDCARD,@MEMO". If UserNum
                        // were the only column, Substring(1) on an empty string would throw and
                        // roll back the call.
                        strFields = strFields.Substring(1);
                        strValues = strValues.Substring(1);
                        sql = string.Format(sql, strFields, strValues);
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();

                        // Columns in this list are passed through GetEIDicNum instead of being
                        // copied as they are. The test is a substring search in this comma-joined
                        // text, not a whole-name match, so any upper-cased column name found
                        // inside it takes this path.
                        string strEI = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                        foreach (DataColumn dc in dr.Table.Columns)
                        {
                            // byte[] columns are tagged 1 and DateTime columns 2. Every other
                            // column gets the default overload.
                            if (dc.DataType == typeof(byte[]))
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));
                            }
                            else if (dc.DataType == typeof(DateTime))
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                            }
                            else
                            {
                                if (dc.ColumnName.ToUpper() == "USERNUM")
                                {
                                    // A UserNum column in the source, if it is neither byte[] nor
                                    // DateTime, is bound to the locally assigned number rather
                                    // than to the incoming value.
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), iUserNum));
                                }
                                else if (strEI.Contains(dc.ColumnName.ToUpper()))
                                {
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), GetEIDicNum(dr[dc.ColumnName].ToString())));
                                }
                                else
                                {
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName]));
                                }
                            }
                        }
                        // @USERNUM is added a second time here, in addition to the copy added
                        // inside the loop whenever the source table has a UserNum column. How the
                        // provider treats the duplicate depends on BelralinCommand, so keep both or
                        // neither only after checking that class.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", iUserNum));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // The counter moves on only after the insert has succeeded. If the current
                        // number is 58, the person is stored as 58, the counter becomes 59, and
                        // the declare insert below uses iUserNum - 1, which is 58.
                        iUserNum++;

                        DataRow[] dr_select = dtOldData.Select(string.Format("UserName='{0}' and IDCard='{1}'", dr["UserName"].ToString().Replace("'", "''"), strNewIDNum.ToString().ToUpper().Replace("'", "''")));
                        if (dr_select != null && dr_select.Length > 0)
                            continue;
                        cmd.CommandText = @"insert into HN_DeclareRegUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistSigPic,
                                                                           IsExistIDCardImage,IsExistGraduateImage,IsExistTitleImage,IsExistRegCertImage,IsInHeNan) 
                                             values(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0,0,0,@IsInHeNan)";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", Guid.NewGuid().ToString("B")));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", iUserNum - 1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", strIDType));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strNewIDNum.ToString().ToUpper()));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareType", 1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsUpload", 0));
                        // -1 mirrors the DepartNum the person was just inserted with.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DepartID", -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsInHeNan", 1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                }

                //人员注册信息
                foreach (DataRow dr in ds.Tables["HN_DownRegUserDetail"].Rows)
                {
                    string strOldIDNum = "";
                    string strNewIDNum = "";
                    string strUserNum = "";
                    string strRegEngineerTypeNum = "";
                    // Unlike the person pass, both ID forms are computed here whatever the ID
                    // type, based only on whether the trimmed value has 18 characters.
                    if (dr["PersonIDCard"].ToString().Trim().Length == 18)
                    {
                        strOldIDNum = ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                        strNewIDNum = dr["PersonIDCard"].ToString().Trim();
                    }
                    else
                    {
                        strOldIDNum = dr["PersonIDCard"].ToString().Trim();
                        strNewIDNum = ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                    }

                    cmd.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (upper(IDCard)=@OldIDCard or upper(IDCard)=@NewIDCard)";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OldIDCard", strOldIDNum.ToString().ToUpper()));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NewIDCard", strNewIDNum.ToString().ToUpper()));
                    object objUserNum = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    if (objUserNum != null && objUserNum != DBNull.Value && objUserNum.ToString().Trim() != "")
                    {
                        strUserNum = objUserNum.ToString();
                    }
                    else
                        continue;
                    // Maps the detail's specialty to a registration engineer type. ExecuteScalar
                    // returns the first column of the first row, so if several types share a
                    // specialty, only one is used. Rows with no mapping are skipped.
                    cmd.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyTypeNum", dr["SpecialtyTypeNum"]));
                    objUserNum = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    if (objUserNum != null && objUserNum != DBNull.Value)
                        strRegEngineerTypeNum = objUserNum.ToString();
                    else
                        continue;

                    // Upserts on the pair (UserNum, RegEngineerTypeNum). An existing row has its
                    // certificate, seal and dates overwritten, and a missing one is inserted. Both
                    // paths set IsDownRegUser to 1.
                    cmd.CommandText = "Select count(*) from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum));
                    objUserNum = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    if (int.Parse(objUserNum.ToString()) > 0)
                    {
                        cmd.CommandText = @"update tbRegThing set IsDownRegUser=1,RegCertNum=@RegCertNum,RegSealNum=@RegSealNum,GetCertDate=@GetCertDate,AvailabilityDate=@AvailabilityDate where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["CertNum"]));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["StampNum"]));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@GetCertDate", dr["AwardDate"], 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", dr["RegValidDate"], 2));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    else
                    {
                        string sql = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,GetCertDate,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@GetCertDate,@AvailabilityDate,1)";
                        cmd.CommandText = sql;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["CertNum"]));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["StampNum"]));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@GetCertDate", dr["AwardDate"], 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", dr["RegValidDate"], 2));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                }

                // A null signature DataSet skips this pass entirely and leaves the IsExistSigPic
                // flags as the earlier passes set them.
                if (dsUserSigPic != null && dsUserSigPic.Tables[0] != null)
                {
                    // j set to 1 means the default SigPic.jpg from ApplicationPath is stored
                    // instead of the row's own picture. It is reset after each row. The continue
                    // in the no-picture branch is only reached while j is 0, so no reset is needed
                    // there.
                    int j = 0;
                    foreach (DataRow dr in dsUserSigPic.Tables[0].Rows)
                    {
                        string strUserName = dr["PersonName"].ToString();
                        string strIDCard = dr["PersonCard18"].ToString();
                        cmd.Parameters.Clear();
                        // @UserName and @IDCard stay on the command and are reused by the flag
                        // updates, the delete and the count that follow. This is why the
                        // parameters are not cleared between those statements.
                        cmd.CommandText = "Select DeclareID,UserNum,IdTypeNum from HN_DeclareRegUser where UserName=@UserName and upper(IDCard)=@IDCard and DeclareType=1 and IsInHeNan =1";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard.ToString().ToUpper()));
                        dtNewData = new DataTable();
                        // The query text and parameters were just set on cmd, and the fill goes
                        // through da, which was created from that command. Persons without a
                        // matching declare row are skipped.
                        m_UserInfo.DataAdapterFill(da, dtNewData);
                        if (dtNewData.Rows.Count > 0)
                        {
                            // ToString() of DBNull is an empty string, so this test covers a
                            // missing picture. The default picture is used only when the specialty
                            // name occurs inside this fixed literal text of second-grade titles.
                            if (dr["SigPic"].ToString() == "" && "二级注册建筑师二级注册结构工程师注册建造师（二级）项目经理（二级）".Contains(dr["SpecialtyTypeName"].ToString()))
                                j = 1;
                            if (dr["SigPic"] != DBNull.Value || j == 1)
                            {
                                cmd.CommandText = "Update HN_DeclareRegUser set IsExistSigPic=1 where UserName=@UserName and upper(IDCard)=@IDCard and DeclareType=1 and IsInHeNan=1";
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                // With no picture and no default, the flag is cleared and any
                                // stored signature image (ImageType 0) is deleted, so flag and
                                // image table stay consistent.
                                cmd.CommandText = "Update HN_DeclareRegUser set IsExistSigPic=0 where UserName=@UserName and upper(IDCard)=@IDCard and DeclareType=1 and IsInHeNan=1";
                                cmd.ExecuteNonQuery();
                                cmd.CommandText = "delete from HN_DeclareUserImage where UserName=@UserName and upper(IDCard)=@IDCard and ImageType=0";
                                cmd.ExecuteNonQuery();
                                continue;
                            }
                            // Upserts the signature image keyed on name, upper-cased ID and
                            // ImageType 0.
                            cmd.CommandText = "Select count(*) from HN_DeclareUserImage where UserName=@UserName and upper(IDCard)=@IDCard and ImageType=0";
                            object objUserNum = cmd.ExecuteScalar();
                            if (int.Parse(objUserNum.ToString()) > 0)
                            {
                                cmd.CommandText = @"update HN_DeclareUserImage set UserImage=@UserImage where UserName=@UserName and upper(IDCard)=@IDCard and ImageType=0";
                                // The parameters are rebuilt because @UserImage must be added, and
                                // @UserName and @IDCard are added back alongside it.
                                cmd.Parameters.Clear();
                                if (j == 1)
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", GetImageContent(m_UserInfo.ApplicationPath + "\\SigPic.jpg"), 1));
                                else
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", dr["SigPic"], 1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard.ToString().ToUpper()));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                            else
                            {
                                string sql = "insert into HN_DeclareUserImage(ImageID,DeclareID,UserNum,UserName,IdTypeNum,IDCard,ImageType,UserImage,ImgIndex) values(@ImageID,@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@ImageType,@UserImage,@ImgIndex)";
                                cmd.CommandText = sql;
                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", Guid.NewGuid().ToString("B")));
                                // DeclareID, UserNum and IdTypeNum come from the first declare row
                                // found above, linking the image to that declaration.
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", dtNewData.Rows[0]["DeclareID"]));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dtNewData.Rows[0]["UserNum"]));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strUserName));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", dtNewData.Rows[0]["IdTypeNum"]));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard.ToString().ToUpper()));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", "0"));
                                if (j == 1)
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", GetImageContent(m_UserInfo.ApplicationPath + "\\SigPic.jpg"), 1));
                                else
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", dr["SigPic"], 1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", "1"));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                        }
                        j = 0;
                    }
                }

                // Reached only after all three passes have finished without an exception.
                tran.Commit();
                return true;
            }
            catch (Exception err)
            {
                if (tran != null) tran.Rollback();
                // Any failure in any pass, including a missing SigPic.jpg or an unparsable number,
                // ends up here. The caller receives only the exception message.
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                // Runs on both the success and failure paths, including after the return in the
                // try, so the connection is closed after every call that opened it.
                if (cmd != null) cmd.Dispose();
                if (tran != null) tran.Dispose();
                m_UserInfo.CloseConnection();
                tran = null;
                cmd = null;
            }
        }

        /// <summary>
        /// Reads the whole file into a buffer sized to the file's length. A missing file throws
        /// FileNotFoundException, which inside the upload transaction leads to a full rollback.
        /// </summary>
        private byte[] GetImageContent(string strImgFile)
        {
            // Opened read-only with FileMode.Open, so the file must already exist.
            FileStream fsr = new FileStream(strImgFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] bytes = new byte[fsr.Length];
            fsr.Read(bytes, 0, bytes.Length);
            fsr.Close();
            fsr.Dispose();
            fsr = null;
            return bytes;
        }

        #endregion

        #region 下载跨省建设企业人员注册信息
        /// <summary>
        /// 下载跨省建设企业人员注册信息
        /// </summary>
        public bool DownLoadOutGXCorpRegUserInfo(QEIDownLoadDataState tempQEIDownLoadDataState, int iDeclareType, out string strErrMsg)
        {
            // Only one request is made, with page index 0, page count 1000 and both bounds at 0.
            // Any further paging would be the service's concern.
            strErrMsg = "";
            Epdm.OperationLogic.SigPicService.SigPicService serve =null;
            int intPageIndex = 0;
            int intDownLowNum = 0;
            int intDownHighNum = 0;
            int intPageCount = 1000;
            string strOrderField = "";
            // The filter is a SQL fragment starting with " and ". The company name has its single
            // quotes doubled, and a null CorpName is treated as empty.
            string strWhere = " and corpname='" + (m_UserInfo.CorpName ?? "").Replace("'", "''") + "'";

            try
            {
                // This variant asks only for specialties 2 and 12. The _Center variant asks for
                // all others, so calling both covers every specialty.
                strWhere += " and SpecialtyTypeNum in (2,12)";
                m_UserInfo.GetSigPicService2(out serve);
                // iDeclareType 1 selects the handler that passes no picture set and mode 1. Any
                // other value selects the handler that passes the state's ds and mode 4.
                if(iDeclareType==1)
                    serve.GetFrmSigPicQueryDataSetCompleted += new Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventHandler(tempManageService_GX_GetFrmSigPicQueryDataSetCompleted);
                else
                    serve.GetFrmSigPicQueryDataSetCompleted += new Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventHandler(tempManageService_GX_GetFrmSigPicQueryDataSetCompleted2);
                // Returns as soon as the request is sent. The outcome arrives later in the state
                // object, and a caller can watch IsEnd to know when it is final. The service is
                // disposed by the completion handler, or in the catch if sending fails.
                serve.GetFrmSigPicQueryDataSetAsync(strWhere, strOrderField, intPageCount, intDownLowNum, intDownHighNum, intPageIndex, tempQEIDownLoadDataState);
                return true;
            }
            catch (Exception)
            {
                if (serve != null) serve.Dispose();
                serve = null;
                // The same fixed message is returned whatever exception occurred while getting the
                // service or sending the request.
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
                
            }
        }

        public bool DownLoadOutGXCorpRegUserInfo_Center(QEIDownLoadDataState tempQEIDownLoadDataState, int iDeclareType, out string strErrMsg)
        {
            strErrMsg = "";
            Epdm.OperationLogic.SigPicService.SigPicService serve =null;
            int intPageIndex = 0;
            int intDownLowNum = 0;
            int intDownHighNum = 0;
            int intPageCount = 1000;
            string strOrderField = "";
            string strWhere = " and corpname='" + (m_UserInfo.CorpName ?? "").Replace("'", "''") + "'";

            try
            {
                strWhere += " and SpecialtyTypeNum not in (2,12)";
                // Same as DownLoadOutGXCorpRegUserInfo, but the service comes from
                // GetSigPicService_Center and the specialty filter is inverted.
                serve = m_UserInfo.GetSigPicService_Center();
                if (iDeclareType == 1)
                    serve.GetFrmSigPicQueryDataSetCompleted += new Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventHandler(tempManageService_GX_GetFrmSigPicQueryDataSetCompleted);
                else
                    serve.GetFrmSigPicQueryDataSetCompleted += new Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventHandler(tempManageService_GX_GetFrmSigPicQueryDataSetCompleted2);
                serve.GetFrmSigPicQueryDataSetAsync(strWhere, strOrderField, intPageCount, intDownLowNum, intDownHighNum, intPageIndex, tempQEIDownLoadDataState);
                return true;
            }
            catch (Exception)
            {
                if (serve != null) serve.Dispose();
                serve = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
                
            }
        }

        private void tempManageService_GX_GetFrmSigPicQueryDataSetCompleted(object sender, Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventArgs e)
        {
            // The service that raised the event is disposed first. The rest of the handler needs
            // only the event arguments.
            Epdm.OperationLogic.SigPicService.SigPicService s = sender as Epdm.OperationLogic.SigPicService.SigPicService;
            s.Dispose();
            s = null;
            // The state object sent with the request. Every branch below sets IsEnd to true, so
            // each completed call is reported once as final.
            QEIDownLoadDataState tempQEIDownLoadDataState = e.UserState as QEIDownLoadDataState;
            if (e.Error != null)
            {
                tempQEIDownLoadDataState.ErrMsg = e.Error.Message;
                tempQEIDownLoadDataState.IsEnd = true;
                tempQEIDownLoadDataState.Result = false;
            }
            else
            {
                // A null result with no error is a failure, and the service's own strErrMsg
                // becomes the message.
                tempQEIDownLoadDataState.Result = e.Result != null;
                if (e.Result == null)
                {
                    tempQEIDownLoadDataState.ErrMsg = e.strErrMsg;
                    tempQEIDownLoadDataState.IsEnd = true;
                }
                else
                {
                    string strErrMsg = "";
                    DataSet dsFrmUserRegDeclare = m_UserInfo.DecompressDataSet(e.Result, out strErrMsg);
                    // A reply that cannot be decompressed, or whose first table is empty, is
                    // reported as no data rather than passed on for updating.
                    if (dsFrmUserRegDeclare == null || dsFrmUserRegDeclare.Tables[0].Rows.Count <= 0)
                    {
                        tempQEIDownLoadDataState.ErrMsg = "没有数据返回！";
                        tempQEIDownLoadDataState.IsEnd = true;
                        tempQEIDownLoadDataState.Result = false;
                    }
                    else
                    {
                        // Mode 1 with no picture set. Any note returned in strErrMsg is appended
                        // to the success message.
                        bool b = UpdateOutGXCorpRegUserInfo(tempQEIDownLoadDataState.SoftProvinceNum, dsFrmUserRegDeclare, null, 1, out strErrMsg);
                        if (!b)
                        {
                            tempQEIDownLoadDataState.ErrMsg = "更新注册人员信息时报错：" + strErrMsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                            tempQEIDownLoadDataState.Result = false;
                        }
                        else
                        {
                            tempQEIDownLoadDataState.Result = true;
                            tempQEIDownLoadDataState.ErrMsg = "获取注册人员信息成功！" + strErrMsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                        }
                    }
                }
            }
        }
        private void tempManageService_GX_GetFrmSigPicQueryDataSetCompleted2(object sender, Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventArgs e)
        {
            Epdm.OperationLogic.SigPicService.SigPicService s = sender as Epdm.OperationLogic.SigPicService.SigPicService;
            s.Dispose();
            s = null;
            QEIDownLoadDataState tempQEIDownLoadDataState = e.UserState as QEIDownLoadDataState;
            if (e.Error != null)
            {
                tempQEIDownLoadDataState.ErrMsg = e.Error.Message;
                tempQEIDownLoadDataState.IsEnd = true;
                tempQEIDownLoadDataState.Result = false;
            }
            else
            {
                tempQEIDownLoadDataState.Result = e.Result != null;
                if (e.Result == null)
                {
                    tempQEIDownLoadDataState.ErrMsg = e.strErrMsg;
                    tempQEIDownLoadDataState.IsEnd = true;
                }
                else
                {
                    string strErrMsg = "";
                    DataSet dsFrmUserRegDeclare = m_UserInfo.DecompressDataSet(e.Result, out strErrMsg);
                    if (dsFrmUserRegDeclare == null || dsFrmUserRegDeclare.Tables[0].Rows.Count <= 0)
                    {
                        tempQEIDownLoadDataState.ErrMsg = "没有数据返回！";
                        tempQEIDownLoadDataState.IsEnd = true;
                        tempQEIDownLoadDataState.Result = false;
                    }
                    else
                    {
                        // The only difference from the handler above: it forwards the state's ds
                        // as the picture set and uses mode 4.
                        bool b = UpdateOutGXCorpRegUserInfo(tempQEIDownLoadDataState.SoftProvinceNum, dsFrmUserRegDeclare, tempQEIDownLoadDataState.ds, 4, out strErrMsg);
                        if (!b)
                        {
                            tempQEIDownLoadDataState.ErrMsg = "更新注册人员信息时报错：" + strErrMsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                            tempQEIDownLoadDataState.Result = false;
                        }
                        else
                        {
                            tempQEIDownLoadDataState.Result = true;
                            tempQEIDownLoadDataState.ErrMsg = "获取注册人员信息成功！" + strErrMsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
