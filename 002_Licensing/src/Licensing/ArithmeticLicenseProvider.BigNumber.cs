using System.Runtime.InteropServices;
using StatusEventArgs = ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF.e63QIAnb1j5qk4emBV;
namespace Licensing
{
    using System;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

	internal partial class ArithmeticLicenseProvider : LicenseProvider
    {
        private partial class BigNumber
        {
            private sealed partial class BigNumberOps
            {
                public static BigNumber DivideBySmall(BigNumber value, uint divisor)
                {
                    var quotient = new BigNumber(NumberSign.Positive, value.Length!);
                    ulong remainder = 0;
                    for (uint i = value.Length!; i-- > 0;)
                    {
                        remainder <<= 32;
                        remainder |= value.Data![i];
                        quotient.Data![i] = (uint)(remainder / divisor);
                        remainder %= divisor;
                    }
                    quotient.Normalize();
                    return quotient;
                }

                public static BigNumber[] DivRemBySmall(BigNumber value, uint divisor)
                {
                    var quotient = new BigNumber(NumberSign.Positive, value.Length!);
                    ulong remainder = 0;
                    for (uint i = value.Length!; i-- > 0; quotient.Data![i] = (uint)(remainder / divisor), remainder %= divisor)
                    {
                        remainder <<= 32;
                        remainder |= value.Data![i];
                    }

                    quotient.Normalize();
                    BigNumber remainderValue = (BigNumber)(uint)remainder;
                    return new BigNumber[]
                    {
                        quotient,
                        remainderValue
                    };
                }

                public static BigNumber[] DivRem(BigNumber dividend, BigNumber divisor)
                {
                    if (Compare(dividend, divisor) == NumberSign.Negative)
                    {
                        return new BigNumber[]
                        {
                            (BigNumber)0,
                            new BigNumber(dividend)
                        };
                    }

                    dividend.Normalize();
                    divisor.Normalize();
                    if (divisor.Length! == 1)
                    {
                        return DivRemBySmall(dividend, divisor.Data![0]);
                    }

                    uint remainderLength = dividend.Length! + 1;
                    int divisorLength = (int)divisor.Length! + 1;
                    uint mask = TopBit;
                    uint topWord = divisor.Data![divisor.Length! - 1];
                    int shift = 0;
                    int quotientIndex = (int)(dividend.Length! - divisor.Length!);
                    while (mask != 0 && (topWord & mask) == 0)
                    {
                        shift++;
                        mask >>= 1;
                    }

                    var quotient = new BigNumber(NumberSign.Positive, dividend.Length! - divisor.Length! + 1);
                    BigNumber remainder = dividend << shift;
                    uint[] remainderData = remainder.Data!;
                    divisor <<= shift;
                    int steps = (int)(remainderLength - divisor.Length!);
                    int position = (int)remainderLength - 1;
                    uint divisorHigh = divisor.Data![divisor.Length! - 1];
                    ulong divisorNext = divisor.Data![divisor.Length! - 2];
                    while (steps > 0)
                    {
                        ulong numerator = ((ulong)remainderData[position] << 32) + remainderData[position - 1];
                        ulong estimate = numerator / divisorHigh;
                        ulong estimateRemainder = numerator % divisorHigh;
                        while (estimate == 0x100000000u || estimate * divisorNext > (estimateRemainder << 32) + remainderData[position - 2])
                        {
                            estimate--;
                            estimateRemainder += divisorHigh;
                            if (estimateRemainder >= 0x100000000u)
                            {
                                break;
                            }
                        }

                        uint j = 0;
                        int k = position - divisorLength + 1;
                        ulong borrow = 0;
                        uint digit = (uint)estimate;
                        do
                        {
                            borrow += (ulong)divisor.Data![j] * (ulong)digit;
                            uint previous = remainderData[k];
                            remainderData[k] -= (uint)borrow;
                            borrow >>= 32;
                            if (remainderData[k] > previous)
                            {
                                borrow++;
                            }

                            j++;
                            k++;
                        } while (j < divisorLength);

                        k = position - divisorLength + 1;
                        j = 0;
                        if (borrow != 0)
                        {
                            digit--;
                            ulong sum = 0;
                            do
                            {
                                sum = (ulong)remainderData[k] + divisor.Data![j] + sum;
                                remainderData[k] = (uint)sum;
                                sum >>= 32;
                                j++;
                                k++;
                            } while (j < divisorLength);
                        }

                        quotient.Data![quotientIndex--] = digit;
                        position--;
                        steps--;
                    }

                    quotient.Normalize();
                    remainder.Normalize();
                    var result = new[]
                    {
                        quotient,
                        remainder
                    };
                    if (shift != 0)
                    {
                        var shifted = result;
                        var source = shifted;
                        shifted[1] = source[1] >> shift;
                    }

                    return result;
                }

