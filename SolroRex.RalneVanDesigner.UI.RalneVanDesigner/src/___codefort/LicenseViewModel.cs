using System.Collections.Generic;

namespace ___codefort
{
    public sealed class LicenseViewModel
    {
        public LicenseViewModel(LicenseInfo licenseInfo)
        {
            Domains = new List<string>(licenseInfo.GetDomains());
        }

        /// <summary>
        /// The domains the licence is activated for.
        /// </summary>
        public IList<string> Domains { get; private set; }
    }
}
