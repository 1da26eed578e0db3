/*
 * Person entity with initials and an FNSState text; PersonDAO gives it generic data access.
 */
using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Лицо.
    /// </summary>
    public class Person : BaseEntity
    {
        public string InitialsName { get; set; }

        public string FNSState { get; set; }
    }
}
