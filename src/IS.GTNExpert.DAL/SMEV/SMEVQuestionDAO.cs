/*
 * Finds an SMEV question by its SMEVIdentifire string. Returns the first match, or null when none
 * matches; with no order set, any of several duplicates may be returned.
 */
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.SMEV
{
    public class SMEVQuestionDAO : AbstractDAO<SMEVQuestion>
    {
        public SMEVQuestionDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public SMEVQuestion GetByIdentifier(string smevIdentifire)
        {
            return uow.Set<SMEVQuestion>().FirstOrDefault(x => x.SMEVIdentifire == smevIdentifire);
        }
    }
}
