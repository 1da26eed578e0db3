/*
 * Root of the SMEV XML report. XmlElement on Request writes each array item as a repeated Request
 * element directly under the root, with no wrapping element.
 */
using System.Xml.Serialization;

namespace IS.GTNExpert.Core.Data.Domain.SMEV
{
    /// <summary>
    /// XML-отчёт о запросах СМЭВ.
    /// </summary>
    public class Records
    {
        public string InfoSystem { get; set; }

        public string StartDate { get; set; }

        public string EndDate { get; set; }

        [XmlElement("Request")]
        public RecordsRequest[] Request { get; set; }
    }
}
