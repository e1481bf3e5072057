/*
 * Two methods reach the database through m_UserInfo. One writes a row of people counts into
 * tbAptitudePeople for a numeric key, and the other reads staff and work-history rows into a
 * DataSet for printing. Both parse the id as a long first, then call InitConnection and format the
 * parsed number into the SQL text. They report failure as false or null, with the message in
 * strErrMsg, instead of throwing. Each finally block disposes the command, then closes the adapter
 * and the connection.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
	// 审核某项记录类
	public partial class CheckAptitude_Class
	{
        // 保存 证书人员情况统计信息
        public bool Save_AptitudePeople(string strId, DataSet ds, out string strErrMsg)
        {
            // strErrMsg starts empty, so a successful call reports no message.
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            
            // 更新语句14个参数,"{0}"更新的主键 
            string strUpdateSql = "update   tbAptitudePeople set  AArchitecture={1}, BArchitecture={2}," +
                                  "AStruct={3}, BStruct={4}, AEngineer={5}, BEngineer={6}, TotalPeople={7}, TechPeople={8}," +
                                  "HTitle={9},  MTitle={10}, BTitle={11},   TechMain={12},   TechRetire={13}   where  AptitudeNum={0}";

            // 主键须为数字
            long lId;
            // Only a parsed number reaches the {0} slot: "123" gives "where AptitudeNum=123",
            // while "12a" returns false with the format message before any connection is opened.
            if (!long.TryParse(strId, out lId))
            {
                strErrMsg = "编号格式不正确";
                return false;
            }

            //初始化用户信息、DbOperHandle对象
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;
            try
            {
                // 更新操作
                cmd = m_UserInfo.CreateCommand();
                // Slot {0} is the key and {1} to {13} are the thirteen counts, all read from row 0
                // of the tbAptitudePeople table in ds. A missing table, row or column, a DBNull,
                // or non-numeric text makes the indexing or Convert.ToInt32 throw, and the catch
                // turns that into strErrMsg.
                cmd.CommandText = string.Format(  // 拼写SQL语句
							strUpdateSql,  //sql
							lId,
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["AArchitecture"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["BArchitecture"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["AStruct"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["BStruct"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["AEngineer"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["BEngineer"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["TotalPeople"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["TechPeople"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["HTitle"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["MTitle"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["BTitle"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["TechMain"]),
							Convert.ToInt32(ds.Tables["tbAptitudePeople"].Rows[0]["TechRetire"]));
                // The affected-row count is ignored, so the method returns true even when no row
                // has that AptitudeNum.
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return false;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;

                // da is never assigned in this method, so this call receives null.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
        
        // 读取各专业技术人员汇总表，为打印用
        public DataSet ReadAptitudeTechUserPrintDataSet_Tech(string strID, out string strErrMsg)
        {
            strErrMsg = "";

            DataSet ds = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;

            // The inner joins keep only people with a matching tbAptitudeTech row and a tbUserInfo
            // row matched by name and ID card. The left joins keep people whose dictionary codes
            // have no entry, leaving those name columns null. distinct drops the duplicate rows
            // the joins can produce.
            string strSql = "select distinct t4.UserNum,t4.UserName,t3.SexName,t4.BIRTHDAY,t4.IDCARD,t6.EDULEVELNAME,t4.LEARNSPECIALITY,  " +
                            "t5.TECHTITLENAME,t7.WORKSTATIONNAME,t4.SPECIALITYNAME,t4.FINISHSCHOOL,t4.GRADUATEDATE  " +
                            "from tbUserOwner t1  " +
                            "join tbAptitudeTech        t2 on (t1.AptitudeNum  = t2.AptitudeNum and t1.TechNum = t2.TechNum)  " +
                            "join tbUserInfo            t4 on (t2.UserName     = t4.UserName    and t2.IDCard  = t4.IDCard)  " +
                            "left join tbsexdic         t3 on t2.sex           = t3.sexnum  " +
                            "left join tbTECHTITLEdic   t5 on t2.TECHTITLEnum  = t5.TECHTITLEnum  " +
                            "left join TBEDULEVELDIC    t6 on t4.EDULEVELNUM   = t6.EDULEVELNUM  " +
                            "left join tbWORKSTATIONdic t7 on t4.WORKSTATIONnum= t7.WORKSTATIONnum  " +
                            "where t1.AptitudeNum={0}  ";

            // Work history is taken for UserNum values that equal a TechNum linked to this record
            // in tbUserOwner, limited to KTECHTYPE 11, 13, 14 or 15.
            string strSql1 = "select * from tbworkhistory where UserNum in" +
                             "(select TechNum from tbUserOwner where AptitudeNum={0} " +
                             "and KTECHTYPE in (11,15,13,14))";

            // 编号须为数字
            long lID;
            if (!long.TryParse(strID, out lID))
            {
                strErrMsg = "编号格式不正确";
                return null;
            }

            strSql = string.Format(strSql, lID);  // 拼写SQL语句
            strSql1 = string.Format(strSql1, lID);  // 拼写SQL语句

            //初始化用户信息、DbOperHandle对象
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                // 查询操作
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                da = m_UserInfo.CreateDataAdapter(cmd);
                ds = new DataSet();
                // The first fill puts the people rows into the table named "tbUserInfo".
                m_UserInfo.DataAdapterFill(da, ds, "tbUserInfo");

                // The same adapter is reused by swapping its select text, so the second fill adds
                // "tbworkhistory" as a second table in the same DataSet.
                da.SelectCommand.CommandText = strSql1;
                m_UserInfo.DataAdapterFill(da, ds, "tbworkhistory");

                return ds;
            }
            catch (Exception e)
            {
                strErrMsg = e.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                ds = null;

                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }

	}
}
