/*
 * Builds the data set that the print layout for a registration qualification application form
 * binds to, for one item number. It checks that the number is numeric and opens the connection
 * through m_UserInfo. It then reuses one command and adapter to fill about a dozen named tables,
 * reads the send time into IsSend, and derives the display values: a one-row CanShu parameter
 * table, formatted dates, equipment sequence numbers, the Tbl_Trade heading list and the decoded
 * company introduction. Any exception becomes strErrMsg and a null result, and the finally block
 * releases the command, adapter and connection on every path inside the try.
 */
using System;

using System.Data;




using System.Text;





namespace Epdm.OperationLogic

{
       /// <summary>

    /// 资质管理逻辑功能类,以后不再使用,完全由CHOM接口内完成业务

    /// </summary>

	public partial class AptitudeManagerClass

	{

        #region 设计打印，注册申请表。

        /// <summary>根据事项编号，获取注册资质申请表的打印数据
        /// </summary>

        /// <param name="strUpFileNum">事项编号</param>

        /// <param name="strAptitudeKindNum">资质类型</param>
        /// <param name="IsSend">是否已经发送</param>
        /// <param name="strErrMsg">返回打印失败的错误信息</param>

        /// <returns>成功返回数据集，失败返回null</returns>

        public DataSet SurveyAptitudeShowDataSet_Print(string strUpFileNum, string strAptitudeKindNum, out bool IsSend, out string strErrMsg)
        {

            // Assigned first so the out parameter has a value on every path, including the early
            // returns below.
            IsSend = false;

            // Declared outside the try so the finally block can release whatever was created
            // before a failure.
            DataSet _DsDel = null;//记录集

            BelralinCommand _cmdDel = null;//资质表命令对象

            BelralinDataAdapter _DaDel = null;//资质表适配器



            // Each SQL template takes the item number through string.Format at {0}. The CASE turns
            // ATypeNum codes into display names, and unlisted codes give ''. declare_date starts
            // as an empty string column and is filled in below from DeclareDate.
            string strBasisAptitudeSql = "select TBAPTITUDE.*,'' as declare_date, " +

                                        " tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum  " +

                                        " when '001' then '核定'  " +

                                        " when '002' then '升级' " +

                                        " when '004' then '增项'  " +

                                        " when '013' then '延续' " +

                                        " when '005' then '其他'  " +

                                        " when '007' then '首次申请' " +
                                        " when '010' then '吸收合并' " +
                                        " when '012' then '跨省更变'  " +
                                        " when '014' then '重新核定'  " +
                                        " when '015' then '整体改制'  " +
                                        " when '016' then '换证' " +

                                        " else        " +


                                        "  ''   " +



                                        "   end as ATypeName from TBAPTITUDE TBAPTITUDE " +

                                        "left join tbTradeTypeDic      " +

            "on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade    " +

                                        "left join tbTradeTypeBoundDic " +

            "on (tbTradeTypeDic.TradeTypeNum         = " +

                                        "	 tbTradeTypeBoundDic.TradeTypeNum " +

                                        "	 and tbTradeTypeBoundDic.TradeBoundNum = " +

                                        "	 TBAPTITUDE.TradeBoundNum) " +

                                        "left join tbCertTitleLevelDic " +

                                        "on tbCertTitleLevelDic.TitleLevel       = " +

                                        "	 TBAPTITUDE.AppLevel where TBAPTITUDE.AptitudeNum={0}";


            string strBasisTradeCompSql = "select * from tbTradeComp " +

                                          "where AptitudeNum={0}";

            string strBasisUserOwnerSql = "select * from tbUserOwner " +

                                          "where AptitudeNum={0}";

            // Joins sex and title names; the SortNum order is the row order the form prints.
            string strTechSql = " select tbAptitudeTech.*,tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech " +

                                " tbAptitudeTech left join tbsexdic       " +

                                " on tbsexdic.sexnum             = tbAptitudeTech.sex     left join tbTechTitleDic " +

                                " on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum   " +

                                " where tbAptitudeTech.AptitudeNum={0} order by tbAptitudeTech.SortNum";




            // IsRetire 1 shows as 是; any other value, including NULL, falls to else and shows 否.
            string strRegPeopleSql = "  select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName, " +

                                     " case tbAptitudeRegPeople.IsRetire  " +

                                     "when 1 then '是'     " +

                                     "  else        '否'   " +

                                     "     end as IsRetireName from tbAptitudeRegPeople tbAptitudeRegPeople left join tbRegEngineerTypeDic      " +

                                     " on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum  left join TBREGENGINEERSPECIALTYDIC on  TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum  where tbAptitudeRegPeople.AptitudeNum={0} order by tbAptitudeRegPeople.SortNum";




            string strEquipSql = "select * from tbAptitudeEquip " +

                                 " where AptitudeNum={0} order by SortNum";




            // Ordered by CheckYear so the year checks list in ascending year order.
            string strYearCheckSql = "select * from tbAptitudeYearCheck " +

                                     "where tbAptitudeYearCheck.AptitudeNum={0} order by tbAptitudeYearCheck.CheckYear";


            // corp_Intro is an empty placeholder column that is later filled from the corpIntro
            // bytes; the two year columns are copied under underscore aliases.
            string strBasisBasicInfoSql = "select tbAptitudeBasicInfo.*, '' as corp_Intro," +

                                        "FirstBirthYear as FirstBirth_Year,CorpBirthYear as CorpBirth_Year,tbPrincipalUnitDic.PrincipalUnitName,tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName " +

                                          "from tbAptitudeBasicInfo tbAptitudeBasicInfo left join tbPrincipalUnitDic   " +

                                          "on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum left join tbStateDic            " +

                                          "on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum left join tbAptitudeEconTypeDic " +

                                          "on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum " +

                                          "where tbAptitudeBasicInfo.AptitudeNum={0}";



            string strBasisPeopleSql = "select * from tbAptitudePeople " +

                                       "where AptitudeNum={0}";


            // 1<>1 matches no rows, so the fill only creates the CanShu table with these aliased
            // columns. The code then adds its single row by hand.
            string strCanShu = "select CertMark as tradeName," +

                            "CertMark as KanCha," +

                            "CertMark as SQNR," +

                            "AdminSubjectionName as HeDing," +

                            "AdminSubjectionName as ShengJi," +

                            "AdminSubjectionName as ZengXiang," +

                            "AdminSubjectionName as YanXu," +

                            "AdminSubjectionName as QiTa," +

                            "AdminSubjectionName as ShouCiShenQing ," +

                            "AdminSubjectionName as ChongXinHeDing," +

                            "AdminSubjectionName as XiShouHeBing ," +

                            "AdminSubjectionName as ZhengTiGaiZhi," +

                            "AdminSubjectionName as HuanZheng," +

                            "AdminSubjectionName as KuaShengBianGeng  ," +

                            "'' as zzlx_kancha," +

                            "'' as zzlx_sheji,'' as zzlx_jianzhu,'' as zzlx_jianli," +

                            "'' as zzlx_zhaobiao,'' as zzlx_yitihua,'' as ReportUser,'' as ReportDate  " +

                            " from tbAptitudeBasicInfo as  CanShu where 1<>1";


            //获取当前选择事项的经办人
            string strCurUpFileUser = @"Select A.*,B.UserName from tbUpFile A left join tbUserInfo B on A.UserNum=B.UserNum where A.UpFileNum=" + strUpFileNum;


            long lUpFileNum;
            // Only a string that parses as a long continues. For example, "1024" passes, while
            // "A12" or "" returns null with 事项编号无效. The original string, not lUpFileNum, is what
            // gets formatted into the SQL.
            if (!long.TryParse(strUpFileNum, out lUpFileNum))
            {
                strErrMsg = "事项编号无效";
                return null;
            }

            // This comes before the try, so on failure the finally block does not run and
            // strErrMsg carries the connection error.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {

                // The first table creates the command and adapter. Every later fill only swaps
                // SelectCommand.CommandText, and the name passed to DataAdapterFill becomes the
                // table name that the code below looks up.
                _cmdDel = m_UserInfo.CreateCommand();

                _cmdDel.CommandText = string.Format(strBasisAptitudeSql, strUpFileNum);

                _DaDel = m_UserInfo.CreateDataAdapter(_cmdDel);

                _DsDel = new DataSet();

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "TBAPTITUDE");


