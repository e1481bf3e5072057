/*
 * Holds an ID and display-name pair, set once in the constructor and exposed through read-only
 * properties.
 */
namespace Epdm.OperationLogic
{
    public class MyItem
    {
        public MyItem(string strID, string strName)
        {
            m_strID = strID;
            m_strName = strName;
        }
        private string m_strID;

        public string ID
        {
            get { return m_strID; }
        }
        private string m_strName;

        public string Name
        {
            get { return m_strName; }
        }
    }
}
