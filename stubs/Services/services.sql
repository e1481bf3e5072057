-- Store of the stand-in services (stubs/Services): schema and seed rows, loaded into <dataFolder>/services.db
-- when that file is missing. Passwords are MD5 as the client's GlobalFun.MD5Encrypt writes it; every seed
-- account's password is test1234.

-- Cities (UpGradeService.GetCityConfigInfo, EiClientService ECA_GetCityInfo). URL columns are paths on this host.
CREATE TABLE city (CityNum TEXT PRIMARY KEY, CityName TEXT, ProvinceNum TEXT, ProvinceName TEXT, CodeType TEXT,
  EiClientUrl TEXT, PlanCensorUrl TEXT, FileUrl TEXT);
INSERT INTO city VALUES ('500100', '重庆', '500000', '重庆市', '2', 'EiClientService.asmx', 'PlanCensorService.asmx', 'FileServer.asmx');
INSERT INTO city VALUES ('370100', '济南', '370000', '山东省', '1', 'EiClientService.asmx', 'PlanCensorService.asmx', 'FileServer.asmx');
CREATE TABLE region (CityNum TEXT, RegionName TEXT);
INSERT INTO region VALUES ('500100', '渝中区'), ('500100', '江北区'), ('500100', '沙坪坝区'), ('370100', '历下区');

-- USB keys and the accounts bound to them (BelralinManageService.GetLockOutNum).
CREATE TABLE lockinfo (LockNum TEXT PRIMARY KEY, UserName TEXT, UserPwd TEXT, FullCorpCode TEXT, CorpName TEXT);
INSERT INTO lockinfo VALUES ('2015000001', 'jnsk', '16D7A4FCA7442DDA3AD93C9A726597E4', '91370100MA3C00002X', '济南示例勘察设计有限公司');

-- Records the EI-client and plan-review stand-ins receive, one XML element's attributes each (Store.Put/Get).
CREATE TABLE rec (seq INTEGER PRIMARY KEY AUTOINCREMENT, kind TEXT, owner TEXT, parent TEXT, id TEXT, attrs TEXT);
CREATE INDEX rec_kind_id ON rec (kind, id);
-- A password-mode company (重庆), approved (CaseResult 1), and the key-mode company (济南).
INSERT INTO rec (kind, owner, parent, id, attrs) VALUES ('corp', '91500000MA5U00001X', '', '91500000MA5U00001X',
 '<r CorpCode="91500000MA5U00001X" CorpName="重庆示例建筑设计有限公司" Loginname="91500000MA5U00001X" password="16D7A4FCA7442DDA3AD93C9A726597E4" ProvinceNum="500000" CityNum="500100" LinkMan="张明" LinkPhone="023-60000001" LegalMan="李强" address="重庆市渝中区解放碑路1号" CertTypeNum="" TitleLevelName1="建筑行业甲级" CertCode1="A150000001" TitleLevelName2="" CertCode2="" TitleLevelName3="" CertCode3="" TitleLevelName4="" CertCode4="" CaseResult="1" CaseAdvice=""/>'),
 ('corp', '91370100MA3C00002X', '', '91370100MA3C00002X',
 '<r CorpCode="91370100MA3C00002X" CorpName="济南示例勘察设计有限公司" Loginname="jnsk" password="16D7A4FCA7442DDA3AD93C9A726597E4" ProvinceNum="370000" CityNum="370100" LinkMan="王芳" LinkPhone="0531-80000002" LegalMan="赵刚" address="山东省济南市历下区泉城路2号" CertTypeNum="" TitleLevelName1="工程勘察甲级" CertCode1="B137000002" TitleLevelName2="" CertCode2="" TitleLevelName3="" CertCode3="" TitleLevelName4="" CertCode4="" CaseResult="1" CaseAdvice=""/>');
-- A person of the 重庆 company who logs in with an 18-character ID number.
INSERT INTO rec (kind, owner, parent, id, attrs) VALUES ('person', '91500000MA5U00001X', '', '500103199001011234',
 '<r UserName="陈晓" SexName="男" IDTYPEname="身份证" IDCard="500103199001011234" password="16D7A4FCA7442DDA3AD93C9A726597E4"/>');
