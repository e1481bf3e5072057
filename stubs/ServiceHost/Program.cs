// Stand-in host for the web services the client calls (the real servers are outside the repository;
// Debian's xsp4 does not run on this Mono). Not a server of the project: a test and try-out aid.
//
//   mono ServiceHost.exe <port> <servicesFolder> <dataFolder> [<parentProcessId>]
//
// serves every .asmx under <servicesFolder> (subfolders too) at http://127.0.0.1:<port>/<relative path>,
// through System.Web's own ASP.NET runtime (ApplicationHost + HttpRuntime.ProcessRequest), on 127.0.0.1 only.
// It prints "listening" once it answers and runs until it is killed, or until the process <parentProcessId>
// (when given: a test run that started it) has ended.
//
// How a stand-in gets its code: a class library built into <servicesFolder>/bin (compiled at build time,
// not by ASP.NET at run time). The .asmx file holds one line, e.g.
//   <%@ WebService Class="Stubs.Services.UpGradeService" %>
// and the class (a System.Web.Services.WebService subclass with [WebService(Namespace = <proxy's NS>)]) is
// compiled by the folder's library project, whose output path is the folder's bin/ (see
// stubs/Services/Services.csproj: OutputPath bin/, AppendTargetFrameworkToOutputPath false). To add
// a stand-in to stubs/Services: add X.asmx and X.cs there (the project compiles *.cs). Another folder
// (e.g. stubs/EpdmServices) gets its own library project of the same shape and is served by its own host.
// The host copies ServiceHost.exe into <servicesFolder>/bin so ASP.NET's AppDomain can load it.
// web.config in the folder raises the request size limit (files travel as base64).
//
// The data folder reaches the services as the AppDomain value "StubDataFolder"
// (AppDomain.CurrentDomain.GetData("StubDataFolder")); the services keep their stores there.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Stubs.ServiceHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: mono ServiceHost.exe <port> <servicesFolder> <dataFolder> [<parentProcessId>]");
                return 2;
            }
            string services = Path.GetFullPath(args[1]);
            string data = Path.GetFullPath(args[2]);
            Directory.CreateDirectory(data);
            string bin = Path.Combine(services, "bin");
            Directory.CreateDirectory(bin);
            string self = typeof(Program).Assembly.Location;
            string copy = Path.Combine(bin, Path.GetFileName(self));
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) != File.GetLastWriteTimeUtc(self) || new FileInfo(copy).Length != new FileInfo(self).Length)
            {
                // Copy beside and rename, so a host already running from that copy keeps its file.
                string tmp = copy + "." + Guid.NewGuid().ToString("N");
                File.Copy(self, tmp, true);
                File.SetLastWriteTimeUtc(tmp, File.GetLastWriteTimeUtc(self));
                if (File.Exists(copy)) File.Delete(copy);
                File.Move(tmp, copy);
            }
            if (args.Length > 3)
            {
                int parent = int.Parse(args[3]);
                Thread watch = new Thread(delegate()
                {
                    while (true)
                    {
                        try
                        {
                            if (System.Diagnostics.Process.GetProcessById(parent).HasExited) break;
                        }
                        catch (ArgumentException)
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                    Environment.Exit(0);
                });
                watch.IsBackground = true;
                watch.Start();
            }
            Listener host = (Listener)ApplicationHost.CreateApplicationHost(typeof(Listener), "/", services);
            host.Run(int.Parse(args[0]), data);
            return 0;
        }
    }

    /// <summary>Runs inside ASP.NET's AppDomain: takes each HTTP request and hands it to HttpRuntime.</summary>
    public class Listener : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Run(int port, string dataFolder)
        {
            AppDomain.CurrentDomain.SetData("StubDataFolder", dataFolder);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("listening");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Serve(context, port); });
            }
        }

        private static void Serve(HttpListenerContext context, int port)
        {
            try
            {
                HttpRuntime.ProcessRequest(new Request(context, port));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                try { context.Response.StatusCode = 500; context.Response.Close(); } catch { }
            }
        }
    }

    /// <summary>One HTTP request as ASP.NET sees it: verb, headers and body in, status, headers and body out.</summary>
    public class Request : SimpleWorkerRequest
    {
        private readonly HttpListenerContext context;
        private readonly int port;
        private readonly byte[] body;
        private readonly MemoryStream output = new MemoryStream();

        // Epdm.OperationLogic's certificate download appends "/" to the address the name server gives, so the real server answers
        // there: an .asmx address with a trailing "/" reaches the .asmx itself (ASP.NET alone answers it with a 500).
        public Request(HttpListenerContext context, int port)
            : base(context.Request.Url.AbsolutePath.EndsWith(".asmx/") ? context.Request.Url.AbsolutePath.Trim('/') : context.Request.Url.AbsolutePath.TrimStart('/'), context.Request.Url.Query.TrimStart('?'), null)
        {
            this.context = context;
            this.port = port;
            MemoryStream input = new MemoryStream();
            if (context.Request.HasEntityBody) context.Request.InputStream.CopyTo(input);
            body = input.ToArray();
        }

        public override string GetHttpVerbName() { return context.Request.HttpMethod; }
        public override string GetServerName() { return "127.0.0.1"; }
        public override int GetLocalPort() { return port; }
        public override string GetKnownRequestHeader(int index) { return context.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return context.Request.Headers[name]; }
        public override string[][] GetUnknownRequestHeaders()
        {
            string[][] headers = new string[context.Request.Headers.Count][];
            for (int i = 0; i < headers.Length; i++)
                headers[i] = new string[] { context.Request.Headers.GetKey(i), context.Request.Headers.Get(i) };
            return headers;
        }
        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return body.Length; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
        public override void SendStatus(int statusCode, string statusDescription) { context.Response.StatusCode = statusCode; }
        public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }
        public override void SendUnknownResponseHeader(string name, string value)
        {
            if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) context.Response.ContentType = value;
            else if (!name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) && !name.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase)
                && !name.Equals("Connection", StringComparison.OrdinalIgnoreCase) && !name.Equals("Server", StringComparison.OrdinalIgnoreCase))
                context.Response.Headers[name] = value;
        }
        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream file = File.OpenRead(filename))
            {
                file.Seek(offset, SeekOrigin.Begin);
                byte[] buffer = new byte[length < 0 ? file.Length - offset : length];
                int read = file.Read(buffer, 0, buffer.Length);
                output.Write(buffer, 0, read);
            }
        }
        public override void FlushResponse(bool finalFlush) { }
        public override void EndOfRequest()
        {
            byte[] bytes = output.ToArray();
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
