namespace Jalvino.V2Https
{
    /// <summary>
    /// The timestamp is a string, so its format is set by whoever fills it.
    /// </summary>
    public class req_aes_model
    {
        public string random_str_b { get; set; }

        public string timestamp { get; set; }

    }
}
