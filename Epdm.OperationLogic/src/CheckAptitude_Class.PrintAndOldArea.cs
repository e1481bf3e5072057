/*
 * Builds the data set behind the printed report for one qualification application, and reads and
 * writes that application's industry-adjustment text. The print reader binds the application
 * number once as @AptitudeNum, fills many tables into one DataSet, then reshapes them in memory:
 * byte columns are decoded with the system default encoding, dates become text, and the staff,
 * registered-staff, project and award rows are regrouped under header rows and padded with blank
 * rows. SaveOldArea stores the adjustment text as bytes in OldArea inside a transaction.
 * ReadOldArea and the print reader decode that column with the same encoding, so text saved by one
 * is read back by the others. Each method reports failure through strErrMsg, and once the
 * connection is open, a finally block closes it.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Epdm.OperationLogic
{
	public partial class CheckAptitude_Class
	{
		/// <summary>
		/// Returns the report data set, or null with strErrMsg set when the connection fails or any
		/// step throws. Tables ending in _LinShi hold the application's real rows. Their
		/// counterparts without the suffix are loaded by 1&lt;&gt;1 queries, so they start empty
		/// but with the same columns, and are then refilled in grouped order from the _LinShi rows.
		/// </summary>
		public DataSet ReadCheckAptitudeShowDataSet_Print(string strUpFileNum,out string strErrMsg)
		{
			strErrMsg = "" ;
			DataSet dstemp = null;
			BelralinCommand myCommand = null;
			BelralinDataAdapter myDataAdapter = null;
			// Collects certcode values joined by ";" for the certcode column added to
			// tbAptitudeBasicInfo.
			string strUpTitleLevel = "";
			

			// The '' as app_area, old_area and declare_date columns are empty placeholders that
			// give the table string columns to take the decoded and formatted values later on. An
			// ATypeNum not listed in the CASE gives an empty ATypeName.
			string strSql_tbAPtitude = "select TBAPTITUDE.*,"
				+ "tbTradeTypeDic.TradeTypeName,"
				+ "tbTradeTypeBoundDic.TradeBoundName,"
				+ "tbCertTitleLevelDic.TitleLevelName,"
				+ "case TBAPTITUDE.ATypeNum "
				+ "   when '001' then '核定' "
				+ "   when '002' then '升级' "
				+ "   when '004' then '增项' "
				+ "   when '013' then '延续' "
				+ "   when '005' then '其他' "
				+ "   else "
				+ "           '' "
				+ "    end as ATypeName, "
				+ "'' as app_area,'' as old_area,'' as declare_date "
				+ "from TBAPTITUDE TBAPTITUDE "
				+ "left join tbTradeTypeDic "
				+ "     on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade "
				+ "left join tbTradeTypeBoundDic "
				+ "     on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum "
				+ "    and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum) "
				+ "left join tbCertTitleLevelDic "
				+ "     on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel where TBAPTITUDE.AptitudeNum=@AptitudeNum";

			// where 1<>1 matches no row, so this fill only creates the tbAptitudeTech columns.
			// Rows are added later from tbAptitudeTech_LinShi, whose select list is identical, so
			// ItemArray copies line up column by column. SpecialityNum is repeated under three
			// aliases, so each row carries three copies of the same value.
			string strSql_tbAptitudeTech = "select tbAptitudeTech.*,"
				+ "tbAptitudeTech.SpecialityNum as SpecialityNum2,"
				+ "tbAptitudeTech.SpecialityNum as SpecialityNum3,"
				+ "tbAptitudeTech.SpecialityNum as SpecialityNum4,"
				+ "tbsexdic.sexname,tbTechTitleDic.TechTitleName,'' as graduate_date "
				+ "from tbAptitudeTech  tbAptitudeTech "
				+ "left join tbsexdic "
				+ "     on tbsexdic.sexnum             = tbAptitudeTech.sex "
				+ "left join tbTechTitleDic "
				+ "     on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum "
				+ "where 1<>1  "
				+ "order by tbAptitudeTech.SortNum";
			// Same select list as the schema-only query above, but limited to this application;
			// these are the source rows for the regrouping below.
			string strSql_tbAptitudeTech_LinShi = "select tbAptitudeTech.*,"
				+ "tbAptitudeTech.SpecialityNum as SpecialityNum2,"
				+ "tbAptitudeTech.SpecialityNum as SpecialityNum3,"
				+ "tbAptitudeTech.SpecialityNum as SpecialityNum4,"
				+ "tbsexdic.sexname,tbTechTitleDic.TechTitleName,'' as graduate_date "
				+ "from tbAptitudeTech  tbAptitudeTech "
				+ "left join tbsexdic "
				+ "     on tbsexdic.sexnum             = tbAptitudeTech.sex "
				+ "left join tbTechTitleDic "
				+ "     on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum "
				+ "where tbAptitudeTech.AptitudeNum=@AptitudeNum "
				+ "order by tbAptitudeTech.SortNum";


			// IsRetire of 1 gives 是; any other value, null included, gives 否. Like the other 1<>1
			// queries, this one only supplies columns.
			string strSql_tbAptitudeRegPeople ="select tbAptitudeRegPeople.*,"
				+ "tbRegEngineerTypeDic.RegEngineerTypeName,"
				+ "TBREGENGINEERSPECIALTYDIC.RegSpecialtyName, "
				+ "case tbAptitudeRegPeople.IsRetire "
				+ "   when 1 then '是' "
				+ "   else "
				+ "       '否' end as IsRetireName "
				+ "from tbAptitudeRegPeople tbAptitudeRegPeople "
				+ "left join tbRegEngineerTypeDic "
				+ "     on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum "
				+ "left join TBREGENGINEERSPECIALTYDIC "
				+ "     on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum  "
				+ "where  1<>1 "
				+ "order by tbAptitudeRegPeople.SortNum";
			string strSql_tbAptitudeRegPeople_LinShi ="select tbAptitudeRegPeople.*,"
				+ "tbRegEngineerTypeDic.RegEngineerTypeName,"
				+ "TBREGENGINEERSPECIALTYDIC.RegSpecialtyName, "
				+ "case tbAptitudeRegPeople.IsRetire "
				+ "   when 1 then '是' "
				+ "   else "
				+ "       '否' end as IsRetireName "
				+ "from tbAptitudeRegPeople tbAptitudeRegPeople "
				+ "left join tbRegEngineerTypeDic "
				+ "     on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum "
				+ "left join TBREGENGINEERSPECIALTYDIC "
				+ "     on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum  "
				+ "where tbAptitudeRegPeople.AptitudeNum=@AptitudeNum "
				+ "order by tbAptitudeRegPeople.SortNum";

			// Schema-only copy of the project query; bdate, edate and comdate are repeated under
			// underscored aliases.
			string strSql_tbAptitudeProject = "select tbAptitudeProject.*,"
				+ "tbOpTypeDic.OpTypeName,"
				+ "tbDesignWorkPhaseDic.DWorkPhaseName,"
				+ "bdate as b_date,"
				+ "edate as e_date,"
				+ "comdate as com_date "
				+ "from tbAptitudeProject  tbAptitudeProject "
				+ "left join tbOpTypeDic "
				+ "     on tbOpTypeDic.OpTypeNum              = tbAptitudeProject.OpTypeNum "

				+ "left join tbDesignWorkPhaseDic "
				+ "     on tbDesignWorkPhaseDic.DWorkPhaseNum = tbAptitudeProject.DWorkPhaseNum "
				+ "where 1<>1 "
				+ "order by tbAptitudeProject.SortNum";
			string strSql_tbAptitudeProject_LinShi = "select tbAptitudeProject.*,"
				+ "tbOpTypeDic.OpTypeName,"
				+ "tbDesignWorkPhaseDic.DWorkPhaseName,"
				+ "bdate as b_date,"
				+ "edate as e_date,"
				+ "comdate as com_date "
				+ "from tbAptitudeProject  tbAptitudeProject "
				+ "left join tbOpTypeDic "
				+ "     on tbOpTypeDic.OpTypeNum              = tbAptitudeProject.OpTypeNum "

				+ "left join tbDesignWorkPhaseDic "
				+ "     on tbDesignWorkPhaseDic.DWorkPhaseNum = tbAptitudeProject.DWorkPhaseNum "
				+ "where tbAptitudeProject.AptitudeNum=@AptitudeNum "
				+ "order by tbAptitudeProject.SortNum";

			// Equipment has a single query filled directly with this application's rows, so it is
			// numbered in place instead of being regrouped.
			string strSql_tbAptitudeEquip = "select * from tbAptitudeEquip "
				+ "    where AptitudeNum=@AptitudeNum "
				+ "order by SortNum";


			string strSql_tbAptitudeAward = "select tbAptitudeAward.*,"
				+ "TBTECHFRUITTYPEDIC.TECHFRUITTYPENAME,"
				+ "prisedate as  prise_date "
				+ "from tbAptitudeAward  tbAptitudeAward "
				+ "left join TBTECHFRUITTYPEDIC "
				+ "     on TBTECHFRUITTYPEDIC.TECHFRUITTYPENUM = tbAptitudeAward.TECHFRUITTYPENUM "
				+ "where 1<>1 "
				+ "order by tbAptitudeAward.SortNum";
			// Source rows for the award regrouping; grouped by tradename through GroupTeach_award.
			string strSql_tbAptitudeAward_LinShi = "select tbAptitudeAward.*,"
				+ "TBTECHFRUITTYPEDIC.TECHFRUITTYPENAME,"
				+ "prisedate as  prise_date "
				+ "from tbAptitudeAward  tbAptitudeAward "
				+ "left join TBTECHFRUITTYPEDIC "
				+ "     on TBTECHFRUITTYPEDIC.TECHFRUITTYPENUM = tbAptitudeAward.TECHFRUITTYPENUM "
				+ "where tbAptitudeAward.AptitudeNum=@AptitudeNum "
				+ "order by tbAptitudeAward.SortNum";
			// CorpIntro arrives as bytes; the corp_Intro placeholder receives its decoded text.
			// The trade type name is looked up through CertTypeNum, not through a trade column.
			string strSql_tbAptitudeBasicInfo = "select tbAptitudeBasicInfo.*,"
				+ "tbTradeTypeDic.tradetypename,"
				+ "tbPrincipalUnitDic.PrincipalUnitName,"
				+ "tbStateDic.StateName,"
				+ "tbAptitudeEconTypeDic.AptitudeEconTypeName,"
				+ "'' as corp_Intro "
				+ "from tbAptitudeBasicInfo tbAptitudeBasicInfo "
				+ "left join tbPrincipalUnitDic "
				+ "     on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum "
				+ "left join tbStateDic "
				+ "     on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum "
				+ "left join tbAptitudeEconTypeDic "
				+ "     on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum "
				+ "left join tbTradeTypeDic on tbTradeTypeDic.tradetypenum = tbAptitudeBasicInfo.CertTypeNum "
				+ "where tbAptitudeBasicInfo.AptitudeNum=@AptitudeNum";

			string strSql_tbAptitudeprincipal = "select * from tbAptitudeprincipal "
				+ "left join tbTechTitleDic "
				+ "     on tbTechTitleDic.TechTitleNum = tbAptitudeprincipal.TechTitleNum " 
				+ "  where AptitudeNum=@AptitudeNum " 
				+ "order by sortnum";

			string strSql_tbAptitudepeople = "select * from tbAptitudepeople "
				+ "where AptitudeNum=@AptitudeNum";

			// Staff counts per speciality, in this application. The group rows set the order in
			// which tech rows are copied and supply N for the 共N人 header text.
			string strSql_GroupTeach_Speciallity = "select specialitynum,count(*) as count from tbAptitudeTech "
				+ "  where AptitudeNum=@AptitudeNum " 
				+ "  group by specialitynum ";
			// Award counts per tradename; each group becomes one header row in the award section.
			string strSql_GroupTeach_award = "select tradename,count(*) as count "
				+ "  from tbAptitudeAward "
				+ "  where AptitudeNum=@AptitudeNum " 
				+ "  group by tradename   ";

			// Registered-staff groups by speciality; only the key is used, as the header row
			// value.
			string strSql_GroupTeach_RegPeople = "select specialitynum,count(*) as count "
				+ "  from tbAptitudeRegPeople "
				+ "  where AptitudeNum=@AptitudeNum " 
				+ "  group by specialitynum ";

			// No AptitudeNum filter here, so this lists op types found in tbAptitudeProject for
			// all applications. Groups with no rows for this application are dropped later by the
			// Length check.
			string strSql_Prj_OptypeNum = "select optypenum "
				+ " from tbAptitudeProject "
				+ "  group by optypenum  " ;
			
			// Whole op type dictionary, searched for the name written into each project group's
			// header row.
			string strSql_Prj_OptypeDic = "select * "
				+ " from tbOpTypeDic  ";

			//标溅 
			string strSql_CertCode = "select certcode from tbcorpcertinfo where CertTypeNum<>'901' order by titlelevel";






			// On a failed connection, returns null with the message from InitConnection; nothing
			// was opened, so nothing is closed.
			if (!m_UserInfo.InitConnection(out strErrMsg)) return null;

			try
			{
				myCommand = m_UserInfo.CreateCommand() ;
				// The parameter is added once and stays on the command. Every later query that
				// names @AptitudeNum reuses this value. The string.Format calls leave the SQL text
				// unchanged because none of the texts contains a placeholder.
				myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strUpFileNum, -1));
				myCommand.CommandText = string.Format(strSql_tbAPtitude, strUpFileNum);
				// The adapter wraps myCommand, and later steps replace only
				// SelectCommand.CommandText, so every fill shares the one parameter collection.
				myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
				dstemp = new DataSet();
				
				// 基本信息
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "TBAPTITUDE");	

				// declare_date gets a four-digit year plus two-digit month and day, each followed
				// by its Chinese unit character. The cast requires declaredate to come back as a
				// DateTime column.
				foreach(DataRow dr in dstemp.Tables["TBAPTITUDE"].Rows)
				{
					if (dr["declaredate"] != System.DBNull.Value)
						dr["declare_date"] = ((DateTime)dr["declaredate"]).ToString("yyyy年MM月dd日");
				}

				// 专业技术人员表
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeTech, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeTech");	

				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeTech_LinShi, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeTech_LinShi");	

				// 国/省注册人员表
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeRegPeople, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeRegPeople");	

				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeRegPeople_LinShi, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeRegPeople_LinShi");	

				// 工程业绩
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeProject, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeProject");	

				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeProject_LinShi, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeProject_LinShi");	


				// 主要仪器表
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeEquip, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeEquip");	

				// 奖励
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeAward, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeAward");	
				
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeAward_LinShi, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeAward_LinShi");	

				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeBasicInfo, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeBasicInfo");	
		
				// 法人代表
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudeprincipal, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudeprincipal");	

				// 技术负责人
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_tbAptitudepeople, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "tbAptitudepeople");	



				// 分组统计 主要专业技术人员
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_GroupTeach_Speciallity, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "GroupTeach_Speciallity");	

				// 分组统计 奖励
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_GroupTeach_award, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "GroupTeach_award");	

				// 分组统计 注册专业技术人员
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_GroupTeach_RegPeople, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "GroupTeach_RegPeople");	

				// 分组统计 工程业绩
				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_Prj_OptypeNum, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "GroupTeach_Project");	

				myDataAdapter.SelectCommand.CommandText = string.Format(strSql_Prj_OptypeDic, strUpFileNum);	
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "GroupTeach_Prj_OptypeDic");	

				// 取得企业证书标溅
				myDataAdapter.SelectCommand.CommandText = strSql_CertCode ;
				// This query carries no @AptitudeNum. It reads all tbcorpcertinfo rows whose
				// CertTypeNum is not '901', ordered by titlelevel.
				m_UserInfo.DataAdapterFill(myDataAdapter, dstemp, "CertCode");									

				// The _LinShi pass must run before the regrouping below, because the copied rows
				// take graduate_date from these rows.
				foreach(DataRow dr in dstemp.Tables["tbAptitudeTech"].Rows)
				{
					if (dr["graduatedate"] != System.DBNull.Value)
						dr["graduate_date"] = ((DateTime)dr["graduatedate"]).ToString("yyyy-MM-dd");
				}
				foreach(DataRow dr in dstemp.Tables["tbAptitudeTech_LinShi"].Rows)
				{
					if (dr["graduatedate"] != System.DBNull.Value)
						dr["graduate_date"] = ((DateTime)dr["graduatedate"]).ToString("yyyy-MM-dd");
				}

				// Decodes the stored byte array with the system default encoding; a null CorpIntro
				// leaves corp_Intro as the empty placeholder.
				foreach(DataRow dr in dstemp.Tables["tbAptitudeBasicInfo"].Rows)
				{
					if (dr["CorpIntro"] != System.DBNull.Value)
						dr["corp_Intro"] = System.Text.Encoding.Default.GetString((byte[])dr["CorpIntro"]);
				}
				//标溅
				if(dstemp.Tables["CertCode"].Rows.Count>0)
				{
					// Each code is prefixed with ";", and the first one is then cut off. Rows A
					// and B give ";A;B", then "A;B". A null certcode adds only the separator.
					foreach(DataRow dr_CertCode in dstemp.Tables["CertCode"].Rows)
					{
						strUpTitleLevel += ";" + dr_CertCode["certcode"];
					}
					if(strUpTitleLevel!="")
					{
						strUpTitleLevel = strUpTitleLevel.Substring(1);
					}
				}

				
				// Rows[0] assumes the application has a basic-info row. If it has none,
				// IndexOutOfRangeException reaches the catch and the method returns null.
				if(!dstemp.Tables["tbAptitudeBasicInfo"].Columns.Contains("certcode"))
					dstemp.Tables["tbAptitudeBasicInfo"].Columns.Add("certcode",typeof(System.String));
				dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["certcode"] = strUpTitleLevel;
				//End 标溅

				//行业调整
				string strOldArea = "";
				// Only the first TBAPTITUDE row is used; with no row, or a null oldarea,
				// strOldArea stays "".
				if(dstemp.Tables["TBAPTITUDE"].Rows.Count>0)
				{
					if (dstemp.Tables["TBAPTITUDE"].Rows[0]["oldarea"] != System.DBNull.Value)
					{
						strOldArea = System.Text.Encoding.Default.GetString((byte[])dstemp.Tables["TBAPTITUDE"].Rows[0]["oldarea"]);
					}
				}
				if(!dstemp.Tables["tbAptitudeBasicInfo"].Columns.Contains("MainZhuHangYe"))
					dstemp.Tables["tbAptitudeBasicInfo"].Columns.Add("MainZhuHangYe",typeof(System.String));
				if(!dstemp.Tables["tbAptitudeBasicInfo"].Columns.Contains("KuaHangYe"))
					dstemp.Tables["tbAptitudeBasicInfo"].Columns.Add("KuaHangYe",typeof(System.String));
				// Text before "[$$$]" becomes the main industry and text after it the cross
				// industry: "X[$$$]Y" gives 主行业：X and 跨行业：Y. A marker at index 0 fails the > 0
				// test, so the whole text, marker included, goes to the main line. An empty text
				// leaves both columns null.
				if(strOldArea!="")
				{
					if(strOldArea.IndexOf("[$$$]")>0)
					{
						dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["MainZhuHangYe"] = "主行业：" + strOldArea.Substring(0,strOldArea.IndexOf("[$$$]"));
						dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["KuaHangYe"] = "跨行业：" + strOldArea.Substring(strOldArea.IndexOf("[$$$]")+"[$$$]".Length);
					}
					else
					{
						dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["MainZhuHangYe"] = "主行业：" + strOldArea;
						dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["KuaHangYe"] = "跨行业：";
					}
				}
				//End 行业调整


				if(dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["bank"].ToString()!="")
				{
					// Removes one leading ";": ";abc" becomes "abc", and a lone ";" becomes "". A
					// null bank turns into "" through ToString, so the outer test skips it.
					if(dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["bank"].ToString().Substring(0,1)==";")
					{
						if(dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["bank"].ToString().Length>1)
						{
							dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["bank"]=dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["bank"].ToString().Substring(1);
						}
						else
						{
							dstemp.Tables["tbAptitudeBasicInfo"].Rows[0]["bank"]="";
						}
					}
				}
					
				// Fills the app_area and old_area placeholders with the decoded byte columns,
				// using the same encoding as SaveOldArea.
				foreach(DataRow dr in dstemp.Tables["TBAPTITUDE"].Rows)
				{
					if (dr["apparea"] != System.DBNull.Value)
						dr["app_area"] = System.Text.Encoding.Default.GetString((byte[])dr["apparea"]);
					if (dr["oldarea"] != System.DBNull.Value)
						dr["old_area"] = System.Text.Encoding.Default.GetString((byte[])dr["oldarea"]);
				}

				// 专业技术人员表 加个 node 要求每页显示14条
				if(!dstemp.Tables["tbAptitudeTech"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeTech"].Columns.Add("node",typeof(int));
				// node is added to both tables, so a _LinShi row's ItemArray has the same length
				// and order as a target row.
				if(!dstemp.Tables["tbAptitudeTech_LinShi"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeTech_LinShi"].Columns.Add("node",typeof(int));
				DataRow[] drs_Speciallity = null;
				int node_Tech = 0;
				// For each speciality, adds a header row holding specialitynum and 共N人, then
				// copies the matching _LinShi rows. node_Tech never resets and header rows get no
				// node: groups of 3 and 2 give header, 1, 2, 3, header, 4, 5. node is set on the
				// source row before ItemArray is copied, so the copy carries it. The int column
				// converts the string value.
				foreach(DataRow dr_Speciallity in dstemp.Tables["GroupTeach_Speciallity"].Rows)
				{
					drs_Speciallity = dstemp.Tables["tbAptitudeTech_LinShi"].Select(string.Format("specialitynum='{0}'",dr_Speciallity["specialitynum"]));
					if(drs_Speciallity.Length>0)
					{
						DataRow drnew_Speciallity = dstemp.Tables["tbAptitudeTech"].NewRow();
						drnew_Speciallity["specialitynum"] = dr_Speciallity["specialitynum"].ToString();
						drnew_Speciallity["memo"] = "共" + dr_Speciallity["count"] + "人";
						dstemp.Tables["tbAptitudeTech"].Rows.Add(drnew_Speciallity);

						for(int i=0;i<drs_Speciallity.Length;i++)
						{
							node_Tech ++;
							drs_Speciallity[i]["node"] = node_Tech.ToString();
							dstemp.Tables["tbAptitudeTech"].Rows.Add(drs_Speciallity[i].ItemArray);
						}
					}
				}
				//由于报表共享 所以加判断
				if(dstemp.Tables["tbAptitudeTech"].Rows.Count!=0)
				{
					// Blank rows are appended only when the count is not already a multiple of 14.
					if(dstemp.Tables["tbAptitudeTech"].Rows.Count % 14 !=0)
					{
						// The bound Rows.Count % 14 is read again on every pass and grows with
						// each added row, so the loop stops when the count reaches a multiple of
						// 14. For 20 rows, the bounds run 6, 7 ... 13 and the loop ends at 28; 27
						// rows add one.
						for(int i = 1;i<=(dstemp.Tables["tbAptitudeTech"].Rows.Count % 14);i++)
						{
							DataRow drnew = dstemp.Tables["tbAptitudeTech"].NewRow();				
							dstemp.Tables["tbAptitudeTech"].Rows.Add(drnew);
						}
					}
				}
				else
				{
					// An empty section still gets one block of 14 blank rows.
					for(int i = 1;i<=14;i++)
						{
							DataRow drnew = dstemp.Tables["tbAptitudeTech"].NewRow();				
							dstemp.Tables["tbAptitudeTech"].Rows.Add(drnew);
						}
				}



				// 主要仪器加个 node 要求每页显示21条
				if(!dstemp.Tables["tbAptitudeEquip"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeEquip"].Columns.Add("node",typeof(int));
				// Numbers equipment 1..n in place before padding, so the blank rows added below
				// have no node.
				for(int i = 1;i<=dstemp.Tables["tbAptitudeEquip"].Rows.Count;i++)
				{
					dstemp.Tables["tbAptitudeEquip"].Rows[i-1]["node"] = i.ToString();
				}
				//由于报表共享 所以加判断
				if(dstemp.Tables["tbAptitudeEquip"].Rows.Count!=0)
				{
					if(dstemp.Tables["tbAptitudeEquip"].Rows.Count % 21 !=0)
					{
						// Same re-read bound as above, but in blocks of 21: 5 rows grow to 21, and
						// 22 rows grow to 42.
						for(int i = 1;i<=(dstemp.Tables["tbAptitudeEquip"].Rows.Count % 21);i++)
						{
							DataRow drnew = dstemp.Tables["tbAptitudeEquip"].NewRow();				
							dstemp.Tables["tbAptitudeEquip"].Rows.Add(drnew);
						}
					}
				}
				else
				{
					// With no equipment, 21 blank rows are added.
					for(int i = 1;i<=21;i++)
					{
						DataRow drnew = dstemp.Tables["tbAptitudeEquip"].NewRow();				
						dstemp.Tables["tbAptitudeEquip"].Rows.Add(drnew);
					}
				}


				// 国/省注册人员表 
				if(!dstemp.Tables["tbAptitudeRegPeople"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeRegPeople"].Columns.Add("node",typeof(int));
				if(!dstemp.Tables["tbAptitudeRegPeople_LinShi"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeRegPeople_LinShi"].Columns.Add("node",typeof(int));

				DataRow[] drsRegPeople = null;
				int node2 = 0;
				// Same regrouping as the staff section, but the header row carries only
				// specialitynum, with no count text. node2 also runs on across groups.
				foreach(DataRow dr_RegPeople in dstemp.Tables["GroupTeach_RegPeople"].Rows)
				{
					drsRegPeople = dstemp.Tables["tbAptitudeRegPeople_LinShi"].Select(string.Format("specialitynum='{0}'",dr_RegPeople["specialitynum"]));
					if(drsRegPeople.Length>0)
					{
						DataRow drnew_RegPeople = dstemp.Tables["tbAptitudeRegPeople"].NewRow();
						drnew_RegPeople["specialitynum"] = dr_RegPeople["specialitynum"];
						dstemp.Tables["tbAptitudeRegPeople"].Rows.Add(drnew_RegPeople);

						for(int i=0;i<drsRegPeople.Length;i++)
						{
							node2 ++;
							drsRegPeople[i]["node"] = node2.ToString();
							dstemp.Tables["tbAptitudeRegPeople"].Rows.Add(drsRegPeople[i].ItemArray);
						}
					}
				}
				//由于报表共享 所以加判断
				if(dstemp.Tables["tbAptitudeRegPeople"].Rows.Count!=0)
				{
					// Pads to the next multiple of 14 through the same re-read loop bound; header
					// rows count toward it.
					if(dstemp.Tables["tbAptitudeRegPeople"].Rows.Count % 14 !=0)
					{
						for(int i = 1;i<=(dstemp.Tables["tbAptitudeRegPeople"].Rows.Count % 14);i++)
						{
							DataRow drnew = dstemp.Tables["tbAptitudeRegPeople"].NewRow();				
							dstemp.Tables["tbAptitudeRegPeople"].Rows.Add(drnew);
						}
					}
				}
				else
				{
					for(int i = 1;i<=14;i++)
					{
						DataRow drnew = dstemp.Tables["tbAptitudeRegPeople"].NewRow();				
						dstemp.Tables["tbAptitudeRegPeople"].Rows.Add(drnew);
					}
				}





				// 工程业绩 单位工程名称“设计工作阶段”显示在每个建设性质后第一行
				if(!dstemp.Tables["tbAptitudeProject"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeProject"].Columns.Add("node",typeof(int));
				if(!dstemp.Tables["tbAptitudeProject_LinShi"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeProject_LinShi"].Columns.Add("node",typeof(int));
				DataRow[] drs_Projects = null;
				// For each op type, adds a header row whose TRADEBOUNDNUM column holds the op type
				// name, then the matching projects numbered from 1 within the group. The header is
				// added only when the dictionary has the op type; the projects are copied either
				// way.
				foreach(DataRow dr_Projects in dstemp.Tables["GroupTeach_Project"].Rows)
				{
					drs_Projects = dstemp.Tables["tbAptitudeProject_LinShi"].Select(string.Format("optypenum='{0}'",dr_Projects["optypenum"]));
					if(drs_Projects.Length>0)
					{
						DataRow[] drs_Optypes = dstemp.Tables["GroupTeach_Prj_OptypeDic"].Select(string.Format("optypenum='{0}'",dr_Projects["optypenum"]));
						if(drs_Optypes != null)
						{
							if(drs_Optypes.Length>0)
							{
								DataRow dr_Project = dstemp.Tables["tbAptitudeProject"].NewRow();
								dr_Project["TRADEBOUNDNUM"] = drs_Optypes[0]["optypename"];
								dstemp.Tables["tbAptitudeProject"].Rows.Add(dr_Project);
							}
						}
						for(int i=0;i<drs_Projects.Length;i++)
						{
							drs_Projects[i]["node"] = (i + 1).ToString();
							//将Opsize 大于60 的字符串进行切割
							if (drs_Projects[i]["OpSize"].ToString().Trim().Length > 60)
							{
								// The value is trimmed, cut to its first 60 characters and trimmed
								// again, so a 75-character value ends with at most 60. The cut is
								// written to the _LinShi row before ItemArray is copied, so the
								// copy carries the shortened text.
								drs_Projects[i]["OpSize"] = drs_Projects[i]["OpSize"].ToString().Trim().Substring(0, 60).Trim();
							}
							dstemp.Tables["tbAptitudeProject"].Rows.Add(drs_Projects[i].ItemArray);
						}
					}
				}
				//由于报表共享 所以加判断
				if(dstemp.Tables["tbAptitudeProject"].Rows.Count!=0)
				{
					if(dstemp.Tables["tbAptitudeProject"].Rows.Count % 14 !=0)
					{
						// Pads to the next multiple of 14, as in the staff section; group header
						// rows count toward the total.
						for(int i = 1;i<=(dstemp.Tables["tbAptitudeProject"].Rows.Count % 14);i++)
						{
							DataRow drnew = dstemp.Tables["tbAptitudeProject"].NewRow();				
							dstemp.Tables["tbAptitudeProject"].Rows.Add(drnew);
						}
					}
				}
				else
				{
					for(int i = 1;i<=14;i++)
					{
						DataRow drnew = dstemp.Tables["tbAptitudeProject"].NewRow();				
						dstemp.Tables["tbAptitudeProject"].Rows.Add(drnew);
					}
				}

				
				
				// 技术负责人 需要添加合更改的字段
				if(!dstemp.Tables["tbAptitudepeople"].Columns.Contains("ARCHITTOTLE"))
					dstemp.Tables["tbAptitudepeople"].Columns.Add("ARCHITTOTLE",typeof(int));
				// Three int columns receive the A+B sums computed just below.
				if(!dstemp.Tables["tbAptitudepeople"].Columns.Contains("STRUCTTOTLE"))
					dstemp.Tables["tbAptitudepeople"].Columns.Add("STRUCTTOTLE",typeof(int));
				if(!dstemp.Tables["tbAptitudepeople"].Columns.Contains("ENGINEERTOTLE"))
					dstemp.Tables["tbAptitudepeople"].Columns.Add("ENGINEERTOTLE",typeof(int));
				// Sums each A and B count, for example AArchitecture 3 plus BArchitecture 2 gives
				// ARCHITTOTLE 5. tbAptitudePeople differs from tbAptitudepeople only in case, and
				// DataSet table lookup matches it case-insensitively, so both names reach the same
				// table. A null in any of the six columns makes Convert.ToInt32 throw, and the
				// method returns null.
				dstemp.Tables["tbAptitudepeople"].Rows[0]["ARCHITTOTLE"] = Convert.ToInt32(dstemp.Tables["tbAptitudePeople"].Rows[0]["AArchitecture"]) + Convert.ToInt32(dstemp.Tables["tbAptitudePeople"].Rows[0]["BArchitecture"]);
				dstemp.Tables["tbAptitudepeople"].Rows[0]["STRUCTTOTLE"] = Convert.ToInt32(dstemp.Tables["tbAptitudePeople"].Rows[0]["AStruct"]) + Convert.ToInt32(dstemp.Tables["tbAptitudePeople"].Rows[0]["BStruct"]);
				dstemp.Tables["tbAptitudepeople"].Rows[0]["ENGINEERTOTLE"] = Convert.ToInt32(dstemp.Tables["tbAptitudePeople"].Rows[0]["AEngineer"]) + Convert.ToInt32(dstemp.Tables["tbAptitudePeople"].Rows[0]["BEngineer"]);


								// 奖励 加个 node 不要求每页显示14条
				if(!dstemp.Tables["tbAptitudeAward"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeAward"].Columns.Add("node",typeof(int));
				for(int i = 1;i<=dstemp.Tables["tbAptitudeAward"].Rows.Count;i++)
				{
					dstemp.Tables["tbAptitudeAward"].Rows[i-1]["node"] = i.ToString();
				}





				// 奖励 加个 node 不要求每页显示14条
				if(!dstemp.Tables["tbAptitudeAward"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeAward"].Columns.Add("node",typeof(int));
				// Gives the award source rows a node column, so their ItemArray matches the target
				// row layout.
				if(!dstemp.Tables["tbAptitudeAward_LinShi"].Columns.Contains("node"))
					dstemp.Tables["tbAptitudeAward_LinShi"].Columns.Add("node",typeof(int));
				DataRow[] drs_Awards = null;
				// Each tradename group becomes a header row with the name in projectname, the
				// matching awards numbered from 1 within the group, and one blank separator row.
				// Groups of 2 and 3 give 9 rows: header, 1, 2, blank, header, 1, 2, 3, blank.
				foreach(DataRow dr_Awards in dstemp.Tables["GroupTeach_award"].Rows)
				{
					drs_Awards = dstemp.Tables["tbAptitudeAward_LinShi"].Select(string.Format("tradename='{0}'",dr_Awards["tradename"]));
					if(drs_Awards.Length>0)
					{
						DataRow dr_Award = dstemp.Tables["tbAptitudeAward"].NewRow();
						dr_Award["projectname"] = dr_Awards["tradename"];
						dstemp.Tables["tbAptitudeAward"].Rows.Add(dr_Award);

						for(int i=0;i<drs_Awards.Length;i++)
						{
							drs_Awards[i]["node"] = (i+1).ToString();
							dstemp.Tables["tbAptitudeAward"].Rows.Add(drs_Awards[i].ItemArray);
						}

						DataRow drnew = dstemp.Tables["tbAptitudeAward"].NewRow();			
						dstemp.Tables["tbAptitudeAward"].Rows.Add(drnew);
					}
				}

				//由于报表共享 所以加判断
				if(dstemp.Tables["tbAptitudeAward"].Rows.Count!=0)
				{
					// Blank separator rows count toward the multiple of 14 that the padding loop
					// below reaches.
					if(dstemp.Tables["tbAptitudeAward"].Rows.Count % 14 !=0)
					{
						for(int i = 1;i<=(dstemp.Tables["tbAptitudeAward"].Rows.Count % 14);i++)
						{
							DataRow drnew = dstemp.Tables["tbAptitudeAward"].NewRow();				
							dstemp.Tables["tbAptitudeAward"].Rows.Add(drnew);
						}
					}
				}
				else
				{
					for(int i = 1;i<=14;i++)
					{
						DataRow drnew = dstemp.Tables["tbAptitudeAward"].NewRow();				
						dstemp.Tables["tbAptitudeAward"].Rows.Add(drnew);
					}
				}

				return dstemp;
			}
			catch(Exception exp)
			{
				// Any failure ends here: a missing row, a null count, a failed cast or a database
				// error. Only the message comes back.
				strErrMsg = exp.Message;
				return null;
			}
			finally
			{
				if (dstemp != null) dstemp.Dispose();
				if (myCommand != null) myCommand.Dispose();
				myCommand = null ;
				dstemp = null ;
				// Adapter and connection are closed on every path once InitConnection has
				// succeeded, including the normal return.
				m_UserInfo.CloseDbDataAdapter(myDataAdapter) ;
				m_UserInfo.CloseConnection();
				myDataAdapter = null;
			}
		}

        /// <summary>
        /// 保存行业调整
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strOldArea"></param>
        /// <param name="strErrMsg"></param> 
        /// <returns></returns>
        public bool SaveOldArea(string strID, string strOldArea, out string strErrMsg)
	    {
		    strErrMsg = "" ;
		    BelralinTransaction myTran = null ;
            BelralinCommand myCommand = null;
		    BelralinDataReader myDataReader = null;
		
		    // A failed connection returns false before the try, so no transaction is started.
		    if (!m_UserInfo.InitConnection(out strErrMsg)) return false ;
		    try
		    {
			    myCommand = m_UserInfo.CreateCommand() ;
			    myTran = m_UserInfo.BeginTransaction();
			    // The command must be enlisted before it executes, so the update runs inside the
			    // transaction that Commit or Rollback ends.
			    myCommand.Transaction = myTran;

			    myCommand.CommandText = "update tbAPtitude set OldArea=@OldArea where AptitudeNum=@AptitudeNum" ;
			    // An empty text is stored as NULL, not as zero bytes, and ReadOldArea turns NULL
			    // back into "". Other text is stored as bytes of the system default encoding, the
			    // same encoding the readers decode with.
			    if (strOldArea != "")
					myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldArea", System.Text.Encoding.Default.GetBytes(strOldArea), 1 )); 
			    else
				    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldArea", System.DBNull.Value, 1 )); 
			    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1)); 
			
			    // The affected-row count is not read, so an strID that matches no row still
			    // commits and returns true.
			    myCommand.ExecuteNonQuery();

			    myTran.Commit();
			    return true;
		    }
		    catch(Exception exp)
		    {
			    // Any failure undoes the update before the message is returned.
			    if (myTran != null) myTran.Rollback();
			    strErrMsg = exp.Message;
			    return false;
		    }
		    finally
		    {
			    if(myDataReader!=null)
			    {
                    myDataReader.Close();
                    myDataReader.Dispose();
			    }
			    if (myTran != null) myTran.Dispose();
			    if (myCommand != null) myCommand.Dispose();
			    myCommand = null ;
			    myTran = null ;
			    myDataReader = null ;
			    // Closes the connection on every path after InitConnection succeeded.
			    m_UserInfo.CloseConnection() ;
		    }
	    }//public bool SaveOldArea(string strID, string strOldArea, out string strErrMsg)
        #region 读取申报行业
        /// <summary>
        /// 读取申报行业
        /// </summary>
        /// <param name="strUpFileNum">资质文件号</param>
        /// <param name="strErrMsg">异常信息</param>
        /// <returns></returns>
		public string ReadOldArea(string strUpFileNum,out string strErrMsg)
		{
			strErrMsg = "" ;
            System.Data.DataSet dsTemp = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDataAdapter = null;
			string strOldArea = "";
			
			// Selects the whole row; only oldarea is read from it.
			string strSql_tbAPtitude = "select *   from tbAPtitude where  AptitudeNum=@AptitudeNum";

			// Null means failure, here or in the catch below. An empty string means the row is
			// missing or its OldArea is null.
			if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
			try
			{
				myCommand = m_UserInfo.CreateCommand() ;
				myCommand.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strUpFileNum, -1));
				// string.Format leaves the SQL unchanged because the text has no placeholder; the
				// value goes in through @AptitudeNum.
				myCommand.CommandText = string.Format(strSql_tbAPtitude, strUpFileNum);
				myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
				dsTemp = new DataSet();
				// 基本信息
				m_UserInfo.DataAdapterFill(myDataAdapter, dsTemp, "TBAPTITUDE");
				if(dsTemp.Tables["TBAPTITUDE"].Rows.Count>0)
				{
					// Only the first matching row is read, and its bytes are decoded with the
					// encoding SaveOldArea used to write them.
					if (dsTemp.Tables["TBAPTITUDE"].Rows[0]["oldarea"] != System.DBNull.Value)
					{
						strOldArea = System.Text.Encoding.Default.GetString((byte[])dsTemp.Tables["TBAPTITUDE"].Rows[0]["oldarea"]);
					}
				}
				// The result may hold the "[$$$]" marker that the print reader splits into main
				// and cross industry.
				return strOldArea;
			}
			catch(Exception exp)
			{
				strErrMsg = exp.Message;
				return null;
			}
			finally
			{
				if (dsTemp != null) dsTemp.Dispose();
				if (myCommand != null) myCommand.Dispose();
				myCommand = null ;
				dsTemp = null ;
				m_UserInfo.CloseDbDataAdapter(myDataAdapter) ;
				// Closes the connection opened above, on the normal return and on the exception
				// path.
				m_UserInfo.CloseConnection();
				myDataAdapter = null;
			}
        }
        #endregion

    }
}
