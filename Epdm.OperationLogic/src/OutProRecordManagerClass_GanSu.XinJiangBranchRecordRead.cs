/*
 * Reads one Xinjiang branch record, identified by a numeric case number, into a DataSet, using the
 * connection, command and adapter helpers of the shared m_UserInfo object. Each of seven record
 * queries fills a separate named table in a new DataSet. Eleven lookup tables for trades, titles,
 * sex, duties, regions and cities are filled into m_UserInfo.DidscDS rather than into the returned
 * set, and only when that set lacks a table of that name. The connection must be opened before any
 * command is created, and the finally block closes the adapter and the connection on every exit
 * path.
 */
using System;
using System.Data;
using System.Web.Services;

namespace Epdm.OperationLogic {
    public partial class OutProRecordManagerClass_GanSu 
    {


        #region " ShanXi Start "
        /// <summary>
        /// Returns the filled DataSet, or null with strErrMsg set when the number will not parse,
        /// the connection fails to open, or any query throws.
        /// </summary>
        public DataSet ReadXinJiangBranchRecordDataSet(string strRecordNum, out string strErrMsg) {
            strErrMsg = "";

            // The text is parsed as a long and then written back from the parsed value, so only a
            // plain integer reaches the SQL strings. For example, " 0042" parses to 42 and becomes
            // "42", while "12a" fails and returns null before any connection is opened.
            long caseNum;
            if (!long.TryParse(strRecordNum, out caseNum)) {
                strErrMsg = "Invalid record number.";
                return null;
            }
            strRecordNum = caseNum.ToString();

            // These start as null so the finally block can tell which objects were actually
            // created before a failure.
            DataSet myDataSet = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myAdapter = null;

            // 工程勘察企业资质证书登记备案卡-主表数据信息
            string strSql1 = "select A.*,B.StateName from tbXJCaseBasicInfo A left join tbStateDic B on A.StateNum=B.StateNum where A.CaseNum=" + strRecordNum;
            // 工程勘察企业资质证书登记备案卡-企业资质数据信息
            string strSql2 = "select tbXJCaseAptitude.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbXJCaseAptitude tbXJCaseAptitude left join tbTradeTypeDic      on tbXJCaseAptitude.TradeTypeNum=tbTradeTypeDic.TradeTypeNum left join tbTradeTypeBoundDic on (tbXJCaseAptitude.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbXJCaseAptitude.TradeBoundNum=tbTradeTypeBoundDic.TradeBoundNum) left join tbCertTitleLevelDic    on tbXJCaseAptitude.TitleLevelNum = tbCertTitleLevelDic.TitleLevel where tbXJCaseAptitude.CaseNum=" + strRecordNum;
            // 工程勘察企业资质证书登记备案卡-技术负责人数据
            string strSql3 = "select t.*,tbsexdic.sexName,tbTechTitleDic.TechTitleName,tbRegEngineerTypeDic.RegEngineerTypeName from tbXJCaseUser  t    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum   left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum    left join tbRegEngineerTypeDic tbRegEngineerTypeDic on t.RegEngineerTypeNum= tbRegEngineerTypeDic.RegEngineerTypeNum     where CaseNum=" + strRecordNum + " order by SortNum";
            // 工程勘察企业资质证书登记备案卡-分公司负责人数据
            string strSql31 = "select * from tbXJCaseBranchHead   where CaseNum=" + strRecordNum;
            // 工程勘察企业资质证书登记备案卡-承担项目数据
            string strSql4 = "select A.*,B.CityName from tbXJCaseProject A left join tbCityDic B on A.CityNum=B.CityNum where A.CaseNum=" + strRecordNum + " order by A.SortNum";
            // 工程勘察企业资质证书登记备案卡-仪器设备数据
            string strSql5 = "select * from tbXJCaseEquip     where CaseNum=" + strRecordNum + " order by SortNum";
            // 工程勘察企业资质证书登记备案卡-执业资格人员数据
            string strSql6 = "select tbXJCaseCertInfo.*, tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbXJCaseCertInfo  left join tbTradeTypeDic      on tbXJCaseCertInfo.TradeTypeNum=tbTradeTypeDic.TradeTypeNum left join tbTradeTypeBoundDic on (tbXJCaseCertInfo.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbXJCaseCertInfo.TradeBoundNum=tbTradeTypeBoundDic.TradeBoundNum) left join tbCertTitleLevelDic    on tbXJCaseCertInfo.TitleLevelNum = tbCertTitleLevelDic.TitleLevel where tbXJCaseCertInfo.CaseNum=" + strRecordNum + " order by SortNum";

            // InitConnection supplies its own error text through strErrMsg, and returning here
            // skips the try/finally, so nothing is closed because nothing was opened.
            if (!m_UserInfo.InitConnection(out strErrMsg)) {
                return null;
            }
            try {
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = strSql1;
                myAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                // All seven record tables go into this single DataSet, and each DataAdapterFill
                // call names its target table.
                myDataSet = new DataSet();

                // 工程勘察企业资质证书登记备案卡-主表数据信息
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbXJCaseBasicInfo");

                // 工程勘察企业资质证书登记备案卡-企业资质数据信息
                myAdapter.SelectCommand.CommandText = strSql2;
                // The same adapter and command are reused for every query, with only CommandText
                // swapped, so each fill runs on the connection opened above.
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbXJCaseAptitude");

                // 工程勘察企业资质证书登记备案卡-技术负责人数据
                myAdapter.SelectCommand.CommandText = strSql3;
                // The user, project, equipment and certificate queries sort by SortNum, so rows
                // come back in their stored display order.
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbXJCaseUser");

                // 工程勘察企业资质证书登记备案卡-分公司负责人数据
                myAdapter.SelectCommand.CommandText = strSql31;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbXJCaseBranchHead");

                // 工程勘察企业资质证书登记备案卡-承担项目数据
                myAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbXJCaseProject");

                // 工程勘察企业资质证书登记备案卡-仪器设备数据
                myAdapter.SelectCommand.CommandText = strSql5;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbXJCaseEquip");

                // 工程勘察企业资质证书登记备案卡-执业资格人员数据
                myAdapter.SelectCommand.CommandText = strSql6;
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbXJCaseCertInfo");

                // 工程勘察企业资质证书登记备案卡-增加公用数据的获取.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic")) {
                    // The lookup tables land in DidscDS, not in myDataSet, so callers read them
                    // from m_UserInfo; the Contains check stops a table from being queried again
                    // once DidscDS already holds one under that name.
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic")) {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic")) {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic")) {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbSexDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbDutyDic")) {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM TBDUTYDIC order by sortNum";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbDutyDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic")) {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbTechTitleDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerTypeDic")) {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbRegEngineerTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbNationDic")) {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM TBNATIONDIC";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbNationDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbStateDic")) {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbStateDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCityDic")) {
                    myAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, "tbCityDic");
                }
                // The finally block still runs after this return, closing the adapter and the
                // connection.
                return myDataSet;
            }
            #region 捕获异常
            catch (Exception e) {
                // Any exception from the queries is turned into its message, and null is returned,
                // so callers must check for null rather than catch.
                strErrMsg = e.Message;
                return null;
            }
            #endregion
            finally {
                // This runs on success, on failure and after the early return inside the try,
                // disposing the DataSet and command that this method created.
                if (myDataSet != null)
                    myDataSet.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myDataSet = null;
                // The adapter is released through m_UserInfo before the connection is closed, and
                // both calls run even when creating the command threw and myAdapter is still null.
                m_UserInfo.CloseDbDataAdapter(myAdapter);
                m_UserInfo.CloseConnection();
                myAdapter = null;
            }
        }
        #endregion


    }
}
