/*
 * Wraps one keyed transaction on a BelralinDataBase. The constructor opens it and keeps the key,
 * Commit and Rollback pass that key back, and Dispose closes it, so callers dispose after
 * committing or rolling back.
 */
using System;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 描    述：事务机制
    /// </summary>
    public class BelralinTransaction : IDisposable
    {
        private BelralinDataBase m_BelralinDataBase = null;
        private string m_TransactionKey = "";

        public BelralinTransaction(BelralinDataBase tempBelralinDataBase)
        {
            m_BelralinDataBase = tempBelralinDataBase;
            m_TransactionKey = tempBelralinDataBase.BeginTransaction();
        }

        public string TransactionKey
        {
            get { return m_TransactionKey; }
        }

        /// <summary>
        /// Closes any open key first so the wrapper never holds two transactions, then keeps the
        /// new key.
        /// </summary>
        public void BeginTransaction()
        {
            if (!string.IsNullOrEmpty(m_TransactionKey))
            {
                m_BelralinDataBase.CloseTransaction(m_TransactionKey);
            }
            m_TransactionKey = m_BelralinDataBase.BeginTransaction();
        }

        public void Commit()
        {
            m_BelralinDataBase.Commit(m_TransactionKey);
        }

        public void Rollback()
        {
            m_BelralinDataBase.Rollback(m_TransactionKey);
        }

        #region 释放连接
        public void Dispose()
        {
            m_BelralinDataBase.CloseTransaction(m_TransactionKey);
        }

        #endregion
    }
}
