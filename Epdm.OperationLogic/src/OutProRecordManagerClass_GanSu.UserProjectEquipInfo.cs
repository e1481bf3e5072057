/*
 * Builds one DataSet for a company report: a filtered list of technical staff, the company's basic
 * record, its latest branch record, its certificates, a built text summary of those certificates,
 * and staff head counts. The SQL text is chosen by m_UserInfo.DataType: the default form, or the
 * SQLite or Access form where date and substring functions or join syntax differ. One adapter is
 * reused, with its select text reassigned before each fill. The summary and the counts are written
 * onto the first tbCorpBasicInfo row. Any exception returns null with its message in strErrMsg,
 * and the adapter and connection are closed in every path after the open.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing.Imaging;


using BelralinDataBaseProxy;
using Common;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 工程技术人员基本信息、工程技术人员技术信息、工程技术人员变更记录、工程技术人员注册记录、从业单位资质简要信息
    /// 以及通过从业单位读取其他信息以及从业单位附设分支机构的相关信息
    /// </summary>
    public partial class OutProRecordManagerClass_GanSu
    {
        /// <summary>
        /// 读取数据集
        /// </summary>
        public DataSet ReadUserProjectEquipInfoDataSet(out string strErrMsg)
        {
            #region 初始化字符串
            // Cleared first so callers see an empty message on success; it is overwritten by
            // InitConnection or by the catch block on failure.
            strErrMsg = "";

            // Declared outside the try so the finally block can release them whether the reads
            // succeed or throw.
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet myDataSet = null;

            // {0} receives today's date as yyyy-MM-dd and {1} the current year number. Age is the
            // current year minus the birth year, so the month is ignored: someone born 60 years
            // before the current year is kept and someone born 61 years before is dropped.
            // NOWSPECIALITYBDATE is subtracted straight from the year number, so a value 10 below
            // the current year passes the workyear >= 10 test. substring(x,3,3) takes up to three
            // characters from the third one on, so '3' matches only when nothing follows the third
            // character.
            string strSql1 = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,
tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,
tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname,
tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,
({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday,
({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear 
from tbUserInfo tbUserInfo 
left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum 
left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum 
left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum 
left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum 
left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM 

where ( tbUserInfo.isbackup is not null or tbUserInfo.UserNum in (select UserNum from tbregthing where AvailabilityDate  is NULL or  AvailabilityDate >='{0}')) and {1}-year(tbUserInfo.birthday)<=60 
 and {1}-tbUserInfo.NOWSPECIALITYBDATE>=10 
 and(( substring(tbUserInfo.techtitlenum,3,3)='3') 
  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') 
   or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))
   order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

            // SQLite has no year() or substring(), so strftime('%Y', ...) and substr are used
            // instead; the filter and the output columns stay the same.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql1 = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,
tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,
tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname,
tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,
({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday,
({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear 
from tbUserInfo tbUserInfo 
left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum 
left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum 
left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum 
left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum 
left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM 

where ( tbUserInfo.isbackup is not null or tbUserInfo.UserNum in (select UserNum from tbregthing where AvailabilityDate  is NULL or  AvailabilityDate >='{0}')) and {1}-strftime('%Y',tbUserInfo.birthday)<=60 
 and {1}-tbUserInfo.NOWSPECIALITYBDATE>=10 
 and(( substr(tbUserInfo.techtitlenum,3,3)='3') 
  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,3)='1') 
   or substr(tbUserInfo.TechtitleNum,3,3) in ('1','2'))  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // Access requires each LEFT JOIN to be wrapped in its own parentheses and uses Mid for
            // substrings. This block replaces the SQLite text too, but the two DataType tests
            // cannot both be true.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql1 = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,
tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,
tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname,
tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,
({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday,
({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear 
from (((((tbUserInfo 
left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) 
left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) 
left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) 
left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum) 
left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM) 

where ( tbUserInfo.isbackup is not null or tbUserInfo.UserNum in (select UserNum from tbregthing where AvailabilityDate  is NULL or  AvailabilityDate >='{0}')) and {1}-year(tbUserInfo.birthday)<=60 
 and {1}-tbUserInfo.NOWSPECIALITYBDATE>=10 
 and(( Mid(tbUserInfo.techtitlenum,3,3)='3') 
  or tbUserInfo.UserNum in (select UserNum from tbregthing where Mid(REGENGINEERTYPENUM,3,3)='1') 
   or Mid(tbUserInfo.TechtitleNum,3,3) in ('1','2'))  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }

            // Every certificate row is read unfiltered into the returned set; the filtered copy
            // used for the summary text is read separately further down.
            string strSql2 = @"select * from tbCorpCertInfo ";

            // The aliases give tbCorpBasicInfo extra columns under the names later readers expect
            // (for example, OfficePhone also appears as LinkPhone). The left joins keep the
            // company row even when its economic-type or principal-unit code has no dictionary
            // entry.
            string strSql3 = @"select A.*,A.OwnerDepart as UpManageDepart,A.CorpBirthYear as CorpBirthDate,A.FirstBirthYear as FirstBirthDate,A.Postalcode as PostCode,A.OfficePhone as LinkPhone,A.LegalManTechTitle as LegalManTitle,A.TechManTechTitle as TechManTitle, B.EconTypeName,C.PrincipalUnitName from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum";
            // Only rows carrying the largest RecordNum are returned, so the set holds just the
            // newest branch record, or several rows if that number repeats.
            string strCorpBranchSql = @"Select A.*,C.PrincipalUnitName from GS_DQCorpBranchBasicInfo A left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum  where A.RecordNum in (Select Max(RecordNum) from GS_DQCorpBranchBasicInfo)";
            #endregion

            // The connection is opened before the try, so a failed open returns null at once with
            // InitConnection's message and never reaches the finally block.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                #region 1 - 读取若干数据集
                // The same command serves both the adapter fills and the direct ExecuteScalar
                // counts below, so each later step must set its CommandText before running.
                cmd = m_UserInfo.CreateCommand();

                myDataSet = new DataSet();
                // The adapter's select text is overwritten before every fill, so the order of
                // fills matters only in that each table must be filled right after its own text is
                // set.
                da = m_UserInfo.CreateDataAdapter(cmd);

                // Today's date and year are formatted straight into the SQL text rather than bound
                // as parameters, which is why all three dialect strings share the {0}/{1} slots.
                da.SelectCommand.CommandText = string.Format(strSql1, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);//赋值查询人员语句
                m_UserInfo.DataAdapterFill(da, myDataSet, "tbUserInfo1");

                // The shared adapter and data set are handed over, so any tables that method adds
                // land in the same returned set. The adapter's select text may have changed
                // afterwards; the next fill sets its own text.
                ReadProjectEquipInfoDataSet(da, ref myDataSet);

                // Added empty, so every row starts with DBNull here; the column exists only for a
                // caller's selection UI to fill in.
                myDataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));

                // Filled one row at a time. GetUserRegEngineerType is called once per person, so
                // the cost grows with the number of rows returned by the staff query.
                myDataSet.Tables["tbUserInfo1"].Columns.Add("EngineerRegType", typeof(string));
                foreach (DataRow row in myDataSet.Tables["tbUserInfo1"].Rows)
                {
                    row["EngineerRegType"] = GetUserRegEngineerType(row["UserNum"].ToString());
                }
                // From here on the returned set gains tbCorpBasicInfo, GS_DQCorpBranchBasicInfo
                // and tbCorpCertInfo, in that order.
                da.SelectCommand.CommandText = strSql3;//赋值tbCorpBasicInfo语句
                m_UserInfo.DataAdapterFill(da, myDataSet, "tbCorpBasicInfo");

                da.SelectCommand.CommandText = strCorpBranchSql;//赋值GS_DQCorpBranchBasicInfo语句
                m_UserInfo.DataAdapterFill(da, myDataSet, "GS_DQCorpBranchBasicInfo");

                da.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(da, myDataSet, "tbCorpCertInfo");//读取表tbCorpCertInfo

                // The column must exist before Rows[0]["CertTradeRange"] is assigned below,
                // otherwise that assignment would throw.
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("CertTradeRange", typeof(string)); //增加该字段

                //读取专项发证情况
                DataSet tmpDataSet = new DataSet();
                // A second, throw-away DataSet holds the certificate rows used only to build the
                // summary text. Certificates of type '901' are left out of both this table and the
                // list table below.
                da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";//赋值查询语句
                m_UserInfo.DataAdapterFill(da, tmpDataSet, "tbCorpCertInfo");//读取表 tbCorpCertInfo
                // The trade-bound join matches on both the trade type and the bound number, so a
                // bound name is found only under its own trade type. The ordering puts each
                // certificate's primary trade first, then sorts by title level.
                da.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";//赋值查询语句
                m_UserInfo.DataAdapterFill(da, tmpDataSet, "tbCertListInfo");//读取表 tbCertListInfo

                // Collects the CertNum of every certificate having at least one list entry with
                // one of the trade-type codes below. These certificates are later split out from
                // the ordinary type-300 group.
                string strCertNum = "";
                // DataTable.Select runs in memory on the list table already read, not against the
                // database.
                DataRow[] rows = tmpDataSet.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (rows != null && rows.Length > 0)
                {
                    for (int i = 0; i < rows.Length; i++)
                    {
                        strCertNum += rows[i]["CertNum"].ToString() + ",";
                    }
                }
                // Turns the collected text into an IN list for later Select filters, for example
                // "5,7," becomes "(5,7)". A certificate with several matching entries appears
                // several times, which does not change the IN result. The numbers are inserted
                // without quotes.
                if (strCertNum.Trim() != "") strCertNum = "(" + strCertNum.Substring(0, strCertNum.Length - 1) + ")";

                // strRow gathers four labelled sections, each ended by a blank line. A section
                // with no certificates still writes its label, so the text always has all four
                // headings.
                string strCertInfo = "";
                string strRow = "";
                string strResult = "";
                strCertInfo = "工程勘察：";
                // Each entry is written as （CertCode）, then the description from
                // ReadCertPrintDescriptionForShow for that certificate's list rows, then an expiry
                // note when CertEffectDate is not DBNull. Entries follow each other with no
                // separator.
                rows = tmpDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                foreach (DataRow row in rows)
                {
                    strResult = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), tmpDataSet.Tables["tbCertListInfo"]);
                    if (row["CertEffectDate"] != System.DBNull.Value) strResult += "（有效期至" + ((DateTime)row["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strCertInfo += strResult;
                }
                strRow += strCertInfo + "\r\n\r\n";
                strResult = "";
                strCertInfo = "工程设计：";
                // When no certificate has the listed trade types, the IN list is empty and cannot
                // appear in a filter, so the plain type-300 filter is used and every type-300
                // certificate goes into this section.
                if (strCertNum.Trim() != "")
                    rows = tmpDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + strCertNum);
                else
                    rows = tmpDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");

                foreach (DataRow row in rows)
                {
                    strResult = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), tmpDataSet.Tables["tbCertListInfo"]);
                    if (row["CertEffectDate"] != System.DBNull.Value) strResult += "（有效期至" + ((DateTime)row["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strCertInfo += strResult;
                }
                strRow += strCertInfo + "\r\n\r\n";
                strResult = "";
                strCertInfo = "专项工程设计：";
                // The special design section is filled only when the IN list exists; otherwise
                // only its label is written.
                if (strCertNum.Trim() != "")
                {
                    rows = tmpDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + strCertNum);
                    foreach (DataRow row in rows)
                    {
                        strResult = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), tmpDataSet.Tables["tbCertListInfo"]);
                        if (row["CertEffectDate"] != System.DBNull.Value) strResult += "（有效期至" + ((DateTime)row["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                        strCertInfo += strResult;
                    }
                }
                strRow += strCertInfo + "\r\n\r\n";
                strResult = "";
                strCertInfo = "其他：";
                // Covers every certificate type except 200 and 300. Type 901 never appears here
                // because it was already excluded when tmpDataSet was read.
                rows = tmpDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                foreach (DataRow row in rows)
                {
                    strResult = "（" + row["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(row["CertTypeNum"].ToString(), row["CertNum"].ToString(), tmpDataSet.Tables["tbCertListInfo"]);
                    if (row["CertEffectDate"] != System.DBNull.Value) strResult += "（有效期至" + ((DateTime)row["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strCertInfo += strResult;
                }
                strRow += strCertInfo + "\r\n\r\n";
                // Rows[0] assumes tbCorpBasicInfo has a row; if it is empty this throws, and the
                // catch block returns null with the exception message.
                myDataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();
                myDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CertTradeRange"] = strRow;
                myDataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                // These count columns are added empty; one whose scalar query returns null or
                // DBNull stays DBNull.
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("TotalPeople", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechPeople", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("HTitle", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("MTitle", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("BTitle", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("TechBackbone", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("AArchitecture", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("BArchitecture", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("AStruct", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("BStruct", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("Geotech", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("ElseRegPeople", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("SheBeiReg", typeof(int));
                myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("DianQiReg", typeof(int));
                // The row is held in edit mode while the count columns are filled, and EndEdit
                // further down ends it.
                myDataSet.Tables["tbCorpBasicInfo"].Rows[0].BeginEdit();

                DataRow myNewRow = myDataSet.Tables["tbCorpBasicInfo"].Rows[0];

                // The command is reused from the adapter fills; clearing parameters ensures
                // nothing left over is sent with these plain-text count queries.
                cmd.Parameters.Clear();
                // A person counts as on duty when NowEngageDate is set and not after today and
                // NowEngageEDate is null or later than today. An end date equal to today excludes
                // the person from this total.
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo Where WorkThingNum in ('001','002','003') and NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                object MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["TotalPeople"] = int.Parse(MyTemp.ToString());//在岗人员总计
                // Unlike the total above, this uses >= on NowEngageEDate, so a person whose
                // engagement ends today is still counted here. The title counts below use the same
                // >= form.
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["TechPeople"] = int.Parse(MyTemp.ToString());//技术人员数目
                // The third character of TechTitleNum sets the grade: '1' or '2' is senior, '3' is
                // middle, '4' or '5' is junior. SQLite uses SubStr and Access uses Mid in place
                // of SubString.
                cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                // The default text uses SubString. Each dialect test replaces it with the SQLite
                // or Access spelling before execution, and the same three-way choice repeats for
                // the middle and junior title counts.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                // ExecuteScalar returns the single COUNT value. It is parsed through ToString
                // because providers can return different numeric types, such as int or long.
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["HTitle"] = int.Parse(MyTemp.ToString());//高级职称
                cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["MTitle"] = int.Parse(MyTemp.ToString());//中级职称
                cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubString(TechTitleNum,3,1) in ('4','5')", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TechTitleNum,3,1) in ('4','5')", DateTime.Now.ToString("yyyy-MM-dd"));
                if (m_UserInfo.DataType == DatabaseType.Access)
                    cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TechTitleNum,3,1) in ('4','5')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["BTitle"] = int.Parse(MyTemp.ToString());//初级职称
                // IsTechUser=1 selects the people marked as key technical staff; the rest of the
                // filter is the same on-duty test used for the title counts.
                cmd.CommandText = string.Format("select Count(*)     from tbUserInfo where IsTechUser=1 and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["TechBackbone"] = int.Parse(MyTemp.ToString());//技术骨干
                // Counts are taken over the join with tbRegThing, so they count registration rows
                // that are still valid today, not distinct people. A person with two matching
                // valid registrations adds 2.
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["AArchitecture"] = int.Parse(MyTemp.ToString());//一级建筑师
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["BArchitecture"] = int.Parse(MyTemp.ToString());//二级建筑师
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["AStruct"] = int.Parse(MyTemp.ToString());//一级结构工程师
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["BStruct"] = int.Parse(MyTemp.ToString());//二级结构工程师
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='030' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["Geotech"] = int.Parse(MyTemp.ToString());//岩土工程师
                // Several registration type codes are grouped into one count here, and the next
                // query groups two more.
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum in ('522','523','524') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["SheBeiReg"] = int.Parse(MyTemp.ToString());//注册设备工程师
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum in ('520','521') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["DianQIReg"] = int.Parse(MyTemp.ToString());//注册电气工程师
                // Every valid registration not counted in one of the named groups above falls
                // here. The NOT IN list must change whenever a named group gains or loses a code.
                cmd.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum not in ('011','012','021','022','030','520','521','522','523','524') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                MyTemp = cmd.ExecuteScalar();
                if (MyTemp != null && MyTemp != DBNull.Value)
                    myNewRow["ElseRegPeople"] = int.Parse(MyTemp.ToString());//其他注册人员

                // Closes the edit started before the counts, so the row holds the summary text and
                // all counts when the set is returned.
                myDataSet.Tables["tbCorpBasicInfo"].Rows[0].EndEdit();
                #endregion

                // Returned to the caller; the finally block still runs before control leaves the
                // method.
                return myDataSet;
            }
            catch (Exception e)
            {
                // Any failure in the fills, the Select filters, the casts or the Rows[0] access
                // ends up here. The caller gets null and must read strErrMsg for the reason.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (myDataSet != null) myDataSet.Dispose();
                if (cmd != null) cmd.Dispose();

                cmd = null;
                myDataSet = null;
                // The adapter and connection are released on both the success path and the error
                // path, so each call opens and closes its own connection.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
    }
}
