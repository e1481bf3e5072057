/*
 * Saves one case and its child records from a DataSet into the database as a single transaction,
 * giving back the case's header ID through strID. It first reads the corporation code and builds a
 * new bar code by adding one to the highest existing counter for the current month, before the
 * transaction starts. Inside the transaction it either inserts a new tbUpfile header or updates
 * the existing one and moves it to a fresh key. It then deletes every child row under the incoming
 * ID and inserts the rows of seven DataSet tables under the final ID. Any exception rolls back,
 * restores strID and returns false with the message.
 */
using System;
using System.Data;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {

        /// <summary>
        /// Returns true once everything has committed, and strID then holds the header ID the rows
        /// were saved under. On a new save that ID is freshly allocated; on an edit it is a
        /// renumbered copy of the incoming ID. ds must contain the tables tbXJCaseAptitude,
        /// tbXJCaseBasicInfo, tbXJCaseCertInfo, tbXJCaseBranchHead, tbXJCaseUser, tbXJCaseProject
        /// and tbXJCaseEquip. A missing table makes Tables[name] return null, and the resulting
        /// exception goes through the rollback path.
        /// </summary>
        public bool SaveXinJiangBranchRecordData(ref string strID , string strUpFileName,string strCaseYear, string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            // Cleared first so that a successful call always leaves an empty message for the
            // caller.
            strErrMsg = "";

            // Kept so the catch block can hand the caller back the ID it passed in, because strID
            // is overwritten during the save.
            string strOldID = strID;
            BelralinTransaction tr = null;
            BelralinCommand cmd = null;
            BelralinDataReader dr = null;
            BelralinDataAdapter da = null;

            object obj = null;
            DataTable dt = null;
            string strTmpUpFileID = "";
            // The ID, type number, timestamp and user are formatted into the text with
            // string.Format, while the file name and city are bound as parameters.
            string sqlupfile = "insert into tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{2}',{3},@OwnerCity)";

            string strSqlCertInfo = "INSERT INTO tbXJCaseCertInfo(AppCertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,CertNum,CertEffectDate,SortNum,CaseNum) values(@AppCertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@CertNum,@CertEffectDate,@SortNum,@CaseNum)"; 
            string strSqlCaseAptitude = "INSERT INTO tbXJCaseAptitude(AppCertNum,TradeTypeNum,TradeBoundNum,TitleLevelNum,CaseNum) values(@AppCertNum,@TradeTypeNum,@TradeBoundNum,@TitleLevelNum,@CaseNum)";
            string strProSql = "insert into tbXJCaseProject(ProjectNum,ProjectType,OpName,ComDate,OpSize,EconDesignBDate,EconDesignEDate,MassResult,BuildCorpName,OpInvest,SGTCensorResult,SortNum,CityNum,CaseNum,StructType)  values(@ProjectNum,@ProjectType,@OpName,@ComDate,@OpSize,@EconDesignBDate,@EconDesignEDate,@MassResult,@BuildCorpName,@OpInvest,@SGTCensorResult,@SortNum,@CityNum,@CaseNum,@StructType)";
            string strEquipPro = "insert into tbXJCaseEquip(EquipNum,EquipName,Spec,EquipCount,Perform,[Memo],SortNum,CaseNum) values(@EquipNum,@EquipName,@Spec,@EquipCount,@Perform,@Memo,@SortNum,@CaseNum)";
            string strSqlCaseUser = "insert into tbXJCaseUser(TechTitleNum,CaseUserNum,UserName,Sex,Age,SpecialityNum,IDCard,SortNum,CaseNum,RegEngineerTypeNum) values (@TechTitleNum,@CaseUserNum,@UserName,@Sex,@Age,@SpecialityNum,@IDCard,@SortNum,@CaseNum,@RegEngineerTypeNum)";
            string strBasicSql = "INSERT INTO tbXJCaseBasicInfo(CaseNum,CaseYear,CorpName,Address,LinkPhone,Postalcode,LicenseNum,RegPrin,OwnerDepart,CorpProperty,LegalMan,LegalManDuty,LegalManTitleName,CorpCMan,CorpCManDuty,CorpCManTitleName,CertLevelCertNum,OwnerCity,XJAddress,XJLinkPhone,XJPostCode,LegalManProxy,LegalManProxyDuty,LegalManProxyTitleName,XJTechMan,XJTechManDuty,XJTechManTitleName,TechManTotle,TechManHighEngineer,TechManEngineer,TechManAssistEngineer,AArchitect,BArchitect,AStruct,BStruct,YanTuEngineer,BarCode,AptitudeContent,DeclareDate,StateNum,PrincipalUnitNum,LegalManPhone,CorpCManPhone,TechManElse,XJLicenseNum,XJDengJiHao,CorpBasicAlter,RegUserAlter,XJLinkMan,Equip1,Equip2,Equip3,Elec1,Elec2,Chemical,CorpCode,CityNum,CityName) VALUES(@CaseNum,@CaseYear,@CorpName,@Address,@LinkPhone,@Postalcode,@LicenseNum,@RegPrin,@OwnerDepart,@CorpProperty,@LegalMan,@LegalManDuty,@LegalManTitleName,@CorpCMan,@CorpCManDuty,@CorpCManTitleName,@CertLevelCertNum,@OwnerCity,@XJAddress,@XJLinkPhone,@XJPostCode,@LegalManProxy,@LegalManProxyDuty,@LegalManProxyTitleName,@XJTechMan,@XJTechManDuty,@XJTechManTitleName,@TechManTotle,@TechManHighEngineer,@TechManEngineer,@TechManAssistEngineer,@AArchitect,@BArchitect,@AStruct,@BStruct,@YanTuEngineer,@BarCode,@AptitudeContent,@DeclareDate,@StateNum,@PrincipalUnitNum,@LegalManPhone,@CorpCManPhone,@TechManElse,@XJLicenseNum,@XJDengJiHao,@CorpBasicAlter,@RegUserAlter,@XJLinkMan,@Equip1,@Equip2,@Equip3,@Elec1,@Elec2,@Chemical,@CorpCode,@CityNum,@CityName)";
            string strHeadSql = "INSERT INTO tbXJCaseBranchHead(UserNum,UserName,BirthDay,Age,Duty,IDCard,LinkPhone,TechTitleName,UserImage,UserType,CaseNum,LinkMobile,RegEngineerTypeName,SexName,NationName) values(@UserNum,@UserName,@BirthDay,@Age,@Duty,@IDCard,@LinkPhone,@TechTitleName,@UserImage,@UserType,@CaseNum,@LinkMobile,@RegEngineerTypeName,@SexName,@NationName)";

            string strCorpCode = "";

            string strCaseBarCode = "";
            string strAddNum = "";
            int iAddNum = 0;
            //获取准入证号
            if (!m_UserInfo.InitConnection(out strErrMsg)) return false;

            // The connection is opened above this try, so if InitConnection fails the method
            // returns before the finally block and CloseConnection is not called.
            try
            {
                cmd = m_UserInfo.CreateCommand();
                // ExecuteScalar returns the first column of the first row. If the table is empty
                // the result is null, and ToString then throws before any transaction exists.
                cmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                obj = cmd.ExecuteScalar();
                strCorpCode = obj.ToString(); 

                // The bar code prefix is the corporation code, then the current local year and
                // month, then the fixed literal "51". A six-digit counter is appended further
                // down.
                strCaseBarCode = strCorpCode + System.DateTime.Now.ToString("yyyyMM") + "51";
                //查询该单位该月分支机构的进京企业最大证号
                cmd.CommandText = "Select Max(BarCode) from tbXJCaseBasicInfo where BarCode like @BarCode";
                cmd.Parameters.Clear();
                // The LIKE pattern matches only bar codes with this month's prefix, so the counter
                // restarts at 000001 each month. Because codes written here all end in a
                // fixed-width six-digit counter, the string maximum gives the highest counter.
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strCaseBarCode + "%", -1));
                obj = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                // An empty result comes back as null or DBNull, which both mean no code exists yet
                // for this prefix this month.
                if(obj == null || obj == DBNull.Value || obj.ToString() == "")
                {
                    strAddNum = "000001";
                }
                else
                {
                    // Worked example: a maximum ending in "000041" gives 41, then 42, then
                    // 1000042, and dropping the first character leaves "000042". Adding 1000000 is
                    // what keeps the leading zeros. If the counter is 999999, the result is
                    // 2000000, which becomes "000000". If the last six characters are not digits,
                    // int.Parse throws.
                    strAddNum = obj.ToString();
                    strAddNum = strAddNum.Substring(strAddNum.Length - 6);
                    iAddNum = int.Parse(strAddNum);
                    iAddNum ++;
                    iAddNum = 1000000 + iAddNum;
                    strAddNum = iAddNum.ToString().Substring(1);
                }
                strCaseBarCode = strCaseBarCode + strAddNum;


                // Assume an edit until the branch below has to create a new header row.
                bool bEdit = true;

 
                // Every command from here on runs on this transaction, so the header change,
                // deletes and inserts commit or roll back together. The bar code lookup above runs
                // outside it.
                tr = m_UserInfo.BeginTransaction();
                cmd.Transaction = tr;

                // An empty ID or "-1" means the case has no header row yet.
                if (strID == "" || strID == "-1")
                {
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    obj = cmd.ExecuteScalar();
                    // The next key is the table maximum plus one: a maximum of 57 gives "58". An
                    // empty table returns DBNull and gives "1".
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        strTmpUpFileID = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strTmpUpFileID = "1";

                    // The type number 10 and the current timestamp are written directly into the
                    // SQL text, with the timestamp quoted as a string.
                    sqlupfile = string.Format(sqlupfile, strTmpUpFileID, 10, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        m_UserInfo.UserID);
                    cmd.CommandText = sqlupfile;
                    cmd.Parameters.Clear();
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();

                    // The new header's key becomes the case number for all the inserts that
                    // follow, and it reaches the caller through the ref parameter.
                    strID = strTmpUpFileID;

                    bEdit = false;
                }

                // This single @CaseNum parameter is reused by all seven deletes. On an edit they
                // remove the old child rows under the incoming ID. On a new save they clear any
                // rows already filed under the new number.
                cmd.Parameters.Clear();
                cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));

                cmd.CommandText = "delete from tbXJCaseAptitude where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from tbXJCaseUser  where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from tbXJCaseEquip where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from tbXJCaseProject where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from tbXJCaseBasicInfo where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from tbXJCaseBranchHead where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "delete from tbXJCaseCertInfo where CaseNum=@CaseNum";
                cmd.ExecuteNonQuery();

                cmd.Parameters.Clear();

                // Runs only for an existing header. These deletes already ran under the old ID, so
                // the renumbering below leaves no child rows pointing at the old number.
                if (bEdit)
                {
                    // Updates the header's date, user, name and city, and sets SENDSUCCESSTIME
                    // back to null.
                    cmd.CommandText = string.Format("update tbUpFile set CreateDate='{1}',UserNum={0},UpfileName=@UpFileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@UpFileNum",
                        m_UserInfo.UserID, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();


                    //更新为新的复制数据
                    cmd.CommandText = "select max(upfileNum) from tbupfile";
                    // This maximum includes the header just updated, so the new key is always
                    // larger than the old one. For example, if the old ID is 12 and the table
                    // maximum is 57, the header becomes 58.
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        strTmpUpFileID = (int.Parse(obj.ToString()) + 1).ToString();
                    else
                        strTmpUpFileID = "1";

                    //修改upfile的主键，从源id更换为新的id
                    cmd.CommandText = string.Format("update  tbupfile set UpFileNum={0} where UpFileNum =@UpFileNum ",
                              strTmpUpFileID);
                    // @UpFileNum still carries the old ID, so the WHERE clause finds the header
                    // row before its key is changed.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UpFileNum", strID, -1));
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();

                    // From here on all inserts use the renumbered key, and the caller receives it
                    // through ref.
                    strID = strTmpUpFileID;
                }

                //保存从复制数据发送的数据
                string strAppCertNum = "";
                DataRow dr1;
                foreach (DataRow row in ds.Tables["tbXJCaseAptitude"].Rows)
                {
                    dr1 = row;
                    // Each row adds "type（bound）level；" with full-width brackets and semicolon, or
                    // "typelevel；" when the bound name is blank. For example, rows A/B/C and
                    // D/blank/E give "A（B）C；DE；".
                    if (dr1["TradeBoundName"].ToString().Trim() != "")
                    {
                        strAppCertNum = strAppCertNum + dr1["TradeTypeName"]
 + "（" + dr1["TradeBoundName"].ToString() + "）" + dr1["TitleLevelName"].ToString() + "；";
                    }
                    else
                    {
                        strAppCertNum = strAppCertNum + dr1["TradeTypeName"]
                                        + dr1["TitleLevelName"].ToString() + "；";
                    }

                    cmd.Parameters.Clear();
                    // The maximum is taken over the whole table, not per case. Each insert runs
                    // before the next query in the same transaction, so the rows get consecutive
                    // numbers.
                    cmd.CommandText = "select max(AppCertNum) from tbXJCaseAptitude";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        row["AppCertNum"] = int.Parse(obj.ToString()) + 1;
                    else
                        row["AppCertNum"] = 1;


                    cmd.CommandText = strSqlCaseAptitude;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", row["AppCertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", row["TradeTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", row["TradeBoundNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", row["TitleLevelNum"], -1));
                    cmd.ExecuteNonQuery();
                }
                // Replaces the final "；" with "。", so the example becomes "A（B）C；DE。". An empty
                // summary is left as it is.
                if (strAppCertNum.Trim() != "")
                {
                    strAppCertNum = strAppCertNum.Substring(0,strAppCertNum.Length-1) + "。";
                }

                // Each basic-info row is inserted with the same case number, bar code and aptitude
                // summary. CaseYear and OwnerCity come from the method arguments rather than from
                // the row.
                foreach (DataRow row1 in ds.Tables["tbXJCaseBasicInfo"].Rows)
                {
                    cmd.Parameters.Clear();

                    cmd.CommandText = strBasicSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseYear", strCaseYear, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpName", row1["CorpName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Address", row1["Address"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", row1["LinkPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Postalcode", row1["Postalcode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LicenseNum", row1["LicenseNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegPrin", row1["RegPrin"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerDepart", row1["OwnerDepart"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpProperty", row1["CorpProperty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalMan", row1["LegalMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManDuty", row1["LegalManDuty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManTitleName", row1["LegalManTitleName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCMan", row1["CorpCMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManDuty", row1["CorpCManDuty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManTitleName", row1["CorpCManTitleName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertLevelCertNum", row1["CertLevelCertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJAddress", row1["XJAddress"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkPhone", row1["XJLinkPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJPostCode", row1["XJPostCode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManProxy", row1["LegalManProxy"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManProxyDuty", row1["LegalManProxyDuty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManProxyTitleName", row1["LegalManProxyTitleName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJTechMan", row1["XJTechMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJTechManDuty", row1["XJTechManDuty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJTechManTitleName", row1["XJTechManTitleName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManTotle", row1["TechManTotle"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManHighEngineer", row1["TechManHighEngineer"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManEngineer", row1["TechManEngineer"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManAssistEngineer", row1["TechManAssistEngineer"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AArchitect", row1["AArchitect"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BArchitect", row1["BArchitect"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AStruct", row1["AStruct"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BStruct", row1["BStruct"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@YanTuEngineer", row1["YanTuEngineer"], -1));
                    // The bar code built before the transaction is used here. If the transaction
                    // rolls back it is not stored, so the next call computes the same counter
                    // again.
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BarCode", strCaseBarCode, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AptitudeContent", strAppCertNum, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@DeclareDate", row1["DeclareDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@StateNum", row1["StateNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@PrincipalUnitNum", row1["PrincipalUnitNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LegalManPhone", row1["LegalManPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCManPhone", row1["CorpCManPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechManElse", row1["TechManElse"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLicenseNum", row1["XJLicenseNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJDengJiHao", row1["XJDengJiHao"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpBasicAlter", row1["CorpBasicAlter"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegUserAlter", row1["RegUserAlter"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@XJLinkMan", row1["XJLinkMan"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Equip1", row1["Equip1"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Equip2", row1["Equip2"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Equip3", row1["Equip3"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Elec1", row1["Elec1"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Elec2", row1["Elec2"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Chemical", row1["Chemical"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CorpCode", row1["CorpCode"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", row1["CityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityName", row1["CityName"], -1));

                    cmd.ExecuteNonQuery();
                }
                #region
                // Certificate rows get their key the same way as aptitude rows, with
                // maximum-plus-one numbering on tbXJCaseCertInfo. The key is also written back
                // into the DataSet row.
                foreach (DataRow row1 in ds.Tables["tbXJCaseCertInfo"].Rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = "select max(AppCertNum) from tbXJCaseCertInfo";
                    obj = cmd.ExecuteScalar();
                    if (obj != null && obj != DBNull.Value && int.Parse(obj.ToString()) > 0)
                        row1["AppCertNum"] = int.Parse(obj.ToString()) + 1;
                    else
                        row1["AppCertNum"] = 1;

                    cmd.CommandText = strSqlCertInfo;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@AppCertNum", row1["AppCertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeTypeNum", row1["TradeTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TradeBoundNum", row1["TradeBoundNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TitleLevelNum", row1["TitleLevelNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertNum", row1["CertNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CertEffectDate", row1["CertEffectDate"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", row1["SortNum"], -1));
                    cmd.ExecuteNonQuery();
                }

                // Branch-head rows are copied column for column. Only CaseNum is replaced, and
                // UserNum is taken from the row as it is.
                foreach (DataRow row1 in ds.Tables["tbXJCaseBranchHead"].Rows)
                {
                    cmd.Parameters.Clear();

                    cmd.CommandText = strHeadSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserNum", row1["UserNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", row1["UserName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BirthDay", row1["BirthDay"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", row1["Age"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Duty", row1["Duty"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", row1["IDCard"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkPhone", row1["LinkPhone"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleName", row1["TechTitleName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserImage", row1["UserImage"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserType", row1["UserType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@LinkMobile", row1["LinkMobile"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeName", row1["RegEngineerTypeName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SexName", row1["SexName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@NationName", row1["NationName"], -1));
                    cmd.ExecuteNonQuery();
                }

                // Staff are numbered 1..n in the order of specialty and then title number. Each
                // number is written back to the DataSet row through the view. SortNum is not a
                // sort key, so writing it does not reorder the view during the loop.
                DataView dv = new DataView(ds.Tables["tbXJCaseUser"]);
                dv.Sort = "SpecialityNum asc,TechTitleNum asc";
                int iIndex = 0;

                foreach (DataRowView drv in dv)
                {
                    iIndex++;
                    drv["SortNum"] = iIndex;

                    cmd.Parameters.Clear();

                    cmd.CommandText = strSqlCaseUser;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseUserNum", drv["CaseUserNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@UserName", drv["UserName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Sex", drv["Sex"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Age", drv["Age"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@RegEngineerTypeNum", drv["RegEngineerTypeNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@TechTitleNum", drv["TechTitleNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SpecialityNum", drv["SpecialityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@IDCard", drv["IDCard"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drv["SortNum"], -1));
                    cmd.ExecuteNonQuery();
                }

                // Projects are numbered 1..n by EconDesignBDate, newest first, and each number is
                // written back to its row before being inserted as SortNum.
                dv = new DataView(ds.Tables["tbXJCaseProject"]);
                dv.Sort = "EconDesignBDate desc";

                iIndex = 0;
                foreach (DataRowView drv in dv)
                {
                    iIndex++;
                    drv["SortNum"] = iIndex;

                    cmd.Parameters.Clear();
                    cmd.CommandText = strProSql;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectNum", drv["ProjectNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ProjectType", drv["ProjectType"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpName", drv["OpName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@ComDate", drv["ComDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpSize", drv["OpSize"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignBDate", drv["EconDesignBDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EconDesignEDate", drv["EconDesignEDate"], 2));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@MassResult", drv["MassResult"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", drv["SortNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@BuildCorpName", drv["BuildCorpName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@OpInvest", drv["OpInvest"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CityNum", drv["CityNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SGTCensorResult", drv["SGTCensorResult"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@StructType", drv["StructType"], -1));

                    cmd.ExecuteNonQuery();
                }
                dv.Dispose();
                dv = null;

                iIndex = 0;
                // Equipment keeps the DataTable's row order. Its SortNum is taken from the counter
                // and sent as a parameter, without being written back to the row.
                foreach (DataRow row1 in ds.Tables["tbXJCaseEquip"].Rows)
                {
                    iIndex++;
                    cmd.Parameters.Clear();

                    cmd.CommandText = strEquipPro;
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipNum", row1["EquipNum"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipName", row1["EquipName"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Spec", row1["Spec"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@EquipCount", row1["EquipCount"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Perform", row1["Perform"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@Memo", row1["Memo"], -1));
                    cmd.Parameters.Add(m_UserInfo.CreateParamter("@SortNum", iIndex, -1));
                    cmd.ExecuteNonQuery();
                }
                #endregion

                // The commit happens only after every delete and insert above has succeeded. Until
                // then none of the header changes are visible.
                tr.Commit();

                return true;

            }
            catch (Exception ex)
            {
                // tr is still null if the failure happened before BeginTransaction, for example
                // during the corporation code or bar code lookup, and then there is nothing to
                // roll back.
                if (tr != null)
                    tr.Rollback();

                // Puts back the caller's original ID so that an ID from a rolled-back header is
                // never returned. Rows changed in ds keep their new AppCertNum and SortNum values.
                strID = strOldID;
                strErrMsg = ex.Message;
                return false;
            }
            finally
            {
                // Runs after both the commit and the rollback returns. It disposes the transaction
                // and the command, then closes the adapter and the connection through m_UserInfo.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                }

                if (tr != null)
                    tr.Dispose();
                if (cmd != null)
                    cmd.Dispose();

                if (dt != null)
                    dt.Dispose();

                cmd = null;
                tr = null;
                dr = null;

                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
            }
        }


    }
}
