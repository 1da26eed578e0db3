/*
 * Plain AbstractDAO for queries by owner, giving lookup, add, delete and listing.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.SMEV
{
    public class QueryCarByOwnerDAO : AbstractDAO<QueryCarByOwner>
    {
        public QueryCarByOwnerDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }
}
