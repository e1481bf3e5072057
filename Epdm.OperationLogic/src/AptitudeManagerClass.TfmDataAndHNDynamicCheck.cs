/*
 * Reads one qualification's records from the local database into DataSets and validates them
 * before sending. The three ReadTFM4xDataSet methods and ReadKindNum each check the qualification
 * number, open the connection through m_UserInfo, run fixed queries and always close the
 * connection again, reporting failure through an out error message instead of throwing.
 * CheckIsValidDate works on a command supplied by the caller and rejects any date earlier than
 * 1900-01-01 in the tables that belong to the given information type. ValidateHNDynamicCheckData
 * works only on an already loaded DataSet: it compares staffing requirement tables against the
 * reported registered and technical staff counts and builds one combined message.
 * EncryptSymmetricDS encrypts a DataSet and then compresses the bytes.
 */
#region using
using System;
using System.Data;
using System.Data.SqlClient;
using Common;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography;
#endregion

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {

        /// <summary>
        /// 检查编号是否为有效数字
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static bool IsValidNumber(string strValue)
        {
            // Returns true only when the whole text parses as a 64-bit integer, so callers can
            // rely on it before concatenating the value into SQL. For example, "123" passes, while
            // "12a", "" and null fail. Leading and trailing whitespace and a leading sign are
            // accepted, so " -5 " passes too.
            long lValue;
            return long.TryParse(strValue, out lValue);
        }

        /// <summary>
        /// 读取专家库人员数据
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public System.Data.DataSet ReadTFM42DataSet(string strUpFileNum, out string strErrMsg)
        { 
            // Builds one DataSet with four tables (tbTradeComp, tbUserOwner, tbAptitudeTech,
            // tbAptitudeRegPeople), each filtered by the same qualification number. It returns
            // null with strErrMsg set when the number is invalid, the connection fails or any
            // query throws.
            strErrMsg = ""; 
            System.Data.DataSet objReturn = null; 

            BelralinCommand objCommand = null; 
            BelralinDataAdapter dtAdapter = null;

            // The number is checked before any connection is opened, so an invalid number returns
            // without touching the database.
            if (!IsValidNumber(strUpFileNum))
            {
                strErrMsg = "资质编号无效，不能读取数据！";
                return null;
            }

            // The four queries differ only in table and columns; the tech and registered-people
            // queries take just the number and user name.
            string strSql1 = "select * from tbTradeComp where AptitudeNum=" + strUpFileNum + "";
            string strSql2 = "select * from tbUserOwner where AptitudeNum=" + strUpFileNum + "";
            string strSql3 = "select TechNum,userName from tbAptitudeTech where AptitudeNum=" + strUpFileNum + "";
            string strSql4 = "select RegNum,userName from tbAptitudeRegPeople where AptitudeNum= " + strUpFileNum + "";

            // strErrMsg receives the connection error text, and null is returned without entering
            // the try block, so the finally cleanup does not run for this path.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;

            try
            {
                objCommand = m_UserInfo.CreateCommand();
                objCommand.CommandText = strSql1;

                // One adapter is created over the first command and reused for all four fills by
                // rewriting its SelectCommand text.
                dtAdapter = m_UserInfo.CreateDataAdapter(objCommand);
                objReturn = new System.Data.DataSet();

                // Each fill adds a table under the given name; callers look tables up by these
                // names, so the names must stay as written.
                m_UserInfo.DataAdapterFill(dtAdapter,objReturn,"tbTradeComp");

                // The command text must be replaced before each fill, otherwise the previous query
                // would run again and fill the next table with the wrong rows.
                dtAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(dtAdapter, objReturn, "tbUserOwner");

                dtAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(dtAdapter, objReturn, "tbAptitudeTech");

                dtAdapter.SelectCommand.CommandText = strSql4;
                m_UserInfo.DataAdapterFill(dtAdapter, objReturn, "tbAptitudeRegPeople");

                return objReturn;
            }
            catch (Exception ee)
            {
                // Any failure while filling discards the whole result; the caller gets null and
                // the exception message, never a partly filled DataSet.
                strErrMsg = ee.Message;
                return null;
            }
            finally
            {
                // The finally block runs after the return statement has captured its value, so the
                // adapter, command and connection are released on success as well as on failure.
                if (objReturn != null) objReturn.Dispose();
                if (objCommand != null) objCommand.Dispose();
                objCommand = null;
                objReturn = null;
                m_UserInfo.CloseDbDataAdapter(dtAdapter);
                m_UserInfo.CloseConnection();
                dtAdapter = null;
            }
        }

        /// <summary>
        /// 读取业绩库数据
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public  System.Data.DataSet ReadTFM43DataSet(string strUpFileNum, out string strErrMsg)
        { 
            // Same sequence as ReadTFM42DataSet, but filling projects, equipment and two award
            // subsets for the qualification number.
            strErrMsg = "";
            System.Data.DataSet objReturn = null; 

            BelralinCommand objCommand = null; 
            BelralinDataAdapter dtAdapter = null;

            if (!IsValidNumber(strUpFileNum))
            {
                strErrMsg = "资质编号无效，不能读取数据！";
                return null;
            }

            string strSql1 = "select * from tbAptitudeProject where AptitudeNum=" + strUpFileNum + "";
            string strSql2 = "select * from tbAptitudeEquip where AptitudeNum=" + strUpFileNum + "";
            // The award table is read twice, split by IsAward: rows with 0 go into a table named
            // tbAptitudeAward, and rows with 1 go into a table named tbTechFruitInfo.
            string strSql3 = "select * from tbAptitudeAward where IsAward=0 and AptitudeNum=" + strUpFileNum + "";
            string strSql4 = "select * from tbAptitudeAward where IsAward=1 and AptitudeNum=" + strUpFileNum + "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                objCommand = m_UserInfo.CreateCommand();
                objCommand.CommandText = strSql1;

                dtAdapter = m_UserInfo.CreateDataAdapter(objCommand);
                objReturn = new System.Data.DataSet();

                m_UserInfo.DataAdapterFill(dtAdapter, objReturn, "tbAptitudeProject");

                dtAdapter.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(dtAdapter, objReturn, "tbAptitudeEquip");

                dtAdapter.SelectCommand.CommandText = strSql3;
                m_UserInfo.DataAdapterFill(dtAdapter, objReturn, "tbAptitudeAward");

                dtAdapter.SelectCommand.CommandText = strSql4;
                // The table name here differs from the source table; consumers find the IsAward=1
                // rows only under tbTechFruitInfo.
                m_UserInfo.DataAdapterFill(dtAdapter, objReturn, "tbTechFruitInfo");

                return objReturn;
            }
            catch (Exception ee)
            {
                strErrMsg = ee.Message;
                return null;
            }
            finally
            {
                // Cleanup mirrors ReadTFM42DataSet and runs on every path after the connection was
                // opened.
                if (objReturn != null) objReturn.Dispose();
                if (objCommand != null) objCommand.Dispose();
                objCommand = null;
                objReturn = null;
                m_UserInfo.CloseDbDataAdapter(dtAdapter);
                m_UserInfo.CloseConnection();
                dtAdapter = null;
            }
        }

        /// <summary>
        /// 读取动态考核数据
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public System.Data.DataSet ReadTFM44DataSet(string strUpFileNum, out string strErrMsg)
        { 
            // Same pattern with two queries: the year-check rows and the checkMemo column from the
            // basic information table.
            strErrMsg = "";
            System.Data.DataSet objReturn = null; 
            BelralinCommand objCommand = null; 
            BelralinDataAdapter dtAdapter = null;

            if (!IsValidNumber(strUpFileNum))
            {
                strErrMsg = "资质编号无效，不能读取数据！";
                return null;
            }

            string strSql1 = "select * from tbAptitudeYearCheck where AptitudeNum=" + strUpFileNum + "";
            string strSql2 = "select checkMemo from tbAptitudeBasicInfo where AptitudeNum=" + strUpFileNum + "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                objCommand = m_UserInfo.CreateCommand();
                objCommand.CommandText = strSql1;

                dtAdapter = m_UserInfo.CreateDataAdapter(objCommand);
                objReturn = new System.Data.DataSet();

                m_UserInfo.DataAdapterFill(dtAdapter, objReturn, "tbAptitudeYearCheck");

                dtAdapter.SelectCommand.CommandText = strSql2;
                // The single checkMemo column lands in a table that is itself named checkMemo, not
                // tbAptitudeBasicInfo.
                m_UserInfo.DataAdapterFill(dtAdapter, objReturn, "checkMemo");

                return objReturn;
            }
            catch (Exception ee)
            {
                strErrMsg = ee.Message;
                return null;
            }
            finally
            {
                if (objReturn != null) objReturn.Dispose();
                if (objCommand != null) objCommand.Dispose();
                objCommand = null;
                objReturn = null;
                m_UserInfo.CloseDbDataAdapter(dtAdapter);
                m_UserInfo.CloseConnection();
                dtAdapter = null;
            }
        }

        /// <summary>
        /// 读取资质类别编号
        /// </summary>
        /// <param name="strUpFileNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns>资质类别编号</returns>
        public string ReadKindNum(string strUpFileNum, out string strErrMsg)
        {
            // Returns the kind number as text, or an empty string with strErrMsg set when the
            // number is invalid, the connection fails or the query throws.
            strErrMsg = "";
            BelralinCommand objCommand = null;

            if (!IsValidNumber(strUpFileNum))
            {
                strErrMsg = "资质编号无效，不能读取数据！";
                return "";
            }

            string strSql = "select AptitudeKindNum from tbAptitudeBasicInfo where AptitudeNum=" + strUpFileNum + "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return "";

            try
            {
                objCommand = m_UserInfo.CreateCommand();
                objCommand.CommandText = strSql;

                // ExecuteScalar yields the first column of the first row, so with several matching
                // rows only the first is used.
                Object obRet = objCommand.ExecuteScalar();
                
                // If obRet is null, ToString throws; the catch then returns an empty string with
                // the exception message, so an empty result can mean a missing row as well as an
                // error.
                return obRet.ToString();
            }
            catch (Exception ee)
            {
                strErrMsg = ee.Message;
                return "";
            }
            finally
            {
                // Releases the command and closes the connection on every path that passed
                // InitConnection.
                if (objCommand != null) objCommand.Dispose();
                objCommand = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Encrypts the DataSet with EncryptCore and then compresses the encrypted bytes; the order
        /// matters to whoever reverses it, who must decompress before decrypting.
        /// </summary>
        private byte[] EncryptSymmetricDS(DataSet ds, out string strErrMsg)
        { 
            strErrMsg = "";
            EncryptCore encryptCore = new EncryptCore();
            // When encryption returns null, the error text written through the ref parameter is
            // passed back to the caller and compression is skipped.
            byte[] tdArray1 = encryptCore.EncryptSymmetricObject(ds, ref strErrMsg);
            if (tdArray1 == null)
                return null;
            CompressionHelper compressionHelper = new CompressionHelper();
            tdArray1 = compressionHelper.CompressToBytes(tdArray1);
            return tdArray1;
        }

        /// <summary>
        /// 发送前检查资质数据中的日期是否有效
        /// </summary>
        /// <param name="comm">要操作的Command</param>
        /// <param name="strUpFileTypeNum">信息类别</param>
        /// <param name="strID">资质编号</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>true 日期均有效，false 存在无效日期，不能发送</returns>
        public bool CheckIsValidDate(BelralinCommand comm, string strUpFileTypeNum, string strID, out string strErrMsg)
        {
            // Checks dates for one information type and stops at the first date earlier than
            // 1900-01-01, returning false with a message naming the record. The comparison is
            // strict: 1900-01-01 passes, 1899-12-31 fails. Null and DBNull values are skipped. The
            // method has no try/catch, so a failing query or a column that cannot be cast to
            // DateTime throws to the caller.
            strErrMsg="";
            Object obRet=null;
            BelralinDataReader dr = null;
            // The adapter is built over the caller's command, and the method neither opens nor
            // closes the connection, so the caller must have it open first.
            BelralinDataAdapter dtAdapter = m_UserInfo.CreateDataAdapter(comm);
            DataTable dt = null;

            //企业基本信息
            comm.CommandText="Select LEGALMANBIRTHDATE from tbCorpBasicInfo";
            // The legal representative's birth date is checked for every information type, before
            // branching; only the first row's value is examined.
            obRet=comm.ExecuteScalar();
            if(obRet != null && obRet != DBNull.Value && (DateTime)obRet < DateTime.Parse("1900-01-01"))
            {
                strErrMsg = "企业基本信息中的“法人代表出生日期”填写有误，不能发送！";
                return false;
            }
            // Types 0, 1, 13 and 14 check the tech staff and project tables for this qualification
            // number.
            if (strUpFileTypeNum == "0" || strUpFileTypeNum == "1" || strUpFileTypeNum == "13" || strUpFileTypeNum == "14")
            {
                // strID is concatenated into the following queries, so it must be numeric before
                // any of them run.
                if (!IsValidNumber(strID))
                {
                    strErrMsg = "资质编号无效，不能发送！";
                    return false;
                }
                //技术负责人
                dtAdapter.SelectCommand.CommandText="Select USERNAME,GRADUATEDATE from tbAptitudeTech where AptitudeNum=" + strID;
                dt=new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter,dt);
                // The loop returns on the first bad row, so only one error is reported per call
                // even when several rows are wrong.
                foreach(DataRow dr1 in dt.Rows)
                {
                    if(dr1["GRADUATEDATE"] != null && dr1["GRADUATEDATE"] != DBNull.Value && (DateTime)dr1["GRADUATEDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员："+dr1["UserName"].ToString()+"的基本信息中“毕业时间”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt=null;
                //工程业绩
                dtAdapter.SelectCommand.CommandText="Select OPNAME,BDate,EDate,ComDate from tbAptitudeProject where AptitudeNum=" + strID;
                dt=new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter,dt);
                foreach(DataRow dr1 in dt.Rows)
                {
                    if(dr1["BDate"] != null && dr1["BDate"] != DBNull.Value && (DateTime)dr1["BDate"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "项目管理中，项目名称为："+dr1["OPNAME"].ToString()+"的“项目起始时间”填写有误，不能发送！";
                        return false;
                    }
                    if(dr1["EDate"] != null && dr1["EDate"] != DBNull.Value && (DateTime)dr1["EDate"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "项目管理中，项目名称为："+dr1["OPNAME"].ToString()+"的“项目结束时间”填写有误，不能发送！";
                        return false;
                    }
                    if(dr1["ComDate"] != null && dr1["ComDate"] != DBNull.Value && (DateTime)dr1["ComDate"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "项目管理中，项目名称为："+dr1["OPNAME"].ToString()+"的“项目建成时间”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt=null;
            }
            else if (strUpFileTypeNum == "12")
            {
                // Type 12 checks the YTH_ tables for this qualification number, starting with the
                // first issue date of the basic information.
                if (!IsValidNumber(strID))
                {
                    strErrMsg = "资质编号无效，不能发送！";
                    return false;
                }
                //首次发证日期
                comm.CommandText = "Select FIRSTBIRTHDATE from YTH_AptitudeBasicInfo where AptitudeNum=" + strID;
                obRet = comm.ExecuteScalar();
                // Unlike the other checks, this value is parsed from its text rather than cast, so
                // it also works when the column is not stored as DateTime; text that does not
                // parse throws.
                if(obRet != null && obRet != DBNull.Value && DateTime.Parse(obRet.ToString()) < DateTime.Parse("1900-01-01"))
                {
                    strErrMsg = "申报企业基本信息中的“成立时间”填写有误，不能发送！";
                    return false;
                }
                //人员管理表
                dtAdapter.SelectCommand.CommandText = "Select USERNAME,BIRTHDAY from YTH_APTITUDEMANAGER where AptitudeNum=" + strID;
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter, dt);
                foreach (DataRow dr1 in dt.Rows)
                {
                    if (dr1["BIRTHDAY"] != null && dr1["BIRTHDAY"] != DBNull.Value && (DateTime)dr1["BIRTHDAY"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员：" + dr1["UserName"].ToString() + "的基本信息中“出生日期”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt = null;

                //项目负责人管理列表
                dtAdapter.SelectCommand.CommandText = "Select USERNAME,BIRTHDAY from YTH_APTITUDEPM where AptitudeNum=" + strID;
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter, dt);
                foreach (DataRow dr1 in dt.Rows)
                {
                    if (dr1["BIRTHDAY"] != null && dr1["BIRTHDAY"] != DBNull.Value && (DateTime)dr1["BIRTHDAY"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员：" + dr1["UserName"].ToString() + "的基本信息中“出生日期”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt = null;

                //注册人员管理列表
                dtAdapter.SelectCommand.CommandText = "Select USERNAME,BIRTHDAY from YTH_APTITUDEREGPEOPLE where AptitudeNum=" + strID;
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter, dt);
                foreach (DataRow dr1 in dt.Rows)
                {
                    if (dr1["BIRTHDAY"] != null && dr1["BIRTHDAY"] != DBNull.Value && (DateTime)dr1["BIRTHDAY"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员：" + dr1["UserName"].ToString() + "的基本信息中“出生日期”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt = null;

                //工程业绩
                dtAdapter.SelectCommand.CommandText = "Select ProjectName,BDate,EDate from YTH_APTITUDEPROJECT where AptitudeNum=" + strID;
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter, dt);
                foreach (DataRow dr1 in dt.Rows)
                {
                    if (dr1["BDate"] != null && dr1["BDate"] != DBNull.Value && (DateTime)dr1["BDate"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "设计施工工程业绩管理中，项目名称为：" + dr1["ProjectName"].ToString() + "的“开工时间”填写有误，不能发送！";
                        return false;
                    }
                    if (dr1["EDate"] != null && dr1["EDate"] != DBNull.Value && (DateTime)dr1["EDate"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "设计施工工程业绩管理中，项目名称为：" + dr1["ProjectName"].ToString() + "的“竣工时间”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt = null;
            }
            else if (strUpFileTypeNum == "6" || strUpFileTypeNum == "7")
            {
                //人员管理
                dtAdapter.SelectCommand.CommandText = "Select USERNAME,BIRTHDAY,GRADUATEDATE,CLANJOINDATE,NOWENGAGEDATE,NOWENGAGEEDATE from tbUserInfo";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter, dt);
                foreach (DataRow dr1 in dt.Rows)
                {
                    if(dr1["BIRTHDAY"] != null && dr1["BIRTHDAY"] != DBNull.Value && (DateTime)dr1["BIRTHDAY"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员："+dr1["UserName"].ToString()+"的基本信息中“出生日期”填写有误，不能发送！";
                        return false;
                    }
                    if(dr1["GRADUATEDATE"] != null && dr1["GRADUATEDATE"] != DBNull.Value && (DateTime)dr1["GRADUATEDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员："+dr1["UserName"].ToString()+"的基本信息中“毕业时间”填写有误，不能发送！";
                        return false;
                    }
                    if(dr1["CLANJOINDATE"] != null && dr1["CLANJOINDATE"] != DBNull.Value && (DateTime)dr1["CLANJOINDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员："+dr1["UserName"].ToString()+"的基本信息中“加入时间”填写有误，不能发送！";
                        return false;
                    }
                    if(dr1["NOWENGAGEDATE"] != null && dr1["NOWENGAGEDATE"] != DBNull.Value && (DateTime)dr1["NOWENGAGEDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员："+dr1["UserName"].ToString()+"的基本信息中“聘用开始时间”填写有误，不能发送！";
                        return false;
                    }
                    // Five personnel dates are checked in column order, and the first one earlier
                    // than the cutoff decides the message.
                    if(dr1["NOWENGAGEEDATE"] != null && dr1["NOWENGAGEEDATE"] != DBNull.Value && (DateTime)dr1["NOWENGAGEEDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员："+dr1["UserName"].ToString()+"的基本信息中“聘用结束时间”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt = null;
                //执业情况
                dtAdapter.SelectCommand.CommandText = "Select A.USERNAME,B.GETCERTDATE,B.AVAILABILITYDATE from tbUserInfo A,tbRegThing B where A.UserNum=B.UserNum";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter, dt);
                foreach (DataRow dr1 in dt.Rows)
                {
                    if(dr1["GETCERTDATE"] != null && dr1["GETCERTDATE"] != DBNull.Value && (DateTime)dr1["GETCERTDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员："+dr1["UserName"].ToString()+"的执业情况中“取得资格时间”填写有误，不能发送！";
                        return false;
                    }
                    if(dr1["AVAILABILITYDATE"] != null && dr1["AVAILABILITYDATE"] != DBNull.Value && (DateTime)dr1["AVAILABILITYDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "人员管理中，人员："+dr1["UserName"].ToString()+"的执业情况中“注册有效期至”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt = null;
                //合同管理
                dtAdapter.SelectCommand.CommandText = "Select BARGAINCODE,PUTONDATE,EDATE from tbBargain";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter, dt);
                foreach (DataRow dr1 in dt.Rows)
                {
                    if(dr1["PUTONDATE"] != null && dr1["PUTONDATE"] != DBNull.Value && (DateTime)dr1["PUTONDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "合同管理中，合同编号为："+dr1["BARGAINCODE"].ToString()+"的“合同签定日期”填写有误，不能发送！";
                        return false;
                    }
                    if(dr1["EDATE"] != null && dr1["EDATE"] != DBNull.Value && (DateTime)dr1["EDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "合同管理中，合同编号为："+dr1["BARGAINCODE"].ToString()+"的“实际完成日期”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt = null;
                //证书管理
                dtAdapter.SelectCommand.CommandText = "Select CertCode,AWARDDATE,CERTEFFECTDATE from tbCorpCertInfo";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter, dt);
                foreach (DataRow dr1 in dt.Rows)
                {
                    if(dr1["AWARDDATE"] != null && dr1["AWARDDATE"] != DBNull.Value && (DateTime)dr1["AWARDDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "证书管理中，证书号为："+dr1["CertCode"].ToString()+"的“发证日期”填写有误，不能发送！";
                        return false;
                    }
                    if(dr1["CERTEFFECTDATE"] != null && dr1["CERTEFFECTDATE"] != DBNull.Value && (DateTime)dr1["CERTEFFECTDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "证书管理中，证书号为："+dr1["CertCode"].ToString()+"的“有效期至”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt = null;
                //证书行业管理
                dtAdapter.SelectCommand.CommandText = "Select A.CertCode,B.AVAILABLEDATE from tbCorpCertInfo A,tbCertListInfo B where A.CertNum=B.CertNum";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(dtAdapter, dt);
                foreach (DataRow dr1 in dt.Rows)
                {
                    if(dr1["AVAILABLEDATE"] != null && dr1["AVAILABLEDATE"] != DBNull.Value && (DateTime)dr1["AVAILABLEDATE"] < DateTime.Parse("1900-01-01"))
                    {
                        strErrMsg = "证书管理中，证书号为："+dr1["CertCode"].ToString()+"的对应行业信息中的“有效期至”填写有误，不能发送！";
                        return false;
                    }
                }
                dt.Dispose();
                dt = null;
            }
            
            // Types outside the listed branches only get the legal representative check above.
            return true;
        }

        /// <summary>
        /// 河南动态考核数据验证
        /// </summary>
        /// <param name="ds">资质数据</param>
        /// <param name="strOutErrMsg">错误信息</param>
        /// <returns></returns>
        private bool ValidateHNDynamicCheckData(DataSet ds, out string strOutErrMsg)
        {
            // Checks staffing against two requirement tables held in ds and returns false with a
            // combined message when any requirement is missing. The first pass takes, for each
            // check certificate, the matching tbRegUserStandard row and keeps the largest
            // requirement per registered engineer category, then counts tbAptitudeRegPeople rows
            // by type code. The second pass compares 80% of each certificate's technical staff
            // requirement, after registered staff are subtracted, with the counts in tbTradeComp.
            // A missing table or an unparsable number ends in the catch, which returns false with
            // the exception message.
            strOutErrMsg = "";

            // These five counters hold the highest requirement seen across all certificates, not a
            // sum; for example, certificates needing 2 and 3 first-level architects give iJZ1 = 3.
            int iJZ1 = 0;//建筑一级数
            int iJZ2 = 0;//建筑二级数
            int iJG1 = 0;//结构一级
            int iJG2 = 0;//结构二级数
            int iTMYT = 0;//土木岩土数
            int iRegNum = 0;//注册人员数
            int iNeedTechNum = 0;//需要报技术人员数
            int iTechNum = 0;//实报技术人员数
            // Holds the floored 80% technical staff target of the certificate currently being
            // checked.
            decimal dCount = 0;//计算中间值
            // strResult1 gathers registered-staff shortfalls and strResult2 gathers
            // technical-staff shortfalls; they are merged at the end.
            string strResult1 = "";//1级错误信息
            string strResult2 = "";//2级错误信息
            string strHD = "";
            DataRow[] drs = null;

            try
            {
                // Counts every registered person regardless of type; the second pass subtracts
                // this total from each technical staff requirement.
                iRegNum = ds.Tables["tbAptitudeRegPeople"].Rows.Count;
                //计算各种类型数量要求
                foreach (DataRow dr in ds.Tables["tbAptitudeDynamicCheckCert"].Rows)
                {
                    // TitleLevelNum is left-padded with zeros to three characters to match
                    // TitleLevel in the standard tables: "1" becomes "001", "12" becomes "012",
                    // and longer values are used unchanged.
                    if (dr["TitleLevelNum"].ToString().Trim().Length == 1)
                        strHD = "00" + dr["TitleLevelNum"].ToString();
                    else if (dr["TitleLevelNum"].ToString().Trim().Length == 2)
                        strHD = "0" + dr["TitleLevelNum"].ToString();
                    else strHD = dr["TitleLevelNum"].ToString();
                    // An empty trade bound name drops that condition, so the filter then matches
                    // on trade type and title level only.
                    if (dr["TradeBoundName"].ToString().Trim() != "")
                    {
                        // TradeTypeNum goes into the filter unquoted and is compared as a number,
                        // while the name and level are quoted as strings.
                        drs = ds.Tables["tbRegUserStandard"].Select("TradeTypeNum=" + dr["TradeTypeNum"].ToString() + " and TradeBoundName='" + dr["TradeBoundName"].ToString() + "' and TitleLevel='" + strHD + "'");
                    }
                    else
                    {
                        drs = ds.Tables["tbRegUserStandard"].Select("TradeTypeNum=" + dr["TradeTypeNum"].ToString() + " and TitleLevel='" + strHD + "'");
                    }
                    // Only the first matching standard row is used, and each of its columns raises
                    // a counter only when it is larger; DBNull columns are ignored.
                    if (drs != null && drs.Length > 0)
                    {
                        if (drs[0]["JZ1"] != DBNull.Value)
                            if (int.Parse(drs[0]["JZ1"].ToString()) > iJZ1)
                                iJZ1 = int.Parse(drs[0]["JZ1"].ToString());
                        if (drs[0]["JZ2"] != DBNull.Value)
                            if (int.Parse(drs[0]["JZ2"].ToString()) > iJZ2)
                                iJZ2 = int.Parse(drs[0]["JZ2"].ToString());
                        if (drs[0]["JG1"] != DBNull.Value)
                            if (int.Parse(drs[0]["JG1"].ToString()) > iJG1)
                                iJG1 = int.Parse(drs[0]["JG1"].ToString());
                        if (drs[0]["JG2"] != DBNull.Value)
                            if (int.Parse(drs[0]["JG2"].ToString()) > iJG2)
                                iJG2 = int.Parse(drs[0]["JG2"].ToString());
                        if (drs[0]["TMYT"] != DBNull.Value)
                            if (int.Parse(drs[0]["TMYT"].ToString()) > iTMYT)
                                iTMYT = int.Parse(drs[0]["TMYT"].ToString());
                    }
                }

                //各种类型人员数量验证
                if (iJZ1 > 0)
                {
                    // First-level architect requirements are met only by people with type code
                    // '011'.
                    drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='011'");
                    if (drs != null && drs.Length > 0)
                    {
                        if (drs.Length < iJZ1)
                        {
                            // strResult2 is still empty at this point because it is filled only in
                            // the second pass, so each message is appended on its own.
                            strResult1 += strResult2 + "一级注册建筑师人数不达标，应报" + iJZ1.ToString() + "人，实报" + drs.Length + "人；\r\n";
                        }
                    }
                    else
                    {
                        strResult1 += strResult2 + "一级注册建筑师人数不达标，应报" + iJZ1.ToString() + "人，实报0人；\r\n";
                    }
                }
                if (iJZ2 > 0)
                {
                    // Second-level architect requirements count both code '012' and first-level
                    // '011' people, so with 1 of each a requirement of 2 is met.
                    drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='011' or RegEngineerTypeNum='012'");
                    if (drs != null && drs.Length > 0)
                    {
                        if (drs.Length < iJZ2)
                        {
                            strResult1 += strResult2 + "二级注册建筑师人数不达标，应报" + iJZ2.ToString() + "人，实报" + drs.Length + "人；\r\n";
                        }
                    }
                    else
                    {
                        strResult1 += strResult2 + "二级注册建筑师人数不达标，应报" + iJZ2.ToString() + "人，实报0人；\r\n";
                    }
                }
                if (iJG1 > 0)
                {
                    // First-level structural engineer requirements count only code '021'.
                    drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='021'");
                    if (drs != null && drs.Length > 0)
                    {
                        if (drs.Length < iJG1)
                        {
                            strResult1 += strResult2 + "一级注册结构工程师人数不达标，应报" + iJG1.ToString() + "人，实报" + drs.Length + "人；\r\n";
                        }
                    }
                    else
                    {
                        strResult1 += strResult2 + "一级注册结构工程师人数不达标，应报" + iJG1.ToString() + "人，实报0人；\r\n";
                    } 
                }
                if (iJG2 > 0)
                {
                    // Second-level structural engineer requirements count both '021' and '022',
                    // the same way as for architects.
                    drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='021' or RegEngineerTypeNum='022'");
                    if (drs != null && drs.Length > 0)
                    {
                        if (drs.Length < iJG2)
                        {
                            strResult1 += strResult2 + "二级注册结构工程师人数不达标，应报" + iJG2.ToString() + "人，实报" + drs.Length + "人；\r\n";
                        }
                    }
                    else
                    {
                        strResult1 += strResult2 + "二级注册结构工程师人数不达标，应报" + iJG2.ToString() + "人，实报0人；\r\n";
                    }
                }
                if (iTMYT > 0)
                {
                    // The civil geotechnical requirement counts only code '030'.
                    drs = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='030'");
                    if (drs != null && drs.Length > 0)
                    {
                        if (drs.Length < iTMYT)
                        {
                            strResult1 += strResult2 + "注册土木工程师（岩土）人数不达标，应报" + iTMYT.ToString() + "人，实报" + drs.Length + "人；\r\n";
                        }
                    }
                    else
                    {
                        strResult1 += strResult2 + "注册土木工程师（岩土）人数不达标，应报" + iTMYT.ToString() + "人，实报0人；\r\n";
                    }
                }

                // The second pass repeats the level padding and filter choice of the first pass,
                // this time against tbApUserCount.
                foreach (DataRow dr in ds.Tables["tbAptitudeDynamicCheckCert"].Rows)
                {
                    // Resetting here ensures that a certificate whose trade node is not found
                    // compares against 0, not against the previous certificate's count.
                    iTechNum = 0;
                    if (dr["TitleLevelNum"].ToString().Trim().Length == 1)
                        strHD = "00" + dr["TitleLevelNum"].ToString();
                    else if (dr["TitleLevelNum"].ToString().Trim().Length == 2)
                        strHD = "0" + dr["TitleLevelNum"].ToString();
                    else strHD = dr["TitleLevelNum"].ToString();
                    if (dr["TradeBoundName"].ToString().Trim() != "")
                    {
                        drs = ds.Tables["tbApUserCount"].Select("TradeTypeNum=" + dr["TradeTypeNum"].ToString() + " and TradeBoundName='" + dr["TradeBoundName"].ToString() + "' and TitleLevel='" + strHD + "'");
                    }
                    else
                    {
                        drs = ds.Tables["tbApUserCount"].Select("TradeTypeNum=" + dr["TradeTypeNum"].ToString() + " and TitleLevel='" + strHD + "'");
                    }
                    // With no matching row the requirement is 0, and the certificate is skipped.
                    if(drs != null && drs.Length > 0)
                        iNeedTechNum = int.Parse(drs[0]["UserCount"].ToString());
                    else iNeedTechNum = 0;
                    if (iNeedTechNum > 0)
                    {
                        //减去注册人员数量
                        iNeedTechNum = iNeedTechNum - iRegNum;
                        // The target is 80% of the requirement after registered staff are removed,
                        // rounded down. For example, UserCount 20 with iRegNum 5 gives 15, then
                        // 12.0, then 12. When registered staff exceed the requirement the target
                        // is negative, so no shortfall can be reported.
                        dCount = Decimal.Parse(iNeedTechNum.ToString()) * Decimal.Parse("80") / Decimal.Parse("100");
                        dCount = Math.Floor(dCount);
                        //计算实际有效技术人员
                        if (dr["TradeBoundName"].ToString().Trim() != "")
                        {
                            int iTradecompTypenum = 0;
                            // The trade type is found as a NodeType 1 node by name, and its
                            // TradeCompNum is then used as the parent of the specialty node.
                            drs = ds.Tables["tbTradeComp"].Select("NodeType=1 and NodeName='" + dr["TradeTypeName"].ToString() + "'");
                            if (drs != null && drs.Length > 0)
                            {
                                iTradecompTypenum = int.Parse(drs[0]["TradeCompNum"].ToString());
                            }
                            // If the trade node was not found, iTradecompTypenum stays 0 and the
                            // specialty is searched under ParentNum 0.
                            drs = ds.Tables["tbTradeComp"].Select("ParentNum=" + iTradecompTypenum + " and NodeType=2 and NodeName='" + dr["TradeBoundName"].ToString() + "'");
                            if (drs != null && drs.Length > 0)
                            {
                                iTechNum = int.Parse(drs[0]["UserCount"].ToString());
                            }
                        }
                        else
                        {
                            // Without a specialty, the trade type node's own UserCount is the
                            // reported count.
                            drs = ds.Tables["tbTradeComp"].Select("NodeType=1 and NodeName='" + dr["TradeTypeName"].ToString() + "'");
                            if (drs != null && drs.Length > 0)
                            {
                                iTechNum = int.Parse(drs[0]["UserCount"].ToString());
                            }
                        }
                        // A shortfall is recorded only when the reported count is strictly below
                        // the floored target, so 12 against a target of 12 passes.
                        if (iTechNum < dCount)
                        {
                            if (dr["TradeBoundName"].ToString().Trim() != "")
                            {
                                strResult2 += dr["TradeTypeName"].ToString() + "行业" + dr["TradeBoundName"].ToString() + "专业" + dr["TitleLevelName"]
                                + "应报技术人员" + dCount + "人，实报" + iTechNum + "人；\r\n";
                            }
                            else
                            {
                                strResult2 += dr["TradeTypeName"].ToString() + "行业" + dr["TitleLevelName"]
                                + "应报技术人员" + dCount + "人，实报" + iTechNum + "人；\r\n";
                            }
                        }
                    }
                }

                //查看验证结果
                if (strResult1 != "")
                    strResult1 = "根据河南动态考核要求，注册人员需达到标准规定的数量，\r\n" + strResult1;
                if (strResult2 != "")
                    strResult2 = "根据河南动态考核要求，专业技术骨干人员数量需达到资质标准规定的80%，\r\n"
                               + strResult2 + "请重新生成进行完善后再上报！";
                // When both groups have content, the registered-staff group comes first, separated
                // by a line break; when only the technical group has content, it becomes the whole
                // message.
                if (strResult1 != "" && strResult2 != "")
                    strResult1 = strResult1 + "\r\n" + strResult2;
                else if (strResult2 != "")
                    strResult1 = strResult2;
                // Any content at all means failure, and the combined text is handed back through
                // strOutErrMsg.
                if (strResult1 != "")
                {
                    strOutErrMsg = strResult1;
                    return false;
                }
                return true;
            }
            catch (Exception ee)
            {
                // Missing tables make ds.Tables return null, and non-numeric counts make int.Parse
                // throw; both end here as a false result carrying the exception message.
                strOutErrMsg = ee.Message;
                return false;
            }
        }
    }
}
