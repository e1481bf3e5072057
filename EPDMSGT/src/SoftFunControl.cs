/*
 * Builds a side menu of module panes, each holding a stack of buttons, and opens the chosen
 * command as an embedded form inside a host panel. On load, three maps from button text to a type
 * name are turned into button panels by CreateLinkPanel and added to groupPaneBarcommand. Each
 * button keeps its type name in Name. A click loads PlanUploadSdk.dll or ElecTuShenCilent.dll from
 * the application base directory, creates that type by reflection and docks it in the host given
 * through ControlPanel. The two Hidden methods let a caller hide a whole module pane, or a single
 * button, by its display text after load.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using BarTender;

namespace EPDMSGT
{
    public partial class SoftFunControl : UserControl
    {
        /// <summary>
        /// Height in pixels of each command button; CreateLinkPanel also uses it to size the whole
        /// panel.
        /// </summary>
        private const int m_nControlHeight = 34;


        public SoftFunControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This runs on the Load event wired in InitializeComponent, not in the constructor.
        /// HiddenModuleByName and HiddenModuleBtnByName can only find panes after it has run.
        /// </summary>
        private void UserDomainControl_Load(object sender, EventArgs e)
        {
            this.groupPaneBarcommand.HeaderColor1 = SystemColors.ButtonFace;
            this.groupPaneBarcommand.HeaderColor2 = SystemColors.AppWorkspace;


            // Each key is the button text and each value the full type name later created from
            // PlanUploadSdk.dll. Keys must be unique within one map, or the collection initializer
            // throws.
            Dictionary<string, string> dicItemsDesignArm = new Dictionary<string, string> { { m_ComandNamePlanQualifiedDownload, "PlanUploadSdk.QualifiedDrawingDownloadForm" }, { m_ComandNamePlanCensorIdea, "PlanUploadSdk.PlanCensorOptionsForm" }, { m_ComandNamePlanPrj, "PlanUploadSdk.PlanCensorPrjForm" } };
            this.groupPaneBarcommand.Add(CreateLinkPanel(dicItemsDesignArm, m_moduleNamePlan), m_moduleNamePlan, null, true);

            // The idea-management text here is the same as the one in the plan map. The two sit in
            // separate maps and panes, so only the module name tells them apart when hiding
            // buttons.
            Dictionary<string, string> dicItemsAddDwg = new Dictionary<string, string> { { m_ComandNameTuShenCorpBasicInfo, "ElecTuShenCilent.CorpBasicInfoForm" }, { m_ComandNameTuShenProcess, "ElecTuShenCilent.CensorPrjProgressForm" }, { m_ComandNameTuShenIdea, "ElecTuShenCilent.CensorOptionsForm" }, { m_ComandNameTuShenEcon, "ElecTuShenCilent.SurveyPrjInfoForm"}, { m_ComandNameTuShenDesign, "ElecTuShenCilent.DesignPrjInfoForm"} };
            this.groupPaneBarcommand.Add(CreateLinkPanel(dicItemsAddDwg, m_moduleNameTuShen), m_moduleNameTuShen, null, true);


            Dictionary<string, string> dicItemsUserMgr = new Dictionary<string, string> { { m_ComandNameTuShenUserPasswords, "ElecTuShenCilent.AmendUserPasswordForm" }};
            this.groupPaneBarcommand.Add(CreateLinkPanel(dicItemsUserMgr, m_moduleNameTuShenUser), m_moduleNameTuShenUser, null, true);
        }

       


        /// <summary>
        /// Host that receives the opened form; it can only be set, through ControlPanel. Until it
        /// is set, button clicks do nothing.
        /// </summary>
        System.Windows.Forms.SplitterPanel m_panel;
        public System.Windows.Forms.SplitterPanel ControlPanel
        {
            set { m_panel = value; }
        }
        /// <summary>
        /// Turns one command map into a panel of top-docked buttons. moduleName only chooses the
        /// click handler: the plan module gets Btn_clickPlan and any other name gets Btn_click.
        /// </summary>
        private Panel CreateLinkPanel(Dictionary<string, string> dicCommandAndIndex, string moduleName)
        {
            Panel panel = new Panel();

            foreach (string itemKey in dicCommandAndIndex.Keys)
            {
                System.Windows.Forms.Button btn = new System.Windows.Forms.Button();
                btn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
                btn.FlatAppearance.BorderSize = 0;

                btn.Text = itemKey;
                // Name carries the type name, which the click handlers read back to create the
                // form.
                btn.Name = dicCommandAndIndex[itemKey];
                btn.Dock = System.Windows.Forms.DockStyle.Top;
                btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                btn.Height = m_nControlHeight;
                panel.Controls.Add(btn);
                
                if(moduleName.Equals(m_moduleNamePlan))
                {
                    btn.Click += Btn_clickPlan;
                }
                else
                {
                    btn.Click += Btn_click;
                }
            }
            // The height leaves one spare button row plus 11 pixels. With three commands: (3 + 1)
            // * 34 + 11 = 147; with one command: 79.
            panel.Height = (dicCommandAndIndex.Count + 1) * m_nControlHeight + 11;

            return panel;
        }

        /// <summary>
        /// 设计批复图纸管理按钮点击处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_clickPlan(object sender, EventArgs e)
        {
            // The cast relies on this handler being attached only to buttons, as CreateLinkPanel
            // does.
            Button btn = (Button)sender;

            if (m_panel == null)
            {
                return;
            }

            try
            {
                // The host is cleared first, so if the load fails the host stays empty. The page
                // taken out is disposed, which also removes it from the host.
                while (m_panel.Controls.Count > 0)
                    m_panel.Controls[0].Dispose();
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "PlanUploadSdk.dll";
                // A missing or unloadable file throws here and lands in the catch, with the host
                // already emptied.
                Assembly assembly = Assembly.LoadFile(strPath);
                // ignoreCase is true and no constructor arguments are passed, so the type needs a
                // parameterless constructor. An unknown type name returns null rather than
                // throwing.
                object obj = assembly.CreateInstance(btn.Name, true, BindingFlags.Default, null, null, null, null);

                if (obj == null)
                {
                    MessageBox.Show("无法获取对应面板！");
                }
                else
                {
                    Form panel = obj as Form;
                    if (panel == null)
                    {
                        MessageBox.Show("非form实例！");
                        return;
                    }
                    // A Form has to stop being top-level before it can be added to another
                    // control's Controls, and before it is shown (Mono leaves it hidden otherwise).
                    panel.TopLevel = false;
                    panel.Visible = true;
                    panel.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    panel.Dock = System.Windows.Forms.DockStyle.Fill;

                    m_panel.Controls.Add(panel);//打开对应的控件
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// 施工图纸管理按钮点击处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            if (m_panel == null)
            {
                return;
            }

            try
            {
                // Same steps as Btn_clickPlan, but the types come from ElecTuShenCilent.dll.
                while (m_panel.Controls.Count > 0)
                    m_panel.Controls[0].Dispose();
                string strPath = AppDomain.CurrentDomain.BaseDirectory + "ElecTuShenCilent.dll";
                Assembly assembly = Assembly.LoadFile(strPath);
                object obj = assembly.CreateInstance(btn.Name, true, BindingFlags.Default, null, null, null, null);

                if (obj == null)
                {
                    MessageBox.Show("无法获取对应面板！");
                }
                else
                {
                    Form panel = obj as Form;
                    if (panel == null)
                    {
                        MessageBox.Show("非form实例！");
                        return;
                    }
                    panel.TopLevel = false;
                    panel.Visible = true;
                    panel.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    panel.Dock = System.Windows.Forms.DockStyle.Fill;

                    m_panel.Controls.Add(panel);//打开对应的控件
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// Walks the GroupPane children whose text equals moduleName, then their Panels, and hides
        /// the first Button whose text equals btnName, stopping there. If nothing matches, nothing
        /// changes. Call it after Load has built the panes.
        /// </summary>
        public void HiddenModuleBtnByName(string moduleName, string btnName)
        {
            foreach (Control ctrl in groupPaneBarcommand.Controls)
            {
                GroupPane groupPane = ctrl as GroupPane;
                if (groupPane == null)
                {
                    continue;
                }

                if (groupPane.Text != moduleName)
                {
                    continue;
                }

                foreach (Control childCtrl in groupPane.Controls)
                {
                    Panel panel = childCtrl as Panel;
                    if (panel == null)
                    {
                        continue;
                    }
                    foreach (Control button in panel.Controls)
                    {
                        Button btn = button as Button;
                        if (btn == null)
                        {
                            continue;
                        }
                        if (btn.Text != btnName)
                        {
                            continue;
                        }
                        btn.Visible = false;
                        return;
                    }
                }
            }
        }

        //根据模块名隐藏模块
        public void HiddenModuleByName(string moduleName)
        {
            // Hides only the first pane whose text matches; an unknown name changes nothing.
            foreach (Control ctrl in groupPaneBarcommand.Controls)
            {
                GroupPane groupPane = ctrl as GroupPane;
                if (groupPane == null)
                {
                    continue;
                }

                if (groupPane.Text == moduleName)
                {
                    groupPane.Visible = false;
                    return;
                }
            }
        }
    }
}
