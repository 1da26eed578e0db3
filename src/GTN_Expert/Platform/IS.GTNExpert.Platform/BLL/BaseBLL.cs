/*
 * Holds the unit of work that a BLL shares with its DAOs. GetDAOFactory returns a factory bound to
 * the same context, so DAOs created through it save through that context.
 */
using System.Collections.Generic;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.Platform.BLL
{
    public abstract class BaseBLL<T> where T : BaseEntity
    {
        #region Protected

        protected UnitOfWorkBase uow;

        #endregion

        #region Constructor

        protected BaseBLL(List<UserRights> userRights, UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        #endregion

        #region Methods

        protected DAOFactory GetDAOFactory()
        {
            return new DAOFactory(uow);
        }

        #endregion
    }
}
