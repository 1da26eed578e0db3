/*
 * Basic DAO contract: find by Id, stage an add and stage a removal.
 */
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public interface IAbstractDAO<T> where T : BaseEntity
    {
        T GetById(long id);

        void Add(T item);

        void Delete(T item);
    }
}
