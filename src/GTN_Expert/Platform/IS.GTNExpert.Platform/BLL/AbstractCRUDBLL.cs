/*
 * Gives BLL classes lookup, listing and saving over a DAO that each subclass supplies through
 * GetCRUDDAO. Every public operation wraps any exception in an ApplicationException whose message
 * is the calling method's name, with the original exception as the inner one. Listing goes through
 * GetAllDAO, which by default casts the same DAO, and falls back to sorting by Id ascending.
 * Saving picks add, edit or delete, then commits the shared unit of work in one SaveChanges. The
 * one-parameter class fixes the parameter type to QueryParam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL
{
    public abstract class AbstractCRUDBLL<T, TQueryParam> : BaseBLL<T>, IAbstractCRUDBLL<T>
        where T : BaseEntity
        where TQueryParam : QueryParam
    {
        #region Protected

        /// <summary>
        /// Stays null when the two-argument constructor is used.
        /// </summary>
        protected ICheckRightItem checkRightItem;

        #endregion

        #region Constructor

        /// <summary>
        /// userRights is forwarded to BaseBLL; only uow is kept there.
        /// </summary>
        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem)
            : base(userRights, uow)
        {
            this.checkRightItem = checkRightItem;
        }

        #endregion

        #region Public

        /// <summary>
        /// Called anew by every operation, so a subclass may build a fresh DAO on the shared uow
        /// each time.
        /// </summary>
        public abstract IAbstractDAO<T> GetCRUDDAO();

        public T GetById(long id)
        {
            try
            {
                // Find checks entities already tracked by the context before querying, and returns
                // null when no row has this key.
                return GetCRUDDAO().GetById(id);
            }
            catch (Exception ex)
            {
                // CallerMemberName makes the message "GetById" here; the real cause is in
                // InnerException.
                throw new ApplicationException(ExceptionHelper.GetCurrentMethodName(), ex);
            }
        }

        /// <summary>
        /// Список по параметрам; без сортировки в параметрах - сортировка по умолчанию.
        /// </summary>
        public List<T> GetAll(TQueryParam queryParam)
        {
            try
            {
                // Example: with no Sorting set, SortingValue("Id", ASC) is used and rows come back
                // in ascending Id. The DAO returns a non-generic IList, so Cast<T> converts each
                // element back to the entity type.
                return GetAllDAO().GetAll(queryParam, queryParam.Sorting ?? DefaultSortGetAll()).Cast<T>().ToList();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ExceptionHelper.GetCurrentMethodName(), ex);
            }
        }

        /// <summary>
        /// Добавление, изменение или удаление записи с сохранением.
        /// </summary>
        public ResultSave SaveWithPrepareItem(T item, ExecuteType executeType)
        {
            try
            {
                // A value outside the three cases stages nothing, but the save and the returned Id
                // still happen.
                switch (executeType)
                {
                    case ExecuteType.Add:
                        GetCRUDDAO().Add(item);
                        break;
                    case ExecuteType.Edit:
                        // Update marks the item as Modified, so every mapped column is written,
                        // not only the changed ones.
                        uow.Update(item);
                        break;
                    case ExecuteType.Delete:
                        GetCRUDDAO().Delete(item);
                        break;
                }
                // One SaveChanges for the whole context, so any other change pending in the same
                // uow is saved here as well.
                uow.SaveChangesWithoutCheck();
                // After an Add, SaveChanges has filled in the generated key. For example, the
                // first row of an empty table returns Id 1.
                return new ResultSave { Id = item.Id };
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ExceptionHelper.GetCurrentMethodName(), ex);
            }
        }

        #endregion

        #region Protected

        protected virtual IAbstractGetAllDAO GetAllDAO()
        {
            // The cast throws InvalidCastException if the DAO does not implement
            // IAbstractGetAllDAO; AbstractDAO does implement it.
            return (IAbstractGetAllDAO)GetCRUDDAO();
        }

        /// <summary>
        /// Сортировка по умолчанию: по Id.
        /// </summary>
        protected virtual SortingValue DefaultSortGetAll()
        {
            // The field name is resolved through EF.Property, so it must name a mapped property.
            return new SortingValue("Id", OrderType.ASC);
        }

        #endregion
    }

    public abstract class AbstractCRUDBLL<T> : AbstractCRUDBLL<T, QueryParam> where T : BaseEntity
    {
        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem)
            : base(userRights, uow, checkRightItem)
        {
        }
    }
}
