/*
 * Supplies the signatory list, the sub-project list and the project-number lookup for the current
 * project, each from one of two sources. Inside the host review system the data comes from the
 * local SQLite database through the static SQLiteHelper. Otherwise it comes from web-service calls
 * keyed by the current project GUID and design code. strEIPrjNum must be set before the SQLite
 * table queries can return rows. Multi-statement queries return several tables, which
 * MergeTheSameTable folds into one.
 */
using System;
using System.Data;
using System.Linq;

namespace IxvaNix
{
    /// <summary>
    /// 该类用于处理项目和本地数据库之间的交互
    /// </summary>
    class EIData
    {
        /// <summary>
        /// 签定人表
        /// </summary>
        /// <returns></returns>
        public static DataTable dtblEIUserTable
        {
            get
            {
                // Stays null when the database path is empty, when a query or the web call throws,
                // or when the service returns no table.
                DataTable result = null;

                if (EIAppInfo.UnderEI)
                {
                    #region 审查系统启动应用程序
                    if (!string.IsNullOrEmpty(EIAppInfo.strEIDataBasePath))
                    {
                        try
                        {
                            string strSqlText = string.Empty;
                            // With no project number, the "where 1=0" query returns no rows but
                            // still yields a table with the four aliased columns, so callers get
                            // an empty table rather than null.
                            if (string.IsNullOrEmpty(strEIPrjNum))
                            {
                                strSqlText = @"select UserName as 姓名,IDCard as 身份证号,PrjDuty as 承担工作,SpecialityName as 从事专业 from QMI_tbPrjDesignEconUserInfo where 1=0";
                            }
                            else
                            {
                                // The three queries alias their columns to the same names, so
                                // their result tables line up and MergeTheSameTable can append the
                                // second and third to the first.
                                strSqlText = @"select UserName as 姓名,IDCard as 身份证号,PrjDuty as 承担工作,SpecialityName as 从事专业 from QMI_tbPrjDesignEconUserInfo where PrjNum ={0};";
                                strSqlText += @"select UserName as 姓名,IDCard as 身份证号,PrjDuty as 承担工作,SpecialityName as 从事专业 from qmi_tbkcPrjDesignEconUserInfo where serverprjnum ={0};";
                                strSqlText += @"select UserName as 姓名,IDCard as 身份证号,PrjDuty as 承担工作,SpecialityName as 从事专业 from qmi_tbUnitPrjDesignEconUserInfo where serverprjnum ={0};";
                                strSqlText = string.Format(strSqlText, ToSqlNumber(strEIPrjNum));
                            }
                            // SQLiteHelper's connection string is static and shared, so it is
                            // assigned again right before each query.
                            SQLiteHelper.ConnectionString = EIAppInfo.strEIDataBasePath;
                            DataSet ds = SQLiteHelper.ExecuteDataSet(strSqlText);
                            result = MergeTheSameTable(ds);
                        }
                        catch (Exception ex)
                        {
                            ECAUtility.ShowError(ex.Message);
                        }
                    }
                    #endregion
                }
                else
                {
                    string strMsg = string.Empty;
                    try
                    {

                        //获取项目中签定人信息
                        DataTable dataTable = WebService.wsEiServer.GetCensorPrjPersonInfo(AppInfo.strEPassCode, Project.Instance.CurrPrjDesc.strPrjGuid, Project.Instance.CurrUnit.strDesignCode, ref strMsg);
                        if (dataTable != null)
                        {
                            DataView dataview = dataTable.DefaultView;
                            // ToTable(false, ...) keeps only the three named columns. The web path
                            // therefore has no 从事专业 column, unlike the SQLite path.
                            dataTable = dataview.ToTable(false, new string[] { "UserName", "IDCard", "PrjDuty"});
                            dataTable.Columns["UserName"].ColumnName = "姓名";
                            dataTable.Columns["IDCard"].ColumnName = "身份证号";
                            dataTable.Columns["PrjDuty"].ColumnName = "承担工作";

                            result = dataTable;
                        }
                    }
                    catch (Exception ex) { strMsg = ex.ToString(); }
                }
                return result;
            }
        }

