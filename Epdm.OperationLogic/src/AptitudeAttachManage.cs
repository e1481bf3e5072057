/*
 * Forwards attachment, censorship-review and photo requests to a remote SOAP service, with one
 * blocking call per method. Each method builds a fresh AptitudeAttachManageService proxy and
 * points it at CommonValues.ComFuncUrl plus the fixed .asmx path, using the shared timeout. It
 * puts the login number and password held by serviceRegisterContainer in front of the request
 * arguments and disposes the proxy in a finally block. DataSets travel as byte arrays converted by
 * SerializeDb in both directions, while raw files and images pass through as bytes. No state is
 * kept between calls, so the methods can be called in any order, and any failure reaches the
 * caller as a plain Exception carrying only the original message.
 */
using System;
using System.Data;
using System.Data.SQLite;
using Common.Services;
using Common.XmlTools;
using Epdm.OperationLogic.AptitudeAttachManageService;

using System.Web;
using System.Windows.Forms;
namespace Epdm.OperationLogic
{
	/// <summary>
	/// 资质附件相关业务处理
	/// </summary>
    public class AptitudeAttachManage
    {
        /// <summary>
        /// Asks the service whether the attachment identified by corp code, qualification number
        /// and GUID has been uploaded. The returned boolean and the text in strErrMsg both come
        /// from the service reply.
        /// </summary>
        public bool JudgeAptitudeAttachIsUpload(string strFullCorpCode, string strAptitudeNum, string strGuid, out string strErrMsg)
        {
            strErrMsg = null;
            bool blResult = false;            
            // Each call gets a new proxy whose constructor first loads a URL from application
            // settings, which the next two lines then override.
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            // SoapHttpClientProtocol measures Timeout in milliseconds. A call that runs longer
            // ends in a WebException, which the catch below rewraps.
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            // Assigning the URL goes through the proxy's Url setter. If the old URL was a
            // localhost address on port 1024 or above and credentials were never set explicitly,
            // moving to a non-local URL switches default credentials off.
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                // The position in this array is what maps each value to a proxy parameter, so the
                // order must stay user number, password, corp code, qualification number, GUID.
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword,
                                            strFullCorpCode, 
                                            strAptitudeNum, 
                                            strGuid };

