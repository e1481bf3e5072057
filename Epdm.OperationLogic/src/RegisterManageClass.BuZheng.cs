/*
 * Wraps the SigPicService web-service calls for supplementary (补正) declaration material: images,
 * opinions and filing confirmation, plus one local-database query for file-type entries. Nearly
 * every method follows one path: take a proxy from m_UserInfo and call the remote method of the
 * same name with the caller's arguments. Byte-array results that are null become a null DataSet;
 * otherwise they go to Belralin.DecompressDataSet. Methods ending in _Center get their proxy from
 * GetSigPicService_Center, the rest from GetSigPicService; each pair is otherwise identical. Any
 * exception replaces strErrMsg with a fixed connection-failure text, and the finally block
 * disposes the proxy on every path.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Imaging;

using Epdm.OperationLogic.SigPicService;
using Common;

namespace Epdm.OperationLogic
{
	public partial class RegisterManageClass
	{

        #region 依据网报审核结果通知 通过

        /// <summary>
        /// 依据网报审核结果通知 通过
        /// </summary>
        /// <param name="strCorpName"></param>
        /// <param name="strCorpCode"></param>
        /// <param name="strFilter"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetBuZhengDataSet_Second(string strCorpName, string strCorpCode, string strFilter, out string strErrMsg)
        {
            // Assigned first because strErrMsg is an out parameter. The remote call then
            // overwrites it with the service's own message, so even a successful result carries
            // whatever text the service returned.
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            byte[] datasetBytes = null;
            try
            {
                // The proxy comes from GetSigPicService, not GetSigPicService_Center. Only the
                // _Center methods below use the other source.
                service = m_UserInfo.GetSigPicService();
                datasetBytes = service.GetBuZhengDataSet(strCorpName, strCorpCode, strFilter, out strErrMsg);
                // A null byte array becomes a null DataSet, and strErrMsg keeps the service's
                // message. Callers therefore tell "no data" apart from a failure only by reading
                // strErrMsg.
                if (datasetBytes == null) return null;

                // DecompressDataSet receives strErrMsg by ref, so it can replace the message the
                // service returned.
                return Belralin.DecompressDataSet(datasetBytes, ref strErrMsg);

            }
            catch (System.Exception)
            {
                // Any exception ends here, including one thrown while decompressing. The fixed
                // text discards both the exception and any message the service had set.
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                // Runs on every path, after the return value has already been computed, so the
                // DataSet returned does not depend on the proxy staying open.
                service.Dispose();
                service = null;
                datasetBytes = null;
            }


        }

        #endregion

        #region 查询 补正资料图片

        /// <summary>
        /// 查询 补正资料图片
        /// </summary>
        /// <param name="DeclareInfoNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetBuZhengImageDataSet_Center(string DeclareInfoNum, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            byte[] datasetBytes = null;
            try
            {
                // The only difference from GetBuZhengImageDataSet_Second below is that the proxy
                // comes from GetSigPicService_Center.
                service = m_UserInfo.GetSigPicService_Center();
                datasetBytes = service.GetBuZhengImageDataSet(DeclareInfoNum, out strErrMsg);
                if (datasetBytes == null) return null;

                return Belralin.DecompressDataSet(datasetBytes, ref strErrMsg);

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                service.Dispose();
                service = null;
                datasetBytes = null;
            }


        }

        /// <summary>
        /// Same steps as the _Center version, with the proxy taken from GetSigPicService.
        /// </summary>
        public DataSet GetBuZhengImageDataSet_Second(string DeclareInfoNum, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            byte[] datasetBytes = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                datasetBytes = service.GetBuZhengImageDataSet(DeclareInfoNum, out strErrMsg);
                if (datasetBytes == null) return null;

                return Belralin.DecompressDataSet(datasetBytes, ref strErrMsg);

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                service.Dispose();
                service = null;
                datasetBytes = null;
            }


        }

        #endregion

        #region 查询 补正资料意见

        /// <summary>
        /// 查询 补正资料意见
        /// </summary>
        /// <param name="DeclareInfoNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetBuZhengOpinionDataSet_Center(string DeclareInfoNum, string FileID, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            byte[] datasetBytes = null;
            try
            {
                // FileID narrows the opinions to one file of the declaration. Both arguments go to
                // the service unchanged.
                service = m_UserInfo.GetSigPicService_Center();
                datasetBytes = service.GetBuZhengOpinionDataSet(DeclareInfoNum, FileID, out strErrMsg);
                if (datasetBytes == null) return null;

                return Belralin.DecompressDataSet(datasetBytes, ref strErrMsg);

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                service.Dispose();
                service = null;
                datasetBytes = null;
            }


        }

        /// <summary>
        /// Identical to GetBuZhengOpinionDataSet_Center except for the proxy source.
        /// </summary>
        public DataSet GetBuZhengOpinionDataSet_Second(string DeclareInfoNum, string FileID, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            byte[] datasetBytes = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                datasetBytes = service.GetBuZhengOpinionDataSet(DeclareInfoNum, FileID, out strErrMsg);
                if (datasetBytes == null) return null;

                return Belralin.DecompressDataSet(datasetBytes, ref strErrMsg);

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                service.Dispose();
                service = null;
                datasetBytes = null;
            }


        }

        #endregion

        #region 添加一条带图片申报资料记录  中心

        /// <summary>
        /// 添加一条带图片申报资料记录  中心
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool AddDeclareImage_Center(string strSQL, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService_Center();
                // strSQL is passed to the service as given; no statement is built or checked on
                // this side.
                bool Res = service.AddDeclareImage(strSQL, out strErrMsg);
                // Res passes through unchanged, so this if/return pair amounts to returning Res.
                // The same holds in every bool method in this file.
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                // The method returns false both when the service reports failure and when a call
                // throws; only strErrMsg tells the two cases apart.
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        /// <summary>
        /// Same as AddDeclareImage_Center, with the proxy from GetSigPicService.
        /// </summary>
        public bool AddDeclareImage_Second(string strSQL, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                bool Res = service.AddDeclareImage(strSQL, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        /// <summary>
        /// All four identifiers go to the service unchanged; this side does not check that they
        /// belong together.
        /// </summary>
        public bool DeleteDeclareImage_Second(string rowGuid, string DeclareInfoNum, string FileID, string strCurImgIndex, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                bool Res = service.DeleteDeclareImage(rowGuid, DeclareInfoNum, FileID, strCurImgIndex, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        /// <summary>
        /// Same as DeleteDeclareImage_Second, with the proxy from GetSigPicService_Center.
        /// </summary>
        public bool DeleteDeclareImage_Center(string rowGuid, string DeclareInfoNum, string FileID, string strCurImgIndex, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService_Center();
                bool Res = service.DeleteDeclareImage(rowGuid, DeclareInfoNum, FileID, strCurImgIndex, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        public bool ReplaceDeclareImage_Center(string rowGuid, string newRowGuid, string fileImageURL, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService_Center();
                // Passes the old row id, the new row id and the image address to the service in
                // one call; this side does no checking or ordering of its own.
                bool Res = service.ReplaceDeclareImage(rowGuid, newRowGuid, fileImageURL, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        /// <summary>
        /// Same as ReplaceDeclareImage_Center, with the proxy from GetSigPicService.
        /// </summary>
        public bool ReplaceDeclareImage_Second(string rowGuid, string newRowGuid, string fileImageURL, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                bool Res = service.ReplaceDeclareImage(rowGuid, newRowGuid, fileImageURL, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        public bool ReportDeclareImage_Center(string DeclareInfoNum, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService_Center();
                // One declaration number per call; the service's result and message pass straight
                // back to the caller.
                bool Res = service.ReportDeclareImage(DeclareInfoNum, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        /// <summary>
        /// Same as ReportDeclareImage_Center, with the proxy from GetSigPicService.
        /// </summary>
        public bool ReportDeclareImage_Second(string DeclareInfoNum, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                bool Res = service.ReportDeclareImage(DeclareInfoNum, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        #endregion

        #region 查询 图片资料类型 GettbFileTypeDic
        /// <summary>
        /// 查询 图片资料类型 GettbFileTypeDic
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable GettbFileTypeDic(string DeclareTypeNum, string SpecialtyTypeNum, out string strErrMsg)
        {
            // Unlike the rest of the file, this method queries m_UserInfo's database connection
            // directly rather than a web service.
            strErrMsg = "";
            string query = "";
            string Str;

            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable dt = null;

            // Only specialty types "2" and "12" can use department-specific rows; every other
            // specialty always reads rows with ManageOrganNum 0.
            if (SpecialtyTypeNum == "2" || SpecialtyTypeNum == "12")
            {

                // Worked example: with SpecialtyTypeNum "12", ZCRY_ManageDeptNum "33" and
                // DeclareTypeNum "3", the query selects ManageOrganNum=33 and DT_3=1. With any
                // other department number, Str stays "0", giving the same query as the else
                // branch.
                Str = "0";
                if (m_UserInfo.ZCRY_ManageDeptNum == "33")
                {
                    Str = m_UserInfo.ZCRY_ManageDeptNum;
                }


                // DeclareTypeNum "1" to "4" chooses which DT_n flag column must equal 1. Rows are
                // always ordered by sortnum.
                switch (DeclareTypeNum)
                {
                    case "1":
                        {
                            query = string.Format("select * from tbFileTypeDic where ManageOrganNum={0} and DT_1=1 order by sortnum", Str);
                            break;
                        }
                    case "2":
                        {
                            query = string.Format("select * from tbFileTypeDic where ManageOrganNum={0} and DT_2=1 order by sortnum", Str);
                            break;
                        }
                    case "3":
                        {
                            query = string.Format("select * from tbFileTypeDic where ManageOrganNum={0} and DT_3=1 order by sortnum", Str);
                            break;
                        }
                    case "4":
                        {
                            query = string.Format("select * from tbFileTypeDic where ManageOrganNum={0} and DT_4=1 order by sortnum", Str);
                            break;
                        }
                    // Any other DeclareTypeNum leaves query as an empty string, and the command
                    // below is run with that empty text.
                    default:
                        {
                            break;
                        }
                };
            }
            else
            {

                switch (DeclareTypeNum)
                {
                    case "1":
                        {
                            query = "select * from tbFileTypeDic where ManageOrganNum=0 and DT_1=1 order by sortnum";
                            break;
                        }
                    case "2":
                        {
                            query = "select * from tbFileTypeDic where ManageOrganNum=0 and DT_2=1 order by sortnum";
                            break;
                        }
                    case "3":
                        {
                            query = "select * from tbFileTypeDic where ManageOrganNum=0 and DT_3=1 order by sortnum";
                            break;
                        }
                    case "4":
                        {
                            query = "select * from tbFileTypeDic where ManageOrganNum=0 and DT_4=1 order by sortnum";
                            break;
                        }
                    default:
                        {
                            break;
                        }
                };
            }



            // The connection is opened before the try block. If that fails, the method returns
            // null with InitConnection's message, and the finally block below never runs for this
            // call.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                dt = new DataTable();
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = query;
                da = m_UserInfo.CreateDataAdapter(cmd);
                m_UserInfo.DataAdapterFill(da, dt);

                // The table is named after the source table so that callers can find it under that
                // name.
                dt.TableName = "tbFileTypeDic";
                return dt;
            }
            catch (System.Exception ex)
            {
                // Unlike the remote-service methods, this method passes the real exception message
                // on to the caller.
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                // The command is disposed before the connection is closed. CloseConnection runs
                // even when the fill throws, so a failed query does not leave the connection open.
                if (cmd != null) cmd.Dispose();
                m_UserInfo.CloseConnection();
                cmd = null;
            }

        }

        #endregion

        #region 查询 补正资料意见

        /// <summary>
        /// 查询 补正资料意见
        /// </summary>
        /// <param name="DeclareInfoNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetFileOpinionDataSet_Center(string DeclareInfoNum, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            byte[] datasetBytes = null;
            try
            {
                // The opinions here are for the whole declaration, with no FileID filter, unlike
                // GetBuZhengOpinionDataSet_Center.
                service = m_UserInfo.GetSigPicService_Center();
                datasetBytes = service.GetFileOpinionDataSet(DeclareInfoNum, out strErrMsg);
                if (datasetBytes == null) return null;

                return Belralin.DecompressDataSet(datasetBytes, ref strErrMsg);

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                service.Dispose();
                service = null;
                datasetBytes = null;
            }


        }

        /// <summary>
        /// Same as GetFileOpinionDataSet_Center, with the proxy from GetSigPicService.
        /// </summary>
        public DataSet GetFileOpinionDataSet_Second(string DeclareInfoNum, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            byte[] datasetBytes = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                datasetBytes = service.GetFileOpinionDataSet(DeclareInfoNum, out strErrMsg);
                if (datasetBytes == null) return null;

                return Belralin.DecompressDataSet(datasetBytes, ref strErrMsg);

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                service.Dispose();
                service = null;
                datasetBytes = null;
            }


        }

        #endregion

        #region 更新 网报补正状态 中心

        /// <summary>
        /// 更新 网报补正状态 中心
        /// </summary>
        /// <param name="DeclareInfoNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateIsBuZheng_Center(string strSQL, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService_Center();
                // The whole update statement is built by the caller and executed by the service;
                // this method only carries it and reports the result.
                bool Res = service.UpdateIsBuZheng(strSQL, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        /// <summary>
        /// Same as UpdateIsBuZheng_Center, with the proxy from GetSigPicService.
        /// </summary>
        public bool UpdateIsBuZheng_Second(string strSQL, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                bool Res = service.UpdateIsBuZheng(strSQL, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        #endregion

        #region 清除 网报补正状态 中心

        /// <param name="DeclareInfoNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool ClearIsBuZheng_Center(string DeclareInfoNum, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService_Center();
                // Takes a declaration number, not SQL; the service decides which state to clear.
                bool Res = service.ClearIsBuZheng(DeclareInfoNum, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        /// <summary>
        /// Same as ClearIsBuZheng_Center, with the proxy from GetSigPicService.
        /// </summary>
        public bool ClearIsBuZheng_Second(string DeclareInfoNum, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                bool Res = service.ClearIsBuZheng(DeclareInfoNum, out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        #endregion


        #region  网报首次申请验证

        /// <summary>
        /// 网报首次申请验证
        /// </summary>
        /// <param name="strSpecialtyTypeNum"></param>
        /// <param name="strPersonName"></param>
        /// <param name="strPersonCard"></param>
        /// <param name="strCorpName"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public int FirstDeclareCheck_New(string strSpecialtyTypeNum,
                                        string strPersonName,
                                        string strPersonCard,
                                        string strCorpName,
                                        out string strErrMsg)
        {
            // Returns 1 for a passed check and -1 for a failed check or any exception, instead of
            // the bool the service gives.
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            bool Res = false;
            try
            {
                service = m_UserInfo.GetSigPicService_Center();

                // The proxy's current address is saved so it can be put back after the one
                // redirected call.
                string strURL = service.Url;
                try
                {
                    // For this call only, the proxy is pointed at the
                    // SigPicService_DeclareCheckUrl setting instead of its usual address.
                    service.Url = Properties.Settings.Default.SigPicService_DeclareCheckUrl;

                    Res = service.FirstDeclareCheck_New(strSpecialtyTypeNum,
                                                        strPersonName,
                                                        strPersonCard,
                                                        strCorpName,
                                                        out strErrMsg);
                }
                finally
                {
                    // The inner finally restores the address even when the call throws. The outer
                    // catch still runs afterwards.
                    service.Url = strURL;
                }


                // A false result maps to -1; strErrMsg holds the service's reason.
                if (!Res)
                    return -1;

                return 1;

            }
            catch (System.Exception ex)
            {
                // Any exception, including one during the redirected call, also yields -1, with
                // the fixed message.
                strErrMsg = "无法连接到远程服务器！";
                return -1;
            }
            finally
            {

                service.Dispose();
                service = null;
            }

        }

        #endregion

        #region 查看网报人员环境信息


        #region 查看网报人员环境信息 GetPeronRegInfo_WBServer

        /// <summary>
        /// 查看网报人员环境信息 GetPeronRegInfo_WBServer
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetPeronRegInfo_WBServer(string strSpecialtyTypeNum,string strPersonName,string strPersonCard, out string strErrMsg)
        {
            // Follows the same save, redirect and restore steps for the proxy address as
            // FirstDeclareCheck_New, then decompresses the result like the other DataSet methods.
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            byte[] datasetBytes = null;
            try
            {
                service = m_UserInfo.GetSigPicService_Center();

                string strURL = service.Url;
                try
                {
                    service.Url = Properties.Settings.Default.SigPicService_DeclareCheckUrl;
                    datasetBytes = service.GetPeronRegInfo_WBServer(strSpecialtyTypeNum, strPersonName, strPersonCard, out strErrMsg);
                }
                finally
                {
                    service.Url = strURL;
                }

                // This null check runs only after the address has been restored, so both null and
                // non-null results leave the proxy's address unchanged.
                if (datasetBytes == null) return null;

                return Belralin.DecompressDataSet(datasetBytes, ref strErrMsg);

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                service.Dispose();
                service = null;
                datasetBytes = null;
            }


        }

        #endregion




        #endregion

        #region 网报备案
        #region 查询 网报备案记录

        /// <summary>
        /// 查询 网报备案记录 GetBGConfirmDataSet
        /// 进行全国统一备案
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetBGConfirmDataSet(string strCorpName, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            byte[] datasetBytes = null;
            try
            {
                // Uses the proxy from GetSigPicService; this method has no _Center counterpart.
                service = m_UserInfo.GetSigPicService();
                datasetBytes = service.GetBGConfirmDataSet(strCorpName, out strErrMsg);

                if (datasetBytes == null) return null;

                return Belralin.DecompressDataSet(datasetBytes, ref strErrMsg);

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                service.Dispose();
                service = null;
                datasetBytes = null;
            }


        }

        #endregion

        #region 登记备案处理

        /// <summary>
        /// 登记备案处理 添加同意备案
        /// </summary>
        /// <param name="strSQL"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool BGConfirm(string DeclareInfoNum, out string strErrMsg)
        {
            strErrMsg = "";
            SigPicService.SigPicService service = null;
            try
            {
                service = m_UserInfo.GetSigPicService();
                // Sends only the declaration number; the service performs the confirmation itself
                // and reports the result and message.
                bool Res = service.BGConfirm(DeclareInfoNum,out strErrMsg);
                if (!Res)
                    return false;

                return true;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接到远程服务器！";
                return false;
            }
            finally
            {
                service.Dispose();
                service = null;
            }


        }

        #endregion
        #endregion

        #region 全角半角字符串转换方法
        /// <summary>
        /// Full-width digits, in order, so index n holds the full-width form of digit n; for
        /// example, index 5 gives "５".
        /// </summary>
        public static string[] SBCCaseStrList = new string[] { "０", "１", "２", "３", "４", "５", "６", "７", "８", "９" };
        #endregion
        /// <summary>
        /// A plain pair of a parameter name and an untyped value; the class stores whatever it is
        /// given and does no checking.
        /// </summary>
        public class Paramter
        {
            #region 声明变量
            private string _ParameterName;
            /// <summary>
            /// 参数名称
            /// </summary>
            public string ParameterName
            {
                get { return _ParameterName; }
                set { _ParameterName = value; }
            }
            /// <summary>
            /// 参数值
            /// </summary>
            private object _Value;
            public object Value
            {
                get { return _Value; }
                set { _Value = value; }
            }



            #endregion
        }

        /// <summary>
        /// A static field of this class type, starting as null.
        /// </summary>
        private static RegisterManageClass r_RegisterManageClass = null;

	}
}
