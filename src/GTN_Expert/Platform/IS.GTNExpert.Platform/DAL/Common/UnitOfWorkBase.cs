using Microsoft.EntityFrameworkCore;

namespace IS.GTNExpert.Platform.DAL.Common
{
    /// <summary>
    /// Базовая единица работы (контекст EF Core).
    /// </summary>
    public abstract class UnitOfWorkBase : DbContext
    {
        /// <summary>
        /// Сохранение изменений.
        /// </summary>
        public void SaveChangesWithoutCheck()
        {
            SaveChanges();
        }
    }
}