                _DaDel.SelectCommand.CommandText = string.Format(strBasisTradeCompSql, strUpFileNum);

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbTradeComp");




                _DaDel.SelectCommand.CommandText = string.Format(strBasisUserOwnerSql, strUpFileNum);

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbUserOwner");




                _DaDel.SelectCommand.CommandText = string.Format(strTechSql, strUpFileNum);

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbAptitudeTech");



                _DaDel.SelectCommand.CommandText = string.Format(strRegPeopleSql, strUpFileNum);

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbAptitudeRegPeople");



                _DaDel.SelectCommand.CommandText = string.Format(strEquipSql, strUpFileNum);

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbAptitudeEquip");


                _DaDel.SelectCommand.CommandText = string.Format(strYearCheckSql, strUpFileNum);

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbAptitudeYearCheck");

                _DaDel.SelectCommand.CommandText = string.Format(strBasisBasicInfoSql, strUpFileNum);

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbAptitudeBasicInfo");

                _DaDel.SelectCommand.CommandText = string.Format(strBasisPeopleSql, strUpFileNum);

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbAptitudePeople");

                _DaDel.SelectCommand.CommandText = strCanShu;

                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "CanShu");
                _DaDel.SelectCommand.CommandText = strCurUpFileUser;
                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbUpFile");

