/*
 * Sends rows in one change state from the shared project's spec, sub-project, drawing and material
 * tables to the report web service, tagged with project ID, censor phase ID and design code. Each
 * submit method takes only rows in the given state and returns early when there are none.
 * Otherwise it passes the table and the service's error text to HandleLocalData, which commits or
 * rolls back the local table. A non-empty error message rolls the table back and then throws.
 */
using System;
using System.Data;

namespace IxvaNix
{
    static class ProjectDataSubmit
    {
        /// <summary>
        /// 专业数据向服务器提交
        /// </summary>
        public static void SubmitSpecData(DataRowState dataRowState)
        {
            // GetChanges returns a separate table holding only rows in this state, or null when no
            // row is in it.
            DataTable dtblChanges = Project.Instance.CurrPrjData.dtblSpec.GetChanges(dataRowState);
            string strErrorMsg = string.Empty;

            // With nothing to send there is no service call, and the table's pending changes stay
            // as they are.
            if (dtblChanges == null || dtblChanges.Rows.Count == 0)
                return;

            // Failure is read only from strErrorMsg, filled through ref; it starts empty, and
            // empty still means success afterwards.
            WebService.wsReportService.OperSpecInfo(Project.Instance.CurrPrjDesc.strPrjID,
                                                    Project.Instance.CurrPrjDesc.strCensorPhaseID,
                                                    Project.Instance.CurrUnit.strDesignCode,
                                                    dtblChanges, ref strErrorMsg);

            HandleLocalData(Project.Instance.CurrPrjData.dtblSpec, strErrorMsg);
        }

        /// <summary>
        /// 单体数据向服务器提交
        /// </summary>
        public static void SubmitSubPrjData(DataRowState dataRowState)
        {
            var dtblChanges = Project.Instance.CurrPrjData.dtblSubPrj.GetChanges(dataRowState);
            string strErrorMsg = string.Empty;

            if (dtblChanges == null || dtblChanges.Rows.Count == 0)
                return;

            WebService.wsReportService.OperSubPrjInfo(Project.Instance.CurrPrjDesc.strPrjID,
                                                        Project.Instance.CurrPrjDesc.strCensorPhaseID,
                                                        Project.Instance.CurrUnit.strDesignCode,
                                                        dtblChanges, ref strErrorMsg);

            HandleLocalData(Project.Instance.CurrPrjData.dtblSubPrj, strErrorMsg);
        }
        /// <summary>
        /// 图纸数据向服务器提交
        /// </summary>
        public static void SubmitDrawingData(DataRowState dataRowState)
        {
            // The copy returned here is what the deletion loop reads after a failed submit.
            var dtblChanges = Project.Instance.CurrPrjData.dtblDrawing.GetChanges(dataRowState);
            string strErrorMsg = string.Empty;

            if (dtblChanges == null || dtblChanges.Rows.Count == 0)
                return;

            WebService.wsReportService.OperDrawingInfo(Project.Instance.CurrPrjDesc.strPrjID,
                                                        Project.Instance.CurrPrjDesc.strCensorPhaseID,
                                                        Project.Instance.CurrUnit.strDesignCode,
                                                        dtblChanges, ref strErrorMsg);

            // Failed added drawings are passed to ECAUtility.DeleteFile while these copies
            // still hold their values. RejectChanges below then drops those rows from the table.
            if (!string.IsNullOrEmpty(strErrorMsg) && dataRowState == DataRowState.Added)
            {
                foreach (DataRow dr in dtblChanges.Rows)
                {
                    ECAUtility.DeleteFile(dr);
                }
            }
            // Runs after the file deletion, so the rollback cannot remove row values that the
            // deletion still needs.
            HandleLocalData(Project.Instance.CurrPrjData.dtblDrawing, strErrorMsg);
        }
        /// <summary>
        /// 附件数据向服务器提交
        /// </summary>
        public static void SubmitMaterialData(DataRowState dataRowState)
        {
            var dtblChanges = Project.Instance.CurrPrjData.dtblMaterial.GetChanges(dataRowState);

            string strErrorMsg = string.Empty;

            if (dtblChanges == null || dtblChanges.Rows.Count == 0)
                return;

            WebService.wsReportService.OperOtherDataInfo(Project.Instance.CurrPrjDesc.strPrjID,
                                                        Project.Instance.CurrPrjDesc.strCensorPhaseID,
                                                        Project.Instance.CurrUnit.strDesignCode,
                                                        dtblChanges, ref strErrorMsg);

            HandleLocalData(Project.Instance.CurrPrjData.dtblMaterial, strErrorMsg);
        }

        /// <summary>
        /// AcceptChanges and RejectChanges act on every pending row in the table, not only rows in
        /// the submitted state. For example, if Added rows were submitted while Modified rows were
        /// also pending, success accepts both and failure reverts both. On failure the rollback
        /// happens before the throw, so a caller catching the exception finds the table restored,
        /// and the service's message becomes the exception text.
        /// </summary>
        private static void HandleLocalData(DataTable table, string strErrorMsg)
        {

            if (string.IsNullOrEmpty(strErrorMsg))
            {
                table.AcceptChanges();
            }
            else
            {
                table.RejectChanges();
                throw new Exception(strErrorMsg);
            }
        }
    }
}
