/*
 * Abstract base for commands that undo or redo themselves on a DrawingCanvas, gated by a licence
 * check that runs once before first use.
 */
using Licensing;
using System;
using System.ComponentModel;

namespace VisMarker
{
    [global::System.ComponentModel.LicenseProvider(typeof(ActivationLicenseProvider))]
    internal abstract class CommandBase
    {
        public abstract void Undo(DrawingCanvas drawingCanvas);

        public abstract void Redo(DrawingCanvas drawingCanvas);

        static CommandBase()
        {
            // Validate throws LicenseException when no valid licence exists, so the type
            // initializer fails and no command can be used.
            LicenseManager.Validate(System.Type.GetTypeFromHandle(TypeLookup.ResourceKeyLookup.GetTypeHandle(33554437)));
        }

        protected CommandBase()
        {
        }
    }
}
