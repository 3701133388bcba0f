// Stand-in for the business-object base of the nexo .NET SDK (InsERT.Mox.BusinessObjects): the entities with errors and the unit of work an object belongs to.
using System.Collections.Generic;
using InsERT.Mox.Validation;

namespace InsERT.Mox.BusinessObjects
{
    public interface IBusinessObject
    {
        IEnumerable<ITypedDataErrorInfo> InvalidData { get; }
    }

    public interface IGetUnitOfWork
    {
        IUnitOfWork UnitOfWork { get; }
    }

    /// <summary>The objects taking part in one save.</summary>
    public interface IUnitOfWork
    {
        IEnumerable<object> Participants { get; }
    }
}
