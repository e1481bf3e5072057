-- Store of the upload tool's stand-in services (wsReportService.asmx, wsEiServer.asmx): schema and seed.
-- Dictionaries (GetSpecDic): disciplines as a tree (pid '-1' = group), sub-project names, review stages.
CREATE TABLE specdic (id TEXT, pid TEXT, dicName TEXT);
INSERT INTO specdic VALUES ('1', '-1', '房屋建筑'), ('11', '1', '建筑'), ('12', '1', '结构'), ('13', '1', '给排水'), ('14', '1', '暖通'), ('15', '1', '电气'),
 ('2', '-1', '勘察'), ('21', '2', '岩土');
CREATE TABLE subprjdic (id TEXT, dicName TEXT);
INSERT INTO subprjdic VALUES ('1', '1#楼'), ('2', '2#楼'), ('3', '地下车库');
CREATE TABLE stagedic (dicName TEXT, dicCode TEXT);
INSERT INTO stagedic VALUES ('一审', '1'), ('二审', '2'), ('三审', '3');
-- Projects a design unit can report (GetPrjInfoByKey) and their state per review stage (GetPrjState).
CREATE TABLE project (PrjID TEXT, CensorPrjCode TEXT, PrjName TEXT, BuildPrjCode TEXT, DesignUnitName TEXT, DesignPrjCode TEXT, PrjManager TEXT, DesignCode TEXT);
INSERT INTO project VALUES ('1001', 'SC2026-0001', '渝中区示例住宅小区', 'JS2026-0101', '重庆示例建筑设计有限公司', 'SJ-2026-015', '张明', '91500000MA5U00001X'),
 ('1002', 'SC2026-0002', '江北区示例办公楼', 'JS2026-0102', '重庆示例建筑设计有限公司', 'SJ-2026-016', '张明', '91500000MA5U00001X');
CREATE TABLE prjstate (PrjID TEXT, CensorPhaseID TEXT, PrjState TEXT);
-- Catalogue, drawings and materials of each project (PrjID is the project number or, from the project page, its GUID),
-- kept apart per unit (DesignCode: the design or survey unit's code the operations are given).
CREATE TABLE spec (PrjID TEXT, DesignCode TEXT, SpecName TEXT, SpecManager TEXT, SJR TEXT, row_guid TEXT, SortNum INTEGER, SpecManagerIDCode TEXT, SJRIDCode TEXT);
CREATE TABLE subprj (PrjID TEXT, DesignCode TEXT, SubPrjName TEXT, SpecManager TEXT, SpecManagerIDCode TEXT, SJR TEXT, SJRIDCode TEXT, row_guid TEXT, SpecRow_Guid TEXT, SortNum INTEGER, OriginSubPrjGuid TEXT);
CREATE TABLE drawing (PrjID TEXT, row_guid TEXT, SubPrjRow_Guid TEXT, SortNum INTEGER, CensorPhaseID TEXT, DesignCode TEXT, isSubmit TEXT, FileCode TEXT, FileName TEXT,
 FilePath TEXT, FileExtension TEXT, isDraw TEXT, SpecManager TEXT, SpecManagerIDCode TEXT, SJR TEXT, SJRIDCode TEXT, UploaderName TEXT, UploaderID TEXT,
 isForRF TEXT, isForXF TEXT, isForCG TEXT, isForYL TEXT, isForCJK TEXT, isForGAJ TEXT, isForKCSJK TEXT);
CREATE TABLE material (PrjID TEXT, DesignCode TEXT, row_guid TEXT, prow_guid TEXT, catalogName TEXT, SystemCatalog TEXT, CatalogType TEXT, FileVirtualPath TEXT, CensorPhaseID TEXT, isSubmit TEXT, ProjectType TEXT);
-- The system folders every project's materials start with (ProjectType 1 房建, 2 市政).
CREATE TABLE materialfolder (catalogName TEXT, ProjectType TEXT);
INSERT INTO materialfolder VALUES ('施工图审查申请材料', '1'), ('建设工程规划许可文件', '1'), ('勘察成果文件', '1'), ('其他材料', '1'),
 ('施工图审查申请材料', '2'), ('勘察成果文件', '2'), ('其他材料', '2');
-- People and sub-projects the EI server knows (wsEiServer): people per design unit, sub-projects per project GUID.
CREATE TABLE eiperson (DesignCode TEXT, UserName TEXT, IDCard TEXT, PrjDuty TEXT);
INSERT INTO eiperson VALUES ('91500000MA5U00001X', '王建国', '500103199001011234', '专业负责人'), ('91500000MA5U00001X', '李红', '500103199205052345', '设计人'),
 ('91500000MA5U00001X', '陈伟', '500103198807073456', '设计人');
CREATE TABLE eisubprj (PrjGuid TEXT, SubPrjName TEXT, wandaorowid TEXT);
INSERT INTO eisubprj VALUES ('1001', '1#楼', 'e1001000-0000-0000-0000-000000000001'), ('1001', '2#楼', 'e1001000-0000-0000-0000-000000000002'),
 ('1002', '1#楼', 'e1002000-0000-0000-0000-000000000001');
