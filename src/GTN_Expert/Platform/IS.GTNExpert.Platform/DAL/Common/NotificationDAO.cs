/*
 * Adds one notification for an inspector and saves it immediately through the shared unit of work,
 * so the notification is stored even if the caller never saves.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public class NotificationDAO : AbstractDAO<Notification>
    {
        public NotificationDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// Добавление и сохранение уведомления.
        /// </summary>
        public void AddNotification(long? sender_Id, string text, int notificationType, int groupingType, DateTime date, long inspector_Id)
        {
            Add(new Notification
            {
                Sender_Id = sender_Id,
                Text = text,
                NotificationType = notificationType,
                GroupingType = groupingType,
                Date = date,
                Inspector_Id = inspector_Id
            });
            // This SaveChanges also writes every other change pending in the same context, not
            // only the notification.
            uow.SaveChangesWithoutCheck();
        }
    }
}
