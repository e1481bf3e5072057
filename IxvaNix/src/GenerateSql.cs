/*
 * Builds SQL text for a catalog of specialities, sub-projects and drawings as plain strings for a
 * caller to run. Each builder joins values straight into the statement: text values go through
 * Escape and integer values through Number before they are joined. Specialities and sub-projects
 * follow one shape. Inserts carry PrjID and SortNum, updates and deletes match on row_guid, and
 * queries filter by PrjID and sort by SortNum. Sub-project rows refer to a speciality through
 * SpecRow_Guid.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace IxvaNix
{
    internal class GenerateSql
    {
        // 转义字符串中的单引号
        private static string Escape(string value)
        {
            // A null value stays null, and C# string concatenation turns null into empty text, so
            // a null argument ends up as '' in the statement; a'b becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }

        // 将整数字段规范为数字文本
        private static string Number(string value)
        {
            // NumberStyles.Integer accepts surrounding whitespace and a leading sign, so " +007 "
            // comes out as 7. Null, non-numeric or out-of-range input throws
            // ArgumentNullException, FormatException or OverflowException, and the calling builder
            // then returns no SQL.
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #region 创建 表 的 构建语句
        /// <summary>
        /// The three CREATE statements end without a semicolon and declare no keys or constraints;
        /// rows are tied together only through the row_guid text columns.
        /// </summary>
        public static string CreateSpecTable()
        {
            string strSql = "";
            strSql = "CREATE TABLE tbSpecCatalog("
                         + "PrjID int ,"
                         + "SpecName varchar(38) ,"
                         + "SpecManager varchar(38) ,"
                         + "SJR varchar(38) ,"
                         + "row_guid varchar(38),"
                         + "SortNum int,"
                         + "CensorPhase varchar(38) )";
            return strSql;
        }

        public static string CreateSubPrjTable()
        {
            string strSql = "";
            strSql = "CREATE TABLE tbSubPrjCatalog("
                        + "PrjID int,"
                        + "SubPrjName varchar(256) ,"
                        + "SpecManager varchar(38) ,"
                        + "SJR varchar(38) ,"
                        + "SpecRow_Guid varchar(38) ,"
                        + "row_guid varchar(38),"
                        + "SortNum int,"
                        + "CensorPhase varchar(38) )";

            return strSql;
        }

        public static string CreateDrawingInfoTable()
        {
            string strSql = "";
            strSql = "CREATE TABLE tbDrawingInfo("
                        + "PrjID int,"
                        + "SpecManager varchar(38),"
                        + "SJR varchar(38),"
                        + "FileName varchar(256),"
                        + "FileCode varchar(256),"
                        + "FileVersion varchar(38),"
                        + "FileState varchar(38),"
                        + "SubPrjRow_Guid varchar(38),"
                        + "CensorPhase varchar(38) )";

            return strSql;
        }
        #endregion 创建 表 的 构建语句

        #region 操作 专业信息表 的 构建语句
        public static string AddSpecInfo(string PrjID, string SpecName, string SpecManager, string SJR, string row_guid, string SortNum)
        {
            string strSql = "";

            // CensorPhase is not listed, so it takes the column default (NULL under
            // CreateSpecTable). For example, ("5","a'b",…,"2") yields values(5,'a''b',…,2).
            strSql = "insert into tbSpecCatalog(PrjID,SpecName,SpecManager,SJR,row_guid,SortNum) values("
                    + Number(PrjID) + ",'" + Escape(SpecName) + "','" + Escape(SpecManager) + "','" + Escape(SJR) + "','" + Escape(row_guid) + "'," + Number(SortNum) + ");";

            return strSql;
        }

        /// <summary>
        /// PrjID and CensorPhase are left unchanged; only the name, manager, SJR and sort order are
        /// rewritten.
        /// </summary>
        public static string ModifySpecInfo(string SpecName, string SpecManager, string SJR, string row_guid, string SortNum)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbSpecCatalog ");
            strSql.Append("set SpecName = '" + Escape(SpecName) + "'");
            strSql.Append(",SpecManager = '" + Escape(SpecManager) + "'");
            strSql.Append(",SJR = '" + Escape(SJR) + "'");
            // The trailing space keeps the number apart from the following where keyword.
            strSql.Append(",SortNum = " + Number(SortNum)
                + " ");
            // If no row has this row_guid, the statement affects zero rows without error; if
            // several share it, every one is updated.
            strSql.Append("where row_guid = '" + Escape(row_guid) + "';");

            return strSql.ToString();
        }

        /// <summary>
        /// Only tbSpecCatalog is touched; sub-project rows whose SpecRow_Guid names this row
        /// remain.
        /// </summary>
        public static string DeleteSpecInfo(string row_guid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbSpecCatalog");
            strSql.Append(" where row_guid = '" + Escape(row_guid) + "';");
            return strSql.ToString();
        }

        public static string QuerySepcInfo(string PrjID)
        {
            StringBuilder strSql = new StringBuilder();
            // Columns come back in the same order as AddSpecInfo's insert list. Rows with equal
            // SortNum have no defined order.
            strSql.Append("select PrjID,SpecName,SpecManager,SJR,row_guid,SortNum");
            strSql.Append(" from tbSpecCatalog");
            strSql.Append(" where PrjID = " + Number(PrjID));
            strSql.Append(" order by SortNum;");
            return strSql.ToString();
        }
        #endregion 操作 专业信息表 的 构建语句

        #region 操作 分项工程信息表 的 构建语句
        /// <summary>
        /// SpecRow_Guid comes last both as a parameter and in the column list.
        /// </summary>
        public static string AddSubPrjInfo(string PrjID, string SubPrjName, string SpecManager, string SJR, string row_guid, string SortNum,string SpecRow_Guid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into tbSubPrjCatalog");
            strSql.Append("(PrjID,SubPrjName,SpecManager,SJR,row_guid,SortNum,SpecRow_Guid)");
            strSql.Append("values");
            // PrjID and SortNum go in unquoted as numbers; the other five values are quoted text.
            strSql.Append("(" + Number(PrjID) + ",'" + Escape(SubPrjName) + "','" + Escape(SpecManager) + "','" + Escape(SJR) + "','" + Escape(row_guid) + "'," + Number(SortNum) + ",'"+Escape(SpecRow_Guid)+"');");
            return strSql.ToString();
        }

        public static string ModifySubPrjInfo(string SubPrjName, string SpecManager, string SJR, string row_guid, string SortNum)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update tbSubPrjCatalog ");
            strSql.Append("set SubPrjName = '" + Escape(SubPrjName) + "'");
            strSql.Append(",SpecManager = '" + Escape(SpecManager) + "'");
            strSql.Append(",SJR = '" + Escape(SJR) + "'");
            // SpecRow_Guid is not in the update, so a sub-project keeps the speciality it was
            // inserted under.
            strSql.Append(",SortNum = " + Number(SortNum) + " ");
            strSql.Append("where row_guid = '" + Escape(row_guid) + "';");

            return strSql.ToString();
        }

        public static string DeleteSubPrjInfo(string row_guid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from tbSubPrjCatalog");
            strSql.Append(" where row_guid = '" + Escape(row_guid) + "';");
            return strSql.ToString();
        }

        public static string QuerySubPrjInfo(string PrjID)
        {
            StringBuilder strSql = new StringBuilder();
            // The column order matches AddSubPrjInfo's insert list, SpecRow_Guid included.
            strSql.Append("select PrjID,SubPrjName,SpecManager,SJR,row_guid,SortNum,SpecRow_Guid");
            strSql.Append(" from tbSubPrjCatalog");
            strSql.Append(" where PrjID = " + Number(PrjID));
            strSql.Append(" order by SortNum;");
            return strSql.ToString();
        }
        #endregion 操作 分项工程信息表 的 构建语句

        #region 操作 图纸表 的 构建语句
        public static string AddDrawingInfo(string SpecManager,string SJR,string FileName,string FileCode )
        {
            return "";
        }

        #endregion 操作 图纸表 的 构建语句
    }
}
