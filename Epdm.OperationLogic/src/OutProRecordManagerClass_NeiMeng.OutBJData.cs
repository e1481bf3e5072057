/*
 * Reads and writes the Beijing single-project and out-of-Beijing application records through the
 * shared m_UserInfo connection helper, and queries a remote web service for Inner Mongolia opinion
 * data. Each method that touches the database opens the connection with InitConnection and closes
 * it in a finally block, so the methods need no call order among themselves. SaveOutBJData writes
 * a tbUpfile row and a BJ_CorpBJ_OutApp row under one shared number. GetOutBJData reads that row
 * back by OutProvinceNum, and TestIsUploadOutBJData checks the tbUpfile row by UpFileNum. Both
 * writing methods run inside a transaction that is rolled back on any exception.
 */
using System;
using System.Data;
using System.Text;
using Epdm.OperationLogic.NeiMengOutProRecordService;
using Common;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        /// <summary>
        /// 读取北京出省资料
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet ReadBeiJingSinglePrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            // Left joins to the economic-type and principal-unit dictionaries keep a corporation
            // row even when its code has no dictionary entry, and they add the readable names
            // EconTypeName and PrincipalUnitName.
            string strSQL = "select A.*,B.EconTypeName,C.PrincipalUnitName from BJ_SingleCorpBasicInfo A  left join tbEconTypeDic B        on A.EconTypeNum=B.EconTypeNum  left join tbPrincipalUnitDic C        on A.PrincipalUnitNum=C.PrincipalUnitNum  where A.RecordNum=@RecordNum ";
            string strSQL1 = "select A.* from BJ_SingleProjectInfo A where A.RecordNum=@RecordNum";
            // SortNum is selected twice, once under its own name and once as Node, so the Node
            // column exists for the renumbering below and the rows come back in SortNum order.
            string strSQL2 = "select A.*,B.TechTitleName,A.SortNum as Node from BJ_SinglePeople A left join tbTechTitleDic B       on A.TechTitleNum        =B.TechTitleNum where A.RecordNum=@RecordNum order by SortNum";

            // If the connection cannot be opened, the method returns null with InitConnection's
            // message before entering try, so the finally block does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {

                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSQL;
                // The @RecordNum parameter is added once; all three queries name it, and between
                // fills only the select command text is swapped.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strID, -1));
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                // Each query fills its own named table, so callers look tables up by these names
                // rather than by index.
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_SingleCorpBasicInfo");
                adp.SelectCommand.CommandText = strSQL1;
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_SingleProjectInfo");
                adp.SelectCommand.CommandText = strSQL2;
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_SinglePeople");
                // The text date column is added only when the query did not already return one of
                // that name.
                if (!ds.Tables["BJ_SingleCorpBasicInfo"].Columns.Contains("StrDeclareDate"))
                    ds.Tables["BJ_SingleCorpBasicInfo"].Columns.Add("StrDeclareDate", typeof(string));
                foreach (DataRow row in ds.Tables["BJ_SingleCorpBasicInfo"].Rows)
                {

                    // Rows with a null DeclareDate keep a null StrDeclareDate.
                    if (row["DeclareDate"] != DBNull.Value)
                    {
                        DateTime dt = (DateTime)row["DeclareDate"];
                        // Year, month and day go as zero-padded digit strings (yyyy, MM, dd) to
                        // UserInfo's Chinese-numeral helpers, and the results are joined with the
                        // 年, 月 and 日 characters.
                        string chineseDate = string.Format("{0}年{1}月{2}日", UserInfo.GetChineseYear(dt.ToString("yyyy")), UserInfo.GetChineseMonth(dt.ToString("MM")), UserInfo.GetChineseDay(dt.ToString("dd")));
                        row["StrDeclareDate"] = chineseDate;
                    }
                }
                //加载序号（北京）                               
                for (int i = 0; i < ds.Tables["BJ_SinglePeople"].Rows.Count; i++)
                {
                    // Node is overwritten with a 1-based position in SortNum order, so gaps or
                    // repeats in SortNum become consecutive numbers: SortNum values 2, 5, 9 give
                    // Node 1, 2, 3.
                    ds.Tables["BJ_SinglePeople"].Rows[i]["Node"] = i + 1;
                }


                return ds;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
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
                // The adapter and connection are released through m_UserInfo helpers, and this
                // also runs after the return inside try.
                m_UserInfo.CloseDbDataAdapter(adp);
                m_UserInfo.CloseConnection();
                adp = null;
            }
        }

        /// <summary>
        /// 更新内蒙古本地数据的顺序号
        /// </summary>
        /// <param name="strRecordNum">记录号</param>
        /// <param name="table">待修改的表</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>成功与否</returns>
        public bool UpdateNeiMengSingleSortNum(string strRecordNum, DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction tx = null;
            BelralinCommand cmd = null;
            object ret = null;
            // Rows are matched by the Row_GUID column, so the input table must carry both Row_GUID
            // and SortNum; a missing column throws and rolls back every update made so far.
            string strPK = "Row_GUID";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // One transaction covers all rows: either every SortNum change is committed or, on
                // the first failing row, none are.
                tx = m_UserInfo.BeginTransaction();
                cmd.Transaction = tx;

                string strTable;
                // An empty table runs no update and still commits and returns true.
                foreach (DataRow row in table.Rows)
                {
                    strTable = table.TableName;
                    // Tables named NM_SingleRegPeople and NM_SingleXCRegPeople are written to
                    // NM_SingleTechPeople and NM_SingleXCTechPeople; any other table name is used
                    // as given.
                    if (strTable == "NM_SingleRegPeople")
                        strTable = "NM_SingleTechPeople";
                    if (strTable == "NM_SingleXCRegPeople")
                        strTable = "NM_SingleXCTechPeople";
                    // The table and key-column names are placed into the SQL text by
                    // string.Format, while the sort number, record number and key value go in as
                    // parameters.
                    cmd.CommandText = string.Format("update {0} set SortNum=@SortNum where RecordNum=@RecordNum and {1}=@PK"
                        , strTable
                        , strPK);
                    // The previous row's parameters are cleared before this row's three are added,
                    // so each execution sends exactly one set.
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row["SortNum"], -1));//设置为新的SortNum
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum", strRecordNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PK", row[strPK], -1));
                    cmd.ExecuteNonQuery();//保存记录
                }
                tx.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (tx != null)
                    tx.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tx != null)
                    tx.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                m_UserInfo.CloseConnection();
                tx = null;
                cmd = null;
            }
        }

        /// <summary>
        /// 读取北京出省资料
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetOutBJData(string strUpFileNum, bool blIsGetDic, bool blIsGetCorpCertInfo, out string strErrMsg)
        {
            strErrMsg = "";
            // The names under which dictionaries are cached in m_UserInfo.DidscDS; each one has a
            // matching case below that sets its query.
            string[] strLoadDic = { "BJ_OUTBJ_PROJECTTYPE", "BJ_OUTBJ_APPLYYEAR", "TBSTATEDIC", "TBCITYDIC", "TBCERTTITLELEVELDIC" };
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            DataSet ds = null;
            string str = "";
            try
            {
                // Here the connection is opened inside try, so even a failed open runs the finally
                // block and CloseConnection.
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return null;
                cmd = m_UserInfo.CreateCommand();
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();



                // Dictionaries go into the shared m_UserInfo.DidscDS, not into the returned
                // DataSet, and a table already present there is skipped, so each is read from the
                // database only while that DataSet lacks it.
                if (blIsGetDic)
                {
                    foreach (string ss in strLoadDic)
                    {
                        // str holds the current dictionary name for the fill call below.
                        str = ss;
                        if (!m_UserInfo.DidscDS.Tables.Contains(str))
                        {
                            switch (ss)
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
                            }
                            // The fill creates the table in DidscDS under the upper-case name,
                            // which is the name checked by Contains on the next call.
                            m_UserInfo.DataAdapterFill(adp, m_UserInfo.DidscDS, str);
                        }
                    }
                }
                // Only the application whose OutProvinceNum equals the given number is read;
                // SaveOutBJData stores the new tbUpfile number in that column.
                adp.SelectCommand.CommandText = "select * from BJ_CorpBJ_OutApp where OutProvinceNum=@OutProvinceNum";
                adp.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum, -1));
                m_UserInfo.DataAdapterFill(adp, ds, "BJ_CorpBJ_OutApp");
                // The parameter is removed after this fill so the parameterless queries below do
                // not carry it.
                adp.SelectCommand.Parameters.Clear();
                if (blIsGetCorpCertInfo)
                {
                    // Certificates of type 901 are left out, and each certificate gets its level
                    // name from the title-level dictionary by a left join.
                    adp.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                    m_UserInfo.DataAdapterFill(adp, ds, "tbCorpCertInfo");
                    // tbCorpBasicInfo is read without a filter, so the LegalMan and Address of
                    // every row in it are returned.
                    adp.SelectCommand.CommandText = "select LegalMan,Address from tbCorpBasicInfo";
                    m_UserInfo.DataAdapterFill(adp, ds, "tbCorpBasicInfo");
                }

                return ds;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                if (ds != null)
                    ds.Dispose();
                m_UserInfo.CloseDbDataAdapter(adp);
                adp = null;
                ds = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 保存对应的北京出省记录
        /// </summary>
        /// <param name="strFullCorpCode"></param>
        /// <param name="strID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveOutBJData(ref string strNewUpFileNum, string strFullCorpCode, string strID, DataRow dr, out string strErrMsg)
        {
            strErrMsg = "";
            string str;
            string str1 = "";

            BelralinCommand cmd = null;
            BelralinTransaction tx = null;
            object obj = null;
            int n = -1;
            // Two inserts run as one command text: the upload-file row and the application row,
            // both keyed by the same new number, which is passed as @UpFileNum and
            // @OutProvinceNum.
            string strInsertSQL = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values(@UpFileNum,@UpFileTypeNum,@UpFileName,@CreateDate,@UserNum);insert into BJ_CorpBJ_OutApp(OutAppID,OutProvinceNum,BarCode,CorpName,CorpCode,ProjectName,ProjectType,ProvinceID,CityID,ApplyYear,ReceiveDepart,ApplySubject,DeclareDate,Remark,ReceiveStatus,SrcType,CreateDate,Address,LegalMan,CertCode,TitleLevel,CertTradeRange,ProjectHead,ProjectHeadMobile,BuildCorpName,BuildAddress,ApplyBasis,Handing,HandingMobile) values (@OutAppID,@OutProvinceNum,@BarCode,@CorpName,@CorpCode,@ProjectName,@ProjectType,@ProvinceID,@CityID,@ApplyYear,@ReceiveDepart,@ApplySubject,@DeclareDate,@Remark,@ReceiveStatus,@SrcType,@CreateDate,@Address,@LegalMan,@CertCode,@TitleLevel,@CertTradeRange,@ProjectHead,@ProjectHeadMobile,@BuildCorpName,@BuildAddress,@ApplyBasis,@Handing,@HandingMobile);";
            string strMaxBarCodeNum = "";
            //获取sql条码号
            str1 = strFullCorpCode + DateTime.Now.ToString("yyyyMM") + "22";
            // The barcode prefix is the full corp code, then the current year and month as yyyyMM,
            // then 22; this LIKE query finds the highest barcode already issued with that prefix.
            string strSQL = "Select Max(BarCode) from BJ_CorpBJ_OutApp where BarCode like @BarCodePrefix";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSQL;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCodePrefix", str1 + "%", -1));
                obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                // With no earlier barcode for this prefix, the serial starts at 000001.
                if (obj == null || obj == DBNull.Value || obj.ToString().Trim() == "")
                { strMaxBarCodeNum = "000001"; }
                else
                {
                    strMaxBarCodeNum = obj.ToString();
                    // The last six characters of the highest barcode are the serial. It is
                    // incremented and padded to six digits by adding 1000000 and dropping the
                    // leading digit: 000041 gives 42, then 1000042, then 000042. A serial of
                    // 999999 gives 2000000 and is written as 000000.
                    strMaxBarCodeNum = strMaxBarCodeNum.Substring(strMaxBarCodeNum.Length - 6);
                    // If those six characters are not digits, int.Parse throws and the method
                    // returns false with the parse message; no transaction has begun yet.
                    n = int.Parse(strMaxBarCodeNum);
                    n++;
                    n = 1000000 + n;
                    strMaxBarCodeNum = n.ToString().Substring(1);
                }

                // str1 is now the full barcode that is written to @BarCode.
                str1 += strMaxBarCodeNum;


                // The barcode lookup ran before the transaction; only the numbering, deletes and
                // inserts below are inside it.
                tx = m_UserInfo.BeginTransaction();
                cmd.Transaction = tx;
                cmd.CommandText = "select max(upfileNum) from tbupfile";
                obj = cmd.ExecuteScalar();
                // The new upload number is the current maximum plus one, or 1 when the table is
                // empty or its maximum is not positive; a maximum that does not parse as an int
                // throws and rolls back.
                if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0) str = (int.Parse(obj.ToString()) + 1).ToString();
                else str = "1";

                //首先删除原有的出京证明及其上传记录
                if (strNewUpFileNum != "" && strNewUpFileNum != "-1")
                {
                    // A non-empty number other than -1 names an earlier record, whose application
                    // and upload rows are deleted before the new pair is inserted; the new number
                    // was read before this delete.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OldUpFileNum", strNewUpFileNum, -1));
                    cmd.CommandText = "delete from BJ_CorpBJ_OutApp where OutProvinceNum=@OldUpFileNum";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "delete from tbupfile      where upfileNum=@OldUpFileNum";
                    cmd.ExecuteNonQuery();
                    // Parameters are cleared so the insert below starts with only its own.
                    cmd.Parameters.Clear();
                }
                cmd.CommandText = strInsertSQL;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", str, -1));
                // The upload file type is always 17, and the file name is the fixed 出京证明 prefix
                // with the project name in parentheses.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileTypeNum", 17, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", "出京证明(" + dr["ProjectName"].ToString() + ")", -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strID, -1));

                // Each application gets a fresh GUID in the braced B format.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@OutAppID", Guid.NewGuid().ToString("B"), -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", str, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", str1, -1));
                // The remaining values are copied from dr, so it must have every column named
                // here; a missing one throws and rolls back both inserts and any delete.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", dr["ProjectName"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", dr["ProjectType"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProvinceID", dr["ProvinceID"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityID", dr["CityID"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ApplyYear", dr["ApplyYear"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReceiveDepart", dr["ReceiveDepart"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ApplySubject", dr["ApplySubject"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", dr["DeclareDate"], 2));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Remark", dr["Remark"], -1));
                // New applications start with ReceiveStatus 0 and SrcType 1.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReceiveStatus", 0, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@SrcType", 1, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", dr["TitleLevel"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHead", dr["ProjectHead"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeadMobile", dr["ProjectHeadMobile"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", dr["BuildCorpName"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ApplyBasis", dr["ApplyBasis"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Handing", dr["Handing"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@HandingMobile", dr["HandingMobile"], -1));
                cmd.ExecuteNonQuery();
                tx.Commit();
                // The caller's number is replaced only after a successful commit; on failure it
                // keeps its old value.
                strNewUpFileNum = str;
                return true;

            }
            catch (Exception e)
            {
                if (tx != null)
                    tx.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tx != null)
                    tx.Dispose();
                tx = null;
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();

            }
        }

        /// <summary>
        /// 判断数据是否已经上报过
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool TestIsUploadOutBJData(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            object obj = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;
                cmd = m_UserInfo.CreateCommand();
                // A non-empty SENDSUCCESSTIME means the upload file was already sent.
                cmd.CommandText = "select SENDSUCCESSTIME from tbUpFile where UpFileNum=@UpFileNum";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                obj = cmd.ExecuteScalar();
                // A missing row gives null and a NULL column gives DBNull, whose ToString is
                // empty, so both count as not yet sent and return true; a sent record returns
                // false with a fixed message saying the data was already reported and cannot be
                // reported again.
                if (obj != null && obj.ToString().Trim() != "")
                {
                    strErrMsg = "该数据已经上报，不能再次上报！";
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {
                // Database errors also return false, so callers tell a sent record from a failure
                // only by the message.
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 获取用户备案情况
        /// </summary>
        /// <param name="UserNum"></param>
        /// <returns></returns>
        public string GetNeiMengUserRegEngineerType(string UserNum)
        {
            string err = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            string regtype = "";
            try
            {
                // A connection failure returns null, while any exception after that returns an
                // empty string; the error text is dropped in both cases.
                if (!m_UserInfo.InitConnection(out err))
                    return null;
                cmd = m_UserInfo.CreateCommand();
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();                
                // Registration records are left-joined to the engineer-type dictionary and the
                // user table, but the filter on tbuserinfo.usernum keeps only rows whose user row
                // matches.
                adp.SelectCommand.CommandText = ""
                    + " select UserName"
                    + ",SpecialityName  ,RegCertNum"
                    + ",RegSealNum,RegEngineerTypeName"
                    + ",REGENGINEERTYPESHORTNAME"
                    + " from tbRegThing"
                    + " left join tbRegEngineerTypeDic"
                    + " on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic .RegEngineerTypeNum"
                    + " left join tbuserinfo"
                    + " on tbRegThing.UserNum = tbuserinfo.UserNum"
                    + " where tbuserinfo.usernum=@UserNum";
                adp.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", UserNum, -1));
              
                // The rows fill a table named tbRegThing, which the loop below reads as Tables[0],
                // the only table in this DataSet.
                m_UserInfo.DataAdapterFill(adp, ds, "tbRegThing");
                // The engineer type names are joined with "、", and the trailing separator
                // is removed; with no rows the result is an empty string.
                foreach (DataRow da in ds.Tables[0].Rows)
                {
                    regtype = regtype + da["RegEngineerTypeName"].ToString() +"、";
                }
                if (regtype != "")
                {
                    regtype = regtype.Substring(0, regtype.Length - 1);
                }
                return regtype;
            }
            catch (Exception ex)
            {
                return "";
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

        /// <summary>
        /// 获取北京单项字典信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetBJOutCorpDic(out string strErrMsg)
        {
            strErrMsg = "";
            
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return null;
                cmd = m_UserInfo.CreateCommand();
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                // Every call reads each dictionary fresh into a new DataSet, unlike GetOutBJData's
                // cached copies, and the table names here are in mixed case, not the upper-case
                // cache names.
                adp.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                m_UserInfo.DataAdapterFill(adp, ds, "tbStateDic");
                adp.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
                m_UserInfo.DataAdapterFill(adp, ds, "tbCityDic");
                // Only leaf economic types are kept: any type that appears as a parent of another
                // is excluded. Null parent codes are left out of the subquery so that NOT IN can
                // still match rows.
                adp.SelectCommand.CommandText = "select * from TBECONTYPEDIC where EconTypeNum not in (SELECT distinct ParentEconNum FROM TBECONTYPEDIC where ParentEconNum is not null)";
                m_UserInfo.DataAdapterFill(adp, ds, "tbEconTypeDic");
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
            catch (Exception e)
            {
                strErrMsg = e.Message;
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

        /// <summary>
        /// 获取北京单项表结构
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetBJOutCorpTable(out string strErrMsg)
        {
            strErrMsg = "";
            
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            try
            {
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return null;
                cmd = m_UserInfo.CreateCommand();
                adp = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                // The condition 1>2 is never true, so each fill brings back no rows but still
                // creates the table with the source columns, giving empty tables shaped like the
                // four Beijing tables.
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
            catch (Exception e)
            {
                strErrMsg = e.Message;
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

        /// <summary>
        /// 从远程服务查询内蒙单项意见信息
        /// </summary>
        /// <param name="strCorpName">企业名称</param>
        /// <param name="strOpName">单项名称</param>
        /// <param name="strProZZType">专业类别</param>
        /// <param name="strBarCode">条码格式</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>dataset</returns>
        public DataSet GetNMOutAdvice(string strCorpName, string strOpName, string strProZZType, string strBarCode, out string strErrMsg)
        {
            // This service object is replaced by the one from m_UserInfo inside try; it stays only
            // if that call throws, so the finally block still has an object to dispose.
            NeiMengOutProRecordService.NeiMengOutProRecordService NMServiceSoap = new Epdm.OperationLogic.NeiMengOutProRecordService.NeiMengOutProRecordService();
            byte[] dsBytes = null;
            // The filter is sent as SQL text, not parameters, so each value is wrapped in single
            // quotes and passed through EscapeSqlText first. The barcode goes into LIKE, so % or _
            // in it act as wildcards, and a null argument is formatted as an empty string.
            string mywherelist = " NM_SingleCorpBasicInfo.CorpName='{0}' and NM_SingleProject.OpName='{1}' and NM_SingleProject.ProZZType='{2}' and NM_SingleCorpBasicInfo.BarCode like '{3}' ";
            string strwherelist;
            strwherelist = string.Format(mywherelist, EscapeSqlText(strCorpName), EscapeSqlText(strOpName), EscapeSqlText(strProZZType), EscapeSqlText(strBarCode));
            try
            {
                NMServiceSoap = m_UserInfo.GetNeiMengOutProRecordService();
                // The service returns a compressed DataSet as bytes; null bytes give a null result
                // with whatever message the service set.
                dsBytes = NMServiceSoap.GetNeiMengDanXiangAdvice(strwherelist, out strErrMsg);
                if (dsBytes == null)
                    return null;
                // The bytes are expanded back into a DataSet, with strErrMsg passed by ref to the
                // decompression call.
                return Belralin.DecompressDataSet(dsBytes, ref strErrMsg);
            }
            catch (Exception ex)
            {                
                // Any exception, including one from decompression, is reported with the same fixed
                // message that the remote server could not be reached, and the exception text is
                // dropped.
                strErrMsg ="无法连接到远程服务器！";
                return null;
            }
            finally
            {
                
                NMServiceSoap.Dispose();
                NMServiceSoap = null;
                dsBytes = null;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(string value)
        {
            // Null passes through as null. Each single quote is doubled so that the value stays
            // inside a quoted SQL literal: it's becomes it''s.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 获取字符串长度（中英文混合的情况下）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int GetLength(string str)
        {
            // Null is not handled here, so str.Length throws on it; an empty string returns 0.
            if (str.Length == 0)
                return 0;

            // ASCIIEncoding replaces every character outside ASCII with a question mark, byte 63,
            // so that byte counts as two and every other byte as one; a literal ? also counts as
            // two. For example, ab加 gives bytes 97, 98, 63 and a length of 4.
            System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
            int tempLen = 0;
            byte[] s = ascii.GetBytes(str);
            for (int i = 0; i < s.Length; i++)
            {
                if ((int)s[i] == 63)//中文
                {
                    tempLen += 2;
                }
                else //英文
                {
                    tempLen += 1;
                }
            }
            return tempLen;
        }

        /// <summary>
        /// 读取资质资格证件明细信息
        /// </summary>
        /// <param name="strCertNum">记录号</param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadCorpCertListInfoDataSet(string strCertNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataTable dt = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter adp = null;
            // Each certificate line gets its trade type, trade bound and title level names through
            // left joins. The bound is matched on both its number and the line's trade type, so a
            // bound number is looked up only within that trade type. Lines are ordered by trade
            // type, then bound.
            string strSql = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum where tbCertListInfo.CertNum=@CertNum order by tbCertListInfo.TradeTypeNum,tbCertListInfo.TradeBoundNum";
            // Access needs each additional join wrapped in parentheses, so for an Access database
            // the same query is written with nested joins.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                strSql = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from (((tbCertListInfo left join tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum               = tbCertListInfo.TradeTypeNum) left join tbTradeTypeBoundDic on (tbTradeTypeBoundDic.TradeBoundNum   = tbCertListInfo.TradeBoundNum and tbTradeTypeBoundDic.TradeTypeNum=tbCertListInfo.TradeTypeNum)) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = tbCertListInfo.TitleLevelNum) where tbCertListInfo.CertNum=@CertNum order by tbCertListInfo.TradeTypeNum,tbCertListInfo.TradeBoundNum";
            }

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", strCertNum, -1));
                adp = m_UserInfo.CreateDataAdapter(cmd);
                dt = new DataTable();
                // The rows fill a single DataTable rather than a named table in a DataSet.
                m_UserInfo.DataAdapterFill(adp, dt);
                return dt;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dt != null)
                    dt.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(adp);
                m_UserInfo.CloseConnection();
                adp = null;
            }
        }
    }
}
