/*
 * Loads a safety option description for an engineering device from a package file in a given
 * culture. It then answers queries against that description: checksums, group images, selection
 * texts and parameter lookup by id.
 */
using System.Drawing;
using System.Globalization;
using System.IO;
using Lanrovel.Safety.Model;

namespace Lanrovel.Safety.Services
{
    public interface IDescriptionManager
    {
        OperationResult LoadSafetyOptionDescription(object engineeringDevice, FileInfo safetyPackageFile, CultureInfo culture);

        ISafetyOptionDescription SafetyOptionDescription { get; }

        ISafetyOptionDescription GetSafetyOptionDescription(object engineeringDevice);

        string ErrorMessage { get; }

        /// <summary>
        /// One overload takes a loaded description and the other takes a document object;
        /// ChecksumSource is passed to both.
        /// </summary>
        Checksum CalculateChecksum(ISafetyOptionDescription description, ChecksumSource checksumSource);

        Checksum CalculateChecksum(object document, ChecksumSource checksumSource);

        Checksum CalculateResourceChecksum(object resource, object document);

        /// <summary>
        /// The image is looked up for one parameter group of the description and comes back wrapped
        /// in an OperationResult.
        /// </summary>
        OperationResult<Image> GetImage(ISafetyOptionDescription description, IParameterGroup parameterGroup);

        string GetSelectText(ISafetyParameter parameter, object value);

        /// <summary>
        /// HasParameter and GetParameter take the same description and id pair.
        /// </summary>
        bool HasParameter(ISafetyOptionDescription description, string parameterId);
        ISafetyParameter GetParameter(ISafetyOptionDescription description, string parameterId);

        bool HasVisibleParameters(IParameterGroup parameterGroup);
    }
}
