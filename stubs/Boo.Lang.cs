// Stand-in for Boo's runtime (Boo.Lang.dll), which no registry serves here: only the call that
// TiempoPartido, compiled from UnityScript, makes.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
    }
}
