/*
 * Implements RSA in managed code for the license provider, on top of a nested unsigned big-integer
 * class. ImportParameters turns the key's byte arrays into BigNumber parts. PublicEncryptBlock and
 * PrivateDecryptBlock raise a full key-size block to the public or private exponent modulo the
 * modulus. The encryption, decryption, signing and verification methods build or parse padded
 * blocks around those two primitives, using block type 2 for encryption and block type 1 for
 * signatures. A key has to be imported before any block operation, because both primitives refuse
 * to run while the needed key part is null. BigNumber keeps its value as 32-bit words, least
 * significant first, and hands the heavy arithmetic to Kernel.
 */
#pragma warning disable 1591

namespace Licensing
{
    using System;
    using System.ComponentModel;
    using System.Security.Cryptography;
    using System.Xml;

    internal partial class ActivationLicenseProvider : LicenseProvider
    {
        internal partial class ManagedRsa : RSA
        {
            // Methods derived from base class

            public override void ImportParameters(RSAParameters parameters)
            {
                // Modulus and Exponent are converted unconditionally, so a key without them fails
                // inside the BigNumber byte constructor. Each private part stays null when it is
                // absent, which leaves a public-only key able to encrypt and verify, while
                // PrivateDecryptBlock rejects it as "Not initialized".
                Modulus = new BigNumber(parameters.Modulus);
                Exponent = new BigNumber(parameters.Exponent);
                P = !ReferenceEquals(parameters.P, null) ? new BigNumber(parameters.P) : null;
                Q = !ReferenceEquals(parameters.Q, null) ? new BigNumber(parameters.Q) : null;
                DP = !ReferenceEquals(parameters.DP, null)
                                 ? new BigNumber(parameters.DP)
                                 : null;
                DQ = !ReferenceEquals(parameters.DQ, null)
                                 ? new BigNumber(parameters.DQ)
                                 : null;
                InverseQ = !ReferenceEquals(parameters.InverseQ, null)
                                 ? new BigNumber(parameters.InverseQ)
                                 : null;
                D = !ReferenceEquals(parameters.D, null) ? new BigNumber(parameters.D) : null;
            }

            public override RSAParameters ExportParameters(bool includePrivateParameters)
            {
                RSAParameters result = new RSAParameters();

                result.Modulus = Modulus.GetBytes();
                result.Exponent = Exponent.GetBytes();

                // Private export assumes every private part was imported. On a public-only key the
                // first GetBytes call on a null part throws NullReferenceException.
                if (includePrivateParameters)
                {
                    result.P = P.GetBytes();
                    result.Q = Q.GetBytes();
                    result.DP = DP.GetBytes();
                    result.DQ = DQ.GetBytes();
                    result.InverseQ = InverseQ.GetBytes();
                    result.D = D.GetBytes();
                }

                return result;
            }

            public byte[] PublicEncryptBlock(byte[] data)
            {
                // Blocks must be exactly the key size: for a 128-byte key the input must be 128
                // bytes, no shorter even if the leading bytes are zero.
                if (data.Length != KeySizeBytes)
                {
                    throw new ArgumentException("Wrong data length");
                }

                if (ReferenceEquals(Modulus, null))
                {
                    throw new ArgumentException("Not initialized");
                }

                // c = m ** e mod n
                BigNumber value = new BigNumber(data);
                // Bytes are read as a big-endian unsigned number, and it must be strictly below
                // the modulus for the modular power to be meaningful. Equal or larger inputs throw
                // instead of wrapping.
                if (value >= Modulus)
                {
                    throw new ArgumentException("Input greater than the key");
                }

                value = value.ModPow(Exponent, Modulus);
                // The BigNumber byte constructor strips leading zero words, so the result can come
                // back shorter than the key. With a 128-byte key, a result whose top byte is zero
                // may be 127 bytes, and LeftPadToLength restores the fixed width that the padding
                // parsers index into.
                byte[] bytes = value.GetBytes();
                // Expand with leading zeros to the key size
                return LeftPadToLength(bytes, KeySizeBytes);
            }

