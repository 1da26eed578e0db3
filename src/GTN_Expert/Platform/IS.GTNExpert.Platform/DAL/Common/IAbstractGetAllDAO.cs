/*
 * Non-generic listing contract. AbstractCRUDBLL reaches it by casting its DAO, then casts each
 * element of the returned IList back to the entity type.
 */
using System.Collections;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public interface IAbstractGetAllDAO
    {
        /// <summary>
        /// Список, упорядоченный по заданному полю.
        /// </summary>
        IList GetAll(QueryParam queryParam, SortingValue sorting);
    }
}
