/*
 * Finds the inspectorate with Number 0. FirstOrDefault returns null when none exists; if several
 * have 0, any one of them may come back, since no order is set.
 */
using System.Linq;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public class InspectorateDAO : AbstractDAO<Inspectorate>, IInspectorateDAO
    {
        public InspectorateDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public Inspectorate GetZeroInspectorate()
        {
            return uow.Set<Inspectorate>().FirstOrDefault(x => x.Number == 0);
        }
    }
}
