namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Статус запроса ФНС.
    /// </summary>
    public enum StatusCod
    {
        IN_PROGRESS,
        IS_GET_RESULT,
        NODATA
    }
}
