/*
 * Covers storing SMEV answers on questions and pushing FNS data into persons and EPGU statements.
 * Save wraps SaveSmevQuestionResult with fixed XML, short and full texts and the source name
 * ЕГРЮЛ, so tests vary only the identifier and the notify flag. The notification names the person
 * when the question has one, otherwise the application number, and is skipped when neither is set.
 */
using System;
using System.Linq;
using IS.GTNExpert.BLL.SMEV.Requests;
using IS.GTNExpert.Core.Data;
using Xunit;

namespace IS.GTNExpert.BLL.SMEV.Tests
{
    public class SmevAnswerTests : DbTest
    {
        private SMEVQuestion Save(string id, bool sendNotification)
        {
            using (var uow = Open())
            {
                return new SMEVQuestionBLL(null, uow).SaveSmevQuestionResult(id, "<xml/>", "Кратко", "Полно", "ЕГРЮЛ", sendNotification);
            }
        }

        [Fact]
        public void SaveSmevQuestionResultStoresAnswerAndNotifiesByPerson()
        {
            var person = Add(new Person { InitialsName = "Иванов И.И." });
            var question = Add(new SMEVQuestion { SMEVIdentifire = "m-1", Inspector_Id = 5, Person_Id = person.Id, PguId = 123 });

            // Questions are matched by SMEVIdentifire, and the result carries the stored question,
            // so its Id equals the seeded one.
            Assert.Equal(question.Id, Save("m-1", true).Id);

            var saved = Read<SMEVQuestion>(question.Id);
            Assert.Equal("Кратко", saved.ShortResultText);
            Assert.Equal("Полно", saved.ResultText);
            Assert.Equal("<xml/>", saved.ResultXml);
            // Saving the answer also sets IsGotResult, IsShowed and a response timestamp.
            Assert.True(saved.IsGotResult && saved.IsShowed && saved.ResponseDate != null);
            var notification = Notifications().Single();
            // The text joins the source name, the person's InitialsName, a newline and the short
            // text; the recipient is the question's inspector.
            Assert.Equal("Получен ответ СМЭВ3 ЕГРЮЛ по лицу Иванов И.И.:" + Environment.NewLine + "Кратко", notification.Text);
            Assert.Equal(5, notification.Inspector_Id);
        }

        [Fact]
        public void SaveSmevQuestionResultNotifiesByApplicationOrNotAtAll()
        {
            Add(new SMEVQuestion { SMEVIdentifire = "m-1", Inspector_Id = 5, PguId = 123 });
            Add(new SMEVQuestion { SMEVIdentifire = "m-2", Inspector_Id = 5 });

            Save("m-1", true);
            Save("m-2", true);

            // Only m-1 has a PguId, so exactly one notification exists; m-2 has neither person nor
            // application and produces none.
            Assert.Equal("Получен ответ СМЭВ3 ЕГРЮЛ по заявлению 123:" + Environment.NewLine + "Кратко", Notifications().Single().Text);
        }

        [Fact]
        public void SaveSmevQuestionResultUnknownIdOrNoInspector()
        {
            var question = Add(new SMEVQuestion { SMEVIdentifire = "m-1", PguId = 123 });

            // An unknown identifier yields null instead of an exception.
            Assert.Null(Save("unknown", true));
            // A question without Inspector_Id makes the save throw, and IsGotResult stays false
            // afterwards, so nothing of the answer was stored.
            Assert.Throws<ApplicationException>(() => Save("m-1", true));
            Assert.False(Read<SMEVQuestion>(question.Id).IsGotResult);
        }

        [Fact]
        public void SetPersonFnsStateSavesNonBlankStateOfKnownPerson()
        {
            var person = Add(new Person { FNSState = "старый" });
            using (var uow = Open())
            {
                var bll = new EgrulRequestBLL(null, uow);
                // A whitespace-only state is ignored and the old value stays.
                bll.SetPersonFnsState(person.Id, " ");
                Assert.Equal("старый", Read<Person>(person.Id).FNSState);
                bll.SetPersonFnsState(person.Id, "Действующий");
                // An unknown person id throws ApplicationException rather than being skipped.
                Assert.Throws<ApplicationException>(() => bll.SetPersonFnsState(person.Id + 1, "Действующий"));
            }
            Assert.Equal("Действующий", Read<Person>(person.Id).FNSState);
        }

        /// <summary>
        /// Only the statement whose PguId equals the question's gets written: data found gives
        /// IS_GET_RESULT, no data gives NODATA with the same text, a service error becomes the text
        /// Ошибка with NODATA, and an answer not yet got becomes a fixed in-progress text with
        /// IN_PROGRESS.
        /// </summary>
        [Theory]
        [InlineData(1, true, "Данные найдены", "Данные найдены", StatusCod.IS_GET_RESULT)]
        [InlineData(11, true, "Данные не найдены", "Данные не найдены", StatusCod.NODATA)]
        [InlineData(2, false, "Ошибка сервиса", "Ошибка", StatusCod.NODATA)]
        [InlineData(1, false, "Отправлен", "Запрос принят в обработку", StatusCod.IN_PROGRESS)]
        public void SetFnsWritesAnswerIntoStatementOfServiceGroup(int serviceGroup, bool isGotResult, string shortText, string result, StatusCod code)
        {
            var registration = Add(new EPGUCarRegistrationStatement { PguId = 1 });
            var checkup = Add(new EPGUCarCheckupStatement { PguId = 2 });
            var attraction = Add(new EPGUAttractionStatement { PguId = 11 });
            var question = Add(new SMEVQuestion { PguId = serviceGroup, IsGotResult = isGotResult, ShortResultText = shortText });

            using (var uow = Open())
            {
                new EgrulRequestBLL(null, uow).SetFNS(question);
            }

            var registrationSaved = Read<EPGUCarRegistrationStatement>(registration.Id);
            var checkupSaved = Read<EPGUCarCheckupStatement>(checkup.Id);
            var attractionSaved = Read<EPGUAttractionStatement>(attraction.Id);
            var statements = new (long PguId, string Result, int? Code)[]
            {
                (1, registrationSaved.RequestResultFNS, registrationSaved.RequestStatusCodeFNS),
                (2, checkupSaved.RequestResultFNS, checkupSaved.RequestStatusCodeFNS),
                (11, attractionSaved.RequestResultFNS, attractionSaved.RequestStatusCodeFNS)
            };
            foreach (var statement in statements)
            {
                bool isTarget = statement.PguId == serviceGroup;
                // The result text is suffixed with "#" and the question's Id, so question Id 1
                // with data found gives "Данные найдены#1"; the other two statements stay null.
                Assert.Equal(isTarget ? result + "#" + question.Id : null, statement.Result);
                Assert.Equal(isTarget ? (int?)code : null, statement.Code);
            }
        }

        [Fact]
        public void SetFnsThrowsForApplicationInNoStatement()
        {
            // No statement has PguId 404, so SetFNS throws instead of quietly writing nothing.
            var question = Add(new SMEVQuestion { PguId = 404, IsGotResult = true, ShortResultText = "Данные найдены" });
            using (var uow = Open())
            {
                Assert.Throws<ApplicationException>(() => new EgrulRequestBLL(null, uow).SetFNS(question));
            }
        }
    }
}
