// The store of Epdm.OperationLogic's stand-in services (outside code: the real servers keep their own databases).
// <dataFolder>/epdm.db (SQLite, through stubs/Services' Store), created from epdm.sql: the name server's
// table, every package the services receive (table package), and the data they hold and answer from
// (table holding: DataSets as XML, per kind and key). A received package that holds a DataSet (a filing,
// a backup, a report) is unpacked, and its tables are what the download and status operations answer.
// The packing is Epdm.OperationLogic's own (Common.Belralin: GZip over a binary-serialized DataSet; packages sent through
// EncryptSymmetricDS: GZip over the AES-encrypted DataSet, EncryptCore's key).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml;
using Stubs.Services;

namespace Stubs.EpdmServices
{
    public static class Epdm
    {
        public const string Db = "epdm";

        /// <summary>http://host:port/ of this host.</summary>
        public static string BaseUrl
        {
            get { return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/"; }
        }

        public static byte[] Pack(DataSet ds)
        {
            string err = "";
            return Common.Belralin.CompressionDataSet(ds, ref err);
        }

        /// <summary>The DataSet in a package (either packing), or null when it holds none.</summary>
        public static DataSet Unpack(byte[] data)
        {
            if (data == null || data.Length < 2) return null;
            try
            {
                string text = Encoding.UTF8.GetString(data).TrimStart('\uFEFF', ' ', '\r', '\n');
                if (text.StartsWith("<"))
                {
                    DataSet xml = new DataSet();
                    xml.ReadXml(new StringReader(text), XmlReadMode.ReadSchema);
                    return xml;
                }
                byte[] plain = data;
                if (data[0] == 0x1f && data[1] == 0x8b)
                {
                    MemoryStream ms = new MemoryStream();
                    using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
                        zip.CopyTo(ms);
                    plain = ms.ToArray();
                }
                try
                {
                    return new BinaryFormatter().Deserialize(new MemoryStream(plain)) as DataSet;
                }
                catch (Exception)
                {
                    using (Aes aes = Aes.Create())
                    {
                        aes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Epdm.OperationLogic.EncryptCore"));
                        byte[] iv = new byte[16];
                        Array.Copy(plain, iv, 16);
                        aes.IV = iv;
                        using (CryptoStream cs = new CryptoStream(new MemoryStream(plain, 16, plain.Length - 16), aes.CreateDecryptor(), CryptoStreamMode.Read))
                            return new BinaryFormatter().Deserialize(cs) as DataSet;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Keeps a received package; its DataSet's tables become what the services hold for the company.</summary>
        public static void Keep(string service, string op, string corp, string sender, string kind, string name, byte[] data)
        {
            Store.Execute(Db, "INSERT INTO package (service, op, corp, sender, kind, name, data, status, received) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 1, @p7)",
                service, op, corp ?? "", sender ?? "", kind ?? "", name ?? "", data, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            DataSet ds = Unpack(data);
            if (ds != null)
            {
                // The company's other codes in the package (tbCorpBasicInfo) are keys of what it holds too.
                List<string> keys = new List<string>();
                keys.Add(corp ?? "");
                if (ds.Tables.Contains("tbCorpBasicInfo"))
                    foreach (DataRow row in ds.Tables["tbCorpBasicInfo"].Rows)
                        foreach (string column in new string[] { "FullCorpCode", "CorpCode" })
                            if (row.Table.Columns.Contains(column) && row[column] != DBNull.Value && !keys.Contains(row[column].ToString()))
                                keys.Add(row[column].ToString());
                foreach (DataTable table in ds.Tables)
                {
                    DataSet one = new DataSet(ds.DataSetName);
                    one.Tables.Add(table.Copy());
                    foreach (string key in keys) Hold(table.TableName, key, one);
                }
            }
        }

        /// <summary>The bytes of a received package.</summary>
        public static byte[] Data(long id)
        {
            using (System.Data.SQLite.SQLiteConnection conn = Store.Open(Db))
            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("SELECT data FROM package WHERE id = @id", conn))
            {
                cmd.Parameters.AddWithValue("@id", id);
                return cmd.ExecuteScalar() as byte[];
            }
        }

        /// <summary>The packages of a company (and of an operation, when op is given), newest first.</summary>
        public static DataTable Packages(string corp, string op)
        {
            return Store.Query(Db, "package", "SELECT id, service, op, corp, sender, kind, name, status, received FROM package WHERE corp = @p0 AND (@p1 IS NULL OR op = @p1) ORDER BY id DESC", corp ?? "", op);
        }

        public static void Hold(string kind, string key, DataSet ds)
        {
            StringWriter xml = new StringWriter();
            ds.WriteXml(xml, XmlWriteMode.WriteSchema);
            Store.Execute(Db, "DELETE FROM holding WHERE kind = @p0 AND key = @p1", kind, key);
            Store.Execute(Db, "INSERT INTO holding (kind, key, xml) VALUES (@p0, @p1, @p2)", kind, key, xml.ToString());
        }

        /// <summary>What is held under the kinds for a key, as one DataSet (tables named by kind, in that order; a kind
        /// not held is an empty table); null when none of them is held.</summary>
        public static DataSet Held(string key, params string[] kinds)
        {
            return Held(key, false, kinds);
        }

        /// <summary>As Held, from the seed records alone (a register of the platform's own, not fed by the packages).</summary>
        public static DataSet Seeded(string key, params string[] kinds)
        {
            return Held(key, true, kinds);
        }

        private static DataSet Held(string key, bool seedOnly, string[] kinds)
        {
            DataSet result = new DataSet("NewDataSet");
            foreach (string kind in kinds)
            {
                DataTable rows = Store.Query(Db, "h", "SELECT xml FROM holding WHERE kind = @p0 AND key = @p1", kind, key ?? "");
                if (rows.Rows.Count > 0 && !seedOnly)
                {
                    DataSet one = new DataSet();
                    one.ReadXml(new StringReader((string)rows.Rows[0][0]), XmlReadMode.ReadSchema);
                    DataTable copy = one.Tables[0].Copy();
                    copy.TableName = kind;
                    result.Tables.Add(copy);
                    continue;
                }
                // Else the seed records of the kind (one element's attributes each, epdm.sql table seed).
                DataTable seed = Store.Query(Db, kind, "SELECT attrs FROM seed WHERE kind = @p0 AND key = @p1 ORDER BY rowid", kind, key ?? "");
                if (seed.Rows.Count == 0) continue;
                DataTable table = new DataTable(kind);
                foreach (DataRow s in seed.Rows)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml((string)s[0]);
                    DataRow row = table.NewRow();
                    foreach (XmlAttribute a in doc.DocumentElement.Attributes)
                    {
                        if (!table.Columns.Contains(a.Name)) table.Columns.Add(a.Name, typeof(string));
                        row[a.Name] = a.Value;
                    }
                    table.Rows.Add(row);
                }
                result.Tables.Add(table);
            }
            if (result.Tables.Count == 0) return null;
            foreach (string kind in kinds)
                if (!result.Tables.Contains(kind)) result.Tables.Add(kind);
            DataSet ordered = new DataSet("NewDataSet");
            foreach (string kind in kinds)
            {
                DataTable t = result.Tables[kind];
                result.Tables.Remove(t);
                ordered.Tables.Add(t);
            }
            return ordered;
        }

        /// <summary>Runs a query on the store, keeping the columns' types (a BLOB stays byte[]).</summary>
        public static DataTable Select(string tableName, string sql, params object[] args)
        {
            DataTable table = new DataTable(tableName);
            using (System.Data.SQLite.SQLiteConnection conn = Store.Open(Db))
            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                new System.Data.SQLite.SQLiteDataAdapter(cmd).Fill(table);
            }
            return table;
        }

        /// <summary>One page of a query's rows (1-based page; size 0 = all); the page, row and page counts come back.</summary>
        public static DataTable Page(string tableName, string from, string where, string order, int size, ref int page, ref int count, ref int pages, params object[] args)
        {
            count = Convert.ToInt32(Store.Query(Db, "n", "SELECT count(*) FROM " + from + " WHERE " + where, args).Rows[0][0]);
            pages = size <= 0 ? 1 : Math.Max(1, (count + size - 1) / size);
            page = Math.Min(Math.Max(page, 1), pages);
            string limit = size <= 0 ? "" : " LIMIT " + size + " OFFSET " + (page - 1) * size;
            return Select(tableName, "SELECT * FROM " + from + " WHERE " + where + (string.IsNullOrEmpty(order) ? "" : " ORDER BY " + order) + limit, args);
        }

        /// <summary>Adds the table's rows to what is held under kind and key, replacing held rows with the same value in idColumn.</summary>
        public static void Merge(string kind, string key, DataTable rows, string idColumn)
        {
            DataSet held = Held(key, kind);
            DataTable table = held == null ? rows.Clone() : held.Tables[0];
            foreach (DataRow row in rows.Rows)
            {
                foreach (DataColumn c in rows.Columns)
                    if (!table.Columns.Contains(c.ColumnName)) table.Columns.Add(c.ColumnName, c.DataType);
                if (rows.Columns.Contains(idColumn))
                    foreach (DataRow old in table.Select(idColumn + " = '" + row[idColumn].ToString().Replace("'", "''") + "'"))
                        table.Rows.Remove(old);
                DataRow added = table.NewRow();
                foreach (DataColumn c in rows.Columns) added[c.ColumnName] = row[c];
                table.Rows.Add(added);
            }
            DataSet ds = new DataSet("NewDataSet");
            table.TableName = kind;
            if (table.DataSet != null) table.DataSet.Tables.Remove(table);
            ds.Tables.Add(table);
            Hold(kind, key, ds);
        }

        /// <summary>The company code a sender string starts with ("FullCorpCode;CorpCode;..."). </summary>
        public static string Corp(string sender)
        {
            return (sender ?? "").Split(';')[0];
        }
    }
}
