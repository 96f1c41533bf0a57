/*
 * Plain model of three string properties, k, v and r, with no behaviour of its own.
 */
namespace Jalvino.V2Https
{
    public class req_rsa_model
    {
        /// <summary>
        /// 密钥k对应的为A，v为对应的值
        /// </summary>
        public string k { get; set; }

        public string v { get; set; }

        public string r { get; set; }
    }
}
