/*
 * Generic EF Core data access over the context's set for T. Add and Delete only stage changes, and
 * the caller saves them through the unit of work. GetAll orders the whole set by a field named at
 * run time.
 */
using System.Collections;
using System.Linq;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using Microsoft.EntityFrameworkCore;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public abstract class AbstractDAO<T> : IAbstractDAO<T>, IAbstractGetAllDAO where T : BaseEntity
    {
        #region Protected

        protected UnitOfWorkBase uow;

        #endregion

        #region Constructor

        protected AbstractDAO(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        #endregion

        #region Public

        public T GetById(long id)
        {
            return uow.Set<T>().Find(id);
        }

        public void Add(T item)
        {
            uow.Set<T>().Add(item);
        }

        public void Delete(T item)
        {
            uow.Set<T>().Remove(item);
        }

        public IList GetAll(QueryParam queryParam, SortingValue sorting)
        {
            var items = uow.Set<T>();
            // Example: Field "Id" with DESC orders by EF.Property<object>(x, "Id") descending. An
            // unmapped field name makes the query fail when ToList runs.
            return sorting.OrderType == OrderType.DESC
                ? items.OrderByDescending(x => EF.Property<object>(x, sorting.Field)).ToList()
                : items.OrderBy(x => EF.Property<object>(x, sorting.Field)).ToList();
        }

        #endregion
    }
}
