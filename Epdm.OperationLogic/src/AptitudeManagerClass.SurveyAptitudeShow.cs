/*
 * Loads every table tied to one qualification filing into a single DataSet and builds two display
 * strings from it. The method checks the filing number and opens a connection through m_UserInfo.
 * It then reuses one command and one adapter, swapping the SQL text before each fill so each query
 * lands in its own named table. After the fills it sets an administrator label on some upload
 * rows, formats certificate summaries from the corporate certificate tables, and groups
 * qualification rows by trade code into sectioned text; marks stored on the basic-info row can
 * replace either string. Any exception becomes an error message with a null result, and the
 * finally block closes the command, adapter and connection.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 取得外来资质DataSet
        /// </summary>
        /// <param name="strUpFileNum">申报主文件</param>
        /// <param name="strErrMsg">错误信息（只有返回DataSet为空时才有效）</param>
        /// <returns>外来资质DataSet</returns>
        public DataSet SurveyAptitudeShowDataSet(string strUpFileNum, out string strInitA, out string strCertInfo, out string strErrMsg)
        {
            // All three out parameters start empty so callers get an empty string rather than null
            // on the early returns. strInitA and strCertInfo are only filled after every table has
            // been loaded.
            strInitA = "";
            strCertInfo = "";
            strErrMsg = "";
            DataSet myDataSet = null;
            BelralinCommand myBelralinCommand = null;
            BelralinDataAdapter myDataAdapter = null;
            // Main qualification rows, with the trade, bound and level names joined in. The CASE
            // turns ATypeNum codes into a display name, and any code it does not list yields an
            // empty string rather than null. Every query here filters on {0}, which is replaced
            // with the filing number text.
            string strSQL = @"select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum when '001' then '核定' when '002' then '升级' when '004' then '增项' when '013' then '延续' when '005' then '其他' when '007' then '首次申请' when '010' then '吸收合并' when '012' then '跨省更变' when '014' then '重新核定' when '015' then '整体改制' when '016' then '换证' else '' end as ATypeName from TBAPTITUDE TBAPTITUDE left join tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = TBAPTITUDE.Trade left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = TBAPTITUDE.AppLevel where TBAPTITUDE.AptitudeNum={0}";
            string strSQL_Comp = @"select * from tbTradeComp where AptitudeNum={0}";
            string strSQL_Owner = @"select * from tbUserOwner where AptitudeNum={0}";
            string strSQL_TECH = @"select tbAptitudeTech.*,tbAptitudeTech.SpecialityNum as SpecialityNum2,tbAptitudeTech.SpecialityNum as SpecialityNum3,tbAptitudeTech.SpecialityNum as SpecialityNum4,tbsexdic.sexname,tbTechTitleDic.TechTitleName,tbTechTitleDic.TechTitleLevel from tbAptitudeTech tbAptitudeTech left join tbsexdic on tbsexdic.sexnum = tbAptitudeTech.sex left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum where tbAptitudeTech.AptitudeNum={0} order by tbAptitudeTech.SortNum";
            // {1} is filled with the current calendar year, so workyear is computed in SQL as that
            // year minus NOWSPECIALITYBDATE; for example, a value eight below the current year
            // gives 8. People without a matching tbUserInfo row still appear because of the left
            // joins, with the user columns null.
            string strSQL_REGPEOPLE = @"select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName,A.RegSpecialtyName as CopyRegSpecialtyName,
 case tbAptitudeRegPeople.IsRetire
   when 1 then '是'
   else
       '否' end as IsRetireName,tbsexdic.sexname,tbTechTitleDic.TechTitleName,tbUserInfo.DEGREE,tbDutyDic.DutyName as DutyNum,tbUserInfo.LearnSpeciality as LearnSpec,
tbUserInfo.GraduateDate,tbUserInfo.FINISHSCHOOL,({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbEduLevelDic.EduLevelName  from tbAptitudeRegPeople tbAptitudeRegPeople left join tbRegEngineerTypeDic      on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum
left join TBREGENGINEERSPECIALTYDIC
    on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum 
 left join TBREGENGINEERSPECIALTYDIC A               on A.RegSpecialtyNum = tbAptitudeRegPeople.CopyRegSpecialtyNum 
 left join tbUserInfo     on tbAptitudeRegPeople.RegNum             = tbUserInfo.UserNum
left join tbsexdic       on tbsexdic.sexnum             = tbUserInfo.sex
left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbUserInfo.TechTitleNum
left join tbDutyDic on tbDutyDic.DutyNum = tbUserInfo.DutyNum
left join tbEduLevelDic on tbEduLevelDic.EduLevelNum = tbUserInfo.EduLevelNum where tbAptitudeRegPeople.AptitudeNum={0} order by tbAptitudeRegPeople.SortNum";
            // ProjectType numbers are mapped to display names by the CASE, and any other number
            // yields an empty string.
            string strSQL_PJ = @"select tbAptitudeProject.*,tbOpTypeDic.OpTypeName,tbDesignWorkPhaseDic.DWorkPhaseName,tbStateDic.StateName as ProvinceName ,tbProvinceDic.ProvinceName ,
  case tbAptitudeProject.ProjectType
    when 1 then '岩土工程'
    when 2 then '水文地质勘察'
   when 3 then '工程测量'
   when 4 then '岩土工程(勘察)'
    when 5 then '岩土工程(设计)'
   when 6 then '岩土工程(物探测试检测监测)'
   when 7 then '勘察劳务'
    when 8 then '勘察劳务(凿井)'
   when 9 then '勘察劳务(工程钻探)'
   else '' end as ProjectTypeName   from tbAptitudeProject  tbAptitudeProject left join tbOpTypeDic          on tbOpTypeDic.OpTypeNum              = tbAptitudeProject.OpTypeNum left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbAptitudeProject.DWorkPhaseNum left join tbProvinceDic        on tbProvinceDic.ProvinceNum=tbAptitudeProject.ProvinceNum
left join tbStateDic          on tbStateDic.StateNum              = tbAptitudeProject.ProvinceNum where tbAptitudeProject.AptitudeNum={0} order by tbAptitudeProject.SortNum";
            string strSQL_EQUIP = @"select * from tbAptitudeEquip where AptitudeNum={0} order by SortNum";
            string strSQL_AWARD = @"select tbAptitudeAward.*,TBTECHFRUITTYPEDIC.TECHFRUITTYPENAME from tbAptitudeAward tbAptitudeAward left join TBTECHFRUITTYPEDIC on TBTECHFRUITTYPEDIC.TECHFRUITTYPENUM = tbAptitudeAward.TECHFRUITTYPENUM where tbAptitudeAward.AptitudeNum={0} order by tbAptitudeAward.SortNum";
            string strSQL_YearCheck = "select * from tbAptitudeYearCheck where tbAptitudeYearCheck.AptitudeNum={0} order by tbAptitudeYearCheck.CheckYear";
            // tbPrincipalUnitDic is joined three times under different aliases so the principal
            // unit, real capital unit and net asset unit each get their own name column. Later
            // code reads only the first row of this table, for CertMark and AptitudeMark.
            string strSQL_EXTERNAL_BASIC = @"select tbAptitudeBasicInfo.*,tbPrincipalUnitDic.PrincipalUnitName,t2.PrincipalUnitName as RealCapitalUnitName,t3.PrincipalUnitName as NetAssetUnitName,tbIDTypeDic.IDTypeName as LegalManIDTypeName,
 tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName
 from tbAptitudeBasicInfo tbAptitudeBasicInfo left join tbPrincipalUnitDic
  on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum
left join tbPrincipalUnitDic t2
  on t2.PrincipalUnitNum       = tbAptitudeBasicInfo.RealCapitalUnit
left join tbPrincipalUnitDic t3
  on t3.PrincipalUnitNum       = tbAptitudeBasicInfo.NetAssetUnitNum
left join tbIDTypeDic
  on tbIDTypeDic.IdTypeNum       = tbAptitudeBasicInfo.LegalManIDTypeNum
left join tbStateDic
  on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum 
left join tbAptitudeEconTypeDic
  on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum  where tbAptitudeBasicInfo.AptitudeNum={0}";
            string strSQL_People = @"select * from tbAptitudePeople where AptitudeNum={0}";
            string strSQL_WorkAch = @"select A.*,B.UserName as UserName2 
 from tbAptitudeWorkAch A 
 left join tbUserInfo B 
   on A.UserNum=B.UserNum 
 where A.AptitudeNum={0}";

            // UserName comes from a left join, so it is null when the upload row has no matching
            // user. The loop after the fills sets it for the empty and -1 cases.
            string strSQL_UpFile = @"select A.*,B.UserName from tbUpFile A left join tbUserInfo B on A.UserNum=B.UserNum  where A.UpFileNum={0}";

            long lUpFileNum;
            // The number is parsed only to reject text that is not a 64-bit integer; the SQL below
            // is formatted with the original string, not lUpFileNum. Rejection happens before any
            // connection is opened, so nothing needs closing.
            if (!long.TryParse(strUpFileNum, out lUpFileNum))
            {
                strErrMsg = "申报主文件编号无效";
                return null;
            }

            // If the connection cannot be opened, the message from InitConnection is passed
            // straight out and the method returns null without entering the try, so the finally
            // cleanup does not run on this path.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                // One command and one adapter serve every query. Each step rewrites
                // SelectCommand.CommandText and fills a new table name into the same DataSet.
                // These table names are the keys that the formatting code below looks up, so
                // renaming one here means renaming it there too.
                myBelralinCommand = m_UserInfo.CreateCommand();
                myBelralinCommand.CommandText = string.Format(strSQL, strUpFileNum);
                myDataAdapter = m_UserInfo.CreateDataAdapter(myBelralinCommand);
                myDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "TBAPTITUDE");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_Comp, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbTradeComp");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_Owner, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbUserOwner");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_TECH, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbAptitudeTech");
                // This is the only query with a second placeholder; DateTime.Now.Year supplies
                // {1}.
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_REGPEOPLE, strUpFileNum, DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbAptitudeRegPeople");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_PJ, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbAptitudeProject");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_EQUIP, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbAptitudeEquip");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_AWARD, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbAptitudeAward");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_YearCheck, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbAptitudeYearCheck");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_EXTERNAL_BASIC, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbAptitudeBasicInfo");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_People, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbAptitudePeople");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_WorkAch, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbAptitudeWorkAch");
                myDataAdapter.SelectCommand.CommandText = string.Format(strSQL_UpFile, strUpFileNum);
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbUpFile");

                // The two certificate queries are not filtered by the filing number. They load all
                // corporate certificates of the four type numbers, and tbCertListInfo holds the
                // detail rows for exactly those certificates, with rows of higher IsPriTrade first
                // within each certificate. Both must be filled before the text is built, since
                // ReadCertPrintDescriptionForShow receives tbCertListInfo.
                myDataAdapter.SelectCommand.CommandText = @"select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbCorpCertInfo");
                myDataAdapter.SelectCommand.CommandText = @"select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(myDataAdapter, myDataSet, "tbCertListInfo");

                DataRow dRow;
                // A DBNull UserNum converts to an empty string, so both rows without an owner and
                // rows owned by -1 get the administrator label in UserName.
                foreach (DataRow Row in myDataSet.Tables["tbUpFile"].Rows)
                {
                    dRow = Row;
                    if (dRow["UserNum"].ToString() == "" || dRow["UserNum"].ToString() == "-1") dRow["UserName"] = "管理员";
                }

                // 资质字符串显示
                string strCert = "";
                string strTemp = "工程勘察：";
                // Each certificate section follows the same pattern: a label, then for every
                // matching certificate its code in full-width brackets, the description
                // ReadCertPrintDescriptionForShow builds from the detail table, and an expiry
                // suffix when CertEffectDate is set. For example, two type-200 certificates give
                // label（code1）desc1（有效期至date）（code2）desc2. A section with no certificates still
                // emits its bare label.
                DataRow[] Rows = myDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum=200");
                foreach (DataRow Row in Rows)
                {
                    dRow = Row;
                    strCert = "（" + dRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dRow["CertTypeNum"].ToString(), dRow["CertNum"].ToString(), myDataSet.Tables["tbCertListInfo"]);
                    // The cast needs the column to hold a DateTime. Any other type throws, and the
                    // catch turns that into an error message.
                    if (dRow["CertEffectDate"] != DBNull.Value) strCert = strCert + "（有效期至" + ((DateTime)dRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strTemp = strTemp + strCert;
                }
                // Each section ends with a blank line. The sections appear in the fixed order 200,
                // 300, 800, 500, which these blocks set regardless of the SQL ORDER BY.
                strCertInfo = strCertInfo + strTemp + "\r\n\r\n";
                strCert = ""; strTemp = "工程设计：";
                Rows = myDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum=300");
                foreach (DataRow Row in Rows)
                {
                    dRow = Row;
                    strCert = "（" + dRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dRow["CertTypeNum"].ToString(), dRow["CertNum"].ToString(), myDataSet.Tables["tbCertListInfo"]);
                    if (dRow["CertEffectDate"] != DBNull.Value) strCert = strCert + "（有效期至" + ((DateTime)dRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strTemp = strTemp + strCert;
                }
                strCertInfo = strCertInfo + strTemp + "\r\n\r\n";
                strCert = ""; strTemp = "建筑施工：";
                Rows = myDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum=800");
                foreach (DataRow Row in Rows)
                {
                    dRow = Row;
                    strCert = "（" + dRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dRow["CertTypeNum"].ToString(), dRow["CertNum"].ToString(), myDataSet.Tables["tbCertListInfo"]);
                    if (dRow["CertEffectDate"] != DBNull.Value) strCert = strCert + "（有效期至" + ((DateTime)dRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strTemp = strTemp + strCert;
                }
                strCertInfo = strCertInfo + strTemp + "\r\n\r\n";
                strCert = ""; strTemp = "工程监理：";
                Rows = myDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum=500");
                foreach (DataRow Row in Rows)
                {
                    dRow = Row;
                    strCert = "（" + dRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dRow["CertTypeNum"].ToString(), dRow["CertNum"].ToString(), myDataSet.Tables["tbCertListInfo"]);
                    if (dRow["CertEffectDate"] != DBNull.Value) strCert = strCert + "（有效期至" + ((DateTime)dRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strTemp = strTemp + strCert;
                }
                strCertInfo = strCertInfo + strTemp + "\r\n\r\n";
                // A non-empty CertMark on the first basic-info row replaces the whole assembled
                // certificate text rather than being appended to it.
                if (myDataSet.Tables["tbAptitudeBasicInfo"].Rows.Count>0 && myDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["CertMark"].ToString() != "") strCertInfo = myDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["CertMark"].ToString();
                string A1 = "";
                string A2 = "";
                string A3 = "";
                string A4 = "";
                string A5 = "";

                // Rows are bucketed by Trade code: 951 into A1, 952 into A2 or A4, 953 into A3 and
                // 954 into A5; rows with any other code are ignored. When TradeBoundName is empty
                // because no bound row matched, the entry is the trade name plus the level.
                // Otherwise the bound and child names sit between them. Entries in A1, A2, A3 and
                // A5 end in a space that separates them.
                foreach (DataRow r in myDataSet.Tables["TBAPTITUDE"].Rows)
                {
                    dRow = r;
                    if (dRow["Trade"].ToString() == "951")
                    {
                        if (dRow["TradeBoundName"].ToString() == "") A1 = A1 + dRow["TradeTypeName"].ToString() + dRow["TITLELEVELNAME"].ToString() + " ";
                        else A1 = A1 + dRow["TradeTypeName"].ToString() + dRow["TradeBoundName"].ToString() + dRow["TradeBoundChildName"].ToString() + dRow["TITLELEVELNAME"].ToString() + " ";
                    }
                    else if (dRow["Trade"].ToString() == "952")
                    {
                        // Trade 952 rows whose bound name is the geotechnical text and that have a
                        // child name go to A4 instead. These entries start with the bound name
                        // rather than the trade name and are appended without a separating space.
                        if (dRow["TradeBoundName"].ToString() == "") A2 = A2 + dRow["TradeTypeName"].ToString() + dRow["TITLELEVELNAME"].ToString() + " ";
                        else if (dRow["TradeBoundName"].ToString() == "岩土工程" && dRow["TradeBoundChildName"].ToString() != "") A4 = A4 + dRow["TradeBoundName"].ToString() + dRow["TradeBoundChildName"].ToString() + dRow["TITLELEVELNAME"].ToString();
                        else A2 = A2 + dRow["TradeTypeName"].ToString() + dRow["TradeBoundName"].ToString() + dRow["TradeBoundChildName"].ToString() + dRow["TITLELEVELNAME"].ToString() + " ";
                    }
                    else if (dRow["Trade"].ToString() == "953")
                    {
                        if (dRow["TradeBoundName"].ToString() == "") A3 = A3 + dRow["TradeTypeName"].ToString() + dRow["TITLELEVELNAME"].ToString() + " ";
                        else A3 = A3 + dRow["TradeTypeName"].ToString() + dRow["TradeBoundName"].ToString() + dRow["TradeBoundChildName"].ToString() + dRow["TITLELEVELNAME"].ToString() + " ";
                    }
                    else if (dRow["Trade"].ToString() == "954")
                    {
                        if (dRow["TradeBoundName"].ToString() == "") A5 = A5 + dRow["TradeTypeName"].ToString() + dRow["TITLELEVELNAME"].ToString() + " ";
                        else A5 = A5 + dRow["TradeTypeName"].ToString() + dRow["TradeBoundName"].ToString() + dRow["TradeBoundChildName"].ToString() + dRow["TITLELEVELNAME"].ToString() + " ";
                    }
                }
                // Sections are appended in the order A1, A2, A4, A3, A5, each after a blank line
                // and only when non-empty. With no matching rows, strInitA is just the heading.
                strInitA = "工程勘察资质类别及等级";
                if (A1 != "") strInitA = strInitA + "\r\n\r\n■综合资质：" + A1;
                if (A2 != "") strInitA = strInitA + "\r\n\r\n■专业资质：" + A2;
                if (A4 != "") strInitA = strInitA + "\r\n\r\n■岩土工程（分项）专业资质 ：" + A4;
                if (A3 != "") strInitA = strInitA + "\r\n\r\n■劳务资质：" + A3;
                if (A5 != "") strInitA = strInitA + "\r\n\r\n■海洋工程资质：" + A5;

                // A stored AptitudeMark replaces the built text unless it is empty or equals the
                // bare heading, which is the value the built text has when no rows matched.
                if (myDataSet.Tables["tbAptitudeBasicInfo"].Rows.Count > 0 && myDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["AptitudeMark"].ToString() != "工程勘察资质类别及等级")
                {
                    if (myDataSet.Tables["tbAptitudeBasicInfo"].Rows.Count > 0 && myDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["AptitudeMark"].ToString() != "") strInitA = myDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["AptitudeMark"].ToString();
                }
                return myDataSet;
            }
            catch (Exception ex)
            {
                // Any failure in a query or in the formatting lands here. The result is null,
                // while strInitA and strCertInfo keep whatever was built before the failure.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (myDataSet != null) myDataSet.Dispose();
                // The finally block runs after the return in the try as well as the one in the
                // catch. It disposes the command, hands the adapter to CloseDbDataAdapter and
                // closes the connection that InitConnection opened.
                if (myBelralinCommand != null) myBelralinCommand.Dispose();
                myBelralinCommand = null;
                myDataSet = null;
                m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }
        }
    }
}
