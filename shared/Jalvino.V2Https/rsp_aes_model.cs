namespace Jalvino.V2Https
{
    /// <summary>
    /// The decrypted rsp_aes_data of a V2 reply: the server's codes and the two random strings of the
    /// request sent back. 003 reads return_code/result_code, 005 and 006 read code.
    /// </summary>
    public class rsp_aes_model
    {
        public string return_code { get; set; }

        public string result_code { get; set; }

        public string code { get; set; }

        public string random_str_a { get; set; }

        public string random_str_b { get; set; }
    }
}
