using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Запрос машин по владельцу.
    /// </summary>
    public class QueryCarByOwner : BaseEntity
    {
        public DateTime QueryDate { get; set; }

        public string Error { get; set; }
    }
}
