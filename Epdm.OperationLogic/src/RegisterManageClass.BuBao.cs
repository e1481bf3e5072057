/*
 * Stores, deletes, sends and prints supplementary registration records for a person in
 * tbPersonDeclareBuBaoInfo, and reads, deletes and updates declaration images in tbDeclareImage.
 * The work goes through m_UserInfo, which supplies the connection, commands, transactions,
 * parameters, data adapters and remote service proxies. Most methods follow the same shape: open
 * the connection, build a command, optionally start a transaction, execute, commit or roll back in
 * catch, then dispose and close the connection in finally. Failures come back as false or null,
 * with the text in the out strErrMsg, rather than as exceptions. Sending reads a saved record
 * back, compresses the DataSet, passes it to the remote SigPicService and, on success, stamps
 * SendTime locally. The center query fetches a compressed DataSet from a remote service and
 * decompresses it, without touching the local tables.
 */
using System;
using System.Data;
using System.Collections;
using Common;
using System.Drawing.Imaging;

namespace Epdm.OperationLogic
{
    public partial class RegisterManageClass
    {
       

        #region 补录类别

        /// <summary>
        /// 更新补录信息
        /// </summary>
        /// <param name="strPersonID">当事人信息编号</param>
        /// <param name="ds">注册信息数据集</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool UpdatePersonDeclareBuBaoInfo(string strID,string strPersonID, DataSet ds, out string strErrMsg)
        {
            // An out parameter must be assigned on every path, so it is set first; an empty string
            // is what callers see when nothing went wrong.
            strErrMsg = "";
            
            // The transaction and command start as null outside the try, so the catch and finally
            // blocks can tell whether each was created before rolling back or disposing it.
            BelralinTransaction ts = null;
            BelralinCommand dc = null;
            Paramter pt = null;
            IDataParameter ip = null;
            // Holds the insert's parameters in the same order as the VALUES list. They are
            // attached to the command only after the delete has run and its own parameter has been
            // cleared.
            ArrayList arrayParamters = new ArrayList();
            // The delete is keyed by strID, but the insert takes Row_Guid from the DataSet. When
            // the two are equal, the pair replaces the row in place. When they differ, the row
            // named by strID is removed and a row under the DataSet's key is written.
            string strDelete = "delete from tbPersonDeclareBuBaoInfo where  Row_Guid=@DeleteID";
            // Columns and VALUES placeholders pair up by position. A new column needs an entry in
            // both lists and a matching parameter block below. createTime is not read from the
            // DataSet; it is filled from the local clock further down.
            string strInsert = @"insert  into  tbPersonDeclareBuBaoInfo
                                (Row_Guid ,
                                BuLuType ,--补录类别
                                specialtytypenum ,--注册类别
                                PersonName ,--姓名
                                SexTypeID ,--性别
                                Birthday ,--出生日期
                                NationNum ,--民族
                                PersonCardTypeNum ,--证件类型
                                PersonCard ,--证件号码
                                LinkPhone ,--联系电话
                                Mobile ,--手机号码
                                SigPic ,--照片签名

                                STAMPNUM ,--印章号
                                CERTNUM ,--证书号
                                AWARDDATE ,--颁发日期
                                STAMPEFFECTDATE ,--印章有效期
                                AWARDORGAN ,--颁发单位

                                EducationSchool ,--毕业院校
                                Specialty ,--专业
                                EduEndDate ,--毕业时间
                                SchoolDegreeNum ,--学位
                                EduLevelNum ,--学历

                                CorpName ,--原单位名称
                                PostCode ,--邮政编码
                                CallingTypeNum ,--所属行业
                                LicenceCode ,---企业资质证书号
                                ProvinceNum ,--省份
                                CityNum ,--地市
                                Address ,--地址

                                NowCorpName ,--现单位名称
                                NowPostCode ,--邮政编码
                                NowCallingTypeNum ,--所属行业
                                NowLicenceCode ,--企业资质证书号
                                NowProvinceNum ,--省份
                                NowCityNum ,--地市
                                NowAddress,--地址

                                createTime--创建时间
                                 )
                                values
                                (@Row_Guid,@BuLuType,@specialtytypenum,@PersonName,@SexTypeID,@Birthday,@NationNum,@PersonCardTypeNum,@PersonCard,@LinkPhone,@Mobile,@SigPic,@STAMPNUM,@CERTNUM,@AWARDDATE,@STAMPEFFECTDATE,@AWARDORGAN,@EducationSchool,@Specialty,@EduEndDate,@SchoolDegreeNum,@EduLevelNum,@CorpName,@PostCode,@CallingTypeNum,@LicenceCode,@ProvinceNum,@CityNum,@Address,@NowCorpName,@NowPostCode,@NowCallingTypeNum,@NowLicenceCode,@NowProvinceNum,@NowCityNum,@NowAddress,@createTime)";

            // The connection is opened before the try. If InitConnection fails, the method returns
            // false with the message it produced, and the finally block is not reached on that
            // path.
            if (!m_UserInfo.InitConnection(out  strErrMsg)) return false; 

            try
            {
                // One command object is reused for both the delete and the insert, so its
                // parameter collection must be emptied between the two statements.
                dc = m_UserInfo.CreateCommand();

                // The delete and the insert run in one transaction. An exception anywhere before
                // Commit rolls back the delete too, so the old row is not lost when the new one
                // cannot be written.
                ts = m_UserInfo.BeginTransaction();

                dc.Transaction = ts;

                dc.CommandText = strDelete;
                dc.Parameters.Add(m_UserInfo.CreateParamter("@DeleteID", strID, -1));
                dc.ExecuteNonQuery();
                // Clearing drops @DeleteID so that only the insert's parameters are bound to the
                // next statement.
                dc.Parameters.Clear();

                // Each block copies one column from the first row of the
                // "tbPersonDeclareBuBaoInfo" table in ds. The caller must supply that table with
                // at least one row and every named column, or the indexer throws and the catch
                // rolls back the delete. Rows after the first are ignored.
                pt = new Paramter();
                pt.ParameterName = "@Row_Guid";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["Row_Guid"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@BuLuType";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["BuLuType"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@specialtytypenum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["specialtytypenum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@PersonName";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["PersonName"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@SexTypeID";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["SexTypeID"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@Birthday";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["Birthday"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@NationNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["NationNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@PersonCardTypeNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["PersonCardTypeNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@PersonCard";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["PersonCard"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@LinkPhone";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["LinkPhone"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@Mobile";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["Mobile"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@SigPic";
                // SigPic is passed through with whatever type and value the DataSet column holds;
                // no conversion happens here.
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["SigPic"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@STAMPNUM";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["STAMPNUM"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@CERTNUM";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["CERTNUM"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@AWARDDATE";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["AWARDDATE"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@STAMPEFFECTDATE";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["STAMPEFFECTDATE"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@AWARDORGAN";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["AWARDORGAN"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@EducationSchool";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["EducationSchool"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@Specialty";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["Specialty"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@EduEndDate";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["EduEndDate"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@SchoolDegreeNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["SchoolDegreeNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@EduLevelNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["EduLevelNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                // CorpName through Address describe the original employer; the Now-prefixed group
                // further down fills the matching current-employer columns.
                pt = new Paramter();
                pt.ParameterName = "@CorpName";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["CorpName"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@PostCode";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["PostCode"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@CallingTypeNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["CallingTypeNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@LicenceCode";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["LicenceCode"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@ProvinceNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["ProvinceNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@CityNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["CityNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@Address";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["Address"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                // Start of the current-employer fields, which map one-to-one onto the Now* columns
                // in the insert.
                pt.ParameterName = "@NowCorpName";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["NowCorpName"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@NowPostCode";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["NowPostCode"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@NowCallingTypeNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["NowCallingTypeNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@NowLicenceCode";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["NowLicenceCode"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@NowProvinceNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["NowProvinceNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@NowCityNum";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["NowCityNum"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                pt = new Paramter();
                pt.ParameterName = "@NowAddress";
                pt.Value = ds.Tables["tbPersonDeclareBuBaoInfo"].Rows[0]["NowAddress"];
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                // The creation time is generated here rather than taken from the caller.
                pt = new Paramter();
                pt.ParameterName = "@CreateTime";
                // Formatted as text in 24-hour form, so an afternoon time part reads like
                // "14:05:09". The value is bound as a string rather than a DateTime.
                pt.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                ip = m_UserInfo.CreateParamter(pt.ParameterName, pt.Value, -1);
                arrayParamters.Add(ip);

                // Parameters are added in list order, which matches the placeholder order in
                // VALUES in case the provider binds by position.
                foreach (IDataParameter id in arrayParamters  )
                    dc.Parameters.Add(id);

                // The insert text is set after the parameters are attached; both must be in place
                // before ExecuteNonQuery.
                dc.CommandText = strInsert;
                dc.ExecuteNonQuery();

                // After Commit, the delete and the insert become visible together.
                ts.Commit();
                return true;

            }
            catch (Exception ex)
            {
                // ts is still null if the failure came before BeginTransaction, for example in
                // CreateCommand; there is then nothing to roll back.
                if (ts != null) ts.Rollback();       
                // Only the exception message is kept; the caller sees false plus this text.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs after both success and failure inside the try. It releases the transaction
                // and the command, then closes the connection opened above.
                if (ts != null) ts.Dispose();
                if (dc != null) dc.Dispose();
                m_UserInfo.CloseConnection();
                ts = null;
                dc = null;
            }
        }

        /// <summary>
        /// 删除个人补录信息
        /// </summary>
        /// <param name="strID">个人补录信息ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool DeletePersonDeclareBuBaoInfo(string strID, out string strErrMsg)
        {
            // Same error reporting contract as the other methods: empty on success, the exception
            // message on failure.
            strErrMsg = "";

            BelralinCommand dc = null;
            // A single statement, so no transaction is used.
            string strCmd = "delete from tbPersonDeclareBuBaoInfo where Row_Guid=@Row_Guid";

            // A failed open returns false before the try, so CloseConnection is not reached on
            // that path.
            if (!m_UserInfo.InitConnection(out  strErrMsg)) return false; 

            try
            {

                dc = m_UserInfo.CreateCommand();

                dc.CommandText = strCmd;
                dc.Parameters.Add(m_UserInfo.CreateParamter("@Row_Guid", strID, -1));
                // The affected-row count is not checked. An id that matches no row still ends in
                // true.
                dc.ExecuteNonQuery();


               
                return true;

            }
            catch (Exception ex)
            {
                // The exception text is passed back unchanged.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Disposes the command and closes the connection whether the delete succeeded or
                // not.
                if (dc != null) dc.Dispose();
                m_UserInfo.CloseConnection();
                dc = null;
            }
        }
        #endregion

        #region 发送编辑补录信息
        /// <summary>
        /// 发送个人补录信息
        /// </summary>
        /// <param name="strIDs">个人补录信息ID</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool SendPersonDeclareBuBaoInfo(string strIDs, out string strErrMsg)
        {
            // Cleared first so that a message from compression or the remote call is not mixed
            // with stale text.
            strErrMsg = "";

            BelralinCommand dc = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;
            // Reads the saved record by key. SigPic and SendTime are included, so the remote side
            // gets every stored field. The ordering puts the newest row first should the key match
            // more than one row.
            string strCmd = @"select  
                                Row_Guid ,
                                BuLuType ,
                                specialtytypenum,
                                PersonName ,
                                SexTypeID ,
                                Birthday ,
                                NationNum ,
                                PersonCardTypeNum ,
                                PersonCard ,
                                LinkPhone ,
                                Mobile ,
                                SigPic ,
                                STAMPNUM ,
                                CERTNUM ,
                                AWARDDATE ,
                                STAMPEFFECTDATE ,
                                AWARDORGAN ,
                                EducationSchool ,
                                Specialty ,
                                EduEndDate ,
                                SchoolDegreeNum ,
                                EduLevelNum ,
                                CorpName ,
                                PostCode ,
                                CallingTypeNum ,
                                LicenceCode ,
                                ProvinceNum ,
                                CityNum ,
                                Address ,
                                NowCorpName ,
                                NowPostCode ,
                                NowCallingTypeNum ,
                                NowLicenceCode ,
                                NowProvinceNum ,
                                NowCityNum ,
                                NowAddress,
                                createTime ,
                                SendTime
                                from tbPersonDeclareBuBaoInfo where Row_Guid =@Row_Guid order by createTime desc"
                                ;
            // Remote service proxy, created only after the local read succeeds and disposed in
            // finally.
            SigPicService.SigPicService sigPicService = null;


            byte[] buf = null;
            try
            {
                // The filled table is named "tbPersonDeclareBuBaoInfo", the same name the save
                // method reads from, so the compressed DataSet carries that table name to the
                // remote side.
                ds = new DataSet();
                dc = m_UserInfo.CreateCommand();
                dc.CommandText = strCmd;
                dc.Parameters.Add(m_UserInfo.CreateParamter("@Row_Guid", strIDs, -1));

                da = m_UserInfo.CreateDataAdapter(dc);
                m_UserInfo.DataAdapterFill(da, ds, "tbPersonDeclareBuBaoInfo");

                // A key that matches no row stops here with a fixed message, before any remote
                // call is made.
                if (ds == null || ds.Tables["tbPersonDeclareBuBaoInfo"].Rows.Count < 1)
                {
                    strErrMsg = "准备数据失败！";
                    return false;
                }
                sigPicService = m_UserInfo.GetSigPicService();
                // The whole DataSet is packed into a byte array. strErrMsg is passed by ref, so
                // the compression routine may write into it.
                buf = Common.Belralin.CompressionDataSet(ds, ref strErrMsg);

                // The service's boolean result becomes the method's result, and its message
                // replaces whatever strErrMsg held.
                bool b = sigPicService.SendPersonDeclareBuBaoInfo(buf, out strErrMsg);

                if ( b)
                {

                    bool bret = false;

                    // SendTime is stamped only after the remote side reports success. If this
                    // local update fails, the data has already been sent, but the method returns
                    // false, and a later send would transmit the record again.
                    bret = UpdateLocalSendStatus(strIDs, out  strErrMsg);

                    if (!bret)
                    {
                        // The detailed message from UpdateLocalSendStatus is replaced with a fixed
                        // one.
                        strErrMsg = "本地发送状态更新失败！";
                        return false;

                    }


                }

                // On remote failure, b is false and strErrMsg holds the service's message.
                return b;
         
            }
            catch (Exception )
            {
                // Any exception, whether from the local query, compression or the remote call, is
                // reported with the same fixed "cannot connect to remote server" text, and the
                // exception's own message is dropped.
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                // Only the service proxy is disposed here; the command and adapter are not
                // released in this method.
                if (sigPicService != null) sigPicService.Dispose();
                sigPicService = null;
            }
        }


        /// <summary>
        /// Marks one record as sent by writing the current local time into SendTime. It is called
        /// by SendPersonDeclareBuBaoInfo after a successful remote send, and it is public so other
        /// code can call it too.
        /// </summary>
        public bool UpdateLocalSendStatus(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand dc = null;
            // The time is placed into the SQL text through the {0} slot, while the row key stays a
            // bound parameter.
            string strCmd = "update tbPersonDeclareBuBaoInfo set sendTime='{0}' where row_Guid=@Row_Guid";

            // string.Format replaces {0} with the formatted time, giving text of the form
            // sendTime='… 14:05:09' inside single quotes.
            strCmd = string.Format(strCmd, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // A connection failure returns false before the try, with InitConnection's message.
            if (!m_UserInfo.InitConnection(out  strErrMsg)) return false; 

            try
            {

                dc = m_UserInfo.CreateCommand();

                dc.CommandText = strCmd;
                dc.Parameters.Add(m_UserInfo.CreateParamter("@Row_Guid", strID, -1));
                // The affected-row count is ignored, so an unknown key still yields true.
                dc.ExecuteNonQuery();



                return true;

            }
            catch (Exception ex)
            {
                // The exception message is passed back to SendPersonDeclareBuBaoInfo, which
                // replaces it with its own fixed text.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dc != null) dc.Dispose();
                m_UserInfo.CloseConnection();
                dc = null;
            }
        }


        #endregion

        #region 打印补录登记表

        /// <summary>
        /// Returns a DataSet with two tables: "tbPersonDeclareBuBaoInfo", holding the record plus
        /// readable names, and "tbSigPic", holding picture rows whose DeclareInfoNum equals the
        /// same id. It returns null when the connection or a query fails.
        /// </summary>
        public DataSet GetPersonDeclareBuBaoInfoPrintView(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dc = null;
            BelralinDataAdapter da = null;
            DataSet ds = null;

            // Every lookup is a left join, so a code with no dictionary entry still returns the
            // record with a null name. The calling-type, province and city dictionaries are each
            // joined twice: under Now* aliases for the current-employer codes and unaliased for
            // the original ones. The current-employer names are renamed, for example NowCityName,
            // so the two sets of column names do not collide. SigPic is not selected here;
            // pictures come from the second query.
            string strCmd = @"select                     
                                tbPersonDeclareBuBaoInfo.Row_Guid,
                                tbPersonDeclareBuBaoInfo.BuLuType,
                                tbPersonDeclareBuBaoInfo.specialtytypenum,
                                tbPersonDeclareBuBaoInfo.PersonName,
                                tbPersonDeclareBuBaoInfo.SexTypeID,
                                tbPersonDeclareBuBaoInfo.Birthday,
                                tbPersonDeclareBuBaoInfo.NationNum,
                                tbPersonDeclareBuBaoInfo.PersonCardTypeNum,
                                tbPersonDeclareBuBaoInfo.PersonCard,
                                tbPersonDeclareBuBaoInfo.LinkPhone,
                                tbPersonDeclareBuBaoInfo.Mobile,
                                 tbPersonDeclareBuBaoInfo.STAMPNUM,
                                tbPersonDeclareBuBaoInfo.CERTNUM,
                                tbPersonDeclareBuBaoInfo.AWARDDATE,
                                tbPersonDeclareBuBaoInfo.STAMPEFFECTDATE,
                                tbPersonDeclareBuBaoInfo.AWARDORGAN,
                                tbPersonDeclareBuBaoInfo.EducationSchool,
                                tbPersonDeclareBuBaoInfo.Specialty,
                                tbPersonDeclareBuBaoInfo.EduEndDate,
                                tbPersonDeclareBuBaoInfo.SchoolDegreeNum,
                                tbPersonDeclareBuBaoInfo.EduLevelNum,
                                tbPersonDeclareBuBaoInfo.CorpName,
                                tbPersonDeclareBuBaoInfo.PostCode,
                                tbPersonDeclareBuBaoInfo.CallingTypeNum,
                                tbPersonDeclareBuBaoInfo.LicenceCode,
                                tbPersonDeclareBuBaoInfo.ProvinceNum,
                                tbPersonDeclareBuBaoInfo.CityNum,
                                tbPersonDeclareBuBaoInfo.Address,
                                tbPersonDeclareBuBaoInfo.NowCorpName,
                                tbPersonDeclareBuBaoInfo.NowPostCode,
                                tbPersonDeclareBuBaoInfo.NowCallingTypeNum,
                                tbPersonDeclareBuBaoInfo.NowLicenceCode,
                                tbPersonDeclareBuBaoInfo.NowProvinceNum,
                                tbPersonDeclareBuBaoInfo.NowCityNum,
                                tbPersonDeclareBuBaoInfo.NowAddress,
                                tbPersonDeclareBuBaoInfo.createTime,
                                ZCRY_tbSpecialtyTypeDic.SpecialtyTypeName,
                                ZCRY_tbsexDic.sexname,
                                ZCRY_tbNationDic.Nationname,
                                ZCRY_tbEduLevelDic.EduLevelname,
                                ZCRY_tbSchoolDegreeDic.SchoolDegreename,
                                NowtbCallingTypeDic.CallingTypename NowCallingTypename,
                                NowTbProvinceDic.Provincename NowProvincename,
                                NowtbCityDic.Cityname NowCityName,
                                ZCRY_tbCallingTypeDic.CallingTypename ,
                                ZCRY_TbProvinceDic.Provincename ,
                                ZCRY_tbCityDic.Cityname ,
                                ZCRY_tbPersonCardTypedic.PersonCardTypename
                                from tbPersonDeclareBuBaoInfo 
                                left join zcry_tbsexDic on zcry_tbsexDic.sexnum=tbPersonDeclareBuBaoInfo.SexTypeID
                                left join zcry_tbNationDic on zcry_tbNationDic.Nationnum=tbPersonDeclareBuBaoInfo.NationNum
                                left join zcry_tbEduLevelDic on ZCRY_tbEduLevelDic.EduLevelNum=tbPersonDeclareBuBaoInfo.EduLevelNum
                                left join ZCRY_tbSchoolDegreeDic on ZCRY_tbSchoolDegreeDic.SchoolDegreeNum=tbPersonDeclareBuBaoInfo.SchoolDegreeNum
                                left join ZCRY_tbCallingTypeDic NowtbCallingTypeDic on NowtbCallingTypeDic.CallingTypeNum=tbPersonDeclareBuBaoInfo.NowCallingTypeNum
                                left join ZCRY_tbProvinceDic NowTbProvinceDic on NowTbProvinceDic.ProvinceNum=tbPersonDeclareBuBaoInfo.NowProvinceNum 
                                left join ZCRY_tbCityDic NowtbCityDic on NowtbCityDic.CityNum=tbPersonDeclareBuBaoInfo.NowCityNum 
                                left join ZCRY_tbPersonCardTypedic on ZCRY_tbPersonCardTypedic.PersonCardTypeNum=tbPersonDeclareBuBaoInfo.PersonCardTypeNum
                                left join ZCRY_tbSpecialtyTypeDic on ZCRY_tbSpecialtyTypeDic.SpecialtyTypeNum= tbPersonDeclareBuBaoInfo.SpecialtyTypenum
                                left join ZCRY_tbCallingTypeDic    on  ZCRY_tbCallingTypeDic.CallingTypeNum=tbPersonDeclareBuBaoInfo.CallingTypeNum
                                left join ZCRY_tbProvinceDic    on  ZCRY_TbProvinceDic.ProvinceNum=tbPersonDeclareBuBaoInfo.ProvinceNum 
                                left join ZCRY_tbCityDic   on  ZCRY_tbCityDic.CityNum=tbPersonDeclareBuBaoInfo.CityNum
                                where Row_Guid=@ID";

            // Uses the same @ID placeholder as the main query, so the parameter already on the
            // command also serves this statement.
            string strPictureSQL = @"Select * from ZCRY_tbSigPic  Where DeclareInfoNum=@ID";

            // Returns null without running the finally block when the connection cannot be opened.
            if (!m_UserInfo.InitConnection(out  strErrMsg)) return null; 

            try
            {
                ds = new DataSet();
                dc = m_UserInfo.CreateCommand();
                dc.CommandText = strCmd;
                dc.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));

                da = m_UserInfo.CreateDataAdapter(dc);
                m_UserInfo.DataAdapterFill(da, ds, "tbPersonDeclareBuBaoInfo");

                // The adapter keeps its select command and its bound @ID; only the text changes.
                // The second fill therefore adds a separate "tbSigPic" table to the same DataSet.
                da.SelectCommand.CommandText = strPictureSQL;
                m_UserInfo.DataAdapterFill(da, ds, "tbSigPic");


                // Both tables are returned together even if either of them holds no rows.
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dc != null) dc.Dispose();
                m_UserInfo.CloseConnection();
                dc = null;
            }
        }
        #endregion

        #region 图像管理
        /// <summary>
        /// 读取图像信息
        /// </summary>
        public object ReadImageContent(string strImageID, out string strErrMsg)
        {
            // The result is returned as a plain object from ExecuteScalar. A null return also
            // signals failure, so callers can check whether strErrMsg is non-empty to tell an
            // error apart from a missing value.
            strErrMsg = "";

            BelralinCommand dc = null;
            // Reads only the UserImage column of the row whose RowGUID matches.
            string strCmd = "select UserImage from tbDeclareImage where RowGUID=@RowGUID";

            if (!m_UserInfo.InitConnection(out  strErrMsg)) return null; 

            try
            {
                dc = m_UserInfo.CreateCommand();

                dc.CommandText = strCmd;
                dc.Parameters.Add(m_UserInfo.CreateParamter("@RowGUID", strImageID, -1));

                // Returning inside try still runs the finally block, so the command is disposed
                // and the connection closed after the value is taken.
                return dc.ExecuteScalar();
            }
            catch (Exception ex)
            {
                // On error the message is kept and null is returned.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dc != null) dc.Dispose();
                dc = null;
                m_UserInfo.CloseConnection();
            }
        }

       

        /// <summary>
        /// 删除申报图像
        /// </summary>
        /// <param name="strImageID">申报图像编号</param>
        /// <param name="DeclareInfoNum">对应的申报编号</param>
        /// <param name="strImageType">对应的图像类型</param>
        /// <param name="strCurImgIndex">当前的排序号</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>成功</returns>
        public bool DeleteUserImage(string strImageID, string DeclareInfoNum, string strImageType, string strCurImgIndex, out string strErrMsg)
        {
            // Set first because every exit path, including the early success returns, must leave
            // the out parameter assigned.
            strErrMsg = "";

            BelralinCommand dc = null;
            BelralinTransaction ts = null;
            string strCmd = "delete from tbDeclareImage where RowGUID=@RowGUID";

            // Unlike the record methods, the connection is opened inside the try, so the finally
            // block closes it on every path, including the early returns.
            try
            {
                if (!m_UserInfo.InitConnection(out  strErrMsg)) return false;

                dc = m_UserInfo.CreateCommand();
                // The existence check runs outside the transaction, on the same command object.
                dc.CommandText = "select count(*) from tbDeclareImage where RowGUID=@RowGUID";
                dc.Parameters.Add(m_UserInfo.CreateParamter("@RowGUID", strImageID, -1));

                // An image that does not exist counts as already deleted: the method returns true
                // and changes nothing.
                if (int.Parse(dc.ExecuteScalar().ToString()) <= 0) return true;

                // Removes the check's parameter before the same command is reused for the delete.
                dc.Parameters.Clear();

                // The transaction is started only after the check, and it covers both the delete
                // and the renumbering.
                ts = m_UserInfo.BeginTransaction();

                dc.Transaction = ts;

                dc.CommandText = strCmd;
                dc.Parameters.Add(m_UserInfo.CreateParamter("@RowGUID", strImageID, -1));
                // The row is removed first; the renumbering below relies on the caller-supplied
                // position, not on data read from the deleted row.
                dc.ExecuteNonQuery();

                dc.Parameters.Clear();

                // Closes the gap in the ordering for the same declaration and image type. With
                // SortNum 1, 2, 3, 4 and strCurImgIndex "2", rows 3 and 4 become 2 and 3, leaving
                // 1, 2, 3. strCurImgIndex must be the deleted image's own SortNum, because the
                // method does not look it up.
                dc.CommandText = "update tbDeclareImage set SortNum=SortNum-1 where DeclareInfoNum=@DeclareInfoNum and FileID=@FileID and SortNum>@SortNum";
                dc.Parameters.Add(m_UserInfo.CreateParamter("@DeclareInfoNum", DeclareInfoNum, -1));
                dc.Parameters.Add(m_UserInfo.CreateParamter("@FileID", strImageType, -1));
                dc.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", strCurImgIndex, -1));
                dc.ExecuteNonQuery();

                // Commit makes the deletion and the shifted sort numbers visible together; a
                // failure in either statement rolls both back.
                ts.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // ts is null when the failure happened during the existence check, before any
                // change was made.
                if (ts != null) ts.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dc != null) dc.Dispose();
                if (ts != null) ts.Dispose();
                dc = null;
                ts = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 更新申报图像
        /// </summary>
        /// <param name="dr">申报图像纪录行</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public bool UpdateUserImage(DataRow dr, out string strErrMsg)
        {
            // Uses the same error contract as DeleteUserImage: true on success, and false with the
            // exception text on failure.
            strErrMsg = "";

            BelralinCommand dc = null;
            BelralinTransaction ts = null;

            try
            {
                // Opened inside the try, so the finally block closes the connection on every path.
                if (!m_UserInfo.InitConnection(out  strErrMsg)) return false;

                dc = m_UserInfo.CreateCommand();
                dc.CommandText = "select count(*) from tbDeclareImage where RowGUID=@RowGUID";
                // dr must contain RowGUID and FileImage columns; a missing column throws and is
                // reported as a failure.
                dc.Parameters.Add(m_UserInfo.CreateParamter("@RowGUID", dr["RowGUID"].ToString(), -1));

                // When no row has this RowGUID, the method returns true without writing anything,
                // so this method never inserts a new image.
                if (int.Parse(dc.ExecuteScalar().ToString()) <= 0) return true;

                dc.Parameters.Clear();

                // A transaction wraps the single update so that a failure rolls it back through
                // the shared catch block.
                ts = m_UserInfo.BeginTransaction();

                dc.Transaction = ts;

                // Only FileImage is overwritten; every other column of the image row stays as it
                // was.
                dc.CommandText = "update tbDeclareImage set FileImage=@FileImage where RowGUID=@RowGUID";
                dc.Parameters.Add(m_UserInfo.CreateParamter("@FileImage", dr["FileImage"], 1));
                dc.Parameters.Add(m_UserInfo.CreateParamter("@RowGUID", dr["RowGUID"], -1));
                dc.ExecuteNonQuery();

                ts.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // ts is null if the failure came during the existence check, so there is nothing
                // to roll back.
                if (ts != null) ts.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dc != null) dc.Dispose();
                if (ts != null) ts.Dispose();
                dc = null;
                ts = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion
        #region 缺少补录例数
        /// <summary>
        /// Asks the center-side service for records matching the corporation name, code and a
        /// filter string, and returns the decompressed DataSet, or null when nothing comes back or
        /// an error occurs. Local tables are not read or written.
        /// </summary>
        public DataSet GetBuZhengDataSet_Center(string strCorpName, string strCorpCode,string strFilter, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService sigPicService = null;


            byte[] buf = null;
            try
            {
                // Uses the center service proxy from m_UserInfo rather than the GetSigPicService
                // proxy used for sending.
                sigPicService = m_UserInfo.GetSigPicService_Center();
                // The service returns compressed bytes and may set strErrMsg through its out
                // parameter.
                buf = sigPicService.GetBuZhengDataSet(strCorpName, strCorpCode,strFilter,out  strErrMsg);
                // A null buffer ends the call with a null result, keeping whatever message the
                // service produced.
                if (buf == null)
                    return null;

                // The bytes are turned back into a DataSet by Common.Belralin.DecompressDataSet,
                // which may write into strErrMsg by ref.
                return Common.Belralin.DecompressDataSet(buf, ref strErrMsg);


            }
            catch (Exception)
            {
                // Any exception, including one during decompression, is reported with the same
                // fixed remote-connection message.
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                sigPicService.Dispose();
                sigPicService = null;
                // The buffer reference is cleared along with the proxy once the call has ended.
                buf = null;
            }
        }
        #endregion
    }

}