                //将文字证书标准证书类表查出放在记录集里
                _DaDel.SelectCommand.CommandText ="select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                // These certificate queries filter by certificate type only, not by the item
                // number.
                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbCorpCertInfo");

                // Lists the trade entries of the same four certificate types. Within each CertNum,
                // primary-trade rows come first (IsPriTrade descending) and are then ordered by
                // title level.
                _DaDel.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName "
                    + "from tbCertListInfo tbCertListInfo left join tbTradeTypeDic"
                    + " on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum "
                    + "left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum "
                    + "and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum) "
                    + "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum "
                    + "where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                
                m_UserInfo.DataAdapterFill(_DaDel, _DsDel, "tbCertListInfo");

                // Reuses the adapter's select command with new text. A NULL SENDSUCCESSTIME, or no
                // matching row (ExecuteScalar returns null), leaves IsSend false.
                _DaDel.SelectCommand.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}",strUpFileNum);
                object objRet = _DaDel.SelectCommand.ExecuteScalar();
                if (objRet != null && objRet != DBNull.Value)
                    IsSend = true;

                DataRow drCsn = _DsDel.Tables["CanShu"].NewRow();

                // Needs at least one TBAPTITUDE row. With none, Rows[0] throws and the catch turns
                // it into strErrMsg and a null result. The heading here uses ASCII parentheses.
                drCsn["tradeName"] = "初审(行业)部门审查意见表(" + _DsDel.Tables["TBAPTITUDE"].Rows[0]["TradeTypeName"].ToString() + ")";

                drCsn["KanCha"] = "";

                drCsn["SQNR"] = "";

                foreach (DataRow drApt in _DsDel.Tables["TBAPTITUDE"].Rows)
                {

                    // Rows with NULL DeclareDate keep the empty declare_date; other rows get
                    // DeclareDate in the yyyy年MM月dd日 form.
                    if (drApt["DeclareDate"] != DBNull.Value)

                        drApt["declare_date"] = ((DateTime)drApt["DeclareDate"]).ToString("yyyy年MM月dd日");

                }

                // Each application type becomes one checkbox column: "√" if any aptitude row
                // carries that code, otherwise "". For example, rows with codes 001 and 004 tick
                // HeDing and ZengXiang and leave the rest blank.
                DataRow[] drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='001'");

                drCsn["HeDing"] = drs != null && drs.Length > 0 ? "√" : "";



                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='002'");

                drCsn["ShengJi"] = drs != null && drs.Length > 0 ? "√" : "";

                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='004'");

                drCsn["ZengXiang"] = drs != null && drs.Length > 0 ? "√" : "";

                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='013'");

                drCsn["YanXu"] = drs != null && drs.Length > 0 ? "√" : "";

                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='005'");

                drCsn["QiTa"] = drs != null && drs.Length > 0 ? "√" : "";

                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='007'");

                drCsn["ShouCiShenQing"] = drs != null && drs.Length > 0 ? "√" : "";

                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='014'");

                drCsn["ChongXinHeDing"] = drs != null && drs.Length > 0 ? "√" : "";

                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='010'");

                drCsn["XiShouHeBing"] = drs != null && drs.Length > 0 ? "√" : "";

                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='015'");

                drCsn["ZhengTiGaiZhi"] = drs != null && drs.Length > 0 ? "√" : "";

                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='016'");

                drCsn["HuanZheng"] = drs != null && drs.Length > 0 ? "√" : "";

                drs = _DsDel.Tables["TBAPTITUDE"].Select("ATypeNum='012'");

                drCsn["KuaShengBianGeng"] = drs != null && drs.Length > 0 ? "√" : "";



                // Throws, and so ends in the catch, when the item has no tbAptitudeBasicInfo row.
                string strBasicKindNum = _DsDel.Tables["tbAptitudeBasicInfo"].Rows[0]["AptitudeKindNum"].ToString();



                // The qualification-kind marks are fixed: only zzlx_kancha is ticked, whatever the
                // kind number.
                drCsn["zzlx_kancha"] = "√";

                drCsn["zzlx_sheji"] = "";

                drCsn["zzlx_yitihua"] = "";

                drCsn["zzlx_jianzhu"] = "";

                drCsn["zzlx_jianli"] = "";

                drCsn["zzlx_zhaobiao"] = "";
                // A missing or NULL UserName gives "" through ToString and falls back to 管理员. The
                // indexing requires the tbUpFile row for this item to exist.
                if (_DsDel.Tables["tbUpFile"].Rows[0]["UserName"].ToString().Trim() != "")
                    drCsn["ReportUser"] = _DsDel.Tables["tbUpFile"].Rows[0]["UserName"].ToString();
                else
                    drCsn["ReportUser"] = "管理员";
                // "tbAptitude" finds the TBAPTITUDE table because DataSet table lookup ignores
                // case when only one table matches. The date is formatted from the first row only.
                if (_DsDel.Tables["tbAptitude"].Rows[0]["DeclareDate"] != DBNull.Value)
                {
                    DateTime strDeclareDate = System.DateTime.Parse(_DsDel.Tables["tbAptitude"].Rows[0]["DeclareDate"].ToString());
                    drCsn["ReportDate"] = strDeclareDate.ToString("yyyy") + "年" + strDeclareDate.ToString("MM") + "月" + strDeclareDate.ToString("dd") + "日";
                }
                else
                    drCsn["ReportDate"] = "";
                // The row is added only after every CanShu column has been set, so CanShu always
                // ends with exactly one row on success.
                _DsDel.Tables["CanShu"].Rows.Add(drCsn);

                #region 资质变更情况表填写序号
                // Adds a string Node column if the query did not return one, then numbers the rows
                // 1..n in SortNum order. For example, three equipment rows get "1", "2" and "3".
                if (!_DsDel.Tables["tbAptitudeEquip"].Columns.Contains("Node"))
                    _DsDel.Tables["tbAptitudeEquip"].Columns.Add("Node", typeof(string));
                for (int i = 0; i < _DsDel.Tables["tbAptitudeEquip"].Rows.Count; i++)
                {
					_DsDel.Tables["tbAptitudeEquip"].Rows[i]["Node"] = (i + 1).ToString();
                }
                #endregion

                // Tbl_Trade holds one heading row per distinct trade, in aptitude row order, using
                // full-width parentheses unlike tradeName above.
                _DsDel.Tables.Add(new DataTable("Tbl_Trade"));
                _DsDel.Tables["Tbl_Trade"].Columns.Add("Trade_TypeName", typeof(string));
                string str_V_TradeType = "";
                foreach (DataRow tbAptitudeRow in _DsDel.Tables["tbAptitude"].Rows)
                {
                    // Comparing with the previous row's Trade skips consecutive repeats. The
                    // Select on the heading text below catches a trade that reappears after a
                    // different one.
                    if (str_V_TradeType != tbAptitudeRow["Trade"].ToString())
                    {
                        str_V_TradeType = tbAptitudeRow["Trade"].ToString();
                        drs = _DsDel.Tables["Tbl_Trade"].Select(String.Format("Trade_TypeName='{0}'", "初审（行业）部门审查意见表（" + tbAptitudeRow["TradeTypeName"].ToString() + "）"));
                        if (drs != null && drs.Length > 0)
                        {
                        }
                        else
                        {
                            _DsDel.Tables["Tbl_Trade"].Rows.Add("初审（行业）部门审查意见表（" + tbAptitudeRow["TradeTypeName"].ToString() + "）");
                            // For these trade codes the same heading is added a second time, so
                            // the table holds two rows for that trade.
                            if (str_V_TradeType == "916" || str_V_TradeType == "917" || str_V_TradeType == "918" || str_V_TradeType == "924" || str_V_TradeType == "910" || str_V_TradeType == "911" || str_V_TradeType == "912" || str_V_TradeType == "919" || str_V_TradeType == "925")
                            {
                                _DsDel.Tables["Tbl_Trade"].Rows.Add("初审（行业）部门审查意见表（" + tbAptitudeRow["TradeTypeName"].ToString() + "）");
                            }
                        }
                    }
                }
                // corpIntro is read as a byte array and decoded with Encoding.Default into the
                // corp_Intro string column; rows with NULL corpIntro keep "".
                foreach (DataRow dr in _DsDel.Tables["tbAptitudeBasicInfo"].Rows)
                {
                    if (dr["corpIntro"] != DBNull.Value)
                        dr["corp_Intro"] = System.Text.Encoding.Default.GetString((byte[])dr["corpIntro"]);

                }
                // The return value is taken before finally runs, so clearing _DsDel there does not
                // change what the caller gets. The disposed DataSet still keeps its tables and
                // rows.
                return _DsDel;
            }

            catch (Exception err)
            {

                // Every failure after the connection opens, including missing rows indexed above,
                // reaches here. IsSend keeps whatever value was set before the exception.
                strErrMsg = err.Message;

                return null;

            }

            finally
            {
                if (_DsDel != null) _DsDel.Dispose();

                if (_cmdDel != null) _cmdDel.Dispose();


                _cmdDel = null;

                _DsDel = null;



                // Runs on success and on failure alike, after the command is disposed: the adapter
                // is closed first and then the connection opened by InitConnection.
                m_UserInfo.CloseDbDataAdapter(_DaDel);

                m_UserInfo.CloseConnection();

                _DaDel = null;

            }

        }
        #endregion


	}

}
