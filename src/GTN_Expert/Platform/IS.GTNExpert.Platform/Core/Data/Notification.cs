/*
 * A notification row for one inspector. NotificationDAO.AddNotification fills every field and
 * saves it at once. Sender_Id may be null, and the type fields hold integer codes.
 */
using System;

namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// Уведомление инспектору.
    /// </summary>
    public class Notification : BaseEntity
    {
        public long? Sender_Id { get; set; }

        public string Text { get; set; }

        public int NotificationType { get; set; }

        public int GroupingType { get; set; }

        public DateTime Date { get; set; }

        public long Inspector_Id { get; set; }
    }
}
