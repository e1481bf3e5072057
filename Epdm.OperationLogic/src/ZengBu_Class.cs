/*
 * Creates and maintains one supplement batch across several tables, working through the connection
 * and transaction helpers of a single UserInfo instance. LoadZengBu opens a transaction and
 * inserts three things: a tbUpFile row, one tbAptitudeCertSubJoin row for each certcode in
 * TBCORPCERTINFO, and one tbAptitudecerTmemo row carrying a generated barcode. It returns the new
 * upfile number, which the other methods filter on. GetZengBuDataSet reads the rows for editing,
 * SaveZengBu writes the edited fields back in a transaction, and GetZengBuDataSet_Print reads the
 * rows that have a reason, together with the company name and send status. Each public method
 * opens and closes the connection itself.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public class ZengBu_Class
    {
        /// <summary>
        /// Every method uses this instance: each public method calls InitConnection on it first and
        /// CloseConnection in its finally block.
        /// </summary>
        private UserInfo m_UserInfo = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ZengBu_Class()
        {
            m_UserInfo = UserInfo.CreateInstance();            
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Null becomes an empty string, so a missing value is written as an empty quoted
            // literal instead of raising an exception.
            if (value == null) return "";
            // Each single quote is doubled so the value stays inside the quotes the caller wraps
            // it in; for example it's becomes it''s.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 仅允许整数值拼入SQL
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            // Only text that parses as a 64-bit integer after trimming is written, re-rendered by
            // ToString, so " 42 " becomes 42. Null, empty, "4a" or out-of-range text all yield the
            // SQL keyword NULL, and an equality test against NULL then matches no row.
            if (value != null && long.TryParse(value.Trim(), out number)) return number.ToString();
            return "NULL";
        }

        /// <summary>
        /// 记载，增补办理材料内容
        /// </summary>
        /// <param name="strID">新增序号返回</param>
        /// <param name="strErrMsg">错误信息返回</param>  
        /// <returns>true 成功，false 失败</returns>
        public bool LoadZengBu(ref string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet oneDS = null;
            BelralinDataAdapter oneDA = null;
            BelralinTransaction oneTran = null;
            BelralinCommand oneCom = null;
            object oneObj;
            string newID = "";
            string newID2 = "";
            string newID3 = "";
            string strRarCode2 = "";
            string strSql = "";

            // If the connection cannot be opened, the method returns false with the message
            // InitConnection supplied, before any transaction exists.
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            try
            {
                oneCom = m_UserInfo.CreateCommand();
                oneDA = m_UserInfo.CreateDataAdapter(oneCom);
                oneDS = new DataSet();

                // Every read and insert below runs on this one command inside this transaction, so
                // a failure anywhere rolls back the upfile, subjoin and memo rows together.
                oneTran = m_UserInfo.BeginTransaction();
                oneCom.Transaction = oneTran;

                // The new key is the current maximum plus one, so a maximum of 41 gives 42. An
                // empty table (NULL maximum) or a maximum of zero or less starts at 1. A maximum
                // too large for int makes int.Parse throw, which leads to a rollback and a false
                // return.
                oneCom.CommandText = "select max(upfileNum) from tbupfile";
                oneObj =oneCom.ExecuteScalar();
                if (oneObj != null && oneObj != DBNull.Value && int.Parse(oneObj.ToString())>0)
                {
                    newID = (int.Parse(oneObj.ToString()) + 1).ToString();
                }
                else
                {
                    newID = "1";
                }
                // strID is set before the inserts, so after a failure the caller's variable still
                // holds this number although the rollback discarded the row.
                strID = newID;
                // The file name is a fixed text followed by today's date, and CreateDate uses the
                // same yyyy-MM-dd text.
                strSql = "Insert Into tbUpFile (upfilenum,UpFileTypeNum,UpfileName,CreateDate,UserNum)" +
                    "    values('" + newID + "',9,'资质证书增补" + DateTime.Now.ToString("yyyy-MM-dd")
                    + "','" + DateTime.Now.ToString("yyyy-MM-dd") + "','" + SqlText(m_UserInfo.UserID) + "')";

                oneCom.CommandText = strSql;
                oneCom.ExecuteNonQuery();

                // Every certcode in TBCORPCERTINFO is read with no filter, and each one gets its
                // own subjoin row tied to newID.
                strSql = "select certcode from TBCORPCERTINFO";
                oneDA.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(oneDA, oneDS, "TBCORPCERTINFO");
                if (oneDS.Tables["TBCORPCERTINFO"].Rows.Count > 0)
                {
                    for (int i = 0; i < oneDS.Tables["TBCORPCERTINFO"].Rows.Count; i++)
                    {
                        // The maximum is read again on each pass, so the row just inserted in this
                        // transaction is counted. With a maximum of 7 and three certificates, the
                        // keys are 8, 9 and 10.
                        oneCom.CommandText = "select max(subjoinnum) from tbAptitudeCertSubJoin";
                        oneObj = oneCom.ExecuteScalar();
                        if (oneObj != null && oneObj != DBNull.Value && int.Parse(oneObj.ToString())>0)
                        {
                            newID2 = (int.Parse(oneObj.ToString()) + 1).ToString();
                        }
                        else
                        {
                            newID2 = "1";
                        }
                        strSql = "Insert Into tbAptitudeCertSubJoin (SubJoinNum,UpFileNum,CertCode)" +
                            "    values('" + newID2 + "','" + newID + "','" + SqlText(oneDS.Tables["TBCORPCERTINFO"].Rows[i][0].ToString())
                            + "')";

                        oneCom.CommandText = strSql;
                        oneCom.ExecuteNonQuery();
                    }
                }

                // Only the first FullCorpCode returned is used. If it is NULL or there is no row,
                // strRarCode2 stays empty and the memo row gets an empty barcode.
                strSql = "Select FullCorpCode from tbCorpBasicInfo";
                oneCom.CommandText = strSql;
                oneObj = oneCom.ExecuteScalar();
                if (oneObj != null && oneObj != DBNull.Value)
                {
                    // The barcode prefix is the corporate code, then the current year and month,
                    // then the fixed digits 60.
                    strRarCode2 = oneObj.ToString() + DateTime.Now.ToString("yyyyMM") + "60";
                    // The sequence number is one more than the count of memo barcodes that contain
                    // the prefix anywhere in their text.
                    strSql = "Select count(*)+1 from TBAPTITUDECERTMEMO where BarCode like '%" + SqlText(strRarCode2) + "%' ";
                    oneCom.CommandText = strSql;
                    oneObj = oneCom.ExecuteScalar();
                    // Zero padding makes a six-digit suffix for counts below 1000: 3 becomes
                    // 000003, 45 becomes 000045 and 120 becomes 000120. From 1000 on, three zeros
                    // are still added, so 1234 becomes 0001234.
                    if (Convert.ToInt32(oneObj) < 10)
                    {
                        strRarCode2 = strRarCode2 + "00000" + oneObj.ToString();
                    }
                    else if (Convert.ToInt32(oneObj) >= 10 && Convert.ToInt32(oneObj) < 100)
                    {
                        strRarCode2 = strRarCode2 + "0000" + oneObj.ToString();
                    }
                    else
                    {
                        strRarCode2 = strRarCode2 + "000" + oneObj.ToString();
                    }                    
                }

                // The memo key follows the same maximum-plus-one rule as above. The contact fields
                // start empty and LinkDate is today.
                oneCom.CommandText = "select max(MemoNum) from tbAptitudecerTmemo";
                oneObj = oneCom.ExecuteScalar();
                if (oneObj != null && oneObj != DBNull.Value && int.Parse(oneObj.ToString())>0)
                {
                    newID3 = (int.Parse(oneObj.ToString()) + 1).ToString();
                }
                else
                {
                    newID3 = "1";
                }
                strSql = "insert into tbAptitudecerTmemo(MemoNum,UpfileNum, LinkMan,LinkPhone,LinkDate,barcode) " +
                    "values('" + newID3 + "','" + newID + "','','','" + DateTime.Now.ToString("yyyy-MM-dd")
                    + "','"+ SqlText(strRarCode2) + "')";
                oneCom.CommandText = strSql;
                oneCom.ExecuteNonQuery();              
                
                // The commit happens only after all inserts succeed, and the finally block still
                // runs after this return.
                oneTran.Commit();
                return true;
            }
            catch (Exception err)
            {
                // The transaction is null when CreateCommand, CreateDataAdapter or
                // BeginTransaction failed, so Rollback is guarded.
                if (oneTran !=null)
                {
                    oneTran.Rollback();
                }
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                // The finally block releases the transaction and command and closes the connection
                // on both the success path and the failure path.
                if (oneTran != null)
                {
                    oneTran.Dispose();
                }
                if (oneCom != null)
                {
                    oneCom.Dispose();
                }
                oneCom = null;
                oneTran = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// 获得增补办理材料的dataset
        /// </summary>
        /// <param name="strUpFileNum">上传序号</param>
        /// <param name="strErrMsg">错误信息返回</param>      
        /// <returns>Dataset</returns>
        public DataSet GetZengBuDataSet(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet oneDS = null;
            BelralinCommand oneCOM = null;
            BelralinDataAdapter oneDA = null;
            // Both queries embed the number through SqlNumber, so a non-numeric strUpFileNum gives
            // upfilenum=NULL and empty tables rather than an error.
            string strSql = "select * from tbAptitudeCertSubJoin  where  upfilenum=" + SqlNumber(strUpFileNum);
            string strSql2 = "select * from tbAptitudecerTmemo where upfilenum=" + SqlNumber(strUpFileNum);
            
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return null;
            try
            {
                oneCOM = m_UserInfo.CreateCommand();
                oneDA = m_UserInfo.CreateDataAdapter(oneCOM);
                oneDS = new DataSet();

                // One adapter is reused: its select text is replaced before each fill, and each
                // result lands under its own table name in the same DataSet.
                oneDA.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(oneDA, oneDS, "tbAptitudeCertSubJoin");
                oneDA.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(oneDA, oneDS, "tbAptitudecerTmemo");
                
                return oneDS;
            }
            catch (Exception err)
            {
                // On failure the method returns null and puts the message in strErrMsg, so callers
                // must test for null.
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (oneDS != null)
                {
                    oneDS.Dispose();
                }
                if (oneCOM != null)
                {
                    oneCOM.Dispose();
                }
                oneCOM = null;
                oneDS = null;
                m_UserInfo.CloseDbDataAdapter(oneDA);
                m_UserInfo.CloseConnection();
                oneDA = null;
            }
        }

        /// <summary>
        /// 保存增补办理内容
        /// </summary>
        /// <param name="ds">要保存的Dataset</param>
        /// <param name="strUpFileNum">上传序号</param>
        /// <param name="str1">联系人姓名</param>
        /// <param name="str2">联系电话</param>
        /// <param name="str3">联系日期</param>
        /// <param name="strErrMsg">错误信息返回</param>
        /// <returns>true 成功，false 失败</returns>
        public bool SaveZengBu(DataSet ds, string strUpFileNum, string str1, string str2, string str3,out string strErrMsg)
        {
            strErrMsg = "";
            BelralinDataAdapter oneDa = null;
            BelralinTransaction oneTran = null;
            BelralinCommand oneCom = null;

            if (m_UserInfo.InitConnection(out strErrMsg) == false) return false;

            // Placeholder {0} is the numeric key, filled through SqlNumber; {1} to {3} are quoted
            // text values, filled through SqlText.
            string strSql = "update tbAptitudeCertSubJoin set  SubJoinReason='{1}', SubJoinOriginalCertNum='{2}', SubJoinCopyCertNum='{3}'  where subjoinnum={0}";
            string strSql2="update     tbAptitudecerTmemo set    LinkMan='{1}',LinkPhone='{2}',LinkDate='{3}' " + 
         "    where upfilenum={0}";

            try
            {
                oneCom = m_UserInfo.CreateCommand();
                oneDa = m_UserInfo.CreateDataAdapter(oneCom);
                oneTran = m_UserInfo.BeginTransaction();
                oneCom.Transaction = oneTran;

                // Each row of the table named tbAptitudeCertSubJoin updates its own record by
                // SubJoinnum. If the table or one of the four columns is missing from ds, the call
                // throws and the catch rolls back everything.
                foreach (DataRow dr in ds.Tables["tbAptitudeCertSubJoin"].Rows)
                {
                    oneCom.CommandText = string.Format(strSql, SqlNumber(dr["SubJoinnum"].ToString()), SqlText(dr["SubJoinReason"].ToString()), SqlText(dr["SubJoinOriginalCertNum"].ToString()), SqlText(dr["SubJoinCopyCertNum"].ToString()));
                    oneCom.ExecuteNonQuery();
                }
                // The contact name, phone and date are written to every memo row with this upfile
                // number, and str3 is stored as text exactly as given.
                oneCom.CommandText = string.Format(strSql2, SqlNumber(strUpFileNum), SqlText(str1), SqlText(str2), SqlText(str3));
                oneCom.ExecuteNonQuery();
                
                // The row updates and the memo update commit together or, through the catch, roll
                // back together.
                oneTran.Commit();
                return true;
            }
            catch (Exception err)
            {
                if (oneTran != null) oneTran.Rollback();
                strErrMsg = err.Message;
               
                return false;
            }
            finally
            {
                if (oneTran != null) oneTran.Dispose();
                if (oneCom != null) oneCom.Dispose();
                oneCom = null;
                oneTran = null;
                m_UserInfo.CloseConnection();

            }
        }

        /// <summary>
        /// 获得增补办理材料的dataset
        /// </summary>
        /// <param name="strUpFileNum">上传序号</param>
        /// <param name="IsSend">是否已经发送</param>
        /// <param name="strErrMsg">错误信息返回</param>      
        /// <returns>Dataset</returns>
        public DataSet GetZengBuDataSet_Print(string strUpFileNum, out bool IsSend, out string strErrMsg)
        {
            IsSend = false;
            strErrMsg = "";
            DataSet oneDS = null;
            BelralinCommand oneCOM = null;
            BelralinDataAdapter oneDA = null;
            object oneObj = null;
            string strSql3 = "";
            // Only subjoin rows whose SubJoinReason is not NULL are read, so rows still lacking a
            // reason are left out of the print data.
            string strSql = "select CertCode,SubJoinOriginalCertNum,SubJoinCopyCertNum " + "   from tbAptitudeCertSubJoin  where UPFILENUM =" + SqlNumber(strUpFileNum) + " and (SubJoinReason is not null)";
            string strSql2 = "select * from tbAptitudecerTmemo where upfilenum=" + SqlNumber(strUpFileNum);
            
            if (m_UserInfo.InitConnection(out strErrMsg) == false) return null;
            try
            {
                oneCOM = m_UserInfo.CreateCommand();
                oneDA = m_UserInfo.CreateDataAdapter(oneCOM);
                oneDS = new DataSet();
                // The first corpname from tbCorpBasicInfo is copied into a corpname column on
                // every fetched subjoin row. It stays empty when that value is NULL or there is no
                // row.
                oneCOM.CommandText = "select corpname from tbCorpBasicInfo";
                oneObj=oneCOM.ExecuteScalar();
                if (oneObj != null && oneObj != DBNull.Value)
                    strSql3 = oneObj.ToString();

                oneDA.SelectCommand.CommandText = strSql;
                m_UserInfo.DataAdapterFill(oneDA, oneDS, "tbAptitudeCertSubJoin");
                // The column is added only when the query did not already return one.
                if (!oneDS.Tables["tbAptitudeCertSubJoin"].Columns.Contains("corpname"))
                    oneDS.Tables["tbAptitudeCertSubJoin"].Columns.Add("corpname", typeof(string));
                if (oneDS.Tables["tbAptitudeCertSubJoin"].Rows.Count != 0)
                {
                    for (int j = 0; j < oneDS.Tables["tbAptitudeCertSubJoin"].Rows.Count; j++)
                    {
                        oneDS.Tables["tbAptitudeCertSubJoin"].Rows[j]["corpname"] = strSql3;
                    }
                }
                oneDA.SelectCommand.CommandText = strSql2;
                m_UserInfo.DataAdapterFill(oneDA, oneDS, "tbAptitudecerTmemo");
                // Blank rows are appended after the corpname fill, so they carry no company name.
                // An empty table gets exactly 15 rows. Otherwise the number added equals the row
                // count modulo 15: 17 rows get 2 more, and 30 rows get none.
                if (oneDS.Tables["tbAptitudeCertSubJoin"].Rows.Count != 0)
                {
                    if (oneDS.Tables["tbAptitudeCertSubJoin"].Rows.Count % 15 != 0)
                    {
                        for (int ii = 1; ii <= oneDS.Tables["tbAptitudeCertSubJoin"].Rows.Count % 15; ii++)
                        {
                            DataRow dr = oneDS.Tables["tbAptitudeCertSubJoin"].NewRow();                           
                            oneDS.Tables["tbAptitudeCertSubJoin"].Rows.Add(dr);
                        }
                    }
                }
                else
                {
                    for (int ii = 1; ii <=15; ii++)
                    {
                        DataRow dr = oneDS.Tables["tbAptitudeCertSubJoin"].NewRow();                        
                        oneDS.Tables["tbAptitudeCertSubJoin"].Rows.Add(dr);
                    }
                }

                // IsSend becomes true only when this upfile has a non-NULL SENDSUCCESSTIME. A
                // missing row, a NULL value or a non-numeric number leaves it false.
                oneDA.SelectCommand.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", SqlNumber(strUpFileNum));
                object obj2 = oneDA.SelectCommand.ExecuteScalar();
                if (obj2 != null && obj2 != DBNull.Value)
                    IsSend = true;
                
                return oneDS;
            }
            catch (Exception err)
            {
                // Any failure, including one in the send-time read, returns null, and IsSend keeps
                // false.
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (oneDS != null)
                {
                    oneDS.Dispose();
                }
                if (oneCOM != null)
                {
                    oneCOM.Dispose();
                }
                oneCOM = null;
                oneDS = null;
                m_UserInfo.CloseDbDataAdapter(oneDA);
                m_UserInfo.CloseConnection();
                oneDA = null;
            }
        }

    }
}
