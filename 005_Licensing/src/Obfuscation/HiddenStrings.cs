/*
 * Hidden-string and type-handle tables that VisMarker's obfuscated licence code looks up by number.
 * Their data is not in this build: each member throws, so a path that needs a hidden string or
 * type stops there.
 */
using System;
using System.Reflection;

namespace StringTable
{
    internal static class Strings
    {
        internal static string eqv82WI1g(int index) { throw Missing(index); }

        internal static string Get(int index) { throw Missing(index); }

        internal static object GetLocation(Assembly assembly) { throw Missing(assembly); }

        internal static InvalidOperationException Missing(object key)
        {
            return new InvalidOperationException("Hidden string " + key + " is not in this build.");
        }
    }
}

namespace TextCatalog
{
    internal static class RuntimeGuards
    {
        internal static string GetString(int index) { throw StringTable.Strings.Missing(index); }
    }
}

namespace TypeHandleTable
{
    internal static class TypeHandleCache
    {
        internal static RuntimeTypeHandle e53w34m968awCm9P85taUZe(int token) { throw StringTable.Strings.Missing(token); }

        internal static RuntimeTypeHandle GetTypeHandle(int token) { return e53w34m968awCm9P85taUZe(token); }
    }
}

namespace TypeLookup
{
    internal static class ResourceKeyLookup
    {
        internal static RuntimeTypeHandle GetTypeHandle(int token) { return TypeHandleTable.TypeHandleCache.e53w34m968awCm9P85taUZe(token); }
    }
}

/*
 * The protection runtime's host, which the trial checkers report to once a limit is reached. It is
 * not part of this build: asking for it throws, and the checkers' calls stop there.
 */
namespace eNWtCa6yZgXbT3x0DB
{
    internal abstract class ByteSinkHost
    {
        internal static ByteSinkHost Current() { throw new InvalidOperationException("The protection host is not in this build."); }

        internal abstract void SetListener(eeqfk1rIJuisZEC4Jb.ListenerDescriptor listener);
        internal abstract ew1QpAqYSUjiV9KSD4.SelectionState GetSelectionState();
        internal abstract object GetCurrentSelection();
        internal abstract void EndSelection(object selection);
        internal abstract void CancelSelection(object selection);
        internal abstract void ReportDaysUsed(int daysUsed);
        internal abstract void ReportRunsUsed(int runsUsed);
    }
}

namespace eeqfk1rIJuisZEC4Jb
{
    internal enum ListenerDescriptor { Expired = 3 }
}

namespace ew1QpAqYSUjiV9KSD4
{
    internal enum SelectionState { Pending = 1, Active = 2 }
}

namespace Licensing
{
    internal partial class ActivationLicenseProvider
    {
        /// <summary>
        /// The key list: registry path, data folder and message placeholders, filled from the
        /// hidden table in every twin.
        /// </summary>
        private static class RegistryStrings
        {
            internal static string SoftwareKey { get { throw StringTable.Strings.Missing(nameof(SoftwareKey)); } }
            internal static string DataFolder { get { throw StringTable.Strings.Missing(nameof(DataFolder)); } }
            internal static string DatePlaceholder { get { throw StringTable.Strings.Missing(nameof(DatePlaceholder)); } }
            internal static string NowPlaceholder { get { throw StringTable.Strings.Missing(nameof(NowPlaceholder)); } }
            internal static string DaysUsedPlaceholder { get { throw StringTable.Strings.Missing(nameof(DaysUsedPlaceholder)); } }
            internal static string DaysAllowedPlaceholder { get { throw StringTable.Strings.Missing(nameof(DaysAllowedPlaceholder)); } }
            internal static string DaysLeftPlaceholder { get { throw StringTable.Strings.Missing(nameof(DaysLeftPlaceholder)); } }
            internal static string RunsUsedPlaceholder { get { throw StringTable.Strings.Missing(nameof(RunsUsedPlaceholder)); } }
            internal static string RunsAllowedPlaceholder { get { throw StringTable.Strings.Missing(nameof(RunsAllowedPlaceholder)); } }
            internal static string RunsLeftPlaceholder { get { throw StringTable.Strings.Missing(nameof(RunsLeftPlaceholder)); } }
        }

        // Registry product key, licence file name and the public key: hidden strings.
        internal static string ProductRegistryName { get { throw StringTable.Strings.Missing(nameof(ProductRegistryName)); } }
        internal static string LicenseFileName { get { throw StringTable.Strings.Missing(nameof(LicenseFileName)); } }
        private static string PublicKeyXml { get { throw StringTable.Strings.Missing(nameof(PublicKeyXml)); } }

        // The machine readers: every twin builds its WMI query from the hidden table.
        private static string ReadIdentifier1() { throw StringTable.Strings.Missing(nameof(ReadIdentifier1)); }
        private static string ReadIdentifier2() { throw StringTable.Strings.Missing(nameof(ReadIdentifier2)); }
        private static string ReadIdentifier3() { throw StringTable.Strings.Missing(nameof(ReadIdentifier3)); }
        private static string ReadIdentifier4() { throw StringTable.Strings.Missing(nameof(ReadIdentifier4)); }
        private static string ReadIdentifier5() { throw StringTable.Strings.Missing(nameof(ReadIdentifier5)); }
        private static string ReadIdentifier6() { throw StringTable.Strings.Missing(nameof(ReadIdentifier6)); }
    }
}
