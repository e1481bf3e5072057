/*
 * Defines ProjectType, whose SurveyProject value selects ProjectType 2 materials, and a
 * design-code holder.
 */
namespace IxvaNix
{
    public enum ProjectType
    {
        RoomProject,
        SurveyProject
    }

    /// <summary>
    /// 存储当前设计单位的设计代码信息，在选定工程后设置
    /// </summary>
    class UnitInfo
    {
        public string  strDesignCode
        {
            set;get;
        }
    }
}
