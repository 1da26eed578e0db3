/*
 * Applies a delivery acknowledgement to the statement status whose PackageId equals the given
 * message id. On success, the status is marked sent, its PackageId is cleared and the change is
 * saved; the inspector is then notified unless the status code is 1. On failure, the status is
 * deleted and a very important notification is added. When no status matches, nothing happens.
 * Errors are rethrown as an ApplicationException that wraps the original.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.DAL.EPGU;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.Common;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Core.Data.Consts;
using IS.GTNExpert.DAL.Common;


namespace IS.GTNExpert.BLL.SMEV.Requests
{
    public class MfcRequestBLL : BaseBLL<SMEVQuestion>
    {
        #region Constructor

        public MfcRequestBLL(List<UserRights> userRights, UnitOfWork uow)
            : base(userRights, uow)
        {
        }

        #endregion

        #region Public

        /// <summary>
        /// Unlike the variant in EpguStatusRequestBLL, the request caption here is fixed text, and
        /// the failure path deletes the status without checking its StatusCode.
        /// </summary>
        public void UpdateEpguStatus(string originalMessageId, bool isOkResult)
        {
            try
            {
                var epguStatementStatusDAO = new EPGUStatementStatusDAO(uow);
                EPGUStatementStatus epguStatementStatus = epguStatementStatusDAO.GetByPackageId(originalMessageId);
                if (epguStatementStatus != null)
                {
                    if (isOkResult)
                    {
                        epguStatementStatus.IsSended = true;
                        // Clearing PackageId means a repeated acknowledgement with the same id
                        // finds no status and is ignored.
                        epguStatementStatus.PackageId = null;
                        uow.SaveChangesWithoutCheck();
                        // A notification needs both a status code other than 1 and an assigned
                        // inspector.
                        if (epguStatementStatus.StatusCode != 1
                            && epguStatementStatus.Inspector != null)
                        {
                            var notificationDAO = new NotificationDAO(uow);
                            notificationDAO.AddNotification(null,
                                "Получено подтверждение изменения статуса СМЭВ3 по заявлению № " +
                                epguStatementStatus.Object_Id,
                                NotificationTypeConst.NotificationInformation,
                                NotificationTypeForGroupingConst.SMEV,
                                DateTime.Now,
                                epguStatementStatus.Inspector.Value);
                        }
                    }
                    else
                    {
                        // The status row is removed before notifying; the deleted object's
                        // Inspector and Object_Id are still read from memory for the message text.
                        epguStatementStatusDAO.Delete(epguStatementStatus);
                        uow.SaveChangesWithoutCheck();
                        if (epguStatementStatus.Inspector != null)
                        {
                            var notificationDAO = new NotificationDAO(uow);
                            notificationDAO.AddNotification(null,
                                "Ошибка при подтверждении изменения статуса СМЭВ3 по заявлению № " +
                                epguStatementStatus.Object_Id,
                                NotificationTypeConst.NotificationVeryImportant,
                                NotificationTypeForGroupingConst.SMEV,
                                DateTime.Now,
                                epguStatementStatus.Inspector.Value);
                        }
                    }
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
