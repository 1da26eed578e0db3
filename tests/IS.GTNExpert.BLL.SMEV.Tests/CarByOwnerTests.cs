/*
 * Exercises the business classes for owner-based car queries and for SMEV questions against a
 * fresh SQLite file. Each test seeds rows through the DbTest helpers, opens its own unit of work
 * for the business call, and reads results back through a separate context, so the assertions see
 * what was persisted rather than entities still tracked by the context under test.
 */
using System;
using System.Linq;
using IS.GTNExpert.BLL.SMEV.GetCarByOwner;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery.Smev;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Enum;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using Xunit;

namespace IS.GTNExpert.BLL.SMEV.Tests
{
    public class CarByOwnerTests : DbTest
    {
        [Fact]
        public void SetErrorSavesErrorOfQuery()
        {
            var query = Add(new QueryCarByOwner { QueryDate = DateTime.Now });

            using (var uow = Open())
            {
                // SetError returns a result carrying the id of the query it changed; the stored
                // message is then checked with a fresh read.
                Assert.Equal(query.Id, new QueryCarByOwnerBLL(null, uow).SetError(query.Id, "Нет ответа МВД").Id);
            }

            Assert.Equal("Нет ответа МВД", Read<QueryCarByOwner>(query.Id).Error);
        }

        [Fact]
        public void GetAllSortsNewestFirstUnlessParamSorts()
        {
            var older = Add(new QueryCarByOwner { QueryDate = new DateTime(2026, 1, 1) });
            var newer = Add(new QueryCarByOwner { QueryDate = new DateTime(2026, 2, 1) });

            using (var uow = Open())
            {
                var bll = new QueryCarByOwnerBLL(null, uow);
                // With no Sorting set, GetAll orders by QueryDate descending, so the later of the
                // two rows comes first.
                Assert.Equal(new[] { newer.Id, older.Id }, bll.GetAll(new QueryParam()).Select(x => x.Id));
                var byDate = new QueryParam { Sorting = new SortingValue("QueryDate", OrderType.ASC) };
                // An explicit ascending QueryDate sort replaces the default and reverses the order
                // of the same two rows.
                Assert.Equal(new[] { older.Id, newer.Id }, bll.GetAll(byDate).Select(x => x.Id));
            }
        }

        [Fact]
        public void CarsAreAddedAndListedByIdAscending()
        {
            using (var uow = Open())
            {
                var bll = new QueryCarByOwnerCarBLL(null, uow);
                var first = bll.SaveWithPrepareItem(new QueryCarByOwnerCar(), ExecuteType.Add).Id;
                var second = bll.SaveWithPrepareItem(new QueryCarByOwnerCar(), ExecuteType.Add).Id;
                // Cars come back in insertion order, that is by ascending Id, when the parameter
                // sets no sorting.
                Assert.Equal(new[] { first, second }, bll.GetAll(new QueryCarByOwnerCarQueryParam()).Select(x => x.Id));
            }
        }

        [Fact]
        public void SaveWithPrepareItemAddsEditsAndDeletes()
        {
            long id;
            using (var uow = Open())
            {
                // Each step runs in a new context, so the Edit works on a detached entity carrying
                // only Id and the new identifier, while the Delete gets an entity loaded by
                // GetById.
                id = new SMEVQuestionBLL(null, uow).SaveWithPrepareItem(new SMEVQuestion { SMEVIdentifire = "new" }, ExecuteType.Add).Id;
            }
            using (var uow = Open())
            {
                new SMEVQuestionBLL(null, uow).SaveWithPrepareItem(new SMEVQuestion { Id = id, SMEVIdentifire = "edited" }, ExecuteType.Edit);
            }
            using (var uow = Open())
            {
                var bll = new SMEVQuestionBLL(null, uow);
                Assert.Equal("edited", bll.GetById(id).SMEVIdentifire);
                bll.SaveWithPrepareItem(bll.GetById(id), ExecuteType.Delete);
            }
            // Delete removes the row itself, so Find on its id returns null.
            Assert.Null(Read<SMEVQuestion>(id));
        }
    }
}
