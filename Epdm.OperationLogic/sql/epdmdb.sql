-- epdmdb: the SQLite database of Epdm.OperationLogic. The tables and columns its job classes
-- read and write (taken from the SQL in the code), then the rows the code expects to exist.
-- The login adds its own later columns (ALTER TABLE in UserLoginClass.ValidityUser).
CREATE TABLE ah_corpapkinddic (
  [CorpApKindNum] varchar(255)
);
CREATE TABLE ah_dqbranchequip (
  [EquipCount] varchar(255),
  [EquipName] varchar(255),
  [EquipNum] int,
  [FullCorpCode] varchar(255),
  [Memo] varchar(255),
  [Perform] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [SortNum] int,
  [Spec] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE ah_dqbranchproject (
  [Bdate] datetime,
  [CityNum] varchar(255),
  [comDate] datetime,
  [DworkPhaseNum] varchar(255),
  [Edate] datetime,
  [FullCorpCode] varchar(255),
  [MassResult] varchar(255),
  [Memo] varchar(255),
  [opName] varchar(255),
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [projectNum] int,
  [ProlevelNum] varchar(255),
  [ProvinceNum] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [SortNum] int,
  [t2] varchar(255),
  [TradeBoundNum] varchar(255)
);
CREATE TABLE ah_dqbranchregpeople (
  [Age] varchar(255),
  [Birthday] datetime,
  [FullCorpCode] varchar(255),
  [IdCard] varchar(255),
  [RecordNum] int,
  [RegCertNum] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [RegSealNum] varchar(255),
  [Row_GUID] varchar(255),
  [SortNum] int,
  [t2] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE ah_dqbranchtechpeople (
  [Age] varchar(255),
  [BirthDay] datetime,
  [FullCorpCode] varchar(255),
  [IdCard] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE ah_dqcorpbasicinfo (
  [AArchitecture] varchar(255),
  [Address] varchar(255),
  [AStruct] varchar(255),
  [BArchitecture] varchar(255),
  [BarCode] varchar(255),
  [BStruct] varchar(255),
  [BTitle] varchar(255),
  [CaseYear] varchar(255),
  [CertTradeRange] varchar(255),
  [CityName] varchar(255),
  [CityNum] varchar(255),
  [CorpApKindNum] varchar(255),
  [CorpBirthDate] datetime,
  [CorpCode] varchar(255),
  [CorpIntro] varchar(255),
  [CorpName] varchar(255),
  [EconTypeNum] varchar(255),
  [ElseRegPeople] varchar(255),
  [FirstBirthDate] datetime,
  [FullCorpCode] varchar(255),
  [Geotech] varchar(255),
  [HTitle] varchar(255),
  [LegalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LegalManTitle] varchar(255),
  [LicenseNum] varchar(255),
  [LinkPhone] varchar(255),
  [MTitle] varchar(255),
  [OwnerCity] varchar(255),
  [PostCode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RecordNum] int,
  [RegPrin] varchar(255),
  [ReportDate] datetime,
  [RetireAArchitecture] varchar(255),
  [RetireAStruct] varchar(255),
  [RetireBArchitecture] varchar(255),
  [RetireBStruct] varchar(255),
  [RetireElseRegPeople] varchar(255),
  [RetireGeotech] varchar(255),
  [RetirePeople] varchar(255),
  [RetireTechPeople] varchar(255),
  [Row_GUID] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TechBackbone] varchar(255),
  [TechMan] varchar(255),
  [TechManDuty] varchar(255),
  [TechManTitle] varchar(255),
  [TechPeople] varchar(255),
  [TotalPeople] varchar(255),
  [UpManageDepart] varchar(255)
);
CREATE TABLE ah_dqcorpbranchbasicinfo (
  [AArchitecture] varchar(255),
  [Address] varchar(255),
  [AStruct] varchar(255),
  [BArchitecture] varchar(255),
  [BranchOrganName] varchar(255),
  [BStruct] varchar(255),
  [BTitle] varchar(255),
  [BuildArea] varchar(255),
  [CorpBirthDate] datetime,
  [ElseRegPeople] varchar(255),
  [FullCorpCode] varchar(255),
  [Geotech] varchar(255),
  [HTitle] varchar(255),
  [LicenseNum] varchar(255),
  [LinkPhone] varchar(255),
  [MTitle] varchar(255),
  [OrganMan] varchar(255),
  [OrganManDuty] varchar(255),
  [OrganManTitle] varchar(255),
  [PostCode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RecordNum] int,
  [RegAddr] varchar(255),
  [RegPrin] varchar(255),
  [RetireAArchitecture] varchar(255),
  [RetireAStruct] varchar(255),
  [RetireBArchitecture] varchar(255),
  [RetireBStruct] varchar(255),
  [RetireElseRegPeople] varchar(255),
  [RetireGeotech] varchar(255),
  [RetirePeople] varchar(255),
  [RetireTechPeople] varchar(255),
  [Row_GUID] varchar(255),
  [t2] varchar(255),
  [TechBackbone] varchar(255),
  [TechMan] varchar(255),
  [TechManDuty] varchar(255),
  [TechManTitle] varchar(255),
  [TechPeople] varchar(255),
  [TotalPeople] varchar(255),
  [TradeRange] varchar(255),
  [WorkPlaceProperties] varchar(255)
);
CREATE TABLE ah_firstcorpbasicinfo (
  [BarCode] varchar(255),
  [BranchLinkPhone] varchar(255),
  [BranchRecordAddr] varchar(255),
  [CertCode] varchar(255),
  [CertTradeRange] varchar(255),
  [CorpApKindNum] varchar(255),
  [DeclareDate] datetime,
  [FullCorpCode] varchar(255),
  [LegalManMobile] varchar(255),
  [NoteBookIssueDate] datetime,
  [NoteBookNum] varchar(255),
  [OwnerCity] varchar(255),
  [TechManMobile] varchar(255)
);
CREATE TABLE ah_singlebranchproject (
  [BargainCode] varchar(255),
  [BargainSignDate] datetime,
  [Bdate] datetime,
  [BuildAddress] varchar(255),
  [BuildArea] varchar(255),
  [CityNum] varchar(255),
  [comDate] datetime,
  [DesignFees] varchar(255),
  [DworkPhaseNum] varchar(255),
  [Edate] datetime,
  [FinishInvest] varchar(255),
  [FullCorpCode] varchar(255),
  [MassResult] varchar(255),
  [Memo] varchar(255),
  [OpCode] varchar(255),
  [opName] varchar(255),
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [ProlevelNum] varchar(255),
  [ProvinceNum] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [t2] varchar(255),
  [TradeBoundNum] varchar(255)
);
CREATE TABLE ah_singlecorpbasicinfo (
  [Address] varchar(255),
  [BarCode] varchar(255),
  [CertTradeRange] varchar(255),
  [CityName] varchar(255),
  [CityNum] varchar(255),
  [CorpApKindNum] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [EconTypeNum] varchar(255),
  [FullCorpCode] varchar(255),
  [LegalMan] varchar(255),
  [LinkMan] varchar(255),
  [LinkPhone] varchar(255),
  [OfficePhone] varchar(255),
  [OwnerCity] varchar(255),
  [PostCode] varchar(255),
  [ProjectInfo] varchar(255),
  [RecordNum] int,
  [ReportDate] datetime,
  [Row_GUID] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE ah_singletechpeople (
  [BearRole] varchar(255),
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [IsProjectHead] varchar(255),
  [LinkPhone] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE attachmentfile (
  [Category] varchar(255),
  [CreateTime] datetime,
  [Description] varchar(255),
  [EntityName] varchar(255),
  [Extension] varchar(255),
  [ExtensionInfo] varchar(255),
  [FileName] varchar(255),
  [FileSize] varchar(255),
  [FileSizeShow] varchar(255),
  [GUID] varchar(255),
  [PublicGuid] varchar(255),
  [Section] varchar(255)
);
CREATE TABLE attachmentfile_sj (
  [Category] varchar(255),
  [CreateTime] datetime,
  [Description] varchar(255),
  [EntityName] varchar(255),
  [Extension] varchar(255),
  [ExtensionInfo] varchar(255),
  [FileName] varchar(255),
  [FileSize] varchar(255),
  [FileSizeShow] varchar(255),
  [GUID] varchar(255),
  [PublicGuid] varchar(255),
  [Section] varchar(255)
);
CREATE TABLE bj_corpbj_outapp (
  [AcceptNum] varchar(255),
  [Address] varchar(255),
  [ApplyBasis] varchar(255),
  [ApplySubject] varchar(255),
  [ApplyYear] varchar(255),
  [BarCode] varchar(255),
  [BuildAddress] varchar(255),
  [BuildCorpName] varchar(255),
  [CensorDate] datetime,
  [CensorDetail] varchar(255),
  [CensorResult] varchar(255),
  [CertCode] varchar(255),
  [CertTradeRange] varchar(255),
  [CityID] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [CreateDate] datetime,
  [Date] datetime,
  [DateFrm] varchar(255),
  [DateTo] varchar(255),
  [DeclareDate] datetime,
  [Detail] varchar(255),
  [Handing] varchar(255),
  [HandingMobile] varchar(255),
  [LegalMan] varchar(255),
  [LinkMobile] varchar(255),
  [OutAppID] varchar(255),
  [OutProvinceNum] varchar(255),
  [PrintCount] varchar(255),
  [ProjectHead] varchar(255),
  [ProjectHeadMobile] varchar(255),
  [ProjectName] varchar(255),
  [ProjectType] varchar(255),
  [ProvinceID] varchar(255),
  [ReceiveDepart] varchar(255),
  [ReceiveStatus] varchar(255),
  [Remark] varchar(255),
  [Result] varchar(255),
  [SrcType] varchar(255),
  [TitleLevel] varchar(255)
);
CREATE TABLE bj_outbj_applyyear (
  [ID] int
);
CREATE TABLE bj_outbj_projecttype (
  [ID] int
);
CREATE TABLE bj_rcshz_certlistinfo (
  [AvailableDate] datetime,
  [CaseNum] varchar(255),
  [CertListNum] int,
  [CertNum] int,
  [IsPriTrade] varchar(255),
  [IsTempLevel] varchar(255),
  [LeadArtNum] varchar(255),
  [TitleLevel] varchar(255),
  [TradeBoundNum] varchar(255),
  [TradeName] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE bj_rcshz_corpbasicinfo (
  [Address] varchar(255),
  [AdminAreaName] varchar(255),
  [AdminAreaNum] varchar(255),
  [BarCode] varchar(255),
  [CaseNum] varchar(255),
  [CaseYear] varchar(255),
  [ChiefEduLevel] varchar(255),
  [ChiefLearnSpec] varchar(255),
  [ChiefMan] varchar(255),
  [ChiefQualification] varchar(255),
  [ChiefTechTitle] varchar(255),
  [ChiefWorkYear] varchar(255),
  [CityNum] varchar(255),
  [CorpBirthYear] varchar(255),
  [CorpCode] varchar(255),
  [CorpFeature] varchar(255),
  [CorpIntro] varchar(255),
  [CorpName] varchar(255),
  [CorpRegAddress] varchar(255),
  [CorpRegPostCode] varchar(255),
  [CorpRegStateNum] varchar(255),
  [DeclareDate] datetime,
  [EconTypeNum] varchar(255),
  [EMAIL] varchar(255),
  [FaxNO] varchar(255),
  [FirstBirthYear] varchar(255),
  [Homepage] varchar(255),
  [LegalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LicenseNum] varchar(255),
  [LinkManMobile] varchar(255),
  [OfficePhone] varchar(255),
  [OwnerCity] varchar(255),
  [Postalcode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RegPrin] varchar(255),
  [StateNum] varchar(255)
);
CREATE TABLE bj_rcshz_corpcertinfo (
  [AwardDate] datetime,
  [AwardDepart] varchar(255),
  [CaseNum] varchar(255),
  [CertCode] varchar(255),
  [CertEffectDate] datetime,
  [CertNum] int,
  [CertStatusNum] varchar(255),
  [CertTradeRange] varchar(255),
  [CertTypeNum] varchar(255),
  [CopyNumber] varchar(255),
  [IsNewAp] varchar(255),
  [IsTempLevel] varchar(255),
  [memo] varchar(255),
  [SortNum] int,
  [TitleLevel] varchar(255)
);
CREATE TABLE bj_rcshz_foreigncorpinfo (
  [CaseNum] varchar(255),
  [ForeignInfoNum] varchar(255),
  [ForeignNational] varchar(255),
  [ForeignPinUnit] varchar(255),
  [ForeignRegPin] varchar(255)
);
CREATE TABLE bj_rcshz_op (
  [ArmyInnerOp] varchar(255),
  [BargainCode] varchar(255),
  [Bdate] datetime,
  [BuildAddress] varchar(255),
  [BuildArea] varchar(255),
  [CaseNum] varchar(255),
  [ComDate] datetime,
  [DworkPhaseNum] varchar(255),
  [Edate] datetime,
  [FinishInvest] varchar(255),
  [Memo] varchar(255),
  [OpCode] varchar(255),
  [OpName] varchar(255),
  [OpNum] int,
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [ProjectType] varchar(255),
  [ProLevelName] varchar(255),
  [SGTRecordNum] int,
  [SGTSerialNum] varchar(255),
  [SortNum] int,
  [TradeBoundNum] varchar(255),
  [UserNum] int
);
CREATE TABLE bj_rcshz_reguserinfo (
  [Age] varchar(255),
  [BirthDay] datetime,
  [CaseNum] varchar(255),
  [Degree] varchar(255),
  [EduLevelNum] varchar(255),
  [FinishSchool] varchar(255),
  [IDCard] varchar(255),
  [IDTypeNum] varchar(255),
  [LearnSpeciality] varchar(255),
  [NationNum] varchar(255),
  [NATIVEPLACE] varchar(255),
  [NOWSPECIALITYBDATE] datetime,
  [Picture] image,
  [Qualification] varchar(255),
  [RegCertNum] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [RegSealNum] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [WorkThingNum] varchar(255),
  [WorkYear] varchar(255)
);
CREATE TABLE bj_rcshz_userinfo (
  [Age] varchar(255),
  [BirthDay] datetime,
  [CaseNum] varchar(255),
  [Degree] varchar(255),
  [EduLevelNum] varchar(255),
  [FinishSchool] varchar(255),
  [IDCard] varchar(255),
  [IDTypeNum] varchar(255),
  [LearnSpeciality] varchar(255),
  [NationNum] varchar(255),
  [NATIVEPLACE] varchar(255),
  [NOWSPECIALITYBDATE] datetime,
  [Picture] image,
  [Qualification] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [UserType] varchar(255),
  [WorkThingNum] varchar(255),
  [WorkYear] varchar(255)
);
CREATE TABLE bj_singlecorpbasicinfo (
  [Address] varchar(255),
  [BarCode] varchar(255),
  [BJAddress] varchar(255),
  [CertCode1] varchar(255),
  [CertCode2] varchar(255),
  [CertTradeRange] varchar(255),
  [CityNum] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [DeclareDate] datetime,
  [EconTypeNum] varchar(255),
  [FullCorpCode] varchar(255),
  [LegalMan] varchar(255),
  [LinkMan] varchar(255),
  [LinkManPhone] varchar(255),
  [OfficePhone] varchar(255),
  [PostCode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RecordNum] int,
  [RegPrin] varchar(255),
  [Row_GUID] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TechMan] varchar(255),
  [TitleLevel1] varchar(255),
  [TitleLevel2] varchar(255)
);
CREATE TABLE bj_singlepeople (
  [Age] varchar(255),
  [BirthDay] datetime,
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [RecordNum] int,
  [RegCertNum] varchar(255),
  [RegSealNum] varchar(255),
  [Row_GUID] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserDuty] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE bj_singleprojectinfo (
  [BargainSignDate] datetime,
  [BuildAddress] varchar(255),
  [BuildCorpName] varchar(255),
  [BuildSize] varchar(255),
  [CorpName] varchar(255),
  [FullCorpCode] varchar(255),
  [Invest] varchar(255),
  [ProjectHead] varchar(255),
  [ProjectHeadMobile] varchar(255),
  [ProjectName] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [t2] varchar(255),
  [ZTBCaseRegNum] varchar(255)
);
CREATE TABLE bj_zzjdjc_certlistinfo (
  [AvailableDate] datetime,
  [CaseNum] varchar(255),
  [CertListNum] int,
  [CertNum] int,
  [IsPriTrade] varchar(255),
  [IsTempLevel] varchar(255),
  [LeadArtNum] varchar(255),
  [TitleLevel] varchar(255),
  [TradeBoundNum] varchar(255),
  [TradeName] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE bj_zzjdjc_corpbasicinfo (
  [Address] varchar(255),
  [AdminAreaName] varchar(255),
  [AdminAreaNum] varchar(255),
  [BarCode] varchar(255),
  [CaseNum] varchar(255),
  [CaseYear] varchar(255),
  [ChiefEduLevel] varchar(255),
  [ChiefLearnSpec] varchar(255),
  [ChiefMan] varchar(255),
  [ChiefQualification] varchar(255),
  [ChiefTechTitle] varchar(255),
  [ChiefWorkYear] varchar(255),
  [CityNum] varchar(255),
  [CorpBirthYear] varchar(255),
  [CorpCode] varchar(255),
  [CorpFeature] varchar(255),
  [CorpIntro] varchar(255),
  [CorpName] varchar(255),
  [CorpRegAddress] varchar(255),
  [CorpRegPostCode] varchar(255),
  [CorpRegStateNum] varchar(255),
  [CreditCode] varchar(255),
  [DeclareDate] datetime,
  [EconTypeNum] varchar(255),
  [EMAIL] varchar(255),
  [FaxNO] varchar(255),
  [FirstBirthYear] varchar(255),
  [Homepage] varchar(255),
  [LegalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LicenseNum] varchar(255),
  [LinkManMobile] varchar(255),
  [OfficePhone] varchar(255),
  [OwnerCity] varchar(255),
  [Postalcode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [QueryNumber] varchar(255),
  [QueryNumber2] varchar(255),
  [QueryNumber3] varchar(255),
  [QueryNumber4] varchar(255),
  [QueryNumber5] varchar(255),
  [RegPrin] varchar(255),
  [SheBaoCode] varchar(255),
  [SheBaoNumber] varchar(255),
  [SORTEDFIELD] varchar(255),
  [SORTEDFIELD2] varchar(255),
  [SORTEDFIELD3] varchar(255),
  [StateNum] varchar(255),
  [ValidCode] varchar(255),
  [ValidCode2] varchar(255),
  [ValidCode3] varchar(255),
  [ValidCode4] varchar(255),
  [ValidCode5] varchar(255)
);
CREATE TABLE bj_zzjdjc_corpcertinfo (
  [AwardDate] datetime,
  [AwardDepart] varchar(255),
  [CaseNum] varchar(255),
  [CertCode] varchar(255),
  [CertEffectDate] datetime,
  [CertNum] int,
  [CertStatusNum] varchar(255),
  [CertTradeRange] varchar(255),
  [CertTypeNum] varchar(255),
  [CopyNumber] varchar(255),
  [IsNewAp] varchar(255),
  [IsTempLevel] varchar(255),
  [memo] varchar(255),
  [SortNum] int,
  [TitleLevel] varchar(255)
);
CREATE TABLE bj_zzjdjc_foreigncorpinfo (
  [CaseNum] varchar(255),
  [ForeignInfoNum] varchar(255),
  [ForeignNational] varchar(255),
  [ForeignPinUnit] varchar(255),
  [ForeignRegPin] varchar(255)
);
CREATE TABLE bj_zzjdjc_op (
  [ArmyInnerOp] varchar(255),
  [BargainCode] varchar(255),
  [Bdate] datetime,
  [BuildAddress] varchar(255),
  [BuildArea] varchar(255),
  [CaseNum] varchar(255),
  [ComDate] datetime,
  [DworkPhaseNum] varchar(255),
  [Edate] datetime,
  [FinishInvest] varchar(255),
  [Memo] varchar(255),
  [OpCode] varchar(255),
  [OpName] varchar(255),
  [OpNum] int,
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [ProjectType] varchar(255),
  [ProLevelName] varchar(255),
  [SGTRecordNum] int,
  [SGTSerialNum] varchar(255),
  [SortNum] int,
  [TradeBoundNum] varchar(255),
  [UserNum] int
);
CREATE TABLE bj_zzjdjc_reguserinfo (
  [Age] varchar(255),
  [BirthDay] datetime,
  [CaseNum] varchar(255),
  [Degree] varchar(255),
  [EduLevelNum] varchar(255),
  [FinishSchool] varchar(255),
  [IDCard] varchar(255),
  [IDTypeNum] varchar(255),
  [LearnSpeciality] varchar(255),
  [NationNum] varchar(255),
  [NATIVEPLACE] varchar(255),
  [NOWSPECIALITYBDATE] datetime,
  [Picture] image,
  [Qualification] varchar(255),
  [RegCertNum] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [RegSealNum] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [WorkThingNum] varchar(255),
  [WorkYear] varchar(255)
);
CREATE TABLE bj_zzjdjc_userinfo (
  [Age] varchar(255),
  [BirthDay] datetime,
  [CaseNum] varchar(255),
  [Degree] varchar(255),
  [EduLevelNum] varchar(255),
  [FinishSchool] varchar(255),
  [IDCard] varchar(255),
  [IDTypeNum] varchar(255),
  [LearnSpeciality] varchar(255),
  [NationNum] varchar(255),
  [NATIVEPLACE] varchar(255),
  [NOWSPECIALITYBDATE] datetime,
  [Picture] image,
  [Qualification] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [UserType] varchar(255),
  [WorkThingNum] varchar(255),
  [WorkYear] varchar(255)
);
CREATE TABLE gh_corpsqinfo (
  [AreaID] varchar(255),
  [Ceshu] varchar(255),
  [DepartID] varchar(255),
  [Etablecout] varchar(255),
  [FillDate] datetime,
  [FirstManOrgName] varchar(255),
  [Fujiancout] varchar(255),
  [id] int,
  [Remark] varchar(255),
  [row_guid] varchar(255),
  [Sqbarcode] varchar(255),
  [Sqtablecount] varchar(255),
  [Wenhao] varchar(255)
);
CREATE TABLE gh_oldcertinfo (
  [Certcontent] text,
  [Certfbencount] varchar(255),
  [Certid] varchar(255),
  [Certtype] varchar(255),
  [Fzdate] datetime,
  [id] int,
  [row_guid] varchar(255),
  [Sqguid] varchar(255),
  [Validitydate] datetime,
  [Zzlx] varchar(255)
);
CREATE TABLE gh_tbaptitude (
  [id] int,
  [Row_Guid] varchar(255)
);
CREATE TABLE gh_tbaptitudeaward (
  [APTITUDENUM] varchar(255),
  [AWARDDEPART] varchar(255),
  [CORPID] int,
  [FILENUM] varchar(255),
  [ID] int,
  [ISBACK] varchar(255),
  [MEMO] varchar(255),
  [PRISEDATE] datetime,
  [PRISEINFOID] varchar(255),
  [PRISETYPELEVEL] varchar(255),
  [PROJECTNAME] varchar(255),
  [TO_ROW_GUID] varchar(255)
);
CREATE TABLE gh_tbaptitudebasicinfo (
  [ADDRESS] varchar(255),
  [APTITUDENUM] varchar(255),
  [BARCODE] varchar(255),
  [BASICID] int,
  [CITYNUM] varchar(255),
  [CORPCODE] varchar(255),
  [CORPDECLAREDATE] datetime,
  [CORPID] int,
  [CORPNAME] varchar(255),
  [DECLARESTATENUM] varchar(255),
  [DEPTACCEPTDATE] datetime,
  [DEPTACCEPTIDEA] varchar(255),
  [DEPTACCEPTIDEAID] varchar(255),
  [DEPTDATE] datetime,
  [DEPTEXAMINMAN] varchar(255),
  [DEPTIDEA] varchar(255),
  [DEPTIDEADATE] datetime,
  [DEPTPAPERGETDATE] datetime,
  [DEPTPAPERMARK] varchar(255),
  [DISTRICTID] varchar(255),
  [ECONTYPEID] varchar(255),
  [EMAIL] varchar(255),
  [FAXNO] varchar(255),
  [FOREIGNNATIONALITYNUMBER] varchar(255),
  [ISBACK] varchar(255),
  [ISCOMPLETE] varchar(255),
  [LEGALMAN] varchar(255),
  [LICENSENUM] varchar(255),
  [LINKPHONE] varchar(255),
  [NEWSKILL] varchar(255),
  [OFFICESPACE] varchar(255),
  [ORIGINALADDRESS] varchar(255),
  [ORIGINALCORPNAME] varchar(255),
  [ORIGINALEMAIL] varchar(255),
  [ORIGINALFAXNO] varchar(255),
  [ORIGINALLEGALMAN] varchar(255),
  [ORIGINALOFFICEPHONE] varchar(255),
  [ORIGINALOFFICESPACE] varchar(255),
  [ORIGINALOWNERDEPART] varchar(255),
  [ORIGINALPLANTOTALNUMBER] varchar(255),
  [ORIGINALPOSTALCODE] varchar(255),
  [ORIGINALQUALIFICATIONLEVEL] varchar(255),
  [ORIGINALREGISTERPLANNERNUMBER] varchar(255),
  [ORIGINALREGPRIN] varchar(255),
  [ORIGINALSKILLSTAFFNUMBER] varchar(255),
  [ORIGINALSTAFFTOTAL] varchar(255),
  [ORIGINALTECHNICALSTAFF] varchar(255),
  [ORIGINALTITLELEVEL] varchar(255),
  [ORIGINALUNITNATURE] varchar(255),
  [OWNERCITY] varchar(255),
  [OWNERDEPART] varchar(255),
  [PLANNUMBER] varchar(255),
  [PLANTOTALNUMBER] varchar(255),
  [PLANVALUE] varchar(255),
  [POSTALCODE] varchar(255),
  [PROACCEPTDATE] datetime,
  [PROACCEPTIDEA] varchar(255),
  [PROACCEPTIDEAID] varchar(255),
  [PRODATE] datetime,
  [PROEXAMINMAN] varchar(255),
  [PROIDEA] varchar(255),
  [PROIDEADATE] datetime,
  [PROJECTINCOME] varchar(255),
  [PROPAPERGETDATE] datetime,
  [PROPAPERMARK] varchar(255),
  [QUALIFICATIONLEVEL] varchar(255),
  [REGIONACCEPTDATE] datetime,
  [REGIONACCEPTIDEA] varchar(255),
  [REGIONACCEPTIDEAID] varchar(255),
  [REGIONDATE] datetime,
  [REGIONEXAMINMAN] varchar(255),
  [REGIONIDEA] varchar(255),
  [REGIONIDEADATE] datetime,
  [REGIONPAPERGETDATE] datetime,
  [REGIONPAPERMARK] varchar(255),
  [REGISTERPLANNERNUMBER] varchar(255),
  [REGPRIN] varchar(255),
  [REPORTDATE] datetime,
  [SENDDEST] varchar(255),
  [SKILLSTAFFNUMBER] varchar(255),
  [STAFFTOTAL] varchar(255),
  [STATENUM] varchar(255),
  [TECHNICALSTAFF] varchar(255),
  [TITLELEVEL] varchar(255),
  [TO_ROW_GUID] varchar(255),
  [TOTALINCOME] varchar(255)
);
CREATE TABLE gh_tbaptitudebranch (
  [APTITUDENUM] varchar(255),
  [BUSINESSSCOPE] varchar(255),
  [CORPID] int,
  [EMAIL] varchar(255),
  [FANPINNUM] varchar(255),
  [FAXNO] varchar(255),
  [FIXEDNUM] varchar(255),
  [ID] int,
  [INDEPENDENTLEGAL] varchar(255),
  [ISBACK] varchar(255),
  [OFFICEPHONE] varchar(255),
  [PERSONINCHARGE] varchar(255),
  [PLURALISMNUM] varchar(255),
  [TO_ROW_GUID] varchar(255),
  [UNDERCORPADDRESS] varchar(255),
  [UNDERCORPCODE] varchar(255),
  [UNDERCORPNAME] varchar(255),
  [UNDERCORPPOSTALCODE] varchar(255),
  [UNDERINFOID] varchar(255)
);
CREATE TABLE gh_tbaptitudeequip (
  [APTITUDENUM] varchar(255),
  [AWARDNUM] varchar(255),
  [CORPID] int,
  [EQUIPCOUNT] varchar(255),
  [EQUIPINFOID] varchar(255),
  [EQUIPNAME] varchar(255),
  [ID] int,
  [ISBACK] varchar(255),
  [MEMO] varchar(255),
  [MONEY] varchar(255),
  [PERFORM] varchar(255),
  [SPEC] varchar(255),
  [TO_ROW_GUID] varchar(255)
);
CREATE TABLE gh_tbaptitudeleveldic (
  [APLEVELNUM] varchar(255)
);
CREATE TABLE gh_tbaptitudepeople (
  [ADVANCEDAREA] varchar(255),
  [ADVANCEDBUILD] varchar(255),
  [ADVANCEDDRAIN] varchar(255),
  [ADVANCEDELECTRICITY] varchar(255),
  [ADVANCEDEP] varchar(255),
  [ADVANCEDGARDEN] varchar(255),
  [ADVANCEDGAS] varchar(255),
  [ADVANCEDOTHER] varchar(255),
  [ADVANCEDPLAN] varchar(255),
  [ADVANCEDROAD] varchar(255),
  [ADVANCEDTOTAL] varchar(255),
  [APTITUDENUM] varchar(255),
  [AREADECLARESUM] varchar(255),
  [AREASUM] varchar(255),
  [BUILDDECLARESUM] varchar(255),
  [BUILDSUM] varchar(255),
  [COLLEGEAREA] varchar(255),
  [COLLEGEBUILD] varchar(255),
  [COLLEGEDRAIN] varchar(255),
  [COLLEGEELECTRICITY] varchar(255),
  [COLLEGEEP] varchar(255),
  [COLLEGEGARDEN] varchar(255),
  [COLLEGEGAS] varchar(255),
  [COLLEGEOTHER] varchar(255),
  [COLLEGEPLAN] varchar(255),
  [COLLEGEROAD] varchar(255),
  [COLLEGETOTAL] varchar(255),
  [CORPID] int,
  [DRAINDECLARESUM] varchar(255),
  [DRAINSUM] varchar(255),
  [ELECTRICITYDECLARESUM] varchar(255),
  [ELECTRICITYSUM] varchar(255),
  [EPDECLARESUM] varchar(255),
  [EPSUM] varchar(255),
  [FANPINAREA] varchar(255),
  [FANPINBUILD] varchar(255),
  [FANPINDRAIN] varchar(255),
  [FANPINELECTRICITY] varchar(255),
  [FANPINEP] varchar(255),
  [FANPINGARDEN] varchar(255),
  [FANPINGAS] varchar(255),
  [FANPINOTHER] varchar(255),
  [FANPINPLAN] varchar(255),
  [FANPINROAD] varchar(255),
  [FANPINTOTAL] varchar(255),
  [GARDENDECLARESUM] varchar(255),
  [GARDENSUM] varchar(255),
  [GASDECLARESUM] varchar(255),
  [GASSUM] varchar(255),
  [GRADUATEAREA] varchar(255),
  [GRADUATEBUILD] varchar(255),
  [GRADUATEDRAIN] varchar(255),
  [GRADUATEELECTRICITY] varchar(255),
  [GRADUATEEP] varchar(255),
  [GRADUATEGARDEN] varchar(255),
  [GRADUATEGAS] varchar(255),
  [GRADUATEOTHER] varchar(255),
  [GRADUATEPLAN] varchar(255),
  [GRADUATEROAD] varchar(255),
  [GRADUATETOTAL] varchar(255),
  [ID] int,
  [INTERMEDIATEAREA] varchar(255),
  [INTERMEDIATEBUILD] varchar(255),
  [INTERMEDIATEDRAIN] varchar(255),
  [INTERMEDIATEELECTRICITY] varchar(255),
  [INTERMEDIATEEP] varchar(255),
  [INTERMEDIATEGARDEN] varchar(255),
  [INTERMEDIATEGAS] varchar(255),
  [INTERMEDIATEOTHER] varchar(255),
  [INTERMEDIATEPLAN] varchar(255),
  [INTERMEDIATEROAD] varchar(255),
  [INTERMEDIATETOTAL] varchar(255),
  [ISBACK] varchar(255),
  [OTHERDECLARESUM] varchar(255),
  [OTHERSUM] varchar(255),
  [PARTTIMEAREA] varchar(255),
  [PARTTIMEBUILD] varchar(255),
  [PARTTIMEDRAIN] varchar(255),
  [PARTTIMEELECTRICITY] varchar(255),
  [PARTTIMEEP] varchar(255),
  [PARTTIMEGARDEN] varchar(255),
  [PARTTIMEGAS] varchar(255),
  [PARTTIMEOTHER] varchar(255),
  [PARTTIMEPLAN] varchar(255),
  [PARTTIMEROAD] varchar(255),
  [PARTTIMETOTAL] varchar(255),
  [PLANDECLARESUM] varchar(255),
  [PLANSUM] varchar(255),
  [PRIMARYAREA] varchar(255),
  [PRIMARYBUILD] varchar(255),
  [PRIMARYDRAIN] varchar(255),
  [PRIMARYELECTRICITY] varchar(255),
  [PRIMARYEP] varchar(255),
  [PRIMARYGARDEN] varchar(255),
  [PRIMARYGAS] varchar(255),
  [PRIMARYOTHER] varchar(255),
  [PRIMARYPLAN] varchar(255),
  [PRIMARYROAD] varchar(255),
  [PRIMARYTOTAL] varchar(255),
  [REMARKAREA] varchar(255),
  [REMARKBUILD] varchar(255),
  [REMARKDRAIN] varchar(255),
  [REMARKELECTRICITY] varchar(255),
  [REMARKEP] varchar(255),
  [REMARKGARDEN] varchar(255),
  [REMARKGAS] varchar(255),
  [REMARKOTHER] varchar(255),
  [REMARKPLAN] varchar(255),
  [REMARKROAD] varchar(255),
  [REMARKTOTAL] varchar(255),
  [ROADDECLARESUM] varchar(255),
  [ROADSUM] varchar(255),
  [SECONDARYAREA] varchar(255),
  [SECONDARYBUILD] varchar(255),
  [SECONDARYDRAIN] varchar(255),
  [SECONDARYELECTRICITY] varchar(255),
  [SECONDARYEP] varchar(255),
  [SECONDARYGARDEN] varchar(255),
  [SECONDARYGAS] varchar(255),
  [SECONDARYOTHER] varchar(255),
  [SECONDARYPLAN] varchar(255),
  [SECONDARYROAD] varchar(255),
  [SECONDARYTOTAL] varchar(255),
  [TO_ROW_GUID] varchar(255),
  [TOTAL] varchar(255),
  [TOTALDECLARESUM] varchar(255),
  [UNIVERSITYAREA] varchar(255),
  [UNIVERSITYBUILD] varchar(255),
  [UNIVERSITYDRAIN] varchar(255),
  [UNIVERSITYELECTRICITY] varchar(255),
  [UNIVERSITYEP] varchar(255),
  [UNIVERSITYGARDEN] varchar(255),
  [UNIVERSITYGAS] varchar(255),
  [UNIVERSITYOTHER] varchar(255),
  [UNIVERSITYPLAN] varchar(255),
  [UNIVERSITYROAD] varchar(255),
  [UNIVERSITYTOTAL] varchar(255)
);
CREATE TABLE gh_tbaptitudeproject (
  [APPROVALSITUATION] varchar(255),
  [APTITUDENUM] varchar(255),
  [BUILDAREA] varchar(255),
  [CITYNUM] varchar(255),
  [COMDATE] datetime,
  [COMENDDATE] datetime,
  [COMPANYID] varchar(255),
  [COMPANYNAME] varchar(255),
  [CONSTRUCTIONTYPE] varchar(255),
  [CORPID] int,
  [DISTRICTID] varchar(255),
  [FILENUM] varchar(255),
  [ID] int,
  [INSIDEOROUTSIDE] varchar(255),
  [ISBACK] varchar(255),
  [ISTASK] varchar(255),
  [OPADDRESS] varchar(255),
  [OPINFOID] varchar(255),
  [OPNAME] varchar(255),
  [OPTYPETWOID] varchar(255),
  [OUTLAY] varchar(255),
  [REMARKS] varchar(255),
  [STATENUM] varchar(255),
  [TO_ROW_GUID] varchar(255),
  [TYPEONEID] varchar(255)
);
CREATE TABLE gh_tbaptitudeprooperate (
  [APTITUDENUM] varchar(255),
  [BUILDTOTALONE] varchar(255),
  [BUILDTOTALTHREE] varchar(255),
  [BUILDTOTALTWO] varchar(255),
  [CITYONE] varchar(255),
  [CITYSUM] varchar(255),
  [CITYTHREE] varchar(255),
  [CITYTWO] varchar(255),
  [CORPID] int,
  [CORPTOTALONE] varchar(255),
  [CORPTOTALTHREE] varchar(255),
  [CORPTOTALTWO] varchar(255),
  [DETAILEDONE] varchar(255),
  [DETAILEDSUM] varchar(255),
  [DETAILEDTHREE] varchar(255),
  [DETAILEDTWO] varchar(255),
  [HAMLETONE] varchar(255),
  [HAMLETSUM] varchar(255),
  [HAMLETTHREE] varchar(255),
  [HAMLETTWO] varchar(255),
  [ID] int,
  [ISBACK] varchar(255),
  [NEARONE] varchar(255),
  [NEARTHREE] varchar(255),
  [NEARTWO] varchar(255),
  [OTHERONE] varchar(255),
  [OTHERSUM] varchar(255),
  [OTHERTASKONE] varchar(255),
  [OTHERTASKTHREE] varchar(255),
  [OTHERTASKTWO] varchar(255),
  [OTHERTHREE] varchar(255),
  [OTHERTOTALONE] varchar(255),
  [OTHERTOTALTHREE] varchar(255),
  [OTHERTOTALTWO] varchar(255),
  [OTHERTWO] varchar(255),
  [PARTITIONONE] varchar(255),
  [PARTITIONSUM] varchar(255),
  [PARTITIONTHREE] varchar(255),
  [PARTITIONTWO] varchar(255),
  [PEOPLEVALUEONE] varchar(255),
  [PEOPLEVALUETHREE] varchar(255),
  [PEOPLEVALUETWO] varchar(255),
  [PLANCOUNTONE] varchar(255),
  [PLANCOUNTTHREE] varchar(255),
  [PLANCOUNTTWO] varchar(255),
  [PLANTASKONE] varchar(255),
  [PLANTASKTHREE] varchar(255),
  [PLANTASKTWO] varchar(255),
  [PLANTOTALONE] varchar(255),
  [PLANTOTALTHREE] varchar(255),
  [PLANTOTALTWO] varchar(255),
  [POLITICSONE] varchar(255),
  [POLITICSTHREE] varchar(255),
  [POLITICSTWO] varchar(255),
  [SPECIALTYONE] varchar(255),
  [SPECIALTYSUM] varchar(255),
  [SPECIALTYTHREE] varchar(255),
  [SPECIALTYTWO] varchar(255),
  [TO_ROW_GUID] varchar(255),
  [TOWNONE] varchar(255),
  [TOWNSHIPONE] varchar(255),
  [TOWNSHIPSUN] varchar(255),
  [TOWNSHIPTHREE] varchar(255),
  [TOWNSHIPTWO] varchar(255),
  [TOWNSUM] varchar(255),
  [TOWNTHREE] varchar(255),
  [TOWNTWO] varchar(255),
  [VILLAGEONE] varchar(255),
  [VILLAGESUM] varchar(255),
  [VILLAGETHREE] varchar(255),
  [VILLAGETWO] varchar(255),
  [YEARTOTALONE] varchar(255),
  [YEARTOTALTHREE] varchar(255),
  [YEARTOTALTWO] varchar(255)
);
CREATE TABLE gh_tbaptitudespecification (
  [APTITUDENUM] varchar(255),
  [AWARDDEPART] varchar(255),
  [CORPID] int,
  [EFFECT] varchar(255),
  [ENDDATE] datetime,
  [FILENUM] varchar(255),
  [ID] int,
  [ISBACK] varchar(255),
  [OPNAME] varchar(255),
  [REMARK] varchar(255),
  [SPECDATE] datetime,
  [SPECINFOID] varchar(255),
  [TO_ROW_GUID] varchar(255)
);
CREATE TABLE gh_tbaptitudetype (
  [ATypeName] varchar(255),
  [ATypeNum] varchar(255)
);
CREATE TABLE gh_tbaptitudetypetwo (
  [id] int,
  [name] varchar(255)
);
CREATE TABLE gh_tbaptitudeuser (
  [APTITUDENUM] varchar(255),
  [BIRTHDAY] datetime,
  [CARDTYPE] varchar(255),
  [CCRESULT] varchar(255),
  [CORPID] int,
  [EDULEVELNUM] varchar(255),
  [EFFECTDATE] datetime,
  [FINISHSCHOOL] varchar(255),
  [FIRSTWORKYEAR] varchar(255),
  [GETCERTDATE] datetime,
  [ID] INTEGER PRIMARY KEY,
  [IDCARD] varchar(255),
  [INDUCTIONDATE] datetime,
  [ISBACK] varchar(255),
  [ISREGTH] varchar(255),
  [LEARNSPECIALITY] varchar(255),
  [MARK] varchar(255),
  [MEDICARENUM] varchar(255),
  [NATIONALITY] varchar(255),
  [NATIONNUM] varchar(255),
  [REGCERTNUM] varchar(255),
  [REGSEALNUM] varchar(255),
  [REGTYPE] varchar(255),
  [SEX] varchar(255),
  [SPECIALITYNAME] varchar(255),
  [TECHTITLENUM] varchar(255),
  [TO_ROW_GUID] varchar(255),
  [USERINFOID] varchar(255),
  [USERNAME] varchar(255),
  [USERTYPE] varchar(255),
  [WORKTHINGNUM] varchar(255)
);
CREATE TABLE gh_tbcheckdepartment (
  [DEPTNAME] varchar(255),
  [ID] int
);
CREATE TABLE gh_tbdepartment (
  [ID] int
);
CREATE TABLE gh_tbequipinfo (
  [ID] int
);
CREATE TABLE gh_tbop (
  [ID] int
);
CREATE TABLE gh_tbpriseinfo (
  [ID] int
);
CREATE TABLE gh_tbspecification (
  [ID] int
);
CREATE TABLE gh_tbundercorpinfo (
  [ID] int
);
CREATE TABLE gh_tbupfile (
  [CORPID] int,
  [CREATEDATE] datetime,
  [ID] int,
  [UPFILENAME] varchar(255),
  [USERNUM] int
);
CREATE TABLE gs_buildprojecttypedic (
  [ProjectTypeName] varchar(255),
  [ProjectTypeNum] varchar(255)
);
CREATE TABLE gs_corpapkinddic (
  [CorpApKindNum] varchar(255)
);
CREATE TABLE gs_dqbranchequip (
  [EquipCount] varchar(255),
  [EquipName] varchar(255),
  [EquipNum] int,
  [FullCorpCode] varchar(255),
  [Memo] varchar(255),
  [Perform] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [SortNum] int,
  [Spec] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE gs_dqbranchproject (
  [Bdate] datetime,
  [CityNum] varchar(255),
  [comDate] datetime,
  [DworkPhaseNum] varchar(255),
  [Edate] datetime,
  [FullCorpCode] varchar(255),
  [MassResult] varchar(255),
  [Memo] varchar(255),
  [opName] varchar(255),
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [projectNum] int,
  [ProlevelNum] varchar(255),
  [ProvinceNum] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [SortNum] int,
  [t2] varchar(255),
  [TradeBoundNum] varchar(255)
);
CREATE TABLE gs_dqbranchscan (
  [FullCorpCode] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [ScanPic] varchar(255),
  [ScanTypeNum] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE gs_dqbranchtechpeople (
  [Age] varchar(255),
  [BirthDay] datetime,
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [RecordNum] int,
  [RegEngineerType] varchar(255),
  [Row_GUID] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [WorkYear] varchar(255)
);
CREATE TABLE gs_dqcorpbasicinfo (
  [AArchitecture] varchar(255),
  [Address] varchar(255),
  [AStruct] varchar(255),
  [BArchitecture] varchar(255),
  [BarCode] varchar(255),
  [BStruct] varchar(255),
  [BTitle] varchar(255),
  [CaseYear] varchar(255),
  [CertNum] int,
  [CertNumFour] varchar(255),
  [CertNumThree] varchar(255),
  [CertNumTwo] varchar(255),
  [CertTradeRange] varchar(255),
  [CertTradeRangeFour] varchar(255),
  [CertTradeRangeThree] varchar(255),
  [CertTradeRangeTwo] varchar(255),
  [CityName] varchar(255),
  [CityNum] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [DianQiReg] varchar(255),
  [ElseRegPeople] varchar(255),
  [FullCorpCode] varchar(255),
  [Geotech] varchar(255),
  [GrantDate] datetime,
  [GrantDateFour] varchar(255),
  [GrantDateThree] varchar(255),
  [GrantDateTwo] varchar(255),
  [GrantSector] varchar(255),
  [GrantSectorFour] varchar(255),
  [GrantSectorThree] varchar(255),
  [GrantSectorTwo] varchar(255),
  [HTitle] varchar(255),
  [IsBranch] varchar(255),
  [LegalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LegalManTitle] varchar(255),
  [LicenseExpiryDate] datetime,
  [LicenseExpiryDateFour] varchar(255),
  [LicenseExpiryDateThree] varchar(255),
  [LicenseExpiryDateTwo] varchar(255),
  [LicenseNum] varchar(255),
  [LinkMan] varchar(255),
  [LinkPhone] varchar(255),
  [localCaseDate] datetime,
  [localCaseStatusName] varchar(255),
  [localProCaseAdvice] varchar(255),
  [localReceiveAdvice] varchar(255),
  [localReceiveDate] datetime,
  [localReceiveStatusName] varchar(255),
  [MTitle] varchar(255),
  [OwnerCity] varchar(255),
  [PostCode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RecordNum] int,
  [RegPrin] varchar(255),
  [ReportDate] datetime,
  [Row_GUID] varchar(255),
  [SheBeiReg] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TechBackbone] varchar(255),
  [TechMan] varchar(255),
  [TechManDuty] varchar(255),
  [TechManTitle] varchar(255),
  [TechPeople] varchar(255),
  [TotalPeople] varchar(255)
);
CREATE TABLE gs_dqcorpbranchbasicinfo (
  [AArchitecture] varchar(255),
  [Address] varchar(255),
  [AStruct] varchar(255),
  [BArchitecture] varchar(255),
  [BranchOrganName] varchar(255),
  [BStruct] varchar(255),
  [BTitle] varchar(255),
  [BuildArea] varchar(255),
  [CorpBirthDate] datetime,
  [DianQiReg] varchar(255),
  [ElseRegPeople] varchar(255),
  [FullCorpCode] varchar(255),
  [Geotech] varchar(255),
  [HTitle] varchar(255),
  [LicenseNum] varchar(255),
  [LinkMan] varchar(255),
  [LinkPhone] varchar(255),
  [MobilePhone] varchar(255),
  [MTitle] varchar(255),
  [OrganMan] varchar(255),
  [OrganManDuty] varchar(255),
  [OrganManTitle] varchar(255),
  [PostCode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RecordNum] int,
  [RegAddr] varchar(255),
  [RegPrin] varchar(255),
  [Row_GUID] varchar(255),
  [SheBeiReg] varchar(255),
  [t2] varchar(255),
  [TechBackbone] varchar(255),
  [TechMan] varchar(255),
  [TechManDuty] varchar(255),
  [TechManTitle] varchar(255),
  [TechPeople] varchar(255),
  [TotalPeople] varchar(255),
  [TradeRange] varchar(255),
  [WorkPlaceProperties] varchar(255)
);
CREATE TABLE gs_firstcorpbasicinfo (
  [BarCode] varchar(255),
  [BranchLinkPhone] varchar(255),
  [BranchRecordAddr] varchar(255),
  [CertCode] varchar(255),
  [CertTradeRange] varchar(255),
  [DeclareDate] datetime,
  [FullCorpCode] varchar(255),
  [LegalManMobile] varchar(255),
  [NoteBookIssueDate] datetime,
  [NoteBookNum] varchar(255),
  [TechManMobile] varchar(255)
);
CREATE TABLE gs_prjphasedic (
  [PrjPhasename] varchar(255),
  [PrjPhaseNum] varchar(255)
);
CREATE TABLE gs_reccorpbasicinfo (
  [Address] varchar(255),
  [BarCode] varchar(255),
  [BargainSignDate] datetime,
  [BearTaskRange] varchar(255),
  [BearTaskScale] varchar(255),
  [BranchHeadPhone] varchar(255),
  [BranchRegAvailableDate] datetime,
  [BuildCorpName] varchar(255),
  [BuildLinkMan] varchar(255),
  [BuildLinkPhone] varchar(255),
  [BuildProjectName] varchar(255),
  [BuildProjectType] varchar(255),
  [CertCode] varchar(255),
  [CertTradeRange] varchar(255),
  [CityName] varchar(255),
  [CityNum] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [EconTypeNum] varchar(255),
  [FileNumber] varchar(255),
  [FullCorpCode] varchar(255),
  [IsBranchReg] varchar(255),
  [IsFormatBargain] varchar(255),
  [IsSetBranch] varchar(255),
  [LandLicenseDepart] varchar(255),
  [LandLicenseNum] varchar(255),
  [LegalMan] varchar(255),
  [LinkMan] varchar(255),
  [LinkPhone] varchar(255),
  [OwnerCity] varchar(255),
  [PostCode] varchar(255),
  [ProjectHeader] varchar(255),
  [ProjectHeaderTitle] varchar(255),
  [ProjectLicenseDepart] varchar(255),
  [ProjectLicenseNum] varchar(255),
  [RecordNum] int,
  [ReportDate] datetime,
  [Row_GUID] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TheProjectSituation] varchar(255)
);
CREATE TABLE gs_rectechpeople (
  [Age] varchar(255),
  [BirthDay] datetime,
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [TitleQualification] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE gs_singlebranchproject (
  [BargainSignDate] datetime,
  [BargainValue] varchar(255),
  [BuildAddress] varchar(255),
  [BuildCorpLinkMan] varchar(255),
  [BuildCorpLinkPhone] varchar(255),
  [BuildCorpName] varchar(255),
  [CityNum] varchar(255),
  [FullCorpCode] varchar(255),
  [GCGHAwardDepart] varchar(255),
  [GCGHCertNum] int,
  [IsGSHT] varchar(255),
  [opName] varchar(255),
  [OpSize] varchar(255),
  [OpType] varchar(255),
  [PlanLicenseNum] varchar(255),
  [PrjDJ] varchar(255),
  [PrjLX] varchar(255),
  [PrjLXFileNum] varchar(255),
  [PrjPhaseNum] varchar(255),
  [PrjXZ] varchar(255),
  [ProvinceNum] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [t2] varchar(255),
  [YDGHAwardDepart] varchar(255),
  [YDGHCertNum] int
);
CREATE TABLE gs_singlebranchscan (
  [FullCorpCode] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [ScanPic] varchar(255),
  [ScanTypeNum] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE gs_singlecorpbasicinfo (
  [Address] varchar(255),
  [BarCode] varchar(255),
  [BranchEffectDate] datetime,
  [BranchMainPhone] varchar(255),
  [CertCode] varchar(255),
  [CertTradeRange] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [FullCorpCode] varchar(255),
  [IsBranchRegist] varchar(255),
  [IsHaveBranch] varchar(255),
  [IsSendSMS] varchar(255),
  [LegalMan] varchar(255),
  [LinkMan] varchar(255),
  [LinkPhone] varchar(255),
  [localCaseDate] datetime,
  [localCaseStatusName] varchar(255),
  [localProCaseAdvice] varchar(255),
  [localReceiveAdvice] varchar(255),
  [localReceiveDate] datetime,
  [localReceiveStatusName] varchar(255),
  [MobilePhone] varchar(255),
  [OwnerCity] varchar(255),
  [PostCode] varchar(255),
  [PrjDirector] varchar(255),
  [RecordNum] int,
  [RegTechTitle] varchar(255),
  [ReportDate] datetime,
  [Row_GUID] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE gs_singlecorpfeedbackinfo (
  [RecordNum] int,
  [RegisterDate] datetime
);
CREATE TABLE gs_singlecorpfeedbacktechpeople (
  [RecordNum] int
);
CREATE TABLE gs_singletechpeople (
  [BearRole] varchar(255),
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [IsProjectHead] varchar(255),
  [NOWSPECIALITYBDATE] datetime,
  [RecordNum] int,
  [RegEngineerType] varchar(255),
  [Row_GUID] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE gs_theprojectsituationdic (
  [ProjectSituationName] varchar(255),
  [ProjectSituationNum] varchar(255)
);
CREATE TABLE gx_declarecorpimage (
  [ID] int
);
CREATE TABLE gx_declarereguser (
  [CreateDate] datetime,
  [DeclareID] varchar(255),
  [DeclareType] varchar(255),
  [DepartID] varchar(255),
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [IsExistGraduateImage] varchar(255),
  [IsExistIDCardImage] varchar(255),
  [IsExistRegCertImage] varchar(255),
  [IsExistSigPic] varchar(255),
  [IsExistTitleImage] varchar(255),
  [IsOutGX] varchar(255),
  [IsUpload] varchar(255),
  [SoftProvinceNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE gx_declareuserimage (
  [DeclareID] varchar(255),
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [ImageID] varchar(255),
  [ImageType] varchar(255),
  [ImgIndex] varchar(255),
  [SoftProvinceNum] varchar(255),
  [UserImage] image,
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE gx_outrenewcertinfo (
  [RecordNum] int
);
CREATE TABLE gx_outrenewcorpbasicinfo (
  [RecordNum] int
);
CREATE TABLE gx_outrenewforeigncorpinfo (
  [RecordNum] int
);
CREATE TABLE gx_outrenewproject (
  [RecordNum] int
);
CREATE TABLE gx_outrenewreguserinfo (
  [RecordNum] int
);
CREATE TABLE gx_outrenewtechuserinfo (
  [RecordNum] int
);
CREATE TABLE heatingsystemtypedic (
  [heatingsystemtypeNum] varchar(255),
  [heatingsystemtypeName] varchar(255)
);
CREATE TABLE hn_declarereguser (
  [CreateDate] datetime,
  [DeclareID] varchar(255),
  [DeclareType] varchar(255),
  [DepartID] varchar(255),
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [IsExistGraduateImage] varchar(255),
  [IsExistIDCardImage] varchar(255),
  [IsExistRegCertImage] varchar(255),
  [IsExistSigPic] varchar(255),
  [IsExistTitleImage] varchar(255),
  [IsInHeNan] varchar(255),
  [IsUpload] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE hn_declaretechuser (
  [BarCode] varchar(255),
  [CreateDate] datetime,
  [DeclareId] varchar(255),
  [DeclareType] varchar(255),
  [DepartID] varchar(255),
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [IsExistGraduateImage] varchar(255),
  [IsExistIDCardImage] varchar(255),
  [IsExistRegCertImage] varchar(255),
  [IsExistSheBao] varchar(255),
  [IsExistTitleImage] varchar(255),
  [IsUpload] varchar(255),
  [UploadDate] datetime,
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE hn_declareuserimage (
  [DeclareID] varchar(255),
  [FullCorpCode] varchar(255),
  [IdCard] varchar(255),
  [IdTypeNum] varchar(255),
  [ImageId] varchar(255),
  [ImageType] varchar(255),
  [ImgIndex] varchar(255),
  [t2] varchar(255),
  [UserImage] image,
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE hn_outapp (
  [AcceptNum] varchar(255),
  [Address] varchar(255),
  [AdminAreaName] varchar(255),
  [ApplyBasis] varchar(255),
  [ApplySubject] varchar(255),
  [ApplyYear] varchar(255),
  [BarCode] varchar(255),
  [BuildAddress] varchar(255),
  [BuildCorpName] varchar(255),
  [CensorDate] datetime,
  [CensorDetail] varchar(255),
  [CensorResult] varchar(255),
  [CertCode] varchar(255),
  [CertTradeRange] varchar(255),
  [CityID] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [CreateDate] datetime,
  [Date] datetime,
  [DateFrm] varchar(255),
  [DateTo] varchar(255),
  [DeclareDate] datetime,
  [Detail] varchar(255),
  [Handing] varchar(255),
  [HandingMobile] varchar(255),
  [LegalMan] varchar(255),
  [LinkMobile] varchar(255),
  [OutAppID] varchar(255),
  [OutProvinceNum] varchar(255),
  [OWNERCITY] varchar(255),
  [PrintCount] varchar(255),
  [ProjectHead] varchar(255),
  [ProjectHeadMobile] varchar(255),
  [ProjectName] varchar(255),
  [ProjectType] varchar(255),
  [ProvinceID] varchar(255),
  [ReceiveDepart] varchar(255),
  [Remark] varchar(255),
  [Result] varchar(255),
  [StateNum] varchar(255),
  [TitleLevel] varchar(255)
);
CREATE TABLE hn_outhn_applyyear (
  [ID] int
);
CREATE TABLE hn_outhn_projecttype (
  [ID] int
);
CREATE TABLE hn_singlebargainimage (
  [BargainImage] image,
  [FullCorpCode] varchar(255),
  [ImgIndex] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE hn_singleproject (
  [BarCode] varchar(255),
  [BargainSignDate] datetime,
  [BuildAddress] varchar(255),
  [CertCode] varchar(255),
  [CityName] varchar(255),
  [CityNum] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [DesignFees] varchar(255),
  [EconTypeNum] varchar(255),
  [FullCorpCode] varchar(255),
  [HNAdminAreaNum] varchar(255),
  [LegalMan] varchar(255),
  [LegalManMobile] varchar(255),
  [LegalManPhone] varchar(255),
  [OpName] varchar(255),
  [OpSize] varchar(255),
  [OpTechMan] varchar(255),
  [OpTechManMobile] varchar(255),
  [OpTechManPhone] varchar(255),
  [OwnerCity] varchar(255),
  [RecordNum] int,
  [RegNumber] varchar(255),
  [ReportDate] datetime,
  [Row_GUID] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TitleLevel] varchar(255)
);
CREATE TABLE hn_singletechpeople (
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [RecordNum] int,
  [RegEngineerTypeNum] varchar(255),
  [RegSealNum] varchar(255),
  [Row_GUID] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [WorkYear] varchar(255)
);
CREATE TABLE neimeng_firstcorpbasicinfo (
  [BarCode] varchar(255),
  [BranchLinkPhone] varchar(255),
  [BranchRecordAddr] varchar(255),
  [CertCode] varchar(255),
  [CertTradeRange] varchar(255),
  [DeclareDate] datetime,
  [FullCorpCode] varchar(255),
  [LegalManMobile] varchar(255),
  [NoteBookIssueDate] datetime,
  [NoteBookNum] varchar(255),
  [TechManMobile] varchar(255)
);
CREATE TABLE nm_corpapkinddic (
  [CorpApKindNum] varchar(255)
);
CREATE TABLE nm_singlebasicinfo (
  [RecordNum] int
);
CREATE TABLE nm_singlecorpbasicinfo (
  [AArchitecture] varchar(255),
  [Address] varchar(255),
  [AStruct] varchar(255),
  [BArchitecture] varchar(255),
  [BarCode] varchar(255),
  [BStruct] varchar(255),
  [BTitle] varchar(255),
  [buspeoname] varchar(255),
  [buspeotele] varchar(255),
  [CertAwardDepart] varchar(255),
  [CertCode] varchar(255),
  [CertLevel] varchar(255),
  [CertTradeRange] varchar(255),
  [CityName] varchar(255),
  [CityNum] varchar(255),
  [CorpApKindNum] varchar(255),
  [CorpBirthDate] datetime,
  [CorpCode] varchar(255),
  [CorpIntro] varchar(255),
  [CorpName] varchar(255),
  [EconTypeNum] varchar(255),
  [ElseRegPeople] varchar(255),
  [FirstBirthDate] datetime,
  [FullCorpCode] varchar(255),
  [Geotech] varchar(255),
  [HTitle] varchar(255),
  [LegalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LegalManEmail] varchar(255),
  [LegalManTitle] varchar(255),
  [LicenseNum] varchar(255),
  [LinkMan] varchar(255),
  [LinkPhone] varchar(255),
  [MTitle] varchar(255),
  [OfficePhone] varchar(255),
  [OwnerCity] varchar(255),
  [PostCode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RecordNum] int,
  [RegPrin] varchar(255),
  [ReportDate] datetime,
  [RetireAArchitecture] varchar(255),
  [RetireAStruct] varchar(255),
  [RetireBArchitecture] varchar(255),
  [RetireBStruct] varchar(255),
  [RetireElseRegPeople] varchar(255),
  [RetireGeotech] varchar(255),
  [RetirePeople] varchar(255),
  [RetireTechPeople] varchar(255),
  [Row_GUID] varchar(255),
  [SCCorpName] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TechBackbone] varchar(255),
  [TechMan] varchar(255),
  [TechManDuty] varchar(255),
  [TechManTitle] varchar(255),
  [TechPeople] varchar(255),
  [TotalPeople] varchar(255),
  [UpManageDepart] varchar(255)
);
CREATE TABLE nm_singleproject (
  [BargainValue] varchar(255),
  [Bdate] datetime,
  [BuildAddress] varchar(255),
  [BuildArea] varchar(255),
  [BuildCorpLinkEmail] varchar(255),
  [BuildCorpLinkMan] varchar(255),
  [BuildCorpLinkManPhone] varchar(255),
  [BuildCorpLinkPhone] varchar(255),
  [BuildCorpName] varchar(255),
  [CityNum] varchar(255),
  [comDate] datetime,
  [DworkPhaseNum] varchar(255),
  [Edate] datetime,
  [FinishInvest] varchar(255),
  [FullCorpCode] varchar(255),
  [MassResult] varchar(255),
  [Memo] varchar(255),
  [opName] varchar(255),
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [projectNum] int,
  [ProlevelNum] varchar(255),
  [ProType] varchar(255),
  [ProvinceNum] varchar(255),
  [ProZZType] varchar(255),
  [RecordNum] int,
  [Row_GUID] varchar(255),
  [SortNum] int,
  [t2] varchar(255),
  [TradeBoundNum] varchar(255)
);
CREATE TABLE nm_singleregpeople (
  [Age] varchar(255),
  [Birthday] datetime,
  [IDCard] varchar(255),
  [RecordNum] int,
  [RegCertNum] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [RegSealNum] varchar(255),
  [Row_GUID] varchar(255),
  [SortNum] int,
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE nm_singletechpeople (
  [Age] varchar(255),
  [BearRole] varchar(255),
  [BirthDay] datetime,
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [IsProjectHead] varchar(255),
  [LinkPhone] varchar(255),
  [RecordNum] int,
  [RegCertNum] varchar(255),
  [RegEngineertypeNum] varchar(255),
  [RegSealNum] varchar(255),
  [Row_GUID] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE nm_singlexctechpeople (
  [Age] varchar(255),
  [BearRole] varchar(255),
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [IsProjectHead] varchar(255),
  [LinkPhone] varchar(255),
  [RecordNum] int,
  [RegCertNum] varchar(255),
  [RegEngineertypeNum] varchar(255),
  [RegSealNum] varchar(255),
  [Row_GUID] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE nm_zzdtkh_certlistinfo (
  [AvailableDate] datetime,
  [CaseNum] varchar(255),
  [CertListNum] int,
  [CertNum] int,
  [IsPriTrade] varchar(255),
  [IsTempLevel] varchar(255),
  [LeadArtNum] varchar(255),
  [TitleLevel] varchar(255),
  [TradeBoundNum] varchar(255),
  [TradeName] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE nm_zzdtkh_corpbasicinfo (
  [Address] varchar(255),
  [AdminAreaName] varchar(255),
  [AdminAreaNum] varchar(255),
  [BarCode] varchar(255),
  [CaseNum] varchar(255),
  [CaseYear] varchar(255),
  [ChiefEduLevel] varchar(255),
  [ChiefLearnSpec] varchar(255),
  [ChiefMan] varchar(255),
  [ChiefQualification] varchar(255),
  [ChiefTechTitle] varchar(255),
  [ChiefWorkYear] varchar(255),
  [CityNum] varchar(255),
  [CorpBirthYear] varchar(255),
  [CorpCode] varchar(255),
  [CorpFeature] varchar(255),
  [CorpIntro] varchar(255),
  [CorpName] varchar(255),
  [CorpRegAddress] varchar(255),
  [CorpRegPostCode] varchar(255),
  [CorpRegStateNum] varchar(255),
  [DeclareDate] datetime,
  [EconTypeNum] varchar(255),
  [EMAIL] varchar(255),
  [FaxNO] varchar(255),
  [FirstBirthYear] varchar(255),
  [Homepage] varchar(255),
  [LegalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LicenseNum] varchar(255),
  [LinkManMobile] varchar(255),
  [OfficePhone] varchar(255),
  [OwnerCity] varchar(255),
  [Postalcode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RegPrin] varchar(255),
  [StateNum] varchar(255)
);
CREATE TABLE nm_zzdtkh_corpcertinfo (
  [AwardDate] datetime,
  [AwardDepart] varchar(255),
  [CaseNum] varchar(255),
  [CertCode] varchar(255),
  [CertEffectDate] datetime,
  [CertNum] int,
  [CertStatusNum] varchar(255),
  [CertTradeRange] varchar(255),
  [CertTypeNum] varchar(255),
  [CopyNumber] varchar(255),
  [IsNewAp] varchar(255),
  [IsTempLevel] varchar(255),
  [memo] varchar(255),
  [SortNum] int,
  [TitleLevel] varchar(255)
);
CREATE TABLE nm_zzdtkh_equipinfo (
  [CaseNum] varchar(255),
  [EquipCount] varchar(255),
  [EquipName] varchar(255),
  [EquipNum] int,
  [Memo] varchar(255),
  [Perform] varchar(255),
  [SortNum] int,
  [Spec] varchar(255)
);
CREATE TABLE nm_zzdtkh_foreigncorpinfo (
  [CaseNum] varchar(255),
  [ForeignInfoNum] varchar(255),
  [ForeignNational] varchar(255),
  [ForeignPinUnit] varchar(255),
  [ForeignRegPin] varchar(255)
);
CREATE TABLE nm_zzdtkh_op (
  [ArmyInnerOp] varchar(255),
  [BargainCode] varchar(255),
  [Bdate] datetime,
  [BuildAddress] varchar(255),
  [BuildArea] varchar(255),
  [CaseNum] varchar(255),
  [ComDate] datetime,
  [DworkPhaseNum] varchar(255),
  [Edate] datetime,
  [FinishInvest] varchar(255),
  [Memo] varchar(255),
  [OpCode] varchar(255),
  [OpName] varchar(255),
  [OpNum] int,
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [ProjectType] varchar(255),
  [ProLevelName] varchar(255),
  [SGTRecordNum] int,
  [SGTSerialNum] varchar(255),
  [SortNum] int,
  [TradeBoundNum] varchar(255),
  [UserNum] int
);
CREATE TABLE nm_zzdtkh_reguserinfo (
  [Age] varchar(255),
  [BirthDay] datetime,
  [CaseNum] varchar(255),
  [Degree] varchar(255),
  [EduLevelNum] varchar(255),
  [FinishSchool] varchar(255),
  [IDCard] varchar(255),
  [IDTypeNum] varchar(255),
  [LearnSpeciality] varchar(255),
  [NationNum] varchar(255),
  [NATIVEPLACE] varchar(255),
  [NOWSPECIALITYBDATE] datetime,
  [Qualification] varchar(255),
  [RegCertNum] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [RegSealNum] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [WorkThingNum] varchar(255),
  [WorkYear] varchar(255)
);
CREATE TABLE nm_zzdtkh_userinfo (
  [Age] varchar(255),
  [BirthDay] datetime,
  [CaseNum] varchar(255),
  [Degree] varchar(255),
  [EduLevelNum] varchar(255),
  [FinishSchool] varchar(255),
  [IDCard] varchar(255),
  [IDTypeNum] varchar(255),
  [LearnSpeciality] varchar(255),
  [NationNum] varchar(255),
  [NATIVEPLACE] varchar(255),
  [NOWSPECIALITYBDATE] datetime,
  [Qualification] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [UserType] varchar(255),
  [WorkThingNum] varchar(255),
  [WorkYear] varchar(255)
);
CREATE TABLE publicityresult (
  [EnterpriseName] varchar(255),
  [Guid] varchar(255),
  [IsUpload] varchar(255),
  [PublicityResultCode] varchar(255)
);
CREATE TABLE publicityresult_sj (
  [AptitudeKindName] varchar(255),
  [AptitudeKindNum] varchar(255),
  [ATypeName] varchar(255),
  [ATypeNum] varchar(255),
  [BarCode] varchar(255),
  [CreateTime] datetime,
  [EnterpriseName] varchar(255),
  [Guid] varchar(255),
  [IsUpload] varchar(255),
  [PublicityResultCode] varchar(255),
  [SpecQuality] varchar(255),
  [TitleLevel] varchar(255),
  [TitleLevelName] varchar(255),
  [TradeBoundName] varchar(255),
  [TradeTypeName] varchar(255)
);
CREATE TABLE publicityresults (
  [ContentName] varchar(255),
  [ItemValue] varchar(255),
  [PublicGuid] varchar(255),
  [ResultDetail] varchar(255)
);
CREATE TABLE qmi_tbcensorprjinfo (
  [citynum] varchar(255),
  [prjnum] varchar(255),
  [softprovincenum] varchar(255)
);
CREATE TABLE qmi_tbcensorsubprjinfo (
  [softprovincenum] varchar(255)
);
CREATE TABLE sk_declarereguser (
  [CreateDate] datetime,
  [DeclareID] varchar(255),
  [DeclareType] varchar(255),
  [DepartID] varchar(255),
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [IsExistGraduateImage] varchar(255),
  [IsExistIDCardImage] varchar(255),
  [IsExistRegCertImage] varchar(255),
  [IsExistSigPic] varchar(255),
  [IsExistTitleImage] varchar(255),
  [IsOutProvince] varchar(255),
  [IsUpload] varchar(255),
  [SoftProvinceNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE sk_declareuserimage (
  [DeclareID] varchar(255),
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [ImageID] varchar(255),
  [ImageType] varchar(255),
  [ImgIndex] varchar(255),
  [UserImage] image,
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE slb_tb_appitem (
  [classid] varchar(255),
  [classname] varchar(255),
  [Send_Other] varchar(255),
  [Send_SLB] varchar(255)
);
CREATE TABLE slb_tb_areadept (
  [areadeptname] varchar(255),
  [areaid] varchar(255),
  [EI_StateDic] varchar(255),
  [id] varchar(255)
);
CREATE TABLE slb_tb_certcontent (
  [CertContent] text,
  [CertLevelID] varchar(255),
  [TradeBoundID] varchar(255),
  [TradeID] varchar(255)
);
CREATE TABLE slb_tb_certtitleleveldic (
  [CertLevelID] varchar(255),
  [EI_CertTitleLevelNum] varchar(255),
  [LevelName] varchar(255)
);
CREATE TABLE slb_tb_corpsqinfo (
  [AcceptClContent] image,
  [AcceptDate] datetime,
  [AceeptZBCount] varchar(255),
  [AreaID] varchar(255),
  [BGContent] image,
  [CeShu] varchar(255),
  [CorpName] varchar(255),
  [CorpOwnerType] varchar(255),
  [EISendDest] varchar(255),
  [EtableCout] varchar(255),
  [FirstAgree] varchar(255),
  [FirstIdea] varchar(255),
  [FirstmanOrgName] varchar(255),
  [FujianCout] varchar(255),
  [FullCorpCode] varchar(255),
  [JSPZID] varchar(255),
  [OldCertContent] image,
  [OldCertID] varchar(255),
  [OldFubenCout] varchar(255),
  [OrgID] varchar(255),
  [OwnerCity] varchar(255),
  [Remarks] varchar(255),
  [Row_GUID] varchar(255),
  [SQbarcode] varchar(255),
  [SQTableCount] varchar(255),
  [SQType] varchar(255),
  [State] varchar(255),
  [t2] varchar(255),
  [UpFileNum] int,
  [ZBPZID] varchar(255),
  [ZhengmingCout] varchar(255),
  [ZiZhiShenQingUpFileNum] int,
  [Zzlx] varchar(255)
);
CREATE TABLE slb_tb_orgdic (
  [areaname] varchar(255),
  [areanum] varchar(255),
  [areatype] int,
  [IsDisplay] int
);
CREATE TABLE slb_tb_sbcorpbaseinfo (
  [corpaddr] varchar(255),
  [corpname] varchar(255),
  [CorpType] varchar(255),
  [IsPostCert] varchar(255),
  [legalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LinkAddr] varchar(255),
  [LinkMan] varchar(255),
  [LinkPhone] varchar(255),
  [LinkPostCode] varchar(255),
  [LinkTel] varchar(255),
  [orgid] varchar(255),
  [regaddr] varchar(255),
  [regcapital] varchar(255),
  [RegCapitalUnit] varchar(255),
  [regcity] varchar(255),
  [RegCountry] varchar(255),
  [regdate] datetime,
  [Regpostcode] varchar(255),
  [regprovince] varchar(255),
  [Row_GUID] varchar(255),
  [SQGUID] varchar(255),
  [techman] varchar(255),
  [techmanprotitle] varchar(255),
  [Unitman] varchar(255),
  [UnitManDuty] varchar(255),
  [WordPhone] varchar(255),
  [YingYeID] varchar(255)
);
CREATE TABLE slb_tb_sqfirstmanorg (
  [ManOrgID] varchar(255),
  [ManOrgName] varchar(255),
  [Row_GUID] varchar(255),
  [SQGUID] varchar(255)
);
CREATE TABLE slb_tb_tradetypebounddic (
  [TRADEBOUNDNAME] varchar(255),
  [TRADEBOUNDNUM] varchar(255)
);
CREATE TABLE slb_tb_tradetypedic (
  [TRADETYPENAME] varchar(255),
  [TRADETYPENUM] varchar(255)
);
CREATE TABLE slb_tbbgsx (
  [AlteredContent] text,
  [OldContent] text,
  [OrgID] varchar(255),
  [Row_GUID] varchar(255),
  [SQGUID] varchar(255),
  [ZXID] varchar(255)
);
CREATE TABLE slb_tbcorpaptitudecontent (
  [Approvedate] datetime,
  [LevelID] varchar(255),
  [Row_GUID] varchar(255),
  [SpecID] varchar(255),
  [SQGuid] varchar(255),
  [TradeID] varchar(255),
  [ZZLX] varchar(255)
);
CREATE TABLE slb_tbcorpaptitudeinfo (
  [Aptitudecontent] text,
  [AwardDepart] varchar(255),
  [certFBenCount] varchar(255),
  [certid] varchar(255),
  [certZBenCount] varchar(255),
  [departmentid] varchar(255),
  [FZdate] datetime,
  [Row_Guid] varchar(255),
  [SQGuid] varchar(255),
  [validitydate] datetime,
  [zzlx] varchar(255)
);
CREATE TABLE slb_tbdeclarecontent (
  [AptitudeContentID] varchar(255),
  [ChildSubID] varchar(255),
  [OrgID] varchar(255),
  [PubliclNoPassCause] varchar(255),
  [PubliclResult] varchar(255),
  [Row_GUID] varchar(255),
  [ShowNoPassCause] varchar(255),
  [ShowResult] varchar(255),
  [SpecialityID] varchar(255),
  [SQGuid] varchar(255),
  [SQGUID2] varchar(255),
  [ThingSubID] varchar(255),
  [TitleLevelID] varchar(255),
  [TradeBoundChildName] varchar(255),
  [TradeID] varchar(255),
  [ZZLX] varchar(255)
);
CREATE TABLE slb_tbgenghuancausedic (
  [GengHuanCauseID] varchar(255)
);
CREATE TABLE slb_tbzbghsx (
  [BuZhengCertNum] int,
  [FBenCount] varchar(255),
  [GengHuanCause] varchar(255),
  [OrgID] varchar(255),
  [Row_GUID] varchar(255),
  [SQGUID] varchar(255),
  [SXID] varchar(255),
  [ZBenCount] varchar(255)
);
CREATE TABLE tbadminareadic (
  [AdminAreaNum] varchar(255),
  [CityName] varchar(255)
);
CREATE TABLE tbadminsubjectiondic (
  [AdminSubjectionName] varchar(255),
  [AdminSubjectionNum] varchar(255),
  [AdminSujectionCode] varchar(255)
);
CREATE TABLE tbadminsubjectiondic_new (
  [AdminSubjectionCode] varchar(255),
  [AdminSubjectionName] varchar(255),
  [AdminSubjectionNum] varchar(255)
);
CREATE TABLE tbalteritemdic (
  [alteritemname] varchar(255),
  [ALTERITEMNUM] varchar(255)
);
CREATE TABLE tbaptitude (
  [AppArea] varchar(255),
  [AppCertNum] int,
  [AppLevel] varchar(255),
  [AptitudeNum] varchar(255),
  [ATypeNum] varchar(255),
  [CertTypeNum] varchar(255),
  [DeclareDate] datetime,
  [id] int,
  [OldArea] varchar(255),
  [row_guid] varchar(255),
  [Trade] varchar(255),
  [TradeBoundChildID] varchar(255),
  [TradeBoundChildName] varchar(255),
  [TradeBoundNum] varchar(255)
);
CREATE TABLE tbaptitudeattachfile (
  [Advice] varchar(255),
  [Aptitudenum] varchar(255),
  [ate] varchar(255),
  [AttachBigType] varchar(255),
  [AttachIndex] varchar(255),
  [AttachTypeID] varchar(255),
  [AwardName] varchar(255),
  [AwardNum] varchar(255),
  [CensorAdvice] varchar(255),
  [CensorDate] datetime,
  [CensorResult] varchar(255),
  [CensorUser] varchar(255),
  [CreateTime] datetime,
  [Date] datetime,
  [Description] varchar(255),
  [EduLevelNum] varchar(255),
  [Extension] varchar(255),
  [FileName] varchar(255),
  [FileSize] varchar(255),
  [FileSizeShow] varchar(255),
  [Guid] varchar(255),
  [HeYanAdvice] varchar(255),
  [HeYanDate] datetime,
  [HeYanResult] varchar(255),
  [HeYanUser] varchar(255),
  [IDCard] varchar(255),
  [IsUpload] varchar(255),
  [LearnSpec] varchar(255),
  [OpName] varchar(255),
  [OpNum] int,
  [RegEngineerTypeNum] varchar(255),
  [Result] varchar(255),
  [TechTitleNum] varchar(255),
  [TitleSpec] varchar(255),
  [UploadDate] datetime,
  [User] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE tbaptitudeattachment (
  [AptitudeNum] varchar(255),
  [AttachCategory] varchar(255),
  [AttachmentTypeID] varchar(255),
  [Description] varchar(255),
  [Required] varchar(255)
);
CREATE TABLE tbaptitudeaward (
  [AptitudeNum] varchar(255),
  [AwardDepart] varchar(255),
  [AwardNum] varchar(255),
  [FullCorpCode] varchar(255),
  [IsAward] varchar(255),
  [Memo] varchar(255),
  [PriseDate] datetime,
  [priseTypeLevel] varchar(255),
  [ProjectName] varchar(255),
  [SortNum] int,
  [t2] varchar(255),
  [TechFruitTypeNum] varchar(255),
  [TradeName] varchar(255)
);
CREATE TABLE tbaptitudebasicinfo (
  [ADDRESS] varchar(255),
  [AdminAreaNum] varchar(255),
  [AdminSubjectionName] varchar(255),
  [ApAgentMan] varchar(255),
  [ApAgentManMobile] varchar(255),
  [ApAgentManPhone] varchar(255),
  [AptitudeCertNum] int,
  [AptitudeEconTypeNum] varchar(255),
  [AptitudeKindNum] varchar(255),
  [AptitudeMark] varchar(255),
  [AptitudeNum] varchar(255),
  [BACKBONETECPLC] varchar(255),
  [BANK] varchar(255),
  [BarCode] varchar(255),
  [CertificateOrg] varchar(255),
  [CertMark] varchar(255),
  [CertTypeNum] varchar(255),
  [CHECKMEMO] varchar(255),
  [CityNum] varchar(255),
  [CoprCMan] varchar(255),
  [CorpBirthDate] datetime,
  [CORPBIRTHYEAR] varchar(255),
  [CORPCODE] varchar(255),
  [CORPDMANDUTY] varchar(255),
  [CORPINTRO] varchar(255),
  [CorpName] varchar(255),
  [CorpRegAddress] varchar(255),
  [CorpRegAdminAreaNum] varchar(255),
  [CorpRegCityNum] varchar(255),
  [CorpRegPostCode] varchar(255),
  [CorpRegStateNum] varchar(255),
  [CreditCode] varchar(255),
  [EISendDest] varchar(255),
  [EMail] varchar(255),
  [FaxNO] varchar(255),
  [FirstBirthYear] varchar(255),
  [FullCorpCode] varchar(255),
  [Homepage] varchar(255),
  [ISMASSWORD] varchar(255),
  [ISORGANWORD] varchar(255),
  [ISTECHTYPE] varchar(255),
  [LEGALMAN] varchar(255),
  [LEGALMANDUTY] varchar(255),
  [LegalManIDCard] varchar(255),
  [LegalManIDTypeNum] varchar(255),
  [LegalManMobile] varchar(255),
  [LegalManPhone] varchar(255),
  [LicenseAddress] varchar(255),
  [LICENSENUM] varchar(255),
  [LinkManMobile] varchar(255),
  [ManageMain] varchar(255),
  [ManagePartTime] datetime,
  [ManaTermEnd] varchar(255),
  [ManaTermStart] varchar(255),
  [MASSCHART] varchar(255),
  [NetAssetUnitNum] varchar(255),
  [OFFICEPHONE] varchar(255),
  [OldAptitudeContent] text,
  [ORGANDEPARTCHART] varchar(255),
  [OWNERCITY] varchar(255),
  [OWNERDEPART] varchar(255),
  [pBirthDate] datetime,
  [POSTALCODE] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RealCapitalUnit] varchar(255),
  [REGPRIN] varchar(255),
  [Row_GUID] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TECHMAN] varchar(255),
  [TECHMANDUTY] varchar(255),
  [TechManTitle] varchar(255)
);
CREATE TABLE tbaptitudecertalter (
  [AlterAfter] varchar(255),
  [AlterItemNum] varchar(255),
  [AlterNum] int,
  [AlterPrevious] varchar(255),
  [UpFileNum] int
);
CREATE TABLE tbaptitudecertmemo (
  [BarCode] varchar(255),
  [LinkDate] datetime,
  [LinkMan] varchar(255),
  [LinkPhone] varchar(255),
  [Memo] varchar(255),
  [MemoNum] int,
  [UpfileNum] int
);
CREATE TABLE tbaptitudecertsubjoin (
  [CertCode] varchar(255),
  [iginalCertNum] int,
  [SubJoinCopyCertNum] int,
  [SubJoinNum] int,
  [SubJoinOriginalCertNum] int,
  [SubJoinreason] varchar(255),
  [UpFileNum] int
);
CREATE TABLE tbaptitudedynamiccheckcert (
  [AppCertNum] int,
  [AptitudeNum] varchar(255),
  [AwardDate] datetime,
  [CertCode] varchar(255),
  [CertEffectDate] datetime,
  [CertType] varchar(255),
  [FullCorpCode] varchar(255),
  [IsMaster] varchar(255),
  [SortNum] int,
  [t2] varchar(255),
  [TitleLevelNum] varchar(255),
  [TradeBoundName] varchar(255),
  [TradeTypeBoundChildMark] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE tbaptitudeecontypedic (
  [AptitudeEconTypeName] varchar(255),
  [AptitudeEconTypeNum] varchar(255)
);
CREATE TABLE tbaptitudeequip (
  [AptitudeNum] varchar(255),
  [EquipCount] varchar(255),
  [EquipName] varchar(255),
  [EquipNum] int,
  [FullCorpCode] varchar(255),
  [Memo] varchar(255),
  [Perform] varchar(255),
  [SortNum] int,
  [Spec] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE tbaptitudeforeigncorpinfo (
  [AptitudeNum] varchar(255),
  [ComposeRatio] varchar(255),
  [ForeignInfoNum] varchar(255),
  [ForeignNational] varchar(255),
  [ForeignPinUnit] varchar(255),
  [ForeignRegPin] varchar(255),
  [FULLCORPCODE] varchar(255),
  [HostPromotors] varchar(255),
  [HostPromtNature] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE tbaptitudehnimg (
  [AptitudeNum] varchar(255),
  [FullCorpCode] varchar(255),
  [Guid] varchar(255),
  [ImageName] varchar(255),
  [ImgIndex] varchar(255),
  [IsSb] varchar(255),
  [prjName] varchar(255),
  [prjNum] varchar(255),
  [TextImage] image
);
CREATE TABLE tbaptitudekinddic (
  [AptitudeKindName] varchar(255),
  [AptitudeKindNum] varchar(255)
);
CREATE TABLE tbaptitudepeople (
  [AArchitecture] varchar(255),
  [AEngineer] varchar(255),
  [AptitudeNum] varchar(255),
  [ARARCHITECTURE] varchar(255),
  [ARSTRUCT] varchar(255),
  [AStruct] varchar(255),
  [BArchitecture] varchar(255),
  [BEngineer] varchar(255),
  [BRARCHITECTURE] varchar(255),
  [BRSTRUCT] varchar(255),
  [BStruct] varchar(255),
  [BTitle] varchar(255),
  [Chemical] varchar(255),
  [ChiefEngineer] varchar(255),
  [Degree] varchar(255),
  [Electric] varchar(255),
  [Equip_DL] varchar(255),
  [Equip_GPS] varchar(255),
  [Equip_NTKT] varchar(255),
  [FullCorpCode] varchar(255),
  [GeotechLess60] varchar(255),
  [GeotechUp60] varchar(255),
  [HTitle] varchar(255),
  [JobSeniority] varchar(255),
  [MTitle] varchar(255),
  [NotRegPeopleTotal] varchar(255),
  [ProTitle] varchar(255),
  [Qualification] varchar(255),
  [RegConstruct] varchar(255),
  [RegPeopleTotal] varchar(255),
  [RegSupervision] varchar(255),
  [RENGINEER] varchar(255),
  [RETIRE] varchar(255),
  [RETIREPEOPLE] varchar(255),
  [Specialty] varchar(255),
  [t2] varchar(255),
  [TechMain] varchar(255),
  [TechPeople] varchar(255),
  [TechRetire] varchar(255),
  [TotalPeople] varchar(255)
);
CREATE TABLE tbaptitudeprincipal (
  [AGE] varchar(255),
  [AptitudeNum] varchar(255),
  [DUTYNUM] varchar(255),
  [FullCorpCode] varchar(255),
  [PRINCIPALNUM] varchar(255),
  [SortNum] int,
  [SPECIALITYNUM] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [USERNAME] varchar(255)
);
CREATE TABLE tbaptitudeproject (
  [AptitudeNum] varchar(255),
  [Bdate] datetime,
  [BuildAddress] varchar(255),
  [BuilderContactPerson] varchar(255),
  [BuilderMobilePhone] varchar(255),
  [BuilderPhone] varchar(255),
  [CityNum] varchar(255),
  [ComDate] datetime,
  [DworkPhaseNum] varchar(255),
  [Edate] datetime,
  [FullCorpCode] varchar(255),
  [IsBackUP] varchar(255),
  [KcSjCompany] varchar(255),
  [KcSjCompanyCertLevel] varchar(255),
  [MassResult] varchar(255),
  [Memo] varchar(255),
  [OpName] varchar(255),
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [ProjectNum] int,
  [ProjectType] varchar(255),
  [ProlevelNum] varchar(255),
  [ProvinceNum] varchar(255),
  [SortNum] int,
  [t2] varchar(255),
  [TradeBoundNum] varchar(255),
  [ZJBSerialNumber] varchar(255)
);
CREATE TABLE tbaptituderegpeople (
  [Age] varchar(255),
  [AptitudeNum] varchar(255),
  [Birthday] datetime,
  [CopyRegSpecialtyNum] varchar(255),
  [EduLevelNum] varchar(255),
  [FinishSchool] varchar(255),
  [FullCorpCode] varchar(255),
  [GraduateDate] datetime,
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [IsRetire] varchar(255),
  [LearnSpec] varchar(255),
  [Memo] varchar(255),
  [RegCertNum] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [RegLevel] varchar(255),
  [RegNum] varchar(255),
  [RegSealNum] varchar(255),
  [RegSpecialtyNum] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityNum] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [WorkYear] varchar(255)
);
CREATE TABLE tbaptitudesupervisecheck (
  [AptitudeNum] varchar(255),
  [FullCorpCode] varchar(255),
  [JsbApContent] text,
  [JsbCertCode] varchar(255),
  [JstApContent] text,
  [JstCertCode] varchar(255),
  [kQuality] varchar(255),
  [MarketAction] varchar(255),
  [OfficePlace] varchar(255),
  [t2] varchar(255),
  [WorkQuality] varchar(255)
);
CREATE TABLE tbaptitudetech (
  [Age] varchar(255),
  [AptitudeNum] varchar(255),
  [Birthday] datetime,
  [Degree] varchar(255),
  [DutyNum] varchar(255),
  [EduLevelNum] varchar(255),
  [FinishSchool] varchar(255),
  [FullCorpCode] varchar(255),
  [GraduateDate] datetime,
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [IsRetire] varchar(255),
  [LearnSpec] varchar(255),
  [Memo] varchar(255),
  [Qualification] varchar(255),
  [RegCertNum] varchar(255),
  [regSealNum] varchar(255),
  [RegSpecialtyNum] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityNum] varchar(255),
  [t2] varchar(255),
  [TechNum] varchar(255),
  [TechTitleNum] varchar(255),
  [TechType] varchar(255),
  [UserName] varchar(255),
  [WorkYear] varchar(255)
);
CREATE TABLE tbaptitudetype (
  [ATypeName] varchar(255),
  [ATypeNum] varchar(255)
);
CREATE TABLE tbaptitudeworkach (
  [AptitudeNum] varchar(255),
  [AptitudeWorkAchID] int,
  [Authenticator] varchar(255),
  [AwardThing] varchar(255),
  [corpName] varchar(255),
  [DeedNum] int,
  [DWorkPhaseNum] varchar(255),
  [EDate] datetime,
  [FinishCorpStateName] varchar(255),
  [FinishThing] varchar(255),
  [FULLCORPCODE] varchar(255),
  [IsProOuter] varchar(255),
  [Level] varchar(255),
  [LinkPhone] varchar(255),
  [OpNum] int,
  [OpTypeNum] varchar(255),
  [ProjectAddress] varchar(255),
  [ProjectName] varchar(255),
  [ProjectSize] varchar(255),
  [RegDate] datetime,
  [sortnum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TakeonPart] varchar(255),
  [TitleLevel] varchar(255),
  [TradeBoundNum] varchar(255),
  [username] varchar(255),
  [UserNum] int,
  [WorkPhase] varchar(255),
  [ZJBSerialNumber] varchar(255)
);
CREATE TABLE tbaptitudeworkhistory (
  [AptitudeNum] varchar(255),
  [Authenticator] varchar(255),
  [BDate] datetime,
  [CorpName] varchar(255),
  [DutyName] varchar(255),
  [EDate] datetime,
  [FULLCORPCODE] varchar(255),
  [IDCard] varchar(255),
  [LinkPhone] varchar(255),
  [MainAchi] varchar(255),
  [Memo] varchar(255),
  [StationName] varchar(255),
  [t2] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [WSNum] int
);
CREATE TABLE tbaptitudeyearcheck (
  [AptitudeNum] varchar(255),
  [checkDate] datetime,
  [CheckDepart] varchar(255),
  [checkNum] int,
  [CheckResult] varchar(255),
  [CheckYear] varchar(255),
  [FullCorpCode] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE tbattachfile (
  [Advice] varchar(255),
  [ate] varchar(255),
  [AttachBigType] varchar(255),
  [AttachIndex] varchar(255),
  [AttachTypeID] varchar(255),
  [AwardName] varchar(255),
  [AwardNum] varchar(255),
  [CensorAdvice] varchar(255),
  [CensorDate] datetime,
  [CensorResult] varchar(255),
  [CensorUser] varchar(255),
  [CreateTime] datetime,
  [Date] datetime,
  [Description] varchar(255),
  [EduLevelNum] varchar(255),
  [Extension] varchar(255),
  [FileName] varchar(255),
  [FileSize] varchar(255),
  [FileSizeShow] varchar(255),
  [Guid] varchar(255),
  [HeYanAdvice] varchar(255),
  [HeYanDate] datetime,
  [HeYanResult] varchar(255),
  [HeYanUser] varchar(255),
  [IDCard] varchar(255),
  [IsUpload] varchar(255),
  [LearnSpec] varchar(255),
  [OpName] varchar(255),
  [OpNum] int,
  [RegEngineerTypeNum] varchar(255),
  [Result] varchar(255),
  [TechTitleNum] varchar(255),
  [TitleSpec] varchar(255),
  [UploadDate] datetime,
  [User] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE tbbadcorptypedic (
  [badcorptypeNum] varchar(255),
  [badcorptypeName] varchar(255)
);
CREATE TABLE tbbargain (
  [ABARGAINAMOUNT] varchar(255),
  [AINVEST] varchar(255),
  [BargainAmount] varchar(255),
  [BargainCode] varchar(255),
  [BargainName] varchar(255),
  [BargainNum] int,
  [BargainType] varchar(255),
  [BargainTypeNum] varchar(255),
  [BuildDepart] varchar(255),
  [BUILDSIZE] varchar(255),
  [DepartMan] varchar(255),
  [DepartPhone] varchar(255),
  [EDate] datetime,
  [FileName] varchar(255),
  [GetTax] varchar(255),
  [Invest] varchar(255),
  [KeHuID] varchar(255),
  [LinkManID] varchar(255),
  [Lister] varchar(255),
  [Memo] varchar(255),
  [OwnerMan] varchar(255),
  [OwnerName] varchar(255),
  [OwnerPhone] varchar(255),
  [ProjectName] varchar(255),
  [PROJECTPLACE] varchar(255),
  [ProjectPlaceNum] varchar(255),
  [PutonDate] datetime,
  [REGDATE] datetime,
  [UserNum] int
);
CREATE TABLE tbbargainaffix (
  [BargainNum] int,
  [Content] image,
  [FileName] varchar(255)
);
CREATE TABLE tbbargaincustomfieldshow (
  [field1] varchar(255),
  [field2] varchar(255),
  [field3] varchar(255),
  [field4] varchar(255),
  [field5] varchar(255),
  [field6] varchar(255),
  [ID] int
);
CREATE TABLE tbbargainmoney (
  [BargainMoneyNum] int,
  [BargainNum] int,
  [GetMoney] varchar(255),
  [GetorName] varchar(255),
  [GetTime] datetime,
  [Name] varchar(255),
  [Sender] varchar(255),
  [SendType] varchar(255)
);
CREATE TABLE tbbargainremind (
  [AfterDate] datetime,
  [BargainNum] int,
  [BeforeRemind] varchar(255),
  [eRemind] varchar(255),
  [frequency] varchar(255),
  [ID] int,
  [IsEnd] varchar(255),
  [LastRemindDate] datetime,
  [Mark] varchar(255),
  [Money] varchar(255)
);
CREATE TABLE tbbargaintypedic (
  [BargainTypeName] varchar(255),
  [BargainTypeNum] varchar(255)
);
CREATE TABLE tbblueprintsborrowmanage (
  [BluePrintsID] varchar(255),
  [BorrowUserNum] int,
  [EndDate] datetime,
  [ID] int,
  [Mark] varchar(255),
  [rowUserNum] int,
  [StartDate] datetime,
  [UserNum] int
);
CREATE TABLE tbblueprintsgroupdic (
  [Id] int,
  [Name] varchar(255),
  [ParentID] varchar(255),
  [SortNum] int
);
CREATE TABLE tbblueprintsimage (
  [BluePrintsID] varchar(255),
  [Content] image
);
CREATE TABLE tbblueprintsmanage (
  [BluePrintName] varchar(255),
  [CreateDate] datetime,
  [DWorkPhaseNum] varchar(255),
  [FileName] varchar(255),
  [ID] int,
  [IsBorrow] bit,
  [mark] varchar(255),
  [OpNum] int,
  [PlotNO] varchar(255)
);
CREATE TABLE tbblueprintsusermanage (
  [BluePrintID] varchar(255),
  [Type] varchar(255),
  [UserNum] int
);
CREATE TABLE tbbuildsizedicnew (
  [TradeBoundName] varchar(255),
  [TradeBoundNum] varchar(255),
  [TradeTypeName] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE tbcasecorpbasicinfo (
  [Address] varchar(255),
  [CorpCode] varchar(255),
  [CorpId] int,
  [CorpName] varchar(255),
  [LegalMan] varchar(255),
  [RegPrin] varchar(255)
);
CREATE TABLE tbcensorbadinfotypedic (
  [censorbadinfotypeNum] varchar(255),
  [censorbadinfotypeName] varchar(255)
);
CREATE TABLE tbcensoritemtypedic (
  [censoritemtypeNum] varchar(255),
  [censoritemtypeName] varchar(255)
);
CREATE TABLE tbcensorresultdic (
  [censorresultNum] varchar(255),
  [censorresultName] varchar(255)
);
CREATE TABLE tbcensorshipdepart (
  [PREDEPARTNUM] int,
  [SORTNUM] int
);
CREATE TABLE tbcensorshipuserinfo (
  [DEPARTNUM] int,
  [USERNAME] varchar(255),
  [USERNUM] int
);
CREATE TABLE tbcensorstatedic (
  [SortNum] int
);
CREATE TABLE tbcensortypedic (
  [censortypeNum] varchar(255),
  [censortypeName] varchar(255)
);
CREATE TABLE tbcertlistinfo (
  [ApproveDate] datetime,
  [AvailableDate] datetime,
  [CertListNum] int,
  [CertNum] int,
  [FULLCORPCODE] varchar(255),
  [IsPriTrade] varchar(255),
  [IsTempLevel] varchar(255),
  [LeadArtNum] varchar(255),
  [t2] varchar(255),
  [TitleLevelNum] varchar(255),
  [TradeBoundNum] varchar(255),
  [TradeName] varchar(255),
  [TradeTypeBoundChildMark] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE tbcerttitleleveldic (
  [TitleLevel] varchar(255),
  [TitleLevelName] varchar(255)
);
CREATE TABLE tbcerttitleleveldic_new (
  [SortNum] int,
  [TitleLevel] varchar(255),
  [TitleLevelName] varchar(255)
);
CREATE TABLE tbcerttypedic (
  [CertTypeName] varchar(255),
  [CertTypeNum] varchar(255)
);
CREATE TABLE tbcheckresultdic (
  [checkresultNum] varchar(255),
  [checkresultName] varchar(255)
);
CREATE TABLE tbchildcorpmanage (
  [CorpName] varchar(255),
  [FullCorpCode] varchar(255)
);
CREATE TABLE tbcitydic (
  [AdminAreaNum] varchar(255),
  [CityName] varchar(255),
  [CityNum] varchar(255)
);
CREATE TABLE tbclandic (
  [ClanName] varchar(255),
  [ClanNum] varchar(255)
);
CREATE TABLE tbclient (
  [ClientName] varchar(255),
  [ClientNum] int,
  [LinkMan] varchar(255),
  [PhoneNO] varchar(255),
  [UserNum] int
);
CREATE TABLE tbclientmanage (
  [ID] int,
  [Name] varchar(255)
);
CREATE TABLE tbconditions (
  [declare] varchar(255),
  [filter] varchar(255),
  [ID] int,
  [Name] varchar(255),
  [Type] varchar(255),
  [userID] varchar(255),
  [xmltext] varchar(255)
);
CREATE TABLE tbcorpbasicinfo (
  [ACCOUNT] varchar(255),
  [ACCOUNTBANK] varchar(255),
  [Address] varchar(255),
  [AdminAreaName] varchar(255),
  [AdminAreaNum] varchar(255),
  [AdminSubjectionNum] varchar(255),
  [AnHuiIsBackUp] varchar(255),
  [APTITUDEECONTYPENUM] varchar(255),
  [ATECHOFFICEPHONE] varchar(255),
  [BACKBONETECPLC] varchar(255),
  [CertificateOrg] varchar(255),
  [CertTypeNum] varchar(255),
  [CHARGECERTNUM] int,
  [CityNum] varchar(255),
  [COMEINTOCORP] varchar(255),
  [CompanyMainBusiness] varchar(255),
  [CoprCMan] varchar(255),
  [CorpBirthYear] varchar(255),
  [CorpCode] varchar(255),
  [CorpDManDuty] varchar(255),
  [CORPEVERNAME] varchar(255),
  [CORPFEATURE] varchar(255),
  [CORPINTRO] varchar(255),
  [CorpMainTechTitle] varchar(255),
  [CorpName] varchar(255),
  [CorpRegAddress] varchar(255),
  [CorpRegAdminAreaNum] varchar(255),
  [CorpRegCityNum] varchar(255),
  [CorpRegPostCode] varchar(255),
  [CorpRegStateNum] varchar(255),
  [COUNTRYCODE] varchar(255),
  [CreditCode] varchar(255),
  [DESIGNINSURE] varchar(255),
  [DPARTORGANCOUNT] varchar(255),
  [EconTypeNum] varchar(255),
  [EMAIL] varchar(255),
  [FAXNO] varchar(255),
  [FirstBirthYear] varchar(255),
  [FullCorpCode] varchar(255),
  [GanSuIsBackUp] varchar(255),
  [HASLAN] varchar(255),
  [HOMEPAGE] varchar(255),
  [IsBackUp] varchar(255),
  [IsGroupCorp] varchar(255),
  [ISMASSWORD] varchar(255),
  [ISO9000] varchar(255),
  [ISORGANWORD] varchar(255),
  [LegalMan] varchar(255),
  [LEGALMANBIRTHDATE] datetime,
  [LegalManDuty] varchar(255),
  [LegalManIDCard] varchar(255),
  [LegalManIDTypeNum] varchar(255),
  [LegalManPhone] varchar(255),
  [LegalManTechTitle] varchar(255),
  [LicenseAddress] varchar(255),
  [LicenseNum] varchar(255),
  [LinkMan] varchar(255),
  [LinkManMobile] varchar(255),
  [ManageMain] varchar(255),
  [MANAGEOFFICEPHONE] varchar(255),
  [ManagePartTime] varchar(255),
  [ManaTermEnd] datetime,
  [ManaTermStart] datetime,
  [MISSYSMANAGER] varchar(255),
  [MISSYSMANAGERPHONE] varchar(255),
  [NeiMengIsBackUp] varchar(255),
  [NetAssetUnitNum] varchar(255),
  [OfficePhone] varchar(255),
  [OTHERECONTYPE] varchar(255),
  [OUTMANAGE] varchar(255),
  [OwnerCity] varchar(255),
  [OwnerDepart] varchar(255),
  [PARTORGANCOUNT] varchar(255),
  [Postalcode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RealCapitalUnit] varchar(255),
  [RegPrin] varchar(255),
  [StateNum] varchar(255),
  [TechMan] varchar(255),
  [TECHMANDUTY] varchar(255),
  [TechManTechTitle] varchar(255),
  [TitleLevel] varchar(255),
  [TRADETYPENUM] varchar(255),
  [UPCORPNAME] varchar(255),
  [ZCRY_CorpGUID] varchar(255)
);
CREATE TABLE tbcorpbasicinfo_ext (
  [CorpCode] varchar(255)
);
CREATE TABLE tbcorpcertinfo (
  [AnHuiIsBackUp] varchar(255),
  [AVAILABLEDATE] datetime,
  [AwardDate] datetime,
  [AwardDepart] varchar(255),
  [CertCode] varchar(255),
  [CertEffectDate] datetime,
  [CertNum] int,
  [CertTradeRange] varchar(255),
  [CertTypeNum] varchar(255),
  [FULLCORPCODE] varchar(255),
  [GanSuIsBackUp] varchar(255),
  [IsbackUp] varchar(255),
  [IsDownload] varchar(255),
  [IsNewAp] varchar(255),
  [IsPriTrade] varchar(255),
  [Isselect] varchar(255),
  [IsTempLevel] varchar(255),
  [Memo] varchar(255),
  [NeiMengIsBackUp] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [t2] varchar(255),
  [TitleLevel] varchar(255),
  [TradeTypeNum] varchar(255),
  [UserNum] int
);
CREATE TABLE tbcorpmainbusinessdic (
  [Id] int,
  [Name] varchar(255)
);
CREATE TABLE tbcountydic (
  [countyNum] varchar(255),
  [countyName] varchar(255)
);
CREATE TABLE tbcustomproject (
  [comDate] datetime,
  [DWorkPhaseNum] varchar(255),
  [OPTYPENUM] varchar(255)
);
CREATE TABLE tbdeclareimage (
  [DeclareInfoNum] varchar(255),
  [FileID] varchar(255),
  [FileImage] image,
  [RowGUID] varchar(255),
  [SortNum] int,
  [UserImage] image
);
CREATE TABLE tbdeclarepersoninfo (
  [BEGINWORKDATE] datetime,
  [BIRTHDAY] datetime,
  [DESCRIPT] varchar(255),
  [GRADUATEDATE] datetime,
  [GRADUATESCHOOL] varchar(255),
  [IDCARD] varchar(255),
  [IDCARDTYPENUM] varchar(255),
  [ISREGISTENGINEER] varchar(255),
  [NATIONALNUM] varchar(255),
  [PERSONNAME] varchar(255),
  [PLANNINGDURING] varchar(255),
  [SCHOOLDEGREENUM] varchar(255),
  [SCHOOLLEVELNUM] varchar(255),
  [SEXTYPENUM] varchar(255),
  [SPECIALITYNUM] varchar(255),
  [TITLELEVELNUM] varchar(255)
);
CREATE TABLE tbdepart (
  [declare] varchar(255),
  [DepartName] varchar(255),
  [DepartNum] int,
  [PreDepartNum] int,
  [SortNum] int
);
CREATE TABLE tbdesignworkphasedic (
  [DWorkPhaseName] varchar(255),
  [DWorkPhaseNum] varchar(255)
);
CREATE TABLE tbdoccensorresultdic (
  [doccensorresultNum] varchar(255),
  [doccensorresultName] varchar(255)
);
CREATE TABLE tbdutydic (
  [DutyName] varchar(255),
  [DutyNum] varchar(255),
  [sortNum] int
);
CREATE TABLE tbecontypedic (
  [EconTypeName] varchar(255),
  [EconTypeNum] varchar(255),
  [ParentEconNum] varchar(255)
);
CREATE TABLE tbecontypedic_new (
  [EconTypeName] varchar(255),
  [EconTypeNum] varchar(255)
);
CREATE TABLE tbeduleveldic (
  [Edulevelname] varchar(255),
  [Edulevelnum] varchar(255)
);
CREATE TABLE tbequipinfo (
  [EQUIPCOUNT] varchar(255),
  [EQUIPNAME] varchar(255),
  [EquipNum] int,
  [MEMO] varchar(255),
  [PERFORM] varchar(255),
  [RegDate] datetime,
  [SPEC] varchar(255),
  [UserNum] int
);
CREATE TABLE tbfiletypedic (
  [DT_1] varchar(255),
  [DT_2] varchar(255),
  [DT_3] varchar(255),
  [DT_4] varchar(255),
  [ManageOrganNum] varchar(255),
  [sortnum] int
);
CREATE TABLE tbfinance_file (
  [FileName] varchar(255),
  [FilePath] varchar(255),
  [FileType] varchar(255),
  [GroupId] varchar(255),
  [ImageName] image,
  [OrderByNum] int,
  [owGuid] varchar(255),
  [RowGuid] varchar(255),
  [ToRowGuid] varchar(255)
);
CREATE TABLE tbfinance_top (
  [CDate] datetime,
  [CorpCode] varchar(255),
  [CorpId] int,
  [CorpName] varchar(255),
  [CreditCode] varchar(255),
  [Income] varchar(255),
  [LinkMan] varchar(255),
  [LinkPhone] varchar(255),
  [LinkTel] varchar(255),
  [Mark] varchar(255),
  [ProvinceName] varchar(255),
  [RDate] datetime,
  [ReportNum] varchar(255),
  [RowGuid] varchar(255),
  [State] varchar(255),
  [UDate] datetime,
  [Year] varchar(255)
);
CREATE TABLE tbfinancegroup_file (
  [orderbyNum] int
);
CREATE TABLE tbfireproofleveldic (
  [fireprooflevelNum] varchar(255),
  [fireprooflevelName] varchar(255)
);
CREATE TABLE tbforeigncorpinfo (
  [ComposeRatio] varchar(255),
  [FOREIGNINFONUM] varchar(255),
  [FOREIGNNATIONAL] varchar(255),
  [FOREIGNPINUNIT] varchar(255),
  [FOREIGNREGPIN] varchar(255),
  [HostPromotors] varchar(255),
  [HostPromtNature] varchar(255)
);
CREATE TABLE tbftp (
  [APTITUDECASEWSURL] varchar(200),
  [CORPSERVICENUMBER] varchar(255),
  [FTPNUM] int,
  [HeNanWsUrl] varchar(200),
  [IsBlankDB] varchar(255),
  [P2pUrl] varchar(200),
  [StateNum] varchar(255),
  [SYSPW] varchar(255),
  [Temp] varchar(255),
  [Ver] int,
  [WEBSERVICEURL] varchar(200),
  [ZCRY_ClientType] varchar(255),
  [ZCRY_NameServerUrl] varchar(200),
  [AnHuiWsUrl] varchar(200),
  [NeiMengWsUrl] varchar(200),
  [ZCRY_NameServerUrl_Center] varchar(255),
  [GanSuWsUrl] varchar(200),
  [XinJiangWsUrl] varchar(200),
  [BeiJingWsUrl] varchar(200),
  [ImageServiceUrl] varchar(200),
  [CsFileServiceUrl] varchar(200),
  [BeiAnSigPicUrl] varchar(200),
  [BeiAnSigPicReportUrl] varchar(200),
  [CreditAlterWsUrl] varchar(200)
);
CREATE TABLE tbfzspecialtydic (
  [SpecialtyName] varchar(255),
  [SpecialtyNum] varchar(255)
);
CREATE TABLE tbgettitlemodedic (
  [GetTitleModeName] varchar(255),
  [GetTitleModeNum] varchar(255)
);
CREATE TABLE tbgovstatsfield2009dic (
  [sortnum] int,
  [tablesrcname] varchar(255)
);
CREATE TABLE tbgovstatsfield2011dic (
  [sortnum] int,
  [tablesrcname] varchar(255)
);
CREATE TABLE tbidtypedic (
  [IdTypeName] varchar(255),
  [IdTypeNum] varchar(255)
);
CREATE TABLE tbimagegroupdic (
  [ID] int,
  [IsCorp] varchar(255),
  [Name] varchar(255)
);
CREATE TABLE tbimagemanager (
  [GroupID] varchar(255),
  [ID] int,
  [ImageName] varchar(255),
  [TextImage] image,
  [UserID] varchar(255)
);
CREATE TABLE tbimagesign (
  [ID] int,
  [Name] varchar(255)
);
CREATE TABLE tblinkmanmanage (
  [ID] int,
  [Name] varchar(255),
  [Phone] varchar(255)
);
CREATE TABLE tbmenumanage (
  [ClassName] varchar(255),
  [id] int,
  [Paramter1] varchar(255),
  [ParentID] varchar(255),
  [SortNum] int
);
CREATE TABLE tbnationaldic (
  [nationalNum] varchar(255),
  [nationalName] varchar(255)
);
CREATE TABLE tbnationdic (
  [NationName] varchar(255),
  [NationNum] varchar(255)
);
CREATE TABLE tbneimengfiletypedic (
  [FileTypeName] varchar(255),
  [FileTypeNum] varchar(255),
  [typeName] varchar(255),
  [TypeNum] varchar(255)
);
CREATE TABLE tbneimengimageinfo (
  [AttachBigType] varchar(255),
  [CreateDate] datetime,
  [dNum] varchar(255),
  [Extension] varchar(255),
  [FileName] varchar(255),
  [FileSize] varchar(255),
  [IDCard] varchar(255),
  [ImageContent] image,
  [ImageNum] varchar(255),
  [ImageType] varchar(255),
  [ImgIndex] varchar(255),
  [IsUpload] varchar(255),
  [OpGuid] varchar(255),
  [OpName] varchar(255),
  [RecordNum] int,
  [UploadDate] datetime,
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE tbnewcitydic (
  [citynum] varchar(255)
);
CREATE TABLE tbnewtradetypedic (
  [TradeTypeName] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE tbop (
  [AnHuiIsBackUp] varchar(255),
  [ArmyInnerOp] varchar(255),
  [BargainCode] varchar(255),
  [BargainName] varchar(255),
  [BargainNum] int,
  [Bdate] datetime,
  [BluePrintsGroupID] varchar(255),
  [BuildAddress] varchar(255),
  [BuildArea] varchar(255),
  [BuilderContactPerson] varchar(255),
  [BuilderMobilePhone] varchar(255),
  [BuilderPhone] varchar(255),
  [ChargeManPhone] varchar(255),
  [CityNum] varchar(255),
  [ComDate] datetime,
  [CrDate] datetime,
  [DepartName] varchar(255),
  [Edate] datetime,
  [GanSuIsBackUp] varchar(255),
  [IsBackup] varchar(255),
  [IsChildOp] varchar(255),
  [IsForeign] varchar(255),
  [IsSelect] varchar(255),
  [JobAlwaysTime] datetime,
  [KcSjCompany] varchar(255),
  [KcSjCompanyCertLevel] varchar(255),
  [Memo] varchar(255),
  [NeiMengIsBackUp] varchar(255),
  [Opcode] varchar(255),
  [OpMemo] varchar(255),
  [OpName] varchar(255),
  [Opnum] int,
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [OpWorkNum] varchar(255),
  [Percent] varchar(255),
  [PriUserNum] int,
  [PrjGroupID] varchar(255),
  [ProLevelName] varchar(255),
  [ProvinceNum] varchar(255),
  [SetDoc] varchar(255),
  [SGTRecordNum] int,
  [SGTSerialNum] varchar(255),
  [Status] varchar(255),
  [TradeBoundNum] varchar(255),
  [UserNum] int,
  [ZJBSerialNumber] varchar(255)
);
CREATE TABLE tbopcopy (
  [ArmyInnerOp] varchar(255),
  [BARGAINCODE] varchar(255),
  [BargainNum] int,
  [Bdate] datetime,
  [BuildAddress] varchar(255),
  [BuildArea] varchar(255),
  [ChargeManPhone] varchar(255),
  [CityNum] varchar(255),
  [ComDate] datetime,
  [CrDate] datetime,
  [DepartName] varchar(255),
  [EDate] datetime,
  [IsBackup] varchar(255),
  [IsChildOp] varchar(255),
  [IsSelect] varchar(255),
  [JobAlwaysTime] datetime,
  [Memo] varchar(255),
  [Opcode] varchar(255),
  [OpMemo] varchar(255),
  [OpName] varchar(255),
  [Opnum] int,
  [OpSize] varchar(255),
  [OpTypeNum] varchar(255),
  [OpWorkNum] varchar(255),
  [Percent] varchar(255),
  [PriUserNum] int,
  [PrjGroupID] varchar(255),
  [ProLevelName] varchar(255),
  [ProvinceNum] varchar(255),
  [SetDoc] varchar(255),
  [Status] varchar(255),
  [TradeBoundNum] varchar(255),
  [UserNum] int
);
CREATE TABLE tbopinfodetail (
  [DWorkPhaseNum] varchar(255),
  [FinishBargainAmount] varchar(255),
  [FinishInvest] varchar(255),
  [FinishReportCount] varchar(255),
  [kScale] varchar(255),
  [OpNum] int,
  [Scale] varchar(255),
  [SpecDesignCharge] varchar(255),
  [tCount] varchar(255),
  [TERRAREPORTS] varchar(255),
  [TS] varchar(255),
  [WATER] varchar(255),
  [WorkScale] varchar(255)
);
CREATE TABLE tbopinfodetailcopy (
  [DWorkPhaseNum] varchar(255),
  [FinishReportCount] varchar(255),
  [kScale] varchar(255),
  [OpNum] int,
  [Scale] varchar(255),
  [tCount] varchar(255),
  [TERRAREPORTS] varchar(255),
  [TS] varchar(255),
  [WATER] varchar(255),
  [WorkScale] varchar(255)
);
CREATE TABLE tbopitemmanage (
  [BeginDate] datetime,
  [DWorkPhaseNum] varchar(255),
  [EndDate] datetime,
  [ID] int,
  [itemname] varchar(255),
  [OpNum] int,
  [percent] varchar(255)
);
CREATE TABLE tboptypedic (
  [OpTypeName] varchar(255),
  [OpTypeNum] varchar(255)
);
CREATE TABLE tboutprovince (
  [BarCode] varchar(255),
  [CensorDate] datetime,
  [CensorStatusNum] varchar(255),
  [Content] varchar(255),
  [CorpName] varchar(255),
  [CreateDate] datetime,
  [Date] datetime,
  [FileContent] image,
  [FileName] varchar(255),
  [ManageContent] varchar(255),
  [ManageDepartName] varchar(255),
  [ManageTitleName] varchar(255),
  [OutManageDepart] varchar(255),
  [OutProvinceNum] varchar(255),
  [PrintCount] varchar(255),
  [StatusNum] varchar(255),
  [TitleName] varchar(255)
);
CREATE TABLE tbp2preginfo (
  [ID] int
);
CREATE TABLE tbp2puserinfo (
  [ID] int,
  [IsAdmin] varchar(255),
  [Name] varchar(255),
  [OutKey] varchar(255),
  [ShowName] varchar(255),
  [UserPwd] varchar(255)
);
CREATE TABLE tbpersondeclarebubaoinfo (
  [Address] varchar(255),
  [AWARDDATE] datetime,
  [AWARDORGAN] varchar(255),
  [Birthday] datetime,
  [BuLuType] varchar(255),
  [CallingTypeNum] varchar(255),
  [CERTNUM] int,
  [CityNum] varchar(255),
  [CorpName] varchar(255),
  [createTime] datetime,
  [EducationSchool] varchar(255),
  [EduEndDate] datetime,
  [EduLevelNum] varchar(255),
  [LicenceCode] varchar(255),
  [LinkPhone] varchar(255),
  [Mobile] varchar(255),
  [NationNum] varchar(255),
  [NowAddress] varchar(255),
  [NowCallingTypeNum] varchar(255),
  [NowCityNum] varchar(255),
  [NowCorpName] varchar(255),
  [NowLicenceCode] varchar(255),
  [NowPostCode] varchar(255),
  [NowProvinceNum] varchar(255),
  [PersonCard] varchar(255),
  [PersonCardTypeNum] varchar(255),
  [PersonName] varchar(255),
  [PostCode] varchar(255),
  [ProvinceNum] varchar(255),
  [Row_Guid] varchar(255),
  [SchoolDegreeNum] varchar(255),
  [SendTime] datetime,
  [SexTypeID] varchar(255),
  [SigPic] image,
  [Specialty] varchar(255),
  [SpecialtyTypenum] varchar(255),
  [STAMPEFFECTDATE] datetime,
  [STAMPNUM] varchar(255)
);
CREATE TABLE tbpolicyfile (
  [Content] text,
  [FileID] varchar(255),
  [FileType] varchar(255),
  [FileVersion] varchar(255),
  [PublishDate] datetime,
  [Title] varchar(255)
);
CREATE TABLE tbprincipalunitdic (
  [PrincipalUnitName] varchar(255),
  [PrincipalUnitNum] varchar(255)
);
CREATE TABLE tbpriseinfo (
  [AwardDepart] varchar(255),
  [BargainNum] int,
  [PriseDate] datetime,
  [PriseInfoNum] int,
  [PriseTypeLevel] varchar(255),
  [PriseTypeNum] varchar(255),
  [ProjectName] varchar(255),
  [TradeName] varchar(255),
  [UserNum] int
);
CREATE TABLE tbprisetypedic (
  [PriseTypeName] varchar(255),
  [PriseTypeNum] varchar(255)
);
CREATE TABLE tbprjbasetypedic (
  [prjbasetypeNum] varchar(255),
  [prjbasetypeName] varchar(255)
);
CREATE TABLE tbprjdefenceleveldic (
  [prjdefencelevelNum] varchar(255),
  [prjdefencelevelName] varchar(255)
);
CREATE TABLE tbprjdocsubtypedic (
  [prjdocsubtypeNum] varchar(255),
  [prjdocsubtypeName] varchar(255)
);
CREATE TABLE tbprjdoctypedic (
  [prjdoctypeNum] varchar(255),
  [prjdoctypeName] varchar(255)
);
CREATE TABLE tbprjecontypedic (
  [prjecontypeNum] varchar(255),
  [prjecontypeName] varchar(255)
);
CREATE TABLE tbprjfunctiondic (
  [prjfunctionNum] varchar(255),
  [prjfunctionName] varchar(255)
);
CREATE TABLE tbprjfunkholeleveldic (
  [prjfunkholelevelNum] varchar(255),
  [prjfunkholelevelName] varchar(255)
);
CREATE TABLE tbprjgroupdic (
  [ID] int,
  [Name] varchar(255)
);
CREATE TABLE tbprjleveldic (
  [prjlevelNum] varchar(255),
  [prjlevelName] varchar(255)
);
CREATE TABLE tbprjpropertydic (
  [prjpropertyNum] varchar(255),
  [prjpropertyName] varchar(255)
);
CREATE TABLE tbprjsafeleveldic (
  [prjsafelevelNum] varchar(255),
  [prjsafelevelName] varchar(255)
);
CREATE TABLE tbprjstructuretypedic (
  [prjstructuretypeNum] varchar(255),
  [prjstructuretypeName] varchar(255)
);
CREATE TABLE tbprjtradetypedic (
  [prjtradetypeNum] varchar(255),
  [prjtradetypeName] varchar(255)
);
CREATE TABLE tbprjtypedic (
  [prjtypeNum] varchar(255),
  [prjtypeName] varchar(255)
);
CREATE TABLE tbprofessionalpositiondic (
  [professionalpositionNum] varchar(255),
  [professionalpositionName] varchar(255)
);
CREATE TABLE tbprojectlevel (
  [ID] int
);
CREATE TABLE tbprojectplacedic (
  [ProjectPlaceName] varchar(255),
  [ProjectPlaceNum] varchar(255)
);
CREATE TABLE tbprovincedic (
  [ProvinceName] varchar(255),
  [ProvinceNum] varchar(255),
  [StateNum] varchar(255)
);
CREATE TABLE tbputonbargain (
  [ID] int
);
CREATE TABLE tbqualitydepartmanage (
  [declare] varchar(255),
  [DepartName] varchar(255),
  [DepartNum] int,
  [PreDepartNum] int,
  [SortNum] int
);
CREATE TABLE tbregengineerspecialtydic (
  [RegSpecialtyName] varchar(255),
  [RegSpecialtyNum] varchar(255)
);
CREATE TABLE tbregengineertypedic (
  [feizonghe] varchar(255),
  [kancha] varchar(255),
  [RegEngineertypeName] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [RegEngineerTypeShortName] varchar(255),
  [SpecialtyTypeNum] varchar(255),
  [yth] varchar(255),
  [zonghe] varchar(255)
);
CREATE TABLE tbregteachthing (
  [TeachThingNum] int,
  [UserNum] int
);
CREATE TABLE tbregthing (
  [AvailabilityDate] datetime,
  [CopyRegSpecialtyNum] varchar(255),
  [FullCorpCode] varchar(255),
  [GetCertDate] datetime,
  [GetTitleModeNum] varchar(255),
  [IsDownRegUser] varchar(255),
  [IsTechUser] varchar(255),
  [NOWSPECIALITYBDATE] datetime,
  [RegCertNum] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [RegLevel] varchar(255),
  [RegSealNum] varchar(255),
  [RegSpecialtyNum] varchar(255),
  [SPECIALITYNAME] varchar(255),
  [t2] varchar(255),
  [UserNum] int,
  [WorkThingNum] varchar(255)
);
CREATE TABLE tbregworkdeed (
  [OpWorkNum] varchar(255),
  [UserNum] int
);
CREATE TABLE tbregworkhistory (
  [UserNum] int,
  [WSNum] int
);
CREATE TABLE tbreportdetail (
  [createdate] datetime,
  [ID] int,
  [IdCard] varchar(255),
  [IdCardType] varchar(255),
  [ImageSignNum] varchar(255),
  [ImgIndex] varchar(255),
  [ImgType] varchar(255),
  [ImgVer] varchar(255),
  [Name] varchar(255),
  [ReportImageDetailID] varchar(255),
  [ReportImageID] varchar(255),
  [ReportNum] varchar(255),
  [tImageID] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [UserType] varchar(255)
);
CREATE TABLE tbreportimagedetail (
  [createdate] datetime,
  [IdCard] varchar(255),
  [IdCardType] varchar(255),
  [ImageSignNum] varchar(255),
  [img] image,
  [ImgIndex] varchar(255),
  [ImgType] varchar(255),
  [ImgVer] varchar(255),
  [Name] varchar(255),
  [ReportImageDetailID] varchar(255),
  [ReportImageID] varchar(255),
  [thumbnail] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [UserType] varchar(255)
);
CREATE TABLE tbreportimagegroupdic (
  [ApKindNum] varchar(255)
);
CREATE TABLE tbreportmanage (
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [createdate] datetime,
  [filename] varchar(255),
  [FileVer] varchar(255),
  [FullCorpCode] varchar(255),
  [ID] int,
  [ip] varchar(255),
  [mark] varchar(255),
  [Name] varchar(255),
  [ReportType] varchar(255),
  [ReportType2] varchar(255)
);
CREATE TABLE tbrulebreaktypedic (
  [rulebreaktypeNum] varchar(255),
  [rulebreaktypeName] varchar(255)
);
CREATE TABLE tbsccorpdic (
  [sccorpNum] varchar(255),
  [sccorpName] varchar(255)
);
CREATE TABLE tbsetupdatamanage (
  [BeforeDay] varchar(255),
  [ID] int,
  [Name] varchar(255),
  [ShortAlert] varchar(255),
  [SysAlert] varchar(255)
);
CREATE TABLE tbsexdic (
  [SexName] varchar(255),
  [SexNum] varchar(255)
);
CREATE TABLE tbspecialitydic (
  [Specialityname] varchar(255),
  [Specialitynum] varchar(255)
);
CREATE TABLE tbsrarmyfinance (
  [ReportNum] varchar(255)
);
CREATE TABLE tbsrarmyoperation (
  [ReportNum] varchar(255)
);
CREATE TABLE tbsrbasicinfo (
  [Address] varchar(255),
  [AdminAreaNum] varchar(255),
  [AdminSubjectionNum] varchar(255),
  [CertCode] varchar(255),
  [CertTypeNum] varchar(255),
  [CityNum] varchar(255),
  [CompanyMainBusiness] varchar(255),
  [CORPBIRTHYEAR] datetime,
  [CorpCode] varchar(255),
  [CORPEVERNAME] varchar(255),
  [CorpName] varchar(255),
  [CorporateDirector] varchar(255),
  [CreditCode] varchar(255),
  [DPARTORGANCOUNT] int,
  [EconTypeNum] varchar(255),
  [EMAIL] varchar(255),
  [FAX] varchar(255),
  [FieldGovFlag] varchar(255),
  [FirstBirthYear] varchar(255),
  [FullCorpCode] varchar(255),
  [ganCount] varchar(255),
  [HASLAN] varchar(255),
  [HomePage] varchar(255),
  [ISGROUPCORP] int,
  [LeadArtNum] varchar(255),
  [LegalMan] varchar(255),
  [Lister] varchar(255),
  [ListerEmail] varchar(255),
  [OutCompanyArea] varchar(255),
  [OwnerCity] varchar(255),
  [PartOrganCount] varchar(255),
  [PhoneNo] varchar(255),
  [pName] varchar(255),
  [porateDirector] varchar(255),
  [PostalCode] varchar(255),
  [PreparerEmail] varchar(255),
  [PreparerPhone] varchar(255),
  [PrincipalUnitName] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [REGIONGRDCODE] varchar(255),
  [REGPRIN] varchar(255),
  [ReportDate] datetime,
  [ReportNum] varchar(255),
  [setUpTime] datetime,
  [StateNum] varchar(255),
  [StatisticsPerson] varchar(255),
  [StatisticsPhone] varchar(255),
  [t2] varchar(255),
  [tDate] datetime,
  [Telephone] varchar(255),
  [TitleLevel] varchar(255),
  [TradeBOundNum] varchar(255),
  [TradeTypeNum] varchar(255),
  [UpCorpName] varchar(255)
);
CREATE TABLE tbsrchongqingmonth (
  [DesingBargainAmount] decimal,
  [EconBargainAmount] decimal,
  [ExternalProjectAmount] decimal,
  [ExternalTakingAllYear] decimal,
  [FullCorpCode] varchar(255),
  [HighPlace] int,
  [InternalProjectAmount] decimal,
  [InternalTakingAllYear] decimal,
  [ProjectAmount] decimal,
  [RecNum] int,
  [ReportDesingBargainAmount] decimal,
  [ReportEconBargainAmount] decimal,
  [ReportExternalProjectAmount] decimal,
  [ReportExternalTakingAllYear] decimal,
  [ReportInternalProjectAmount] decimal,
  [ReportInternalTakingAllYear] decimal,
  [ReportNum] varchar(255),
  [ReportProjectAmount] decimal,
  [ReportTakingAllYear] decimal,
  [t2] varchar(255),
  [TakingAllYear] decimal,
  [TechPeopleCount] int,
  [TOTALPEOPLECOUNT] varchar(255)
);
CREATE TABLE tbsrfinance (
  [ASSETTOTAL] decimal,
  [BidAgentInvest] decimal,
  [CONSTRUCTINCOME] decimal,
  [CONTRACTINCOME] varchar(255),
  [CtnCost] decimal,
  [DesignIncome] varchar(255),
  [EngAllInvest] decimal,
  [EngSuperInvest] decimal,
  [FIXEDASSETS] decimal,
  [FjEngDesignInvest] decimal,
  [FJEngInvest] decimal,
  [FLOATINGASSETS] decimal,
  [FullCorpCode] varchar(255),
  [IncomeTax] decimal,
  [OTHERINCOME] varchar(255),
  [OutContractIncome] decimal,
  [OutDesignIncome] decimal,
  [OutOtherEngInvest] decimal,
  [OutRecoIncome] decimal,
  [OWESTOTAL] decimal,
  [OWNERRIGHTS] decimal,
  [PheInvest] decimal,
  [ProfitTotal] decimal,
  [ProjectManageInvest] decimal,
  [RecNum] int,
  [RecoIncome] varchar(255),
  [ReniEngInvest] decimal,
  [ReportNum] varchar(255),
  [RETAINEDPROFITS] decimal,
  [SPECDESIGNINCOME] varchar(255),
  [SpeDesignInvest] decimal,
  [SRRecTypeNum] varchar(255),
  [SzEngDesignInvest] decimal,
  [SzEngInvest] decimal,
  [t2] varchar(255),
  [TakingAllYear] varchar(255)
);
CREATE TABLE tbsroperation (
  [BidingAgent_NewContractInvest] decimal,
  [Constrost_NewContractInvest] decimal,
  [ContractContract] decimal,
  [ContractDesign] decimal,
  [DesingBargainAmount] decimal,
  [EarthBargain] decimal,
  [EarthBargainAmount] decimal,
  [EconBargainAmount] decimal,
  [EngDesignContractCount] int,
  [EngNewCoutractCount] int,
  [FinishExternalBargainAmount] decimal,
  [Fj_EngAllNewContractCount] int,
  [FJEngDesignContractInvest] decimal,
  [FJEngDesignCoutractCount] int,
  [FullCorpCode] varchar(255),
  [ObjectBargainAmount] decimal,
  [ObjectReports] decimal,
  [OtherBargainAmount] decimal,
  [OtherEngContractInvest] decimal,
  [OutContractAmount] decimal,
  [OutEngNewContractInvest] decimal,
  [OutotherEngContractInvest] decimal,
  [OutPrjEcon_NewContractInvest] decimal,
  [OwnTech] decimal,
  [Patent] decimal,
  [PrepDesignArea] decimal,
  [PrepDesignInvest] decimal,
  [PrjManage_NewContractInvest] decimal,
  [PrseNewContractInvest] decimal,
  [RecNum] int,
  [ReconBargain] decimal,
  [ReferContract] decimal,
  [ReportContractBargainAmount] decimal,
  [ReportDesignBargainAmount] decimal,
  [ReportEconBargainAmount] decimal,
  [ReportExternalBargainAmount] decimal,
  [ReportNum] varchar(255),
  [ReportTechServiceAmount] decimal,
  [Scale] decimal,
  [ScaleReports] decimal,
  [ShopDrawingArea] decimal,
  [ShopDrawingInvest] decimal,
  [SpecDesignBargainAmount] decimal,
  [SpeDesignContractInvest] decimal,
  [SRRecTypeNum] varchar(255),
  [Sz_EngNewContractCount] int,
  [SZEngContractCount] int,
  [SZEngDesignContractInvest] decimal,
  [t2] varchar(255),
  [Terra] decimal,
  [TerraReports] decimal,
  [WatchContract] decimal,
  [Water] decimal,
  [WaterReports] decimal
);
CREATE TABLE tbsrpeople (
  [AArchitect] int,
  [AConstruct] int,
  [BArchitect] int,
  [BasicPlace] int,
  [BConstruct] int,
  [BUILDINGENGINEERCOUNT] int,
  [ChemEngineerCount] int,
  [CtionPersonCount] int,
  [DesignPersonCount] int,
  [DesignSpecialtyCount] int,
  [EconPersonCount] int,
  [ElecEngineerCount] int,
  [ElyeeSpecialtyCount] int,
  [EngagePeopleCount] int,
  [EquipEngineerCount] int,
  [FullCorpCode] varchar(255),
  [HAVENENGINEERCOUNT] int,
  [HighPlace] int,
  [LAYOUTENGINEERCOUNT] int,
  [MiddlePlace] int,
  [OneStruct] varchar(255),
  [OTHERREGENGINEER] int,
  [ProducePeopleCount] int,
  [RecNum] int,
  [RegManTotalCount] int,
  [ReportNum] varchar(255),
  [Rock] int,
  [SixtyYearTechnicalPerson] int,
  [SRRecTypeNum] varchar(255),
  [t2] varchar(255),
  [TechnicalPerson] int,
  [TechPeopleCount] int,
  [TOTALPEOPLECOUNT] varchar(255),
  [TwoStruct] int
);
CREATE TABLE tbsrundercorpinfo (
  [Address] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [CorpNum] varchar(255),
  [Email] varchar(255),
  [FaxNo] varchar(255),
  [FullCorpCode] varchar(255),
  [Legalman] varchar(255),
  [OfficePhone] varchar(255),
  [PostalCode] varchar(255),
  [ReportNum] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE tbstatedic (
  [StateName] varchar(255),
  [StateNum] varchar(255),
  [xzqdm] varchar(255)
);
CREATE TABLE tbstatreport (
  [FullCorpCode] varchar(255),
  [ReportNum] varchar(255),
  [StatDate] datetime,
  [t2] varchar(255)
);
CREATE TABLE tbsysalertmanage (
  [AlertContent] text,
  [AlertType] varchar(255),
  [BeginDate] datetime,
  [EndDate] datetime,
  [ID] int,
  [IsEnd] varchar(255),
  [LastUpdateDate] datetime,
  [OutKey] varchar(255),
  [OutKey2] varchar(255),
  [Title] varchar(255)
);
CREATE TABLE tbsystemdatafield (
  [ID] int
);
CREATE TABLE tbsystemdatamanager (
  [ID] int
);
CREATE TABLE tbteachtypedic (
  [TechTypeName] varchar(255),
  [TechTypeNum] varchar(255)
);
CREATE TABLE tbtechfruit (
  [DECLAREDATE] datetime,
  [DesignLevel] varchar(255),
  [EDate] datetime,
  [FruitCode] varchar(255),
  [MAINPURPOSE] varchar(255),
  [ORIGINATOR] varchar(255),
  [PutoutDate] datetime,
  [TECHFRUITNAME] varchar(255),
  [TechFruitNum] int,
  [TechFruitTypeNum] varchar(255),
  [TradeName] varchar(255),
  [TrustCorp] varchar(255),
  [UserNum] int
);
CREATE TABLE tbtechfruittypedic (
  [TechFruitTypeName] varchar(255),
  [TechFruitTypeNum] varchar(255)
);
CREATE TABLE tbtechleveldic (
  [techlevelnum] varchar(255),
  [TechLevelName] varchar(255)
);
CREATE TABLE tbtechtitledic (
  [TechTitleLevel] varchar(255),
  [Techtitlename] varchar(255),
  [Techtitlenum] varchar(255)
);
CREATE TABLE tbtestteachthing (
  [ExamUserRowGUID] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [TeachThingNum] int,
  [UpFileNum] int,
  [UserNum] int
);
CREATE TABLE tbtestworkhistory (
  [ExamUserRowGUID] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [UpFileNum] int,
  [UserNum] int,
  [WSNum] int
);
CREATE TABLE tbtradecomp (
  [AptitudeNum] varchar(255),
  [FullCorpCode] varchar(255),
  [HasUser] varchar(255),
  [Ktechtype] varchar(255),
  [NodeName] varchar(255),
  [NodeType] varchar(255),
  [parentNum] varchar(255),
  [t2] varchar(255),
  [TradeCompNum] varchar(255),
  [UserCount] varchar(255)
);
CREATE TABLE tbtradetypeboundchildmanage (
  [ID] int
);
CREATE TABLE tbtradetypebounddic (
  [isnewtradebound] varchar(255),
  [SLB_TBTradeBoundNum] varchar(255),
  [TradeBoundName] varchar(255),
  [TradeBoundNum] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE tbtradetypedic (
  [SLB_TBTradeTypeNum] varchar(255),
  [TradeTypeName] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE tbtradetypedic_new (
  [TradeTypeName] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE tbundercorpinfo (
  [Address] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [CorpNum] varchar(255),
  [Email] varchar(255),
  [FaxNo] varchar(255),
  [Legalman] varchar(255),
  [OfficePhone] varchar(255),
  [PostalCode] varchar(255)
);
CREATE TABLE tbupfile (
  [CHECKMEMO] varchar(255),
  [CHECKPASS] varchar(255),
  [CreateDate] datetime,
  [IsExistImage] varchar(255),
  [IsSendImage] varchar(255),
  [month] varchar(255),
  [NewSRFlag] varchar(255),
  [OwnerCity] varchar(255),
  [quarter] varchar(255),
  [SendImageDate] datetime,
  [SendSuccessTime] datetime,
  [SendType] varchar(255),
  [UpfileName] varchar(255),
  [UpFileNum] int,
  [UpFileTypeNum] varchar(255),
  [UserNum] int,
  [ValidateCode] varchar(255)
);
CREATE TABLE tbupfiletype (
  [UPFILETYPEName] varchar(255),
  [UpFileTypeNum] varchar(255)
);
CREATE TABLE tbuseraltercheck (
  [AptitudeNum] varchar(255),
  [Id] int,
  [IdCard] varchar(255),
  [ImgIndex] varchar(255),
  [isAdd] varchar(255),
  [IsNeedAdd] varchar(255),
  [RowGuid] varchar(255),
  [UserName] varchar(255)
);
CREATE TABLE tbuseridcardinfo (
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [IsUpload] varchar(255),
  [t1] varchar(255),
  [UploadDate] datetime,
  [UserImage] image,
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE tbuserimagekinddic (
  [userimagekindNum] varchar(255),
  [userimagekindName] varchar(255)
);
CREATE TABLE tbuserinfo (
  [ADDRESS] varchar(255),
  [AnHuiIsBackUp] varchar(255),
  [Birthday] datetime,
  [CLANJOINDATE] datetime,
  [ClanNum] varchar(255),
  [Degree] varchar(255),
  [DepartNum] int,
  [duty] varchar(255),
  [DutyNum] varchar(255),
  [EduLevelNum] varchar(255),
  [FINISHSCHOOL] varchar(255),
  [FZSpecialty1] varchar(255),
  [FZSpecialty2] varchar(255),
  [FZSpecialty3] varchar(255),
  [GanSuIsBackUp] varchar(255),
  [GETCERTDATE] datetime,
  [GraduateDate] datetime,
  [HPhone] varchar(255),
  [IdCard] varchar(255),
  [IdTypeNum] varchar(255),
  [IsbackUp] varchar(255),
  [IsDownload] varchar(255),
  [IsSelect] varchar(255),
  [IsTechUser] varchar(255),
  [KTHINGNUM] varchar(255),
  [LearnSpeciality] varchar(255),
  [Mark] varchar(255),
  [MEMO] varchar(255),
  [NationNum] varchar(255),
  [NATIVEPLACE] varchar(255),
  [NeiMengIsBackUp] varchar(255),
  [NowEngageDate] datetime,
  [NowEngageEDate] datetime,
  [NowSpecialityBDate] datetime,
  [OFFICEPHONE] varchar(255),
  [PassNo] varchar(255),
  [Picture] image,
  [pw] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [SpecialityName2] varchar(255),
  [SpecialityName3] varchar(255),
  [TechtitleNum] varchar(255),
  [UseMIS] varchar(255),
  [UserLoginName] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [UserStateNum] varchar(255),
  [WORKSTATIONnum] varchar(255),
  [WorkThingNum] varchar(255),
  [TechLevelNum] varchar(255)
);
CREATE TABLE tbuserowner (
  [AptitudeNum] varchar(255),
  [FullCorpCode] varchar(255),
  [KTechType] varchar(255),
  [OwnerSpecialityName] varchar(255),
  [SortNum] int,
  [SPName] varchar(255),
  [t2] varchar(255),
  [TechNum] varchar(255),
  [TradeCompNum] varchar(255),
  [UserCount] varchar(255)
);
CREATE TABLE tbuserpowermanage (
  [PowerID] varchar(255),
  [UserID] varchar(255)
);
CREATE TABLE tbuserteachthing (
  [TeachThingNum] int,
  [TeachTypeNum] varchar(255),
  [UserNum] int
);
CREATE TABLE tbworkach (
  [Authenticator] varchar(255),
  [AwardThing] varchar(255),
  [corpName] varchar(255),
  [DeedNum] int,
  [DWorkPhaseNum] varchar(255),
  [EDate] datetime,
  [FinishCorpStateName] varchar(255),
  [FinishThing] varchar(255),
  [FullCorpCode] varchar(255),
  [IsDownload] varchar(255),
  [IsProOuter] varchar(255),
  [kPhase] varchar(255),
  [Level] varchar(255),
  [LinkPhone] varchar(255),
  [OpNum] int,
  [OpTypeNum] varchar(255),
  [pname] varchar(255),
  [ProjectAddress] varchar(255),
  [ProjectName] varchar(255),
  [ProjectSize] varchar(255),
  [RegDate] datetime,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TakeonPart] varchar(255),
  [TitleLevel] varchar(255),
  [UserNum] int,
  [WorkPhase] varchar(255),
  [ZJBSerialNumber] varchar(255),
  [TradeBoundNum] varchar(255)
);
CREATE TABLE tbworkdeed (
  [Authenticator] varchar(255),
  [AwardThing] varchar(255),
  [corpname] varchar(255),
  [DeedNum] int,
  [DWorkPhaseNum] varchar(255),
  [EDate] datetime,
  [FinishThing] varchar(255),
  [IDCard] varchar(255),
  [IDTypeNum] varchar(255),
  [ItemNum] varchar(255),
  [kPhase] varchar(255),
  [Level] varchar(255),
  [LinkPhone] varchar(255),
  [Opnum] int,
  [pname] varchar(255),
  [ProjectName] varchar(255),
  [ProjectSize] varchar(255),
  [RegDate] datetime,
  [SpecialtyName] varchar(255),
  [TakeonPart] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [WorkPhase] varchar(255)
);
CREATE TABLE tbworkhistory (
  [Authenticator] varchar(255),
  [BDate] datetime,
  [CorpName] varchar(255),
  [DutyName] varchar(255),
  [EDate] datetime,
  [FullCorpCode] varchar(255),
  [IsDownload] varchar(255),
  [LinkPhone] varchar(255),
  [MainAchi] varchar(255),
  [Memo] varchar(255),
  [StationName] varchar(255),
  [t2] varchar(255),
  [UserNum] int,
  [WSNum] int
);
CREATE TABLE tbworkstationdic (
  [WORKSTATIONNAME] varchar(255),
  [WORKSTATIONnum] varchar(255)
);
CREATE TABLE tbworkthingdic (
  [WorkThingName] varchar(255),
  [WorkThingNum] varchar(255)
);
CREATE TABLE tbxjcaseaptitude (
  [AppCertNum] int,
  [CaseNum] varchar(255),
  [FullCorpCode] varchar(255),
  [t2] varchar(255),
  [TitleLevelNum] varchar(255),
  [TradeBoundNum] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE tbxjcasebasicinfo (
  [AArchitect] varchar(255),
  [Address] varchar(255),
  [AptitudeContent] text,
  [AStruct] varchar(255),
  [BArchitect] varchar(255),
  [BarCode] varchar(255),
  [BStruct] varchar(255),
  [CaseNum] varchar(255),
  [CaseYear] varchar(255),
  [CertLevelCertNum] int,
  [Chemical] varchar(255),
  [CityName] varchar(255),
  [CityNum] varchar(255),
  [CorpBasicAlter] varchar(255),
  [CorpCMan] varchar(255),
  [CorpCManDuty] varchar(255),
  [CorpCManPhone] varchar(255),
  [CorpCManTitleName] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [CorpProperty] varchar(255),
  [DeclareDate] datetime,
  [Elec1] varchar(255),
  [Elec2] varchar(255),
  [Equip1] varchar(255),
  [Equip2] varchar(255),
  [Equip3] varchar(255),
  [FullCorpCode] varchar(255),
  [LegalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LegalManPhone] varchar(255),
  [LegalManProxy] varchar(255),
  [LegalManProxyDuty] varchar(255),
  [LegalManProxyTitleName] varchar(255),
  [LegalManTitleName] varchar(255),
  [LicenseNum] varchar(255),
  [LinkPhone] varchar(255),
  [OwnerCity] varchar(255),
  [OwnerDepart] varchar(255),
  [Postalcode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RegPrin] varchar(255),
  [RegUserAlter] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TechManAssistEngineer] varchar(255),
  [TechManElse] varchar(255),
  [TechManEngineer] varchar(255),
  [TechManHighEngineer] varchar(255),
  [TechManTotle] varchar(255),
  [XJAddress] varchar(255),
  [XJDengJiHao] varchar(255),
  [XJLicenseNum] varchar(255),
  [XJLinkMan] varchar(255),
  [XJLinkPhone] varchar(255),
  [XJPostCode] varchar(255),
  [XJTechMan] varchar(255),
  [XJTechManDuty] varchar(255),
  [XJTechManTitleName] varchar(255),
  [YanTuEngineer] varchar(255)
);
CREATE TABLE tbxjcasebranchhead (
  [Age] varchar(255),
  [BirthDay] datetime,
  [CaseNum] varchar(255),
  [CaseUserNum] int,
  [Duty] varchar(255),
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [LinkMobile] varchar(255),
  [LinkPhone] varchar(255),
  [NationName] varchar(255),
  [RegEngineerTypeName] varchar(255),
  [SexName] varchar(255),
  [t2] varchar(255),
  [TechTitleName] varchar(255),
  [UserImage] image,
  [UserName] varchar(255),
  [UserNum] int,
  [UserType] varchar(255)
);
CREATE TABLE tbxjcasecertinfo (
  [AppCertNum] int,
  [CaseNum] varchar(255),
  [CertEffectDate] datetime,
  [CertNum] int,
  [FullCorpCode] varchar(255),
  [SortNum] int,
  [t2] varchar(255),
  [TitleLevelNum] varchar(255),
  [TradeBoundNum] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE tbxjcaseequip (
  [CaseNum] varchar(255),
  [EquipCount] varchar(255),
  [EquipName] varchar(255),
  [EquipNum] int,
  [FullCorpCode] varchar(255),
  [Memo] varchar(255),
  [Perform] varchar(255),
  [SortNum] int,
  [Spec] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE tbxjcaseproject (
  [BuildCorpName] varchar(255),
  [CaseNum] varchar(255),
  [CityNum] varchar(255),
  [ComDate] datetime,
  [EconDesignBDate] datetime,
  [EconDesignEDate] datetime,
  [FullCorpCode] varchar(255),
  [MassResult] varchar(255),
  [OpInvest] varchar(255),
  [OpName] varchar(255),
  [OpSize] varchar(255),
  [ProjectNum] int,
  [ProjectType] varchar(255),
  [SGTCensorResult] varchar(255),
  [SortNum] int,
  [StructType] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE tbxjcasesinglebasicinfo (
  [Address] varchar(255),
  [AptitudeContent] text,
  [BarCode] varchar(255),
  [CaseNum] varchar(255),
  [CaseYear] varchar(255),
  [CertNum] int,
  [CityName] varchar(255),
  [CityNum] varchar(255),
  [CorpCode] varchar(255),
  [CorpName] varchar(255),
  [DeclareDate] datetime,
  [EconTypeNum] varchar(255),
  [FullCorpCode] varchar(255),
  [LegalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LegalManPhone] varchar(255),
  [LegalManTitleName] varchar(255),
  [LicenseNum] varchar(255),
  [LinkPhone] varchar(255),
  [OwnerCity] varchar(255),
  [Postalcode] varchar(255),
  [PrincipalUnitNum] varchar(255),
  [RegPrin] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TechMan] varchar(255),
  [TechManDuty] varchar(255),
  [TechManPhone] varchar(255),
  [TechManTitleName] varchar(255)
);
CREATE TABLE tbxjcasesinglehead (
  [CaseNum] varchar(255),
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [RegCertNum] varchar(255),
  [RegEngineerTypeName] varchar(255),
  [SortNum] int,
  [t2] varchar(255),
  [TechTitleName] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE tbxjcasesingleproject (
  [BuildAddr] varchar(255),
  [BuildCorpName] varchar(255),
  [BuildLinkPhone] varchar(255),
  [CaseNum] varchar(255),
  [CensorShipName] varchar(255),
  [CensorState] varchar(255),
  [EconCertContent] text,
  [EconCorpName] varchar(255),
  [EconDesignDate] datetime,
  [EconDesignFee] varchar(255),
  [FullCorpCode] varchar(255),
  [Invest] varchar(255),
  [OpHead] varchar(255),
  [OpHeadDuty] varchar(255),
  [OpHeadIDCard] varchar(255),
  [OpHeadNation] varchar(255),
  [OpHeadSex] varchar(255),
  [OpHeadTitle] varchar(255),
  [OpName] varchar(255),
  [OpSize] varchar(255),
  [OpTechMan] varchar(255),
  [OpTechManIDCard] varchar(255),
  [OpTechManNation] varchar(255),
  [OpTechManSex] varchar(255),
  [OpTechManTitle] varchar(255),
  [ProjectCityName] varchar(255),
  [StructType] varchar(255),
  [t2] varchar(255),
  [UndertakeWay] varchar(255),
  [XJLinkMan] varchar(255),
  [XJLinkManIDCard] varchar(255),
  [XJLinkManNation] varchar(255),
  [XJLinkManPhone] varchar(255),
  [XJLinkManSex] varchar(255),
  [XJLinkManTitle] varchar(255)
);
CREATE TABLE tbxjcasesingletechpeople (
  [CaseNum] varchar(255),
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [Memo] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE tbxjcaseundertakewaydic (
  [WayName] varchar(255),
  [WayNum] varchar(255)
);
CREATE TABLE tbxjcaseuser (
  [Age] varchar(255),
  [CaseNum] varchar(255),
  [CaseUserNum] int,
  [FullCorpCode] varchar(255),
  [IDCard] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [Sex] varchar(255),
  [SortNum] int,
  [SpecialityNum] varchar(255),
  [t2] varchar(255),
  [TechTitleNum] varchar(255),
  [UserName] varchar(255)
);
CREATE TABLE tbyearcheck (
  [CHECKDATE] datetime,
  [CHECKDEPART] varchar(255),
  [CheckNum] int,
  [CHECKRESULT] varchar(255),
  [CheckYear] varchar(255)
);
CREATE TABLE yth_applyleveldic (
  [ApplyLevelName] varchar(255),
  [ApplyLevelNum] varchar(255)
);
CREATE TABLE yth_applytypedic (
  [ATypeName] varchar(255),
  [ATypeNum] varchar(255)
);
CREATE TABLE yth_aptitude (
  [ApplyLevelNum] varchar(255),
  [ApplyNum] int,
  [AptitudeNum] varchar(255),
  [ATypeNum] varchar(255),
  [DeclareDate] datetime,
  [FullCorpCode] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE yth_aptitudebasicinfo (
  [Address] varchar(255),
  [AppContent] text,
  [AptitudeCertInfo] varchar(255),
  [AptitudeEconTypeNum] varchar(255),
  [AptitudeNum] varchar(255),
  [BarCode] varchar(255),
  [CorpCMan] varchar(255),
  [CorpCManDuty] varchar(255),
  [CorpCManTitle] varchar(255),
  [CorpIntro] varchar(255),
  [CorpName] varchar(255),
  [CorpRegAddress] varchar(255),
  [CorpRegPostCode] varchar(255),
  [CreditCode] varchar(255),
  [EISendDest] varchar(255),
  [Email] varchar(255),
  [FaxNo] varchar(255),
  [FirstBirthDate] datetime,
  [FullCorpCode] varchar(255),
  [HomePage] varchar(255),
  [LegalMan] varchar(255),
  [LegalManDuty] varchar(255),
  [LegalManIDCard] varchar(255),
  [LegalManTitle] varchar(255),
  [LicenseNum] varchar(255),
  [OfficePhone] varchar(255),
  [OldAptitudeContent] text,
  [OwnerCity] varchar(255),
  [pCMan] varchar(255),
  [pCManDuty] varchar(255),
  [pCManTitle] varchar(255),
  [Postalcode] varchar(255),
  [Row_GUID] varchar(255),
  [StateNum] varchar(255),
  [t2] varchar(255),
  [TechMan] varchar(255),
  [TechManDuty] varchar(255),
  [TechManTitle] varchar(255),
  [TroubleCount] varchar(255),
  [TroublEdie] varchar(255),
  [TroubleHarm] varchar(255),
  [TroubleLoss] varchar(255)
);
CREATE TABLE yth_aptitudeequip (
  [ApEquipNum] int,
  [AptitudeNum] varchar(255),
  [EquipCount] varchar(255),
  [EquipName] varchar(255),
  [EquipNum] int,
  [EquipPower] varchar(255),
  [FullCorpCode] varchar(255),
  [NetValue] varchar(255),
  [OriginalValue] varchar(255),
  [SortNum] int,
  [Spec] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE yth_aptitudefinance (
  [AptitudeNum] varchar(255),
  [FullCorpCode] varchar(255),
  [RegPrin] varchar(255),
  [t2] varchar(255)
);
CREATE TABLE yth_aptitudemanager (
  [ApManagerNum] int,
  [AptitudeNum] varchar(255),
  [BirthDay] datetime,
  [Duty] varchar(255),
  [EduLevelName] varchar(255),
  [FullCorpCode] varchar(255),
  [GraduateInfo] varchar(255),
  [Mobile] varchar(255),
  [Sex] varchar(255),
  [t2] varchar(255),
  [TechTitleName] varchar(255),
  [Telephone] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [UserType] varchar(255),
  [WorkHistory] varchar(255)
);
CREATE TABLE yth_aptitudepeople (
  [AArchitecture] varchar(255),
  [AptitudeNum] varchar(255),
  [ARArchitecture] varchar(255),
  [ARegConstruct] varchar(255),
  [ARRegConstruct] varchar(255),
  [ARStruct] varchar(255),
  [AStruct] varchar(255),
  [BArchitecture] varchar(255),
  [BRArchitecture] varchar(255),
  [BRegConstruct] varchar(255),
  [BRRegConstruct] varchar(255),
  [BRStruct] varchar(255),
  [BStruct] varchar(255),
  [Electric] varchar(255),
  [Equip] varchar(255),
  [FullCorpCode] varchar(255),
  [HTitle] varchar(255),
  [MTitle] varchar(255),
  [PMFirst] varchar(255),
  [PMSecond] varchar(255),
  [PMThree] varchar(255),
  [PMTotal] varchar(255),
  [RElectric] varchar(255),
  [REquip] varchar(255),
  [RetirePeople] varchar(255),
  [t2] varchar(255),
  [TechPeople] varchar(255),
  [TechRetire] varchar(255),
  [TotalPeople] varchar(255)
);
CREATE TABLE yth_aptitudepm (
  [Age] varchar(255),
  [ApPMNum] int,
  [AptitudeNum] varchar(255),
  [BirthDay] datetime,
  [FullCorpCode] varchar(255),
  [IdCard] varchar(255),
  [PMLevel] varchar(255),
  [RegCertNum] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [t2] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE yth_aptitudeproject (
  [ApProjectNum] int,
  [AptitudeNum] varchar(255),
  [BDate] datetime,
  [ConsStyleNum] varchar(255),
  [EDate] datetime,
  [FullCorpCode] varchar(255),
  [ProContractStyleNum] varchar(255),
  [ProjectName] varchar(255),
  [ProvinceNum] varchar(255),
  [SortNum] int,
  [t2] varchar(255)
);
CREATE TABLE yth_aptituderegpeople (
  [Age] varchar(255),
  [ApRegNum] int,
  [AptitudeNum] varchar(255),
  [BirthDay] datetime,
  [FullCorpCode] varchar(255),
  [IdCard] varchar(255),
  [LevelName] varchar(255),
  [Memo] varchar(255),
  [RegCertNum] varchar(255),
  [RegEngineerTypeNum] varchar(255),
  [RegSealNum] varchar(255),
  [SortNum] int,
  [SpecialityName] varchar(255),
  [t2] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE yth_aptitudetech (
  [ApTechNum] int,
  [AptitudeNum] varchar(255),
  [EduLevelName] varchar(255),
  [FullCorpCode] varchar(255),
  [IdCard] varchar(255),
  [LearnSpec] varchar(255),
  [SortNum] int,
  [SpecialityNum] varchar(255),
  [t2] varchar(255),
  [TechTitleName] varchar(255),
  [UserName] varchar(255),
  [UserNum] int,
  [WorkYear] varchar(255)
);
CREATE TABLE yth_consstyledic (
  [ConsStyleName] varchar(255),
  [ConsStyleNum] varchar(255)
);
CREATE TABLE yth_project (
  [ConsStyleNum] varchar(255),
  [ProContractStyleNum] varchar(255),
  [ProjectNum] int,
  [ProvinceNum] varchar(255),
  [UserNum] int,
  [ProjectName] varchar(255),
  [BargainNum] varchar(255)
);
CREATE TABLE yth_projectkinddic (
  [projectkindNum] varchar(255),
  [projectkindName] varchar(255)
);
CREATE TABLE yth_projectstyledic (
  [ProContractStyleName] varchar(255),
  [ProContractStyleNum] varchar(255)
);
CREATE TABLE yth_tbaptitudeworkach (
  [AptitudeNum] varchar(255),
  [AptitudeWorkAchID] int,
  [Authenticator] varchar(255),
  [AwardThing] varchar(255),
  [corpName] varchar(255),
  [DeedNum] int,
  [DWorkPhaseNum] varchar(255),
  [EDate] datetime,
  [FinishThing] varchar(255),
  [FULLCORPCODE] varchar(255),
  [IsProOuter] varchar(255),
  [Level] varchar(255),
  [LinkPhone] varchar(255),
  [OpNum] int,
  [ProjectName] varchar(255),
  [ProjectSize] varchar(255),
  [RegDate] datetime,
  [sortnum] int,
  [SpecialtyName] varchar(255),
  [t2] varchar(255),
  [TakeonPart] varchar(255),
  [username] varchar(255),
  [UserNum] int,
  [WorkPhase] varchar(255)
);
CREATE TABLE yth_tradetypedic (
  [TradeTypeName] varchar(255),
  [TradeTypeNum] varchar(255)
);
CREATE TABLE zcry_tbcallingtypedic (
  [CallingTypename] varchar(255),
  [CallingTypeNum] varchar(255)
);
CREATE TABLE zcry_tbcitydic (
  [Cityname] varchar(255),
  [CityNum] varchar(255)
);
CREATE TABLE zcry_tbclassdic (
  [ClassName] varchar(255),
  [ClassNum] varchar(255),
  [SortNum] int,
  [SpecialtyTypeNum] varchar(255)
);
CREATE TABLE zcry_tbcorpuserinfo (
  [Is_Report] varchar(255),
  [Report_Date] datetime,
  [t] varchar(255),
  [t_Date] datetime
);
CREATE TABLE zcry_tbcreditrecord (
  [CreditRecordNum] int,
  [IsUpload] varchar(255),
  [UploadDate] datetime
);
CREATE TABLE zcry_tbdeclartypedic (
  [DeclareTypeName] varchar(255),
  [DeclareTypeNum] varchar(255)
);
CREATE TABLE zcry_tbeduleveldic (
  [EduLevelname] varchar(255),
  [EduLevelNum] varchar(255)
);
CREATE TABLE zcry_tbexamuserinfo (
  [CorpIsReported] varchar(255),
  [CorpReportDate] datetime,
  [EduLevelNum] varchar(255),
  [IDCARD] varchar(255),
  [nationNum] varchar(255),
  [PersonID] varchar(255),
  [pIsReported] varchar(255),
  [pReportDate] datetime,
  [ProposerDate] datetime,
  [Row_GUID] varchar(255),
  [SEX] varchar(255),
  [SpecialtyTypeNum] varchar(255),
  [TechTitleNum] varchar(255),
  [USERNAME] varchar(255)
);
CREATE TABLE zcry_tbfirstregworkdeed (
  [DeclareInfoNum] varchar(255),
  [WorkDeedNum] int
);
CREATE TABLE zcry_tbgaintitletypedic (
  [GainTitleTypeName] varchar(255),
  [GainTitleTypeNum] varchar(255)
);
CREATE TABLE zcry_tbnationdic (
  [Nationname] varchar(255),
  [Nationnum] varchar(255)
);
CREATE TABLE zcry_tbpersoncardtypedic (
  [IDTypeNum] varchar(255),
  [PersonCardTypename] varchar(255),
  [PersonCardTypeNum] varchar(255)
);
CREATE TABLE zcry_tbpersondeclareinfo (
  [Address] varchar(255),
  [Birthday] datetime,
  [CallingTypeNum] varchar(255),
  [CityNum] varchar(255),
  [CorpGUID] varchar(255),
  [CorpIsReported] varchar(255),
  [CorpName] varchar(255),
  [CorpReportDate] datetime,
  [DeclareInfoNum] varchar(255),
  [DeclareStateNum] varchar(255),
  [DeclareTypeNum] varchar(255),
  [DuringYear] varchar(255),
  [EducationSchool] varchar(255),
  [EduEndDate] datetime,
  [Encouragement] varchar(255),
  [GainTitleDate] datetime,
  [GainTitleTypeNum] varchar(255),
  [IsCityProgaraming] varchar(255),
  [IsConstructEngineer] varchar(255),
  [IsCostEngineer] varchar(255),
  [IsHouseBroker] varchar(255),
  [IsHouseEvaluate] varchar(255),
  [IsOtherEngineer] varchar(255),
  [IsProvincePerson] varchar(255),
  [IsSupervisorEngineer] varchar(255),
  [JOBSTARTDATE] datetime,
  [LicenceCode] varchar(255),
  [LinkPhone] varchar(255),
  [Mobile] varchar(255),
  [NationNum] varchar(255),
  [OldCorpGUID] varchar(255),
  [OldCorpName] varchar(255),
  [OldRegCertNum] int,
  [OldRegStampNum] varchar(255),
  [OldStampEffectDate] datetime,
  [OtherEngineer1] varchar(255),
  [PersonCard] varchar(255),
  [PersonCardTypeNum] varchar(255),
  [PersonID] varchar(255),
  [PersonName] varchar(255),
  [pIsReported] varchar(255),
  [PostCode] varchar(255),
  [pReportDate] datetime,
  [ProposerDate] datetime,
  [ProvinceNum] varchar(255),
  [Punishment] varchar(255),
  [Remarks] varchar(255),
  [SchoolDegreeNum] varchar(255),
  [SchoolLevelNum] varchar(255),
  [SexTypeID] varchar(255),
  [Specialty] varchar(255),
  [SpecialtyTypeNum] varchar(255),
  [TechTitleNum] varchar(255),
  [TechTitleStartDate] datetime,
  [UserNum] int
);
CREATE TABLE zcry_tbprovincedic (
  [Provincename] varchar(255),
  [ProvinceNum] varchar(255)
);
CREATE TABLE zcry_tbschooldegreedic (
  [SchoolDegreename] varchar(255),
  [SchoolDegreeNum] varchar(255)
);
CREATE TABLE zcry_tbsexdic (
  [SexName] varchar(255),
  [SexNum] varchar(255)
);
CREATE TABLE zcry_tbsigpic (
  [DeclareInfoNum] varchar(255),
  [IsReported] varchar(255),
  [PersonName] varchar(255),
  [ReportDate] datetime,
  [tDate] datetime,
  [ted] varchar(255)
);
CREATE TABLE zcry_tbspecialtytypedic (
  [IsOpened] varchar(255),
  [SpecialtyShortName] varchar(255),
  [SpecialtyTypeName] varchar(255),
  [SpecialtyTypeNum] varchar(255)
);
CREATE TABLE zcry_tbtechtitledic (
  [TechTitleName] varchar(255),
  [TechTitleNum] varchar(255)
);
CREATE TABLE zcry_tbworkdeed (
  [IsUpload] varchar(255),
  [UploadDate] datetime,
  [WorkDeedNum] int
);
CREATE TABLE zj_declarereguser (
  [CreateDate] datetime,
  [DeclareID] varchar(255),
  [DeclareType] varchar(255),
  [DepartID] varchar(255),
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [IsExistGraduateImage] varchar(255),
  [IsExistIDCardImage] varchar(255),
  [IsExistRegCertImage] varchar(255),
  [IsExistSigPic] varchar(255),
  [IsExistTitleImage] varchar(255),
  [IsOutZJ] varchar(255),
  [IsUpload] varchar(255),
  [IsYZC] varchar(255),
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE zj_declareuserimage (
  [DeclareID] varchar(255),
  [IDCard] varchar(255),
  [IdTypeNum] varchar(255),
  [ImageID] varchar(255),
  [ImageType] varchar(255),
  [ImgIndex] varchar(255),
  [UserImage] image,
  [UserName] varchar(255),
  [UserNum] int
);
CREATE TABLE zj_outrenewcertinfo (
  [RecordNum] int
);
CREATE TABLE zj_outrenewcorpbasicinfo (
  [RecordNum] int
);
CREATE TABLE zj_outrenewforeigncorpinfo (
  [RecordNum] int
);
CREATE TABLE zj_outrenewproject (
  [RecordNum] int
);
CREATE TABLE zj_outrenewreguserinfo (
  [RecordNum] int
);
CREATE TABLE zj_outrenewtechuserinfo (
  [RecordNum] int
);

-- Seed: the rows the code expects to exist.
-- The configuration row: administrator password 'admin', no registration code; the service
-- addresses point at the stand-in services on this machine (stubs/EpdmServices, port 8765).
INSERT INTO tbftp(FTPNUM,SYSPW,Temp,Ver,IsBlankDB,StateNum,CORPSERVICENUMBER,ZCRY_ClientType,
  APTITUDECASEWSURL,WEBSERVICEURL,P2pUrl,ZCRY_NameServerUrl,ZCRY_NameServerUrl_Center,AnHuiWsUrl,GanSuWsUrl,XinJiangWsUrl,
  BeiJingWsUrl,NeiMengWsUrl,HeNanWsUrl,BeiAnSigPicUrl,BeiAnSigPicReportUrl,ImageServiceUrl,CsFileServiceUrl,CreditAlterWsUrl)
VALUES(1,'admin','',1001,'0','012','3','VER_INDPROVINCE',
  'http://127.0.0.1:8765/EIReceiveService.asmx','http://127.0.0.1:8765/EIReceiveService.asmx','http://127.0.0.1:8765/',
  'http://127.0.0.1:8765/NameServer.asmx','http://127.0.0.1:8765/NameServer.asmx','http://127.0.0.1:8765/EIReceiveService.asmx',
  'http://127.0.0.1:8765/EIReceiveService.asmx','http://127.0.0.1:8765/EIReceiveService.asmx','http://127.0.0.1:8765/EIReceiveService.asmx',
  'http://127.0.0.1:8765/EIReceiveService.asmx','http://127.0.0.1:8765/EIReceiveService.asmx','http://127.0.0.1:8765/SigPicService.asmx',
  'http://127.0.0.1:8765/EIReceiveService.asmx','http://127.0.0.1:8765/AptitudeAttachManageService.asmx',
  'http://127.0.0.1:8765/CsFileManagerService.asmx','http://127.0.0.1:8765/CreditAlterService.asmx');
-- The company of this database.
INSERT INTO tbcorpbasicinfo(FullCorpCode,CorpCode,CorpName,StateNum,CityNum,OwnerCity,AdminSubjectionNum,LegalMan,Address)
VALUES('120001','12345678-9','示例勘察设计院','012','330100','杭州市','001','张三','杭州市西湖区');
INSERT INTO tbprovincedic(StateNum,ProvinceNum,ProvinceName) VALUES('012','33','浙江省');
-- The top department.
INSERT INTO tbdepart(DepartNum,DepartName,PreDepartNum,SortNum) VALUES(1,'总院',-1,1);
-- Menus.
INSERT INTO tbmenumanage(id,ParentID,SortNum,ClassName,Paramter1) VALUES(1514,0,1,'','');
INSERT INTO tbmenumanage(id,ParentID,SortNum,ClassName,Paramter1) VALUES(703,1514,1,'Epdm.Aptitude.MainForm','');
-- Dictionaries.
INSERT INTO tbsexdic(SexNum,SexName) VALUES('001','男');
INSERT INTO tbsexdic(SexNum,SexName) VALUES('002','女');
INSERT INTO tbworkthingdic(WorkThingNum,WorkThingName) VALUES('001','在职');
INSERT INTO tbworkthingdic(WorkThingNum,WorkThingName) VALUES('008','调离');
INSERT INTO tbtechtitledic(TechTitleNum,TechTitleName) VALUES('001','高级工程师');
INSERT INTO tbtechtitledic(TechTitleNum,TechTitleName) VALUES('002','工程师');
INSERT INTO tbeduleveldic(EduLevelNum,EduLevelName) VALUES('001','本科');
INSERT INTO tbdutydic(DutyNum,DutyName) VALUES('001','所长');
INSERT INTO tbnationdic(NationNum,NationName) VALUES('001','汉族');
INSERT INTO tbidtypedic(IDTypeNum,IDTypeName) VALUES('001','身份证');
INSERT INTO tbregengineertypedic(RegEngineerTypeNum,RegEngineertypeName,RegEngineerTypeShortName,SpecialtyTypeNum) VALUES('011','一级注册建筑师','一级建筑师','5');
INSERT INTO tbcerttypedic(CertTypeNum,CertTypeName) VALUES('200','工程勘察'),('300','工程设计'),('500','工程监理'),('800','建筑施工');
INSERT INTO tbcerttitleleveldic(TitleLevel,TitleLevelName) VALUES('001','甲级');
INSERT INTO tbtradetypedic(TradeTypeNum,TradeTypeName) VALUES('001','建筑行业');
INSERT INTO tbstatedic(StateNum,StateName) VALUES('012','浙江省');
-- The cities of the home province and of the provinces the filings go to.
INSERT INTO tbcitydic(CityNum,CityName) VALUES
  ('330100','杭州市'),('330200','宁波市'),('330300','温州市'),('330400','嘉兴市'),('330500','湖州市'),
  ('330600','绍兴市'),('330700','金华市'),('330800','衢州市'),('330900','舟山市'),('331000','台州市'),
  ('331100','丽水市');
INSERT INTO tbcitydic(CityNum,CityName) VALUES
  ('110100','北京市');
INSERT INTO tbcitydic(CityNum,CityName) VALUES
  ('150100','呼和浩特市'),('150200','包头市'),('150300','乌海市'),('150400','赤峰市'),('150500','通辽市'),
  ('150600','鄂尔多斯市'),('150700','呼伦贝尔市'),('150800','巴彦淖尔市'),('150900','乌兰察布市'),('152200','兴安盟'),
  ('152500','锡林郭勒盟'),('152900','阿拉善盟');
INSERT INTO tbcitydic(CityNum,CityName) VALUES
  ('340100','合肥市'),('340200','芜湖市'),('340300','蚌埠市'),('340400','淮南市'),('340500','马鞍山市'),
  ('340600','淮北市'),('340700','铜陵市'),('340800','安庆市'),('341000','黄山市'),('341100','滁州市'),
  ('341200','阜阳市'),('341300','宿州市'),('341500','六安市'),('341600','亳州市'),('341700','池州市'),
  ('341800','宣城市');
INSERT INTO tbcitydic(CityNum,CityName) VALUES
  ('410100','郑州市'),('410200','开封市'),('410300','洛阳市'),('410400','平顶山市'),('410500','安阳市'),
  ('410600','鹤壁市'),('410700','新乡市'),('410800','焦作市'),('410900','濮阳市'),('411000','许昌市'),
  ('411100','漯河市'),('411200','三门峡市'),('411300','南阳市'),('411400','商丘市'),('411500','信阳市'),
  ('411600','周口市'),('411700','驻马店市'),('419001','济源市');
INSERT INTO tbcitydic(CityNum,CityName) VALUES
  ('620100','兰州市'),('620200','嘉峪关市'),('620300','金昌市'),('620400','白银市'),('620500','天水市'),
  ('620600','武威市'),('620700','张掖市'),('620800','平凉市'),('620900','酒泉市'),('621000','庆阳市'),
  ('621100','定西市'),('621200','陇南市'),('622900','临夏回族自治州'),('623000','甘南藏族自治州');
INSERT INTO tbcitydic(CityNum,CityName) VALUES
  ('650100','乌鲁木齐市'),('650200','克拉玛依市'),('650400','吐鲁番市'),('650500','哈密市'),('652300','昌吉回族自治州'),
  ('652700','博尔塔拉蒙古自治州'),('652800','巴音郭楞蒙古自治州'),('652900','阿克苏地区'),('653000','克孜勒苏柯尔克孜自治州'),
  ('653100','喀什地区'),('653200','和田地区'),('654000','伊犁哈萨克自治州'),('654200','塔城地区'),('654300','阿勒泰地区'),
  ('659001','石河子市'),('659002','阿拉尔市'),('659003','图木舒克市'),('659004','五家渠市');
INSERT INTO tboptypedic(OpTypeNum,OpTypeName) VALUES('001','建筑工程');
INSERT INTO tbdesignworkphasedic(DWorkPhaseNum,DWorkPhaseName) VALUES('312','初步设计'),('313','施工图设计'),('670','境外工程总承包');
INSERT INTO tbbargaintypedic(BargainTypeNum,BargainTypeName) VALUES('001','设计合同');
