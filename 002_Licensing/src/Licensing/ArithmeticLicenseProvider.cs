/*
 * Builds a machine fingerprint from six segments in a fixed order: system identity, WMI property,
 * MAC address, hardware ID, serial number and device value. An enabled identifier adds bytes 3 and
 * 11 of the MD5 hash of its value, each formatted with a decoded format string. A disabled
 * identifier instead adds two bytes of the MD5 hash of the text built so far, so each such segment
 * depends on every segment before it. Decoded separators follow every segment but the last, and
 * the whole computation runs under the shared HashLock.
 */
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
namespace Licensing
{
internal partial class ArithmeticLicenseProvider : LicenseProvider
	{
        /// <summary>
        /// The same flags and the same machine values always give the same string, so a stored key
        /// can be recomputed and compared; changing any one flag changes that segment and every
        /// later segment that is disabled.
        /// </summary>
        internal static string ComputeKeyHash(bool useWmiProperty, bool useMacAddress, bool useHardwareId, bool useSerialNumber, bool useSystemIdentity, bool useDeviceValue)
        {
            string text;
			// Every call takes the shared HashLock, so only one fingerprint is computed at a time.
			lock (HashLock)
			{
                MD5 mD = new MD5CryptoServiceProvider();
                if (useSystemIdentity)
                {
                    // Encoding.Unicode gives UTF-16 bytes, and the MD5 hash is always 16 bytes
                    // long, so indices 0 to 15 are valid.
                    byte[] array = mD.ComputeHash(Encoding.Unicode.GetBytes(ReadSystemIdentity()));
                    text = array[3].ToString(Resources.Strings.Decode(4778));
                    text = text + array[11].ToString(Resources.Strings.Decode(4786)) + Resources.Strings.Decode(4794);
                }
                else
                {
                    // With system identity off, the text starts from a fixed decoded string, so
                    // the disabled segments that follow hash only constant text.
                    text = Resources.Strings.Decode(4800);
                }
                if (useWmiProperty)
                {
                    byte[] array2 = mD.ComputeHash(Encoding.Unicode.GetBytes(ReadFirstWmiProperty()));
                    text += array2[3].ToString(Resources.Strings.Decode(4814));
                    text = text + array2[11].ToString(Resources.Strings.Decode(4822)) + Resources.Strings.Decode(4830);
                }
                else
                {
                    // If the first two identifiers are both off, this hashes the same constant on
                    // every machine, so the segment never differs between computers.
                    byte[] array3 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array3[6].ToString(Resources.Strings.Decode(4836));
                    text = text + array3[7].ToString(Resources.Strings.Decode(4844)) + Resources.Strings.Decode(4852);
                }
                if (useMacAddress)
                {
                    byte[] array4 = mD.ComputeHash(Encoding.Unicode.GetBytes(ReadNetworkMacAddress()));
                    text += array4[3].ToString(Resources.Strings.Decode(4858));
                    text = text + array4[11].ToString(Resources.Strings.Decode(4866)) + Resources.Strings.Decode(4874);
                }
                else
                {
                    // Each disabled branch reads its own pair of byte positions, here 15 and 7, so
                    // two disabled segments in a row still differ.
                    byte[] array5 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array5[15].ToString(Resources.Strings.Decode(4880));
                    text = text + array5[7].ToString(Resources.Strings.Decode(4888)) + Resources.Strings.Decode(4896);
                }
                if (useHardwareId)
                {
                    byte[] array6 = mD.ComputeHash(Encoding.Unicode.GetBytes(ReadHardwareId()));
                    text += array6[3].ToString(Resources.Strings.Decode(4902));
                    text = text + array6[11].ToString(Resources.Strings.Decode(4910)) + Resources.Strings.Decode(4918);
                }
                else
                {
                    byte[] array7 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array7[2].ToString(Resources.Strings.Decode(4924));
                    text = text + array7[14].ToString(Resources.Strings.Decode(4932)) + Resources.Strings.Decode(4940);
                }
                if (useSerialNumber)
                {
                    byte[] array8 = mD.ComputeHash(Encoding.Unicode.GetBytes(ReadWmiSerialNumber()));
                    text += array8[3].ToString(Resources.Strings.Decode(4946));
                    text = text + array8[11].ToString(Resources.Strings.Decode(4954)) + Resources.Strings.Decode(4962);
                }
                else
                {
                    // Bytes 1 and 9 of the hash of the text so far are used here.
                    byte[] array9 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array9[1].ToString(Resources.Strings.Decode(4968));
                    text = text + array9[9].ToString(Resources.Strings.Decode(4976)) + Resources.Strings.Decode(4984);
                }
                if (useDeviceValue)
                {
                    byte[] array10 = mD.ComputeHash(Encoding.Unicode.GetBytes(ReadWmiDeviceValue()));
                    text += array10[3].ToString(Resources.Strings.Decode(4990));
                    // No separator is appended here, so the key ends with the two device bytes.
                    text += array10[11].ToString(Resources.Strings.Decode(4998));
                }
                else
                {
                    byte[] array11 = mD.ComputeHash(Encoding.Unicode.GetBytes(text));
                    text += array11[6].ToString(Resources.Strings.Decode(5006));
                    text += array11[8].ToString(Resources.Strings.Decode(5014));
                }
                // Returning inside the lock block still releases HashLock.
                return text;
            }
        }
	}
}
