/*
 * Holds eleven boolean choices about an upload, all fixed by the constructor and exposed as
 * get-only properties. WriteMode turns the parameter subset flags into a ParameterSetWriteMode.
 */
using Lanrovel.Services.ParameterFileManager;

namespace Lanrovel.Gui.DataTransfer
{
    internal class UploadSelection
    {
        /// <summary>
        /// The arguments map to the properties strictly by position, and since all eleven are bool,
        /// two swapped arguments still compile without any warning.
        /// </summary>
        public UploadSelection(bool isParameterUpload, bool isAllParametersSelected, bool isSettingsSelected, bool isSettingsDifferentFromFactorySelected, bool isUserDefinedSelected, bool isServiceInformationUpload, bool isDeviceApplicationUpload, bool isModifyLinkedDeviceSelected, bool isSaveNewSelected, bool isModifyDeviceApllicationSelected, bool isPrintSelected)
        {
            IsParameterUpload = isParameterUpload;
            IsAllParametersSelected = isAllParametersSelected;
            IsSettingsSelected = isSettingsSelected;
            IsSettingsDifferentFromFactorySelected = isSettingsDifferentFromFactorySelected;
            IsUserDefinedSelected = isUserDefinedSelected;
            IsServiceInformationUpload = isServiceInformationUpload;
            IsDeviceApplicationUpload = isDeviceApplicationUpload;
            IsModifyLinkedDeviceSelected = isModifyLinkedDeviceSelected;
            IsSaveNewSelected = isSaveNewSelected;
            IsModifyDeviceApplicationSelected = isModifyDeviceApllicationSelected;
            IsPrintSelected = isPrintSelected;
        }

        public bool IsParameterUpload { get; }

        public bool IsServiceInformationUpload { get; }

        public bool IsDeviceApplicationUpload { get; }

        public bool IsModifyLinkedDeviceSelected { get; }

        public bool IsSaveNewSelected { get; }

        public bool IsModifyDeviceApplicationSelected { get; }

        public bool IsPrintSelected { get; }

        public bool IsAllParametersSelected { get; }

        public bool IsSettingsSelected { get; }

        public bool IsSettingsDifferentFromFactorySelected { get; }

        /// <summary>
        /// WriteMode does not read this flag, so a selection with only this flag set yields
        /// AllParameters.
        /// </summary>
        public bool IsUserDefinedSelected { get; }

        /// <summary>
        /// OnlySettings takes precedence over DifferentFromFactorySetting, so with both flags true
        /// the result is OnlySettings; with neither flag set it is AllParameters. The dialog's
        /// ParameterSetWriteMode checks these two options in the opposite order.
        /// </summary>
        public ParameterSetWriteMode WriteMode
        {
            get
            {
                if (IsSettingsSelected)
                {
                    return ParameterSetWriteMode.OnlySettings;
                }
                if (IsSettingsDifferentFromFactorySelected)
                {
                    return ParameterSetWriteMode.DifferentFromFactorySetting;
                }
                return ParameterSetWriteMode.AllParameters;
            }
        }
    }
}
