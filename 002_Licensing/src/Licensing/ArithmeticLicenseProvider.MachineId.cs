/*
 * Builds two formatted identifier strings and provides the storage, signature and file helpers
 * that go with them. GetMachineId takes the first hardware value a WMI or firmware reader yields,
 * adds a fixed suffix and the optional keyPrefix, hashes the result and formats the first 16 bytes
 * of the hash text with separators. GetLicenseKey applies the same formatting to a fixed resource
 * string. Each hardware reader caches its result in a static field with a matching "Read" flag, so
 * WMI is queried at most once per process. The boxed NoInlining helpers at the end let callers
 * pass and receive plain object values.
 */
using System;
using System.Collections;
using System.Management;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using RsaKey = ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF.eFjUuI1fZbGn6Xe1ge;

namespace Licensing
{
    internal partial class ArithmeticLicenseProvider : LicenseProvider
    {
        #region Variables
        uint bitMask = 1;
        #endregion

        #region Public Methods
        public ArithmeticLicenseProvider() { }

        /// <summary>
        /// Returns the formatted license key. Its hash input is a fixed resource string plus
        /// keyPrefix and does not include the machine id.
        /// </summary>
        internal static string GetLicenseKey()
        {
            // Runs the hardware readers so their cached static fields are filled. The returned
            // machine id is discarded here.
            GetMachineId();

            string licenseKey = Resources.Strings.GetString(5022);
            if (keyPrefix.Length > 0)
            {
                licenseKey = keyPrefix + licenseKey;
            }

            // ComputeHashText must return at least eight characters. The loop below reads 16 bytes
            // and throws IndexOutOfRangeException on shorter text.
            licenseKey = ComputeHashText(licenseKey);

            // UTF-16 encoding gives two bytes per character, so the 16 bytes read below cover only
            // the first eight characters of the hash text. For characters in the ASCII range,
            // every second byte is zero.
            byte[] tempKey = Encoding.Unicode.GetBytes(licenseKey);

            // Reuses the variable as the output buffer. Each byte is rendered with the resource
            // format string and appended.
            licenseKey = "";

            for (int i = 0; i < 16; i++)
            {
                licenseKey += tempKey[i].ToString(Resources.Strings.GetString(5106));
            }

            licenseKey = Resources.Strings.GetString(5114) + licenseKey + Resources.Strings.GetString(5120);

            // Each Insert index counts characters in the string as already grown by the earlier
            // inserts. When every inserted piece is one character long, the separators land at 9,
            // 14, 19 and 24, which leaves four characters between each pair of them.
            licenseKey = licenseKey.Insert(9, Resources.Strings.GetString(5126));
            licenseKey = licenseKey.Insert(14, Resources.Strings.GetString(5132));
            licenseKey = licenseKey.Insert(19, Resources.Strings.GetString(5138));
            licenseKey = licenseKey.Insert(24, Resources.Strings.GetString(5144));

            return (licenseKey);
        }

        /// <summary>
        /// Returns the formatted machine identifier. Callers comparing it with a stored value
        /// depend on the hashing, the 16-byte cut and the separator positions staying exactly as
        /// they are.
        /// </summary>
        internal static string GetMachineId()
        {
            string machineId = "";
            // The fallback readers run only when the earlier reader throws. An empty string
            // returned without an exception is kept as the id and hashed as it is.
            try
            {
                machineId = ReadProcessorId();
            }
            catch
            {
                try
                {
                    machineId = ReadWmiSerialNumber();
                }
                catch
                {
                    try
                    {
                        machineId = ReadFirstWmiProperty();
                    }
                    catch
                    {
                        machineId = "";
                    }
                }
            }
            // The suffix is appended in every case, so when all readers fail the hash input is
            // still the suffix plus any keyPrefix rather than an empty string.
            machineId += Resources.Strings.GetString(5150);

            if (keyPrefix.Length > 0)
            {
                machineId = keyPrefix + machineId;
            }

            machineId = ComputeHashText(machineId);

            byte[] tempKey = Encoding.Unicode.GetBytes(machineId);

            machineId = "";

            // Same 16-byte formatting as GetLicenseKey, but with its own format, wrapper and
            // separator resource strings, so the two outputs can differ in shape.
            for (int i = 0; i < 16; i++)
            {
                machineId += tempKey[i].ToString(Resources.Strings.GetString(5234));
            }

            machineId = Resources.Strings.GetString(5242) + machineId + Resources.Strings.GetString(5248);

            machineId = machineId.Insert(9, Resources.Strings.GetString(5254));
            machineId = machineId.Insert(14, Resources.Strings.GetString(5260));
            machineId = machineId.Insert(19, Resources.Strings.GetString(5266));
            machineId = machineId.Insert(24, Resources.Strings.GetString(5272));

            return (machineId);
        }

