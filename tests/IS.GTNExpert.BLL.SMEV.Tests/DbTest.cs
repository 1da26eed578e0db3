/*
 * Gives each test instance its own SQLite file in the temp folder, creates the schema in the
 * constructor and deletes the file on dispose. Every helper opens a short-lived UnitOfWork per
 * call, so seeding and reading never share tracked entities with the context under test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.BLL.SMEV.Tests
{
    /// <summary>
    /// Временная база SQLite на каждый тест.
    /// </summary>
    public abstract class DbTest : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        protected DbTest()
        {
            using (var uow = Open())
            {
                uow.Database.EnsureCreated();
            }
        }

        protected UnitOfWork Open()
        {
            // Pooling=False lets the file handle close along with the context, which is what
            // allows Dispose to delete the file.
            return new UnitOfWork("Data Source=" + path + ";Pooling=False");
        }

        protected T Add<T>(T item) where T : class
        {
            using (var uow = Open())
            {
                uow.Add(item);
                uow.SaveChanges();
            }
            return item;
        }

        protected T Read<T>(long id) where T : BaseEntity
        {
            using (var uow = Open())
            {
                return uow.Set<T>().Find(id);
            }
        }

        protected List<Notification> Notifications()
        {
            using (var uow = Open())
            {
                return uow.Set<Notification>().ToList();
            }
        }

        public void Dispose()
        {
            File.Delete(path);
        }
    }
}