                public static BigNumber ShiftLeft(BigNumber value, int bits)
                {
                    if (bits == 0)
                    {
                        return new BigNumber(value, value.Length + 1);
                    }

                    int wordShift = bits >> 5;
                    bits &= 0x1F;
                    var result = new BigNumber(NumberSign.Positive, value.Length + 1 + (uint)wordShift);
                    uint i = 0;
                    uint length = value.Length!;
                    if (bits > 0)
                    {
                        uint word;
                        uint carry = 0;
                        while (i < length)
                        {
                            word = value.Data![i];
                            result.Data![i + wordShift] = (word << bits) | carry;
                            carry = word >> 32 - bits;
                            i++;
                        }

                        result.Data![i + wordShift] = carry;
                    }
                    else
                    {
                        while (i < length)
                        {
                            result.Data![i + wordShift] = value.Data![i];
                            i++;
                        }
                    }

                    result.Normalize();
                    return result;
                }

                public static BigNumber ShiftRight(BigNumber value, int bits)
                {
                    if (bits == 0)
                    {
                        return new BigNumber(value);
                    }

                    int wordShift = bits >> 5;
                    int bitShift = bits & 0x1F;
                    var result = new BigNumber(NumberSign.Positive, value.Length - (uint)wordShift + 1);
                    uint i = (uint)(result.Data!.Length - 1);
                    uint word;
                    if (bitShift > 0)
                    {
                        uint carry = 0;
                        while (i-- > 0)
                        {
                            word = value.Data![i + wordShift];
                            result.Data![i] = word >> bits | carry;
                            carry = word << 32 - bits;
                        }
                    }
                    else
                    {
                        while (i-- > 0)
                        {
                            result.Data![i] = value.Data![i + wordShift];
                        }
                    }

                    result.Normalize();
                    return result;
                }

                public static BigNumber MultiplyBySmall(BigNumber value, uint factor)
                {
                    var result = new BigNumber(NumberSign.Positive, value.Length + 1);
                    uint i = 0;
                    ulong carry = 0;
                    do
                    {
                        carry += (ulong)value.Data![i] * (ulong)factor;
                        result.Data![i] = (uint)carry;
                        carry >>= 32;
                    } while (++i < value.Length!);

                    result.Data![i] = (uint)carry;
                    result.Normalize();
                    return result;
                }

                public static void MultiplyAddSegment(uint[] left, uint leftOffset, uint leftLength, uint[] right, uint rightOffset, uint rightLength, uint[] target, uint targetOffset)
                {
                    uint i = leftOffset;
                    uint leftEnd = leftOffset + leftLength;
                    uint rightStart = rightOffset;
                    uint rightEnd = rightOffset + rightLength;
                    uint targetIndex = targetOffset;
                    ulong carry;
                    uint t;
                    uint j;
                    while (i < leftEnd)
                    {
                        if (left[i] != 0)
                        {
                            carry = 0;
                            t = targetIndex;
                            j = rightStart;
                            while (j < rightEnd)
                            {
                                carry += (ulong)left[i] * right[j] + target[t];
                                target[t] = (uint)carry;
                                carry >>= 32;
                                j++;
                                t++;
                            }

                            if (carry != 0)
                            {
                                target[t] = (uint)carry;
                            }
                        }

                        i++;
                        targetIndex++;
                    }
                }

                public static void MultiplyAddRange(uint[] left, int leftOffset, int leftLength, uint[] right, int rightOffset, int rightLength, uint[] target, int targetOffset, int targetLength)
                {
                    uint i = (uint)leftOffset;
                    uint leftEnd = i + (uint)leftLength;
                    uint rightStart = (uint)rightOffset;
                    uint rightEnd = rightStart + (uint)rightLength;
                    uint targetStart = (uint)targetOffset;
                    uint targetEnd = targetStart + (uint)targetLength;
                    ulong carry;
                    uint t;
                    uint j;
                    while (i < leftEnd)
                    {
                        if (left[i] != 0)
                        {
                            carry = 0;
                            t = targetStart;
                            j = rightStart;
                            while (j < rightEnd && t < targetEnd)
                            {
                                carry += (ulong)left[i] * right[j] + target[t];
                                target[t] = (uint)carry;
                                carry >>= 32;
                                j++;
                                t++;
                            }

                            if (carry != 0 && t < targetEnd)
                            {
                                target[t] = (uint)carry;
                            }
                        }

                        i++;
                        targetStart++;
                    }
                }

