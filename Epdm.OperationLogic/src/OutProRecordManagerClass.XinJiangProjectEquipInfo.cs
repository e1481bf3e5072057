/*
 * Loads project records and equipment records into one DataSet for export, filling two tables
 * through the same adapter. The project query text is picked by database type and run first. The
 * equipment query then reuses the adapter by swapping its command text. Both tables then get a
 * boolean IsSelected column, added after the fill so it is not part of either query.
 */
using System.Data;
using System.Windows.Forms;


namespace Epdm.OperationLogic
{
    /// <summary>
    /// 基本项目信息查看管理类
    /// </summary>
    public partial class OutProRecordManagerClass
    {
        #region 新疆所数据交换下载导出程序
        /// <summary>
        /// Fills ds in place. da must already have a SelectCommand, since only its text is
        /// replaced. The tables are named tbOp and tbEquipInfo, and the column additions below look
        /// them up by those names.
        /// </summary>
        private void ReadProjectEquipInfoDataSet_XinJiang(BelralinDataAdapter da, ref DataSet ds)
        {
            // The inner join to tbOpInfoDetail drops projects with no detail row and repeats a
            // project once per detail row. The other joins are left joins, so a missing lookup
            // gives a null name. The constant columns pad the result to a fixed shape.
            string strCmdtbOp = @" select tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,
tbOp.JOBALWAYSTIME as sResult,
tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM,
TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,
TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,
'95-99' as BEDate,
''  as BuildCorpName,
''  as StructType,
''  as OpInvest,
'' as SGTCensorResult,
tbCityDic.CityName 
 From
tbOp
left
join
tbOpTypeDic
on
tbOp.OpTypeNum = tbOpTypeDic.OpTypeNum
left
join
tbCityDic
on
tbOp.CityNum = tbCityDic.CityNum
inner
join
tbOpInfoDetail
on
tbOp.Opnum = tbOpInfoDetail.opnum 
left
join
TBDESIGNWORKPHASEDIC  
on
tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM
left
join
TBBARGAIN
on 
tbOp.BARGAINnum = TBBARGAIN.BARGAINnum
where tbOp.ProvinceNum = '030' or tbOp.OpName like '%新疆%'
   order by tbOp.CrDate desc";

            // With no WHERE clause, every equipment row is loaded, not only rows tied to the
            // selected projects.
            string strCmdtbEquipInfo = "select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";

            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access needs each join after the first wrapped in nested parentheses, and
                // through OLE DB its LIKE uses % as the wildcard. Keep the selected columns and
                // filter the same as in the default query so both databases fill the same table
                // shape.
                strCmdtbOp = @" select tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,
tbOp.JOBALWAYSTIME as sResult,
tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM,
TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,
TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,
'95-99' as BEDate,
''  as BuildCorpName,
''  as StructType,
''  as OpInvest,
'' as SGTCensorResult,
tbCityDic.CityName       
 From
((((( tbOp
left join
 tbOpTypeDic
on
tbOp.OpTypeNum = tbOpTypeDic.OpTypeNum
)
 left
join
tbCityDic
on
tbOp.CityNum = tbCityDic.CityNum
)
inner
join
tbOpInfoDetail
on
tbOp.Opnum = tbOpInfoDetail.opnum
)
left  join
TBDESIGNWORKPHASEDIC  
on
tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM
)
left  join
TBBARGAIN
on 
tbOp.BARGAINnum = TBBARGAIN.BARGAINnum
)
where tbOp.ProvinceNum = '030' or tbOp.OpName like '%新疆%'
   order by tbOp.CrDate desc";

            }

            // The adapter is shared, so each command text must be set just before its own fill.
            da.SelectCommand.CommandText = strCmdtbOp;
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");

            da.SelectCommand.CommandText = strCmdtbEquipInfo;
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");

            //导出数据集中加一个标志字段是否已导出
            ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));
            // Because the column is added after filling, it holds DBNull in every row until
            // something sets it.
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(bool));

        }
        #endregion
    }
}
