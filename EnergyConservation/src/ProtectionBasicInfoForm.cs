/*
 * Builds a tabbed page with one CensorInfoListPanel per category: type 0 opens XFInfoForm, type 1
 * RFInfoForm and type 2 FLInfoForm, all listing by the subprjname column. Each factory maps a null
 * row to its form's parameterless constructor, and each panel receives its own form's browse-state
 * value for viewing.
 */
using System.Windows.Forms;
using UploadOperationLogic;

namespace EnergyConservation
{
    /// <summary>
    /// 重庆“消防防雷人防”页：当前项目的消防、人防、防雷信息列表，各自打开 XFInfoForm / RFInfoForm / FLInfoForm。
    /// </summary>
    public class ProtectionBasicInfoForm : baseForm
    {
        public ProtectionBasicInfoForm(string cityName, UserTypeStatus userType, string prjGuid, string censorStage, bool isReadOnly)
            : base(userType, isReadOnly, prjGuid, censorStage)
        {
            CityName = cityName;
            this.SuspendLayout();
            // The tab control is filled and added while layout is suspended, so the form lays out
            // once at the end.
            TabControl tabInfos = new TabControl();
            tabInfos.Name = "tabInfos";
            tabInfos.Dock = DockStyle.Fill;
            addPage(tabInfos, "消防", new CensorInfoListPanel(0, "subprjname",
                (dr, state) => dr == null ? new XFInfoForm() : new XFInfoForm(dr, state), FormOpenState.mReadOnly));
            addPage(tabInfos, "人防", new CensorInfoListPanel(1, "subprjname",
                (dr, state) => dr == null ? new RFInfoForm() : new RFInfoForm(dr, state), FormOpenState.Browse));
            addPage(tabInfos, "防雷", new CensorInfoListPanel(2, "subprjname",
                (dr, state) => dr == null ? new FLInfoForm() : new FLInfoForm(dr, state), FormOpenState.浏览状态));
            this.Controls.Add(tabInfos);
            this.ClientSize = new System.Drawing.Size(900, 520);
            this.Name = "ProtectionBasicInfoForm";
            this.Text = "消防防雷人防";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void addPage(TabControl tabInfos, string text, Control page)
        {
            // The panel docks to fill, so it takes the tab page's full size.
            TabPage tp = new TabPage(text);
            tp.Controls.Add(page);
            tabInfos.TabPages.Add(tp);
        }
    }
}
