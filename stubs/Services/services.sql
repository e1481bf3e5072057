-- Store of the stand-in services (stubs/Services): schema and seed rows, loaded into <dataFolder>/services.db
-- when that file is missing. Passwords are MD5 as the client's GlobalFun.MD5Encrypt writes it (lower-case hex
-- of the UTF-8 bytes); every seed account's password is test1234.

-- Cities (UpGradeService.GetCityConfigInfo, EiClientService ECA_GetCityInfo). URL columns are paths on this host.
CREATE TABLE city (CityNum TEXT PRIMARY KEY, CityName TEXT, ProvinceNum TEXT, ProvinceName TEXT, CodeType TEXT,
  EiClientUrl TEXT, PlanCensorUrl TEXT, FileUrl TEXT);
INSERT INTO city VALUES ('500100', '重庆', '500000', '重庆市', '2', 'EiClientService.asmx', 'PlanCensorService.asmx', 'UploadFileService.asmx');
INSERT INTO city VALUES ('370100', '济南', '370000', '山东省', '1', 'EiClientService.asmx', 'PlanCensorService.asmx', 'UploadFileService.asmx');
INSERT INTO city VALUES ('370181', '章丘', '370000', '山东省', '1', 'EiClientService.asmx', 'PlanCensorService.asmx', 'UploadFileService.asmx');
INSERT INTO city VALUES ('370211', '黄岛', '370000', '山东省', '1', 'EiClientService.asmx', 'PlanCensorService.asmx', 'UploadFileService.asmx');
INSERT INTO city VALUES ('510500', '泸州', '510000', '四川省', '1', 'EiClientService.asmx', 'PlanCensorService.asmx', 'UploadFileService.asmx');
INSERT INTO city VALUES ('441300', '惠州', '440000', '广东省', '1', 'EiClientService.asmx', 'PlanCensorService.asmx', 'UploadFileService.asmx');
INSERT INTO city VALUES ('330200', '宁波', '330000', '浙江省', '1', 'EiClientService.asmx', 'PlanCensorService.asmx', 'UploadFileService.asmx');
INSERT INTO city VALUES ('330500', '湖州', '330000', '浙江省', '1', 'EiClientService.asmx', 'PlanCensorService.asmx', 'UploadFileService.asmx');
CREATE TABLE region (CityNum TEXT, RegionName TEXT);
INSERT INTO region VALUES ('500100', '渝中区'), ('500100', '江北区'), ('500100', '沙坪坝区'), ('370100', '历下区');

-- USB keys and the accounts bound to them (BelralinManageService.GetLockOutNum).
CREATE TABLE lockinfo (LockNum TEXT PRIMARY KEY, UserName TEXT, UserPwd TEXT, FullCorpCode TEXT, CorpName TEXT);
INSERT INTO lockinfo VALUES ('2015000001', 'jnsk', '16d7a4fca7442dda3ad93c9a726597e4', '91370100MA3C00002X', '济南示例勘察设计有限公司');

-- Records the EI-client and plan-review stand-ins receive, one XML element's attributes each (Store.Put/Get).
CREATE TABLE rec (seq INTEGER PRIMARY KEY AUTOINCREMENT, kind TEXT, owner TEXT, parent TEXT, id TEXT, attrs TEXT);
CREATE INDEX rec_kind_id ON rec (kind, id);
-- A password-mode company (重庆), approved (CaseResult 1), and the key-mode company (济南).
INSERT INTO rec (kind, owner, parent, id, attrs) VALUES ('corp', '91500000MA5U00001X', '', '91500000MA5U00001X',
 '<r CorpCode="91500000MA5U00001X" CorpName="重庆示例建筑设计有限公司" Loginname="91500000MA5U00001X" password="16d7a4fca7442dda3ad93c9a726597e4" ProvinceNum="500000" CityNum="500100" LinkMan="张明" LinkPhone="023-60000001" LegalMan="李强" address="重庆市渝中区解放碑路1号" CertTypeNum="" TitleLevelName1="建筑行业甲级" CertCode1="A150000001" TitleLevelName2="" CertCode2="" TitleLevelName3="" CertCode3="" TitleLevelName4="" CertCode4="" CaseResult="1" CaseAdvice=""/>'),
 ('corp', '91370100MA3C00002X', '', '91370100MA3C00002X',
 '<r CorpCode="91370100MA3C00002X" CorpName="济南示例勘察设计有限公司" Loginname="jnsk" password="16d7a4fca7442dda3ad93c9a726597e4" ProvinceNum="370000" CityNum="370100" LinkMan="王芳" LinkPhone="0531-80000002" LegalMan="赵刚" address="山东省济南市历下区泉城路2号" CertTypeNum="" TitleLevelName1="工程勘察甲级" CertCode1="B137000002" TitleLevelName2="" CertCode2="" TitleLevelName3="" CertCode3="" TitleLevelName4="" CertCode4="" CaseResult="1" CaseAdvice=""/>');
