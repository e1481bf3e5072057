namespace Epdm.OperationLogic.EIReceiveService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void AreaCityCompletedEventHandler(object sender, AreaCityCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void BeginCorpClientUploadCompletedEventHandler(object sender, BeginCorpClientUploadCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void CheckPersonIsExistSigPicCompletedEventHandler(object sender, CheckPersonIsExistSigPicCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void CitynameCompletedEventHandler(object sender, CitynameCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void CorpClientUploadCompletedEventHandler(object sender, CorpClientUploadCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DelNianBaoTuiHuiStatusCompletedEventHandler(object sender, DelNianBaoTuiHuiStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpBasicInfoDataCompletedEventHandler(object sender, DownCorpBasicInfoDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpCaseUserInfoCompletedEventHandler(object sender, DownCorpCaseUserInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownCorpUserInfoDataCompletedEventHandler(object sender, DownCorpUserInfoDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void DownOutProvinceDataCompletedEventHandler(object sender, DownOutProvinceDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void EI6_ReceiveEIDataCompletedEventHandler(object sender, EI6_ReceiveEIDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void EndCorpClientUploadCompletedEventHandler(object sender, EndCorpClientUploadCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetAnHuiCorpUserCaseInfoCompletedEventHandler(object sender, GetAnHuiCorpUserCaseInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetAnHuiNoteBookInfoCompletedEventHandler(object sender, GetAnHuiNoteBookInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetBJCorpCaseUserAndRegUserInfoCompletedEventHandler(object sender, GetBJCorpCaseUserAndRegUserInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetBJCorpJGErrCompletedEventHandler(object sender, GetBJCorpJGErrCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetBJZZJDJCCaseStatusCompletedEventHandler(object sender, GetBJZZJDJCCaseStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetBuChongStateCompletedEventHandler(object sender, GetBuChongStateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCorpCaseStatusCompletedEventHandler(object sender, GetCorpCaseStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCorpCaseUserAndRegUserAndCertInfoCompletedEventHandler(object sender, GetCorpCaseUserAndRegUserAndCertInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCorpCaseUserAndRegUserInfoCompletedEventHandler(object sender, GetCorpCaseUserAndRegUserInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCorpCaseUserAndRegUserInfoFromGxCompletedEventHandler(object sender, GetCorpCaseUserAndRegUserInfoFromGxCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCorpCertInfoCompletedEventHandler(object sender, GetCorpCertInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCorpRegUserInfoCompletedEventHandler(object sender, GetCorpRegUserInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCorpUserAndCertInfoCompletedEventHandler(object sender, GetCorpUserAndCertInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetCorpUserCaseStatusCompletedEventHandler(object sender, GetCorpUserCaseStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetEI6_CorpCaseStatusCompletedEventHandler(object sender, GetEI6_CorpCaseStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetEiRecordCompletedEventHandler(object sender, GetEiRecordCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetFinanceYearCompletedEventHandler(object sender, GetFinanceYearCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetHNCorpRegUserInfoCompletedEventHandler(object sender, GetHNCorpRegUserInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetNMZZDTKHCaseStatusCompletedEventHandler(object sender, GetNMZZDTKHCaseStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetNianBaoAllStatusInfoCompletedEventHandler(object sender, GetNianBaoAllStatusInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetNianBaoIsTuihuiCompletedEventHandler(object sender, GetNianBaoIsTuihuiCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetNianBaoStatusCompletedEventHandler(object sender, GetNianBaoStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetSKCorpRegUserInfoCompletedEventHandler(object sender, GetSKCorpRegUserInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetStatReportDeclareDateCompletedEventHandler(object sender, GetStatReportDeclareDateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetStatReportTakeBackInfoCompletedEventHandler(object sender, GetStatReportTakeBackInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetUserByCorpCompletedEventHandler(object sender, GetUserByCorpCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetZJCorpRegUserInfoCompletedEventHandler(object sender, GetZJCorpRegUserInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsAllowDeclareBJApYearCheckCompletedEventHandler(object sender, IsAllowDeclareBJApYearCheckCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void IsSendXinJiangSingleProjectCompletedEventHandler(object sender, IsSendXinJiangSingleProjectCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void JudgeBJZZJDJCIsReportCompletedEventHandler(object sender, JudgeBJZZJDJCIsReportCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void JudgeUserIsExistInCaseCompletedEventHandler(object sender, JudgeUserIsExistInCaseCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void JudgeUserIsInGXCaseCompletedEventHandler(object sender, JudgeUserIsInGXCaseCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void JudgeUserIsInZJCaseCompletedEventHandler(object sender, JudgeUserIsInZJCaseCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void JudgeUserIsReportCompletedEventHandler(object sender, JudgeUserIsReportCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void JudgeUserIsReport_NeiMengCompletedEventHandler(object sender, JudgeUserIsReport_NeiMengCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void JudgeUserIsReport_ZheJiangCompletedEventHandler(object sender, JudgeUserIsReport_ZheJiangCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void OutCorpHNInfoCompletedEventHandler(object sender, OutCorpHNInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void PersonChangeApplyCompletedEventHandler(object sender, PersonChangeApplyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void PersonChangeApply_AnHuiCompletedEventHandler(object sender, PersonChangeApply_AnHuiCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void PersonInApplyCompletedEventHandler(object sender, PersonInApplyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void PersonInApply_AnHuiCompletedEventHandler(object sender, PersonInApply_AnHuiCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void PersonOutApplyCompletedEventHandler(object sender, PersonOutApplyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void PersonOutApplyDataCompletedEventHandler(object sender, PersonOutApplyDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void PersonOutApply_AnHuiCompletedEventHandler(object sender, PersonOutApply_AnHuiCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReceiveEIDataCompletedEventHandler(object sender, ReceiveEIDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReturnUserStatusCompletedEventHandler(object sender, ReturnUserStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpLoadBeiAnSigPicDataCompletedEventHandler(object sender, UpLoadBeiAnSigPicDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpLoadOutProvinceDataCompletedEventHandler(object sender, UpLoadOutProvinceDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UpLoadSLBDataCompletedEventHandler(object sender, UpLoadSLBDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UploadBJOutProRecordInfoCompletedEventHandler(object sender, UploadBJOutProRecordInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UploadOutBJDataCompletedEventHandler(object sender, UploadOutBJDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UploadOutHNDataCompletedEventHandler(object sender, UploadOutHNDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void UploadUserIDCardInfoCompletedEventHandler(object sender, UploadUserIDCardInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void getAptitudeDataCompletedEventHandler(object sender, getAptitudeDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void getStatReportDataCompletedEventHandler(object sender, getStatReportDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void isCorpDeclareCompletedEventHandler(object sender, isCorpDeclareCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void isProceedDataBackUp_AnHuiCompletedEventHandler(object sender, isProceedDataBackUp_AnHuiCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void isProceedElseCaseCompletedEventHandler(object sender, isProceedElseCaseCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void isProceedElseCase_AnHuiCompletedEventHandler(object sender, isProceedElseCase_AnHuiCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void isProceedFirstCaseCompletedEventHandler(object sender, isProceedFirstCaseCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void isProceedFirstCase_AnHuiCompletedEventHandler(object sender, isProceedFirstCase_AnHuiCompletedEventArgs e);
}
