// Stand-ins for the UnityScript and Boo runtime helpers that the compiled scripts call; no package
// serves them.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(int value) => value;
    }
}
