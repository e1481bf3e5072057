/*
 * Lets the user pick packet files, keeps only those whose design code matches the current unit,
 * then decrypts, unzips and reads each packet's plotInfo.db into one combined table bound to the
 * grid. The people named as discipline manager and SJR are gathered into a user table and matched
 * by name to ID codes, first from the unit's user table and then from a confirmation dialog. The
 * matched codes are written back into the rows, which also sets each row's isValid flag. Import
 * walks the combined rows, finds or adds discipline, sub-project and drawing rows in the current
 * project's tables, uploads each file and then submits the changes. Reading must come before
 * importing, and the temp folder is shared by reading and by the import-time path check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace IxvaNix
{
    internal partial class ImportForm : BaseForm
    {
        /// <summary>
        /// One selected packet. The list box shows strfileName and uses strfilePath as its value,
        /// and btnReadData casts every list item to this type.
        /// </summary>
        class EcaFile
        {
            public string strfileName { set; get; }
            public string strfilePath { set; get; }
        }

        /// <summary>
        /// The grid has AutoGenerateColumns turned off, so it shows only the eight designer
        /// columns, matched by DataPropertyName. Other columns of the read data, such as isValid,
        /// FileExtension, fileDirectory and row_guid, stay hidden but are still used.
        /// </summary>
        public ImportForm()
        {
            InitializeComponent(); 
            dgvPacketContent.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Holds the temp folder once it has been prepared; while it is empty, the next read of
        /// tempPath recreates the folder.
        /// </summary>
        private string _tempPath;
        private string tempPath
        {
            get
            {
                if (string.IsNullOrEmpty(_tempPath))
                {
                    // Pooled SQLite connections, opened with Pooling=true when packets are read,
                    // are released first so their database files do not block the recursive
                    // delete.
                    System.Data.SQLite.SQLiteConnection.ClearAllPools();
                    _tempPath = Path.Combine(Path.GetTempPath(), "EcaUpFile");
                    // Each form instance clears out whatever an earlier form left in the folder,
                    // so packets from an earlier session never mix with this one.
                    if (Directory.Exists(_tempPath))
                    {
                        Directory.Delete(_tempPath, true);
                    }
                    Directory.CreateDirectory(_tempPath);
                }
                return _tempPath;
            }
        }

        /// <summary>
        /// Combined rows of every packet read. Null means nothing has been read yet or the last
        /// read failed, and btnImport then does nothing.
        /// </summary>
        private DataTable dtblResult;
        private DataTable _dtblEIUserTable;
        /// <summary>
        /// 院系所用户数据表
        /// </summary>
        private DataTable dtblEIUserTable
        {
            get
            {
                if (_dtblEIUserTable == null)
                {
                    // _dtblEIUserTable is assigned only here, so the first non-null table EIData
                    // returns is kept for the life of the form.
                    _dtblEIUserTable = EIData.dtblEIUserTable;
                }
                return _dtblEIUserTable;
            }
        }
        /// <summary>
        /// 数据包所含用户信息
        /// </summary>
        private DataTable _dtblUserInfo;
        private DataTable dtblUserInfo
        {
            get
            {
                // The table is rebuilt whenever it is empty, not only when it is null, so reading
                // data after an earlier empty result still fills it; once it has rows it is kept,
                // including IDs entered in the confirmation dialog, until data is read again.
                if (_dtblUserInfo == null || _dtblUserInfo.Rows.Count == 0)
                {
                    _dtblUserInfo = new DataTable();
                    _dtblUserInfo.Columns.Add("SpecName");
                    _dtblUserInfo.Columns.Add("SubPrjName");
                    _dtblUserInfo.Columns.Add("UserName");
                    _dtblUserInfo.Columns.Add("IDCode");
                    if (dtblResult != null)
                    {
                        // Each role gets its own distinct projection. For example, rows (S, A, P,
                        // Q) and (S, A, P, R) give one manager row (S, A, P) and two SJR rows, so
                        // three user rows in all. CopyDataTable copies by position, so the third
                        // column lands in UserName and IDCode stays null.
                        DataTable dtbl1 = dtblResult.DefaultView.ToTable(true, "SpecName", "SubPrjName", "SpecManager");
                        DataTable dtbl2 = dtblResult.DefaultView.ToTable(true, "Specname", "SubPrjName", "SJR");
                        CopyDataTable(dtbl1, _dtblUserInfo);
                        CopyDataTable(dtbl2, _dtblUserInfo);
                        if (dtblEIUserTable != null && dtblEIUserTable.Rows.Count > 0)
                        {
                            string username = string.Empty;
                            DataRow[] drs;
                            foreach (DataRow dr in _dtblUserInfo.Rows)
                            {
                                username = dr["UserName"].ToString();
                                // A name that matches no row, or more than one, leaves IDCode
                                // null, and that person then counts towards
                                // isNeedSupplementUserInfo.
                                drs = dtblEIUserTable.Select("姓名 = '" + username + "'");
                                if (drs.Length == 1)
                                {
                                    dr["IDCode"] = drs[0]["身份证号"];
                                }
                            }
                        }
                    }
                }
                return _dtblUserInfo;
            }
        }

        /// <summary>
        /// 用户身份证号是否需要补充
        /// </summary>
        private bool isNeedSupplementUserInfo => 
            dtblUserInfo.Select("IDCode is null").Length > 0;
        

        /// <summary>
        /// Each file's design code is read. If the read fails, the code is "-1", or the code
        /// differs from the current unit's, the file goes into one combined error message. The list
        /// is then replaced by the accepted files, so a new selection drops the earlier one.
        /// </summary>
        private void btnSelectPacket_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                List<EcaFile> list_eca = new List<EcaFile>();
                string errorstr = string.Empty;
                string DesignCode;
                bool IsGetDesignCode;
                foreach (var file in openFileDialog1.FileNames)
                {
                    DesignCode = string.Empty;
                    IsGetDesignCode = ECAUtility.GetEcafileDesignCode(file, out DesignCode);
                    if (IsGetDesignCode && DesignCode != "-1")
                    {
                        string strDesignCode = DesignCode.TrimStart('0');
                        // Leading zeros are trimmed on both sides, so a packet code "00123"
                        // matches a unit code "123".
                        if (strDesignCode == Project.Instance.CurrUnit.strDesignCode.TrimStart('0'))
                        {
                            list_eca.Add(new EcaFile() { strfileName = Path.GetFileName(file), strfilePath = file });
                        }
                        else
                        {
                            errorstr = errorstr + "\r\n" + Path.GetFileName(file);
                        }
                    }
                    else
                    {
                        errorstr = errorstr + "\r\n" + Path.GetFileName(file);
                    }
                }
                if (!string.IsNullOrEmpty(errorstr))
                {
                    errorstr = "发现非法数据包：" + errorstr + "\r\n原因：非当前勘察设计单位数据包。";
                    ECAUtility.ShowInfo(errorstr, this);
                }
                // The list takes a new list instance each time. ValueMember and DisplayMember name
                // EcaFile properties, and both are needed for the list's display and value.
                listBox1.DataSource = list_eca;
                listBox1.ValueMember = "strfilePath";
                listBox1.DisplayMember = "strfileName";
            }
        }
        private void listBox1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // btnReadData reads whatever items remain in the list afterwards, so removing an item
            // here keeps that packet out of the next read.
            ListBoxHelper.RemoveListBoxItems(listBox1.SelectedItems, listBox1);
        }
        private void btnReadData_Click(object sender, EventArgs e)
        {
            // dtblResult is reset so reading again does not append the same packets' rows twice,
            // and the people are gathered anew from the packets read now.
            dgvPacketContent.RemoveAllRows();
            dtblResult = null;
            _dtblUserInfo = null;
            try
            {
                foreach (EcaFile item in listBox1.Items)
                {
                    var strFile = item.strfilePath;
                    // A fresh GUID names both the decrypted zip and its unzip folder, so packets
                    // that hold files with the same names do not overwrite each other inside
                    // tempPath.
                    var guid = Guid.NewGuid().ToString();
                    var strzipFile = Path.Combine(tempPath, guid + ".zip");
                    ECAUtility.GetDesEcaFile(strFile, strzipFile);
                    var strUnZipPath = Path.Combine(tempPath, guid);
                    Zip.UnZip(strzipFile, strUnZipPath, "", true);
                    var plotinfoFile = Path.Combine(strUnZipPath, "plotInfo.db");
                    // FailIfMissing makes a packet without plotInfo.db throw here, and the catch
                    // below then discards the whole read.
                    var connectionstring = "Data Source=" + plotinfoFile + ";Pooling=true;FailIfMissing=true";
                    var dtbl = ECAUtility.GetSpecifiedDbData(connectionstring, strUnZipPath);
                    if (dtblResult == null)
                    {
                        // Clone copies only the schema, so the first packet read fixes the columns
                        // of the combined table. Rows from later packets are then imported into it
                        // one by one.
                        dtblResult = dtbl.Clone();
                    }

                    foreach (DataRow dr in dtbl.Rows)
                    {
                        dtblResult.ImportRow(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows of packets read before the failure are dropped with the grid, so none of
                // them can be imported.
                ECAUtility.ShowError("出错！原因：\r\n" + ex.Message, this);
                dgvPacketContent.RemoveAllRows();
                dtblResult = null;
                return;
            }
            // This is reached when the list holds no packets. The grid stays empty, and the button
            // and ID state are left as they were.
            if (dtblResult == null)
            {
                return;
            }
            // The grid binds through the default view, so this order applies only to the display.
            // btnImport walks dtblResult.Rows, which keep the order they were read in.
            dtblResult.DefaultView.Sort = "SpecName,SubPrjName,SpecManager,SJR,FileName,FileCode";
            dgvPacketContent.DataSource = dtblResult;
            // SupplementIDCode walks the grid's rows, so it has to run after DataSource is set.
            // The supplement button is then shown only while some person still has no ID code.
            SupplementIDCode();
            btnSupplementIDCode.Visible = isNeedSupplementUserInfo;
        }
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // All three radio buttons share this handler, and each Tag holds a RowFilter
            // expression. The handler runs for the button being unchecked as well, and only the
            // checked one applies its filter. The filter narrows only the grid, because import
            // reads dtblResult.Rows.
            RadioButton rdb = sender as RadioButton;
            if (rdb.Checked && dtblResult != null)
            {
                dtblResult.DefaultView.RowFilter = (string)rdb.Tag;
            }
        }

        /// <summary>
        /// Values are copied by column index for as many columns as the source has, so dest needs
        /// at least that many columns. Any extra dest columns stay DBNull. For example, three
        /// source columns fill SpecName, SubPrjName and UserName and leave IDCode null.
        /// </summary>
        private void CopyDataTable(DataTable Source, DataTable dest)
        {
            DataRow drNew;
            int ColCount;
            foreach (DataRow dr in Source.Rows)
            {
                drNew = dest.NewRow();
                for (ColCount = 0; ColCount < Source.Columns.Count; ColCount++)
                {
                    drNew[ColCount] = dr[ColCount];
                }
                dest.Rows.Add(drNew);
            }
        }

        /// <summary>
        /// 显示补充身份证号窗口
        /// </summary>
        /// <returns></returns>
        private bool SupplementUserInfoShowForm()
        {
            // Returns true only when some ID code was missing and the dialog closed with OK. The
            // dialog is given the cached user table itself, and that table is what
            // SupplementIDCode reads next.
            bool result = false;
            if (isNeedSupplementUserInfo)
            {
                Form frm = new ConfirmUserForm(dtblUserInfo);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 补充身份证
        /// </summary>
        private void SupplementIDCode()
        {
            // Every row takes its people's ID codes, whether or not any had to be supplied by hand;
            // a person has a row per discipline, sub-project and role, so distinct name and ID
            // pairs are matched.
            DataTable users = dtblUserInfo.DefaultView.ToTable(true, "UserName", "IDCode");
            // Values written through each row's DataRowView land in dtblResult. Grid rows hidden
            // by the current radio filter are not visited.
            foreach (DataGridViewRow dgvr in dgvPacketContent.Rows)
            {
                var drv = dgvr.DataBoundItem as DataRowView;
                var usernam1 = drv["SpecManager"].ToString();
                // Several people can share a name, so this only fills the ID when exactly one
                // ID goes with the name; two different IDs leave the cell as it was.
                var drresult1 = users.Select("UserName = '" + usernam1 + "' and IDCode is not null");
                if (drresult1.Length == 1)
                {
                    drv["SpecManagerIDCode"] = drresult1[0]["IDCode"];
                    drv["isValid"] = 1;
                }
                // The SJR check runs last, so isValid ends as 1 only when the SJR name resolves to
                // a single ID. For example, a manager match followed by an unmatched SJR sets the
                // row to 0.
                var usernam2 = drv["SJR"].ToString();
                var drresult2 = users.Select("UserName = '" + usernam2 + "'  and IDCode is not null");
                if (drresult2.Length == 1)
                {
                    drv["SJRIDCode"] = drresult2[0]["IDCode"];
                    drv["isValid"] = 1;
                }
                else
                {
                    drv["isValid"] = 0;
                }
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // The designer sets chkCreateCatalog checked and disabled, so the import body below is
            // gated on that state.
            bool createcatalog = chkCreateCatalog.Checked;
            bool overWritedrawing = chkOverWrite.Checked;
            if (dtblResult == null)
            {
                return;
            }
            if (createcatalog)
            {
                StringBuilder sb = new StringBuilder();
                // There is one progress step for each row plus three for the submit calls that
                // follow, so 10 rows give 13 steps.
                var rowCount = dtblResult.Rows.Count + 3;
                using (var pb = new ProgressBarHelper(rowCount, "正在提交数据..."))
                {
                    for (int i = 0; i < dtblResult.Rows.Count; i++)
                    {
                        var dr = dtblResult.Rows[i];
                        var specname = dr["SpecName"].ToString();
                        var subPrjName = dr["subPrjName"].ToString();
                        var specmanager = string.Empty;
                        var specmanagerIDcode = string.Empty;
                        var sjr = string.Empty;
                        var sjrIDcode = string.Empty;
                        var specGuid = string.Empty;
                        var subprjGuid = string.Empty;
                        var fileCode = string.Empty;
                        var fileName = string.Empty;
                        var fileGuid = string.Empty;
                        var filePath = string.Empty;
                        var fileExtension = string.Empty;
                        var isDraw = string.Empty;
                        specmanager = dr["SpecManager"].ToString();
                        specmanagerIDcode = dr["SpecManagerIDCode"].ToString();
                        sjr = dr["SJR"].ToString();
                        sjrIDcode = dr["SJRIDCode"].ToString();
                        // Fresh GUIDs are made for every row but are kept only when a new
                        // discipline, sub-project or drawing row is added; otherwise the existing
                        // row's guid replaces them.
                        specGuid = ECAUtility.GetGuid();
                        subprjGuid = ECAUtility.GetGuid();
                        fileCode = dr["FileCode"].ToString();
                        fileName = dr["FileName"].ToString();
                        fileExtension = dr["FileExtension"].ToString();
                        // The file is looked for at the packet's fileDirectory under the packet's
                        // own row_guid plus extension, for example <dir>/<guid>.dwf.
                        filePath = Path.Combine(dr["fileDirectory"].ToString(), dr["row_guid"].ToString() + fileExtension);
                        fileGuid = ECAUtility.GetGuid();

                        pb.SetDisplayText("正在导入文件：" + fileName);
                        // A file whose path does not resolve inside the temp folder is reported
                        // and skipped before any project table is touched.
                        if (!IsUnderTempPath(filePath))
                        {
                            sb.AppendLine(fileName + "（文件路径无效）");
                            pb.Next();
                            continue;
                        }
                        //专业目录
                        DataRow[] rows = Project.Instance.CurrPrjData.dtblSpec.Select("SpecName ='" + specname + "'");
                        if (rows.Length < 1)
                        {
                            // Disciplines are matched by name alone. A new one is numbered after
                            // the existing ones and takes the people of the first imported row
                            // that creates it.
                            var sortnum1 = Project.Instance.CurrPrjData.dtblSpec.Rows.Count + 1;
                            DataRow newdr = Project.Instance.CurrPrjData.dtblSpec.NewRow();
                            newdr["SpecName"] = specname;
                            newdr["SpecManager"] = specmanager;
                            newdr["SpecManagerIDCode"] = specmanagerIDcode;
                            newdr["SJR"] = sjr;
                            newdr["SJRIDCode"] = sjrIDcode;
                            newdr["SortNum"] = sortnum1;
                            newdr["row_guid"] = specGuid;
                            Project.Instance.CurrPrjData.dtblSpec.Rows.Add(newdr);
                        }
                        else
                        {
                            specGuid = rows[0]["row_Guid"].ToString();
                        }
                        //单体目录
                        rows = Project.Instance.CurrPrjData.dtblSubPrj.Select("specRow_Guid = '" + specGuid + "' and SubPrjName = '" + subPrjName + "'");
                        if (rows.Length < 1)
                        {
                            // Sub-projects are matched by name within their discipline, and a new
                            // one is numbered after the sub-projects already under that
                            // discipline.
                            rows = Project.Instance.CurrPrjData.dtblSubPrj.Select("specRow_Guid = '" + specGuid + "'");
                            var sortnum2 = rows.Length + 1;
                            DataRow newdr = Project.Instance.CurrPrjData.dtblSubPrj.NewRow();
                            newdr["subPrjName"] = subPrjName;
                            newdr["SpecManager"] = specmanager;
                            newdr["SpecManagerIDCode"] = specmanagerIDcode;
                            newdr["SJR"] = sjr;
                            newdr["SJRIDCode"] = sjrIDcode;
                            newdr["SortNum"] = sortnum2;
                            newdr["row_guid"] = subprjGuid;
                            newdr["SpecRow_Guid"] = specGuid;
                            Project.Instance.CurrPrjData.dtblSubPrj.Rows.Add(newdr);
                        }
                        else
                        {
                            subprjGuid = rows[0]["row_Guid"].ToString();
                        }
                        //图文目录
                        rows = Project.Instance.CurrPrjData.dtblDrawing.Select("subPrjRow_Guid = '" + subprjGuid + "' and FileCode = '" + fileCode + "' and FileName = '" + fileName + "'");
                        // A new drawing row is added when there is no match, and also when a match
                        // exists but overwrite is unchecked. In that case the same code and name
                        // appear twice under the sub-project.
                        if (rows.Length < 1 || (rows.Length > 0 && !overWritedrawing))
                        {
                            rows = Project.Instance.CurrPrjData.dtblDrawing.Select("subPrjRow_Guid = '" + subprjGuid + "'");
                            var sortnum = rows.Length + 1;
                            DataRow newdr = Project.Instance.CurrPrjData.dtblDrawing.NewRow();
                            // A drawing is flagged with "1" only for a .DWF extension, compared
                            // without regard to case; every other extension gives "0".
                            isDraw = fileExtension.ToUpper() == ".DWF" ? "1" : "0";
                            newdr["SpecManager"] = specmanager;
                            newdr["SpecManagerIDCode"] = specmanagerIDcode;
                            newdr["SJRIDCode"] = sjrIDcode;
                            newdr["SJR"] = sjr;
                            newdr["row_guid"] = fileGuid;
                            newdr["SortNum"] = sortnum;
                            newdr["SubPrjRow_Guid"] = subprjGuid;
                            newdr["DesignCode"] = Project.Instance.CurrUnit.strDesignCode;
                            newdr["isSubmit"] = "0";
                            newdr["CensorPhaseID"] = Project.Instance.CurrPrjDesc.strCensorPhaseID;
                            newdr["FileCode"] = fileCode;
                            newdr["FileName"] = fileName;
                            newdr["FilePath"] = filePath;
                            newdr["fileExtension"] = fileExtension;
                            newdr["isDraw"] = isDraw;
                            Project.Instance.CurrPrjData.dtblDrawing.Rows.Add(newdr);
                            var des = "";
                            if (!ECAUtility.UploadFile(fileGuid, filePath, ref des))
                            {
                                sb.AppendLine(fileName + "（" + des + "）");
                                // For an Added row, RejectChanges removes it from the table again,
                                // so a failed upload leaves no drawing row behind.
                                newdr.RejectChanges();
                            }
                        }
                        else
                        {
                            // Overwriting keeps the existing row's guid, so the upload reuses it.
                            // FileCode, FileName and SortNum stay as they were.
                            var newdr = rows[0];
                            fileGuid = newdr["row_guid"].ToString();
                            isDraw = fileExtension.ToUpper() == ".DWF" ? "1" : "0";
                            newdr["SpecManager"] = specmanager;
                            newdr["SpecManagerIDCode"] = specmanagerIDcode;
                            newdr["SJRIDCode"] = sjrIDcode;
                            newdr["SJR"] = sjr;
                            newdr["isSubmit"] = "0";
                            newdr["FilePath"] = Path.Combine(dr["fileDirectory"].ToString(), dr["row_guid"].ToString() + fileExtension);
                            newdr["fileExtension"] = fileExtension;
                            newdr["isDraw"] = isDraw;
                            var des = "";
                            if (!ECAUtility.UploadFile(fileGuid, filePath, ref des))
                            {
                                sb.AppendLine(fileName + "（" + des + "）");
                                // This restores the values the row had at its last AcceptChanges,
                                // undoing the field updates made above.
                                newdr.RejectChanges();
                            }
                        }
                        pb.Next();
                    }
                    try
                    {
                        // Discipline and sub-project rows are submitted only if added, and
                        // drawings if added or modified. Parents go before the rows that carry
                        // their guids.
                        ProjectDataSubmit.SubmitSpecData(DataRowState.Added);
                        pb.Next();
                        ProjectDataSubmit.SubmitSubPrjData(DataRowState.Added);
                        pb.Next();
                        ProjectDataSubmit.SubmitDrawingData(DataRowState.Added | DataRowState.Modified);
                        pb.Next();
                        // The progress display is disposed before the message box is shown.
                        pb.Dispose();
                        string strResult = "数据包导入完成！成功处理文件：" + dgvPacketContent.Rows.Count + " 个";
                        if (sb.Length > 0)
                        {
                            strResult = strResult + "以下文件导入失败，请重新导入\r\n" + sb.ToString();
                        }
                        ECAUtility.ShowInfo(strResult, this);
                    }
                    catch (Exception ex)
                    {
                        pb.Dispose();
                        MessageBox.Show("数据包导入失败！原因：\r\n" + ex.Message);
                    }
                }
            }
        }

        private bool IsUnderTempPath(string path)
        {
            try
            {
                // Both paths go through GetFullPath, so ".." segments are resolved first, and the
                // base gets exactly one trailing separator. For example, with base
                // C:\T\EcaUpFile\, the path C:\T\EcaUpFile\g\a.dwf passes, while
                // C:\T\EcaUpFileX\a.dwf and C:\T\EcaUpFile\..\a.dwf do not.
                var basePath = Path.GetFullPath(tempPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // A path that GetFullPath cannot process counts as outside the folder.
                return false;
            }
        }

        private void dgvPacketContent_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            // Colours are reapplied after a full reset, which happens on a new DataSource, a sort
            // or a filter change, and when a row is added.
            if (e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemAdded)
            {
                SetRowBackColor(dgv);
            }
        }

        private void SetRowBackColor(DataGridView dgv)
        {
            foreach (DataGridViewRow dgvr in dgv.Rows)
            {
                var drv = dgvr.DataBoundItem as DataRowView;
                // Rows are only ever coloured here, never cleared. The value compared is the text
                // of isValid, so 0 from SupplementIDCode and "0" from a packet both match.
                if (drv["isValid"].ToString() == "0")
                {
                    dgvr.DefaultCellStyle.BackColor = Color.OrangeRed;
                }
            }
        }

        private void btnSupplementIDCode_Click(object sender, EventArgs e)
        {
            // When the dialog is cancelled, or nothing was missing, the rows are left unchanged.
            bool isSupplementUserInfoShowForm = SupplementUserInfoShowForm();
            if (isSupplementUserInfoShowForm)
            {
                SupplementIDCode();
            }
        }
    }
}