            public byte[] PrivateDecryptBlock(byte[] data)
            {
                if (data.Length != KeySizeBytes)
                {
                    throw new ArgumentException("Wrong data length");
                }

                // Only D is checked for the private operation. The modulus used in the comparison
                // below is assumed to have been imported along with it.
                if (ReferenceEquals(D, null))
                {
                    throw new ArgumentException("Not initialized");
                }

                // m = c ** d mod n
                BigNumber value = new BigNumber(data);
                if (value >= Modulus)
                {
                    throw new ArgumentException("Input greater than the key");
                }

                value = value.ModPow(D, Modulus);
                byte[] bytes = value.GetBytes();
                // Expand with leading zeros to the key size
                return LeftPadToLength(bytes, KeySizeBytes);
            }

            public bool HasValidKeyParts()
            {
                // n = pq
                BigNumber n = P * Q;
                // Only two properties are checked: that the primes multiply to the modulus, and
                // that the exponent is coprime to phi. D, DP, DQ and InverseQ are not examined,
                // and a null P or Q fails inside the multiplication.
                if (n != Modulus)
                {
                    return false;
                }

                // phi = (p-1)(q-1)
                BigNumber pMinusOne = P - (BigNumber)1;
                BigNumber qMinusOne = Q - (BigNumber)1;
                // Worked example: p = 61 and q = 53 give n = 3233 and phi = 60 × 52 = 3120. With e
                // = 17, gcd(17, 3120) = 1, so the key parts pass.
                BigNumber phi = pMinusOne * qMinusOne;

                // e must be coprime to phi
                BigNumber gcd = Exponent.Gcd(phi);
                if (gcd != 1)
                {
                    return false;
                }

                return true;
            }

            // Encrypt
            public byte[] EncryptPkcs1(byte[] data, bool useOaep)
            {
                // Only the block-type-2 layout is built: 0x00, 0x02, padLength nonzero padding
                // bytes, 0x00, then the data, for a total of exactly KeySizeBytes.
                if (useOaep)
                {
                    throw new ArgumentException("OAEP not supported");
                }

                int dataLength = data.Length;
                // padding length = key size - 3 framing bytes - data length
                int padLength = KeySizeBytes - 3 - dataLength;

                // At least 8 padding bytes are required, so the largest message is KeySizeBytes −
                // 11. For a 128-byte key that is 117 bytes, and a 118-byte message throws.
                if (padLength < 8)
                {
                    throw new ArgumentException("plaintext exceeds maximum for modulus");

                }

                byte[] freeTmp = new byte[KeySizeBytes];

                // Prepare block type and padding
                // let block type = 0x02 (see PKCS#1, version 2.0, section 7.2.1)
                freeTmp[0] = 0x00;
                // A leading 0x00 keeps the block's value below the modulus, which
                // PublicEncryptBlock requires.
                freeTmp[1] = 0x02;
                byte[] padding = new byte[padLength];
                RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
                rng.GetBytes(padding);
                // fill the padding with random non-0 values
                for (int i = 0; i < padLength; i++)
                {
                    // A zero random byte at index i is replaced by the low byte of i. At every
                    // index whose low byte is zero (0, 256, …) the byte is forced to 1. Together
                    // these guarantee that no padding byte is zero, which DecryptPkcs1 relies on
                    // when it searches for the first zero as the end of the padding.
                    if (padding[i] == 0)
                    {
                        padding[i] = (byte)(i);
                    }
                    if ((byte)i == 0)
                    {
                        padding[i] = (byte)1;

                    }
                }
                Array.Copy(padding, 0, freeTmp, 2, padLength);
                // This zero separator sits at index padLength + 2, and the data fills the
                // remaining tail up to the last byte of the block.
                freeTmp[padLength + 2] = 0x00;
                Array.Copy(data, 0, freeTmp, padLength + 3, dataLength);
                return PublicEncryptBlock(freeTmp);
            }

