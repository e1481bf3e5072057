/*
 * Packs an enterprise's qualification declaration for upload and, for a network send, delivers it
 * in two stages. ReadAptitudeDataSetForUpload hands declaration types "1", "12" and "13" to their
 * own readers. For any other type it records the send destination, fills one DataSet with the
 * declaration tables, the shared corporate tables and, when an acceptance record exists, the
 * acceptance-office tables, then encrypts the set into a byte array. A local send writes that
 * array to an .epk file; a network send first passes a corporate basic table to
 * AptitudeManagerClass_SLB and then posts the array asynchronously to the department's receive
 * service. GetBarCode and GetSLBServerURL fetch the acceptance barcode through web services, and
 * base64encode prepares the service password. The method's own database work runs on m_UserInfo's
 * connection, which the finally block closes before the network stage starts.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Epdm.OperationLogic.BelralinService;
using Epdm.OperationLogic.EIReceiveService;
using System.Net; 

namespace Epdm.OperationLogic
{
    public partial class AptitudeManagerClass
    {
        #region 资质申报（当前企业主管部门为勘察设计专称办系统）

        /// <summary>
        ///  读取上报数据
        /// </summary>
        /// <param name="iSendType">发送类型 0：本地发送；1：网络发送</param>
        /// <param name="strDestDir">上报路径</param>
        /// <param name="strUpFileNum">企业自增长ID</param>
        /// <param name="strUpFileTypeNum">上报类型</param>
        /// <param name="IsCheckUser">送资质检查标志（0:直接上报;1:经检查上报）</param>
        /// <param name="nSendDest">行业上报数据性质：0：非业绩数据  1：业绩数据</param>
        /// <param name="strOwnerCity">业绩数据属地市</param>
        /// <param name="tempQEIDownLoadDataState">状态过程</param>
        /// <returns>返回：true：申报成功；false：申报失败</returns>
        public bool ReadAptitudeDataSetForUpload(int iSendType, string strDestDir, string strUpFileNum, string strUpFileTypeNum, int IsCheckUser, int nSendDest, string strOwnerCity, QEIDownLoadDataState tempQEIDownLoadDataState)
        {
            // The number must parse as a long before anything else runs, so "abc" or an empty
            // string stops here with a message and touches no database. The string itself, not the
            // parsed value, is what the SQL below concatenates.
            long nUpFileNum;
            if (!long.TryParse(strUpFileNum, out nUpFileNum))
            {
                tempQEIDownLoadDataState.SetDUpdateText("上报数据编号无效！\r\n");
                return false;
            }
            // These three types are routed to their own readers and return their results directly.
            // None of the queries, updates or packing below run for them.
            if (strUpFileTypeNum == "1")
            {
                return ReadAptitudeCheckDataSetForUpload(iSendType, strDestDir, strUpFileNum, strUpFileTypeNum, IsCheckUser, nSendDest, strOwnerCity, tempQEIDownLoadDataState);
            }
            else if (strUpFileTypeNum == "12")
            {
                return ReadYTHAptitudeDataSetForUpload(iSendType, strDestDir, strUpFileNum, strUpFileTypeNum, IsCheckUser, nSendDest, strOwnerCity, tempQEIDownLoadDataState);
            }
            else if (strUpFileTypeNum == "13")
            {
                return ReadDynamicCheckDataSetForUpload(iSendType, strDestDir, strUpFileNum, strUpFileTypeNum, IsCheckUser, nSendDest, strOwnerCity, tempQEIDownLoadDataState);
            }
            // These locals are declared outside the try block because the upload stage after the
            // finally block still needs the file name, the encrypted bytes and strKCType. Only
            // those values outlive the database phase.
            string strErrMsg = "";
            string strFileName = "";
            string strCorpCode = "";
            string strCorpName = "";
            bool isExistFile = false;
            DataSet tempDS = null;
            BelralinCommand cm = null;
            BelralinDataAdapter da = null;
            byte[] tempDSToByteArray = null;
            #region  资质申报企业端

            // Every declaration query joins its table with tbCorpBasicInfo so each row carries
            // FullCorpCode. The tbAptitude query also adds a fixed set of Null columns named for
            // review results, so those columns exist in the packed table but are empty.
            string strSQLText_Aptitude = " select FullCorpCode,t1.*,Null as TradeExaminMan,Null as isdeparttradeDeclareover,Null as TradeDeclareResult,Null as RegionideaDate,Null as Regionidea,Null as RegionDeclareResult,Null as RegionExaminMan,Null as Proidea,Null as ProideaDate,Null as ProvinceDeclareResult,Null as isproDeclareOver,Null as isEpdminport,Null as isRefreshBasicInfo,Null as ProExaminMan,Null as centeridea,Null as centerideaDate,Null as centerDeclareResult,Null as centExaminMan,Null as DeclareResult from tbAptitude t1,tbCorpBasicInfo where AptitudeNum =" + strUpFileNum;
            string strSQLText_AptitudeBasicInfo = "select t2.FullCorpCode,t1.*,t1.FirstBirthYear as FirstBirthDate from tbAptitudeBasicInfo t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_AptitudeRegPeople = "select t2.FullCorpCode,t1.* from tbAptitudeRegPeople t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_AptitudeTech = "select t2.FullCorpCode,t1.* from tbAptitudeTech      t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_AptitudeAward = "select t2.FullCorpCode,t1.* from tbAptitudeAward     t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_AptitudePeople = "select t2.FullCorpCode,t1.* from tbAptitudePeople    t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_AptitudeEquip = "select t2.FullCorpCode,t1.* from tbAptitudeEquip     t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            // The CASE turns ProjectType into a name column: 1, 2 and 3 each get a fixed text, and
            // any other value gives NULL.
            string strSQLText_AptitudeProject = "select t2.FullCorpCode,t1.*,case t1.ProjectType when 1 then '岩土工程或岩土工程（分项）' when 2 then '水文地质勘察' when 3 then '工程测量' else null end as ProjectTypeName from tbAptitudeProject   t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_AptitudePrincipal = "select t2.FullCorpCode,t1.* from tbAptitudePrincipal t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_AptitudeYearCheck = "select t2.FullCorpCode,t1.* from tbAptitudeYearCheck t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_tbTradeComp = "select t2.FullCorpCode,t1.* from tbTradeComp        t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_tbUserOwner = "select t2.FullCorpCode,t1.* from tbUserOwner        t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;

            // Unlike the declaration queries, the certificate queries and the certificate list are
            // not filtered by AptitudeNum. The first one leaves out certificate type '901'.
            string strSQLText_tbCorpCertInfo = "select t2.FULLCORPCODE,t1.* from tbCorpCertInfo t1,tbCorpBasicInfo t2 where t1.certtypenum<>'901'";
            string strSQLText_tbCorpBasicInfo = "select t1.CorpBirthDate,t1.TechManTitle,t2.* from tbAptitudeBasicInfo t1,tbCorpBasicInfo t2 where t1.AptitudeNum =" + strUpFileNum;
            string strSQLText_tbCertListInfo = "select t2.FULLCORPCODE,t1.* from tbCertListInfo t1,tbCorpBasicInfo t2";

            string strSQLText_tbAptitudeWorkHistory = "select   t2.FULLCORPCODE,t1.* from tbAptitudeWorkHistory  t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;
            string strSQLText_tbAptitudeForeignCorpInfo = "select   t2.FULLCORPCODE,t1.* from tbAptitudeForeignCorpInfo  t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;

            //承担业绩表
            string strSQLText_tbAptitudeWorkAch = "select   t2.FULLCORPCODE,t1.* from tbAptitudeWorkAch  t1,tbCorpBasicInfo t2 where t1.AptitudeNum=" + strUpFileNum;

            // Filled from AptitudeKindNum of the basic-info row. It is passed to
            // GenCorpBasicTable_KCSJ after the connection has been closed.
            string strKCType = "";

            tempQEIDownLoadDataState.SetDUpdateText("读取资质申报数据...\r\n");
            // If the connection fails, its error text is shown and the method returns false before
            // any command is created.
            if (m_UserInfo.InitConnection(out strErrMsg) == false)
            {
                tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                return false;
            }
            try
            {
                cm = m_UserInfo.CreateCommand();
                string strSQLText_UpDate = "";
                // Writes EISendDest onto the basic-info row before it is read, so the packed copy
                // already carries the destination. For performance data (nSendDest 1) it also
                // writes OwnerCity, doubling single quotes so O'Hara becomes O''Hara inside the
                // literal.
                if (strUpFileTypeNum == "0" || strUpFileTypeNum == "1")
                    strSQLText_UpDate = "Update tbAptitudeBasicInfo   set EISendDest=" + nSendDest.ToString();
                else if (strUpFileTypeNum == "12")
                    strSQLText_UpDate = "Update YTH_AptitudeBasicInfo set EISendDest=" + nSendDest.ToString();

                if (strUpFileTypeNum == "1") strSQLText_UpDate = strSQLText_UpDate + ",AptitudeKindNum='004'";
                if (nSendDest == 1)
                    strSQLText_UpDate += string.Format(",OwnerCity='{0}'", (strOwnerCity ?? "").Replace("'", "''"));

                strSQLText_UpDate = strSQLText_UpDate + " where AptitudeNum=" + strUpFileNum;
                cm.CommandText = strSQLText_UpDate;
                cm.ExecuteNonQuery();
              
                cm.CommandText = strSQLText_Aptitude;
                da = m_UserInfo.CreateDataAdapter(cm);
                tempDS = new DataSet();
                // table1 is added before any fill, so it is the first table in the set. It holds
                // exactly one row whose single column is the IsCheckUser flag (0 or 1) that
                // travels with the data.
                tempDS.Tables.Add(new DataTable("table1"));
                tempDS.Tables["table1"].Columns.Add("IsCheckUser", typeof(int));
                tempDS.Tables["table1"].Rows.Add(tempDS.Tables["table1"].NewRow());
                tempDS.Tables["table1"].Rows[0][0] = IsCheckUser;
                // Each fill below reuses the same adapter and only swaps its select text. Each
                // call loads its result into a table named by the third argument.
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitude");
                da.SelectCommand.CommandText = strSQLText_AptitudeBasicInfo;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeBasicInfo");
                da.SelectCommand.CommandText = strSQLText_AptitudeRegPeople;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeRegPeople");
                da.SelectCommand.CommandText = strSQLText_AptitudeTech;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeTech");
                da.SelectCommand.CommandText = strSQLText_AptitudeAward;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeAward");
                da.SelectCommand.CommandText = strSQLText_AptitudePeople;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudePeople");
                da.SelectCommand.CommandText = strSQLText_AptitudeEquip;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeEquip");
                da.SelectCommand.CommandText = strSQLText_AptitudeProject;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeProject");
                da.SelectCommand.CommandText = strSQLText_AptitudePrincipal;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudePrincipal");
                da.SelectCommand.CommandText = strSQLText_AptitudeYearCheck;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeYearCheck");
                da.SelectCommand.CommandText = strSQLText_tbTradeComp;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbTradeComp");
                da.SelectCommand.CommandText = strSQLText_tbUserOwner;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbUserOwner");

                da.SelectCommand.CommandText = strSQLText_tbCorpCertInfo;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbCorpCertInfo");
                da.SelectCommand.CommandText = strSQLText_tbCorpBasicInfo;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbCorpBasicInfo");
                da.SelectCommand.CommandText = strSQLText_tbCertListInfo;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbCertListInfo");

                da.SelectCommand.CommandText = strSQLText_tbAptitudeWorkHistory;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeWorkHistory");
                da.SelectCommand.CommandText = strSQLText_tbAptitudeForeignCorpInfo;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeForeignCorpInfo");

                //承担业绩表
                da.SelectCommand.CommandText = strSQLText_tbAptitudeWorkAch;
                m_UserInfo.DataAdapterFill(da, tempDS, "tbAptitudeWorkAch");
                // Completes the names on the performance rows from the technician table. For each
                // row, the first tbAptitudeTech row whose technum equals that row's UserNum gives
                // its UserName. With no match, the name stays as it was read.
                if (tempDS.Tables["tbAptitudeWorkAch"].Rows.Count > 0)
                {
                    //根据技术人员表补充承担业绩里面的人员姓名
                    for (int i = 0; i < tempDS.Tables["tbAptitudeWorkAch"].Rows.Count; i++)
                    {
                        DataRow[] tempRow = tempDS.Tables["tbAptitudeTech"].Select("technum=" + tempDS.Tables["tbAptitudeWorkAch"].Rows[i]["UserNum"].ToString());
                        if (tempRow != null && tempRow.Length > 0)
                        {
                            tempDS.Tables["tbAptitudeWorkAch"].Rows[i]["UserName"] = tempRow[0]["UserName"];
                        }
                    }
                }

                //上报企业名称及CorpCode
                strCorpName = tempDS.Tables["tbAptitudeBasicInfo"].Rows[0]["CorpName"].ToString();
                strCorpCode = tempDS.Tables["tbAptitudeBasicInfo"].Rows[0]["CorpCode"].ToString();
                strKCType = tempDS.Tables["tbAptitudeBasicInfo"].Rows[0]["AptitudeKindNum"].ToString();
                // A blank or whitespace-only company name stops the send, because that name opens
                // the output file name.
                if (strCorpName.Trim() == "")
                {
                    tempQEIDownLoadDataState.SetDUpdateText("企业名称不能为空！请补录后再发送！\r\n");
                    return false;
                }
                // Example: company "ABC", FullCorpCode "0100" and number "57" give "ABC{0100}[CA]"
                // + today's yyMMdd + "57.epk". The same name is used for the disk file and for the
                // network upload.
                strFileName = strCorpName.Trim() + "{" + m_UserInfo.FullCorpCode + "}[CA]" + System.DateTime.Now.ToString("yyMMdd") + strUpFileNum + ".epk";
                #endregion


                #region 从上保人员信息表(30)

                // The statements in this region are templates. string.Format fills {0} with the
                // acceptance record's Row_GUID, which is found further down.
                string strSQLText_tbSHRYSQ = @"select * from SLB_TB_CORPSQINFO where  Row_GUID='{0}' ";
                string strSQLText_SLB_SBCORPBASEINFO = @"select * from SLB_TB_SBCORPBASEINFO  where SQGUID='{0}'    ";
                string strSQLText_tbCorpAptitudeInfo = @"select * from SLB_tbCorpAptitudeInfo where SQGUID='{0}' ";
                string strSQLText_SLB_TB_AREADEPT = @"select * from SLB_TB_AREADEPT       ";

                //SLB修改
                string strSQLText_SLB_tbCorpAptitudeContent =
@"select t1.Row_GUID,
         t1.SQGUID,
         case
           when   t3.SLB_TBTradeBoundNum is null
           then  t2.SLB_TBTradeTypeNum+'0000'+t4.CertLevelID 
           else  t3.SLB_TBTradeBoundNum+ '00' + t4.CertLevelID  
          end  as   AptitudeContentID,
         t1.ZZLX,
         t2.SLB_TBTradeTypeNum as   TradeID, 
         case
           when   t3.SLB_TBTradeBoundNum is null
           then  t2.SLB_TBTradeTypeNum+'00' 
           else  t3.SLB_TBTradeBoundNum  
          end  as   SpecID,t4.CertLevelID as  LevelID,
         t1.ApproveDate
   from SLB_tbCorpAptitudeContent    t1  
  left join tbTradeTypeDic t2 
    on t1.TradeID =t2.TradeTypeNum 
  left join tbTradeTypeBoundDic t3
    on t3.TradeBoundNum= t1.SpecID 
   and  t3.TradeTypeNum= t1.TradeID  
  left join SLB_tb_CertTitleLevelDic t4
    on t1.LevelID =t4.EI_CertTitleLevelNum  
  where     
  SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' ) ";

                // On SQLite the ID columns are built with the || operator, because + does not join
                // strings there. The column names match the other statement, so the packed table
                // keeps the same layout on either database.
                if (m_UserInfo.DataType == DatabaseType.SQLite)
                {
                    strSQLText_SLB_tbCorpAptitudeContent =
           @"select t1.Row_GUID,
         t1.SQGUID,
         case
           when   t3.SLB_TBTradeBoundNum is null
           then  t2.SLB_TBTradeTypeNum || '00' || t4.CertLevelID
           else  t3.SLB_TBTradeBoundNum || t4.CertLevelID  
          end  as   AptitudeContentID,
         t1.ZZLX,
         t2.SLB_TBTradeTypeNum as   TradeID, 
         case
           when   t3.SLB_TBTradeBoundNum is null
           then  t2.SLB_TBTradeTypeNum || '00' 
           else  t3.SLB_TBTradeBoundNum  
          end  as   SpecID,t4.CertLevelID as  LevelID,
         t1.ApproveDate
   from SLB_tbCorpAptitudeContent    t1  
  left join tbTradeTypeDic t2 
    on t1.TradeID =t2.TradeTypeNum 
  left join tbTradeTypeBoundDic t3
    on t3.TradeBoundNum= t1.SpecID 
   and  t3.TradeTypeNum= t1.TradeID  
  left join SLB_tb_CertTitleLevelDic t4
    on t1.LevelID =t4.EI_CertTitleLevelNum  
  where     
  SQGUID in (select Row_GUID from  SLB_tbCorpAptitudeInfo  where SQGUID ='{0}' ) ";
                }

                // Declaration-content query. Its columns are translated into the codes the
                // acceptance office expects, and the loop further down relies on the TradeID,
                // SpecialityID and TitleLevelID names it produces.
                string strSQLText_tbSBZZNRB = "";
                
                if (strUpFileTypeNum == "12")
                {
                    // Fixed CASE tables for type "12". For example, TradeID '13002' becomes
                    // TradeID '113020' and SpecialityID '11302000', TitleLevelID '42' becomes
                    // '76', and thingsubid '2' becomes 2. Any code not listed becomes an empty
                    // string.
                    strSQLText_tbSBZZNRB =
                        @"select ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult, 
 SQGUID, SQGUID2, ZZLX, 
case t1.TradeID 
   when '13001' then 
    '113010'  
   when '13002' then 
    '113020' 
   when '13003' then 
    '113030' 
   when '13004' then
    '113040'
   else         
    ''   
end as TradeID, 

case t1.TradeID 
   when '13001' then 
    '11301000'  
   when '13002' then 
    '11302000' 
   when '13003' then 
    '11303000' 
   when '13004' then
    '11304000'
   else         
    ''   
end as SpecialityID, 

case t1.TitleLevelID 
   when '41' then '77'
   when '42' then '76'
   when '43' then '75'
   else         
    ''   
end as TitleLevelID,

case t1.thingsubid 
   when '1' then 6
   when '2' then 2
   when '4' then 3
   else         
    ''   
end as thingsubid,AptitudeContentID 
   from SLB_tbDeclareContent t1
  where SQGUID='{0}' ";

                }
                else
                {
                    // For other types the trade and speciality codes come from the dictionary
                    // joins. When no bound row matches, SpecialityID is the trade code plus '00'.
                    // ThingSubID is mapped twice, to a number and to a name, so '004' gives 3 with
                    // the name '增项', and both '001' and '014' give 6.
                    strSQLText_tbSBZZNRB =
                        @"select ChildSubID, OrgID, PubliclNoPassCause, PubliclResult, t1.Row_GUID, ShowNoPassCause, ShowResult,
case when  t3.SLB_TBTradeBoundNum is null then t2.SLB_TBTradeTypeNum+'00' 
else  t3.SLB_TBTradeBoundNum  end as  SpecialityID,
 SQGUID, SQGUID2,t4.CertLevelID as  TitleLevelID,t2.SLB_TBTradeTypeNum as  TradeID, ZZLX, 

case t1.ThingSubID 
   when '001' then 
    6  
   when '002' then 
    2 
   when '004' then 
    3 
   when '013' then
    4
   when '005' then
    99
   when '007' then
    1
   when '014' then
    6  
   when '010' then
    6    
   when '015' then
    6
   when '016' then
    13 
   when '012' then
    99
   else         
    ''   
end as ThingSubID ,

case t1.ThingSubID 
   when '001' then 
    '核定'  
   when '002' then 
    '升级' 
   when '004' then 
    '增项' 
   when '013' then
    '延续'
   when '005' then
    '其他'
   when '007' then
    '首次申请'
   when '014' then
    '重新核定'  
   when '010' then
    '吸收合并'    
   when '015' then
    '整体改制'
   when '016' then
    '换证'
   when '012' then
    '跨省变更'
   else         
    ''   
end as ATypeName,AptitudeContentID 
   from SLB_tbDeclareContent t1 
  left join tbTradeTypeDic t2 
    on t1.TradeID =t2.TradeTypeNum 
  left join tbTradeTypeBoundDic t3
    on t3.TradeBoundNum= t1.SpecialityID 
   and  t3.TradeTypeNum= t1.TradeID 
  left join SLB_tb_CertTitleLevelDic t4
    on t1.TitleLevelID =t4.EI_CertTitleLevelNum
  where SQGUID='{0}' ";

                }
                string strSQLText_SLB_TB_SQFIRSTMANORG = @"select * from SLB_TB_SQFIRSTMANORG where SQGUID='{0}' ";

                //查看该项目在收文库中是否存在
                string strShouWen_Guid = "";
                object obj_ShouWen_Guid = null;
                // Finds the acceptance record for this upload number. If there is none, or the
                // GUID is empty, strShouWen_Guid stays empty and the whole acceptance-office block
                // below is skipped.
                cm.CommandText = "select Row_GUID from SLB_TB_CORPSQINFO where UpFileNum='" + strUpFileNum + "'";
                obj_ShouWen_Guid = cm.ExecuteScalar();
                if (obj_ShouWen_Guid != null && obj_ShouWen_Guid != DBNull.Value && obj_ShouWen_Guid.ToString() != "")
                    strShouWen_Guid = obj_ShouWen_Guid.ToString();
                else
                    strShouWen_Guid = "";

                //先对SLB_TB_CORPSQINFO表改为已发送
                string strSQLText_UpDate1 = "";
                // The acceptance record is marked with the send destination, and with OwnerCity
                // when nSendDest is 1, before it is read. This update runs even when no acceptance
                // record was found, in which case it changes no rows.
                strSQLText_UpDate1 = "Update SLB_TB_CORPSQINFO   set EISendDest=" + nSendDest.ToString();
                if (nSendDest == 1)
                    strSQLText_UpDate1 += string.Format(",OwnerCity='{0}'", (strOwnerCity ?? "").Replace("'", "''"));
                strSQLText_UpDate1 = strSQLText_UpDate1 + " where UpFileNum=" + strUpFileNum;
                cm.CommandText = strSQLText_UpDate1;
                cm.ExecuteNonQuery();

                if (strShouWen_Guid != "")
                {
                    //SLB申报内容表
                    cm.CommandText = string.Format(strSQLText_tbSHRYSQ, strShouWen_Guid);
                    m_UserInfo.DataAdapterFill(da, tempDS, "SLB_TB_CORPSQINFO");
                    // A barcode is requested only on a network send and only while SQBarCode is
                    // blank, so a record that already has one is not renumbered. AreaID must be an
                    // integer string; otherwise Convert.ToInt32 throws and the catch below reports
                    // it.
                    if (iSendType == 1)
                    {
                        if (tempDS.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"].ToString().Trim() == "")
                        {
                            string strErrMsg1 = "";
                            int nBarCodeVersion;
                            //生成条形码
                            string sqBarcode = GetBarCode(Convert.ToInt32(tempDS.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AreaID"].ToString()), out strErrMsg1, out nBarCodeVersion);
                            // A null or empty barcode aborts before packing, so no file or upload
                            // is produced without one. The version returned with the barcode is
                            // not used here.
                            if (string.IsNullOrEmpty(sqBarcode))
                            {
                                tempQEIDownLoadDataState.SetDUpdateText(" 获取条形码失败，可能网络出错，稍候再试，如果还不能上报，请保存上报文件，使用U盘或光盘上报！！\r\n");
                                return false;
                            }
                            // The barcode and today's AcceptDate are written both to the in-memory
                            // row, so this upload carries them, and to the database, so later
                            // sends find SQBarCode filled and skip the request.
                            tempDS.Tables["SLB_TB_CORPSQINFO"].Rows[0]["SQBarCode"] = sqBarcode;
                            tempDS.Tables["SLB_TB_CORPSQINFO"].Rows[0]["AcceptDate"] = System.DateTime.Now.ToString("yyyy-MM-dd");
                            string SQLText_updateBarCode = "update SLB_TB_CORPSQINFO set SQBarCode='" + sqBarcode.Replace("'", "''") + "',AcceptDate='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'  where Row_GUID='" + strShouWen_Guid.Replace("'", "''") + "'   ";
                            cm.CommandText = SQLText_updateBarCode;
                            cm.ExecuteNonQuery();
                        }
                    }
                    //SLB申报企业表
                    da.SelectCommand.CommandText = string.Format(strSQLText_SLB_SBCORPBASEINFO, strShouWen_Guid);
                    m_UserInfo.DataAdapterFill(da, tempDS, "SLB_TB_SBCORPBASEINFO");
                    //SLB申报资质原有
                    da.SelectCommand.CommandText = string.Format(strSQLText_tbCorpAptitudeInfo, strShouWen_Guid);
                    m_UserInfo.DataAdapterFill(da, tempDS, "SLB_tbCorpAptitudeInfo");
                    //SLB申报原有内容
                    da.SelectCommand.CommandText = string.Format(strSQLText_SLB_tbCorpAptitudeContent, strShouWen_Guid);
                    m_UserInfo.DataAdapterFill(da, tempDS, "SLB_tbCorpAptitudeContent");

                    //申报内容
                    da.SelectCommand.CommandText = string.Format(strSQLText_tbSBZZNRB, strShouWen_Guid);
                    m_UserInfo.DataAdapterFill(da, tempDS, "SLB_tbDeclareContent");

                    //根据申报内容表中SpecialityID是否有长度为8的数据,即有子分类,就将TradeID置为业务大类将TradeID置为业务类别的父节点
                    if (tempDS.Tables["SLB_tbDeclareContent"].Rows.Count > 0)
                    {
                        for (int i = 0; i < tempDS.Tables["SLB_tbDeclareContent"].Rows.Count; i++)
                        {
                            // Only for trade "102100" with an 8-character SpecialityID: TradeID is
                            // replaced by the speciality's first six characters. For example,
                            // SpecialityID "10210305" gives TradeID "102103". Other rows keep
                            // their TradeID.
                            if (tempDS.Tables["SLB_tbDeclareContent"].Rows[i]["TradeID"].ToString() == "102100" && tempDS.Tables["SLB_tbDeclareContent"].Rows[i]["SpecialityID"].ToString().Length == 8)
                            {
                                tempDS.Tables["SLB_tbDeclareContent"].Rows[i]["TradeID"] = tempDS.Tables["SLB_tbDeclareContent"].Rows[i]["SpecialityID"].ToString().Substring(0, 6);
                            }

                            //SLB修改,为每个申报类型的GUID重新赋值
                            tempDS.Tables["SLB_tbDeclareContent"].Rows[i]["Row_Guid"] = Guid.NewGuid().ToString("B");
                            tempDS.Tables["SLB_tbDeclareContent"].Rows[i]["AptitudeContentID"] = tempDS.Tables["SLB_tbDeclareContent"].Rows[i]["SpecialityID"].ToString() + tempDS.Tables["SLB_tbDeclareContent"].Rows[i]["TitleLevelID"].ToString();
                        }
                    }

                    //SLB申报企业受理部门数据
                    da.SelectCommand.CommandText = strSQLText_SLB_TB_AREADEPT;
                    m_UserInfo.DataAdapterFill(da, tempDS, "SLB_TB_AREADEPT");
                    //SLB申报企业主管受理部门信息
                    da.SelectCommand.CommandText = string.Format(strSQLText_SLB_TB_SQFIRSTMANORG, strShouWen_Guid);
                    m_UserInfo.DataAdapterFill(da, tempDS, "SLB_TB_SQFIRSTMANORG");
                    //SLB修改,申报时再为受理部门ID赋值
                    if (tempDS.Tables["SLB_TB_SQFIRSTMANORG"].Rows.Count > 0)
                    {
                        // Looks up the first-instance department by name in the full department
                        // list and copies that department's areadeptid into ManOrgID. If several
                        // departments share the name, the last one wins; if none match, ManOrgID
                        // stays as read. Only row 0 of SLB_TB_SQFIRSTMANORG is updated.
                        for (int i = 0; i < tempDS.Tables["SLB_TB_AREADEPT"].Rows.Count; i++)
                        {
                            if (tempDS.Tables["SLB_TB_AREADEPT"].Rows[i]["AREADEPTNAME"].ToString() == tempDS.Tables["SLB_TB_SQFIRSTMANORG"].Rows[0]["ManOrgName"].ToString())
                            {
                                tempDS.Tables["SLB_TB_SQFIRSTMANORG"].Rows[0]["ManOrgID"] = tempDS.Tables["SLB_TB_AREADEPT"].Rows[i]["areadeptid"].ToString();
                            }
                        }
                    }
                }

                #endregion

                tempQEIDownLoadDataState.SetDUpdateText("读取资质申报数据成功！\r\n");

                tempQEIDownLoadDataState.SetDUpdateText("正在封包资质申报数据...\r\n");
                // The whole DataSet, acceptance tables included, becomes one encrypted byte array.
                // A null result means the helper failed, and its message is shown.
                tempDSToByteArray = EncryptSymmetricDS(tempDS, out strErrMsg);
                if (tempDSToByteArray == null)
                {
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                tempQEIDownLoadDataState.SetDUpdateText("封包资质申报数据成功！\r\n");

                // Local send: strDestDir is joined to the file name without a separator, so it
                // must already end with one. FileMode.Create replaces any existing file of the
                // same name.
                if (iSendType == 0)
                {
                    //生成到磁盘
                    System.IO.FileStream fs = new System.IO.FileStream(strDestDir + strFileName, FileMode.Create, FileAccess.Write);
                    fs.Write(tempDSToByteArray, 0, tempDSToByteArray.Length);
                    fs.Flush(); fs.Close(); fs.Dispose();
                    //存储一个文件和状态信息

                    isExistFile = SaveAptitudeDataSetForUploadStatus(strUpFileNum, "磁盘发送", out strErrMsg);
                    if (!isExistFile) tempQEIDownLoadDataState.SetDUpdateText("保存数据在本地发送状态时报错：" + strErrMsg + "\r\n");
                    else
                        tempQEIDownLoadDataState.SetDUpdateText(string.Format("资质申报数据成功保存为：{0}！\r\n", strDestDir + strFileName));
                    return true;
                }
            }
            catch (Exception ex)
            {
                tempQEIDownLoadDataState.SetDUpdateText(ex.Message + "\r\n");
                return false;
            }
            finally
            {
                // The dataset, command, adapter and connection are released on every exit path,
                // including the early returns. The network stage that follows uses only the
                // encrypted bytes, the file name and strKCType.
                if (tempDS != null) tempDS.Dispose();
                if (cm != null) cm.Dispose();
                cm = null; tempDS = null;
                m_UserInfo.CloseDbDataAdapter(da);
                m_UserInfo.CloseConnection();
                da = null;
            }
            #region  资质申报从上报比对发送到受理办
            // First network stage: the corporate basic table is built from the upload number and
            // declaration kind, then handed with the other arguments to AptitudeManagerClass_SLB,
            // which assembles and sends its own package. If that fails, the method returns false
            // and the department upload below is never attempted.
            if (iSendType == 1)
            {
                byte[] tempBootBasicTableByteData = GenCorpBasicTable_KCSJ(strUpFileNum, strKCType, out strErrMsg);

                AptitudeManagerClass_SLB tt = new AptitudeManagerClass_SLB();
                //组包并发送
                bool result_ = tt.ReadAptitudeDataSetFor_Upload(iSendType, strDestDir, strUpFileNum, strUpFileTypeNum, 1, tempBootBasicTableByteData, tempQEIDownLoadDataState);
                tt = null;
                if (!result_)
                {
                    tempQEIDownLoadDataState.SetDUpdateText("发送采集表到受理办失败！\r\n");
                    return false;
                }
            }      
            #endregion
            #region  资质申报从企业端到省主管部门
            if (iSendType == 1)
            {
                tempQEIDownLoadDataState.SetDUpdateText("正在读取主管部门接收服务器地址...\r\n");

                #region+2011-03-09修改广西整体发送到数据中心对服务器进行重新定义
                bool isGxSend = false;
                // The first two characters of FullCorpCode decide which server addresses set
                // isGxSend, so FullCorpCode needs at least two characters. A prefix not listed
                // here leaves the flag false.
                if (m_UserInfo.FullCorpCode.Substring(0, 2) == "01" || m_UserInfo.FullCorpCode.Substring(0, 2) == "20" || m_UserInfo.FullCorpCode.Substring(0, 2) == "12")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.10") || m_UserInfo.ServerIP.Trim().Contains("upload-center.example") || m_UserInfo.ServerIP.Trim().Contains("province-gateway.example")) isGxSend = true;
                }
                else if (m_UserInfo.FullCorpCode.Substring(0, 2) == "03")
                {
                    if (m_UserInfo.ServerIP.Trim().Contains("203.0.113.20")) isGxSend = true;
                }
                #endregion
                // The receive-server address is resolved with that flag before any upload. Failure
                // clears the encrypted bytes and returns false.
                bool isGetUrl = GetServerUrl(isGxSend, out strErrMsg);
                if (!isGetUrl)
                {
                    tempDSToByteArray = null;
                    tempQEIDownLoadDataState.SetDUpdateText(strErrMsg + "\r\n");
                    return false;
                }
                // The upload number is stored on the state object, which is also passed as the
                // asynchronous call's user state below, so the completion handler can tell which
                // declaration it is reporting.
                tempQEIDownLoadDataState.PrjNum = strUpFileNum;

                tempQEIDownLoadDataState.SetDUpdateText("读取主管部门接收服务器地址成功！\r\n");
                tempQEIDownLoadDataState.SetDUpdateText("开始发送...\r\n");

                // The service key is FullCorpCode, CorpCode and RegCode joined with semicolons,
                // and the authentication code is the fixed "CA". The same "CA" appears in the file
                // name.
                string corpKeyName = m_UserInfo.FullCorpCode + ";" + m_UserInfo.CorpCode + ";" + m_UserInfo.RegCode;

                string authenticationCode = "CA";
                EIReceiveService.EIReceiveService tempEIReceiveService = null;
                GetEIReceiveService(m_UserInfo.ServerIP, out tempEIReceiveService);
                try
                {
                    // The handler is attached before the call so that no completion is missed.
                    // ReceiveEIDataAsync returns at once, so true here means the upload was
                    // started; its outcome is reported later by
                    // tempEIReceiveService_ReceiveEIDataCompleted.
                    tempEIReceiveService.ReceiveEIDataCompleted += new Epdm.OperationLogic.EIReceiveService.ReceiveEIDataCompletedEventHandler(tempEIReceiveService_ReceiveEIDataCompleted);
                    tempEIReceiveService.ReceiveEIDataAsync(corpKeyName,
                        authenticationCode, strFileName, System.DateTime.Now.ToString("yyMMdd"),
                        tempDSToByteArray, tempQEIDownLoadDataState);
                    return true;
                }
                catch (Exception ex)
                {
                    // If the call cannot even be started, the service proxy is disposed and a
                    // connection message replaces the exception text.
                    tempEIReceiveService.Dispose();
                    tempEIReceiveService = null;
                    tempQEIDownLoadDataState.SetDUpdateText("无法连接主管部门远程服务器！\r\n");
                    return false;
                }
            }
            else
                return true;
            #endregion
        }

        /// <summary>
        /// 获取条形码 调接口
        /// </summary>
        /// <param name="ProvID">受理地区ID</param>
        internal string GetBarCode(int ProvID, out string strErrMsg, out int Version)
        {
            // Both out values are set first, so callers see 0 and "" even when the URL lookup
            // fails. A null return then means no barcode, and strErrMsg holds the reason.
            Version = 0;
            strErrMsg = "";
            string urlStr = GetSLBServerURL(out strErrMsg);
            if (string.IsNullOrEmpty(urlStr))
                return null;
            Epdm.OperationLogic.wsSLBReceiveData.wsSLBReceiveData ws = null;

            try
            {
                ws = new Epdm.OperationLogic.wsSLBReceiveData.wsSLBReceiveData();
                ws.Url = urlStr;

                // A proxy is used only when ProxyUrl is non-empty, and credentials are attached
                // only when a proxy user name is set. The same pattern appears in the other
                // overload and in GetSLBServerURL.
                if (m_UserInfo.ProxyUrl != "")
                {
                    ws.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        ws.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                string sys = "<SERVICE_USER>";
                // The service password is sent base64-encoded by base64encode, not in plain text.
                string sysPwd = base64encode("<SERVICE_PASSWORD>");

                // GetBarCodeVer returns the barcode and, through the out parameters, an error text
                // and a version number. Any exception becomes a null result with the exception
                // message, and the finally block always disposes the proxy.
                return ws.GetBarCodeVer(sys, sysPwd, ProvID, out strErrMsg, out Version);
            }
            catch (Exception tt)
            {
                strErrMsg = tt.Message;
                return null;
            }
            finally
            {
                if (ws != null)
                    ws.Dispose();
                ws = null;
            }

        }

        /// <summary>
        /// Same steps as the overload above, but it calls GetBarCode on the service and returns no
        /// version. Errors still come back as null with strErrMsg set.
        /// </summary>
        internal string GetBarCode(int ProvID, out string strErrMsg)
        {
            string urlStr = GetSLBServerURL(out strErrMsg);
            if (string.IsNullOrEmpty(urlStr))
                return null;
            Epdm.OperationLogic.wsSLBReceiveData.wsSLBReceiveData ws = null;

            try
            {
                ws = new Epdm.OperationLogic.wsSLBReceiveData.wsSLBReceiveData();
                ws.Url = urlStr;

                if (m_UserInfo.ProxyUrl != "")
                {
                    ws.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                    if (m_UserInfo.ProxyUserName != "")
                        ws.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
                }

                string sys = "<SERVICE_USER>";
                string sysPwd = base64encode("<SERVICE_PASSWORD>");

                return ws.GetBarCode(sys, sysPwd, ProvID, out strErrMsg);
            }
            catch (Exception tt)
            {
                strErrMsg = tt.Message;
                return null;
            }
            finally
            {
                if (ws != null)
                    ws.Dispose();
                ws = null;
            }
        }


        /// <summary>
        /// Asks the name server for the acceptance office's receive address. On any exception it
        /// returns an empty string with a fixed message, which both GetBarCode overloads treat as a
        /// reason to return null.
        /// </summary>
        private string GetSLBServerURL(out string strErrMsg)
        {
            strErrMsg = "";

            // The proxy is set up before the try block, so only the getConfigUrl call itself is
            // covered by the catch. The name-server object is disposed in the finally block in
            // both cases.
            Epdm.OperationLogic.BelralinService.NameServer nsService = new Epdm.OperationLogic.BelralinService.NameServer();
            if (m_UserInfo.ProxyUrl != "")
            {
                nsService.Proxy = new WebProxy(m_UserInfo.ProxyUrl, true);
                if (m_UserInfo.ProxyUserName != "")
                    nsService.Proxy.Credentials = new NetworkCredential(m_UserInfo.ProxyUserName, m_UserInfo.ProxyUserPwd);
            }
            try
            {
                return nsService.getConfigUrl(9000, "0", "0");
            }
            catch (Exception ex)
            {
                strErrMsg = "读取受理办接收服务器地址失败，请稍候再试！";
                return "";
            }
            finally
            {
                nsService.Dispose();
                nsService = null;
            }
        }

        /// <summary>
        /// Hand-written base64 that uses only the low 8 bits of each character. Each group of three
        /// characters becomes four output symbols, and a shorter final group is padded with "=".
        /// For example, "Man" (0x4D, 0x61, 0x6E) gives indexes 19, 22, 5 and 46, which is "TWFu".
        /// </summary>
        private static string base64encode(string str)   //base64转码函数
        {
            string base64EncodeChar = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
            string @out = "";
            int i = 0, len = str.Length;
            while (i < len)
            {
                char c1 = Convert.ToChar(str[i++] & 0xff);
                // One character left: its six high bits and its two low bits shifted left by four
                // give two symbols, followed by "==". For example, "M" becomes "TQ==".
                if (i == len)
                {
                    @out = @out + base64EncodeChar[c1 >> 2];
                    @out = @out + base64EncodeChar[(c1 & 0x3) << 4];
                    @out = @out + "==";
                    break;
                }
                char c2 = str[i++];
                // Two characters left: three symbols are produced from their 16 bits, the last one
                // padded with two zero bits, followed by a single "=". For example, "Ma" becomes
                // "TWE=".
                if (i == len)
                {
                    @out = @out + base64EncodeChar[c1 >> 2];
                    @out = @out + base64EncodeChar[((c1 & 0x3) << 4) | ((c2 & 0xF0) >> 4)];
                    @out = @out + base64EncodeChar[(c2 & 0xF) << 2];
                    @out = @out + "=";
                    break;
                }
                char c3 = str[i++];
                // Full group of three: the 24 bits are split into four 6-bit indexes into
                // base64EncodeChar, then the loop moves on to the next three characters.
                @out = @out + base64EncodeChar[c1 >> 2];
                @out = @out + base64EncodeChar[((c1 & 0x3) << 4) | ((c2 & 0xF0) >> 4)];
                @out = @out + base64EncodeChar[((c2 & 0xF) << 2) | ((c3 & 0xC0) >> 6)];
                @out = @out + base64EncodeChar[c3 & 0x3F];
            }
            // An empty input never enters the loop and returns an empty string.
            return @out;
        }
        #endregion
    }
}
