/*
 * Checks how EPGU and MFC confirmations update EPGUStatementStatus rows matched by package
 * identifier, or the EPGUTextMessage linked to the question when no status matches, and which
 * notifications they raise. Each test seeds a question with package identifier pkg-1 and answer
 * text, adds a status or message, runs a single update in its own context, then inspects stored
 * rows and notifications.
 */
using System.Linq;
using IS.GTNExpert.BLL.SMEV.Requests;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Consts;
using Xunit;

namespace IS.GTNExpert.BLL.SMEV.Tests
{
    public class EpguStatusTests : DbTest
    {
        /// <summary>
        /// Seeded in the constructor, so every test starts with the pkg-1 question whose result
        /// text ends up in error notes.
        /// </summary>
        private readonly SMEVQuestion question;

        public EpguStatusTests()
        {
            question = Add(new SMEVQuestion { SMEVIdentifire = "pkg-1", ResultText = "отказ" });
        }

        private void UpdateEpgu(bool isOkResult)
        {
            using (var uow = Open())
            {
                new EpguStatusRequestBLL(null, uow).UpdateEpguStatus(question, isOkResult, "ЕПГУ");
            }
        }

        private void UpdateMfc(bool isOkResult)
        {
            using (var uow = Open())
            {
                // The MFC path matches by the package identifier string rather than by a question
                // entity.
                new MfcRequestBLL(null, uow).UpdateEpguStatus("pkg-1", isOkResult);
            }
        }

        private EPGUStatementStatus AddStatus(int statusCode)
        {
            // Object_Id 77 becomes the statement number in notification texts and Inspector 5
            // becomes the notification recipient.
            return Add(new EPGUStatementStatus { PackageId = "pkg-1", StatusCode = statusCode, Object_Id = 77, Inspector = 5 });
        }

        /// <summary>
        /// A successful EPGU result marks the status sent and clears PackageId; status code 2
        /// raises one notification, status code 1 raises none.
        /// </summary>
        [Theory]
        [InlineData(2, 1)]
        [InlineData(1, 0)]
        public void EpguOkResultMarksStatusSentAndNotifiesUnlessStatusCode1(int statusCode, int notificationCount)
        {
            var status = AddStatus(statusCode);

            UpdateEpgu(true);

            var saved = Read<EPGUStatementStatus>(status.Id);
            Assert.True(saved.IsSended);
            Assert.Null(saved.PackageId);
            var notifications = Notifications();
            Assert.Equal(notificationCount, notifications.Count);
            Assert.All(notifications, n =>
            {
                Assert.Equal("Получено подтверждение изменения статуса ЕПГУ по заявлению № 77", n.Text);
                Assert.Equal(NotificationTypeConst.NotificationInformation, n.NotificationType);
                Assert.Equal(NotificationTypeForGroupingConst.SMEV, n.GroupingType);
                Assert.Equal(5, n.Inspector_Id);
            });
        }

        /// <summary>
        /// For status code 1 a failed EPGU result keeps the row, sets StatusCode to 404, appends
        /// the question's result text to Note and raises no notification.
        /// </summary>
        [Fact]
        public void EpguBadResultOnStatusCode1SetsError404()
        {
            var status = AddStatus(1);

            UpdateEpgu(false);

            var saved = Read<EPGUStatementStatus>(status.Id);
            Assert.True(saved.IsSended);
            Assert.Null(saved.PackageId);
            Assert.Equal(404, saved.StatusCode);
            Assert.EndsWith("по заявлению № 77: отказ", saved.Note);
            Assert.Empty(Notifications());
        }

        /// <summary>
        /// On failure, status code 3 deletes the row and raises a single very important
        /// notification.
        /// </summary>
        [Fact]
        public void EpguBadResultOnOtherStatusDeletesItAndWarnsInspector()
        {
            var status = AddStatus(3);

            UpdateEpgu(false);

            Assert.Null(Read<EPGUStatementStatus>(status.Id));
            Assert.Equal(NotificationTypeConst.NotificationVeryImportant, Notifications().Single().NotificationType);
        }

        /// <summary>
        /// With no status on pkg-1, the text message linked to the question gets ACCEPTED or
        /// SEND_ERROR and its own inspector is notified, using the message's PguId as the statement
        /// number.
        /// </summary>
        [Theory]
        [InlineData(true, "ACCEPTED", NotificationTypeConst.NotificationInformation)]
        [InlineData(false, "SEND_ERROR", NotificationTypeConst.NotificationVeryImportant)]
        public void EpguWithoutStatusSetsTextMessageSendStatus(bool isOkResult, string sendStatus, int notificationType)
        {
            var message = Add(new EPGUTextMessage { SMEVQuestion_Id = question.Id, PguId = 900, Inspector_Id = 6 });

            UpdateEpgu(isOkResult);

            Assert.Equal(sendStatus, Read<EPGUTextMessage>(message.Id).SendStatus);
            var notification = Notifications().Single();
            Assert.Equal(notificationType, notification.NotificationType);
            Assert.Equal(6, notification.Inspector_Id);
            Assert.Contains("по заявлению № 900", notification.Text);
        }

        /// <summary>
        /// A status under a different package identifier is left untouched by both paths and no
        /// notification appears.
        /// </summary>
        [Fact]
        public void NothingFoundChangesNothing()
        {
            var other = Add(new EPGUStatementStatus { PackageId = "pkg-2", StatusCode = 2, Inspector = 5 });

            UpdateEpgu(false);
            UpdateMfc(true);

            Assert.Equal("pkg-2", Read<EPGUStatementStatus>(other.Id).PackageId);
            Assert.Empty(Notifications());
        }

        [Fact]
        public void MfcOkResultMarksStatusSentAndNotifies()
        {
            var status = AddStatus(2);

            UpdateMfc(true);

            var saved = Read<EPGUStatementStatus>(status.Id);
            Assert.True(saved.IsSended);
            Assert.Null(saved.PackageId);
            // The MFC notification text names СМЭВ3 where the EPGU one names ЕПГУ.
            Assert.Equal("Получено подтверждение изменения статуса СМЭВ3 по заявлению № 77", Notifications().Single().Text);
        }

        /// <summary>
        /// Unlike the EPGU path, an MFC failure deletes the status even when its status code is 1.
        /// </summary>
        [Fact]
        public void MfcBadResultDeletesStatusEvenOnStatusCode1()
        {
            var status = AddStatus(1);

            UpdateMfc(false);

            Assert.Null(Read<EPGUStatementStatus>(status.Id));
            Assert.Equal(NotificationTypeConst.NotificationVeryImportant, Notifications().Single().NotificationType);
        }
    }
}
