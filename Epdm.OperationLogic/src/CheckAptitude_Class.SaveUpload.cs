/*
 * Saves one qualification upload for the company. Before opening a transaction it reads the
 * company row, its chief engineer, its bank details and its certificate codes. Inside one
 * transaction it creates or refreshes the tbUpfile row and deletes the old child rows under that
 * number. It then reinserts the people, technician, project, equipment and award rows from the
 * caller's DataSet, and copies in company basic info, principals and head-count totals. One
 * command object from m_UserInfo carries every statement, so its CommandText and parameters are
 * replaced before each use. SQL text is chosen per DatabaseType for MSSQL, Access and SQLite.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
namespace Epdm.OperationLogic
{
    public partial class CheckAptitude_Class
    {
        /// <summary>
        /// Saves one upload record and everything under it in a single transaction. strID is empty
        /// or "-1" for a new record, and is then set to the new number. Otherwise it is the
        /// existing number, whose child rows are deleted and rebuilt. It returns false with
        /// strErrMsg set, and any partial writes are rolled back, if a step throws. ds must contain
        /// the tables tbAptitudeRegPeople, tbAptitudeTech, tbAptitudeProject, tbAptitudeEquip and
        /// tbAptitudeAward. A missing table makes the indexer return null, and the loop then
        /// throws.
        /// </summary>
        public bool SaveAptitudeUpload_CheckAptitude(ref string strID, string strAppArea, string strUpFileName,
           DataSet ds, out string strErrMsg)
        {
            // strErrMsg is an out parameter, so it is set first to give it a value on every path;
            // InitConnection may overwrite it below.
            strErrMsg = "";
            // The transaction, command, reader, adapter and table are declared outside the try so
            // the catch and finally blocks can test for null and release whichever were created.
            BelralinTransaction myTransaction = null;
            BelralinCommand myCmd = null;
            BelralinDataReader myReader = null;
            BelralinDataAdapter myDataAdapter = null;
            System.Data.DataTable myTable = null;
            object MyObj = null;
            // UpFileNum is filled only on the new-record path, from the current maximum upload
            // number plus one.
            string UpFileNum = "";
            #region SQL语句
            string strCheckTech = "";
            string strSortLeader = "";
            string strInsert = "";
            // This text mixes string.Format placeholders with a named parameter. The number and
            // user id are pasted unquoted, and the creation time is pasted inside quotes as {3}.
            string strInsert01 = "insert into tbUpfile(UpFileNum,UpFileTypeNum," +
                "UpFileName,CreateDate,UserNum) " +
                "values({0},{1},@UpFileName,'{3}',{4})";
            // Parameters for this project insert are added in the loop below in the same order as
            // the names in the values list.
            string strInsert02 = "insert into tbAptitudeProject(projectNum,opName,ProlevelNum,comDate," +
                "OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum," +
                "DworkPhaseNum,OpTypeNum,SortNum,IsBackUP,AptitudeNum) " +
                " values(@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum" +
                ",@DworkPhaseNum,@OpTypeNum,@SortNum,@IsBackUP,@AptitudeNum)";
            // SortNum for equipment rows comes from a counter in code, not from the DataSet row.
            string strInsert03 = "insert into tbAptitudeEquip(EquipNum,EquipName,Spec," +
                "EquipCount,Perform,[Memo],SortNum,AptitudeNum)" +
                " values(@EquipNum,@EquipName,@Spec," +
                "@EquipCount,@Perform,@Memo,@SortNum,@AptitudeNum)";
            // Unlike equipment, the award insert takes SortNum straight from each DataSet row.
            string strInsert04 = "insert into tbAptitudeAward(AwardNum,projectName,IsAward," +
                "priseTypeLevel,PriseDate,AwardDepart,[Memo],SortNum,TradeName,TechFruitTypeNum,AptitudeNum)" +
                " values(@AwardNum,@projectName,@IsAward," +
                "@priseTypeLevel,@PriseDate,@AwardDepart,@Memo,@SortNum,@TradeName,@TechFruitTypeNum,@AptitudeNum)";
            // The Qualification value for this technician insert is not read from the DataSet. It
            // is the text RedQualification returns for the row's TechNum.
            string strInsert05 = "insert into tbAptitudeTech(DutyNum,TechTitleNum,TechNum,UserName,Sex,Age,SpecialityNum " +
                ",WorkYear,FinishSchool,GraduateDate,IDCard,[Memo],LearnSpec,SortNum,TechType,Degree, Qualification,RegCertNum,regSealNum,RegSpecialtyNum,AptitudeNum) values " +
                "(@DutyNum,@TechTitleNum,@TechNum,@UserName,@Sex,@Age,@SpecialityNum,@WorkYear,@FinishSchool,@GraduateDate,@IDCard,@Memo,@LearnSpec,@SortNum,@TechType,@Degree, @Qualification,@RegCertNum,@regSealNum,@RegSpecialtyNum,@AptitudeNum)";
            // SortNum for registered-people rows is cut from RegEngineerTypeNum in the loop, not
            // taken from a SortNum column.
            string strInsert08 = "insert into tbAptitudeRegPeople(SpecialityNum,RegNum,RegLevel," +
                "UserName,Age,RegEngineerTypeNum,RegSealNum,IsRetire,IDCard,[Memo],SortNum,RegCertNum,RegSpecialtyNum,CopyRegSpecialtyNum,AptitudeNum) values " +
" (@SpecialityNum,@RegNum,@RegLevel,@UserName,@Age,@RegEngineerTypeNum,@RegSealNum,@IsRetire,@IDCard,@Memo,@SortNum,@RegCertNum,@RegSpecialtyNum,@CopyRegSpecialtyNum,@AptitudeNum)";
            // INSERT ... SELECT copies every row of TBCORPBASICINFO into TBAPTITUDEBASICINFO under
            // record id {0}, with the admin label {1} in quotes. Several columns are fixed: chart
            // and word flags are NULL, ISTECHTYPE is 1 and CHECKMEMO is empty.
            string strInsert10 = @"  INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,ISTECHTYPE,CHECKMEMO,APTITUDEECONTYPENUM) SELECT {0},CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK+';'+ACCOUNT,year(CORPBIRTHYEAR),POSTALCODE,CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY, TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,'{1}',1,'',APTITUDEECONTYPENUM  FROM TBCORPBASICINFO ";

            // SQLite has no year() function, so it uses strftime('%Y', ...) to take the year from
            // the founding date.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strInsert10 = @"  INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,ISTECHTYPE,CHECKMEMO,APTITUDEECONTYPENUM) SELECT {0},CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK+';'+ACCOUNT,strftime('%Y',CORPBIRTHYEAR),POSTALCODE,CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY, TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,'{1}',1,'',APTITUDEECONTYPENUM  FROM TBCORPBASICINFO ";
            }
            // Copies company leaders (IsLeader = 1, WorkThingNum 001 to 003) who are engaged on
            // date {0} into tbAptitudeprincipal under id {2}. Age is year {1} minus the birth
            // year. SortNum is the text from the third character of TECHTITLENUM on, cast to int,
            // so "0103" gives "03" and then 3.
            string strInsert11 = "insert into tbAptitudeprincipal(SortNum,APTITUDENUM,DUTYNUM,USERNAME,AGE," +
                "SPECIALITYNUM,TECHTITLENUM,PRINCIPALNUM) " +
                "select cast(substring(TECHTITLENUM,3,3) as int),{2},DUTYNAME,USERNAME,  " +
                " ( {1}- Year(birthday)), " +
                " SPECIALITYNAME,TECHTITLENUM,usernum " +
                "  from tbUserInfo t1 left join tbDutyDic t2 on t1.dutynum=t2.dutynum where IsLeader = 1 " +
                " and t1.WorkThingNum in ('001','002','003') and NowEngageDate is NOT NULL and  " +
                "  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";

            // The SQLite form uses substr and strftime and leaves out the int cast, so SortNum
            // gets the substring text there.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strInsert11 = "insert into tbAptitudeprincipal(SortNum,APTITUDENUM,DUTYNUM,USERNAME,AGE," +
                "SPECIALITYNUM,TECHTITLENUM,PRINCIPALNUM) " +
                "select substr(TECHTITLENUM,3,3),{2},DUTYNAME,USERNAME,  " +
                " ( {1}- strftime('%Y',birthday)), " +
                " SPECIALITYNAME,TECHTITLENUM,usernum " +
                "  from tbUserInfo t1 left join tbDutyDic t2 on t1.dutynum=t2.dutynum where IsLeader = 1 " +
                " and t1.WorkThingNum in ('001','002','003') and NowEngageDate is NOT NULL and  " +
                "  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
            }

            // AppCertNum and AtypeNum are always written as 1. Only the id, the two area byte
            // values and the declare date vary.
            string strInsert12 = "Insert into tbAptitude(AptitudeNum" + //1
                                ",AppCertNum " +
                                ",apparea" +                        //2
                                ",OldArea" +
                                ",DeclareDate" +                    //3
                                ",AtypeNum) " +
                                "values(@AptitudeNum" +
                                ",1" +
                                ",@apparea" +
                                ",@OldArea" +
                                ",@DeclareDate" +
                                ",1) ";
            // Holds the text RedQualification returns for the chief engineer's UserNum, or "" when
            // no user row matched.
            string uName = "";

            // Collects the CERTCODE values of certificate types 200 and 300, joined with ";".
            string certCode = "";
            string QualifiNo = "";
            // Shared counter. The project loop sets it to 1 before it starts, and the equipment
            // loop resets it to 0 and then counts rows.
            int intSortNum = 0;

            #endregion

            // Nothing has been opened yet if this fails, so the method returns without reaching
            // the finally block.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            // All database work after the connection opens is inside this try. Any exception ends
            // in the catch, which rolls back when a transaction exists.
            try
            {
                // This single command runs every statement in the method, reads and writes alike.
                myCmd = m_UserInfo.CreateCommand();
                // The adapter wraps the same command. It is replaced later when the certificate
                // query is filled.
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCmd);

                #region 参数
                string strUpCorpName = "";
                string ADMINSUBJECTION = "";
                string strFirstBirthYear = "";
                string strTechMan = "";
                string strUserNum = "";
                string strCultureSV = "";
                string strSpecialtySV = "";
                string strTechTitleSV = "";
                string firstTechTitle = "";
                // Starts at -1, so -1 remains if the company table has no rows and the reader loop
                // never runs.
                int strWorkLengSV = -1;
                string strWalkTime = "";
                string strRegDateSV = "";
                string intEdu = "";
                string strBank = "";
                #endregion

                #region 取得基本信息中企业的上级主管部门
                // The company row is joined to tbUserInfo by matching TechMan to USERNAME. The
                // left joins keep the company row when no user matches, and the user columns then
                // come back null.
                myCmd.CommandText = @" select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM," +
                    "TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum" +
                    ",tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty," +
                    "tbTechTitleDic.TechTitleName as ProTitle, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority " +
                    " from TBCORPBASICINFO TBCORPBASICINFO" +
                    " left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME" +

                    " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum" +
                    " left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                // Access needs each join nested in its own parentheses, and the same text is also
                // used for SQLite.
                if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    myCmd.CommandText = @" select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM," +
                        "TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum" +
                        ",tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty," +
                        "tbTechTitleDic.TechTitleName as ProTitle, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority " +
                        "from (((TBCORPBASICINFO   left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME)" +
                        " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum)"
                        + " left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum) ";
                }
                // {0} is the current year. JobSeniority is this year minus NOWSPECIALITYBDATE. For
                // example, 2024 - 2010 gives 14.
                myCmd.CommandText = string.Format(myCmd.CommandText, DateTime.Now.Year);
                // This reader runs on the open connection before any transaction, so it sees only
                // committed data.
                myReader = myCmd.ExecuteReader();
                // Only the first row of the company table is used.
                while (myReader.Read())
                {
                    // ToString on a DBNull value gives "", so a missing column becomes an empty
                    // string rather than an exception.
                    strUpCorpName = myReader["UPCORPNAME"].ToString();
                    ADMINSUBJECTION = myReader["ADMINSUBJECTIONNUM"].ToString();
                    // UserNum is empty when the join found no user, and later that skips the
                    // qualification lookup.
                    strUserNum = myReader["UserNum"].ToString();
                    //truncate到10

                    if (myReader["ChiefEngineer"].ToString() != "")
                    {
                        // The chief engineer's name is cut to at most 10 characters. A
                        // 12-character name keeps its first 10.
                        if (myReader["ChiefEngineer"].ToString().Length >= 10)
                            strTechMan = myReader["ChiefEngineer"].ToString().Substring(0, 10);
                        else
                            strTechMan = myReader["ChiefEngineer"].ToString();
                    }
                    else
                        strTechMan = "";
                    // Education, specialty and title are read from the joined dictionary tables,
                    // and each is "" when there is no match.
                    strCultureSV = myReader["EDULEVELNAME"].ToString();
                    strSpecialtySV = myReader["Specialty"].ToString();
                    strTechTitleSV = myReader["ProTitle"].ToString();
                    // firstTechTitle keeps a copy of the title text read from the join.
                    firstTechTitle = strTechTitleSV;
                    // int.Parse throws if JobSeniority comes back with a decimal part or as
                    // non-integer text. A null value gives 0.
                    if (myReader["JobSeniority"] != DBNull.Value)
                        strWorkLengSV = int.Parse(myReader["JobSeniority"].ToString());
                    else
                        strWorkLengSV = 0;
                    // The cast requires the column to come back as a DateTime. Any other non-null
                    // type throws and ends in the catch before the transaction starts.
                    if (myReader["FirstBirthYear"] != DBNull.Value)
                        strRegDateSV = ((DateTime)myReader["FirstBirthYear"]).ToString("yyyy-MM-dd");
                    else
                        strRegDateSV = "";
                    // The loop exits after the first row, so it works as a single-row read.
                    break;
                }
                // The reader is closed and released before the command gets new text, so the next
                // ExecuteReader does not run while a reader is still open.
                myReader.Close();
                myReader.Dispose();
                myReader = null;
                #endregion

                #region 账户信息
                // This joined bank text is kept until the last statement, which writes it into
                // TBAPTITUDEBASICINFO.bank.
                string strBankAndAccount = "";
                // The query has no filter, and the loop below reads only the first row it returns.
                myCmd.CommandText = "select ACCOUNTBANK,ACCOUNT FROM TBCORPBASICINFO ";

                // This reader stays open through the label mapping below and is closed only after
                // it.
                myReader = myCmd.ExecuteReader();
                while (myReader.Read())
                {
                    // DBNull columns become "", which is what the empty-string tests below rely
                    // on.
                    string str1 = myReader["ACCOUNTBANK"].ToString();
                    string str2 = myReader["ACCOUNT"].ToString();
                    // Bank and account are joined with ";" only when both are present. Otherwise
                    // whichever one is present is used alone, or "" if neither is.
                    if (str1 != "" && str2 != "")
                        strBankAndAccount = str1 + ";" + str2;
                    else
                        strBankAndAccount = str1 + str2;
                    // Only the first row is read, matching the single-row read of the company
                    // query above.
                    break;
                }




                #endregion
                // ADMINSUBJECTIONNUM must be numeric or int.Parse throws. Values 1-31, 40-42 and
                // 43 or more are replaced by fixed labels. 0, negatives and 32-39 keep the name
                // that was read.
                if (ADMINSUBJECTION != "")
                {
                    // For example, 12 gives the first fixed label, 41 the second, 50 the third,
                    // and 35 leaves the UPCORPNAME text that was read.
                    if (int.Parse(ADMINSUBJECTION) > 0 && int.Parse(ADMINSUBJECTION) < 32)
                        strUpCorpName = "地方";
                    else
                        if (int.Parse(ADMINSUBJECTION) > 39 && int.Parse(ADMINSUBJECTION) < 43)
                            strUpCorpName = "国资委";
                        else
                            if (int.Parse(ADMINSUBJECTION) > 42)
                                strUpCorpName = "其他";
                }
                // This reader is closed only here, after the label mapping, so the same command
                // can be reused.
                myReader.Close();
                myReader.Dispose();
                myReader = null;
                // An empty UserNum means no chief engineer row was matched, and no qualification
                // lookup is made.
                if (strUserNum != "")
                    uName = RedQualification(myCmd, strUserNum);
                else uName = "";
                //资质证书
                myCmd.CommandText = "select CERTCODE from TBCORPCERTINFO where CERTTYPENUM in ('200','300')";
                // A new adapter is built around the command with the certificate query as its
                // text, replacing the earlier adapter.
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCmd);
                myTable = new System.Data.DataTable();
                // The fill runs outside the transaction, because BeginTransaction has not yet been
                // called.
                m_UserInfo.DataAdapterFill(myDataAdapter, myTable);
                foreach (DataRow dr in myTable.Rows)
                {
                    // Each code is prefixed with ";", and the leading one is stripped below. Rows
                    // "A" and "B" give ";A;B" and then "A;B". No rows leave "".
                    certCode = certCode + ";" + dr["CERTCODE"].ToString();
                }
                // The table is released as soon as its codes are joined, and the field is reset to
                // null.
                myTable.Dispose();
                myTable = null;
                if (certCode != "")
                    certCode = certCode.Substring(1);
                // Every read above runs outside the transaction. Every write from here on runs
                // inside it, so all of them are rolled back together.
                myTransaction = m_UserInfo.BeginTransaction();
                // The command must join the transaction before its first write. Otherwise the
                // writes would run outside it and a rollback would not undo them.
                myCmd.Transaction = myTransaction;
                // "" or "-1" marks a new upload. Any other value is taken as an existing upload
                // number to rebuild.
                if (strID == "" || strID == "-1")
                {
                    // The largest upload number so far is read inside the transaction and is used
                    // to derive the next one.
                    myCmd.CommandText = "select max(upfileNum) from tbupfile";

                    MyObj = myCmd.ExecuteScalar();
                    // The new number is the current maximum plus one. A maximum of 7 gives 8, and
                    // an empty table, NULL or a maximum of 0 or less gives 1. The number is read
                    // and used inside the same transaction.
                    if (MyObj != null && MyObj != DBNull.Value && int.Parse(MyObj.ToString()) > 0)
                        UpFileNum = (int.Parse(MyObj.ToString()) + 1).ToString();
                    else
                        UpFileNum = "1";

                    // Only placeholders {0}, {1}, {3} and {4} appear in the text. The file name is
                    // passed as the @UpFileName parameter instead.
                    strInsert01 = string.Format(strInsert01, UpFileNum, 1,
                        strUpFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    // The insert text now holds the number, time and user id as literals, and only
                    // @UpFileName is still a parameter.
                    myCmd.CommandText = strInsert01;
                    // Parameters are cleared before adding @UpFileName so nothing left from an
                    // earlier statement is sent with the insert.
                    myCmd.Parameters.Clear();
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    myCmd.ExecuteNonQuery();
                    // Cleared again so the delete-free path goes on to the child inserts with an
                    // empty parameter list.
                    myCmd.Parameters.Clear();
                    // strID is a ref parameter, so the caller sees the new number from here on,
                    // also when a later step throws and this insert is rolled back.
                    strID = UpFileNum;
                }
                else
                {
                    // Parsing normalises the id, for example "007" to "7". It throws on
                    // non-numeric input, which rolls back the transaction.
                    strID = int.Parse(strID).ToString();
                    // SENDSUCCESSTIME is cleared so the replaced record counts as not yet sent.
                    myCmd.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null where UpFileNum={0}", strID, m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // The update needs only @UpFileName. The id, user and time are already pasted
                    // into the text.
                    myCmd.Parameters.Clear();
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    myCmd.ExecuteNonQuery();
                    // Parameters are cleared so the delete statements that follow run with no
                    // parameters.
                    myCmd.Parameters.Clear();

                    // MSSQL accepts "delete table" without FROM, while Access and SQLite require
                    // "delete from". For any other database type the previous CommandText would
                    // run again.
                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        myCmd.CommandText = "delete tbAptitudeRegPeople      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=" + strID;
                    // Old child rows are deleted before the DataSet rows are inserted again, so
                    // rebuilding a record does not leave duplicates next to the new rows.
                    myCmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)

                        myCmd.CommandText = "delete tbAptitudeTech       where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from tbAptitudeTech  where AptitudeNum=" + strID;
                    // Technician rows for this number are cleared before the tbAptitudeTech loop
                    // reinserts them.
                    myCmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)

                        myCmd.CommandText = "delete tbAptitudeAward      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from tbAptitudeAward where AptitudeNum=" + strID;
                    // Award rows for this number are cleared before the tbAptitudeAward loop
                    // reinserts them.
                    myCmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        myCmd.CommandText = "delete tbAptitudeEquip      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from tbAptitudeEquip where AptitudeNum=" + strID;
                    // Equipment rows are cleared, and the equipment loop then numbers the new rows
                    // from 1 again.
                    myCmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        myCmd.CommandText = "delete tbAptitudeProject      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from tbAptitudeProject where AptitudeNum=" + strID;
                    // Project rows for this number are cleared before the tbAptitudeProject loop
                    // reinserts them.
                    myCmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        myCmd.CommandText = "delete tbAptitude      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from tbAptitude   where AptitudeNum=" + strID;
                    // The tbAptitude row is deleted because strInsert12 inserts it again under the
                    // same AptitudeNum near the end.
                    myCmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        myCmd.CommandText = "delete tbAptitudePrincipal      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from tbAptitudePrincipal where AptitudeNum=" + strID;
                    // Principal rows are removed because strInsert11 copies the current leaders in
                    // again.
                    myCmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)

                        myCmd.CommandText = "delete TBAPTITUDEBASICINFO      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from TBAPTITUDEBASICINFO where AptitudeNum=" + strID;
                    // The basic-info row is removed because strInsert10 copies it again from
                    // TBCORPBASICINFO.
                    myCmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        myCmd.CommandText = "delete tbAptitudeprincipal      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from tbAptitudeprincipal where AptitudeNum=" + strID;
                    myCmd.ExecuteNonQuery();

                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                        myCmd.CommandText = "delete tbAptitudepeople      where AptitudeNum=" + strID;
                    else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                        myCmd.CommandText = "delete from tbAptitudepeople where AptitudeNum=" + strID;
                    // The head-count row is removed because the totals are counted again and
                    // inserted at the end of the method.
                    myCmd.ExecuteNonQuery();

                    myCmd.CommandText = string.Format("update  tbupfile set UpFileName=@UpFileName where UpFileNum ={0} ", strID);
                    // @UpFileName is added after the deletes, which ran with an empty parameter
                    // list.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    myCmd.ExecuteNonQuery();
                    myCmd.Parameters.Clear();
                }

                // The AptitudeNum for every child row is the upload number, so the upload record
                // and the qualification record share one key.
                foreach (DataRow row in ds.Tables["tbAptitudeRegPeople"].Rows)
                {
                    // Parameters are cleared at the start of each row, because the previous row's
                    // parameters are still attached to the command.
                    myCmd.Parameters.Clear();

                    myCmd.CommandText = strInsert08;
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", row["SpecialityNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegNum", row["RegNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegLevel", row["RegLevel"]));

                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", row["UserName"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", row["Age"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", row["RegEngineerTypeNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", row["RegSealNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsRetire", row["IsRetire"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", row["IDCard"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", row["Memo"]));
                    // The sort number is the third character of RegEngineerTypeNum. For example,
                    // "011" gives "1". A type code shorter than 3 characters throws.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["RegEngineerTypeNum"].ToString().Substring(2, 1)));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", row["RegCertNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", row["RegSpecialtyNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", row["CopyRegSpecialtyNum"]));
                    // Every child row is tied to the upload through strID, which by now is either
                    // the new number or the normalised existing one.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    myCmd.ExecuteNonQuery();
                }
                // Receives the qualification text for each technician and is overwritten on every
                // pass of the loop.
                string uname = "";
                foreach (DataRow row in ds.Tables["tbAptitudeTech"].Rows)
                {
                    // RedQualification runs on the same command, so CommandText and the parameters
                    // are set again after it returns.
                    myCmd.Parameters.Clear();
                    //查询拿证人资格证书是多行多列
                    uname = RedQualification(myCmd, row["TechNum"].ToString());
                    // The insert text is set only after RedQualification returns, because that
                    // call uses this same command.
                    myCmd.CommandText = strInsert05;
                    // The technician parameters are added in the same order as the names in
                    // strInsert05's values list.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@DutyNum", row["DutyNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", row["TechTitleNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", row["TechNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", row["UserName"]));

                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", row["Sex"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", row["Age"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", row["SpecialityNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", row["WorkYear"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", row["FinishSchool"]));
                    // The extra argument 2 is passed for the date columns here and in the project
                    // and award inserts.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@GraduateDate", row["GraduateDate"], 2));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", row["IDCard"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", row["Memo"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", row["LearnSpec"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["SortNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechType", row["TechType"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Degree", row["Degree"]));
                    // The Qualification column takes the looked-up text for this row's TechNum,
                    // not a value from the DataSet.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", uname));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", row["RegCertNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@regSealNum", row["regSealNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", row["RegSpecialtyNum"]));
                    // AptitudeNum is passed as the string id, the same as in the other child
                    // inserts.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    myCmd.ExecuteNonQuery();
                }
                // intSortNum is incremented once before the loop, so every project row gets the
                // same sort number, 1.
                intSortNum++;
                // A missing tbAptitudeProject table makes this indexer return null, and the
                // foreach then throws, which rolls back everything written so far.
                foreach (DataRow row in ds.Tables["tbAptitudeProject"].Rows)
                {
                    myCmd.Parameters.Clear();

                    myCmd.CommandText = strInsert02;
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@projectNum", row["projectNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@opName", row["opName"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", row["ProlevelNum"]));
                    // comDate, Bdate and Edate are passed with the extra argument 2, the same as
                    // the other date columns.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@comDate", row["comDate"], 2));

                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", row["OpSize"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", row["Bdate"], 2));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Edate", row["Edate"], 2));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", row["MassResult"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", row["Memo"]));

                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", row["TradeBoundNum"]));
                    // The parameter is named @DworkPhaseNum, while its value is read from the
                    // DataSet column DWorkPhaseNum.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", row["DWorkPhaseNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", row["OpTypeNum"]));
                    // intSortNum is 1 here for every project row, because the loop never changes
                    // it.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", intSortNum));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUP", row["IsBackUP"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    myCmd.ExecuteNonQuery();
                }
                // Equipment rows are numbered 1, 2, 3 and so on in DataTable order.
                intSortNum = 0;
                // With no equipment rows the counter stays at 0 and nothing is inserted.
                foreach (DataRow row in ds.Tables["tbAptitudeEquip"].Rows)
                {
                    // The counter goes up before the insert, so the first row gets 1 and three
                    // rows get 1, 2 and 3.
                    intSortNum++;
                    myCmd.Parameters.Clear();

                    myCmd.CommandText = strInsert03;
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", row["EquipNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", row["EquipName"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Spec", row["Spec"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", row["EquipCount"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Perform", row["Perform"]));

                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", row["Memo"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", intSortNum));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    myCmd.ExecuteNonQuery();
                }
                // An empty tbAptitudeAward table inserts nothing, and the method carries on to the
                // basic-info copy.
                foreach (DataRow row in ds.Tables["tbAptitudeAward"].Rows)
                {
                    myCmd.Parameters.Clear();

                    myCmd.CommandText = strInsert04;
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardNum", row["AwardNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@projectName", row["projectName"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@IsAward", row["IsAward"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@priseTypeLevel", row["priseTypeLevel"]));
                    // PriseDate is the only award value passed with the extra argument 2.
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@PriseDate", row["PriseDate"], 2));

                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", row["AwardDepart"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", row["Memo"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["SortNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeName", row["TradeName"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechFruitTypeNum", row["TechFruitTypeNum"]));
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    // Each award row is inserted on its own, so a failure on any row rolls back
                    // the whole save.
                    myCmd.ExecuteNonQuery();
                }
                ////取所属部门

                string strCorpName = "SELECT UPCORPNAME,ADMINSUBJECTIONNUM FROM  TBCORPBASICINFO";
                // This read runs inside the transaction, after the child inserts.
                myCmd.CommandText = strCorpName;
                // ExecuteScalar returns only the first column of the first row, so UPCORPNAME is
                // the stored name unless it is replaced below.
                object UPCORPNAME = myCmd.ExecuteScalar();
                // The admin number is read on its own so the label below can be chosen from it.
                strCorpName = "SELECT  ADMINSUBJECTIONNUM FROM  TBCORPBASICINFO";
                myCmd.CommandText = strCorpName;
                // ExecuteScalar returns null when the table is empty. Convert.ToInt32 turns that
                // into 0 too, which keeps UPCORPNAME.
                object MinAdmin = myCmd.ExecuteScalar();
                // Convert.ToInt32 turns a DBNull into 0, so a missing number leaves the stored
                // name. Non-numeric text throws.
                if (Convert.ToInt32(MinAdmin) > 0 && Convert.ToInt32(MinAdmin) < 32)
                {
                    // For example, an admin number of 12 gives this label in the basic-info row.
                    UPCORPNAME = "地方";
                }
                else if (Convert.ToInt32(MinAdmin) > 39 && Convert.ToInt32(MinAdmin) < 43)
                {
                    // Numbers 40 to 42 get this label, and it is the value pasted into strInsert10
                    // as the second placeholder.
                    UPCORPNAME = "中央企业工委";
                }
                else if (Convert.ToInt32(MinAdmin) > 42)
                {
                    // 43 and above get this label. 0 and 32 to 39 keep the stored name.
                    UPCORPNAME = "其他";
                }
                // The second placeholder is put inside quotes in the SQL text, so the name goes in
                // as a literal.
                myCmd.CommandText = string.Format(strInsert10, strID, UPCORPNAME);
                // One TBAPTITUDEBASICINFO row is inserted for each row in TBCORPBASICINFO, all
                // under the same AptitudeNum.
                myCmd.ExecuteNonQuery();
                // CertTypeNum is overwritten with the type of one certificate flagged as the
                // principal trade. It becomes NULL if there is none.
                strSortLeader = "update TBAPTITUDEBASICINFO set CertTypeNum=(select top 1 CertTypeNum from TBCORPCERTINFO t1,tbcertlistinfo t2 where t1.CertNum=t2.CertNum and t2.IsPriTrade=1) where APTITUDENUM={0} ";

                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // SQLite has no TOP, so LIMIT 1 is used instead.
                    strSortLeader = "update TBAPTITUDEBASICINFO set CertTypeNum=(select CertTypeNum from TBCORPCERTINFO t1,tbcertlistinfo t2 where t1.CertNum=t2.CertNum and t2.IsPriTrade=1 limit 1) where APTITUDENUM={0} ";

                }
                // The record id is pasted into the update text, so only this record's basic-info
                // row is changed.
                myCmd.CommandText = string.Format(strSortLeader, strID);
                myCmd.ExecuteNonQuery();

                #region 拿相关责任人信息
                // {0} is today as yyyy-MM-dd for the engagement window, {1} is the year used for
                // age, and {2} is the record id.
                strInsert11 = string.Format(strInsert11, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year, strID);
                // The text has been fully formatted, so the command runs it with no parameters.
                myCmd.CommandText = strInsert11;
                // Leaders who match the engagement window are copied in. None matching means no
                // principal rows and no error.
                myCmd.ExecuteNonQuery();
                #endregion
                //取专业
                string strSepcialStr = "";
                // Trade names of all certificates except type 901 are listed with principal-trade
                // rows first, because the order is by IsPriTrade descending.
                myDataAdapter.SelectCommand.CommandText = "select tbTradeTypeDic.TradeTypeName as TradeName "
                    + " from tbCertListInfo  tbCertListInfo left join tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbCertListInfo.TradeTypeNum "
                    + " where tbCertListInfo.certNUM in(select certNUM from TBCORPCERTINFO where CertTypeNum<>'901') order by tbCertListInfo.IsPriTrade desc";
                myTable = new DataTable();
                // This fill runs on the command while it is enlisted in the transaction.
                m_UserInfo.DataAdapterFill(myDataAdapter, myTable);

                foreach (DataRow row in myTable.Rows)
                {
                    // For example, a principal trade X and another trade Y give ";X;Y", which the
                    // strip below turns into "X;Y".
                    strSepcialStr = strSepcialStr + ";" + row["TradeName"].ToString();
                }
                myTable.Dispose();
                myTable = null;
                // The leading ";" is removed only when at least one trade was found. Otherwise the
                // text stays "" and OldArea becomes NULL.
                if (strSepcialStr != "")
                    strSepcialStr = strSepcialStr.Substring(1);
                // Parameters are cleared so the tbAptitude insert sees only its own four
                // parameters.
                myCmd.Parameters.Clear();
                // This inserts the tbAptitude row that the rebuild path deleted earlier, or the
                // first one for a new upload.
                myCmd.CommandText = strInsert12;
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                // Area texts are stored as bytes in the system default ANSI code page. An empty
                // text is stored as NULL.
                if (strAppArea != "")
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@appArea", System.Text.Encoding.Default.GetBytes(strAppArea), 1));
                else
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@appArea", DBNull.Value, 1));
                // OldArea holds the joined trade names, turned into bytes the same way as appArea.
                if (strSepcialStr != "")
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@OldArea", System.Text.Encoding.Default.GetBytes(strSepcialStr), 1));
                else
                    myCmd.Parameters.Add(m_UserInfo.CreateParamter("@OldArea", DBNull.Value, 1));
                // DeclareDate is the current time, passed with the date argument 2.
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", DateTime.Now, 2));
                // Each save, new or rebuilt, writes exactly one tbAptitude row for the id.
                myCmd.ExecuteNonQuery();
                //以下为获取人员信息
                #region
                //有注册工程师(执业资格)注册证书的总人数 (结构专业)
                string cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                   + "   Where NowEngageDate is NOT NULL and   NowEngageDate<='{0}' AND  "
                   + "(NowEngageEDate is NULL or NowEngageEDate>'{0}') and   t2.RegEngineerTypeNum='011'  and (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
                // Counts people engaged on today's date who hold registration type 011 and whose
                // AvailabilityDate is null or not earlier than today. Both {0} and the
                // availability check use yyyy-MM-dd text.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                // COUNT always returns one row, so Convert.ToInt32 gets a number even when nobody
                // matches.
                int intConStructCount = Convert.ToInt32(myCmd.ExecuteScalar());

                //有注(结构专业)册证书在岗人数
                //新需求（兼职不算在职）
                cojconstru = "select count(*) from tbuserinfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                  + "  Where NowEngageDate is NOT NULL and   NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND  "
                   + "(NowEngageEDate is NULL or NowEngageEDate>'{0}') and   t2.RegEngineerTypeNum='011'   and (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "')";
                // This count is the same type 011 count limited to WorkThingNum 002 or 003.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intConstructCurrent = Convert.ToInt32(myCmd.ExecuteScalar());

                //岗总人数(公路,结构测填一致)
                cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                               + "  Where NowEngageDate is NOT NULL and        "
                               + "NowEngageDate<='{0}' AND     (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     t2.RegEngineerTypeNum='012'    and (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "')  ";
                // All engaged holders of registration type 012, counted under the same date and
                // availability rules.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intHighway = Convert.ToInt32(myCmd.ExecuteScalar());

                //在岗公路专业总人数
                cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                               + "   Where NowEngageDate is NOT NULL and        "
                               + "NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND       (NowEngageEDate is NULL or NowEngageEDate>'{0}') and       t2.RegEngineerTypeNum='012'       and (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
                // The type 012 count limited to WorkThingNum 002 or 003.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intHighwayCurrent = Convert.ToInt32(myCmd.ExecuteScalar());

                //注册(给排水专业)证书的总人数()
                cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                               + "    Where NowEngageDate is NOT NULL and           "
                               + "NowEngageDate<='{0}' AND          (NowEngageEDate is NULL or NowEngageEDate>'{0}') and        t2.RegEngineerTypeNum='021' and       (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
                // All engaged holders of registration type 021.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intCapacity = Convert.ToInt32(myCmd.ExecuteScalar());

                //注册(给排水专业)证书在岗人数
                cojconstru = "   select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                               + "       Where NowEngageDate is NOT NULL and            "
                               + "NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND          (NowEngageEDate is NULL or NowEngageEDate>'{0}') and          t2.RegEngineerTypeNum='021' and         (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "')   ";
                // The type 021 count limited to WorkThingNum 002 or 003.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intCapacityCurrent = Convert.ToInt32(myCmd.ExecuteScalar());

                //注册(给排水专业)总人员()
                cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                                + "   Where NowEngageDate is NOT NULL and      "
                                + " NowEngageDate<='{0}' AND      (NowEngageEDate is NULL or NowEngageEDate>'{0}') and      t2.RegEngineerTypeNum='022' and    (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "')  ";
                // All engaged holders of registration type 022.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intCapacityTotal = Convert.ToInt32(myCmd.ExecuteScalar());

                //注册(给排水专业)在岗总人员()
                cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on (t1.UserNum=t2.UserNum) "
                               + "  Where NowEngageDate is NOT NULL and       "
                               + " NowEngageDate<='{0}'  AND (t1.WorkThingNum in ('002','003')) AND " +
                               "    (NowEngageEDate is NULL or NowEngageEDate>'{0}') and      t2.RegEngineerTypeNum='022' and      (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "')  ";
                // The type 022 count limited to WorkThingNum 002 or 003. The only change here is
                // the parentheses around the join condition.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intCapacityTotalCurrent = Convert.ToInt32(myCmd.ExecuteScalar());

                #region SQL语句
                // These counts keep registration types whose first two characters are above 2 and
                // below 20 as numbers. They filter on the value of the third character onwards, so
                // "0501" takes 5 and then 1.
                cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                                + "  Where NowEngageDate is NOT NULL and      "
                                + " NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     " +
                                "CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and    " +
                                "CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and    " +
                                 "CAST(substring(t2.RegEngineerTypeNum,3,3) as Numeric)=1 and    "
                                + " (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "')   ";
                // SQLite uses substr where SQL Server uses substring. The conditions are otherwise
                // the same.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                                + "  Where NowEngageDate is NOT NULL and      "
                                + " NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     " +
                                "CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and    " +
                                "CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and    " +
                                 "CAST(substr(t2.RegEngineerTypeNum,3,3) as Numeric)=1 and    "
                                + " (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "')   ";
                }
                // For example, type "0501" has prefix 5, which lies between 2 and 20, and suffix
                // 1, so it is counted here.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                // The count covers every engaged person, whatever their WorkThingNum.
                int intNumByWatch = Convert.ToInt32(myCmd.ExecuteScalar());

                //注册(给排水专业)人员总人数()
                cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                                + "  Where NowEngageDate is NOT NULL and      "
                                + " NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     " +
                                "CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and    " +
                                "CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and    " +
                                 "CAST(substring(t2.RegEngineerTypeNum,3,3) as Numeric)=2 and    "
                                + " (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
                // SQLite form of the suffix-2 count, using substr in place of substring.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                         + "  Where NowEngageDate is NOT NULL and      "
                         + " NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     " +
                         "CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and    " +
                         "CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and    " +
                          "CAST(substr(t2.RegEngineerTypeNum,3,3) as Numeric)=2 and    "
                         + " (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
                }
                // Counts registrations whose prefix is between 2 and 20 and whose suffix is 2.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                // Stored in intSkillNum and written into tbAptitudePeople by position.
                int intSkillNum = Convert.ToInt32(myCmd.ExecuteScalar());


                //注册(给排水专业)在岗人员总人数()
                cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                                + "  Where NowEngageDate is NOT NULL  AND (t1.WorkThingNum in ('002','003')) AND " +
                                "    NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     " +

                                "CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and    " +
                                "CAST(substring(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and    " +
                                 "CAST(substring(t2.RegEngineerTypeNum,3,3) as Numeric) IN (1,2) and    "
                                + " (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
                // SQLite form of the count for suffix 1 or 2, limited to WorkThingNum 002 or 003.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    cojconstru = "select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum "
                                + "  Where NowEngageDate is NOT NULL  AND (t1.WorkThingNum in ('002','003')) AND " +
                                "    NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and     " +

                                "CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)>2 and    " +
                                "CAST(substr(t2.RegEngineerTypeNum,1,2) as Numeric)<20 and    " +
                                 "CAST(substr(t2.RegEngineerTypeNum,3,3) as Numeric) IN (1,2) and    "
                                + " (AvailabilityDate  is NULL or  AvailabilityDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + "') ";
                }
                // One count covers both suffixes, unlike the two separate all-staff counts above.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                // Unlike the two counts above, this one includes only people with WorkThingNum 002
                // or 003.
                int intNumByWatchCurrent = Convert.ToInt32(myCmd.ExecuteScalar());

                //企业技术人员总人数
                cojconstru = "select Count(*) from tbUserInfo  Where WorkThingNum in ('001','002','003') " +
                    " and NowEngageDate is NOT NULL and     NowEngageDate<='{0}' AND " +
                    "(NowEngageEDate is NULL or NowEngageEDate>'{0}') ";
                // All people with WorkThingNum 001 to 003 engaged today. No registration join is
                // used here.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intTotalTecher = Convert.ToInt32(myCmd.ExecuteScalar());

                //企业在岗技术人员总人数
                cojconstru = "select Count(*) from tbUserInfo  Where WorkThingNum in ('002','003') " +
                    "   and NowEngageDate is NOT NULL and        NowEngageDate<='{0}'" +
                    " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";

                // Same as the total above, limited to WorkThingNum 002 or 003.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int mintTotalTecher = Convert.ToInt32(myCmd.ExecuteScalar());

                //企业专业技术职务人员总人数
                cojconstru = "select Count(*) from tbUserInfo  where  WorkThingNum in ('001','002','003') and TechTitleNum<>''" +
                    "  and NowEngageDate is NOT NULL and       NowEngageDate<='{0}'" +
                    " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                // People with a non-empty TechTitleNum. A NULL TechTitleNum fails the <> '' test
                // and is not counted.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intTitleTecher = Convert.ToInt32(myCmd.ExecuteScalar());

                //企业在岗专业技术职务人员总人数
                cojconstru = "select Count(*) from tbUserInfo  where  WorkThingNum in ('002','003') and TechTitleNum<>''" +
                    " " +
                    "  and NowEngageDate is NOT NULL and       NowEngageDate<='{0}'" +
                    " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                // The title count limited to WorkThingNum 002 or 003.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));

                int intTitleTecherCurrent = Convert.ToInt32(myCmd.ExecuteScalar());

                //高级专业技术职务人员总人数
                cojconstru = "select Count(*) from tbUserInfo    where WorkThingNum in ('001','002','003') and   " +
                    "      CAST(substring(TechTitleNum,3,3) as Numeric) in (1,2)   " +
                    "    and NowEngageDate is NOT NULL and            NowEngageDate<='{0}'" +
                    " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                // For example, TechTitleNum "0102" gives "02" from the third character on, which
                // casts to 2 and is counted in this group.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    cojconstru = "select Count(*) from tbUserInfo    where WorkThingNum in ('001','002','003') and   " +
                  "      CAST(substr(TechTitleNum,3,3) as Numeric) in (1,2)   " +
                  "    and NowEngageDate is NOT NULL and            NowEngageDate<='{0}'" +
                  " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                }
                // The senior-group count keeps the same engagement window as the totals.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intSenior = Convert.ToInt32(myCmd.ExecuteScalar());

                //中级专业技术职务人员总人数
                cojconstru = "select Count(*) from tbUserInfo       where WorkThingNum in ('001','002','003') and     " +
                    "      CAST(substring(TechTitleNum,3,3) as Numeric) = 3    " +
                    "    and NowEngageDate is NOT NULL and            NowEngageDate<='{0}'" +
                    " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                // Titles whose code from the third character on is 3, for example "0103".
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    cojconstru = "select Count(*) from tbUserInfo       where WorkThingNum in ('001','002','003') and     " +
                  "      CAST(substr(TechTitleNum,3,3) as Numeric) = 3    " +
                  "    and NowEngageDate is NOT NULL and            NowEngageDate<='{0}'" +
                  " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                }


                // Formats the middle-title count with today's date.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intMedium = Convert.ToInt32(myCmd.ExecuteScalar());

                //初级专业技术职务人员总人数
                cojconstru = "select Count(*) from tbUserInfo      where WorkThingNum in ('001','002','003') and     " +
                    "  CAST(substring(TechTitleNum,3,3) as Numeric) in (4,5)   " +
                    "    and NowEngageDate is NOT NULL and           NowEngageDate<='{0}'" +
                    " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                // Titles whose code from the third character on is 4 or 5.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    cojconstru = "select Count(*) from tbUserInfo      where WorkThingNum in ('001','002','003') and     " +
                  "  CAST(substr(TechTitleNum,3,3) as Numeric) in (4,5)   " +
                  "    and NowEngageDate is NOT NULL and           NowEngageDate<='{0}'" +
                  " AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')";
                }

                // Formats the junior-title count with today's date.
                myCmd.CommandText = string.Format(cojconstru, DateTime.Now.ToString("yyyy-MM-dd"));
                int intPrimary = Convert.ToInt32(myCmd.ExecuteScalar());

                //申报技术人员总人数
                cojconstru = "select Count(*) from tbAptitudeTech where AptitudeNum = " + strID;
                // Counts the technician rows just inserted for this id. They are visible because
                // the count runs inside the same transaction.
                myCmd.CommandText = cojconstru;
                int mintTotalTecher1 = Convert.ToInt32(myCmd.ExecuteScalar());

                //退休技术人员总人数
                cojconstru = "select Count(*) from tbAptitudeTech where AptitudeNum =  " + strID + " And memo='返聘'  ";
                // Counts only rows whose memo equals the fixed text, out of the technician rows
                // just inserted.
                myCmd.CommandText = cojconstru;
                int mintTotalTecher2 = Convert.ToInt32(myCmd.ExecuteScalar());
                #endregion
                // The values are matched to the column list by position, so the order of the two
                // lists must stay in step.
                cojconstru = "insert into tbAptitudePeople(AptitudeNum," +
                    "AARCHITECTURE,BARCHITECTURE,ARARCHITECTURE,BRARCHITECTURE," +
                    "    ASTRUCT,BSTRUCT,ARSTRUCT,BRSTRUCT," +
                    "AENGINEER,BENGINEER,RENGINEER,TOTALPEOPLE," +
                    "RETIREPEOPLE,HTITLE,MTITLE," +
                    "              BTITLE,TECHPEOPLE,TECHRETIRE,TECHMAIN,RETIRE)" +
                    "    values(" + strID + "," + intConStructCount + "," + intHighway + "," + intConstructCurrent + "," + intHighwayCurrent + "," +
                    intCapacity + "," + intCapacityTotal + "," +
                    intCapacityCurrent + "," + intCapacityTotalCurrent + "," +
                    intNumByWatch + "," + intSkillNum + "," + intNumByWatchCurrent + "," +
                    intTotalTecher + "," +
                    mintTotalTecher + "," +
                    intSenior + "," + intMedium + "," +
                    intPrimary + "," + intTitleTecher + "," + mintTotalTecher2 + "," +
                    mintTotalTecher1 + "," + intTitleTecherCurrent + ")";
                // Every value is an int pasted into the text, so no quoting or parameters are
                // involved.
                myCmd.CommandText = cojconstru;
                // Exactly one tbAptitudePeople row is written for the id.
                myCmd.ExecuteNonQuery();
                #endregion
                // 添加账号信息
                myCmd.Parameters.Clear();
                // Bank is set again at the end with the ";"-joined pair built earlier, replacing
                // the value copied by the basic-info insert.
                myCmd.CommandText = string.Format("update TBAPTITUDEBASICINFO set bank=@Bank where APTITUDENUM={0}", strID);
                // The joined bank text is passed as a parameter, so any quotes in it do not affect
                // the SQL text.
                myCmd.Parameters.Add(m_UserInfo.CreateParamter("@Bank", strBankAndAccount));
                myCmd.ExecuteNonQuery();
                // The commit comes only after every statement has run. The return inside the try
                // still passes through the finally block.
                myTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Every failure after BeginTransaction is rolled back. Failures before it come
                // only from reads.
                if (myTransaction != null)
                    myTransaction.Rollback();
                // Only the exception message is handed back. strID may already hold a new number,
                // as noted where it is set.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The reader is non-null here only when an exception left one open, for example
                // during the bank read.
                if (myReader != null)
                {
                    myReader.Close();
                    myReader.Dispose();
                }
                // The transaction is disposed after its commit or rollback.
                if (myTransaction != null)
                    myTransaction.Dispose();
                // The command is released last, after the reader and transaction that depended on
                // it, and the fields are then set to null.
                if (myCmd != null) myCmd.Dispose();
                myCmd = null;
                myTransaction = null;
                myReader = null;
                // The connection is closed on every path, including the success return.
                m_UserInfo.CloseConnection();
            }
        }
    }
}
