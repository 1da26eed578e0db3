/*
 * Data access for checkup statements. GetByPguId returns the first statement with the given PguId,
 * or null when none matches. With no order set, any of several duplicates may be returned.
 */
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.EPGU
{
    public class EPGUCarCheckupStatementDAO : AbstractDAO<EPGUCarCheckupStatement>
    {
        public EPGUCarCheckupStatementDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public EPGUCarCheckupStatement GetByPguId(long? pguId)
        {
            return uow.Set<EPGUCarCheckupStatement>().FirstOrDefault(x => x.PguId == pguId);
        }
    }
}
