namespace IS.GTNExpert.Platform.Core.Data.Enum
{
    /// <summary>
    /// Направление сортировки.
    /// </summary>
    public enum OrderType
    {
        ASC,
        DESC
    }
}
