/*
 * Reads and saves the data for one kind of declaration record, a company form with its technical
 * staff, project entries and a generated barcode, against whichever database m_UserInfo is set to.
 * ReadBJCorpUserInfoDataSet gathers the eligible staff and the company details into a DataSet, and
 * adds the registration numbers and lookup tables. SaveBeiJingSingleRecordData writes a whole
 * record in one transaction: it makes or renumbers the tbUpFile entry, then replaces the company,
 * project and staff rows under that record number. Save_BJ_SingleCorpBasicInfo and
 * Save_BJ_SingleProject each replace one part of an existing record, and issue a new barcode if
 * the record was already marked as sent. Every method opens the connection through m_UserInfo and
 * closes it in a finally block.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Epdm.OperationLogic
{
	public partial class OutProRecordManagerClass_GanSu 
	{
		#region  专用于《北京市建设工程技术咨询业基本情况申报书》

		/// <summary>
		/// Returns a DataSet with table "tbUserInfo1", which holds the eligible staff with their
		/// joined lookup names and their registration numbers, and table "tbCorpBasicInfo", which
		/// holds the company row. On any failure it returns null and puts the message in strErrMsg.
		/// The SQL differs by DataType: SQLite and Access each get their own text and the default
		/// text covers the rest, so a change to the filter has to be made in all three.
		/// </summary>
		public DataSet ReadBJCorpUserInfoDataSet(out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand sqlCmd = null;
			BelralinDataAdapter myCommand = null;
			DataSet ds = null;
			string strWhere = " and  2>1 ";
			// This fragment is placed into the registration subquery as {2}. A registration counts
			// only while the person is at most 60 by year difference and AvailabilityDate is
			// either null or on or after today's yyyy-MM-dd. Dates are compared as text in this
			// form, except in the Access variant.
			string strRegAge = string.Format("and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')",
				DateTime.Now.Year,DateTime.Now.ToString("yyyy-MM-dd"));
			// SQLite has no year() function, so strftime('%Y', ...) takes out the year, which is
			// then subtracted from the current year.
			if(m_UserInfo.DataType ==DatabaseType.SQLite)
				  strRegAge = string.Format("and {0}-strftime('%Y',tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >='{1}')",
				DateTime.Now.Year,DateTime.Now.ToString("yyyy-MM-dd"));
			if (m_UserInfo.DataType == DatabaseType.Access)
			{
				strRegAge = string.Format(" and {0}-year(tbUserInfo.birthday)<=60 and (tbRegThing.AvailabilityDate  is NULL or  tbRegThing.AvailabilityDate >=#{1}#)",
					  DateTime.Now.Year,DateTime.Now.ToString("yyyy-MM-dd"));
			}

			// A person is kept if IsTechUser=1, or if WorkThingNum is one of the three listed
			// codes, the engagement period covers today, and one of three tests passes: at least
			// 10 years since NOWSPECIALITYBDATE together with a matching title code, a current
			// registration of the given type, or one of the listed title codes. Every row must
			// also have WorkThingNum other than '008', a non-null NOWSPECIALITYBDATE and an age of
			// 60 or less. NOWSPECIALITYBDATE is subtracted from the year, so it holds a year: a
			// value of 2010 in 2024 gives workyear 14.
			string strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser," +
				" tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, "+
				" tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,"+
				" tbUserInfo.Degree," +
				" tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,"+
				" tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,"+
				" tbeduleveldic.edulevelname," +
				" tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,"+				
				" ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday," +
				" ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " +
				" from tbUserInfo tbUserInfo " +
				" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "+
				" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
				" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "+
				" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "+
				" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
				" where (tbUserInfo.IsTechUser=1 or " +
				" ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "+ 
				" and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') "+//专业年限
				"  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1' {2}) "+//注册工程师
				" or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')" + //中级、高级
				"))))"+//(技术人员
				"  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "+
				" and {1}-year(tbUserInfo.birthday)<=60 "+
				" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

			// Same filter as the default text, but it uses substr and strftime, which SQLite
			// understands.
			if(this.m_UserInfo.DataType==DatabaseType.SQLite)
			{
				strSql ="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser," +
					" tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, "+
					" tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,"+
					" tbUserInfo.Degree," +
					" tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,"+
					" tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,"+
					" tbeduleveldic.edulevelname," +
					" tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,"+				
					" ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday," +
					" ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " +
					" from tbUserInfo tbUserInfo " +
					" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum "+
					" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
					" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum "+
					" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum "+
					" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
					" where (tbUserInfo.IsTechUser=1 or " +
					" ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') "+ 
					" and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') "+//专业年限
					"  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1' {2}) "+//注册工程师
					" or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')" + //中级、高级
					"))))"+//(技术人员
					"  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "+
					" and {1}-strftime('%Y',tbUserInfo.birthday)<=60 "+
					" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
			}
			// Access needs nested parentheses around chained joins, spells the substring
			// function as mid and wraps date literals in #...#.
			if(this.m_UserInfo.DataType==DatabaseType.Access)
			{
				strSql ="select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser," +
					" tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, "+
					" tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,"+
					" tbUserInfo.Degree," +
					" tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,"+
					" tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,"+
					" tbeduleveldic.edulevelname," +
					" tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName,"+
					" ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday," +
					" ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE " +
					" from ((((tbUserInfo tbUserInfo " +
					" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum) "+
					" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum) " +
					" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum) "+
					" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum) "+
					" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM "+
					" where (tbUserInfo.IsTechUser=1 or " +
					" ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<=#{0}# and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>=#{0}#) "+
					" and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and mid(tbUserInfo.techtitlenum,3,1)='3') "+//专业年限
					"  or tbUserInfo.UserNum in (select UserNum from tbregthing where mid(REGENGINEERTYPENUM,3,1)='1' {2}) "+//注册工程师
					" or mid(tbUserInfo.TechtitleNum,3,1) in ('1','2')" + //中级、高级
					"))))"+//(技术人员
					"  and tbUserInfo.WorkThingNum<>'008' and tbUserInfo.NOWSPECIALITYBDATE is NOT NULL "+
					" and {1}-year(tbUserInfo.birthday)<=60 "+
					" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
			}


			// Company query. The left joins add EconTypeName and PrincipalUnitName next to their
			// codes, and Postalcode is returned as PostCode. Save_BJ_SingleCorpBasicInfo drops
			// these two name columns before it inserts.
			string strEngQuery=
				"select A.CorpName,A.LegalMan,A.TechMan,A.Address,A.OfficePhone,A.Postalcode as PostCode,A.RegPrin,A.PrincipalUnitNum, " +
				"A.EconTypeNum,A.CorpCode,A.StateNum,A.CityNum,A.OwnerCity, B.EconTypeName,C.PrincipalUnitName "+
				"from tbCorpBasicInfo A left join tbEconTypeDic B on A.EconTypeNum=B.EconTypeNum "+
				"left join tbPrincipalUnitDic C on A.PrincipalUnitNum=C.PrincipalUnitNum";

			// This check runs before the try block, so a failed connection returns without
			// reaching the cleanup in finally.
			if(!m_UserInfo.InitConnection(out strErrMsg))						
				return null;
			try
			{						
				sqlCmd = m_UserInfo.CreateCommand();
				ds = new DataSet();
				// One adapter serves every query in this method. Its SelectCommand text is
				// replaced before each fill, so the order of these steps matters.
				myCommand= m_UserInfo.CreateDataAdapter(sqlCmd);

				// Placeholder {0} receives today's date as yyyy-MM-dd and {1} the current year as
				// a plain number, so age and workyear are computed as year differences only. For
				// example, a birthday in 1970 gives age 2024-1970 = 54 in 2024, whatever the
				// month. {2} receives strRegAge, so a registration counts only while it has not
				// expired.
				myCommand.SelectCommand.CommandText = string.Format(strSql,DateTime.Now.ToString("yyyy-MM-dd"),DateTime.Now.Year,strRegAge);
				m_UserInfo.DataAdapterFill(myCommand,ds,"tbUserInfo1");												
				
				// The three columns are added after the fill, so they are not part of the query.
				// IsSelected is left DBNull on every row here.
				ds.Tables["tbUserInfo1"].Columns.Add("IsSelected",typeof(bool));
				ds.Tables["tbUserInfo1"].Columns.Add("RegCertNum",typeof(string));
				ds.Tables["tbUserInfo1"].Columns.Add("RegSealNum",typeof(string));
				// Runs one extra query for each person to collect all of that person's tbRegThing
				// rows, with no date filter.
				for(int i= 0;i<ds.Tables["tbUserInfo1"].Rows.Count;i++)
				{					
					DataTable tb_tbRegthing= new DataTable();
					// UserNum is joined into the SQL as text and is not quoted, so the comparison
					// works as long as the value reads as a number.
					myCommand.SelectCommand.CommandText =  "select RegCertNum,RegSealNum from tbRegThing where UserNum=" + ds.Tables["tbUserInfo1"].Rows[i]["UserNum"].ToString();
					m_UserInfo.DataAdapterFill(myCommand,tb_tbRegthing);

					string RegCertNums="";
					string RegSealNums="";
					// Joins every row's values with commas and then cuts off the trailing comma.
					// For example, certificates A1 and B2 give "A1,B2".
					if(tb_tbRegthing!=null&&tb_tbRegthing.Rows.Count>0)
					{
						foreach(DataRow dr in tb_tbRegthing.Rows)
						{
							RegCertNums+=dr["RegCertNum"].ToString()+",";
							RegSealNums+= dr["RegSealNum"].ToString()+",";
						}
						RegCertNums = RegCertNums.Substring(0,RegCertNums.Length-1);
						RegSealNums = RegSealNums.Substring(0,RegSealNums.Length-1);
					}

					tb_tbRegthing.Dispose();
					tb_tbRegthing =null;
					// The values are written only when they are non-blank, so a person with no
					// tbRegThing rows keeps DBNull in RegCertNum and RegSealNum.
					if(RegCertNums.Trim()!="")
						ds.Tables["tbUserInfo1"].Rows[i]["RegCertNum"] = RegCertNums ;
					if(RegSealNums.Trim()!="")
						ds.Tables["tbUserInfo1"].Rows[i]["RegSealNum"] = RegSealNums ;
				}
				
				myCommand.SelectCommand.CommandText =strEngQuery;
				m_UserInfo.DataAdapterFill(myCommand,ds,"tbCorpBasicInfo");

				#region 补充读取
				// The lookup tables go into m_UserInfo.DidscDS and not into the returned DataSet.
				// Each table is loaded only when DidscDS does not hold it yet, so later calls
				// reuse the cached copy.
				if(!m_UserInfo.DidscDS.Tables.Contains("tbSpecialityDic"))
				{
					myCommand.SelectCommand.CommandText ="SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
					m_UserInfo.DataAdapterFill(myCommand,m_UserInfo.DidscDS,"tbSpecialityDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbSexDic"))
				{
					myCommand.SelectCommand.CommandText ="SELECT * FROM TBSEXDIC";
					m_UserInfo.DataAdapterFill(myCommand,m_UserInfo.DidscDS,"tbSexDic");
				}
				if(!m_UserInfo.DidscDS.Tables.Contains("tbTechTitleDic"))
				{
					myCommand.SelectCommand.CommandText ="SELECT * FROM TBTECHTITLEDIC";
					m_UserInfo.DataAdapterFill(myCommand,m_UserInfo.DidscDS,"tbTechTitleDic");
				}
		
				#endregion 补充读取
				return ds;
			}
			catch(Exception err)
			{
				strErrMsg = err.Message;
				return null;
			}
			finally
			{
				// The return value has already been taken when finally runs, so setting the locals
				// to null here does not change what the caller receives. The adapter and
				// connection are closed on both the success path and the error path.
				if(ds!=null)
					ds.Dispose();
				if(sqlCmd!=null)
					sqlCmd.Dispose();
				sqlCmd = null;
				ds =null;
				m_UserInfo.CloseDbDataAdapter(myCommand);
				m_UserInfo.CloseConnection();
				myCommand = null;
			}

		}
		/// <summary>
		/// 保存《北京市建设工程技术咨询业基本情况申报书》数据到数据库
		/// </summary>
		/// <param name="strID">记录ID号</param>
		/// <param name="strUpFileName">文件名</param>
		/// <param name="ds">数据集</param>
		/// <param name="strErrMsg">错误信息</param>
		/// <returns></returns>
		public  bool SaveBeiJingSingleRecordData(ref string strID,string strUpFileName,DataSet ds,out string strErrMsg)
		{
			// Works in this order: it builds the barcode, opens a transaction, creates or
			// renumbers the tbUpFile entry, deletes the old child rows, and inserts the company,
			// project and staff rows from ds. On success strID holds the new record number. On
			// failure everything is rolled back and strID gets its old value back.
			strErrMsg ="";
			// Saved so the ref parameter can be restored in the catch block, because strID is
			// replaced during the save.
			string strOldID = strID;
			BelralinTransaction tx =null;
			BelralinCommand sqlCmd = null;			
			object objID=null;
			string strID_TBUpFile ="";
			// 保存记录数据到数据库表格里
			string InsertTBUpFileSql =	"INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{3}',{4})";
			//《北京市建设工程技术咨询业基本情况申报书》记录
			string strInsertSql =
				"INSERT INTO BJ_SingleCorpBasicInfo(Row_GUID,"+//@Row_GUID
				"RecordNum,"+//@RecordNum
				"CorpName,"+//@CorpName
				"LegalMan,"+//@LegalMan
				"TechMan,"+//@TechMan
				"Address,"+//@Address
				"OfficePhone,"+//@OfficePhone
				"PostCode,"+//@PostCode
				"RegPrin,"+//@RegPrin
				"PrincipalUnitNum,"+//@PrincipalUnitNum
				"EconTypeNum,"+//@EconTypeNum
				"BJAddress,"+//@BJAddress
				"LinkMan,"+//@LinkMan
				"LinkManPhone,"+//@LinkManPhone
				"CertCode1,"+//@CertCode1
				"TitleLevel1,"+//@TitleLevel1
				"CertCode2,"+//@CertCode2
				"TitleLevel2,"+//@TitleLevel2
				"CertTradeRange,"+//@CertTradeRange
				"BarCode,"+//@BarCode
				"CorpCode,"+//@CorpCode
				"StateNum,"+//@StateNum
				"CityNum,"+//@CityNum
				"DeclareDate"+//@DeclareDate
				") values(@Row_GUID,"+ 
				"@RecordNum,"+
				"@CorpName,"+
				"@LegalMan,"+
				"@TechMan,"+
				"@Address,"+
				"@OfficePhone,"+
				"@PostCode,"+
				"@RegPrin,"+
				"@PrincipalUnitNum,"+
				"@EconTypeNum,"+
				"@BJAddress,"+
				"@LinkMan,"+
				"@LinkManPhone,"+
				"@CertCode1,"+
				"@TitleLevel1,"+
				"@CertCode2,"+
				"@TitleLevel2,"+
				"@CertTradeRange,"+
				"@BarCode,"+
				"@CorpCode,"+
				"@StateNum,"+
				"@CityNum,"+
				"@DeclareDate"+
				")";
			string stSingleProjectInfo =
				"insert into BJ_SingleProjectInfo(Row_GUID,"+
					"RecordNum,CorpName,ProjectName,BuildCorpName,BuildAddress,BuildSize,Invest,ProjectHead,ProjectHeadMobile) "+
					" values(@Row_GUID,"+
				"@RecordNum,@CorpName,@ProjectName,@BuildCorpName,@BuildAddress,@BuildSize,@Invest,@ProjectHead,@ProjectHeadMobile)";
			//技术人员信息
			
			string InsertPeople = "INSERT INTO BJ_SinglePeople(Row_GUID,RecordNum,UserNum,UserName,Sex,Age,BirthDay," +
				"TechTitleNum,SpecialtyName,IDCard,RegCertNum,RegSealNum,SortNum) "+
				"values (@Row_GUID,@RecordNum,@UserNum,@UserName,@Sex,@Age,@BirthDay,@TechTitleNum,"+
				"@SpecialtyName,@IDCard,@RegCertNum,@RegSealNum,@SortNum)";
			
			// The barcode is the company code, then yyyyMM, then the fixed "21", then a six-digit
			// serial that counts up within that prefix.
			string strFullBarCode = "";
			string strLastBarCode = "";
			string strLast6Code ="";
			int  intTemp1 =0;
			if(!m_UserInfo.InitConnection(out strErrMsg))						
				return false;
			try
			{										
				sqlCmd = m_UserInfo.CreateCommand();
				// ExecuteScalar takes the first column of the first row. If tbCorpBasicInfo is
				// empty, objID is null, ToString throws, and the method returns false with that
				// message.
				sqlCmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
				objID = sqlCmd.ExecuteScalar();
				strFullBarCode =objID.ToString() +  //企业编码
					DateTime.Now.ToString("yyyyMM") +//年月
					"21";

				// The LIKE prefix limits the search to barcodes of the same company and month.
				// Because all serials are six digits, the string Max also gives the highest
				// serial.
				sqlCmd.CommandText = string.Format("Select Max(BarCode) from BJ_SingleCorpBasicInfo where BarCode like '{0}%'",strFullBarCode);
				objID = sqlCmd.ExecuteScalar();
				if(objID==null || objID ==System.DBNull.Value||objID.ToString()=="")
					strLast6Code = "000001";
				else
				{
					strLastBarCode = objID.ToString();
					// Example: a last barcode ending in "000041" gives 41+1=42, then 1000042, and
					// Substring(1) gives "000042". The 1000000 offset keeps the leading zeros. A
					// serial of 999999 turns into "000000".
					strLast6Code = strLastBarCode.Substring(strLastBarCode.Length-6);
					intTemp1 = int.Parse(strLast6Code);
					intTemp1++;
					intTemp1 = 1000000+intTemp1;
					strLast6Code = intTemp1.ToString().Substring(1);
				}
				strFullBarCode += strLast6Code;

				bool blnUpdateFlag = true;
				// The barcode is worked out before this point. All the inserts, updates and
				// deletes that follow run inside this transaction.
				tx = m_UserInfo.BeginTransaction();
				sqlCmd.Transaction = tx;

				#region 保存记录数据到数据库表格里
				// A strID of "" or "-1" marks a new record. It gets a tbUpFile row with the next
				// number, and the renumbering branch below is skipped.
				if(strID =="" ||strID =="-1")
				{
					sqlCmd.CommandText = "select max(upfileNum) from tbupfile";
					objID = sqlCmd.ExecuteScalar();
					// Next number = current maximum + 1: with a maximum of 9 the new entry becomes
					// 10. An empty table, or a maximum of 0 or less, starts at 1.
					if(objID!=null && objID!=System.DBNull.Value && int.Parse(objID.ToString())>0)
						strID_TBUpFile = (int.Parse(objID.ToString()) + 1).ToString();
					else
						strID_TBUpFile ="1";
					// In the template, {0} gets the new number, {1} the type 16, {3} the timestamp
					// and {4} the user id. The file name is sent through the @UpFileName parameter
					// and not through the format.
					InsertTBUpFileSql =	string.Format(InsertTBUpFileSql,strID_TBUpFile,16,strUpFileName,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),this.m_UserInfo.UserID);
					sqlCmd.CommandText = InsertTBUpFileSql;
					sqlCmd.Parameters.Clear();
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName",strUpFileName,-1));
					sqlCmd.ExecuteNonQuery();
					sqlCmd.Parameters.Clear();
					strID = strID_TBUpFile;
					blnUpdateFlag = false;
				}
				#endregion 保存记录数据到数据库表格里
				// 清除原有数据
				sqlCmd.Parameters.Clear();
				// Deletes the existing child rows of the record, using the number the record has
				// before any renumbering. For a new record this uses the number just assigned.
				sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID,-1));
				sqlCmd.CommandText = "delete from BJ_SinglePeople  where RecordNum=@RecordNum";
				sqlCmd.ExecuteNonQuery();
				sqlCmd.CommandText = "delete from BJ_SingleCorpBasicInfo where RecordNum=@RecordNum";    
				sqlCmd.ExecuteNonQuery();
				sqlCmd.CommandText = "delete from BJ_SingleProjectInfo where RecordNum=@RecordNum";    
				sqlCmd.ExecuteNonQuery();
				sqlCmd.Parameters.Clear();
				#region 更新上报记录
				// When a record is saved again, its metadata is refreshed and SENDSUCCESSTIME is
				// cleared, so it reads as not sent. The record then moves to the next free number:
				// for example, record 5 with a highest number of 9 becomes 10, and every row
				// inserted below uses the new number.
				if(blnUpdateFlag)
				{
					// 因非第一次保存，所以更新资料数据库中信息
					sqlCmd.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null where UpFileNum=@UpFileNum",strID,m_UserInfo.UserID,DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),strUpFileName);
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName",strUpFileName,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum",strID,-1));
					sqlCmd.ExecuteNonQuery();
					sqlCmd.Parameters.Clear();
					// 重新获得记录ID号
					sqlCmd.CommandText = "select max(upfileNum) from tbupfile";
					objID = sqlCmd.ExecuteScalar();
					if(objID!=null && objID!=System.DBNull.Value && int.Parse(objID.ToString())>0)
						strID_TBUpFile = (int.Parse(objID.ToString()) + 1).ToString();
					else
						strID_TBUpFile ="1";
					// Only UpFileNum in tbUpFile is changed here. The old child rows were already
					// deleted above, so no rows are left pointing to the old number.
					sqlCmd.CommandText = string.Format("update  tbupfile set UpFileNum={1} where UpFileNum =@UpFileNum ",strID,strID_TBUpFile);
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum",strID,-1));
					sqlCmd.ExecuteNonQuery();
					sqlCmd.Parameters.Clear();
					strID = strID_TBUpFile;
				}

				#endregion 更新上报记录
				
				#region 保存基本情况数据

				
				// Every company row gets a new GUID in braces ("B" format), the current record
				// number and the same barcode worked out above. The barcode from the row itself is
				// not used.
				foreach(DataRow dr in ds.Tables["BJ_SingleCorpBasicInfo"].Rows)
				{
					sqlCmd.Parameters.Clear();
					sqlCmd.CommandText = strInsertSql;					
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID",	             Guid.NewGuid().ToString("B"),			-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",	             strID,			-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName"	,	             dr["CorpName"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan"	,                dr["LegalMan"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechMan"	,                dr["TechMan"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@Address"	,                dr["Address"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@OfficePhone"	,             dr["OfficePhone"]		,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@PostCode",	             dr["PostCode"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin"	,                dr["RegPrin"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum"	,        dr["PrincipalUnitNum"]	,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum"	,             dr["EconTypeNum"]		,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@BJAddress"	,             dr["BJAddress"]		,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan"	,                dr["LinkMan"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkManPhone",	         dr["LinkManPhone"]		,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode1"	,             dr["CertCode1"]		,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel1",	             dr["TitleLevel1"]		,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode2"	,             dr["CertCode2"]		,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel2"	,             dr["TitleLevel2"]		,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange"	,         dr["CertTradeRange"]	,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode"	,                strFullBarCode         ,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode"	,                dr["CorpCode"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum"	,                dr["StateNum"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum"	,                dr["CityNum"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate",              dr["DeclareDate"]	,2));
					sqlCmd.ExecuteNonQuery();
				}
				
				#endregion 保存基本情况数据
				#region 保存BJ_SingleProjectInfo数据
				// Project rows are copied field by field into BJ_SingleProjectInfo under the
				// current record number.
				foreach(DataRow dr in ds.Tables["BJ_SingleProjectInfo"].Rows)
				{
					sqlCmd.Parameters.Clear();
					sqlCmd.CommandText = stSingleProjectInfo;					
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID",	             Guid.NewGuid().ToString("B"),			-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",	             strID,			-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName"	,	             dr["CorpName"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName",              dr["ProjectName"],			-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName"	,        dr["BuildCorpName"]	,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddress"	,        dr["BuildAddress"]	,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildSize"	,             dr["BuildSize"]		,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@Invest"	,             dr["Invest"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHead"	,             dr["ProjectHead"]			,-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectHeadMobile"	,             dr["ProjectHeadMobile"]			,-1));

					sqlCmd.ExecuteNonQuery();
				}
				#endregion  保存BJ_SingleProjectInfo数据

				#region 保存技术人员数据
				// Staff are inserted in order of TechTitleName and then SpecialtyName. SortNum is
				// numbered 1, 2, 3 in that order and is also written back into the caller's
				// BJ_SingleProjectInfo-style table through the view, so
				// ds.Tables["BJ_SinglePeople"] needs TechTitleName and SortNum columns.
				DataView dv =new DataView(ds.Tables["BJ_SinglePeople"]);
				dv.Sort="TechTitleName asc,SpecialtyName asc";
				int intSortNum=0;
				foreach(DataRowView drv in dv)
				{
					intSortNum++;
					drv["SortNum"] =intSortNum;
					sqlCmd.Parameters.Clear();		
					sqlCmd.CommandText = InsertPeople;					
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID",					Guid.NewGuid().ToString("B"),			    -1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",					strID,			-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum",					drv["UserNum"],				-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName",					drv["UserName"],			-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex",		    	            drv["Sex"],					-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@Age",				        drv["Age"],					-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay",			    drv["BirthDay"],		2));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum",				    drv["TechTitleNum"],		-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName",						drv["SpecialtyName"],		-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard",					drv["IDCard"],				-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum",				drv["RegCertNum"],			-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum",				drv["RegSealNum"],			-1));
					sqlCmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum",				drv["SortNum"],			-1));
					sqlCmd.ExecuteNonQuery();
				}
				dv.Dispose();
				dv = null;
				#endregion 保存技术人员数据
				
				tx.Commit();
				return true;
			}
			catch(Exception err)
			{
				// Undoes every write made in the transaction, including the new or renumbered
				// tbUpFile entry, and gives strID its old value back so the caller keeps the old
				// number.
				if(tx!=null)
					tx.Rollback();
				strID = strOldID;
				strErrMsg = err.Message;
				return false ;
				
			}
			finally
			{
				if(tx!=null)
					tx.Dispose();
				if(sqlCmd!=null)
					sqlCmd.Dispose();
				sqlCmd = null;
				tx =null;
				m_UserInfo.CloseConnection();
			}

		}

		//保存《北京市建设工程技术咨询业基本情况申报书》基本情况
		public int Save_BJ_SingleCorpBasicInfo(string strID,DataTable dt,out string strBarCode)
		{
			// Replaces the company row of record strID with row 0 of dt. It returns 1 on success,
			// 0 on any error (the message is shown in a box), and -1 when the record was already
			// sent and the user chose not to overwrite it.
			strBarCode =  "";
			string strErrMsg = "";
			string strSql = "";
			BelralinCommand cmd = null;
			BelralinTransaction tx = null;
			object objResult = null;
			if(!m_UserInfo.InitConnection(out strErrMsg))
			{
				MessageBox.Show(null,strErrMsg,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return 0;
			}
			try
			{
				cmd = m_UserInfo.CreateCommand();
				tx = m_UserInfo.BeginTransaction();
				cmd.Transaction = tx;

				#region 检查是否已上报
				// A non-null SENDSUCCESSTIME means the record was marked as sent. Only then does
				// the user get a prompt and the record get a new barcode.
				cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM",strID,-1));
				objResult = cmd.ExecuteScalar();
				cmd.Parameters.Clear();
				if(objResult!=null && objResult!=System.DBNull.Value)
				{
					// Choosing No returns -1 before anything has been written in this call. The
					// transaction is then disposed in finally without a commit.
					if(MessageBox.Show(null,"该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？",
						"确认",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
						return -1;
					string strSerial ="";
					// The prefix uses m_UserInfo.FullCorpCode here, where
					// SaveBeiJingSingleRecordData reads FullCorpCode from the table. Serials are
					// still counted per prefix across all records.
					strBarCode = m_UserInfo.FullCorpCode +				DateTime.Now.ToString("yyyyMM") +				"21";;
					cmd.CommandText = string.Format("Select Max(BarCode) from BJ_SingleCorpBasicInfo where BarCode like '{0}%'",strBarCode);
					objResult = cmd.ExecuteScalar();
					if(objResult==null || objResult ==System.DBNull.Value)
						strSerial = "000001";
					else
					{
						strSerial=objResult.ToString().Substring(objResult.ToString().Length-6);
						// Example: a last serial of "000007" gives 1000000+7+1 = 1000008, and
						// Substring(1) gives "000008".
						strSerial =(1000000+int.Parse(strSerial)+1).ToString() ;
						strSerial = strSerial.Substring(1);
					}
					strBarCode =strBarCode + strSerial;

					//更新基本情况权限
					cmd.CommandText = string.Format("Update BJ_SingleCorpBasicInfo set BarCode='{1}' where RecordNum=@RecordNum",strID,strBarCode);
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID,-1));
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
					//更新资料库中基本情况表权限
					cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM",strID,-1));
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
				}
				#endregion 检查是否已上报

				#region 保存数据
				// Delete and insert together act as a replace: every existing company row of the
				// record is removed, and exactly one row is written from dt.
				cmd.CommandText = "delete from BJ_SingleCorpBasicInfo where RecordNum=@RecordNum";
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID,-1));
				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
				strSql = "insert into BJ_SingleCorpBasicInfo({0}) values({1})";
				string strA="";
				string strB="";
				// Builds matching column and parameter lists. For example, columns CorpName and
				// BarCode give "insert into BJ_SingleCorpBasicInfo([CORPNAME],[BARCODE])
				// values(@CorpName,@BarCode)". The leading commas are cut off below.
				foreach(DataColumn dc in dt.Columns)
				{
					// These two columns are the lookup names that the read query joins in. They
					// are skipped so that only stored columns are inserted.
					if(dc.ColumnName.ToLower()=="econtypename" ||dc.ColumnName.ToLower()=="principalunitname")
						continue;
					strA+=",["+dc.ColumnName.ToUpper()+"]"; 
					strB+=",@"+dc.ColumnName;
				}
				strA = strA.Substring(1);
				strB = strB.Substring(1);
				strSql = string.Format(strSql,strA,strB);
				cmd.CommandText = strSql;
				foreach(DataColumn dc in dt.Columns)
				{
					if(dc.ColumnName.ToLower()=="econtypename" ||dc.ColumnName.ToLower()=="principalunitname")
						continue;
					// Only the first row of dt is saved, so dt must hold at least one row. An
					// empty dt, or one with no usable columns, throws; the error is shown and the
					// method returns 0. A newly issued barcode replaces the one in dt.
					object objValue = dt.Rows[0][dc.ColumnName];
					// The swap happens only when a new barcode was issued in the branch above.
					// Otherwise the barcode already in dt is saved.
					if(strBarCode!="" && dc.ColumnName.ToLower()=="barcode")
						objValue = strBarCode;
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),objValue,-1));
				}
				cmd.ExecuteNonQuery();
				#endregion 保存数据
				// The commit covers the barcode update, the SENDSUCCESSTIME reset, and the delete
				// and insert together.
				tx.Commit();
				return 1;
			}
			catch(Exception err)
			{
				if(tx!=null)
					tx.Rollback();
				// Errors are shown to the user here and are not passed to the caller, who sees
				// only 0.
				MessageBox.Show(null,err.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return 0;
			}
			finally
			{
				if(tx!=null)
					tx.Dispose();
				if(cmd!=null)
					cmd.Dispose();
				m_UserInfo.CloseConnection();
				tx=null;
				cmd=null;
			}
		}
		//保存《北京市建设工程技术咨询业基本情况申报书》项目信息
		public int Save_BJ_SingleProject(string strID,DataTable dt,out string strBarCode)
		{
			// Same flow and the same return codes as Save_BJ_SingleCorpBasicInfo, but it replaces
			// the project rows of record strID with row 0 of dt.
			strBarCode =  "";
			string strErrMsg = "";
			string strSql = "";
			BelralinCommand cmd = null;
			BelralinTransaction tx = null;
			object objResult = null;
			if(!m_UserInfo.InitConnection(out strErrMsg))
			{
				MessageBox.Show(null,strErrMsg,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return 0;
			}
			try
			{
				cmd = m_UserInfo.CreateCommand();
				tx = m_UserInfo.BeginTransaction();
				cmd.Transaction = tx;

				#region 检查是否已上报
				cmd.CommandText = "select SENDSUCCESSTIME from TBUPFILE where UPFILENUM =@UPFILENUM";
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM",strID,-1));
				objResult = cmd.ExecuteScalar();
				cmd.Parameters.Clear();
				if(objResult!=null && objResult!=System.DBNull.Value)
				{
					if(MessageBox.Show(null,"该申报记录已上报，请保存后重新上报否则数据无效！是否保存修改？",
						"确认",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
						return -1;
					string strSerial ="";
					// The new barcode is still written into BJ_SingleCorpBasicInfo, not into the
					// project table. The caller receives it through strBarCode.
					strBarCode = m_UserInfo.FullCorpCode +DateTime.Now.ToString("yyyyMM") +"21";;
					cmd.CommandText = string.Format("Select Max(BarCode) from BJ_SingleCorpBasicInfo where BarCode like '{0}%'",strBarCode);
					objResult = cmd.ExecuteScalar();
					if(objResult==null || objResult ==System.DBNull.Value)
						strSerial = "000001";
					else
					{
						strSerial=objResult.ToString().Substring(objResult.ToString().Length-6);
						strSerial =(1000000+int.Parse(strSerial)+1).ToString() ;
						strSerial = strSerial.Substring(1);
					}
					strBarCode =strBarCode + strSerial;

					//更新基本情况权限
					cmd.CommandText = string.Format("Update BJ_SingleCorpBasicInfo set BarCode='{1}' where RecordNum=@RecordNum",strID,strBarCode);
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID,-1));
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
					//更新资料库中基本情况表权限
					cmd.CommandText = "Update TBUPFILE set SENDSUCCESSTIME=null where UPFILENUM=@UPFILENUM";
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UPFILENUM",strID,-1));
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
				}
				#endregion 检查是否已上报

				#region 保存数据
				// Every project row of the record is deleted, and only one row is written back, so
				// a record ends up with exactly one project row after this call.
				cmd.CommandText = "delete from BJ_SingleProjectInfo where RecordNum=@RecordNum";
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@RecordNum",strID,-1));
				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
				strSql = "insert into BJ_SingleProjectInfo({0}) values({1})";
				string strA="";
				string strB="";
				// Unlike the company save, every column of dt is inserted, so dt must hold only
				// columns that exist in BJ_SingleProjectInfo.
				foreach(DataColumn dc in dt.Columns)
				{
					strA+=",["+dc.ColumnName.ToUpper()+"]"; 
					strB+=",@"+dc.ColumnName;
				}
				strA = strA.Substring(1);
				strB = strB.Substring(1);
				strSql = string.Format(strSql,strA,strB);
				cmd.CommandText = strSql;
				foreach(DataColumn dc in dt.Columns)
				{
					// Only dt.Rows[0] is read. An empty dt throws here, the transaction is rolled
					// back, and the method returns 0.
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@"+dc.ColumnName.ToUpper(),dt.Rows[0][dc.ColumnName],-1));
				}
				cmd.ExecuteNonQuery();
				#endregion 保存数据
				// Returns 1 only after the delete and the insert have both been committed.
				tx.Commit();
				return 1;
			}
			catch(Exception err)
			{
				if(tx!=null)
					tx.Rollback();
				MessageBox.Show(null,err.Message,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return 0;
			}
			finally
			{
				if(tx!=null)
					tx.Dispose();
				if(cmd!=null)
					cmd.Dispose();
				m_UserInfo.CloseConnection();
				tx=null;
				cmd=null;
			}
		}


		#endregion 专用于《北京市建设工程技术咨询业基本情况申报书》
	}
}
