/*
 * Reads and writes outbound filing records through m_UserInfo's database connection. The paged
 * management lists and the duplicate check instead go through a remote GanSu service, whose byte
 * results are decompressed into DataSets. Each database method opens the connection with
 * InitConnection, runs its commands and closes it in finally, so no method depends on a connection
 * another one left open. Most methods catch exceptions and report them through strErrMsg with a
 * null or false result. SaveOutBJData and UpdateBeiJingSingleSortNum wrap their writes in one
 * transaction that is rolled back on any exception, while GetOutBJData also fills dictionary
 * tables kept on m_UserInfo.DidscDS across calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Text;

using Epdm.OperationLogic.GanSuOutProRecordService;

using Common;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_GanSu
    {
        #region ˫Ƚ
        public DataSet ReadBeiJingSinglePrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet m_DataSet = null;

            BelralinCommand myCommand = null;
            BelralinDataAdapter myDataAdapter = null;
            string strSQL = "select A.*,B.EconTypeName,C.PrincipalUnitName from BJ_SingleCorpBasicInfo A " +
                            " left join tbEconTypeDic B       on A.EconTypeNum     =B.EconTypeNum " +
                            " left join tbPrincipalUnitDic C  on A.PrincipalUnitNum=C.PrincipalUnitNum " +
                            " where A.RecordNum=@RecordNum ";
            string strSQLPrj = "select A.* from BJ_SingleProjectInfo A where A.RecordNum=@RecordNum";
            string strSQLPeo = "select A.*,B.TechTitleName,A.SortNum as Node from BJ_SinglePeople A left join tbTechTitleDic B " +
                                "      on A.TechTitleNum        =B.TechTitleNum where A.RecordNum=@RecordNum order by SortNum";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {   
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = strSQL;
                // The single @RecordNum parameter stays on the select command, so the next two
                // queries reuse it after only their CommandText changes.
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                myDataAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                m_DataSet     = new DataSet();

                m_UserInfo.DataAdapterFill(myDataAdapter, m_DataSet, "BJ_SingleCorpBasicInfo");
                // Swapping CommandText on the adapter's select command keeps the parameter added
                // above, and each fill lands in its own named table.
                myDataAdapter.SelectCommand.CommandText = strSQLPrj;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_DataSet, "BJ_SingleProjectInfo");
                myDataAdapter.SelectCommand.CommandText = strSQLPeo;
                m_UserInfo.DataAdapterFill(myDataAdapter, m_DataSet, "BJ_SinglePeople");

                // StrDeclareDate is added only when the query did not already return such a
                // column, so a column of that name is never added twice.
                if (!m_DataSet.Tables["BJ_SingleCorpBasicInfo"].Columns.Contains("StrDeclareDate"))
                    m_DataSet.Tables["BJ_SingleCorpBasicInfo"].Columns.Add("StrDeclareDate", typeof(string));
                DateTime dt;
                string sTmp;
                foreach(DataRow r in m_DataSet.Tables["BJ_SingleCorpBasicInfo"].Rows)
                {
                    // Rows with a null DeclareDate keep StrDeclareDate null. Other rows get year,
                    // month and day text from the UserInfo helpers, joined with the 年, 月 and 日
                    // markers.
                    if(r["DeclareDate"] != DBNull.Value)
                    {
                        dt   = (DateTime)r["DeclareDate"];
                        sTmp = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear (dt.ToString("yyyy")),
                                                                UserInfo.GetChineseMonth(dt.ToString("MM"  )),
                                                                UserInfo.GetChineseDay  (dt.ToString("dd"  )));
                        r["StrDeclareDate"] = sTmp;
                    }
                }
                // Node starts as a copy of SortNum and is rewritten as the 1-based position in
                // SortNum order, so SortNum values 3, 7 and 10 become Node 1, 2 and 3.
                for (int i = 0; i < m_DataSet.Tables["BJ_SinglePeople"].Rows.Count; i++)
                {
                    m_DataSet.Tables["BJ_SinglePeople"].Rows[i]["Node"] = (i + 1);
                }
                return m_DataSet;
            }
            catch (Exception exp) { strErrMsg = exp.Message; return null; }
            finally
            {
                if (m_DataSet != null)      m_DataSet.Dispose();
                if (myCommand != null)      myCommand.Dispose();
                myCommand       = null;
                m_DataSet       = null;
                // The adapter and connection are released through m_UserInfo on both the success
                // and the failure path.
                m_UserInfo.CloseDbDataAdapter(myDataAdapter);
                m_UserInfo.CloseConnection();
                myDataAdapter   = null;
            }
        }
        
        /// <summary>
        /// Writes each row's SortNum back to the database table named by table.TableName, matching
        /// rows on RecordNum and their Row_GUID value. All updates share one transaction, so an
        /// exception on any row rolls back every earlier update and returns false. An empty table
        /// commits nothing and returns true.
        /// </summary>
        public bool UpdateBeiJingSingleSortNum(string strRecordNum, DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction myTransaction = null;
            BelralinCommand     myCommand     = null;
            object          obj = null;
            string          strIdField = "Row_GUID";

            if(!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myTransaction = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTransaction;
                foreach (DataRow r in table.Rows)
                {
                    // The table name and id column are built into the SQL text, while SortNum,
                    // RecordNum and the row id are bound as parameters.
                    myCommand.CommandText = string.Format("update {0} set SortNum=@SortNum where RecordNum=@RecordNum and {1}=@RowId",
                                            table.TableName, strIdField);
                    // Parameters are cleared on each pass so the command carries only the current
                    // row's three values.
                    myCommand.Parameters.Clear();
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", r["SortNum"], -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strRecordNum, -1));
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RowId", r[strIdField].ToString(), -1));
                    myCommand.ExecuteNonQuery();
                }
                myTransaction.Commit();
                return true;
            }
            catch (Exception exp)
            {
                // myTransaction is still null when the failure came at or before BeginTransaction,
                // and in that case there is nothing to roll back.
                if (myTransaction != null) myTransaction.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myTransaction != null) myTransaction.Dispose();
                if (myCommand != null)     myCommand.Dispose();
                m_UserInfo.CloseConnection();
                myTransaction = null;
                myCommand     = null;
            }
        }
        #endregion
        #region 出京备案
        /// <summary>
        /// Returns the outbound application rows whose OutProvinceNum equals strUpFileNum,
        /// optionally with certificate rows and the corp's legal person and address. When
        /// blIsGetDic is set, dictionary tables go into m_UserInfo.DidscDS rather than the returned
        /// DataSet, and only the ones not already there are loaded.
        /// </summary>
        public DataSet GetOutBJData(string strUpFileNum, bool blIsGetDic, bool blIsGetCorpCertInfo, out string strErrMsg)
        {
            strErrMsg = "";
            string[] strTables = new string[] { "BJ_OUTBJ_PROJECTTYPE", "BJ_OUTBJ_APPLYYEAR", "TBSTATEDIC", "TBCITYDIC", "TBCERTTITLELEVELDIC" };
            BelralinCommand       myCommand       = null;
            BelralinDataAdapter   myAdapter       = null;
            System.Data.DataSet myDataSet     = null;
            string s;

            try
            {
                // The connection is opened inside the try, so the finally block also runs when
                // InitConnection fails.
                if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
                myCommand   = m_UserInfo.CreateCommand();
                myAdapter   = m_UserInfo.CreateDataAdapter(myCommand);
                myDataSet   = new System.Data.DataSet();

                //初始化数据字典
                if (blIsGetDic)
                {
                    foreach (string st in strTables)
                    {
                        s = st;
                        // A table already in DidscDS is skipped, so a dictionary loaded by an
                        // earlier call is not queried again.
                        if (!m_UserInfo.DidscDS.Tables.Contains(s))
                        {
                            switch (s)
                            {
                                case "TBSTATEDIC"            : myAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm"; break;
                                case "TBCITYDIC"             : myAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM"; break;
                                case "BJ_OUTBJ_PROJECTTYPE"  : myAdapter.SelectCommand.CommandText = "SELECT * FROM BJ_OutBJ_ProjectType"; break;
                                case "BJ_OUTBJ_APPLYYEAR"    : myAdapter.SelectCommand.CommandText = "SELECT * FROM BJ_OutBJ_ApplyYear"; break;
                                case "TBCERTTITLELEVELDIC"   : myAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel"; break;
                            }
                            // Every name in strTables has a matching case above, so each fill runs
                            // with that table's own query.
                            m_UserInfo.DataAdapterFill(myAdapter, m_UserInfo.DidscDS, st);
                        }
                    }
                }
                // The parameter is added only after the dictionary loads, whose queries take none.
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum, -1));
                myAdapter.SelectCommand.CommandText = "select * from BJ_CorpBJ_OutApp where OutProvinceNum=@OutProvinceNum";
                // The application rows go into the returned DataSet, not into DidscDS.
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "BJ_CorpBJ_OutApp");

                if (blIsGetCorpCertInfo)
                {
                    // Certificate rows leave out type code 901 and are ordered by type, each
                    // carrying its title level name from the level dictionary.
                    myAdapter.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo " +
                                                          " left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                    m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbCorpCertInfo");
                    // tbCorpBasicInfo is read without a filter, so every row it holds is returned.
                    myAdapter.SelectCommand.CommandText = "select LegalMan,Address from tbCorpBasicInfo";
                    m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbCorpBasicInfo");
                }
                return myDataSet;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myCommand   != null) myCommand.Dispose();
                myCommand       = null;
                if (myDataSet   != null) myDataSet.Dispose();
                m_UserInfo.CloseDbDataAdapter(myAdapter);
                myAdapter       = null;
                myDataSet       = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Saves one application from dr as a new tbUpfile row plus a BJ_CorpBJ_OutApp row, and
        /// replaces the earlier pair when strNewUpFileNum names one. strNewUpFileNum is set to the
        /// new number only after the commit, so on failure the caller keeps the old value.
        /// </summary>
        public bool SaveOutBJData(ref string strNewUpFileNum, string strFullCorpCode, string strID, DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";
            string strUpfileNum;
            string strBarCode = "";
            BelralinCommand     myCommand     = null;
            BelralinTransaction myTransaction = null;
            object obj = null;

            int iBarCodeID = -1;
            // The barcode prefix is the full corp code, then the current year and month, then the
            // fixed digits 22; six serial digits follow it.
            string sBarCodeFront = strFullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "22";
            string strBarCodeSQL = "Select Max(BarCode) from BJ_CorpBJ_OutApp where BarCode like @BarCodePattern";
            string SQL = @"insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) 
		                         values(@UpFileNum,@UpFileTypeNum,@UpFileName,@CreateDate,@UserNum);
			                    insert into BJ_CorpBJ_OutApp
			                        (OutAppID,OutProvinceNum,BarCode,CorpName,CorpCode,ProjectName,ProjectType,ProvinceID,CityID,
				                     ApplyYear,ReceiveDepart,ApplySubject,DeclareDate,Remark,ReceiveStatus,SrcType,CreateDate,Address,LegalMan,
				                     CertCode,TitleLevel,CertTradeRange,ProjectHead,ProjectHeadMobile,BuildCorpName,BuildAddress,
				                     ApplyBasis,Handing,HandingMobile) 
		                        values (@OutAppID,@OutProvinceNum,@BarCode,@CorpName,@CorpCode,@ProjectName,@ProjectType,@ProvinceID,@CityID,
				                     @ApplyYear,@ReceiveDepart,@ApplySubject,@DeclareDate,@Remark,@ReceiveStatus,@SrcType,@CreateDate,@Address,
				                     @LegalMan,@CertCode,@TitleLevel,@CertTradeRange,@ProjectHead,@ProjectHeadMobile,@BuildCorpName,@BuildAddress,
				                     @ApplyBasis,@Handing,@HandingMobile);";
                
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                #region 得到条码：到得到条码的区段值
                myCommand.CommandText = strBarCodeSQL;
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCodePattern", sBarCodeFront + "%", -1));
                obj = myCommand.ExecuteScalar();
                myCommand.Parameters.Clear();
                // When no earlier barcode has this prefix, the serial starts at 000001.
                if (obj == null || obj == DBNull.Value || obj.ToString().Trim() == "")
                {
                    strBarCode = "000001";
                }
                else
                {
                    strBarCode = obj.ToString();
                    // The last six characters are read as the previous serial and incremented, and
                    // adding 1000000 and then dropping the first digit zero-pads the result to six
                    // places. For example, 000041 gives 1000042 and then 000042, while 999999
                    // gives 2000000 and then 000000. A non-numeric tail makes int.Parse throw,
                    // which ends the save with false.
                    strBarCode = strBarCode.Substring(strBarCode.Length - 6);
                    iBarCodeID = int.Parse(strBarCode);
                    iBarCodeID++;
                    iBarCodeID = 1000000 + iBarCodeID;
                    strBarCode = iBarCodeID.ToString().Substring(1);
                }
                strBarCode = sBarCodeFront + strBarCode;
                #endregion
                // The barcode lookup above runs before this transaction begins; everything from
                // here on commits or rolls back together.
                myTransaction = m_UserInfo.BeginTransaction();
                myCommand.Transaction = myTransaction;

                #region 运行新增
                // The upload number is read inside the transaction, right before the insert that
                // uses it.
                myCommand.CommandText = "select max(upfileNum) from tbupfile";
                obj = myCommand.ExecuteScalar();
                // The new upload number is one more than the highest existing one. An empty table,
                // or a maximum of zero or less, gives 1.
                if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                    strUpfileNum = (int.Parse(obj.ToString()) + 1).ToString();
                else
                    strUpfileNum = "1";

                // Because the old rows are deleted inside the same transaction, a failed insert
                // restores the old record as well.
                if (strNewUpFileNum != "" && strNewUpFileNum != "-1")//存在旧数据，删除
                {
                    myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OldUpFileNum", strNewUpFileNum, -1));
                    myCommand.CommandText = "delete from BJ_CorpBJ_OutApp where OutProvinceNum=@OldUpFileNum";
                    myCommand.ExecuteNonQuery();
                    myCommand.CommandText = "delete from tbupfile      where upfileNum=@OldUpFileNum";
                    myCommand.ExecuteNonQuery();
                    // Clearing here keeps @OldUpFileNum out of the insert's parameter list.
                    myCommand.Parameters.Clear();
                }

                // Both inserts run as one command. OutProvinceNum gets the same new number as
                // UpFileNum, which is how GetOutBJData and TestIsUploadOutBJData find the pair.
                myCommand.CommandText = SQL;
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpfileNum, -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileTypeNum", 17, -1));
                // The upload name is a fixed label followed by the project name in parentheses.
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", "出京证明(" + dr["ProjectName"].ToString() + ")", -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strID, -1));
                // Each application gets a new GUID, in braced form, as its OutAppID.
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OutAppID", System.Guid.NewGuid().ToString("B"), -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpfileNum, -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", dr["ProjectName"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", dr["ProjectType"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceID", dr["ProvinceID"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CityID", dr["CityID"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ApplyYear", dr["ApplyYear"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReceiveDepart", dr["ReceiveDepart"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ApplySubject", dr["ApplySubject"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", dr["DeclareDate"], 2));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Remark", dr["Remark"], -1));
                // ReceiveStatus starts at 0 and SrcType is 1 for every row saved here.
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReceiveStatus", 0, -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@SrcType", 1, -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", dr["TitleLevel"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHead", dr["ProjectHead"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeadMobile", dr["ProjectHeadMobile"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", dr["BuildCorpName"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@ApplyBasis", dr["ApplyBasis"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@Handing", dr["Handing"], -1));
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@HandingMobile", dr["HandingMobile"], -1));

                // One ExecuteNonQuery runs both inserts, so if either fails the catch also rolls
                // back the deletes.
                myCommand.ExecuteNonQuery();
                myTransaction.Commit();
                strNewUpFileNum = strUpfileNum;
                return true;
                #endregion
            }
            catch (Exception exp)
            {
                // myTransaction is null until BeginTransaction succeeds, so a failure during the
                // barcode lookup just returns false.
                if(myTransaction != null) myTransaction.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myTransaction != null) myTransaction.Dispose();
                myTransaction       = null;
                if (myCommand != null)     myCommand.Dispose();
                myCommand           = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Reports whether the upload record may still be sent. A non-empty SENDSUCCESSTIME returns
        /// false with a message. A missing row gives a null scalar and a null column gives DBNull,
        /// whose text is empty, so both of those return true.
        /// </summary>
        public bool TestIsUploadOutBJData(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand myCommand = null;
            object obj = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = "select SENDSUCCESSTIME from tbUpFile where UpFileNum=@UpFileNum";
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                obj = myCommand.ExecuteScalar();
                if (obj != null && obj.ToString().Trim() != "")
                {
                    strErrMsg = "该数据已经上报，不能再次上报！";
                    return false;
                }
                return true;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myCommand != null) myCommand.Dispose();
                myCommand = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 暂无数据
        /// <summary>
        /// Loads dictionary tables into a fresh DataSet on each call, unlike GetOutBJData, which
        /// keeps them on m_UserInfo.DidscDS. Besides the state, city, project type, apply year and
        /// certificate level tables, it adds economic types, principal units, sex and technical
        /// title dictionaries.
        /// </summary>
        public DataSet GetBJOutCorpDic(out string strErrMsg)
        {
            strErrMsg = "";
            System.Data.DataSet myDataSet = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myAdapter = null;

            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
                myCommand = m_UserInfo.CreateCommand();
                myAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDataSet = new System.Data.DataSet();

                myAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbStateDic");

                myAdapter.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbCityDic");

                // Only leaf economic types are kept: those that never appear as another row's
                // parent. Null parent codes are left out of the subquery so that NOT IN can still
                // match rows.
                myAdapter.SelectCommand.CommandText = "select * from TBECONTYPEDIC where EconTypeNum not in (SELECT distinct ParentEconNum FROM TBECONTYPEDIC where ParentEconNum is not null)";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbEconTypeDic");

                myAdapter.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbPrincipalUnitDic");

                myAdapter.SelectCommand.CommandText = "SELECT * FROM BJ_OutBJ_ProjectType";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "BJ_OutBJ_ProjectType");

                myAdapter.SelectCommand.CommandText = "SELECT * FROM BJ_OutBJ_ApplyYear";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "BJ_OutBJ_ApplyYear");

                myAdapter.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbCertTitleLevelDic");

                myAdapter.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbSexDic");

                myAdapter.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbTechTitleDic");

                return myDataSet;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDataSet != null) myDataSet.Dispose();
                if (myCommand != null) myCommand.Dispose();
                myCommand   = null;
                myDataSet   = null;
                m_UserInfo.CloseDbDataAdapter(myAdapter);
                m_UserInfo.CloseConnection();
                myAdapter   = null;
            }
        }

        /// <summary>
        /// Each query's 1&gt;2 condition matches no row, so the four tables come back with their
        /// columns but no rows.
        /// </summary>
        public DataSet GetBJOutCorpTable(out string strErrMsg)
        {
            strErrMsg = "";
            System.Data.DataSet myDataSet = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myAdapter = null;

            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
                myCommand = m_UserInfo.CreateCommand();
                myAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDataSet = new System.Data.DataSet();
                myAdapter.SelectCommand.CommandText = "select * from BJ_CorpBJ_OutApp where 1>2";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "BJ_CorpBJ_OutApp");

                myAdapter.SelectCommand.CommandText = "select * from BJ_SingleCorpBasicInfo where 1>2";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "BJ_SingleCorpBasicInfo");

                myAdapter.SelectCommand.CommandText = "select * from BJ_SingleProjectInfo where 1>2";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "BJ_SingleProjectInfo");

                myAdapter.SelectCommand.CommandText = "select * from BJ_SinglePeople where 1>2";
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "BJ_SinglePeople");

                return myDataSet;
            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (myDataSet != null) myDataSet.Dispose();
                if (myCommand != null) myCommand.Dispose();
                myCommand   = null;
                myDataSet   = null;
                m_UserInfo.CloseDbDataAdapter(myAdapter);
                m_UserInfo.CloseConnection();
                myAdapter   = null;
            }
        }
        #endregion
        #region 甘肃特有函数






        /// <summary>
        /// Full-width digit characters, where position i holds the character for digit i.
        /// </summary>
        static public string[] SBCCaseStrList = new string[] { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };

        /// <summary>
        /// 判断是否存在该年度分支机构业务
        /// </summary>
        /// <param name="strCaseYear"></param>
        /// <returns></returns>
        public bool IsExistBranchCase(string strCaseYear, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand myCommand = null;
            // Counts branch records for the year, and any count above zero returns true. A
            // connection or query failure also returns false, so only strErrMsg tells a failure
            // apart from an absent year.
            string strSQL = "select count(*) from GS_DQCorpBasicInfo where CaseYear=@CaseYear";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = strSQL;
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear, -1));
                object temp = myCommand.ExecuteScalar();
                // The count is read through its text, so the check does not depend on which
                // numeric type the provider returns.
                if (int.Parse(temp.ToString()) > 0)
                    return true;
                else
                    return false;

            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myCommand != null) myCommand.Dispose();
                myCommand = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        /// 获取登录人所属的执业资格
        /// </summary>
        /// <param name="UserNum"></param>
        /// <returns></returns>
        public string GetUserRegEngineerType(string UserNum)
        {
            // Returns the person's registered engineer type names joined with 、, so rows A and B
            // give A、B. A null name from the left join adds an empty entry, so A followed by null
            // gives A、 once the trailing mark is dropped. No rows or a failed query give an empty
            // string, and a failed connection gives null.
            string strErrMsg = "";
            System.Data.DataSet myDataSet = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myAdapter = null;
            string EngineerType = "";
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
                myCommand = m_UserInfo.CreateCommand();
                myAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDataSet = new System.Data.DataSet();
                myAdapter.SelectCommand.CommandText = "select RegEngineerTypeName from tbRegThing left join tbRegEngineerTypeDic " +
                                                 " on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic .RegEngineerTypeNum " +
                                                 " where usernum=@UserNum";
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", UserNum, -1));
                // The fill goes into a table named tbRegThing, but the loop reads Tables[0], the
                // only table in this fresh DataSet.
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "tbRegThing");
                // Column 0 is RegEngineerTypeName, the only selected column.
                foreach (DataRow r in myDataSet.Tables[0].Rows)
                {
                    EngineerType = EngineerType + r[0].ToString() + "、";
                }
                if (EngineerType != "")
                {
                    EngineerType = EngineerType.Substring(0, EngineerType.Length - 1);
                }
                return EngineerType;
            }
            catch (Exception)
            {
                return "";
            }
            finally
            {
                if (myDataSet != null) myDataSet.Dispose();
                if (myCommand != null) myCommand.Dispose();
                myCommand   = null;
                myDataSet   = null;
                m_UserInfo.CloseDbDataAdapter(myAdapter);
                m_UserInfo.CloseConnection();
                myAdapter   = null;
            }
        }


        /// <summary>
        /// Asks the remote service for one page of records matching strFilter, sorted by strOrder.
        /// The service returns the DataSet as compressed bytes, which are decompressed here, and it
        /// may update the page index and totals through the ref arguments. Totals are zeroed before
        /// the call, and any exception is reported as a connection failure with the exception
        /// message appended.
        /// </summary>
        public DataSet GetGS_DQManagegeDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            strErrMsg = "";
            GanSuOutProRecordService.GanSuOutProRecordService theService = null;
            bool IsOk = true;
            //定义结果供集
            byte[] temp = null;
            nRecordSetCount = 0;
            nPageCount = 0;

            // The service is fetched outside the try, so an exception from
            // GetGanSuOutProRecordService reaches the caller instead of becoming strErrMsg.
            theService = m_UserInfo.GetGanSuOutProRecordService();
            try
            {
                temp = theService.GetGS_DQManagegeDataSet(strFilter, strOrder, nPageSize, ref nPageIndex, ref  nRecordSetCount, ref nPageCount, out strErrMsg);
                if (temp == null) return null;
                // A null byte array returns null, carrying whatever strErrMsg the service set.
                return Common.Belralin.DecompressDataSet(temp, ref strErrMsg);
            }
            catch (Exception exp)
            {
                IsOk = false;
                strErrMsg = "无法连接到远程服务器！" + exp.Message;
                return null;
            }
            finally
            {
                theService.Dispose();
                theService = null;
                temp = null;
            }
        }


        /// <summary>
        /// Performs the same paged remote read as GetGS_DQManagegeDataSet, but for single records.
        /// Here the service is fetched inside the try, and the error message leaves out the
        /// exception text.
        /// </summary>
        public DataSet GetGS_SingleManageDataSet(string strFilter, string strOrder, int nPageSize, ref int nPageIndex, ref int nRecordSetCount, ref int nPageCount, out string strErrMsg)
        {
            strErrMsg = "";
            GanSuOutProRecordService.GanSuOutProRecordService theService = null;
            bool IsOk = true;
            //定义结果供集
            byte[] temp = null;
            nRecordSetCount = 0;
            nPageCount = 0;
            try
            {
                theService = m_UserInfo.GetGanSuOutProRecordService();
                // Both the service call and the decompression run inside the try, so a failure in
                // either gives null with the same message.
                temp = theService.GetGS_SingleManageDataSet(strFilter, strOrder, nPageSize, ref nPageIndex, ref  nRecordSetCount, ref nPageCount, out strErrMsg);
                if (temp == null) return null;
                return Common.Belralin.DecompressDataSet(temp, ref strErrMsg);
            }
            catch (Exception exp)
            {
                IsOk = false;
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                if (theService != null) theService.Dispose();
                theService = null;
                temp = null;
            }
        }

        /// <summary>
        /// 检查是否由相同的数据需要审批
        /// </summary>
        /// <param name="strID"></param>
        /// <returns></returns>
        public bool CheckSameInfe(string strID, out string strErrMsg)
        {
            // Reads CorpName, OpName and PrjPhaseNum for the record from the join of its project
            // and corp rows. It then lets the remote service decide, passing those values and the
            // result of GetServerDateTime. Only the first joined row is used, and with no rows
            // Rows[0] throws, so the method returns false with the exception message.
            bool theResult = false;
            strErrMsg = "";
            DataSet myDataSet = null;
            BelralinCommand myCommand = null;
            BelralinDataAdapter myAdapter = null;
            GanSuOutProRecordService.GanSuOutProRecordService theService = null;

            string strSQL = " select CorpName,OpName,PrjPhaseNum  "+
                            " from GS_SingleBranchProject inner join GS_SingleCorpBasicInfo "+
                            " on GS_SingleBranchProject.RecordNum=GS_SingleCorpBasicInfo.RecordNum "+
                            " where GS_SingleCorpBasicInfo.RecordNum=@RecordNum";

            // A failed connection returns false before the try, so the finally block does not run
            // in that case.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                myCommand = m_UserInfo.CreateCommand();
                myCommand.CommandText = strSQL;
                myCommand.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                myAdapter = m_UserInfo.CreateDataAdapter(myCommand);
                myDataSet = new System.Data.DataSet();         
                m_UserInfo.DataAdapterFill(myAdapter, myDataSet, "GS_SingleCorpBasicInfo");
                theService = m_UserInfo.GetGanSuOutProRecordService();
                // The arguments go in the order OpName, CorpName, PrjPhaseNum, which differs from
                // the select list.
                return theService.CheckSameInfe(myDataSet.Tables[0].Rows[0]["OpName"].ToString(),
                                                myDataSet.Tables[0].Rows[0]["CorpName"].ToString(),
                                                myDataSet.Tables[0].Rows[0]["PrjPhaseNum"].ToString(),
                                                new AptitudeManagerClass().GetServerDateTime(),
                                                out strErrMsg);

            }
            catch (Exception exp)
            {
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                if (myDataSet != null) myDataSet.Dispose();
                if (myCommand != null) myCommand.Dispose();
                myCommand = null;
                myDataSet = null;
                m_UserInfo.CloseDbDataAdapter(myAdapter);
                m_UserInfo.CloseConnection();
                if (theService != null) theService.Dispose();
                theService = null;
                myAdapter = null;
            }
        }

        #region 得到字符串的字符数
        /// <summary>
        /// 得到字符串的字符数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetLength(string str)
        {
            // Counts width with every non-ASCII character counted as two. ASCIIEncoding turns each
            // such character into '?' (byte 63), so "ab中" gives 1 + 1 + 2 = 4. A literal '?' also
            // counts as two, an empty string returns 0, and a null string throws
            // NullReferenceException at str.Length.
            if (str.Length == 0)
                return 0;
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            int tempLen = 0;

            byte[] s = ascii.GetBytes(str);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == 63)
                {
                    tempLen += 2;
                }
                else
                {
                    tempLen += 1;
                }
            }
            return tempLen;
        }
        #endregion
    
        #endregion
    }
}
