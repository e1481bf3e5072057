/*
 * Holds a fixed catalogue of SQL SELECT statements, one string constant per lookup or master
 * table, which other code hands to a database command to load that table's rows. Most return every
 * column and row. Many add an ORDER BY so rows come back in a stable sequence; for example,
 * TBDEPART sorts by PREDEPARTNUM then SORTNUM, so rows sharing a parent value sit together in sort
 * order. tbBuildSizeDicNew uses DISTINCT over four columns and TBCENSORSHIPUSERINFO selects only
 * three, so callers of those two get a narrower row shape. A string callback delegate type sits
 * beside them, and the class declares no methods or state.
 */
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;
using System.Data.OleDb;
using BelralinDataBaseProxy;

namespace Epdm.OperationLogic
{ 
    /// <summary>
    /// The class keeps no state. Every query is a const, which C# makes implicitly static, so
    /// callers read it as CommonFunction.NAME without creating an instance. Const values are copied
    /// into the calling assembly when it is compiled, so editing a query here only takes effect in
    /// other assemblies after they are rebuilt. The first two strings end with a space, so text
    /// appended straight onto them stays apart from the table name. The rest end with a name or an
    /// ORDER BY list, so appended text needs its own leading space, and a WHERE clause cannot
    /// follow an ORDER BY.
    /// </summary>
    public class CommonFunction
    {
        /// <summary>
        /// Any method that takes one string and returns void can be bound to this type, including
        /// an instance method of a form. Windows Forms Control.Invoke accepts such a delegate
        /// together with an object array holding the string, and runs it on the thread that owns
        /// the control.
        /// </summary>
        public delegate void SetUpdateTextCallback(string strText);


        ////数据转换SQL语句定义开始
        /// <summary>
        /// 数据转换的 系统数据字段表
        /// </summary>
        public const string TBSYSTEMDATAFIELD = "SELECT * FROM TBSYSTEMDATAFIELD ";

        /// <summary>
        /// 数据转换的 系统数据管理表
        /// </summary>
        public const string TBSYSTEMDATAMANAGER = "SELECT * FROM TBSYSTEMDATAMANAGER ";

        /// <summary>
        /// 数据转换的 城市字典表
        /// </summary>
        public const string TBNEWCITYDIC = "SELECT * FROM tbNewCityDic order by citynum";

        /// <summary>
        /// 数据转换的 菜单管理表
        /// </summary>
        public const string tbMenuManage = "SELECT * FROM TBMENUMANAGE ORDER BY PARENTID,SORTNUM";

        /// <summary>
        /// 数据转换的 承包方式字典表
        /// </summary>
        public const string TBBARGAINTYPEDIC = "SELECT * FROM TBBARGAINTYPEDIC  order by BargainTypeNum";
        
        /// <summary>
        /// 数据转换的 工程所在位置字典表
        /// </summary>
        public const string TBPROJECTPLACEDIC = "SELECT * FROM TBPROJECTPLACEDIC";

        /// <summary>
        /// 数据转换的 证书类型字典表
        /// </summary>
        public const string tbCertTypeDic = "SELECT * FROM tbCertTypeDic";

        /// <summary>
        /// 数据转换的 工程设计阶段字典表
        /// </summary>
        public const string TBDESIGNWORKPHASEDIC = "SELECT * FROM TBDESIGNWORKPHASEDIC order by DWorkPhaseNum";

        /// <summary>
        /// 数据转换的  工程行业类别字典表
        /// </summary>
        public const string tbTradeTypeDic = "SELECT * FROM tbTradeTypeDic ORDER BY TradeTypeNum";
        /// <summary>
        /// 数据转换的 作业类型字典表
        /// </summary>
        public const string tbOpTypeDic = "SELECT * FROM tbOpTypeDic ORDER BY OpTypeNum";
        /// <summary>
        /// 数据转换的 工程专业划分(0725)字典表
        /// </summary>
        public const string tbTradeTypeBoundDic = "SELECT * FROM tbTradeTypeBoundDic ORDER BY TRADETYPENUM";
        /// <summary>
        /// 数据转换的 工程专业(划分)对应建筑规模(公建住宅)表(使用新的数据规模,此表使用的是旧的建筑规模)
        /// </summary>
        public const string tbBuildSizeDicNew = "select distinct TradeTypeNum,TradeBoundNum,TradeTypeName,TradeBoundName from tbBuildSizeDicNew order by TradeTypeNum,TradeBoundNum";

