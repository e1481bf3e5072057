namespace Epdm.OperationLogic.DynamicCheckService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void CensorDynamicCheckDataCompletedEventHandler(object sender, CensorDynamicCheckDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void CensorDynamicCheckData_GXCompletedEventHandler(object sender, CensorDynamicCheckData_GXCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void CensorDynamicCheckSingleDataCompletedEventHandler(object sender, CensorDynamicCheckSingleDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void DeleteDynamicCheckDataCompletedEventHandler(object sender, DeleteDynamicCheckDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetCertTypeStatDataCompletedEventHandler(object sender, GetCertTypeStatDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetCorpLastYearStatusCompletedEventHandler(object sender, GetCorpLastYearStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetDynamicCheckAdviceCompletedEventHandler(object sender, GetDynamicCheckAdviceCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetDynamicCheckCensorInfoCompletedEventHandler(object sender, GetDynamicCheckCensorInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetDynamicCheckListDictionaryDataSetCompletedEventHandler(object sender, GetDynamicCheckListDictionaryDataSetCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetDynamicCheckManageDataSetCompletedEventHandler(object sender, GetDynamicCheckManageDataSetCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetDynamicCheckSummData2CompletedEventHandler(object sender, GetDynamicCheckSummData2CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetDynamicCheckSummDataCompletedEventHandler(object sender, GetDynamicCheckSummDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetDynamicCheckUserImgCompletedEventHandler(object sender, GetDynamicCheckUserImgCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetDynamicCheckViewDataSetCompletedEventHandler(object sender, GetDynamicCheckViewDataSetCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetDynamicCheckViewDataSet_GXCompletedEventHandler(object sender, GetDynamicCheckViewDataSet_GXCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetHNUserNumIdCompletedEventHandler(object sender, GetHNUserNumIdCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void GetUpdateToQMSDDataCompletedEventHandler(object sender, GetUpdateToQMSDDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void ReadDynamicCheck_PrintDataCompletedEventHandler(object sender, ReadDynamicCheck_PrintDataCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8670")]
    public delegate void SaveImgAdmiceCompletedEventHandler(object sender, SaveImgAdmiceCompletedEventArgs e);
}
