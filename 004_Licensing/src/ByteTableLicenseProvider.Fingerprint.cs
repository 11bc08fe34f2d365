/*
 * Builds a code of six segments in a fixed order, each made of two bytes of an MD5 hash formatted
 * with table strings. Each boolean picks whether its segment hashes one machine identifier or
 * hashes the text built so far. In the second case the segment depends on every earlier segment. A
 * table-string separator follows every segment except the last.
 */
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using StringTable;

namespace Licensing
{
	internal partial class ByteTableLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Flags are used in the order w, d, e, u, v, x, so a caller must pass the same flags in
		/// the same positions to reproduce a code.
		/// </summary>
		internal static string ComputeKeyFingerprint(bool d, bool e, bool u, bool v, bool w, bool x)
		{
			// The MD5 instance and the text are created inside the lock, so each call starts
			// fresh.
			lock (HashLock)
			{
				string text = "";
				MD5 mD = new MD5CryptoServiceProvider();
				if (w)
				{
					byte[] array = mD.ComputeHash(Encoding.Unicode.GetBytes(GetSystemInfoId()));
					text = array[3].ToString(StringLookup.GetString(2508));
					text = text + array[11].ToString(StringLookup.GetString(2516)) + StringLookup.GetString(2524);
				}
				else
				{
					// With w off, the first segment is a fixed table string rather than a hash, so
					// any later derived segments start from that constant.
					text = StringLookup.GetString(2530);
				}
				if (d)
				{
					byte[] array2 = mD.ComputeHash(Encoding.Unicode.GetBytes(GetManagementSerial()));
					text += array2[3].ToString(StringLookup.GetString(2544));
					text = text + array2[11].ToString(StringLookup.GetString(2552)) + StringLookup.GetString(2560);
				}
				else
				{
					// This segment hashes only the text built so far, so with d off it is set
					// entirely by the first segment.
					byte[] array3 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
					text += array3[6].ToString(StringLookup.GetString(2566));
					text = text + array3[7].ToString(StringLookup.GetString(2574)) + StringLookup.GetString(2582);
				}
				if (e)
				{
					byte[] array4 = mD.ComputeHash(Encoding.Unicode.GetBytes(GetMacAddress()));
					text += array4[3].ToString(StringLookup.GetString(2588));
					text = text + array4[11].ToString(StringLookup.GetString(2596)) + StringLookup.GetString(2604);
				}
				else
				{
					// Derived segments use different byte positions at each stage (6 and 7, 15 and
					// 7, 2 and 14, 1 and 9, 6 and 8), while identifier segments always use bytes 3
					// and 11.
					byte[] array5 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
					text += array5[15].ToString(StringLookup.GetString(2610));
					text = text + array5[7].ToString(StringLookup.GetString(2618)) + StringLookup.GetString(2626);
				}
				if (u)
				{
					byte[] array6 = mD.ComputeHash(Encoding.Unicode.GetBytes(GetDeviceIdentifier()));
					text += array6[3].ToString(StringLookup.GetString(2632));
					text = text + array6[11].ToString(StringLookup.GetString(2640)) + StringLookup.GetString(2648);
				}
				else
				{
					byte[] array7 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
					text += array7[2].ToString(StringLookup.GetString(2654));
					text = text + array7[14].ToString(StringLookup.GetString(2662)) + StringLookup.GetString(2670);
				}
				if (v)
				{
					byte[] array8 = mD.ComputeHash(Encoding.Unicode.GetBytes(GetHardwareSerial()));
					text += array8[3].ToString(StringLookup.GetString(2676));
					text = text + array8[11].ToString(StringLookup.GetString(2684)) + StringLookup.GetString(2692);
				}
				else
				{
					byte[] array9 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
					text += array9[1].ToString(StringLookup.GetString(2698));
					text = text + array9[9].ToString(StringLookup.GetString(2706)) + StringLookup.GetString(2714);
				}
				if (x)
				{
					byte[] array10 = mD.ComputeHash(Encoding.Unicode.GetBytes(GetWmiIdentifier()));
					text += array10[3].ToString(StringLookup.GetString(2720));
					// The last segment adds no separator, so the returned code ends with the
					// formatted byte.
					text += array10[11].ToString(StringLookup.GetString(2728));
				}
				else
				{
					byte[] array11 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
					text += array11[6].ToString(StringLookup.GetString(2736));
					text += array11[8].ToString(StringLookup.GetString(2744));
				}
				return text;
			}
		}
	}
}
