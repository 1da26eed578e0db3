/*
 * Returns log rows from the start of begin's day up to, but not including, midnight after end's
 * day, ordered by DateQuery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Core.Data.Domain.SMEV;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.SMEV
{
    public class SMEVLogDAO : AbstractDAO<SmevLog>, ISMEVLogDAO
    {
        public SMEVLogDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public List<SmevLog> GetByPeriod(DateTime begin, DateTime end)
        {
            DateTime from = begin.Date;
            // Example: begin and end both today at 14:30 give from = today 00:00 and to = tomorrow
            // 00:00, so every row logged today is included.
            DateTime to = end.Date.AddDays(1);
            return uow.Set<SmevLog>()
                .Where(x => x.DateQuery >= from && x.DateQuery < to)
                .OrderBy(x => x.DateQuery)
                .ToList();
        }
    }
}
