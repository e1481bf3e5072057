namespace Epdm.OperationLogic.wsLegalCustomer {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void IdentityVerifyCompletedEventHandler(object sender, IdentityVerifyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void QciIdentityVerifyCompletedEventHandler(object sender, QciIdentityVerifyCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void isLegalCustomerCompletedEventHandler(object sender, isLegalCustomerCompletedEventArgs e);
}
