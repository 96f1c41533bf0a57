/*
 * Prepares shared plug-in state and runs one cashier session per call. Main fills defaults into
 * the request, resolves ini paths from the DLL's folder and derives two timeouts. It then
 * publishes the request and an empty result through JalvinoPayInput and JalvinoPayOutput, shows
 * FrmMain modally, and returns that same result object with whatever was set on it.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using AliV2CR;

namespace GalriNex
{
    /// <summary>
    /// The entry the till calls in-process: new PayMain().Main(request) sets the plug-in up, shows the
    /// cashier window (FrmMain) and returns what it filled; tradeflag 1 = done.
    /// </summary>
    public class PayMain
    {
        public PayReturnToProduct Main(ZalreNoInfo payinfo)
        {
            if (payinfo.is_web == 1)
            {
                GLog._isWeb = true;
            }
            GLog.WLog("--------------------------------");
            // Raises the process-wide HTTP connection limit but never lowers a larger value
            // already set.
            if (ServicePointManager.DefaultConnectionLimit < 200)
                ServicePointManager.DefaultConnectionLimit = 200;

            //branch_no ，默认传99
            if (string.IsNullOrEmpty(payinfo.branch_no))
            {
                payinfo.branch_no = "99";
            }
            //锁号 ，默认传8个0
            if (string.IsNullOrEmpty(payinfo.softdog_id))
            {
                payinfo.softdog_id = "00000000";
            }
            //可以自定义随机数长度
            if (payinfo.RandomNoLen > 2)
            {
                GParam.RandomNoLen = payinfo.RandomNoLen;
            }
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            GParam.ZalreNoOtherIniFname = Path.Combine(appPath, GParam.ZalreNoOtherIni);
            GParam.CfgIniFullName = Path.Combine(appPath, GParam.CfgIni);
            // The voice dialog is 003's, on the same shared file.
            DalreVo.GParam.ZalreNoOtherIniFname = GParam.ZalreNoOtherIniFname;
            GParam.WindowMax = payinfo.WindowMax.ToString();
            GParam._curPayCliOperType = PayClientOperType.Common;

            //超时时间最小为10
            GParam.CancelButtonEnableTrigger = Math.Max(10, SIString.TryInt(SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableCancelBtnTimeOut", "30", GParam.ZalreNoOtherIniFname)));
            // Example: EnableCancelBtnTimeOut 30 gives a 30 s trigger and a 29 s HTTP timeout. A
            // value of 5 is lifted to 10, giving 9.
            GParam.httpTimeOut = GParam.CancelButtonEnableTrigger - 1;

            PayReturnToProduct rt = new PayReturnToProduct();
            JalvinoPayInput.PayReq = payinfo;
            JalvinoPayOutput.PayRsp = rt;
            using (FrmMain f = new FrmMain())
            {
                f.ShowDialog();
            }
            return rt;
        }

        public static string GetAppVer()
        {
            object[] obj = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
            return obj.Length > 0 ? ((AssemblyFileVersionAttribute)obj[0]).Version : "1.0.0.0";
        }
    }
}
