namespace Epdm.OperationLogic.wsSLBReceiveData {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void GetBarCodeCompletedEventHandler(object sender, GetBarCodeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void GetBarCodeVerCompletedEventHandler(object sender, GetBarCodeVerCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void GetCorpDataByCorpNameOrCodeCompletedEventHandler(object sender, GetCorpDataByCorpNameOrCodeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void GetCorpDataCompletedEventHandler(object sender, GetCorpDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void GetCorpDataFileCompletedEventHandler(object sender, GetCorpDataFileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void ReceiveCorpDataAndFileByComPressCompletedEventHandler(object sender, ReceiveCorpDataAndFileByComPressCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void ReceiveCorpDataAndFileCompletedEventHandler(object sender, ReceiveCorpDataAndFileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void ReceiveCorpDataAndFileFromEICompletedEventHandler(object sender, ReceiveCorpDataAndFileFromEICompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void ReceiveCorpDataCompletedEventHandler(object sender, ReceiveCorpDataCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void UpdateCorpDataStateCompletedEventHandler(object sender, UpdateCorpDataStateCompletedEventArgs e);
}
