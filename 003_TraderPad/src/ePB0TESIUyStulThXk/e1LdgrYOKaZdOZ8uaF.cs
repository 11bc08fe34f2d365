/*
 * Builds a composite identifier string from six segments, one per flag, each made of two bytes of
 * an MD5 digest formatted with strings fetched from eqv82WI1g. When a flag is set, its segment
 * hashes the UTF-16 text of one helper method. When it is clear, the segment instead hashes the
 * string built so far, so it depends on every earlier segment. The order of the six blocks
 * therefore matters, and the whole build runs under a lock on the shared ep2ktjPIRo field.
 */
using System.Text;
using System.ComponentModel;

namespace ePB0TESIUyStulThXk
{
    [DesignTimeVisible(false)]
    internal partial class e1LdgrYOKaZdOZ8uaF : System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// Segment order is fixed: s, e, i, o, p, t. The parameter list order differs from it, so
        /// callers must match flags by name, not by position.
        /// </summary>
        internal static string eTHE6Y1CY(bool e, bool i, bool o, bool p, bool s, bool t)
        {
            string str;
            System.Security.Cryptography.MD5 md5Check;
            byte[] sHash;
            byte[] eHash;
            byte[] eMixHash;
            byte[] iHash;
            byte[] iMixHash;
            byte[] oHash;
            byte[] oMixHash;
            byte[] pHash;
            byte[] pMixHash;
            byte[] tHash;
            byte[] tMixHash;

            // Holding ep2ktjPIRo means only one thread at a time runs the whole build, including
            // the six helper calls.
            lock (ep2ktjPIRo)
            {
                str = "";
                // A single MD5 instance serves every segment. Each ComputeHash call returns 16
                // bytes, so every index used below falls within 0 to 15.
                md5Check = new System.Security.Cryptography.MD5CryptoServiceProvider();

                // Only the s segment can start the string. Its false branch sets str to a fetched
                // string rather than hashing, because nothing has been built yet.
                if (s)
                {
                    sHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(eITFAtXqT()));
                    str = sHash[3].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48490));
                    // The fetched suffix appended after the two bytes sits between segments, and
                    // it becomes part of the input to any later fallback hash.
                    str += sHash[11].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48498)) + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48506);
                }
                else
                {
                    str = e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48512);
                }

                if (e)
                {
                    eHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(eKRdeJk5i()));
                    str += eHash[3].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48526));
                    str += eHash[11].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48534)) + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48542);
                }
                else
                {
                    // Example: with s set and e clear, eMixHash is the MD5 of the UTF-16 bytes of
                    // the s segment alone, and its bytes 6 and 7 are appended.
                    eMixHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str));
                    str += eMixHash[6].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48548));
                    str += eMixHash[7].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48556)) + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48564);
                }

                if (i)
                {
                    iHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(evoVc6stt()));
                    str += iHash[3].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48570));
                    str += iHash[11].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48578)) + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48586);
                }
                else
                {
                    // Each fallback reads different byte positions (15 and 7 here, 2 and 14 for o,
                    // 1 and 9 for p, 6 and 8 for t). The flag-set branches all read bytes 3 and
                    // 11.
                    iMixHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str));
                    str += iMixHash[15].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48592));
                    str += iMixHash[7].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48600)) + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48608);
                }

                if (o)
                {
                    oHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(expK40byv()));
                    str += oHash[3].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48614));
                    str += oHash[11].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48622)) + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48630);
                }
                else
                {
                    oMixHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str));
                    str += oMixHash[2].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48636));
                    str += oMixHash[14].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48644)) + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48652);
                }

                if (p)
                {
                    pHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(eUNru5hfE()));
                    str += pHash[3].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48658));
                    str += pHash[11].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48666)) + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48674);
                }
                else
                {
                    pMixHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str));
                    str += pMixHash[1].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48680));
                    str += pMixHash[9].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48688)) + e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48696);
                }

                if (t)
                {
                    tHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(em5xkOZR8()));
                    str += tHash[3].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48702));
                    // The t segment appends no trailing fetched suffix, unlike the five segments
                    // before it.
                    str += tHash[11].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48710));
                }
                else
                {
                    // With t clear, this hash covers all five earlier segments and their suffixes,
                    // so changing any earlier flag or helper result changes the final two bytes.
                    tMixHash = md5Check.ComputeHash(System.Text.Encoding.Unicode.GetBytes(str));
                    str += tMixHash[6].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48718));
                    str += tMixHash[8].ToString(e2rUp6TJM8DlbQfiat.erdrg8r7JKZytuAh5F.eqv82WI1g(48726));
                }
            }
            // The string is returned after the lock is released. It is built fresh on each call,
            // not cached.
            return str;
        }
    }
}
