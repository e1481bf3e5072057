/*
 * Reads system-maintenance data, and also provides BelralinDataReader, a dictionary-backed reader.
 * ReadSystemDataMaintenanceDataSet loads TBSYSTEMDATAFIELD and TBSYSTEMDATAMANAGER into the shared
 * DidscDS held by m_UserInfo, once per table. ReadSystemDataMaintenanceDataTable runs a
 * caller-supplied select with an optional filter and returns the rows as a DataTable. Both open
 * and close their own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;



namespace Epdm.OperationLogic
{
    public class SystemDataMaintenanceClass
    {
        private UserInfo m_UserInfo = null;

        public SystemDataMaintenanceClass()
        {
            m_UserInfo = UserInfo.CreateInstance();            
        }


        public bool ReadSystemDataMaintenanceDataSet(out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cmd = null;
            BelralinDataAdapter cda = null;
            DataTable dt = null;
            string[] sTablesName = new string[] { "TBSYSTEMDATAFIELD", "TBSYSTEMDATAMANAGER" };

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cda = m_UserInfo.CreateDataAdapter(cmd);
                dt = new DataTable();

                // A table is loaded only when DidscDS does not already contain it, so later calls
                // reuse the cached rows and do not pick up newer database changes.
                foreach (string strTableName in sTablesName)
                {
                    if (m_UserInfo.DidscDS.Tables.Contains(strTableName) == false)
                    {
                        switch (strTableName)
                        {
                            case "TBSYSTEMDATAFIELD":
                                cda.SelectCommand.CommandText = "SELECT * FROM TBSYSTEMDATAFIELD ";
                                break;
                            case "TBSYSTEMDATAMANAGER":
                                cda.SelectCommand.CommandText = "SELECT * FROM TBSYSTEMDATAMANAGER ";
                                break;
                        }
                        m_UserInfo.DataAdapterFill(cda, m_UserInfo.DidscDS, strTableName);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmd != null)
                    cmd.Dispose();

                cmd = null;

                m_UserInfo.CloseDbDataAdapter(cda);
                cda = null;

                dt = null;

                m_UserInfo.CloseConnection();
            }
        }

        public DataTable ReadSystemDataMaintenanceDataTable(string strWhere, string strSQL, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cmd = null;

            BelralinDataAdapter cda = null;

            DataTable dt = null;

            // strWhere is appended after "where (1=1) ", so a non-empty filter must begin with a
            // connector such as "and"; an empty string leaves the SQL unchanged.
            if (strWhere != "")
            {
                strSQL += " where (1=1) " + strWhere;
            }
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // For Access, every % in the SQL becomes *, including any % inside literal values.
                strSQL = strSQL.Replace('%', '*');
            }

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return null;
            }

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSQL;
                dt = new DataTable();

                cda = m_UserInfo.CreateDataAdapter(cmd);
                m_UserInfo.DataAdapterFill(cda, dt);

                return dt;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (dt != null) dt.Dispose();
                if (cmd != null) cmd.Dispose();

                cmd = null;
                dt = null;

                m_UserInfo.CloseDbDataAdapter(cda);

                m_UserInfo.CloseConnection();
                cda = null;
            }
        }
    }
    /// <summary>
    /// Dictionary used as a single-record reader: values are stored under lowercased names.
    /// </summary>
    public class BelralinDataReader : Dictionary<string, object>, IDisposable
    {
        private BelralinDataBaseProxy.BelralinDataBase m_BelralinDataBase = null;
        public BelralinDataReader(BelralinDataBaseProxy.BelralinDataBase tempBelralinDataBase) {
            m_BelralinDataBase = tempBelralinDataBase;
        }
        /// <summary>
        /// Returns true whenever any entry exists and consumes nothing, so it gives the same answer
        /// on every call.
        /// </summary>
        public bool Read()
        {
            return this.Count > 0;
        }
        /// <summary>
        /// Lowercases the key on get and set, so "CorpName" and "corpname" refer to one entry; the
        /// inherited Add and TryGetValue do not lowercase.
        /// </summary>
        public new object this[string key] {
            get {
                return base[key.ToLower()];
            }
            set
            {
                base[key.ToLower()] = value;
            }
        }
        /// <summary>
        /// Close and Dispose do nothing; they only let the type be used where a closable,
        /// disposable reader is expected.
        /// </summary>
        public void Close()
        {
        }
        public void Dispose()
        {
        }
    }
}
