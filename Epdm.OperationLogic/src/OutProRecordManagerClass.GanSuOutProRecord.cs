/*
 * Reads personnel and company records from the database and saves a package of company and
 * personnel rows back to it. The two read methods run the same candidate query, rewritten by
 * string replacement when the connection is SQLite. They then call ReadQualification once per
 * returned person, on their own command object, to fill a TitleQualification text column. The save
 * method builds a bar code, creates or renumbers the tbUpfile row that numbers the package,
 * deletes that package's earlier rows and inserts the new ones inside one transaction. Each public
 * method opens the connection through m_UserInfo, reports failure through strErrMsg and closes the
 * connection in its finally block.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// Returns a DataSet with two tables. tbUserInfo1 holds the filtered personnel plus
        /// IsSelected and TitleQualification columns, and tbCorpBasicInfo holds the company rows
        /// joined to their economic-type name. The method also loads the speciality, sex and
        /// tech-title dictionaries into m_UserInfo.DidscDS if they are absent. On any error it
        /// returns null and puts the message in strErrMsg.
        /// </summary>
        public DataSet ReadCorpUserInfoDataSet_GS(out string strErrMsg)
        {
            #region 读取单位基本信息及公司全部的人员信息
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;

            ///读取单位人员记录的SQL语句
            ///读取技术人员，以及在编在册人员（工种为001,002,003）中在聘且符合职称或注册条件者，剔除专职安全员，年龄不超过60岁
            string sql0 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,"+
                "tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, "+
                "tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,"+
                "tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,"+
                "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, "+
                "({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, "+
                "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from "+
                "tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join "+
                "tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      "+
                "tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on "+
                "tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on "+
                "tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in "+
                "('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and "+
                "(tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and "+
                "substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where "+
                "substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and "+
                "tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL  "+
                "and {1}-year(tbUserInfo.birthday)<=60  order by "+
                "tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // SQLite has no year() function, so for SQLite the year and substring expressions
            // become strftime('%Y', …) and substr(…,3,1), a one-character take at position 3. Each
            // Replace must match the text of sql0 exactly, including its runs of spaces. If the
            // spacing or wording of sql0 is edited, the matching Replace does nothing and raises
            // no error.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                sql0 = sql0.Replace("({1}-year(tbUserInfo.birthday))           as age", "({1}-strftime('%Y',tbUserInfo.birthday))           as age")
                    .Replace("substring(tbUserInfo.techtitlenum,3,3)='3'", "substr(tbUserInfo.techtitlenum,3,1)='3'")
                    .Replace("substring(REGENGINEERTYPENUM,3,3)='1'", "substr(REGENGINEERTYPENUM,3,1)='1'")
                    .Replace("substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')", "substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')")
                    .Replace("and {1}-year(tbUserInfo.birthday)<=60", "and {1}-strftime('%Y',tbUserInfo.birthday)<=60");

            ///读取单位记录的SQL语句
            string sql1 = "select A.CorpName,A.Address,A.EconTypeNum,A.Postalcode as PostCode,A.LegalMan, " +
                "A.OfficePhone,A.MISSYSMANAGER as LinkMan,A.MISSYSMANAGERPHONE as LinkPhone,A.CorpCode,A.StateNum,A.CityNum,A.OwnerCity, "+
                "B.EconTypeName from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum ";
            int i;
            string userNum, tmp, tmp1;
            // If the connection can't be opened, the method returns null before the try block, so
            // the finally cleanup doesn't run and strErrMsg holds the message set by
            // InitConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                ds = new DataSet();
                da = m_UserInfo.CreateDataAdapter(comm);

                // {0} becomes today's date as yyyy-MM-dd for the engagement-period checks, and {1}
                // becomes the current year. Age is therefore the current year minus the birth
                // year, and workyear is the current year minus NOWSPECIALITYBDATE. A person whose
                // NOWSPECIALITYBDATE is 10 below the current year just passes the ten-year test.
                da.SelectCommand.CommandText = string.Format(sql0, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo1");

                // Both columns are added after the fill, so they start as DBNull in every row;
                // IsSelected is left that way for the caller, while the loop below fills
                // TitleQualification.
                ds.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                ds.Tables["tbUserInfo1"].Columns.Add("TitleQualification", typeof(string));

                for (i = 0; i < ds.Tables["tbUserInfo1"].Rows.Count; i++)
                {
                    userNum = ds.Tables["tbUserInfo1"].Rows[i]["UserNum"].ToString();
                    tmp = ReadQualification(comm, userNum);
                    tmp1 = ds.Tables["tbUserInfo1"].Rows[i]["TechTitleName"].ToString();
                    // A person with TechTitleName "X" and qualifications "A;B" gets "X A;B"; with
                    // no qualifications the value is just "X", with no trailing space.
                    if (tmp.Trim() != "")
                        ds.Tables["tbUserInfo1"].Rows[i]["TitleQualification"] = tmp1 + " " + tmp;
                    else
                        ds.Tables["tbUserInfo1"].Rows[i]["TitleQualification"] = tmp1;
                }

                da.SelectCommand.CommandText = sql1;
                m_UserInfo.DataAdapterFill(da, ds, "tbCorpBasicInfo");

                // The dictionaries are cached in m_UserInfo.DidscDS and loaded only when that
                // DataSet has no table of that name, so after the first successful call they
                // aren't read again.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbSpecialityDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbSexDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbTechTitleDic");
                }
                return ds;
            }
            catch (Exception e)
            {
                // An exception from any query, including those run inside ReadQualification, ends
                // up here; the caller sees only null and the message.
                strErrMsg = e.Message;
				return null;
            }
            finally
            {
                
                if (ds != null) ds.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                ds = null;
                // The adapter and connection are released on both the success and the error path.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
            #endregion
        }
        //在建筑安全IC卡报表使用
        public DataTable ReadGanSuAllUserInfoDataTable(out string strErrMsg)
        {
            #region 读取公司全部的人员信息
            // Runs the same personnel query as ReadCorpUserInfoDataSet_GS and builds
            // TitleQualification the same way, but returns a bare DataTable and reads neither the
            // company record nor the dictionaries.
            strErrMsg = "";
            BelralinCommand comm = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;

            // This query differs from the first method's sql0 only near the end: it has no age
            // limit of 60 and no NOWSPECIALITYBDATE is NOT NULL condition. People over 60, or
            // without that start year, can therefore be returned, and workyear is null for the
            // latter.
            string sql0 = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName," +
                "tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                "tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum," +
                "tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " +
                "({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, " +
                "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from " +
                "tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join " +
                "tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      " +
                "tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on " +
                "tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on " +
                "tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in " +
                "('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and " +
                "(tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and " +
                "substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where " +
                "substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and " +
                "tbUserInfo.WorkThingNum<>'008'  order by " +
                "tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // Only four replacements are needed because this query has no age filter to rewrite;
            // the same exact-text matching rule applies.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                sql0 = sql0.Replace("({1}-year(tbUserInfo.birthday))           as age", "({1}-strftime('%Y',tbUserInfo.birthday))           as age")
                    .Replace("substring(tbUserInfo.techtitlenum,3,3)='3'", "substr(tbUserInfo.techtitlenum,3,1)='3'")
                    .Replace("substring(REGENGINEERTYPENUM,3,3)='1'", "substr(REGENGINEERTYPENUM,3,1)='1'")
                    .Replace("substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')", "substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')");
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comm = m_UserInfo.CreateCommand();
                dt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(comm);

                da.SelectCommand.CommandText = string.Format(sql0, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, dt);

                dt.Columns.Add("IsSelected", typeof(bool));
                dt.Columns.Add("TitleQualification", typeof(string));

                string userNum, tmp, tmp1;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    userNum = dt.Rows[i]["UserNum"].ToString();
                    tmp = ReadQualification(comm, userNum);
                    tmp1 = dt.Rows[i]["TechTitleName"].ToString();
                    if (tmp.Trim() != "")
                        dt.Rows[i]["TitleQualification"] = tmp1 + " " + tmp;
                    else
                        dt.Rows[i]["TitleQualification"] = tmp1;
                }
                return dt;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {

                if (dt != null) dt.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
            #endregion
        }
        /// <summary>
        /// Returns the short names of a person's registration types joined by ';', skipping type
        /// '600' and any registration whose AVAILABILITYDATE has passed; returns "" when nothing
        /// matches. It borrows the caller's command and builds its own adapter on it.
        /// </summary>
        private string ReadQualification(BelralinCommand comm, string strUserNum)
        {
            string szRet = "";
            BelralinDataAdapter da = m_UserInfo.CreateDataAdapter(comm);
            DataTable dt = null;
            // The default text compares against getdate(). SQLite gets a '{1}' placeholder and
            // Access gets now(), because each database names its current-date function
            // differently.
            comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM "+
                " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=getdate()) AND t1.UserNum=@UserNum";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM "+
                " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>='{1}') AND t1.UserNum=@UserNum";
            }
            else if(m_UserInfo.DataType == DatabaseType.Access)
            {
                comm.CommandText = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM "+
                    " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=now()) AND t1.UserNum=@UserNum";
            }
            // string.Format fills {0} with the user number and {1} with today's date as
            // yyyy-MM-dd. Only the SQLite text contains {1} and none contains {0}, so the user
            // number reaches the query only through @UserNum. A literal brace added to any of
            // these texts would make Format throw.
            da.SelectCommand.CommandText = string.Format(comm.CommandText, strUserNum, System.DateTime.Now.ToString("yyyy-MM-dd"));
            // Parameters are cleared before adding @UserNum so nothing from the caller's earlier
            // query remains. They are cleared again after the fill so @UserNum isn't carried into
            // the caller's next query.
            da.SelectCommand.Parameters.Clear();
            da.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
            dt = new DataTable();
            m_UserInfo.DataAdapterFill(da, dt);
            da.SelectCommand.Parameters.Clear();
            foreach (DataRow row in dt.Rows)
            { 
                // Every name is prefixed with ';', so rows "A" and "B" give ";A;B", and the
                // leading separator is removed below to give "A;B".
                szRet += ";" + row["REGENGINEERTYPESHORTNAME"].ToString();
            }
            dt.Dispose();
            dt = null;
            if (szRet != "")
                szRet = szRet.Substring(1);

            return szRet;
        }

        //保存甘肃建安IC类别
        public bool SaveGanSuOutProRecordData(ref string strID,string strUpFileName,string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            // strID is the tbUpfile number of an existing package, or "" or "-1" for a new one. ds
            // must hold the tables GS_RecCorpBasicInfo and GS_RecTechPeople. On success strID
            // holds the package's number after the save, which is a new number for an existing
            // package; on failure it is set back to the value passed in.
            strErrMsg = "";
            string strOldID = strID;
            BelralinTransaction trans = null;
            BelralinCommand comm = null;
            object obj = null;
            string tmpID = "";
            // In the format, {0} is the new number, {1} the file type, {3} the creation time and
            // {4} the user ID; the arguments at {2} and {5} are unused because the file name and
            // city go in as parameters.
            string insertUpFileTable = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{3}',{4},@OwnerCity)";
            string insertRecCorpBasic = "INSERT INTO GS_RecCorpBasicInfo(Row_GUID,RecordNum,CorpName,Address,CertTradeRange,CertCode,PostCode,LinkMan,LinkPhone,IsSetBranch,BranchHeadPhone,IsBranchReg,BranchRegAvailableDate,BuildCorpName,BuildProjectName,BuildProjectType,BuildLinkMan,BuildLinkPhone,TheProjectSituation,FileNumber,LandLicenseNum,LandLicenseDepart,ProjectLicenseNum,ProjectLicenseDepart,IsFormatBargain,BargainSignDate,BearTaskRange,BearTaskScale,ProjectHeader,ProjectHeaderTitle,LegalMan,EconTypeNum,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName) values(@Row_GUID,@RecordNum,@CorpName,@Address,@CertTradeRange,@CertCode,@PostCode,@LinkMan,@LinkPhone,@IsSetBranch,@BranchHeadPhone,@IsBranchReg,@BranchRegAvailableDate,@BuildCorpName,@BuildProjectName,@BuildProjectType,@BuildLinkMan,@BuildLinkPhone,@TheProjectSituation,@FileNumber,@LandLicenseNum,@LandLicenseDepart,@ProjectLicenseNum,@ProjectLicenseDepart,@IsFormatBargain,@BargainSignDate,@BearTaskRange,@BearTaskScale,@ProjectHeader,@ProjectHeaderTitle,@LegalMan,@EconTypeNum,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName)";
            string insertRecTechPeople = "INSERT INTO GS_RecTechPeople(Row_GUID,RecordNum,UserNum,UserName,Sex,Age,BirthDay,TechTitleNum,SpecialtyName,IDCard,SortNum,TitleQualification) values (@Row_GUID,@RecordNum,@UserNum,@UserName,@Sex,@Age,@BirthDay,@TechTitleNum,@SpecialtyName,@IDCard,@SortNum,@TitleQualification)";
            string CorpFullCode = "";
            string barCodeTemp = "";
            string lastCode = "";
            int iCode = 0;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comm = m_UserInfo.CreateCommand();

                ///生成条形码
                comm.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                obj = comm.ExecuteScalar();
                // ExecuteScalar returns the first column of the first row. If tbCorpBasicInfo is
                // empty, obj is null and ToString throws; the catch then returns false with no
                // transaction open yet.
                CorpFullCode = obj.ToString();
                //条形码算法由：公司代码+当前年月+12+6位的流水码组成
                barCodeTemp = CorpFullCode + System.DateTime.Now.ToString("yyyyMM") + "12";
                // The LIKE prefix finds the highest bar code issued this month for this company.
                // Because the serial is zero-padded to six digits, the string maximum is also the
                // numeric one.
                comm.CommandText = "Select Max(BarCode) from GS_RecCorpBasicInfo where BarCode like @BarCode";
                comm.Parameters.Clear();
                comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", barCodeTemp + "%", -1));
                obj = comm.ExecuteScalar();
                comm.Parameters.Clear();
                // With no bar code yet for this prefix, the serial starts at 000001.
                if (obj == null || obj == DBNull.Value || obj.ToString() == "")
                    lastCode = "000001";
                else
                {
                    lastCode = obj.ToString();
                    lastCode = lastCode.Substring(lastCode.Length - 6);
                    // int.Parse throws if the last six characters aren't digits, which sends the
                    // save to the catch.
                    iCode = int.Parse(lastCode);///自动加1后转换成字符串
                    iCode++;
                    // Adding 1000000 and dropping the first digit pads the serial to six digits: a
                    // code ending in 000041 gives 42, then 1000042, then "000042". At 999999 the
                    // sum is 2000000 and the result is "000000".
                    iCode = 1000000 + iCode;
                    lastCode = iCode.ToString().Substring(1);
                }
                barCodeTemp += lastCode;

                bool bNeedInsertFileInfo = true;//是否需要插入软盘记录对应的文件信息
                // The bar code lookup above runs before the transaction starts; everything from
                // here on commits or rolls back together.
                trans = m_UserInfo.BeginTransaction();
                comm.Transaction = trans;
                // A new package gets the next tbUpfile number and a fresh row. bNeedInsertFileInfo
                // is cleared so the renumbering branch below is skipped.
                if (strID == "" || strID == "-1")
                {
                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    obj = comm.ExecuteScalar();
                    // The next number is max+1, or 1 when the table is empty or its max isn't
                    // positive; int.Parse throws if the max isn't an integer string.
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        tmpID = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        tmpID = "1";
                    comm.CommandText = string.Format(insertUpFileTable, tmpID, 23, strUpFileName, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID, strOwnerCity);
                    comm.Parameters.Clear();
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    comm.ExecuteNonQuery();
                    comm.Parameters.Clear();
                    strID = tmpID;
                    bNeedInsertFileInfo = false;
                }
                // For a new package these deletes match nothing. For an existing one they remove
                // the rows saved earlier under strID, the people rows before the company rows.
                comm.CommandText = "delete from GS_RecTechPeople  where RecordNum=@RecordNum";
                comm.Parameters.Clear();
                comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                comm.ExecuteNonQuery();
                comm.Parameters.Clear();
                comm.CommandText = "delete from GS_RecCorpBasicInfo where RecordNum=@RecordNum";
                comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                
                comm.ExecuteNonQuery();
                comm.Parameters.Clear();
                if (bNeedInsertFileInfo)
                {
                    // Updates the existing package's creation time, user, name and city and clears
                    // SENDSUCCESSTIME. Only {1} and {2} appear in the format text; the other
                    // arguments are unused.
                    comm.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum",
                        strID, m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strUpFileName, strOwnerCity);
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    comm.ExecuteNonQuery();//修改上传包文件信息
                    comm.Parameters.Clear();
                    // The package then moves to max+1. The max includes this package's own number,
                    // so the new number is higher than every existing one and a re-saved package
                    // becomes the newest; strID follows it so the inserts below use the new
                    // number.
                    comm.CommandText = "select max(upfileNum) from tbupfile";
                    obj = comm.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        tmpID = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        tmpID = "1";
                    comm.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", tmpID);
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    comm.ExecuteNonQuery();//修改不正确upfilenum记录的upfilenum
                    comm.Parameters.Clear();
                    strID = tmpID;
                }


                //保存单位基础信息数据
                foreach (DataRow rowCorp in ds.Tables["GS_RecCorpBasicInfo"].Rows)
                {
                    // Each company row gets a new GUID in braced form, the package number, the bar
                    // code built above and the city argument, whatever the row holds. Every other
                    // value is read from the row by column name, so a missing column throws and
                    // rolls back the whole save.
                    comm.Parameters.Clear();
                    comm.CommandText = insertRecCorpBasic;
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", rowCorp["CorpName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@Address", rowCorp["Address"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", rowCorp["CertTradeRange"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", rowCorp["CertCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", rowCorp["PostCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", rowCorp["LinkMan"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", rowCorp["LinkPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsSetBranch", rowCorp["IsSetBranch"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BranchHeadPhone", rowCorp["BranchHeadPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsBranchReg", rowCorp["IsBranchReg"], -1));
                    // The two date columns here, like BirthDay below, pass 2 as the last
                    // CreateParamter argument where the other columns pass -1.
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BranchRegAvailableDate", rowCorp["BranchRegAvailableDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", rowCorp["BuildCorpName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildProjectName", rowCorp["BuildProjectName"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildProjectType", rowCorp["BuildProjectType"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildLinkMan", rowCorp["BuildLinkMan"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BuildLinkPhone", rowCorp["BuildLinkPhone"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@TheProjectSituation", rowCorp["TheProjectSituation"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@FileNumber", rowCorp["FileNumber"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LandLicenseNum", rowCorp["LandLicenseNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LandLicenseDepart", rowCorp["LandLicenseDepart"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectLicenseNum", rowCorp["ProjectLicenseNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectLicenseDepart", rowCorp["ProjectLicenseDepart"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@IsFormatBargain", rowCorp["IsFormatBargain"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BargainSignDate", rowCorp["BargainSignDate"], 2));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BearTaskRange", rowCorp["BearTaskRange"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BearTaskScale", rowCorp["BearTaskScale"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeader", rowCorp["ProjectHeader"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeaderTitle", rowCorp["ProjectHeaderTitle"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", rowCorp["LegalMan"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", rowCorp["EconTypeNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", barCodeTemp, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", rowCorp["CorpCode"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", rowCorp["StateNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", rowCorp["ReportDate"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", rowCorp["CityNum"], -1));
                    comm.Parameters.Add(m_UserInfo.CreateParamter("@CityName", rowCorp["CityName"], -1));
                    comm.ExecuteNonQuery();
                }

                int iSortNum = 0;
                DataView dv = new DataView(ds.Tables["GS_RecTechPeople"]);
                // People are inserted in title-then-speciality order and numbered 1, 2, 3… in that
                // order, and each number is also written back into the caller's row. SortNum isn't
                // a sort key, so writing it doesn't reorder the view during the loop.
                dv.Sort = "TechTitleName asc,SpecialtyName asc";
                foreach (DataRowView row in dv)
                {
                    iSortNum++;
                    row["SortNum"] = iSortNum;
                    comm.Parameters.Clear();
                    comm.CommandText = insertRecTechPeople;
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
                // The commit happens only after every delete, update and insert has succeeded.
                trans.Commit();
                return true;
            }
            catch (Exception e)
            {
                // trans is null only when the failure came before BeginTransaction, as in the bar
                // code step; in that case there is nothing to roll back.
                if (trans != null)
                    trans.Rollback();
                // strID may already hold a new number. Restoring the value passed in leaves the
                // caller's reference pointing at the package as it was before the call.
                strID = strOldID;
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // This cleanup runs on every exit once the connection has opened, after the commit
                // or the rollback has finished.
                if (trans != null)
                    trans.Dispose();
                if (comm != null) comm.Dispose();
                comm = null;
                trans = null;
                m_UserInfo.CloseConnection();
            }
        }
    }
}
//end of namespace Epdm.OperationLogic
