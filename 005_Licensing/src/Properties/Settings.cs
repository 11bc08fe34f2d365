/*
 * VisMarker's application settings: the placeholder text and font of a new text graphic and the
 * messages of its exceptions.
 */
namespace VisMarker.Properties
{
    using System.Configuration;
    using System.Windows.Media;

    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Text")]
        public string UnknownText
        {
            get
            {
                return (string)this["UnknownText"];
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Arial")]
        public FontFamily DefaultFontFamily
        {
            get
            {
                return (FontFamily)this["DefaultFontFamily"];
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("drawingContext")]
        public string DrawingContextNull
        {
            get
            {
                return (string)this["DrawingContextNull"];
            }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("Unknown error in the drawing canvas.")]
        public string UnknownException
        {
            get
            {
                return (string)this["UnknownException"];
            }
        }
    }
}