            public byte[] DecryptPkcs1(byte[] data, bool useOaep)
            {
                if (useOaep)
                {
                    throw new ArgumentException("OAEP not supported");
                }

                // The private operation returns a block padded to the key size, so indexes 0 and 1
                // always exist here.
                byte[] tmpDec = PrivateDecryptBlock(data);

                if (tmpDec[0] != 0x00 || tmpDec[1] != 0x02)
                {
                    // Invalid padding
                    throw new ArgumentException("Bad message");
                }

                // The scan returns everything after the first zero byte at index 2 or later. With
                // a 128-byte block and the first zero at index 100, the result is the 27 bytes
                // from 101 to 127. The last byte is never taken as the separator, and a block with
                // no zero before it throws "Bad message".
                for (int length = tmpDec.Length, index = 0x02; index < length - 1; index++)
                {
                    if (tmpDec[index] == 0x00)
                    {
                        index++;
                        int resultLength = length - index;
                        byte[] freeTemp = new byte[resultLength];
                        Array.Copy(tmpDec, index, freeTemp, 0, resultLength);
                        return freeTemp;
                    }
                }

                throw new ArgumentException("Bad message");
            }

            // Other methods

            public HashKind GetHashKindFromName(string oid)
            {
                HashKind algo;

                // The OID is compared case-insensitively against the OIDs that CryptoConfig maps
                // for two hash names. Any other OID, including null, falls through to the
                // exception.
                if (string.Compare(oid, CryptoConfig.MapNameToOID("SHA256"), true) == 0)
                {
                    algo = HashKind.MD5;
                }
                else if (string.Compare(oid, CryptoConfig.MapNameToOID("SHA384"), true) == 0)
                {
                    algo = HashKind.Sha1;
                }
                else
                {
                    throw new ArgumentException("Unsupported algorithm");
                }

                return algo;
            }

            public byte[] SignHash(byte[] hash, string oid)
            {
                // Signing here is the private-key operation on a padded hash. The hash is not
                // recomputed, so the caller must pass a digest of the expected length.
                HashKind kind = GetHashKindFromName(oid);
                return PadForSigning(hash, kind);
            }

            public byte[] PadForSigning(byte[] hash, HashKind kind)
            {
                int dataLength = hash.Length;
                int padLength = 0;
                byte[] freeTmp;
                int i;

                // padLength starts at 0. Any kind not named in this switch therefore fails the
                // minimum-padding check below with "Hash too long for the modulus".
                switch (kind)
                {
                    // With None, the hash is placed raw after the padding, and its length only has
                    // to leave room for at least 8 padding bytes.
                    case HashKind.None:
                        padLength = KeySizeBytes - 3 - dataLength;
                        break;
                    case HashKind.MD2:
                    case HashKind.MD4:
                    case HashKind.MD5:
                        if (dataLength != 16)
                        {
                            throw new ArgumentException("Invalid length for sha256");
                        }
                        // The 34 bytes reserved here are the 18-byte md5DigestInfo prefix plus a
                        // 16-byte hash. Sha1 reserves 35, which is the 15-byte sha1DigestInfo
                        // prefix plus a 20-byte hash.
                        padLength = KeySizeBytes - 3 - 34;
                        break;
                    case HashKind.Sha1:
                        if (dataLength != 20)
                        {
                            throw new ArgumentException("Invalid length for hash");
                        }
                        padLength = KeySizeBytes - 3 - 35;
                        break;
                }

                if (padLength < 8)
                {
                    throw new ArgumentException("Hash too long for the modulus");
                }

                // Build up encoded data to encipher
                freeTmp = new byte[KeySizeBytes];
                freeTmp[0] = 0x00; // m < n
                freeTmp[1] = 0x01; // block type
                // Worked layout for a 128-byte key and Sha1: padLength = 128 − 3 − 35 = 90. Bytes
                // 2 to 91 are 0xff, byte 92 is 0x00, the prefix occupies 93 to 107, and the hash
                // occupies 108 to 127.
                for (i = 0; i < padLength; i++)
                {
                    freeTmp[i + 2] = 0xff;
                }
                freeTmp[padLength + 2] = 0x00;
                switch (kind)
                {
                    case HashKind.None:
                        Array.Copy(hash, 0, freeTmp, padLength + 3, dataLength);
                        break;
                    case HashKind.MD2:
                    case HashKind.MD4:
                    case HashKind.MD5:
                        Array.Copy(md5DigestInfo, 0, freeTmp, padLength + 3, 18);
                        // Byte 13 of the copied prefix is overwritten with the numeric HashKind,
                        // so one table serves MD2, MD4 and MD5. VerifyPadded reads this byte back
                        // and zeroes it before comparing against the table.
                        freeTmp[padLength + 3 + 13] = (byte)kind;
                        Array.Copy(hash, 0, freeTmp, padLength + 3 + 18, dataLength);
                        break;
                    case HashKind.Sha1:
                        Array.Copy(sha1DigestInfo, 0, freeTmp, padLength + 3, 15);
                        Array.Copy(hash, 0, freeTmp, padLength + 3 + 15, dataLength);
                        break;
                }
                // Applying the private exponent to the padded block produces the signature, which
                // VerifyPadded undoes with PublicEncryptBlock.
                return PrivateDecryptBlock(freeTmp);
            }

