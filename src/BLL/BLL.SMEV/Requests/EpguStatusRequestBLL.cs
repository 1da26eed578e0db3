/*
 * Applies the outcome of an acknowledged request to the record it was sent for. UpdateEpguStatus
 * first looks for a statement status whose PackageId equals the question's SMEVIdentifire. If one
 * is found, success marks it sent and clears PackageId, while failure either turns it into an
 * error record or deletes it, depending on its StatusCode. If none matches, it falls back to a
 * text message linked by the question's Id and sets that message's SendStatus. Inspector
 * notifications are added in most branches, and every change goes through the unit of work passed
 * to the constructor.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.DAL.EPGU;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Consts;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.DAL.Common;


namespace IS.GTNExpert.BLL.SMEV.Requests
{
    public class EpguStatusRequestBLL : BaseBLL<SMEVQuestion>
    {
        #region Constructor

        public EpguStatusRequestBLL(List<UserRights> userRights, UnitOfWork uow)
            : base(userRights, uow)
        {
        }

        #endregion

        #region Public

        /// <summary>
        /// requestType is used only in notification and note texts, and isOkResult picks the
        /// branch. Any exception, including one from the DAOs or the saves, is rethrown as an
        /// ApplicationException that carries the method name and keeps the original as its inner
        /// exception.
        /// </summary>
        public void UpdateEpguStatus(SMEVQuestion smevQuestion, bool isOkResult, string requestType)
        {
            try
            {
                var epguStatementStatusDAO = new EPGUStatementStatusDAO(uow);
                // Statuses are matched on PackageId. The success path and the status-code-1
                // failure path both set PackageId to null, so a status handled that way is not
                // found again by the same identifier.
                EPGUStatementStatus epguStatementStatus = epguStatementStatusDAO.GetByPackageId(smevQuestion.SMEVIdentifire);
                if (epguStatementStatus != null)
                {
                    if (isOkResult)
                    {
                        epguStatementStatus.IsSended = true;
                        epguStatementStatus.PackageId = null;
                        uow.SaveChangesWithoutCheck();
                        // The confirmation notification is skipped when the status code is 1 or
                        // when no inspector is assigned. The save above has already run in either
                        // case.
                        if (epguStatementStatus.StatusCode != 1
                            && epguStatementStatus.Inspector != null)
                        {
                            var notificationDAO = new NotificationDAO(uow);
                            notificationDAO.AddNotification(null,
                                "Получено подтверждение изменения статуса " + requestType + " по заявлению № " +
                                epguStatementStatus.Object_Id,
                                NotificationTypeConst.NotificationInformation,
                                NotificationTypeForGroupingConst.SMEV,
                                DateTime.Now,
                                epguStatementStatus.Inspector.Value);
                        }
                    }
                    else
                    {
                        // On failure, a status with code 1 is kept and turned into an error
                        // record: it is marked sent, unlinked from the package, given code 404,
                        // and given a note that ends with the question's ResultText.
                        if (epguStatementStatus.StatusCode == 1)
                        {
                            epguStatementStatus.IsSended = true;
                            epguStatementStatus.PackageId = null;
                            epguStatementStatus.StatusCode = 404;
                            epguStatementStatus.Note = "Ошибка при подтверждении изменения статуса " + requestType + " по заявлению № " +
                                                       epguStatementStatus.Object_Id + ": " + smevQuestion.ResultText;
                            uow.SaveChangesWithoutCheck();
                        }
                        else
                        {
                            // Any other failed status is deleted. Its in-memory Inspector and
                            // Object_Id are still read afterwards to build the notification, which
                            // is marked very important.
                            epguStatementStatusDAO.Delete(epguStatementStatus);
                            uow.SaveChangesWithoutCheck();
                            if (epguStatementStatus.Inspector != null)
                            {
                                var notificationDAO = new NotificationDAO(uow);
                                notificationDAO.AddNotification(null,
                                    "Ошибка при подтверждении изменения статуса " + requestType + " по заявлению № " +
                                    epguStatementStatus.Object_Id,
                                    NotificationTypeConst.NotificationVeryImportant,
                                    NotificationTypeForGroupingConst.SMEV,
                                    DateTime.Now,
                                    epguStatementStatus.Inspector.Value);
                            }
                        }
                        
                    }
                }
                else
                {
                    // This is the fallback when no status matches: the text message is found by
                    // the question's Id, not by its SMEVIdentifire.
                    var epguTextMessageDAO = new EPGUTextMessageDAO(uow);
                    var epguTextMessage = epguTextMessageDAO.GetBySmevQuestionId(smevQuestion.Id);
                    if (epguTextMessage != null)
                    {
                        if (isOkResult)
                        {
                            epguTextMessage.SendStatus = "ACCEPTED";
                            if (epguTextMessage.Inspector_Id != null)
                            {
                                var notificationDAO = new NotificationDAO(uow);
                                notificationDAO.AddNotification(null,
                                    "Подтверждено получение текстового сообщения " + requestType + " по заявлению № " +
                                    epguTextMessage.PguId,
                                    NotificationTypeConst.NotificationInformation,
                                    NotificationTypeForGroupingConst.SMEV,
                                    DateTime.Now,
                                    epguTextMessage.Inspector_Id.Value);
                            }
                        }
                        else
                        {
                            epguTextMessage.SendStatus = "SEND_ERROR";
                            if (epguTextMessage.Inspector_Id != null)
                            {
                                var notificationDAO = new NotificationDAO(uow);
                                notificationDAO.AddNotification(null,
                                    "Ошибка при подтверждении текстового сообщения " + requestType + " по заявлению № " +
                                    epguTextMessage.PguId,
                                    NotificationTypeConst.NotificationVeryImportant,
                                    NotificationTypeForGroupingConst.SMEV,
                                    DateTime.Now,
                                    epguTextMessage.Inspector_Id.Value);
                            }
                        }
                    }
                    // This save runs whether or not a text message was found; when none was found,
                    // nothing has been changed before it.
                    uow.SaveChangesWithoutCheck();
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ExceptionHelper.GetCurrentMethodName(), ex);
            }
        }

        #endregion
    }
}
