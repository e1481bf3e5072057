/*
 * Registration records are maintained in the database reached through the shared UserInfo
 * instance. The operations are single-row deletes, report-flag updates, lookups for printing and
 * for the exam self-report form, a delete-and-reinsert save of that form, and calls to the remote
 * SigPic service that return compressed DataSets. Each database method builds its SQL text, opens
 * the connection with InitConnection, creates commands from m_UserInfo, runs them, and in finally
 * disposes the command and calls CloseConnection. Failure comes back as false or null, with the
 * text in strErrMsg. GetAddRegTestRecord produces the selflag columns that UpdateRegeTestInfo
 * reads back to decide which work-history and teaching rows to reinsert.
 */
using System;
using System.Data;
using System.Collections;
using Common;
using Epdm.OperationLogic;

namespace Epdm.OperationLogic
{
    public partial class RegisterManageClass
    {
        /// <summary>
        /// Shared connection and factory object. Every database method here opens the connection
        /// through it, creates commands, adapters and transactions from it, and closes the
        /// connection in finally. GetPrintDataSet and GetManageOrganNum also read department and
        /// client settings from it, and GetDictionaryDataSet merges tables into its DidscDS.
        /// </summary>
        private UserInfo m_UserInfo = UserInfo.CreateInstance();

        /// <summary>
        /// Removes the work deed row whose WorkDeedNum matches strID. It returns true even when no
        /// row matched, because the affected-row count from ExecuteNonQuery is not checked.
        /// </summary>
        public bool DeleteWorkDeed(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            string strSql = "delete from ZCRY_tbWorkDeed where WorkDeedNum ='{0}'";
            // EscapeSqlText doubles any quote inside strID so the value stays within the
            // single-quoted literal; for example, O'K becomes O''K.
            strSql = string.Format(strSql, EscapeSqlText(strID));
            // When the connection cannot be opened, the method returns before try. strErrMsg then
            // holds InitConnection's message, and CloseConnection is not called.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on both the success and the exception paths, so the connection opened above
                // is released whichever way the try block ends.
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }

        /// <summary>
        /// Same flow as DeleteWorkDeed, against the credit record table keyed by CreditRecordNum.
        /// </summary>
        public bool DeleteCreditRecord(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            string strSql = "delete from ZCRY_tbCreditRecord where CreditRecordNum ='{0}'";
            strSql = string.Format(strSql, EscapeSqlText(strID));
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }

        /// <summary>
        /// Lists reported declarations (CorpIsReported = 1) of one declare type and one specialty,
        /// newest report date first. Dictionary names are looked up per row by subqueries, and a
        /// constant IsSelected column of 0 is added.
        /// </summary>
        public DataTable GetPrintDataSet(int nDeclareTypeNum
                            , int nSpecialtyTypeNum
                            , out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable tempdt = null;
            string strSql = "select 0 as IsSelected,a.*,(select SpecialtyTypeName from ZCRY_tbSpecialtyTypeDic where SpecialtyTypeNum = a.SpecialtyTypeNum) as SpecialtyTypeName,(select DeclareTypeName from ZCRY_tbDeclarTypeDic where DeclareTypeNum = a.DeclareTypeNum) as DeclareTypeName,(select GainTitleTypeName from ZCRY_tbGainTitleTypeDic where GainTitleTypeNum = a.GainTitleTypeNum) as GainTitleTypeName  from ZCRY_tbPersonDeclareInfo a where a.CorpIsReported=1 and a.DeclareTypeNum={0} and a.SpecialtyTypeNum={1} {2} order by a.CorpReportDate desc";
            string strTemp = "";
            // This branch needs a child-department manager whose DepartType is not "1" and whose
            // OwnerDeptID is neither empty nor "-1". In that case the {2} slot becomes a filter
            // keeping only users whose department has that top department. Otherwise {2} stays
            // empty and adds no condition.
            if (this.m_UserInfo.IsChildDeptManage && this.m_UserInfo.DepartType != "1" && this.m_UserInfo.OwnerDeptID != "" && this.m_UserInfo.OwnerDeptID != "-1")
                strTemp = string.Format(" and a.UserNum in(select UserNum from tbUserInfo where DepartNum in(select DepartNum from tbDepart where TopDepartNum={0}))", this.m_UserInfo.OwnerDeptID);
            // Both type numbers are ints, so they format as plain digits; for example, 2 and 5
            // give DeclareTypeNum=2 and SpecialtyTypeNum=5.
            strSql = string.Format(strSql, nDeclareTypeNum, nSpecialtyTypeNum, strTemp);
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                tempdt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(cmd);
                m_UserInfo.DataAdapterFill(da, tempdt);
                tempdt.TableName = "tbPersonDeclareInfo";
                // nIndex is added after filling and numbered from 1 in the order the query
                // returned, so the row with the latest CorpReportDate gets 1.
                tempdt.Columns.Add("nIndex", typeof(int));
                for (int i = 0; i < tempdt.Rows.Count; i++)
                {
                    tempdt.Rows[i]["nIndex"] = i + 1;
                }
                return tempdt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }

