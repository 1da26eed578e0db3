using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Заявление ЕПГУ на регистрацию машины.
    /// </summary>
    public class EPGUCarRegistrationStatement : BaseEntity
    {
        public long PguId { get; set; }

        public string RequestResultFNS { get; set; }

        public int? RequestStatusCodeFNS { get; set; }
    }
}
