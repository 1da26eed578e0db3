namespace IS.GTNExpert.Platform.Core.Data.Consts
{
    /// <summary>
    /// Типы группировки уведомлений.
    /// </summary>
    public static class NotificationTypeForGroupingConst
    {
        public const int SMEV = 1;
    }
}
