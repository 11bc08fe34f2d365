/*
 * Exception type for canvas errors; its static constructor validates the licence once, before the
 * type is first used.
 */
namespace VisMarker
{
    using System;
    using System.ComponentModel;

    [Serializable, LicenseProvider(typeof(Licensing.ActivationLicenseProvider))]
    public class DrawingCanvasException : Exception
    {
        /// <summary>
        /// If validation throws, the type cannot be initialised, so every later attempt to
        /// construct it fails as well.
        /// </summary>
        static DrawingCanvasException()
        {
            LicenseManager.Validate(typeof(DrawingCanvasException));
        }

        public DrawingCanvasException(string message)
            : base(message)
        {
        }

        public DrawingCanvasException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The message comes from application settings, not from the caller.
        /// </summary>
        public DrawingCanvasException()
            : base(Properties.Settings.Default.UnknownException)
        {
        }

        /// <summary>
        /// Lets the serializable exception be rebuilt when deserialised.
        /// </summary>
        protected DrawingCanvasException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
        {
        }
    }
}
