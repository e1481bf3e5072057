/*
 * Holds the current project's description, data, logged-in design unit and review stage in one
 * shared instance reached through Project.Instance.
 */
namespace IxvaNix
{
    using ConfirmState = IxvaNix.ECAEnums.ConfirmState;

    class Project
    {
        public readonly ProjectDesc CurrPrjDesc = new ProjectDesc();

        public readonly ProjectData CurrPrjData = new ProjectData();
        /// <summary>
        /// 当前登录设计单位
        /// </summary>
        public readonly UnitInfo CurrUnit = new UnitInfo();

        /// <summary>
        /// 工程审查阶段
        /// </summary>
        public ConfirmState PrjConfirmState { get; set; }

        private Project() { }

        public static Project Instance = new Project();

        /// <summary>
        /// Resets only description and data; CurrUnit and PrjConfirmState keep their values.
        /// </summary>
        public void Reset()
        {
            this.CurrPrjDesc.Reset();
            this.CurrPrjData.Reset();
        }
    }
}
