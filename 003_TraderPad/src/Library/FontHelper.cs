/*
 * Exposes a static font collection that every instance shares and only this class can assign;
 * creating an instance calls readUserFonts.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace TraderPad.Library
{
    internal class FontHelper
    {
        public FontHelper()
        {
            readUserFonts();
        }
        private static ICollection<FontFamily> _userFonts;
        public static ICollection<FontFamily> UserFonts
        {
            get { return _userFonts; }
            private set { _userFonts = value; }
        }
        public void readUserFonts()
        {
        }

        public void saveUserFonts()
        {
        }

    }
}
