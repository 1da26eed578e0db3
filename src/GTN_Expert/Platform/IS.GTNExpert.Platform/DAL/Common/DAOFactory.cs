/*
 * Creates DAOs by reflection, passing the stored unit of work to a TDAO constructor so that each
 * DAO shares the BLL's context. A type without such a constructor fails inside
 * Activator.CreateInstance.
 */
using System;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// Фабрика DAO на единице работы BLL.
    /// </summary>
    public class DAOFactory
    {
        private readonly UnitOfWorkBase uow;

        public DAOFactory(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        public TDAO GetDAO<TDAO>()
        {
            return (TDAO)Activator.CreateInstance(typeof(TDAO), uow);
        }

        public TInterface GetDAO<TDAO, TInterface>()
        {
            return (TInterface)(object)GetDAO<TDAO>();
        }
    }
}
