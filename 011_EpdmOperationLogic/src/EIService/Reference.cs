namespace Epdm.OperationLogic.EIService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void AddLockKeyInfoCompletedEventHandler(object sender, AddLockKeyInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetAllSecretKeyInfoCompletedEventHandler(object sender, GetAllSecretKeyInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetIDCardEquipNumberCompletedEventHandler(object sender, GetIDCardEquipNumberCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetLockOutNumCompletedEventHandler(object sender, GetLockOutNumCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetOnlineTimeCompletedEventHandler(object sender, GetOnlineTimeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetParamValue2CompletedEventHandler(object sender, GetParamValue2CompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetParamValueCompletedEventHandler(object sender, GetParamValueCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetSecretKeyInfoCompletedEventHandler(object sender, GetSecretKeyInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetStatReportValueCompletedEventHandler(object sender, GetStatReportValueCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetUpdateInfoCompletedEventHandler(object sender, GetUpdateInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void GetWebServiceURLCompletedEventHandler(object sender, GetWebServiceURLCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void JudgeUserNameIsExitCompletedEventHandler(object sender, JudgeUserNameIsExitCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReturnLockInfoCompletedEventHandler(object sender, ReturnLockInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void ReturnLockInfoWithSerialNumCompletedEventHandler(object sender, ReturnLockInfoWithSerialNumCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SGT_AddManyLockInfoCompletedEventHandler(object sender, SGT_AddManyLockInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SGT_AddZongSuoLockInfoToSgtCompletedEventHandler(object sender, SGT_AddZongSuoLockInfoToSgtCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SGT_DeleteLockInfoCompletedEventHandler(object sender, SGT_DeleteLockInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SGT_GetAllLockInfoCompletedEventHandler(object sender, SGT_GetAllLockInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SGT_IsHaveDistributionSecondLockAuthorityCompletedEventHandler(object sender, SGT_IsHaveDistributionSecondLockAuthorityCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SGT_IsSpecialLockCompletedEventHandler(object sender, SGT_IsSpecialLockCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SGT_SetDesignMainLockCompletedEventHandler(object sender, SGT_SetDesignMainLockCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SGT_UpdateLockKeyInfoByInLockCompletedEventHandler(object sender, SGT_UpdateLockKeyInfoByInLockCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.8825")]
    public delegate void SGT_UpdateLockKeyInfoCompletedEventHandler(object sender, SGT_UpdateLockKeyInfoCompletedEventArgs e);
}
