/*
 * Loads and caches one project's review data from the report web service: the spec and sub-project
 * catalog, the drawings and the materials. Each is fetched on first property access using the
 * current project ID, censor phase ID and design code. dtblSpec and dtblSubPrj hand out tables of
 * the catalog DataSet, and dtblDrawing is a phase-filtered copy of dtblAllDrawing, so these loads
 * chain into one another. GetUploadDataTable walks spec, then sub-project, then drawing to build a
 * flat numbered table. Reset drops all six caches so that the next read fetches again.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace IxvaNix
{
    //工程信息类
    class ProjectData
    {
        /// <summary>
        /// Catalog DataSet: table 0 holds specs and table 1 holds sub-projects, linked by the
        /// SpecSubPrj relation.
        /// </summary>
        private DataSet _dstSpecSubPrj;
        private DataTable _dtblSpec;
        private DataTable _dtblSubPrj;
        private DataTable _dtblDrawing;//当前上传文件
        private DataTable _dtblAllDrawing;
        private DataTable _dtblMaterial;

        /// <summary>
        /// Returns the columns of dt named in DataPropertyNames, in the order given, and skips
        /// names dt lacks; for names {"A","X"} on a table that has only A, the result holds just A.
        /// </summary>
        DataColumn[] GetDataColumns(DataTable dt, string[] DataPropertyNames)
        {
            List<DataColumn> Columnlist = new List<DataColumn>();
            foreach (string DataPropertyName in DataPropertyNames)
            {
                if (dt.Columns.Contains(DataPropertyName))
                {
                    Columnlist.Add(dt.Columns[DataPropertyName]);
                }
            }
            return Columnlist.ToArray();
        }

        public DataSet dstSpecSubPrj
        {
            get
            {
                if (_dstSpecSubPrj == null)
                {
                    string strServerMsg = String.Empty;
                    _dstSpecSubPrj = WebService.wsReportService.GetPrjSpecCatalog(Project.Instance.CurrPrjDesc.strPrjID, Project.Instance.CurrPrjDesc.strCensorPhaseID,Project.Instance.CurrUnit.strDesignCode , ref strServerMsg);
                    // Reading the property here returns the field just assigned, so it does not
                    // call the service again.
                    dstSpecSubPrj.Tables[0].TableName = "Spec";
                    dstSpecSubPrj.Tables[1].TableName = "SubPrj";

                    // The last argument turns off constraint creation, so sub-project rows with no
                    // matching spec row_guid do not raise an error.
                    _dstSpecSubPrj.Relations.Add(new DataRelation("SpecSubPrj", _dstSpecSubPrj.Tables[0].Columns["row_guid"], _dstSpecSubPrj.Tables[1].Columns["SpecRow_guid"], false));

                    if (!string.IsNullOrEmpty(strServerMsg)) throw new Exception(strServerMsg);

                }
                return _dstSpecSubPrj;
            }
        }
        public DataTable dtblSpec
        {
            get
            {
                if (_dtblSpec == null)
                {
                    // Hands out the DataSet's own table rather than a copy, so edits show in both.
                    _dtblSpec = dstSpecSubPrj.Tables[0];
                }
                return _dtblSpec;
            }
        }
        public DataTable dtblSubPrj
        {
            get
            {
                if (_dtblSubPrj == null)
                {
                    _dtblSubPrj = dstSpecSubPrj.Tables[1];
                }
                return _dtblSubPrj;
            }
        }

        public DataTable dtblDrawing
        {
            get
            {
                if (_dtblDrawing == null)
                {
                    // The filter and sort are set on the shared DefaultView of dtblAllDrawing and
                    // stay there after this getter returns; with phase ID 2 the filter reads
                    // CensorPhaseID = 2.
                    DataView dv = dtblAllDrawing.DefaultView;
                    dv.RowFilter = "CensorPhaseID = " + Project.Instance.CurrPrjDesc.strCensorPhaseID;
                    dv.Sort = "SortNum";
                    // ToTable copies the visible rows into a new table, so later edits to
                    // _dtblDrawing leave dtblAllDrawing untouched.
                    _dtblDrawing = dv.ToTable();

                    // Marks the copied rows Unchanged, so only rows added or edited afterwards
                    // count as changes.
                    _dtblDrawing.AcceptChanges();

                    // These defaults fill the columns of rows added later to the current-phase
                    // table.
                    _dtblDrawing.Columns["DesignCode"].DefaultValue = Project.Instance.CurrUnit.strDesignCode;
                    _dtblDrawing.Columns["isSubmit"].DefaultValue = "0";
                    _dtblDrawing.Columns["CensorPhaseID"].DefaultValue = Project.Instance.CurrPrjDesc.strCensorPhaseID;

                    // Adds uploader name and ID defaults only when the user's city name contains
                    // the text checked here.
                    if (UploadOperationLogic.TuShenClient.g_UserInfo.CityName.Contains("重庆"))
                    {
                        //重庆地区加入水印标注的2个字段
                        _dtblDrawing.Columns["UploaderName"].DefaultValue = UploadOperationLogic.TuShenClient.g_UserInfo.UserName;
                        _dtblDrawing.Columns["UploaderID"].DefaultValue = UploadOperationLogic.TuShenClient.g_UserInfo.IDNumber;
                    }
                }
                return _dtblDrawing;
            }
        }

        public DataTable dtblAllDrawing
        {
            get
            {
                if (_dtblAllDrawing == null)
                {
                    string strServerMsg = String.Empty;
                    DataSet dstAllDrawing = WebService.wsReportService.GetPrjDrawing(Project.Instance.CurrPrjDesc.strPrjID, Project.Instance.CurrPrjDesc.strCensorPhaseID, Project.Instance.CurrUnit.strDesignCode, ref strServerMsg);

                    if (!string.IsNullOrEmpty(strServerMsg)) throw new Exception(strServerMsg);

                    _dtblAllDrawing = dstAllDrawing.Tables[0];
                }
                return _dtblAllDrawing;
            }
        }

        public DataTable dtblMaterial
        {
            get
            {
                if (_dtblMaterial == null)
                {
                    string strServerMsg = string.Empty;
                    System.Data.DataSet dstMaterial = IxvaNix.WebService.wsReportService.GetMaterialInfo(IxvaNix.Project.Instance.CurrPrjDesc.strPrjID, IxvaNix.Project.Instance.CurrPrjDesc.strCensorPhaseID, IxvaNix.Project.Instance.CurrUnit.strDesignCode, ref strServerMsg);
      
                    
                    // A server message is shown here instead of thrown, and loading carries on
                    // with the returned DataSet.
                    if (strServerMsg != "")
                    {
                        ECAUtility.ShowError(strServerMsg);
                    }

                    // Clone copies the schema without rows, so only the rows imported below end up
                    // in the result.
                    DataTable dtMaterial = dstMaterial.Tables[0].Clone();
                    DataRow[] rows = null;

                    if (dstMaterial.Tables[0].Columns.Contains("ProjectType"))
                    {
                        //ProjectType,1:房建 2：市政             
                        if (Project.Instance.CurrPrjDesc.PrjType == ProjectType.SurveyProject)
                        {
                            rows = dstMaterial.Tables[0].Select("ProjectType = 2");
                        }
                        else 
                        {
                            rows = dstMaterial.Tables[0].Select("ProjectType = 1");
                        }
                        for (int i = 0; i < rows.Length; i++)
                        {
                            dtMaterial.ImportRow(rows[i]);
                        }
                        _dtblMaterial = dtMaterial;
                    }
                    else
                    {
                        _dtblMaterial = dstMaterial.Tables[0];
                    }
                }
                return _dtblMaterial;
            }
        }

        /// <summary>
        /// 重新修改列头信息，然后转成DataTable为配送数据服务准备;
        /// </summary>
        /// <param name="isNeedAllDrawings"></param>
        /// <returns></returns>
        public DataTable GetUploadDataTable(bool isNeedAllDrawings)
        {
            DataTable dtResult = new DataTable();
            dtResult.Columns.Add("SerialNum", typeof(Int32));
            dtResult.Columns.Add("SpecName", typeof(String));
            dtResult.Columns.Add("SubPrjName", typeof(String));
            dtResult.Columns.Add("SpecManager", typeof(String));
            dtResult.Columns.Add("SJR", typeof(String));
            dtResult.Columns.Add("FileName", typeof(String));
            dtResult.Columns.Add("FileCode", typeof(String));
            dtResult.Columns.Add("CensorPhase", typeof(String));
            dtResult.Columns.Add("CensorPhaseID", typeof(Int32));
            dtResult.Columns.Add("isSubmit", typeof(String));


            string strSpecName = String.Empty;
            string strSubPrjName = String.Empty;
            string strSpecRow_guid = String.Empty;
            string strSubPrjRow_guid = String.Empty;
            string strDesignCode = String.Empty;

            DataTable dtDrawingsForUpload;

            // With isNeedAllDrawings, the server's drawings from other phases are combined with
            // the current-phase table, which may hold rows added locally.
            if(isNeedAllDrawings)
            {
                dtblAllDrawing.DefaultView.RowFilter = "CensorPhaseID <>" + Project.Instance.CurrPrjDesc.strCensorPhaseID;
                // The snapshot is taken before dtblDrawing is read, because the first load of
                // dtblDrawing rewrites this same DefaultView filter.
                dtDrawingsForUpload = dtblAllDrawing.DefaultView.ToTable();
                foreach (DataRow dr in dtblDrawing.Rows)
                {
                    dtDrawingsForUpload.ImportRow(dr);
                }
            }
            else
                dtDrawingsForUpload = dtblDrawing;

            int iSerialNum = 0;
            // Rows come out in spec SortNum order, then sub-project SortNum, then drawing
            // CensorPhaseID and SortNum; drawings whose SubPrjRow_Guid matches no listed
            // sub-project are left out.
            foreach (DataRow drSpec in dtblSpec.Select("1=1", "SortNum"))
            {
                strSpecName = drSpec["SpecName"].ToString();
                strSpecRow_guid = drSpec["row_guid"].ToString();

                DataRow[] drSubPrjs = dtblSubPrj.Select("SpecRow_Guid = '" + strSpecRow_guid + "'", "SortNum");

                foreach (DataRow drSubPrj in dtblSubPrj.Select("SpecRow_Guid = '" + strSpecRow_guid + "'", "SortNum"))
                {
                    strSubPrjName = drSubPrj["subPrjName"].ToString();
                    strSubPrjRow_guid = drSubPrj["row_guid"].ToString();

                    DataRow[] drDrawings = dtDrawingsForUpload.Select("SubPrjRow_Guid = '" + strSubPrjRow_guid + "' ", "CensorPhaseID,SortNum");

                    foreach (DataRow drDrawing in drDrawings)
                    {
                        DataRow drResult = dtResult.NewRow();
                        // SerialNum starts at 0: a spec with one sub-project of two drawings,
                        // followed by a spec with one drawing, yields 0, 1, 2.
                        drResult["SerialNum"] = iSerialNum++;

                        drResult["SpecName"] = strSpecName;
                        drResult["SubPrjName"] = strSubPrjName;

                        drResult["SpecManager"] = drDrawing["SpecManager"];
                        drResult["SJR"] = drDrawing["SJR"];

                        drResult["FileName"] = drDrawing["FileName"];
                        drResult["FileCode"] = drDrawing["FileCode"];
                        drResult["CensorPhase"] = ECAUtility.GetCensorPhase(drDrawing["CensorPhaseID"].ToString());
                        drResult["CensorPhaseID"] = drDrawing["CensorPhaseID"].ToString();

                        drResult["isSubmit"] = drDrawing["isSubmit"];

                        dtResult.Rows.Add(drResult);
                    }
                }
            }
            return dtResult;
        }

        /// <summary>
        /// After this, the next read fetches from the service again using the project, phase and
        /// design code current at that time.
        /// </summary>
        public void Reset()
        {
            _dtblSpec = null;
            _dtblSubPrj = null;
            _dtblAllDrawing = null;
            _dtblDrawing = null;
            _dtblMaterial = null;
            _dstSpecSubPrj = null;
        }
    }
}