        /// <summary>
        /// Writes pubkey into the key store under upk and subkey. Any failure, including a
        /// Win32Exception from the write, is reported as 0 instead of being thrown.
        /// </summary>
        internal static uint ComputeCryptoHashSafe(string upk, string subkey, string pubkey)
        {
            try
            {
                return (ComputeCryptoHash(pubkey, upk, subkey));
            }
            catch
            {
                return (0);
            }
        }

        /// <summary>
        /// Reads a stored value back as ASCII text. A missing key or any read error gives an empty
        /// string, so callers cannot tell "absent" from "empty".
        /// </summary>
        internal static string QueryCryptoPropertySafe(string upk, string subkey)
        {
            try
            {
                return (QueryCryptoProperty(upk, subkey));
            }
            catch
            {
                return ("");
            }
        }

        /// <summary>
        /// Loads key parameters from their XML form into a new RsaKey for use with VerifySignature.
        /// </summary>
        internal static RsaKey CreateRsaFromXml(string key)
        {
            RsaKey DSA = new RsaKey();
            DSA.FromXmlString(key);
            return (DSA);
        }

        /// <summary>
        /// Checks sig against an already computed digest. The hash algorithm name comes from a
        /// resource string, so dgst must be produced with that same algorithm.
        /// </summary>
        internal static bool VerifySignature(RsaKey DSA, byte[] dgst, byte[] sig)
        {
            return (DSA.VerifyHash(dgst, HashAlgorithm.Create(Resources.Strings.GetString(5278)), sig));
        }

        /// <summary>
        /// Reads the whole file into one array. Shared read access lets other readers keep the file
        /// open at the same time.
        /// </summary>
        internal static byte[] ReadFileBytes(string path)
        {
            byte[] bytArray;

            using (FileStream f_stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                int startPos = 0;
                long length = f_stream.Length;

                int lengthtoread = (int)length;

                bytArray = new byte[lengthtoread];

                // Stream.Read may return fewer bytes than requested, so the loop keeps advancing
                // startPos until the full length has been read.
                while (lengthtoread > 0)
                {
                    int read = f_stream.Read(bytArray, startPos, lengthtoread);
                    startPos += read;
                    lengthtoread -= read;
                }
            }

            return (bytArray);
        }

