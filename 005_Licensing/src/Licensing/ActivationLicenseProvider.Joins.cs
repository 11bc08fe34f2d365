/*
 * The members that the other parts of VisMarker's provider call and that none of them holds, filled
 * from their twins: the trial checkers' shared fields and the kill timer (as in TraderPad's
 * provider), the record the checkers hold, the settings behind IKeyVerifier (defaults from the
 * twins' settings), the generator's words, and the other half of BigNumber, whose arithmetic is
 * handed on to System.Numerics.BigInteger. The validation routine fails closed: a licence is
 * granted only when the stored blob passes the signature check, and every failure shows the
 * provider's message.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Licensing
{
    internal partial class ActivationLicenseProvider
    {
        // The xorshift generator's words; Seed sets them from the seed and these three constants.
        private const uint SeedA = 842502087u;
        private const uint eRcZrRYAM = 3579807591u;
        private const uint SeedC = 273326509u;
        private const uint HighBitMask = 0x80000000u;
        private const double UnitScale = 1.0 / (int.MaxValue + 1.0);
        private const double RangeScale = 1.0 / (uint.MaxValue + 1.0);
        private uint stateA;
        private uint stateB;
        private uint stateC;
        private uint stateD;
        private uint bitBuffer = 1u;
        private uint lastOutput;

        private static bool emokJr4oaI;
        private static bool isInitialized;
        private static string cachedEntryLocation;
        private static readonly object licenseLock = new object();
        private static readonly object HashLock = new object();

        private static object LicenseLock()
        {
            return licenseLock;
        }

        internal License eCGSveUhV(LicenseContext context, Type type, object instance, bool allowExceptions, bool e, bool i, bool o, string p, string s, object t, bool u, bool v, bool w)
        {
            string message;
            try
            {
                LicenseSettings settings = new LicenseSettings();
                byte[] blob = File.ReadAllBytes(Path.Combine(GetLicenseDirectory(context), LicenseFileName));
                if (settings.Verify(blob))
                    return new ProvisionalLicense(instance, Convert.ToBase64String(blob));
                message = settings.ExpiryMessage;
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            ShowMessage(message);
            if (allowExceptions)
                throw new LicenseException(type, instance, message);
            return null;
        }

        private static string eITFAtXqT() { return ReadIdentifier5(); }
        private static string eKRdeJk5i() { return ReadIdentifier1(); }
        private static string evoVc6stt() { return ReadIdentifier2(); }
        private static string expK40byv() { return ReadIdentifier3(); }
        private static string e1Wlo0scy() { return ReadIdentifier4(); }
        private static string em5xkOZR8() { return ReadIdentifier6(); }

        internal static void WriteLicenseFile(string folder, string fileName, string payload)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(payload);
            using (FileStream stream = new FileStream(Path.Combine(folder, fileName), FileMode.Create, FileAccess.ReadWrite))
                stream.Write(bytes, 0, bytes.Length);
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetModuleFileName(IntPtr module, StringBuilder fileName, int size);

        [DllImport("user32.dll", EntryPoint = "EnableWindow")]
        internal static extern bool SetWindowEnabled(IntPtr window, bool enable);

        [DllImport("kernel32.dll")]
        internal static extern bool TerminateProcess(IntPtr process, uint exitCode);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess")]
        internal static extern IntPtr GetCurrentProcessHandle();

        private interface IKeyVerifier
        {
            DateTime LicenseDate { get; }
            bool UseTriggerCount { get; }
            bool LicenseFlag42 { get; }
            bool LicenseFlag43 { get; }
            bool LicenseFlag47 { get; }
            bool BringToFront { get; }
            int LicenseNumber25 { get; }
            int LicenseNumber33 { get; }
            string ExpiryMessage { get; }
            string LicenseText50 { get; }
            string LicenseText55 { get; }
        }

        /// <summary>
        /// The licence settings: a fixed expiry a day ahead, a 31-day and a 60-run limit, and the
        /// messages and public key, which are hidden strings.
        /// </summary>
        private class LicenseSettings : IKeyVerifier
        {
            private readonly DateTime licenseDate = DateTime.Now.AddDays(1.0);

            public DateTime LicenseDate { get { return licenseDate; } }
            public bool UseTriggerCount { get { return false; } }
            public bool LicenseFlag42 { get { return true; } }
            public bool LicenseFlag43 { get { return true; } }
            public bool LicenseFlag47 { get { return true; } }
            public bool BringToFront { get { return true; } }
            public int LicenseNumber25 { get { return 31; } }
            public int LicenseNumber33 { get { return 60; } }
            public string ExpiryMessage { get { throw StringTable.Strings.Missing(nameof(ExpiryMessage)); } }
            public string LicenseText50 { get { throw StringTable.Strings.Missing(nameof(LicenseText50)); } }
            public string LicenseText55 { get { throw StringTable.Strings.Missing(nameof(LicenseText55)); } }

            /// <summary>
            /// The blob holds a 4-byte length, that many signature bytes, then the signed data.
            /// </summary>
            internal bool Verify(byte[] blob)
            {
                try
                {
                    BinaryReader reader = new BinaryReader(new MemoryStream(blob));
                    byte[] signature = reader.ReadBytes(reader.ReadInt32());
                    byte[] data = reader.ReadBytes(blob.Length - 4 - signature.Length);
                    ManagedRsa key = new ManagedRsa();
                    key.FromXmlString(PublicKeyXml);
                    return key.VerifyData(data, new SHA1CryptoServiceProvider(), signature);
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The trial record: days and runs used, the day last counted and the time last checked.
        /// </summary>
        private class TrialState
        {
            internal int DaysUsed = 1;
            internal int RunsUsed;
            internal DateTime LastDayDate = DateTime.Today;
            internal DateTime LastCheckTime = DateTime.Today;

            internal string Encode(byte[] key, byte[] iv)
            {
                // Every twin writes the record with key names, separators and a date format taken
                // from the hidden table.
                throw StringTable.Strings.Missing(nameof(Encode));
            }
        }

        private partial class CountdownTrial
        {
            internal static CountdownTrial Instance;
            internal Timer ExpiryTimer;
            internal int TriggerCount;
            internal int RunCount;
            private IKeyVerifier verifier;
            private TrialState host;
            private Type targetType;
            private byte[] keyBytes = new byte[0];
            private byte[] dataBytes = new byte[0];

            public CountdownTrial(IKeyVerifier verifier, TrialState host, Type targetType, byte[] keyBytes, byte[] dataBytes)
            {
                this.verifier = verifier;
                this.host = host;
                this.targetType = targetType;
                this.keyBytes = keyBytes;
                this.dataBytes = dataBytes;
            }

            public void ResetInstance()
            {
                if (this.ExpiryTimer != null) this.ExpiryTimer.Dispose();
                CountdownTrial.Instance = null;
            }
        }

        /// <summary>
        /// Ends the process once the expiry message has had its time on screen.
        /// </summary>
        private sealed class RenewalCallback
        {
            internal static Timer renewalTimer;

            internal void OnRenew(object state)
            {
                renewalTimer.Dispose();
                try
                {
                    TerminateProcess(GetCurrentProcessHandle(), 1);
                }
                catch { }
            }
        }

        // The MD values are the last number of their digest OID, which the PKCS #1 padding carries.
        internal enum HashKind { None = 0, MD2 = 2, MD4 = 4, MD5 = 5, Sha1 = 6 }

        private enum Sign { Negative = -1, Zero = 0, Positive = 1 }

        private partial class BigNumber
        {
            private System.Numerics.BigInteger ToInteger()
            {
                byte[] bytes = new byte[wordCount * 4 + 1];
                for (int i = 0; i < wordCount; i++)
                    BitConverter.GetBytes(DivRem[i]).CopyTo(bytes, i * 4);
                return new System.Numerics.BigInteger(bytes);
            }

            private static BigNumber FromInteger(System.Numerics.BigInteger value)
            {
                byte[] bytes = value.ToByteArray();
                Array.Reverse(bytes);
                return new BigNumber(bytes);
            }

            private void Normalize()
            {
                while (wordCount > 1 && DivRem[wordCount - 1] == 0)
                    wordCount--;
            }

            /// <summary>The value as big-endian bytes with no leading zero byte (zero gives one byte).</summary>
            public byte[] GetBytes()
            {
                byte[] bytes = ToInteger().ToByteArray();
                Array.Reverse(bytes);
                int start = 0;
                while (start < bytes.Length - 1 && bytes[start] == 0)
                    start++;
                byte[] result = new byte[bytes.Length - start];
                Array.Copy(bytes, start, result, 0, result.Length);
                return result;
            }

            public BigNumber ModPow(BigNumber exponent, BigNumber modulus)
            {
                return FromInteger(System.Numerics.BigInteger.ModPow(ToInteger(), exponent.ToInteger(), modulus.ToInteger()));
            }

            public BigNumber Gcd(BigNumber other)
            {
                return FromInteger(System.Numerics.BigInteger.GreatestCommonDivisor(ToInteger(), other.ToInteger()));
            }

            public static bool operator ==(BigNumber left, BigNumber right)
            {
                if (ReferenceEquals(left, right)) return true;
                if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
                return Kernel.Compare(left, right) == Sign.Zero;
            }

            public static bool operator !=(BigNumber left, BigNumber right)
            {
                return !(left == right);
            }

            public static bool operator >=(BigNumber left, BigNumber right)
            {
                return Kernel.Compare(left, right) != Sign.Negative;
            }

            public static bool operator <=(BigNumber left, BigNumber right)
            {
                return Kernel.Compare(left, right) != Sign.Positive;
            }

            public override bool Equals(object obj)
            {
                return this == obj as BigNumber;
            }

            public override int GetHashCode()
            {
                return ToInteger().GetHashCode();
            }

            private static class Kernel
            {
                internal static BigNumber Add(BigNumber left, BigNumber right)
                {
                    return FromInteger(left.ToInteger() + right.ToInteger());
                }

                internal static BigNumber Subtract(BigNumber big, BigNumber small)
                {
                    return FromInteger(big.ToInteger() - small.ToInteger());
                }

                internal static Sign Compare(BigNumber left, BigNumber right)
                {
                    return (Sign)Math.Sign(left.ToInteger().CompareTo(right.ToInteger()));
                }

                internal static uint DwordMod(BigNumber number, uint divisor)
                {
                    return (uint)(number.ToInteger() % divisor);
                }

                internal static BigNumber DwordDiv(BigNumber number, uint divisor)
                {
                    return FromInteger(number.ToInteger() / divisor);
                }

                internal static BigNumber[] DivMod(BigNumber dividend, BigNumber divisor)
                {
                    System.Numerics.BigInteger remainder;
                    System.Numerics.BigInteger quotient = System.Numerics.BigInteger.DivRem(dividend.ToInteger(), divisor.ToInteger(), out remainder);
                    return new BigNumber[] { FromInteger(quotient), FromInteger(remainder) };
                }

                /// <summary>Schoolbook product of two word ranges into d, which starts zeroed.</summary>
                internal static void Multiply(uint[] x, uint xOffset, uint xLength, uint[] y, uint yOffset, uint yLength, uint[] d, uint dOffset)
                {
                    for (uint i = 0; i < xLength; i++)
                    {
                        ulong carry = 0;
                        for (uint j = 0; j < yLength; j++)
                        {
                            carry += (ulong)x[xOffset + i] * y[yOffset + j] + d[dOffset + i + j];
                            d[dOffset + i + j] = (uint)carry;
                            carry >>= 32;
                        }
                        d[dOffset + i + yLength] = (uint)carry;
                    }
                }
            }
        }
    }
}
