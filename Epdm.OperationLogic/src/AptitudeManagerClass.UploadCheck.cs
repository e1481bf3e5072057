/*
 * Decides whether a contact sheet, change certificate, statistical report or setup-renewal file
 * may be uploaded. It returns false with a user-facing message at the first rule a record breaks,
 * and true only when every rule that applies has passed. TestAptitudeIsUpload opens the shared
 * connection held by m_UserInfo and branches on the file type number to run type-specific queries
 * against the report and company tables. It then runs CheckIsValidDate and CheckFullcorpcode as
 * the final gates. Emptiness tests are placed ahead of the parsing that depends on them, and the
 * command, adapter and connection are released in one finally block whatever the outcome; any
 * exception thrown along the way becomes the returned message.
 */
using System;
using System.Data;

using System.Data.OleDb;
using System.Drawing.Drawing2D;

namespace Epdm.OperationLogic
{
	public partial class AptitudeManagerClass
	{
			
        //判断是否可以上报，strID为联系单或统计报表编号，
        //strUpFileTypeNum为上报文件类型号0联系单，1变更证书，2统计报表，6临时统计报表，7小型统计报表,13设立延续
        //strCreateDate为生成时间
        public bool TestAptitudeIsUpload(string strID, string strUpFileTypeNum, string strCreateDate, int nNewSrFlag, out string strErrMsg)
        {
            // The out message must be assigned before the first return. Each early failure
            // overwrites it, and on the success path it holds whatever the two final checks
            // assign.
            strErrMsg = "";
            
            // The command and adapter are declared outside the try so the finally block can
            // release them; each reader is instead closed right after its own query.
            BelralinCommand objCommand = null;
            BelralinDataAdapter objAdapter = null;
            BelralinDataReader objReader = null;
            // Reused for each select below; every early return disposes the table that holds the
            // row being checked.
            DataTable objTable = null ;
            object objValue = null;

            // These stay at -1 unless the file type is 2, 6 or 7, where they take the parts of
            // strCreateDate, so the year-based branches for type 2 always see a parsed year.
            int nUpLoadYear = -1;
            int nUpLoadMonth = -1;
            int nUpLoadDay = -1;

            // Set from TBCORPBASICINFO inside the type 2 year branches; a null or missing value
            // leaves it 0, which skips the group checks.
            int nIsGroupCorp = 0;

            // These hold one finance row at a time: decIncome1 is the total (TakingAllYear) and
            // the others are the parts it must equal. Each recheck resets them to 0 so values from
            // an earlier row cannot carry over.
            decimal decIncome1 = 0, decIncome2 = 0, decIncome3 = 0, decIncome4 = 0, decIncome5 = 0, decIncome6 = 0, decIncome7 = 0;

            long nIDValue;
            // Types 2, 6, 7 and 13 place strID unquoted into numeric where clauses, so a value
            // that is not a whole number is rejected here, before any connection is opened. Types
            // 0, 1, 12 and 14 skip this test. For example "A12" fails, while "000123" passes.
            if ((strUpFileTypeNum == "2" || strUpFileTypeNum == "6" || strUpFileTypeNum == "7" || strUpFileTypeNum == "13") && !long.TryParse(strID, out nIDValue))
            {
                strErrMsg = "上报文件编号无效！";
                return false;
            }

            // The connection is opened before the try, so on failure the method returns its
            // message without reaching the finally block. From here on every exit passes through
            // finally, which closes it.
            if (!m_UserInfo.InitConnection(out strErrMsg))
                return false;			        

            try
            {
                // The adapter is built around this command. Queries below alternate between
                // setting the adapter's select text to fill a table and setting the command text
                // to execute it directly.
                objCommand = m_UserInfo.CreateCommand();                
                objAdapter=m_UserInfo.CreateDataAdapter(objCommand); 

                // Setup-renewal files (type 13) must have both contact people and their phone
                // numbers filled in. If no basic-info row exists for the ID, these field checks
                // are skipped rather than failing.
                if (strUpFileTypeNum == "13")
                {
                    objAdapter.SelectCommand.CommandText = "select LegalManMobile,LegalManPhone,ApAgentMan,ApAgentManMobile,ApAgentManPhone from tbAptitudeBasicInfo where AptitudeNum=" + strID;
                    objTable = new DataTable();
                    // Filling goes through m_UserInfo; a missing basic-info row leaves the table
                    // empty, and the field tests below do not run.
                    m_UserInfo.DataAdapterFill(objAdapter, objTable);
                    if (objTable.Rows.Count > 0)
                    {
                        // Each field is converted to text and trimmed, so a DBNull value or one
                        // made only of spaces counts as empty. The checks run in a fixed order and
                        // only the first empty field is reported.
                        if (objTable.Rows[0]["LegalManMobile"].ToString().Trim() == "")
                        {
                            strErrMsg = "法人手机号不能为空！请到查阅界面中填写，保存以后再发送！";
                            objTable.Dispose();
                            return false;
                        }
                        if (objTable.Rows[0]["LegalManPhone"].ToString().Trim() == "")
                        {
                            strErrMsg = "法人办公电话不能为空！请到查阅界面中填写，保存以后再发送！";
                            objTable.Dispose();
                            return false;
                        }
                        if (objTable.Rows[0]["ApAgentMan"].ToString().Trim() == "")
                        {
                            strErrMsg = "资质经办人不能为空！请到查阅界面中填写，保存以后再发送！";
                            objTable.Dispose();
                            return false;
                        }
                        if (objTable.Rows[0]["ApAgentManMobile"].ToString().Trim() == "")
                        {
                            strErrMsg = "资质经办人手机号不能为空！请到查阅界面中填写，保存以后再发送！";
                            objTable.Dispose();
                            return false;
                        }
                        if (objTable.Rows[0]["ApAgentManPhone"].ToString().Trim() == "")
                        {
                            strErrMsg = "资质经办人办公电话不能为空！请到查阅界面中填写，保存以后再发送！";
                            objTable.Dispose();
                            return false;
                        }
                    }

                    // The people table is tested only for a non-registered headcount equal to the
                    // text "0" after trimming. A missing row, or a null value that reads as an
                    // empty string, passes this test.
                    objAdapter.SelectCommand.CommandText = "select NotRegPeopleTotal from tbAptitudePeople where AptitudeNum=" + strID;
                    objTable = new DataTable();
                    m_UserInfo.DataAdapterFill(objAdapter, objTable);
                    if (objTable.Rows.Count > 0)
                    {
                        if (objTable.Rows[0]["NotRegPeopleTotal"].ToString().Trim() == "0")
                        {
                            strErrMsg = "非注册人员总数不能为0，请点击“查阅”按钮，在“人员信息”中修改。";
                            objTable.Dispose();
                            return false;
                        }
                    }                    
                }


                // Holds the whole subjection dictionary, filled once and searched for every report
                // row below.
                DataTable dtAduitype;
                // Both are captured from the last report row that passes: strTradeType (untrimmed)
                // drives the 500-person rule and strCorpCode (trimmed) decides whether the company
                // code is written back. Both stay empty if the report has no basic-info row.
                string strTradeType = "";
                string strCorpCode = "";

                //用来检查证书等级是否在范围内开始
                DataRow objRow;
                // Statistical reports (types 2, 6 and 7) share the basic-info, headcount,
                // certificate and company-code checks in this block; only type 2 goes on to the
                // year-specific finance and people checks further down.
                if (strUpFileTypeNum == "2" || strUpFileTypeNum == "6" || strUpFileTypeNum == "7")
                {
                    // DateTime.Parse throws on a creation date it cannot read. The catch block
                    // then returns the parser's message instead of one of the custom messages.
                    nUpLoadYear = DateTime.Parse(strCreateDate).Year;
                    nUpLoadMonth = DateTime.Parse(strCreateDate).Month;
                    nUpLoadDay = DateTime.Parse(strCreateDate).Day;

                    dtAduitype = new DataTable();

                    strTradeType = "";
                    strCorpCode = "";
                    // Fetches the report's basic-info row; ReportNum is matched against the
                    // numeric ID validated at the top of the method.
                    objAdapter.SelectCommand.CommandText = "select AdminAreaNum,EconTypeNum,AdminSubjectionNum,CertTypeNum,TradeTypeNum,TitleLevel,Address,Telephone,Lister,CorpCode,CompanyMainBusiness from TBSRBASICINFO where ReportNum=" + strID;
                    objTable = new DataTable();
                    m_UserInfo.DataAdapterFill(objAdapter, objTable);
                    // Loads the full subjection dictionary with no filter; its AdminSubjectionNum
                    // values are the only subjection codes a report may carry.
                    objAdapter.SelectCommand.CommandText = "select * from tbAdminSubjectiondic";
                    m_UserInfo.DataAdapterFill(objAdapter, dtAduitype);
                    // Every row returned for the report goes through the same checks in order, and
                    // the first failing rule ends the method. If no row is returned, none of these
                    // checks run.
                    foreach (object obj in objTable.Rows)
                    {
                        objRow = (DataRow)obj;
                        // Rejects a form-filler name that contains the text 管理员 anywhere in it,
                        // not just an exact match.
                        if (objRow["Lister"].ToString().IndexOf("管理员") >= 0)
                        {
                            strErrMsg = "填表人请填写具体人员姓名！请到统计报表“修改”界面进行修改，然后再发送！";
                            objTable.Dispose();
                            return false;
                        }
                        // The contact phone must be non-blank after trimming; a DBNull value reads
                        // as an empty string here.
                        if (objRow["Telephone"].ToString().Trim() == "")
                        {
                            strErrMsg = "填表人联系电话不能为空！请到统计报表查阅界面中填写，然后再发送！";
                            objTable.Dispose();
                            return false;
                        }
                        // Administrative area, company type and subjection are required in that
                        // order, and each message names the screen where the value is entered.
                        if (objRow["AdminAreaNum"].ToString().Trim() == "")
                        {
                            strErrMsg = "行政区划代码为空，请到“企业基本情况”-“行政区划代码”下补充完整后保存报表再发送！";
                            objTable.Dispose();
                            return false;
                        }
                        if (objRow["EconTypeNum"].ToString().Trim() == "")
                        {
                            strErrMsg = "公司类型不能为空！请核实“企业信息-基本信息-登记注册类型”，核查后重新生成报表再发送！";
                            objTable.Dispose();
                            return false;
                        }
                        // This emptiness test must stay ahead of the int.Parse below, which would
                        // otherwise throw on an empty string and return the parser's message.
                        if (objRow["AdminSubjectionNum"].ToString().Trim() == "")
                        {
                            strErrMsg = "企业隶属关系不能为空！请核实“企业信息-基本信息”模块信息，核查后重新生成报表再发送！";
                            objTable.Dispose();
                            return false;
                        }

                        // Applies only when both the company's subjection code and the user's
                        // province number parse to 31 or less; the two must then match as text.
                        // For example, "11" against province "11" passes, "12" against "11" is
                        // rejected, and a subjection of "50" skips the test. A non-numeric value
                        // in either throws and ends in the catch block.
                        if (int.Parse(objRow["AdminSubjectionNum"].ToString().Trim()) <= 31 && int.Parse(m_UserInfo.ProvinceNum) <= 31) //中央企业或省份之间的隶属关系机型检查
                        {
                            if (objRow["AdminSubjectionNum"].ToString().Trim() != m_UserInfo.ProvinceNum)
                            {
                                strErrMsg = "企业隶属关系与所在省市不一致！请到企业基本信息中修改，然后重新生成报表再发送！";
                                objTable.Dispose();
                                return false;
                            }
                        }

                        // The empty test runs before the banned-code list so that an empty trade
                        // type gets its own message.
                        if (objRow["TradeTypeNum"].ToString().Trim() == "")
                        {
                            strErrMsg = "证书主行业类别不能为空！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            objTable.Dispose();
                            return false;
                        }

                        // The eleven codes listed here may not be a report's main trade type. Each
                        // of them has a matching message in the chain below, so strErrMsg is
                        // always set before the return.
                        if (objRow["TradeTypeNum"].ToString().Trim() == "330" || //工程设计院
                            objRow["TradeTypeNum"].ToString().Trim() == "800" || //施工企业
                            objRow["TradeTypeNum"].ToString().Trim() == "334" || //其他工程设计院
                            objRow["TradeTypeNum"].ToString().Trim() == "934" || //其他工程设计院
                            objRow["TradeTypeNum"].ToString().Trim() == "359" || //其他专项设计
                            objRow["TradeTypeNum"].ToString().Trim() == "949" || //其他专项设计
                            objRow["TradeTypeNum"].ToString().Trim() == "100" || //城市规划编制单位
                            objRow["TradeTypeNum"].ToString().Trim() == "400" || //工程咨询
                            objRow["TradeTypeNum"].ToString().Trim() == "500" || //监理单位
                            objRow["TradeTypeNum"].ToString().Trim() == "810" || //总承包
                            objRow["TradeTypeNum"].ToString().Trim() == "820"   //专项承包
                            )
                        {
                            // The messages follow the codes in the list above, with 334/934 and
                            // 359/949 sharing one message each.
                            if (objRow["TradeTypeNum"].ToString().Trim() == "330")
                                strErrMsg = "证书主行业类别不能为建筑工程设计事务所（综合）！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            else if (objRow["TradeTypeNum"].ToString().Trim() == "800")
                                strErrMsg = "证书主行业类别不能为建筑施工（综合）！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            else if (objRow["TradeTypeNum"].ToString().Trim() == "810")
                                strErrMsg = "证书主行业类别不能为施工总承包！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            else if (objRow["TradeTypeNum"].ToString().Trim() == "820")
                                strErrMsg = "证书主行业类别不能为施工专业承包！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            else if (objRow["TradeTypeNum"].ToString().Trim() == "100")
                                strErrMsg = "证书主行业类别不能为城市规划！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            else if (objRow["TradeTypeNum"].ToString().Trim() == "400")
                                strErrMsg = "证书主行业类别不能为工程咨询！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            else if (objRow["TradeTypeNum"].ToString().Trim() == "500")
                                strErrMsg = "证书主行业类别不能为工程监理！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            else if (objRow["TradeTypeNum"].ToString().Trim() == "334" || objRow["TradeTypeNum"].ToString().Trim() == "934")
                                strErrMsg = "证书主行业类别不能为其他工程设计事务所！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            else if (objRow["TradeTypeNum"].ToString().Trim() == "359" || objRow["TradeTypeNum"].ToString().Trim() == "949")
                                strErrMsg = "证书主行业类别不能为其他专项设计！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            objTable.Dispose();
                            return false;
                        }
                               

                        // For these six firm trade types the grade must be exactly "001". Because
                        // this runs before the empty-grade test, a firm with an empty TitleLevel
                        // gets the grade message rather than the empty-grade one.
                        if (objRow["TradeTypeNum"].ToString().Trim() == "331" || //建筑工程设计事务所
                            objRow["TradeTypeNum"].ToString().Trim() == "332" || //结构工程设计事务所
                            objRow["TradeTypeNum"].ToString().Trim() == "333" || //机电工程设计事务所
                            objRow["TradeTypeNum"].ToString().Trim() == "931" || //建筑设计事务所
                            objRow["TradeTypeNum"].ToString().Trim() == "932" || //结构设计事务所
                            objRow["TradeTypeNum"].ToString().Trim() == "933"    //机电设计事务所
                            )
                        {
                            // Each trade type is tested separately so that the message names the
                            // specific firm type that failed.
                            if (objRow["TradeTypeNum"].ToString().Trim() == "331" && objRow["TitleLevel"].ToString().Trim() != "001")
                            {
                                strErrMsg = "证书主行业类别为建筑工程设计事务所时:等级必须为甲级！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                                objTable.Dispose();
                                return false;
                            }
                            if (objRow["TradeTypeNum"].ToString().Trim() == "332" && objRow["TitleLevel"].ToString().Trim() != "001")
                            {
                                strErrMsg = "证书主行业类别为结构工程设计事务所时:等级必须为甲级！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                                objTable.Dispose();
                                return false;
                            }
                            if (objRow["TradeTypeNum"].ToString().Trim() == "333" && objRow["TitleLevel"].ToString().Trim() != "001")
                            {
                                strErrMsg = "证书主行业类别为机电工程设计事务所时:等级必须为甲级！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                                objTable.Dispose();
                                return false;
                            }
                            if (objRow["TradeTypeNum"].ToString().Trim() == "931" && objRow["TitleLevel"].ToString().Trim() != "001")
                            {
                                strErrMsg = "证书主行业类别为建筑设计事务所时:等级必须为甲级！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                                objTable.Dispose();
                                return false;
                            }
                            if (objRow["TradeTypeNum"].ToString().Trim() == "932" && objRow["TitleLevel"].ToString().Trim() != "001")
                            {
                                strErrMsg = "证书主行业类别为结构设计事务所时:等级必须为甲级！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                                objTable.Dispose();
                                return false;
                            }
                            if (objRow["TradeTypeNum"].ToString().Trim() == "933" && objRow["TitleLevel"].ToString().Trim() != "001")
                            {
                                strErrMsg = "证书主行业类别为机电设计事务所时:等级必须为甲级！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                                objTable.Dispose();
                                return false;
                            }
                        }

                        // Any other trade type with an empty grade stops here. The whitelist below
                        // would also reject it, but with a less specific message.
                        if (objRow["TitleLevel"].ToString().Trim() == "")
                        {
                            strErrMsg = "证书最高资质等级不能为空！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            objTable.Dispose();
                            return false;
                        }

                        // The blank test comes first so that an empty address gets its own message
                        // instead of the length message.
                        if (objRow["Address"].ToString().Trim() == "")
                        {
                            strErrMsg = "通讯地址为空，请到企业基本信息中填写！";
                            objTable.Dispose();
                            return false;
                        }

                        // Length counts the characters of the trimmed string, so an address needs
                        // at least five characters. For example, a three-character city name is
                        // rejected, while a five-character address passes.
                        if (objRow["Address"].ToString().Trim().Length < 5) 
                        {
                            strErrMsg = "通讯地址不能小于5个汉字，请到企业基本信息中填写！";
                            objTable.Dispose();
                            return false;
                        }

                        if (objRow["CompanyMainBusiness"].ToString().Trim() == "") 
                        {
                            strErrMsg = "企业主营业务不能为空！请到企业基本信息中填写！";
                            objTable.Dispose();
                            return false;
                        }

                        // The trimmed grade must be one of these nineteen codes. Anything else,
                        // including the same number written with different zero padding such as
                        // "1", is rejected.
                        if (objRow["TitleLevel"].ToString().Trim() != "001" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "002" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "003" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "004" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "009" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "011" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "012" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "013" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "014" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "019" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "020" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "021" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "022" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "023" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "024" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "029" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "031" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "032" && //设计适用
                            objRow["TitleLevel"].ToString().Trim() != "090")   //设计适用
                        {
                            // For example, "005" or "010" are not in the list and end here.
                            strErrMsg = "资质证书等级不在范围可控制内！请核实“企业信息—资质证书”模块主行业证书信息，核查后重新生成报表再发送！";
                            objTable.Dispose();
                            return false;
                        }
                        

                        // Records whether the report's subjection code appears in the dictionary
                        // loaded earlier. The comparison uses untrimmed text, and the loop keeps
                        // scanning after a match without changing the result.
                        int nAduitypeFlag = 0;
                        foreach(DataRow row in dtAduitype.Rows)
                        {
                            if (row["AdminSubjectionNum"].ToString() == objRow["AdminSubjectionNum"].ToString()) 
                            {
                                nAduitypeFlag = 1;
                            }
                        }
                        if (nAduitypeFlag == 0) 
                        {
                            // Reached when no dictionary row has the same subjection text.
                            strErrMsg = "隶属关系不在范围克控制内！请核实“企业信息”模块主行业证书信息，核查后重新生成报表再发送！";
                            objTable.Dispose();
                            return false;
                        }

                        // Only the trimmed values "1" to "7" are accepted as main business. This
                        // runs after the emptiness test, so an empty value keeps its own message.
                        if (objRow["CompanyMainBusiness"].ToString().Trim() != "1" && //设计适用 
                            objRow["CompanyMainBusiness"].ToString().Trim() != "2" && //设计适用 
                            objRow["CompanyMainBusiness"].ToString().Trim() != "3" && //设计适用 
                            objRow["CompanyMainBusiness"].ToString().Trim() != "4" && //设计适用 
                            objRow["CompanyMainBusiness"].ToString().Trim() != "5" && //设计适用 
                            objRow["CompanyMainBusiness"].ToString().Trim() != "6" && //设计适用 
                            objRow["CompanyMainBusiness"].ToString().Trim() != "7")   //设计适用 
                        {
                            strErrMsg = "企业主营业务不在范围克控制内！请核实“企业信息”模块主行业证书信息，核查后重新生成报表再发送！";
                            objTable.Dispose();
                            return false;
                        }

                        // Trade type 900 requires grade "001". Unlike the earlier tests, both
                        // sides are compared untrimmed here, so a value stored with padding spaces
                        // does not match this condition.
                        if (objRow["TradeTypeNum"].ToString() == "900" &&
                            objRow["TitleLevel"].ToString() != "001"
                            ) 
                        {
                            strErrMsg = "企业主行业为工程设计综合资质，等级只设甲级。请到”企业信息-资质证书“中填写！填写后，请重新生成统计报表，进行报表数据更新！";
                            objTable.Dispose();
                            return false;
                        }
                        

                        // Saved only after all per-row checks pass; with several rows, the last
                        // row's values are the ones used below.
                        strTradeType = objRow["TradeTypeNum"].ToString();
                        strCorpCode = objRow["CorpCode"].ToString().Trim();
                    }
                    // Released here because the next checks reuse objTable for a different query.
                    objTable.Dispose();
                    objTable = null;
                    

                    //检查从业人员是否不大于2人

                    int nTotalPeople = 0;
                    // Types 2 and 7 read the end-of-period headcount from the main people row
                    // (SRRecTypeNum=1), while type 6 reads the month-end total from the monthly
                    // table. The messages below follow the same split.
                    if (strUpFileTypeNum == "2" || strUpFileTypeNum == "7")
                        objCommand.CommandText = string.Format("select TOTALPEOPLECOUNT from TBSRPeople where ReportNum={0} and SRRecTypeNum=1",strID );
                    else
                        objCommand.CommandText = string.Format("select TOTALPEOPLECOUNT from tbSRChongQingMonth where ReportNum={0}",strID );
                    // ExecuteScalar returns null when no row exists and DBNull when the column is
                    // null. Both are reported as an empty headcount before int.Parse is reached.
                    objValue = objCommand.ExecuteScalar();
                    if (objValue == null || objValue == System.DBNull.Value)
                    {
                        if (strUpFileTypeNum == "2" || strUpFileTypeNum == "7")
                            strErrMsg = "“期末从业人员合计”为空，请到查阅界面中的“人员统计表”或“生产经营情况季报表”中修改！";
                        else
                            strErrMsg = "“月末从业人员合计”为空，请到查阅界面中的“生产经营情况月报表”中修改！";

                        return false;
                    }
                    // int.Parse throws on a stored headcount that is not a whole number, such as
                    // "12.5", which ends in the catch block.
                    nTotalPeople = int.Parse(objValue.ToString());
                    // For example, a total of 2 fails and 3 passes.
                    if (nTotalPeople <= 2) 
                    {
                        if (strUpFileTypeNum == "2" || strUpFileTypeNum == "7")
                            strErrMsg = "“期末从业人员合计”应大于2人！请到查阅界面中的“人员统计表”或“生产经营情况季报表”中修改！";
                        else
                            strErrMsg = "“月末从业人员合计”应大于2人！请到查阅界面中的“生产经营情况月报表”中修改！";

                        return false;                        
                    }

                    //检查是否以工程设计综合资质上报，且从业人员是否>500人
                    if (nTotalPeople < 500 && (strTradeType == "900" || strTradeType == "000"))
                    {
                        // Reached when the headcount is below 500 and the saved trade type is 900
                        // or 000. For example, 499 with 900 is rejected and 500 passes, while
                        // other trade types need only more than 2 people.
                        if (strUpFileTypeNum == "2" || strUpFileTypeNum == "7")
                            strErrMsg = "主行业为工程设计综合资质时，要求期末从业人员合计不少于500人，请到查阅界面中的“人员统计表”或“生产经营情况季报表”中修改期末从业人员数！";
                        else
                            strErrMsg = "主行业为工程设计综合资质时，要求期末从业人员合计不少于500人，请到查阅界面中的“生产经营情况月报表”中修改期末从业人员数！";

                        return false;
                    }

                    //检查是否有相同的证书编号
                    objAdapter.SelectCommand.CommandText = "select count(*) as m,count(distinct UPPER(certcode)) n from tbcorpcertinfo";
                    // The count query covers the whole certificate table with no report filter.
                    // count(*) counts every row, while count(distinct UPPER(certcode)) folds case
                    // and, by SQL rules, skips nulls. So rows "ab1" and "AB1" give m=2 and n=1 and
                    // fail, and a row with a null code also makes m exceed n.
                    objTable = new DataTable();
                    m_UserInfo.DataAdapterFill(objAdapter, objTable);
                    foreach (object obj in objTable.Rows)
                    {
                        objRow = (DataRow)obj;
                        // The aggregate query returns a single row, so this loop runs once.
                        if (int.Parse(objRow["m"].ToString()) > int.Parse(objRow["n"].ToString()))
                        {
                            strErrMsg = string.Format("证书编号存在重复记录，请到证书情况中修改！");
                            objTable.Dispose();
                            return false;
                        }
                    }

                    objTable.Dispose();
                    objTable = null;

                    //如果该企业经过更改，则将资质证书表中的统一企业编码替换入basicinfo表中
                    if (strCorpCode == "")
                    {
                        // Runs only when the saved company code is empty, which includes a report
                        // with no basic-info row. It writes m_UserInfo.CorpCode, or an empty
                        // string when that is null, into the report, doubling each single quote so
                        // the value stays a valid SQL string literal.
                        objAdapter.SelectCommand.CommandText = string.Format("update tbSRBasicInfo set CorpCode='{0}' where ReportNum={1}", (m_UserInfo.CorpCode ?? "").Replace("'", "''"), strID);
                        // ExecuteNonQuery is used because the statement returns no rows; the
                        // affected-row count it returns is ignored.
                        objAdapter.SelectCommand.ExecuteNonQuery();
                    }

                    //2013年开始，同一统计报表下，务必填写主营业务信息
                    if ((nUpLoadYear >=  2013 && strUpFileTypeNum == "2") || (nUpLoadYear >=2014 && strUpFileTypeNum == "7"))
                    {
                        // Type 2 from 2013 and type 7 from 2014 re-read the main business.
                        // ExecuteScalar().ToString() throws when no row exists, which the catch
                        // block turns into a failure, while a null column becomes an empty string
                        // and is rejected.
                        objCommand.CommandText = "select CompanyMainBusiness from TBSRBASICINFO where ReportNum=" + strID;
                        if (objCommand.ExecuteScalar().ToString().Trim() == "")
                        {
                            strErrMsg = "企业主营业务不能为空！请到“企业信息—基本信息”中填写！填写后，请重新生成统计报表，进行报表数据更新！";
                            return false;                       
                        }

                    }
                }

                if (strUpFileTypeNum == "2")
                {
                    //2013年以后增加了专项设计
                    if (nUpLoadYear >= 2013 && nUpLoadYear < 2017)
                    {
                        // Applies to type 2 reports created from 2013 to 2016. A null or missing
                        // EngSurveyCombined on the main operation row gets the regenerate message.
                        // Years from 2017 on, and before 2009, match none of these branches and go
                        // straight to the common checks.
                        objCommand.CommandText = "Select EngSurveyCombined from tbSROperation where SRRecTypeNum=1 and ReportNum=" + strID;
                        objValue = objCommand.ExecuteScalar();
                        if (objValue == null || objValue == System.DBNull.Value)
                        {
                            strErrMsg = "该上报文件是旧版程序生成的，请重新生成！操作步骤如下：\r\n第一步：单击“重新生成”按钮，重新生成文件；\r\n第二步：单击“查阅”按钮，进行数据调整。";
                            return false;
                        }
                        // Reads the main finance row (SRRecTypeNum=1). The loop takes only the
                        // first row and breaks, and a null column leaves its variable at 0.
                        objCommand.CommandText = "Select TakingAllYear,RecoIncome,DesignIncome,SPECDESIGNINCOME,CONTRACTINCOME,OTHERINCOME,ConstructionRevenue from tbSRFinance where SRRecTypeNum=1 and ReportNum=" + strID;
                        objReader = objCommand.ExecuteReader();
                        while (objReader.Read())
                        {
                            // Each non-null column is parsed from its text. A null column keeps
                            // the 0 it was given, so a report with empty parts still has to
                            // balance against its total.
                            if (objReader["TakingAllYear"] != System.DBNull.Value)
                                decIncome1 = decimal.Parse(objReader["TakingAllYear"].ToString());
                            if (objReader["RecoIncome"] != System.DBNull.Value)
                                decIncome2 = decimal.Parse(objReader["RecoIncome"].ToString());
                            if (objReader["DesignIncome"] != System.DBNull.Value)
                                decIncome3 = decimal.Parse(objReader["DesignIncome"].ToString());
                            if (objReader["SPECDESIGNINCOME"] != System.DBNull.Value)
                                decIncome4 = decimal.Parse(objReader["SPECDESIGNINCOME"].ToString());
                            if (objReader["CONTRACTINCOME"] != System.DBNull.Value)
                                decIncome5 = decimal.Parse(objReader["CONTRACTINCOME"].ToString());
                            if (objReader["OTHERINCOME"] != System.DBNull.Value)
                                decIncome6 = decimal.Parse(objReader["OTHERINCOME"].ToString());
                            if (objReader["ConstructionRevenue"] != System.DBNull.Value)
                                decIncome7 = decimal.Parse(objReader["ConstructionRevenue"].ToString());
                            break;
                        }
                        // Each reader is closed right after its single row is read, before
                        // objCommand is given new text and executed again.
                        objReader.Close();
                        objReader.Dispose(); ;
                        // The total must equal the six parts exactly, with no tolerance. A total
                        // of 100 with parts 40, 30, 10, 10, 5 and 5 passes, while a total of
                        // 100.01 leaves 0.01 and is rejected. If no finance row exists, all seven
                        // values stay 0 and the check passes.
                        if (Math.Abs(decIncome1 - decIncome2 - decIncome3 - decIncome4 - decIncome5 - decIncome6 - decIncome7) > 0)
                        {
                            strErrMsg = "财务数据中营业收入合计应等于下面六项之和，请单击“查阅”按钮，进行数据调整。";
                            return false;
                        }
                        // When m_UserInfo.Iszhcorp is 1, the same balance is checked on the
                        // SRRecTypeNum=3 finance row. The values are reset first so that the main
                        // row's figures cannot satisfy or break this check.
                        if(m_UserInfo.Iszhcorp==1)
                        {
                            decIncome1 = 0;decIncome2 = 0;decIncome3 = 0;decIncome4 = 0;decIncome5 = 0;decIncome6 = 0;decIncome7 = 0;
                            objCommand.CommandText = "Select TakingAllYear,RecoIncome,DesignIncome,SPECDESIGNINCOME,CONTRACTINCOME,OTHERINCOME,ConstructionRevenue from tbSRFinance where SRRecTypeNum=3 and ReportNum=" + strID;
                            objReader = objCommand.ExecuteReader();
                            while (objReader.Read())
                            {
                                if (objReader["TakingAllYear"] != System.DBNull.Value)
                                    decIncome1 = decimal.Parse(objReader["TakingAllYear"].ToString());
                                if (objReader["RecoIncome"] != System.DBNull.Value)
                                    decIncome2 = decimal.Parse(objReader["RecoIncome"].ToString());
                                if (objReader["DesignIncome"] != System.DBNull.Value)
                                    decIncome3 = decimal.Parse(objReader["DesignIncome"].ToString());
                                if (objReader["SPECDESIGNINCOME"] != System.DBNull.Value)
                                    decIncome4 = decimal.Parse(objReader["SPECDESIGNINCOME"].ToString());
                                if (objReader["CONTRACTINCOME"] != System.DBNull.Value)
                                    decIncome5 = decimal.Parse(objReader["CONTRACTINCOME"].ToString());
                                if (objReader["OTHERINCOME"] != System.DBNull.Value)
                                    decIncome6 = decimal.Parse(objReader["OTHERINCOME"].ToString());
                                if (objReader["ConstructionRevenue"] != System.DBNull.Value)
                                    decIncome7 = decimal.Parse(objReader["ConstructionRevenue"].ToString());
                                break;
                            }
                            objReader.Close();
                            objReader.Dispose(); ;
                            // Applies the same exact-equality rule; a missing SRRecTypeNum=3 row
                            // leaves all values 0 and passes.
                            if (Math.Abs(decIncome1 - decIncome2 - decIncome3 - decIncome4 - decIncome5 - decIncome6 - decIncome7) > 0)
                            {
                                strErrMsg = "军内财务数据中营业收入合计应等于下面六项之和，请单击“查阅”按钮，进行数据调整。";
                                return false;
                            }

                        }
                        // IsGroupCorp is read without a filter, so ExecuteScalar takes the first
                        // column of the first row in TBCORPBASICINFO. A null value or an empty
                        // table leaves the flag 0, and a value that is not an integer throws and
                        // ends in the catch block.
                        objCommand.CommandText = "select IsGroupCorp from TBCORPBASICINFO";
                        objValue = objCommand.ExecuteScalar();
                        if (objValue != null && objValue != System.DBNull.Value)
                            nIsGroupCorp = int.Parse(objValue.ToString());
                        // Group companies must also balance the SRRecTypeNum=2 finance row, using
                        // the same reset-then-read pattern.
                        if (nIsGroupCorp == 1)
                        {
                            decIncome1 = 0; decIncome2 = 0; decIncome3 = 0; decIncome4 = 0; decIncome5 = 0; decIncome6 = 0; decIncome7 = 0;
                            objCommand.CommandText = "Select TakingAllYear,RecoIncome,DesignIncome,SPECDESIGNINCOME,CONTRACTINCOME,OTHERINCOME,ConstructionRevenue from tbSRFinance where SRRecTypeNum=2 and ReportNum=" + strID;
                            objReader = objCommand.ExecuteReader();
                            while (objReader.Read())
                            {
                                if (objReader["TakingAllYear"] != System.DBNull.Value)
                                    decIncome1 = decimal.Parse(objReader["TakingAllYear"].ToString());
                                if (objReader["RecoIncome"] != System.DBNull.Value)
                                    decIncome2 = decimal.Parse(objReader["RecoIncome"].ToString());
                                if (objReader["DesignIncome"] != System.DBNull.Value)
                                    decIncome3 = decimal.Parse(objReader["DesignIncome"].ToString());
                                if (objReader["SPECDESIGNINCOME"] != System.DBNull.Value)
                                    decIncome4 = decimal.Parse(objReader["SPECDESIGNINCOME"].ToString());
                                if (objReader["CONTRACTINCOME"] != System.DBNull.Value)
                                    decIncome5 = decimal.Parse(objReader["CONTRACTINCOME"].ToString());
                                if (objReader["OTHERINCOME"] != System.DBNull.Value)
                                    decIncome6 = decimal.Parse(objReader["OTHERINCOME"].ToString());
                                if (objReader["ConstructionRevenue"] != System.DBNull.Value)
                                    decIncome7 = decimal.Parse(objReader["ConstructionRevenue"].ToString());
                                break;
                            }
                            objReader.Close();
                            objReader.Dispose(); ;
                            // A missing group finance row passes, because the values were reset to
                            // 0 before the read.
                            if (Math.Abs(decIncome1 - decIncome2 - decIncome3 - decIncome4 - decIncome5 - decIncome6 - decIncome7) > 0)
                            {
                                strErrMsg = "集团财务数据中营业收入合计应等于下面六项之和，请单击“查阅”按钮，进行数据调整。";
                                return false;
                            }
                        }
                    }
                    else if (nUpLoadYear < 2013 && nUpLoadYear >= 2011)
                    {
                        // For type 2 reports created in 2011 or 2012, the people row is checked
                        // instead of finance. Fourteen registered-practitioner counts must add up
                        // to the registered total, and technical staff may not exceed total staff.
                        int nArchitectsAaType = 0;      //一级注册建筑师
                        int nArchitectsBaType = 0;      //二级注册建筑师
                        int nStructuresAaType = 0;      //一级注册结构工程师
                        int nStructuresBaType = 0;      //二级注册结构工程师
                        int nRocksAaType = 0;           //岩土工程师
                        int nElectricitysAaType = 0;
                        int nPowersAaType = 0;          //注册电气工程师（供配电）
                        int nFueGasAaType = 0;          //注册化工工程师
                        int nLayoutsAaType = 0;         //总图工程师
                        int nBuildingsAaType = 0;       //注册土木工程师（道路与铁路）
                        int nHavensAaType = 0;          //注册土木工程师（港口与航道）
                        int nAteguliAaType = 0;
                        int nBConstructType = 0;
                        int nOtherAaType = 0;           //其他工程师
                        int nRegManTotalCount = 0;      //期末注册执业人次合计
                        int nProPeopleType = 0;         //期末从业人员合计
                        int nTECHPEOPLE = 0;            //期末专业技术人员合计

                        // Reads at most one main people row (SRRecTypeNum=1). A missing row or
                        // null columns leave the counts at 0, which passes both tests below.
                        objCommand.CommandText = "Select * from tbSRPeople where SRRecTypeNum=1 and ReportNum=" + strID;
                        objReader = objCommand.ExecuteReader();
                        // A single Read instead of a loop has the same effect as the finance
                        // reads: only the first row is used.
                        if(objReader.Read()) 
                        {
                            if(objReader["RegManTotalCount"] != System.DBNull.Value)
                                nRegManTotalCount = int.Parse(objReader["RegManTotalCount"].ToString());
                            if (objReader["AArchitect"] != System.DBNull.Value)
                                nArchitectsAaType = int.Parse(objReader["AArchitect"].ToString());
                            if (objReader["BArchitect"] != System.DBNull.Value)
                                nArchitectsBaType = int.Parse(objReader["BArchitect"].ToString());
                            if (objReader["OneStruct"] != System.DBNull.Value)
                                nStructuresAaType = int.Parse(objReader["OneStruct"].ToString());
                            if (objReader["TwoStruct"] != System.DBNull.Value)
                                nStructuresBaType = int.Parse(objReader["TwoStruct"].ToString());
                            if (objReader["Rock"] != System.DBNull.Value)
                                nRocksAaType = int.Parse(objReader["Rock"].ToString());
                            if (objReader["EquipEngineerCount"] != System.DBNull.Value)
                                nElectricitysAaType = int.Parse(objReader["EquipEngineerCount"].ToString());
                            if (objReader["ElecEngineerCount"] != System.DBNull.Value)
                                nPowersAaType = int.Parse(objReader["ElecEngineerCount"].ToString());
                            if (objReader["ChemEngineerCount"] != System.DBNull.Value)
                                nFueGasAaType = int.Parse(objReader["ChemEngineerCount"].ToString());
                            if (objReader["LAYOUTENGINEERCOUNT"] != System.DBNull.Value)
                                nLayoutsAaType = int.Parse(objReader["LAYOUTENGINEERCOUNT"].ToString());
                            if (objReader["BUILDINGENGINEERCOUNT"] != System.DBNull.Value)
                                nBuildingsAaType = int.Parse(objReader["BUILDINGENGINEERCOUNT"].ToString());
                            if (objReader["HAVENENGINEERCOUNT"] != System.DBNull.Value)
                                nHavensAaType = int.Parse(objReader["HAVENENGINEERCOUNT"].ToString());
                            if (objReader["AConstruct"] != System.DBNull.Value)
                                nAteguliAaType = int.Parse(objReader["AConstruct"].ToString());
                            if (objReader["BConstruct"] != System.DBNull.Value)
                                nBConstructType = int.Parse(objReader["BConstruct"].ToString());
                            if (objReader["OTHERREGENGINEER"] != System.DBNull.Value)
                                nOtherAaType = int.Parse(objReader["OTHERREGENGINEER"].ToString());
                            if (objReader["TOTALPEOPLECOUNT"] != System.DBNull.Value)
                                nProPeopleType = int.Parse(objReader["TOTALPEOPLECOUNT"].ToString());
                            if(objReader["TechPeopleCount"] != System.DBNull.Value) 
                                nTECHPEOPLE = int.Parse(objReader["TechPeopleCount"].ToString());
                        }
                        objReader.Close();
                        objReader.Dispose();

                        // The sum must match exactly. For example, fourteen counts summing to 37
                        // with RegManTotalCount 37 pass, while a total of 36 is rejected.
                        if((nArchitectsAaType + nArchitectsBaType + nStructuresAaType + nStructuresBaType + nRocksAaType + nElectricitysAaType + nPowersAaType + nFueGasAaType +
                            nLayoutsAaType + nBuildingsAaType + nHavensAaType + nAteguliAaType + nBConstructType + nOtherAaType) != nRegManTotalCount)
                        {
                            strErrMsg = "人员数据中“期末注册执业人次合计”应等于下面14项总和。请到统计报表“查阅”界面进行修改，然后再发送，请单击“查阅”按钮，进行数据调整。";
                            return false;
                        }
                        // Equal counts pass: 50 technical staff out of 50 total is accepted, while
                        // 51 out of 50 is rejected.
                        if (nProPeopleType < nTECHPEOPLE)
                        {
                            strErrMsg = "人员数据中“期末专业技术人员合计”应小于等于“期末从业人员合计”，请单击“查阅”按钮，进行数据调整。";
                            return false;
                        }
                        // This branch reads the group flag itself, using the same unfiltered
                        // first-row lookup as the 2013 to 2016 branch.
                        objCommand.CommandText = "select IsGroupCorp from TBCORPBASICINFO";
                        objValue = objCommand.ExecuteScalar();
                        if (objValue != null && objValue != System.DBNull.Value)
                            nIsGroupCorp = int.Parse(objValue.ToString());
                        if (nIsGroupCorp == 1)
                        {
                            // All seventeen counters are reset so the group row is judged on its
                            // own values, not on leftovers from the main row when the group row is
                            // missing or has nulls.
                            nArchitectsAaType = 0;      //一级注册建筑师
                            nArchitectsBaType = 0;      //二级注册建筑师
                            nStructuresAaType = 0;      //一级注册结构工程师
                            nStructuresBaType = 0;      //二级注册结构工程师
                            nRocksAaType = 0;           //岩土工程师
                            nElectricitysAaType = 0;
                            nPowersAaType = 0;          //注册电气工程师（供配电）
                            nFueGasAaType = 0;          //注册化工工程师
                            nLayoutsAaType = 0;         //总图工程师
                            nBuildingsAaType = 0;       //注册土木工程师（道路与铁路）
                            nHavensAaType = 0;          //注册土木工程师（港口与航道）
                            nAteguliAaType = 0;
                            nBConstructType = 0;
                            nOtherAaType = 0;           //其他工程师
                            nRegManTotalCount = 0;      //期末注册执业人次合计
                            nProPeopleType = 0;         //期末从业人员合计
                            nTECHPEOPLE = 0;            //期末专业技术人员合计

                            // The group people row (SRRecTypeNum=2) is tested with the same two
                            // rules, and its messages name the group data so the user knows which
                            // row failed.
                            objCommand.CommandText = "Select * from tbSRPeople where SRRecTypeNum=2 and ReportNum=" + strID;
                            objReader = objCommand.ExecuteReader();
                            if (objReader.Read())
                            {
                                if (objReader["RegManTotalCount"] != System.DBNull.Value)
                                    nRegManTotalCount = int.Parse(objReader["RegManTotalCount"].ToString());
                                if (objReader["AArchitect"] != System.DBNull.Value)
                                    nArchitectsAaType = int.Parse(objReader["AArchitect"].ToString());
                                if (objReader["BArchitect"] != System.DBNull.Value)
                                    nArchitectsBaType = int.Parse(objReader["BArchitect"].ToString());
                                if (objReader["OneStruct"] != System.DBNull.Value)
                                    nStructuresAaType = int.Parse(objReader["OneStruct"].ToString());
                                if (objReader["TwoStruct"] != System.DBNull.Value)
                                    nStructuresBaType = int.Parse(objReader["TwoStruct"].ToString());
                                if (objReader["Rock"] != System.DBNull.Value)
                                    nRocksAaType = int.Parse(objReader["Rock"].ToString());
                                if (objReader["EquipEngineerCount"] != System.DBNull.Value)
                                    nElectricitysAaType = int.Parse(objReader["EquipEngineerCount"].ToString());
                                if (objReader["ElecEngineerCount"] != System.DBNull.Value)
                                    nPowersAaType = int.Parse(objReader["ElecEngineerCount"].ToString());
                                if (objReader["ChemEngineerCount"] != System.DBNull.Value)
                                    nFueGasAaType = int.Parse(objReader["ChemEngineerCount"].ToString());
                                if (objReader["LAYOUTENGINEERCOUNT"] != System.DBNull.Value)
                                    nLayoutsAaType = int.Parse(objReader["LAYOUTENGINEERCOUNT"].ToString());
                                if (objReader["BUILDINGENGINEERCOUNT"] != System.DBNull.Value)
                                    nBuildingsAaType = int.Parse(objReader["BUILDINGENGINEERCOUNT"].ToString());
                                if (objReader["HAVENENGINEERCOUNT"] != System.DBNull.Value)
                                    nHavensAaType = int.Parse(objReader["HAVENENGINEERCOUNT"].ToString());
                                if (objReader["AConstruct"] != System.DBNull.Value)
                                    nAteguliAaType = int.Parse(objReader["AConstruct"].ToString());
                                if (objReader["BConstruct"] != System.DBNull.Value)
                                    nBConstructType = int.Parse(objReader["BConstruct"].ToString());
                                if (objReader["OTHERREGENGINEER"] != System.DBNull.Value)
                                    nOtherAaType = int.Parse(objReader["OTHERREGENGINEER"].ToString());
                                if (objReader["TOTALPEOPLECOUNT"] != System.DBNull.Value)
                                    nProPeopleType = int.Parse(objReader["TOTALPEOPLECOUNT"].ToString());
                                if (objReader["TechPeopleCount"] != System.DBNull.Value)
                                    nTECHPEOPLE = int.Parse(objReader["TechPeopleCount"].ToString());
                            }
                            objReader.Close();
                            objReader.Dispose();

                            // The same exact sum of fourteen counts applies to the group row.
                            if ((nArchitectsAaType + nArchitectsBaType + nStructuresAaType + nStructuresBaType + nRocksAaType + nElectricitysAaType + nPowersAaType + nFueGasAaType +
                                nLayoutsAaType + nBuildingsAaType + nHavensAaType + nAteguliAaType + nBConstructType + nOtherAaType) != nRegManTotalCount)
                            {
                                strErrMsg = "集团人员数据中“期末注册执业人次合计”应等于下面14项总和。请到统计报表“查阅”界面进行修改，然后再发送，请单击“查阅”按钮，进行数据调整。";
                                return false;
                            }
                            if (nProPeopleType < nTECHPEOPLE)
                            {
                                strErrMsg = "集团人员数据中“期末专业技术人员合计”应小于等于“期末从业人员合计”，请单击“查阅”按钮，进行数据调整。";
                                return false;
                            }
                        }
                    }                  
                    else if (nUpLoadYear < 2011 && nUpLoadYear >= 2009)
                    {
                        // Applies to type 2 reports created in 2009 or 2010. A null or missing
                        // OneStruct on the main people row gets the regenerate message before any
                        // finance row is checked.
                        objCommand.CommandText = "Select OneStruct from tbSRPeople where SRRecTypeNum=1 and ReportNum=" + strID;
                        objValue = objCommand.ExecuteScalar();
                        if (objValue == null || objValue == System.DBNull.Value)
                        {
                            strErrMsg = "该上报文件是旧版程序生成的，请重新生成！操作步骤如下：\r\n第一步：单击“重新生成”按钮，重新生成文件；\r\n第二步：单击“查阅”按钮，进行数据调整。";
                            return false;
                        }
                        // The finance check in this branch leaves out ConstructionRevenue, so the
                        // total must equal five parts. For example, a total of 80 with parts 30,
                        // 20, 10, 10 and 10 passes.
                        objCommand.CommandText = "Select TakingAllYear,RecoIncome,DesignIncome,SPECDESIGNINCOME,CONTRACTINCOME,OTHERINCOME from tbSRFinance where SRRecTypeNum=1 and ReportNum=" + strID;
                        objReader = objCommand.ExecuteReader();
                        while (objReader.Read())
                        {
                            if(objReader["TakingAllYear"] != System.DBNull.Value)
                                decIncome1 = decimal.Parse(objReader["TakingAllYear"].ToString());
                            if(objReader["RecoIncome"] != System.DBNull.Value)
                                decIncome2 = decimal.Parse(objReader["RecoIncome"].ToString());
                            if(objReader["DesignIncome"] != System.DBNull.Value)
                                decIncome3 = decimal.Parse(objReader["DesignIncome"].ToString());
                            if (objReader["SPECDESIGNINCOME"] != System.DBNull.Value)
                                decIncome4 = decimal.Parse(objReader["SPECDESIGNINCOME"].ToString());
                            if (objReader["CONTRACTINCOME"] != System.DBNull.Value)
                                decIncome5 = decimal.Parse(objReader["CONTRACTINCOME"].ToString());
                            if (objReader["OTHERINCOME"] != System.DBNull.Value)
                                decIncome6 = decimal.Parse(objReader["OTHERINCOME"].ToString());
                            break;
                        }
                        objReader.Close();
                        objReader.Dispose(); ;
                       
                        // The total minus the five parts must be exactly zero; a leftover of even
                        // 0.01 is rejected.
                        if (Math.Abs(decIncome1 - decIncome2 - decIncome3 - decIncome4 - decIncome5 - decIncome6) > 0)
                        {
                            strErrMsg = "财务数据中营业收入合计应等于下面五项之和，请单击“查阅”按钮，进行数据调整。";
                            return false;
                        }
                        // Uses the same Iszhcorp recheck as the 2013 branch, on the SRRecTypeNum=3
                        // row, limited to the five-part sum.
                        if (m_UserInfo.Iszhcorp == 1)
                        {
                            decIncome1 = 0; decIncome2 = 0; decIncome3 = 0; decIncome4 = 0; decIncome5 = 0; decIncome6 = 0;
                            objCommand.CommandText = "Select TakingAllYear,RecoIncome,DesignIncome,SPECDESIGNINCOME,CONTRACTINCOME,OTHERINCOME from tbSRFinance where SRRecTypeNum=3 and ReportNum=" + strID;
                            objReader = objCommand.ExecuteReader();
                            while (objReader.Read())
                            {
                                if (objReader["TakingAllYear"] != System.DBNull.Value)
                                    decIncome1 = decimal.Parse(objReader["TakingAllYear"].ToString());
                                if (objReader["RecoIncome"] != System.DBNull.Value)
                                    decIncome2 = decimal.Parse(objReader["RecoIncome"].ToString());
                                if (objReader["DesignIncome"] != System.DBNull.Value)
                                    decIncome3 = decimal.Parse(objReader["DesignIncome"].ToString());
                                if (objReader["SPECDESIGNINCOME"] != System.DBNull.Value)
                                    decIncome4 = decimal.Parse(objReader["SPECDESIGNINCOME"].ToString());
                                if (objReader["CONTRACTINCOME"] != System.DBNull.Value)
                                    decIncome5 = decimal.Parse(objReader["CONTRACTINCOME"].ToString());
                                if (objReader["OTHERINCOME"] != System.DBNull.Value)
                                    decIncome6 = decimal.Parse(objReader["OTHERINCOME"].ToString());
                                break;
                            }
                            objReader.Close();
                            objReader.Dispose(); ;
                            if (Math.Abs(decIncome1 - decIncome2 - decIncome3 - decIncome4 - decIncome5 - decIncome6) > 0)
                            {
                                strErrMsg = "军内财务数据中营业收入合计应等于下面五项之和，请单击“查阅”按钮，进行数据调整。";
                                return false;
                            }
                        }
                        objCommand.CommandText = "select IsGroupCorp from TBCORPBASICINFO";
                        objValue = objCommand.ExecuteScalar();
                        if (objValue != null && objValue != System.DBNull.Value)
                            nIsGroupCorp = int.Parse(objValue.ToString());
                        // A group company must also balance its SRRecTypeNum=2 finance row under
                        // the five-part rule.
                        if (nIsGroupCorp == 1)
                        {
                            decIncome1 = 0; decIncome2 = 0; decIncome3 = 0; decIncome4 = 0; decIncome5 = 0; decIncome6 = 0;
                            objCommand.CommandText = "Select TakingAllYear,RecoIncome,DesignIncome,SPECDESIGNINCOME,CONTRACTINCOME,OTHERINCOME from tbSRFinance where SRRecTypeNum=2 and ReportNum=" + strID;
                            objReader = objCommand.ExecuteReader();
                            while (objReader.Read())
                            {
                                if (objReader["TakingAllYear"] != System.DBNull.Value)
                                    decIncome1 = decimal.Parse(objReader["TakingAllYear"].ToString());
                                if (objReader["RecoIncome"] != System.DBNull.Value)
                                    decIncome2 = decimal.Parse(objReader["RecoIncome"].ToString());
                                if (objReader["DesignIncome"] != System.DBNull.Value)
                                    decIncome3 = decimal.Parse(objReader["DesignIncome"].ToString());
                                if (objReader["SPECDESIGNINCOME"] != System.DBNull.Value)
                                    decIncome4 = decimal.Parse(objReader["SPECDESIGNINCOME"].ToString());
                                if (objReader["CONTRACTINCOME"] != System.DBNull.Value)
                                    decIncome5 = decimal.Parse(objReader["CONTRACTINCOME"].ToString());
                                if (objReader["OTHERINCOME"] != System.DBNull.Value)
                                    decIncome6 = decimal.Parse(objReader["OTHERINCOME"].ToString());
                                break;
                            }
                            objReader.Close();
                            objReader.Dispose(); ;
                            if (Math.Abs(decIncome1 - decIncome2 - decIncome3 - decIncome4 - decIncome5 - decIncome6) > 0)
                            {
                                strErrMsg = "集团财务数据中营业收入合计应等于下面五项之和，请单击“查阅”按钮，进行数据调整。";
                                return false;
                            }
                        }
                    }
                }
                // The date check applies to types 0, 1, 2, 6, 7, 12, 13 and 14 and is passed the
                // same command object used above. Any other type number skips it.
                if (strUpFileTypeNum == "0" || strUpFileTypeNum == "1" || strUpFileTypeNum == "2" || strUpFileTypeNum == "6" || strUpFileTypeNum == "7" 
                    || strUpFileTypeNum == "12" || strUpFileTypeNum == "13" || strUpFileTypeNum == "14")      //联系单、资质变更、统计报表 
                {
                    if (!CheckIsValidDate(objCommand, strUpFileTypeNum, strID, out strErrMsg))
                        return false;
                }

                // Runs for every type that reaches this point. As an out argument, its message
                // replaces strErrMsg whether it passes or fails, and only after it passes does the
                // method return true.
                if (!CheckFullcorpcode(out strErrMsg))
                    return false;

                return true;				
            }
            catch(Exception eA)
            {
                // Any exception in the try ends here, whether a failed parse, a null ExecuteScalar
                // result or a database error. Its message is returned to the caller in place of a
                // custom one.
                strErrMsg = eA.Message;
                return false;
            }
            finally             
            {
                // Runs after every return inside the try, including the early rule failures, so
                // the command, the adapter (through m_UserInfo) and the connection are released on
                // every path taken after the connection opened.
                if (objCommand != null)
                    objCommand.Dispose();
                m_UserInfo.CloseDbDataAdapter(objAdapter);
                objAdapter = null;
                objCommand = null;
                // The connection is closed last, after the command and adapter that use it have
                // been released.
                m_UserInfo.CloseConnection();
            }
        }
	}
}
