using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Машина из ответа на запрос по владельцу.
    /// </summary>
    public class QueryCarByOwnerCar : BaseEntity
    {
    }
}
