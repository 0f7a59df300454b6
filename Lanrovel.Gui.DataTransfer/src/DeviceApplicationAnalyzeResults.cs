/*
 * Holds the outcome of checking a device application before download. Error and warning messages
 * are gathered through the add methods. Callers fill the public fields with the file, its preview
 * and data, credit counts and flags about the target device.
 */
using System.Collections.Generic;
using System.IO;
using Lanrovel.Model.ApplicationData;
using Lanrovel.Model.DeviceApplication;

namespace Lanrovel.Gui.DataTransfer
{
    internal class DeviceApplicationAnalyzeResults
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so the add methods and properties
        /// always share this list; messages keep the order of the AddError calls.
        /// </summary>
        private readonly List<string> errors;

        private readonly List<string> warnings;

        internal FileInfo LdaFile;
        internal DownloadDeviceApplicationPreparationData DownloadDeviceApplicationPreparationData;
        internal IDeviceApplicationPreview DeviceApplicationPreview;
        internal IApplicationDataFile ApplicationDataFile;

        internal bool SafetyDataHintHasToBeShownToUser;
        internal int AvailableApplicationCredits;
        internal int RequiredApplicationCredits;
        internal bool ApplicationCreditsHintHasToBeShownToUser;

        internal bool CInhAvailable;
        internal bool PlcStopAvailable;
        internal bool PcComParAffected;
        internal bool MotorParAffected;
        internal bool SaveParameterSetAvailable;
        internal bool TargetDeviceIs9400;
        internal bool TargetDeviceIsi900;

        internal DeviceApplicationAnalyzeResults()
        {
            errors = new List<string>();
            warnings = new List<string>();
        }

        internal void AddError(string error)
        {
            errors.Add(error);
        }

        /// <summary>
        /// True as soon as one error has been added, including an empty or null string, since only
        /// the count is tested.
        /// </summary>
        internal bool HasErrors
        {
            get { return errors.Count > 0; }
        }

        /// <summary>
        /// Hands out the live list, not a copy, so adding or clearing through it changes what
        /// HasErrors reports afterwards.
        /// </summary>
        internal IList<string> Errors
        {
            get { return errors; }
        }

        internal void AddWarning(string warning)
        {
            warnings.Add(warning);
        }

        internal bool HasWarnings
        {
            get { return warnings.Count > 0; }
        }

        /// <summary>
        /// Returns the live warnings list in the same way as Errors, so changes through it affect
        /// HasWarnings.
        /// </summary>
        internal IList<string> Warnings
        {
            get { return warnings; }
        }
    }
}
