/*
 * Imports registered-staff records received from other provinces into local tables, and fetches
 * such records from remote signature-picture services. UpdateOutGXCorpRegUserInfo goes through the
 * incoming rows in one transaction. For each row it matches or creates a tbUserInfo person,
 * records the registration in tbRegThing, queues a GX_DeclareRegUser upload row and stores the
 * person's signature image, and it notes each person it handles in a small table. After
 * committing, it passes that table to SaveGXUserIDImageInfo, which uses a second transaction to
 * copy uploaded ID-card images into GX_DeclareUserImage and flag the declare rows. The download
 * methods start asynchronous queries, and their completion handlers decompress the reply, pass it
 * to UpdateOutZJCorpRegUserInfo and report through the QEIDownLoadDataState given as user state.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Common;
using BelralinDataBaseProxy;
using Epdm.OperationLogic;
using Epdm.OperationLogic.SigPicService;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 更新外省传入注册人员信息
        /// </summary>
        /// <param name="ds">外省传入数据</param>
        /// <param name="strErrMsg">错误返回信息</param>
        /// <returns>成功=true,不成功=false</returns>
        public bool UpdateOutGXCorpRegUserInfo(string strSoftProvinceNum, DataSet ds,DataSet dsFirstRegUser,int iDeclareType, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand command = null;
            BelralinTransaction transaction = null;
            BelralinDataAdapter sda = null;
            DataTable dtLocalRegUser = null;
            DataTable dtTechUser = null;
            DataTable dtLocalTechUser = null;
            string IDType = "";
            string IDCard = "";
            string IDCard18 = "";
            ArrayList alRowsProcessed = null;
            // If the connection cannot be opened, the method returns false with the message from
            // InitConnection, before any command or transaction exists.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                command = m_UserInfo.CreateCommand();
                // Every read and write in the loop below runs on this one command under this
                // transaction, so a failure on any row undoes the whole import.
                transaction = m_UserInfo.BeginTransaction();
                command.Transaction = transaction;
                sda = m_UserInfo.CreateDataAdapter(command);
                dtLocalRegUser = new DataTable();
                //取出本地已存在的外省注册人员信息
                sda.SelectCommand.CommandText = "select * from GX_DeclareRegUser where IsOutGX=1 and DeclareType=" + iDeclareType;
                // This snapshot is loaded once, before the loop, and is not refreshed, so
                // GX_DeclareRegUser rows inserted later in this run are not in it; repeats of a
                // person within this run are caught by alRowsProcessed instead.
                m_UserInfo.DataAdapterFill(sda, dtLocalRegUser);
                //如果是注册人员初始化申报，先取出所有本地已经有的技术负责人
                if (iDeclareType == 4)
                {
                    dtLocalTechUser = new DataTable();
                    sda.SelectCommand.CommandText = "select * from GX_DeclareRegUser where IsOutGX=1 and DeclareType=1 and IsUpload=1";
                    m_UserInfo.DataAdapterFill(sda, dtLocalTechUser);
                }
                // New person numbers continue from the current maximum and are raised after each
                // insert within this run. For example, a maximum of 57 gives 58 to the first new
                // person and 59 to the next. An empty table gives NULL, so numbering starts at 1.
                int UserNum = 1;
                command.CommandText = "select Max(UserNum) from tbUserInfo";
                object objUserNum = command.ExecuteScalar();
                if (objUserNum != null && objUserNum != DBNull.Value && objUserNum.ToString().Trim() != "")
                    UserNum = int.Parse(objUserNum.ToString()) + 1;
                // Holds the raw PersonCard18 strings already handled, so that the declare row and
                // images are written once per ID string even when the input repeats a person.
                alRowsProcessed = new ArrayList();
                // Collects name, upper-cased ID and ID type for each handled person. Its column
                // names are the ones SaveGXUserIDImageInfo reads from each row after the commit.
                DataTable dtProcessaed = new DataTable();
                dtProcessaed.Columns.Add("UserName");
                dtProcessaed.Columns.Add("IDCard");
                dtProcessaed.Columns.Add("IdTypeNum");
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    //默认为身份证
                    IDType = "001";
                    // IDType is set only here, so every person and image written by this method
                    // carries "001".
                    IDCard = "";
                    IDCard18 = "";
                    string strDepartNum = "-1";
                    string strUserNum = "-1";
                    // Both forms of the ID are kept: an 18-character value is stored as IDCard18
                    // and its ConvertIDCard result as IDCard, and any other length goes the
                    // opposite way. The lookup below can then match a local record stored in
                    // either form.
                    if (dr["PersonCard18"].ToString().Trim().Length == 18)
                    {
                        IDCard = ConvertIDCard(dr["PersonCard18"].ToString().Trim());
                        IDCard18 = dr["PersonCard18"].ToString().Trim();
                    }
                    else
                    {
                        IDCard = dr["PersonCard18"].ToString().Trim();
                        IDCard18 = ConvertIDCard(dr["PersonCard18"].ToString().Trim());
                    }
                    // A person matches on name plus either ID form. The result is the UserNum used
                    // for the registration and declare rows.
                    command.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@IDCard or IDCard=@IDCard18)";
                    command.Parameters.Clear();
                    command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", IDCard, -1));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard18", IDCard18, -1));
                    object oUserNum = command.ExecuteScalar();
                    command.Parameters.Clear();
                    if (oUserNum != null && oUserNum != DBNull.Value && oUserNum.ToString().Trim() != "")
                    {
                        strUserNum = oUserNum.ToString();
                        // For an existing person, the stored ID is replaced with the value exactly
                        // as it arrived, so whichever form it had locally, it now holds the
                        // incoming form.
                        command.CommandText = string.Format("update tbUserInfo set IdCard=@IDCard where UserNum={0}", oUserNum.ToString());
                        command.Parameters.Clear();
                        command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        command.CommandText = "select DepartNum from tbUserInfo where UserNum=" + oUserNum.ToString();
                        // The person's department is carried into DepartID of the declare row.
                        // Newly inserted people get -1 for both.
                        strDepartNum = command.ExecuteScalar().ToString();
                    }
                    else
                    {
                        // When no match exists, a person is created with department -1 and the
                        // next free number from UserNum, and the counter is then advanced.
                        command.CommandText = "insert into tbUserInfo(UserName,IDCard,DepartNum,UserNum) values(@UserName,@IDCard,-1,@UserNum)";
                        command.Parameters.Clear();
                        command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", UserNum, -1));
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                        strUserNum = UserNum.ToString();
                        strDepartNum = "-1";
                        UserNum++;
                    }
                    string RegEngineerTypeNum = "";
                    // The incoming specialty is translated to a local engineer type through the
                    // dictionary table. If no mapping exists, the tbRegThing step is skipped for
                    // this row.
                    command.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                    command.Parameters.Clear();
                    command.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyTypeNum", dr["SpecialtyTypeNum"], -1));
                    object oRegEngineerTypeNum = command.ExecuteScalar();
                    command.Parameters.Clear();
                    if (oRegEngineerTypeNum != null && oRegEngineerTypeNum != DBNull.Value)
                        RegEngineerTypeNum = oRegEngineerTypeNum.ToString();
                    if (RegEngineerTypeNum != "")
                    {
                        // One registration is kept per person and engineer type: an existing one
                        // has its certificate, seal and expiry date overwritten, and otherwise a
                        // new row is inserted. In both cases IsDownRegUser is set to 1.
                        command.CommandText = string.Format("Select count(*) from tbRegThing where UserNum={0} and RegEngineerTypeNum='{1}'", strUserNum, RegEngineerTypeNum);
                        object oRegThingNum = command.ExecuteScalar();
                        if (int.Parse(oRegThingNum.ToString()) > 0)
                        {
                            command.CommandText = "update tbRegThing set IsDownRegUser=1,RegCertNum=@RegCertNum,RegSealNum=@RegSealNum,AvailabilityDate=@AvailabilityDate where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                            command.Parameters.Clear();
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["CertNum"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["StampNum"], -1));
                            // The third CreateParamter argument is 2 for the date values in this
                            // method, 1 for image bytes and -1 for everything else.
                            command.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", dr["StampEffectDate"], 2));
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                        }
                        else
                        {
                            command.CommandText = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@AvailabilityDate,1)";
                            command.Parameters.Clear();
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["CertNum"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["StampNum"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", dr["StampEffectDate"], 2));
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                        }
                    }

                    // This check comes after the tbUserInfo and tbRegThing writes, so a person
                    // appearing twice with two specialties still gets both registrations but only
                    // one declare row and one image pass.
                    if (alRowsProcessed.Contains(dr["PersonCard18"].ToString()))
                    {
                        continue;
                    }
                    else
                    {
                        alRowsProcessed.Add(dr["PersonCard18"].ToString());
                    }
                    //插入需要上传的技术负责人信息
                    DataRow[] drRegUser = dtLocalRegUser.Select(string.Format("UserName='{0}' and IDCard='{1}'", dr["PersonName"], dr["PersonCard18"]));
                    if (drRegUser == null || (drRegUser != null && drRegUser.Length == 0))
                    {
                        //如果是注册人员初始化，只上传当次初始化的技术负责人信息
                        if (iDeclareType == 4&&dsFirstRegUser!=null)
                        {
                            // For declare type 4, people listed in dsFirstRegUser are skipped
                            // entirely. The continue also bypasses dtProcessaed and the
                            // signature-image step for them.
                            DataRow[] drRegUserFirst = dsFirstRegUser.Tables[0].Select(string.Format("UserName='{0}' and IDCard='{1}'", dr["PersonName"],dr["PersonCard18"]));
                            if (drRegUserFirst != null&&drRegUserFirst.Length>0)
                            {
                                continue;
                            }
                        }
                        // New declare rows start as not uploaded, with all five image flags at 0
                        // and IsOutGX at 1. The flags are set later by the image steps.
                        command.CommandText = "insert into GX_DeclareRegUser(DeclareID,UserNum,UserName,IdTypeNum,IDCard,DeclareType,CreateDate,IsUpload,DepartID,IsExistSigPic,IsExistIDCardImage,IsExistGraduateImage,IsExistTitleImage,IsExistRegCertImage,IsOutGX,SoftProvinceNum) values(@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@DeclareType,@CreateDate,@IsUpload,@DepartID,0,0,0,0,0,1,@SoftProvinceNum)";
                        command.Parameters.Clear();
                        // Format "B" gives a braced GUID string, which becomes the DeclareID that
                        // the image rows point to.
                        command.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID",Guid.NewGuid().ToString("B"), -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", IDType, -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@DeclareType", iDeclareType, -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@IsUpload", 0, -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@DepartID", strDepartNum, -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@SoftProvinceNum", strSoftProvinceNum, -1));
                        command.ExecuteNonQuery();
                        command.Parameters.Clear();
                    }

                    DataRow ndr = dtProcessaed.NewRow();
                    ndr["UserName"] = dr["PersonName"];
                    // Upper-casing means a lowercase letter in the incoming ID string is stored in
                    // capitals for the ID-card image lookup in SaveGXUserIDImageInfo.
                    ndr["IDCard"] = (dr["PersonCard18"].ToString()).ToUpper();
                    ndr["IdTypeNum"] = IDType;
                    dtProcessaed.Rows.Add(ndr);
                    //更新需要上传的注册人员个人签章图片信息
                    //判断技术负责人是否已经存在本地传输表中
                    //如果存在就更新需要上传的图片信息
                    command.CommandText = string.Format("Select DeclareID,UserNum,IdTypeNum from GX_DeclareRegUser where UserName=@UserName and IDCard=@IDCard and IsOutGX=1 and DeclareType={0}", iDeclareType);
                    command.Parameters.Clear();
                    command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                    dtTechUser = new DataTable();
                    m_UserInfo.DataAdapterFill(sda, dtTechUser);
                    command.Parameters.Clear();
                    if (dtTechUser.Rows.Count > 0)
                    {                     
                        // The incoming signature picture decides the IsExistSigPic flag on every
                        // matching declare row of this declare type.
                        if (dr["SigPic"]!=DBNull.Value)
                        {
                            command.CommandText = string.Format("Update GX_DeclareRegUser set IsExistSigPic=1 where UserName=@UserName and IDCard=@IDCard and IsOutGX=1 and DeclareType={0}", iDeclareType);
                            command.Parameters.Clear();
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                        }
                        //签章不存在
                        else
                        {
                            // Without a picture, the flag is cleared and every stored signature
                            // image (ImageType 0) for this name and ID is deleted. The continue
                            // then skips the image upsert, but the person is already in
                            // dtProcessaed, so the ID-card image step still runs for them.
                            command.CommandText = string.Format("Update GX_DeclareRegUser set IsExistSigPic=0 where UserName=@UserName and IDCard=@IDCard and IsOutGX=1 and DeclareType={0}", iDeclareType);
                            command.Parameters.Clear();
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                            //存在的图片也给清空了
                            command.CommandText = "delete from GX_DeclareUserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                            continue;
                        }
                        // An existing signature image is looked for only under the DeclareID of
                        // the first declare row found above.
                        command.CommandText = "Select count(*) from GX_DeclareUserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0 AND DeclareID=@DeclareID";
                        command.Parameters.Clear();
                        command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", dtTechUser.Rows[0]["DeclareID"].ToString(), -1));
                        object oRecordNum = command.ExecuteScalar();
                        command.Parameters.Clear();
                        //存在就更新图片信息
                        if (int.Parse(oRecordNum.ToString()) > 0)
                        {
                            // This update matches on name, ID and ImageType 0 only, so it rewrites
                            // the picture on every signature image row for this person.
                            command.CommandText = "update GX_DeclareUserImage set UserImage=@UserImage where UserName=@UserName and IDCard=@IDCard and ImageType=0";
                            command.Parameters.Clear();
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", dr["SigPic"],1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                        }
                        else
                        {
                            // A new signature image row takes its DeclareID, UserNum and IdTypeNum
                            // from the declare row, with ImgIndex 1 and this province number.
                            command.CommandText = "insert into GX_DeclareUserImage(ImageID,DeclareID,UserNum,UserName,IdTypeNum,IDCard,ImageType,UserImage,ImgIndex,SoftProvinceNum) values(@ImageID,@DeclareID,@UserNum,@UserName,@IdTypeNum,@IDCard,@ImageType,@UserImage,@ImgIndex,@SoftProvinceNum)";
                            command.Parameters.Clear();
                            command.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", Guid.NewGuid().ToString("B"), -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", dtTechUser.Rows[0]["DeclareID"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dtTechUser.Rows[0]["UserNum"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", dtTechUser.Rows[0]["IdTypeNum"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["PersonCard18"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@ImageType", "0", -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", dr["SigPic"], 1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", "1", -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@SoftProvinceNum", strSoftProvinceNum, -1));
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                        }
                    }
                }
                
                // The import is committed before the ID-card image pass. If SaveGXUserIDImageInfo
                // then fails, the method returns false with its message, but the rows written here
                // stay committed.
                transaction.Commit();
                //保存技术负责人图片信息
                if (!SaveGXUserIDImageInfo(iDeclareType, 2, dtProcessaed, out strErrMsg))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception before the commit undoes every row of this run. The caller
                // receives only the exception message.
                if (transaction != null)
                    transaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on every path, including the early return after a failed image
                // pass.
                if (command != null)
                    command.Dispose();
                if (transaction != null)
                    transaction.Dispose();
                m_UserInfo.CloseConnection();
                transaction = null;
                command = null;
            }
        }

        /// <summary>
        /// Copies each listed person's uploaded ID-card image from tbUserIDCardInfo into
        /// GX_DeclareUserImage as ImageType 1, and sets IsExistIDCardImage on that person's declare
        /// row. UserType picks the declare table: 1 picks GX_DeclareTechUser and 2 picks
        /// GX_DeclareRegUser, for declare types 1 and 4. UserDt must have UserName, IDCard and
        /// IdTypeNum columns. All writes share one transaction, which is rolled back and returns
        /// false with the message on any exception.
        /// </summary>
        public bool SaveGXUserIDImageInfo(int DeclareType, int UserType, DataTable UserDt, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand command = null;
            BelralinDataAdapter sda = null;
            DataTable dt = null;
            BelralinTransaction Trans = null;
            //连接数据库
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                dt = new DataTable();
                command = m_UserInfo.CreateCommand();
                Trans = m_UserInfo.BeginTransaction();
                command.Transaction = Trans;
                sda = m_UserInfo.CreateDataAdapter(command);
                string addWhere = "";
                // The table name is formatted into the SQL below, because parameters cannot name a
                // table. Combinations other than the four listed leave it empty.
                if (UserType == 1 && (DeclareType == 1 || DeclareType == 4))
                {
                    addWhere = "GX_DeclareTechUser";
                }
                else if (UserType == 2 && (DeclareType == 1 || DeclareType == 4))
                {
                    addWhere = "GX_DeclareRegUser";
                }
                foreach (DataRow dr in UserDt.Rows)
                {
                    dt = new DataTable();
                    string GetImageDateSql = "SELECT UserNum,UserName,IDCard,UserImage FROM tbUserIDCardInfo WHERE UserName=@UserName AND IDCard=@IDCard AND IsUpload='{0}'";
                    // Only ID-card records already marked IsUpload 1 are copied. People without
                    // such a record are left unchanged.
                    sda.SelectCommand.CommandText = string.Format(GetImageDateSql, 1);
                    sda.SelectCommand.Parameters.Clear();
                    sda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    sda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    m_UserInfo.DataAdapterFill(sda, dt);
                    sda.SelectCommand.Parameters.Clear();
                    if (dt.Rows.Count > 0)
                    {
                        string SelectDeclareIDByNerSql = "SELECT distinct DeclareID FROM {0} WHERE UserName=@UserName AND IdCard=@IDCard AND DeclareType={1}";
                        command.CommandText = string.Format(SelectDeclareIDByNerSql, addWhere, DeclareType);
                        command.Parameters.Clear();
                        command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                        // The first DeclareID found for this person in the chosen table becomes
                        // the key for both the image lookup and the flag update.
                        string StrDeclareId = command.ExecuteScalar().ToString();
                        command.Parameters.Clear();

                        // ImageType 1 marks ID-card images here, and 0 marks the signature images
                        // written by UpdateOutGXCorpRegUserInfo.
                        command.CommandText = "SELECT COUNT(*) FROM GX_DeclareUserImage WHERE UserName=@UserName AND IDCard=@IDCard AND ImageType='1' AND DeclareID=@DeclareID";
                        command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                        command.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", StrDeclareId, -1));
                        int RecordNumID = Convert.ToInt32(command.ExecuteScalar().ToString());
                        command.Parameters.Clear();
                        // If an ID-card image already exists for this declaration, only the flag
                        // is set and the stored picture is not replaced.
                        if (RecordNumID > 0)
                        {
                            string UpdateDeclareUserImageUpdateSql = "UPDATE {0} SET IsExistIDCardImage=1 WHERE  UserName=@UserName AND IDCard=@IDCard AND DeclareType={1} AND DeclareID=@DeclareID";
                            command.CommandText = string.Format(UpdateDeclareUserImageUpdateSql, addWhere, DeclareType);
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", StrDeclareId, -1));
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                        }
                        else
                        {
                            // Only the first matching ID-card record is used. A record with an
                            // empty image is skipped, so no image row is added and the flag is not
                            // set.
                            DataRow dr1 = dt.Rows[0];
                            if (dr1["UserImage"].ToString().Length > 0 && dr1["UserImage"] != null)
                            {
                                string StrImageID = Guid.NewGuid().ToString("B");
                                // The image row copies number, name, ID and picture from the
                                // ID-card record. Only IdTypeNum comes from the caller's row.
                                // ImageType and ImgIndex are fixed at 1, and no SoftProvinceNum is
                                // written.
                                command.CommandText = @"INSERT INTO GX_DeclareUserImage(ImageID,DeclareID,UserNum,UserName,IdTypeNum,
                                                                             IDCard,ImageType,UserImage,ImgIndex)
                                                                     VALUES(@ImageID,@DeclareID,@UserNum,@UserName,@IdTypeNum,
                                                                             @IDCard,1,@UserImage,1)";
                                command.Parameters.Clear();
                                command.Parameters.Add(m_UserInfo.CreateParamter("@ImageID", StrImageID, -1));
                                command.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", StrDeclareId, -1));
                                command.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr1["UserNum"], -1));
                                command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr1["UserName"], -1));
                                command.Parameters.Add(m_UserInfo.CreateParamter("@IdTypeNum", dr["IdTypeNum"], -1));
                                command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr1["IDCard"], -1));
                                command.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", dr1["UserImage"], 1));
                                command.ExecuteNonQuery();
                                command.Parameters.Clear();
                                // The flag is set only after the insert succeeds, so it is set
                                // only when an image row exists in the same transaction.
                                string PUpdateDeclareUserImageUpdateSql = "UPDATE {0} SET IsExistIDCardImage=1 WHERE  UserName=@UserName AND IDCard=@IDCard AND DeclareType={1} AND DeclareID=@DeclareID";
                                command.CommandText = string.Format(PUpdateDeclareUserImageUpdateSql, addWhere, DeclareType);
                                command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                                command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                                command.Parameters.Add(m_UserInfo.CreateParamter("@DeclareID", StrDeclareId, -1));
                                command.ExecuteNonQuery();
                                command.Parameters.Clear();

                            }
                        }
                    }

                }
                // The whole person list is committed together; one failing person rolls back the
                // flags and images of all the others.
                Trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (Trans != null)
                {
                    Trans.Rollback();
                }
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The last per-person table, the command and the transaction are released, and the
                // connection is closed whether the method succeeded or not.
                if (dt != null)
                {
                    dt.Dispose();
                }
                if (command != null)
                    command.Dispose();

                dt = null;
                command = null;
                sda = null;
                if (Trans != null)
                {
                    Trans.Dispose();
                }
                Trans = null;
                m_UserInfo.CloseDbDataAdapter(sda);
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 下载国内各地方注册人员及技术负责人信息
        /// </summary>
        /// <param name="tempQEIDownLoadDataState">下载数据所需参数</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DownLoadOutZJCorpRegUserInfo(QEIDownLoadDataState tempQEIDownLoadDataState, int iDeclareType, out string strErrMsg)
        {
            // Starts a background query for this company's registered staff and returns before the
            // data arrives. The outcome is written later into tempQEIDownLoadDataState by one of
            // the completion handlers below.
            strErrMsg = "";
            Epdm.OperationLogic.SigPicService.SigPicService tempManageService = null;
            int Operation = 0;
            int IdentifyID = 0;
            int ZZSubFlag = 0;
            // A page size of 1000 is sent, together with zero identify, flag and operation values
            // and an empty specialty number.
            int PageSize = 1000;     //每页大小
            string SpecialtyTypeNum = "";
            // The company name is placed inside a quoted SQL fragment for the service, so each
            // single quote is doubled. For example, A'B is sent as 'A''B'.
            string NameWhereSql = " and corpname='" + (m_UserInfo.CorpName ?? "").Replace("'", "''") + "'";
            try
            {
                // This service is asked only for specialty types 2 and 12.
                // DownLoadOutZJCorpRegUserInfo_Center asks the central service for all other
                // types.
                NameWhereSql += " and SpecialtyTypeNum in (2,12)"; 
                m_UserInfo.GetSigPicService2(out tempManageService);
                // Declare type 1 is handled by the first handler, and every other value by the
                // second handler, which imports as declare type 4.
                if (iDeclareType == 1)
                    tempManageService.GetFrmSigPicQueryDataSetCompleted += new Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventHandler(tempManageService_GetFrmSigPicQueryDataSetCompleted);
                else
                    tempManageService.GetFrmSigPicQueryDataSetCompleted += new Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventHandler(tempManageService_GetFrmSigPicQueryDataSetCompleted2);
                tempManageService.GetFrmSigPicQueryDataSetAsync(NameWhereSql, SpecialtyTypeNum, PageSize, IdentifyID, ZZSubFlag, Operation, tempQEIDownLoadDataState);
                // True means only that the request was sent. Success or failure of the download
                // itself is reported through the state object's Result and ErrMsg.
                return true;
            }
            catch (Exception)
            {
                // A failure while getting the service or starting the call releases the service.
                // It reports a fixed "cannot connect to the remote server" message instead of the
                // exception text.
                if (tempManageService != null) tempManageService.Dispose();
                tempManageService = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
        }

        /// <summary>
        /// 下载国内各地方注册人员及技术负责人信息:中心
        /// </summary>
        /// <param name="tempQEIDownLoadDataState">下载数据所需参数</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool DownLoadOutZJCorpRegUserInfo_Center(QEIDownLoadDataState tempQEIDownLoadDataState, int iDeclareType, out string strErrMsg)
        {
            // Works like DownLoadOutZJCorpRegUserInfo but sends the request to the central service
            // and excludes specialty types 2 and 12. The completion handlers and the reporting
            // through the state object are the same.
            strErrMsg = "";
            Epdm.OperationLogic.SigPicService.SigPicService tempManageService = null;
            int Operation = 0;
            int IdentifyID = 0;
            int ZZSubFlag = 0;
            int PageSize = 1000;     //每页大小
            string SpecialtyTypeNum = "";
            string NameWhereSql = " and corpname='" + (m_UserInfo.CorpName ?? "").Replace("'", "''") + "'"; 
            try
            {
                NameWhereSql += " and SpecialtyTypeNum not in (2,12)";
                // Unlike the other download, the service object is returned directly instead of
                // through an out parameter.
                tempManageService = m_UserInfo.GetSigPicService_Center();
                if (iDeclareType == 1)
                    tempManageService.GetFrmSigPicQueryDataSetCompleted += new Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventHandler(tempManageService_GetFrmSigPicQueryDataSetCompleted);
                else
                    tempManageService.GetFrmSigPicQueryDataSetCompleted += new Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventHandler(tempManageService_GetFrmSigPicQueryDataSetCompleted2);
                tempManageService.GetFrmSigPicQueryDataSetAsync(NameWhereSql, SpecialtyTypeNum, PageSize, IdentifyID, ZZSubFlag, Operation, tempQEIDownLoadDataState);
                return true;
            }
            catch (Exception)
            {
                if (tempManageService != null) tempManageService.Dispose();
                tempManageService = null;
                strErrMsg = "无法连接主管部门远程服务器！";
                return false;
            }
        }

        /// <summary>
        /// Completion handler for declare type 1. The service is released first, because each
        /// download creates its own instance. Every outcome then sets IsEnd to true on the state
        /// object, so a caller waiting on IsEnd always sees the download finish, with Result and
        /// ErrMsg telling success from failure.
        /// </summary>
        private void tempManageService_GetFrmSigPicQueryDataSetCompleted(object sender, Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventArgs e)
        {
            Epdm.OperationLogic.SigPicService.SigPicService tempManageService = sender as Epdm.OperationLogic.SigPicService.SigPicService;
            tempManageService.Dispose();
            tempManageService = null;

            // The state object is the one passed as the last argument of
            // GetFrmSigPicQueryDataSetAsync.
            QEIDownLoadDataState tempQEIDownLoadDataState = e.UserState as QEIDownLoadDataState;
            if (e.Error != null)
            {
                tempQEIDownLoadDataState.ErrMsg = e.Error.Message;
                tempQEIDownLoadDataState.IsEnd = true;
                tempQEIDownLoadDataState.Result = false;
            }
            else
            {
                // A missing result without a transport error counts as a failure, and the
                // service's own message is passed on.
                tempQEIDownLoadDataState.Result = e.Result != null;
                if (e.Result == null)
                {
                    tempQEIDownLoadDataState.ErrMsg = e.strErrMsg;
                    tempQEIDownLoadDataState.IsEnd = true;
                }
                else
                {
                    string tempresultmsg = "";
                    // The reply arrives compressed and is unpacked into a DataSet before it is
                    // used. An unpacked set with no rows in its first table is reported the same
                    // way as a failed unpack.
                    DataSet tempDataSet = m_UserInfo.DecompressDataSet(e.Result, out tempresultmsg);
                    if (tempDataSet == null || tempDataSet.Tables[0].Rows.Count <= 0)
                    {
                        tempQEIDownLoadDataState.ErrMsg = "没有数据返回！";
                        tempQEIDownLoadDataState.IsEnd = true;
                        tempQEIDownLoadDataState.Result = false;
                    }
                    else
                    {
                        // Rows are imported with declare type 1 and no first-time list. The
                        // message returned by the import replaces the unpack message and is
                        // appended to the success text.
                        bool result = UpdateOutZJCorpRegUserInfo(tempDataSet, null, 1, out tempresultmsg);
                        if (!result)
                        {
                            tempQEIDownLoadDataState.ErrMsg = "更新注册人员信息时报错：" + tempresultmsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                            tempQEIDownLoadDataState.Result = false;
                        }
                        else
                        {
                            tempQEIDownLoadDataState.Result = true;
                            tempQEIDownLoadDataState.ErrMsg = "获取注册人员信息成功！" + tempresultmsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Completion handler for every declare type other than 1. It does the same as the first
        /// handler, but it imports as declare type 4 and passes along the first-time data set
        /// carried in the state object.
        /// </summary>
        private void tempManageService_GetFrmSigPicQueryDataSetCompleted2(object sender, Epdm.OperationLogic.SigPicService.GetFrmSigPicQueryDataSetCompletedEventArgs e)
        {
            Epdm.OperationLogic.SigPicService.SigPicService tempManageService = sender as Epdm.OperationLogic.SigPicService.SigPicService;
            tempManageService.Dispose();
            tempManageService = null;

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
                    string tempresultmsg = "";
                    DataSet tempDataSet = m_UserInfo.DecompressDataSet(e.Result, out tempresultmsg);
                    if (tempDataSet == null || tempDataSet.Tables[0].Rows.Count <= 0)
                    {
                        tempQEIDownLoadDataState.ErrMsg = "没有数据返回！";
                        tempQEIDownLoadDataState.IsEnd = true;
                        tempQEIDownLoadDataState.Result = false;
                    }
                    else
                    {
                        // The state object's ds is passed as the first-time list. Its people are
                        // excluded from new declare rows during a type 4 import.
                        bool result = UpdateOutZJCorpRegUserInfo(tempDataSet, tempQEIDownLoadDataState.ds, 4, out tempresultmsg);
                        if (!result)
                        {
                            tempQEIDownLoadDataState.ErrMsg = "更新注册人员信息时报错：" + tempresultmsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                            tempQEIDownLoadDataState.Result = false;
                        }
                        else
                        {
                            tempQEIDownLoadDataState.Result = true;
                            tempQEIDownLoadDataState.ErrMsg = "获取注册人员信息成功！" + tempresultmsg;
                            tempQEIDownLoadDataState.IsEnd = true;
                        }
                    }
                }
            }

        }

    }

}
