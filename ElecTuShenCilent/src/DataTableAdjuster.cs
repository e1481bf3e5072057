/*
 * Two static helpers reshape DataTables of projects keyed by a "prjguid" column. One appends
 * IsAccepted and IsUploaded columns, filling IsAccepted per row from a censor-state query on the
 * inherited m_eiClientService using the logged-in user's lock number and corporate code. The other
 * adds PrjDuty and SpecialityName columns and copies into new tables only the rows whose prjguid
 * matches a participation row's SingleKey. Both add columns to the tables passed in, so calling
 * either twice on the same table throws on the duplicate column name.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ElecTuShenCilent
{
    using UploadOperationLogic;
    public class DataTableAdjuster:baseForm 
    {

        /// <summary>
        /// IsAccepted becomes "是" when the first censor-state row's isEdit equals the string "1"
        /// and "否" otherwise. When ifDisplayIsAcepted is false, no query is made and every row gets
        /// the default failure text.
        /// </summary>
        public static DataTable AddIsUploadedAndIsAcceptedColumnsForDt(DataTable sourceDt,string isUploadDisplayText,bool ifDisplayIsAcepted=true)
        {
            // Neither new column sets a DataType, so both default to string.
            DataColumn isUpdateColumn = new DataColumn();
            isUpdateColumn.ColumnName = "IsUploaded";

            DataColumn isAcceptedColumn = new DataColumn();
            isAcceptedColumn.ColumnName = "IsAccepted";

            sourceDt.Columns.Add(isAcceptedColumn);
            sourceDt.Columns.Add(isUpdateColumn);

            foreach (DataRow dr in sourceDt.Rows)
            {
                string strDisplayName = "查询失败";
                if (ifDisplayIsAcepted)
                {

                    #region 处理IsAccepted字段

                    try
                    {
                        string strErrMsg = string.Empty;

                        DataTable dtCensorState = m_eiClientService.GetCensorPrjState(TuShenClient.g_UserInfo.LockNum, 
                            TuShenClient.g_UserInfo.FullCorpCode, dr["prjguid"].ToString(), ref strErrMsg);

                        if (dtCensorState == null || dtCensorState.Rows.Count == 0)
                        {
                            // Skipping here leaves both new columns DBNull for this row, not the
                            // failure text.
                            continue;
                        }

                        if (dtCensorState.Rows[0]["isEdit"].Equals("1"))
                        {
                            strDisplayName = ("是");
                        }
                        else
                        {
                            strDisplayName = ("否");
                        }
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.ToString());
                        // Each failing row shows its own message box and is left with both new
                        // columns DBNull.
                        continue;
                    }
                    #endregion

                }
                    dr["IsAccepted"] = strDisplayName;
                    dr["IsUploaded"] = isUploadDisplayText;
            }
            return sourceDt;
        }

        /// <summary>
        /// 从总数据集中过滤出用户参与过的工程
        /// </summary>
        public static DataSet FiltateUserParticipatedPrj(DataSet dsSource, DataTable dtParticipated)
        {
            // Without a participation table the source set comes back unfiltered, and it lacks the
            // PrjDuty and SpecialityName columns. With no participation rows every returned table
            // is empty, but it still carries those columns.
            if (dtParticipated == null)
            {
                return dsSource;
            }
           
            DataSet dsReturn = new DataSet();

            foreach (DataTable dt in dsSource.Tables)
            {
                // 增加专业和职能两个字段
                DataColumn prjDutyColumn = new DataColumn();
                prjDutyColumn.ColumnName = "PrjDuty";

                DataColumn specialityColumn = new DataColumn();
                specialityColumn.ColumnName = "SpecialityName";

                dt.Columns.Add(prjDutyColumn);
                dt.Columns.Add(specialityColumn);

                // Clone copies the schema, including the two new columns, but no rows, so only
                // matched rows are imported.
                DataTable dtClone = dt.Clone();
                foreach (DataRow dr in dt.Rows)
                {
                    // A project matching several participation rows is imported once per match,
                    // each copy carrying that match's duty and speciality.
                    foreach(DataRow drPaticipated in dtParticipated.Rows)
                    {
                        if (dr["prjguid"].ToString().Equals(drPaticipated["SingleKey"].ToString()))
                        {
                            dr["PrjDuty"] = drPaticipated["PrjDuty"];
                            dr["SpecialityName"] = drPaticipated["SpecialityName"];
                            dtClone.ImportRow(dr);
                        }
                    }
                }
                dsReturn.Tables.Add(dtClone);
            }

            return dsReturn;
        }
    }
}
