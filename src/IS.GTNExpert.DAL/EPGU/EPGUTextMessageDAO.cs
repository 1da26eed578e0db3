/*
 * Finds the text message linked to an SMEV question by SMEVQuestion_Id. Messages with a null link
 * never match, and null is returned when nothing matches.
 */
using System.Linq;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.EPGU
{
    public class EPGUTextMessageDAO : AbstractDAO<EPGUTextMessage>
    {
        public EPGUTextMessageDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public EPGUTextMessage GetBySmevQuestionId(long smevQuestion_Id)
        {
            return uow.Set<EPGUTextMessage>().FirstOrDefault(x => x.SMEVQuestion_Id == smevQuestion_Id);
        }
    }
}
