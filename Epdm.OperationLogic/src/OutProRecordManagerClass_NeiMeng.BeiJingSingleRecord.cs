/*
 * Reads and saves a single declaration filing kept in the BJ_Single tables, using the connection,
 * command and adapter helpers reached through m_UserInfo. ReadBJCorpUserInfoDataSet builds a
 * DataSet of eligible staff, with their registration certificate and seal numbers joined in, adds
 * the unit's basic data, and caches three dictionary tables in m_UserInfo.DidscDS.
 * SaveBeiJingSingleRecordData writes a whole filing in one transaction: it creates or renumbers
 * the tbUpFile row, replaces the unit, project and people rows under that number and stamps a new
 * barcode. Save_BJ_SingleCorpBasicInfo and Save_BJ_SingleProject each replace one section of a
 * filing from the first row of a DataTable. If the filing has a SENDSUCCESSTIME, they first ask
 * the user, issue a new barcode and clear that time. Each public method opens the connection
 * itself and closes it in its finally block.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {

        /// <summary>
        /// 读取北京申报单位的人员信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadBJCorpUserInfoDataSet(out string strErrMsg)
        {
            // Returns null with strErrMsg set when the connection cannot be opened or any query
            // throws; otherwise strErrMsg stays empty.
            strErrMsg = "";
            BelralinCommand db_Command = null;
            BelralinDataAdapter bc_DbAdapter = null;
            DataSet pi_DataSet = null;
            string strHistoryCondition = " and  2>1 ";

            //60岁以上人员不考核；过期注册人不考核
            string strSelect_HistoryEDate = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            // SQLite has no year() function, so the birth year is taken with strftime('%Y'). The
            // expiry test on tbRegThing.AvailabilityDate is the same as in the default text.
            if ( m_UserInfo.DataType == DatabaseType.SQLite) strSelect_HistoryEDate = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));
            // Access needs date literals wrapped in # rather than quotes, so only the date
            // delimiter differs from the default text.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSelect_HistoryEDate = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)", DateTime.Now.Year, DateTime.Now.ToString("yyyy-MM-dd"));                
            }
            // {0} is today's date as yyyy-MM-dd, {1} is the current year and {2} is
            // strSelect_HistoryEDate. A person is listed if flagged as technical staff, or if in
            // one of the work states '001' to '003', engaged as of today, and qualified by title
            // code, by a registration type whose registration has not expired, or by ten or more
            // years in the speciality with title code '3'. Work state '008' is always excluded, as
            // is anyone without a speciality start year or over 60.
            string strSelectUserSql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1' {2})  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-year(tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // The SQLite text must keep the same columns and the same {0}, {1} and {2} placeholders as
            // the default text, because both are formatted with the same arguments below.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Same query for SQLite: year() becomes strftime('%Y') and substring() becomes
                // substr(). Only this variant is chosen when DataType is SQLite; Access uses the
                // default text.
                strSelectUserSql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1' {2})  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  and {1}-strftime('%Y',tbUserInfo.birthday)<=60  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // No where clause, so every row of tbCorpBasicInfo is returned. EconTypeName and
            // PrincipalUnitName come from the two dictionary joins; Save_BJ_SingleCorpBasicInfo
            // skips columns with these names when it writes the table back.
            string strSelectCorpSql = @"select A.CorpName,A.LegalMan,A.TechMan,A.Address,A.OfficePhone,A.Postalcode as PostCode,A.RegPrin,A.PrincipalUnitNum, A.EconTypeNum,A.CorpCode,A.StateNum,A.CityNum,A.OwnerCity, B.EconTypeName,C.PrincipalUnitName from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum";
            // Opening the connection happens before the try, so a failure here returns null
            // without reaching the finally block.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                //创建一个数据库命令对象
                db_Command = m_UserInfo.CreateCommand();
                //创建一个数据集对象
                pi_DataSet = new DataSet();
                //创建数据库连接适配器
                bc_DbAdapter = m_UserInfo.CreateDataAdapter(db_Command);

                //获取用户基本信息(male|--5)
                bc_DbAdapter.SelectCommand.CommandText = string.Format(strSelectUserSql,System.DateTime.Now.ToString("yyyy-MM-dd"),System.DateTime.Now.Year,strSelect_HistoryEDate);
                // Argument order matches the placeholders: {0} today's date, {1} the current year,
                // {2} the registration-expiry and age filter used inside the tbregthing subquery.
                m_UserInfo.DataAdapterFill(bc_DbAdapter, pi_DataSet, "tbUserInfo1");
                //判断  注册人员--专业  
                pi_DataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool)); //增加一个物理上不存在的字段用作申报表中的选采
                pi_DataSet.Tables["tbUserInfo1"].Columns.Add("RegCertNum", typeof(string)); //增加一个物理上不存在的字段用作申报表 执业编号  印章号   
                pi_DataSet.Tables["tbUserInfo1"].Columns.Add("RegSealNum", typeof(string));

                // Runs one extra query per listed person on the same adapter command, so the
                // command text and parameters are replaced on each pass.
                for (int jj_row = 0; jj_row < pi_DataSet.Tables["tbUserInfo1"].Rows.Count; jj_row++)
                {
                    DataTable dt = new DataTable();
                    // Clearing first is needed because the same SelectCommand is reused; otherwise
                    // @UserNum would be added again on every pass.
                    bc_DbAdapter.SelectCommand.Parameters.Clear();
                    bc_DbAdapter.SelectCommand.CommandText = "select RegCertNum,RegSealNum from tbRegThing where UserNum=@UserNum";
                    bc_DbAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", pi_DataSet.Tables["tbUserInfo1"].Rows[jj_row]["UserNum"], -1));
                    m_UserInfo.DataAdapterFill(bc_DbAdapter, dt);
                    string strRegCertNum = "";
                    string strRegSealNum = "";
                    // A person can have several tbRegThing rows; their numbers are joined with
                    // commas. For example, certificates A1 and B2 give "A1,B2" after the trailing
                    // comma is cut.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            strRegCertNum += dr["RegCertNum"].ToString() + ",";
                            strRegSealNum += dr["RegSealNum"].ToString() + ",";
                        }
                        // Only reached when at least one row was read, so the string ends with a
                        // comma and the Substring cannot go negative.
                        strRegCertNum = strRegCertNum.Substring(0, strRegCertNum.Length - 1);
                        strRegSealNum = strRegSealNum.Substring(0, strRegSealNum.Length - 1);
                    }
                    dt.Dispose();
                    dt = null;
                    // A person with no registration rows keeps DBNull in both columns, because an
                    // empty string is never written.
                    if (strRegCertNum.Trim() != "") pi_DataSet.Tables["tbUserInfo1"].Rows[jj_row]["RegCertNum"] = strRegCertNum;
                    if (strRegSealNum.Trim() != "") pi_DataSet.Tables["tbUserInfo1"].Rows[jj_row]["RegSealNum"] = strRegSealNum;
                }
                // Leaves the command with no parameters, since the corporate and dictionary
                // queries below take none.
                bc_DbAdapter.SelectCommand.Parameters.Clear();



                //取申报单位信息
                bc_DbAdapter.SelectCommand.CommandText = strSelectCorpSql;
                m_UserInfo.DataAdapterFill(bc_DbAdapter, pi_DataSet, "tbCorpBasicInfo");

                //取专业字典
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic"))
                {
                    bc_DbAdapter.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                    m_UserInfo.DataAdapterFill(bc_DbAdapter, m_UserInfo.DidscDS, "tbSpecialityDic");
                }

                //取性别字典
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
                {
                    bc_DbAdapter.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(bc_DbAdapter, m_UserInfo.DidscDS, "tbSexDic");
                }

                //取技术职务字典
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
                {
                    bc_DbAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(bc_DbAdapter, m_UserInfo.DidscDS, "tbTechTitleDic");
                }

                // The finally block below still runs before the caller receives this DataSet.
                return pi_DataSet;
            }
            catch (Exception exp)
            {
                // Any failure in the per-person loop or in the later queries ends here, so the
                // caller gets null and the exception text.
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (pi_DataSet != null) pi_DataSet.Dispose();
                if (db_Command != null) db_Command.Dispose();
                db_Command = null;
                pi_DataSet = null;
                // Runs on both the success and the error path: the adapter and connection are
                // released through m_UserInfo after each call.
                m_UserInfo.CloseDbDataAdapter(bc_DbAdapter);
                m_UserInfo.CloseConnection();
                bc_DbAdapter = null;
            }


        }
        //保存北京分类的申报记录
        public bool SaveBeiJingSingleRecordData(ref string strID, string strUpFileName, DataSet ds, out string strErrMsg)
        {
            // Writes a complete filing in one transaction and returns true, with strID set to the
            // filing's final number. On an exception it rolls back, puts strID back to its input
            // and returns false with the message in strErrMsg. ds must hold the tables
            // BJ_SingleCorpBasicInfo, BJ_SingleProjectInfo and BJ_SinglePeople, and
            // BJ_SinglePeople needs TechTitleName and SortNum columns. Without them the sort or
            // the write-back throws.
            strErrMsg = "";
            // Kept so the catch block can undo the changes this method makes to the ref parameter.
            string strOldID = strID;
            BelralinTransaction dbTrans = null;
            BelralinCommand db_Command = null;
            object pi_Tmp = null;
            string strUpFileNum = "";
            string strInsterupfilesql = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{2}',{3})";
            string strInsterCorpBasicInfo = "INSERT INTO BJ_SingleCorpBasicInfo(Row_GUID,RecordNum,CorpName,LegalMan,TechMan, Address,OfficePhone,PostCode,RegPrin,PrincipalUnitNum,EconTypeNum,BJAddress,LinkMan,LinkManPhone,CertCode1,TitleLevel1,CertCode2,TitleLevel2,CertTradeRange,BarCode,CorpCode,StateNum,CityNum,DeclareDate) values(@Row_GUID,@RecordNum,@CorpName,@LegalMan,@TechMan,@Address,@OfficePhone,@PostCode,@RegPrin,@PrincipalUnitNum,@EconTypeNum,@BJAddress,@LinkMan,@LinkManPhone,@CertCode1,@TitleLevel1,@CertCode2,@TitleLevel2,@CertTradeRange,@BarCode,@CorpCode,@StateNum,@CityNum,@DeclareDate)";
            string strInsterProjectInfo = "insert into BJ_SingleProjectInfo(Row_GUID,RecordNum,CorpName,ProjectName,BuildCorpName,BuildAddress,BuildSize,Invest,ProjectHead,ProjectHeadMobile) values(@Row_GUID,@RecordNum,@CorpName,@ProjectName,@BuildCorpName,@BuildAddress,@BuildSize,@Invest,@ProjectHead,@ProjectHeadMobile)";
            string strInsterUserInfo = "INSERT INTO BJ_SinglePeople(Row_GUID,RecordNum,UserNum,UserName,Sex,Age,BirthDay,TechTitleNum,SpecialtyName,IDCard,RegCertNum,RegSealNum,SortNum) values (@Row_GUID,@RecordNum,@UserNum,@UserName,@Sex,@Age,@BirthDay,@TechTitleNum,@SpecialtyName,@IDCard,@RegCertNum,@RegSealNum,@SortNum)";

            string strTmpNum = "";
            string strBarCode = "";
            string strTmpBarCode = "";
            int iIndex = 0;
            
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                //创建一个数据库命令对象
                db_Command = m_UserInfo.CreateCommand();
                //取本单位的完整组织机构代码
                db_Command.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                // This read and the barcode lookup below run before the transaction starts. If
                // tbCorpBasicInfo returns no row, ToString on null throws and the method returns
                // false.
                pi_Tmp = db_Command.ExecuteScalar();
                strTmpNum = pi_Tmp.ToString();

                // The barcode prefix is the unit's full code, the year and month and the fixed
                // text "21". A six-digit sequence is appended to it below.
                strTmpBarCode = strTmpNum + System.DateTime.Now.ToString("yyyyMM") + "21";
                db_Command.CommandText = "Select Max(BarCode) from BJ_SingleCorpBasicInfo where BarCode like @BarCode";
                db_Command.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strTmpBarCode + "%", -1));
                pi_Tmp = db_Command.ExecuteScalar();
                db_Command.Parameters.Clear();

                // No barcode with this prefix exists yet, so the sequence for the month starts at
                // 000001.
                if (pi_Tmp == null || pi_Tmp == DBNull.Value || pi_Tmp.ToString() == "")
                {
                    strTmpNum = "000001";
                }
                else
                {
                    strTmpNum = pi_Tmp.ToString();
                    strTmpNum = strTmpNum.Substring(strTmpNum.Length - 6);
                    // The last six characters of the highest barcode are read as a number.
                    // int.Parse throws if they are not digits.
                    iIndex = int.Parse(strTmpNum);
                    iIndex++;
                    // Adding 1,000,000 and then dropping the first digit pads to six places. For
                    // example, a highest barcode ending in 000041 gives 42, then 1000042, then
                    // "000042".
                    iIndex = 1000000 + iIndex;
                    strTmpNum = iIndex.ToString().Substring(1);

                }
                strBarCode = strTmpBarCode + strTmpNum;


                // Stays true when strID names an existing filing and is set false once a new
                // tbUpFile row is inserted. Below, true selects the edit path.
                bool blIsCreate = true;

                //开始事务
                dbTrans = m_UserInfo.BeginTransaction();
                // From here on every statement is inside the transaction, so the rollback in the
                // catch block undoes all of them together.
                db_Command.Transaction = dbTrans;

                //如果是创建一个表记录
                if (strID == "" || strID == "-1")
                {
                    db_Command.CommandText = "select max(upfileNum) from tbupfile";
                    pi_Tmp = db_Command.ExecuteScalar();
                    // The new number is the current maximum plus one, for example 57 gives "58".
                    // It is "1" when the table is empty or the maximum is not positive.
                    if (pi_Tmp != null && pi_Tmp != DBNull.Value && int.Parse(pi_Tmp.ToString()) > 0) strUpFileNum = (int.Parse(pi_Tmp.ToString()) + 1).ToString();
                    else strUpFileNum = "1";

                    // The number, file type 16, the timestamp and the user id are formatted into
                    // the SQL text. Only the file name goes in as a parameter.
                    strInsterupfilesql = string.Format(strInsterupfilesql, strUpFileNum, 16, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    db_Command.CommandText = strInsterupfilesql;
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    db_Command.ExecuteNonQuery();
                    db_Command.Parameters.Clear();
                    // From here strID is the new filing's number, so the deletes and inserts below
                    // use it.
                    strID = strUpFileNum;
                    blIsCreate = false;
                }

                // @RecordNum is added once and shared by the three deletes. This clears all child
                // rows under strID before fresh rows are inserted, so a repeated save does not
                // duplicate them.
                db_Command.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                db_Command.CommandText = "delete from BJ_SinglePeople  where RecordNum=@RecordNum";
                db_Command.ExecuteNonQuery();

                db_Command.CommandText = "delete from BJ_SingleCorpBasicInfo where RecordNum=@RecordNum";
                db_Command.ExecuteNonQuery();

                db_Command.CommandText = "delete from BJ_SingleProjectInfo where RecordNum=@RecordNum";
                db_Command.ExecuteNonQuery();
                db_Command.Parameters.Clear();


                // Edit path: runs only for an existing filing, after its old child rows are
                // deleted under the old number.
                if (blIsCreate) //对编辑操作时更新相关内容
                {
                    // Clears SENDSUCCESSTIME. The two section save methods read that column to
                    // decide whether to warn before saving a filing.
                    db_Command.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpfileName,SENDSUCCESSTIME=null where UpFileNum=@UpFileNum", m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@UpfileName", strUpFileName, -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    db_Command.ExecuteNonQuery();
                    db_Command.Parameters.Clear();

                    // The existing filing is moved to a fresh number one above the current
                    // maximum. For example, filing 12 when the maximum is 30 becomes 31.
                    db_Command.CommandText = "select max(upfileNum) from tbupfile";
                    pi_Tmp = db_Command.ExecuteScalar();
                    if (pi_Tmp != null && pi_Tmp != DBNull.Value && int.Parse(pi_Tmp.ToString()) > 0) strUpFileNum = (int.Parse(pi_Tmp.ToString()) + 1).ToString();
                    else strUpFileNum = "1";

                    // The renumber must follow the deletes, because they matched the old number.
                    // The inserts below then use the new number.
                    db_Command.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", strUpFileNum);
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    db_Command.ExecuteNonQuery();
                    db_Command.Parameters.Clear();

                    strID = strUpFileNum;
                }

                System.Data.DataRow dr;
                //插入申报单位基本信息
                foreach (DataRow dr_Tmp in ds.Tables["BJ_SingleCorpBasicInfo"].Rows)
                {
                    dr = dr_Tmp;
                    db_Command.Parameters.Clear();
                    db_Command.CommandText = strInsterCorpBasicInfo;
                    // A new GUID in "B" format, braces included, is made for each inserted row.
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", dr["TechMan"], -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@OfficePhone", dr["OfficePhone"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", dr["PostCode"], -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", dr["RegPrin"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", dr["PrincipalUnitNum"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", dr["EconTypeNum"], -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@BJAddress", dr["BJAddress"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", dr["LinkMan"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@LinkManPhone", dr["LinkManPhone"], -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@CertCode1", dr["CertCode1"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel1", dr["TitleLevel1"], -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@CertCode2", dr["CertCode2"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel2", dr["TitleLevel2"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr["StateNum"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"], -1));
                    
                    // DeclareDate, like BirthDay below, is passed with 2 as the last
                    // CreateParamter argument; the other fields use -1.
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", dr["DeclareDate"], 2));



                    //执行更新操作
                    db_Command.ExecuteNonQuery();
                }

                //插入参评人员项目条件
                foreach (DataRow dr_Tmp in ds.Tables["BJ_SingleProjectInfo"].Rows)
                {
                    // One BJ_SingleProjectInfo row is inserted per row of the matching ds table,
                    // under the same strID.
                    dr = dr_Tmp;
                    db_Command.Parameters.Clear();
                    db_Command.CommandText = strInsterProjectInfo;
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", dr["ProjectName"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", dr["BuildCorpName"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@BuildSize", dr["BuildSize"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@Invest", dr["Invest"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHead", dr["ProjectHead"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeadMobile", dr["ProjectHeadMobile"], -1));

                    //执行更新操作
                    db_Command.ExecuteNonQuery();
                }

                // SortNum counts from 1 in the order of the view below, so people are numbered by
                // title name, then by speciality name.
                int iSortNum = 0;
                // The rows are iterated in sorted order while the table itself is not reordered.
                System.Data.DataView dv = new DataView(ds.Tables["BJ_SinglePeople"]);
                dv.Sort = "TechTitleName asc,SpecialtyName asc";

                foreach (DataRowView dr_Tmp in dv)
                {
                    iSortNum++;
                    // Writes the number back into the caller's DataSet row and then uses that
                    // value for the @SortNum parameter.
                    dr_Tmp["SortNum"] = iSortNum;
                    db_Command.Parameters.Clear();
                    db_Command.CommandText = strInsterUserInfo;
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr_Tmp["UserNum"], -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr_Tmp["UserName"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr_Tmp["Sex"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr_Tmp["Age"], -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dr_Tmp["BirthDay"], 2));//日期
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr_Tmp["TechTitleNum"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dr_Tmp["SpecialtyName"], -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr_Tmp["IDCard"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr_Tmp["RegCertNum"], -1));
                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr_Tmp["RegSealNum"], -1));

                    db_Command.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr_Tmp["SortNum"], -1));
                    //执行更新操作
                    db_Command.ExecuteNonQuery();
                }

                //释放模型对象
                dv.Dispose();
                // The commit is reached only after every delete, update and insert above has
                // succeeded.
                dv = null;
                //提交事务
                dbTrans.Commit();
                return true;
            }
            catch (Exception exp)
            {
                // Undoes the deletes, the tbUpFile changes and any inserts, so an existing filing
                // keeps its old rows. strID is set back to the value the caller passed in.
                if (dbTrans != null) dbTrans.Rollback(); //撤消事务

                // Undoes the new or renumbered value given to strID above, so the caller still
                // holds the number it passed in.
                strID = strOldID;
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                //关闭数据库事务对象
                if (dbTrans != null) dbTrans.Dispose();

                //关闭数据库命令对象
                if (db_Command != null) db_Command.Dispose();

                // The connection was opened before the try, so it is closed here on both the
                // success and the failure path.
                db_Command = null;
                dbTrans = null;
                m_UserInfo.CloseConnection();
            }


        }


        #region 保存单位基本信息
        /// <summary>
        /// 保存单位基本信息
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public int Save_BJ_SingleCorpBasicInfo(string strID, DataTable dt,out string strBarCode)
        {
            // Replaces the BJ_SingleCorpBasicInfo row of filing strID with the first row of dt. It
            // returns 1 on success, 0 after showing an error message, and -1 if the user declines
            // to edit a filing that has a SENDSUCCESSTIME. strBarCode is set only when a new
            // barcode is issued and is otherwise empty.
            strBarCode = "";
            string strErrMsg = "";
            string strSQL = "";

            BelralinCommand objCommand = null;
            BelralinTransaction trans = null;

            object objT;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                //如果出错
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Errors are shown in a message box here rather than returned, so the caller only
                // sees 0.
                return 0;
            }

            try
            {
                //创建对象
                objCommand = m_UserInfo.CreateCommand();
                //开启事务
                trans = m_UserInfo.BeginTransaction();
                objCommand.Transaction = trans;

                //判断是否存在已解锁且已上报的假情况
                objCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                objT = objCommand.ExecuteScalar();
                objCommand.Parameters.Clear();

                //如果已经上报，是否允许保存
                if (objT != null && objT != DBNull.Value)
                {
                    // Returns before anything has been written, because only the select above has
                    // run in the transaction.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return -1;

                    string strTmp = "";
                    // Here the prefix uses m_UserInfo.FullCorpCode, whereas
                    // SaveBeiJingSingleRecordData reads FullCorpCode from tbCorpBasicInfo. The
                    // month format and "21" are the same.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "21";
                    objCommand.CommandText = "Select Max(BarCode) from BJ_SingleCorpBasicInfo where BarCode like @BarCode";
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode + "%", -1));
                    objT = objCommand.ExecuteScalar();
                    objCommand.Parameters.Clear();

                    if (objT == null || objT == DBNull.Value) strTmp = "000001";
                    else
                    {
                        // Same six-digit step as in SaveBeiJingSingleRecordData. For example, a
                        // highest barcode ending in 000009 gives 1000010 and then "000010".
                        strTmp = objT.ToString().Substring(objT.ToString().Length - 6);
                        strTmp = (1000000 + int.Parse(strTmp) + 1).ToString();
                        strTmp = strTmp.Substring(1);
                    }
                    strBarCode = strBarCode + strTmp;

                    // This update runs before the delete below, so it reaches only the old row.
                    // The new row takes the new barcode in place of the BarCode value in dt.
                    objCommand.CommandText = "Update BJ_SingleCorpBasicInfo set BarCode=@BarCode where RecordNum=@RecordNum";
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    objCommand.ExecuteNonQuery();
                    objCommand.Parameters.Clear();
                    
                    
                    //将记录状态设为解锁未上报
                    objCommand.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    // After this, later saves of the same filing no longer ask for confirmation
                    // until SENDSUCCESSTIME is set again.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                    objCommand.ExecuteNonQuery();
                    objCommand.Parameters.Clear();
                    
                    

                }

                //删除原先的数据
                objCommand.CommandText = "delete from BJ_SingleCorpBasicInfo where RecordNum=@RecordNum";
                // The old unit row is removed inside the transaction, so a failed insert below
                // rolls back to the old row.
                objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                objCommand.ExecuteNonQuery();
                objCommand.Parameters.Clear();

                //插入申报单位信息
                strSQL = "insert into BJ_SingleCorpBasicInfo({0}) values({1})";
                // f1 collects the bracketed, upper-cased column names and f2 the matching
                // parameter names. For example, columns CorpName and BarCode give
                // "[CORPNAME],[BARCODE]" and "@CorpName,@BarCode".
                string f1 = "";
                string f2 = "";

                foreach (DataColumn dc in dt.Columns)
                {
                    // These two columns are names joined from dictionaries in
                    // ReadBJCorpUserInfoDataSet and are not written to the table.
                    if (dc.ColumnName.ToLower() == "econtypename" || dc.ColumnName.ToLower() == "principalunitname") continue; 
                    f1 += ",[" + dc.ColumnName.ToUpper() + "]";
                    f2 += ",@" + dc.ColumnName;
                }
                // Drops the leading comma. If dt has no column besides the two skipped ones, f1 is
                // empty and Substring throws, which ends in the catch block.
                f1 = f1.Substring(1);
                f2 = f2.Substring(1);
                strSQL = string.Format(strSQL, f1, f2);

                objCommand.CommandText = strSQL;
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename" || dc.ColumnName.ToLower() == "principalunitname") continue; 
                    // Only dt.Rows[0] is written, and an empty dt throws here. The BarCode column
                    // takes the new barcode when one was issued above; otherwise the value from dt
                    // is used.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), (strBarCode != "" && dc.ColumnName.ToLower() == "barcode") ? (object)strBarCode : dt.Rows[0][dc.ColumnName], -1));
                }

                //执行SQL语句
                objCommand.ExecuteNonQuery();

                //确认变更信息
                trans.Commit();

                // 1 is returned only after the commit.
                return 1;
            }
            catch (Exception ex)
            {
                //如果出错，则撤消修改
                if (trans != null) trans.Rollback();
                //显示错误提示
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Any failure after the transaction began is rolled back, shown to the user and
                // reported as 0.
                return 0;
            }
            finally
            {
                //关闭数据库事务对象
                if (trans != null) trans.Dispose();
                //关闭数据库命令对象
                if (objCommand != null) objCommand.Dispose();

                //断开与数据库的连接
                m_UserInfo.CloseConnection();

                //清除对象
                trans = null;
                // The transaction, command and connection are released on every path out of the
                // try, including the -1 return.
                objCommand = null;
            }
        }


        #endregion


        #region 保存项目信息

        /// <summary>
        /// 保存项目信息
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public int Save_BJ_SingleProject(string strID, DataTable dt, out string strBarCode)
        {
            // Replaces the BJ_SingleProjectInfo row of filing strID with the first row of dt. Its
            // return values are the same as those of Save_BJ_SingleCorpBasicInfo: 1 saved, 0
            // failed with a message shown, -1 declined by the user.
            strBarCode = "";
            string strErrMsg = "";
            string strSQL = "";

            BelralinCommand objCommand = null;
            BelralinTransaction trans = null;

            object objT;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                //如果出错
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The message box here also covers connection failures, since no error text is
                // returned.
                return 0;
            }

            try
            {
                //创建对象
                objCommand = m_UserInfo.CreateCommand();
                //开启事务
                trans = m_UserInfo.BeginTransaction();
                objCommand.Transaction = trans;


                //判断是否存在已解锁且已上报的假情况
                objCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                // The same SENDSUCCESSTIME check as the unit save, on the filing's tbUpFile row.
                objT = objCommand.ExecuteScalar();
                objCommand.Parameters.Clear();

                //如果已经上报，是否允许保存
                if (objT != null && objT != DBNull.Value)
                {
                    // Returns before anything has been written, because only the select above has
                    // run.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return -1;
                    
                    string strTmp = "";
                    // The barcode is built as in Save_BJ_SingleCorpBasicInfo: unit code from
                    // m_UserInfo, year and month, "21" and a six-digit sequence.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "21";
                    objCommand.CommandText = "Select Max(BarCode) from BJ_SingleCorpBasicInfo where BarCode like @BarCode";
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode + "%", -1));
                    objT = objCommand.ExecuteScalar();
                    objCommand.Parameters.Clear();

                    if (objT == null || objT == DBNull.Value) strTmp = "000001";
                    else
                    {
                        strTmp = objT.ToString().Substring(objT.ToString().Length - 6);
                        strTmp = (1000000 + int.Parse(strTmp) + 1).ToString();
                        strTmp = strTmp.Substring(1);
                    }
                    strBarCode = strBarCode + strTmp;

                    // This method deletes only project rows, so this update stays on the filing's
                    // unit row. The new barcode is also passed out through strBarCode.
                    objCommand.CommandText = "Update BJ_SingleCorpBasicInfo set BarCode=@BarCode where RecordNum=@RecordNum";
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    objCommand.ExecuteNonQuery();
                    objCommand.Parameters.Clear();
                    
                    
                    //将记录状态设为解锁未上报
                    objCommand.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    // Clearing SENDSUCCESSTIME here means a following unit save of the same filing
                    // will not ask again.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                    objCommand.ExecuteNonQuery();
                    objCommand.Parameters.Clear();
                    
                    

                }

                //删除原先的数据
                objCommand.CommandText = "delete from BJ_SingleProjectInfo where RecordNum=@RecordNum";
                // All project rows of the filing are removed, though only one row is inserted
                // below.
                objCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                objCommand.ExecuteNonQuery();
                objCommand.Parameters.Clear();

                //插入项目信息
                strSQL = "insert into BJ_SingleProjectInfo({0}) values({1})";
                // Unlike the unit save, no column is skipped here, so every column of dt must
                // exist in BJ_SingleProjectInfo.
                string f1 = "";
                string f2 = "";

                foreach (DataColumn dc in dt.Columns)
                {
                    f1 += ",[" + dc.ColumnName.ToUpper() + "]";
                    f2 += ",@" + dc.ColumnName;
                }
                // Drops the leading comma; a dt with no columns makes Substring throw and leads to
                // the catch block.
                f1 = f1.Substring(1);
                f2 = f2.Substring(1);
                strSQL = string.Format(strSQL, f1, f2);

                objCommand.CommandText = strSQL;
                foreach (DataColumn dc in dt.Columns)
                {
                    // Only dt.Rows[0] is written, so further rows in dt are ignored and an empty
                    // dt throws here.
                    objCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }

                //执行SQL语句
                objCommand.ExecuteNonQuery();

                //确认变更信息
                trans.Commit();

                // Returned only after the delete and insert are committed together.
                return 1;
            }
            catch (Exception ex)
            {
                //如果出错，则撤消修改
                if (trans != null) trans.Rollback();
                //显示错误提示
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Any failure after the transaction began is rolled back, including the barcode
                // update, and shown in a message box.
                return 0;
            }
            finally
            {
                //关闭数据库事务对象
                if (trans != null) trans.Dispose();
                //关闭数据库命令对象
                if (objCommand != null) objCommand.Dispose();

                //断开与数据库的连接
                m_UserInfo.CloseConnection();

                //清除对象
                trans = null;
                // The connection is closed on every path that got past opening it, including the
                // -1 return.
                objCommand = null;
            }
        }


        #endregion



    }

}
