/*
 * Saves one record, made of a tbUpFile header row and rows in four tbXJCaseSingle* detail tables,
 * from a DataSet the caller supplies, and reads a filtered staff list for the caller to pick from.
 * Both methods open a connection through m_UserInfo, build their commands from it and close it in
 * finally, so each call stands on its own. The save first derives a bar code. Then, in one
 * transaction, it creates or renumbers the header, deletes the old detail rows and inserts the new
 * ones, rolling back on any exception. The read chooses its SQL by database type and returns a
 * table with an extra IsSelected column.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;


namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        #region 数据
        #endregion

        #region 华北
        #region 新疆
        /// <summary>
        /// Returns true after committing. On failure it returns false, puts the exception message
        /// in strErrMsg and resets strID to its input. A strID of "" or "-1" means a new record;
        /// any other value is taken as an existing UpFileNum. On success strID holds the header's
        /// new number, which changes even for an existing record because that header is renumbered
        /// to max+1. ds must hold the tables tbXJCaseSingleBasicInfo, tbXJCaseSingleProject,
        /// tbXJCaseSingleTechPeople and tbXJCaseSingleHead; a missing table throws inside the try
        /// and causes a rollback.
        /// </summary>
        public bool SaveXinJiangSingleRecordData(ref string strID, string strUpFileName, string strCaseYear, string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";

            // Kept so the catch can give the caller back the ID it passed in, because strID is
            // reassigned before the detail inserts run.
            string strOldID = strID;
            BelralinTransaction ct = null;
            BelralinCommand cmd = null;

            object o;
            string strNewID = "";
            // Mixes format slots with parameters. string.Format fills {0}, {1}, {3} and {4}, while
            // the name and city go through @UpFileName and @OwnerCity. The {2} and {5} arguments
            // passed later therefore never appear in the text.
            string strSqlUpfileInfo = @"INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{3}',{4},@OwnerCity)";
            // Each detail insert runs once per DataSet row with a fresh parameter set, and
            // @CaseNum always receives the final strID, never the row's own CaseNum column.
            string strSqlBasicInfo = @"INSERT INTO tbXJCaseSingleBasicInfo(CaseNum,CorpName,Address,Postalcode,LicenseNum,RegPrin,PrincipalUnitNum,AptitudeContent,CertNum,LinkPhone,LegalMan,LegalManDuty,LegalManTitleName,LegalManPhone,TechMan,TechManDuty,TechManTitleName,TechManPhone,BarCode,EconTypeNum,CorpCode,StateNum,OwnerCity,DeclareDate,CaseYear,CityNum,CityName) values(@CaseNum,@CorpName,@Address,@Postalcode,@LicenseNum,@RegPrin,@PrincipalUnitNum,@AptitudeContent,@CertNum,@LinkPhone,@LegalMan,@LegalManDuty,@LegalManTitleName,@LegalManPhone,@TechMan,@TechManDuty,@TechManTitleName,@TechManPhone,@BarCode,@EconTypeNum,@CorpCode,@StateNum,@OwnerCity,@DeclareDate,@CaseYear,@CityNum,@CityName)";
            string strSqlTechPeopleInfo = @"INSERT INTO tbXJCaseSingleTechPeople(CaseNum,UserNum,UserName,TechTitleNum,SpecialtyName,Sex,IDCard,RegEngineerTypeNum,Memo,SortNum) values(@CaseNum,@UserNum,@UserName,@TechTitleNum,@SpecialtyName,@Sex,@IDCard,@RegEngineerTypeNum,@Memo,@SortNum)"; 
            string strSqlProjectInfo = @"insert into tbXJCaseSingleProject(CaseNum,OpName,BuildCorpName,BuildLinkPhone,OpSize,BuildAddr,UndertakeWay,OpHead,OpHeadIDCard,OpHeadDuty,OpHeadTitle,OpHeadSex,OpHeadNation,OpTechMan,OpTechManIDCard,OpTechManTitle,OpTechManSex,OpTechManNation,XJLinkMan,XJLinkManIDCard,XJLinkManPhone,XJLinkManTitle,XJLinkManSex,XJLinkManNation,ProjectCityName,Invest,StructType,EconCorpName,EconCertContent,CensorShipName,CensorState,EconDesignDate,EconDesignFee) values(@CaseNum,@OpName,@BuildCorpName,@BuildLinkPhone,@OpSize,@BuildAddr,@UndertakeWay,@OpHead,@OpHeadIDCard,@OpHeadDuty,@OpHeadTitle,@OpHeadSex,@OpHeadNation,@OpTechMan,@OpTechManIDCard,@OpTechManTitle,@OpTechManSex,@OpTechManNation,@XJLinkMan,@XJLinkManIDCard,@XJLinkManPhone,@XJLinkManTitle,@XJLinkManSex,@XJLinkManNation,@ProjectCityName,@Invest,@StructType,@EconCorpName,@EconCertContent,@CensorShipName,@CensorState,@EconDesignDate,@EconDesignFee)";
            string strSqlHeadInfo = @"INSERT INTO tbXJCaseSingleHead(CaseNum,UserNum,UserName,TechTitleName,RegCertNum,IDCard,RegEngineerTypeName,SortNum) values(@CaseNum,@UserNum,@UserName,@TechTitleName,@RegCertNum,@IDCard,@RegEngineerTypeName,@SortNum)";

            string strCorpCode = "";
            string strBarCode = "";
            string strTemp = "";
            int intTemp = 0;

            // If the connection fails, strErrMsg comes from InitConnection and the method returns
            // before the try, so there is no command or transaction to clean up.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;


            try
            {

                #region 得到条形码
                cmd = m_UserInfo.CreateCommand();

                #region 统一社会信用代码
                // ExecuteScalar returns the first column of the first row. If tbCorpBasicInfo is
                // empty the result is null and ToString throws, which lands in the catch before
                // any transaction exists.
                cmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                o = cmd.ExecuteScalar();
                strCorpCode = o.ToString();
                #endregion

                #region 生成条形码
                // The prefix is the corp code, the current year and month, and the literal 52. The
                // finished code adds a six-character running number per prefix. This lookup runs
                // before BeginTransaction.
                strBarCode = strCorpCode + System.DateTime.Now.ToString("yyyyMM") + "52";
                // LIKE 'prefix%' keeps only this corp's codes for this month. Max compares them as
                // text, which matches numeric order as long as every suffix is six digits wide.
                cmd.CommandText = string.Format("Select Max(BarCode) from tbXJCaseSingleBasicInfo where BarCode like '{0}%'",strBarCode);
                o = cmd.ExecuteScalar();
                if (o == null || o == DBNull.Value || o.ToString() == "")
                {
                    // No code exists yet for this prefix, so numbering starts at 000001.
                    strTemp = "000001";
                }
                else
                {
                    strTemp = o.ToString();
                    strTemp = strTemp.Substring(strTemp.Length - 6); //取6位
                    // int.Parse throws on a non-numeric tail, which aborts the save through the
                    // catch.
                    intTemp = int.Parse(strTemp);
                    intTemp = intTemp + 1;
                    // Adding 1000000 and dropping the first character pads the number to six
                    // digits. For example, a last suffix of 000041 gives 41, then 42, then
                    // 1000042, then 000042.
                    intTemp = 1000000 + intTemp;
                    strTemp = intTemp.ToString().Substring(1);
                }
                strBarCode = strBarCode + strTemp;
                #endregion
                #endregion

                #region 处理案卷信息
                // True means strID names an existing header that must be updated and renumbered;
                // the new-record branch sets it false after inserting the header.
                bool blnNeedInsertUpFile = true;
                // Everything from here to Commit shares this transaction, so the header change,
                // the deletes and the inserts succeed or roll back together.
                ct = m_UserInfo.BeginTransaction();
                cmd.Transaction = ct;

                if (strID == "" || strID == "-1")
                {
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    o = cmd.ExecuteScalar();

                    // A null, DBNull or non-positive maximum, such as an empty table or one
                    // holding only -1, starts numbering at 1. Otherwise the next number is max+1,
                    // so a maximum of 57 gives 58.
                    if (o != null && o != DBNull.Value && int.Parse(o.ToString()) > 0)//upfilenum为-1
                        strNewID = (int.Parse(o.ToString()) + 1).ToString();
                    else
                        strNewID = "1";

                    // The header is written with type number 15, the current timestamp and the
                    // current user's ID.
                    strSqlUpfileInfo = string.Format(strSqlUpfileInfo, strNewID, 15, strUpFileName, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),m_UserInfo.UserID,strOwnerCity);
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    cmd.CommandText = strSqlUpfileInfo;
                    cmd.ExecuteNonQuery();
                    // From here strID is the new header number, so the deletes that follow find
                    // nothing for a new record.
                    strID = strNewID;
                    blnNeedInsertUpFile = false;
                }


                //删除Casenum为strID的
                cmd.Parameters.Clear();
                // @CaseNum stays in the collection through the deletes and is reused by the header
                // update and the renumbering below, so Parameters must not be cleared before those
                // statements.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                // Detail rows are replaced as a whole: every old row for this number is removed
                // and the DataSet rows are inserted again, so rows absent from ds disappear.
                cmd.CommandText = "delete from tbXJCaseSingleTechPeople  where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbXJCaseSingleProject where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbXJCaseSingleBasicInfo where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbXJCaseSingleHead where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();

                if (blnNeedInsertUpFile)
                {
                    // Added next to the @CaseNum that is still present. CreateDate and UserNum are
                    // formatted into the text, and SENDSUCCESSTIME is reset to null.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    cmd.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@CaseNum", strID, m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    cmd.ExecuteNonQuery();

                    // Uses the same max+1 rule as a new header, and the maximum still includes
                    // this record's current number. For example, editing 12 while the maximum is
                    // 40 moves the record to 41.
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    o = cmd.ExecuteScalar();
                    if (o != null && o != DBNull.Value && int.Parse(o.ToString()) > 0)//upfilenum为-1
                        strNewID = (int.Parse(o.ToString()) + 1).ToString();
                    else
                        strNewID = "1";
                    // Only {1} is taken from the format arguments. The row is found by @CaseNum,
                    // which is still the old number, and then strID switches to the new one. The
                    // detail rows were deleted under the old number and are inserted under the new
                    // one.
                    cmd.CommandText = string.Format("update  tbupfile set UpFileNum={1} where UpFileNum =@CaseNum ", strID, strNewID);
                    cmd.ExecuteNonQuery();
                    strID = strNewID;
                }
                #endregion

                #region 保存基本信息表
                // Every basic-info row gets the same generated bar code, plus the caller's owner
                // city and case year, in place of any values in the row.
                foreach (object o1 in ds.Tables["tbXJCaseSingleBasicInfo"].Rows)
                {
                    DataRow row;
                    row = (DataRow)o1;

                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlBasicInfo;

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", row["CorpName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", row["Address"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Postalcode", row["Postalcode"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", row["LicenseNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", row["RegPrin"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", row["PrincipalUnitNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeContent", row["AptitudeContent"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", row["CertNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", row["LinkPhone"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", row["LegalMan"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", row["LegalManDuty"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManTitleName", row["LegalManTitleName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManPhone", row["LegalManPhone"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", row["TechMan"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty", row["TechManDuty"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitleName", row["TechManTitleName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManPhone", row["TechManPhone"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", row["EconTypeNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", row["CorpCode"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", row["StateNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    // DeclareDate, like EconDesignDate below, goes through the three-argument
                    // CreateParamter overload with 2, unlike the other columns.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", row["DeclareDate"],2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", row["CityNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityName", row["CityName"]));
                    cmd.ExecuteNonQuery();
                }
                #endregion

                #region 保存工程明细信息表
                // Each project row is inserted as it is apart from CaseNum. Columns are read by
                // name, so a missing column throws and rolls the save back.
                foreach (object o1 in ds.Tables["tbXJCaseSingleProject"].Rows)
                {
                    DataRow row;
                    row = (DataRow)o1;

                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlProjectInfo;

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", row["OpName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", row["BuildCorpName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildLinkPhone", row["BuildLinkPhone"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", row["OpSize"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddr", row["BuildAddr"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UndertakeWay", row["UndertakeWay"]));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHead", row["OpHead"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadIDCard", row["OpHeadIDCard"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadDuty", row["OpHeadDuty"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadTitle", row["OpHeadTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadSex", row["OpHeadSex"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadNation", row["OpHeadNation"]));


                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechMan", row["OpTechMan"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManIDCard", row["OpTechManIDCard"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManTitle", row["OpTechManTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManSex", row["OpTechManSex"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManNation", row["OpTechManNation"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkMan", row["XJLinkMan"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManIDCard", row["XJLinkManIDCard"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManPhone", row["XJLinkManPhone"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManTitle", row["XJLinkManTitle"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManSex", row["XJLinkManSex"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManNation", row["XJLinkManNation"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectCityName", row["ProjectCityName"]));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Invest", row["Invest"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@StructType", row["StructType"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconCorpName", row["EconCorpName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconCertContent", row["EconCertContent"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorShipName", row["CensorShipName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorState", row["CensorState"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignDate", row["EconDesignDate"],2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignFee", row["EconDesignFee"]));

                    cmd.ExecuteNonQuery();
                }
                #endregion

                #region 保存人员信息表
                // Sorting by SpecialtyName, then TechTitleNum, decides SortNum. The first person
                // in that order gets 1 and the next gets 2, whatever the table's own row order is.
                DataView dv = new DataView(ds.Tables["tbXJCaseSingleTechPeople"]);
                dv.Sort = "SpecialtyName asc,TechTitleNum asc";
                int index1 = 0;
                foreach (DataRowView row in dv)
                {
                    index1 = index1 + 1;
                    // SortNum is stored in the row through the view and read back from it for the
                    // insert.
                    row["SortNum"] = index1;

                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlTechPeopleInfo;

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", row["UserNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", row["UserName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", row["TechTitleNum"]));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", row["SpecialtyName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", row["Sex"]));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", row["IDCard"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", row["RegEngineerTypeNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", row["Memo"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["SortNum"]));
                    cmd.ExecuteNonQuery();
                }
                // The view is released once all the people rows are written; an earlier exception
                // skips this line.
                dv.Dispose(); dv = null;
                #endregion

                #region 保存首席专家&执业注册证书编号信息表
                int intIndex = 0;
                // Head rows keep the table's own order, so SortNum here is simply 1, 2, 3 in the
                // order the rows appear.
                foreach (object o1 in ds.Tables["tbXJCaseSingleHead"].Rows)
                {
                    DataRow row;
                    row = (DataRow)o1;
                    intIndex = intIndex + 1;
                    // Stored in the caller's row, then passed to the insert from there.
                    row["SortNum"] = intIndex;

                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlHeadInfo;

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", row["UserNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", row["UserName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleName", row["TechTitleName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", row["RegCertNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", row["IDCard"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeName", row["RegEngineerTypeName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["SortNum"]));
                    cmd.ExecuteNonQuery();
                }
                #endregion


                // Reached only when every statement succeeded; strID now holds the committed
                // header number.
                ct.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // ct is null when the failure came before BeginTransaction, for example in the
                // bar-code queries, so there is nothing to roll back in that case.
                if (ct != null)
                    ct.Rollback();
                strID = strOldID;
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs after both the successful return and the catch, so the transaction, the
                // command and the connection are released on every path that enters the try.
                if (ct != null)
                    ct.Dispose();

                if (cmd != null)
                    cmd.Dispose();

                cmd = null;
                ct = null;

                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// Returns the matching staff from tbUserInfo, with lookup names joined in and age and
        /// working years computed, or null with strErrMsg set if the connection or query fails.
        /// </summary>
        public DataTable ReadXinJiangAllUserInfoDataTable(out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            // The query text below is chosen by DataType. The SQLite form uses strftime('%Y', ...)
            // for year(), limit 1 for top 1 and substr for substring. Both forms take
            // RegEngineerTypeNum from one matching tbRegThing row per user.
            DataTable dt = null;

            //mssql
            string strSqlAllUserInfoNow = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select top 1 RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum) as RegEngineerTypeNum   from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008'  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            //sqlite
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strSqlAllUserInfoNow = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum limit 1) as RegEngineerTypeNum  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008'  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;


            try
            {
                cmd = m_UserInfo.CreateCommand();
                dt = new DataTable();
                //取得数据库里人员信息

                da = m_UserInfo.CreateDataAdapter(cmd);

                #region 取得数据库里有的人员信息
                // {0} is today as yyyy-MM-dd and {1} is the current year. The query keeps users
                // with IsTechUser=1, plus users with WorkThingNum 001, 002 or 003 whose engagement
                // covers today and who pass one of three title or registration tests, one of which
                // needs a workyear of at least 10. It excludes WorkThingNum 008. age is the
                // current year minus the birth year, and workyear is the current year minus
                // NOWSPECIALITYBDATE, so a value 14 below the current year gives 14.
                da.SelectCommand.CommandText = string.Format(strSqlAllUserInfoNow, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                // Rows arrive ordered by UserName, then SPECIALITYNAME, as the query's order by
                // sets.
                m_UserInfo.DataAdapterFill(da, dt);

                // Added after the fill, so it is not part of the query; its values stay DBNull
                // until the caller sets them.
                dt.Columns.Add("IsSelected", typeof(bool));

                #endregion

                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();

                if (cmd != null)
                    cmd.Dispose();

                cmd = null;
                dt = null;

                // The adapter is closed through m_UserInfo before the connection itself.
                m_UserInfo.CloseDbDataAdapter(da);

                m_UserInfo.CloseConnection();

                da = null;
            }
        }
        #endregion
        #endregion
    }
}
