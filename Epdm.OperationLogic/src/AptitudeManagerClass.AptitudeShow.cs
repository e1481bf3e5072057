/*
 * Loads the data for showing one qualification application as a single DataSet, and saves the two
 * free-text summaries shown with it. ReadAptitudeShowDataSet runs a chain of SELECTs through one
 * reused data adapter, most of them keyed by the same application number, and then builds two
 * display strings: a certificate summary grouped by four certificate types and a qualification
 * summary grouped by trade code. Either string is replaced by text saved in tbAptitudeBasicInfo
 * when that text is non-empty, and UpdateAptitudeBasicInfoAptitudeMarkAndCertMark is what writes
 * that text. ReadYTHAptitudeShowDataSet loads the YTH_ tables the same way but builds no
 * summaries. Every method opens the connection through m_UserInfo, reports failure through
 * strErrMsg with a null or false result, and closes the connection in finally.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        #region 查询(临时保存时，供YTHWorkAchManager和AptitudeSaveDraftViewUC读取)
        /// <summary>
        /// 读取资质报审单数据集，(业绩调用此过程)
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <returns></returns>
        public DataSet ReadAptitudeShowDataSet(string strUpFileNum, string strAptitudeKindNum, out string strInitA, out string strCertInfo, out string strErrMsg)
        {
            // The out strings are set before any early return, so callers get empty strings rather
            // than unassigned values on every failure path.
            strInitA = "";
            strCertInfo = "";
            strErrMsg = "";

            // These locals start as null so the finally block can tell which resources were
            // actually created before an exception.
            DataSet mDataSet = null;
            BelralinCommand lComm = null;
            BelralinDataAdapter da = null;
            string sqlstr;

            // Main query. Each TBAPTITUDE row is one applied trade, joined to the trade,
            // trade-bound and level dictionaries. The CASE turns ATypeNum into a label, and any
            // code not listed yields an empty ATypeName. The trade-bound join matches on both the
            // trade type and the bound number, so a bound number only resolves within its own
            // trade.
            sqlstr = "select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,"
                   + "case TBAPTITUDE.ATypeNum "
                   + "   when '001' then '核定' "
                   + "   when '002' then '升级' "
                   + "   when '004' then '增项' "
                   + "   when '007' then '首次申请' "
                   + "   when '013' then '延续' "
                   + "   when '005' then '其他' "
                   + "   else "
                   + "           '' " 
                   + "    end as ATypeName "
                   + "from TBAPTITUDE TBAPTITUDE left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade "
                   + "left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum) "
                   + "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel "
                   + "where TBAPTITUDE.AptitudeNum={0}";

            // Each {0} placeholder below receives the application number through string.Format in
            // the try block.
            string SqlbyStr1 = "select * from tbTradeComp         where AptitudeNum={0}";
            string SqlbyStr2 = "select * from tbUserOwner         where AptitudeNum={0}";
            // SpecialityNum is selected three more times under new aliases, so the result carries
            // four columns with the same value.
            string SqlbyStr3 = "select tbAptitudeTech.*,tbAptitudeTech.SpecialityNum as SpecialityNum2,tbAptitudeTech.SpecialityNum as SpecialityNum3,tbAptitudeTech.SpecialityNum as SpecialityNum4," +
                               "tbsexdic.sexname,tbTechTitleDic.TechTitleName,tbTechTitleDic.TechTitleLevel " +
                               "from tbAptitudeTech  tbAptitudeTech left join tbsexdic       on tbsexdic.sexnum             = tbAptitudeTech.sex " +
                               "left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum " +
                               "where tbAptitudeTech.AptitudeNum={0} order by tbAptitudeTech.SortNum";

            // {1} is filled with the current year, so workyear is that year minus
            // NOWSPECIALITYBDATE; a value 10 below the current year gives 10. Person details come
            // from tbUserInfo joined on RegNum, and the speciality dictionary is joined twice
            // (once as alias A) to resolve both RegSpecialtyNum and CopyRegSpecialtyNum.
            string SqlbyStr4 = "select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName," +
                               "A.RegSpecialtyName as CopyRegSpecialtyName," +
                               " case tbAptitudeRegPeople.IsRetire " +
                               "   when 1 then '是' " +
                               "   else " +
                               "       '否' end as IsRetireName," +
                               "tbsexdic.sexname,tbTechTitleDic.TechTitleName,tbUserInfo.DEGREE," +
                               "tbDutyDic.DutyName as DutyNum," +
                               "tbUserInfo.LearnSpeciality as LearnSpec," +
                               "tbUserInfo.GraduateDate,tbUserInfo.FINISHSCHOOL," +
                               "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear " +
                               " from tbAptitudeRegPeople tbAptitudeRegPeople left join tbRegEngineerTypeDic      on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum " +
                               "left join TBREGENGINEERSPECIALTYDIC on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum " +
                               " left join TBREGENGINEERSPECIALTYDIC A on A.RegSpecialtyNum = tbAptitudeRegPeople.CopyRegSpecialtyNum " +
                               " left join tbUserInfo     on tbAptitudeRegPeople.RegNum             = tbUserInfo.UserNum " +
                               "left join tbsexdic       on tbsexdic.sexnum             = tbUserInfo.sex " +
                               "left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbUserInfo.TechTitleNum " +
                               "left join tbDutyDic on tbDutyDic.DutyNum = tbUserInfo.DutyNum " +
                               "where tbAptitudeRegPeople.AptitudeNum={0} order by tbAptitudeRegPeople.SortNum";

            string SqlbyStr6 = "select tbAptitudeProject.*,tbOpTypeDic.OpTypeName,tbDesignWorkPhaseDic.DWorkPhaseName," +
                               "tbStateDic.StateName as ProvinceName " +
                               " from tbAptitudeProject  tbAptitudeProject left join tbOpTypeDic          on tbOpTypeDic.OpTypeNum              = tbAptitudeProject.OpTypeNum " +
                               "left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbAptitudeProject.DWorkPhaseNum " +
                               "left join tbStateDic          on tbStateDic.StateNum              = tbAptitudeProject.ProvinceNum " +
                               "where  tbAptitudeProject.AptitudeNum={0} order by tbAptitudeProject.SortNum";

            string SqlbyStr7 = "select * from tbAptitudeEquip     where AptitudeNum={0} order by SortNum";

            string SqlbyStr8 = "select tbAptitudeAward.*,TBTECHFRUITTYPEDIC.TECHFRUITTYPENAME from tbAptitudeAward  tbAptitudeAward left join TBTECHFRUITTYPEDIC on TBTECHFRUITTYPEDIC.TECHFRUITTYPENUM = tbAptitudeAward.TECHFRUITTYPENUM where tbAptitudeAward.AptitudeNum={0} order by tbAptitudeAward.SortNum";

            string SqlbyStr9 = "select * from tbAptitudeYearCheck where tbAptitudeYearCheck.AptitudeNum={0} order by tbAptitudeYearCheck.CheckYear";

            // tbPrincipalUnitDic is joined three times (plain, t2, t3) so that the principal,
            // real-capital and net-asset unit numbers each get their own name column.
            string SqlbyStr10 = "select tbAptitudeBasicInfo.*,tbPrincipalUnitDic.PrincipalUnitName,t2.PrincipalUnitName as RealCapitalUnitName," +
                                "t3.PrincipalUnitName as NetAssetUnitName,tbStateDic.StateName," +
                                "tbAptitudeEconTypeDic.AptitudeEconTypeName,tbIdTypeDic.IdTypeName as LegalManIDTypeName " +
                                "from tbAptitudeBasicInfo tbAptitudeBasicInfo left join tbPrincipalUnitDic    on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum " +
                                "left join tbPrincipalUnitDic t2   on t2.PrincipalUnitNum       = tbAptitudeBasicInfo.RealCapitalUnit " +
                                "left join tbPrincipalUnitDic t3   on t3.PrincipalUnitNum       = tbAptitudeBasicInfo.NetAssetUnitNum  left join tbStateDic            on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum " +
                                "left join tbAptitudeEconTypeDic on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum " +
                                "left join tbIdTypeDic            on tbIdTypeDic.IdTypeNum                    = tbAptitudeBasicInfo.LegalManIDTypeNum " +
                                "where tbAptitudeBasicInfo.AptitudeNum={0}";

            string SqlbyStr11 = "select * from tbAptitudePeople where AptitudeNum={0}";

            // UserName2 is the name of the user linked to each work-achievement row; a row with no
            // matching user gets a null name.
            string SqlbyStr13 = "select A.*,B.UserName as UserName2 from   tbAptitudeWorkAch A left join tbUserInfo B on A.UserNum=B.UserNum  where A.AptitudeNum={0}";

            // Unlike the queries above, this one filters on UpFileNum, so the same input number is
            // used both as the application number and as the upload-file number.
            string SqlbyStr14 = "select A.*,B.UserName from   tbUpFile A left join tbUserInfo B on A.UserNum=B.UserNum where A.UpFileNum={0}";

            long lUpFileNum;
            // The number is pasted straight into the SQL text, so only input that parses as a long
            // (digits, optional sign and surrounding whitespace) gets as far as the queries;
            // anything else returns null with a message before a connection is opened.
            if (!long.TryParse(strUpFileNum, out lUpFileNum)) { strErrMsg = "报审单编号无效"; return null; }

            // If the connection cannot be opened, strErrMsg is already set by InitConnection and
            // nothing needs to be cleaned up.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                // One command and one adapter serve every query: each later step only swaps
                // SelectCommand.CommandText and fills a new named table.
                lComm = m_UserInfo.CreateCommand();
                lComm.CommandText = string.Format(sqlstr, strUpFileNum);
                da = m_UserInfo.CreateDataAdapter(lComm);
                mDataSet = new DataSet();
                // The table names given here are the keys that the code below and the callers use
                // to find each result.
                m_UserInfo.DataAdapterFill(da, mDataSet, "TBAPTITUDE");

                da.SelectCommand.CommandText = string.Format(SqlbyStr1, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbTradeComp");

                da.SelectCommand.CommandText = string.Format(SqlbyStr2, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbUserOwner");

                da.SelectCommand.CommandText = string.Format(SqlbyStr3, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbAptitudeTech");

                // This is the only query with a second argument, which supplies the current year
                // for the workyear column.
                da.SelectCommand.CommandText = string.Format(SqlbyStr4, strUpFileNum, System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbAptitudeRegPeople");

                da.SelectCommand.CommandText = string.Format(SqlbyStr6, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbAptitudeProject");

                da.SelectCommand.CommandText = string.Format(SqlbyStr7, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbAptitudeEquip");

                da.SelectCommand.CommandText = string.Format(SqlbyStr8, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbAptitudeAward");

                da.SelectCommand.CommandText = string.Format(SqlbyStr9, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbAptitudeYearCheck");

                da.SelectCommand.CommandText = string.Format(SqlbyStr10, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbAptitudeBasicInfo");

                da.SelectCommand.CommandText = string.Format(SqlbyStr11, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbAptitudePeople");

                da.SelectCommand.CommandText = string.Format(SqlbyStr13, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbAptitudeWorkAch");

                da.SelectCommand.CommandText = string.Format(SqlbyStr14, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbUpFile");

                // Certificate rows are not filtered by the application number; every company
                // certificate of the four listed type numbers is read.
                da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo "
                     + "tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where  tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbCorpCertInfo");

                // Lists the entries under those certificates, ordered so that each certificate's
                // rows are grouped, with IsPriTrade descending and then by level inside each
                // group. This table must be filled before the summary loops below, which pass it
                // to ReadCertPrintDescriptionForShow.
                da.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName "
                   + "from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum "
                   + "left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum) "
                   + "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbCertListInfo");

                // Upload rows with no user number or with -1 get the fixed display name 管理员 in
                // place of the joined name.
                foreach (DataRow myRow in mDataSet.Tables["tbUpFile"].Rows)
                {
                    if (myRow["UserNum"].ToString() == "" || myRow["UserNum"].ToString() == "-1") myRow["UserName"] = "管理员";
                }

                // strFormatInfoCX starts with the section label and gains one segment per
                // certificate of that type; strFormatInfo holds the current certificate's segment.
                string strFormatInfo = "";
                string strFormatInfoCX = "工程勘察：";
                // DataTable.Select filters rows already in memory; no further database call is
                // made.
                DataRow[] myRows = mDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum=200");
                foreach (DataRow myRow in myRows)
                {
                    // Each segment is the certificate code in full-width brackets followed by the
                    // text ReadCertPrintDescriptionForShow builds from the type, the certificate
                    // number and the tbCertListInfo rows.
                    strFormatInfo = "（" + myRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(myRow["CertTypeNum"].ToString(), myRow["CertNum"].ToString(), mDataSet.Tables["tbCertListInfo"]);
                    // An expiry suffix is added only when CertEffectDate is not DBNull, formatted
                    // as yyyy-MM-dd.
                    if (myRow["CertEffectDate"] != System.DBNull.Value) strFormatInfo = strFormatInfo + "（有效期至" + ((DateTime)myRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strFormatInfoCX += strFormatInfo;
                }
                // The label and a blank line are appended even when no certificate of this type
                // exists, so the summary always has all four section headings.
                strCertInfo += strFormatInfoCX + "\r\n\r\n";
                strFormatInfo = "";
                strFormatInfoCX = "工程设计：";
                // Same steps for type 300, appended after the 200 section.
                myRows = mDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum=300");
                foreach (DataRow myRow in myRows)
                {
                    strFormatInfo = "（" + myRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(myRow["CertTypeNum"].ToString(), myRow["CertNum"].ToString(), mDataSet.Tables["tbCertListInfo"]);
                    if (myRow["CertEffectDate"] != System.DBNull.Value) strFormatInfo = strFormatInfo + "（有效期至" + ((DateTime)myRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strFormatInfoCX += strFormatInfo;
                }
                strCertInfo += strFormatInfoCX + "\r\n\r\n";
                strFormatInfo = "";
                strFormatInfoCX = "建筑施工：";
                // Same steps for type 800.
                myRows = mDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum=800");
                foreach (DataRow myRow in myRows)
                {
                    strFormatInfo = "（" + myRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(myRow["CertTypeNum"].ToString(), myRow["CertNum"].ToString(), mDataSet.Tables["tbCertListInfo"]);
                    if (myRow["CertEffectDate"] != System.DBNull.Value) strFormatInfo = strFormatInfo + "（有效期至" + ((DateTime)myRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strFormatInfoCX += strFormatInfo;
                }
                strCertInfo += strFormatInfoCX + "\r\n\r\n";
                strFormatInfo = "";
                strFormatInfoCX = "工程监理：";
                // Same steps for type 500; the four sections always appear in the order 200, 300,
                // 800, 500.
                myRows = mDataSet.Tables["tbCorpCertInfo"].Select("CertTypeNum=500");
                foreach (DataRow myRow in myRows)
                {
                    strFormatInfo = "（" + myRow["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(myRow["CertTypeNum"].ToString(), myRow["CertNum"].ToString(), mDataSet.Tables["tbCertListInfo"]);
                    if (myRow["CertEffectDate"] != System.DBNull.Value) strFormatInfo = strFormatInfo + "（有效期至" + ((DateTime)myRow["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    strFormatInfoCX += strFormatInfo;
                }
                // The built text is discarded below when tbAptitudeBasicInfo already holds a saved
                // CertMark.
                strCertInfo += strFormatInfoCX + "\r\n\r\n";

                //企业自定义证书情况说明
                if (mDataSet.Tables["tbAptitudeBasicInfo"].Rows.Count > 0 && mDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["CertMark"].ToString() != "")//如果保存文本有内容，那就按文本内容显示
                    strCertInfo = mDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["CertMark"].ToString();

                //资质情况说明
                string initAS = "";     //勘察
                // Each string gathers the qualifications of one group, every entry followed by a
                // space; a group left empty gets no heading later.
                string initAC = "";     //设计
                string initACH = "";     //建筑
                string initAG = "";     //工程
                string initAE = "";     //电子
                string initAM = "";     //市政
                string initAP = "";     //农林
                string initASS = "";    //事务所
                // Rows are sorted into groups by their Trade code, so the group order in the final
                // text does not depend on row order.
                foreach (DataRow myRow in mDataSet.Tables["TBAPTITUDE"].Rows)
                {
                    // Every branch builds an entry the same way: trade name plus level when there
                    // is no bound name, otherwise trade name, bound name, TradeBoundChildName and
                    // level.
                    if (myRow["Trade"].ToString() == "951")
                    {
                        if (myRow["TradeBoundName"].ToString() == "") initAS += myRow["TradeTypeName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                        else initAS = initAS + myRow["TradeTypeName"].ToString() + myRow["TradeBoundName"].ToString() + myRow["TradeBoundChildName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                    }
                    else if (myRow["Trade"].ToString() == "952")
                    {
                        if (myRow["TradeBoundName"].ToString() == "") initAC += myRow["TradeTypeName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                        else initAC = initAC + myRow["TradeTypeName"].ToString() + myRow["TradeBoundName"].ToString() + myRow["TradeBoundChildName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                    }
                    else if (myRow["Trade"].ToString() == "953")
                    {
                        if (myRow["TradeBoundName"].ToString() == "") initAG += myRow["TradeTypeName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                        else initAG = initAG + myRow["TradeTypeName"].ToString() + myRow["TradeBoundName"].ToString() + myRow["TradeBoundChildName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                    }
                    else if (myRow["Trade"].ToString() == "900")
                    {
                        if (myRow["TradeBoundName"].ToString() == "") initACH += myRow["TradeTypeName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                        else initACH = initACH + myRow["TradeTypeName"].ToString() + myRow["TradeBoundName"].ToString() + myRow["TradeBoundChildName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                    }
                    else if (myRow["Trade"].ToString() != "" && int.Parse(myRow["Trade"].ToString()) >= 941 && int.Parse(myRow["Trade"].ToString()) <= 949)
                    {
                        // Codes 941 to 949 go to initAM. Trade is checked for empty before
                        // int.Parse, but a non-numeric Trade throws, which the catch turns into a
                        // null result with the exception message.
                        if (myRow["TradeBoundName"].ToString() == "") initAM += myRow["TradeTypeName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                        else initAM = initAM + myRow["TradeTypeName"].ToString() + myRow["TradeBoundName"].ToString() + myRow["TradeBoundChildName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                    }
                    else if (myRow["Trade"].ToString() != "" && int.Parse(myRow["Trade"].ToString()) >= 931 && int.Parse(myRow["Trade"].ToString()) <= 934)
                    {
                        // Codes 931 to 934 go to initASS.
                        if (myRow["TradeBoundName"].ToString() == "") initASS += myRow["TradeTypeName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                        else initASS = initASS + myRow["TradeTypeName"].ToString() + myRow["TradeBoundName"].ToString() + myRow["TradeBoundChildName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                    }
                    else
                    {   //电子 农林
                        // Any other trade, including an empty Trade, goes to initAE when it has no
                        // bound name and to initAP when it has one.
                        if (myRow["TradeBoundName"].ToString() == "") initAE += myRow["TradeTypeName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                        else initAP = initAP + myRow["TradeTypeName"].ToString() + myRow["TradeBoundName"].ToString() + myRow["TradeBoundChildName"].ToString() + myRow["TITLELEVELNAME"].ToString() + " ";
                    }
                }
                // The heading depends only on strAptitudeKindNum: 001 gives the survey heading,
                // any other value the design heading.
                if (strAptitudeKindNum == "001") strInitA = "勘察资质类别及等级";
                else strInitA = "设计资质类别及等级";
                // Each non-empty group is appended with a blank line and its label in a fixed
                // order; the 951 and 900 groups both use the label 综合资质, and initAC and initAP
                // both use 专业资质.
                if (initAS != "") strInitA += "\r\n\r\n■综合资质：" + initAS;
                if (initAC != "") strInitA += "\r\n\r\n■专业资质：" + initAC;
                if (initAG != "") strInitA += "\r\n\r\n■劳务资质：" + initAG;
                if (initACH != "") strInitA += "\r\n\r\n■综合资质：" + initACH;
                if (initAE != "") strInitA += "\r\n\r\n■行业资质：" + initAE;
                if (initAP != "") strInitA += "\r\n\r\n■专业资质：" + initAP;
                if (initAM != "") strInitA += "\r\n\r\n■专项资质：" + initAM;
                if (initASS != "") strInitA += "\r\n\r\n■事务所资质：" + initASS;

                //申请情况资质的说明
                if (mDataSet.Tables["tbAptitudeBasicInfo"].Rows.Count > 0 && mDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["AptitudeMark"].ToString() != "")//如果保存文本有内容，那就按文本内容显示
                    strInitA = mDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["AptitudeMark"].ToString();
                // Leaving the try block from here still runs finally, so the connection is closed
                // before the caller receives the DataSet.
                return mDataSet;
            }
            catch (System.Exception ex) { strErrMsg = ex.Message; return null; }
            finally
            {
                // Cleanup runs on success and on failure; the null checks cover an exception
                // thrown before a resource was created.
                if (mDataSet != null) mDataSet.Dispose();
                if (lComm != null) lComm.Dispose();
                lComm = null;
                mDataSet = null;
                // The adapter is closed before the connection, and da may still be null here if
                // CreateDataAdapter was never reached.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }


        /// <summary>
        /// 读取汇报材料数据集，(业绩调用此过程)
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <returns></returns>
        public DataSet ReadYTHAptitudeShowDataSet(string strUpFileNum, out string strErrMsg)
        {
            // Works like ReadAptitudeShowDataSet for the YTH_ tables, but returns only the DataSet
            // and builds no summary strings.
            strErrMsg = "";

            DataSet mDataSet = null;
            BelralinCommand lComm = null;
            BelralinDataAdapter da = null;
            string sqlstr;
            // Level and application-type names come from dictionary joins here, where the other
            // method uses a CASE expression.
            sqlstr = "select YTH_Aptitude.*,YTH_TradeTypeDic.TradeTypeName,YTH_ApplyLevelDic.ApplyLevelName as TitleLevelName," +
                     "YTH_ApplyTypeDic.ATypeName from   YTH_Aptitude YTH_Aptitude left join YTH_TradeTypeDic     on YTH_TradeTypeDic.TradeTypeNum     = YTH_Aptitude.TradeTypeNum left join YTH_ApplyLevelDic    " +
                     "on YTH_ApplyLevelDic.ApplyLevelNum   = YTH_Aptitude.ApplyLevelNum " +
                     "left join YTH_ApplyTypeDic     on YTH_ApplyTypeDic.ATypeNum         = YTH_Aptitude.ATypeNum where YTH_Aptitude.AptitudeNum={0}";

            string SqlbyStr3 = "select * from YTH_AptitudeTech where  AptitudeNum={0}";

            string SqlbyStr4 = "select YTH_AptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName from YTH_AptitudeRegPeople YTH_AptitudeRegPeople " +
                               "left join tbRegEngineerTypeDic      on tbRegEngineerTypeDic.RegEngineerTypeNum   = YTH_AptitudeRegPeople.RegEngineerTypeNum where YTH_AptitudeRegPeople.AptitudeNum={0} order by YTH_AptitudeRegPeople.SortNum";

            string SqlbyStr5 = "select YTH_AptitudePM.*,tbRegEngineerTypeDic.RegEngineerTypeName from YTH_AptitudePM YTH_AptitudePM left join tbRegEngineerTypeDic " +
                               "on  tbRegEngineerTypeDic.RegEngineerTypeNum = YTH_AptitudePM.RegEngineerTypeNum where YTH_AptitudePM.AptitudeNum={0}";

            string SqlbyStr6 = "select YTH_AptitudeProject.*,YTH_ConsStyleDic.ConsStyleName,YTH_ProjectStyleDic.ProContractStyleName,tbStateDic.StateName as ProvinceName from YTH_AptitudeProject  YTH_AptitudeProject " +
                               "left  join  YTH_ProjectStyleDic on YTH_AptitudeProject.ProContractStyleNum = YTH_ProjectStyleDic.ProContractStyleNum left  join  YTH_ConsStyleDic    on YTH_AptitudeProject.ConsStyleNum        = YTH_ConsStyleDic.ConsStyleNum left  join  tbStateDic    on YTH_AptitudeProject.ProvinceNum        = tbStateDic.StateNum where YTH_AptitudeProject.AptitudeNum={0} order by YTH_AptitudeProject.SortNum";

            string SqlbyStr7 = "select * from YTH_AptitudeEquip     where AptitudeNum={0} order by SortNum";

            string SqlbyStr10 = "select YTH_AptitudeBasicInfo.*,tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName from YTH_AptitudeBasicInfo YTH_AptitudeBasicInfo left join tbStateDic            " +
                                "on tbStateDic.StateNum                       = YTH_AptitudeBasicInfo.StateNum left join tbAptitudeEconTypeDic on tbAptitudeEconTypeDic.AptitudeEconTypeNum = YTH_AptitudeBasicInfo.AptitudeEconTypeNum where YTH_AptitudeBasicInfo.AptitudeNum={0}";

            string SqlbyStr11 = "select * from YTH_AptitudePeople  where AptitudeNum={0}";

            string SqlbyStr1 = "select * from YTH_AptitudeFinance where AptitudeNum={0}";

            // Adds each manager's picture from tbUserInfo, joined on UserNum; managers with no
            // user match get a null Picture.
            string SqlbyStr200 = "select YTH_AptitudeManager.*,tbUserInfo.Picture from YTH_AptitudeManager YTH_AptitudeManager left join tbUserInfo on tbUserInfo.UserNum = YTH_AptitudeManager.UserNum " +
                                "where YTH_AptitudeManager.AptitudeNum={0}";


            // This query has no placeholder and no filter, so the whole tbWorkAch table is loaded
            // and it is assigned below without string.Format.
            string SqlbyStr13 = "select * from   tbWorkAch ";

            string SqlbyStr15 = "select A.*,B.UserName as UserName2 from   YTH_tbAptitudeWorkAch A left join tbUserInfo B on A.UserNum=B.UserNum  where  A.AptitudeNum={0}";
            // Keeps only work-achievement rows whose user has one of three tech title numbers; the
            // result is filled as a separate table, YTH_tbAptitudeWorkAch_Basic.
            string SqlbyStr16 = "select * from   YTH_tbAptitudeWorkAch where  AptitudeNum={0}  " +
                                " and  usernum in (select usernum from tbUserInfo where techtitlenum in ('011','012','013')) ";

            string SqlbyStr17 = "select A.*,B.UserName from   tbUpFile A left join tbUserInfo B on A.UserNum=B.UserNum where A.UpFileNum={0}";

            long lUpFileNum;
            // As in the other read method, the number is formatted into the SQL text, so only text
            // that parses as a long gets past this check.
            if (!long.TryParse(strUpFileNum, out lUpFileNum)) { strErrMsg = "报审单编号无效"; return null; }

            // On failure InitConnection has already set strErrMsg.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {

                // One command and one adapter are reused for every query; later steps only replace
                // the command text.
                lComm = m_UserInfo.CreateCommand();
                lComm.CommandText = string.Format(sqlstr, strUpFileNum);
                da = m_UserInfo.CreateDataAdapter(lComm);

                mDataSet = new DataSet();
                // Table names given to DataAdapterFill are how callers find each result in the
                // returned DataSet.
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_Aptitude");


                da.SelectCommand.CommandText = string.Format(SqlbyStr3, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_AptitudeTech");

                da.SelectCommand.CommandText = string.Format(SqlbyStr4, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_AptitudeRegPeople");

                da.SelectCommand.CommandText = string.Format(SqlbyStr5, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_AptitudePM");

                da.SelectCommand.CommandText = string.Format(SqlbyStr6, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_AptitudeProject");

                da.SelectCommand.CommandText = string.Format(SqlbyStr7, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_AptitudeEquip");

                da.SelectCommand.CommandText = string.Format(SqlbyStr1, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_AptitudeFinance");

                da.SelectCommand.CommandText = string.Format(SqlbyStr10, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_AptitudeBasicInfo");

                da.SelectCommand.CommandText = string.Format(SqlbyStr11, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_AptitudePeople");

                da.SelectCommand.CommandText = string.Format(SqlbyStr200, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_AptitudeManager");

                // Assigned directly because SqlbyStr13 has no {0} to fill.
                da.SelectCommand.CommandText = SqlbyStr13;
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbWorkAch");

                da.SelectCommand.CommandText = string.Format(SqlbyStr15, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_tbAptitudeWorkAch");

                da.SelectCommand.CommandText = string.Format(SqlbyStr16, strUpFileNum);
                // Filled after YTH_tbAptitudeWorkAch, so both the full list and the filtered
                // subset of the same table are present.
                m_UserInfo.DataAdapterFill(da, mDataSet, "YTH_tbAptitudeWorkAch_Basic");

                da.SelectCommand.CommandText = string.Format(SqlbyStr17, strUpFileNum);
                m_UserInfo.DataAdapterFill(da, mDataSet, "tbUpFile");

                // Same display substitution as in the other method: a user number that is empty or
                // -1 shows as 管理员.
                foreach (DataRow myRow in mDataSet.Tables["tbUpFile"].Rows)
                {
                    if (myRow["UserNum"].ToString() == "" || myRow["UserNum"].ToString() == "-1") myRow["UserName"] = "管理员";
                }

                // finally still runs after this return and closes the adapter and the connection.
                return mDataSet;
            }
            catch (System.Exception ex) { strErrMsg = ex.Message; return null; }
            finally
            {
                // Cleanup mirrors the other read method; the null checks cover failures before the
                // command or adapter existed.
                if (mDataSet != null) mDataSet.Dispose();
                if (lComm != null) lComm.Dispose();
                lComm = null;
                mDataSet = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }

        }


        #endregion

        #region 更新资质与证书情况说明的保存内容（临时保存）
        /// <summary>
        /// 更新资质与证书情况说明的保存内容（临时保存）
        /// </summary>
        public bool UpdateAptitudeBasicInfoAptitudeMarkAndCertMark(string strID, string strInitA, string strCertInfo, out string strErrMsg)
        {
            // Writes the texts that ReadAptitudeShowDataSet prefers over its built summaries
            // whenever they are non-empty.
            strErrMsg = "";

            BelralinCommand lComm = null;
            // When the connection fails, false is returned and strErrMsg is set by InitConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                lComm = m_UserInfo.CreateCommand();
                // Both columns are written together, so saving one text overwrites the other with
                // whatever the caller passes. The values go in as parameters and are not pasted
                // into the SQL text.
                lComm.CommandText = "update tbAptitudeBasicInfo set AptitudeMark=@AptitudeMark,CertMark=@CertMark where AptitudeNum=@AptitudeNum";
                lComm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeMark", strInitA, -1));
                lComm.Parameters.Add(m_UserInfo.CreateParamter("@CertMark", strCertInfo, -1));
                lComm.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                // The affected-row count is not read, so an AptitudeNum with no
                // tbAptitudeBasicInfo row still counts as success.
                lComm.ExecuteNonQuery();
                // true means only that the statement ran without throwing.
                return true;
            }
            catch (Exception ex) { strErrMsg = ex.Message; return false; }
            finally
            {
                // The command is disposed and the connection closed whether or not the update
                // succeeded.
                if (lComm != null) lComm.Dispose();
                m_UserInfo.CloseConnection();
            }

        }

        #endregion
    }
}
