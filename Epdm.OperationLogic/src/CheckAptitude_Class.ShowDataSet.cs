/*
 * Reads everything needed to display a qualification application into one DataSet, with one named
 * table for each query: the main record plus its technical staff, registered people, projects,
 * equipment, awards, company details, principals, headcounts, trades and owners. All queries run
 * through m_UserInfo over one connection that is opened and closed inside the call. A helper
 * builds a semicolon-joined string of a user's current registration type short names, using a
 * command supplied by the caller. The reader reports failure by returning null and setting
 * strErrMsg.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Epdm.OperationLogic;

namespace Epdm.OperationLogic
{
    public partial class CheckAptitude_Class
    {

        #region 公共量

        /// <summary>
        /// 取出具有的注册资格和类别的简称
        /// </summary>
        /// <returns></returns>
        private string RedQualification(BelralinCommand comm, string strUserNum)
        {

            // Starts empty, so a user with no matching rows yields an empty string. Each name is
            // appended with a trailing semicolon, so names A and B give "A;B;".
            string strNames = "";

            BelralinDataReader reader = null;
            // The adapter is built from the caller's command, so this method never opens a
            // connection itself. It depends on whatever connection state the caller has set up.
            BelralinDataAdapter m_DataAdapter = m_UserInfo.CreateDataAdapter(comm);
            System.Data.DataTable strDT = null;
            // {0} is the user number, inserted unquoted, and {1} is the current date. Type 600 is
            // excluded. A record is kept when its availability date is null or falls on or after
            // that date.
            string strSQLspr1 = "select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM  where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>='{1}') AND t1.UserNum={0}";

            // The current date is written as yyyy-MM-dd text before being placed in {1}.
            m_DataAdapter.SelectCommand.CommandText = string.Format(strSQLspr1, strUserNum, System.DateTime.Now.ToString("yyyy-MM-dd"));
            strDT = new System.Data.DataTable();

            m_UserInfo.DataAdapterFill(m_DataAdapter, strDT);

            foreach (System.Data.DataRow row in strDT.Rows)
            {

                // Because of the left join, a record without a dictionary entry gives DBNull,
                // whose ToString is empty. Such a record adds just ";" to the result.
                strNames += row["REGENGINEERTYPESHORTNAME"].ToString()+";";
            }

            strDT.Dispose();
            strDT = null;

            // The adapter is closed through m_UserInfo, the same object that created it.
            m_UserInfo.CloseDbDataAdapter(m_DataAdapter);



            m_DataAdapter = null;
            return strNames;


        }

        /// <summary>
        /// 读取资质申请的显示数据
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadCheckAptitudeShowDataSet(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            long lUpFileNum;
            // Only input that parses as a long reaches the queries. For example, "12a" fails here
            // and returns null with the message set, before any connection is attempted.
            if (!long.TryParse(strUpFileNum, out lUpFileNum))
            {
                strErrMsg = "申请编号无效";
                return null;
            }
            System.Data.DataSet dsPrint = null;
            BelralinCommand currCommand = null;
            BelralinDataAdapter objAdapter = null;
            // Main application row. The CASE turns five ATypeNum codes into labels in ATypeName
            // and maps any other code to an empty string. The trade bound join matches only when
            // both the trade type and the bound number agree.
            string strSqlText1 = "select TBAPTITUDE.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,"
            + "case TBAPTITUDE.ATypeNum "
           + "   when '001' then '核定' "
           + "   when '002' then '升级' "
           + "   when '004' then '增项' "
           + "   when '013' then '延续' "
           + "   when '005' then '其他' "
           + "   else            "
         + "''     "
          + "end as ATypeName"
                +" from TBAPTITUDE TBAPTITUDE left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade"
                + " left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel where TBAPTITUDE.AptitudeNum={0}";
                
            // SpecialityNum is returned three more times as SpecialityNum2 to SpecialityNum4, so
            // each row carries four columns with the same value.
            string strSqlText2 = "select tbAptitudeTech.*,tbAptitudeTech.SpecialityNum as SpecialityNum2,tbAptitudeTech.SpecialityNum as SpecialityNum3,tbAptitudeTech.SpecialityNum as SpecialityNum4,"
                + "tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech "
                + " tbAptitudeTech left join tbsexdic       on tbsexdic.sexnum             = tbAptitudeTech.sex left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum where tbAptitudeTech.AptitudeNum={0} order by tbAptitudeTech.SortNum";
            // IsRetire equal to 1 gives the yes label in IsRetireName. Any other value, including
            // null, gives the no label.
            string strSqlText3 = "select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName, case tbAptitudeRegPeople.IsRetire    when 1 then '是'    else        '否' end as IsRetireName from tbAptitudeRegPeople tbAptitudeRegPeople left join tbRegEngineerTypeDic      on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum left join TBREGENGINEERSPECIALTYDIC on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum  where tbAptitudeRegPeople.AptitudeNum={0} order by tbAptitudeRegPeople.SortNum";
            string strSqlText4 = "select tbAptitudeProject.*,tbOpTypeDic.OpTypeName,tbDesignWorkPhaseDic.DWorkPhaseName from tbAptitudeProject "
                + " tbAptitudeProject left join tbOpTypeDic          on tbOpTypeDic.OpTypeNum              = tbAptitudeProject.OpTypeNum left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbAptitudeProject.DWorkPhaseNum where tbAptitudeProject.AptitudeNum={0} order by tbAptitudeProject.SortNum";
            // All the child queries filter on the same {0} application number. The equipment,
            // award and principal queries sort by SortNum, while the headcount, owner and trade
            // queries have no ordering.
            string strSqlText5 = "select * from tbAptitudeEquip     where AptitudeNum={0} order by SortNum";
            string strSqlText6 = "select tbAptitudeAward.*,TBTECHFRUITTYPEDIC.TECHFRUITTYPENAME from tbAptitudeAward "
                + " tbAptitudeAward left join TBTECHFRUITTYPEDIC on TBTECHFRUITTYPEDIC.TECHFRUITTYPENUM = tbAptitudeAward.TECHFRUITTYPENUM where tbAptitudeAward.AptitudeNum={0} order by tbAptitudeAward.SortNum";
            string strSqlText = "select tbAptitudeBasicInfo.*,tbcerttypedic.certtypename,tbPrincipalUnitDic.PrincipalUnitName,tbStateDic.StateName,"
                + "tbAptitudeEconTypeDic.AptitudeEconTypeName from tbAptitudeBasicInfo"
                + " tbAptitudeBasicInfo left join tbPrincipalUnitDic    on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum left join tbStateDic            on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum left join tbAptitudeEconTypeDic on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum left join tbcerttypedic on tbcerttypedic.certtypenum = tbAptitudeBasicInfo.CertTypeNum where tbAptitudeBasicInfo.AptitudeNum={0}";
            string strSqlText7 = "select *,tbTechTitleDic.TechTitlename from tbAptitudeprincipal left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbAptitudeprincipal.TechTitleNum   where AptitudeNum={0} order by SORTNUM";
            string strSqlText8 = "select * from tbAptitudepeople where AptitudeNum={0}";
            string strSqlText9= "select * from tbUserOwner         where AptitudeNum={0}";
            string strSqlText10 = "select * from tbTradeComp         where AptitudeNum={0}";

            // If InitConnection fails, its own error text stays in strErrMsg. Nothing has been
            // created yet at that point, so there is nothing to release.
            if (m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    // One command and one adapter are created here and reused for every query by
                    // replacing CommandText. Each fill adds a table under the name given, and
                    // readers of the DataSet find tables by those names.
                    currCommand = m_UserInfo.CreateCommand();
                    currCommand.CommandText = string.Format(strSqlText1, strUpFileNum);
                    objAdapter = m_UserInfo.CreateDataAdapter(currCommand);
                    dsPrint = new DataSet();

                    // The table name passed to each fill must stay unique, so that every query
                    // gets its own table in dsPrint.
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "TBAPTITUDE");

                    //查询技术负责人
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText2, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbAptitudeTech");
                    //查询注册人员
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText3, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbAptitudeRegPeople");
                    //查询项目业绩
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText4, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbAptitudeProject");
                    //查询主要设备
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText5, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbAptitudeEquip");
                    //查询奖励情况
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText6, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbAptitudeAward");
                    //企业基本情况
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbAptitudeBasicInfo");
                    //负责人
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText7, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbAptitudeprincipal");
                    //各类人员数量
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText8, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbAptitudepeople");
                    //查询专业类型
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText10, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbTradeComp");
                    // tbUserOwner is filled last, after tbTradeComp, even though its query string
                    // is numbered 9.
                    objAdapter.SelectCommand.CommandText = string.Format(strSqlText9, strUpFileNum);
                    m_UserInfo.DataAdapterFill(objAdapter, dsPrint, "tbUserOwner");


                    return dsPrint;
                }
                catch (Exception e)
                {
                    // A failure in any fill discards everything read so far. The caller receives
                    // null together with the exception message.
                    strErrMsg = e.Message;
                    return null;
                }
                finally
                {
                    if (dsPrint != null)
                    {
                        dsPrint.Dispose();
                    }
                    // The finally block runs on both the success and the failure path, after the
                    // return value has been chosen.
                    if (currCommand != null)
                    {
                        currCommand.Dispose();
                    }
                    currCommand = null;
                    dsPrint = null;
                    // The adapter is released through m_UserInfo before the connection is closed.
                    m_UserInfo.CloseDbDataAdapter(objAdapter);
                    m_UserInfo.CloseConnection();
                    objAdapter = null;
                }

             
            }
            else
            {
                // Reached only when InitConnection reports failure.
                return null;
            }
        }

     

        #endregion
        
    }
}
