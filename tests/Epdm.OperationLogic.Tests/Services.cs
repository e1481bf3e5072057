using System.Configuration;
using Stubs.Testing;
using Xunit;

// The collections share epdmdb.db and port 8765: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Epdm.OperationLogic.Tests
{
    /// <summary>
    /// The tests share one epdmdb.db and one session, so they run one after another, with Epdm.OperationLogic's
    /// service stand-ins (stubs/EpdmServices) on port 8765, as the example's config expects.
    /// </summary>
    [CollectionDefinition("epdmdb")]
    public class EpdmCollection : ICollectionFixture<EpdmServices>
    {
    }

    /// <summary>
    /// The downloads answer from what the platform holds: a host of their own, fresh from its seed,
    /// not fed by the other tests' packages.
    /// </summary>
    [CollectionDefinition("platform")]
    public class PlatformCollection : ICollectionFixture<EpdmServices>
    {
    }

    public class EpdmServices : StubHost
    {
        public EpdmServices() : base("EpdmServices", DefaultPort)
        {
        }

        static EpdmServices()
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
