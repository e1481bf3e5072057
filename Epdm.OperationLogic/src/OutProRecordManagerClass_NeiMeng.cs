/*
 * Builds DataSets of record and unit data: two methods load every table tied to one record number
 * from the NM_Single* tables, and the third gathers the unit's staff, its registered engineers and
 * its basic information, along with a composed certificate summary. All three methods follow one
 * path. They prepare the SQL and open the connection through m_UserInfo. They then point a single
 * adapter at a series of SQL strings, each filling a named table. Finally they close the adapter
 * and the connection in finally. Lookup dictionaries go into m_UserInfo.DidscDS only when absent,
 * so that cache is shared across calls. Any failure returns null and puts the message in
 * strErrMsg.
 */
using System;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Xml.Xsl;
using Microsoft.Win32;

namespace Epdm.OperationLogic
{
	/// <summary>
	/// 内蒙古管理
	/// </summary>
	public partial class OutProRecordManagerClass_NeiMeng
	{
		/// <summary>
		/// Supplies the connection, command and adapter factories, the fill helper, the database
		/// type and the shared DidscDS lookup cache; every method in this class works through it.
		/// </summary>
		private UserInfo m_UserInfo=null;

		/// <summary>
		/// Obtains the UserInfo instance once here, so every read method on this object uses the
		/// same helper and the same DidscDS cache.
		/// </summary>
		public OutProRecordManagerClass_NeiMeng()
		{
			m_UserInfo = UserInfo.CreateInstance();
		}

		#region 内蒙古

		/// <summary>
		/// 内蒙古专项备案统计表
		/// </summary>
		public DataSet ReadNeiMengSingleRecordDataSet(string strRecordNum,out string strErrMsg)
		{
			// Cleared first so a caller never sees a stale message on success; InitConnection or
			// the catch block may overwrite it.
			strErrMsg="";
			long lRecordNum;
			// Only input that parses as a long goes on; the parsed value is not used afterwards,
			// and the original string is what gets spliced into every query below.
			if(!long.TryParse(strRecordNum,out lRecordNum))
			{
				strErrMsg="备案编号无效";
				return null;
			}
			DataSet myDataSet=null;
			BelralinCommand myBelralinCommand=null;
			BelralinDataAdapter myBelralinDataAdapter=null;
			// Basic unit information with its economic-type and principal-unit names resolved
			// through left joins, so unmatched codes give null names instead of dropping the row.
			string strSql1="Select A.*,B.EconTypeName,C.PrincipalUnitName from NM_SingleCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum="+strRecordNum;
			// Same base table and principal-unit join as strSql1 but without the economic-type
			// join; it fills the same table name below.
			string strSql2="Select A.*,C.PrincipalUnitName from NM_SingleCorpBasicInfo A left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum where A.RecordNum="+strRecordNum;
			// Technical staff with sex and title names resolved; the where clause has no table
			// alias because RecordNum is matched on the only table with that column in scope here,
			// and rows come back in SortNum order.
			string strSql3="select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName from NM_SingleTechPeople " + " t    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum "+" left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum "+	"  where RecordNum="+strRecordNum+" order by SortNum";
			string strSql4="select A.*,B.RegEngineerTypeName from NM_SingleRegPeople A left join tbRegEngineerTypeDic B on A.RegEngineerTypeNum=B.RegEngineerTypeNum where A.RecordNum= "+strRecordNum+" order by SortNum";
			string strSql5="select * from NM_SingleProject " + "  where RecordNum="+strRecordNum+" order by SortNum";
			// Equipment rows come from an AH_ table rather than an NM_ one, yet are keyed by the
			// same record number.
			string strSql6="select * from AH_DQBranchEquip " + "    where RecordNum="+strRecordNum+" order by SortNum";

			// Opened before the try block, so a failed open returns at once, with InitConnection's
			// own message, and skips the cleanup in finally.
			if(!m_UserInfo.InitConnection(out strErrMsg))
			{
				return null;
			}

			try
			{
				// One command and one adapter are reused for every query: only
				// SelectCommand.CommandText changes between fills.
				myBelralinCommand = m_UserInfo.CreateCommand();
				myBelralinCommand.CommandText=strSql1;
				myBelralinDataAdapter = m_UserInfo.CreateDataAdapter(myBelralinCommand);
				myDataSet=new DataSet();
				
				// Each fill names its target table, so callers find results by these table names
				// rather than by position.
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "NM_SingleCorpBasicInfo");
				myBelralinDataAdapter.SelectCommand.CommandText=strSql2;
				// Second fill into the same table name, using the strSql2 column set.
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "NM_SingleCorpBasicInfo");

