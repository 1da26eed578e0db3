/*
 * Plain AbstractDAO for car rows of queries by owner, with no extra methods.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.SMEV
{
    public class QueryCarByOwnerCarDAO : AbstractDAO<QueryCarByOwnerCar>
    {
        public QueryCarByOwnerCarDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }
}