        /// <summary>
        /// 数据转换的 工程行业下设专业
        /// </summary>
        public const string tbTradeTypeBoundChildManage = "SELECT * FROM tbTradeTypeBoundChildManage ORDER BY ID";

        /// <summary>
        /// 数据转换的  科技成果类型字典表
        /// </summary>
        public const string TBTECHFRUITTYPEDIC = "SELECT * FROM TBTECHFRUITTYPEDIC";
        /// <summary>
        /// 数据转换的  科技成果奖种类字典表
        /// </summary>
        public const string TBWORKTHINGDIC = "SELECT * FROM TBWORKTHINGDIC";

        /// <summary>
        /// 数据转换的 工作岗位字典表
        /// </summary>
        public const string TBWORKSTATIONDIC = "SELECT * FROM tbWorkStationDic";
        /// <summary>
        /// 数据转换的 职称类别字典表
        /// </summary>
        public const string TBTECHTITLEDIC = "SELECT * FROM TBTECHTITLEDIC";
        /// <summary>
        /// 数据转换的 国籍地区类别字典表
        /// </summary>
        public const string TBNATIONDIC = "SELECT * FROM TBNATIONDIC";
        /// <summary>
        /// 数据转换的 取得职称方式字典表
        /// </summary>
        public const string TBGETTITLEMODEDIC = "SELECT * FROM TBGETTITLEMODEDIC";
        /// <summary>
        /// 数据转换的  注册工程师专业字典表
        /// </summary>
        public const string TBREGENGINEERSPECIALTYDIC = "SELECT * FROM TBREGENGINEERSPECIALTYDIC";
        /// <summary>
        /// 数据转换的 培训类别字典表
        /// </summary>
        public const string TBTEACHTYPEDIC = "SELECT * FROM TBTEACHTYPEDIC";
        /// <summary>
        /// 数据转换的 专业(职称)字典表
        /// </summary>
        public const string TBSPECIALITYDIC = "SELECT * FROM TBSPECIALITYDIC ORDER BY SPECIALITYNAME";
        /// <summary>
        /// 数据转换的 职务字典表
        /// </summary>
        public const string TBDUTYDIC = "SELECT * FROM TBDUTYDIC order by sortNum";

        /// <summary>
        /// 数据转换的 民族字典表
        /// </summary>
        public const string TBCLANDIC = "SELECT * FROM TBCLANDIC";
        /// <summary>
        /// 数据转换的  学历字典表
        /// </summary>
        public const string TBEDULEVELDIC = "SELECT * FROM TBEDULEVELDIC ORDER BY EDULEVELNUM DESC";

        /// <summary>
        /// 数据转换的 性别字典表
        /// </summary>
        public const string TBSEXDIC = "SELECT * FROM TBSEXDIC";
        /// <summary>
        /// 数据转换的 国籍字典表
        /// </summary>
        public const string TBNATIONALDIC = "SELECT * FROM TBNATIONALDIC";

        /// <summary>
        /// 数据转换的 公司主营业务表
        /// </summary>
        public const string TBCORPMAINBUSINESSDIC = "SELECT * FROM tbCorpMainBusinessDic";
        
        /// <summary>
        /// 数据转换的 项目组类别字典表
        /// </summary>
        public const string TBPRJGROUPDIC = "SELECT * FROM TBPRJGROUPDIC";
        
        /// <summary>
        /// 数据转换的 项目级别字典表
        /// </summary>
        public const string TBPROJECTLEVEL = "SELECT * FROM TBPROJECTLEVEL";

        /// <summary>
        /// 数据转换的 部门信息表(树形结构)
        /// </summary>
        public const string TBDEPART = "SELECT * FROM TBDEPART ORDER BY PREDEPARTNUM,SORTNUM";
       
        /// <summary>
        /// 数据转换的 用户信息表
        /// </summary>
        public const string TBUSERINFO = "SELECT * FROM TBUSERINFO ORDER BY DEPARTNUM,USERNUM";