        /// <summary>
        /// 根据专业类别给定返回其缩写
        /// </summary>
        /// <param name="strSpecialtyNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public string Get(string strSpecialtyNum, out string strErrMsg)
        {
            // The value "0" is answered without touching the database and yields the Chinese text
            // for "all".
            strErrMsg = "";
            if (strSpecialtyNum == "0")
            {
                return "全部";
            }
            string strReturn = "";
            BelralinCommand cmd = null;
            string strSql = "SELECT  SpecialtyShortName FROM ZCRY_tbSpecialtyTypeDic where SpecialtyTypeNum = {0}";
            // A failed connection returns null, while an exception during the query returns an
            // empty string. In both cases strErrMsg carries the message.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                DataSet tembds = new DataSet();
                cmd = m_UserInfo.CreateCommand();
                // ToSqlNumber throws on non-numeric input. The catch turns that into an empty
                // result with the parser's message.
                cmd.CommandText = string.Format(strSql, ToSqlNumber(strSpecialtyNum));
                object obj = cmd.ExecuteScalar();
                // No matching row gives null from ExecuteScalar and leaves strReturn empty.
                if (obj != null)
                {
                    strReturn = obj.ToString();
                }
                return strReturn;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return "";
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }

        /// <summary>
        /// Marks one declaration as reported, with today's date and the given bar code. For declare
        /// type "1" it also marks the linked work deeds and ZCRY_tbSigPic rows.
        /// </summary>
        public bool UpdateState(DataRow dr
                            , string strBarCode
                            , out string strErrMsg)
        {

            BelralinCommand cmd = null;
            string strDeclareInfoNum = "";
            // The report date is local time formatted as yyyy-MM-dd text, and every statement in
            // this call uses the same value.
            string strreportdate = DateTime.Now.ToString("yyyy-MM-dd");
            strDeclareInfoNum = EscapeSqlText(dr["DeclareInfoNum"].ToString());
            string strSqlDeclareInfo = "update ZCRY_tbPersonDeclareInfo set CorpIsReported = 1, CorpReportDate = '" + strreportdate 
                                    + "' ,barcode = '"+EscapeSqlText(strBarCode)+"' where DeclareInfoNum ='" + strDeclareInfoNum + "'";
            // No transaction is opened, so each statement takes effect on its own. An exception
            // after the first update returns false with that update already applied.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSqlDeclareInfo;
                cmd.ExecuteNonQuery();

                // Only declare type "1" touches the work deed and ZCRY_tbSigPic tables; other
                // types stop after the first update.
                if (dr["DeclareTypeNum"].ToString() == "1")
                {
                    DataTable dt = null;
                    BelralinDataAdapter da = null;
                    string workDeedNum = "";

                    //上报工作业绩时，判断是否关联工作业绩
                    strSqlDeclareInfo = "select WorkDeedNum from ZCRY_tbFirstRegWorkDeed where DeclareInfoNum ='" + strDeclareInfoNum + "'";
                    cmd.CommandText = strSqlDeclareInfo;

                    dt = new DataTable();
                    da = m_UserInfo.CreateDataAdapter(cmd);
                    m_UserInfo.DataAdapterFill(da, dt);
                    // Builds a comma-led list of quoted, escaped work deed numbers; for example,
                    // rows A and B give ,'A','B'.
                    foreach (DataRow drWorkDeed in dt.Rows)
                    {
                        workDeedNum = workDeedNum + ",'" + EscapeSqlText(drWorkDeed["WorkDeedNum"].ToString()) + "'";
                    }
                    if (workDeedNum != "")
                    {
                        // Drops the leading comma, turning ,'A','B' into 'A','B' for the IN list.
                        // With no linked rows the list stays empty and the work deed update is
                        // skipped.
                        workDeedNum = workDeedNum.Substring(1, workDeedNum.Length - 1);
                        strSqlDeclareInfo = "update ZCRY_tbWorkDeed set IsUpload = 1, UploadDate = '" + strreportdate + "' where WorkDeedNum in (" + workDeedNum + ")";
                        cmd.CommandText = strSqlDeclareInfo;
                        cmd.ExecuteNonQuery();
                    }

                    // Runs whether or not any work deeds were found, keyed by the same
                    // DeclareInfoNum.
                    strSqlDeclareInfo = "update ZCRY_tbSigPic set IsReported = 1 ,ReportDate = '" + strreportdate + "' where DeclareInfoNum ='" + strDeclareInfoNum + "'";
                    cmd.CommandText = strSqlDeclareInfo;
                    cmd.ExecuteNonQuery();
                    
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }
        /// <summary>
        /// Marks a corp user row as reported, then flags that user's uploads. Type 3 flags their
        /// work deeds; every other type value flags their credit records.
        /// </summary>
        public bool UpdateState_Credit(int type,DataRow dr
                            , out string strErrMsg)
        {

            BelralinCommand cmd = null;
            string strDeclareInfoNum = "";
            string strreportdate = DateTime.Now.ToString("yyyy-MM-dd");
            // Here the DeclareInfoNum column of dr holds the key that is matched against Row_GUID
            // in ZCRY_tbCorpUserInfo and against UserGUID in the upload tables.
            strDeclareInfoNum = EscapeSqlText(dr["DeclareInfoNum"].ToString());
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = "update ZCRY_tbCorpUserInfo set Is_Report = 1 ,Report_Date = '" + strreportdate 
                                    + "' where Row_GUID ='" + strDeclareInfoNum + "'";
                cmd.ExecuteNonQuery();

                if (type == 3)
                {
                    cmd.CommandText = "update ZCRY_tbWorkDeed set IsUpload = 1 ,UploadDate = '" + strreportdate 
                                    + "' where UserGUID ='" + strDeclareInfoNum + "'";
                    cmd.ExecuteNonQuery();
                }
                else
                {
                    cmd.CommandText = "update ZCRY_tbCreditRecord set IsUpload = 1 ,UploadDate = '" + strreportdate 
                                    + "' where UserGUID ='" + strDeclareInfoNum + "'";
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }
        /// <summary>
        /// Marks one exam self-report row as reported by matching dr's DeclareInfoNum against
        /// Row_GUID. This CorpIsReported flag is what DeleteRegTestInfo checks before deleting.
        /// </summary>
        public bool UpdateState_Exam(DataRow dr
                            , out string strErrMsg)
        {

            BelralinCommand cmd = null;
            string strDeclareInfoNum = "";
            string strreportdate = DateTime.Now.ToString("yyyy-MM-dd");
            strDeclareInfoNum = EscapeSqlText(dr["DeclareInfoNum"].ToString());
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = "update ZCRY_tbExamUserInfo set CorpIsReported = 1 ,CorpReportDate = '" + strreportdate 
                                    + "' where Row_GUID ='" + strDeclareInfoNum + "'";
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }
        
        /// <summary>
        /// Marks a single ZCRY_tbSigPic row as reported by its SigPicNum. It is the one-row
        /// counterpart of the bulk update UpdateState runs for declare type "1".
        /// </summary>
        public bool UpdateState_SigPic(DataRow dr
                                    , out string strErrMsg)
        {

            BelralinCommand cmd = null;
            string strDeclareInfoNum = "";
            string strreportdate = DateTime.Now.ToString("yyyy-MM-dd");
            strDeclareInfoNum = EscapeSqlText(dr["SigPicNum"].ToString());
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = "update ZCRY_tbSigPic set IsReported = 1 ,ReportDate = '" + strreportdate 
                                    + "' where SigPicNum ='" + strDeclareInfoNum + "'";
                cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }

        /// <summary>
        /// Loads everything the exam self-report form reads into one DataSet: several dictionaries,
        /// all users, the self-report row for strRow_GUID, and work-history and teaching records. A
        /// selflag column on those records marks which are linked to that report.
        /// </summary>
        public DataSet GetAddRegTestRecord(string strRow_GUID
                                        , string strPersonID
                                        , out string strErrMsg)
        {

            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataSet tempds = null;
            //执业资格证书证件类型
            string strSql = "select PersonCardTypeNum,PersonCardTypeName from ZCRY_tbPersonCardTypeDic order by PersonCardTypeNum";
            // 执业资格证书可申请的专业类类型
            string strSql1 = "select SpecialtyTypeNum,SpecialtyTypeName from ZCRY_tbSpecialtyTypeDic order by SpecialtyTypeNum";
            //人员基本信息
            string strSql2 = "select a.*,a.UserNum as PersonID,a.UserName as PERSONNAME,a.IDCard as PersonCard,(select PersonCardTypeNum from ZCRY_tbPersonCardTypeDic where IDTypeNum=a.IDTypeNum) as PersonCardTypeNum,(select EduLevelName from tbEduLevelDic where EduLevelNum = a.EduLevelNum) as EduLevelName,(select TechTitleName from tbTechTitleDic where TechTitleNum = a.TechTitleNum) as TechTitleName from tbUserInfo a order by SORTNUM";
            //人员考前自报信息
            string strSql3 = "select a.*,(select SpecialtyTypeName from ZCRY_tbSpecialtyTypeDic where SpecialtyTypeNum = a.SpecialtyTypeNum) as SpecialtyTypeName,(select nationName from ZCRY_tbNationDic where nationNum = a.nationNum) as nationName,(select TechTitleName from ZCRY_tbTechTitleDic where TechTitleNum = a.TechTitleNum) as TechTitleName,(select EduLevelName from ZCRY_tbEduLevelDic where EduLevelNum = a.EduLevelNum) as EduLevelName,(select SexName from ZCRY_tbSexDic where SexNum = a.SEX) as SexName from ZCRY_tbExamUserInfo a where a.Row_GUID='{0}'";
            //人员考前自报的工作经历

            string strSql6 = "";
            string strSql7 = "";
            // For "-1" the two queries have no WHERE clause and no GUID condition, so every user's
            // work-history and teaching rows come back with selflag 0.
            if (strRow_GUID == "-1")
            {
                strSql6 = "select 0 as selflag,t1.* from tbWorkhistory t1 left join tbTestworkhistory t2 on (t1.wsNum=t2.WSNum and t1.UserNum=t2.userNum ) ";
                strSql7 = "select 0 as selflag,t1.* from tbUserTeachthing t1 left join tbTestteachthing t2 ON (t1.teachthingnum=t2.teachthingnum and t1.UserNum=t2.userNum ) ";   
            }
            else
            {
                // Otherwise, a matched join makes t2.WSNum equal to t1.wsNum, so the ratio casts
                // to 1; for example, a linked work history 7 gives 7/7 = 1. An unmatched row has a
                // null t2, and its selflag comes back null.
                strSql6 = "select cast(t2.WSNum/t1.wsNum as int) as selflag,t1.* from tbWorkhistory t1 left join tbTestworkhistory t2 on (t1.wsNum=t2.WSNum and ExamUserRowGUID='{0}' and t1.UserNum=t2.userNum ) where t1.UserNum={1}";
                strSql7 = "select cast(t2.teachthingnum/t1.teachthingnum as int) as selflag,t1.* from tbUserTeachthing t1 left join tbTestteachthing t2 ON (t1.teachthingnum=t2.teachthingnum and ExamUserRowGUID='{0}' and t1.UserNum=t2.userNum ) where t1.UserNum={1}";   
            }
            string strSqlSex = "select * from ZCRY_tbSexDic";
            string strSqlNation = "select * from ZCRY_tbNationDic";
            string strSqlEduLevel = "select * from ZCRY_tbEduLevelDic";
            string strSqlSchoolDegree = "select * from ZCRY_tbSchoolDegreeDic";
            string strSqlTechTitle = "select * from ZCRY_tbTechTitleDic";
            // strSql3 is formatted even for "-1", so tbExamUserInfo receives whatever row carries
            // that GUID.
            strSql3 = string.Format(strSql3, EscapeSqlText(strRow_GUID));
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                // The formatting sits inside try, so a non-numeric strPersonID throws into the
                // catch and the method returns null with the parse message.
                if (strRow_GUID != "-1")
                {
                    strSql6 = string.Format(strSql6, EscapeSqlText(strRow_GUID), ToSqlNumber(strPersonID));
                    strSql7 = string.Format(strSql7, EscapeSqlText(strRow_GUID), ToSqlNumber(strPersonID));
                }
                tempds = new DataSet();
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                // One adapter is reused for every query. Each fill swaps the select text and loads
                // into a named table, and callers look tables up by these names.
                da = m_UserInfo.CreateDataAdapter(cmd);
                m_UserInfo.DataAdapterFill(da, tempds, "tbPersonCardTypeDic");
                da.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(da, tempds, "tbSpecialtyTypeDic");
                da.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(da, tempds, "tbPersonBaseInfo");
                da.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(da, tempds, "tbExamUserInfo");

                da.SelectCommand.CommandText = strSqlSex;
                m_UserInfo.DataAdapterFill(da, tempds, "tbSexDic");

                da.SelectCommand.CommandText = strSqlNation;
                m_UserInfo.DataAdapterFill(da, tempds, "tbNationDic");

                da.SelectCommand.CommandText = strSqlEduLevel;
                m_UserInfo.DataAdapterFill(da, tempds, "tbEduLevelDic");

                da.SelectCommand.CommandText = strSqlSchoolDegree;
                m_UserInfo.DataAdapterFill(da, tempds, "tbSchoolDegreeDic");

                da.SelectCommand.CommandText = strSql6;
                // UpdateRegeTestInfo reads tbTestWorkHistory and tbTestTeachThing by these names
                // and inserts only rows whose selflag is 1.
                m_UserInfo.DataAdapterFill(da, tempds, "tbTestWorkHistory");

                da.SelectCommand.CommandText = strSql7;
                m_UserInfo.DataAdapterFill(da, tempds, "tbTestTeachThing");

                da.SelectCommand.CommandText = strSqlTechTitle;
                m_UserInfo.DataAdapterFill(da, tempds, "tbTechTitleDic");
                return tempds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }

        /// <summary>
        /// Lists every exam self-report row, newest ProposerDate first. ROW_GUID is exposed as
        /// DeclareInfoNum and the reported flag is turned into Chinese yes or no text. Rows are
        /// then numbered from 1 in nIndex.
        /// </summary>
        public DataTable GetRegTestDataSet(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable tempdt = null;
            string strSql = "select a.ROW_GUID as DeclareInfoNum,a.ProposerDate,case a.CorpIsReported when 1 then '是' else '否' end as CorpIsReported,a.CorpReportDate,a.USERNAME as PersonName,a.IDCARD as PersonCard,a.SpecialtyTypeNum,a.PersonID,(select SpecialtyTypeName from ZCRY_tbSpecialtyTypeDic where SpecialtyTypeNum = a.SpecialtyTypeNum) as SpecialtyTypeName  from ZCRY_tbExamUserInfo a order by a.ProposerDate desc";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                tempdt = new DataTable();
                da = m_UserInfo.CreateDataAdapter(cmd);
                m_UserInfo.DataAdapterFill(da, tempdt);
                tempdt.TableName = "tbExamUserInfo";
                tempdt.Columns.Add("nIndex", typeof(int));
                for (int i = 0; i < tempdt.Rows.Count; i++)
                {
                    tempdt.Rows[i]["nIndex"] = i + 1;
                }
                return tempdt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }
        }

        /// <summary>
        /// Deletes an exam self-report together with its work-history and teaching links, but
        /// refuses once the report has been flagged as reported.
        /// </summary>
        public bool DeleteRegTestInfo(string strDeclareInfoNum
                                    , out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            object obj = null;
            string strSql1 = "delete from ZCRY_tbExamUserInfo where Row_GUID='{0}'";
            string strSql2 = "select CorpIsReported from ZCRY_tbExamUserInfo where Row_GUID='{0}'";
            string strSql3 = "delete from tbTestWorkHistory where ExamUserRowGUID='{0}'";
            string strSql4 = "delete from tbTestTeachThing where ExamUserRowGUID='{0}'";
            strSql1 = string.Format(strSql1, EscapeSqlText(strDeclareInfoNum));
            strSql2 = string.Format(strSql2, EscapeSqlText(strDeclareInfoNum));
            strSql3 = string.Format(strSql3, EscapeSqlText(strDeclareInfoNum));
            strSql4 = string.Format(strSql4, EscapeSqlText(strDeclareInfoNum));
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql2;
                obj = cmd.ExecuteScalar();
                // Only a stored 1 blocks the delete. A missing row (null) or DBNull lets it
                // continue, and in that case the first delete matches nothing.
                if (obj != null && obj != DBNull.Value && obj.ToString() == "1")
                {
                    strErrMsg = "当前申报信息已经上报，不能被删除！";
                    return false;
                }
                // The main row is removed before its links, each as a separate statement with no
                // transaction, so a failure partway leaves the earlier deletes applied.
                cmd.CommandText = strSql1;
                cmd.ExecuteNonQuery();
                cmd.CommandText = strSql3;
                cmd.ExecuteNonQuery();
                cmd.CommandText = strSql4;
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }

        }

