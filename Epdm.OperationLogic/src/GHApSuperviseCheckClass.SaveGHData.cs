/*
 * Writes one submission from a DataSet into ten GH_ tables, in this order: the upload record,
 * basic info, branches, staff, staffing statistics, equipment, awards, specifications, operating
 * results and projects. For each DataRow, a MAX query on the target table yields the next key, the
 * key is stored back into the row, and parameters are built with m_UserInfo.CreateParamter from
 * the row's columns. The insert then runs on the same reused command. The connection, transaction
 * and cleanup all go through m_UserInfo. The caller's strID receives a new upload ID only when it
 * arrives as "" or "-1", and it is put back on failure.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;





namespace Epdm.OperationLogic
{
    public partial class GHApSuperviseCheckClass
    {

        /// <summary>
        /// Saves one submission in a single transaction: the upload record first, then each row of
        /// the DataSet tables in a fixed order. It returns true only after the commit. On failure
        /// it returns false, rolls everything back and puts the exception message in strErrMsg. The
        /// DataSet must contain every table named below, even if some are empty. A missing table
        /// makes ds.Tables[name] return null and the loop throw, which aborts the whole save. An
        /// empty table simply inserts nothing for that section.
        /// </summary>
        public bool SaveGHApSuperviseCheckData(ref string strID,string strUpFileName, DataSet ds, out string strErrMsg)
        {
            // strErrMsg is cleared first, so callers can tell a successful call by an empty
            // message as well as by the return value.
            strErrMsg = "";
            // Keeps the caller's value from entry, so the catch block can hand it back unchanged
            // after a rollback, even if a new upload ID was already assigned to strID.
            string strOldID = strID;
            // Stays null until BeginTransaction returns. The catch and finally blocks test it
            // before use.
            BelralinTransaction trans = null;
            BelralinCommand cmd = null;
            BelralinDataReader rd = null;
            BelralinDataAdapter dbAdapter = null;
            // Receives each ExecuteScalar result in turn. It is overwritten by every MAX query and
            // read only in the test that follows it.
            object obj = null;
            DataTable dt = null;
            // strId holds only the newly generated upload ID. strID (the ref parameter) is what
            // the caller sees, and it is overwritten only when a new upload row is created.
            string strId = "";
            //插入GH_TBUPFILE基础数据
            string strSql = @"INSERT INTO dbo.GH_TBUPFILE
        ( ID, UPFILENAME, CREATEDATE, USERNUM
        )VALUES
        (@ID,@UPFILENAME,@CREATEDATE,@USERNUM)";

            // Column list and VALUES list must stay in the same order and count. Each @name here
            // must match a parameter added in the basic-info loop, or the insert fails at
            // execution and the whole save rolls back.
            string strInsCorpbasicInfo = @"INSERT INTO dbo.GH_TBAPTITUDEBASICINFO
        ( BASICID, APTITUDENUM, CORPNAME,
          CORPCODE, LICENSENUM, LEGALMAN,
          [ADDRESS], POSTALCODE, LINKPHONE,
          FAXNO, EMAIL, OWNERDEPART,
          ECONTYPEID, OFFICESPACE, REGPRIN,
          STAFFTOTAL, TECHNICALSTAFF,
          OWNERCITY, QUALIFICATIONLEVEL,
          STATENUM, PLANNUMBER,
          FOREIGNNATIONALITYNUMBER,
          TOTALINCOME, PROJECTINCOME,
          PLANVALUE, REGIONIDEADATE,
          REGIONIDEA, REGIONEXAMINMAN,
          PROIDEADATE, PROIDEA, PROEXAMINMAN,
          DEPTIDEADATE, DEPTIDEA,
          DEPTEXAMINMAN, NEWSKILL,
          DECLARESTATENUM, REGIONDATE, PRODATE,
          DEPTDATE, CORPID, ORIGINALCORPNAME,
          ORIGINALLEGALMAN, ORIGINALPOSTALCODE,
          ORIGINALOFFICEPHONE, ORIGINALFAXNO,
          ORIGINALEMAIL, ORIGINALOWNERDEPART,
          ORIGINALUNITNATURE,
          ORIGINALOFFICESPACE, ORIGINALREGPRIN,
          ORIGINALQUALIFICATIONLEVEL,
          ORIGINALSTAFFTOTAL,
          ORIGINALTECHNICALSTAFF,
          ORIGINALADDRESS, TO_ROW_GUID,
          CORPDECLAREDATE, CITYNUM, REPORTDATE,
          SENDDEST, BARCODE, TITLELEVEL,
          ORIGINALTITLELEVEL, SKILLSTAFFNUMBER,
          ORIGINALSKILLSTAFFNUMBER,
          REGISTERPLANNERNUMBER,
          ORIGINALREGISTERPLANNERNUMBER,
          DISTRICTID, PLANTOTALNUMBER,
          ORIGINALPLANTOTALNUMBER, ISCOMPLETE,
          REGIONACCEPTIDEAID, REGIONACCEPTDATE,
          REGIONACCEPTIDEA, PROACCEPTIDEAID,
          PROACCEPTDATE, PROACCEPTIDEA,
          DEPTACCEPTIDEAID, DEPTACCEPTDATE,
          DEPTACCEPTIDEA, REGIONPAPERGETDATE,
          PROPAPERGETDATE, DEPTPAPERGETDATE,
          REGIONPAPERMARK, PROPAPERMARK,
          DEPTPAPERMARK, ISBACK
        )
                    VALUES  ( @BASICID,@APTITUDENUM,@CORPNAME,@CORPCODE,@LICENSENUM,@LEGALMAN,@ADDRESS,@POSTALCODE,@LINKPHONE,@FAXNO,@EMAIL,@OWNERDEPART,@ECONTYPEID,@OFFICESPACE,@REGPRIN,@STAFFTOTAL,@TECHNICALSTAFF,@OWNERCITY,@QUALIFICATIONLEVEL,@STATENUM,@PLANNUMBER,@FOREIGNNATIONALITYNUMBER,@TOTALINCOME,@PROJECTINCOME,@PLANVALUE,@REGIONIDEADATE,@REGIONIDEA,@REGIONEXAMINMAN,@PROIDEADATE,@PROIDEA,@PROEXAMINMAN,@DEPTIDEADATE,@DEPTIDEA,@DEPTEXAMINMAN,@NEWSKILL,@DECLARESTATENUM,@REGIONDATE,@PRODATE,@DEPTDATE,@CORPID,@ORIGINALCORPNAME,@ORIGINALLEGALMAN,@ORIGINALPOSTALCODE,@ORIGINALOFFICEPHONE,@ORIGINALFAXNO,@ORIGINALEMAIL,@ORIGINALOWNERDEPART,@ORIGINALUNITNATURE,@ORIGINALOFFICESPACE,@ORIGINALREGPRIN,@ORIGINALQUALIFICATIONLEVEL,@ORIGINALSTAFFTOTAL,@ORIGINALTECHNICALSTAFF,@ORIGINALADDRESS,@TO_ROW_GUID,@CORPDECLAREDATE,@CITYNUM,@REPORTDATE,@SENDDEST,@BARCODE,@TITLELEVEL,@ORIGINALTITLELEVEL,@SKILLSTAFFNUMBER,@ORIGINALSKILLSTAFFNUMBER,@REGISTERPLANNERNUMBER,@ORIGINALREGISTERPLANNERNUMBER,@DISTRICTID,@PLANTOTALNUMBER,@ORIGINALPLANTOTALNUMBER,@ISCOMPLETE,@REGIONACCEPTIDEAID,@REGIONACCEPTDATE,@REGIONACCEPTIDEA,@PROACCEPTIDEAID,@PROACCEPTDATE,@PROACCEPTIDEA,@DEPTACCEPTIDEAID,@DEPTACCEPTDATE,@DEPTACCEPTIDEA,@REGIONPAPERGETDATE,@PROPAPERGETDATE,@DEPTPAPERGETDATE,@REGIONPAPERMARK,@PROPAPERMARK,@DEPTPAPERMARK,@ISBACK
                    )";

            // Branch insert. ID is filled from the MAX+1 value computed in the loop, not by the
            // database.
            string strInsBranch = @"INSERT INTO dbo.GH_TBAPTITUDEBRANCH
        ( ID, APTITUDENUM, UNDERCORPNAME, CORPID,
          UNDERCORPCODE, UNDERCORPADDRESS,
          FIXEDNUM, PLURALISMNUM, FANPINNUM,
          INDEPENDENTLEGAL, BUSINESSSCOPE,
          PERSONINCHARGE, OFFICEPHONE, FAXNO,
          EMAIL, UNDERCORPPOSTALCODE, TO_ROW_GUID,
          UNDERINFOID, ISBACK
        )
VALUES  (
@ID,
@APTITUDENUM,
@UNDERCORPNAME,
@CORPID,
@UNDERCORPCODE,
@UNDERCORPADDRESS,
@FIXEDNUM,
@PLURALISMNUM,
@FANPINNUM,
@INDEPENDENTLEGAL,
@BUSINESSSCOPE,
@PERSONINCHARGE,
@OFFICEPHONE,
@FAXNO,
@EMAIL,
@UNDERCORPPOSTALCODE,
@TO_ROW_GUID,
@UNDERINFOID,
@ISBACK)";
            // This column list has no ID column. The value the user loop computes into
            // drUser["ID"] is kept only in the DataRow and is not sent by this statement.
            string strInsUser = @"INSERT INTO dbo.GH_TBAPTITUDEUSER
        ( APTITUDENUM, USERNAME, SEX, CARDTYPE,
          IDCARD, BIRTHDAY, NATIONALITY, NATIONNUM,
          WORKTHINGNUM, TECHTITLENUM, EDULEVELNUM,
          LEARNSPECIALITY, SPECIALITYNAME,
          FIRSTWORKYEAR, FINISHSCHOOL, USERTYPE,
          CORPID, TO_ROW_GUID, REGTYPE, REGCERTNUM,
          GETCERTDATE, REGSEALNUM, EFFECTDATE,
          USERINFOID, CCRESULT, ISREGTH,
          MEDICARENUM, INDUCTIONDATE, ISBACK, MARK
        )
VALUES  ( 
@APTITUDENUM,
@USERNAME,
@SEX,
@CARDTYPE,
@IDCARD,
@BIRTHDAY,
@NATIONALITY,
@NATIONNUM,
@WORKTHINGNUM,
@TECHTITLENUM,
@EDULEVELNUM,
@LEARNSPECIALITY,
@SPECIALITYNAME,
@FIRSTWORKYEAR,
@FINISHSCHOOL,
@USERTYPE,
@CORPID,
@TO_ROW_GUID,
@REGTYPE,
@REGCERTNUM,
@GETCERTDATE,
@REGSEALNUM,
@EFFECTDATE,
@USERINFOID,
@CCRESULT,
@ISREGTH,
@MEDICARENUM,
@INDUCTIONDATE,
@ISBACK,
@MARK
)";

            // Staffing-statistics insert. Each category has a SUM column followed by per-level
            // columns and a DECLARESUM column further down. Adding a category means touching the
            // column list, the VALUES list and the parameter loop in step.
            string GH_prople = @"INSERT INTO dbo.GH_TBAPTITUDEPEOPLE
        ( ID, PLANSUM, ADVANCEDPLAN,
          INTERMEDIATEPLAN, PRIMARYPLAN,
          GRADUATEPLAN, UNIVERSITYPLAN,
          COLLEGEPLAN, SECONDARYPLAN,
          PARTTIMEPLAN, FANPINPLAN, REMARKPLAN,
          BUILDSUM, ADVANCEDBUILD,
          INTERMEDIATEBUILD, PRIMARYBUILD,
          GRADUATEBUILD, UNIVERSITYBUILD,
          COLLEGEBUILD, SECONDARYBUILD,
          PARTTIMEBUILD, FANPINBUILD, REMARKBUILD,
          EPSUM, ADVANCEDEP, INTERMEDIATEEP,
          PRIMARYEP, GRADUATEEP, UNIVERSITYEP,
          COLLEGEEP, SECONDARYEP, PARTTIMEEP,
          FANPINEP, REMARKEP, ROADSUM,
          ADVANCEDROAD, INTERMEDIATEROAD,
          PRIMARYROAD, GRADUATEROAD,
          UNIVERSITYROAD, COLLEGEROAD,
          SECONDARYROAD, PARTTIMEROAD, FANPINROAD,
          REMARKROAD, GARDENSUM, ADVANCEDGARDEN,
          INTERMEDIATEGARDEN, PRIMARYGARDEN,
          GRADUATEGARDEN, UNIVERSITYGARDEN,
          COLLEGEGARDEN, SECONDARYGARDEN,
          PARTTIMEGARDEN, FANPINGARDEN,
          REMARKGARDEN, DRAINSUM, ADVANCEDDRAIN,
          INTERMEDIATEDRAIN, PRIMARYDRAIN,
          GRADUATEDRAIN, UNIVERSITYDRAIN,
          COLLEGEDRAIN, SECONDARYDRAIN,
          PARTTIMEDRAIN, FANPINDRAIN, REMARKDRAIN,
          ELECTRICITYSUM, ADVANCEDELECTRICITY,
          INTERMEDIATEELECTRICITY,
          PRIMARYELECTRICITY, GRADUATEELECTRICITY,
          UNIVERSITYELECTRICITY,
          COLLEGEELECTRICITY,
          SECONDARYELECTRICITY,
          PARTTIMEELECTRICITY, FANPINELECTRICITY,
          REMARKELECTRICITY, GASSUM, ADVANCEDGAS,
          INTERMEDIATEGAS, PRIMARYGAS,
          GRADUATEGAS, UNIVERSITYGAS, COLLEGEGAS,
          SECONDARYGAS, PARTTIMEGAS, FANPINGAS,
          REMARKGAS, AREASUM, ADVANCEDAREA,
          INTERMEDIATEAREA, PRIMARYAREA,
          GRADUATEAREA, UNIVERSITYAREA,
          COLLEGEAREA, SECONDARYAREA,
          PARTTIMEAREA, FANPINAREA, REMARKAREA,
          OTHERSUM, ADVANCEDOTHER,
          INTERMEDIATEOTHER, PRIMARYOTHER,
          GRADUATEOTHER, UNIVERSITYOTHER,
          COLLEGEOTHER, SECONDARYOTHER,
          PARTTIMEOTHER, FANPINOTHER, REMARKOTHER,
          TOTAL, INTERMEDIATETOTAL, PRIMARYTOTAL,
          GRADUATETOTAL, UNIVERSITYTOTAL,
          SECONDARYTOTAL, PARTTIMETOTAL,
          FANPINTOTAL, REMARKTOTAL, CORPID,
          APTITUDENUM, TO_ROW_GUID, ADVANCEDTOTAL,
          COLLEGETOTAL, PLANDECLARESUM,
          BUILDDECLARESUM, EPDECLARESUM,
          ROADDECLARESUM, GARDENDECLARESUM,
          DRAINDECLARESUM, ELECTRICITYDECLARESUM,
          GASDECLARESUM, AREADECLARESUM,
          OTHERDECLARESUM, TOTALDECLARESUM,
          ISBACK
        )
VALUES  (
@ID,
@PLANSUM,
@ADVANCEDPLAN,
@INTERMEDIATEPLAN,
@PRIMARYPLAN,
@GRADUATEPLAN,
@UNIVERSITYPLAN,
@COLLEGEPLAN,
@SECONDARYPLAN,
@PARTTIMEPLAN,
@FANPINPLAN,
@REMARKPLAN,
@BUILDSUM,
@ADVANCEDBUILD,
@INTERMEDIATEBUILD,
@PRIMARYBUILD,
@GRADUATEBUILD,
@UNIVERSITYBUILD,
@COLLEGEBUILD,
@SECONDARYBUILD,
@PARTTIMEBUILD,
@FANPINBUILD,
@REMARKBUILD,
@EPSUM,
@ADVANCEDEP,
@INTERMEDIATEEP,
@PRIMARYEP,
@GRADUATEEP,
@UNIVERSITYEP,
@COLLEGEEP,
@SECONDARYEP,
@PARTTIMEEP,
@FANPINEP,
@REMARKEP,
@ROADSUM,
@ADVANCEDROAD,
@INTERMEDIATEROAD,
@PRIMARYROAD,
@GRADUATEROAD,
@UNIVERSITYROAD,
@COLLEGEROAD,
@SECONDARYROAD,
@PARTTIMEROAD,
@FANPINROAD,
@REMARKROAD,
@GARDENSUM,
@ADVANCEDGARDEN,
@INTERMEDIATEGARDEN,
@PRIMARYGARDEN,
@GRADUATEGARDEN,
@UNIVERSITYGARDEN,
@COLLEGEGARDEN,
@SECONDARYGARDEN,
@PARTTIMEGARDEN,
@FANPINGARDEN,
@REMARKGARDEN,
@DRAINSUM,
@ADVANCEDDRAIN,
@INTERMEDIATEDRAIN,
@PRIMARYDRAIN,
@GRADUATEDRAIN,
@UNIVERSITYDRAIN,
@COLLEGEDRAIN,
@SECONDARYDRAIN,
@PARTTIMEDRAIN,
@FANPINDRAIN,
@REMARKDRAIN,
@ELECTRICITYSUM,
@ADVANCEDELECTRICITY,
@INTERMEDIATEELECTRICITY,
@PRIMARYELECTRICITY,
@GRADUATEELECTRICITY,
@UNIVERSITYELECTRICITY,
@COLLEGEELECTRICITY,
@SECONDARYELECTRICITY,
@PARTTIMEELECTRICITY,
@FANPINELECTRICITY,
@REMARKELECTRICITY,
@GASSUM,
@ADVANCEDGAS,
@INTERMEDIATEGAS,
@PRIMARYGAS,
@GRADUATEGAS,
@UNIVERSITYGAS,
@COLLEGEGAS,
@SECONDARYGAS,
@PARTTIMEGAS,
@FANPINGAS,
@REMARKGAS,
@AREASUM,
@ADVANCEDAREA,
@INTERMEDIATEAREA,
@PRIMARYAREA,
@GRADUATEAREA,
@UNIVERSITYAREA,
@COLLEGEAREA,
@SECONDARYAREA,
@PARTTIMEAREA,
@FANPINAREA,
@REMARKAREA,
@OTHERSUM,
@ADVANCEDOTHER,
@INTERMEDIATEOTHER,
@PRIMARYOTHER,
@GRADUATEOTHER,
@UNIVERSITYOTHER,
@COLLEGEOTHER,
@SECONDARYOTHER,
@PARTTIMEOTHER,
@FANPINOTHER,
@REMARKOTHER,
@TOTAL,
@INTERMEDIATETOTAL,
@PRIMARYTOTAL,
@GRADUATETOTAL,
@UNIVERSITYTOTAL,
@SECONDARYTOTAL,
@PARTTIMETOTAL,
@FANPINTOTAL,
@REMARKTOTAL,
@CORPID,
@APTITUDENUM,
@TO_ROW_GUID,
@ADVANCEDTOTAL,
@COLLEGETOTAL,
@PLANDECLARESUM,
@BUILDDECLARESUM,
@EPDECLARESUM,
@ROADDECLARESUM,
@GARDENDECLARESUM,
@DRAINDECLARESUM,
@ELECTRICITYDECLARESUM,
@GASDECLARESUM,
@AREADECLARESUM,
@OTHERDECLARESUM,
@TOTALDECLARESUM,
@ISBACK
)";

            // Equipment insert. AWARDNUM is a column of this table, even though awards have their
            // own table below.
            string GH_equip = @"INSERT INTO dbo.GH_TBAPTITUDEEQUIP
        ( ID, APTITUDENUM, AWARDNUM, EQUIPNAME,
          SPEC, EQUIPCOUNT, PERFORM, MEMO, CORPID,
          TO_ROW_GUID, EQUIPINFOID, MONEY, ISBACK
        )
VALUES  (
@ID,
@APTITUDENUM,
@AWARDNUM,
@EQUIPNAME,
@SPEC,
@EQUIPCOUNT,
@PERFORM,
@MEMO,
@CORPID,
@TO_ROW_GUID,
@EQUIPINFOID,
@MONEY,
@ISBACK
)";

            // Award insert. PRISEDATE is a date column, so its parameter is created with the same
            // third argument as the other dates.
            string GH_award = @"INSERT INTO  dbo.GH_TBAPTITUDEAWARD
        ( ID, APTITUDENUM, PROJECTNAME, PRISEDATE,
          AWARDDEPART, PRISETYPELEVEL, MEMO,
          CORPID, TO_ROW_GUID, FILENUM,
          PRISEINFOID, ISBACK
        )
VALUES  ( 
@ID,
@APTITUDENUM,
@PROJECTNAME,
@PRISEDATE,
@AWARDDEPART,
@PRISETYPELEVEL,
@MEMO,
@CORPID,
@TO_ROW_GUID,
@FILENUM,
@PRISEINFOID,
@ISBACK
)";

            // Specification insert. SPECDATE and ENDDATE are the two date columns here.
            string Gh_specification = @"INSERT INTO dbo.GH_TBAPTITUDESPECIFICATION
        ( ID, APTITUDENUM, OPNAME,
          AWARDDEPART, FILENUM, EFFECT,
          SPECDATE, REMARK, CORPID,
          TO_ROW_GUID, SPECINFOID, ENDDATE,
          ISBACK
        )
VALUES  (
@ID,
@APTITUDENUM,
@OPNAME,
@AWARDDEPART,
@FILENUM,
@EFFECT,
@SPECDATE,
@REMARK,
@CORPID,
@TO_ROW_GUID,
@SPECINFOID,
@ENDDATE,
@ISBACK
)";

            // Operating-results insert. Values come in three groups suffixed ONE, TWO and THREE,
            // plus SUM columns. TOWNSHIPSUN is the actual column and parameter name, so it must be
            // spelled that way in both places.
            string GH_TBAPTITUDEPROOPERATE = @"INSERT INTO dbo.GH_TBAPTITUDEPROOPERATE
        (ID, TOWNONE, CITYONE, VILLAGEONE,
          TOWNSHIPONE, HAMLETONE,
          PARTITIONONE, DETAILEDONE,
          SPECIALTYONE, PLANTOTALONE,
          BUILDTOTALONE, POLITICSONE,
          OTHERTOTALONE, YEARTOTALONE,
          PLANTASKONE, OTHERTASKONE,
          PEOPLEVALUEONE, TOWNTWO, CITYTWO,
          VILLAGETWO, TOWNSHIPTWO, HAMLETTWO,
          PARTITIONTWO, DETAILEDTWO,
          SPECIALTYTWO, PLANTOTALTWO,
          BUILDTOTALTWO, POLITICSTWO,
          OTHERTOTALTWO, YEARTOTALTWO,
          PLANTASKTWO, OTHERTASKTWO,
          PEOPLEVALUETWO, TOWNTHREE,
          CITYTHREE, VILLAGETHREE,
          TOWNSHIPTHREE, HAMLETTHREE,
          PARTITIONTHREE, DETAILEDTHREE,
          SPECIALTYTHREE, PLANTOTALTHREE,
          BUILDTOTALTHREE, POLITICSTHREE,
          OTHERTOTALTHREE, YEARTOTALTHREE,
          PLANTASKTHREE, OTHERTASKTHREE,
          PEOPLEVALUETHREE, CORPID,
          APTITUDENUM, TOWNSUM, CITYSUM,
          VILLAGESUM, TOWNSHIPSUN, HAMLETSUM,
          PARTITIONSUM, DETAILEDSUM,
          SPECIALTYSUM, NEARONE, NEARTWO,
          NEARTHREE, TO_ROW_GUID, OTHERONE,
          OTHERTWO, OTHERTHREE, OTHERSUM,
          PLANCOUNTONE, CORPTOTALONE,
          CORPTOTALTWO, CORPTOTALTHREE,
          PLANCOUNTTWO, PLANCOUNTTHREE,
          ISBACK
        )
VALUES  (
@ID,
@TOWNONE,
@CITYONE,
@VILLAGEONE,
@TOWNSHIPONE,
@HAMLETONE,
@PARTITIONONE,
@DETAILEDONE,
@SPECIALTYONE,
@PLANTOTALONE,
@BUILDTOTALONE,
@POLITICSONE,
@OTHERTOTALONE,
@YEARTOTALONE,
@PLANTASKONE,
@OTHERTASKONE,
@PEOPLEVALUEONE,
@TOWNTWO,
@CITYTWO,
@VILLAGETWO,
@TOWNSHIPTWO,
@HAMLETTWO,
@PARTITIONTWO,
@DETAILEDTWO,
@SPECIALTYTWO,
@PLANTOTALTWO,
@BUILDTOTALTWO,
@POLITICSTWO,
@OTHERTOTALTWO,
@YEARTOTALTWO,
@PLANTASKTWO,
@OTHERTASKTWO,
@PEOPLEVALUETWO,
@TOWNTHREE,
@CITYTHREE,
@VILLAGETHREE,
@TOWNSHIPTHREE,
@HAMLETTHREE,
@PARTITIONTHREE,
@DETAILEDTHREE,
@SPECIALTYTHREE,
@PLANTOTALTHREE,
@BUILDTOTALTHREE,
@POLITICSTHREE,
@OTHERTOTALTHREE,
@YEARTOTALTHREE,
@PLANTASKTHREE,
@OTHERTASKTHREE,
@PEOPLEVALUETHREE,
@CORPID,
@APTITUDENUM,
@TOWNSUM,
@CITYSUM,
@VILLAGESUM,
@TOWNSHIPSUN,
@HAMLETSUM,
@PARTITIONSUM,
@DETAILEDSUM,
@SPECIALTYSUM,
@NEARONE,
@NEARTWO,
@NEARTHREE,
@TO_ROW_GUID,
@OTHERONE,
@OTHERTWO,
@OTHERTHREE,
@OTHERSUM,
@PLANCOUNTONE,
@CORPTOTALONE,
@CORPTOTALTWO,
@CORPTOTALTHREE,
@PLANCOUNTTWO,
@PLANCOUNTTHREE,
@ISBACK
)";

            // GH_people holds the insert for GH_TBAPTITUDEPROJECT, not a people table. It is used
            // by the last loop.
            string GH_people = @"INSERT INTO dbo.GH_TBAPTITUDEPROJECT
        ( ID, APTITUDENUM, OPNAME, BUILDAREA,
          COMDATE, COMPANYID, OUTLAY,
          APPROVALSITUATION, OPADDRESS,
          INSIDEOROUTSIDE, CONSTRUCTIONTYPE,
          CORPID, COMENDDATE, REMARKS,
          TO_ROW_GUID, COMPANYNAME, TYPEONEID,
          OPTYPETWOID, ISTASK, OPINFOID,
          STATENUM, CITYNUM, DISTRICTID, FILENUM,
          ISBACK
        )
VALUES  (
@ID,
@APTITUDENUM,
@OPNAME,
@BUILDAREA,
@COMDATE,
@COMPANYID,
@OUTLAY,
@APPROVALSITUATION,
@OPADDRESS,
@INSIDEOROUTSIDE,
@CONSTRUCTIONTYPE,
@CORPID,
@COMENDDATE,
@REMARKS,
@TO_ROW_GUID,
@COMPANYNAME,
@TYPEONEID,
@OPTYPETWOID,
@ISTASK,
@OPINFOID,
@STATENUM,
@CITYNUM,
@DISTRICTID,
@FILENUM,
@ISBACK
)";
            // The connection must open before any command or transaction is created. On failure
            // the method returns with the message InitConnection produced. Nothing is written and
            // the finally block is not reached, because the try has not started.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {

                return false;
            }
            // Every database step after the connection opens is inside this try. Any exception,
            // including a missing DataSet table or column, therefore reaches the rollback in
            // catch.
            try
            {

                // One command object is reused for every statement. Each step therefore resets
                // CommandText and clears Parameters before use.
                cmd = m_UserInfo.CreateCommand();
                // Everything after this point runs inside one transaction, so a failure in any
                // later table also undoes the upload row and earlier tables.
                trans = m_UserInfo.BeginTransaction();
                // The command must be enlisted before the first MAX query. On the same connection
                // it then reads rows this transaction already inserted. A second row in a loop
                // therefore gets the next number instead of repeating the first row's ID.
                cmd.Transaction = trans;
                // An empty string or "-1" means the caller has no upload record yet, so one is
                // created. Any other value is kept as the caller passed it, and no upload row is
                // written.
                if (strID == "" || strID == "-1")
                {
                    #region insert upfile

                    // Next ID is MAX(id)+1 over the whole table. For example, a maximum of 41
                    // gives 42.
                    cmd.CommandText = "SELECT MAX(id) FROM dbo.GH_TBUPFILE";
                    // MAX always yields exactly one row, so ExecuteScalar returns either the
                    // maximum or DBNull for an empty table. The null test covers a provider
                    // returning no row at all.
                    obj = cmd.ExecuteScalar();
                    // An empty table yields DBNull, and a maximum of 0 or less also falls back to
                    // 1. A non-integer result makes int.Parse throw, which rolls the save back.
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        strId = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strId = "1";
                    // The insert reuses the command that just ran the SELECT, so the text is
                    // replaced before any parameter is bound.
                    cmd.CommandText = strSql;
                    // Clearing here keeps the SELECT's reuse of the command from leaving extra
                    // parameters on the insert.
                    cmd.Parameters.Clear();
                    // strId is bound as a string such as "42". The later tables instead store
                    // their keys in DataRows as ints.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", strId));
                    // A null file name is stored as an empty string rather than passed as null.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENAME", strUpFileName ?? ""));
                    // CREATEDATE is sent as text with minute precision, e.g. "2024-05-01 09:30"
                    // style, using the server's local clock.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CREATEDATE", DateTime.Now.ToString("yyyy-MM-dd HH:mm")));
                    // The user ID is concatenated onto "" so the parameter is always a string,
                    // whatever type UserID has.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", "" + m_UserInfo.UserID));
                    // The upload row is written inside the transaction. Nothing later in the
                    // method reads it back or binds its ID into the other tables.
                    cmd.ExecuteNonQuery();
                    // The caller's strID is updated right after the insert, before the other
                    // tables run. If a later table fails, the rollback removes this row, but strID
                    // still holds the generated number when the method returns false.
                    strID = strId;
                    #endregion
                }

                #region basic info
                // One insert per row. The generated BASICID is written back into the DataRow, so
                // after a successful call the caller's DataSet carries the keys that were stored.
                foreach (DataRow dr in ds.Tables["tbAptitudeCorpbasicInfo"].Rows)
                {
                    // Parameters are cleared at the top of every iteration. The MAX query then
                    // runs without any, and the insert list starts empty, so no @name is added
                    // twice.
                    cmd.Parameters.Clear();
                    // The key column here is BASICID, not ID. It uses the same MAX+1 rule: an
                    // empty table or a non-positive maximum gives 1.
                    cmd.CommandText = "SELECT MAX(BASICID) FROM dbo.GH_TBAPTITUDEBASICINFO";
                    // Each MAX runs on the enlisted command, so it counts rows this call has
                    // already inserted. With an empty table, the first row gets 1, and the second
                    // sees a maximum of 1 and gets 2.
                    obj = cmd.ExecuteScalar();
                    // The key goes into the DataRow before the insert. If a later step fails, the
                    // database rows are rolled back, but the DataRows keep the numbers already
                    // assigned, because a rollback does not touch the in-memory DataSet.
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        dr["BASICID"] = int.Parse(obj.ToString()) + 1;
                    else
                        dr["BASICID"] = 1;
                    // Changing CommandText leaves the parameter collection as it is, still empty
                    // from the Clear at the top of the loop.
                    cmd.CommandText = strInsCorpbasicInfo;
                    // The parameter reads the value just assigned to dr["BASICID"], so the stored
                    // key and the DataRow always agree.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BASICID", dr["BASICID"]));
                    // Apart from the key, every value is copied from the row. strID is not bound
                    // into any of these inserts, so any link to the upload row must already be
                    // among the DataRow's values.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", dr["APTITUDENUM"]));
                    // Each column name used as an indexer must exist in the DataSet table. DataRow
                    // throws ArgumentException for an unknown name, which aborts and rolls back
                    // the whole save.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPNAME", dr["CORPNAME"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPCODE", dr["CORPCODE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LICENSENUM", dr["LICENSENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LEGALMAN", dr["LEGALMAN"]));
                    // The SQL column is written as [ADDRESS] in brackets, but the parameter name
                    // is plain @ADDRESS. Only the parameter name has to match here.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADDRESS", dr["ADDRESS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@POSTALCODE", dr["POSTALCODE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LINKPHONE", dr["LINKPHONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FAXNO", dr["FAXNO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EMAIL", dr["EMAIL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OWNERDEPART", dr["OWNERDEPART"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ECONTYPEID", dr["ECONTYPEID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OFFICESPACE", dr["OFFICESPACE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGPRIN", dr["REGPRIN"]));
                    // Counts such as STAFFTOTAL and TECHNICALSTAFF are stored as supplied. Nothing
                    // here checks them against the staff rows inserted later.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@STAFFTOTAL", dr["STAFFTOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TECHNICALSTAFF", dr["TECHNICALSTAFF"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OWNERCITY", dr["OWNERCITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@QUALIFICATIONLEVEL", dr["QUALIFICATIONLEVEL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@STATENUM", dr["STATENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANNUMBER", dr["PLANNUMBER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FOREIGNNATIONALITYNUMBER", dr["FOREIGNNATIONALITYNUMBER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOTALINCOME", dr["TOTALINCOME"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROJECTINCOME", dr["PROJECTINCOME"]));
                    // Money-like values such as TOTALINCOME, PROJECTINCOME and PLANVALUE pass
                    // through unchanged, with no unit or rounding applied.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANVALUE", dr["PLANVALUE"]));
                    // Every date column in this method is created with the extra argument 2, and
                    // non-date columns are not. New date fields should follow the same pattern.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGIONIDEADATE", dr["REGIONIDEADATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGIONIDEA", dr["REGIONIDEA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGIONEXAMINMAN", dr["REGIONEXAMINMAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROIDEADATE", dr["PROIDEADATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROIDEA", dr["PROIDEA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROEXAMINMAN", dr["PROEXAMINMAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPTIDEADATE", dr["DEPTIDEADATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPTIDEA", dr["DEPTIDEA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPTEXAMINMAN", dr["DEPTEXAMINMAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NEWSKILL", dr["NEWSKILL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DECLARESTATENUM", dr["DECLARESTATENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGIONDATE", dr["REGIONDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRODATE", dr["PRODATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPTDATE", dr["DEPTDATE"], 2));
                    // CORPID is taken from each row separately. The method does not check that
                    // every table of one submission carries the same value.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPID", dr["CORPID"]));
                    // The ORIGINAL columns are bound beside their current counterparts from the
                    // same row. The DataSet table must therefore contain both sets of columns even
                    // when nothing changed, or the indexer throws.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALCORPNAME", dr["ORIGINALCORPNAME"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALLEGALMAN", dr["ORIGINALLEGALMAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALPOSTALCODE", dr["ORIGINALPOSTALCODE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALOFFICEPHONE", dr["ORIGINALOFFICEPHONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALFAXNO", dr["ORIGINALFAXNO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALEMAIL", dr["ORIGINALEMAIL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALOWNERDEPART", dr["ORIGINALOWNERDEPART"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALUNITNATURE", dr["ORIGINALUNITNATURE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALOFFICESPACE", dr["ORIGINALOFFICESPACE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALREGPRIN", dr["ORIGINALREGPRIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALQUALIFICATIONLEVEL", dr["ORIGINALQUALIFICATIONLEVEL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALSTAFFTOTAL", dr["ORIGINALSTAFFTOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALTECHNICALSTAFF", dr["ORIGINALTECHNICALSTAFF"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALADDRESS", dr["ORIGINALADDRESS"]));
                    // TO_ROW_GUID is copied from the row as supplied. This method never generates
                    // it.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TO_ROW_GUID", dr["TO_ROW_GUID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPDECLAREDATE", dr["CORPDECLAREDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CITYNUM", dr["CITYNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REPORTDATE", dr["REPORTDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SENDDEST", dr["SENDDEST"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", dr["BARCODE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TITLELEVEL", dr["TITLELEVEL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALTITLELEVEL", dr["ORIGINALTITLELEVEL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SKILLSTAFFNUMBER", dr["SKILLSTAFFNUMBER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALSKILLSTAFFNUMBER", dr["ORIGINALSKILLSTAFFNUMBER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGISTERPLANNERNUMBER", dr["REGISTERPLANNERNUMBER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALREGISTERPLANNERNUMBER", dr["ORIGINALREGISTERPLANNERNUMBER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DISTRICTID", dr["DISTRICTID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANTOTALNUMBER", dr["PLANTOTALNUMBER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ORIGINALPLANTOTALNUMBER", dr["ORIGINALPLANTOTALNUMBER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISCOMPLETE", dr["ISCOMPLETE"]));
                    // The review data repeats for three stages, REGION, PRO and DEPT. Each stage
                    // has an accept-idea ID, a date and a text, and later a paper-get date and a
                    // mark, bound stage by stage in the column-list order.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGIONACCEPTIDEAID", dr["REGIONACCEPTIDEAID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGIONACCEPTDATE", dr["REGIONACCEPTDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGIONACCEPTIDEA", dr["REGIONACCEPTIDEA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROACCEPTIDEAID", dr["PROACCEPTIDEAID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROACCEPTDATE", dr["PROACCEPTDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROACCEPTIDEA", dr["PROACCEPTIDEA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPTACCEPTIDEAID", dr["DEPTACCEPTIDEAID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPTACCEPTDATE", dr["DEPTACCEPTDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPTACCEPTIDEA", dr["DEPTACCEPTIDEA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGIONPAPERGETDATE", dr["REGIONPAPERGETDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROPAPERGETDATE", dr["PROPAPERGETDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPTPAPERGETDATE", dr["DEPTPAPERGETDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGIONPAPERMARK", dr["REGIONPAPERMARK"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROPAPERMARK", dr["PROPAPERMARK"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DEPTPAPERMARK", dr["DEPTPAPERMARK"]));
                    // ISBACK is the final column of this insert and is bound last. Every insert in
                    // this method carries it near the end of its list.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACK", dr["ISBACK"]));
                    // Each row is inserted before the next row's MAX query. That ordering is what
                    // makes consecutive rows get consecutive IDs; for example, three rows on a
                    // table with maximum 10 get 11, 12 and 13.
                    cmd.ExecuteNonQuery();
                }
                #endregion basic info

                #region branch info

                // The key column here is ID. The generated value goes back into drDept["ID"]
                // before it is bound.
                foreach (DataRow drDept in ds.Tables["GH_tbaptitudebranch"].Rows)
                {
                    // Without this Clear, the previous row's parameters would still be on the
                    // command for the MAX query and the next insert. At the first branch row it
                    // also removes the last basic-info row's parameters.
                    cmd.Parameters.Clear();
                    // The table name is not schema-qualified here, unlike some other MAX queries.
                    // It resolves through the connection's default schema.
                    cmd.CommandText = "SELECT MAX(ID) FROM GH_tbaptitudebranch";
                    // A branch table whose highest ID is 7 gives 8 to the first branch row of this
                    // call and 9 to the second.
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        drDept["ID"] = int.Parse(obj.ToString()) + 1;
                    else
                        drDept["ID"] = 1;
                    cmd.CommandText = strInsBranch;
                    // The parameter order follows the column list of strInsBranch. Named
                    // parameters make the order matter less, but the names must match exactly.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", drDept["ID"]));
                    // Rows also includes rows marked Deleted, and reading a column of such a row
                    // throws and rolls back the save. The DataSet tables passed in must therefore
                    // have no deleted rows pending.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", drDept["APTITUDENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNDERCORPNAME", drDept["UNDERCORPNAME"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPID", drDept["CORPID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNDERCORPCODE", drDept["UNDERCORPCODE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNDERCORPADDRESS", drDept["UNDERCORPADDRESS"]));
                    // FIXEDNUM, PLURALISMNUM and FANPINNUM are copied as supplied. No count is
                    // compared with the staff or statistics tables.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FIXEDNUM", drDept["FIXEDNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLURALISMNUM", drDept["PLURALISMNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINNUM", drDept["FANPINNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INDEPENDENTLEGAL", drDept["INDEPENDENTLEGAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BUSINESSSCOPE", drDept["BUSINESSSCOPE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PERSONINCHARGE", drDept["PERSONINCHARGE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OFFICEPHONE", drDept["OFFICEPHONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FAXNO", drDept["FAXNO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EMAIL", drDept["EMAIL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNDERCORPPOSTALCODE", drDept["UNDERCORPPOSTALCODE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TO_ROW_GUID", drDept["TO_ROW_GUID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNDERINFOID", drDept["UNDERINFOID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACK", drDept["ISBACK"]));
                    // Runs once per branch row. An empty DataSet table skips the section without
                    // touching the database table.
                    cmd.ExecuteNonQuery();
                }
                #endregion branch info

                #region user info

                // A MAX(ID)+1 value is computed and stored in drUser["ID"] for every staff row.
                // The insert below binds no @ID, so only the DataRow receives it.
                foreach (DataRow drUser in ds.Tables["GH_tbaptitudeuser"].Rows)
                {
                    // At the first staff row this clears the branch parameters left from the
                    // previous section.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT MAX(ID) FROM GH_tbaptitudeuser";
                    obj = cmd.ExecuteScalar();
                    // The computed number lands only in drUser["ID"], so the DataRow must still
                    // have an ID column. Without one, the indexer throws and the save rolls back.
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        drUser["ID"] = int.Parse(obj.ToString()) + 1;
                    else
                        drUser["ID"] = 1;
                    // The parameter list starts at APTITUDENUM to match strInsUser, which has no
                    // ID column.
                    cmd.CommandText = strInsUser;
                    // Thirty parameters follow, one per column of the staff insert and in the same
                    // order, from APTITUDENUM to MARK.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", drUser["APTITUDENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNAME", drUser["USERNAME"]));
                    // SEX is stored as the row holds it. No conversion between codes and labels
                    // happens here.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SEX", drUser["SEX"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CARDTYPE", drUser["CARDTYPE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCARD", drUser["IDCARD"]));
                    // BIRTHDAY, GETCERTDATE, EFFECTDATE and INDUCTIONDATE are the date columns of
                    // this table and carry the extra argument 2.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BIRTHDAY", drUser["BIRTHDAY"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NATIONALITY", drUser["NATIONALITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NATIONNUM", drUser["NATIONNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@WORKTHINGNUM", drUser["WORKTHINGNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TECHTITLENUM", drUser["TECHTITLENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EDULEVELNUM", drUser["EDULEVELNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LEARNSPECIALITY", drUser["LEARNSPECIALITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPECIALITYNAME", drUser["SPECIALITYNAME"]));
                    // FIRSTWORKYEAR is not flagged as a date, so it is passed like any plain
                    // value.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FIRSTWORKYEAR", drUser["FIRSTWORKYEAR"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FINISHSCHOOL", drUser["FINISHSCHOOL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERTYPE", drUser["USERTYPE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPID", drUser["CORPID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TO_ROW_GUID", drUser["TO_ROW_GUID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGTYPE", drUser["REGTYPE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGCERTNUM", drUser["REGCERTNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GETCERTDATE", drUser["GETCERTDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REGSEALNUM", drUser["REGSEALNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EFFECTDATE", drUser["EFFECTDATE"], 2));
                    // USERINFOID is copied as supplied. The method neither generates nor checks
                    // it.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERINFOID", drUser["USERINFOID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CCRESULT", drUser["CCRESULT"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISREGTH", drUser["ISREGTH"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MEDICARENUM", drUser["MEDICARENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INDUCTIONDATE", drUser["INDUCTIONDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACK", drUser["ISBACK"]));
                    // MARK follows ISBACK, matching its position as the final column of this
                    // insert.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MARK", drUser["MARK"]));
                    // Each staff row is inserted before the next MAX query runs, so every
                    // generated number in drUser["ID"] is distinct within one call.
                    cmd.ExecuteNonQuery();
                }
                #endregion user info

                #region GH_TBAPTITUDEPEOPLE People info

                // Staffing statistics: one insert per row, with IDs from MAX(ID)+1 on
                // GH_TBAPTITUDEPEOPLE.
                foreach (DataRow drPeo in ds.Tables["GH_TBAPTITUDEPEOPLE"].Rows)
                {
                    // At the first statistics row this clears the staff parameters left from the
                    // previous loop.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT MAX(ID) FROM GH_TBAPTITUDEPEOPLE";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        drPeo["ID"] = int.Parse(obj.ToString()) + 1;
                    else
                        drPeo["ID"] = 1;
                    // GH_prople is the statistics insert. The variable name is used as it stands.
                    cmd.CommandText = GH_prople;
                    // The bound ID is the value just placed in drPeo["ID"], so after a commit the
                    // database row and the DataRow carry the same number.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", drPeo["ID"]));
                    // Each category block runs SUM, then ADVANCED, INTERMEDIATE, PRIMARY,
                    // GRADUATE, UNIVERSITY, COLLEGE, SECONDARY, PARTTIME, FANPIN and REMARK. This
                    // PLAN block is followed by BUILD, EP, ROAD, GARDEN, DRAIN, ELECTRICITY, GAS,
                    // AREA and OTHER, in column-list order.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANSUM", drPeo["PLANSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDPLAN", drPeo["ADVANCEDPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEPLAN", drPeo["INTERMEDIATEPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYPLAN", drPeo["PRIMARYPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEPLAN", drPeo["GRADUATEPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYPLAN", drPeo["UNIVERSITYPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEPLAN", drPeo["COLLEGEPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYPLAN", drPeo["SECONDARYPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEPLAN", drPeo["PARTTIMEPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINPLAN", drPeo["FANPINPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKPLAN", drPeo["REMARKPLAN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BUILDSUM", drPeo["BUILDSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDBUILD", drPeo["ADVANCEDBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEBUILD", drPeo["INTERMEDIATEBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYBUILD", drPeo["PRIMARYBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEBUILD", drPeo["GRADUATEBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYBUILD", drPeo["UNIVERSITYBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEBUILD", drPeo["COLLEGEBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYBUILD", drPeo["SECONDARYBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEBUILD", drPeo["PARTTIMEBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINBUILD", drPeo["FANPINBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKBUILD", drPeo["REMARKBUILD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EPSUM", drPeo["EPSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDEP", drPeo["ADVANCEDEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEEP", drPeo["INTERMEDIATEEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYEP", drPeo["PRIMARYEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEEP", drPeo["GRADUATEEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYEP", drPeo["UNIVERSITYEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEEP", drPeo["COLLEGEEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYEP", drPeo["SECONDARYEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEEP", drPeo["PARTTIMEEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINEP", drPeo["FANPINEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKEP", drPeo["REMARKEP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ROADSUM", drPeo["ROADSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDROAD", drPeo["ADVANCEDROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEROAD", drPeo["INTERMEDIATEROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYROAD", drPeo["PRIMARYROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEROAD", drPeo["GRADUATEROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYROAD", drPeo["UNIVERSITYROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEROAD", drPeo["COLLEGEROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYROAD", drPeo["SECONDARYROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEROAD", drPeo["PARTTIMEROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINROAD", drPeo["FANPINROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKROAD", drPeo["REMARKROAD"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GARDENSUM", drPeo["GARDENSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDGARDEN", drPeo["ADVANCEDGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEGARDEN", drPeo["INTERMEDIATEGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYGARDEN", drPeo["PRIMARYGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEGARDEN", drPeo["GRADUATEGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYGARDEN", drPeo["UNIVERSITYGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEGARDEN", drPeo["COLLEGEGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYGARDEN", drPeo["SECONDARYGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEGARDEN", drPeo["PARTTIMEGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINGARDEN", drPeo["FANPINGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKGARDEN", drPeo["REMARKGARDEN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DRAINSUM", drPeo["DRAINSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDDRAIN", drPeo["ADVANCEDDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEDRAIN", drPeo["INTERMEDIATEDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYDRAIN", drPeo["PRIMARYDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEDRAIN", drPeo["GRADUATEDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYDRAIN", drPeo["UNIVERSITYDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEDRAIN", drPeo["COLLEGEDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYDRAIN", drPeo["SECONDARYDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEDRAIN", drPeo["PARTTIMEDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINDRAIN", drPeo["FANPINDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKDRAIN", drPeo["REMARKDRAIN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ELECTRICITYSUM", drPeo["ELECTRICITYSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDELECTRICITY", drPeo["ADVANCEDELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEELECTRICITY", drPeo["INTERMEDIATEELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYELECTRICITY", drPeo["PRIMARYELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEELECTRICITY", drPeo["GRADUATEELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYELECTRICITY", drPeo["UNIVERSITYELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEELECTRICITY", drPeo["COLLEGEELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYELECTRICITY", drPeo["SECONDARYELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEELECTRICITY", drPeo["PARTTIMEELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINELECTRICITY", drPeo["FANPINELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKELECTRICITY", drPeo["REMARKELECTRICITY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GASSUM", drPeo["GASSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDGAS", drPeo["ADVANCEDGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEGAS", drPeo["INTERMEDIATEGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYGAS", drPeo["PRIMARYGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEGAS", drPeo["GRADUATEGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYGAS", drPeo["UNIVERSITYGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEGAS", drPeo["COLLEGEGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYGAS", drPeo["SECONDARYGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEGAS", drPeo["PARTTIMEGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINGAS", drPeo["FANPINGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKGAS", drPeo["REMARKGAS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AREASUM", drPeo["AREASUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDAREA", drPeo["ADVANCEDAREA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEAREA", drPeo["INTERMEDIATEAREA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYAREA", drPeo["PRIMARYAREA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEAREA", drPeo["GRADUATEAREA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYAREA", drPeo["UNIVERSITYAREA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEAREA", drPeo["COLLEGEAREA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYAREA", drPeo["SECONDARYAREA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEAREA", drPeo["PARTTIMEAREA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINAREA", drPeo["FANPINAREA"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKAREA", drPeo["REMARKAREA"]));
                    // This OTHERSUM belongs to the statistics insert. The operating-results loop
                    // later binds its own OTHERSUM only after Clear, so the two never meet on the
                    // command.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERSUM", drPeo["OTHERSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDOTHER", drPeo["ADVANCEDOTHER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATEOTHER", drPeo["INTERMEDIATEOTHER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYOTHER", drPeo["PRIMARYOTHER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATEOTHER", drPeo["GRADUATEOTHER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYOTHER", drPeo["UNIVERSITYOTHER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGEOTHER", drPeo["COLLEGEOTHER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYOTHER", drPeo["SECONDARYOTHER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMEOTHER", drPeo["PARTTIMEOTHER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINOTHER", drPeo["FANPINOTHER"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKOTHER", drPeo["REMARKOTHER"]));
                    // TOTAL has no category prefix, while ADVANCEDTOTAL and COLLEGETOTAL are bound
                    // further down, after APTITUDENUM. This matches their position in the column
                    // list.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOTAL", drPeo["TOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INTERMEDIATETOTAL", drPeo["INTERMEDIATETOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRIMARYTOTAL", drPeo["PRIMARYTOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GRADUATETOTAL", drPeo["GRADUATETOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UNIVERSITYTOTAL", drPeo["UNIVERSITYTOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SECONDARYTOTAL", drPeo["SECONDARYTOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTTIMETOTAL", drPeo["PARTTIMETOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FANPINTOTAL", drPeo["FANPINTOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKTOTAL", drPeo["REMARKTOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPID", drPeo["CORPID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", drPeo["APTITUDENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TO_ROW_GUID", drPeo["TO_ROW_GUID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADVANCEDTOTAL", drPeo["ADVANCEDTOTAL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COLLEGETOTAL", drPeo["COLLEGETOTAL"]));
                    // One DECLARESUM per category follows, in the same category order as the
                    // blocks above, and then TOTALDECLARESUM.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANDECLARESUM", drPeo["PLANDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BUILDDECLARESUM", drPeo["BUILDDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EPDECLARESUM", drPeo["EPDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ROADDECLARESUM", drPeo["ROADDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GARDENDECLARESUM", drPeo["GARDENDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DRAINDECLARESUM", drPeo["DRAINDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ELECTRICITYDECLARESUM", drPeo["ELECTRICITYDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GASDECLARESUM", drPeo["GASDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AREADECLARESUM", drPeo["AREADECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERDECLARESUM", drPeo["OTHERDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOTALDECLARESUM", drPeo["TOTALDECLARESUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACK", drPeo["ISBACK"]));
                    // All 135 values come straight from the DataRow. No totals are computed here;
                    // SUM and TOTAL fields are stored exactly as supplied.
                    cmd.ExecuteNonQuery();
                }
                #endregion People info

                #region GH_TBAPTITUDEEQUIP equip info

                // The DataSet table is named GH_tbEquipInfo, while the database table is
                // GH_TBAPTITUDEEQUIP. Renaming either side needs the other string changed too.
                foreach (DataRow drTemp in ds.Tables["GH_tbEquipInfo"].Rows)
                {
                    // At the first equipment row this clears the statistics parameters left from
                    // the previous loop.
                    cmd.Parameters.Clear();
                    // Same MAX+1 rule as above, on the equipment table.
                    cmd.CommandText = "SELECT MAX(ID) FROM GH_TBAPTITUDEEQUIP";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        drTemp["ID"] = int.Parse(obj.ToString()) + 1;
                    else
                        drTemp["ID"] = 1;
                    cmd.CommandText = GH_equip;
                    // The key is both written and read as "ID" in this loop. The award,
                    // specification and project loops write "id" and read "ID".
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", drTemp["ID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", drTemp["APTITUDENUM"]));
                    // AWARDNUM comes from the equipment row itself. The award rows are inserted
                    // only in the next section, and their generated ids are not used here.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AWARDNUM", drTemp["AWARDNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EQUIPNAME", drTemp["EQUIPNAME"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPEC", drTemp["SPEC"]));
                    // EQUIPCOUNT and MONEY are passed as the row holds them. No product or total
                    // is formed from them.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EQUIPCOUNT", drTemp["EQUIPCOUNT"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PERFORM", drTemp["PERFORM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MEMO", drTemp["MEMO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPID", drTemp["CORPID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TO_ROW_GUID", drTemp["TO_ROW_GUID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EQUIPINFOID", drTemp["EQUIPINFOID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MONEY", drTemp["MONEY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACK", drTemp["ISBACK"]));
                    cmd.ExecuteNonQuery();
                }
                #endregion GH_tbEquipInfo

                #region GH_TBAPTITUDEAWARD Priseinfo

                // Award rows come from the DataSet table GH_tbPriseInfo and go to
                // GH_TBAPTITUDEAWARD.
                foreach (DataRow drTemp in ds.Tables["GH_tbPriseInfo"].Rows)
                {
                    // At the first award row this clears the equipment parameters left from the
                    // previous loop.
                    cmd.Parameters.Clear();
                    // The award table whose highest id is 5 gives 6, 7 and 8 to three award rows
                    // in one call.
                    cmd.CommandText = "SELECT MAX(id) FROM dbo.GH_TBAPTITUDEAWARD";
                    obj = cmd.ExecuteScalar();
                    // The row is written through "id" and read through "ID" below. DataRow column
                    // lookup falls back to a case-insensitive match, so both reach the same column
                    // as long as the table has no two columns differing only in case.
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        drTemp["id"] = int.Parse(obj.ToString()) + 1;
                    else
                        drTemp["id"] = 1;
                    cmd.CommandText = GH_award;
                    // Reads back the key just written through "id". Both names reach the same
                    // column of the DataRow.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", drTemp["ID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", drTemp["APTITUDENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PROJECTNAME", drTemp["PROJECTNAME"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRISEDATE", drTemp["PRISEDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AWARDDEPART", drTemp["AWARDDEPART"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRISETYPELEVEL", drTemp["PRISETYPELEVEL"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MEMO", drTemp["MEMO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPID", drTemp["CORPID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TO_ROW_GUID", drTemp["TO_ROW_GUID"]));
                    // FILENUM and PRISEINFOID are copied as supplied. The method neither generates
                    // nor checks them.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FILENUM", drTemp["FILENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PRISEINFOID", drTemp["PRISEINFOID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACK", drTemp["ISBACK"]));
                    cmd.ExecuteNonQuery();
                }
                #endregion GH_tbPriseInfo

                #region GH_tbaptitudespecification specification

                // Specification rows use the same DataSet and database table name, differing only
                // in case.
                foreach (DataRow drTemp in ds.Tables["GH_tbaptitudespecification"].Rows)
                {
                    // At the first specification row this clears the award parameters left from
                    // the previous loop.
                    cmd.Parameters.Clear();
                    // The query is schema-qualified with dbo, as is the insert.
                    cmd.CommandText = "SELECT MAX(id) FROM dbo.GH_TBAPTITUDESPECIFICATION";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        drTemp["id"] = int.Parse(obj.ToString()) + 1;
                    else
                        drTemp["id"] = 1;
                    cmd.CommandText = Gh_specification;
                    // Binds the key written just above through "id". An empty specification table
                    // gives 1 to the first row.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", drTemp["ID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", drTemp["APTITUDENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OPNAME", drTemp["OPNAME"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AWARDDEPART", drTemp["AWARDDEPART"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FILENUM", drTemp["FILENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EFFECT", drTemp["EFFECT"]));
                    // SPECDATE and ENDDATE are both bound as dates with the argument 2.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPECDATE", drTemp["SPECDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARK", drTemp["REMARK"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPID", drTemp["CORPID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TO_ROW_GUID", drTemp["TO_ROW_GUID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPECINFOID", drTemp["SPECINFOID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ENDDATE", drTemp["ENDDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACK", drTemp["ISBACK"]));
                    cmd.ExecuteNonQuery();
                }
                #endregion GH_tbaptitudespecification specification

                #region GH_tbAptitudeProOperate
                // Operating-results rows use MAX(ID)+1 on GH_tbAptitudeProOperate, which names the
                // same table as the dbo.GH_TBAPTITUDEPROOPERATE insert.
                foreach (DataRow drTemp in ds.Tables["GH_tbAptitudeProOperate"].Rows)
                {
                    // At the first operating-results row this clears the specification parameters
                    // left from the previous loop.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "SELECT MAX(ID) FROM GH_tbAptitudeProOperate";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        drTemp["ID"] = int.Parse(obj.ToString()) + 1;
                    else
                        drTemp["ID"] = 1;
                    // This parameter set must cover all 76 placeholders of the operating-results
                    // insert. A missing one makes ExecuteNonQuery fail, and the whole save rolls
                    // back.
                    cmd.CommandText = GH_TBAPTITUDEPROOPERATE;
                    // Parameters follow the ONE group, then TWO, then THREE, each with the same
                    // sixteen fields from TOWN to PEOPLEVALUE. CORPID, APTITUDENUM and the SUM,
                    // NEAR, OTHER, PLANCOUNT and CORPTOTAL groups follow in column-list order.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", drTemp["ID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOWNONE", drTemp["TOWNONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CITYONE", drTemp["CITYONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@VILLAGEONE", drTemp["VILLAGEONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOWNSHIPONE", drTemp["TOWNSHIPONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HAMLETONE", drTemp["HAMLETONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTITIONONE", drTemp["PARTITIONONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DETAILEDONE", drTemp["DETAILEDONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPECIALTYONE", drTemp["SPECIALTYONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANTOTALONE", drTemp["PLANTOTALONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BUILDTOTALONE", drTemp["BUILDTOTALONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@POLITICSONE", drTemp["POLITICSONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERTOTALONE", drTemp["OTHERTOTALONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@YEARTOTALONE", drTemp["YEARTOTALONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANTASKONE", drTemp["PLANTASKONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERTASKONE", drTemp["OTHERTASKONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PEOPLEVALUEONE", drTemp["PEOPLEVALUEONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOWNTWO", drTemp["TOWNTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CITYTWO", drTemp["CITYTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@VILLAGETWO", drTemp["VILLAGETWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOWNSHIPTWO", drTemp["TOWNSHIPTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HAMLETTWO", drTemp["HAMLETTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTITIONTWO", drTemp["PARTITIONTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DETAILEDTWO", drTemp["DETAILEDTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPECIALTYTWO", drTemp["SPECIALTYTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANTOTALTWO", drTemp["PLANTOTALTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BUILDTOTALTWO", drTemp["BUILDTOTALTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@POLITICSTWO", drTemp["POLITICSTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERTOTALTWO", drTemp["OTHERTOTALTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@YEARTOTALTWO", drTemp["YEARTOTALTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANTASKTWO", drTemp["PLANTASKTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERTASKTWO", drTemp["OTHERTASKTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PEOPLEVALUETWO", drTemp["PEOPLEVALUETWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOWNTHREE", drTemp["TOWNTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CITYTHREE", drTemp["CITYTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@VILLAGETHREE", drTemp["VILLAGETHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOWNSHIPTHREE", drTemp["TOWNSHIPTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HAMLETTHREE", drTemp["HAMLETTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTITIONTHREE", drTemp["PARTITIONTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DETAILEDTHREE", drTemp["DETAILEDTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPECIALTYTHREE", drTemp["SPECIALTYTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANTOTALTHREE", drTemp["PLANTOTALTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BUILDTOTALTHREE", drTemp["BUILDTOTALTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@POLITICSTHREE", drTemp["POLITICSTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERTOTALTHREE", drTemp["OTHERTOTALTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@YEARTOTALTHREE", drTemp["YEARTOTALTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANTASKTHREE", drTemp["PLANTASKTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERTASKTHREE", drTemp["OTHERTASKTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PEOPLEVALUETHREE", drTemp["PEOPLEVALUETHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPID", drTemp["CORPID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", drTemp["APTITUDENUM"]));
                    // The SUM group covers eight areas, TOWN through SPECIALTY. There are no sums
                    // for PLANTOTAL, YEARTOTAL or the task fields, and the sums are stored as
                    // supplied.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOWNSUM", drTemp["TOWNSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CITYSUM", drTemp["CITYSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@VILLAGESUM", drTemp["VILLAGESUM"]));
                    // TOWNSHIPSUN is read from the DataRow under that exact name, so the DataSet
                    // column must be spelled the same way.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TOWNSHIPSUN", drTemp["TOWNSHIPSUN"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HAMLETSUM", drTemp["HAMLETSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PARTITIONSUM", drTemp["PARTITIONSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DETAILEDSUM", drTemp["DETAILEDSUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPECIALTYSUM", drTemp["SPECIALTYSUM"]));
                    // NEAR and OTHER carry one value per group. OTHERSUM is the only sum beside
                    // them.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NEARONE", drTemp["NEARONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NEARTWO", drTemp["NEARTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NEARTHREE", drTemp["NEARTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TO_ROW_GUID", drTemp["TO_ROW_GUID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERONE", drTemp["OTHERONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERTWO", drTemp["OTHERTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERTHREE", drTemp["OTHERTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OTHERSUM", drTemp["OTHERSUM"]));
                    // PLANCOUNT and CORPTOTAL are interleaved as in the column list: PLANCOUNTONE,
                    // the three CORPTOTAL values, then PLANCOUNTTWO and PLANCOUNTTHREE.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANCOUNTONE", drTemp["PLANCOUNTONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPTOTALONE", drTemp["CORPTOTALONE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPTOTALTWO", drTemp["CORPTOTALTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPTOTALTHREE", drTemp["CORPTOTALTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANCOUNTTWO", drTemp["PLANCOUNTTWO"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PLANCOUNTTHREE", drTemp["PLANCOUNTTHREE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACK", drTemp["ISBACK"]));
                    cmd.ExecuteNonQuery();
                }
                #endregion

                #region GH_TBAPTITUDEPROJECT saveproject

                // Projects are the last table written. A failure here still undoes every earlier
                // section, including the upload row.
                foreach (DataRow drTemp in ds.Tables["GH_tbaptitudeproject"].Rows)
                {
                    // At the first project row this clears the operating-results parameters left
                    // from the previous loop.
                    cmd.Parameters.Clear();
                    // As with awards and specifications, the key is assigned through "id" and
                    // bound through "ID". This relies on the case-insensitive column lookup.
                    cmd.CommandText = "SELECT MAX(id) FROM dbo.GH_TBAPTITUDEPROJECT";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        drTemp["id"] = int.Parse(obj.ToString()) + 1;
                    else
                        drTemp["id"] = 1;
                    // GH_people is the project insert string defined above.
                    cmd.CommandText = GH_people;
                    // Binds the key written just above through "id". A project table whose highest
                    // id is 12 gives 13 to the first project row of this call.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ID", drTemp["ID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", drTemp["APTITUDENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OPNAME", drTemp["OPNAME"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BUILDAREA", drTemp["BUILDAREA"]));
                    // COMDATE and COMENDDATE are the date columns here.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COMDATE", drTemp["COMDATE"], 2));
                    // COMPANYID and COMPANYNAME both come from the row. Nothing here checks that
                    // they belong together.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COMPANYID", drTemp["COMPANYID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OUTLAY", drTemp["OUTLAY"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@APPROVALSITUATION", drTemp["APPROVALSITUATION"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OPADDRESS", drTemp["OPADDRESS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@INSIDEOROUTSIDE", drTemp["INSIDEOROUTSIDE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CONSTRUCTIONTYPE", drTemp["CONSTRUCTIONTYPE"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CORPID", drTemp["CORPID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COMENDDATE", drTemp["COMENDDATE"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@REMARKS", drTemp["REMARKS"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TO_ROW_GUID", drTemp["TO_ROW_GUID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@COMPANYNAME", drTemp["COMPANYNAME"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TYPEONEID", drTemp["TYPEONEID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OPTYPETWOID", drTemp["OPTYPETWOID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISTASK", drTemp["ISTASK"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OPINFOID", drTemp["OPINFOID"]));
                    // STATENUM, CITYNUM and DISTRICTID are bound as supplied, independently of the
                    // same-named fields in basic info.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@STATENUM", drTemp["STATENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CITYNUM", drTemp["CITYNUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DISTRICTID", drTemp["DISTRICTID"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FILENUM", drTemp["FILENUM"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ISBACK", drTemp["ISBACK"]));
                    // After the last project row, no statement remains before the commit, so every
                    // section has been written at this point.
                    cmd.ExecuteNonQuery();
                }
                #endregion 
                // The commit happens only after every table has been written, so the caller never
                // sees a partially saved submission.
                trans.Commit();
                // The finally block still runs after this return. It disposes the committed
                // transaction and closes the connection.
                return true;

            }
            catch (Exception ex)
            {
                // trans is null only if BeginTransaction itself threw. In that case nothing was
                // written and there is nothing to roll back.
                if (trans != null)
                    trans.Rollback();
                // Resets the caller's strID to its value on entry, so after a failed save it no
                // longer holds the number generated for the rolled-back upload row.
                strID = strOldID;

                // Only the message is passed back. The exception type and stack trace are not
                // kept.
                strErrMsg = ex.Message;
                // The DataRow keys assigned before the failure stay in the caller's DataSet, even
                // though their database rows were rolled back.
                return false;
            }
            finally
            {
                // Cleanup runs on both the success and the failure path, after the commit or
                // rollback has already happened.
                if (rd != null)
                {
                    rd.Close();
                    rd.Dispose();
                }
                // The transaction is disposed after Commit or Rollback, never before, because the
                // try and catch blocks finish first.
                if (trans != null)
                    trans.Dispose();
                // The shared command is disposed only after every statement, the commit and any
                // rollback have run.
                if (cmd != null)
                    cmd.Dispose();
                if (dt != null)
                    dt.Dispose();
                // The locals are cleared after disposal so none still refers to a disposed object
                // at the end of finally.
                cmd = null;
                trans = null;
                rd = null;
                // The adapter and connection are released through m_UserInfo on every path that
                // got past InitConnection, so each call opens and closes its own connection.
                m_UserInfo.CloseDbDataAdapter(dbAdapter);
                // Closed on every path that got past InitConnection, including after a successful
                // commit.
                m_UserInfo.CloseConnection();
            }
        }



    }
}
