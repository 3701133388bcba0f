// Stand-in for the validation part of the nexo .NET SDK (InsERT.Mox.Validation): errors of an entity that failed to save.
using System.Collections.Generic;
using System.Linq;

namespace InsERT.Mox.Validation
{
    /// <summary>One error; its text is what ToString gives.</summary>
    public interface IDataError
    {
    }

    /// <summary>An entity with errors: errors of the whole entity and errors grouped by the fields they concern.</summary>
    public interface ITypedDataErrorInfo
    {
        IEnumerable<IDataError> Errors { get; }
        IEnumerable<IGrouping<IDataError, string>> MemberErrors { get; }
    }

    internal sealed class DataError : IDataError
    {
        private readonly string tresc;
        internal DataError(string tresc) { this.tresc = tresc; }
        public override string ToString() { return tresc; }
    }
}
