/*
 * Writes one upload record and all its child rows from the supplied DataSet into the database in a
 * single transaction, then builds summary rows from the company's own tables. It first reads
 * company and chief-engineer details, the bank account and certificate codes outside the
 * transaction. It then either creates a tbUpfile row keyed max(upfileNum)+1 or rewrites an
 * existing one and deletes every child row under that key. Next it inserts the rows of each named
 * DataSet table, copies basic-info and principal rows from TBCORPBASICINFO and tbUserInfo, stores
 * staff counts in tbAptitudePeople and rewrites the bank text before committing. One command
 * object carries every statement, so each reader must be closed and the parameter list cleared
 * before the next statement; any exception rolls back, restores strID and returns false with the
 * message.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 审核申报上报
    /// </summary>
    public partial class CheckAptitude_Class
    {
        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strAppArea"></param>
        /// <param name="strUpFileName"></param>
        /// <param name="ds"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveAptitudeUpload_CheckAptitude_New(ref string strID, string strAppArea, string strUpFileName, DataSet ds, out string strErrMsg)
        {
            // The out parameter is set first so it has a value on every return path, including the
            // early return when the connection fails to open.
            strErrMsg = "";
            // Kept so the catch block can give the caller back the value it passed in. strID is a
            // ref parameter that the new-upload path overwrites with the generated key, and a
            // failed save must not leave the caller holding a key whose rows were rolled back.
            string strOldID = strID;
            // Stays null until BeginTransaction succeeds; the catch and finally blocks test it to
            // decide whether there is anything to roll back or dispose.
            BelralinTransaction pTran = null;
            BelralinCommand cmd = null;
            // At most one reader is open at a time. After each reader is closed the variable is
            // reset to null, so the finally block only closes a reader that an exception left
            // open.
            BelralinDataReader dr = null;
            BelralinDataAdapter pAdapter = null;
            DataTable tb = null;
            // Holds three different scalar results in turn: max(upfileNum) for a new key,
            // max(AppCertNum) for each tbAptitude row, and the ADMINSUBJECTIONNUM code used to
            // choose the admin name.
            object max;
            // Filled only on the new-upload path; on the update path the existing strID is used as
            // the key instead.
            string strUpFileNum = "";
            // Reused three times: first for the ';'-joined certificate codes, later for the text
            // of the CertTypeNum update, and finally for the ';'-joined trade names.
            string strCode = "";
            // Holds the SQL text for the two TBCORPBASICINFO queries that pick the
            // admin-subjection name near the end.
            string strName = "";
            //upfile脚本
            string strSqlUpFile = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{3}',{4})";

            //aptitude脚本
            string strSqlApt = "insert into tbAptitude(DeclareDate,AppCertNum,AptitudeNum,ATypeNum,Trade,TradeBoundNum,AppLevel,CertTypeNum,TradeBoundChildName,TradeBoundChildID,AppArea) values (@DeclareDate,@AppCertNum,@AptitudeNum,@ATypeNum,@Trade,@TradeBoundNum,@AppLevel,@CertTypeNum,@TradeBoundChildName,@TradeBoundChildID,@AppArea)";
            //no project脚本
            string strSqlWork = "insert into tbAptitudeProject(projectNum,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,SortNum,IsBackUP,AptitudeNum)  values(@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@SortNum,@IsBackUP,@AptitudeNum)";
            //equip脚本
            string strSqlEquip = "insert into tbAptitudeEquip(EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,AptitudeNum) values(@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@AptitudeNum)";
            //award脚本
            string strSqlAward = "insert into tbAptitudeAward(AwardNum,projectName,IsAward,priseTypeLevel,PriseDate,AwardDepart,[Memo],SortNum,TradeName,TechFruitTypeNum,AptitudeNum) values(@AwardNum,@projectName,@IsAward,@priseTypeLevel,@PriseDate,@AwardDepart,@Memo,@SortNum,@TradeName,@TechFruitTypeNum,@AptitudeNum)";
            //Tech脚本
            string strSqlTech = "insert into tbAptitudeTech(DutyNum,TechTitleNum,TechNum,UserName,Sex,Age,SpecialityNum,WorkYear,FinishSchool,GraduateDate,IDCard,[Memo],LearnSpec,SortNum,TechType,Degree, Qualification,RegCertNum,regSealNum,RegSpecialtyNum,AptitudeNum) values (@DutyNum,@TechTitleNum,@TechNum,@UserName,@Sex,@Age,@SpecialityNum,@WorkYear,@FinishSchool,@GraduateDate,@IDCard,@Memo,@LearnSpec,@SortNum,@TechType,@Degree, @Qualification,@RegCertNum,@regSealNum,@RegSpecialtyNum,@AptitudeNum)";

            //RegPeople脚本
            string strSqlRegPeople = "insert into tbAptitudeRegPeople(SpecialityNum,RegNum,RegLevel,UserName,Age,RegEngineerTypeNum,RegSealNum,IsRetire,IDCard,[Memo],SortNum,RegCertNum,RegSpecialtyNum,CopyRegSpecialtyNum,AptitudeNum) values (@SpecialityNum,@RegNum,@RegLevel,@UserName,@Age,@RegEngineerTypeNum,@RegSealNum,@IsRetire,@IDCard,@Memo,@SortNum,@RegCertNum,@RegSpecialtyNum,@CopyRegSpecialtyNum,@AptitudeNum)";
            //TradeComp脚本
            string strSqlTradeComp = "insert into tbTradeComp(TradeCompNum,parentNum,HasUser,NodeType,NodeName,UserCount,Ktechtype,AptitudeNum) values (@TradeCompNum,@parentNum,@HasUser,@NodeType,@NodeName,@Usercount,@Ktechtype,@AptitudeNum)";
            //UserOwner脚本
            string strSqlUserOwner = "insert into tbUserOwner(TechNum,KTechType,TradeCompNum,SortNum,SPName,UserCount,AptitudeNum,OwnerSpecialityName) values (@TechNum,@KTechType,@TradeCompNum,@SortNum,@SPName,@UserCount,@AptitudeNum,@OwnerSpecialityName)";
            //基本情况表
            string strBasicInfo = "  INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,ISTECHTYPE,CHECKMEMO,APTITUDEECONTYPENUM) SELECT {0},CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK+';'+ACCOUNT,year(CORPBIRTHYEAR),POSTALCODE,CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY, TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@AdminSubjectionName,1,'',APTITUDEECONTYPENUM  FROM TBCORPBASICINFO ";
            // SQLite has no year() function, so this variant takes the year with strftime('%Y',
            // ...). The column list must stay the same as in the default statement.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // In both variants {0} is filled with strID when the statement runs, and
                // @AdminSubjectionName is bound just before. ORGANDEPARTCHART, MASSCHART,
                // ISORGANWORD and ISMASSWORD are written as NULL, ISTECHTYPE as 1 and CHECKMEMO as
                // an empty string. One row is inserted per TBCORPBASICINFO row, so an empty source
                // table inserts nothing.
                strBasicInfo = "  INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,ISTECHTYPE,CHECKMEMO,APTITUDEECONTYPENUM) SELECT {0},CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK+';'+ACCOUNT,strftime('%Y',CORPBIRTHYEAR),POSTALCODE,CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY, TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@AdminSubjectionName,1,'',APTITUDEECONTYPENUM  FROM TBCORPBASICINFO ";
            }

            //法人代表从职工拷贝
            string strCopyPer = "insert into tbAptitudeprincipal(SortNum,APTITUDENUM,DUTYNUM,USERNAME,AGE,SPECIALITYNUM,TECHTITLENUM,PRINCIPALNUM) select cast(substring(TECHTITLENUM,3,3) as int),{2},DUTYNAME,USERNAME,   ( {1}- Year(birthday)),  SPECIALITYNAME,TECHTITLENUM,usernum   from tbUserInfo t1 left join tbDutyDic t2 on t1.dutynum=t2.dutynum where IsLeader = 1  and t1.WorkThingNum in ('001','002','003') and NowEngageDate is NOT NULL and    NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
            // SQLite uses substr and strftime in place of substring and Year(). Placeholders: {0}
            // is today as yyyy-MM-dd, {1} is the current year and {2} is the AptitudeNum. Age is
            // the current year minus the birth year; with a current year of 2030 and a birth year
            // of 1980, Age is 50.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Only leaders (IsLeader = 1) with WorkThingNum '001', '002' or '003' whose
                // engagement covers today are copied. SortNum comes from characters 3 to 5 of
                // TECHTITLENUM, so 'AB3' gives 3; this SQLite form keeps the substr text, while
                // the default form casts it to int. DUTYNUM receives the joined DUTYNAME, which is
                // NULL for a user with no tbDutyDic match because of the left join.
                strCopyPer = "insert into tbAptitudeprincipal(SortNum,APTITUDENUM,DUTYNUM,USERNAME,AGE,SPECIALITYNUM,TECHTITLENUM,PRINCIPALNUM) select substr(TECHTITLENUM,3,3),{2},DUTYNAME,USERNAME,   ( {1}- strftime('%Y',birthday)),  SPECIALITYNAME,TECHTITLENUM,usernum   from tbUserInfo t1 left join tbDutyDic t2 on t1.dutynum=t2.dutynum where IsLeader = 1  and t1.WorkThingNum in ('001','002','003') and NowEngageDate is NOT NULL and    NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
            }
            string strlegal = "";
            string strPrin = "";
            int age = 0;
            // When the connection fails to open, the method returns before the try block, so the
            // finally block and CloseConnection do not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                // strErrMsg carries whatever InitConnection reported, and strID is returned
                // unchanged on this path.
                return false;
            }
            // From here on, any exception ends in the catch block, which rolls back whatever was
            // written. This includes a parse failure, a missing DataSet table or a database error.
            try
            {
                // A single command serves every statement in the method. Its Transaction is
                // attached only later, so the company-info reads before that point run outside the
                // transaction.
                cmd = m_UserInfo.CreateCommand();
                // The adapter is built on cmd and is created again before the certificate query;
                // later it is reused through its SelectCommand for the trade-name query.
                pAdapter = m_UserInfo.CreateDataAdapter(cmd);
                // Passed as the type argument of CreateParamter for every date-valued parameter;
                // other parameters pass -1, and the AppArea byte array passes 1.
                const int intDateParamType = 2;  //日期参数类型
                string strUserNum = "";  //该单位总负责人人员编码
                string strDuty = "";     //该单位总负责人职务
                string strChief = "";    //该单位总负责人 
                string strEdu = "";      //该单位总负责人学历
                string strSpec = "";     //该单位总负责人专业
                // Starts at -1 and becomes 0 only when a row is read with a null JobSeniority; it
                // stays -1 when TBCORPBASICINFO has no rows.
                int intSeniority = -1;   //该单位总负责人工龄
                string strTitle = "";    //该单位总负责人职称
                string strQualification = "";
                string strOrganNum = "";
                string strXingzheng = "";
                string strFirstBirthYear = "";
                string strTemp = "";
                int intPrincipalUnitNum = 0;
                int intRetirePeople = 0;
                int intHTitle = 0;
                int intMTitle = 0;
                int intBtitle = 0;
                int intTechPeople = 0;
                int intTechRetire = 0;            
                int manRetire = 0;
                int intTemp = 0;
                // These counters are filled by COUNT(*) queries near the end and written by
                // position into the single tbAptitudePeople row.
                int intAArchitecture = 0;
                int intARArchitecture = 0;
                int intBArchitecture = 0;
                int intAStruct = 0;
                int intARStruct = 0;
                int intBStruct = 0;
                int intBRStruct = 0;
                int intAEngineer = 0;
                int intBEngineer = 0;
                int intREngineer = 0;
                int intTotalPeople = 0;
                int intTechMain = 0;
                int intRetire = 0;
                // Built from the first TBCORPBASICINFO row's ACCOUNTBANK and ACCOUNT, and written
                // into BANK just before the commit.
                string strAccountBank = "";

                //1.保存主键
                cmd.CommandText = @" select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority  from TBCORPBASICINFO TBCORPBASICINFO  left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum  left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                // Access requires each additional left join to be wrapped in parentheses. SQLite
                // accepts the same nested form, so both providers share this text.
                if(m_UserInfo.DataType==DatabaseType.Access ||m_UserInfo.DataType == DatabaseType.SQLite){
                    // The chief engineer is matched to tbUserInfo by name (TechMan = USERNAME). An
                    // unmatched name leaves every tbUserInfo, title and education column DBNull,
                    // and several users with that name produce several rows, of which only the
                    // first read is used.
                    cmd.CommandText = @" select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority  from (((TBCORPBASICINFO   left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME)  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum)  left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum) ";
                }
                // {0} becomes the current year, so JobSeniority is the current year minus
                // NOWSPECIALITYBDATE. With a year of 2030 and a stored value of 2018, it is 12.
                cmd.CommandText = string.Format(cmd.CommandText, DateTime.Now.Year);//编码和姓名分开
                // While this reader is open the connection serves nothing else, which is why it is
                // closed before the next query.
                dr = cmd.ExecuteReader();
                // Only the first row is read, because of the break at the end of the loop. When
                // TBCORPBASICINFO is empty, every field keeps its initial value.
                while (dr.Read())
                {
                    // UPCORPNAME is only the default; a numeric ADMINSUBJECTIONNUM in one of the
                    // listed ranges replaces it below.
                    strXingzheng = dr["UPCORPNAME"].ToString();
                    strOrganNum = dr["ADMINSUBJECTIONNUM"].ToString();
                    // DBNull.ToString() yields an empty string. So when no tbUserInfo row matches
                    // the chief engineer's name, strUserNum is empty and RedQualification is
                    // skipped.
                    strUserNum = dr["UserNum"].ToString(); //经办人员编码
                    // A DBNull ChiefEngineer also gives "" here, so null and empty names are
                    // handled the same way.
                    if (dr["ChiefEngineer"].ToString() != "")
                    {
                        // The chief engineer's name is limited to 10 characters. A 12-character
                        // name keeps its first 10.
                        if ((dr["ChiefEngineer"].ToString()).Length < 10)
                        {
                            strChief = dr["ChiefEngineer"].ToString(); //总技术负责人姓名
                        }
                        else
                        {
                            strChief = (dr["ChiefEngineer"].ToString()).Substring(0, 10);
                        }
                    }
                    else
                    {
                        strChief = "";
                    }
                   
                    // These three come from the left-joined tables and are empty when the user has
                    // no matching education level or title.
                    strEdu = dr["EDULEVELNAME"].ToString();  //总技术负责人学历名称
                    strSpec = dr["Specialty"].ToString();    //总技术负责人学习专业	
                    strTitle = dr["ProTitle"].ToString();    //总技术负责人职称名称
                    strQualification = strTitle;     //添加职称时需要
                    // The value must parse as an integer. Any other text throws a FormatException,
                    // which the catch block below turns into strErrMsg.
                    if (dr["JobSeniority"] != System.DBNull.Value)  //访问数据库时  该字段为date类型    为空时  无需显示
                        intSeniority = int.Parse(dr["JobSeniority"].ToString());
                    else
                        intSeniority = 0;
                    // The column must hold a DateTime, or the cast throws.
                    if (dr["FirstBirthYear"] != System.DBNull.Value)
                        strFirstBirthYear = ((DateTime)dr["FirstBirthYear"]).ToString("yyyy-MM-dd");
                    else
                        strFirstBirthYear = "";
                   
                    break;
                }
                // The reader has to be closed before cmd runs another query on the same
                // connection.
                dr.Close();
                // Disposing and clearing dr here means the finally block will not try to close
                // this reader a second time.
                dr.Dispose();
                dr = null;
                //单位基本情况 account bank取值根据输入会变
                cmd.CommandText = "select ACCOUNTBANK,ACCOUNT FROM TBCORPBASICINFO ";
                // Only the first row is read again; if TBCORPBASICINFO is empty, strAccountBank
                // stays empty.
                dr = cmd.ExecuteReader();
                string strTempBank, strTempAccount;
                while (dr.Read())
                {
                    // Both columns go through ToString(), so a DBNull bank or account counts as
                    // empty in the joining rule below.
                    strTempBank = dr["ACCOUNTBANK"].ToString();
                    strTempAccount = dr["ACCOUNT"].ToString();

                    // Bank and account are joined with ';' only when both are present. "Bank" and
                    // "123" give "Bank;123"; if one is empty, the other is used alone.
                    if (strTempBank != "" && strTempAccount != "")
                        strAccountBank = strTempBank + ";" + strTempAccount;
                    else
                        strAccountBank = strTempBank + strTempAccount; ;
                    break;


                }

                // The admin-subjection code must be numeric, or int.Parse throws. Codes 1–31,
                // 40–42 and 43 and above replace the name. Any other code, such as 0 or 32–39,
                // keeps UPCORPNAME.
                if (strOrganNum != "")
                {
                    //对应7995和7594
                    if ((int.Parse(strOrganNum) > 0) && (int.Parse(strOrganNum) < 32))
                        strXingzheng = "地方";
                    else if ((int.Parse(strOrganNum) > 39) && (int.Parse(strOrganNum) < 43))
                        strXingzheng = "国资委";
                    else if ((int.Parse(strOrganNum) > 42))
                        strXingzheng = "其他";
                }
                // The reader from the account query stays open through the admin-code check; if
                // int.Parse throws there, the finally block closes it.
                dr.Close();
                dr.Dispose();
                dr = null;



                // RedQualification uses cmd, so it has to run after the reader above is closed.
                strDuty = strUserNum != "" ? RedQualification(cmd, strUserNum) : "";
                //生产主体资质情况中的资质类别代码
                cmd.CommandText = "select CERTCODE from TBCORPCERTINFO where CERTTYPENUM in ('200','300')";
                // A new adapter is created on cmd so that the fill runs the certificate-code query
                // now held in cmd's text.
                pAdapter = m_UserInfo.CreateDataAdapter(cmd);
                tb = new DataTable();
                // The rows are buffered in tb, which is disposed right after the codes are joined.
                m_UserInfo.DataAdapterFill(pAdapter, tb);
                foreach (DataRow dr1 in tb.Rows)
                {
                    // Each code is added with a leading ';', which is stripped below. Rows A and B
                    // give ";A;B" and then "A;B".
                    strCode = strCode + ";" + dr1["CERTCODE"].ToString();
                }
                tb.Dispose();
                tb = null;
                if (strCode != "")
                    strCode = strCode.Substring(1);

                //2.开始事务处理
                pTran = m_UserInfo.BeginTransaction();
                // Every statement sent through cmd from here on, including the reads of max
                // values, belongs to pTran. A single Commit or Rollback therefore covers all the
                // writes below.
                cmd.Transaction = pTran;

                // An empty strID or "-1" means a new upload, so a new key is created.
                if (strID == "" || strID == "-1")
                {
                    //没有主键，则需生成主键
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    // The new key is max(upfileNum) + 1, so a max of 41 gives 42. A null, zero or
                    // negative max gives 1.
                    max = cmd.ExecuteScalar();
                    if (max != null && max != System.DBNull.Value && int.Parse(max.ToString()) > 0)
                        strUpFileNum = (int.Parse(max.ToString()) + 1).ToString();
                    else
                        strUpFileNum = "1";
                    // Placeholder {2} does not appear in the template, because the file name is
                    // sent as the @UpFileName parameter.
                    strSqlUpFile = string.Format(strSqlUpFile, strUpFileNum, 1, strUpFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    // The new key and the user ID are formatted into the text directly.
                    // UpFileTypeNum is always 1, and CreateDate is the current local time to the
                    // second.
                    cmd.CommandText = strSqlUpFile;
                    // The file name is bound as a parameter, so its text is not spliced into the
                    // SQL.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cmd.ExecuteNonQuery();
                    // Cleared at once because every later statement reuses cmd and would otherwise
                    // carry this parameter along.
                    cmd.Parameters.Clear();

                    // strID is passed by ref, so the caller receives the newly created key.
                    strID = strUpFileNum;
                }
                else
                {
                    //主键必须为数字
                    int intID;
                    // strID is concatenated directly into the statements below, so it must parse
                    // as an integer first.
                    if (!int.TryParse(strID, out intID))
                        throw new ArgumentException("strID");

                    //存在主键，则修改，并删除相关的数据
                    cmd.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null where UpFileNum={0}",
                        strID, m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strUpFileName);
                    // Reusing a key overwrites the tbUpFile row's date, user and name and sets
                    // SENDSUCCESSTIME to NULL; the key itself and UpFileTypeNum stay as they are.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // Every child row of this AptitudeNum is deleted so the inserts below replace
                    // the old data instead of adding duplicates. MSSQL accepts "delete table"
                    // without FROM; Access and SQLite need FROM.
                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbAptitudeRegPeople      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=" + strID;
                    // A delete that matches no rows still succeeds, so a key whose child rows are
                    // already gone is rewritten without error.
                    cmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbAptitudeTech       where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbAptitudeTech  where AptitudeNum=" + strID;
                    cmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbAptitudeAward      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbAptitudeAward where AptitudeNum=" + strID;
                    cmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbAptitudeEquip      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbAptitudeEquip where AptitudeNum=" + strID;
                    cmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbAptitudeProject      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbAptitudeProject where AptitudeNum=" + strID;
                    cmd.ExecuteNonQuery();


                    // tbAptitude is cleared after the child tables that carry the same
                    // AptitudeNum. Every delete runs inside the transaction, so a failure in a
                    // later insert brings these rows back.
                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbAptitude      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbAptitude   where AptitudeNum=" + strID;
                    cmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbAptitudePrincipal      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbAptitudePrincipal where AptitudeNum=" + strID;
                    cmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbTradeComp      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbTradeComp where AptitudeNum=" + strID;
                    cmd.ExecuteNonQuery();


                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbUserOwner      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbUserOwner where AptitudeNum=" + strID;
                    cmd.ExecuteNonQuery();

                    
                    //原来查询基本情况表有数据就不删除,现在做统一处理 把基本情况表数据和人员简历表数据一次性删除
                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete TBAPTITUDEBASICINFO      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from TBAPTITUDEBASICINFO where AptitudeNum=" + strID;
                    // TBAPTITUDEBASICINFO is cleared because it is rebuilt from TBCORPBASICINFO
                    // further down; without this delete, the INSERT ... SELECT would add a second
                    // basic-info row under the same key.
                    cmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbAptitudeprincipal      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbAptitudeprincipal where AptitudeNum=" + strID;
                    cmd.ExecuteNonQuery();
                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        cmd.CommandText = "delete tbAptitudepeople      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)    //access数据库会出现‘tbAptitude'''表达式错误，以后维护程序需注意
                        cmd.CommandText = "delete from tbAptitudepeople where AptitudeNum=" + strID;
                    // tbAptitudepeople is cleared so that the single counts row inserted near the
                    // end is the only one for this key.
                    cmd.ExecuteNonQuery();
                    //更新
                    cmd.CommandText = string.Format("update  tbupfile set UpFileName=@UpFileName where UpFileNum ={0} ", strID, strUpFileName);
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    // The name is written through @UpFileName again, and the parameter is cleared
                    // afterwards so the TBAPTITUDE loop starts with an empty list.
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();

                }

                #region 执行TBAPTITUDE
                ///注意Aptitude中Memo对应的是StandardName,需要转存
                foreach (DataRow dr1 in ds.Tables["TBAPTITUDE"].Rows)
                {
                    // The same command object is reused, so old parameters must be cleared before
                    // each row.
                    cmd.Parameters.Clear();
                    // The max is read again for every row inside the transaction, so each row sees
                    // the previous insert. A max of 7 gives 8, then 9 for the next row. The number
                    // is also written back into the caller's DataRow.
                    cmd.CommandText = "select max(AppCertNum) from tbAptitude";
                    max = cmd.ExecuteScalar();
                    if (max != null && max != System.DBNull.Value && int.Parse(max.ToString()) > 0)
                        dr1["AppCertNum"] = int.Parse(max.ToString()) + 1;
                    else
                        dr1["AppCertNum"] = 1;

                    cmd.CommandText = strSqlApt;
                    // DeclareDate is the current local time, bound with the date parameter type.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", DateTime.Now, intDateParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", dr1["AppCertNum"], -1));
                    // strID becomes the AptitudeNum of every row inserted from here on, whether it
                    // is the new key or the validated existing one. A later save deletes these
                    // rows by matching on this value.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    // Every row receives ATypeNum '005', whatever the input row holds.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ATypeNum", "005", -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Trade", dr1["Trade"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr1["TradeBoundNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppLevel", dr1["AppLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", dr1["CertTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundChildName", dr1["TradeBoundChildName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundChildID", dr1["TradeBoundChildID"], -1));
                    // The text is stored as bytes in the system default code page. An empty area
                    // is stored as NULL.
                    if (strAppArea != "")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppArea", Encoding.Default.GetBytes(strAppArea), 1));
                    else
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppArea", System.DBNull.Value, 1));

                    // One tbAptitude row is written per input row; an empty TBAPTITUDE table
                    // writes none and the method carries on.
                    cmd.ExecuteNonQuery();
                }
                #endregion

                
                #region 执行tbAptitudeRegPeople
                // Every table read from ds must exist under exactly these names. A missing table
                // throws, and the whole save is rolled back.
                foreach (DataRow dr1 in ds.Tables["tbAptitudeRegPeople"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlRegPeople;
                    // Values are taken from the row as they stand; the only derived value is
                    // SortNum. Parameters are added in the same order as the placeholders in the
                    // statement, and that order should be kept for any provider that binds by
                    // position.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", dr1["SpecialityNum"], -1)); //原来为specialityname
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegNum", dr1["RegNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegLevel", dr1["RegLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr1["UserName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr1["Age"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr1["RegEngineerTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr1["RegSealNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsRetire", dr1["IsRetire"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr1["IDCard"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"], -1));
                    // SortNum is the third character of RegEngineerTypeNum, so "011" gives "1". A
                    // code shorter than 3 characters throws.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr1["RegEngineerTypeNum"].ToString().Substring(2, 1), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr1["RegCertNum"], -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", dr1["RegSpecialtyNum"], -1));  //原来为null  注册类别为一建时要改
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", dr1["CopyRegSpecialtyNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));

                    cmd.ExecuteNonQuery();
                }
                #endregion
                #region 执行tbAptitudeTech
                strTemp = "";
                foreach (DataRow dr1 in ds.Tables["tbAptitudeTech"].Rows)
                {
                    // The list is cleared before RedQualification runs, so that call begins with
                    // no leftover parameters from the previous row.
                    cmd.Parameters.Clear();
                    // RedQualification uses cmd, so it is called before this row's CommandText and
                    // parameters are set.
                    strTemp = RedQualification(cmd, dr1["TechNum"].ToString());

                    cmd.CommandText = strSqlTech;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DutyNum", dr1["DutyNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr1["TechTitleNum"], -1));     //原来为techtitlename
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", dr1["TechNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr1["UserName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr1["Sex"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr1["Age"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", dr1["SpecialityNum"], -1)); //原来为specialityname
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", dr1["WorkYear"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", dr1["FinishSchool"], -1));
                    // GraduateDate is the only date in this row and uses the date parameter type.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GraduateDate", dr1["GraduateDate"], intDateParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr1["IDCard"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", dr1["LearnSpec"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr1["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechType", dr1["TechType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Degree", dr1["Degree"], -1));
                    // Qualification is the value RedQualification returned for this row's TechNum,
                    // not a column of the input row.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", strTemp, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr1["RegCertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@regSealNum", dr1["regSealNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", dr1["RegSpecialtyNum"], -1)); //原来为null  注册类别为一建时要改
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));

                    // Rows are written in table order; unlike projects and equipment, their
                    // SortNum comes from the input.
                    cmd.ExecuteNonQuery();
                }
                #endregion
                #region 执行tbTradeComp
                // Rows are copied column for column; only AptitudeNum is supplied by the method.
                foreach (DataRow dr1 in ds.Tables["tbTradeComp"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlTradeComp;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", dr1["TradeCompNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@parentNum", dr1["parentNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HasUser", dr1["HasUser"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NodeType", dr1["NodeType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NodeName", dr1["NodeName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", dr1["UserCount"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Ktechtype", dr1["Ktechtype"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));

                    cmd.ExecuteNonQuery();
                }
                #endregion
                #region 执行tbUserOwner
                // Follows the same pattern as tbTradeComp, with AptitudeNum bound before
                // OwnerSpecialityName to match the column order of the insert.
                foreach (DataRow dr1 in ds.Tables["tbUserOwner"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlUserOwner;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", dr1["TechNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@KTechType", dr1["KTechType"], -1));    //原来为ktechtypename
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", dr1["TradeCompNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr1["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPName", dr1["SPName"], -1));//请注意，此处原为Speciality
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", dr1["UserCount"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerSpecialityName", dr1["OwnerSpecialityName"], -1));


                    cmd.ExecuteNonQuery();
                }
                #endregion
                #region 执行tbAptitudeProject
                // SortNum for projects is renumbered 1, 2, 3… in row order, and any SortNum in the
                // input is ignored. Equipment below works the same way.
                intTemp = 0;
                foreach (DataRow dr1 in ds.Tables["tbAptitudeProject"].Rows)
                {
                    // intTemp is incremented before use, so the first project gets SortNum 1;
                    // three rows get 1, 2 and 3.
                    intTemp++;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlWork;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@projectNum", dr1["projectNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@opName", dr1["opName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", dr1["ProlevelNum"], -1));
                    // comDate, Bdate and Edate are the three date fields of a project row and use
                    // the date parameter type.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@comDate", dr1["comDate"], intDateParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dr1["OpSize"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", dr1["Bdate"], intDateParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Edate", dr1["Edate"], intDateParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", dr1["MassResult"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", dr1["TradeBoundNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", dr1["DWorkPhaseNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", dr1["OpTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", intTemp, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUP", dr1["IsBackUP"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));

                    cmd.ExecuteNonQuery();
                }
                #endregion
                #region 执行tbAptitudeEquip
                // The counter is reset so equipment numbering starts again at 1 instead of
                // continuing after the projects; with four projects and two machines, the machines
                // get 1 and 2.
                intTemp = 0;
                foreach (DataRow dr1 in ds.Tables["tbAptitudeEquip"].Rows)
                {
                    intTemp++;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlEquip;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", dr1["EquipNum"], -1));     //原来为equipname
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", dr1["EquipName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Spec", dr1["Spec"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", dr1["EquipCount"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Perform", dr1["Perform"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", intTemp, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));

                    cmd.ExecuteNonQuery();
                }
                #endregion

                #region 执行tbAptitudeAward
                // Award rows keep the SortNum given in the input, and PriseDate is their only date
                // field.
                foreach (DataRow dr1 in ds.Tables["tbAptitudeAward"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlAward;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardNum", dr1["AwardNum"], -1));      //改为获奖类型编码
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@projectName", dr1["projectName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsAward", dr1["IsAward"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@priseTypeLevel", dr1["priseTypeLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PriseDate", dr1["PriseDate"], intDateParamType));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", dr1["AwardDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr1["Memo"], -1));                //原来为StandardName
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr1["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeName", dr1["TradeName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechFruitTypeNum", dr1["TechFruitTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.ExecuteNonQuery();
                }
                #endregion
                // Cleared after the last award row so the scalar queries that follow carry no
                // parameters.
                cmd.Parameters.Clear();
                strName = "SELECT UPCORPNAME,ADMINSUBJECTIONNUM FROM  TBCORPBASICINFO";
                cmd.CommandText = strName;
                // ExecuteScalar returns only the first column, UPCORPNAME, which is the default
                // name.
                object objAdminName = cmd.ExecuteScalar();
                // Only the code column is read here, so ExecuteScalar returns the first row's
                // ADMINSUBJECTIONNUM, or null when the table is empty, which Convert.ToInt32 turns
                // into 0.
                strName = "SELECT  ADMINSUBJECTIONNUM FROM  TBCORPBASICINFO";
                cmd.CommandText = strName;
                // Convert.ToInt32 turns DBNull into 0, so the name stays UPCORPNAME; non-numeric
                // text throws. Codes 40–42 get a different label here than the one assigned
                // earlier to strXingzheng.
                max = cmd.ExecuteScalar();
                if (Convert.ToInt32(max) > 0 && Convert.ToInt32(max) < 32)
                {
                    objAdminName = "地方";
                }
                else if (Convert.ToInt32(max) > 39 && Convert.ToInt32(max) < 43)
                {
                    objAdminName = "中央企业工委";
                }
                else if (Convert.ToInt32(max) > 42)
                {
                    objAdminName = "其他";
                }

                //基本情况表
                cmd.CommandText = string.Format(strBasicInfo, strID);//in TBCORPBASICINFO
                // Convert.ToString gives an empty string when objAdminName is null. In that case
                // TBCORPBASICINFO is empty, and the insert that follows adds no row anyway.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AdminSubjectionName", Convert.ToString(objAdminName), -1));
                // Runs inside the transaction, so the row copied from TBCORPBASICINFO is rolled
                // back with everything else if a later statement fails.
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();

                // CertTypeNum is taken from a certificate whose list entry has IsPriTrade = 1.
                // When there is none, the subquery yields NULL and CertTypeNum is set to NULL.
                // SQLite uses LIMIT 1 in place of TOP 1.
                strCode = "update TBAPTITUDEBASICINFO set CertTypeNum=(select top 1 CertTypeNum from TBCORPCERTINFO t1,tbcertlistinfo t2 where t1.CertNum=t2.CertNum and t2.IsPriTrade=1) where APTITUDENUM={0} ";
                // Only the row-limiting syntax differs between the two forms. With several
                // matching certificates, the statement has no ORDER BY to decide which CertTypeNum
                // is taken.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strCode = "update TBAPTITUDEBASICINFO set CertTypeNum=(select CertTypeNum from TBCORPCERTINFO t1,tbcertlistinfo t2 where t1.CertNum=t2.CertNum and t2.IsPriTrade=1 limit 1) where APTITUDENUM={0} ";
                }
                // strID is formatted into the text, so the update touches only the basic-info row
                // just inserted under this key.
                cmd.CommandText = string.Format(strCode, strID);
                cmd.ExecuteNonQuery();

                //人员基本情况表,只取数据
                strCopyPer = string.Format(strCopyPer, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year, strID);
                // Today's date, the current year and strID fill the three placeholders at this
                // point, so the engagement check and the age both use the moment of saving.
                cmd.CommandText = strCopyPer;
                // The principal rows are copied in one INSERT ... SELECT; if no leader is engaged
                // today, nothing is inserted and the save still goes on.
                cmd.ExecuteNonQuery();

                //生产主体资质情况
                strCode = "";
                // Trade names are listed with primary trades first, because of the descending
                // IsPriTrade order.
                pAdapter.SelectCommand.CommandText = "select tbTradeTypeDic.TradeTypeName as TradeName  from tbCertListInfo  tbCertListInfo left join tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbCertListInfo.TradeTypeNum  where tbCertListInfo.certNUM in(select certNUM from TBCORPCERTINFO where CertTypeNum<>'901') order by tbCertListInfo.IsPriTrade desc";
                // Certificates whose CertTypeNum is '901' are left out. A certificate whose
                // TradeTypeNum has no entry in tbTradeTypeDic contributes an empty name, so the
                // list can read "A;;B".
                tb = new DataTable();
                m_UserInfo.DataAdapterFill(pAdapter, tb);
                foreach (DataRow dr1 in tb.Rows)
                {
                    strCode = strCode + ";" + dr1["TradeName"].ToString();
                }
                tb.Dispose();
                tb = null;
                if (strCode != "")
                    strCode = strCode.Substring(1);

                #region 统计注册人数
                //a、注册建筑师
                strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum    Where NowEngageDate is NOT NULL and   NowEngageDate<='{0}' AND  (NowEngageEDate is NULL or NowEngageEDate>'{0}') and   t2.RegEngineerTypeNum='011'  and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ";
                // All the counts below share one active-staff filter, using today's date as
                // yyyy-MM-dd: NowEngageDate on or before today, and NowEngageEDate empty or after
                // today. With today as 2030-06-15, someone engaged from 2029-01-01 with no end
                // date is counted, while an end date of 2030-06-15 excludes them. The registration
                // counts also need AvailabilityDate empty or on or after today.
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // COUNT(*) always returns one row, so ExecuteScalar yields a number here. The
                // inner join with tbRegThing means a person holding two registrations of this type
                // is counted twice.
                intAArchitecture = Convert.ToInt32(cmd.ExecuteScalar());


                //退休
                strTemp = "select count(*) from tbuserinfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum  Where NowEngageDate is NOT NULL and   NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND   (NowEngageEDate is NULL or NowEngageEDate>'{0}') and   t2.RegEngineerTypeNum='011'   and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // The retired counts repeat the query with WorkThingNum limited to '002' and
                // '003', so each one is a subset of the total just before it.
                intARArchitecture = Convert.ToInt32(cmd.ExecuteScalar());

                //b、注册结构
                strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum  Where NowEngageDate is NOT NULL and        NowEngageDate<='{0}' AND     (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     t2.RegEngineerTypeNum='012'    and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')  ";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                intBArchitecture = Convert.ToInt32(cmd.ExecuteScalar());

                //退休
                strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum   Where NowEngageDate is NOT NULL and        NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND       (NowEngageEDate is NULL or NowEngageEDate>'{0}') and       t2.RegEngineerTypeNum='012'       and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                manRetire = Convert.ToInt32(cmd.ExecuteScalar());

                //c、注结造
                strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum    Where NowEngageDate is NOT NULL and           NowEngageDate<='{0}' AND          (NowEngageEDate is NULL or NowEngageEDate>'{0}') and        t2.RegEngineerTypeNum='021' and       (AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // Each registration type gets a total and a retired-subset count; only the code
                // compared with RegEngineerTypeNum changes between the pairs.
                intAStruct = Convert.ToInt32(cmd.ExecuteScalar());

                //退休
                strTemp = "   select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum       Where NowEngageDate is NOT NULL and            NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND          (NowEngageEDate is NULL or NowEngageEDate>'{0}') and          t2.RegEngineerTypeNum='021' and         (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')   ";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                intARStruct = Convert.ToInt32(cmd.ExecuteScalar());


                //d、注结构
                strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum   Where NowEngageDate is NOT NULL and      NowEngageDate<='{0}' AND      (NowEngageEDate is NULL or NowEngageEDate>'{0}') and      t2.RegEngineerTypeNum='022' and    (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')  ";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                intBStruct = Convert.ToInt32(cmd.ExecuteScalar());

                //退休
                strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on (t1.UserNum=t2.UserNum)   Where NowEngageDate is NOT NULL and        NowEngageDate<='{0}'  AND (t1.WorkThingNum in ('002','003')) AND     (NowEngageEDate is NULL or NowEngageEDate>'{0}') and      t2.RegEngineerTypeNum='022' and      (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')  ";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                intBRStruct = Convert.ToInt32(cmd.ExecuteScalar());

                //e、注册造价师
                strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum  Where NowEngageDate is NOT NULL and      NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and    CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and    CAST(substring(t2.RegEngineerTypeNum,3,3) as Numeric)=1 and    (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')   ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // Same count for SQLite, with substr in place of substring.
                    strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum  Where NowEngageDate is NOT NULL and      NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and    CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and    CAST(substr(t2.RegEngineerTypeNum,3,3) as Numeric)=1 and    (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')   ";
                }
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // The code is split into its first two characters and the characters from position
                // 3 onward. With RegEngineerTypeNum '051', the first part is 5 (above 2 and below
                // 20) and the rest is 1, so it is counted here. '021' gives 2 and '201' gives 20,
                // so both fall outside the range.
                intAEngineer = Convert.ToInt32(cmd.ExecuteScalar());

                //f、注册电气工程师
                strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum   Where NowEngageDate is NOT NULL and      NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and     CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and     CAST(substring(t2.RegEngineerTypeNum,3,3) as Numeric)=2 and     (AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum   Where NowEngageDate is NOT NULL and      NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and     CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and     CAST(substr(t2.RegEngineerTypeNum,3,3) as Numeric)=2 and     (AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ";
                }
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // Uses the same range on the first two characters, but the part from position 3
                // must equal 2, so '052' is counted here and not in the count before.
                intBEngineer = Convert.ToInt32(cmd.ExecuteScalar());

                //退休
                strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum   Where NowEngageDate is NOT NULL  AND (t1.WorkThingNum in ('002','003')) AND      NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and        CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and     CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and     CAST(substring(t2.RegEngineerTypeNum,3,3) as Numeric) IN (1,2) and     (AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strTemp = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum   Where NowEngageDate is NOT NULL  AND (t1.WorkThingNum in ('002','003')) AND      NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and        CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and     CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and     CAST(substr(t2.RegEngineerTypeNum,3,3) as Numeric) IN (1,2) and     (AvailabilityDate  is NULL or  AvailabilityDate >='{0}') ";
                }
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // Retired holders with either suffix, 1 or 2, are counted together in one figure.
                // With one retired '051' holder and one retired '052' holder, it is 2.
                intREngineer = Convert.ToInt32(cmd.ExecuteScalar());

                #endregion


                #region 统计技术人员
                //本单位技术人员总量
                strTemp = "select Count(*) from tbUserInfo  Where WorkThingNum in ('001','002','003')  and NowEngageDate is NOT NULL and     NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')  ";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // Counts people, not registrations: everyone with WorkThingNum '001', '002' or
                // '003' whose engagement covers today, with no tbRegThing join.
                intTotalPeople = Convert.ToInt32(cmd.ExecuteScalar());

                //技术人员中的退休人员总量
                strTemp = "select Count(*) from tbUserInfo  Where WorkThingNum in ('002','003')    and NowEngageDate is NOT NULL and        NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // The retired share of that total, with WorkThingNum limited to '002' and '003'.
                intRetirePeople = Convert.ToInt32(cmd.ExecuteScalar());

                //本单位技术人员中含职称的总量
                strTemp = "select Count(*) from tbUserInfo   where  WorkThingNum in ('001','002','003') and TechTitleNum<>''    and NowEngageDate is NOT NULL and       NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // TechTitleNum <> '' leaves out both empty strings and NULL titles, since a
                // comparison with NULL is never true.
                intTechPeople = Convert.ToInt32(cmd.ExecuteScalar());

                //退休人员中含职称的总量
                strTemp = "select Count(*) from tbUserInfo  where  WorkThingNum in ('002','003') and TechTitleNum<>''     and NowEngageDate is NOT NULL and       NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                intRetire = Convert.ToInt32(cmd.ExecuteScalar());

                //a、高级工程师总量(职称1  or  职称2)
                strTemp = "select Count(*) from tbUserInfo    where WorkThingNum in ('001','002','003') and         CAST(substring(TechTitleNum,3,3) as Numeric) in (1,2)       and NowEngageDate is NOT NULL and            NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strTemp = "select Count(*) from tbUserInfo    where WorkThingNum in ('001','002','003') and         CAST(substr(TechTitleNum,3,3) as Numeric) in (1,2)       and NowEngageDate is NOT NULL and            NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                }
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // The characters of TechTitleNum from position 3 onward are cast to a number.
                // 'AB1' and 'AB2' give 1 and 2 and count here, 'AB3' counts in the next query, and
                // 'AB4' or 'AB5' in the one after.
                intHTitle = Convert.ToInt32(cmd.ExecuteScalar());

                //b、工程师总量
                strTemp = "select Count(*) from tbUserInfo       where WorkThingNum in ('001','002','003') and          CAST(substring(TechTitleNum,3,3) as Numeric) = 3        and NowEngageDate is NOT NULL and            NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strTemp = "select Count(*) from tbUserInfo       where WorkThingNum in ('001','002','003') and          CAST(substr(TechTitleNum,3,3) as Numeric) = 3        and NowEngageDate is NOT NULL and            NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                }
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                // Only the exact value 3 counts here.
                intMTitle = Convert.ToInt32(cmd.ExecuteScalar());

                //c、助工 or 无职称
                strTemp = "select Count(*) from tbUserInfo      where WorkThingNum in ('001','002','003') and         CAST(substring(TechTitleNum,3,3) as Numeric) in (4,5)       and NowEngageDate is NOT NULL and           NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strTemp = "select Count(*) from tbUserInfo      where WorkThingNum in ('001','002','003') and         CAST(substr(TechTitleNum,3,3) as Numeric) in (4,5)       and NowEngageDate is NOT NULL and           NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                }
                cmd.CommandText = string.Format(strTemp, DateTime.Now.ToString("yyyy-MM-dd"));
                intBtitle = Convert.ToInt32(cmd.ExecuteScalar());

                //d、本单位返聘的技术人员数量
                strTemp = "select Count(*) from tbAptitudeTech where AptitudeNum = " + strID;
                cmd.CommandText = strTemp;
                // The tbAptitudeTech rows for strID were inserted earlier in this same
                // transaction, so the count sees exactly the rows from the input table; with five
                // input rows it is 5.
                intTechMain = Convert.ToInt32(cmd.ExecuteScalar());

                strTemp = "select Count(*) from tbAptitudeTech where AptitudeNum =  " + strID + " And memo='返聘'  ";
                cmd.CommandText = strTemp;
                // Only rows whose Memo is exactly '返聘' are counted; a memo with any further text
                // is not.
                intTechRetire = Convert.ToInt32(cmd.ExecuteScalar());

                #endregion
                // The values are given by position, so their order must match the column list.
                // BRARCHITECTURE receives manRetire.
                strTemp = "insert into tbAptitudePeople(AptitudeNum,AARCHITECTURE,BARCHITECTURE,ARARCHITECTURE,BRARCHITECTURE," +
                        "    ASTRUCT,BSTRUCT,ARSTRUCT,BRSTRUCT,AENGINEER,BENGINEER,RENGINEER,TOTALPEOPLE,RETIREPEOPLE,HTITLE,MTITLE," +
                        "              BTITLE,TECHPEOPLE,TECHRETIRE,TECHMAIN,RETIRE)" +
                        "    values(" + strID + "," + intAArchitecture + "," + intBArchitecture + "," + intARArchitecture + "," + manRetire + "," +
                        intAStruct + "," + intBStruct + "," + intARStruct + "," + intBRStruct + "," + intAEngineer + "," + intBEngineer + "," + intREngineer + "," +
                        intTotalPeople + "," + intRetirePeople + "," + intHTitle + "," + intMTitle + "," + intBtitle + "," + intTechPeople + "," + intTechRetire + "," + intTechMain + "," + intRetire + ")";
                // strID and every count are concatenated as numbers, so the statement needs no
                // parameters; the list was already cleared after the last parameterised statement.
                cmd.CommandText = strTemp;
                // One tbAptitudePeople row is written per save; the delete on the update path
                // keeps it the only one.
                cmd.ExecuteNonQuery();
                //account bank根据输入情况来定
                cmd.Parameters.Clear();
                // The SELECT above builds BANK with SQL '+', which SQLite treats as numeric
                // addition. This update writes the text joined in C# instead.
                cmd.CommandText = string.Format("update TBAPTITUDEBASICINFO set bank=@Bank where APTITUDENUM={0}", strID, strAccountBank);
                // Bound as a parameter, so a ';' or a quote in the bank text reaches the column
                // unchanged.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Bank", strAccountBank, -1));
                cmd.ExecuteNonQuery();
                //提交事务
                pTran.Commit();
                // true is returned only after Commit; the finally block still runs and closes the
                // connection.
                return true;
            }
            catch (Exception e)
            {
                // pTran is null when the failure happens before the transaction starts, so there
                // is nothing to roll back and only the message is returned.
                if (pTran != null)
                    pTran.Rollback();
                // On failure the ref parameter goes back to the value captured at the start, so a
                // new-upload call that fails still shows "-1" to the caller if that is what it
                // passed.
                strID = strOldID;
                // Only the exception's message is returned; the exception itself is not rethrown.
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // The reader may still be open if an exception was thrown while reading. Once the
                // connection has opened, it is always closed here.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                // Disposed after Commit or Rollback has run, whichever path was taken.
                if (pTran != null)
                    pTran.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                pTran = null;
                dr = null;
                // Runs after a successful return, after a caught failure, and after any exception
                // thrown by the rollback itself. So once the try has started, the connection
                // opened by InitConnection is always closed.
                m_UserInfo.CloseConnection();
            }
        }
    }
}
