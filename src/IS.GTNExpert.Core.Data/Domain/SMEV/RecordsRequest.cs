/*
 * One report entry. XmlSerializer writes Direction only when DirectionSpecified is true, following
 * its Name/NameSpecified pattern, and XmlIgnore keeps the flag itself out of the XML.
 */
using System;
using System.Xml.Serialization;

namespace IS.GTNExpert.Core.Data.Domain.SMEV
{
    /// <summary>
    /// Запрос в XML-отчёте СМЭВ.
    /// </summary>
    public class RecordsRequest
    {
        public long RequestNum { get; set; }

        public DateTime RequestDate { get; set; }

        /// <summary>
        /// 1 - исходящий, 0 - входящий.
        /// </summary>
        public int Direction { get; set; }

        [XmlIgnore]
        public bool DirectionSpecified { get; set; }

        public string RequestType { get; set; }

        public string Initiator { get; set; }

        public string Executor { get; set; }
    }
}
