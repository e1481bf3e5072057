/*
 * Collects SQL text or a stored procedure name, a parameter list and an optional transaction, then
 * forwards each execute call to the BelralinDataBase proxy. ExecuteNonQuery, ExecuteScalar and
 * ExecuteReader each do the same conversion first. CommandType becomes an integer code, each
 * IDataParameter becomes a BelralinDataParamter with a type code taken from its DbType, and the
 * transaction becomes its key. ExecuteReader then copies the proxy's result into a
 * BelralinDataReader under lowercased keys.
 */
using System;
using System.Data;
using System.Collections.Generic;

using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// Holds the command text, parameters and transaction, and sends each execute call to the
    /// BelralinDataBase proxy.
    /// </summary>
    public class BelralinCommand : IDisposable
    {
        /// <summary>
        /// Defaults to Text, so the execute methods send code -1 unless this is set to
        /// StoredProcedure.
        /// </summary>
        CommandType m_CommandType = CommandType.Text;
        string strSQL = "";
        int nCommandTimeout = -1;

        /// <summary>
        /// Callers fill this through Parameters; the execute methods convert the entries in list
        /// order on every call.
        /// </summary>
        List<IDataParameter> list = new List<IDataParameter>();

        BelralinDataBase m_BelralinDataBase = null;
        BelralinTransaction m_BelralinTransaction = null;
        public BelralinCommand(BelralinDataBase tempBelralinDataBase)
        {
            // Every execute call goes to this proxy instance.
            m_BelralinDataBase = tempBelralinDataBase;
        }

        /// <summary>
        /// sql语句
        /// </summary>
        public string CommandText { get { return strSQL; } set { strSQL = value; } }
        /// <summary>
        /// 是存储过程还是SQL语句
        /// </summary>
        public CommandType CommandType { get { return m_CommandType; } set { m_CommandType = value; } }

        public List<IDataParameter> Parameters { get { return list; } }

        /// <summary>
        /// 超时时间
        /// </summary>
        public int CommandTimeout { get { return nCommandTimeout; } set { nCommandTimeout = value; } }

        public BelralinTransaction Transaction
        {
            get { return m_BelralinTransaction; }
            set { m_BelralinTransaction = value; }
        }

        public IDataParameter GetParameterByName(string strName)
        {
            if (list == null) return null;
            foreach (IDataParameter dataparameter in list)
            {
                if (string.Compare(dataparameter.ParameterName, strName, true) == 0) return dataparameter;
            }
            return null;
        }

        /// <summary>
        /// 执行sql语句，返回影响的行数
        /// </summary>
        /// <returns></returns>
        public int ExecuteNonQuery()
        {
            // Code 1 means stored procedure; Text and TableDirect both send -1.
            int nCommandType = -1;
            if (m_CommandType == CommandType.StoredProcedure) nCommandType = 1;

            List<BelralinDataParamter> listparameter = new List<BelralinDataParamter>();
            int nType = -1;
            // Type codes: Date, DateTime, DateTime2 and DateTimeOffset send 2, Binary sends 1, and
            // anything else sends -1. For example, a String parameter goes as -1 and a DateTime2
            // one as 2. Each branch assigns nType, so no code carries over from the previous
            // parameter.
            foreach (IDataParameter parameter in list)
            {
                if (parameter.DbType == DbType.Date || parameter.DbType == DbType.DateTime || parameter.DbType == DbType.DateTime2 || parameter.DbType == DbType.DateTimeOffset)
                {
                    nType = 2;
                }
                else if(parameter.DbType == DbType.Binary)
                {
                    nType = 1;
                }
                else
                {
                    nType = -1;
                }
                listparameter.Add(new BelralinDataParamter(parameter.ParameterName, parameter.Value, nType));
            }

            // Without a transaction the proxy receives an empty key.
            string strTransactionKey = m_BelralinTransaction != null ? m_BelralinTransaction.TransactionKey:"";
            return m_BelralinDataBase.ExecuteNonQuery(strTransactionKey, strSQL, nCommandType, listparameter.ToArray());
        }

        /// <summary>
        /// 执行查询，并返回结果集合中第一行的第一列
        /// </summary>
        /// <returns></returns>
        public object ExecuteScalar()
        {
            // Builds the command code, parameters and transaction key the same way as
            // ExecuteNonQuery.
            int nCommandType = -1;
            if (m_CommandType == CommandType.StoredProcedure) nCommandType = 1;
            List<BelralinDataParamter> listparameter = new List<BelralinDataParamter>();
            int nType = -1;
            foreach (IDataParameter parameter in list)
            {
                if (parameter.DbType == DbType.Date || parameter.DbType == DbType.DateTime || parameter.DbType == DbType.DateTime2 || parameter.DbType == DbType.DateTimeOffset) nType = 2;
                else if (parameter.DbType == DbType.Binary) nType = 1;
                else nType = -1;
                listparameter.Add(new BelralinDataParamter(parameter.ParameterName, parameter.Value, nType));
            }

            string strTransactionKey = m_BelralinTransaction != null ? m_BelralinTransaction.TransactionKey : "";
            return m_BelralinDataBase.ExecuteScalar(strTransactionKey, strSQL, nCommandType, listparameter.ToArray());
        }

        /// <summary>
        /// 执行SQL语句，并返回记录集
        /// </summary>
        /// <returns></returns>
        public BelralinDataReader ExecuteReader()
        {
            int nCommandType = -1;
            if (m_CommandType == CommandType.StoredProcedure) nCommandType = 1;
            List<BelralinDataParamter> listparameter = new List<BelralinDataParamter>();
            int nType = -1;
            foreach (IDataParameter parameter in list)
            {
                if (parameter.DbType == DbType.Date || parameter.DbType == DbType.DateTime || parameter.DbType == DbType.DateTime2 || parameter.DbType == DbType.DateTimeOffset) nType = 2;
                else if (parameter.DbType == DbType.Binary) nType = 1;
                else nType = -1;
                listparameter.Add(new BelralinDataParamter(parameter.ParameterName, parameter.Value, nType));
            }

            string strTransactionKey = m_BelralinTransaction != null ? m_BelralinTransaction.TransactionKey : "";
            // The proxy returns a keyed collection; its keys are copied into the reader one by
            // one.
            var dic = m_BelralinDataBase.Read(strTransactionKey, strSQL, nCommandType, listparameter.ToArray());
            BelralinDataReader dr = new BelralinDataReader(m_BelralinDataBase);
            // Each key is lowercased before it is added, so a column returned as "UserName" is
            // stored as "username", and readers must use lowercase names.
            foreach (var item in dic.Keys)
            {
                dr.Add(item.ToLower(),dic[item]);
            }

            return dr;
        }

        #region IDisposable 成员

        /// <summary>
        /// Releases nothing; the proxy and the transaction are left untouched.
        /// </summary>
        public void Dispose()
        {
            
        }

        #endregion
    }
}
