/*
 * SMEV request row, found by SMEVIdentifire through SMEVQuestionDAO. ResultXml, ResultText,
 * ShortResultText, ResponseDate and IsGotResult hold the answer. Inspector_Id, Person_Id and PguId
 * are nullable links.
 */
using System;
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Запрос СМЭВ.
    /// </summary>
    public class SMEVQuestion : BaseEntity
    {
        public string SMEVIdentifire { get; set; }

        public string ShortResultText { get; set; }

        public string ResultText { get; set; }

        public bool IsGotResult { get; set; }

        public bool IsShowed { get; set; }

        public string ResultXml { get; set; }

        public DateTime? ResponseDate { get; set; }

        public long? Inspector_Id { get; set; }

        public long? Person_Id { get; set; }

        public long? PguId { get; set; }
    }
}
