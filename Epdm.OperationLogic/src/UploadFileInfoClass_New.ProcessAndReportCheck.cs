/*
 * Provides two helpers for ending a process and a readiness check for the statistics report.
 * GetProcessId turns a window handle into the id of its owning process, and KillProcess ends only
 * the process that matches both a name and that id, so other processes with the same name are left
 * running. IsCreateStatReport opens the connection held by m_UserInfo and runs a fixed series of
 * queries against the company, certificate and dictionary tables. It returns false with a message
 * at the first failed check, and true only when every check passes.
 */
using System;
using System.Xml.XPath;
using System.Windows.Forms;


using System.Diagnostics;





namespace Epdm.OperationLogic
{
    /// <summary>
    /// 上传数据类
    /// </summary>
    public partial class UploadFileInfoClass_New
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

        /// <summary>
        /// The id of the process that owns the window hWnd (e.g. Excel's Hwnd); 0 when there is
        /// no window.
        /// </summary>
        private int GetProcessId(int hWnd)
        {
            int iProcessId = 0;
            // A zero handle skips the Win32 call, so iProcessId keeps its starting value of 0.
            if (hWnd != 0)
                GetWindowThreadProcessId(new IntPtr(hWnd), out iProcessId);
            return iProcessId;
        }

        /// <summary>
        /// 强制退出进程
        /// </summary>
        /// <param name="strProcessName"></param>
        /// <param name="iProcessId">only the process of this name with this id is ended</param>
        private void KillProcess(string strProcessName, int iProcessId)
        {
            try
            {
                Process[] p = Process.GetProcessesByName(strProcessName);
                foreach (Process p1 in p)
                {
                    // The window is first asked to close, and Kill is used only when
                    // CloseMainWindow returns false, for example when the process has no main
                    // window.
                    if (p1.Id == iProcessId && !p1.CloseMainWindow())
                        p1.Kill();
                }
            }
            catch (Exception e)
            {
                string str = e.Message;
            }
        }


        /// <summary>
        /// 判断是否可以生成统计报表：1、企业登记类型，2、全国唯一编码
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public Boolean IsCreateStatReport(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataReader reader = null;
            object obj = null;

            // When the connection cannot be opened, the method returns here before the try block,
            // so the finally block never calls CloseConnection.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                cmd = m_UserInfo.CreateCommand();
                // ExecuteScalar returns the first column of the first row, so one company row is
                // enough to pass. The row passes when its registration type is not a parent in
                // tbEconTypeDic, or when it is 150 even if it is a parent.
                cmd.CommandText = "Select ECONTYPENUM from tbCorpBasicInfo where EconTypeNum not in (Select ParentEconNum from tbEconTypeDic where ParentEconNum is not null) or EconTypeNum=150";
                obj = cmd.ExecuteScalar();
                if (obj == null || obj == DBNull.Value)
                {
                    strErrMsg = "无法建立统计报表，请到企业基本信息中重新选择登记注册类型！";
                    return false;
                }
                string stnalCode = "";
                int stateNum = -1;

                cmd.CommandText = "Select FullCorpCode,StateNum from tbCorpBasicInfo";
                reader = cmd.ExecuteReader();
                // If the table has no row, the province and code checks are skipped and the
                // certificate checks still run.
                if (reader.Read())
                {
                    stnalCode = reader["FullCorpCode"].ToString();
                    // The province number is read from the first two characters of the code, so
                    // "11…" gives 11. A code shorter than two characters, or one that is not
                    // numeric, throws here and the catch block reports the exception message.
                    stateNum = int.Parse(stnalCode.Substring(0, 2));
                    if (reader["StateNum"].ToString().Trim() == "")
                    {
                        strErrMsg = "请您先填写企业基本信息中的所属省份！";
                        return false;
                    }

                    // Codes from 32 upward are rejected, except 43. For example, 31 and 43 pass,
                    // while 35 fails.
                    if (stateNum >= 32 && stateNum != 43)
                    {
                        strErrMsg = "企业全国唯一编码有误，不能生成。请重新注册本软件！";
                        return false;
                    }
                }
                reader.Close();
                cmd.CommandText = "select CertTypeNum from TBCORPCERTINFO t1,tbcertlistinfo t2 where t1.CertNum=t2.CertNum and t2.IsPriTrade=1";
                obj = cmd.ExecuteScalar();
                if (obj == null || obj == DBNull.Value)
                {
                    strErrMsg = "没有主行业证书信息，不能生成。请到“资质证书”模块填写对应信息！";
                    return false;
                }
                // Only the first primary-trade certificate row is checked. A null result skips
                // every trade-type rejection below.
                cmd.CommandText = "select t2.TradeTypeNum from TBCORPCERTINFO t1,tbcertlistinfo t2 where t1.CertNum=t2.CertNum and t2.IsPriTrade=1";
                obj = cmd.ExecuteScalar();
                if (obj != null)
                {
                    // Each rejected trade type has its own message that names it. The types are
                    // compared as strings, so the database value must match the text exactly.
                    if (obj.ToString() == "359" || obj.ToString() == "949")
                    {
                        strErrMsg = "证书主行业不能为其他专项设计，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    if (obj.ToString() == "100")
                    {
                        strErrMsg = "证书主行业不能为城市规划，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    if (obj.ToString() == "400")
                    {
                        strErrMsg = "证书主行业不能为工程咨询，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    if (obj.ToString() == "500")
                    {
                        strErrMsg = "证书主行业不能为工程监理，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    if (obj.ToString() == "330")
                    {
                        strErrMsg = "证书主行业不能为建筑工程设计事务所（综合），请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    if (obj.ToString() == "800")
                    {
                        strErrMsg = "证书主行业不能为建筑施工（综合），请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    if (obj.ToString() == "810")
                    {
                        strErrMsg = "证书主行业不能为施工总承包，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                    if (obj.ToString() == "820")
                    {
                        strErrMsg = "证书主行业不能为施工专业承包，请到“资质证书”模块修改对应的主行业信息！";
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // The command is disposed and the connection is closed after every return inside
                // the try block, on success, on rejection and after an exception.
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                m_UserInfo.CloseConnection();
            }
        }
    }
}
