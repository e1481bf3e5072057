/*
 * Reads and writes two sets of records through the shared UserInfo object: image groups with their
 * images (tbImageGroupDic, tbImageManager) and supplementary files with their groups
 * (tbFinance_file, tbFinanceGroup_file). Every public method follows the same sequence: call
 * InitConnection, build a command from m_UserInfo, run the SQL inside try, and call
 * CloseConnection in finally. Errors do not propagate from inside the try; the exception message
 * goes into strErrMsg and the method returns null, false or -1. List readers leave binary columns
 * out or add them empty, and separate single-row readers fetch the bytes. New integer keys are
 * computed as max(id)+1 on the same command, inside a transaction where one is opened.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    //素材分组类
    public class ImageManagerClass
    {
        /// <summary>
        /// Holds the connection, command factory, transaction and database-type state that every
        /// method here uses; each method opens the connection through it at the start and closes it
        /// in finally, so one call must finish before the next begins.
        /// </summary>
        UserInfo m_UserInfo = null;
        /// <summary>
        /// Gets the UserInfo through its CreateInstance factory instead of constructing it, so the
        /// connection settings come from there.
        /// </summary>
        public ImageManagerClass()
        {
            m_UserInfo = UserInfo.CreateInstance();
        }

        /// <summary>
        /// Returns every image group, ordered by IsCorp and then ID. Returns null with strErrMsg
        /// set when the connection cannot be opened or the query throws.
        /// </summary>
        public DataTable GetGroupManageDataSet(out string strErrMsg)
        { 
            strErrMsg = "";
            BelralinCommand oDbCommand = null;
            BelralinDataAdapter oDbDataAdapter = null;
            DataTable dt = null;
            
            string strSQL = "select * from tbImageGroupDic order by IsCorp,ID";

            // If the connection fails, the message from InitConnection is returned through
            // strErrMsg, and the finally block below does not run because it is outside the try.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return null;
            }

            try
            {
                dt = new DataTable();

                oDbCommand = m_UserInfo.CreateCommand();
                oDbCommand.CommandText = strSQL;

                oDbDataAdapter = m_UserInfo.CreateDataAdapter(oDbCommand);
                // Fills the table through UserInfo's DataAdapterFill helper, not by calling Fill
                // on the adapter directly.
                m_UserInfo.DataAdapterFill(oDbDataAdapter, dt);

                return dt;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                // The adapter is handed back to UserInfo to close, and the connection is closed
                // last, after the command and adapter are released.
                m_UserInfo.CloseDbDataAdapter(oDbDataAdapter);

                m_UserInfo.CloseConnection();
                oDbDataAdapter = null;
                oDbCommand = null;
                dt = null;
            }            
        }

        /// <summary>
        /// Inserts a new group when strID is empty and renames an existing one otherwise. On
        /// insert, strID is replaced with the generated ID, which the caller receives through ref.
        /// Returns false with strErrMsg set on a duplicate name or a database error.
        /// </summary>
        public bool UpdateGroupInfo(ref string strID, string strName, string IsCorp, out string strErrMsg)
        { 
            strErrMsg = "";
            BelralinCommand oDbCommand = null;
            object retValue = null;

            string sqlInsert = "insert into tbImageGroupDic(ID,Name,IsCorp) values(@ID,@Name,@IsCorp);";
            bool IsUpdate = false;

            // Any non-empty strID selects the update; the update matches on both ID and IsCorp, so
            // a group cannot change its IsCorp value here.
            if (strID != "")
            {
                sqlInsert = "update tbImageGroupDic set Name=@Name where ID=@ID and IsCorp=@IsCorp";
                IsUpdate = true;
            }

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();

                // Names must be unique within one IsCorp value; the same name may exist once for
                // each IsCorp value.
                oDbCommand.CommandText = "select ID from tbImageGroupDic where IsCorp=@IsCorp and name=@Name";
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsCorp", IsCorp, -1));
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@Name", strName, -1));
                retValue = oDbCommand.ExecuteScalar();
                // The command is reused for the max(id) query and the final statement, and both
                // bind parameters with the same names, so these two must be removed first.
                oDbCommand.Parameters.Clear();
                // The name clash is ignored when the row found is the group being edited. Example:
                // group "Logos" has ID 3; renaming ID 3 to "Logos" passes because "3" equals
                // strID, while adding a new group named "Logos" with strID "" fails.
                if (retValue != null && retValue != DBNull.Value && (retValue.ToString() != strID))
                {
                    strErrMsg = "分组名称在已经存在！";
                    return false;
                }

                if (strID == "")
                {
                    // The new ID is the current maximum plus one: with IDs 1, 2 and 7 present,
                    // strID becomes "8"; an empty table gives null and "1". The result must parse
                    // as an integer, or the catch reports the parse error.
                    oDbCommand.CommandText = "select max(id) from tbImageGroupDic";
                    retValue = oDbCommand.ExecuteScalar();
                    if (retValue == null || retValue == DBNull.Value)
                    {
                        strID = "1";
                    }
                    else
                    {
                        strID = (int.Parse(retValue.ToString()) + 1).ToString();
                    }
                }

                oDbCommand.CommandText = sqlInsert;
                // In each branch, parameters are added in the order their placeholders appear in
                // the statement, so a provider that binds by position still receives the right
                // values.
                if (IsUpdate)
                {
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@Name", strName, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsCorp", IsCorp, -1));
                }
                else
                {
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@Name", strName, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsCorp", IsCorp, -1));
                }
                oDbCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }

                m_UserInfo.CloseConnection();
                oDbCommand = null;
            }
        }

        /// <summary>
        /// Deletes a group by ID, but only when no image in tbImageManager refers to it. Returns
        /// false with the usage message when a reference exists.
        /// </summary>
        public bool DeleteGroupInfo(string strID, out string strErrMsg)
        { 
            strErrMsg = "";
            BelralinCommand oDbCommand = null;
            object retValue = null;
            // The short "delete table where" form is used for other database types; Access and
            // SQLite require "delete from", so they get the longer statement.
            string strSQL = "delete tbImageGroupDic where ID=@ID";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType==DatabaseType.SQLite)
            {
                strSQL = "delete from tbImageGroupDic where ID=@ID";
            }

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();

                // ExecuteScalar returns the first matching image ID, or null when there is none,
                // so any single reference is enough to block the delete.
                oDbCommand.CommandText = "select ID from tbImageManager where GroupID=@GroupID";
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@GroupID", strID, -1));
                retValue = oDbCommand.ExecuteScalar();
                // Cleared so that @GroupID does not stay bound next to @ID when the delete runs.
                oDbCommand.Parameters.Clear();
                if (retValue != null && retValue != DBNull.Value)
                {
                    strErrMsg = "当前分组已经在系统中使用，不能被删除！";
                    return false;
                }

                oDbCommand.CommandText = strSQL;
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                oDbCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }

                m_UserInfo.CloseConnection();
                oDbCommand = null;
            }
        }

        /// <summary>
        /// Builds a DataSet with two tables. "tbImageGroupDic" holds every group. "tbImageManager"
        /// holds the images of one user that belong to groups with the given IsCorp value, newest
        /// ID first, without their binary content.
        /// </summary>
        public DataSet ReadImangeDataSet(string strUserID,string IsCorp, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand oDbCommand = null;
            BelralinDataAdapter oDbDataAdapter = null;
            DataSet dt = null;

            // An empty user ID is bound as "-1" instead of an empty string.
            strUserID = strUserID == "" ? "-1" : strUserID;

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return null;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                oDbDataAdapter = m_UserInfo.CreateDataAdapter(oDbCommand);
                dt = new DataSet();

                // One adapter fills both tables by changing its SelectCommand text between fills.
                // The table name passed to DataAdapterFill is the name later lookups use.
                oDbDataAdapter.SelectCommand.CommandText = "select * from tbImageGroupDic order by IsCorp,ID";
                m_UserInfo.DataAdapterFill(oDbDataAdapter, dt, "tbImageGroupDic");

                // The IN subquery limits the images to groups whose IsCorp matches, so one call
                // returns either the corporate set or the other set of a user's images.
                oDbDataAdapter.SelectCommand.CommandText = "select id,userid,imageName,GroupID from tbImageManager where userid=@UserID and GroupID in(select ID from tbImageGroupDic where IsCorp=@IsCorp) order by id desc";
                oDbDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserID", strUserID, -1));
                oDbDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@IsCorp", IsCorp, -1));
                m_UserInfo.DataAdapterFill(oDbDataAdapter, dt, "tbImageManager");
                // The query does not select the image bytes, so TextImage is added as an empty
                // byte[] column. ReadImangeContent reads that column for a single id, and
                // SaveImageManager reads a column of the same name from each row.
                dt.Tables["tbImageManager"].Columns.Add("TextImage", typeof(byte[]));

                return dt;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;


                m_UserInfo.CloseDbDataAdapter(oDbDataAdapter);
                oDbDataAdapter = null;
                dt = null;

                m_UserInfo.CloseConnection();
            }
        }
        
        /// <summary>
        /// Returns the TextImage bytes of one image. Returns null both when the id has no row or a
        /// NULL value and on error; only strErrMsg tells these cases apart.
        /// </summary>
        public byte[] ReadImangeContent(string strID, out string strErrMsg)
        { 
            strErrMsg = "";
            BelralinCommand oDbCommand = null;
            byte[] retValue=null;

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return null;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                oDbCommand.CommandText = "select TextImage from tbImageManager where id=@ID";
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                Object obj = oDbCommand.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    // The cast assumes the provider returns the column as byte[]; any other type
                    // throws, and the catch turns that into strErrMsg and null.
                    return (byte[])obj;
                }

                return null;

            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Inserts or updates one image inside a transaction and returns the ID used through strID.
        /// The SQL text depends on strID, while the parameter layout depends on IsAdd.
        /// </summary>
        public bool UpdateImageManager(ref string strID, string strUserID, string strGroupID, string strImageName, byte[] buf, bool IsAdd, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction Tran = null;
            BelralinCommand oDbCommand = null;

            string sql = "insert into tbImageManager(ID,GroupID,ImageName,TextImage,UserID) values(@ID,@GroupID,@ImageName,@TextImage,@UserID)";
            // A positive numeric strID selects the update; for example, "12" updates row 12. An
            // empty or non-positive value keeps the insert. This parse runs before the try, so a
            // non-numeric strID throws to the caller instead of setting strErrMsg.
            if (strID != "" && int.Parse(strID) > 0) { sql = "update tbImageManager set GroupID=@GroupID,ImageName=@ImageName,TextImage=@TextImage,UserID=@UserID where ID=@ID"; }

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                // The transaction covers the max(id) read and the write, and it must be attached
                // to the command before either one executes.
                Tran = m_UserInfo.BeginTransaction();
                oDbCommand.Transaction = Tran;

                // An empty or negative strID is replaced with max(id)+1: with a highest ID of 41,
                // the new row gets "42", and an empty table gives "1".
                if (strID == "" || int.Parse(strID) < 0)
                {
                    oDbCommand.CommandText = "select max(id) from tbImageManager";
                    object obj = oDbCommand.ExecuteScalar();
                    if (obj == null || obj == DBNull.Value)
                    {
                        strID = "1";
                    }
                    else
                    {
                        strID = (int.Parse(obj.ToString()) + 1).ToString();
                    }
                }

                oDbCommand.CommandText = sql;
                // IsAdd puts @ID first, matching the insert's column list; when IsAdd is false,
                // @ID goes last to match the update's WHERE clause. Either way, the binding order
                // follows the placeholder order of its statement.
                if (IsAdd) oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@GroupID", strGroupID, -1));
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageName", strImageName, -1));
                // Only the binary buffer is created with 1 as the third CreateParamter argument;
                // all other values use -1.
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@TextImage", buf, 1));
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserID", strUserID, -1));
                //如果更新，则加入更新条件。
                if (!IsAdd) oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                oDbCommand.ExecuteNonQuery();

                Tran.Commit();
                return true;
            }
            catch (Exception err)
            {
                if (Tran != null)
                {
                    // The rollback runs before strErrMsg is set, and the transaction is disposed
                    // in finally whether it committed or not.
                    Tran.Rollback();
                }
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (Tran != null)
                {
                    Tran.Dispose();
                }
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;
                Tran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Inserts every row of dt as a new image for strUserID in one transaction, and writes each
        /// generated ID back into the row's ID column. A failure on any row rolls back all of the
        /// inserts.
        /// </summary>
        public bool SaveImageManager(DataTable dt, string strUserID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction Tran = null;
            BelralinCommand oDbCommand = null;
            object temp = null;

            string sql = "insert into tbImageManager(ID,GroupID,ImageName,TextImage,userid) values(@ID,@GroupID,@ImageName,@TextImage,@userid)";
            string strID = "";

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                Tran = m_UserInfo.BeginTransaction();
                oDbCommand.Transaction = Tran;

                // The rows must have GroupID, ImageName, TextImage and ID columns. An empty table
                // inserts nothing and still commits, returning true.
                foreach (DataRow dr in dt.Rows)
                {
                    // max(id) is read again for each row inside the same transaction, so each
                    // insert sees the one before it: with a highest ID of 10, three rows get 11,
                    // 12 and 13.
                    oDbCommand.CommandText = "select max(id) from tbImageManager";
                    temp = oDbCommand.ExecuteScalar();
                    if (temp == null || temp == DBNull.Value)
                    {
                        strID = "1";
                    }
                    else
                    {
                        strID = (int.Parse(temp.ToString()) + 1).ToString();
                    }

                    // Clearing at the top of each pass stops the previous row's parameters from
                    // piling up before this row's insert binds the same names.
                    oDbCommand.Parameters.Clear();
                    oDbCommand.CommandText = sql;
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@GroupID", dr["GroupID"], -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageName", dr["ImageName"], -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@TextImage", dr["TextImage"], 1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@userid", strUserID, -1));
                    oDbCommand.ExecuteNonQuery();

                    // The ID is written to the row right after its insert. After a rollback, rows
                    // processed earlier still hold the IDs assigned to them.
                    dr["ID"] = strID;
                }

                Tran.Commit();
                return true;
            }
            catch (Exception err)
            {
                if (Tran != null)
                {
                    Tran.Rollback();
                }
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (Tran != null)
                {
                    Tran.Dispose();
                }
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;
                Tran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Deletes one image by id with no usage check. Returns true even when no row matched.
        /// </summary>
        public bool DeleteImageManager(string strID, out string strErrMsg)
        { 
            strErrMsg="";
            BelralinCommand oDbCommand = null;
            // As with groups, Access and SQLite receive the "DELETE from" form, and other database
            // types receive the form without FROM.
            string sql = "DELETE tbImageManager where id = @ID";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType==DatabaseType.SQLite)
            {
                sql = "DELETE from tbImageManager where id = @ID";
            }

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                oDbCommand.CommandText = sql;
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ID", strID, -1));
                oDbCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;

                m_UserInfo.CloseConnection();
            }
        }
        #region 附件补充
        /// <summary>
        /// Builds a DataSet with two tables. "tbFinanceGroup_file" lists every file group by
        /// orderbyNum, and "tbFinance_file" lists the files attached to one ToRowGuid, without
        /// their binary content.
        /// </summary>
        public DataSet ReadBuChongImangeDataSet(string strToRowGuid, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand oDbCommand = null;
            BelralinDataAdapter oDbDataAdapter = null;
            DataSet dt = null;

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return null;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                oDbDataAdapter = m_UserInfo.CreateDataAdapter(oDbCommand);
                dt = new DataSet();

                // Group rows are filled first with no parameters; the file query then adds
                // @ToRowGuid to the same SelectCommand.
                oDbDataAdapter.SelectCommand.CommandText = "select * from tbFinanceGroup_file Order by orderbyNum ;";
                m_UserInfo.DataAdapterFill(oDbDataAdapter, dt, "tbFinanceGroup_file");

                oDbDataAdapter.SelectCommand.CommandText = "select RowGuid,ToRowGuid,GroupId,FileName,FilePath from tbFinance_file where ToRowGuid=@ToRowGuid;";
                oDbDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@ToRowGuid", strToRowGuid, -1));
                m_UserInfo.DataAdapterFill(oDbDataAdapter, dt, "tbFinance_file");
                // In tbFinance_file, the column named ImageName holds the file bytes. It is added
                // empty here and filled per file by ReadBuChongImangeContent, which selects
                // ImageName by RowGuid.
                dt.Tables["tbFinance_file"].Columns.Add("ImageName", typeof(byte[]));

                return dt;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;


                m_UserInfo.CloseDbDataAdapter(oDbDataAdapter);
                oDbDataAdapter = null;
                dt = null;

                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Returns the stored bytes of one supplementary file by RowGuid, reading the ImageName
        /// column. Returns null when there is no row, when the value is NULL and on error.
        /// </summary>
        public byte[] ReadBuChongImangeContent(string strRowGuid, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand oDbCommand = null;
            byte[] retValue = null;

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return null;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                oDbCommand.CommandText = "select ImageName from tbFinance_file where RowGuid=@RowGuid";
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RowGuid", strRowGuid, -1));
                Object obj = oDbCommand.ExecuteScalar();
                if (obj != null && obj != DBNull.Value)
                {
                    // The cast to byte[] assumes the column comes back as binary; any other type
                    // ends in the catch.
                    return (byte[])obj;
                }

                return null;

            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;

                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// Inserts or updates one supplementary file inside a transaction. The SQL text depends on
        /// whether strRowGuid is empty, and the parameter set depends on IsAdd. A new GUID is
        /// returned through strRowGuid.
        /// </summary>
        public bool UpdateBuChongImageManager(ref string strRowGuid, string strGroupID, string strToRowGuid, string strFileName,string strFileType, byte[] buf, bool IsAdd, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction Tran = null;
            BelralinCommand oDbCommand = null;
            string strID = "";
            string sql = "insert into tbFinance_file(RowGuid,ToRowGuid,GroupID,FileName,ImageName,OrderByNum,FileType) values(@RowGuid,@ToRowGuid,@GroupID,@FileName,@ImageName,@OrderByNum,@FileType)";
            if (strRowGuid != "") { sql = "update tbFinance_file set ToRowGuid=@ToRowGuid,GroupID=@GroupID,FileName=@FileName,ImageName=@ImageName,FileType=@FileType where RowGuid=@RowGuid"; }

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                Tran = m_UserInfo.BeginTransaction();
                oDbCommand.Transaction = Tran;

                // strID is always "" at this point, so this branch always runs and sets strID to
                // the next OrderByNum across the whole table: with a maximum of 5 it becomes "6",
                // and an empty table gives "1".
                if (strID == "" || int.Parse(strID) < 0)
                {
                    oDbCommand.CommandText = "select max(OrderByNum) from tbFinance_file";
                    object obj = oDbCommand.ExecuteScalar();
                    if (obj == null || obj == DBNull.Value)
                    {
                        strID = "1";
                    }
                    else
                    {
                        strID = (int.Parse(obj.ToString()) + 1).ToString();
                    }
                }
                // The GUID is generated only when none was passed in, and it is assigned through
                // ref so the caller learns the new key.
                if (strRowGuid == "")
                {
                    strRowGuid = Guid.NewGuid().ToString();
                }

                oDbCommand.CommandText = sql;
                // Only this branch binds @OrderByNum and the computed order number, so an update
                // keeps the stored order.
                if (IsAdd)
                {
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RowGuid", strRowGuid, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ToRowGuid", strToRowGuid, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@GroupID", strGroupID, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@FileName", strFileName, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OrderByNum", strID, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@FileType", strFileType, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageName", buf, 1));
                }
                // The update's parameters follow its placeholder order, ending with @RowGuid for
                // the WHERE clause.
                if (!IsAdd)
                {
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ToRowGuid", strToRowGuid, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@GroupID", strGroupID, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@FileName", strFileName, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageName", buf, 1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@FileType", strFileType, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RowGuid", strRowGuid, -1));
                }

                oDbCommand.ExecuteNonQuery();

                Tran.Commit();
                return true;
            }
            catch (Exception err)
            {
                if (Tran != null)
                {
                    Tran.Rollback();
                }
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (Tran != null)
                {
                    Tran.Dispose();
                }
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;
                Tran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Inserts each row of dt as a supplementary file attached to strToRowGuid in one
        /// transaction, giving each row a new GUID, which is written back into its RowGuid column.
        /// </summary>
        public bool SaveBuChongImageManager(DataTable dt, string strToRowGuid, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinTransaction Tran = null;
            BelralinCommand oDbCommand = null;
            object temp = null;

            string sql = "insert into tbFinance_file(RowGuid,ToRowGuid,GroupID,FileName,ImageName,OrderByNum) values(@RowGuid,@ToRowGuid,@GroupID,@FileName,@ImageName,@OrderByNum)";
            string strRowGuid = "";

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                Tran = m_UserInfo.BeginTransaction();
                oDbCommand.Transaction = Tran;

                // The rows need GroupId, FileName, OrderByNum, ImageName and RowGuid columns.
                // Unlike the single-file update, OrderByNum comes from the row and is not
                // computed, and no FileType is written.
                foreach (DataRow dr in dt.Rows)
                {
                    strRowGuid = Guid.NewGuid().ToString();

                    // The command is reused for each row, so the previous row's parameters are
                    // removed before rebinding.
                    oDbCommand.Parameters.Clear();
                    oDbCommand.CommandText = sql;
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RowGuid", strRowGuid, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ToRowGuid", strToRowGuid, -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@GroupID", dr["GroupId"], -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@FileName", dr["FileName"], -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@OrderByNum", dr["OrderByNum"], -1));
                    oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@ImageName", dr["ImageName"], 1));
                    
                    oDbCommand.ExecuteNonQuery();

                    // The GUID is written after that row's insert succeeds. If a later row fails,
                    // the transaction rolls back but the rows already processed keep their GUIDs.
                    dr["RowGuid"] = strRowGuid;
                }

                Tran.Commit();
                return true;
            }
            catch (Exception err)
            {
                if (Tran != null)
                {
                    Tran.Rollback();
                }
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (Tran != null)
                {
                    Tran.Dispose();
                }
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;
                Tran = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Deletes one supplementary file by RowGuid with no usage check. Returns true even when no
        /// row matched.
        /// </summary>
        public bool DeleteBuChongImageManager(string strRowGuid, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand oDbCommand = null;
            // Access and SQLite receive "DELETE from"; other database types receive the form
            // without FROM.
            string sql = "DELETE tbFinance_file where RowGuid = @RowGuid";
            if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType==DatabaseType.SQLite)
            {
                sql = "DELETE from tbFinance_file where RowGuid = @RowGuid";
            }

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return false;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                oDbCommand.CommandText = sql;
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@RowGuid", strRowGuid, -1));
                oDbCommand.ExecuteNonQuery();

                return true;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;

                m_UserInfo.CloseConnection();
            }
        }
        #endregion

        /// <summary>
        /// Counts the supplementary files in one group. Returns -1 on a connection or query failure
        /// and 0 when the scalar comes back null, so callers can tell an error apart from an empty
        /// group.
        /// </summary>
        public int IsRealImageCountInfo(string strGroupId, out string strErrMsg)
        {
            strErrMsg = "";
            DataSet dt=null;
            BelralinCommand oDbCommand=null;
            BelralinDataAdapter oDbDataAdapter=null;
            string strSql = "select count(*) from tbFinance_file where GroupId=@GroupId ;";
            String bResult = "";

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return -1; ;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
               
                oDbCommand.CommandText = strSql;
                oDbCommand.Parameters.Add(m_UserInfo.CreateParamter("@GroupId", strGroupId, -1));
                // count(*) comes back as a provider-specific numeric type, and Convert.ToInt32
                // turns it into an int whichever integer type that is.
                object Result = oDbCommand.ExecuteScalar();
                if (Result != null && Result != DBNull.Value)
                {
                    return Convert.ToInt32(Result);
                }
                return 0;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return -1;
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;
                dt = null;


                // The adapter is still null here because this method never creates one; the close
                // call receives that null.
                m_UserInfo.CloseDbDataAdapter(oDbDataAdapter);
                m_UserInfo.CloseConnection();
                oDbDataAdapter = null;
            }
        
        
        }

        /// <summary>
        /// Returns every column of the supplementary files in one group, loaded into a table named
        /// "tbFinance_file". Returns null with strErrMsg set on failure.
        /// </summary>
        public DataSet GetFileNameInfo(string strGroupId, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand oDbCommand = null;
            BelralinDataAdapter oDbDataAdapter = null;
            DataSet dt = null;

            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                return null;
            }

            try
            {
                oDbCommand = m_UserInfo.CreateCommand();
                oDbDataAdapter = m_UserInfo.CreateDataAdapter(oDbCommand);
                dt = new DataSet();

                // "select *" here includes whatever binary columns the table holds, unlike
                // ReadBuChongImangeDataSet, which selects named columns only.
                oDbDataAdapter.SelectCommand.CommandText = "select * from tbFinance_file where GroupId=@GroupId ;";
                oDbDataAdapter.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@GroupId", strGroupId, -1));
                m_UserInfo.DataAdapterFill(oDbDataAdapter, dt, "tbFinance_file");
               

                return dt;
            }
            catch (Exception err)
            {
                strErrMsg = err.Message;
                return null;
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
                if (oDbCommand != null)
                {
                    oDbCommand.Dispose();
                }
                oDbCommand = null;


                m_UserInfo.CloseDbDataAdapter(oDbDataAdapter);
                oDbDataAdapter = null;
                dt = null;

                m_UserInfo.CloseConnection();
            }
        }
    }
}
