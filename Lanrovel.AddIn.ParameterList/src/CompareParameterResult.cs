using Lanrovel.Gui.ParameterList;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.AddIn.ParameterList
{
    /// <summary>
    /// Outcome of a single comparison; ComparedParameterValue is null when there was nothing to
    /// compare against.
    /// </summary>
    public class CompareParameterResult : ICompareParameterResult
    {
        /// <summary>
        /// Compare offline project with the current online project.
        /// </summary>
        public bool IsDifferent { get; set; }

        public IParameterValue ComparedParameterValue { get; set; }
        /// <summary>
        /// True only for writable, downloadable parameters, and set only by the offline comparison.
        /// </summary>
        public bool IsSettingsParameter { get; set; }
    }
}
