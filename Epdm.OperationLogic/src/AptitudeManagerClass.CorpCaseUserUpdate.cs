/*
 * Copies a downloaded DataSet of company personnel, engineer registrations and company
 * certificates into local tables, with all statements in one database transaction on the
 * m_UserInfo connection. Both public methods take the same path. They open the connection, create
 * one command, begin a transaction and bind it to the command, then run three sections in order:
 * users (tbUserInfo), registrations (tbRegThing) and certificates (tbCorpCertInfo with its
 * tbCertListInfo rows). Each section first clears a marker flag on existing rows, then matches
 * incoming rows to existing ones, updating matches and inserting the rest with numbers counted up
 * from the table's current maximum. Any exception rolls everything back and comes back as false
 * plus the message, and the finally block always disposes the command and transaction and closes
 * the connection.
 */
using System;
using System.Data;

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        /// <summary>
        /// Returns true only after the transaction commits. It returns false with strErrMsg set
        /// when the connection cannot be opened or when any statement or conversion throws. The
        /// DataSet must contain the tables tbUserInfo, tbRegUserDetail, tbCorpCertInfoNew and
        /// tbCertListInfoNew. If one is missing, the indexer returns null, the resulting
        /// NullReferenceException is caught, and the whole batch is rolled back.
        /// </summary>
        public bool UpdateCorpCaseUserAndRegUserInfo(System.Data.DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinTransaction transaction = null;
            string s = "";
            string strCommand = "";
            string strCommandParam = "";
            string strCommandSelect = "";

            // The connection is opened before the try block, so a failure here returns at once
            // with InitConnection's message, and the finally block's CloseConnection is not
            // reached.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                cmd = m_UserInfo.CreateCommand();
                transaction = m_UserInfo.BeginTransaction();

                // The single command object is reused for every statement below, with CommandText
                // and Parameters replaced each time. Because it is bound to the transaction, every
                // update, insert and delete commits or rolls back together.
                cmd.Transaction = transaction;

                // Resets the markers on every user so that, after a successful run, IsSelect=1
                // appears only on users updated or inserted by this batch. On rollback the old
                // markers come back.
                cmd.CommandText = "update tbUserInfo set IsBackUp=null,IsSelect=null";
                cmd.ExecuteNonQuery();

                // Next free UserNum for inserted users. An empty table makes Max return NULL, so
                // the value stays 1. If the current maximum is 41, the first new user gets 42.
                int intMaxNum = 1;
                cmd.CommandText = "select Max(UserNum) from tbUserInfo";
                object objMax = cmd.ExecuteScalar();
                if (objMax != null && objMax != DBNull.Value && objMax.ToString().Trim() != "")
                    intMaxNum = int.Parse(objMax.ToString()) + 1;

                // Column names are spliced into the insert text further down, so each one is
                // checked first. A single name that fails IsPlainColumnName throws, and the
                // exception handler rolls back and returns false before any row is processed.
                foreach (DataColumn dc in ds.Tables["tbUserInfo"].Columns)
                {
                    if (!IsPlainColumnName(dc.ColumnName))
                        throw new ArgumentException("Invalid column name: " + dc.ColumnName);
                }

                foreach(DataRow dr in ds.Tables["tbUserInfo"].Rows)
                {
                    // IDTypeNum must parse as an int, otherwise FormatException aborts the whole
                    // batch. Prefixing "00" to the parsed number gives "001" for 1 or "01", and
                    // "0012" for 12, so only a type of exactly 1 takes the two-form ID branch.
                    s = dr["IDTypeNum"].ToString();
                    s = "00" + int.Parse(s).ToString();
                    string strIDCard1 = "";
                    string strIDCard2 = "";
                    if (s == "001")
                    {
                        // For type 1, both the ID as given and its ConvertIDCard form are used, so
                        // the lookup matches a stored row in either form. An 18-character ID goes
                        // into IDCard2 unchanged and its converted form into IDCard1; any other
                        // length is reversed.
                        if (dr["IDCard"].ToString().Trim().Length == 18)
                        {
                            strIDCard1 = ConvertIDCard(dr["IDCard"].ToString().Trim());
                            strIDCard2 = dr["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strIDCard1 = dr["IDCard"].ToString().Trim();
                            strIDCard2 = ConvertIDCard(dr["IDCard"].ToString().Trim());
                        }
                    }
                    else
                    {
                        // Other ID types are matched only on the raw trimmed value in IDCard2.
                        // IDCard1 stays an empty string, so a stored row with the same name and an
                        // empty IDCard also counts as a match.
                        strIDCard2 = dr["IDCard"].ToString().Trim();
                    }

                    // A user counts as existing when the name equals and IDCard equals either
                    // form. count(*) always returns a number, so the int.Parse below does not see
                    // NULL.
                    cmd.CommandText = "Select count(*) from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard1, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard2, -1));
                    object objCount = cmd.ExecuteScalar();
                    // An existing user is not re-inserted. All matching rows get IsBackUp set from
                    // CaseStatusNum and IsSelect=1, and intMaxNum is not advanced for them.
                    if (int.Parse(objCount.ToString()) > 0)
                    {
                        cmd.CommandText = "update tbUserInfo set IsBackUp=@IsBackUp,IsSelect=1 where (IDCard=@IDCard1 or IDCard=@IDCard2) and UserName=@UserName";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard1, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard2, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                        cmd.ExecuteNonQuery();
                        continue;
                    }

                    // Insert template: {0} takes the column list and {1} the matching parameter
                    // list. IsBackUp, IsSelect=1 and DepartNum=-1 are always appended after them.
                    strCommand = "insert into tbUserInfo({0},IsBackUp,IsSelect,DepartNum) values({1},@IsBackUp,1,-1)";
                    strCommandParam = "";
                    strCommandSelect = "";
                    // First pass builds both lists from the DataTable's columns. It skips eleven
                    // names (compared case-insensitively) that have no place in tbUserInfo. The
                    // second pass below must skip exactly the same names in the same order, or
                    // placeholders and parameters stop lining up.
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (string.Compare(dc.ColumnName, "ServerUserNum", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "UserID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CaseStatusNum", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CaseDate", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "ProvinceCensorID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CityCensorID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpName", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpCode", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "IsRegUser", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "ReceiveDate", true) == 0)
                            continue;
                        
                        // Memo is written as a bracketed identifier; every other column name is
                        // written upper-cased as it stands.
                        if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                            strCommandSelect += ",[" + dc.ColumnName.ToUpper() + "]";
                        else
                            strCommandSelect += "," + dc.ColumnName.ToUpper();
                        // Each placeholder is "@" plus the upper-cased column name. The second
                        // pass builds the same names, which is how values find their placeholders.
                        strCommandParam += ",@" + dc.ColumnName.ToUpper();
                    }
                    // Removes the leading comma. If every column were skipped, both strings would
                    // be empty, Substring(1) would throw ArgumentOutOfRangeException, and the
                    // batch would roll back.
                    strCommandSelect = strCommandSelect.Substring(1);
                    strCommandParam = strCommandParam.Substring(1);

                    // Example: columns UserName, Memo and CaseDate give "insert into
                    // tbUserInfo(USERNAME,[MEMO],IsBackUp,IsSelect,DepartNum)
                    // values(@USERNAME,@MEMO,@IsBackUp,1,-1)", because CaseDate is skipped.
                    strCommand = string.Format(strCommand, strCommandSelect, strCommandParam);

                    cmd.CommandText = strCommand;
                    cmd.Parameters.Clear();

                    // Columns whose incoming values are passed through GetEIDicNum before insert.
                    // The test is a substring Contains on this comma-joined text, so any
                    // upper-cased column name found inside it, such as TITLENUM within
                    // TECHTITLENUM, takes the same path.
                    string strSelectC = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                    // Second pass over the same columns, this time adding one parameter per
                    // placeholder built above.
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (string.Compare(dc.ColumnName, "ServerUserNum", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "UserID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CaseStatusNum", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CaseDate", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "ProvinceCensorID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CityCensorID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpName", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpCode", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "IsRegUser", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "ReceiveDate", true) == 0)
                            continue;
                        // The third argument to CreateParamter is 1 for byte[] columns, 2 for
                        // DateTime columns and -1 for everything else. This same convention is
                        // used for every parameter in the file.
                        if (dc.DataType == typeof(byte[]))
                        {
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));

                        }
                        else if (dc.DataType == typeof(DateTime))
                        {
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                        }
                        else
                        {
                            // Any incoming UserNum value is ignored and replaced by the running
                            // counter. With a current maximum of 41 and two new users, they
                            // receive 42 and 43.
                            if (dc.ColumnName.ToUpper() == "USERNUM")
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), intMaxNum, -1));
                            }
                            else if (strSelectC.Contains(dc.ColumnName.ToUpper()))
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), GetEIDicNum(dr[dc.ColumnName].ToString()), -1));
                            }
                            else
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                            }
                        }
                    }
                    // IsBackUp is not among the table's columns in the lists, so it is bound
                    // separately from CaseStatusNum, the same way the update branch does it.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));

                    cmd.ExecuteNonQuery();
                    // Advances only after an insert, so numbers stay consecutive across inserted
                    // rows no matter how many updates fall between them.
                    intMaxNum++;
                }

                // Registration rows: find the local user, map the specialty to an engineer type,
                // then mark the existing tbRegThing row or insert a new one. Rows that cannot be
                // resolved are skipped without error.
                foreach (DataRow dr in ds.Tables["tbRegUserDetail"].Rows)
                {
                    string strIDCard1 = "";
                    string strIDCard2 = "";
                    string UserNum = "";
                    string RegEngineerTypeNum = "";
                    // PersonIDCard is always given the two-form treatment here; there is no
                    // ID-type check as in the user section.
                    if (dr["PersonIDCard"].ToString().Trim().Length == 18)
                    {
                        strIDCard1 = ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                        strIDCard2 = dr["PersonIDCard"].ToString().Trim();
                    }
                    else
                    {
                        strIDCard1 = dr["PersonIDCard"].ToString().Trim();
                        strIDCard2 = ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                    }

                    // Users inserted earlier in this same transaction are visible here, so
                    // registrations for brand-new users resolve. If several users match,
                    // ExecuteScalar takes the UserNum from the first returned row.
                    cmd.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard1, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard2, -1));
                    object objCount = cmd.ExecuteScalar();
                    if (objCount != null && objCount != DBNull.Value && objCount.ToString().Trim() != "")
                    {
                        UserNum = objCount.ToString();
                    }
                    else
                    {
                        // No matching local user: this registration row is skipped and processing
                        // continues.
                        continue;
                    }

                    // Maps SpecialtyTypeNum to RegEngineerTypeNum. Unlike the user lookup, only
                    // null and DBNull are treated as missing here.
                    cmd.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyTypeNum", dr["SpecialtyTypeNum"], -1));
                    objCount = cmd.ExecuteScalar();
                    if (objCount!=null && objCount!=DBNull.Value)
                        RegEngineerTypeNum = objCount.ToString();
                    else
                    {
                        continue;
                    }

                    cmd.CommandText = "Select count(*) from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", UserNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));
                    objCount = cmd.ExecuteScalar();
                    // An existing registration for this user and engineer type is only flagged
                    // IsDownRegUser=1; its certificate, seal and date columns are left as stored.
                    if (int.Parse(objCount.ToString()) > 0)
                    {
                        cmd.CommandText = "update tbRegThing set IsDownRegUser=1 where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", UserNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));
                        cmd.ExecuteNonQuery();
                        continue;
                    }


                    // A new registration is inserted already flagged IsDownRegUser=1, with both
                    // dates bound using type code 2.
                    strCommand = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,GetCertDate,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@GetCertDate,@AvailabilityDate,1)";
                    

                    cmd.CommandText = strCommand;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", UserNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["CertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["StampNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GetCertDate", dr["AwardDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", dr["RegValidDate"], 2));

                    cmd.ExecuteNonQuery();
                }

                // Clears IsDownload on every certificate so that only certificates written by this
                // batch carry IsDownload=1 once it commits.
                cmd.CommandText = "update tbCorpCertInfo set IsDownload=null";
                cmd.ExecuteNonQuery();
                strCommandSelect = "";
                // Separate running counters for new certificate numbers and new list numbers. Each
                // starts at the table's maximum plus one, or at 1 when the table is empty.
                int CertNum = 1;
                int CertListNum = 1;
                cmd.CommandText = "select Max(CertNum) from tbCorpCertInfo";
                objMax = cmd.ExecuteScalar();
                if (objMax != null && objMax != DBNull.Value && objMax.ToString().Trim() != "")
                    CertNum = int.Parse(objMax.ToString()) + 1;

                cmd.CommandText = "select Max(CertListNum) from tbCertListInfo";
                objMax = cmd.ExecuteScalar();
                if (objMax != null && objMax != DBNull.Value && objMax.ToString().Trim() != "")
                    CertListNum = int.Parse(objMax.ToString()) + 1;

                // Each incoming certificate replaces any stored certificate with the same
                // CertCode, together with its list rows.
                foreach (DataRow dr in ds.Tables["tbCorpCertInfoNew"].Rows)
                {
                    int CertNumTemp = -1;
                    cmd.CommandText = "Select CertNum from tbCorpCertInfo where CertCode=@CertCode";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"].ToString(), -1));
                    objMax = cmd.ExecuteScalar();
                    // The list rows are deleted before their parent certificate row. The stored
                    // CertNum is then reused for the re-insert, so the certificate keeps its
                    // number and the CertNum counter is not consumed.
                    if (objMax != null && objMax != DBNull.Value && objMax.ToString().Trim() != "")
                    {
                        cmd.CommandText = "delete from tbCertListInfo where CertNum=" + objMax.ToString();
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbCorpCertInfo where CertNum=" + objMax.ToString();
                        cmd.ExecuteNonQuery();

                        CertNumTemp = int.Parse(objMax.ToString());
                    }
                    else
                    {
                        // A new CertCode takes the next counter value. With a stored maximum of 7,
                        // two new certificates get 8 and 9.
                        CertNumTemp = CertNum;
                        CertNum++;
                    }

                    // CertTypeNum and TitleLevel pass through GetEIDicNum, and the row is inserted
                    // with IsDownload=1.
                    strCommandSelect = "insert into tbCorpCertInfo(CertNum,CertCode,CertTypeNum,AwardDate,CertEffectDate,AwardDepart,CertTradeRange,IsTempLevel,Memo,TitleLevel,IsDownload) values(@CertNum,@CertCode,@CertTypeNum,@AwardDate,@CertEffectDate,@AwardDepart,@CertTradeRange,@IsTempLevel,@Memo,@TitleLevel,1)";

                    cmd.CommandText = strCommandSelect;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", CertNumTemp, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", GetEIDicNum(dr["CertTypeNum"].ToString()), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", dr["AwardDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr["CertEffectDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", dr["AwardDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", GetEIDicNum(dr["TitleLevel"].ToString()), -1));
                    cmd.ExecuteNonQuery();

                    // Child rows are found in memory through DataTable.Select on ServerCertNum.
                    // Single quotes are doubled so the value stays a literal in the filter
                    // expression; for example A'1 becomes 'A''1'.
                    DataRow[] drs = ds.Tables["tbCertListInfoNew"].Select("ServerCertNum='" + dr["ServerCertNum"].ToString().Replace("'", "''") + "'");
                    if (drs != null && drs.Length > 0)
                    {
                        foreach (DataRow tdr in drs)
                        {
                            // Each list row gets the next CertListNum and the parent's
                            // CertNumTemp. List numbers are never reused, even for a replaced
                            // certificate, because the counter only moves forward.
                            strCommandSelect = "insert into tbCertListInfo(CertListNum,CertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,IsPriTrade,TradeTypeBoundChildMark) values(@CertListNum,@CertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@IsPriTrade,@TradeTypeBoundChildMark)";

                            cmd.CommandText = strCommandSelect;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum", CertListNum, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", CertNumTemp, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", GetEIDicNum(tdr["TradeTypeNum"].ToString()), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", GetEIDicNum(tdr["TradeBoundNum"].ToString()), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", GetEIDicNum(tdr["TitleLevel"].ToString()), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade", tdr["IsPriTrade"], -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeBoundChildMark", tdr["TradeTypeBoundChildMark"], -1));
                            cmd.ExecuteNonQuery();
                            CertListNum++;
                        }
                    }

                }

                // Committed only after all three sections finish. An exception anywhere before
                // this point leaves nothing written, including the flag resets.
                transaction.Commit();
                return true;
            }
            catch (Exception err)
            {
                // Rolls back every statement of the run. The caller gets only the exception
                // message.
                if (transaction != null)
                    transaction.Rollback();
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                // Runs on success, failure and the early returns inside try. The command and
                // transaction are disposed before the connection is closed.
                if (cmd != null)
                    cmd.Dispose();
                if (transaction != null)
                    transaction.Dispose();
                m_UserInfo.CloseConnection();
                transaction = null;
                cmd = null;
            }
        }
        /// <summary>
        /// Runs the same sequence as UpdateCorpCaseUserAndRegUserInfo, with the same return and
        /// rollback rules. The list-row insert in the certificate section names one column fewer in
        /// its column list.
        /// </summary>
        public bool UpdateCorpCaseUserAndRegUserAndCertInfo(System.Data.DataSet ds, out string strErrMsg)
        {
            strErrMsg = "";
            BelralinCommand cmd = null;
            BelralinTransaction transaction = null;
            string s = "";
            string strCommand = "";
            string strCommandParam = "";
            string strCommandSelect = "";

            // Opened before the try block, so a failed open returns immediately and skips the
            // finally block.
            if (!m_UserInfo.InitConnection(out strErrMsg))
            {
                return false;
            }

            try
            {
                cmd = m_UserInfo.CreateCommand();
                transaction = m_UserInfo.BeginTransaction();

                cmd.Transaction = transaction;

                // Clears the user markers; the rows this batch touches set them again below.
                cmd.CommandText = "update tbUserInfo set IsBackUp=null,IsSelect=null";
                cmd.ExecuteNonQuery();

                // Counter for new UserNum values, equal to the stored maximum plus one, or 1 on an
                // empty table.
                int intMaxNum = 1;
                cmd.CommandText = "select Max(UserNum) from tbUserInfo";
                object objMax = cmd.ExecuteScalar();
                if (objMax != null && objMax != DBNull.Value && objMax.ToString().Trim() != "")
                    intMaxNum = int.Parse(objMax.ToString()) + 1;

                // Every incoming column name is validated before any row is written, because the
                // names become part of the insert text.
                foreach (DataColumn dc in ds.Tables["tbUserInfo"].Columns)
                {
                    if (!IsPlainColumnName(dc.ColumnName))
                        throw new ArgumentException("Invalid column name: " + dc.ColumnName);
                }

                foreach (DataRow dr in ds.Tables["tbUserInfo"].Rows)
                {
                    s = dr["IDTypeNum"].ToString();
                    // A type of 1 becomes "001" and selects the two-form ID matching; 12 becomes
                    // "0012" and does not. A non-numeric value throws and aborts the batch.
                    s = "00" + int.Parse(s).ToString();
                    string strIDCard1 = "";
                    string strIDCard2 = "";
                    if (s == "001")
                    {
                        if (dr["IDCard"].ToString().Trim().Length == 18)
                        {
                            strIDCard1 = ConvertIDCard(dr["IDCard"].ToString().Trim());
                            strIDCard2 = dr["IDCard"].ToString().Trim();
                        }
                        else
                        {
                            strIDCard1 = dr["IDCard"].ToString().Trim();
                            strIDCard2 = ConvertIDCard(dr["IDCard"].ToString().Trim());
                        }
                    }
                    else
                    {
                        strIDCard2 = dr["IDCard"].ToString().Trim();
                    }

                    cmd.CommandText = "Select count(*) from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard1, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard2, -1));
                    object objCount = cmd.ExecuteScalar();
                    // A matched user gets updated markers instead of a new row, and the UserNum
                    // counter stays where it is.
                    if (int.Parse(objCount.ToString()) > 0)
                    {
                        cmd.CommandText = "update tbUserInfo set IsBackUp=@IsBackUp,IsSelect=1 where (IDCard=@IDCard1 or IDCard=@IDCard2) and UserName=@UserName";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard1, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard2, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["UserName"].ToString(), -1));
                        cmd.ExecuteNonQuery();
                        continue;
                    }

                    strCommand = "insert into tbUserInfo({0},IsBackUp,IsSelect,DepartNum) values({1},@IsBackUp,1,-1)";
                    strCommandParam = "";
                    strCommandSelect = "";
                    // The column list skips the same eleven names as the parameter loop below; the
                    // two loops must stay in step.
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (string.Compare(dc.ColumnName, "ServerUserNum", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "UserID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CaseStatusNum", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CaseDate", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "ProvinceCensorID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CityCensorID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpName", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpCode", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "IsRegUser", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "ReceiveDate", true) == 0)
                            continue;

                        if (string.Compare(dc.ColumnName, "Memo", true) == 0)
                            strCommandSelect += ",[" + dc.ColumnName.ToUpper() + "]";
                        else
                            strCommandSelect += "," + dc.ColumnName.ToUpper();
                        strCommandParam += ",@" + dc.ColumnName.ToUpper();
                    }
                    // Strips the leading comma from both lists; an empty list throws here.
                    strCommandSelect = strCommandSelect.Substring(1);
                    strCommandParam = strCommandParam.Substring(1);

                    strCommand = string.Format(strCommand, strCommandSelect, strCommandParam);

                    cmd.CommandText = strCommand;
                    cmd.Parameters.Clear();

                    // Values of these columns are translated through GetEIDicNum, matched by
                    // substring within this text.
                    string strSelectC = "TECHTITLENUM,NATIONNUM,EDULEVELNUM,IDTYPENUM,WORKTHINGNUM,CLANNUM";
                    foreach (DataColumn dc in dr.Table.Columns)
                    {
                        if (string.Compare(dc.ColumnName, "ServerUserNum", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "UserID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CaseStatusNum", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CaseDate", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "ProvinceCensorID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CityCensorID", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpName", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "CorpCode", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "IsRegUser", true) == 0)
                            continue;
                        if (string.Compare(dc.ColumnName, "ReceiveDate", true) == 0)
                            continue;
                        if (dc.DataType == typeof(byte[]))
                        {
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 1));

                        }
                        else if (dc.DataType == typeof(DateTime))
                        {
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], 2));
                        }
                        else
                        {
                            // The stored UserNum always comes from the counter, never from the
                            // incoming row.
                            if (dc.ColumnName.ToUpper() == "USERNUM")
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), intMaxNum, -1));
                            }
                            else if (strSelectC.Contains(dc.ColumnName.ToUpper()))
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), GetEIDicNum(dr[dc.ColumnName].ToString()), -1));
                            }
                            else
                            {
                                cmd.Parameters.Add(m_UserInfo.CreateParamter("@" + dc.ColumnName.ToUpper(), dr[dc.ColumnName], -1));
                            }
                        }
                    }
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsBackUp", dr["CaseStatusNum"], -1));

                    cmd.ExecuteNonQuery();
                    // Only inserts consume a UserNum.
                    intMaxNum++;
                }

                // Registration rows whose person or specialty cannot be resolved are skipped;
                // existing ones are only flagged.
                foreach (DataRow dr in ds.Tables["tbRegUserDetail"].Rows)
                {
                    string strIDCard1 = "";
                    string strIDCard2 = "";
                    string UserNum = "";
                    string RegEngineerTypeNum = "";
                    if (dr["PersonIDCard"].ToString().Trim().Length == 18)
                    {
                        strIDCard1 = ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                        strIDCard2 = dr["PersonIDCard"].ToString().Trim();
                    }
                    else
                    {
                        strIDCard1 = dr["PersonIDCard"].ToString().Trim();
                        strIDCard2 = ConvertIDCard(dr["PersonIDCard"].ToString().Trim());
                    }

                    cmd.CommandText = "Select UserNum from tbUserInfo where UserName=@UserName and (IDCard=@IDCard1 or IDCard=@IDCard2)";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", dr["PersonName"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard1", strIDCard1, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard2", strIDCard2, -1));
                    object objCount = cmd.ExecuteScalar();
                    if (objCount != null && objCount != DBNull.Value && objCount.ToString().Trim() != "")
                    {
                        UserNum = objCount.ToString();
                    }
                    else
                    {
                        continue;
                    }

                    cmd.CommandText = "Select RegEngineerTypeNum from tbRegEngineerTypeDic where SpecialtyTypeNum=@SpecialtyTypeNum";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialtyTypeNum", dr["SpecialtyTypeNum"], -1));
                    objCount = cmd.ExecuteScalar();
                    if (objCount != null && objCount != DBNull.Value)
                        RegEngineerTypeNum = objCount.ToString();
                    else
                    {
                        continue;
                    }

                    cmd.CommandText = "Select count(*) from tbRegThing where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", UserNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));
                    objCount = cmd.ExecuteScalar();
                    // An existing user and engineer-type pair keeps its stored details and only
                    // gets IsDownRegUser=1.
                    if (int.Parse(objCount.ToString()) > 0)
                    {
                        cmd.CommandText = "update tbRegThing set IsDownRegUser=1 where UserNum=@UserNum and RegEngineerTypeNum=@RegEngineerTypeNum";
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", UserNum, -1));
                        cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));
                        cmd.ExecuteNonQuery();
                        continue;
                    }


                    strCommand = "insert into tbRegThing(UserNum,RegEngineerTypeNum,RegCertNum,RegSealNum,GetCertDate,AvailabilityDate,IsDownRegUser) values(@UserNum,@RegEngineerTypeNum,@RegCertNum,@RegSealNum,@GetCertDate,@AvailabilityDate,1)";


                    cmd.CommandText = strCommand;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", UserNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", RegEngineerTypeNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegCertNum", dr["CertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegSealNum", dr["StampNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@GetCertDate", dr["AwardDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AvailabilityDate", dr["RegValidDate"], 2));

                    cmd.ExecuteNonQuery();
                }
                // Resets IsDownload so that only certificates from this run end up flagged.
                cmd.CommandText = "update tbCorpCertInfo set IsDownload=null";
                cmd.ExecuteNonQuery();
                strCommandSelect = "";
                int CertNum = 1;
                int CertListNum = 1;
                cmd.CommandText = "select Max(CertNum) from tbCorpCertInfo";
                objMax = cmd.ExecuteScalar();
                if (objMax != null && objMax != DBNull.Value && objMax.ToString().Trim() != "")
                    CertNum = int.Parse(objMax.ToString()) + 1;

                cmd.CommandText = "select Max(CertListNum) from tbCertListInfo";
                objMax = cmd.ExecuteScalar();
                if (objMax != null && objMax != DBNull.Value && objMax.ToString().Trim() != "")
                    CertListNum = int.Parse(objMax.ToString()) + 1;

                foreach (DataRow dr in ds.Tables["tbCorpCertInfoNew"].Rows)
                {
                    int CertNumTemp = -1;
                    cmd.CommandText = "Select CertNum from tbCorpCertInfo where CertCode=@CertCode";
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"].ToString(), -1));
                    objMax = cmd.ExecuteScalar();
                    // A known CertCode has its list rows and its certificate row deleted, then is
                    // re-inserted under the same CertNum.
                    if (objMax != null && objMax != DBNull.Value && objMax.ToString().Trim() != "")
                    {
                        cmd.CommandText = "delete from tbCertListInfo where CertNum=" + objMax.ToString();
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = "delete from tbCorpCertInfo where CertNum=" + objMax.ToString();
                        cmd.ExecuteNonQuery();

                        CertNumTemp = int.Parse(objMax.ToString());
                    }
                    else
                    {
                        // An unknown CertCode takes the next CertNum from the counter.
                        CertNumTemp = CertNum;
                        CertNum++;
                    }

                    strCommandSelect = "insert into tbCorpCertInfo(CertNum,CertCode,CertTypeNum,AwardDate,CertEffectDate,AwardDepart,CertTradeRange,IsTempLevel,Memo,TitleLevel,IsDownload) values(@CertNum,@CertCode,@CertTypeNum,@AwardDate,@CertEffectDate,@AwardDepart,@CertTradeRange,@IsTempLevel,@Memo,@TitleLevel,1)";

                    cmd.CommandText = strCommandSelect;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", CertNumTemp, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertCode", dr["CertCode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTypeNum", GetEIDicNum(dr["CertTypeNum"].ToString()), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDate", dr["AwardDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", dr["CertEffectDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AwardDepart", dr["AwardDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertTradeRange", dr["CertTradeRange"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsTempLevel", dr["IsTempLevel"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevel", GetEIDicNum(dr["TitleLevel"].ToString()), -1));
                    cmd.ExecuteNonQuery();

                    // Child list rows for this certificate are located in the in-memory table by
                    // ServerCertNum, with quotes doubled for the filter.
                    DataRow[] drs = ds.Tables["tbCertListInfoNew"].Select("ServerCertNum='" + dr["ServerCertNum"].ToString().Replace("'", "''") + "'");
                    if (drs != null && drs.Length > 0)
                    {
                        foreach (DataRow tdr in drs)
                        {
                            // Unlike the first method, this column list stops at IsPriTrade and
                            // does not name TradeTypeBoundChildMark.
                            strCommandSelect = "insert into tbCertListInfo(CertListNum,CertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,IsPriTrade) values(@CertListNum,@CertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@IsPriTrade)";

                            cmd.CommandText = strCommandSelect;
                            cmd.Parameters.Clear();
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertListNum", CertListNum, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", CertNumTemp, -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", GetEIDicNum(tdr["TradeTypeNum"].ToString()), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", GetEIDicNum(tdr["TradeBoundNum"].ToString()), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", GetEIDicNum(tdr["TitleLevel"].ToString()), -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@IsPriTrade", tdr["IsPriTrade"], -1));
                            cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeBoundChildMark", tdr["TradeTypeBoundChildMark"], -1));
                            cmd.ExecuteNonQuery();
                            CertListNum++;
                        }
                    }

                }

                // A single commit covers users, registrations and certificates together.
                transaction.Commit();
                return true;
            }
            catch (Exception err)
            {
                if (transaction != null)
                    transaction.Rollback();
                strErrMsg = err.Message;
                return false;
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (transaction != null)
                    transaction.Dispose();
                m_UserInfo.CloseConnection();
                transaction = null;
                cmd = null;
            }
        }

        /// <summary>
        /// Accepts only non-empty names made of letters, digits and underscores.
        /// char.IsLetterOrDigit also accepts non-Latin letters and digits. For example, "IDCard_2"
        /// passes, while "User Name" and "Memo]" fail, as do null and "".
        /// </summary>
        private static bool IsPlainColumnName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return false;
            }
            return true;
        }
    }
}
