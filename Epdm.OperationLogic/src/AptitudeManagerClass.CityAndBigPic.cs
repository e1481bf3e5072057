/*
 * The methods here fetch region and company lists, dynamic-check data and publicity results from
 * remote services, and they check or update local records about staff certificate images. Each
 * remote method gets a service proxy and makes one call. It turns any exception into a fixed
 * message with a null result and disposes the proxy in finally. Each database method opens the
 * connection held by m_UserInfo, runs commands it creates and closes the connection in finally.
 * Every string value put into SQL text goes through SqlText first. ReadBigPicUserInfo flags
 * tbUserAlterCheck rows once a matching attachment exists. CheckBigPicUser reads that flag and
 * DelBigUserImg removes those rows, and both map attachment type codes to ids the same way.
 */
using Common;
using Epdm.OperationLogic.AptitudeGSGGService;
using Epdm.OperationLogic.DynamicCheckService;
using Epdm.OperationLogic.EIReceiveService;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 资质管理类
    /// </summary>
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 选择省后，根据方法AreaCityID得到方法Cityname进行地区选择Cityname(结果：行标,)
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet AreaCity(string num,out string strErrMsg)
        {
            // strErrMsg is set first so it has a value on every return path; the remote call may
            // overwrite it with the service's own message.
            strErrMsg = "";
            EIReceiveService.EIReceiveService objBelralinService = null;
            //初始化远程数据接收服务
            GetEIReceiveService(m_UserInfo.BeiJingServerIP, out objBelralinService);

            DataSet ds = new DataSet();

            try
            {
                // The remote result and message are passed through unchanged, so a DataSet from
                // the server is returned even when strErrMsg is non-empty.
                ds = objBelralinService.AreaCity(num,out strErrMsg);
                return ds;

            }
            catch (System.Exception ex)
            {
                // Any exception, including a failed connection, ends in null with the exception
                // text appended to a fixed message, so callers should test the result for null
                // before relying on strErrMsg.
                strErrMsg = "无法连接主管部门远程服务器！" + ex.Message;
                return null;
            }
            finally
            {
                objBelralinService.Dispose();
                objBelralinService = null;
            }
        }
        /// <summary>
        /// 根据方法AreaCity返回的ID选择地区，该方法返回该地区的企业列表
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet Cityname(string num, out string strErrMsg)
        {
            strErrMsg = "";
            EIReceiveService.EIReceiveService objBelralinService = null;
            //初始化远程数据接收服务
            GetEIReceiveService(m_UserInfo.BeiJingServerIP, out objBelralinService);

            DataSet ds = new DataSet();

            try
            {
                // Same proxy setup, error text and disposal as AreaCity; only the remote method
                // called differs.
                ds = objBelralinService.Cityname(num, out strErrMsg);
                return ds;

            }
            catch (System.Exception ex)
            {
                strErrMsg = "无法连接主管部门远程服务器！" + ex.Message;
                return null;
            }
            finally
            {
                objBelralinService.Dispose();
                objBelralinService = null;
            }
        }

        /// <summary>
        /// 检验企业基本信息
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool TestCorpValid(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand objBelralinCmd = null;
            BelralinDataAdapter copyDataAdapter = null;
            DataTable dt = null;
            // If the connection cannot be opened, the method returns false with InitConnection's
            // message, and the finally block does not run because this return comes before the
            // try.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            String strname = "";
            try
            {
                objBelralinCmd = m_UserInfo.CreateCommand();
                copyDataAdapter = m_UserInfo.CreateDataAdapter(objBelralinCmd);
                // Only the first row of tbcorpbasicinfo is inspected; an empty table makes Rows[0]
                // throw, and the catch turns that into false with the exception text.
                objBelralinCmd.CommandText = "select * from tbcorpbasicinfo ";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill(copyDataAdapter, dt);
                // Each blank field appends its label plus a trailing separator character. With
                // both fields blank, the message lists two labels, and the separator after the
                // last one is cut off by the Substring below.
                strname = "";
                if (dt.Rows[0]["CorpName"].ToString().Trim() == "")
                {
                    strname += "企业名称、";
                }
                if (dt.Rows[0]["CorpCode"].ToString().Trim() == "")
                {
                    strname += "组织机构代码、";
                }
                if (strname != "")
                {
                    // strname is non-empty here, so Length - 1 is never negative and Substring
                    // drops exactly the trailing separator.
                    strErrMsg += "企业基本信息中以下字段为空，请先在“企业基本信息”模块完善再操作：" + strname.Substring(0, strname.Length - 1) + "\r\n\r\n";
                    dt.Dispose();
                    dt = null;
                    return false;
                }
                // CheckFullcorpcode is consulted only after both fields are present; its message
                // replaces strErrMsg and its result decides the return value.
                if (!CheckFullcorpcode(out strErrMsg)) return false;
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Cleanup runs on every path after the connection opened: command, adapter and
                // table are released before the connection is closed.
                if (objBelralinCmd != null) objBelralinCmd.Dispose();
                m_UserInfo.CloseDbDataAdapter(copyDataAdapter);
                copyDataAdapter = null;
                objBelralinCmd = null;
                if (dt != null) dt.Dispose();
                dt = null;
                m_UserInfo.CloseConnection();
            }


        }
        /// <summary>
        /// 获取动检远程数据
        /// </summary>
        /// <param name="strBarCode"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetDynamicCheckCensorInfo(string strBarCode, out string strErrMsg)
        {
            strErrMsg = "";
            DynamicCheckService.DynamicCheckService objBelralinService = null;
            byte[] data = null;

            try
            {
                objBelralinService = new DynamicCheckService.DynamicCheckService();
                // The service object comes through m_UserInfo for the code "020", and the remote
                // call returns a compressed byte payload rather than a DataSet.
                m_UserInfo.GetGXDynamicCheckService("020", out objBelralinService);
                data = objBelralinService.GetDynamicCheckCensorInfo(strBarCode, out strErrMsg);
                // A null payload yields null with whatever message the service wrote; otherwise
                // DecompressDataSet rebuilds the DataSet and may add to strErrMsg through ref.
                if (data == null) return null;
                return Belralin.DecompressDataSet(data, ref strErrMsg);

            }
            catch (Exception)
            {
                // Unlike AreaCity, the exception text is dropped and only the fixed message is
                // returned.
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                objBelralinService.Dispose();
                objBelralinService = null;
                data = null;
            }
        }

        /// <summary>
        /// 获取公示结果
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataSet GetGongShiResult(out string strErrMsg)
        {
            strErrMsg = "";
            AptitudeGSGGService.AptitudeGSGGService objBelralinService = null;
            byte[] data = null;

            try
            {
                objBelralinService = new AptitudeGSGGService.AptitudeGSGGService();
                // Same compressed-payload pattern as GetDynamicCheckCensorInfo, but the proxy
                // comes from GetAptitudeOpinionService with "016". The query is keyed by the
                // current user's FullCorpCode, so no argument is needed.
                GetAptitudeOpinionService("016", out objBelralinService);
                data = objBelralinService.GetGongShiResult(m_UserInfo.FullCorpCode, out strErrMsg);
                if (data == null) return null;
                return Belralin.DecompressDataSet(data, ref strErrMsg);

            }
            catch (Exception)
            {
                strErrMsg = "无法连接到远程服务器！";
                return null;
            }
            finally
            {
                objBelralinService.Dispose();
                objBelralinService = null;
                data = null;
            }
        }
        /// <summary>
        /// 获取人员大照片
        /// </summary>
        /// <param name="strUpFileID"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable ReadBigPicUserInfo(string strUpFileID,out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand objBelralinCmd = null;
            BelralinTransaction objBelralinTransaction = null;
            BelralinDataAdapter copyDataAdapter = null;
            DataTable ImgDt = null;
            DataTable ImgDt1 = null;
            DataTable ImgDt2 = null;

            // Adds two computed columns: typeName, a display label for id 1 to 4, and typeNum, the
            // attachment type code for that id (1 to 20002, 2 to 20004, 3 to 20005, 4 to 20021),
            // matching the mapping in DelBigUserImg and CheckBigPicUser. Other ids get empty
            // strings. Only rows still flagged IsNeedAdd=1 for the given aptitude number are read.
            string SQL = "select  *,case id \r\nwhen 1 then '身份证'\r\nwhen 2 then '毕业证'\r\nwhen 3 then '职称证'\r\nwhen 4 then '注册证'\r\nelse ''\r\nend as typeName\r\n,case id \r\nwhen 1 then '20002'\r\nwhen 2 then '20004'\r\nwhen 3 then '20005'\r\nwhen 4 then '20021'\r\nelse ''\r\nend as typeNum\r\n from tbUserAlterCheck   where IsNeedAdd=1 and AptitudeNum='{0}'";

            string sql1 = string.Format(@"select * from tbaptitudeattachfile where aptitudenum='{0}' and attachtypeid in('20002','20003','20004','20005')", SqlText(strUpFileID));

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                objBelralinCmd = m_UserInfo.CreateCommand();
                // All commands share one transaction, so the isAdd updates in the loop are
                // committed together or rolled back together on any exception.
                objBelralinTransaction = m_UserInfo.BeginTransaction();
                objBelralinCmd.Transaction = objBelralinTransaction;
                ImgDt = new DataTable();
                ImgDt1 = new DataTable();
                copyDataAdapter = m_UserInfo.CreateDataAdapter(objBelralinCmd);
                SQL = string.Format(SQL, SqlText(strUpFileID));
                copyDataAdapter.SelectCommand.CommandText = SQL;
                m_UserInfo.DataAdapterFill(copyDataAdapter, ImgDt);

                // Clone copies the schema only, so ImgDt2 starts empty with the same columns,
                // typeName and typeNum included, and collects the rows still lacking an
                // attachment.
                ImgDt2 = ImgDt.Clone();
                copyDataAdapter.SelectCommand.CommandText = sql1;
                m_UserInfo.DataAdapterFill(copyDataAdapter, ImgDt1);
                for (int i = 0; i < ImgDt.Rows.Count; i++)
                {
                    // For each pending row, this counts attachments with the same user name, ID
                    // card, type code and index whose filesize is below the limit in the query.
                    objBelralinCmd.CommandText = string.Format(@"select count(*) from tbaptitudeattachfile where username='{0}' and idcard='{1}' and attachtypeid='{2}' and filesize<358400 and AttachIndex='{3}'", SqlText(ImgDt.Rows[i]["UserName"].ToString()), SqlText(ImgDt.Rows[i]["idcard"].ToString()), SqlText(ImgDt.Rows[i]["typeNum"].ToString()), SqlText(ImgDt.Rows[i]["ImgIndex"].ToString()));
                    int cnt = Convert.ToInt32(objBelralinCmd.ExecuteScalar());
                    // A match flags the row isAdd=1 and leaves it out of the result; otherwise its
                    // values are copied into ImgDt2. Example: three pending rows with one already
                    // uploaded give one update and a two-row result.
                    if (cnt > 0)
                    {
                        objBelralinCmd.CommandText = string.Format("update tbUserAlterCheck set isAdd=1 where RowGuid='{0}'", SqlText(ImgDt.Rows[i]["RowGuid"].ToString()));
                        objBelralinCmd.ExecuteNonQuery();
                    }
                    else ImgDt2.Rows.Add(ImgDt.Rows[i].ItemArray);
                }

                objBelralinTransaction.Commit();


                // ImgDt2 is returned only after the commit and is not disposed in finally, so the
                // caller owns it, while ImgDt is disposed there.
                return ImgDt2;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                // Rolling back undoes any isAdd updates already made in the loop before the error.
                if (objBelralinTransaction != null) objBelralinTransaction.Rollback();
                return null;
            }
            finally
            {
                if (ImgDt != null) ImgDt.Dispose();
                if (objBelralinCmd != null) objBelralinCmd.Dispose();
                if (objBelralinTransaction != null) objBelralinTransaction.Dispose();
                objBelralinCmd = null;
                ImgDt = null;
                objBelralinTransaction = null;
                m_UserInfo.CloseDbDataAdapter(copyDataAdapter);
                m_UserInfo.CloseConnection();
                copyDataAdapter = null;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strIdCard"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable DelBigUserImg(string strUserName, string strIdCard, string AttachTypeNum, string AttachIndex, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand objBelralinCmd = null;
            BelralinDataAdapter copyDataAdapter = null;
            DataTable dt = null;
            //20002，身份证
            //20004，学历证书
            //20005，职称证书
            //20021，注册证书
            if (AttachTypeNum == "20002") AttachTypeNum = "1";
            else if (AttachTypeNum == "20004") AttachTypeNum = "2";
            else if (AttachTypeNum == "20005") AttachTypeNum = "3";
            else if (AttachTypeNum == "20021") AttachTypeNum = "4";
            // The attachment type code is first mapped back to the id stored in tbUserAlterCheck;
            // a code outside the four listed passes through unchanged. Only rows still flagged
            // IsNeedAdd=1 for this user name and ID card are deleted.
            string sql = string.Format(@"delete from tbUserAlterCheck   where username='{0}' and idcard='{1}' and IsNeedAdd=1 and id='{2}'", SqlText(strUserName), SqlText(strIdCard), SqlText(AttachTypeNum));

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                objBelralinCmd = m_UserInfo.CreateCommand();
                dt = new DataTable();
                copyDataAdapter = m_UserInfo.CreateDataAdapter(objBelralinCmd);
                copyDataAdapter.SelectCommand.CommandText = sql;
                // ExecSQL's message lands in strErrMsg, and a new empty DataTable is returned
                // whenever no exception escapes, so the delete's outcome is visible only through
                // strErrMsg.
                m_UserInfo.ExecSQL(sql, out strErrMsg);
                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (objBelralinCmd != null) objBelralinCmd.Dispose();
                objBelralinCmd = null;
                dt = null;
                m_UserInfo.CloseDbDataAdapter(copyDataAdapter);
                m_UserInfo.CloseConnection();
                copyDataAdapter = null;
            }
        }

        /// <summary>
        /// 判断人员的图片维护是否必要
        /// </summary>
        /// <param name="strUserName"></param>
        /// <param name="strIdCard"></param>
        /// <param name="ImgIndex"></param>
        /// <param name="AttachTypeNum"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool CheckBigPicUser(string strUserName,string strIdCard,string ImgIndex,string AttachTypeNum,out string strErrMsg)
        {
            strErrMsg = "";
            int ret = 0;
            //返回：大于0可以正常读取

            BelralinCommand objBelralinCmd = null;
            //20002，身份证
            //20004，学历证书
            //20005，职称证书
            //20021，注册证书
            if (AttachTypeNum == "20002") AttachTypeNum = "1";
            else if (AttachTypeNum == "20004") AttachTypeNum = "2";
            else if (AttachTypeNum == "20005") AttachTypeNum = "3";
            else if (AttachTypeNum == "20021") AttachTypeNum = "4";
            // Uses the same code-to-id mapping as DelBigUserImg; a failed connection returns false
            // before the try, so finally does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                objBelralinCmd = m_UserInfo.CreateCommand();
                // Counts rows for this person, image index and type that are still IsNeedAdd=1 and
                // were already flagged isAdd=1 by ReadBigPicUserInfo.
                objBelralinCmd.CommandText = string.Format(@"select count(*) from tbUserAlterCheck where UserName='{0}' and IdCard='{1}' and IsNeedAdd=1 and ImgIndex='{2}' and isAdd=1 and id='{3}'", SqlText(strUserName), SqlText(strIdCard), SqlText(ImgIndex), SqlText(AttachTypeNum));
                ret = Convert.ToInt32(objBelralinCmd.ExecuteScalar());
                if (ret > 0) return true;
                else return false;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                // A query error also yields false, so it can be told apart from "not yet added"
                // only by a non-empty strErrMsg.
                return false;
            }
            finally
            {
                if (objBelralinCmd != null) objBelralinCmd.Dispose();
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling each single quote keeps the value inside the quoted literal it is formatted
            // into, so a'b becomes a''b. Null stays null, which string.Format renders as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
