/*
 * Hidden-string and resource tables that the obfuscated code looks up by number. Their data is not
 * in this build: each member throws, so a path that needs a hidden string stops there.
 */
using System;
using System.Reflection;

namespace e2rUp6TJM8DlbQfiat
{
    internal static class erdrg8r7JKZytuAh5F
    {
        internal static string eqv82WI1g(int index) { throw HiddenTable.Missing(index); }

        internal static object eo6foSAlT(Assembly assembly) { throw HiddenTable.Missing(assembly); }
    }

    internal static class HiddenTable
    {
        internal static InvalidOperationException Missing(object key)
        {
            return new InvalidOperationException("Hidden string " + key + " is not in this build.");
        }
    }
}

namespace Access.Handy
{
    internal static class StringEx
    {
        internal static string PlaceKeyWordHere(int index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }
    }
}
