/*
 * Reads project, project-phase and work-deed rows from the database into DataSets and DataTables.
 * Each public method builds its SELECT text, opens the connection held by a UserInfo instance,
 * fills results through an adapter from UserInfo, and releases the adapter and connection in
 * finally. Text values placed into SQL go through EscapeSqlLiteral, numeric ids are checked by
 * IsPlainNumber, and one value is bound as a parameter. The two overview readers also load
 * dictionary tables into UserInfo.DidscDS, filling each one only if it is absent. Every method
 * reports failure by returning null and setting strErrMsg.
 */
using System;
using System.Data;
using System.Globalization;

namespace Epdm.OperationLogic
{
	public class ProjectUserAttachClass
	{
		/// <summary>
		/// Supplies the connection, command, adapter and parameter factories and the shared
		/// dictionary DataSet; one instance is created per object and reused by every read method,
		/// each of which opens and closes its own connection.
		/// </summary>
		private UserInfo m_UserInfo		= null;

		public ProjectUserAttachClass()
		{
			m_UserInfo = UserInfo.CreateInstance();
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null stays null, which string.Format then writes as empty text.
		/// </summary>
		private static string EscapeSqlLiteral(string strValue)
		{
			return strValue == null ? null : strValue.Replace("'", "''");
		}

		/// <summary>
		/// Accepts only optional surrounding whitespace, a leading sign, digits and one decimal
		/// point, read with the invariant culture: " 12 " and "-3.5" pass, while "1,5", "1e3",
		/// "12;" and null fail.
		/// </summary>
		private static bool IsPlainNumber(string strValue)
		{
			decimal dValue;
			return strValue != null && decimal.TryParse(strValue, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue);
		}

		/// <summary>
		/// Returns a DataSet with table tbop (distinct project rows ordered by type and bound) and
		/// tbOpInfoDetail (one row per project and design phase, with phase name and project code).
		/// It also fills any of the three dictionary tables missing from UserInfo.DidscDS.
		/// </summary>
		public DataSet ReadAllProjectInfoDataTable(out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand		cmd			= null;
			BelralinDataAdapter dbda		= null;
			DataSet			ds			= null;
			#region 字段表清单
			// Each name here needs a matching case in the switch below, or the default branch
			// skips it without loading anything.
			string[] arrayDicTableName = new string[3]
			{
				"tbCertTypeDic"
				, "tbTradeTypeDic"
				, "tbTradeTypeBoundDic"
			};
			#endregion

			#region 数据连接开始
			string		strCmd1		= "";
			string		strCmd2		= "";
			string		strTableName= "";

			#region SQL语句
			#region 项目总体分类
			strCmd1 = "SELECT DISTINCT Opcode,OpName,OpTypeNum,TradeBoundNum,OpSize from tbop order by OpTypeNum,TradeBoundNum";
			#endregion
			#region 项目详细信息
             strCmd2 = "select tbop.OpCode,tbOpInfoDetail.opnum,tbOpInfoDetail.DWorkPhaseNum,tbDesignWorkPhaseDic.DWorkPhaseName from tbOpInfoDetail tbOpInfoDetail left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum left join tbop                 on tbop.OpNum                         = tbOpInfoDetail.OpNum order by tbOpInfoDetail.opnum,tbOpInfoDetail.DWorkPhaseNum";
			#endregion
			#endregion 
			#endregion

			// On failure the connection helper has already set strErrMsg, and null is returned
			// before the try, so finally does not run its close calls.
			if(m_UserInfo.InitConnection(out strErrMsg)==false) return null;
			try
			{
				cmd						= m_UserInfo.CreateCommand();
				// 项目总体分类
				cmd.CommandText			= strCmd1;
				ds						= new DataSet();
				dbda					= m_UserInfo.CreateDataAdapter(cmd);
				// The same adapter is reused for the next query by changing its select text, so
				// the tables are filled one after another over the one open connection.
				m_UserInfo.DataAdapterFill(dbda, ds, "tbop");

				// 项目详细信息
				dbda.SelectCommand.CommandText	= strCmd2;
				m_UserInfo.DataAdapterFill(dbda, ds, "tbOpInfoDetail");
				#region 字典表
				foreach(string strDicTableName in arrayDicTableName) 
				{
					// Dictionary tables live in UserInfo's shared DataSet, so a table loaded by an
					// earlier call is not queried again; only the first call reads all of them.
					if(m_UserInfo.DidscDS.Tables.Contains(strDicTableName))
					{
						continue;
					}
					switch(strDicTableName)
					{
						case "tbCertTypeDic":
							strTableName = @"SELECT * FROM tbCertTypeDic";
							break;
						case "tbTradeTypeDic":
							strTableName = @"SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
							break;
						case "tbTradeTypeBoundDic":
							strTableName = @"SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
							break;
						default:
							continue;
					}
					dbda.SelectCommand.CommandText	= strTableName;
					// Dictionary rows go into DidscDS, not into the DataSet returned to the
					// caller.
					m_UserInfo.DataAdapterFill(dbda, m_UserInfo.DidscDS, strDicTableName);
				}
				#endregion
				return ds;
			}
			catch(Exception exp)
			{
				// A failure in any fill sets strErrMsg to the exception message and returns null,
				// so callers test the result for null.
				strErrMsg = exp.Message;
				return null;
			}
			finally
			{
				if(ds!=null)		ds.Dispose();
				if(cmd!=null)		cmd.Dispose();
				cmd		= null;
				ds		= null;

				// Runs on success and failure alike once the connection was opened, releasing the
				// adapter and closing the connection.
				m_UserInfo.CloseDbDataAdapter(dbda);
				m_UserInfo.CloseConnection();
				dbda	= null;
			}
		}

		/// <summary>
		/// Fills TBOPTYPEDIC (distinct project types with names), PROLEVELName (type and level
		/// pairs), tbop (distinct projects) and tbOpInfoDetail (phases with project code and name),
		/// and caches four dictionary tables, tbCertTitleLevelDic among them.
		/// </summary>
		public DataSet ReadAllProjectInfoDataTable2(out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand		cmd			= null;
			BelralinDataAdapter dbda		= null;
			DataSet			ds			= null;
			#region 字段表清单
			string[] arrayDicTableName = new string[4]
			{
				"tbCertTypeDic"
				, "tbTradeTypeDic"
				, "tbTradeTypeBoundDic"
				, "tbCertTitleLevelDic"
			};
			#endregion

			#region 数据连接开始
			string		strCmd1		= "";
			string		strCmd2		= "";
			string		strCmd3		= "";
			string		strCmd5		= "";
			string		strTableName= "";

			string strFilter		= "";
			string strFilter2		= "";

			// The restriction applies only to a child-department manager whose DepartType is not
			// "1" and whose OwnerDeptID is set (neither "" nor "-1"); otherwise both filters stay
			// empty and every project is read.
			if(m_UserInfo.IsChildDeptManage && m_UserInfo.DepartType!="1"
                && (m_UserInfo.OwnerDeptID!="" && m_UserInfo.OwnerDeptID!="-1"))
			{
                // Both filters keep projects whose owner user belongs to a department under the
                // owner's top department; strFilter carries its own where for the tbop queries,
                // and strFilter2 applies the same test to detail rows through their opnum.
                strFilter = string.Format(@" where UserNum in(select UserNum from tbUserInfo where DepartNum in(select DepartNum from tbDepart where TopDepartNum={0})) ", m_UserInfo.OwnerDeptID);
                strFilter2 = string.Format(@" where tbOpInfoDetail.opnum in(select opnum from tbop where UserNum in(select UserNum from tbUserInfo where DepartNum in(select DepartNum from tbDepart where TopDepartNum={0}))) ", m_UserInfo.OwnerDeptID);
			}

			#region SQL语句
			#region 项目总体分类
            // The filter goes before order by; with no filter the trailing space after OPTYPENUM
            // keeps the statement well formed.
            strCmd1 = @"select distinct tbop.OPTYPENUM,TBOPTYPEDIC.OPTYPEName from tbop left join TBOPTYPEDIC on tbop.OPTYPENUM = TBOPTYPEDIC.OPTYPENUM " + strFilter + "order by tbop.OPTYPENUM";
			#endregion

			#region 项目重大等级
			// Not distinct, so a level appears once for each project row of that type that carries
			// it.
			strCmd2	= @"select OPTYPENUM,PROLEVELName from tbop {0} order by OPTYPENUM,PROLEVELName";
            strCmd2 = string.Format(strCmd2, strFilter);
			#endregion

			#region 项目信息
			strCmd3	= @"select distinct OpCode,OpName,OPTYPENUM,PROLEVELName,opSize from tbop {0} order by opcode";
            strCmd3 = string.Format(strCmd3, strFilter);
			#endregion
			
			#region 项目详细信息
			strCmd5	= @"select tbop.OpCode,tbop.opname,tbOpInfoDetail.opnum,tbOpInfoDetail.DWorkPhaseNum,tbDesignWorkPhaseDic.DWorkPhaseName from tbOpInfoDetail tbOpInfoDetail left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbOpInfoDetail.DWorkPhaseNum left join tbop                 on tbop.OpNum                         = tbOpInfoDetail.OpNum " + strFilter2 + "order by tbOpInfoDetail.opnum,tbOpInfoDetail.DWorkPhaseNum";
			#endregion
			#endregion 
            #endregion

			if(m_UserInfo.InitConnection(out strErrMsg)==false) return null;
			try
			{
				cmd						= m_UserInfo.CreateCommand();
                // 项目总体分类
                cmd.CommandText = strCmd1;
                ds = new DataSet();
                dbda = m_UserInfo.CreateDataAdapter(cmd);
                // The names passed to each fill become the DataTable names callers look up in the
                // returned DataSet.
                m_UserInfo.DataAdapterFill(dbda, ds, "TBOPTYPEDIC");

				// 项目重大等级
				cmd.CommandText			= strCmd2;
				m_UserInfo.DataAdapterFill(dbda, ds, "PROLEVELName");

				// 项目信息
				cmd.CommandText			= strCmd3;
				m_UserInfo.DataAdapterFill(dbda, ds, "tbop");

				// 项目详细信息
				dbda.SelectCommand.CommandText	= strCmd5;
				m_UserInfo.DataAdapterFill(dbda, ds, "tbOpInfoDetail");
			
				#region 字典表
				foreach(string strDicTableName in arrayDicTableName) 
				{
					if(m_UserInfo.DidscDS.Tables.Contains(strDicTableName))
					{
						continue;
					}
					switch(strDicTableName)
					{
						case "tbCertTypeDic":
							strTableName = @"SELECT * FROM tbCertTypeDic";
							break;
						case "tbTradeTypeDic":
							strTableName = @"SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
							break;
						case "tbTradeTypeBoundDic":
							strTableName = @"SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
							break;
						case "tbCertTitleLevelDic":
							strTableName = @"SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
							break;
						default:
							continue;
					}
					dbda.SelectCommand.CommandText	= strTableName;
					m_UserInfo.DataAdapterFill(dbda, m_UserInfo.DidscDS, strDicTableName);
				}
				#endregion
				return ds;
			}
			catch(Exception exp)
			{
				strErrMsg = exp.Message;
				return null;
			}
			finally
			{
				if(ds!=null)		ds.Dispose();
				if(cmd!=null)		cmd.Dispose();
				cmd		= null;
				ds		= null;

                m_UserInfo.CloseDbDataAdapter(dbda);
				m_UserInfo.CloseConnection();
				dbda	= null;
			}
		}

		/// <summary>
		/// Returns projects of one trade type, optionally narrowed to one trade bound, joined to
		/// trade type name, project group name and the names of the two linked users. strFilter is
		/// appended verbatim after the parenthesised type condition, so it must be empty or begin
		/// with a connector such as and.
		/// </summary>
		public DataTable ReadProjectInfoDataTable(string strTradeTypeNum, string strTradeBoundNum
										, string strFilter, string strOrder 
										, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand		cmd			= null;
			BelralinDataAdapter dbda		= null;
			DataTable		dt			= null;

			string strType;

            string sqlStr = @"SELECT tbOp.OpNum,tbOp.OPCODE, tbOp.OPName, tbOp.OpWorkNum, tbOp.BUILDADDRESS, tbOp.CrDate, tbOp.PROLEVELName, tbOp.TradeBoundNum, tbOp.DEPARTNAME, tbOp.JOBALWAYSTIME,tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName " +
                    @" FROM tbOp tbOp " +
                    @" left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID " +
                    @" left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum " +
                    @" left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum " +
                    @" left join tbuserinfo         tbuserinfo2      on tbuserinfo2.UserNum            = tbOp.PriUserNum " +
                    @" WHERE ({0}) {1} order by {2}";

            // Access needs each additional join nested in parentheses, so the same select is
            // rewritten with four levels of brackets around tbOp and its joins.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                sqlStr = @"SELECT tbOp.OpNum,tbOp.OPCODE, tbOp.OPName, tbOp.OpWorkNum, tbOp.BUILDADDRESS, tbOp.CrDate, tbOp.PROLEVELName, tbOp.TradeBoundNum, tbOp.DEPARTNAME, tbOp.JOBALWAYSTIME,tbTradeTypeDic.TradeTypeName,tbPrjGroupDic.Name as PrjGroupName,tbuserinfo1.UserName,tbuserinfo2.UserName as PriUserName " + 
                @" FROM ((((tbOp "+
                @" left join tbPrjGroupDic     tbPrjGroupDic     on tbPrjGroupDic.ID               = tbOp.PrjGroupID) "+
                @" left join tbTradeTypeDic tbTradeTypeDic on tbTradeTypeDic.TradeTypeNum = tbOp.OpTypeNum) "+
                @" left join tbuserinfo        tbuserinfo1       on tbuserinfo1.UserNum            = tbOp.UserNum) "+
                @" left join tbuserinfo        tbuserinfo2       on tbuserinfo2.UserNum            = tbOp.PriUserNum) "+ 
                @" WHERE ({0}) {1} order by {2}";            
            }

			// A null bound means every bound of the type; otherwise the bound is added as a
			// quoted, escaped literal, e.g. A1 gives tbOp.TradeBoundNum='A1'.
			if(strTradeBoundNum==null)
				strType	= "tbOp.OpTypeNum=@OpTypeNum";
			else
			    strType	= string.Format("tbOp.OpTypeNum=@OpTypeNum and tbOp.TradeBoundNum='{0}'"
										, EscapeSqlLiteral(strTradeBoundNum));
            // An empty order falls back to the highest project number first.
            if (strOrder == "") strOrder = "tbOp.OpNum desc";
        
			// {0} receives the type condition, {1} the caller's filter and {2} the order clause.
			sqlStr		= string.Format(sqlStr, strType, strFilter, strOrder);

			if(m_UserInfo.InitConnection(out strErrMsg)==false) return null;
			try
			{
				cmd						= m_UserInfo.CreateCommand();
				cmd.CommandText			= sqlStr;
				// The trade type is bound as the @OpTypeNum parameter rather than written into the
				// text; it is the only value in this class passed that way.
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", strTradeTypeNum));
				dt						= new DataTable();
				dbda					= m_UserInfo.CreateDataAdapter(cmd);
				m_UserInfo.DataAdapterFill(dbda, dt);
				return dt;
			}
			catch(Exception exp)
			{
				strErrMsg = exp.Message;
				return null;
			}
			finally
			{
				if(dt!=null)		dt.Dispose();
				if(cmd!=null)		cmd.Dispose();
				cmd		= null;
				dt		= null;

                m_UserInfo.CloseDbDataAdapter(dbda);
				m_UserInfo.CloseConnection();
				dbda	= null;
			}
		}

