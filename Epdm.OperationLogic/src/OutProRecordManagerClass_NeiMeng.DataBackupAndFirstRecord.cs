/*
 * Maintains the NeiMengIsBackUp flag on certificate, corporation, operator and user tables, and
 * reads and rewrites the NeiMeng_FirstCorpBasicInfo record. Each public method opens the
 * connection through m_UserInfo, runs its commands, puts any exception's message in strErrMsg
 * instead of rethrowing it, and closes the connection in finally. The bulk flag updates clear the
 * flag on every row and then set it for a comma-separated id list in one transaction, binding each
 * id as its own parameter through AddIdListParameters. The read method builds a certificate
 * summary text and stores it on the first record, which the update method replaces with a delete
 * followed by an insert. Small helpers render Chinese numerals and pad DataTables with blank rows.
 */
using System;
using System.Data;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// OutProRecordManager类
    /// </summary>
    public partial class OutProRecordManagerClass_NeiMeng
    {
		/// <summary>
		/// Sets the backup flag on the tbCorpCertInfo rows whose CertNum equals strCertNum; any
		/// error is returned in strErrMsg, not thrown.
		/// </summary>
		public void SetCorpCertSelected(string strCertNum,out string strErrMsg)
		{
			string strSQL = "update tbCorpCertInfo set NeiMengIsBackUp =1 where CertNum=@CERTNUM" ; 
			ExecuteKeyUpdate(strSQL, "@CERTNUM", strCertNum, out strErrMsg) ; 
		}
		/// <summary>
		/// Sets the backup flag on the tbCorpBasicInfo rows matching strFullCorpCode, through the
		/// same shared single-parameter helper.
		/// </summary>
		public void SetCorpSelected(string strFullCorpCode,out string strErrMsg)
		{
			string strSQL = "update tbCorpBasicInfo set NeiMengIsBackUp =1 where FullCorpCode=@FULLCORPCODE" ; 
			ExecuteKeyUpdate(strSQL, "@FULLCORPCODE", strFullCorpCode, out strErrMsg) ; 
		}

        /// <summary>
        /// Runs one non-query statement that has exactly one bound parameter. If InitConnection
        /// fails, it returns at once with that method's message and never reaches CloseConnection.
        /// Otherwise the command is disposed and the connection closed in finally, whether the
        /// statement succeeded or threw.
        /// </summary>
        private void ExecuteKeyUpdate(string strSQL, string strParamName, string strValue, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dbComm = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return;
            try
            {
                dbComm = m_UserInfo.CreateCommand();
                dbComm.CommandText = strSQL;
                dbComm.Parameters.Add(m_UserInfo.CreateParamter(strParamName, strValue, -1));
                dbComm.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
            }
            finally
            {
                if (dbComm != null)
                {
                    dbComm.Dispose();
                }
                m_UserInfo.CloseConnection();
            }
        }

        private string AddIdListParameters(BelralinCommand dbComm, string strPrefix, string strIdList)
        {
            string[] ids = strIdList.Split(',');
            string strNames = "";
            for (int n = 0; n < ids.Length; n++)
            {
                // The prefix keeps names distinct when several lists are bound to the same
                // command, as in UpdateUserIsBackup.
                string strName = "@" + strPrefix + n.ToString();
                dbComm.Parameters.Add(m_UserInfo.CreateParamter(strName, ids[n].Trim(), -1));
                strNames = strNames + (n == 0 ? "" : ",") + strName;
            }
            return strNames;
        }
        /// <summary>
        /// Marks one user, by UserNum, as included in the backup.
        /// </summary>
        public void UpdataUserIsBackUp(string strUserID, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dbComm = null;
            string strSQL = "update TBUSERINFO set NeiMengIsBackUp=1 where UserNum=@USERNUM";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return;
            try
            {
                dbComm = m_UserInfo.CreateCommand();

                // Both branches assign the same SQL text, so the statement is identical on every
                // database type.
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    dbComm.CommandText = strSQL;
                else
                    dbComm.CommandText = strSQL;
                dbComm.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", strUserID, -1));

                dbComm.ExecuteNonQuery();

                return;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return;
            }
            finally
            {
                if (dbComm != null)
                {
                    dbComm.Dispose();
                }
                dbComm = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 更新数据备份的证书信息
        /// </summary>
        /// <param name="strCerIn"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateDataBackupCertInfo(string strCerIn, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dbComm = null;
            BelralinTransaction dbTran = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                dbComm = m_UserInfo.CreateCommand();

                //开始事务
                dbTran = m_UserInfo.BeginTransaction();
                // The command must be enlisted before the first ExecuteNonQuery so that the
                // clearing update is also undone on rollback.
                dbComm.Transaction = dbTran;

                dbComm.CommandText = "update TBCORPCERTINFO set NeiMengIsBackUp=0";
                dbComm.ExecuteNonQuery();
                // Skipping an empty list avoids binding a single "" parameter.
                if (strCerIn != "")
                {
                    dbComm.CommandText = string.Format("update TBCORPCERTINFO set NeiMengIsBackUp=1 where CERTNUM in ({0})", AddIdListParameters(dbComm, "CERT", strCerIn));
                    dbComm.ExecuteNonQuery();
                }

                dbTran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (dbTran != null)
                    dbTran.Rollback();

                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dbTran != null)
                    dbTran.Dispose();

                if (dbComm != null)
                {
                    dbComm.Dispose();
                }
                dbComm = null;
                dbTran = null;
                m_UserInfo.CloseConnection();
            }
        }
        /// <summary>
        /// 更新数据备份的信息 - 人员
        /// </summary>
        /// <param name="strOpList"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateDataBackupOpInfo(string strOpList, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dbComm = null;
            BelralinTransaction dbTran = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                dbComm = m_UserInfo.CreateCommand();

                //开始事务
                dbTran = m_UserInfo.BeginTransaction();
                dbComm.Transaction = dbTran;

                dbComm.CommandText = "update tbOp set NeiMengIsBackUp=0";
                dbComm.ExecuteNonQuery();
                if (strOpList != "")
                {
                    dbComm.CommandText = string.Format("update tbOp set NeiMengIsBackUp=1 where OpNum in ({0})", AddIdListParameters(dbComm, "OP", strOpList));
                    dbComm.ExecuteNonQuery();
                }

                dbTran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (dbTran != null)
                    dbTran.Rollback();

                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dbTran != null)
                    dbTran.Dispose();

                if (dbComm != null)
                {
                    dbComm.Dispose();
                }
                dbComm = null;
                dbTran = null;
                m_UserInfo.CloseConnection();
            }
        }

        
           /// <summary>
        /// 更新数据备份的信息 - 人员
        /// </summary>
        /// <param name="strUserList"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool UpdateDataBackupUserInfo(string strUserList, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dbComm = null;
            BelralinTransaction dbTran = null;
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                dbComm = m_UserInfo.CreateCommand();

                //开始事务
                dbTran = m_UserInfo.BeginTransaction();
                dbComm.Transaction = dbTran;

                dbComm.CommandText = "update tbUserInfo set NeiMengIsBackUp=0";
                dbComm.ExecuteNonQuery();
				if(strUserList!="")
				{
					dbComm.CommandText = string.Format("update tbUserInfo set NeiMengIsBackUp=1 where UserNUM in ({0})",AddIdListParameters(dbComm, "USER", strUserList));
					dbComm.ExecuteNonQuery();
				}
                
                dbTran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (dbTran != null)
                    dbTran.Rollback();

                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dbTran != null)
                    dbTran.Dispose();

                if (dbComm != null)
                {
                    dbComm.Dispose();
                }
                dbComm = null;
                dbTran = null;
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Applies three id lists to tbUserInfo in sequence: added users set to 1, removed users
        /// set to 0, modified users set to 1. The statements run in that order, so an id that
        /// appears in both the out and the modify lists ends up flagged. There is no transaction
        /// here: each statement commits on its own, and an exception stops the remaining ones.
        /// </summary>
        public bool UpdateUserIsBackup(string strAddUserId, string strOutUserId, string strModifyUserId, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dbComm = null;

            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;

            try
            {
                dbComm = m_UserInfo.CreateCommand();

                // Every statement reuses the same command, so parameters from earlier lists stay
                // attached. The ADD, OUT and MOD prefixes keep their names from clashing. A null
                // list throws on Trim and is reported in strErrMsg.
                if (strAddUserId.Trim() != "")
                {
                    dbComm.CommandText = string.Format("update tbUserInfo set NeiMengIsBackUp=1 where UserNum in ({0})", AddIdListParameters(dbComm, "ADD", strAddUserId));
                    dbComm.ExecuteNonQuery();

                }
                if (strOutUserId.Trim() != "")
                {
                    dbComm.CommandText = string.Format("update tbUserInfo set NeiMengIsBackUp=0 where UserNum in ({0})", AddIdListParameters(dbComm, "OUT", strOutUserId));
                    dbComm.ExecuteNonQuery();

                }
                if (strModifyUserId.Trim() != "")
                {
                    dbComm.CommandText = string.Format("update tbUserInfo set NeiMengIsBackUp=1 where UserNum in ({0})", AddIdListParameters(dbComm, "MOD", strModifyUserId));
                    dbComm.ExecuteNonQuery();

                }
                return true;

            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;

                return false;
            }
            finally
            {
                if (dbComm != null)
                {
                    dbComm.Dispose();
                }
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// In one statement, sets WORKTHINGNUM to '009' and clears the backup flag for the given
        /// user.
        /// </summary>
        public void UpdataUserLeave(string strUserID,out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand dbComm = null;
            string strSQL = "update TBUSERINFO set WORKTHINGNUM = '009',NeiMengIsBackUp=0 where UserNum=@USERNUM";
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return;
            try
            {
                dbComm = m_UserInfo.CreateCommand();

                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    dbComm.CommandText = strSQL;
                else
                    dbComm.CommandText = strSQL;
                dbComm.Parameters.Add(m_UserInfo.CreateParamter("@USERNUM", strUserID, -1));

                dbComm.ExecuteNonQuery(); 

                return ;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return ;
            }
            finally
            {
                if (dbComm != null)
                {
                    dbComm.Dispose();
                }
                dbComm = null;
                m_UserInfo.CloseConnection();
            }
        }
		/// <summary>
		/// Returns the NeiMeng_FirstCorpBasicInfo table with an added CertTradeRange_AutoCal column
		/// on its first row. That column is a four-line text listing the corporation's certificates
		/// in groups: type '200', type '300' without any of the listed trade types, type '300' with
		/// one of them, and all remaining types. Certificates of type '901' are excluded by both
		/// queries. If the table is empty, a row carrying m_UserInfo.FullCorpCode is created in
		/// memory only. On failure the method returns null with the error in strErrMsg.
		/// </summary>
		public DataSet ReadNeiMengFirstCorpBasicInfoDataSet(out string strErrMsg)
		{
            strErrMsg = "";
            DataSet dsDst = null;
			DataSet ds = null;
            BelralinCommand cmdDb = null;
            BelralinDataAdapter adptDb = null;

			string strSQL = "select * from NeiMeng_FirstCorpBasicInfo";

			DataRow[] drL ;
			string strTemp1;
			string strTemp;
			DataRow[] drtemp;
			int i;
			string strtempa, strtempb, strtempc;
			DataRow[] drL1;
			DataRow dr;

			if (!m_UserInfo.InitConnection(out strErrMsg))
				return null;
            try
            {
                cmdDb = m_UserInfo.CreateCommand();
                adptDb = m_UserInfo.CreateDataAdapter(cmdDb);

				dsDst = new DataSet() ;
				adptDb.SelectCommand.CommandText = strSQL;
				m_UserInfo.DataAdapterFill(adptDb, dsDst, "NeiMeng_FirstCorpBasicInfo");
                 
				// The column exists only in this DataSet. UpdateNeiMeng_FirstCorpBasicInfo writes
				// it back only if the database table also has a column of that name.
				dsDst.Tables["NeiMeng_FirstCorpBasicInfo"].Columns.Add("CertTradeRange_AutoCal",System.Type.GetType("System.String"));

				ds = new DataSet();
				//系统读入企业证书基本信息
                adptDb.SelectCommand.CommandText = @"select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(adptDb, ds, "tbCorpCertInfo");
				//系统读入企业证书基本信息 end

				//系统读入企业证书范围基本信息
                adptDb.SelectCommand.CommandText = @"select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
                m_UserInfo.DataAdapterFill(adptDb, ds, "tbCertListInfo");
				//系统读入企业证书范围基本信息End	
				
				strTemp1 = "";
                // Collects the CertNums whose scope rows have one of these trade types. A
                // certificate with several matching rows is added more than once, which the IN
                // filter below tolerates.
                drL1 = ds.Tables["tbCertListInfo"].Select("TradeTypeNum in ('351','352','353','354','355','356','359','941','942','943','944','945','946','947','948','949')");
                if (drL1 != null && drL1.Length > 0)
				{
					for (int k=0;k<drL1.Length;k++)
					{
						strTemp1 = strTemp1 +  drL1[k]["CertNum"].ToString() + ",";
					}
				}
				// Builds a DataTable.Select IN list by dropping the trailing comma. For example,
				// CertNums 5 and 8 give "5,8," and then "(5,8)". The values go in unquoted.
				if (strTemp1.Trim() != "")
					strTemp1 = "(" + strTemp1.Substring(0,strTemp1.Length - 1) + ")";

                strTemp = "" ;
                strtempa = "" ;
                strtempb = "" ;
                strtempc = "";
                
                //工程勘察剩余200
                strtempa = "工程勘察：" ;
					
                drL = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='200'");
                drtemp = drL;
                // Each certificate is written as "（CertCode）", then the description from
                // ReadCertPrintDescriptionForShow for its type, number and scope rows, then the
                // expiry date in yyyy-MM-dd when CertEffectDate is not null.
                for (i = 0; i < drtemp.Length; i++)
                {
                dr = drtemp[i];
				strtempc = "（" +  dr["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr["CertTypeNum"].ToString(),dr["CertNum"].ToString(),ds.Tables["tbCertListInfo"]);
				
				if (dr["CertEffectDate"] != System.DBNull.Value)
					strtempc = strtempc + "（" +"有效期至"+(((DateTime)dr["CertEffectDate"]).ToString("yyyy-MM-dd"))+"）";	
				strtempa = strtempa + strtempc;	
                }
                // A heading and its "\r\n" are appended even when the group has no certificates,
                // so the text always has four lines.
                strTemp= strTemp + strtempa + "\r\n";
                strtempa = "";
				
									
                //工程设计一般300
                strtempb = "工程设计：" ;
                // When no certificate has a listed trade type, the "not in" filter is dropped and
                // every type-'300' certificate falls into this line.
                if (strTemp1.Trim() != "")
                    drL = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum not in " + strTemp1);
                else
                    drL = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300'");
                drtemp = drL;
                for (i = 0; i < drtemp.Length; i++)
                {
                    dr = drtemp[i];
					strtempc = "（" +  dr["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr["CertTypeNum"].ToString(),dr["CertNum"].ToString(),ds.Tables["tbCertListInfo"]);
					
					if (dr["CertEffectDate"] != System.DBNull.Value)
						strtempc = strtempc + "（" + "有效期至"+(((DateTime)dr["CertEffectDate"]).ToString("yyyy-MM-dd"))+"）";	
					strtempb = strtempb + strtempc;	
                }
                strTemp= strTemp + strtempb + "\r\n";
                strtempb = ""; 

                //专项工程设计300
                strtempb = "专项工程设计：" ;
                // This group can be non-empty only when strTemp1 found certificates; otherwise
                // only its heading is written.
                if (strTemp1.Trim() != "" )
				{
                    drL = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum='300' and CertNum in " + strTemp1);
                    drtemp = drL;
                    for (i = 0; i < drtemp.Length; i++)
                    {
                        dr = drtemp[i];
                        strtempc = "（" +  dr["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr["CertTypeNum"].ToString(),dr["CertNum"].ToString(),ds.Tables["tbCertListInfo"]);
						
						if (dr["CertEffectDate"] != System.DBNull.Value)
							strtempc = strtempc + "（" + "有效期至"+(((DateTime)dr["CertEffectDate"]).ToString("yyyy-MM-dd"))+"）";	
						strtempb = strtempb + strtempc;	
                    }
				}
                strTemp= strTemp + strtempb + "\r\n";
                strtempb = ""; 

                //其他
                strtempb = "其他：" ;
                // Every type other than '200' and '300' lands here, so each loaded certificate
                // appears in exactly one group.
                drL = ds.Tables["tbCorpCertInfo"].Select("CertTypeNum<>'200' and CertTypeNum<>'300'");
                drtemp = drL;
                for (i = 0; i < drtemp.Length; i++)
                {
                    dr = drtemp[i];
					strtempc = "（" +  dr["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(dr["CertTypeNum"].ToString(),dr["CertNum"].ToString(),ds.Tables["tbCertListInfo"]);
					
					if (dr["CertEffectDate"] != System.DBNull.Value)
						strtempc = strtempc + "（" + "有效期至"+(((DateTime)dr["CertEffectDate"]).ToString("yyyy-MM-dd"))+"）";	
					strtempb = strtempb + strtempc;	
                }
                strTemp= strTemp + strtempb + "\r\n";
                strtempb = ""; 

				if (dsDst.Tables["NeiMeng_FirstCorpBasicInfo"].Rows.Count == 0)
				{
					dr = dsDst.Tables["NeiMeng_FirstCorpBasicInfo"].NewRow() ;
					dr["FullCorpCode"] = m_UserInfo.FullCorpCode;
					dsDst.Tables["NeiMeng_FirstCorpBasicInfo"].Rows.Add(dr);
				}


				// The summary always goes on row 0; any further rows are left unchanged.
				dsDst.Tables["NeiMeng_FirstCorpBasicInfo"].Rows[0].BeginEdit();
				dsDst.Tables["NeiMeng_FirstCorpBasicInfo"].Rows[0]["CertTradeRange_AutoCal"] = strTemp ;
				dsDst.Tables["NeiMeng_FirstCorpBasicInfo"].Rows[0].EndEdit();

				return dsDst;
            }
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return null;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
                ds = null;
                if (dsDst != null)
                    dsDst.Dispose();
				m_UserInfo.CloseDbDataAdapter(adptDb);
                adptDb = null;
                dsDst = null;
                m_UserInfo.CloseConnection();
            }
		}
		/// <summary>
		/// Returns true, with a user-facing message in strErrMsg, when any non-'901' certificate
		/// still has a scope row with one of the listed trade types. It returns false both when
		/// none exist and when an error occurs, so callers tell these apart by whether strErrMsg is
		/// empty.
		/// </summary>
		public bool IsExistDeleteTradeCert(out string strErrMsg)
		{
            strErrMsg = "";
            BelralinCommand dbComm = null;

            try
            {
				// This check is inside try, so even when InitConnection fails the finally block
				// still calls CloseConnection.
				if(!m_UserInfo.InitConnection(out strErrMsg))
					return false;

                dbComm = m_UserInfo.CreateCommand();

                dbComm.CommandText = "select count(*) from tbCorpCertInfo tbCorpCertInfo inner join tbCertListInfo on tbCorpCertInfo.CertNum = tbCertListInfo.CertNum where tbCorpCertInfo.CertTypeNum<>'901' and tbCertListInfo.TradeTypeNum in ('330','334','359','800','934','949')";
                object l = dbComm.ExecuteScalar();
				// The count is read by parsing the scalar's string form.
				int k = int.Parse(l.ToString());
				if (k > 0)
				{
					strErrMsg = "系统存在已删除的证书行业(建筑工程设计事务所（综合）、建筑施工（综合）、其他工程设计事务所、其他专项设计)，请到“资质证书”模块修改证书范围！";
					return true;
				}
				return false;
			}
            catch (Exception ex)
            {
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dbComm != null)
                {
                    dbComm.Dispose();
                }
                dbComm = null;
                m_UserInfo.CloseConnection();
            }
		}
		
		/// <summary>
		/// Replaces the contents of NeiMeng_FirstCorpBasicInfo with row 0 of ds, inserting only the
		/// columns that also exist in the database table. If that row has no BarCode, one is
		/// generated first and written into ds, so the caller's DataSet sees the new code.
		/// </summary>
		public bool UpdateNeiMeng_FirstCorpBasicInfo(DataSet ds, out string strErrMsg)
		{
            strErrMsg = "";
            BelralinCommand dbComm = null;
            BelralinTransaction dbTran = null;
            BelralinDataAdapter adptDb = null;
			DataSet dstemp = null;

			string strSQLInsert;
			string strTablesCol = "";
			string strTableVal = "" ;

			string strSQLSelectH = "select * from NeiMeng_FirstCorpBasicInfo where FullCorpCode=''" ;
			strSQLInsert = "INSERT INTO NeiMeng_FirstCorpBasicInfo({0}) values({1})" ;

			string strPREFIX;
			string strDAYTIME;
			string str;
			int nTemp;

			if(!m_UserInfo.InitConnection(out strErrMsg))
				return false;
            try
            {
				dbComm = m_UserInfo.CreateCommand();

				dbComm.CommandText = strSQLSelectH;
				adptDb= m_UserInfo.CreateDataAdapter(dbComm); 
				dstemp = new DataSet();
				// Only the column names of this fill are used below, to decide which columns of ds
				// are sent to the database.
				m_UserInfo.DataAdapterFill(adptDb,dstemp);	
				dstemp.Tables[0].TableName = "NeiMeng_FirstCorpBasicInfo";

				if (ds.Tables["NeiMeng_FirstCorpBasicInfo"].Rows[0]["BarCode"].ToString().Trim() == "")
				{
					strPREFIX = "" ;
					strDAYTIME = "" ;
					str = "" ;
					nTemp = 0 ;

					// ExecuteScalar returns the first column of the first row, so the first
					// FullCorpCode read becomes the barcode prefix.
					dbComm.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
					object l = dbComm.ExecuteScalar();
					strPREFIX = l.ToString();

					// The barcode is the prefix, today's date as yyyyMMdd, the literal "33", and a
					// four-digit sequence. The LIKE query finds the day's highest existing code.
					strDAYTIME = strPREFIX + System.DateTime.Now.ToString("yyyyMMdd")+"33";

					dbComm.CommandText = string.Format("Select Max(BarCode) from NeiMeng_FirstCorpBasicInfo where BarCode like '{0}%'",strDAYTIME);
					l = dbComm.ExecuteScalar();
					if (l == null || l == System.DBNull.Value || l.ToString() == "")
						str = "0001";
					else
					{
						str = l.ToString();
						// Takes the last four digits and adds one, using 10000 + n and dropping
						// the first character to zero-pad. For example, "...0041" gives 41+1=42,
						// then 10042, then "0042". 9999 gives 20000, so the sequence becomes
						// "0000".
						str = str.Substring(str.Length-4);
						nTemp = int.Parse(str);
						nTemp = nTemp + 1;
						nTemp = 10000 + nTemp;
						 str = nTemp.ToString().Substring(1);
					}
					strDAYTIME = strDAYTIME + str;
					
					ds.Tables["NeiMeng_FirstCorpBasicInfo"].Rows[0]["BarCode"] = strDAYTIME;
				}

				// Builds the column list and the matching @NAME placeholders, both upper-cased, in
				// the column order of ds.
				foreach (DataColumn dc in ds.Tables["NeiMeng_FirstCorpBasicInfo"].Columns)
				{
					if (!dstemp.Tables["NeiMeng_FirstCorpBasicInfo"].Columns.Contains(dc.ColumnName)) 
						continue;
					strTablesCol = strTablesCol + "," + dc.ColumnName.ToUpper();
					strTableVal = strTableVal + ",@" + dc.ColumnName.ToUpper();
				}
				// Removes the leading comma. If no column of ds matches the table, Substring(1) on
				// "" throws. Because this happens before the transaction starts, nothing has been
				// deleted at that point.
				strTablesCol = strTablesCol.Substring(1);
				strTableVal = strTableVal.Substring(1);
				strSQLInsert = string.Format(strSQLInsert,strTablesCol,strTableVal);

				//开始事务
				dbTran = m_UserInfo.BeginTransaction();
				dbComm.Transaction = dbTran ;

				// The delete and the insert share one transaction, so a failed insert rolls back
				// the delete and keeps the old row.
				dbComm.CommandText = "delete from NeiMeng_FirstCorpBasicInfo";
				dbComm.ExecuteNonQuery();

			    dbComm.CommandText = strSQLInsert;

				// This loop uses the same filter and order as the placeholder loop, so every @NAME
				// in the SQL gets exactly one parameter. The third argument of CreateParamter is
				// chosen by column type: byte arrays, DateTime, and everything else.
				foreach (DataColumn dc in ds.Tables["NeiMeng_FirstCorpBasicInfo"].Columns)
				{
					if (!dstemp.Tables["NeiMeng_FirstCorpBasicInfo"].Columns.Contains(dc.ColumnName))
						continue ;
					if (dc.DataType == System.Type.GetType("System.Byte[]"))
					{
						dbComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), ds.Tables["NeiMeng_FirstCorpBasicInfo"].Rows[0][dc.ColumnName],1));
					}
					else if (dc.DataType == System.Type.GetType("System.DateTime"))
					{
						dbComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), ds.Tables["NeiMeng_FirstCorpBasicInfo"].Rows[0][dc.ColumnName],2));
					}
					else
					{
						dbComm.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), ds.Tables["NeiMeng_FirstCorpBasicInfo"].Rows[0][dc.ColumnName],-1));
					}
				}

				dbComm.ExecuteNonQuery();

				dbTran.Commit();

                return true;
            }
            catch (Exception ex)
            {
                if (dbTran != null)
                    dbTran.Rollback();

                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
				if (dstemp != null)
					dstemp.Dispose();

                if (dbComm != null)
                    dbComm.Dispose();

                if (dbTran != null)
                    dbTran.Dispose();
				m_UserInfo.CloseDbDataAdapter(adptDb);
                dbTran = null;
                dbComm = null;
				dstemp = null;
                m_UserInfo.CloseConnection();
            }
		}
		//更新证书编号
		public bool UpdateNeiMeng_FirstCorpBasicCertCode(string strCertCode, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand dbComm = null;

			string strSQLInsertX = "update NeiMeng_FirstCorpBasicInfo set CertCode=@CERTCODE" ;

			try
			{
				if(!m_UserInfo.InitConnection(out strErrMsg))
					return false;

				dbComm = m_UserInfo.CreateCommand();
				dbComm.CommandText = strSQLInsertX;
				dbComm.Parameters.Add(m_UserInfo.CreateParamter("@CERTCODE", strCertCode ?? "", -1));
				dbComm.ExecuteNonQuery();

				return true;
			}
			catch (Exception ex)
			{
				strErrMsg = ex.Message;
				return false;
			}
			finally
			{
				if (dbComm != null)
					dbComm.Dispose();
				dbComm = null;
				m_UserInfo.CloseConnection();
			}
		}

		//返回中文数字
        private string ChinaNumber(int nIndex)
        {
            if (nIndex == 1) return "一";
            if (nIndex == 2) return "二";
            if (nIndex == 3) return "三";
            if (nIndex == 4) return "四";
            if (nIndex == 5) return "五";
            if (nIndex == 6) return "六";
            if (nIndex == 7) return "七";
            if (nIndex == 8) return "八";
            if (nIndex == 9) return "九";
            if (nIndex == 10) return "十";
            if (nIndex > 10 && nIndex < 100)
            {
                string strReturn = "";

                strReturn = ChinaDigit(int.Parse(nIndex.ToString().Substring(0, 1))) + "十" + ChinaDigit(int.Parse(nIndex.ToString().Substring(1, 1)));

                if (strReturn.Substring(0, 1) == "一")
                    strReturn = strReturn.Substring(1);
                return strReturn;
            }
            return "";
        }

        /// <summary>
        /// Maps a single digit from 1 to 9 to its Chinese character. 0 and any other value give "",
        /// which lets ChinaNumber write round tens without a trailing digit.
        /// </summary>
        private string ChinaDigit(int nIndex)
        {
            if (nIndex == 1) return "一";
            if (nIndex == 2) return "二";
            if (nIndex == 3) return "三";
            if (nIndex == 4) return "四";
            if (nIndex == 5) return "五";
            if (nIndex == 6) return "六";
            if (nIndex == 7) return "七";
            if (nIndex == 8) return "八";
            if (nIndex == 9) return "九";

            return "";
        }

        /// <summary>
        /// Appends blank rows until Rows.Count + nCount is a multiple of nSize; nCount counts rows
        /// held elsewhere that belong on the same page. For example, 3 rows, nCount 4 and nSize 5
        /// give 7 % 5 = 2, so 3 rows are added, for a total of 10. When the total is zero, one full
        /// block of nSize rows is added instead. nSize must be positive once the total is non-zero,
        /// or the modulo divides by zero.
        /// </summary>
        private void AppendBlankRow(DataTable tempdt, int nCount, int nSize)
        {
            DataRow dr = null;

            if (tempdt.Rows.Count + nCount == 0)
            {
                for (int i = 1; i <= nSize; i++)
                {
                    dr = tempdt.NewRow();
                    tempdt.Rows.Add(dr);
                }
            }
            else
            {
                if ((tempdt.Rows.Count + nCount) % nSize != 0)
                {
                    int nAdd = nSize - (tempdt.Rows.Count + nCount) % nSize;
                    for (int i = 1; i <= nAdd; i++)
                    {
                        dr = tempdt.NewRow();
                        tempdt.Rows.Add(dr);
                    }
                }
            }
        }

        /// <summary>
        /// Does the same padding without the external count. For example, 6 rows with nSize 4 get 2
        /// more, and an empty table with nSize 4 gets 4 blank rows.
        /// </summary>
        private void AppendBlankRow(DataTable tempdt, int nSize)
        {
            DataRow dr = null;

            if (tempdt.Rows.Count  == 0)
            {
                for (int i = 1; i <= nSize; i++)
                {
                    dr = tempdt.NewRow();
                    tempdt.Rows.Add(dr);
                }
            }
            else
            {
                if (tempdt.Rows.Count  % nSize != 0)
                {
                    int nAdd = nSize - tempdt.Rows.Count % nSize;
                    for (int i = 1; i <= nAdd; i++)
                    {
                        dr = tempdt.NewRow();
                        tempdt.Rows.Add(dr);
                    }
                }
            }
        }
    }
}
