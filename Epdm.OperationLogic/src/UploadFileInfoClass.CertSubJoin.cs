/*
 * Saves certificate supplement records and reads submitted applications, using the connection held
 * by m_UserInfo and switching SQL text when its DataType is SQLite. SaveFMAptitudeCertSubJoin
 * works inside one transaction. It creates a tbUpfile row, then a tbAptitudecerTmemo contact row,
 * then one TBAPTITUDECERTSUBJOIN row per input DataRow, all linked by the same upload number. Each
 * new key is the current highest number plus one. GetApplyItemsInfo queries sent applications with
 * their dictionary names and adds two derived columns to each row. Both methods open the
 * connection first and close it in finally, so each call stands alone.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace Epdm.OperationLogic
{
    /// <summary>
    /// 与近几年电子表格上传 dbo.tbUpFile 相关的逻辑类
    /// </summary>
    public partial class UploadFileInfoClass
    {
        /// <summary>
        /// 保存23文件资质正本和增补的信息
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool SaveFMAptitudeCertSubJoin(DataTable dt, string linkMan, string linkPhone, DateTime linkDate, out string strErrMsg)
        {
            // strErrMsg starts empty so that a successful save reports no message; InitConnection
            // below may overwrite it.
            strErrMsg = "";
            // Declared outside the try so the catch can roll back and the finally can dispose
            // whatever was created before a failure.
            BelralinTransaction ts = null;
            BelralinCommand cmd = null;
            string strSqlMemo = "insert into tbAptitudecerTmemo(MemoNum,UpfileNum,LinkMan,LinkPhone,LinkDate) values(@MemoNum,@UpfileNum,@LinkMan,@LinkPhone,@LinkDate)";
            string strSqlSubJoin = "insert into TBAPTITUDECERTSUBJOIN(subJoinNum,UpFileNum,SubJoinreason,SubJoinOriginalCertNum,SubJoinCopyCertNum) values (@subJoinNum,@UpFileNum,@SubJoinreason,@SubJoinOriginalCertNum,@SubJoinCopyCertNum)";
            // Unlike the two statements above, this one is filled in by string.Format rather than
            // parameters; placeholders 2 and 3 sit inside quotes because they become text values.
            string strsql = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum) values({0},{1},'{2}','{3}',{4});";
            // If the connection cannot be opened, the method returns false with InitConnection's
            // message and never enters the try, so the finally block does not run.
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // The transaction starts before the first key lookup and is attached to the
                // command, so every later read and insert shares it. A failure on any row
                // therefore undoes the upload, memo and earlier supplement rows together.
                ts = m_UserInfo.BeginTransaction();
                cmd.Transaction = ts;
                // Reads the current highest upload number. SQL Server uses TOP 1, but SQLite has
                // no TOP and needs LIMIT 1, which is why DataType is checked.
                cmd.CommandText = "select top 1  upfileNum  from tbupfile order by upfileNum desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = "select upfileNum  from tbupfile order by upfileNum desc limit 1";
                object objupfileNum = cmd.ExecuteScalar();
                // The new key is the highest number plus one, or 1 when the table is empty and
                // ExecuteScalar returns null; for example, a highest number of 41 gives 42.
                int upfileNum = 1;
                if (objupfileNum != null)
                    upfileNum = int.Parse(objupfileNum.ToString()) + 1;
                // Fills the insert with the new number, the fixed type number 9, a name made of a
                // label plus the first ten characters of linkDate's default string form, linkDate
                // itself as the creation date, and the user ID; the sixth argument has no
                // placeholder, so string.Format ignores it.
                strsql = string.Format(strsql, upfileNum, 9, "资质正书增补数据" + linkDate.ToString().Substring(0, 10), linkDate, m_UserInfo.UserID, m_UserInfo.UserID);
                cmd.CommandText = strsql;
                cmd.ExecuteNonQuery();
                // The memo key uses the same highest-plus-one scheme, still inside the
                // transaction.
                cmd.CommandText = "select top 1  MemoNum  from tbAptitudecerTmemo order by MemoNum desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = "select MemoNum  from tbAptitudecerTmemo order by MemoNum desc limit 1";
                object objMemoNum = cmd.ExecuteScalar();
                int nMemoNum = 1;
                if (objMemoNum != null)
                    nMemoNum = int.Parse(objMemoNum.ToString()) + 1;
                // Parameters are cleared before each parameterised statement because the same
                // command object is reused for every query in this method.
                cmd.Parameters.Clear();
                cmd.CommandText = strSqlMemo;
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@MemoNum", nMemoNum, -1));
                // The memo row points back to the upload row just inserted through upfileNum; the
                // supplement rows below carry the same number, which ties all three tables
                // together.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpfileNum", upfileNum, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMan", linkMan, -1));
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", linkPhone, -1));
                // linkDate is stored as its default string form rather than as a date value.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkDate", linkDate.ToString(), -1));
                cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                cmd.CommandText = "select top 1  subJoinNum  from TBAPTITUDECERTSUBJOIN order by subJoinNum desc ";
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                    cmd.CommandText = "select subJoinNum  from TBAPTITUDECERTSUBJOIN order by subJoinNum desc limit 1";
                object objsubJoinNum = cmd.ExecuteScalar();
                // Unlike the two keys above, this one is not advanced here; the loop increments it
                // before each insert, so with a highest number of 7 and three rows the new rows
                // get 8, 9 and 10.
                int nsubJoinNum = 1;
                if (objsubJoinNum != null)
                    nsubJoinNum = int.Parse(objsubJoinNum.ToString());
                // Each row of dt must have SubJoinreason, SubJoinOriginalCertNum and
                // SubJoinCopyCertNum columns. Values are stored as their ToString text, so DBNull
                // becomes an empty string. An empty dt still commits the upload and memo rows.
                foreach (DataRow row in dt.Rows)
                {
                    nsubJoinNum++;
                    cmd.Parameters.Clear();
                    cmd.CommandText = strSqlSubJoin;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@subJoinNum", nsubJoinNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", upfileNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SubJoinreason", row["SubJoinreason"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SubJoinOriginalCertNum", row["SubJoinOriginalCertNum"].ToString(), -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SubJoinCopyCertNum", row["SubJoinCopyCertNum"].ToString(), -1));
                    cmd.ExecuteNonQuery();
                }
                // Commits only after every row has been inserted; any exception skips this and
                // goes to the rollback.
                ts.Commit();
                return true;
            }
            catch (Exception exp)
            {
                // ts is null when CreateCommand or BeginTransaction itself threw, and then there
                // is nothing to roll back.
                if (ts != null)
                    ts.Rollback();
                strErrMsg = exp.Message;
                return false;
            }
            finally
            {
                // Runs after both the return true and the catch's return false, so the
                // transaction, command and connection are released in every outcome that got past
                // InitConnection.
                if (ts != null)
                    ts.Dispose();
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                ts = null;
                m_UserInfo.CloseConnection();
            }
        }


        /// <summary>
        ///获取表格数据
        /// </summary>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public DataTable GetApplyItemsInfo(out string strErrMsg)
        {
            DataTable dtFMTmp = null;
            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            // Returns null with InitConnection's message when the connection cannot be opened, so
            // callers must treat null as failure.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return null;
            try
            {
                string strSql = "";
                dtFMTmp = new DataTable();
                strErrMsg = "";
                // Selects distinct applications whose upload row has the AptitudeNum as its upload
                // number, a non-empty SendType, upload type 0 and a 36-character BarCode, with the
                // newest SendSuccessTime first. SpecQuality is selected as an empty placeholder
                // and filled in below. The CASE turns ATypeNum codes into display labels and gives
                // empty text for codes it does not list. Left joins keep a row even when a
                // dictionary entry is missing.
                strSql = string.Format(@" select  distinct basic.AptitudeNum,basic.CorpName ,basic.BarCode ,'' SpecQuality,upfile.SendSuccessTime,
 				                                  aptitude.TradeBoundNum,TradeTypeBoundDic.TradeBoundName,TradeTypeDic.TradeTypeNum,TradeTypeDic.TradeTypeName,aptitude.TradeBoundChildName,
                                                  upfile.SendType,CertTitleLevelDic.TitleLevel ,CertTitleLevelDic.TitleLevelName ,aptitude.ATypeNum,basic.AptitudeKindNum,
                                                  AptitudeKindDic.AptitudeKindName,
                                                  case aptitude.ATypeNum when '001' then '核定' 
                                                                        when '002' then '升级' 
                                                                        when '004' then '增项' 
                                                                        when '013' then '延续' 
                                                                        when '005' then '其他' 
                                                                        when '007' then '首次申请' 
                                                                        when '014' then '重新核定' 
                                                                        when '010' then '吸收合并' 
                                                                        when '015' then '整体改制' 
                                                                        when '016' then '换证' 
                                                                        when '012' then '跨省变更' 
                                                                        else            ''     
                                   	                                    end as  ATypeName
                                                 from tbAptitudeBasicInfo basic 
                                                 left join tbAptitudePeople people on basic.AptitudeNum=people.AptitudeNum
                                                 left join Tbaptitude aptitude on aptitude.AptitudeNum=basic.AptitudeNum 
                                                 left join TBUPFILE upfile on upfile.UPFILENUM=basic.AptitudeNum
                                                 left join tbTradeTypeBoundDic TradeTypeBoundDic on TradeTypeBoundDic.TradeBoundNum=aptitude.TradeBoundNum and TradeTypeBoundDic.TradeTypeNum=aptitude.Trade and TradeTypeBoundDic.isnewtradebound='1'
                                                 left join tbTradeTypeDic TradeTypeDic on TradeTypeDic.TradeTypeNum= aptitude.Trade 
                                                 left join tbCertTitleLevelDic CertTitleLevelDic on CertTitleLevelDic.TitleLevel=aptitude.AppLevel
                                                 left join tbAptitudeKindDic AptitudeKindDic on AptitudeKindDic.AptitudeKindNum=basic.AptitudeKindNum
                                                 where (upfile.SendType <> '' and upfile.SendType is not null)   and upfile.UPFILETYPENUM=0 and len(BarCode)=36
                                                 order by upfile.SendSuccessTime desc ");
                // The SQLite text is the same query, except that SQLite spells the string length
                // function length instead of len.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSql = string.Format(@" select  distinct basic.AptitudeNum,basic.CorpName ,basic.BarCode ,'' SpecQuality,upfile.SendSuccessTime,
 				                                  aptitude.TradeBoundNum,TradeTypeBoundDic.TradeBoundName,TradeTypeDic.TradeTypeNum,TradeTypeDic.TradeTypeName,aptitude.TradeBoundChildName,
                                                  upfile.SendType,CertTitleLevelDic.TitleLevel ,CertTitleLevelDic.TitleLevelName ,aptitude.ATypeNum,basic.AptitudeKindNum,
                                                  AptitudeKindDic.AptitudeKindName,
                                                  case aptitude.ATypeNum when '001' then '核定' 
                                                                        when '002' then '升级' 
                                                                        when '004' then '增项' 
                                                                        when '013' then '延续' 
                                                                        when '005' then '其他' 
                                                                        when '007' then '首次申请' 
                                                                        when '014' then '重新核定' 
                                                                        when '010' then '吸收合并' 
                                                                        when '015' then '整体改制' 
                                                                        when '016' then '换证' 
                                                                        when '012' then '跨省变更' 
                                                                        else            ''     
                                   	                                    end as  ATypeName
                                                 from tbAptitudeBasicInfo basic 
                                                 left join tbAptitudePeople people on basic.AptitudeNum=people.AptitudeNum
                                                 left join Tbaptitude aptitude on aptitude.AptitudeNum=basic.AptitudeNum 
                                                 left join TBUPFILE upfile on upfile.UPFILENUM=basic.AptitudeNum
                                                 left join tbTradeTypeBoundDic TradeTypeBoundDic on TradeTypeBoundDic.TradeBoundNum=aptitude.TradeBoundNum and TradeTypeBoundDic.TradeTypeNum=aptitude.Trade and TradeTypeBoundDic.isnewtradebound='1'
                                                 left join tbTradeTypeDic TradeTypeDic on TradeTypeDic.TradeTypeNum= aptitude.Trade 
                                                 left join tbCertTitleLevelDic CertTitleLevelDic on CertTitleLevelDic.TitleLevel=aptitude.AppLevel
                                                 left join tbAptitudeKindDic AptitudeKindDic on AptitudeKindDic.AptitudeKindNum=basic.AptitudeKindNum
                                                 where (upfile.SendType <> '' and upfile.SendType is not null)   and upfile.UPFILETYPENUM=0 and length(BarCode)=36
                                                 order by upfile.SendSuccessTime desc ");
                }
                cmd = m_UserInfo.CreateCommand();
                cmd.CommandText = strSql;
                da = m_UserInfo.CreateDataAdapter(cmd);
                m_UserInfo.DataAdapterFill(da, dtFMTmp);
                // PublicGuid is not in the database; each row gets a fresh Guid, so the same
                // application gets a different value on each call.
                dtFMTmp.Columns.Add("PublicGuid");
                foreach (DataRow row in dtFMTmp.Rows)
                {
                    row["PublicGuid"] = Guid.NewGuid();
                    // A missing bound name, including DBNull from the left join, reads as empty
                    // text, and then SpecQuality is just the trade type name. Otherwise the type,
                    // bound and child names are joined with no separator; for example, type "A",
                    // bound "B" and child "C" give "ABC".
                    if (row["TradeBoundName"].ToString().Length == 0)
                    {
                        row["SpecQuality"] = row["TradeTypeName"].ToString();
                    }
                    else
                        row["SpecQuality"] = row["TradeTypeName"].ToString() + row["TradeBoundName"].ToString() + row["TradeBoundChildName"].ToString();
                }
                return dtFMTmp;
            }
            catch (Exception exp)
            {
                // Any query or fill error is reported through strErrMsg with a null result,
                // matching the connection-failure path.
                strErrMsg = exp.Message;
                return null;
            }
            finally
            {
                if (dtFMTmp != null)
                    dtFMTmp.Dispose();
                // The finally block also runs after the return, disposing the command, releasing
                // the adapter through CloseDbDataAdapter and closing the connection whether or not
                // the query succeeded.
                if (cmd != null)
                    cmd.Dispose();
                cmd = null;
                dtFMTmp = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
        }
    }
}
