namespace DalreVo
{
    /// <summary>Lenient number parsing: text that is not a number gives the default.</summary>
    public static class SIString
    {
        public static int TryInt(string s)
        {
            return TryInt(s, 0);
        }

        public static int TryInt(string s, int def)
        {
            int v;
            return int.TryParse(s == null ? null : s.Trim(), out v) ? v : def;
        }

        public static decimal TryDec(string s)
        {
            decimal v;
            return decimal.TryParse(s == null ? null : s.Trim(), out v) ? v : 0m;
        }
    }
}
