/*
 * Declares one completion event per remote operation of NewManageService; each is raised by that
 * operation's private completion handler after its Async call finishes, carrying an
 * operation-specific event args object built from the framework's results, error, cancelled flag
 * and user state. Field-like events start as null, and the handlers skip raising when they are, so
 * a subscriber attached after a reply has been dispatched never sees that reply. Subscriptions
 * stay on the client instance and apply to every later Async call of the same operation, so a
 * handler must use UserState to match a completion to its request.
 */
namespace Epdm.OperationLogic.NewManageService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class NewManageService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The delegate type of each event fixes which event args class its subscribers receive, so
        /// operation, delegate and args class must stay paired one to one.
        /// </summary>
        public event GetManageCertTypePowerInfoCompletedEventHandler GetManageCertTypePowerInfoCompleted;
        
        public event GetManageCertTypePowerInfoByUserIDCompletedEventHandler GetManageCertTypePowerInfoByUserIDCompleted;
        
        public event SaveManageCertTypePowerInfoCompletedEventHandler SaveManageCertTypePowerInfoCompleted;
        
        public event GetManageUserInfoCompletedEventHandler GetManageUserInfoCompleted;
        
        public event GetUserPowerInfoCompletedEventHandler GetUserPowerInfoCompleted;
        
        public event SaveUserPowerInfoCompletedEventHandler SaveUserPowerInfoCompleted;
        
        public event GetSelectUserInfoDataSetCompletedEventHandler GetSelectUserInfoDataSetCompleted;
        
        /// <summary>
        /// The cert type query, update and delete events are separate; a form that issues all three
        /// must subscribe to each, because a completion never raises a sibling operation's event.
        /// </summary>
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
        
        /// <summary>
        /// Its own event: handlers of GetReportAndFormManageDetailsCompleted are not called when
        /// the Ver operation completes, and the reverse also holds.
        /// </summary>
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
        
        /// <summary>
        /// The plain, List and 2 minimum-value events are independent; each fires only for
        /// completions of its own operation.
        /// </summary>
        public event GetCertPrintNumberMinValueCompletedEventHandler GetCertPrintNumberMinValueCompleted;
        
        public event GetCertPrintNumberMinValueListCompletedEventHandler GetCertPrintNumberMinValueListCompleted;
        
        public event GetCertPrintNumberMinValue2CompletedEventHandler GetCertPrintNumberMinValue2Completed;
        
        public event TestCertPrintNumberIsValidCompletedEventHandler TestCertPrintNumberIsValidCompleted;
        
        public event ExportCertPrintNumberApplyDataSetCompletedEventHandler ExportCertPrintNumberApplyDataSetCompleted;
        
        public event AppendPrintNumberApplyCompletedEventHandler AppendPrintNumberApplyCompleted;
        
        public event DeletePrintNumberApplyCompletedEventHandler DeletePrintNumberApplyCompleted;
        
        /// <summary>
        /// Raised by OnUpdatePrintNumberApplyAuditingStatusOperationCompleted, which forwards
        /// results, error, cancelled flag and user state without inspecting them.
        /// </summary>
        public event UpdatePrintNumberApplyAuditingStatusCompletedEventHandler UpdatePrintNumberApplyAuditingStatusCompleted;
        
        /// <summary>
        /// Distinct from the event above; raised only by
        /// OnUpdatePrintNumberApplyAuditingStatus1OperationCompleted once
        /// UpdatePrintNumberApplyAuditingStatus1Async finishes.
        /// </summary>
        public event UpdatePrintNumberApplyAuditingStatus1CompletedEventHandler UpdatePrintNumberApplyAuditingStatus1Completed;
        
        /// <summary>
        /// From here through AppendCertPrintInfoCompleted each event is raised by the completion
        /// handler next to its Async method, and the forwarded results hold the operation's bool at
        /// index 0 and its error message at index 1.
        /// </summary>
        public event UpdateCertPrintInfoCompletedEventHandler UpdateCertPrintInfoCompleted;
        
        public event UpdateCertCopyPrintInfoCompletedEventHandler UpdateCertCopyPrintInfoCompleted;
        
        public event UpdateCertModifyPrintInfoCompletedEventHandler UpdateCertModifyPrintInfoCompleted;
        
        public event AppendCertModifyPrintInfoCompletedEventHandler AppendCertModifyPrintInfoCompleted;
        
        public event BlankOutCertPrintInfoCompletedEventHandler BlankOutCertPrintInfoCompleted;
        
        public event InsteadCertPrintInfoCompletedEventHandler InsteadCertPrintInfoCompleted;
        
        public event LoseCertPrintInfoCompletedEventHandler LoseCertPrintInfoCompleted;
        
        /// <summary>
        /// The forwarded results of this operation hold a byte array at index 0 rather than a bool,
        /// unlike the print-info events around it.
        /// </summary>
        public event GetManageUserInfoDataSetCompletedEventHandler GetManageUserInfoDataSetCompleted;
        
        public event AppendCertPrintInfoCompletedEventHandler AppendCertPrintInfoCompleted;
        
        /// <summary>
        /// Raised after GetBlankOutCertPrintNumberDataSetAsync; that method takes its paging values
        /// by value, so this event is the only route for the server's page index, record count and
        /// page count.
        /// </summary>
        public event GetBlankOutCertPrintNumberDataSetCompletedEventHandler GetBlankOutCertPrintNumberDataSetCompleted;
        
        public event GetZHCertPrintNumberDataSetCompletedEventHandler GetZHCertPrintNumberDataSetCompleted;
        
        public event AppendZHPrintNumberCompletedEventHandler AppendZHPrintNumberCompleted;
        
        public event DeleteZHPrintNumberCompletedEventHandler DeleteZHPrintNumberCompleted;
        
        /// <summary>
        /// Separate from GetBlankOutCertPrintNumberDataSetCompleted; completions of the 2 operation
        /// never reach the earlier event's handlers.
        /// </summary>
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
