/*
 * Saves one single-case record to the database inside a single transaction, and reads the list of
 * candidate staff for such a record. The save method builds a barcode from the corporation code,
 * the current month and the highest existing suffix. It then either inserts a new tbUpfile header
 * or updates and renumbers the existing one, clears the four child tables for that case number,
 * and inserts rows from four tables of the passed DataSet. The read method picks one of two SQL
 * dialects, fills a DataTable through the adapter and adds a selection column. Once the connection
 * is open, both methods close it in their finally blocks.
 */
namespace Epdm.OperationLogic
{
	public partial class OutProRecordManagerClass_GanSu
	{
		 //导出存盘
		public bool SaveXinJiangSingleRecordData(ref string strID, string strUpFileName, string strCaseYear, string strOwnerCity, System.Data.DataSet ds, out string strErrMsg)
		{
			// strErrMsg stays empty on success; only a failed InitConnection or the catch block
			// fills it.
			strErrMsg = "";
			// Kept so the catch block can hand the caller back its original ref value, because
			// strID is replaced by a new case number on both the insert path and the renumber
			// path.
			string strOldID = strID;
			BelralinTransaction tran = null;
			BelralinCommand cmd = null;
			object obj = null;
			string upFileID = "";
			// string.Format fills placeholders {0}, {1}, {3} and {4} with number, type, date and
			// user. Name and city go in as parameters, so format arguments 2 and 5 never reach the
			// text.
			string insertUpfileData = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{3}',{4},@OwnerCity)";

			string insertXJSingleBasicData = "INSERT INTO tbXJCaseSingleBasicInfo(CaseNum,CorpName,Address,Postalcode,LicenseNum,RegPrin," + "PrincipalUnitNum,AptitudeContent,CertNum,LinkPhone,LegalMan,LegalManDuty,LegalManTitleName,LegalManPhone,TechMan," + "TechManDuty,TechManTitleName,TechManPhone,BarCode,EconTypeNum,CorpCode,StateNum,OwnerCity,DeclareDate,CaseYear,CityNum,CityName)" + " values(@CaseNum,@CorpName,@Address,@Postalcode,@LicenseNum,@RegPrin,@PrincipalUnitNum,@AptitudeContent,@CertNum,@LinkPhone,@LegalMan,@LegalManDuty" + ",@LegalManTitleName,@LegalManPhone,@TechMan,@TechManDuty,@TechManTitleName,@TechManPhone,@BarCode,@EconTypeNum,@CorpCode,@StateNum,@OwnerCity" + ",@DeclareDate,@CaseYear,@CityNum,@CityName)";
			string insertXJSingleTechData = "INSERT INTO tbXJCaseSingleTechPeople(CaseNum,UserNum,UserName,TechTitleNum,SpecialtyName,Sex,IDCard,RegEngineerTypeNum,Memo,SortNum)" + " values(@CaseNum,@UserNum,@UserName,@TechTitleNum,@SpecialtyName,@Sex,@IDCard,@RegEngineerTypeNum,@Memo,@SortNum)";
			string insertXJSingleProjectData = "insert into tbXJCaseSingleProject(CaseNum,OpName,BuildCorpName,BuildLinkPhone,OpSize,BuildAddr,UndertakeWay,OpHead,OpHeadIDCard,OpHeadDuty,OpHeadTitle,OpHeadSex,OpHeadNation,OpTechMan,OpTechManIDCard,OpTechManTitle,OpTechManSex,OpTechManNation,XJLinkMan,XJLinkManIDCard,XJLinkManPhone,XJLinkManTitle,XJLinkManSex,XJLinkManNation,ProjectCityName,Invest,StructType,EconCorpName,EconCertContent,CensorShipName,CensorState,EconDesignDate,EconDesignFee)" + " values(@CaseNum,@OpName,@BuildCorpName,@BuildLinkPhone,@OpSize,@BuildAddr,@UndertakeWay,@OpHead,@OpHeadIDCard,@OpHeadDuty,@OpHeadTitle,@OpHeadSex,@OpHeadNation,@OpTechMan,@OpTechManIDCard,@OpTechManTitle,@OpTechManSex,@OpTechManNation,@XJLinkMan,@XJLinkManIDCard,@XJLinkManPhone,@XJLinkManTitle,@XJLinkManSex,@XJLinkManNation,@ProjectCityName,@Invest,@StructType,@EconCorpName,@EconCertContent,@CensorShipName,@CensorState,@EconDesignDate,@EconDesignFee)";
			string insertXJSingleHead = "INSERT INTO tbXJCaseSingleHead(CaseNum,UserNum,UserName,TechTitleName,RegCertNum,IDCard,RegEngineerTypeName,SortNum)" + " values(@CaseNum,@UserNum,@UserName,@TechTitleName,@RegCertNum,@IDCard,@RegEngineerTypeName,@SortNum)";

			string corpCode = "";
			string newBarcode = "";
			string barcode = "";
			int intBarcode = 0;
			//新归档后继编制
			if (!m_UserInfo.InitConnection(out strErrMsg)) {
				return false;
			}
			try {
				cmd = m_UserInfo.CreateCommand();

				cmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
				obj = cmd.ExecuteScalar();
				// A null scalar makes ToString throw, which lands in the catch and returns false
				// before any transaction exists.
				corpCode = obj.ToString();

				// The prefix is the corporation code, then the year and month of now as yyyyMM,
				// then the fixed text "52"; the six-digit running suffix is appended later.
				newBarcode = corpCode + System.DateTime.Now.ToString("yyyyMM") + "52";

				// Takes the highest barcode with the same prefix, so the suffix count starts again
				// at 000001 whenever the prefix changes. This lookup runs before BeginTransaction.
				cmd.CommandText = string.Format("Select Max(BarCode) from tbXJCaseSingleBasicInfo where BarCode like '{0}%'", newBarcode);
				obj = cmd.ExecuteScalar();
				if ((obj == null || obj == System.DBNull.Value || obj.ToString() == "")) {
					barcode = "000001";
				} else {
					barcode = obj.ToString();
					// Worked example: a highest barcode ending in 000041 gives "000041", then 41,
					// then 42, then 1000042, and Substring(1) gives "000042". Adding 1000000 and
					// dropping the first digit pads the suffix to six digits.
					barcode = barcode.Substring(barcode.Length - 6);
					intBarcode = int.Parse(barcode);
					intBarcode = intBarcode + 1;
					intBarcode = 1000000 + intBarcode;
					barcode = intBarcode.ToString().Substring(1);
				}

				// Every basic-info row inserted below receives this same barcode.
				newBarcode = newBarcode + barcode;

				// true means strID named an already stored case. The insert branch sets it to
				// false so the update-and-renumber block is skipped.
				bool flag = true;
				// From here on every statement runs in the transaction, so any failure rolls back
				// the header and all child rows together.
				tran = m_UserInfo.BeginTransaction();
				cmd.Transaction = tran;
				// An empty string or "-1" means the case has not been stored yet, so a new
				// tbUpfile header is created.
				if (strID == "" || strID == "-1") {
					cmd.CommandText = "select max(upfileNum) from tbupfile";
					obj = cmd.ExecuteScalar();
					// The next number is the maximum plus 1, so a maximum of 7 gives "8". NULL, an
					// empty table or a maximum of 0 or less gives "1".
					if (obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0) {
						upFileID = (int.Parse(obj.ToString()) + 1).ToString();
					} else {
						upFileID = "1";
					}
					insertUpfileData = string.Format(insertUpfileData, upFileID, "15", strUpFileName, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID, strOwnerCity);
					cmd.CommandText = insertUpfileData;
					// The command object is reused throughout, so parameters are cleared before
					// each statement to keep earlier ones from being sent.
					cmd.Parameters.Clear();
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
					cmd.ExecuteNonQuery();

					// The child rows inserted below use this new number as CaseNum.
					strID = upFileID;
					flag = false;
				}

				// The deletes use the number strID holds now, which is the old number for a stored
				// case, so its earlier child rows are removed before fresh ones are written. For a
				// new case they run against the number just inserted.
				cmd.Parameters.Clear();
				cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
				cmd.CommandText = "delete from tbXJCaseSingleTechPeople  where CaseNum=@CaseNum";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "delete from tbXJCaseSingleProject where CaseNum=@CaseNum";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "delete from tbXJCaseSingleBasicInfo where CaseNum=@CaseNum";
				cmd.ExecuteNonQuery();
				cmd.CommandText = "delete from tbXJCaseSingleHead where CaseNum=@CaseNum";
				cmd.ExecuteNonQuery();
				if (flag == true) {
					cmd.Parameters.Clear();
					// Refreshes the date, user, name and city on the stored header and sets
					// SENDSUCCESSTIME back to null. Only {1} and {2} appear in the format text.
					cmd.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum", strID, m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strUpFileName, strOwnerCity);
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
					cmd.ExecuteNonQuery();
					cmd.Parameters.Clear();
					// The stored header then takes a fresh number, the maximum plus 1, and strID
					// follows it. If cases 3 and 9 exist, saving case 3 again moves it to 10.
					cmd.CommandText = "select max(upfileNum) from tbupfile";
					obj = cmd.ExecuteScalar();
					if (obj != null && obj != System.DBNull.Value && int.Parse(obj.ToString()) > 0) {
						upFileID = (int.Parse(obj.ToString()) + 1).ToString();
					} else {
						upFileID = "1";
					}
					// Parameters were cleared just above, so @UpFileNum is the only one here and
					// still carries the old number.
					cmd.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", upFileID);
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
					cmd.ExecuteNonQuery();
					strID = upFileID;
				}

				// One insert per row. A missing table or column throws, which rolls back the whole
				// save.
				foreach (System.Data.DataRow i in ds.Tables["tbXJCaseSingleBasicInfo"].Rows) {
					cmd.Parameters.Clear();
					cmd.CommandText = insertXJSingleBasicData;
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", i["CorpName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", i["Address"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@Postalcode", i["Postalcode"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", i["LicenseNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", i["RegPrin"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", i["PrincipalUnitNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeContent", i["AptitudeContent"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", i["CertNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", i["LinkPhone"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", i["LegalMan"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", i["LegalManDuty"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManTitleName", i["LegalManTitleName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManPhone", i["LegalManPhone"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechMan", i["TechMan"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManDuty", i["TechManDuty"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManTitleName", i["TechManTitleName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManPhone", i["TechManPhone"]));
					// BarCode, OwnerCity and CaseYear come from this method rather than from the
					// row; every other value is copied column for column.
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", newBarcode));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconTypeNum", i["EconTypeNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", i["CorpCode"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", i["StateNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", i["DeclareDate"], 2));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", i["CityNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityName", i["CityName"]));
					cmd.ExecuteNonQuery();
				}

				// Project rows are inserted the same way, each under the current strID.
				foreach (System.Data.DataRow i in ds.Tables["tbXJCaseSingleProject"].Rows) {
					cmd.Parameters.Clear();
					cmd.CommandText = insertXJSingleProjectData;
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", i["OpName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", i["BuildCorpName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildLinkPhone", i["BuildLinkPhone"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", i["OpSize"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildAddr", i["BuildAddr"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UndertakeWay", i["UndertakeWay"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHead", i["OpHead"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadIDCard", i["OpHeadIDCard"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadDuty", i["OpHeadDuty"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadTitle", i["OpHeadTitle"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadSex", i["OpHeadSex"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpHeadNation", i["OpHeadNation"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechMan", i["OpTechMan"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManIDCard", i["OpTechManIDCard"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManTitle", i["OpTechManTitle"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManSex", i["OpTechManSex"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTechManNation", i["OpTechManNation"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkMan", i["XJLinkMan"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManIDCard", i["XJLinkManIDCard"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManPhone", i["XJLinkManPhone"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManTitle", i["XJLinkManTitle"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManSex", i["XJLinkManSex"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkManNation", i["XJLinkManNation"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectCityName", i["ProjectCityName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@Invest", i["Invest"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@StructType", i["StructType"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconCorpName", i["EconCorpName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconCertContent", i["EconCertContent"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorShipName", i["CensorShipName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CensorState", i["CensorState"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignDate", i["EconDesignDate"], 2));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignFee", i["EconDesignFee"]));
					cmd.ExecuteNonQuery();
				}

				// The sorted view makes SortNum follow SpecialtyName and then TechTitleNum instead
				// of the table's own row order.
				System.Data.DataView dv = new System.Data.DataView(ds.Tables["tbXJCaseSingleTechPeople"]);
				dv.Sort = "SpecialtyName asc,TechTitleNum asc";
				int i2 = 0;
				foreach (System.Data.DataRowView dr in dv) {
					i2 = i2 + 1;
					// Writes the number back into the DataSet row, so the caller's table holds the
					// same numbering after the call. SortNum is not a sort key, so this write does
					// not reorder the view while it is being enumerated.
					dr["SortNum"] = i2;
					cmd.Parameters.Clear();
					cmd.CommandText = insertXJSingleTechData;
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dr["SpecialtyName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", dr["Sex"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", dr["SortNum"]));
					cmd.ExecuteNonQuery();
				}
				dv.Dispose();
				dv = null;

				// Head rows are numbered 1 to n in their table order, and the numbers are also
				// written back into the rows.
				i2 = 0;
				foreach (System.Data.DataRow i in ds.Tables["tbXJCaseSingleHead"].Rows) {
					i2 = i2 + 1;
					i["SortNum"] = i2;
					cmd.Parameters.Clear();
					cmd.CommandText = insertXJSingleHead;
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", i["UserNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", i["UserName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleName", i["TechTitleName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", i["RegCertNum"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", i["IDCard"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeName", i["RegEngineerTypeName"]));
					cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", i["SortNum"]));
					cmd.ExecuteNonQuery();
				}

				// Commits only after all four tables are written. The return inside try still runs
				// the finally block.
				tran.Commit();
				return true;
			} catch (System.Exception ex) {
				if (tran != null) {
					tran.Rollback();
				}
				// Gives the caller back the number it passed in, because the rollback undid any
				// new or renumbered header.
				strID = strOldID;
				strErrMsg = ex.Message;
				return false;
			} finally {
				if (tran != null) {
					tran.Dispose();
				}
				if (cmd != null) {
					cmd.Dispose();
				}
				cmd = null;
				tran = null;
				// Closes the connection after the transaction and the command are disposed.
				m_UserInfo.CloseConnection();
			}
		}

		public System.Data.DataTable ReadXinJiangAllUserInfoDataTable(out string strErrMsg)
		{
			strErrMsg = "";
			BelralinCommand cmd = null;
			BelralinDataAdapter da = null;
			System.Data.DataTable dt = null;

			// {0} becomes today as yyyy-MM-dd and {1} the current year. age is the current year
			// minus the birth year, and workyear is the current year minus NOWSPECIALITYBDATE, so
			// a value 12 years back gives workyear 12. A user qualifies when IsTechUser is 1, or
			// when all of these hold: WorkThingNum is 001, 002 or 003; the engagement period
			// covers today; and one of three tests passes. The tests are workyear of 10 or more
			// with a title substring from the third character equal to '3', a registration
			// matching a similar test on '1', or a title substring of '1' or '2'. WorkThingNum
			// '008' is always excluded.
			string strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate," + "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," + "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " + "({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, " + "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE," + "(select top 1 RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum) as RegEngineerTypeNum  " + " from tbUserInfo tbUserInfo" + "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum" + "  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum" + "  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum" + "  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum" + "  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM" + "  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " + " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3') " + "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1') " + " or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2'))))) " + " and tbUserInfo.WorkThingNum<>'008' " + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";

			// SQLite has no year() and no top, so this text uses strftime('%Y'), limit 1 and
			// substr. The selected columns, joins and ordering match the other text.
			if (m_UserInfo.DataType == DatabaseType.SQLite) {
				strSql = "select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate," + "tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo," + "tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, " + "({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, " + "({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE," + "(select RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum limit 1) as RegEngineerTypeNum  " + "from tbUserInfo tbUserInfo" + "  left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum" + "  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum" + "  left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum" + "  left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum" + "  left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM" + "  where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}') " + " and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3') " + "  or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1') " + " or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2'))))) " + " and tbUserInfo.WorkThingNum<>'008' " + " order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
			}

			// Returns null when the connection cannot be opened; strErrMsg then holds the reason.
			if (!m_UserInfo.InitConnection(out strErrMsg)) {
				return null;
			}
			try {
				cmd = m_UserInfo.CreateCommand();
				dt = new System.Data.DataTable();
				da = m_UserInfo.CreateDataAdapter(cmd);
				// Today's date and the current year are filled in at run time, so the age,
				// workyear and engagement tests are measured from the moment of the call.
				da.SelectCommand.CommandText = string.Format(strSql, System.DateTime.Now.ToString("yyyy-MM-dd"), System.DateTime.Now.Year);
				m_UserInfo.DataAdapterFill(da, dt);
				// The column is added after the fill, so every row starts with DBNull in
				// IsSelected.
				dt.Columns.Add("IsSelected", typeof(bool));
				return dt;
			} catch (System.Exception ex) {
				// On any failure the method returns null and passes back only the exception
				// message.
				strErrMsg = ex.Message;
				return null;
			} finally {
				if (dt != null) {
					dt.Dispose();
				}
				if (cmd != null) {
					cmd.Dispose();
				}
				cmd = null;
				dt = null;
				// The adapter is closed before the connection it uses.
				m_UserInfo.CloseDbDataAdapter(da);
				m_UserInfo.CloseConnection();
				da = null;
			}
		}
	}
}
