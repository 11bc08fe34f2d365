/*
 * Keeps a fixed set of license fields as encrypted text and reads them back, holds default license
 * options, and checks a signed blob with a length prefix. HashComputer.Save writes each field as a
 * key and a value, using keys from SettingKeys. It encodes the text as UTF-16, encrypts it with
 * Rijndael in CBC mode and returns Base64. Load reverses those steps and matches keys against the
 * same SettingKeys strings, so both calls need the same key and IV. The static methods are
 * one-line wrappers over process, date, cipher, encoding and stream calls that take and return
 * object, so a wrong argument type throws InvalidCastException.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using DeferredAction = Licensing.ArithmeticLicenseProvider.DeferredAction;

namespace Licensing
{
	internal partial class ByteTableLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Holds the license field values between Load and Save. A field keeps its current value
		/// when Load finds no key for it, so the initializers below act as defaults.
		/// </summary>
		internal class HashComputer
		{
			/// <summary>
			/// Both date defaults are today's date at midnight, taken when the instance is created,
			/// not when it is saved.
			/// </summary>
			internal DateTime StartDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

			internal DateTime ExpiryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

			/// <summary>
			/// The default is year 1700, which is kept unless Load finds a key for this field.
			/// </summary>
			internal DateTime LastCheckDate = new DateTime(1700, 1, 1);

			internal int FirstNumber;

			internal int SecondNumber;

			/// <summary>
			/// Defaults to 1 rather than 0, and keeps that value when the loaded text has no entry
			/// for it.
			/// </summary>
			internal int ThirdNumber = 1;

			internal ulong LargeNumber;

			internal int FourthNumber;

			internal bool Flag;

			internal string Text = "";

			/// <summary>
			/// Save builds its plain text here and then overwrites it with the Base64 result, so
			/// after Save this holds the returned string.
			/// </summary>
			private string buffer = "";

			/// <summary>
			/// Parameter d is Base64 cipher text, e is the key and u is the IV, and they must match
			/// the pair given to Save. Base64 and decryption errors happen before the try block, so
			/// they reach the caller as exceptions instead of a false result.
			/// </summary>
			internal bool Load(string d, byte[] e, byte[] u)
			{
				byte[] array = Convert.FromBase64String(d);
				RijndaelManaged rijndaelManaged = new RijndaelManaged();
				rijndaelManaged.Mode = CipherMode.CBC;
				ICryptoTransform transform = rijndaelManaged.CreateDecryptor(e, u);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
				cryptoStream.Write(array, 0, array.Length);
				cryptoStream.FlushFinalBlock();
				byte[] array2 = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				// The decrypted bytes are read as UTF-16, matching the Encoding.Unicode call in
				// Save.
				d = Encoding.Unicode.GetString(array2, 0, array2.Length);
				string[] array3;
				try
				{
					// Parts are read as alternating key and value. With an odd count the last part
					// is ignored, and unknown keys are skipped. When a key appears twice, the
					// later value wins.
					array3 = d.Split('|');
					for (int i = 0; i < array3.Length / 2; i++)
					{
						// The else-if chain takes the first SettingKeys field that matches, so two
						// fields with equal key text would leave the later one unreachable.
						if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.FirstNumberField)
						{
							FirstNumber = ParseInt(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.SecondNumberField)
						{
							SecondNumber = ParseInt(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.ThirdNumberField)
						{
							ThirdNumber = ParseInt(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.FourthNumberField)
						{
							FourthNumber = ParseInt(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.LargeNumberField)
						{
							LargeNumber = ParseULong(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.StartDateField)
						{
							StartDate = ParseDate(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.ExpiryDateField)
						{
							ExpiryDate = ParseDate(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.LastCheckDateField)
						{
							LastCheckDate = ParseDate(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.FlagField)
						{
							Flag = ParseBool(array3[i * 2 + 1]);
						}
						else if (array3[i * 2] == ByteTableLicenseProvider.SettingKeys.TextField)
						{
							Text = array3[i * 2 + 1];
						}
					}
				}
				catch
				{
					// A bad number or date stops the loop at that point, but any fields already
					// assigned keep their new values.
					return false;
				}
				return true;
			}

			/// <summary>
			/// Returns true only for an exact, case-sensitive match with the string table entry.
			/// Any other text, including an empty string, gives false.
			/// </summary>
			internal bool ParseBool(string d)
			{
				if (d == StringTable.StringLookup.GetString(5232))
				{
					return true;
				}
				return false;
			}

			/// <summary>
			/// Convert.ToInt32 throws FormatException or OverflowException on text that is not a
			/// valid Int32, and Load catches that.
			/// </summary>
			internal int ParseInt(string d)
			{
				return Convert.ToInt32(d);
			}

			internal ulong ParseULong(string d)
			{
				return Convert.ToUInt64(d);
			}

			/// <summary>
			/// Expects at least eight characters, read as four year digits, two month digits and
			/// two day digits. Shorter text throws ArgumentOutOfRangeException, and an impossible
			/// month or day throws from the DateTime constructor.
			/// </summary>
			internal DateTime ParseDate(string d)
			{
				string s = d.Substring(0, 4);
				string s2 = d.Substring(4, 2);
				string s3 = d.Substring(6, 2);
				return new DateTime(Convert.ToInt32(s), Convert.ToInt32(s2), Convert.ToInt32(s3));
			}

			/// <summary>
			/// Parameter d is the key and e is the IV. The fields are written in a fixed order, and
			/// Load does not rely on that order because it matches by key.
			/// </summary>
			internal string Save(byte[] d, byte[] e)
			{
				// Clearing first stops a second Save from appending to the Base64 output of the
				// first one.
				buffer = "";
				AppendKey(ByteTableLicenseProvider.SettingKeys.FirstNumberField);
				AppendValue(FirstNumber);
				AppendKey(ByteTableLicenseProvider.SettingKeys.SecondNumberField);
				AppendValue(SecondNumber);
				AppendKey(ByteTableLicenseProvider.SettingKeys.ThirdNumberField);
				AppendValue(ThirdNumber);
				AppendKey(ByteTableLicenseProvider.SettingKeys.FourthNumberField);
				AppendValue(FourthNumber);
				AppendKey(ByteTableLicenseProvider.SettingKeys.LargeNumberField);
				AppendValue(LargeNumber);
				AppendKey(ByteTableLicenseProvider.SettingKeys.StartDateField);
				AppendValue(StartDate);
				AppendKey(ByteTableLicenseProvider.SettingKeys.ExpiryDateField);
				AppendValue(ExpiryDate);
				AppendKey(ByteTableLicenseProvider.SettingKeys.LastCheckDateField);
				AppendValue(LastCheckDate);
				AppendKey(ByteTableLicenseProvider.SettingKeys.FlagField);
				AppendValue(Flag);
				AppendKey(ByteTableLicenseProvider.SettingKeys.TextField);
				AppendValue(Text);
				byte[] bytes = Encoding.Unicode.GetBytes(buffer);
				RijndaelManaged rijndaelManaged = new RijndaelManaged();
				rijndaelManaged.Mode = CipherMode.CBC;
				ICryptoTransform transform = rijndaelManaged.CreateEncryptor(d, e);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write);
				cryptoStream.Write(bytes, 0, bytes.Length);
				cryptoStream.FlushFinalBlock();
				byte[] inArray = memoryStream.ToArray();
				memoryStream.Close();
				cryptoStream.Close();
				// The returned text is what Load takes as its first argument.
				buffer = Convert.ToBase64String(inArray);
				return buffer;
			}

			/// <summary>
			/// Adds a separator before every key except the first, so the text never starts with a
			/// separator.
			/// </summary>
			internal void AppendKey(string d)
			{
				if (buffer.Length > 0)
				{
					buffer += StringTable.StringLookup.GetString(5238);
				}
				buffer += d;
			}

			/// <summary>
			/// Writes a separator and then the value. Dates are written as year, month and day,
			/// each formatted with a string table pattern. Load reads them back by fixed width, so
			/// the patterns must yield four, two and two digits. The bool text must equal what
			/// ParseBool accepts for true if a true flag is to load back as true.
			/// </summary>
			internal void AppendValue(object d)
			{
				buffer += StringTable.StringLookup.GetString(5244);
				// The type tests match only exact boxed types. For example, a boxed long is
				// neither int nor ulong and falls through to the throw.
				if (d is int)
				{
					buffer += ((int)d).ToString();
					return;
				}
				if (d is DateTime)
				{
					buffer = buffer + ((DateTime)d).Year.ToString(StringTable.StringLookup.GetString(5250)) + ((DateTime)d).Month.ToString(StringTable.StringLookup.GetString(5258)) + ((DateTime)d).Day.ToString(StringTable.StringLookup.GetString(5266));
					return;
				}
				if (d is ulong)
				{
					buffer += ((ulong)d).ToString();
					return;
				}
				if (d is string)
				{
					buffer += d.ToString();
					return;
				}
				if (d is bool)
				{
					if ((bool)d)
					{
						buffer += StringTable.StringLookup.GetString(5274);
						return;
					}
					buffer += StringTable.StringLookup.GetString(5280);
					return;
				}
				// Any type not handled above ends here, so adding a field of a new type needs a
				// branch of its own.
				throw new Exception(StringTable.StringLookup.GetString(5286));
			}
		}

		private partial class ChecksumVerifier
		{
			/// <summary>
			/// Holds default option values. Several flags start true and the counters start with
			/// fixed numbers, so they are set before any license data is applied.
			/// </summary>
			internal bool IsBlocked;

			internal bool IsActive;

			internal bool IsOnline;

			internal bool IsPrepaid;

			internal bool IsSubscription;

			internal bool IsAutoRenew;

			internal bool IsSuspended;

			internal bool IsTrial;

			internal bool IsDeveloperMode;

			internal bool IsFloating;

			internal bool IsLocked;

			internal int GraceDays;

			internal bool IsEvaluation;

			internal bool RequiresOnlineCheck;

			internal bool IsShared;

			internal bool IsTransferable;

			internal bool IsOfflineAllowed;

			internal bool IsReadOnly;

			internal bool IsLegacy;

			internal bool IsValid;

			internal bool IsSupportIncluded;

			internal string Comment = "";

			internal ArrayList Items = new ArrayList();

			internal bool IsRegistered = true;

			internal bool IsLimited = true;

			internal string ProductName = "";

			internal bool IsExpired = true;

			internal bool IsGracePeriod = true;

			internal string LicenseeName = "";

			internal bool IsRevoked = true;

			internal string Caption = StringTable.StringLookup.GetString(5322);

			internal int MaxUsers = 28;

			internal string Edition = ByteTableLicenseProvider.SettingKeys.SettingKey13;

			internal int DaysRemaining = 5;

			internal int Seats = 31;

			/// <summary>
			/// Evaluated when the object is created, so it is one day after that moment, including
			/// the time of day.
			/// </summary>
			internal DateTime ExpiryDate = DateTime.Now.AddDays(1.0);

			internal int ActivationCount = 20;

			internal int MaxActivations = 10;

			internal int CheckIntervalDays = 60;

			internal int BuildNumber = 1;

			internal bool IsUpdateEnabled = true;

			internal bool IsUpgradable = true;

			internal bool IsExtended = true;

			internal bool RequiresWindowFocus = true;

			internal bool IsSiteLicense = true;

			internal bool IsCounted = true;

			internal bool IsMetered = true;

			internal bool IsPerpetual = true;

			internal bool EnableMonitoring = true;

			internal bool IsBundled = true;

			internal bool IsRestricted = true;

			internal bool IsNotifyEnabled = true;

			internal string CustomerName = StringTable.StringLookup.GetString(5340);

			internal string ContactName = StringTable.StringLookup.GetString(5652);

			internal string ContactEmail = StringTable.StringLookup.GetString(5874);

			internal string ContactPhone = StringTable.StringLookup.GetString(6302);

			internal string Notes = StringTable.StringLookup.GetString(6572);

			internal string MachineId = StringTable.StringLookup.GetString(6746);

			internal string WarningMessage = StringTable.StringLookup.GetString(7080);

			internal string Signature = StringTable.StringLookup.GetString(7134);

			internal string Token = "";

			internal string ProductCode = StringTable.StringLookup.GetString(7296);

			/// <summary>
			/// An untyped key-value store. Callers must cast what they read from it.
			/// </summary>
			internal Hashtable Attributes = new Hashtable();

			/// <summary>
			/// The blob starts with a four-byte little-endian Int32 length, followed by that many
			/// bytes for the first value and then the rest. For example, a 300-byte blob with
			/// prefix 128 gives 128 bytes and then 300 - 4 - 128 = 168 bytes.
			/// </summary>
			internal bool VerifySignature(byte[] d)
			{
				try
				{
					MemoryStream input = new MemoryStream(d);
					BinaryReader binaryReader = new BinaryReader(input);
					input.Position = 0L;
					// A negative prefix throws and gives false. A prefix larger than the data
					// returns fewer bytes, and the next count is based on the bytes actually read.
					byte[] iv = binaryReader.ReadBytes(binaryReader.ReadInt32());
					byte[] rgb = binaryReader.ReadBytes((int)(input.Length - 4L - iv.Length));
					binaryReader.Close();
					// The result is whatever the provider's verifier returns for the two parts and
					// a verifier built from the string table value.
					if (ByteTableLicenseProvider.VerifyLicenseSignature(ByteTableLicenseProvider.CreateVerifier(StringTable.StringLookup.GetString(7318)), rgb, iv))
					{
						return true;
					}
					return false;
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>
		/// The argument must be a DeferredAction, and it is invoked on the calling thread.
		/// </summary>
		internal static void InvokeAction(object d)
		{
			((DeferredAction)d).Invoke();
		}

		internal static object GetProcessName(object d)
		{
			return ((Process)d).ProcessName;
		}

		/// <summary>
		/// Returns a Process array that is empty when no process has that name.
		/// </summary>
		internal static object FindProcessesByName(object d)
		{
			return Process.GetProcessesByName((string)d);
		}

		/// <summary>
		/// Math.Abs throws OverflowException for int.MinValue, because its positive value does not
		/// fit in an int.
		/// </summary>
		internal static int AbsoluteValue(int d)
		{
			return Math.Abs(d);
		}

		/// <summary>
		/// Returns a negative number, zero or a positive number as d is earlier than, equal to or
		/// later than e.
		/// </summary>
		internal static int CompareDates(DateTime d, DateTime e)
		{
			return DateTime.Compare(d, e);
		}

		/// <summary>
		/// The test is inclusive, so equal dates give true.
		/// </summary>
		internal static bool IsDateAtOrAfter(DateTime d, DateTime e)
		{
			return d >= e;
		}

		internal static bool AlwaysTrue2()
		{
			return true;
		}

		internal static bool AlwaysFalse2()
		{
			return false;
		}

		internal static void SetCipherMode(object d, CipherMode e)
		{
			((SymmetricAlgorithm)d).Mode = e;
		}

		internal static object CreateEncryptor2(object d, object e, object u)
		{
			return ((SymmetricAlgorithm)d).CreateEncryptor((byte[])e, (byte[])u);
		}

		internal static object GetUnicodeEncoding()
		{
			return Encoding.Unicode;
		}

		internal static object EncodeText(object d, object e)
		{
			return ((Encoding)d).GetBytes((string)e);
		}

		internal static void WriteBytes(object d, object e, int u, int v)
		{
			((Stream)d).Write((byte[])e, u, v);
		}

		/// <summary>
		/// Must run before ReadMemoryBytes, or the last padded block is not in the memory stream
		/// yet.
		/// </summary>
		internal static void FlushCryptoStream2(object d)
		{
			((CryptoStream)d).FlushFinalBlock();
		}

		internal static object ReadMemoryBytes(object d)
		{
			return ((MemoryStream)d).ToArray();
		}

		internal static void CloseStream(object d)
		{
			((Stream)d).Close();
		}

		internal static object ToBase64Text(object d)
		{
			return Convert.ToBase64String((byte[])d);
		}

		internal static bool TrueStub()
		{
			return true;
		}

		internal static bool FalseStub()
		{
			return false;
		}

		/// <summary>
		/// Static key strings are filled from the string table when the class is first used. The
		/// FirstNumberField to FlagField group names the HashComputer entries, so their text must
		/// stay distinct. It must also not contain the character Load splits on.
		/// </summary>
		internal class SettingKeys
		{
			internal static string SettingKey01 = StringTable.StringLookup.GetString(4238);

			internal static string SettingKey02 = StringTable.StringLookup.GetString(4284);

			internal static string SettingKey03 = StringTable.StringLookup.GetString(4300);

			internal static string SettingKey04 = StringTable.StringLookup.GetString(4350);

			internal static string SettingKey05 = StringTable.StringLookup.GetString(4390);

			internal static string SettingKey06 = StringTable.StringLookup.GetString(4422);

			internal static string SettingKey07 = StringTable.StringLookup.GetString(4460);

			internal static string SettingKey08 = StringTable.StringLookup.GetString(4502);

			internal static string SettingKey09 = StringTable.StringLookup.GetString(4544);

			internal static string SettingKey10 = StringTable.StringLookup.GetString(4582);

			internal static string SettingKey11 = StringTable.StringLookup.GetString(4620);

			internal static string SettingKey12 = StringTable.StringLookup.GetString(4666);

			internal static string SettingKey13 = StringTable.StringLookup.GetString(4700);

			internal static string SettingKey14 = StringTable.StringLookup.GetString(4762);

			internal static string SettingKey15 = StringTable.StringLookup.GetString(4794);

			internal static string SettingKey16 = StringTable.StringLookup.GetString(4820);

			internal static string SettingKey17 = StringTable.StringLookup.GetString(4850);

			internal static string SettingKey18 = StringTable.StringLookup.GetString(4874);

			internal static string SettingKey19 = StringTable.StringLookup.GetString(4912);

			internal static string SettingKey20 = StringTable.StringLookup.GetString(4944);

			internal static string SettingKey21 = StringTable.StringLookup.GetString(4986);

			internal static string SettingKey22 = StringTable.StringLookup.GetString(5022);

			internal static string SettingKey23 = StringTable.StringLookup.GetString(5060);

			internal static string SettingKey24 = StringTable.StringLookup.GetString(5094);

			internal static string SettingKey25 = StringTable.StringLookup.GetString(5130);

			internal static string FirstNumberField = StringTable.StringLookup.GetString(5158);

			internal static string SecondNumberField = StringTable.StringLookup.GetString(5164);

			internal static string ThirdNumberField = StringTable.StringLookup.GetString(5170);

			internal static string FourthNumberField = StringTable.StringLookup.GetString(5176);

			internal static string LargeNumberField = StringTable.StringLookup.GetString(5182);

			internal static string StartDateField = StringTable.StringLookup.GetString(5188);

			internal static string ExpiryDateField = StringTable.StringLookup.GetString(5194);

			internal static string TextField = StringTable.StringLookup.GetString(5200);

			internal static string LastCheckDateField = StringTable.StringLookup.GetString(5206);

			internal static string FlagField = StringTable.StringLookup.GetString(5212);

			internal static string SettingKey36 = StringTable.StringLookup.GetString(5218);

			internal static string SettingKey37 = StringTable.StringLookup.GetString(5226);
		}
	}
}