-- Staff of the 重庆 company; 陈晓 logs in with the 18-character ID number.
INSERT INTO rec (kind, owner, parent, id, attrs) VALUES ('person', '91500000MA5U00001X', '', '500103199001011234',
 '<r UserName="陈晓" SexName="男" IDTYPEname="身份证" IDCard="500103199001011234" Phone="13800000005" password="16d7a4fca7442dda3ad93c9a726597e4"/>'),
 ('person', '91500000MA5U00001X', '', '500103198505051111', '<r UserName="张明" SexName="男" IDTYPEname="身份证" IDCard="500103198505051111" Phone="13800000001"/>');

-- Two projects for drawing review, designed by the 重庆 company and surveyed by the 济南 company: one not yet submitted
-- (with one sub-project and two of the company's people), one submitted, accepted and through its first review.
INSERT INTO rec (kind, owner, parent, id, attrs) VALUES ('prj', '91500000MA5U00001X', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000001',
 '<r PrjGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000001" PrjName="示例住宅小区1号楼" PrjCode="500100-2026-0001" CensorPrjName="示例住宅小区1号楼施工图审查" censortype="房屋建筑工程" reviewNum="SC-2026-0001" BuildCorpName="重庆示例置业有限公司" Address="重庆市渝中区示例路8号" CoprCMan="刘洋" OfficePhone="023-60000002" DesignCorpName="重庆示例建筑设计有限公司" EconCorpName="济南示例勘察设计有限公司" CenSorShipName="重庆示例施工图审查中心" CensorStateName="一审" DesignCorpFullCorpCode="91500000MA5U00001X" EconCorpFullCorpCode="91370100MA3C00002X" DesignCorpFullCorpCode1="" DesignCorpFullCorpCode2="" GreenLevel="一星" Longitude="106.58" Latitude="29.56" area1="12000" TopSumArea="10000" ButtomArea="2000" AllInvest="3600" CarWei="120" BargainNum="HT-2026-01" BargainNum2="" DesignCorpLinkMan="张明" DesignCorpLinkPhone="13800000001" EconCorpLinkMan="" EconCorpLinkPhone="" FabricatedArea="" FinishedHouseArea="" isEdit="0" PrjState="0" IsQualified="0" EngineeringType="AE"/>'),
 ('prj', '91500000MA5U00001X', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000003',
 '<r PrjGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000003" PrjName="示例办公楼" PrjCode="500100-2026-0003" CensorPrjName="示例办公楼施工图审查" censortype="房屋建筑工程" reviewNum="SC-2026-0003" BuildCorpName="重庆示例置业有限公司" Address="重庆市渝中区示例路8号" CoprCMan="刘洋" OfficePhone="023-60000002" DesignCorpName="重庆示例建筑设计有限公司" EconCorpName="济南示例勘察设计有限公司" CenSorShipName="重庆示例施工图审查中心" CensorStateName="一审" DesignCorpFullCorpCode="91500000MA5U00001X" EconCorpFullCorpCode="91370100MA3C00002X" DesignCorpFullCorpCode1="" DesignCorpFullCorpCode2="" GreenLevel="一星" Longitude="106.58" Latitude="29.56" area1="12000" TopSumArea="10000" ButtomArea="2000" AllInvest="3600" CarWei="120" BargainNum="HT-2026-01" BargainNum2="" DesignCorpLinkMan="张明" DesignCorpLinkPhone="13800000001" EconCorpLinkMan="" EconCorpLinkPhone="" FabricatedArea="" FinishedHouseArea="" isEdit="1" PrjState="1" IsQualified="0" EngineeringType="AE"/>'),
 ('prjperson', '91500000MA5U00001X', '6b1f0c52-3a1e-4d7b-9c1a-000000000001', '6b1f0c52-3a1e-4d7b-9c1a-000000000001|500103198505051111',
 '<r SingleKey="6b1f0c52-3a1e-4d7b-9c1a-000000000001" UserName="张明" IDCard="500103198505051111" PrjDuty="项目负责人" SpecialityName="建筑"/>'),
 ('prjperson', '91500000MA5U00001X', '6b1f0c52-3a1e-4d7b-9c1a-000000000001', '6b1f0c52-3a1e-4d7b-9c1a-000000000001|500103199001011234',
 '<r SingleKey="6b1f0c52-3a1e-4d7b-9c1a-000000000001" UserName="陈晓" IDCard="500103199001011234" PrjDuty="设计人" SpecialityName="结构"/>'),
 ('subprj', '91500000MA5U00001X', '6b1f0c52-3a1e-4d7b-9c1a-000000000001', '6b1f0c52-3a1e-4d7b-9c1a-000000000002',
 '<r SubPrjGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000002" wandaorowid="6b1f0c52-3a1e-4d7b-9c1a-000000000002" PrjGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000001" designcorpcode="91500000MA5U00001X" SubPrjName="1号楼" BaseTypeName="筏板基础" StructureTypeName="框架-剪力墙结构"/>'),
-- Review ideas of the first review (written by reviewers), one common idea, one department idea, the review result.
 ('idea', '91500000MA5U00001X', '6b1f0c52-3a1e-4d7b-9c1a-000000000003', '6b1f0c52-3a1e-4d7b-9c1a-000000000011',
 '<r ideaguid="6b1f0c52-3a1e-4d7b-9c1a-000000000011" IdeaGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000011" CensorName="一审" SubPrjName="办公楼" SpecName="建筑" SpecNameIdea="建筑" CensorIdea="疏散楼梯间应设置乙级防火门。" PlotNo="建施-03" plotno="建施-03" plotoName="三层平面图" RuleBreakTypeName="强制性条文" CensorResultName="不通过" UserName="周审" SpecManagerName="吴工" DesignerName="张明" IdeaType="1" Mark="" isfirm="0"/>'),
 ('idea', '91500000MA5U00001X', '6b1f0c52-3a1e-4d7b-9c1a-000000000003', '6b1f0c52-3a1e-4d7b-9c1a-000000000012',
 '<r ideaguid="6b1f0c52-3a1e-4d7b-9c1a-000000000012" IdeaGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000012" CensorName="一审" SubPrjName="办公楼" SpecName="结构" SpecNameIdea="结构" CensorIdea="二层梁配筋不足，请复核。" PlotNo="结施-05" plotno="结施-05" plotoName="二层梁配筋图" RuleBreakTypeName="一般性条文" CensorResultName="修改" UserName="郑审" SpecManagerName="吴工" DesignerName="张明" IdeaType="1" Mark="" isfirm="0"/>'),
 ('idea', '91370100MA3C00002X', '6b1f0c52-3a1e-4d7b-9c1a-000000000003', '6b1f0c52-3a1e-4d7b-9c1a-000000000013',
 '<r ideaguid="6b1f0c52-3a1e-4d7b-9c1a-000000000013" IdeaGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000013" CensorName="一审" SubPrjName="办公楼" SpecName="勘察" SpecNameIdea="勘察" CensorIdea="请补充地下水位说明。" PlotNo="勘-01" plotno="勘-01" plotoName="勘察报告" RuleBreakTypeName="一般性条文" CensorResultName="修改" UserName="钱审" SpecManagerName="孙工" DesignerName="王芳" IdeaType="1" Mark="" isfirm="0"/>'),
 ('commonidea', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000003', '6b1f0c52-3a1e-4d7b-9c1a-000000000021',
 '<r CensorName="一审" SpecName="建筑" CensorIdea="图纸签章应完整。" CommonSpecManagerName="吴工" UserName="周审" CommonIdeaType="通用"/>'),
 ('deptidea', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000003', '6b1f0c52-3a1e-4d7b-9c1a-000000000031',
 '<r rowguid="6b1f0c52-3a1e-4d7b-9c1a-000000000031" DepartName="重庆市示例消防救援支队" DepartType="消防" DepartIdea="消防车道宽度不足4米。" DepartResult="不合格" DesignReplyContent="" CensorState="一审"/>'),
 ('censorinfo', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000003', '6b1f0c52-3a1e-4d7b-9c1a-000000000003|一审',
 '<r CensorName="一审" UserName="周审" CensorResultName="不通过" CensorEDate="2026-11-20"/>'),
 ('speccensor', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000003', '6b1f0c52-3a1e-4d7b-9c1a-000000000041',
 '<r CensorName="一审" specname="建筑" UserName="周审" CensorIdea="建筑专业存在违反强制性条文的问题。" OfficePhone="023-60000003" HPhone="" CensorResultNum="002"/>'),
 ('speccensor', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000003', '6b1f0c52-3a1e-4d7b-9c1a-000000000042',
 '<r CensorName="一审" specname="结构" UserName="郑审" CensorIdea="结构专业需修改后复审。" OfficePhone="" HPhone="13800000004" CensorResultNum="003"/>'),
-- A problem drawing of the first review (file files/WrongPltDir/<rowguid>.pdf).
 ('wrongplt', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000003', '6b1f0c52-3a1e-4d7b-9c1a-000000000051',
 '<r rowguid="6b1f0c52-3a1e-4d7b-9c1a-000000000051" SubPrjName="办公楼" pltname="三层平面图" pltnum="建施-03" CensorStageName="一审"/>');

-- Contracts of the 重庆 company (the contract numbers its project forms pick).
INSERT INTO rec (kind, owner, parent, id, attrs) VALUES ('bargain', '91500000MA5U00001X', '', 'HT-2026-01',
 '<r BargainNum="HT-2026-01" BargainName="示例住宅小区设计合同" PrjName="示例住宅小区1号楼"/>'),
 ('bargain', '91500000MA5U00001X', '', 'HT-2026-03', '<r BargainNum="HT-2026-03" BargainName="示例办公楼设计合同" PrjName="示例办公楼"/>');

-- Plan-review projects of the 重庆 company: one reviewed (one opinion), one waiting; one sub-project, speciality
-- and drawing (file files/<prjguid>/<pltguid>.pdf).
INSERT INTO rec (kind, owner, parent, id, attrs) VALUES ('planprj', '91500000MA5U00001X', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000061',
 '<r row_guid="6b1f0c52-3a1e-4d7b-9c1a-000000000061" PrjGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000061" PrjName="示例商业综合体方案" prjreviewnum="FA-2026-0001" Address="重庆市江北区示例大道9号" landaddress="重庆市江北区示例大道9号" BuildCorpName="重庆示例置业有限公司" proposer="重庆示例置业有限公司" adddatetime="2026-10-08" DesignCorpName="重庆示例建筑设计有限公司" CenSorShipName="重庆示例方案审查中心" censorstage="方案审查" censorstate="审查完成"/>'),
 ('planprj', '91500000MA5U00001X', '', '6b1f0c52-3a1e-4d7b-9c1a-000000000062',
 '<r row_guid="6b1f0c52-3a1e-4d7b-9c1a-000000000062" PrjGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000062" PrjName="示例学校教学楼方案" prjreviewnum="FA-2026-0002" Address="重庆市沙坪坝区示例路3号" landaddress="重庆市沙坪坝区示例路3号" BuildCorpName="重庆示例教育投资有限公司" proposer="重庆示例教育投资有限公司" adddatetime="2026-11-02" DesignCorpName="重庆示例建筑设计有限公司" CenSorShipName="重庆示例方案审查中心" censorstage="方案审查" censorstate="待审查"/>'),
 ('idea', '91500000MA5U00001X', '6b1f0c52-3a1e-4d7b-9c1a-000000000061', '6b1f0c52-3a1e-4d7b-9c1a-000000000064',
 '<r ideaguid="6b1f0c52-3a1e-4d7b-9c1a-000000000064" IdeaGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000064" CensorName="方案审查" SubPrjName="A座" SpecName="建筑" CensorIdea="建筑退让道路红线不足，请调整总平面。" UserName="冯审" Mark="" isfirm="0"/>'),
 ('plansub', '91500000MA5U00001X', '6b1f0c52-3a1e-4d7b-9c1a-000000000061', '6b1f0c52-3a1e-4d7b-9c1a-000000000071', '<r subprjguid="6b1f0c52-3a1e-4d7b-9c1a-000000000071" subprjname="A座"/>'),
 ('planspec', '91500000MA5U00001X', '6b1f0c52-3a1e-4d7b-9c1a-000000000061', '6b1f0c52-3a1e-4d7b-9c1a-000000000072', '<r specguid="6b1f0c52-3a1e-4d7b-9c1a-000000000072" specname="建筑" subprjguid="6b1f0c52-3a1e-4d7b-9c1a-000000000071"/>'),
 ('planfile', '91500000MA5U00001X', '6b1f0c52-3a1e-4d7b-9c1a-000000000061', '6b1f0c52-3a1e-4d7b-9c1a-000000000073',
 '<r pltguid="6b1f0c52-3a1e-4d7b-9c1a-000000000073" OkPltGuid="6b1f0c52-3a1e-4d7b-9c1a-000000000073" prjguid="6b1f0c52-3a1e-4d7b-9c1a-000000000061" PrjName="示例商业综合体方案" subprjguid="6b1f0c52-3a1e-4d7b-9c1a-000000000072" specguid="6b1f0c52-3a1e-4d7b-9c1a-000000000072" pltname="总平面图" pltnum="建施-01" FileExtension=".pdf" designcorpcode="91500000MA5U00001X" stage="1"/>');

-- Dictionaries (EiClientService.GetTableDics, PlanCensorService's speciality dictionary).
CREATE TABLE tbprjbasetypedic (basetypenum INTEGER, basetypename TEXT, parentcode INTEGER);
INSERT INTO tbprjbasetypedic VALUES (1, '浅基础', NULL), (11, '独立基础', 1), (12, '条形基础', 1), (13, '筏板基础', 1),
 (2, '深基础', NULL), (21, '桩基础', 2), (211, '预制桩', 21), (212, '灌注桩', 21);
CREATE TABLE tbprjstructuretypedic (StructureTypeName TEXT);
INSERT INTO tbprjstructuretypedic VALUES ('框架结构'), ('剪力墙结构'), ('框架-剪力墙结构'), ('砌体结构'), ('钢结构');
CREATE TABLE tbCorpBasicCatalogDic (CatalogID INTEGER, CatalogName TEXT, ParentCatalogId INTEGER);
INSERT INTO tbCorpBasicCatalogDic VALUES (1, '单位资质材料', -1), (11, '营业执照', 1), (12, '资质证书', 1),
 (2, '人员材料', -1), (21, '注册证书', 2), (22, '社保证明', 2);
CREATE TABLE tbplanspecdic (SpecGuid TEXT, SpecName TEXT);
INSERT INTO tbplanspecdic VALUES ('spec-01', '建筑'), ('spec-02', '结构'), ('spec-03', '给排水'), ('spec-04', '电气'), ('spec-05', '暖通');
