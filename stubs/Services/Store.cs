// The stand-in services' store (outside code: the real servers keep their own databases).
// One SQLite file <dataFolder>/<name>.db per name, created on first use from the schema and seed rows
// in <servicesFolder>/<name>.sql; stored files under <dataFolder>/files/<folder>/ (seeded from files/ here);
// records (Put/Get): the XML attributes a service receives, kept per kind in the table rec of services.db.
// <dataFolder> is the host's AppDomain value "StubDataFolder" (stubs/ServiceHost/Program.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Web;
using System.Xml;

namespace Stubs.Services
{
    public static class Store
    {
        private static readonly object gate = new object();

        public static string DataFolder
        {
            get { return (string)AppDomain.CurrentDomain.GetData("StubDataFolder") ?? Path.Combine(Path.GetTempPath(), "stubdata"); }
        }

        /// <summary>Opens <dataFolder>/<name>.db, creating it from <servicesFolder>/<name>.sql when missing.</summary>
        public static SQLiteConnection Open(string name)
        {
            string file = Path.Combine(DataFolder, name + ".db");
            lock (gate)
            {
                if (!File.Exists(file))
                {
                    Directory.CreateDirectory(DataFolder);
                    string tmp = file + ".new";
                    File.Delete(tmp);
                    using (SQLiteConnection create = new SQLiteConnection("Data Source=" + tmp))
                    {
                        create.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(HttpRuntime.AppDomainAppPath, name + ".sql")), create))
                            cmd.ExecuteNonQuery();
                    }
                    File.Move(tmp, file);
                }
            }
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + file + ";Default Timeout=30");
            conn.Open();
            return conn;
        }

        private static SQLiteCommand Command(SQLiteConnection conn, string sql, object[] args)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            for (int i = 0; i < args.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>Runs a query with the values @p0, @p1 ... and returns its rows as a table named tableName (INTEGER columns as long, others as text).</summary>
        public static DataTable Query(string db, string tableName, string sql, params object[] args)
        {
            DataTable table = new DataTable(tableName);
            using (SQLiteConnection conn = Open(db))
            using (SQLiteCommand cmd = Command(conn, sql, args))
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i), reader.GetFieldType(i) == typeof(long) ? typeof(long) : typeof(string));
                while (reader.Read())
                {
                    DataRow row = table.NewRow();
                    for (int i = 0; i < reader.FieldCount; i++)
                        row[i] = reader.IsDBNull(i) ? (object)DBNull.Value : table.Columns[i].DataType == typeof(long) ? (object)reader.GetInt64(i) : Convert.ToString(reader.GetValue(i));
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        /// <summary>The table, with a text column for each of the names it lacks.</summary>
        public static DataTable Columns(DataTable table, params string[] names)
        {
            foreach (string name in names)
                if (!table.Columns.Contains(name)) table.Columns.Add(name, typeof(string));
            return table;
        }

        /// <summary>Runs a statement with the values @p0, @p1 ... and returns the number of rows it changed.</summary>
        public static int Execute(string db, string sql, params object[] args)
        {
            using (SQLiteConnection conn = Open(db))
            using (SQLiteCommand cmd = Command(conn, sql, args))
                return cmd.ExecuteNonQuery();
        }

        /// <summary><dataFolder>/<name>; when missing, first copied from the seed folder <servicesFolder>/<name>.</summary>
        public static string Seeded(string name)
        {
            string target = Path.Combine(DataFolder, name);
            lock (gate)
            {
                if (!Directory.Exists(target))
                {
                    string seed = Path.Combine(HttpRuntime.AppDomainAppPath, name);
                    if (Directory.Exists(seed))
                        foreach (string file in Directory.GetFiles(seed, "*", SearchOption.AllDirectories))
                        {
                            string copy = Path.Combine(target, file.Substring(seed.Length).TrimStart('/', '\\'));
                            Directory.CreateDirectory(Path.GetDirectoryName(copy));
                            File.Copy(file, copy);
                        }
                    Directory.CreateDirectory(target);
                }
            }
            return target;
        }

        /// <summary>The path of a stored file: <dataFolder>/files/<folder>/<name>; folder may hold subfolders
        /// ("a/b" or "a\\b"), ".." and empty parts are dropped, name loses any folder part.</summary>
        public static string FilePath(string folder, string name)
        {
            string path = Seeded("files");
            foreach (string part in (folder ?? "").Split('/', '\\'))
                if (part != "" && part != "." && part != "..") path = Path.Combine(path, part);
            Directory.CreateDirectory(path);
            return Path.Combine(path, Path.GetFileName((name ?? "").Replace('\\', '/')));
        }
    
        // Records: what a service receives as the attributes of an XML element, kept per kind in the table rec
        // (kind, owner = company code, parent = project or other parent key, id = the record's own key, attrs).

        /// <summary>The attributes of each element named element in an XML payload (element "*": each child of the root).</summary>
        public static List<Dictionary<string, string>> Elements(string xml, string element)
        {
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlNode node in element == "*" ? doc.DocumentElement.ChildNodes : doc.GetElementsByTagName(element))
            {
                XmlElement e = node as XmlElement;
                if (e == null) continue;
                Dictionary<string, string> attrs = new Dictionary<string, string>();
                foreach (XmlAttribute a in e.Attributes) attrs[a.Name] = a.Value;
                list.Add(attrs);
            }
            return list;
        }

        /// <summary>Saves a record; an existing record of the same kind and id gets the attributes merged in.</summary>
        public static void Put(string kind, string owner, string parent, string id, IDictionary<string, string> attrs)
        {
            DataTable old = Get("r", kind, "id = @p1", id);
            XmlDocument doc = new XmlDocument();
            XmlElement r = doc.CreateElement("r");
            if (old.Rows.Count > 0)
                foreach (DataColumn c in old.Columns)
                    if (old.Rows[0][c] != DBNull.Value) r.SetAttribute(c.ColumnName, (string)old.Rows[0][c]);
            foreach (KeyValuePair<string, string> a in attrs) r.SetAttribute(a.Key, a.Value ?? "");
            if (old.Rows.Count > 0)
                Execute("services", "UPDATE rec SET attrs = @p2, owner = @p3, parent = @p4 WHERE kind = @p0 AND id = @p1", kind, id, r.OuterXml, owner, parent);
            else
                Execute("services", "INSERT INTO rec (kind, owner, parent, id, attrs) VALUES (@p0, @p1, @p2, @p3, @p4)", kind, owner, parent, id, r.OuterXml);
        }

        /// <summary>The records of a kind that match where (over owner, parent, id; values @p1, @p2 ...), one column per attribute.</summary>
        public static DataTable Get(string tableName, string kind, string where, params object[] args)
        {
            object[] all = new object[args.Length + 1];
            all[0] = kind;
            args.CopyTo(all, 1);
            DataTable rows = Query("services", tableName, "SELECT attrs FROM rec WHERE kind = @p0 AND (" + where + ") ORDER BY seq", all);
            DataTable table = new DataTable(tableName);
            List<XmlElement> records = new List<XmlElement>();
            foreach (DataRow row in rows.Rows)
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml((string)row[0]);
                records.Add(doc.DocumentElement);
                foreach (XmlAttribute a in doc.DocumentElement.Attributes)
                    if (!table.Columns.Contains(a.Name)) table.Columns.Add(a.Name, typeof(string));
            }
            foreach (XmlElement r in records)
            {
                DataRow added = table.NewRow();
                foreach (XmlAttribute a in r.Attributes) added[a.Name] = a.Value;
                table.Rows.Add(added);
            }
            return table;
        }

        /// <summary>Deletes the records of a kind that match where; returns how many.</summary>
        public static int Remove(string kind, string where, params object[] args)
        {
            object[] all = new object[args.Length + 1];
            all[0] = kind;
            args.CopyTo(all, 1);
            return Execute("services", "DELETE FROM rec WHERE kind = @p0 AND (" + where + ")", all);
        }
    }
}
