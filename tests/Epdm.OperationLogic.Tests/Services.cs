using System.Configuration;
using Stubs.Testing;
using Xunit;

namespace Epdm.OperationLogic.Tests
{
    /// <summary>
    /// The tests share one epdmdb.db and one session, so they run one after another, with 011's
    /// service stand-ins (stubs/EpdmServices) on port 8765, as the example's config expects.
    /// </summary>
    [CollectionDefinition("epdmdb")]
    public class EpdmCollection : ICollectionFixture<EpdmServices>
    {
    }

    public class EpdmServices : StubHost
    {
        public EpdmServices() : base("EpdmServices", DefaultPort)
        {
            // Mono's settings provider reads the config of the process's program (the test
            // runner's), not the test domain's: the library's settings take the test config's values.
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(UserInfo).Assembly.GetType("Epdm.OperationLogic.Properties.Settings").GetProperty("Default").GetValue(null, null);
            ClientSettingsSection section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/Epdm.OperationLogic.Properties.Settings");
            foreach (SettingElement setting in section.Settings)
                settings[setting.Name] = setting.Value.ValueXml.InnerText;
        }
    }
}
