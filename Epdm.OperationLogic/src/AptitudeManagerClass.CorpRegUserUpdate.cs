/*
 * Imports records for construction-unit registered staff and checks or downloads single staff
 * members through a remote receive service. UpdateCorpRegUserInfo does all of its database work in
 * one transaction. It upserts people into tbUserInfo and adds their ZJ_DeclareRegUser declaration
 * rows, then upserts their registration certificates into tbRegThing, then syncs signature images.
 * The person loop has to run first, because the later loops look people up by name and ID card and
 * must find rows inserted earlier in the same transaction. The other public methods each open and
 * close their own connection or service proxy, and report failure through a false result plus
 * strErrMsg.
 */
using System;
using System.Data;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// 资质管理
    /// </summary>
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 更新公司注册人员，四库一平台上传的
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dsUserSigPic"></param>
        public bool UpdateCorpRegUserInfo(DataSet ds, DataSet dsUserSigPic, out string strErrMsg)
        {
            // Returns true only when every row of all three sections is written and the
            // transaction commits. On any exception it returns false with the exception message
            // and rolls back all writes, including user numbers already assigned. Throws on a
            // missing table, ZJ_DownRegUserInfo or ZJ_DownRegUserDetail, also land in the catch.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            BelralinDataAdapter adapter = null;
            DataTable dtRegUser = null;
            DataTable dtUser = null;
            string strIDTypeNum = "";
            string strCertNum = "";
            string strIDCard = "";
            string strTmpIDCard = "";
            string strIsYZC = "";

            // A failed connection returns here, before the try, so the finally block and its
            // CloseConnection do not run for this case.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                comm = m_UserInfo.CreateCommand();
                // Every command below runs on this one transaction, so a failure partway through
                // rolls back the whole import.
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                adapter = m_UserInfo.CreateDataAdapter(comm);
                dtRegUser = new DataTable();
                // This snapshot of existing declaration rows is read once, before any inserts.
                // Rows this method inserts later are not added to it, so it only reflects what
                // existed when the import began.
                adapter.SelectCommand.CommandText = "select * from ZJ_DeclareRegUser where DeclareType=1 and IsOutZJ is null";
                m_UserInfo.DataAdapterFill(adapter, dtRegUser);

                //先获取下一个用户编号
                int nUserNum = 1;
                // Numbers for new users start above the current maximum and are handed out locally
                // by incrementing. For example, a max of 41 makes the first new user 42 and the
                // next 43. An empty table gives DBNull, so numbering starts at 1.
                comm.CommandText = "select Max(UserNum) from tbUserInfo";
                object obj = comm.ExecuteScalar();
                if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                    nUserNum = int.Parse(obj.ToString()) + 1;

                #region 保存建设单位人员库信息
                // First section: one pass per downloaded person, matching an existing user or
                // creating a new one, then adding a declaration row if the snapshot has none.
                foreach (DataRow rowRegInfo in ds.Tables["ZJ_DownRegUserInfo"].Rows)
                {
                    strIDTypeNum = rowRegInfo["IDTypeNum"].ToString();
                    // Normalises the ID type to a "00" prefix on its integer value, so "1" or "01"
                    // both become "001". A non-numeric value throws and rolls back the whole
                    // import.
                    strIDTypeNum = "00" + int.Parse(strIDTypeNum).ToString();
                    strIsYZC = rowRegInfo["IsYZC"].ToString();
                    //修改15位与18位身份证的问题
                    strTmpIDCard = "";
                    strIDCard = "";
                    // For ID type 001 the lookup uses both the raw card and its ConvertIDCard
                    // form, so a user stored under either form is found. An 18-character input is
                    // stored as-is; any other length is stored in its ConvertIDCard form.
                    if (strIDTypeNum == "001")//身份证
                    {
                        if (rowRegInfo["IDCard"].ToString().Trim().Length == 18)
                        {
                            strTmpIDCard = this.ConvertIDCard(rowRegInfo["IDCard"].ToString().Trim());
                            strIDCard = rowRegInfo["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strTmpIDCard = rowRegInfo["IDCard"].ToString().Trim();
                            strIDCard = this.ConvertIDCard(rowRegInfo["IDCard"].ToString().Trim());
                        }
                    }
                    else
                    {
                        // For other ID types strTmpIDCard stays empty and the card number is used
                        // unchanged.
                        strIDCard = rowRegInfo["IDCard"].ToString().Trim();
                    }
                    // Matches on name plus either ID form. The first UserNum returned decides
                    // whether this person is updated or inserted.
                    comm.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@TmpIDCard or IDCard=@IDCard)";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", rowRegInfo["UserName"], -1));
                    comm.Parameters.Add(this.m_UserInfo.CreateParamter("@TmpIDCard", strTmpIDCard, -1));
                    comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                    obj = comm.ExecuteScalar();
                    comm.Parameters.Clear();
                    // Existing user: refresh phone and ID, then make sure a declaration row
                    // exists.
                    if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                    {
                        //更新人员库信息

                        comm.CommandText = "update tbUserInfo set HPhone=@HPhone,IdCard=@IDCard where UserNum=@UserNum";
                        // Overwriting IdCard here rewrites the stored card to the form chosen
                        // above, so later lookups in this method can match it exactly.
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@HPhone", rowRegInfo["HPhone"].ToString(), -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", obj, -1));
                        comm.ExecuteNonQuery();
                        comm.Parameters.Clear();
                        // EscapeFilterValue doubles quotes so names such as O'Neil do not break
                        // the DataTable filter expression. A match in the start-of-import snapshot
                        // means a declaration row already exists, so nothing more is written for
                        // this person.
                        DataRow[] rowsReg = dtRegUser.Select(string.Format("UserName='{0}' and IDCard='{1}'", EscapeFilterValue(rowRegInfo["UserName"].ToString()), EscapeFilterValue(strIDCard)));
                        if (rowsReg != null && rowsReg.Length > 0)
                        {
                            continue;
                        }
                        else
                        {
                            //获取当前人员所在单位编号
                            comm.CommandText = "select DepartNum from tbUserInfo where UserNum=@UserNum";
                            comm.Parameters.Clear();
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", obj, -1));
                            // The declaration row takes the department of the existing user.
                            // ToString is called on the scalar directly, so a missing row throws
                            // and rolls back.
                            string strDeptNum = comm.ExecuteScalar().ToString();
                            comm.Parameters.Clear();
                            //更新建设单位人员序列库
                            comm.CommandText = "insert into ZJ_DeclareRegUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistSigPic,IsExistIDCardImage,IsExistGraduateImage,IsExistTitleImage,IsExistRegCertImage,IsYZC) values(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0,0,0,@IsYZC)";
                            // The new declaration starts with IsUpload 0, with all five image
                            // flags at 0, and uses a braced GUID string as its ID.
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@DeclareID", System.Guid.NewGuid().ToString("B"), -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", obj.ToString(), -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", rowRegInfo["UserName"], -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IdTypeNum", strIDTypeNum, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@DeclareType", 1, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IsUpload", 0, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@DepartID", strDeptNum, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IsYZC", strIsYZC, -1));
                            comm.ExecuteNonQuery();
                            comm.Parameters.Clear();
                        }
                    }
                    else
                    {
                        //保存到人员库里

                        strCertNum = "insert into tbUserInfo({0},DepartNum,UserNum) values({1},-1,@UserNum)";
                        // New user: the insert is built from the downloaded table's own columns.
                        // DepartNum is fixed at -1 and UserNum is bound separately.
                        string strColNames = "";
                        string strParams = "";
                        // IsYZC and UserNum are left out of the column list; other names are
                        // uppercased and passed through QuoteColumnName. With columns UserName(0),
                        // IDCard(1), IsYZC(2), the text becomes insert into
                        // tbUserInfo(<USERNAME>,<IDCARD>,DepartNum,UserNum)
                        // values(@P0,@P1,-1,@UserNum), where each <...> is QuoteColumnName's
                        // output.
                        foreach (DataColumn colItem in rowRegInfo.Table.Columns)
                        {
                            if (colItem.ColumnName == "IsYZC") continue;
                            if (string.Compare(colItem.ColumnName, "UserNum", true) == 0) continue;

                            strColNames += "," + QuoteColumnName(colItem.ColumnName.ToUpper());
                            strParams += ",@P" + colItem.Ordinal.ToString();
                        }
                        // Substring(1) strips the leading comma. If every column were skipped,
                        // both strings would be empty and Substring(1) would throw.
                        strColNames = strColNames.Substring(1);
                        strParams = strParams.Substring(1);
                        strCertNum = string.Format(strCertNum, strColNames, strParams);
                        comm.CommandText = strCertNum;
                        comm.Parameters.Clear();
                        string strWhere = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                        // Parameters are added for every column by ordinal, including IsYZC and
                        // UserNum. The statement only references the ordinals that went into the
                        // column list.
                        foreach (DataColumn colItem in rowRegInfo.Table.Columns)
                        {
                            string strParamName = "@P" + colItem.Ordinal.ToString();
                            // The third argument to CreateParamter follows the kind codes used
                            // throughout this file: 1 for byte arrays, 2 for dates, -1 for
                            // everything else.
                            if (colItem.DataType == typeof(byte[]))
                            {
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter(strParamName, rowRegInfo[colItem.ColumnName], 1));
                            }
                            else if (colItem.DataType == typeof(DateTime))
                            {
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter(strParamName, rowRegInfo[colItem.ColumnName], 2));
                            }
                            else
                            {
                                // A downloaded UserNum column is bound to the locally assigned
                                // number, never to the downloaded value.
                                if (colItem.ColumnName.ToUpper() == "USERNUM")
                                {
                                    comm.Parameters.Add(this.m_UserInfo.CreateParamter(strParamName, nUserNum, -1));
                                }
                                else if (strWhere.Contains(colItem.ColumnName.ToUpper()))
                                {
                                    // Contains does a substring test on the comma-joined list, so
                                    // a column such as NATIONNUM matches. Its text value is passed
                                    // through GetEIDicNum before binding.
                                    comm.Parameters.Add(this.m_UserInfo.CreateParamter(strParamName, this.GetEIDicNum(rowRegInfo[colItem.ColumnName].ToString()), -1));
                                }
                                else
                                {
                                    comm.Parameters.Add(this.m_UserInfo.CreateParamter(strParamName, rowRegInfo[colItem.ColumnName], -1));
                                }
                            }
                        }
                        // This binds the number used by the UserNum placeholder in the statement.
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@USERNUM", nUserNum, -1));
                        comm.ExecuteNonQuery();
                        comm.Parameters.Clear();
                        // Advances the local counter only after the insert succeeds. nUserNum - 1
                        // is therefore this person's number for the rest of the branch.
                        nUserNum++;

                        //保存到建设单位人员序列库
                        DataRow[] rowsReg = dtRegUser.Select(string.Format("UserName='{0}' and IDCard='{1}'", EscapeFilterValue(rowRegInfo["UserName"].ToString()), EscapeFilterValue(strIDCard)));
                        if (rowsReg != null && rowsReg.Length > 0)
                        {
                            continue;
                        }
                        else
                        {
                            comm.CommandText = "insert into ZJ_DeclareRegUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistSigPic,IsExistIDCardImage,IsExistGraduateImage,IsExistTitleImage,IsExistRegCertImage,IsYZC) values(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0,0,0,@IsYZC)";
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@DeclareID", System.Guid.NewGuid().ToString("B"), -1));
                            // Refers back to the number just given to the inserted user.
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", nUserNum - 1, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", rowRegInfo["UserName"], -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IdTypeNum", strIDTypeNum, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@DeclareType", 1, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IsUpload", 0, -1));
                            // Matches the -1 DepartNum written to tbUserInfo for new users.
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@DepartID", -1, -1));
                            comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IsYZC", strIsYZC, -1));
                            comm.ExecuteNonQuery();
                            comm.Parameters.Clear();
                        }
                    }
                }

                #endregion

                #region 保存专监的注册信息
                // Second section: upserts one registration per detail row. Rows whose person or
                // specialty cannot be resolved are skipped silently and do not fail the import.
                foreach (DataRow rowDet in ds.Tables["ZJ_DownRegUserDetail"].Rows)
                {
                    strIDCard = "";
                    strTmpIDCard = "";
                    string strUserNum = "";//人员编号
                    string strRegNum = "";//注册专业编号
                    // Unlike the person loop, both ID forms are built here regardless of ID type.
                    if (rowDet["PersonIDCard"].ToString().Trim().Length == 18)
                    {
                        strTmpIDCard = this.ConvertIDCard(rowDet["PersonIDCard"].ToString().Trim());
                        strIDCard = rowDet["PersonIDCard"].ToString().Trim();
                    }
                    else
                    {
                        strTmpIDCard = rowDet["PersonIDCard"].ToString().Trim();
                        strIDCard = this.ConvertIDCard(rowDet["PersonIDCard"].ToString().Trim());
                    }
                    comm.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@TmpIDCard or IDCard=@IDCard)";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", rowDet["PersonName"], -1));
                    comm.Parameters.Add(this.m_UserInfo.CreateParamter("@TmpIDCard", strTmpIDCard, -1));
                    comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                    obj = comm.ExecuteScalar();
                    comm.Parameters.Clear();
                    if (obj != null && obj != DBNull.Value && obj.ToString().Trim() != "")
                    {
                        strUserNum = obj.ToString();
                    }
                    else//不存在人员
                    {
                        // A person missing from tbUserInfo, even after the first section, is
                        // skipped.
                        continue;
                    }
                    //获取注册类别编号
                    comm.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                    // Maps the specialty to a registration-engineer type. With no mapping, the row
                    // is skipped.
                    comm.Parameters.Add(this.m_UserInfo.CreateParamter("@SpecialtyTypeNum", rowDet["SpecialtyTypeNum"], -1));
                    obj = comm.ExecuteScalar();
                    comm.Parameters.Clear();
                    if (obj != null && obj != DBNull.Value)
                        strRegNum = obj.ToString();
                    else
                        continue;
                    //保存信息
                    comm.CommandText = "Select count(*) from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                    // At most one tbRegThing row is kept per user and type. An existing row is
                    // updated, otherwise one is inserted, and both paths set IsDownRegUser to 1.
                    comm.Parameters.Clear();
                    comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                    comm.Parameters.Add(this.m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegNum, -1));
                    obj = comm.ExecuteScalar();
                    comm.Parameters.Clear();
                    // ExecuteScalar returns the count here. A count above 0 selects the update
                    // path, and a count of 0 selects the insert path.
                    if (int.Parse(obj.ToString()) > 0)
                    {
                        comm.CommandText = "update tbRegThing set IsDownRegUser=1,RegCertNum=@RegCertNum,RegSealNum=@RegSealNum,GetCertDate=@GetCertDate,AvailabilityDate=@AvailabilityDate where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                        comm.Parameters.Clear();
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegNum, -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@RegCertNum", rowDet["CertNum"], -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@RegSealNum", rowDet["StampNum"], -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@GetCertDate", rowDet["AwardDate"], 2));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@AvailabilityDate", rowDet["RegValidDate"], 2));
                        comm.ExecuteNonQuery();
                        comm.Parameters.Clear();
                    }
                    else
                    {
                        strCertNum = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,GetCertDate,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@GetCertDate,@AvailabilityDate,1)";
                        comm.CommandText = strCertNum;
                        comm.Parameters.Clear();
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegNum, -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@RegCertNum", rowDet["CertNum"], -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@RegSealNum", rowDet["StampNum"], -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@GetCertDate", rowDet["AwardDate"], 2));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@AvailabilityDate", rowDet["RegValidDate"], 2));
                        comm.ExecuteNonQuery();
                        comm.Parameters.Clear();
                    }
                }
                #endregion

                #region 保存人员签名图片
                // Third section: signature images, keyed by the exact name and 18-digit card with
                // no ConvertIDCard variant. A null dataset skips this section.
                if (dsUserSigPic != null && dsUserSigPic.Tables[0] != null)
                {
                    string strPersonName = "";
                    strIDCard = "";
                    foreach (DataRow rowPic in dsUserSigPic.Tables[0].Rows)
                    {
                        strPersonName = rowPic["PersonName"].ToString();
                        // PersonCard18 is used verbatim, so it must equal the IDCard stored on the
                        // declaration row for a match.
                        strIDCard = rowPic["PersonCard18"].ToString();
                        //先判断该人员是否在建设单位人员库里已存在
                        comm.Parameters.Clear();
                        // These two parameters stay bound for the select, the flag updates, the
                        // delete and the count below, which all share the same placeholder names.
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                        comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                        comm.CommandText = "Select DeclareID,UserNum,IdTypeNum from ZJ_DeclareRegUser where UserName=@UserName and IDCard=@IDCard and DeclareType=1 and IsOutZJ is null";
                        dtUser = new DataTable();
                        // The adapter was created from comm, and the fill runs the query text just
                        // set on comm, inside the transaction. It therefore sees declaration rows
                        // inserted by the first section.
                        m_UserInfo.DataAdapterFill(adapter, dtUser);
                        // A person with no active declaration row (DeclareType 1, IsOutZJ null)
                        // gets no image handling.
                        if (dtUser.Rows.Count > 0)
                        {
                            // A present picture sets the flag to 1 and goes on to upsert the
                            // image. A DBNull picture clears the flag and removes any stored
                            // signature.
                            if (rowPic["SigPic"] != DBNull.Value)
                            {
                                comm.CommandText = "Update ZJ_DeclareRegUser set IsExistSigPic=1 where UserName=@UserName and IDCard=@IDCard and DeclareType=1 and IsOutZJ is null";
                                comm.ExecuteNonQuery();
                            }
                            else
                            {
                                // This clears the flag and deletes the stored ImageType 0 rows.
                                // The continue then skips the image upsert below.
                                comm.CommandText = "Update ZJ_DeclareRegUser set IsExistSigPic=0 where UserName=@UserName and IDCard=@IDCard and DeclareType=1 and IsOutZJ is null";
                                comm.ExecuteNonQuery();
                                //删除电子图片库中的图片记录
                                comm.CommandText = "delete from ZJ_DeclareUserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";
                                comm.ExecuteNonQuery();
                                continue;
                            }

                            //判断该人员签名图片是否已存在
                            comm.CommandText = "Select count(*) from ZJ_DeclareUserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";
                            // The count still uses the name and card parameters bound before the
                            // select.
                            obj = comm.ExecuteScalar();
                            if (int.Parse(obj.ToString()) > 0)
                            {
                                //更新
                                comm.CommandText = "update ZJ_DeclareUserImage set UserImage=@UserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";
                                // Parameters are cleared and rebound because the update adds
                                // @UserImage as a byte-array parameter.
                                comm.Parameters.Clear();
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserImage", rowPic["SigPic"], 1));
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                                comm.ExecuteNonQuery();
                                comm.Parameters.Clear();
                            }
                            else
                            {
                                //插入
                                strCertNum = "insert into ZJ_DeclareUserImage(ImageID,DeclareID,UserNum,UserName,IdTypeNum,IDCard,ImageType,UserImage,ImgIndex) values(@ImageID,@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@ImageType,@UserImage,@ImgIndex)";
                                comm.CommandText = strCertNum;
                                comm.Parameters.Clear();
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@ImageID", Guid.NewGuid().ToString("B"), -1));
                                // Links the new image to the first matching declaration row,
                                // reusing its DeclareID, UserNum and IdTypeNum.
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@DeclareID", dtUser.Rows[0]["DeclareID"], -1));
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", dtUser.Rows[0]["UserNum"], -1));
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IdTypeNum", dtUser.Rows[0]["IdTypeNum"], -1));
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                                // The signature is always stored as ImageType 0 with ImgIndex 1.
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@ImageType", "0", -1));
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserImage", rowPic["SigPic"], 1));
                                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@ImgIndex", "1", -1));
                                comm.ExecuteNonQuery();
                                comm.Parameters.Clear();
                            }
                        }
                    }
                }
                #endregion


                // Committing only here makes all three sections succeed or fail together.
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Rolls back every insert and update made so far in all sections.
                if (trans != null)
                    trans.Rollback();

                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on both the success and failure paths once the try has been entered,
                // releasing the command and transaction and closing the shared connection.
                if (comm != null)
                    comm.Dispose();
                if (trans != null)
                    trans.Dispose();
                m_UserInfo.CloseConnection();
                trans = null;
                comm = null;
            }
        }

        /// <summary>
        /// 判断人员是否存在
        /// </summary>
        /// <param name="strPersonName">人员姓名</param>
        /// <param name="strIDCard">身份证号</param>
        /// <returns></returns>
        public bool IsExitUserInfo(string strPersonName, string strIDCard, out string strErrMsg)
        {
            // Returns true when tbUserInfo has a user with this name under either the given card
            // or its ConvertIDCard form. A false result may mean "not found" or an error, and only
            // a non-empty strErrMsg tells the two apart. A null strIDCard throws at Trim, before
            // the try, so the exception reaches the caller.
            strErrMsg = "";

            BelralinCommand comm = null;
            string strTmpIDCard = "";
            string strIDCard18 = "";
            //修改15位与18位身份证的问题
            if (strIDCard.Trim().Length == 18)
            {
                // Builds the same two ID forms as the import, so a person stored under either form
                // is counted.
                strTmpIDCard = this.ConvertIDCard(strIDCard.Trim());
                strIDCard18 = strIDCard.Trim();
            }
            else
            {
                strTmpIDCard = strIDCard.Trim();
                strIDCard18 = this.ConvertIDCard(strIDCard.Trim());
            }
            try
            {
                // Inside the try, so a failed connection still reaches the finally and
                // CloseConnection.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;

                comm = m_UserInfo.CreateCommand();
                comm.CommandText = "Select count(*) from tbUserInfo where UserName=@UserName and (IDCard=@TmpIDCard or IDCard=@IDCard)";
                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@TmpIDCard", strTmpIDCard, -1));
                comm.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", strIDCard18, -1));
                // For example, a count of 2 (duplicate rows) still gives true.
                if (int.Parse(comm.ExecuteScalar().ToString()) > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (comm != null)
                    comm.Dispose();
                // Closes the connection opened for this single check.
                m_UserInfo.CloseConnection();
                comm = null;
            }
        }

        /// <summary>
        /// 判断该人员是否允许保存
        /// </summary>
        /// <param name="strPersonName"></param>
        /// <param name="strIDCard"></param>
        /// <returns></returns>
        public bool IsAllowSaveUserInfo(string strPersonName, string strIDCard, out string strErrMsg)
        {
            // Asks the remote service whether the person already exists in a case and returns the
            // opposite. Existing means saving is not allowed. Any exception, including a null
            // proxy from GetEIReceiveService, returns false with the message asking the user to
            // connect to the internet.
            strErrMsg = "";
            // Without a server address no proxy can be built, so this returns false before any
            // remote call.
            if (this.m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }

            string strUserName = "YOUR_SERVICE_USER";
            // The password is sent as Base64 of its bytes in the system default encoding.
            string strPassWord = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
            EIReceiveService.EIReceiveService services = null;
            // The proxy comes back through the out parameter. If it is left null, the call below
            // throws and lands in the catch.
            this.GetEIReceiveService(m_UserInfo.ServerIP, out services);

            try
            {
                bool bResult = services.JudgeUserIsExistInCase(strUserName, strPassWord, strPersonName, strIDCard, out strErrMsg);

                // Inverts the service answer: true (already in a case) becomes false (not
                // allowed), and false becomes true.
                if (bResult)
                    return false;
                else
                    return true;
            }
            catch (Exception ex)
            {
                // Disposing here and setting services to null keeps the finally block from
                // disposing the proxy a second time.
                if (services != null)
                    services.Dispose();
                services = null;
                strErrMsg = "人员保存时需联网验证人员信息，该系统当前未连接互联网，请联网后再进行保存！";
                return false;
            }
            finally
            {
                // Also runs after the return inside the try, so the proxy is released on every
                // path.
                if (services != null)
                    services.Dispose();
                services = null;
            }
        }

        /// <summary>
        /// 下载用户信息
        /// </summary>
        /// <param name="strPersonName"></param>
        /// <param name="strIDCard"></param>
        /// <returns></returns>
        public bool DownLoadCorpCaseUserInfo(string strPersonName, string strIDCard, string strDepartNum, out string strUserNum, out string strErrMsg)
        {
            // Downloads one person's filed record, decompresses it into a DataSet, and passes it
            // to UpdateCorpCaseUserInfo, which sets strUserNum. It returns true once that call
            // returns, whatever it reports, so strErrMsg may still hold a message from it.
            strUserNum = "";
            strErrMsg = "";
            byte[] buffer = null;
            if (this.m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return false;
            }

            string strUserName = "YOUR_SERVICE_USER";
            string strPassWord = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
            EIReceiveService.EIReceiveService services = null;
            this.GetEIReceiveService(m_UserInfo.ServerIP, out services);

            try
            {
                // A negative result is a service-side failure. The service's own strErrMsg is
                // returned unchanged.
                int nRes = services.DownCorpCaseUserInfo(strUserName, strPassWord, strPersonName, strIDCard, out buffer, out strErrMsg);

                if (nRes < 0)
                    return false;

                // The buffer holds a compressed DataSet. A null result falls to the check below.
                DataSet dsRet = this.m_UserInfo.DecompressDataSet(buffer, out strErrMsg);

                // No table rows means the person has no filing on the platform, and the user is
                // told to add them by hand.
                if (dsRet == null || dsRet.Tables[0].Rows.Count <= 0)
                {
                    strErrMsg = "下载失败，该人员在四库一平台信息系统中没有备案记录，请手工添加该人员信息！";
                    return false;
                }

                // strDepartNum is passed through so the local update can place the person in the
                // caller's department.
                UpdateCorpCaseUserInfo(dsRet, strDepartNum, out strUserNum, out strErrMsg);

                return true;
            }
            catch (Exception ex)
            {
                if (services != null)
                    services.Dispose();
                services = null;
                // Every exception from the call, decompression or local update is reported as a
                // failure to reach the remote server.
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
            finally
            {
                if (services != null)
                    services.Dispose();
                services = null;
                buffer = null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted DataTable.Select literal.
        /// For example, O'Neil becomes O''Neil, which the filter reads as one quote. A null input
        /// throws.
        /// </summary>
        private static string EscapeFilterValue(string strValue)
        {
            return strValue.Replace("'", "''");
        }
    }
}
