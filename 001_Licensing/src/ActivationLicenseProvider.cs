/*
 * Holds the licence record and settings for ActivationLicenseProvider, plus thin wrappers over
 * process, date, crypto and stream calls that take and return object. LicenseContext writes its
 * fields as alternating key and value text through AppendKey and AppendValue. It encrypts that
 * UTF-16 text with Rijndael in CBC mode and returns it as Base64, and DecryptAndParse runs the
 * same steps backwards and copies recognised pairs back into the fields. Both directions must be
 * given the same key and IV. Key names, separators and format strings all come from
 * ResourceStrings.StringTable, so writer and reader agree only while those entries stay unchanged.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Management;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace Licensing
{
    // // 使用LicenseProvider组件基本类，如果希望提供更多功能，请参照 http://msdn2.microsoft.com/en-us/library/system.componentmodel.licenseprovider(VS.80).aspx
    internal partial class ActivationLicenseProvider : LicenseProvider  // 指定组件类派生于LicenseProvider类
    {
        /// <summary>
        /// Each Invoke wrapper casts its single object argument to the target type before calling,
        /// so any other type throws InvalidCastException and the call never runs; the void(object)
        /// shape fits delegates that pass one state object.
        /// </summary>
        internal static void InvokeValidationTask(object ep_obj)
        {
            ((CountChecker)ep_obj).ReleaseInstance();
        }

        internal static void InvokeRetryTask(object ep_obj)
        {
            ((LicenseRecord)ep_obj).Dispose3();
        }

        internal static void InvokeShutdownTask(object ep_obj)
        {
            ((DayCountChecker)ep_obj).ReleaseInstance();
        }

        /// <summary>
        /// The name is returned boxed as object; Process.ProcessName carries no file extension.
        /// </summary>
        internal static object GetProcessName(object ep_process)
        {
            return ((Process)ep_process).ProcessName;
        }

        /// <summary>
        /// The result is a Process array boxed as object, empty rather than null when no process
        /// has that name.
        /// </summary>
        internal static object GetProcessesByName(object ep_name)
        {
            return Process.GetProcessesByName((string)ep_name);
        }

        /// <summary>
        /// Math.Abs throws OverflowException for int.MinValue because its positive value does not
        /// fit in an int; every other input returns its magnitude.
        /// </summary>
        internal static int AbsoluteValue(int ep_value)
        {
            return Math.Abs(ep_value);
        }

        /// <summary>
        /// Negative when the first date is earlier, zero when equal, positive when later; only
        /// ticks are compared, not DateTimeKind.
        /// </summary>
        internal static int CompareDates(DateTime ep_first, DateTime ep_second)
        {
            return DateTime.Compare(ep_first, ep_second);
        }

        /// <summary>
        /// Equal dates give true, unlike a strict comparison.
        /// </summary>
        internal static bool IsOnOrAfter(DateTime ep_first, DateTime ep_second)
        {
            return ep_first >= ep_second;
        }

        /// <summary>
        /// Gives a fixed result through a method call rather than a literal.
        /// </summary>
        internal static bool ReturnsTrue()
        {
            return true;
        }

        internal static bool ReturnsFalse()
        {
            return false;
        }

        /// <summary>
        /// These crypto and stream wrappers split EncryptPayload's steps into single calls, and
        /// they need the same order: set the mode, create the encryptor, write, call
        /// FlushFinalBlock, then read the memory stream.
        /// </summary>
        internal static void SetCipherMode(object ep_algorithm, CipherMode ep_mode)
        {
            ((SymmetricAlgorithm)ep_algorithm).Mode = ep_mode;
        }

        internal static object CreateEncryptor2(object ep_algorithm, object ep_key, object ep_iv)
        {
            return ((SymmetricAlgorithm)ep_algorithm).CreateEncryptor((byte[])ep_key, (byte[])ep_iv);
        }

        internal static object GetUnicodeEncoding()
        {
            return Encoding.Unicode;
        }

        internal static object EncodeToBytes(object ep_encoding, object ep_text)
        {
            return ((Encoding)ep_encoding).GetBytes((string)ep_text);
        }

        internal static void WriteStreamBytes(object ep_stream, object ep_buffer, int ep_offset, int ep_count)
        {
            ((Stream)ep_stream).Write((byte[])ep_buffer, ep_offset, ep_count);
        }

        /// <summary>
        /// Must run before MemoryStreamToArray, because the last padded block reaches the inner
        /// stream only here.
        /// </summary>
        internal static void FlushCryptoStream2(object ep_stream)
        {
            ((CryptoStream)ep_stream).FlushFinalBlock();
        }

        /// <summary>
        /// ToArray copies the whole contents and still works after the stream has been closed.
        /// </summary>
        internal static object MemoryStreamToArray(object ep_stream)
        {
            return ((MemoryStream)ep_stream).ToArray();
        }

        internal static void CloseStream(object ep_stream)
        {
            ((Stream)ep_stream).Close();
        }

        /// <summary>
        /// A null array throws ArgumentNullException.
        /// </summary>
        internal static object ToBase642(object ep_buffer)
        {
            return Convert.ToBase64String((byte[])ep_buffer);
        }

        internal static bool ReturnsTrueAgain()
        {
            return true;
        }

        internal static bool ReturnsFalseAgain()
        {
            return false;
        }

        /// <summary>
        /// Strings read from the resource table the first time LicenseKeys is touched;
        /// DecryptAndParse matches payload keys against them by exact, case-sensitive equality.
        /// </summary>
        internal class LicenseKeys
        {
            internal static string SignatureKey = ResourceStrings.StringTable.GetString(9142);
            internal static string TrueValue = ResourceStrings.StringTable.GetString(9188);
            internal static string PayloadFormatKey = ResourceStrings.StringTable.GetString(9204);
            internal static string HardwareHashKey = ResourceStrings.StringTable.GetString(9254);
            internal static string DateFormatText = ResourceStrings.StringTable.GetString(9294);
            internal static string PayloadSeparator = ResourceStrings.StringTable.GetString(9326);
            internal static string KeySeparator = ResourceStrings.StringTable.GetString(9364);
            internal static string ValueSeparator = ResourceStrings.StringTable.GetString(9406);
            internal static string CreatedDateKey = ResourceStrings.StringTable.GetString(9448);
            internal static string RenewalDateKey = ResourceStrings.StringTable.GetString(9486);
            internal static string LastSeenKey = ResourceStrings.StringTable.GetString(9524);
            internal static string UsersLimitText = ResourceStrings.StringTable.GetString(9570);
            internal static string DevicesLimitText = ResourceStrings.StringTable.GetString(9604);
            internal static string ReservedKeyOne = ResourceStrings.StringTable.GetString(9666);
            internal static string HashKey = ResourceStrings.StringTable.GetString(9698);
            internal static string ExtraDataKey = ResourceStrings.StringTable.GetString(9724);
            internal static string CustomerNameKey = ResourceStrings.StringTable.GetString(9754);
            internal static string ActivatedKey = ResourceStrings.StringTable.GetString(9778);
            internal static string PayloadTag = ResourceStrings.StringTable.GetString(9816);
            internal static string ProductNameKey = ResourceStrings.StringTable.GetString(9848);
            internal static string SessionIdKey = ResourceStrings.StringTable.GetString(9890);
            internal static string ChecksumKey = ResourceStrings.StringTable.GetString(9926);
            internal static string VersionKey = ResourceStrings.StringTable.GetString(9964);
            internal static string FeaturesKey = ResourceStrings.StringTable.GetString(9998);
            internal static string ContactEmailKey = ResourceStrings.StringTable.GetString(10034);
            internal static string MaxUsersKey = ResourceStrings.StringTable.GetString(10062);
            internal static string MaxDevicesKey = ResourceStrings.StringTable.GetString(10068);
            internal static string EditionKey = ResourceStrings.StringTable.GetString(10074);
            internal static string GraceDaysKey = ResourceStrings.StringTable.GetString(10080);
            /// <summary>
            /// Labels a ulong value, written by AppendValue's ulong branch and read back by
            /// ParseULong.
            /// </summary>
            internal static string MachineIdKey = ResourceStrings.StringTable.GetString(10086);
            internal static string IssueDateKey = ResourceStrings.StringTable.GetString(10092);
            internal static string ExpiryDateKey = ResourceStrings.StringTable.GetString(10098);
            internal static string LicenseeNameKey = ResourceStrings.StringTable.GetString(10104);
            internal static string LastCheckKey = ResourceStrings.StringTable.GetString(10110);
            internal static string TrialKey = ResourceStrings.StringTable.GetString(10116);
            internal static string RenewBeforeKey = ResourceStrings.StringTable.GetString(10122);
            internal static string ExpiryWarningKey = ResourceStrings.StringTable.GetString(10130);
        }

        /// <summary>
        /// One licence record: EncryptPayload turns its fields into an encrypted Base64 text, and
        /// DecryptAndParse fills them from such a text.
        /// </summary>
        internal class LicenseContext
        {
            internal int MaxUsers;
            internal int MaxDevices;
            internal ulong MachineId;
            internal int GraceDays;
            internal bool IsTrial;
            /// <summary>
            /// Today's date with the time set to midnight, taken when the object is built; it stays
            /// when the payload has no pair for this field.
            /// </summary>
            internal DateTime IssueDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            internal DateTime ExpiryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            /// <summary>
            /// A fixed date far in the past, kept when the payload has no LastCheckKey pair.
            /// </summary>
            internal DateTime LastCheckDate = new DateTime(1700, 1, 1);
            internal int LicenseEdition = 1;
            internal string LicenseeName = "";
            /// <summary>
            /// Holds the plain key and value text while EncryptPayload builds it, then the Base64
            /// result.
            /// </summary>
            private string SerializedPayload = "";

            /// <summary>
            /// RijndaelManaged uses 128-bit blocks by default, so the IV must be 16 bytes and the
            /// key 16, 24 or 32, and both must match those given to EncryptPayload.
            /// </summary>
            internal bool DecryptAndParse(string sn, byte[] DecryKey, byte[] DecryKeyIV)
            {
                // Bad Base64, a wrong key or bad padding throws here or at FlushFinalBlock,
                // outside the try, so the exception reaches the caller instead of a false result.
                byte[] lp_resultStr = Convert.FromBase64String(sn);
                RijndaelManaged lp_oRijndael = new RijndaelManaged();
                lp_oRijndael.Mode = CipherMode.CBC;
                ICryptoTransform lp_oDecrytor = lp_oRijndael.CreateDecryptor(DecryKey, DecryKeyIV);
                MemoryStream lp_oMemStream = new MemoryStream();
                CryptoStream lp_oCryptoStream = new CryptoStream(lp_oMemStream, lp_oDecrytor,   CryptoStreamMode.Write);

                lp_oCryptoStream.Write(lp_resultStr, 0, lp_resultStr.Length);
                lp_oCryptoStream.FlushFinalBlock();

                byte[] lp_arrayDataResult = lp_oMemStream.ToArray();
                lp_oMemStream.Close();
                lp_oCryptoStream.Close();

                // Decoded as UTF-16 to match Encoding.Unicode.GetBytes in EncryptPayload.
                sn = Encoding.Unicode.GetString(lp_arrayDataResult, 0,      lp_arrayDataResult.Length);
                try
                {
                    // Tokens are read in pairs, with the key at each even position and its value
                    // next. Seven tokens give three passes and the seventh is ignored. Keys that
                    // match nothing are skipped, and a repeated key keeps its last value.
                    string[] s = sn.Split('|');
                    for (int i = 0; i < s.Length / 2; i++)
                    {
                        if (s[i * 2] == LicenseKeys.MaxUsersKey)
                        {
                            MaxUsers = ParseInt(s[i * 2 + 1]);
                        }
                        else if (s[i * 2] == LicenseKeys.MaxDevicesKey)
                        {
                            MaxDevices = ParseInt(s[i * 2 + 1]);
                        }
                        else if (s[i * 2] == LicenseKeys.EditionKey)
                        {
                            LicenseEdition = ParseInt(s[i * 2 + 1]);
                        }
                        else if (s[i * 2] == LicenseKeys.GraceDaysKey)
                        {
                            GraceDays = ParseInt(s[i * 2 + 1]);
                        }
                        else if (s[i * 2] == LicenseKeys.MachineIdKey)
                        {
                            MachineId = ParseULong(s[i * 2 + 1]);
                        }
                        else if (s[i * 2] == LicenseKeys.IssueDateKey)
                        {
                            IssueDate = ParseDate(s[i * 2 + 1]);
                        }
                        else if (s[i * 2] == LicenseKeys.ExpiryDateKey)
                        {
                            ExpiryDate = ParseDate(s[i * 2 + 1]);
                        }
                        else if (s[i * 2] == LicenseKeys.LastCheckKey)
                        {
                            LastCheckDate = ParseDate(s[i * 2 + 1]);
                        }
                        else if (s[i * 2] == LicenseKeys.TrialKey)
                        {
                            IsTrial = IsTrueString(s[i * 2 + 1]);
                        }
                        else if (s[i * 2] == LicenseKeys.LicenseeNameKey)
                        {
                            LicenseeName = s[i * 2 + 1];
                        }
                    }
                }
                catch
                {
                    // A parse failure returns false, but fields set by earlier pairs keep their
                    // new values, so the record can be left partly updated.
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Only an exact match with the resource entry counts as true; any other text,
            /// including a change of case, gives false.
            /// </summary>
            internal bool IsTrueString(string ep_strvalue)                       // 字符串到布尔值
            {
                if (ep_strvalue == ResourceStrings.StringTable.GetString(10136))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Convert.ToInt32 gives 0 for null and throws FormatException for non-numeric text or
            /// OverflowException outside the int range; DecryptAndParse turns those throws into
            /// false.
            /// </summary>
            internal int ParseInt(string ep_strvalue)                           // 字符串到整数
            {
                return Convert.ToInt32(ep_strvalue);
            }

            /// <summary>
            /// Same rules with the ulong range, so text with a leading minus sign throws
            /// OverflowException.
            /// </summary>
            internal ulong ParseULong(string ep_strvalue)
            {
                return Convert.ToUInt64(ep_strvalue);
            }

            /// <summary>
            /// Reads characters 0–3 as the year, 4–5 as the month and 6–7 as the day, and ignores
            /// anything after them. Shorter text throws ArgumentOutOfRangeException, and an
            /// impossible month or day throws from the DateTime constructor.
            /// </summary>
            internal DateTime ParseDate(string ep_strvalue)                 // 字符串到时间日期类
            {
                string year = ep_strvalue.Substring(0, 4);
                string month = ep_strvalue.Substring(4, 2);
                string day = ep_strvalue.Substring(6, 2);
                return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            }

            /// <summary>
            /// Builds the plain text, then encrypts it with the Rijndael CBC setup that
            /// DecryptAndParse reverses; the Base64 result also stays in SerializedPayload.
            /// </summary>
            internal string EncryptPayload(byte[] DecryKey, byte[] DecryKeyIV)
            {// 生成字符串数据
                // Needed because the field still holds the previous call's Base64 text, which
                // AppendKey would otherwise extend.
                SerializedPayload = "";

                // Each AppendKey must be followed by its AppendValue to keep the alternation
                // DecryptAndParse reads in pairs; the order of fields does not matter, since the
                // reader finds keys by name.
                AppendKey(LicenseKeys.MaxUsersKey);
                AppendValue(MaxUsers);

                AppendKey(LicenseKeys.MaxDevicesKey);
                AppendValue(MaxDevices);

                AppendKey(LicenseKeys.EditionKey);
                AppendValue(LicenseEdition);

                AppendKey(LicenseKeys.GraceDaysKey);
                AppendValue(GraceDays);

                AppendKey(LicenseKeys.MachineIdKey);
                // MachineId is boxed as ulong here; a field type that AppendValue has no branch
                // for would make it throw.
                AppendValue(MachineId);

                AppendKey(LicenseKeys.IssueDateKey);
                AppendValue(IssueDate);

                AppendKey(LicenseKeys.ExpiryDateKey);
                AppendValue(ExpiryDate);

                AppendKey(LicenseKeys.LastCheckKey);
                AppendValue(LastCheckDate);

                AppendKey(LicenseKeys.TrialKey);
                AppendValue(IsTrial);

                AppendKey(LicenseKeys.LicenseeNameKey);
                AppendValue(LicenseeName);



                // UTF-16 uses two bytes per character, so a 10-character payload becomes 20 bytes,
                // which the cipher's default PKCS7 padding raises to 32.
                byte[] lp_arrayDataResult = Encoding.Unicode.GetBytes(SerializedPayload);

                RijndaelManaged lp_oRijndael = new RijndaelManaged();
                lp_oRijndael.Mode = CipherMode.CBC;
                // The key and IV follow the same length rules as in DecryptAndParse; a wrong size
                // throws here.
                ICryptoTransform lp_oEncrytor = lp_oRijndael.CreateEncryptor(DecryKey, DecryKeyIV);
                MemoryStream lp_oMemStream = new MemoryStream();
                CryptoStream lp_oCryptoStream = new CryptoStream(lp_oMemStream, lp_oEncrytor, CryptoStreamMode.Write);

                lp_oCryptoStream.Write(lp_arrayDataResult, 0, lp_arrayDataResult.Length);
                lp_oCryptoStream.FlushFinalBlock();


                byte[] arrayResult = lp_oMemStream.ToArray();
                lp_oMemStream.Close();
                lp_oCryptoStream.Close();


                // Base64 of n bytes is 4 × ceil(n / 3) characters, so 32 cipher bytes become 44
                // characters.
                SerializedPayload = Convert.ToBase64String(arrayResult);
                return SerializedPayload;
            }

            /// <summary>
            /// Puts the pair separator before every key except the first, so the text never starts
            /// with a separator.
            /// </summary>
            internal void AppendKey(string ep_Str)
            {
                if (SerializedPayload.Length > 0)
                {
                    SerializedPayload += ResourceStrings.StringTable.GetString(10142);
                }
                SerializedPayload += ep_Str;
            }

            /// <summary>
            /// Adds the key-value separator, then the value. int is tested first, DateTime uses
            /// three per-part format strings, bool writes one of two resource entries, and any
            /// other type, such as long or double, throws.
            /// </summary>
            internal void AppendValue(object ep_obj)
            {
                SerializedPayload += ResourceStrings.StringTable.GetString(10148);
                if (ep_obj is int)
                {
                    SerializedPayload += ((int)ep_obj).ToString();
                    return;
                }
                if (ep_obj is DateTime)
                {
                    // Year, month and day are formatted separately and joined with nothing between
                    // them, which ParseDate reads back by fixed positions.
                    SerializedPayload = SerializedPayload + ((DateTime)ep_obj).Year.ToString(ResourceStrings.StringTable.GetString(10154)) + ((DateTime)ep_obj).Month.ToString(ResourceStrings.StringTable.GetString(10162)) + ((DateTime)ep_obj).Day.ToString(ResourceStrings.StringTable.GetString(10170));
                    return;
                }
                if (ep_obj is ulong)
                {
                    SerializedPayload += ((ulong)ep_obj).ToString();
                    return;
                }
                if (ep_obj is string)
                {
                    SerializedPayload += ep_obj.ToString();
                    return;
                }
                if (ep_obj is bool)
                {
                    if ((bool)ep_obj)
                    {
                        SerializedPayload += ResourceStrings.StringTable.GetString(10178);
                        return;
                    }
                    SerializedPayload += ResourceStrings.StringTable.GetString(10184);
                    return;
                }
                // Reached only for types with no branch above; the separator has already been
                // appended, so the buffer is left ending in it.
                throw new Exception(ResourceStrings.StringTable.GetString(10190));
            }
        }

        private partial class LicenseSettings
        {
            internal bool AllowOffline;
            internal bool AllowTrial;
            internal bool AllowNetworkCheck;
            internal bool RequireActivation;
            internal bool CollectUsage;
            internal bool IsTrial;
            internal bool EnableTelemetry;
            internal bool CacheLicense;
            internal bool AllowDebugger;
            internal bool NotifyExpiry;
            internal bool IsLocked;
            internal int RetryCount;
            internal bool AllowDowngrade;
            internal bool RequireInternet;
            internal bool OptionFlag;
            internal bool ForceRecheck;
            internal bool AllowRoaming;
            internal bool AllowVirtualMachine;
            internal bool CheckRevocation;
            internal bool ShowBanner;
            internal bool AllowOffline2;
            /// <summary>
            /// Empty-string defaults rather than null, so appending or comparing these fields needs
            /// no null check.
            /// </summary>
            internal string SignatureHeader = "";
            /// <summary>
            /// Untyped list; anything read from it has to be cast.
            /// </summary>
            internal ArrayList ProcessBlacklist = new ArrayList();
            internal bool AutoRenew = true;
            internal bool CheckDebugger = true;
            internal string ServerAddress = "";
            internal bool ShowSplash = true;
            internal bool LockToMachine = true;
            internal string FallbackUrl = "";
            internal bool ClearOnExit = true;
            internal string VersionText = ResourceStrings.StringTable.GetString(10226);
            internal int GraceDays = 28;
            /// <summary>
            /// Reads LicenseKeys, so building a LicenseSettings also runs LicenseKeys' field
            /// initialisers.
            /// </summary>
            internal string EditionName = LicenseKeys.DevicesLimitText;
            internal int MaxRetries = 5;
            internal int TimeoutSeconds = 31;
            /// <summary>
            /// Unlike LicenseContext's dates, this keeps the time of day: exactly 24 hours after
            /// construction.
            /// </summary>
            internal DateTime ExpiryDate = DateTime.Now.AddDays(1.0D);
            internal int CheckIntervalMinutes = 20;
            internal int PortNumber = 10;
            internal int BuildNumber = 60;
            internal int MajorVersion = 1;
            internal bool EnableChecks = true;
            internal bool AllowLocalFiles = true;
            internal bool IsEvaluation = true;
            internal bool RequireNetwork = true;
            internal bool RequireSignature = true;
            internal bool AllowMultiSeat = true;
            internal bool EncryptStorage = true;
            internal bool AutoUpdate = true;
            internal bool NotifyUser = true;
            internal bool LogToFile = true;
            internal bool ShowWarnings = true;
            internal bool AllowRelocation = true;
            internal string ContactEmail = ResourceStrings.StringTable.GetString(10244);
            internal string InfoText = ResourceStrings.StringTable.GetString(10556);
            internal string ActivationEndpoint = ResourceStrings.StringTable.GetString(10778);
            internal string PurchaseOrder = ResourceStrings.StringTable.GetString(11206);
            internal string DeactivationEndpoint = ResourceStrings.StringTable.GetString(11476);
            internal string ActivationCode = ResourceStrings.StringTable.GetString(11650);
            internal string MessageText = ResourceStrings.StringTable.GetString(11984);
            internal string ReleaseChannel = ResourceStrings.StringTable.GetString(12038);
            internal string CustomMessage = "";
            internal string LicenseFileName = ResourceStrings.StringTable.GetString(12200);
            /// <summary>
            /// Keys and values are untyped objects, so readers must cast what they take out.
            /// </summary>
            internal Hashtable Features = new Hashtable();

            /// <summary>
            /// Expects a block laid out as a 4-byte little-endian length N, then N bytes passed as
            /// ByteVerify's third argument, then all remaining bytes as its second; GetVerifyKey
            /// supplies the first argument from a resource entry.
            /// </summary>
            internal bool ValidateSignedBlob(byte[] lp_ReadData)                                 // 检验数据有效性
            {
                try
                {
                    MemoryStream arra_0 = new MemoryStream(lp_ReadData);
                    BinaryReader lp_randBr = new BinaryReader(arra_0);
                    {
                        arra_0.Position = 0L;
                        int num1 = lp_randBr.ReadInt32();
                        byte[] arry_krand = lp_randBr.ReadBytes(num1);
                        // Worked from the total length and the bytes actually read: a 100-byte
                        // block with N = 20 gives 100 − 4 − 20 = 76. If N exceeds what is left,
                        // ReadBytes returns the shorter tail and num2 becomes zero.
                        int num2 = (int)arra_0.Length - 4 - arry_krand.Length;
                        byte[] lp_enbuff = lp_randBr.ReadBytes(num2);
                        lp_randBr.Close();

                        if (ByteVerify(GetVerifyKey(ResourceStrings.StringTable.GetString(12222)), lp_enbuff, arry_krand))
                        {
                            return true;
                        }
                        return false;

                    }
                }
                catch
                {
                    // Any exception gives false, including a null array, a block shorter than four
                    // bytes, a negative N, or a throw from the verify step.
                    return false;
                }
            }
        }

    }

}
