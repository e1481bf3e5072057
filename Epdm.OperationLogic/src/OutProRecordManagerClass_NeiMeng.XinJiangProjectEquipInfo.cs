/*
 * Fills the caller's DataSet with two tables. The first holds projects joined to their type, city,
 * work-phase and contract lookups, kept when the province code is '030' or the name matches a
 * pattern, newest first. The second holds every equipment row. One adapter serves both fills by
 * swapping its select text, and both tables then gain a check-box column.
 */
using System.Data;
using Epdm.OperationLogic;

namespace Epdm.OperationLogic
{
    public partial class OutProRecordManagerClass_NeiMeng
    {
        private void ReadProjectEquipInfoDataSet_XinJiang(BelralinDataAdapter da, ref DataSet ds)
        {
            // Projects without a tbOpInfoDetail row drop out, because this join is inner. A
            // project with several detail rows appears once per row. The quoted literal columns
            // have no source data, but they give the table fixed column names, so keep them
            // matching in both query copies.
            string sCommandText = " select tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate, '' as BuildCorpName,'' as StructType, '' as OpInvest,'' as SGTCensorResult,tbCityDic.CityName  From tbOp tbOp  left  join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum  left  join tbCityDic          tbCityDic          on tbOp.CityNum               = tbCityDic.CityNum  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum  left  join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM  left  join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum  where tbOp.ProvinceNum = '030' or tbOp.OpName like '%新疆%' order by tbOp.CrDate desc";
            // This query has no where clause, so the whole equipment table loads whether or not
            // its rows relate to the projects above.
            string sCommand2 = "select EQUIPNUM, EQUIPNAME, SPEC,EQUIPCOUNT, PERFORM, MEMO from tbEquipInfo ";
            if (m_UserInfo.DataType == DatabaseType.Access)
            {
                // Access needs each join nested in parentheses, and through OLE DB it matches with
                // '%', so it gets its own copy of the query. Change both copies together.
                sCommandText = " select tbOp.CityNum,tbOp.optypenum,tbOp.OpNum,tbOp.OpName,tbOp.ArmyInnerOp,tbOp.ProLevelName,tbOp.OpSize,tbOp.JOBALWAYSTIME as sResult, tbOp.ComDate,tbOp.DepartName,tbOp.BDate,tbOp.EDate,tbOp.memo,tbOp.TRADEBOUNDNUM, TBDESIGNWORKPHASEDIC.DWORKPHASENAME,tbOpInfoDetail.DWORKPHASENUM,TBBARGAIN.BargainName,tbOp.BARGAINCODE,tbOpTypeDic.OpTypeName,'95-99' as BEDate, '' as BuildCorpName,'' as StructType,'' as OpInvest,'' as SGTCensorResult,tbCityDic.CityName  From (((((tbOp   left join tbOpTypeDic          tbOpTypeDic          on tbOp.OpTypeNum               = tbOpTypeDic.OpTypeNum)  left  join tbCityDic          tbCityDic          on tbOp.CityNum               = tbCityDic.CityNum)  inner join tbOpInfoDetail       tbOpInfoDetail       on tbOp.Opnum                   = tbOpInfoDetail.opnum)  left join TBDESIGNWORKPHASEDIC TBDESIGNWORKPHASEDIC on tbOpInfoDetail.DWORKPHASENUM = TBDESIGNWORKPHASEDIC.DWORKPHASENUM)  left join TBBARGAIN            TBBARGAIN            on tbOp.BARGAINnum              = TBBARGAIN.BARGAINnum)  where tbOp.ProvinceNum = '030' or tbOp.OpName like '%新疆%' order by tbOp.CrDate desc";
            }

            // The adapter is shared, so its command text must be replaced before each fill, or the
            // second table would repeat the first query.
            da.SelectCommand.CommandText = sCommandText;
            m_UserInfo.DataAdapterFill(da, ds, "tbOp");

            da.SelectCommand.CommandText = sCommand2;
            m_UserInfo.DataAdapterFill(da, ds, "tbEquipInfo");

            // The new column holds DBNull rather than false until set. Calling this twice on the
            // same DataSet throws, because a column named IsSelected would already exist.
            ds.Tables["tbOp"].Columns.Add("IsSelected", typeof(bool));
            ds.Tables["tbEquipInfo"].Columns.Add("IsSelected", typeof(bool));
        }
 
    }
}
