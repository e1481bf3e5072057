/*
 * Saves one aptitude declaration in a single database transaction, either creating a new upload
 * record or replacing the existing one named by strID. It first reads the corporation's
 * legal-person ID card, RegPrin and key staff names, and builds a certificate summary text. It
 * then opens a transaction, removes every child row under the declaration number, and inserts the
 * declaration again: its basic information is copied from tbCorpBasicInfo and the other rows come
 * from the caller's DataSet tables. New keys are the current column maximum plus one, taken inside
 * the transaction and written back into the caller's DataRows. Any exception rolls everything back
 * and returns the message through strErrMsg, and strID returns the final declaration number.
 */
using System;
using System.Data;
using System.Runtime.Remoting;
using System.Windows.Forms;
namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// 保存资质申报资料
        /// </summary>
        /// <param name="strUpFileName">保存文件名称</param>
        /// <param name="strOldAptitudeContent">原始资质申请内容</param>
        public  bool SaveYTHAptitudeUpload(ref string strID, string strUpFileName,string strOldAptitudeContent, DataSet ds, out string strErrMsg)
        {
            // The out parameter must be set before any return. It stays empty on success and
            // receives the exception text on failure.
            strErrMsg = "";
            // These handles are declared outside the try so that the finally block can dispose
            // whichever of them were created before a failure.
            BelralinTransaction cTran = null;
            BelralinCommand cCom = null;
            BelralinDataReader myReader = null;
            BelralinDataAdapter adapter = null;
            // OB holds the result of every ExecuteScalar call below, and each use checks it for
            // null and DBNull before parsing.
            object OB = null;
            // strUpFile is a composite-format template: {0} gets the new upload number, {1} the
            // constant 12, {2} the timestamp and {3} the user id, while the file name goes through
            // @UpFileName. strAptitudebasicinfo copies one tbCorpBasicInfo row into
            // YTH_AptitudeBasicInfo, and the source and target column names differ, for example
            // FirstBirthYear feeds FirstBirthDate and LegalManTechTitle feeds LegalManTitle.
            // strBarCode is a fresh uppercase hyphenated Guid on every call.
            string strUpFileNum = "",
                strUpFile = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},@UpFileName,'{2}',{3})",
                strAptitudeSql = "insert into YTH_Aptitude(ApplyNum,AptitudeNum,ATypeNum,TradeTypeNum,ApplyLevelNum,DeclareDate) values (@ApplyNum,@AptitudeNum,@ATypeNum,@TradeTypeNum,@ApplyLevelNum,@DeclareDate)",
                strAptitudebasicinfo = "iNSERT INTO YTH_AptitudeBasicInfo(AptitudeNum,CorpName,CorpRegAddress,CorpRegPostCode,Address,Postalcode,LicenseNum,AptitudeEconTypeNum,FirstBirthDate,OfficePhone,FaxNo,HomePage,Email,LegalMan,LegalManDuty,CorpCMan,CorpCManDuty,TechMan,TechManDuty,StateNum,OwnerCity,CorpIntro,AppContent,LegalManTitle,CorpCManTitle,TechManTitle,CreditCode,LegalManIDCard,BarCode,AptitudeCertInfo, OldAptitudeContent,Row_GUID) Select top 1 @AptitudeNum,CorpName,CorpRegAddress,CorpRegPostCode,Address,Postalcode,LicenseNum,AptitudeEconTypeNum,FirstBirthYear,OfficePhone,FaxNo,HomePage,Email,LegalMan,LegalManDuty,CoprCMan,CorpDManDuty,TechMan,TechManDuty,StateNum,OwnerCity,CorpIntro,@AppContent,LegalManTechTitle,CorpMainTechTitle,TechManTechTitle,CreditCode,@LegalManIDCard,@BarCode,@AptitudeCertInfo,@OldAptitudeContent,@Row_GUID From tbCorpBasicInfo",
                strAptitudeAchievement = "insert into YTH_tbAptitudeWorkAch( DeedNum, UserNum, EDate, ProjectName, ProjectSize, WorkPhase, RegDate, TakeonPart, FinishThing, AwardThing, SpecialtyName, OpNum, DWorkPhaseNum, Authenticator, LinkPhone, corpName, AptitudeNum, username, Level, sortnum,IsProOuter) values ( @DeedNum, @UserNum, @EDate, @ProjectName, @ProjectSize, @WorkPhase, @RegDate, @TakeonPart, @FinishThing, @AwardThing, @SpecialtyName, @OpNum, @DWorkPhaseNum, @Authenticator, @LinkPhone, @corpName, @AptitudeNum, @username, @Level, @sortnum,@IsProOuter)",
                strReportNum="",
                strRowGuid="",
                strBarCode=Guid.NewGuid().ToString("D").ToUpper(),
                sAppContent = "";
            // SQLite has no TOP clause, so the same copy is rewritten with LIMIT 1 at the end.
            // Neither form has an ORDER BY, so the engine picks the single source row.
            if (m_UserInfo.DataType == DatabaseType.SQLite)
                strAptitudebasicinfo = "iNSERT INTO YTH_AptitudeBasicInfo(AptitudeNum,CorpName,CorpRegAddress,CorpRegPostCode,Address,Postalcode,LicenseNum,AptitudeEconTypeNum,FirstBirthDate,OfficePhone,FaxNo,HomePage,Email,LegalMan,LegalManDuty,CorpCMan,CorpCManDuty,TechMan,TechManDuty,StateNum,OwnerCity,CorpIntro,AppContent,LegalManTitle,CorpCManTitle,TechManTitle,CreditCode,LegalManIDCard,BarCode,AptitudeCertInfo,OldAptitudeContent,Row_GUID) Select @AptitudeNum,CorpName,CorpRegAddress,CorpRegPostCode,Address,Postalcode,LicenseNum,AptitudeEconTypeNum,FirstBirthYear,OfficePhone,FaxNo,HomePage,Email,LegalMan,LegalManDuty,CoprCMan,CorpDManDuty,TechMan,TechManDuty,StateNum,OwnerCity,CorpIntro,@AppContent,LegalManTechTitle,CorpMainTechTitle,TechManTechTitle,CreditCode,@LegalManIDCard,@BarCode,@AptitudeCertInfo,@OldAptitudeContent,@Row_GUID From tbCorpBasicInfo limit 1";
            // newRegPeople serves as the 1-based SortNum counter for each child table below and is
            // reset to 0 before each loop.
            int newRegPeople = 0;
            // These values are read from the corporation record before the transaction starts.
            // strLegalManDuty holds the RegPrin column and later feeds
            // YTH_AptitudeFinance.RegPrin.
            string strLegalManIDCard="",
                 strLegalManDuty="",
                 CorpCMan="",
                 TechMan="",
                 strAptitudeCertInfo="";
            string  
                certcode="",
                titlelevelname="",
                certTradeRange="",
                awarddate="";
             // isinsert starts true and is cleared only when a new upload record is created. From
             // then on, true means an existing declaration (strID) is being replaced and
             // renumbered, and false means a brand-new one.
             bool isinsert = true;
            // If the connection cannot be opened, InitConnection fills strErrMsg and the method
            // returns before the try, so the finally block and its CloseConnection call are not
            // reached.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cCom = m_UserInfo.CreateCommand();

                // The left join keeps the corporation row even when no tbUserInfo user name
                // matches LegalMan. IDCard is then DBNull, whose ToString gives an empty string.
                cCom.CommandText = "Select A.IDCard,B.RegPrin,B.CoprCMan,b.TechMan from tbCorpBasicInfo B left join tbUserInfo A on A.UserName=B.LegalMan";
                myReader = cCom.ExecuteReader();
               
                // Only the first row is used, because the break ends the loop after one pass. With
                // no corporation rows, the four variables keep their empty defaults.
                while (myReader.Read())
                {
                    strLegalManIDCard = myReader["IDCard"].ToString();
                    strLegalManDuty = myReader["RegPrin"].ToString();
                    CorpCMan = myReader["CoprCMan"].ToString();
                    TechMan = myReader["TechMan"].ToString();
                    break;
                }
                // The reader must be closed before the same command object is given the
                // certificate query, since that one command serves every statement in this method.
                myReader.Close();
                myReader.Dispose();
                myReader = null;
                // Selects certificates of four type codes, ordered by TitleLevel, with the level
                // name joined in from the dictionary table.
                cCom.CommandText = "select t2.titlelevelname,t1.certcode,t1.AWARDDATE,t1.CERTTRADERANGE from tbcorpcertinfo t1 Left Join tbCertTitleLevelDic t2 on t1.TitleLevel=t2.TitleLevel where t1.CertTypeNum in ('200','300','800','801') Order by t1.titlelevel ";
                adapter = m_UserInfo.CreateDataAdapter(cCom);
                // The certificate rows are loaded into a DataTable through the adapter, and both
                // are released before the transaction begins.
                DataTable certDT = new DataTable();
                m_UserInfo.DataAdapterFill(adapter, certDT);
                // Each certificate appends one segment: a full-width bracketed code, the trade
                // range, two spaces, the level name, two spaces, the award date and a full stop.
                // For code A1, range R, level L and no award date the segment is （A1）R  L  。 and
                // segments follow one another with no separator.
                foreach (DataRow certDR in certDT.Rows)
                {
                    certcode = certDR["certcode"].ToString();
                    titlelevelname = certDR["titlelevelname"].ToString();
                    certTradeRange = certDR["CertTradeRange"].ToString();
                    // AWARDDATE is cast directly to DateTime, so a non-date value throws
                    // InvalidCastException, which the catch turns into a false return. DBNull
                    // gives an empty date text.
                    awarddate = certDR["AWARDDATE"] != DBNull.Value?((DateTime)certDR["AWARDDATE"]).ToString("yyyy-MM-dd"):"";
                    strAptitudeCertInfo = strAptitudeCertInfo + "（" + certcode + "）" + certTradeRange + "  " + titlelevelname + "  "+awarddate+ "。";
                }
                certDT.Dispose();
                certDT = null;
                m_UserInfo.CloseDbDataAdapter(adapter);
                adapter = null;
                // The summary is cut to its first 800 characters before it becomes
                // @AptitudeCertInfo, so a 950-character summary keeps characters 0 to 799.
                if(strAptitudeCertInfo.Length>800)strAptitudeCertInfo = strAptitudeCertInfo.Substring(0, 800);
             
                // Everything from here to Commit runs in one transaction, so the deletes, the
                // renumbering and the inserts either all take effect or are all rolled back in the
                // catch block. The command is enlisted explicitly because it was created before
                // the transaction.
                cTran = m_UserInfo.BeginTransaction();
                cCom.Transaction = cTran;
                // An empty strID or -1 means a new declaration. A tbUpfile row is created, and its
                // number becomes the declaration number used by every table below.
                if (strID == "" || strID == "-1")
                {
                    cCom.CommandText = "select max(upfileNum) from tbupfile";
                    // The maximum is read inside the transaction, so the number chosen and the
                    // insert that uses it belong to the same unit of work.
                    OB = cCom.ExecuteScalar();

                    // The next number is the maximum plus one, so a maximum of 17 gives 18. An
                    // empty table (null or DBNull) or a non-positive maximum gives 1, and a
                    // non-integer value makes int.Parse throw.
                    if (OB != null && OB != DBNull.Value && int.Parse(OB.ToString()) > 0)
                        strUpFileNum = (int.Parse(OB.ToString()) + 1).ToString();
                    else
                        strUpFileNum = "1";
                    // Upload type 12, the timestamp and the user id are formatted into the SQL
                    // text. Only the file name is passed as a parameter.
                    strUpFile = string.Format(strUpFile, strUpFileNum, 12, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), m_UserInfo.UserID);
                    cCom.CommandText = strUpFile;
                    cCom.Parameters.Clear();
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cCom.ExecuteNonQuery();
                    // strID is a ref parameter, so the caller receives the new number. Clearing
                    // isinsert skips the replace-and-renumber branches below.
                    strID = strUpFileNum;
                    isinsert = false;
                }
                // For an existing declaration, the current Row_GUID of its basic-info row is kept
                // in strReportNum so that report rows keyed by it can be repointed later. If no
                // basic-info row exists, ExecuteScalar returns null and the ToString call throws,
                // which rolls back the transaction and returns false.
                if (isinsert)
                {
                    cCom.Parameters.Clear();
                    cCom.CommandText = "select Row_GUID from YTH_AptitudeBasicInfo where AptitudeNum=@AptitudeNum";
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    strReportNum = cCom.ExecuteScalar().ToString();
                }
                // The single @AptitudeNum parameter added here serves all eight deletes below,
                // because Parameters is not cleared between them. MSSQL accepts DELETE without
                // FROM, while Access and SQLite get the FROM form.
                cCom.Parameters.Clear();
                cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                //删除YTH_AptitudeRegPeople
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cCom.CommandText = "delete YTH_AptitudeRegPeople      where AptitudeNum=@AptitudeNum";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cCom.CommandText = "delete from YTH_AptitudeRegPeople where AptitudeNum=@AptitudeNum";
                // The child tables are emptied for this number before they are filled again, so
                // saving the same declaration twice does not duplicate its rows.
                cCom.ExecuteNonQuery();
                //删除YTH_AptitudeTech
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cCom.CommandText = "delete YTH_AptitudeTech       where AptitudeNum=@AptitudeNum";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cCom.CommandText = "delete from YTH_AptitudeTech  where AptitudeNum=@AptitudeNum";
                cCom.ExecuteNonQuery();
                //删除YTH_AptitudeEquip
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cCom.CommandText = "delete YTH_AptitudeEquip      where AptitudeNum=@AptitudeNum";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cCom.CommandText = "delete from YTH_AptitudeEquip where AptitudeNum=@AptitudeNum";
                cCom.ExecuteNonQuery();
                //删除YTH_AptitudeProject
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cCom.CommandText = "delete YTH_AptitudeProject      where AptitudeNum=@AptitudeNum";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cCom.CommandText = "delete from YTH_AptitudeProject where AptitudeNum=@AptitudeNum";
                cCom.ExecuteNonQuery();
                //删除YTH_Aptitude
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cCom.CommandText = "delete YTH_Aptitude      where AptitudeNum=@AptitudeNum";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cCom.CommandText = "delete from YTH_Aptitude where AptitudeNum=@AptitudeNum";
                cCom.ExecuteNonQuery();
                //删除YTH_AptitudeBasicInfo
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cCom.CommandText = "delete YTH_AptitudeBasicInfo      where AptitudeNum=@AptitudeNum";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cCom.CommandText = "delete from YTH_AptitudeBasicInfo where AptitudeNum=@AptitudeNum";
                // The basic-info row is removed too. It is rebuilt from tbCorpBasicInfo after the
                // YTH_Aptitude rows, with a fresh Row_GUID.
                cCom.ExecuteNonQuery();
                //删除YTH_AptitudeManager
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cCom.CommandText = "delete YTH_AptitudeManager      where AptitudeNum=@AptitudeNum";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cCom.CommandText = "delete from YTH_AptitudeManager where AptitudeNum=@AptitudeNum";
                cCom.ExecuteNonQuery();
                //删除YTH_AptitudePM
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cCom.CommandText = "delete YTH_AptitudePM      where AptitudeNum=@AptitudeNum";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cCom.CommandText = "delete from YTH_AptitudePM where AptitudeNum=@AptitudeNum";
                cCom.ExecuteNonQuery();
                //删除YTH_tbAptitudeWorkAch
                if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    cCom.CommandText = "delete YTH_tbAptitudeWorkAch      where AptitudeNum=@AptitudeNum";
                else if (m_UserInfo.DataType == DatabaseType.Access || m_UserInfo.DataType == DatabaseType.SQLite)
                    cCom.CommandText = "delete from YTH_tbAptitudeWorkAch where AptitudeNum=@AptitudeNum";
                cCom.ExecuteNonQuery();
               

                // When replacing an existing declaration, the upload record's timestamp, user and
                // file name are refreshed and SENDSUCCESSTIME is reset to null. The declaration
                // then moves to a new number.
                if (isinsert)
                {
                    cCom.Parameters.Clear();
                    // {0} is the user id and {1} the current timestamp, both formatted into the
                    // text. The file name and upload number are parameters that the next update
                    // reuses.
                    cCom.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpfileName,SENDSUCCESSTIME=null where UpFileNum=@UpFileNum", m_UserInfo.UserID,
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UpfileName", strUpFileName, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    cCom.ExecuteNonQuery();
                    cCom.CommandText = "update  tbupfile set UpFileName=@UpfileName where UpFileNum =@UpFileNum ";
                    cCom.ExecuteNonQuery();
                    // Parameters are cleared so that the max query runs without any. The same
                    // max-plus-one rule as for a new record gives the replacement number.
                    cCom.Parameters.Clear();
                    cCom.CommandText = "select max(upfileNum) from tbupfile";
                    OB = cCom.ExecuteScalar();

                    if (OB != null && OB != DBNull.Value && int.Parse(OB.ToString()) > 0)
                        strUpFileNum = (int.Parse(OB.ToString()) + 1).ToString();
                    else
                        strUpFileNum = "1";
                    // Renumbering example: with strID 5 and a current maximum of 17, tbupfile row
                    // 5 becomes 18, and the rows under 5 in YTH_tbAptitudeWorkAch,
                    // YTH_AptitudeFinance and YTH_AptitudePeople move to 18. The new number goes
                    // into the SQL text and the old one is a parameter.
                    cCom.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ", strUpFileNum);
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    cCom.ExecuteNonQuery();
                    cCom.Parameters.Clear();
                    // @AptitudeNum, holding the old number, is added once after the clear, and the
                    // two updates that follow reuse it.
                    cCom.CommandText = string.Format("update  YTH_tbAptitudeWorkAch set AptitudeNum={0} where AptitudeNum =@AptitudeNum ", strUpFileNum);
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cCom.ExecuteNonQuery();
                    cCom.CommandText = string.Format("update  YTH_AptitudeFinance set AptitudeNum={0} where AptitudeNum =@AptitudeNum ", strUpFileNum);
                    cCom.ExecuteNonQuery();
                    cCom.CommandText = string.Format("update  YTH_AptitudePeople set AptitudeNum={0} where AptitudeNum =@AptitudeNum ", strUpFileNum);
                    cCom.ExecuteNonQuery();
                    // From here on strID holds the new number. Every insert below uses it, and the
                    // caller receives it through ref.
                    strID = strUpFileNum;
                }
                    
                //新增YTH_Aptitude
                foreach (DataRow dr in ds.Tables["YTH_Aptitude"].Rows)
                {
                    sAppContent = sAppContent + dr["TradeTypeName"].ToString() + "  " + dr["TitleLevelName"].ToString() + "  " + dr["ATypeName"].ToString() + ";";

                    // ApplyNum is computed per row inside the transaction, so each insert sees the
                    // one before it. With a maximum of 41 the first row gets 42 and the second 43,
                    // and the value is also written back into the caller's DataRow.
                    cCom.Parameters.Clear();
                    cCom.CommandText = "select max(ApplyNum) from YTH_Aptitude";
                    OB = cCom.ExecuteScalar();
                    if (OB != null && OB != DBNull.Value && int.Parse(OB.ToString()) > 0)
                        dr["ApplyNum"] = int.Parse(OB.ToString()) + 1;
                    else
                        dr["ApplyNum"] = 1;
                    cCom.CommandText = strAptitudeSql;
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@ApplyNum", dr["ApplyNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@ATypeNum", dr["ATypeNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", dr["TradeTypeNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@ApplyLevelNum", dr["ApplyLevelNum"], -1));
                    // DeclareDate is the current time, passed with type argument 2, the same
                    // argument used for every date value in this method.
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", DateTime.Now, 2));
                    cCom.ExecuteNonQuery();
                }
                //新增YTH_AptitudeBasicInfo
                cCom.Parameters.Clear();
                cCom.CommandText = strAptitudebasicinfo;
                cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                cCom.Parameters.Add(m_UserInfo.CreateParamter("@AppContent", sAppContent, -1));
                cCom.Parameters.Add(m_UserInfo.CreateParamter("@LegalManIDCard", strLegalManIDCard, -1));
                cCom.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeCertInfo", strAptitudeCertInfo, -1));
                cCom.Parameters.Add(m_UserInfo.CreateParamter("@OldAptitudeContent", strOldAptitudeContent, -1));
                // Row_GUID uses the B format, a hyphenated Guid in braces, unlike the barcode's
                // uppercase D format. It is kept in strRowGuid for the report repointing below.
                strRowGuid = Guid.NewGuid().ToString("B");
                cCom.Parameters.Add(m_UserInfo.CreateParamter("@Row_GUID", strRowGuid, -1));
                cCom.ExecuteNonQuery();

                // This runs only when replacing a declaration whose old Row_GUID was not blank.
                // tbReportManage rows keyed by the old GUID are moved to the new one, and the
                // tbReportDetail rows for the old GUID are deleted.
                if (isinsert)
                {
                    if (strReportNum.Trim() != "")
                    {
                        cCom.Parameters.Clear();
                        cCom.CommandText = "update tbReportManage set ID=@NewID where ID=@OldID";
                        cCom.Parameters.Add(m_UserInfo.CreateParamter("@NewID", strRowGuid, -1));
                        cCom.Parameters.Add(m_UserInfo.CreateParamter("@OldID", strReportNum, -1));
                        cCom.ExecuteNonQuery();
                        cCom.Parameters.Clear();
                        cCom.CommandText = "delete from tbReportDetail where ReportNum=@ReportNum";
                        cCom.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strReportNum, -1));
                        cCom.ExecuteNonQuery();
                    }
                }
                // Finance data is inserted only if none exists for this number. When replacing,
                // the renumbering has already carried the old finance row over, so that row is
                // kept unchanged. strID is placed directly in the query text.
                cCom.Parameters.Clear();
                cCom.CommandText = "select AptitudeNum from YTH_AptitudeFinance  where AptitudeNum=" + strID;
                OB = cCom.ExecuteScalar();
                if (OB == null || OB == DBNull.Value)
                {
                    cCom.CommandText = "insert into YTH_AptitudeFinance(AptitudeNum,RegPrin) values(@AptitudeNum,@RegPrin)";
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    // An empty RegPrin is stored as DBNull rather than as an empty string.
                    if (strLegalManDuty != "") cCom.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", strLegalManDuty, -1));
                    else cCom.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", DBNull.Value, -1));
                    cCom.ExecuteNonQuery();
                }

                // The command, already enlisted in the transaction, is passed with the declaration
                // number: first the CoprCMan name with flag 1, then the TechMan name with flag 2.
                UpdateYTHCorpManTechMan(cCom,strID,CorpCMan,"1");
                UpdateYTHCorpManTechMan(cCom, strID, TechMan, "2");
                //新增YTH_AptitudeRegPeople
                newRegPeople = 0;
                // For registered-people rows, ApRegNum is max plus one per row and is written back
                // into the DataRow. SortNum is the row's 1-based position in the caller's table,
                // so the third row gets SortNum 3.
                foreach (DataRow dr in ds.Tables[ "YTH_AptitudeRegPeople"].Rows)
                {
                    newRegPeople += 1;
                    cCom.Parameters.Clear();
                    cCom.CommandText = "select max(ApRegNum) from YTH_AptitudeRegPeople";
                    OB = cCom.ExecuteScalar();
                    if (OB != null && OB != DBNull.Value && int.Parse(OB.ToString()) > 0)
                        dr["ApRegNum"] = int.Parse(OB.ToString()) + 1;
                    else
                        dr["ApRegNum"] = 1;
                    cCom.CommandText = "Insert Into YTH_AptitudeRegPeople(ApRegNum,UserName,Age,IDCard,SpecialityName,RegEngineerTypeNum,RegSealNum,Memo,SortNum,AptitudeNum,UserNum,BirthDay,LevelName,RegCertNum) values(@ApRegNum,@UserName,@Age,@IDCard,@SpecialityName,@RegEngineerTypeNum,@RegSealNum,@Memo,@SortNum,@AptitudeNum,@UserNum,@BirthDay,@LevelName,@RegCertNum)";
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@ApRegNum",dr["ApRegNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", dr["SpecialityName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["RegSealNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", newRegPeople, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dr["BirthDay"], 2));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@LevelName", dr["LevelName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["RegCertNum"], -1));
                    cCom.ExecuteNonQuery();
                }
                //新增YTH_AptitudePM
                newRegPeople = 0;
                // PM rows follow the same pattern: ApPMNum is max plus one per row, and SortNum
                // restarts at 1.
                foreach (DataRow dr in ds.Tables["YTH_AptitudePM"].Rows)
                {
                    newRegPeople += 1;
                    cCom.Parameters.Clear();
                    cCom.CommandText = "select max(ApPMNum) from YTH_AptitudePM";
                    OB = cCom.ExecuteScalar();
                    if (OB != null && OB != DBNull.Value && int.Parse(OB.ToString()) > 0)
                        dr["ApPMNum"] = int.Parse(OB.ToString()) + 1;
                    else
                        dr["ApPMNum"] = 1;
                    cCom.CommandText = "Insert Into YTH_AptitudePM(ApPMNum,UserName,IDCard,Age,SpecialityName,PMLevel,RegCertNum,SortNum,RegEngineerTypeNum,AptitudeNum,UserNum,BirthDay) "+
                        "  values(@ApPMNum,@UserName,@IDCard,@Age,@SpecialityName,@PMLevel,@RegCertNum,@SortNum,@RegEngineerTypeNum,@AptitudeNum,@UserNum,@BirthDay)";
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@ApPMNum", dr["ApPMNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@Age", dr["Age"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityName", dr["SpecialityName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@PMLevel", dr["PMLevel"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["RegCertNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", newRegPeople, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", dr["BirthDay"], 2));
                    cCom.ExecuteNonQuery();
                }
                // Work-achievement rows are inserted with the caller's own DeedNum and sortnum and
                // no generated key, and only AptitudeNum is replaced by strID. This loop must run
                // before strAptitudeAchievement is overwritten for the project insert.
                foreach (DataRow dr in ds.Tables["YTH_tbAptitudeWorkAch"].Rows)
                {
                    cCom.Parameters.Clear();
                    cCom.CommandText = strAptitudeAchievement;
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", dr["DeedNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@EDate", dr["EDate"], 2));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", dr["ProjectName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@ProjectSize", dr["ProjectSize"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@WorkPhase", dr["WorkPhase"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@RegDate", dr["RegDate"], 2));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@TakeonPart", dr["TakeonPart"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@FinishThing", dr["FinishThing"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AwardThing", dr["AwardThing"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dr["SpecialtyName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@OpNum", dr["OpNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dr["DWorkPhaseNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@Authenticator", dr["Authenticator"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@corpname", dr["corpname"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@level", dr["level"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@username", dr["username"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@sortnum", dr["sortnum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@IsProOuter", dr["IsProOuter"], -1));
                    cCom.ExecuteNonQuery();
                }

                //新增YTH_AptitudeTech
                newRegPeople = 0;
                // For technical staff rows, ApTechNum is max plus one per row and SortNum restarts
                // at 1.
                foreach (DataRow dr in ds.Tables["YTH_AptitudeTech"].Rows)
                {
                    newRegPeople += 1;
                    cCom.Parameters.Clear();
                    cCom.CommandText = "select max(ApTechNum) from YTH_AptitudeTech";
                    OB = cCom.ExecuteScalar();
                    if (OB != null && OB != DBNull.Value && int.Parse(OB.ToString()) > 0)
                        dr["ApTechNum"] = int.Parse(OB.ToString()) + 1;
                    else
                        dr["ApTechNum"] = 1;
                    cCom.CommandText = "Insert Into YTH_AptitudeTech(ApTechNum,UserName,IDCard,EduLevelName,TechTitleName,WorkYear,LearnSpec,SpecialityNum,SortNum,AptitudeNum,UserNum)" +
                         " Values(@ApTechNum,@UserName,@IDCard,@EduLevelName,@TechTitleName,@WorkYear,@LearnSpec,@SpecialityNum,@SortNum,@AptitudeNum,@UserNum)";
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@ApTechNum", dr["ApTechNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@EduLevelName", dr["EduLevelName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleName", dr["TechTitleName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@WorkYear", dr["WorkYear"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@LearnSpec", dr["LearnSpec"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", dr["SpecialityNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", newRegPeople, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                    cCom.ExecuteNonQuery();
                }
                //新增YTH_AptitudeProject
                newRegPeople = newRegPeople + 1;
                // The project insert is built from the columns of the caller's YTH_AptitudeProject
                // table, so those column names must exist in the database table. Columns
                // ApProjectNum, ProjectName and AptitudeNum give insert into
                // YTH_AptitudeProject(ApProjectNum,ProjectName,AptitudeNum)
                // values(@ApProjectNum,@ProjectName,@AptitudeNum). Substring(1) drops the leading
                // comma, and a table with no columns makes it throw.
                string sFieldNames = "", sAtParamter = "";
                foreach (DataColumn dc in ds.Tables[ "YTH_AptitudeProject"].Columns)
                {
                    sFieldNames = sFieldNames + "," + dc.ColumnName;
                    sAtParamter = sAtParamter + ",@" + dc.ColumnName;
                }
                sFieldNames = sFieldNames.Substring(1);
                sAtParamter = sAtParamter.Substring(1);
                strAptitudeAchievement = string.Format("insert into YTH_AptitudeProject({0}) values({1})", sFieldNames, sAtParamter);
                newRegPeople = 0;
                // The table must contain ApProjectNum and SortNum columns, since both are assigned
                // on the row before the parameters are read from it.
                foreach (DataRow dr in ds.Tables[ "YTH_AptitudeProject"].Rows)
                {
                    newRegPeople += 1;
                    cCom.Parameters.Clear();
                    cCom.CommandText = "select max(ApProjectNum) from YTH_AptitudeProject";
                    OB = cCom.ExecuteScalar();
                    if (OB != null && OB != DBNull.Value && int.Parse(OB.ToString()) > 0)
                        dr["ApProjectNum"] = int.Parse(OB.ToString()) + 1;
                    else
                        dr["ApProjectNum"] = 1;
                    dr["SortNum"] = newRegPeople;

                    cCom.CommandText = strAptitudeAchievement;
                    // Parameters are added in column order. DateTime columns get type argument 2,
                    // and the AptitudeNum column, matched without regard to case, takes strID
                    // instead of the row's value.
                    foreach (DataColumn dc in ds.Tables[ "YTH_AptitudeProject"].Columns)
                    {
                        if (string.Compare(dc.ColumnName, "AptitudeNum", true) != 0)
                        {
                            if (dc.DataType == typeof(DateTime)) cCom.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName], 2));
                            else cCom.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName, dr[dc.ColumnName], -1));
                        }
                        else
                        {
                            cCom.Parameters.Add(m_UserInfo.CreateParamter("@Aptitudenum", strID, -1));
                        }
                    }
                    
                    cCom.ExecuteNonQuery();
                }
                //新增YTH_AptitudeEquip
                newRegPeople = 0;
                // For equipment rows, ApEquipNum is max plus one and SortNum restarts at 1, while
                // EquipNum is taken from the row.
                foreach (DataRow dr in ds.Tables[ "YTH_AptitudeEquip"].Rows)
                {
                    newRegPeople += 1;
                    cCom.Parameters.Clear();
                    cCom.CommandText = "select max(ApEquipNum) from YTH_AptitudeEquip";
                    OB = cCom.ExecuteScalar();
                    if (OB != null && OB != DBNull.Value && int.Parse(OB.ToString()) > 0)
                        dr["ApEquipNum"] = int.Parse(OB.ToString()) + 1;
                    else
                        dr["ApEquipNum"] = 1;
                    cCom.CommandText = " Insert into YTH_AptitudeEquip(ApEquipNum,EquipName,Spec,EquipCount,EquipPower,OriginalValue,NetValue,SortNum,AptitudeNum,EquipNum) " +
                        " values(@ApEquipNum,@EquipName,@Spec,@EquipCount,@EquipPower,@OriginalValue,@NetValue,@SortNum,@AptitudeNum,@EquipNum)";
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@ApEquipNum",dr["ApEquipNum"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", dr["EquipName"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@Spec", dr["Spec"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", dr["EquipCount"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@EquipPower", dr["EquipPower"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@OriginalValue", dr["OriginalValue"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@NetValue", dr["NetValue"], -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", newRegPeople, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeNum", strID, -1));
                    cCom.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", dr["EquipNum"], -1));
                    cCom.ExecuteNonQuery();
                }
                // Staff statistics are created only when no YTH_AptitudePeople row exists, so when
                // replacing, the renumbered old row is kept. On MSSQL the stored procedure
                // CreateAptitudePeople builds the row from the number, and the other databases
                // compute the counts here.
                cCom.CommandText = "select AptitudeNum from YTH_AptitudePeople  where AptitudeNum=" + strID;
                OB = cCom.ExecuteScalar();
                if (OB == null || OB == DBNull.Value)
                {
                    cCom.Parameters.Clear();
                    if (m_UserInfo.DataType == DatabaseType.MSSQL)
                    {
                        cCom.CommandText = "exec CreateAptitudePeople  " + strID;
                        cCom.ExecuteNonQuery();
                    }
                    else
                    {
                        // Every count starts as the text 0 and is replaced only when its query
                        // returns a value. The counts go into the final insert as literal numbers.
                        string TotalPeople = "0",
                               RetirePeople = "0",
                               TechPeople = "0",
                               MTitle = "0",
                               HTitle = "0",
                               TechRetire = "0",
                               PMTotal = "0",
                               PMFirst = "0",
                               PMSecond = "0",
                               PMThree = "0",
                               Electric = "0",
                               RElectric = "0",
                               Equip = "0",
                               REquip = "0",
                               AStruct = "0",
                               ARStruct = "0",
                               BStruct = "0",
                               BRStruct = "0",
                               ARegConstruct = "0",
                               ARRegConstruct = "0",
                               BRegConstruct = "0",
                               BRRegConstruct = "0",
                               AArchitecture = "0",
                               ARArchitecture = "0",
                               BArchitecture = "0",
                               BRArchitecture = "0";

                        // Each count compares against today's date as yyyy-MM-dd text. A person
                        // counts when NowEngageDate is set and not after today and NowEngageEDate
                        // is null or later. TotalPeople takes WorkThingNum 001 to 003, and
                        // RetirePeople only 002 and 003.
                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo Where WorkThingNum in ('001','002','003') and NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')",DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) TotalPeople = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo Where WorkThingNum in ('002','003') and NowEngageDate is NOT NULL and NowEngageDate<='{0}'  AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) RetirePeople = OB.ToString();

                        // TechPeople also requires a non-null TechtitleNum.
                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) TechPeople = OB.ToString();

                        // HTitle and MTitle split the technical staff by the third character of
                        // TECHTITLENUM: 1 or 2 for HTitle and 3 for MTitle. The default text uses
                        // Mid and SQLite gets SubStr, both 1-based, so position 3 of AB1x is 1.
                        cCom.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TECHTITLENUM,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                         cCom.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TECHTITLENUM,3,1) in ('1','2')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) HTitle = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and Mid(TECHTITLENUM,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                        if (m_UserInfo.DataType == DatabaseType.SQLite)
                            cCom.CommandText = string.Format("select Count(*)     from tbUserInfo where TechtitleNum is not null and WorkThingNum in ('001','002','003') and (NowEngageDate is NOT NULL and NowEngageDate<='{0}') AND (NowEngageEDate is NULL or NowEngageEDate>='{0}') and SubStr(TECHTITLENUM,3,1)='3'", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) MTitle = OB.ToString();

                        // TechRetire counts staff who have a TechTitleNum and WorkThingNum 002 or
                        // 003.
                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo where  WorkThingNum in ('002','003') and TechTitleNum is not null and NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) TechRetire = OB.ToString();

                        // From here on each count joins tbRegThing, so a person with several
                        // matching registrations is counted once per registration. A registration
                        // counts while AvailabilityDate is null or not before today. PMTotal takes
                        // the three codes that PMFirst, PMSecond and PMThree count separately.
                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum in ('531','532','533') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) PMTotal = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='531' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) PMFirst = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='532' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) PMSecond = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='533' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) PMThree = OB.ToString();

                        // The counts come in pairs. The first of each pair counts every currently
                        // engaged holder of the listed codes, and its R-named partner also
                        // requires WorkThingNum 002 or 003.
                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum in ('041','520','521') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) Electric = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum in ('041','520','521') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) RElectric = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum in ('071','522','523','524') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) Equip = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum in ('071','522','523','524') and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) REquip = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) AStruct = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='021' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) ARStruct = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) BStruct = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='022' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) BRStruct = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='231' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) ARegConstruct = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='231' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) ARRegConstruct = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='232' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) BRegConstruct = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='232' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) BRRegConstruct = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and  NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) AArchitecture = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and  t2.RegEngineerTypeNum='011' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) ARArchitecture = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) BArchitecture = OB.ToString();

                        cCom.CommandText = string.Format("select Count(*) from tbUserInfo t1 join tbRegThing t2 on t1.UserNum=t2.UserNum Where NowEngageDate is NOT NULL and NowEngageDate<='{0}' AND (t1.workthingnum in ('002','003')) AND (NowEngageEDate is NULL or NowEngageEDate>'{0}') and t2.RegEngineerTypeNum='012' and (AvailabilityDate  is NULL or  AvailabilityDate >='{0}')", DateTime.Now.ToString("yyyy-MM-dd"));
                        OB = cCom.ExecuteScalar();
                        if (OB != null && OB != DBNull.Value) BRArchitecture = OB.ToString();

                        // The 27 values fill placeholders {0} to {26} in column order, with strID
                        // first, so the argument list must keep the same order as the column list.
                        cCom.CommandText = string.Format("insert into YTH_AptitudePeople(AptitudeNum,TotalPeople,RetirePeople,TechPeople,MTitle,HTitle,TechRetire,PMTotal,PMFirst,PMSecond,PMThree,Electric,RElectric,Equip,REquip,AStruct,ARStruct,BStruct,BRStruct,ARegConstruct,ARRegConstruct,BRegConstruct,BRRegConstruct,AArchitecture,ARArchitecture,BArchitecture,BRArchitecture)" +
                            " values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26})", strID, TotalPeople, RetirePeople, TechPeople, MTitle, HTitle, TechRetire, PMTotal, PMFirst, PMSecond, PMThree, Electric, RElectric, Equip, REquip,
                       AStruct, ARStruct, BStruct, BRStruct, ARegConstruct, ARRegConstruct, BRegConstruct, BRRegConstruct, AArchitecture, ARArchitecture, BArchitecture, BRArchitecture);
                        cCom.ExecuteNonQuery();

                    }
                }
                // Commit makes all deletes, renumbering and inserts visible together. The caller's
                // DataRows already carry the generated keys.
                cTran.Commit();
                return true;
            }
            catch (Exception E)
            {
                // Any exception from the reads, the parsing or the SQL rolls back the transaction
                // if one was begun. Failures in the reads before the transaction have nothing to
                // roll back, and only the message text is returned.
                if (cTran != null) cTran.Rollback();
                strErrMsg = E.Message;
                return false;

            }
            finally
            {
                // The reader is non-null here only when the failure happened while it was open. On
                // every path that entered the try, the transaction and command are disposed and
                // the connection is closed.
                if (myReader != null)
                {
                    myReader.Close();
                    myReader.Dispose();
                }
                if (cTran != null) cTran.Dispose();
                if (cCom != null) cCom.Dispose();
                cCom = null;
                cTran = null;
                myReader = null;
                m_UserInfo.CloseConnection();

            }
        }
    }
}