            public bool VerifyHash(byte[] hash, string oid, byte[] signature)
            {
                HashKind kind = GetHashKindFromName(oid);
                return VerifyPadded(hash, signature, kind);
            }

            public bool VerifyPadded(byte[] hash, byte[] signature, HashKind kind)
            {
                int signatureLength = signature.Length;

                // Check length of signature
                if (signatureLength != KeySizeBytes)
                {
                    return false;
                }

                // A signature of the right length but not below the modulus makes
                // PublicEncryptBlock throw ArgumentException, rather than this method returning
                // false.
                byte[] freeTmp = PublicEncryptBlock(signature);

                // Type
                if (freeTmp[0] != 0x00 || freeTmp[1] != 0x01)
                {
                    return false;
                }

                // Find zero at end of padding
                for (int length = freeTmp.Length, index = 0x02; index < length - 1; index++)
                {
                    // Every byte between the block type and the separator must be 0xff. The first
                    // byte that is neither 0xff nor 0x00 stops the scan, and the method returns
                    // false.
                    byte f = freeTmp[index];
                    if (f == 0x00)
                    {
                        index++;
                        int digestLength = length - index;

                        // A 34-byte tail is treated as the MD-family layout whatever kind was
                        // requested. The kind byte at offset 13 must match, and after it is zeroed
                        // the remaining bytes must equal the stored md5DigestInfo table exactly.
                        if (digestLength == 34)
                        {
                            // Required hash algo
                            if (freeTmp[index + 13] != (byte)kind)
                            {
                                return false;
                            }

                            // Set byte in algo sum to 0x00 so it will equal
                            freeTmp[index + 13] = 0x00;

                            // The 18-byte prefix is compared first, then 16 hash bytes. The hash
                            // argument must therefore hold at least 16 bytes.
                            if (!BytesMatchAt(freeTmp, index, md5DigestInfo, 0, 18))
                            {
                                return false;
                            }
                            return BytesMatchAt(freeTmp, index + 18, hash, 0, 16);
                        }

                        // A 35-byte tail is accepted only when Sha1 was requested, and it checks
                        // the 15-byte prefix followed by 20 hash bytes.
                        if (digestLength == 35 && kind == HashKind.Sha1)
                        {
                            if (!BytesMatchAt(freeTmp, index, sha1DigestInfo, 0, 15))
                            {
                                return false;
                            }

                            return BytesMatchAt(freeTmp, index + 15, hash, 0, 20);
                        }

                        // Raw digest without algorithm identifier
                        return (digestLength == hash.Length && kind == HashKind.None && BytesMatchAt(freeTmp, index, hash, 0, digestLength));
                    }
                    // This check runs only for nonzero bytes, because a zero has already returned
                    // above. It enforces the all-0xff padding that PadForSigning writes.
                    if (f != 0xff)
                    {
                        break;
                    }
                }

                return false;
            }

            public byte[] SignData(byte[] data, HashAlgorithm hashAlgorithm)
            {
                // The kind is resolved before hashing, so an unsupported algorithm throws without
                // computing a digest.
                HashKind algo = GetHashKind(hashAlgorithm);

                byte[] hash = hashAlgorithm.ComputeHash(data);
                byte[] signature = PadForSigning(hash, algo);

                return signature;
            }


