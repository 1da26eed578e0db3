/*
 * Runs the SMEV module end to end against a fresh SQLite file. A first context seeds the rows the
 * module reads: an inspectorate, a person, SMEV questions, statuses, a statement, log entries and
 * queries by owner. A second context calls each BLL task. A third, new context reads the stored
 * results back and prints them, so the output shows what was saved rather than objects still held
 * in memory.
 */
using System;
using System.IO;
using System.Linq;
using IS.GTNExpert.BLL.SMEV;
using IS.GTNExpert.BLL.SMEV.GetCarByOwner;
using IS.GTNExpert.BLL.SMEV.Requests;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Domain.SMEV;
using IS.GTNExpert.Core.Data.Infrastructure.ParamQuery.Smev;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.BLL.Infrastructure.Enum;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;

// Пример вызывающей стороны: база SQLite, строки остальной части ГТН Эксперт, затем каждая задача модуля СМЭВ.
string path = args.Length > 0 ? args[0] : "smev-example.db";
// File.Delete does nothing when the file is missing, so every run starts from an empty database.
File.Delete(path);
// Each call builds a new context on the same file; Pooling=False turns off connection pooling, so
// a disposed context leaves no open connection behind.
UnitOfWork Open() => new UnitOfWork("Data Source=" + path + ";Pooling=False");

var person = new Person { InitialsName = "Петров П.П." };
var epguQuestion = new SMEVQuestion { SMEVIdentifire = "epgu-1", Inspector_Id = 1 };
var textQuestion = new SMEVQuestion { SMEVIdentifire = "text-1" };
// PguId 5001 matches the EPGUCarRegistrationStatement seeded below, which links this question to
// that statement by value.
var fnsQuestion = new SMEVQuestion { SMEVIdentifire = "egrul-1", Inspector_Id = 1, PguId = 5001 };
var query = new QueryCarByOwner { QueryDate = DateTime.Now.AddDays(-1) };
using (var uow = Open())
{
    // EnsureCreated builds a table for each mapped entity in the new file; the keyless union view
    // gets none.
    uow.Database.EnsureCreated();
    uow.AddRange(new Inspectorate { Number = 0, Name = "Гостехнадзор области" }, person, epguQuestion, textQuestion, fnsQuestion,
        new EPGUStatementStatus { PackageId = "epgu-1", StatusCode = 2, Object_Id = 1001, Inspector = 1 },
        new EPGUStatementStatus { PackageId = "mfc-1", StatusCode = 3, Object_Id = 1002, Inspector = 1 },
        new EPGUCarRegistrationStatement { PguId = 5001 },
        new SmevLog { DateQuery = DateTime.Now, Type = "EGRUL" },
        new SmevLog { DateQuery = DateTime.Now, Type = "EPGU_STATEMENT" },
        query, new QueryCarByOwner { QueryDate = DateTime.Now });
    // This first save assigns the generated Ids that the next two steps need.
    uow.SaveChanges();
    // textQuestion.Id is set only by the save above; before it, the link would be 0.
    uow.Add(new EPGUTextMessage { SMEVQuestion_Id = textQuestion.Id, PguId = 5002, Inspector_Id = 1 });
    // fnsQuestion is still tracked, so the next SaveChanges stores this link.
    fnsQuestion.Person_Id = person.Id;
    uow.SaveChanges();
}

using (var uow = Open())
{
    // "epgu-1" matches the PackageId of the first seeded status row; textQuestion is the one the
    // text message points at.
    new EpguStatusRequestBLL(null, uow).UpdateEpguStatus(epguQuestion, true, "ЕПГУ");
    new EpguStatusRequestBLL(null, uow).UpdateEpguStatus(textQuestion, false, "ЕПГУ");
    // "mfc-1" matches the PackageId of the second seeded status row.
    new MfcRequestBLL(null, uow).UpdateEpguStatus("mfc-1", true);
    // "egrul-1" is fnsQuestion's identifier; the returned answer is passed to SetFNS below.
    var answer = new SMEVQuestionBLL(null, uow).SaveSmevQuestionResult("egrul-1", "<Ответ/>", "Данные найдены", "Сведения ЕГРЮЛ", "ЕГРЮЛ", true);
    new EgrulRequestBLL(null, uow).SetPersonFnsState(person.Id, "Действующий");
    new EgrulRequestBLL(null, uow).SetFNS(answer);
    var queryBLL = new QueryCarByOwnerBLL(null, uow);
    // query.Id is the row dated a day back, not the one seeded with the current time.
    Console.WriteLine("SetError: Id " + queryBLL.SetError(query.Id, "МВД не ответило").Id);
    Console.WriteLine("GetAll запросов: " + string.Join(", ", queryBLL.GetAll(new QueryParam()).Select(x => x.Id + " " + x.QueryDate.ToString("dd.MM.yyyy") + " " + x.Error)));
    var carBLL = new QueryCarByOwnerCarBLL(null, uow);
    // The empty car row goes through the Add branch and is saved at once, so the count below
    // includes it.
    carBLL.SaveWithPrepareItem(new QueryCarByOwnerCar(), ExecuteType.Add);
    Console.WriteLine("GetAll машин: " + carBLL.GetAll(new QueryCarByOwnerCarQueryParam()).Count);
    Console.WriteLine(new SmevReportBLL(uow).GetXmlReport(DateTime.Today, DateTime.Today));
}

using (var uow = Open())
{
    // A new context reads rows from the file, not the instances changed in the second phase.
    foreach (var status in uow.Set<EPGUStatementStatus>())
    {
        // PackageId is nullable, so a missing value prints as the word null.
        Console.WriteLine("Статус заявления " + status.Object_Id + ": IsSended " + status.IsSended + ", PackageId " + (status.PackageId ?? "null"));
    }
    // Single expects exactly one text message, the one seeded above, and throws otherwise.
    Console.WriteLine("Текстовое сообщение: " + uow.Set<EPGUTextMessage>().Single().SendStatus);
    var question = uow.Set<SMEVQuestion>().Single(x => x.SMEVIdentifire == "egrul-1");
    Console.WriteLine("Ответ СМЭВ: " + question.ShortResultText + ", IsGotResult " + question.IsGotResult);
    Console.WriteLine("ФНС лица: " + uow.Set<Person>().Single().FNSState);
    var statement = uow.Set<EPGUCarRegistrationStatement>().Single();
    // The stored integer code is cast to StatusCod so that it prints by name.
    Console.WriteLine("ФНС заявления: " + statement.RequestResultFNS + ", код " + (StatusCod)statement.RequestStatusCodeFNS);
    foreach (var notification in uow.Set<Notification>())
    {
        Console.WriteLine("Уведомление инспектору " + notification.Inspector_Id + " (тип " + notification.NotificationType + "): " + notification.Text);
    }
}
