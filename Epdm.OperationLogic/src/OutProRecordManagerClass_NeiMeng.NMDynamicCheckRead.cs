/*
 * Builds a DataSet for printing one Inner Mongolia qualification dynamic-check case by running
 * seven SELECTs keyed on the same case number and filling each result into its own named table.
 * The case number text is parsed to a long first, and then a connection is opened through
 * m_UserInfo. One command and one adapter are created and reused, with only the command text
 * swapped before each fill. Any exception ends the run with a null result and the message in
 * strErrMsg. Once the try is entered, the finally block disposes the command and closes the
 * adapter and connection on every path.
 */
using System;

using System.Windows.Forms;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 企业资质动态考核审核打印明细单（内蒙古）
    /// </summary>
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// 打印获得数据集
        /// </summary>
        /// <param name="strCaseNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadNMDynamicCheckDataSet(string strCaseNum, out string strErrMsg)
        {

            // strErrMsg stays empty on success. Every failure path returns null, with the text set
            // here, by InitConnection, or from the caught exception.
            strErrMsg = "";
            DataSet dsQueryRet = null;
            BelralinCommand cmdAdapter = null;
            BelralinDataAdapter sdaAdapter = null;

            string strCmdTextSel;

            long lCaseNum;
            // Only the parsed number is placed into the SQL, so "00123" becomes CaseNum=123.
            // TryParse with its default style also accepts surrounding spaces and a sign, so " -5
            // " gives CaseNum=-5. Empty, null or non-numeric text returns before any connection is
            // opened.
            if (!long.TryParse(strCaseNum, out lCaseNum))
            {
                strErrMsg = "案件编号无效";
                return null;
            }
            
            //获得企业基本情况
            strCmdTextSel = @"Select * from NM_ZZDTKH_CorpBasicInfo where CaseNum={0}";


            // Each query keeps a {0} placeholder that string.Format replaces with lCaseNum, so the
            // same case filter applies to all seven tables.
            strCmdTextSel = string.Format(strCmdTextSel, lCaseNum);
            // This call is outside the try, so if it fails nothing has been created and the
            // finally cleanup below does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                // One command and one adapter serve all seven queries. Later steps change only
                // SelectCommand.CommandText, so the code relies on the adapter keeping this
                // command as its SelectCommand.
                cmdAdapter = m_UserInfo.CreateCommand();

                cmdAdapter.CommandText = strCmdTextSel;
                sdaAdapter = m_UserInfo.CreateDataAdapter(cmdAdapter);
                dsQueryRet = new DataSet();

                // The third argument names the DataSet table, so each result is read back by its
                // source table's name, e.g. "NM_ZZDTKH_CorpBasicInfo".
                m_UserInfo.DataAdapterFill(sdaAdapter, dsQueryRet, "NM_ZZDTKH_CorpBasicInfo");

                //获得分支机构
                sdaAdapter.SelectCommand.CommandText = "Select * from NM_ZZDTKH_ForeignCorpInfo where CaseNum={0}";
                // Format runs on the text just assigned, so the assignment above must come first,
                // or the previous query's already-formatted text would be reused.
                sdaAdapter.SelectCommand.CommandText = String.Format(sdaAdapter.SelectCommand.CommandText, lCaseNum);
                m_UserInfo.DataAdapterFill(sdaAdapter, dsQueryRet, "NM_ZZDTKH_ForeignCorpInfo");


                //获得企业资质信息
                sdaAdapter.SelectCommand.CommandText = "select NM_ZZDTKH_CorpCertInfo.*,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName, "
                        + "(select TradeName from tbCertListInfo where CertNum=NM_ZZDTKH_CorpCertInfo.CertNum and IsPriTrade=1) "
                        + "as TradeName from NM_ZZDTKH_CorpCertInfo NM_ZZDTKH_CorpCertInfo left join tbCertTypeDic       "
                        + "on tbCertTypeDic.CertTypeNum     = NM_ZZDTKH_CorpCertInfo.CertTypeNum left join tbCertTitleLevelDic "
                        + "on tbCertTitleLevelDic.TitleLevel= NM_ZZDTKH_CorpCertInfo.TitleLevel where NM_ZZDTKH_CorpCertInfo.CaseNum={0} order by NM_ZZDTKH_CorpCertInfo.SortNum";
                // Left joins keep every certificate row even when no type or level dictionary
                // entry matches, leaving those names null. TradeName comes from the tbCertListInfo
                // row flagged IsPriTrade=1 for the same CertNum, and is null if there is none.
                // Rows follow SortNum.
                sdaAdapter.SelectCommand.CommandText = string.Format(sdaAdapter.SelectCommand.CommandText, lCaseNum);
                m_UserInfo.DataAdapterFill(sdaAdapter, dsQueryRet, "NM_ZZDTKH_CorpCertInfo");

            
                //获得专业人士的资格专业情况
                sdaAdapter.SelectCommand.CommandText = "select NM_ZZDTKH_CertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName " +
                                                       "from NM_ZZDTKH_CertListInfo NM_ZZDTKH_CertListInfo " +
                                                       "left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = NM_ZZDTKH_CertListInfo.TradeTypeNum " +
                                                       "left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = NM_ZZDTKH_CertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=NM_ZZDTKH_CertListInfo.TradeTypeNum) " +
                                                       "left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = NM_ZZDTKH_CertListInfo.TitleLevel " +
                                                       "where NM_ZZDTKH_CertListInfo.CaseNum={0} " + 
                                                       "order by NM_ZZDTKH_CertListInfo.CertNum,NM_ZZDTKH_CertListInfo.TradeTypeNum,NM_ZZDTKH_CertListInfo.TradeBoundNum";
                // The bound dictionary is joined on both TradeBoundNum and TradeTypeNum, so a
                // bound number is matched only within its own trade type. Ordering by CertNum,
                // then trade type, then bound keeps each certificate's specialties together.
                sdaAdapter.SelectCommand.CommandText = string.Format(sdaAdapter.SelectCommand.CommandText, lCaseNum);
                m_UserInfo.DataAdapterFill(sdaAdapter, dsQueryRet, "NM_ZZDTKH_CertListInfo");

                //获得工程设计人员明细
                sdaAdapter.SelectCommand.CommandText =
                    "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName,tbNationDic.NationName,tbWorkThingDic.WorkThingName " +
                    "from NM_ZZDTKH_UserInfo  t    " +
                    "left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum   " +
                    "left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum    " +
                    "left join tbWorkThingDic tbWorkThingDic on t.WorkThingNum= tbWorkThingDic.WorkThingNum    " +
                    "left join tbNationDic tbNationDic on t.NationNum= tbNationDic.NationNum    " +
                    "left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum    " +
                    "where t.CaseNum={0} order by SortNum";
                // Designer rows pick up sex, title, work, nation and education names through left
                // joins, so a missing code gives a null name rather than dropping the person.
                sdaAdapter.SelectCommand.CommandText = string.Format(sdaAdapter.SelectCommand.CommandText, lCaseNum);
                m_UserInfo.DataAdapterFill(sdaAdapter, dsQueryRet, "NM_ZZDTKH_UserInfo");

                //获得业绩明细
                sdaAdapter.SelectCommand.CommandText = "select t1.*,t2.OpTypeName,t3.DWorkPhaseName " +
                                                       "from NM_ZZDTKH_Op t1 left join tbOpTypeDic t2 on t1.OpTypeNum=t2.OpTypeNum " +
                                                       "left join tbDesignWorkPhaseDic t3 on t1.DWorkPhaseNum=t3.DWorkPhaseNum " +
                                                       "where t1.CaseNum={0} order by t1.SortNum";
                // Performance rows join the operation type and design work phase names and keep
                // the entry order from SortNum.
                sdaAdapter.SelectCommand.CommandText = string.Format(sdaAdapter.SelectCommand.CommandText, lCaseNum);
                m_UserInfo.DataAdapterFill(sdaAdapter, dsQueryRet, "NM_ZZDTKH_Op");

                //查询各专业注册工程师人员情况
                sdaAdapter.SelectCommand.CommandText =
                    "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbEduLevelDic.EduLevelName,tbNationDic.NationName,tbWorkThingDic.WorkThingName,tbRegEngineerTypeDic.RegEngineerTypeName " +
                    "from NM_ZZDTKH_RegUserInfo  t    " +
                    "left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum   " +
                    "left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum    " +
                    "left join tbWorkThingDic tbWorkThingDic on t.WorkThingNum= tbWorkThingDic.WorkThingNum    " +
                    "left join tbNationDic tbNationDic on t.NationNum= tbNationDic.NationNum    " +
                    "left join tbEduLevelDic tbEduLevelDic on t.EduLevelNum= tbEduLevelDic.EduLevelNum    " +
                    "left join tbRegEngineerTypeDic tbRegEngineerTypeDic on t.RegEngineerTypeNum= tbRegEngineerTypeDic.RegEngineerTypeNum    " +
                    "where t.CaseNum={0} order by SortNum";
                // This uses the same joins as the designer query, plus the registered engineer
                // type name.
                sdaAdapter.SelectCommand.CommandText = string.Format(
                    sdaAdapter.SelectCommand.CommandText, lCaseNum);
                m_UserInfo.DataAdapterFill(sdaAdapter, dsQueryRet, "NM_ZZDTKH_RegUserInfo");

                //查询设备信息
                sdaAdapter.SelectCommand.CommandText = "select t1.* " +
                                                       "from NM_ZZDTKH_EquipInfo t1 where t1.CaseNum={0} order by t1.SortNum";
                // Equipment needs no lookup names, so its rows are read as stored, ordered by
                // SortNum.
                sdaAdapter.SelectCommand.CommandText = string.Format(sdaAdapter.SelectCommand.CommandText, lCaseNum);
                m_UserInfo.DataAdapterFill(sdaAdapter, dsQueryRet, "NM_ZZDTKH_EquipInfo");

                // This is reached only after all seven fills succeed; a failure in any fill skips
                // the remaining queries.
                return dsQueryRet;
            }
            catch (Exception err)
            {

                // Tables filled before the failing query are not returned; the caller gets null
                // and only the exception message.
                strErrMsg = err.Message;

                return null;
            }
            finally
            {
                if (dsQueryRet != null)
                {
                    dsQueryRet.Dispose();
                }
                // The command is created inside the try, so it is still null here if CreateCommand
                // threw.
                if (cmdAdapter != null)
                {
                    cmdAdapter.Dispose();
                }
                cmdAdapter = null;
                dsQueryRet = null;

                // The adapter and connection are closed whether the queries succeeded or threw.
                // sdaAdapter is still null if the failure came before CreateDataAdapter returned,
                // and it is passed as is.
                this.m_UserInfo.CloseDbDataAdapter(sdaAdapter);
                this.m_UserInfo.CloseConnection();
                sdaAdapter = null;
            }
        }
    }
}
