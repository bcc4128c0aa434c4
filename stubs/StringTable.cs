// Stand-in for the protector runtime's domain check.
using System.Net;

namespace ___codefort
{
    public static class StringTable
    {
        /// <summary>
        /// True for a name that can't be registered as a web domain: one without a dot, such as
        /// localhost, or an IP address.
        /// </summary>
        public static bool IsInvalidDomain(string domain)
        {
            IPAddress address;
            return domain.IndexOf('.') < 0 || IPAddress.TryParse(domain, out address);
        }
    }
}
