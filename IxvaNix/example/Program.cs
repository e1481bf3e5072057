using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UploadOperationLogic;

namespace IxvaNix.Example
{
    /// <summary>
    /// IxvaNix's example: what the host program does before it opens the upload tool (the signed-in
    /// company, the tool's settings), then the tool's main window with all of its functions.
    /// Usage: IxvaNix.Example.exe [cityNum] [corpCode] [lockNum]   (default 500100 91500000MA5U00001X, no key)
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            TuShenClient.g_UserInfo.CityNum = args.Length > 0 ? args[0] : "500100";
            TuShenClient.g_UserInfo.FullCorpCode = args.Length > 1 ? args[1] : "91500000MA5U00001X";
            TuShenClient.g_UserInfo.LockNum = args.Length > 2 ? args[2] : "";

            Dictionary<string, string> dicBasicInfo = belralinConfig.BELRALIN_WebServiceUrl(TuShenClient.g_UserInfo.CityName);
            dicBasicInfo["Key"] = TuShenClient.g_UserInfo.LockNum;
            dicBasicInfo["DesignCode"] = TuShenClient.g_UserInfo.FullCorpCode;
            dicBasicInfo["PrjState"] = "0";
            AppInfo.InitAppConfig(dicBasicInfo);

            Application.Run(new UpToolMainForm(RequiredFunc.FindProject | RequiredFunc.BuildCatalog | RequiredFunc.AddDrawing
                | RequiredFunc.AddMaterial | RequiredFunc.UploadData | RequiredFunc.DrawingList));
        }
    }
}