        /// <summary>
        /// 数据转换的 隶属管理字典表
        /// </summary>
        public const string TBADMINSUBJECTIONDIC = "SELECT * FROM TBADMINSUBJECTIONDIC ORDER BY AdminSujectionCode";

        /// <summary>
        /// 数据转换的 外单位主管部门字典表
        /// </summary>
        public const string TBPRINCIPALUNITDIC = "SELECT * FROM TBPRINCIPALUNITDIC ORDER BY PRINCIPALUNITNUM";


        /// <summary>
        /// 数据转换的 省份信息字典表
        /// </summary>
        public const string TBSTATEDIC = "SELECT * FROM TBSTATEDIC ORDER BY xzqdm";

        /// <summary>
        /// 数据转换的 市信息字典表
        /// </summary>
        public const string TBCITYDIC = "SELECT * FROM TBCITYDIC ORDER BY CITYNUM";

        /// <summary>
        /// 数据转换的 政区信息表
        /// </summary>
        public const string TBADMINAREADIC = "SELECT * FROM TBADMINAREADIC";

        /// <summary>
        /// 数据转换的 奖种类型字典表
        /// </summary>
        public const string TBPRISETYPEDIC = "SELECT * FROM TBPRISETYPEDIC";

        /// <summary>
        /// 数据转换的 经济类型字典表
        /// </summary>
        public const string TBECONTYPEDIC = "SELECT * FROM TBECONTYPEDIC ORDER BY PARENTECONNUM,ECONTYPENUM";

        /// <summary>
        /// 数据转换的 省市信息字典表
        /// </summary>
        public const string TBPROVINCEDIC = "SELECT * FROM TBPROVINCEDIC";

        /// <summary>
        /// 数据转换的 施工图审查主管部门信息表
        /// </summary>
        public const string TBCENSORSHIPDEPART = "SELECT * FROM TBCENSORSHIPDEPART ORDER BY PREDEPARTNUM,SORTNUM";

        /// <summary>
        /// 数据转换的 施工图审查项目负责人信息表
        /// </summary>
        public const string TBCENSORSHIPUSERINFO = "SELECT USERNUM,DEPARTNUM,USERNAME FROM TBCENSORSHIPUSERINFO ORDER BY DEPARTNUM,USERNUM";

        /// <summary>
        /// 数据转换的  审查类型字典表
        /// </summary>
        public const string TBCENSORTYPEDIC = "SELECT * FROM TBCENSORTYPEDIC";

        /// <summary>
        /// 数据转换的  审查项目字典表
        /// </summary>
        public const string TBCENSORSTATEDIC = "SELECT * FROM TBCENSORSTATEDIC order by SortNum";

        /// <summary>
        /// 数据转换的  证书等级字典表
        /// </summary>
        public const string TBCERTTITLELEVELDIC = "SELECT * FROM tbCertTitleLevelDic order by TitleLevel";

        /// <summary>
        /// 数据转换的 市政工程 经济类型字典表
        /// </summary>
        public const string TBPRJECONTYPEDIC = "SELECT * FROM tbPrjEconTypeDic";
        /// <summary>
        /// 数据转换的  市政工程 工程分类字典表
        /// </summary>
        public const string TBPRJTYPEDIC = "SELECT * FROM tbPrjTypeDic";
        /// <summary>
        /// 数据转换的  市政工程 工程性质字典表
        /// </summary>
        public const string TBPRJPROPERTYDIC = "SELECT * FROM tbPrjPropertyDic";
        /// <summary>
        /// 数据转换的  市政工程 工程用途字典表
        /// </summary>
        public const string TBPRJFUNCTIONDIC = "SELECT * FROM tbPrjFunctionDic";
        /// <summary>
        /// 数据转换的  市政工程 建筑结构类型字典表
        /// </summary>
        public const string TBPRJSTRUCTURETYPEDIC = "SELECT * FROM tbPrjStructureTypeDic";
        /// <summary>
        /// 数据转换的  市政工程 工程级别字典表
        /// </summary>
        public const string TBPRJLEVELDIC = "SELECT * FROM tbPrjLevelDic";
        /// <summary>
        /// 数据转换的 市政工程 抗震设防烈度字典表
        /// </summary>
        public const string TBPRJDEFENCELEVELDIC = "SELECT * FROM tbPrjDefenceLevelDic";
        /// <summary>
        /// 数据转换的  市政工程 勘察设计结论字典表
        /// </summary>
        public const string TBCHECKRESULTDIC = "SELECT * FROM tbCheckResultDic";


