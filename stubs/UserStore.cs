// Stand-in for the signed-in user's store: the user and licence in an XML file whose path the
// environment variable RALNEVAN_USER_STORE gives. With no file, the user has an empty login and
// password and a licence with no domains, so every password is refused.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ___codefort
{
    public sealed class UserStore
    {
        public const string PathVariable = "RALNEVAN_USER_STORE";

        private static string FilePath
        {
            get { return Environment.GetEnvironmentVariable(PathVariable); }
        }

        public User Load()
        {
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
            {
                return new User(string.Empty, string.Empty, new LicenseInfo(string.Empty, new string[0]));
            }
            var user = XElement.Load(FilePath);
            var license = user.Element("License");
            return new User(
                (string) user.Attribute("Login"),
                (string) user.Attribute("Password"),
                new LicenseInfo((string) license.Attribute("Id"), license.Elements("Domain").Select(domain => domain.Value)));
        }

        public void Save(User user)
        {
            var license = user.GetLicense();
            new XElement("User",
                new XAttribute("Login", user.Login),
                new XAttribute("Password", user.Password),
                new XElement("License",
                    new XAttribute("Id", license.Id),
                    license.GetDomains().Select(domain => new XElement("Domain", domain)))).Save(FilePath);
        }
    }
}
