// Stand-in for ConsoleUpdate.exe, the outside updater that EPDMSGT's UpGrader starts as
//   ConsoleUpdate.exe <program> <softName> <program to start> <file> ...
// It reads the update service's address from <program>.config in the working folder (appSettings UpGradeServiceUrl), fetches
// each listed file of <softName> from the update service (DownloadUpGradeFile) into downdir/ of the working folder,
// where the program copies them at its next start, and ends. It does not start the program again.
using System;
using System.Configuration;
using System.IO;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace ConsoleUpdate
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: ConsoleUpdate.exe <program> <softName> <program to start> <file> ...");
                return 2;
            }
            // Started by the program from its working folder, where it looks for downdir/ at its next start.
            string folder = Directory.GetCurrentDirectory();
            Configuration config = ConfigurationManager.OpenExeConfiguration(Path.Combine(folder, args[0]));
            UpGradeService service = new UpGradeService();
            service.Url = config.AppSettings.Settings["UpGradeServiceUrl"].Value;
            string downdir = Path.Combine(folder, "downdir");
            Directory.CreateDirectory(downdir);
            for (int i = 3; i < args.Length; i++)
            {
                string msg = string.Empty;
                byte[] data = service.DownloadUpGradeFile(args[1], args[i], ref msg);
                if (data == null)
                {
                    Console.Error.WriteLine(args[i] + ": " + msg);
                    return 1;
                }
                File.WriteAllBytes(Path.Combine(downdir, Path.GetFileName(args[i])), data);
            }
            return 0;
        }
    }

    [WebServiceBinding(Name = "UpGradeServiceSoap", Namespace = "http://tempuri.org/")]
    public class UpGradeService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/DownloadUpGradeFile", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] DownloadUpGradeFile(string softName, string fileName, ref string strMsg)
        {
            object[] results = Invoke("DownloadUpGradeFile", new object[] { softName, fileName, strMsg });
            strMsg = (string)results[1];
            return (byte[])results[0];
        }
    }
}
