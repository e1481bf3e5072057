/*
 * Reads and saves records for the Xinjiang branch application and single-record forms through the
 * shared m_UserInfo helper. Each method calls InitConnection, builds its commands, adapters and
 * parameters through m_UserInfo, and calls CloseConnection in a finally block. Read methods fill a
 * DataTable or DataSet from joined queries keyed by a case number or user name, then add or fill
 * display columns in memory. Write methods run all their statements in one transaction that is
 * rolled back on any exception. Depending on the method, errors come back through an out string,
 * the return value or a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 工程项目登记
    /// 合同项目管理
    /// 企业信息输出
    /// </summary>
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// 读取智轨新疆项目填报表单（不分页）
        /// </summary>
        /// <param name="strErrMsg">出现错误时，返回错误信息</param>
        /// <returns>数据记录集</returns>
        public DataTable ReadXinJiangAllOpInfoDataTable(out string strErrMsg)
        {
            // Cleared first so that a successful call hands the caller an empty message.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            // Left joins keep every tbOp row, even one with no matching dictionary, detail or
            // bargain row. A tbOp row with several tbOpInfoDetail rows appears once per detail
            // row. The literal columns have the same value in every row, so the table gains
            // BEDate, BuildCorpName, StructType, OpInvest and SGTCensorResult columns that tbOp
            // does not supply. Rows come out newest first by CrDate.
            string strSql = @" select tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate, '' as BuildCorpName,'' as StructType, '' as OpInvest, '' as SGTCensorResult,tbCityDic.CityName  From tbOp tbOp  left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  left  join tbCityDic          tbCityDic          on tbOp.CityNum               = tbCityDic.CityNum  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE  order by tbOp.CrDate desc";
            // Access SQL needs each join after the first wrapped in parentheses, so the Access
            // text is the same query with nested brackets. Any change to one query must be made to
            // the other as well.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = @" select tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate, '' as BuildCorpName,'' as StructType,'' as OpInvest,'' as SGTCensorResult,tbCityDic.CityName  From (((((tbOp   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)  left  join tbCityDic          tbCityDic          on tbOp.CityNum               = tbCityDic.CityNum)  left join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINCODE             = TBBARGAIN.BARGAINCODE)  order by tbOp.CrDate desc";
            }
            // This returns before the try block, so the finally block and its CloseConnection do
            // not run on this path; strErrMsg holds the message from InitConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dt = new DataTable();
                // The adapter is built around cmd and then given the query text through its
                // SelectCommand.
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(da, dt);
                // Added after the fill so that it is not part of the query. Every fetched row
                // starts with DBNull in this column until the caller sets it.
                dt.Columns.Add("IsSelected", typeof(bool));
                return dt;
            }
            catch (Exception e)
            {
                // Any failure in building or filling reaches the caller as this message together
                // with a null table.
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                dt = null;
                // The adapter is released through the helper before the connection is closed.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        /// <summary>
        /// 读取个人注册资料-附表8
        /// </summary>
        /// <param name="strUserName">姓名</param>
        /// <param name="strErrMsg">出现错误时，返回错误信息</param>
        public DataTable ReadUserInfoDataTable(string strUserName, out string strErrMsg)
        {
            // Starts empty so that callers can test for an empty message after a successful read.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;
            // tbRegThing is joined once, as D. A user with several registrations
            // therefore gets one row for each registration.
            string strSql = "select A.UserNum,UserName,BirthDay,B.DutyName,C.TechTitleName,A.IDCard,A.HPHONE,A.Picture,E.RegEngineerTypeName,A.OFFICEPHONE,F.SexName,G.NationName,D.RegCertNum,D.RegEngineerTypeNum from tbUserInfo A left join tbDutyDic B on A.DutyNum=B.DutyNum left join tbTechTitleDic C on A.TechTitleNum=C.TechTitleNum left join tbRegThing D on A.UserNum=D.UserNum left join tbRegEngineerTypeDic E on D.RegEngineerTypeNum=E.RegEngineerTypeNum left join tbSexDic F on A.Sex=F.SexNum left join tbNationDic G on A.NationNum=G.NationNum where A.UserName=@USERNAME";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                dt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(cmd);
                da.SelectCommand.CommandText = strSql;
                // A null name is sent as an empty string, so the parameter always has a value. The
                // match is exact, so every user sharing the name is returned, each repeated once
                // per registration.
                da.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@USERNAME", strUserName ?? "", -1));
                // The result can hold several rows, or none when no user has this name.
                m_UserInfo.DataAdapterFill(da, dt);
                return dt;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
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
        /// 判断是否存在带申报年份的疆企业资质申报分公司申请表(object)
        /// </summary>
        /// <param name="strCaseYear">申报年份</param>
        /// <param name="strErrMsg">出现错误时，返回错误信息</param>
        /// <returns>true存在带申报年份的记录；false不存在带申报年份的记录</returns>
        public bool IsExistBranchCase(string strCaseYear, out string strErrMsg)
        {
            // Stays empty unless the connection or the query fails, which is the only way a caller
            // can tell a failure from "no record".
            strErrMsg = "";
            BelralinCommand cmd = null;
            string strSql = "select count(*) from tbXJCaseBasicInfo where CaseYear=@CASEYEAR";
            // A connection failure also returns false, the same value as "not found", with the
            // reason left in strErrMsg.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASEYEAR", strCaseYear, -1));
                // The count is parsed through its string form, so the check does not depend on
                // which numeric type the provider returns. For example, a count of 2 becomes "2",
                // then 2, and the method returns true.
                object obj = cmd.ExecuteScalar();
                if (int.Parse(obj.ToString()) > 0) return true;
                return false;
            }
            catch (Exception e)
            {
                // A failed query or parse returns false with the reason in strErrMsg.
                strErrMsg = e.Message;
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
        /// 更新新疆分公司申请表排序号
        /// </summary>
        public bool UpdateXinJiangSortNum(string strRecordNum, DataTable table, out string strErrMsg)
        {
            // Set to the exception message if any row update fails.
            strErrMsg = "";
            BelralinTransaction tran = null;
            BelralinCommand cmd = null;
            string sUpdateKeyName = "";//修改的条件值
            // Maps the table name, compared case-insensitively, to the column that identifies a
            // row inside one case. For example, "TBXJCASEEQUIP" selects EquipNum.
            if (string.Compare(table.TableName, "tbXJCaseUser", true) == 0) sUpdateKeyName = "CaseUserNum";
            else if (string.Compare(table.TableName, "tbXJCaseCertInfo", true) == 0) sUpdateKeyName = "AppCertNum";
            else if (string.Compare(table.TableName, "tbXJCaseProject", true) == 0) sUpdateKeyName = "ProjectNum";
            else if (string.Compare(table.TableName, "tbXJCaseEquip", true) == 0) sUpdateKeyName = "EquipNum";
            else if (string.Compare(table.TableName, "tbXJCaseSingleTechPeople", true) == 0) sUpdateKeyName = "UserNum";
            else if (string.Compare(table.TableName, "tbXJCaseSingleHead", true) == 0) sUpdateKeyName = "UserName";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // Every row update runs in this one transaction, so either all new sort numbers
                // are stored or none are.
                tran = m_UserInfo.BeginTransaction();
                cmd.Transaction = tran;
                // Each row issues one update and must carry a SortNum value plus the key column
                // chosen above.
                foreach (DataRow dr in table.Rows)
                {
                    // The same command object is reused for every row, so the previous row's
                    // parameters are removed first.
                    cmd.Parameters.Clear();
                    // The name key is passed as a string. Every other key is passed as its raw
                    // column value, leaving the provider to type it.
                    if (sUpdateKeyName == "UserName")
                    {
                        cmd.CommandText = string.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and {1}=@KEYVALUE", table.TableName, sUpdateKeyName);//如果为姓名，类型为字符串
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strRecordNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@KEYVALUE", dr[sUpdateKeyName].ToString(), -1));
                    }
                    else
                    {
                        cmd.CommandText = string.Format("update {0} set SortNum=@SORTNUM where CaseNum=@CASENUM and {1}=@KEYVALUE", table.TableName, sUpdateKeyName);//如果为数字，类型为numeric
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@SORTNUM", dr["SortNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strRecordNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@KEYVALUE", dr[sUpdateKeyName], -1));
                    }
                    // A row that matches no stored record updates nothing and does not raise an
                    // error.
                    cmd.ExecuteNonQuery();
                }
                tran.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Rolling back also undoes the rows already updated earlier in the loop.
                if (tran != null) tran.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tran != null) tran.Dispose();
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                tran = null;
                cmd = null;
            }
        }
        /// <summary>
        /// 保存工程勘察疆企业资质申报分公司申请表
        /// </summary>
        /// <param name="strID">基本信息记录号（申报表文件编号）</param>
        /// <param name="dt">数据表，每个列对应基本信息表的一个字段</param>
        /// <param name="strBarCode">返回新生成的条码号，未生成时为空</param>
        /// <returns>0异常；-1不保存；1保存</returns>
        public int SaveXinJiangBranch_CorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // Stays empty unless the record had already been reported and a new bar code was
            // generated.
            strBarCode = "";
            string strErrMsg = "";
            string strInsert = "";
            BelralinCommand cmd = null;
            BelralinTransaction trans = null;
            object obj = null;
            // Returns 0 and shows the error in a message box instead of passing it back.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // The send-time check, bar code update, delete and insert share this transaction,
                // so a failure at any step leaves the stored record as it was.
                trans = m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;
                // A non-null SENDSUCCESSTIME for this file number means the file has already been
                // reported.
                cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    //如果该文件已上报，且不为空，则数据无效
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return -1;
                    //生成条码号
                    string strNum = "";
                    // The bar code is FullCorpCode, then the current year and month, then "51",
                    // then a six-digit sequence computed below.
                    strBarCode = m_UserInfo.FullCorpCode + DateTime.Now.ToString("yyyyMM") + "51";
                    cmd.Parameters.Clear();
                    // Finds the highest stored bar code that starts with the same prefix, using a
                    // LIKE pattern ending in %.
                    cmd.CommandText = "Select Max(BarCode) from tbXJCaseBasicInfo where BarCode like @BARCODEPREFIX";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BARCODEPREFIX", strBarCode + "%", -1));
                    obj = cmd.ExecuteScalar();
                    // The first code for a prefix gets sequence 000001.
                    if (obj == DBNull.Value || obj == null) strNum = "000001";
                    else
                    {
                        // Takes the last six digits and adds one, keeping leading zeros by adding
                        // 1000000 and then dropping the leading "1". For example, a last code
                        // ending "000042" gives 43, then 1000043, then "000043".
                        strNum = obj.ToString().Substring(obj.ToString().Length - 6);//最后6位
                        strNum = (1000000 + (int.Parse(strNum) + 1)).ToString();
                        strNum = strNum.Substring(1);
                    }
                    strBarCode += strNum;
                    //更新上报表中发送时间为null，当上报文件时重新生成
                    cmd.Parameters.Clear();
                    cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                    cmd.ExecuteNonQuery();
                }
                cmd.Parameters.Clear();
                // The old basic-info row is deleted and a full new one is inserted, so the save
                // replaces the whole record rather than updating fields.
                cmd.CommandText = "delete from tbXJCaseBasicInfo where CaseNum=@CASENUM";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strID, -1));
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                strInsert = "insert into tbXJCaseBasicInfo({0}) values({1})";
                string columns = "";
                string variants = "";
                // The column list and the placeholder list are built in the same order. StateName
                // is skipped; this is the tbStateDic name that ReadXinJiangBranchPrint joins in,
                // so it is never written.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "statename") continue;
                    // Column names are upper-cased and bracketed in the column list.
                    columns += ",[" + dc.ColumnName.ToUpper() + "]";
                    variants += ",@" + dc.ColumnName;
                }
                // Drops the leading comma. If no columns remain, Substring(1) on an empty string
                // throws, so the transaction is rolled back and 0 is returned.
                columns = columns.Substring(1);
                variants = variants.Substring(1);
                strInsert = string.Format(strInsert, columns, variants);
                cmd.CommandText = strInsert;
                // Only the first row of dt supplies values and any further rows are ignored. A
                // table with no rows throws here and ends in a rollback.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "statename") continue;
                    // DeclareDate is the only parameter created with 2 instead of -1.
                    if (dc.ColumnName.ToLower() == "declaredate") cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], 2));
                    else if (dc.ColumnName.ToLower() == "barcode")//生成条码
                    {
                        // A newly generated bar code takes the place of the row's own BarCode
                        // value; otherwise the row's value is kept.
                        if (strBarCode.Trim() != "") cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), strBarCode, -1));
                        else cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                    }
                    else cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                cmd.ExecuteNonQuery();
                trans.Commit();
                return 1;
            }
            catch (Exception e)
            {
                // Rollback restores the deleted row and the cleared send time. The error is shown
                // in a message box and 0 is returned.
                if (trans != null) trans.Rollback();
                MessageBox.Show(null, e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
        /// 读取工程勘察疆企业资质申报分公司申请表
        /// </summary>
        /// <param name="strID">基本信息记录号（申报表文件编号）</param>
        /// <param name="strErrMsg">出现错误时，返回错误信息</param>
        /// <returns>工程勘察疆企业资质申报分公司申请表记录集</returns>
        public DataSet ReadXinJiangBranchPrint(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            // The contact person's sex, nationality, title and ID card are found by matching
            // XJLinkMan against tbUserInfo.UserName. Two users with that name would therefore
            // duplicate the basic-info row.
            string strSqlBasicInfo = "select A.*,B.StateName,D.SexName as XJLinkManSex,E.NationName as XJLinkManNation,F.TechTitleName as XJLinkManTitle,C.IDCard as XJLinkManIDCard from tbXJCaseBasicInfo A left join tbStateDic B on A.StateNum=B.StateNum left join tbUserInfo C on A.XJLinkMan=C.UserName left join tbSexDic D on C.Sex=D.SexNum left join tbNationDic E on C.NationNum=E.NationNum left join tbTechTitleDic F on C.TechTitleNum=F.TechTitleNum where A.CaseNum=@CASENUM";
            string strSqlCertInfo = @"select A.*,B.TradeTypeName,C.TradeBoundName,D.TitleLevelName from tbXJCaseCertInfo A left join tbTradeTypeDic B on A.TradeTypeNum=B.TradeTypeNum left join tbTradeTypeBoundDic C on A.TradeTypeNum=C.TradeTypeNum and A.TradeBoundNum=C.TradeBoundNum left join tbCertTitleLevelDic D on A.TitleLevelNum=D.TitleLevel where A.CaseNum=@CASENUM order by A.SortNum";
            // The three head queries differ only in UserType, and each fills its own table.
            // TitleRegType starts empty and is filled after loading.
            string strSqlBranchHead1 = "select A.*, '' as TitleRegType from tbXJCaseBranchHead A where A.CaseNum=@CASENUM and A.UserType=1";
            string strSqlBranchHead2 = "select A.*, '' as TitleRegType from tbXJCaseBranchHead A where A.CaseNum=@CASENUM and A.UserType=2";
            string strSqlBranchHead3 = "select A.*, '' as TitleRegType from tbXJCaseBranchHead A where A.CaseNum=@CASENUM and A.UserType=3";
            // Node starts as a copy of SortNum and is renumbered after loading.
            string strSqlUser = @"select A.*,B.SexName,C.TechTitleName,D.RegEngineerTypeName, A.SortNum as Node,'' as TitleRegType from tbXJCaseUser A left join tbSexDic B  on A.Sex =B.SexNum left join tbTechTitleDic  C  on  A.TechTitleNum=C .TechTitleNum left join tbRegEngineerTypeDic D on  A.RegEngineerTypeNum=D.RegEngineerTypeNum where A.CaseNum=@CASENUM order by A.SortNum";
            string strSqlProject = "select A.*,A.SortNum as Node,B.CityName from tbXJCaseProject A left join tbCityDic B on A.CityNum=B.CityNum where A.CaseNum=@CASENUM order by A.SortNum";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSqlBasicInfo;
                // The single @CASENUM parameter stays on the command; each later query changes
                // only CommandText, so the same case number is used for all of them.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strID, -1));
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                // Explicit table names are required because all the later code finds the tables by
                // these names.
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseBasicInfo");
                da.SelectCommand.CommandText = strSqlCertInfo;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseCertInfo");
                da.SelectCommand.CommandText = strSqlBranchHead1;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseBranchHead1");
                da.SelectCommand.CommandText = strSqlBranchHead2;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseBranchHead2");
                da.SelectCommand.CommandText = strSqlBranchHead3;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseBranchHead3");
                da.SelectCommand.CommandText = strSqlUser;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseUser");
                da.SelectCommand.CommandText = strSqlProject;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseProject");

                // The display columns are added only when the query did not already return them.
                if (!ds.Tables["tbXJCaseBasicInfo"].Columns.Contains("StrDeclareDate")) ds.Tables["tbXJCaseBasicInfo"].Columns.Add("StrDeclareDate", typeof(string));
                if (!ds.Tables["tbXJCaseBasicInfo"].Columns.Contains("LegalManDutyTitle")) ds.Tables["tbXJCaseBasicInfo"].Columns.Add("LegalManDutyTitle", typeof(string));
                if (!ds.Tables["tbXJCaseBasicInfo"].Columns.Contains("CorpCManDutyTitle")) ds.Tables["tbXJCaseBasicInfo"].Columns.Add("CorpCManDutyTitle", typeof(string));
                foreach (DataRow dr in ds.Tables["tbXJCaseBasicInfo"].Rows)
                {
                    // The declare date is written as year, month and day through the UserInfo
                    // Chinese date helpers. A null date leaves StrDeclareDate as DBNull.
                    if (dr["DeclareDate"] != DBNull.Value)
                    {
                        DateTime dt = (DateTime)dr["DeclareDate"];
                        string str = string.Format("{0}年{1}月{2}日",
                            UserInfo.GetChineseYear(dt.ToString("yyyy")),
                            UserInfo.GetChineseMonth(dt.ToString("MM")),
                            UserInfo.GetChineseDay(dt.ToString("dd")));
                        dr["StrDeclareDate"] = str;
                    }
                    // Duty and title are joined as "duty/title" when both are present, shown alone
                    // when only one is present, and left DBNull when both are blank. For example,
                    // duty "Manager" and title "Engineer" become "Manager/Engineer".
                    if (dr["LegalManDuty"].ToString().Trim() != "" && dr["LegalManTitleName"].ToString().Trim() != "") dr["LegalManDutyTitle"] = dr["LegalManDuty"].ToString() + "/" + dr["LegalManTitleName"].ToString();
                    else if (dr["LegalManDuty"].ToString().Trim() != "") dr["LegalManDutyTitle"] = dr["LegalManDuty"].ToString();
                    else if (dr["LegalManTitleName"].ToString().Trim() != "") dr["LegalManDutyTitle"] = dr["LegalManTitleName"].ToString();
                    // Same rule for the CorpCMan duty and title.
                    if (dr["CorpCManDuty"].ToString().Trim() != "" && dr["CorpCManTitleName"].ToString().Trim() != "") dr["CorpCManDutyTitle"] = dr["CorpCManDuty"].ToString() + "/" + dr["CorpCManTitleName"].ToString();
                    else if (dr["CorpCManDuty"].ToString().Trim() != "") dr["CorpCManDutyTitle"] = dr["CorpCManDuty"].ToString();
                    else if (dr["CorpCManTitleName"].ToString().Trim() != "") dr["CorpCManDutyTitle"] = dr["CorpCManTitleName"].ToString();
                }

                // Node is renumbered 1 to n in SortNum order, so gaps in SortNum disappear. For
                // example, sort numbers 3, 7, 9 print as 1, 2, 3.
                for (int i = 0; i < ds.Tables["tbXJCaseUser"].Rows.Count; i++)
                {
                    ds.Tables["tbXJCaseUser"].Rows[i]["Node"] = i + 1;
                    // With a registration type the value is "title/registration type"; without one
                    // it is the title alone.
                    if (ds.Tables["tbXJCaseUser"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                        ds.Tables["tbXJCaseUser"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseUser"].Rows[i]["TechTitleName"].ToString() + "/" + ds.Tables["tbXJCaseUser"].Rows[i]["RegEngineerTypeName"].ToString();
                    else
                        ds.Tables["tbXJCaseUser"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseUser"].Rows[i]["TechTitleName"].ToString();
                }
                // Lays the project names out three to a row for printing.
                DataTable dtProject2 = new DataTable("tbXJCaseProject2");
                dtProject2.Columns.Add("OpName1", typeof(string));
                dtProject2.Columns.Add("OpName2", typeof(string));
                dtProject2.Columns.Add("OpName3", typeof(string));
                ds.Tables.Add(dtProject2);
                if (ds.Tables["tbXJCaseProject"].Rows.Count > 0)
                {
                    // j cycles through 1, 2, 3. A 1 starts a new row and a 2 or 3 fills the second
                    // or third column of the last row. For example, five projects P1 to P5 give
                    // rows (P1, P2, P3) and (P4, P5, DBNull).
                    int j = 1;
                    for (int i = 0; i < ds.Tables["tbXJCaseProject"].Rows.Count; i++)
                    {
                        ds.Tables["tbXJCaseProject"].Rows[i]["Node"] = i + 1;
                        if (j == 1)
                        {
                            DataRow newdr = ds.Tables["tbXJCaseProject2"].NewRow();
                            newdr["OpName1"] = ds.Tables["tbXJCaseProject"].Rows[i]["OpName"];
                            ds.Tables["tbXJCaseProject2"].Rows.Add(newdr);
                        }
                        else if (j == 2)
                        {
                            ds.Tables["tbXJCaseProject2"].Rows[ds.Tables["tbXJCaseProject2"].Rows.Count - 1]["OpName2"] = ds.Tables["tbXJCaseProject"].Rows[i]["OpName"];
                        }
                        else if (j == 3)
                        {
                            ds.Tables["tbXJCaseProject2"].Rows[ds.Tables["tbXJCaseProject2"].Rows.Count - 1]["OpName3"] = ds.Tables["tbXJCaseProject"].Rows[i]["OpName"];
                            // Reset to 0 so that the j++ below brings it back to 1 and the next
                            // project starts a new row.
                            j = 0;
                        }
                        j++;
                    }
                }
                else
                {
                    // With no projects, one row of empty strings is added, so the table always has
                    // at least one row.
                    DataRow newdr = ds.Tables["tbXJCaseProject2"].NewRow();
                    newdr["OpName1"] = "";
                    newdr["OpName2"] = "";
                    newdr["OpName3"] = "";
                    ds.Tables["tbXJCaseProject2"].Rows.Add(newdr);
                }

                // Added without checking for an existing column. Unlike DeclareDate, this date
                // keeps its digits in a year/month/day pattern.
                ds.Tables["tbXJCaseCertInfo"].Columns.Add("StrCertEffectDate", typeof(string));
                foreach (DataRow dr in ds.Tables["tbXJCaseCertInfo"].Rows)
                {
                    if (dr["CertEffectDate"] != DBNull.Value) dr["StrCertEffectDate"] = ((DateTime)dr["CertEffectDate"]).ToString("yyyy年MM月dd日");
                }

                // The three head tables use the same TitleRegType rule as the user table.
                for (int i = 0; i < ds.Tables["tbXJCaseBranchHead1"].Rows.Count; i++)
                {
                    if (ds.Tables["tbXJCaseBranchHead1"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                        ds.Tables["tbXJCaseBranchHead1"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead1"].Rows[i]["TechTitleName"].ToString() + "/" + ds.Tables["tbXJCaseBranchHead1"].Rows[i]["RegEngineerTypeName"].ToString();
                    else
                        ds.Tables["tbXJCaseBranchHead1"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead1"].Rows[i]["TechTitleName"].ToString();
                }
                for (int i = 0; i < ds.Tables["tbXJCaseBranchHead2"].Rows.Count; i++)
                {
                    if (ds.Tables["tbXJCaseBranchHead2"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                        ds.Tables["tbXJCaseBranchHead2"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead2"].Rows[i]["TechTitleName"].ToString() + "/" + ds.Tables["tbXJCaseBranchHead2"].Rows[i]["RegEngineerTypeName"].ToString();
                    else
                        ds.Tables["tbXJCaseBranchHead2"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead2"].Rows[i]["TechTitleName"].ToString();
                }
                for (int i = 0; i < ds.Tables["tbXJCaseBranchHead3"].Rows.Count; i++)
                {
                    if (ds.Tables["tbXJCaseBranchHead3"].Rows[i]["RegEngineerTypeName"].ToString().Trim() != "")
                        ds.Tables["tbXJCaseBranchHead3"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead3"].Rows[i]["TechTitleName"].ToString() + "/" + ds.Tables["tbXJCaseBranchHead3"].Rows[i]["RegEngineerTypeName"].ToString();
                    else
                        ds.Tables["tbXJCaseBranchHead3"].Rows[i]["TitleRegType"] = ds.Tables["tbXJCaseBranchHead3"].Rows[i]["TechTitleName"].ToString();
                }
                return ds;
            }
            catch (Exception e)
            {
                // Failures here go to a message box and the caller receives null, while strErrMsg
                // stays empty.
                MessageBox.Show(e.Message);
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
        /// 读取单位资质申报表(单个接口)
        /// </summary>
        /// <param name="strRecordNum">记录号</param>
        /// <param name="strErrMsg">出现错误时，返回错误信息</param>
        /// <returns>记录集</returns>
        public DataSet ReadXinJiangSingleRecordDataSet(string strRecordNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            // Each query below is keyed on the same @CASENUM, and the tech people and head rows
            // are ordered by SortNum.
            string strSqlBasicInfo = "select A.*,B.PrincipalUnitName from tbXJCaseSingleBasicInfo A left join tbPrincipalUnitDic B        on A.PrincipalUnitNum =B.PrincipalUnitNum where A.CaseNum=@CASENUM ";
            string strSqlTechPeople = "select A.*,B.TechTitleName,C.SexName,D.RegEngineerTypeName from tbXJCaseSingleTechPeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum  left join tbSexDic C       on A.Sex        =C.SexNum  left join tbRegEngineerTypeDic D       on A.RegEngineerTypeNum        =D.RegEngineerTypeNum where A.CaseNum=@CASENUM order by A.SortNum";
            string strSqlProject = @"select A.*,B.WayName as UndertakeWayName from tbXJCaseSingleProject A left join tbXJCaseUndertakeWayDic B        on A.UndertakeWay =B.WayNum where A.CaseNum=@CASENUM";
            string strSqlHead = "Select * from tbXJCaseSingleHead where CaseNum=@CASENUM order by SortNum";
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSqlBasicInfo;
                // Added once and shared by all four case queries, which change only the command
                // text.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CASENUM", strRecordNum, -1));
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleBasicInfo");
                da.SelectCommand.CommandText = strSqlTechPeople;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleTechPeople");
                da.SelectCommand.CommandText = strSqlProject;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleProject");
                da.SelectCommand.CommandText = strSqlHead;
                m_UserInfo.DataAdapterFill(da, ds, "tbXJCaseSingleHead");
                // The dictionary queries below take no parameters, so the case number is removed
                // first.
                da.SelectCommand.Parameters.Clear();
                // Dictionary tables are loaded into the shared m_UserInfo.DidscDS only when
                // missing. Once loaded they stay there for later calls and are not reloaded here.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbXJCaseUndertakeWayDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM tbXJCaseUndertakeWayDic order BY WayNum";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbXJCaseUndertakeWayDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbStateDic"))
                {
                    // States are ordered by xzqdm, and cities by CITYNUM below.
                    da.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbStateDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbCityDic"))
                {
                    da.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                    m_UserInfo.DataAdapterFill(da, m_UserInfo.DidscDS, "tbCityDic");
                }
                // The case tables are returned; the dictionaries are read from m_UserInfo.DidscDS
                // rather than from this DataSet.
                return ds;
            }
            catch (Exception e)
            {
                // On failure the caller gets null, and any dictionary table loaded before the
                // error stays in DidscDS.
                strErrMsg = e.Message;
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
    }
}