                // This blocks until the SOAP reply arrives. The reply carries both the boolean
                // result and the message text that lands in strErrMsg.
                blResult = systemWebService.JudgeAptitudeAttachIsUpload(strAttachInfoInput[0], strAttachInfoInput[1], strAttachInfoInput[2], 
                                                    strAttachInfoInput[3], strAttachInfoInput[4], out strErrMsg);
            }
            catch (System.Exception ex)
            {
                // Rewrapping keeps only ex.Message. Callers get a plain System.Exception, so the
                // original type, such as SoapException or WebException, and its inner details are
                // not available above this layer.
                throw new Exception(ex.Message);
            }
            finally
            {
                // This runs on success and failure alike, so the proxy created for this call is
                // released before the result is returned or the exception leaves.
                systemWebService.Dispose();
            }
            // This line is reached only when the remote call returned normally, so the value is
            // the service's own answer.
            return blResult;
        }

        /// <summary>
        /// Uploads a whole set of attachment records for one corporation and qualification in a
        /// single call, sent as a serialized DataSet. Unlike UpLoadOneAptitudeAttach, no file
        /// content or GUID goes with it.
        /// </summary>
        public bool UpLoadAptitudeAttachment(string strFullCorpCode, string strAptitudeNum, DataSet dsAttach, out string strErrMsg)
        {
            strErrMsg = null;
            bool blResult = false;
            // Only the first table is checked, so a DataSet whose rows sit only in later tables is
            // rejected. A null DataSet, or one with no tables, fails on this access itself, before
            // any proxy exists and outside the try, so that error is not rewrapped.
            if (dsAttach.Tables[0].Rows.Count <= 0)
            {
                throw new Exception("上传附件为空");
            }
            // The proxy is built only after validation passes, so rejected input never opens a
            // connection.
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword,
                                            strFullCorpCode, 
                                            strAptitudeNum, 
                                            null };

                // SerializeDb turns the DataSet into a byte array because the service parameter is
                // base64Binary. The conversion happens inside the try, so a serialization failure
                // is rewrapped like a network failure.
                blResult = systemWebService.UpLoadAptitudeAttachment(strAttachInfoInput[0], strAttachInfoInput[1], strAttachInfoInput[2],
                                                                    strAttachInfoInput[3], SerializeDb.BytesFromDataSet(dsAttach), out strErrMsg);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return blResult;
        }

        /// <summary>
        /// Uploads a single attachment: the describing records as a serialized DataSet plus the
        /// file bytes, keyed by corp code, qualification number and GUID.
        /// </summary>
        public bool UpLoadOneAptitudeAttach(string strFullCorpCode, string strAptitudeNum, string strGuid,
                                            DataSet dsAttach, byte[] btAttachFile, out string strErrMsg)
        {
            strErrMsg = null;
            bool blResult = false;
            // The row check runs before the file check. For example, empty records with a valid
            // file are rejected with the empty-attachment message, not the file-stream one.
            if (dsAttach.Tables[0].Rows.Count <= 0)
            {
                throw new Exception("上传附件为空");
            }
            // Only null is rejected here. An empty byte array passes and is sent as is.
            if(btAttachFile == null)
            {
                throw new Exception("附件对应的文件流为空");
            }
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword,
                                            strFullCorpCode, 
                                            strAptitudeNum, 
                                            strGuid };

                // Metadata and file content go in one request as two separate base64 fields:
                // btData holds the serialized records and btAttachFile holds the raw file.
                blResult = systemWebService.UpLoadOneAptitudeAttach(strAttachInfoInput[0], strAttachInfoInput[1], strAttachInfoInput[2],
                                                                    strAttachInfoInput[3], strAttachInfoInput[4], 
                                                                    SerializeDb.BytesFromDataSet(dsAttach), 
                                                                    btAttachFile, out strErrMsg);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return blResult;
        }
        /// <summary>
        /// 获取附件审查信息
        /// </summary>
        /// <param name="strAptitudeNum"></param>
        /// <param name="strFullCorpCode"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetAttachCensorStatus(string strAptitudeNum,string strFullCorpCode, out string strErrMsg)
        {
            strErrMsg = null;
            DataSet dsAttachCheckInfo = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                // The order differs from the upload methods: qualification number comes before
                // corp code here, which matches the proxy's GetAttachCensorStatus parameters.
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword,
                                            strAptitudeNum,
                                            strFullCorpCode };

                // The service answers with bytes that SerializeDb turns back into a DataSet. A
                // deserialization failure happens inside the try and is rewrapped like a transport
                // failure.
                dsAttachCheckInfo = SerializeDb.BytesToDataSet(systemWebService.GetAttachCensorStatus(strAttachInfoInput[0], 
                                        strAttachInfoInput[1], strAttachInfoInput[2], strAttachInfoInput[3],out strErrMsg));
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return dsAttachCheckInfo;
        }
        /// <summary>
        /// 获取附件审查信息
        /// </summary>
        /// <param name="strFullCorpCode"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetAttachCensorStatus(string strFullCorpCode, out string strErrMsg)
        {
            strErrMsg = null;
            DataSet dsAttachCheckInfo = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword,
                                            strFullCorpCode };

                // This overload calls the distinct GetAttachCensorStatus2 operation, which takes
                // only the corp code. Choosing the overload by argument count therefore selects a
                // different remote operation, not just a default value.
                dsAttachCheckInfo = SerializeDb.BytesToDataSet(systemWebService.GetAttachCensorStatus2(strAttachInfoInput[0],
                                        strAttachInfoInput[1], strAttachInfoInput[2], out strErrMsg));
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return dsAttachCheckInfo;
        }
        /// <summary>
        /// 读取资质附件DataSet
        /// </summary>
        /// <param name="strAptitudeKindNum"></param>
        /// <param name="strAptitudeNum"></param>
        /// <returns></returns>
        public DataSet ReadAptitudeAttachDataSet(string strAptitudeKindNum, string strAptitudeNum)
        {
            DataSet dsResult = null;
            string strErrMsg = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {                
                // Kind number and qualification number follow the credentials in that order, as
                // the proxy's ReadAptitudeAttachDataSet expects.
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword,
                                            strAptitudeKindNum, strAptitudeNum};

                // The byte reply is converted into the returned DataSet before the proxy is
                // disposed. The caller receives only the DataSet, so exceptions are the only
                // failure signal that reaches it.
                dsResult = SerializeDb.BytesToDataSet(systemWebService.ReadAptitudeAttachDataSet(strAttachInfoInput[0],
                        strAttachInfoInput[1], strAttachInfoInput[2], strAttachInfoInput[3], out strErrMsg));
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return dsResult;
        }
        /// <summary>
        /// 读取资质附件文件明细
        /// </summary>
        /// <param name="strAttachPath"></param>
        /// <param name="strGuid"></param>
        /// <returns></returns>
        public byte[] ReadAptitudeAttachDetails(string strAttachPath, string strGuid)
        {
            byte[] btResult = null;
            string strErrMsg = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword,
                                            strAttachPath, strGuid};

                // Returns the attachment file addressed by path and GUID as raw bytes, exactly as
                // the proxy decoded them from base64, with no conversion.
                btResult = systemWebService.ReadAptitudeAttachDetails(strAttachInfoInput[0],
                        strAttachInfoInput[1], strAttachInfoInput[2], strAttachInfoInput[3], out strErrMsg);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return btResult;
        }
        /// <summary>
        /// 审查附件信息
        /// </summary>
        /// <param name="strAptitudeNum"></param>
        /// <param name="strGuid"></param>
        /// <param name="strCheckResult"></param>
        /// <param name="strCheckAdvice"></param>
        /// <param name="strCheckUser"></param>
        /// <param name="strCheckDate"></param>
        /// <returns></returns>
        public bool CheckAttachInfo(string strAptitudeNum, string strGuid, string strCheckResult,
                    string strCheckAdvice, string strCheckUser, string strCheckDate)
        {
            bool blResult = false;
            string strErrMsg = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                // There are eight positions: the two credentials, then qualification number, GUID,
                // result, advice, user and date. All are strings, and the date is sent in whatever
                // text form the caller supplies because nothing here formats or checks it.
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword,
                                            strAptitudeNum, strGuid, strCheckResult,
                                            strCheckAdvice, strCheckUser, strCheckDate };
                // This call and CensorAttachInfo take identical parameters but hit different
                // remote operations, so the two methods are not interchangeable even though their
                // arguments line up one for one.
                blResult = systemWebService.CheckAttachInfo(strAttachInfoInput[0], strAttachInfoInput[1],
                                            strAttachInfoInput[2], strAttachInfoInput[3], strAttachInfoInput[4],
                                            strAttachInfoInput[5], strAttachInfoInput[6], strAttachInfoInput[7],
                                            out strErrMsg);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return blResult;
        }
        /// <summary>
        /// 推送审查信息
        /// </summary>
        /// <param name="strAptitudeNum"></param>
        /// <param name="strGuid"></param>
        /// <param name="strCensorResult"></param>
        /// <param name="strCensorAdvice"></param>
        /// <param name="strCensorUser"></param>
        /// <param name="strCensorDate"></param>
        /// <returns></returns>
        public bool CensorAttachInfo(string strAptitudeNum, string strGuid, string strCensorResult,
                    string strCensorAdvice, string strCensorUser, string strCensorDate)
        {
            bool blResult = false;
            string strErrMsg = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                // The layout is the same as in CheckAttachInfo position for position. Only the
                // remote operation name differs.
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword,
                                            strAptitudeNum, strGuid, strCensorResult,
                                            strCensorAdvice, strCensorUser, strCensorDate };
                blResult = systemWebService.CensorAttachInfo(strAttachInfoInput[0], strAttachInfoInput[1],
                                            strAttachInfoInput[2], strAttachInfoInput[3], strAttachInfoInput[4],
                                            strAttachInfoInput[5], strAttachInfoInput[6], strAttachInfoInput[7],
                                            out strErrMsg);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return blResult;
        }

        /// <summary>
        /// 保存身份证附件
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="buf"></param>
        /// <returns></returns>
        public bool SaveIDCardAttachFile(DataTable dt, byte[] buf)
        {
            bool blResult = false;
            string strErrMsg = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                // Only the two credentials go in the array. The DataTable and buffer are passed
                // straight to the proxy below.
                string[] strAttachInfoInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword};
                // Unlike the upload methods, the table is handed over as a DataTable for the SOAP
                // serializer to write as XML, not pre-converted by SerializeDb. Neither dt nor buf
                // is checked for null or emptiness here.
                blResult = systemWebService.SaveIDCardAttachFile(strAttachInfoInput[0], strAttachInfoInput[1],
                                            dt, buf,out strErrMsg);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return blResult;
        }

        /// <summary>
        /// 下载身份证照片
        /// 注：要调用此服务的功能需要在“登录设置”菜单下的"O/T设置"TAB页的内置功能权限页面中勾选【是否允许从建管平台下载人员身份证照片？】选项
        /// </summary>
        /// <param name="strFullCorpCode">企业组织机构代码</param>
        /// <param name="strUserName">姓名</param>
        /// <param name="strIDCard">身份证号</param>
        /// <param name="isRegUser">是否注册人员（1：注册人员0：非注册人员），只有当两个选项都为0时，两个人员条件中才是加或，其余情况均为且；</param>
        /// <param name="TechTypeNum">技术人员职务类别：01 注册人员, 02  技术负责人,03   专职技术人员 04 特种作业人员, 06 特种设备作业人员</param>
        /// <returns></returns>
        public byte[] DownloadSKUserImage(string strFullCorpCode, string strUserName, string strIDCard, 
                                        string strServerUserNum, string isRegUser, string TechTypeNum)
        {
            byte[] btData=null;
            string strErrMsg = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                // strServerUserNum is missing from the doc comment above but travels in the sixth
                // position, between the ID card number and isRegUser, as the proxy requires.
                string[] strGetImageInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword, strFullCorpCode,
                                            strUserName, strIDCard, strServerUserNum, isRegUser, TechTypeNum };
                // The photo comes back as the raw byte array the proxy decoded. No null or length
                // check happens before it is returned.
                btData = systemWebService.DownloadSKUserImage(strGetImageInput[0], strGetImageInput[1],
                                            strGetImageInput[2], strGetImageInput[3], strGetImageInput[4],
                                            strGetImageInput[5], strGetImageInput[6], strGetImageInput[7], out strErrMsg);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return btData;
        }
        /// <summary>
        /// Shorter overload that calls the separate DownloadSKUserImage_Test operation. It sends
        /// null for the server user number and no technical-type code.
        /// </summary>
        public byte[] DownloadSKUserImage(string strFullCorpCode, string strUserName, string strIDCard, string isRegUser)
        {
            byte[] btData = null;
            string strErrMsg = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                string[] strGetImageInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword, strFullCorpCode,
                                            strUserName, strIDCard, isRegUser };
                // The null literal fills the strServerUserNum slot. As a result, isRegUser sits at
                // array index 5 but is the seventh argument to the proxy, so the indexes and the
                // proxy positions differ by one from here on.
                btData = systemWebService.DownloadSKUserImage_Test(strGetImageInput[0], strGetImageInput[1],
                                            strGetImageInput[2], strGetImageInput[3], strGetImageInput[4], null, strGetImageInput[5], out strErrMsg);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                systemWebService.Dispose();
            }
            return btData;
        }
        /// <summary>
        /// 下载企业印章照片
        /// 注：要调用此服务的功能需要在“登录设置”菜单下的"O/T设置"TAB页的内置功能权限页面中勾选【是否允许从建管平台下载企业印章照片？】选项
        /// </summary>
        /// <param name="strFullCorpCode">企业组织机构代码</param>
        /// <returns>企业印章照片的字节流数组</returns>
        public byte[] DownloadSKCorpImage(string strFullCorpCode)
        {
            byte[] btData = null;
            string strErrMsg = null;
            AptitudeAttachManageService.AptitudeAttachManageService systemWebService = new AptitudeAttachManageService.AptitudeAttachManageService();
            systemWebService.Timeout = CommonValues.WEBSERVICE_TIMEOUT;
            systemWebService.Url = CommonValues.ComFuncUrl + @"/AptitudeAttachManageService.asmx";
            try
            {
                // Besides the credentials, only the corp code is needed to identify the seal
                // image.
                string[] strGetImageInput = new string[] { serviceRegisterContainer.LoginUserNum,
                                            serviceRegisterContainer.LoginPassword, strFullCorpCode};
                // The seal image arrives as raw bytes and is returned unchanged, with no null or
                // length check before it goes back.
                btData = systemWebService.DownloadSKCorpImage(strGetImageInput[0], strGetImageInput[1],
                                            strGetImageInput[2], out strErrMsg);
            }
            catch (System.Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // As in every method here, the proxy is released even when the download fails.
                systemWebService.Dispose();
            }
            return btData;
        }
    }
}
