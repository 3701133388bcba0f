// Stand-in for Z.EntityFramework.Extensions / Z.BulkOperations (the paid bulk-operation library, not served):
// the options the suite sets in its bulk-operation lambdas.
using System;
using System.Linq.Expressions;

namespace Z.BulkOperations
{
    public class BulkOperation<T>
    {
        /// <summary>Rows per batch; the EF6 stand-in saves all rows in one SaveChanges.</summary>
        public int BatchSize { get; set; }

        /// <summary>Columns written by an update (an anonymous object of the entity's properties); all columns when null.</summary>
        public Expression<Func<T, object>> ColumnInputExpression { get; set; }

        /// <summary>Columns that match a row to an existing one (an anonymous object of the entity's properties); the entity key when null.</summary>
        public Expression<Func<T, object>> ColumnPrimaryKeyExpression { get; set; }

        /// <summary>Insert only the rows whose key is not stored yet.</summary>
        public bool InsertIfNotExists { get; set; }

        /// <summary>Table lock hint; EF6 takes its own locks, so the stand-in has nothing to do with it.</summary>
        public bool UseTableLock { get; set; }

        /// <summary>Duplicate keys in the source; the stand-in processes rows in order, so a later duplicate wins.</summary>
        public bool AllowDuplicateKeys { get; set; }
    }
}

namespace Z.EntityFramework.Extensions
{
    public class EntityBulkOperation<T> : Z.BulkOperations.BulkOperation<T> where T : class
    {
    }
}
