/*
 * Reads the amount-label refresh interval once from app settings when the type loads, falling back
 * to 1 when the key is missing.
 */
using System.Configuration;

namespace ViceDisplay
{
    public class APPDEFINE
    {
        /// <summary>
        /// 应付金额跳动刷新间隔
        /// </summary>
        public static int AMOUNTLABLE_REFRESH_SECONDS = int.Parse(ConfigurationManager.AppSettings["DEV:AMOUNTLABLE_REFRESH_SECONDS"] ?? "1");
    }
}
