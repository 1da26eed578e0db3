/*
 * Stores SMEV answers on the SMEVQuestion records they reply to and exposes those records through
 * the CRUD base class. SaveSmevQuestionResult finds the question by its identifier and fills in
 * the result fields and response time. It then optionally adds a notification for the question's
 * inspector and saves the shared unit of work. The DAO factory inherited from the base class
 * supplies every DAO used here.
 */
using System;
using System.Collections.Generic;
using IS.GTNExpert.Core.Data;
using IS.GTNExpert.Core.Data.Consts.SMEV;
using IS.GTNExpert.DAL.NSI;
using IS.GTNExpert.DAL.SMEV;
using IS.GTNExpert.DAL.Common;
using IS.GTNExpert.Platform.BLL;
using IS.GTNExpert.Platform.BLL.Interface;
using IS.GTNExpert.Platform.Core.Data;
using IS.GTNExpert.Platform.Core.Data.Consts;
using IS.GTNExpert.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.GTNExpert.Platform.DAL.Common;
using IS.GTNExpert.Platform.Common;
using UnitOfWork = IS.GTNExpert.DAL.Common.UnitOfWork;

namespace IS.GTNExpert.BLL.SMEV
{
    public class SMEVQuestionBLL : AbstractCRUDBLL<SMEVQuestion>
    {
        #region Constructor

        public SMEVQuestionBLL(List<UserRights> userRights, UnitOfWork uow) : base(userRights, uow)
        {
        }

        public SMEVQuestionBLL(List<UserRights> userRights, UnitOfWork uow, ICheckRightItem checkRightItem) :
            base(userRights, uow, checkRightItem)
        {
        }

        #endregion

        #region Public

        public override IAbstractDAO<SMEVQuestion> GetCRUDDAO()
        {
            // Returns the SMEVQuestionDAO from the factory, typed as the generic DAO interface.
            return GetDAOFactory().GetDAO<SMEVQuestionDAO, IAbstractDAO<SMEVQuestion>>();
        }

        /// <summary>
        /// Returns null without saving when no question has the given identifier; otherwise it
        /// returns the updated question. requestCaption appears only in the notification text, and
        /// when it is null it concatenates as an empty string.
        /// </summary>
        public SMEVQuestion SaveSmevQuestionResult(string originalMessageId, string xmlResponse, string shortResultText, string resultText, string requestCaption = null, bool sendNotification = false)
        {
            var smevQuestionDAO = GetDAOFactory().GetDAO<SMEVQuestionDAO>();
            var smevQuestion = smevQuestionDAO.GetByIdentifier(originalMessageId);
            if (smevQuestion == null)
            {
                return null;
            }
            smevQuestion.ShortResultText = shortResultText;
            smevQuestion.ResultText = resultText;
            smevQuestion.IsGotResult = true;
            smevQuestion.IsShowed = true;
            smevQuestion.ResultXml = xmlResponse;
            smevQuestion.ResponseDate = DateTime.Now;
            if (sendNotification)
            {
                // This throws before the save, so asking for a notification on a question without
                // an inspector leaves this call's result fields unsaved.
                if (smevQuestion.Inspector_Id == null)
                {
                    throw new ApplicationException("Попытка направить уведомление об ответе СМЭВ с пустым полем Инспектор");
                }
                // A person link takes priority over PguId for the notification text. When neither
                // is set, no notification is added, but the result is still saved.
                if (smevQuestion.Person_Id != null)
                {
                    // The message names the person by the initials name that PersonDAO returns for
                    // Person_Id.
                    var personName = GetDAOFactory().GetDAO<PersonDAO>().GetById(smevQuestion.Person_Id.Value).InitialsName;
                    var notificationDAO = GetDAOFactory().GetDAO<NotificationDAO>();
                    notificationDAO.AddNotification(null,
                        "Получен ответ СМЭВ3 " + requestCaption + " по лицу " + personName + ":" + Environment.NewLine +
                        smevQuestion.ShortResultText,
                        NotificationTypeConst.NotificationInformation,
                        NotificationTypeForGroupingConst.SMEV,
                        DateTime.Now,
                        smevQuestion.Inspector_Id.Value);
                }
                else if (smevQuestion.PguId != null)
                {
                    var notificationDAO = GetDAOFactory().GetDAO<NotificationDAO>();
                    notificationDAO.AddNotification(null,
                        "Получен ответ СМЭВ3 " + requestCaption + " по заявлению " + smevQuestion.PguId + ":" + Environment.NewLine +
                        smevQuestion.ShortResultText,
                        NotificationTypeConst.NotificationInformation,
                        NotificationTypeForGroupingConst.SMEV,
                        DateTime.Now,
                        smevQuestion.Inspector_Id.Value);
                }
            }
            uow.SaveChangesWithoutCheck();
            return smevQuestion;
        }
        #endregion


    }
}
