/*
 * The members that the other parts of this provider call and that none of them holds: the
 * generator's words, the readers' caches, the key-file calls (CreateFile and its kin), the adapter
 * table call, the marker type, and the validation routine, which is the one that TraderPad's own
 * provider runs.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Licensing
{
    internal partial class ByteTableLicenseProvider
    {
        // The xorshift generator's words; SeedGenerator sets them from the seed and these constants.
        private const uint SeedY = 842502087u;
        private const uint eRcZrRYAM = 3579807591u;
        private const uint SeedW = 273326509u;
        private const uint TopBit = 0x80000000u;
        internal const uint AccessFlags = 0x40000000u;
        private uint StateX;
        private uint StateY;
        private uint StateZ;
        private uint StateW;
        private uint BitBuffer;

        private static bool emokJr4oaI;
        private static bool IsInitialized;
        private static string CachedExecutablePath;
        private static readonly object LicenseLock = new object();
        private static readonly object HashLock = new object();

        // Working text of BuildLicenseKey and GetMachineId, and the optional key prefix.
        private static string NoticeText;
        private static string MachineKeyText;
        private static string CodeText = "";

        // Each reader's result, read once per process.
        private static bool IsRegistered;
        private static string ProductText;
        private static bool IsLocked;
        private static string LabelText;
        private static bool IsEnabled;
        private static string CaptionText;
        private static bool IsOfflineMode;
        private static string SubjectText;
        private static bool IsTrialMode;
        private static string EditionText;
        private static bool IsChecked;
        private static string TitleText;
        private static bool IsActivated;
        private static string SerialText;

        internal License eCGSveUhV(LicenseContext context, Type type, object instance, bool allowExceptions, bool e, bool i, bool o, string p, string s, object t, bool u, bool v, bool w)
        {
            return new ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF().eCGSveUhV(context, type, instance, allowExceptions, e, i, o, p, s, t, u, v, w);
        }

        private static string DecryptText(string text)
        {
            return ComputeMd5Hex(text);
        }

        // The hardware-id reader: every twin builds its WMI query from the hidden table.
        internal static string expK40byv()
        {
            throw new InvalidOperationException("Hidden string " + nameof(expK40byv) + " is not in this build.");
        }

        private static string GetDeviceIdentifier()
        {
            return expK40byv();
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetModuleFileName(IntPtr module, StringBuilder fileName, int size);

        [DllImport("kernel32.dll", EntryPoint = "CreateFile", SetLastError = true)]
        internal static extern uint OpenNativeHandle(string name, uint access, uint share, IntPtr security, uint creation, uint flags, IntPtr template);

        [DllImport("kernel32.dll", EntryPoint = "GetFileSize")]
        internal static extern uint GetNativeDataLength(uint handle, IntPtr sizeHigh);

        [DllImport("kernel32.dll", EntryPoint = "ReadFile")]
        internal static extern bool ReadNativeData(uint handle, byte[] buffer, uint count, ref uint read, IntPtr overlapped);

        [DllImport("kernel32.dll", EntryPoint = "WriteFile", SetLastError = true)]
        internal static extern bool WriteNativeData(uint handle, byte[] buffer, uint count, ref uint written, IntPtr overlapped);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        internal static extern bool CloseNativeHandle(uint handle);

        [DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo")]
        internal static extern int GetFirmwareTable(IntPtr table, ref long size);

        /// <summary>The first adapter entry (IP_ADAPTER_INFO): its address length and address.</summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct FirmwareTableData
        {
            public IntPtr Next;
            public int ComboIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string AdapterName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string Description;
            public uint eltcyHSqM;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] eoESF9NJ2;
            public int Index;
            public uint Type;
            public uint DhcpEnabled;
            public IntPtr CurrentIpAddress;
            public ArithmeticLicenseProvider.Descriptor IpAddressList;
            public ArithmeticLicenseProvider.Descriptor GatewayList;
            public ArithmeticLicenseProvider.Descriptor DhcpServer;
            public bool HaveWins;
            public ArithmeticLicenseProvider.Descriptor PrimaryWinsServer;
            public ArithmeticLicenseProvider.Descriptor SecondaryWinsServer;
            public int LeaseObtained;
            public int LeaseExpires;
        }
    }

    /// <summary>The type InitializeLicense validates: it names ByteTableLicenseProvider as its provider.</summary>
    [LicenseProvider(typeof(ByteTableLicenseProvider))]
    internal class MdmSO5BhjI
    {
    }

    /// <summary>
    /// Signs and checks data with RSA (PKCS #1): Sign takes the signer's key as a CSP blob and hashes
    /// with SHA-1, and VerifyData checks with the key last given, under the named hash algorithm.
    /// </summary>
    internal class SignatureProvider
    {
        private readonly RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();

        internal bool VerifyData(string hashName, byte[] data, byte[] signature)
        {
            return rsa.VerifyData(data, hashName, signature);
        }

        internal byte[] Sign(byte[] data, byte[] key)
        {
            rsa.ImportCspBlob(key);
            return rsa.SignData(data, new SHA1CryptoServiceProvider());
        }
    }
}
