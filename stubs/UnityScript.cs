// Stand-in for the two UnityScript runtime helpers (Boo.Lang, UnityScript.Lang) that the scripts
// converted from UnityScript call; it is not that runtime.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // A string plus a value, as UnityScript's "+" does.
        public static string op_Addition(string left, object right) => left + right;
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        // parseFloat of a number is that number.
        public static float parseFloat(float value) => value;
    }
}
