/*
 * Integer codes for Notification.NotificationType: 1 means information and 2 means very important.
 */
namespace IS.GTNExpert.Platform.Core.Data.Consts
{
    /// <summary>
    /// Типы уведомлений.
    /// </summary>
    public static class NotificationTypeConst
    {
        public const int NotificationInformation = 1;

        public const int NotificationVeryImportant = 2;
    }
}
