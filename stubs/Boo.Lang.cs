// Stand-in for the runtime helpers that compiled UnityScript/Boo scripts call (Boo.Lang.Runtime and
// UnityScript.Lang). The Boo.Lang package is not served, so these are small replacements.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // String concatenation: "s" + 7 is "s7".
        public static string op_Addition(string left, object right) => left + right;

        public static object Coerce(object value, Type type) =>
            value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value) => int.Parse(value);
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object value) => ((IEnumerable)value).GetEnumerator();

        // Writes a changed value type back into the collection; the scripts enumerate references only.
        public static void Update(IEnumerator enumerator, object value) { }
    }
}