		/// <summary>
		/// Returns the work deed rows of every project matching the given code and name, with phase
		/// name and item name, ordered by phase and then item.
		/// </summary>
		public DataTable ReadProjectUserWorkDeedDataTable(string strOpCode, string strOpName, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand		cmd			= null;
			BelralinDataAdapter dbda		= null;
			DataTable		dt			= null;

			string strType;

            string sqlStr = "select tbWorkDeed.DeedNum,tbWorkDeed.UserNum,tbWorkDeed.OpNum,tbWorkDeed.DWorkPhaseNum,tbWorkDeed.ItemNum,tbWorkDeed.RegDate,tbWorkDeed.EDate,tbWorkDeed.TakeonPart,tbWorkDeed.SpecialtyName,tbWorkDeed.FinishThing,tbWorkDeed.AwardThing,tbWorkDeed.Authenticator,tbWorkDeed.LinkPhone,tbWorkDeed.UserName,tbDesignWorkPhaseDic.DWorkPhaseName, (select itemname from tbOpItemManage where id=tbWorkDeed.ItemNum) as itemname from tbWorkDeed tbWorkDeed left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbWorkDeed.DWorkPhaseNum where tbWorkDeed.opnum in(select opnum from tbop where {0}) order by tbWorkDeed.DWorkPhaseNum,tbWorkDeed.ItemNum";
            // The Access form drops the table alias on tbWorkDeed; the rest of the statement is
            // the same.
            if (m_UserInfo.DataType == DatabaseType.Access) 
            {
                sqlStr = "select tbWorkDeed.DeedNum,tbWorkDeed.UserNum,tbWorkDeed.OpNum,tbWorkDeed.DWorkPhaseNum,tbWorkDeed.ItemNum,tbWorkDeed.RegDate,tbWorkDeed.EDate,tbWorkDeed.TakeonPart,tbWorkDeed.SpecialtyName,tbWorkDeed.FinishThing,tbWorkDeed.AwardThing,tbWorkDeed.Authenticator,tbWorkDeed.LinkPhone,tbWorkDeed.UserName,tbDesignWorkPhaseDic.DWorkPhaseName, (select itemname from tbOpItemManage where id=tbWorkDeed.ItemNum) as itemname from tbWorkDeed left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbWorkDeed.DWorkPhaseNum where tbWorkDeed.opnum in(select opnum from tbop where {0}) order by tbWorkDeed.DWorkPhaseNum,tbWorkDeed.ItemNum";
            }            

			// An empty code matches projects whose code is null or empty, e.g. code "" and name X
			// yields (OpCode is null or OpCode='') and OpName='X'.
			if(strOpCode!="")
				strType	= string.Format("OpCode='{0}' and OpName='{1}'", EscapeSqlLiteral(strOpCode), EscapeSqlLiteral(strOpName));
			else
				strType	= string.Format("(OpCode is null or OpCode='') and OpName='{0}'", EscapeSqlLiteral(strOpName));

			sqlStr		= string.Format(sqlStr, strType);

			if(m_UserInfo.InitConnection(out strErrMsg)==false) return null;

			try
			{
				cmd						= m_UserInfo.CreateCommand();
				cmd.CommandText			= sqlStr;
				dt						= new DataTable();
				dbda					= m_UserInfo.CreateDataAdapter(cmd);
				m_UserInfo.DataAdapterFill(dbda, dt);
				return dt;
			}
			catch(Exception exp)
			{
				strErrMsg = exp.Message;
				return null;
			}
			finally
			{
				if(dt!=null)		dt.Dispose();
				if(cmd!=null)		cmd.Dispose();
				cmd		= null;
				dt		= null;

				m_UserInfo.CloseDbDataAdapter(dbda);
				m_UserInfo.CloseConnection();
				dbda	= null;
			}
		}

