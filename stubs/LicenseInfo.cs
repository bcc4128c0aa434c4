// Stand-in for the user's licence: its id and the domains it is activated for.
using System.Collections.Generic;

namespace ___codefort
{
    public sealed class LicenseInfo
    {
        private readonly List<string> domains;

        public LicenseInfo(string id, IEnumerable<string> domains)
        {
            Id = id;
            this.domains = new List<string>(domains);
        }

        public string Id { get; private set; }

        public IList<string> GetDomains()
        {
            return domains;
        }
    }
}
