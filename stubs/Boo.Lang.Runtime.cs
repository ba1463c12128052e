// Stand-in for Boo's runtime (Boo.Lang.dll, not served here): only the string concatenation that
// next_haf calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}
