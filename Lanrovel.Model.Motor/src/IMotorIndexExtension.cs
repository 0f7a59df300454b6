using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Extension to contribute to the (language neutral) motor index file.
    /// </summary>
    public interface IMotorIndexExtension
    {
        /// <summary>
        /// Gets the file that contains the motors.
        /// </summary>
        FileInfo MotorIndexFile { get; }

        /// <summary>
        /// Gets the additional text items to be contributed to the index for the given cultures.
        /// </summary>
        /// <param name="cultures">The languages to be contributed.</param>
        IEnumerable<IndexTextItem> GetAdditionalTextItems(IEnumerable<CultureInfo> cultures, DorsaVo.LXD lxd);

        /// <summary>
        /// Gets the additional value items to be contributed to the index.
        /// </summary>
        IEnumerable<IndexValueItem> GetAdditionalValueItems(DorsaVo.LXD lxd);
    }
}
