/*
 * Reads and writes the records for outgoing applications and their supporting corporate, project
 * and people data, each method opening the database connection held by m_UserInfo and reporting
 * failures through the strErrMsg out parameter. SaveOutBJData builds a barcode and a new upload
 * number, then writes one tbUpfile row and one BJ_CorpBJ_OutApp row inside a single transaction,
 * replacing the pair for an earlier number if one is passed. GetOutBJData reads that row back by
 * the same number, and TestIsUploadOutBJData checks the matching tbUpFile send time. Dictionary
 * tables are either cached in the shared m_UserInfo.DidscDS or loaded fresh by GetBJOutCorpDic.
 * Once a connection is open, every method releases its command, adapter and connection in a
 * finally block on both success and failure.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 北京出省数据管理
    /// </summary>
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// 读取出省数据
        /// </summary>
        /// <param name="strID">出省数据id</param>
        /// <param name="strErrMsg">错误提示</param>
        public System.Data.DataSet ReadBeiJingSinglePrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet dsTemp = null;

            // The first query left-joins two dictionaries, so a record whose type or unit number
            // has no dictionary entry still returns with null names. The third query copies
            // SortNum into Node and adds two empty string columns that the loop further down fills
            // in.
            string strSql = "select A.*,B.EconTypeName,C.PrincipalUnitName from BJ_SingleCorpBasicInfo A  left join tbEconTypeDic B        on A.EconTypeNum=B.EconTypeNum  left join tbPrincipalUnitDic C        on A.PrincipalUnitNum=C.PrincipalUnitNum  where A.RecordNum=@RecordNum ";
            string strSql2 ="select A.* from BJ_SingleProjectInfo A where A.RecordNum=@RecordNum";
            string strSql3 = "select A.*,B.TechTitleName,A.SortNum as Node,'' as 'SPECIALTYNAMEUserDuty', '' as 'TechTitleNameRegCertNum'  from BJ_SinglePeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum where A.RecordNum=@RecordNum order by SortNum";

            // This runs before the try block, so when it fails the method returns null at once and
            // the finally cleanup does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            try
            {

                cmd = m_UserInfo.CreateCommand();
                // All three queries use @RecordNum and only the command text is swapped between
                // fills, so this single parameter serves all of them.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID));
                cmd.CommandText = strSql;
                adp = m_UserInfo.CreateDataAdapter(cmd);
                dsTemp = new DataSet();
                // The table names passed to each fill are the keys that the code below and the
                // caller use to find each result table.
                m_UserInfo.DataAdapterFill(adp, dsTemp, "BJ_SingleCorpBasicInfo");

                adp.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(adp, dsTemp, "BJ_SingleProjectInfo");


                adp.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(adp, dsTemp, "BJ_SinglePeople");

                //声明时间
                if (!dsTemp.Tables["BJ_SingleCorpBasicInfo"].Columns.Contains("StrDeclareDate"))
                    dsTemp.Tables["BJ_SingleCorpBasicInfo"].Columns.Add("StrDeclareDate", typeof(string));
                // The text column is added only when missing. Rows with a null DeclareDate keep a
                // null StrDeclareDate.
                foreach (var item in dsTemp.Tables["BJ_SingleCorpBasicInfo"].Rows)
                {
                    DataRow dr = item as DataRow;
                    if (dr["DeclareDate"] != DBNull.Value)
                    {
                        // The cast needs a DateTime value; any other type throws, which the catch
                        // turns into a null result with the message set.
                        DateTime dt = (DateTime)dr["DeclareDate"];
                        // Year, month and day are each converted by the UserInfo helpers from
                        // their digit strings and then joined with the year, month and day
                        // characters.
                        string strDate = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(dt.ToString("yyyy")), UserInfo.GetChineseMonth(dt.ToString("MM")), UserInfo.GetChineseDay(dt.ToString("dd")));
                        dr["StrDeclareDate"] = strDate;
                    }
                }

                //合同签订时间
                if (!dsTemp.Tables["BJ_SingleProjectInfo"].Columns.Contains("StrBargainSignDate"))
                    dsTemp.Tables["BJ_SingleProjectInfo"].Columns.Add("StrBargainSignDate", typeof(string));
                foreach (var item in dsTemp.Tables["BJ_SingleProjectInfo"].Rows)
                {
                    DataRow dr = item as DataRow;
                    // The M and d patterns drop leading zeros, so month 03 prints as 3 and day 05
                    // as 5.
                    if (dr["BargainSignDate"] != DBNull.Value)
                        dr["StrBargainSignDate"] = ((DateTime)dr["BargainSignDate"]).ToString("yyyy年M月d日");
                }


                // Node is renumbered from 1 in query order, which is SortNum order, so gaps are
                // closed: SortNum values 2, 5, 9 become Node 1, 2, 3.
                for (int x = 0; x < dsTemp.Tables["BJ_SinglePeople"].Rows.Count; x++)
                {
                    dsTemp.Tables["BJ_SinglePeople"].Rows[x]["Node"] = x + 1;
                    // ToString on DBNull gives an empty string, so a null field is treated the
                    // same as an empty one in the tests below.
                    string strSpecialtyName=dsTemp.Tables["BJ_SinglePeople"].Rows[x]["SpecialtyName"].ToString();
                    string strUserDuty=dsTemp.Tables["BJ_SinglePeople"].Rows[x]["UserDuty"].ToString();
                    // Joins the two values with a semicolon only when both are present: "A" and ""
                    // give "A", "" and "B" give "B", and "A" and "B" give "A;B". Both empty gives
                    // an empty string.
                    if (strSpecialtyName.Length == 0)
                    {
                        dsTemp.Tables["BJ_SinglePeople"].Rows[x]["SPECIALTYNAMEUserDuty"] = strUserDuty;
                    }
                    else if (strUserDuty.Length == 0)
                    {
                        dsTemp.Tables["BJ_SinglePeople"].Rows[x]["SPECIALTYNAMEUserDuty"] = strSpecialtyName;
                    }
                    else
                    {
                        dsTemp.Tables["BJ_SinglePeople"].Rows[x]["SPECIALTYNAMEUserDuty"] = strSpecialtyName + ";" + strUserDuty;
                    }


                    // The upper-case name still finds the TechTitleName column because
                    // DataColumnCollection falls back to a case-insensitive match when no exact
                    // match exists.
                    string strTechTitleName = dsTemp.Tables["BJ_SinglePeople"].Rows[x]["TECHTITLENAME"].ToString();
                    string strRegCertNum = dsTemp.Tables["BJ_SinglePeople"].Rows[x]["RegCertNum"].ToString();
                    // Same rule as above: the title and the registration number are joined with a
                    // semicolon only when both are non-empty.
                    if (strTechTitleName.Length == 0)
                    {
                        dsTemp.Tables["BJ_SinglePeople"].Rows[x]["TechTitleNameRegCertNum"] = strRegCertNum;
                    }
                    else if (strRegCertNum.Length == 0)
                    {
                        dsTemp.Tables["BJ_SinglePeople"].Rows[x]["TechTitleNameRegCertNum"] = strTechTitleName;
                    }
                    else
                    {
                        dsTemp.Tables["BJ_SinglePeople"].Rows[x]["TechTitleNameRegCertNum"] = strTechTitleName + ";" + strRegCertNum;
                    }
                }



                return dsTemp;
            }
            catch (Exception ex)
            {
                // Any failure during the queries or the post-processing yields null, and the
                // exception message is passed back to the caller.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dsTemp != null)
                {
                    dsTemp.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                cmd = null;

                dsTemp = null;

                // The adapter and connection are released through m_UserInfo here, on both the
                // success path and the error path.
                m_UserInfo.CloseDbDataAdapter(adp);
                m_UserInfo.CloseConnection();
                adp = null;
            }
        }

        /// <summary>
        /// 更新单位数据编号排序 
        /// </summary>
        /// <param name="strRecordNum">上报文件编号</param>
        /// <param name="table">单位数据表</param>
        /// <param name="strErrMsg">错误信息</param>
        public bool UpdateBeiJingSingleSortNum(string strRecordNum, System.Data.DataTable table, out string strErrMsg)
        {
            // Writes each row's SortNum back to the database, matching on the record number and
            // the row's Row_GUID. All rows are written in one transaction, so either every row is
            // updated or none is.
            strErrMsg = "";
            BelralinTransaction myTran = null;
            BelralinCommand cmd = null;
            // This name is used both as the key column in the SQL and as the column read from each
            // DataRow, so the passed table must contain a Row_GUID column.
            string strID = "Row_GUID";





            // When the connection cannot be opened, false is returned before any transaction is
            // started.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                myTran = m_UserInfo.BeginTransaction();
                cmd.Transaction = myTran;
                // An empty table runs no updates, commits an empty transaction and returns true.
                foreach (DataRow dr in table.Rows)
                {
                    // The DataTable's own TableName becomes the database table name, so the table
                    // must be named after a real table, for example the "BJ_SinglePeople" table
                    // returned by ReadBeiJingSinglePrintDataSet.
                    cmd.CommandText = string.Format("update {0} set SortNum=@SortNum where RecordNum=@RecordNum and {1}=@RowId", table.TableName, strID);
                    // The same command is reused for every row, so its parameters are cleared
                    // first and each row binds a fresh set.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strRecordNum));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RowId", dr[strID].ToString()));
                    cmd.ExecuteNonQuery();
                }
                // The commit is reached only after every row's update has succeeded.
                myTran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (myTran != null)
                {
                    // Rolls back the updates already made for earlier rows, so a failure part way
                    // through leaves no partial reordering.
                    myTran.Rollback();
                }

                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTran != null)
                {
                    myTran.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                m_UserInfo.CloseConnection();
                myTran = null;
                cmd = null;
            }
        }

        /// <summary>
        /// 获取出省数据及字典库
        /// </summary>
        /// <param name="strUpFileNum">出省记录编号</param>
        /// <param name="blIsGetDic">是否读取字典库</param>
        /// <param name="blIsGetCorpCertInfo">是否读取企业资质信息</param>
        /// <param name="strErrMsg">错误信息</param>
        public System.Data.DataSet GetOutBJData(string strUpFileNum, bool blIsGetDic, bool blIsGetCorpCertInfo, out string strErrMsg)
        {
            strErrMsg = "";
            // These five dictionary tables are cached in the shared m_UserInfo.DidscDS rather than
            // being returned in the result set.
            string[] strTbNames = { "BJ_OUTBJ_PROJECTTYPE", "BJ_OUTBJ_APPLYYEAR", "TBSTATEDIC", "TBCITYDIC", "TBCERTTITLELEVELDIC" };
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            DataSet ds = null;
            string tableName;

            try
            {
                // This check sits inside the try block, so the finally cleanup also runs when the
                // connection fails to open.
                if (!m_UserInfo.InitConnection(out strErrMsg)) { return null; }

                cmd = m_UserInfo.CreateCommand();
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();

                // Each dictionary is queried only when DidscDS does not already hold a table of
                // that name, so after the first call that loads them, later calls issue no
                // dictionary queries.
                if (blIsGetDic)
                {
                    foreach (string item in strTbNames)
                    {
                        tableName = item;
                        if (!(m_UserInfo.DidscDS.Tables.Contains(tableName)))
                        {
                            switch (tableName)
                            {
                                case "TBSTATEDIC":
                                    adp.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                                    break;
                                case "TBCITYDIC":
                                    adp.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                                    break;
                                case "BJ_OUTBJ_PROJECTTYPE":
                                    adp.SelectCommand.CommandText = "SELECT * FROM BJ_OutBJ_ProjectType";
                                    break;
                                case "BJ_OUTBJ_APPLYYEAR":
                                    adp.SelectCommand.CommandText = "SELECT * FROM BJ_OutBJ_ApplyYear";
                                    break;
                                case "TBCERTTITLELEVELDIC":
                                    adp.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                                    break;
                                default:
                                    break;
                            }
                            // The fill uses the same upper-case name that the Contains check looks
                            // for, which is what lets the cache be found on the next call.
                            m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, tableName);
                        }
                    }
                }

                // OutProvinceNum holds the upload number that SaveOutBJData assigns and hands back
                // through its ref parameter, so that number is what to pass here.
                adp.SelectCommand.CommandText = "select * from BJ_CorpBJ_OutApp where OutProvinceNum=@OutProvinceNum";
                adp.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum));
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_CorpBJ_OutApp");
                // Cleared so that this parameter is not carried over to the later queries, which
                // declare no parameters.
                adp.SelectCommand.Parameters.Clear();

                if (blIsGetCorpCertInfo)
                {
                    // The left join keeps certificates that have no level name. Rows with
                    // CertTypeNum '901' are excluded and the rest are ordered by type number.
                    adp.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                    m_UserInfo.DataAdapterFill(adp, ds, "tbCorpCertInfo");

                    // Reads LegalMan and Address from every row of tbCorpBasicInfo, with no
                    // filter.
                    adp.SelectCommand.CommandText = "select LegalMan,Address from tbCorpBasicInfo";
                    m_UserInfo.DataAdapterFill(adp, ds, "tbCorpBasicInfo");
                }


                // Holds BJ_CorpBJ_OutApp and, when requested, the two corporate tables; the
                // dictionaries stay only in DidscDS.
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                cmd = null;
                if (ds != null)
                {
                    ds.Dispose();
                }
                m_UserInfo.CloseDbDataAdapter(adp);
                adp = null;
                ds = null;


                m_UserInfo.CloseConnection();
            }




        }


        /// <summary>
        /// 保存出省数据
        /// </summary>
        /// <param name="strNewUpFileNum">出省记录编号</param>
        /// <param name="strFullCorpCode">总编码</param>
        /// <param name="strID">用户编号</param>
        /// <param name="dr">出省数据</param>
        /// <param name="strErrMsg">错误信息</param>
        public bool SaveOutBJData(ref string strNewUpFileNum, string strFullCorpCode, string strID, DataRow dr, out string strErrMsg)
        {
            // Builds a barcode and a new upload number, optionally deletes the pair stored under
            // the caller's old number, inserts the tbUpfile row and the BJ_CorpBJ_OutApp row, and
            // commits. The caller learns the new number through strNewUpFileNum.
            strErrMsg = "";
            string strUpFileNum;
            string strBJRecordNum = "";


            BelralinCommand cmd = null;
            BelralinTransaction myTran = null;


            object obTemp = null;


            int iCount = -1;
            string strSql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values(@UpFileNum,@UpFileTypeNum,@UpFileName,@CreateDate,@UserNum)";
            string strSql2 = "insert into BJ_CorpBJ_OutApp(OutAppID,OutProvinceNum,BarCode,CorpName,CorpCode,ProjectName,ProjectType,ProvinceID,CityID,ApplyYear,ReceiveDepart,ApplySubject,DeclareDate,Remark,ReceiveStatus,SrcType,CreateDate,Address,LegalMan,CertCode,TitleLevel,CertTradeRange,ProjectHead,ProjectHeadMobile,BuildCorpName,BuildAddress,ApplyBasis,Handing,HandingMobile,LinkMobile) values(@OutAppID,@OutProvinceNum,@BarCode,@CorpName,@CorpCode,@ProjectName,@ProjectType,@ProvinceID,@CityID,@ApplyYear,@ReceiveDepart,@ApplySubject,@DeclareDate,@Remark,@ReceiveStatus,@SrcType,@CreateDate,@Address,@LegalMan,@CertCode,@TitleLevel,@CertTradeRange,@ProjectHead,@ProjectHeadMobile,@BuildCorpName,@BuildAddress,@ApplyBasis,@Handing,@HandingMobile,@LinkMobile)";
            string strIndexNum = "";
            // The barcode prefix is the full corporate code, then the current year and month, then
            // "22". A six-digit counter is appended further down.
            strBJRecordNum = strFullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "22";


            // The prefix with a trailing % matches every barcode already issued under the same
            // code and month.
            string strMaxBarCode = "Select Max(BarCode) from BJ_CorpBJ_OutApp where BarCode like @BarCodePrefix";


            if (!m_UserInfo.InitConnection(out strErrMsg)) { return false; }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strMaxBarCode;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCodePrefix", strBJRecordNum + "%"));
                // This lookup runs on the plain connection, before the transaction is started.
                obTemp = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                // With no earlier barcode for this prefix, the counter starts at 000001.
                if (obTemp == null || obTemp == DBNull.Value || obTemp.ToString().Trim() == "")
                {
                    strIndexNum = "000001";
                }
                else
                {
                    // Takes the last six characters of the highest barcode as the counter.
                    strIndexNum = obTemp.ToString();
                    strIndexNum = strIndexNum.Substring(strIndexNum.Length - 6);
                    iCount = int.Parse(strIndexNum);
                    iCount = iCount + 1;
                    // Adding 1000000 and then dropping the first digit keeps the six-digit zero
                    // padding: counter 000041 becomes 42, then 1000042, then "000042".
                    iCount = 1000000 + iCount;
                    strIndexNum = iCount.ToString().Substring(1);
                }
                strBJRecordNum = strBJRecordNum + strIndexNum;

                // Everything from here to the commit, including the deletes of an old record, is
                // part of one transaction.
                myTran = m_UserInfo.BeginTransaction();
                cmd.Transaction = myTran;






                cmd.CommandText = "select max(upfileNum) from tbupfile";
                // The new upload number is the highest existing one plus 1, so 57 gives "58". A
                // null, DBNull or non-positive result gives "1", and a non-numeric value throws,
                // which rolls the transaction back.
                obTemp = cmd.ExecuteScalar();
                //上报编号
                if (obTemp != null && obTemp != DBNull.Value && int.Parse(obTemp.ToString()) > 0)
                    strUpFileNum = (int.Parse(obTemp.ToString()) + 1).ToString();
                else
                    strUpFileNum = "1";

                // "" and "-1" mean there is no earlier record. Any other value is treated as an
                // existing number, and both of its rows are deleted inside the transaction, so a
                // later failure brings them back.
                if (strNewUpFileNum != "" && strNewUpFileNum != "-1")
                {
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OldUpFileNum", strNewUpFileNum));
                    cmd.CommandText = "delete from BJ_CorpBJ_OutApp where OutProvinceNum=@OldUpFileNum";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "delete from tbupfile      where upfileNum=@OldUpFileNum";
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                // The tbUpfile row uses the new number, and its name is built from the row's
                // ProjectName.
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileTypeNum", 17));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", "出京证明(" + dr["ProjectName"].ToString() + ")"));

                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strID));
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();


                // OutProvinceNum stores the same new number as tbUpfile.UpFileNum, and this is
                // what links the two rows.
                cmd.CommandText = strSql2;
                // The "B" format writes the new GUID as 32 hex digits with hyphens, enclosed in
                // braces.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@OutAppID", System.Guid.NewGuid().ToString("B")));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBJRecordNum));
                // Every column read from dr must exist in its table; a missing column throws an
                // ArgumentException and the transaction is rolled back.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", dr["ProjectName"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", dr["ProjectType"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceID", dr["ProvinceID"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityID", dr["CityID"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ApplyYear", dr["ApplyYear"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReceiveDepart", dr["ReceiveDepart"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ApplySubject", dr["ApplySubject"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", dr["DeclareDate"], 2));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Remark", dr["Remark"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReceiveStatus", 0));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@SrcType", 1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", dr["TitleLevel"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHead", dr["ProjectHead"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeadMobile", dr["ProjectHeadMobile"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", dr["BuildCorpName"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ApplyBasis", dr["ApplyBasis"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Handing", dr["Handing"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@HandingMobile", dr["HandingMobile"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMobile", dr["LinkMobile"]));
                cmd.ExecuteNonQuery();

                myTran.Commit();

                // The ref value is changed only after a successful commit, so on failure the
                // caller still holds its old number.
                strNewUpFileNum = strUpFileNum;

                return true;
            }
            catch (Exception ex)
            {
                if (myTran != null)
                {
                    // Rollback undoes the deletes and inserts, leaving both tables as they were
                    // before the call.
                    myTran.Rollback();
                }
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myTran != null)
                {
                    myTran.Dispose();
                }
                myTran = null;
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 更新出省数据送证明次数
        /// </summary>
        /// <param name="strUpFileNum">出省记录编号</param>
        /// <param name="count">次数</param>
        /// <param name="strErrMsg">错误信息</param>
        public bool UpdateCorpBJ_OutAppPrintCount(string strUpFileNum, int count, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            // Sets PrintCount on every BJ_CorpBJ_OutApp row that has the given OutProvinceNum. The
            // count is an int and is written directly into the SQL text.
            string strSql = "Update BJ_CorpBJ_OutApp set PrintCount=" + count + " where OutProvinceNum=@OutProvinceNum";

            if (!m_UserInfo.InitConnection(out strErrMsg)) { return false; }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum));
                // A number that matches no rows updates nothing and raises no error.
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return true;
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 检查出省数据包是否上报
        /// </summary>
        /// <param name="strUpFileNum">出省记录编号</param>
        /// <param name="strErrMsg">错误信息</param>
        public bool TestIsUploadOutBJData(string strUpFileNum, out string strErrMsg)
        {
            // Returns true when the upload record has not yet been sent, and false with a message
            // when it has been sent or when an error occurs.
            strErrMsg = "";
            BelralinCommand cmd = null;
            object strTemp = null;

            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) { return false; }
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = "select SENDSUCCESSTIME from tbUpFile where UpFileNum=@UpFileNum";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum));
                strTemp = cmd.ExecuteScalar();
                // ExecuteScalar gives null when there is no row, and a null column gives DBNull,
                // whose ToString is empty. In both cases the record counts as not yet sent and
                // true is returned.
                if (strTemp != null && strTemp.ToString().Trim() != "")
                {
                    strErrMsg = "该数据已经上报，不能再次上报！";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                // An error also returns false, just as a sent record does, so only the text in
                // strErrMsg tells the two cases apart.
                return false;
            }
            finally
            {
                if (cmd != null) { cmd.Dispose(); }

                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }



        /// <summary>
        /// 取出省数据字典库
        /// </summary>
        /// <param name="strErrMsg">错误信息</param>
        public System.Data.DataSet GetBJOutCorpDic(out string strErrMsg)
        {
            // Loads nine dictionary tables into a new DataSet on every call, without the DidscDS
            // cache used by GetOutBJData. The tables are named in mixed case, not the upper-case
            // names that GetOutBJData uses.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) { return null; }
                cmd = m_UserInfo.CreateCommand();
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();

                //省地区库

                adp.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                // Province rows are ordered by xzqdm and city rows by CITYNUM, which fixes the
                // order in which the caller sees them.
                m_UserInfo.DataAdapterFill(adp, ds, "tbStateDic");

                //市地区库

                adp.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                m_UserInfo.DataAdapterFill(adp, ds, "tbCityDic");

                // Only leaf economic types are kept, meaning those that are no other type's
                // parent. Null parent codes are left out of the subquery so that NOT IN can
                // still match rows.
                adp.SelectCommand.CommandText = "select * from TBECONTYPEDIC where EconTypeNum not in (SELECT distinct ParentEconNum FROM TBECONTYPEDIC where ParentEconNum is not null)";
                m_UserInfo.DataAdapterFill(adp, ds, "tbEconTypeDic");

                // The remaining dictionaries are read whole; only the principal unit and title
                // level tables are given an explicit order.
                adp.SelectCommand.CommandText = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";
                m_UserInfo.DataAdapterFill(adp, ds, "tbPrincipalUnitDic");

                adp.SelectCommand.CommandText = "SELECT * FROM BJ_OutBJ_ProjectType";
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_OutBJ_ProjectType");

                adp.SelectCommand.CommandText = "SELECT * FROM BJ_OutBJ_ApplyYear";
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_OutBJ_ApplyYear");

                adp.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
                m_UserInfo.DataAdapterFill(adp, ds, "tbCertTitleLevelDic");

                adp.SelectCommand.CommandText = "SELECT * FROM TBSEXDIC";
                m_UserInfo.DataAdapterFill(adp, ds, "tbSexDic");

                adp.SelectCommand.CommandText = "SELECT * FROM TBTECHTITLEDIC";
                m_UserInfo.DataAdapterFill(adp, ds, "tbTechTitleDic");





                return ds;


            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                {
                    ds.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(adp);
                m_UserInfo.CloseConnection();



                adp = null;
            }
        }

        public System.Data.DataSet GetBJOutCorpTable(out string strErrMsg)
        {
            // Returns four empty tables that carry only the column schema of the
            // outgoing-application and single-record tables, so a caller can add new rows with the
            // right columns.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) { return null; }
                cmd = m_UserInfo.CreateCommand();
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();


                // The condition 1>2 is never true, so the fill brings back the columns and no
                // rows.
                adp.SelectCommand.CommandText = "select * from BJ_CorpBJ_OutApp where 1>2";
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_CorpBJ_OutApp");


                adp.SelectCommand.CommandText = "select * from BJ_SingleCorpBasicInfo where 1>2";
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_SingleCorpBasicInfo");

                adp.SelectCommand.CommandText = "select * from BJ_SingleProjectInfo where 1>2";
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_SingleProjectInfo");

                adp.SelectCommand.CommandText = "select * from BJ_SinglePeople where 1>2";
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_SinglePeople");

                return ds;


            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                {
                    ds.Dispose();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(adp);
                m_UserInfo.CloseConnection();



                adp = null;
            }
        }

        public DataTable ReadBJApYearCheckAllUserInfoDataTable(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            DataTable dtTemp = null;
            // Every user appears even when sex, title, duty, department or education level has no
            // dictionary match, because all the joins are left joins. Rows are ordered by user
            // name, then by specialty.
            string strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, tbUserInfo.birthday, tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE  from tbUserInfo tbUserInfo  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM  order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) { return null; }
                cmd = m_UserInfo.CreateCommand();
                dtTemp = new DataTable();
                adp = m_UserInfo.CreateDataAdapter(cmd);
                adp.SelectCommand.CommandText = strSql;
                // This overload fills a plain DataTable rather than a named table inside a
                // DataSet.
                m_UserInfo.DataAdapterFill(adp, dtTemp);
                // IsSelected exists only in memory and is not a database column. It is added after
                // the fill, so every row holds DBNull until the caller sets it.
                dtTemp.Columns.Add("IsSelected", typeof(bool));
                return dtTemp;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dtTemp != null) { dtTemp.Dispose(); }
                if (cmd != null) { cmd.Dispose(); }

                cmd = null;
                dtTemp = null;
                m_UserInfo.CloseDbDataAdapter(adp);
                m_UserInfo.CloseConnection();
                adp = null;
            }
        }

        /// <summary>
        /// 判断年检数据是否已经上报
        /// </summary>
        /// <param name="strCaseYear">年度</param>
        /// <param name="strErrMsg">错误信息</param>
        public bool IsExistBJApYearCheckData(string strCaseYear, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            // Counts the corporate basic-info rows stored for the given year.
            string strSql = "select count(*) from BJ_ZZJDJC_CorpBasicInfo where CaseYear=@CaseYear";
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg)) { return false; }
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear));
                object obTemp = cmd.ExecuteScalar();
                // Any count above zero means data for the year already exists.
                if (int.Parse(obTemp.ToString()) > 0) { return true; }
                return false;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                // An error also returns false, just as having no data does, so the caller has to
                // check strErrMsg to tell the two apart.
                return false;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

    }
}
