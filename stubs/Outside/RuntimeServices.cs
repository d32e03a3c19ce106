// Stand-in for the UnityScript runtime helper that the scripts call (not served by NuGet):
// op_Addition joins its two operands as text.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object lhs, object rhs) => string.Concat(lhs, rhs);
    }
}
