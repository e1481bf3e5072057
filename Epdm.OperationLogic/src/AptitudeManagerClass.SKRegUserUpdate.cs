/*
 * Merges downloaded registered-personnel data into the local personnel tables inside one
 * transaction. Each person is matched in or added to tbUserInfo and given a declaration row in
 * SK_DeclareRegUser. Registration details then go to tbRegThing, and signature images go to
 * SK_DeclareUserImage last. The order matters, because the later passes look up users and
 * declaration rows that earlier passes may have just written on the same transaction. One command
 * object is reused for every statement, so each step sets CommandText and clears Parameters before
 * the next. An exception inside the work rolls the transaction back and is reported through
 * strErrMsg with a false result.
 */
using System;
using System.Data;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// 企业注册管理
    /// </summary>
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 更新人员库注册人员信息
        /// </summary>
        /// <param name="strSoftProvinceNum">软件录入地</param>
        /// <param name="ds">下载注册人员信息数据集</param>
        /// <param name="dsUserSigPic">下载注册人员签名图片数据集</param>
        /// <param name="strErrMsg">异常消息</param>
        /// <returns>成功返回True,失败返回False</returns>
        public bool UpdateSKCorpRegUserInfo(string strSoftProvinceNum, DataSet ds, DataSet dsUserSigPic, out string strErrMsg)
        {
            // The out parameter is set first so that every return path, including success, leaves
            // it assigned.
            strErrMsg = "";
            object objTemp = null;
            DataRow rw;
            BelralinCommand cmd = null;
            BelralinTransaction ct = null;
            BelralinDataAdapter cda = null;
            DataTable dt = null;
            DataTable dtRegUser = null;
            string strIDTypeNum = "", strUserNum = "", strCols = "", strVals = "";
            // If the connection cannot be opened, the method returns before the try block, so no
            // rollback or finally cleanup runs and strErrMsg carries the message set by
            // InitConnection.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // Every statement below runs on cmd, which is bound to this transaction, so all
                // writes from the three passes commit or roll back together.
                ct = m_UserInfo.BeginTransaction();
                cmd.Transaction = ct;
                // The adapter is built from cmd. The signature pass later sets its query and
                // parameters on cmd and then fills through cda, so it relies on the adapter
                // running this same command.
                cda = m_UserInfo.CreateDataAdapter(cmd);
                dt = new DataTable();
                // dt takes a snapshot of the declaration rows that already exist for this province
                // before any insert. It is the in-memory test for skipping a second declaration
                // row for a person. Rows inserted during this run are not added to it.
                cda.SelectCommand.CommandText = "select * from SK_DeclareRegUser where DeclareType=1 and IsOutProvince is null and SoftProvinceNum=@SoftProvinceNum";
                cda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@SoftProvinceNum", strSoftProvinceNum, -1));
                m_UserInfo.DataAdapterFill(cda, dt);
                // Cleared so the next statement starts with no leftover parameters.
                cda.SelectCommand.Parameters.Clear();
                // Next free user number is the maximum plus one, or 1 when tbUserInfo is empty and
                // Max returns DBNull. Example: a maximum of 57 makes the first new person 58.
                int iMaxUserNum = 1;
                cmd.CommandText = "select Max(UserNum) from tbUserInfo";
                objTemp = cmd.ExecuteScalar();
                if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString().Trim() != "")
                    iMaxUserNum = int.Parse(objTemp.ToString()) + 1;
                // First pass, one row per downloaded person. If the SK_DownRegUserInfo table is
                // missing, the DataSet indexer returns null and the loop throws, which rolls the
                // whole run back.
                foreach (DataRow r in ds.Tables["SK_DownRegUserInfo"].Rows)
                {
                    rw = r;
                    #region 人员注册信息入库
                    strIDTypeNum = rw["IDTypeNum"].ToString();
                    // Normalizes the type code by parsing it and prefixing "00", so "1" and "01"
                    // both become "001". A two-digit code such as 12 becomes "0012". Non-numeric
                    // text makes int.Parse throw and aborts the run.
                    strIDTypeNum = "00" + int.Parse(strIDTypeNum).ToString();
                    string strIDCard18 = "", strIDCard15 = "";
                    // For resident IDs both forms are built so that the lookup matches a person
                    // stored under either one. With 18 characters, the raw text goes into
                    // strIDCard15 and the converted form into strIDCard18; otherwise it is the
                    // reverse. strIDCard15 is the value written and compared in every step below.
                    if (strIDTypeNum == "001")//居民身份证
                    {
                        if (rw["IDCard"].ToString().Trim().Length == 18)
                        {
                            strIDCard18 = ConvertIDCard(rw["IDCard"].ToString().Trim());
                            strIDCard15 = rw["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strIDCard18 = rw["IDCard"].ToString().Trim();
                            strIDCard15 = ConvertIDCard(rw["IDCard"].ToString().Trim());
                        }
                    }
                    else
                    {
                        // Other ID types are used as given and strIDCard18 stays empty, so the
                        // lookup's first card test compares against an empty string.
                        strIDCard15 = rw["IDCard"].ToString().Trim();
                    }
                    string strDepartNum = "";
                    // A person counts as existing when the name matches and the stored IDCard
                    // equals either form.
                    cmd.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", rw["UserName"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard18, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard15, -1));
                    objTemp = cmd.ExecuteScalar();
                    // Clearing after each statement keeps one query's parameters out of the next,
                    // since cmd is shared.
                    cmd.Parameters.Clear();
                    if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString().Trim() != "")
                    {
                        // For an existing person only the phone and ID number are refreshed, and
                        // IdCard is rewritten to strIDCard15.
                        cmd.CommandText = "update tbUserInfo set HPhone=@HPhone,IdCard=@IdCard where UserNum=@UserNum";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@HPhone", rw["HPhone"].ToString(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IdCard", strIDCard15, -1));
                        // objTemp still holds the UserNum found by the lookup. It is the key here,
                        // for the department read and for the declaration row.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", objTemp, -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // Skips the declaration insert when the snapshot already has a row with
                        // exactly this name and strIDCard15.
                        DataRow[] drs = dt.Select(string.Format("UserName='{0}' and IDCard='{1}'", rw["UserName"], strIDCard15));
                        if (drs != null && drs.Length > 0)
                        {
                            continue;
                        }
                        // An existing person keeps their department: the new declaration row's
                        // DepartID comes from tbUserInfo.DepartNum.
                        cmd.CommandText = "select DepartNum from tbUserInfo where UserNum=@UserNum";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", objTemp, -1));
                        strDepartNum = cmd.ExecuteScalar().ToString();
                        cmd.Parameters.Clear();
                        cmd.CommandText = "insert into SK_DeclareRegUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistSigPic,IsExistIDCardImage,IsExistGraduateImage,IsExistTitleImage,IsExistRegCertImage,SoftProvinceNum) values"
                            + "(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0,0,0,@SoftProvinceNum)";
                        // Declaration IDs are new GUIDs in "B" format, which is the braced form
                        // such as {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID",Guid.NewGuid().ToString("B"),-1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", objTemp.ToString(), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", rw["UserName"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", strIDTypeNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard15, -1));
                        // DeclareType 1 matches the filter of the snapshot and of the signature
                        // lookup, so rows written here are found by both. IsUpload starts at 0 and
                        // every image flag starts at 0.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareType", 1, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsUpload", 0, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DepartID", strDepartNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SoftProvinceNum", strSoftProvinceNum, -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    else
                    {
                        // {0} and {1} are filled below with every column of the downloaded row.
                        // DepartNum is fixed at -1 and UserNum is appended last, so the download
                        // table is expected to have no DepartNum column, and a UserNum column is
                        // left out of the list.
                        cmd.CommandText = "insert into tbUserInfo({0},DepartNum,UserNum) values({1},-1,@UserNum)";
                        // The column and value lists are rebuilt for each row from the download
                        // table's own columns, so tbUserInfo needs a column for each of them.
                        strCols = "";
                        strVals = "";
                        foreach (DataColumn col in rw.Table.Columns)
                        {
                            if (string.Compare(col.ColumnName, "UserNum", true) == 0)
                                continue;
                            // Memo is bracket-quoted in the column list and every other name is
                            // used bare. All names are upper-cased, and each value placeholder is
                            // "@" plus that upper-cased name.
                            if (string.Compare(col.ColumnName, "Memo", true) == 0)
                            {
                                strCols += ",[" + col.ColumnName.ToUpper() + "]";
                            }
                            else
                            {
                                strCols += "," + col.ColumnName.ToUpper();
                            }
                            strVals += ",@" + col.ColumnName.ToUpper();
                        }
                        // Substring(1) drops the leading comma. Example: the columns UserName,
                        // Memo and UserNum give "USERNAME,[MEMO]" and "@USERNAME,@MEMO". If
                        // UserNum were the only column, Substring(1) on an empty string would
                        // throw.
                        strCols = strCols.Substring(1);
                        strVals = strVals.Substring(1);
                        // strUserNum here holds the finished SQL text, not a user number.
                        strUserNum = string.Format(cmd.CommandText, strCols, strVals);
                        cmd.CommandText = strUserNum;
                        cmd.Parameters.Clear();
                        // Values of these columns are passed through GetEIDicNum instead of being
                        // inserted as downloaded. Contains tests whether the text appears anywhere
                        // in this comma-joined string, not whether it is a whole name.
                        string strEIDicCols = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                        // Parameters are added for every column, including UserNum. That column is
                        // left out of the column list, but here it still receives a parameter.
                        foreach (DataColumn col in rw.Table.Columns)
                        {
                            // byte[] columns pass 1 and DateTime columns pass 2, the same values
                            // this method passes for its image and date parameters. Every other
                            // value passes -1.
                            if (col.DataType == typeof(byte[]))
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), rw[col.ColumnName], 1));
                            }
                            else if (col.DataType == typeof(DateTime))
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), rw[col.ColumnName], 2));
                            }
                            else
                            {
                                // A UserNum column receives the newly allocated number rather than
                                // the downloaded value.
                                if (col.ColumnName.ToUpper() == "USERNUM")
                                {
                                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), iMaxUserNum, -1));
                                }
                                else
                                {
                                    if (strEIDicCols.Contains(col.ColumnName.ToUpper()))
                                    {
                                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), GetEIDicNum(rw[col.ColumnName].ToString()), -1));
                                    }
                                    else
                                    {
                                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), rw[col.ColumnName], -1));
                                    }
                                }
                            }
                        }
                        // Supplies the value for the UserNum placeholder appended after the column
                        // list.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", iMaxUserNum, -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // Advances the counter after the insert so the next new person gets the
                        // following number. iMaxUserNum - 1 below is the number just assigned: 58
                        // when the counter moves from 58 to 59.
                        iMaxUserNum++;
                        // Same snapshot test as for existing people: the tbUserInfo row is written
                        // regardless, but the declaration row only when none exists.
                        DataRow[] drs = dt.Select(string.Format("UserName='{0}' and IDCard='{1}'", rw["UserName"], strIDCard15));
                        if (drs != null && drs.Length > 0)
                        {
                            continue;
                        }
                        cmd.CommandText = "insert into SK_DeclareRegUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistSigPic,IsExistIDCardImage,IsExistGraduateImage,IsExistTitleImage,IsExistRegCertImage,SoftProvinceNum) values"
                                + "(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0,0,0,@SoftProvinceNum)";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", Guid.NewGuid().ToString("B"), -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", iMaxUserNum - 1, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", rw["UserName"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", strIDTypeNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard15, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareType", 1, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsUpload", 0, -1));
                        // A new person has no department, so DepartID is -1, which matches the
                        // DepartNum written into tbUserInfo above.
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@DepartID", -1, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SoftProvinceNum", strSoftProvinceNum, -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    #endregion
                }

                // Second pass, registration details per person. It runs after the first pass, so
                // people created there are already visible to the lookup on this transaction.
                foreach (DataRow r in ds.Tables["SK_DownRegUserDetail"].Rows)
                {
                    rw = r;
                    #region 人员明细注册信息入库
                    string strIDCard18 = "", strIDCard15 = "",strPersonUserNum="",strRegEngTypeNum="";
                    // PersonIDCard is always handled as a resident ID, with no ID type check,
                    // using the same two-form split as the first pass.
                    if (rw["PersonIDCard"].ToString().Trim().Length == 18)
                    {
                        strIDCard18 = ConvertIDCard(rw["PersonIDCard"].ToString().Trim());
                        strIDCard15 = rw["PersonIDCard"].ToString().Trim();
                    }
                    else
                    {
                        strIDCard18 = rw["PersonIDCard"].ToString().Trim();
                        strIDCard15 = ConvertIDCard(rw["PersonIDCard"].ToString().Trim());
                    }
                    cmd.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", rw["PersonName"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard18, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard15, -1));
                    objTemp = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    // Detail rows whose person cannot be found are skipped without any report.
                    if (objTemp != null && objTemp != DBNull.Value && objTemp.ToString().Trim() != "")
                    {
                        strPersonUserNum = objTemp.ToString();
                    }
                    else
                    {
                        continue;
                    }
                    // The specialty is mapped to a registered-engineer type, and rows with no
                    // mapping are skipped.
                    cmd.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyTypeNum", rw["SpecialtyTypeNum"], -1));
                    objTemp = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    if (objTemp != null && objTemp != DBNull.Value)
                        strRegEngTypeNum = objTemp.ToString();
                    else
                    {
                        continue;
                    }
                    // Upsert keyed on user and engineer type: count first, then update or insert.
                    // Both paths store the certificate number, seal number and the two dates, and
                    // set IsDownRegUser to 1.
                    cmd.CommandText = "Select count(*) from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strPersonUserNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngTypeNum, -1));
                    objTemp = cmd.ExecuteScalar();
                    cmd.Parameters.Clear();
                    // count(*) returns a number, so int.Parse receives digits here.
                    if (int.Parse(objTemp.ToString()) > 0)
                    {
                        cmd.CommandText = "update tbRegThing set IsDownRegUser=1,RegCertNum=@RegCertNum,RegSealNum=@RegSealNum,GetCertDate=@GetCertDate,AvailabilityDate=@AvailabilityDate where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strPersonUserNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngTypeNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", rw["CertNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", rw["StampNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@GetCertDate", rw["AwardDate"], 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", rw["RegValidDate"], 2));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    else
                    {
                        cmd.CommandText = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,GetCertDate,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@GetCertDate,@AvailabilityDate,1)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strPersonUserNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngTypeNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", rw["CertNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", rw["StampNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@GetCertDate", rw["AwardDate"], 2));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", rw["RegValidDate"], 2));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    }
                    #endregion
                }

                // Third pass, which is optional: signatures are processed only when a signature
                // set is passed in, and a null dsUserSigPic skips it.
                if (dsUserSigPic != null && dsUserSigPic.Tables[0] != null)
                {
                    foreach (DataRow r in dsUserSigPic.Tables[0].Rows)
                    {
                        rw = r;
                        #region 人员签名图片入库
                        string strPersonName = rw["PersonName"].ToString();
                        // The signature row is matched by the exact text of PersonCard18 against
                        // the IDCard stored in the declaration row, which is the strIDCard15 value
                        // from the first pass.
                        string strIDCard = rw["PersonCard18"].ToString();
                        cmd.Parameters.Clear();
                        cmd.CommandText = "Select DeclareID,UserNum,IdTypeNum from SK_DeclareRegUser where UserName=@UserName and IDCard=@IDCard and DeclareType=1 and IsOutProvince is null and SoftProvinceNum=@SoftProvinceNum";
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SoftProvinceNum", strSoftProvinceNum, -1));
                        // A fresh table for each row, filled by running the query just set on cmd.
                        dtRegUser = new DataTable();
                        m_UserInfo.DataAdapterFill(cda, dtRegUser);
                        cmd.Parameters.Clear();
                        // Signatures for people without a matching declaration row in this
                        // province are ignored.
                        if (dtRegUser.Rows.Count > 0)
                        {
                            // A present picture sets IsExistSigPic to 1 and falls through to store
                            // the image. A DBNull picture sets the flag to 0, deletes any stored
                            // signature image (ImageType 0) and moves to the next row.
                            if (rw["SigPic"] != DBNull.Value)
                            {
                                cmd.CommandText = "Update SK_DeclareRegUser set IsExistSigPic=1 where UserName=@UserName and IDCard=@IDCard and DeclareType=1 and IsOutProvince is null and SoftProvinceNum=@SoftProvinceNum";
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@SoftProvinceNum", strSoftProvinceNum, -1));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                            else
                            {
                                cmd.CommandText = "Update SK_DeclareRegUser set IsExistSigPic=0 where UserName=@UserName and IDCard=@IDCard and DeclareType=1 and IsOutProvince is null and SoftProvinceNum=@SoftProvinceNum";
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@SoftProvinceNum", strSoftProvinceNum, -1));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                cmd.CommandText = "delete from SK_DeclareUserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                continue;
                            }
                            // Upsert of the stored signature, keyed on name, ID and ImageType 0.
                            cmd.CommandText = "Select count(*) from SK_DeclareUserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                            objTemp = cmd.ExecuteScalar();
                            cmd.Parameters.Clear();
                            if (int.Parse(objTemp.ToString()) > 0)
                            {
                                cmd.CommandText = "update SK_DeclareUserImage set UserImage=@UserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";
                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", rw["SigPic"], 1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                            else
                            {
                                // A new image row takes DeclareID, UserNum and IdTypeNum from the
                                // first matching declaration row, a new braced GUID as ImageID,
                                // and ImgIndex 1.
                                cmd.CommandText = "insert into SK_DeclareUserImage(ImageID,DeclareID,UserNum,UserName,IdTypeNum,IDCard,ImageType,UserImage,ImgIndex) values(@ImageID,@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@ImageType,@UserImage,@ImgIndex)";
                                cmd.Parameters.Clear();
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", Guid.NewGuid().ToString("B"), -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", dtRegUser.Rows[0]["DeclareID"], -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dtRegUser.Rows[0]["UserNum"], -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", strPersonName, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", dtRegUser.Rows[0]["IdTypeNum"], -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", strIDCard, -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", "0", -1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", rw["SigPic"], 1));
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", "1", -1));
                                cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                            }
                        }
                        #endregion
                    }
                }

                // Commits only after all three passes have run without an exception.
                ct.Commit();
                return true;
            }
            catch (Exception e)
            {
                // ct is null when the failure came before BeginTransaction returned, so there is
                // nothing to roll back. Otherwise every write from all passes is undone.
                if (ct != null)
                    ct.Rollback();
                // Only the exception message is returned to the caller.
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // Runs on both success and failure: it disposes the command and transaction and
                // closes the connection opened by InitConnection.
                if (cmd != null)
                    cmd.Dispose();
                if (ct != null)
                    ct.Dispose();
                m_UserInfo.CloseConnection();
                ct = null;
                cmd = null;
            }
        }
    }
}
