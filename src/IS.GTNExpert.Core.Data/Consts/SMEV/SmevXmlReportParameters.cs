/*
 * Static table that maps SMEV log types to report entries. Each entry gives the SmevLog.Type
 * values it covers, whether the exchange is outgoing, the department and the request name. Four
 * entries are defined.
 */
using System.Collections.Generic;

namespace IS.GTNExpert.Core.Data.Consts.SMEV
{
    /// <summary>
    /// Параметры XML-отчёта СМЭВ по типам журнала.
    /// </summary>
    public static class SmevXmlReportParameters
    {
        public class SmevXmlReportParameter
        {
            /// <summary>
            /// SmevLog.Type values grouped under this entry; the status entry covers both
            /// EPGU_STATUS and MFC_STATUS.
            /// </summary>
            public List<string> SmevLogTypeList { get; set; }

            /// <summary>
            /// True for outgoing requests; of the four entries, only EPGU_STATEMENT is false.
            /// </summary>
            public bool IsOutRequest { get; set; }

            public string Department { get; set; }

            public string RequestName { get; set; }
        }

        /// <summary>
        /// readonly fixes only the reference, so the list and its entries can still be changed at
        /// run time by any user.
        /// </summary>
        public static readonly List<SmevXmlReportParameter> Parameters = new List<SmevXmlReportParameter>
        {
            new SmevXmlReportParameter
            {
                SmevLogTypeList = new List<string> { "EGRUL" },
                IsOutRequest = true,
                Department = "ФНС России",
                RequestName = "Запрос сведений из ЕГРЮЛ"
            },
            new SmevXmlReportParameter
            {
                SmevLogTypeList = new List<string> { "GET_CAR_BY_OWNER" },
                IsOutRequest = true,
                Department = "МВД России",
                RequestName = "Запрос сведений о транспортных средствах по владельцу"
            },
            new SmevXmlReportParameter
            {
                SmevLogTypeList = new List<string> { "EPGU_STATUS", "MFC_STATUS" },
                IsOutRequest = true,
                Department = "Минцифры России",
                RequestName = "Изменение статуса заявления"
            },
            new SmevXmlReportParameter
            {
                SmevLogTypeList = new List<string> { "EPGU_STATEMENT" },
                IsOutRequest = false,
                Department = "Минцифры России",
                RequestName = "Заявление ЕПГУ"
            }
        };
    }
}