        /// <summary>
        /// 提交标段表
        /// </summary>
        /// <returns></returns>
        public static DataTable dtblEISubPrjTable
        {
            get
            {
                DataTable result = null;
                if (EIAppInfo.UnderEI)
                {
                    // Unlike the signatory table, this one requires a project number; without one
                    // the result stays null.
                    if (!string.IsNullOrEmpty(EIAppInfo.strEIDataBasePath) && !string.IsNullOrEmpty(strEIPrjNum))
                    {
                        try
                        {
                            SQLiteHelper.ConnectionString = EIAppInfo.strEIDataBasePath;
                            string strSqlText = string.Format(@"select subPrjName 单体名称 from QMI_tbCensorSubPrjInfo where PrjNum ={0};select subPrjName 单体名称 from Qmi_tbUnitCensorSubPrjInfo where PrjNum ={0};"
                                , ToSqlNumber(strEIPrjNum));
                            DataSet ds = SQLiteHelper.ExecuteDataSet(strSqlText);
                            result = MergeTheSameTable(ds);
                        }
                        catch (Exception ex)
                        {
                            ECAUtility.ShowError(ex.Message);
                        }
                    }
                }
                else
                {
                    string strMsg = string.Empty;
                    try
                    {
                        DataTable dt = WebService.wsEiServer.GetCensorSubPrjInfo(AppInfo.strEPassCode, Project.Instance.CurrPrjDesc.strPrjGuid, Project.Instance.CurrUnit.strDesignCode, ref strMsg);
                        if (dt != null)
                        {
                            DataView dataview = dt.DefaultView;
                            // Keeps the sub-project GUID column as well, which the SQLite path
                            // does not return.
                            dt = dataview.ToTable(false, new string[] { "SubPrjName", "wandaorowid" });
                            dt.Columns["wandaorowid"].ColumnName = "单体GUID";
                            dt.Columns["SubPrjName"].ColumnName = "单体名称";
                            result = dt;
                        }
                    }
                    catch (Exception ex) { strMsg = ex.ToString(); }
                }
                return result;
            }
        }

        #region 得到项目PrjNum
        /// <summary>
        /// Project number read by both table properties; nothing in this class assigns it, so
        /// callers set it, for example from GetEIPrjNumByGuid.
        /// </summary>
        public static string strEIPrjNum
        {
            get;
            set;
        }

        /// <summary>
        /// Returns an empty string when not running in the host or when the database path is empty.
        /// </summary>
        internal static string GetEIPrjNumByGuid(string PrjGuid)
        {
            string returnPrjNum = "";
            try
            {
                if (EIAppInfo.UnderEI)
                {
                    if (!string.IsNullOrEmpty(EIAppInfo.strEIDataBasePath))
                    {
                        SQLiteHelper.ConnectionString = EIAppInfo.strEIDataBasePath;
                        // Doubles each single quote so the GUID stays inside the quoted literal;
                        // for example, a'b becomes a''b.
                        string safeGuid = PrjGuid == null ? null : PrjGuid.Replace("'", "''");
                        string strSqlText = string.Format(@"select PrjNum from Qmi_tbCensorPrjInfo where singlekey = '{0}';select serverprjnum as PrjNum from Qmi_tbKcCensorPrjInfo where singlekey = '{0}';select serverprjnum as PrjNum from Qmi_tbUnitCensorPrjInfo where singlekey = '{0}';"
                                                                                    , safeGuid);
                        DataSet ds = SQLiteHelper.ExecuteDataSet(strSqlText);
                        if (ds != null && ds.Tables.Count > 0)
                        {
                            DataTable dt = MergeTheSameTable(ds);
                            if (dt.Rows.Count != 0)
                            {
                                // Tables are merged in query order, so a match in
                                // Qmi_tbCensorPrjInfo wins over the other two; only the first row
                                // is used.
                                returnPrjNum = dt.Rows[0]["PrjNum"].ToString();
                            }
                            else
                            {
                                // When none of the three tables matches, the current project's ID
                                // is returned instead.
                                returnPrjNum = Project.Instance.CurrPrjDesc.strPrjID;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
            return returnPrjNum;
        } 
        #endregion

        /// <summary>
        /// Renders the value as a canonical integer or the SQL keyword NULL, so only digits reach
        /// the query text. For example, "0042" becomes 42 and "12a" becomes NULL. "PrjNum = NULL"
        /// matches no rows because comparisons with NULL are never true.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            long number;
            return long.TryParse(value, out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// Copies the first table with its schema and rows, then imports every row of the remaining
        /// tables into that copy; a DataSet with no tables gives null.
        /// </summary>
        private static DataTable MergeTheSameTable(DataSet ds)
        {
            if (ds.Tables.Count == 0)
            {
                return null;
            }

            DataTable result = ds.Tables[0].Copy();

            for (int i = 1; i < ds.Tables.Count; i++)
            {
                foreach (DataRow dr in ds.Tables[i].Rows)
                {
                    result.ImportRow(dr);
                }
            }
            return result;
        }
    }
}
