/*
 * Defines an attribute with three boolean settings that can be applied many times to almost any
 * code element, from assemblies to parameters. Derived types do not inherit it, and it carries its
 * own settings on itself.
 */
namespace Metadata.Annotations
{
    using System;
    [AttributeUsage(
        AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate,
        AllowMultiple = true, Inherited = false)]
    [System.Runtime.InteropServices.ComVisible(true)]
    [Scope(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    internal sealed class ScopeAttribute : Attribute
    {
        /// <summary>
        /// All three settings start as true, so applying the attribute with no named arguments is
        /// the same as setting each one to true.
        /// </summary>
        private bool applyToMembers = true;
        private bool exclude = true;
        private bool strip = true;

        public bool ApplyToMembers
        {
            get => applyToMembers;
            set => applyToMembers = value;
        }

        public bool Exclude
        {
            get => exclude;
            set => exclude = value;
        }

        public bool StripAfterObfuscation
        {
            get => strip;
            set => strip = value;
        }
    }
}
