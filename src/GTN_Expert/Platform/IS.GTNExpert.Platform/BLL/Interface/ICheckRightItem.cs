namespace IS.GTNExpert.Platform.BLL.Interface
{
    /// <summary>
    /// Проверка прав на запись.
    /// </summary>
    public interface ICheckRightItem
    {
    }
}
