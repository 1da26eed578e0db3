/*
 * EF Core context over SQLite that registers each entity of the module. Keys follow the Id
 * convention, so each BaseEntity gets a generated long key. The connection string is given for
 * each instance and read in OnConfiguring, so each UnitOfWork opens the database it was built
 * with.
 */
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Domain.SMEV;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.DAL.Common;
using Microsoft.EntityFrameworkCore;

namespace IS.GTNExpert.DAL.Common
{
    /// <summary>
    /// Единица работы на SQLite (вместо сервера БД) со всеми сущностями модуля.
    /// </summary>
    public class UnitOfWork : UnitOfWorkBase
    {
        private readonly string connectionString;

        public UnitOfWork(string connectionString)
        {
            this.connectionString = connectionString;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite(connectionString);
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Notification>();
            modelBuilder.Entity<Inspectorate>();
            modelBuilder.Entity<SMEVQuestion>();
            modelBuilder.Entity<EPGUStatementStatus>();
            modelBuilder.Entity<EPGUTextMessage>();
            modelBuilder.Entity<Person>();
            modelBuilder.Entity<EPGUCarRegistrationStatement>();
            modelBuilder.Entity<EPGUAttractionStatement>();
            modelBuilder.Entity<EPGUCarCheckupStatement>();
            modelBuilder.Entity<QueryCarByOwner>();
            modelBuilder.Entity<QueryCarByOwnerCar>();
            modelBuilder.Entity<SmevLog>();
            // This keyless entity comes from raw SQL rather than a table. Each statement table
            // contributes its PguIds tagged with a service group: 1 for registration, 2 for
            // checkup, 11 for attraction. EF wraps the SQL as a subquery, so LINQ filters such as
            // PguId apply on top. The rows are never tracked or saved.
            modelBuilder.Entity<EPGUStatementView>().HasNoKey().ToSqlQuery(
                "SELECT PguId, 1 AS ServiceGroup FROM EPGUCarRegistrationStatement " +
                "UNION ALL SELECT PguId, 2 FROM EPGUCarCheckupStatement " +
                "UNION ALL SELECT PguId, 11 FROM EPGUAttractionStatement");
        }
    }
}
