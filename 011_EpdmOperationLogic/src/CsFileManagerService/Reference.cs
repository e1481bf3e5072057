namespace Epdm.OperationLogic.CsFileManagerService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void GetApplyStatusInfoCompletedEventHandler(object sender, GetApplyStatusInfoCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void JudgeAptitudeAttachIsUploadCompletedEventHandler(object sender, JudgeAptitudeAttachIsUploadCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void UpLoadCsFileManagerCompletedEventHandler(object sender, UpLoadCsFileManagerCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void UpLoadCsFileManagerSJCompletedEventHandler(object sender, UpLoadCsFileManagerSJCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void UpLoadOneAptitudeAttachCompletedEventHandler(object sender, UpLoadOneAptitudeAttachCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void UpLoadOneAptitudeAttachSJCompletedEventHandler(object sender, UpLoadOneAptitudeAttachSJCompletedEventArgs e);
}
