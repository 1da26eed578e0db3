/*
 * Status row for an EPGU application, found by PackageId through EPGUStatementStatusDAO. The
 * example seeds IsSended as false and prints it again after the status calls.
 */
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Статус заявления ЕПГУ к отправке.
    /// </summary>
    public class EPGUStatementStatus : BaseEntity
    {
        public string PackageId { get; set; }

        public bool IsSended { get; set; }

        public int StatusCode { get; set; }

        public string Note { get; set; }

        public long Object_Id { get; set; }

        public long? Inspector { get; set; }
    }
}
