/*
 * Builds display text for a company's certificates and packs a statistical report for upload.
 * ReadCertPrintDescriptionForShow takes the rows of one certificate from a passed table and folds
 * them into one string, with grouping and wording chosen by the certificate type code.
 * GetTotalKcsjPrice adds two income columns of one report. ReadStatReportDataSetForUpload reads a
 * report and related company tables through m_UserInfo into one DataSet, then checks and adjusts
 * it and encrypts it into a byte array. It then either writes the array to disk or starts an
 * asynchronous web service upload, logging each step as text on the passed state object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Web.Services.Protocols;
using System.Data.SQLite;
using Epdm.OperationLogic.EIReceiveService;
using System.Linq.Expressions;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        //取证书打印描述
        private string ReadCertPrintDescriptionForShow(string strCertTypeNum, string strCertNum, DataTable dt0022)
        {
            // Returns the text for the certificate whose CertNum equals strCertNum, built from
            // dt0022 rows carrying TRADETYPEName, TradeBoundName, TitleLevelName and, for types
            // 200 and 300, TitleLevelNum and TradeTypeNum. Only type codes 200, 300, 800 and 500
            // produce text; any other code, or a certificate with no rows, returns an empty
            // string.
            string strCertName = "";
            string strTradeTypeName = "";
            string strTradeBoundName = "";
            string strTitleLevelName = "";
            string strSpecialitySuffix = "专业";
            string strProfessName = "";
            string strCertPrintDescription = "";   //证书打印描述
            // Bound names in the first list drop the trailing suffix in type 300 text, and trade
            // type names in the second list switch the suffix from 专业 to 专项.
            string[] arrDotSpecialityType = { "建筑工程", "人防工程" };
            string[] arrSpecialityType = { "建筑装饰工程设计专项", "建筑智能化系统设计专项", "建筑幕墙工程设计专项", "轻型钢结构工程设计专项", "风景园林工程设计专项", "消防设施工程设计专项", "环境工程", "照明工程设计专项" };
            DataTable dtTemp2 = null;
            DataRow[] drTempArr1 = null, drTempArr2 = null;
            // Clone copies only the schema, so dtCertTemp starts empty and receives just this
            // certificate's rows; Select and ImportRow leave dt0022 itself unchanged.
            DataTable dtCertTemp = dt0022.Clone();
            DataRow[] drCert = dt0022.Select("CertNum=" + strCertNum);
            foreach (DataRow drTemp in drCert)
            {
                DataRow dr = drTemp;
                dtCertTemp.ImportRow(dr);
            }

            string strTitleLevelNum = "-1";

            if (strCertTypeNum == "200")
            {
                // A copy is consumed because the loop deletes rows as it handles them, while
                // dtCertTemp stays whole.
                dtTemp2 = dtCertTemp.Copy();

                // Each pass takes the first remaining row, writes one clause for it and every row
                // sharing its trade type and level, then removes those rows. Example: rows (X, A,
                // 甲级) and (X, B, 甲级) give X（A、B）专业甲级, and a further row (Y, no bound name, 乙级)
                // appends ；Y乙级.
                while (dtTemp2.Rows.Count > 0)
                {
                    strTradeTypeName = dtTemp2.Rows[0]["TRADETYPEName"].ToString();
                    strTradeBoundName = dtTemp2.Rows[0]["TradeBoundName"].ToString();
                    strTitleLevelName = dtTemp2.Rows[0]["TitleLevelName"].ToString();
                    strTitleLevelNum = dtTemp2.Rows[0]["TitleLevelNum"].ToString();
                    // An empty level is replaced by -1 before filtering; such a row then groups
                    // only with rows whose level really is -1, and with none it falls to the
                    // single-row branch.
                    if (strTitleLevelNum == "")
                        strTitleLevelNum = "-1";
                    drTempArr1 = dtTemp2.Select(string.Format("TradeTypeNum='{0}' and TitleLevelNum='{1}'", dtTemp2.Rows[0]["TradeTypeNum"].ToString(), strTitleLevelNum));
                    // Grouping applies only when two or more rows share trade type and level;
                    // their bound names are joined with 、 and rows without a bound name are
                    // skipped.
                    if (drTempArr1 != null && drTempArr1.Length > 1)
                    {
                        strProfessName = "";
                        foreach (DataRow drTemp in drTempArr1)
                        {
                            DataRow dr = drTemp;
                            if (dr["TradeBoundName"].ToString() == "" || dr["TradeBoundName"].ToString() == "")
                                continue;
                            if (strProfessName == "")
                                strProfessName = dr["TradeBoundName"].ToString();
                            else
                                strProfessName += "、" + dr["TradeBoundName"].ToString();
                        }
                        // When no grouped row had a bound name, the clause is just trade type plus
                        // level with no brackets.
                        if (strProfessName != "")
                            strProfessName = "（" + strProfessName + "）专业";

                        if (strCertPrintDescription == "")
                            strCertPrintDescription = strTradeTypeName + strProfessName + strTitleLevelName;
                        else
                            strCertPrintDescription = strCertPrintDescription + "；" + strTradeTypeName + strProfessName + strTitleLevelName;

                        for (int i = drTempArr1.Length - 1; i >= 0; i--)
                        {
                            drTempArr1[i].Delete();
                        }
                    }
                    else
                    {
                        // A lone row gets its bound name in brackets followed by 专业 when it has
                        // one.
                        if (strTradeBoundName != "")
                        {
                            strProfessName = strTradeTypeName + "（" + strTradeBoundName + "）专业" + strTitleLevelName;
                        }
                        else
                        {
                            strProfessName = strTradeTypeName + strTitleLevelName;
                        }
                        if (strCertPrintDescription == "")
                            strCertPrintDescription = strProfessName;
                        else
                            strCertPrintDescription = strCertPrintDescription + "；" + strProfessName;

                        dtTemp2.Rows[0].Delete();
                    }
                    // Commits this pass's deletions so Rows[0] moves to the next unhandled row;
                    // without it the deleted row would stay at index 0 and reading its fields
                    // would throw.
                    dtTemp2.AcceptChanges();
                }
                // The clauses end with a full stop only when something was written.
                if (strCertPrintDescription != "")
                    strCertPrintDescription += "。";
            }
            else if (strCertTypeNum == "300")
            {
                #region 工程设计证书

                // A row with trade type 900 decides the whole text: that row's trade type name
                // plus 甲级, whatever other rows exist.
                drTempArr1 = dtCertTemp.Select("TradeTypeNum='900'");
                if (drTempArr1 != null && drTempArr1.Length > 0)
                {
                    strCertPrintDescription = drTempArr1[0]["TRADETYPEName"].ToString() + "甲级";
                }
                else
                {
                    dtTemp2 = dtCertTemp.Copy();

                    while (dtTemp2.Rows.Count > 0)
                    {
                        strTradeTypeName = dtTemp2.Rows[0]["TRADETYPEName"].ToString();
                        strTradeBoundName = dtTemp2.Rows[0]["TradeBoundName"].ToString();
                        strTitleLevelName = dtTemp2.Rows[0]["TitleLevelName"].ToString();

                        // The suffix is reset for each row and becomes 专项 only when the trade type
                        // name exactly matches an entry of arrSpecialityType.
                        strSpecialitySuffix = "专业";
                        foreach (string str1 in arrSpecialityType)
                        {
                            if (str1.Equals(strTradeTypeName))
                            {
                                strSpecialitySuffix = "专项";
                                break;
                            }
                        }

                        strTitleLevelNum = dtTemp2.Rows[0]["TitleLevelNum"].ToString();
                        if (strTitleLevelNum == "")
                            strTitleLevelNum = "-1";
                        drTempArr1 = dtTemp2.Select(string.Format("TradeTypeNum='{0}' and TitleLevelNum='{1}'", dtTemp2.Rows[0]["TradeTypeNum"].ToString(), strTitleLevelNum));
                        if (drTempArr1 != null && drTempArr1.Length > 1)
                        {
                            strProfessName = "";
                            foreach (DataRow drTemp in drTempArr1)
                            {
                                DataRow dr = drTemp;
                                if (dr["TradeBoundName"].ToString() == "")
                                    continue;
                                if (strProfessName == "")
                                    strProfessName = dr["TradeBoundName"].ToString();
                                else
                                    strProfessName += "、" + dr["TradeBoundName"].ToString();
                            }
                            // For groups the first list is tested by substring on the joined
                            // names, so one matching bound name removes the suffix for the whole
                            // bracket. Example: bound names 建筑工程 and B give （建筑工程、B） with no
                            // suffix.
                            if (strProfessName != "")
                            {
                                bool bDot = false;
                                foreach (string str1 in arrDotSpecialityType)
                                {
                                    if (strProfessName.Contains(str1))
                                    {
                                        bDot = true;
                                        break;
                                    }
                                }
                                if (bDot)
                                {
                                    strProfessName = "（" + strProfessName + "）";
                                }
                                else
                                {
                                    strProfessName = "（" + strProfessName + "）" + strSpecialitySuffix;
                                }
                            }
                            if (strCertPrintDescription == "")
                                strCertPrintDescription = strTradeTypeName + strProfessName + strTitleLevelName;
                            else
                                strCertPrintDescription = strCertPrintDescription + "；" + strTradeTypeName + strProfessName + strTitleLevelName;

                            for (int i = drTempArr1.Length - 1; i >= 0; i--)
                            {
                                drTempArr1[i].Delete();
                            }
                        }
                        else
                        {
                            // For a single row the first list needs an exact match of the bound
                            // name, unlike the substring test used for groups.
                            if (strTradeBoundName != "")
                            {
                                List<string> list = new List<string>(arrDotSpecialityType);
                                if (list.Contains(strTradeBoundName))
                                {
                                    strProfessName = strTradeTypeName + "（" + strTradeBoundName + "）" + strTitleLevelName;
                                }
                                else
                                {
                                    strProfessName = strTradeTypeName + "（" + strTradeBoundName + "）" + strSpecialitySuffix + strTitleLevelName;
                                }

                            }
                            else
                            {
                                strProfessName = strTradeTypeName + strTitleLevelName;
                            }
                            if (strCertPrintDescription == "")
                                strCertPrintDescription = strProfessName;
                            else
                                strCertPrintDescription = strCertPrintDescription + "；" + strProfessName;

                            dtTemp2.Rows[0].Delete();
                        }
                        dtTemp2.AcceptChanges();
                    }
                    if (strCertPrintDescription != "")
                        strCertPrintDescription += "。";
                }
                #endregion
            }
            else if (strCertTypeNum == "800")
            {
                #region 建设工程监理合同
                // Type 800 writes one line per row, bound name then trade type then level, each
                // preceded by CRLF, so the result starts with a line break and rows are not
                // grouped.
                foreach (DataRow dr in dtCertTemp.Rows)
                {
                    strTradeTypeName = dr["TRADETYPEName"].ToString();
                    strTradeBoundName = dr["TradeBoundName"].ToString();
                    strTitleLevelName = dr["TitleLevelName"].ToString();
                    strCertPrintDescription = strCertPrintDescription + "\r\n" + strTradeBoundName + strTradeTypeName + strTitleLevelName;
                }

                #endregion
            }
            else if (strCertTypeNum == "500")
            {
                #region 建设业企业资质证书
                // In this branch strTradeTypeName is not assigned and keeps its initial empty
                // value, so each CRLF-prefixed line is the row's TRADETYPEName followed by its
                // level name.
                foreach (DataRow dr in dtCertTemp.Rows)
                {
                    strTradeBoundName = dr["TRADETYPEName"].ToString();
                    strTitleLevelName = dr["TitleLevelName"].ToString();
                    strCertPrintDescription = strCertPrintDescription + "\r\n" + strTradeBoundName + strTradeTypeName + strTitleLevelName;
                }

                #endregion
            }
            // dtTemp2 is still null for types 800 and 500 and when type 300 takes the 900
            // shortcut, hence the null checks.
            if (dtCertTemp != null)
                dtCertTemp.Dispose();
            if (dtTemp2 != null)
                dtTemp2.Dispose();
            return strCertPrintDescription;
        }

        //计算工程勘察设计收入合计
        public decimal GetTotalKcsjPrice(string strID, out string strErrMsg)
        {
            // Returns RecoIncome plus DesignIncome from the first tbSRFinance row whose ReportNum
            // equals strID. No row returns 0 with an empty message; any failure, including an
            // empty income value that Convert.ToDecimal cannot parse, returns 0 with the exception
            // text in strErrMsg, so callers must check strErrMsg to tell zero income from an
            // error.
            strErrMsg = "";

            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataSet tempDataSet = null;
            String strSql = "select RecoIncome,DesignIncome from tbSRFinance where ReportNum=" + strID;
            try
            {
                // The command comes from m_UserInfo, which holds the connection; once the try is
                // entered the finally block hands back the adapter and closes that connection on
                // every path.
                tempBelralinCommand = m_UserInfo.CreateCommand();

                tempBelralinCommand.CommandText = strSql;
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);

                tempDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbSRFinance");

                // Only the first matching row is read; further rows with the same ReportNum are
                // ignored.
                if (tempDataSet != null && tempDataSet.Tables[0].Rows.Count > 0)
                    return Convert.ToDecimal(tempDataSet.Tables[0].Rows[0]["RecoIncome"].ToString()) + Convert.ToDecimal(tempDataSet.Tables[0].Rows[0]["DesignIncome"].ToString());
                else
                    return 0;
            }
            catch (System.Exception exc)
            {
                strErrMsg = exc.Message + "\r\n";
                return 0;
            }
            finally
            {
                if (tempDataSet != null)
                {
                    tempDataSet.Dispose();
                }

                if (tempBelralinCommand != null)
                {
                    tempBelralinCommand.Dispose();
                }
                tempBelralinCommand = null;
                tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }

        //生成工程建设企业统计报表发送文件及业务数据
        public Boolean ReadStatReportDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, string strUpFileTypeNum, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            // Packs report strUpFileNum into an encrypted byte array and delivers it: iSendType 0
            // writes a file into strDestDir, 1 starts an asynchronous web service upload, and any
            // other value only builds the package. Progress and errors go to
            // tempQEIDownLoadDataState as text, and false means the run stopped at a reported
            // error.
            string strErrMsg = "";
            string strUpFileName = ""; //EPDM上传文件名
            string strCorpName = "";
            string strCorpCode = "";
            string strFileDescript = "";
            string strStatTable = "tbStatReport";
            DataSet tempDataSet = null;
            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataTable tempDataTable = null;
            byte[] bytEPK = null;
            // CreateDate of the upload record supplies the date part of the file name and the year
            // test further down.
            string strSqlFileDate = "select CreateDate from tbUpFile where UpFileNum= " + strUpFileNum;
            //统计报表包括的表
            string strSqlFinance = " select t2.FullCorpCode,t1.* from tbSRFinance t1,tbCorpBasicInfo t2 where t1.ReportNum=" + strUpFileNum;
            // Each per-report query pairs the report rows with FullCorpCode from tbCorpBasicInfo;
            // the names passed to DataAdapterFill below become the table names inside the packed
            // DataSet.
            string strSqlOperation = "select t2.FullCorpCode,t1.* from tbSROperation t1,tbCorpBasicInfo t2 where t1.ReportNum=" + strUpFileNum;
            string strSqlPeople = "select t2.FullCorpCode,t1.* from tbSRPeople t1,tbCorpBasicInfo t2 where t1.ReportNum=" + strUpFileNum;
            string strSqlBasicInfo = "select t2.FullCorpCode,t1.* from tbSRBasicInfo t1,tbCorpBasicInfo t2 where t1.ReportNum=" + strUpFileNum;
            // Company information is read with an explicit column list and no filter; only its
            // first row is used below.
            string strSqlBasicInfo2 = "select CreditCode,FULLCORPCODE,CERTTYPENUM,TITLELEVEL,APTITUDEECONTYPENUM,ECONTYPENUM,CORPNAME,PRINCIPALUNITNUM,STATENUM,CORPEVERNAME,OTHERECONTYPE,UPCORPNAME,ADMINSUBJECTIONNUM,CORPCODE,LEGALMANBIRTHDATE,LEGALMANPHONE,OWNERDEPART,LEGALMANDUTY,LEGALMAN,LICENSENUM,PARTORGANCOUNT,REGPRIN,DPARTORGANCOUNT,ACCOUNTBANK,ACCOUNT,CORPBIRTHYEAR,POSTALCODE,ADDRESS,OFFICEPHONE,ATECHOFFICEPHONE,FIRSTBIRTHYEAR,MANAGEOFFICEPHONE,FAXNO,HOMEPAGE,EMAIL,CHARGECERTNUM,HASLAN,OUTMANAGE,DESIGNINSURE,COMEINTOCORP,MISSYSMANAGER,MISSYSMANAGERPHONE,CORPINTRO,CORPFEATURE,ISO9000,BACKBONETECPLC,COPRCMAN,CORPDMANDUTY,TRADETYPENUM,OWNERCITY,ISORGANWORD,ISMASSWORD,TECHMAN,TECHMANDUTY,ADMINAREANUM,ISGROUPCORP,COUNTRYCODE,CITYNUM,IsBranchCorp,CompanyMainBusiness,LinkMan,LinkManMobile from tbCorpBasicInfo";
            string strSqlStatReport = "select t2.FullCorpCode,t1.* from tbStatReport t1,tbCorpBasicInfo t2 where t1.ReportNum=" + strUpFileNum;
            string strSqlUnderCorpInfo = "select t2.FullCorpCode,t1.* from tbSRUnderCorpInfo t1,tbCorpBasicInfo t2 where t1.ReportNum=" + strUpFileNum;
            // Certificate info leaves out type 901, while tbCertListInfo is read in full.
            string strSqlCertInfo = "select t2.FULLCORPCODE,t1.* from tbCorpCertInfo t1,tbCorpBasicInfo t2 where t1.certtypenum<>'901'";
            string strSqlCertListInfo = "select * from tbCertListInfo";
            string strSqlCM = "select t2.FullCorpCode,t1.* from tbSRChongQingMonth t1,tbCorpBasicInfo t2 where t1.ReportNum=" + strUpFileNum; //月度数据
            tempQEIDownLoadDataState.SetDUpdateText("读取统计报表数据...\r\n");

            // The connection is opened before the try, so when it fails the method returns at once
            // and the finally block does not run.
            bool blnFlag = m_UserInfo.InitConnection(out strErrMsg);
            if (!blnFlag)
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }

            string strFileDATE = ""; //传月报是年剥离的日期
            try
            {
                tempBelralinCommand = m_UserInfo.CreateCommand();
                tempBelralinCommand.CommandText = strSqlFileDate;
                // The reader is closed before the same command is reused for the adapter. With no
                // row strFileDATE stays empty, and the DateTime.Parse calls below then throw into
                // the catch.
                BelralinDataReader drtemp = tempBelralinCommand.ExecuteReader();
                if (drtemp.Read())
                    strFileDATE = drtemp["CreateDate"].ToString();
                drtemp.Close();

                tempBelralinCommand.CommandText = strSqlFinance;

                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);

                tempDataSet = new DataSet();
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbSRFinance");

                // One adapter serves every fill by swapping its SelectCommand text, so the fills
                // run one after another on the same connection.
                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlOperation;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbSROperation");

                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlPeople;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbSRPeople");

                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlBasicInfo;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbSRBasicInfo");

                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlBasicInfo2;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbCorpBasicInfo");

                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlStatReport;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, strStatTable);

                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlUnderCorpInfo;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbSRUnderCorpInfo");

                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlCertInfo;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbCorpCertInfo");

                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlCertListInfo;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbCertListInfo");

                tempBelralinDataAdapter.SelectCommand.CommandText = strSqlCM; //重庆传月报统计报表数据
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbSRChongQingMonth");

                // An empty tbCorpBasicInfo makes Rows[0] throw, which the catch reports as text.
                strCorpName = tempDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CorpName"].ToString();
                strCorpCode = tempDataSet.Tables["tbCorpBasicInfo"].Rows[0]["CorpCode"].ToString();

                if (strCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }

                // Type numbers 2, 6 and 7 pick the CY, CM and CQ tags. The name is the trimmed
                // company name, {FullCorpCode}, the tag, the file date as yyMMdd and the report
                // number, so report 42 of type 6 becomes Name{code}[CM] plus six date digits plus
                // 42.epk. Any other type leaves both the name and strFileDescript empty.
                if (strUpFileTypeNum == "2")
                {
                    strFileDescript = "CY";
                    strUpFileName = strCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[CY]" + System.DateTime.Parse(strFileDATE).ToString("yyMMdd") + strUpFileNum + ".epk";
                }
                else if (strUpFileTypeNum == "6")
                {
                    strFileDescript = "CM";
                    strUpFileName = strCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[CM]" + System.DateTime.Parse(strFileDATE).ToString("yyMMdd") + strUpFileNum + ".epk";
                }
                else if (strUpFileTypeNum == "7")
                {
                    strFileDescript = "CQ";
                    strUpFileName = strCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[CQ]" + System.DateTime.Parse(strFileDATE).ToString("yyMMdd") + strUpFileNum + ".epk";
                }

                // When tbSROperation lacks the EngSurveyCombined column, sending stops and the
                // user is told to upgrade and regenerate the report.
                if (!tempDataSet.Tables["tbSROperation"].Columns.Contains("EngSurveyCombined"))
                {
                    tempQEIDownLoadDataState.SetDUpdateText("当前主程序版本不是最新版本，请升级到最新版，重新生成统计报表再发送！\r\n");
                    return false;
                }

                tempQEIDownLoadDataState.SetDUpdateText("读取统计报表数据成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("正在封包统计报表数据...\r\n");

                // The SBY column is added to the report table when absent and set to 1 on every
                // row before packing.
                if (!tempDataSet.Tables[strStatTable].Columns.Contains("SBY")) //如果不存在，新增加一列
                {
                    tempDataSet.Tables[strStatTable].Columns.Add("SBY", typeof(System.Int32)); //上报年度年份
                    foreach (DataRow dr in tempDataSet.Tables[strStatTable].Rows)
                    {
                        dr["SBY"] = 1;
                    }
                }

                // The company row's TitleLevel and TradeTypeNum are overwritten in memory from the
                // first tbSRBasicInfo row, so the packed data matches the report; nothing here
                // writes them back to the database.
                if ((tempDataSet != null && tempDataSet.Tables["tbCorpBasicInfo"] != null && tempDataSet.Tables["tbCorpBasicInfo"].Rows.Count > 0) || (tempDataSet != null && tempDataSet.Tables["tbSRBasicInfo"] != null && tempDataSet.Tables["tbSRBasicInfo"].Rows.Count > 0))
                {
                    if (tempDataSet.Tables["tbCorpBasicInfo"].Rows[0]["TitleLevel"].ToString() != tempDataSet.Tables["tbSRBasicInfo"].Rows[0]["TitleLevel"].ToString()) //tbCorpBasicInfo表和tbSRBasicInfo表不一致，修改tbCorpBasicInfo表
                    {
                        tempDataSet.Tables["tbCorpBasicInfo"].Rows[0]["TitleLevel"] = tempDataSet.Tables["tbSRBasicInfo"].Rows[0]["TitleLevel"].ToString();
                    }

                    if (tempDataSet.Tables["tbCorpBasicInfo"].Rows[0]["TradeTypeNum"].ToString() != tempDataSet.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeNum"].ToString()) //tbCorpBasicInfo表和tbSRBasicInfo表不一致，修改tbCorpBasicInfo表
                    {
                        tempDataSet.Tables["tbCorpBasicInfo"].Rows[0]["TradeTypeNum"] = tempDataSet.Tables["tbSRBasicInfo"].Rows[0]["TradeTypeNum"].ToString();
                    }
                }

                // CheckNianBaoUploadData validates the set only for type 2 with a file year at or
                // above the threshold; short-circuiting keeps the date from being converted for
                // other types.
                if (strUpFileTypeNum == "2" && Convert.ToDateTime(strFileDATE).Year >= 2017)  //生成年报并且年报年份大于等于2017年
                {
                    if (!CheckNianBaoUploadData(tempDataSet, out strErrMsg)) //资质基本信息节点为空，则不再往后执行
                    {
                        tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                        return false;
                    }
                }

                // EncryptSymmetricDS returns null on failure and puts its reason in strErrMsg.
                bytEPK = EncryptSymmetricDS(tempDataSet, out strErrMsg);
                if (bytEPK == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包统计报表数据成功！\r\n");

                //如果是发送方式为磁盘发送
                if (iSendType == 0)
                {
                    // strDestDir is joined to the file name by plain concatenation, so it must
                    // already end with a path separator; FileMode.Create overwrites an existing
                    // file of the same name.
                    FileStream fs = new FileStream(strDestDir + strUpFileName, FileMode.Create, FileAccess.Write);
                    fs.Write(bytEPK, 0, bytEPK.Length);
                    fs.Flush();
                    fs.Close();
                    fs.Dispose();

                    // A failure to record the disk-send status is only reported; the method still
                    // returns true because the file was written.
                    bool blnChkStatus = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg);
                    if(!blnChkStatus)
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("统计报表数据成功保存为：{0}！\r\n", strDestDir + strUpFileName));

                    return true;
                }
            }
            catch (Exception exc)
            {
                tempQEIDownLoadDataState.SetDUpdateText(exc.Message + "\r\n");
                return false;
            }
            finally
            {
                // This runs on every return inside the try, including the disk-send success, so
                // the connection is closed before any network send; bytEPK is a local array and
                // stays usable afterwards.
                if (tempDataSet != null) { tempDataSet.Dispose(); }

                if (tempBelralinCommand != null) { tempBelralinCommand.Dispose(); }
                tempBelralinCommand = null;
                tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }

            //如果是发送方式为网络发送
            if (iSendType == 1)
            {
                // Network sending starts by choosing the test flag for GetServerUrl.
                tempQEIDownLoadDataState.SetDUpdateText("正在读取统计报表接收服务器地址...\r\n");

                // blnIsTest becomes true when ReportServerIP contains the first listed address, or
                // one tied to the two-character prefix of FullCorpCode; unlisted prefixes keep it
                // false. Substring runs outside any try, so a FullCorpCode shorter than two
                // characters throws to the caller.
                bool blnIsTest = false;
                if (m_UserInfo.ReportServerIP.Trim().Contains("203.0.113.10"))
                {
                    blnIsTest = true;
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20")
                {
                    if (m_UserInfo.ReportServerIP.Trim().Contains("report20.example"))
                    {
                        blnIsTest = true;
                    }
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
                {

                    if (m_UserInfo.ReportServerIP.Trim().Contains("203.0.113.11") || m_UserInfo.ReportServerIP.Trim().Contains("203.0.113.12"))
                    {
                        blnIsTest = true;
                    }
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    if (m_UserInfo.ReportServerIP.Trim().Contains("203.0.113.13"))
                    {
                        blnIsTest = true;
                    }
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01")
                {
                    if (m_UserInfo.ReportServerIP.Trim().Contains("203.0.113.14"))
                    {
                        blnIsTest = true;
                    }
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "17")
                {
                    if (m_UserInfo.ReportServerIP.Trim().Contains("report17.example"))
                    {
                        blnIsTest = true;
                    }
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "15")
                {
                    if (m_UserInfo.ReportServerIP.Trim().Contains("203.0.113.15"))
                    {
                        blnIsTest = true;
                    }
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "23")
                {
                    if (m_UserInfo.ReportServerIP.Trim().Contains("203.0.113.16"))
                    {
                        blnIsTest = true;
                    }
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "14")
                {
                    if (m_UserInfo.ReportServerIP.Trim().Contains("203.0.113.17"))
                    {
                        blnIsTest = true;;
                    }
                }

                // When GetServerUrl fails, its reason in strErrMsg is reported, the package is
                // dropped and nothing is sent.
                Boolean blnSuccess = GetServerUrl(blnIsTest, out strErrMsg);

                if (!blnSuccess)
                {
                    bytEPK = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }

                // PrjNum is set before sending, and the same state object goes to
                // ReceiveEIDataAsync as the user state for the completion callback.
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;

                tempQEIDownLoadDataState.SetDUpdateText("读取统计报表接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");

                // Descriptor sent with the package: FullCorpCode, CorpCode and RegCode joined by
                // semicolons with a fixed trailing token.
                string strDescript = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode + ";build1015";

                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                GetEIReceiveService(m_UserInfo.ReportServerIP, out tempEIReceiveService);
                try
                {
                    // The handler is attached before the async call starts; returning true means
                    // only that the upload was started, and its outcome arrives through
                    // tempEIReceiveService_ReceiveEIDataCompleted.
                    tempEIReceiveService.ReceiveEIDataCompleted += new ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted);
                    tempEIReceiveService.ReceiveEIDataAsync(strDescript, strFileDescript, strUpFileName, System.DateTime.Parse(strFileDATE).ToString("yyMMdd"), bytEPK, tempQEIDownLoadDataState);
                    return true;
                }
                catch (System.Exception)
                {
                    // Any exception while starting the upload disposes the service and is reported
                    // as a failure to reach the remote server, whatever its real cause.
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            else
            {
                // Only send types other than 0 and 1 reach here; the package was built but is
                // neither written nor sent, and true is returned.
                return true;
            }
        }
    }
}
