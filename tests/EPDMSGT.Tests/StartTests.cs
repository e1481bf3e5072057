/*
 * Drives the program's start the way a user meets it. Each test writes appconfig.xml to choose a
 * province and city, opens the login window, fills its controls and clicks through Ui. It catches
 * the windows that open with ui.On, and every message box lands in ui.Messages. One StubHost is
 * shared by all tests through the Services fixture. Each test gets its own temporary current
 * folder, a fresh g_UserInfo, cleared service fields and cleared key variables, so one test's
 * login state and files cannot reach the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Stubs.Testing;
using UploadOperationLogic;
using Xunit;

namespace EPDMSGT.Tests
{
    /// <summary>
    /// The program's start as a user meets it: the real UpGrader, FormLoad, RegisterForm
    /// and MainForm against the stand-in services. Seed accounts: stubs/Services/services.sql.
    /// </summary>
    /// <summary>The stand-in services for the tests of one class.</summary>
    public class Services : IDisposable
    {
        /// <summary>
        /// xUnit builds a class fixture once for the test class and disposes it after the class's
        /// last test, so every StartTests instance receives this same host.
        /// </summary>
        public readonly StubHost Host = new StubHost();

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    /// <summary>
    /// xUnit makes a new instance for each test, so the constructor and Dispose bracket every
    /// single test.
    /// </summary>
    public class StartTests : IClassFixture<Services>, IDisposable
    {
        /// <summary>
        /// The seeded company of the password cities: it is typed as the user name there and must
        /// come back as FullCorpCode.
        /// </summary>
        private const string PasswordCorp = "91342692GY3U72523H";
        /// <summary>
        /// The same password serves the company, the person and the key-city account.
        /// </summary>
        private const string Password = "test1234";
        private readonly StubHost host;
        /// <summary>
        /// Made the current folder in the constructor, so lock.bat and the update's copies are
        /// written here and removed with it.
        /// </summary>
        private readonly string workFolder = Path.Combine(Path.GetTempPath(), "epdmsgt-" + Guid.NewGuid().ToString("N"));
        private readonly string oldFolder = Directory.GetCurrentDirectory();
        private readonly Ui ui = new Ui();

        static StartTests()
        {
            // The runner's AppDomain names its base folder without the closing separator that a started
            // program's has; the program joins file names straight onto it (appconfig.xml, the form DLLs).
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // The base folder is only changed when the separator is missing, and AppDomain offers
            // no public setter for it, hence the reflection on a non-public property.
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                ((AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(AppDomain.CurrentDomain)).ApplicationBase = folder + Path.DirectorySeparatorChar;
            // In the runner's AppDomain, Mono's System.Web replaces the configuration system at the first web
            // service proxy with one that does not see the test's .config (a started program keeps its own):
            // put the client configuration system back, so the proxies find their service URLs.
            FieldInfo system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            // Order matters here: a setting is read, the configuration system is saved, a first
            // proxy is built and disposed, and only then is the saved system restored, so later
            // proxies start from the client system.
            string url = System.Configuration.ConfigurationManager.AppSettings["UpGradeServiceUrl"];
            object client = system.GetValue(null);
            new EPDMSGT.UpdateService.UpGradeService().Dispose();
            system.SetValue(null, client);
        }

        public StartTests(Services services)
        {
            // The host comes from the shared fixture and is not disposed here; Services does that
            // once at the end.
            host = services.Host;
            Directory.CreateDirectory(workFolder);
            Directory.SetCurrentDirectory(workFolder);
            // The login fills these static fields, so they are reset to make each test start as a
            // fresh program.
            TuShenClient.g_UserInfo = new UserInfo();
            FormLoad.m_eiClientService = null;
            baseForm.m_eiClientService = null;
            // With both variables cleared, no key device is plugged in unless a test sets one, so
            // key logins depend on lock.bat alone.
            Environment.SetEnvironmentVariable("EPASSND_KEY", null);
            Environment.SetEnvironmentVariable("EPASS1000_KEY", null);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("EPASSND_KEY", null);
            Environment.SetEnvironmentVariable("EPASS1000_KEY", null);
            // The folder is left before it is deleted so it is no longer current; an IOException
            // from a file still held is ignored, so that cleanup never fails a test.
            Directory.SetCurrentDirectory(oldFolder);
            try { Directory.Delete(workFolder, true); } catch (IOException) { }
        }

        /// <summary>Opens the login window for a city (appconfig.xml beside the program).</summary>
        private static FormLoad OpenLogin(string provinceNum, string cityNum)
        {
            // Written beside the program, not into workFolder, and rewritten before every window,
            // so each login window opened after this call sees this province and city.
            File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "appconfig.xml",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<root><ProvinceNum>" + provinceNum + "</ProvinceNum><CityNum>" + cityNum + "</CityNum></root>");
            FormLoad login = new FormLoad();
            login.Show();
            return login;
        }

        private void Login(FormLoad login, string user, string password, bool remember = false)
        {
            Ui.Get<TextBox>(login, "txtboxusername").Text = user;
            Ui.Get<TextBox>(login, "txtboxpassword").Text = password;
            // Always set, so a remembered state from an earlier login cannot carry into this one.
            Ui.Get<CheckBox>(login, "cbIfRememberAccount").Checked = remember;
            // Clicked inside ui.Run, so the windows and message boxes the click opens go to the
            // ui.On handlers and ui.Messages.
            ui.Run(delegate { Ui.Get<Button>(login, "btnload").PerformClick(); });
        }

        /// <summary>Logs in and returns the title of the main window that opened (null if none did).</summary>
        private string LoginToMain(FormLoad login, string user, string password, bool remember = false)
        {
            string title = null;
            // Registered before the click. The handler records the title and closes the main
            // window so control returns; if login fails it never runs and the title stays null.
            ui.On("MainForm", delegate(Form main) { title = main.Text; main.Close(); });
            Login(login, user, password, remember);
            return title;
        }

        [Fact]
        public void A_newer_server_version_starts_ConsoleUpdate_whose_files_are_copied_at_the_next_start()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The program, its updater and its config are copied into workFolder, so the update
            // runs in the current folder and not over the test's bin.
            File.Copy(bin + "ConsoleUpdate.exe", Path.Combine(workFolder, "ConsoleUpdate.exe"));
            File.Copy(bin + "EPDMSGT.exe", Path.Combine(workFolder, "EPDMSGT.exe"));
            File.Copy(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, Path.Combine(workFolder, "EPDMSGT.exe.config"));
            File.WriteAllText(Path.Combine(workFolder, "version.xml"), "<root>1.0.0.0</root>");
            MethodInfo update = typeof(FormLoad).Assembly.GetType("EPDMSGT.UpGrader").GetMethod("UpdateApplaction");
            bool updating = true;

            // No server version is published yet, so nothing is newer and UpdateApplaction returns
            // false.
            ui.Run(delegate { updating = (bool)update.Invoke(null, null); });
            Assert.False(updating);

            // The update service reads this folder of the host's data: version.xml names the
            // newest version and files/ holds what is downloaded, including a name with a space.
            string server = Path.Combine(host.DataFolder, "upgrade", "uploadclient");
            Directory.CreateDirectory(Path.Combine(server, "files"));
            File.WriteAllText(Path.Combine(server, "version.xml"), "<root>1.0.0.1</root>");
            File.WriteAllText(Path.Combine(server, "files", "version.xml"), "<root>1.0.0.1</root>");
            File.WriteAllText(Path.Combine(server, "files", "read me.txt"), "new");
            ui.Run(delegate { updating = (bool)update.Invoke(null, null); });
            Assert.True(updating);

            string staged = Path.Combine(workFolder, "downdir", "read me.txt");
            // Waits at most 600 × 100 ms, that is 60 s, for both files to be staged in downdir,
            // then gives the updater one more second.
            for (int i = 0; i < 600 && !(File.Exists(staged) && File.Exists(Path.Combine(workFolder, "downdir", "version.xml"))); i++)
                Thread.Sleep(100);
            Thread.Sleep(1000);
            // The next start copies the staged files over workFolder and returns false; the checks
            // below prove that the copy happened.
            ui.Run(delegate { updating = (bool)update.Invoke(null, null); });
            Assert.False(updating);
            Assert.Equal("new", File.ReadAllText(Path.Combine(workFolder, "read me.txt")));
            Assert.Contains("1.0.0.1", File.ReadAllText(Path.Combine(workFolder, "version.xml")));
            // None of the three starts showed a message box.
            Assert.Empty(ui.Messages);
        }

        [Fact]
        public void A_password_city_logs_in_and_hands_its_service_to_the_business_forms()
        {
            FormLoad login = OpenLogin("500000", "500100");
            Assert.Equal("重庆示例建筑设计有限公司", LoginToMain(login, PasswordCorp, Password));
            Assert.Equal(PasswordCorp, TuShenClient.g_UserInfo.FullCorpCode);
            // The business forms must use the very service instance that the login built.
            Assert.Same(FormLoad.m_eiClientService, baseForm.m_eiClientService);
            Assert.Empty(ui.Messages);

            // 惠州, another password city the code names, from the city list of the config and the update service.
            FormLoad.m_eiClientService = null;
            login = OpenLogin("440000", "441300");
            Assert.Equal("重庆示例建筑设计有限公司", LoginToMain(login, PasswordCorp, Password));
            Assert.Equal("惠州", TuShenClient.g_UserInfo.CityName);
            Assert.Empty(ui.Messages);
        }

        [Fact]
        public void A_password_city_refuses_a_wrong_or_missing_password()
        {
            FormLoad login = OpenLogin("500000", "500100");
            Assert.Null(LoginToMain(login, PasswordCorp, "wrong"));
            Assert.Null(LoginToMain(login, PasswordCorp, ""));
            // One message per failed attempt, and the last one is for the empty password.
            Assert.Equal("请输入用户密码！", ui.Messages.Last());
            Assert.Equal(2, ui.Messages.Count);
            login.Close();
        }

        [Fact]
        public void An_18_character_ID_number_logs_in_as_a_person()
        {
            FormLoad login = OpenLogin("500000", "500100");
            // An 18-character user name is taken as an ID number. The login is then a person,
            // whose name is the title, belonging to the password company.
            Assert.Equal("陈晓", LoginToMain(login, "500103199001011234", Password));
            Assert.Equal(UserInfo.UserPrivilegeType.PersonClient, TuShenClient.g_UserInfo.PrivilegeType);
            Assert.Equal("500103199001011234", TuShenClient.g_UserInfo.IDNumber);
            Assert.Equal(PasswordCorp, TuShenClient.g_UserInfo.FullCorpCode);
        }

        [Fact]
        public void A_key_city_logs_in_with_the_key_number_in_lock_bat()
        {
            // The trailing line break is not part of the key number, as the LockNum check below
            // shows.
            File.WriteAllText(Path.Combine(workFolder, "lock.bat"), "2015000001\r\n");
            FormLoad login = OpenLogin("370000", "370100");
            // Key cities do not offer registration.
            Assert.False(Ui.Get<PictureBox>(login, "pictureBoxRegeit").Visible);
            Assert.Equal("济南示例勘察设计有限公司", LoginToMain(login, "jnsk", Password));
            Assert.Equal("2015000001", TuShenClient.g_UserInfo.LockNum);
            Assert.Equal("91370100MA3C00002X", TuShenClient.g_UserInfo.FullCorpCode);
        }

        [Fact]
        public void A_key_login_refuses_another_user_name_a_wrong_password_and_an_unknown_key()
        {
            File.WriteAllText(Path.Combine(workFolder, "lock.bat"), "2015000001");
            FormLoad login = OpenLogin("370000", "370100");
            Assert.Null(LoginToMain(login, "other", Password));
            Assert.Null(LoginToMain(login, "jnsk", "wrong"));
            // Each attempt gives exactly one message, in this order.
            Assert.Equal(new[] { "用户名与该锁不匹配！", "密码不正确！" }, ui.Messages);
            login.Close();

            // A key number that the lock service does not know.
            File.WriteAllText(Path.Combine(workFolder, "lock.bat"), "9999999999");
            login = OpenLogin("370000", "370100");
            Assert.Null(LoginToMain(login, "jnsk", Password));
            Assert.Equal("不存在该锁信息！", ui.Messages.Last());
            login.Close();
        }

        [Fact]
        public void The_key_number_is_read_from_the_key_devices_in_their_order()
        {
            // ePass ND is asked before ePass1000: its unknown key wins and is refused by the lock service.
            Environment.SetEnvironmentVariable("EPASSND_KEY", "0000000000");
            Environment.SetEnvironmentVariable("EPASS1000_KEY", "2015000001");
            FormLoad login = OpenLogin("370000", "370100");
            Assert.Null(LoginToMain(login, "jnsk", Password));
            Assert.Equal("不存在该锁信息！", ui.Messages.Single());
            login.Close();

            // With the ePass ND key gone, the ePass1000 number is read, and it matches the seeded
            // key.
            Environment.SetEnvironmentVariable("EPASSND_KEY", null);
            login = OpenLogin("370000", "370100");
            Assert.Equal("济南示例勘察设计有限公司", LoginToMain(login, "jnsk", Password));
            Assert.Equal("2015000001", TuShenClient.g_UserInfo.LockNum);
        }

        [Fact]
        public void Without_lock_bat_or_a_key_device_the_key_login_fails_to_read_the_key()
        {
            // The fresh workFolder has no lock.bat and the constructor cleared both key variables,
            // so no reader finds a number. The message only has to start with the fixed text.
            FormLoad login = OpenLogin("370000", "370100");
            Assert.Null(LoginToMain(login, "jnsk", Password));
            Assert.StartsWith("读锁失败，请检查锁是否可以正常使用！", ui.Messages.Single());
            login.Close();
        }

        [Fact]
        public void A_remembered_account_fills_the_login_window_at_the_next_start()
        {
            FormLoad login = OpenLogin("500000", "500100");
            Assert.NotNull(LoginToMain(login, PasswordCorp, Password, true));
            // A second window in the same process stands for the program's next start.
            login = new FormLoad();
            login.Show();
            Assert.True(Ui.Get<CheckBox>(login, "cbIfRememberAccount").Checked);
            Assert.Equal(PasswordCorp, Ui.Get<TextBox>(login, "txtboxusername").Text);
            Assert.Equal(Password, Ui.Get<TextBox>(login, "txtboxpassword").Text);
            login.Close();
        }

        [Fact]
        public void A_registered_company_can_log_in()
        {
            FormLoad login = OpenLogin("500000", "500100");
            // The handler is set before the register picture is clicked; it fills the form and
            // registers.
            ui.On("RegisterForm", delegate(Form register)
            {
                Ui.Get<TextBox>(register, "tbCorpName").Text = "重庆新注册设计有限公司";
                Ui.Get<TextBox>(register, "tbCorpCode").Text = "91500000MA5U00077Q";
                Ui.Get<TextBox>(register, "tbLinkMan").Text = "周一";
                Ui.Get<TextBox>(register, "tbPassword").Text = "pw-777";
                Ui.Get<TextBox>(register, "tbPasswordAgain").Text = "pw-777";
                ui.Run(delegate { Ui.Get<Button>(register, "btnRegist").PerformClick(); });
            });
            ui.Run(delegate { Ui.Call(login, "pictureBoxRegeit_Click"); });
            Assert.Equal(new[] { "注册成功，请等待审核！" }, ui.Messages);
            // Login succeeds right after registration, even though the message speaks of waiting
            // for review.
            Assert.Equal("重庆新注册设计有限公司", LoginToMain(login, "91500000MA5U00077Q", "pw-777"));
        }

        [Fact]
        public void The_main_window_opens_each_command_in_its_content_panel()
        {
            FormLoad login = OpenLogin("500000", "500100");
            System.Collections.Generic.List<string> commands = new System.Collections.Generic.List<string>(), shown = new System.Collections.Generic.List<string>();
            ui.On("MainForm", delegate(Form main)
            {
                SplitContainer split = Ui.Get<SplitContainer>(main, "splitContainer");
                // Listed before any click, so controls that the clicks add cannot change the set
                // being walked.
                foreach (Button command in AllButtons(split.Panel1).ToList())
                {
                    commands.Add(command.Name);
                    ui.Run(delegate { command.PerformClick(); });
                    // Records the type of the single visible control in the right panel, else
                    // null. The assertion then requires each button to be named after the full
                    // type name of the form it shows.
                    shown.Add(split.Panel2.Controls.Count == 1 && split.Panel2.Controls[0].Visible ? split.Panel2.Controls[0].GetType().FullName : null);
                }
                main.Close();
            });
            Login(login, PasswordCorp, Password);
            // The main window offers nine commands.
            Assert.Equal(9, commands.Count);
            Assert.Equal(commands, shown);
        }

        private static System.Collections.Generic.IEnumerable<Button> AllButtons(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is Button)
                    yield return (Button)child;
                foreach (Button button in AllButtons(child))
                    yield return button;
            }
        }
    }
}
