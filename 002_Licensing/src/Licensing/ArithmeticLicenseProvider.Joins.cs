/*
 * The members that the other parts of this provider call and that none of them holds: the licence
 * request, which the byte-table provider answers with TraderPad's own check, and the other half of BigNumber (its words,
 * constructors, comparison and operators), whose division, shifts and products are BigNumberOps'.
 */
using System;
using System.ComponentModel;

namespace Licensing
{
    internal partial class ArithmeticLicenseProvider
    {
        /// <summary>
        /// Each request builds a new ByteTableLicenseProvider and hands it the four arguments
        /// unchanged, so the licence returned, or any exception allowed by allowExceptions, comes
        /// from that provider.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return new ByteTableLicenseProvider().GetLicense(context, type, instance, allowExceptions);
        }

        /// <summary>
        /// QueryCryptoProperty passes this as the access value when it opens a key for reading.
        /// ComputeCryptoHash uses KeyStoreFlags instead when it writes.
        /// </summary>
        private const uint TopBit = 0x80000000u;
        private const uint KeyStoreFlags = ByteTableLicenseProvider.AccessFlags;
        private static readonly object HashLock = new object();
        /// <summary>
        /// When it is non-empty, GetMachineId and GetLicenseKey put it in front of their hash
        /// input, so changing it changes both formatted outputs.
        /// </summary>
        private static string keyPrefix = "";

        // Each reader's result, read once per process.
        private static bool processorIdRead;
        private static string processorId;
        /// <summary>
        /// The field names do not match their readers. For example, macAddress is filled by
        /// ReadFirstWmiProperty, and deviceId by ReadNetworkMacAddress.
        /// </summary>
        private static bool macAddressRead;
        private static string macAddress;
        private static bool deviceIdRead;
        private static string deviceId;
        private static bool systemIdentityRead;
        private static string systemIdentity;
        private static bool deviceValueRead;
        private static string deviceValue;
        private static bool serialNumberRead;
        private static string serialNumber;
        private static bool deviceIdSegmentRead;
        private static string deviceIdSegment;

        internal delegate void ExecutableAction();

        internal delegate void DeferredAction();

        // The same routines as the byte-table provider's, under this provider's names.
        private static string ComputeHashText(string text) { return ByteTableLicenseProvider.ComputeMd5Hex(text); }
        private static string ReadHardwareId() { return ByteTableLicenseProvider.expK40byv(); }
        private static bool IsEnabled() { return ByteTableLicenseProvider.IsTamperDetected(); }
        private static uint OpenKeyContainer(string name, uint access, uint share, IntPtr security, uint creation, uint flags, IntPtr template) { return ByteTableLicenseProvider.OpenNativeHandle(name, access, share, security, creation, flags, template); }
        private static uint GetKeyValueSize(uint handle, IntPtr sizeHigh) { return ByteTableLicenseProvider.GetNativeDataLength(handle, sizeHigh); }
        private static bool ReadKeyValue(uint handle, byte[] buffer, uint count, ref uint read, IntPtr overlapped) { return ByteTableLicenseProvider.ReadNativeData(handle, buffer, count, ref read, overlapped); }
        private static bool WriteKeyValue(uint handle, byte[] buffer, uint count, ref uint written, IntPtr overlapped) { return ByteTableLicenseProvider.WriteNativeData(handle, buffer, count, ref written, overlapped); }
        private static bool CloseKeyHandle(uint handle) { return ByteTableLicenseProvider.CloseNativeHandle(handle); }
        private static int GetSmbiosData(IntPtr table, ref long size) { return ByteTableLicenseProvider.GetFirmwareTable(table, ref size); }

        /// <summary>
        /// Compare returns these values, and they follow the usual -1/0/1 ordering convention.
        /// </summary>
        private enum NumberSign { Negative = -1, Zero = 0, Positive = 1 }

        private partial class BigNumber
        {
            // The value's words, least significant first; Length counts the words in use.
            internal uint[] Data;
            internal uint Length = 1;

            /// <summary>
            /// The sign argument is not stored: the number starts as length zero words with Length
            /// equal to length. Operator * relies on those zeroed words as the product buffer.
            /// </summary>
            public BigNumber(NumberSign sign, uint length)
            {
                Data = new uint[length];
                Length = length;
            }

            /// <summary>
            /// This clones the whole Data array, not just the Length words in use. A later change
            /// to the copy's words never reaches source.
            /// </summary>
            public BigNumber(BigNumber source)
            {
                Data = (uint[])source.Data.Clone();
                Length = source.Length;
            }

            /// <summary>
            /// The new length must be at least source.Length, or Array.Copy throws. Only the used
            /// words are copied, and the extra words stay zero as headroom.
            /// </summary>
            public BigNumber(BigNumber source, uint length)
            {
                Data = new uint[length];
                Array.Copy(source.Data, Data, source.Length);
                Length = source.Length;
            }

            /// <summary>
            /// Length keeps its field initializer of 1, so the value occupies a single word.
            /// </summary>
            public BigNumber(uint value)
            {
                Data = new uint[] { value };
            }

            public static implicit operator BigNumber(uint value)
            {
                return new BigNumber(value);
            }

            /// <summary>
            /// A negative value throws, because BigNumber keeps only a magnitude and has no sign to
            /// hold it.
            /// </summary>
            public static implicit operator BigNumber(int value)
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                return new BigNumber((uint)value);
            }

