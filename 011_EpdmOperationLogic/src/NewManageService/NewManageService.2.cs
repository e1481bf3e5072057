namespace Epdm.OperationLogic.NewManageService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NewManageServiceSoap", Namespace="http://www.belralin.com.cn/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetManageCertTypePowerInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManageCertTypePowerInfoByUserIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveManageCertTypePowerInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManageUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserPowerInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveUserPowerInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSelectUserInfoDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertTypeDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCertTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCertTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpBasicInfoFieldDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCorpBasicInfoFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCorpBasicInfoFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback TestCorpBasicInfoFieldIsEditOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertificateInfoFieldDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCertificateInfoFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteCertificateInfoFieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpBasicAndCertificateFieldDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateReportAndFormManageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReportAndFormManageDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReportAndFormManageDetailsVerOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertPrintDictInfoDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertPrintDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertCopyPrintDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertModifyPrintDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddCertCopyCountFormOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertAndCorpPrintDetailsDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpAndCertFormManageDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertPrintNumberApplyDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertPrintNumberAuditingDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertPrintNumberMinValueOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertPrintNumberMinValueListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertPrintNumberMinValue2OperationCompleted;
        
        private System.Threading.SendOrPostCallback TestCertPrintNumberIsValidOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExportCertPrintNumberApplyDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendPrintNumberApplyOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePrintNumberApplyOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePrintNumberApplyAuditingStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePrintNumberApplyAuditingStatus1OperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCertPrintInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCertCopyPrintInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateCertModifyPrintInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendCertModifyPrintInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback BlankOutCertPrintInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsteadCertPrintInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoseCertPrintInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManageUserInfoDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendCertPrintInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBlankOutCertPrintNumberDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZHCertPrintNumberDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppendZHPrintNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteZHPrintNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBlankOutCertPrintNumberDataSet2OperationCompleted;
        
        private System.Threading.SendOrPostCallback BlankOutCertPrintNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDispensePrintNumberDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPrintNumberListOperationCompleted;
        
        private System.Threading.SendOrPostCallback DispensePrintNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLogInfoDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLogDicDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCertLogInfoDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUnReadMessageCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateMessageReadStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMessageDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateMessageInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteMessageInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSingleMessageDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSingleMessageAffixDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSystemLexicalDicDataSetOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateSystemLexicalDicOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSystemLexicalDicOperationCompleted;
        
        public event GetManageCertTypePowerInfoCompletedEventHandler GetManageCertTypePowerInfoCompleted;
        
        public event GetManageCertTypePowerInfoByUserIDCompletedEventHandler GetManageCertTypePowerInfoByUserIDCompleted;
        
        public event SaveManageCertTypePowerInfoCompletedEventHandler SaveManageCertTypePowerInfoCompleted;
        
        public event GetManageUserInfoCompletedEventHandler GetManageUserInfoCompleted;
        
        public event GetUserPowerInfoCompletedEventHandler GetUserPowerInfoCompleted;
        
        public event SaveUserPowerInfoCompletedEventHandler SaveUserPowerInfoCompleted;
        
        public event GetSelectUserInfoDataSetCompletedEventHandler GetSelectUserInfoDataSetCompleted;
        
        public event GetCertTypeDataSetCompletedEventHandler GetCertTypeDataSetCompleted;
        
        public event UpdateCertTypeCompletedEventHandler UpdateCertTypeCompleted;
        
        public event DeleteCertTypeCompletedEventHandler DeleteCertTypeCompleted;
        
        public event GetCorpBasicInfoFieldDataSetCompletedEventHandler GetCorpBasicInfoFieldDataSetCompleted;
        
        public event UpdateCorpBasicInfoFieldCompletedEventHandler UpdateCorpBasicInfoFieldCompleted;
        
        public event DeleteCorpBasicInfoFieldCompletedEventHandler DeleteCorpBasicInfoFieldCompleted;
        
        public event TestCorpBasicInfoFieldIsEditCompletedEventHandler TestCorpBasicInfoFieldIsEditCompleted;
        
        public event GetCertificateInfoFieldDataSetCompletedEventHandler GetCertificateInfoFieldDataSetCompleted;
        
        public event UpdateCertificateInfoFieldCompletedEventHandler UpdateCertificateInfoFieldCompleted;
        
        public event DeleteCertificateInfoFieldCompletedEventHandler DeleteCertificateInfoFieldCompleted;
        
        public event GetCorpBasicAndCertificateFieldDataSetCompletedEventHandler GetCorpBasicAndCertificateFieldDataSetCompleted;
        
        public event UpdateReportAndFormManageCompletedEventHandler UpdateReportAndFormManageCompleted;
        
        public event GetReportAndFormManageDetailsCompletedEventHandler GetReportAndFormManageDetailsCompleted;
        
        public event GetReportAndFormManageDetailsVerCompletedEventHandler GetReportAndFormManageDetailsVerCompleted;
        
        public event GetCertPrintDictInfoDataSetCompletedEventHandler GetCertPrintDictInfoDataSetCompleted;
        
        public event GetCertPrintDataSetCompletedEventHandler GetCertPrintDataSetCompleted;
        
        public event GetCertCopyPrintDataSetCompletedEventHandler GetCertCopyPrintDataSetCompleted;
        
        public event GetCertModifyPrintDataSetCompletedEventHandler GetCertModifyPrintDataSetCompleted;
        
        public event AddCertCopyCountFormCompletedEventHandler AddCertCopyCountFormCompleted;
        
        public event GetCertAndCorpPrintDetailsDataSetCompletedEventHandler GetCertAndCorpPrintDetailsDataSetCompleted;
        
        public event GetCorpAndCertFormManageDetailsCompletedEventHandler GetCorpAndCertFormManageDetailsCompleted;
        
        public event GetCertPrintNumberApplyDataSetCompletedEventHandler GetCertPrintNumberApplyDataSetCompleted;
        
        public event GetCertPrintNumberAuditingDataSetCompletedEventHandler GetCertPrintNumberAuditingDataSetCompleted;
        
        public event GetCertPrintNumberMinValueCompletedEventHandler GetCertPrintNumberMinValueCompleted;
        
        public event GetCertPrintNumberMinValueListCompletedEventHandler GetCertPrintNumberMinValueListCompleted;
        
        public event GetCertPrintNumberMinValue2CompletedEventHandler GetCertPrintNumberMinValue2Completed;
        
        public event TestCertPrintNumberIsValidCompletedEventHandler TestCertPrintNumberIsValidCompleted;
        
        public event ExportCertPrintNumberApplyDataSetCompletedEventHandler ExportCertPrintNumberApplyDataSetCompleted;
        
        public event AppendPrintNumberApplyCompletedEventHandler AppendPrintNumberApplyCompleted;
        
        public event DeletePrintNumberApplyCompletedEventHandler DeletePrintNumberApplyCompleted;
        
        public event UpdatePrintNumberApplyAuditingStatusCompletedEventHandler UpdatePrintNumberApplyAuditingStatusCompleted;
        
        public event UpdatePrintNumberApplyAuditingStatus1CompletedEventHandler UpdatePrintNumberApplyAuditingStatus1Completed;
        
        public event UpdateCertPrintInfoCompletedEventHandler UpdateCertPrintInfoCompleted;
        
        public event UpdateCertCopyPrintInfoCompletedEventHandler UpdateCertCopyPrintInfoCompleted;
        
        public event UpdateCertModifyPrintInfoCompletedEventHandler UpdateCertModifyPrintInfoCompleted;
        
        public event AppendCertModifyPrintInfoCompletedEventHandler AppendCertModifyPrintInfoCompleted;
        
        public event BlankOutCertPrintInfoCompletedEventHandler BlankOutCertPrintInfoCompleted;
        
        public event InsteadCertPrintInfoCompletedEventHandler InsteadCertPrintInfoCompleted;
        
        public event LoseCertPrintInfoCompletedEventHandler LoseCertPrintInfoCompleted;
        
        public event GetManageUserInfoDataSetCompletedEventHandler GetManageUserInfoDataSetCompleted;
        
        public event AppendCertPrintInfoCompletedEventHandler AppendCertPrintInfoCompleted;
        
        public event GetBlankOutCertPrintNumberDataSetCompletedEventHandler GetBlankOutCertPrintNumberDataSetCompleted;
        
        public event GetZHCertPrintNumberDataSetCompletedEventHandler GetZHCertPrintNumberDataSetCompleted;
        
        public event AppendZHPrintNumberCompletedEventHandler AppendZHPrintNumberCompleted;
        
        public event DeleteZHPrintNumberCompletedEventHandler DeleteZHPrintNumberCompleted;
        
        public event GetBlankOutCertPrintNumberDataSet2CompletedEventHandler GetBlankOutCertPrintNumberDataSet2Completed;
        
        public event BlankOutCertPrintNumberCompletedEventHandler BlankOutCertPrintNumberCompleted;
        
        public event GetDispensePrintNumberDataSetCompletedEventHandler GetDispensePrintNumberDataSetCompleted;
        
        public event GetPrintNumberListCompletedEventHandler GetPrintNumberListCompleted;
        
        public event DispensePrintNumberCompletedEventHandler DispensePrintNumberCompleted;
        
        public event GetLogInfoDataSetCompletedEventHandler GetLogInfoDataSetCompleted;
        
        public event GetLogDicDataSetCompletedEventHandler GetLogDicDataSetCompleted;
        
        public event GetCertLogInfoDataSetCompletedEventHandler GetCertLogInfoDataSetCompleted;
        
        public event GetUnReadMessageCountCompletedEventHandler GetUnReadMessageCountCompleted;
        
        public event UpdateMessageReadStatusCompletedEventHandler UpdateMessageReadStatusCompleted;
        
        public event GetMessageDataSetCompletedEventHandler GetMessageDataSetCompleted;
        
        public event UpdateMessageInfoCompletedEventHandler UpdateMessageInfoCompleted;
        
        public event DeleteMessageInfoCompletedEventHandler DeleteMessageInfoCompleted;
        
        public event GetSingleMessageDetailsCompletedEventHandler GetSingleMessageDetailsCompleted;
        
        public event GetSingleMessageAffixDetailsCompletedEventHandler GetSingleMessageAffixDetailsCompleted;
        
        public event GetSystemLexicalDicDataSetCompletedEventHandler GetSystemLexicalDicDataSetCompleted;
        
        public event UpdateSystemLexicalDicCompletedEventHandler UpdateSystemLexicalDicCompleted;
        
        public event DeleteSystemLexicalDicCompletedEventHandler DeleteSystemLexicalDicCompleted;
    }
}
