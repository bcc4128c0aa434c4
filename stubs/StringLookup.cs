// Stand-in for the protector runtime's string lookup. It hands every text back as it is: the
// program's hidden strings stay hidden, so the windows show them as they stand.
namespace ___codefort
{
    public static class StringLookup
    {
        public static string Decode(string text)
        {
            return text;
        }
    }
}
