/*
 * Builds a qualification application from the company's own tables and a DataSet supplied by the
 * caller. Where date functions, TOP or join syntax differ, m_UserInfo.DataType picks a SQLite or
 * Access spelling, and the default text uses SQL Server functions such as getdate(). The method
 * runs in two phases: lookups and counts with no transaction, then a transaction in which rows are
 * deleted under two numbers and rebuilt. Besides the DataSet rows it works out several values
 * itself: a certificate summary text, staff counts, sort orders, registration fields and the list
 * of people whose work history is copied. One command object carries every statement and is later
 * bound to the transaction, so its CommandText and Parameters are reset before each use, and
 * helper methods handed that object share its state.
 */
using System;
using System.Data;


namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {    

         /// <summary>
         /// Saves one qualification application inside a single transaction: it reads summary
         /// figures first, then allocates or renumbers the tbUpFile entry, clears all child rows,
         /// and re-inserts everything from ds. strID comes back holding the number the rows were
         /// saved under. It returns false and fills strErrMsg on any failure, and a failure after
         /// the transaction has started rolls every change back.
         /// </summary>
         public bool SaveAptitudeUpload(ref string strID, string strUpFileName, string strOldAptitudeContent, DataSet ds, out string strErrMsg)
        {
            // An out parameter has to be assigned on every return path. InitConnection below also
            // writes it, and the catch block replaces it with the exception message, so this empty
            // value only survives a run that succeeds without a helper setting it.
            strErrMsg = "";
            // The four handles start as null so the finally block can tell which of them were
            // actually created and release only those. The catch block also relies on tran still
            // being null when a failure happens before the transaction is opened.
            BelralinTransaction tran = null;
            // Every statement in the method goes through this one command: the counts, the deletes
            // and inserts, and the RedQualification and OperateAttachFile calls, which are handed
            // the same object.
            BelralinCommand cmd = null;
            BelralinDataReader rd = null;
            // The adapter variable has two separate lifetimes. The first adapter serves only the
            // certificate-code read and is closed and reset to null right away. The second is
            // built inside the transaction and serves the certificate tables, the per-person
            // registration lookups and the tbAttachFile read, and the finally block closes it.
            BelralinDataAdapter sda = null;
            // Holds each ExecuteScalar result. Every read tests it against both null and DBNull
            // before parsing, because an empty table gives null for max() while a column value can
            // come back as DBNull.
            Object obj = null;
    

            // Scratch table used twice. It holds one person's current registrations inside the
            // staff loop, and afterwards the tbAttachFile rows passed to OperateAttachFile. It is
            // disposed before each reuse and once more in finally.
            System.Data.DataTable titleCount = null;
            string strIDYear = "-100";
            // Stays empty on a first save. On a resubmission it receives the Row_GUID of the
            // previous basic-info row, and that decides whether tbReportManage and tbReportDetail
            // are touched after the new basic-info row is written.
            string strAptInfo = "";

            // The {n} placeholders are filled by string.Format, while @UpFileName is bound as a
            // parameter. The date goes in as a quoted 'yyyy-MM-dd HH:mm:ss' literal.
            string strSql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{3}',{4})";

            // Year-check rows are copied from ds.tbAptitudeYearCheck field for field. Only
            // AptitudeNum is replaced, by the number the application ends up saved under.
            string strFirSql = "insert into tbAptitudeYearCheck(checkNum,checkYear,checkDate,CheckDepart,CheckResult,AptitudeNum) values(@checkNum,@checkYear,@checkDate,@CheckDepart,@CheckResult,@AptitudeNum)";

            // Used once per ds.tbAptitude row. Two values do not come from the caller: AppCertNum
            // is allocated from the current table maximum just before each insert, and DeclareDate
            // is the moment of the save.
            string strAppSql = "insert into tbAptitude(DeclareDate,AppCertNum,AptitudeNum,ATypeNum,Trade,TradeBoundNum,AppLevel,CertTypeNum,TradeBoundChildName,TradeBoundChildID) " +
                                 "values (@DeclareDate,@AppCertNum,@AptitudeNum,@ATypeNum,@Trade,@TradeBoundNum,@AppLevel,@CertTypeNum,@TradeBoundChildName,@TradeBoundChildID)";

            // Project rows keep their own fields, but SortNum is written as a running count in ds
            // row order, not as the SortNum value the row carries.
            string strProSql = "insert into tbAptitudeProject(projectNum,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,SortNum,IsBackUP,AptitudeNum," +
                               "ProvinceNum,BuildAddress,ProjectType,CityNum,KcSjCompany,KcSjCompanyCertLevel,BuilderContactPerson,BuilderMobilePhone,BuilderPhone,ZJBSerialNumber)  " +
                               "values(@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@SortNum,@IsBackUP,@AptitudeNum," +
                               "@ProvinceNum,@BuildAddress,@ProjectType,@CityNum,@KcSjCompany,@KcSjCompanyCertLevel,@BuilderContactPerson,@BuilderMobilePhone,@BuilderPhone,@ZJBSerialNumber)";

            // Equipment rows are inserted through a view sorted by EquipName, and SortNum becomes
            // the row's position in that sorted order.
            string strEquSql = "insert into tbAptitudeEquip(EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,AptitudeNum) " +
                              "values(@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@AptitudeNum)";

            // Used for both ds.tbAptitudeAward and ds.tbAptitudeAward2. Both loops pass the
            // SortNum values they are given, so the two sets are not renumbered against each
            // other.
            string strAwdSql = "insert into tbAptitudeAward(AwardNum,projectName,IsAward,priseTypeLevel,PriseDate,AwardDepart,[Memo],SortNum,TradeName,TechFruitTypeNum,AptitudeNum) " +
                              "values(@AwardNum,@projectName,@IsAward,@priseTypeLevel,@PriseDate,@AwardDepart,@Memo,@SortNum,@TradeName,@TechFruitTypeNum,@AptitudeNum)";

            // Staff rows differ from the caller's data in three ways: Qualification comes from
            // RedQualification, the three registration columns come from a live tbRegThing lookup,
            // and SortNum is renumbered by title order.
            string strTecSql = "insert into tbAptitudeTech(DutyNum,TechTitleNum,TechNum,UserName,Sex,Age,SpecialityNum,WorkYear,FinishSchool,GraduateDate,IDCard,[Memo],LearnSpec,SortNum,TechType,Degree, " +
                "Qualification,RegCertNum,regSealNum,RegSpecialtyNum,AptitudeNum,IDTypeNum,EduLevelNum,BirthDay,IsRetire) " +
                "values (@DutyNum,@TechTitleNum,@TechNum,@UserName,@Sex,@Age,@SpecialityNum,@WorkYear,@FinishSchool,@GraduateDate,@IDCard,@Memo,@LearnSpec,@SortNum,@TechType,@Degree, " +
                "@Qualification,@RegCertNum,@regSealNum,@RegSpecialtyNum,@AptitudeNum,@IDTypeNum,@EduLevelNum,@BirthDay,@IsRetire)";

            // Registered-engineer rows are copied field for field from ds.tbAptitudeRegPeople. The
            // BirthDay and GraduateDate parameters are created with type code 2, and the rest with
            // -1.
            string strWupSql = "insert into tbAptitudeRegPeople(SpecialityNum,RegNum,RegLevel,UserName,Age,RegEngineerTypeNum,RegSealNum,IsRetire,IDCard,[Memo],SortNum,RegCertNum,RegSpecialtyNum,CopyRegSpecialtyNum,AptitudeNum," +
                               "IDTypeNum,Sex,BirthDay,LearnSpec,FinishSchool,GraduateDate,EduLevelNum,TechTitleNum,WorkYear) " +
                               "values (@SpecialityNum,@RegNum,@RegLevel,@UserName,@Age,@RegEngineerTypeNum,@RegSealNum,@IsRetire,@IDCard,@Memo,@SortNum,@RegCertNum,@RegSpecialtyNum,@CopyRegSpecialtyNum,@AptitudeNum," +
                               "@IDTypeNum,@Sex,@BirthDay,@LearnSpec,@FinishSchool,@GraduateDate,@EduLevelNum,@TechTitleNum,@WorkYear)";

            // Work-achievement rows from ds.tbAptitudeWorkAch are inserted in ds order with the
            // caller's own sortnum, and only AptitudeNum is set by this method.
            string strJacSql = "insert into tbAptitudeWorkAch( DeedNum, UserNum, EDate, ProjectName, ProjectSize, WorkPhase, RegDate, TakeonPart, FinishThing, AwardThing, SpecialtyName, OpNum, " +
                                "DWorkPhaseNum, Authenticator, LinkPhone, corpName, AptitudeNum, username, Level, sortnum, IsProOuter,FinishCorpStateName,TitleLevel,ProjectAddress,ZJBSerialNumber,TradeBoundNum,OpTypeNum) " +
                                "values ( @DeedNum, @UserNum, @EDate, @ProjectName, @ProjectSize, @WorkPhase, @RegDate, @TakeonPart, @FinishThing, @AwardThing, @SpecialtyName, @OpNum, @DWorkPhaseNum, " +
                                "@Authenticator, @LinkPhone, @corpName, @AptitudeNum, @username, @Level, @sortnum, @IsProOuter,@FinishCorpStateName,@TitleLevel,@ProjectAddress,@ZJBSerialNumber,@TradeBoundNum,@OpTypeNum)";

            // This copies the company profile into the application with INSERT … SELECT. Columns
            // with no source are written as NULL, and the values specific to this save come in as
            // parameters.
            string strJibSql = "INSERT INTO TBAPTITUDEBASICINFO" +
                          "(APTITUDENUM,APTITUDEKINDNUM,CORPNAME,CORPCODE," +
                          "OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS," +
                          "ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN" +
                          ",CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM," +
                          "OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,ISTECHTYPE,CHECKMEMO,APTITUDEECONTYPENUM,BARCODE,CorpBirthDate,TechManTitle,AptitudeCertNum,OldAptitudeContent,CertMark,Row_GUID,CorpRegCityNum,CorpRegAdminAreaNum,LicenseAddress,LegalManIDTypeNum,LegalManIDCard,ManaTermStart,ManaTermEnd,CertificateOrg,RealCapital,RealCapitalUnit,ManageMain,ManagePartTime,CityNum,AdminAreaNum,CorpRegPostCode,CorpRegStateNum,CorpRegAddress,LinkManMobile,FaxNO,EMail,Homepage,CreditCode,NetAsset,NetAssetUnitNum)" +
                          " SELECT top 1 @APTITUDENUM,@APTITUDEKINDNUM,CORPNAME,CORPCODE," +
                          "OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK + ';'+ ACCOUNT,year(CORPBIRTHYEAR),POSTALCODE,CORPINTRO,ADDRESS," +
                          "NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN" +
                          ",CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM," +
                          "case OWNERCITY when '乌兰察布市' then  '乌兰察布盟' else OWNERCITY  end,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@ADMINSUBJECTIONNAME,@ISTECHTYPE,@CHECKMEMO,APTITUDEECONTYPENUM,@BARCODE,CORPBIRTHYEAR,TechManTechTitle,@AptitudeCertNum,@OldAptitudeContent,@CertMark,@Row_GUID,CorpRegCityNum,CorpRegAdminAreaNum,LicenseAddress,LegalManIDTypeNum,LegalManIDCard,ManaTermStart,ManaTermEnd,CertificateOrg,RealCapital,RealCapitalUnit,ManageMain,ManagePartTime,CityNum,AdminAreaNum,CorpRegPostCode,CorpRegStateNum,CorpRegAddress,LinkManMobile,FaxNO,EMail,Homepage,CreditCode,NetAsset,NetAssetUnitNum" +
                          " FROM TBCORPBASICINFO";

            // SQLite has neither TOP nor year(), so this variant uses LIMIT 1 and strftime('%Y').
            // Both variants copy exactly one TBCORPBASICINFO row, and nothing is inserted if that
            // table is empty.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // Apart from LIMIT 1 and strftime, the column list and select list match the
                // default statement position for position. A column added to one statement must be
                // added to the other at the same place, or the values land in the wrong columns.
                strJibSql = "INSERT INTO TBAPTITUDEBASICINFO" +
                         "(APTITUDENUM,APTITUDEKINDNUM,CORPNAME,CORPCODE," +
                         "OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS," +
                         "ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN" +
                         ",CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM," +
                         "OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,ISTECHTYPE,CHECKMEMO,APTITUDEECONTYPENUM,BARCODE,CorpBirthDate,TechManTitle,AptitudeCertNum,OldAptitudeContent,CertMark,Row_GUID,CorpRegCityNum,CorpRegAdminAreaNum,LicenseAddress,LegalManIDTypeNum,LegalManIDCard,ManaTermStart,ManaTermEnd,CertificateOrg,RealCapital,RealCapitalUnit,ManageMain,ManagePartTime,CityNum,AdminAreaNum,CorpRegPostCode,CorpRegStateNum,CorpRegAddress,LinkManMobile,FaxNO,EMail,Homepage,CreditCode,NetAsset,NetAssetUnitNum)" +
                         " SELECT @APTITUDENUM,@APTITUDEKINDNUM,CORPNAME,CORPCODE," +
                         "OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK + ';'+ ACCOUNT,strftime('%Y',CORPBIRTHYEAR),POSTALCODE,CORPINTRO,ADDRESS," +
                         "NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN" +
                         ",CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM," +
                         "case OWNERCITY when '乌兰察布市' then  '乌兰察布盟' else OWNERCITY  end,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@ADMINSUBJECTIONNAME,@ISTECHTYPE,@CHECKMEMO,APTITUDEECONTYPENUM,@BARCODE,CORPBIRTHYEAR,TechManTechTitle,@AptitudeCertNum,@OldAptitudeContent,@CertMark,@Row_GUID,CorpRegCityNum,CorpRegAdminAreaNum,LicenseAddress,LegalManIDTypeNum,LegalManIDCard,ManaTermStart,ManaTermEnd,CertificateOrg,RealCapital,RealCapitalUnit,ManageMain,ManagePartTime,CityNum,AdminAreaNum,CorpRegPostCode,CorpRegStateNum,CorpRegAddress,LinkManMobile,FaxNO,EMail,Homepage,CreditCode,NetAsset,NetAssetUnitNum" +
                         " FROM TBCORPBASICINFO limit 1";
            }


            String ProTitle = "";
            // Trade-composition tree nodes from ds.tbTradeComp are inserted as given, and only
            // AptitudeNum is replaced.
            string strTreCom = "insert into tbTradeComp(TradeCompNum,parentNum,HasUser,NodeType,NodeName,UserCount,Ktechtype,AptitudeNum) " +
                                "values (@TradeCompNum,@parentNum,@HasUser,@NodeType,@NodeName,@Usercount,@Ktechtype,@AptitudeNum)";

            // Owner rows from ds.tbUserOwner. This table is read again later: its KTechType and
            // TechNum columns decide whose work history is copied into the application.
            string strUsrOwn = "insert into tbUserOwner(TechNum,KTechType,TradeCompNum,SortNum,SPName,UserCount,AptitudeNum,OwnerSpecialityName) " +
                               "values (@TechNum,@KTechType,@TradeCompNum,@SortNum,@SPName,@UserCount,@AptitudeNum,@OwnerSpecialityName)";

            // The statement ends without a WHERE clause. Either a filter on the chosen users or an
            // always-false condition is appended once the user list is known, so it must not run
            // before that point.
            string strJapSql = "insert into tbAptitudeWorkHistory(AptitudeNum,WSNum,UserNum,UserName,IDCard,BDate,EDate,CorpName,MainAchi,StationName,Memo,DutyName,Authenticator,LinkPhone) " +
                "select @AptitudeNum,A.WSNum,A.UserNum,B.UserName,B.IDCard,A.BDate,A.EDate,A.CorpName,A.MainAchi,A.StationName,A.Memo,A.DutyName,A.Authenticator,A.LinkPhone from tbWorkHistory A left join tbUserInfo B on A.UserNum=B.UserNum";

            // The rows come from the company's own foreign-investment table, not from ds, so the
            // application gets whatever those rows hold at the moment of the save.
            string strFroSql = "insert into tbAptitudeForeignCorpInfo(AptitudeNum,ForeignInfoNum,ForeignNational,ForeignRegPin,ForeignPinUnit,ComposeRatio,HostPromotors,HostPromtNature) " +
                 "select @AptitudeNum,ForeignInfoNum,ForeignNational,ForeignRegPin,ForeignPinUnit,ComposeRatio,HostPromotors,HostPromtNature from tbForeignCorpInfo where ForeignNational is not null and ForeignNational<>'' and HostPromotors is not null and HostPromotors<>''";

            // "D" format gives a 36-character hyphenated GUID, upper-cased. A new barcode is
            // issued on every save, including resubmissions.
            string strNewBarCode = System.Guid.NewGuid().ToString("D").ToUpper();
            //条形码，由GUID生成

            int newFirYearCheckNum = 0;

            // If the connection cannot be opened, the method returns here, outside the try block.
            // The finally cleanup therefore does not run, and nothing has been read or written
            // yet.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            // Everything from here on sits in one try block. Any exception, from a failed
            // int.Parse to a table or column missing from ds, ends in the catch and the method
            // returns false.
            try
            {
                // The command is created before the reads so that the same object can later be
                // bound to the transaction. Statements issued before BeginTransaction run without
                // a transaction.
                cmd = m_UserInfo.CreateCommand();
                // These locals collect the figures for the single tbAptitudePeople row written
                // near the end. They are filled before the transaction begins. If TBCORPBASICINFO
                // has no row, the reader loop never runs: the profile strings stay empty and
                // jobSen keeps -1, which is then stored as JobSeniority.
                string strTechMan = "";
                string strUserNum = "";
                string strXueli = "";
                string strZhuanye = "";
                int jobSen = -1;
                string strMinzhi = "";
                string strCompName = "";
                string strAdmin = "";
                string strFuze = "";
                string strCert = "";
                string strZhuce = "";
                int techPeople = 0;
                int htitle = 0;
                int mtitle = 0;
                int btitle = 0;
                int regpeopletotal = 0;
                int regconstruct = 0;
                int regsupervision = 0;
                // Reads the chief engineer's profile. JobSeniority is the current year minus
                // NOWSPECIALITYBDATE, so that column is expected to hold a year number. The joins
                // are left joins, so an unmatched chief engineer still yields a row, with null
                // user fields.
                cmd.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, (year(getdate())-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority " +
                                  " from TBCORPBASICINFO TBCORPBASICINFO " +
                                  " left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME " +
                                  " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum " +
                                  " left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                // Each dialect replaces the whole query. Only the current-year expression differs
                // for SQLite, and for Access the year function and the join parentheses.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // {0} is the only placeholder in this text, and string.Format below fills it,
                    // so the SQL must contain no other braces or the format call throws.
                    cmd.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority " +
                                    " from TBCORPBASICINFO TBCORPBASICINFO " +
                                    " left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME " +
                                    " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum " +
                                    " left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                    // SQLite has no getdate(), so the current year is written into the SQL as a
                    // literal.
                    cmd.CommandText = string.Format(cmd.CommandText, DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    // Access needs every join after the first wrapped in nested parentheses.
                    cmd.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, (year(now())-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority " +
                                  " from (((TBCORPBASICINFO " +
                                  "  left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME) " +
                                  " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum) " +
                                  " left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum) ";
                }
                // The reader keeps the connection busy until it is closed below, so no other
                // statement goes through cmd in the meantime.
                rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // strCompName starts as the parent-company name and may be replaced below by a
                    // category chosen from ADMINSUBJECTIONNUM. The final value is stored as
                    // ADMINSUBJECTIONNAME in the basic-info row.
                    strCompName = rd["UPCORPNAME"].ToString();

                    strAdmin = rd["ADMINSUBJECTIONNUM"].ToString();
                    // strTechMan gets the matched tbUserInfo.UserNum, which is empty when no user
                    // name matched the chief engineer. It is the value passed to RedQualification,
                    // while the name itself goes into strUserNum.
                    strTechMan = rd["UserNum"].ToString();
                    // An empty ChiefEngineer leaves strUserNum empty, and that empty string is
                    // written to the ChiefEngineer column of tbAptitudePeople.
                    if (rd["ChiefEngineer"].ToString() != "")
                    {
                        // The stored chief-engineer value is cut to at most 10 characters. For
                        // example, a 12-character name keeps its first 10.
                        if (rd["ChiefEngineer"].ToString().Length >= 10)
                            strUserNum = rd["ChiefEngineer"].ToString().Substring(0, 10);
                        else
                            strUserNum = rd["ChiefEngineer"].ToString();
                    }
                    else
                        strUserNum = "";

                    // These map onto tbAptitudePeople columns: strMinzhi goes to Degree, strXueli
                    // to Specialty and strZhuanye to ProTitle. A DBNull read becomes an empty
                    // string through ToString.
                    strMinzhi = rd["EDULEVELNAME"].ToString();
                    strXueli = rd["Specialty"].ToString();
                    strZhuanye = rd["ProTitle"].ToString();
                    ProTitle = strZhuanye;
                    // Int32.Parse throws if the difference is not a whole number. This read runs
                    // before the transaction, so the catch returns false with nothing written.
                    if (rd["JobSeniority"] != System.DBNull.Value)
                        jobSen = Int32.Parse(rd["JobSeniority"].ToString());
                    else
                        jobSen = 0;
                    // The value is cast straight to DateTime, so the column must come back as a
                    // date type.
                    if (rd["FirstBirthYear"] != System.DBNull.Value)
                        strZhuce = ((DateTime)rd["FirstBirthYear"]).ToString("yyyy-MM-dd");
                    else
                        strZhuce = "";

                    // Only the first row is used. If the chief engineer's name matches several
                    // users, whichever row comes first wins.
                    break;
                }

                // Closed before the next statement, because all later commands share this
                // connection and many ADO.NET providers refuse a new command while a reader is
                // still open on it.
                rd.Close();
                rd.Dispose();
                // Setting rd to null keeps the finally block from closing the reader a second
                // time.
                rd = null;

                // Replaces the parent company name with a category chosen by the numeric range of
                // ADMINSUBJECTIONNUM: 1–31, 40–42 or above 42. Values of 0 or less, and 32–39,
                // keep UPCORPNAME. A non-numeric value throws before the transaction starts.
                if (strAdmin != "")
                {
                    // int.Parse runs again for each comparison on the same string. For example,
                    // "5" picks the first category, "41" the second and "50" the third, while "35"
                    // and "0" keep UPCORPNAME.
                    if (int.Parse(strAdmin) > 0 && int.Parse(strAdmin) < 32)
                        strCompName = "地方";
                    else if (int.Parse(strAdmin) > 39 && int.Parse(strAdmin) < 43)
                        strCompName = "国资委";
                    else if (int.Parse(strAdmin) > 42)
                        strCompName = "其他";
                }

                //获取技术负责人资格
                strFuze = strTechMan != "" ? RedQualification(cmd, strTechMan) : "";

                //获取持有证书
                cmd.CommandText = "select CERTCODE from TBCORPCERTINFO where CERTTYPENUM in ('200','300')";
                // The adapter is created here only for this one read. It is closed and set to null
                // afterwards, so the certificate section further down builds its own.
                bool boolIsStart = false;
                // sda is still null at this point, so boolIsStart becomes true and the adapter is
                // closed as soon as the certificate codes are read.
                if (sda == null)
                {
                    sda = m_UserInfo.CreateDataAdapter(cmd);
                    boolIsStart = true;
                }
                // Each CERTCODE of the survey and design certificates (types 200 and 300) is
                // appended after a ';'. The trimmed string is later stored as AptitudeCertNum in
                // the basic-info row.
                System.Data.DataTable objCertTable = new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(sda, objCertTable);
                foreach (System.Data.DataRow objTempRow in objCertTable.Rows)
                    strCert += ";" + objTempRow["CERTCODE"].ToString();
                objCertTable.Dispose();

                objCertTable = null;

                // Only an adapter created in this block is closed here, and boolIsStart records
                // whether that happened.
                if (boolIsStart)

                    m_UserInfo.CloseDbDataAdapter(sda);

                sda = null;
                // Removes the leading separator. For example, ";A;B" becomes "A;B", and no
                // certificates gives "".
                if (strCert != "") strCert = strCert.Substring(1);
                //获取技术职称人员
                cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<=getdate()) AND (NowEngageEDate is NULL or NowEngageEDate>=getdate())" +
                                  "and birthday is NOT NULL and (year(getdate())-year(birthday))<=60";
                // The counted staff have a title, a WorkThingNum of 001, 002 or 003, an engagement
                // that has started and not ended (an empty end date counts as still engaged), a
                // known birthday, and a current year minus birth year of at most 60.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // The SQLite branch compares dates as 'yyyy-MM-dd' text. The stored engagement
                    // dates must use the same text form, or the comparisons order wrongly.
                    cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')" +
                                      "and birthday is NOT NULL and ({1}-strftime('%Y',birthday))<=60";
                    // {0} is today's date and {1} the current year. The age test uses whole years
                    // only, so someone born 61 calendar years ago is excluded even before their
                    // birthday this year.
                    cmd.CommandText = string.Format(cmd.CommandText, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    // The Access text uses now() in place of getdate() and year() on both sides.
                    // Otherwise it states the same conditions.
                    cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<=now()) AND (NowEngageEDate is NULL or NowEngageEDate>=now())" +
                                     "and birthday is NOT NULL and (year(now())-year(birthday))<=60";
                }

                // count(*) returns a single number, which is parsed through its string form. A
                // null or DBNull result sets the count to 0.
                obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) techPeople = Int32.Parse(obj.ToString());
                else techPeople = 0;
                // The three counts below split the same population by the title-code character at
                // position 3: '1'/'2', '3' and '4'/'5'. A code with any other character at that
                // position is counted only in techPeople.
                cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<=getdate()) AND (NowEngageEDate is NULL or NowEngageEDate>=getdate())" +
                                  "and birthday is NOT NULL and (year(getdate())-year(birthday))<=60 and substring(TechtitleNum,3,3) in ('1','2')";
                // This count and the next two repeat the techPeople filter and add one condition
                // on the title code, so none of them can exceed techPeople.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')" +
                                      "and birthday is NOT NULL and ({1}-strftime('%Y',birthday))<=60 and substr(TechtitleNum,3,1) in ('1','2')";
                    cmd.CommandText = string.Format(cmd.CommandText, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<=now()) AND (NowEngageEDate is NULL or NowEngageEDate>=now())" +
                                   "and birthday is NOT NULL and (year(now())-year(birthday))<=60 and mid(TechtitleNum,3,3) in ('1','2')";
                }
                obj = cmd.ExecuteScalar();
                // htitle, mtitle and btitle are stored as HTITLE, MTITLE and BTITLE in the summary
                // row.
                if (obj != null && obj != DBNull.Value) htitle = Int32.Parse(obj.ToString());
                else htitle = 0;
                cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<=getdate()) AND (NowEngageEDate is NULL or NowEngageEDate>=getdate())" +
                                  "and birthday is NOT NULL and (year(getdate())-year(birthday))<=60 and substring(TechtitleNum,3,3)='3'";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')" +
                                      "and birthday is NOT NULL and ({1}-strftime('%Y',birthday))<=60 and substr(TechtitleNum,3,1)='3'";
                    cmd.CommandText = string.Format(cmd.CommandText, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<=now()) AND (NowEngageEDate is NULL or NowEngageEDate>=now())" +
                                  "and birthday is NOT NULL and (year(now())-year(birthday))<=60 and mid(TechtitleNum,3,3)='3'";
                }
                obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) mtitle = Int32.Parse(obj.ToString());
                else mtitle = 0;
                // This count takes title codes with '4' or '5' at the checked position and becomes
                // btitle.
                cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<=getdate()) AND (NowEngageEDate is NULL or NowEngageEDate>=getdate())" +
                                  "and birthday is NOT NULL and (year(getdate())-year(birthday))<=60 and substring(TechtitleNum,3,3) in ('4','5')";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')" +
                                      "and birthday is NOT NULL and ({1}-strftime('%Y',birthday))<=60 and substr(TechtitleNum,3,1) in ('4','5')";
                    cmd.CommandText = string.Format(cmd.CommandText, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    cmd.CommandText = "select count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003')and (NowEngageDate is NOT NULL and NowEngageDate<=now()) AND (NowEngageEDate is NULL or NowEngageEDate>=now())" +
                                  "and birthday is NOT NULL and (year(now())-year(birthday))<=60 and mid(TechtitleNum,3,3) in ('4','5')";
                }
                obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) btitle = Int32.Parse(obj.ToString());
                else btitle = 0;
                //获取注册工程师人数(暂时获取不需要考核什么是否退休)
                cmd.CommandText = " select count(*) from tbUserInfo tbUserInfo where UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600')";
                // The IN subquery counts each person once, however many qualifying registrations
                // they hold. A user whose only registrations are of type '600' is not counted.
                obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) regpeopletotal = Int32.Parse(obj.ToString());
                else regpeopletotal = 0;
                // Registration types 231 and 232 are written as numbers here, without quotes. The
                // result is stored as RegConstruct.
                cmd.CommandText = " select count(*) from tbUserInfo tbUserInfo where UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum in(231,232))";
                obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) regconstruct = Int32.Parse(obj.ToString());
                else regconstruct = 0;
                // Only type 201 is counted, and the result is stored as RegSupervision. One person
                // can be counted in both this and the previous figure.
                cmd.CommandText = " select count(*) from tbUserInfo tbUserInfo where UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum=201)";
                obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value) regsupervision = Int32.Parse(obj.ToString());
                else regsupervision = 0;
                //开启事务
                bool isAtcuater = true;
                // The transaction starts only after all the read-only counts are done. Everything
                // from here to Commit is undone together.
                tran = m_UserInfo.BeginTransaction();
                // The command is bound to the transaction, and the adapter created later is built
                // from this command. The deletes, inserts and in-transaction reads all go through
                // them.
                cmd.Transaction = tran;

                //在这里检查如果是全新企业就取值
                if (strID == "" || strID == "-1")
                {
                    // A new application takes max(UpFileNum)+1, or 1 when the table is empty or
                    // the maximum is 0 or less. The read happens inside the transaction, just
                    // before the insert.
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    // For example, if the largest UpFileNum is 17 the new application becomes 18.
                    // An empty table returns null and gives the number 1.
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != System.DBNull.Value && Int32.Parse(obj.ToString()) > 0)
                        strIDYear = (Int32.Parse(obj.ToString()) + 1).ToString();
                    else
                        strIDYear = "1";

                    // Only placeholders {0}, {1}, {3} and {4} appear in strSql. The file name goes
                    // in through the @UpFileName parameter, so the {2} argument is never used.
                    strSql = string.Format(strSql, strIDYear, 0, strUpFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    // The formatted text carries the new number, type 0, the timestamp and
                    // m_UserInfo.UserID. Only the file name is bound as a parameter.
                    cmd.CommandText = strSql;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cmd.ExecuteNonQuery();
                    // Cleared again so the next statement does not carry @UpFileName along with
                    // it.
                    cmd.Parameters.Clear();

                    // strID now holds the new number. It returns to the caller through the ref
                    // parameter and is used by every insert below.
                    strID = strIDYear;
                    // Marks this as a first save, which skips the renumbering, the Row_GUID lookup
                    // and the barcode replacement.
                    isAtcuater = false;
                }

                //指定位置修改(防止修改企业库了，而未修改备案库)
                if (isAtcuater)
                {
                    // Parsing normalises the id (for example "007" becomes "7") before it is
                    // spliced into SQL text. A non-numeric id throws here and the transaction
                    // rolls back.
                    strID = Int32.Parse(strID).ToString();
                    // The file-name parameter is added before the two updates below, and both of
                    // them refer to @UpFileName.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    // This update stamps the current time and user, stores the file name, and
                    // resets SENDSUCCESSTIME, SendImageDate and IsSendImage, so the entry reads as
                    // not yet sent. The next statement sets the same file name again through the
                    // same parameter.
                    cmd.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null,SendImageDate=null,IsSendImage=0 where UpFileNum={0}", strID, m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = string.Format("update  tbupfile set UpFileName=@UpFileName where UpFileNum ={0} ", strID);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();

                    // A resubmission gets a new number as well: max(UpFileNum)+1, read inside the
                    // transaction. For example, with max 17 and strID "5", row 5 is renumbered to
                    // 18.
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    // The maximum is read after the two updates, which do not change UpFileNum, so
                    // it still includes the entry being resubmitted.
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != System.DBNull.Value && Int32.Parse(obj.ToString()) > 0)
                        strIDYear = (Int32.Parse(obj.ToString()) + 1).ToString();
                    else
                        strIDYear = "1";

                    // This must run after the two updates above, which still address the row by
                    // its old number, and before the deletes below, which clear both numbers.
                    cmd.CommandText = string.Format("update  tbupfile set UpFileNum={1} where UpFileNum ={0} ", strID, strIDYear);
                    cmd.ExecuteNonQuery();
                    // The old Row_GUID is read before TBAPTITUDEBASICINFO is cleared, because the
                    // report-table repoint near the end needs it. If no basic-info row exists,
                    // ExecuteScalar returns null, ToString throws, and the whole save rolls back.
                    cmd.CommandText = "select Row_GUID from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                    strAptInfo = cmd.ExecuteScalar().ToString();
                }

                //删除子表相关数据
                cmd.CommandText = string.Format("delete from tbAptitudeRegPeople where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbAptitudeTech where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbAptitudeAward where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                // tbAptitudePeople is cleared here and refilled later with one summary row, built
                // from the counts gathered before the transaction.
                cmd.CommandText = string.Format("delete from tbAptitudePeople where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbAptitudeEquip where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbAptitudeProject where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
               
                // This method writes no tbAptitudePrincipal rows afterwards, so after the save
                // that table holds none under either number.
                cmd.CommandText = string.Format("delete from tbAptitudePrincipal where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbAptitude where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbTradeComp where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbUserOwner where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbAptitudeYearCheck where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                // The basic-info row is deleted with the rest. A new one is copied from
                // TBCORPBASICINFO with a fresh Row_GUID and barcode.
                cmd.CommandText = string.Format("delete from TBAPTITUDEBASICINFO where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbAptitudeWorkAch where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                //添加删除附件的语句
                cmd.CommandText = string.Format("delete from tbAptitudeAttachFile where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                cmd.CommandText = string.Format("delete from tbAptitudeAttachment where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();

                //删除工作经历
                cmd.CommandText = string.Format("delete from tbAptitudeWorkHistory where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
                //删除境外投资信息
                cmd.CommandText = string.Format("delete from tbAptitudeForeignCorpInfo where AptitudeNum in({0},{1})", strID, strIDYear);
                cmd.ExecuteNonQuery();
               
                //修改表结构时切记要把备案编号设置为允许重复的，因为后续企业添加时，需要使用同一份备案编号。
                if (isAtcuater)
                {
                    // From here on an existing application is written under the freshly allocated
                    // number, the same one tbUpFile was moved to above. Child rows, the upfile row
                    // and the basic info therefore all share one AptitudeNum.
                    strID = strIDYear;
                }
                //添加tbAptitude
                for (int i = 0; i < ds.Tables["tbAptitude"].Rows.Count; i++)
                {
                    // ds must hold the tables tbAptitude, TBAPTITUDEBASICINFO,
                    // tbAptitudeRegPeople, tbAptitudeTech, tbTradeComp, tbUserOwner,
                    // tbAptitudeProject, tbAptitudeEquip, tbAptitudeAward, tbAptitudeAward2,
                    // tbAptitudeYearCheck and tbAptitudeWorkAch. The AppCertNum allocated below is
                    // written into the ds row itself, so the caller's DataSet sees it after the
                    // call.
                    System.Data.DataRow drApp = ds.Tables["tbAptitude"].Rows[i];
                    cmd.Parameters.Clear();

                    // The maximum is read again for each row, after the previous row was inserted,
                    // so rows get consecutive numbers. With a current maximum of 40, two rows get
                    // 41 and 42.
                    cmd.CommandText = "select max(AppCertNum) from tbAptitude";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != System.DBNull.Value && Int32.Parse(obj.ToString()) > 0)
                        drApp["AppCertNum"] = Int32.Parse(obj.ToString()) + 1;
                    else
                        drApp["AppCertNum"] = 1;

                    cmd.CommandText = strAppSql;
                    // DeclareDate is the time of the save and, like the other date parameters, is
                    // passed with type code 2.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", DateTime.Now, 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", drApp["AppCertNum"], -1));
                    // By this point strID is the new number on both the first-save path and the
                    // resubmission path.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ATypeNum", drApp["ATypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Trade", drApp["Trade"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", drApp["TradeBoundNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppLevel", drApp["AppLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", drApp["CertTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundChildName", drApp["TradeBoundChildName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundChildID", drApp["TradeBoundChildID"], -1));
                    cmd.ExecuteNonQuery();
                }

                //生成证书信息分类放置
                sda = m_UserInfo.CreateDataAdapter(cmd);
                // dsCer receives two tables read inside the transaction: the company's
                // certificates of types 200, 300, 800 and 500, and their detail lines. The detail
                // table is handed to ReadCertPrintDescriptionForShow for every certificate.
                DataSet dsCer = new DataSet();
                sda.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo " +
                    "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                // The table names given here are the ones used by the Select calls and the
                // description builder below.
                m_UserInfo.DataAdapterFill(sda, dsCer, "tbCorpCertInfo");
                // Detail lines are ordered by certificate, then by IsPriTrade descending, then by
                // title level. That is the order in which the description builder sees them.
                sda.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo " +
                                                "left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum " +
                                                "left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum         = tbCertListInfo.TradeBoundNum) " +
                                                "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum " +
                                                "where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(sda, dsCer, "tbCertListInfo");

                //生成证书信息
                string newCertInfo = "";
                // strNewCertInfoTemp holds one certificate's text, and strCertTitle the growing
                // section, which starts from its heading.
                string strNewCertInfoTemp = "";
                string strCertTitle = "工程勘察：";
                // Builds CertMark as four fixed sections in order: survey (200), design (300),
                // construction (800), supervision (500). Each heading is written even when it has
                // no certificates. Each section lists "（code）description" for every certificate,
                // adds an expiry note when CertEffectDate is set, and ends with two CRLF pairs.
                DataRow[] dsCertGet = dsCer.Tables["tbCorpCertInfo"].Select("CertTypeNum=200");
                // Select filters the certificate rows already loaded into dsCer by type, so the
                // four sections need no further queries.
                foreach (System.Data.DataRow drGet in dsCertGet)
                {
                    System.Data.DataRow drApp = drGet;
                    strNewCertInfoTemp = "（" + drApp["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(drApp["CertTypeNum"].ToString(), drApp["CertNum"].ToString(), dsCer.Tables["tbCertListInfo"]);

                    // CertEffectDate is cast straight to DateTime, so that column must load as a
                    // date type when it is not null.
                    if (drApp["CertEffectDate"] != System.DBNull.Value)
                        strNewCertInfoTemp = strNewCertInfoTemp + "（有效期至" + ((DateTime)drApp["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";

                    // Certificates within one section are joined with no separator between them.
                    strCertTitle += strNewCertInfoTemp;
                }
                // For example, one survey certificate with an expiry gives the heading,
                // "（code）description（有效期至yyyy-MM-dd）", then "\r\n\r\n".
                newCertInfo = newCertInfo + strCertTitle + "\r\n\r\n";

                strNewCertInfoTemp = "";
                // The design, construction and supervision sections repeat the survey steps, each
                // with its own heading and CertTypeNum.
                strCertTitle = "工程设计：";
                dsCertGet = dsCer.Tables["tbCorpCertInfo"].Select("CertTypeNum=300");
                foreach (System.Data.DataRow drGet in dsCertGet)
                {
                    System.Data.DataRow drApp = drGet;
                    strNewCertInfoTemp = "（" + drApp["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(drApp["CertTypeNum"].ToString(), drApp["CertNum"].ToString(), dsCer.Tables["tbCertListInfo"]);

                    if (drApp["CertEffectDate"] != System.DBNull.Value)
                        strNewCertInfoTemp = strNewCertInfoTemp + "（有效期至" + ((DateTime)drApp["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";

                    strCertTitle += strNewCertInfoTemp;
                }
                newCertInfo = newCertInfo + strCertTitle + "\r\n\r\n";

                strNewCertInfoTemp = "";
                strCertTitle = "建筑施工：";
                dsCertGet = dsCer.Tables["tbCorpCertInfo"].Select("CertTypeNum=800");
                foreach (System.Data.DataRow drGet in dsCertGet)
                {
                    System.Data.DataRow drApp = drGet;
                    strNewCertInfoTemp = "（" + drApp["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(drApp["CertTypeNum"].ToString(), drApp["CertNum"].ToString(), dsCer.Tables["tbCertListInfo"]);

                    if (drApp["CertEffectDate"] != System.DBNull.Value)
                        strNewCertInfoTemp = strNewCertInfoTemp + "（有效期至" + ((DateTime)drApp["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";

                    strCertTitle += strNewCertInfoTemp;
                }
                newCertInfo = newCertInfo + strCertTitle + "\r\n\r\n";

                strNewCertInfoTemp = "";
                strCertTitle = "工程监理：";
                dsCertGet = dsCer.Tables["tbCorpCertInfo"].Select("CertTypeNum=500");
                foreach (System.Data.DataRow drGet in dsCertGet)
                {
                    System.Data.DataRow drApp = drGet;
                    strNewCertInfoTemp = "（" + drApp["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(drApp["CertTypeNum"].ToString(), drApp["CertNum"].ToString(), dsCer.Tables["tbCertListInfo"]);

                    if (drApp["CertEffectDate"] != System.DBNull.Value)
                        strNewCertInfoTemp = strNewCertInfoTemp + "（有效期至" + ((DateTime)drApp["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";

                    strCertTitle += strNewCertInfoTemp;
                }
                newCertInfo = newCertInfo + strCertTitle + "\r\n\r\n";

                // Clears the parameters left from the last tbAptitude insert before the basic-info
                // copy binds its own.
                cmd.Parameters.Clear();
                //基本信息
                cmd.CommandText = strJibSql;
                // The basic-info row receives the new number, the category or parent name, the
                // certificate codes, the caller's old content, the CertMark text, a new barcode
                // and a new Row_GUID. Every other value comes from the single TBCORPBASICINFO row.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", strID, -1));
                // The kind number and the check memo are taken from the first TBAPTITUDEBASICINFO
                // row of ds. An empty table throws and rolls back.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDEKINDNUM", ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["APTITUDEKINDNUM"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADMINSUBJECTIONNAME", strCompName, -1));
                // ISTECHTYPE is always written as 0.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISTECHTYPE", 0, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CHECKMEMO", ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["CHECKMEMO"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeCertNum", strCert, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@OldAptitudeContent", strOldAptitudeContent, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertMark", newCertInfo, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strNewBarCode, -1));
                // "B" format gives a 38-character value wrapped in braces. It is needed again
                // below to repoint tbReportManage.
                string newrowGuid = Guid.NewGuid().ToString("B");
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", newrowGuid, -1));
                cmd.ExecuteNonQuery();

                //把原先的条形码替换掉
                if (isAtcuater)
                {
                    // Report rows that pointed at the previous Row_GUID are moved to the new one.
                    // Their detail rows are deleted, so the details are rebuilt under the new
                    // basic-info row. When the old Row_GUID is blank, nothing is touched.
                    if (strAptInfo.Trim() != "")
                    {
                        // Both GUIDs are written into the SQL text. The old one is the string read
                        // from the basic-info row before that row was deleted.
                        cmd.Parameters.Clear();
                        cmd.CommandText = string.Format("update tbReportManage set ID='{0}' where ID='{1}'", newrowGuid, strAptInfo);
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = string.Format("delete from tbReportDetail where ReportNum='{0}'", strAptInfo);
                        cmd.ExecuteNonQuery();
                    }
                }

                // Registered engineers are inserted in ds order, without the lookup or renumbering
                // the staff rows receive.
                foreach (object objTemp in ds.Tables["tbAptitudeRegPeople"].Rows)
                {
                    System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strWupSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", drTemp["SpecialityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegNum", drTemp["RegNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegLevel", drTemp["RegLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drTemp["UserName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", drTemp["Age"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", drTemp["RegEngineerTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", drTemp["RegSealNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsRetire", drTemp["IsRetire"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drTemp["IDCard"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", drTemp["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drTemp["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", drTemp["RegCertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", drTemp["RegSpecialtyNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", drTemp["CopyRegSpecialtyNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", drTemp["IDTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", drTemp["Sex"], -1));
                    // Dates use type code 2 and every other value uses -1, in this loop and in the
                    // ones below.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", drTemp["BirthDay"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", drTemp["LearnSpec"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", drTemp["FinishSchool"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GraduateDate", drTemp["GraduateDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", drTemp["EduLevelNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", drTemp["TechTitleNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", drTemp["WorkYear"], -1));
                    cmd.ExecuteNonQuery();
                }

                string strQua = "";
                // Staff are written in order of title level, then title code, then learned
                // speciality. SortNum is reassigned 1..n in that order, and the row view also
                // writes it back into ds.
                System.Data.DataView dv = new System.Data.DataView(ds.Tables["tbAptitudeTech"]);
                // For example, two staff with the same TechTitleLevel and TechTitleNum are ordered
                // by LearnSpec, and the first row of the view gets SortNum 1.
                dv.Sort = "TechTitleLevel asc,TechTitleNum asc,LearnSpec asc";
                int sortNum = 0;
                foreach (object objTemp in dv)
                {
                    System.Data.DataRowView drvTemp = (System.Data.DataRowView)objTemp;
                    sortNum++;
                    // Writing through the DataRowView changes the underlying ds row. SortNum and
                    // the registration columns are not sort keys, so these writes do not reorder
                    // the view during the loop.
                    drvTemp["SortNum"] = sortNum;
                    cmd.Parameters.Clear();

                    // A registration counts only if it has no availability date or that date is
                    // today or later, and only if its type is not '600'. When several match, the
                    // first row returned is used.
                    string strSel = "select RegSealNum,REGCERTNUM,REGENGINEERTYPENUM from tbRegThing " +
                        " where (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{0}') " +
                        " and REGENGINEERTYPENUM<>'600' and UserNum=@RegUserNum";

                    // sda already holds the adapter built for the certificate tables, so that
                    // adapter is reused here for each person.
                    if (sda == null)
                        sda = m_UserInfo.CreateDataAdapter(cmd);

                    if (titleCount != null)
                        titleCount.Dispose();
                    titleCount = null;

                    titleCount = new System.Data.DataTable();
                    // Only today's date is formatted into the text, while the person's number is
                    // bound as @RegUserNum.
                    sda.SelectCommand.CommandText = string.Format(strSel, DateTime.Now.ToString("yyyy-MM-dd"));
                    sda.SelectCommand.Parameters.Clear();
                    // TechNum is the value matched against tbRegThing.UserNum.
                    sda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegUserNum", drvTemp["TechNum"], -1));
                    m_UserInfo.DataAdapterFill(sda, titleCount);
                    // Both parameter collections are cleared after the fill, so neither carries
                    // @RegUserNum into the next statement.
                    sda.SelectCommand.Parameters.Clear();
                    cmd.Parameters.Clear();
                    // With no current registration, the three registration fields are set to empty
                    // strings rather than left as they were in ds.
                    if (titleCount.Rows.Count > 0)
                    {
                        // The registration's type number is stored in REGSPECIALTYNUM. DataRow
                        // column lookups by name ignore case when the name is unique, so these
                        // three columns are the ones read by the RegSpecialtyNum, RegCertNum and
                        // regSealNum parameters below.
                        drvTemp["REGSPECIALTYNUM"] = titleCount.Rows[0]["REGENGINEERTYPENUM"];
                        drvTemp["REGCERTNUM"] = titleCount.Rows[0]["REGCERTNUM"];
                        drvTemp["REGSEALNUM"] = titleCount.Rows[0]["REGSEALNUM"];
                    }
                    else
                    {
                        drvTemp["REGSPECIALTYNUM"] = "";
                        drvTemp["REGCERTNUM"] = "";
                        drvTemp["REGSEALNUM"] = "";
                    }

                    //职称代码
                    strQua = RedQualification(cmd, drvTemp["TechNum"].ToString());

                    // CommandText is set after RedQualification returns, because that call is
                    // handed the same command. The insert text and parameters are therefore
                    // assigned only once it is done.
                    cmd.CommandText = strTecSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DutyNum", drvTemp["DutyNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", drvTemp["TechTitleNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", drvTemp["TechNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drvTemp["UserName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", drvTemp["Sex"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", drvTemp["Age"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", drvTemp["SpecialityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", drvTemp["WorkYear"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", drvTemp["FinishSchool"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GraduateDate", drvTemp["GraduateDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drvTemp["IDCard"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", drvTemp["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", drvTemp["LearnSpec"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drvTemp["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechType", drvTemp["TechType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Degree", drvTemp["Degree"], -1));
                    // Qualification comes from RedQualification for this person, not from the ds
                    // row.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", strQua, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", drvTemp["RegCertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@regSealNum", drvTemp["regSealNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", drvTemp["RegSpecialtyNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDTypeNum", drvTemp["IDTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelNum", drvTemp["EduLevelNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", drvTemp["BirthDay"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsRetire", drvTemp["IsRetire"], -1));
                    cmd.ExecuteNonQuery();
                }
                // The view is disposed before dv is reused for the equipment table.
                dv.Dispose();
                dv = null;

                // Trade-composition rows are inserted in ds order with only AptitudeNum replaced.
                foreach (object objTemp in ds.Tables["tbTradeComp"].Rows)
                {
                    System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strTreCom;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", drTemp["TradeCompNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@parentNum", drTemp["parentNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HasUser", drTemp["HasUser"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NodeType", drTemp["NodeType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NodeName", drTemp["NodeName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", drTemp["UserCount"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Ktechtype", drTemp["Ktechtype"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.ExecuteNonQuery();
                }


                // Owner rows are inserted in ds order with their own SortNum, and only AptitudeNum
                // is replaced.
                foreach (object objTemp in ds.Tables["tbUserOwner"].Rows)
                {
                    System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                    cmd.Parameters.Clear();

                    cmd.CommandText = strUsrOwn;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", drTemp["TechNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@KTechType", drTemp["KTechType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", drTemp["TradeCompNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drTemp["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPName", drTemp["SPName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", drTemp["UserCount"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerSpecialityName", drTemp["OwnerSpecialityName"], -1));
                    cmd.ExecuteNonQuery();
                }

                //添加tbAptitudeProject
                foreach (object objTemp in ds.Tables["tbAptitudeProject"].Rows)
                {
                    System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                    // newFirYearCheckNum is still 0 when this loop starts, so projects get SortNum
                    // 1, 2, 3 in ds order. For example, three rows carrying SortNum 5, 2 and 9 are
                    // stored as 1, 2 and 3.
                    newFirYearCheckNum++;
                    cmd.Parameters.Clear();

                    cmd.CommandText = strProSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@projectNum", drTemp["projectNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@opName", drTemp["opName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", drTemp["ProlevelNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@comDate", drTemp["comDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", drTemp["OpSize"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", drTemp["Bdate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Edate", drTemp["Edate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", drTemp["MassResult"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", drTemp["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", drTemp["TradeBoundNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", drTemp["DWorkPhaseNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", drTemp["OpTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", newFirYearCheckNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUP", drTemp["IsBackUP"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceNum", drTemp["ProvinceNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", drTemp["BuildAddress"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", drTemp["ProjectType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", drTemp["CityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@KcSjCompany", drTemp["KcSjCompany"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@KcSjCompanyCertLevel", drTemp["KcSjCompanyCertLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuilderContactPerson", drTemp["BuilderContactPerson"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuilderMobilePhone", drTemp["BuilderMobilePhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuilderPhone", drTemp["BuilderPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ZJBSerialNumber", drTemp["ZJBSerialNumber"], -1));

                    cmd.ExecuteNonQuery();
                }

                //添加tbAptitudeEquip
                dv = new System.Data.DataView(ds.Tables["tbAptitudeEquip"]);
                dv.Sort = "EquipName asc";
                // Reset so equipment numbering starts again at 1. For example, rows named Pump and
                // Crane are stored as Crane 1 and Pump 2.
                newFirYearCheckNum = 0;
                foreach (object objTemp in dv)
                {
                    System.Data.DataRowView drvTemp = (System.Data.DataRowView)objTemp;
                    newFirYearCheckNum++;
                    cmd.Parameters.Clear();

                    cmd.CommandText = strEquSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", drvTemp["EquipNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", drvTemp["EquipName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Spec", drvTemp["Spec"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", drvTemp["EquipCount"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Perform", drvTemp["Perform"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", drvTemp["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", newFirYearCheckNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.ExecuteNonQuery();
                }
                dv.Dispose();
                dv = null;

                //添加tbAptitudeAward
                foreach (object objTemp in ds.Tables["tbAptitudeAward"].Rows)
                {
                    // The first award table is inserted in ds order with its own SortNum values.
                    System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strAwdSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardNum", drTemp["AwardNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@projectName", drTemp["projectName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsAward", drTemp["IsAward"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@priseTypeLevel", drTemp["priseTypeLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PriseDate", drTemp["PriseDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", drTemp["AwardDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", drTemp["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drTemp["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeName", drTemp["TradeName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechFruitTypeNum", drTemp["TechFruitTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.ExecuteNonQuery();
                }

                // A second awards table goes into the same tbAptitudeAward table with the same
                // statement. Its SortNum values are taken as given.
                foreach (object objTemp in ds.Tables["tbAptitudeAward2"].Rows)
                {
                    // These rows use exactly the same statement and bindings as the loop above.
                    System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strAwdSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardNum", drTemp["AwardNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@projectName", drTemp["projectName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsAward", drTemp["IsAward"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@priseTypeLevel", drTemp["priseTypeLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PriseDate", drTemp["PriseDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", drTemp["AwardDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", drTemp["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drTemp["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeName", drTemp["TradeName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechFruitTypeNum", drTemp["TechFruitTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.ExecuteNonQuery();
                }

                //添加tbAptitudeYearCheck
                foreach (object objTemp in ds.Tables["tbAptitudeYearCheck"].Rows)
                {
                    // Each year-check row keeps its checkNum and dates, and checkDate is passed
                    // with type code 2.
                    System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                    cmd.Parameters.Clear();

                    cmd.CommandText = strFirSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@checkNum", drTemp["checkNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@checkYear", drTemp["checkYear"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@checkDate", drTemp["checkDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CheckDepart", drTemp["CheckDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CheckResult", drTemp["CheckResult"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.ExecuteNonQuery();
                }

                //添加tbAptitudePeople
                cmd.Parameters.Clear();
                // Writes one summary row: the chief engineer's profile and the staff counts
                // gathered before the transaction began.
                cmd.CommandText = "insert into tbAptitudePeople(AptitudeNum,ChiefEngineer,Degree,Specialty,ProTitle,Qualification,JobSeniority,TECHPEOPLE,HTITLE,MTITLE,BTITLE,RegPeopleTotal,RegConstruct,RegSupervision,NotRegPeopleTotal) " +
                        "values(@APTITUDENUM,@ChiefEngineer,@Degree,@Specialty,@ProTitle,@Qualification,@JobSeniority,@TECHPEOPLE,@HTITLE,@MTITLE,@BTITLE,@RegPeopleTotal,@RegConstruct,@RegSupervision,@NotRegPeopleTotal)";
                // Bound as @APTITUDENUM, the spelling the INSERT text uses.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", strID, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ChiefEngineer", strUserNum, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Degree", strMinzhi, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Specialty", strXueli, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProTitle", strZhuanye, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", strFuze, -1));
                // jobSen is 0 when JobSeniority was null and -1 when no company row was read.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@JobSeniority", jobSen, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@TECHPEOPLE", techPeople, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@HTITLE", htitle, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@MTITLE", mtitle, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BTITLE", btitle, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPeopleTotal", regpeopletotal, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegConstruct", regconstruct, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSupervision", regsupervision, -1));
                // Only for kind "005" does NotRegPeopleTotal carry a value: the number of
                // tbAptitudeTech rows with TechType 12. Every other kind stores "0".
                if (ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["APTITUDEKINDNUM"].ToString() == "005")
                {
                    // For example, four staff rows with TechType 12 give NotRegPeopleTotal 4, and
                    // none gives "0". The filter runs on the caller's tbAptitudeTech rows, which
                    // by now carry the reassigned SortNum and registration values.
                    DataRow[] drTitle = ds.Tables["tbAptitudeTech"].Select("TechType=12");
                    if (drTitle != null && drTitle.Length > 0)
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@NotRegPeopleTotal", drTitle.Length, -1));
                    else
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@NotRegPeopleTotal", "0", -1));
                }
                else
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NotRegPeopleTotal", "0", -1));
                cmd.ExecuteNonQuery();

                //添加工作业绩
                foreach (object objTemp in ds.Tables["tbAptitudeWorkAch"].Rows)
                {
                    System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                    cmd.Parameters.Clear();

                    cmd.CommandText = strJacSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", drTemp["DeedNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drTemp["UserNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EDate", drTemp["EDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", drTemp["ProjectName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectSize", drTemp["ProjectSize"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkPhase", drTemp["WorkPhase"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegDate", drTemp["RegDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TakeonPart", drTemp["TakeonPart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishThing", drTemp["FinishThing"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardThing", drTemp["AwardThing"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", drTemp["SpecialtyName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", drTemp["OpNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", drTemp["DWorkPhaseNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", drTemp["LinkPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Authenticator", drTemp["Authenticator"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@corpname", drTemp["corpname"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@level", drTemp["level"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@username", drTemp["username"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@sortnum", drTemp["sortnum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsProOuter", drTemp["IsProOuter"], -1));
                    // These parameters use the CreateParamter overload without a type code, while
                    // every other parameter here passes one.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishCorpStateName", drTemp["FinishCorpStateName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", drTemp["TitleLevel"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectAddress", drTemp["ProjectAddress"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ZJBSerialNumber", drTemp["ZJBSerialNumber"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", drTemp["OpTypeNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", drTemp["TradeBoundNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cmd.ExecuteNonQuery();
                }

                //添加工作经历,来自于离线重申报：跨省，或者人员变动需要资质考核，这样离线系统需要这部分数据
                string userStrTt = "";
                // Collects the TechNum or RegNum values whose tbWorkHistory rows are copied. They
                // are later bound as numbered parameters rather than written into the SQL.
                System.Collections.Generic.List<string> userNumList = new System.Collections.Generic.List<string>();

                // Picks whose work history is copied. For kinds other than "005", that is owners
                // with KTechType 11, 13, 14 or 15. For "005", it is owners with 11 or 15 plus
                // every registered engineer's RegNum. A person listed twice just gets a repeated
                // value in the IN list.
                if (ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["APTITUDEKINDNUM"].ToString() != "005")
                {
                    //添加其他工作经历
                    foreach (object objTemp in ds.Tables["tbUserOwner"].Rows)
                    {
                        System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                        // KTechType is compared as text, so a value must be exactly "11", "13",
                        // "14" or "15" to qualify.
                        if (drTemp["KTechType"].ToString() == "11" || drTemp["KTechType"].ToString() == "13" || drTemp["KTechType"].ToString() == "14" || drTemp["KTechType"].ToString() == "15")
                        {
                            userNumList.Add(drTemp["TechNum"].ToString());
                        }
                    }
                }
                else
                {
                    //添加企业技术负责人
                    foreach (object objTemp in ds.Tables["tbUserOwner"].Rows)
                    {
                        System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                        if (drTemp["KTechType"].ToString() == "11" || drTemp["KTechType"].ToString() == "15")
                        {
                            userNumList.Add(drTemp["TechNum"].ToString());
                        }
                    }

                    foreach (object objTemp in ds.Tables["tbAptitudeRegPeople"].Rows)
                    {
                        System.Data.DataRow drTemp = (System.Data.DataRow)objTemp;
                        // For kind 005, the RegNum values of the registered engineers are added to
                        // the same list and matched against B.UserNum like the TechNum values.
                        userNumList.Add(drTemp["RegNum"].ToString());
                    }
                }

                // Builds one placeholder per user. For example, three users give
                // "(@UserNum0,@UserNum1,@UserNum2)", and the parameters added below use the same
                // indexes.
                for (int k = 0; k < userNumList.Count; k++)
                {
                    // Every placeholder is followed by a comma, and the last comma is removed
                    // below.
                    userStrTt += "@UserNum" + k + ",";
                }

                if (userStrTt != "")
                {
                    // Substring drops the trailing comma before the list is wrapped in
                    // parentheses.
                    userStrTt = "(" + userStrTt.Substring(0, userStrTt.Length - 1) + ")";
                    // The filter is on B.UserNum from the left join, so history rows with no
                    // matching tbUserInfo entry are never copied.
                    strJapSql = strJapSql + " where B.UserNum in " + userStrTt;
                }
                else
                {
                    // With no users, this condition is always false, so the INSERT…SELECT copies
                    // nothing instead of copying every history row.
                    strJapSql += " where 1>2";
                }

                cmd.Parameters.Clear();
                cmd.CommandText = strJapSql;
                // @AptitudeNum fills the first column of every copied history row.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                for (int k = 0; k < userNumList.Count; k++)
                {
                    // Parameter names and list entries stay aligned because both loops use the
                    // same index k.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum" + k, userNumList[k], -1));
                }
                // One statement copies all the history rows of the listed people.
                cmd.ExecuteNonQuery();

                // 添加： 添加资质对应的境外投资数据

                cmd.Parameters.Clear();
                // Copies only the foreign-investment rows whose ForeignNational and HostPromotors
                // are both non-null and non-empty.
                cmd.CommandText = strFroSql;
                // The only parameter is the application number, and the filter on the source rows
                // is fixed in the SQL text.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                cmd.ExecuteNonQuery();


                //处理附件相关的
                cmd.Parameters.Clear();
                // The registration scratch table from the staff loop is disposed before the
                // attachment table takes its place.
                if (titleCount != null) titleCount.Dispose();
                titleCount = null;
                // tbAttachFile is read into a fresh table through the transaction-bound adapter
                // and passed to OperateAttachFile.
                titleCount = new System.Data.DataTable();
                sda.SelectCommand.CommandText = "select * from tbAttachFile";
                // The whole tbAttachFile table is read, with no filter by application number.
                m_UserInfo.DataAdapterFill(sda, titleCount);

                string strAptitudeTypeName = "";
                string strCertLevelName = "";
                string strAptitudeType = "";


                // The type name for the attachments comes only from the first tbAptitude row.
                // Trade 951/900, 953 and 931–933 have fixed names. Any other trade is split on
                // whether TradeBoundNum is blank. An empty tbAptitude table throws here and rolls
                // back.
                if (ds.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "951" ||
                    ds.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "900")
                    strAptitudeTypeName = "综合资质";
                else if (ds.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "953")
                    strAptitudeTypeName = "劳务资质";
                else if (ds.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "931" ||
                   ds.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "932" ||
                   ds.Tables["tbAptitude"].Rows[0]["Trade"].ToString() == "933")
                    strAptitudeTypeName = "事务所资质";
                else
                {
                    // TradeBoundNum is trimmed first, so a value made only of spaces counts as
                    // blank.
                    if (ds.Tables["tbAptitude"].Rows[0]["TradeBoundNum"].ToString().Trim() == "")
                        strAptitudeTypeName = "行业资质";
                    else
                        strAptitudeTypeName = "专业资质";
                }

                // TitleLevelName and ATypeName must exist as columns of ds.tbAptitude, because
                // they are read here from its first row, although the tbAptitude insert above does
                // not write them.
                strCertLevelName = ds.Tables["tbAptitude"].Rows[0]["TitleLevelName"].ToString();
                // Translates the level and application-type names into the wording used for
                // attachments. Names not listed pass through unchanged.
                if (strCertLevelName == "无级别") strCertLevelName = "不分级";

                // Only the first tbAptitude row decides the application-type name passed to
                // OperateAttachFile.
                strAptitudeType = ds.Tables["tbAptitude"].Rows[0]["ATypeName"].ToString();
                if (strAptitudeType == "延续") strAptitudeType = "资质延续";
                else if (strAptitudeType == "升级") strAptitudeType = "资质升级";
                else if (strAptitudeType == "吸收合并" || strAptitudeType == "整体改制") strAptitudeType = "吸收合并、整体改制资质变更";
                else if (strAptitudeType == "跨省变更") strAptitudeType = "跨省重新核定";
                else if (strAptitudeType == "重新核定" || strAptitudeType == "核定") strAptitudeType = "企业分立、重组重新核定";
                else if (strAptitudeType == "新申请") strAptitudeType = "首次申请";
                else if (strAptitudeType == "增项") strAptitudeType = "增加其他专业资质";


                // OperateAttachFile may set strErrMsg, but the transaction is still committed
                // after it returns, since only an exception leads to rollback.
                OperateAttachFile(cmd, ds, titleCount, strID,
                    ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["APTITUDEKINDNUM"].ToString(),
                    strAptitudeTypeName, strCertLevelName, strAptitudeType, out strErrMsg);

                // Commit is the last step, so an exception anywhere above leaves the database as
                // it was.
                tran.Commit();
                // On success strID holds the number everything was saved under. strErrMsg holds
                // whatever OperateAttachFile left in it.
                return true;
            }
            catch (Exception e)
            {

                // tran is null when the failure came before BeginTransaction, as in the read-only
                // count phase. In that case there is nothing to roll back.
                if (tran != null)
                    tran.Rollback();
                // The exception message replaces any earlier value of strErrMsg, including one set
                // by OperateAttachFile.
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // The reader is normally closed already. This covers an exception thrown while it
                // was still open.
                if (rd != null)
                {
                    rd.Close();
                    rd.Dispose();
                }
                // The transaction is disposed whether it was committed or rolled back.
                if (tran != null)
                    tran.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                if (titleCount != null)
                    titleCount.Dispose();
                titleCount = null;

                cmd = null;
                tran = null;
                rd = null;

                // The adapter is closed before the connection, so resources are released in the
                // reverse order of how they were opened.
                m_UserInfo.CloseDbDataAdapter(sda);
                // Closes the connection opened by InitConnection on every path that entered the
                // try block.
                m_UserInfo.CloseConnection();
            }
        }

    }
}
