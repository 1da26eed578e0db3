/*
 * Inspectorate entity; InspectorateDAO treats the one with Number 0 as the head inspectorate.
 */
namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// Инспекция.
    /// </summary>
    public class Inspectorate : BaseEntity
    {
        public int Number { get; set; }

        public string Name { get; set; }
    }
}
