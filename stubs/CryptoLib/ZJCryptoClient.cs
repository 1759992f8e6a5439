// Stand-in for the outside assembly CryptoLib: the client half of the sign-in encryption.
// It is a plain reversible encoding (UTF-8, then Base64), not encryption; the login stand-in in
// stubs/JalnoRenServer undoes it with PrivateDecrept.
using System;
using System.Text;

namespace CryptoLib
{
    public class ZJCryptoClient
    {
        public string PublicEncrept(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? ""));
        }

        public string PrivateDecrept(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text ?? ""));
        }
    }
}