                public static BigNumber GreatestCommonDivisor(BigNumber first, BigNumber second)
                {
                    BigNumber x = first, y = second, previous = y;
                    while (x.Length > 1)
                    {
                        previous = x;
                        x = y % x;
                        y = previous;
                    }

                    if (x == 0u)
                    {
                        return previous;
                    }

                    var u = x.Data![0];
                    uint v = y % u;
                    int power;

                    for (power = 0; ((v | u) & 1) == 0; power++)
                    {
                        v >>= 1;
                        u >>= 1;
                    }

                    while (v != 0)
                    {
                        while ((v & 1) == 0)
                        {
                            v >>= 1;
                        }

                        while ((u & 1) == 0)
                        {
                            u >>= 1;
                        }

                        if (v >= u)
                        {
                            v = v - u >> 1;
                        }
                        else
                        {
                            u = u - v >> 1;
                        }
                    }

                    return (BigNumber)(u << power);
                }

                public static uint ModInverseSmall(BigNumber value, uint modulus)
                {
                    uint first = modulus;
                    uint second = value % modulus;
                    uint lowCoefficient = 0, highCoefficient = 1;
                    while (second > 0)
                    {
                        if (second == 1)
                        {
                            return highCoefficient;
                        }

                        lowCoefficient += first / second * highCoefficient;
                        first %= second;
                        if (first == 0)
                        {
                            break;
                        }

                        if (first == 1)
                        {
                            return modulus - lowCoefficient;
                        }

                        highCoefficient += second / first * lowCoefficient;
                        second %= first;
                    }

                    return 0;
                }

                public static BigNumber ModInverse(BigNumber value, BigNumber modulus)
                {
                    if (modulus.Length == 1)
                    {
                        return (BigNumber)ModInverseSmall(value, modulus.Data![0]);
                    }

                    var coefficients = new[]
                    {
                        (BigNumber)0,
                        (BigNumber)1
                    };
                    var quotients = new BigNumber[2];
                    var remainders = new[]
                    {
                        (BigNumber)0,
                        (BigNumber)0
                    };
                    int step = 0;
                    var current = modulus;
                    var next = value;
                    BigNumber? nextCoefficient = null, result;
                    BigNumber.ModularContext context;
                    BigNumber[]? division = null;
                    context = new BigNumber.ModularContext(modulus);
                    while (next != 0u)
                    {
                        if (step > 1)
                        {
                            nextCoefficient = context.Difference(coefficients[0], coefficients[1] * quotients[0]);
                            coefficients[0] = coefficients[1];
                            coefficients[1] = nextCoefficient;
                        }

                        division = DivRem(current, next);
                        quotients[0] = quotients[1];
                        quotients[1] = division![0];
                        remainders[0] = remainders[1];
                        remainders[1] = division[1];
                        current = next;
                        next = division[1];
                        step++;
                    }

                    if (remainders[0] != 1u)
                    {
                        throw new ArithmeticException();
                    }

                    result = context.Difference(coefficients[0], coefficients[1] * quotients[0]);
                    return result;
                }
            }
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct NameBuffer
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string? Text;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        internal struct EntryInfo
        {
            public nint Handle;
            public int Flags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string? LongText;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string? ShortText;

            public uint Attributes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[]? Payload;

            public int Reserved;
            public uint Low;
            public uint High;
            public nint Cookie;
            public Descriptor Start;
            public Descriptor Middle;
            public Descriptor End;
            public bool IsActive;
            public Descriptor Parent;
            public Descriptor Sibling;
            public int Depth;
            public int Order;
        }

        internal struct Descriptor
        {
            public nint Id;
            public NameBuffer Title;
            public NameBuffer Subtitle;
            public int Level;
        }

        [System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
        internal delegate void StatusChangedHandler(object sender, StatusEventArgs e);
    }
}
