/*
 * Writes and reads declaration records through the shared connection object m_UserInfo. Every
 * write method opens the connection, runs its statements in one transaction, and closes the
 * connection in a finally block. Two sort-number methods push edited SortNum values from a
 * DataTable back into one of four fixed tables, picking the key columns by the table's name.
 * SaveHeNanSingleData creates or renumbers a tbUpfile row and rewrites the project, technical
 * staff and image rows keyed by that number; ReadHeNanSingleDataSet loads them back with
 * dictionary names joined in. SaveHN_SingleCorpProjectInfo replaces the project row from the first
 * row of a table, skipping its EconTypeName column, and ReadHeNanSinglePrintDataSet loads project
 * and staff data with extra text columns for printing.
 */
using System;

using System.Data;


namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {

        #region 北京 修改序号


        /// <summary>
        /// Writes each row's SortNum back to the table named by table.TableName, limited to the
        /// given case. The name is matched against four table names without regard to case, and the
        /// match decides which columns form the WHERE key. All rows share one transaction, so one
        /// failed statement rolls back every earlier update and the method returns false with the
        /// exception message. An empty table runs no statements, commits and returns true.
        /// </summary>
        public bool UpdateBJApYearCheckSortNum(string strCaseNum, System.Data.DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction myTransaction = null;
            BelralinCommand myCommand = null;
            // If the connection cannot be opened, the method returns false with InitConnection's
            // message before any command or transaction exists, so the finally block below is
            // never reached.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                // Binding the command to the transaction makes every update in the loop part of
                // one commit or rollback.
                myTransaction = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTransaction;
                foreach (System.Data.DataRow dr in table.Rows)
                {
                    // The same command object is reused for every row, so the previous row's
                    // parameters are cleared before the new ones are added.
                    myCommand.Parameters.Clear();
                    #region 法人库
                    if (String.Compare(table.TableName, "BJ_ZZJDJC_CorpCertInfo", true) == 0)
                    {

                        // The table name goes into the SQL as written in TableName, whatever its
                        // case, while every value is passed as a parameter. CaseNum comes from
                        // strCaseNum rather than the row, so each update stays within the current
                        // case.
                        myCommand.CommandText = string.Format("update {0} set SortNum=@SortNum where CaseNum=@CaseNum and CertNum=@CertNum"
                            , table.TableName);
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strCaseNum));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dr["CertNum"]));
                    }
                    #endregion

                    #region 主要人员库
                    else if (String.Compare(table.TableName, "BJ_ZZJDJC_UserInfo", true) == 0)
                    {
                        // Here a row is found by UserNum together with UserType, so the DataTable
                        // must carry both columns; otherwise the indexer throws and the whole
                        // batch rolls back.
                        myCommand.CommandText = string.Format("update {0} set SortNum=@SortNum where CaseNum=@CaseNum and UserNum=@UserNum and UserType=@UserType"
                                , table.TableName);
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strCaseNum));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserType", dr["UserType"]));
                    }
                    #endregion

                    #region 注册人员库
                    else if (String.Compare(table.TableName, "BJ_ZZJDJC_RegUserInfo", true) == 0)
                    {
                        // Rows are keyed by UserNum together with RegEngineerTypeNum, so rows
                        // sharing a UserNum but differing in RegEngineerTypeNum get their sort
                        // numbers separately.
                        myCommand.CommandText = string.Format("update {0} set SortNum=@SortNum where CaseNum=@CaseNum and UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum"
                                                                 , table.TableName);
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strCaseNum));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"]));
                    }
                    #endregion

                    #region 业绩库
                    else if (String.Compare(table.TableName, "BJ_ZZJDJC_Op", true) == 0)
                    {
                        // Rows are keyed by OpNum together with ProjectType, both read from the
                        // incoming row.
                        myCommand.CommandText = string.Format("update {0} set SortNum=@SortNum where CaseNum=@CaseNum and OpNum=@OpNum and ProjectType=@ProjectType"
                               , table.TableName);
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strCaseNum));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", dr["ProjectType"]));
                    }
                    #endregion
                    // Each row's update runs at once inside the open transaction, but nothing
                    // becomes permanent until the commit after the loop.
                    myCommand.ExecuteNonQuery();
                }
                myTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // myTransaction is still null if CreateCommand or BeginTransaction itself threw,
                // so a rollback is only tried once a transaction exists.
                if (myTransaction != null)
                    myTransaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on success and failure alike: the transaction and command are
                // disposed before the connection is closed.
                if (myTransaction != null)
                    myTransaction.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                m_UserInfo.CloseConnection();
                myTransaction = null;
                myCommand = null;
            }
        }


        #endregion 修改序号

        #region 日常审核 修改序号

        /// <summary>
        /// Works exactly like UpdateBJApYearCheckSortNum, with the same four key layouts, but
        /// matches table names with the BJ_RCSHZ_ prefix instead of BJ_ZZJDJC_.
        /// </summary>
        public bool UpdateBJApYearCheckSortNum2(string strCaseNum, System.Data.DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction myTransaction = null;
            BelralinCommand myCommand = null;
            // A failed connection returns false with its message before the try block, so there is
            // nothing to release.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myTransaction = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTransaction;
                foreach (System.Data.DataRow dr in table.Rows)
                {
                    // The shared command's parameters are cleared for each row, as in the first
                    // method.
                    myCommand.Parameters.Clear();
                    #region 法人库
                    if (String.Compare(table.TableName, "BJ_RCSHZ_CorpCertInfo", true) == 0)
                    {

                        myCommand.CommandText = string.Format("update {0} set SortNum=@SortNum where CaseNum=@CaseNum and CertNum=@CertNum"
                            , table.TableName);
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strCaseNum));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", dr["CertNum"]));
                    }
                    #endregion

                    #region 主要人员库
                    else if (String.Compare(table.TableName, "BJ_RCSHZ_UserInfo", true) == 0)
                    {
                        myCommand.CommandText = string.Format("update {0} set SortNum=@SortNum where CaseNum=@CaseNum and UserNum=@UserNum and UserType=@UserType"
                                , table.TableName);
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strCaseNum));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserType", dr["UserType"]));
                    }
                    #endregion

                    #region 员工库
                    else if (String.Compare(table.TableName, "BJ_RCSHZ_RegUserInfo", true) == 0)
                    {
                        myCommand.CommandText = string.Format("update {0} set SortNum=@SortNum where CaseNum=@CaseNum and UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum"
                                                                 , table.TableName);
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strCaseNum));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"]));
                    }
                    #endregion

                    #region 业绩库
                    else if (String.Compare(table.TableName, "BJ_RCSHZ_Op", true) == 0)
                    {
                        myCommand.CommandText = string.Format("update {0} set SortNum=@SortNum where CaseNum=@CaseNum and OpNum=@OpNum and ProjectType=@ProjectType"
                               , table.TableName);
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strCaseNum));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"]));
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", dr["ProjectType"]));
                    }
                    #endregion
                    // As in the first method, one failing row rolls back every row written before
                    // it in this call.
                    myCommand.ExecuteNonQuery();
                }
                myTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (myTransaction != null)
                    myTransaction.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTransaction != null)
                    myTransaction.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                m_UserInfo.CloseConnection();
                myTransaction = null;
                myCommand = null;
            }
        }

        #endregion 日常审核 修改序号

        #region 河南专项单项
        /// <summary>
        /// 保存实体属性
        /// </summary>

        public bool SaveHeNanSingleData(ref string strID, string strUpFileName, string strOwnerCity, string strHNAdminAreaNum, DataSet ds, out string strErrMsg)
        {
            // Saves one declaration. When strID is empty or "-1" it inserts a new tbUpfile row
            // numbered max+1; otherwise it updates the existing row and moves it to a fresh max+1
            // number. In both cases the child rows are deleted and rebuilt from the three tables
            // of ds, and strID returns the number they were written under. On any failure the
            // transaction is rolled back, strID is restored to the value passed in, and false is
            // returned with the message.
            strErrMsg = "";
            // Kept so the caller's ID can be restored if anything fails after strID has been
            // reassigned.
            string strOldID = strID;
            BelralinTransaction myTransaction = null;
            BelralinCommand myCommand = null;
            object s;
            string strMax;

            string strSql = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values(@UpFileNum,@UpFileTypeNum,@UpFileName,@CreateDate,@UserNum,@OwnerCity)";
            string strHNSingProject = "INSERT INTO HN_SingleProject(Row_GUID,RecordNum,CorpName,EconTypeNum,LegalMan,LegalManPhone,LegalManMobile,OpTechMan,OpTechManPhone,OpTechManMobile,BargainSignDate,DesignFees,OpName,BuildAddress,OpSize,CertCode,TitleLevel,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName,HNAdminAreaNum,RegNumber) values(@Row_GUID,@RecordNum,@CorpName,@EconTypeNum,@LegalMan,@LegalManPhone,@LegalManMobile,@OpTechMan,@OpTechManPhone,@OpTechManMobile,@BargainSignDate,@DesignFees,@OpName,@BuildAddress,@OpSize,@CertCode,@TitleLevel,@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName,@HNAdminAreaNum,@RegNumber)";
            string strHNSingTech = "INSERT INTO HN_SingleTechPeople(Row_GUID,RecordNum,TechTitleNum,UserNum,UserName,Sex,RegSealNum,SpecialtyName,IDCard,SortNum,RegEngineerTypeNum,WorkYear) values (@Row_GUID,@RecordNum,@TechTitleNum,@UserNum,@UserName,@Sex,@RegSealNum,@SpecialtyName,@IDCard,@SortNum,@RegEngineerTypeNum,@WorkYear)";
            string strHNSingBargainImage = "INSERT INTO HN_SingleBargainImage(Row_GUID,RecordNum,BargainImage,ImgIndex) values(@Row_GUID,@RecordNum,@BargainImage,@ImgIndex)";
            string strFullCorpCode = "";
            string barCode = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                strFullCorpCode = m_UserInfo.FullCorpCode;
                // The bar code is "01", then the full corporation code, then the first eight
                // characters of CorpCode, then a 12-digit timestamp from two-digit year down to
                // second. A CorpCode shorter than eight characters makes Substring throw before
                // any transaction exists, which lands in the catch. One bar code is shared by
                // every project row saved in this call.
                barCode = "01" + strFullCorpCode + m_UserInfo.CorpCode.Substring(0, 8) + DateTime.Now.ToString("yyMMddHHmmss");
                // Assumes an edit until the new-record branch below clears it.
                bool b_Edit = true;
                myTransaction = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTransaction;

                // An empty ID or "-1" means no tbUpfile row exists yet for this declaration.
                if (strID == "" || strID == "-1")
                {
                    #region 插入tbUpfile
                    myCommand.CommandText = "select max(upfileNum) from tbupfile";
                    s = myCommand.ExecuteScalar();
                    // The next number is the current maximum plus one. An empty table (null or
                    // DBNull) or a maximum of zero or less gives 1. For example, a maximum of 41
                    // gives "42".
                    if (s != null && s != DBNull.Value && int.Parse(s.ToString()) > 0)
                        strMax = (int.Parse(s.ToString()) + 1).ToString();
                    else
                        strMax = "1";
                    myCommand.CommandText = strSql;
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strMax));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileTypeNum", 24));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", m_UserInfo.UserID));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    myCommand.ExecuteNonQuery();

                    // From here on strID holds the new number, and clearing b_Edit skips the
                    // renumbering block below because this row is already new.
                    strID = strMax;
                    b_Edit = false;
                    #endregion 插入tbUpfile
                }

                // All three child tables are emptied for this number before reinsertion, so a save
                // replaces the earlier rows instead of adding to them. For a new record this only
                // removes rows that already carried the new number. For an edit the deletes use
                // the old number, before the renumbering below.
                myCommand.Parameters.Clear();
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                myCommand.CommandText = "delete from HN_SingleTechPeople  where RecordNum=@RecordNum";
                myCommand.ExecuteNonQuery();
                myCommand.CommandText = "delete from HN_SingleProject where RecordNum=@RecordNum";
                myCommand.ExecuteNonQuery();
                myCommand.CommandText = "delete from HN_SingleBargainImage where RecordNum=@RecordNum";
                myCommand.ExecuteNonQuery();

                // For an existing record the tbUpfile row gets a fresh date, user, name and city,
                // and its SENDSUCCESSTIME is cleared to null.
                if (b_Edit == true)
                {
                    #region 编辑重改tbUpfile里的数据
                    myCommand.Parameters.Clear();
                    myCommand.CommandText = "update tbUpFile set CreateDate=@CreateDate,UserNum=@UserNum,UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum";
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", m_UserInfo.UserID));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    myCommand.ExecuteNonQuery();

                    myCommand.Parameters.Clear();
                    // The edited row is then moved to the current maximum plus one, using the same
                    // rule as the insert branch.
                    myCommand.CommandText = "select max(upfileNum) from tbupfile";
                    s = myCommand.ExecuteScalar();
                    if (s != null && s != DBNull.Value && int.Parse(s.ToString()) > 0)
                        strMax = (int.Parse(s.ToString()) + 1).ToString();
                    else
                        strMax = "1";
                    // For example, editing record 5 while the largest number is 9 moves the row to
                    // 10, and all child rows below are inserted under 10. So strID changes for the
                    // caller even on an edit.
                    myCommand.CommandText = "update  tbupfile set UpFileNum=@NewUpFileNum where UpFileNum =@UpFileNum ";
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@NewUpFileNum", strMax));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    myCommand.ExecuteNonQuery();
                    strID = strMax;
                    #endregion
                }
                // Each project row is inserted under strID with a new braced GUID string as
                // Row_GUID and the shared bar code. The caller's city and area number are used in
                // place of any such values the row carries. A missing table name in ds throws and
                // rolls everything back.
                foreach (DataRow dr in ds.Tables["HN_SingleProject"].Rows)
                {
                    myCommand.Parameters.Clear();
                    myCommand.CommandText = strHNSingProject;
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", dr["EconTypeNum"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManPhone", dr["LegalManPhone"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalManMobile", dr["LegalManMobile"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpTechMan", dr["OpTechMan"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManPhone", dr["OpTechManPhone"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManMobile", dr["OpTechManMobile"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BargainSignDate", dr["BargainSignDate"],2));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@DesignFees", dr["DesignFees"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpName", dr["OpName"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", dr["OpSize"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", dr["TitleLevel"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", barCode));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr["StateNum"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", dr["ReportDate"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityName", dr["CityName"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@HNAdminAreaNum", strHNAdminAreaNum));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegNumber", dr["RegNumber"]));
                    myCommand.ExecuteNonQuery();
                }
                // 技术人员表
                DataView dv = new DataView(ds.Tables["HN_SingleTechPeople"]);
                // Staff are numbered in order of title name, then specialty name, so the source
                // table must include a TechTitleName column, as the data set loaded by
                // ReadHeNanSingleDataSet does through its join.
                dv.Sort = "TechTitleName asc,SpecialtyName asc";
                int i = 0;

                foreach (DataRowView drv in dv)
                {
                    i = i + 1;
                    // The running number is written into the caller's row through the view as well
                    // as into the inserted row, so ds keeps the new numbering even if the save
                    // later fails. Changing SortNum does not reorder the view because it is not a
                    // sort key. For example, three staff sorted A, B, C get 1, 2 and 3.
                    drv["SortNum"] = i;
                    myCommand.Parameters.Clear();
                    myCommand.CommandText = strHNSingTech;
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drv["UserNum"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drv["UserName"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", drv["TechTitleNum"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", drv["SpecialtyName"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Sex", drv["Sex"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drv["IDCard"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", drv["RegSealNum"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", drv["RegEngineerTypeNum"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", drv["WorkYear"]));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drv["SortNum"]));
                    myCommand.ExecuteNonQuery();
                }
                dv.Dispose();
                dv = null;

                // 委托书图片
                foreach (DataRow dr in ds.Tables["HN_SingleBargainImage"].Rows)
                {
                    // Image rows are inserted in source table order, each keeping its own
                    // ImgIndex, under the same strID as the project and staff rows.
                    myCommand.Parameters.Clear();
                    myCommand.CommandText = strHNSingBargainImage;
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B")));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BargainImage", dr["BargainImage"], 1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImgIndex", dr["ImgIndex"]));
                    myCommand.ExecuteNonQuery();
                }
                // Only here do the deletes, the tbUpfile change and all inserts become permanent
                // together.
                myTransaction.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (myTransaction != null)
                    myTransaction.Rollback();
                // The rollback also undoes any new or renumbered tbUpfile row, so the caller gets
                // back the original ID, which matches the database again.
                strID = strOldID;
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTransaction != null)
                    myTransaction.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                myTransaction = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 读取
        /// </summary>
        public System.Data.DataSet ReadHeNanSingleDataSet(string strRecordNum, out string strErrMsg)
        {
            // Loads the three child tables for one record into a new DataSet, each under its own
            // table name. EconTypeName, TechTitleName, SexName and RegEngineerTypeName are joined
            // from the dictionary tables. Returns null with a message if the connection fails or a
            // query throws.
            strErrMsg = "";
            System.Data.DataSet yytSet = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDataAdapter = null;

            string strHNSingleProject = "select A.*,B.EconTypeName from HN_SingleProject A left join tbEconTypeDic B" +
                "        on A.EconTypeNum =B.EconTypeNum where A.RecordNum=@RecordNum ";

            // Left joins keep staff rows whose title, sex or engineer type has no dictionary
            // entry, leaving those names null. Ordering by SortNum returns staff in the order
            // SaveHeNanSingleData numbered them.
            string strHNSingleTech = "select A.*,B.TechTitleName,C.SexName,D.RegEngineerTypeName from HN_SingleTechPeople A left join tbTechTitleDic B" +
              "       on A.TechTitleNum        =B.TechTitleNum " +
              " left join tbSexDic C" +
              "       on A.Sex        =C.SexNum " +
               " left join tbRegEngineerTypeDic D" +
                 "       on A.RegEngineerTypeNum        =D.RegEngineerTypeNum" +
              " where A.RecordNum=@RecordNum order by SortNum";
            string strHNSingleBargainImage = "select * from HN_SingleBargainImage where RecordNum=@RecordNum ";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = strHNSingleProject;
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                // The single @RecordNum parameter stays attached to the select command, so all
                // three queries below reuse it after only their text is swapped.
                myDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strRecordNum));


                yytSet = new DataSet();
                // Each fill goes into its own named table, matching the table names
                // SaveHeNanSingleData reads from ds.
                m_UserInfo.DataAdapterFill(myDataAdapter, yytSet, "HN_SingleProject");
                myDataAdapter.SelectCommand.CommandText = strHNSingleTech;
                m_UserInfo.DataAdapterFill(myDataAdapter, yytSet, "HN_SingleTechPeople");
                myDataAdapter.SelectCommand.CommandText = strHNSingleBargainImage;
                m_UserInfo.DataAdapterFill(myDataAdapter, yytSet, "HN_SingleBargainImage");
                return yytSet;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (yytSet != null)
                    yytSet.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                yytSet = null;
                // The adapter is released through m_UserInfo before the connection is closed, on
                // success and failure alike.
                m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }
        }


        #endregion 河南专项单项

        #region 打印工程汇总表

        /// <summary>
        /// Replaces the HN_SingleProject row of a record with the first row of dt. Returns 1 on
        /// success, 0 when the connection or any statement fails (after showing the error in a
        /// message box), and -1 when the user declines to change an already sent record. strBarCode
        /// comes back empty unless a new bar code was made.
        /// </summary>
        public int SaveHN_SingleCorpProjectInfo(string strID, System.Data.DataTable dt, out string strBarCode)
        {
            strBarCode = "";
            string strErrMsg = "";

            string strSql = "";
            BelralinCommand myCommand = null;
            BelralinTransaction myTransaction = null;
            object obj = null;

            // On connection failure the message is shown here and 0 returned; no error text goes
            // back to the caller.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                System.Windows.Forms.MessageBox.Show(strErrMsg, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return 0;
            }

            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myTransaction = m_UserInfo.BeginTransaction();

                myCommand.Transaction = myTransaction;
                myCommand.Parameters.Clear();
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                myCommand.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UpFileNum";
                obj = myCommand.ExecuteScalar();

                // A non-null SENDSUCCESSTIME means the record has a send time, so the user must
                // confirm before it is changed. Declining returns -1 before anything has been
                // written.
                if (obj != null && obj != DBNull.Value)
                {
                    if (System.Windows.Forms.MessageBox.Show("该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return -1;
                    }
                    // Same layout as the bar code in SaveHeNanSingleData: "01", the full
                    // corporation code, the first eight characters of CorpCode, then the time to
                    // the second.
                    strBarCode = "01" + m_UserInfo.FullCorpCode + m_UserInfo.CorpCode.Substring(0, 8) + System.DateTime.Now.ToString("yyMMddHHmmss");

                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                    myCommand.CommandText = "Update HN_SingleProject set BarCode=@BarCode where RecordNum=@RecordNum";
                    myCommand.ExecuteNonQuery();

                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    // Clears SENDSUCCESSTIME together with SendType, so on the next save the check
                    // above finds null and asks nothing.
                    myCommand.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null,SendType=null where UPFILENUM=@UpFileNum";
                    myCommand.ExecuteNonQuery();
                }

                myCommand.Parameters.Clear();
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                // The old project row is deleted and rebuilt from dt inside the same transaction,
                // so a failed insert brings it back on rollback.
                myCommand.CommandText = "delete from HN_SingleProject where RecordNum=@RecordNum";
                myCommand.ExecuteNonQuery();
                myCommand.Parameters.Clear();

                strSql = "insert into HN_SingleProject({0}) values({1})";
                string strFields = "";
                string strParaName = "";
                // The column and parameter lists come from dt's own columns, skipping
                // EconTypeName, which the read queries take from tbEconTypeDic. For example,
                // columns RecordNum, CorpName and EconTypeName give "[RECORDNUM],[CORPNAME]" and
                // "@RecordNum,@CorpName".
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename")
                        continue;

                    strFields = strFields + ",[" + dc.ColumnName.ToUpper() + "]";
                    strParaName = strParaName + ",@" + dc.ColumnName;

                }
                // Each name was added with a leading comma, so the first character is dropped. If
                // dt has no other columns, the empty string makes Substring throw and the save
                // fails.
                strFields = strFields.Substring(1);
                strParaName = strParaName.Substring(1);

                strSql = string.Format(strSql, strFields, strParaName);
                myCommand.CommandText = strSql;

                // Values come only from dt.Rows[0], so any further rows are ignored. An empty dt
                // throws here and the delete above is rolled back.
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename")
                        continue;

                    if (dc.ColumnName.ToLower() == "barcode")
                    {
                        // A freshly made bar code replaces the one carried in the row; otherwise
                        // the row's own value is kept.
                        if (strBarCode != "")
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), strBarCode));
                        else
                            myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName]));
                    }
                    else
                        myCommand.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName]));

                }


                myCommand.ExecuteNonQuery();

                myTransaction.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (myTransaction != null)
                    myTransaction.Rollback();
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                if (myTransaction != null)
                    myTransaction.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                m_UserInfo.CloseConnection();
                myTransaction = null;
                myCommand = null;
            }
        }

        #endregion

        #region 河南打印程序

        /// <summary>
        /// Loads the project and staff rows for printing, like ReadHeNanSingleDataSet but without
        /// images or sex names, and adds StrBargainSignDate and StrReportDate text columns to the
        /// project table. Returns null with a message on connection failure or any exception,
        /// including a date column that does not hold DateTime values.
        /// </summary>
        public System.Data.DataSet ReadHeNanSinglePrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            System.Data.DataSet yytSet = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myDataAdapter = null;

            string strHNSingleProject = "select A.*,B.EconTypeName from HN_SingleProject A " +
                " left join tbEconTypeDic B" +
                "        on A.EconTypeNum =B.EconTypeNum where A.RecordNum=@RecordNum ";

            // SortNum is also selected as Node so the staff table has a Node column for the
            // renumbering below.
            string strHNSingleTech = "select A.*,B.TechTitleName,A.SortNum as Node,C.RegEngineerTypeName from HN_SingleTechPeople A left join tbTechTitleDic B" +
              "       on A.TechTitleNum        =B.TechTitleNum " +
            " left join tbRegEngineerTypeDic C" +
                 "       on A.RegEngineerTypeNum        =C.RegEngineerTypeNum" +
              " where A.RecordNum=@RecordNum order by SortNum";
           
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = strHNSingleProject;
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));


                yytSet = new DataSet();
                m_UserInfo.DataAdapterFill(myDataAdapter, yytSet, "HN_SingleProject");
                myDataAdapter.SelectCommand.CommandText = strHNSingleTech;
                m_UserInfo.DataAdapterFill(myDataAdapter, yytSet, "HN_SingleTechPeople");
               
                // Each text column is added only if absent, because adding a column whose name
                // already exists in the table would throw.
                if (!yytSet.Tables["HN_SingleProject"].Columns.Contains("StrBargainSignDate"))
                    yytSet.Tables["HN_SingleProject"].Columns.Add("StrBargainSignDate", typeof(string));
                if (!yytSet.Tables["HN_SingleProject"].Columns.Contains("StrReportDate"))
                    yytSet.Tables["HN_SingleProject"].Columns.Add("StrReportDate", typeof(string));
                DateTime dateTime;
                string strValues;

                foreach (DataRow dr in yytSet.Tables["HN_SingleProject"].Rows)
                {
                    // A null date leaves its text column null; a sign date becomes yyyy-MM-dd
                    // text.
                    if (dr["BargainSignDate"] != DBNull.Value)
                        dr["StrBargainSignDate"] = ((DateTime)dr["BargainSignDate"]).ToString("yyyy-MM-dd");
                    if (dr["ReportDate"] != DBNull.Value)
                    {
                       dateTime=(DateTime)dr["ReportDate"];
                        // The report date is split into year, month and day strings, each passed
                        // through a UserInfo helper and joined with the year, month and day
                        // characters.
                        strValues = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(dateTime.ToString("yyyy")), UserInfo.GetChineseMonth(dateTime.ToString("MM")), UserInfo.GetChineseDay(dateTime.ToString("dd")));
                         dr["StrReportDate"] =strValues;
                    }                  


                }
                // Node is overwritten with 1 to n in row order, which follows SortNum, so the
                // printed numbering has no gaps even if the stored sort numbers do. For example,
                // stored 1, 3, 4 print as 1, 2, 3.
                for (int i = 0; i < yytSet.Tables["HN_SingleTechPeople"].Rows.Count; i++)
                {
                   yytSet.Tables["HN_SingleTechPeople"].Rows[i]["Node"] = i + 1;
                }
               
                return yytSet;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (yytSet != null)
                    yytSet.Dispose();
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                yytSet = null;
                // The adapter and connection are released here whether the load succeeded or not.
                m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter = null;
            }
        }
        #endregion
    }
}
