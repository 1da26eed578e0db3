using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Core.Data.Infrastructure.ParamQuery.Smev
{
    /// <summary>
    /// Параметры списка машин запроса по владельцу.
    /// </summary>
    public class QueryCarByOwnerCarQueryParam : QueryParam
    {
    }
}
