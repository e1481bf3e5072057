/*
 * Adds more read-only web-service address settings to the same Settings class declared in
 * Settings.cs, so callers reach them through Settings.Default like the others. Each property reads
 * its value by its own name from the applicationSettings section of the program's configuration
 * file. When that entry is missing, the property falls back to its DefaultSettingValue attribute.
 * RegisterManageClass reads SigPicService_DeclareCheckUrl to redirect a SigPicService proxy for
 * two of its calls.
 */
namespace Epdm.OperationLogic.Properties
{
    /// <summary>
    /// The addresses of the proxies that had no setting: the two proxies whose code sets no Url
    /// (NameServer, wsPolicyFile) and the fixed addresses the code names (their defaults stay the
    /// code's values; a config file points them at this machine). Part of Properties.Settings.
    /// </summary>
    internal sealed partial class Settings
    {

        /// <summary>
        /// ApplicationScopedSetting makes the value read-only at run time: there is no setter, and
        /// ApplicationSettingsBase does not save application-scoped values back to user
        /// configuration.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/NameServer.asmx")]
        public string Epdm_OperationLogic_BelralinService_NameServer
        {
            // The indexer key must match the property name exactly, because
            // ApplicationSettingsBase looks settings up by that name; renaming one without the
            // other breaks the lookup at run time.
            get { return ((string)(this["Epdm_OperationLogic_BelralinService_NameServer"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/wsPolicyFile.asmx")]
        public string Epdm_OperationLogic_wsPolicyFile_wsPolicyFile
        {
            get { return ((string)(this["Epdm_OperationLogic_wsPolicyFile_wsPolicyFile"])); }
        }

        /// <summary>
        /// FirstDeclareCheck_New and GetPeronRegInfo_WBServer read this value. Each points a
        /// SigPicService proxy at it for a single call, then restores the address the proxy had
        /// before.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://203.0.113.10/APZCRY/NewModuleService_New/SigPicService.asmx")]
        public string SigPicService_DeclareCheckUrl
        {
            // Changing this address in the config file moves only those two redirected calls; the
            // other SigPicService methods keep the proxy's own address.
            get { return ((string)(this["SigPicService_DeclareCheckUrl"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://203.0.113.20/KCSJServices/EIReceiveService.asmx")]
        public string EIReceiveService_ReportUrl
        {
            get { return ((string)(this["EIReceiveService_ReportUrl"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://203.0.113.20/StaticalReportsServices/StaticalReportsService.asmx")]
        public string StaticalReportsService_Url
        {
            get { return ((string)(this["StaticalReportsService_Url"])); }
        }

        /// <summary>
        /// As with every setting here, an entry named PropLogWebService_Url in the config file
        /// overrides this attribute default.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.belralin.com.cn/PropLogWebService/PropLogWebService.asmx")]
        public string PropLogWebService_Url
        {
            get { return ((string)(this["PropLogWebService_Url"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.service.example/EIService/BelralinManageService.asmx")]
        public string BelralinManageService_Url
        {
            get { return ((string)(this["BelralinManageService_Url"])); }
        }
    }
}
