namespace Epdm.OperationLogic.CCServer {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.5483")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CCServerSoap", Namespace="http://tempuri.org/")]
    public partial class CCServer : System.Web.Services.Protocols.SoapHttpClientProtocol {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5483")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PersonListPackage {

        /// <remarks/>
        public string PersonGUID;

        /// <remarks/>
        public string PersonName;

        /// <remarks/>
        public string PersonCard15;

        /// <remarks/>
        public string PersonCard18;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5483")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ConfirmDataPackage {

        /// <remarks/>
        public string ErrMsg;
    }
}

namespace Epdm.OperationLogic.CCServer {

    public partial class CCServer {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/checkRegPerson", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool checkRegPerson(string strCorpName, PersonListPackage[] package1, out ConfirmDataPackage[] dataPac) {
            object[] results = this.Invoke("checkRegPerson", new object[] {
                        strCorpName,
                        package1});
            dataPac = ((ConfirmDataPackage[])(results[1]));
            return ((bool)(results[0]));
        }
    }
}
