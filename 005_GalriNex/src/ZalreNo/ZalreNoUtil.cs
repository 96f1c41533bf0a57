/*
 * Helpers for a payment client. They build merchant order numbers and pack a ZalreNoInfo into its
 * encrypted request form: either one encrypted delimited string, or an RSA-encrypted JSON model
 * plus an AES-encrypted JSON body. They also pick the payment platform from a scanned barcode and
 * decide from an error message whether an order should be queried. Around these sit file tasks: a
 * QR image written next to the assembly, the day's history-order JSON file updated with a returned
 * trade number, proxy settings copied from an ini file into AliV2CR.GParam, and the last code
 * saved to and read from Logs/Temp. Most file tasks swallow or only log exceptions, so callers see
 * no failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Net.Sockets;
using System.Security;
using Jalvino.V2Https;
using ThoughtWorks.QRCode.Codec;

namespace ZalreNo
{
    /// <summary>
    /// 支付公共接口
    /// </summary>
    public class ZalreNoUtil
    {
        /// <summary>
        /// These three names are joined as root/Logs/Temp/LastestAC_SPay.txt by both LastestAC and
        /// LastestAC_Read, so changing one moves the file for the writer and the reader alike.
        /// </summary>
        private static string _firstDir = "Logs";
        private static string _sencondDir = "Temp";
        private static string _acTxtName = "LastestAC_SPay.txt";

        /// <summary>
        /// 生成商户单号
        /// </summary>
        /// <returns></returns>
        public static string MakeOutTradeNo(string zalreNoId)
        {
            // Keeps only the last 8 characters, e.g. "ABCDEFGHIJ" becomes "CDEFGHIJ"; a shorter id
            // is used as is and a null id throws here.
            if (zalreNoId.Length > 8)
            {
                zalreNoId = zalreNoId.Substring(zalreNoId.Length - 8, 8);
            }
            // Twelve digits of local time down to the second, so the number sorts by creation time
            // within one id.
            string dts = System.DateTime.Now.ToString("yyMMddHHmmss");
            string random = string.Empty;
            Random rd = new Random();
            // Appends GParam.RandomNoLen digits, each 0 through 8 because Next(9) excludes 9. With
            // an 8-character id and a RandomNoLen of 4, the result is 8 + 12 + 4 = 24 characters;
            // shorter ids give shorter numbers.
            for (int i = 1; i <= AliV2CR.GParam.RandomNoLen; i++)
                random += rd.Next(9);
            return zalreNoId + dts + random;
        }
        /// <summary>
        /// 构建加密后的传递对象
        /// </summary>
        /// <param name="payinfo"></param>
        /// <returns></returns>
        public static GalriNex.ZalreNoInfo MakeModel(GalriNex.ZalreNoInfo payinfo)
        {
            // Works on a shallow copy so that nulling the plain fields below leaves the caller's
            // payinfo untouched.
            GalriNex.ZalreNoInfo  model = payinfo.ShallowCopy();
            var sb = new System.Text.StringBuilder(2000);
            string split = "[sp]";
            // Six values are joined by "[sp]" in a fixed order. Null amounts become "0", so a
            // total of "10.00" with no refund ends in "10.00[sp]0". Other null fields join as
            // empty text.
            string signStr = payinfo.evmetor_pay_id + split + payinfo.auth_code + split + payinfo.out_trade_no + split + payinfo.trade_no + split + (payinfo.total_amount??"0") + split + (payinfo.refund_amount??"0");
            // Only an IsTdRWKJ of exactly "1" adds SwfitpassKey as a seventh part.
            if ("1" == payinfo.IsTdRWKJ)
            {
                signStr = signStr + split + payinfo.SwfitpassKey;
            }
            // GetVer and GetEnc write into the same StringBuilder, so version must be read out
            // before GetEnc runs.
            AliV2CR.RsaHelper.GetVer(sb, 2000);
            model.version = sb.ToString();
            AliV2CR.GLog.WLog("version:" + model.version);
            AliV2CR.RsaHelper.GetEnc(signStr, sb, 2000);
            model.request_data = sb.ToString();
            // Clears every value that went into signStr, so those values travel only inside
            // request_data.
            model.evmetor_pay_id =model.auth_code = model.out_trade_no = model.trade_no = model.total_amount = model.refund_amount = model.SwfitpassKey = null;
            return model;
        }
        /// <summary>
        /// 根据条码规则区分平台
        /// </summary>
        /// <param name="auth_code">条码</param>
        /// <returns></returns>
        public static string MobilePayWay(string auth_code)
        {
            // The platform is chosen by the first character alone: "1" gives WX, "2" or "3" gives
            // ALI, and "6" gives UNIONPAY. Null, empty, or any other first character also gives
            // WX, so "28..." maps to ALI while "9..." maps to WX.
            if(string.IsNullOrEmpty(auth_code))
            {
                return AliV2CR.EvmetorMobilePayWay.WX.ToString();
            }
            //微信：10~15
            if (auth_code.StartsWith("1"))
            {
                return AliV2CR.EvmetorMobilePayWay.WX.ToString();
            }
            //支付宝：25~30
            if (auth_code.StartsWith("2") || auth_code.StartsWith("3"))
            {
                return AliV2CR.EvmetorMobilePayWay.ALI.ToString();
            }

            if (auth_code.StartsWith("6"))
            {
                return AliV2CR.EvmetorMobilePayWay.UNIONPAY.ToString();
            }

            return AliV2CR.EvmetorMobilePayWay.WX.ToString();
        }

        /// <summary>
        /// 是否特定的错误信息，需要查询
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static bool ContainsSpecMsg(string msg)
        {
            // True means the message looks like a lost or timed-out response, where the trade
            // outcome is unknown and must be queried; an empty message means no query.
            if (string.IsNullOrEmpty(msg))
            {
                return false;
            }
            // Matched without regard to case, so "responseHeader" or "RESPONSEHEADER" both count.
            string rsa = "ResponseHeader".ToLower();
            if (msg.ToLower().Contains(rsa))
            {
                return true;
            }
            if (msg.Contains("基础连接已经关闭"))
            {
                return true;
            }
            if (msg.Contains("超时"))//The operation has timed out 操作已超时
            {
                return true;
            }
            // Any message containing both "time" and "out" anywhere, in any case, matches. That
            // covers both "Timeout" and "The operation has timed out".
            if (msg.ToLower().Contains("time") && msg.ToLower().Contains("out"))//TIME OUT
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 扩展生成商户单号
        /// softdog id 截取前8位，为空时补8个0
        /// 加随机数
        /// </summary>
        /// <param name="payinfo"></param>
        /// <returns></returns>
        public static string MakeOutTradeNo(GalriNex.ZalreNoInfo payinfo)
        {
            // Builds the number from payinfo fields instead of a single id: softdog_id, branch_no,
            // flow_no, then random digits.
            Random rd = new Random();

            string softDogId = payinfo.softdog_id;
            // A null, empty or whitespace-only softdog_id becomes eight zeros.
            if (string.IsNullOrEmpty(softDogId) || string.IsNullOrEmpty(softDogId.Trim()))
            {
                softDogId = "00000000";//8个0
            }
            if (softDogId.Length > 8)
            {
                // Keeps the first 8 characters, unlike the string overload, which keeps the last
                // 8.
                softDogId = softDogId.Substring(0, 8);
            }

            string payNo = payinfo.flow_no;

            string random = string.Empty;
            for (int i = 1; i <= AliV2CR.GParam.RandomNoLen; i++)
                random += rd.Next(9);

            // For example, softdog "12345678", branch_no "01", flow_no "0005" and a RandomNoLen of
            // 3 give "12345678010005" plus three digits. branch_no and flow_no are not padded, so
            // the length varies with them.
            string total_id = softDogId + payinfo.branch_no  + payNo + random;

            AliV2CR.GLog.WLog("totFlowNo:" + total_id);

            return total_id;
        }

        /// <summary>
        /// URL转二维码
        /// </summary>
        /// <param name="qr_code"></param>
        public static void GenQrCodeFromUrl(string qr_code, string theFileName, out string fileFullName)
        {
            // Stays empty when qr_code is null or empty, in which case no image is written and
            // callers get "".
            fileFullName = "";
            string filename = theFileName + ".jpg";
            AliV2CR.GLog.WLog("filename;" + filename);
            // Images go to a ZalreNoQrCodeImg folder beside the executing assembly, not beside the
            // host process.
            string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), "ZalreNoQrCodeImg");


            AliV2CR.GLog.WLog("filepath;" + filePath);
            if (!string.IsNullOrEmpty(qr_code))
            {
                AliV2CR.GLog.WLog("qr_code 不为空;");
                QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
                // Byte mode, 4 pixels per module, fixed symbol version 8 and error correction
                // level M.
                qrCodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                qrCodeEncoder.QRCodeScale = 4;
                qrCodeEncoder.QRCodeVersion = 8;
                qrCodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                Image image = qrCodeEncoder.Encode(qr_code);
                try
                {
                    // Failure to create the folder is ignored here; the FileStream below then
                    // throws if the folder is missing, and that exception reaches the caller.
                    if (!System.IO.Directory.Exists(filePath))
                    {
                        System.IO.Directory.CreateDirectory(filePath);
                    }
                }
                catch { }
                // The file name is theFileName plus ".jpg", so the same name reuses the same file.
                string fFullName = Path.Combine(filePath, filename);
                fileFullName = fFullName;

                AliV2CR.GLog.WLog("fFullName;" + fFullName);

                FileStream fs = new FileStream(fFullName, FileMode.OpenOrCreate, FileAccess.Write);
                image.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
                fs.Close();
                image.Dispose();

            }
        }

        /// <summary>
        /// 回写交易单号
        /// </summary>
        /// <param name="out_trade_no"></param>
        /// <param name="trade_no"></param>
        public static void WriteBackTradeNo(string out_trade_no,string trade_no,string pay_way)
        {
            // Without a merchant order number there is nothing to match, so nothing is read or
            // written.
            if (string.IsNullOrEmpty(out_trade_no))
            {
                return;
            }
            try
            {
                List<history_order> p_history_orders = new List<history_order>();
                string historyDirPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), AliV2CR.GParam.HistoryOrderDirName);
                // The name uses the UTC+8 date as yyyy-MM-dd, so only today's file is searched. An
                // order recorded in an earlier day's file is left alone, and a missing file is a
                // silent return.
                string historyFileName = AliV2CR.GParam.HistoryOrderTxtPrefix + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd") + ".txt";
                string historyFilePath = Path.Combine(historyDirPath, historyFileName);
                if (!File.Exists(historyFilePath))
                {
                    return;
                }

                string content = "";

                using (FileStream fs = new FileStream(historyFilePath, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        content = sr.ReadToEnd();
                    }
                }
                if (string.IsNullOrEmpty(content) || string.IsNullOrEmpty(content.Trim()))
                {
                    return;
                }
                try
                {
                    // The file holds one JSON array of history_order entries, and it is read and
                    // rewritten whole.
                    p_history_orders = Newtonsoft.Json.JsonConvert.DeserializeObject<List<history_order>>(content);
                    bool exit = false;
                    if (p_history_orders != null && p_history_orders.Count > 0)
                    {
                        // Scans from the end, so when the same number appears twice only the last
                        // entry is updated.
                        for (int i = p_history_orders.Count - 1; i >= 0; --i)//倒序
                        {
                            var item = p_history_orders[i];
                            // Both sides are trimmed before comparing. An entry with a null
                            // out_trade_no throws, and that is logged by the inner catch.
                            if (item.out_trade_no.Trim() == out_trade_no.Trim())
                            {
                                exit = true;
                                // An empty trade_no or pay_way keeps the stored value, so a call
                                // can update either field alone.
                                if (!string.IsNullOrEmpty(trade_no))
                                {
                                    item.trade_no = trade_no;
                                }
                                if (!string.IsNullOrEmpty(pay_way))
                                {
                                    item.pay_way = pay_way;
                                }
                                break;
                            }
                        }

                        // The file is rewritten only when a match was found; FileMode.Create
                        // truncates it and writes the whole re-serialized list.
                        if (exit)
                        {
                            string finalContent = "";
                            if (p_history_orders != null && p_history_orders.Count > 0)
                            {
                                finalContent = Newtonsoft.Json.JsonConvert.SerializeObject(p_history_orders);
                            }

                            using (FileStream fs = new FileStream(historyFilePath, FileMode.Create, FileAccess.Write))
                            {
                                using (StreamWriter sw = new StreamWriter(fs))
                                {
                                    sw.Write(finalContent);
                                }
                            }

                            AliV2CR.GLog.WLog("WriteBackTradeNo 商户单号:" + out_trade_no+"回写交易单号：" + trade_no+" "+pay_way);
                        }
                    }
                }
                catch (Exception exDes)
                {
                    // Parse and write errors are only logged; the caller is not told the
                    // write-back failed.
                    AliV2CR.GLog.WLog("WriteBackTradeNo exDes:" + exDes.Message);
                }              

            }
            catch (Exception ex)
            {
                AliV2CR.GLog.WLog("WriteBackTradeNo:" + ex.Message);
            }
        }

        /// <summary>
        /// 构建新协议模式加密后的传递对象
        /// </summary>
        /// <param name="payinfo"></param>
        /// <returns></returns>
        public static GalriNex.ZalreNoInfo V2MakeModel(GalriNex.ZalreNoInfo payinfo,f_req_rsp_model frrm)
        {
            // Ignore drops null and default members, so unset fields are absent from the JSON
            // rather than sent as null.
            JsonSerializerSettings jss = new JsonSerializerSettings() { DefaultValueHandling = DefaultValueHandling.Ignore };

            GalriNex.ZalreNoInfo model = payinfo.ShallowCopy();

            // k, v and r are copied into the model that is RSA-encrypted. k and v also serve as
            // the second and third arguments to SPayApply_AES.Encrypt, so both encrypted parts
            // depend on the same frrm values.
            req_rsa_model p_req_rsa_model = new req_rsa_model();
            p_req_rsa_model.k = frrm.k;
            p_req_rsa_model.v = frrm.v;
            p_req_rsa_model.r = frrm.r;

            string json = JsonConvert.SerializeObject(p_req_rsa_model, jss);

            req_aes_model p_req_aes_model = new req_aes_model();
            p_req_aes_model.random_str_b = frrm.random_str_b;
            // The time comes from MU.GUTCA8 applied to the local clock, formatted to whole
            // seconds.
            p_req_aes_model.timestamp = AliV2CR.MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");

            string content = JsonConvert.SerializeObject(p_req_aes_model, jss);

            // The index from GetRsaIndex is sent in plain form next to the RSA data. Unlike
            // MakeModel, this overload leaves the plain fields of the copy as they were.
            model.req_rsa_index = V2RsaHelper.GetRsaIndex();
            model.req_rsa_data = V2RsaHelper.RSAEncrypt(json);
            model.req_aes_data = SPayApply_AES.Encrypt(content, p_req_rsa_model.k, p_req_rsa_model.v);
            return model;
        }

        /// <summary>
        /// 更新支付代理配置
        /// </summary>
        public static void GetProxyFromINI()
        {
            try
            {
                string path_part = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), "PayProxy.ini");
                // Without PayProxy.ini beside the assembly, the GParam proxy values keep whatever
                // they held before.
                if (!File.Exists(path_part))
                {
                    return;
                }
                string cfg = "cfg";
                string use_proxy = AliV2CR.SIIniFile.GetLocalSysParam(cfg, "use_proxy", "0", path_part);
                string proxy_ip = AliV2CR.SIIniFile.GetLocalSysParam(cfg, "proxy_ip", "", path_part);
                string proxy_port = AliV2CR.SIIniFile.GetLocalSysParam(cfg, "proxy_port", "", path_part);
                // All three keys are needed, and the port must parse as a positive integer. This
                // method only ever sets the GParam values; a disabled or invalid configuration
                // never resets them.
                if (use_proxy == "1" && !string.IsNullOrEmpty(proxy_ip) && !string.IsNullOrEmpty(proxy_port))
                {
                    int port = 0;
                    if (int.TryParse(proxy_port, out port) && port > 0)
                    {
                        AliV2CR.GParam.z_use_proxy = use_proxy;
                        AliV2CR.GParam.z_proxy_ip = proxy_ip;
                        AliV2CR.GParam.z_proxy_port = proxy_port;
                    }
                }
            }
            catch (Exception ex)
            {
                AliV2CR.GLog.WLog("exGetPoxy:" + ex.Message);
            }
        }

        /// <summary>
        /// 构建新协议模式加密后的传递对象
        /// </summary>
        /// <param name="payinfo"></param>
        /// <returns></returns>
        public static GalriNex.ZalreNoInfo V2MakeModel(GalriNex.ZalreNoInfo payinfo, f_req_rsp_model frrm, AliV2CR.MyTradeType tradeType)
        {
            JsonSerializerSettings jss = new JsonSerializerSettings() { DefaultValueHandling = DefaultValueHandling.Ignore };

            GalriNex.ZalreNoInfo model = payinfo.ShallowCopy();

            req_rsa_model p_req_rsa_model = new req_rsa_model();
            p_req_rsa_model.k = frrm.k;
            p_req_rsa_model.v = frrm.v;
            p_req_rsa_model.r = frrm.r;

            string json = JsonConvert.SerializeObject(p_req_rsa_model, jss);

            req_aes_model p_req_aes_model = new req_aes_model();
            p_req_aes_model.random_str_b = frrm.random_str_b;
            p_req_aes_model.timestamp = AliV2CR.MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
            // For forSilentPay, the four order fields move into the AES body and are nulled on the
            // copy, so they travel only encrypted. Other trade types produce the same output as
            // the two-argument overload.
            if (tradeType == AliV2CR.MyTradeType.forSilentPay)
            {
                p_req_aes_model.auth_code = model.auth_code;
                p_req_aes_model.total_amount = model.total_amount;
                p_req_aes_model.evmetor_pay_id = model.evmetor_pay_id;
                p_req_aes_model.out_trade_no = model.out_trade_no;
                //清空
                model.auth_code =
                    model.total_amount =
                    model.evmetor_pay_id =
                    model.out_trade_no = null;
            }

            string content = JsonConvert.SerializeObject(p_req_aes_model, jss);

            model.req_rsa_index = V2RsaHelper.GetRsaIndex();
            model.req_rsa_data = V2RsaHelper.RSAEncrypt(json);
            model.req_aes_data = SPayApply_AES.Encrypt(content, p_req_rsa_model.k, p_req_rsa_model.v);
            return model;
        }

        /// <summary>
        /// 回写最新交易码
        /// </summary>
        /// <param name="ac"></param>
        /// <param name="isWeb"></param>
        public static void LastestAC(string ac, bool isWeb)
        {
            // Every error is swallowed, so a failed save is silent and a later LastestAC_Read
            // returns the older code or "".
            try
            {
                string payRootPath = "";
                // Web hosts use the AppDomain base directory and others use the assembly's folder.
                // The reader must be given the same isWeb flag to find the file.
                if (isWeb)
                {
                    payRootPath = AppDomain.CurrentDomain.BaseDirectory;
                }
                else
                {
                    payRootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                }


                string newFirstName = Path.Combine(payRootPath, _firstDir);
                newFirstName = Path.Combine(newFirstName, _sencondDir);

                if (!Directory.Exists(newFirstName))
                {
                    Directory.CreateDirectory(newFirstName);
                }

                string acPath = Path.Combine(newFirstName, _acTxtName);


                // A null or empty code leaves the existing file unchanged; otherwise
                // FileMode.Create replaces its whole content.
                if (!string.IsNullOrEmpty(ac))
                {
                    using (FileStream fs = new FileStream(acPath, FileMode.Create, FileAccess.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            sw.Write(ac);
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 读取最新交易码
        /// </summary>
        /// <param name="isWeb"></param>
        public static string LastestAC_Read(bool isWeb)
        {
            String ac = "";
            try
            {
                string payRootPath = "";
                if (isWeb)
                {
                    payRootPath = AppDomain.CurrentDomain.BaseDirectory;
                }
                else
                {
                    payRootPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                }


                string newFirstName = Path.Combine(payRootPath, _firstDir);
                newFirstName = Path.Combine(newFirstName, _sencondDir);
                string acPath = Path.Combine(newFirstName, _acTxtName);

                // Unlike the writer, this does not create the folder. A missing file throws and is
                // swallowed, so the caller gets "", just as for an empty file.
                using (FileStream fs = new FileStream(acPath, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        ac = sr.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
            }
            return ac;
        }
    }
}
