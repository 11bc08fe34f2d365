/*
 * Turns a small set of license fields into key/value text, encrypts it with Rijndael in CBC mode
 * under a caller-supplied key and IV, and returns it as Base64. The reverse path decrypts that
 * text, splits it on '|' and parses each known key back into a typed field. Both directions look
 * up key names in LicenseFieldKeys, whose static constructor fills every name once from
 * Resources.Strings. LicenseOptions holds default settings and checks a length-prefixed byte blob
 * with VerifySignature and CreateRsaFromXml. The other static methods each make one library call
 * on object arguments they cast first, so an argument of the wrong type throws
 * InvalidCastException.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace Licensing
{
	internal partial class ArithmeticLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Casts the target to ExecutableAction and invokes it. A null target throws
		/// NullReferenceException. NoInlining keeps each of these wrappers as its own call frame
		/// instead of letting the JIT fold it into the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeExecutable(object target)
		{
			((ExecutableAction)target).Invoke();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeDeferred(object target)
		{
			((DeferredAction)target).Invoke();
		}

		/// <summary>
		/// The argument must be a Process, and the name comes back boxed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProcessName(object process)
		{
			return ((Process)process).ProcessName;
		}

		/// <summary>
		/// The result is a Process[] returned as object, and it is empty when no process has that
		/// name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetProcessesByName(object name)
		{
			return Process.GetProcessesByName((string)name);
		}

		/// <summary>
		/// Math.Abs(int.MinValue) throws OverflowException, because +2147483648 does not fit in an
		/// int.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AbsoluteValue(int value)
		{
			return Math.Abs(value);
		}

		/// <summary>
		/// Returns a negative number when first is earlier, zero when both are equal, and a
		/// positive number when first is later.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareDates(DateTime first, DateTime second)
		{
			return DateTime.Compare(first, second);
		}

		/// <summary>
		/// Equal dates count as not earlier, so this returns true when first == second.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNotEarlier(DateTime first, DateTime second)
		{
			return first >= second;
		}

		internal static bool ReturnTrue()
		{
			return true;
		}

		internal static bool ReturnFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCipherMode(object algorithm, CipherMode mode)
		{
			((SymmetricAlgorithm)algorithm).Mode = mode;
		}

		/// <summary>
		/// The key and IV lengths must be valid for the algorithm, or CreateEncryptor throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateEncryptor2(object algorithm, object key, object iv)
		{
			return ((SymmetricAlgorithm)algorithm).CreateEncryptor((byte[])key, (byte[])iv);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding2()
		{
			return Encoding.Unicode;
		}

		/// <summary>
		/// With Encoding.Unicode each UTF-16 code unit becomes two bytes, so "ab" yields 4 bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEncodedBytes(object encoding, object text)
		{
			return ((Encoding)encoding).GetBytes((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteToStream(object stream, object buffer, int offset, int count)
		{
			((Stream)stream).Write((byte[])buffer, offset, count);
		}

		/// <summary>
		/// FlushFinalBlock writes the last padded block, so it must run before the underlying
		/// MemoryStream is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushFinalBlock2(object stream)
		{
			((CryptoStream)stream).FlushFinalBlock();
		}

		/// <summary>
		/// MemoryStream.ToArray still works after the stream is closed, so it can be called after
		/// CloseStream.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToByteArray(object stream)
		{
			return ((MemoryStream)stream).ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToBase64String(object bytes)
		{
			return Convert.ToBase64String((byte[])bytes);
		}

		internal static bool ReturnTrueStub()
		{
			return true;
		}

		internal static bool ReturnFalseStub()
		{
			return false;
		}

		/// <summary>
		/// Holds the key names that LicenseData writes and matches. Only the names used by Encrypt
		/// and Decrypt take part in the text format.
		/// </summary>
		internal class LicenseFieldKeys
		{
			internal static string KeyHeader;

			internal static string KeyTrueValue;

			internal static string KeyRevision;

			internal static string KeyNumber;

			internal static string KeyDateFormat;

			internal static string KeyChecksum;

			internal static string KeySeparator;

			internal static string KeyValueMarker;

			internal static string KeyPrefix;

			internal static string KeySuffix;

			internal static string KeyPayload;

			internal static string KeyRegion;

			internal static string KeyCapacity;

			internal static string KeyBuild;

			internal static string KeyHash;

			internal static string KeyRank;

			internal static string KeyCustomerName;

			internal static string KeyActive;

			internal static string KeyBuffer;

			internal static string KeyProductCode;

			internal static string KeyCustomer;

			internal static string KeyEmail;

			internal static string KeyCompany;

			internal static string KeyModules;

			internal static string KeyFeatures;

			internal static string KeyEdition;

			internal static string KeyMaxUsers;

			internal static string KeyVersion;

			internal static string KeyTier;

			internal static string KeySerial;

			internal static string KeyIssueDate;

			internal static string KeyExpiryDate;

			internal static string KeyOwner;

			internal static string KeyStartDate;

			internal static string KeyEnabled;

			internal static string KeyDeadline;

			internal static string KeyNotes;

			/// <summary>
			/// Runs once, before the first access to any field, so every name is filled before
			/// anyone reads it. Each name comes from its own index into Resources.Strings.
			/// </summary>
			static LicenseFieldKeys()
			{
				KeyHeader = Resources.Strings.Decode(6508);
				KeyTrueValue = Resources.Strings.Decode(6554);
				KeyRevision = Resources.Strings.Decode(6570);
				KeyNumber = Resources.Strings.Decode(6620);
				KeyDateFormat = Resources.Strings.Decode(6660);
				KeyChecksum = Resources.Strings.Decode(6692);
				KeySeparator = Resources.Strings.Decode(6730);
				KeyValueMarker = Resources.Strings.Decode(6772);
				KeyPrefix = Resources.Strings.Decode(6814);
				KeySuffix = Resources.Strings.Decode(6852);
				KeyPayload = Resources.Strings.Decode(6890);
				KeyRegion = Resources.Strings.Decode(6936);
				KeyCapacity = Resources.Strings.Decode(6970);
				KeyBuild = Resources.Strings.Decode(7032);
				KeyHash = Resources.Strings.Decode(7064);
				KeyRank = Resources.Strings.Decode(7090);
				KeyCustomerName = Resources.Strings.Decode(7120);
				KeyActive = Resources.Strings.Decode(7144);
				KeyBuffer = Resources.Strings.Decode(7182);
				KeyProductCode = Resources.Strings.Decode(7214);
				KeyCustomer = Resources.Strings.Decode(7256);
				KeyEmail = Resources.Strings.Decode(7292);
				KeyCompany = Resources.Strings.Decode(7330);
				KeyModules = Resources.Strings.Decode(7364);
				KeyFeatures = Resources.Strings.Decode(7400);
				KeyEdition = Resources.Strings.Decode(7428);
				KeyMaxUsers = Resources.Strings.Decode(7434);
				KeyVersion = Resources.Strings.Decode(7440);
				KeyTier = Resources.Strings.Decode(7446);
				KeySerial = Resources.Strings.Decode(7452);
				KeyIssueDate = Resources.Strings.Decode(7458);
				KeyExpiryDate = Resources.Strings.Decode(7464);
				KeyOwner = Resources.Strings.Decode(7470);
				KeyStartDate = Resources.Strings.Decode(7476);
				KeyEnabled = Resources.Strings.Decode(7482);
				KeyDeadline = Resources.Strings.Decode(7488);
				KeyNotes = Resources.Strings.Decode(7496);
			}
		}

		internal class LicenseData
		{
			internal int Edition;

			internal int MaxUsers;

			internal ulong Serial;

			internal int Tier;

			internal bool Enabled;

			/// <summary>
			/// Midnight of the local day on which the instance is created. ExpiryDate starts at the
			/// same value unless decoded text replaces it.
			/// </summary>
			internal DateTime IssueDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

			internal DateTime ExpiryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

			/// <summary>
			/// A fixed early date that stays in place when the decoded text has no start-date pair.
			/// </summary>
			internal DateTime StartDate = new DateTime(1700, 1, 1);

			internal int Version = 1;

			internal string Owner = "";

			/// <summary>
			/// The working text that AppendKey and AppendValue build. Encrypt resets it and finally
			/// replaces it with the Base64 result.
			/// </summary>
			private string buffer = "";

			/// <summary>
			/// Reverses Encrypt. It Base64-decodes the data, decrypts it with the same key and IV,
			/// reads the bytes as UTF-16 and assigns each recognised key/value pair. Base64 and
			/// decryption errors come before the try, so they are thrown to the caller rather than
			/// turned into false.
			/// </summary>
			internal bool Decrypt(string data, byte[] key, byte[] iv)
			{
				byte[] encrypted = Convert.FromBase64String(data);
				RijndaelManaged rijndaelManaged = new RijndaelManaged();
				rijndaelManaged.Mode = CipherMode.CBC;
				ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor(key, iv);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
				cryptoStream.Write(encrypted, 0, encrypted.Length);
				cryptoStream.FlushFinalBlock();
				byte[] plain = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				// The parameter is reused to hold the plain text, so the Base64 input is no longer
				// available after this line.
				data = Encoding.Unicode.GetString(plain, 0, plain.Length);
				string[] parts;
				try
				{
					parts = data.Split(new char[]
					{
						'|'
					});
					// Pairs are read as key at an even index and value at the next odd index. Five
					// parts give two pairs, and part 4 is ignored. Unknown keys are skipped. A key
					// that appears twice keeps its last value.
					for (int i = 0; i < parts.Length / 2; i++)
					{
						if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeyEdition)
						{
							Edition = ParseInt(parts[i * 2 + 1]);
						}
						else if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeyMaxUsers)
						{
							MaxUsers = ParseInt(parts[i * 2 + 1]);
						}
						else if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeyVersion)
						{
							Version = ParseInt(parts[i * 2 + 1]);
						}
						else if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeyTier)
						{
							Tier = ParseInt(parts[i * 2 + 1]);
						}
						else if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeySerial)
						{
							Serial = ParseULong(parts[i * 2 + 1]);
						}
						else if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeyIssueDate)
						{
							IssueDate = ParseDate(parts[i * 2 + 1]);
						}
						else if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeyExpiryDate)
						{
							ExpiryDate = ParseDate(parts[i * 2 + 1]);
						}
						else if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeyStartDate)
						{
							StartDate = ParseDate(parts[i * 2 + 1]);
						}
						else if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeyEnabled)
						{
							Enabled = ParseBool(parts[i * 2 + 1]);
						}
						else if (parts[i * 2] == ArithmeticLicenseProvider.LicenseFieldKeys.KeyOwner)
						{
							Owner = parts[i * 2 + 1];
						}
					}
				}
				catch
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Only an exact match with one decoded string counts as true. Any other text,
			/// including differences in case, gives false.
			/// </summary>
			internal bool ParseBool(string value)
			{
				return value == Resources.Strings.Decode(7502);
			}

			/// <summary>
			/// Convert.ToInt32 throws FormatException on non-numeric text and OverflowException on
			/// out-of-range text. Decrypt catches both.
			/// </summary>
			internal int ParseInt(string value)
			{
				return Convert.ToInt32(value);
			}

			internal ulong ParseULong(string value)
			{
				return Convert.ToUInt64(value);
			}

			/// <summary>
			/// Expects at least eight characters. The first four are read as the year, the next two
			/// as the month and the next two as the day, and anything after that is ignored.
			/// Shorter text or an invalid month or day throws, and Decrypt turns that into false.
			/// </summary>
			internal DateTime ParseDate(string value)
			{
				string s = value.Substring(0, 4);
				string s2 = value.Substring(4, 2);
				string s3 = value.Substring(6, 2);
				return new DateTime(Convert.ToInt32(s), Convert.ToInt32(s2), Convert.ToInt32(s3));
			}

			/// <summary>
			/// Writes every field as key then value, in a fixed order, and encrypts the UTF-16
			/// bytes under the given key and IV. Decrypt recognises exactly these ten keys, so a
			/// field added here also needs a branch there to be read back.
			/// </summary>
			internal string Encrypt(byte[] key, byte[] iv)
			{
				buffer = "";
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeyEdition);
				AppendValue(Edition);
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeyMaxUsers);
				AppendValue(MaxUsers);
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeyVersion);
				AppendValue(Version);
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeyTier);
				AppendValue(Tier);
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeySerial);
				AppendValue(Serial);
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeyIssueDate);
				AppendValue(IssueDate);
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeyExpiryDate);
				AppendValue(ExpiryDate);
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeyStartDate);
				AppendValue(StartDate);
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeyEnabled);
				AppendValue(Enabled);
				AppendKey(ArithmeticLicenseProvider.LicenseFieldKeys.KeyOwner);
				AppendValue(Owner);
				// Encoding.Unicode must match the GetString call in Decrypt, or the decrypted
				// bytes would not split into the same keys.
				byte[] bytes = Encoding.Unicode.GetBytes(buffer);
				RijndaelManaged rijndaelManaged = new RijndaelManaged();
				rijndaelManaged.Mode = CipherMode.CBC;
				ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor(key, iv);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, cryptoTransform, CryptoStreamMode.Write);
				cryptoStream.Write(bytes, 0, bytes.Length);
				// Writes the final padded block. Without it the last partial block would be
				// missing from the memory stream.
				cryptoStream.FlushFinalBlock();
				byte[] encrypted = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				// The returned Base64 text also stays in buffer, so AppendKey would start from it
				// unless a later Encrypt resets buffer first.
				buffer = Convert.ToBase64String(encrypted);
				return buffer;
			}

			/// <summary>
			/// Adds a separator only when buffer already has text, so the first key has no leading
			/// separator.
			/// </summary>
			internal void AppendKey(string key)
			{
				if (buffer.Length > 0)
				{
					buffer += Resources.Strings.Decode(7508);
				}
				buffer += key;
			}

			/// <summary>
			/// Adds a key/value separator and then the value, chosen by its runtime type. Ints and
			/// ulongs use ToString, dates are built from separately formatted year, month and day,
			/// and strings are written as they are.
			/// </summary>
			internal void AppendValue(object value)
			{
				buffer += Resources.Strings.Decode(7514);
				if (value is int)
				{
					buffer += ((int)value).ToString();
					return;
				}
				if (value is DateTime)
				{
					buffer = buffer + ((DateTime)value).Year.ToString(Resources.Strings.Decode(7520)) + ((DateTime)value).Month.ToString(Resources.Strings.Decode(7528)) + ((DateTime)value).Day.ToString(Resources.Strings.Decode(7536));
					return;
				}
				if (value is ulong)
				{
					buffer += ((ulong)value).ToString();
					return;
				}
				if (value is string)
				{
					buffer += value.ToString();
					return;
				}
				// Only int, DateTime, ulong, string and bool are accepted. Any other type, such as
				// a long, throws here.
				if (!(value is bool))
				{
					throw new Exception(Resources.Strings.Decode(7556));
				}
				if ((bool)value)
				{
					buffer += Resources.Strings.Decode(7544);
					return;
				}
				buffer += Resources.Strings.Decode(7550);
			}
		}

		private partial class LicenseOptions
		{
			internal bool Flag1;

			internal bool Flag2;

			internal bool Flag3;

			internal bool Flag4;

			internal bool Flag5;

			internal bool Flag6;

			internal bool Flag7;

			internal bool Flag8;

			internal bool Flag9;

			internal bool Flag10;

			internal bool Flag11;

			internal int Mode;

			internal bool Flag12;

			internal bool Flag13;

			internal bool Flag14;

			internal bool Flag15;

			internal bool Flag16;

			internal bool Flag17;

			internal bool Flag18;

			internal bool Flag19;

			internal bool Flag20;

			internal string Text1 = "";

			internal ArrayList Items = new ArrayList();

			internal bool Switch1 = true;

			internal bool Switch2 = true;

			internal string Text2 = "";

			internal bool Switch3 = true;

			internal bool Switch4 = true;

			internal string Text3 = "";

			internal bool Switch5 = true;

			/// <summary>
			/// Like the other Text fields, it starts from its own Resources.Strings entry, read
			/// when the instance is created.
			/// </summary>
			internal string Text4 = Resources.Strings.Decode(7592);

			internal int Value1 = 28;

			/// <summary>
			/// Reading KeyCapacity here triggers the LicenseFieldKeys static constructor if it has
			/// not run yet.
			/// </summary>
			internal string FieldKey = ArithmeticLicenseProvider.LicenseFieldKeys.KeyCapacity;

			internal int Value2 = 5;

			internal int Value3 = 31;

			/// <summary>
			/// Set to one day after this object is constructed, using local time.
			/// </summary>
			internal DateTime Deadline = DateTime.Now.AddDays(1.0);

			internal int Value4 = 20;

			internal int Value5 = 10;

			internal int Value6 = 60;

			internal int Value7 = 1;

			internal bool Switch6 = true;

			internal bool Switch7 = true;

			internal bool Switch8 = true;

			internal bool Switch9 = true;

			internal bool Switch10 = true;

			internal bool Switch11 = true;

			internal bool Switch12 = true;

			internal bool Switch13 = true;

			internal bool Switch14 = true;

			internal bool Switch15 = true;

			internal bool Switch16 = true;

			internal bool Switch17 = true;

			internal string Text5 = Resources.Strings.Decode(7610);

			internal string Text6 = Resources.Strings.Decode(7922);

			internal string Text7 = Resources.Strings.Decode(8144);

			internal string Text8 = Resources.Strings.Decode(8572);

			internal string Text9 = Resources.Strings.Decode(8842);

			internal string Text10 = Resources.Strings.Decode(9016);

			internal string Text11 = Resources.Strings.Decode(9350);

			internal string Text12 = Resources.Strings.Decode(9404);

			internal string Text13 = "";

			internal string Text14 = Resources.Strings.Decode(9566);

			internal Hashtable Table = new Hashtable();

			/// <summary>
			/// Reads a blob laid out as a 4-byte length L, then L bytes, then all remaining bytes.
			/// It passes both parts to VerifySignature with an RSA key built from a decoded XML
			/// string. Any exception, such as a null blob or a bad length, gives false instead of
			/// being thrown.
			/// </summary>
			internal bool Verify(byte[] blob)
			{
				bool result;
				try
				{
					MemoryStream memoryStream = new MemoryStream(blob);
					BinaryReader binaryReader = new BinaryReader(memoryStream);
					memoryStream.Position = 0L;
					// A negative length makes ReadBytes throw, which the catch turns into false.
					byte[] keyEx = binaryReader.ReadBytes(binaryReader.ReadInt32());
					// The second part is everything after the prefix and the first part. For a
					// 100-byte blob with L = 40, that is 100 - 4 - 40 = 56 bytes.
					byte[] cipherData = binaryReader.ReadBytes((int)(memoryStream.Length - 4L - (long)keyEx.Length));
					binaryReader.Close();
					// The trailing bytes are passed second and the length-prefixed bytes third.
					result = ArithmeticLicenseProvider.VerifySignature(ArithmeticLicenseProvider.CreateRsaFromXml(Resources.Strings.Decode(9588)), cipherData, keyEx);
				}
				catch
				{
					result = false;
				}
				return result;
			}
		}
	}
}
