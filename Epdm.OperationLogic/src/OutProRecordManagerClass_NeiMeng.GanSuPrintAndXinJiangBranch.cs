/*
 * Loads the data behind two printed record forms into DataSets, one call per record number. Each
 * method first checks that the number parses as a long, opens the connection through m_UserInfo,
 * then reuses one command and one adapter, changing only the SQL text between fills so each query
 * lands in its own named table. The first method then reshapes its tables for printing: dates
 * become display strings, coded flags become check-mark columns, and technical staff rows are
 * folded two to a row. The second method fills seven case tables and also loads any missing
 * dictionary tables into m_UserInfo.DidscDS, which is kept on m_UserInfo rather than in the
 * returned set. Both methods report failure through strErrMsg and a null return, and release the
 * adapter and connection in finally.
 */
using System;
using System.Data;
using Epdm.OperationLogic;
using System.Windows.Forms;
namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// Returns a set with the tables GS_RecCorpBasicInfo and GS_RecTechPeople for one record
        /// number, shaped for printing, or null with strErrMsg set.
        /// </summary>
        public DataSet ReadGanSuPrintDataSet(string strID, out string strErrMsg)
        {
            // Starts empty so that a successful call hands back a blank message.
            strErrMsg = "";
            long lRecordNum;
            // Only text that parses as a long gets past here. The original string strID, not
            // lRecordNum, is what gets formatted into both queries, so "42" yields "where
            // A.RecordNum=42", and "42a" returns null with the message.
            if (!long.TryParse(strID, out lRecordNum))
            {
                strErrMsg = "Invalid record number.";
                return null;
            }
            DataSet ds_AllContainer = null;
            BelralinCommand m_CommandContainer = null;
            BelralinDataAdapter m_DataAdapter = null;

            // The left joins keep the basic-info row even when its project type or situation code
            // has no dictionary entry. In that case ProjectTypeName or ProjectSituationName comes
            // back null.
            string strSQL11 = "select A.*,B.ProjectTypeName,C.ProjectSituationName from GS_RecCorpBasicInfo A "
                + "left join GS_BuildProjectTypeDic B "
                + "       on A.BuildProjectType=B.ProjectTypeNum "
                + " left join GS_TheProjectSituationDic C "
                + "       on A.TheProjectSituation=C.ProjectSituationNum "
                + " where A.RecordNum={0} ";
            // The rows are ordered by SortNum because the pairing loop below folds neighbouring
            // rows together. A different order would pair different people.
            string strSQL12 = "select A.*,B.TechTitleName,A.SortNum as Node from GS_RecTechPeople A "
                + "left join tbTechTitleDic B "
                + "      on A.TechTitleNum        =B.TechTitleNum where A.RecordNum={0} order by SortNum";
            strSQL11 = string.Format(strSQL11, strID);
            strSQL12 = string.Format(strSQL12, strID);

            // If the connection cannot be opened, InitConnection supplies the message and the
            // method returns before the try block, so the finally cleanup does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                m_CommandContainer = m_UserInfo.CreateCommand();
                m_CommandContainer.CommandText = strSQL11;
                // Later queries run by replacing the text of the adapter's SelectCommand and
                // filling again. This keeps one adapter alive across every fill in this method.
                m_DataAdapter = m_UserInfo.CreateDataAdapter(m_CommandContainer);
                ds_AllContainer = new DataSet();
                // The table name given here is the key that the column additions and loops below
                // use to find the table.
                m_UserInfo.DataAdapterFill(m_DataAdapter, ds_AllContainer, "GS_RecCorpBasicInfo");

                m_DataAdapter.SelectCommand.CommandText = strSQL12;
                m_UserInfo.DataAdapterFill(m_DataAdapter, ds_AllContainer, "GS_RecTechPeople");
                
                // These text columns start as DBNull in every row. The loop writes only the ones
                // that apply, so the print layout shows blanks for everything else.
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("StrBargainSignDate", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("StrBranchRegAvailableDate", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("StrReportDate", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsSetBranch_1", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsSetBranch_0", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsBranchReg_1", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsBranchReg_0", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("BuildProjectType_1", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("BuildProjectType_2", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("BuildProjectType_3", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("TheProjectSituation_1", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("TheProjectSituation_2", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("TheProjectSituation_3", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsFormatBargain_1", typeof(string));
                ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsFormatBargain_0", typeof(string));
                foreach (DataRow drTemp in ds_AllContainer.Tables["GS_RecCorpBasicInfo"].Rows)
                {
                    // Each date is checked against DBNull before the cast, because casting DBNull
                    // to DateTime would throw and send the whole call to the catch block.
                    if (drTemp["BargainSignDate"] != DBNull.Value)
                        drTemp["StrBargainSignDate"] = ((DateTime)drTemp["BargainSignDate"]).ToString("yyyy-MM-dd");
                    if(drTemp["BranchRegAvailableDate"] != DBNull.Value)
                        drTemp["StrBranchRegAvailableDate"] = ((DateTime)drTemp["BranchRegAvailableDate"]).ToString("yyyy年MM月dd日");
                    if (drTemp["ReportDate"] != DBNull.Value)
                    {
                        // The year, month and day digit strings each pass through the matching
                        // UserInfo helper and are joined with the Chinese year, month and day
                        // characters. This differs from the numeric formats used for the other two
                        // dates.
                        DateTime dt = (DateTime)drTemp["ReportDate"];
                        string strDate = string.Format("{0}年{1}月{2}日",
                            UserInfo.GetChineseYear(dt.ToString("yyyy")),
                            UserInfo.GetChineseMonth(dt.ToString("MM")),
                            UserInfo.GetChineseDay(dt.ToString("dd")));
                            drTemp["StrReportDate"] = strDate;
                    }
                    // A DBNull flag turns into an empty string here, so it counts as "not 1" and
                    // ticks the _0 column. Exactly one of each _1/_0 pair gets the check mark.
                    if (drTemp["IsSetBranch"].ToString() == "1")
                        drTemp["IsSetBranch_1"] = "√";
                    else
                        drTemp["IsSetBranch_0"] = "√";
                    if (drTemp["IsBranchReg"].ToString() == "1")
                        drTemp["IsBranchReg_1"] = "√";
                    else
                        drTemp["IsBranchReg_0"] = "√";
                    // Only the codes 1, 2 and 3 tick a box. A null or any other code leaves all
                    // three columns blank.
                    if (drTemp["BuildProjectType"] != DBNull.Value)
                    {
                        if (drTemp["BuildProjectType"].ToString() == "1")
                            drTemp["BuildProjectType_1"] = "√";
                        else if (drTemp["BuildProjectType"].ToString() == "2")
                            drTemp["BuildProjectType_2"] = "√";
                        else if (drTemp["BuildProjectType"].ToString() == "3")
                            drTemp["BuildProjectType_3"] = "√";
                    }
                    // This uses the same three-way rule as BuildProjectType. Codes outside 1 to 3
                    // leave every TheProjectSituation_ column empty.
                    if (drTemp["TheProjectSituation"] != DBNull.Value)
                    {
                        if (drTemp["TheProjectSituation"].ToString() == "1")
                            drTemp["TheProjectSituation_1"] = "√";
                        else if (drTemp["TheProjectSituation"].ToString() == "2")
                            drTemp["TheProjectSituation_2"] = "√";
                        else if (drTemp["TheProjectSituation"].ToString() == "3")
                            drTemp["TheProjectSituation_3"] = "√";
                    }
                    // As with the branch flags, a null or any value other than "1" ticks
                    // IsFormatBargain_0.
                    if (drTemp["IsFormatBargain"].ToString() == "1")
                        drTemp["IsFormatBargain_1"] = "√";
                    else
                        drTemp["IsFormatBargain_0"] = "√";
                }
                // These columns hold the second person of each pair, so one printed row can show
                // two people side by side.
                ds_AllContainer.Tables["GS_RecTechPeople"].Columns.Add("UserName2", typeof(string));
                ds_AllContainer.Tables["GS_RecTechPeople"].Columns.Add("SpecialtyName2", typeof(string));
                ds_AllContainer.Tables["GS_RecTechPeople"].Columns.Add("TitleQualification2", typeof(string));

                // Each even-index row takes the next row's name, specialty and title, and each
                // odd-index row is deleted. With five rows, row 0 takes row 1 and row 2 takes row
                // 3. Row 4 has no partner, so its second-person columns stay DBNull. After
                // AcceptChanges, three rows remain.
                for (int i = 0; i < ds_AllContainer.Tables["GS_RecTechPeople"].Rows.Count; i++)
                {
                    if (i % 2 == 0)
                    {
                        // This check stops the last row from reading past the end of the table
                        // when the count is odd.
                        if (ds_AllContainer.Tables["GS_RecTechPeople"].Rows.Count > i + 1)
                        {
                            ds_AllContainer.Tables["GS_RecTechPeople"].Rows[i]["UserName2"] = ds_AllContainer.Tables["GS_RecTechPeople"].Rows[i + 1]["UserName"];
                            ds_AllContainer.Tables["GS_RecTechPeople"].Rows[i]["SpecialtyName2"] = ds_AllContainer.Tables["GS_RecTechPeople"].Rows[i + 1]["SpecialtyName"];
                            ds_AllContainer.Tables["GS_RecTechPeople"].Rows[i]["TitleQualification2"] = ds_AllContainer.Tables["GS_RecTechPeople"].Rows[i + 1]["TitleQualification"];
                        }
                    }
                    else
                    {
                        // Delete on an Unchanged row only marks it, so it stays in Rows during the
                        // loop. That keeps index i+1 pointing at the right neighbour.
                        ds_AllContainer.Tables["GS_RecTechPeople"].Rows[i].Delete();
                    }
                }
                // This removes the rows marked as deleted, leaving only the even-index rows that
                // carry the folded pairs.
                ds_AllContainer.Tables["GS_RecTechPeople"].AcceptChanges();

                return ds_AllContainer;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds_AllContainer != null)
                    ds_AllContainer.Dispose();
                if (m_CommandContainer != null)
                    m_CommandContainer.Dispose();
                m_CommandContainer = null;
                ds_AllContainer = null;
                // The adapter and connection are released through m_UserInfo on both the success
                // and the error path. Each call therefore opens and closes its own connection.
                m_UserInfo.CloseDbDataAdapter(m_DataAdapter);
                m_UserInfo.CloseConnection();
                m_DataAdapter = null;
            }
        }
        /// <summary>
        /// Returns the case tables for one case number, tbXJCaseBasicInfo through tbXJCaseCertInfo,
        /// or null with strErrMsg set. It also makes sure the shared dictionary tables exist in
        /// m_UserInfo.DidscDS.
        /// </summary>
        public DataSet ReadXinJiangBranchRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            strErrMsg = "";
            long lRecordNum;
            // The number must parse as a long. The original string is then appended directly to
            // all seven queries, so the text that passes this check is exactly what appears after
            // "CaseNum=".
            if (!long.TryParse(strRecordNum, out lRecordNum))
            {
                strErrMsg = "Invalid record number.";
                return null;
            }
            DataSet ds_AllContainer = null;
            BelralinCommand m_CommandContainer = null;
            BelralinDataAdapter m_DataAdapter = null;
            string strSQL1 = "select A.*,B.StateName from tbXJCaseBasicInfo A left join tbStateDic B on A.StateNum=B.StateNum where A.CaseNum=" + strRecordNum;
            // The bound dictionary is matched on both TradeTypeNum and TradeBoundNum, so a bound
            // number alone never picks a name. A pair with no entry gives a null TradeBoundName.
            string strSQL2 = "select tbXJCaseAptitude.*,"
            +"tbTradeTypeDic.TradeTypeName,"
            +"tbTradeTypeBoundDic.TradeBoundName,"
            +"tbCertTitleLevelDic.TitleLevelName"
            +" from tbXJCaseAptitude tbXJCaseAptitude"
            +" left join tbTradeTypeDic"
            +"      on tbXJCaseAptitude.TradeTypeNum=tbTradeTypeDic.TradeTypeNum"
            +" left join tbTradeTypeBoundDic"
            +" on (tbXJCaseAptitude.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and"
            +" tbXJCaseAptitude.TradeBoundNum=tbTradeTypeBoundDic.TradeBoundNum"
            +")"
            +" left join tbCertTitleLevelDic"
            +"    on tbXJCaseAptitude.TitleLevelNum = tbCertTitleLevelDic.TitleLevel"
            +" where tbXJCaseAptitude.CaseNum=" + strRecordNum;

            // Sex, title and engineer-type codes are turned into names by left joins, so a person
            // with an unmatched code is still returned. The rows come back in SortNum order.
            string strSQL3 = "select t.*,"
            + "tbsexdic.sexName,"
            +"tbTechTitleDic.TechTitleName,"
            +"tbRegEngineerTypeDic.RegEngineerTypeName"
            +" from tbXJCaseUser  t" 
            +"    left join tbsexdic       tbsexdic       on t.sex         = tbsexdic.sexNum" 
            +"   left join tbTechTitleDic tbTechTitleDic on t.TechTitleNum= tbTechTitleDic.TechTitleNum"
            +"    left join tbRegEngineerTypeDic tbRegEngineerTypeDic on t.RegEngineerTypeNum= tbRegEngineerTypeDic.RegEngineerTypeNum" 
            +"     where CaseNum=" + strRecordNum + " order by SortNum";

            string strSQL4 = "select * from tbXJCaseBranchHead   where CaseNum=" + strRecordNum;
            string strSQL5 = "select A.*,B.CityName from tbXJCaseProject A left join tbCityDic B on A.CityNum=B.CityNum where A.CaseNum=" + strRecordNum + " order by A.SortNum";
            string strSQL6 = "select * from tbXJCaseEquip     where CaseNum=" + strRecordNum + " order by SortNum";
            // This uses the same three dictionary joins as the aptitude query, applied to the
            // certificate rows, including the two-column bound match.
            string strSQL7 = "select tbXJCaseCertInfo.*,"
               + " tbTradeTypeDic.TradeTypeName,"
               + "tbTradeTypeBoundDic.TradeBoundName,"
               + "tbCertTitleLevelDic.TitleLevelName"
               + " from tbXJCaseCertInfo "
               + " left join tbTradeTypeDic"
               + "      on tbXJCaseCertInfo.TradeTypeNum=tbTradeTypeDic.TradeTypeNum"
               + " left join tbTradeTypeBoundDic"
               + " on (tbXJCaseCertInfo.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and"
               + " tbXJCaseCertInfo.TradeBoundNum=tbTradeTypeBoundDic.TradeBoundNum"
               + ")"
               + " left join tbCertTitleLevelDic"
               + "    on tbXJCaseCertInfo.TitleLevelNum = tbCertTitleLevelDic.TitleLevel"
               + " where tbXJCaseCertInfo.CaseNum=" + strRecordNum+" order by SortNum";
            // A failed connection returns here with the message from InitConnection, and the
            // finally block does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                m_CommandContainer = m_UserInfo.CreateCommand();
                m_CommandContainer.CommandText = strSQL1;
                m_DataAdapter = m_UserInfo.CreateDataAdapter(m_CommandContainer);
                ds_AllContainer = new DataSet();
                // Each of the seven fills reuses the one adapter and stores its rows under the
                // table name passed here. Callers look the tables up by these names.
                m_UserInfo.DataAdapterFill(m_DataAdapter, ds_AllContainer, "tbXJCaseBasicInfo");

                m_DataAdapter.SelectCommand.CommandText = strSQL2;
                m_UserInfo.DataAdapterFill(m_DataAdapter, ds_AllContainer, "tbXJCaseAptitude");

                m_DataAdapter.SelectCommand.CommandText = strSQL3;
                m_UserInfo.DataAdapterFill(m_DataAdapter, ds_AllContainer, "tbXJCaseUser");

                m_DataAdapter.SelectCommand.CommandText = strSQL4;
                m_UserInfo.DataAdapterFill(m_DataAdapter, ds_AllContainer, "tbXJCaseBranchHead");

                m_DataAdapter.SelectCommand.CommandText = strSQL5;
                m_UserInfo.DataAdapterFill(m_DataAdapter, ds_AllContainer, "tbXJCaseProject");

                m_DataAdapter.SelectCommand.CommandText = strSQL6;
                m_UserInfo.DataAdapterFill(m_DataAdapter, ds_AllContainer, "tbXJCaseEquip");

                m_DataAdapter.SelectCommand.CommandText = strSQL7;
                m_UserInfo.DataAdapterFill(m_DataAdapter, ds_AllContainer, "tbXJCaseCertInfo");

                // The dictionary tables go into m_UserInfo.DidscDS, not the returned set, and each
                // one is loaded only while it is absent. The first call fills them and later calls
                // on the same m_UserInfo skip the query. If any of these fills throws, the method
                // returns null even though the case tables were already read.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbTradeTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTradeTypeBoundDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbTradeTypeBoundDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCertTitleLevelDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbCertTitleLevelDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbSexDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbDutyDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM TBDUTYDIC order by sortNum";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbDutyDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbTechTitleDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbRegEngineerTypeDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM TBREGENGINEERTYPEDIC";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbRegEngineerTypeDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbNationDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM TBNATIONDIC";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbNationDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbStateDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbStateDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCityDic"))
                {
                    m_DataAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    m_UserInfo.DataAdapterFill(m_DataAdapter, m_UserInfo.DidscDS, "tbCityDic");
                }
                // On success, the returned set holds only the seven case tables. The dictionary
                // names are reached through m_UserInfo.DidscDS.
                return ds_AllContainer;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds_AllContainer != null)
                    ds_AllContainer.Dispose();
                if (m_CommandContainer != null)
                    m_CommandContainer.Dispose();
                m_CommandContainer = null;
                ds_AllContainer = null;
                // This cleanup mirrors the first method: the adapter and connection are closed
                // whether the call returned data or an error.
                m_UserInfo.CloseDbDataAdapter(m_DataAdapter);
                m_UserInfo.CloseConnection();
                m_DataAdapter = null;
            }
        }
    }
}
