/*
 * Saves one Xinjiang single-item filing and reads the staff who may be chosen for it, using the
 * shared m_UserInfo helper for connection, commands and parameters. SaveXinJiangSingleRecordData
 * builds a monthly barcode, then creates or renumbers the tbUpfile header row. Inside one
 * transaction it deletes that case's rows from four child tables and reinserts them from the
 * DataSet tables of the same names. ReadXinJiangAllUserInfoDataTable picks a SQL dialect by
 * database type, fills a staff table with lookup names, age and work years, and appends an
 * IsSelected column. Each method opens the connection with InitConnection first and closes it in
 * its finally block.
 */
using System;
using Epdm.OperationLogic;
using System.Data;

namespace Epdm.OperationLogic
{
    /// <summary>
    /// 所有外报工作管理
    /// 包括外报年度数据、各省市平台数据、按主项分类等
    /// 按Access 这种类型的 mdb文件 数据库设计进行处理
    /// </summary>
    public partial class OutProRecordManagerClass
    {
        /// <summary>
        /// 保存外报新疆单项数据
        /// 参数说明详细：参考 Doc/需求梳理/外报_新疆/新疆单项导出.xml
        /// ds 中的数据一乘 tbXJCaseSingle...... 为前缀，未加前缀定义为属性字段
        /// </summary>
        public bool SaveXinJiangSingleRecordData(ref string strID, string strUpFileName, string strCaseYear, string strOwnerCity, DataSet ds, out string strErrMsg)
        {
            // Starts empty so a successful save reports ""; when InitConnection fails it holds
            // that call's message and the method returns false.
            strErrMsg = "";
            BelralinTransaction tran = null;
            BelralinCommand cmd = null;
            object _obj;
            string strCasenum = "";
            // Only placeholders {0}, {1}, {3} and {4} are filled by string.Format; the file name
            // and owner city are bound as @UpFileName and @OwnerCity, so format arguments {2} and
            // {5} are ignored.
            string strTemp = "INSERT INTO tbUpfile(UpFileNum,UpFileTypeNum,UpFileName,CreateDate,UserNum,OwnerCity) values({0},{1},@UpFileName,'{3}',{4},@OwnerCity)";
            string strsqlnsertBasicInfo = "INSERT INTO tbXJCaseSingleBasicInfo(CaseNum,CorpName,Address,Postalcode,LicenseNum,RegPrin,PrincipalUnitNum,AptitudeContent,CertNum,LinkPhone,LegalMan,LegalManDuty,LegalManTitleName,LegalManPhone,TechMan,TechManDuty,TechManTitleName,TechManPhone,BarCode,EconTypeNum,CorpCode,StateNum,OwnerCity,DeclareDate,CaseYear,CityNum,CityName) values(@CaseNum,@CorpName,@Address,@Postalcode,@LicenseNum,@RegPrin,@PrincipalUnitNum,@AptitudeContent,@CertNum,@LinkPhone,@LegalMan,@LegalManDuty,@LegalManTitleName,@LegalManPhone,@TechMan,@TechManDuty,@TechManTitleName,@TechManPhone,@BarCode,@EconTypeNum,@CorpCode,@StateNum,@OwnerCity,@DeclareDate,@CaseYear,@CityNum,@CityName)";
            string strsqlnsertTech = "INSERT INTO tbXJCaseSingleTechPeople(CaseNum,UserNum,UserName,TechTitleNum,SpecialtyName,Sex,IDCard,RegEngineerTypeNum,Memo,SortNum) values(@CaseNum,@UserNum,@UserName,@TechTitleNum,@SpecialtyName,@Sex,@IDCard,@RegEngineerTypeNum,@Memo,@SortNum)";
            string strsqlnsertProject = "insert into tbXJCaseSingleProject(CaseNum,OpName,BuildCorpName,BuildLinkPhone,OpSize,BuildAddr,UndertakeWay,OpHead,OpHeadIDCard,OpHeadDuty,OpHeadTitle,OpHeadSex,OpHeadNation,OpTechMan,OpTechManIDCard,OpTechManTitle,OpTechManSex,OpTechManNation,XJLinkMan,XJLinkManIDCard,XJLinkManPhone,XJLinkManTitle,XJLinkManSex,XJLinkManNation,ProjectCityName,Invest,StructType,EconCorpName,EconCertContent,CensorShipName,CensorState,EconDesignDate,EconDesignFee) values(@CaseNum,@OpName,@BuildCorpName,@BuildLinkPhone,@OpSize,@BuildAddr,@UndertakeWay,@OpHead,@OpHeadIDCard,@OpHeadDuty,@OpHeadTitle,@OpHeadSex,@OpHeadNation,@OpTechMan,@OpTechManIDCard,@OpTechManTitle,@OpTechManSex,@OpTechManNation,@XJLinkMan,@XJLinkManIDCard,@XJLinkManPhone,@XJLinkManTitle,@XJLinkManSex,@XJLinkManNation,@ProjectCityName,@Invest,@StructType,@EconCorpName,@EconCertContent,@CensorShipName,@CensorState,@EconDesignDate,@EconDesignFee)";
            string strsqlnsertHead = "INSERT INTO tbXJCaseSingleHead(CaseNum,UserNum,UserName,TechTitleName,RegCertNum,IDCard,RegEngineerTypeName,SortNum) values(@CaseNum,@UserNum,@UserName,@TechTitleName,@RegCertNum,@IDCard,@RegEngineerTypeName,@SortNum)";
            string strCorpCode = "";
            string strBarCode = "";
            string strTemp1 = "";
            int intTemp1 = 0;
            // All database work depends on an open connection; if it cannot be opened, nothing is
            // written and the else branch returns false.
            if (this.m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    cmd = this.m_UserInfo.CreateCommand();
                    // Takes the first value the query returns; a null result makes ToString throw,
                    // which the catch reports with no transaction yet to roll back.
                    cmd.CommandText = "Select FullCorpCode from tbCorpBasicInfo";
                    _obj = cmd.ExecuteScalar();
                    strCorpCode = _obj.ToString();
                    // The barcode is the corporate code, then the current year and month, then
                    // "52", then a six-digit serial appended below, so serials restart each month.
                    strBarCode = strCorpCode + DateTime.Now.ToString("yyyyMM")+"52";//单项材料结尾是52.
                    // Looks up the highest barcode already using this prefix; this read runs
                    // before the transaction begins.
                    cmd.CommandText = string.Format("Select Max(BarCode) from tbXJCaseSingleBasicInfo where BarCode like '{0}%'", strBarCode);
                    _obj = cmd.ExecuteScalar();
                    // No barcode yet for this prefix, so numbering starts at 000001.
                    if (_obj == null || _obj == DBNull.Value || _obj.ToString() == "")
                    {
                        strTemp1 = "000001";
                    }
                    else
                    {
                        strTemp1 = _obj.ToString();
                        // Keeps the last six digits and adds one, then pads with a 1000000 offset.
                        // Example: "…000123" gives 123, then 124, then 1000124, then "000124". At
                        // 999999 the same steps give 2000000 and "000000".
                        strTemp1 = strTemp1.Substring(strTemp1.Length - 6);
                        intTemp1 = int.Parse(strTemp1);
                        intTemp1 += 1;
                        intTemp1 = 1000000 + intTemp1;
                        strTemp1 = intTemp1.ToString().Substring(1);
                    }
                    strBarCode += strTemp1;

                    // True means strID names an existing tbUpfile row; it is cleared when a new
                    // row is created.
                    bool isEdit = true;
                    // Every write from here to the commit succeeds or is rolled back as one unit.
                    tran = this.m_UserInfo.BeginTransaction();
                    cmd.Transaction = tran;
                    //判断是否存在strID 使用创建新的ID区更新项
                    if (strID == "" || strID == "-1")
                    {
                        // The new number is the current maximum plus one, or 1 when the table is
                        // empty, the maximum is null, or it is not positive. Example: a maximum of
                        // 41 gives "42".
                        cmd.CommandText = "select max(upfileNum) from tbupfile";
                        _obj = cmd.ExecuteScalar();
                        if (_obj != null && _obj != System.DBNull.Value && int.Parse(_obj.ToString()) > 0)
                        {
                            strCasenum = (int.Parse(_obj.ToString()) + 1).ToString();
                        }
                        else
                        {
                            strCasenum = "1";
                        }
                        // Fills in the new number, the type value 15, the timestamp and the
                        // current user ID.
                        strTemp = string.Format(strTemp, strCasenum, 15, strUpFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), this.m_UserInfo.UserID, strOwnerCity);
                        cmd.CommandText = strTemp;
                        cmd.Parameters.Clear();
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UpFileName", strUpFileName, -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // Returned to the caller through the ref parameter. It is set before the
                        // commit, so a later failure still leaves this value in strID.
                        strID = strCasenum;
                        isEdit = false;
                    }
                    //删除原有数据
                    cmd.Parameters.Clear();
                    // These deletes use the ID held before any renumbering. For a new filing they
                    // remove nothing; for an edit they clear old child rows so the inserts below
                    // do not duplicate them.
                    cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                    cmd.CommandText = "delete from tbXJCaseSingleTechPeople  where CaseNum=@CaseNum";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "delete from tbXJCaseSingleProject where CaseNum=@CaseNum";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "delete from tbXJCaseSingleBasicInfo where CaseNum=@CaseNum";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "delete from tbXJCaseSingleHead where CaseNum=@CaseNum";
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // Edit path. It first refreshes the header's time, user, file name and owner
                    // city and clears SENDSUCCESSTIME, using format slots {2} and {1}. It then
                    // moves the header to a new number.
                    if (isEdit)
                    {
                        //因为修改过需求，不存在以前是什么情况下，此操作也不会有很大影响
                        //ID生成后，先更新提交时间和修改人，获保存后没时间做此操作，最后
                        //再处理，且因为存在effected循序readonly.
                        cmd.CommandText = string.Format("update tbUpFile set CreateDate='{2}',UserNum={1},UpfileName=@UpfileName,SENDSUCCESSTIME=null,OwnerCity=@OwnerCity where UpFileNum=@CaseNum",
                            strID, this.m_UserInfo.UserID, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), strUpFileName, strOwnerCity);
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UpfileName", strUpFileName, -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        //素。已经存在ID的项，换号新号码，故要保存ID时，才可有输入，如打开话，则不准修改了
                        cmd.CommandText = "select max(upfileNum) from tbupfile";
                        _obj = cmd.ExecuteScalar();
                        if (_obj != null && _obj != System.DBNull.Value && int.Parse(_obj.ToString()) > 0)
                        {
                            strCasenum = (int.Parse(_obj.ToString()) + 1).ToString();
                        }
                        else
                        {
                            strCasenum = "1";
                        }
                        // Only {1}, the new number, is formatted in; the old number is bound as
                        // @CaseNum.
                        cmd.CommandText = string.Format("update  tbupfile set UpFileNum={1} where UpFileNum =@CaseNum ", strID, strCasenum);
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        // From here strID carries the new number, so the inserts below and the
                        // caller both use it.
                        strID = strCasenum;
                    }
                    // Inserts one basic-info row per DataSet row. CaseNum, BarCode, OwnerCity and
                    // CaseYear come from the method's own values, not from the row. A missing
                    // table name yields a null table, and the resulting exception rolls back
                    // everything.
                    foreach (DataRow dr in ds.Tables["tbXJCaseSingleBasicInfo"].Rows)
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandText = strsqlnsertBasicInfo;
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CorpName", dr["CorpName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@Address", dr["Address"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@Postalcode", dr["Postalcode"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@LicenseNum", dr["LicenseNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@RegPrin", dr["RegPrin"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@PrincipalUnitNum", dr["PrincipalUnitNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@AptitudeContent", dr["AptitudeContent"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CertNum", dr["CertNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@LinkPhone", dr["LinkPhone"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@LegalMan", dr["LegalMan"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@LegalManDuty", dr["LegalManDuty"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@LegalManTitleName", dr["LegalManTitleName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@LegalManPhone", dr["LegalManPhone"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@TechMan", dr["TechMan"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@TechManDuty", dr["TechManDuty"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@TechManTitleName", dr["TechManTitleName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@TechManPhone", dr["TechManPhone"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@BarCode", strBarCode, -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@EconTypeNum", dr["EconTypeNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CorpCode", dr["CorpCode"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@StateNum", dr["StateNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OwnerCity", strOwnerCity, -1));
                        // The date column is bound with 2 as the third argument where the other
                        // columns pass -1; EconDesignDate below is bound the same way.
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@DeclareDate", dr["DeclareDate"], 2));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseYear", strCaseYear, -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CityNum", dr["CityNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CityName", dr["CityName"], -1));
                        cmd.ExecuteNonQuery();
                    }
                    //--------保存工程基础信息表格
                    foreach (DataRow dr in ds.Tables["tbXJCaseSingleProject"].Rows)
                    {
                        // Each project row is inserted under the current strID; every other column
                        // is copied from the row.
                        cmd.Parameters.Clear();
                        cmd.CommandText = strsqlnsertProject;
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpName", dr["OpName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@BuildCorpName", dr["BuildCorpName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@BuildLinkPhone", dr["BuildLinkPhone"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpSize", dr["OpSize"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@BuildAddr", dr["BuildAddr"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UndertakeWay", dr["UndertakeWay"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpHead", dr["OpHead"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpHeadIDCard", dr["OpHeadIDCard"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpHeadDuty", dr["OpHeadDuty"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpHeadTitle", dr["OpHeadTitle"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpHeadSex", dr["OpHeadSex"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpHeadNation", dr["OpHeadNation"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpTechMan", dr["OpTechMan"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpTechManIDCard", dr["OpTechManIDCard"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpTechManTitle", dr["OpTechManTitle"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpTechManSex", dr["OpTechManSex"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@OpTechManNation", dr["OpTechManNation"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@XJLinkMan", dr["XJLinkMan"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@XJLinkManIDCard", dr["XJLinkManIDCard"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@XJLinkManPhone", dr["XJLinkManPhone"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@XJLinkManTitle", dr["XJLinkManTitle"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@XJLinkManSex", dr["XJLinkManSex"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@XJLinkManNation", dr["XJLinkManNation"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@ProjectCityName", dr["ProjectCityName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@Invest", dr["Invest"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@StructType", dr["StructType"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@EconCorpName", dr["EconCorpName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@EconCertContent", dr["EconCertContent"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CensorShipName", dr["CensorShipName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CensorState", dr["CensorState"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@EconDesignDate", dr["EconDesignDate"], 2));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@EconDesignFee", dr["EconDesignFee"], -1));
                        cmd.ExecuteNonQuery();
                    }
                    //写入人员表格
                    System.Data.DataView dv = new DataView(ds.Tables["tbXJCaseSingleTechPeople"]);
                    dv.Sort = "SpecialtyName asc,TechTitleNum asc";
                    intTemp1 = 0;
                    foreach (DataRowView dr in dv)
                    {
                        intTemp1++;
                        // Writes the sequence number back into the caller's DataSet row before
                        // binding it. Example: three rows sorted by specialty get SortNum 1, 2 and
                        // 3.
                        dr["SortNum"] = intTemp1;
                        cmd.Parameters.Clear();
                        cmd.CommandText = strsqlnsertTech;
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@TechTitleNum", dr["TechTitleNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@SpecialtyName", dr["SpecialtyName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@Sex", dr["Sex"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@RegEngineerTypeNum", dr["RegEngineerTypeNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@Memo", dr["Memo"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                        cmd.ExecuteNonQuery();
                    }
                    dv.Dispose();
                    dv = null;
                    //保存申报联系人水表格
                    intTemp1 = 0;
                    foreach (DataRow dr in ds.Tables["tbXJCaseSingleHead"].Rows)
                    {
                        intTemp1++;
                        dr["SortNum"] = intTemp1;
                        cmd.Parameters.Clear();
                        cmd.CommandText = strsqlnsertHead;
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@CaseNum", strID, -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UserNum", dr["UserNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@UserName", dr["UserName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@TechTitleName", dr["TechTitleName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@RegCertNum", dr["RegCertNum"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@IDCard", dr["IDCard"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@RegEngineerTypeName", dr["RegEngineerTypeName"], -1));
                        cmd.Parameters.Add(this.m_UserInfo.CreateParamter("@SortNum", dr["SortNum"], -1));
                        cmd.ExecuteNonQuery();
                    }
                    // Commits only after all four child tables are written, and returns true with
                    // strID holding the final number.
                    tran.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    // Undoes every header and child-table change; tran is still null if the
                    // failure came before the transaction began.
                    if (tran != null)
                        tran.Rollback();

                    strErrMsg = ex.Message;
                    return false;
                }
                finally
                {
                    // Runs after either return and releases the transaction, the command and the
                    // connection.
                    if (tran != null)
                        tran.Dispose();
                    if (cmd != null)
                        cmd.Dispose();
                    cmd = null;
                    tran = null;
                     
                    this.m_UserInfo.CloseConnection();
                }

            }
            else
            {
                // Reached only when the connection could not be opened; strErrMsg already holds
                // InitConnection's message.
                return false;
            }
        }
        /// <summary>
        /// 读取新疆全部人员信息
        /// DataTable中 IsSelected  是否选中 bool
        /// DataTable 字段详细参考需求：Doc/需求梳理/外报_新疆/新疆单项数据人员选录.xsl
        /// </summary>
        public DataTable ReadXinJiangAllUserInfoDataTable(out string strErrMsg)
        {
            strErrMsg = "";

            BelralinCommand cmd = null;
            BelralinDataAdapter da = null;
            DataTable dtbUserInfo = null;

            // {0} is today's date and {1} the current year. A user is returned when IsTechUser=1,
            // or when all of the following hold: WorkThingNum is one of the listed codes, and the
            // engagement period covers today. In addition, one of three conditions must be true:
            // at least 10 years in the specialty with a matching title code, a matching tbregthing
            // entry, or a title code in the listed set. WorkThingNum '008' is always excluded.
            string strSql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-year(tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select top 1 RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum) as RegEngineerTypeNum " +
            @"  from tbUserInfo tbUserInfo " +
            @" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
            @" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
            @" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
            @" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
            @" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
            @" where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substring(tbUserInfo.techtitlenum,3,3)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substring(REGENGINEERTYPENUM,3,3)='1')  or substring(tbUserInfo.TechtitleNum,3,3) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' " +
            @" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            // SQLite needs its own functions: strftime for the birth year, substr for code
            // slicing, and limit 1 instead of top 1 for the registered-engineer subquery.
            if (this.m_UserInfo.DataType == DatabaseType.SQLite)
            {
                strSql = @"select tbUserInfo.UserNum,tbUserInfo.UserName,tbUserInfo.IsTechUser,tbUserInfo.SpecialityName,tbUserInfo.SpecialityName2,tbUserInfo.SpecialityName3, tbUserInfo.finishschool,tbUserInfo.GraduateDate,tbUserInfo.learnspeciality,tbUserInfo.Degree,tbUserInfo.TechTitleNum,tbUserInfo.WorkThingNum,tbUserInfo.sex,tbUserInfo.EDULEVELNUM,tbUserInfo.memo,tbUserInfo.IDCard,tbUserInfo.PassNo,tbeduleveldic.edulevelname, tbsexdic.sexName,tbdepart.departname,tbDutyDic.dutyName,tbTechTitleDic.TechTitleName, ({1}-strftime('%Y',tbUserInfo.birthday))           as age,tbUserInfo.birthday, ({1}-tbUserInfo.NOWSPECIALITYBDATE) as workyear,tbUserInfo.HPHONE,tbUserInfo.OFFICEPHONE,(select RegEngineerTypeNum from tbRegThing where UserNum=tbUserInfo.UserNum limit 1) as RegEngineerTypeNum " +
            @" from tbUserInfo tbUserInfo " +
            @" left join tbsexdic       tbsexdic       on tbUserInfo.sex         = tbsexdic.sexNum " +
            @" left join tbTechTitleDic tbTechTitleDic on tbUserInfo.TechTitleNum= tbTechTitleDic.TechTitleNum " +
            @" left join tbDutyDic      tbDutyDic      on tbUserInfo.DutyNum     = tbDutyDic.DutyNum " +
            @" left join tbdepart       tbdepart       on tbUserInfo.departnum   = tbdepart.departnum " +
            @" left join TBEDULEVELDIC  TBEDULEVELDIC  on tbUserInfo.EDULEVELNUM = TBEDULEVELDIC.EDULEVELNUM " +
            @" where (tbUserInfo.IsTechUser=1 or ((tbUserInfo.WorkThingNum in ('001','002','003') and tbUserInfo.NowEngageDate is NOT NULL and tbUserInfo.NowEngageDate<='{0}' and (tbUserInfo.NowEngageEDate is NULL or tbUserInfo.NowEngageEDate>='{0}')  and (({1}-tbUserInfo.NOWSPECIALITYBDATE>=10 and substr(tbUserInfo.techtitlenum,3,1)='3')   or tbUserInfo.UserNum in (select UserNum from tbregthing where substr(REGENGINEERTYPENUM,3,1)='1')  or substr(tbUserInfo.TechtitleNum,3,1) in ('1','2')))))  and tbUserInfo.WorkThingNum<>'008' " +
            @" order by tbUserInfo.UserName,tbUserInfo.SPECIALITYNAME ";
            }
            if (this.m_UserInfo.InitConnection(out strErrMsg))
            {
                try
                {
                    cmd = this.m_UserInfo.CreateCommand();
                    dtbUserInfo = new DataTable();

                    da = this.m_UserInfo.CreateDataAdapter(cmd);
                    // Fills in the dialect chosen above, so age and workyear are computed against
                    // the current calendar year. Example: birth year 1980 and year 2024 give age
                    // 44.
                    da.SelectCommand.CommandText = string.Format(strSql,
                        DateTime.Now.ToString("yyyy-MM-dd"),
                        DateTime.Now.Year);
                    this.m_UserInfo.DataAdapterFill(da, dtbUserInfo);
                    // Added after the fill, so every row starts with IsSelected as DBNull until
                    // the caller sets it.
                    dtbUserInfo.Columns.Add("IsSelected", typeof(bool));
                    return dtbUserInfo;
                }
                catch (Exception ex)
                {
                    strErrMsg = ex.Message;
                    return null;
                }
                finally
                {
                    if (dtbUserInfo != null)
                        dtbUserInfo.Dispose();
                    if (cmd != null)
                        cmd.Dispose();
                    cmd = null;
                    dtbUserInfo = null;

                    // Releases the adapter and closes the connection whether the fill succeeded or
                    // threw.
                    this.m_UserInfo.CloseDbDataAdapter(da);
                    this.m_UserInfo.CloseConnection();
                    da = null;

                }
            }
            else
            {
                // The connection could not be opened; null is returned with InitConnection's
                // message in strErrMsg.
                return null;
            }
        }

    }
}