            public bool VerifyData(byte[] data, HashAlgorithm hashAlgorithm, byte[] signature)
            {
                // The data is rehashed with the same algorithm instance, and the fresh digest is
                // checked against the signature. Any mismatch yields false, not an exception.
                HashKind algo = GetHashKind(hashAlgorithm);

                byte[] hash = hashAlgorithm.ComputeHash(data);
                return VerifyPadded(hash, signature, algo);
            }

            // Public properties required by base class
            public override byte[] EncryptValue(byte[] rgb)
            {
                // The base class's raw value operations map directly onto the unpadded block
                // primitives, so the same exact-length and below-modulus rules apply.
                return PublicEncryptBlock(rgb);
            }

            public override byte[] DecryptValue(byte[] rgb)
            {
                return PrivateDecryptBlock(rgb);
            }

            public override string KeyExchangeAlgorithm
            {
                get { return "RSA-PKCS1-KeyEx"; }
            }

            public override string SignatureAlgorithm
            {
                get { return "http://www.w3.org/2000/09/xmldsig#rsa-sha1"; }
            }

            public override int KeySize
            {
                // Size is reported in bits from the byte size of the key, so 128 bytes gives 1024.
                // Setting it always throws, which means the key material alone determines the
                // size.
                get { return KeySizeBytes * 8; }
                set { throw new ArgumentException(); }
            }

            // Other methods

            protected override void Dispose(bool disposing)
            {
                // Clearing the references sets Modulus and D to null, which are the values
                // PublicEncryptBlock and PrivateDecryptBlock test before doing any work.
                Modulus = Exponent = P = Q = DP = DQ = InverseQ = D = null;
            }

            private bool BytesMatchAt(byte[] left, int leftOffset, byte[] right, int rightOffset, int count)
            {
                // Returns at the first differing byte, and a count of zero matches trivially.
                // There is no bounds check, so offsets past either array throw
                // IndexOutOfRangeException.
                for (int i = 0; i < count; i++)
                {
                    if (left[i + leftOffset] != right[i + rightOffset])
                    {
                        return false;
                    }
                }

                return true;
            }

            private byte[] LeftPadToLength(byte[] data, int length)
            {
                int dataLength = data.Length;
                // The same array is returned when it is already long enough, and longer input is
                // not truncated.
                if (dataLength >= length)
                {
                    return data;
                }

                // For 126 bytes padded to 128, offset is 2: two zero bytes come first, followed by
                // the original bytes in their order.
                byte[] freeTmp = new byte[length];
                // Copy to end of temp
                int offset = length - dataLength;
                for (int i = 0; i < offset; i++)
                {
                    freeTmp[i] = 0x00;
                }
                Array.Copy(data, 0, freeTmp, offset, dataLength);

                return freeTmp;

            }


            private string KeyToBase64(BigNumber number)
            {
                // The bytes come from GetBytes, so leading zero words dropped by normalization are
                // not represented in the Base64 text.
                byte[] bytes = number.GetBytes();
                return Convert.ToBase64String(bytes);
            }

            // read a single element from an XML stream
            private bool ReadXmlKeyElement(XmlReader reader, string elementName, string expectedName, ref BigNumber target)
            {
                // The name comparison is case-insensitive. On a mismatch the reader is not
                // advanced and target keeps its previous value.
                if (string.Compare(elementName, expectedName, true) != 0)
                {
                    return false;
                }

                // ReadString consumes the element's text. Text that is not valid Base64 makes
                // Convert.FromBase64String throw FormatException before target is touched.
                string text = reader.ReadString();
                byte[] bytes = Convert.FromBase64String(text);
                BigNumber number = new BigNumber(bytes);
                target = number;
                return true;
            }

            private HashKind GetHashKind(HashAlgorithm hashAlgorithm)
            {
                // The runtime type is compared for exact identity. Subclasses and other MD5 or
                // SHA1 implementations are therefore rejected as unsupported.
                Type type = hashAlgorithm.GetType();
                if (ReferenceEquals(type, typeof(MD5CryptoServiceProvider)))
                {
                    return HashKind.MD5;
                }
                if (ReferenceEquals(type, typeof(SHA1CryptoServiceProvider)))
                {
                    return HashKind.Sha1;
                }

                throw new ArgumentException("Unsupported algorithm");
            }

