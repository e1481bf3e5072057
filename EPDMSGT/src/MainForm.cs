/*
 * Main window. The constructor builds the designer layout, titles the window with the unit name
 * and gives the SoftFunControl in the left pane the right-hand pane of the split. When the form is
 * first shown, a user whose flag is false loses the plan module and four named commands of the
 * TuShen module.
 */
using System;
using System.Windows.Forms;

namespace EPDMSGT
{
    /// <summary>
    /// 主界面：左侧功能导航，右侧显示所选功能的窗体。
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set once in the constructor and read only in MainForm_Shown.
        /// </summary>
        private bool m_isValidatedUser;

        public MainForm(string userCorpName, bool isValidatedUser)
        {
            InitializeComponent();
            m_isValidatedUser = isValidatedUser;
            this.Text = userCorpName;
            // This must follow InitializeComponent, which creates both softFunControl and
            // splitContainer. Panel2 is the right-hand pane, beside the fixed 220-pixel left pane.
            softFunControl.ControlPanel = splitContainer.Panel2;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // 未通过审核的单位只能维护企业基本信息
            if (!m_isValidatedUser)
            {
                // The whole plan module is hidden. For the TuShen module only these four named
                // commands are passed, so its other commands are not touched here.
                softFunControl.HiddenModuleByName(SoftFunControl.m_moduleNamePlan);
                softFunControl.HiddenModuleBtnByName(SoftFunControl.m_moduleNameTuShen, SoftFunControl.m_ComandNameTuShenProcess);
                softFunControl.HiddenModuleBtnByName(SoftFunControl.m_moduleNameTuShen, SoftFunControl.m_ComandNameTuShenIdea);
                softFunControl.HiddenModuleBtnByName(SoftFunControl.m_moduleNameTuShen, SoftFunControl.m_ComandNameTuShenEcon);
                softFunControl.HiddenModuleBtnByName(SoftFunControl.m_moduleNameTuShen, SoftFunControl.m_ComandNameTuShenDesign);
            }
        }
    }
}
