using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace BelralinDataBaseProxy
{
    /// <summary>
    /// 参数：name, value and the type code of BelralinCommand (-1 other, 1 binary, 2 date).
    /// </summary>
    [Serializable]
    public class BelralinDataParamter
    {
        public string ParameterName;
        public object Value;
        public int ParamterType;

        public BelralinDataParamter(string strName, object objValue, int nType)
        {
            ParameterName = strName;
            Value = objValue;
            ParamterType = nType;
        }
    }

    /// <summary>
    /// 数据库代理：runs the commands of BelralinCommand on the local SQLite database. Open
    /// transactions are kept under a string key, which BelralinTransaction holds.
    /// </summary>
    public class BelralinDataBase : IDisposable
    {
        private SQLiteConnection m_Connection = null;
        private Dictionary<string, SQLiteTransaction> m_Transactions = new Dictionary<string, SQLiteTransaction>();

        static BelralinDataBase()
        {
            SQLiteFunction.RegisterFunction(typeof(YearFunction));
            SQLiteFunction.RegisterFunction(typeof(MonthFunction));
        }

        public BelralinDataBase(string strConnectionString)
        {
            m_Connection = new SQLiteConnection(strConnectionString);
        }

        public bool IsOpen { get { return m_Connection.State == ConnectionState.Open; } }

        public void Open()
        {
            if (m_Connection.State != ConnectionState.Open) m_Connection.Open();
        }

        public void Close()
        {
            foreach (SQLiteTransaction trans in m_Transactions.Values) trans.Dispose();
            m_Transactions.Clear();
            m_Connection.Close();
        }

        public string BeginTransaction()
        {
            Open();
            string strKey = Guid.NewGuid().ToString("N");
            m_Transactions.Add(strKey, m_Connection.BeginTransaction());
            return strKey;
        }

        public void Commit(string strKey)
        {
            m_Transactions[strKey].Commit();
        }

        public void Rollback(string strKey)
        {
            m_Transactions[strKey].Rollback();
        }

        public void CloseTransaction(string strKey)
        {
            SQLiteTransaction trans;
            if (strKey == null || !m_Transactions.TryGetValue(strKey, out trans)) return;
            trans.Dispose();
            m_Transactions.Remove(strKey);
        }

        private SQLiteCommand CreateCommand(string strKey, string strSQL, int nCommandType, BelralinDataParamter[] parameters)
        {
            Open();
            SQLiteCommand cmd = m_Connection.CreateCommand();
            // The SQL Server statements name the tables of their own database dbo.X, count whole
            // years to today with DATEDIFF(year,x,GETDATE()) and read a date text with
            // CONVERT(DATETIME,x,120). A date written as 'yyyy-MM-dd 00:00:00' is its day, the
            // text a date with no time of day is bound and stored as (below).
            string strText = Regex.Replace(strSQL, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            strText = Regex.Replace(strText, @"'(\d{4}-\d{2}-\d{2}) 00:00:00'", "'$1'");
            strText = Regex.Replace(strText, @"\bDATEDIFF\s*\(\s*year\s*,\s*([^,()]+?)\s*,\s*GETDATE\(\)\s*\)", "(year(datetime('now','localtime'))-year($1))", RegexOptions.IgnoreCase);
            cmd.CommandText = Regex.Replace(strText, @"\bCONVERT\s*\(\s*DATETIME\s*,\s*([^,()]+?)\s*,\s*120\s*\)", "datetime($1)", RegexOptions.IgnoreCase);
            cmd.CommandType = nCommandType == 1 ? CommandType.StoredProcedure : CommandType.Text;
            SQLiteTransaction trans;
            if (!string.IsNullOrEmpty(strKey) && m_Transactions.TryGetValue(strKey, out trans)) cmd.Transaction = trans;
            if (parameters == null) return cmd;
            // Parameter names match the command text without regard to case, as in SQL Server: each
            // spelling in the text gets the first parameter of that name.
            Dictionary<string, BelralinDataParamter> byName = new Dictionary<string, BelralinDataParamter>(StringComparer.OrdinalIgnoreCase);
            foreach (BelralinDataParamter p in parameters)
            {
                string strName = p.ParameterName.StartsWith("@") ? p.ParameterName : "@" + p.ParameterName;
                if (!byName.ContainsKey(strName)) byName.Add(strName, p);
            }
            List<string> spellings = new List<string>();
            foreach (Match m in Regex.Matches(strSQL, "@[A-Za-z_][A-Za-z0-9_]*"))
                if (!spellings.Contains(m.Value)) spellings.Add(m.Value);
            foreach (string strName in spellings)
            {
                BelralinDataParamter p;
                if (!byName.TryGetValue(strName, out p)) continue;
                SQLiteParameter parameter = new SQLiteParameter(strName);
                object value = p.Value ?? DBNull.Value;
                if (p.ParamterType == 2)
                {
                    parameter.DbType = DbType.DateTime;
                    // A date given as text ("2026-1-1") is bound as the date it names.
                    if (value is string) value = ((string)value).Trim() == "" ? (object)DBNull.Value : DateTime.Parse((string)value);
                }
                else if (p.ParamterType == 1) parameter.DbType = DbType.Binary;
                // A date with no time of day is bound as 'yyyy-MM-dd', the text the code writes
                // dates in, so that the two compare as SQL Server's datetime does; a time is kept.
                if (value is DateTime && ((DateTime)value).TimeOfDay == TimeSpan.Zero)
                {
                    parameter.DbType = DbType.String;
                    value = ((DateTime)value).ToString("yyyy-MM-dd");
                }
                parameter.Value = value;
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }

        public int ExecuteNonQuery(string strKey, string strSQL, int nCommandType, BelralinDataParamter[] parameters)
        {
            using (SQLiteCommand cmd = CreateCommand(strKey, strSQL, nCommandType, parameters))
                return cmd.ExecuteNonQuery();
        }

        public object ExecuteScalar(string strKey, string strSQL, int nCommandType, BelralinDataParamter[] parameters)
        {
            using (SQLiteCommand cmd = CreateCommand(strKey, strSQL, nCommandType, parameters))
                return cmd.ExecuteScalar();
        }

        /// <summary>
        /// 读取第一行：column name → value; empty when the query gives no row.
        /// </summary>
        public IDictionary<string, object> Read(string strKey, string strSQL, int nCommandType, BelralinDataParamter[] parameters)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            using (SQLiteCommand cmd = CreateCommand(strKey, strSQL, nCommandType, parameters))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                        if (!dic.ContainsKey(reader.GetName(i))) dic.Add(reader.GetName(i), reader.GetValue(i));
                }
            }
            return dic;
        }

        /// <summary>
        /// 填充数据集：every result of the command, as DbDataAdapter.Fill names them (strTable,
        /// strTable1 …; "Table" … when strTable is null).
        /// </summary>
        public int Fill(string strKey, string strSQL, int nCommandType, BelralinDataParamter[] parameters, DataSet ds, string strTable)
        {
            using (SQLiteCommand cmd = CreateCommand(strKey, strSQL, nCommandType, parameters))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
            {
                if (strTable == null) return da.Fill(ds);
                return da.Fill(ds, strTable);
            }
        }

        /// <summary>
        /// 填充：fills the table (from nStartRecord, at most nMaxRecords rows when nMaxRecords &gt; 0).
        /// </summary>
        public int Fill(string strKey, string strSQL, int nCommandType, BelralinDataParamter[] parameters, DataTable dt, int nStartRecord, int nMaxRecords)
        {
            using (SQLiteCommand cmd = CreateCommand(strKey, strSQL, nCommandType, parameters))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
            {
                if (nMaxRecords > 0) return da.Fill(nStartRecord, nMaxRecords, dt);
                return da.Fill(dt);
            }
        }

        /// <summary>
        /// 保存图纸附件到Access图片库 (tbBluePrintsImage of the .mdb named by the connection string).
        /// </summary>
        public bool SaveBluePrintsInfoForAccess(string strConnectionString, string strID, string strFileName, byte[] buf, ref string strErrMsg)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(strConnectionString))
                {
                    conn.Open();
                    OleDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "delete from tbBluePrintsImage where BluePrintsID=?";
                    cmd.Parameters.AddWithValue("@BluePrintsID", strID);
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "insert into tbBluePrintsImage(BluePrintsID,[Content]) values(?,?)";
                    cmd.Parameters.Add("@Content", OleDbType.LongVarBinary).Value = buf;
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
        }

        public void Dispose()
        {
            Close();
            m_Connection.Dispose();
        }
    }

    /// <summary>
    /// year(date) of SQL Server, for the commands the code writes only in that form.
    /// </summary>
    [SQLiteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class YearFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime d;
            if (args[0] == null || args[0] is DBNull || !DateTime.TryParse(args[0].ToString(), out d)) return DBNull.Value;
            return d.Year;
        }
    }

    /// <summary>
    /// month(date) of SQL Server.
    /// </summary>
    [SQLiteFunction(Name = "month", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class MonthFunction : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime d;
            if (args[0] == null || args[0] is DBNull || !DateTime.TryParse(args[0].ToString(), out d)) return DBNull.Value;
            return d.Month;
        }
    }
}
