/*
 * Checks licence verification with a key pair made for each call. NewKey signs the fixed Data blob
 * with SHA-1 and MD5 under a new 2048-bit RSA key and returns only its public half. Each of the
 * first two tests imports that half into an RSA type loaded by name from VisMarker or TraderPad,
 * and verifies through reflection. The third test asks LicenseManager to validate both licensed
 * types twice and expects a refusal every time.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace TraderPad.Tests
{
    // The licence checks grant a licence only to a blob whose signature the product's public key
    // verifies. The keys themselves are hidden strings, so the RSA classes are tested with a fresh key.
    public class LicenceTests
    {
        /// <summary>
        /// UTF-16 bytes of the signed blob. The second test's refused blob differs only in having
        /// DaysAllowed 3100 instead of 31.
        /// </summary>
        static readonly byte[] Data = Encoding.Unicode.GetBytes("LicenseName|x|DaysAllowed|31");

        static RSAParameters NewKey(out byte[] signature, out byte[] md5Signature)
        {
            using (var signer = new RSACryptoServiceProvider(2048))
            {
                signature = signer.SignData(Data, new SHA1CryptoServiceProvider());
                md5Signature = signer.SignData(Data, new MD5CryptoServiceProvider());
                // ExportParameters(false) leaves out the private values, so the tested types get
                // only what a verifier needs. The signer is disposed once both signatures are
                // made.
                return signer.ExportParameters(false);
            }
        }

        static RSA Create(Assembly assembly, string type)
        {
            // With throwOnError true, an unknown name throws TypeLoadException instead of passing
            // null to CreateInstance. The type needs a public parameterless constructor.
            return (RSA)Activator.CreateInstance(assembly.GetType(type, true));
        }

        [Fact]
        public void VisMarkersRsaAcceptsTheSignersSha1AndMd5SignaturesAndRefusesAnAlteredOne()
        {
            byte[] signature, md5Signature;
            RSA key = Create(Assembly.Load("VisMarker"), "Licensing.ActivationLicenseProvider+ManagedRsa");
            key.ImportParameters(NewKey(out signature, out md5Signature));
            // Looked up by these exact parameter types, so an overload taking a hash name or
            // another parameter order is not chosen.
            MethodInfo verify = key.GetType().GetMethod("VerifyData", new[] { typeof(byte[]), typeof(HashAlgorithm), typeof(byte[]) });

            Assert.True((bool)verify.Invoke(key, new object[] { Data, new SHA1CryptoServiceProvider(), signature }));
            Assert.True((bool)verify.Invoke(key, new object[] { Data, new MD5CryptoServiceProvider(), md5Signature }));
            // Flipping the lowest bit of byte 10 changes the signature, which must then fail
            // against the same data and key.
            signature[10] ^= 1;
            Assert.False((bool)verify.Invoke(key, new object[] { Data, new SHA1CryptoServiceProvider(), signature }));
        }

        [Fact]
        public void TraderPadsCheckAcceptsTheSignersSignatureAndRefusesOtherData()
        {
            byte[] signature, md5Signature;
            Assembly traderPad = Assembly.Load("TraderPad");
            RSA key = Create(traderPad, "ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF+eFjUuI1fZbGn6Xe1ge");
            key.ImportParameters(NewKey(out signature, out md5Signature));
            // A static non-public method taking the key, the data and the signature and returning
            // bool, as the Invoke calls below pass and cast them.
            MethodInfo check = traderPad.GetType("ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF").GetMethod("eNwX4NUJK", BindingFlags.Static | BindingFlags.NonPublic);

            Assert.True((bool)check.Invoke(null, new object[] { key, Data, signature }));
            // The same signature over the DaysAllowed 3100 blob must be refused, so the check
            // depends on the data and not only on the signature's form.
            Assert.False((bool)check.Invoke(null, new object[] { key, Encoding.Unicode.GetBytes("LicenseName|x|DaysAllowed|3100"), signature }));
        }

        // Without a licence (its file name and key are hidden strings) validation refuses, and so does a
        // second request after it: VisMarker's provider throws LicenseException; TraderPad's stops at
        // LockForm, which WPF-less Mono can't show.
        [Fact]
        public void ValidatingWithoutALicenceRefusesEveryTime()
        {
            Type visMarkerLicensed = Assembly.Load("VisMarker").GetType("Licensing.ActivationLicenseProvider+LicenseValidator", true);
            Type traderPadLicensed = Assembly.Load("TraderPad").GetType("TraderPad.Model.Licensing.AppLicenseProvider", true);
            for (int request = 0; request < 2; request++)
            {
                Assert.Throws<LicenseException>(() => LicenseManager.Validate(visMarkerLicensed));
                Exception refused = Record.Exception(() => LicenseManager.Validate(traderPadLicensed));
                // Either exception counts as a refusal. If nothing is thrown, the message reads
                // "validation passed"; otherwise it shows the exception.
                Assert.True(refused is LicenseException || refused is TypeLoadException, refused == null ? "validation passed" : refused.ToString());
            }
        }
    }
}
