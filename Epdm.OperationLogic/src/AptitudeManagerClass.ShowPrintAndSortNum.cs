/*
 * Builds the data set behind the qualification report printout, and writes new display orders back
 * to the sub-tables of a qualification record. The print reader first normalizes the number. It
 * then fills thirteen named tables through one adapter whose select text is swapped between fills.
 * From those tables it derives a one-row parameter table, equipment row numbers, a per-trade title
 * table and decoded intro text. Each of the four sort updaters opens a connection, runs one UPDATE
 * per row inside a transaction, and commits only if every row succeeds. Numbers and quoted texts
 * spliced into SQL are formatted by TryToSqlNumber, ToSqlNumber or ToSqlText.
 */
using System;
using System.Data;
using System.Globalization;

namespace Epdm.OperationLogic
{
	public partial class AptitudeManagerClass
	{
		/// <summary>
		/// 读取指定资质的资质报表的数据集。
		/// </summary>
		/// <param name="strUpFileNum">资质上传流水号</param>
		/// <param name="strAptitudeKindNum">资质类别号</param>
		/// <param name="IsSend"> 是否已经申报</param>
		/// <param name="strErrMsg">返回时为错误信息。如果成功，返回""。</param>
		/// <returns>返回资质报表的数据集，如果不成功，返回null。</returns>
		public DataSet ReadAptitudeShowDataSet_Print(string strUpFileNum,string strAptitudeKindNum,out bool IsSend, out string strErrMsg)
		{
		    // IsSend starts false, so every early or failing return reports "not sent". It becomes
		    // true only once the send-time query below finds a value.
		    IsSend = false;
		    DataSet dstRet = null;
			BelralinCommand cmdCommand = null;
			BelralinDataAdapter objDataAdapter = null;
			// 流水号只能是数值。
			string strSqlUpFileNum;
			// The input must parse as a plain decimal. The normalized text replaces it, e.g. "
			// 0012 " becomes "12", and is spliced into every AptitudeNum filter and into the
			// tbUpFile lookup.
			if(!TryToSqlNumber(strUpFileNum, out strSqlUpFileNum))
			{
				strErrMsg = "资质上传流水号无效。";
				return null;
			}
			strUpFileNum = strSqlUpFileNum;
			// 查询资质。
			string m_sCommand= "select TBAPTITUDE.*,'' as declare_date, tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName,case TBAPTITUDE.ATypeNum    when '001' then '核定'    when '002' then '升级'    when '004' then '增项'    when '007' then '首次申请'    when '013' then '延续'    when '005' then '其他'    else            ''     end as ATypeName from TBAPTITUDE TBAPTITUDE left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum          = TBAPTITUDE.Trade left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum         = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = TBAPTITUDE.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel       = TBAPTITUDE.AppLevel where TBAPTITUDE.AptitudeNum={0}";
			// 查询行业业绩。
			string m_sCommand2= "select * from tbTradeComp         where AptitudeNum={0}";
			// 查询资质拥有情况。
			string m_sCommand3= "select * from tbUserOwner         where AptitudeNum={0}";
			// 查询技术力量表。
			string m_sCommand4= "select tbAptitudeTech.*,tbsexdic.sexname,tbTechTitleDic.TechTitleName from tbAptitudeTech  tbAptitudeTech left join tbsexdic       on tbsexdic.sexnum             = tbAptitudeTech.sex left join tbTechTitleDic on tbTechTitleDic.TechTitleNum = tbAptitudeTech.TechTitleNum where tbAptitudeTech.AptitudeNum={0} order by tbAptitudeTech.SortNum";
			// 查询注册执业人员。
			string m_sCommand5= "select tbAptitudeRegPeople.*,tbRegEngineerTypeDic.RegEngineerTypeName,TBREGENGINEERSPECIALTYDIC.RegSpecialtyName, case tbAptitudeRegPeople.IsRetire    when 1 then '是'    else        '否' end as IsRetireName from tbAptitudeRegPeople tbAptitudeRegPeople left join tbRegEngineerTypeDic      on tbRegEngineerTypeDic.RegEngineerTypeNum   = tbAptitudeRegPeople.RegEngineerTypeNum left join TBREGENGINEERSPECIALTYDIC on TBREGENGINEERSPECIALTYDIC.RegSpecialtyNum = tbAptitudeRegPeople.RegSpecialtyNum  where tbAptitudeRegPeople.AptitudeNum={0} order by tbAptitudeRegPeople.SortNum";
			// 查询仪器设备。
			string m_sCommand6= "select * from tbAptitudeEquip     where AptitudeNum={0} order by SortNum";
			// 查询年检。
			string m_sCommand7= "select * from tbAptitudeYearCheck where tbAptitudeYearCheck.AptitudeNum={0} order by tbAptitudeYearCheck.CheckYear";
			// 查询资质基本性息。
            string m_sCommand8 = "select tbAptitudeBasicInfo.*, '' as corp_Intro,FirstBirthYear as FirstBirth_Year,CorpBirthYear as CorpBirth_Year,tbPrincipalUnitDic.PrincipalUnitName,t1.PrincipalUnitName as NetAssetUnitName,tbStateDic.StateName,tbAptitudeEconTypeDic.AptitudeEconTypeName from tbAptitudeBasicInfo tbAptitudeBasicInfo left join tbPrincipalUnitDic    on tbPrincipalUnitDic.PrincipalUnitNum       = tbAptitudeBasicInfo.PrincipalUnitNum left join tbPrincipalUnitDic t1    on t1.PrincipalUnitNum        = tbAptitudeBasicInfo.NetAssetUnitNum  left join tbStateDic            on tbStateDic.StateNum                       = tbAptitudeBasicInfo.StateNum left join tbAptitudeEconTypeDic on tbAptitudeEconTypeDic.AptitudeEconTypeNum = tbAptitudeBasicInfo.AptitudeEconTypeNum where tbAptitudeBasicInfo.AptitudeNum={0}";
			// 查询资质的其它人员。
			string m_sCommand9= "select * from tbAptitudePeople where AptitudeNum={0}";
			// 查询参数
			string m_sCommand10= "select CertMark as tradeName,CertMark as KanCha,CertMark as SQNR,AdminSubjectionName as XinShenQing,AdminSubjectionName as HeDing,AdminSubjectionName as ShengJi,AdminSubjectionName as ZengXiang,AdminSubjectionName as YanXu,AdminSubjectionName as QiTa,'' as zzlx_kancha,'' as zzlx_sheji,'' as zzlx_jianzhu,'' as zzlx_jianli,'' as zzlx_zhaobiao,'' as zzlx_yitihua,'' as ReportUser,'' as ReportDate  from tbAptitudeBasicInfo as  CanShu where 1<>1";			
			// 查询上传记录及申报人。
			string m_sCommand16= "Select A.*,B.UserName from tbUpFile A left join tbUserInfo B on A.UserNum=B.UserNum where A.UpFileNum=" + strUpFileNum;

			// 与数据库建立连接。
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return null;
			try
			{
				// 创建一个数据库命令。
				cmdCommand = m_UserInfo.CreateCommand();
				
				// 读取资质。
				cmdCommand.CommandText = string.Format(m_sCommand, strUpFileNum);
				// All fills share one command and one adapter. Only SelectCommand.CommandText
				// changes between them, and each result lands in its own named table of dstRet.
				objDataAdapter = m_UserInfo.CreateDataAdapter(cmdCommand);
				dstRet = new DataSet();
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"TBAPTITUDE");
				// 读取行业业绩。
				objDataAdapter.SelectCommand.CommandText = string.Format( m_sCommand2, strUpFileNum);
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbTradeComp");
				

				// 读取资质拥有情况。
				objDataAdapter.SelectCommand.CommandText = string.Format( m_sCommand3, strUpFileNum);
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbUserOwner");
				// 读取技术力量表。
				objDataAdapter.SelectCommand.CommandText = string.Format( m_sCommand4, strUpFileNum);
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbAptitudeTech");
				
				// 读取注册执业人员。
				objDataAdapter.SelectCommand.CommandText = string.Format( m_sCommand5, strUpFileNum);	
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbAptitudeRegPeople");

				// 读取仪器设备。
				objDataAdapter.SelectCommand.CommandText = string.Format( m_sCommand6, strUpFileNum);
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbAptitudeEquip");
				
				// 读取年检信息。
				objDataAdapter.SelectCommand.CommandText = string.Format( m_sCommand7, strUpFileNum);
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbAptitudeYearCheck");

				// 读取资质的基本性息。
				objDataAdapter.SelectCommand.CommandText = string.Format( m_sCommand8, strUpFileNum);
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbAptitudeBasicInfo");
				
				// 读取资质的其它人员。
				objDataAdapter.SelectCommand.CommandText = string.Format( m_sCommand9, strUpFileNum);
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbAptitudePeople");
				
				// 读取参数。
				objDataAdapter.SelectCommand.CommandText = m_sCommand10;
				// The CanShu query has the condition 1<>1, so it returns no rows. It still yields
				// the column schema named by its aliases, which NewRow below needs to fill
				// tradeName, the check-mark columns, ReportUser and ReportDate.
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"CanShu");

