using Lanrovel.Engineering;
using Lanrovel.Model.Device;

namespace Lanrovel.Model.ParameterFileManager
{
    /// <summary>
    /// A parameter-set file evaluated for a device.
    /// </summary>
    public interface IParameterFileDataSet
    {
        IParameterFileInfo ParameterFileInfo { get; }

        IDevice Device { get; }

        ReadOnlyCollection<IParameterSetValues> ParameterSets { get; }
    }
}
