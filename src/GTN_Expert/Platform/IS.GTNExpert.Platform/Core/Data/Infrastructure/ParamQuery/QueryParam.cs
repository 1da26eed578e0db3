namespace IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery
{
    /// <summary>
    /// Параметры запроса списка.
    /// </summary>
    public class QueryParam
    {
        /// <summary>
        /// Сортировка; если не задана, берётся сортировка по умолчанию.
        /// </summary>
        public SortingValue Sorting { get; set; }
    }
}
