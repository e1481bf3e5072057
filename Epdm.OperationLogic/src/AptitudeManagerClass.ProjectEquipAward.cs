/*
 * Loads the data for a qualification report into a caller's DataSet and builds a summary string of
 * one user's registrations. The two loaders share one adapter: each sets the adapter's select
 * text, fills a named table, and moves to the next query. When all fills are done, they add an
 * IsSelected boolean column to each table they filled. The first loader picks its project SQL by
 * m_UserInfo.DataType, and the second reads the YTH project set with equipment. RedQualification
 * builds its own adapter from the passed command, joins the short names of a user's still-valid
 * registrations with semicolons, and closes the adapter.
 */
using System;
using System.Data;
using System.Web;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// 负责上报的各项操作和请求处理
    /// </summary>
    public partial class AptitudeManagerClass
    {
        #region 企业资质

        ////读取业绩工程设备获奖情况
        private void ReadAptitudeProjectEquipAwardInfoDataSet(BelralinDataAdapter da, ref System.Data.DataSet ds)
        {
            // 填充整体获奖情况--工程
            string proSql = @" select tbOp.CityNum,tbOp.KcSjCompany,tbOp.KcSjCompanyCertLevel,tbOp.BuilderContactPerson,tbOp.BuilderMobilePhone,tbOp.BuilderPhone,tbOp.ZJBSerialNumber,tbOp.OpCode,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult,
                                           tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM,
                                           TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,tbOp.BuildAddress, tbOp.ProvinceNum,tbOp.SGTSerialNum,tbOp.SGTRecordNum,tbOp.BargainNum ,tbOp.OpWorkNum,TBBARGAIN.ProjectPlaceNum,TBOP.OPMEMO, TBOP.CRDATE,tbOp.IsForeign,TBOP.PRIUSERNUM,tbuserinfo2.UserName as PriUserName,TBOP.USERNUM,TBUSERINFO1.USERNAME,tbOp.PrjGroupID,tbOp.IsSelect,tbOp.IsBackup,SubStr(TBOP.OPSIZE,1,60) as OpSize1,SubStr(TBOP.OPSIZE,61,3000) as OpSize2,tbStateDic.StateName,tbCityDic.CityName,tbPrjGroupDic.Name as PrjGroupName,TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,tbOpTypeDic.OpTypeName,'95-99' as BEDate, tbStateDic.StateName as ProvinceName 
                                           From tbOp tbOp 
                                           left  join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum 
                                           LEFT JOIN TBUSERINFO    TBUSERINFO1   ON  TBOP.USERNUM     = TBUSERINFO1.USERNUM 
                                           LEFT JOIN TBUSERINFO    TBUSERINFO2   ON  TBOP.PRIUSERNUM  = TBUSERINFO2.USERNUM 
                                           inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum 
                                           left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM 
                                           left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum 
                                           left  join tbStateDic          tbStateDic          on tbOp.ProvinceNum               = tbStateDic.StateNum 
                                           left join tbCityDic tbCityDic on  tbOp.CityNum = tbCityDic.CityNum 
                                           left join tbPrjGroupDic tbPrjGroupDic on  tbPrjGroupDic.ID = tbOp.PrjGroupID 
                                           order by tbOp.CrDate desc";

            // Unlike the project and year-check queries, the equipment, award and technology
            // queries have no filter or ordering, so they return every row in whatever order the
            // database chooses.
            string proEquipSql = "select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";

            string proPriseSql = "select PriseInfoNum,BargainNum,ProjectName,PriseTypeLevel,PriseDate,AwardDepart,TradeName from tbPriseInfo";

            // 科技成果
            string techSql = @"select TBTECHFRUIT.TECHFRUITNUM,TBTECHFRUIT.FRUITCODE,TBTECHFRUIT.TECHFRUITNAME,TBTECHFRUIT.DECLAREDATE,TBTECHFRUIT.PUTOUTDATE,TBTECHFRUIT.MAINPURPOSE,TBTECHFRUIT.TechFruitTypeNum,TBTECHFRUIT.ORIGINATOR,TBTECHFRUIT.EDATE,TBTECHFRUIT.TrustCorp,TBTECHFRUIT.DesignLevel,TBTECHFRUIT.TradeName,tbtechFruitTypeDic.TECHFRUITTYPENAME from TBTECHFRUIT TBTECHFRUIT left join tbtechFruitTypeDic tbtechFruitTypeDic on TBTECHFRUIT.TechFruitTypeNum=tbtechFruitTypeDic.TechFruitTypeNum";

            // 年检
            string yearCheckSql = "select CHECKNUM,CHECKYEAR,CHECKDATE,CHECKDEPART,CHECKRESULT from tbYearCheck order by CHeckYear desc";

            // The default proSql above uses SubStr and is kept for any database type other than
            // Access and MSSQL. Access needs its joins nested in parentheses, and MSSQL needs
            // SubString, so each of those two types swaps in its own text.
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // The Access text selects fewer columns: it has no user, province, city, group,
                // OpSize1 or OpSize2 columns. Code reading tbOp must not assume those columns
                // exist when the data type is Access.
                proSql = @" select tbOp.OpCode,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult,
                                           tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM,tbOp.ZJBSerialNumber,tbOp.SGTSerialNum,tbOp.SGTRecordNum,
                                           TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate 
                                           From ((((tbOp  
                                           left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum) 
                                           inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum) 
                                           left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM) 
                                           left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum) 
                                           order by tbOp.CrDate desc";
            }
            else if (m_UserInfo.DataType == DatabaseType.MSSQL)
            {
                // Identical to the default except for SubString. OpSize1 holds characters 1–60 of
                // OPSIZE and OpSize2 holds characters from 61 onward, up to 3000 of them, so a
                // 100-character OPSIZE splits into 60 and 40.
                proSql = @" select tbOp.CityNum,tbOp.KcSjCompany,tbOp.KcSjCompanyCertLevel,tbOp.BuilderContactPerson,tbOp.BuilderMobilePhone,tbOp.BuilderPhone,tbOp.ZJBSerialNumber,tbOp.OpCode,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult,
                                           tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM,
                                           TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,tbOp.BuildAddress, tbOp.ProvinceNum,tbOp.SGTSerialNum,tbOp.SGTRecordNum,tbOp.BargainNum ,tbOp.OpWorkNum,TBBARGAIN.ProjectPlaceNum,TBOP.OPMEMO, TBOP.CRDATE,tbOp.IsForeign,TBOP.PRIUSERNUM,tbuserinfo2.UserName as PriUserName,TBOP.USERNUM,TBUSERINFO1.USERNAME,tbOp.PrjGroupID,tbOp.IsSelect,tbOp.IsBackup,SubString(TBOP.OPSIZE,1,60) as OpSize1,SubString(TBOP.OPSIZE,61,3000) as OpSize2,tbStateDic.StateName,tbCityDic.CityName,tbPrjGroupDic.Name as PrjGroupName,TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,tbOpTypeDic.OpTypeName,'95-99' as BEDate, tbStateDic.StateName as ProvinceName 
                                           From tbOp tbOp 
                                           left  join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum 
                                           LEFT JOIN TBUSERINFO    TBUSERINFO1   ON  TBOP.USERNUM     = TBUSERINFO1.USERNUM 
                                           LEFT JOIN TBUSERINFO    TBUSERINFO2   ON  TBOP.PRIUSERNUM  = TBUSERINFO2.USERNUM 
                                           inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum 
                                           left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM 
                                           left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum 
                                           left  join tbStateDic          tbStateDic          on tbOp.ProvinceNum               = tbStateDic.StateNum 
                                           left join tbCityDic tbCityDic on  tbOp.CityNum = tbCityDic.CityNum 
                                           left join tbPrjGroupDic tbPrjGroupDic on  tbPrjGroupDic.ID = tbOp.PrjGroupID 
                                           order by tbOp.CrDate desc";
            }

            // Each fill runs the command text set just before it, so each text and table name must
            // stay paired in this order. All five fills reuse the same adapter object.
            da.SelectCommand.CommandText = proSql;
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");

            da.SelectCommand.CommandText = proEquipSql;
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");

            da.SelectCommand.CommandText = proPriseSql;
            m_UserInfo.DataAdapterFill(da, ds, "tbPriseInfo");

            da.SelectCommand.CommandText = techSql;
            m_UserInfo.DataAdapterFill(da, ds, "TBTECHFRUIT");

            da.SelectCommand.CommandText = yearCheckSql;
            m_UserInfo.DataAdapterFill(da, ds, "tbYearCheck");

            // The flag columns are added only after all fills, so every loaded row starts with
            // DBNull rather than false. If the dataset already holds one of these tables with an
            // IsSelected column, Add throws a DuplicateNameException.
            ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(Boolean));
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(Boolean));
            ds.Tables["tbPriseInfo"].Columns.Add("IsSelected", typeof(Boolean));
            ds.Tables["TBTECHFRUIT"].Columns.Add("IsSelected", typeof(Boolean));
            ds.Tables["tbYearCheck"].Columns.Add("IsSelected", typeof(Boolean));
        }

        /// <summary>
        /// YTH variant that fills only two tables. It takes every project column through
        /// YTH_Project.* plus three looked-up names, and it sends the same SQL whatever
        /// m_UserInfo.DataType is.
        /// </summary>
        private void ReadYTHAptitudeProjectEquipAwardInfoDataSet(BelralinDataAdapter da, ref System.Data.DataSet ds)
        {
            // The left joins keep projects whose style or province has no dictionary match; those
            // rows get null names.
            string proSql = @" Select YTH_Project.*,YTH_ConsStyleDic.ConsStyleName,YTH_ProjectStyleDic.ProContractStyleName,tbStateDic.StateName as ProvinceName 
                                     From YTH_Project YTH_Project 
                                     left join YTH_ConsStyleDic    YTH_ConsStyleDic    on YTH_Project.ConsStyleNUM        = YTH_ConsStyleDic.ConsStyleNUM 
                                     left join YTH_ProjectStyleDic YTH_ProjectStyleDic on YTH_Project.ProContractStyleNUM = YTH_ProjectStyleDic.ProContractStyleNUM 
                                     left join tbStateDic tbStateDic on YTH_Project.ProvinceNum = tbStateDic.StateNum ";

            // Here the equipment query takes all columns, not the fixed column list used by the
            // other loader.
            string proEquipSql = "select * from tbEquipInfo ";

            da.SelectCommand.CommandText = proSql;
            m_UserInfo.DataAdapterFill(da, ds, "YTH_Project");

            da.SelectCommand.CommandText = proEquipSql;
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");

            // As in the other loader, IsSelected is added after filling, so existing rows hold
            // DBNull.
            ds.Tables["YTH_Project"].Columns.Add("IsSelected", typeof(Boolean));
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(Boolean));
        }

        // 注册情况
        private string RedQualification(BelralinCommand comm, string strUserNum)
        {
            // Collects the short type names of the user's registrations, skipping type '600' and
            // any whose AVAILABILITYDATE is earlier than today. A null date counts as still valid.
            String sRig = "";
            long userNum;
            // An empty or non-numeric user number returns an empty string without a database call.
            // Because the value is parsed to a long, the {0} slot always receives an integer.
            if (!long.TryParse(strUserNum, out userNum))
                return sRig;
            // The default text uses getdate(), which SQL Server provides.
            comm.CommandText = @"select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=getdate()) AND t1.UserNum={0}";
            if (m_UserInfo.DataType == DatabaseType.SQLite)
            {
                // This SQLite text uses no database date function. Instead, it compares
                // AVAILABILITYDATE with today's date passed through {1} as a yyyy-MM-dd text
                // literal. The comparison is character by character, so it orders correctly only
                // when the column is stored in that same form.
                comm.CommandText = @"select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                    " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>='{1}') AND t1.UserNum={0}";
            }
            else if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access uses now() for the current date and time.
                comm.CommandText = @"select REGENGINEERTYPESHORTNAME from TBREGTHING t1 left join TBREGENGINEERTYPEDIC t2 on t1.REGENGINEERTYPENUM=t2.REGENGINEERTYPENUM " +
                   " where t1.REGENGINEERTYPENUM<>'600' and (t1.AVAILABILITYDATE is NULL or t1.AVAILABILITYDATE>=now()) AND t1.UserNum={0}";
            }
            // {1} is supplied for every database type but appears only in the SQLite text. For
            // example, user 42 turns the clause into UserNum=42.
            comm.CommandText = string.Format(comm.CommandText, userNum, System.DateTime.Now.ToString("yyyy-MM-dd"));
            BelralinDataAdapter da = null;
            // The adapter is built on the passed command, so it runs the text just formatted.
            da = m_UserInfo.CreateDataAdapter(comm);
            DataTable dt = new DataTable();
            m_UserInfo.DataAdapterFill(da, dt);
            // Each row adds ';' plus its name, so names A and B give ';A;B'. A row with no
            // matching type in TBREGENGINEERTYPEDIC yields DBNull, whose ToString is empty, which
            // leaves an empty entry.
            foreach (DataRow dRow in dt.Rows)
            {
                sRig += ";" + dRow["REGENGINEERTYPESHORTNAME"].ToString();
            }
            dt.Dispose();
            dt = null;
            // The adapter is released through m_UserInfo after the table has been read and
            // disposed.
            m_UserInfo.CloseDbDataAdapter(da);
            // Drops the leading separator, so ';A;B' becomes 'A;B'. With no rows the string stays
            // empty, and the guard keeps Substring(1) from being called on ''.
            if (sRig != "")
                sRig = sRig.Substring(1);
            return sRig;
        }
        #endregion
    }
}
