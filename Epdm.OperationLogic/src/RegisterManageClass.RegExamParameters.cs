using System;
using System.Collections;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class RegisterManageClass
    {
        /// <summary>
        /// Builds the insert of one examination sign-up (ZCRY_tbExamUserInfo) from the first row of
        /// ds.Tables["tbExamUserInfo"], under Row_GUID strID for the person strPersonID. The names
        /// the read query joins in (…Name columns of the dictionaries) are not stored.
        /// </summary>
        private void InitRegTestParamterList(string strID, string strPersonID, DataSet ds, ref ArrayList list, out string strSQL)
        {
            DataRow dr = ds.Tables["tbExamUserInfo"].Rows[0];
            string strFields = "Row_GUID,PersonID";
            string strValues = "@Row_GUID,@PersonID";
            list.Add(m_UserInfo.CreateParamter("@Row_GUID", strID, -1));
            list.Add(m_UserInfo.CreateParamter("@PersonID", strPersonID, -1));
            foreach (DataColumn dc in dr.Table.Columns)
            {
                string strName = dc.ColumnName;
                if (string.Compare(strName, "Row_GUID", true) == 0 || string.Compare(strName, "PersonID", true) == 0) continue;
                if (",SpecialtyTypeName,nationName,TechTitleName,EduLevelName,SexName,".IndexOf("," + strName + ",", StringComparison.OrdinalIgnoreCase) >= 0) continue;
                strFields += ",[" + strName + "]";
                strValues += ",@" + strName;
                list.Add(m_UserInfo.CreateParamter("@" + strName, dr[dc], dc.DataType == typeof(DateTime) ? 2 : dc.DataType == typeof(byte[]) ? 1 : -1));
            }
            strSQL = string.Format("insert into ZCRY_tbExamUserInfo({0}) values({1})", strFields, strValues);
        }
    }
}
