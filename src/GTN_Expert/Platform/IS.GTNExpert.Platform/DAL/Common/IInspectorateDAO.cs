using IS.GTNExpert.Platform.Core.Data;

namespace IS.GTNExpert.Platform.DAL.Common
{
    public interface IInspectorateDAO
    {
        /// <summary>
        /// Инспекция с номером 0 (головная).
        /// </summary>
        Inspectorate GetZeroInspectorate();
    }
}
