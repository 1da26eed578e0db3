/*
 * Writes tax service (ФНС) replies into stored records. SetPersonFnsState copies a non-blank state
 * string onto a person. SetFNS takes an SMEVQuestion, finds the EPGU statement view with the same
 * PguId, loads the concrete statement whose kind matches the view's ServiceGroup, and stores on it
 * a result text and a status code chosen from IsGotResult and ShortResultText. Both methods edit
 * entities fetched through DAOs from the factory and persist them with SaveChangesWithoutCheck on
 * the shared uow. Both wrap any exception in an ApplicationException that keeps the original as
 * its inner exception.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.DAL.EPGU;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.BLL.SMEV.Requests
{
    /// <summary>
    /// Declares no fields of its own, so every read and write goes through DAOs and the unit of
    /// work.
    /// </summary>
    public class EgrulRequestBLL : BaseBLL<SMEVQuestion>
    {

        public EgrulRequestBLL(List<UserRights> userRights, UnitOfWork uow)
            : base(userRights, uow)
        {
        }

        /// <summary>
        /// Установка ответа ФНС.
        /// </summary>
        public void SetPersonFnsState(long person_Id, string fnsState)
        {
            // Any failure in the lookup or the save is rethrown as one ApplicationException with
            // the original kept as its inner exception.
            try
            {
                // Blank or whitespace-only states are ignored, so an empty reply never overwrites
                // a state already stored on the person.
                if (!string.IsNullOrWhiteSpace(fnsState))
                {
                    var persondao = GetDAOFactory().GetDAO<PersonDAO>();
                    
                    // The person returned by the DAO is changed in place, and the save that
                    // follows persists that change.
                    persondao.GetById(person_Id).FNSState = fnsState;
                    uow.SaveChangesWithoutCheck();
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Ошибка при установке статуса ФНС.", ex);
            }
        }
        /// <summary>
        ///  Установка ответа ФНС.
        /// </summary>
        public void SetFNS(SMEVQuestion FNS)
        {
            // The lookups below sit inside the try as well, so a missing statement view or a
            // failed save surfaces as the same wrapped exception.
            try
            {

                // All three statement DAOs are fetched up front, although at most one of them is
                // used further down.
                EPGUCarRegistrationStatementDAO epguCarRegistrationDAO = GetDAOFactory().GetDAO<EPGUCarRegistrationStatementDAO>();
                EPGUCarCheckupStatementDAO epguCarCheckupStatementDAO = GetDAOFactory().GetDAO<EPGUCarCheckupStatementDAO>();
                EPGUAttractionStatementDAO epguAttractionStatementDAO = GetDAOFactory().GetDAO<EPGUAttractionStatementDAO>();

                // The view is found by the question's PguId and tells, through ServiceGroup, which
                // kind of statement that PguId belongs to.
                EPGUStatementView statementView = GetDAOFactory().GetDAO<EPGUStatementViewDAO>().GetByPguId(FNS.PguId);

                // These stay null unless their service group matches. ServiceGroup holds one
                // value, so at most one is loaded, and the else-if chains below then act on that
                // one.
                EPGUCarRegistrationStatement statementRegistration = null;
                EPGUAttractionStatement statementAttraction = null;
                EPGUCarCheckupStatement statementCarCheck = null;

                // Group 1 loads a car registration statement, 11 an attraction statement and 2 a
                // car checkup statement; any other group leaves all three null, and SetFNS then
                // writes nothing.
                if (statementView.ServiceGroup == 1)
                {
                    statementRegistration = epguCarRegistrationDAO.GetByPguId(FNS.PguId);
                }

                if (statementView.ServiceGroup == 11)
                {
                    statementAttraction = epguAttractionStatementDAO.GetByPguId(FNS.PguId);
                }

                if (statementView.ServiceGroup == 2)
                {
                    statementCarCheck = epguCarCheckupStatementDAO.GetByPguId(FNS.PguId);
                }

                // Если есть ответ
                if (FNS != null && FNS.IsGotResult)
                {
                    // Если данные найдены
                    if (FNS.ShortResultText.Contains("Данные найдены"))
                    {
                        // Записать ответ в заявка регистрация с статусом IS_GET_RESULT.

                        // Если в заявлении в другом статусе то сохраняем
                        if (statementRegistration != null
                            && (statementRegistration.RequestResultFNS != "Данные найдены#" + FNS.Id
                                || statementRegistration.RequestStatusCodeFNS != ((int)StatusCod.IS_GET_RESULT)))
                        {
                            // Reply received with "Данные найдены" (data found). The statement is
                            // read again by PguId and that instance is edited. The text is the
                            // marker, "#" and the question Id, so question 42 gives "Данные
                            // найдены#42" with status IS_GET_RESULT. The condition above skips the
                            // write when both text and code already match, so a repeated call with
                            // the same reply saves nothing.
                            EPGUCarRegistrationStatement newStatement = epguCarRegistrationDAO.GetByPguId(statementRegistration.PguId);

                            newStatement.RequestResultFNS = "Данные найдены#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.IS_GET_RESULT;

                            // Each branch saves right after its own edit, so one call writes at
                            // most one statement.
                            uow.SaveChangesWithoutCheck();
                        }
                        // Если аттракцион
                        else if (statementAttraction != null
                           && (statementAttraction.RequestResultFNS != "Данные найдены#" + FNS.Id
                               || statementAttraction.RequestStatusCodeFNS != ((int)StatusCod.IS_GET_RESULT)))
                        {
                            // Reached only when no registration statement was loaded or it already
                            // held this reply; this is the same write for an attraction statement.
                            EPGUAttractionStatement newStatement = epguAttractionStatementDAO.GetByPguId(statementAttraction.PguId);

                            newStatement.RequestResultFNS = "Данные найдены#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.IS_GET_RESULT;

                            uow.SaveChangesWithoutCheck();
                        }
                        // Если проверка ТС
                        else if (statementCarCheck != null
                           && (statementCarCheck.RequestResultFNS != "Данные найдены#" + FNS.Id
                               || statementCarCheck.RequestStatusCodeFNS != ((int)StatusCod.IS_GET_RESULT)))
                        {
                            // Same write for a car checkup statement, the last of the three kinds
                            // tried.
                            EPGUCarCheckupStatement newStatement = epguCarCheckupStatementDAO.GetByPguId(statementCarCheck.PguId);

                            newStatement.RequestResultFNS = "Данные найдены#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.IS_GET_RESULT;

                            uow.SaveChangesWithoutCheck();
                        }
                    }

                    // если данные не найдены
                    else if (FNS.ShortResultText.Contains("Данные не найдены"))
                    {
                        // Reply received with "Данные не найдены" (data not found): same pattern,
                        // with text "Данные не найдены#" plus the Id and status NODATA. A received
                        // reply whose text contains neither marker changes nothing.
                        if (statementRegistration != null
                            && (statementRegistration.RequestResultFNS != "Данные не найдены#" + FNS.Id
                                || statementRegistration.RequestStatusCodeFNS != ((int)StatusCod.NODATA)))
                        {
                            EPGUCarRegistrationStatement newStatement = epguCarRegistrationDAO.GetByPguId(statementRegistration.PguId);

                            newStatement.RequestResultFNS = "Данные не найдены#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.NODATA;

                            uow.SaveChangesWithoutCheck();
                        }
                        else if (statementAttraction != null
                           && (statementAttraction.RequestResultFNS != "Данные не найдены#" + FNS.Id
                               || statementAttraction.RequestStatusCodeFNS != ((int)StatusCod.NODATA)))
                        {
                            EPGUAttractionStatement newStatement = epguAttractionStatementDAO.GetByPguId(statementAttraction.PguId);

                            newStatement.RequestResultFNS = "Данные не найдены#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.NODATA;

                            uow.SaveChangesWithoutCheck();
                        }
                        else if (statementCarCheck != null
                           && (statementCarCheck.RequestResultFNS != "Данные не найдены#" + FNS.Id
                               || statementCarCheck.RequestStatusCodeFNS != ((int)StatusCod.NODATA)))
                        {
                            EPGUCarCheckupStatement newStatement = epguCarCheckupStatementDAO.GetByPguId(statementCarCheck.PguId);

                            newStatement.RequestResultFNS = "Данные не найдены#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.NODATA;

                            uow.SaveChangesWithoutCheck();
                        }
                    }
                }
                // Если нет ответа
                else if (FNS != null && !FNS.IsGotResult)
                {
                    // Если ответ есть но с ошибкой
                    if (FNS.ShortResultText.Contains("Ошибка"))
                    {
                        // No result yet, but the text contains "Ошибка" (error). This case also
                        // stores status NODATA, so an error is told apart from a not-found reply
                        // only by the text prefix, for example "Ошибка#42" against "Данные не
                        // найдены#42".
                        if (statementRegistration != null
                            && (statementRegistration.RequestResultFNS != "Ошибка#" + FNS.Id
                                || statementRegistration.RequestStatusCodeFNS != ((int)StatusCod.NODATA)))
                        {
                            EPGUCarRegistrationStatement newStatement = epguCarRegistrationDAO.GetByPguId(statementRegistration.PguId);

                            newStatement.RequestResultFNS = "Ошибка#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.NODATA;

                            uow.SaveChangesWithoutCheck();
                        }
                        else if (statementAttraction != null
                            && (statementAttraction.RequestResultFNS != "Ошибка#" + FNS.Id
                                || statementAttraction.RequestStatusCodeFNS != ((int)StatusCod.NODATA)))
                        {
                            EPGUAttractionStatement newStatement = epguAttractionStatementDAO.GetByPguId(statementAttraction.PguId);

                            newStatement.RequestResultFNS = "Ошибка#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.NODATA;

                            uow.SaveChangesWithoutCheck();
                        }
                        else if (statementCarCheck != null
                           && (statementCarCheck.RequestResultFNS != "Ошибка#" + FNS.Id
                               || statementCarCheck.RequestStatusCodeFNS != ((int)StatusCod.NODATA)))
                        {
                            EPGUCarCheckupStatement newStatement = epguCarCheckupStatementDAO.GetByPguId(statementCarCheck.PguId);

                            newStatement.RequestResultFNS = "Ошибка#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.NODATA;

                            uow.SaveChangesWithoutCheck();
                        }
                    }
                    else // Иначе если ответ еще нет записываем в заявку
                    {
                        // Записать ответ в заявка регистрация с статусом IN_PROGRESS
                        if (statementRegistration != null
                            && (statementRegistration.RequestResultFNS != "Запрос принят в обработку#" + FNS.Id
                                || statementRegistration.RequestStatusCodeFNS != ((int)StatusCod.IN_PROGRESS)))
                        {
                            // Any other unanswered question is recorded as "Запрос принят в
                            // обработку" (request accepted for processing) with status
                            // IN_PROGRESS. A later call with a real reply replaces both fields,
                            // because the text or the code then differ.
                            EPGUCarRegistrationStatement newStatement = epguCarRegistrationDAO.GetByPguId(statementRegistration.PguId);

                            newStatement.RequestResultFNS = "Запрос принят в обработку#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.IN_PROGRESS;

                            uow.SaveChangesWithoutCheck();
                        }
                        else if (statementAttraction != null
                            && (statementAttraction.RequestResultFNS != "Запрос принят в обработку#" + FNS.Id
                                || statementAttraction.RequestStatusCodeFNS != ((int)StatusCod.IN_PROGRESS)))
                        {
                            EPGUAttractionStatement newStatement = epguAttractionStatementDAO.GetByPguId(statementAttraction.PguId);

                            newStatement.RequestResultFNS = "Запрос принят в обработку#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.IN_PROGRESS;

                            uow.SaveChangesWithoutCheck();
                        }
                        else if (statementCarCheck != null
                           && (statementCarCheck.RequestResultFNS != "Запрос принят в обработку#" + FNS.Id
                               || statementCarCheck.RequestStatusCodeFNS != ((int)StatusCod.IN_PROGRESS)))
                        {
                            EPGUCarCheckupStatement newStatement = epguCarCheckupStatementDAO.GetByPguId(statementCarCheck.PguId);

                            newStatement.RequestResultFNS = "Запрос принят в обработку#" + FNS.Id;
                            newStatement.RequestStatusCodeFNS = (int)StatusCod.IN_PROGRESS;

                            uow.SaveChangesWithoutCheck();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message says a tax service reply from SMEV 3 could not be saved on a
                // statement; the cause stays available as the inner exception.
                throw new ApplicationException("Ошибка при сохранении ответа ФНС СМЭВ 3 в заявлении.", ex);
            }
        }
    }
}
