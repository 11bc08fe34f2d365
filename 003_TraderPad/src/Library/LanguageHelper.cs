using System;
using System.Linq;
using System.Windows;

namespace TraderPad.Library
{
    /// <summary>
    /// Keys of the tag filters in the language files (resource key "TraderPad.Properties.Resources" + key).
    /// </summary>
    public enum TabKey
    {
        SelectAll,
        SelectBuyOnly,
        SelectSellOnly
    }

    public static class LanguageHelper
    {
        /// <summary>
        /// Puts the language file's dictionary into the application's resources in place of the one loaded before.
        /// </summary>
        public static void LoadLanguageFile(string languageFile)
        {
            var dictionaries = Application.Current.Resources.MergedDictionaries;
            foreach (var old in dictionaries.Where(d => d.Source != null && d.Source.OriginalString.StartsWith("language/")).ToList())
                dictionaries.Remove(old);
            dictionaries.Add(new ResourceDictionary { Source = new Uri(languageFile, UriKind.Relative) });
        }
    }
}

namespace TraderPad.Helper
{
}

namespace SystemInformation
{
}

namespace TraderPad.Resources
{
}
