namespace Epdm.OperationLogic.EIReceiveService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EIReceiveServiceSoap", Namespace="http://tempuri.org/")]
    public partial class EIReceiveService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetNianBaoStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBJCorpJGErrOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFinanceYearOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBuChongStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback BeginCorpClientUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback CorpClientUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback EndCorpClientUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNianBaoIsTuihuiOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNianBaoAllStatusInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback JudgeBJZZJDJCIsReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReceiveEIDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback PersonOutApplyOperationCompleted;
        
        private System.Threading.SendOrPostCallback PersonOutApplyDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback PersonInApplyOperationCompleted;
        
        private System.Threading.SendOrPostCallback PersonChangeApplyOperationCompleted;
        
        private System.Threading.SendOrPostCallback isProceedFirstCaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback isProceedElseCaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback isCorpDeclareOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadOutProvinceDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownOutProvinceDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownCorpBasicInfoDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownCorpUserInfoDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpCaseStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBJZZJDJCCaseStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpUserAndCertInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadSLBDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback getStatReportDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAptitudeDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpUserCaseStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpLoadBeiAnSigPicDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatReportDeclareDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsSendXinJiangSingleProjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback PersonOutApply_AnHuiOperationCompleted;
        
        private System.Threading.SendOrPostCallback PersonInApply_AnHuiOperationCompleted;
        
        private System.Threading.SendOrPostCallback PersonChangeApply_AnHuiOperationCompleted;
        
        private System.Threading.SendOrPostCallback isProceedFirstCase_AnHuiOperationCompleted;
        
        private System.Threading.SendOrPostCallback isProceedElseCase_AnHuiOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAnHuiCorpUserCaseInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAnHuiNoteBookInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadOutBJDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadBJOutProRecordInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback isProceedDataBackUp_AnHuiOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpRegUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback JudgeUserIsReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback JudgeUserIsReport_ZheJiangOperationCompleted;
        
        private System.Threading.SendOrPostCallback JudgeUserIsReport_NeiMengOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckPersonIsExistSigPicOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpCaseUserAndRegUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBJCorpCaseUserAndRegUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpCaseUserAndRegUserInfoFromGxOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZJCorpRegUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetHNCorpRegUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSKCorpRegUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatReportTakeBackInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsAllowDeclareBJApYearCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNMZZDTKHCaseStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpCaseUserAndRegUserAndCertInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCorpCertInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DownCorpCaseUserInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback JudgeUserIsExistInCaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback JudgeUserIsInZJCaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback JudgeUserIsInGXCaseOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadUserIDCardInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadOutHNDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback OutCorpHNInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEiRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback AreaCityOperationCompleted;
        
        private System.Threading.SendOrPostCallback CitynameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserByCorpOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReturnUserStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetEI6_CorpCaseStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback EI6_ReceiveEIDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback DelNianBaoTuiHuiStatusOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        private GetNianBaoStatusCompletedEventHandler GetNianBaoStatusCompletedHandler;
        
        private GetBJCorpJGErrCompletedEventHandler GetBJCorpJGErrCompletedHandler;
        
        private GetFinanceYearCompletedEventHandler GetFinanceYearCompletedHandler;
        
        private GetBuChongStateCompletedEventHandler GetBuChongStateCompletedHandler;
        
        private BeginCorpClientUploadCompletedEventHandler BeginCorpClientUploadCompletedHandler;
        
        private CorpClientUploadCompletedEventHandler CorpClientUploadCompletedHandler;
        
        private EndCorpClientUploadCompletedEventHandler EndCorpClientUploadCompletedHandler;
        
        private GetNianBaoIsTuihuiCompletedEventHandler GetNianBaoIsTuihuiCompletedHandler;
        
        private GetNianBaoAllStatusInfoCompletedEventHandler GetNianBaoAllStatusInfoCompletedHandler;
        
        private JudgeBJZZJDJCIsReportCompletedEventHandler JudgeBJZZJDJCIsReportCompletedHandler;
        
        private ReceiveEIDataCompletedEventHandler ReceiveEIDataCompletedHandler;
        
        private PersonOutApplyCompletedEventHandler PersonOutApplyCompletedHandler;
        
        private PersonOutApplyDataCompletedEventHandler PersonOutApplyDataCompletedHandler;
        
        private PersonInApplyCompletedEventHandler PersonInApplyCompletedHandler;
        
        private PersonChangeApplyCompletedEventHandler PersonChangeApplyCompletedHandler;
        
        private isProceedFirstCaseCompletedEventHandler isProceedFirstCaseCompletedHandler;
        
        private isProceedElseCaseCompletedEventHandler isProceedElseCaseCompletedHandler;
        
        private isCorpDeclareCompletedEventHandler isCorpDeclareCompletedHandler;
        
        private UpLoadOutProvinceDataCompletedEventHandler UpLoadOutProvinceDataCompletedHandler;
        
        private DownOutProvinceDataCompletedEventHandler DownOutProvinceDataCompletedHandler;
        
        private DownCorpBasicInfoDataCompletedEventHandler DownCorpBasicInfoDataCompletedHandler;
        
        private DownCorpUserInfoDataCompletedEventHandler DownCorpUserInfoDataCompletedHandler;
        
        private GetCorpCaseStatusCompletedEventHandler GetCorpCaseStatusCompletedHandler;
        
        private GetBJZZJDJCCaseStatusCompletedEventHandler GetBJZZJDJCCaseStatusCompletedHandler;
        
        private GetCorpUserAndCertInfoCompletedEventHandler GetCorpUserAndCertInfoCompletedHandler;
        
        private UpLoadSLBDataCompletedEventHandler UpLoadSLBDataCompletedHandler;
        
        private getStatReportDataCompletedEventHandler getStatReportDataCompletedHandler;
        
        private getAptitudeDataCompletedEventHandler getAptitudeDataCompletedHandler;
        
        private GetCorpUserCaseStatusCompletedEventHandler GetCorpUserCaseStatusCompletedHandler;
        
        private UpLoadBeiAnSigPicDataCompletedEventHandler UpLoadBeiAnSigPicDataCompletedHandler;
        
        private GetStatReportDeclareDateCompletedEventHandler GetStatReportDeclareDateCompletedHandler;
        
        private IsSendXinJiangSingleProjectCompletedEventHandler IsSendXinJiangSingleProjectCompletedHandler;
        
        private PersonOutApply_AnHuiCompletedEventHandler PersonOutApply_AnHuiCompletedHandler;
        
        private PersonInApply_AnHuiCompletedEventHandler PersonInApply_AnHuiCompletedHandler;
        
        private PersonChangeApply_AnHuiCompletedEventHandler PersonChangeApply_AnHuiCompletedHandler;
        
        private isProceedFirstCase_AnHuiCompletedEventHandler isProceedFirstCase_AnHuiCompletedHandler;
        
        private isProceedElseCase_AnHuiCompletedEventHandler isProceedElseCase_AnHuiCompletedHandler;
        
        private GetAnHuiCorpUserCaseInfoCompletedEventHandler GetAnHuiCorpUserCaseInfoCompletedHandler;
        
        private GetAnHuiNoteBookInfoCompletedEventHandler GetAnHuiNoteBookInfoCompletedHandler;
        
        private UploadOutBJDataCompletedEventHandler UploadOutBJDataCompletedHandler;
        
        private UploadBJOutProRecordInfoCompletedEventHandler UploadBJOutProRecordInfoCompletedHandler;
        
        private isProceedDataBackUp_AnHuiCompletedEventHandler isProceedDataBackUp_AnHuiCompletedHandler;
        
        private GetCorpRegUserInfoCompletedEventHandler GetCorpRegUserInfoCompletedHandler;
        
        private JudgeUserIsReportCompletedEventHandler JudgeUserIsReportCompletedHandler;
        
        private JudgeUserIsReport_ZheJiangCompletedEventHandler JudgeUserIsReport_ZheJiangCompletedHandler;
        
        private JudgeUserIsReport_NeiMengCompletedEventHandler JudgeUserIsReport_NeiMengCompletedHandler;
        
        private CheckPersonIsExistSigPicCompletedEventHandler CheckPersonIsExistSigPicCompletedHandler;
        
        private GetCorpCaseUserAndRegUserInfoCompletedEventHandler GetCorpCaseUserAndRegUserInfoCompletedHandler;
        
        private GetBJCorpCaseUserAndRegUserInfoCompletedEventHandler GetBJCorpCaseUserAndRegUserInfoCompletedHandler;
        
        private GetCorpCaseUserAndRegUserInfoFromGxCompletedEventHandler GetCorpCaseUserAndRegUserInfoFromGxCompletedHandler;
        
        private GetZJCorpRegUserInfoCompletedEventHandler GetZJCorpRegUserInfoCompletedHandler;
        
        private GetHNCorpRegUserInfoCompletedEventHandler GetHNCorpRegUserInfoCompletedHandler;
        
        private GetSKCorpRegUserInfoCompletedEventHandler GetSKCorpRegUserInfoCompletedHandler;
        
        private GetStatReportTakeBackInfoCompletedEventHandler GetStatReportTakeBackInfoCompletedHandler;
        
        private IsAllowDeclareBJApYearCheckCompletedEventHandler IsAllowDeclareBJApYearCheckCompletedHandler;
        
        private GetNMZZDTKHCaseStatusCompletedEventHandler GetNMZZDTKHCaseStatusCompletedHandler;
        
        private GetCorpCaseUserAndRegUserAndCertInfoCompletedEventHandler GetCorpCaseUserAndRegUserAndCertInfoCompletedHandler;
        
        private GetCorpCertInfoCompletedEventHandler GetCorpCertInfoCompletedHandler;
        
        private DownCorpCaseUserInfoCompletedEventHandler DownCorpCaseUserInfoCompletedHandler;
        
        private JudgeUserIsExistInCaseCompletedEventHandler JudgeUserIsExistInCaseCompletedHandler;
        
        private JudgeUserIsInZJCaseCompletedEventHandler JudgeUserIsInZJCaseCompletedHandler;
        
        private JudgeUserIsInGXCaseCompletedEventHandler JudgeUserIsInGXCaseCompletedHandler;
        
        private UploadUserIDCardInfoCompletedEventHandler UploadUserIDCardInfoCompletedHandler;
        
        private UploadOutHNDataCompletedEventHandler UploadOutHNDataCompletedHandler;
        
        private OutCorpHNInfoCompletedEventHandler OutCorpHNInfoCompletedHandler;
        
        private GetEiRecordCompletedEventHandler GetEiRecordCompletedHandler;
        
        private AreaCityCompletedEventHandler AreaCityCompletedHandler;
        
        private CitynameCompletedEventHandler CitynameCompletedHandler;
        
        private GetUserByCorpCompletedEventHandler GetUserByCorpCompletedHandler;
        
        private ReturnUserStatusCompletedEventHandler ReturnUserStatusCompletedHandler;
        
        private GetEI6_CorpCaseStatusCompletedEventHandler GetEI6_CorpCaseStatusCompletedHandler;
        
        private EI6_ReceiveEIDataCompletedEventHandler EI6_ReceiveEIDataCompletedHandler;
        
        private DelNianBaoTuiHuiStatusCompletedEventHandler DelNianBaoTuiHuiStatusCompletedHandler;
        
        /// <remarks/>
        public EIReceiveService() {
            this.Url = global::Epdm.OperationLogic.Properties.Settings.Default.Epdm_OperationLogic_EIReceiveService_EIReceiveService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public string Url {
            get
            {
                return base.Url;
            }
            set
            {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) 
                {
                    base.UseDefaultCredentials = false ;
                }
                base.Url = value;
            }
        }

        /// <remarks/>
        public bool UseDefaultCredentials {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event GetNianBaoStatusCompletedEventHandler GetNianBaoStatusCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetNianBaoStatusCompletedHandler = (GetNianBaoStatusCompletedEventHandler)System.Delegate.Combine(this.GetNianBaoStatusCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetNianBaoStatusCompletedHandler = (GetNianBaoStatusCompletedEventHandler)System.Delegate.Remove(this.GetNianBaoStatusCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetBJCorpJGErrCompletedEventHandler GetBJCorpJGErrCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetBJCorpJGErrCompletedHandler = (GetBJCorpJGErrCompletedEventHandler)System.Delegate.Combine(this.GetBJCorpJGErrCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetBJCorpJGErrCompletedHandler = (GetBJCorpJGErrCompletedEventHandler)System.Delegate.Remove(this.GetBJCorpJGErrCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetFinanceYearCompletedEventHandler GetFinanceYearCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetFinanceYearCompletedHandler = (GetFinanceYearCompletedEventHandler)System.Delegate.Combine(this.GetFinanceYearCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetFinanceYearCompletedHandler = (GetFinanceYearCompletedEventHandler)System.Delegate.Remove(this.GetFinanceYearCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetBuChongStateCompletedEventHandler GetBuChongStateCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetBuChongStateCompletedHandler = (GetBuChongStateCompletedEventHandler)System.Delegate.Combine(this.GetBuChongStateCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetBuChongStateCompletedHandler = (GetBuChongStateCompletedEventHandler)System.Delegate.Remove(this.GetBuChongStateCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event BeginCorpClientUploadCompletedEventHandler BeginCorpClientUploadCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.BeginCorpClientUploadCompletedHandler = (BeginCorpClientUploadCompletedEventHandler)System.Delegate.Combine(this.BeginCorpClientUploadCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.BeginCorpClientUploadCompletedHandler = (BeginCorpClientUploadCompletedEventHandler)System.Delegate.Remove(this.BeginCorpClientUploadCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event CorpClientUploadCompletedEventHandler CorpClientUploadCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.CorpClientUploadCompletedHandler = (CorpClientUploadCompletedEventHandler)System.Delegate.Combine(this.CorpClientUploadCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.CorpClientUploadCompletedHandler = (CorpClientUploadCompletedEventHandler)System.Delegate.Remove(this.CorpClientUploadCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event EndCorpClientUploadCompletedEventHandler EndCorpClientUploadCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.EndCorpClientUploadCompletedHandler = (EndCorpClientUploadCompletedEventHandler)System.Delegate.Combine(this.EndCorpClientUploadCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.EndCorpClientUploadCompletedHandler = (EndCorpClientUploadCompletedEventHandler)System.Delegate.Remove(this.EndCorpClientUploadCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetNianBaoIsTuihuiCompletedEventHandler GetNianBaoIsTuihuiCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetNianBaoIsTuihuiCompletedHandler = (GetNianBaoIsTuihuiCompletedEventHandler)System.Delegate.Combine(this.GetNianBaoIsTuihuiCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetNianBaoIsTuihuiCompletedHandler = (GetNianBaoIsTuihuiCompletedEventHandler)System.Delegate.Remove(this.GetNianBaoIsTuihuiCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetNianBaoAllStatusInfoCompletedEventHandler GetNianBaoAllStatusInfoCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetNianBaoAllStatusInfoCompletedHandler = (GetNianBaoAllStatusInfoCompletedEventHandler)System.Delegate.Combine(this.GetNianBaoAllStatusInfoCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetNianBaoAllStatusInfoCompletedHandler = (GetNianBaoAllStatusInfoCompletedEventHandler)System.Delegate.Remove(this.GetNianBaoAllStatusInfoCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event JudgeBJZZJDJCIsReportCompletedEventHandler JudgeBJZZJDJCIsReportCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.JudgeBJZZJDJCIsReportCompletedHandler = (JudgeBJZZJDJCIsReportCompletedEventHandler)System.Delegate.Combine(this.JudgeBJZZJDJCIsReportCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.JudgeBJZZJDJCIsReportCompletedHandler = (JudgeBJZZJDJCIsReportCompletedEventHandler)System.Delegate.Remove(this.JudgeBJZZJDJCIsReportCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event ReceiveEIDataCompletedEventHandler ReceiveEIDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.ReceiveEIDataCompletedHandler = (ReceiveEIDataCompletedEventHandler)System.Delegate.Combine(this.ReceiveEIDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.ReceiveEIDataCompletedHandler = (ReceiveEIDataCompletedEventHandler)System.Delegate.Remove(this.ReceiveEIDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event PersonOutApplyCompletedEventHandler PersonOutApplyCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.PersonOutApplyCompletedHandler = (PersonOutApplyCompletedEventHandler)System.Delegate.Combine(this.PersonOutApplyCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.PersonOutApplyCompletedHandler = (PersonOutApplyCompletedEventHandler)System.Delegate.Remove(this.PersonOutApplyCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event PersonOutApplyDataCompletedEventHandler PersonOutApplyDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.PersonOutApplyDataCompletedHandler = (PersonOutApplyDataCompletedEventHandler)System.Delegate.Combine(this.PersonOutApplyDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.PersonOutApplyDataCompletedHandler = (PersonOutApplyDataCompletedEventHandler)System.Delegate.Remove(this.PersonOutApplyDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event PersonInApplyCompletedEventHandler PersonInApplyCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.PersonInApplyCompletedHandler = (PersonInApplyCompletedEventHandler)System.Delegate.Combine(this.PersonInApplyCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.PersonInApplyCompletedHandler = (PersonInApplyCompletedEventHandler)System.Delegate.Remove(this.PersonInApplyCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event PersonChangeApplyCompletedEventHandler PersonChangeApplyCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.PersonChangeApplyCompletedHandler = (PersonChangeApplyCompletedEventHandler)System.Delegate.Combine(this.PersonChangeApplyCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.PersonChangeApplyCompletedHandler = (PersonChangeApplyCompletedEventHandler)System.Delegate.Remove(this.PersonChangeApplyCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event isProceedFirstCaseCompletedEventHandler isProceedFirstCaseCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.isProceedFirstCaseCompletedHandler = (isProceedFirstCaseCompletedEventHandler)System.Delegate.Combine(this.isProceedFirstCaseCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.isProceedFirstCaseCompletedHandler = (isProceedFirstCaseCompletedEventHandler)System.Delegate.Remove(this.isProceedFirstCaseCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event isProceedElseCaseCompletedEventHandler isProceedElseCaseCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.isProceedElseCaseCompletedHandler = (isProceedElseCaseCompletedEventHandler)System.Delegate.Combine(this.isProceedElseCaseCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.isProceedElseCaseCompletedHandler = (isProceedElseCaseCompletedEventHandler)System.Delegate.Remove(this.isProceedElseCaseCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event isCorpDeclareCompletedEventHandler isCorpDeclareCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.isCorpDeclareCompletedHandler = (isCorpDeclareCompletedEventHandler)System.Delegate.Combine(this.isCorpDeclareCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.isCorpDeclareCompletedHandler = (isCorpDeclareCompletedEventHandler)System.Delegate.Remove(this.isCorpDeclareCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event UpLoadOutProvinceDataCompletedEventHandler UpLoadOutProvinceDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.UpLoadOutProvinceDataCompletedHandler = (UpLoadOutProvinceDataCompletedEventHandler)System.Delegate.Combine(this.UpLoadOutProvinceDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.UpLoadOutProvinceDataCompletedHandler = (UpLoadOutProvinceDataCompletedEventHandler)System.Delegate.Remove(this.UpLoadOutProvinceDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event DownOutProvinceDataCompletedEventHandler DownOutProvinceDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.DownOutProvinceDataCompletedHandler = (DownOutProvinceDataCompletedEventHandler)System.Delegate.Combine(this.DownOutProvinceDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.DownOutProvinceDataCompletedHandler = (DownOutProvinceDataCompletedEventHandler)System.Delegate.Remove(this.DownOutProvinceDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event DownCorpBasicInfoDataCompletedEventHandler DownCorpBasicInfoDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.DownCorpBasicInfoDataCompletedHandler = (DownCorpBasicInfoDataCompletedEventHandler)System.Delegate.Combine(this.DownCorpBasicInfoDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.DownCorpBasicInfoDataCompletedHandler = (DownCorpBasicInfoDataCompletedEventHandler)System.Delegate.Remove(this.DownCorpBasicInfoDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event DownCorpUserInfoDataCompletedEventHandler DownCorpUserInfoDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.DownCorpUserInfoDataCompletedHandler = (DownCorpUserInfoDataCompletedEventHandler)System.Delegate.Combine(this.DownCorpUserInfoDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.DownCorpUserInfoDataCompletedHandler = (DownCorpUserInfoDataCompletedEventHandler)System.Delegate.Remove(this.DownCorpUserInfoDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetCorpCaseStatusCompletedEventHandler GetCorpCaseStatusCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetCorpCaseStatusCompletedHandler = (GetCorpCaseStatusCompletedEventHandler)System.Delegate.Combine(this.GetCorpCaseStatusCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetCorpCaseStatusCompletedHandler = (GetCorpCaseStatusCompletedEventHandler)System.Delegate.Remove(this.GetCorpCaseStatusCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetBJZZJDJCCaseStatusCompletedEventHandler GetBJZZJDJCCaseStatusCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetBJZZJDJCCaseStatusCompletedHandler = (GetBJZZJDJCCaseStatusCompletedEventHandler)System.Delegate.Combine(this.GetBJZZJDJCCaseStatusCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetBJZZJDJCCaseStatusCompletedHandler = (GetBJZZJDJCCaseStatusCompletedEventHandler)System.Delegate.Remove(this.GetBJZZJDJCCaseStatusCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetCorpUserAndCertInfoCompletedEventHandler GetCorpUserAndCertInfoCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetCorpUserAndCertInfoCompletedHandler = (GetCorpUserAndCertInfoCompletedEventHandler)System.Delegate.Combine(this.GetCorpUserAndCertInfoCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetCorpUserAndCertInfoCompletedHandler = (GetCorpUserAndCertInfoCompletedEventHandler)System.Delegate.Remove(this.GetCorpUserAndCertInfoCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event UpLoadSLBDataCompletedEventHandler UpLoadSLBDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.UpLoadSLBDataCompletedHandler = (UpLoadSLBDataCompletedEventHandler)System.Delegate.Combine(this.UpLoadSLBDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.UpLoadSLBDataCompletedHandler = (UpLoadSLBDataCompletedEventHandler)System.Delegate.Remove(this.UpLoadSLBDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event getStatReportDataCompletedEventHandler getStatReportDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.getStatReportDataCompletedHandler = (getStatReportDataCompletedEventHandler)System.Delegate.Combine(this.getStatReportDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.getStatReportDataCompletedHandler = (getStatReportDataCompletedEventHandler)System.Delegate.Remove(this.getStatReportDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event getAptitudeDataCompletedEventHandler getAptitudeDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.getAptitudeDataCompletedHandler = (getAptitudeDataCompletedEventHandler)System.Delegate.Combine(this.getAptitudeDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.getAptitudeDataCompletedHandler = (getAptitudeDataCompletedEventHandler)System.Delegate.Remove(this.getAptitudeDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetCorpUserCaseStatusCompletedEventHandler GetCorpUserCaseStatusCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetCorpUserCaseStatusCompletedHandler = (GetCorpUserCaseStatusCompletedEventHandler)System.Delegate.Combine(this.GetCorpUserCaseStatusCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetCorpUserCaseStatusCompletedHandler = (GetCorpUserCaseStatusCompletedEventHandler)System.Delegate.Remove(this.GetCorpUserCaseStatusCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event UpLoadBeiAnSigPicDataCompletedEventHandler UpLoadBeiAnSigPicDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.UpLoadBeiAnSigPicDataCompletedHandler = (UpLoadBeiAnSigPicDataCompletedEventHandler)System.Delegate.Combine(this.UpLoadBeiAnSigPicDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.UpLoadBeiAnSigPicDataCompletedHandler = (UpLoadBeiAnSigPicDataCompletedEventHandler)System.Delegate.Remove(this.UpLoadBeiAnSigPicDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetStatReportDeclareDateCompletedEventHandler GetStatReportDeclareDateCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetStatReportDeclareDateCompletedHandler = (GetStatReportDeclareDateCompletedEventHandler)System.Delegate.Combine(this.GetStatReportDeclareDateCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetStatReportDeclareDateCompletedHandler = (GetStatReportDeclareDateCompletedEventHandler)System.Delegate.Remove(this.GetStatReportDeclareDateCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event IsSendXinJiangSingleProjectCompletedEventHandler IsSendXinJiangSingleProjectCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.IsSendXinJiangSingleProjectCompletedHandler = (IsSendXinJiangSingleProjectCompletedEventHandler)System.Delegate.Combine(this.IsSendXinJiangSingleProjectCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.IsSendXinJiangSingleProjectCompletedHandler = (IsSendXinJiangSingleProjectCompletedEventHandler)System.Delegate.Remove(this.IsSendXinJiangSingleProjectCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event PersonOutApply_AnHuiCompletedEventHandler PersonOutApply_AnHuiCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.PersonOutApply_AnHuiCompletedHandler = (PersonOutApply_AnHuiCompletedEventHandler)System.Delegate.Combine(this.PersonOutApply_AnHuiCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.PersonOutApply_AnHuiCompletedHandler = (PersonOutApply_AnHuiCompletedEventHandler)System.Delegate.Remove(this.PersonOutApply_AnHuiCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event PersonInApply_AnHuiCompletedEventHandler PersonInApply_AnHuiCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.PersonInApply_AnHuiCompletedHandler = (PersonInApply_AnHuiCompletedEventHandler)System.Delegate.Combine(this.PersonInApply_AnHuiCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.PersonInApply_AnHuiCompletedHandler = (PersonInApply_AnHuiCompletedEventHandler)System.Delegate.Remove(this.PersonInApply_AnHuiCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event PersonChangeApply_AnHuiCompletedEventHandler PersonChangeApply_AnHuiCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.PersonChangeApply_AnHuiCompletedHandler = (PersonChangeApply_AnHuiCompletedEventHandler)System.Delegate.Combine(this.PersonChangeApply_AnHuiCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.PersonChangeApply_AnHuiCompletedHandler = (PersonChangeApply_AnHuiCompletedEventHandler)System.Delegate.Remove(this.PersonChangeApply_AnHuiCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event isProceedFirstCase_AnHuiCompletedEventHandler isProceedFirstCase_AnHuiCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.isProceedFirstCase_AnHuiCompletedHandler = (isProceedFirstCase_AnHuiCompletedEventHandler)System.Delegate.Combine(this.isProceedFirstCase_AnHuiCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.isProceedFirstCase_AnHuiCompletedHandler = (isProceedFirstCase_AnHuiCompletedEventHandler)System.Delegate.Remove(this.isProceedFirstCase_AnHuiCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event isProceedElseCase_AnHuiCompletedEventHandler isProceedElseCase_AnHuiCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.isProceedElseCase_AnHuiCompletedHandler = (isProceedElseCase_AnHuiCompletedEventHandler)System.Delegate.Combine(this.isProceedElseCase_AnHuiCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.isProceedElseCase_AnHuiCompletedHandler = (isProceedElseCase_AnHuiCompletedEventHandler)System.Delegate.Remove(this.isProceedElseCase_AnHuiCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetAnHuiCorpUserCaseInfoCompletedEventHandler GetAnHuiCorpUserCaseInfoCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetAnHuiCorpUserCaseInfoCompletedHandler = (GetAnHuiCorpUserCaseInfoCompletedEventHandler)System.Delegate.Combine(this.GetAnHuiCorpUserCaseInfoCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetAnHuiCorpUserCaseInfoCompletedHandler = (GetAnHuiCorpUserCaseInfoCompletedEventHandler)System.Delegate.Remove(this.GetAnHuiCorpUserCaseInfoCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetAnHuiNoteBookInfoCompletedEventHandler GetAnHuiNoteBookInfoCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetAnHuiNoteBookInfoCompletedHandler = (GetAnHuiNoteBookInfoCompletedEventHandler)System.Delegate.Combine(this.GetAnHuiNoteBookInfoCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetAnHuiNoteBookInfoCompletedHandler = (GetAnHuiNoteBookInfoCompletedEventHandler)System.Delegate.Remove(this.GetAnHuiNoteBookInfoCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event UploadOutBJDataCompletedEventHandler UploadOutBJDataCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.UploadOutBJDataCompletedHandler = (UploadOutBJDataCompletedEventHandler)System.Delegate.Combine(this.UploadOutBJDataCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.UploadOutBJDataCompletedHandler = (UploadOutBJDataCompletedEventHandler)System.Delegate.Remove(this.UploadOutBJDataCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event UploadBJOutProRecordInfoCompletedEventHandler UploadBJOutProRecordInfoCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.UploadBJOutProRecordInfoCompletedHandler = (UploadBJOutProRecordInfoCompletedEventHandler)System.Delegate.Combine(this.UploadBJOutProRecordInfoCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.UploadBJOutProRecordInfoCompletedHandler = (UploadBJOutProRecordInfoCompletedEventHandler)System.Delegate.Remove(this.UploadBJOutProRecordInfoCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event isProceedDataBackUp_AnHuiCompletedEventHandler isProceedDataBackUp_AnHuiCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.isProceedDataBackUp_AnHuiCompletedHandler = (isProceedDataBackUp_AnHuiCompletedEventHandler)System.Delegate.Combine(this.isProceedDataBackUp_AnHuiCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.isProceedDataBackUp_AnHuiCompletedHandler = (isProceedDataBackUp_AnHuiCompletedEventHandler)System.Delegate.Remove(this.isProceedDataBackUp_AnHuiCompletedHandler, value);
            }
        }
        
        /// <remarks/>
        public event GetCorpRegUserInfoCompletedEventHandler GetCorpRegUserInfoCompleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.GetCorpRegUserInfoCompletedHandler = (GetCorpRegUserInfoCompletedEventHandler)System.Delegate.Combine(this.GetCorpRegUserInfoCompletedHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.GetCorpRegUserInfoCompletedHandler = (GetCorpRegUserInfoCompletedEventHandler)System.Delegate.Remove(this.GetCorpRegUserInfoCompletedHandler, value);
            }
        }
    }
}
