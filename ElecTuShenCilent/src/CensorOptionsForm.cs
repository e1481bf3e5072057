/*
 * Splits the unit's projects from ECA_GetCensorPrjInfo into two grids: qualified ones (IsQualified
 * "1") and those under review (not qualified, PrjState not "0"). Unreported projects appear in
 * neither grid. Both grids share one click handler, which records the clicked grid's Name in
 * DgvControlName. It then opens CensorIdeaReplyForm modally, with this form as owner, and reloads
 * both lists. OkDgvName equals the qualified grid's Name, so comparing the two tells which list
 * the reply form was opened from.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 审查意见管理：已上报审查的项目（回复意见）与审查合格的项目（只能查看），点击打开意见回复窗体
    /// </summary>
    public partial class CensorOptionsForm : baseForm
    {
        /// <summary>
        /// 审查合格项目列表的名称：从该列表打开的意见回复窗体不能修改
        /// </summary>
        public static string OkDgvName = "dgvOkprjinfo";

        /// <summary>
        /// 打开意见回复窗体的项目列表的名称
        /// </summary>
        public string DgvControlName { get; private set; }

        public CensorOptionsForm()
        {
            InitializeComponent();
        }

        private void CensorOptionsForm_Load(object sender, EventArgs e)
        {
            // Without this, every column the procedure returns would be added after the designer
            // columns.
            dgvprjinfo.AutoGenerateColumns = false;
            dgvOkprjinfo.AutoGenerateColumns = false;
            loadPrjInfo();
        }

        private void loadPrjInfo()
        {
            string strMsg = string.Empty;
            DataTable dt = EiClientProcedure.Execute("ECA_GetCensorPrjInfo", ref strMsg, "FullCorpCode", TuShenClient.g_UserInfo.FullCorpCode);
            if (dt == null)
            {
                MessageBox.Show("未查询到项目！" + strMsg);
                return;
            }
            // 未上报（PrjState 为 "0"）的项目没有审查意见
            DataTable dtCensor = dt.Clone();
            // Clone copies only the schema, so ImportRow fills tables with the same column layout.
            DataTable dtOk = dt.Clone();
            foreach (DataRow dr in dt.Rows)
            {
                // The qualified test comes first, so a qualified row goes to dtOk whatever its
                // PrjState.
                if (dr["IsQualified"].ToString().Equals("1"))
                {
                    dtOk.ImportRow(dr);
                }
                else if (!dr["PrjState"].ToString().Equals("0"))
                {
                    dtCensor.ImportRow(dr);
                }
            }
            dgvprjinfo.DataSource = dtCensor;
            dgvOkprjinfo.DataSource = dtOk;
        }

        private void dgvPrjInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            // A header click gives RowIndex -1, and clicks on plain text cells do nothing.
            if (e.RowIndex < 0 || !(dgv.Columns[e.ColumnIndex] is DataGridViewButtonColumn))
            {
                return;
            }
            // This is set before the dialog opens, so the owner already knows the source grid
            // while the reply form is open.
            DgvControlName = dgv.Name;
            CensorIdeaReplyForm form = new CensorIdeaReplyForm(((DataRowView)dgv.Rows[e.RowIndex].DataBoundItem).Row["prjguid"].ToString());
            form.Owner = this;
            form.ShowDialog();
            // Reloading after the modal closes shows any state changes made in the reply form.
            loadPrjInfo();
        }
    }
}
