// Stand-in for the upload tool's report service (wsReportService.asmx), outside the repository; proxy:
// IxvaNix/src/WebService/wsReportService.cs. Keeps dictionaries, projects, each project's catalogue
// (disciplines, sub-projects), drawings, materials and review state in report.db (schema and seed: report.sql).
// Catalogue, drawings and materials are kept per unit: the design or survey unit's code (designCode) each
// operation is given is stored with the rows and selects them.
// The Oper* operations apply the rows they receive by their row state: added rows are inserted, modified rows
// updated (in the columns they carry) and deleted rows removed, each by its row_guid.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Web.Services;

namespace Stubs.Services
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class ReportService : WebService
    {
        internal static DataTable Fill(string tableName, string sql, params object[] args)
        {
            DataTable table = new DataTable(tableName);
            using (SQLiteConnection conn = Store.Open("report"))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                new SQLiteDataAdapter(cmd).Fill(table);
            }
            return table;
        }

        private static DataSet Set(params DataTable[] tables)
        {
            DataSet ds = new DataSet("NewDataSet");
            ds.Tables.AddRange(tables);
            return ds;
        }

        [WebMethod]
        public DataSet GetSpecDic(ref string errMsg)
        {
            return Set(Fill("specList", "SELECT id, pid, dicName FROM specdic"),
                Fill("subPrjList", "SELECT id, dicName FROM subprjdic"),
                Fill("censorStage", "SELECT dicName, dicCode FROM stagedic ORDER BY dicCode"));
        }

        /// <summary>The design unit's projects whose review number, name or design project number contains the key word.</summary>
        [WebMethod]
        public DataSet GetPrjInfoByKey(string designCode, string keyWord, out string errMsg)
        {
            errMsg = "";
            return Set(Fill("Table", "SELECT PrjID, CensorPrjCode, PrjName, BuildPrjCode, DesignUnitName, DesignPrjCode, PrjManager FROM project " +
                "WHERE DesignCode = @p0 AND (instr(CensorPrjCode, @p1) > 0 OR instr(PrjName, @p1) > 0 OR instr(DesignPrjCode, @p1) > 0)", designCode, keyWord ?? ""));
        }

        [WebMethod]
        public DataSet GetPrjState(string prjID, string censorPhaseID, string designCode, out string errMsg)
        {
            errMsg = "";
            return Set(Fill("Table", "SELECT PrjState FROM prjstate WHERE PrjID = @p0 AND CensorPhaseID = @p1", prjID, censorPhaseID));
        }

        [WebMethod]
        public DataSet GetPrjSpecCatalog(string prjID, string censorPhaseID, string designCode, ref string errMsg)
        {
            return Set(Fill("Spec", "SELECT SpecName, SpecManager, SJR, row_guid, SortNum, SpecManagerIDCode, SJRIDCode FROM spec WHERE PrjID = @p0 AND DesignCode = @p1 ORDER BY SortNum", prjID, designCode),
                Fill("SubPrj", "SELECT SubPrjName, SpecManager, SpecManagerIDCode, SJR, SJRIDCode, row_guid, SpecRow_Guid, SortNum, OriginSubPrjGuid FROM subprj WHERE PrjID = @p0 AND DesignCode = @p1 ORDER BY SortNum", prjID, designCode));
        }

        /// <summary>Drawings of every review stage; the table is named "Table".</summary>
        [WebMethod]
        public DataSet GetPrjDrawing(string prjID, string censorPhaseID, string designCode, ref string errMsg)
        {
            DataTable table = Fill("Table", "SELECT * FROM drawing WHERE PrjID = @p0 AND DesignCode = @p1 ORDER BY SortNum", prjID, designCode);
            table.Columns.Remove("PrjID");
            return Set(table);
        }

        /// <summary>Materials of the unit in the project; a unit without any gets the system folders first.</summary>
        [WebMethod]
        public DataSet GetMaterialInfo(string prjID, string censorPhaseID, string designCode, ref string errMsg)
        {
            if (Fill("n", "SELECT 1 FROM material WHERE PrjID = @p0 AND DesignCode = @p1", prjID, designCode).Rows.Count == 0)
            {
                foreach (DataRow folder in Fill("f", "SELECT catalogName, ProjectType FROM materialfolder").Rows)
                {
                    Store.Execute("report", "INSERT INTO material (PrjID, DesignCode, row_guid, prow_guid, catalogName, SystemCatalog, CatalogType, FileVirtualPath, CensorPhaseID, isSubmit, ProjectType) " +
                        "VALUES (@p0, @p4, @p1, '-1', @p2, '1', '2', @p2, '', '0', @p3)", prjID, Guid.NewGuid().ToString(), folder["catalogName"], folder["ProjectType"], designCode);
                }
            }
            DataTable table = Fill("Table", "SELECT * FROM material WHERE PrjID = @p0 AND DesignCode = @p1 ORDER BY rowid", prjID, designCode);
            table.Columns.Remove("PrjID");
            table.Columns.Remove("DesignCode");
            return Set(table);
        }

        [WebMethod]
        public void OperSpecInfo(string prjID, string censorPhaseID, string designCode, DataTable dtblData, ref string errMsg)
        {
            errMsg = Apply("spec", prjID, designCode, dtblData, null);
        }

        [WebMethod]
        public void OperSubPrjInfo(string prjID, string censorPhaseID, string designCode, DataTable dtblData, ref string errMsg)
        {
            errMsg = Apply("subprj", prjID, designCode, dtblData, null);
        }

        [WebMethod]
        public void OperDrawingInfo(string prjID, string censorPhaseID, string designCode, DataTable dtblData, ref string errMsg)
        {
            errMsg = Apply("drawing", prjID, designCode, dtblData, delegate(Dictionary<string, object> values)
            {
                if (IsBlank(values, "CensorPhaseID")) values["CensorPhaseID"] = censorPhaseID;
                if (IsBlank(values, "isSubmit")) values["isSubmit"] = "0";
            });
        }

        /// <summary>A new material without a project type takes its folder's type.</summary>
        [WebMethod]
        public void OperOtherDataInfo(string prjID, string censorPhaseID, string designCode, DataTable dtblData, ref string errMsg)
        {
            errMsg = Apply("material", prjID, designCode, dtblData, delegate(Dictionary<string, object> values)
            {
                if (IsBlank(values, "isSubmit")) values["isSubmit"] = "0";
                if (IsBlank(values, "ProjectType"))
                {
                    DataTable parent = Fill("p", "SELECT ProjectType FROM material WHERE PrjID = @p0 AND row_guid = @p1", prjID, values["prow_guid"]);
                    values["ProjectType"] = parent.Rows.Count > 0 ? parent.Rows[0][0] : DBNull.Value;
                }
            });
        }

        /// <summary>Submits the unit's stage for review: its drawings and all its material files are marked submitted.</summary>
        [WebMethod]
        public void SetUpFileState(string prjID, string censorPhaseID, string designCode, ref string errMsg)
        {
            Store.Execute("report", "UPDATE drawing SET isSubmit = '1' WHERE PrjID = @p0 AND CensorPhaseID = @p1 AND DesignCode = @p2", prjID, censorPhaseID, designCode);
            Store.Execute("report", "UPDATE material SET isSubmit = '1' WHERE PrjID = @p0 AND CatalogType = '1' AND DesignCode = @p1", prjID, designCode);
            Store.Execute("report", "DELETE FROM prjstate WHERE PrjID = @p0 AND CensorPhaseID = @p1", prjID, censorPhaseID);
            Store.Execute("report", "INSERT INTO prjstate VALUES (@p0, @p1, '1')", prjID, censorPhaseID);
            errMsg = "";
        }

        private static bool IsBlank(Dictionary<string, object> values, string column)
        {
            return !values.ContainsKey(column) || values[column] == DBNull.Value || Convert.ToString(values[column]) == "";
        }

        /// <summary>Applies the rows to the unit's rows of the table (only the columns it has); returns the error text, "" on success.</summary>
        private static string Apply(string table, string prjID, string designCode, DataTable rows, Action<Dictionary<string, object>> completeNew)
        {
            if (rows == null) return "没有收到数据！";
            List<string> columns = new List<string>();
            foreach (DataColumn c in Fill(table, "SELECT * FROM " + table + " LIMIT 0").Columns)
                if (c.ColumnName != "PrjID" && c.ColumnName != "DesignCode" && rows.Columns.Contains(c.ColumnName)) columns.Add(c.ColumnName);
            try
            {
                using (SQLiteConnection conn = Store.Open("report"))
                using (SQLiteTransaction tx = conn.BeginTransaction())
                {
                    foreach (DataRow row in rows.Rows)
                    {
                        SQLiteCommand cmd = new SQLiteCommand(conn);
                        cmd.Transaction = tx;
                        cmd.Parameters.AddWithValue("@prj", prjID);
                        cmd.Parameters.AddWithValue("@unit", designCode);
                        if (row.RowState == DataRowState.Deleted)
                        {
                            cmd.CommandText = "DELETE FROM " + table + " WHERE PrjID = @prj AND DesignCode = @unit AND row_guid = @guid";
                            cmd.Parameters.AddWithValue("@guid", row["row_guid", DataRowVersion.Original]);
                        }
                        else
                        {
                            Dictionary<string, object> values = new Dictionary<string, object>();
                            bool added = row.RowState == DataRowState.Added;
                            // An update keeps what the client did not send (a null column is left out of its data set).
                            foreach (string c in columns) if (added || row[c] != DBNull.Value) values[c] = row[c];
                            if (added && completeNew != null) completeNew(values);
                            List<string> names = new List<string>(), sets = new List<string>();
                            int i = 0;
                            foreach (KeyValuePair<string, object> v in values)
                            {
                                cmd.Parameters.AddWithValue("@v" + i, v.Value);
                                names.Add(v.Key);
                                sets.Add(v.Key + " = @v" + i++);
                            }
                            if (added)
                                cmd.CommandText = "INSERT INTO " + table + " (PrjID, DesignCode, " + string.Join(", ", names.ToArray()) + ") VALUES (@prj, @unit, @v" + string.Join(", @v", Numbers(i)) + ")";
                            else
                            {
                                // The row's own row_guid is its key (a row moved in a list carries its whole content, row_guid included).
                                cmd.CommandText = "UPDATE " + table + " SET " + string.Join(", ", sets.ToArray()) + " WHERE PrjID = @prj AND DesignCode = @unit AND row_guid = @guid";
                                cmd.Parameters.AddWithValue("@guid", row["row_guid"]);
                            }
                        }
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static string[] Numbers(int count)
        {
            string[] result = new string[count];
            for (int i = 0; i < count; i++) result[i] = i.ToString();
            return result;
        }
    }
}
