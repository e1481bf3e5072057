namespace Epdm.OperationLogic.CreditAlterService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void ChangCorpCode_BelralinCompletedEventHandler(object sender, ChangCorpCode_BelralinCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void ChangCorpCode_P2PCompletedEventHandler(object sender, ChangCorpCode_P2PCompletedEventArgs e);
}
