/*
 * Writes one person's record from an incoming DataSet into the user tables, and reads report image
 * data back out. UpdateCorpCaseUserInfo runs inside one transaction: it finds an existing user by
 * name plus ID card, deletes that user's rows, and reinserts the user, work-achievement,
 * work-history and registration rows with IsDownload set to 1. The two ReadReportImageDataSet
 * methods fill tables of report image metadata without the image bytes and add empty img and
 * thumbnail columns for the caller to fill. ReadImageContent then returns the bytes for a single
 * ReportImageDetailID. Every method opens the connection through m_UserInfo and closes it in its
 * finally block.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// Returns true after a commit, or false with strErrMsg set. strOutUserNum receives the
        /// UserNum written, which is the matched user's existing number or a new Max+1 number. The
        /// ds must hold tbUserInfo, tbWorkAch and tbWorkHistory, and may hold tbRegThing.
        /// </summary>
        public bool UpdateCorpCaseUserInfo(DataSet ds, string strDepartNum, out string strOutUserNum, out string strErrMsg)
        {
            strOutUserNum = "";
            strErrMsg = "";

            BelralinCommand pcmd = null;
            BelralinTransaction pTran = null;
            BelralinDataAdapter pda = null;
            System.Data.DataTable dt = null;
            string strIDTypeNum = "";
            string strDesFields = "";
            string strSrcFields = "";
            string strUserNum = "";
            // A failed connection returns here, before the try, so the finally block does not run
            // and strErrMsg carries InitConnection's message.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            try
            {
                pcmd = m_UserInfo.CreateCommand();
                pTran = m_UserInfo.BeginTransaction();
                pcmd.Transaction = pTran;

                // The condition 1>2 is never true, so this fill returns no rows and only copies
                // tbUserInfo's column schema into dt. Both column loops below use dt to drop
                // incoming columns that the target table lacks.
                pcmd.CommandText = "select * from tbUserInfo where 1>2";
                pda = m_UserInfo.CreateDataAdapter(pcmd);
                dt = new System.Data.DataTable();
                m_UserInfo.DataAdapterFill(pda, dt);

                int iUserNum = 1;
                // The next number is Max+1. For example, a stored maximum of 41 gives 42. On an
                // empty table the result is DBNull, so the number stays 1. It is used only when no
                // existing user matches below.
                pcmd.CommandText = "select Max(UserNum) from tbUserInfo";
                object o = pcmd.ExecuteScalar();
                if (o != null && o != DBNull.Value && o.ToString().Trim() != "") iUserNum = int.Parse(o.ToString()) + 1;

                // Only the first row is used. If the table or the row is missing, the exception is
                // caught, the transaction is rolled back and the method returns false.
                DataRow myRow = ds.Tables["tbUserInfo"].Rows[0];
                strIDTypeNum = myRow["IDTypeNum"].ToString();

                // int.Parse drops leading zeros before the "00" prefix is added, so "1" and "01"
                // both become "001". "12" becomes "0012", which does not match.
                strIDTypeNum = "00" + int.Parse(strIDTypeNum).ToString();

                string strDesIDCard = "";
                string strSrcIDCard = "";
                // For ID type "001", both the value as given and its ConvertIDCard form are kept.
                // The 18-character value is always placed in strSrcIDCard and the converted form
                // in strDesIDCard, or the other way round for other lengths. The lookup below can
                // then match either stored form. Other ID types search only the value as given,
                // and strDesIDCard stays empty.
                if (strIDTypeNum == "001")
                {
                    if (myRow["IDCard"].ToString().Trim().Length == 18)
                    {
                        strDesIDCard = ConvertIDCard(myRow["IDCard"].ToString().Trim());
                        strSrcIDCard = myRow["IDCard"].ToString().Trim();
                    }
                    else
                    {
                        strDesIDCard = myRow["IDCard"].ToString().Trim();
                        strSrcIDCard = ConvertIDCard(myRow["IDCard"].ToString().Trim());
                    }
                }
                else
                {
                    strSrcIDCard = myRow["IDCard"].ToString().Trim();
                }

                // A match needs both the same UserName and one of the two ID card forms. If more
                // than one row matches, ExecuteScalar takes the first UserNum.
                pcmd.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@DesIDCard or IDCard=@SrcIDCard)";
                pcmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", myRow["UserName"].ToString(), -1));
                pcmd.Parameters.Add(m_UserInfo.CreateParamter("@DesIDCard", strDesIDCard, -1));
                pcmd.Parameters.Add(m_UserInfo.CreateParamter("@SrcIDCard", strSrcIDCard, -1));
                o = pcmd.ExecuteScalar();
                // The command is reused for every statement, so its parameters are cleared after
                // each one to stop stale names from carrying over.
                pcmd.Parameters.Clear();
                if (o != null && o != DBNull.Value && o.ToString().Trim() != "")
                {
                    // A matched user keeps its UserNum. Its user row, work-achievement rows and
                    // work-history rows are deleted here and reinserted from ds below, all inside
                    // the same transaction.
                    strUserNum = o.ToString();
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                    pcmd.CommandText = "delete from tbUserInfo where UserNum=@UserNum";
                    pcmd.ExecuteNonQuery();
                    pcmd.CommandText = "delete from tbWorkAch where UserNum=@UserNum";
                    pcmd.ExecuteNonQuery();
                    pcmd.CommandText = "delete from tbWorkHistory where UserNum=@UserNum";
                    pcmd.ExecuteNonQuery();
                    // Existing registration rows are deleted only when the incoming ds carries
                    // registration rows, so a ds without tbRegThing leaves them in place.
                    if (ds.Tables.Contains("tbRegThing") && ds.Tables["tbRegThing"].Rows.Count > 0)
                    {
                        pcmd.CommandText = "delete from tbRegThing where UserNum=@UserNum";
                        pcmd.ExecuteNonQuery();
                    }
                    pcmd.Parameters.Clear();
                }
                else
                {
                    strUserNum = iUserNum.ToString();
                }
                strOutUserNum = strUserNum;

                // {0} receives the column list and {1} the matching @-placeholders. IsDownload and
                // DepartNum are appended after them.
                string strSql = "insert into tbUserInfo({0},IsDownload,DepartNum) values({1},1,@DepartNum)";
                strDesFields = "";
                strSrcFields = "";
                foreach (DataColumn myCol in myRow.Table.Columns)
                {
                    if (!dt.Columns.Contains(myCol.ColumnName)) continue;

                    // These two date columns are never written, even when tbUserInfo has them.
                    if (myCol.ColumnName.ToUpper() == "NOWENGAGEDATE" || myCol.ColumnName.ToUpper() == "NOWENGAGEEDATE")
                    {
                        continue;
                    }

                    // Only the Memo column is bracketed. Names are upper-cased so they line up
                    // with the upper-cased placeholders.
                    if (string.Compare(myCol.ColumnName, "Memo", true) == 0) strDesFields += ",[" + myCol.ColumnName.ToUpper() + "]"; else strDesFields += "," + myCol.ColumnName.ToUpper();
                    strSrcFields += ",@" + myCol.ColumnName.ToUpper();
                }
                // Substring(1) removes the leading comma. If no incoming column exists in
                // tbUserInfo, the string is empty and Substring throws, which rolls the
                // transaction back.
                strDesFields = strDesFields.Substring(1);
                strSrcFields = strSrcFields.Substring(1);

                strSql = string.Format(strSql, strDesFields, strSrcFields);
                pcmd.CommandText = strSql;

                pcmd.Parameters.Clear();
                // The codes in these columns pass through GetEIDicNum before binding. The check is
                // a substring test on this comma-joined string.
                string strNotConvertFields = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                // This loop must apply the same skips as the first loop, in the same order, so
                // each placeholder in the INSERT gets exactly one parameter.
                foreach (DataColumn myCol in myRow.Table.Columns)
                {
                    if (!dt.Columns.Contains(myCol.ColumnName)) continue;
                    if (myCol.ColumnName.ToUpper() == "NOWENGAGEDATE" || myCol.ColumnName.ToUpper() == "NOWENGAGEEDATE")
                    {
                        continue;
                    }
                    // The third CreateParamter argument is 1 for byte[] columns, 2 for DateTime
                    // columns and -1 for everything else. The same convention holds throughout
                    // this file.
                    if (myCol.DataType == typeof(System.Byte[]))
                    {
                        pcmd.Parameters.Add(m_UserInfo.CreateParamter("@" + myCol.ColumnName.ToUpper(), myRow[myCol.ColumnName], 1));
                    }
                    else if (myCol.DataType == typeof(System.DateTime))
                    {
                        pcmd.Parameters.Add(m_UserInfo.CreateParamter("@" + myCol.ColumnName.ToUpper(), myRow[myCol.ColumnName], 2));
                    }
                    else
                    {
                        // The incoming USERNUM value is ignored. The matched or newly allocated
                        // number is bound instead, so the child rows below link to the right user.
                        if (myCol.ColumnName.ToUpper() == "USERNUM")
                        {
                            pcmd.Parameters.Add(m_UserInfo.CreateParamter("@" + myCol.ColumnName.ToUpper(), strUserNum, -1));
                        }
                        else if (strNotConvertFields.Contains(myCol.ColumnName.ToUpper()))
                        {
                            pcmd.Parameters.Add(m_UserInfo.CreateParamter("@" + myCol.ColumnName.ToUpper(), GetEIDicNum(myRow[myCol.ColumnName].ToString()), -1));
                        }
                        else
                        {
                            pcmd.Parameters.Add(m_UserInfo.CreateParamter("@" + myCol.ColumnName.ToUpper(), myRow[myCol.ColumnName], -1));
                        }
                    }
                }
                // DepartNum comes from the caller, not from the row. It is added last because it
                // is not part of the column loop.
                pcmd.Parameters.Add(m_UserInfo.CreateParamter("@DepartNum", strDepartNum, -1));
                pcmd.ExecuteNonQuery();
                pcmd.Parameters.Clear();

                //保存工作业绩
                int iDeedNum = 1;
                // DeedNum is allocated once as Max+1 and then incremented for each row. For
                // example, a maximum of 100 and three rows give 101, 102 and 103. If the tbWorkAch
                // table is absent from ds, the foreach throws and the whole update rolls back.
                pcmd.CommandText = "select Max(DeedNum) from tbWorkAch";
                o = pcmd.ExecuteScalar();
                if (o != null && o != DBNull.Value && o.ToString().Trim() != "") iDeedNum = int.Parse(o.ToString()) + 1;
                foreach (DataRow dtRow in ds.Tables["tbWorkAch"].Rows)
                {
                    strSql = "insert into tbWorkAch(DeedNum,UserNum,EDate,ProjectName,ProjectSize,WorkPhase,RegDate,TakeonPart,FinishThing,AwardThing,SpecialtyName,DWorkPhaseNum,Authenticator,Level,LinkPhone,corpName,IsProOuter,FinishCorpStateName,TitleLevel,ProjectAddress,IsDownload) values(@DeedNum,@UserNum,@EDate,@ProjectName,@ProjectSize,@WorkPhase,@RegDate,@TakeonPart,@FinishThing,@AwardThing,@SpecialtyName,@DWorkPhaseNum,@Authenticator,@Level,@LinkPhone,@corpName,@IsProOuter,@FinishCorpStateName,@TitleLevel,@ProjectAddress,1)";
                    pcmd.CommandText = strSql;
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@DeedNum", iDeedNum, -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@EDate", dtRow["EDate"], 2));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectName", dtRow["ProjectName"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectSize", dtRow["ProjectSize"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@WorkPhase", dtRow["WorkPhase"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@RegDate", dtRow["RegDate"], 2));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@TakeonPart", dtRow["TakeonPart"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishThing", dtRow["FinishThing"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardThing", dtRow["AwardThing"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyName", dtRow["SpecialtyName"], -1));
                    // Only this field is converted with ToString, so a DBNull value is sent as an
                    // empty string.
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@DWorkPhaseNum", dtRow["DWorkPhaseNum"].ToString(), -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@Authenticator", dtRow["Authenticator"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@Level", dtRow["Level"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dtRow["LinkPhone"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@corpName", dtRow["corpName"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@IsProOuter", dtRow["IsProOuter"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@FinishCorpStateName", dtRow["FinishCorpStateName"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", dtRow["TitleLevel"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectAddress", dtRow["ProjectAddress"], -1));
                    pcmd.ExecuteNonQuery();
                    pcmd.Parameters.Clear();

                    iDeedNum++;

                }

                //保存个人经历
                int iWSNum = 1;
                // WSNum follows the same Max+1 numbering as DeedNum. tbWorkHistory must also be
                // present in ds.
                pcmd.CommandText = "select Max(WSNum) from tbWorkHistory";
                o = pcmd.ExecuteScalar();
                if (o != null && o != DBNull.Value && o.ToString().Trim() != "") iWSNum = int.Parse(o.ToString()) + 1;
                foreach (DataRow dtRow in ds.Tables["tbWorkHistory"].Rows)
                {
                    // Memo is bracketed here as well, matching the column list built for
                    // tbUserInfo.
                    strSql = "insert into tbWorkHistory(WSNum,BDate,EDate,CorpName,MainAchi,StationName,[Memo],DutyName,Authenticator,LinkPhone,UserNum,IsDownload) values(@WSNum,@BDate,@EDate,@CorpName,@MainAchi,@StationName,@Memo,@DutyName,@Authenticator,@LinkPhone,@UserNum,1)";
                    pcmd.CommandText = strSql;
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@WSNum", iWSNum, -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@BDate", dtRow["BDate"], 2));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@EDate", dtRow["EDate"], 2));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", dtRow["CorpName"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@MainAchi", dtRow["MainAchi"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@StationName", dtRow["StationName"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dtRow["Memo"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@DutyName", dtRow["DutyName"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@Authenticator", dtRow["Authenticator"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", dtRow["LinkPhone"], -1));
                    pcmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                    pcmd.ExecuteNonQuery();
                    pcmd.Parameters.Clear();

                    iWSNum++;

                }

                // Registration rows are optional and are written only when the incoming table
                // exists and has rows. This is the same condition that controls the delete above.
                if(ds.Tables.Contains("tbRegThing") && ds.Tables["tbRegThing"].Rows.Count>0)
                {
                    //保存执业资格注册专业
                    foreach (DataRow dtRow in ds.Tables["tbRegThing"].Rows)
                    {
                        string strRegEngineerTypeNum = "";
                        // The incoming SpecialtyTypeNum is mapped to a RegEngineerTypeNum through
                        // the dictionary table. A row with no match is skipped without an error,
                        // so fewer rows may be written than were supplied.
                        pcmd.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                        pcmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyTypeNum", dtRow["SpecialtyTypeNum"].ToString(), -1));
                        o = pcmd.ExecuteScalar();
                        pcmd.Parameters.Clear();
                        if (o != null && o != DBNull.Value) strRegEngineerTypeNum = o.ToString(); else continue;
                        strSql = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,GetCertDate,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@GetCertDate,@AvailabilityDate,1)";
                        pcmd.CommandText = strSql;
                        pcmd.Parameters.Clear();
                        pcmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", strUserNum, -1));
                        pcmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", strRegEngineerTypeNum, -1));
                        // Incoming column names differ from the target columns. CertNum goes to
                        // RegCertNum, StampNum to RegSealNum, AwardDate to GetCertDate and
                        // RegValidDate to AvailabilityDate.
                        pcmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dtRow["CertNum"], -1));
                        pcmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dtRow["StampNum"], -1));
                        pcmd.Parameters.Add(m_UserInfo.CreateParamter("@GetCertDate", dtRow["AwardDate"], 2));
                        pcmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", dtRow["RegValidDate"], 2));
                        pcmd.ExecuteNonQuery();
                        pcmd.Parameters.Clear();
                    }
                }

                // The commit comes only after every delete and insert has succeeded. Any exception
                // before it rolls back all of them together, including the deletes of the matched
                // user's rows.
                pTran.Commit();
                return true;
            }
            catch (Exception Err)
            {
                // pTran is still null if CreateCommand or BeginTransaction threw, so the rollback
                // is skipped in that case.
                if (pTran != null) pTran.Rollback();
                strErrMsg = Err.Message;
                return false;
            }
            finally
            {
                // The finally block runs on success and on failure. It releases the command and
                // transaction before closing the connection, then disposes the adapter and the
                // schema table.
                if (pcmd != null) pcmd.Dispose();
                if (pTran != null) pTran.Dispose();
                m_UserInfo.CloseConnection();
                pTran = null;
                pcmd = null;
                if (pda != null) pda.Dispose();
                pda = null;
                if (dt != null) dt.Dispose();
                dt = null;
            }
        }

        /// <summary>
        /// Fills one DataSet with shared dictionary tables, the rows for report
        /// strAptitudeKindNum/strReportNum, and the people tables whose shape depends on the kind
        /// number. Returns null with strErrMsg set on any failure. strEconTypeNum receives
        /// ECONTYPENUM from tbCorpBasicInfo.
        /// </summary>
        public DataSet ReadReportImageDataSet(string strAptitudeKindNum, string strReportNum, out string strEconTypeNum, out string strErrMsg)
        {
            strErrMsg = "";
            strEconTypeNum = "";

            BelralinCommand pcmd = null;
            BelralinDataAdapter pda = null;
            DataSet ds = null;
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                pcmd = m_UserInfo.CreateCommand();

                pda = m_UserInfo.CreateDataAdapter(pcmd);
                ds = new DataSet();

                pda.SelectCommand.CommandText = "select * from tbImageSign";
                m_UserInfo.DataAdapterFill(pda, ds, "tbImageSign");

                pda.SelectCommand.CommandText = "select ECONTYPENUM from tbCorpBasicInfo";
                // ExecuteScalar reads the first row only. If tbCorpBasicInfo is empty, the result
                // is null and ToString throws, so the method returns null with the exception
                // message.
                strEconTypeNum = pda.SelectCommand.ExecuteScalar().ToString();


                pda.SelectCommand.CommandText = "select * from tbUserImageKindDic";
                m_UserInfo.DataAdapterFill(pda, ds, "tbUserImageKindDic");

                // The kind number is parsed before it is placed in the SQL text, so "002" becomes
                // 2. A non-numeric value throws and the method returns null.
                pda.SelectCommand.CommandText = "select * from tbReportImageGroupDic where ApKindNum=" + int.Parse(strAptitudeKindNum).ToString();
                m_UserInfo.DataAdapterFill(pda, ds, "tbReportImageGroupDic");

                // The parameter is added once and stays on the shared select command for every
                // later query that uses @ReportNum. It has to be added before the first of those
                // queries runs.
                pda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strReportNum, -1));

                pda.SelectCommand.CommandText = "select * from tbReportManage where ID=@ReportNum";
                m_UserInfo.DataAdapterFill(pda, ds, "tbReportManage");

                // The detail rows are joined to their image metadata but exclude the img column.
                // The img and thumbnail columns are added empty at the end, and ReadImageContent
                // supplies the bytes for a single ReportImageDetailID.
                pda.SelectCommand.CommandText = "select A.id,A.ReportNum,A.ReportImageID,B.ImageSignNum,B.Name,B.UserNum,B.UserName,B.IDCard,B.IDCardType,B.ImgIndex,B.createdate,B.ImgType,B.ImgVer,B.UserType,B.ReportImageDetailID from tbReportDetail A inner join tbReportImageDetail B on A.ReportImageID=B.ReportImageID where A.ReportNum=@ReportNum";
                m_UserInfo.DataAdapterFill(pda, ds, "tbReportDetail");

                pda.SelectCommand.CommandText = "select * from tbReportDetail where ReportNum=@ReportNum";
                m_UserInfo.DataAdapterFill(pda, ds, "tbReportDetail2");

                // This table is not filtered by report, so it returns metadata for every image
                // detail row.
                pda.SelectCommand.CommandText = "select ReportImageDetailID,ReportImageID,ImageSignNum,Name,UserNum,UserName,IDCard,IDCardType,ImgIndex,createdate,ImgType,ImgVer,UserType from tbReportImageDetail";
                m_UserInfo.DataAdapterFill(pda, ds, "tbReportImageDetail");

                // Kind "004" reads people from the YTH_ tables, and every other kind reads them
                // from the tbAptitude tables. Each query aliases its columns to UserNum, UserName,
                // IDCard and IDCardType so the people tables share one shape. IDCardType comes
                // from a left join to tbUserInfo and is null when no user row matches.
                if (strAptitudeKindNum != "004")
                {
                    pda.SelectCommand.CommandText = "select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.TechNum=C.UserNum where A.Row_GUID=@ReportNum order by B.UserName";
                    m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_NotReg");

                    // Kind "002" also gets the TechType=12 list. Because "002" is not "005", it
                    // then takes the else branch below and gets the KTechType 13 and 14 lists.
                    if (strAptitudeKindNum == "002")
                    {
                        pda.SelectCommand.CommandText = "select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.TechNum=C.UserNum where A.Row_GUID=@ReportNum and B.TechType=12 order by B.UserName";
                        m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_SheJiZongHeTechUser");
                    }
                    // Kind "005" stores the same TechType=12 query under a different table name.
                    // It fills the _13 and _14 tables from KTechType=15, split by the two
                    // E.NodeName literals, rather than from KTechType 13 and 14.
                    if (strAptitudeKindNum == "005")
                    {
                        pda.SelectCommand.CommandText = "select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.TechNum=C.UserNum where A.Row_GUID=@ReportNum and B.TechType=12 order by B.UserName";
                        m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_KanChaTechWorker");

                        pda.SelectCommand.CommandText = "select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.Row_GUID=@ReportNum and D.KTechType=15 and E.NodeName='主导专业' order by B.UserName";
                        m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_NotReg_13");

                        pda.SelectCommand.CommandText = "select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.Row_GUID=@ReportNum and D.KTechType=15 and E.NodeName='非主导专业' order by B.UserName";
                        m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_NotReg_14");
                    }
                    else
                    {
                        pda.SelectCommand.CommandText = "select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.Row_GUID=@ReportNum and D.KTechType=13 order by B.UserName";
                        m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_NotReg_13");

                        pda.SelectCommand.CommandText = "select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.Row_GUID=@ReportNum and D.KTechType=14 order by B.UserName";
                        m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_NotReg_14");
                    }
                    // The registered-people list uses RegNum as UserNum and runs for every kind
                    // other than "004".
                    pda.SelectCommand.CommandText = "select distinct B.RegNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.RegNum=C.UserNum where A.Row_GUID=@ReportNum order by B.UserName";
                    m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_Reg");
                    pda.SelectCommand.CommandText = "select distinct B.TechNum as UserNum,B.UserName,B.IDCard,C.IdTypeNum as IDCardType from tbAptitudeBasicInfo A inner join tbAptitudeTech B on A.AptitudeNum=B.AptitudeNum inner join tbUserOwner D on (B.AptitudeNum=D.AptitudeNum and B.TechNum=D.TechNum) inner join tbTradeComp E on (D.AptitudeNum=E.AptitudeNum and D.TradeCompNum=E.TradeCompNum) left join tbUserInfo C on B.TechNum=C.UserNum where A.Row_GUID=@ReportNum and D.KTechType=11 order by B.UserName";
                    m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_TechMan");
                    // This row links to tbUserInfo by person name rather than number, so UserNum,
                    // IDCard and IDCardType are null when no user has that exact name.
                    pda.SelectCommand.CommandText = "select t.UserNum,A.CoprCMan as UserName,t.IDCard,t.IdTypeNum as IDCardType from tbAptitudeBasicInfo A left join tbUserInfo t on A.CoprCMan=t.UserName where A.Row_GUID=@ReportNum";
                    m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_CorpCMan");
                }
                else
                {
                    pda.SelectCommand.CommandText = "select distinct B.UserNum,B.UserName,B.IdCard,C.IdTypeNum as IDCardType from YTH_AptitudeBasicInfo A inner join YTH_AptitudeTech B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.UserNum=C.UserNum where A.Row_GUID=@ReportNum order by B.UserName";
                    m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_NotReg");
                    pda.SelectCommand.CommandText = "select distinct B.UserNum,B.UserName,B.IdCard,C.IdTypeNum as IDCardType from YTH_AptitudeBasicInfo A inner join YTH_AptitudeRegPeople B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.UserNum=C.UserNum where A.Row_GUID=@ReportNum order by B.UserName";
                    m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_Reg");

                    pda.SelectCommand.CommandText = "select distinct B.UserNum,B.UserName,B.IdCard,C.IdTypeNum as IDCardType from YTH_AptitudeBasicInfo A inner join YTH_AptitudePM B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo C on B.UserNum=C.UserNum where A.Row_GUID=@ReportNum order by B.UserName";
                    m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_PM");

                    // Only managers with UserType 2 are included, and they too are matched to
                    // tbUserInfo by name.
                    pda.SelectCommand.CommandText = "select t.UserNum,B.UserName,t.IDCard,t.IdTypeNum as IDCardType from YTH_AptitudeBasicInfo A inner join YTH_AptitudeManager B on A.AptitudeNum=B.AptitudeNum left join tbUserInfo t on B.UserName=t.UserName where A.Row_GUID=@ReportNum and B.UserType=2";
                    m_UserInfo.DataAdapterFill(pda, ds, "tbUserInfo_TechMan");
                }

                // These byte[] columns start empty in each row.
                ds.Tables["tbReportDetail"].Columns.Add("img", typeof(byte[]));
                ds.Tables["tbReportDetail"].Columns.Add("thumbnail", typeof(byte[]));
                return ds;
            }
            catch (Exception Err)
            {
                strErrMsg = Err.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (pcmd != null) pcmd.Dispose();
                pcmd = null;
                m_UserInfo.CloseDbDataAdapter(pda);
                pda = null;
                ds = null;

                // The connection is closed on both the success and the failure path.
                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Fills only the joined report-detail table for one report, with the same query and the
        /// same added image columns as ReadReportImageDataSet. Returns the table itself rather than
        /// the DataSet, or null with strErrMsg set on failure.
        /// </summary>
        public DataTable ReadReportImageDataSet2(string strReportNum, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand pcmd = null;
            BelralinDataAdapter pda = null;
            DataSet ds = null;
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                pcmd = m_UserInfo.CreateCommand();

                pda = m_UserInfo.CreateDataAdapter(pcmd);
                ds = new DataSet();

                pda.SelectCommand.CommandText = "select A.id,A.ReportNum,A.ReportImageID,B.ImageSignNum,B.Name,B.UserNum,B.UserName,B.IDCard,B.IDCardType,B.ImgIndex,B.createdate,B.ImgType,B.ImgVer,B.UserType,B.ReportImageDetailID from tbReportDetail A inner join tbReportImageDetail B on A.ReportImageID=B.ReportImageID where A.ReportNum=@ReportNum";
                // The parameter can be added after CommandText is set, because both are read only
                // when the fill runs.
                pda.SelectCommand.Parameters.Add(m_UserInfo.CreateParamter("@ReportNum", strReportNum, -1));
                m_UserInfo.DataAdapterFill(pda, ds, "tbReportDetail");

                ds.Tables["tbReportDetail"].Columns.Add("img", typeof(byte[]));
                ds.Tables["tbReportDetail"].Columns.Add("thumbnail", typeof(byte[]));
                return ds.Tables["tbReportDetail"];
            }
            catch (Exception Err)
            {
                strErrMsg = Err.Message;
                return null;
            }
            finally
            {
                if (ds != null) ds.Dispose();
                if (pcmd != null) pcmd.Dispose();
                pcmd = null;
                m_UserInfo.CloseDbDataAdapter(pda);
                pda = null;
                ds = null;

                m_UserInfo.CloseConnection();
            }
        }

        /// <summary>
        /// Returns the stored img bytes for one ReportImageDetailID. The result is null when no row
        /// matches, when the value is NULL, or when an error occurs. Only in the error case is
        /// strErrMsg non-empty, which is how a caller tells the cases apart.
        /// </summary>
        public byte[] ReadImageContent(string strReportImageDetailID, out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand pcmd = null;
            if (!m_UserInfo.InitConnection(out strErrMsg)) return null;
            try
            {
                pcmd = m_UserInfo.CreateCommand();

                pcmd.CommandText = "select img from tbReportImageDetail where ReportImageDetailID=@ReportImageDetailID";
                pcmd.Parameters.Add(m_UserInfo.CreateParamter("@ReportImageDetailID", strReportImageDetailID, -1));
                object o = pcmd.ExecuteScalar();
                // The cast expects the img column to hold binary data. Any other type throws and
                // the catch returns null.
                if (o != null && o != DBNull.Value) return (byte[])o; else return null;
            }
            catch (Exception Err)
            {
                strErrMsg = Err.Message;
                return null;
            }
            finally
            {
                if (pcmd != null) pcmd.Dispose();
                pcmd = null;

                // The connection is closed here whether the read succeeded or failed.
                m_UserInfo.CloseConnection();
            }
        }
    }
}
