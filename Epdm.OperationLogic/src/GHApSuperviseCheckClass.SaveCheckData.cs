/*
 * Saves a full application DataSet as one aptitude record, with one save file row, its child rows
 * in several tables, a base-info row and one supervision row. It first reads company data outside
 * any transaction to build a barcode, an administrative label, a joined certificate-code list and
 * a certificate summary text. It then opens a transaction and either creates a new tbUpfile row or
 * renumbers the existing one. It deletes every child row for the id and re-inserts them from the
 * DataSet tables under the final id held in strID. Any exception rolls back, returns false and
 * puts the message in strErrMsg, and the finally block always releases the reader, command,
 * adapter and connection.
 */
using System;
using System.Data;

using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{
    public partial class GHApSuperviseCheckClass
    {
        /// <summary>
        /// 保存企业信息
        /// </summary>
        public bool SaveApSuperviseCheckData(ref string strID, string strUpFileName, DataSet ds, out string strErrMsg)
        {
            //ds就是整个申请表所有数据
            strErrMsg = "";
            // These four handles are declared outside the try so the finally block can dispose
            // whichever ones were created before a failure; a null handle means that step was
            // never reached.
            BelralinTransaction tran = null;
            BelralinCommand cmd = null;
            BelralinDataReader dr = null;
            BelralinDataAdapter da = null;

            // tmpObj receives each ExecuteScalar result. tmpTB holds the per-person registration
            // lookup, is replaced on each pass of the technical-staff loop and is disposed in
            // finally.
            object tmpObj = null;
            DataTable tmpTB = null;

            string sApUpId = "";
            string AControlReg = "";
            string sApNum = "";

            // This template mixes string.Format placeholders {0}–{3} with the bound @UpFileName
            // parameter. The placeholders take the new id, a fixed type value, a timestamp and the
            // user id; the file name alone goes in as a parameter.
            string strUpFileSql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{2}',{3})";
            // Each child insert template ends with @AptitudeNum, which is always bound to strID,
            // so every row written here hangs off the same save file id.
            string strAptitudeSql = "insert into tbAptitude(DeclareDate,AppCertNum,AptitudeNum,ATypeNum,Trade,TradeBoundNum,AppLevel,CertTypeNum) values (@DeclareDate,@AppCertNum,@AptitudeNum,@ATypeNum,@Trade,@TradeBoundNum,@AppLevel,@CertTypeNum)";
            string strAptitudeProjectSql = "insert into tbAptitudeProject(projectNum,opName,ProlevelNum,comDate,OpSize,Bdate,Edate,MassResult,[Memo],TradeBoundNum,DworkPhaseNum,OpTypeNum,SortNum,IsBackUP,AptitudeNum)  values(@projectNum,@opName,@ProlevelNum,@comDate,@OpSize,@Bdate,@Edate,@MassResult,@Memo,@TradeBoundNum,@DworkPhaseNum,@OpTypeNum,@SortNum,@IsBackUP,@AptitudeNum)";
            string strAptitudeEquipSql = "insert into tbAptitudeEquip(EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,AptitudeNum) values(@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@AptitudeNum)";
            string strAptitudeTechSql = "insert into tbAptitudeTech(DutyNum,TechTitleNum,TechNum,UserName,Sex,Age,SpecialityNum,WorkYear,FinishSchool,GraduateDate,IDCard,[Memo],LearnSpec,SortNum,TechType,Degree, Qualification,RegCertNum,regSealNum,RegSpecialtyNum,AptitudeNum) values (@DutyNum,@TechTitleNum,@TechNum,@UserName,@Sex,@Age,@SpecialityNum,@WorkYear,@FinishSchool,@GraduateDate,@IDCard,@Memo,@LearnSpec,@SortNum,@TechType,@Degree, @Qualification,@RegCertNum,@regSealNum,@RegSpecialtyNum,@AptitudeNum)";
            string strAptitudeRegPeopleSql = "insert into tbAptitudeRegPeople(SpecialityNum,RegNum,RegLevel,UserName,Age,RegEngineerTypeNum,RegSealNum,IsRetire,IDCard,[Memo],SortNum,RegCertNum,RegSpecialtyNum,CopyRegSpecialtyNum,AptitudeNum) values (@SpecialityNum,@RegNum,@RegLevel,@UserName,@Age,@RegEngineerTypeNum,@RegSealNum,@IsRetire,@IDCard,@Memo,@SortNum,@RegCertNum,@RegSpecialtyNum,@CopyRegSpecialtyNum,@AptitudeNum)";
            // INSERT…SELECT copies most base-info columns from the first TBCORPBASICINFO row; only
            // the @-columns come from this method. BANK is built as ACCOUNTBANK + ';' + ACCOUNT,
            // CORPBIRTHYEAR keeps only the year and the full value goes to CorpBirthDate. If
            // TBCORPBASICINFO has no rows, nothing is inserted.
            string strApBasicInfoSql = "INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,APTITUDEECONTYPENUM,BARCODE,CorpBirthDate,TechManTitle,AptitudeCertNum,CertMark) SELECT top 1 @APTITUDENUM,@APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK + ';'+ ACCOUNT,year(CORPBIRTHYEAR),POSTALCODE,@CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@ADMINSUBJECTIONNAME,APTITUDEECONTYPENUM,@BARCODE,CORPBIRTHYEAR,TechManTechTitle,@AptitudeCertNum,@CertMark FROM TBCORPBASICINFO";
            // SQLite has neither TOP nor year(), so its variant ends in LIMIT 1 and takes the year
            // with strftime('%Y', …). That yields text, not a number.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strApBasicInfoSql = "INSERT INTO TBAPTITUDEBASICINFO(APTITUDENUM,APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,BANK,CORPBIRTHYEAR,POSTALCODE,CORPINTRO,ADDRESS,ORGANDEPARTCHART,OFFICEPHONE,MASSCHART,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,ISORGANWORD,ISMASSWORD,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,ADMINSUBJECTIONNAME,APTITUDEECONTYPENUM,BARCODE,CorpBirthDate,TechManTitle,AptitudeCertNum,CertMark) SELECT @APTITUDENUM,@APTITUDEKINDNUM,CORPNAME,CORPCODE,OWNERDEPART,LICENSENUM,STATENUM,REGPRIN,ACCOUNTBANK + ';'+ ACCOUNT,strftime('%Y',CORPBIRTHYEAR),POSTALCODE,@CORPINTRO,ADDRESS,NULL,OFFICEPHONE,NULL,LEGALMAN,LEGALMANDUTY,COPRCMAN,CORPDMANDUTY,PRINCIPALUNITNUM,BACKBONETECPLC,NULL,NULL,CERTTYPENUM,OWNERCITY,TECHMAN,TECHMANDUTY,FIRSTBIRTHYEAR,@ADMINSUBJECTIONNAME,APTITUDEECONTYPENUM,@BARCODE,CORPBIRTHYEAR,TechManTechTitle,@AptitudeCertNum,@CertMark  FROM TBCORPBASICINFO limit 1";
            }
            string strTradeCompSql = "insert into tbTradeComp(TradeCompNum,parentNum,HasUser,NodeType,NodeName,UserCount,Ktechtype,AptitudeNum) values (@TradeCompNum,@parentNum,@HasUser,@NodeType,@NodeName,@Usercount,@Ktechtype,@AptitudeNum)";
            string strUserOwnerSql = " insert into tbUserOwner(TechNum,KTechType,TradeCompNum,SortNum,SPName,UserCount,AptitudeNum,OwnerSpecialityName) values (@TechNum,@KTechType,@TradeCompNum,@SortNum,@SPName,@UserCount,@AptitudeNum,@OwnerSpecialityName)";
            string sFullCorpCode = "";
            string s_barCode = "";
            string s_barCodeId = "";
            int iBarCodeId = 0;

            // The connection must be open before any command is created. On failure this returns
            // before the try, so the finally cleanup does not run and nothing needs closing.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // If tbCorpBasicInfo has no row, ExecuteScalar gives null and the ToString call
                // throws. The catch then turns that into a false return, with no transaction yet
                // started.
                cmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo"; tmpObj = cmd.ExecuteScalar();
                sFullCorpCode = tmpObj.ToString();
                // The barcode prefix is FullCorpCode, then the current year and month as six
                // digits (yyyyMM), then the fixed "41". A six-digit running number is appended
                // later.
                s_barCode = sFullCorpCode + System.DateTime.Now.ToString("yyyyMM") + "41";
                // LIKE 'prefix%' limits the search to barcodes from the same company and month.
                // Because the suffix is always six digits, the string MAX is also the highest
                // running number.
                cmd.CommandText = string.Format("Select Max(BarCode) from tbAptitudeBasicInfo where BarCode like '{0}%'", s_barCode);
                tmpObj = cmd.ExecuteScalar();
                // If no barcode exists yet for this prefix this month, the sequence starts at
                // 000001.
                if (tmpObj == null || tmpObj == DBNull.Value || tmpObj.ToString() == "")
                {
                    s_barCodeId = "000001";
                }
                else
                {
                    // The last six characters are the running number. Adding 1000000 and dropping
                    // the first digit zero-pads it: "000041" → 41 → 42 → 1000042 → "000042". A
                    // value of 999999 becomes 2000000 and yields "000000".
                    s_barCodeId = tmpObj.ToString();
                    s_barCodeId = s_barCodeId.Substring(s_barCodeId.Length - 6);
                    iBarCodeId = int.Parse(s_barCodeId);
                    iBarCodeId++;
                    iBarCodeId = 1000000 + iBarCodeId;
                    s_barCodeId = iBarCodeId.ToString().Substring(1);
                }
                // s_barCode is now the full value that goes into @BarCode on the base-info insert.
                s_barCode = s_barCode + s_barCodeId;
                string strAptitudeCertNum = "";
                // j is reused below as a running counter, first for registered-people sort numbers
                // and then for the project sort value.
                int j = 0;

                string adminSubjection = "";
                // The left joins attach the technical lead's user record, title and education
                // level by matching TechMan to USERNAME. The lead's row still comes back when no
                // user matches. This SQL Server form uses year(getdate()) for the seniority
                // column.
                cmd.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, (year(getdate())-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority  from TBCORPBASICINFO TBCORPBASICINFO  left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum  left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    // SQLite has no getdate(), so the current year is put into the {0} placeholder
                    // by string.Format.
                    cmd.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, ({0}-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority  from TBCORPBASICINFO TBCORPBASICINFO  left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum  left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum ";
                    cmd.CommandText = string.Format(cmd.CommandText, DateTime.Now.Year);
                }
                else if (m_UserInfo.DataType == DatabaseType.Access)
                {
                    // Access needs each left join wrapped in nested parentheses and uses
                    // year(now()), so it gets its own text.
                    cmd.CommandText = " select TBCORPBASICINFO.UPCORPNAME,TBCORPBASICINFO.ADMINSUBJECTIONNUM,TBCORPBASICINFO.FirstBirthYear,TBCORPBASICINFO.TechMan as ChiefEngineer,tbUserInfo.UserNum,tbEduLevelDic.EDULEVELNAME,tbUserInfo.LEARNSPECIALITY as Specialty,tbTechTitleDic.TechTitleName as ProTitle, (year(now())-tbUserInfo.NOWSPECIALITYBDATE) as JobSeniority  from (((TBCORPBASICINFO   left join tbUserInfo     tbUserInfo     on TBCORPBASICINFO.TechMan=tbUserInfo.USERNAME)  left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum=tbTechTitleDic.TechTitleNum)  left join tbEduLevelDic tbEduLevelDic   on tbUserInfo.EduLevelNum =tbEduLevelDic.EduLevelNum) ";
                }
                dr = cmd.ExecuteReader();
                // Only the first row is read; the break ends the loop after it. If there are no
                // rows, adminSubjection and AControlReg both stay "".
                while (dr.Read())
                {
                    adminSubjection = dr["UPCORPNAME"].ToString();
                    AControlReg = dr["ADMINSUBJECTIONNUM"].ToString();
                    break;
                }
                // The reader must be closed before cmd runs anything else, because it still holds
                // the command's result.
                dr.Close();
                dr.Dispose();
                dr = null;

                // The numeric ADMINSUBJECTIONNUM picks the label: 1–31 gives the first label,
                // 40–42 the second, and 43 or more the third. For example, 41 gives the second
                // label. Values of 0 or less and 32–39 keep UPCORPNAME from the query. A
                // non-numeric value makes int.Parse throw, and the save returns false.
                if (AControlReg != "")
                {
                    if (int.Parse(AControlReg) > 0 && int.Parse(AControlReg) < 32)
                        adminSubjection = "地方";
                    else if (int.Parse(AControlReg) > 39 && int.Parse(AControlReg) < 43)
                        adminSubjection = "国资委";
                    else if (int.Parse(AControlReg) > 42)
                        adminSubjection = "其他";
                }

                da = m_UserInfo.CreateDataAdapter(cmd);
                // The adapter runs this query on the same connection, before the transaction
                // begins.
                da.SelectCommand.CommandText = "select CERTCODE from TBCORPCERTINFO where CERTTYPENUM in ('200','300')";
                DataTable dtCert = new DataTable();
                m_UserInfo.DataAdapterFill(da, dtCert);

                // The codes are joined with a leading ';' each, and the first character is then
                // cut: codes A and B give ";A;B", then "A;B". With no rows the string stays "" and
                // Substring is skipped.
                foreach (DataRow tmpDr in dtCert.Rows)
                {
                    strAptitudeCertNum = strAptitudeCertNum + ";" + tmpDr["CERTCODE"].ToString();
                }
                dtCert.Dispose(); dtCert = null;
                if (strAptitudeCertNum != "")
                    strAptitudeCertNum = strAptitudeCertNum.Substring(1);

                // blnCreateAptitude stays true when strID names an existing file row, which is
                // then updated and renumbered below. It is set false when a new row is created
                // here.
                bool blnCreateAptitude = true;
                // Every write from here on runs inside tran, and cmd has to be enlisted in it. The
                // reads above were done without the transaction.
                tran = m_UserInfo.BeginTransaction();
                cmd.Transaction = tran;

                // "" or "-1" means no save file exists yet. The new id is max(upfileNum) + 1, or 1
                // if the table is empty or the max is not positive. For example, a max of 17 gives
                // "18".
                if (strID == "" || strID == "-1")
                {
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    tmpObj = cmd.ExecuteScalar();
                    if (tmpObj != null && tmpObj != DBNull.Value && int.Parse(tmpObj.ToString()) > 0)
                        sApUpId = (int.Parse(tmpObj.ToString()) + 1).ToString();
                    else
                        sApUpId = "1";

                    // Format fills the id, the fixed type value, the current time as yyyy-MM-dd
                    // HH:mm:ss and the user id. The file name stays a bound parameter.
                    strUpFileSql = string.Format(strUpFileSql, sApUpId, 14, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    cmd.CommandText = strUpFileSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // strID is updated through ref, so the caller gets the new id. The deletes
                    // below then find no child rows for it.
                    strID = sApUpId;
                    blnCreateAptitude = false;
                }

                //删除记录
                cmd.Parameters.Clear();
                // One @AptitudeNum parameter serves all nine deletes. Removing every old child row
                // first means the inserts below replace the record instead of adding to it.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                cmd.CommandText = "delete from tbAptitudeRegPeople where AptitudeNum=@AptitudeNum"; cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbAptitudeTech  where AptitudeNum=@AptitudeNum"; cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from  tbAptitudeSuperviseCheck where AptitudeNum=@AptitudeNum"; cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbAptitudeEquip where AptitudeNum=@AptitudeNum"; cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbAptitudeProject where AptitudeNum=@AptitudeNum"; cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbAptitude where AptitudeNum=@AptitudeNum"; cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbTradeComp where AptitudeNum=@AptitudeNum"; cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from tbUserOwner where AptitudeNum=@AptitudeNum"; cmd.ExecuteNonQuery();
                cmd.CommandText = "delete from TBAPTITUDEBASICINFO where AptitudeNum=@AptitudeNum"; cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();

                // For an existing record, the file row gets a fresh date, user and name, and
                // SENDSUCCESSTIME is cleared. The row is then moved to id max + 1 and strID
                // follows it. For example, strID "5" with a max of 20 becomes 21. The child rows
                // were deleted under the old id and are inserted under the new one.
                if (blnCreateAptitude)
                {
                    cmd.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null where UpFileNum=@UpFileNum", m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "update  tbupfile set UpFileName=@UpFileName where UpFileNum =@UpFileNum ";
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    tmpObj = cmd.ExecuteScalar();
                    // The same max + 1 rule as for a new file applies, with 1 used when the table
                    // is empty.
                    if (tmpObj != null && tmpObj != DBNull.Value && int.Parse(tmpObj.ToString()) > 0)
                        sApUpId = (int.Parse(tmpObj.ToString()) + 1).ToString();
                    else
                        sApUpId = "1";
                    cmd.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", sApUpId);
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // From here on every insert uses this renumbered id, and the caller sees it
                    // through ref.
                    strID = sApUpId;
                }

                //主营资质
                foreach (DataRow tmpDr in ds.Tables["tbAptitude"].Rows)
                {
                    // AppCertNum is re-read for each row, and each insert runs before the next
                    // read. So consecutive rows get consecutive numbers: a max of 7 gives 8, then
                    // 9. The value is also written back into the DataSet row.
                    cmd.Parameters.Clear();
                    cmd.CommandText = "select max(AppCertNum) from tbAptitude";
                    tmpObj = cmd.ExecuteScalar();
                    if (tmpObj != null && tmpObj != DBNull.Value && int.Parse(tmpObj.ToString()) > 0)
                        tmpDr["AppCertNum"] = int.Parse(tmpObj.ToString()) + 1;
                    else
                        tmpDr["AppCertNum"] = 1;
                    cmd.CommandText = strAptitudeSql;
                    // DeclareDate is always the current time, not a value from the DataSet.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", DateTime.Now, 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", tmpDr["AppCertNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ATypeNum", tmpDr["ATypeNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Trade", tmpDr["Trade"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", tmpDr["TradeBoundNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppLevel", tmpDr["AppLevel"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", tmpDr["CertTypeNum"]));
                    cmd.ExecuteNonQuery();
                }

                //获取主营资质
                da = m_UserInfo.CreateDataAdapter(cmd);
                // dsReport gathers the company certificates of the four types and their list
                // entries. Only the certificate summary text below is built from it.
                DataSet dsReport = new DataSet();
                da.SelectCommand.CommandText = "select tbCorpCertInfo.*,tbCertTitleLevelDic.TitleLevelName from tbCorpCertInfo tbCorpCertInfo left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel = tbCorpCertInfo.TitleLevel where tbCorpCertInfo.CertTypeNum in('200','300','800','500') order by tbCorpCertInfo.CertTypeNum";
                m_UserInfo.DataAdapterFill(da, dsReport, "tbCorpCertInfo");
                da.SelectCommand.CommandText = "select tbCertListInfo.*,tbTradeTypeDic.TradeTypeName,tbTradeTypeBoundDic.TradeBoundName,tbCertTitleLevelDic.TitleLevelName from tbCertListInfo tbCertListInfo left join tbTradeTypeDic      on tbTradeTypeDic.TradeTypeNum           = tbCertListInfo.TradeTypeNum left join tbTradeTypeBoundDic on (tbTradeTypeDic.TradeTypeNum = tbTradeTypeBoundDic.TradeTypeNum and tbTradeTypeBoundDic.TradeBoundNum     = tbCertListInfo.TradeBoundNum) left join tbCertTitleLevelDic on tbCertTitleLevelDic.TitleLevel        = tbCertListInfo.TitleLevelNum where tbCertListInfo.certnum in(select certnum from tbCorpCertInfo where CertTypeNum in('200','300','500','800')) order by tbCertListInfo.CertNum,tbCertListInfo.IsPriTrade desc,tbCertTitleLevelDic.TitleLevel"; m_UserInfo.DataAdapterFill(da, dsReport, "tbCertListInfo");

                string certInfo = "";
                string certInfoStr = "";
                string reportCertInfo = "工程勘察：";
                // Each of the four blocks writes its heading, then for each certificate of that
                // type "（code）description", plus "（有效期至yyyy-MM-dd）" when CertEffectDate is not
                // null. A blank line (\r\n\r\n) follows each section. A type with no certificates
                // still prints its heading.
                DataRow[] ttDr = dsReport.Tables["tbCorpCertInfo"].Select("CertTypeNum=200");
                foreach (DataRow tmpDr in ttDr)
                {
                    certInfoStr = "（" + tmpDr["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(tmpDr["CertTypeNum"].ToString(), tmpDr["CertNum"].ToString(), dsReport.Tables["tbCertListInfo"]);
                    // The cast expects the column to hold a DateTime whenever it is not DBNull.
                    if (tmpDr["CertEffectDate"] != DBNull.Value)
                        certInfoStr = certInfoStr + "（有效期至" + ((DateTime)tmpDr["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    reportCertInfo = reportCertInfo + certInfoStr;
                }
                certInfo = certInfo + reportCertInfo + "\r\n\r\n";

                certInfoStr = "";
                reportCertInfo = "工程设计：";
                // This block uses the same pattern for the second certificate type. certInfoStr is
                // reset first so the previous section's last entry is not carried over.
                ttDr = dsReport.Tables["tbCorpCertInfo"].Select("CertTypeNum=300");
                foreach (DataRow tmpDr in ttDr)
                {
                    certInfoStr = "（" + tmpDr["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(tmpDr["CertTypeNum"].ToString(), tmpDr["CertNum"].ToString(), dsReport.Tables["tbCertListInfo"]);
                    if (tmpDr["CertEffectDate"] != DBNull.Value)
                        certInfoStr = certInfoStr + "（有效期至" + ((DateTime)tmpDr["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    reportCertInfo = reportCertInfo + certInfoStr;
                }
                certInfo = certInfo + reportCertInfo + "\r\n\r\n";

                certInfoStr = "";
                reportCertInfo = "建筑施工：";
                // The third certificate type follows the same pattern, and its section is added
                // after the first two.
                ttDr = dsReport.Tables["tbCorpCertInfo"].Select("CertTypeNum=800");
                foreach (DataRow tmpDr in ttDr)
                {
                    certInfoStr = "（" + tmpDr["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(tmpDr["CertTypeNum"].ToString(), tmpDr["CertNum"].ToString(), dsReport.Tables["tbCertListInfo"]);
                    if (tmpDr["CertEffectDate"] != DBNull.Value)
                        certInfoStr = certInfoStr + "（有效期至" + ((DateTime)tmpDr["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    reportCertInfo = reportCertInfo + certInfoStr;
                }
                certInfo = certInfo + reportCertInfo + "\r\n\r\n";

                certInfoStr = "";
                reportCertInfo = "工程监理：";
                // The fourth certificate type is last, so certInfo always lists the four sections
                // in this fixed order.
                ttDr = dsReport.Tables["tbCorpCertInfo"].Select("CertTypeNum=500");
                foreach (DataRow tmpDr in ttDr)
                {
                    certInfoStr = "（" + tmpDr["CertCode"].ToString() + "）" + ReadCertPrintDescriptionForShow(tmpDr["CertTypeNum"].ToString(), tmpDr["CertNum"].ToString(), dsReport.Tables["tbCertListInfo"]);
                    if (tmpDr["CertEffectDate"] != DBNull.Value)
                        certInfoStr = certInfoStr + "（有效期至" + ((DateTime)tmpDr["CertEffectDate"]).ToString("yyyy-MM-dd") + "）";
                    reportCertInfo = reportCertInfo + certInfoStr;
                }
                // certInfo is now complete and becomes @CertMark on the base-info insert.
                certInfo = certInfo + reportCertInfo + "\r\n\r\n";

                //建立基本信息
                cmd.Parameters.Clear();
                // Rows[0] of the DataSet's TBAPTITUDEBASICINFO table has to exist. Without it an
                // exception is thrown and the transaction rolls back. Only the kind number and
                // CorpIntro are taken from it; the rest comes from the company table or from the
                // values computed above.
                cmd.CommandText = strApBasicInfoSql;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDENUM", strID));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@APTITUDEKINDNUM", ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["APTITUDEKINDNUM"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@ADMINSUBJECTIONNAME", adminSubjection));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeCertNum", strAptitudeCertNum));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertMark", certInfo));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpIntro", ds.Tables["TBAPTITUDEBASICINFO"].Rows[0]["CorpIntro"], -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", s_barCode));
                cmd.ExecuteNonQuery();

                //变更人员信息
                j = 1;
                // SortNum is given in one run across five groups, in a fixed order: 011/012, then
                // 021/022, then 030, then 211, then all other types. For example, two people of
                // type 011, one of 021 and one of 030 get 1, 2, 3, 4.
                DataRow[] dra = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='011' or RegEngineerTypeNum='012'", "RegEngineerTypeNum asc");
                if (dra != null && dra.Length > 0)
                {
                    for (int i = 0; i < dra.Length; i++)
                    {
                        dra[i]["SortNum"] = j;
                        j++;
                    }
                }

                dra = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='021' or RegEngineerTypeNum='022'", "RegEngineerTypeNum asc");
                if (dra != null && dra.Length > 0)
                {
                    for (int i = 0; i < dra.Length; i++)
                    {
                        dra[i]["SortNum"] = j;
                        j++;
                    }
                }

                dra = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='030'");
                if (dra != null && dra.Length > 0)
                {
                    for (int i = 0; i < dra.Length; i++)
                    {
                        dra[i]["SortNum"] = j;
                        j++;
                    }
                }

                dra = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum='211'");
                if (dra != null && dra.Length > 0)
                {
                    for (int i = 0; i < dra.Length; i++)
                    {
                        dra[i]["SortNum"] = j;
                        j++;
                    }
                }

                // This last group catches every type not picked up by the four filters above and
                // continues the same numbering, sorted by type.
                dra = ds.Tables["tbAptitudeRegPeople"].Select("RegEngineerTypeNum<>'011' and RegEngineerTypeNum<>'012' and RegEngineerTypeNum<>'021' and RegEngineerTypeNum<>'022' and RegEngineerTypeNum<>'030' and RegEngineerTypeNum<>'211'", "RegEngineerTypeNum asc");
                if (dra != null && dra.Length > 0)
                {
                    for (int i = 0; i < dra.Length; i++)
                    {
                        dra[i]["SortNum"] = j;
                        j++;
                    }
                }

                // Rows are inserted in table order, but each carries the SortNum assigned above.
                foreach (DataRow tmpDr in ds.Tables["tbAptitudeRegPeople"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = strAptitudeRegPeopleSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", tmpDr["SpecialityNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegNum", tmpDr["RegNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegLevel", tmpDr["RegLevel"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", tmpDr["UserName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", tmpDr["Age"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", tmpDr["RegEngineerTypeNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", tmpDr["RegSealNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsRetire", tmpDr["IsRetire"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", tmpDr["IDCard"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", tmpDr["Memo"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", tmpDr["SortNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", tmpDr["RegCertNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", tmpDr["RegSpecialtyNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CopyRegSpecialtyNum", tmpDr["CopyRegSpecialtyNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    cmd.ExecuteNonQuery();
                }
                //技术人员信息
                string strQualification = "";
                // The view sorts technical staff by title name, then by speciality number, and
                // SortNum is numbered 1..n in that order.
                DataView dv = new DataView(ds.Tables["tbAptitudeTech"]);
                dv.Sort = "TECHTITLEName asc,SpecialityNum asc";
                int l = 0;
                foreach (DataRowView drv in dv)
                {
                    l++;
                    drv["SortNum"] = l;
                    cmd.Parameters.Clear();
                    // For each person, the query fetches registrations that have no end date or
                    // are still valid today, excluding type '600'. The {0} is today's date as
                    // yyyy-MM-dd.
                    sApNum = "select RegSealNum,REGCERTNUM,REGENGINEERTYPENUM from tbRegThing  where (AVAILABILITYDATE is NULL or AVAILABILITYDATE>='{0}')  and REGENGINEERTYPENUM<>'600' and UserNum=@UserNum";
                    if (da == null) da = m_UserInfo.CreateDataAdapter(cmd);
                    // The previous pass's table is disposed before a new one is made. The last one
                    // is disposed in finally.
                    if (tmpTB != null) tmpTB.Dispose(); tmpTB = null;
                    tmpTB = new DataTable();
                    da.SelectCommand.CommandText = string.Format(sApNum, System.DateTime.Now.ToString("yyyy-MM-dd"));
                    da.SelectCommand.Parameters.Clear();
                    da.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", drv["TechNum"]));
                    m_UserInfo.DataAdapterFill(da, tmpTB);
                    da.SelectCommand.Parameters.Clear();
                    cmd.Parameters.Clear();
                    // Only the first matching registration is used. Its engineer type goes into
                    // REGSPECIALTYNUM, with the cert and seal numbers alongside. With no match,
                    // all three become "".
                    if (tmpTB.Rows.Count > 0)
                    {
                        drv["REGSPECIALTYNUM"] = tmpTB.Rows[0]["REGENGINEERTYPENUM"];
                        drv["REGCERTNUM"] = tmpTB.Rows[0]["REGCERTNUM"];
                        drv["REGSEALNUM"] = tmpTB.Rows[0]["REGSEALNUM"];
                    }
                    else
                    {
                        drv["REGSPECIALTYNUM"] = "";
                        drv["REGCERTNUM"] = "";
                        drv["REGSEALNUM"] = "";
                    }
                    // cmd is passed to ReadQualification, so the insert text and its parameters
                    // are set only after that call returns.
                    strQualification = ReadQualification(cmd, drv["TechNum"].ToString());

                    cmd.CommandText = strAptitudeTechSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DutyNum", drv["DutyNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", drv["TechTitleNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", drv["TechNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drv["UserName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", drv["Sex"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", drv["Age"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", drv["SpecialityNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", drv["WorkYear"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishSchool", drv["FinishSchool"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GraduateDate", drv["GraduateDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drv["IDCard"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", drv["Memo"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", drv["LearnSpec"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drv["SortNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechType", drv["TechType"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Degree", drv["Degree"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Qualification", strQualification));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", drv["RegCertNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@regSealNum", drv["regSealNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSpecialtyNum", drv["RegSpecialtyNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    cmd.ExecuteNonQuery();
                }
                dv.Dispose(); dv = null;
                //企业资质综合表
                foreach (DataRow tmpDr in ds.Tables["tbTradeComp"].Rows)
                {
                    // Trade composition rows are copied field by field, and AptitudeNum is
                    // replaced with strID.
                    cmd.Parameters.Clear();
                    cmd.CommandText = strTradeCompSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", tmpDr["TradeCompNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@parentNum", tmpDr["parentNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@HasUser", tmpDr["HasUser"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NodeType", tmpDr["NodeType"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NodeName", tmpDr["NodeName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", tmpDr["UserCount"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Ktechtype", tmpDr["Ktechtype"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    cmd.ExecuteNonQuery();
                }
                //主营业务与注册执业人员对应表
                foreach (DataRow tmpDr in ds.Tables["tbUserOwner"].Rows)
                {
                    // The rows mapping business to registered staff are copied the same way under
                    // strID.
                    cmd.Parameters.Clear();
                    cmd.CommandText = strUserOwnerSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechNum", tmpDr["TechNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@KTechType", tmpDr["KTechType"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeCompNum", tmpDr["TradeCompNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", tmpDr["SortNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SPName", tmpDr["SPName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserCount", tmpDr["UserCount"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerSpecialityName", tmpDr["OwnerSpecialityName"]));
                    cmd.ExecuteNonQuery();
                }

                //业绩
                j = 1;
                // Each project row goes under strID. The three dates go through the same
                // three-argument CreateParamter form used for the other date fields.
                foreach (DataRow tmpDr in ds.Tables["tbAptitudeProject"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = strAptitudeProjectSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@projectNum", tmpDr["projectNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@opName", tmpDr["opName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProlevelNum", tmpDr["ProlevelNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@comDate", tmpDr["comDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", tmpDr["OpSize"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Bdate", tmpDr["Bdate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Edate", tmpDr["Edate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", tmpDr["MassResult"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", tmpDr["Memo"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", tmpDr["TradeBoundNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DworkPhaseNum", tmpDr["DWorkPhaseNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpTypeNum", tmpDr["OpTypeNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", j));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUP", tmpDr["IsBackUP"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    cmd.ExecuteNonQuery();
                }
                //企业设备
                j = 0;
                // Equipment gets SortNum 1..n in table order, because j starts at 0 and is raised
                // before each insert.
                foreach (DataRow tmpDr in ds.Tables["tbAptitudeEquip"].Rows)
                {
                    j++;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strAptitudeEquipSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", tmpDr["EquipNum"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", tmpDr["EquipName"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Spec", tmpDr["Spec"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", tmpDr["EquipCount"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Perform", tmpDr["Perform"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", tmpDr["Memo"]));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", j));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                    cmd.ExecuteNonQuery();
                }
                //监督情况
                cmd.Parameters.Clear();
                // Exactly one supervision row is written, from Rows[0] of
                // tbAptitudeSuperviseCheck. If that table is empty, an exception is thrown and
                // everything rolls back.
                cmd.CommandText = "insert into tbAptitudeSuperviseCheck(AptitudeNum,OfficePlace,JsbApContent,JsbCertCode,JstApContent,JstCertCode,MarketAction,WorkQuality) values(@AptitudeNum,@OfficePlace,@JsbApContent,@JsbCertCode,@JstApContent,@JstCertCode,@MarketAction,@WorkQuality)";
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@OfficePlace", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["OfficePlace"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@JsbApContent", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["JsbApContent"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@JsbCertCode", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["JsbCertCode"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@JstApContent", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["JstApContent"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@JstCertCode", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["JstCertCode"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@MarketAction", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["MarketAction"]));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkQuality", ds.Tables["tbAptitudeSuperviseCheck"].Rows[0]["WorkQuality"]));
                cmd.ExecuteNonQuery();

                // The commit comes only after every delete and insert has succeeded, so a failure
                // part way through leaves the database as it was.
                tran.Commit();
                return true;
            }
            catch (Exception exp)
            {
                // tran is null if the failure came before BeginTransaction, when nothing had been
                // written yet. On the new-file path, strID may already hold the new id even though
                // its row was rolled back.
                if (tran != null) tran.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                // The reader is still open here only if an exception came between ExecuteReader
                // and its close.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }
                if (tran != null) tran.Dispose();
                if (cmd != null) cmd.Dispose();
                if (tmpTB != null) tmpTB.Dispose();
                cmd = null;
                tran = null;
                dr = null;
                // The adapter and connection are released on both the success and the failure
                // path.
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
            }
        }
    }
}
