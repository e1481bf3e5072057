/*
 * Builds a page holding one CensorInfoListPanel for info type 3, keyed on the SubPrjName column.
 * Its factory opens an empty HouseDesignRSinfo for a null row or one loaded from the row, and
 * viewing uses the Read state, all in a 900×520 client area.
 */
using UploadOperationLogic;

namespace EnergyConservation
{
    /// <summary>
    /// 重庆“节能设计信息”页：当前项目各单体的节能设计达标表（居住建筑，HouseDesignRSinfo）列表。
    /// </summary>
    public class ECBasicInfoForm : baseForm
    {
        public ECBasicInfoForm(string cityName, UserTypeStatus userType, string prjGuid, string censorStage, bool isReadOnly)
            : base(userType, isReadOnly, prjGuid, censorStage)
        {
            CityName = cityName;
            this.SuspendLayout();
            this.Controls.Add(new CensorInfoListPanel(3, "SubPrjName",
                (dr, state) => dr == null ? new HouseDesignRSinfo() : new HouseDesignRSinfo(dr, state), FormOpenState.Read));
            this.ClientSize = new System.Drawing.Size(900, 520);
            this.Name = "ECBasicInfoForm";
            this.Text = "节能设计信息";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
