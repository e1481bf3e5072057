/*
 * Holds the program's web-service addresses as strongly typed, read-only application settings. A
 * single synchronized instance, reached through Default, serves every caller. Each property
 * fetches its value from ApplicationSettingsBase by a string key equal to its own name and casts
 * it to string. Values come from the applicationSettings section of the configuration file when it
 * has them, otherwise from each property's DefaultSettingValue attribute. The class is partial,
 * and ProxySettings.cs adds further addresses to the same instance.
 */
namespace Epdm.OperationLogic.Properties
{
    /// <summary>
    /// The default addresses of the web-service proxies (applicationSettings of the program's
    /// config file; the defaults are the service stand-ins on this machine).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created once, when the class is first used. Synchronized wraps the instance so that
        /// reads from different threads are serialized. The cast back to Settings is needed because
        /// Synchronized returns ApplicationSettingsBase.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Callers should go through this shared instance; constructing another Settings would load
        /// a separate copy of the values.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// These three attributes work together. Application scope means there is no setter and no
        /// per-user saving. WebServiceUrl marks the value as a service address. The default applies
        /// when the config file has no entry under this property's name.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/PublicService.asmx")]
        public string Epdm_OperationLogic_CertificateService_PublicService
        {
            // Reading a key with no matching property throws at run time, so the string must stay
            // identical to the property name. The cast relies on the stored value being a string,
            // which holds for these string-typed settings.
            get { return ((string)(this["Epdm_OperationLogic_CertificateService_PublicService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/EIReceiveService.asmx")]
        public string Epdm_OperationLogic_EIReceiveService_EIReceiveService
        {
            // Same pattern as above; only the key and the default differ.
            get { return ((string)(this["Epdm_OperationLogic_EIReceiveService_EIReceiveService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/AptitudeAttachManageService.asmx")]
        public string OperationLogic_AptitudeAttachManageService_AptitudeAttachManageService
        {
            // Unlike the first two settings, this key has no Epdm_ prefix. The configuration
            // file's entry name must use this exact form, or the default is used instead.
            get { return ((string)(this["OperationLogic_AptitudeAttachManageService_AptitudeAttachManageService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/CertRegCheckService.asmx")]
        public string OperationLogic_CertRegCheckService_CertRegCheckService
        {
            // Same prefix-less naming as the setting above; the config entry must match it
            // character for character.
            get { return ((string)(this["OperationLogic_CertRegCheckService_CertRegCheckService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/CreditAlterService.asmx")]
        public string OperationLogic_CreditAlterService_CreditAlterService
        {
            get { return ((string)(this["OperationLogic_CreditAlterService_CreditAlterService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/KCSJCCService.asmx")]
        public string OperationLogic_KCSJCCService_KCSJCCService
        {
            get { return ((string)(this["OperationLogic_KCSJCCService_KCSJCCService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/NewManageService.asmx")]
        public string OperationLogic_NewManageService_NewManageService
        {
            get { return ((string)(this["OperationLogic_NewManageService_NewManageService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/OutBJProveSearchService.asmx")]
        public string OperationLogic_OutBJProveSearchService_OutBJProveSearchService
        {
            get { return ((string)(this["OperationLogic_OutBJProveSearchService_OutBJProveSearchService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/SigPicService.asmx")]
        public string OperationLogic_SigPicService_SigPicService
        {
            // The getter returns whatever the config file holds, without checking it. An empty or
            // malformed value only shows up when a proxy uses it.
            get { return ((string)(this["OperationLogic_SigPicService_SigPicService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/StaticalReportsService.asmx")]
        public string OperationLogic_StaticalReportsService_StaticalReportsService
        {
            get { return ((string)(this["OperationLogic_StaticalReportsService_StaticalReportsService"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8765/ZJCaseWebService.asmx")]
        public string OperationLogic_ZJCaseWebService_ZJCaseWebService
        {
            // The last address in this half of the class; ProxySettings.cs continues the same
            // property list.
            get { return ((string)(this["OperationLogic_ZJCaseWebService_ZJCaseWebService"])); }
        }
    }
}
