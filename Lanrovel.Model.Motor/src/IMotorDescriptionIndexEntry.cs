using Lanrovel.Engineering;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.Model.Motor
{
    /// <summary>
    /// Entry of a motor description index.
    /// </summary>
    public interface IMotorDescriptionIndexEntry
    {
        /// <summary>
        /// Gets the unique document name to be used by the LDL-API (document service).
        /// </summary>
        string Ldp { get; }

        /// <summary>
        /// Gets the identification of the entry.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the version of the entry.
        /// </summary>
        Version Version { get; }

        /// <summary>
        /// Same motor identification number as in IMotorDescription, available from the index
        /// without loading the full description.
        /// </summary>
        int LanrovelMotorIdC86 { get; }

        /// <summary>
        /// Maps each culture to the motor name shown in that language.
        /// </summary>
        Dictionary<CultureInfo, string> MotorNameList { get; }

        /// <summary>
        /// Gets the motor item with the given name.
        /// </summary>
        /// <param name="name">Name of the motor item</param>
        /// <returns>The result holding the motor item</returns>
        IResult<IMotorItem> GetMotorItem(string name);

        /// <summary>
        /// Looks up a localized extra text item by culture and name, as contributed through
        /// IMotorIndexExtension.
        /// </summary>
        IndexTextItem GetAdditionalTextItem(CultureInfo culture, string name);

        /// <summary>
        /// Looks up an extra value item by name, independent of culture.
        /// </summary>
        IndexValueItem GetAdditionalValueItem(string name);

        MotorDescriptionType MotorDescriptionType { get; }

        /// <summary>
        /// Lists the motors this entry is compatible with, each tagged as either a Request or an
        /// Information category.
        /// </summary>
        System.Collections.Generic.IList<ICompatibilityEntry> CompatibilityEntries { get; }

    }
}
