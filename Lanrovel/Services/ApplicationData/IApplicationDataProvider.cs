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

        /// <summary>
        /// A new download set without files.
        /// </summary>
        IApplicationDataSet CreateDataSet();

        /// <summary>
        /// What the device holds, to compare a download's data with.
        /// </summary>
        IDataContentDescription GetDataContentDescription(IDevice device);

        /// <summary>
        /// The compatible type keys or licences the file names for the device; null where it names none.
        /// </summary>
        ReadOnlyCollection<string> GetCompatibleValues(CompatibleValue compatibleValue, IDevice device, IApplicationDataFile dataFile);
    }
}
