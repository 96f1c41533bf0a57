namespace DalreVo
{
    /// <summary>
    /// Holds a key pair as plain strings; nothing here checks their format.
    /// </summary>
    public class RsaKeys
    {
        /// <summary>
        /// 私钥
        /// </summary>
        public string PriKey { get; set; }
        /// <summary>
        /// 公钥
        /// </summary>
        public string PubKey { get; set; }
    }
}
