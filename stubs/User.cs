// Stand-in for the signed-in user: the login, the password's hash and the licence.
namespace ___codefort
{
    public sealed class User
    {
        private readonly LicenseInfo license;

        public User(string login, string password, LicenseInfo license)
        {
            Login = login;
            Password = password;
            this.license = license;
        }

        public string Login { get; private set; }

        /// <summary>
        /// The hash of the user's password, as PasswordHasher makes it.
        /// </summary>
        public string Password { get; private set; }

        public LicenseInfo GetLicense()
        {
            return license;
        }
    }
}
