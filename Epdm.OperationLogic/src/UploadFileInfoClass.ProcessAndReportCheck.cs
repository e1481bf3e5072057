/*
 * Before a statistics report is built, checks the company data in the database through
 * m_UserInfo's connection and command objects, and returns false with a user-facing message at the
 * first failed check. It also declares helpers that find the process owning a window handle and
 * end that process. IsCreateStatReport needs no call order from the caller: it opens the
 * connection itself, runs its queries in sequence on one command, and its finally block disposes
 * the command and closes the connection on every return path.
 */
using System;


using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.SqlClient;





namespace Epdm.OperationLogic
{
    /// <summary>
    /// 这个类用来管理上传的文件
    /// </summary>
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// Win32 call that writes the owning process id of a window into its out parameter;
        /// GetProcessId is the only caller shown.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        /// <summary>
        /// The id of the process that owns the window hWnd (e.g. Excel's Hwnd); 0 when there is
        /// no window.
        /// </summary>
        private int GetProcessId(int hWnd)
        {
            int iProcessId = 0;
            // A zero handle skips the native call, so the result stays 0, and KillProcess with id
            // 0 matches no process.
            if (hWnd != 0)
                GetWindowThreadProcessId(new IntPtr(hWnd), out iProcessId);
            return iProcessId;
        }

        /// <summary>
        /// 关闭指定名称的进程
        /// </summary>
        /// <param name="strProcessName"></param>
        /// <param name="iProcessId">only the process of this name with this id is ended</param>
        private void KillProcess(string strProcessName, int iProcessId)
        {
            try
            {
                System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcessesByName(strProcessName);

                // Only the process whose Id equals iProcessId is touched, even if several
                // processes share the name.
                foreach (System.Diagnostics.Process myProcess in myProcesses)
                {
                    //杀进程
                    if (myProcess.Id == iProcessId && !myProcess.CloseMainWindow())
                        myProcess.Kill();
                }
            }
            catch (Exception ex)
            {
                // Any failure is caught here and stored in a local only, so callers never see an
                // exception from this method.
                string strErr = ex.Message;
            }
            finally
            {

            }
        }

        /// <summary>
        /// 统计报表是否能正常生成
        /// </summary>
        /// <returns></returns>
        public bool IsCreateStatReport(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand myCommand = null;
            BelralinDataReader myReader = null;
            object myScale = null;
            // If the connection cannot be opened, the message set by InitConnection is returned
            // as-is.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                myCommand = m_UserInfo.CreateCommand();
                //先判断登记注册类型是否有异常
                myCommand.CommandText = "Select ECONTYPENUM from tbCorpBasicInfo where EconTypeNum not in (Select ParentEconNum from tbEconTypeDic where ParentEconNum is not null) or EconTypeNum=150";
                myScale = myCommand.ExecuteScalar();
                // ExecuteScalar returns null when the query finds no row, so an empty result also
                // fails this check.
                if (myScale == null || myScale == DBNull.Value)
                {
                    strErrMsg = "无法建立统计报表，请到企业基本信息中重新选择登记注册类型！";
                    return false;
                }

                //取得企业代码信息，判断全国是否有效
                string strFullCode = "";
                int nStateNum = -1;
                myCommand.CommandText = "Select FullCorpCode,StateNum from tbCorpBasicInfo";
                myReader = myCommand.ExecuteReader();
                // Only the first row is read; with no row, the code, province and numeric-prefix
                // checks are all skipped.
                if (myReader.Read())
                {
                    strFullCode = myReader["FullCorpCode"].ToString();
                    // The first two characters of FullCorpCode are parsed as a number, e.g. "43…"
                    // gives 43, which passes, and "35…" gives 35, which is rejected below; a code
                    // shorter than two characters or one that is not numeric throws and lands in
                    // the catch block.
                    nStateNum = int.Parse(strFullCode.Substring(0, 2));
                    if (myReader["StateNum"].ToString().Trim()=="")
                    {
                        strErrMsg = "请您先填写企业基本信息中的所属省份！";                        
                        return false;
                    }
                    if (nStateNum >= 32 && nStateNum != 43)
                    {
                        strErrMsg = "企业全国唯一编码有误，不能生成。请重新注册本软件！";
                        return false;
                    }
                }
                // The reader must be closed before the same command runs its next query.
                myReader.Close();
                //判断企业是否有主行业信息
                myCommand.CommandText = "select CertTypeNum from TBCORPCERTINFO t1,tbcertlistinfo t2 where t1.CertNum=t2.CertNum and t2.IsPriTrade=1";
                myScale = myCommand.ExecuteScalar();
                if (myScale == null || myScale == DBNull.Value)
                {

                    strErrMsg = "没有主行业证书信息，不能生成。请到“资质证书”模块填写对应信息！";
                    return false;
                }
                //判断行业主类型是否存在，如专项设计等
                myCommand.CommandText = "select t2.TradeTypeNum from TBCORPCERTINFO t1,tbcertlistinfo t2 where t1.CertNum=t2.CertNum and t2.IsPriTrade=1";
                myScale = myCommand.ExecuteScalar();
                // A DBNull value is not excluded here; its ToString() is empty, so it matches none
                // of the codes below and passes.
                if (myScale != null)
                {
                    // Each listed TradeTypeNum of the main-trade certificate is rejected with its
                    // own message; any other value passes.
                    if (myScale.ToString() == "359" || myScale.ToString() == "949")
                    {
                        strErrMsg = "证书主行业不能为其他专项设计，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    else if (myScale.ToString() == "100")
                    {
                        strErrMsg = "证书主行业不能为城市规划，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    else if (myScale.ToString() == "400")
                    {
                        strErrMsg = "证书主行业不能为工程咨询，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    else if (myScale.ToString() == "500")
                    {
                        strErrMsg = "证书主行业不能为工程监理，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    else if (myScale.ToString() == "330")
                    {
                        strErrMsg = "证书主行业不能为建筑工程设计事务所（综合），请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    else if (myScale.ToString() == "800")
                    {
                        strErrMsg = "证书主行业不能为建筑施工（综合），请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    else if (myScale.ToString() == "810")
                    {
                        strErrMsg = "证书主行业不能为施工总承包，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    else if (myScale.ToString() == "820")
                    {
                        strErrMsg = "证书主行业不能为施工专业承包，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                }               
                // Reached only when every check above passed.
                return true;
            }
            catch (Exception ex)
            {
                // Database or parse errors are reported through strErrMsg instead of being thrown.
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (myCommand != null)
                    myCommand.Dispose();
                myCommand = null;
                // Runs after every return above, including the early ones.
                m_UserInfo.CloseConnection();
            }
        }
    }
}
