/*
 * Entry point a host product calls for one payment job. Main checks the request with ValidParam,
 * fills defaults, and points GParam paths and settings at files beside the assembly. It then
 * dispatches on interface_type and returns the filled WxReturnToProduct. Form-driven jobs (dialog,
 * barcode scan, query, cancel, pay-only, close, refund, bill download) run through FrmMain. H5
 * pay, merchant-id lookup and the face-pay calls post requests to the gateway from the methods
 * below. Settings sit in static GParam and GLog fields, so each call rewrites them and they carry
 * over to later calls in the same process.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace DalreVo
{
    /// <summary>
    /// Holds no instance fields; everything shared between steps goes through the static GParam, so
    /// calls on different instances still see the same settings.
    /// </summary>
    public class EvmetorWxpayMain
    {
        /// <summary>
        /// Returns the result object on every path that does not throw before the dispatch: early
        /// on a failed validation or a loopback server address, otherwise after the chosen job. An
        /// interface_type not listed in the dispatch runs no job and returns the object as
        /// validation left it.
        /// </summary>
        public WxReturnToProduct Main(WxPayInfo payinfo)
        {
            // Only "1" switches web mode on; the static flag is not cleared here, so once set it
            // stays on for later calls in the same process.
            if(payinfo.is_web == "1")
            {
                GLog._isWeb = true;
            }
            GLog.WLog("--------------------------------");
            const string ExConfigFileName = "EvmetorWxpayClientRequest.exe.config";

            // The connection limit is process-wide; it is only ever raised here, so a higher value
            // set elsewhere is kept.
            if (System.Net.ServicePointManager.DefaultConnectionLimit < 200)
                System.Net.ServicePointManager.DefaultConnectionLimit = 200;

            WxReturnToProduct RetToProduct = new WxReturnToProduct();

            // Validation runs before the defaults below, so fields it requires must come from the
            // caller; on failure only return_msg has been filled in.
            if (!ValidParam(payinfo, RetToProduct))
            {
                return RetToProduct;
            }
            //版本号自动
            payinfo.payc_ver = GetAppVer();

            //branch_no ，默认传99
            if (string.IsNullOrEmpty(payinfo.branch_no))
            {
                // ValidParam already demands branch_no for every interface_type except 7, 91 and
                // 92, so this default only takes effect for those three.
                payinfo.branch_no = "99";
            }

            //锁号 ，默认传8个0
            if (string.IsNullOrEmpty(payinfo.softdog_id))
            {
                // As with branch_no, ValidParam requires softdog_id except for types 7, 91 and 92,
                // so only those reach this default.
                payinfo.softdog_id = "00000000";
            }

            //可以自定义随机数长度
            if (payinfo.RandomNoLen > 2)
            {
                // A length of 2 or less leaves GParam.RandomNoLen at whatever it held before.
                GParam.RandomNoLen = payinfo.RandomNoLen;
            }

            // Files are resolved against the directory of the running assembly's module, not the
            // process working directory, so the INI and TXT files must sit beside the assembly.
            string appPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            GLog.MyDocLog("apppath:" + appPath);
            GLog.WLog("apppath:" + appPath);
            // ResultIniFullName and ZalreNoOtherIniFname are used further down in this method, so
            // these assignments must come before the INI reads and the query branch.
            GParam.InputIniFullName = System.IO.Path.Combine(appPath, GParam.InputIniName);
            GParam.ResultIniFullName = System.IO.Path.Combine(appPath, GParam.ResultIniName);
            GParam.InputTXTFullName = System.IO.Path.Combine(appPath, GParam.InputTXTName);
            GParam.LastQueryOrderIniFname = System.IO.Path.Combine(appPath, GParam.LastQueryOrderIni);
            GParam.ZalreNoOtherIniFname = System.IO.Path.Combine(appPath, GParam.ZalreNoOtherIni);

      

            // Only an address other than the host named here is logged; the comparison ignores
            // surrounding spaces and letter case.
            if (payinfo.wxpay_serverip.Trim().ToLower() != "pay.gatewayhost.example")
            {
                GLog.WLog("传入的server_ip:" + payinfo.wxpay_serverip);
            }

            //配置文件的优先级高，所以要兼容配置文件的功能。
            string FNameWxpayClientRequestIp = "EvmetorWxpayClientRequestIp.txt";
            // When this text file exists, its trimmed content replaces the caller's server address
            // even if the caller passed a valid one.
            string FullNameWxpayClientRequestIp = System.IO.Path.Combine(appPath, FNameWxpayClientRequestIp);
            if (System.IO.File.Exists(FullNameWxpayClientRequestIp))
            {
                GLog.WLog("存在文件:" + FNameWxpayClientRequestIp);
                payinfo.wxpay_serverip = System.IO.File.ReadAllText(FullNameWxpayClientRequestIp).Trim();
                GLog.WLog(" server_ip被改为:" + payinfo.wxpay_serverip);
            }

            //127.0.0.1 非法IP
            if (!string.IsNullOrEmpty(payinfo.wxpay_serverip) && payinfo.wxpay_serverip == "127.0.0.1")
            {
                GLog.WLog(" 非法IP：" + payinfo.wxpay_serverip);
                RetToProduct.wxpay_tradeflag = 0;
                RetToProduct.return_code = "0";
                RetToProduct.return_msg = "非法IP";
                return RetToProduct;
            }

            // Builds one log line from the non-empty fields in a fixed order. Example:
            // out_trade_no "A1", softdog_id "00000000", branch_no "99", rest empty, gives "
            // out_trade_no:A1 softdog_id:00000000 branch_no:99".
            string inputstr = "";
            if (!string.IsNullOrEmpty(payinfo.out_trade_no)) inputstr += " out_trade_no:" + payinfo.out_trade_no;
            // A refund_fee of zero counts as absent and is left out of the line.
            if (payinfo.refund_fee != 0) inputstr += " refund_fee:" + payinfo.refund_fee;
            if (!string.IsNullOrEmpty(payinfo.softdog_id)) inputstr += " softdog_id:" + payinfo.softdog_id;
            if (!string.IsNullOrEmpty(payinfo.branch_no)) inputstr += " branch_no:" + payinfo.branch_no;
            if (!string.IsNullOrEmpty(payinfo.branch_name)) inputstr += " branch_name:" + payinfo.branch_name;
            if (!string.IsNullOrEmpty(payinfo.evmetor_posid)) inputstr += " evmetor_posid:" + payinfo.evmetor_posid;
            if (!string.IsNullOrEmpty(payinfo.evmetor_oper_id)) inputstr += " evmetor_oper_id:" + payinfo.evmetor_oper_id;
            if (!string.IsNullOrEmpty(payinfo.evmetor_oper_name)) inputstr += " evmetor_oper_name:" + payinfo.evmetor_oper_name;
            if (!string.IsNullOrEmpty(payinfo.flow_no)) inputstr += " flow_no:" + payinfo.flow_no;
            if (!string.IsNullOrEmpty(payinfo.lock_serial_no)) inputstr += " lock_serial_no:" + payinfo.lock_serial_no;
            
            // Only the count goes into this line; the full list is logged separately below when it
            // has at least one item.
            if (payinfo.goods_detail != null)
                inputstr += " goods_detail count:" + payinfo.goods_detail.Count.ToString();

            GLog.WLog("传入的:" + inputstr);

            if (payinfo.goods_detail != null && payinfo.goods_detail.Count > 0)
            {
                // Serialized for the log alone; payinfo.goods_detail itself is left as it was.
                var s_goods_detail = Newtonsoft.Json.JsonConvert.SerializeObject(payinfo.goods_detail);
                GLog.WLog("商品明细json:" + s_goods_detail);
            }

            // device_info falls back to the store number, which is non-empty after the default
            // applied above.
            if (string.IsNullOrEmpty(payinfo.device_info) && !string.IsNullOrEmpty(payinfo.branch_no))
            {
                payinfo.device_info = payinfo.branch_no;
            }

            // Both values are stored in GParam as text, e.g. EnableQueryOrderBtn 1 becomes "1".
            int EnableQueryOrderBtn = payinfo.EnableQueryOrderBtn;

            GParam.EnableQueryOrderBtn = EnableQueryOrderBtn.ToString();
            GParam.WindowMax = payinfo.WindowMax.ToString();

            // Starts from the system proxy; only the config file check below can switch it off.
            GParam.proxy_usesystemdefault = true;
            string ExConfigFullPath = System.IO.Path.Combine(appPath, ExConfigFileName);
            if (System.IO.File.Exists(ExConfigFullPath)) // 2017-4-21增加读取配置
            {
                try
                {
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(ExConfigFullPath);
                    XmlNode proxyNode = xmlDoc.SelectSingleNode("configuration/system.net/defaultProxy/proxy");
                    // Needs the proxy element, its usesystemdefault attribute, and the value false
                    // after trimming and lower-casing, so " False" also matches; anything else
                    // keeps the system proxy.
                    if (proxyNode != null && proxyNode.Attributes["usesystemdefault"] != null && proxyNode.Attributes["usesystemdefault"].Value.Trim().ToLower() == "false")
                    {
                        GParam.proxy_usesystemdefault = false;
                        GLog.WLog("proxy_usesystemdefault false");
                    }
                }
                catch (Exception ex)
                {
                    // A malformed config file is only logged, leaving proxy_usesystemdefault true.
                    GLog.WLog("读取exReadOrgCfg出错：" + ex);
                }
            }

            // Writes an "ot" entry when the INI does not exist yet, before the reads below take
            // values from that file.
            if (!System.IO.File.Exists(GParam.ZalreNoOtherIniFname))
            {
                SIIniFile.SetLocalSysParam("ot", "ot", "ot", GParam.ZalreNoOtherIniFname);
            }

            //超时时间最小为10
            string tmp_EnableCancelBtnTimeOut = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableCancelBtnTimeOut", "", GParam.ZalreNoOtherIniFname);
            // An absent or empty key keeps GParam.EnableCancelBtnTimeOut as it was; the floor of
            // 10 below applies either way.
            if (!string.IsNullOrEmpty(tmp_EnableCancelBtnTimeOut))
            {
                GParam.EnableCancelBtnTimeOut = SIString.TryInt(tmp_EnableCancelBtnTimeOut, 30);
            }
            // Worked: a parsed 5 is raised to 10 and httpTimeOut becomes 9; a parsed 45 stays,
            // giving httpTimeOut 44. The HTTP timeout therefore sits one unit below the cancel
            // timeout.
            if (GParam.EnableCancelBtnTimeOut < 10)
            {
                GParam.EnableCancelBtnTimeOut = 10;
            }
            GParam.httpTimeOut = GParam.EnableCancelBtnTimeOut - 1;

            string szEnableCancelWhenPay = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableCancelWhenPay", "", GParam.ZalreNoOtherIniFname);
            // A value in the INI overrides whatever the caller passed for EnableCancelWhenPay.
            if (!string.IsNullOrEmpty(szEnableCancelWhenPay))
            {
                payinfo.EnableCancelWhenPay = SIString.TryInt(szEnableCancelWhenPay, 0);
            }
            //代理模式参数
            GParam.z_use_proxy = payinfo.z_use_proxy;
            // The caller's proxy fields are copied into GParam whether or not z_use_proxy is "1".
            GParam.z_proxy_ip = payinfo.z_proxy_ip;
            GParam.z_proxy_port = payinfo.z_proxy_port;

            //读配置文件
            if (payinfo.z_use_proxy != "1")
            {
                // The INI proxy is loaded only when the caller did not request its own proxy with
                // exactly "1".
                WxUtil.GetProxyFromINI();
            }

            // The form is built for every interface_type and receives the same RetToProduct that
            // Main returns, so the form-driven jobs and the direct calls share one result object.
            FrmMain f = new FrmMain(payinfo, RetToProduct);
            // Only the dispatch sits inside this try; an exception in the setup above reaches the
            // caller instead of being written into the result.
            try
            {
            if (payinfo.interface_type == 0)
            {
                // Modal: blocks until the form closes, and this path does not call EnvExit
                // afterwards.
                f.ShowDialog();
            }
            else if (payinfo.interface_type == 2)
            {
                //自动识别条码
                f.ScanBarCodePay();
                // Each headless job on the form is followed by EnvExit on that same form.
                f.EnvExit();
            }
            else if (payinfo.interface_type == 3)
            {
                //查询订单。
                string szQrCodeFullName = string.Empty;
                // The QR image is made from code_url before the query runs, so its file name is
                // returned even if the query then fails.
                FrmMain.GenQrCodeFromUrl(payinfo.code_url, payinfo.out_trade_no, out szQrCodeFullName);
                RetToProduct.qr_code_img_full_name = szQrCodeFullName;
                WxPayInfo a_inModel = MU.MakeModel(payinfo);
                FrmWaitWx wf = new FrmWaitWx(payinfo, a_inModel, MyTradeType.payquery, RetToProduct);
                WxPayReturnInfo retinfo = wf.QueryCore();

                // A null query result is only logged; the result keeps its earlier codes and
                // EnvExit still runs.
                if (retinfo == null)
                {
                    GLog.WLog("查询时retinfo为NULL");
                }
                if (retinfo != null)
                {
                    // Codes and messages are copied even when the query failed, so the caller sees
                    // the gateway's error text.
                    RetToProduct.return_code = retinfo.return_code; RetToProduct.return_msg = retinfo.return_msg;
                    RetToProduct.result_code = retinfo.result_code;
                    RetToProduct.err_code = retinfo.err_code;
                    RetToProduct.err_code_des = retinfo.err_code_des;

                    // Both codes must read SUCCESS after trimming and upper-casing, e.g. "success
                    // " passes; only then are order data and trade_state taken over.
                    if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS"
                        && !string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                    {
                        if (!string.IsNullOrEmpty(retinfo.out_trade_no)) RetToProduct.out_trade_no = retinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(retinfo.transaction_id)) RetToProduct.transaction_id = retinfo.transaction_id;

                        // total_fee is copied only when SIString.TryInt of it is above 0, so a
                        // blank or zero fee keeps the earlier value.
                        if (SIString.TryInt(retinfo.total_fee) > 0) RetToProduct.total_fee = SIString.TryInt(retinfo.total_fee);
                        if (!string.IsNullOrEmpty(retinfo.time_end)) RetToProduct.time_end = retinfo.time_end;

                        // A blank trade_state counts as NOTPAY. The state is written to the Wxpay
                        // section of the result INI, and only SUCCESS sets the form's _isCancel to
                        // false.
                        string sTradeState = "NOTPAY";
                        if (!string.IsNullOrEmpty(retinfo.trade_state) && !string.IsNullOrEmpty(retinfo.trade_state.Trim()))
                        {
                            sTradeState = retinfo.trade_state.Trim().ToUpper();
                        }
                        SIIniFile.SetLocalSysParam("Wxpay", "trade_state", sTradeState, GParam.ResultIniFullName);
                        RetToProduct.trade_state = sTradeState;
                        if (sTradeState == "SUCCESS") f._isCancel = false;
                    }
                }
                f.EnvExit();
            }
            else if (payinfo.interface_type == 5)
            {
                // ValidParam has already ensured out_trade_no or transaction_id for this type.
                f.TransCancel();
                f.EnvExit();
            }
            else if (payinfo.interface_type == 6)
            {
                // ValidParam has already required auth_code for this type.
                f.CreatePayOnly();
                f.EnvExit();
            }
            else if (payinfo.interface_type == 9)
            {
                f.TransClose();
                f.EnvExit();
            }
            else if (payinfo.interface_type == 11)
            {
                // ValidParam has already required positive total_fee and refund_fee and an order
                // reference for this type.
                f.RefundNoUI();
                f.EnvExit();
            }
            else if (payinfo.interface_type == 7)
            {
                // bill_date was required by ValidParam, and this type skipped the product-field
                // checks.
                f.DownloadBill();
                f.EnvExit();
            }
            else if (payinfo.interface_type == 61)//61：微信H5支付
            {
                // The H5 and face branches use neither the form nor EnvExit. Their result comes
                // straight from the gateway reply. H5Pay has no catch of its own, so its errors
                // land in the catch below.
                H5Pay(payinfo, RetToProduct);
            }
            
            else if (payinfo.interface_type == 91)//91：获取mch_id
            {
                GetMchId(payinfo, RetToProduct);
            }
            else if (payinfo.interface_type == 92)//92：刷脸获取签名
            {
                GetFaceAuthInfo(payinfo, RetToProduct);
            }
            else if (payinfo.interface_type == 93)//93：刷脸支付
            {
                FacePay(payinfo, RetToProduct);
            }
            else if (payinfo.interface_type == 94)//94：刷脸支付查询
            {
                FacePayQuery(payinfo, RetToProduct);
            }
            }
            catch (Exception ex)
            {
                // A network or server error of a job without its own handling comes back in the result.
                GLog.WLog("Main ex:" + MU.GED(ex));
                RetToProduct.wxpay_tradeflag = 0;
                RetToProduct.return_code = "FAIL";
                RetToProduct.return_msg = ex.Message;
            }
            return RetToProduct;
        }

        /// <summary>
        /// 校验参数
        /// </summary>
        /// <param name="payinfo"></param>
        /// <returns></returns>
        private bool ValidParam(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            // Stops at the first failed rule with only rt.return_msg set, so the order of the
            // checks decides which message the caller sees.
            var isweb = payinfo.is_web == "1";

            if (payinfo == null)
            {
                rt.return_msg = "主参数不能为null";
                return false;
            }

            // An encrypted amount, when given, replaces total_fee before the amount checks below;
            // any exception from decrypting or parsing fails validation.
            if (!string.IsNullOrEmpty(payinfo.total_fee_enc))
            {
                try
                {
                    payinfo.total_fee = SIString.TryInt(DllChecker.RSADecrypt(payinfo.total_fee_enc));
                    GLog.WLog("金额_enc处理");
                }
                catch (Exception)
                {
                    rt.return_msg = "金额_enc处理错误！";
                    return false;
                }

            }

            // Types 7, 91 and 92 skip the product and order fields here and only face the checks
            // after this block.
            if (payinfo.interface_type == 7 || payinfo.interface_type == 91 || payinfo.interface_type == 92)
            {
            }
            else
            {

                // H5 pay needs the agent id and key because H5Pay builds its RequestHandler with
                // that key and sends that id.
                if(payinfo.interface_type == 61)//61：微信H5支付
                {
                    if (string.IsNullOrEmpty(payinfo.jalvino_agent_id))
                    {
                        rt.return_msg = "jalvino_agent_id 不能为空";
                        return false;
                    }
                    if(string.IsNullOrEmpty(payinfo.jalvino_agent_key))
                    {
                        rt.return_msg = "jalvino_agent_key 不能为空";
                        return false;
                    }
                }
                if (string.IsNullOrEmpty(payinfo.app_name))//产品简称
                {
                    rt.return_msg = "app_name 产品简称不能为空";
                    return false;
                }
                if (string.IsNullOrEmpty(payinfo.softdog_id))//锁号
                {
                    rt.return_msg = "softdog_id 锁号不能为空，取不到请传8个0。‘00000000’";
                    return false;
                }

                if (string.IsNullOrEmpty(payinfo.flow_no))//流水号
                {
                    rt.return_msg = "flow_no 流水号不能为空";
                    return false;
                }

                if (string.IsNullOrEmpty(payinfo.branch_no))//门店号
                {
                    rt.return_msg = "branch_no 门店号(机构号)不能为空";
                    return false;
                }
                // Here sell_way is compared case-sensitively, so only upper-case A or B triggers
                // the amount check.
                if (payinfo.sell_way == "A" || payinfo.sell_way == "B")
                {
                    if (payinfo.total_fee <= 0)
                    {
                        rt.return_msg = "total_fee不能小于等于0";
                        return false;
                    }
                }
                if (string.IsNullOrEmpty(payinfo.body))
                {
                    rt.return_msg = "body 订单标题不能为空，以'条码支付-'开头";
                    return false;
                }

            }

            // Applies to every type, including 7, 91 and 92.
            if (string.IsNullOrEmpty(payinfo.wxpay_serverip))
            {
                rt.return_msg = "wxpay_serverip不能为空";
                return false;
            }

            // Either merchant id alone is enough.
            if (string.IsNullOrEmpty(payinfo.mch_id) && string.IsNullOrEmpty(payinfo.sub_mch_id))
            {
                rt.return_msg = "mch_id或sub_mch_id不能同时为空！";
                return false;
            }

            // An order reference is needed for the dialog with sell_way B (compared
            // case-insensitively here), query (3), cancel (5) and face-pay query (94). Either id
            // alone satisfies it.
            if ((payinfo.interface_type == 0 && !string.IsNullOrEmpty(payinfo.sell_way) && payinfo.sell_way.ToUpper() == "B")
                || payinfo.interface_type == 3 || payinfo.interface_type == 5 || payinfo.interface_type == 94)
            {
                if (string.IsNullOrEmpty(payinfo.out_trade_no) && string.IsNullOrEmpty(payinfo.transaction_id))
                {
                    var tmps = "out_trade_no 或 transaction_id 不能为空";
                    rt.return_msg = tmps;
                    return false;
                }
            }


            // Pay-only (6) cannot run without the customer's barcode.
            if (payinfo.interface_type == 6 && string.IsNullOrEmpty(payinfo.auth_code))
            {
                var tmps = "auth_code（手机条码） 不能为空";
                rt.return_msg = tmps;
                return false;
            }

            // Refund example: total_fee 100 with refund_fee 0 fails on the second check; both
            // amounts must be above zero and an order reference present.
            if (payinfo.interface_type == 11)
            {
                if (payinfo.total_fee <= 0)
                {
                    rt.return_msg = "total_fee不能小于0";
                    return false;
                }
                if (payinfo.refund_fee <= 0)
                {
                    rt.return_msg = "refund_fee不能小于0";
                    return false;
                }
                if (string.IsNullOrEmpty(payinfo.out_trade_no) && string.IsNullOrEmpty(payinfo.transaction_id))
                {
                    var tmps = "out_trade_no 或 transaction_id 不能为空";
                    rt.return_msg = tmps;
                    return false;
                }
            }

            if (payinfo.interface_type == 7 && string.IsNullOrEmpty(payinfo.bill_date))
            {
                var tmps = "bill_date 不能为空";
                rt.return_msg = tmps;
                return false;
            }
            return true;
        }


        public static String GetAppVer()
        {
            string szAppVer = "1.0.0.0";
            try
            {
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                Object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if (attributes.Length > 0)
                {
                    szAppVer = ((AssemblyFileVersionAttribute)attributes[0]).Version;
                }
            }
            catch { }
            return szAppVer;
        }

        /// <summary>
        /// Returns 0 only for a null payinfo and 1 after appending. The list is created on first
        /// use, so lines can be added before goods_detail exists. Every string argument must be
        /// non-null because each is trimmed.
        /// </summary>
        public int AddGoodsDetail(WxPayInfo payinfo, string goods_id, string goods_name, string quantity, string price)
        {
            if (payinfo == null) return 0;

            if (payinfo.goods_detail == null)
            {
                payinfo.goods_detail = new List<ali_goods_detail>();
            }
            var gd = payinfo.goods_detail;

            var m = new ali_goods_detail();
            m.goods_id = goods_id.Trim();
            m.goods_name = goods_name.Trim();
            m.quantity = quantity.Trim();
            m.price = price.Trim();
            gd.Add(m);
            return 1;
        }


        /// <summary>
        /// Returns the file's MD5 as 32 upper-case hex digits. BitConverter gives text such as
        /// "0A-FF-…", and removing the dashes leaves "0AFF…". A missing or unreadable file is
        /// logged and yields an empty string.
        /// </summary>
        static string GetMd5Hash(string pathName)
        {
            string sMd5 = "";

            string Hashvalue = "";

            byte[] hashBytes;
            FileStream streamtohash = null;
            try
            {
                System.Security.Cryptography.MD5CryptoServiceProvider md5Hasher = new System.Security.Cryptography.MD5CryptoServiceProvider();

                // Opened read-only while still allowing other readers; the finally block closes it
                // on success and on failure.
                streamtohash = new FileStream(pathName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                hashBytes = md5Hasher.ComputeHash(streamtohash);

                Hashvalue = BitConverter.ToString(hashBytes);
                Hashvalue = Hashvalue.Replace("-", "");

                sMd5 = Hashvalue;

            }
            catch (Exception ex)
            {
                GLog.WLog("GetMd5Hash ex:" + ex.Message);
            }
            finally
            {
                if (streamtohash != null)
                    streamtohash.Close();
            }

            return sMd5;

        }
        #region H5支付
        /// <summary>
        /// H5支付
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        public void H5Pay(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            // The target URL is built from GParam.v2_protocol and GParam.domain_name, so both must
            // be set before this runs.
            var s_protocol = GParam.v2_protocol;

            var s_domain = GParam.domain_name;
            var s_action = "/WxAgent/H5Pay";
            var s_host = s_protocol + "://" + s_domain + s_action;

            //生成订单
            payinfo.out_trade_no =  WxUtil.MakeOutTradeNo(payinfo);
            // A new out_trade_no from WxUtil.MakeOutTradeNo replaces whatever the caller passed.
            // It is placed in the result before the request, so the caller gets it even if the
            // call fails.
            rt.out_trade_no = payinfo.out_trade_no;
            //2.2、组建数据
            RequestHandler reqHandler = new RequestHandler(payinfo.jalvino_agent_key);
            reqHandler.setParameter("jalvino_agent_id", payinfo.jalvino_agent_id);//固定
            reqHandler.setParameter("nonce_str", MU.GetNstr());//8位随机数 

            reqHandler.setParameter("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));//时间戳本地时间
            // The ?? fallbacks apply only to null values; an empty string is sent as it is.
            reqHandler.setParameter("payc_ver", payinfo.payc_ver ?? "1.0");// 产品版本
            reqHandler.setParameter("app_ver", payinfo.payc_ver ?? "1.0");// 产品版本
            reqHandler.setParameter("app_name", payinfo.app_name);//产品名称
            reqHandler.setParameter("softdog_id", payinfo.softdog_id ?? "00000000");//加密锁的ID,A001
            reqHandler.setParameter("branch_no", payinfo.branch_no ?? "001");//门店号
            reqHandler.setParameter("branch_name", payinfo.branch_name ?? "总部");//门店名称
            reqHandler.setParameter("evmetor_posid", payinfo.evmetor_posid ?? "0001");//收银机号
            reqHandler.setParameter("evmetor_oper_id", payinfo.evmetor_oper_id ?? "1001");//操作员号
            reqHandler.setParameter("evmetor_oper_name", payinfo.evmetor_oper_name ?? "管理员");//操作员名称




            reqHandler.setParameter("sub_mch_id", payinfo.sub_mch_id);
            reqHandler.setParameter("body", payinfo.body);
            reqHandler.setParameter("out_trade_no", payinfo.out_trade_no);
            reqHandler.setParameter("total_fee", payinfo.total_fee.ToString());
            reqHandler.setParameter("notify_url", payinfo.notify_url ?? ""); //选填
            reqHandler.setParameter("scene_info", payinfo.scene_info ?? ""); //选填


            reqHandler.createSign();//创建签名
            string ssData = reqHandler.parseXML();

            GLog.WLog("H5Pay，通讯开始");
            string ssReturn =  MU.HttpReqXml(s_host, ssData);
            GLog.WLog("H5Pay，通讯结束:\r\n"+ssReturn);
            // Only non-empty fields of the reply overwrite the result, so values set earlier
            // survive a reply that omits them.
            var retinfo = XmlSerializerUtil.Deserialize<WxPayReturnInfo>(ssReturn);
            if (retinfo != null)
            {
                if (!string.IsNullOrEmpty(retinfo.return_code)) rt.return_code = retinfo.return_code;
                if (!string.IsNullOrEmpty(retinfo.return_msg)) rt.return_msg = retinfo.return_msg;
                if (!string.IsNullOrEmpty(retinfo.result_code)) rt.result_code = retinfo.result_code;
                if (!string.IsNullOrEmpty(retinfo.err_code)) rt.err_code = retinfo.err_code;
                if (!string.IsNullOrEmpty(retinfo.err_code_des)) rt.err_code_des = retinfo.err_code_des;
            }

            // Success needs both codes to be exactly "SUCCESS", with case counting, and only then
            // is mweb_url handed back.
            if (retinfo!= null && retinfo.return_code == "SUCCESS" && retinfo.result_code == "SUCCESS")
            {
                rt.wxpay_tradeflag = 1;
                rt.mweb_url = retinfo.mweb_url;
            }
        }
        #endregion

        #region 获取mchid

        /// <summary>
        /// 获取线上mchid
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        public void GetMchId(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            // Errors are caught here and written into rt, so they do not reach Main's catch.
            try
            {
                // DefaultValueHandling.Ignore leaves null and default-valued properties out of the
                // JSON, which is why setting sub_appid to null below drops it from the request.
                var s_serset = new Newtonsoft.Json.JsonSerializerSettings()
                {

                    DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore,
                };

                var s_protocol = GParam.v2_protocol;

                var s_domain = GParam.domain_name;
                var s_action = "/api/V2GetMchId";
                var s_host = s_protocol + "://" + s_domain + s_action;


                // Fresh values on every call: ToString("N") yields 32 hex digits, so r and b come
                // out 18 characters long and k and v 16.
                var r = "RA" + System.Guid.NewGuid().ToString("N").Substring(0, 16);
                var b = "RB" + System.Guid.NewGuid().ToString("N").Substring(0, 16);

                var k = "K" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                var v = "V" + System.Guid.NewGuid().ToString("N").Substring(0, 15);

                var req_rsp = new Jalvino.V2Https.f_req_rsp_model()
                {
                    k = k,
                    v = v,
                    r = r,
                    random_str_b = b,
                };

                var model = WxUtil.V2MakeModel(payinfo, req_rsp);
                model.sub_appid = null;

                var s_json = Newtonsoft.Json.JsonConvert.SerializeObject(model, s_serset);
                GLog.WLog("GetMchId，通讯开始");
                string ssReturn = MU.HttpReq(s_host, s_json);
                GLog.WLog("GetMchId，通讯结束:\r\n" + ssReturn);
                // The reply is read as JSON into the same WxPayReturnInfo type that H5Pay fills
                // from XML.
                var retinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<WxPayReturnInfo>(ssReturn);

                if (retinfo != null)
                {
                    rt.return_code = retinfo.return_code;
                    rt.result_code = retinfo.result_code;
                    rt.appid = retinfo.appid;
                    rt.mch_id = retinfo.mch_id;
                    rt.sub_mch_id = retinfo.sub_mch_id;
                }

                // Only return_code is tested; result_code is passed through without affecting
                // wxpay_tradeflag.
                if (retinfo!= null && retinfo.return_code == "SUCCESS")
                {
                    rt.wxpay_tradeflag = 1;
                }
            }
            catch (Exception ex)
            {
                rt.wxpay_tradeflag = 0;
                rt.return_code = "FAIL";
                rt.return_msg = ex.Message;
            }

        }

        #endregion

        #region 刷脸授权
        /// <summary>
        /// 获取刷脸授权
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        public void GetFaceAuthInfo(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            try
            {
                var s_serset = new Newtonsoft.Json.JsonSerializerSettings()
                {

                    DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore,
                };

                var s_protocol = GParam.v2_protocol;

                var s_domain = GParam.domain_name;
                var s_action = "/api/V2FaceAuth";
                var s_host = s_protocol + "://" + s_domain + s_action;

                // Built the same way as in GetMchId, with new random values for this request.
                var r = "RA" + System.Guid.NewGuid().ToString("N").Substring(0, 16);
                var b = "RB" + System.Guid.NewGuid().ToString("N").Substring(0, 16);

                var k = "K" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                var v = "V" + System.Guid.NewGuid().ToString("N").Substring(0, 15);

                var req_rsp = new Jalvino.V2Https.f_req_rsp_model()
                {
                    k = k,
                    v = v,
                    r = r,
                    random_str_b = b,
                };

                var model = WxUtil.V2MakeModel(payinfo, req_rsp);
                model.sub_appid = null;

                var s_json = Newtonsoft.Json.JsonConvert.SerializeObject(model, s_serset);
                GLog.WLog("GetFaceAuthInfo，通讯开始");
                string ssReturn = MU.HttpReq(s_host, s_json);
                GLog.WLog("GetFaceAuthInfo，通讯结束:\r\n" + ssReturn);
                var retinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<WxPayReturnInfo>(ssReturn);

                if (retinfo != null)
                {
                    rt.return_code = retinfo.return_code;
                    rt.return_msg = retinfo.return_msg;
                    rt.result_code = retinfo.result_code;
                    rt.appid = retinfo.appid;
                    rt.mch_id = retinfo.mch_id;
                    rt.sub_mch_id = retinfo.sub_mch_id;

                    // authinfo and expires_in are copied whenever a reply was parsed, whatever its
                    // return_code.
                    rt.authinfo = retinfo.authinfo;
                    rt.expires_in = retinfo.expires_in;
                }

                // As in GetMchId, return_code alone decides wxpay_tradeflag.
                if (retinfo != null && retinfo.return_code == "SUCCESS")
                {
                    rt.wxpay_tradeflag = 1;
                }
            }
            catch (Exception ex)
            {
                rt.wxpay_tradeflag = 0;
                rt.return_code = "FAIL";
                rt.return_msg = ex.Message;
            }

        }

        #endregion


        #region 刷脸支付

        /// <summary>
        /// 刷脸支付
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        public void FacePay(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            try
            {
                // Set before the request, so the caller gets its order number back even when the
                // call throws.
                rt.out_trade_no = payinfo.out_trade_no;
                var s_serset = new Newtonsoft.Json.JsonSerializerSettings()
                {

                    DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore,
                };

                var s_protocol = GParam.v2_protocol;

                var s_domain = GParam.domain_name;
                var s_action = "/api/V2FacePay";
                var s_host = s_protocol + "://" + s_domain + s_action;

                var r = "RA" + System.Guid.NewGuid().ToString("N").Substring(0, 16);
                var b = "RB" + System.Guid.NewGuid().ToString("N").Substring(0, 16);

                var k = "K" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                var v = "V" + System.Guid.NewGuid().ToString("N").Substring(0, 15);

                var req_rsp = new Jalvino.V2Https.f_req_rsp_model()
                {
                    k = k,
                    v = v,
                    r = r,
                    random_str_b = b,
                };

                var model = WxUtil.V2MakeModel(payinfo, req_rsp);
                model.sub_appid = null;

                var s_json = Newtonsoft.Json.JsonConvert.SerializeObject(model, s_serset);
                GLog.WLog("FacePay，通讯开始");
                string ssReturn = MU.HttpReq(s_host, s_json);
                GLog.WLog("FacePay，通讯结束:\r\n" + ssReturn);
                var retinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<WxPayReturnInfo>(ssReturn);

                if (retinfo != null)
                {
                    MU.CopyModel(retinfo, rt);
                }

                // Both codes must be exactly "SUCCESS" for wxpay_tradeflag to become 1.
                if (retinfo != null && retinfo.return_code == "SUCCESS" && retinfo.result_code == "SUCCESS")
                {
                    rt.wxpay_tradeflag = 1;
                }
            }
            catch (Exception ex)
            {
                rt.wxpay_tradeflag = 0;
                rt.return_code = "FAIL";
                rt.return_msg = ex.Message;
            }

        }

        #endregion

        #region 刷脸支付查询

        /// <summary>
        /// 刷脸支付查询
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        public void FacePayQuery(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            try
            {
                // Echoed before the request, as in FacePay, so it is returned even on an
                // exception.
                rt.out_trade_no = payinfo.out_trade_no;
                var s_serset = new Newtonsoft.Json.JsonSerializerSettings()
                {

                    DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.Ignore,
                };

                var s_protocol = GParam.v2_protocol;

                var s_domain = GParam.domain_name;
                var s_action = "/api/V2FacePayQuery";
                var s_host = s_protocol + "://" + s_domain + s_action;

                var r = "RA" + System.Guid.NewGuid().ToString("N").Substring(0, 16);
                var b = "RB" + System.Guid.NewGuid().ToString("N").Substring(0, 16);

                var k = "K" + System.Guid.NewGuid().ToString("N").Substring(0, 15);
                var v = "V" + System.Guid.NewGuid().ToString("N").Substring(0, 15);

                var req_rsp = new Jalvino.V2Https.f_req_rsp_model()
                {
                    k = k,
                    v = v,
                    r = r,
                    random_str_b = b,
                };

                var model = WxUtil.V2MakeModel(payinfo, req_rsp);
                model.sub_appid = null;

                var s_json = Newtonsoft.Json.JsonConvert.SerializeObject(model, s_serset);
                GLog.WLog("FacePayQuery，通讯开始");
                string ssReturn = MU.HttpReq(s_host, s_json);
                GLog.WLog("FacePayQuery，通讯结束:\r\n" + ssReturn);
                var retinfo = Newtonsoft.Json.JsonConvert.DeserializeObject<WxPayReturnInfo>(ssReturn);

                if (retinfo != null)
                {
                    MU.CopyModel(retinfo, rt);
                }

                // Success here rests on trade_state alone: a reply with return_code SUCCESS but
                // any other trade_state leaves wxpay_tradeflag untouched.
                if (retinfo != null && retinfo.trade_state == "SUCCESS")
                {
                    rt.wxpay_tradeflag = 1;
                }
            }
            catch (Exception ex)
            {
                rt.wxpay_tradeflag = 0;
                rt.return_code = "FAIL";
                rt.return_msg = ex.Message;
            }
        }
        #endregion

    }
}
