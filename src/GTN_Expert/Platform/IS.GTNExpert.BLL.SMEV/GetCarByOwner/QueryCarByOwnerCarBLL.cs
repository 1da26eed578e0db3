/*
 * Business layer for QueryCarByOwnerCar records, filtered through QueryCarByOwnerCarQueryParam;
 * the inherited CRUD and list logic runs on QueryCarByOwnerCarDAO, resolved from the DAO factory.
 */
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.SMEV;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.SMEV.GetCarByOwner
{
    public class QueryCarByOwnerCarBLL : AbstractCRUDBLL<QueryCarByOwnerCar, Core.Data.Infrastructure.ParamQuery.Smev.QueryCarByOwnerCarQueryParam>
    {
        public QueryCarByOwnerCarBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        /// <summary>
        /// Same as the first constructor but also hands an ICheckRightItem to the base class.
        /// </summary>
        public QueryCarByOwnerCarBLL(List<UserRights> userRights, UnitOfWorkBase uow, ICheckRightItem checkRightItem)
            : base(userRights, uow, checkRightItem)
        {
        }

        public override IAbstractDAO<QueryCarByOwnerCar> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<QueryCarByOwnerCarDAO, IAbstractDAO<QueryCarByOwnerCar>>();
        }

        /// <summary>
        /// Same DAO type as GetCRUDDAO, requested under its list-reading interface.
        /// </summary>
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<QueryCarByOwnerCarDAO, IAbstractGetAllDAO>();
        }
    }
}
