namespace IS.GTNExpert.Core.Data
{
    /// <summary>
    /// Представление заявлений ЕПГУ: 1 регистрация, 2 техосмотр, 11 аттракцион.
    /// </summary>
    public class EPGUStatementView
    {
        public long PguId { get; set; }

        public int ServiceGroup { get; set; }
    }
}
