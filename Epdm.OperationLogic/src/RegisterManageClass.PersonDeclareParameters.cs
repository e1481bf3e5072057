/*
 * Turns the first row of a personal registration form table into one insert into
 * ZCRY_tbPersonDeclareInfo. The statement text comes back through strSQL and the bound values
 * through the caller's list. A declare-type code picks one of five column sets, from 44 columns
 * down to 26. Each branch walks its columns in statement order, reads the cell, maps a blank to
 * "", DBNull or null depending on the field, wraps the value with m_UserInfo.CreateParamter and
 * appends the result. Nothing is executed here, and m_UserInfo must be set before the call because
 * every parameter is built through it.
 */
using System;
using System.Data;

using System.Data.OleDb;
using System.Collections;

using Common;

namespace Epdm.OperationLogic
{
	/// <summary>
	/// 注册管理－添加登记申报信息
	/// </summary>
	public partial class RegisterManageClass
	{
		#region  登记申报

		#region  个人登记申报

        /// <summary>
        /// Builds the insert statement and its parameters for one personal registration
        /// application. The statement is chosen by strDeclareTypeNum: "1" first registration, "2"
        /// lost-certificate reissue, "3" personal change, "4" employer change, "5" renewal. Values
        /// are read from the first row of the "tbPersonDeclareInfo" table in ds. That table must
        /// exist and hold at least one row, and each column read by the chosen branch must exist in
        /// it, or the indexers throw. If strDeclareTypeNum matches none of these codes, strSQL
        /// stays empty and nothing is added to list. Parameters are appended to list and the list
        /// is never cleared here, so a caller that reuses it gets the earlier entries too.
        /// </summary>
        private void InitPersonDeclareInfoParamterList(string strDeclareTypeNum,
string strID,string strPersonID, DataSet ds, ref ArrayList list, out string strSQL)
{
    // strSQL is an out parameter, so it must be assigned on every path. The empty string covers an
    // unknown declare type. p only carries the name and value into CreateParamter and is replaced
    // for every field.
    strSQL = ""; Paramter p = null; IDataParameter idp = null;

    // Codes are compared as exact strings. " 1" or an integer formatted some other way falls
    // through to no statement.
    if (strDeclareTypeNum == "1")//首次注册
    {
        // First registration writes 44 columns. The parameters below are appended in the same
        // order as the values list. Keep both lists in step when adding or removing a column,
        // because a provider that binds by position ignores the names.
        strSQL = @"insert into ZCRY_tbPersonDeclareInfo(DeclareInfoNum,
PersonID,SpecialtyTypeNum,DeclareTypeNum,DeclareStateNum,
PersonCard,PersonCardTypeNum,NationNum,SexTypeID,Birthday,
LinkPhone,Mobile,EducationSchool,Specialty,SchoolLevelNum,
SchoolDegreeNum,EduEndDate,DuringYear,TechTitleNum,TechTitleStartDate,
GainTitleTypeNum,GainTitleDate,IsHouseEvaluate,IsCityProgaraming,IsCostEngineer,
IsHouseBroker,IsSupervisorEngineer,IsConstructEngineer,OtherEngineer1,Punishment,
Encouragement,PersonName,LicenceCode,CorpGUID,CorpName,
ProvinceNum,CityNum,Address,PostCode,CallingTypeNum,
IsProvincePerson,JOBSTARTDATE,ProposerDate,UserNum) values(@DeclareInfoNum,
@PersonID,@SpecialtyTypeNum,@DeclareTypeNum,@DeclareStateNum,
@PersonCard,@PersonCardTypeNum,@NationNum,@SexTypeID,@Birthday,
@LinkPhone,@Mobile,@EducationSchool,@Specialty,@SchoolLevelNum,
@SchoolDegreeNum,@EduEndDate,@DuringYear,@TechTitleNum,@TechTitleStartDate,
@GainTitleTypeNum,@GainTitleDate,@IsHouseEvaluate,@IsCityProgaraming,@IsCostEngineer,
@IsHouseBroker,@IsSupervisorEngineer,@IsConstructEngineer,@OtherEngineer1,@Punishment,
@Encouragement,@PersonName,@LicenceCode,@CorpGUID,@CorpName,
@ProvinceNum,@CityNum,@Address,@PostCode,@CallingTypeNum,
@IsProvincePerson,@JOBSTARTDATE,@ProposerDate,@UserNum)";

        // The row key and the person key come from the caller, not from the form row. Every branch
        // starts with these same two parameters.
        p = new Paramter(); p.ParameterName = "@DeclareInfoNum"; p.Value = strID;
        // Each parameter is built by m_UserInfo.CreateParamter from the name and value. Only the
        // returned IDataParameter is kept, so the Paramter object is just a holder for one field
        // and is dropped when the next field starts. Ordinary fields pass -1 as the third argument
        // in this branch.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        // ArrayList.Add appends at the end, so the order of these Add calls is the order of the
        // parameters. If the caller passes an empty list, @DeclareInfoNum lands at index 0, in
        // line with DeclareInfoNum as the first column. A null list throws here on the first Add,
        // but an unknown declare type never reaches any Add.
        list.Add(idp);
        // strPersonID goes to CreateParamter as given, with no ToString or blank check. Whatever
        // the caller passes becomes column 2 in every branch.
        p = new Paramter(); p.ParameterName = "@PersonID"; p.Value = strPersonID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        // A list that started empty now holds 2 entries. The other 42 in this branch come from the
        // form row, except UserNum, which comes from m_UserInfo, for 44 in all.
        list.Add(idp);
        // Calling ToString on a DBNull cell gives an empty string. Fields read this way are stored
        // as "" rather than NULL when the form leaves them blank.
        p = new Paramter(); p.ParameterName = "@SpecialtyTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SpecialtyTypeNum"].ToString();
        // Each field looks up the table and row 0 again, so every value in one call comes from the
        // same first row and any further rows are ignored. For a numeric code cell, ToString gives
        // its plain text: an Int32 cell holding 2 becomes "2".
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // The stored DeclareTypeNum is the row's own cell text, not strDeclareTypeNum. The
        // argument only picks the column set, and nothing compares the two. If a later column is
        // missing from the row, the exception leaves list holding every parameter added before it.
        p = new Paramter(); p.ParameterName = "@DeclareTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@DeclareStateNum";
        // Only a real DBNull becomes NULL here. An empty string in the cell is compared as an
        // object, so it is not DBNull and is passed on as "".
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"] == DBNull.Value) p.Value = DBNull.Value;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"].ToString();
        // Either DBNull or the cell's text reaches CreateParamter here, never a C# null. The date
        // fields further down use null for a missing value instead.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // All five statements open with the same seven columns in the same order. PersonCard and
        // PersonCardTypeNum are therefore columns 6 and 7 in every branch, and both are sent as
        // cell text with no blank check.
        p = new Paramter(); p.ParameterName = "@PersonCard"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCard"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonCardTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCardTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // NationNum is read only in this branch, as column 8. It pushes SexTypeID to column 9
        // here, while the other four branches have SexTypeID at column 8.
        p = new Paramter(); p.ParameterName = "@NationNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["NationNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@SexTypeID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SexTypeID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // @Birthday is column 10 and is read only in this branch. It is the first parameter here
        // whose value may be a C# null rather than DBNull.
        p = new Paramter(); p.ParameterName = "@Birthday";
        // A missing birthday is passed as a plain null, not DBNull. The cell value is otherwise
        // handed over as its own object, not as a string, so its date type is kept. Date
        // parameters use 2 as the third argument where other fields use -1.
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Birthday"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Birthday"];
        // Here 2 is paired with the raw cell object. EduEndDate below instead sends text with -1.
        // A new date field copied from either line brings that line's handling with it, so pick
        // the one whose stored form is wanted.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, 2);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@LinkPhone";
        // A blank cell and a DBNull cell both end up as NULL, because the test is on the ToString
        // text. The same pattern is used for the other optional text fields.
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString();
        else p.Value = DBNull.Value;
        // Worked example of the ToString test: a cell holding "0" gives "0" and is kept, while a
        // cell holding "" or DBNull gives "" and becomes DBNull. Nothing trims whitespace, so a
        // cell holding a single space is kept as a one-space value.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Mobile";
        // Mobile uses the same test as LinkPhone. The two are columns 11 and 12 in this branch and
        // columns 9 and 10 in the other four, where no Birthday comes before them.
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // EducationSchool, Specialty, SchoolLevelNum and SchoolDegreeNum are columns 13 to 16 and
        // are read only in this branch. A form table used only for other declare types does not
        // need these columns.
        p = new Paramter(); p.ParameterName = "@EducationSchool"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["EducationSchool"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Specialty"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Specialty"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@SchoolLevelNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SchoolLevelNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@SchoolDegreeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SchoolDegreeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // EduEndDate, TechTitleStartDate and GainTitleDate go through ToString with -1, unlike
        // Birthday. They reach the database as text, and a blank becomes "" rather than NULL.
        p = new Paramter(); p.ParameterName = "@EduEndDate"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["EduEndDate"].ToString();
        // EduEndDate is column 17. It is sent as text, so its format follows the cell type's
        // ToString: a DateTime cell gives date-and-time text formatted by the current culture, not
        // an ISO date.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // DuringYear is column 18 and is sent as text with no blank check. An empty or DBNull cell
        // therefore reaches CreateParamter as "".
        p = new Paramter(); p.ParameterName = "@DuringYear"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DuringYear"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // TechTitleNum, TechTitleStartDate, GainTitleTypeNum and GainTitleDate are columns 19 to
        // 22 and, like the education fields, are read only in this branch.
        p = new Paramter(); p.ParameterName = "@TechTitleNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["TechTitleNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@TechTitleStartDate"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["TechTitleStartDate"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@GainTitleTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["GainTitleTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@GainTitleDate"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["GainTitleDate"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // The Is... flag columns are sent as the text of the cell. A DBNull flag becomes "".
        p = new Paramter(); p.ParameterName = "@IsHouseEvaluate"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsHouseEvaluate"].ToString();
        // The six flags fill columns 23 to 28 here. A Boolean cell is sent as "True" or "False"
        // through ToString, not as 1 or 0.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // IsCityProgaraming must be spelled the same way in the statement, the parameter name and
        // the form column. Otherwise the row lookup throws or the placeholder has no matching
        // parameter.
        p = new Paramter(); p.ParameterName = "@IsCityProgaraming"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsCityProgaraming"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // IsCostEngineer, IsHouseBroker and IsSupervisorEngineer are sent only for declare types
        // "1" and "2". Branches "3" and "4" keep just the first two flags, and branch "5" sends
        // none.
        p = new Paramter(); p.ParameterName = "@IsCostEngineer"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsCostEngineer"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@IsHouseBroker"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsHouseBroker"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@IsSupervisorEngineer"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsSupervisorEngineer"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);

        // IsConstructEngineer is read only in this branch, as column 28. Branch "2" sends
        // IsOtherEngineer in the matching place after IsSupervisorEngineer.
        p = new Paramter(); p.ParameterName = "@IsConstructEngineer"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsConstructEngineer"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // OtherEngineer1 is column 29 and is read only in this branch. Unlike the flags above it
        // goes through the blank test, so an empty entry is sent as DBNull rather than "".
        p = new Paramter(); p.ParameterName = "@OtherEngineer1";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["OtherEngineer1"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OtherEngineer1"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // Punishment and Encouragement are columns 30 and 31 here. Only branches "1" to "3"
        // include them. The employer change and renewal statements leave both columns out, so
        // those rows get whatever the table gives an omitted column.
        p = new Paramter(); p.ParameterName = "@Punishment";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Punishment"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Punishment"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Encouragement";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Encouragement"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Encouragement"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // PersonName is column 32. In every branch it is sent as text with no blank check, so a
        // missing name is stored as "".
        p = new Paramter(); p.ParameterName = "@PersonName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // In this branch and in branch "2", LicenceCode comes right after PersonName, here as
        // column 33. Branches "3" to "5" move it after IsProvincePerson.
        p = new Paramter(); p.ParameterName = "@LicenceCode";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["LicenceCode"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LicenceCode"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // CorpGUID is column 34 and is sent as cell text. A Guid cell becomes its 36-character
        // hyphenated form, and a DBNull cell becomes "" rather than an empty GUID.
        p = new Paramter(); p.ParameterName = "@CorpGUID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpGUID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // CorpName, ProvinceNum, CityNum, Address, PostCode and CallingTypeNum keep the same
        // relative order in all five branches. Here they are columns 35 to 40, and all are sent as
        // text without a blank check.
        p = new Paramter(); p.ParameterName = "@CorpName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProvinceNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProvinceNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CityNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CityNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Address"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Address"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PostCode"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PostCode"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CallingTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CallingTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // IsProvincePerson is passed as the raw cell object without ToString. DBNull and the
        // column's own type reach CreateParamter unchanged. All five branches handle it this way.
        p = new Paramter(); p.ParameterName = "@IsProvincePerson"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsProvincePerson"];
        // IsProvincePerson is column 41. It is the only flag in this branch that can reach
        // CreateParamter as DBNull, because the others are converted with ToString.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // A blank job start date becomes NULL. Any other value is sent as the text of the cell.
        p = new Paramter(); p.ParameterName = "@JOBSTARTDATE"; if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["JOBSTARTDATE"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["JOBSTARTDATE"].ToString();
        else p.Value = DBNull.Value;
        // JOBSTARTDATE is column 42 and is read only in this branch. A form used for declare type
        // "1" must carry that column or the row indexer throws.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProposerDate";
        // Same null handling as Birthday. The application date keeps the cell's own type.
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"];
        // ProposerDate is column 43. In every branch it is the last value read from the form, just
        // before UserNum.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, 2);
        list.Add(idp);
        // UserNum records the logged-in user who filed the application, taken from m_UserInfo
        // rather than from the form. The form cannot set it.
        p = new Paramter(); p.ParameterName = "@UserNum"; p.Value = m_UserInfo.UserID;
        // UserNum is column 44. UserID is handed over as it is, without ToString, so its own type
        // reaches CreateParamter.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        // This is the 44th Add in this branch. A caller that began with an empty list can compare
        // list.Count with the 44 placeholders in strSQL.
        list.Add(idp);

    }
    else if (strDeclareTypeNum == "2")//证书遗失补办
    {
        // Lost-certificate reissue writes 36 columns. Unlike first registration, it carries
        // IsOtherEngineer, Remarks and the previous employer and certificate fields. It has no
        // education, title or birth date. The order of the parameters below must match this values
        // list.
        strSQL = @"insert into ZCRY_tbPersonDeclareInfo(DeclareInfoNum,
PersonID,SpecialtyTypeNum,DeclareTypeNum,DeclareStateNum,
PersonCard,PersonCardTypeNum,SexTypeID,LinkPhone,Mobile,
IsHouseEvaluate,IsCityProgaraming,IsCostEngineer,IsHouseBroker,IsSupervisorEngineer,
IsOtherEngineer,Remarks,Punishment,Encouragement,PersonName,
LicenceCode,CorpGUID,CorpName,ProvinceNum,CityNum,
Address,PostCode,CallingTypeNum,IsProvincePerson,OldCorpGUID,
OldCorpName,OldRegCertNum,OldRegStampNum,OldStampEffectDate,ProposerDate,UserNum)
values(@DeclareInfoNum,
@PersonID,@SpecialtyTypeNum,@DeclareTypeNum,@DeclareStateNum,
@PersonCard,@PersonCardTypeNum,@SexTypeID,@LinkPhone,@Mobile,
@IsHouseEvaluate,@IsCityProgaraming,@IsCostEngineer,@IsHouseBroker,@IsSupervisorEngineer,
@IsOtherEngineer,@Remarks,@Punishment,@Encouragement,@PersonName,
@LicenceCode,@CorpGUID,@CorpName,@ProvinceNum,@CityNum,
@Address,@PostCode,@CallingTypeNum,@IsProvincePerson,@OldCorpGUID,
@OldCorpName,@OldRegCertNum,@OldRegStampNum,@OldStampEffectDate,@ProposerDate,@UserNum)";

        // Columns 1 to 7 are built exactly as in first registration, from the same two caller keys
        // and the same five form cells. A list that starts empty ends this branch with 36 entries.
        p = new Paramter(); p.ParameterName = "@DeclareInfoNum"; p.Value = strID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonID"; p.Value = strPersonID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@SpecialtyTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SpecialtyTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@DeclareTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@DeclareStateNum";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"] == DBNull.Value) p.Value = DBNull.Value;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonCard"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCard"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonCardTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCardTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // SexTypeID is column 8 from here on. Branches "2" to "5" have no NationNum ahead of it.
        p = new Paramter(); p.ParameterName = "@SexTypeID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SexTypeID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // LinkPhone and Mobile are columns 9 and 10 and follow the same blank-to-DBNull rule as
        // before. No Birthday is sent for this declare type.
        p = new Paramter(); p.ParameterName = "@LinkPhone";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Mobile";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // Columns 11 to 15 are the same five flags as in first registration and in the same order,
        // each sent as cell text. IsConstructEngineer is not part of this statement.
        p = new Paramter(); p.ParameterName = "@IsHouseEvaluate"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsHouseEvaluate"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@IsCityProgaraming"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsCityProgaraming"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@IsCostEngineer"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsCostEngineer"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@IsHouseBroker"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsHouseBroker"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@IsSupervisorEngineer"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsSupervisorEngineer"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // IsOtherEngineer is read only in this branch, so only forms for declare type "2" need
        // that column.
        p = new Paramter(); p.ParameterName = "@IsOtherEngineer"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsOtherEngineer"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // A blank Remarks becomes NULL, like the other optional text fields.
        p = new Paramter(); p.ParameterName = "@Remarks";
        // Remarks is column 17 and is read only in this branch. The form table needs that column
        // only when the declare type is "2".
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Remarks"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Remarks"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // Punishment and Encouragement are columns 18 and 19, each mapped from a blank to DBNull
        // as in first registration.
        p = new Paramter(); p.ParameterName = "@Punishment";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Punishment"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Punishment"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Encouragement";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Encouragement"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Encouragement"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // PersonName is column 20 and LicenceCode column 21, the same adjacent pair as in first
        // registration.
        p = new Paramter(); p.ParameterName = "@PersonName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@LicenceCode";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["LicenceCode"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LicenceCode"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // CorpGUID through CallingTypeNum fill columns 22 to 28 here, in the same order and with
        // the same text handling as in first registration.
        p = new Paramter(); p.ParameterName = "@CorpGUID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpGUID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CorpName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProvinceNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProvinceNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CityNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CityNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Address"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Address"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PostCode"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PostCode"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CallingTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CallingTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // IsProvincePerson is column 29 and is passed as the raw cell object.
        p = new Paramter(); p.ParameterName = "@IsProvincePerson"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsProvincePerson"];
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // The previous employer and certificate numbers go through ToString, so a blank is stored
        // as "" rather than NULL.
        p = new Paramter(); p.ParameterName = "@OldCorpGUID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldCorpGUID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // OldCorpName is column 31. It is read from the mixed-case column, sent through ToString
        // and not blank-tested, so an empty previous employer is "" here but DBNull in branches
        // "4" and "5".
        p = new Paramter(); p.ParameterName = "@OldCorpName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldCorpName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // OldRegCertNum and OldRegStampNum are columns 32 and 33. Branches "3" to "5" send them
        // the same way, as text with no blank test.
        p = new Paramter(); p.ParameterName = "@OldRegCertNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldRegCertNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@OldRegStampNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldRegStampNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@OldStampEffectDate";
        // The previous stamp date follows the same null handling as the application date.
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldStampEffectDate"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldStampEffectDate"];
        // OldStampEffectDate is column 34 and is paired with 2 as the third argument. The value is
        // either null or the cell's own object.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, 2);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProposerDate";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"];
        // ProposerDate is column 35 and uses the same null-or-raw-object handling as the previous
        // stamp date.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, 2);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@UserNum"; p.Value = m_UserInfo.UserID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        // This is the 36th and last Add for declare type "2", one for each placeholder in the
        // statement.
        list.Add(idp);
    }
    else if (strDeclareTypeNum == "3")//个人变更
    {
        // Personal change writes 29 columns. It has no other-engineer flags beyond house
        // evaluation and city planning, and no remarks or previous employer.
        strSQL = @"insert into ZCRY_tbPersonDeclareInfo(DeclareInfoNum,
PersonID,SpecialtyTypeNum,DeclareTypeNum,DeclareStateNum,
PersonCard,PersonCardTypeNum,SexTypeID,LinkPhone,Mobile,
IsHouseEvaluate,IsCityProgaraming,Punishment,Encouragement,PersonName,
CorpGUID,CorpName,ProvinceNum,CityNum,Address,
PostCode,CallingTypeNum,IsProvincePerson,LicenceCode,OldRegCertNum,
OldRegStampNum,OldStampEffectDate,ProposerDate,UserNum)
values(@DeclareInfoNum,
@PersonID,@SpecialtyTypeNum,@DeclareTypeNum,@DeclareStateNum,
@PersonCard,@PersonCardTypeNum,@SexTypeID,@LinkPhone,@Mobile,
@IsHouseEvaluate,@IsCityProgaraming,@Punishment,@Encouragement,@PersonName,
@CorpGUID,@CorpName,@ProvinceNum,@CityNum,@Address,
@PostCode,@CallingTypeNum,@IsProvincePerson,@LicenceCode,@OldRegCertNum,
@OldRegStampNum,@OldStampEffectDate,@ProposerDate,@UserNum)";

        // Personal change opens with the same seven parameters as every other branch. A list that
        // starts empty ends this branch with 29 entries.
        p = new Paramter(); p.ParameterName = "@DeclareInfoNum"; p.Value = strID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonID"; p.Value = strPersonID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@SpecialtyTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SpecialtyTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@DeclareTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@DeclareStateNum";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"] == DBNull.Value) p.Value = DBNull.Value;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonCard"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCard"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonCardTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCardTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // SexTypeID is column 8 here, with LinkPhone and Mobile following at 9 and 10.
        p = new Paramter(); p.ParameterName = "@SexTypeID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SexTypeID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@LinkPhone";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Mobile";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // Only two flags are sent for this declare type, IsHouseEvaluate and IsCityProgaraming, as
        // columns 11 and 12. Both are sent as cell text.
        p = new Paramter(); p.ParameterName = "@IsHouseEvaluate"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsHouseEvaluate"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@IsCityProgaraming"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsCityProgaraming"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // Punishment and Encouragement are columns 13 and 14. Personal change is the last branch
        // that sends them.
        p = new Paramter(); p.ParameterName = "@Punishment";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Punishment"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Punishment"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Encouragement";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Encouragement"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Encouragement"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // PersonName is column 15, and CorpGUID through CallingTypeNum follow as columns 16 to 22
        // in the shared order.
        p = new Paramter(); p.ParameterName = "@PersonName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CorpGUID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpGUID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CorpName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProvinceNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProvinceNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CityNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CityNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Address"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Address"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PostCode"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PostCode"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CallingTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CallingTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // IsProvincePerson is column 23. LicenceCode comes after it at column 24, unlike branches
        // "1" and "2", where LicenceCode comes before CorpGUID.
        p = new Paramter(); p.ParameterName = "@IsProvincePerson"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsProvincePerson"];
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // In this branch and in branches "4" and "5", LicenceCode is sent as text with no blank
        // check. An empty licence code is stored as "", while branches "1" and "2" turn it into
        // NULL.
        p = new Paramter(); p.ParameterName = "@LicenceCode"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LicenceCode"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // OldRegCertNum and OldRegStampNum are columns 25 and 26. This statement has no
        // OldCorpGUID or OldCorpName.
        p = new Paramter(); p.ParameterName = "@OldRegCertNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldRegCertNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@OldRegStampNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldRegStampNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@OldStampEffectDate";
        // Same null handling as the other date cells. The old stamp date keeps its own type.
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldStampEffectDate"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldStampEffectDate"];
        // OldStampEffectDate is column 27 and is paired with 2, the same as in branch "2".
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, 2);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProposerDate";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"];
        // ProposerDate is column 28, the last form value read, which leaves UserNum as column 29.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, 2);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@UserNum"; p.Value = m_UserInfo.UserID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        // This is the 29th Add. Counting the placeholders in this statement gives the same 29.
        list.Add(idp);

    }
    else if (strDeclareTypeNum == "4")//注册聘用单位变更
    {
        // Employer change writes 28 columns. The previous employer name is bound as @OLDCORPNAME
        // and read from the "OLDCORPNAME" column in upper case, while branch "2" uses
        // "OldCorpName". Keep the spelling that matches the form table's column.
        strSQL = @"insert into ZCRY_tbPersonDeclareInfo(DeclareInfoNum,
PersonID,SpecialtyTypeNum,DeclareTypeNum,DeclareStateNum,
PersonCard,PersonCardTypeNum,SexTypeID,LinkPhone,Mobile,
IsHouseEvaluate,IsCityProgaraming,OLDCORPNAME,PersonName,
CorpGUID,CorpName,ProvinceNum,CityNum,Address,
PostCode,CallingTypeNum,IsProvincePerson,LicenceCode,OldRegCertNum,
OldRegStampNum,OldStampEffectDate,ProposerDate,UserNum)
values(@DeclareInfoNum,
@PersonID,@SpecialtyTypeNum,@DeclareTypeNum,@DeclareStateNum,
@PersonCard,@PersonCardTypeNum,@SexTypeID,@LinkPhone,@Mobile,
@IsHouseEvaluate,@IsCityProgaraming,@OLDCORPNAME,@PersonName,
@CorpGUID,@CorpName,@ProvinceNum,@CityNum,@Address,
@PostCode,@CallingTypeNum,@IsProvincePerson,@LicenceCode,@OldRegCertNum,
@OldRegStampNum,@OldStampEffectDate,@ProposerDate,@UserNum)";

        // Employer change opens with the same seven parameters. A list that starts empty ends this
        // branch with 28 entries.
        p = new Paramter(); p.ParameterName = "@DeclareInfoNum"; p.Value = strID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonID"; p.Value = strPersonID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@SpecialtyTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SpecialtyTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@DeclareTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@DeclareStateNum";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"] == DBNull.Value) p.Value = DBNull.Value;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonCard"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCard"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonCardTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCardTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@SexTypeID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SexTypeID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@LinkPhone";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Mobile";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // IsHouseEvaluate and IsCityProgaraming are columns 11 and 12 here, the same two flags as
        // in personal change.
        p = new Paramter(); p.ParameterName = "@IsHouseEvaluate"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsHouseEvaluate"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@IsCityProgaraming"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsCityProgaraming"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // A blank previous employer name becomes NULL.
        p = new Paramter(); p.ParameterName = "@OLDCORPNAME"; if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["OLDCORPNAME"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OLDCORPNAME"].ToString();
        else p.Value = DBNull.Value;
        // @OLDCORPNAME is column 13, between the two flags and PersonName. This statement has no
        // Punishment or Encouragement, so PersonName moves up to column 14.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // CorpGUID through CallingTypeNum are columns 15 to 21, with the same text handling as in
        // the other branches.
        p = new Paramter(); p.ParameterName = "@CorpGUID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpGUID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CorpName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProvinceNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProvinceNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CityNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CityNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Address"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Address"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PostCode"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PostCode"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CallingTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CallingTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // IsProvincePerson is column 22, and LicenceCode follows at 23 as text with no blank test.
        p = new Paramter(); p.ParameterName = "@IsProvincePerson"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsProvincePerson"];
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@LicenceCode"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LicenceCode"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // OldRegCertNum and OldRegStampNum are columns 24 and 25, sent as cell text.
        p = new Paramter(); p.ParameterName = "@OldRegCertNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldRegCertNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@OldRegStampNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldRegStampNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@OldStampEffectDate";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldStampEffectDate"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldStampEffectDate"];
        // OldStampEffectDate is column 26 and is passed as null or as the cell's own object.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, 2);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProposerDate";

        // ProposerDate is column 27. It is read with the same DBNull-to-null test used for the
        // other date cells.
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"];
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@UserNum"; p.Value = m_UserInfo.UserID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        // This is the 28th and last Add for declare type "4", one for each placeholder.
        list.Add(idp);

    }
    else if (strDeclareTypeNum == "5")//延续注册
    {
        // Renewal writes 26 columns. It drops all Is... qualification flags and keeps the previous
        // employer name and certificate fields.
        strSQL = @"insert into ZCRY_tbPersonDeclareInfo(DeclareInfoNum,
PersonID,SpecialtyTypeNum,DeclareTypeNum,DeclareStateNum,
PersonCard,PersonCardTypeNum,SexTypeID,LinkPhone,Mobile,
OLDCORPNAME,PersonName,
CorpGUID,CorpName,ProvinceNum,CityNum,Address,
PostCode,CallingTypeNum,IsProvincePerson,LicenceCode,OldRegCertNum,
OldRegStampNum,OldStampEffectDate,ProposerDate,UserNum)
values(@DeclareInfoNum,
@PersonID,@SpecialtyTypeNum,@DeclareTypeNum,@DeclareStateNum,
@PersonCard,@PersonCardTypeNum,@SexTypeID,@LinkPhone,@Mobile,
@OLDCORPNAME,@PersonName,
@CorpGUID,@CorpName,@ProvinceNum,@CityNum,@Address,
@PostCode,@CallingTypeNum,@IsProvincePerson,@LicenceCode,@OldRegCertNum,
@OldRegStampNum,@OldStampEffectDate,@ProposerDate,@UserNum)";

        // Renewal opens with the same seven parameters as every other branch. A list that starts
        // empty ends this branch with 26 entries.
        p = new Paramter(); p.ParameterName = "@DeclareInfoNum"; p.Value = strID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonID"; p.Value = strPersonID;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@SpecialtyTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SpecialtyTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@DeclareTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@DeclareStateNum";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"] == DBNull.Value) p.Value = DBNull.Value;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["DeclareStateNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonCard"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCard"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PersonCardTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonCardTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@SexTypeID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["SexTypeID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // LinkPhone and Mobile are columns 9 and 10. No flags follow them in this statement.
        p = new Paramter(); p.ParameterName = "@LinkPhone";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LinkPhone"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Mobile";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Mobile"].ToString();
        else p.Value = DBNull.Value;
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);

        // Same as the employer change branch: a blank previous employer name becomes NULL.
        p = new Paramter(); p.ParameterName = "@OLDCORPNAME"; if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["OLDCORPNAME"].ToString() != "") p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OLDCORPNAME"].ToString();
        else p.Value = DBNull.Value;
        // @OLDCORPNAME is column 11. With no Is... flags here, the previous employer name comes
        // straight after Mobile.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // PersonName is column 12, and CorpGUID through CallingTypeNum follow as columns 13 to 19.
        p = new Paramter(); p.ParameterName = "@PersonName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PersonName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CorpGUID"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpGUID"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CorpName"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CorpName"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProvinceNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProvinceNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CityNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CityNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@Address"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["Address"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@PostCode"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["PostCode"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@CallingTypeNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["CallingTypeNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // IsProvincePerson is column 20 and LicenceCode is column 21. As in branches "3" and "4",
        // the licence code goes after the province flag.
        p = new Paramter(); p.ParameterName = "@IsProvincePerson"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["IsProvincePerson"];
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@LicenceCode"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["LicenceCode"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        // OldRegCertNum and OldRegStampNum are columns 22 and 23, each sent as cell text with no
        // blank test.
        p = new Paramter(); p.ParameterName = "@OldRegCertNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldRegCertNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@OldRegStampNum"; p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldRegStampNum"].ToString();
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@OldStampEffectDate";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldStampEffectDate"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["OldStampEffectDate"];
        // OldStampEffectDate is column 24 and is paired with 2. A DBNull cell is passed on as
        // null.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, 2);
        list.Add(idp);
        p = new Paramter(); p.ParameterName = "@ProposerDate";
        if (ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"] == DBNull.Value) p.Value = null;
        else p.Value = ds.Tables["tbPersonDeclareInfo"].Rows[0]["ProposerDate"];
        // ProposerDate is column 25 and is handled the same way as the previous stamp date.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, 2);
        list.Add(idp);
        // Every branch ends with UserNum, so the filing user is always recorded whichever declare
        // type is chosen.
        p = new Paramter(); p.ParameterName = "@UserNum"; p.Value = m_UserInfo.UserID;
        // This is the 26th and last Add for renewal. A list that started empty now holds 26
        // entries, one for each placeholder in strSQL.
        idp = m_UserInfo.CreateParamter(p.ParameterName, p.Value, -1);
        list.Add(idp);
    }
}

		#endregion

		#endregion
	}
}
