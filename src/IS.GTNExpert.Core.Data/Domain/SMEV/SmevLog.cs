/*
 * SMEV exchange log row. SMEVLogDAO selects rows by DateQuery, so a row with a null date never
 * falls in a period.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data.Domain.SMEV
{
    /// <summary>
    /// Журнал обмена СМЭВ.
    /// </summary>
    public class SmevLog : BaseEntity
    {
        public DateTime? DateQuery { get; set; }

        public string Type { get; set; }
    }
}
