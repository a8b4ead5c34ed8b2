// ReSharper disable CheckNamespace
// ReSharper disable ClassNeverInstantiated.Global
#pragma warning disable CS9113

using System;

namespace Microsoft.CodeAnalysis
{ 
#if !NET5_0_OR_GREATER
    internal sealed class EmbeddedAttribute : Attribute;
#endif

}
#if !NET7_0_OR_GREATER
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Module, Inherited = false, AllowMultiple = false)]
    internal sealed partial class RefSafetyRulesAttribute : Attribute
    {
        public readonly int Version;

        public RefSafetyRulesAttribute(int version)
        {
            Version = version;
        }
    }
}
#endif
