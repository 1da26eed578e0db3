/*
 * Generic lookup, add and delete for Person rows, with nothing added.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;

namespace IS.GTNExpert.DAL.NSI
{
    public class PersonDAO : AbstractDAO<Person>
    {
        public PersonDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }
}
