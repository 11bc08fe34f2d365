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

namespace eTayS3GKPa1IAl8oRg
{
    internal static class eSULUSanMQBSRo6jhj
    {
        internal static RuntimeTypeHandle e53w34m968awCm9P85taUZe(int token) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(token); }
    }
}

/*
 * The protection runtime's host, which the trial checkers report to once a limit is reached. It is
 * not part of this build: asking for it throws, and the checkers' calls stop there.
 */
namespace ePbjMxX9IeP65Y4wVR
{
    internal static class eMXMhxRSvRSORHCuZR
    {
        internal static eMXMhxRSvRSORHCuZR.Host ekEc3vbdC() { throw new InvalidOperationException("The protection host is not in this build."); }

        internal abstract class Host
        {
            internal abstract void e9errj57L(eqrd1WeI9prH5gU4E0.ehIg4TculnwnOO6W4P listener);
            internal abstract eP11lviHR644Vwi6wb.eXpechwTgHYMx56Foe e3edshbKi();
            internal abstract object ehChDdpJS();
            internal abstract void e4YwsCSaT(object selection);
            internal abstract void eM6Cg0WBQ(object selection);
            internal abstract void ewdlnWXja(int daysUsed);
            internal abstract void eFdVZ1B2V(int runsUsed);
        }
    }
}

namespace eqrd1WeI9prH5gU4E0
{
    internal enum ehIg4TculnwnOO6W4P { }
}

namespace eP11lviHR644Vwi6wb
{
    internal enum eXpechwTgHYMx56Foe { }
}

namespace Protection
{
    internal static class Runtime
    {
        internal static string GetString(int index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }

        internal static bool IsSet(int index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }
    }
}

namespace StringTable
{
    internal static class StringLookup
    {
        internal static string eqv82WI1g(int index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }

        internal static string GetString(int index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }

        internal static object ComputeHash(object index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }
    }
}

namespace Resources
{
    internal static class Strings
    {
        internal static string Decode(object index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }

        internal static string GetString(int index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }
    }
}

namespace ResourceStrings
{
    internal static class StringTable
    {
        internal static string GetString(int index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }

        internal static string eqv82WI1g(int index) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(index); }

        internal static object eo6foSAlT(Assembly assembly) { throw e2rUp6TJM8DlbQfiat.HiddenTable.Missing(assembly); }
    }
}

/*
 * The protection runtime's host, which the trial checkers report to once a limit is reached. It is
 * not part of this build: asking for it throws, and the checkers' calls stop there.
 */
namespace AssemblyLoader
{
    internal static class HostInstance
    {
        internal static Host exujCOJ6O() { throw new InvalidOperationException("The protection host is not in this build."); }

        internal abstract class Host
        {
            internal abstract void ey4IOeKAI(ConfigFlag.HandlerInfo listener);
            internal abstract HostState.StatusInfo eg5em1LWK();
            internal abstract object eHR2VEapT();
            internal abstract void ejovYla9B(object selection);
            internal abstract void escnFmlo9(object selection);
            internal abstract void eLXqBhV7n(int daysUsed);
            internal abstract void eijrjGIVy(int runsUsed);
        }
    }
}

namespace ConfigFlag
{
    internal enum HandlerInfo { }
}

namespace HostState
{
    internal enum StatusInfo { }
}
