/*
 * Lists the projects in which this unit fills one role, and opens CensorPrjInfoForm for a chosen
 * project. By default the role column is DesignCorpFullCorpCode and the user type is New; the
 * protected constructor lets a subclass choose another column and type. GetCorpPrjInfo is static
 * and is also used by the progress form. It filters rows, splits them by PrjState, adds the
 * 已上报/已受理 columns through DataTableAdjuster and merges the two parts. Closing the dialog reloads
 * the list.
 */
using System;
using System.Data;
using System.Windows.Forms;
using UploadOperationLogic;

namespace ElecTuShenCilent
{
    /// <summary>
    /// 设计单位项目送审：本单位作为设计单位的项目列表，点击“送审”打开项目信息窗体
    /// </summary>
    public partial class DesignPrjInfoForm : baseForm
    {
        /// <summary>
        /// Each row's value in this column is compared with the unit's FullCorpCode to decide which
        /// projects are listed.
        /// </summary>
        private string m_strCorpCodeColumn = "DesignCorpFullCorpCode";
        private UserTypeStatus m_userType = UserTypeStatus.New;

        public DesignPrjInfoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 按本单位在项目中的角色列（如勘察单位 EconCorpFullCorpCode）列出项目，并以该用户类型打开
        /// </summary>
        protected DesignPrjInfoForm(string corpCodeColumn, UserTypeStatus userType)
            : this()
        {
            m_strCorpCodeColumn = corpCodeColumn;
            m_userType = userType;
        }

        /// <summary>
        /// 本单位的送审项目（corpCodeColumn 不为 null 时只取该列为本单位的项目），
        /// 未上报（PrjState 为 "0"）与已上报的项目分别加上“已上报”“已受理”两列
        /// </summary>
        internal static DataTable GetCorpPrjInfo(string corpCodeColumn, ref string strMsg)
        {
            DataTable dt = EiClientProcedure.Execute("ECA_GetCensorPrjInfo", ref strMsg, "FullCorpCode", TuShenClient.g_UserInfo.FullCorpCode);
            if (dt == null)
            {
                return null;
            }
            DataTable dtNotUploaded = dt.Clone();
            DataTable dtUploaded = dt.Clone();
            foreach (DataRow dr in dt.Rows)
            {
                // A null column skips filtering; a non-null name must exist in the result, because
                // the DataRow indexer throws for an unknown column.
                if (corpCodeColumn != null && !dr[corpCodeColumn].ToString().Equals(TuShenClient.g_UserInfo.FullCorpCode))
                {
                    continue;
                }
                (dr["PrjState"].ToString().Equals("0") ? dtNotUploaded : dtUploaded).ImportRow(dr);
            }
            // Unreported rows go first and reported ones are merged after them, so PrjState "0",
            // "2", "0" is shown as "0", "0", "2". The second argument is 否 for the unreported part
            // and 是 for the reported part.
            DataTable dtPrjInfo = DataTableAdjuster.AddIsUploadedAndIsAcceptedColumnsForDt(dtNotUploaded, "否");
            dtPrjInfo.Merge(DataTableAdjuster.AddIsUploadedAndIsAcceptedColumnsForDt(dtUploaded, "是"));
            return dtPrjInfo;
        }

        private void PrjInfoForm_Load(object sender, EventArgs e)
        {
            dgvPrjInfo.AutoGenerateColumns = false;
            loadPrjInfo();
        }

        private void loadPrjInfo()
        {
            string strMsg = string.Empty;
            DataTable dt = GetCorpPrjInfo(m_strCorpCodeColumn, ref strMsg);
            if (dt == null)
            {
                MessageBox.Show("未查询到项目！" + strMsg);
                return;
            }
            dgvPrjInfo.DataSource = dt;
        }

        private void dgvPrjInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the 送审 button column acts; header clicks (RowIndex -1) are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex != Columnopterate.Index)
            {
                return;
            }
            // Because the DataSource is a DataTable, each bound item is a DataRowView.
            DataRow dr = ((DataRowView)dgvPrjInfo.Rows[e.RowIndex].DataBoundItem).Row;
            // 工程类型为空时用项目信息窗体的默认类型
            EngineeringType engineeringType = EngineeringType.RoadBridge;
            if (!dr["EngineeringType"].ToString().Equals(string.Empty))
            {
                // Enum.Parse takes a member name or number; any other text throws here.
                engineeringType = (EngineeringType)Enum.Parse(typeof(EngineeringType), dr["EngineeringType"].ToString());
            }
            // 图审机构已受理的项目只能查看
            CensorPrjInfoForm form = new CensorPrjInfoForm(dr["prjguid"].ToString(), dr["PrjState"].ToString(), dr["CensorStateName"].ToString(),
                m_userType, dr["IsAccepted"].ToString().Equals("是"), engineeringType);
            // The call blocks until the dialog closes, so the reload that follows picks up its
            // changes.
            form.ShowDialog();
            loadPrjInfo();
        }
    }
}
