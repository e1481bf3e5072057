/*
 * Saves, renumbers and reads out-of-province design filing records for Gansu in a database reached
 * through m_UserInfo. Each method opens the connection with InitConnection, closes it in its
 * finally block, and runs its writes inside one transaction that is committed only after every
 * statement succeeds. A record is keyed by a tbUpfile number (RecordNum) and owns one or more
 * GS_RecCorpBasicInfo rows and any number of GS_RecTechPeople rows. The save methods delete a
 * record's child rows and insert them again, and build a barcode from a corp code, the current
 * year and month, a literal "12" and a six-digit sequence. ReadGanSuPrintDataSet reloads a record
 * and adds text and check-mark columns for printing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 甘肃外省设计备案管理模块
    /// </summary>
    public partial class OutProRecordManagerClass_GanSu
    {
        #region 保存甘肃外省设计备案表数据
        /// <summary>
        /// 保存甘肃省外省设计备案表数据
        /// </summary>
        /// <param name="strID">申报纪录ID</param>
        /// <param name="strUpFileName">上传文件名称</param>
        /// <param name="strOwnerCity">设计企业所在地</param>
        /// <param name="ds">数据集</param>
        /// <param name="strErrMsg">传出错误信息</param>
        /// <returns>成功返回true，否则返回false</returns>
        public bool SaveGanSuOutProRecordData(ref string strID, string strUpFileName, string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            // strOldID keeps the caller's value so the catch block can restore strID when the save
            // fails after strID has been reassigned.
            strErrMsg = "";
            string strOldID = strID;
            BelralinTransaction ts = null;//事务对象
            BelralinCommand cmd = null;//SQL命令对象
            object obj = null;
            string strMaxID = "";
            // {0}, {1}, {2} and {3} are filled by string.Format once the new number is known; file
            // name and city go in as parameters.
            string strUploadInfoSql = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) "
            + "values({0},{1},@UpFileName,'{2}',{3},@OwnerCity)";
            // One row is inserted per row of the incoming GS_RecCorpBasicInfo table, all under the
            // same RecordNum and barcode.
            string strCorpSql = "INSERT INTO GS_RecCorpBasicInfo(Row_GUID,RecordNum,CorpName,Address,"
            + "CertTradeRange,CertCode,PostCode,LinkMan,LinkPhone,IsSetBranch,BranchHeadPhone,IsBranchReg,BranchRegAvailableDate,"
            + "BuildCorpName,BuildProjectName,BuildProjectType,BuildLinkMan,BuildLinkPhone,TheProjectSituation,FileNumber,"
            + "LandLicenseNum,LandLicenseDepart,ProjectLicenseNum,ProjectLicenseDepart,IsFormatBargain,BargainSignDate,"
            + "BearTaskRange,BearTaskScale,ProjectHeader,ProjectHeaderTitle,LegalMan,EconTypeNum,BarCode,CorpCode,StateNum,OwnerCity,ReportDate,CityNum,CityName) "
            +"values(@Row_GUID,@RecordNum,@CorpName,@Address,@CertTradeRange,@CertCode,@PostCode,@LinkMan,@LinkPhone,@IsSetBranch,"
            +"@BranchHeadPhone,@IsBranchReg,@BranchRegAvailableDate,@BuildCorpName,@BuildProjectName,@BuildProjectType,@BuildLinkMan,"
            +"@BuildLinkPhone,@TheProjectSituation,@FileNumber,@LandLicenseNum,@LandLicenseDepart,@ProjectLicenseNum,@ProjectLicenseDepart,"
            + "@IsFormatBargain,@BargainSignDate,@BearTaskRange,@BearTaskScale,@ProjectHeader,@ProjectHeaderTitle,@LegalMan,@EconTypeNum,"
            + "@BarCode,@CorpCode,@StateNum,@OwnerCity,@ReportDate,@CityNum,@CityName)";
            // SortNum is not read from the caller's value; the loop below numbers it before each
            // insert.
            string strTechSql = "INSERT INTO GS_RecTechPeople(Row_GUID,RecordNum,UserNum,UserName,Sex,Age,BirthDay,"
            +"TechTitleNum,SpecialtyName,IDCard,SortNum,TitleQualification) "
            +"values (@Row_GUID,@RecordNum,@UserNum,@UserName,@Sex,@Age,@BirthDay,"
            +"@TechTitleNum,@SpecialtyName,@IDCard,@SortNum,@TitleQualification)";

            // strMaxBarCode grows from prefix to full barcode; strBarCode tail holds the six-digit
            // sequence part.
            string strMaxBarCode = "";
            string strBarCodeTail = "";
            int iBarCodeTail = 0;

            // If the connection cannot be opened, the method returns false with InitConnection's
            // message and strID unchanged.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                // ExecuteScalar returns the first column of the first row. If tbCorpBasicInfo is
                // empty, obj is null and ToString throws, which the catch turns into a false
                // result.
                cmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                obj = cmd.ExecuteScalar();
                strMaxBarCode = obj.ToString();
                // The prefix is the corp code, then yyyyMM, then the literal "12". Every barcode
                // issued in the same month shares it, so the LIKE below finds this month's highest
                // sequence.
                strMaxBarCode += System.DateTime.Now.ToString("yyyyMM") + "12";
                cmd.CommandText = string.Format("Select Max(BarCode) from GS_RecCorpBasicInfo where BarCode like '{0}%'", strMaxBarCode);
                obj = cmd.ExecuteScalar();
                // No match, DBNull or an empty string all start the sequence at 000001.
                if (obj == null || obj == DBNull.Value || obj.ToString() == "")
                    strBarCodeTail = "000001";
                else
                {
                    strBarCodeTail = obj.ToString();
                    // Only the last six characters are taken as the sequence. A tail that is not
                    // numeric makes Parse throw, and the whole save fails.
                    strBarCodeTail = strBarCodeTail.Substring(strBarCodeTail.Length - 6);
                    iBarCodeTail = System.Int32.Parse(strBarCodeTail);
                    iBarCodeTail++;
                    // Adding 1000000 and dropping the first digit pads to six digits. A last
                    // barcode ending 000041 gives 41, then 42, then 1000042, then "000042". After
                    // 999999 the result is 2000000, so the tail becomes "000000".
                    iBarCodeTail = 1000000 + iBarCodeTail;
                    strBarCodeTail = iBarCodeTail.ToString().Substring(1);
                }
                strMaxBarCode += strBarCodeTail;
                //开启事务
                bool isInsert = true;

                // The barcode lookup runs before the transaction; everything from here on is
                // committed or rolled back together.
                ts = m_UserInfo.BeginTransaction();
                cmd.Transaction = ts;

                // An empty strID or "-1" means a new record. The path below allocates the next
                // tbUpfile number (max + 1, or 1 when the table is empty or the max is not above
                // 0), inserts the header row and sets isInsert to false. Any other strID takes the
                // update branch further down.
                if (strID == "" || strID == "-1")
                {
                    //插入上报
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && System.Int32.Parse(obj.ToString()) > 0)
                        strMaxID = (System.Int32.Parse(obj.ToString()) + 1).ToString();
                    else
                        strMaxID = "1";
                    // 23 is written as UpFileTypeNum and the current time as CreateDate in
                    // yyyy-MM-dd HH:mm:ss form.
                    strUploadInfoSql = string.Format(strUploadInfoSql,
                        strMaxID, 23,
                        System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        m_UserInfo.UserID);
                    cmd.CommandText = strUploadInfoSql;
                    cmd.Parameters.Clear();
                    // A null file name or city is stored as an empty string.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName ?? "", -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity ?? "", -1));
                    cmd.ExecuteNonQuery();
                    strID = strMaxID;
                    isInsert = false;
                }
                // The insert's parameters are cleared so that @RecordNum is the only one bound for
                // the two deletes.
                cmd.Parameters.Clear();
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                // Child rows are removed under the current strID before any renumbering. Once the
                // header moves to a new number, rows left under the old number would no longer be
                // reached by these deletes.
                cmd.CommandText = "delete from GS_RecTechPeople  where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from GS_RecCorpBasicInfo where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();



                //插入数据
                if (isInsert == true)
                {
                    // This branch runs for an existing record. It reuses the @RecordNum still
                    // bound from the deletes, refreshes date, user, name and city, and clears
                    // SENDSUCCESSTIME so the record counts as not yet sent.
                    cmd.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@RecordNum",
                    m_UserInfo.UserID,
                    System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName ?? "", -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity ?? "", -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // The existing header is then moved to the next free number, max + 1. For
                    // example, a record 7 in a table whose highest number is 12 becomes 13, and
                    // strID is set to "13" for the caller and for the inserts below.
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && System.Int32.Parse(obj.ToString()) > 0)
                        strMaxID = (System.Int32.Parse(obj.ToString()) + 1).ToString();
                    else
                        strMaxID = "1";

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    cmd.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@RecordNum ", strMaxID);
                    cmd.ExecuteNonQuery();
                    strID = strMaxID;
                }


                // Each corp row receives a fresh brace-formatted GUID, the final strID, the
                // barcode computed above and the city argument. The row's own values for these
                // columns are ignored.
                foreach (DataRow dr in ds.Tables["GS_RecCorpBasicInfo"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = strCorpSql;

                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", dr["PostCode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", dr["LinkMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsSetBranch", dr["IsSetBranch"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BranchHeadPhone", dr["BranchHeadPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBranchReg", dr["IsBranchReg"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BranchRegAvailableDate", dr["BranchRegAvailableDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", dr["BuildCorpName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildProjectName", dr["BuildProjectName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildProjectType", dr["BuildProjectType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildLinkMan", dr["BuildLinkMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildLinkPhone", dr["BuildLinkPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TheProjectSituation", dr["TheProjectSituation"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FileNumber", dr["FileNumber"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LandLicenseNum", dr["LandLicenseNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LandLicenseDepart", dr["LandLicenseDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectLicenseNum", dr["ProjectLicenseNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectLicenseDepart", dr["ProjectLicenseDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsFormatBargain", dr["IsFormatBargain"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BargainSignDate", dr["BargainSignDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BearTaskRange", dr["BearTaskRange"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BearTaskScale", dr["BearTaskScale"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeader", dr["ProjectHeader"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeaderTitle", dr["ProjectHeaderTitle"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", dr["EconTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strMaxBarCode, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr["StateNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportDate", dr["ReportDate"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityName", dr["CityName"], -1));
                    cmd.ExecuteNonQuery();
                }
                // The view orders technical staff by TechTitleName and then SpecialtyName, so the
                // incoming table must have both columns even though TechTitleName is not inserted.
                DataView dv = new DataView(ds.Tables["GS_RecTechPeople"]);
                dv.Sort = "TechTitleName asc,SpecialtyName asc";
                int iIndex = 0;
                foreach (DataRowView drv in dv)
                {
                    // SortNum becomes 1, 2, 3… in view order and is written back into the caller's
                    // row before being sent. SortNum is not a sort key, so setting it does not
                    // reorder the view while it is being enumerated.
                    iIndex++;
                    drv["SortNum"] = iIndex;

                    cmd.Parameters.Clear();
                    cmd.CommandText = strTechSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", Guid.NewGuid().ToString("B"), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drv["UserNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drv["UserName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", drv["Sex"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", drv["Age"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", drv["BirthDay"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", drv["TechTitleNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", drv["SpecialtyName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drv["IDCard"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drv["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleQualification", drv["TitleQualification"], -1));
                    cmd.ExecuteNonQuery();
                }
                dv.Dispose();
                dv = null;
                // The commit happens only here, after the header, deletes and all inserts have
                // succeeded.
                ts.Commit();
                return true;
            }
            catch (Exception er)
            {
                // On any failure the whole transaction is undone, including a new tbUpfile row or
                // a renumbering, and strID returns to the caller's value.
                if (ts != null)
                {
                    ts.Rollback();
                }
                strID = strOldID;
                strErrMsg = er.Message;
                return false;
            }
            finally
            {
                // Runs on both the success and failure paths, so the connection is closed
                // whichever way the method returns.
                if (ts != null)
                    ts.Dispose();
                if (cmd != null)
                    cmd.Dispose();

                cmd = null;
                ts = null;

                m_UserInfo.CloseConnection();
            }

        }
        #endregion

        #region 保存甘肃省设计备案登记表信息
        /// <summary>
        /// 保存甘肃省设计备案登记表信息
        /// </summary>
        /// <param name="strID">申报纪录ID</param>
        /// <param name="dt">数据表</param>
        /// <param name="strBarCode">返回条码号</param>
        /// <returns>大于0正常；-1取消操作；0保存失败</returns>
        public int SaveGanSu_CorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // strBarCode stays empty unless the already-sent path below creates a new barcode, so
            // callers can test it for "".
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand cmd = null;
            BelralinTransaction ts = null;
            object obj = null;
            // This method reports errors through a MessageBox rather than an out string. Returns
            // are 0 for failure, -1 for user cancel and 1 for success.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                ts = m_UserInfo.BeginTransaction();
                cmd.Transaction = ts;
                // @RecordNum stays bound for the check, the optional update statements and the
                // delete, and is cleared only before the insert.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));


                //检查该纪录是否有被上报过
                cmd.CommandText = @"select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@RecordNum";
                // A non-null SENDSUCCESSTIME means the record was already sent, so the user is
                // asked before it is changed.
                obj = cmd.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    //存在则返回一个信息，表示准备要修改
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //生成新的条码号
                        strSql = "";
                        // The prefix here comes from m_UserInfo.FullCorpCode rather than a query,
                        // followed by yyyyMM and "12", as in SaveGanSuOutProRecordData.
                        strBarCode = m_UserInfo.FullCorpCode;
                        strBarCode += System.DateTime.Now.ToString("yyyyMM") + "12";
                        cmd.CommandText = string.Format("Select Max(BarCode) from GS_RecCorpBasicInfo where BarCode like '{0}%'", strBarCode);
                        obj = cmd.ExecuteScalar();
                        // Unlike the other method, an empty-string result is not treated as no
                        // match. It goes to Substring, which throws, and the save returns 0.
                        if (obj == null || obj == DBNull.Value)
                            strSql = "000001";
                        else
                        {
                            strSql = obj.ToString().Substring(obj.ToString().Length - 6);
                            // Increment and padding are done in one step. A tail of 000041 gives
                            // 1000000 + 41 + 1 = 1000042, and then "000042".
                            strSql = (1000000 + System.Int32.Parse(strSql) + 1).ToString();
                            strSql = strSql.Substring(1);
                        }
                        strBarCode += strSql;

                        // This update hits the rows that are deleted right below. The new barcode
                        // is written again to the re-inserted row after the insert.
                        cmd.CommandText = string.Format("Update GS_RecCorpBasicInfo set BarCode='{0}' where RecordNum=@RecordNum", strBarCode);
                        cmd.ExecuteNonQuery();

                        // SENDSUCCESSTIME is cleared, so a later save of the same record no longer
                        // prompts.
                        cmd.CommandText = @"Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@RecordNum";
                        cmd.ExecuteNonQuery();
                    }
                    else
                        return -1;//表示取消操作
                }

                // The record's existing corp row is replaced: it is deleted here and re-inserted
                // from dt below.
                cmd.CommandText = "delete from GS_RecCorpBasicInfo where RecordNum=@RecordNum";
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();

                //保存数据
                strSql = "insert into GS_RecCorpBasicInfo({0}) values({1})";
                string strFields = "";
                string strFieldsParam = "";
                // Column names come from dt. For columns CorpName and Address the lists become
                // ",[CORPNAME],[ADDRESS]" and ",@CorpName,@Address", and Substring(1) removes the
                // leading comma.
                foreach (DataColumn dc in dt.Columns)
                {
                    strFields = strFields + ",[" + dc.ColumnName.ToUpper() + "]";
                    strFieldsParam = strFieldsParam + ",@" + dc.ColumnName;
                }
                // A DataTable with no columns leaves an empty string here, so Substring(1) throws
                // and the method returns 0.
                strFields = strFields.Substring(1);
                strFieldsParam = strFieldsParam.Substring(1);
                strSql = string.Format(strSql, strFields, strFieldsParam);
                cmd.CommandText = strSql;
                foreach (DataColumn dc in dt.Columns)
                {
                    // Only the first row of dt is saved. An empty table throws here, and the
                    // transaction is rolled back.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));

                }
                cmd.ExecuteNonQuery();
                // When a new barcode was created, it overwrites whatever BarCode value dt supplied
                // for the inserted row.
                if (strBarCode != "")
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    cmd.CommandText = "Update GS_RecCorpBasicInfo set BarCode=@BarCode where RecordNum=@RecordNum";
                    cmd.ExecuteNonQuery();
                }
                ts.Commit();
                // 1 is the only success value, whether or not the user was prompted.
                return 1;
            }
            catch (Exception er)
            {
                if (ts != null)
                    ts.Rollback();
                MessageBox.Show(null, er.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (ts != null)
                    ts.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                m_UserInfo.CloseConnection();
                ts = null;
                cmd = null;
            }
        }
        #endregion

        #region 修改外省甘肃勘察设计备案专家排序号
        /// <summary>
        /// 修改外省甘肃勘察设计备案专家排序号
        /// </summary>
        /// <param name="strRecordNum">申报记录号</param>
        /// <param name="table">数据表</param>
        /// <param name="strErrMsg">传出错误信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool UpdateGanSuTechUserSortNum(string strRecordNum,DataTable table, out string strErrMsg)
        {
            // Fails with false and InitConnection's message if the connection cannot be opened.
            strErrMsg = "";
            BelralinTransaction ts = null;
            BelralinCommand cmd = null;
            object obj = null;
            // Rows are matched by the Row_GUID column, which therefore must exist in the table
            // passed in.
            string strPrimaryKey = "Row_GUID";

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
                return false;

            try
            {
                cmd = m_UserInfo.CreateCommand();

                ts = m_UserInfo.BeginTransaction();
                cmd.Transaction = ts;
                // The table's TableName is used as the SQL table name, so the DataTable must be
                // named after the table being updated. Each row's SortNum is written where both
                // RecordNum and Row_GUID match. A row with no match updates nothing and raises no
                // error.
                foreach (DataRow dr in table.Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = string.Format("update {0} set SortNum=@SortNum where RecordNum=@RecordNum and {1}=@PrimaryKey",
                        table.TableName, strPrimaryKey);
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strRecordNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PrimaryKey", dr[strPrimaryKey].ToString(), -1));
                    cmd.ExecuteNonQuery();
                }
                // All the sort-number updates are committed together or rolled back together.
                ts.Commit();
                return true;
            }
            catch (Exception er)
            {
                if (ts != null)
                    ts.Rollback();
                strErrMsg = er.Message;
                return false;
            }
            finally
            {
                if (ts != null)
                    ts.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                m_UserInfo.CloseConnection();

                ts = null;
                cmd = null;
            }

        }
        #endregion

        #region 读取甘肃省外省设计备案表打印数据集
        /// <summary>
        /// 读取甘肃省外省设计备案表打印数据集
        /// </summary>
        /// <param name="strID">申报纪录ID</param>
        /// <returns>返回数据集，失败返回null值</returns>
        public DataSet ReadGanSuPrintDataSet(string strID,out string strErrMsg)
        {

            // Returns null with a message when the connection cannot be opened or a query or
            // column step throws.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            // Left joins keep corp rows whose project type or situation has no dictionary entry;
            // the joined name is then DBNull.
            string strCorpSql = "select A.*,B.ProjectTypeName,"
            + "C.ProjectSituationName "
            + "from GS_RecCorpBasicInfo A left join GS_BuildProjectTypeDic B"
            + "        on A.BuildProjectType=B.ProjectTypeNum"
            + "  left join GS_TheProjectSituationDic C "
            + "       on A.TheProjectSituation=C.ProjectSituationNum "
            + "  where A.RecordNum=@RecordNum ";

            
            // Node is a copy of SortNum, and rows come back ordered by SortNum, which the pairing
            // loop below depends on.
            string strTechSql = "select A.*,B.TechTitleName,A.SortNum as Node from GS_RecTechPeople A left join tbTechTitleDic B "
            + "      on A.TechTitleNum        =B.TechTitleNum where A.RecordNum=@RecordNum order by SortNum";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                // One command and one adapter serve both queries. Only the command text is
                // swapped, and the @RecordNum parameter stays bound for the second fill.
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strCorpSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                m_UserInfo.DataAdapterFill(adp, ds, "GS_RecCorpBasicInfo");

                adp.SelectCommand.CommandText = strTechSql;
                m_UserInfo.DataAdapterFill(adp, ds, "GS_RecTechPeople");

                #region 生成打印字段
                // The added columns hold printable text. Check-mark columns stay null unless the
                // matching condition below sets "√".
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("StrBargainSignDate", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("StrBranchRegAvailableDate", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("StrReportDate", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsSetBranch_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsSetBranch_0", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsBranchReg_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsBranchReg_0", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("BuildProjectType_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("BuildProjectType_2", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("BuildProjectType_3", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("TheProjectSituation_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("TheProjectSituation_2", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("TheProjectSituation_3", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsFormatBargain_1", typeof(string));
                ds.Tables["GS_RecCorpBasicInfo"].Columns.Add("IsFormatBargain_0", typeof(string));
                foreach (DataRow dr in ds.Tables["GS_RecCorpBasicInfo"].Rows)
                {
                    // Null dates leave their text column null instead of throwing on the DateTime
                    // cast.
                    if (dr["BargainSignDate"] != DBNull.Value)
                        dr["StrBargainSignDate"] = ((DateTime)dr["BargainSignDate"]).ToString("yyyy-MM-dd");
                    if (dr["BranchRegAvailableDate"] != DBNull.Value)
                        dr["StrBranchRegAvailableDate"] = ((DateTime)dr["BranchRegAvailableDate"]).ToString("yyyy年MM月dd日");
                    if (dr["ReportDate"] != DBNull.Value)
                    {
                        DateTime cdt = (DateTime)dr["ReportDate"];
                        // The report date is split into yyyy, MM and dd strings, each converted by
                        // a UserInfo helper, and joined with 年, 月 and 日.
                        string strReportDate = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(cdt.ToString("yyyy"))
                        , UserInfo.GetChineseMonth(cdt.ToString("MM")), UserInfo.GetChineseDay(cdt.ToString("dd")));
                        dr["StrReportDate"] = strReportDate;
                    }

                    // Anything other than "1", including DBNull, marks the _0 column, so exactly
                    // one of the pair is checked. The same applies to IsBranchReg and
                    // IsFormatBargain.
                    if (dr["IsSetBranch"].ToString() == "1")
                        dr["IsSetBranch_1"] = "√";
                    else
                        dr["IsSetBranch_0"] = "√";
                    if (dr["IsBranchReg"].ToString() == "1")
                        dr["IsBranchReg_1"] = "√";
                    else
                        dr["IsBranchReg_0"] = "√";
                    // Only the values 1, 2 and 3 are marked. Any other value leaves all three type
                    // columns empty, and the situation columns below follow the same rule.
                    if (dr["BuildProjectType"] != DBNull.Value)
                    {
                        if (dr["BuildProjectType"].ToString() == "1")
                            dr["BuildProjectType_1"] = "√";
                        else if (dr["BuildProjectType"].ToString() == "2")
                            dr["BuildProjectType_2"] = "√";
                        else if (dr["BuildProjectType"].ToString() == "3")
                            dr["BuildProjectType_3"] = "√";
                    }
                    if (dr["TheProjectSituation"] != DBNull.Value)
                    {
                        if (dr["TheProjectSituation"].ToString() == "1")
                            dr["TheProjectSituation_1"] = "√";
                        else if (dr["TheProjectSituation"].ToString() == "2")
                            dr["TheProjectSituation_2"] = "√";
                        else if (dr["TheProjectSituation"].ToString() == "3")
                            dr["TheProjectSituation_3"] = "√";
                    }
                    if (dr["IsFormatBargain"].ToString() == "1")
                        dr["IsFormatBargain_1"] = "√";
                    else
                        dr["IsFormatBargain_0"] = "√";
                }

                #endregion
                // Staff are laid out two per printed line: each even-index row takes the next
                // row's name, specialty and title into its "2" columns.
                ds.Tables["GS_RecTechPeople"].Columns.Add("UserName2", typeof(string));
                ds.Tables["GS_RecTechPeople"].Columns.Add("SpecialtyName2", typeof(string));
                ds.Tables["GS_RecTechPeople"].Columns.Add("TitleQualification2", typeof(string));
                // With five rows A to E in SortNum order, the result is lines (A, B), (C, D) and
                // (E, empty). B and D are deleted, and E keeps null in its "2" columns because
                // there is no row after it.
                for (int i = 0; i < ds.Tables["GS_RecTechPeople"].Rows.Count; i++)
                {
                    if (i % 2 == 0)
                    {
                        if (ds.Tables["GS_RecTechPeople"].Rows.Count > i + 1)
                        {
                            ds.Tables["GS_RecTechPeople"].Rows[i]["UserName2"] = ds.Tables["GS_RecTechPeople"].Rows[i + 1]["UserName"];
                            ds.Tables["GS_RecTechPeople"].Rows[i]["SpecialtyName2"] = ds.Tables["GS_RecTechPeople"].Rows[i + 1]["SpecialtyName"];
                            ds.Tables["GS_RecTechPeople"].Rows[i]["TitleQualification2"] = ds.Tables["GS_RecTechPeople"].Rows[i + 1]["TitleQualification"];
                        }
                    }
                    else
                    {
                        // The loop indexes rows by position, so it depends on Delete only marking
                        // each odd row until AcceptChanges below drops them all together.
                        ds.Tables["GS_RecTechPeople"].Rows[i].Delete();
                    }
                }
                ds.Tables["GS_RecTechPeople"].AcceptChanges();
                return ds;
            }
            catch (Exception er)
            {
                strErrMsg = er.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();

                cmd = null;
                ds = null;

                m_UserInfo.CloseDbDataAdapter(adp);
                m_UserInfo.CloseConnection();
                adp = null;
            }
        }
        #endregion
    }
}
