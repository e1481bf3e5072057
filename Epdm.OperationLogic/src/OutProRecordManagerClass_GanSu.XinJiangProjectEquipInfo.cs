/*
 * Loads the Xinjiang project list and the equipment list into the caller's DataSet as two tables,
 * "tbOp" and "tbEquipInfo". Projects come from tbOp joined to type, city, detail, design-phase and
 * bargain lookups, and are kept when the province code is '030' or the name contains 新疆, newest
 * CrDate first. The inner join to tbOpInfoDetail drops projects with no detail row and repeats a
 * project once for each of its detail rows. Some output columns are constants: BEDate is always
 * '95-99', and four others are empty strings. Access connections get a second text of the same
 * query, chosen from m_UserInfo.DataType. Both queries run through the one adapter by swapping
 * SelectCommand.CommandText before each m_UserInfo.DataAdapterFill call, and a Boolean IsSelected
 * column is then added to each table.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace Epdm.OperationLogic
{
    //项目工程资料管理层(业务逻辑层)
    public partial class OutProRecordManagerClass_GanSu
    {
        #region 新疆个性
        //读取项目工程信息及设备信息数据列表
        private void ReadProjectEquipInfoDataSet_XinJiang(BelralinDataAdapter da, ref DataSet ds)
        {
            //工程信息
            string strSqlProjInfo =
                @" select 
                    tbOp.CityNum,
                    tbOp.optypenum,
                    tbOp.OpNum,
                    tbOp.OpName,
                    tbOp.ArmyInnerOp,
                    tbOp.ProLevelName,
                    tbOp.OpSize,
                    tbOp.JOBALWAYSTIME as sResult,
                    tbOp.ComDate,
                    tbOp.DepartName,
                    tbOp.BDate,
                    tbOp.EDate,
                    tbOp.memo,
                    tbOp.TRADEBOUNDNUM,
                    TBDESIGNWORKPHASEDIC.DWORKPHASENAME,
                    tbOpInfoDetail.DWORKPHASENUM,
                    TBBARGAIN.BargainName,
                    tbOp.BARGAINCODE,
                    tbOpTypeDic.OpTypeName,
                    '95-99' as BEDate,  
                    '' as BuildCorpName,
                    '' as StructType, 
                    '' as OpInvest,
                    '' as SGTCensorResult,
                    tbCityDic.CityName 
                    From 
                        tbOp tbOp
                        left  join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum
                        left  join tbCityDic          tbCityDic          on tbOp.CityNum               = tbCityDic.CityNum
                        inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum
                        left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM
                        left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum
                        where 
                        tbOp.ProvinceNum = '030'
                        or tbOp.OpName like '%新疆%' 
                        order by 
                        tbOp.CrDate desc";

            //设备信息
            string strSqlDeviceInfo = @" select 
                                                EQUIPNUM,
                                                EQUIPNAME,
                                                SPEC,
                                                EQUIPCOUNT,
                                                PERFORM,
                                                MEMO 
                                                from tbEquipInfo ";


            //OleDB做相应处理
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access needs its own text of the same query. Jet SQL requires each join after
                // the first to be wrapped in nested parentheses, and through OLE DB it uses % as
                // the LIKE wildcard. The column list, the filter and the order must be kept
                // identical to the query above, or the tbOp table will differ by database.
                strSqlProjInfo = @" select 
                                    tbOp.CityNum,
                                    tbOp.optypenum,
                                    tbOp.OpNum,
                                    tbOp.OpName,
                                    tbOp.ArmyInnerOp,
                                    tbOp.ProLevelName,
                                    tbOp.OpSize,
                                    tbOp.JOBALWAYSTIME as sResult,
                                    tbOp.ComDate,
                                    tbOp.DepartName,
                                    tbOp.BDate,
                                    tbOp.EDate,
                                    tbOp.memo,
                                    tbOp.TRADEBOUNDNUM,
                                    TBDESIGNWORKPHASEDIC.DWORKPHASENAME,
                                    tbOpInfoDetail.DWORKPHASENUM,
                                    TBBARGAIN.BargainName,
                                    tbOp.BARGAINCODE,
                                    tbOpTypeDic.OpTypeName,
                                    '95-99' as BEDate,  
                                    '' as BuildCorpName,
                                    '' as StructType,
                                    '' as OpInvest,
                                    '' as SGTCensorResult,
                                    tbCityDic.CityName 
                                       From 
                                        (((((tbOp 
                                       left 
                                           join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum) 
                                       left 
                                           join tbCityDic          tbCityDic          on tbOp.CityNum               = tbCityDic.CityNum) 
                                       inner 
                                           join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum) 
                                       left 
                                           join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM) 
                                       left 
                                           join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum) 
                                     where 
                                           tbOp.ProvinceNum = '030' 
                                           or tbOp.OpName like '%新疆%' 
                                     order by 
                                           tbOp.CrDate desc";
            }

            //查询项目工程
            da.SelectCommand.CommandText = strSqlProjInfo;
            // The adapter's SelectCommand must already exist, since only its text is set here. The
            // table name "tbOp" given to the fill must match the name used below, where the
            // selection column is added. Any later filter or join change must go into both query
            // texts above.
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");

            //添加设备信息
            da.SelectCommand.CommandText = strSqlDeviceInfo;
            // The same adapter is reused, so the command text may only be replaced after the
            // project fill has returned. Otherwise the equipment query would run in its place.
            // This query has no filter, so every row of tbEquipInfo is loaded whatever the
            // province.
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");

            //添加选中列
            ds.Tables["tbOp"].Columns.Add("IsSelected", Type.GetType("System.Boolean"));
            // The columns are added after filling, so every loaded row starts with DBNull in
            // IsSelected rather than false, and code that reads the flag must treat DBNull as not
            // selected. If the DataSet passed in already has an IsSelected column in either table,
            // for example when it is reused for a second load, Columns.Add throws a
            // DuplicateNameException.
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", Type.GetType("System.Boolean"));
        }
        #endregion
    }
}
