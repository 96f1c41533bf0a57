/*
 * Turns the command line passed in by a parent process into the static StartParam settings, then
 * runs FrmMain until it closes. At least nine non-blank arguments are required, and the seventh
 * must be a non-negative integer. Otherwise the process ends without a message or a log entry. The
 * first argument picks the product, and with it the local database connection string and the ini
 * path. The other arguments are copied across, two optional trailing ones add a payment flag and a
 * JSON object, and any exception during startup or while the form runs is logged instead of
 * escaping.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace ViceDisplay
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(params string[] args)
        {
            // A single catch at the end covers argument handling and the whole lifetime of
            // FrmMain, so any unhandled exception ends up in the error log and Main returns
            // normally.
            try
            {
                #region ... 启动参数检查 ...
                // Each of the first nine arguments must exist and must not be blank after
                // trimming. For example, eight arguments, or a ninth argument of "  ", leads to a
                // silent return.
                if (args == null || args.Length < 9
                    || args[0] == null || string.IsNullOrEmpty(args[0].Trim())
                    || args[1] == null || string.IsNullOrEmpty(args[1].Trim())
                    || args[2] == null || string.IsNullOrEmpty(args[2].Trim())
                    || args[3] == null || string.IsNullOrEmpty(args[3].Trim())
                    || args[4] == null || string.IsNullOrEmpty(args[4].Trim())
                    || args[5] == null || string.IsNullOrEmpty(args[5].Trim())
                    || args[6] == null || string.IsNullOrEmpty(args[6].Trim())
                    || args[7] == null || string.IsNullOrEmpty(args[7].Trim())
                    || args[8] == null || string.IsNullOrEmpty(args[8].Trim()))
                {
                    return;
                }

                int parentProcessId = -1;
                // The seventh argument is the parent process id. "1234" passes, while "abc"
                // (TryParse fails) or "-5" (negative) ends startup.
                if (!int.TryParse(args[6].Trim(), out parentProcessId) || parentProcessId < 0)
                {
                    return;
                }
                #endregion

                #region ... 客户端参数 ...
                // These two values are defaults: item.db and ViceSetting.xml in the startup
                // folder. The switch below replaces LocalConnStr for most products. Matching
                // ignores case and surrounding spaces, so " zm9 " selects ZM9. A value matching no
                // case leaves ProductVer and IniFilePath as StartParam already holds them.
                StartParam.LocalConnStr = "Data Source=" + System.IO.Path.Combine(Application.StartupPath, "item.db") + ";Emulator=True;Encoding=UTF8;";
                StartParam.XmlFilePath = System.IO.Path.Combine(Application.StartupPath, @"ViceSetting.xml");
                switch (args[0].Trim().ToUpper())
                {
                    case "ZM9":
                        StartParam.ProductVer = ProductVerType.ZM9;
                        StartParam.IniFilePath = System.IO.Path.Combine(Application.StartupPath, @"zm9.ini");
                        break;
                    case "BALV3":
                        StartParam.ProductVer = ProductVerType.BALV3;
                        StartParam.IniFilePath = System.IO.Path.Combine(Application.StartupPath, @"zmbal3.ini");
                        break;
                    case "FSV9":
                        StartParam.ProductVer = ProductVerType.FSV9;
                        StartParam.IniFilePath = System.IO.Path.Combine(Application.StartupPath, @"zm9.ini");
                        break;
                    case "YYTV3":
                        StartParam.ProductVer = ProductVerType.YYTV3;
                        StartParam.IniFilePath = System.IO.Path.Combine(Application.StartupPath, @"yyt3.ini");
                        break;
                    case "BAKEV9":
                        StartParam.ProductVer = ProductVerType.BAKEV9;
                        StartParam.IniFilePath = System.IO.Path.Combine(Application.StartupPath, @"bak9.ini");
                        break;
                    // TDLS and TDCY read a database in the AppData subfolder, and unlike the
                    // ini-based products they do not assign IniFilePath.
                    case "TDLS":
                        StartParam.LocalConnStr = "Data Source=" + System.IO.Path.Combine(Application.StartupPath, "AppData", "cloudpos.db") + ";Emulator=True;Encoding=UTF8;";
                        StartParam.ProductVer = ProductVerType.TDLS;
                        break;
                    case "TDCY":
                        StartParam.LocalConnStr = "Data Source=" + System.IO.Path.Combine(Application.StartupPath, "AppData", "cloudCY.db") + ";Emulator=True;Encoding=UTF8;";
                        StartParam.ProductVer = ProductVerType.TDCY;
                        break;
                    case "HBPOSEV9":
                        // HBPOSEV9 and ESHOP5 set both the connection string and the ini path to
                        // empty strings.
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = "";
                        StartParam.ProductVer = ProductVerType.HBPOSEV9;
                        break;
                    case "EBEAUTY5":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = System.IO.Path.Combine(Application.StartupPath, @"BeautyPOS.ini");
                        StartParam.ProductVer = ProductVerType.EBEAUTY5;
                        break;
                    case "ISSYYTPROV3":
                        // ISSYYTPROV3 empties only the connection string and leaves IniFilePath
                        // untouched.
                        StartParam.LocalConnStr = "";
                        StartParam.ProductVer = ProductVerType.ISSYYTPROV3;
                        break;
                    case "STOREV8":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = System.IO.Path.Combine(Application.StartupPath, @"storev8.ini");
                        StartParam.ProductVer = ProductVerType.STOREV8;
                        break;
                    case "SXPOS8":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = System.IO.Path.Combine(Application.StartupPath, @"sxposv8.ini");
                        StartParam.ProductVer = ProductVerType.SXPOS8;
                        break;
                    case "DEBUG":
                        // DEBUG reuses zm9.ini, as ZM9 and FSV9 do. It also triggers the parameter
                        // dialog shown before the main form.
                        StartParam.ProductVer = ProductVerType.DEBUG;
                        StartParam.IniFilePath = System.IO.Path.Combine(Application.StartupPath, @"zm9.ini");
                        break;
                    case "ESHOP5":
                        StartParam.LocalConnStr = "";
                        StartParam.IniFilePath = "";
                        StartParam.ProductVer = ProductVerType.ESHOP5;
                        break;
                }

                // These values are stored exactly as passed, untrimmed, while IpcServerUri below
                // is built from trimmed copies.
                StartParam.ServerConnStr = args[1];
                StartParam.BranchNo = args[2];
                StartParam.StockNo = args[3];
                StartParam.PosId = args[4];
                StartParam.OperId = args[5];
                StartParam.ProcessId = parentProcessId;
                StartParam.ProcessName = args[7];
                StartParam.IpcPortName = args[8];
                // The parts are joined with no separator: parent id, process name, branch number
                // and POS id. For example 1234, "pos.exe", "01", "02" gives "1234pos.exe0102".
                StartParam.IpcServerUri = parentProcessId.ToString() + args[7].Trim() + args[2].Trim() + args[4].Trim();
                // Only an exact "1" in the tenth argument enables the flag. A missing argument,
                // "0" or " 1" leaves it off.
                StartParam.IsPlugInPayAllowable = args.Length > 9 && args[9] == "1";
                // Optional eleventh argument, a JSON object. A value that does not parse is logged
                // and the default parameters are used.
                try
                {
                    // A missing or blank eleventh argument skips parsing and produces a default
                    // object.
                    StartParam.SecurityOnline = args.Length > 10 && !string.IsNullOrEmpty(args[10].Trim()) ? JsonConvert.DeserializeObject<ClientParamSecurityOnline>(args[10].Trim()) : new ClientParamSecurityOnline();
                }
                catch (JsonException ex)
                {
                    LogWriter.WriteErrLog(ex);
                    StartParam.SecurityOnline = new ClientParamSecurityOnline();
                }
                #endregion

                // Both calls have to run before the first form is created, which is why they come
                // after argument parsing but ahead of any dialog.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Debug mode: the start parameters can be edited before the channel is opened.
                if (StartParam.ProductVer == ProductVerType.DEBUG)
                {
                    // ShowDialog blocks until the dialog closes, so FrmMain is constructed only
                    // after any edits have been made.
                    new FrmDebugStartParam().ShowDialog();
                }
                // Blocks on the message loop until the main form closes, and then Main returns.
                Application.Run(new FrmMain());
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }
    }
}
