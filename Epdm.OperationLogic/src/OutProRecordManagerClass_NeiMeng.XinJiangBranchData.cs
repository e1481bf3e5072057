/*
 * Provides the Xinjiang branch data access for OutProRecordManagerClass_NeiMeng: it reads
 * operation and staff lists, checks whether a case year exists, rewrites sort numbers, saves a
 * case's basic-info row and loads a case's tables for printing or editing. Every method opens the
 * connection through m_UserInfo.InitConnection, builds its commands and adapters from m_UserInfo,
 * and closes the connection in its finally block, so no connection is held between calls. Reads
 * fill DataTables or DataSets through m_UserInfo.DataAdapterFill. Writes run inside one
 * transaction that is committed only after every statement succeeds and rolled back on an
 * exception. Most methods report failure through strErrMsg with a null or false result, while the
 * save and print methods show message boxes instead.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    //该类主要用于处理主业省外承接OutProRecordManagerClass

    public partial class OutProRecordManagerClass_NeiMeng
    {
        #region 新疆分中心造价专用

        /// <summary>
        /// 读取新疆项目省外分支机构造价所有项目信息
        /// </summary>
        public DataTable ReadXinJiangAllOpInfoDataTable(out string strErrMsg)
        {
            // Returns every row of tbOp, newest CrDate first, with no filter. The joins are left
            // joins, so a missing dictionary entry gives a null name column instead of dropping
            // the row, and an operation with several tbOpInfoDetail rows appears once per detail
            // row.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            // The constant columns BEDate, BuildCorpName, StructType, OpInvest and SGTCensorResult
            // hold fixed text or empty strings, so the result carries that column set without
            // reading it from any table, and JOBALWAYSTIME is exposed under the name sResult.
            string strSql = @" select tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate, '' as BuildCorpName,'' as StructType, '' as OpInvest, '' as SGTCensorResult,tbCityDic.CityName  From tbOp tbOp  left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  left  join tbCityDic          tbCityDic          on tbOp.CityNum               = tbCityDic.CityNum  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE  order by tbOp.CrDate desc";
            // Access needs each join nested in parentheses, so it gets a second statement with the
            // same select list and order. Every other database type uses the plain join form.
            if (m_UserInfo.DataType == DatabaseType.Access)
                strSql = @" select tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate, '' as BuildCorpName,'' as StructType,'' as OpInvest,'' as SGTCensorResult,tbCityDic.CityName  From (((((tbOp   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)  left  join tbCityDic          tbCityDic          on tbOp.CityNum               = tbCityDic.CityNum)  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE)  order by tbOp.CrDate desc";

            // If the connection cannot be opened, strErrMsg already holds the reason from
            // InitConnection, and null is returned before any command is built.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(da, dt);
                // IsSelected is added after the fill, so it is not part of the query and holds
                // DBNull in every row until a caller sets it.
                dt.Columns.Add("IsSelected", typeof(bool));
                return dt;
            }
            catch (Exception ex)
            {
                // Any failure while building the command or filling the table returns null with
                // the exception message, so callers must test for null before using the table.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();

                cmd = null;
                dt = null;
                // The finally block runs on success and on failure alike, releasing the adapter
                // and closing the connection that InitConnection opened.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        /// <summary>
        /// 读取申报人员信息
        /// </summary>
        /// <param name="strUserName">姓名</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadUserInfoDataTable(string strUserName, out string strErrMsg)
        {
            // Looks up a person by an exact UserName match and joins the duty, technical title,
            // sex, nation and registration dictionaries.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            // tbRegThing is joined once, as D, so a person with several registrations gets one
            // row for each registration. Callers should expect more than one row per name.
            string strSql = @"select A.UserNum,UserName,BirthDay,B.DutyName,C.TechTitleName,A.IDCard,A.HPHONE,A.Picture,E.RegEngineerTypeName,A.OFFICEPHONE,F.SexName,G.NationName,D.RegCertNum,D.RegEngineerTypeNum from tbUserInfo A left join tbDutyDic B on A.DutyNum=B.DutyNum left join tbTechTitleDic C on A.TechTitleNum=C.TechTitleNum left join tbRegThing D on A.UserNum=D.UserNum left join tbRegEngineerTypeDic E on D.RegEngineerTypeNum=E.RegEngineerTypeNum left join tbSexDic F on A.Sex=F.SexNum left join tbNationDic G on A.NationNum=G.NationNum where A.UserName=@USERNAME";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // A null name is sent as an empty string, so the query then matches only users
                // whose stored name is empty, instead of binding a null parameter.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNAME", strUserName == null ? "" : strUserName, -1));
                dt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(da, dt);
                return dt;
            }
            catch (Exception ex)
            {
                // Null is returned only on a database error. An empty table means that no user has
                // this name.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();

                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        /// <summary>
        /// 判断该年度是否有记录
        /// </summary>
        /// <param name="strCaseYear"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool IsExistBranchCase(string strCaseYear, out string strErrMsg)
        {
            // Counts the tbXJCaseBasicInfo rows for the given CaseYear and reports whether at
            // least one exists.
            strErrMsg = "";
            BelralinCommand cmd = null;
            string strSql = "select count(*) from tbXJCaseBasicInfo where CaseYear=@CASEYEAR";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASEYEAR", strCaseYear, -1));
                object result = cmd.ExecuteScalar();
                // The scalar is parsed through its text, so the count parses the same whatever
                // numeric type the provider returns, as long as that text is a plain integer. A
                // count of 0 gives false.
                if (int.Parse(result.ToString()) > 0)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                // False is also returned on error, so a false result means "no rows" only when
                // strErrMsg is empty.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 更新排序号
        /// </summary>
        /// <param name="table"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateXinJiangSortNum(string strRecordNum, DataTable table, out string strErrMsg)
        {
            // Writes each row's SortNum back for the case strRecordNum, matching rows by a key
            // column chosen from the table name.
            strErrMsg = "";
            BelralinTransaction trans = null;
            BelralinCommand cmd = null;
            object result = null;
            string strIDFieldName = "";
            // The key column depends on table.TableName, compared case-insensitively, and
            // tbXJCaseSingleHead is matched by UserName. For any other name strIDFieldName stays
            // empty, and reading dr[""] in the loop throws, which rolls the transaction back and
            // returns false.
            if (string.Compare(table.TableName, "tbXJCaseUser", true) == 0)
                strIDFieldName = "CaseUserNum";
            else if (string.Compare(table.TableName, "tbXJCaseCertInfo", true) == 0)
                strIDFieldName = "AppCertNum";
            else if (string.Compare(table.TableName, "tbXJCaseProject", true) == 0)
                strIDFieldName = "ProjectNum";
            else if (string.Compare(table.TableName, "tbXJCaseEquip", true) == 0)
                strIDFieldName = "EquipNum";
            else if (string.Compare(table.TableName, "tbXJCaseSingleTechPeople", true) == 0)
                strIDFieldName = "UserNum";
            else if (string.Compare(table.TableName, "tbXJCaseSingleHead", true) == 0)
                strIDFieldName = "UserName";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                // All the updates share one transaction, so either every row's SortNum is stored
                // or, if any update throws, none is.
                cmd = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;
                // Each row must carry SortNum and the key column. The table name is formatted
                // straight into the SQL text, so it has to name the real database table.
                foreach (DataRow dr in table.Rows)
                {
                    if (strIDFieldName == "UserName")
                    {
                        // This branch differs from the general one only in the parameter name.
                        // Both branches match on CaseNum plus the key column.
                        cmd.CommandText = string.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and {1}=@USERNAME", table.TableName, strIDFieldName);
                        // The parameters are cleared on every row because the same command object
                        // is reused for the whole loop.
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strRecordNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@USERNAME", dr[strIDFieldName], -1));
                    }
                    else
                    {
                        cmd.CommandText = string.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and {1}=@IDVALUE", table.TableName, strIDFieldName);
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strRecordNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDVALUE", dr[strIDFieldName], -1));
                    }
                    cmd.ExecuteNonQuery();
                }
                trans.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // trans is null only when the failure came before or inside BeginTransaction, and
                // then there is nothing to roll back.
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (trans != null) trans.Dispose();
                if (cmd != null) cmd.Dispose();
                
                m_UserInfo.CloseConnection();
                trans = null;
                cmd = null;
            }
        }
        /// <summary>
        /// 保存新疆分中心申报表
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode">条码号</param>
        /// <returns></returns>
        public int SaveXinJiangBranch_CorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // Replaces the tbXJCaseBasicInfo row for case strID with the first row of dt. It
            // returns 1 on success, 0 on a connection or database failure (after showing a message
            // box), or -1 when the user declines to overwrite a record that was already sent.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand cmd = null;
            BelralinTransaction trans = null;
            object result = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                trans = m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;
                // A non-null SENDSUCCESSTIME in TBUPFILE marks the case as already sent, which
                // triggers the confirmation and a new barcode. Unsent cases go straight to the
                // delete and insert.
                cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                result = cmd.ExecuteScalar();
                if (result != null && result != DBNull.Value)
                {
                    // Declining returns -1 before anything has been written, since only the select
                    // has run inside the transaction.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;
                    //重新生成条码号
                    string strMaxBarCode = "";
                    // The barcode prefix is the full corporation code, then the current year and
                    // month as six digits, then the fixed digits 51. The highest existing barcode
                    // with that prefix supplies the last six digits to increment.
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "51";
                    cmd.CommandText = "Select Max(BarCode) from tbXJCaseBasicInfo where BarCode like @BARCODEPREFIX";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BARCODEPREFIX", strBarCode + "%", -1));
                    result = cmd.ExecuteScalar();
                    // When no barcode exists under this prefix yet, numbering starts at 000001.
                    if (result == null || result == DBNull.Value)
                        strMaxBarCode = "000001";
                    else
                    {
                        // The last six characters are incremented with a leading 1 added to keep
                        // the zero padding. A tail of 000123 gives 1000000 + 123 + 1 = 1000124,
                        // and dropping the first digit leaves 000124. A tail of 999999 gives
                        // 2000000, which leaves 000000. A non-numeric tail makes int.Parse throw,
                        // and the whole save rolls back.
                        strMaxBarCode = result.ToString().Substring(result.ToString().Length - 6);
                        strMaxBarCode = (1000000 + int.Parse(strMaxBarCode) + 1).ToString();
                        strMaxBarCode = strMaxBarCode.Substring(1);
                    }
                    strBarCode += strMaxBarCode;
                    // Clearing SENDSUCCESSTIME marks the case as unsent again, so a second save
                    // before re-sending skips this block and keeps the BarCode value from dt
                    // instead of generating another.
                    cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                    cmd.ExecuteNonQuery();
                }

                // The old row is deleted and a fresh one inserted within the same transaction, so
                // a failed insert leaves the old row in place after the rollback.
                cmd.CommandText = "delete from tbXJCaseBasicInfo where CaseNum=@CASENUM";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strID, -1));
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                strSql = "insert into tbXJCaseBasicInfo({0}) values({1})";
                #region 生成sql语句
                string strFieldName = "";
                string strParam = "";
                // Builds the column list and the matching parameter list from dt's columns, with
                // StateName skipped here and in the parameter loop alike so both lists stay in the
                // same order. For example, columns CaseNum, StateName and BarCode give
                // [CASENUM],[BARCODE] and @CaseNum,@BarCode.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "statename")
                        continue;
                    strFieldName += ",[" + dc.ColumnName.ToUpper() + "]";
                    strParam += ",@" + dc.ColumnName;
                }
                // Substring(1) drops the leading comma. If dt has no columns other than StateName,
                // both strings are empty, Substring throws, and the save rolls back and returns 0.
                strFieldName = strFieldName.Substring(1);
                strParam = strParam.Substring(1);
                #endregion
                strSql = string.Format(strSql, strFieldName, strParam);
                cmd.CommandText = strSql;
                #region 设置参数
                // Only dt.Rows[0] is inserted. An empty dt makes this loop throw, and the save
                // rolls back.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "statename")
                        continue;
                    // DeclareDate is created with 2 instead of -1 as the last argument to
                    // CreateParamter; every other column uses -1.
                    if (dc.ColumnName.ToLower() == "declaredate")
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else if (dc.ColumnName.ToLower() == "barcode")
                    {
                        // When a new barcode was generated above, it replaces the row's own
                        // BarCode value; otherwise the value in dt is used unchanged. If dt has no
                        // BarCode column, the generated barcode is only returned through
                        // strBarCode.
                        if (strBarCode.Trim() != "")
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), strBarCode, -1));
                        else
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                    }
                    else
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                #endregion
                cmd.ExecuteNonQuery();
                trans.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                // Errors are shown to the user here and not returned as text, so callers see only
                // the 0.
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                if (trans != null) trans.Dispose();
                if (cmd != null) cmd.Dispose();

                m_UserInfo.CloseConnection();
                trans = null;
                cmd = null;
            }
        }
        /// <summary>
        /// 读取打印申报内容
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadXinJiangBranchPrint(string strID, out string strErrMsg)
        {
            // Loads one case's print data into a DataSet of seven named tables, then adds display
            // columns built from the raw values.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            // The contact person's sex, nation, title and ID card come from tbUserInfo joined on
            // XJLinkMan = UserName. If several users share that name, the basic-info row appears
            // once for each of them.
            string strSql = "select A.*,B.StateName,D.SexName as XJLinkManSex,E.NationName as XJLinkManNation,F.TechTitleName as XJLinkManTitle,C.IDCard as XJLinkManIDCard from tbXJCaseBasicInfo A left join tbStateDic B on A.StateNum=B.StateNum left join tbUserInfo C on A.XJLinkMan=C.UserName left join tbSexDic D on C.Sex=D.SexNum left join tbNationDic E on C.NationNum=E.NationNum left join tbTechTitleDic F on C.TechTitleNum=F.TechTitleNum where A.CaseNum=@CASENUM";
            string strCertInfo = "select A.*,B.TradeTypeName,C.TradeBoundName,D.TitleLevelName from tbXJCaseCertInfo A left join tbTradeTypeDic B on A.TradeTypeNum=B.TradeTypeNum left join tbTradeTypeBoundDic C on A.TradeTypeNum=C.TradeTypeNum and A.TradeBoundNum=C.TradeBoundNum left join tbCertTitleLevelDic D on A.TitleLevelNum=D.TitleLevel where A.CaseNum=@CASENUM order by A.SortNum";
            // tbXJCaseBranchHead rows are split by UserType 1 and 2 into two separate tables.
            // TitleRegType starts as an empty-string column that is filled below.
            string strLegalMan = "select A.*, '' as TitleRegType from tbXJCaseBranchHead A where A.CaseNum=@CASENUM and A.UserType=1";
            string strCorpLegalMan = "select A.*, '' as TitleRegType from tbXJCaseBranchHead A where A.CaseNum=@CASENUM and A.UserType=2";
            // SortNum is copied into Node so that the column exists in the result. Its values are
            // overwritten with 1-based positions after the fill.
            string strUser = "select A.*,B.SexName,C.TechTitleName,D.RegEngineerTypeName, A.SortNum as Node,'' as TitleRegType from tbXJCaseUser A left join tbSexDic B  on A.Sex =B.SexNum left join tbTechTitleDic  C  on  A.TechTitleNum=C .TechTitleNum left join tbRegEngineerTypeDic D on  A.RegEngineerTypeNum=D.RegEngineerTypeNum where A.CaseNum=@CASENUM order by A.SortNum";
            string strEquip = "select *,SortNum as Node from tbXJCaseEquip where CaseNum=@CASENUM order by SortNum";
            string strProject = "select A.*,A.SortNum as Node,B.CityName from tbXJCaseProject A left join tbCityDic B on A.CityNum=B.CityNum where A.CaseNum=@CASENUM order by A.SortNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // The single @CASENUM parameter stays on the command while only the SelectCommand
                // text changes, so all seven fills filter on the same case.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strID, -1));
                cmd.CommandText = strSql;
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseBasicInfo");
                #region 填入DataSet
                da.SelectCommand.CommandText = strCertInfo;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseCertInfo");
                da.SelectCommand.CommandText = strLegalMan;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseBranchHead1");
                da.SelectCommand.CommandText = strCorpLegalMan;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseBranchHead2");
                da.SelectCommand.CommandText = strUser;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseUser");
                da.SelectCommand.CommandText = strEquip;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseEquip");
                da.SelectCommand.CommandText = strProject;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseProject");
                #endregion
                // These display columns are added only when missing, so the method does not fail
                // if A.* already returns a column with one of these names.
                if (!ds.Tables["tbXJCaseBasicInfo"].Columns.Contains("StrDeclareDate"))
                    ds.Tables["tbXJCaseBasicInfo"].Columns.Add("StrDeclareDate", typeof(string));
                if (!ds.Tables["tbXJCaseBasicInfo"].Columns.Contains("LegalManDutyTitle"))
                    ds.Tables["tbXJCaseBasicInfo"].Columns.Add("LegalManDutyTitle", typeof(string));
                if (!ds.Tables["tbXJCaseBasicInfo"].Columns.Contains("CorpCManDutyTitle"))
                    ds.Tables["tbXJCaseBasicInfo"].Columns.Add("CorpCManDutyTitle", typeof(string));
                #region 处理tbXJCaseBasicInfo
                foreach (DataRow dr in ds.Tables["tbXJCaseBasicInfo"].Rows)
                {
                    if (dr["DeclareDate"] != DBNull.Value)
                    {
                        // DeclareDate is rewritten as Chinese year, month and day text through
                        // UserInfo's helpers. A null date leaves StrDeclareDate as DBNull.
                        DateTime dt = (DateTime)dr["DeclareDate"];
                        string strDate = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(dt.ToString("yyyy")), UserInfo.GetChineseMonth(dt.ToString("MM")), UserInfo.GetChineseDay(dt.ToString("dd")));
                        dr["StrDeclareDate"] = strDate;
                    }
                    // Duty and title are joined with a slash when both are non-blank; for example,
                    // Manager and Engineer give Manager/Engineer. When only one is present that
                    // one is used, and when neither is present the column stays DBNull. The
                    // CorpCMan fields below follow the same rule.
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
                #endregion
                #region 处理tbXJCaseUser
                // Node is renumbered 1, 2, 3 in the query's SortNum order, so stored SortNum
                // values with gaps, such as 2, 5, 9, print as 1, 2, 3.
                for (int i = 0; i < ds.Tables["tbXJCaseUser"].Rows.Count; i++)
                {
                    ds.Tables["tbXJCaseUser"].Rows[i]["Node"] = i + 1;
                    // TitleRegType becomes the title, a slash and the registration type when a
                    // registration type name exists. Otherwise it is the technical title alone,
                    // which may be empty.
                    if (ds.Tables["tbXJCaseUser"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                    {
                        ds.Tables["tbXJCaseUser"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseUser"].Rows[i]["TechTitleName"].ToString() + "/" + ds.Tables["tbXJCaseUser"].Rows[i]["RegEngineerTypeName"].ToString();
                    }
                    else
                    {
                        ds.Tables["tbXJCaseUser"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseUser"].Rows[i]["TechTitleName"].ToString();
                    }
                }
                #endregion
                #region 处理tbXJCaseProject
                for (int i = 0; i < ds.Tables["tbXJCaseProject"].Rows.Count; i++)
                {
                    ds.Tables["tbXJCaseProject"].Rows[i]["Node"] = i + 1;
                }
                #endregion
                #region 处理tbXJCaseEquip
                for (int i = 0; i < ds.Tables["tbXJCaseEquip"].Rows.Count; i++)
                {
                    ds.Tables["tbXJCaseEquip"].Rows[i]["Node"] = i + 1;
                }
                #endregion
                #region 处理tbXJCaseCertInfo
                // Unlike the basic-info columns, StrCertEffectDate is added without a Contains
                // check. The certificate date is formatted with a fixed year-month-day pattern and
                // stays DBNull when the source date is null.
                ds.Tables["tbXJCaseCertInfo"].Columns.Add("StrCertEffectDate", typeof(string));
                foreach (DataRow dr in ds.Tables["tbXJCaseCertInfo"].Rows)
                {
                    if (dr["CertEffectDate"] != DBNull.Value)
                        dr["StrCertEffectDate"] = ((DateTime)dr["CertEffectDate"]).ToString("yyyy年MM月dd日");
                }
                #endregion
                #region 处理tbXJCaseBranchHead1
                // Branch-head rows get the same TitleRegType rule as tbXJCaseUser. Because this
                // query joins no dictionary, TechTitleName and RegEngineerTypeName must be columns
                // of tbXJCaseBranchHead itself.
                for (int i = 0; i < ds.Tables["tbXJCaseBranchHead1"].Rows.Count; i++)
                {
                    if (ds.Tables["tbXJCaseBranchHead1"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                    {
                        ds.Tables["tbXJCaseBranchHead1"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead1"].Rows[i]["TechTitleName"].ToString() + "/" + ds.Tables["tbXJCaseBranchHead1"].Rows[i]["RegEngineerTypeName"].ToString();
                    }
                    else
                    {
                        ds.Tables["tbXJCaseBranchHead1"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead1"].Rows[i]["TechTitleName"].ToString();
                    }
                }
                #endregion
                #region 处理tbXJCaseBranchHead2
                for (int i = 0; i < ds.Tables["tbXJCaseBranchHead2"].Rows.Count; i++)
                {
                    if (ds.Tables["tbXJCaseBranchHead2"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                    {
                        ds.Tables["tbXJCaseBranchHead2"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead2"].Rows[i]["TechTitleName"].ToString() + "/" + ds.Tables["tbXJCaseBranchHead2"].Rows[i]["RegEngineerTypeName"].ToString();
                    }
                    else
                    {
                        ds.Tables["tbXJCaseBranchHead2"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead2"].Rows[i]["TechTitleName"].ToString();
                    }
                }
                #endregion
                return ds;
            }
            catch (Exception ex)
            {
                // On failure a message box shows the error and null is returned while strErrMsg
                // stays empty, so after the connection has opened, null is the only sign of
                // failure.
                MessageBox.Show(ex.Message);
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

        /// <summary>
        /// 读取便捷申报单项技术负责人申报内容
        /// </summary>
        /// <param name="strRecordNum"></param>
        public DataSet ReadXinJiangSingleRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            // Loads one single-item technical-lead case into four tables named after their
            // sources: basic info, projects, and technical people and heads ordered by SortNum.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;

            #region SQL
            string strEnterprise = @"select A.*,B.PrincipalUnitName from tbXJCaseSingleBasicInfo A left join tbPrincipalUnitDic B        on A.PrincipalUnitNum =B.PrincipalUnitNum where A.CaseNum=@CASENUM ";
            string strPeople = @"select A.*,B.TechTitleName,C.SexName,D.RegEngineerTypeName from tbXJCaseSingleTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum  left join tbSexDic C       on A.Sex        =C.SexNum  left join tbRegEngineerTypeDic D       on A.RegEngineerTypeNum        =D.RegEngineerTypeNum where A.CaseNum=@CASENUM order by A.SortNum";
            string strProject = @"select A.*,B.WayName as UndertakeWayName from tbXJCaseSingleProject A left join tbXJCaseUndertakeWayDic B        on A.UndertakeWay =B.WayNum where A.CaseNum=@CASENUM";
            string strPeopleHead = @"Select * from tbXJCaseSingleHead where CaseNum=@CASENUM order by SortNum";
            #endregion

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // The @CASENUM parameter serves all four case queries. It is cleared afterwards
                // because the dictionary queries below take no parameters.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strRecordNum, -1));
                cmd.CommandText = strEnterprise;
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleBasicInfo");
                da.SelectCommand.CommandText = strPeople;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleTechPeople");
                da.SelectCommand.CommandText = strProject;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleProject");
                da.SelectCommand.CommandText = strPeopleHead;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleHead");
                cmd.Parameters.Clear();
                // Dictionary tables are cached in m_UserInfo.DidscDS, which outlives this call.
                // Each one is loaded only when it is missing, so later calls reuse the cached rows
                // and do not pick up database changes made since the first load.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbXJCaseUndertakeWayDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM tbXJCaseUndertakeWayDic order BY WayNum";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbXJCaseUndertakeWayDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbStateDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbStateDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCityDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbCityDic");
                }
                return ds;
            }
            catch (Exception ex)
            {
                // Errors go to strErrMsg and null is returned. A dictionary load that fails after
                // the case tables were filled still discards the whole result.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        #endregion
    }
}