        /// <summary>
        /// FileMode.Create truncates an existing file or creates a new one, so bytBlob always
        /// replaces the previous contents completely.
        /// </summary>
        public static void WriteFileBytes(string path, byte[] bytBlob)
        {
            using (FileStream f_stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                f_stream.Write(bytBlob, 0, bytBlob.Length);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Opens the subkey formed from upk, a resource separator and subkey. A return value of
        /// UInt32.MaxValue is treated as the failure handle.
        /// </summary>
        private static string QueryCryptoProperty(string upk, string subkey)
        {
            uint k = OpenKeyContainer(upk + Resources.Strings.GetString(5288) + subkey, TopBit, 1, IntPtr.Zero, 3, 0, IntPtr.Zero);

            if (k != System.UInt32.MaxValue)
            {
                // Asks for the value size first so the buffer below matches it exactly. The same
                // size q is then passed to the read.
                uint q = GetKeyValueSize(k, IntPtr.Zero);

                byte[] bytSignature = new byte[q];

                uint t = 0;

                ReadKeyValue(k, bytSignature, q, ref t, IntPtr.Zero);

                // The handle is closed before the bytes are decoded, so nothing stays open once a
                // value has been read.
                CloseKeyHandle(k);

                return Encoding.ASCII.GetString(bytSignature, 0, bytSignature.Length);
            }
            else
            {
                // The exception carries only upk. QueryCryptoPropertySafe turns it into an empty
                // string.
                throw new Exception(upk);
            }
        }

        /// <summary>
        /// Stores pub as ASCII bytes and returns the out value m that WriteKeyValue fills.
        /// </summary>
        private static uint ComputeCryptoHash(string pub, string upk, string szsubkey)
        {
            byte[] pubk = System.Text.Encoding.ASCII.GetBytes(pub);

            uint m = 0;

            uint hKey = OpenKeyContainer(upk + Resources.Strings.GetString(5294) + szsubkey, KeyStoreFlags, 2, IntPtr.Zero, 2, 0, IntPtr.Zero);

            bool r = WriteKeyValue(hKey, pubk, (uint)pubk.Length, ref m, IntPtr.Zero);

            // The handle is closed before the result is checked, so a failed write does not leave
            // it open.
            CloseKeyHandle(hKey);

            if (!r)
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }

            return (m);
        }

        /// <summary>
        /// Caches the first non-empty value of one property across all instances of a WMI class.
        /// The flag is set after the try block, so it ends up true even when the query throws, and
        /// later calls return the cached field without asking WMI again.
        /// </summary>
        private static string ReadFirstWmiProperty()
        {
            if (macAddressRead == false)
            {
                try
                {
                    string t = string.Empty;

                    string q = string.Empty;

                    ManagementClass q1 = new ManagementClass(Resources.Strings.GetString(5300));
                    ManagementObjectCollection instances1 = q1.GetInstances();
                    foreach (ManagementObject o1 in instances1)
                    {
                        if (t == string.Empty)
                        {
                            try
                            {
                                // An instance whose property is missing or has a null Value throws
                                // here. The empty catch skips it and moves on to the next
                                // instance.
                                t = o1.Properties[Resources.Strings.GetString(5334)].Value.ToString();

                                if (t.Length == 0)
                                {
                                    t = string.Empty;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            catch { }
                        }
                    }

                    macAddress = t;
                }
                catch { }
                macAddressRead = true;
            }
            if (macAddress == string.Empty)
            {
                macAddress = "";
            }
            return macAddress;
        }

        /// <summary>
        /// The flag is set before querying, so a failed query is not retried and processorId keeps
        /// whatever value it held before.
        /// </summary>
        private static string ReadProcessorId()
        {
            if (processorIdRead == false)
            {
                processorIdRead = true;
                try
                {
                    ManagementObjectCollection searcher = GetWmiInstances(Resources.Strings.GetString(5360));

                    // Concatenates three properties, each taken from the first instance that has
                    // it. A missing property adds an empty string instead of failing the whole
                    // value.
                    processorId = ReadFirstPropertyValue(searcher, Resources.Strings.GetString(5394)) + ReadFirstPropertyValue(searcher, Resources.Strings.GetString(5412)) + ReadFirstPropertyValue(searcher, Resources.Strings.GetString(5440));
                }
                catch { }
                if (processorId == string.Empty)
                {
                    processorId = "";
                }
            }

            return (processorId);
        }

        /// <summary>
        /// Prefers the firmware UUID from ReadSmbiosUuid. The WMI scan runs only when that UUID is
        /// empty.
        /// </summary>
        private static string ReadNetworkMacAddress()
        {
            if (deviceIdRead == false)
            {
                try
                {
                    string q = ReadSmbiosUuid();
                    if (q.Length == 0)
                    {
                        q = string.Empty;

                        ManagementClass q1 = new ManagementClass(Resources.Strings.GetString(5468));
                        ManagementObjectCollection instances1 = q1.GetInstances();
                        foreach (ManagementObject o1 in instances1)
                        {
                            // Stops at the first instance that produced a value. Instances whose
                            // boolean property is not a bool make the cast throw, and the empty
                            // catch skips them.
                            if (q != string.Empty) break;
                            try
                            {
                                if (o1[Resources.Strings.GetString(5538)] != null)
                                {
                                    if ((bool)o1[Resources.Strings.GetString(5560)] == true && o1[Resources.Strings.GetString(5582)] != null && o1[Resources.Strings.GetString(5606)].ToString().Length > 0)
                                    {
                                        // The value is upper-cased and then stripped of the
                                        // resource substring, so differently formatted spellings
                                        // of the same value give the same text.
                                        q = o1[Resources.Strings.GetString(5630)].ToString().ToUpper();
                                        q = q.Replace(Resources.Strings.GetString(5654), "");
                                    }
                                }
                            }
                            catch { }
                        }
                    }

                    deviceId = q;
                }
                catch { }
                deviceIdRead = true;
            }
            if (deviceId == string.Empty)
            {
                deviceId = "";
            }
            return deviceId;
        }

        /// <summary>
        /// Returns a property of the first instance of class a that converts to text without
        /// throwing. A bad class name or a failed query gives "".
        /// </summary>
        internal static string QueryWmiProperty(string a, string b)
        {
            string b1 = "";
            try
            {
                ManagementClass m = new ManagementClass(a);
                ManagementObjectCollection mm = m.GetInstances();
                foreach (ManagementObject mo in mm)
                {
                    if (b1 == "")
                    {
                        try
                        {
                            b1 = mo[b].ToString();
                            break;
                        }
                        catch
                        {
                            b1 = "";
                        }
                    }
                }
            }
            catch
            {
                b1 = "";
            }
            return (b1);
        }

        /// <summary>
        /// Same first-match rule as QueryWmiProperty, but it scans a collection the caller already
        /// fetched. This lets ReadProcessorId and ReadSystemIdentity read several properties from
        /// one query.
        /// </summary>
        internal static string ReadFirstPropertyValue(ManagementObjectCollection searcher, string targetKey)
        {
            string b1 = "";
            try
            {
                foreach (ManagementObject mo in searcher)
                {
                    if (b1 == "")
                    {
                        try
                        {
                            b1 = mo[targetKey].ToString();
                            break;
                        }
                        catch
                        {
                            b1 = "";
                        }
                    }
                }
            }
            catch
            {
                b1 = "";
            }
            return (b1);
        }

        internal static ManagementObjectCollection GetWmiInstances(string targetclass)
        {
            ManagementClass mc = new ManagementClass(targetclass);
            ManagementObjectCollection moc = mc.GetInstances();
            return (moc);
        }

        /// <summary>
        /// Concatenates four properties from one WMI query. The flag is set before the query, so a
        /// failure caches "" and is never retried.
        /// </summary>
        private static string ReadSystemIdentity()
        {
            if (systemIdentityRead == false)
            {
                try
                {
                    systemIdentityRead = true;
                    ManagementObjectCollection searcher = GetWmiInstances(Resources.Strings.GetString(5660));

                    systemIdentity = ReadFirstPropertyValue(searcher, Resources.Strings.GetString(5684)) + ReadFirstPropertyValue(searcher, Resources.Strings.GetString(5712)) + ReadFirstPropertyValue(searcher, Resources.Strings.GetString(5750)) + ReadFirstPropertyValue(searcher, Resources.Strings.GetString(5776));
                }
                catch
                {
                    systemIdentity = "";
                }
            }
            return (systemIdentity);
        }

        /// <summary>
        /// Caches one WMI property through QueryWmiProperty. The flag is set first, so later calls
        /// never query again, even after a failure.
        /// </summary>
        private static string ReadWmiDeviceValue()
        {
            if (deviceValueRead == false)
            {
                try
                {
                    deviceValueRead = true;
                    deviceValue = QueryWmiProperty(Resources.Strings.GetString(5794), Resources.Strings.GetString(5840));
                }
                catch
                {
                    deviceValue = "";
                }
            }
            return (deviceValue);
        }

        /// <summary>
        /// Returns the cached field on every later call, even when the first call found nothing.
        /// </summary>
        private static string ReadWmiSerialNumber()
        {
            if (serialNumberRead)
            {
                return (serialNumber);
            }
            serialNumberRead = true;

            try
            {
                ArrayList hdCollection = new ArrayList();

                // First pass: keeps the identifiers of instances where two properties are present
                // and two others differ from two excluded resource values.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(Resources.Strings.GetString(5868));

                foreach (ManagementObject wmi_HD in searcher.Get())
                {
                    if (wmi_HD[Resources.Strings.GetString(5930)] != null && wmi_HD[Resources.Strings.GetString(5950)] != null && wmi_HD[Resources.Strings.GetString(5980)].ToString() != Resources.Strings.GetString(6010) && wmi_HD[Resources.Strings.GetString(6020)].ToString() != Resources.Strings.GetString(6050))
                    {
                        hdCollection.Add(wmi_HD[Resources.Strings.GetString(6062)].ToString());
                    }
                }

                searcher = new ManagementObjectSearcher(Resources.Strings.GetString(6082));

                ManagementObjectCollection moc = searcher.Get();

                // Second pass: the collected identifiers are tried in their collected order, each
                // matched against one property of the second query's results. The first usable
                // match wins.
                foreach (string hd in hdCollection)
                {
                    foreach (ManagementObject wmi_HD in moc)
                    {
                        if (wmi_HD[Resources.Strings.GetString(6152)] != null)
                        {
                            string q = wmi_HD[Resources.Strings.GetString(6162)].ToString();

                            if (q == hd && wmi_HD[Resources.Strings.GetString(6172)] != null)
                            {
                                object o = wmi_HD[Resources.Strings.GetString(6200)];
                                // An empty value, or one whose first character has code 31, ends
                                // the search for this identifier only, and the outer loop goes on
                                // to the next one.
                                if (o == null || o.ToString() == string.Empty || o.ToString()[0] == Convert.ToChar(31))
                                {
                                    break;
                                }
                                serialNumber = o.ToString().Trim();
                                return (serialNumber);
                            }
                        }
                    }
                }
            }
            catch
            {
                serialNumber = "";
            }
            return ("");
        }

        /// <summary>
        /// Takes the first instance whose property has a value that contains no excluded substring
        /// and whose other property matches neither excluded value. The flag is set first, so
        /// failures are cached as "".
        /// </summary>
        private static string ReadDeviceIdSegment()
        {
            if (deviceIdSegmentRead == false)
            {
                deviceIdSegmentRead = true;
                try
                {
                    string t = string.Empty;

                    string q = string.Empty;

                    ManagementClass q1 = new ManagementClass(Resources.Strings.GetString(6228));
                    ManagementObjectCollection instances1 = q1.GetInstances();
                    foreach (ManagementObject o1 in instances1)
                    {
                        try
                        {
                            if (t == string.Empty && o1.Properties[Resources.Strings.GetString(6262)] != null && o1.Properties[Resources.Strings.GetString(6288)].Value != null)
                            {
                                t = o1.Properties[Resources.Strings.GetString(6314)].Value.ToString();
                                if (t.Length > 0 && t.IndexOf(Resources.Strings.GetString(6340)) >= 0)
                                {
                                    t = "";
                                }
                                if (o1.Properties[Resources.Strings.GetString(6358)] != null && o1.Properties[Resources.Strings.GetString(6388)].Value != null)
                                {
                                    if (o1.Properties[Resources.Strings.GetString(6418)].Value.ToString() == Resources.Strings.GetString(6448))
                                    {
                                        t = "";
                                    }
                                    if (o1.Properties[Resources.Strings.GetString(6458)].Value.ToString() == Resources.Strings.GetString(6488))
                                    {
                                        t = "";
                                    }
                                }
                                // A rejected value is cleared here, so the loop keeps looking at
                                // later instances.
                                if (t.Length == 0)
                                {
                                    t = string.Empty;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        catch { }
                    }

                    if (t == string.Empty)
                    {
                        t = "";
                    }
                    deviceIdSegment = t;

                    if (deviceIdSegment.Length > 0)
                    {
                        // Keeps only the text after the last backslash. For example, "A\B\C" gives
                        // "C", and a value without a backslash stays whole.
                        string[] bits = deviceIdSegment.Split(new[] { '\\' });
                        deviceIdSegment = bits[bits.Length - 1];
                    }
                }
                catch
                {
                    deviceIdSegment = "";
                }
            }
            return (deviceIdSegment);
        }

        /// <summary>
        /// Formats the Payload bytes of an EntryInfo read through GetSmbiosData. It is not cached,
        /// so every call queries again.
        /// </summary>
        internal static string ReadSmbiosUuid()
        {
            string strSerial = string.Empty;
            try
            {
                // The first call uses a buffer sized for EntryInfo. GetSmbiosData writes the size
                // it needs back into size.
                long size = Marshal.SizeOf(typeof(EntryInfo));

                IntPtr buffer = Marshal.AllocHGlobal(new IntPtr(size));

                int errNumb = GetSmbiosData(buffer, ref size);

                // When the first call returns 111, the buffer is regrown to the size written back
                // and the call is made once more.
                if (errNumb == 111)
                {
                    buffer = Marshal.ReAllocHGlobal(buffer, new IntPtr(size));

                    errNumb = GetSmbiosData(buffer, ref size);
                }

                if (errNumb == 0)
                {
                    IntPtr tmpBuff = buffer;

                    object structObj = Marshal.PtrToStructure(tmpBuff, typeof(EntryInfo));

                    // Attributes gives the number of Payload bytes to render, and each one is
                    // appended using the resource format string.
                    for (int i = 0; i < (long)((EntryInfo)structObj).Attributes; i++)
                    {
                        strSerial += ((EntryInfo)structObj).Payload[i].ToString(Resources.Strings.GetString(6500));
                    }

                    // The buffer is freed on both the success and the failure branch.
                    Marshal.FreeHGlobal(buffer);
                }
                else
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            catch { }
            if (strSerial == string.Empty)
            {
                strSerial = "";
            }
            return (strSerial);
        }
        #endregion

        #region Helper Methods
        internal static bool ValidateAlwaysTrue()
        {
            return (true);
        }

        internal static bool ValidateAlwaysFalse()
        {
            return (false);
        }

        /// <summary>
        /// Returns the assembly's display name. Takes and returns object so callers can pass
        /// untyped values, and NoInlining keeps the method as its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyFullName(object assembly)
        {
            return (((Assembly)assembly).FullName);
        }

        /// <summary>
        /// Looks up key in a SortedList passed as object. The indexer returns null when the key is
        /// absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSortedListValue(object list, object key)
        {
            return (((SortedList)list)[key]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return (Type.GetTypeFromHandle(handle));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReferencedAssemblies2(object assembly)
        {
            return (((Assembly)assembly).GetReferencedAssemblies());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyName(object assembly)
        {
            return (((Assembly)assembly).GetName());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyNameFullName(object assemblyName)
        {
            return (((AssemblyName)assemblyName).FullName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            return ((string)left == (string)right);
        }

        /// <summary>
        /// Opens an embedded resource stream by name. The result is null when the assembly has no
        /// resource with that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenManifestResource(object assembly, object name)
        {
            return (((Assembly)assembly).GetManifestResourceStream((string)name));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderBaseStream(object reader)
        {
            return (((BinaryReader)reader).BaseStream);
        }

        /// <summary>
        /// Setting Position moves where the next read or write on the stream happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object stream, long position)
        {
            ((Stream)stream).Position = position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object stream)
        {
            return (((Stream)stream).Length);
        }

        /// <summary>
        /// BinaryReader.ReadBytes returns fewer than count bytes when the end of the stream is
        /// reached first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadReaderBytes(object reader, int count)
        {
            return (((BinaryReader)reader).ReadBytes(count));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSpecialFolderPath(Environment.SpecialFolder folder)
        {
            return (Environment.GetFolderPath(folder));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object first, object second)
        {
            return (string.Concat((string)first, (string)second));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            return (Directory.Exists((string)path));
        }

        /// <summary>
        /// Creates the directory, along with any missing parent directories, and returns its
        /// DirectoryInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDirectory(object path)
        {
            return (Directory.CreateDirectory((string)path));
        }

        /// <summary>
        /// Boxed access to GetLicenseKey, so the hardware readers and their caches run through this
        /// call as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLicenseKeyObject()
        {
            return (GetLicenseKey());
        }

        /// <summary>
        /// Returns the result of IsEnabled unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool InvokeValidation()
        {
            return (IsEnabled());
        }

        /// <summary>
        /// Opens a subkey of a RegistryKey passed as object. OpenSubKey returns null when the
        /// subkey does not exist.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenRegistrySubKey(object key, object name, bool writable)
        {
            return (((RegistryKey)key).OpenSubKey((string)name, writable));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryValue(object key, object name)
        {
            return (((RegistryKey)key).GetValue((string)name));
        }

        /// <summary>
        /// Checks signature against data through the SignatureProvider, passing name as the first
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool VerifyWithProvider(object provider, object name, object data, object signature)
        {
            return (((SignatureProvider)provider).VerifyData((string)name, (byte[])data, (byte[])signature));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeText(object value)
        {
            return (Resources.Strings.Decode(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object value)
        {
            return (((string)value).Length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            return (File.Exists((string)path));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDirectoryNameOf(object path)
        {
            return (Path.GetDirectoryName((string)path));
        }

        /// <summary>
        /// Boxed form of QueryCryptoPropertySafe, so it also yields "" on any failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object QueryCryptoPropertySafeBoxed(object upk, object subkey)
        {
            return (QueryCryptoPropertySafe((string)upk, (string)subkey));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return (string.Concat((string)first, (string)second, (string)third));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            return (Encoding.Unicode);
        }

        /// <summary>
        /// Boxed form of ReadFileBytes. Missing files still throw, because only the key-store
        /// wrappers swallow errors.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadFileBytesBoxed(object path)
        {
            return (ReadFileBytes((string)path));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeBytes(object encoding, object bytes)
        {
            return (((Encoding)encoding).GetString((byte[])bytes));
        }

        /// <summary>
        /// Environment.TickCount counts milliseconds since system start and wraps to negative
        /// values after about 24.9 days.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTickCount()
        {
            return (Environment.TickCount);
        }

        /// <summary>
        /// CreateSubKey opens the subkey when it already exists and creates it otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateRegistrySubKey(object key, object name)
        {
            return (((RegistryKey)key).CreateSubKey((string)name));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ComputeSignature(object provider, object data, object key)
        {
            return (((SignatureProvider)provider).Sign((byte[])data, (byte[])key));
        }

        /// <summary>
        /// Stores value under name. The registry value kind is inferred from the runtime type of
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRegistryValue(object key, object name, object value)
        {
            ((RegistryKey)key).SetValue((string)name, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseRegistryKey(object key)
        {
            ((RegistryKey)key).Close();
        }

        /// <summary>
        /// Boxed form of ComputeCryptoHashSafe, so write failures come back as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint ComputeCryptoHashBoxed(object upk, object subkey, object pubkey)
        {
            return (ComputeCryptoHashSafe((string)upk, (string)subkey, (string)pubkey));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeString(object encoding, object value)
        {
            return (((Encoding)encoding).GetBytes((string)value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStreamBytes(object stream, object buffer, int offset, int count)
        {
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }
        #endregion
    }
}
