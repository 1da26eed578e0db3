namespace IS.GTNExpert.Platform.BLL.Infrastructure.Enum
{
    /// <summary>
    /// Вид сохранения.
    /// </summary>
    public enum ExecuteType
    {
        Add,
        Edit,
        Delete
    }
}
