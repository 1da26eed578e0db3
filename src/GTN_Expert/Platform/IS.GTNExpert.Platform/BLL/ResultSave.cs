namespace IS.GTNExpert.Platform.BLL
{
    /// <summary>
    /// Результат сохранения.
    /// </summary>
    public class ResultSave
    {
        public long Id { get; set; }
    }
}
