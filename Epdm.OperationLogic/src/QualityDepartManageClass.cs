/*
 * Keeps a tree of quality departments in table tbQualityDepartManage, where each row has a
 * DepartNum, a name, a parent number PreDepartNum and a SortNum that orders it among its siblings.
 * Each database method opens the connection through the shared UserInfo with InitConnection and
 * closes it in its finally block. Failures are reported through a false or null return plus an out
 * message instead of an exception. Writes run in a transaction that is rolled back on any
 * exception. WriteSetupInfo stores chart node size and rotation both on a UserInfo instance and in
 * Epdm.xml.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace Epdm.OperationLogic
{	/// <summary>
	/// 质量部门关系图的管理类，该类负责质量部门的节点信息的添加、修改、删除、移动操作等
	/// </summary>
	public class QualityDepartManageClass
	{
        /// <summary>
        /// Set once from UserInfo.CreateInstance; every method uses it to open and close the
        /// connection and to create commands, adapters and transactions.
        /// </summary>
        private UserInfo m_UserInfo;	//系统相关的连接字符串信息
		public QualityDepartManageClass()
		{
			m_UserInfo = UserInfo.CreateInstance();
		}

		/// <summary>
		/// 获取所有质量部门的节点数据
		/// </summary>
		/// <param name="strErrMsg"></param>
		/// <returns></returns>
		public DataTable GetDepartDataTable(out string strErrMsg)
		{
			strErrMsg = "";
			DataTable dataTable = null;
			BelralinDataAdapter adapter = null;
			BelralinCommand command = null;
			// Ordering by parent, then SortNum, returns siblings grouped together and in display
			// order.
			string cmdText = "select * from tbQualityDepartManage order by PreDepartNum,SortNum";
            // The connection is opened before the try, so on failure the method returns null with
            // the message and the finally block does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return null;
            }
            try
			{
                
				command = m_UserInfo.CreateCommand();
                adapter = m_UserInfo.CreateDataAdapter(command);
				adapter.SelectCommand.CommandText = cmdText;
				dataTable = new DataTable();
                m_UserInfo.DataAdapterFill(adapter, dataTable);
				return dataTable;
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return null;
			}
			finally
			{
				if (dataTable != null) dataTable.Dispose();
				if (command != null) command.Dispose();

                m_UserInfo.CloseDbDataAdapter(adapter);

				adapter = null;
				dataTable = null;
				command = null;

                m_UserInfo.CloseConnection();
            }
		}

		/// <summary>
		/// 保存质量部门数据
		/// </summary>
		/// <param name="strID">节点ID信息，如果传入的ID信息为空，则表示是添加节点信息</param>
		/// <param name="strText">节点的标题信息</param>
		/// <param name="strParentID">该节点的父节点标识ID信息</param>
		/// <param name="strErrMsg">返回的错误信息</param>
		/// <returns>保存成功返回True,否则返回False</returns>
		public bool SaveDepartInfo(ref string strID,string strText, string strParentID,out string strErrMsg)
		{
			strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
			strErrMsg = "";
			BelralinTransaction transaction = null;
			BelralinCommand command = null;
			object obj = null;
			string cmdText = null;
			string cmdRenameText = null;
			int nIndex = 0;
			
			try
			{
				// Looks for a sibling under the same parent with the same name. A non-numeric
				// parent ID makes SqlNumber throw here, and the catch turns that into a false
				// return.
				cmdText = string.Format("select DepartNum from tbQualityDepartManage where PreDepartNum={0} and DepartName='{1}'",SqlNumber(strParentID),SqlText(strText));
				command = m_UserInfo.CreateCommand();

				command.CommandText = cmdText;
				obj = command.ExecuteScalar();
				// A match whose DepartNum equals strID is the node being saved under its own name,
				// so renaming a node to its current name is allowed. When adding, strID is empty,
				// so any match counts as a duplicate.
				if ((obj != null)&&(obj != DBNull.Value)&&(obj.ToString() != strID))
				{
					//如果名称存在则返回
					strErrMsg = "当前待添加的节点名称跟同级节点的名称重复！";
					return false;
				}
				// The duplicate check runs before the transaction starts, so a rejected name
				// returns without beginning one.
				transaction = m_UserInfo.BeginTransaction();
				command.Transaction = transaction;
				
				if (strID == "")
				{
					// The new ID is the table-wide maximum plus one, for example max 7 gives "8",
					// and an empty table gives "1". strID is by ref, so the caller receives this
					// number; it is assigned before the insert runs.
					command.CommandText = "select max(DepartNum) from tbQualityDepartManage";
					obj = command.ExecuteScalar();
					if ((obj != null)&&(obj != DBNull.Value)) 
						strID = ((int.Parse(obj.ToString())) + 1).ToString();
					else strID = "1";

					// Places the new node after its siblings: with sibling SortNums 1, 2 and 3,
					// nIndex becomes 4, and with no siblings it becomes 1.
					command.CommandText = string.Format("select max(SortNum) from tbQualityDepartManage where PreDepartNum={0}",SqlNumber(strParentID));
					obj = command.ExecuteScalar();
					if ((obj != null)&&(obj != DBNull.Value)) 
						nIndex = int.Parse(obj.ToString());
					nIndex++;
					//插入数据库中，ID号按照编号的方式自动插入
					command.CommandText = string.Format("insert into tbQualityDepartManage(DepartNum,DepartName,PreDepartNum,SortNum) values({0},'{1}',{2},{3})",SqlNumber(strID),SqlText(strText),SqlNumber(strParentID),nIndex);
				}
				else
				{
					//修改节点的标题信息
					cmdRenameText = string.Format("update tbQualityDepartManage set DepartName='{1}' where DepartNum={0}",SqlNumber(strID),SqlText(strText));
					command.CommandText = cmdRenameText;
				}
				command.ExecuteNonQuery();
				transaction.Commit();
				return true;
			}
			catch (Exception ex)
			{
				if (transaction != null) transaction.Rollback();
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				if (transaction != null) transaction.Dispose();
				if (command != null) command.Dispose();

				command = null;
				transaction = null;

                m_UserInfo.CloseConnection();
            }
		}

		/// <summary>
		/// 删除某个节点的信息
		/// </summary>
		/// <param name="strID">节点的标识ID信息</param>
		/// <param name="strErrMsg">返回的错误信息</param>
		/// <returns>成功返回True,失败返回False</returns>
		public bool DeleteDepartInfo(string strID,out string strErrMsg)
		{
			strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

			BelralinTransaction transaction = null;
			BelralinDataAdapter adapter = null;
			BelralinCommand command = null;
			object obj = null;
			string cmdSelect = null;
			string cmdSelect2 = null;
			string cmdText = null;
		
			DataTable dataTable = null;
			try
			{
				string strNum = SqlNumber(strID);
				// Gets every sibling of the node, the node itself included, in SortNum order, so
				// the remaining siblings can be renumbered.
				cmdSelect = string.Format("select DepartNum from tbQualityDepartManage where PreDepartNum in(select PreDepartNum from tbQualityDepartManage where DepartNum={0}) order by SortNum",strNum);
				cmdSelect2 = string.Format("select count(DepartNum) from tbQualityDepartManage where PreDepartNum={0}",strNum);
				cmdText = string.Format("delete tbQualityDepartManage where DepartNum={0}",strNum);
				dataTable = new DataTable();
				command = m_UserInfo.CreateCommand();
				command.CommandText = cmdSelect;
                adapter = m_UserInfo.CreateDataAdapter(command);
				m_UserInfo.DataAdapterFill(adapter, dataTable);
				int nIndex = 1;
				string strText = "";
				// Builds updates that renumber the remaining siblings 1..n-1 and skip the deleted
				// node. For example, A=1, B=2, C=3 with B deleted gives A=1, C=2.
				foreach(DataRow row in dataTable.Rows)
				{
					if (row["DepartNum"].ToString() == strID) continue;
					strText += string.Format("update tbQualityDepartManage set SortNum={1} where DepartNum={0};",row["DepartNum"],nIndex);
					nIndex++;
				}
				adapter.SelectCommand.CommandText = cmdSelect2;
				obj = adapter.SelectCommand.ExecuteScalar();
				// A node that still has children is refused before any transaction begins, so
				// children are never orphaned by this method.
				if ((obj != null)&&(obj != DBNull.Value)&&(int.Parse(obj.ToString())>0))
				{
					strErrMsg = "当前待删除的节点下面还存在有子节点，请先删除所有子节点后再删除当前机构！";
					return false;
				}

				transaction = m_UserInfo.BeginTransaction();
				adapter.SelectCommand.Transaction = transaction;
                // Access and SQLite get the "delete from" form; other database types use the form
                // without "from".
                if ((m_UserInfo.DataType == DatabaseType.Access) || (m_UserInfo.DataType == DatabaseType.SQLite))
                    adapter.SelectCommand.CommandText = string.Format("delete from tbQualityDepartManage where DepartNum={0}", SqlNumber(strID));
                else
                    adapter.SelectCommand.CommandText = cmdText;
				adapter.SelectCommand.ExecuteNonQuery();
				// strText is empty when the node had no siblings, and then no renumbering is run.
				// An ID with no row finds no siblings, deletes nothing and still returns true.
				if (strText != "")
				{
                    // For Access, the same renumbering runs one update at a time instead of as one
                    // semicolon-separated batch. Other types execute the whole batch at once.
                    if (m_UserInfo.DataType == DatabaseType.Access)
                    {
                        nIndex = 1;
                        foreach (DataRow row in dataTable.Rows)
                        {
                            if (row["DepartNum"].ToString() == strID) continue;
                            adapter.SelectCommand.CommandText = string.Format("update tbQualityDepartManage set SortNum={1} where DepartNum={0};", row["DepartNum"], nIndex);
                            adapter.SelectCommand.ExecuteNonQuery();
                            nIndex++;
                        }
                    }
                    else
                    {
                        adapter.SelectCommand.CommandText = strText;
                        adapter.SelectCommand.ExecuteNonQuery();
                    }
				}
				transaction.Commit();
				return true;
			}
			catch (Exception ex)
			{
				if (transaction != null) transaction.Rollback();
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				if (dataTable != null) dataTable.Dispose();
				if (command != null) command.Dispose();

                m_UserInfo.CloseDbDataAdapter(adapter);

				if (transaction != null) transaction.Dispose();

				dataTable = null;
				adapter = null;
				transaction = null;
				command = null;

                m_UserInfo.CloseConnection();
            }
		}

		/// <summary>
		/// 两个节点调整位置信息
		/// </summary>
		/// <param name="strID1">待调整的节点ID信息</param>
		/// <param name="strID2">主节点的标识ID信息</param>
		/// <param name="strErrMsg">返回的错误信息</param>
		/// <returns>成功返回True,失败返回False</returns>
		public bool MoveDepartInfo(string strID1,string strID2,out string strErrMsg)
		{
			strErrMsg = "";
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }
			BelralinTransaction transaction = null;
			BelralinCommand command = null;
			object obj = null;
			int nIndex1 = 0;
			int nIndex2 = 0;
			// For database types other than Access and SQLite, this single batch reads both
			// SortNums into variables and writes them crosswise. The IDs are placed inside quotes
			// as text.
			string cmdText = "declare @xIndex1 int \r\ndeclare @xIndex2 int \r\nselect @xIndex1=SortNum from tbQualityDepartManage where DepartNum='{0}'\r\n select @xIndex2=SortNum from tbQualityDepartManage where DepartNum='{1}'\r\nupdate tbQualityDepartManage set SortNum=@xIndex2 where DepartNum='{0}' \r\nupdate tbQualityDepartManage set SortNum=@xIndex1 where DepartNum='{1}' \r\n";
			cmdText = string.Format(cmdText,SqlText(strID1),SqlText(strID2));
			try
			{
				command = m_UserInfo.CreateCommand();
				transaction = m_UserInfo.BeginTransaction();
				command.Transaction = transaction;
                // Reads both SortNums and then writes them swapped, for example node1 at 2 and
                // node2 at 5 become 5 and 2. A missing ID leaves obj null, so the parse throws and
                // the transaction rolls back.
                if ((m_UserInfo.DataType == DatabaseType.Access) || (m_UserInfo.DataType == DatabaseType.SQLite))
                {					
					string strNum1 = SqlNumber(strID1);
					string strNum2 = SqlNumber(strID2);
					command.CommandText = "select SortNum from tbQualityDepartManage where DepartNum=" + strNum1;
					obj = command.ExecuteScalar();
					nIndex1 = int.Parse(obj.ToString());
					command.CommandText = "select SortNum from tbQualityDepartManage where DepartNum=" + strNum2;
					obj = command.ExecuteScalar();
					nIndex2 = int.Parse(obj.ToString());
					command.CommandText = string.Format("update tbQualityDepartManage set SortNum={1} where DepartNum={0}",strNum1,nIndex2);
					command.ExecuteNonQuery();
					command.CommandText = string.Format("update tbQualityDepartManage set SortNum={1} where DepartNum={0}",strNum2,nIndex1);
					command.ExecuteNonQuery();
				}
				else
				{
					command.CommandText = cmdText;
					command.ExecuteNonQuery();
				}
				transaction.Commit();
				return true;
			}
			catch (Exception ex)
			{
				if (transaction != null) transaction.Rollback();
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				if (command != null) command.Dispose();
				if (transaction != null) transaction.Dispose();

				command = null;
				transaction = null;

                m_UserInfo.CloseConnection();
            }
		}

		/// <summary>
		/// 将质量部门关系图的节点的宽度信息和高度信息写入Epdm.xml配置文件中
		/// </summary>
		/// <param name="nWidth">节点的宽度</param>
		/// <param name="nHeight">节点的高度</param>
		public void WriteSetupInfo(int nWidth,int nHeight ,bool IsRotated)
		{
			XmlDocument xmlDoc = null;
			string strPath = m_UserInfo.ApplicationPath + "\\Epdm.xml";
			
			xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			// These values are set before the file check, so the in-memory settings change even
			// when Epdm.xml is missing or saving fails.
			UserInfo user = UserInfo.CreateInstance();
			user.QualityNodeWidth = nWidth;
			user.QualityNodeHeight = nHeight;
            user.QualityRotated = IsRotated;
			try
			{
				// Nothing is written when Epdm.xml does not exist; the file is never created here.
				if (! File.Exists(strPath)) return;
				xmlDoc.Load(strPath);

				// Creates the QualityOrgChart element under the root when it is absent, so the
				// SetAttribute calls below always have a target.
				if (xmlDoc.DocumentElement["QualityOrgChart"] == null)
					xmlDoc.DocumentElement.AppendChild(xmlDoc.CreateElement("QualityOrgChart"));
				xmlDoc.DocumentElement["QualityOrgChart"].SetAttribute("Width",nWidth.ToString());
				xmlDoc.DocumentElement["QualityOrgChart"].SetAttribute("Height",nHeight.ToString());
				
                // Rotation is stored as "1" or "0".
                if (IsRotated) xmlDoc.DocumentElement["QualityOrgChart"].SetAttribute("Rotated", "1");
                else xmlDoc.DocumentElement["QualityOrgChart"].SetAttribute("Rotated", "0");
				
				if (File.Exists(strPath))
				{
					// A read-only file is made writable by setting its attributes to Archive
					// alone, which replaces any other attributes it had.
					if ((File.GetAttributes(strPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						FileInfo info = new FileInfo(strPath);
						info.Attributes = FileAttributes.Archive;
						info = null;
					}
				}
				// Any load or save error is swallowed by the empty catch, so the caller gets no
				// sign of failure.
				xmlDoc.Save(strPath);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlText(string value)
		{
			// Doubles each single quote so the text stays inside a quoted SQL literal, for example
			// a'b becomes a''b. Null stays null.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 将节点编号转换为SQL中的整数文本
		/// </summary>
		private static string SqlNumber(string value)
		{
			// Parses the ID as a long with invariant culture, which allows surrounding whitespace
			// and a leading sign, then writes it back out, so " 12" becomes "12". Empty, null,
			// non-numeric or out-of-range input throws, and the calling methods catch that inside
			// their try blocks.
			return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		}
	}
}
