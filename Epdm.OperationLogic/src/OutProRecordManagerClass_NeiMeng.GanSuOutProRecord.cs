/*
 * Reads the staff who can be listed on a Gansu project filing and saves that filing's header,
 * company row and technical staff through the m_UserInfo connection helper.
 * ReadGanSuAllUserInfoDataTable selects the eligible people. For each person it passes its own
 * command to ReadQualification, which builds a text of current registrations that is combined with
 * the title name. SaveGanSuOutProRecordData writes a whole filing in one transaction: the tbUpfile
 * header first, then GS_RecCorpBasicInfo and GS_RecTechPeople rows carrying a monthly bar code
 * sequence. SaveGanSu_CorpBasicInfo replaces only the company row and issues a new bar code when
 * the filing was already sent, and UpdateGanSuTechUserSortNum rewrites staff sort numbers. Each
 * public method opens the connection itself and closes it in its finally block.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using Common;

namespace Epdm.OperationLogic
{
	public partial class OutProRecordManagerClass_NeiMeng
	{

        //搜索甘肃省勘察设计企业按项目负责人筛选数据库表
        public DataTable ReadGanSuAllUserInfoDataTable(out string strErrMsg)
        {
            // strErrMsg stays empty on success. It holds the connection or exception message
            // whenever the method returns null.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinDataAdapter da = null ;
            DataTable dt = null;
            // A person is listed if flagged as a technical user, or if all of these hold: work
            // category 001–003, engaged on or before today, engagement open or ending today or
            // later, and a qualifying title or registration. WorkThingNum '008' is always
            // excluded. Rows are ordered by name and then speciality.
            string strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName," +
                "tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,"+
                "tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,"+
                "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,"+
                "tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,"+
                "tbUserInfo.IDCard,tbUserInfo.PassNo,"+
                "tbeduleveldic.edulevelname, tbsexdic.sexName,"+
                "tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, "+
                "({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, "+
                "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE "+
                " from tbUserInfo tbUserInfo " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
                " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and "+
                " tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and "+
                "(tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and "+
                "(({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or "+
                 "tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or "+
                 "substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and "+
                 "tbUserInfo.WorkThingNum<>'008'  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // Every database type other than SQLite, Access included, keeps the first text with
            // year() and substring(); only SQLite gets the replacement below.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // The SQLite text differs only in its functions: strftime('%Y', ...) takes the
                // birth year, and substr(...,3,1) reads the third character of the title and
                // registration codes.
                strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName," +
                "tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,"+
                "tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,"+
                "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,"+
                "tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,"+
                "tbUserInfo.IDCard,tbUserInfo.PassNo,"+
                "tbeduleveldic.edulevelname, tbsexdic.sexName,"+
                "tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, "+
                "({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, "+
                "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE "+
                " from tbUserInfo tbUserInfo " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
                " where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and "+
                " tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and "+
                "(tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and "+
                "(({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or "+
                 "tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or "+
                 "substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and "+
                 "tbUserInfo.WorkThingNum<>'008'  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // A failed connection returns here, before the try, so the finally block that closes
            // the connection and adapter does not run on this path.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                // The same command is used for the main query and then handed to ReadQualification
                // once per row, which builds its own adapter around it.
                comm = m_UserInfo.CreateCommand();
                dt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(comm);
                // {0} is today as yyyy-MM-dd and is compared as text against the engagement dates.
                // {1} is the current year, so age and workyear are plain year differences. For
                // example, a birthday in Y-40 gives an age of 40, whatever the month.
                da.SelectCommand.CommandText = string.Format(strSql, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                // The people query runs here. Any exception here or in the loop below goes to the
                // catch, and the caller gets null and the message.
                m_UserInfo.DataAdapterFill(da, dt);
                // These two columns exist only in memory and are filled here. They are not
                // selected from the database.
                dt.Columns.Add("IsSelected", typeof(bool));
                // IsSelected is never assigned here, so every row starts with DBNull in it.
                // SaveGanSuOutProRecordData reads a column with the same name as
                // TitleQualification when it inserts staff rows.
                dt.Columns.Add("TitleQualification", typeof(string));
                int i = 0;
                string strUserNum;
                string strQul;
                string strTechTitleName;
                // One extra query runs per person, so n people mean n + 1 round trips on the same
                // connection.
                for (; i < dt.Rows.Count; i++)
                {
                    // UserNum is taken as text and placed unquoted into the qualification query.
                    strUserNum = dt.Rows[i]["UserNum"].ToString();
                    // The same command is reused, so ReadQualification overwrites its CommandText
                    // on every row.
                    strQul = ReadQualification(comm, strUserNum);
                    // A person whose TechTitleNum has no tbTechTitleDic entry gets DBNull from the
                    // left join, which ToString turns into "". For example, title "X" with
                    // registrations "A;B" gives "X A;B", and no title with "A;B" gives " A;B".
                    strTechTitleName = dt.Rows[i]["TechTitleName"].ToString();
                    // If a person has no current registrations, only the title name is shown, with
                    // no trailing space.
                    if (strQul.Trim() != "")
                        dt.Rows[i]["TitleQualification"] = strTechTitleName + " " + strQul;
                    else
                        dt.Rows[i]["TitleQualification"] = strTechTitleName;
                }
                return dt;
            }
            catch (System.Exception f)
            {
                // Only the message is kept. The caller must check for a null table and read
                // strErrMsg.
                strErrMsg = f.Message;
                return null;
            }
            finally
            {
                if(dt!=null)
                    dt.Dispose();
                if (comm != null)
                    comm.Dispose();
                comm = null;
                dt = null;
                // The adapter and connection are released on every path that entered the try,
                // including the successful return.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        //读取人员资质
        private string ReadQualification(BelralinCommand comm, string strUserNum)
        {
            // Stays empty when the person has no matching registration rows. The caller tests it
            // with Trim before appending.
            string strQualification = "";
            BelralinDataReader dr = null;
            // The adapter wraps the caller's command. Its SelectCommand text is set below, after
            // the database type is chosen.
            BelralinDataAdapter da = m_UserInfo.CreateDataAdapter(comm);
            DataTable table = null;
            // Registrations of type '600' are left out, and a null AVAILABILITYDATE counts as
            // still valid. This getdate() text stays in use for every type other than SQLite and
            // Access.
            comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                               " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=getdate()) AND t1.UserNum={0}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite compares AVAILABILITYDATE as text against today's yyyy-MM-dd, so a
                // registration whose date is today still matches.
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                               " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>='{1}') AND t1.UserNum={0}";
            }
            else if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // now() and getdate() include the time of day. A date-only AVAILABILITYDATE of
                // today therefore fails the >= test on these databases once midnight has passed,
                // unlike the SQLite text.
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                               " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=now()) AND t1.UserNum={0}";
            }
            // {0} is the user number, inserted without quotes. {1}, the date, is used only by the
            // SQLite text; the other databases compare against their own current-time function.
            da.SelectCommand.CommandText = string.Format(comm.CommandText, strUserNum, DateTime.Now.ToString("yyyy-MM-dd"));
            table = new DataTable();
            // No ORDER BY is given, so the names are joined in whatever order the database returns
            // the rows.
            m_UserInfo.DataAdapterFill(da, table);
            foreach (DataRow  row in table.Rows)
            {
                // A registration type with no dictionary entry gives DBNull from the left join and
                // adds an empty segment. For example, names A and null build ";A;", which becomes
                // "A;" after the first character is dropped.
                strQualification = strQualification + ";" + row["REGENGINEERTYPESHORTNAME"].ToString();
            }
            // The method has no finally block. If Fill throws, the exception goes to the caller's
            // catch and these lines do not run.
            table.Dispose();
            table = null;
            // Every name is added with a leading ';', so the first character is dropped. For
            // example, ";A;B" becomes "A;B".
            if (strQualification != "")
                strQualification = strQualification.Substring(1);
            // For example, registrations A and B give "A;B", and none gives "".
            return strQualification;
        }


        //保存甘肃省项目申报记录
        public bool SaveGanSuOutProRecordData(ref string strID, string strUpFileName, string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            // The catch puts strOldID back into strID, because strID is reassigned during the save
            // and the transaction may then roll back.
            string strOldID = strID;
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            object objValue = null;
            string strUpfileNum = "";
            // {0} to {3} are filled by string.Format. The file name and city go in as parameters,
            // and the date is quoted text in yyyy-MM-dd HH:mm:ss form.
            string strUpSql = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{2}',{3},@OwnerCity)";
            // Row_GUID, RecordNum, BarCode and OwnerCity are filled by this method. Every other
            // value comes from the same-named column of each row in
            // ds.Tables["GS_RecCorpBasicInfo"], so that table must carry all of those columns.
            string strCorpSql = "INSERT INTO GS_RecCorpBasicInfo(Row_GUID,RecordNum,CorpName,Address,CertTradeRange,CertCode,PostCode,"
                                + "LinkMan,LinkPhone,IsSetBranch,BranchHeadPhone,IsBranchReg,BranchRegAvailableDate,BuildCorpName,BuildProjectName,"
                                + "BuildProjectType,BuildLinkMan,BuildLinkPhone,TheProjectSituation,FileNumber,LandLicenseNum,LandLicenseDepart,"
                                + "ProjectLicenseNum,ProjectLicenseDepart,IsFormatBargain,BargainSignDate,BearTaskRange,BearTaskScale,ProjectHeader,"
                                + "ProjectHeaderTitle,LegalMan,EconTypeNum,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName) "
                                + " values(@Row_GUID,@RecordNum,@CorpName,@Address,@CertTradeRange,@CertCode,@PostCode,"
                                + "@LinkMan,@LinkPhone,@IsSetBranch,@BranchHeadPhone,@IsBranchReg,@BranchRegAvailableDate,@BuildCorpName,@BuildProjectName,"
                                + "@BuildProjectType,@BuildLinkMan,@BuildLinkPhone,@TheProjectSituation,@FileNumber,@LandLicenseNum,@LandLicenseDepart,"
                                + "@ProjectLicenseNum,@ProjectLicenseDepart,@IsFormatBargain,@BargainSignDate,@BearTaskRange,@BearTaskScale,@ProjectHeader,"
                                + "@ProjectHeaderTitle,@LegalMan,@EconTypeNum,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName)";
            // The staff table in ds must have these columns plus TechTitleName, which is used only
            // for sorting. SortNum is assigned by this method just before each insert.
            string strUserSql = "INSERT INTO GS_RecTechPeople(Row_GUID,RecordNum,UserNum,UserName,"
                                + "Sex,Age,BirthDay,TechTitleNum,SpecialtyName,IDCard,SortNum,TitleQualification) "
                                + "values (@Row_GUID,@RecordNum,@UserNum,@UserName,@Sex,@Age,"
                                + "@BirthDay,@TechTitleNum,@SpecialtyName,@IDCard,@SortNum,@TitleQualification)";

            string strFullCorpCode = "";
            string strHeadCode = "";
            string strEndCode = "";
            int iEndCode = 0;
            // On a connection failure strID is left unchanged, and the method returns false
            // without entering the try.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();
                // ExecuteScalar returns the first column of the first row, so only one
                // FullCorpCode is used even if tbCorpBasicInfo has several rows.
                comm.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                objValue = comm.ExecuteScalar();
                strFullCorpCode = objValue.ToString();
                // The bar code is FullCorpCode + yyyyMM + "12" + a 6-digit sequence, and the
                // sequence restarts each month. If the query returns no value, ToString throws;
                // the catch turns that into a false return.
                strHeadCode = strFullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "12";

                // LIKE with the prefix plus '%' finds every bar code of this company and month.
                // Every match shares that prefix and ends in 6 digits, so the text Max is also the
                // highest sequence.
                comm.CommandText = "Select Max(BarCode) from GS_RecCorpBasicInfo where BarCode like @BarCode";
                comm.Parameters.Clear();
                // The third argument is -1 for most values here and 2 for the date columns
                // BranchRegAvailableDate, BargainSignDate and BirthDay.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strHeadCode + "%", -1));
                objValue = comm.ExecuteScalar();
                comm.Parameters.Clear();
                // No earlier bar code this month, whether the result is null, DBNull or an empty
                // string, starts the sequence at 000001.
                if (objValue == null || objValue == DBNull.Value || objValue.ToString() == "")
                    strEndCode = "000001";
                else
                {
                    strEndCode = objValue.ToString();
                    // The sequence is the last 6 characters of the highest bar code with this
                    // prefix, so every stored bar code must end in 6 digits.
                    strEndCode = strEndCode.Substring(strEndCode.Length - 6);
                    // A non-numeric suffix makes int.Parse throw. The transaction has not started
                    // yet, so the catch only restores strID and returns false.
                    iEndCode = int.Parse(strEndCode);
                    iEndCode++;
                    // Adding 1000000 and dropping the first character pads the number to 6 digits.
                    // For example, 41 becomes 42, then 1000042, then "000042". At 999999 the next
                    // value is 1000000, which gives 2000000 and then "000000".
                    iEndCode = 1000000 + iEndCode;
                    strEndCode = iEndCode.ToString().Substring(1);
                }
                // The bar code is computed before the transaction starts. It is then used for
                // every corp row inserted below.
                strHeadCode = strHeadCode + strEndCode;

                bool IsAdd = true;
                // Everything from here on runs in one transaction on the same command. The
                // FullCorpCode and bar code reads above ran outside it.
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                // An empty or "-1" id means a new filing. It gets UpFileNum = max + 1 (or 1 if the
                // table is empty), and type 23 is used for these filings. strID is returned
                // through ref.
                if (strID == "" || strID == "-1")
                {
                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    objValue = comm.ExecuteScalar();
                    // A max of 0 or less, or no rows at all, gives "1". Otherwise the new number
                    // is max + 1, so a max of 57 gives "58".
                    if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0)
                        strUpfileNum = (int.Parse(objValue.ToString()) + 1).ToString();
                    else
                        strUpfileNum = "1";
                    // The time and m_UserInfo.UserID go into the text unquoted by parameters.
                    // UserID is written without quotes, so it is taken as a number.
                    strUpSql = string.Format(strUpSql, strUpfileNum, 23, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                                  m_UserInfo.UserID);
                    comm.CommandText = strUpSql;
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));

                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    strID = strUpfileNum;
                    // IsAdd is false for a newly created filing. Only an existing filing goes
                    // through the update-and-renumber step below.
                    IsAdd = false;
                }
                comm.Parameters.Clear();
                // Old people and corp rows are deleted under the current id. This must happen
                // before the renumbering below, because the rows are then re-inserted under the
                // new id.
                comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                // For a filing created just above, these deletes find no rows, because its id did
                // not exist before.
                comm.CommandText = "delete from GS_RecTechPeople  where RecordNum=@RecordNum";
                comm.ExecuteNonQuery();
                comm.CommandText = "delete from GS_RecCorpBasicInfo where RecordNum=@RecordNum";
                comm.ExecuteNonQuery();
                comm.Parameters.Clear();

                // For an existing filing, the header is updated and SENDSUCCESSTIME is cleared, so
                // the filing counts as not yet submitted. The filing is then moved to max + 1,
                // which means strID changes on every save of an existing record.
                if (IsAdd == true)
                {
                    // CreateDate is set to now and UserNum to the current user, both through
                    // string.Format. The filing is matched on its old number through @UpFileNum.
                    comm.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpfileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum",
                        m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpfileName", strUpFileName, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    // The max is read after the update, and the filing's own number is included in
                    // it. A filing that already holds the max still moves: for example, 12 becomes
                    // 13.
                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    objValue = comm.ExecuteScalar();
                    if (objValue != null && objValue != DBNull.Value && int.Parse(objValue.ToString()) > 0)
                        strUpfileNum = (int.Parse(objValue.ToString()) + 1).ToString();
                    else
                        strUpfileNum = "1";
                    // Only tbupfile is renumbered here. The corp and staff rows were deleted
                    // above, and the inserts below use the new strID.
                    comm.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", strUpfileNum);
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    strID = strUpfileNum;
                }

                //保存企业基本信息
                foreach (DataRow row in ds.Tables["GS_RecCorpBasicInfo"].Rows)
                {
                    // ds.Tables["GS_RecCorpBasicInfo"] returns null if ds has no such table, so
                    // .Rows throws and the whole save rolls back. An empty table simply inserts no
                    // corp rows.
                    comm.Parameters.Clear();
                    comm.CommandText = strCorpSql;
                    // A new Row_GUID in braces format ("B") is made for every insert, so the keys
                    // of corp and staff rows change on every save.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", row["CorpName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Address", row["Address"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", row["CertTradeRange"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", row["CertCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", row["PostCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", row["LinkMan"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", row["LinkPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsSetBranch", row["IsSetBranch"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BranchHeadPhone", row["BranchHeadPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsBranchReg", row["IsBranchReg"], -1));
                    // Date columns are passed with 2 as the third argument, where the other
                    // columns use -1.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BranchRegAvailableDate", row["BranchRegAvailableDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", row["BuildCorpName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildProjectName", row["BuildProjectName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildProjectType", row["BuildProjectType"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildLinkMan", row["BuildLinkMan"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildLinkPhone", row["BuildLinkPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TheProjectSituation", row["TheProjectSituation"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@FileNumber", row["FileNumber"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LandLicenseNum", row["LandLicenseNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LandLicenseDepart", row["LandLicenseDepart"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectLicenseNum", row["ProjectLicenseNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectLicenseDepart", row["ProjectLicenseDepart"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsFormatBargain", row["IsFormatBargain"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BargainSignDate", row["BargainSignDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BearTaskRange", row["BearTaskRange"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BearTaskScale", row["BearTaskScale"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeader", row["ProjectHeader"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeaderTitle", row["ProjectHeaderTitle"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", row["LegalMan"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", row["EconTypeNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strHeadCode, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", row["CorpCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", row["StateNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", row["ReportDate"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", row["CityNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CityName", row["CityName"], -1));
                    comm.ExecuteNonQuery();
                }
                //保存技术人员
                DataView dv = new DataView(ds.Tables["GS_RecTechPeople"]);
                // Staff are numbered 1..n in order of title name and then specialty. SortNum is
                // also written back into the caller's DataSet rows.
                dv.Sort = "TechTitleName asc,SpecialtyName asc";
                // The view sorts only what it presents; the order of rows inside the DataTable
                // itself is unchanged. A missing GS_RecTechPeople table in ds throws when the view
                // is built, and the save rolls back.
                int iSortNum = 0;
                foreach (DataRowView row in dv)
                {
                    iSortNum = iSortNum + 1;
                    // Writing through the DataRowView changes the underlying row in ds, so the
                    // caller sees the new SortNum even if the commit later fails. SortNum is not a
                    // sort key, so this edit does not reorder the view during the loop.
                    row["SortNum"] = iSortNum;
                    comm.Parameters.Clear();
                    comm.CommandText = strUserSql;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", row["UserNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", row["UserName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Sex", row["Sex"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Age", row["Age"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", row["BirthDay"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", row["TechTitleNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", row["SpecialtyName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", row["IDCard"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["SortNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TitleQualification", row["TitleQualification"], -1));
                    comm.ExecuteNonQuery();
                }
                dv.Dispose();
                dv = null;
                // All inserts, deletes and renumbering commit together. Any exception rolls back
                // everything and returns false with the message.
                trans.Commit();
                return true;
            }
            catch (System.Exception f)
            {
                if (trans != null)
                    trans.Rollback();
                // On failure strID goes back to the value passed in, so the caller never keeps a
                // number whose header insert or renumbering was rolled back.
                strID = strOldID;
                strErrMsg = f.Message;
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
                // The connection is closed on both paths. On failure the rollback has already run
                // in the catch before the transaction is disposed.
                m_UserInfo.CloseConnection();

            }
        }


        //保存申报单位信息
        public int SaveGanSu_CorpBasicInfo(string strID,DataTable dt, out string strBarCode)
        {
            // Returns 1 when the company row is saved and 0 when the connection or any query
            // fails, with a message box shown in both failure cases. Returns -1 when the user
            // declines to save a filing that was already submitted. strBarCode is non-empty only
            // when a new bar code was issued.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand comm = null;
            BelralinTransaction trans = null;
            object objValue = null;
            //检查数据库连接
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // This method reports errors to the user with a message box instead of an out
                // parameter.
                MessageBox.Show(strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                comm = m_UserInfo.CreateCommand();
                // The transaction starts before the submitted check, so the check, the bar code
                // update, the delete and the insert all commit or roll back together.
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                //检查本次申报是否已上报
                comm.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                comm.Parameters.Clear();
                comm.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                // ExecuteScalar gives null when no TBUPFILE row has this number, so a missing
                // header is treated like a filing that was never sent.
                objValue = comm.ExecuteScalar();
                comm.Parameters.Clear();
                // A non-null SENDSUCCESSTIME means the filing was already submitted. Saving it
                // again issues a new bar code and clears the submitted time, so the filing has to
                // be sent again.
                if (objValue != null && objValue != DBNull.Value)
                {
                    // Returning here, inside the try, still runs the finally block, which disposes
                    // the uncommitted transaction.
                    if (MessageBox.Show("该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;
                    //修改条码号
                    string strCode = "";
                    // The bar code is built the same way as in SaveGanSuOutProRecordData, but the
                    // prefix is taken from m_UserInfo.FullCorpCode instead of being read from
                    // tbCorpBasicInfo.
                    strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "12";
                    // The sequence is searched under the prefix from m_UserInfo.FullCorpCode. It
                    // matches SaveGanSuOutProRecordData's sequence only when that value equals the
                    // FullCorpCode stored in tbCorpBasicInfo.
                    comm.CommandText = "Select Max(BarCode) from GS_RecCorpBasicInfo where BarCode like @BarCode";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode + "%", -1));
                    objValue = comm.ExecuteScalar();
                    comm.Parameters.Clear();
                    if (objValue == null || objValue == DBNull.Value )
                        strCode = "000001";
                    else
                    {
                        // The stored bar code must end in at least 6 digits. A shorter or
                        // non-numeric value throws, and the catch rolls back and returns 0.
                        strCode = objValue.ToString().Substring(objValue.ToString().Length - 6);
                        // This is the same padding: the last 6 digits + 1 + 1000000, with the
                        // first character dropped. For example, 7 becomes "000008".
                        strCode = (1000000 + int.Parse(strCode) + 1).ToString();
                        strCode = strCode.Substring(1);
                    }
                    strBarCode = strBarCode + strCode;
                    // The new bar code is written into the existing corp rows, which the delete
                    // below then removes. The row inserted afterwards carries the new bar code
                    // in place of the BarCode value in dt.
                    comm.CommandText = "Update GS_RecCorpBasicInfo set BarCode=@BarCode where RecordNum=@RecordNum";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    comm.ExecuteNonQuery();
                    //清除上报记录
                    comm.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                }
                //删除申报单位信息
                comm.CommandText = "delete from GS_RecCorpBasicInfo where RecordNum=@RecordNum";
                comm.Parameters.Clear();
                comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                // This delete runs on every save, sent or not. After the insert below, this
                // RecordNum has exactly one corp row.
                comm.ExecuteNonQuery();
                comm.Parameters.Clear();
                //插入申报单位信息
                strSql = "insert into GS_RecCorpBasicInfo({0}) values({1})";
                // The column list comes from dt's own columns, so each column name must match a
                // column of GS_RecCorpBasicInfo. The names are upper-cased and wrapped in
                // brackets.
                string strkey = "";//关键字
                string strvalue = "";//变量
                foreach (DataColumn col in dt.Columns)
                {
                    strkey = strkey + ",[" + col.ColumnName.ToUpper() + "]";
                    strvalue = strvalue + ",@" + col.ColumnName;
                }
                // Each name was added with a leading comma, and that first comma is dropped here.
                strkey = strkey.Substring(1);
                strvalue = strvalue.Substring(1);
                // For example, columns CorpName and BarCode give "insert into
                // GS_RecCorpBasicInfo([CORPNAME],[BARCODE]) values(@CorpName,@BarCode)".
                strSql = string.Format(strSql, strkey, strvalue);
                comm.CommandText = strSql;
                foreach (DataColumn col in dt.Columns)
                {
                    // Only dt.Rows[0] is read, and any further rows are ignored. A dt with no rows
                    // makes the index throw, and the catch rolls back and returns 0.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(),
                        (strBarCode != "" && col.ColumnName.ToUpper() == "BARCODE") ? (object)strBarCode : dt.Rows[0][col.ColumnName], -1));
                }
                comm.ExecuteNonQuery();
                // The commit covers the bar code update, the cleared SENDSUCCESSTIME, the delete
                // and the insert.
                trans.Commit();
                return 1;
            }
            catch (System.Exception f)
            {
                if (trans != null)
                    trans.Rollback();
                MessageBox.Show(f.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                if (comm != null)
                    comm.Dispose();
                m_UserInfo.CloseConnection();
                trans = null;
                comm = null;
            }

        }

        //更新所有技术人员
        public bool UpdateGanSuTechUserSortNum(string strRecordNum,DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            object objValue = null;
            // Row_GUID, together with RecordNum, narrows each update to one staff row of the given
            // filing.
            string strKeyField = "Row_GUID";
            //检查数据库连接
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            //开始保存
            try
            {
                comm = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                // Every row of table is written, changed or not. The target table is
                // table.TableName, so the caller must name the DataTable after the database table
                // that holds SortNum and Row_GUID.
                foreach(DataRow row in table.Rows)
                {
                    // For example, a TableName of GS_RecTechPeople gives "update GS_RecTechPeople
                    // set SortNum=@SortNum where RecordNum=@RecordNum and Row_GUID=@Row_GUID".
                    comm.CommandText = string.Format("update {0} set SortNum=@SortNum where RecordNum=@RecordNum and {1}=@{1}", 
                        table.TableName,strKeyField);
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["SortNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strRecordNum, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@" + strKeyField, row[strKeyField], -1));
                    // A Row_GUID that no longer exists updates no row and raises no error. That
                    // happens, for instance, after SaveGanSuOutProRecordData has re-inserted the
                    // staff with new GUIDs under a new RecordNum.
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                }
                // All sort numbers commit together. If any update throws, the catch rolls back
                // every one of them and returns false with the message.
                trans.Commit();
                return true;
            }
            catch (System.Exception f)
            {
                if (trans != null)
                    trans.Rollback();
                strErrMsg = f.Message;
                return false;
            }
            finally
            {
                if (trans != null)
                    trans.Dispose();
                if (comm != null)
                    comm.Dispose();
                m_UserInfo.CloseConnection();
                trans = null;
                comm = null;
            }
         }
	}
}
