namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// Права пользователя.
    /// </summary>
    public class UserRights
    {
    }
}
