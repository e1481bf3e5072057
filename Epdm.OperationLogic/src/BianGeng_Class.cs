/*
 * Creates and edits a qualification-certificate change record made of a header row in tbUpFile,
 * one tbAptitudeCertAlter row per changed item, and one tbAptitudeCertMemo row. LoadBianGeng runs
 * first and, in one transaction, creates the header, snapshots the current company fields and
 * certificate codes as the "before" values, and adds a memo row with a generated barcode.
 * GetCertAlterDataSet then loads those rows, split by item number, together with lookup tables.
 * SaveBianGeng writes the edited "after" values and contact details back.
 * GetCertAlterDataSet_Print reads only the changed items for printing and reports whether the
 * record has been sent. Each public method opens and closes its own connection through m_UserInfo.
 */
using System;
using System.Data;
using System.Globalization;


namespace Epdm.OperationLogic
{
    /// <summary>前端资质证书变更控件的操作
    /// </summary>
    public class BianGeng_Class
    {
        /// <summary>
        /// Connection, command and adapter factory shared by every method; each call opens it with
        /// InitConnection and releases it with CloseConnection in its finally block.
        /// </summary>
        private UserInfo m_UserInfo = null;

        #region 构造函数
        /// <summary>
        /// 构造类，初始化
        /// </summary>
        public BianGeng_Class()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can be placed inside a '...' SQL literal; null
        /// becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses as a long with invariant culture and prints it back, so only plain integer text
        /// reaches the SQL (for example "007" becomes "7"). Null or non-numeric text throws, and
        /// callers catch that and return its message as strErrMsg.
        /// </summary>
        private static string SqlNumber(string value)
        {
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }


        #region 加载函数  LoadBianGeng
        /// <summary>加载函数
        /// </summary>
        /// <param name="strID">特征文件id</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>
        public bool LoadBianGeng(ref string strID, out string strErrMsg)
        {

            strErrMsg = "";
            DataSet ds = null;
            BelralinDataAdapter cda = null;
            BelralinTransaction trans = null;
            BelralinCommand cmd = null;
            BelralinDataReader dr = null;
            object obj = null;
            string str_UpFileId = "";
            string sAlterNum = "";
            string str_MemoCode = "";
            string sParam = "";
            string sSql = "";
            int iRecordCount = 0;
            string sSql_1 = "";
            // A failed connection returns false with the message from InitConnection, before any
            // transaction exists.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cda = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();

                string sSql_2 = "";
                int iCount = 0;

                // Every insert below shares this transaction, so an exception anywhere rolls back
                // the header, the item rows and the memo together.
                trans = m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;
                // New id is max+1; an empty table (null or DBNull) or a max of 0 or less gives
                // "1". For example, max 41 gives 42.
                cmd.CommandText = "select max(upfileNum) from tbupfile";
                obj = cmd.ExecuteScalar();
                if ((obj != null) && (obj != DBNull.Value) && (int.Parse(obj.ToString()) > 0))
                    str_UpFileId = (int.Parse(obj.ToString()) + 1).ToString();
                else
                    str_UpFileId = "1";
                // The new id goes back to the caller through the ref parameter before the inserts
                // run, so strID is already changed even when the method later fails and rolls
                // back.
                strID = str_UpFileId;
                // Header row with type 8, a name built from a literal plus today's date, today's
                // CreateDate, and the current user id.
                sSql = "Insert Into tbUpFile (upfilenum,UpFileTypeNum,UpfileName,CreateDate,UserNum)    values('" + str_UpFileId + "',8,'资质证书变更" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SqlText(m_UserInfo.UserID) + "')";
                cmd.CommandText = sSql;
                cmd.ExecuteNonQuery();

                // The two queries differ only in how the year is taken from FIRSTBIRTHYEAR:
                // strftime('%Y') for SQLite and year() for the other databases.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    sSql_1 = "select t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,strftime('%Y',t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME, t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY, t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle  from tbCorpbasicinfo t1 " +
                                        " left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM " +
                                        " left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM " +
                                        " left join tbUserInfo t4 on t1.TECHMAN=t4.UserName " +
                                        " left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";

                }
                else
                {
                    sSql_1 = "select t1.CORPCODE,t1.CORPNAME,t1.POSTALCODE,t1.ADDRESS,year(t1.FIRSTBIRTHYEAR) as year,t2.ECONTYPENAME, t1.REGPRIN,t3.PRINCIPALUNITNAME,t1.LEGALMAN,t1.LEGALMANDUTY,t1.COPRCMAN,t1.CORPDMANDUTY, t1.LICENSENUM,t1.TECHMAN,t5.TechTitleName as TechManTitle  from tbCorpbasicinfo t1 " +
                                        " left join TBECONTYPEDIC t2 on t1.ECONTYPENUM=t2.ECONTYPENUM " +
                                        " left join TBPRINCIPALUNITDIC t3 on t1.PRINCIPALUNITNUM=t3.PRINCIPALUNITNUM " +
                                        " left join tbUserInfo t4 on t1.TECHMAN=t4.UserName " +
                                        " left join tbTechTitleDic t5 on t4.TechTitleNum=t5.TechTitleNum ";
                }

