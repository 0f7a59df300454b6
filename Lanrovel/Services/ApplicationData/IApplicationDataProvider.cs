using Lanrovel.Engineering;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.Device;

namespace Lanrovel.Services.ApplicationData
{
    /// <summary>
    /// Reads application data files and checks them against a device.
    /// </summary>
    [Service]
    public interface IApplicationDataProvider
    {
        /// <summary>
        /// The application data the file holds; null when it is no application data file.
        /// </summary>
        IApplicationDataFile DetermineApplicationDataType(string file);

        /// <summary>
        /// One result per check of the data set against the device.
        /// </summary>
        IReadOnlyCollection<IResult<int>> CheckDataDeviceCombination(IDevice device, IApplicationDataSet dataSet);
    }
}
