namespace IS.GTNExpert.Platform.Core.Data
{
    /// <summary>
    /// Базовая сущность.
    /// </summary>
    public abstract class BaseEntity
    {
        public long Id { get; set; }
    }
}