                cda.SelectCommand.CommandText = sSql_1;
                // The column order of this select matters, because the loop below turns each
                // column index into an AlterItemNum.
                m_UserInfo.DataAdapterFill(cda, ds, "tbCorpBasicInfo");

                if (ds.Tables["tbCorpBasicInfo"].Rows.Count > 0)
                {
                    // Uses only the first row and writes one item row per column, with
                    // AlterPrevious set to that column's text. With the 15 columns selected,
                    // indexes 0–11 become items 1–12 and indexes 12–14 become items 14–16, which
                    // leaves item 13 for the certificate codes inserted next.
                    for (iCount = 0; iCount < ds.Tables["tbCorpBasicInfo"].Columns.Count; iCount++)
                    {
                        // Max is read again on every pass because the previous insert raised it.
                        // This depends on the command seeing its own uncommitted rows inside the
                        // transaction.
                        cmd.CommandText = "select max(AlterNum) from tbAptitudeCertAlter";
                        obj = cmd.ExecuteScalar();
                        if ((obj != null) && (obj != DBNull.Value) && (int.Parse(obj.ToString()) > 0))
                            sAlterNum = (int.Parse(obj.ToString()) + 1).ToString();
                        else
                            sAlterNum = "1";
                        if (iCount > 11) // 法定代表人下面是技术负责人，里面已经存放TechManTitle
                        {
                            sSql = "Insert Into tbAptitudeCertAlter (AlterNum,UpFileNum,AlterItemNum,AlterPrevious)    values('" + sAlterNum + "','" + str_UpFileId + "','" + Convert.ToString(iCount + 2) + "','" + SqlText(ds.Tables["tbCorpBasicInfo"].Rows[0][iCount].ToString()) + "')";
                            cmd.CommandText = sSql;
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            sSql = "Insert Into tbAptitudeCertAlter (AlterNum,UpFileNum,AlterItemNum,AlterPrevious)    values('" + sAlterNum + "','" + str_UpFileId + "','" + Convert.ToString(iCount + 1) + "','" + SqlText(ds.Tables["tbCorpBasicInfo"].Rows[0][iCount].ToString()) + "')";
                            cmd.CommandText = sSql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                
                sSql_2 = "select certcode from TBCORPCERTINFO";
                cda.SelectCommand.CommandText = sSql_2;
                // Each certificate code becomes its own row with item 13, so a company with three
                // certificates gets three item-13 rows.
                m_UserInfo.DataAdapterFill(cda, ds, "TBCORPCERTINFO");
                if (ds.Tables["TBCORPCERTINFO"].Rows.Count > 0)
                {
                    for (iCount = 0; iCount < ds.Tables["TBCORPCERTINFO"].Rows.Count; iCount++)
                    {
                        cmd.CommandText = "select max(AlterNum) from tbAptitudeCertAlter";
                        obj = cmd.ExecuteScalar();
                        
                        if ((obj != null) && (obj != DBNull.Value) && (int.Parse(obj.ToString()) > 0))
                            sAlterNum = (int.Parse(obj.ToString()) + 1).ToString();
                        else
                            sAlterNum = "1";
                        sSql = "Insert Into tbAptitudeCertAlter (AlterNum,UpFileNum,AlterItemNum,AlterPrevious)    values('" + sAlterNum + "','" + str_UpFileId + "',13,'" + SqlText(ds.Tables["TBCORPCERTINFO"].Rows[iCount][0].ToString()) + "')";
                        cmd.CommandText = sSql;
                        cmd.ExecuteNonQuery();
                    }
                }

                sSql_2 = "Select FullCorpCode from tbCorpBasicInfo";
                cmd.CommandText = sSql_2;
                // ExecuteScalar returns FullCorpCode from the first row only. When there is no row
                // or the value is null, str_MemoCode stays empty and the memo is inserted with an
                // empty barcode.
                obj = cmd.ExecuteScalar();
                if ((obj != null) && (obj != DBNull.Value))
                {
                    str_MemoCode = obj.ToString() + DateTime.Now.ToString("yyyyMM") + "60";
                    // The sequence number is one more than the count of existing barcodes that
                    // contain the prefix anywhere (LIKE '%prefix%').
                    sSql_2 = "Select count(*)+1 from TBAPTITUDECERTMEMO where BarCode like '%" + SqlText(str_MemoCode) + "%' ";
                    cmd.CommandText = sSql_2;
                    obj = cmd.ExecuteScalar();
                    // Pads the sequence to six digits: 3 becomes "000003", 45 becomes "000045" and
                    // 120 becomes "000120". Values above 999 keep the three-zero branch, so 1500
                    // becomes "0001500", which is seven digits.
                    if (Convert.ToInt32(obj) < 10)
                    {
                        str_MemoCode = str_MemoCode + "00000" + obj.ToString();
                    }
                    else if (Convert.ToInt32(obj) >= 10 && Convert.ToInt32(obj) <= 99)
                    {
                        str_MemoCode = str_MemoCode + "0000" + obj.ToString();
                    }
                    else
                    {
                        str_MemoCode = str_MemoCode + "000" + obj.ToString();
                    }
                }

                cmd.CommandText = "select max(MemoNum) from tbAptitudecerTmemo";
                obj = cmd.ExecuteScalar();

                if ((obj != null) && (obj != DBNull.Value) && (int.Parse(obj.ToString()) > 0))
                    sParam = (int.Parse(obj.ToString()) + 1).ToString();
                else
                    sParam = "1";

                // Contact fields start empty and LinkDate is set to today; SaveBianGeng fills in
                // the contact details later.
                sSql = "insert into tbAptitudecerTmemo(MemoNum,UpfileNum, LinkMan,LinkPhone,LinkDate,barcode) values('" + sParam + "','" + str_UpFileId + "','','','" + DateTime.Now.ToString("yyyy-MM-dd") +"','"+ SqlText(str_MemoCode) +"')";
                cmd.CommandText = sSql;
                cmd.ExecuteNonQuery();

                // Commit happens only after the header, all item rows and the memo are inserted.
                trans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Rollback undoes every insert; the caller gets false and the exception text.
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so the connection is always closed.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                if (trans != null) trans.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                trans = null;
                dr = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region 特征文件详细信息   GetCertAlterDataSet
        /// <summary>特征文件详细信息
        /// </summary>
        /// <param name="strUpFileNum">特征文件ID</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>
        public DataSet GetCertAlterDataSet(string strUpFileNum, out string strErrMsg)
        {
            // Fills one DataSet with five tables: non-certificate items, certificate items (item
            // 13), the principal-unit and economic-type lookups, and the memo row. SaveBianGeng
            // reads back the first two by these exact table names.
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter cda = null;
            string sSql_1 = "select *,tbAlterItemDic.alteritemname from tbAptitudeCertAlter left join tbAlterItemDic on "
                              + "  tbAptitudeCertAlter.alteritemnum= tbAlterItemDic.alteritemnum  where tbAptitudeCertAlter.alteritemnum<>13 "
                                  + "  and upfilenum={0}";
            string sSql_2 = "select *,tbAlterItemDic.alteritemname  from tbAptitudeCertAlter "
                                + " left join tbAlterItemDic on   tbAptitudeCertAlter.alteritemnum= tbAlterItemDic.alteritemnum   "
                                + "  where tbAptitudeCertAlter.alteritemnum=13 "
                                      + "  and upfilenum={0}";
            string sSql_3 = "select * from TBPRINCIPALUNITDIC";
            // Economic types whose PARENTECONNUM is -1 are left out, and the rest are ordered by
            // number.
            string sSql_5 = "select * from tbecontypeDic where PARENTECONNUM <> -1 order by econtypenum";
            string sSql_6 = "select * from tbAptitudecerTmemo where upfilenum={0}";

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return null;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cda = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                // The id is parsed once and reused in three queries; non-numeric input throws and
                // ends up as a null result with a message.
                string sUpFileNum = SqlNumber(strUpFileNum);
                cda.SelectCommand.CommandText = string.Format(sSql_1, sUpFileNum);
                m_UserInfo.DataAdapterFill(cda,ds, "tbAptitudeCertAlter");

                cda.SelectCommand.CommandText = string.Format(sSql_2, sUpFileNum); 
                m_UserInfo.DataAdapterFill(cda,ds, "tbAptitudeCertAlter_cert");

                cda.SelectCommand.CommandText = sSql_3;
                m_UserInfo.DataAdapterFill(cda,ds, "TBPRINCIPALUNITDIC");

                cda.SelectCommand.CommandText = sSql_5;
                m_UserInfo.DataAdapterFill(cda,ds, "tbecontypeDic");

                cda.SelectCommand.CommandText = string.Format(sSql_6, sUpFileNum);
                m_UserInfo.DataAdapterFill(cda, ds, "tbAptitudecerTmemo");
                return ds;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                ds = null;

                m_UserInfo.CloseDbDataAdapter(cda);
                m_UserInfo.CloseConnection();
                cda = null;
            }

        }
        #endregion

        #region 保存  SaveBianGeng
        /// <summary>保存
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="strUpFileNum">特征文件ID</param>
        /// <param name="str1">联系人</param>
        /// <param name="str2">联系电话</param>
        /// <param name="str3">联系时间</param>
        /// <param name="str4">备注</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>
        public bool SaveBianGeng(DataSet ds, string strUpFileNum,string str1,string str2,string str3,string str4, out string strErrMsg)
        {
            // Expects a DataSet shaped like GetCertAlterDataSet's, with both item tables and their
            // alternum and alterafter columns; a missing table throws and everything is rolled
            // back.
            strErrMsg = "";
            BelralinDataAdapter cda = null;
            BelralinTransaction trans = null;
            BelralinCommand cmd = null;
            object obj = null;
            string sAlterPrevious = "";
            string sAlterAfter = "";
            string sAlterItemNum = "";

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            string sql_1 = "update tbAptitudeCertAlter set alterafter='{1}' where alternum={0}";
            // str1 to str4 fill LinkMan, LinkPhone, LinkDate and Memo, in that order, on the memo
            // row for this record.
            string sql_2 = "update     tbAptitudecerTmemo set   LinkMan='{1}',LinkPhone='{2}',LinkDate='{3}',Memo='{4}' where upfilenum={0}";

            try
            {
                cmd = m_UserInfo.CreateCommand();
                cda = m_UserInfo.CreateDataAdapter(cmd);
                trans = m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;

                // Each row updates only AlterAfter on the record that matches its alternum;
                // AlterPrevious is never changed here.
                foreach (DataRow dr in ds.Tables["tbAptitudeCertAlter"].Rows)
                {
                    cmd.CommandText = string.Format(sql_1, SqlNumber(dr["alternum"].ToString()), SqlText(dr["alterafter"].ToString()));
                    cmd.ExecuteNonQuery();
                }

                foreach (DataRow dr in ds.Tables["tbAptitudeCertAlter_cert"].Rows)
                {
                    cmd.CommandText = string.Format(sql_1, SqlNumber(dr["alternum"].ToString()), SqlText(dr["alterafter"].ToString()));
                    cmd.ExecuteNonQuery();
                }

                cmd.CommandText = string.Format(sql_2, SqlNumber(strUpFileNum), SqlText(str1), SqlText(str2), SqlText(str3), SqlText(str4));
                cmd.ExecuteNonQuery();
   

                // Commit applies all item updates and the memo update at once, or none if any of
                // them failed.
                trans.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (trans != null)
                    trans.Rollback();
                strErrMsg = ex.Message;
                return false;

            }
            finally
            {
                if (trans != null) trans.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                trans = null;
                m_UserInfo.CloseConnection();

            }

        }
        #endregion




        #region 特征文件详细信息(打印)   GetCertAlterDataSet
        /// <summary>特征文件详细信息  前端资质证书变更
        /// </summary>
        /// <param name="strUpFileNum">特征文件ID</param>
        /// <param name="strErrMsg">返回错误信息</param>
        /// <returns></returns>
        public DataSet GetCertAlterDataSet_Print(string strUpFileNum,out bool IsSend, out string strErrMsg)
        {
            // IsSend stays false unless the send-time lookup at the end finds a value.
            IsSend = false;
            strErrMsg = "";
            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter cda = null;
            // Only items that have a non-empty AlterAfter are selected, meaning items that were
            // actually changed.
            string sqlStr = "select ALTERITEMNAME,ALTERPREVIOUS,ALTERAFTER  from tbAptitudeCertAlter t1 "
                       + " left join TBALTERITEMDIC t2 on t1.ALTERITEMNUM=t2.ALTERITEMNUM "
                       + " where UPFILENUM ={0} and (ALTERAFTER is not null and ALTERAFTER<>'')";
            string sqlStr1 = "select * from tbAptitudecerTmemo where upfilenum={0}";
            int iCount = 0;
            DataRow dr;

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return null;
            }
            try
            {
                cmd = m_UserInfo.CreateCommand();
                cda = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                string sUpFileNum = SqlNumber(strUpFileNum);
                cda.SelectCommand.CommandText = string.Format(sqlStr, sUpFileNum);
                m_UserInfo.DataAdapterFill(cda, ds, "tbAptitudeCertAlter");

                cda.SelectCommand.CommandText = string.Format(sqlStr1, sUpFileNum);
                m_UserInfo.DataAdapterFill(cda, ds, "tbAptitudecerTmemo");

                // An empty result gets 14 blank rows. Otherwise it gets as many blank rows as
                // count mod 14, so 17 rows gain 3 and 14 rows gain none.
                if (ds.Tables["tbAptitudeCertAlter"].Rows.Count != 0)
                {
                    if ((ds.Tables["tbAptitudeCertAlter"].Rows.Count % 14) != 0)
                    {
                        for (iCount = 1; iCount <= ds.Tables["tbAptitudeCertAlter"].Rows.Count%14; iCount++)
                        {
                            dr = ds.Tables["tbAptitudeCertAlter"].NewRow();
                            ds.Tables["tbAptitudeCertAlter"].Rows.Add(dr);
                        }
                    }
                }
                else
                {
                    for (iCount = 1; iCount <= 14; iCount++)
                    {
                        dr = ds.Tables["tbAptitudeCertAlter"].NewRow();
                        ds.Tables["tbAptitudeCertAlter"].Rows.Add(dr);
                    }
                }



                // IsSend becomes true when SENDSUCCESSTIME is non-null for this record.
                cda.SelectCommand.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", sUpFileNum);
                object obj= cda.SelectCommand.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                    IsSend = true;

                return ds;


            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (cmd != null) cmd.Dispose();
                cmd = null;
                ds = null;
                m_UserInfo.CloseDbDataAdapter(cda);
                m_UserInfo.CloseConnection();
                cda = null;
            }

        }
        #endregion

    }
}
