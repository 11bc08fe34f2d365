using TextCatalog;
using System.ComponentModel;
using System.Text;

namespace Licensing
{
    internal partial class ActivationLicenseProvider : LicenseProvider
    {
        internal static string ComputeFingerprint(
            bool includeId1,
            bool includeId2,
            bool includeId3,
            bool includeId4,
            bool includeId5,
            bool includeId6
        )
        {
            // HashLock is held across the identifier reads as well as the hashing, so a slow
            // ReadIdentifier call delays every other caller.
            lock (HashLock)
            {
                var fingerprint = "";
                // One MD5 instance serves every hash below. ComputeHash always yields 16 bytes, so
                // every index used here (0 to 15) is in range.
                var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] id5Hash;
                byte[] id1Hash;
                byte[] chain1Hash;
                byte[] id2Hash;
                byte[] chain2Hash;
                byte[] id3Hash;
                byte[] chain3Hash;
                byte[] id4Hash;
                byte[] chain4Hash;
                byte[] id6Hash;
                byte[] chain6Hash;
                // Identifier 5 comes first and has no earlier text to hash, so when it is excluded
                // a fixed catalog string starts the fingerprint instead of a chained hash.
                if (includeId5)
                {
                    id5Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(ReadIdentifier5()));
                    fingerprint = id5Hash[3]
                        .ToString(RuntimeGuards.GetString(4226));
                    // A further catalog string closes this segment. The first five segments end
                    // this way and the sixth does not.
                    fingerprint += id5Hash[11]
                        .ToString(RuntimeGuards.GetString(4234))
                        + RuntimeGuards.GetString(4242);
                }
                else
                {
                    fingerprint = RuntimeGuards.GetString(4248);
                }
                if (includeId1)
                {
                    id1Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(ReadIdentifier1()));
                    fingerprint += id1Hash[3]
                        .ToString(RuntimeGuards.GetString(4262));
                    fingerprint += id1Hash[11]
                        .ToString(RuntimeGuards.GetString(4270))
                        + RuntimeGuards.GetString(4278);
                }
                else
                {
                    // Hashes the fingerprint built so far. For example, with identifier 5 excluded
                    // this is the hash of the fixed 4248 text alone, so the bytes 6 and 7 taken
                    // here are the same on every machine.
                    chain1Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(fingerprint));
                    fingerprint += chain1Hash[6]
                        .ToString(RuntimeGuards.GetString(4284));
                    fingerprint += chain1Hash[7]
                        .ToString(RuntimeGuards.GetString(4292))
                        + RuntimeGuards.GetString(4300);
                }
                if (includeId2)
                {
                    id2Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(ReadIdentifier2()));
                    fingerprint += id2Hash[3]
                        .ToString(RuntimeGuards.GetString(4306));
                    fingerprint += id2Hash[11]
                        .ToString(RuntimeGuards.GetString(4314))
                        + RuntimeGuards.GetString(4322);
                }
                else
                {
                    chain2Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(fingerprint));
                    fingerprint += chain2Hash[15]
                        .ToString(RuntimeGuards.GetString(4328));
                    fingerprint += chain2Hash[7]
                        .ToString(RuntimeGuards.GetString(4336))
                        + RuntimeGuards.GetString(4344);
                }
                if (includeId3)
                {
                    id3Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(ReadIdentifier3()));
                    fingerprint += id3Hash[3]
                        .ToString(RuntimeGuards.GetString(4350));
                    fingerprint += id3Hash[11]
                        .ToString(RuntimeGuards.GetString(4358))
                        + RuntimeGuards.GetString(4366);
                }
                else
                {
                    chain3Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(fingerprint));
                    fingerprint += chain3Hash[2]
                        .ToString(RuntimeGuards.GetString(4372));
                    fingerprint += chain3Hash[14]
                        .ToString(RuntimeGuards.GetString(4380))
                        + RuntimeGuards.GetString(4388);
                }
                if (includeId4)
                {
                    id4Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(ReadIdentifier4()));
                    fingerprint += id4Hash[3]
                        .ToString(RuntimeGuards.GetString(4394));
                    fingerprint += id4Hash[11]
                        .ToString(RuntimeGuards.GetString(4402))
                        + RuntimeGuards.GetString(4410);
                }
                else
                {
                    chain4Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(fingerprint));
                    fingerprint += chain4Hash[1]
                        .ToString(RuntimeGuards.GetString(4416));
                    fingerprint += chain4Hash[9]
                        .ToString(RuntimeGuards.GetString(4424))
                        + RuntimeGuards.GetString(4432);
                }
                // Identifier 6 ends the fingerprint, so neither branch appends a closing catalog
                // string.
                if (includeId6)
                {
                    id6Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(ReadIdentifier6()));
                    fingerprint += id6Hash[3]
                        .ToString(RuntimeGuards.GetString(4438));
                    fingerprint += id6Hash[11]
                        .ToString(RuntimeGuards.GetString(4446));
                }
                else
                {
                    chain6Hash = md5.ComputeHash(
                        Encoding.Unicode.GetBytes(fingerprint));
                    fingerprint += chain6Hash[6]
                        .ToString(RuntimeGuards.GetString(4454));
                    fingerprint += chain6Hash[8]
                        .ToString(RuntimeGuards.GetString(4462));
                }
                // With every flag false, each segment derives only from the 4248 string and the
                // fixed catalog strings, so the result is then identical on all machines.
                return fingerprint;
            }
        }
    }
}
