// Test helper: starts the stand-in services (stubs/ServiceHost serving stubs/Services) for a test class
// and stops them again. Usable as an xunit class fixture: class MyTests : IClassFixture<StubHost>.
//
// A test project links this file and builds the stand-ins through one project reference (the services
// library builds the host too):
//   <Compile Include="../Common/*.cs" />
//   <ProjectReference Include="../../stubs/Services/Services.csproj" ReferenceOutputAssembly="false" />
// The helper finds the repository by walking up from the test assembly's folder to the folder holding
// EPDMSGT.sln, runs stubs/ServiceHost/bin/Debug/net48/ServiceHost.exe with Mono on 127.0.0.1:8765 and a
// fresh temporary data folder (the stores are created there from the seed in stubs/Services), waits until
// the host answers (while another run's host holds the port, it waits), and on Dispose kills the host and deletes
// the data folder; a host whose test run ended without Dispose ends by itself.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace Stubs.Testing
{
    public class StubHost : IDisposable
    {
        public const int DefaultPort = 8765;

        private Process process;
        private readonly StringBuilder output = new StringBuilder();

        /// <summary>The data folder of this run: the services' stores (services.db, files/, upgrade/).</summary>
        public string DataFolder { get; private set; }

        /// <summary>http://127.0.0.1:port/ ; a service is at BaseUrl + "UpGradeService.asmx".</summary>
        public string BaseUrl { get; private set; }

        /// <summary>Serves stubs/Services on port 8765.</summary>
        public StubHost() : this("Services", DefaultPort)
        {
        }

        /// <summary>Serves stubs/&lt;servicesFolder&gt; on the given port.</summary>
        public StubHost(string servicesFolder, int port)
        {
            DirectoryInfo repository = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(repository.FullName, "EPDMSGT.sln")))
            {
                repository = repository.Parent;
                if (repository == null) throw new InvalidOperationException("EPDMSGT.sln not found above " + AppDomain.CurrentDomain.BaseDirectory);
            }
            string folder = repository.FullName;
            DataFolder = Path.Combine(Path.GetTempPath(), "stubdata-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            string host = Path.Combine(folder, "stubs", "ServiceHost", "bin", "Debug", "net48", "ServiceHost.exe");
            string services = Path.Combine(folder, "stubs", servicesFolder);
            // Another run's host may still hold the port: wait for it (up to two minutes).
            for (int attempt = 0; ; attempt++)
            {
                process = Start(host, port, services);
                string log = WaitUntilListening();
                if (log == null) return;
                if (!log.Contains("Address already in use") || attempt >= 120)
                {
                    Dispose();
                    throw new InvalidOperationException("the stand-in host did not start: " + log);
                }
                Thread.Sleep(1000);
            }
        }

        private Process Start(string host, int port, string services)
        {
            // The host ends by itself when this process ends without Dispose (a run that was killed).
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" \"{3}\" {4}", host, port, services, DataFolder, Process.GetCurrentProcess().Id));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            Process started = new Process();
            started.StartInfo = start;
            lock (output) output.Length = 0;
            started.OutputDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (output) output.AppendLine(e.Data); };
            started.ErrorDataReceived += delegate(object s, DataReceivedEventArgs e) { lock (output) output.AppendLine(e.Data); };
            started.Start();
            started.BeginOutputReadLine();
            started.BeginErrorReadLine();
            return started;
        }

        /// <summary>null once the host answers, else what it wrote before it ended (or after a minute).</summary>
        private string WaitUntilListening()
        {
            for (int i = 0; i < 600; i++)
            {
                lock (output) if (output.ToString().Contains("listening")) return null;
                if (process.HasExited) break;
                Thread.Sleep(100);
            }
            process.WaitForExit(1000);
            lock (output) return output.ToString();
        }

        public void Dispose()
        {
            try
            {
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(10000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            try { Directory.Delete(DataFolder, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }
}