				objDataAdapter.SelectCommand.CommandText = m_sCommand16;
				// tbUserInfo is left-joined, so an upload whose user is missing still returns a
				// row, with a null UserName that is handled further down.
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbUpFile");

                // 读取平台证书信息
                objDataAdapter.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
				// This query has no AptitudeNum filter. It loads every certificate whose
				// CertTypeNum is one of the four listed values, ordered by type.
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbCorpCertInfo");
                objDataAdapter.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel";
				// List rows are limited to certificates of those same types. They are ordered by
				// CertNum, then IsPriTrade descending, then TitleLevel.
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"tbCertListInfo");

                objDataAdapter.SelectCommand.CommandText = string.Format("select SENDSUCCESSTIME from TBUPFILE where UPFILENUM ={0}", strUpFileNum);
				// ExecuteScalar returns the first column of the first row. That is null when no
				// tbUpFile row matches and DBNull when SENDSUCCESSTIME is empty, so only a stored
				// value sets IsSend.
				object objRet = objDataAdapter.SelectCommand.ExecuteScalar();
				if(objRet != null && objRet != DBNull.Value) IsSend = true;
				// Rows[0] of TBAPTITUDE must exist. If the qualification has no rows, the index
				// exception reaches the catch and the method returns null with that message.
				DataRow objRow = dstRet.Tables["CanShu"].NewRow();
				objRow["tradeName"] = "初审(行业)部门审查意见表(" + dstRet.Tables["TBAPTITUDE"].Rows[0]["TradeTypeName"].ToString() + ")" ;
				objRow["KanCha"] = "";
				objRow["SQNR"] = "";
				//打印画日期。
				foreach(DataRow nrow  in dstRet.Tables["TBAPTITUDE"].Rows)
				{
					// Fills the blank declare_date column the first query added, using the pattern
					// yyyy年MM月dd日. The cast assumes DeclareDate holds a DateTime.
					if(nrow["DeclareDate"] != System.DBNull.Value) nrow["declare_date"] = ((DateTime)nrow["DeclareDate"]).ToString("yyyy年MM月dd日");
				}
				DataRow[] drRet;
				// A type flag gets "√" when at least one TBAPTITUDE row carries that ATypeNum. A
				// record with rows of types 007 and 004 therefore marks both XinShenQing and
				// ZengXiang.
				drRet = dstRet.Tables["TBAPTITUDE"].Select("ATypeNum='007'");
				objRow["XinShenQing"] = (drRet != null && drRet.Length > 0)? "√" : "";
				drRet = dstRet.Tables["TBAPTITUDE"].Select("ATypeNum='001'");
				objRow["HeDing"] = (drRet != null && drRet.Length > 0)? "√" : "";
				drRet = dstRet.Tables["TBAPTITUDE"].Select("ATypeNum='002'");
				objRow["ShengJi"] = (drRet != null && drRet.Length > 0)? "√" : "";
				drRet = dstRet.Tables["TBAPTITUDE"].Select("ATypeNum='004'");
				objRow["ZengXiang"] = (drRet != null && drRet.Length > 0)? "√" : "";
				drRet = dstRet.Tables["TBAPTITUDE"].Select("ATypeNum='013'");
				objRow["YanXu"] = (drRet != null && drRet.Length > 0)? "√" : "";
				drRet = dstRet.Tables["TBAPTITUDE"].Select("ATypeNum='005'");
				objRow["QiTa"] = (drRet != null && drRet.Length > 0)? "√" : "";
				// The basic-info table must have a first row, or the exception ends the read with
				// null.
				string strBasicKindNum=dstRet.Tables["tbAptitudeBasicInfo"].Rows[0]["AptitudeKindNum"].ToString();
				// Only the first two branches set a mark. Kind 001 marks zzlx_kancha, and 002 or
				// 003 marks zzlx_sheji. The other four type columns stay blank in every branch,
				// and any other kind code leaves all six blank.
				if(strBasicKindNum=="001")
				{
					objRow["zzlx_kancha"] = "√";
					objRow["zzlx_sheji"] = "";
					objRow["zzlx_yitihua"] = "";
					objRow["zzlx_jianzhu"] = "";
					objRow["zzlx_jianli"] = "";
					objRow["zzlx_zhaobiao"] = "";
				}
				else if(strBasicKindNum=="002" || strBasicKindNum=="003")
				{
					objRow["zzlx_kancha"] = "";
					objRow["zzlx_sheji"] = "√";
					objRow["zzlx_yitihua"] = "";
					objRow["zzlx_jianzhu"] = "";
					objRow["zzlx_jianli"] = "";
					objRow["zzlx_zhaobiao"] = "";
				}
				else
				{
					objRow["zzlx_kancha"] = "";
					objRow["zzlx_sheji"] = "";
					objRow["zzlx_yitihua"] = "";
					objRow["zzlx_jianzhu"] = "";
					objRow["zzlx_jianli"] = "";
					objRow["zzlx_zhaobiao"] = "";
				}
				// A missing user gives DBNull, whose ToString is "". Both that and a
				// whitespace-only name fall back to 管理员.
				if(dstRet.Tables["tbUpFile"].Rows[0]["UserName"].ToString().Trim()!="")
				  objRow["ReportUser"] = dstRet.Tables["tbUpFile"].Rows[0]["UserName"].ToString();
				else
				  objRow["ReportUser"] = "管理员";
				// The DataSet was filled as "TBAPTITUDE". A table-name lookup that differs only in
				// case still finds it while it is the only table of that name. DeclareDate goes
				// through ToString and DateTime.Parse in the current culture. A null date leaves
				// ReportDate blank.
				if(dstRet.Tables["tbAptitude"].Rows[0]["DeclareDate"] != System.DBNull.Value)
				{
				DateTime dateTemp=DateTime.Parse(dstRet.Tables["tbAptitude"].Rows[0]["DeclareDate"].ToString());
                // Assembled from parts, this gives the same yyyy年MM月dd日 shape as declare_date.
                objRow["ReportDate"] = dateTemp.ToString("yyyy") + "年" + dateTemp.ToString("MM") + "月" + dateTemp.ToString("dd") + "日";
				}
				else
					objRow["ReportDate"] = "";
				// CanShu ends with exactly this one row.
				dstRet.Tables["CanShu"].Rows.Add(objRow);
				//仪器设备添加节点
				if(!dstRet.Tables["tbAptitudeEquip"].Columns.Contains("Node"))
					dstRet.Tables["tbAptitudeEquip"].Columns.Add("Node",typeof(string));
				// Node numbers follow the SortNum order of the equipment query: the first row gets
				// "1", the second "2", and so on.
				for(int i=0;i<dstRet.Tables["tbAptitudeEquip"].Rows.Count;i++)
				{
					dstRet.Tables["tbAptitudeEquip"].Rows[i]["Node"] = (i+1).ToString();
				}
				//行业初审意见表。
				dstRet.Tables.Add( new DataTable("Tbl_Trade"));
				dstRet.Tables["Tbl_Trade"].Columns.Add("Trade_TypeName",typeof(string));
				string strCurTrade = "";
				foreach(DataRow nRow in dstRet.Tables["tbAptitude"].Rows)
				{
					// A row is examined only when its Trade differs from the previous row's, and a
					// title already in the table is skipped. Trades A, A, B, A therefore give one
					// row for A and one for B. Leading rows whose Trade is empty or null add
					// nothing, because they match the initial "".
					if(strCurTrade != nRow["Trade"].ToString())
					{
						strCurTrade = nRow["Trade"].ToString();
						drRet = dstRet.Tables["Tbl_Trade"].Select(string.Format("Trade_TypeName='{0}'","初审（行业）部门审查意见表（"+ nRow["TradeTypeName"].ToString() +"）" ));
						if(drRet != null && drRet.Length >0)
						{
							continue;
						}
						// For the trade codes tested next, the same title is added a second time,
						// giving two copies. Later rows of that trade find the title already
						// present and add no more.
						dstRet.Tables["Tbl_Trade"].Rows.Add(new object[]{"初审（行业）部门审查意见表（"+ nRow["TradeTypeName"].ToString() +"）" });
						//部分行业再增加一张审查意见表。
						if(strCurTrade=="916" || strCurTrade=="917" || strCurTrade=="918" ||strCurTrade=="924" || strCurTrade=="910" || strCurTrade=="911" || strCurTrade=="912" || strCurTrade=="919" ||  strCurTrade=="925")
							dstRet.Tables["Tbl_Trade"].Rows.Add(new object[]{"初审（行业）部门审查意见表（"+ nRow["TradeTypeName"].ToString() +"）" });
					}
				}
				//处理基本信息表中的企业简介。
				foreach(DataRow nRow in dstRet.Tables["tbAptitudeBasicInfo"].Rows)
				{
					// corpIntro holds bytes. They are decoded with the platform default encoding
					// into the corp_Intro text column that the basic-info query created, and the
					// cast assumes a byte array.
					if(nRow["corpIntro"] != System.DBNull.Value) nRow["corp_Intro"] = System.Text.Encoding.Default.GetString((byte[])nRow["corpIntro"]);
				}

