/*
 * Contract for the QueryCarByOwner business layer: the standard CRUD calls from IAbstractCRUDBLL
 * plus SetError, which stores an error text on one record and returns the save result.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.GTNExpert.BLL.SMEV.GetCarByOwner.Interface
{
    public interface IQueryCarByOwnerBLL : IAbstractCRUDBLL<QueryCarByOwner>
    {
        /// <summary>
        /// Установка ошибки.
        /// </summary>
        ResultSave SetError(long id,string error);
    }


}
