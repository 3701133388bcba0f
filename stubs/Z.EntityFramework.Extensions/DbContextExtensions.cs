// Stand-in for Z.EntityFramework.Extensions (the paid bulk-operation library for EF6, not served):
// the extension methods the suite calls on DbContext, DbSet and queries (global namespace, as the callers use them without a using).
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Z.EntityFramework.Extensions;

public static class DbContextExtensions
{
    public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities) where T : class
        => BulkRunner.Insert(context, entities, BulkRunner.Options<T>(null));

    public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities, Action<EntityBulkOperation<T>> options) where T : class
        => BulkRunner.Insert(context, entities, BulkRunner.Options(options));

    public static void BulkUpdate<T>(this DbContext context, IEnumerable<T> entities) where T : class
        => BulkRunner.Update(context, entities, BulkRunner.Options<T>(null));

    public static void BulkUpdate<T>(this DbContext context, IEnumerable<T> entities, Action<EntityBulkOperation<T>> options) where T : class
        => BulkRunner.Update(context, entities, BulkRunner.Options(options));

    public static void BulkDelete<T>(this DbContext context, IEnumerable<T> entities) where T : class
        => BulkRunner.Delete(context, entities, BulkRunner.Options<T>(null));

    public static void BulkDelete<T>(this DbContext context, IEnumerable<T> entities, Action<EntityBulkOperation<T>> options) where T : class
        => BulkRunner.Delete(context, entities, BulkRunner.Options(options));

    public static void BulkMerge<T>(this DbContext context, IEnumerable<T> entities) where T : class
        => BulkRunner.Merge(context, entities, BulkRunner.Options<T>(null));

    public static void BulkMerge<T>(this DbContext context, IEnumerable<T> entities, Action<EntityBulkOperation<T>> options) where T : class
        => BulkRunner.Merge(context, entities, BulkRunner.Options(options));

    public static void SingleInsert<T>(this DbContext context, T entity) where T : class
        => BulkRunner.Insert(context, new[] { entity }, BulkRunner.Options<T>(null));

    public static void SingleUpdate<T>(this DbContext context, T entity) where T : class
        => BulkRunner.Update(context, new[] { entity }, BulkRunner.Options<T>(null));

    public static void SingleDelete<T>(this DbContext context, T entity) where T : class
        => BulkRunner.Delete(context, new[] { entity }, BulkRunner.Options<T>(null));

    public static void SingleMerge<T>(this DbContext context, T entity) where T : class
        => BulkRunner.Merge(context, new[] { entity }, BulkRunner.Options<T>(null));
}

public static class DbSetExtensions
{
    public static void BulkInsert<T>(this DbSet<T> set, IEnumerable<T> entities) where T : class
        => BulkRunner.Insert(BulkRunner.ContextOf(set), entities, BulkRunner.Options<T>(null));

    public static void BulkDelete<T>(this DbSet<T> set, IEnumerable<T> entities) where T : class
        => BulkRunner.Delete(BulkRunner.ContextOf(set), entities, BulkRunner.Options<T>(null));

    public static void SingleInsert<T>(this DbSet<T> set, T entity) where T : class
        => BulkRunner.Insert(BulkRunner.ContextOf(set), new[] { entity }, BulkRunner.Options<T>(null));

    public static void SingleDelete<T>(this DbSet<T> set, T entity) where T : class
        => BulkRunner.Delete(BulkRunner.ContextOf(set), new[] { entity }, BulkRunner.Options<T>(null));
}

public static class BatchExtensions
{
    /// <summary>
    /// Returns the count of rows the query loaded, whereas the library returns the number of rows
    /// its UPDATE statement affected.
    /// </summary>
    public static int UpdateFromQuery<T>(this IQueryable<T> query, Expression<Func<T, T>> update) where T : class
        => BulkRunner.UpdateFromQuery(query, update);

    public static int DeleteFromQuery<T>(this IQueryable<T> query) where T : class
        => BulkRunner.DeleteFromQuery(query);
}
