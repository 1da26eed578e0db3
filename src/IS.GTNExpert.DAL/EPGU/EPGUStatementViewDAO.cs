/*
 * Looks up the statement union view by PguId to learn which statement table holds an application,
 * through ServiceGroup 1, 2 or 11. It does not derive from AbstractDAO, whose Find-based lookup
 * needs a key.
 */
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.EPGU
{
    public class EPGUStatementViewDAO
    {
        private readonly UnitOfWorkBase uow;

        public EPGUStatementViewDAO(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        public EPGUStatementView GetByPguId(long? pguId)
        {
            return uow.Set<EPGUStatementView>().FirstOrDefault(x => x.PguId == pguId);
        }
    }
}
