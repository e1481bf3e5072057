/*
 * Reads and writes work-achievement records for a user, copies chosen achievements into
 * aptitude-linked tables, loads dictionary tables into a cached DataSet, and packages an aptitude
 * filing for upload. Every public method follows the same pattern. It opens the shared connection
 * through m_UserInfo.InitConnection, builds SQL text with string.Format, and runs it through a
 * command or adapter made by m_UserInfo. It then closes the adapter and connection in a finally
 * block, so each call stands alone. Ids are checked by CheckNumericId or CheckNumericIdList before
 * they reach SQL, and failures come back through strErrMsg or progress text rather than as
 * exceptions.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Globalization;
using BelralinDataBaseProxy;
using Epdm.OperationLogic;
using Epdm.OperationLogic.EIReceiveService;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        #region "function ReadtbWorkAchInfoDetailData(string strUserId, out string strErrMsg)"

        /// <summary>
        /// Returns every tbWorkAch row whose usernum equals strUserId, plus the matching
        /// OpTypeName. It returns null with strErrMsg set if the connection cannot open, if
        /// strUserId is not numeric, or if the query fails.
        /// </summary>
        public DataTable ReadtbWorkAchInfoDetailData(string strUserId, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataTable tbWork = null;
            // The left join keeps achievements whose OpTypeNum has no dictionary entry; those rows
            // get a null OpTypeName.
            string strSql = " select   tbWorkAch.*,tbOpTypeDic.OpTypeName \r\n                                from tbWorkAch  \r\n                                left  join tbOpTypeDic  on tbWorkAch.OpTypeNum = tbOpTypeDic.OpTypeNum \r\n                                where usernum={0} ";
            // A failed open returns at once with the message InitConnection wrote, before the try,
            // so the finally cleanup does not run for this path.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                tempCommand = m_UserInfo.CreateCommand();
                tbWork = new DataTable();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempCommand);
                // CheckNumericId throws ArgumentException for a value like "12 or 1=1". The catch
                // turns that into strErrMsg, so no query is sent.
                tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strSql, CheckNumericId(strUserId));
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tbWork);

                return tbWork;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tbWork != null)
                    tbWork.Dispose();
                if (tempCommand != null)
                    tempCommand.Dispose();
                tempCommand = null;
                tbWork = null;
                // The adapter and connection are released on every exit path, including the
                // successful return above.
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }
        #endregion

        #region "function ReadProjectPlanInfoDiscDataSet(out string strErrMsg)"
        /// <summary>
        /// 读取数据字典DataSet(工程专业类别、行政区划代码）
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public Boolean ReadProjectPlanInfoDiscDataSet(out string strErrMsg)
        {
            // Loads the speciality and region dictionary tables into the shared m_UserInfo.DidscDS
            // under the names in strArryName. Tables already present are skipped, so repeated
            // calls only query what is missing.
            strErrMsg = "";
            BelralinCommand tempBelralinCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            // These strings are both the cache keys in DidscDS and the switch labels below, so a
            // new dictionary needs a name here and a matching case.
            string[] strArryName ={ "TBSPECIALITYDIC", "tbstatedic" };

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
            try
            {
                tempBelralinCommand = m_UserInfo.CreateCommand();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempBelralinCommand);
                foreach (string strName in strArryName)
                {
                    // A table that is already cached is not refilled. Changed dictionary data is
                    // only picked up if the table is removed from DidscDS first.
                    if (m_UserInfo.DidscDS.Tables.Contains(strName))
                        continue;

                    switch (strName)
                    {
                        case "TBSPECIALITYDIC":  //工程专业类别
                            tempBelralinDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
                            break;
                        case "tbstatedic":  //行政区划代码
                            tempBelralinDataAdapter.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
                            break;
                    }
                    // The one adapter is reused for both tables by swapping its SelectCommand text
                    // before each fill. The fill writes into the named table inside DidscDS.
                    m_UserInfo.DataAdapterFill(tempBelralinDataAdapter,m_UserInfo.DidscDS, strName);
                }
                // True is returned even when both tables were already cached and nothing was
                // queried.
                return true;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (tempBelralinCommand !=null)
                tempBelralinCommand.Dispose();
                tempBelralinCommand = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                tempBelralinDataAdapter = null;
                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        #region "function UpdateIntoAptitudeWorkAchData(string strUserId, string strUpFileID, string strAptitudeWorkAchIDArryList, out string strErrMsg)

        /// <summary>
        /// Replaces the achievement links for one aptitude filing (strUpFileID) and user. It
        /// deletes that pair's existing rows that carry a DeedNum, copies each listed tbWorkAch
        /// deed into tbAptitudeWorkAch under strUpFileID, then returns the pair's rows as they now
        /// stand.
        /// </summary>
        public DataTable UpdateIntoAptitudeWorkAchData(string strUserId, string strUpFileID, string strAptitudeWorkAchIDArryList, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataTable tbWork = null;
            object iMaxIndex;
            string strSql = "";

            // Only rows with a DeedNum are removed, so rows for this filing and user with a null
            // DeedNum survive the replace.
            string strSqlDelete = " delete      tbAptitudeWorkAch    where AptitudeNum={0} and  UserNum={1} and  DeedNum   is not   null  ";
            // Access and SQLite need the FROM keyword in DELETE. Other database types get the
            // shorter form above.
            if (m_UserInfo.DataType == DatabaseType.Access || DatabaseType.SQLite == m_UserInfo.DataType)
                strSqlDelete = " delete  from      tbAptitudeWorkAch    where AptitudeNum={0} and  UserNum={1} and  DeedNum   is not   null  ";

            // Most columns, UserNum included, are copied from the tbWorkAch row with DeedNum {2}.
            // Only the new id {0} and the filing number {1} come from this method. A deed number
            // with no tbWorkAch row inserts nothing.
            string strSqlInsert = "insert into tbAptitudeWorkAch(AptitudeWorkAchID,DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,AptitudeNum,level) select          {0},DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,{1},level from tbWorkAch where DeedNum={2}";

            // The final read filters on UserNum as stored in tbAptitudeWorkAch, which comes from
            // the copied tbWorkAch rows, not from strUserId.
            string strSqlSelect = "select * from tbAptitudeWorkAch   where AptitudeNum={0} and  UserNum={1}    ";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                tempCommand = m_UserInfo.CreateCommand();
                tbWork = new DataTable();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempCommand);


                // Both ids are checked before the delete runs. A bad value throws, the catch
                // reports it, and nothing is deleted.
                CheckNumericId(strUpFileID);
                CheckNumericId(strUserId);
                tempCommand.CommandText = string.Format(strSqlDelete, strUpFileID, strUserId);
                tempCommand.ExecuteNonQuery();
                // An empty list means "clear the links". The delete has already run, so the method
                // returns the remaining rows. A null list passes this test and throws in Split,
                // which the catch reports.
                if (strAptitudeWorkAchIDArryList!="")
                {
                    // Each item is checked just before its own insert. In "5,x,7" deed 5 is copied
                    // before "x" throws, and the earlier delete and inserts are not undone.
                    string[] arryDeedNum = strAptitudeWorkAchIDArryList.Split(',');
                    for (int i = 0; i < arryDeedNum.Length; i++)
                    {
                        CheckNumericId(arryDeedNum[i]);
                        // The next id is read again for every deed, so each insert sees the row
                        // added by the previous one.
                        tempCommand.CommandText = "select max(AptitudeWorkAchID) from tbAptitudeWorkAch ";
                        iMaxIndex = tempCommand.ExecuteScalar();

                        // If the max is 41, the new id is "42". An empty table (DBNull), a null
                        // result, or a max of 0 or below all give "1".
                        if (iMaxIndex != null && iMaxIndex != DBNull.Value && int.Parse(iMaxIndex.ToString())> 0)
                            iMaxIndex = (int.Parse(iMaxIndex.ToString()) + 1).ToString();
                        else
                            iMaxIndex = "1";
                        strSql = string.Format(strSqlInsert, iMaxIndex.ToString(), strUpFileID, arryDeedNum[i].ToString());
                        // The id, filing number and deed number are placed into the INSERT ...
                        // SELECT, so one call copies at most the rows matching that DeedNum.
                        tempCommand.CommandText = string.Format(strSqlInsert, iMaxIndex.ToString(), strUpFileID, arryDeedNum[i].ToString());
                        tempCommand.ExecuteNonQuery();
                    }
                }
                strSql = string.Format(strSqlSelect, strUpFileID, strUserId);
                // The same adapter that owns tempCommand is reused for the read-back after the
                // delete and inserts.
                tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strSqlSelect, strUpFileID, strUserId);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tbWork);

                return tbWork;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tbWork != null)
                    tbWork.Dispose();
                if (tempCommand != null)
                    tempCommand.Dispose();
                tempCommand = null;
                tbWork = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }
        #endregion

        #region "function SelectWorkAchData(string strAptitudeWorkAchIDArryList, out string strErrMsg)"
        /// <summary>  
        /// 读取 tbWorkAch
        /// </summary>
        /// <param name="strAptitudeWorkAchIDArryList"></param>
        /// <param name="strErrMsg"></param>
        /// <returns>tbWorkAch table</returns>
        public DataTable SelectWorkAchData(string strAptitudeWorkAchIDArryList, out string strErrMsg)
        {
            // Returns the tbWorkAch rows whose DeedNum is in a comma-separated list, with the
            // op-type name joined from tbOpTypeDic.
            strErrMsg = "";
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataTable tbWork = null;
            object iMaxIndex;
            string strSql = "";

            // The list is placed inside IN ( ... ) as is. With "3,8" the query ends in "where
            // DeedNum in (3,8)".
            string strSqlInsert = "select DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,                                                            DWorkPhaseNum,Authenticator,LinkPhone,corpname,level,IsProOuter,FinishCorpStateName,TitleLevel,ProjectAddress,ZJBSerialNumber,\r\n                                                TradeBoundNum,tbWorkAch.OpTypeNum ,tbOpTypeDic.OpTypeName  \r\n                                        from tbWorkAch \r\n                                        left  join tbOpTypeDic  on tbWorkAch.OpTypeNum = tbOpTypeDic.OpTypeNum \r\n                                         where DeedNum in ({0})";


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                tempCommand = m_UserInfo.CreateCommand();
                tbWork = new DataTable();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempCommand);
                    // CheckNumericIdList rejects null, an empty string, and any empty or
                    // non-numeric item. For example, "3,,8" fails on its empty middle item and the
                    // call returns null with the message.
                    tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strSqlInsert, CheckNumericIdList(strAptitudeWorkAchIDArryList));
                    m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tbWork);

                return tbWork;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tbWork != null)
                    tbWork.Dispose();
                if (tempCommand != null)
                    tempCommand.Dispose();
                tempCommand = null;
                tbWork = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }
        #endregion


        /// <summary>
        /// Same lookup by a DeedNum list as SelectWorkAchData, but with a shorter column set and no
        /// op-type join, so OpTypeName is not in the result.
        /// </summary>
        public DataTable YTHYTHSelectWorkAchData1(string strAptitudeWorkAchIDArryList, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataTable tbWork = null;
            object iMaxIndex;
            string strSql = "";

            string strSqlInsert = "select           DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,level,IsProOuter from tbWorkAch where DeedNum in ({0})";


            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                tempCommand = m_UserInfo.CreateCommand();
                tbWork = new DataTable();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempCommand);
                // The list goes through the same CheckNumericIdList check before it is formatted
                // into the IN clause.
                tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strSqlInsert, CheckNumericIdList(strAptitudeWorkAchIDArryList));
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tbWork);

                return tbWork;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tbWork != null)
                    tbWork.Dispose();
                if (tempCommand != null)
                    tempCommand.Dispose();
                tempCommand = null;
                tbWork = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }
        /// <summary>
        /// Throws ArgumentException unless the whole string parses as a decimal under the invariant
        /// culture. On success it returns the input unchanged, so callers can check and format in
        /// one expression.
        /// </summary>
        private static string CheckNumericId(string strValue)
        {
            decimal dValue;
            // Allowed: surrounding spaces, a leading sign and a decimal point. " -3.5 " passes.
            // "1,000", "1e3", "" and null all fail, because thousands separators and exponents are
            // not in the style flags.
            if (strValue == null || !decimal.TryParse(strValue, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue))
                throw new ArgumentException("编号格式不正确：" + strValue);
            return strValue;
        }

        /// <summary>
        /// Splits on commas and checks each item with CheckNumericId. Null throws here, and so does
        /// "", because splitting it yields one empty item.
        /// </summary>
        private static string CheckNumericIdList(string strList)
        {
            if (strList == null)
                throw new ArgumentException("编号格式不正确");
            // Any bad item throws before anything is returned, so callers get either the original
            // list or an exception.
            foreach (string strItem in strList.Split(','))
                CheckNumericId(strItem);
            return strList;
        }

        #region "GetAptitudeID(out string strErrMsg)"
        /// <summary>
        /// Returns max(AptitudeWorkAchID)+1 from tbAptitudeWorkAch as a string, or null with
        /// strErrMsg on failure.
        /// </summary>
        public string GetAptitudeID(out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataTable tbWork = null;
            object iMaxIndex;
            string strSql = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                
                tempCommand = m_UserInfo.CreateCommand();
                // Nothing is inserted or reserved here. Two calls with no insert between them
                // return the same value.
                tempCommand.CommandText = "select max(AptitudeWorkAchID) from tbAptitudeWorkAch";
                iMaxIndex = tempCommand.ExecuteScalar();
                // An empty table gives "1" and a max of 41 gives "42". Unlike the insert loops
                // above, there is no check for values of 0 or below, so a max of -5 gives "-4".
                if (iMaxIndex != null && iMaxIndex != DBNull.Value)
                    iMaxIndex = int.Parse(iMaxIndex.ToString()) + 1;
                else
                    iMaxIndex = 1;
                return iMaxIndex.ToString();
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tbWork != null)
                    tbWork.Dispose();
                if (tempCommand != null)
                    tempCommand.Dispose();
                tempCommand = null;
                tbWork = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }
        #endregion

        #region "function YTHReadtbAptitudeWorkAchInfoDetailData(string strUserId,string strUpFileID, out string strErrMsg)"

        /// <summary>
        /// Reads the YTH_tbAptitudeWorkAch rows for one user and filing number. Both ids are
        /// checked as numeric before the query is built.
        /// </summary>
        public DataTable YTHReadtbAptitudeWorkAchInfoDetailData(string strUserId, string strUpFileID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataTable tbWork = null;
            // {0} is the user number and {1} is the filing number, in the same order as the
            // arguments formatted below.
            string strSql = " select   * from YTH_tbAptitudeWorkAch   where usernum={0} and  AptitudeNum={1}   ";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                tempCommand = m_UserInfo.CreateCommand();
                tbWork = new DataTable();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempCommand);
                tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strSql, CheckNumericId(strUserId), CheckNumericId(strUpFileID));
                string strtemh= string.Format(strSql, strUserId, strUpFileID);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tbWork);

                return tbWork;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tbWork != null)
                    tbWork.Dispose();
                if (tempCommand != null)
                    tempCommand.Dispose();
                tempCommand = null;
                tbWork = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }
        #endregion

        #region "function YTHUpdateIntoAptitudeWorkAchData(string strUserId, string strUpFileID, string strAptitudeWorkAchIDArryList, out string strErrMsg)

        /// <summary>
        /// Same delete, copy and read-back sequence as UpdateIntoAptitudeWorkAchData, but it writes
        /// to YTH_tbAptitudeWorkAch. The source rows still come from tbWorkAch.
        /// </summary>
        public DataTable YTHUpdateIntoAptitudeWorkAchData(string strUserId, string strUpFileID, string strAptitudeWorkAchIDArryList, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            DataTable tbWork = null;
            object iMaxIndex;
            string strSql = "";

            // As in the non-YTH version, rows with a null DeedNum are kept. Access and SQLite get
            // the form with FROM on the next line.
            string strSqlDelete = " delete      YTH_tbAptitudeWorkAch    where AptitudeNum={0} and  UserNum={1} and  DeedNum   is not   null  ";
            if (m_UserInfo.DataType == DatabaseType.Access || DatabaseType.SQLite == m_UserInfo.DataType)
                strSqlDelete = " delete  from      YTH_tbAptitudeWorkAch    where AptitudeNum={0} and  UserNum={1} and  DeedNum   is not   null  ";

            // The column list matches the non-YTH insert, and the new id comes from the max over
            // YTH_tbAptitudeWorkAch, not tbAptitudeWorkAch.
            string strSqlInsert = "insert into YTH_tbAptitudeWorkAch(AptitudeWorkAchID,DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,AptitudeNum,level) select          {0},DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,OpNum,DWorkPhaseNum,Authenticator,LinkPhone,corpname,{1},level  from tbWorkAch where DeedNum={2}";

            string strSqlSelect = "select * from YTH_tbAptitudeWorkAch   where AptitudeNum={0} and  UserNum={1}    ";

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }

            try
            {
                tempCommand = m_UserInfo.CreateCommand();
                tbWork = new DataTable();
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempCommand);


                // The ids are checked before the delete, so invalid input leaves the table
                // untouched.
                CheckNumericId(strUpFileID);
                CheckNumericId(strUserId);
                tempCommand.CommandText = string.Format(strSqlDelete, strUpFileID, strUserId);
                tempCommand.ExecuteNonQuery();
                // An empty list only clears the links. Each listed deed is then checked and
                // inserted one at a time, with no rollback if a later item fails.
                if (strAptitudeWorkAchIDArryList != "")
                {
                    string[] arryDeedNum = strAptitudeWorkAchIDArryList.Split(',');
                    for (int i = 0; i < arryDeedNum.Length; i++)
                    {
                        CheckNumericId(arryDeedNum[i]);
                        tempCommand.CommandText = "select max(AptitudeWorkAchID) from YTH_tbAptitudeWorkAch ";
                        iMaxIndex = tempCommand.ExecuteScalar();

                        // A max of 41 gives "42". A null, DBNull, or non-positive max restarts at
                        // "1".
                        if (iMaxIndex != null && iMaxIndex != DBNull.Value && int.Parse(iMaxIndex.ToString()) > 0)
                            iMaxIndex = (int.Parse(iMaxIndex.ToString()) + 1).ToString();
                        else
                            iMaxIndex = "1";
                        strSql = string.Format(strSqlInsert, iMaxIndex.ToString(), strUpFileID, arryDeedNum[i].ToString());
                        tempCommand.CommandText = string.Format(strSqlInsert, iMaxIndex.ToString(), strUpFileID, arryDeedNum[i].ToString());
                        tempCommand.ExecuteNonQuery();
                    }
                }
                strSql = string.Format(strSqlSelect, strUpFileID, strUserId);
                // The read-back uses the same filing and user filter as the delete, so the caller
                // sees the rows that survived plus the ones just inserted.
                tempBelralinDataAdapter.SelectCommand.CommandText = string.Format(strSqlSelect, strUpFileID, strUserId);
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tbWork);

                return tbWork;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (tbWork != null)
                    tbWork.Dispose();
                if (tempCommand != null)
                    tempCommand.Dispose();
                tempCommand = null;
                tbWork = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
        }
        #endregion
        #region "function ReadDynamicCheckDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, string strUpFileTypeNum, int IsCheckUser, int nSendDest, string strOwnerCity, QEIDownLoadDataState tempQEIDownLoadDataState)"
        /// <summary>
        /// 读取资质动态核查以及企业核查信息集合
        /// </summary>
        /// <param name="iSendType"></param>
        /// <param name="strDestDir"></param>
        /// <param name="strUpFileNum"></param>
        /// <param name="strUpFileTypeNum"></param>
        /// <param name="IsCheckUser"></param>
        /// <param name="nSendDest"></param>
        /// <param name="strOwnerCity"></param>
        /// <returns></returns>
        public Boolean ReadDynamicCheckDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, string strUpFileTypeNum, int IsCheckUser, int nSendDest, string strOwnerCity, 
            QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            string strErrMsg = "";
            string strFileName = "";
            string strCorpName = "";
            string strCorpCode = "";

            // The first two characters of FullCorpCode pick the filing kind. "16" gives the [KH]
            // variant and "20" the [GH] variant. This runs before the try, so a code shorter than
            // two characters throws straight to the caller.
            string currApply = m_UserInfo.FullCorpCode.Substring(0, 2);
            DataSet tempDataSet = null;
            BelralinCommand tempCommand = null;
            BelralinDataAdapter tempBelralinDataAdapter = null;
            byte[] gs = null;
            // These queries are built by concatenation before strUpFileNum is checked. None of
            // them runs until CheckNumericId passes inside the try.
            string strSelect1 = " select FullCorpCode,t1.* from tbAptitude t1,tbCorpBasicInfo where AptitudeNum =" + strUpFileNum;
            string strSelect2 = "select t2.FullCorpCode,t1.* from tbAptitudeBasicInfo t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSelect3 = "select t2.FullCorpCode,t1.* from tbAptitudeRegPeople t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSelect4 = "select t2.FullCorpCode,t1.* from tbAptitudeTech      t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSelect5 = "select t2.FullCorpCode,t1.* from tbAptitudePeople    t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSelect6 = "select t2.FullCorpCode,t1.* from tbAptitudeDynamicCheckCert    t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSelect7 = "select t2.FullCorpCode,t1.* from tbAptitudeProject   t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSelect8 = "select t2.FullCorpCode,t1.* from tbTradeComp        t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSelect9 = "select t2.FullCorpCode,t1.* from tbUserOwner        t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            // strSelect20 and strSelect22 have no AptitudeNum filter, so they read certificate
            // rows for every corp row rather than for this filing.
            string strSelect20 = "select t2.FULLCORPCODE,t1.* from tbCorpCertInfo t1,tbCorpBasicInfo t2 where t1.certtypenum<>'901'";
            string strSelect21 = "select t1.CorpBirthDate,t1.TechManTitle,t2.* from tbAptitudeBasicInfo t1,tbCorpBasicInfo t2 where t1.AptitudeNum =" + strUpFileNum;
            string strSelect22 = "select t2.FULLCORPCODE,t1.* from tbCertListInfo t1,tbCorpBasicInfo t2";
            string strSelect23 = "";
            // The image table is read only for the "16" prefix. For any other prefix strSelect23
            // stays empty and is never run.
            if (currApply == "16")
            {
                strSelect23 = "select * from tbAptitudeHnImg where AptitudeNum=" + strUpFileNum;

            }
            if (currApply == "16")
                tempQEIDownLoadDataState.SetDUpdateText("读取资质动态考核数据...\r\n");
            else if (currApply == "20")
                tempQEIDownLoadDataState.SetDUpdateText("读取企业核查申报数据...\r\n");

            // A failed open is reported through the progress text, and the method returns false
            // before the try.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                // This check guards both the UPDATE and every SELECT built above. A non-numeric
                // filing number throws into the catch, which reports it.
                CheckNumericId(strUpFileNum);
                tempCommand = m_UserInfo.CreateCommand();
                string strID = "";
                // Stores the send destination on the filing before it is read, so the packaged
                // tbAptitudeBasicInfo row already carries the new EISendDest.
                strID = "Update tbAptitudeBasicInfo   set EISendDest=" + nSendDest.ToString();
                // OwnerCity is written only when nSendDest is 1. Single quotes are doubled, so
                // "O'Hare" is stored as O''Hare in the literal, and a null city becomes an empty
                // string.
                if (nSendDest == 1)
                    strID = strID + string.Format(",OwnerCity='{0}'", (strOwnerCity ?? "").Replace("'", "''"));
                strID = strID + " where AptitudeNum=" + strUpFileNum;
                tempCommand.CommandText = strID;
                tempCommand.ExecuteNonQuery();
                tempCommand.CommandText = strSelect1;
                tempBelralinDataAdapter = m_UserInfo.CreateDataAdapter(tempCommand);

                // "table1" holds a single row whose only column carries the IsCheckUser flag. It
                // travels inside the same encrypted DataSet as the queried tables.
                tempDataSet = new DataSet();
                tempDataSet.Tables.Add(new DataTable("table1"));
                tempDataSet.Tables["table1"].Columns.Add("IsCheckUser", typeof(int));
                tempDataSet.Tables["table1"].Rows.Add(tempDataSet.Tables["table1"].NewRow());
                tempDataSet.Tables["table1"].Rows[0][0] = IsCheckUser;


                // One adapter fills each named table in turn by swapping its SelectCommand text.
                // The table names here are the names the packaged DataSet will carry.
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbAptitude");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect2;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbAptitudeBasicInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect3;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbAptitudeRegPeople");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect4;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbAptitudeTech");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect5;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbAptitudePeople");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect6;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbAptitudeDynamicCheckCert");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect7;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbAptitudeProject");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect8;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbTradeComp");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect9;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbUserOwner");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect20;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbCorpCertInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect21;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbCorpBasicInfo");
                tempBelralinDataAdapter.SelectCommand.CommandText = strSelect22;
                m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbCertListInfo");
                if (currApply == "16")
                {
                    tempBelralinDataAdapter.SelectCommand.CommandText = strSelect23;
                    m_UserInfo.DataAdapterFill(tempBelralinDataAdapter, tempDataSet, "tbAptitudeHnImg");
                }
                // Rows[0] assumes the filing has a basic-info row. With none, this throws and the
                // catch reports the message instead of building a file.
                strCorpName = tempDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["CorpName"].ToString();
                strCorpCode = tempDataSet.Tables["tbAptitudeBasicInfo"].Rows[0]["CorpCode"].ToString();
                // This check is on the corp name read from the filing, which the file name uses.
                if (strCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // The name is the trimmed corp name, {FullCorpCode}, the [KH] or [GH] tag, a
                // six-digit yyMMdd date and the filing number. For example, "Acme{160001}[KH]" +
                // date + "35.epk". For any other prefix the name stays empty.
                if (currApply == "16")
                {
                    strFileName = strCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[KH]" +
                        System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
                }
                else if (currApply == "20")
                {
                    strFileName = strCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[GH]" +
                        System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
                }
                if (currApply == "16" )
                {
                    tempQEIDownLoadDataState.SetDUpdateText("读取资质动态考核数据成功！\r\n");
                    tempQEIDownLoadDataState.SetDUpdateText("正在封包资质动态考核数据...\r\n");
                }
                else if (currApply == "20")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("读取企业核查申报数据成功！\r\n");
                    tempQEIDownLoadDataState.SetDUpdateText("正在封包企业核查申报数据...\r\n");
                }
                // The whole DataSet, including table1, is serialized and encrypted into gs. A null
                // result is treated as failure and its message is reported.
                gs = EncryptSymmetricDS(tempDataSet, out strErrMsg);
                if (gs == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                if (currApply == "16")
                    tempQEIDownLoadDataState.SetDUpdateText("封包资质动态考核数据成功...\r\n");
                else if (currApply == "20")
                    tempQEIDownLoadDataState.SetDUpdateText("封包企业核查申报数据成功...\r\n");

                // Send type 0 writes the package to disk and returns here. Any other value leaves
                // the try normally, so the finally closes the connection before the network path
                // below runs.
                if (iSendType == 0)
                {
                    // strDestDir is joined to the name by plain concatenation, so it must already
                    // end with a path separator. FileMode.Create overwrites a file of the same
                    // name.
                    FileStream tempFileStream = new FileStream(strDestDir + strFileName, FileMode.Create, FileAccess.Write);
                    tempFileStream.Write(gs, 0, gs.Length);
                    tempFileStream.Flush();
                    tempFileStream.Close();
                    tempFileStream.Dispose();

                    bool m_BOr = false;
                    // The disk send is recorded against the filing. A failure here is only
                    // reported, and the method still returns true because the file was written.
                    m_BOr = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg);
                    if (m_BOr == false)
                        tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("资质动态考核数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any exception from validation, the queries, encryption or file writing becomes
                // progress text and a false result.
                tempQEIDownLoadDataState.SetDUpdateText(e.Message + "\r\n");
                return false;
            }
            finally
            {
                // The DataSet is disposed here on every path. The network send below uses only the
                // bytes already held in gs.
                if (tempDataSet != null)
                    tempDataSet.Dispose();
                if (tempCommand != null)
                    tempCommand.Dispose();
                tempCommand = null;
                tempDataSet = null;
                m_UserInfo.CloseDbDataAdapter(tempBelralinDataAdapter);
                m_UserInfo.CloseConnection();
                tempBelralinDataAdapter = null;
            }
            // Only send type 1 reaches the service. Any other value that is not 0 falls to the
            // final else and returns true without sending anything.
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");
                bool check = false;
                // check becomes true only when the code prefix is one of the listed ones and
                // ServerIP contains one of that prefix's fixed host strings. GetServerUrl receives
                // that flag.
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.10") || m_UserInfo.ServerIP.Trim().Contains("receiver.example") || m_UserInfo.ServerIP.Trim().Contains("gateway.example"))
                        check = true;
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.20"))
                        check = true;
                }

                // A failure to resolve the receiving server is reported, and the packaged bytes
                // are dropped.
                Boolean m_blResult = GetServerUrl(check, out strErrMsg);
                if (m_blResult == false)
                {
                    gs = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }

                // PrjNum is set on the state object before it is handed to the async call as user
                // state, so the completion handler can tell which filing finished.
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;
                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");

                string strValidataCode;
                // The validation string joins FullCorpCode, CorpCode, RegCode and a fixed suffix
                // with semicolons, in that order.
                strValidataCode = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode + ";build1011";
                string strFlag = "";
                // The flag follows the same prefix rule as the file-name tag. Any other prefix
                // sends an empty flag.
                if (currApply == "16")
                    strFlag = "KH";
                else if (currApply == "20")
                    strFlag = "GH";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
                try
                {
                    // The outcome arrives later in tempEIReceiveService_ReceiveEIDataCompleted.
                    // True here only means the send was started, not that it was received.
                    tempEIReceiveService.ReceiveEIDataCompleted += new EIReceiveService.ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted);
                    // The date argument uses the same yyMMdd format as the file name. gs is sent
                    // as the payload, and tempQEIDownLoadDataState goes along as the user state
                    // for the completion event.
                    tempEIReceiveService.ReceiveEIDataAsync(strValidataCode, strFlag, strFileName, System.DateTime.Now.ToString("yyMMdd"), gs, tempQEIDownLoadDataState);
                    return true;
                }
                catch (Exception)
                {
                    // If the call cannot be started, the proxy is disposed and a connection
                    // message is shown in place of the exception text.
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            else
                return true;
        }
        #endregion
    }
}