            static ManagedRsa()
            {
                // These prefixes are copied and compared with fixed lengths: 18 bytes for
                // md5DigestInfo and 15 bytes for sha1DigestInfo. Those lengths must match the
                // array sizes set here.
                md5DigestInfo =  new byte[] {
                0x30, 0x20, 0x30, 0x0C, 0x06, 0x08, 0x2A, 0x86, 0x48, 0x86, 0xF7, 0x0D, 0x02, 0x00, 0x05, 0x00
                , 0x04, 0x10 };
                sha1DigestInfo =  new byte[] {
                0x30, 0x21, 0x30, 0x09, 0x06, 0x05, 0x2B, 0x0E, 0x03, 0x02, 0x1A, 0x05, 0x00, 0x04, 0x14 };
            }
        }

        // Helper class to handle large numbers.
        private partial class BigNumber
        {
            // a number stored as a uint32 array, LSB first
            private uint[] DivRem;
            /// <summary>
            /// wordCount is the number of words in use, and it can be smaller than the array when
            /// spare capacity was allocated. It starts at 1 so that the single-word uint
            /// constructor leaves it correct.
            /// </summary>
            private uint wordCount = 1;

            // Constructors

            // Create x-bit array init to 0
            public BigNumber(Sign sign, uint length)
            {
                // The Sign argument is not stored, so every instance is unsigned. All length words
                // start at zero and all of them count as used.
                DivRem = new uint[length];
                wordCount = length;
            }

            // Clone
            public BigNumber(BigNumber source)
            {
                // The array is cloned, so later changes to the copy do not affect the source's
                // words.
                DivRem = (uint[])source.DivRem.Clone();
                wordCount = source.wordCount;
            }

            // Clone adding extra 0 words
            public BigNumber(BigNumber source, uint length)
            {
                // length must be at least source.wordCount, or the copy throws
                // IndexOutOfRangeException. The extra words stay zero and outside wordCount.
                DivRem = new uint[length];
                for (uint i = 0u; i < source.wordCount; i++)
                {
                    DivRem[i] = source.DivRem[i];
                }
                wordCount = source.wordCount;
            }

            // Create a bignum from a byte array.  Leading 0 bytes are fine
            public BigNumber(byte[] bytes)
            {
                // Four bytes make one word, and a partial group adds one more. A 5-byte input
                // therefore needs 2 words.
                wordCount = (uint)(bytes.Length >> 2);
                int remainder = (bytes.Length & 0x03);
                if (remainder != 0)
                {
                    wordCount++;
                }
                DivRem = new uint[wordCount];

                int source = bytes.Length - 1;
                int target = 0;
                // Words are filled from the end of the array, because the input is big-endian. For
                // {0x01, 0x02, 0x03, 0x04, 0x05} the loop builds word 0 = 0x02030405 from bytes 1
                // to 4 and stops with source at 0.
                while (source >= 3)
                {
                    DivRem[target] =
                        ((uint)bytes[source - 3]) << 24 |
                        ((uint)bytes[source - 2]) << 16 |
                        ((uint)bytes[source - 1]) << 8 |
                        bytes[source];
                    source -= 4;
                    target++;
                }

                // The leftover leading bytes form the top word. In the example above, remainder 1
                // sets word 1 to 0x01.
                switch (remainder)
                {
                    case 1:
                        DivRem[wordCount - 1] = bytes[0];
                        break;
                    case 2:
                        DivRem[wordCount - 1] = (uint)bytes[0] << 8 | (uint)bytes[1];
                        break;
                    case 3:
                        DivRem[wordCount - 1] = (uint)bytes[0] << 16 | (uint)bytes[1] << 8 | (uint)bytes[2];
                        break;
                }

                // Remove leading 0's.
                Normalize();
            }

            // Create a bignum from a 32-bit uint
            public BigNumber(uint value)
            {
                // Zero is stored as one zero word, and wordCount keeps its initial value of 1.
                DivRem = new uint[] { value };
            }

            // Create a bignum from a 64-bit uint
            public BigNumber(ulong value)
            {
                // The low 32 bits go into word 0 and the high bits into word 1. For example,
                // 0x100000002 becomes {2, 1}.
                DivRem = new uint[]
                {
                    ((uint)value),
                    ((uint)((ulong)(value >> 32)))
                };
                wordCount = 2;

                // Remove any 0 words.
                Normalize();
            }


