/*
 * Gathers enterprise report data from the database and writes alteration records back to it. One
 * method assembles a monthly report DataSet for printing, and another checks the certificate trade
 * type and administrative subjection before a report is generated. Another pair works together:
 * ExportFMAptitudeCertAlterDataSet builds a form of current values, and SaveFMAptitudeCertAlter
 * stores the edited form. For that to work, the form must keep its table names tbcbi and
 * tbCorpCertInfo and its AlterAgo and Alter columns. Each method opens its own connection through
 * m_UserInfo and closes it in a finally block, and reports failure by setting strErrMsg and
 * returning null or false. SQL text changes by DatabaseType for SQLite and Access.
 */
using System;
using System.Collections.Generic;
using Common;
using System.Data;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// UploadInfoClass - 对文件上报信息的处理
    /// </summary>
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// Builds a four-table DataSet for one upload number: the report's basic info with
        /// dictionary names joined in, the matching tbSRChongQingMonth rows, a YueBao table laid
        /// out as printable rows, and the tbUpFile record stored under the name tbStatReport. It
        /// returns null with strErrMsg set if the connection cannot be opened or any later step
        /// throws.
        /// </summary>
        public DataSet ReadStateDataDataSetYueBao_Print(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet pReadDS = null;
            BelralinCommand pCommand = null;
            BelralinDataAdapter pDataAdapter = null;
            // The left joins keep the basic-info row even when a dictionary code has no match; the
            // looked-up name then comes back as DBNull. The empty-string columns Report_Date and
            // RR_Date are selected only so the loop below has columns to write the formatted dates
            // into.
            string strSql = "select tbSRBasicInfo.*,'' as Report_Date,'' as RR_Date, TBADMINSUBJECTIONDIC.AdminSubjectionName,TBECONTYPEDIC.EconTypeName,TBPRINCIPALUNITDIC.PrincipalUnitName,tbCertTypeDic.CertTypeName,tbCertTitleLevelDic.TitleLevelName,tbTradeTypeDic.TradeTypeName from tbSRBasicInfo tbSRBasicInfo left join TBADMINSUBJECTIONDIC   on TBADMINSUBJECTIONDIC.AdminSubjectionNum = tbSRBasicInfo.AdminSubjectionNum left join TBPRINCIPALUNITDIC     on TBPRINCIPALUNITDIC.PrincipalUnitNum     = tbSRBasicInfo.PrincipalUnitNum left join TBECONTYPEDIC          on TBECONTYPEDIC.EconTypeNum               = tbSRBasicInfo.EconTypeNum left join tbCertTypeDic       on tbCertTypeDic.CertTypeNum            = tbSRBasicInfo.CertTypeNum left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbSRBasicInfo.TitleLevel left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbSRBasicInfo.TradeTypeNum where tbSRBasicInfo.ReportNum=@UpFileNum";
            string strSql2 = "select * from tbSRChongQingMonth    where ReportNum=@UpFileNum";
            // The 1<>1 condition returns no rows, so this query yields only an empty table
            // carrying the five column names the print layout uses; its rows are added by hand
            // further down.
            string strSql3 = "select CorpName as  StatsFieldCName, CorpName as FieldGovFlag, CorpName as MeasureUnitName, CorpName as DataCount, CorpName as SumDataCount from tbSRBasicInfo as  YueBao  where 1<>1 order by FieldGovFlag asc  ";
            // Adds the creation year and month as extra columns. Under SQLite strftime returns
            // text, so a March record yields "03" there, while DATEPART on the other engines
            // yields the number 3.
            string strSql4 = "select *,year(CreateDate) as   statdate_des,DATEPART(month,CreateDate) as YueDu,CreateDate   from tbUpFile   where  UpFileNum=@UpFileNum";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strSql4 = "select *,strftime('%Y',CreateDate) as   statdate_des,strftime('%m',CreateDate) as YueDu,CreateDate   from tbUpFile   where  UpFileNum=@UpFileNum";


            if (!m_UserInfo.InitConnection(out strErrMsg))//打开连接
                return null;
            try
            {
                pCommand = m_UserInfo.CreateCommand();
                // The parameter is added once and stays on this command. The adapter's
                // SelectCommand is reused for every later fill, so strSql2 and strSql4 pick up
                // @UpFileNum without adding it again, and strSql3 simply does not reference it.
                pCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                pCommand.CommandText = strSql;
                pDataAdapter = m_UserInfo.CreateDataAdapter(pCommand);
                pReadDS = new DataSet();
                m_UserInfo.DataAdapterFill(pDataAdapter, pReadDS, "tbSRBasicInfo");
                // Each row that has a ReportDate gets two text forms of it: dash-separated
                // year-month-day in Report_Date, and the same date with Chinese year, month and
                // day markers in RR_Date. Rows whose ReportDate is null keep the empty strings
                // from the query.
                foreach (DataRow dr in pReadDS.Tables["tbSRBasicInfo"].Rows)
                {
                    if (!(dr["ReportDate"] is DBNull))
                    {
                        dr["Report_Date"] = ((DateTime)dr["ReportDate"]).ToString("yyyy-MM-dd");
                        dr["RR_Date"] = ((DateTime)dr["ReportDate"]).ToString("yyyy年MM月dd日");
                    }
                }
                // Changing CommandText on the adapter's SelectCommand runs each further query on
                // the same open connection with the same parameter. Each result lands in its own
                // named table of the same DataSet.
                pDataAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(pDataAdapter, pReadDS, "tbSRChongQingMonth");
                pDataAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(pDataAdapter, pReadDS, "YueBao");
                pDataAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(pDataAdapter, pReadDS, "tbStatReport");

                // RegPrinName is added after the fill, so it starts as DBNull on every row. It is
                // set only on the first row, and only when both the registered capital and the
                // currency name are present; a RegPrin of 500 gives "500万" followed by the
                // currency name.
                pReadDS.Tables["tbSRBasicInfo"].Columns.Add("RegPrinName", typeof(System.String));
                if (pReadDS.Tables["tbSRBasicInfo"].Rows.Count > 0)
                {
                    if (pReadDS.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"] != DBNull.Value && pReadDS.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"] != DBNull.Value)
                    {
                        pReadDS.Tables["tbSRBasicInfo"].Rows[0]["RegPrinName"] = pReadDS.Tables["tbSRBasicInfo"].Rows[0]["RegPrin"].ToString() + "万" + pReadDS.Tables["tbSRBasicInfo"].Rows[0]["PrincipalUnitName"].ToString();
                    }
                }

                // The YueBao table is filled with alternating rows: an empty row, then an item
                // row, for eleven items coded 01 through 11, followed by one closing empty row, 23
                // rows in all. Every value comes from row 0 of tbSRChongQingMonth. If that table
                // has no rows, the index throws and the method returns null with the exception
                // message.
                DataRow drdr1 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr1);
                DataRow drdrr1 = pReadDS.Tables["YueBao"].NewRow();
                drdrr1["StatsFieldCName"] = "一、营业收入合计"; drdrr1["FieldGovFlag"] = "01"; drdrr1["MeasureUnitName"] = "万元";
                // For each money item, DataCount comes from the Report-prefixed column and
                // SumDataCount from the column of the same name without that prefix. Both are
                // converted with ToString, so a DBNull value prints as an empty string.
                drdrr1["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ReportTakingAllYear"].ToString(); drdrr1["SumDataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["TakingAllYear"].ToString();
                pReadDS.Tables["YueBao"].Rows.Add(drdrr1);
                DataRow drdr11 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr11);
                DataRow drdrr11 = pReadDS.Tables["YueBao"].NewRow();
                drdrr11["StatsFieldCName"] = "  其中：市外完成营业收入（国内）"; drdrr11["FieldGovFlag"] = "02"; drdrr11["MeasureUnitName"] = "万元";
                drdrr11["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ReportInternalTakingAllYear"].ToString(); drdrr11["SumDataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["InternalTakingAllYear"].ToString();
                pReadDS.Tables["YueBao"].Rows.Add(drdrr11);
                DataRow drdr2 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr2);
                DataRow drdrr2 = pReadDS.Tables["YueBao"].NewRow();
                drdrr2["StatsFieldCName"] = "        港、澳、台及国外完成营业收入"; drdrr2["FieldGovFlag"] = "03"; drdrr2["MeasureUnitName"] = "万元";
                drdrr2["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ReportExternalTakingAllYear"].ToString(); drdrr2["SumDataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ExternalTakingAllYear"].ToString();
                pReadDS.Tables["YueBao"].Rows.Add(drdrr2);
                DataRow drdr3 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr3);
                DataRow drdrr3 = pReadDS.Tables["YueBao"].NewRow();
                drdrr3["StatsFieldCName"] = "二、工程完成合同额合计"; drdrr3["FieldGovFlag"] = "04"; drdrr3["MeasureUnitName"] = "万元";
                drdrr3["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ReportProjectAmount"].ToString(); drdrr3["SumDataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ProjectAmount"].ToString();
                pReadDS.Tables["YueBao"].Rows.Add(drdrr3);
                DataRow drdr4 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr4);
                DataRow drdrr4 = pReadDS.Tables["YueBao"].NewRow();
                drdrr4["StatsFieldCName"] = "  其中：市外工程完成合同额"; drdrr4["FieldGovFlag"] = "05"; drdrr4["MeasureUnitName"] = "万元";
                drdrr4["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ReportInternalProjectAmount"].ToString(); drdrr4["SumDataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["InternalProjectAmount"].ToString();
                pReadDS.Tables["YueBao"].Rows.Add(drdrr4);
                DataRow drdr5 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr5);
                DataRow drdrr5 = pReadDS.Tables["YueBao"].NewRow();
                drdrr5["StatsFieldCName"] = "        港、澳、台及国外完成合同额"; drdrr5["FieldGovFlag"] = "06"; drdrr5["MeasureUnitName"] = "万元";
                drdrr5["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ReportExternalProjectAmount"].ToString(); drdrr5["SumDataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ExternalProjectAmount"].ToString();
                pReadDS.Tables["YueBao"].Rows.Add(drdrr5);
                DataRow drdr6 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr6);
                DataRow drdrr6 = pReadDS.Tables["YueBao"].NewRow();
                drdrr6["StatsFieldCName"] = "    工程勘察完成合同额"; drdrr6["FieldGovFlag"] = "07"; drdrr6["MeasureUnitName"] = "万元";
                drdrr6["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ReportEconBargainAmount"].ToString(); drdrr6["SumDataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["EconBargainAmount"].ToString();
                pReadDS.Tables["YueBao"].Rows.Add(drdrr6);
                DataRow drdr7 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr7);
                DataRow drdrr7 = pReadDS.Tables["YueBao"].NewRow();
                drdrr7["StatsFieldCName"] = "    工程设计完成合同额"; drdrr7["FieldGovFlag"] = "08"; drdrr7["MeasureUnitName"] = "万元";
                drdrr7["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["ReportDesingBargainAmount"].ToString(); drdrr7["SumDataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["DesingBargainAmount"].ToString();
                pReadDS.Tables["YueBao"].Rows.Add(drdrr7);
                DataRow drdr73 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr73);
                DataRow drdrr73 = pReadDS.Tables["YueBao"].NewRow();
                drdrr73["StatsFieldCName"] = "三、月末从业人员合计"; drdrr73["FieldGovFlag"] = "09"; drdrr73["MeasureUnitName"] = "人";
                // The three staff items, coded 09 to 11, have only one count each; their
                // SumDataCount is set to "-" instead of a second value.
                drdrr73["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["TotalPeopleCount"].ToString(); drdrr73["SumDataCount"] = "-";
                pReadDS.Tables["YueBao"].Rows.Add(drdrr73);
                DataRow drdr59 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr59);
                DataRow drdrr59 = pReadDS.Tables["YueBao"].NewRow();
                drdrr59["StatsFieldCName"] = "    其中：月末专业技术人员"; drdrr59["FieldGovFlag"] = "10"; drdrr59["MeasureUnitName"] = "人";
                drdrr59["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["TechPeopleCount"].ToString(); drdrr59["SumDataCount"] = "-";
                pReadDS.Tables["YueBao"].Rows.Add(drdrr59);
                DataRow drdr60 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr60);
                DataRow drdrr60 = pReadDS.Tables["YueBao"].NewRow();
                drdrr60["StatsFieldCName"] = "          月末高级职称人员"; drdrr60["FieldGovFlag"] = "11"; drdrr60["MeasureUnitName"] = "人";
                drdrr60["DataCount"] = pReadDS.Tables["tbSRChongQingMonth"].Rows[0]["HighPlace"].ToString(); drdrr60["SumDataCount"] = "-";
                pReadDS.Tables["YueBao"].Rows.Add(drdrr60);
                // Closing empty row after the last item, which gives the layout its final row.
                DataRow drdr95 = pReadDS.Tables["YueBao"].NewRow();
                pReadDS.Tables["YueBao"].Rows.Add(drdr95);
                return pReadDS;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // Runs on both the success and the failure path after the return value is chosen.
                // It releases the command and the adapter and closes the connection that
                // InitConnection opened.
                if (pReadDS != null) pReadDS.Dispose();
                if (pCommand != null) pCommand.Dispose();
                pCommand = null;
                pReadDS = null;

                m_UserInfo.CloseDbDataAdapter(pDataAdapter);
                m_UserInfo.CloseConnection();
                pDataAdapter = null;
            }
        }

        /// <summary>
        /// Checks two preconditions before a report can be generated and returns false, with a
        /// message for the user, at the first that fails. First, the primary-trade certificate's
        /// trade type must be present and must not be one of six listed codes. Second, the
        /// enterprise's AdminSubjectionNum must be present, and when both it and the user's
        /// province number are 31 or below, the two must be equal.
        /// </summary>
        public bool IsGenReport(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            object objResult = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;
                cmd = m_UserInfo.CreateCommand();

                // ExecuteScalar returns only the first column of the first row. When several
                // certificates have IsPriTrade=1, only the row the database returns first is
                // checked.
                string strSql = @"select B.TradeTypeNum from tbCorpCertInfo A inner join tbCertListInfo B on A.CertNum=B.CertNum where B.IsPriTrade=1";
                cmd.CommandText = strSql;
                objResult = cmd.ExecuteScalar();
                if (objResult != null && objResult != DBNull.Value)
                {
                    string strIndesign = objResult.ToString();
                    // The six codes map to four messages: 330 and 800 each have their own, while
                    // 334 with 934, and 359 with 949, share one message per pair.
                    if (strIndesign == "330" || strIndesign == "800" || strIndesign == "334" || strIndesign == "934"
                        || strIndesign == "359" || strIndesign == "949")
                    {
                        if (strIndesign == "330")
                            strErrMsg = "证书主行业类别不能为建筑工程设计事务所（综合）！请到“企业信息—资质证书”模块修改主行业！";
                        else if (strIndesign == "800")
                            strErrMsg = "证书主行业类别不能为建筑施工（综合）！请到“企业信息—资质证书”模块修改主行业！";
                        else if(strIndesign == "334" || strIndesign == "934")
                            strErrMsg = "证书主行业类别不能为其他工程设计事务所！请到“企业信息—资质证书”模块修改主行业！";
                        else if (strIndesign == "359" || strIndesign == "949")
                            strErrMsg = "证书主行业类别不能为其他专项设计！请到“企业信息—资质证书”模块修改主行业！";
                        return false;
                    }
                }
                else
                {
                    // A query with no row (null) and a row whose trade type is NULL (DBNull) both
                    // lead here.
                    strErrMsg = "证书主行业不能为空，请到“企业信息—资质证书”模块修改主行业！";
                    return false;
                }

                strSql = @"select AdminSubjectionNum from tbCorpBasicInfo";
                cmd.CommandText = strSql;
                objResult = cmd.ExecuteScalar();
                if (objResult != null && objResult != DBNull.Value)
                {
                    // The province comparison applies only when both values parse to 31 or less;
                    // for example, a subjection of 50 skips it and passes. The equality test
                    // compares strings, so "05" and "5" count as different. If either value is not
                    // an integer, int.Parse throws and the catch returns false with the parse
                    // error message.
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
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }

        #region 统计信息上报

        #region 资质证书填报

        /// <summary> 企业资质证书变更,生成表
        /// </summary>
        public DataSet ExportFMAptitudeCertAlterDataSet(out string strErrMsg)
        {
            strErrMsg = "";
            DataSet pDS = null;

            BelralinCommand cmd = null;
            BelralinDataAdapter pDataAdapter = null;
            // Reads the enterprise's basic information with its economic-type and currency names
            // joined in; CorpBirthYear is reduced to its year so the form shows only the year.
            string strTAdmin = @"select CorpCode,CorpName,Postalcode,Address,year(CorpBirthYear) as CorpBirthYear,TBECONTYPEDIC.EconTypeName,RegPrin,TBPRINCIPALUNITDIC.PrincipalUnitName, LegalMan,LegalManDuty,COPRCMAN,CORPDMANDUTY,LICENSENUM,TECHMAN,TECHMANDUTY from tbCorpBasicInfo cbi left join TBPRINCIPALUNITDIC TBPRINCIPALUNITDIC on TBPRINCIPALUNITDIC.PrincipalUnitNum = cbi.PrincipalUnitNum left join TBECONTYPEDIC TBECONTYPEDIC on TBECONTYPEDIC.EconTypeNum = cbi.EconTypeNum";
            string strTCertInfo = @"select certCode from tbCorpCertInfo";//添加证书表证书信息的变化
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // SQLite has no year() function, so strftime('%Y') extracts the year as text
                // instead.
                strTAdmin =
                    strTAdmin = @"select CorpCode,CorpName,Postalcode,Address,strftime('%Y',CorpBirthYear) as CorpBirthYear,TBECONTYPEDIC.EconTypeName,RegPrin,TBPRINCIPALUNITDIC.PrincipalUnitName, LegalMan,LegalManDuty,COPRCMAN,CORPDMANDUTY,LICENSENUM,TECHMAN,TECHMANDUTY from tbCorpBasicInfo cbi left join TBPRINCIPALUNITDIC TBPRINCIPALUNITDIC on TBPRINCIPALUNITDIC.PrincipalUnitNum = cbi.PrincipalUnitNum left join TBECONTYPEDIC TBECONTYPEDIC on TBECONTYPEDIC.EconTypeNum = cbi.EconTypeNum";
            }
            else if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access needs each additional join wrapped in parentheses, so this variant nests
                // the two left joins and uses the unaliased table name.
                strTAdmin = @"select CorpCode,CorpName,Postalcode,Address,year(CorpBirthYear) as CorpBirthYear,TBECONTYPEDIC.EconTypeName,RegPrin,TBPRINCIPALUNITDIC.PrincipalUnitName, LegalMan,LegalManDuty,COPRCMAN,CORPDMANDUTY,LICENSENUM,TECHMAN,TECHMANDUTY from ((tbCorpBasicInfo  left join TBPRINCIPALUNITDIC TBPRINCIPALUNITDIC on TBPRINCIPALUNITDIC.PrincipalUnitNum = tbCorpBasicInfo.PrincipalUnitNum) left join TBECONTYPEDIC TBECONTYPEDIC on TBECONTYPEDIC.EconTypeNum = tbCorpBasicInfo.EconTypeNum)";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))//打开连接
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strTAdmin;

                pDataAdapter = m_UserInfo.CreateDataAdapter(cmd);

                pDS = new System.Data.DataSet();
                m_UserInfo.DataAdapterFill(pDataAdapter, pDS, "tbcbi");

                pDataAdapter.SelectCommand.CommandText = strTCertInfo;//添加证书表证书信息的变化
                m_UserInfo.DataAdapterFill(pDataAdapter, pDS, "tbCorpCertInfo");//添加证书表证书信息的变化

                #region 将dataTable企业基本信息中的值转换一下表达形式
                // Turns the basic-info record into a vertical form with one row per field.
                // AlterContext holds the caption, AlterAgo the current value, and Alter an empty
                // new value. Only the first tbCorpBasicInfo row is used; if there is none, this
                // table keeps its three columns and no rows.
                DataTable dtbcbi = new DataTable();
                dtbcbi.Columns.Add("AlterContext", typeof(System.String));
                dtbcbi.Columns.Add("AlterAgo", typeof(System.String));
                dtbcbi.Columns.Add("Alter", typeof(System.String));

                System.Data.DataRow[] rows = pDS.Tables["tbcbi"].Select();

                if (rows.Length > 0 && rows != null)
                {
                    DataRow row = rows[0];
                    // Each row is label, current value, and an empty new value for the user to
                    // fill in. SaveFMAptitudeCertAlter reads these columns by the names
                    // AlterAgo and Alter.
                    dtbcbi.Rows.Add(new object[] { "组织机构代码", row["CorpCode"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "企业名称", row["CorpName"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "邮政编码", row["Postalcode"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "通迅地址", row["Address"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "企业成立时间", row["CorpBirthYear"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "企业性质", row["EconTypeName"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "注册资本(万元)", row["RegPrin"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "币种", row["PrincipalUnitName"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "法定代表人", row["LegalMan"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "法定代表人职务", row["LegalManDuty"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "企业负责人", row["COPRCMAN"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "企业负责人职务", row["CORPDMANDUTY"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "营业执照注册号", row["LICENSENUM"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "技术负责人", row["TECHMAN"].ToString(), "" });
                    dtbcbi.Rows.Add(new object[] { "技术负责人职称或执行资格", row["TECHMANDUTY"].ToString(), "" });
                }
                #endregion

                #region 添加证书表证书信息的变化
                // Each certificate code becomes one row of the same three-column shape under the
                // certificate-number caption, so SaveFMAptitudeCertAlter can read both tables the
                // same way.
                DataTable dtCorpCertInfo = new DataTable();
                dtCorpCertInfo.Columns.Add("AlterContext", typeof(System.String));
                dtCorpCertInfo.Columns.Add("AlterAgo", typeof(System.String));
                dtCorpCertInfo.Columns.Add("Alter", typeof(System.String));

                foreach (System.Data.DataRow row in pDS.Tables["tbCorpCertInfo"].Rows)
                {
                    dtCorpCertInfo.Rows.Add(new object[] { "证书编号", row["certCode"].ToString(), "" });
                }
                #endregion

                // The raw query tables are removed before the new ones are added. Afterwards the
                // collection holds only the two new tables, in the order added: index 0 is the
                // basic-info form and index 1 is the certificate form. The DataSet gives unnamed
                // tables default names when they are added, so the renaming restores the names
                // tbcbi and tbCorpCertInfo that SaveFMAptitudeCertAlter looks up.
                pDS.Tables.Remove("tbcbi"); pDS.Tables.Remove("tbCorpCertInfo");//添加证书表证书信息的变化

                pDS.Tables.Add(dtbcbi); pDS.Tables.Add(dtCorpCertInfo);

                pDS.Tables[0].TableName = "tbcbi"; pDS.Tables[1].TableName = "tbCorpCertInfo";
                return pDS;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (pDS != null) pDS.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                pDS = null;

                m_UserInfo.CloseDbDataAdapter(pDataAdapter);
                m_UserInfo.CloseConnection();
                pDataAdapter = null;
            }
        }

        /// <summary> 企业资质证书变更
        /// 企业资质证书变更 对应 ===》  TBAPTITUDECERTALTER
        /// </summary>
        public bool SaveFMAptitudeCertAlter(DataSet ds, string linkMan, string linkPhone, DateTime linkDate,string Memo, out string strErrMsg)
        {
            // Saves one alteration submission in a single transaction. It adds a new tbUpfile row,
            // a memo row linked to it, and one TBAPTITUDECERTALTER row per form row in ds. ds must
            // contain tables tbcbi and tbCorpCertInfo with AlterAgo and Alter columns, as
            // ExportFMAptitudeCertAlterDataSet produces. If a table or column is missing, the code
            // throws, the transaction is rolled back and the method returns false.
            strErrMsg = "";
            BelralinTransaction pTransaction = null;
            BelralinCommand cmd = null;
            //- 添加 备忘录信息
            string strSqlmemo = "insert into tbAptitudecerTmemo(MemoNum,UpfileNum,Memo, LinkMan,LinkPhone,LinkDate) values({0},{1},@Memo,@LinkMan,@LinkPhone,'{2}')";
            //- 添加 变更记录信息
            string strSqlAlterMemo = "insert into TBAPTITUDECERTALTER(AlterNum,UpFileNum,AlterItemNum,AlterPrevious,AlterAfter) values (@AlterNUm,@UpFileNum,@AlterItemNum,@AlterPrevious,@AlterAfter)";

            // Composite format string whose numbered placeholders are filled by string.Format
            // further down.
            string strSqlUpfile = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},'{2}','{3}',{4});";

            if (!m_UserInfo.InitConnection(out strErrMsg))//打开连接
                return false;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                // Every statement runs on cmd inside this one transaction. Each max-number read
                // therefore sees the inserts already made, and a failure at any step rolls back
                // all three tables together.
                pTransaction = m_UserInfo.BeginTransaction(); //事务
                cmd.Transaction = pTransaction;//事务

                #region 添加 upfileNum  tbUpfile
                //- 获取 最大的 upfileNum

                cmd.CommandText = "select top 1  upfileNum  from tbupfile order by upfileNum desc ";
                // SQLite has no TOP, so LIMIT 1 returns the same single highest value.
                // ExecuteScalar returns null on an empty table, which makes numbering start at 1;
                // otherwise the new number is the highest plus one, e.g. 12 becomes 13.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = "select upfileNum  from tbupfile order by upfileNum desc limit 1";

                object retupfileMax = cmd.ExecuteScalar();
                int iFormat = 1;
                if (retupfileMax != null)
                    iFormat = int.Parse(retupfileMax.ToString()) + 1;

                // The upload row is stored with type 8 and the user's UserID. Its name is a fixed
                // caption plus the first ten characters of linkDate's default string form, so the
                // exact text depends on the current culture's date format. The CreateDate column
                // receives that same default text.
                strSqlUpfile = string.Format(strSqlUpfile, iFormat, 8, "资质正书变更数据" + linkDate.ToString().Substring(0,10), linkDate, m_UserInfo.UserID, m_UserInfo.UserID);

                cmd.CommandText = strSqlUpfile;
                cmd.ExecuteNonQuery();

                #endregion

                #region 添加 备忘录信息 tbAptitudecerTmemo 

                //- 获取 最大的 MemoNum


                cmd.CommandText = "select top 1  MemoNum  from tbAptitudecerTmemo order by MemoNum desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = "select MemoNum  from tbAptitudecerTmemo order by MemoNum desc limit 1";

                object retmemoMax = cmd.ExecuteScalar();
                int iFormat1 = 1;
                if (retmemoMax != null)
                    iFormat1 = int.Parse(retmemoMax.ToString()) + 1;

                // The memo row gets its own next number, iFormat1, and links to the upload number
                // iFormat created above. The free-text values go in as parameters, with null
                // replaced by an empty string.
                strSqlmemo = string.Format(strSqlmemo, iFormat1, iFormat, linkDate);

                cmd.CommandText = strSqlmemo;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", Memo ?? "", -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", linkMan ?? "", -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", linkPhone ?? "", -1));
                cmd.ExecuteNonQuery();
                // The command is reused for the next query, so the memo parameters must be cleared
                // or they would be sent along with it.
                cmd.Parameters.Clear();

                #endregion

                #region 添加 变更记录信息 TBAPTITUDECERTALTER

                //- 获取 最大的 AlterNum

                cmd.CommandText = "select top 1  AlterNUm  from TBAPTITUDECERTALTER order by AlterNUm desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = "select AlterNUm  from TBAPTITUDECERTALTER order by AlterNUm desc limit 1";

                // Unlike the other two counters, this one keeps the current highest AlterNum and
                // does not add one. The loops below increment it before each insert, so with a
                // highest value of 40 the first new row gets 41.
                object retMax = cmd.ExecuteScalar();
                int iAlterNum = 1;
                if (retMax != null)
                    iAlterNum = int.Parse(retMax.ToString());

                //- 记录每行的AlterItemNum

                int _alterItemNum = 0;
                // Each basic-info form row gets the next AlterNum and an item number counting 1,
                // 2, 3 in table order. With the fifteen rows the export builds, the items run from
                // 1 to 15.
                foreach (System.Data.DataRow _dr in ds.Tables["tbcbi"].Rows)
                {
                    ++iAlterNum;
                    ++_alterItemNum;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlAlterMemo;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AlterNUm", iAlterNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", iFormat, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AlterItemNum", _alterItemNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AlterPrevious", _dr["AlterAgo"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AlterAfter", _dr["Alter"].ToString(), -1));

                    cmd.ExecuteNonQuery();

                }

                //添加证书表证书信息的变化
                foreach (System.Data.DataRow _dr in ds.Tables["tbCorpCertInfo"].Rows)
                {
                    ++iAlterNum;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlAlterMemo;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AlterNUm", iAlterNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", iFormat, -1));
                    // Every certificate row uses the same item number, one past the last
                    // basic-info item (16 after fifteen rows), while AlterNum keeps counting. For
                    // example, with a highest AlterNum of 40, fifteen basic rows and two
                    // certificates, the certificate rows get AlterNum 56 and 57.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AlterItemNum", _alterItemNum + 1, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AlterPrevious", _dr["AlterAgo"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AlterAfter", _dr["Alter"].ToString(), -1));

                    cmd.ExecuteNonQuery();

                }
                #endregion

                // Reached only after every insert has succeeded, so the upload, memo and
                // alteration rows become visible together.
                pTransaction.Commit();
                return true;
            }
            catch (Exception e)
            {
                // pTransaction is still null if the failure happened before BeginTransaction
                // returned; in that case there is nothing to roll back.
                if (pTransaction != null)
                    pTransaction.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (pTransaction != null)
                    pTransaction.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                pTransaction = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the certificate codes from tbCorpCertInfo as a standalone DataTable with three
        /// more columns: SubJoinreason (string), SubJoinOriginalCertNum and SubJoinCopyCertNum
        /// (Int32). The three new columns start as DBNull on every row, ready for the caller to
        /// fill.
        /// </summary>
        public DataTable ReadFMAptitudeCertSubJoin(out string strErrMsg)
        {
            strErrMsg = "";
            DataTable pDT = null;

            BelralinCommand cmd = null;
            BelralinDataAdapter pDataAdapter = null;
            string strSQL = @"select certCode from tbCorpCertInfo";

            if (!m_UserInfo.InitConnection(out strErrMsg))//打开连接
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSQL;

                pDataAdapter = m_UserInfo.CreateDataAdapter(cmd);

                pDT = new DataTable();
                // This fill overload writes directly into a DataTable, not into a named table of a
                // DataSet.
                m_UserInfo.DataAdapterFill(pDataAdapter, pDT);

                pDT.Columns.Add("SubJoinreason", typeof(System.String));
                pDT.Columns.Add("SubJoinOriginalCertNum", typeof(System.Int32));
                pDT.Columns.Add("SubJoinCopyCertNum", typeof(System.Int32));
                return pDT;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                // Runs on both paths, releasing the command and the adapter and closing the
                // connection opened above.
                if (pDT != null) pDT.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                pDT = null;

                m_UserInfo.CloseDbDataAdapter(pDataAdapter);
                m_UserInfo.CloseConnection();
                pDataAdapter = null;
            }
        }
        #endregion


        #endregion
    }
}
