using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Base of every interface of the type library; carries no members of its own here.</summary>
    [ComImport()]
    [Guid("B4E384DC-87E2-4BFE-A2CA-A7DA9D805DF9")]
    [TypeIdentifier]
    public interface _GTA
    {
    }
}