        /// <summary>
        /// 数据转换的   市政工程 专业字典表
        /// </summary>
        public const string TBPRJTRADETYPEDIC = "SELECT * FROM tbPrjTradeTypeDic";
        /// <summary>
        /// 数据转换的  市政工程 热源类型字典表
        /// </summary>
        public const string HEATINGSYSTEMTYPEDIC = "SELECT * FROM HeatingSystemTypeDic";
        /// <summary>
        /// 数据转换的  市政工程 单体类型字典表
        /// </summary>
        public const string TBPRJDOCTYPEDIC = "SELECT * FROM TBPRJDOCTYPEDIC";
        /// <summary>
        /// 数据转换的 市政工程 单体子类型字典表
        /// </summary>
        public const string TBPRJDOCSUBTYPEDIC = "SELECT * FROM TBPRJDOCSUBTYPEDIC";
        /// <summary>
        /// 数据转换的 市政工程 单体结论字典表
        /// </summary>
        public const string TBDOCCENSORRESULTDIC = "SELECT * FROM TBDOCCENSORRESULTDIC";
        /// <summary>
        /// 数据转换的 市政工程 结论字典表
        /// </summary>
        public const string TBCENSORRESULTDIC = "SELECT * FROM TBCENSORRESULTDIC";
        /// <summary>
        /// 数据转换的 市政工程 基础(功能指标)字典表
        /// </summary>
        public const string TBPRJBASETYPEDIC = "SELECT * FROM TBPRJBASETYPEDIC";
        /// <summary>
        /// 数据转换的 市政工程 安全等级字典表
        /// </summary>
        public const string TBPRJSAFELEVELDIC = "SELECT * FROM TBPRJSAFELEVELDIC";
        /// <summary>
        /// 数据转换的 市政工程 防洪级别字典表
        /// </summary>
        public const string TBPRJFUNKHOLELEVELDIC = "SELECT * FROM TBPRJFUNKHOLELEVELDIC";
        /// <summary>
        /// 数据转换的  市政工程 防火级别字典表
        /// </summary>
        public const string TBFIREPROOFLEVELDIC = "SELECT * FROM TBFIREPROOFLEVELDIC";
        /// <summary>
        /// 数据转换的  证件类型字典表
        /// </summary>
        public const string TBIDTYPEDIC = "SELECT * FROM TBIDTYPEDIC";
        /// <summary>
        /// 数据转换的  专业技术职务字典表
        /// </summary>
        public const string TBPROFESSIONALPOSITIONDIC = "SELECT * FROM TBPROFESSIONALPOSITIONDIC";
        /// <summary>
        /// 数据转换的 注册工程师类别字典表
        /// </summary>
        public const string TBREGENGINEERTYPEDIC = "SELECT * FROM TBREGENGINEERTYPEDIC";
        /// <summary>
        /// 数据转换的  违规行为字典表
        /// </summary>
        public const string TBRULEBREAKTYPEDIC = "SELECT * FROM tbRuleBreakTypeDic";

        /// <summary>
        /// 数据转换的  违规行为类型字典表
        /// </summary>
        public const string TBCENSORITEMTYPEDIC = "select * from tbCENSORITEMtypedic";

        /// <summary>
        /// 数据转换的  诚信情况字典表
        /// </summary>
        public const string TBBADCORPTYPEDIC = "select * from TBBADCORPTYPEDIC";


        /// <summary>
        /// 数据转换的  不良记录类型表
        /// </summary>
        public const string TBCENSORBADINFOTYPEDIC = "select * from TBCENSORBADINFOTYPEDIC";
        
        /// <summary>
        /// 数据转换的区县市字典表
        /// </summary>
        public const string TBCOUNTYDIC = "select * from TBCOUNTYDIC";

        /// <summary>
        /// 数据转换的 项目性质字典表
        /// </summary>
        public const string YTH_ProjectKindDic = "select * from YTH_ProjectKindDic";
        
        /// <summary>
        /// 数据转换的 项目类型样式字典表
        /// </summary>
        public const string YTH_ProjectStyleDic = "select * from YTH_ProjectStyleDic";
       
