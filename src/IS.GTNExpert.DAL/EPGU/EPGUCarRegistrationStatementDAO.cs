/*
 * Data access for car registration statements. GetByPguId returns the first row with that PguId,
 * or null. PguId is non-nullable, so a null argument matches no row.
 */
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.EPGU
{
    public class EPGUCarRegistrationStatementDAO : AbstractDAO<EPGUCarRegistrationStatement>
    {
        public EPGUCarRegistrationStatementDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public EPGUCarRegistrationStatement GetByPguId(long? pguId)
        {
            return uow.Set<EPGUCarRegistrationStatement>().FirstOrDefault(x => x.PguId == pguId);
        }
    }
}
