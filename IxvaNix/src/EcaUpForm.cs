/*
 * Each of the three entry points makes the configured project and review stage current in the
 * shared Project singleton, then returns a new form for one upload task. OpenProject runs before
 * every form is created, so each form finds the settings, project identity and stage code already
 * in place. The three constructor values are fixed, but PrjType may change between calls.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IxvaNix
{
    /// <summary>
    /// 上报工具对外的入口：按给定的服务配置、项目 GUID 和审查阶段打开目录编制、添加图纸、添加材料页面
    /// </summary>
    public class EcaUpForm
    {
        private readonly Dictionary<string, string> config;
        private readonly string prjGuid;
        private readonly string censorStageName;

        /// <param name="config">服务地址等配置（FILEURL、DATAURL、EIURL、Key、DesignCode、PrjState、MaterialFileMaxSize）</param>
        public EcaUpForm(Dictionary<string, string> config, string prjGuid, string censorStageName)
        {
            this.config = config;
            this.prjGuid = prjGuid;
            this.censorStageName = censorStageName;
        }

        /// <summary>
        /// Copied into the project description on every Get…Form call, so set it before requesting
        /// a form.
        /// </summary>
        public ProjectType PrjType { get; set; }

        public Form GetBuildCatalogForm()
        {
            OpenProject();
            return new BuildCatalog();
        }

        public Form GetAddDrawingForm()
        {
            OpenProject();
            return new AddDrawing();
        }

        public Form GetAddMaterialForm()
        {
            OpenProject();
            return new AddMaterial();
        }

        /// <summary>
        /// 使本项目成为当前项目（已确认）；换了项目或阶段时清空已读取的数据。项目编号即项目 GUID，
        /// 阶段编号取自审查阶段字典
        /// </summary>
        private void OpenProject()
        {
            ProjectDesc desc = Project.Instance.CurrPrjDesc;
            // The comparison must come before the description fields are overwritten below;
            // otherwise a change of project or stage would go unnoticed.
            if (desc.strPrjGuid != prjGuid || desc.strCensorPhase != censorStageName)
                Project.Instance.Reset();
            AppInfo.InitAppConfig(config);
            desc.strPrjGuid = prjGuid;
            desc.strPrjID = prjGuid;
            desc.strCensorPhase = censorStageName;
            desc.PrjType = PrjType;
            // Quotes are doubled so that a stage name containing ' stays a literal in the filter,
            // and null is searched as an empty name. If no row matches, the stage code is left
            // empty.
            DataRow[] stages = SysDic.dtblCensorStageDic.Select("dicName = '" + (censorStageName ?? string.Empty).Replace("'", "''") + "'");
            desc.strCensorPhaseID = stages.Length > 0 ? stages[0]["dicCode"].ToString() : string.Empty;
            Project.Instance.PrjConfirmState = ECAEnums.ConfirmState.Confirmed;
        }
    }
}
