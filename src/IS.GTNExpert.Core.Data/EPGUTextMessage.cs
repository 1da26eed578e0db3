/*
 * Text message tied to an SMEV question by the nullable SMEVQuestion_Id, which EPGUTextMessageDAO
 * uses to find it.
 */
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Текстовое сообщение ЕПГУ.
    /// </summary>
    public class EPGUTextMessage : BaseEntity
    {
        public long? SMEVQuestion_Id { get; set; }

        public long PguId { get; set; }

        public string SendStatus { get; set; }

        public long? Inspector_Id { get; set; }
    }
}