				// 返回读取的报表的数据集。
				return dstRet;
			}
			catch(Exception err)
			{
				// Any failure becomes strErrMsg and a null result, including a missing table, a
				// missing row or an unexpected column type.
				strErrMsg = err.Message;
				return null;
			}
			finally
			{
				if(dstRet != null )
					((IDisposable)dstRet).Dispose();
				
				// The finally block runs after the return as well as after errors. It disposes the
				// command, then releases the adapter and the connection through m_UserInfo.
				if(cmdCommand != null) ((IDisposable)cmdCommand).Dispose();
				cmdCommand = null;
				dstRet = null;
				
				// 释放适配器资源。
				m_UserInfo.CloseDbDataAdapter(objDataAdapter);

				// 释放数据库连接。
				m_UserInfo.CloseConnection();
				objDataAdapter = null;
			}
		}

		/// <summary>
		/// 更新资质技术力量人员排序。
		/// </summary>
		/// <param name="strAptitudeNum">资质流水号</param>
		/// <param name="strTechType">人员类别</param>
		/// <param name="strTradeCompNum">行业业绩流水号</param>
		/// <param name="dv">具有排序要求的数据视图</param>
		/// <param name="strErrMsg">返回时为错误信息。如果成功，返回""。</param>
		/// <returns>返回true表示成功，返回false表示不成功。</returns>
		public bool UpdateAptitudeTechSortNum(string strAptitudeNum, string strTechType, string strTradeCompNum, DataView dv, out string strErrMsg)
		{
			// Starts empty, and InitConnection overwrites it when the connection cannot be opened.
			strErrMsg = "";
			BelralinTransaction transaction = null;
			BelralinCommand cmd = null;
			if( !m_UserInfo.InitConnection(out strErrMsg) )
				return false;
			try
			{
				cmd = m_UserInfo.CreateCommand();
				// The transaction is begun after the command exists and attached before any
				// update, so all rows of the view commit or roll back together.
				transaction = m_UserInfo.BeginTransaction();
				cmd.Transaction = transaction;
				// Rows are visited in the view's current order, but the stored value comes from
				// each row's SortNum2 column, not from its position. An empty view runs no
				// updates, commits and returns true.
				foreach(DataRowView drv in dv)
				{
					// An empty strTradeCompNum updates tbAptitudeTech, keyed by TechNum and
					// AptitudeNum. Any other value, null included, takes the tbUserOwner branch,
					// where strTechType joins the filter. A null there makes ToSqlNumber throw.
					if( strTradeCompNum == "")
						cmd.CommandText = String.Format("update tbAptitudeTech set SortNum={2} where TechNum={0} and AptitudeNum={1}", ToSqlNumber(drv["TechNum"]), ToSqlNumber(strAptitudeNum), ToSqlNumber(drv["SortNum2"]));
					else
						cmd.CommandText = String.Format("update tbUserOwner    set SortNum={4} where TechNum={0} and TradeCompNum={1} and AptitudeNum={2} and KTechType={3}", ToSqlNumber(drv["TechNum"]), ToSqlNumber(strTradeCompNum), ToSqlNumber(strAptitudeNum), ToSqlNumber(strTechType), ToSqlNumber(drv["SortNum2"]));
					// Affected-row counts are not checked, so a row that matches nothing still
					// counts as success.
					cmd.ExecuteNonQuery();
				}
				transaction.Commit();
				return true;
			}
			catch(Exception err)
			{
				// A FormatException from ToSqlNumber or a database error undoes every earlier
				// update of this call.
				if(transaction != null) transaction.Rollback();
				strErrMsg = err.Message;
				// Only when the message is exactly this text is CloseConnection2 also called. The
				// finally block then calls CloseConnection as usual.
				if(strErrMsg == "不允许启动新事务，因为有其他线程正在该会话中运行。") m_UserInfo.CloseConnection2();
				return false;
			}
			finally
			{
				if(transaction != null) ((IDisposable)transaction).Dispose();
				if(cmd != null) ((IDisposable)cmd).Dispose();
				m_UserInfo.CloseConnection();
				transaction = null;
				cmd = null;
			}
		}

		/// <summary>
		/// 更新资质注册执业人员排序。
		/// </summary>
		/// <param name="strAptitudeNum">资质流水号</param>
		/// <param name="dv">具有排序要求的数据视图</param>
		/// <param name="strErrMsg">返回时为错误信息。如果成功，返回""。</param>
		/// <returns>返回true表示成功，返回false表示不成功。</returns>
		public bool UpdateAptitudeRegPeopleSortNum(string strAptitudeNum, DataView dv, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinTransaction transaction = null;
			BelralinCommand cmd = null;
			if( !m_UserInfo.InitConnection(out strErrMsg) )
				return false;
			try
			{
				cmd = m_UserInfo.CreateCommand();
				transaction = m_UserInfo.BeginTransaction();
				cmd.Transaction = transaction;
				// Each row is matched by RegNum, AptitudeNum and RegEngineerTypeNum, and gets its
				// own SortNum column. The type text is quoted with ToSqlText, so a value a'b is
				// written as 'a''b'.
				foreach(DataRowView drv in dv)
				{
						cmd.CommandText = String.Format("update tbAptitudeRegPeople set SortNum={3} where RegNum={0} and AptitudeNum={1} and RegEngineerTypeNum='{2}'", ToSqlNumber(drv["RegNum"]), ToSqlNumber(strAptitudeNum), ToSqlText(drv["RegEngineerTypeNum"]), ToSqlNumber(drv["SortNum"]) );
						cmd.ExecuteNonQuery();
				}
				// Reached only when every row's update ran. Otherwise the catch rolls them all
				// back.
				transaction.Commit();
				return true;
			}
			catch(Exception err)
			{
				if(transaction != null) transaction.Rollback();
				strErrMsg = err.Message;
				return false;
			}
			finally
			{
				if(transaction != null) ((IDisposable)transaction).Dispose();
				if(cmd != null) ((IDisposable)cmd).Dispose();
				m_UserInfo.CloseConnection();
				transaction = null;
				cmd = null;
			}
		}
		/// <summary>
		/// 更新奖项、仪器设备、业绩排序。
		/// </summary>
		/// <param name="strAptitudeNum">资质流水号</param>
		/// <param name="table">要排序的表</param>
		/// <param name="strErrMsg">返回时为错误信息。如果成功，返回""。</param>
		/// <returns>返回true表示成功，返回false表示不成功。</returns>
		public bool UpdateAptitudeProjectAwardEquipSortNum(string strAptitudeNum, DataTable table, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinTransaction transaction = null;
			BelralinCommand cmd = null;
			string strKeyName = "";
			// The table name is compared case-insensitively to choose the key column. An
			// unrecognized name leaves strKeyName empty. Then, if the table has rows, dr[""]
			// throws inside the try, and the call rolls back and returns false.
			if( string.Compare(table.TableName,"tbAptitudeAward",true) == 0 )
				strKeyName = "AwardNum";
			else if( string.Compare(table.TableName,"tbAptitudeEquip",true) == 0 )
				strKeyName = "EquipNum";
			else if( string.Compare(table.TableName,"tbAptitudeProject",true) == 0 )
				strKeyName = "ProjectNum";
			if( !m_UserInfo.InitConnection(out strErrMsg) )
				return false;
			try
			{
				cmd = m_UserInfo.CreateCommand();
				transaction = m_UserInfo.BeginTransaction();
				cmd.Transaction = transaction;
				// Each row writes its own SortNum. The DataTable's name goes into the SQL as the
				// target table, so it must match the database table.
				foreach(DataRow dr in table.Rows)
				{
					// Award rows are additionally matched on IsAward. The other two tables are
					// matched by AptitudeNum and the key column only.
					if ( string.Compare( table.TableName, "tbAptitudeAward", true) == 0 )
						cmd.CommandText = String.Format("update {0} set SortNum={4} where AptitudeNum={1} and {2}={3} and IsAward={5}", table.TableName, ToSqlNumber(strAptitudeNum), strKeyName, ToSqlNumber(dr[strKeyName]), ToSqlNumber(dr["SortNum"]), ToSqlNumber(dr["IsAward"]));
					else
						cmd.CommandText = String.Format("update {0} set SortNum={4} where AptitudeNum={1} and {2}={3}", table.TableName, ToSqlNumber(strAptitudeNum), strKeyName, ToSqlNumber(dr[strKeyName]), ToSqlNumber(dr["SortNum"]));
					cmd.ExecuteNonQuery();
				}
				transaction.Commit();
				return true;
			}
			catch(Exception err)
			{
				// Any row's failure, including a non-numeric key or SortNum, discards the updates
				// already made in this call.
				if(transaction != null) transaction.Rollback();
				strErrMsg = err.Message;
				return false;
			}
			finally
			{
				if(transaction != null) ((IDisposable)transaction).Dispose();
				if(cmd != null) ((IDisposable)cmd).Dispose();
				m_UserInfo.CloseConnection();
				transaction = null;
				cmd = null;
			}
		}
		/// <summary>
		/// 更新奖项、仪器设备、业绩、人员排序。
		/// </summary>
		/// <param name="strAptitudeNum">资质流水号</param>
		/// <param name="table">要排序的表</param>
		/// <param name="strErrMsg">返回时为错误信息。如果成功，返回""。</param>
		/// <returns>返回true表示成功，返回false表示不成功。</returns>
		public bool UpdateAptitudeProjectAwardEquipSortNum2(string strAptitudeNum, DataTable table, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinTransaction transaction = null;
			BelralinCommand cmd = null;
			string strKeyName = "";
			// This is the same mapping as UpdateAptitudeProjectAwardEquipSortNum, extended to
			// tbAptitudeTech, tbAptitudeRegPeople and tbAptitudeprincipal.
			if( string.Compare(table.TableName,"tbAptitudeAward",true) == 0 )
				strKeyName = "AwardNum";
			else if( string.Compare(table.TableName,"tbAptitudeEquip",true) == 0 )
				strKeyName = "EquipNum";
			else if( string.Compare(table.TableName,"tbAptitudeProject",true) == 0 )
				strKeyName = "ProjectNum";
			else if( string.Compare(table.TableName,"tbAptitudeTech",true) == 0 )
				strKeyName = "TechNum";
			else if( string.Compare(table.TableName,"tbAptitudeRegPeople",true) == 0 )
				strKeyName = "RegNum";
			else if( string.Compare(table.TableName,"tbAptitudeprincipal",true) == 0 )
				strKeyName = "PRINCIPALNUM";
			if( !m_UserInfo.InitConnection(out strErrMsg) )
				return false;
			try
			{
				cmd = m_UserInfo.CreateCommand();
				transaction = m_UserInfo.BeginTransaction();
				cmd.Transaction = transaction;
				foreach(DataRow dr in table.Rows)
				{
					// Award rows add an IsAward condition, and registered-people rows add a quoted
					// RegEngineerTypeNum. Every other recognized table is matched by AptitudeNum
					// and its key column only.
					if ( string.Compare( table.TableName, "tbAptitudeAward", true) == 0 )
						cmd.CommandText = String.Format("update {0} set SortNum={4} where AptitudeNum={1} and {2}={3} and IsAward={5}", table.TableName, ToSqlNumber(strAptitudeNum), strKeyName, ToSqlNumber(dr[strKeyName]), ToSqlNumber(dr["SortNum"]), ToSqlNumber(dr["IsAward"]));
					else if ( string.Compare( table.TableName, "tbAptitudeRegPeople", true) == 0 )
						cmd.CommandText = String.Format("update {0} set SortNum={4} where AptitudeNum={1} and {2}={3} and RegEngineerTypeNum='{5}'", table.TableName, ToSqlNumber(strAptitudeNum), strKeyName, ToSqlNumber(dr[strKeyName]), ToSqlNumber(dr["SortNum"]), ToSqlText(dr["RegEngineerTypeNum"]));
					else
						cmd.CommandText = String.Format("update {0} set SortNum={4} where AptitudeNum={1} and {2}={3}", table.TableName, ToSqlNumber(strAptitudeNum), strKeyName, ToSqlNumber(dr[strKeyName]), ToSqlNumber(dr["SortNum"]));
					cmd.ExecuteNonQuery();
				}
				transaction.Commit();
				return true;
			}
			catch(Exception err)
			{
				// Rolls back every update of this call, and reports the message with false.
				if(transaction != null) transaction.Rollback();
				strErrMsg = err.Message;
				return false;
			}
			finally
			{
				if(transaction != null) ((IDisposable)transaction).Dispose();
				if(cmd != null) ((IDisposable)cmd).Dispose();
				m_UserInfo.CloseConnection();
				transaction = null;
				cmd = null;
			}
		}
		/// <summary>
		/// 读取在职打印报表的数据集。
		/// </summary>
		/// <param name="strErrMsg">返回时为错误信息。如果成功，返回""。</param>
		/// <returns>返回在职报表的数据集，如果不成功，返回null。</returns>
		public DataSet ReadAptitudeReportZaiZhiPrintDataSet(out string strErrMsg)
		{
			strErrMsg = "";
			DataSet dstRet = null;
			BelralinCommand cmdCommand = null;
			BelralinDataAdapter objDataAdapter = null;
            // Selects people whose WorkThingNum is 001, 002 or 003 and whose engagement period
            // covers today. Age is only the difference of calendar years, so someone born in any
            // month of year Y counts as 40 for the whole of year Y+40. workyear subtracts
            // NowSpecialityBDate directly as a year number.
            string m_sCommand = "select 1 as bSelFlag,1 as SNum,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.PASSNO,tbUserInfo.MEMO,tbUserInfo.LearnSpeciality,tbUserInfo.IDCard,tbUserInfo.WORKTHINGNUM,tbDutyDic.dutyName, tbDepart.DepartName,tbTechTitleDic.TechTitleName,tbsexdic.sexName,(year(getdate())-year(tbUserInfo.birthday)) as age,(year(getdate())-tbUserInfo.NowSpecialityBDate) as workyear from tbUserInfo tbUserInfo left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum left join tbDepart       tbDepart       on tbUserInfo.DepartNum    = tbDepart.DepartNum left join tbsexdic       tbsexdic       on tbUserInfo.sex          = tbsexdic.SexNum     where tbUserInfo.WorkThingNum in ('001','002','003')  and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<=getdate() AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>=getdate()) order by tbUserInfo.sortnum";
			
			// The SQLite query avoids getdate and year. It takes today's date as yyyy-MM-dd text
			// for {0} and the current year for {1} from the client clock.
			if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                m_sCommand = @"select 1 as bSelFlag,1 as SNum,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.sex,tbUserInfo.SpecialityName,tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.PASSNO,tbUserInfo.MEMO,tbUserInfo.LearnSpeciality,tbUserInfo.IDCard,tbUserInfo.WORKTHINGNUM,tbDutyDic.dutyName, tbDepart.DepartName,tbTechTitleDic.TechTitleName,tbsexdic.sexName,({1}-strftime('%Y',tbUserInfo.birthday)) as age,({1}-tbUserInfo.NowSpecialityBDate) as workyear from tbUserInfo tbUserInfo left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum = tbTechTitleDic.TechTitleNum left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum      = tbDutyDic.DutyNum left join tbDepart       tbDepart       on tbUserInfo.DepartNum    = tbDepart.DepartNum left join tbsexdic       tbsexdic       on tbUserInfo.sex          = tbsexdic.SexNum     where tbUserInfo.WorkThingNum in ('001','002','003')  and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' AND (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') order by tbUserInfo.sortnum";
                // Both placeholders are filled before the connection opens, so the command text is
                // final when it is assigned below.
                m_sCommand = string.Format(m_sCommand, DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.Year);
			}

			// 与数据库建立连接。
			if(!m_UserInfo.InitConnection(out strErrMsg))
				return null;
			try
			{
				// 创建一个数据库命令。
				cmdCommand = m_UserInfo.CreateCommand();
				cmdCommand.CommandText = m_sCommand;
				objDataAdapter = m_UserInfo.CreateDataAdapter(cmdCommand);
				dstRet = new DataSet();
				m_UserInfo.DataAdapterFill(objDataAdapter,dstRet,"Sql_在职人员表");
				// The query sets SNum to the constant 1. It is renumbered 1..n here in sortnum
				// order, and Tables[0] is the only table filled.
				for(int i = 0;i<dstRet.Tables[0].Rows.Count;i++) dstRet.Tables[0].Rows[i]["SNum"] = i+1;
				
				// 返回读取的报表的数据集。
				return dstRet;
			}
			catch(Exception err)
			{
				// A query or connection error becomes strErrMsg with a null result.
				strErrMsg = err.Message;
				return null;
			}
			finally
			{
				if(dstRet != null) ((IDisposable)dstRet).Dispose();

				if(cmdCommand != null) ((IDisposable)cmdCommand).Dispose();
				cmdCommand = null;
				dstRet = null;

				// 释放适配器资源。
				m_UserInfo.CloseDbDataAdapter(objDataAdapter);

				// 释放数据库连接。
				m_UserInfo.CloseConnection();
				objDataAdapter = null;
			}
		}

		/// <summary>
		/// 把数值转换为SQL语句中的数值文本。
		/// </summary>
		/// <param name="value">要转换的值</param>
		/// <param name="strSqlText">返回时为数值文本。</param>
		/// <returns>返回true表示是有效数值，返回false表示不是。</returns>
		private static bool TryToSqlNumber(object value, out string strSqlText)
		{
			strSqlText = null;
			// A bool becomes 1 or 0, rather than the True or False text that Convert.ToString
			// would give.
			if(value is bool)
			{
				strSqlText = (bool)value ? "1" : "0";
				return true;
			}
			// null and DBNull both convert to "", which then fails parsing, so a missing value is
			// never accepted as a number.
			string strValue = Convert.ToString(value, CultureInfo.InvariantCulture);
			decimal dValue;
			// Only a leading sign and a decimal point are allowed, after Trim. " -3 " gives "-3",
			// "0012" gives "12", and "1.50" stays "1.50" because decimal keeps its scale. "1,000",
			// "1e3" and "" are rejected.
			if(strValue == null || !decimal.TryParse(strValue.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue))
				return false;
			// Re-emitted in the invariant culture, so the SQL text always uses '.' as the decimal
			// separator whatever the thread culture is.
			strSqlText = dValue.ToString(CultureInfo.InvariantCulture);
			return true;
		}

		/// <summary>
		/// 把数值转换为SQL语句中的数值文本，不是有效数值时抛出异常。
		/// </summary>
		private static string ToSqlNumber(object value)
		{
			string strSqlText;
			// The FormatException is caught by the sort updaters, which turn it into a rollback
			// and a false result.
			if(!TryToSqlNumber(value, out strSqlText))
				throw new FormatException("无效的数值：" + Convert.ToString(value, CultureInfo.InvariantCulture));
			return strSqlText;
		}

		/// <summary>
		/// 把文本转换为可放在SQL单引号中的文本。
		/// </summary>
		private static string ToSqlText(object value)
		{
			// Doubling each single quote lets the result sit between quotes in SQL, e.g. a'b
			// becomes a''b. A null value becomes "".
			return Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''");
		}
	}
}
