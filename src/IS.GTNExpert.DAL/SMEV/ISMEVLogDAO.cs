using System;
using System.Collections.Generic;
using IS.GTNExpert.Core.Data.Domain.SMEV;

namespace IS.GTNExpert.DAL.SMEV
{
    public interface ISMEVLogDAO
    {
        /// <summary>
        /// Записи журнала с начала дня begin по конец дня end, по дате.
        /// </summary>
        List<SmevLog> GetByPeriod(DateTime begin, DateTime end);
    }
}
