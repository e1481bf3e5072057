/*
 * Handles saving, print reading and downloading for aptitude application records. It works against
 * a local database reached through m_UserInfo and against a remote EIReceiveService. The four Save
 * methods share one flow: open the connection, begin a transaction, and read
 * TBUPFILE.SENDSUCCESSTIME for the record. If the record was already sent, the user is asked for
 * consent; the record then gets a fresh BarCode and its sent time is cleared. Each Save then
 * updates or replaces the target rows and commits, and the connection is closed in finally. The
 * read methods fill named DataSet tables with one command whose text is swapped between fills.
 * DownLoadCorpBackupInfo merges remote backup data with local users.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using Epdm.OperationLogic.EIReceiveService;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        #region  关键人员管理

        //关键人员变更申请
        public int PersonChangeApply(string strPersonNum, string strNewPersonName, string strNewIDTypeNum, string strNewIDCard, out string strErrMsg)
        {
            // The result is passed through from the remote call, or is -1 for an empty server
            // address or any exception; strErrMsg carries the reason.
            strErrMsg = "";
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空，请点击“更新服务器地址”按钮进行或者服务器地址！";
                return -1;
            }

            #region 2.1 通用平台与03省接口修改

            // FullCorpCode is cut to its first two characters with no length check. This block
            // sits outside the try, so a code shorter than two characters throws to the caller.
            // For the matched prefixes, GetServerUrl(true, ...) runs only when the configured
            // address contains one of the listed hosts. Its strErrMsg is overwritten later by the
            // remote call.
            if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || 
                m_UserInfo.FullCorpCode.Substring(0, 2) == "20" ||
                m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
            {
                if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.10")||m_UserInfo.ServerIP.Trim().Contains("operation.vendor.example")
                    || (m_UserInfo.FullCorpCode.Substring(0, 2) == "20" && m_UserInfo.ServerIP.Trim().Contains("sys69.province.example")))
                {
                    GetServerUrl(true, out strErrMsg);
                }
            }
            else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
            {
                if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.20"))
                {
                    GetServerUrl(true, out strErrMsg);
                }
            }
            else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "20")
            {
                if (m_UserInfo.ServerIP.Trim().Contains("sys69.province.example"))
                {
                    GetServerUrl(true, out strErrMsg);
                }
            }
            #endregion




            // This is the service credential pair. The second value is Base64 of its
            // Encoding.Default bytes, in the same form DownLoadCorpBackupInfo sends.
            string p1 = "<service-user>";
            string p2 = Convert.ToBase64String(Encoding.Default.GetBytes("<service-password>"));
            EIReceiveService.EIReceiveService proxy = null;
            // The proxy is built from the current ServerIP, which the block above may just have
            // refreshed.
            GetEIReceiveService(m_UserInfo.ServerIP,out proxy);

            try
            {
                // The corp code and user name of the logged-in user are sent with the new person
                // data, and the remote error text is returned through strErrMsg.
                return proxy.PersonChangeApply(p1, p2, strPersonNum, strNewPersonName, strNewIDTypeNum, strNewIDCard, m_UserInfo.FullCorpCode,m_UserInfo.UserName, out strErrMsg);
            }
            catch (Exception e)
            {
                // Every exception, including a remote fault, is reported with the same fixed
                // connection message; the original exception text is dropped.
                strErrMsg = "无法连接主管部门远程服务器！";
                return -1;
            }
            finally
            {
                proxy.Dispose();
                proxy = null;
            }

        }


       




        /// <summary>
        ///  添加二维码
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="strFirstBirthDate"></param>
        /// <param name="strTroubleCount"></param>
        /// <param name="strTroubleLoss"></param>
        /// <param name="strTroublEdie"></param>
        /// <param name="strTroubleHarm"></param>
        /// <param name="strAptitudeCertInfo"></param>
        /// <param name="strCorpCMan"></param>
        /// <param name="strCorpCManDuty"></param>
        /// <param name="strCorpCManTitle"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int SaveYTH_AptitudeBasicInfo(string strID, string strFirstBirthDate, string strTroubleCount, string strTroubleLoss, string strTroublEdie, string strTroubleHarm,
            string strAptitudeCertInfo, string strCorpCMan, string strCorpCManDuty, string strCorpCManTitle, out string strBarCode)
        {
            // A new uppercase GUID in "D" form (36 characters with hyphens) is made on every call.
            // It is written to the database only when the record had already been sent; otherwise
            // the caller still receives it, but it is not stored.
            strBarCode = System.Guid.NewGuid().ToString("D").ToUpper();
            string strSql = "";
            string strErrMsg = "";
            BelralinCommand command = null;
            BelralinTransaction tran = null;
            Object o = null;
            // A connection failure is shown to the user and returns 0, the same code as a failed
            // save. Callers cannot tell the two apart by the return value.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }


            try
            {
                command = m_UserInfo.CreateCommand();
                // The sent-time check, the barcode reset and the data update share this
                // transaction, so a failure in any step rolls back all of them.
                tran = m_UserInfo.BeginTransaction();
                command.Transaction = tran;
                // A non-null SENDSUCCESSTIME means the record for this ID was already uploaded.
                // The same ID keys TBUPFILE (UPFILENUM) and the aptitude tables (AptitudeNum).
                command.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID));
                o = command.ExecuteScalar();
                command.Parameters.Clear();
                // Both null (no TBUPFILE row) and DBNull (row exists but not sent) skip the
                // confirmation and go straight to the update.
                if (o != null && o != DBNull.Value)
                {
                    if (MessageBox.Show("该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        // Declining returns -1 before anything is written. The open transaction is
                        // only disposed in finally, with no commit.
                        return -1;
                    }
                    // Accepting gives the basic-info record the new barcode and clears the sent
                    // time, so the record counts as unsent and must be uploaded again.
                    command.CommandText = "Update YTH_AptitudeBasicInfo set BarCode=@BarCode where AptitudeNum=@AptitudeNum";
                    command.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                    command.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID));
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                }
                // Only existing rows are updated. If no YTH_AptitudeBasicInfo row has this
                // AptitudeNum, nothing changes, yet the method still commits and returns 1.
                command.CommandText = "update YTH_AptitudeBasicInfo set FirstBirthDate=@FirstBirthDate,TroubleCount=@TroubleCount,TroubleLoss=@TroubleLoss,TroublEdie=@TroublEdie,TroubleHarm=@TroubleHarm,AptitudeCertInfo=@AptitudeCertInfo,CorpCMan=@CorpCMan,CorpCManDuty=@CorpCManDuty,CorpCManTitle=@CorpCManTitle where AptitudeNum=@AptitudeNum";

                command.Parameters.Add(m_UserInfo.CreateParamter("@FirstBirthDate", strFirstBirthDate));
                command.Parameters.Add(m_UserInfo.CreateParamter("@TroubleCount", strTroubleCount));
                command.Parameters.Add(m_UserInfo.CreateParamter("@TroubleLoss", strTroubleLoss));
                command.Parameters.Add(m_UserInfo.CreateParamter("@TroublEdie", strTroublEdie));
                command.Parameters.Add(m_UserInfo.CreateParamter("@TroubleHarm", strTroubleHarm));
                command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeCertInfo", strAptitudeCertInfo));
                command.Parameters.Add(m_UserInfo.CreateParamter("@CorpCMan", strCorpCMan));
                command.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManDuty", strCorpCManDuty));
                command.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManTitle", strCorpCManTitle));

                command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                command.ExecuteNonQuery();

                // The commit is reached only when every statement succeeded; the return value 1
                // signals success to the caller.
                tran.Commit();

                return 1;
            }
            catch (Exception e)
            {
                // Any failure rolls back every change made so far in this call, shows the
                // exception message, and returns 0.
                if (tran != null)
                    tran.Rollback();
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                // The transaction and command are disposed before the connection is closed. This
                // runs for every exit from the try, including the -1 return.
                if (tran != null)
                    tran.Dispose();
                if (command != null)
                    command.Dispose();
                m_UserInfo.CloseConnection();
                tran = null;
                command = null;
            }
        }

     
        /// <summary>
        /// 通用-关键人员（有二维码）
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int SaveYTH_AptitudePeople(string strID, DataTable dt, out string strBarCode)
        {
            // The return codes match SaveYTH_AptitudeBasicInfo: 1 saved, 0 on connection or
            // database error (after a message box), -1 when the user declines to edit a sent
            // record.
            strBarCode = System.Guid.NewGuid().ToString("D").ToUpper();
            string strSql = "";
            string strErrMsg = "";
            BelralinCommand command = null;
            BelralinTransaction tran = null;
            Object o = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }

            try
            {
                command = m_UserInfo.CreateCommand();
                tran = m_UserInfo.BeginTransaction();
                command.Transaction = tran;
                command.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID));
                o = command.ExecuteScalar();
                command.Parameters.Clear();
                // The sent-record check and barcode reset are the same as in
                // SaveYTH_AptitudeBasicInfo, and run inside the same transaction as the replace
                // below.
                if (o != null && o != DBNull.Value)
                {
                    if (MessageBox.Show("该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        return -1;
                    }
                    command.CommandText = "Update YTH_AptitudeBasicInfo set BarCode=@BarCode where AptitudeNum=@AptitudeNum";
                    command.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                    command.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID));
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                }

                // Access and SQLite require DELETE FROM, while the other database types accept
                // DELETE without FROM. All existing people rows for the ID are removed so the
                // insert below replaces them.
                if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    command.CommandText = "delete from YTH_APTITUDEPEOPLE where AptitudeNum=@AptitudeNum";
                else
                    command.CommandText = "delete YTH_APTITUDEPEOPLE      where AptitudeNum=@AptitudeNum";
                command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                command.ExecuteNonQuery();
                command.Parameters.Clear();

                // The insert statement is built from the DataTable's own columns. Columns A and b,
                // for example, give "[A],[B]" and "@A,@b". Each name is bracketed and uppercased
                // in the column list but keeps its case in the value list.
                strSql = "insert into YTH_APTITUDEPEOPLE({0}) values({1})";
                string strColumn = "";
                string strValues = "";
                foreach (DataColumn col in dt.Columns)
                {
                    strColumn += ",[" + col.ColumnName.ToUpper() + "]";
                    strValues += ",@" + col.ColumnName;
                }
                // This drops the leading comma. A DataTable with no columns leaves an empty
                // string, so Substring(1) throws and the whole save is rolled back.
                strColumn = strColumn.Substring(1);
                strValues = strValues.Substring(1);
                strSql = string.Format(strSql, strColumn, strValues);
                command.CommandText = strSql;

                // Values come only from the first row of dt, so exactly one row is inserted. An
                // empty dt throws here and rolls back the delete above.
                foreach (DataColumn col in dt.Columns)
                {
                    command.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dt.Rows[0][col.ColumnName]));
                }
                command.ExecuteNonQuery();

                tran.Commit();

                return 1;
            }
            catch (Exception e)
            {
                if (tran != null)
                    tran.Rollback();
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
                if (command != null)
                    command.Dispose();
                m_UserInfo.CloseConnection();
                tran = null;
                command = null;
            }
        }

       
        /// <summary>
        ///  添加二维码
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="dt"></param>
        /// <param name="strBarCode"></param>
        /// <returns></returns>
        public int SaveYTH_AptitudeFinance(string strID, DataTable dt, out string strBarCode)
        {
            // The same delete-then-insert flow as SaveYTH_AptitudePeople, aimed at
            // YTH_AptitudeFinance and keyed on the same AptitudeNum.
            strBarCode = System.Guid.NewGuid().ToString("D").ToUpper();
            string strSql = "";
            string strErrMsg = "";
            BelralinCommand command = null;
            BelralinTransaction tran = null;
            Object o = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }

            try
            {
                command = m_UserInfo.CreateCommand();
                tran = m_UserInfo.BeginTransaction();
                command.Transaction = tran;
                command.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID));
                o = command.ExecuteScalar();
                command.Parameters.Clear();
                if (o != null && o != DBNull.Value)
                {
                    if (MessageBox.Show("该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        return -1;
                    }
                    command.CommandText = "Update YTH_AptitudeBasicInfo set BarCode=@BarCode where AptitudeNum=@AptitudeNum";
                    command.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                    command.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID));
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                }


                // The delete uses the same database-type switch as SaveYTH_AptitudePeople.
                // Together with the insert below, it replaces every finance row for this ID with
                // the single row from dt.
                if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    command.CommandText = "delete from YTH_AptitudeFinance where AptitudeNum=@AptitudeNum";
                else
                    command.CommandText = "delete YTH_AptitudeFinance      where AptitudeNum=@AptitudeNum";
                command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                command.ExecuteNonQuery();
                command.Parameters.Clear();

                strSql = "insert into YTH_AptitudeFinance({0}) values({1})";
                string strColumn = "";
                string strValues = "";
                foreach (DataColumn col in dt.Columns)
                {
                    strColumn += ",[" + col.ColumnName.ToUpper() + "]";
                    strValues += ",@" + col.ColumnName;
                }
                strColumn = strColumn.Substring(1);
                strValues = strValues.Substring(1);
                strSql = string.Format(strSql, strColumn, strValues);
                command.CommandText = strSql;

                // As in SaveYTH_AptitudePeople, only dt.Rows[0] is read. Parameter names are
                // formed by uppercasing the column name.
                foreach (DataColumn col in dt.Columns)
                {
                    command.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dt.Rows[0][col.ColumnName]));
                }
                command.ExecuteNonQuery();

                tran.Commit();

                return 1;
            }
            catch (Exception e)
            {
                if (tran != null)
                    tran.Rollback();
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
                if (command != null)
                    command.Dispose();
                m_UserInfo.CloseConnection();
                tran = null;
                command = null;
            }
        }

        /// <summary>
        /// 通用二维码(经营管理，安全管理)
        /// </summary>
        /// <param name="strID"></param>
        /// <param name="nUserType"></param>
        /// <returns></returns>
        public int SaveYTH_APTITUDEManager(string strID, DataRow dr, int nUserType, out string strBarCode)
        {
            // Unlike the other Save methods, this one takes a single DataRow and inserts only the
            // columns that also exist in YTH_APTITUDEManager.
            strBarCode = System.Guid.NewGuid().ToString("D").ToUpper();
            string strSql = "";
            string strErrMsg = "";
            BelralinCommand command = null;
            BelralinDataAdapter da = null;
            BelralinTransaction tran = null;
            Object o = null;
            DataTable table = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                MessageBox.Show(strErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }


            try
            {
                command = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(command);
                // Only the column set of this fill is used, to learn the target table's columns.
                // The ApManagerNum< 0 filter limits which rows are read.
                da.SelectCommand.CommandText = "select * from YTH_APTITUDEManager where ApManagerNum< 0";
                table = new DataTable();
                m_UserInfo.DataAdapterFill(da, table);

                // The schema fill runs before the transaction starts, so it is not part of the
                // rollback scope.
                tran = m_UserInfo.BeginTransaction();
                command.Transaction = tran;
                command.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
                command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID));
                o = command.ExecuteScalar();
                command.Parameters.Clear();
                if (o != null && o != DBNull.Value)
                {
                    if (MessageBox.Show("该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        return -1;
                    }
                    command.CommandText = "Update YTH_AptitudeBasicInfo set BarCode=@BarCode where AptitudeNum=@AptitudeNum";
                    command.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                    command.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
                    command.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM", strID));
                    command.ExecuteNonQuery();
                    command.Parameters.Clear();
                }

                // nUserType is formatted into the SQL as an integer, so only rows of that user
                // type are deleted for this AptitudeNum. Rows of other types are kept.
                if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    command.CommandText = string.Format("delete from YTH_APTITUDEManager where AptitudeNum=@AptitudeNum and UserType={0}", nUserType);
                else
                    command.CommandText = string.Format("delete YTH_APTITUDEManager      where AptitudeNum=@AptitudeNum and UserType={0}", nUserType);
                command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                command.ExecuteNonQuery();
                command.Parameters.Clear();

                strSql = "insert into YTH_APTITUDEManager({0}) values({1})";
                string strColumn = "";
                string strValues = "";
                // Source columns missing from the target table are skipped. If none match, the
                // empty list makes Substring(1) throw, and the save rolls back and returns 0.
                foreach (DataColumn col in dr.Table.Columns)
                {
                    if (!table.Columns.Contains(col.ColumnName)) continue;

                    strColumn += ",[" + col.ColumnName.ToUpper() + "]";
                    strValues += ",@" + col.ColumnName;
                }
                strColumn = strColumn.Substring(1);
                strValues = strValues.Substring(1);
                strSql = string.Format(strSql, strColumn, strValues);
                command.CommandText = strSql;

                foreach (DataColumn col in dr.Table.Columns)
                {
                    if (!table.Columns.Contains(col.ColumnName)) continue;
                    // The value list and the parameters skip the same columns, so each placeholder
                    // gets exactly one parameter.
                    command.Parameters.Add(m_UserInfo.CreateParamter("@" + col.ColumnName.ToUpper(), dr[col.ColumnName]));
                }
                command.ExecuteNonQuery();

                tran.Commit();

                return 1;
            }
            catch (Exception e)
            {
                if (tran != null)
                    tran.Rollback();
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return 0;
            }
            finally
            {
                // The schema table and the adapter are released here as well, after the
                // transaction and command.
                if (table != null)
                    table.Dispose();
                if (tran != null)
                    tran.Dispose();
                if (command != null)
                    command.Dispose();
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                tran = null;
                command = null;
                da = null;
                table = null;
            }

        }

        /// <summary>
        /// Writes each row's SortNum back to the table named by table.TableName, matching rows by
        /// AptitudeNum and that table's own key column. It returns false with strErrMsg on failure.
        /// </summary>
        public bool UpdateYTHAptitudeProjectAwardEquipSortNum(string strAptitudeNum, DataTable table, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction tran = null;
            BelralinCommand command = null;
            Object o = null;
            string strNumName = "";
            // The key column is chosen by a case-insensitive table-name match. For any other name
            // strNumName stays empty, dr[""] throws on the first row, and the batch rolls back.
            if (String.Compare(table.TableName, "YTH_AptitudeTech", true) == 0) strNumName = "ApTechNum";
            else if (String.Compare(table.TableName, "YTH_AptitudeRegPeople", true) == 0) strNumName = "ApRegNum";
            else if (String.Compare(table.TableName, "YTH_AptitudePM", true) == 0) strNumName = "ApPMNum";
            else if (String.Compare(table.TableName, "YTH_AptitudeProject", true) == 0) strNumName = "ApProjectNum";
            else if (String.Compare(table.TableName, "YTH_AptitudeEquip", true) == 0) strNumName = "ApEquipNum";
            // Here a connection failure only fills strErrMsg and returns false, with no message
            // box.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            try
            {
                command = m_UserInfo.CreateCommand();
                tran = m_UserInfo.BeginTransaction();
                command.Transaction = tran;

                // Every row is updated in one transaction, so the new order is saved for all rows
                // or for none. An empty table commits with no changes and returns true.
                foreach (DataRow dr in table.Rows)
                {
                    command.CommandText = string.Format("update {0} set SortNum=@SortNum where AptitudeNum=@AptitudeNum and {1}=@RowNum", table.TableName, strNumName);
                    // Parameters are cleared on each pass so every row's update carries only its
                    // own three values.
                    command.Parameters.Clear();
                    command.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strAptitudeNum));
                    command.Parameters.Add(m_UserInfo.CreateParamter("@RowNum", dr[strNumName]));
                    command.ExecuteNonQuery();
                }
                tran.Commit();

                return true;
            }
            catch (Exception e)
            {
                if (tran != null)
                    tran.Rollback();
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (tran != null)
                    tran.Dispose();
                if (command != null)
                    command.Dispose();
                m_UserInfo.CloseConnection();
                tran = null;
                command = null;
            }
        }


        /// <summary>
        /// Builds the print data for technical staff: a "tbUserInfo" table of people joined with
        /// user info and sex names, and a "tbworkhistory" table of their work history.
        /// </summary>
        public DataSet ReadYTHAptitudeTechUserPrintDataSet(string strID, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet DS = null;
            BelralinCommand command = null;
            BelralinDataAdapter da = null;
            // DISTINCT removes repeated people rows. The inner join drops staff with no tbUserInfo
            // row, and the left join keeps people whose sex code has no dictionary entry.
            string strSql = "select distinct t1.UserNum,t1.UserName,t3.SexName,t2.BIRTHDAY,t1.IDCARD,t1.EDULEVELNAME, t1.LearnSpec as LEARNSPECIALITY, t1.TechTitleName,t1.SpecialityNum as SPECIALITYNAME,t2.FINISHSCHOOL,t2.GRADUATEDATE " +
                " from YTH_AptitudeTech t1 " +
                " inner join tbUserInfo t2 on t1.UserNum=t2.UserNum " +
                " left join tbsexdic t3 on t2.sex=t3.sexnum " +
                " where t1.AptitudeNum=@AptitudeNum";
            string strSql1 = "select * from tbworkhistory where UserNum in(select UserNum from YTH_AptitudeTech where AptitudeNum=@AptitudeNum)";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                command = m_UserInfo.CreateCommand();
                command.CommandText = strSql;
                command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                da = m_UserInfo.CreateDataAdapter(command);

                DS = new DataSet();
                m_UserInfo.DataAdapterFill(da, DS, "tbUserInfo");

                // The command text changes on the same adapter while the @AptitudeNum parameter
                // stays, so both queries filter on the same ID.
                da.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(da, DS, "tbworkhistory");

                return DS;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (DS != null)
                    DS.Dispose();
                if (command != null)
                    command.Dispose();
                command = null;
                DS = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }

        }

        //申报表打印
        public DataSet ReadYTHAptitudeShowDataSet_Print(string strUpFileNum, out bool IsSend, out string strErrMsg)
        {
            // IsSend is always returned false; nothing in this method reads the sent state.
            IsSend = false;
            strErrMsg = "";
            DataSet DS = null;
            BelralinCommand command = null;
            BelralinDataAdapter da = null;
            // strUpFileNum is bound as @AptitudeNum. The left joins keep the record even if its
            // trade type, level or apply type has no dictionary entry.
            string strSql = "select YTH_Aptitude.*,YTH_TradeTypeDic.TradeTypeName,YTH_ApplyLevelDic.ApplyLevelName as TitleLevelName,YTH_ApplyTypeDic.ATypeName " +
                " from YTH_Aptitude YTH_Aptitude" +
                " left join YTH_TradeTypeDic     on YTH_TradeTypeDic.TradeTypeNum     = YTH_Aptitude.TradeTypeNum" +
                " left join YTH_ApplyLevelDic    on YTH_ApplyLevelDic.ApplyLevelNum   = YTH_Aptitude.ApplyLevelNum" +
                " left join YTH_ApplyTypeDic     on YTH_ApplyTypeDic.ATypeNum         = YTH_Aptitude.ATypeNum" +
                " where YTH_Aptitude.AptitudeNum=@AptitudeNum";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                command = m_UserInfo.CreateCommand();
                command.CommandText = strSql;
                command.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strUpFileNum));
                da = m_UserInfo.CreateDataAdapter(command);

                DS = new DataSet();
                m_UserInfo.DataAdapterFill(da, DS, "YTH_Aptitude");
                // The parameter is reused here, so the basic-info table holds the rows for the
                // same AptitudeNum.
                da.SelectCommand.CommandText = "select * from YTH_AptitudeBasicInfo where AptitudeNum=@AptitudeNum";
                m_UserInfo.DataAdapterFill(da, DS, "YTH_AptitudeBasicInfo");
                // CorpIntro is stored as bytes. Each non-null value is decoded with
                // Encoding.Default (the system ANSI code page) into the added string column
                // corp_Intro for printing. A value that is not a byte array makes the cast throw,
                // and the method returns null.
                DS.Tables["YTH_AptitudeBasicInfo"].Columns.Add("corp_Intro", typeof(string));
                foreach (DataRow dr in DS.Tables["YTH_AptitudeBasicInfo"].Rows)
                {
                    if (!(dr["CorpIntro"] == DBNull.Value))
                        dr["corp_Intro"] = Encoding.Default.GetString((byte[])dr["CorpIntro"]);
                }

                return DS;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (DS != null)
                    DS.Dispose();
                if (command != null)
                    command.Dispose();
                command = null;
                DS = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }

        }
        #endregion

        #region   他用
        #region 下载备案信息
        /// <summary>
        /// Fetches the corp's backup status for its people from the remote service and records it
        /// in the local tbUserInfo.IsBackUp for people found locally. It returns the remote people
        /// not found locally, with readable names added and an IsSelected column. It returns null
        /// on any remote or local read failure.
        /// </summary>
        public DataSet DownLoadCorpBackupInfo(out string strErrMsg)
        {
            strErrMsg = "";
            // Only an empty string is checked here. Unlike PersonChangeApply, the server address
            // is not refreshed before building the proxy.
            if (m_UserInfo.ServerIP == "")
            {
                strErrMsg = "服务器地址为空！";
                return null;
            }
            string prserc = "<service-user>";
            string prmec = Convert.ToBase64String(Encoding.Default.GetBytes("<service-password>"));
            byte[] cebytes = null;
            DataSet retds = null;
            EIReceiveService.EIReceiveService proxy = null;
            GetEIReceiveService(m_UserInfo.ServerIP,out proxy);
            try
            {
                // Only a result of 1 counts as success. Any other value returns null with the
                // remote strErrMsg kept.
                int nrt = proxy.GetCorpUserCaseStatus(prserc, prmec, m_UserInfo.FullCorpCode, out cebytes, out strErrMsg);
                if (nrt != 1) return null;

                retds = m_UserInfo.DecompressDataSet(cebytes,out strErrMsg);
                // An empty or missing people table also returns null. A missing tbUserInfo table
                // throws inside this try and is reported with the fixed connection message.
                if (retds == null || retds.Tables["tbUserInfo"].Rows.Count<=0) return null;
            }
            catch (Exception e)
            {
                strErrMsg = "无法连接主管部门远程服务器！";
                return null;
            }
            finally
            {
                if (proxy != null)
                    proxy.Dispose();
                proxy = null;
                cebytes = null;
            }

            strErrMsg = "";
            DataTable upTable = null;
            DataTable workTtable = null;
            BelralinCommand command = null;
            BelralinDataAdapter da = null;

            // Only the key fields used by the matching below are loaded from the local user table.
            string strSql = "select UserNum,UserName,IDTypeNum,IDCard from tbUserInfo";

            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                command = m_UserInfo.CreateCommand();
                da = m_UserInfo.CreateDataAdapter(command);
                da.SelectCommand.CommandText = strSql;
                upTable = new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(da, upTable);

                workTtable = new System.Data.DataTable();
                // The work-type dictionary is loaded here and later used to look up WorkThingName
                // for each remote row.
                da.SelectCommand.CommandText = "select * from tbWorkThingDic";
                m_UserInfo.DataAdapterFill(da, workTtable);
            }
            catch (Exception e)
            {
                // A local read failure disposes the downloaded dataset before returning null.
                strErrMsg = e.Message;
                retds.Dispose();
                retds = null;
                return null;
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                command = null;

                m_UserInfo.CloseDbDataAdapter(da);
                da = null;
                m_UserInfo.CloseConnection();
            }

            // Each code column gets a string twin. The rows are filled in the loop, the original
            // numeric columns are removed, and the twins take the original names. The result is
            // the same columns, now holding three-character text codes.
            retds.Tables["tbUserInfo"].Columns.Add("WorkThingNum1", typeof(string));
            retds.Tables["tbUserInfo"].Columns.Add("IDTypeNum1", typeof(string));
            retds.Tables["tbUserInfo"].Columns.Add("EduLevelNum1", typeof(string));
            retds.Tables["tbUserInfo"].Columns.Add("NationNum1", typeof(string));
            retds.Tables["tbUserInfo"].Columns.Add("TechTitleNum1", typeof(string));
            retds.Tables["tbUserInfo"].Columns.Add("SexName", typeof(string));
            retds.Tables["tbUserInfo"].Columns.Add("WORKTHINGNAME", typeof(string));
            retds.Tables["tbUserInfo"].Columns.Add("BackUpName", typeof(string));
            DataRow[] drt = null;
            foreach (DataRow dr in retds.Tables["tbUserInfo"].Rows)
            {
                if (!(dr["WorkThingNum"] == DBNull.Value))
                {
                    // Adding 1000 and dropping the first digit zero-pads a code to three
                    // characters. For example, 5 gives "1005", then "005". This works only for
                    // codes from 0 to 999. The padded code is used as the dictionary filter value.
                    drt = workTtable.Select("WorkThingNum=" + (int.Parse(dr["WorkThingNum"].ToString()) + 1000).ToString().Substring(1));
                    // The lookup writes into the WORKTHINGNAME column; DataTable column names are
                    // matched case-insensitively when no exact match exists.
                    if (drt != null && drt.Length > 0) dr["WorkThingName"] = drt[0]["WorkThingName"];
                }

                // A sex code of "1" maps to 女 (female). Every other value, including null, maps to
                // 男 (male).
                if (dr["Sex"].ToString() == "1") dr["SexName"] = "女";
                else dr["SexName"] = "男";

                dr["BackUpName"] = "备案人员";

                // A non-numeric code makes int.Parse throw. This loop is outside any try, so the
                // exception reaches the caller.
                if (!(dr["WorkThingNum"] == DBNull.Value)) dr["WorkThingNum1"] = (1000 + int.Parse(dr["WorkThingNum"].ToString())).ToString().Substring(1);
                if (!(dr["IDTypeNum"] == DBNull.Value)) dr["IDTypeNum1"] = (1000 + int.Parse(dr["IDTypeNum"].ToString())).ToString().Substring(1);
                if (!(dr["EduLevelNum"] == DBNull.Value)) dr["EduLevelNum1"] = (1000 + int.Parse(dr["EduLevelNum"].ToString())).ToString().Substring(1);
                if (!(dr["NationNum"] == DBNull.Value)) dr["NationNum1"] = (1000 + int.Parse(dr["NationNum"].ToString())).ToString().Substring(1);
                if (!(dr["TechTitleNum"] == DBNull.Value)) dr["TechTitleNum1"] = (1000 + int.Parse(dr["TechTitleNum"].ToString())).ToString().Substring(1);
            }
            // The originals can be removed only after the loop has read them. Renaming then gives
            // the new string columns the original names for the code below.
            retds.Tables["tbUserInfo"].Columns.Remove("WorkThingNum");
            retds.Tables["tbUserInfo"].Columns.Remove("IDTypeNum");
            retds.Tables["tbUserInfo"].Columns.Remove("EduLevelNum");
            retds.Tables["tbUserInfo"].Columns.Remove("NationNum");
            retds.Tables["tbUserInfo"].Columns.Remove("TechTitleNum");
            retds.Tables["tbUserInfo"].Columns["WorkThingNum1"].ColumnName = "WorkThingNum";
            retds.Tables["tbUserInfo"].Columns["IDTypeNum1"].ColumnName = "IDTypeNum";
            retds.Tables["tbUserInfo"].Columns["EduLevelNum1"].ColumnName = "EduLevelNum";
            retds.Tables["tbUserInfo"].Columns["NationNum1"].ColumnName = "NationNum";
            retds.Tables["tbUserInfo"].Columns["TechTitleNum1"].ColumnName = "TechTitleNum";

            //导入到本地数据库
            string strIdType = "";
            string strIDCard = "";
            string strIDCard1 = "";
            try
            {
                // If the second connection fails, command stays null. Matching rows are then still
                // removed from the result, but IsBackUp is not updated.
                if (m_UserInfo.InitConnection(out strErrMsg)) command = m_UserInfo.CreateCommand();
                // The loop runs backwards so rows marked for deletion do not shift the rows still
                // to be visited.
                for (int i = retds.Tables["tbUserInfo"].Rows.Count - 1; i >= 0; i--)
                {
                    strIdType = retds.Tables["tbUserInfo"].Rows[i]["IDTypeNum"].ToString();
                    strIDCard = "";
                    strIDCard1 = "";
                    // For ID type "001", both forms of the number are tried. An 18-character
                    // number keeps its given form in strIDCard1, and strIDCard gets its
                    // ConvertIDCard result. Other lengths swap the two, so a local record stored
                    // in either form can match.
                    if (strIdType == "001")
                    {

                        if (retds.Tables["tbUserInfo"].Rows[i]["IDCard"].ToString().Trim().Length == 18)
                        {
                            strIDCard = ConvertIDCard(retds.Tables["tbUserInfo"].Rows[i]["IDCard"].ToString().Trim());
                            strIDCard1 = retds.Tables["tbUserInfo"].Rows[i]["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strIDCard = retds.Tables["tbUserInfo"].Rows[i]["IDCard"].ToString().Trim();
                            strIDCard1 = ConvertIDCard(retds.Tables["tbUserInfo"].Rows[i]["IDCard"].ToString().Trim());
                        }
                    }
                    else   //护照，军人证，台湾，香港
                    {

                        // For all other ID types, only the number as given is matched; strIDCard
                        // stays empty.
                        strIDCard1 = retds.Tables["tbUserInfo"].Rows[i]["IDCard"].ToString().Trim();
                    }

                    // The filter is a DataTable expression, so single quotes are doubled inside
                    // each literal. A local person matches only if the ID type, one of the ID
                    // numbers and the name all agree.
                    drt = upTable.Select(string.Format("IDTypeNum='{0}' and (IDCard='{1}' or IDCard='{2}') and UserName='{3}'",
                        strIdType.Replace("'", "''"), (strIDCard ?? "").Replace("'", "''"), (strIDCard1 ?? "").Replace("'", "''"),
                        retds.Tables["tbUserInfo"].Rows[i]["UserName"].ToString().Replace("'", "''")));
                    if (drt != null && drt.Length > 0)
                    {
                        if (command != null)
                        {
                            command.CommandText = "update tbUserInfo set IsBackUp=@IsBackUp where UserNum=@UserNum";
                            command.Parameters.Clear();
                            // The remote CaseStatusNum is written as the local IsBackUp value of
                            // the first matching user.
                            command.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUp", retds.Tables["tbUserInfo"].Rows[i]["CaseStatusNum"]));
                            command.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drt[0]["UserNum"].ToString()));
                            command.ExecuteNonQuery();
                        }

                        // Matched people are marked deleted so the returned table lists only
                        // remote people not already in the local database.
                        retds.Tables["tbUserInfo"].Rows[i].Delete();
                    }

                }
                // AcceptChanges removes the deleted rows for good. Any exception in the loop is
                // swallowed, and the AcceptChanges in finally still removes the rows deleted
                // before it.
                retds.Tables["tbUserInfo"].AcceptChanges();
            }
            catch (Exception e)
            {
                
            }
            finally
            {
                if (retds != null) retds.AcceptChanges();
                if (command != null)
                    command.Dispose();
                command = null;
                m_UserInfo.CloseConnection();
            }

            // IsSelected starts as null for every remaining row; the two local lookup tables are
            // released before returning.
            retds.Tables["tbUserInfo"].Columns.Add("IsSelected", typeof(bool));
            upTable.Dispose();
            workTtable.Dispose();
            upTable = null;
            workTtable = null;
            return retds;
        }
        #endregion

        #endregion //～他用
    }
}
