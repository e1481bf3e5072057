/*
 * Saves supplementary qualification-certificate rows, reads qualification and dictionary data, and
 * moves annual finance data between the local database and remote reporting services. Database
 * methods follow the same pattern: m_UserInfo.InitConnection, build a BelralinCommand (with a
 * transaction when writing), run it, then dispose and call CloseConnection in finally. Service
 * methods take an EIReceiveService from m_UserInfo.GetEIReceiveService, sometimes pick its URL,
 * call it with a fixed user name and a Base64 password, and return its result. Binary DataSet
 * payloads from the statistics service are deserialized through a binder that accepts only the
 * framework types a DataSet stream names. Failures are reported through strErrMsg plus a false,
 * null or sentinel return value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web.Services;
using Epdm.OperationLogic.StaticalReportsService;
using System.IO;
using Epdm.OperationLogic.EIReceiveService;

namespace Epdm.OperationLogic
{
    public partial class UploadFileInfoClass_New
    {
        #region 资质正书增补
        /// <summary>
        /// Writes one supplementary batch in a single transaction: one tbUpfile header row, one
        /// tbAptitudecerTmemo contact row, and one TBAPTITUDECERTSUBJOIN row for each row of dt,
        /// all sharing the new upFileNum. dt must have the columns SubJoinreason,
        /// SubJoinOriginalCertNum and SubJoinCopyCertNum. If a column is missing, the lookup
        /// throws, the whole batch is rolled back and the exception message comes back in
        /// strErrMsg. Returns true only after the commit.
        /// </summary>
        public bool SaveFMAptitudeCertSubJoin(DataTable dt, string linkMan, string linkPhone, DateTime linkDate, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction tr = null;
            BelralinCommand cmd = null;
            // The three templates mix two styles: {n} slots filled by string.Format before
            // execution, and @ parameters bound per command. Only the contact name and phone, and
            // every sub-join column, go through parameters.
            string MemoNumSql = "insert into tbAptitudecerTmemo(MemoNum,UpfileNum,LinkMan,LinkPhone,LinkDate) values({0},{1},@LinkMan,@LinkPhone,'{2}')";
            string FMAptitudeCertSubJoinSql = "insert into TBAPTITUDECERTSUBJOIN(subJoinNum,UpFileNum,SubJoinreason,SubJoinOriginalCertNum,SubJoinCopyCertNum) values (@subJoinNum,@UpFileNum,@SubJoinreason,@SubJoinOriginalCertNum,@SubJoinCopyCertNum)";
            string upFileSql = @"insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},'{2}','{3}',{4});";

            // On a connection failure, false is returned with InitConnection's message before any
            // command or transaction exists, so finally does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // All inserts share this transaction, so a failure in any step leaves no header
                // row without its memo and sub-join rows.
                tr = m_UserInfo.BeginTransaction();

                cmd.Transaction = tr;

                int upFileNum;
                // Reads the highest existing upfileNum. SQL Server uses TOP 1 and SQLite uses
                // LIMIT 1, and m_UserInfo.DataType selects the dialect. The same switch is
                // repeated for each key below.
                cmd.CommandText = "select top 1  upfileNum  from tbupfile order by upfileNum desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = "select upfileNum  from tbupfile order by upfileNum desc limit 1";
                object maxObj2 = cmd.ExecuteScalar();
                // ExecuteScalar returns null when the table has no rows, so the first key is 1;
                // otherwise the key is max + 1, for example 41 becomes 42.
                upFileNum = 1;
                if (maxObj2 != null)
                    upFileNum = int.Parse(maxObj2.ToString()) + 1;

                // The file name is the fixed prefix plus the first ten characters of
                // linkDate.ToString(), so it depends on the current culture's date format.
                // UpFileTypeNum is fixed at 9 for this kind of upload.
                upFileSql = string.Format(upFileSql, upFileNum, 9, "资质正书增补数据" + linkDate.ToString().Substring(0, 10), linkDate, m_UserInfo.UserID, m_UserInfo.UserID);
                cmd.CommandText = upFileSql;
                cmd.ExecuteNonQuery();

                //获取最大的MemoNum
                int memoNum;
                cmd.CommandText = "select top 1  MemoNum  from tbAptitudecerTmemo order by MemoNum desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = "select MemoNum  from tbAptitudecerTmemo order by MemoNum desc limit 1";
                object maxObj3 = cmd.ExecuteScalar();
                memoNum = 1;
                if (maxObj3 != null)
                    memoNum = int.Parse(maxObj3.ToString()) + 1;

                // memoNum and upFileNum fill {0} and {1} and linkDate fills the quoted {2}; the
                // name and phone remain @ parameters.
                MemoNumSql = string.Format(MemoNumSql, memoNum, upFileNum, linkDate);
                cmd.CommandText = MemoNumSql;
                // A null name or phone is stored as an empty string rather than a database null.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", linkMan ?? ""));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", linkPhone ?? ""));
                cmd.ExecuteNonQuery();
                // Clearing here stops @LinkMan and @LinkPhone from being sent along with the
                // max-number query and the insert loop that share this command.
                cmd.Parameters.Clear();

                cmd.CommandText = "select top 1  subJoinNum  from TBAPTITUDECERTSUBJOIN order by subJoinNum desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = "select subJoinNum  from TBAPTITUDECERTSUBJOIN order by subJoinNum desc limit 1";
                object maxObj1 = cmd.ExecuteScalar();
                int SubJoinNum = 1;
                // Unlike the other keys, SubJoinNum starts at the current maximum, not max + 1,
                // because the loop increments it before each insert. With a maximum of 7, three
                // rows get 8, 9 and 10.
                if (maxObj1 != null)
                    SubJoinNum = int.Parse(maxObj1.ToString());

                int i = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    SubJoinNum++;
                    i++;

                    // Parameters are cleared on each pass, so every row's insert carries exactly
                    // its own five values.
                    cmd.Parameters.Clear();
                    cmd.CommandText = FMAptitudeCertSubJoinSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@subJoinNum", SubJoinNum));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", upFileNum));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SubJoinreason", dr["SubJoinreason"].ToString()));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SubJoinOriginalCertNum", dr["SubJoinOriginalCertNum"].ToString()));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SubJoinCopyCertNum", dr["SubJoinCopyCertNum"].ToString()));
                    cmd.ExecuteNonQuery();
                }
                // Commit happens only after every row is inserted. An exception in any insert goes
                // to the catch instead.
                tr.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // tr is still null if CreateCommand or BeginTransaction threw, so the null check
                // avoids a second exception inside the catch.
                if (tr != null)
                    tr.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on success and failure alike and releases the transaction, the command and
                // the connection opened by InitConnection.
                if (tr != null)
                    tr.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                tr = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region -- 增补申请 资质数据绑定--- 2014年3月16日  -1统一上报
        /// <summary>
        /// 获取数据类型
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable GetApplyItemsInfo(out string strErrMsg)
        {
            // Returns one row per distinct qualification record that has been sent: SendType is
            // non-empty, UPFILETYPENUM is 0 and BarCode is 36 characters long, newest
            // SendSuccessTime first. Two columns are filled in afterwards. Returns null with
            // strErrMsg set on a connection or query failure.
            DataTable dt = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                string strSQL = "";
                dt = new DataTable();
                strErrMsg = "";
                // Left joins mean missing dictionary entries leave name columns null instead of
                // dropping the row. ATypeName is a CASE map over ATypeNum codes with '' for
                // unlisted codes. SpecQuality is selected as an empty placeholder so the loop
                // below can write into it.
                strSQL = string.Format(@" select  distinct basic.AptitudeNum,basic.CorpName ,basic.BarCode ,'' SpecQuality,upfile.SendSuccessTime,
 				                                  aptitude.TradeBoundNum,TradeTypeBoundDic.TradeBoundName,TradeTypeDic.TradeTypeNum,TradeTypeDic.TradeTypeName,aptitude.TradeBoundChildName,
                                                  upfile.SendType,CertTitleLevelDic.TitleLevel ,CertTitleLevelDic.TitleLevelName ,aptitude.ATypeNum,basic.AptitudeKindNum,
                                                  AptitudeKindDic.AptitudeKindName,
                                                  case aptitude.ATypeNum when '001' then '核定' 
                                                                        when '002' then '升级' 
                                                                        when '004' then '增项' 
                                                                        when '013' then '延续' 
                                                                        when '005' then '其他' 
                                                                        when '007' then '首次申请' 
                                                                        when '014' then '重新核定' 
                                                                        when '010' then '吸收合并' 
                                                                        when '015' then '整体改制' 
                                                                        when '016' then '换证' 
                                                                        when '012' then '跨省变更' 
                                                                        else            ''     
                                   	                                    end as  ATypeName
                                                 from tbAptitudeBasicInfo basic 
                                                 left join tbAptitudePeople people on basic.AptitudeNum=people.AptitudeNum
                                                 left join Tbaptitude aptitude on aptitude.AptitudeNum=basic.AptitudeNum 
                                                 left join TBUPFILE upfile on upfile.UPFILENUM=basic.AptitudeNum
                                                 left join tbTradeTypeBoundDic TradeTypeBoundDic on TradeTypeBoundDic.TradeBoundNum=aptitude.TradeBoundNum and TradeTypeBoundDic.TradeTypeNum=aptitude.Trade and TradeTypeBoundDic.isnewtradebound='1'
                                                 left join tbTradeTypeDic TradeTypeDic on TradeTypeDic.TradeTypeNum= aptitude.Trade 
                                                 left join tbCertTitleLevelDic CertTitleLevelDic on CertTitleLevelDic.TitleLevel=aptitude.AppLevel
                                                 left join tbAptitudeKindDic AptitudeKindDic on AptitudeKindDic.AptitudeKindNum=basic.AptitudeKindNum
                                                 where (upfile.SendType <> '' and upfile.SendType is not null)   and upfile.UPFILETYPENUM=0 and len(BarCode)=36
                                                 order by upfile.SendSuccessTime desc ");
                // The SQLite text is identical except that length() replaces SQL Server's len().
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSQL = string.Format(@" select  distinct basic.AptitudeNum,basic.CorpName ,basic.BarCode ,'' SpecQuality,upfile.SendSuccessTime,
 				                                  aptitude.TradeBoundNum,TradeTypeBoundDic.TradeBoundName,TradeTypeDic.TradeTypeNum,TradeTypeDic.TradeTypeName,aptitude.TradeBoundChildName,
                                                  upfile.SendType,CertTitleLevelDic.TitleLevel ,CertTitleLevelDic.TitleLevelName ,aptitude.ATypeNum,basic.AptitudeKindNum,
                                                  AptitudeKindDic.AptitudeKindName,
                                                  case aptitude.ATypeNum when '001' then '核定' 
                                                                        when '002' then '升级' 
                                                                        when '004' then '增项' 
                                                                        when '013' then '延续' 
                                                                        when '005' then '其他' 
                                                                        when '007' then '首次申请' 
                                                                        when '014' then '重新核定' 
                                                                        when '010' then '吸收合并' 
                                                                        when '015' then '整体改制' 
                                                                        when '016' then '换证' 
                                                                        when '012' then '跨省变更' 
                                                                        else            ''     
                                   	                                    end as  ATypeName
                                                 from tbAptitudeBasicInfo basic 
                                                 left join tbAptitudePeople people on basic.AptitudeNum=people.AptitudeNum
                                                 left join Tbaptitude aptitude on aptitude.AptitudeNum=basic.AptitudeNum 
                                                 left join TBUPFILE upfile on upfile.UPFILENUM=basic.AptitudeNum
                                                 left join tbTradeTypeBoundDic TradeTypeBoundDic on TradeTypeBoundDic.TradeBoundNum=aptitude.TradeBoundNum and TradeTypeBoundDic.TradeTypeNum=aptitude.Trade and TradeTypeBoundDic.isnewtradebound='1'
                                                 left join tbTradeTypeDic TradeTypeDic on TradeTypeDic.TradeTypeNum= aptitude.Trade 
                                                 left join tbCertTitleLevelDic CertTitleLevelDic on CertTitleLevelDic.TitleLevel=aptitude.AppLevel
                                                 left join tbAptitudeKindDic AptitudeKindDic on AptitudeKindDic.AptitudeKindNum=basic.AptitudeKindNum
                                                 where (upfile.SendType <> '' and upfile.SendType is not null)   and upfile.UPFILETYPENUM=0 and length(BarCode)=36
                                                 order by upfile.SendSuccessTime desc ");
                }

                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSQL;
                da = m_UserInfo.CreateDataAdapter(cmd);
                m_UserInfo.DataAdapterFill(da, dt);
                // PublicGuid is not in the database; each call gives every row a fresh Guid, so
                // the values differ between calls.
                dt.Columns.Add("PublicGuid");
                foreach (DataRow dr in dt.Rows)
                {
                    dr["PublicGuid"] = Guid.NewGuid();
                    // SpecQuality is TradeTypeName alone when TradeBoundName is empty (null reads
                    // as empty through ToString). Otherwise it is TradeTypeName + TradeBoundName +
                    // TradeBoundChildName, so "A", "B", "C" gives "ABC".
                    if (dr["TradeBoundName"].ToString().Length == 0)
                    {
                        dr["SpecQuality"] = dr["TradeTypeName"].ToString();
                    }
                    else
                        dr["SpecQuality"] = dr["TradeTypeName"].ToString() + dr["TradeBoundName"].ToString() + dr["TradeBoundChildName"].ToString();
                }
                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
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
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        #endregion

        #region --数据字典表查询--2014年3月16日  --重新绑定一套全新的数据类型
        public DataSet ReadDataSetDic(out string strErrMsg)
        {
            // Loads seven dictionary tables into one DataSet, each under the name given to
            // DataAdapterFill. Callers look tables up by these names, so a renamed table must be
            // renamed in its callers too. Returns null with strErrMsg set if any query fails.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            string strTradeSQL = "select * from tbTradeTypeDic_New ";
            // Leaves out the listed EconTypeNum values from the economic-type list.
            string strcCropInvestTypeSQL = "select * from tbEconTypeDic_New where EconTypeNum not in (100,140,150,170,200,300);";

            string SubjectionSQL = "select * from tbAdminSubjectionDic_New ORDER BY AdminSubjectionCode";
            string strGrade = "select * from TBCERTTITLELEVELDIC_New ORDER BY  SortNum";
            string strCorpMainBusinessSQL = "select * from tbCorpMainBusinessDic ";
            string strProvinceSQL = "select * from tbprovincedic ";
            string strCitySQL = "select * from tbcitydic ";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strTradeSQL;
                // A single adapter is reused. Each later fill only swaps
                // SelectCommand.CommandText, since none of these queries takes parameters.
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();

                m_UserInfo.DataAdapterFill(da, ds, "tbTradeTypeDic_New");

                da.SelectCommand.CommandText = strcCropInvestTypeSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbEconTypeDic_New");


                da.SelectCommand.CommandText = SubjectionSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbAdminSubjectionDic_New");

                da.SelectCommand.CommandText = strGrade;
                m_UserInfo.DataAdapterFill(da, ds, "TBCERTTITLELEVELDIC_New");

                da.SelectCommand.CommandText = strCorpMainBusinessSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbCorpMainBusinessDic");
                da.SelectCommand.CommandText = strProvinceSQL;
                // The DataSet table name is the upper-case TBPROVINCEDIC, unlike the lower-case
                // table in the query, and callers must use this spelling.
                m_UserInfo.DataAdapterFill(da, ds, "TBPROVINCEDIC");
                da.SelectCommand.CommandText = strCitySQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbcitydic");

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
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        #endregion
        public DataSet bindinfobyService(out string strErrMsg)
        {
            // Fetches the company's basic certificate data for m_UserInfo.CorpName and CorpCode
            // from the statistics-report service at the configured URL. It then turns the returned
            // bytes into a DataSet through RetrieveDataSet.
            byte[] bytes = null;
            string NMGCoopId = "YOUR_COOP_ID";
            string CoopPwd = "YOUR_COOP_PASSWORD";

            StaticalReportsService.StaticalReportsService myGetData = new StaticalReportsService.StaticalReportsService();
            myGetData.Url = Properties.Settings.Default.StaticalReportsService_Url;
            bytes = myGetData.GetCorpBasicCertInfo(NMGCoopId, CoopPwd, m_UserInfo.CorpName, m_UserInfo.CorpCode, out strErrMsg);
            // RetrieveDataSet first sets strErrMsg to "", so any message from the service call is
            // replaced. Only a deserialization error message reaches the caller.
            return this.RetrieveDataSet(bytes, out strErrMsg);
        }
        private DataSet RetrieveDataSet(Byte[] binaryData, out string strErrMsg)
        {
            // Deserializes a binary-formatted DataSet. Any failure, including a null array (the
            // MemoryStream constructor throws), a malformed stream or a type rejected by
            // DataSetBinder, returns null with the exception message in strErrMsg.
            strErrMsg = "";
            DataSet result = null;
            try
            {
                MemoryStream memStream = new MemoryStream(binaryData, true);
                System.Runtime.Serialization.IFormatter serializationFormatter =
                    new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder must be set before Deserialize, so every type named in the stream
                // passes through BindToType.
                serializationFormatter.Binder = new DataSetBinder();
                result = (DataSet)serializationFormatter.Deserialize(memStream);
                return result;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
        }
        /// <summary>
        /// 只允许反序列化数据集所需的框架类型
        /// </summary>
        private sealed class DataSetBinder : System.Runtime.Serialization.SerializationBinder
        {
            // The types a DataSet stream names: DataSet and Version (Xml remoting format); the Binary
            // remoting format adds its format, extended properties, lists, bit arrays, hash tables and
            // Guid or DateTimeOffset values of columns (strings, numbers, dates and their arrays need no
            // binding). The Binary format's table schemas are byte arrays that DataSet reads itself.
            private static readonly Type[] m_AllowedTypes = { typeof(DataSet), typeof(Version), typeof(SerializationFormat), typeof(PropertyCollection), typeof(System.Collections.ArrayList), typeof(System.Collections.BitArray), typeof(System.Collections.Hashtable), typeof(Guid), typeof(DateTimeOffset) };
            /// <summary>
            /// Accepts a type only when both its full name and its assembly's simple name match an
            /// allowed type. Version, culture and public key token in assemblyName are ignored, so
            /// one allow-list works across framework versions.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Parses the full assembly display name so only its simple name is compared.
                string asmName = new System.Reflection.AssemblyName(assemblyName).Name;
                foreach (Type type in m_AllowedTypes)
                    if (type.FullName == typeName && type.Assembly.GetName().Name == asmName) return type;
                // The SerializationException ends Deserialize at the first disallowed type, and
                // RetrieveDataSet turns it into a null result.
                throw new System.Runtime.Serialization.SerializationException("不允许的数据类型：" + typeName);
            }
        }
        #region  修改统计报表上报状态 -- 成功上报后，如果退回。  增报审批 已完成
        //修改统计报表上报状态 -- 成功上报后，如果退回
        public bool UpdateDelSQInfoStatus_nianbao(string strID, string year, out string strErrMsg)
        {
            // Asks the report service to clear the returned status of the given year's report for
            // m_UserInfo.FullCorpCode. Only if the service returns true, it resets SendSuccessTime
            // and SendType to NULL on the local tbUpFile row strID.
            strErrMsg = "";
            BelralinCommand cmd = null;
            string strUserName = "YOUR_SERVICE_USER";
            // The password is sent as the Base64 of its bytes in the system default code page. The
            // other service methods here encode it the same way.
            string strPwd = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
            EIReceiveService.EIReceiveService myService = null;
            m_UserInfo.GetEIReceiveService(m_UserInfo.ReportServerIP, out myService);

            // The remote reset runs first and is not wrapped in try. An exception from the service
            // call therefore goes straight to the caller, and the local row stays unchanged.
            bool b = myService.DelNianBaoTuiHuiStatus(strUserName, strPwd, m_UserInfo.FullCorpCode, year, out strErrMsg);
            if (b)
            {
                // The local update runs without a transaction. It returns true even when no row
                // has that UpFileNum, since the affected-row count is not checked.
                string strSQL = "UPDATE tbUpFile SET SendSuccessTime = NULL,SendType = NULL WHERE UpFileNum = @UpFileNum;";
                if (!m_UserInfo.InitConnection(out strErrMsg))
                    return false;
                try
                {
                    cmd = m_UserInfo.CreateCommand();
                    cmd.CommandText = strSQL;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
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
                    if (cmd != null)
                        cmd.Dispose();
                    cmd = null;
                    m_UserInfo.CloseConnection();
                }
            }
            // Reached when the service refuses. strErrMsg then holds the service's message.
            return false;
        }
        #endregion
        #region 是否可以进行企业向业务审批进行增报 WebService调用统计平台的接口
        /// <summary>
        /// 是否可以进行企业向业务审批进行增报 WebService调用统计平台的接口
        /// </summary>
        /// <param name="strDate">时间</param>
        /// <param name="strUpFileType">上报类型</param>        
        /// <param name="strErrMsg">错误信息</param>
        /// <returns></returns>
        public bool CheckNianBaoIsEdit(string strDate, string strUpFileType, out string strErrMsg)
        {
            // Only upload type "2" asks the report service whether the company may add a report
            // for strDate. Every other type is allowed without a remote call.
            strErrMsg = "";
            if (strUpFileType == "2")
            {
                string strUserName = "YOUR_SERVICE_USER";
                string strPwd = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
                EIReceiveService.EIReceiveService myService = null;
                try
                {
                    m_UserInfo.GetEIReceiveService(m_UserInfo.ReportServerIP, out myService);

                    // 年报财务--9，增补财务--11
                    bool b = myService.GetNianBaoStatus(strUserName, strPwd, m_UserInfo.FullCorpCode, m_UserInfo.CorpName, m_UserInfo.CorpCode, strDate, "11", out strErrMsg);
                    return b;
                }
                catch (Exception ex)
                {
                    // Any exception, whether creating the service or calling it, is reported with
                    // the same fixed text instead of its own message.
                    strErrMsg = "无法连接到远程服务器(统计报表)！";
                    return false;
                }
                finally
                {
                    myService.Dispose();
                    myService = null;
                }
            }
            // Types other than "2" return true with an empty strErrMsg.
            return true;
        }
        #endregion
        #region  查询年度财务-上限时间类别0-年度上报类别1-补充上报类别2增报审批查询的数据
        public DataSet GetFinanceInfo(string reportNum, string Year, out string strErrMsg)
        {
            // Reads the tbFinance_top rows matching both reportNum and Year into a DataSet table
            // of that name, with an explicit column list. Returns an empty table when nothing
            // matches, and null with strErrMsg on failure.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            string strFinance_topSQL = "select ReportNum,CorpId, RowGuid,Year,CorpName,CorpCode,CreditCode,ProvinceName,Income,Mark,LinkMan,LinkTel,LinkPhone,RDate,UDate,CDate,State from tbFinance_top where ReportNum=@ReportNum and Year=@Year ;";
            string strtbFinance_fileSQL = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strFinance_topSQL;
                // Both filters are bound as parameters, so the values are never spliced into the
                // SQL text.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", reportNum));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@Year", Year));
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();

                m_UserInfo.DataAdapterFill(da, ds, "tbFinance_top");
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
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        #endregion
        #region 通过ReportNum 查询线上勘察设计行业财务收入表
        public DataSet GetKCSJInCome(string ReportNum, out string strErrMsg)
        {
            // Returns two tables for one report: tbSRFinance with the RecoIncome and DesignIncome
            // of records whose SRRecTypeNum is 1, and tbSRBasicInfo with the company identity and
            // province name.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            string strFinance_topSQL = @"select RecoIncome,DesignIncome from tbSRFinance where SRRecTypeNum=1 and ReportNum=@ReportNum";
            string strtbSRBasicInfoSQL = @"select b.reportnum,b.corpName,b.CorpCode,b.CreditCode,b.stateNum,p.ProvinceName
                                             from tbSRBasicInfo b
                                             left join tbprovincedic p on b.stateNum =p.PROVINCENUM
                                             where b.reportNum=@ReportNum";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strFinance_topSQL;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", ReportNum));
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();

                m_UserInfo.DataAdapterFill(da, ds, "tbSRFinance");
                // The second query also uses @ReportNum, and it reuses the parameter already
                // attached to the same command. Only the text needs to change.
                da.SelectCommand.CommandText = strtbSRBasicInfoSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbSRBasicInfo");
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
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        #endregion
        #region 从统计平台获财务年份年度财务上报时间 webservice
        /// <summary>
        /// 获统计平台HQ库tbFinance_top数据   tbFinance_file数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetFinanceYear(string year, out string strErrMsg)
        {
            // Gets the finance data for a year from the report service. Returns null with a fixed
            // connection message on any exception.
            strErrMsg = "";
            string strUserName = "YOUR_SERVICE_USER";
            string strPwd = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
            EIReceiveService.EIReceiveService myService = null;
            try
            {
                m_UserInfo.GetEIReceiveService(m_UserInfo.ReportServerIP, out myService);
                // The service URL depends on m_UserInfo.ReportServerIP. The three known addresses
                // each map to a fixed URL, with the first redirected to the second, and any other
                // value uses EIReceiveService_ReportUrl from settings. GetBuChongState repeats
                // this mapping, so a change must be made in both.
                if (m_UserInfo.ReportServerIP == "http://203.0.113.10:3381/KCSJServices/EIReceiveService.asmx")
                {
                    myService.Url = "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx";
                }
                else if (m_UserInfo.ReportServerIP == "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx")
                {
                    myService.Url = "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx";
                }
                else if (m_UserInfo.ReportServerIP == "http://192.168.5.129:3380/KCSJServices/EIReceiveService.asmx")
                {
                    myService.Url = "http://192.168.5.129:3380/KCSJServices/EIReceiveService.asmx";
                }
                else
                {
                    myService.Url = Properties.Settings.Default.EIReceiveService_ReportUrl;
                }

                // The DataSet comes straight from the service; strErrMsg carries the service's own
                // message when it returns normally.
                DataSet ds = myService.GetFinanceYear(strUserName, strPwd, year, out strErrMsg);
                return ds;

            }
            catch (Exception ex)
            {
                strErrMsg = "无法连接到远程服务器(统计报表)！";
                return null;
            }
            finally
            {
                myService.Dispose();
                myService = null;
            }
        }
        #endregion
        #region 通过企业机构代码与统一社会代码判断增补申请的时间段
        public bool IsInDate(DateTime dt, DateTime dt1, DateTime dt2)
        {
            // Inclusive on both ends: with dt1 on the 1st and dt2 on the 10th, dates on the 1st,
            // 5th or 10th give true and the 11th gives false. If dt1 is later than dt2, no date
            // passes.
            return dt.CompareTo(dt1) >= 0 && dt.CompareTo(dt2) <= 0;

        }
        #endregion
        #region 保存企业财务数据（增报，返回数据）
        /// <summary>
        /// 保存企业财务数据（增报，返回数据）
        /// </summary>
        /// <param name="ds">财务数据</param>
        /// <returns></returns>
        public bool SaveBuCongInfo(DataSet ds, out string strErrMsg)
        {
            // Replaces a report's local finance rows with the rows in ds.Tables["tbFinance_top"]:
            // it deletes by the first row's ReportNum, then inserts every row inside one
            // transaction. The table must exist and have at least one row; otherwise the lookup
            // throws and false is returned with the message.
            strErrMsg = "";
            BelralinTransaction tr = null;
            BelralinCommand cmd = null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                tr = m_UserInfo.BeginTransaction();//开启事务处理
                cmd.Transaction = tr;
                // Only the first row's ReportNum is used for the delete, so all rows are expected
                // to share one report.
                cmd.CommandText = "Delete from tbFinance_top where ReportNum=@ReportNum";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", ds.Tables["tbFinance_top"].Rows[0]["ReportNum"].ToString()));
                cmd.ExecuteNonQuery();
                //保存返回数据
                string columns = "";

                string paras = "";
                string updatestr = "";

                // Builds the column list and the matching @ parameter list from the DataTable's
                // own columns, so the insert mirrors whatever columns the incoming table has. Each
                // column name must also be a column of the database table.
                foreach (System.Data.DataColumn dc in ds.Tables["tbFinance_top"].Columns)
                {
                    columns = columns + "," + dc.ColumnName;
                    paras = paras + ",@" + dc.ColumnName;
                    if (string.Compare(dc.ColumnName, "RecNum", true) == 0)
                    {
                        continue;
                    }
                    else
                        updatestr += string.Format(",{0}=@{0}", dc.ColumnName);
                }

                // Each list was built with a leading comma, so the first character is dropped:
                // ",A,B" becomes "A,B".
                if (columns != "")
                    columns = columns.Substring(1);
                if (paras != "")
                    paras = paras.Substring(1);
                if (updatestr != "")
                    updatestr = updatestr.Substring(1);

                // One insert per row; clearing the parameters keeps the previous row's values from
                // leaking in.
                foreach (System.Data.DataRow dr in ds.Tables["tbFinance_top"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = string.Format("insert into tbFinance_top({0}) values({1})", columns, paras);
                    foreach (System.Data.DataColumn dc in ds.Tables["tbFinance_top"].Columns)
                    {
                        // DateTime columns go through the three-argument CreateParamter overload
                        // with 2, and all other columns use the two-argument form.
                        if (dc.DataType == typeof(DateTime))
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName], 2));
                        else
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName]));
                    }
                    cmd.ExecuteNonQuery();
                }
                // The delete and every insert become visible together only at this commit.
                tr.Commit();

                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (tr != null)
                    tr.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                tr = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 查询财务上报状态
        /// <summary>
        /// 通过webservice远程服务查询该财务信息上报状态
        /// </summary>
        /// <param name="reportNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable GetBuChongState(int reportNum, out string strErrMsg)
        {
            // Asks the report service for the reporting state of reportNum, using the same URL
            // selection as GetFinanceYear. Any exception gives null and the fixed connection
            // message.
            strErrMsg = "";
            string strUserName = "YOUR_SERVICE_USER";
            string strPwd = Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("YOUR_SERVICE_PASSWORD"));
            EIReceiveService.EIReceiveService myService = null;
            try
            {
                m_UserInfo.GetEIReceiveService(m_UserInfo.ReportServerIP, out myService);
                if (m_UserInfo.ReportServerIP == "http://203.0.113.10:3381/KCSJServices/EIReceiveService.asmx")
                {
                    myService.Url = "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx";
                }
                else if (m_UserInfo.ReportServerIP == "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx")
                {
                    myService.Url = "http://203.0.113.10:3380/KCSJServices/EIReceiveService.asmx";
                }
                else if (m_UserInfo.ReportServerIP == "http://192.168.5.129:3380/KCSJServices/EIReceiveService.asmx")
                {
                    myService.Url = "http://192.168.5.129:3380/KCSJServices/EIReceiveService.asmx";
                }
                else
                {
                    myService.Url = Properties.Settings.Default.EIReceiveService_ReportUrl;
                }
                // The result comes straight from the service; strErrMsg holds the service's
                // message when the call returns.
                return myService.GetBuChongState(strUserName, strPwd, reportNum, out strErrMsg);

            }
            catch (Exception ex)
            {
                strErrMsg = "无法连接到远程服务器(统计报表)！";
                return null;
            }
            finally
            {
                myService.Dispose();
                myService = null;
            }
        }
        #endregion
        #region 修改财务上报状态
        /// <summary>
        /// 修改财务上报状态
        /// </summary>
        /// <param name="reportNum"></param>
        /// <param name="state"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateBuChongState(int reportNum, int state, out string strErrMsg)
        {
            // Sets State on every local tbFinance_top row of reportNum in a transaction. Returns
            // true even if no row matched, because the affected-row count is not checked.
            strErrMsg = "";
            BelralinTransaction tr = null;
            BelralinCommand cmd = null;
            string sql = "update tbFinance_top set State=@State where ReportNum=@ReportNum";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                tr = m_UserInfo.BeginTransaction();
                cmd.Transaction = tr;
                cmd.CommandText = sql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@State", state));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", reportNum));
                // Any exception here rolls the transaction back in the catch, and strErrMsg gets
                // the message.
                cmd.ExecuteNonQuery();
                tr.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (tr != null)
                    tr.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (tr != null)
                    tr.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                tr = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 查询年度财务表财务数据
        public DataSet GetAllFinanceInfo(out string strErrMsg)
        {
            // Reads every row of tbFinance_top, with no filter, into a table of the same name.
            // Returns null with strErrMsg on failure.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            string strFinance_topSQL = string.Format("select ReportNum,CorpId, RowGuid,Year,CorpName,CorpCode,CreditCode,ProvinceName,Income,Mark,LinkMan,LinkTel,LinkPhone,RDate,UDate,CDate,State from tbFinance_top ;");
            string strtbFinance_fileSQL = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strFinance_topSQL;
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();

                m_UserInfo.DataAdapterFill(da, ds, "tbFinance_top");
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
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        /// <summary>
        /// 判断上报状态
        /// </summary>
        /// <param name="strRowGuid"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public int IsUpFinanceInfo(string strRowGuid, out string strErrMsg)
        {
            // Returns the State of the tbFinance_top row with this RowGuid. It returns 9 when the
            // connection fails, no row matches, State is null or the query throws. Callers
            // therefore cannot tell these cases from a stored state of 9.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            string strFinance_topSQL = "select State from tbFinance_top where RowGuid=@RowGuid ;";
            string strtbFinance_fileSQL = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return 9;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strFinance_topSQL;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@RowGuid", strRowGuid));
                object obj = cmd.ExecuteScalar();
                // ExecuteScalar gives null when no row matches and DBNull.Value when the row's
                // State is null; both fall through to 9.
                if (obj != null && obj != DBNull.Value)
                    return Convert.ToInt32(obj);
                return 9;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return 9;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        /// <summary>
        /// 统一上报
        /// </summary>
        /// <returns></returns>
        public bool GetUpLoadAllBuChongInfo(string strReportNum, out string strErrMsg)
        {
            // Loads a report's tbFinance_top rows, the tbFinance_file rows linked to them through
            // RowGuid, and all tbFinanceGroup_file rows. It stamps the first top row's Udate and
            // returns UploadData's result.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            string strFinance_topSQL = "select * from tbFinance_top where ReportNum=@ReportNum";
            // ToRowGuid is matched against the RowGuids of this report's top rows, so files of
            // other reports are not loaded.
            string strtbFinance_fileSQL = "select * from tbFinance_file where ToRowGuid in (select RowGuid from tbFinance_top where ReportNum=@ReportNum)";
            // Group rows are not filtered by report, so every group row is loaded, sorted by
            // orderbyNum.
            string strtbFinanceGroup_fileSQL = "select * from tbFinanceGroup_file Order by orderbyNum ;";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strFinance_topSQL;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strReportNum));
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();

                m_UserInfo.DataAdapterFill(da, ds, "tbFinance_top");
                da.SelectCommand.CommandText = strtbFinance_fileSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbFinance_file");
                da.SelectCommand.CommandText = strtbFinanceGroup_fileSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbFinanceGroup_file");
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                // A load failure returns here with the message. The upload below runs only after
                // all three tables have been filled.
                return false;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
            // Sets Udate to today's date as a yyyy-MM-dd string before the upload. At least one
            // top row must match strReportNum; otherwise Rows[0] throws, and since this line sits
            // outside both try blocks the exception reaches the caller.
            ds.Tables["tbFinance_top"].Rows[0]["Udate"] = System.DateTime.Now.ToString("yyyy-MM-dd");
            //上报数据
            try
            {
                // Any exception from UploadData is caught and its message is returned behind the
                // fixed upload-failure text.
                return UploadData(ds, out strErrMsg);
            }
            catch (Exception ex)
            {
                strErrMsg = "上报失败！" + ex.Message;
                return false;
            }
        }
        #endregion
    }
}
