/*
 * Reads and saves filing data for the XinJiang branch and single-person cases, plus project and
 * user lookups, through the shared m_UserInfo helper. Each method first connects with
 * InitConnection and, once connected, always closes the connection in its finally block. Reads
 * fill tables through an adapter built on one command. Writes run inside a transaction that is
 * committed at the end or rolled back on an exception. Errors are returned through strErrMsg,
 * except in the branch save and print methods, which show a message box. The single-record reader
 * also stores dictionary tables in m_UserInfo.DidscDS, where later calls reuse them.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using Common;
using System.Security.Cryptography;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_GanSu
    {
        #region 数据查询部分

        /// <summary>
        /// 读取所有工程项目信息
        /// </summary>
        public DataTable ReadXinJiangAllOpInfoDataTable(out string strErrMsg)
        {
            // Returns the filled table on success. On failure it returns null and strErrMsg holds
            // the connection or query error text.
            strErrMsg = "";
            BelralinCommand dCommand = null;
            BelralinDataAdapter odaStatementDataAdapter = null;
            DataTable dtRel = null;

            // This is the default statement, which uses a flat chain of left joins. The constant
            // '95-99' and the empty-string columns only give the result those column names, with
            // the same value on every row. A project with several tbOpInfoDetail rows appears once
            // per detail row, because the joins are not grouped. Rows come newest first by
            // tbOp.CrDate.
            string strSQL = " select " +
        " tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName" +
        ",tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM" +
        ", TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM" +
        ",TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate" +
        ", '' as BuildCorpName,'' as StructType, '' as OpInvest, '' as SGTCensorResult" +
        ",tbCityDic.CityName " +
        " From " +
        " tbOp tbOp left join tbOpTypeDic                      tbOpTypeDic                     on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum" +
        " left  join tbCityDic                          tbCityDic                         on tbOp.CityNum               = tbCityDic.CityNum" +
        " left join tbOpInfoDetail                  tbOpInfoDetail               on tbOp.Opnum                   = tbOpInfoDetail.opnum" +
        " left join TBDESIGNWORKPHASEDIC    TBDESIGNWORKPHASEDIC  on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM" +
        " left join TBBARGAIN                        TBBARGAIN                     on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE" +
        " order by tbOp.CrDate desc";

            // Access SQL needs each extra join wrapped in parentheses. So the same select list,
            // joins and ordering are rebuilt here in nested form, and the result columns stay
            // identical.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSQL = " select " +
         " tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName" +
         ",tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM" +
         ", TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM" +
         ",TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate" +
         ", '' as BuildCorpName,'' as StructType,'' as OpInvest,'' as SGTCensorResult" +
         ",tbCityDic.CityName " +
         " From " +
         "(((((tbOp " +
         "  left join tbOpTypeDic                      tbOpTypeDic                     on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)" +
         "  left  join tbCityDic                          tbCityDic                         on tbOp.CityNum               = tbCityDic.CityNum)" +
         "  left join tbOpInfoDetail                  tbOpInfoDetail               on tbOp.Opnum                   = tbOpInfoDetail.opnum)" +
         "  left join TBDESIGNWORKPHASEDIC    TBDESIGNWORKPHASEDIC  on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)" +
         "  left join TBBARGAIN                        TBBARGAIN                     on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE)" +
         "  order by tbOp.CrDate desc";
            }

            // If the connection fails, the method returns before the try block, so neither the
            // finally block nor CloseConnection runs.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                dCommand = m_UserInfo.CreateCommand();

                dtRel = new System.Data.DataTable();
                //查询sql语句的赋值
                odaStatementDataAdapter = m_UserInfo.CreateDataAdapter(dCommand);
                // The adapter is built from dCommand, and the SQL text is set on its select
                // command afterwards. The fill then runs that text against the connection
                // InitConnection opened.
                odaStatementDataAdapter.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(odaStatementDataAdapter, dtRel);

                // The column is added after the fill, so it is not part of the query, and every
                // row starts with DBNull in it.
                dtRel.Columns.Add("IsSelected", typeof(bool));
                return dtRel;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dtRel != null)
                    dtRel.Dispose();
                if (dCommand != null)
                    dCommand.Dispose();
                dCommand = null;
                dtRel = null;
                m_UserInfo.CloseDbDataAdapter(odaStatementDataAdapter);
                m_UserInfo.CloseConnection();
                odaStatementDataAdapter = null;
            }
        }

        /// <summary>
        /// 根据用户姓名读取用户信息
        /// </summary>
        /// <param name="strUserName">用户姓名</param>
        /// <param name="strErrMsg">错误信息描述</param>
        public System.Data.DataTable ReadUserInfoDataTable(string strUserName, out string strErrMsg)
        {
            // Returns the filled table, or null with strErrMsg set when the connection or the
            // query fails.
            strErrMsg = "";
            BelralinCommand dCommand = null;
            BelralinDataAdapter odaStatementDataAdapter = null;
            System.Data.DataTable dtRel = null;

            // A user with several registration records returns one row per record.
            string strSQL = "select A.UserNum,UserName,BirthDay,B.DutyName,C.TechTitleName,A.IDCard,A.HPHONE,A.Picture" +
               ",E.RegEngineerTypeName,A.OFFICEPHONE,F.SexName,G.NationName,D.RegCertNum,D.RegEngineerTypeNum " +
               "from tbUserInfo A left join tbDutyDic B on A.DutyNum=B.DutyNum " +
               "left join tbTechTitleDic C on A.TechTitleNum=C.TechTitleNum " +
               "left join tbRegThing D on A.UserNum=D.UserNum " +
               "left join tbRegEngineerTypeDic E on D.RegEngineerTypeNum=E.RegEngineerTypeNum " +
               "left join tbSexDic F on A.Sex=F.SexNum " +
               "left join tbNationDic G on A.NationNum=G.NationNum " +
               "where A.UserName=@USERNAME";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                dCommand = m_UserInfo.CreateCommand();
                // A null name is sent as an empty string rather than as a null parameter value.
                dCommand.Parameters.Add(m_UserInfo.CreateParamter("@USERNAME", strUserName == null ? "" : strUserName, -1));

                dtRel = new System.Data.DataTable();
                //查询sql语句的赋值
                odaStatementDataAdapter = m_UserInfo.CreateDataAdapter(dCommand);
                odaStatementDataAdapter.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(odaStatementDataAdapter, dtRel);

                return dtRel;

            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dtRel != null)
                    dtRel.Dispose();
                if (dCommand != null)
                    dCommand.Dispose();
                dCommand = null;
                dtRel = null;
                m_UserInfo.CloseDbDataAdapter(odaStatementDataAdapter);
                m_UserInfo.CloseConnection();
                odaStatementDataAdapter = null;
            }
        }

        public bool UpdateXinJiangSortNum(string strRecordNum, System.Data.DataTable table, out string strErrMsg)
        {
            // Writes each row's SortNum back to the database table named by table.TableName for
            // case strRecordNum. Rows are matched by a key column chosen from that name. The table
            // must not be null, because its name is read before the try block, so a null throws
            // straight to the caller.
            strErrMsg = "";
            BelralinTransaction dcTransaction = null;
            BelralinCommand dCommand = null;

            string strKeyDescription = "";
            // The name comparison ignores case. Any other table name leaves strKeyDescription
            // empty. If the table then has rows, reading dataRow[""] throws and the transaction is
            // rolled back. If it has no rows, nothing is updated and the method returns true.
            if (string.Compare(table.TableName, "tbXJCaseUser", true) == 0)
                strKeyDescription = "CaseUserNum";
            else if (string.Compare(table.TableName, "tbXJCaseCertInfo", true) == 0)
                strKeyDescription = "AppCertNum";
            else if (string.Compare(table.TableName, "tbXJCaseProject", true) == 0)
                strKeyDescription = "ProjectNum";
            else if (string.Compare(table.TableName, "tbXJCaseEquip", true) == 0)
                strKeyDescription = "EquipNum";
            else if (string.Compare(table.TableName, "tbXJCaseSingleTechPeople", true) == 0)
                strKeyDescription = "UserNum";
            else if (string.Compare(table.TableName, "tbXJCaseSingleHead", true) == 0)
                strKeyDescription = "UserName";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                dCommand = m_UserInfo.CreateCommand();
                dcTransaction = m_UserInfo.BeginTransaction();
                dCommand.Transaction = dcTransaction;
                // All rows are updated inside one transaction, so a failure on any row undoes the
                // rows before it. A row in the Deleted state throws when its values are read,
                // which also rolls back the whole batch.
                foreach (System.Data.DataRow dataRow in table.Rows)
                {
                    //更新排序号
                    dCommand.CommandText = String.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and {1}=@KEYVALUE",
                        table.TableName, strKeyDescription);
                    // The same command object is reused for every row, so the previous row's three
                    // parameters are removed before the new ones are added.
                    dCommand.Parameters.Clear();
                    dCommand.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dataRow["SortNum"], -1));
                    dCommand.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strRecordNum, -1));
                    // For tbXJCaseSingleHead the key is UserName. Two heads with the same name in
                    // one case therefore both end up with the SortNum of whichever row is
                    // processed last.
                    dCommand.Parameters.Add(m_UserInfo.CreateParamter("@KEYVALUE", dataRow[strKeyDescription], -1));
                    dCommand.ExecuteNonQuery();
                }
                dcTransaction.Commit();
                return true;
            }
            catch (Exception ec)
            {
                if (dcTransaction != null)
                    dcTransaction.Rollback();
                strErrMsg = ec.Message;
                return false;
            }
            finally
            {
                if (dcTransaction != null)
                    dcTransaction.Dispose();
                if (dCommand != null)
                    dCommand.Dispose();
                m_UserInfo.CloseConnection();
                dcTransaction = null;
                dCommand = null;
            }
        }

        /// <summary>
        /// 保存分支机构备案基本信息
        /// </summary>
        public int SaveXinJiangBranch_CorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // Returns 1 after the insert commits. Returns 0 when the connection or any statement
            // fails, with the error shown in a message box. Returns -1 when the user declines to
            // re-save an already sent record. strBarCode is non-empty only when a new barcode was
            // generated in this call.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand dCommand = null;
            BelralinTransaction dtTransaction = null;
            object objTemp = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                //创建创建命令
                dCommand = m_UserInfo.CreateCommand();
                dtTransaction = m_UserInfo.BeginTransaction();
                dCommand.Transaction = dtTransaction;

                dCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                dCommand.Parameters.Clear();
                dCommand.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));

                // A non-null SENDSUCCESSTIME in TBUPFILE marks the record as already sent. Only in
                // that case is the user asked to confirm, a new barcode built and the sent mark
                // cleared, all inside the same transaction.
                objTemp = dCommand.ExecuteScalar();
                if ((objTemp != null) && (objTemp != DBNull.Value))
                {
                    // Returning -1 here happens before any row has been changed in this call.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                        return -1;
                    objTemp = "";
                    // The barcode prefix is the full corporate code, then the current year and
                    // month as yyyyMM, then the fixed suffix 51. A six-digit sequence number
                    // follows the prefix.
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "51";
                    // The largest existing barcode with this prefix supplies the last sequence
                    // number used.
                    dCommand.CommandText = "Select Max(BarCode) from tbXJCaseBasicInfo where BarCode like @BARCODE";
                    dCommand.Parameters.Clear();
                    dCommand.Parameters.Add(m_UserInfo.CreateParamter("@BARCODE", strBarCode + "%", -1));
                    objTemp = dCommand.ExecuteScalar();
                    // If no barcode with this prefix exists yet, the sequence starts at 000001.
                    if ((objTemp == null) || (objTemp == DBNull.Value))
                        objTemp = "000001";
                    else
                    {
                        // The last six characters are taken as the sequence and one is added.
                        // Adding 1000000 and then dropping the leading digit pads the result to
                        // six digits. For example, a tail of 000123 gives 1000124, which becomes
                        // 000124. A tail of 999999 gives 2000000, which becomes 000000. A tail
                        // that is not all digits makes int.Parse throw, which rolls back and
                        // returns 0.
                        objTemp = objTemp.ToString().Substring(objTemp.ToString().Length - 6);
                        objTemp = (1000000 + int.Parse(objTemp.ToString()) + 1).ToString();
                        objTemp = objTemp.ToString().Substring(1);
                    }
                    strBarCode += objTemp.ToString();
                    //将一体化上的记录状态设置为未上报
                    dCommand.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    dCommand.Parameters.Clear();
                    dCommand.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                    dCommand.ExecuteNonQuery();
                }
                //删除原来可能存在相同的记录
                dCommand.CommandText = "delete from tbXJCaseBasicInfo where CaseNum=@CASENUM";
                dCommand.Parameters.Clear();
                dCommand.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strID, -1));
                // Delete followed by insert replaces any row for this CaseNum. Both run in one
                // transaction, so a failed insert restores the old row.
                dCommand.ExecuteNonQuery();
                dCommand.Parameters.Clear();


                // The column list and parameter list are built from dt's columns, skipping
                // StateName in any letter case. Each pass puts a comma in front, and Substring(1)
                // drops the first one. If StateName is dt's only column, both strings stay empty,
                // Substring(1) throws, and the call returns 0.
                strSql = "insert into tbXJCaseBasicInfo({0}) values({1})";
                string strFeild = "";
                string strValue = "";
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "statename")
                        continue;
                    strFeild += ",[" + dc.ColumnName.ToUpper() + "]";
                    strValue += ",@" + dc.ColumnName;
                }
                strFeild = strFeild.Substring(1);
                strValue = strValue.Substring(1);
                strSql = string.Format(strSql, strFeild, strValue);
                dCommand.CommandText = strSql;
                // Values come only from dt.Rows[0]. Any further rows are ignored, and an empty dt
                // throws, so the call returns 0.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "statename")
                        continue;
                    else if (dc.ColumnName.ToLower() == "declaredate")
                        dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else if (dc.ColumnName.ToLower() == "barcode")
                    {
                        // A freshly generated barcode replaces the one in dt. Otherwise the
                        // barcode from dt is inserted unchanged.
                        if (strBarCode.Trim() != "")
                            dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), strBarCode, -1));
                        else
                            dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                    }
                    else
                        dCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }

                dCommand.ExecuteNonQuery();
                dtTransaction.Commit();
                return 1;
            }
            catch (Exception objError)
            {
                if (dtTransaction != null)
                    dtTransaction.Rollback();
                // The error goes to a message box rather than an out string, so callers see only
                // the 0.
                MessageBox.Show(null, objError.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (dtTransaction != null)
                    dtTransaction.Dispose();
                if (dCommand != null)
                    dCommand.Dispose();
                m_UserInfo.CloseConnection();
                dtTransaction = null;
                dCommand = null;
            }
        }


        /// <summary>
        /// 读取新疆省分支机构备案表DataSet
        /// </summary>
        public System.Data.DataSet ReadXinJiangBranchPrint(string strID, out string strErrMsg)
        {
            // A connection failure returns null with strErrMsg set. A query or formatting failure
            // shows a message box and returns null with strErrMsg still empty.
            strErrMsg = "";
            System.Data.DataSet dsPrint = null;
            BelralinCommand dCommand = null;
            BelralinDataAdapter odaAdapter = null;
            // Link-man details come from tbUserInfo, joined on user name. A name shared by several
            // users therefore gives several basic-info rows, and each of them is formatted below.
            string strBasicInfo = "select A.*,B.StateName,D.SexName as XJLinkManSex,E.NationName as XJLinkManNation,F.TechTitleName as XJLinkManTitle,C.IDCard as XJLinkManIDCard from tbXJCaseBasicInfo A left join tbStateDic B on A.StateNum=B.StateNum left join tbUserInfo C on A.XJLinkMan=C.UserName left join tbSexDic D on C.Sex=D.SexNum left join tbNationDic E on C.NationNum=E.NationNum left join tbTechTitleDic F on C.TechTitleNum=F.TechTitleNum where A.CaseNum=@CASENUM";
            string strCertInfo = "select A.*,B.TradeTypeName,C.TradeBoundName,D.TitleLevelName from tbXJCaseCertInfo A left join tbTradeTypeDic B on A.TradeTypeNum=B.TradeTypeNum left join tbTradeTypeBoundDic C on A.TradeTypeNum=C.TradeTypeNum and A.TradeBoundNum=C.TradeBoundNum left join tbCertTitleLevelDic D on A.TitleLevelNum=D.TitleLevel where A.CaseNum=@CASENUM order by A.SortNum";
            // One table holds both kinds of head: UserType 1 fills tbXJCaseBranchHead1 and
            // UserType 2 fills tbXJCaseBranchHead2. TitleRegType starts as an empty string and is
            // filled in below.
            string strLegalMan = "select A.*, '' as TitleRegType from tbXJCaseBranchHead A where A.CaseNum=@CASENUM and A.UserType=1";
            string strBranchMan = "select A.*, '' as TitleRegType from tbXJCaseBranchHead A where A.CaseNum=@CASENUM and A.UserType=2";
            string strTechPeople = "select A.*,B.SexName,C.TechTitleName,D.RegEngineerTypeName, A.SortNum as Node,'' as TitleRegType from tbXJCaseUser A left join tbSexDic B  on A.Sex =B.SexNum left join tbTechTitleDic  C  on  A.TechTitleNum=C .TechTitleNum left join tbRegEngineerTypeDic D on  A.RegEngineerTypeNum=D.RegEngineerTypeNum where A.CaseNum=@CASENUM order by A.SortNum";
            string strIterm = "select *,SortNum as Node from tbXJCaseEquip where CaseNum=@CASENUM order by SortNum";
            string strOp = "select A.*,A.SortNum as Node,B.CityName from tbXJCaseProject A left join tbCityDic B on A.CityNum=B.CityNum where A.CaseNum=@CASENUM order by A.SortNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dCommand = m_UserInfo.CreateCommand();
                // The @CASENUM parameter is added once, and all seven queries below use it. Only
                // the command text changes between fills.
                dCommand.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strID, -1));

                dCommand.CommandText = strBasicInfo;
                odaAdapter = m_UserInfo.CreateDataAdapter(dCommand);
                dsPrint = new DataSet();

                m_UserInfo.DataAdapterFill(odaAdapter, dsPrint, "tbXJCaseBasicInfo");

                odaAdapter.SelectCommand.CommandText = strCertInfo;
                m_UserInfo.DataAdapterFill(odaAdapter, dsPrint, "tbXJCaseCertInfo");

                odaAdapter.SelectCommand.CommandText = strLegalMan;
                m_UserInfo.DataAdapterFill(odaAdapter, dsPrint, "tbXJCaseBranchHead1");

                odaAdapter.SelectCommand.CommandText = strBranchMan;
                m_UserInfo.DataAdapterFill(odaAdapter, dsPrint, "tbXJCaseBranchHead2");

                odaAdapter.SelectCommand.CommandText = strTechPeople;
                m_UserInfo.DataAdapterFill(odaAdapter, dsPrint, "tbXJCaseUser");

                odaAdapter.SelectCommand.CommandText = strIterm;
                m_UserInfo.DataAdapterFill(odaAdapter, dsPrint, "tbXJCaseEquip");

                odaAdapter.SelectCommand.CommandText = strOp;
                m_UserInfo.DataAdapterFill(odaAdapter, dsPrint, "tbXJCaseProject");

                // These text columns are added only when the query did not already return them.
                // A.* could bring in columns with the same names, and adding a duplicate column
                // would throw.
                if (!dsPrint.Tables["tbXJCaseBasicInfo"].Columns.Contains("StrDeclareDate"))
                    dsPrint.Tables["tbXJCaseBasicInfo"].Columns.Add("StrDeclareDate", System.Type.GetType("System.String"));
                if (!dsPrint.Tables["tbXJCaseBasicInfo"].Columns.Contains("LegalManDutyTitle"))
                    dsPrint.Tables["tbXJCaseBasicInfo"].Columns.Add("LegalManDutyTitle", System.Type.GetType("System.String"));
                if (!dsPrint.Tables["tbXJCaseBasicInfo"].Columns.Contains("CorpCManDutyTitle"))
                    dsPrint.Tables["tbXJCaseBasicInfo"].Columns.Add("CorpCManDutyTitle", System.Type.GetType("System.String"));

                foreach (DataRow dr in dsPrint.Tables["tbXJCaseBasicInfo"].Rows)
                {
                    // A null DeclareDate leaves StrDeclareDate as DBNull. Otherwise the four-digit
                    // year, the two-digit month and the two-digit day go through the UserInfo
                    // helpers, and the results are joined with 年, 月 and 日.
                    if (dr["DeclareDate"] != DBNull.Value)
                    {
                        DateTime dtTemp = (DateTime)dr["DeclareDate"];
                        string strTemp = String.Format("{0}年{1}月{2}日"
                            , UserInfo.GetChineseYear(dtTemp.ToString("yyyy"))
                            , UserInfo.GetChineseMonth(dtTemp.ToString("MM"))
                            , UserInfo.GetChineseDay(dtTemp.ToString("dd")));

                        dr["StrDeclareDate"] = strTemp;
                    }
                    // When both duty and title are non-blank they are joined with a slash, e.g.
                    // Manager and Engineer give Manager/Engineer. If only one is non-blank it is
                    // used alone. If both are blank the column stays DBNull. The CorpCMan fields
                    // below follow the same rule.
                    if (dr["LegalManDuty"].ToString().Trim() != "" && dr["LegalManTitleName"].ToString().Trim() != "")
                    {
                        dr["LegalManDutyTitle"] = dr["LegalManDuty"].ToString() + "/" + dr["LegalManTitleName"].ToString();
                    }
                    else if (dr["LegalManDuty"].ToString().Trim() != "")
                    {
                        dr["LegalManDutyTitle"] = dr["LegalManDuty"].ToString();
                    }
                    else if (dr["LegalManTitleName"].ToString().Trim() != "")
                    {
                        dr["LegalManDutyTitle"] = dr["LegalManTitleName"].ToString();
                    }

                    if (dr["CorpCManDuty"].ToString().Trim() != "" && dr["CorpCManTitleName"].ToString().Trim() != "")
                    {
                        dr["CorpCManDutyTitle"] = dr["CorpCManDuty"].ToString() + "/" + dr["CorpCManTitleName"].ToString();
                    }
                    else if (dr["CorpCManDuty"].ToString().Trim() != "")
                    {
                        dr["CorpCManDutyTitle"] = dr["CorpCManDuty"].ToString();
                    }
                    else if (dr["CorpCManTitleName"].ToString().Trim() != "")
                    {
                        dr["CorpCManDutyTitle"] = dr["CorpCManTitleName"].ToString();
                    }
                }

                // Node is renumbered 1..n in the row order set by ORDER BY SortNum, so SortNum
                // values 3, 7, 9 print as 1, 2, 3. TitleRegType is the tech title, followed by a
                // slash and the registered engineer type when that type is non-blank.
                for (int i = 0; i < dsPrint.Tables["tbXJCaseUser"].Rows.Count; i++)
                {
                    dsPrint.Tables["tbXJCaseUser"].Rows[i]["Node"] = i + 1;
                    if (dsPrint.Tables["tbXJCaseUser"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                    {
                        dsPrint.Tables["tbXJCaseUser"].Rows[i]["TitleRegType"] = dsPrint.Tables["tbXJCaseUser"].Rows[i]["TechTitleName"].ToString() + "/" + dsPrint.Tables["tbXJCaseUser"].Rows[i]["RegEngineerTypeName"].ToString();
                    }
                    else
                    {
                        dsPrint.Tables["tbXJCaseUser"].Rows[i]["TitleRegType"] = dsPrint.Tables["tbXJCaseUser"].Rows[i]["TechTitleName"].ToString();
                    }
                }
                // Projects and equipment get the same 1..n renumbering, which ignores any gaps in
                // SortNum.
                for (int i = 0; i < dsPrint.Tables["tbXJCaseProject"].Rows.Count; i++)
                {
                    dsPrint.Tables["tbXJCaseProject"].Rows[i]["Node"] = i + 1;
                }
                for (int i = 0; i < dsPrint.Tables["tbXJCaseEquip"].Rows.Count; i++)
                {
                    dsPrint.Tables["tbXJCaseEquip"].Rows[i]["Node"] = i + 1;
                }

                // A null CertEffectDate leaves the text column as DBNull. Other dates are written
                // with the yyyy年MM月dd日 pattern.
                dsPrint.Tables["tbXJCaseCertInfo"].Columns.Add("StrCertEffectDate", System.Type.GetType("System.String"));
                foreach (DataRow dr in dsPrint.Tables["tbXJCaseCertInfo"].Rows)
                {
                    if (dr["CertEffectDate"] != DBNull.Value)
                        dr["StrCertEffectDate"] = ((DateTime)dr["CertEffectDate"]).ToString("yyyy年MM月dd日");
                }

                // The head queries join no dictionary tables, so RegEngineerTypeName and
                // TechTitleName must be columns of tbXJCaseBranchHead itself. The slash rule is
                // the same one used for the technical people.
                for (int i = 0; i < dsPrint.Tables["tbXJCaseBranchHead1"].Rows.Count; i++)
                {
                    if (dsPrint.Tables["tbXJCaseBranchHead1"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                    {
                        dsPrint.Tables["tbXJCaseBranchHead1"].Rows[i]["TitleRegType"] = dsPrint.Tables["tbXJCaseBranchHead1"].Rows[i]["TechTitleName"].ToString() + "/" + dsPrint.Tables["tbXJCaseBranchHead1"].Rows[i]["RegEngineerTypeName"].ToString();
                    }
                    else
                    {
                        dsPrint.Tables["tbXJCaseBranchHead1"].Rows[i]["TitleRegType"] = dsPrint.Tables["tbXJCaseBranchHead1"].Rows[i]["TechTitleName"].ToString();
                    }
                }

                for (int i = 0; i < dsPrint.Tables["tbXJCaseBranchHead2"].Rows.Count; i++)
                {
                    if (dsPrint.Tables["tbXJCaseBranchHead2"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                    {
                        dsPrint.Tables["tbXJCaseBranchHead2"].Rows[i]["TitleRegType"] = dsPrint.Tables["tbXJCaseBranchHead2"].Rows[i]["TechTitleName"].ToString() + "/" + dsPrint.Tables["tbXJCaseBranchHead2"].Rows[i]["RegEngineerTypeName"].ToString();
                    }
                    else
                    {
                        dsPrint.Tables["tbXJCaseBranchHead2"].Rows[i]["TitleRegType"] = dsPrint.Tables["tbXJCaseBranchHead2"].Rows[i]["TechTitleName"].ToString();
                    }
                }

                return dsPrint;


            }
            catch (Exception ec)
            {
                MessageBox.Show(ec.Message);
                return null;
            }
            finally
            {
                if (dsPrint != null)
                    dsPrint.Dispose();
                if (dCommand != null)
                    dCommand.Dispose();
                dCommand = null;
                dsPrint = null;
                m_UserInfo.CloseDbDataAdapter(odaAdapter);
                m_UserInfo.CloseConnection();
                odaAdapter = null;
            }
        }

        /// <summary>
        /// 读取单体注册人员基本信息DataSet
        /// </summary>
        public System.Data.DataSet ReadXinJiangSingleRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            // Returns a set with the four case tables, or null with strErrMsg set on failure. The
            // dictionary tables go into m_UserInfo.DidscDS, not into the returned set.
            strErrMsg = "";
            System.Data.DataSet dataSet = null;
            BelralinCommand dCommand = null;
            BelralinDataAdapter odaAdapter = null;
            string strCorpInfo = "select A.*,B.PrincipalUnitName from tbXJCaseSingleBasicInfo A " +
               "left join tbPrincipalUnitDic B        on A.PrincipalUnitNum =B.PrincipalUnitNum " +
               "where A.CaseNum=@CASENUM ";
            string strTechPeople = "select A.*,B.TechTitleName,C.SexName,D.RegEngineerTypeName " +
               "from tbXJCaseSingleTechPeople A " +
               "left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum " +
               " left join tbSexDic C       on A.Sex        =C.SexNum " +
               " left join tbRegEngineerTypeDic D       on A.RegEngineerTypeNum        =D.RegEngineerTypeNum " +
               "where A.CaseNum=@CASENUM order by A.SortNum";
            // UndertakeWayName comes from tbXJCaseUndertakeWayDic, which is also loaded into the
            // shared dictionary set below.
            string strProject = "select A.*,B.WayName as UndertakeWayName from tbXJCaseSingleProject A " +
               "left join tbXJCaseUndertakeWayDic B        on A.UndertakeWay =B.WayNum " +
               "where A.CaseNum=@CASENUM";
            string strHead = "Select * from tbXJCaseSingleHead where CaseNum=@CASENUM order by SortNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                dCommand = m_UserInfo.CreateCommand();
                dCommand.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strRecordNum, -1));

                dCommand.CommandText = strCorpInfo;
                odaAdapter = m_UserInfo.CreateDataAdapter(dCommand);
                dataSet = new DataSet();

                m_UserInfo.DataAdapterFill(odaAdapter, dataSet, "tbXJCaseSingleBasicInfo");

                odaAdapter.SelectCommand.CommandText = strTechPeople;
                m_UserInfo.DataAdapterFill(odaAdapter, dataSet, "tbXJCaseSingleTechPeople");

                odaAdapter.SelectCommand.CommandText = strProject;
                m_UserInfo.DataAdapterFill(odaAdapter, dataSet, "tbXJCaseSingleProject");

                odaAdapter.SelectCommand.CommandText = strHead;
                m_UserInfo.DataAdapterFill(odaAdapter, dataSet, "tbXJCaseSingleHead");
                // The dictionary queries take no parameters, so @CASENUM is removed before they
                // run on the same adapter.
                dCommand.Parameters.Clear();

                // Each dictionary is read only when DidscDS lacks it, so it is fetched once and
                // then reused by later calls through m_UserInfo. A failure here still returns
                // null, even though the case tables were already filled.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbXJCaseUndertakeWayDic"))
                {
                    odaAdapter.SelectCommand.CommandText = "SELECT * FROM tbXJCaseUndertakeWayDic order BY WayNum";
                    m_UserInfo.DataAdapterFill(odaAdapter, m_UserInfo.DidscDS, "tbXJCaseUndertakeWayDic");
                }


                if (!m_UserInfo.DidscDS.Tables.Contains("tbStateDic"))
                {
                    odaAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                    m_UserInfo.DataAdapterFill(odaAdapter, m_UserInfo.DidscDS, "tbStateDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCityDic"))
                {
                    odaAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    m_UserInfo.DataAdapterFill(odaAdapter, m_UserInfo.DidscDS, "tbCityDic");
                }
                return dataSet;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dataSet != null)
                    dataSet.Dispose();
                if (dCommand != null)
                    dCommand.Dispose();
                dCommand = null;
                dataSet = null;
                m_UserInfo.CloseDbDataAdapter(odaAdapter);
                m_UserInfo.CloseConnection();
                odaAdapter = null;
            }
        }

        #endregion
    }
}
