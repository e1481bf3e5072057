/*
 * Loads the staff and company data used to build a single declaration record, and saves such
 * records across tbUpFile and the BJ_SingleCorpBasicInfo, BJ_SingleProjectInfo and BJ_SinglePeople
 * tables. The read method filters tbUserInfo with SQL that has a separate SQLite form. It then
 * attaches each person's registration certificate and seal numbers and caches some dictionary
 * tables in m_UserInfo.DidscDS. Each save method opens a connection through m_UserInfo, starts a
 * transaction, deletes the rows for the record number, inserts the caller's rows again, and then
 * commits or rolls back. Barcodes are built from a corporate code, the current year and month, the
 * suffix "21" and a six-digit sequence one past the highest barcode with that prefix.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Common;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// 北京市市外工程注册统计业务
    /// </summary>
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// 读取企业下的注册初始化信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadBJCorpUserInfoDataSet(out string strErrMsg)
        {
            // Returns a DataSet holding tbUserInfo1 (the filtered staff with their registration
            // numbers) and tbCorpBasicInfo. It returns null with strErrMsg set when the connection
            // or any query fails.
            strErrMsg = "";
            BelralinCommand DbComm = null;
            BelralinDataAdapter adapter = null;
            DataSet ds = null;

            // A person passes if IsTechUser is 1, or if all of these hold: WorkThingNum is 001,
            // 002 or 003; the engagement began on or before today and has no end date or ends on
            // or after today; and one of three tests holds. Those tests are: at least 10 years
            // since NOWSPECIALITYBDATE together with a '3' title code; a tbregthing row with
            // engineer type '1'; or title code '1' or '2', each read from position 3 of the code.
            // Everyone must also have WorkThingNum not '008', a NOWSPECIALITYBDATE, and an age of
            // 60 or less.
            string strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                    "tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                    "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,tbUserInfo.IDTypeNum, " +
                    "({1}-year(tbUserInfo.birthday)) as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " +
                "from tbUserInfo tbUserInfo " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +

                " where (tbUserInfo.IsTechUser=1 or " +
                         "((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and " +
                                 "tbUserInfo.NowEngageDate<='{0}' and " +
                                 "(tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                                 " and " +
                                 "(({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')  " +
                                 " or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') " +
                                 " or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))" +

                " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
                " and {1}-year(tbUserInfo.birthday)<=60 " +
                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // The SQLite text has the same filter, but it uses strftime('%Y', ...) for the birth
            // year and substr(...,3,1) for the single character at position 3. A change to the
            // filter has to be made in both strings.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, " +
                    "tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," +
                    "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,tbUserInfo.IDTypeNum, " +
                    "({1}-strftime('%Y',tbUserInfo.birthday)) as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " +
                "from tbUserInfo tbUserInfo " +
                " left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
                " left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
                " left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
                " left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
                " left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
                " where (tbUserInfo.IsTechUser=1 or " +
                         "((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and " +
                                 "tbUserInfo.NowEngageDate<='{0}' and " +
                                 "(tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " +
                                 " and " +
                                 "(({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')  " +
                                 " or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') " +
                                 " or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))" +

                " and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL " +
                " and {1}-strftime('%Y',tbUserInfo.birthday)<=60 " +
                " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            // Loads every tbCorpBasicInfo row with the economic type name and principal unit name
            // from left joins. Missing dictionary entries come back as DBNull rather than dropping
            // the row.
            string strCorpSql = "select A.CorpName,A.LegalMan,A.TechMan,A.Address,A.OfficePhone,A.Postalcode as PostCode,A.RegPrin,A.PrincipalUnitNum, A.EconTypeNum,A.CorpCode,A.StateNum,A.CityNum,A.OwnerCity, B.EconTypeName,C.PrincipalUnitName " +
                "from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum";
            // A failed connection returns null before the try, so the cleanup in finally does not
            // run for that case.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                DbComm = m_UserInfo.CreateCommand();
                ds = new DataSet();
                adapter = m_UserInfo.CreateDataAdapter(DbComm);

                // {0} becomes today as yyyy-MM-dd and is compared as text with the engagement
                // dates. {1} becomes the current year, so age and workyear are plain year
                // differences. For example, a birthday 45 years back in any month gives age 45.
                adapter.SelectCommand.CommandText = string.Format(strSql, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
                m_UserInfo.DataAdapterFill(adapter, ds, "tbUserInfo1");


                // These columns are added after the fill and are not part of the SQL. IsSelected
                // is never set here and stays DBNull; the two number columns are filled by the
                // loop below.
                ds.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(bool));
                ds.Tables["tbUserInfo1"].Columns.Add("RegCertNum", typeof(string));
                ds.Tables["tbUserInfo1"].Columns.Add("RegSealNum", typeof(string));

                // Runs one extra query per person. The adapter's SelectCommand is reused for it,
                // so its text is overwritten on each pass and replaced again before the company
                // query.
                for (int i = 0; i < ds.Tables["tbUserInfo1"].Rows.Count; i++)
                {
                    DataTable drResult = new DataTable();
                    adapter.SelectCommand.CommandText = "select RegCertNum,RegSealNum from tbRegThing where UserNum=" + ds.Tables["tbUserInfo1"].Rows[i]["UserNum"].ToString();
                    m_UserInfo.DataAdapterFill(adapter, drResult);
                    string strRegCertNum = "";
                    string strRegSealNum = "";
                    if ((drResult != null) && (drResult.Rows.Count > 0))
                    {
                        // Joins the values with commas and cuts the final comma. Two rows (C1,S1)
                        // and (C2,S2) give "C1,C2" and "S1,S2"; one row with empty values gives
                        // "".
                        foreach (DataRow dr in drResult.Rows)
                        {
                            strRegCertNum += dr["RegCertNum"].ToString() + ",";
                            strRegSealNum += dr["RegSealNum"].ToString() + ",";
                        }
                        strRegCertNum = strRegCertNum.Substring(0, strRegCertNum.Length - 1);
                        strRegSealNum = strRegSealNum.Substring(0, strRegSealNum.Length - 1);
                    }
                    drResult.Dispose();
                    drResult = null;

                    // A result that is empty or only whitespace leaves the column DBNull rather
                    // than an empty string.
                    if (strRegCertNum.Trim() != "")
                        ds.Tables["tbUserInfo1"].Rows[i]["RegCertNum"] = strRegCertNum;
                    if (strRegSealNum.Trim() != "")
                        ds.Tables["tbUserInfo1"].Rows[i]["RegSealNum"] = strRegSealNum;
                }
                adapter.SelectCommand.CommandText = strCorpSql;
                m_UserInfo.DataAdapterFill(adapter, ds, "tbCorpBasicInfo");

                // The dictionary tables go into the shared m_UserInfo.DidscDS only when that table
                // is absent. Later calls on the same m_UserInfo reuse what is already cached and
                // do not reread it.
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic"))
                {
                    adapter.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                    m_UserInfo.DataAdapterFill(adapter, m_UserInfo.DidscDS, "tbSpecialityDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
                {
                    adapter.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                    m_UserInfo.DataAdapterFill(adapter, m_UserInfo.DidscDS, "tbSexDic");
                }
                if (!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
                {
                    adapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                    m_UserInfo.DataAdapterFill(adapter, m_UserInfo.DidscDS, "tbTechTitleDic");
                }

                // The return happens inside try, so the finally block below still releases the
                // command, adapter and connection.
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (DbComm != null) DbComm.Dispose();
                DbComm = null;
                ds = null;
                // The adapter is released through m_UserInfo and the connection is closed on every
                // path that got past InitConnection.
                m_UserInfo.CloseDbDataAdapter(adapter);
                m_UserInfo.CloseConnection();
                adapter = null;
            }
        }

        /// <summary>
        /// 保存北京市单位申报记录
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strUpFileName"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool SaveBeiJingSingleRecordData(ref string strID, string strUpFileName, DataSet ds, out string strErrMsg)
        {
            // strID comes in as "" or "-1" for a new record, otherwise as an existing UpFileNum.
            // On success it holds the number the rows were saved under, which is a new max+1 value
            // on both paths. It returns true only after the commit.
            strErrMsg = "";
            // Kept so the catch block can restore the caller's strID, so a rolled-back number is
            // never handed back.
            string strOldID = strID;
            BelralinTransaction DbTransac = null;
            BelralinCommand DbComm = null;
            object obj = null;
            string strMaxID = "";
            // Placeholders {0} to {3} are filled at the insert step. Only the file name goes in as
            // a parameter.
            string strInsertUpFileSql = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{2}',{3})";
            string strInsertGeneralSql =
                "INSERT INTO BJ_SingleCorpBasicInfo(Row_GUID,RecordNum,CorpName,LegalMan,TechMan, "+
                "Address,OfficePhone,PostCode,RegPrin,PrincipalUnitNum,EconTypeNum,BJAddress,LinkMan,LinkManPhone,CertCode1,TitleLevel1,CertCode2,TitleLevel2,CertTradeRange,BarCode,CorpCode,StateNum,CityNum,DeclareDate) values(@Row_GUID,@RecordNum,@CorpName,@LegalMan,@TechMan,@Address," +
                "@OfficePhone,@PostCode,@RegPrin,@PrincipalUnitNum,@EconTypeNum,@BJAddress,@LinkMan,@LinkManPhone,@CertCode1,@TitleLevel1,@CertCode2,@TitleLevel2,@CertTradeRange,@BarCode,@CorpCode,@StateNum,@CityNum,@DeclareDate)";
            string strInsertProjectSql = "insert into BJ_SingleProjectInfo(Row_GUID,RecordNum,CorpName,ProjectName,BuildCorpName,BuildAddress,BuildSize,Invest,ProjectHead,ProjectHeadMobile,ZTBCaseRegNum,BargainSignDate) values(@Row_GUID,@RecordNum,@CorpName,@ProjectName,@BuildCorpName,@BuildAddress,@BuildSize,@Invest,@ProjectHead,@ProjectHeadMobile,@ZTBCaseRegNum,@BargainSignDate)";
            string strInsertPeopleSql = "INSERT INTO BJ_SinglePeople(Row_GUID,RecordNum,UserNum,UserName,Sex,Age,BirthDay,TechTitleNum,SpecialtyName,IDCard,RegCertNum,RegSealNum,SortNum,UserDuty) values (@Row_GUID,@RecordNum,@UserNum,@UserName,@Sex,@Age,@BirthDay,@TechTitleNum,@SpecialtyName,@IDCard,@RegCertNum,@RegSealNum,@SortNum,@UserDuty)";
            string strBarCode1 = "";
            string strBarCode2 = "";
            string strBarMax = "";
            int BarLen = 0;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                DbComm = m_UserInfo.CreateCommand();

                //生成条码1、条码2
                DbComm.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                // ExecuteScalar returns the first column of the first row. If tbCorpBasicInfo has
                // no row, obj is null and ToString throws, which ends in the catch and returns
                // false.
                obj = DbComm.ExecuteScalar();
                strBarCode1 = obj.ToString();
                // The barcode prefix is the corporate code, then yyyyMM, then "21"; the six-digit
                // sequence is appended below.
                strBarCode2 = strBarCode1 + System.DateTime.Now.ToString("yyyyMM") + "21";
                //取得条码最大单位号
                DbComm.CommandText = string.Format("Select Max(BarCode) from BJ_SingleCorpBasicInfo where BarCode like '{0}%'", strBarCode2);
                // The LIKE prefix match finds the highest barcode already issued for this company
                // in the current month.
                obj = DbComm.ExecuteScalar();
                // When no barcode has this prefix yet (null, DBNull or empty), the sequence starts
                // at 000001.
                if ((obj == null) || (obj == DBNull.Value) || (obj.ToString() == ""))
                {
                    strBarMax = "000001";
                }
                else
                {
                    strBarMax = obj.ToString();
                    // Takes the last six characters as the sequence. For example, "000123" parses
                    // to 123, becomes 124, then 1000124, and dropping the leading digit gives
                    // "000124". A sequence of 999999 would give 2000000 and so "000000".
                    strBarMax = strBarMax.Substring(strBarMax.Length - 6);
                    BarLen = int.Parse(strBarMax);
                    BarLen++;
                    BarLen = 1000000 + BarLen;
                    strBarMax = BarLen.ToString().Substring(1);
                }
                strBarCode2 += strBarMax;

                // The barcode queries above run before BeginTransaction, so they are not inside
                // the transaction.
                bool IsUpdateRecord = true;
                DbTransac = m_UserInfo.BeginTransaction();
                DbComm.Transaction = DbTransac;
                // New-record path: takes max(upfileNum)+1 as the number and inserts the tbUpfile
                // row first, so the deletes and inserts below use the new number.
                if ((strID == "") || (strID == "-1"))
                {
                    DbComm.CommandText = "select max(upfileNum) from tbupfile";
                    obj = DbComm.ExecuteScalar();
                    // An empty table or a max of 0 or less gives "1"; a max of 57 gives "58". A
                    // value that is not an integer makes int.Parse throw, which rolls everything
                    // back.
                    if ((obj != null) && (obj != DBNull.Value) && (int.Parse(obj.ToString()) > 0))
                        strMaxID = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strMaxID = "1";
                    // The file type is fixed at 16, and the timestamp is written as text in
                    // yyyy-MM-dd HH:mm:ss form.
                    strInsertUpFileSql = string.Format(strInsertUpFileSql, strMaxID, 16, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    DbComm.CommandText = strInsertUpFileSql;
                    DbComm.Parameters.Clear();
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    DbComm.ExecuteNonQuery();
                    DbComm.Parameters.Clear();
                    strID = strMaxID;
                    IsUpdateRecord = false;
                }
                // Clears the detail rows of all three tables for strID, so the inserts below
                // replace the record's contents instead of adding to them.
                DbComm.Parameters.Clear();
                DbComm.CommandText = "delete from BJ_SinglePeople  where RecordNum=@RecordNum";
                DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                DbComm.ExecuteNonQuery();
                DbComm.Parameters.Clear();
                DbComm.CommandText = "delete from BJ_SingleCorpBasicInfo where RecordNum=@RecordNum";
                DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                DbComm.ExecuteNonQuery();
                DbComm.Parameters.Clear();
                DbComm.CommandText = "delete from BJ_SingleProjectInfo where RecordNum=@RecordNum";
                DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                DbComm.ExecuteNonQuery();
                DbComm.Parameters.Clear();
                // Update path: refreshes the tbUpFile row and clears SENDSUCCESSTIME. It then
                // moves the row to max(upfileNum)+1, so a resaved record always takes the highest
                // number.
                if (IsUpdateRecord)
                {
                    DbComm.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null where UpFileNum=@UpFileNum", m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    DbComm.Parameters.Clear();
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    DbComm.ExecuteNonQuery();
                    DbComm.Parameters.Clear();
                    // Example: record 12 with a max of 57 becomes 58. The deletes above already
                    // used 12, and every insert below uses 58, which the caller gets back through
                    // strID.
                    DbComm.CommandText = "select max(upfileNum) from tbupfile";
                    obj = DbComm.ExecuteScalar();
                    if ((obj != null) && (obj != DBNull.Value) && (int.Parse(obj.ToString()) > 0))
                        strMaxID = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strMaxID = "1";
                    DbComm.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", strMaxID);
                    DbComm.Parameters.Clear();
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    DbComm.ExecuteNonQuery();
                    DbComm.Parameters.Clear();
                    strID = strMaxID;

                }

                
                //添加单位基本信息
                foreach (DataRow dr in ds.Tables["BJ_SingleCorpBasicInfo"].Rows)
                {
                    // Each company row gets a fresh Row_GUID in braced "B" format, the current
                    // strID and the shared barcode. A missing table or column throws and rolls
                    // back the whole save.
                    DbComm.Parameters.Clear();
                    DbComm.CommandText = strInsertGeneralSql;
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", dr["TechMan"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@OfficePhone", dr["OfficePhone"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@PostCode", dr["PostCode"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", dr["RegPrin"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", dr["PrincipalUnitNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", dr["EconTypeNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@BJAddress", dr["BJAddress"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", dr["LinkMan"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@LinkManPhone", dr["LinkManPhone"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode1", dr["CertCode1"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel1", dr["TitleLevel1"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@CertCode2", dr["CertCode2"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel2", dr["TitleLevel2"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    // The generated barcode is always used here; any BarCode value in the caller's
                    // row is ignored.
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode2, -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", dr["StateNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", dr["CityNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", dr["DeclareDate"], 2));
                    DbComm.ExecuteNonQuery();
                }
                //添加单位工程信息
                foreach (DataRow dr in ds.Tables["BJ_SingleProjectInfo"].Rows)
                {
                    // Project rows are inserted the same way as the company rows, with a new
                    // Row_GUID and the current strID, but without a barcode.
                    DbComm.Parameters.Clear();
                    DbComm.CommandText = strInsertProjectSql;
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", dr["ProjectName"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", dr["BuildCorpName"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@BuildSize", dr["BuildSize"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@Invest", dr["Invest"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHead", dr["ProjectHead"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeadMobile", dr["ProjectHeadMobile"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@ZTBCaseRegNum", dr["ZTBCaseRegNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@BargainSignDate", dr["BargainSignDate"], 2));
                    DbComm.ExecuteNonQuery();
                }
                //添加人员信息
                DataView dv = new DataView(ds.Tables["BJ_SinglePeople"]);
                // The people are ordered by title name, then by specialty name, so SortNum follows
                // that order and not the order of the table rows.
                dv.Sort = "TechTitleName asc,SpecialtyName asc";
                int iIndex = 0;
                foreach(DataRowView dr in dv)
                {
                    iIndex++;

                    // SortNum counts from 1 in sorted order. It is assigned to the row's SortNum
                    // and then sent as the insert value.
                    dr["SortNum"] = iIndex;
                    DbComm.Parameters.Clear();
                    DbComm.CommandText = strInsertPeopleSql;
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", System.Guid.NewGuid().ToString("B"), -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dr["BirthDay"], 2));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dr["SpecialtyName"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["RegCertNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["RegSealNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UserDuty", dr["UserDuty"], -1));
                    DbComm.ExecuteNonQuery();
                }
                dv.Dispose();
                dv = null;

                // The commit happens only after every delete, update and insert has succeeded;
                // until then nothing is visible to other readers.
                DbTransac.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Rolls back everything done since BeginTransaction, including a new tbUpfile row
                // or a renumbering, and puts strID back to its incoming value.
                if (DbTransac != null) DbTransac.Rollback();
                strID = strOldID;
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on success and on failure, disposing the transaction and command and
                // closing the connection.
                if (DbTransac != null) DbTransac.Dispose();
                if (DbComm != null) DbComm.Dispose();
                DbComm = null;
                DbTransac = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 保存单位申报基本信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int Save_BJ_SingleCorpBasicInfo(string strID, DataTable dt, out string strBarCode)
        {
            // Returns 1 after a commit, 0 after an error (already shown to the user in a message
            // box) and -1 when the user declines to change a record that was already sent.
            // strBarCode is non-empty only when a new barcode was issued.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand DbComm = null;
            BelralinTransaction DbTransac = null;
            object obj = null;
            // Connection errors are shown in a message box here rather than passed back, and 0 is
            // returned.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                DbComm = m_UserInfo.CreateCommand();
                DbTransac = m_UserInfo.BeginTransaction();
                DbComm.Transaction = DbTransac;
                // A non-null SENDSUCCESSTIME marks the record as already sent, which triggers the
                // confirmation and a new barcode.
                DbComm.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                DbComm.Parameters.Clear();
                DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                obj = DbComm.ExecuteScalar();
                DbComm.Parameters.Clear();
                if (obj != null && obj != DBNull.Value)
                {
                    // Returning -1 here skips the delete and insert, so the stored record is left
                    // as it was.
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;
                    else
                    {
                        string strValue = "";
                        // The prefix here uses m_UserInfo.FullCorpCode and not the tbCorpBasicInfo
                        // query that SaveBeiJingSingleRecordData uses.
                        strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "21";
                        DbComm.CommandText = string.Format("Select Max(BarCode) from BJ_SingleCorpBasicInfo where BarCode like '{0}%'", strBarCode);
                        obj = DbComm.ExecuteScalar();

                        if ((obj == null) || (obj == DBNull.Value) )
                        {
                            strValue = "000001";
                        }
                        else
                        {
                            // Same increment as in the full save: the last six characters "000041"
                            // become 1000042, and dropping the leading digit gives "000042".
                            strValue = obj.ToString().Substring(obj.ToString().Length - 6);
                            strValue=(1000000 + int.Parse(strValue) + 1 ).ToString();
                            strValue = strValue.Substring(1);
                        }
                        
                        strBarCode += strValue;
                        // The barcode update runs before the delete and insert below, and the
                        // insert writes the new barcode too. The new barcode is also passed back
                        // through strBarCode.
                        DbComm.CommandText = "Update BJ_SingleCorpBasicInfo set BarCode=@BarCode where RecordNum=@RecordNum";
                        DbComm.Parameters.Clear();
                        DbComm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                        DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                        DbComm.ExecuteNonQuery();
                        DbComm.Parameters.Clear();
                        // Clearing SENDSUCCESSTIME marks the record as not sent, so the next save
                        // of this record skips the confirmation.
                        DbComm.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                        DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                        DbComm.ExecuteNonQuery();
                        DbComm.Parameters.Clear();
                    }
                }

                // Replaces the record's company row with one row built from dt.Rows[0]. An empty
                // dt throws on Rows[0] and returns 0 after a rollback.
                DbComm.Parameters.Clear();
                DbComm.CommandText = "delete from BJ_SingleCorpBasicInfo where RecordNum=@RecordNum";
                DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                DbComm.ExecuteNonQuery();
                DbComm.Parameters.Clear();
                strSql = "insert into BJ_SingleCorpBasicInfo({0}) values({1})";
                string strColumns = "";
                string strValues = "";
                // Builds the column and parameter lists from dt's columns, skipping EconTypeName
                // and PrincipalUnitName, which are not written. Columns are upper-cased and
                // bracketed, for example "[CORPNAME],[LEGALMAN]" with "@CorpName,@LegalMan".
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower()=="econtypename" || dc.ColumnName.ToLower()=="principalunitname")
                        continue;
                    strColumns += ",[" + dc.ColumnName.ToUpper() + "]";
                    strValues += ",@" + dc.ColumnName;
                }
                strColumns = strColumns.Substring(1);
                strValues = strValues.Substring(1);
                strSql = string.Format(strSql, strColumns, strValues);
                DbComm.CommandText = strSql;
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dc.ColumnName.ToLower() == "econtypename" || dc.ColumnName.ToLower() == "principalunitname")
                        continue;
                    // The BarCode column takes the new barcode only when one was issued above;
                    // otherwise dt's own value is inserted. Only the first row of dt is used.
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), (strBarCode != "" && dc.ColumnName.ToLower() == "barcode") ? strBarCode : dt.Rows[0][dc.ColumnName], -1));
                }
                DbComm.ExecuteNonQuery();
                DbTransac.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (DbTransac != null) DbTransac.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if(DbTransac!=null)DbTransac.Dispose();
                if (DbComm != null) DbComm.Dispose();
                m_UserInfo.CloseConnection();
                DbTransac = null;
                DbComm = null;

            }
        }
        /// <summary>
        /// 保存工程基本信息
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int Save_BJ_SingleProject(string strID, DataTable dt, out string strBarCode)
        {
            // Same return codes and confirmation flow as Save_BJ_SingleCorpBasicInfo, but the row
            // replaced is the record's BJ_SingleProjectInfo entry.
            strBarCode = "";
            string strErrMsg = "";
            string strSql = "";
            BelralinCommand DbComm = null;
            BelralinTransaction DbTransac = null;
            object obj = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(null, strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            try
            {
                DbComm = m_UserInfo.CreateCommand();
                DbTransac = m_UserInfo.BeginTransaction();
                DbComm.Transaction = DbTransac;
                DbComm.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                DbComm.Parameters.Clear();
                DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                obj = DbComm.ExecuteScalar();
                DbComm.Parameters.Clear();
                if (obj != null && obj != DBNull.Value)
                {
                    if (MessageBox.Show(null, "该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return -1;
                    else
                    {
                        string strValue = "";
                        strBarCode = m_UserInfo.FullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "21";
                        DbComm.CommandText = string.Format("Select Max(BarCode) from BJ_SingleCorpBasicInfo where BarCode like '{0}%'", strBarCode);
                        obj = DbComm.ExecuteScalar();

                        if ((obj == null) || (obj == DBNull.Value))
                        {
                            strValue = "000001";
                        }
                        else
                        {
                            strValue = obj.ToString().Substring(obj.ToString().Length - 6);
                            strValue = (1000000 + int.Parse(strValue) + 1).ToString();
                            strValue = strValue.Substring(1);
                        }

                        strBarCode += strValue;
                        // The new barcode is written to BJ_SingleCorpBasicInfo, so resaving a sent
                        // record's project also gives its company row a new barcode. The project
                        // insert itself does not use strBarCode.
                        DbComm.CommandText = "Update BJ_SingleCorpBasicInfo set BarCode=@BarCode where RecordNum=@RecordNum";
                        DbComm.Parameters.Clear();
                        DbComm.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                        DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                        DbComm.ExecuteNonQuery();
                        DbComm.Parameters.Clear();
                        DbComm.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                        DbComm.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID, -1));
                        DbComm.ExecuteNonQuery();
                        DbComm.Parameters.Clear();
                    }
                }

                DbComm.Parameters.Clear();
                // Deletes every project row of the record and then inserts just one, from
                // dt.Rows[0]. Any further project rows for this record are gone after this save.
                DbComm.CommandText = "delete from BJ_SingleProjectInfo where RecordNum=@RecordNum";
                DbComm.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                DbComm.ExecuteNonQuery();
                DbComm.Parameters.Clear();
                strSql = "insert into BJ_SingleProjectInfo({0}) values({1})";
                string strColumns = "";
                string strValues = "";
                // Unlike the company save, no column is skipped, so every column of dt must exist
                // in BJ_SingleProjectInfo or the insert fails and rolls back.
                foreach (DataColumn dc in dt.Columns)
                {
                    strColumns += ",[" + dc.ColumnName.ToUpper() + "]";
                    strValues += ",@" + dc.ColumnName;
                }
                strColumns = strColumns.Substring(1);
                strValues = strValues.Substring(1);
                strSql = string.Format(strSql, strColumns, strValues);
                DbComm.CommandText = strSql;
                foreach (DataColumn dc in dt.Columns)
                {
                    DbComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dt.Rows[0][dc.ColumnName], -1));
                }
                DbComm.ExecuteNonQuery();
                DbTransac.Commit();
                return 1;
            }
            catch (Exception ex)
            {
                if (DbTransac != null) DbTransac.Rollback();
                MessageBox.Show(null, ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }
            finally
            {
                if (DbTransac != null) DbTransac.Dispose();
                if (DbComm != null) DbComm.Dispose();
                m_UserInfo.CloseConnection();
                DbTransac = null;
                DbComm = null;

            }
        }
    }
}
