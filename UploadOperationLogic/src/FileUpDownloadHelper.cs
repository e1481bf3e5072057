/*
 * Covers the client's file transfers through the file service proxy. The problem-drawing download
 * fetches a drawing list and hands it to a progress form. The attachment download asks for a local
 * folder and writes each fetched file into it. The upload methods push bytes into a fixed or given
 * server directory. Every method reports through a bool, with text set or appended in the ref
 * error string, and a drawing file name can be split into its number and name.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using UploadOperationLogic.FileService;

namespace UploadOperationLogic
{
    /// <summary>
    /// 文件上传下载
    /// </summary>
    public static class FileUpDownloadHelper
    {
        /// <summary>
        /// 下载类型；同一取值的其他写法为别名（同值）
        /// </summary>
        public enum DownloadType
        {
            /// <summary>施工图审查问题图纸</summary>
            WrongPlt = 0,
            /// <summary>
            /// The alias has the value 0, so at run time it cannot be told apart from WrongPlt.
            /// </summary>
            wrongpltfile = WrongPlt,
            /// <summary>方案审查问题图纸</summary>
            PlanWrongPlt = 1,
            /// <summary>方案审查合格图纸</summary>
            PlanQualifiedDrawing = 2,
            /// <summary>审查意见回复附件</summary>
            censordesignreplyaffix = 3
        }

        /// <summary>审查意见回复附件在文件服务上的目录</summary>
        internal const string DesignReplyAffixDir = "DesignReplyAffixDir";
        /// <summary>问题图纸在文件服务上的目录</summary>
        internal const string WrongPltDir = "WrongPltDir";

        /// <summary>
        /// 下载项目某审查阶段的问题图纸：选择保存目录后由下载进度窗体逐张下载
        /// </summary>
        public static bool DownLoadFile(string strCityName, UploadFileService pltServer, string strPrjGuid, string strCensorStage, DownloadType downloadType, ref string strErrMsg)
        {
            // A null table means the service call failed, and its message is already in strErrMsg.
            DataTable dtPlt = pltServer.GetWrongPltInfo(strPrjGuid, strCensorStage, ref strErrMsg);
            if (dtPlt == null)
            {
                return false;
            }
            string strPath = string.Empty;
            // The folder dialog appears only when there is something to download, and cancelling
            // it ends with false.
            if (dtPlt.Rows.Count > 0 && !SelectFolder(ref strPath))
            {
                return false;
            }
            // 无图纸时由下载进度窗体提示
            ExportBarForm form = new ExportBarForm(dtPlt, strPath, DownloadType.WrongPlt);
            // With no rows the form is built with an empty path but not shown, and the method
            // still returns true.
            if (dtPlt.Rows.Count > 0)
            {
                form.ShowDialog();
            }
            return true;
        }

        /// <summary>
        /// 下载附件：选择保存目录后把服务端文件 strServerFiles[i] 存为 strLocalFiles[i]
        /// </summary>
        public static bool DownLoadFile(string strCityName, UploadFileService affixServer, string strPrjGuid, DownloadType downloadType, string[] strServerFiles, string[] strLocalFiles, ref string strErrMsg)
        {
            string strPath = string.Empty;
            // The folder is chosen first, even when strServerFiles is empty; cancelling returns
            // false before any download.
            if (!SelectFolder(ref strPath))
            {
                return false;
            }
            bool ret = true;
            // strLocalFiles must be at least as long as strServerFiles, because index i pairs the
            // two arrays.
            for (int i = 0; i < strServerFiles.Length; i++)
            {
                try
                {
                    // Every file is read from the one attachment directory constant.
                    byte[] data = affixServer.GetFile(DesignReplyAffixDir, strServerFiles[i]);
                    if (data == null)
                    {
                        // Messages are appended rather than assigned, so failures from several
                        // files build up one per line after whatever strErrMsg held on entry.
                        strErrMsg += string.Format("文件{0}不存在！\r\n", strLocalFiles[i]);
                        ret = false;
                        continue;
                    }
                    File.WriteAllBytes(Path.Combine(strPath, strLocalFiles[i]), data);
                }
                catch (Exception ex)
                {
                    // An exception from one file is recorded and the loop moves on, so one bad
                    // file makes the result false without stopping the others.
                    strErrMsg += ex.Message + "\r\n";
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// 上传审查意见回复附件
        /// </summary>
        public static bool UploadDesignAffix(UploadFileService affixServer, string strServerFileName, byte[] data, ref string strErrMsg)
        {
            // Same as the overload below, with the attachment directory as the target.
            return UploadDesignAffix(affixServer, strServerFileName, data, ref strErrMsg, DesignReplyAffixDir);
        }

        /// <summary>
        /// 上传附件到文件服务的 strDirName 目录
        /// </summary>
        public static bool UploadDesignAffix(UploadFileService affixServer, string strServerFileName, byte[] data, ref string strErrMsg, string strDirName)
        {
            try
            {
                // A false reply and a thrown exception both return false; unlike the attachment
                // download, the message here replaces strErrMsg instead of being appended.
                if (!affixServer.UploadFile(strDirName, strServerFileName, data))
                {
                    strErrMsg = "附件上传失败！";
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 由图纸文件名（不含扩展名，形如“图号_图名”）取得图名和图号；没有“_”时整个文件名为图名
        /// </summary>
        public static void AnalysisDrawingFileName(string strFileName, ref string strDrawName, ref string strDrawNum)
        {
            // The split happens at the first underscore only: "A-01_Plan_2" gives number "A-01"
            // and name "Plan_2", and a leading underscore gives an empty number.
            int index = strFileName.IndexOf('_');
            if (index < 0)
            {
                strDrawName = strFileName;
                strDrawNum = string.Empty;
                return;
            }
            strDrawNum = strFileName.Substring(0, index);
            strDrawName = strFileName.Substring(index + 1);
        }

        /// <summary>
        /// Returns true and sets strPath only when the user presses OK; on any other result strPath
        /// keeps its old value.
        /// </summary>
        private static bool SelectFolder(ref string strPath)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "请选择保存目录";
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                strPath = dialog.SelectedPath;
                return true;
            }
        }
    }
}
