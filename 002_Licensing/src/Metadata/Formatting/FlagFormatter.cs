/*
 * Gives one static method that passes six flags to the licence provider and returns its string.
 */
using System.Reflection;
namespace Metadata.Formatting
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    internal class FlagFormatter
    {
        public static string Describe(bool first, bool second, bool third, bool fourth, bool fifth, bool sixth)
        {
            // The arguments are reordered: second goes fourth, and third and fourth each move up
            // one place.
            return Licensing.ArithmeticLicenseProvider.ComputeKeyHash(first, third, fourth, second, fifth, sixth);
        }
    }
}
