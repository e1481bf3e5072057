namespace Epdm.OperationLogic.CorpPeopleService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void UpLoadCenterPeopleBeginCompletedEventHandler(object sender, UpLoadCenterPeopleBeginCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void UpLoadCenterPeopleEndCompletedEventHandler(object sender, UpLoadCenterPeopleEndCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    public delegate void UpLoadCenterPeopleOneCompletedEventHandler(object sender, UpLoadCenterPeopleOneCompletedEventArgs e);
}
