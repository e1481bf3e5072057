/*
 * Runs pre-submission checks on a filing record and reports whether it may be sent. The checks
 * cover personal signature-photo filings (Anhui and online review), Beijing company details, the
 * Beijing annual report and duplicate staff. Most methods first turn the record id into an integer
 * literal and load people or company rows from the local database through the caller's command.
 * They then either count matches locally or send a compressed DataSet to a remote service and read
 * a flag from each returned row. A check fails by returning false (or -1) and putting the reason
 * in strErrMsg. Each method overwrites comm.CommandText or the adapter's select text, and each
 * remote service proxy is disposed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Globalization;
using Common;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass
    {

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL string literal, and
        /// turns null into an empty string. For example, O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string value) {
            return ( value ?? "" ).Replace( "'", "''" );
        }

        /// <summary>
        /// Parses the value as a 64-bit integer and prints it back with the invariant culture, so
        /// only a plain signed number reaches the SQL text. For example, " 42" gives "42" and "+5"
        /// gives "5". Non-numeric text, null, or a value outside the long range throws instead of
        /// returning.
        /// </summary>
        private static string ToSqlInteger(string value) {
            return long.Parse( value, NumberStyles.Integer, CultureInfo.InvariantCulture ).ToString( CultureInfo.InvariantCulture );
        }

        //查看已具有主项的技术骨干和注册人员的照片签名是否已上报（安徽）
        public bool CheckIsUploadRegSigPic_AnHui(BelralinCommand comm, string strUpFileTypeNum, string strID, out string strErrMsg) {
            // Checks the local signature-photo table only, with no remote call. Each person counts
            // as filed only when a row with the same name and either card form has IsReported=1.
            strErrMsg = "";
            // This runs before any try block, so a malformed id reaches the caller as an exception
            // rather than as a false result.
            strID = ToSqlInteger( strID );
            string strNotRegSigPic = "";
            BelralinDataAdapter da = null;
            DataTable dt = null;

            da = m_UserInfo.CreateDataAdapter( comm );

            // "20" checks both technical staff and registered people, and "21" checks technical
            // staff only. Any other type skips every query and returns true.
            if( strUpFileTypeNum == "20" ) //省级
            {
                //查询技术骨干
                da.SelectCommand.CommandText = "Select A.UserName,A.IDCard,B.IdTypeNum from AH_DQBranchTechPeople A inner join tbUserInfo B on A.UserNum=B.UserNum " +
                    "where A.RecordNum=" + strID + " and A.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum in ('011','021','030','061','520','521','522','523','524'))";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill( da, dt );
                foreach ( DataRow row in dt.Rows ) {
                    string strCardNum = row["IDCard"].ToString();
                    // The card is matched both as stored and in the form returned by
                    // ConvertIDCard, so a filing kept under the other card form still counts.
                    string sCardNum = ConvertIDCard( strCardNum );
                    comm.CommandText = "select count(*) from ZCRY_tbSigPic where PersonName='" + EscapeSql( row["UserName"].ToString() ) + "' and (PersonCard='" + EscapeSql( strCardNum ) + "' or PersonCard='" + EscapeSql( sCardNum ) + "') and IsReported=1";
                    // The scalar is the row count. Zero means no reported photo exists for this
                    // person, so the name is collected and the loop goes on.
                    if( int.Parse( comm.ExecuteScalar().ToString() ) <= 0 ) {
                        strNotRegSigPic += row["UserName"].ToString() + "，";
                    }
                }
                dt.Dispose();
                dt = null;

                //查询注册人员
                da.SelectCommand.CommandText = "Select A.UserName,A.IDCard from AH_DQBranchRegPeople A where A.RecordNum=" + strID;
                // Registered people are taken for the record with no engineer-type filter, unlike
                // the technical staff query above.
                dt = new DataTable();
                m_UserInfo.DataAdapterFill( da, dt );
                foreach ( DataRow row in dt.Rows ) {
                    string strCardNum = row["IDCard"].ToString();
                    string sCardNum = ConvertIDCard( strCardNum );
                    comm.CommandText = "select count(*) from ZCRY_tbSigPic where PersonName='" + EscapeSql( row["UserName"].ToString() ) + "' and (PersonCard='" + EscapeSql( strCardNum ) + "' or PersonCard='" + EscapeSql( sCardNum ) + "') and IsReported=1";
                    if( int.Parse( comm.ExecuteScalar().ToString() ) <= 0 ) {
                        strNotRegSigPic += row["UserName"].ToString() + "，";
                    }
                }
                dt.Dispose();
                dt = null;

                if( strNotRegSigPic.Trim() != "" ) {
                    // Strips the trailing "，" left by the loops. For example, "A，B，" becomes
                    // "A，B". The list holds only names plus separators, so it is non-empty only
                    // when at least one person was missing.
                    strNotRegSigPic = strNotRegSigPic.Substring( 0, strNotRegSigPic.Length - 1 );
                    strErrMsg = "以下人员：" + strNotRegSigPic + "由于没有上报注册人员照片签名备案，暂时不能发送，请先上报这些人员的照片签名备案！";
                    return false;
                }
            }
            else if( strUpFileTypeNum == "21" ) //大区
            {
                //查询技术骨干
                da.SelectCommand.CommandText = "Select A.UserName,A.IDCard,B.IDTypeNum from AH_SingleTechPeople A inner join tbUserInfo B on A.UserNum=B.UserNum " +
                    "where A.RecordNum=" + strID + " and A.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum in ('011','021','030','061','520','521','522','523','524'))";
                dt = new DataTable();
                m_UserInfo.DataAdapterFill( da, dt );
                foreach ( DataRow row in dt.Rows ) {
                    string strCardNum = row["IDCard"].ToString();
                    string sCardNum = ConvertIDCard( strCardNum );
                    comm.CommandText = "select count(*) from ZCRY_tbSigPic where PersonName='" + EscapeSql( row["UserName"].ToString() ) + "' and (PersonCard='" + EscapeSql( strCardNum ) + "' or PersonCard='" + EscapeSql( sCardNum ) + "') and IsReported=1";
                    if( int.Parse( comm.ExecuteScalar().ToString() ) <= 0 ) {
                        strNotRegSigPic += row["UserName"].ToString() + "，";
                    }
                }
                dt.Dispose();
                dt = null;

                if (strNotRegSigPic.Trim() != "")
                {
                    strNotRegSigPic = strNotRegSigPic.Substring(0, strNotRegSigPic.Length - 1);
                    strErrMsg = "以下人员：" + strNotRegSigPic + "由于没有上报注册人员照片签名备案，暂时不能发送，请先上报这些人员的照片签名备案！";
                    return false;
                }
            }

            // Reached when nobody is missing, and also for any type other than "20" or "21".
            return true;
        }

        //技术骨干照片签名是否已上报（高新审查）
        public bool CheckIsUploadTechSigPic_Online(BelralinCommand comm, string strUpFileTypeNum, string strID, out string strErrMsg) {
            // Collects the people on the case who are not registered engineers, then asks the
            // filing service which of them have no signature photo on record.
            strErrMsg = "";
            strID = ToSqlInteger( strID );
            String strNoUploadUserNames = "";

            BelralinDataAdapter da = null;
            DataSet ds = null;
            da = m_UserInfo.CreateDataAdapter( comm );
            if( strUpFileTypeNum == "10" ) {
                // For type "10", case users whose UserNum is not in the registered-type list are
                // unioned with branch heads whose registered type name is empty or not in the
                // named list. UNION also drops rows that are exact duplicates. The null
                // isHaveSigPic column is filled in by the service.
                da.SelectCommand.CommandText = "Select  A.UserName as UserName,A.IDCard as IDCard,Null as isHaveSigPic from tbXJCaseUser A where A.CaseNum=" + strID +
                    " and A.CaseUserNum not in (select UserNum from tbRegThing where RegEngineerTypeNum in ('011','021','012','022','030','061','520','521','522','523','524')) " +
                    "union Select A.UserName,A.IDCard,Null as isHaveSigPic from tbXJCaseBranchHead A where A.CaseNum=" + strID +
                    " and ((A.RegEngineerTypeName is null) or (A.RegEngineerTypeName not in ('一级注册建筑师','一级注册结构工程师','二级注册建筑师','二级注册结构工程师','注册土木工程师（岩土）','注册公用设备工程师（暖通空调）','注册公用设备工程师（给水排水）','注册公用设备工程师（动力）','注册电气工程师（发输变电）','注册电气工程师（供配电）','注册化工工程师'))) ";
                ds = new DataSet();
                m_UserInfo.DataAdapterFill( da, ds );
            }
            else if( strUpFileTypeNum == "15" ) {   //单项总负责人
                da.SelectCommand.CommandText = "Select A.UserName as UserName,A.IDCard as IDCard,Null as isHaveSigPic from tbXJCaseSingleTechPeople A  where A.CaseNum=" + strID +
                    " and A.UserNum not in (select UserNum from tbRegThing where RegEngineerTypeNum in ('011','021','012','022','030','061','520','521','522','523','524')) " +
                    "union Select A.UserName,A.IDCard,Null as isHaveSigPic from tbXJCaseSingleHead A where A.CaseNum=" + strID +
                    " and ((A.RegEngineerTypeName is null) or (A.RegEngineerTypeName not in ('一级注册建筑师','一级注册结构工程师','二级注册建筑师','二级注册结构工程师','注册土木工程师（岩土）','注册公用设备工程师（暖通空调）','注册公用设备工程师（给水排水）','注册公用设备工程师（动力）','注册电气工程师（发输变电）','注册电气工程师（供配电）','注册化工工程师'))) ";
                ds = new DataSet();
                m_UserInfo.DataAdapterFill( da, ds );
            }

            // When no one qualifies, the method returns true at once and makes no remote call.
            if( ds.Tables[ 0 ].Rows.Count <= 0 ) return true;

            strErrMsg = "";
            string username = "YOUR_USERNAME";
            // The password is sent as Base64 of its bytes in the platform default encoding, so the
            // bytes depend on the machine's code page.
            string password = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_PASSWORD"));

            EIReceiveService.EIReceiveService ws = null;
            try {
                m_UserInfo.GetEIReceiveService( m_UserInfo.BeiAnSigPicReportUrl, out ws );
                // The whole DataSet is compressed and sent. The reply is decompressed and read in
                // the same layout, with UserName and isHaveSigPic per row.
                byte[] compd = Belralin.CompressionDataSet(ds, ref strErrMsg);
                byte[] comp = ws.CheckPersonIsExistSigPic(username, password, compd, out strErrMsg);
                // A null reply leaves the name list empty, so the method ends up returning true.
                if( comp != null ) {
                    DataSet dssub = Belralin.DecompressDataSet(comp, ref strErrMsg);
                    foreach ( DataRow row in dssub.Tables[ 0 ].Rows ) {
                        // Only the exact text "0" marks a missing photo. Any other value,
                        // including an empty one, counts as present.
                        if( row[ "isHaveSigPic" ].ToString() == "0" ) {
                            strNoUploadUserNames += row[ "UserName" ].ToString() + "、";
                        }
                    }
                }
            } catch( Exception ) {
                // Every failure in the lookup, the call or the reply parsing is reported as this
                // single connection message, and the original error text is replaced.
                strErrMsg = "无法连接到远程服务器(技术骨干签名)！";
                return false;
            } finally {
                // ws is disposed only when it was assigned. This finally also runs when the service
                // lookup itself throws.
                if( ws != null ) ws.Dispose();
                ws = null;
            }
            if( strNoUploadUserNames.Trim() != "" ) {
                // Removes the final "、" separator before the names go into the message.
                strNoUploadUserNames = strNoUploadUserNames.Substring( 0, strNoUploadUserNames.Length - 1 );
                strErrMsg = "以下人员：" + strNoUploadUserNames + "由于没有上报技术骨干照片签名备案，暂时不能发送，请先上报这些人员的照片签名备案！";
                return false;
            }
            return true;
        }

        //验证地址(北京建筑业简报)
        public bool CheckBJJDJCAddress(BelralinCommand comm, string strID, out string strErrMsg) {
            // These two values are passed unchanged as the first two arguments of OpenSQL.
            string strYear = "156";
            string strCompanyCodeCrypto = "YOUR_COMPANY_CODE";
            strErrMsg = "";
            // Checks that the company address, legal representative and registered capital stored
            // on the case match the newest record the remote service holds for this company.
            strID = ToSqlInteger( strID );
            // The reader is opened before the service call. Its first row is read further down,
            // and the comparison takes the record's fields from that row.
            comm.CommandText = "Select CorpRegAddress,LegalMan,RegPrin from BJ_ZZJDJC_CorpBasicInfo where CaseNum="+strID;
            BelralinDataReader dataReader = comm.ExecuteReader();

            NewManageService.NewManageService printService = null;
            // Picks the row with the largest CorpID among those matching either the company name
            // or the company code, so only one remote record is compared.
            string strSQL = string.Format("select Address,LegalMan,RegPrin from tbCaseCorpBasicInfo where CorpId=(select Max(CorpID) from tbCaseCorpBasicInfo where CorpName='{0}' or CorpCode='{1}')",
                EscapeSql( m_UserInfo.CorpName ), EscapeSql( m_UserInfo.CorpCode ));

            try {
                m_UserInfo.GetNewManageService( out printService );
                // The reader opened above stays open during this call and is closed in the finally
                // block, whichever way the method exits.
                byte[] outData = printService.OpenSQL(strYear, strCompanyCodeCrypto, strSQL, out strErrMsg);
                DataSet ds = null;
                if (outData != null) ds = Belralin.DecompressDataSet(outData, ref strErrMsg);
                double d1, d2;
                // When the service returns nothing or no rows, the method returns true and does no
                // comparison.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    dataReader.Read();
                    // Text fields are compared after trimming both sides, so leading or trailing
                    // spaces alone never cause a mismatch.
                    if (ds.Tables[0].Rows[0]["Address"].ToString().Trim() != dataReader["CorpRegAddress"].ToString().Trim())
                    {
                        strErrMsg = "工商注册所在地通讯地址与证书库中的信息不一致，请到查阅界面进行修改，修改后再上报！";
                        return false;
                    }
                    if (ds.Tables[0].Rows[0]["LegalMan"].ToString().Trim() != dataReader["LegalMan"].ToString().Trim())
                    {
                        strErrMsg = "法定代表人与证书库中的信息不一致，请到查阅界面进行修改，修改后再上报！";
                        return false;
                    }
                    // Capital is compared as numbers, so "100" and "100.0" are equal. When either
                    // side does not parse, this check is skipped and the method can still pass.
                    if (double.TryParse(ds.Tables[0].Rows[0]["RegPrin"].ToString(), out d1) && double.TryParse(dataReader["RegPrin"].ToString(), out d2))
                    {
                        if (d1 != d2)
                        {
                            strErrMsg = "注册资本金与证书库中的信息不一致，请到查阅界面进行修改，修改后再上报！";
                            return false;
                        }
                    }
                    return true;
                }
                return true;
            }
            catch (Exception) {
                // Any exception inside the try, including a failed read of the local row, is
                // reported as a connection failure to the remote system.
                strErrMsg = "无法连接到远程服务器(证书打印系统)！";
                return false;
            }
            finally {
                if (dataReader != null) {
                    dataReader.Close();
                    dataReader.Dispose();
                    dataReader = null;
                }
                if(printService!=null)
                    printService.Dispose();
                printService = null;
            }
        }
        //判断北京建筑业企业是否已经填报工作量统计
        public bool JudgeBJZZJDJCIsReport( out string strErrMsg ) {
            // Passes the remote answer and its message straight through. Only a thrown exception
            // is turned into false with a fixed message.
            strErrMsg = "";
            EIReceiveService.EIReceiveService ws = null;
            try {
                m_UserInfo.GetEIReceiveService( m_UserInfo.BeiJingServerIP, out ws );
                // The return happens inside the try, so the finally still disposes the service
                // after the call returns.
                return ws.JudgeBJZZJDJCIsReport( out strErrMsg );
            } catch( Exception ) {
                strErrMsg = "无法连接到远程服务器(北京)！";
                return false;
            } finally {
                if( ws!=null ) {
                    ws.Dispose();
                    ws = null;
                }
            }
        }
        //判断北京当前业务年度是否允许报批年检（注意：不能用下载到的年度信息来判断，因为系统允许过年度再提交）
        public int IsAllowDeclareBJApYearCheck( BelralinCommand comm, string strID, out string strErrMsg ) {
            // Returns the service's integer answer unchanged, or -1 when anything in the try
            // throws.
            strErrMsg = "";
            EIReceiveService.EIReceiveService ws = null;
            try {
                // Unlike the other checks, the integer parse sits inside the try, so a bad id
                // gives -1 and the connection message rather than an exception.
                strID = ToSqlInteger( strID );
                comm.CommandText = "select CaseYear from BJ_ZZJDJC_CorpBasicInfo where CaseNum=" + strID;
                // Uses the year stored on the case, not the current date. A missing row makes
                // ToString fail on null, which is caught and gives -1.
                string sAnnualYear = comm.ExecuteScalar().ToString();
                m_UserInfo.GetEIReceiveService( m_UserInfo.BeiJingServerIP, out ws );
                return ws.IsAllowDeclareBJApYearCheck(m_UserInfo.FullCorpCode, sAnnualYear, out strErrMsg );
            } catch( Exception ) {
                strErrMsg = "无法连接到远程服务器(北京)！";
                return -1;
            } finally {
                if( ws!=null ) {
                    ws.Dispose();
                    ws = null;
                }
            }
        }
        //人员查重(北京建筑业简报)
        public bool CheckUserRepeat_BJJDJC(BelralinCommand comm, string strID, out string strErrMsg) {
            // Runs two remote duplicate checks in turn on the case's people, first against the
            // filing library and then against the registration library. It collects every
            // duplicate found and fails only at the end if any were found.
            strErrMsg = "";
            strID = ToSqlInteger( strID );
            BelralinDataAdapter da = null;
            DataSet ds = null;
            da = m_UserInfo.CreateDataAdapter( comm );
            ds = new DataSet();
            da.SelectCommand.CommandText = "Select UserName,IDCard,'' as PersonGUID from BJ_ZZJDJC_UserInfo where CaseNum=" + strID;
            // The two fills use distinct table names, so Tables[0] holds ordinary staff and
            // Tables[1] holds registered staff. The index-based loops below depend on this order.
            m_UserInfo.DataAdapterFill( da, ds , "BJ_ZZJDJC_UserInfo" );
            da.SelectCommand.CommandText = "Select UserName,IDCard,'' as PersonGUID from BJ_ZZJDJC_RegUserInfo where CaseNum=" + strID;
            m_UserInfo.DataAdapterFill( da, ds, "BJ_ZZJDJC_RegUserInfo" );
            // With no people in either table, no service address is looked up and the check
            // passes.
            if( ds.Tables[ 0 ].Rows.Count <=0&& ds.Tables[ 1 ].Rows.Count<=0) return true;
            string ConnectionIP="";
            string strRYCC="";
            m_UserInfo.GetRYCCServiceUrl( out ConnectionIP, out strRYCC,out strErrMsg );
            // Both addresses are needed, the first for the filing-library check and the second for
            // the registration-library check. If either is empty, the method fails before any
            // remote call.
            if( string.IsNullOrEmpty( ConnectionIP ) || string.IsNullOrEmpty( strRYCC ) ) {
                strErrMsg = "获取人员查重服务地址失败，请稍后重试！";
                return false;
            }
            string strCorpName = m_UserInfo.CorpName;
            //开始人员查重(备案库)
            List<KCSJCCService.CCPackage> CCPackageOnlyTechList = new List<KCSJCCService.CCPackage>();
            List<KCSJCCService.CCPackage> CCPackageMainList = new List<KCSJCCService.CCPackage>();
            KCSJCCService.CCPackage package = null;
            foreach( DataRow row in ds.Tables[ 0 ].Rows ) {
                // Rows with a blank ID card are left out of both checks entirely.
                if( row["IDCard"].ToString().Trim()=="" )
                    continue;
                package = new KCSJCCService.CCPackage();
                package.PersonGUID = Guid.NewGuid().ToString();
                // The new GUID is written back to the row. The second check below gives each row a
                // fresh GUID, which replaces this one.
                row["PersonGUID"] = package.PersonGUID;
                package.UserName = row["UserName"].ToString();
                // An ID whose trimmed length is 18 is sent as stored, untrimmed. Any other length
                // is sent in the form returned by ConvertIDCard.
                if( row["IDCard"].ToString().Trim().Length == 18 )
                    package.IDCard = row["IDCard"].ToString();
                else
                    package.IDCard = ConvertIDCard( row[ "IDCard" ].ToString() );
                CCPackageOnlyTechList.Add( package );
            }

            foreach( DataRow row in ds.Tables[ 1 ].Rows ) {
                if( row[ "IDCard" ].ToString().Trim() == "" )
                    continue;
                package = new KCSJCCService.CCPackage();
                package.PersonGUID = Guid.NewGuid().ToString();
                row["PersonGUID"] = package.PersonGUID;
                package.UserName = row["UserName"].ToString();
                if( row["IDCard"].ToString().Trim().Length == 18 )
                    package.IDCard = row["IDCard"].ToString();
                else
                    package.IDCard = ConvertIDCard( row["IDCard"].ToString() );
                CCPackageMainList.Add( package );
            }
            // The arrays are passed by ref, and the service fills in KCSJResult on the returned
            // entries.
            KCSJCCService.CCPackage[] packageOnlyTech = CCPackageOnlyTechList.ToArray();
            KCSJCCService.CCPackage[] packageMain = CCPackageMainList.ToArray();

            int iOnlyTechQTY = 0;
            int iMainQTY = 0;
            KCSJCCService.KCSJCCService mycs = null;
            string strResult = "";  
      
            try {
                mycs = new KCSJCCService.KCSJCCService();
                mycs.Url = ConnectionIP;
                // The timeout is in milliseconds, so 3600000 allows one hour for the call.
                mycs.Timeout = 3600000;
                // A proxy is used only when a proxy address is set. The second argument makes
                // local addresses bypass it, and credentials are attached only when a proxy user
                // name is set.
                if( m_UserInfo.ProxyUrl != "" ) {
                    mycs.Proxy = new System.Net.WebProxy( m_UserInfo.ProxyUrl, true );
                    if( m_UserInfo.ProxyUserName != "" )
                        mycs.Proxy.Credentials = new System.Net.NetworkCredential( m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd );
                }
                bool bCheckCaseUserRes = mycs.CheckCaseUser_New( 1, strCorpName, ref packageOnlyTech, ref packageMain, out iOnlyTechQTY, out iMainQTY, out strErrMsg );
                // A false result from the service fails the check and keeps the service's own
                // message behind a fixed prefix.
                if( !bCheckCaseUserRes ) {
                    strErrMsg = "人员查重(备案库)失败：" + strErrMsg;
                    return false;
                }
                foreach( KCSJCCService.CCPackage myPackage in packageOnlyTech ) {
                    package = myPackage;
                    // Any result text other than the no-duplicate value is appended as is, with no
                    // separator added.
                    if( package.KCSJResult != "没有重复" )
                        strResult += package.KCSJResult;
                }
                foreach( KCSJCCService.CCPackage myPackage in packageMain ) {
                    package = myPackage;
                    if( package.KCSJResult != "没有重复" )
                        strResult += package.KCSJResult;
                }
            } catch( Exception ) {
                strErrMsg = "人员查重(备案库)失败，请稍后重试！";
                return false;
            } finally {
                if( mycs != null ) {
                    mycs.Dispose();
                    mycs = null;
                }
            }

            //开始人员查重(注册库)
            List<CCServer.PersonListPackage> CCPackages = new List<CCServer.PersonListPackage>();
            CCServer.PersonListPackage CCPackage = null;
            foreach( DataRow row in ds.Tables[ 0 ].Rows ) {
                if( row[ "IDCard" ].ToString().Trim() == "" )
                    continue;
                CCPackage = new CCServer.PersonListPackage();
                CCPackage.PersonGUID = Guid.NewGuid().ToString();
                row["PersonGUID"] = CCPackage.PersonGUID;
                CCPackage.PersonName = row["UserName"].ToString();
                // Each entry carries both card forms. A 15-character ID fills PersonCard15 and its
                // converted form fills PersonCard18. Any other length, for example 18, fills
                // PersonCard18 and its converted form fills PersonCard15.
                if( row["IDCard"].ToString().Trim().Length == 15 )
                    CCPackage.PersonCard15 = row["IDCard"].ToString().Trim();
                else
                    CCPackage.PersonCard18 = row["IDCard"].ToString().Trim();
                if( row["IDCard"].ToString().Trim().Length == 15 )
                    CCPackage.PersonCard18 = ConvertIDCard( row["IDCard"].ToString().Trim() );
                else
                    CCPackage.PersonCard15 = ConvertIDCard( row["IDCard"].ToString().Trim() );
                // Staff and registered people go into one combined list for this service, unlike
                // the two separate lists in the first check.
                CCPackages.Add( CCPackage );
            }
            foreach( DataRow row in ds.Tables[ 1 ].Rows ) {
                if( row[ "IDCard" ].ToString().Trim() == "" )
                    continue;
                CCPackage = new CCServer.PersonListPackage();
                CCPackage.PersonGUID = Guid.NewGuid().ToString();
                row["PersonGUID"] = CCPackage.PersonGUID;
                CCPackage.PersonName = row["UserName"].ToString();
                if( row["IDCard"].ToString().Trim().Length == 15 )
                    CCPackage.PersonCard15 = row["IDCard"].ToString().Trim();
                else
                    CCPackage.PersonCard18 = row["IDCard"].ToString().Trim();
                if( row["IDCard"].ToString().Trim().Length == 15 )
                    CCPackage.PersonCard18 = ConvertIDCard( row["IDCard"].ToString().Trim() );
                else
                    CCPackage.PersonCard15 = ConvertIDCard( row["IDCard"].ToString().Trim() );
                CCPackages.Add( CCPackage );
            }
            CCServer.PersonListPackage[] package1 = CCPackages.ToArray();
            CCServer.ConfirmDataPackage[] dataPac = null;

            CCServer.CCServer myCCServer = null;
            try {
                myCCServer = new CCServer.CCServer();
                myCCServer.Url = strRYCC;
                myCCServer.Timeout = 3600000;
                if(m_UserInfo.ProxyUrl!="") {
                    myCCServer.Proxy = new System.Net.WebProxy( m_UserInfo.ProxyUrl, true );
                    if(m_UserInfo.ProxyUserName!="")
                        myCCServer.Proxy.Credentials = new System.Net.NetworkCredential( m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd );
                }
                // The reply array dataPac is read only when the call reports success.
                bool bRes = myCCServer.checkRegPerson( strCorpName, package1, out dataPac );
                if(!bRes) {
                    strErrMsg = "人员查重(注册库)失败";
                    return false;
                }
                foreach ( CCServer.ConfirmDataPackage myPackage in dataPac ) {
                    // Two messages count as no problem: one for a non-registered person and one
                    // for no duplicate. Every other message is appended and followed by "。".
                    if(myPackage.ErrMsg != "非注册人员" && myPackage.ErrMsg != "没有重复") {
                        strResult = strResult + myPackage.ErrMsg + "。";
                    }
                }
            } catch( Exception ) {
                strErrMsg = "人员查重(注册库)失败，请稍后重试！";
                return false;
            } finally {
                if(myCCServer!=null) {
                    myCCServer.Dispose();
                    myCCServer = null;
                }
            }
            // strResult holds findings from both libraries, so a duplicate in either one blocks
            // the report.
            if( strResult != "" ) {
                strErrMsg = "由于以下人员查重出现重复，不能上报：" + strResult;
                return false;
            } else
                return true;
        }
        //安徽返回人员照片签名是否已上报，true已上报，false未上报
        public bool CheckIsUploadRegSigPic_AnHui_Online(BelralinCommand comm, string strUpFileTypeNum, string strID, out string strErrMsg) {
            // Splits the record's people into two groups by registered engineer type and checks
            // each group against a different signature-photo service. The second group also gets a
            // fallback check against the technical-staff filing service.
            strErrMsg = "";
            strID = ToSqlInteger( strID );
            string strNotRegSigPic = "";
            BelralinDataAdapter da = null;

            DataSet dsMain = null;
            DataSet dsRelated = null;
            da = m_UserInfo.CreateDataAdapter( comm );
            // For type "20", the main group unions technical staff whose user has a code in the
            // listed set with registered people whose own code is in that set. UNION also drops
            // exact duplicate rows.
            if(strUpFileTypeNum == "20") //省级
            {
                //查询技术骨干
                da.SelectCommand.CommandText = "Select A.UserName as UserName,A.IDCard as IDCard,Null as isHaveSigPic from AH_DQBranchTechPeople A inner join tbUserInfo B on A.UserNum=B.UserNum " +
                    "where A.RecordNum=" + strID + " and A.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum in ('011','021','030','061','520','521','522','523','524')) "+
					"union Select A.UserName,A.IDCard,Null as isHaveSigPic from AH_DQBranchRegPeople A where A.RegEngineerTypeNum in ('011','021','030','061','520','521','522','523','524') and A.RecordNum=" + strID;
                dsMain = new DataSet();
                m_UserInfo.DataAdapterFill( da, dsMain );

                // The related group is built the same way but limited to codes '012' and '022'.
                da.SelectCommand.CommandText = "Select A.UserName as UserName,A.IDCard as IDCard,Null as isHaveSigPic from AH_DQBranchTechPeople A inner join tbUserInfo B on A.UserNum=B.UserNum " +
                    "where A.RecordNum=" + strID + " and A.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum in ('012','022')) " +
                    "union Select A.UserName,A.IDCard,Null as isHaveSigPic from AH_DQBranchRegPeople A where A.RegEngineerTypeNum in ('012','022') and A.RecordNum=" + strID;
                dsRelated = new DataSet();
                m_UserInfo.DataAdapterFill( da, dsRelated );
            }
            else if(strUpFileTypeNum=="21") //大区
            {
                //查询技术骨干
                da.SelectCommand.CommandText = "Select A.UserName as UserName,A.IDCard as IDCard,Null as isHaveSigPic from AH_SingleTechPeople A inner join tbUserInfo B on A.UserNum=B.UserNum " +
                    "where A.RecordNum=" + strID + " and A.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum in ('011','021','030','061','520','521','522','523','524'))";
                // For type "21", only technical staff are queried, and no registered-people table
                // is joined in.
                dsMain = new DataSet();
                m_UserInfo.DataAdapterFill( da, dsMain );

                da.SelectCommand.CommandText = "Select A.UserName as UserName,A.IDCard as IDCard,Null as isHaveSigPic from AH_SingleTechPeople A inner join tbUserInfo B on A.UserNum=B.UserNum " +
                    "where A.RecordNum=" + strID + " and A.UserNum in (select UserNum from tbRegThing where RegEngineerTypeNum in ('012','022'))";
                dsRelated = new DataSet();
                m_UserInfo.DataAdapterFill( da, dsRelated );
            }
            // With both groups empty, no service is contacted and the check passes.
            if( dsMain.Tables[0].Rows.Count <= 0 && dsRelated.Tables[0].Rows.Count <= 0 ) return true;

            foreach ( DataRow row in dsMain.Tables[0].Rows ) {
                // IDs are rewritten in the DataSet before compression, so every 15-character card
                // is sent in its converted form.
                if(row["IDCard"].ToString().Length==15) { //安徽身份证号为15位时要验证转化为18位
                    row["IDCard"] = ConvertIDCard(row["IDCard"].ToString());
                }
            }
            foreach ( DataRow row in dsRelated.Tables[0].Rows ) {
                if( row["IDCard"].ToString().Length == 15 ) { //安徽身份证号为15位时要验证转化为18位
                    row["IDCard"] = ConvertIDCard( row["IDCard"].ToString() );
                }
            }

            strErrMsg = "";
            EIReceiveService.EIReceiveService ws = null;

            SigPicService.SigPicService sigpicService = null;
            SigPicService.SigPicService sigpicServiceSub = null;
            DataSet dsMS2;

            // The main group is checked only at the service returned by GetSigPicService_Center.
            // Anyone flagged "0" there is reported, with no fallback check.
            if(dsMain.Tables[0].Rows.Count>0) {
                try {
                    sigpicService = m_UserInfo.GetSigPicService_Center();
                    byte[] comp = Belralin.CompressionDataSet(dsMain, ref strErrMsg);
                    // A null reply flags no one. A thrown error returns false at once, and the
                    // related group is then not checked.
                    byte[] compMS = sigpicService.CheckPersonIsExistSigPic_BeiAn( comp, out strErrMsg );
                    if( compMS != null ) {
                        DataSet dsMS = Belralin.DecompressDataSet(compMS, ref strErrMsg);
                        foreach( DataRow row in dsMS.Tables[ 0 ].Rows ) {
                            if( row["isHaveSigPic"].ToString() == "0" ) {
                                strNotRegSigPic += row["UserName"].ToString() + "、";
                            }
                        }
                    }
                } catch(Exception) {
                    strErrMsg = "无法连接到远程服务器(一级注册人员签名)！";
                    return false;
                } finally {
                    if(sigpicService!=null) sigpicService.Dispose();
                    sigpicService=null;
                }
            }
            if(dsRelated.Tables[0].Rows.Count>0) {
                try {
                    sigpicServiceSub = m_UserInfo.GetSigPicService();
                    byte[] comp = Belralin.CompressionDataSet(dsRelated, ref strErrMsg);
                    byte[] compMS = sigpicServiceSub.CheckPersonIsExistSigPic_BeiAn( comp, out strErrMsg );
                    // Clone copies the schema without rows, giving an empty table of the same
                    // layout to hold the people who fail this first check.
                    dsMS2 = dsRelated.Clone();
                    if( compMS != null ) {
                        DataSet dsMS = Belralin.DecompressDataSet(compMS, ref strErrMsg);
                        foreach( DataRow row in dsMS.Tables[ 0 ].Rows ) {
                            if( row["isHaveSigPic"].ToString() == "0" ) {
                                // ImportRow copies each flagged row into the clone while the reply
                                // table is left as it is.
                                dsMS2.Tables[ 0 ].ImportRow( row );
                            }
                        }
                    }
                    // The filing service is contacted only when someone in the related group has
                    // no photo at the first service. Only people missing at both services are
                    // named.
                    if( dsMS2.Tables[ 0 ].Rows.Count > 0 ) {
                        strErrMsg = "";
                        string username = "YOUR_USERNAME";
                        string password = Convert.ToBase64String(Encoding.Default.GetBytes("YOUR_PASSWORD"));
                        ws = null;
                        try {
                            m_UserInfo.GetEIReceiveService( m_UserInfo.BeiAnSigPicReportUrl, out ws );
                            byte[] compd = Belralin.CompressionDataSet(dsMS2, ref strErrMsg);
                            // This uses the same credential encoding and the same row-flag reading
                            // as the technical-staff online check.
                            byte[] comp1 = ws.CheckPersonIsExistSigPic( username, password, compd, out strErrMsg );
                            if( comp1 != null ) {
                                DataSet ds1 = Belralin.DecompressDataSet(comp1, ref strErrMsg);
                                foreach( DataRow row in ds1.Tables[ 0 ].Rows ) {
                                    if( row["isHaveSigPic"].ToString() == "0" ) {
                                        strNotRegSigPic += row["UserName"].ToString() + "、";
                                    }
                                }
                            }
                        } catch(Exception ) {
                            // This inner catch returns first, so the outer handler's message is
                            // not used for failures of the fallback call.
                            strErrMsg = "无法连接到远程服务器(技术骨干签名)！";
                            return false;
                        } finally {
                            if( ws != null ) ws.Dispose();
                            ws = null;
                        }
                    }
                } catch(Exception ) {
                    // Covers failures of the first related-group service, including its lookup,
                    // compression, call and reply parsing.
                    strErrMsg = "无法连接到远程服务器(二级注册人员签名)！";
                    return false;
                } finally {
                    if(sigpicServiceSub!=null)
                        sigpicServiceSub.Dispose();
                    sigpicServiceSub = null;
                }
            }
            // Names from the main group and the fallback check share one list. The last "、" is
            // removed before the list goes into the message.
            if( strNotRegSigPic.Trim() != "" ) {
                strNotRegSigPic = strNotRegSigPic.Substring( 0, strNotRegSigPic.Length - 1 );
                strErrMsg = "以下人员：" + strNotRegSigPic + "由于不存在已发布的注册人员照片签名，暂时不能发送备案申请，请先补报这些人员的照片签名(二级注册师如果没有开通注册签名补报，请将该人员进行技术骨干照片签名备案)并待管理部门发布后再发送！";
                return false;
            }
            return true;
        }
    }
}
