/*
 * Finds a status row by its PackageId string, such as "epgu-1" or "mfc-1" in the example. Returns
 * null when no row matches and the first row found when several do.
 */
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.EPGU
{
    public class EPGUStatementStatusDAO : AbstractDAO<EPGUStatementStatus>
    {
        public EPGUStatementStatusDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public EPGUStatementStatus GetByPackageId(string packageId)
        {
            return uow.Set<EPGUStatementStatus>().FirstOrDefault(x => x.PackageId == packageId);
        }
    }
}
