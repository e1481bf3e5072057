/*
 * Downloads single drawing files from the file services into local files. The three public methods
 * only choose the service proxy and virtual directory, using the project GUID given at
 * construction for the plan-review locations. All three share one private routine that fetches the
 * bytes and writes them, returning a bool with a message in strResult on failure.
 */
using System;
using System.IO;
using UploadOperationLogic.FileService;

namespace UploadOperationLogic
{
    /// <summary>
    /// 图纸下载：从当前地市的文件服务取图纸存到本地
    /// </summary>
    public class SignDownFile
    {
        /// <summary>
        /// The project GUID serves as the plan-review directory; it is set once in the constructor.
        /// </summary>
        private string m_strPrjGuid;

        public SignDownFile(string strPrjGuid)
        {
            m_strPrjGuid = strPrjGuid;
        }

        /// <summary>
        /// 下载施工图审查问题图纸
        /// </summary>
        public bool DownloadCensorPltFile(string strServerFileName, string strLocalFileName, ref string strResult)
        {
            return DownloadFile(baseForm.m_pltServer, FileUpDownloadHelper.WrongPltDir, strServerFileName, strLocalFileName, ref strResult);
        }

        /// <summary>
        /// 下载方案审查问题图纸（项目目录下的 WrongDrawing）
        /// </summary>
        public bool DownloadPlanWrongDrawing(string strServerFileName, string strLocalFileName, ref string strResult)
        {
            // For example, project GUID "P1" reads from "P1/WrongDrawing" on the plan file
            // service.
            return DownloadFile(baseForm.m_planFIleService, m_strPrjGuid + "/WrongDrawing", strServerFileName, strLocalFileName, ref strResult);
        }

        /// <summary>
        /// 下载方案审查合格图纸（项目目录）
        /// </summary>
        public bool DownloadPlanQualifiedDrawing(string strServerFileName, string strLocalFileName, ref string strResult)
        {
            return DownloadFile(baseForm.m_planFIleService, m_strPrjGuid, strServerFileName, strLocalFileName, ref strResult);
        }

        private static bool DownloadFile(UploadFileService fileServer, string strVirtualPath, string strServerFileName, string strLocalFileName, ref string strResult)
        {
            try
            {
                byte[] data = fileServer.GetFile(strVirtualPath, strServerFileName);
                if (data == null)
                {
                    strResult = "文件不存在！";
                    return false;
                }
                // strLocalFileName is used as the full path and an existing file is overwritten;
                // on success strResult is left untouched.
                File.WriteAllBytes(strLocalFileName, data);
                return true;
            }
            catch (Exception ex)
            {
                strResult = ex.Message;
                return false;
            }
        }
    }
}