            /// <summary>Drops the zero words at the top, keeping at least one word.</summary>
            internal void Normalize()
            {
                // For example, Data [7, 0, 0] with Length 3 ends with Length 1. The words above
                // Length are left in the array.
                while (Length > 1 && Data[Length - 1] == 0)
                {
                    Length--;
                }
            }

            /// <summary>
            /// The top zero words are trimmed in local copies of the lengths, so neither argument
            /// is changed. With different trimmed lengths, the longer number is larger. Otherwise
            /// the words are compared from the top down. For example, [5, 0] with Length 2 and [5]
            /// with Length 1 both trim to one word and compare as Zero.
            /// </summary>
            internal static NumberSign Compare(BigNumber left, BigNumber right)
            {
                uint leftLength = left.Length, rightLength = right.Length;
                while (leftLength > 1 && left.Data[leftLength - 1] == 0) leftLength--;
                while (rightLength > 1 && right.Data[rightLength - 1] == 0) rightLength--;
                if (leftLength != rightLength)
                {
                    return leftLength > rightLength ? NumberSign.Positive : NumberSign.Negative;
                }
                for (uint i = leftLength; i-- > 0;)
                {
                    if (left.Data[i] != right.Data[i])
                    {
                        return left.Data[i] > right.Data[i] ? NumberSign.Positive : NumberSign.Negative;
                    }
                }
                return NumberSign.Zero;
            }

            public static bool operator ==(BigNumber left, BigNumber right)
            {
                // The reference checks run first, so two nulls are equal and one null is unequal
                // without Compare ever reading Data.
                if (ReferenceEquals(left, right)) return true;
                if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) return false;
                return Compare(left, right) == NumberSign.Zero;
            }

            public static bool operator !=(BigNumber left, BigNumber right)
            {
                return !(left == right);
            }

            public override bool Equals(object obj)
            {
                // A non-BigNumber obj becomes null, and since this is never null, the result is
                // false.
                return this == obj as BigNumber;
            }

            public override int GetHashCode()
            {
                // Equal values always share their lowest word, so this hash agrees with ==.
                return (int)Data[0];
            }

            public static BigNumber operator %(BigNumber left, BigNumber right)
            {
                return BigNumberOps.DivRem(left, right)[1];
            }

            /// <summary>
            /// Element 1 of the pair from DivRemBySmall is taken as the remainder. Only its lowest
            /// word is returned, which is enough because a remainder below a uint divisor fits in
            /// one word.
            /// </summary>
            public static uint operator %(BigNumber left, uint right)
            {
                return BigNumberOps.DivRemBySmall(left, right)[1].Data[0];
            }

            public static BigNumber operator *(BigNumber left, BigNumber right)
            {
                // The comparison with 0 goes through the implicit int conversion and Compare, so a
                // zero with extra zero words is caught here too.
                if (left == 0 || right == 0)
                {
                    return 0;
                }
                // An a-word number times a b-word number fits in a + b words. Normalize then drops
                // any top words left zero.
                BigNumber product = new BigNumber(NumberSign.Positive, left.Length + right.Length);
                BigNumberOps.MultiplyAddSegment(left.Data, 0, left.Length, right.Data, 0, right.Length, product.Data, 0);
                product.Normalize();
                return product;
            }

            public static BigNumber operator <<(BigNumber value, int bits)
            {
                return BigNumberOps.ShiftLeft(value, bits);
            }

            public static BigNumber operator >>(BigNumber value, int bits)
            {
                return BigNumberOps.ShiftRight(value, bits);
            }

            /// <summary>
            /// This needs big &gt;= small, which Difference ensures before calling. Borrow example:
            /// [0, 1] minus [1] gives 0xFFFFFFFF with borrow 1 in word 0, then 1 - 0 - 1 = 0 in
            /// word 1, and Normalize leaves one word.
            /// </summary>
            private static BigNumber Subtract(BigNumber big, BigNumber small)
            {
                BigNumber result = new BigNumber(NumberSign.Positive, big.Length);
                long borrow = 0;
                for (uint i = 0; i < big.Length; i++)
                {
                    long difference = (long)big.Data[i] - (i < small.Length ? small.Data[i] : 0u) - borrow;
                    result.Data[i] = (uint)difference;
                    borrow = difference < 0 ? 1 : 0;
                }
                result.Normalize();
                return result;
            }

            /// <summary>Arithmetic modulo one number.</summary>
            internal sealed class ModularContext
            {
                private readonly BigNumber modulus;

                internal ModularContext(BigNumber modulus)
                {
                    this.modulus = modulus;
                }

                /// <summary>(first - second) modulo the modulus, never negative.</summary>
                internal BigNumber Difference(BigNumber first, BigNumber second)
                {
                    NumberSign order = Compare(first, second);
                    if (order == NumberSign.Zero)
                    {
                        return 0;
                    }
                    // The larger value always comes first, so Subtract never underflows, and the
                    // difference is reduced afterwards.
                    BigNumber difference = order == NumberSign.Positive ? Subtract(first, second) : Subtract(second, first);
                    difference = difference % modulus;
                    // When first < second, the reduced magnitude d is turned into modulus - d. For
                    // example, with modulus 7, first 3 and second 5, the magnitude is 2, and 7 - 2
                    // gives 5, which equals (3 - 5) mod 7. When d is 0, the result stays 0 instead
                    // of becoming the modulus.
                    if (order == NumberSign.Negative && difference != 0u)
                    {
                        difference = Subtract(modulus, difference);
                    }
                    return difference;
                }
            }
        }
    }
}
