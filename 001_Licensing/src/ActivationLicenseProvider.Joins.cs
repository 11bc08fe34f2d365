/*
 * The members that the other parts of this provider call and that none of them holds, joined to
 * their twins: the licence request is the byte-table provider's (it runs TraderPad's own check); the
 * signature check, the hidden names and the process calls are TraderPad's own provider's; the expiry
 * checker's fields are as in its twins and the kill timer is TraderPad's provider's;
 * and the RSA key's parameters are read and written as in TraderPad's provider's key.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using TraderPadProvider = ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF;
using KeyComponent = ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF.eKoG1jhoWCVtk05cdT;

namespace Licensing
{
    internal partial class ActivationLicenseProvider
    {
        public override License GetLicense(System.ComponentModel.LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return new ByteTableLicenseProvider().GetLicense(context, type, instance, allowExceptions);
        }

        private static readonly object eAxk0R9pcX = new object();

        internal static string epRkyodKWX { get { return TraderPadProvider.epRkyodKWX; } }
        internal static string esfkYr94j1 { get { return TraderPadProvider.esfkYr94j1; } }

        internal static bool eS2NNABcM() { return ByteTableLicenseProvider.IsTamperDetected(); }
        internal static void ShowMessage(string message) { TraderPadProvider.ShowMessage(message); }
        internal static void e5tW25j68(string folder, string fileName, string payload) { TraderPadProvider.e5tW25j68(folder, fileName, payload); }
        internal static bool eLh7gIGYG(IntPtr window, bool enable) { return TraderPadProvider.eLh7gIGYG(window, enable); }
        internal static bool eahCRPDVM(IntPtr process, uint exitCode) { return TraderPadProvider.eahCRPDVM(process, exitCode); }
        internal static IntPtr eIqmwoKeS() { return TraderPadProvider.eIqmwoKeS(); }

        private static object GetVerifyKey(string xml) { return TraderPadProvider.ebB1ev4PQ(xml); }
        private static bool ByteVerify(object key, byte[] data, byte[] signature) { return TraderPadProvider.eNwX4NUJK(key, data, signature); }

        private partial class LicenseSettings
        {
            internal bool expK40byv;

            // The expiry message: the entry that follows ContactEmail in the twins' settings.
            internal string eRcZrRYAM { get { return InfoText; } }
        }

        private partial class LicenseRecord
        {
            internal static LicenseRecord Instance;
            internal Timer CheckTimer;
            internal int CountLimit;
            internal int UsageCount;
            private LicenseSettings eCDAcedav;
            private LicenseContext Context;
            private Type PayloadType;
            private byte[] Certificate = new byte[0];
            private byte[] Signature = new byte[0];

            public LicenseRecord(LicenseSettings settings, LicenseContext context, Type type, byte[] certificate, byte[] signature)
            {
                eCDAcedav = settings;
                Context = context;
                PayloadType = type;
                Certificate = certificate;
                Signature = signature;
            }

            public void Dispose3()
            {
                if (CheckTimer != null) CheckTimer.Dispose();
                Instance = null;
            }
        }

        /// <summary>
        /// The kill timer is TraderPad's provider's: it ends the process once the expiry message has had its time on screen.
        /// </summary>
        private sealed class RecheckScheduler
        {
            internal static Timer CheckTimer
            {
                get { return TraderPadProvider.euVjTsCx3Z2vY7EMIG.eLsTQgJba; }
                set { TraderPadProvider.euVjTsCx3Z2vY7EMIG.eLsTQgJba = value; }
            }

            internal void RecheckLicense(object state) { new TraderPadProvider.euVjTsCx3Z2vY7EMIG().eJ4G3v2Rn(state); }
        }

        internal partial class XmlRsaKey
        {
            public override void ImportParameters(RSAParameters parameters)
            {
                modulus = new KeyComponent(parameters.Modulus);
                exponent = new KeyComponent(parameters.Exponent);
                primeP = parameters.P != null ? new KeyComponent(parameters.P) : null;
                primeQ = parameters.Q != null ? new KeyComponent(parameters.Q) : null;
                exponentP = parameters.DP != null ? new KeyComponent(parameters.DP) : null;
                exponentQ = parameters.DQ != null ? new KeyComponent(parameters.DQ) : null;
                inverseQ = parameters.InverseQ != null ? new KeyComponent(parameters.InverseQ) : null;
                privateExponent = parameters.D != null ? new KeyComponent(parameters.D) : null;
            }

            public override RSAParameters ExportParameters(bool includePrivateParameters)
            {
                RSAParameters result = new RSAParameters();
                result.Modulus = modulus.GetBytes();
                result.Exponent = exponent.GetBytes();
                if (includePrivateParameters)
                {
                    result.P = primeP.GetBytes();
                    result.Q = primeQ.GetBytes();
                    result.DP = exponentP.GetBytes();
                    result.DQ = exponentQ.GetBytes();
                    result.InverseQ = inverseQ.GetBytes();
                    result.D = privateExponent.GetBytes();
                }
                return result;
            }

            private bool ePZDKXcAA(XmlReader reader, string elementName, string expectedName, ref KeyComponent target)
            {
                if (string.Compare(elementName, expectedName, true) != 0)
                    return false;
                target = new KeyComponent(Convert.FromBase64String(reader.ReadString()));
                return true;
            }
        }
    }
}
