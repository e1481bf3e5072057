namespace ElecTuShenCilent
{
    /// <summary>
    /// 下拉菜单
    /// </summary>
    public class MyItem
    {
        /// <summary>
        /// 初始化一个类型为MyItem的新实例
        /// </summary>
        /// <param name="strID">数据ID</param>
        /// <param name="strName">显示文本</param>
        public MyItem(string strID, string strName)
        {
            // ID and Name are set only here and the class has no setters, so an item never changes
            // once it is created.
            m_strID = strID;
            m_strName = strName;
        }

        /// <summary>
        /// 获取数据ID
        /// </summary>
        public string ID
        {
            get { return m_strID; }
        }
        /// <summary>
        /// 获取显示文本
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        private string m_strID;
        private string m_strName;
    }
}
