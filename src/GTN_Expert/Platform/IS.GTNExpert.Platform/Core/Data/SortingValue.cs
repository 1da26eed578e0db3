/*
 * Field name and direction passed to AbstractDAO.GetAll. Field must name a mapped property,
 * because the DAO reads it with EF.Property.
 */
using IS.GTNExpert.Platform.Core.Data.Enum;

namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// Сортировка: поле и направление.
    /// </summary>
    public class SortingValue
    {
        public SortingValue(string field, OrderType orderType)
        {
            Field = field;
            OrderType = orderType;
        }

        public string Field { get; set; }

        public OrderType OrderType { get; set; }
    }
}
