using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
namespace InsERT
{
    /// <summary>Contractor record; callers read only its identifier.</summary>
    [ComImport()]
    [Guid("48BA633B-116E-4A63-A455-D8AB87FA4561")]
    [DefaultMember("Identyfikator")]
    [TypeIdentifier]
    public interface Kontrahent : _Obiekt
    {
    }
}
