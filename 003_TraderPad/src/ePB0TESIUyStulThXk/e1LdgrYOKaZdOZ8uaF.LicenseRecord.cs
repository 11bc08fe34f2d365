/*
 * Wraps small framework calls (process lookup, date comparison, symmetric encryption, Unicode
 * encoding, Base64) in non-inlined static helpers that take and return plain objects, so every
 * caller must pass the exact runtime type each one casts to. A nested settings object holds
 * default values and checks a byte blob by splitting it into an IV and a key. LicenseStrings fills
 * its key names from the string table once, in its static constructor, before any member is used.
 * LicenseRecord turns its fields into key and value text, encrypts that with Rijndael in CBC mode
 * and returns Base64; Load reverses this with the same key and IV.
 */
namespace ePB0TESIUyStulThXk
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    using e2rUp6TJM8DlbQfiat;

    #endregion

    internal partial class e1LdgrYOKaZdOZ8uaF : LicenseProvider
    {
        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InvokeHandler(object handler)
        {
            ((ejeWRPmFBXXEXv0PC0) handler).eJ4G3v2Rn();
        }

        /// <summary>
        /// Casts straight to Process, so any other argument throws InvalidCastException rather than
        /// returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessName(object process)
        {
            return ((Process) process).ProcessName;
        }

        /// <summary>
        /// Returns a Process[] boxed as object; when no process has that name the array is empty,
        /// not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessesByName(object name)
        {
            return Process.GetProcessesByName((string) name);
        }

        /// <summary>
        /// Math.Abs throws OverflowException for int.MinValue, because its positive value does not
        /// fit in an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AbsoluteValue(int value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Returns a negative number, zero or a positive number; DateTime.Compare looks only at
        /// ticks, so two values of different Kind that share a tick count compare as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareDates(DateTime first, DateTime second)
        {
            return DateTime.Compare(first, second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsOnOrAfter(DateTime first, DateTime second)
        {
            // Equal values count as on or after, so a date that matches the bound returns true.
            return (first >= second);
        }

        internal static bool ReturnTrue()
        {
            return true;
        }

        internal static bool ReturnFalse()
        {
            return false;
        }

        /// <summary>
        /// Mode must be set before CreateEncryptor is called, because the transform takes the mode
        /// at creation and later changes don't reach it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCipherMode(object algorithm, CipherMode mode)
        {
            ((SymmetricAlgorithm) algorithm).Mode = mode;
        }

        /// <summary>
        /// Key and IV must be lengths the algorithm accepts (for Rijndael, a 16-byte IV and a 16,
        /// 24 or 32-byte key); other lengths throw CryptographicException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateEncryptor(object algorithm, object key, object iv)
        {
            return ((SymmetricAlgorithm) algorithm).CreateEncryptor((byte[]) key, (byte[]) iv);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character, the same encoding
            // LicenseRecord uses on both sides.
            return Encoding.Unicode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBytes(object encoding, object text)
        {
            return ((Encoding) encoding).GetBytes((string) text);
        }

        /// <summary>
        /// When the stream is a CryptoStream, bytes are only transformed in whole blocks, so output
        /// may lag input until FlushFinalBlock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteToStream(object stream, object buffer, int offset, int count)
        {
            ((Stream) stream).Write((byte[]) buffer, offset, count);
        }

        /// <summary>
        /// Pads and writes the last block; it must come before StreamToArray or the output misses
        /// its final block, and a second call on the same stream throws NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushFinalBlock(object stream)
        {
            ((CryptoStream) stream).FlushFinalBlock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StreamToArray(object stream)
        {
            // MemoryStream.ToArray still works after the stream is closed, so the order of this
            // call and CloseStream doesn't matter.
            return ((MemoryStream) stream).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            ((Stream) stream).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64(object data)
        {
            // The Base64 text is four characters for every three bytes, rounded up; for example,
            // 32 bytes give 44 characters.
            return Convert.ToBase64String((byte[]) data);
        }

        /// <summary>
        /// Returns a constant, like ReturnTrue; nothing here reads any state.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        // Nested Types
        private partial class eaRcMjl8dDA2GcYaOg
        {
            // Fields
            internal bool Flag17;
            /// <summary>
            /// Bool fields without an initialiser start false, while the Option fields below start
            /// true, so a fresh instance has every Flag off and every Option on.
            /// </summary>
            internal bool Flag01;
            internal bool Flag18;
            internal bool Flag14;
            internal bool Flag16;
            internal bool Flag19;
            internal bool Flag20;
            internal bool Option14 = true;
            internal bool Option17 = true;
            internal string Text09 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xcc3c);
            internal string Text10 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xcd4a);
            internal string Text11 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xcdf8);
            internal string Text12 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xcf46);
            internal string Text13 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xcf7c);
            /// <summary>
            /// Text14, Text01, Text02 and Text03 start as empty strings, never null, so string
            /// calls on them need no null check until something assigns them.
            /// </summary>
            internal string Text14 = "";
            internal string Text15 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xd01e);
            internal int Number07 = 60;
            internal int Number08 = 1;
            internal int Number06 = 10;
            internal int Number05 = 20;
            internal bool Option07 = true;
            internal bool Option08 = true;
            internal bool Option09 = true;
            internal bool Option10 = true;
            internal bool Option11 = true;
            internal bool Option12 = true;
            internal bool Option13 = true;
            internal bool Option15 = true;
            internal bool Option16 = true;
            internal string Text01 = "";
            internal bool Flag15;
            internal bool Option06 = true;
            internal bool Flag12;
            internal bool Flag02;
            internal bool Flag13;
            internal bool Flag04;
            internal bool Flag10;
            internal bool Option01 = true;
            internal bool Option03 = true;
            internal string Text02 = "";
            internal bool Option04 = true;
            internal string Text03 = "";
            internal bool Option05 = true;
            internal bool Option02 = true;
            internal bool Flag09;
            internal bool Flag05;
            internal bool Flag07;
            internal string Text04 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xc868);
            internal bool Flag08;
            internal int Number04 = 31;
            /// <summary>
            /// Set once per instance to the full current time plus one day, time of day included,
            /// unlike LicenseRecord's dates, which start at midnight.
            /// </summary>
            internal DateTime NextDate = DateTime.Now.AddDays(1.0);
            /// <summary>
            /// Reading LicenseStrings.DefaultValue here runs the LicenseStrings static constructor
            /// first, so the value is always filled in by then.
            /// </summary>
            internal string Text05 = LicenseStrings.DefaultValue;
            /// <summary>
            /// Table and Items start empty but never null, so callers can add to them straight
            /// away.
            /// </summary>
            internal Hashtable Table = new Hashtable();
            internal ArrayList Items = new ArrayList();
            internal bool Flag03;
            internal bool Flag06;
            internal bool Flag11;
            internal int Number01;
            internal int Number03 = 5;
            internal string Text08 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xca90);
            internal string Text07 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xc9b2);
            internal int Number02 = 28;
            internal string Text06 =
                erdrg8r7JKZytuAh5F.eqv82WI1g(0xc87a);

            // Methods
            internal bool Verify(byte[] data)
            {
                // Expected layout: a 4-byte little-endian count, then that many IV bytes, then the
                // key in every byte that is left.
                try
                {
                    MemoryStream s = new MemoryStream(data);
                    BinaryReader reader = new BinaryReader(s);
                    s.Position = 0L;
                    // Data shorter than four bytes makes ReadInt32 throw EndOfStreamException, and
                    // null data throws when the stream is built; both end in the catch and give
                    // false.
                    int count = reader.ReadInt32();
                    // ReadBytes returns fewer bytes than asked when the data runs out, so
                    // iv.Length, not count, is used for the key length below.
                    byte[] iv = reader.ReadBytes(count);
                    // Key length is the total minus the 4-byte count minus the IV; for a 100-byte
                    // blob whose count is 16, the IV is 16 bytes and the key is 100 - 4 - 16 = 80
                    // bytes.
                    byte[] key = reader.ReadBytes((int) (s.Length - 4L - iv.Length));
                    reader.Close();
                    // The key and IV sliced from the blob are passed with a table string run
                    // through ebB1ev4PQ, and the boolean from eNwX4NUJK is returned as is.
                    if (e1LdgrYOKaZdOZ8uaF.eNwX4NUJK(
                        e1LdgrYOKaZdOZ8uaF.ebB1ev4PQ(
                            erdrg8r7JKZytuAh5F.eqv82WI1g(0xd034)),
                        key, iv))
                    {
                        return true;
                    }
                    return false;
                }
                catch
                {
                    // Every exception, from reading or from the check, becomes false, so a caller
                    // can't tell a malformed blob from one that fails the check.
                    return false;
                }
            }
        }

        /// <summary>
        /// All fields are static and set once by the static constructor on first access; none is
        /// assigned anywhere else in this code.
        /// </summary>
        internal class LicenseStrings
        {
            // Fields
            internal static string Entry01;
            internal static string Entry02;
            internal static string Entry03;
            internal static string Entry04;
            internal static string Entry05;
            internal static string Entry06;
            internal static string Entry07;
            internal static string Entry08;
            internal static string Entry09;
            internal static string Entry10;
            internal static string Entry11;
            internal static string Entry12;
            internal static string DefaultValue;
            internal static string Entry14;
            internal static string Entry15;
            internal static string Entry16;
            internal static string Entry17;
            internal static string Entry18;
            internal static string Entry19;
            internal static string Entry20;
            internal static string Entry21;
            internal static string Entry22;
            internal static string Entry23;
            internal static string Entry24;
            internal static string Entry25;
            internal static string FirstNumberKey;
            internal static string SecondNumberKey;
            internal static string CountKey;
            internal static string ThirdNumberKey;
            internal static string LongValueKey;
            internal static string StartDateKey;
            internal static string EndDateKey;
            internal static string TextKey;
            internal static string LimitDateKey;
            internal static string FlagKey;
            internal static string Entry36;
            internal static string Entry37;

            // Methods
            static LicenseStrings()
            {
                // Each entry is read from the string table by its offset; the keys set further
                // down are what LicenseRecord writes and compares, so changing one stops older
                // records from loading.
                Entry01 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc42c);
                Entry02 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc45a);
                Entry03 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc46a);
                Entry04 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc49c);
                Entry05 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc4c4);
                Entry06 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc4e4);
                Entry07 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc50a);
                Entry08 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc534);
                Entry09 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc55e);
                Entry10 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc584);
                Entry11 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc5aa);
                Entry12 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc5d8);
                DefaultValue =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc5fa);
                Entry14 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc638);
                Entry15 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc658);
                Entry16 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc672);
                Entry17 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc690);
                Entry18 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc6a8);
                Entry19 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc6ce);
                Entry20 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc6ee);
                Entry21 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc718);
                Entry22 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc73c);
                Entry23 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc762);
                Entry24 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc784);
                Entry25 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7a8);
                // FirstNumberKey through FlagKey name the ten pairs in a LicenseRecord text; Load
                // matches them with exact, case-sensitive string equality.
                FirstNumberKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7c4);
                SecondNumberKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7ca);
                CountKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7d0);
                ThirdNumberKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7d6);
                LongValueKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7dc);
                StartDateKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7e2);
                EndDateKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7e8);
                TextKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7ee);
                LimitDateKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7f4);
                FlagKey =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc7fa);
                Entry36 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc800);
                Entry37 =
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc808);
            }
        }

        /// <summary>
        /// Fields hold the decoded values; Load overwrites only the fields whose keys it finds, and
        /// Save always writes all ten in a fixed order.
        /// </summary>
        internal class LicenseRecord
        {
            // Fields
            internal int FirstNumber;
            internal int SecondNumber;

            internal ulong LongValue;

            internal int ThirdNumber;
            internal bool Flag;
            /// <summary>
            /// StartDate and EndDate default to today at midnight, built from the year, month and
            /// day so the time of day is dropped.
            /// </summary>
            internal DateTime StartDate = new DateTime(DateTime.Now.Year,
                                                       DateTime.Now.Month,
                                                       DateTime.Now.Day);
            internal DateTime EndDate = new DateTime(DateTime.Now.Year,
                                                     DateTime.Now.Month,
                                                     DateTime.Now.Day);
            /// <summary>
            /// 0x6a4 is 1700, so LimitDate defaults to the first of January, 1700.
            /// </summary>
            internal DateTime LimitDate = new DateTime(0x6a4, 1, 1);
            /// <summary>
            /// Count starts at 1, not 0, so a loaded text without a CountKey pair leaves it at 1.
            /// </summary>
            internal int Count = 1;
            internal string Text = "";
            /// <summary>
            /// Working text for Save and the Append methods; once Save returns it holds the Base64
            /// result, not the plain text.
            /// </summary>
            private string buffer = "";

            // Methods
            internal bool Load(string text, byte[] key, byte[] iv)
            {
                // This line and the decryption below are outside the try, so bad Base64 throws
                // FormatException and a wrong key or bad padding throws CryptographicException to
                // the caller instead of returning false.
                byte[] p = Convert.FromBase64String(text);
                RijndaelManaged mys = new RijndaelManaged();
                // Key and IV must be the same pair given to Save; RijndaelManaged's default PKCS7
                // padding is removed by FlushFinalBlock.
                mys.Mode = CipherMode.CBC;
                ICryptoTransform o1 = mys.CreateDecryptor(key, iv);
                MemoryStream stream = new MemoryStream();
                CryptoStream os = new CryptoStream(stream, o1, CryptoStreamMode.Write);
                os.Write(p, 0, p.Length);
                os.FlushFinalBlock();
                byte[] buffer = stream.ToArray();
                stream.Close();
                os.Close();
                // Decodes with UTF-16, matching the Encoding.Unicode that Save uses; another
                // encoding here would produce wrong text.
                text = Encoding.Unicode.GetString(buffer, 0, buffer.Length);
                try
                {
                    // Splitting on '|' gives alternating key and value parts, so a value that
                    // holds '|' shifts every pair after it.
                    string[] strArray = text.Split(new char[]
                    {
                        '|'
                    });
                    // Only whole pairs are read: 21 parts give 10 pairs and the last part is
                    // ignored. Keys it doesn't know are skipped, and a repeated key keeps its last
                    // value.
                    for (int idx = 0; idx < (strArray.Length/2); idx = idx + 1)
                    {
                        if (strArray[idx*2] ==
                            LicenseStrings.FirstNumberKey)
                        {
                            this.FirstNumber = this.ParseInt(strArray[idx*2 + 1]);
                        }
                        else if (strArray[idx*2] ==
                                 LicenseStrings.SecondNumberKey)
                        {
                            this.SecondNumber = this.ParseInt(strArray[idx*2 + 1]);
                        }
                        else if (strArray[idx*2] ==
                                 LicenseStrings.CountKey)
                        {
                            this.Count = this.ParseInt(strArray[idx*2 + 1]);
                        }
                        else if (strArray[idx*2] ==
                                 LicenseStrings.ThirdNumberKey)
                        {
                            this.ThirdNumber = this.ParseInt(strArray[idx*2 + 1]);
                        }
                        else if (strArray[idx*2] ==
                                 LicenseStrings.LongValueKey)
                        {
                            this.LongValue = this.ParseULong(strArray[idx*2 + 1]);
                        }
                        else if (strArray[idx*2] ==
                                 LicenseStrings.StartDateKey)
                        {
                            this.StartDate = this.ParseDate(strArray[idx*2 + 1]);
                        }
                        else if (strArray[idx*2] ==
                                 LicenseStrings.EndDateKey)
                        {
                            this.EndDate = this.ParseDate(strArray[idx*2 + 1]);
                        }
                        else if (strArray[idx*2] ==
                                 LicenseStrings.LimitDateKey)
                        {
                            this.LimitDate = this.ParseDate(strArray[idx*2 + 1]);
                        }
                        else if (strArray[idx*2] ==
                                 LicenseStrings.FlagKey)
                        {
                            this.Flag = this.ParseBool(strArray[idx*2 + 1]);
                        }
                        else if (strArray[idx*2] ==
                                 LicenseStrings.TextKey)
                        {
                            this.Text = strArray[idx*2 + 1];
                        }
                    }
                }
                catch
                {
                    // A parse error ends the loop here, but fields set by earlier pairs keep their
                    // new values, so a false result can leave the record half updated.
                    return false;
                }
                return true;
            }

            internal bool ParseBool(string value)
            {
                // True only for an exact match with one table string; every other value, the one
                // Save writes for false included, gives false.
                if (value ==
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc80e))
                {
                    return true;
                }
                return false;
            }

            internal int ParseInt(string value)
            {
                // Convert.ToInt32 turns null into 0, throws FormatException on text that isn't a
                // number and OverflowException beyond the int range.
                return Convert.ToInt32(value);
            }

            internal ulong ParseULong(string value)
            {
                // A negative number throws OverflowException, because ulong has no sign.
                return Convert.ToUInt64(value);
            }

            internal DateTime ParseDate(string value)
            {
                // Fixed width: characters 0-3 are the year, 4-5 the month and 6-7 the day; extra
                // characters are ignored, and text shorter than eight throws
                // ArgumentOutOfRangeException.
                string s = value.Substring(0, 4);
                string month = value.Substring(4, 2);
                string str3 = value.Substring(6, 2);
                // An impossible month or day, such as month 13, makes the DateTime constructor
                // throw ArgumentOutOfRangeException, which Load catches and reports as false.
                return new DateTime(Convert.ToInt32(s), Convert.ToInt32(month), Convert.ToInt32(str3));
            }

            internal string Save(byte[] key, byte[] iv)
            {
                // Clearing the buffer first means AppendKey adds no separator before the first
                // key, so the text starts with FirstNumberKey.
                this.buffer = "";
                this.AppendKey(LicenseStrings.FirstNumberKey);
                this.AppendValue(this.FirstNumber);
                this.AppendKey(LicenseStrings.SecondNumberKey);
                this.AppendValue(this.SecondNumber);
                this.AppendKey(LicenseStrings.CountKey);
                this.AppendValue(this.Count);
                this.AppendKey(LicenseStrings.ThirdNumberKey);
                this.AppendValue(this.ThirdNumber);
                this.AppendKey(LicenseStrings.LongValueKey);
                this.AppendValue((object) this.LongValue);
                this.AppendKey(LicenseStrings.StartDateKey);
                this.AppendValue(this.StartDate);
                this.AppendKey(LicenseStrings.EndDateKey);
                this.AppendValue(this.EndDate);
                this.AppendKey(LicenseStrings.LimitDateKey);
                this.AppendValue(this.LimitDate);
                this.AppendKey(LicenseStrings.FlagKey);
                this.AppendValue(this.Flag);
                this.AppendKey(LicenseStrings.TextKey);
                this.AppendValue(this.Text);
                // Encoded as UTF-16 so that Load's Encoding.Unicode.GetString turns the decrypted
                // bytes back into the same text.
                byte[] bytes = Encoding.Unicode.GetBytes(this.buffer);
                RijndaelManaged mys = new RijndaelManaged();
                mys.Mode = CipherMode.CBC;
                // A new RijndaelManaged is made on every call; only the caller's key and IV decide
                // the ciphertext, and Load needs that same pair.
                ICryptoTransform o = mys.CreateEncryptor(key, iv);
                MemoryStream stream = new MemoryStream();
                CryptoStream os = new CryptoStream(stream, o, CryptoStreamMode.Write);
                os.Write(bytes, 0, bytes.Length);
                os.FlushFinalBlock();
                byte[] buffer2 = stream.ToArray();
                stream.Close();
                os.Close();
                // Stored in buffer and returned, so the plain key and value text is gone once Save
                // finishes.
                this.buffer = Convert.ToBase64String(buffer2);
                return this.buffer;
            }

            internal void AppendKey(string name)
            {
                // The separator is only added between pairs; the empty buffer that Save starts
                // with decides which key is first.
                if ((this.buffer.Length > 0))
                {
                    this.buffer +=
                        erdrg8r7JKZytuAh5F.eqv82WI1g(
                            0xc814);
                }
                this.buffer += name;
            }

            /// <summary>
            /// Always adds the value separator, then formats the value by its runtime type; the
            /// first type that matches returns.
            /// </summary>
            internal void AppendValue(object value)
            {
                this.buffer +=
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc81a);
                if ((value is int))
                {
                    this.buffer += ((int) value).ToString();
                    return;
                }
                if ((value is DateTime))
                {
                    // Year, month and day are each formatted with a table format string; ParseDate
                    // reads exactly 4, 2 and 2 characters, so the formats must give those widths.
                    this.buffer = (((this.buffer +
                                     ((DateTime)
                                      value).Year.ToString(
                                          erdrg8r7JKZytuAh5F.eqv82WI1g(
                                              0xc820))) +
                                    ((DateTime) value).Month.ToString(
                                        erdrg8r7JKZytuAh5F.eqv82WI1g(0xc828)))
                                   +
                                   ((DateTime) value).Day.ToString(
                                       erdrg8r7JKZytuAh5F.eqv82WI1g(0xc830)));
                    return;
                }
                if ((value is ulong))
                {
                    this.buffer += ((ulong) value).ToString();
                    return;
                }
                // Strings go in unchanged; since Load splits on '|', a Text holding that character
                // is not read back whole.
                if ((value is string))
                {
                    this.buffer += value.ToString();
                    return;
                }
                if ((value is bool))
                {
                    // Each bool is written as one of two table strings, and ParseBool treats only
                    // one exact string as true.
                    if ((bool) value)
                    {
                        this.buffer +=
                            erdrg8r7JKZytuAh5F.eqv82WI1g(
                                0xc838);
                        return;
                    }
                    this.buffer +=
                        erdrg8r7JKZytuAh5F.eqv82WI1g(
                            0xc83e);
                    return;
                }
                // Any other type throws, for example a long; Save only passes int, ulong,
                // DateTime, bool and string, so this is reached only by other callers.
                throw new Exception(
                    erdrg8r7JKZytuAh5F.eqv82WI1g(
                        0xc844));
            }
        }
    }
}