        /// <summary>
        /// 数据转换的 项目建设类型样式字典表
        /// </summary>
        public const string YTH_ConsStyleDic = "select * from YTH_ConsStyleDic";
        
        /// <summary>
        /// 数据转换的 YTH 行业类型字典表
        /// </summary>
        public const string YTH_TradeTypeDic = "select * from YTH_TradeTypeDic order by TradeTypeNum";
        
        /// <summary>
        /// 数据转换的 YTH 建筑类别字典表
        /// </summary>
        public const string YTH_ApplyTypeDic = "select * from YTH_ApplyTypeDic order by ATypeNum";
        
        /// <summary>
        /// 数据转换的 YTH 申请级别字典表
        /// </summary>
        public const string YTH_ApplyLevelDic = "select * from YTH_ApplyLevelDic order by ApplyLevelNum";
        
        /// <summary>
        /// 数据转换的 AH 申请种类字典表
        /// </summary>
        public const string AH_CorpApKindDic = "SELECT * FROM AH_CorpApKindDic order BY CorpApKindNum";
        
        /// <summary>
        /// 数据转换的 NM 申请种类字典表
        /// </summary>
        public const string NM_CropApKingDic = "SELECT * FROM NM_CorpApKindDic order BY CorpApKindNum";

        /// <summary>
        /// 数据转换的 GS 申请种类字典表
        /// </summary>
        public const string GS_CorpApKindDic = "SELECT * FROM GS_CorpApKindDic order BY CorpApKindNum";
        
        /// <summary>
        /// 数据转换的 GS 工程建设分类字典表
        /// </summary>
        public const string GS_BuildProjectTypeDic = "SELECT * FROM GS_BuildProjectTypeDic order BY ProjectTypeNum";
        
        /// <summary>
        /// 数据转换的 GS 工程现状字典表
        /// </summary>
        public const string GS_TheProjectSituationDic = "SELECT * FROM GS_TheProjectSituationDic order BY ProjectSituationNum";

        /// <summary>
        /// 数据转换的 GS 工程阶段字典表
        /// </summary>
        public const string GS_PrjPhaseDic = "SELECT * FROM GS_PrjPhaseDic order BY PrjPhaseNum";

        /// <summary>
        /// 数据转换的 XJ 案件办理方式字典表
        /// </summary>
        public const string tbXJCaseUndertakeWayDic = "SELECT * FROM tbXJCaseUndertakeWayDic order BY WayNum";

        /// <summary>
        /// 数据转换的 BJ 外委项目类型维护
        /// </summary>
        public const string BJ_OUTBJ_PROJECTTYPE = "SELECT * FROM BJ_OutBJ_ProjectType";
        
        /// <summary>
        /// 数据转换的 BJ 外委年度维护
        /// </summary>
        public const string BJ_OUTBJ_APPLYYEAR = "SELECT * FROM BJ_OutBJ_ApplyYear";
        /// <summary>
        /// 数据转换的 FZ 专业类别字典表
        /// </summary>
        public const string TBFZSPECIALTYDIC = "SELECT * FROM tbFZSpecialtyDic order by SpecialtyNum";
        /// <summary>
        /// 数据转换的 GH 部门类型字典表
        /// </summary>
        public const string GHTBDEPART = "SELECT * FROM GH_tbDepartment ORDER BY ID";
        /// <summary>
        /// 数据转换的 GH 级别分类字典表
        /// </summary>
        public const string GHTBAPTITUDELEVELDIC = "SELECT * FROM GH_tbAptitudeLevelDic ORDER BY APLEVELNUM";
        /// <summary>
        /// 数据转换的 HN 年度维护
        /// </summary>
        public const string HN_OutHN_ApplyYear = "select * from HN_OutHN_ApplyYear";
        /// <summary>
        /// 数据转换的 HN 分包类型字典表
        /// </summary>
        public const string HN_OutHN_ProjectType = "select * from HN_OutHN_ProjectType";
        /// <summary>
        /// 数据转换的 SC 基础单位字典表
        /// </summary>
        public const string tbSCCorpDic = "select * from tbSCCorpDic";
        ////数据转换SQL语句定义结束


    }
}