        /// <summary>
        /// Removes a class dictionary entry by ClassNum. It returns true even if no row matched.
        /// </summary>
        public bool DeleteClassInfo(string strClassNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            string strSql1 = "delete from ZCRY_tbClassDic where ClassNum='{0}'";
           
            strSql1 = string.Format(strSql1,EscapeSqlText(strClassNum));
           
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
          
                cmd.CommandText = strSql1;
                cmd.ExecuteNonQuery();
              
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }

        }
        /// <summary>
        /// Saves an exam self-report by deleting the report row and all its link rows, then
        /// reinserting them. All of this runs in one transaction, so the old data stays if any step
        /// fails.
        /// </summary>
        public bool UpdateRegeTestInfo(string strID
                                    , string strPersonID
                                    , DataSet ds
                                    , out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction tran = null;
            BelralinCommand cmd = null;
            string strSql1 = "delete from ZCRY_tbExamUserInfo where Row_GUID='{0}'";
            string strSql2 = "delete from tbTestWorkHistory where ExamUserRowGUID='{0}'";
            string strSql3 = "delete from tbTestTeachthing where ExamUserRowGUID='{0}'";
            string strSql4 = "";
            string strSql5 = "insert into tbTestWorkHistory(WSNum, UserNum, UpFileNum, RegEngineerTypeNum, ExamUserRowGUID) values({0},{1},{2},{3},'{4}')";
            string strSql6 = "insert into tbTestTeachThing(TeachThingNum, UserNum,UpFileNum,RegEngineerTypeNum, ExamUserRowGUID) values({0},{1},{2},{3},'{4}')";

            ArrayList ExamUserInfoParameterList = new ArrayList();
            //执行插入或更新操作
            InitRegTestParamterList(strID, strPersonID, ds, ref ExamUserInfoParameterList, out strSql4);

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // The transaction is started after the command is created and then assigned to it,
                // so every statement below runs inside it.
                tran = m_UserInfo.BeginTransaction();
                cmd.Transaction = tran;

                // The three deletes clear the report row and every link row keyed by strID. As a
                // result, links deselected in the DataSet are gone and the selected ones are
                // rebuilt below.
                cmd.CommandText = string.Format(strSql1, EscapeSqlText(strID));
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format(strSql2, EscapeSqlText(strID));
                cmd.ExecuteNonQuery();

                cmd.CommandText = string.Format(strSql3, EscapeSqlText(strID));
                cmd.ExecuteNonQuery();

                cmd.CommandText = strSql4;
                foreach (IDataParameter parm in ExamUserInfoParameterList)
                {
                    cmd.Parameters.Add(parm);
                }
                cmd.ExecuteNonQuery();
                // Clearing the parameters keeps them off the string-formatted inserts that reuse
                // this command.
                cmd.Parameters.Clear();

                // Only rows with selflag 1 are inserted. Null selflag values print as empty text
                // and are skipped. UpFileNum and RegEngineerTypeNum are written as 0 for every
                // inserted row.
                foreach (DataRow dr in ds.Tables["tbTestWorkHistory"].Rows)
                {
                    if (dr["selflag"].ToString() == "1")
                    {
                        cmd.CommandText = string.Format(strSql5, ToSqlNumber(dr["WSNum"].ToString()), ToSqlNumber(strPersonID), "0","0",EscapeSqlText(strID));
                        cmd.ExecuteNonQuery();
                    }
                }

                foreach (DataRow dr in ds.Tables["tbTestTeachThing"].Rows)
                {
                    if (dr["selflag"].ToString() == "1")
                    {
                        cmd.CommandText = string.Format(strSql6, ToSqlNumber(dr["TeachThingNum"].ToString()), ToSqlNumber(strPersonID), "0","0",EscapeSqlText(strID));
                        cmd.ExecuteNonQuery();
                    }
                }

                // Commit happens only after every insert. Any exception above, including a
                // FormatException from ToSqlNumber, reaches the catch and rolls back the deletes
                // as well.
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (tran != null) tran.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The transaction is disposed first, then the command, and the connection is
                // closed last.
                if (tran != null) tran.Dispose();
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                tran = null;
                cmd = null;
            }
        }


        /// <summary>
        /// Replaces a class dictionary row by deleting on ClassNum and inserting the new values in
        /// one transaction. This works whether or not the class already existed.
        /// </summary>
        public bool UpdateClassInfo(string ClassNum
                            ,string ClassName
                            , string SortNum
                            , string SpecialtyTypeNum
                            , out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction tran = null;
            BelralinCommand cmd = null;
            string strSql1 = "delete from ZCRY_tbClassDic where ClassNum='{0}'";
            string strSql5 = "insert into ZCRY_tbClassDic(ClassNum, ClassName, SortNum, SpecialtyTypeNum) values('{0}','{1}',{2},{3})";
          

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                tran = m_UserInfo.BeginTransaction();
                cmd.Transaction = tran;

                cmd.CommandText = string.Format(strSql1, EscapeSqlText(ClassNum));
                cmd.ExecuteNonQuery();
                // ClassNum and ClassName go into quoted literals. SortNum and SpecialtyTypeNum
                // must parse as numbers, such as "3" and "12"; otherwise the exception rolls back
                // the delete.
                cmd.CommandText = string.Format(strSql5, EscapeSqlText(ClassNum), EscapeSqlText(ClassName), ToSqlNumber(SortNum), ToSqlNumber(SpecialtyTypeNum));
                cmd.ExecuteNonQuery();
                tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (tran != null) tran.Rollback();
                strErrMsg = ex.Message;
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
        /// Builds a manage-organ code from the company's stored location, the specialty and the
        /// client configuration. It returns false with a message when a required location part is
        /// missing.
        /// </summary>
        public bool GetManageOrganNum(string strSpecialtyTypeNum
                                    , out string strManageOrganNum
                                    , out string strErrMsg)
        {
            strManageOrganNum = "";
            strErrMsg = "";
            string strProvinceNum = "";
            string strCityNum = "";
            string strAdminAreaNum = "";

            BelralinCommand cmd = null;
            BelralinDataReader odr = null;
            if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = this.m_UserInfo.CreateCommand();

                // Queries the company rows. Only the first row is read, because the loop breaks
                // after it.
                cmd.CommandText =
                    "select (select PROVINCENUM from TBPROVINCEDIC  where STATENUM = a.StateNum) as PROVINCENUM,CityNum,AdminAreaNum from tbCorpBasicInfo a";

                odr = cmd.ExecuteReader();
                while (odr.Read())
                {
                    strCityNum = odr["CityNum"].ToString();
                    // Only one leading zero is removed: "05" becomes "5" and "005" becomes "05".
                    if (strCityNum.StartsWith("0"))
                    {
                        strCityNum = strCityNum.Substring(1);
                    }
                    strAdminAreaNum = odr["AdminAreaNum"].ToString();
                    // When Iszhcorp is 1, the province part is the fixed "99" instead of the
                    // looked-up PROVINCENUM.
                    if (this.m_UserInfo.Iszhcorp == 1)
                    {
                        strProvinceNum = "99";
                    }
                    else
                    {
                        strProvinceNum = odr["PROVINCENUM"].ToString();
                    }
                    break;
                }
                // The reader is closed and set to null here so the finally block does not close it
                // a second time.
                odr.Close();
                odr.Dispose();
                odr = null;

                // An empty city stops the method with an error before any code is built. This
                // includes the case where no company row exists, since the loop never runs.
                if (strCityNum == "")
                {
                    strErrMsg = "企业信息中所属地市为空，不能上报！";
                    return false;
                }
                // Only the VER_INDPROVINCE client type builds a longer code; any other client type
                // returns the province part alone.
                if (this.m_UserInfo.ZCRY_ClientType == "VER_INDPROVINCE")   //信用版
                {
                    if (strProvinceNum == "34")
                    {
                        // The district code must be exactly six characters. The same error text is
                        // returned whether it is empty or only the wrong length.
                        if (strAdminAreaNum == "" || strAdminAreaNum.Length != 6)
                        {
                            strErrMsg = "企业信息中所属区县为空，不能上报！";
                            return false;
                        }
                        // Joins the province, the stripped city and the last two district
                        // characters; for example, province "34", city "5" and district "123456"
                        // give "34556".
                        strManageOrganNum = strProvinceNum + strCityNum + strAdminAreaNum.Substring(4, 2);
                    }
                    else if (strProvinceNum == "41")
                    {
                        if (strAdminAreaNum == "" || strAdminAreaNum.Length != 6)
                        {
                            strErrMsg = "企业信息中所属区县为空，不能上报！";
                            return false;
                        }
                        // Ten listed district codes map to fixed seven-character codes. Any other
                        // district falls back to province plus city.
                        switch (strAdminAreaNum)
                        {
                            case "410181": strManageOrganNum = "4116050"; break;
                            case "410225": strManageOrganNum = "4116051"; break;
                            case "410482": strManageOrganNum = "4116052"; break;
                            case "410526": strManageOrganNum = "4116053"; break;
                            case "410728": strManageOrganNum = "4116054"; break;
                            case "411381": strManageOrganNum = "4116055"; break;
                            case "411481": strManageOrganNum = "4116056"; break;
                            case "411525": strManageOrganNum = "4116057"; break;
                            case "411628": strManageOrganNum = "4116058"; break;
                            case "411729": strManageOrganNum = "4116059"; break;
                            default: strManageOrganNum = strProvinceNum + strCityNum; break;
                        }

                    }
                    else if (this.m_UserInfo.ZCRY_ManageDeptNum == "47")     // 招标 投标
                    {
                        // Specialties "1", "2", "11" and "12" give "47". Every other value,
                        // including an empty string, gives "44".
                        if (strSpecialtyTypeNum != "1" && strSpecialtyTypeNum != "11"
                            && strSpecialtyTypeNum != "2" && strSpecialtyTypeNum != "12")
                        {
                            strManageOrganNum = "44";
                        }
                        else
                        {
                            strManageOrganNum = "47";
                        }
                    }
                    else
                    {
                        strManageOrganNum = strProvinceNum + strCityNum;
                    }
                }
                else
                {
                    // Outside VER_INDPROVINCE the city is still required above, but only the
                    // province part is returned.
                    strManageOrganNum = strProvinceNum;
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Covers the exception path, where the reader may still be open.
                if (odr != null)
                {
                    odr.Close();
                    odr.Dispose();
                }
                if (cmd != null) cmd.Dispose();
                cmd = null;
                odr = null;
                this.m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Fetches the named dictionary tables from the SigPic service as compressed bytes. Any
        /// table not already present in m_UserInfo.DidscDS is merged into it.
        /// </summary>
        public bool GetDictionaryDataSet(string[] dic
                                        , out string strErrMsg)
        {
            strErrMsg = "";
            Epdm.OperationLogic.SigPicService.SigPicService m_SigPicService = null;
            byte[] data = null;
            DataSet ds = null;
            try
            {
                m_SigPicService = m_UserInfo.GetSigPicService();
                data = m_SigPicService.GetDictionaryDataSet(dic, out strErrMsg);
                // A null byte array, or a null from DecompressDataSet, returns false with whatever
                // message the service or the decompression left in strErrMsg.
                if (data == null) return false;
                ds = Belralin.DecompressDataSet(data, ref strErrMsg);
                if (ds == null) return false;
                foreach (DataTable dt in ds.Tables)
                {
                    // A table whose name already exists is kept, not refreshed. Copy is needed
                    // because a DataTable cannot be added to a second DataSet while it still
                    // belongs to ds, which is disposed below.
                    if (!m_UserInfo.DidscDS.Tables.Contains(dt.TableName)) m_UserInfo.DidscDS.Tables.Add(dt.Copy());
                }
                return true;
            }
            catch (System.Exception)
            {
                // Every exception, whatever its cause, is reported with one message saying the
                // remote server cannot be reached, replacing any earlier text.
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                ds = null;
                data = null;
            }
        }

        /// <summary>
        /// Requests one page of results from the SigPic service and decompresses the reply into a
        /// DataSet. The page index, record count and page count are passed by reference, so values
        /// the service writes back reach the caller.
        /// </summary>
        public DataSet GetRepayPhotoSignatureDataSet(string strFilter
                                    , string strOrder
                                    , int nPageSize
                                    , ref int nPageIndex
                                    , ref int nRecordSetCount
                                    , ref int nPageCount
                                    , out string strErrMsg)
        {
            strErrMsg = "";
            Epdm.OperationLogic.SigPicService.SigPicService m_SigPicService = null;
            byte[] data = null;
            try
            {
                m_SigPicService = m_UserInfo.GetSigPicService();
                data = m_SigPicService.GetRepayPhotoSignatureDataSet(strFilter
                    , strOrder
                    , nPageSize
                    , ref nPageIndex 
                    , ref nRecordSetCount 
                    , ref nPageCount
                    , out strErrMsg);
                // A null reply returns null, with the service's message left in strErrMsg.
                if (data == null) return null;

                return Belralin.DecompressDataSet(data, ref strErrMsg);
            }
            catch (System.Exception)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                // The service object obtained above is disposed after the call, on both the return
                // and the catch paths.
                m_SigPicService.Dispose();
                m_SigPicService = null;
                data = null;
            }
        }

        /// <summary>
        /// Same paging flow as GetRepayPhotoSignatureDataSet, with two default filters sent ahead
        /// of strFilter to the service's GetRegPeopleQueryDataSet.
        /// </summary>
        public DataSet GetRegPeopleQueryDataSet(string strDefaultFilter1
                                                , string strDefaultFilter2
                                                , string strFilter
                                                , string strOrder
                                                , int nPageSize
                                                , ref int nPageIndex
                                                , ref int nRecordSetCount
                                                , ref int nPageCount
                                                , out string strErrMsg)
        {
            strErrMsg = ""; Epdm.OperationLogic.SigPicService.SigPicService m_SigPicService = null;
            byte[] data = null;
            try
            {
                m_SigPicService = m_UserInfo.GetSigPicService();
                data = m_SigPicService.GetRegPeopleQueryDataSet(strDefaultFilter1
                    , strDefaultFilter2
                    , strFilter
                    , strOrder
                    , nPageSize
                    , ref nPageIndex
                    , ref nRecordSetCount
                    , ref nPageCount
                    , out strErrMsg);
                if (data == null) return null;

                // The decompressed DataSet is returned directly, so a null from DecompressDataSet
                // reaches the caller as null.
                return Belralin.DecompressDataSet(data, ref strErrMsg);
            }
            catch (System.Exception)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                m_SigPicService.Dispose();
                m_SigPicService = null;
                data = null;
            }
        }

        /// <summary>
        /// Doubles every single quote so text stays inside a single-quoted SQL literal; for
        /// example, it's becomes it''s. Null is returned as null, which string.Format then writes
        /// as empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null) return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Parses the string with invariant culture and writes it back in invariant form, so only a
        /// plain number reaches the SQL text. For example, "1,234.50" gives "1234.50" and " 7 "
        /// gives "7". Non-numeric text throws FormatException and null throws
        /// ArgumentNullException.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            decimal number = decimal.Parse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture);
            return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
