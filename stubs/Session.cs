// Stand-in for the signed-in user's session: the user and licence come from the XML file that
// UserStore keeps, read once.
namespace ___codefort
{
    public static class Session
    {
        private static readonly UserStore store = new UserStore();
        private static User currentUser;

        public static User CurrentUser()
        {
            return currentUser ?? (currentUser = store.Load());
        }

        public static UserStore UserStore()
        {
            return store;
        }
    }
}
