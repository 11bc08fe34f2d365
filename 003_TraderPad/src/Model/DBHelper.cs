/*
 * LockForm's buy page and licence-import folder (both settings) and the machine code it sends to
 * the buy page.
 */
namespace TraderPad.Model
{
    public static class DBHelper
    {
        public static string BASE_URL { get { return Properties.Settings.Default.BuyUrl; } }
        public static string LOCAL_DB_FOLDER { get { return Properties.Settings.Default.LicenceFolder; } }

        public static string GetCustomerMac(bool e, bool i, bool o, bool p, bool s, bool t)
        {
            return MachineIdentity.MachineId.Compute(e, i, o, p, s, t);
        }
    }
}
