/*
 * Data access for attraction statements. GetByPguId returns the first statement with the given
 * PguId, or null when none matches. With no order set, any of several duplicates may come back.
 */
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.EPGU
{
    public class EPGUAttractionStatementDAO : AbstractDAO<EPGUAttractionStatement>
    {
        public EPGUAttractionStatementDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public EPGUAttractionStatement GetByPguId(long? pguId)
        {
            return uow.Set<EPGUAttractionStatement>().FirstOrDefault(x => x.PguId == pguId);
        }
    }
}
