// Stand-in for Z.EntityFramework.Extensions (the paid bulk-operation library for EF6, not served):
// the work behind the bulk/single/from-query calls, done through plain EF6 change tracking and SaveChanges.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Z.EntityFramework.Extensions
{
    internal static class BulkRunner
    {
        internal static EntityBulkOperation<T> Options<T>(Action<EntityBulkOperation<T>> options) where T : class
        {
            var op = new EntityBulkOperation<T>();
            options?.Invoke(op);
            return op;
        }

        /// <summary>The context a query of a DbSet comes from.</summary>
        internal static DbContext ContextOf(IQueryable query)
        {
            object provider = query.Provider;
            FieldInfo field = provider.GetType().GetField("_internalContext", BindingFlags.NonPublic | BindingFlags.Instance);
            object internalContext = field?.GetValue(provider);
            if (internalContext?.GetType().GetProperty("Owner")?.GetValue(internalContext) is DbContext context)
                return context;
            throw new NotSupportedException("The query does not come from an Entity Framework DbContext.");
        }

        internal static string[] KeyNames<T>(DbContext context) where T : class
        {
            var objectContext = ((IObjectContextAdapter)context).ObjectContext;
            return objectContext.CreateObjectSet<T>().EntitySet.ElementType.KeyMembers.Select(m => m.Name).ToArray();
        }

        /// <summary>Property names listed by an expression like x => new { x.A, x.B } (or x => x.A).</summary>
        internal static string[] Columns<T>(Expression<Func<T, object>> expression)
        {
            Expression body = expression.Body;
            if (body is UnaryExpression unary)
                body = unary.Operand;
            if (body is NewExpression newExpression)
                return newExpression.Arguments.Select(a => ((MemberExpression)a).Member.Name).ToArray();
            if (body is MemberExpression member)
                return new[] { member.Member.Name };
            throw new NotSupportedException("Column expression not supported: " + expression);
        }

        /// <summary>The stored row whose columns match the entity's, or null.</summary>
        internal static T FindStored<T>(DbContext context, T entity, string[] keyColumns) where T : class
        {
            ParameterExpression p = Expression.Parameter(typeof(T), "x");
            Expression predicate = null;
            foreach (string name in keyColumns)
            {
                PropertyInfo property = typeof(T).GetProperty(name);
                Expression equal = Expression.Equal(Expression.Property(p, property), Expression.Constant(property.GetValue(entity), property.PropertyType));
                predicate = predicate == null ? equal : Expression.AndAlso(predicate, equal);
            }
            return context.Set<T>().Where(Expression.Lambda<Func<T, bool>>(predicate, p)).FirstOrDefault();
        }

        /// <summary>The tracked entry for the entity: attached when detached, or the already tracked row with the same key.</summary>
        private static DbEntityEntry<T> Tracked<T>(DbContext context, T entity) where T : class
        {
            DbEntityEntry<T> entry = context.Entry(entity);
            if (entry.State != EntityState.Detached)
                return entry;
            string[] keys = KeyNames<T>(context);
            object[] key = keys.Select(k => typeof(T).GetProperty(k).GetValue(entity)).ToArray();
            T local = context.Set<T>().Local.FirstOrDefault(e => keys.Select(k => typeof(T).GetProperty(k).GetValue(e)).SequenceEqual(key));
            if (local == null)
            {
                context.Set<T>().Attach(entity);
                return entry;
            }
            return context.Entry(local);
        }

        internal static int Insert<T>(DbContext context, IEnumerable<T> entities, EntityBulkOperation<T> op) where T : class
        {
            string[] keys = op.ColumnPrimaryKeyExpression != null ? Columns(op.ColumnPrimaryKeyExpression) : KeyNames<T>(context);
            List<T> rows = entities.Where(e => !op.InsertIfNotExists || FindStored(context, e, keys) == null).ToList();
            context.Set<T>().AddRange(rows);
            context.SaveChanges();
            return rows.Count;
        }

        internal static int Update<T>(DbContext context, IEnumerable<T> entities, EntityBulkOperation<T> op) where T : class
        {
            string[] columns = op.ColumnInputExpression != null ? Columns(op.ColumnInputExpression) : null;
            int count = 0;
            foreach (T entity in entities.ToList())
            {
                DbEntityEntry<T> entry = Tracked(context, entity);
                if (!ReferenceEquals(entry.Entity, entity))
                    CopyValues(context, entity, entry, columns);
                if (columns == null)
                    entry.State = EntityState.Modified;
                else
                    foreach (string column in columns)
                        entry.Property(column).IsModified = true;
                count++;
            }
            // If an updated row is no longer stored, EF6 throws DbUpdateConcurrencyException here,
            // so one missing row fails the whole call. The library's bulk update simply skips such
            // a row.
            context.SaveChanges();
            return count;
        }

        internal static int Delete<T>(DbContext context, IEnumerable<T> entities, EntityBulkOperation<T> op) where T : class
        {
            List<T> rows = entities.ToList();
            foreach (T entity in rows)
                Tracked(context, entity).State = EntityState.Deleted;
            // A row that is not stored makes SaveChanges throw DbUpdateConcurrencyException, while
            // the library's bulk delete just affects no row for it. The returned count is the
            // input count either way.
            context.SaveChanges();
            return rows.Count;
        }

        internal static int Merge<T>(DbContext context, IEnumerable<T> entities, EntityBulkOperation<T> op) where T : class
        {
            string[] keys = op.ColumnPrimaryKeyExpression != null ? Columns(op.ColumnPrimaryKeyExpression) : KeyNames<T>(context);
            string[] columns = op.ColumnInputExpression != null ? Columns(op.ColumnInputExpression) : null;
            int count = 0;
            foreach (T entity in entities.ToList())
            {
                T stored = FindStored(context, entity, keys);
                if (stored == null)
                    context.Set<T>().Add(entity);
                else if (!ReferenceEquals(stored, entity))
                    CopyValues(context, entity, context.Entry(stored), columns);
                // Each row is saved by its own SaveChanges, so rows before a failing one stay
                // stored. The library merges the whole set at once.
                context.SaveChanges();
                count++;
            }
            return count;
        }

        /// <summary>Copies the entity's non-key values (or the given columns) onto the tracked row.</summary>
        private static void CopyValues<T>(DbContext context, T entity, DbEntityEntry<T> target, string[] columns) where T : class
        {
            string[] keys = KeyNames<T>(context);
            foreach (string name in columns ?? target.CurrentValues.PropertyNames.ToArray())
                if (!keys.Contains(name))
                    target.Property(name).CurrentValue = typeof(T).GetProperty(name).GetValue(entity);
        }

        internal static int UpdateFromQuery<T>(IQueryable<T> query, Expression<Func<T, T>> update) where T : class
        {
            DbContext context = ContextOf(query);
            var setters = ((MemberInitExpression)update.Body).Bindings.Cast<MemberAssignment>()
                .Select(b => new
                {
                    Property = (PropertyInfo)b.Member,
                    Value = Expression.Lambda<Func<T, object>>(Expression.Convert(b.Expression, typeof(object)), update.Parameters).Compile()
                }).ToList();
            // The rows are loaded and changed through the change tracker, so tracked entities pick
            // up the new values. The library's UpdateFromQuery runs one UPDATE in the database
            // without loading any rows.
            List<T> rows = query.ToList();
            foreach (T row in rows)
            {
                DbEntityEntry<T> entry = Tracked(context, row);
                foreach (var setter in setters)
                    entry.Property(setter.Property.Name).CurrentValue = setter.Value(row);
            }
            context.SaveChanges();
            return rows.Count;
        }

        internal static int DeleteFromQuery<T>(IQueryable<T> query) where T : class
        {
            DbContext context = ContextOf(query);
            return Delete(context, query.ToList(), new EntityBulkOperation<T>());
        }
    }
}
