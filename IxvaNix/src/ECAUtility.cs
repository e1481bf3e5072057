/*
 * Shared helpers for the reporting tool: message boxes, uploads and deletes on the file server
 * keyed by project GUID, drawing lookups, button enabling, the recent-projects table, and reading
 * .eca data packets. A packet is read in steps. GetDesEcaFile decrypts it to a zip with the key
 * from the program's config file, and the plotInfo.db inside is then queried through SQLiteHelper.
 * Each reader sets the static SQLiteHelper.ConnectionString just before it queries, so packet
 * reads must not interleave. Project.Instance supplies the current project GUID and data to most
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace IxvaNix
{
    /// <summary>
    /// 上报工具的公共方法
    /// </summary>
    static class ECAUtility
    {
        public static void ShowInfo(string message, Form owner)
        {
            MessageBox.Show(owner, message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// A null owner shows the box without an owner form.
        /// </summary>
        public static void ShowError(string message)
        {
            ShowError(message, null);
        }

        public static void ShowError(string message, Form owner)
        {
            MessageBox.Show(owner, message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// A GUID in its default 36-character hyphenated form. It is used for row_guid values and
        /// temporary folder names.
        /// </summary>
        public static string GetGuid()
        {
            return Guid.NewGuid().ToString();
        }

        #region 文件服务

        /// <summary>
        /// 上传文件到文件服务器：项目 GUID 目录下，文件名为 fileGuid + 扩展名
        /// </summary>
        public static bool UploadFile(string fileGuid, string filePath, ref string errMsg)
        {
            // Reads the whole file into memory and sends it in one call. The server name keeps
            // only the local extension: C:\a\plan.dwg with fileGuid g becomes g.dwg. Any
            // exception, including a missing file, ends up in errMsg, and errMsg is left unchanged
            // on success.
            try
            {
                byte[] content = File.ReadAllBytes(filePath);
                if (WebService.wsFileServer.UploadFile(Project.Instance.CurrPrjDesc.strPrjGuid, fileGuid + Path.GetExtension(filePath), content))
                    return true;
                // Reached when the server call returns false without throwing.
                errMsg = "文件服务器未能保存文件！";
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// 删除图纸行对应的服务器文件（row_guid + FileExtension）
        /// </summary>
        public static void DeleteFile(DataRow drawingRow)
        {
            // The name has to match the one built on upload. FileExtension must therefore include
            // the dot, as Path.GetExtension returns it.
            WebService.wsFileServer.DeleteFile(Project.Instance.CurrPrjDesc.strPrjGuid, drawingRow["row_guid"].ToString() + drawingRow["FileExtension"].ToString());
        }

        #endregion

        #region 图纸

        /// <summary>
        /// 从文件名“图号_图名.扩展名”取图号和图名（规则同 FileUpDownloadHelper）；缺图号或图名时返回 false 和原因
        /// </summary>
        public static bool AnalysisDrawingFileName(string filePath, ref string drawingName, ref string drawingCode, out string reason)
        {
            // Only the name without folder or extension is parsed: D:\x\A-01_Plan.dwg passes
            // A-01_Plan. If the helper leaves either value empty, reason is set and the result is
            // false.
            UploadOperationLogic.FileUpDownloadHelper.AnalysisDrawingFileName(Path.GetFileNameWithoutExtension(filePath), ref drawingName, ref drawingCode);
            reason = string.IsNullOrEmpty(drawingCode) || string.IsNullOrEmpty(drawingName) ? "文件名应为“图号_图名”" : string.Empty;
            return reason.Length == 0;
        }

        /// <summary>
        /// 单体下是否已有同名同号的图纸；有则返回其 row_guid
        /// </summary>
        public static bool JudgeDrawingExists(string drawingName, string drawingCode, string subPrjGuid, ref string drawingGuid)
        {
            // Scans every drawing row and skips deleted ones, whose current values cannot be read.
            // Sub-project, name and code must all match exactly, case included.
            foreach (DataRow row in Project.Instance.CurrPrjData.dtblDrawing.Rows)
            {
                if (row.RowState != DataRowState.Deleted && row["SubPrjRow_Guid"].ToString() == subPrjGuid
                    && row["FileName"].ToString() == drawingName && row["FileCode"].ToString() == drawingCode)
                {
                    drawingGuid = row["row_guid"].ToString();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 按表格当前顺序重写 SortNum（从 1 起）；有行改变时返回 true
        /// </summary>
        public static bool SetSortNumAfterMove(DataGridView dgv)
        {
            // Example: rows shown with SortNum 2, 1, 3 become 1, 2, 3. The first two rows turn
            // Modified and the third is untouched. changed reads RowState, so a row already
            // Modified beforehand also counts, while an Added row stays Added and does not count.
            bool changed = false;
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                DataRowView drv = dgv.Rows[i].DataBoundItem as DataRowView;
                if (drv == null)
                    continue;
                // Compared as text, so a DBNull SortNum (empty text) is renumbered as well.
                if (drv["SortNum"].ToString() != (i + 1).ToString())
                    drv.Row["SortNum"] = i + 1;
                changed |= drv.Row.RowState == DataRowState.Modified;
            }
            return changed;
        }

        /// <summary>
        /// Looks up the censor stage dictionary by code. An unknown code gives an empty string.
        /// </summary>
        public static string GetCensorPhase(string censorPhaseID)
        {
            foreach (DataRow row in SysDic.dtblCensorStageDic.Rows)
            {
                if (row["dicCode"].ToString() == censorPhaseID)
                    return row["dicName"].ToString();
            }
            return string.Empty;
        }

        #endregion

        #region 窗口控件

        /// <summary>
        /// flag 为 "1"（只读用户）时禁用窗口中所有按钮和工具栏按钮；其他值不改变按钮状态
        /// </summary>
        public static void SetFormButtonEnabled(Form form, string flag)
        {
            if (flag == "1")
                SetButtonsEnabled(form, false);
        }

        /// <summary>
        /// Recurses into every child control. For a ToolStrip only its top-level Items are changed,
        /// and items inside drop-downs are not visited.
        /// </summary>
        private static void SetButtonsEnabled(Control parent, bool enabled)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is ButtonBase)
                    control.Enabled = enabled;
                else if (control is ToolStrip)
                    foreach (ToolStripItem item in ((ToolStrip)control).Items)
                        item.Enabled = enabled;
                SetButtonsEnabled(control, enabled);
            }
        }

        /// <summary>
        /// 选择人员的按钮只在有人员来源时可用：审查系统中需有项目编号，否则需有项目 GUID
        /// </summary>
        public static void SetSelectControlEnabled(Form form)
        {
            // In the EI system the project number decides, otherwise the project GUID does. Find
            // with true also searches nested controls.
            bool enabled = EIAppInfo.UnderEI ? !string.IsNullOrEmpty(EIData.strEIPrjNum) : !string.IsNullOrEmpty(Project.Instance.CurrPrjDesc.strPrjGuid);
            foreach (Control control in form.Controls.Find("btnSelectSJR", true))
                control.Enabled = enabled;
            foreach (Control control in form.Controls.Find("btnSelectSpecManager", true))
                control.Enabled = enabled;
        }

        /// <summary>已有的专业在字典树中显示为灰色</summary>
        public static void HandleExistsSpec(TreeNodeCollection nodes, List<string> specNames)
        {
            // Walks the whole tree and matches node text exactly and case-sensitively. Matching
            // nodes are greyed, and nothing is ever reset.
            foreach (TreeNode node in nodes)
            {
                if (specNames.Contains(node.Text))
                    node.ForeColor = Color.Gray;
                HandleExistsSpec(node.Nodes, specNames);
            }
        }

        /// <summary>
        /// 从表中选择行；取消或没有数据时返回 null。singleSelect 为 false 时可多选
        /// </summary>
        public static DataTable SelectData(DataTable source, string title, bool singleSelect)
        {
            // A null table and an empty one both show a message and return null, just like Cancel,
            // so callers need to check only for null.
            if (source == null || source.Rows.Count == 0)
            {
                ShowInfo("没有可供选择的数据！", null);
                return null;
            }
            // using disposes the form after SelectedData has been read.
            using (SelectDataForm form = new SelectDataForm(source, title, singleSelect))
            {
                return form.ShowDialog() == DialogResult.OK ? form.SelectedData : null;
            }
        }

        /// <summary>
        /// Only the first selected row is used, and it must have both named columns.
        /// </summary>
        public static void SetSelectPersonValue(DataTable selected, ECATextBox txtName, ECATextBox txtIDCode)
        {
            if (selected == null || selected.Rows.Count == 0)
                return;
            txtName.Text = selected.Rows[0]["姓名"].ToString();
            txtIDCode.Text = selected.Rows[0]["身份证号"].ToString();
        }

        #endregion

        #region 项目历史

        /// <summary>
        /// Built once per run and then shared. Later changes to the file are not reread.
        /// </summary>
        private static DataTable _dtblHistoryPrj;

        /// <summary>
        /// 最近打开的项目，保存在 PrjInfo.xml（带架构）中
        /// </summary>
        public static DataTable dtblHistoryPrj
        {
            get
            {
                if (_dtblHistoryPrj == null)
                {
                    DataTable table = new DataTable("HistoryPrj");
                    if (File.Exists(AppInfo.strPrjInfoPath))
                    {
                        // ReadXml on a table without columns takes its schema from the file, which
                        // is why the file has to carry one.
                        table.ReadXml(AppInfo.strPrjInfoPath);
                    }
                    else
                    {
                        // A new table numbers its rows from 1 through the auto-increment ID.
                        // Columns without a type are strings.
                        DataColumn id = table.Columns.Add("ID", typeof(int));
                        id.AutoIncrement = true;
                        id.AutoIncrementSeed = 1;
                        table.Columns.Add("isLastPrj", typeof(int));
                        table.Columns.Add("LastAccessTime", typeof(DateTime));
                        table.Columns.Add("CensorPhase");
                        foreach (string name in new string[] { "PrjID", "CensorPrjCode", "PrjName", "BuildPrjCode", "DesignUnitName", "DesignPrjCode", "PrjManager" })
                            table.Columns.Add(name);
                    }
                    _dtblHistoryPrj = table;
                }
                return _dtblHistoryPrj;
            }
        }

        #endregion

        #region 数据包

        /// <summary>
        /// 数据包（.eca）：DES（CBC）加密的 zip，密钥和初始向量都是配置项 EcaPacketKey 的 8 个字符。
        /// zip 中有 plotInfo.db（表 PacketInfo(DesignCode) 与 PlotInfo：SpecName, SubPrjName, SpecManager,
        /// SpecManagerIDCode, SJR, SJRIDCode, FileName, FileCode, FileExtension, fileDirectory, row_guid）
        /// 和图纸文件 fileDirectory/row_guid+FileExtension（fileDirectory 相对于包的根目录）。
        /// </summary>
        public static void GetDesEcaFile(string ecaFile, string zipFile)
        {
            // The key is checked before any file is opened, so a bad key leaves no output file.
            // DES needs exactly 8 key bytes.
            string key = PacketKey;
            if (string.IsNullOrEmpty(key) || Encoding.ASCII.GetByteCount(key) != 8)
                throw new Exception("未设置数据包密钥（EcaPacketKey，8个字符）！");
            byte[] keyBytes = Encoding.ASCII.GetBytes(key);
            // Decrypts as a stream, so a large packet never sits in memory as a whole. If
            // decryption fails part way, zipFile is left partly written.
            using (DES des = DES.Create())
            using (FileStream input = File.OpenRead(ecaFile))
            using (CryptoStream decrypted = new CryptoStream(input, des.CreateDecryptor(keyBytes, keyBytes), CryptoStreamMode.Read))
            using (FileStream output = File.Create(zipFile))
            {
                decrypted.CopyTo(output);
            }
        }

        /// <summary>
        /// 配置文件（程序的 .config）中的 EcaPacketKey。按文件读取：在 Mono 上，使用 Web 服务后
        /// ConfigurationManager.AppSettings 不再读程序的配置文件
        /// </summary>
        private static string PacketKey
        {
            get
            {
                // Reads the config file named by the AppDomain every time the property is used.
                // Nothing is cached.
                ExeConfigurationFileMap map = new ExeConfigurationFileMap();
                map.ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                KeyValueConfigurationElement setting = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings["EcaPacketKey"];
                // A missing setting gives null, which GetDesEcaFile reports as no key set.
                return setting == null ? null : setting.Value;
            }
        }

        /// <summary>
        /// 读数据包的设计单位代码；包无法读取时返回 false，包中没有代码时为 "-1"
        /// </summary>
        public static bool GetEcafileDesignCode(string ecaFile, out string designCode)
        {
            // Returned both on failure and when the packet carries no code.
            designCode = "-1";
            // A unique temporary folder per call keeps reads from sharing files, and finally
            // removes it whatever happens.
            string temp = Path.Combine(Path.GetTempPath(), GetGuid());
            try
            {
                Directory.CreateDirectory(temp);
                string zipFile = Path.Combine(temp, "packet.zip");
                GetDesEcaFile(ecaFile, zipFile);
                using (ZipArchive zip = ZipFile.OpenRead(zipFile))
                {
                    ZipArchiveEntry entry = zip.GetEntry("plotInfo.db");
                    // A packet without plotInfo.db counts as unreadable.
                    if (entry == null)
                        return false;
                    entry.ExtractToFile(Path.Combine(temp, "plotInfo.db"));
                }
                // Pooling=false keeps no pooled connection holding the file open, so the finally
                // block can delete it. FailIfMissing stops SQLite from creating an empty database
                // instead.
                SQLiteHelper.ConnectionString = "Data Source=" + Path.Combine(temp, "plotInfo.db") + ";Pooling=false;FailIfMissing=true";
                DataTable table = SQLiteHelper.ExecuteDataSet("select DesignCode from PacketInfo").Tables[0];
                // Only the first row is read. A NULL or empty DesignCode keeps "-1".
                if (table.Rows.Count > 0 && table.Rows[0][0].ToString() != string.Empty)
                    designCode = table.Rows[0][0].ToString();
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as a wrong key, a file that is not a zip or a missing table,
                // reads as false rather than throwing.
                return false;
            }
            finally
            {
                // Errors during cleanup are swallowed so they never replace the result.
                try { Directory.Delete(temp, true); } catch (Exception) { }
            }
        }

        /// <summary>
        /// 读解压后的 plotInfo.db：fileDirectory 换成解压目录下的完整路径；isValid 为 1 表示两个身份证号都有
        /// </summary>
        public static DataTable GetSpecifiedDbData(string connectionString, string unzipDir)
        {
            // Sets the shared connection string for this query and for every later SQLiteHelper
            // call.
            SQLiteHelper.ConnectionString = connectionString;
            DataTable table = SQLiteHelper.ExecuteDataSet(
                "select SpecName, SubPrjName, SpecManager, SpecManagerIDCode, SJR, SJRIDCode, FileName, FileCode, FileExtension, fileDirectory, row_guid, " +
                "case when ifnull(SpecManagerIDCode, '') <> '' and ifnull(SJRIDCode, '') <> '' then 1 else 0 end as isValid from PlotInfo").Tables[0];
            // Columns are made writable before the paths are rewritten, since the fill may mark
            // some columns read-only.
            foreach (DataColumn column in table.Columns)
                column.ReadOnly = false;
            foreach (DataRow row in table.Rows)
                row["fileDirectory"] = Path.Combine(unzipDir, row["fileDirectory"].ToString());
            // AcceptChanges keeps the rewritten paths from showing as Modified rows.
            table.AcceptChanges();
            return table;
        }

        #endregion
    }
}
