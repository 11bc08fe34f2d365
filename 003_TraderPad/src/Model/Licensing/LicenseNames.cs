/*
 * The names under which the screens ask about the licence: the machine code (one routine under
 * four names, the six-flag entry that the licence code leaves unobfuscated for its callers), the
 * licence state (the result of App's start check) and the registration code (the key of the
 * licence the provider grants).
 */
using TraderPad;
using TraderPad.Model.Licensing;

namespace MachineIdentity
{
    public static class MachineId
    {
        public static string Compute(bool e, bool i, bool o, bool p, bool s, bool t)
        {
            return Metadata.Formatting.FlagFormatter.Describe(e, i, o, p, s, t);
        }
    }
}

namespace TraderPad
{
    public static class MachineCode
    {
        public static string GetMachineCode(bool e, bool i, bool o, bool p, bool s, bool t)
        {
            return MachineIdentity.MachineId.Compute(e, i, o, p, s, t);
        }
    }

    public enum RegInfoStatus { NotRegistered, RegisterSuccessfully }
}

namespace TraderPad.Model
{
    public static class HardwareIdentifier
    {
        public static string Get(bool e, bool i, bool o, bool p, bool s, bool t)
        {
            return MachineIdentity.MachineId.Compute(e, i, o, p, s, t);
        }
    }
}

namespace LicenseTypes
{
    public enum LicenseStatus { Unlicensed, Licensed }
}

namespace LicenseCore
{
    public class LicenseManager
    {
        private static readonly LicenseManager instance = new LicenseManager();

        public static LicenseManager Instance()
        {
            return instance;
        }

        public LicenseTypes.LicenseStatus GetStatus()
        {
            return App.IsBuyVersion == 1 ? LicenseTypes.LicenseStatus.Licensed : LicenseTypes.LicenseStatus.Unlicensed;
        }
    }
}

namespace Instance
{
    public class Instance
    {
        private static readonly Instance instance = new Instance();

        public static Instance GetInstance()
        {
            return instance;
        }

        public RegInfoStatus VerifyRegInfo()
        {
            return App.IsBuyVersion == 1 ? RegInfoStatus.RegisterSuccessfully : RegInfoStatus.NotRegistered;
        }

        public string GetRegInfo()
        {
            // With an instance, Validate hands back the licence that the check grants (without one it disposes it).
            return System.ComponentModel.LicenseManager.Validate(typeof(AppLicenseProvider), this).LicenseKey;
        }
    }
}

namespace Deactivation
{
    /// <summary>
    /// Deactivation belongs to the protection runtime, which is not part of this build.
    /// </summary>
    public static class DeactivationCode
    {
        public static string Generate()
        {
            throw new System.NotSupportedException("Deactivation is done by the protection runtime, which is not in this build.");
        }
    }
}
