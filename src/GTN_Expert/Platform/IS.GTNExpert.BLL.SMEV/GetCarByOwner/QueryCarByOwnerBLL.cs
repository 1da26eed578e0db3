/*
 * Business layer for QueryCarByOwner records. The inherited CRUD and list logic runs on
 * QueryCarByOwnerDAO, which this class resolves from the DAO factory under two interfaces.
 * SetError loads one record, writes an error text onto it and saves it as an edit.
 */
using System.Collections.Generic;
using IS.GTNExpert.BLL.SMEV.GetCarByOwner.Interface;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.SMEV;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;

namespace IS.GTNExpert.BLL.SMEV.GetCarByOwner
{
    public class QueryCarByOwnerBLL : AbstractCRUDBLL<QueryCarByOwner>, IQueryCarByOwnerBLL
    {
        public QueryCarByOwnerBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        public QueryCarByOwnerBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem)
            : base(userRights, uow, checkRightItem)
        {
        }

        /// <summary>
        /// The base class calls this for create, read, update and delete; the same DAO type is
        /// returned for list reads below.
        /// </summary>
        public override IAbstractDAO<QueryCarByOwner> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<QueryCarByOwnerDAO, IAbstractDAO<QueryCarByOwner>>();
        }

        /// <summary>
        /// Установка ошибки.
        /// </summary>
        public ResultSave SetError(long id, string error)
        {
            // GetById is the inherited lookup, and the record it returns is edited in place, so
            // its other fields keep their stored values.
            var queryCarByOwner = GetById(id);

            queryCarByOwner.Error = error;
            

            // Saving through the edit path runs the base class's preparation for the item, and its
            // ResultSave goes back to the caller unchanged.
            return SaveWithPrepareItem(queryCarByOwner, ExecuteType.Edit);
            
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<QueryCarByOwnerDAO, IAbstractGetAllDAO>();
        }

        /// <summary>
        /// Сортировка по умочанию.
        /// </summary>
        protected override SortingValue DefaultSortGetAll()
        {
            // Lists requested without an explicit sort show the newest queries first, ordered by
            // QueryDate descending.
            return new SortingValue ( "QueryDate", OrderType.DESC);
        }

    }
}
