/*
 * Passes the column name EconCorpFullCorpCode and UserTypeStatus.Investigator to
 * DesignPrjInfoForm, then gives the form its own name and caption.
 */
namespace ElecTuShenCilent
{
    /// <summary>
    /// 勘察单位项目送审：本单位作为勘察单位（EconCorpFullCorpCode）的项目，以勘察单位身份打开
    /// </summary>
    public class SurveyPrjInfoForm : DesignPrjInfoForm
    {
        public SurveyPrjInfoForm()
            : base("EconCorpFullCorpCode", UserTypeStatus.Investigator)
        {
            this.Name = "SurveyPrjInfoForm";
            this.Text = "勘察单位项目送审";
        }
    }
}
