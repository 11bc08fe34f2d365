/*
 * Declares an empty marker attribute, allowed once per class or struct and not inherited by
 * subclasses.
 */
using System;
using System.Reflection;
namespace Metadata.Markers
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class MarkerAttribute : Attribute
    {
    }
}