				myBelralinDataAdapter.SelectCommand.CommandText=strSql3;
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet , "NM_SingleTechPeople");

				myBelralinDataAdapter.SelectCommand.CommandText=strSql4;
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "NM_SingleRegPeople");

				myBelralinDataAdapter.SelectCommand.CommandText=strSql5;
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "NM_SingleProject");

				myBelralinDataAdapter.SelectCommand.CommandText=strSql6;
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "AH_DQBranchEquip");

				// Lookup tables are cached in the shared DidscDS and loaded only on the first call
				// that finds them missing; they are not part of the returned DataSet.
				if(!m_UserInfo.DidscDS.Tables.Contains("AH_CorpApKindDic"))
				{
					myBelralinDataAdapter.SelectCommand.CommandText="SELECT * FROM AH_CorpApKindDic order BY CorpApKindNum";
					m_UserInfo.DataAdapterFill(myBelralinDataAdapter, m_UserInfo.DidscDS, "AH_CorpApKindDic");
				}

				return myDataSet;
			}
			catch(Exception myException)
			{
				// Any failure in the fills ends up here; the caller gets null and the exception
				// text.
				strErrMsg=myException.Message;
				return null;
			}
			finally
			{
				// Runs on success and on failure alike; the adapter and connection are always
				// released through m_UserInfo after the command is disposed.
				if(myDataSet!=null)
					myDataSet.Dispose();
				if(myBelralinCommand!=null)
					myBelralinCommand.Dispose();
				myBelralinCommand=null;
				myDataSet=null;
				m_UserInfo.CloseDbDataAdapter(myBelralinDataAdapter);
				m_UserInfo.CloseConnection();
				myBelralinDataAdapter=null;
			}
		}

		/// <summary>
		/// 内蒙古主项下的专项备案统计表
		/// </summary>
		public DataSet ReadNeiMeng_SingleRecordDataSet(string strRecordNum,out string strErrMsg)
		{
			strErrMsg="";
			long lRecordNum;
			// Same numeric check as the single-record reader; the string is then inserted into the
			// {0} placeholders below.
			if(!long.TryParse(strRecordNum,out lRecordNum))
			{
				strErrMsg="备案编号无效";
				return null;
			}
			DataSet myDataSet=null;
			BelralinCommand myBelralinCommand=null;
			BelralinDataAdapter myBelralinDataAdapter=null;
			string strSql1="select A.* from NM_SingleCorpBasicInfo A where A.RecordNum={0} ";
			// Technical staff without a registered-engineer type; strSql3 takes the same table and
			// joins but keeps only rows that do have a type, so together they split
			// NM_SingleTechPeople in two.
			string strSql2="select A.*,B.TechTitleName,C.SexName,D.RegEngineerTypeName from NM_SingleTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum " +
				" left join tbSexDic C       on A.Sex        =C.SexNum " +
				" left join tbRegEngineerTypeDic D on A.RegEngineerTypeNum  =D.RegEngineerTypeNum" +
				" where A.RecordNum={0} and A.RegEngineertypeNum is null order by SortNum";
			string strSql3="select A.*,B.TechTitleName,C.SexName,D.RegEngineerTypeName from NM_SingleTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum " +
				" left join tbSexDic C       on A.Sex        =C.SexNum " +
				" left join tbRegEngineerTypeDic D on A.RegEngineerTypeNum  =D.RegEngineerTypeNum" +
				" where A.RecordNum={0} and A.RegEngineertypeNum is not null order by SortNum";
			// Projects with province and city names resolved through the state and city
			// dictionaries.
			string strSql4="select A.*,C.StateName,D.CityName from NM_SingleProject A left join tbStateDic C        on A.ProvinceNum =C.StateNum " +
				" left join tbCityDic D        on A.CityNum =D.CityNum " +
				" where A.RecordNum={0} ";
			// strSql5 and strSql6 repeat the strSql2 and strSql3 split on NM_SingleXCTechPeople.
			string strSql5="select A.*,B.TechTitleName,C.SexName,D.RegEngineerTypeName from NM_SingleXCTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum " +
				" left join tbSexDic C       on A.Sex        =C.SexNum " +
				" left join tbRegEngineerTypeDic D on A.RegEngineerTypeNum  =D.RegEngineerTypeNum" +
				" where A.RecordNum={0} and A.RegEngineertypeNum is null order by SortNum";
			string strSql6="select A.*,B.TechTitleName,C.SexName,D.RegEngineerTypeName from NM_SingleXCTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum " +
				" left join tbSexDic C       on A.Sex        =C.SexNum " +
				" left join tbRegEngineerTypeDic D on A.RegEngineerTypeNum  =D.RegEngineerTypeNum" +
				" where A.RecordNum={0} and A.RegEngineertypeNum is not null order by SortNum";
			
			
			// Each {0} receives the record number; the order of these Format calls does not matter
			// because each string is independent.
			strSql1=string.Format(strSql1,strRecordNum);
			strSql2=string.Format(strSql2,strRecordNum);
			strSql4=string.Format(strSql4,strRecordNum);
			strSql5=string.Format(strSql5,strRecordNum);
			strSql3=string.Format(strSql3,strRecordNum);
			strSql6=string.Format(strSql6,strRecordNum);

			if(!m_UserInfo.InitConnection(out strErrMsg))
			{
				return null;
			}

			try
			{
				myBelralinCommand = m_UserInfo.CreateCommand();
				myBelralinCommand.CommandText=strSql1;
				myBelralinDataAdapter = m_UserInfo.CreateDataAdapter(myBelralinCommand);
				myDataSet=new DataSet();
				
				// The fill order below does not follow the variable numbering: strSql3 fills
				// NM_SingleRegPeople and strSql6 fills NM_SingleXCRegPeople, both drawn from the
				// staff tables rather than from separate registered-people tables.
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "NM_SingleCorpBasicInfo");

				myBelralinDataAdapter.SelectCommand.CommandText=strSql2;
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet , "NM_SingleTechPeople");

				myBelralinDataAdapter.SelectCommand.CommandText=strSql5;
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet , "NM_SingleXCTechPeople");

				myBelralinDataAdapter.SelectCommand.CommandText=strSql4;
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "NM_SingleProject");

				myBelralinDataAdapter.SelectCommand.CommandText=strSql3;
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "NM_SingleRegPeople");

				myBelralinDataAdapter.SelectCommand.CommandText=strSql6;
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "NM_SingleXCRegPeople");

				// Five dictionaries are cached in DidscDS on demand; the state and city ones give
				// the names for the codes held in NM_SingleProject.
				if(!m_UserInfo.DidscDS.Tables.Contains("tbOpTypeDic"))
				{
					myBelralinDataAdapter.SelectCommand.CommandText="SELECT * FROM tbOpTypeDic ORDER BY OpTypeNum";
					m_UserInfo.DataAdapterFill(myBelralinDataAdapter, m_UserInfo.DidscDS, "tbOpTypeDic");
				}

				if(!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
				{
					myBelralinDataAdapter.SelectCommand.CommandText="SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
					m_UserInfo.DataAdapterFill(myBelralinDataAdapter, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbStateDic"))
				{
					// Provinces are sorted by xzqdm rather than by StateNum.
					myBelralinDataAdapter.SelectCommand.CommandText="SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
					m_UserInfo.DataAdapterFill(myBelralinDataAdapter, m_UserInfo.DidscDS, "tbStateDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbCityDic"))
				{
					myBelralinDataAdapter.SelectCommand.CommandText="SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
					m_UserInfo.DataAdapterFill(myBelralinDataAdapter, m_UserInfo.DidscDS, "tbCityDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("TBPROJECTLEVEL"))
				{
					myBelralinDataAdapter.SelectCommand.CommandText="SELECT * FROM TBPROJECTLEVEL";
					m_UserInfo.DataAdapterFill(myBelralinDataAdapter, m_UserInfo.DidscDS, "TBPROJECTLEVEL");
				}
				return myDataSet;
			}
			catch(Exception myException)
			{
				strErrMsg=myException.Message;
				return null;
			}
			finally
			{
				// Same cleanup sequence as the single-record reader.
				if(myDataSet!=null)
					myDataSet.Dispose();
				if(myBelralinCommand!=null)
					myBelralinCommand.Dispose();
				myBelralinCommand=null;
				myDataSet=null;
				m_UserInfo.CloseDbDataAdapter(myBelralinDataAdapter);
				m_UserInfo.CloseConnection();
				myBelralinDataAdapter=null;
			}
		}

		public DataSet ReadCorpUserInfoDataSet(out string strErrMsg)
		{
			strErrMsg="";
			BelralinCommand myBelralinCommand=null;
			BelralinDataAdapter myBelralinDataAdapter=null;
			DataSet myDataSet=null;
			// Staff list for project leads. {0} is later replaced by the current year, so age is
			// that year minus the birth year, and workyear is that year minus NOWSPECIALITYBDATE,
			// which is used as a year number. Only rows with isbackup and NOWSPECIALITYBDATE both
			// set are returned.
			string strSql1="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, "+
				" tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,"+
				" tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-year(tbUserInfo.birthday))"+
				" as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+
				" from tbUserInfo tbUserInfo "+
				" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "+
				" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "+
				" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "+ 
				" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "+
				" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
				" where tbUserInfo.isbackup is not null and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

			//SQLite库
			if(m_UserInfo.DataType==DatabaseType.SQLite)
			{
				// SQLite has no year() function, so the birth year comes from strftime('%Y', ...);
				// the rest of the query is unchanged.
				strSql1="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, "+
					" tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,"+
					" tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({0}-strftime('%Y',tbUserInfo.birthday))"+
					" as age,tbUserInfo.birthday, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+
					" from tbUserInfo tbUserInfo "+
					" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "+
					" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "+
					" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "+ 
					" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "+
					" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
					" where  tbUserInfo.isbackup is not null and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
			}
			
			//注册人员
			string strSql2=" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, "+
				" tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, "+
				" tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,"+
				" tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, "+
				" tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, "+
				" case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, "+
				" case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, "+
				" {0}-year(tbUserInfo.birthday) as age, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+
				" from tbUserInfo tbUserInfo "+
				" left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex "+
				" left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum "+
				" left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM "+
				" left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "+
				" where tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "+
				" and tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600')";

			//SQLite库
			if(m_UserInfo.DataType==DatabaseType.SQLite)
			{
				// SQLite variant of strSql2, again using strftime for the birth year.
				strSql2=" select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, "+
					" tbUserInfo.IDCard,tbUserInfo.PassNo,tbUserInfo.WorkThingNum,tbUserInfo.Birthday,tbUserInfo.memo, "+
					" tbRegThing.RegSealNum,tbRegThing.RegCertNum,tbRegThing.REGSPECIALTYNUM,tbRegThing.COPYREGSPECIALTYNUM,tbRegThing.RegLevel,"+
					" tbRegEngineerTypeDic.RegEngineerTypeName,tbRegEngineerTypeDic.RegEngineerTypeNum as RR,TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNAME, "+
					" tbsexdic.sexName,tbRegEngineerTypeDic.RegEngineerTypeNum, "+
					" case  when tbUserInfo.NowEngageEDate is null then 0 else 1 end IsRetire, "+
					" case  when tbUserInfo.NowEngageEDate is null then '否' else '是' end IsEDate, "+
					" {0}-strftime('%Y',tbUserInfo.birthday) as age, "+
					" ({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear "+
					" from tbUserInfo tbUserInfo "+
					" left join  tbsexdic                 tbsexdic                  on tbsexdic.sexNum               = tbUserInfo.sex "+
					" left join tbRegThing                tbRegThing                on tbRegThing.UserNum            = tbUserInfo.UserNum "+
					" left join TBREGENGINEERSPECIALTYDIC TBREGENGINEERSPECIALTYDIC on tbRegThing.REGSPECIALTYNUM    = TBREGENGINEERSPECIALTYDIC.REGSPECIALTYNUM "+
					" left join tbRegEngineerTypeDic      tbRegEngineerTypeDic      on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "+
					" where  tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "+
					" and  tbUserInfo.UserNum in(select UserNum from tbRegThing where RegEngineerTypeNum<>'600')";
			}

			//单位基本信息
			string strSql3="select A.CorpName,A.Address,A.EconTypeNum,A.Postalcode as PostCode,A.LegalMan,'' as LegalManEmail, "+
				" A.OfficePhone,A.MISSYSMANAGER as LinkMan,A.MISSYSMANAGERPHONE as LinkPhone,A.CorpCode,A.StateNum,A.CityNum,A.OwnerCity, "+
				" B.EconTypeName from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum ";
			

			if(!m_UserInfo.InitConnection(out strErrMsg))
			{
				return null;
			}

			try
			{
				// Here the adapter is created before any text is set; each query's text is
				// assigned just before its fill.
				myBelralinCommand = m_UserInfo.CreateCommand();
				myDataSet=new DataSet();
				myBelralinDataAdapter = m_UserInfo.CreateDataAdapter(myBelralinCommand);
				// The year is formatted in at run time, for example a birth year of N-40 in
				// current year N gives age 40.
				myBelralinDataAdapter.SelectCommand.CommandText=string.Format(strSql1,DateTime.Now.Year);
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "tbUserInfo1");

				myBelralinDataAdapter.SelectCommand.CommandText=string.Format(strSql2,DateTime.Now.Year);
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet, "tbUserInfo2");

				// Recomputes IsRetire and IsEDate for every registered-engineer row, replacing the
				// values the SQL CASE produced from NowEngageEDate.
				foreach(DataRow dr in myDataSet.Tables["tbUserInfo2"].Rows)
				{
					dr["IsRetire"]=0;
					// A null age leaves IsRetire at 0. Otherwise sex "1" retires above 55 and sex
					// "0" above 60; for example age 56 with sex "1" gives 1, while age 58 with sex
					// "0" stays 0. Any other sex value never retires.
					if(dr["age"]!=System.DBNull.Value)
					{
						//按性别判定退休
						if(dr["sex"].ToString()=="1" && int.Parse(dr["age"].ToString())>55)
						{
							dr["IsRetire"]=1;
						}
						else if(dr["sex"].ToString()=="0" && int.Parse(dr["age"].ToString())>60)
						{
							dr["IsRetire"]=1;
						}
					}
					// IsEDate mirrors IsRetire as the text '否' for 0 and '是' for 1.
					dr["IsEDate"]=(dr["IsRetire"].ToString()=="0"?"否":"是");
					// Overwrites SpecialityName from the registration type name by substring; the
					// checks run in order and the first match wins, so a name containing both 建筑
					// and 结构 gets 建筑, and a name matching none keeps its stored value.
					if(dr["RegEngineerTypeName"].ToString().Contains("建筑"))
					{
						dr["SpecialityName"]="建筑";
					}
					else if(dr["RegEngineerTypeName"].ToString().Contains("结构"))
					{
						dr["SpecialityName"]="结构";
					}
					else if(dr["RegEngineerTypeName"].ToString().Contains("暖通空调"))
					{
						dr["SpecialityName"]="暖通空调";
					}
                    else if (dr["RegEngineerTypeName"].ToString().Contains("给水排水"))
					{
						dr["SpecialityName"]="给水排水";
					}
                    else if (dr["RegEngineerTypeName"].ToString().Contains("动力"))
					{
						dr["SpecialityName"]="动力";
					}
					else if(dr["RegEngineerTypeName"].ToString().Contains("发输变电"))
					{
						dr["SpecialityName"]="发输变电";
					}
					else if(dr["RegEngineerTypeName"].ToString().Contains("供配电"))
					{
						dr["SpecialityName"]="供配电";
					}
					else if(dr["RegEngineerTypeName"].ToString().Contains("造价"))
					{
						dr["SpecialityName"]="造价";
					}
					else if(dr["RegEngineerTypeName"].ToString().Contains("化工"))
					{
						dr["SpecialityName"]="化工";
					}
				}

				//从中选出选中的项目负责人
				myDataSet.Tables["tbUserInfo1"].Columns.Add("IsSelected",typeof(bool));
				//从中选出选中的注册人员
				myDataSet.Tables["tbUserInfo2"].Columns.Add("IsSelected",typeof(bool));

				myDataSet.Tables["tbUserInfo1"].Columns.Add("IsProjectHead",typeof(bool));
				myDataSet.Tables["tbUserInfo2"].Columns.Add("IsProjectHead",typeof(bool));

                // The copies are taken after the new columns are added, so tbUserInfo3 and
                // tbUserInfo4 carry the same schema and rows as tables 1 and 2.
                DataTable dt1 = myDataSet.Tables["tbUserInfo1"].Copy();
                dt1.TableName = "tbUserInfo3";
                myDataSet.Tables.Add(dt1);
                DataTable dt2 = myDataSet.Tables["tbUserInfo2"].Copy();
                dt2.TableName = "tbUserInfo4";
                myDataSet.Tables.Add(dt2);

				myBelralinDataAdapter.SelectCommand.CommandText=strSql3;
				// Unit basic information; only its first row receives the computed CertTradeRange
				// below.
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, myDataSet , "tbCorpBasicInfo");
				//计算证书覆盖专业；
				myDataSet.Tables["tbCorpBasicInfo"].Columns.Add("CertTradeRange",typeof(string));
				// Certificate data goes into a separate DataSet that is used only to build the
				// summary text and is never returned.
				DataSet ds=new DataSet();
				// Certificates of type '901' are left out here, and their list rows are left out
				// by the subquery in the next query.
				myBelralinDataAdapter.SelectCommand.CommandText="select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, ds , "tbCorpCertInfo");
				
				// Certificate trade rows ordered by certificate, main trade first, then title
				// level; ReadCertPrintDescriptionForShow reads its description from this table.
				myBelralinDataAdapter.SelectCommand.CommandText="select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";

				m_UserInfo.DataAdapterFill(myBelralinDataAdapter, ds, "tbCertListInfo");

				//建筑业企业
				string strBDCertNum="";
				// Certificates that have a trade row in this code set count as the building group
				// for the design split below; a certificate with several such rows is listed once
				// for each row.
				DataRow[] drArry1=ds.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
				if(drArry1!=null && drArry1.Length>0)
				{
					for(int kk=0;kk<drArry1.Length;kk++)
					{
						strBDCertNum+=drArry1[kk]["CertNum"].ToString()+",";
					}
				}

				// Drops the trailing comma and wraps the list for an IN filter, for example
				// "12,15," becomes "(12,15)". When nothing matched, the string stays empty and the
				// unfiltered branch is taken later.
				if(strBDCertNum.Trim()!="")
					strBDCertNum="("+strBDCertNum.Substring(0,strBDCertNum.Length-1)+")";


				string strALLJCRange="";
				string strCertTradeRange="";
				string strALLZFCDesignRange="";
				string strALLOtherRange="";
				//工程勘察
				strALLJCRange="工程勘察："; 
				// Type '200' certificates; each one contributes "（code）description", plus
				// "（有效期至yyyy-MM-dd）" when it has an effective date, appended directly after the
				// heading.
				DataRow[] drArry=ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
				DataRow dr1;
				foreach(DataRow dr in drArry)
				{
					dr1=dr;
					strALLOtherRange="（"+ dr1["CertCode"].ToString()+"）"+ ReadCertPrintDescriptionForShow(dr1["CertTypeNum"].ToString(),dr1["CertNum"].ToString(),ds.Tables["tbCertListInfo"]);
					if(dr1["CertEffectDate"]!=System.DBNull.Value)
						strALLOtherRange+="（有效期至"+((DateTime)dr1["CertEffectDate"]).ToString("yyyy-MM-dd")+"）";
					
					strALLJCRange+=strALLOtherRange;
				}

				// Each of the four sections ends with two CRLF pairs, and a section heading is
				// written even when it has no certificates.
				strCertTradeRange=strCertTradeRange+strALLJCRange+"\r\n\r\n";

				//工程设计
				strALLOtherRange="";
				strALLZFCDesignRange="工程设计："; 
				// When building-group certificates exist, type '300' certificates in that group
				// are kept out of this section and listed under 专项工程设计 instead; otherwise every
				// type '300' certificate goes here.
				if(strBDCertNum.Trim()!="")		//建筑类除去专项工程设计
					drArry=ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in "+strBDCertNum);
				else //非建筑类
					drArry=ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");

				foreach(DataRow dr in drArry)
				{
					dr1=dr;
					strALLOtherRange="（"+ dr1["CertCode"].ToString()+"）"+ ReadCertPrintDescriptionForShow(dr1["CertTypeNum"].ToString(),dr1["CertNum"].ToString(),ds.Tables["tbCertListInfo"]);
					
					if(dr1["CertEffectDate"]!=System.DBNull.Value)
						strALLOtherRange+="（有效期至"+((DateTime)dr1["CertEffectDate"]).ToString("yyyy-MM-dd")+"）";

					strALLZFCDesignRange+=strALLOtherRange;

				}

				strCertTradeRange=strCertTradeRange+strALLZFCDesignRange+"\r\n\r\n";


				//专项工程设计
				strALLOtherRange="";
				strALLZFCDesignRange="专项工程设计："; 
				// Without any building-group certificate, this section holds only its heading.
				if(strBDCertNum.Trim()!="")		//建筑类专项工程设计
				{
					drArry=ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in "+strBDCertNum);
					foreach(DataRow dr in drArry)
					{
						dr1=dr;
						strALLOtherRange="（"+ dr1["CertCode"].ToString()+"）"+ ReadCertPrintDescriptionForShow(dr1["CertTypeNum"].ToString(),dr1["CertNum"].ToString(),ds.Tables["tbCertListInfo"]);
						if(dr1["CertEffectDate"]!=System.DBNull.Value)
							strALLOtherRange+="（有效期至"+((DateTime)dr1["CertEffectDate"]).ToString("yyyy-MM-dd")+"）";
						strALLZFCDesignRange+=strALLOtherRange;
					}
				}
				strCertTradeRange=strCertTradeRange+strALLZFCDesignRange+"\r\n\r\n";


				//其他
				strALLOtherRange="";
				strALLZFCDesignRange="其他："; 
				// Every remaining certificate type falls here; type '901' was already excluded by
				// the query.
				drArry=ds.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
				foreach(DataRow dr in drArry)
				{
					dr1=dr;
					strALLOtherRange="（"+ dr1["CertCode"].ToString()+"）"+ ReadCertPrintDescriptionForShow(dr1["CertTypeNum"].ToString(),dr1["CertNum"].ToString(),ds.Tables["tbCertListInfo"]);
					if(dr1["CertEffectDate"]!=System.DBNull.Value)
						strALLOtherRange+="（有效期至"+((DateTime)dr1["CertEffectDate"]).ToString("yyyy-MM-dd")+"）";
					strALLZFCDesignRange+=strALLOtherRange;
				}
				strCertTradeRange=strCertTradeRange+strALLZFCDesignRange+"\r\n\r\n";

				// The summary is written only when the unit table has at least one row; otherwise
				// it is discarded.
				if(myDataSet.Tables["tbCorpBasicInfo"].Rows.Count>0)
					myDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CertTradeRange"]=strCertTradeRange;

				// Speciality, sex and title dictionaries are cached in DidscDS on the first call
				// that finds them missing.
				if(!m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic"))
				{
					myBelralinDataAdapter.SelectCommand.CommandText="SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
					m_UserInfo.DataAdapterFill(myBelralinDataAdapter, m_UserInfo.DidscDS, "tbSpecialityDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
				{
					myBelralinDataAdapter.SelectCommand.CommandText="SELECT * FROM TBSEXDIC";
					m_UserInfo.DataAdapterFill(myBelralinDataAdapter, m_UserInfo.DidscDS, "tbSexDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
				{
					myBelralinDataAdapter.SelectCommand.CommandText="SELECT * FROM TBTECHTITLEDIC";
					m_UserInfo.DataAdapterFill(myBelralinDataAdapter, m_UserInfo.DidscDS, "tbTechTitleDic");
				}

				return myDataSet;
			}
			catch(Exception myException)
			{
				strErrMsg=myException.Message;
				return null;
			}
			finally
			{
				// Same cleanup sequence as the other readers: dispose the command, then close the
				// adapter and connection through m_UserInfo.
				if(myDataSet!=null)
					myDataSet.Dispose();
				if(myBelralinCommand!=null)
					myBelralinCommand.Dispose();
				myBelralinCommand=null;
				myDataSet=null;
				m_UserInfo.CloseDbDataAdapter(myBelralinDataAdapter);
				m_UserInfo.CloseConnection();
				myBelralinDataAdapter=null;
			}
		}

		#endregion
	}
}
