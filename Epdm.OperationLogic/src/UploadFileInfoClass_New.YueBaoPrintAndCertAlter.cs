/*
 * Reads report and company data through the shared m_UserInfo connection helper and shapes it into
 * DataSets and DataTables for printing or editing, and saves certificate change records in one
 * transaction. Each method connects with InitConnection, does its work inside try, reports a
 * failure through the strErrMsg out parameter with a null or false result, and closes the
 * connection in finally. ExportFMAptitudeCertAlterDataSet builds before and after tables named
 * tbcbi and tbCorpCertInfo with AlterAgo and Alter columns. SaveFMAptitudeCertAlter reads those
 * same names and columns back, so the export's row order becomes the saved item numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO.Compression;
using System.Data.SqlTypes;
namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass_New
    {



        /// <summary>
        /// Builds the print DataSet for one uploaded monthly report with four tables:
        /// tbSRBasicInfo, tbSRChongQingMonth, YueBao (the labelled rows to print) and tbStatReport
        /// (the tbUpFile row). It returns null with strErrMsg set if the number does not parse, the
        /// connection fails or any step throws.
        /// </summary>
        public DataSet ReadStateDataDataSetYueBao_Print(string strUpFileNum, out string strErrMsg)
        {

            strErrMsg = "";
            DataSet dsRead = null;
            BelralinCommand cmdRead = null;
            BelralinDataAdapter daRead = null;

            long lUpFileNum;
            // The parsed value is not used afterwards; the check only decides whether strUpFileNum
            // may be spliced into the queries below. Text such as "12a" is rejected here before
            // any database work.
            if (!long.TryParse(strUpFileNum, out lUpFileNum))
            {
                strErrMsg = "上报文件编号无效！";
                return null;
            }

            // Report_Date and RR_Date are selected as empty text so the table gets two string
            // columns for the loop below to fill. The left joins keep the report row even when a
            // dictionary has no match, which leaves that name column null.
            string strSql = @"select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName from tbSRBasicInfo tbSRBasicInfo left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum where tbSRBasicInfo.ReportNum=" + strUpFileNum + "";
            string strSql2 = "select * from tbSRChongQingMonth    where ReportNum=" + strUpFileNum + "";
            //定义一张 临时表  116-月报
            string strSql3 = "select CorpName as  StatsFieldCName, CorpName as FieldGovFlag, CorpName as MeasureUnitName, CorpName as DataCount, CorpName as SumDataCount from tbSRBasicInfo as  YueBao  where 1<>1 order by FieldGovFlag asc  ";

            // statdate_des and YueDu hold the year and month of CreateDate; SQLite has no year()
            // or DATEPART, so its branch uses strftime, which yields text such as "03" where
            // DATEPART gives the number 3.
            string strSql4 = "select *,year(CreateDate) as   statdate_des,DATEPART(month,CreateDate) as YueDu,CreateDate   from tbUpFile   where  UpFileNum=" + strUpFileNum + "";

            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strSql4 = "select *,strftime('%Y',CreateDate) as   statdate_des,strftime('%m',CreateDate) as YueDu,CreateDate   from tbUpFile   where  UpFileNum=" + strUpFileNum + "";

            // This runs before try, so a failed connection returns at once and the finally block
            // that closes the connection is not reached.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                cmdRead = m_UserInfo.CreateCommand();
                cmdRead.CommandText = strSql;
                daRead = m_UserInfo.CreateDataAdapter(cmdRead);
                dsRead = new DataSet();

                m_UserInfo.DataAdapterFill(daRead, dsRead, "tbSRBasicInfo");

                // Rows whose ReportDate is null keep the empty strings selected above. The cast
                // requires the provider to return a DateTime; any other type throws and is
                // reported through the catch block.
                foreach (DataRow dr in dsRead.Tables["tbSRBasicInfo"].Rows)
                {
                    if (dr["ReportDate"] != System.DBNull.Value)
                    {
                        // The same date is written twice: once as year-month-day with dashes and
                        // once in the Chinese year, month and day form.
                        dr["Report_Date"] = ((DateTime)dr["ReportDate"]).ToString("yyyy-MM-dd");
                        dr["RR_Date"] = ((DateTime)dr["ReportDate"]).ToString("yyyy年MM月dd日");
                    }

                }
                // One adapter is reused by swapping its select text, and each fill adds a new
                // table under the given name, so the tables must be filled in this order before
                // later code reads them by name.
                daRead.SelectCommand.CommandText = strSql2;

                m_UserInfo.DataAdapterFill(daRead, dsRead, "tbSRChongQingMonth");

                //将 103-月报 的数据 插入到临时表 116-月报 中
                daRead.SelectCommand.CommandText = strSql3;
                // The condition 1<>1 matches no row, so YueBao gets five columns typed like
                // CorpName and stays empty; all of its rows are added by hand below.
                m_UserInfo.DataAdapterFill(daRead, dsRead, "YueBao");


                daRead.SelectCommand.CommandText = strSql4;
                // The tbUpFile row is stored under the name tbStatReport.
                m_UserInfo.DataAdapterFill(daRead, dsRead, "tbStatReport");

                // RegPrinName is added after the fill and set only on the first row, as RegPrin,
                // then "万", then the currency name; for example 500 and a currency name X give
                // "500万X". If either part is null, the column stays null.
                dsRead.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(string));
                if (dsRead.Tables["tbSRBasicInfo"].Rows.Count > 0)
                {
                    if (dsRead.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != System.DBNull.Value
                        && dsRead.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != System.DBNull.Value)
                    {
                        dsRead.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = dsRead.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString()
                                                                  + "万" + dsRead.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
                    }
                }



                // YueBao ends up with 23 rows: this leading blank row, then eleven labelled rows,
                // each followed by one blank row.
                DataRow newRow23 = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow23);



                // Every labelled row reads Rows[0] of tbSRChongQingMonth, so a report with no
                // monthly row throws here and the method returns null with that message. DataCount
                // takes the column prefixed with Report and SumDataCount the unprefixed one; a
                // null value prints as an empty string.
                DataRow newRow1_new = dsRead.Tables["YueBao"].NewRow();
                newRow1_new["StatsFieldCName"] = "一、营业收入合计";
                newRow1_new["FieldGovFlag"] = "01";
                newRow1_new["MeasureUnitName"] = "万元";
                newRow1_new["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ReportTakingAllYear"].ToString();
                newRow1_new["SumDataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["TakingAllYear"].ToString();
                dsRead.Tables["YueBao"].Rows.Add(newRow1_new);


                DataRow newRow1_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow1_blank);


                DataRow newRow2_new = dsRead.Tables["YueBao"].NewRow();
                // The leading spaces are part of the label and indent this item under the total
                // above it; FieldGovFlag codes run "01" to "11" in row order.
                newRow2_new["StatsFieldCName"] = "  其中：市外完成营业收入（国内）";               
                newRow2_new["FieldGovFlag"] = "02";
                newRow2_new["MeasureUnitName"] = "万元";
                newRow2_new["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ReportInternalTakingAllYear"].ToString();
                newRow2_new["SumDataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["InternalTakingAllYear"].ToString();
                dsRead.Tables["YueBao"].Rows.Add(newRow2_new);



                DataRow newRow2_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow2_blank);


                DataRow newRow3_New = dsRead.Tables["YueBao"].NewRow();
                newRow3_New["StatsFieldCName"] = "        港、澳、台及国外完成营业收入";
                newRow3_New["FieldGovFlag"] = "03";
                newRow3_New["MeasureUnitName"] = "万元";
                newRow3_New["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ReportExternalTakingAllYear"].ToString();
                newRow3_New["SumDataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ExternalTakingAllYear"].ToString();
                dsRead.Tables["YueBao"].Rows.Add(newRow3_New);


                DataRow newRow3_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow3_blank);


                // The second group repeats the pattern of the first: a total (04), then sub-items
                // whose labels are indented by their leading spaces.
                DataRow newRow4_New = dsRead.Tables["YueBao"].NewRow();
                newRow4_New["StatsFieldCName"] = "二、工程完成合同额合计";
                newRow4_New["FieldGovFlag"] = "04";
                newRow4_New["MeasureUnitName"] = "万元";
                newRow4_New["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ReportProjectAmount"].ToString();
                newRow4_New["SumDataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ProjectAmount"].ToString();
                dsRead.Tables["YueBao"].Rows.Add(newRow4_New);

                DataRow newRow4_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow4_blank);

                DataRow newRow5_Net = dsRead.Tables["YueBao"].NewRow();
                newRow5_Net["StatsFieldCName"] = "  其中：市外工程完成合同额";
                newRow5_Net["FieldGovFlag"] = "05";
                newRow5_Net["MeasureUnitName"] = "万元";
                newRow5_Net["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ReportInternalProjectAmount"].ToString();
                newRow5_Net["SumDataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["InternalProjectAmount"].ToString();
                dsRead.Tables["YueBao"].Rows.Add(newRow5_Net);



                DataRow newRow5_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow5_blank);





                DataRow newRow6_New = dsRead.Tables["YueBao"].NewRow();
                newRow6_New["StatsFieldCName"] = "        港、澳、台及国外完成合同额";
                newRow6_New["FieldGovFlag"] = "06";
                newRow6_New["MeasureUnitName"] = "万元";
                newRow6_New["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ReportExternalProjectAmount"].ToString();
                newRow6_New["SumDataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ExternalProjectAmount"].ToString();
                dsRead.Tables["YueBao"].Rows.Add(newRow6_New);


                DataRow newRow6_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow6_blank);



                // Codes 07 and 08 read the EconBargainAmount and DesingBargainAmount column pairs,
                // with their Report-prefixed counterparts going to DataCount.
                DataRow newRow7_New = dsRead.Tables["YueBao"].NewRow();
                newRow7_New["StatsFieldCName"] = "    工程勘察完成合同额";
                newRow7_New["FieldGovFlag"] = "07";
                newRow7_New["MeasureUnitName"] = "万元";
                newRow7_New["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ReportEconBargainAmount"].ToString();
                newRow7_New["SumDataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["EconBargainAmount"].ToString();
                dsRead.Tables["YueBao"].Rows.Add(newRow7_New);


                DataRow newRow7_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow7_blank);



                DataRow newRow8_New = dsRead.Tables["YueBao"].NewRow();
                newRow8_New["StatsFieldCName"] = "    工程设计完成合同额";
                newRow8_New["FieldGovFlag"] = "08";
                newRow8_New["MeasureUnitName"] = "万元";
                newRow8_New["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["ReportDesingBargainAmount"].ToString();
                newRow8_New["SumDataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["DesingBargainAmount"].ToString();
                dsRead.Tables["YueBao"].Rows.Add(newRow8_New);


                DataRow newRow8_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow8_blank);


                // The three head-count rows (09 to 11) fill only DataCount and put "-" in
                // SumDataCount.
                DataRow newRow43_New = dsRead.Tables["YueBao"].NewRow();
                newRow43_New["StatsFieldCName"] = "三、月末从业人员合计";
                newRow43_New["FieldGovFlag"] = "09";
                newRow43_New["MeasureUnitName"] = "人";
                newRow43_New["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["TotalPeopleCount"].ToString();
                newRow43_New["SumDataCount"] = "-";
                dsRead.Tables["YueBao"].Rows.Add(newRow43_New);

                DataRow newRow43_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow43_blank);






                DataRow newRow44_New = dsRead.Tables["YueBao"].NewRow();
                newRow44_New["StatsFieldCName"] = "    其中：月末专业技术人员";
                newRow44_New["FieldGovFlag"] = "10";
                newRow44_New["MeasureUnitName"] = "人";
                newRow44_New["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["TechPeopleCount"].ToString();
                newRow44_New["SumDataCount"] = "-";
                dsRead.Tables["YueBao"].Rows.Add(newRow44_New);
                DataRow newRow44_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow44_blank);





                DataRow newRow45_New = dsRead.Tables["YueBao"].NewRow();
                newRow45_New["StatsFieldCName"] = "          月末高级职称人员";
                newRow45_New["FieldGovFlag"] = "11";
                newRow45_New["MeasureUnitName"] = "人";
                newRow45_New["DataCount"] = dsRead.Tables["tbSRChongQingMonth"].Rows[0]["HighPlace"].ToString();
                newRow45_New["SumDataCount"] = "-";
                dsRead.Tables["YueBao"].Rows.Add(newRow45_New);

                DataRow newRow45_blank = dsRead.Tables["YueBao"].NewRow();
                dsRead.Tables["YueBao"].Rows.Add(newRow45_blank);

                // The finally block still runs after this return, closing the adapter and the
                // connection.
                return dsRead;


            }
            catch (Exception er)
            {
                strErrMsg = er.Message;
                return null;
            }
            finally
            {
                // Clean-up goes through m_UserInfo so the adapter and connection are closed on the
                // success path and the error path alike.
                if (dsRead != null) dsRead.Dispose();
                if (cmdRead != null) cmdRead.Dispose();
                cmdRead = null;
                dsRead = null;
                m_UserInfo.CloseDbDataAdapter(daRead);
                m_UserInfo.CloseConnection();
                daRead = null;
            }
        }

        /// <summary>
        /// 判断是否可以生成报表
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool IsGenReport(out string strErrMsg)
        {
            // Returns true only when the first company row has a non-null AdminSubjectionNum that
            // agrees with m_UserInfo.ProvinceNum under the rule below; otherwise strErrMsg holds
            // the reason. Here InitConnection is inside try, so the finally block closes the
            // connection even when connecting fails.
            strErrMsg = "";
            BelralinCommand cmdRead = null;
            object objResult = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;
                cmdRead = m_UserInfo.CreateCommand();
                string strSql = "select B.TradeTypeNum from tbCorpCertInfo A inner join tbCertListInfo B on A.CertNum=B.CertNum where B.IsPriTrade=1";
                cmdRead.CommandText = strSql;
                objResult = cmdRead.ExecuteScalar();

                // ExecuteScalar returns the first column of the first row, so only one company row
                // is checked. No row or a null value gives the "cannot be empty" message.
                strSql = "select AdminSubjectionNum from tbCorpBasicInfo";
                cmdRead.CommandText = strSql;
                objResult = cmdRead.ExecuteScalar();
                if (objResult != null && objResult != System.DBNull.Value)
                {
                    // The match is required only when both numbers are 31 or below; for example a
                    // subjection of 50 skips the check. The comparison on the next line is
                    // textual, so "05" and "5" count as different. Non-numeric text makes
                    // int.Parse throw, which the catch reports.
                    if (int.Parse(objResult.ToString()) <= 31 && int.Parse(m_UserInfo.ProvinceNum) <= 31)
                    {
                        if (objResult.ToString() != m_UserInfo.ProvinceNum)
                        {
                            strErrMsg = "企业隶属关系与所在省市不一致，请到企业基本信息中修改！";
                            return false;
                        }
                    }
                }
                else
                {
                    strErrMsg = "企业隶属关系不能为空，请到企业基本信息中修改！";
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                // Runs on every path through try, including the early returns.
                if (cmdRead != null) cmdRead.Dispose();
                m_UserInfo.CloseConnection();
                cmdRead = null;
            }
        }

        #region 资质正本变更数据上传相关


        /// <summary>
        /// 读取资质正本变更输出数据
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ExportFMAptitudeCertAlterDataSet(out string strErrMsg)
        {
            // Loads the first company row and every certificate code, then replaces them with two
            // three-column tables (item label, value before, value after), where the after column
            // is left empty for the user to fill.
            strErrMsg = "";
            DataSet dsRead = null;
            BelralinCommand cmdRead = null;
            BelralinDataAdapter daRead = null;
            string strSql = @"select CorpCode,CorpName,Postalcode,Address,year(CorpBirthYear) as CorpBirthYear,TBECONTYPEDIC.EconTypeName,RegPrin,TBPRINCIPALUNITDIC.PrincipalUnitName, LegalMan,LegalManDuty,COPRCMAN,CORPDMANDUTY,LICENSENUM,TECHMAN,TECHMANDUTY from tbCorpBasicInfo cbi left join TBPRINCIPALUNITDIC TBPRINCIPALUNITDIC on TBPRINCIPALUNITDIC.PrincipalUnitNum = cbi.PrincipalUnitNum left join TBECONTYPEDIC TBECONTYPEDIC on TBECONTYPEDIC.EconTypeNum = cbi.EconTypeNum";
            string strSql2 = @"select certCode from tbCorpCertInfo";


            // SQLite gets strftime because it lacks year(); year() returns a number and strftime
            // returns text, and both become strings later through ToString.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = @"select CorpCode,CorpName,Postalcode,Address,strftime('%Y',CorpBirthYear) as CorpBirthYear,TBECONTYPEDIC.EconTypeName,RegPrin,TBPRINCIPALUNITDIC.PrincipalUnitName, LegalMan,LegalManDuty,COPRCMAN,CORPDMANDUTY,LICENSENUM,TECHMAN,TECHMANDUTY from tbCorpBasicInfo cbi left join TBPRINCIPALUNITDIC TBPRINCIPALUNITDIC on TBPRINCIPALUNITDIC.PrincipalUnitNum = cbi.PrincipalUnitNum left join TBECONTYPEDIC TBECONTYPEDIC on TBECONTYPEDIC.EconTypeNum = cbi.EconTypeNum";
            }
            else if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access requires each extra join to be wrapped in parentheses and is given the
                // bare table name instead of the cbi alias.
                strSql = @"select CorpCode,CorpName,Postalcode,Address,year(CorpBirthYear) as CorpBirthYear,TBECONTYPEDIC.EconTypeName,RegPrin,TBPRINCIPALUNITDIC.PrincipalUnitName, LegalMan,LegalManDuty,COPRCMAN,CORPDMANDUTY,LICENSENUM,TECHMAN,TECHMANDUTY from ((tbCorpBasicInfo  left join TBPRINCIPALUNITDIC TBPRINCIPALUNITDIC on TBPRINCIPALUNITDIC.PrincipalUnitNum = tbCorpBasicInfo.PrincipalUnitNum) left join TBECONTYPEDIC TBECONTYPEDIC on TBECONTYPEDIC.EconTypeNum = tbCorpBasicInfo.EconTypeNum)";

            }
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                cmdRead = m_UserInfo.CreateCommand();
                //企业基本信息查询赋值
                cmdRead.CommandText = strSql;
                daRead = m_UserInfo.CreateDataAdapter(cmdRead);
                dsRead = new DataSet();
                // The tbcbi and tbCorpCertInfo names given here are temporary; both tables are
                // removed and replaced below.
                m_UserInfo.DataAdapterFill(daRead, dsRead, "tbcbi");

                //企业证书信息查询赋值
                daRead.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(daRead, dsRead, "tbCorpCertInfo");

                //匹配资质正本变更台帐 格式
                //输出样式 申请变更内容 变更前 变更后
                DataTable tempDT = new DataTable();
                tempDT.Columns.Add("AlterContext", typeof(System.String));
                tempDT.Columns.Add("AlterAgo", typeof(System.String));
                tempDT.Columns.Add("Alter", typeof(System.String));
                // Select() with no filter returns all rows as an array, and only the first is
                // used. With no company row, tbcbi ends up with columns but no rows.
                DataRow[] TempDR = dsRead.Tables["tbcbi"].Select();
                if (TempDR.Length > 0 && TempDR != null)
                {
                    DataRow dataRow = TempDR[0];
                    // The fifteen rows are added in a fixed order, and SaveFMAptitudeCertAlter
                    // numbers each item by its position: organization code is item 1, company name
                    // item 2, up to the technical lead's title as item 15.
                    tempDT.Rows.Add(new object[] { "组织机构代码", dataRow["CorpCode"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "企业名称", dataRow["CorpName"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "邮政编码", dataRow["Postalcode"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "通迅地址", dataRow["Address"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "企业成立时间", dataRow["CorpBirthYear"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "企业性质", dataRow["EconTypeName"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "注册资本(万元)", dataRow["RegPrin"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "币种", dataRow["PrincipalUnitName"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "法定代表人", dataRow["LegalMan"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "法定代表人职务", dataRow["LegalManDuty"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "企业负责人", dataRow["COPRCMAN"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "企业负责人职务", dataRow["CORPDMANDUTY"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "营业执照注册号", dataRow["LICENSENUM"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "技术负责人", dataRow["TECHMAN"].ToString(), "" });
                    tempDT.Rows.Add(new object[] { "技术负责人职称或执行资格", dataRow["TECHMANDUTY"].ToString(), "" });
                }

                DataTable tempDT2 = new DataTable();
                tempDT2.Columns.Add("AlterContext", typeof(System.String));
                tempDT2.Columns.Add("AlterAgo", typeof(System.String));
                tempDT2.Columns.Add("Alter", typeof(System.String));
                // Each certificate becomes one row with the same label and its code as the before
                // value.
                foreach (var item in dsRead.Tables["tbCorpCertInfo"].Rows)
                {
                    DataRow dataRow = (DataRow)item;
                    tempDT2.Rows.Add(new object[] { "证书编号", dataRow["certCode"].ToString(), "" }); ;
                }
                //重建临时表结果集
                dsRead.Tables.Remove("tbcbi");
                dsRead.Tables.Remove("tbCorpCertInfo");
                dsRead.Tables.Add(tempDT);
                dsRead.Tables.Add(tempDT2);
                dsRead.Tables[0].TableName = "tbcbi";
                dsRead.Tables[1].TableName = "tbCorpCertInfo";

                return dsRead;
            }
            catch (Exception er)
            {
                strErrMsg = er.Message;
                return null;
            }
            finally
            {
                if (dsRead != null) dsRead.Dispose();
                if (cmdRead != null) cmdRead.Dispose();
                cmdRead = null;
                dsRead = null;
                m_UserInfo.CloseDbDataAdapter(daRead);
                m_UserInfo.CloseConnection();
                daRead = null;
            }
        }


        /// <summary>
        /// 资质正副本变更保存上传文件数据
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="linkMan"></param>
        /// <param name="linkPhone"></param>
        /// <param name="linkDate"></param>
        /// <param name="Memo"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveFMAptitudeCertAlter(DataSet ds, string linkMan, string linkPhone, DateTime linkDate, string Memo, out string strErrMsg)
        {
            // Writes one tbUpfile row, one memo row and one TBAPTITUDECERTALTER row per input row,
            // all in one transaction, so any failure rolls back every insert. ds must hold tables
            // tbcbi and tbCorpCertInfo with AlterAgo and Alter columns, in the shape
            // ExportFMAptitudeCertAlterDataSet returns.
            strErrMsg = "";
            BelralinTransaction myTransLocal = null;
            BelralinCommand cmdMNT = null;
            // Only {0}, {1} and {5} are filled by string.Format; the other arguments passed to it
            // go unused because Memo, LinkMan and LinkPhone are bound as parameters. {5} inserts
            // linkDate as quoted text in the current culture's format.
            string strSqlAC = @"insert into tbAptitudecerTmemo(MemoNum,UpfileNum,Memo, LinkMan,LinkPhone,LinkDate) values({0},{1},@Memo,@LinkMan,@LinkPhone,'{5}')";
            string strSqlTemp = @"insert into TBAPTITUDECERTALTER(AlterNum,UpFileNum,AlterItemNum,AlterPrevious,AlterAfter) values (@AlterNUm,@UpFileNum,@AlterItemNum,@AlterPrevious,@AlterAfter)";


            // {4} receives the user ID; the same ID is also passed a second time to string.Format,
            // where no placeholder uses it.
            string tempsql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},'{2}','{3}',{4});";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                cmdMNT = m_UserInfo.CreateCommand();
                // The command is tied to the transaction before its first query, so the key
                // lookups below see the rows this method has already inserted.
                myTransLocal = m_UserInfo.BeginTransaction();
                cmdMNT.Transaction = myTransLocal;


                // Each new key is the current highest plus one, and 1 when the table is empty,
                // because ExecuteScalar returns null when there are no rows. "top 1" is not SQLite
                // syntax, so SQLite gets the "limit 1" form.
                cmdMNT.CommandText = "select top 1  upfileNum  from tbupfile order by upfileNum desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmdMNT.CommandText = "select upfileNum  from tbupfile order by upfileNum desc limit 1";
                object obj = cmdMNT.ExecuteScalar();
                int pid = 1;
                if (obj != null)
                    pid = int.Parse(obj.ToString()) + 1;
                // Upload file type 8; the file name is the label plus the first ten characters of
                // linkDate.ToString(), which depend on the current culture's date format.
                tempsql = string.Format(tempsql, pid, 8, "资质正书变更数据" + linkDate.ToString().Substring(0, 10), linkDate, m_UserInfo.UserID, m_UserInfo.UserID);
                cmdMNT.CommandText = tempsql;
                cmdMNT.ExecuteNonQuery();



                cmdMNT.CommandText = "select top 1  MemoNum  from tbAptitudecerTmemo order by MemoNum desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmdMNT.CommandText = "select MemoNum  from tbAptitudecerTmemo order by MemoNum desc limit 1";
                obj = cmdMNT.ExecuteScalar();
                int id = 1;
                if (obj != null)
                    id = int.Parse(obj.ToString()) + 1;

                strSqlAC = string.Format(strSqlAC, id, pid, Memo, linkMan, linkPhone, linkDate);
                cmdMNT.CommandText = strSqlAC;
                cmdMNT.Parameters.Clear();
                cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@Memo", Memo ?? ""));
                cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", linkMan ?? ""));
                cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", linkPhone ?? ""));
                cmdMNT.ExecuteNonQuery();
                cmdMNT.Parameters.Clear();


                // Unlike the keys above, aid starts at the current highest value without adding
                // one, because each loop below increments it before inserting. With a highest
                // AlterNum of 40 the first new row gets 41; with an empty table aid starts at 1,
                // so the first row gets 2.
                cmdMNT.CommandText = "select top 1  AlterNUm  from TBAPTITUDECERTALTER order by AlterNUm desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmdMNT.CommandText = "select AlterNUm  from TBAPTITUDECERTALTER order by AlterNUm desc limit 1";
                obj = cmdMNT.ExecuteScalar();
                int aid = 1;
                if (obj != null)
                    aid = int.Parse(obj.ToString());
                // colCount gives each tbcbi row its position as AlterItemNum (1 to 15 for a full
                // export), and every certificate row then shares colCount + 1, which is 16 after
                // fifteen company rows or 1 if tbcbi is empty.
                int colCount = 0;
                //字段基本信息保存
                foreach (var item in ds.Tables["tbcbi"].Rows)
                {
                    DataRow dataRow = (DataRow)item;
                    aid++;
                    colCount++;
                    // Parameters are cleared on each pass so the same five names are not added
                    // twice to the reused command.
                    cmdMNT.Parameters.Clear();
                    cmdMNT.CommandText = strSqlTemp;
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@AlterNUm", aid));
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", pid));
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@AlterItemNum", colCount));
                    // AlterPrevious receives the value before the change from AlterAgo.
                    // AlterAfter receives the value the user entered.
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@AlterPrevious", dataRow["AlterAgo"].ToString()));
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@AlterAfter", dataRow["Alter"].ToString()));
                    cmdMNT.ExecuteNonQuery();
                }
                //证书基本信息
                foreach (var item in ds.Tables["tbCorpCertInfo"].Rows)
                {
                    DataRow dataRow = (DataRow)item;
                    aid++;
                    cmdMNT.Parameters.Clear();
                    cmdMNT.CommandText = strSqlTemp;
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@AlterNUm", aid));
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", pid));
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@AlterItemNum", colCount + 1));
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@AlterPrevious", dataRow["AlterAgo"].ToString()));
                    cmdMNT.Parameters.Add(m_UserInfo.CreateParamter("@AlterAfter", dataRow["Alter"].ToString()));
                    cmdMNT.ExecuteNonQuery();
                }

                // Nothing is saved until this commit.
                myTransLocal.Commit();
                return true;
            }
            catch (Exception er)
            {
                // Rollback runs before strErrMsg is set, so a failed save leaves no partial
                // tbUpfile, memo or change rows behind.
                if (myTransLocal != null)
                    myTransLocal.Rollback();
                strErrMsg = er.Message;
                return false;
            }
            finally
            {
                if (myTransLocal != null) myTransLocal.Dispose();
                if (cmdMNT != null) cmdMNT.Dispose();
                cmdMNT = null;
                myTransLocal = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// 资质副本换贴读取页面换贴证书表模式
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadFMAptitudeCertSubJoin(out string strErrMsg)
        {
            // Returns every certificate code with three extra columns, a reason text and two Int32
            // values, which start out null for each row and are left for the caller to fill.
            strErrMsg = "";
            DataTable SubJoinTable = null;
            BelralinCommand cmdRead = null;
            BelralinDataAdapter daRead = null;
            //载入副本换贴证书
            string strSql2 = @"select certCode from tbCorpCertInfo";


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                cmdRead = m_UserInfo.CreateCommand();
                cmdRead.CommandText = strSql2;
                daRead = m_UserInfo.CreateDataAdapter(cmdRead);
                SubJoinTable = new DataTable();
                // This fill gives no table name because the adapter fills the given DataTable
                // directly.
                m_UserInfo.DataAdapterFill(daRead, SubJoinTable);
                SubJoinTable.Columns.Add("SubJoinreason", typeof(System.String));
                SubJoinTable.Columns.Add("SubJoinOriginalCertNum", typeof(System.Int32));
                SubJoinTable.Columns.Add("SubJoinCopyCertNum", typeof(System.Int32));

                return SubJoinTable;
            }
            catch (Exception er)
            {
                strErrMsg = er.Message;
                return null;
            }
            finally
            {
                // The connection and adapter are closed here on the success path as well as after
                // an error.
                if (SubJoinTable != null) SubJoinTable.Dispose();
                if (cmdRead != null) cmdRead.Dispose();
                cmdRead = null;
                SubJoinTable = null;
                m_UserInfo.CloseDbDataAdapter(daRead);
                m_UserInfo.CloseConnection();
                daRead = null;
            }
        }

        #endregion


    }
}
