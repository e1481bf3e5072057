/*
 * Stores and reads certificate records that live as a row in tbOutProvince paired with a row in
 * tbUpfile under the same number, and reads the company's basic information. Every public method
 * opens the connection on the shared m_UserInfo, runs parameterised SQL, closes the connection in
 * finally, and reports failure through strErrMsg instead of throwing. Save inserts both rows in
 * one transaction and hands back the new number, which the other methods take as strUpFileNum.
 * UpdateSend stamps SENDSUCCESSTIME; GetSendTime reads that stamp, and once it is non-empty
 * TestDown refuses the record. BelralinDataAdapter wraps a command whose SelectCommand text is set
 * before a fill.
 */
using System;
using System.Data;
using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    public class FileUpClass
    {
        /// <summary>
        /// Shared by every method; each call pairs InitConnection with CloseConnection in its
        /// finally block, so no connection stays open between calls.
        /// </summary>
        private UserInfo m_UserInfo = null;
        public FileUpClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// Overwrites the review fields (content, manage title, department, censor date and status)
        /// of the tbOutProvince row whose OUTPROVINCENUM equals strUpFileNum. Returns true once the
        /// update runs, even if no row matched; returns false with the exception text on failure.
        /// </summary>
        public bool SaveDown(string Content,
            string MANAGETITLENAME,
            string OutManageDepart,
            string ManageContent,
            string CensorDate,
            string CensorStatusNum,
            string strUpFileNum,
            out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comTemp = null;
            string strSQL = "update tbOutProvince set Content=@Content,MANAGETITLENAME=@ManageTitleName,OutManageDepart=@OutManageDepart,ManageContent=@ManageContent,CensorDate=@CensorDate,CensorStatusNum=@CensorStatusNum where OUTPROVINCENUM=@OutProvinceNum ";
            // If the connection cannot open, InitConnection has already filled strErrMsg, so the
            // method returns without reaching try, and finally never runs.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comTemp = m_UserInfo.CreateCommand();
                comTemp.CommandText = strSQL;
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@Content", Content, -1));
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@ManageTitleName", MANAGETITLENAME, -1));
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@OutManageDepart", OutManageDepart, -1));
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@ManageContent", ManageContent, -1));
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@CensorDate", CensorDate, 2));
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@CensorStatusNum", CensorStatusNum, -1));
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum, -1));
                comTemp.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (comTemp != null) comTemp.Dispose();
                comTemp = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Fills one table named SQL_tbOutProvince with the matching row, including the stored file
        /// bytes in FileContent. Returns null if the connection fails or the query throws, with the
        /// reason in strErrMsg.
        /// </summary>
        public DataSet GetInfor(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comTemp = null;
            BelralinDataAdapter dpTemp = null;
            DataSet dsTemp = new DataSet();
            string strSQL = @"select OutProvinceNum,TitleName,ManageDepartName,CorpName,Content,OutManageDepart,
                                        CreateDate,BarCode,ManageTitleName,ManageContent,CensorDate,CensorStatusNum,PrintCount,FileName,FileContent 
                                        from tbOutProvince where OUTPROVINCENUM =@OutProvinceNum;";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comTemp = m_UserInfo.CreateCommand();
                // The parameter is bound to comTemp before the adapter is built around it; the
                // statement text is only set afterwards through SelectCommand.
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum, -1));
                dpTemp = m_UserInfo.CreateDataAdapter(comTemp);
                dsTemp = new DataSet();
                dpTemp.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(dpTemp, dsTemp, "SQL_tbOutProvince");
                return dsTemp;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dsTemp != null) dsTemp.Dispose();
                m_UserInfo.CloseDbDataAdapter(dpTemp);
                dpTemp = null;
                dsTemp = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Returns the send time as text, or "" when the row is missing, the column is NULL or the
        /// query fails; only strErrMsg tells a failure apart from "not sent yet".
        /// </summary>
        public string GetSendTime(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comTemp = null;
            object o = null;
            string strSQL = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM=@UpFileNum";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return "";
            try
            {
                comTemp = m_UserInfo.CreateCommand();
                comTemp.CommandText = strSQL;
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                 o= comTemp.ExecuteScalar();
                  // ExecuteScalar gives null when no row matches and DBNull.Value when the column
                  // is NULL; both are mapped to "".
                  if (o != null && o != DBNull.Value)
                    return o.ToString();
                  else
                      return "";
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return "";
            }
            finally
            {
                if (comTemp != null) comTemp.Dispose();
                comTemp = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Sets PrintCount on the tbOutProvince row to an absolute value; the caller supplies the
        /// new total rather than an increment.
        /// </summary>
        public bool UpdatePrintCount(string strUpFileNum,int count, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comTemp = null;
            string strSQL ;
            // count is an int, so it is written into the statement as digits, for example count 3
            // gives "PrintCount=3"; only the key travels as a parameter.
            strSQL="Update tbOutProvince set PrintCount="+count+" where OutProvinceNum=@OutProvinceNum";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comTemp = m_UserInfo.CreateCommand();
                comTemp.CommandText = strSQL;
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum, -1));
                comTemp.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return true;
            }
            finally
            {
                if (comTemp != null) comTemp.Dispose();
                comTemp = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Creates a new certificate: computes a barcode, picks the next upload number, optionally
        /// deletes the rows under the number passed in strNewUpFileNum, then inserts the tbUpfile
        /// and tbOutProvince rows. The deletes and the inserts share one transaction, so either all
        /// of them commit or all roll back. On success strNewUpFileNum is overwritten with the new
        /// number; on failure it keeps its input value.
        /// </summary>
        public bool Save(ref string strNewUpFileNum,string strFullCorpCode, string strID, string strTitle, string strDep, string strName, string con, string strGenTime, string strFileName ,byte[] buf, out string strErrMsg)
        {
            strErrMsg = "";
            string strUpFileNum;
            string strBarCode = "";
            #region SQL语句
            BelralinCommand comTemp = null;
            BelralinTransaction tran = null;
            object o=null;
            string strSQL = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values(@UpFileNum,@UpFileTypeNum,@UpFileName,@CreateDate,@UserNum);";
            // Both inserts run as one batch on the same command; the new tbOutProvince row starts
            // with PrintCount 0 and CensorStatusNum 0.
            strSQL += "insert into tbOutProvince(OutProvinceNum,TitleName,ManageDepartName,CorpName,Content,CreateDate,BarCode,PrintCount,CensorStatusNum,FileName,FileContent) values (@OutProvinceNum,@TitleName,@ManageDepartName,@CorpName,@Content,@CreateDate2,@BarCode,0 ,0,@FileName,@FileContent);";
            #endregion
            string strPt = "";
            // The barcode prefix is the company code, the current year and month as yyyyMM, and
            // the literal "70"; a six-digit serial is appended below.
            strBarCode = strFullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "70";
            string sqlc="Select Max(BarCode) from TBOUTPROVINCE where BarCode like @BarCodeLike";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comTemp = m_UserInfo.CreateCommand();
                comTemp.CommandText = sqlc;
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@BarCodeLike", strBarCode + "%", -1));
                o = comTemp.ExecuteScalar();
                      // The serial continues from the highest barcode sharing this prefix.
                      // Example: if the maximum is prefix+"000041", its last six characters parse
                      // to 41, increment to 42, and format as "000042". With no match, MAX returns
                      // NULL and the serial starts at "000001".
                      if (o == DBNull.Value)
                      {
                          strPt = "000001";
                      }
                      else
                      {
                          string code = o.ToString();
                          if (code == "")
                              strPt = "000001";
                          else
                          {
                              strPt = code.Substring(code.Length - 6, 6);
                              // If the last six characters are not digits, Convert.ToInt32 throws;
                              // the catch block then returns false before any transaction exists.
                              int i = Convert.ToInt32(strPt);
                              i++;
                              strPt = i.ToString("D6");
                              }
                      }
                      strBarCode += strPt;
                      // The transaction starts only after the barcode lookup, so that lookup runs
                      // outside it; every statement after this point is enlisted through
                      // comTemp.Transaction.
                      tran = m_UserInfo.BeginTransaction();
                      comTemp.Transaction = tran;
                        //取得最大的upfilenum
                        comTemp.CommandText = "select max(upfileNum) from tbupfile";
                        o= comTemp.ExecuteScalar();
                        // The new number is the current maximum plus one, for example 57 gives
                        // "58"; an empty table, a NULL maximum or a maximum of 0 or less gives
                        // "1". int.Parse throws on a non-numeric maximum, and the transaction is
                        // then rolled back.
                        if (o != null && o != DBNull.Value && int.Parse(o.ToString()) > 0)
                            strUpFileNum = (int.Parse(o.ToString()) + 1).ToString();
                        else
                            strUpFileNum = "1";

                        if (strNewUpFileNum !="" && strNewUpFileNum !="-1")//删除以前的垃圾数据，保留垃圾数据的个数是：1，最新存储数据的个数是0
                        {
                            // Parameters are never cleared on comTemp, so @BarCodeLike and
                            // @OldUpFileNum stay attached to every later statement in this method.
                            comTemp.Parameters.Add(m_UserInfo.CreateParamter("@OldUpFileNum", strNewUpFileNum, -1));
                            comTemp.CommandText ="delete from tbOutProvince where OutProvinceNum=@OldUpFileNum";
                            comTemp.ExecuteNonQuery();
                            comTemp.CommandText = "delete from tbupfile      where upfileNum=@OldUpFileNum";
                            comTemp.ExecuteNonQuery();
                        }

                        comTemp.CommandText = strSQL;
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                        // The same new number is used as UpFileNum in tbUpfile and as
                        // OutProvinceNum in tbOutProvince; that shared key is what the other
                        // methods look up.
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@UpFileTypeNum", 11, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", "出省证明" + strGenTime, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate", System.DateTime.Now, 2));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strID, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@TitleName", strTitle, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@ManageDepartName", strDep, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", strName, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@Content", con, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@CreateDate2", strGenTime, 2));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@FileName", strFileName, -1));
                        comTemp.Parameters.Add(m_UserInfo.CreateParamter("@FileContent", buf, 1));
                        comTemp.ExecuteNonQuery();
                        tran.Commit();
                        // Written only after Commit succeeds, so the caller sees the new number
                        // only when both rows exist.
                        strNewUpFileNum = strUpFileNum;
                        return true;
            }
            catch (Exception e)
            {
                // tran is still null if the failure came before BeginTransaction, for example in
                // the barcode lookup, so there is nothing to roll back.
                if (tran != null)
                    tran.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tran != null) tran.Dispose();
                tran = null;
                if (comTemp != null) comTemp.Dispose();
                comTemp = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Returns the first row of the company joined to its state entry, or null when the table
        /// is empty or the query fails. The left join keeps a company whose STATENUM has no
        /// dictionary entry, with STATENAME and STATENUM then NULL.
        /// </summary>
        public DataRow GetCorpInfor( ref string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comTemp = null;
            BelralinDataAdapter dpTemp = null;
            DataSet dsTemp = null;
            object o = null;
            string strSQL = "Select t1.FullCorpCode,t1.CORPNAME,t2.STATENAME,t2.STATENUM from tbCorpBasicInfo t1 left join TBSTATEDIC t2 on t1.STATENUM=t2.STATENUM;";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                comTemp = m_UserInfo.CreateCommand();
                dpTemp = m_UserInfo.CreateDataAdapter(comTemp);
                dsTemp = new DataSet();
                dpTemp.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(dpTemp, dsTemp, "tbCorp");
                if (dsTemp != null && dsTemp.Tables[0].Rows.Count>0)
                {
                    return dsTemp.Tables[0].Rows[0];
                }
                return null;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (dsTemp != null) dsTemp.Dispose();
                m_UserInfo.CloseDbDataAdapter(dpTemp);
                dpTemp = null;
                dsTemp = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Checks whether a record may be reported: it must not already have a send time, and its
        /// CorpName, Content and TitleName must be non-empty. Returns false with a message for the
        /// first failed check, and true when all pass.
        /// </summary>
        public bool TestDown(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comTemp = null;
            BelralinDataAdapter dpTemp = null;
            DataSet dsTemp = new DataSet();
            object o = null;
            string strSQL = "select * from tbOutProvince where OUTPROVINCENUM=@UpFileNum";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                comTemp = m_UserInfo.CreateCommand();
                comTemp.CommandText = "select SENDSUCCESSTIME from tbUpFile where UpFileNum=@UpFileNum";
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                o = comTemp.ExecuteScalar();
                // DBNull.Value.ToString() is "", so a NULL send time passes; only a row with a
                // non-empty SENDSUCCESSTIME blocks the record.
                if (o!=null && o.ToString()!="" )
                {
                    strErrMsg = "该数据已经上报，不能再次上报！";//"Reports have been sent to the data not be resend!";
                    return false;
                }
                // The adapter reuses comTemp, whose @UpFileNum parameter is still attached and
                // supplies the key for strSQL.
                dpTemp = m_UserInfo.CreateDataAdapter(comTemp);
                dsTemp = new DataSet();
                dpTemp.SelectCommand.CommandText = strSQL;
                m_UserInfo.DataAdapterFill(dpTemp, dsTemp, "tbOutProvince");
                // If no tbOutProvince row exists for the number, every field check is skipped and
                // the method still returns true.
                if (dsTemp != null && dsTemp.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = dsTemp.Tables[0].Rows[0];
                    if (dr["CorpName"] == DBNull.Value || dr["CorpName"].ToString() == "")
                    {
                        strErrMsg = "该出省证明企业名称为空，不能上报！";//" The provice certificate of the company name is blank and cannot be reported!";
                        return false;
                    }
                    if (dr["Content"] == DBNull.Value || dr["Content"].ToString() == "")
                    {
                        strErrMsg = "该出省证明标题为空，不能上报！";//" The provice certificate of the title is blank and cannot be reported!";
                        return false;
                    }
                    if (dr["TitleName"] == DBNull.Value || dr["TitleName"].ToString() == "")
                    {
                        strErrMsg = "该出省证明申请内容为空，不能上报！";//"The provice certificate of the application content is blank and cannot be reported!";
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (dsTemp != null) dsTemp.Dispose();
                m_UserInfo.CloseDbDataAdapter(dpTemp);
                dpTemp = null;
                dsTemp = null;
                m_UserInfo.CloseConnection();
            }
        }

        private string Check(string  s,string  s1,string s2)
        {
            return s;
        }
        /// <summary>
        /// Returns FullCorpCode from the first row of tbCorpBasicinfo, or "" when the table is
        /// empty, the value is NULL or the query fails.
        /// </summary>
        public string CheckFullcorpcode( out string strErrMsg)
        {
            #region
            strErrMsg = "";
            BelralinCommand comTemp = null;
            object o = null;
            string strSQL = "";

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return "";
            try
            {
                comTemp = m_UserInfo.CreateCommand();
                comTemp.CommandText = "Select FullCorpCode from tbCorpBasicinfo";
                o = comTemp.ExecuteScalar();
                if (o != null && o != DBNull.Value)
                    strSQL = o.ToString();
                return strSQL;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return "";
            }
            finally
            {
                if (comTemp != null) comTemp.Dispose();
                comTemp = null;
                m_UserInfo.CloseConnection();
            }

            #endregion

        }
        /// <summary>
        /// Marks the upload as sent by writing the current time at minute precision into
        /// SENDSUCCESSTIME; after this, TestDown rejects the same number.
        /// </summary>
        public bool UpdateSend(string strUpFileNum, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand comTemp = null;
     
            // The time is formatted into the statement text as 'yyyy-MM-dd HH:mm', for example
            // '2020-03-05 14:07', while the key travels as a parameter.
            string strSQL1 = string.Format("Update tbUpFile set SENDSUCCESSTIME='{0}' where UpFileNum=@UpFileNum", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                comTemp = m_UserInfo.CreateCommand();
                comTemp.CommandText = strSQL1;
                comTemp.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                comTemp.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (comTemp != null) comTemp.Dispose();
                comTemp = null;
                m_UserInfo.CloseConnection();
            }
        }
    }

     /// <summary>
    /// 产生sql查询时使用的数据适配器，设置它的select属性就能填充DataSet对象了
    /// </summary>
    public class BelralinDataAdapter : IDisposable
    {
        /// <summary>
        /// Exposed through SelectCommand; the caller sets its CommandText before filling, and
        /// Dispose releases it.
        /// </summary>
        private BelralinCommand m_BelralinCommand = null;
        private BelralinDataBase m_BelralinDataBase = null;

        /// <summary>
        /// Builds its own new command over the given database object.
        /// </summary>
        public BelralinDataAdapter(BelralinDataBase tempBelralinDataBase)
        {
            m_BelralinDataBase = tempBelralinDataBase;
            m_BelralinCommand = new BelralinCommand(tempBelralinDataBase);
        }

        /// <summary>
        /// Takes over the caller's command instead of creating one, so disposing this adapter also
        /// disposes that command.
        /// </summary>
        public BelralinDataAdapter(BelralinDataBase tempBelralinDataBase,
            BelralinCommand comm)
        {
            m_BelralinDataBase = tempBelralinDataBase;
            m_BelralinCommand = comm;
        } 

        public BelralinCommand SelectCommand
        {
            get
            {
                return m_BelralinCommand;
            }
        }

        #region release the unmanaged resource
        /// <summary>
        /// Disposes the held command and clears the reference; the database object is left
        /// untouched.
        /// </summary>
        public void Dispose()
        {
            m_BelralinCommand.Dispose();
            m_BelralinCommand = null;
        }
        #endregion

    }
}
