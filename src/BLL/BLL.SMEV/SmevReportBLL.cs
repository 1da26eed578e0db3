/*
 * Builds an XML report of SMEV exchanges over a period. GetXmlReport reads log entries through the
 * log DAO and keeps only those whose Type matches a configured report parameter. Each kept entry
 * becomes a RecordsRequest whose initiator and executor pair the zero inspectorate's name with the
 * parameter's department, according to direction. The records are wrapped in a Records object and
 * serialized to a string. Failures at each level are rethrown as an ApplicationException that
 * wraps the cause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.GTNExpert.Core.Data.Domain.SMEV;
using IS.GTNExpert.DAL.SMEV;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Core.Data.Consts.SMEV;

namespace IS.GTNExpert.BLL.SMEV
{
    public class SmevReportBLL : BaseBLL<SmevLog>
    {
        #region Protected

        /// <summary>
        /// Both DAOs are created in the constructor over the same unit of work.
        /// </summary>
        protected ISMEVLogDAO smevLogDAO { get; set; }
        protected IInspectorateDAO inspectorateDAO { get; set; }

        #endregion

        #region Constructor

        public SmevReportBLL(UnitOfWorkBase unitOfWork)
            : base(null, unitOfWork)
        {
            smevLogDAO = new SMEVLogDAO(unitOfWork);
            inspectorateDAO = new InspectorateDAO(unitOfWork);
        }

        #endregion

        #region Public

        private SmevXmlReportParameters.SmevXmlReportParameter GetParameter(string smevLogType)
        {
            try
            {
                // The log type is checked against each parameter's SmevLogTypeList. A type listed
                // under two parameters is treated as an error rather than resolved by list order.
                var dictionaryList = SmevXmlReportParameters.Parameters.Where(x => x.SmevLogTypeList.Contains(smevLogType)).ToList();
                if (dictionaryList.Count > 1)
                {
                    // This exception is itself wrapped again by the catch below.
                    throw new ApplicationException("Найдено больше 1 параметра СМЭВ лог.");
                }
                if (dictionaryList.Count == 0)
                {
                    return null;
                }
                return dictionaryList[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ExceptionHelper.GetCurrentMethodName(), ex);
            }
        }

        public List<RecordsRequest> GetListForXmlReport(DateTime beginDate, DateTime endDate)
        {
            try
            {
                var smevLogList = smevLogDAO.GetByPeriod(beginDate, endDate);
                List<RecordsRequest> retList = new List<RecordsRequest>();
                // The zero inspectorate's name is looked up once for the whole report, before the
                // loop.
                string zeroInspectorateName = inspectorateDAO.GetZeroInspectorate().Name;
                foreach (var smevLog in smevLogList)
                {
                    var param = GetParameter(smevLog.Type);
                    // Log entries whose type has no parameter are left out of the report.
                    if (param != null)
                    {
                        // DateQuery must have a value on every reported log, since .Value throws
                        // otherwise. Direction is 1 for outgoing requests and 0 for incoming ones.
                        RecordsRequest retElem = new RecordsRequest
                        {
                            RequestNum = smevLog.Id,
                            RequestDate = smevLog.DateQuery.Value,
                            Direction = param.IsOutRequest ? 1 : 0,
                            DirectionSpecified = true,
                            RequestType = param.RequestName
                        };
                        // For outgoing requests the zero inspectorate is the initiator and the
                        // department is the executor; incoming requests swap the two.
                        if (param.IsOutRequest)
                        {
                            retElem.Initiator = zeroInspectorateName;
                            retElem.Executor = param.Department;
                        }
                        else
                        {
                            retElem.Initiator = param.Department;
                            retElem.Executor = zeroInspectorateName;
                        }
                        retList.Add(retElem);
                    }
                }
                return retList;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ExceptionHelper.GetCurrentMethodName(), ex);
            }
        }

        private const string GtnSystemName = "Гостехнадзор Эксперт";

        public string GetXmlReport(DateTime beginDate, DateTime endDate)
        {
            try
            {
                var recordsRequestList = GetListForXmlReport(beginDate, endDate);

                // Dates are written as day.month.four-digit-year with the time dropped. The
                // report's period comes from the arguments, not from the logs found, so an empty
                // period still yields a Records object with no requests.
                var smevReportXml = new Records
                {
                    InfoSystem = GtnSystemName,
                    StartDate = string.Format("{0:dd.MM.yyyy}", beginDate),
                    EndDate = string.Format("{0:dd.MM.yyyy}", endDate),
                    Request = recordsRequestList.ToArray()
                };

                return SerializeHelper.Serialize(smevReportXml);
            }
            catch (Exception e)
            {
                throw new ApplicationException(ExceptionHelper.GetCurrentMethodName(), e);
            }
        }

        #endregion
    }
}
