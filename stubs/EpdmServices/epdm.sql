-- Store of Epdm.OperationLogic's stand-in services (stubs/EpdmServices): schema and seed rows, loaded into <dataFolder>/epdm.db
-- when that file is missing.

-- The name server's table (NameServer.getConfigUrl): code, type, key ('*' = any key) -> the address, a path
-- on this host ('' = the host's base address, for the codes whose callers append a page name).
CREATE TABLE nameserver (code INTEGER, type TEXT, key TEXT, url TEXT);
INSERT INTO nameserver VALUES
 (2601, '0', '*', 'EIReceiveService.asmx'),   -- statistics receiving
 (2602, '0', '*', 'EIReceiveService.asmx'),   -- qualification receiving
 (2603, '0', '*', 'EIReceiveService.asmx'),   -- AnHui
 (2604, '0', '*', 'EIReceiveService.asmx'),   -- GanSu
 (2605, '0', '*', 'EIReceiveService.asmx'),   -- XinJiang
 (2606, '0', '*', 'EIReceiveService.asmx'),   -- BeiJing
 (2607, '0', '*', 'EIReceiveService.asmx'),   -- NeiMeng
 (2608, '0', '*', 'AptitudeAttachManageService.asmx'),
 (2609, '0', '*', 'OutBJProveSearchService.asmx'),
 (2610, '0', '*', 'CsFileManagerService.asmx'),
 (2502, '0', '*', 'PublicService.asmx'),
 (2520, '0', '*', ''),
 (2524, '0', '*', ''),
 (2525, '0', '*', 'CertRegCheckService.asmx'),
 (9000, '0', '*', 'wsSLBReceiveData.asmx'),
 (20, '20', '*', 'NameServer.asmx');   -- the registered-personnel name server (its SigPicService stands beside it)

-- Every package a service receives (uploads, filings, reports, applications), with its status.
CREATE TABLE package (id INTEGER PRIMARY KEY AUTOINCREMENT, service TEXT, op TEXT, corp TEXT, sender TEXT, kind TEXT,
  name TEXT, data BLOB, status INTEGER, received TEXT);

-- What the services hold and answer from: DataSets as XML (with schema), per kind (a table name, in any case)
-- and key (the company's code).
CREATE TABLE holding (kind TEXT COLLATE NOCASE, key TEXT, xml TEXT);
CREATE INDEX holding_kind_key ON holding (kind, key);

-- Seed records of what the provincial platforms hold (one element's attributes each, per kind = table name
-- and key = company code): the company of Epdm.OperationLogic's seed (epdmdb.sql: 120001, CorpCode 12345678-9) with one engineer and
-- one registration (the register of registered people: tbRegUserInfo, tbRegUserDetail).
CREATE TABLE seed (kind TEXT COLLATE NOCASE, key TEXT, attrs TEXT);
INSERT INTO seed VALUES
 ('tbCorpBasicInfo', '12345678-9', '<r FullCorpCode="120001" CorpCode="12345678-9" CorpName="示例勘察设计院" LegalMan="张三" Address="杭州市西湖区" LinkMan="王芳" LinkPhone="0571-80000002" ProvinceNum="330000" Citynum="330100"/>'),
 ('tbCorpCertInfo', '12345678-9', '<r CertNum="B133000002" CertName="工程勘察资质证书" AvailabilityDate="2029-06-30"/>'),
 ('tbRegPersonRegCountInfo', '12345678-9', '<r AArchitect="0" BArchitect="0" OneStruct="0" TwoStruct="0" Rock="1" AConstruct="0" BConstruct="0" BUILDINGENGINEERCOUNT="0" ChemEngineerCount="0" ElecEngineerCount="0" EquipEngineerCount="0" HAVENENGINEERCOUNT="0" LAYOUTENGINEERCOUNT="0" OTHERREGENGINEER="0"/>'),
 ('tbCorpBasicInfo', '120001', '<r FullCorpCode="120001" CorpCode="12345678-9" CorpName="示例勘察设计院" LegalMan="张三" Address="杭州市西湖区" LinkMan="王芳" LinkPhone="0571-80000002"/>'),
 ('tbUserInfo', '12345678-9', '<r UserNum="S0001" UserName="李工" Sex="1" IDTypeNum="1" IDCard="370102198001011234" WorkThingNum="001" TechTitleNum="002"/>'),
 ('tbUserInfo', '120001', '<r UserNum="S0001" UserName="李工" Sex="1" IDTypeNum="1" IDCard="370102198001011234" WorkThingNum="001" TechTitleNum="002" EduLevelNum="001" NationNum="001" CaseStatusNum="1"/>'),
 ('tbUserTeachThing', '12345678-9', '<r UserNum="S0001" TeachThingNum="1" TeachTypeNum="001"/>'),
 ('tbWorkHistory', '12345678-9', '<r UserNum="S0001" WSNum="1" BDate="2002-07-01" CorpName="示例勘察设计院" StationName="岩土工程师"/>'),
 ('tbWorkAch', '12345678-9', '<r UserNum="S0001" DeedNum="1" ProjectName="杭州示例住宅小区岩土勘察" EDate="2025-09-30"/>'),
 ('tbRegThing', '12345678-9', '<r UserNum="S0001" RegEngineerTypeNum="01" RegCertCode="3701001" AvailabilityDate="2028-12-31"/>'),
 ('tbRegUserInfo', '120001', '<r UserName="李工" IDTypeNum="1" IDCard="370102198001011234" Sex="1" HPhone="13800000001"/>'),
 ('tbRegUserDetail', '120001', '<r PersonName="李工" PersonIDCard="370102198001011234" SpecialtyTypeNum="5" CertNum="3701001" StampNum="Z3701001" AwardDate="2018-12-31" RegValidDate="2028-12-31"/>'),
 ('tbRegUserInfo', '12345678-9', '<r UserName="李工" IDTypeNum="1" IDCard="370102198001011234" Sex="1" HPhone="13800000001"/>'),
 ('tbRegUserDetail', '12345678-9', '<r PersonName="李工" PersonIDCard="370102198001011234" SpecialtyTypeNum="5" CertNum="3701001" StampNum="Z3701001" AwardDate="2018-12-31" RegValidDate="2028-12-31"/>'),
 ('tbCorpCertInfoNew', '120001', '<r ServerCertNum="1" CertCode="B137000002" CertTypeNum="1" AwardDate="2024-06-30" CertEffectDate="2029-06-30" AwardDepart="浙江省住房和城乡建设厅" CertTradeRange="工程勘察专业类岩土工程（勘察）甲级" IsTempLevel="0" Memo="" TitleLevel="1"/>'),
 ('tbCertListInfoNew', '120001', '<r ServerCertNum="1" TradeTypeNum="1" TradeBoundNum="1" TitleLevel="1" IsPriTrade="1" TradeTypeBoundChildMark=""/>');

-- The registered-personnel centre (SigPicService): signatures and seals held, declared images, opinions.
CREATE TABLE sigpic (PersonName TEXT, PersonCard18 TEXT, CorpName TEXT, SpecialtyTypeNum INTEGER, CertNum TEXT,
  StampNum TEXT, StampEffectDate TEXT, SigPic BLOB);
INSERT INTO sigpic VALUES ('李工', '370102198001011234', '示例勘察设计院', 5, '3701001', 'Z3701001', '2028-12-31', X'89504E470D0A1A0A');
CREATE TABLE declareimage (RowGuid TEXT, DeclareInfoNum TEXT, FileID TEXT, ImgIndex TEXT, FileImageURL TEXT,
  IsReport INTEGER DEFAULT 0, IsBuZheng INTEGER DEFAULT 0, IsBGConfirm INTEGER DEFAULT 0, CorpName TEXT);
CREATE TABLE opinion (DeclareInfoNum TEXT, FileID TEXT, Opinion TEXT, OpinionDate TEXT);

-- The qualification standards the certificate-registration check compares with (CertRegCheckService):
-- the least number of registered people per kind of registration.
CREATE TABLE certstandard (RegEngineerTypeNum TEXT, MinCount INTEGER, Name TEXT);
INSERT INTO certstandard VALUES ('01', 1, '注册土木工程师（岩土）'), ('05', 1, '一级注册结构工程师');

-- Bar codes handed out by the acceptance office (wsSLBReceiveData.GetBarCode).
CREATE TABLE barcode (seq INTEGER PRIMARY KEY AUTOINCREMENT, ProvID INTEGER, BarCode TEXT, Issued TEXT);

-- GanSu single-project filings recorded (SaveDateIntotb_GS_SingleInfoTaday).
CREATE TABLE gs_single (corpname TEXT, opname TEXT, reportdate TEXT, PrjPhaseNum TEXT);
-- NeiMeng's single-project filings received ([ND] packages; RecordNum = the package's id) with the
-- authority's findings: receive status (4 = not received), filing status (1 = awaiting review, 4/6 = refused).
CREATE TABLE NM_SingleCorpBasicInfo (RecordNum INTEGER, CorpName TEXT, BarCode TEXT, IsAllowAccept TEXT,
  ProCaseAdvice TEXT, ReceiveStatusNum TEXT, CaseStatusNum TEXT);
CREATE TABLE NM_SingleProject (RecordNum INTEGER, OpName TEXT, ProZZType TEXT);
INSERT INTO NM_SingleCorpBasicInfo VALUES (0, '示例勘察设计院', '12000120260105000001', '1', '资料齐全，予以备案。', '1', '2');
INSERT INTO NM_SingleProject VALUES (0, '包头示例厂房勘察', '1');

-- Policy files published (wsPolicyFile), each with its id and version.
CREATE TABLE policyfile (FileID TEXT, FileVersion TEXT, FileType TEXT, Title TEXT, PublishDate TEXT, Content TEXT);
INSERT INTO policyfile VALUES ('P2026001', '1', '1', '关于开展年度统计报表工作的通知', '2026-01-10', '请各单位按时填报年度统计报表。');

-- The certificate server's record of the company's certificates (CertificateService.PublicService): one row
-- per certificate (ID) with its trade line (CertNum = the certificate's ID).
INSERT INTO seed VALUES
 ('tbCertificateInfo', '12345678-9', '<r ID="1" CertNum="1" CertID="B137000002" OrganDate="2024-06-30" OrganName="浙江省住房和城乡建设厅" EndDate="2029-06-30" AptitudeBoundPrint="工程勘察专业类岩土工程（勘察）甲级" Mark="" IsMaster="1" TradeTypeNum="02" TradeBoundNum="0201" TitleLevelNum="001"/>'),
 ('tbCertificateInfo', '12345678-9', '<r ID="2" CertNum="2" CertID="B137000003" OrganDate="2022-12-31" OrganName="杭州市建设委员会" EndDate="2027-12-31" AptitudeBoundPrint="工程勘察专业类工程测量甲级" Mark="" IsMaster="0" TradeTypeNum="02" TradeBoundNum="0203" TitleLevelNum="001"/>');

-- Qualification attachments received (AptitudeAttachManageService): the row's attributes, the file, and the
-- authority's check (HeYan*) and censor (Censor*) findings.
CREATE TABLE attach (FullCorpCode TEXT, AptitudeNum TEXT, Guid TEXT, Attrs TEXT, FileData BLOB,
  HeYanResult TEXT, HeYanAdvice TEXT, HeYanUser TEXT, HeYanDate TEXT,
  CensorResult TEXT, CensorAdvice TEXT, CensorUser TEXT, CensorDate TEXT);
-- ID-card and staff images received (SaveIDCardAttachFile) and the company's images.
CREATE TABLE image (FullCorpCode TEXT, IDCard TEXT, UserName TEXT, Attrs TEXT, FileData BLOB);

-- The ZheJiang platform's records (ZJCaseWebService): people, projects and their staff, achievements,
-- contracts, and the record of breaches (Wyjz).
CREATE TABLE zj_user (ServerUserNum TEXT, StateNum TEXT, CorpID TEXT, CorpName TEXT, FullCorpCode TEXT, UserName TEXT,
  IDTypeNum TEXT, IDCard TEXT, TechTitle TEXT, RegCertCode TEXT, SigPic BLOB);
INSERT INTO zj_user VALUES ('ZJU0001', '033', 'ZJC01', '示例勘察设计院', '120001', '李工', '001', '370102198001011234', '高级工程师', '3701001', X'89504E470D0A1A0A');
CREATE TABLE zj_project (ServerPrjNum TEXT, StateNum TEXT, PrjName TEXT, CorpName TEXT, PrjAddress TEXT, BeginDate TEXT);
INSERT INTO zj_project VALUES ('ZJP0001', '033', '杭州示例住宅小区岩土勘察', '示例勘察设计院', '浙江省杭州市', '2025-03-01');
CREATE TABLE zj_prjuser (ServerPrjNum TEXT, ServerUserNum TEXT, UserName TEXT, IDCard TEXT, PrjRole TEXT);
INSERT INTO zj_prjuser VALUES ('ZJP0001', 'ZJU0001', '李工', '370102198001011234', '项目负责人');
CREATE TABLE zj_workach (ServerUserNum TEXT, PrjName TEXT, PrjRole TEXT, FinishDate TEXT);
INSERT INTO zj_workach VALUES ('ZJU0001', '杭州示例住宅小区岩土勘察', '项目负责人', '2025-09-30');
CREATE TABLE zj_bargain (StateNum TEXT, PrjName TEXT, CorpName TEXT, BargainMoney TEXT, SignDate TEXT);
INSERT INTO zj_bargain VALUES ('033', '杭州示例住宅小区岩土勘察', '示例勘察设计院', '120', '2025-02-20');
CREATE TABLE zj_wyjz (XH INTEGER, UserName TEXT, IDCard TEXT, Content TEXT, RecordDate TEXT);
INSERT INTO zj_wyjz VALUES (1, '赵某', '330102197001011234', '未按规定签字盖章', '2025-05-01');

-- The authority's register of filed companies (NewManageService.OpenSQL runs the client's query on it).
CREATE TABLE tbCaseCorpBasicInfo (CorpID INTEGER PRIMARY KEY, CorpName TEXT, CorpCode TEXT, Address TEXT, LegalMan TEXT, RegPrin TEXT);
INSERT INTO tbCaseCorpBasicInfo VALUES (1, '示例勘察设计院', '12345678-9', '杭州市西湖区', '张三', '500');
