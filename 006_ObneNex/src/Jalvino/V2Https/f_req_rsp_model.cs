/*
 * Plain model of four string properties, k, v, r and random_str_b, with no logic.
 */
namespace Jalvino.V2Https
{
    public class f_req_rsp_model
    {
        public string k { get; set; }

        public string v { get; set; }

        public string r { get; set; }

        public string random_str_b { get; set; }

    }
}
