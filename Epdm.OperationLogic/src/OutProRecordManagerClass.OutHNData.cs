/*
 * Builds and saves the data behind online declarations and HN_OutApp records, using the
 * connection, command and adapter helpers of m_UserInfo. ReadHeNanCorpUserInfoDataSet loads
 * technical staff filtered by age, years of work and upload status, plus company details, and
 * GetOutHNData loads one HN_OutApp record by its OutProvinceNum with optional company data. Both
 * fill missing lookup tables into the shared m_UserInfo.DidscDS, which later calls reuse.
 * SaveOutHNData builds a per-company, per-month barcode and then, inside one transaction, adds a
 * tbupfile row and an HN_OutApp row that share a new number; UpdateCorpHN_OutAppPrintCount changes
 * a record's print count.
 */
using System;
using System.Data;

using Common;

using Epdm.OperationLogic.CertRegCheckService;

namespace Epdm.OperationLogic
{ 
	/// <summary>
	/// OutProRecordManager
	/// </summary>
	public partial class OutProRecordManagerClass
	{
		#region 网上填报
		/// <summary>
		/// 创建用于网上申报的数据集
		/// </summary>
		/// <param name="strErrMsg"></param>
		/// <returns></returns>
		public DataSet ReadHeNanCorpUserInfoDataSet(out string strErrMsg)
		{
			// Errors are reported through strErrMsg, so it starts empty. The locals start as null
			// so the finally block can tell which objects were created.
			strErrMsg = "";
			BelralinCommand cmd = null;
			BelralinDataAdapter da = null;
			DataSet _ds = null;

			// Query for the default database. {0} becomes the current year (see string.Format
			// below), so age is the current year minus the birth year and workyear is the current
			// year minus NOWSPECIALITYBDATE. A person born 60 years ago passes the age test and
			// one born 61 years ago fails it. A NOWSPECIALITYBDATE 9 years back fails the ten-year
			// test. The left joins keep users with no match in the other tables, and a user with
			// several tbRegThing rows comes back once per row.
			string strSql="select tbRegThing.RegSealNum,tbRegEngineerTypeDic.RegEngineerTypeName,tbRegThing.RegEngineerTypeNum,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,"
				+"tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,"
				+"tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,"
				+"tbUserInfo.sex,tbUserInfo.EDULEVELNUM,"
				+"tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname,"
				+"tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,"

				+"({0}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday,"
				+"({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE "				
				+" from tbUserInfo tbUserInfo "
				+" left join tbRegThing       tbRegThing   on tbUserInfo.UserNum     = tbRegThing.UserNum "
				+" left join tbRegEngineerTypeDic       tbRegEngineerTypeDic       on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "				
				+" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "
				+" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "
				+" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "
				+" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "
				+" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "
				+" where tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "
				+" and {0}-year(tbUserInfo.birthday)<=60 and {0}-tbUserInfo.NOWSPECIALITYBDATE>=10 " 
				+" and (substring(tbUserInfo.TechtitleNum,3,1) in ('1','2','3') or tbUserInfo.UserNum in (select UserNum from tbregthing where REGENGINEERTYPENUM<>'600')) "  
				+" and tbUserInfo.IDCard in (select IDCard from HN_DeclareTechUser where IsUpload=1) "
				+" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

			// SQLite has no year() or substring(), so this version uses strftime('%Y', ...) and
			// substr with the same columns, filters and order. SQLite turns the year text from
			// strftime into a number when it does the subtraction.
			if (this.m_UserInfo.DataType == DatabaseType.SQLite)
			{
				strSql="select tbRegThing.RegSealNum,tbRegEngineerTypeDic.RegEngineerTypeName,tbRegThing.RegEngineerTypeNum,tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,"
					+"tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3,"
					+"tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,"
					+"tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname,"
					+"tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,"
					+"({0}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday,"
					+"({0}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE "				
					+" from tbUserInfo tbUserInfo "
					+" left join tbRegThing       tbRegThing   on tbUserInfo.UserNum     = tbRegThing.UserNum "
					+" left join tbRegEngineerTypeDic       tbRegEngineerTypeDic       on tbRegThing.RegEngineerTypeNum = tbRegEngineerTypeDic.RegEngineerTypeNum "				
					+" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "
					+" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum "
					+" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "
					+" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "
					+" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "
					+" where tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "
					+" and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and {0}-tbUserInfo.NOWSPECIALITYBDATE>=10 " 
					+" and (substr(tbUserInfo.TechtitleNum,3,1) in ('1','2','3') or tbUserInfo.UserNum in (select UserNum from tbregthing where REGENGINEERTYPENUM<>'600')) "  
					+" and tbUserInfo.IDCard in (select IDCard from HN_DeclareTechUser where IsUpload=1) "
					+" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
			}
		    // 得到企业基本信息数据
			string strSqlCorp = "select A.CorpName,A.EconTypeNum,A.LegalMan, A.LegalManPhone,"
				                 +"A.CorpCode,A.StateNum,A.CityNum,A.OwnerCity, B.EconTypeName "
                                 +"from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum ";
			

			// The connection opens before the try. If it fails, the method returns null with the
			// message from InitConnection, and the finally block never runs.
			if (!this.m_UserInfo.InitConnection(out strErrMsg))
			{
				return null;
			}
			try
			{
				// 获得技术人员的基本信息
				cmd = this.m_UserInfo.CreateCommand();
				_ds=new DataSet();
				da = this.m_UserInfo.CreateDataAdapter(cmd);
				// The same current year goes into every {0}, so the age and workyear columns match
				// the values the WHERE clause tested.
				da.SelectCommand.CommandText=string.Format(strSql,DateTime.Now.Year);
				this.m_UserInfo.DataAdapterFill(da,_ds,"tbUserInfo1");
				// IsSelected is added after the fill, so every loaded row holds DBNull in it. The
				// query does not set it.
				_ds.Tables["tbUserInfo1"].Columns.Add("IsSelected", typeof(Boolean));
				// One adapter serves every query here by swapping CommandText. None of these
				// queries use parameters, so there is nothing to clear between them.
				da.SelectCommand.CommandText = strSqlCorp;
				this.m_UserInfo.DataAdapterFill(da,_ds,"tbCorpBasicInfo"); 
                // 得到企业的资质信息
				DataSet _DS=new DataSet();
				// Certificates with CertTypeNum '901' are left out. This result goes into the
				// separate _DS dataset, not into the returned _ds.
				da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName "
				    +" from tbCorpCertInfo tbCorpCertInfo "
					+" left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
				this.m_UserInfo.DataAdapterFill(da,_DS,"tbCorpCertInfo");
				// The subquery limits cert list rows to certificates kept by the previous query,
				// so both tables cover the same certificates. Rows sort by certificate, then
				// IsPriTrade descending, then title level.
				da.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName "
					+" from tbCertListInfo tbCertListInfo "
					+" left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum "
					+" left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum = tbCertListInfo.TradeBoundNum)"  
					+" left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in (select certnum from tbCorpCertInfo where CertTypeNum<>'901') order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel" ;
				this.m_UserInfo.DataAdapterFill(da,_DS,"tbCertListInfo");

				//如果省局字典集中没有数据时，就从省服务器查找
				if (!this.m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic"))
				{
					// Lookup tables are cached in m_UserInfo.DidscDS. Each one is queried only
					// when it is absent, so the first call loads it and later calls skip the
					// query.
					da.SelectCommand.CommandText="SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
					this.m_UserInfo.DataAdapterFill(da, this.m_UserInfo.DidscDS, "tbSpecialityDic");
				}

				// Same caching rule as above, for the sex lookup table.
				if (!this.m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
				{
					da.SelectCommand.CommandText="SELECT * FROM TBSEXDIC";
					this.m_UserInfo.DataAdapterFill(da, this.m_UserInfo.DidscDS, "tbSexDic");
				}

				// Same caching rule as above, for the tech title lookup table.
				if (!this.m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
				{
					da.SelectCommand.CommandText="SELECT * FROM TBTECHTITLEDIC";
					this.m_UserInfo.DataAdapterFill(da, this.m_UserInfo.DidscDS, "tbTechTitleDic");
				}				

				return _ds;
			}
			catch (Exception e)
			{
				// An exception from any query gives null with its message, and the finally block
				// still releases the command, adapter and connection.
				strErrMsg = e.Message;
				return null;
			}
			finally
			{
				if (_ds != null) _ds.Dispose();
				if (cmd != null) cmd.Dispose();
				cmd = null;
				_ds = null;
				// Cleanup runs on every exit from the try, whether it returned or threw. The
				// adapter is closed before the connection.
				m_UserInfo.CloseDbDataAdapter(da);
				m_UserInfo.CloseConnection();
				da = null;
			}
		}
     
		/// <summary>
		/// 获取出豫证明需要的数据
		/// </summary>
		/// <param name="strUpFileNum">相对应表的流水号</param>
		/// <param name="blIsGetDic">是否获取字典信息：省厅字典数据</param>
		///  <param name="blIsGetCorpCertInfo">是否获取企业资质信息：tbCorpCertInfo、tbCertListInfo。省厅服务（申报时使用）</param>
		/// <param name="strErrMsg"></param>
		/// <returns></returns>
		public DataSet GetOutHNData(string strUpFileNum, bool blIsGetDic, bool blIsGetCorpCertInfo, out string strErrMsg)
		{
			strErrMsg= "";
			BelralinCommand cmd = null;
			BelralinDataAdapter da = null;
			DataSet _ds = null;
			// Each name here picks its SQL in the switch below and is also the table name in
			// DidscDS. A name added without a matching case would run whatever CommandText was set
			// last.
			string[] arrDic = {"HN_OutHN_ProjectType", "HN_OutHN_ApplyYear", "TBSTATEDIC", 
								"TBCITYDIC","TBCERTTITLELEVELDIC"};
			// Here InitConnection runs inside the try, so even when it fails the finally block
			// runs, with cmd, da and _ds still null.
			try
			{
				//打开数据库连接 
				if (!this.m_UserInfo.InitConnection(out strErrMsg)) return null;

				cmd = this.m_UserInfo.CreateCommand();
				da = this.m_UserInfo.CreateDataAdapter(cmd);
				_ds = new DataSet();

				if (blIsGetDic) // 是否获取字典
				{
					foreach (string strDic in arrDic)
					{
						// Tables already in the shared DidscDS are not queried again.
						if (!this.m_UserInfo.DidscDS.Tables.Contains(strDic))
						{
							switch (strDic)
							{
								case "TBSTATEDIC":
									da.SelectCommand.CommandText = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";
									break;
								case "TBCITYDIC":
									da.SelectCommand.CommandText = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";
									break;
								case "HN_OutHN_ProjectType":
									da.SelectCommand.CommandText = "select * from HN_OutHN_ProjectType";
									break;
								case "HN_OutHN_ApplyYear":
									da.SelectCommand.CommandText = "select * from HN_OutHN_ApplyYear";
									break;
								case "TBCERTTITLELEVELDIC":
									da.SelectCommand.CommandText = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";
									break;
							}

							// The result goes into the shared dictionary dataset under the same
							// name, not into _ds.
							this.m_UserInfo.DataAdapterFill(da,this.m_UserInfo.DidscDS,strDic);
						}
					}
				}
				
				//出豫证明表的信息
				da.SelectCommand.CommandText = "select * from HN_OutApp where OutProvinceNum=@OutProvinceNum";
				// strUpFileNum is matched against OutProvinceNum, the column where SaveOutHNData
				// stores the tbupfile number.
				da.SelectCommand.Parameters.Add(this.m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum, -1));
				this.m_UserInfo.DataAdapterFill(da, _ds, "HN_OutApp");
				// Parameters are cleared so the parameterless queries below do not carry
				// @OutProvinceNum along.
				da.SelectCommand.Parameters.Clear();
			
				// These are the same certificate rows as in ReadHeNanCorpUserInfoDataSet, plus the
				// company's address, area and legal representative fields.
				if (blIsGetCorpCertInfo)  //是否获取企业资质信息
				{
					da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName "
						+" from tbCorpCertInfo tbCorpCertInfo "
						+" left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum<>'901' order by tbCorpCertInfo.CertTypeNum";
					this.m_UserInfo.DataAdapterFill(da,_ds,"tbCorpCertInfo");
					// 企业其他信息
					da.SelectCommand.CommandText = "select LegalMan,Address,StateNum,OWNERCITY,AdminAreaName from tbCorpBasicInfo";
					this.m_UserInfo.DataAdapterFill(da,_ds,"tbCorpBasicInfo");
				}
				return _ds;
			}
			catch (Exception e)
			{
				strErrMsg=e.Message;
				return null;
			}
			finally
			{
				// The command, result dataset, adapter and connection are released on every exit
				// path, including a failed InitConnection.
				if (cmd != null) cmd.Dispose();
				cmd = null; 
				if (_ds != null) _ds.Dispose();

				m_UserInfo.CloseDbDataAdapter(da);
				da = null;
				_ds = null;
				m_UserInfo.CloseConnection();
			}
		}

		/// <summary>
		/// 保存出豫证明数据
		/// </summary>
		/// <param name="strFullCorpCode">机构编号</param>
		/// <param name="dr">保存出豫证明的DataRow</param>
		/// <param name="strNewUpFileNum">出豫证明数据编号['' 新建立出豫证明（得到新的编号后，返回）; 当前数据编号  更新当前stroutAPPID的相关数据 ]</param>
		/// <param name="strErrMsg"></param>
		/// <returns></returns>
		public bool SaveOutHNData(ref string strNewUpFileNum, string strFullCorpCode, string strID, DataRow dr, out string strErrMsg)
		{
			// strNewUpFileNum set to "" or "-1" means a new record. Any other value names an
			// earlier record whose rows are deleted first. On success the ref value becomes the
			// newly allocated number, even when an existing record was replaced.
			strErrMsg="";
			string strUpFileNum;
			string strBarCode = "";
			BelralinCommand cmd = null;
			BelralinTransaction trans = null;
			// test receives each scalar query result. testint holds the parsed barcode sequence.
			object test= null;
			int testint = -1;
			//向上传档案表执行相应的操作插入批次记录
			string strMinSql="insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values(@UpFileNum,@UpFileTypeNum,@UpFileName,@CreateDate,@UserNum)";						
			//向出豫证明表执行相应的操作插入相应的数据
			string strSql="insert into HN_OutApp(OutAppID,OutProvinceNum,BarCode,CorpName,CorpCode,StateNum,OWNERCITY,AdminAreaName,ProjectName,ProjectType,ProvinceID,CityID,ApplyYear,ReceiveDepart,ApplySubject,DeclareDate,Remark,CreateDate,Address,LegalMan,CertCode,TitleLevel,CertTradeRange,ProjectHead,ProjectHeadMobile,BuildCorpName,BuildAddress,ApplyBasis,Handing,HandingMobile,LinkMobile) values(@OutAppID,@OutProvinceNum,@BarCode,@CorpName,@CorpCode,@StateNum,@OWNERCITY,@AdminAreaName,@ProjectName,@ProjectType,@ProvinceID,@CityID,@ApplyYear,@ReceiveDepart,@ApplySubject,@DeclareDate,@Remark,@CreateDate,@Address,@LegalMan,@CertCode,@TitleLevel,@CertTradeRange,@ProjectHead,@ProjectHeadMobile,@BuildCorpName,@BuildAddress,@ApplyBasis,@Handing,@HandingMobile,@LinkMobile)";

            #region 生成条形码
			string strNum = string.Empty;
			// The barcode prefix is the company code, the current year and month as six digits,
			// and "25". A six-digit sequence follows it, so numbering restarts each month for each
			// company.
			strBarCode = strFullCorpCode + DateTime.Now.ToString("yyyyMM") + "25";
			// The LIKE pattern is the prefix plus '%', so Max(BarCode) finds the highest barcode
			// already issued with this prefix.
			string strCheckBarCodeSql = "Select Max(BarCode) from HN_OutApp where BarCode like @BarCode";
			// If the connection fails to open, the method returns false before the try, so no
			// cleanup is needed.
			if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;

			try
			{
			    cmd = this.m_UserInfo.CreateCommand();
				cmd.CommandText = strCheckBarCodeSql;
				cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@BarCode", strBarCode + "%", -1));
				test = cmd.ExecuteScalar();
				cmd.Parameters.Clear();

				// No barcode yet for this company and month, so the sequence starts at 000001.
				if(test == null || test == System.DBNull.Value || test.ToString().Trim() == "")
				{
					//如果当前单位的出豫证明信息中还没有本月的出豫证明信息
					strNum = "000001";
				}
				else
				{
					// The last six characters are taken as the sequence. int.Parse throws if they
					// are not digits, which leads to the catch and a false result.
					strNum = test.ToString();
					strNum = strNum.Substring(strNum.Length - 6);
					testint = int.Parse(strNum);
					testint++;
					// Adding 1000000 and dropping the first digit pads the sequence to six digits.
					// For example, 41 becomes 42, then 1000042, then "000042". A last sequence of
					// 999999 gives "000000".
					testint = 1000000 + testint;
					strNum = testint.ToString().Substring(1);
				}

				strBarCode = strBarCode + strNum;
            #endregion

                // The transaction starts only after the barcode read. Enlisting cmd puts the
                // deletes and both inserts in one unit that commits or rolls back together.
                trans = this.m_UserInfo.BeginTransaction();
                cmd.Transaction = trans;

                // 得到出豫证明流水号
                cmd.CommandText = "select max(upfileNum) from tbupfile";
                test = cmd.ExecuteScalar();
                // The new number is max(upfileNum) + 1, so a maximum of 17 gives "18". An empty
                // table or a maximum of 0 or below gives "1".
                if (test != null && test != DBNull.Value && int.Parse(test.ToString()) > 0)
                    strUpFileNum = (int.Parse(test.ToString()) + 1).ToString();
                else
                    strUpFileNum = "1";

                // On a resubmission, the old HN_OutApp row and its tbupfile row are deleted inside
                // the transaction. A later failure rolls the deletes back as well.
                if (strNewUpFileNum != "" && strNewUpFileNum != "-1") // 是否重新申报，如果是则删除以前记录
                {
                    cmd.CommandText = "delete from HN_OutApp where OutProvinceNum=@OutProvinceNum";
                    cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OutProvinceNum", strNewUpFileNum, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.CommandText="delete from tbupfile      where upfileNum=@UpFileNum";
                    cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UpFileNum", strNewUpFileNum, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }

                // 插入上传文档档案表
                cmd.CommandText = strMinSql;		
                // The upload type 25 matches the "25" placed in the barcode prefix.
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UpFileNum", strUpFileNum, -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UpFileTypeNum", 25, -1));
                // A DBNull ProjectName turns into an empty string here, giving a name with empty
                // brackets.
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UpFileName", "出豫证明(" + dr["ProjectName"].ToString() + ")", -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", strID, -1));
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
			    // 插入出豫证明信息
                cmd.CommandText = strSql;
                // The "B" format gives a GUID in braces, 38 characters long, as the record ID.
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OutAppID", System.Guid.NewGuid().ToString("B"), -1));
                // OutProvinceNum holds the new tbupfile number. GetOutHNData and
                // UpdateCorpHN_OutAppPrintCount look records up by this value.
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum, -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                // dr must contain every column read here. A missing column makes the DataRow
                // indexer throw, which rolls the transaction back and returns false.
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@StateNum", dr["StateNum"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OWNERCITY", dr["OWNERCITY"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@AdminAreaName", dr["AdminAreaName"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ProjectName", dr["ProjectName"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ProjectType", dr["ProjectType"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ProvinceID", dr["ProvinceID"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CityID", dr["CityID"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ApplyYear", dr["ApplyYear"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ReceiveDepart", dr["ReceiveDepart"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ApplySubject", dr["ApplySubject"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@DeclareDate", dr["DeclareDate"], 2));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@Remark", dr["Remark"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CreateDate", DateTime.Now, 2));

                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@TitleLevel", dr["TitleLevel"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ProjectHead", dr["ProjectHead"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ProjectHeadMobile", dr["ProjectHeadMobile"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@BuildCorpName", dr["BuildCorpName"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@BuildAddress", dr["BuildAddress"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ApplyBasis", dr["ApplyBasis"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@Handing", dr["Handing"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@HandingMobile", dr["HandingMobile"], -1));
                cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@LinkMobile", dr["LinkMobile"], -1));
                cmd.ExecuteNonQuery();
                trans.Commit();
                // The ref value changes only after the commit, so a failure leaves the caller's
                // number as it was.
                strNewUpFileNum = strUpFileNum;
				return true;
			}
			catch(Exception e)
			{
				// trans is null if the barcode read failed, since the transaction had not started
				// yet, so there is nothing to roll back.
				if (trans != null) trans.Rollback();
				strErrMsg=e.Message;
				return false;
			}
			finally
			{
				// The transaction is disposed before the command, and the connection is closed
				// last.
				if (trans != null) trans.Dispose();
				trans = null;
				if (cmd != null) cmd.Dispose();
				cmd = null;
				this.m_UserInfo.CloseConnection();
			}
		}

		/// <summary>
		/// 更新打印记录（每打印一次出豫申请，就打印次数加1）
		/// </summary>
		/// <param name="strUpFileNum">编号</param>
		/// <param name="count">打印的数量</param>
		/// <param name="strErrMsg"></param>
		/// <returns></returns>
		public bool UpdateCorpHN_OutAppPrintCount(string strUpFileNum, int count, out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand cmd=null;
			// count is written into the SQL text as an integer (3 gives "PrintCount=3"), while the
			// record number is passed as a parameter. The whole column is overwritten, not added
			// to.
			string strSql="Update HN_OutApp set PrintCount=" + count + " where OutProvinceNum=@OutProvinceNum"; 
			if (!this.m_UserInfo.InitConnection(out strErrMsg)) return false;
			try
			{
				cmd = this.m_UserInfo.CreateCommand();
				cmd.CommandText=strSql;
				cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OutProvinceNum", strUpFileNum, -1));
				// The number of rows affected is not checked. A number that matches no record
				// updates nothing and still returns true.
				cmd.ExecuteNonQuery();
				return true;
			}
			catch(Exception e)
			{
				// The catch also returns true, so a caller has to check strErrMsg for a non-empty
				// message to detect a failure.
				strErrMsg = e.Message;
				return true;
			}
			finally
			{
				// The command and connection are released whether the update succeeded or threw.
				if (cmd != null) cmd.Dispose();
				cmd = null;
				m_UserInfo.CloseConnection();
			}
		}		
		#endregion
	}
}
