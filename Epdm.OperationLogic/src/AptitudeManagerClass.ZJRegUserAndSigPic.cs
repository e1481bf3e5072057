/*
 * Stores rows of people received as a DataSet in the local user, registration, declaration and
 * declaration-image tables, copies uploaded ID-card images into declaration image rows, and
 * fetches signature-picture and person-image data from remote services. UpdateOutZJCorpRegUserInfo
 * does the per-person writes inside one transaction, commits, and then passes the declaration rows
 * it created to SaveUserIDImageInfo, which runs its own transaction after its own InitConnection
 * call. Both database methods use the m_UserInfo helper, opening a connection at the start and
 * closing it in finally. The two completion handlers decompress an asynchronous download, fetch
 * the corp's signature data through GetFrmSigPicQueryDataSet, pass both to an update method and
 * record the outcome on the QEIDownLoadDataState carried as user state.
 */
using System;
using System.Data;
using System.Collections;

using System.Windows.Forms;
using Epdm.OperationLogic.SigPicService;


using System.Data.OleDb;
using System.Runtime.Remoting;
using Epdm.OperationLogic.ZJCaseWebService;

using Epdm.OperationLogic.EIReceiveService;


namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {

        #region  读取"现场"的各种类的注册人员数据，实现存储;

        /// <summary>
        /// Walks ds.Tables[0], which must have PersonName, PersonCard18, SpecialtyTypeNum, CertNum,
        /// StampNum, StampEffectDate and SigPic columns. For each row it finds or creates a
        /// tbUserInfo user, upserts the tbRegThing row for the mapped registration type, adds an
        /// IsOutZJ=1 declaration row for iDeclareType unless one already exists, and syncs the
        /// person's type-0 signature image. Returns false with strErrMsg set when the connection
        /// fails, when any statement throws, or when the later ID-image pass fails.
        /// </summary>
        public bool UpdateOutZJCorpRegUserInfo(DataSet ds, DataSet dsFirstRegUser, int iDeclareType, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand DbCommand = null;
            BelralinTransaction DbTransaction = null;
            BelralinDataAdapter DataAdapter = null;

            DataTable dt;
            DataTable dtt;
            DataRow[] drsFound;
            DataTable dttBeforeFirst = null;

            string strSQL = "";

            string strIDTypeNum = "";

            string RegEngineerTypeNum = "";

            ArrayList alResult = null;


            // When the connection cannot be opened, the method returns before any transaction
            // exists, and strErrMsg carries the message set by InitConnection.
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            try
            {
                DbCommand = m_UserInfo.CreateCommand();
                // Every statement below runs on this one transaction, so an exception anywhere in
                // the loop undoes all user, registration, declaration and image writes made by
                // this call.
                DbTransaction = m_UserInfo.BeginTransaction();
                DbCommand.Transaction = DbTransaction;
                DataAdapter = m_UserInfo.CreateDataAdapter(DbCommand);

                dt = new DataTable();

                // Existing IsOutZJ=1 declaration rows for this declare type are read once, before
                // the loop. Rows inserted later in the loop never show up in this snapshot, which
                // is why alResult also tracks the cards already handled.
                DataAdapter.SelectCommand.CommandText = "select * from ZJ_DeclareRegUser where IsOutZJ=1 and DeclareType=" + iDeclareType;
                m_UserInfo.DataAdapterFill(DataAdapter, dt);

                if (iDeclareType == 4)
                {
                    //在进行增项的情形下。要采用初始登记的数据进行过滤，如果在初始登记中已经做过了相同类型的登记。则在增项中就不应该做这样的数据登记更新了。
                    dttBeforeFirst = new DataTable();
                    DataAdapter.SelectCommand.CommandText = "select * from ZJ_DeclareRegUser where IsOutZJ=1 and DeclareType=1 and IsUpload=1";
                    m_UserInfo.DataAdapterFill(DataAdapter, dttBeforeFirst);
                }

                // The next free UserNum is the current maximum plus one, or 1 when the table is
                // empty or the maximum is null. For example, a maximum of 41 gives 42. Each new
                // user takes the current value and increments it, so two new people get 42 and 43.
                int iMaxUserNum = 1;

                DbCommand.CommandText = "select Max(UserNum) from tbUserInfo";

                Object temp = DbCommand.ExecuteScalar();
                if (temp != null && temp != DBNull.Value && temp.ToString().Trim() != "")
                    iMaxUserNum = int.Parse(temp.ToString()) + 1;

                // Holds the raw PersonCard18 strings already taken through the declaration and
                // image steps, so the check further down can skip repeats.
                alResult = new ArrayList();


                // Collects name, upper-cased card and ID type for each declaration row inserted by
                // this call. This table is the input to SaveUserIDImageInfo after the commit.
                DataTable dtUserIDInfo = new DataTable();
                dtUserIDInfo.Columns.Add("UserName");
                dtUserIDInfo.Columns.Add("IDCard");
                dtUserIDInfo.Columns.Add("IdTypeNum");


                string strIDCard18 = "";
                string strIDCard15 = "";

                string strUseDepartNum = "";
                string strUseUserNum = "";



                foreach (DataRow drUser in ds.Tables[0].Rows)
                {
                    strIDTypeNum = "001";

                    strIDCard18 = "";
                    strIDCard15 = "";

                    strUseDepartNum = "-1";
                    strUseUserNum = "-1";



                    if (strIDTypeNum == "001")
                    {
                        // The person is later looked up by name plus either of two card forms: the
                        // raw upper-cased card and its ConvertIDCard result. The match therefore
                        // works whichever form tbUserInfo holds. Which variable receives which
                        // form depends on whether the trimmed raw card is exactly 18 characters
                        // long.
                        if (drUser["PersonCard18"].ToString().Trim().Length == 18)
                        {
                            strIDCard18 = ConvertIDCard(drUser["PersonCard18"].ToString().ToUpper().Trim());

                            strIDCard15 = drUser["PersonCard18"].ToString().ToUpper().Trim();
                        }
                        else
                        {
                            strIDCard18 = drUser["PersonCard18"].ToString().ToUpper().Trim();

                            strIDCard15 = ConvertIDCard(drUser["PersonCard18"].ToString().ToUpper().Trim());
                        }
                    }
                    else
                    {
                        strIDCard15 = drUser["PersonCard18"].ToString().ToUpper().Trim();
                    }


                    // Both the stored IDCard and the inputs are upper-cased, so the card match
                    // ignores case, for example a trailing lowercase x.
                    DbCommand.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (UPPER(IDCard)=@IDCard18 or UPPER(IDCard)=@IDCard15)";
                    DbCommand.Parameters.Clear();
                    DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                    DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard18", strIDCard18, -1));
                    DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard15", strIDCard15, -1));
                    temp = DbCommand.ExecuteScalar();
                    DbCommand.Parameters.Clear();
                    // For an existing user, the stored card is overwritten with the incoming
                    // upper-cased card, and the user's DepartNum is reused as DepartID on the
                    // declaration row.
                    if (temp != null && temp != DBNull.Value && temp.ToString().Trim() != "")
                    {
                        strUseUserNum = temp.ToString();

                        DbCommand.CommandText = string.Format("update tbUserInfo set IdCard=@IDCard where UserNum={0}",
                                                          temp.ToString());
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));
                        DbCommand.ExecuteNonQuery();
                        DbCommand.Parameters.Clear();

                        DbCommand.CommandText = "select DepartNum from tbUserInfo where UserNum=" + temp.ToString();
                        strUseDepartNum = DbCommand.ExecuteScalar().ToString();
                    }
                    else
                    {
                        //添加用户
                        strSQL = "insert into tbUserInfo(UserName,IDCard,DepartNum,UserNum) values(@UserName,@IDCard,-1,@UserNum)";


                        // A new user is inserted with DepartNum -1 and the UserNum reserved above.
                        // The declaration row added later for this person therefore carries
                        // department -1.
                        DbCommand.CommandText = strSQL;
                        DbCommand.Parameters.Clear();

                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", iMaxUserNum, -1));

                        DbCommand.ExecuteNonQuery();

                        DbCommand.Parameters.Clear();

                        strUseUserNum = iMaxUserNum.ToString();
                        strUseDepartNum = "-1";


                        iMaxUserNum += 1;

                    }

                    //注册类型信息;
                    RegEngineerTypeNum = "";

                    // Maps the row's SpecialtyTypeNum to a registration engineer type. When no
                    // mapping exists, RegEngineerTypeNum stays empty and the tbRegThing step is
                    // skipped, but the declaration and image steps still run.
                    DbCommand.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                    DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyTypeNum", drUser["SpecialtyTypeNum"].ToString(), -1));
                    temp = DbCommand.ExecuteScalar();
                    DbCommand.Parameters.Clear();
                    if (temp != null && temp != DBNull.Value)
                        RegEngineerTypeNum = temp.ToString();

                    //添加相关的执业注册数据等;

                    if (RegEngineerTypeNum != "")
                    {
                        // This is an upsert keyed by user and registration type. An existing row
                        // gets the new cert number, seal number and stamp date plus
                        // IsDownRegUser=1; otherwise a row is inserted with the same values.
                        DbCommand.CommandText = string.Format("Select count(*) from tbRegThing where UserNum={0} and RegEngineerTypeNum='{1}'",
                                                              strUseUserNum, RegEngineerTypeNum);
                        temp = DbCommand.ExecuteScalar();
                        if (int.Parse(temp.ToString()) > 0)
                        {
                            DbCommand.CommandText = @"update tbRegThing set IsDownRegUser=1,RegCertNum=@RegCertNum,RegSealNum=@RegSealNum,AvailabilityDate=@AvailabilityDate where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";

                            DbCommand.Parameters.Clear();

                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUseUserNum, -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));

                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", drUser["CertNum"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", drUser["StampNum"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", drUser["StampEffectDate"], 2));

                            DbCommand.ExecuteNonQuery();

                            DbCommand.Parameters.Clear();

                        }

                        else
                        {

                            strSQL = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@AvailabilityDate,1)";

                            DbCommand.CommandText = strSQL;
                            DbCommand.Parameters.Clear();

                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUseUserNum, -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));

                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", drUser["CertNum"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", drUser["StampNum"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", drUser["StampEffectDate"], 2));

                            DbCommand.ExecuteNonQuery();

                            DbCommand.Parameters.Clear();
                        }
                    }

                    //如果存在相同的数据的话。则跳过。不去添加这样的数据处理;

                    if (alResult.Contains(drUser["PersonCard18"].ToString()))
                        continue;

                    //保存进入对象剔除的数组中;
                    alResult.Add(drUser["PersonCard18"].ToString());

                    //添加申报数据;
                    drsFound = dt.Select(string.Format("UserName='{0}' and IDCard='{1}'", EscapeFilterLiteral(drUser["PersonName"]), EscapeFilterLiteral(drUser["PersonCard18"].ToString().ToUpper())));

                    // No declaration for this name and upper-cased card in the snapshot, so a new
                    // row is added. EscapeFilterLiteral doubles any single quotes, which keeps a
                    // name containing an apostrophe from breaking the Select filter.
                    if (drsFound == null || (drsFound != null && drsFound.Length == 0))
                    {

                        //增项操作：进行过滤处理。
                        if (iDeclareType == 4 && dsFirstRegUser != null)
                        {
                            drsFound = dsFirstRegUser.Tables[0].Select(string.Format("UserName='{0}' and IDCard='{1}'", EscapeFilterLiteral(drUser["PersonName"]), EscapeFilterLiteral(drUser["PersonCard18"].ToString().ToUpper())));
                            if (drsFound != null && drsFound.Length > 0)
                            {
                                continue;
                            }
                        }


                        DbCommand.CommandText = @"insert into ZJ_DeclareRegUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistSigPic,IsExistIDCardImage,IsExistGraduateImage,IsExistTitleImage,IsExistRegCertImage,IsOutZJ) values(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0,0,0,1)";

                        DbCommand.Parameters.Clear();

                        // A new declaration row gets a fresh braced GUID as DeclareID, IsUpload 0,
                        // and all five IsExist image flags 0 until the image steps set them.
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", System.Guid.NewGuid().ToString("B"), -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUseUserNum, -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", strIDTypeNum, -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareType", iDeclareType, -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsUpload", 0, -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DepartID", strUseDepartNum, -1));

                        DbCommand.ExecuteNonQuery();

                        DbCommand.Parameters.Clear();

                        // Records the inserted person so the ID-card image pass after the commit
                        // works only on declaration rows created here.
                        DataRow drNew = dtUserIDInfo.NewRow();
                        drNew["UserName"] = drUser["PersonName"];
                        drNew["IDCard"] = drUser["PersonCard18"].ToString().ToUpper();
                        drNew["IdTypeNum"] = strIDTypeNum;
                        dtUserIDInfo.Rows.Add(drNew);

                    }

                    //插入申报中的对应可用的图片文件;
                    DbCommand.CommandText = string.Format("Select DeclareID,UserNum,IdTypeNum from ZJ_DeclareRegUser where UserName=@UserName and UPPER(IDCard)=@IDCard and IsOutZJ=1 and DeclareType={0}",
                                                          iDeclareType);
                    DbCommand.Parameters.Clear();
                    DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                    DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));

                    // Re-reads the matching declaration row, whether it already existed or was
                    // just inserted. This supplies DeclareID, UserNum and IdTypeNum for a new
                    // signature image row.
                    dtt = new DataTable();
                    m_UserInfo.DataAdapterFill(DataAdapter, dtt);
                    DbCommand.Parameters.Clear();

                    // When no declaration row matches, nothing about the person's signature image
                    // is touched.
                    if (dtt.Rows.Count > 0)
                    {
                        // With a SigPic value, the flag is set to 1 and the type-0 image is
                        // upserted below. With a null SigPic, the flag goes to 0, any stored
                        // type-0 image for the name and card is deleted, and continue moves to the
                        // next person.
                        if (drUser["SigPic"] != DBNull.Value)
                        {
                            //存在对应的数据，则进行更新操作
                            DbCommand.CommandText = string.Format("Update ZJ_DeclareRegUser set IsExistSigPic=1 where UserName=@UserName and IDCard=@IDCard and IsOutZJ=1 and DeclareType={0}",
                                iDeclareType);
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));
                            DbCommand.ExecuteNonQuery();
                            DbCommand.Parameters.Clear();

                        }
                        else
                        {

                            //存在对应的数据，则进行更新操作
                            DbCommand.CommandText = string.Format("Update ZJ_DeclareRegUser set IsExistSigPic=0 where UserName=@UserName and IDCard=@IDCard and IsOutZJ=1 and DeclareType={0}",
                                iDeclareType);
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));
                            DbCommand.ExecuteNonQuery();
                            DbCommand.Parameters.Clear();

                            DbCommand.CommandText = "delete from ZJ_DeclareUserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));
                            DbCommand.ExecuteNonQuery();
                            DbCommand.Parameters.Clear();

                            continue;

                        }


                        // This is an upsert of the type-0 image keyed by name and card. The update
                        // replaces only UserImage. The insert takes DeclareID, UserNum and
                        // IdTypeNum from the first row read above, with a new braced GUID ImageID
                        // and ImgIndex 1.
                        DbCommand.CommandText = "Select count(*) from ZJ_DeclareUserImage where UserName=@UserName and UPPER(IDCard)=@IDCard and ImageType=0";
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));
                        temp = DbCommand.ExecuteScalar();
                        DbCommand.Parameters.Clear();
                        if (int.Parse(temp.ToString()) > 0)
                        {
                            DbCommand.CommandText = @"update ZJ_DeclareUserImage set UserImage=@UserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";

                            DbCommand.Parameters.Clear();

                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", drUser["SigPic"], 1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));

                            DbCommand.ExecuteNonQuery();

                            DbCommand.Parameters.Clear();

                        }

                        else
                        {

                            strSQL = @"insert into ZJ_DeclareUserImage(ImageID,DeclareID,UserNum,UserName,IdTypeNum,IDCard,ImageType,UserImage,ImgIndex) values(@ImageID,@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@ImageType,@UserImage,@ImgIndex)";


                            DbCommand.CommandText = strSQL;
                            DbCommand.Parameters.Clear();


                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", System.Guid.NewGuid().ToString("B"), -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", dtt.Rows[0]["DeclareID"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dtt.Rows[0]["UserNum"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drUser["PersonName"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", dtt.Rows[0]["IdTypeNum"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drUser["PersonCard18"].ToString().ToUpper(), -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", "0", -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", drUser["SigPic"], 1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", "1", -1));

                            DbCommand.ExecuteNonQuery();

                            DbCommand.Parameters.Clear();


                        }
                    }
                }

                // Committed before the ID-image pass, so everything written above stays even when
                // that pass fails and this method returns false. UserType 2 makes the pass update
                // ZJ_DeclareRegUser.
                DbTransaction.Commit();
                if (!SaveUserIDImageInfo(iDeclareType, 2, dtUserIDInfo, out strErrMsg))
                {
                    return false;
                }
                else
                    return true;
            }
            catch (System.Exception ex)
            {
                // Rollback undoes every write of this call, and the exception text is returned
                // through strErrMsg.
                if (DbTransaction != null) DbTransaction.Rollback();
                strErrMsg = ex.Message;

                return false;
            }
            finally
            {
                // Runs on every path, including the returns after the commit, and closes the
                // connection opened by InitConnection.
                if (DbCommand != null) DbCommand.Dispose();
                if (DbTransaction != null) DbTransaction.Dispose();

                m_UserInfo.CloseConnection();

                DbTransaction = null;
                DbCommand = null;
            }
        }
        #endregion


        #region 保存申报数据的用户身份证照片等;

        /// <summary>
        /// 保存用户身份证照片;
        /// </summary>
        /// <param name="DeclareType"></param>
        /// <param name="UserType"></param>
        /// <param name="UserDt"></param>
        public bool SaveUserIDImageInfo(int DeclareType, int UserType, DataTable UserDt, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand DbCommand = null;
            BelralinDataAdapter DataAdapter = null;

            DataTable dt = null;
            BelralinTransaction DbTransaction = null;

            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            try
            {
                #region
                DbCommand = m_UserInfo.CreateCommand();
                DbTransaction = m_UserInfo.BeginTransaction();
                DbCommand.Transaction = DbTransaction;

                DataAdapter = m_UserInfo.CreateDataAdapter(DbCommand);
                string iTableName = "";
                // UserType picks the declaration table that gets the flag: 1 selects
                // ZJ_DeclareTechUser and 2 selects ZJ_DeclareRegUser, in both cases only for
                // declare types 1 and 4. The name is formatted into the SQL text rather than
                // bound.
                if (UserType == 1 && (DeclareType == 1 || DeclareType == 4))                      //专业技术人员
                {
                    iTableName = "ZJ_DeclareTechUser";
                }
                else if (UserType == 2 && (DeclareType == 1 || DeclareType == 4))                 //注册人员
                {
                    iTableName = "ZJ_DeclareRegUser";
                }

                foreach (DataRow rowUserDt in UserDt.Rows)
                {
                    dt = new System.Data.DataTable();
                    // The {0} placeholder becomes 1, so only records with IsUpload='1' are read.
                    // Name and card are bound parameters.
                    string m_sSql = "SELECT UserNum,UserName,IDCard,UserImage FROM tbUserIDCardInfo WHERE UserName=@UserName AND IDCard=@IDCard AND IsUpload='{0}'";
                    DataAdapter.SelectCommand.CommandText = string.Format(m_sSql, 1);
                    DbCommand.Parameters.Clear();
                    DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", rowUserDt["UserName"], -1));
                    DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", rowUserDt["IDCard"], -1));
                    m_UserInfo.DataAdapterFill(DataAdapter, dt);
                    DbCommand.Parameters.Clear();
                    if (dt.Rows.Count > 0)
                    {
                        DbCommand.CommandText = "SELECT COUNT(*) FROM ZJ_DeclareUserImage WHERE UserName=@UserName AND IDCard=@IDCard AND ImageType='1'";
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", rowUserDt["UserName"], -1));
                        DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", rowUserDt["IDCard"], -1));
                        int RowsQty = System.Convert.ToInt32(DbCommand.ExecuteScalar().ToString());
                        DbCommand.Parameters.Clear();

                        // When a type-1 image already exists for the name and card, only the
                        // declaration flag is set, and the stored image is left as it is.
                        if (RowsQty > 0)       //存在对应的数据，则进行更新操作
                        {
                            DbCommand.CommandText = String.Format(@"UPDATE {0} SET IsExistIDCardImage=1 WHERE  UserName=@UserName AND IDCard=@IDCard AND DeclareType={1}",
                                                    iTableName, DeclareType);
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", rowUserDt["UserName"], -1));
                            DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", rowUserDt["IDCard"], -1));
                            DbCommand.ExecuteNonQuery();
                            DbCommand.Parameters.Clear();
                        }
                        else
                        {

                            // Otherwise the first matching ID-card record is copied, but only when
                            // the string form of its UserImage is non-empty.
                            DataRow dr1 = dt.Rows[0];
                            if (dr1["UserImage"].ToString().Length > 0 && dr1["UserImage"] != null)
                            {
                                string mImageID = Guid.NewGuid().ToString("B");

                                // DeclareID is the first value returned by this distinct query for
                                // the name, card and declare type.
                                string strSQLDeclare = String.Format("SELECT distinct DeclareID FROM {0} WHERE UserName=@UserName AND IdCard=@IDCard AND DeclareType={1}",
                                    iTableName, DeclareType);
                                DbCommand.CommandText = strSQLDeclare;
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", rowUserDt["UserName"], -1));
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", rowUserDt["IDCard"], -1));
                                string DeclareID = DbCommand.ExecuteScalar().ToString();
                                DbCommand.Parameters.Clear();

                                //准备插入申报数据
                                DbCommand.CommandText = String.Format(@"INSERT INTO ZJ_DeclareUserImage(ImageID,DeclareID,UserNum,UserName,IdTypeNum,
                                                                             IDCard,ImageType,UserImage,ImgIndex)
                                                                     VALUES(@ImageID,@DeclareID,@UserNum,@UserName,@IdTypeNum,
                                                                             @IDCard,1,@UserImage,1)");

                                // The SQL text fixes ImageType 1 and ImgIndex 1. UserNum, name,
                                // card and image come from the tbUserIDCardInfo record, and
                                // IdTypeNum comes from UserDt.
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", mImageID, -1));
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", DeclareID, -1));
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr1["UserNum"], -1));
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr1["UserName"], -1));
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", rowUserDt["IdTypeNum"], -1));
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr1["IDCard"], -1));
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", dr1["UserImage"], 1));

                                DbCommand.ExecuteNonQuery();

                                DbCommand.Parameters.Clear();

                                // The flag is set only after the image row is inserted, so
                                // IsExistIDCardImage=1 follows an image copied in this
                                // transaction.
                                DbCommand.CommandText = String.Format(@"UPDATE {0} SET IsExistIDCardImage=1 WHERE  UserName=@UserName AND IDCard=@IDCard AND DeclareType={1}", 
                                                                        iTableName, DeclareType);
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", rowUserDt["UserName"], -1));
                                DbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", rowUserDt["IDCard"], -1));
                                DbCommand.ExecuteNonQuery();
                                DbCommand.Parameters.Clear();
                            }
                        }
                    }

                }

                // Committing only after every row means one exception rolls back all image inserts
                // and flag updates from this call.
                DbTransaction.Commit();

                return true;
            }
            catch (System.Exception ex)
            {
                if (DbTransaction != null)
                {
                    DbTransaction.Rollback();
                }
                strErrMsg = ex.Message;

                return false;
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }

                if (DbCommand != null) DbCommand.Dispose();
                dt = null;
                DbCommand = null;
                DataAdapter = null;
                if (DbTransaction != null)
                {
                    DbTransaction.Dispose();
                }
                DbTransaction = null;
                m_UserInfo.CloseDbDataAdapter(DataAdapter);
                m_UserInfo.CloseConnection();
                #endregion
            }
        }
        #endregion

        #region 获取黑龙江的注册人员数据，实现存储；

        #region 获取注册人员的签章数据;

        //这里调用签章服务接口，写在程序文件中;
        //这里使用远程调用的方式来进行数据交互。避免很多问题。;

        /// <summary>
        /// 获取注册人员的签章数据，这里是统一采用的查询方式来进行相应的操作处理的。客户端调用服务，进行查询;
        /// </summary>
        /// <param name="strFilter"></param>
        public DataSet GetFrmSigPicQueryDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService oService = null;

            byte[] bData = null;                    //重新获取的字节串数据;
            try
            {
                oService = m_UserInfo.GetSigPicService_Center();

                bData = oService.GetFrmSigPicQueryDataSet(strFilter + " AND SpecialtyTypeNum not in(2,12)", strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);

                // A null payload from the central call returns null, leaving whatever message the
                // service put in strErrMsg.
                if (bData == null) return null;

                // The payload is a compressed DataSet, and decompression problems are reported
                // through strErrMsg.
                DataSet resultData = (DataSet)Common.Belralin.DecompressDataSet(bData, ref strErrMsg);

                if (m_UserInfo.ZCRY_ClientType == "VER_INDPROVINCE")
                {
                    oService = m_UserInfo.GetSigPicService();
                    // The same paging references are passed again, so the page index, record count
                    // and page count seen by the caller come from this second call. A null payload
                    // here returns null and drops the central rows as well.
                    bData = oService.GetFrmSigPicQueryDataSet(strFilter +" AND SpecialtyTypeNum in(2,12)", strOrder, nPageSize, ref nPageIndex, ref nRecordSetCount, ref nPageCount, out strErrMsg);
                    if (bData == null) return null;

                    DataSet resultData1 = (DataSet)Common.Belralin.DecompressDataSet(bData, ref strErrMsg);

                    if (resultData1 != null)
                    {
                        foreach (DataRow drSig in resultData1.Tables[0].Rows)
                        {
                            // Rows are copied by ItemArray, so the second service's first table
                            // must have the central table's column order. Appended rows follow the
                            // central page and are not re-sorted.
                            resultData.Tables[0].Rows.Add(drSig.ItemArray);
                        }
                    }
                }

                return resultData;
            }
            catch (System.Exception ex)
            {
                // Any exception shows its message in a box, replaces strErrMsg with a fixed
                // cannot-connect message and returns null.
                MessageBox.Show(ex.Message);
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                // The service proxy is disposed in finally on every path, including the early null
                // returns.
                if (oService != null) oService.Dispose();
                oService = null;
                bData = null;
            }
        }

        #endregion

        #region 获得注册人员的照片信息

        /// <summary>
        /// 从ZCRY服务器获取注册人员照片数据
        /// </summary>
        /// <param name="strPersonName"></param>
        /// <param name="strIDCard"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetRegUserImgDataSet(string strPersonName, string strIDCard, string strIDCard2, out string strErrMsg)
        {
            strErrMsg = "";
            ZJCaseWebService.ZJCaseWebService zjService = null;

            byte[] bData = null;                    //重新获取的字节串数据;

            try
            {
                GetQmsdClientService("012", out zjService);

                bData = zjService.GetZjRegUserImg(strPersonName, strIDCard, strIDCard2, out strErrMsg);

                if (bData == null) return null;

                DataSet resultData = (DataSet)m_UserInfo.DecompressDataSet(bData, out strErrMsg);
                return resultData;

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                if (zjService != null) zjService.Dispose();
                zjService = null;
                bData = null;
            }
        }

        #endregion


        #region 根据企业名称，从省数据中心获取注册数据信息

        /// <summary>
        /// Completion callback of the asynchronous corp download. The QEIDownLoadDataState passed
        /// as user state receives ErrMsg, Result and IsEnd. Every return path sets IsEnd to true,
        /// and Result ends true only when data decompressed to a non-empty first table and
        /// UpdateCorpRegUserInfo succeeded.
        /// </summary>
        void tempEIReceiveService_GetZJCorpRegUserInfoCompleted(object sender, GetZJCorpRegUserInfoCompletedEventArgs e)
        {
            // The sender proxy is disposed first, before the result is inspected.
            EIReceiveService.EIReceiveService tempEIReceiveService = sender as EIReceiveService.EIReceiveService;
            tempEIReceiveService.Dispose();
            tempEIReceiveService = null;

            QEIDownLoadDataState qds = e.UserState as QEIDownLoadDataState;

            if (e.Error != null)
            {
                qds.ErrMsg = e.Error.Message;
                qds.IsEnd = true;
                qds.Result = false;
                return;
            }
            else
            {
                // Result is taken from the returned code before the checks. Any code other than 1
                // copies the service's message and ends with Result false.
                qds.Result = (e.Result == 1);
                if (e.Result != 1)
                {
                    qds.ErrMsg = e.strErrMsg;
                    qds.IsEnd = true;
                    return;
                }
                else if (e.strOutData == null)      //没有获取到对应的信息;
                {
                    qds.ErrMsg = "没有数据返回！";
                    qds.IsEnd = true;
                    qds.Result = false;
                    return;
                }


                string strMsg = "";
                DataSet dsResult = m_UserInfo.DecompressDataSet(e.strOutData, out strMsg);

                // A missing DataSet or an empty first table counts as failure with the no-data
                // message.
                if (dsResult == null || dsResult.Tables[0].Rows.Count <= 0)
                {
                    qds.ErrMsg = "没有数据返回！";
                    qds.IsEnd = true;
                    qds.Result = false;
                    return;
                }

                int iRecordCount = 0;
                int iPageIndex = 0;
                int iIndexPage = 0;

                // Fetches up to 1000 signature rows, starting at page 0, for the current corp
                // name, with its quotes doubled. A null result, for example after a remote
                // failure, is passed to the update as it is.
                DataSet dsCheckSigData = GetFrmSigPicQueryDataSet(" and corpname='" + EscapeFilterLiteral(m_UserInfo.CorpName) + "'", "", 1000, ref iIndexPage, ref iPageIndex, ref iRecordCount, out strMsg);

                // The update's return value decides the outcome. On failure its message is
                // prefixed with an update-error text; on success it is appended to the success
                // text.
                bool b = UpdateCorpRegUserInfo(dsResult, dsCheckSigData, out strMsg);
                if (!b)
                {
                    qds.ErrMsg = "更新注册人员信息时报错：" + strMsg;
                    qds.IsEnd = true;
                    qds.Result = false;
                    return;
                }

                else
                {
                    qds.Result = true;
                    qds.ErrMsg = "获取注册人员信息成功！" + strMsg;
                    qds.IsEnd = true;
                    return;
                }
            }
        }


        /// <summary>
        /// Same flow as the previous handler, with the same IsEnd and Result rules, for the
        /// GetHNCorpRegUserInfo completion. The downloaded data is written through
        /// UpdateHNCorpRegUserInfo.
        /// </summary>
        void tempEIReceiveService_GetHNCorpRegUserInfoCompleted(object sender, GetHNCorpRegUserInfoCompletedEventArgs e)
        {
            EIReceiveService.EIReceiveService tempEIReceiveService = sender as EIReceiveService.EIReceiveService;
            tempEIReceiveService.Dispose();
            tempEIReceiveService = null;

            QEIDownLoadDataState qds = e.UserState as QEIDownLoadDataState;

            if (e.Error != null)
            {
                qds.ErrMsg = e.Error.Message;
                qds.IsEnd = true;
                qds.Result = false;
                return;
            }
            else
            {
                // Codes other than 1 end the download with the service's own message and Result
                // false.
                qds.Result = (e.Result == 1);
                if (e.Result != 1)
                {
                    qds.ErrMsg = e.strErrMsg;
                    qds.IsEnd = true;
                    return;
                }
                else if (e.strOutData == null)      //没有获取到对应的信息;
                {
                    qds.ErrMsg = "没有数据返回！";
                    qds.IsEnd = true;
                    qds.Result = false;
                    return;
                }


                string strMsg = "";
                DataSet dsResult = m_UserInfo.DecompressDataSet(e.strOutData, out strMsg);

                if (dsResult == null || dsResult.Tables[0].Rows.Count <= 0)
                {
                    qds.ErrMsg = "没有数据返回！";
                    qds.IsEnd = true;
                    qds.Result = false;
                    return;
                }

                int iRecordCount = 0;
                int iPageIndex = 0;
                int iIndexPage = 0;

                // Signature data for the current corp, up to 1000 rows from page 0, is fetched for
                // the update in the same way as in the other handler.
                DataSet dsCheckSigData = GetFrmSigPicQueryDataSet(" and corpname='" + EscapeFilterLiteral(m_UserInfo.CorpName) + "'", "", 1000, ref iIndexPage, ref iPageIndex, ref iRecordCount, out strMsg);

                bool b = UpdateHNCorpRegUserInfo(dsResult, dsCheckSigData, out strMsg);
                if (!b)
                {
                    qds.ErrMsg = "更新注册人员信息时报错：" + strMsg;
                    qds.IsEnd = true;
                    qds.Result = false;
                    return;
                }

                else
                {
                    qds.Result = true;
                    qds.ErrMsg = "获取注册人员信息成功！" + strMsg;
                    qds.IsEnd = true;
                    return;
                }
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted literal in a DataTable.Select
        /// filter or a remote filter string. For example, a'b becomes a''b, which the filter reads
        /// back as a'b. Null and DBNull.Value both become an empty string through Convert.ToString.
        /// </summary>
        private static string EscapeFilterLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}
