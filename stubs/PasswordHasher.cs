// Stand-in for the protector runtime's password hash: SHA-256 of the text, as lower-case hex.
using System.Security.Cryptography;
using System.Text;

namespace ___codefort
{
    public static class PasswordHasher
    {
        public static string Hash(string text)
        {
            using (var sha = SHA256.Create())
            {
                var hex = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    hex.Append(b.ToString("x2"));
                }
                return hex.ToString();
            }
        }
    }
}
