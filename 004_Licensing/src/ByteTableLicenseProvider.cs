/*
 * Implements a component licence provider plus the helpers it relies on: licence-file paths, MD5
 * hex digests, a hardware-derived machine code, assembly metadata lookups and message display.
 * GetLicense and InitializeLicense both send their work to eCGSveUhV. GetLicense guards it with a
 * static re-entrancy flag and LicenseLock, while InitializeLicense runs it once per process. An
 * instance also carries four xorshift state words (StateX to StateW) that SeedGenerator must set
 * before any Next* method is called. Every Next* method advances the same shared state, so
 * interleaving calls changes every later value.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Security.Cryptography;
using System.Threading;
using System.Runtime.CompilerServices;
using ProtectedLicense = ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF.e6MBCZ34YXQVFk8j4O;

namespace Licensing
{
    internal partial class ByteTableLicenseProvider : LicenseProvider
    {
        public override License GetLicense(System.ComponentModel.LicenseContext d, Type e, object u, bool v)
        {
            // Re-entrancy guard: the flag is set before the lock is taken, so a nested call from
            // inside eCGSveUhV, or a concurrent caller, gets an empty-keyed ProtectedLicense at
            // once instead of waiting on LicenseLock.
            if (ByteTableLicenseProvider.emokJr4oaI)
                return (License)new ProtectedLicense(this, "");
            ByteTableLicenseProvider.emokJr4oaI = true;
            License license;
            bool Obj_where_to_store_return_value = false;
            try
            {
                // The ref overload of Monitor.Enter sets the flag only once the lock is really
                // held, so the finally block releases only a lock this call owns.
                System.Threading.Monitor.Enter(ByteTableLicenseProvider.LicenseLock, ref Obj_where_to_store_return_value);
                license = this.eCGSveUhV(d, e, u, v, false, false, false, "", "", (object)null, false, false, false);
            }
            finally
            {
                // The flag is cleared however eCGSveUhV ends, so a refusal is not followed by an
                // empty-keyed licence on the next request.
                ByteTableLicenseProvider.emokJr4oaI = false;
                if (Obj_where_to_store_return_value)
                    System.Threading.Monitor.Exit(ByteTableLicenseProvider.LicenseLock);
            }
            return license;
        }

        internal static void InitializeLicense()
        {
            // The static IsInitialized flag limits this to one check per process; it is tested and
            // set without a lock, so two first calls racing on different threads can both get past
            // it.
            if (ByteTableLicenseProvider.IsInitialized)
                return;
            ByteTableLicenseProvider.IsInitialized = true;
            // Runs the same check as GetLicense, but with no licence context, the marker type
            // MdmSO5BhjI, a boxed true as the instance argument and the first flag set, so it
            // works outside any designer or component-creation context.
            new ByteTableLicenseProvider().eCGSveUhV((System.ComponentModel.LicenseContext)null, typeof(MdmSO5BhjI), (object)true, true, false, false, false, "", "", (object)null, false, false, false);
        }

        internal static string GetLicenseKeyPath(string d)
        {
            // Passing the ambient LicenseManager context lets a design-time host resolve the
            // directory through its own type-resolution service.
            string directoryName = ByteTableLicenseProvider.GetAssemblyDirectory(LicenseManager.CurrentContext);
            // The file name is the assembly's simple name, then a joiner from the string table,
            // then the caller's suffix; the format string from the table places that name relative
            // to the directory.
            return string.Format(StringTable.StringLookup.eqv82WI1g(668), (object)directoryName, (object)(typeof(MdmSO5BhjI).Assembly.GetName().Name + StringTable.StringLookup.eqv82WI1g(694) + d));
        }

        internal static string GetTempLicensePath(string d)
        {
            // Same naming scheme as GetLicenseKeyPath, but rooted at the user's temp folder,
            // giving a second place to look for a key file.
            string str = string.Format(StringTable.StringLookup.eqv82WI1g(700), (object)Path.GetTempPath(), (object)(typeof(MdmSO5BhjI).Assembly.GetName().Name + StringTable.StringLookup.eqv82WI1g(726) + d));
            return str;
        }

        internal static string ComputeMd5Hex(string d)
        {
            // Null and empty input both give an empty string rather than the digest of zero bytes.
            if (d == null || d.Length == 0)
                return string.Empty;
            MD5 md5 = (MD5)new MD5CryptoServiceProvider();
            // Encoding.Default is the machine's ANSI code page, so text with non-ASCII characters
            // can hash differently on systems with other regional settings.
            byte[] bytes = Encoding.Default.GetBytes(d);
            byte[] hash = md5.ComputeHash(bytes);
            // BitConverter.ToString gives uppercase hex pairs joined by hyphens; the table string
            // removed here is cut from every place it occurs in that text.
            return BitConverter.ToString(hash).Replace(StringTable.StringLookup.eqv82WI1g(732), "");
        }

        internal static string GetAssemblyDirectory(System.ComponentModel.LicenseContext d)
        {
            string path = (string)null;
            if (d != null)
            {
                // A designer supplies an ITypeResolutionService through the context, and its
                // assembly path wins over the runtime location whenever it resolves.
                ITypeResolutionService service = (ITypeResolutionService)d.GetService(typeof(ITypeResolutionService));
                if (service != null)
                    path = Path.GetDirectoryName(service.GetPathOfAssembly(typeof(MdmSO5BhjI).Assembly.GetName()));
            }
            if (path != null)
                return path;
            string str = typeof(MdmSO5BhjI).Assembly.CodeBase;
            // A CodeBase that starts with the table prefix is turned into a path by string
            // replacement; any other CodeBase falls back to the module's full file name.
            path = !str.StartsWith(StringTable.StringLookup.eqv82WI1g(738)) ? typeof(MdmSO5BhjI).Module.FullyQualifiedName : str.Replace(StringTable.StringLookup.eqv82WI1g(758), "");
            return Path.GetDirectoryName(path);
        }

        internal void SeedGenerator(int d)
        {
            // Only StateX depends on the seed; the cast keeps negative seeds as their bit pattern,
            // so -1 becomes 4294967295. The other three words come from static constants, so equal
            // seeds always give equal sequences.
            this.StateX = (uint)d;
            this.StateY = ByteTableLicenseProvider.SeedY;
            this.StateZ = ByteTableLicenseProvider.eRcZrRYAM;
            this.StateW = ByteTableLicenseProvider.SeedW;
        }

        internal int NextInt()
        {
            uint stateX = this.StateX;
            // One xorshift128 step: t = x ^ (x << 11), the words shift down one place, and w
            // becomes w ^ (w >> 19) ^ t ^ (t >> 8). Every Next* method repeats this same step.
            uint num1 = stateX ^ stateX << 11;
            this.StateX = this.StateY;
            this.StateY = this.StateZ;
            this.StateZ = this.StateW;
            this.StateW = this.StateW ^ this.StateW >> 19 ^ (num1 ^ num1 >> 8);
            uint num2 = this.StateW & 2147483647U;
            // Masking keeps 31 bits. The single value int.MaxValue is rejected by drawing again,
            // so results fall in 0 to int.MaxValue - 1.
            return num2 == 2147483647U ? this.NextInt() : (int)num2;
        }

        internal int NextBelow(int d)
        {
            // A negative bound throws, while a zero bound is accepted and always yields 0.
            if (d < 0)
                throw new Exception(StringTable.StringLookup.eqv82WI1g(778) + d.ToString() + StringTable.StringLookup.eqv82WI1g(804));
            uint stateX = this.StateX;
            uint num1 = stateX ^ stateX << 11;
            this.StateX = this.StateY;
            this.StateY = this.StateZ;
            this.StateZ = this.StateW;
            uint num3 = this.StateW ^ this.StateW >> 19 ^ (num1 ^ num1 >> 8);
            this.StateW = num3;
            uint num4 = (uint)int.MaxValue & num3;
            // The constant is 1/2^31, which scales the 31-bit word into [0, 1) before multiplying
            // by the bound. For example 2^30 with d = 10 gives 0.5 * 10 = 5, and even 2^31 - 1
            // stays below d, so the bound is exclusive.
            return (int)(4.656612873077393E-10 * (double)num4 * (double)d);
        }

        internal int NextIntClamped(int d, int e)
        {
            // Any result outside [d, e] from the range method is replaced by e, so callers always
            // get a value inside the inclusive range.
            int num = this.NextIntInRange(d, e);
            return num >= d && num <= e ? num : e;
        }

        private int NextIntInRange(int d, int e)
        {
            // Only reversed bounds throw; d equal to e is allowed and returns d, because the span
            // is zero.
            if (d > e)
                throw new Exception(StringTable.StringLookup.eqv82WI1g(856));
            uint stateX = this.StateX;
            uint num1 = stateX ^ stateX << 11;
            this.StateX = this.StateY;
            this.StateY = this.StateZ;
            this.StateZ = this.StateW;
            // e - d is unchecked, so a span wider than int.MaxValue wraps negative. For example d
            // = int.MinValue and e = int.MaxValue gives -1.
            int num2 = e - d;
            if (num2 < 0)
                return d + (int)(2.3283064365386963E-10 * (double)(this.StateW = this.StateW ^ this.StateW >> 19 ^ (num1 ^ num1 >> 8)) * (double)((long)e - (long)d));
            uint num4 = (uint)int.MaxValue & (this.StateW = this.StateW ^ this.StateW >> 19 ^ (num1 ^ num1 >> 8));
            // Normal path: with d = 5, e = 15 and a 31-bit word of 2^30, the result is 5 +
            // (int)(0.5 * 10) = 10; e itself is never reached.
            return d + (int)(4.656612873077393E-10 * (double)num4 * (double)num2);
        }

        internal double NextDouble()
        {
            uint stateX = this.StateX;
            uint num1 = stateX ^ stateX << 11;
            this.StateX = this.StateY;
            this.StateY = this.StateZ;
            this.StateZ = this.StateW;
            // StateX to StateZ have already moved down, but StateW still holds the old word here,
            // so the new W is built from the old one exactly as in NextInt.
            uint num2 = (uint)int.MaxValue & (this.StateW = this.StateW ^ this.StateW >> 19 ^ (num1 ^ num1 >> 8));
            // Gives a value in [0, 1) with 31 bits of resolution.
            return 4.656612873077393E-10 * (double)num2;
        }

        internal void NextBytes2(byte[] d)
        {
            // The state is copied into locals for the loop and written back once at the end; a
            // null array throws before any state changes.
            uint stateX = this.StateX;
            uint stateY = this.StateY;
            uint stateZ = this.StateZ;
            uint stateW = this.StateW;
            int index = 0;
            // The loop runs while at least four bytes remain. For an empty array the limit is -3,
            // so neither loop nor tail runs and the state stays unchanged.
            int length = d.Length - 3;
            while (index < length)
            {
                uint num1 = stateX ^ stateX << 11;
                uint num2 = stateY;
                uint num3 = stateZ;
                uint num4 = stateW;
                uint num5 = stateW ^ stateW >> 19 ^ (num1 ^ num1 >> 8);
                // Each generated word fills four bytes, low byte first.
                d[index++] = (byte)num5;
                d[index++] = (byte)(num5 >> 8);
                d[index++] = (byte)(num5 >> 16);
                d[index++] = (byte)(num5 >> 24);
                stateX = num2;
                stateY = num3;
                stateZ = num4;
                stateW = num5;
            }
            // A tail of one to three bytes takes one more whole step and uses its low bytes,
            // dropping the rest. For example, 6 bytes use two steps: bytes 0 to 3 from the first,
            // 4 and 5 from the second.
            if (index < d.Length)
            {
                uint num1 = stateX ^ stateX << 11;
                uint num2 = stateY;
                uint num3 = stateZ;
                uint num4 = stateW;
                uint num5 = stateW ^ stateW >> 19 ^ (num1 ^ num1 >> 8);
                d[index++] = (byte)num5;
                if (index < d.Length)
                {
                    d[index++] = (byte)(num5 >> 8);
                    if (index < d.Length)
                    {
                        d[index++] = (byte)(num5 >> 16);
                        if (index < d.Length)
                            d[index] = (byte)(num5 >> 24);
                    }
                }
                stateX = num2;
                stateY = num3;
                stateZ = num4;
                stateW = num5;
            }
            this.StateX = stateX;
            this.StateY = stateY;
            this.StateZ = stateZ;
            this.StateW = stateW;
        }

        internal uint NextUInt()
        {
            uint stateX = this.StateX;
            uint num1 = stateX ^ stateX << 11;
            this.StateX = this.StateY;
            this.StateY = this.StateZ;
            this.StateZ = this.StateW;
            this.StateW = this.StateW ^ this.StateW >> 19 ^ (num1 ^ num1 >> 8);
            // Returns all 32 bits of the new W unmasked, unlike the signed variants.
            return this.StateW;
        }

        internal int NextNonNegativeInt()
        {
            uint stateX = this.StateX;
            uint num1 = stateX ^ stateX << 11;
            this.StateX = this.StateY;
            this.StateY = this.StateZ;
            this.StateZ = this.StateW;
            this.StateW = this.StateW ^ this.StateW >> 19 ^ (num1 ^ num1 >> 8);
            // Clears the sign bit without rejecting anything, so unlike NextInt this can return
            // int.MaxValue.
            return int.MaxValue & (int)this.StateW;
        }

        internal bool NextBool()
        {
            // A mask of 1 means the buffered word has no bits left, so one full generator step
            // refills BitBuffer and resets the mask to TopBit.
            if (this.BitMask == 1U)
            {
                uint stateX = this.StateX;
                uint num1 = stateX ^ stateX << 11;
                this.StateX = this.StateY;
                this.StateY = this.StateZ;
                this.StateZ = this.StateW;
                this.StateW = this.StateW ^ this.StateW >> 19 ^ (num1 ^ num1 >> 8);
                this.BitBuffer = this.StateW;
                this.BitMask = ByteTableLicenseProvider.TopBit;
                // The result is true when the masked bit is zero, so one generated word serves
                // several calls in a row.
                return ((int)this.BitBuffer & (int)this.BitMask) == 0;
            }
            // Later calls only halve the mask and test the next lower bit, with no generator step,
            // until the mask comes back down to 1.
            this.BitMask = this.BitMask >> 1;
            return ((int)this.BitBuffer & (int)this.BitMask) == 0;
        }
        
        private void EmptyHook()
        {
        }

        private string GetAssemblyAttributeValue(Assembly d, Type e)
        {
            // The catch turns a missing attribute, whose empty array makes index 0 throw, into an
            // empty string instead of an exception.
            try
            {
                if (e == typeof(AssemblyCompanyAttribute))
                    return ((AssemblyCompanyAttribute)d.GetCustomAttributes(e, false)[0]).Company.ToString();
                if (e == typeof(AssemblyCopyrightAttribute))
                    return ((AssemblyCopyrightAttribute)d.GetCustomAttributes(e, false)[0]).Copyright.ToString();
                if (e == typeof(AssemblyDescriptionAttribute))
                    return ((AssemblyDescriptionAttribute)d.GetCustomAttributes(e, false)[0]).Description.ToString();
                if (e == typeof(AssemblyProductAttribute))
                    return ((AssemblyProductAttribute)d.GetCustomAttributes(e, false)[0]).Product.ToString();
                if (e == typeof(AssemblyTitleAttribute))
                    return ((AssemblyTitleAttribute)d.GetCustomAttributes(e, false)[0]).Title.ToString();
                if (e == typeof(AssemblyTrademarkAttribute))
                    return ((AssemblyTrademarkAttribute)d.GetCustomAttributes(e, false)[0]).Trademark.ToString();
                // The version comes from the assembly name rather than an attribute, with two
                // table strings removed from its text before it is returned.
                if (e == typeof(AssemblyVersionAttribute))
                    return d.GetName().Version.ToString().Replace(StringTable.StringLookup.eqv82WI1g(2062), "").Replace(StringTable.StringLookup.eqv82WI1g(2070), "");
                // Passing typeof(Assembly) itself selects the assembly's simple name; any type not
                // listed falls through to an empty string.
                if (e == typeof(Assembly))
                    return d.GetName().Name;
            }
            catch
            {
                return "";
            }
            return "";
        }

        private bool HasAssemblyAttributeValue(Type d, string e)
        {
            // Scans every assembly loaded in the current AppDomain and returns true on the first
            // one whose attribute value matches exactly.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // A per-assembly catch lets assemblies that lack the attribute be skipped without
                // ending the scan.
                try
                {
                    if (d == typeof(AssemblyCompanyAttribute) && ((AssemblyCompanyAttribute)assembly.GetCustomAttributes(d, false)[0]).Company.ToString() == e)
                        return true;
                    if (d == typeof(AssemblyCopyrightAttribute) && ((AssemblyCopyrightAttribute)assembly.GetCustomAttributes(d, false)[0]).Copyright.ToString() == e)
                        return true;
                    if (d == typeof(AssemblyDescriptionAttribute) && ((AssemblyDescriptionAttribute)assembly.GetCustomAttributes(d, false)[0]).Description.ToString() == e)
                        return true;
                    if (d == typeof(AssemblyProductAttribute) && ((AssemblyProductAttribute)assembly.GetCustomAttributes(d, false)[0]).Product.ToString() == e)
                        return true;
                    if (d == typeof(AssemblyTitleAttribute) && ((AssemblyTitleAttribute)assembly.GetCustomAttributes(d, false)[0]).Title.ToString() == e)
                        return true;
                    if (d == typeof(AssemblyTrademarkAttribute) && ((AssemblyTrademarkAttribute)assembly.GetCustomAttributes(d, false)[0]).Trademark.ToString() == e)
                        return true;
                    // Both sides have the same table strings removed, so the two versions are
                    // compared in one normalized form.
                    if (d == typeof(AssemblyVersionAttribute) && assembly.GetName().Version.ToString().Replace(StringTable.StringLookup.eqv82WI1g(2076), "").Replace(StringTable.StringLookup.eqv82WI1g(2084), "") == e.Replace(StringTable.StringLookup.eqv82WI1g(2090), "").Replace(StringTable.StringLookup.eqv82WI1g(2098), ""))
                        return true;
                    if (d == typeof(Assembly) && assembly.GetName().Name.ToString() == e)
                        return true;
                }
                catch
                {
                }
            }
            return false;
        }

        internal static bool IsTamperDetected()
        {
            return false;
        }
        
        internal static void ShowMessage(string message)
        {
            try
            {
                try
                {
                    // The lookup finds the handler by the full name of an attribute type, with no
                    // compile-time reference. The first type in the marker assembly that carries
                    // that attribute receives the message.
                    Type[] allTypes = typeof(MdmSO5BhjI).Assembly.GetTypes();
                    for (int i = 0; i < allTypes.Length; i++)
                    {
                        object[] customAttributes = allTypes[i].GetCustomAttributes(false);
                        for (int j = 0; j < customAttributes.Length; j++)
                        {
                            if (customAttributes[j].GetType().FullName == "eBvYFIcjqZiAcfUZud.emvCRGFURNWABkMHDf")
                            {
                                // A null target with InvokeMethod calls a static method of that
                                // type, named by the table string, passing the message as its only
                                // argument.
                                allTypes[i].InvokeMember(StringTable.StringLookup.eqv82WI1g(2104), BindingFlags.InvokeMethod, null, null, new object[] { message });
                                return;
                            }
                        }
                    }
                }
                catch { }

                // Reached when no attributed type exists or its invocation threw; it falls back to
                // a standard message box.
                try
                {
                    System.Windows.Forms.MessageBox.Show(message);
                }
                catch
                {
                    // If even the message box fails, as it can in a process without a UI, the
                    // message is wrapped in table text and passed to LogError.
                    ByteTableLicenseProvider.LogError(StringTable.StringLookup.eqv82WI1g(2130) + message + StringTable.StringLookup.eqv82WI1g(2210));
                }
            }
            catch
            {
            }
        }

        internal static void LogError(string d)
        {
        }

        private static string GetExecutablePath()
        {
            try
            {
                // The result is cached in a static, so the lookup runs once. A failed lookup
                // leaves the cache null, and the next call tries again.
                if (ByteTableLicenseProvider.CachedExecutablePath == null)
                {
                    Assembly entryAssembly = Assembly.GetEntryAssembly();
                    // The entry assembly is null when managed code is hosted by an unmanaged
                    // process, so the native module path is used instead.
                    if (entryAssembly == (Assembly)null)
                    {
                        try
                        {
                            StringBuilder stringBuilder = new StringBuilder(260);
                            // GetModuleFileName with a zero handle returns the file of the current
                            // process's executable; 260 characters matches MAX_PATH.
                            ByteTableLicenseProvider.GetModuleFileName(IntPtr.Zero, stringBuilder, stringBuilder.Capacity);
                            ByteTableLicenseProvider.CachedExecutablePath = Path.GetFullPath(stringBuilder.ToString());
                        }
                        catch
                        {
                            string escapedCodeBase = entryAssembly.EscapedCodeBase;
                            Uri uri = new Uri(escapedCodeBase);
                            ByteTableLicenseProvider.CachedExecutablePath = !(uri.Scheme == StringTable.StringLookup.eqv82WI1g(2240)) ? uri.ToString() : ByteTableLicenseProvider.UriToLocalPath(escapedCodeBase);
                        }
                    }
                    else
                    {
                        string escapedCodeBase = entryAssembly.EscapedCodeBase;
                        Uri uri = new Uri(escapedCodeBase);
                        // A code base whose scheme matches the table string becomes a local path;
                        // any other scheme keeps the full URI text.
                        ByteTableLicenseProvider.CachedExecutablePath = !(uri.Scheme == StringTable.StringLookup.eqv82WI1g(2252)) ? uri.ToString() : ByteTableLicenseProvider.UriToLocalPath(escapedCodeBase);
                    }
                }
                return ByteTableLicenseProvider.CachedExecutablePath;
            }
            catch
            {
                // Any failure yields an empty string rather than an exception.
                return "";
            }
        }

        internal static string UriToLocalPath(string d)
        {
            Uri uri = new Uri(d);
            // Uri.LocalPath drops everything after a '#', so the fragment is appended again to
            // keep file names that contain that character.
            return uri.LocalPath + uri.Fragment;
        }

        internal static string GetMachineCode(bool d, bool e, bool u, bool v, bool w, bool x)
        {
            bool lockTaken = false;
            string result;
            try
            {
                // Calls are serialized on HashLock, so concurrent callers do not overlap while
                // building a code.
                Monitor.Enter(ByteTableLicenseProvider.HashLock, ref lockTaken);
                string text = "";
                MD5 md = new MD5CryptoServiceProvider();
                byte[] array;
                byte[] array2;
                byte[] array3;
                byte[] array4;
                byte[] array5;
                byte[] array6;
                byte[] array7;
                byte[] array8;
                byte[] array9;
                byte[] array10;
                byte[] array11;
                // The code is built from six segments in the order w, d, e, u, v, x, which is not
                // the parameter order. Each enabled flag hashes one hardware identifier as UTF-16
                // with MD5 and appends two of its bytes, formatted with table strings.
                if (w)
                {
                    array = md.ComputeHash(Encoding.Unicode.GetBytes(ByteTableLicenseProvider.GetSystemInfoId()));
                    text = array[3].ToString(StringTable.StringLookup.eqv82WI1g(2264));
                    text = text + array[11].ToString(StringTable.StringLookup.eqv82WI1g(2272)) + StringTable.StringLookup.eqv82WI1g(2280);
                }
                else
                {
                    // With w off, the code starts from a fixed table string instead of a hash, so
                    // later disabled segments have something to hash.
                    text = StringTable.StringLookup.eqv82WI1g(2286);
                }
                if (d)
                {
                    array2 = md.ComputeHash(Encoding.Unicode.GetBytes(ByteTableLicenseProvider.GetManagementSerial()));
                    text += array2[3].ToString(StringTable.StringLookup.eqv82WI1g(2300));
                    text = text + array2[11].ToString(StringTable.StringLookup.eqv82WI1g(2308)) + StringTable.StringLookup.eqv82WI1g(2316);
                }
                else
                {
                    // A disabled segment hashes the text built so far and uses other byte
                    // positions. With every flag off, the code depends only on table strings and
                    // is the same on every machine.
                    array3 = md.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array3[6].ToString(StringTable.StringLookup.eqv82WI1g(2322));
                    text = text + array3[7].ToString(StringTable.StringLookup.eqv82WI1g(2330)) + StringTable.StringLookup.eqv82WI1g(2338);
                }
                // Segment order matters: each fallback hashes all preceding text, so turning any
                // earlier flag on or off changes every later fallback segment.
                if (e)
                {
                    array4 = md.ComputeHash(Encoding.Unicode.GetBytes(ByteTableLicenseProvider.GetMacAddress()));
                    text += array4[3].ToString(StringTable.StringLookup.eqv82WI1g(2344));
                    text = text + array4[11].ToString(StringTable.StringLookup.eqv82WI1g(2352)) + StringTable.StringLookup.eqv82WI1g(2360);
                }
                else
                {
                    array5 = md.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array5[15].ToString(StringTable.StringLookup.eqv82WI1g(2366));
                    text = text + array5[7].ToString(StringTable.StringLookup.eqv82WI1g(2374)) + StringTable.StringLookup.eqv82WI1g(2382);
                }
                if (u)
                {
                    array6 = md.ComputeHash(Encoding.Unicode.GetBytes(ByteTableLicenseProvider.expK40byv()));
                    text += array6[3].ToString(StringTable.StringLookup.eqv82WI1g(2388));
                    text = text + array6[11].ToString(StringTable.StringLookup.eqv82WI1g(2396)) + StringTable.StringLookup.eqv82WI1g(2404);
                }
                else
                {
                    array7 = md.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array7[2].ToString(StringTable.StringLookup.eqv82WI1g(2410));
                    text = text + array7[14].ToString(StringTable.StringLookup.eqv82WI1g(2418)) + StringTable.StringLookup.eqv82WI1g(2426);
                }
                if (v)
                {
                    array8 = md.ComputeHash(Encoding.Unicode.GetBytes(ByteTableLicenseProvider.GetDeviceId()));
                    text += array8[3].ToString(StringTable.StringLookup.eqv82WI1g(2432));
                    text = text + array8[11].ToString(StringTable.StringLookup.eqv82WI1g(2440)) + StringTable.StringLookup.eqv82WI1g(2448);
                }
                else
                {
                    array9 = md.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array9[1].ToString(StringTable.StringLookup.eqv82WI1g(2454));
                    text = text + array9[9].ToString(StringTable.StringLookup.eqv82WI1g(2462)) + StringTable.StringLookup.eqv82WI1g(2470);
                }
                // The last segment, like the first five, appends two formatted bytes but adds no
                // trailing separator, so the code does not end with one.
                if (x)
                {
                    array10 = md.ComputeHash(Encoding.Unicode.GetBytes(ByteTableLicenseProvider.GetWmiIdentifier()));
                    text += array10[3].ToString(StringTable.StringLookup.eqv82WI1g(2476));
                    text += array10[11].ToString(StringTable.StringLookup.eqv82WI1g(2484));
                }
                else
                {
                    array11 = md.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array11[6].ToString(StringTable.StringLookup.eqv82WI1g(2492));
                    text += array11[8].ToString(StringTable.StringLookup.eqv82WI1g(2500));
                }
                result = text;
            }
            finally
            {
                // The lock is released only if it was taken, which keeps the return path correct
                // when an identifier lookup throws.
                if (lockTaken)
                {
                    Monitor.Exit(ByteTableLicenseProvider.HashLock);
                }
            }
            return result;
        }
    }
}
