/*
 * TraderPad's licence provider: the program's own provider, under the name App validates.
 */
using System.ComponentModel;

namespace TraderPad.Model.Licensing
{
    [LicenseProvider(typeof(AppLicenseProvider))]
    internal class AppLicenseProvider : ePB0TESIUyStulThXk.e1LdgrYOKaZdOZ8uaF
    {
    }
}