            // Implicit conversions

            public static implicit operator BigNumber(uint value)
            {
                return new BigNumber(value);
            }

            public static implicit operator BigNumber(int value)
            {
                // BigNumber has no negative values, so negative ints are rejected instead of
                // wrapping.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("Value cannot be negative.");
                }
                else
                {
                    return new BigNumber((uint)value);
                }
            }

            public static implicit operator BigNumber(ulong value)
            {
                return new BigNumber(value);
            }

            // Arithmetic operators

            public static BigNumber operator +(BigNumber left, BigNumber right)
            {
                // The zero shortcuts return copies, so the sum never shares an array with either
                // operand.
                if (left == 0)
                {
                    return new BigNumber(right);
                }
                else if (right == 0)
                {
                    return new BigNumber(left);
                }
                else
                {
                    return Kernel.Add(left, right);
                }
            }

            public static BigNumber operator -(BigNumber left, BigNumber right)
            {
                // right is tested first, so 0 − 0 returns a zero copy. A nonzero value subtracted
                // from zero throws.
                if (right == 0)
                {
                    return new BigNumber(left);
                }
                else if (left == 0)
                {
                    // Underflow
                    throw new ArithmeticException();
                }
                else
                {
                    // Subtraction is unsigned: a result below zero throws ArithmeticException
                    // instead of producing a negative number.
                    switch (Kernel.Compare(left, right))
                    {
                        case Sign.Zero:
                            // Same number
                            return 0;
                        case Sign.Positive:
                            // Left is greater
                            return Kernel.Subtract(left, right);
                        case Sign.Negative:
                            // Right is greater, underflow
                            throw new ArithmeticException();
                        default:
                            throw new Exception();
                    }
                }
            }

            // Divide by an int.
            public static int operator %(BigNumber left, int right)
            {
                // The remainder is taken with the divisor's magnitude. When right is not positive,
                // the result is negated, so its sign follows the divisor.
                if (right > 0)
                {
                    return (int)Kernel.DwordMod(left, (uint)right);
                }
                else
                {
                    return -(int)Kernel.DwordMod(left, (uint)-right);
                }
            }

            // Divide by a uint32, return the remaining uint32.
            public static uint operator %(BigNumber left, uint right)
            {
                return Kernel.DwordMod(left, right);
            }

            public static BigNumber operator %(BigNumber left, BigNumber right)
            {
                // Output parameter [1] is the remainder
                return Kernel.DivMod(left, right)[1];
            }

            // Divide by an int
            public static BigNumber operator /(BigNumber left, int right)
            {
                // Only positive divisors are accepted. Negative values throw ArithmeticException
                // just like zero does.
                if (right > 0)
                {
                    return Kernel.DwordDiv(left, (uint)right);
                }
                else
                {
                    // Can't divide by 0
                    throw new ArithmeticException();
                }
            }

            public static BigNumber operator /(BigNumber left, BigNumber right)
            {
                // Output parameter [0] is the quotient
                return Kernel.DivMod(left, right)[0];
            }

            // Multiply
            public static BigNumber operator *(BigNumber left, BigNumber right)
            {
                // Check for x * 0 or 0 * y
                if (left == 0 || right == 0)
                {
                    return 0;
                }

                // maxDigits = length of a + length of b
                if (left.DivRem.Length < (int)left.wordCount)
                {
                    throw new IndexOutOfRangeException();
                }
                if (right.DivRem.Length < (int)right.wordCount)
                {
                    throw new IndexOutOfRangeException();
                }
                // The product can never need more words than the two operands together. A 3-word
                // value times a 2-word value gets 5 words.
                BigNumber product = new BigNumber(Sign.Positive, left.wordCount + right.wordCount);

                // Kernel.Multiply writes into the zeroed product array starting at word 0.
                // Normalize then drops unused high words.
                Kernel.Multiply(left.DivRem, 0, left.wordCount, right.DivRem, 0, right.wordCount, product.DivRem, 0);
                product.Normalize();
                return product;
            }
        }
    }
}
