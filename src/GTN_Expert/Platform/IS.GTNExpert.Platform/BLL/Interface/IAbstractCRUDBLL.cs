/*
 * Contract for BLL classes that offer lookup by Id and saving with an add, edit or delete choice.
 */
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.BLL.Interface
{
    public interface IAbstractCRUDBLL<T> where T : BaseEntity
    {
        T GetById(long id);

        ResultSave SaveWithPrepareItem(T item, ExecuteType executeType);
    }
}
