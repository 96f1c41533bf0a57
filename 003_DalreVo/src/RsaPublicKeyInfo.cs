/*
 * Supplies three fixed strings: an index value, a Base64 public key string and the charset name
 * "UTF-8", the last reachable only inside this assembly.
 */
using System;

namespace DalreVo
{
    public class RsaPublicKeyInfo
    {
        public static String GetRsaIndex()
        {
            return "20190327";
        }

        public static String GetRsaPublicKey()
        {
            string str = "MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQC000ZDMB+VvekIYHDJEJpTYgKDhpNopJRnq+lvucF7bV1fKRpLc3zDxBvdwQSRMfhi/uKarDULKD9bLVDXv+TYxLaPqZ2k+W8ALsdlOXOIBBSzTQPQh4VSYgChXuiyt83uOi1w0YAjG4W5XQzJvWkU4SJM6QZ83gqmrIqH+A9/WwIDAQAB";
            return str;
        }

        internal static String GetRsaCharset()
        {
            return "UTF-8";
        }
    }
}