		/// <summary>
		/// Returns a DataSet with tbOpInfoDetail (the detail row of one project phase plus the
		/// project's dates, area and percent) and tbWorkDeed (that phase's work deeds with ID type,
		/// phase and item names, ordered by item).
		/// </summary>
		public DataSet ReadProjectDWorkPhaseUserWorkDeedDataTable(string strOpNum, string strDWorkPhaseNum, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand		cmd			= null;
			BelralinDataAdapter dbda		= null;
			DataSet			ds			= null;

			// percent is bracketed so the database reads it as a column name rather than a
			// keyword.
			string strCmd1		= "select tbOpInfoDetail.*,tbDesignWorkPhaseDic.DWorkPhaseName,tbop.bdate,tbop.edate,tbop.BUILDAREA,tbop.[percent] from tbOpInfoDetail tbOpInfoDetail left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum=tbOpInfoDetail.DWorkPhaseNum left join tbop                 on tbop.opnum                        =tbOpInfoDetail.opnum where tbOpInfoDetail.opnum={0} and tbOpInfoDetail.DWorkPhaseNum={1}";
            string strCmd2 = "select tbWorkDeed.*,tbIDTypeDic.IDTypeName,tbDesignWorkPhaseDic.DWorkPhaseName,(select itemname from tbOpItemManage where id=tbWorkDeed.ItemNum) as itemname from tbWorkDeed tbWorkDeed left join tbIDTypeDic         on tbIDTypeDic.IDTypeNum              = tbWorkDeed.IDTypeNum left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbWorkDeed.DWorkPhaseNum where tbWorkDeed.OpNum={0} and tbWorkDeed.DWorkPhaseNum={1} order by tbWorkDeed.ItemNum";
            
            if (m_UserInfo.DataType == DatabaseType.Access) 
            {
                strCmd2 = "select tbWorkDeed.*,tbIDTypeDic.IDTypeName,tbDesignWorkPhaseDic.DWorkPhaseName, (select itemname from tbOpItemManage where id=tbWorkDeed.ItemNum) as itemname from ((tbWorkDeed left join tbIDTypeDic          on tbIDTypeDic.IDTypeNum              = tbWorkDeed.IDTypeNum) left join tbDesignWorkPhaseDic on tbDesignWorkPhaseDic.DWorkPhaseNum = tbWorkDeed.DWorkPhaseNum) where tbWorkDeed.OpNum={0} and tbWorkDeed.DWorkPhaseNum={1} order by tbWorkDeed.ItemNum";
            }

            // Both ids go into the SQL unquoted, so each must pass IsPlainNumber; a failed check
            // returns null with a format error message before any connection is opened.
            if (!IsPlainNumber(strOpNum) || !IsPlainNumber(strDWorkPhaseNum))
            {
                strErrMsg = "参数格式不正确";
                return null;
            }

            strCmd1	= string.Format(strCmd1, strOpNum, strDWorkPhaseNum);
            strCmd2 = string.Format(strCmd2, strOpNum, strDWorkPhaseNum);

			if(m_UserInfo.InitConnection(out strErrMsg)==false) return null;
			try
			{
				cmd						= m_UserInfo.CreateCommand();
				cmd.CommandText			= strCmd1;
				ds						= new DataSet();
				dbda					= m_UserInfo.CreateDataAdapter(cmd);
				m_UserInfo.DataAdapterFill(dbda, ds, "tbOpInfoDetail");

				// The deed query replaces the detail query's text on the same adapter after the
				// first fill, so the two tables are read in this order.
				dbda.SelectCommand.CommandText	= strCmd2;
				m_UserInfo.DataAdapterFill(dbda, ds, "tbWorkDeed");
				return ds;
			}
			catch(Exception exp)
			{
				strErrMsg = exp.Message;
				return null;
			}
			finally
			{
				if(ds!=null)		ds.Dispose();
				if(cmd!=null)		cmd.Dispose();
				cmd		= null;
				ds		= null;

				m_UserInfo.CloseDbDataAdapter(dbda);
				m_UserInfo.CloseConnection();
				dbda	= null;
			}
		}
	}
}
