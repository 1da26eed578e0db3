/*
 * Builds the SMEV XML report for a period through SmevReportBLL and checks its layout. The report
 * needs the inspectorate numbered 0, whose name appears in the request entries, and lists only log
 * types it recognises, ordered by date.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using IS.GTNExpert.Core.Data.Domain.SMEV;
using IS.GTNExpert.Platform.Core.Data;
using Xunit;

namespace IS.GTNExpert.BLL.SMEV.Tests
{
    public class SmevReportTests : DbTest
    {
        private string GetXmlReport()
        {
            using (var uow = Open())
            {
                // The bounds carry times of day, yet the header shows whole dates and logs late on
                // the last day are still included.
                return new SmevReportBLL(uow).GetXmlReport(new DateTime(2026, 3, 1, 15, 0, 0), new DateTime(2026, 3, 31, 9, 0, 0));
            }
        }

        [Fact]
        public void GetXmlReportListsKnownLogTypesOfPeriodInDateOrder()
        {
            Add(new Inspectorate { Number = 0, Name = "Гостехнадзор" });
            var incoming = Add(new SmevLog { DateQuery = new DateTime(2026, 3, 31, 23, 0, 0), Type = "EPGU_STATEMENT" });
            var outgoing = Add(new SmevLog { DateQuery = new DateTime(2026, 3, 1, 8, 0, 0), Type = "EGRUL" });
            Add(new SmevLog { DateQuery = new DateTime(2026, 3, 10), Type = "OTHER" });
            // The OTHER log type is left out, and a log dated after the end day falls outside the
            // period.
            Add(new SmevLog { DateQuery = new DateTime(2026, 4, 1), Type = "EGRUL" });

            var root = XDocument.Parse(GetXmlReport()).Root;

            Assert.Equal("Records", root.Name.LocalName);
            Assert.Equal("Гостехнадзор Эксперт", (string)root.Element("InfoSystem"));
            Assert.Equal("01.03.2026", (string)root.Element("StartDate"));
            Assert.Equal("31.03.2026", (string)root.Element("EndDate"));
            // RequestDate is blanked so the comparison does not depend on how the timestamp is
            // formatted.
            var requests = root.Elements("Request")
                .Select(r => string.Join("|", r.Elements().Select(e => e.Name.LocalName == "RequestDate" ? "" : e.Value)))
                .ToArray();
            // The third field is 1 for the EGRUL entry and 0 for the EPGU statement, and the
            // inspectorate's name sits in a different position for each.
            Assert.Equal(new[]
            {
                outgoing.Id + "||1|Запрос сведений из ЕГРЮЛ|Гостехнадзор|ФНС России",
                incoming.Id + "||0|Заявление ЕПГУ|Минцифры России|Гостехнадзор"
            }, requests);
        }

        [Fact]
        public void GetXmlReportWithoutZeroInspectorateThrows()
        {
            Add(new Inspectorate { Number = 1, Name = "Районная" });
            // Without an inspectorate numbered 0 the report throws ApplicationException instead of
            // producing output.
            Assert.Throws<ApplicationException>(() => GetXmlReport());
        }
    }
}
