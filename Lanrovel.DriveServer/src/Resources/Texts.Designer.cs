namespace Lanrovel.DriveServer.Resources
{
    /// <summary>
    /// A strongly-typed resource class for looking up localized texts and icons.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Texts
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Texts()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.DriveServer.Resources.Texts", typeof(Texts).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups using this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AccessRead { get { return ResourceManager.GetString("AccessRead", resourceCulture); } }

        internal static string AccessReadWrite { get { return ResourceManager.GetString("AccessReadWrite", resourceCulture); } }

        internal static string AccessUndefined { get { return ResourceManager.GetString("AccessUndefined", resourceCulture); } }

        internal static string BatchHandler_Run_License_EASY_Advanced_or_higher_required_ { get { return ResourceManager.GetString("BatchHandler_Run_License_EASY_Advanced_or_higher_required_", resourceCulture); } }

        internal static string BatchLicenceWarning { get { return ResourceManager.GetString("BatchLicenceWarning", resourceCulture); } }

        internal static string CertInfo_Country { get { return ResourceManager.GetString("CertInfo_Country", resourceCulture); } }

        internal static string CertInfo_IssuerName { get { return ResourceManager.GetString("CertInfo_IssuerName", resourceCulture); } }

        internal static string CertInfo_Locality { get { return ResourceManager.GetString("CertInfo_Locality", resourceCulture); } }

        internal static string CertInfo_Name { get { return ResourceManager.GetString("CertInfo_Name", resourceCulture); } }

        internal static string CertInfo_NotAfter { get { return ResourceManager.GetString("CertInfo_NotAfter", resourceCulture); } }

        internal static string CertInfo_NotBefore { get { return ResourceManager.GetString("CertInfo_NotBefore", resourceCulture); } }

        internal static string CertInfo_Organization { get { return ResourceManager.GetString("CertInfo_Organization", resourceCulture); } }

        internal static string CertInfo_OrganizationUnit { get { return ResourceManager.GetString("CertInfo_OrganizationUnit", resourceCulture); } }

        internal static string CertInfo_SerialNumber { get { return ResourceManager.GetString("CertInfo_SerialNumber", resourceCulture); } }

        internal static string CertInfo_State { get { return ResourceManager.GetString("CertInfo_State", resourceCulture); } }

        internal static string CertInfo_Thumbprint { get { return ResourceManager.GetString("CertInfo_Thumbprint", resourceCulture); } }

        internal static string CheckProfinetName { get { return ResourceManager.GetString("CheckProfinetName", resourceCulture); } }

        internal static string CommunicationParametersNotLoaded { get { return ResourceManager.GetString("CommunicationParametersNotLoaded", resourceCulture); } }

        internal static string DeviceToData_Check0000 { get { return ResourceManager.GetString("DeviceToData_Check0000", resourceCulture); } }

        internal static string DeviceToData_Check0001 { get { return ResourceManager.GetString("DeviceToData_Check0001", resourceCulture); } }

        internal static string DeviceToData_Check0002 { get { return ResourceManager.GetString("DeviceToData_Check0002", resourceCulture); } }

        internal static string DeviceToData_Check0003 { get { return ResourceManager.GetString("DeviceToData_Check0003", resourceCulture); } }

        internal static string DeviceToData_Check0004 { get { return ResourceManager.GetString("DeviceToData_Check0004", resourceCulture); } }

        internal static string DeviceToData_Check0005 { get { return ResourceManager.GetString("DeviceToData_Check0005", resourceCulture); } }

        internal static string DeviceToData_Check0006 { get { return ResourceManager.GetString("DeviceToData_Check0006", resourceCulture); } }

        internal static string DeviceToData_Check0007 { get { return ResourceManager.GetString("DeviceToData_Check0007", resourceCulture); } }

        internal static string DeviceToData_Check1000 { get { return ResourceManager.GetString("DeviceToData_Check1000", resourceCulture); } }

        internal static string DeviceToData_Check1001 { get { return ResourceManager.GetString("DeviceToData_Check1001", resourceCulture); } }

        internal static string DeviceToData_Check2000 { get { return ResourceManager.GetString("DeviceToData_Check2000", resourceCulture); } }

        internal static string DeviceToData_Check5001 { get { return ResourceManager.GetString("DeviceToData_Check5001", resourceCulture); } }

        internal static string DeviceToData_Check5002 { get { return ResourceManager.GetString("DeviceToData_Check5002", resourceCulture); } }

        internal static string DeviceToData_Check5006 { get { return ResourceManager.GetString("DeviceToData_Check5006", resourceCulture); } }

        internal static string DeviceToData_Check5010 { get { return ResourceManager.GetString("DeviceToData_Check5010", resourceCulture); } }

        internal static string Dialog_Cancel_Message { get { return ResourceManager.GetString("Dialog_Cancel_Message", resourceCulture); } }

        internal static string Download_Information_Error { get { return ResourceManager.GetString("Download_Information_Error", resourceCulture); } }

        internal static string Download_Information_Info { get { return ResourceManager.GetString("Download_Information_Info", resourceCulture); } }

        internal static string Download_Information_Warning { get { return ResourceManager.GetString("Download_Information_Warning", resourceCulture); } }

        internal static string DriveServer_ActivateSession_Invalid_security_settings { get { return ResourceManager.GetString("DriveServer_ActivateSession_Invalid_security_settings", resourceCulture); } }

        internal static string DriveServer_CertValidatorOnCertificateValidation_Certificate_has_expired_or_is_not_yet_valid { get { return ResourceManager.GetString("DriveServer_CertValidatorOnCertificateValidation_Certificate_has_expired_or_is_not_yet_valid", resourceCulture); } }

        internal static string DynamicPropertiesFolder { get { return ResourceManager.GetString("DynamicPropertiesFolder", resourceCulture); } }

        internal static string EnumStringsProperty { get { return ResourceManager.GetString("EnumStringsProperty", resourceCulture); } }

        internal static string Error_0001 { get { return ResourceManager.GetString("Error_0001", resourceCulture); } }

        internal static string Error_EnableController { get { return ResourceManager.GetString("Error_EnableController", resourceCulture); } }

        internal static string Error_PasswordInFileIncorrect { get { return ResourceManager.GetString("Error_PasswordInFileIncorrect", resourceCulture); } }

        internal static string Error_PasswordInFileMissing { get { return ResourceManager.GetString("Error_PasswordInFileMissing", resourceCulture); } }

        internal static string Error_StartApplication { get { return ResourceManager.GetString("Error_StartApplication", resourceCulture); } }

        internal static string Info_0001 { get { return ResourceManager.GetString("Info_0001", resourceCulture); } }

        internal static string Info_0002 { get { return ResourceManager.GetString("Info_0002", resourceCulture); } }

        internal static string Info_0003 { get { return ResourceManager.GetString("Info_0003", resourceCulture); } }

        internal static string Info_0004 { get { return ResourceManager.GetString("Info_0004", resourceCulture); } }

        internal static string Info_0005 { get { return ResourceManager.GetString("Info_0005", resourceCulture); } }

        internal static string Info_0006 { get { return ResourceManager.GetString("Info_0006", resourceCulture); } }

        internal static string Info_0007 { get { return ResourceManager.GetString("Info_0007", resourceCulture); } }

        internal static string Info_0008 { get { return ResourceManager.GetString("Info_0008", resourceCulture); } }

        internal static string Info_0009 { get { return ResourceManager.GetString("Info_0009", resourceCulture); } }

        internal static string Info_0010 { get { return ResourceManager.GetString("Info_0010", resourceCulture); } }

        internal static string Info_0011 { get { return ResourceManager.GetString("Info_0011", resourceCulture); } }

        internal static string Info_0012 { get { return ResourceManager.GetString("Info_0012", resourceCulture); } }

        internal static string Info_0013 { get { return ResourceManager.GetString("Info_0013", resourceCulture); } }

        internal static string Info_0014 { get { return ResourceManager.GetString("Info_0014", resourceCulture); } }

        internal static string Info_0015 { get { return ResourceManager.GetString("Info_0015", resourceCulture); } }

        internal static string Info_0016 { get { return ResourceManager.GetString("Info_0016", resourceCulture); } }

        internal static string Info_0017 { get { return ResourceManager.GetString("Info_0017", resourceCulture); } }

        internal static string Info_0020 { get { return ResourceManager.GetString("Info_0020", resourceCulture); } }

        internal static string Info_0021 { get { return ResourceManager.GetString("Info_0021", resourceCulture); } }

        internal static string Info_0022 { get { return ResourceManager.GetString("Info_0022", resourceCulture); } }

        internal static string Info_0023 { get { return ResourceManager.GetString("Info_0023", resourceCulture); } }

        internal static string Info_0024 { get { return ResourceManager.GetString("Info_0024", resourceCulture); } }

        internal static string Info_0040 { get { return ResourceManager.GetString("Info_0040", resourceCulture); } }

        internal static string Info_0041 { get { return ResourceManager.GetString("Info_0041", resourceCulture); } }

        internal static string Info_0050 { get { return ResourceManager.GetString("Info_0050", resourceCulture); } }

        internal static string Info_0051 { get { return ResourceManager.GetString("Info_0051", resourceCulture); } }

        internal static string Info_0052 { get { return ResourceManager.GetString("Info_0052", resourceCulture); } }

        internal static string Info_ApplicationDownload_Success { get { return ResourceManager.GetString("Info_ApplicationDownload_Success", resourceCulture); } }

        internal static string Info_ApplicationRunning { get { return ResourceManager.GetString("Info_ApplicationRunning", resourceCulture); } }

        internal static string Info_ApplicationStopped { get { return ResourceManager.GetString("Info_ApplicationStopped", resourceCulture); } }

        internal static string Info_ControllerEanbaled { get { return ResourceManager.GetString("Info_ControllerEanbaled", resourceCulture); } }

        internal static string Info_ControllerInhibitSet { get { return ResourceManager.GetString("Info_ControllerInhibitSet", resourceCulture); } }

        internal static string Info_CurveDataDownload_Success { get { return ResourceManager.GetString("Info_CurveDataDownload_Success", resourceCulture); } }

        internal static string Info_EnableController { get { return ResourceManager.GetString("Info_EnableController", resourceCulture); } }

        internal static string Info_ParameterDownload_InvalidParameters { get { return ResourceManager.GetString("Info_ParameterDownload_InvalidParameters", resourceCulture); } }

        internal static string Info_ParameterDownload_Success { get { return ResourceManager.GetString("Info_ParameterDownload_Success", resourceCulture); } }

        internal static string Info_ParameterDownload_UnknownParameters { get { return ResourceManager.GetString("Info_ParameterDownload_UnknownParameters", resourceCulture); } }

        internal static string Info_ParameterSet_Saved { get { return ResourceManager.GetString("Info_ParameterSet_Saved", resourceCulture); } }

        internal static string Info_ProgramDownload_Success { get { return ResourceManager.GetString("Info_ProgramDownload_Success", resourceCulture); } }

        internal static string Info_StartApplication { get { return ResourceManager.GetString("Info_StartApplication", resourceCulture); } }

        internal static string InvalidParameterValue { get { return ResourceManager.GetString("InvalidParameterValue", resourceCulture); } }

        internal static global::System.Drawing.Icon L_force_Loader
        {
            get
            {
                object obj = ResourceManager.GetObject("L_force_Loader", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static string Main_Title { get { return ResourceManager.GetString("Main_Title", resourceCulture); } }

        internal static string MoreThanOneDeviceFound { get { return ResourceManager.GetString("MoreThanOneDeviceFound", resourceCulture); } }

        internal static string MotorAndCommunicationParametersNotLoaded { get { return ResourceManager.GetString("MotorAndCommunicationParametersNotLoaded", resourceCulture); } }

        internal static string MotorParametersNotLoaded { get { return ResourceManager.GetString("MotorParametersNotLoaded", resourceCulture); } }

        internal static string NoDeviceFound { get { return ResourceManager.GetString("NoDeviceFound", resourceCulture); } }

        internal static string NotConnectedMessage_Anonymous { get { return ResourceManager.GetString("NotConnectedMessage_Anonymous", resourceCulture); } }

        internal static string NotConnectedMessage_Certificate { get { return ResourceManager.GetString("NotConnectedMessage_Certificate", resourceCulture); } }

        internal static string NotConnectedMessage_UserNamePwd { get { return ResourceManager.GetString("NotConnectedMessage_UserNamePwd", resourceCulture); } }

        internal static global::System.Drawing.Icon OpcUaServer
        {
            get
            {
                object obj = ResourceManager.GetObject("OpcUaServer", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        internal static string PopUpInfoPart1 { get { return ResourceManager.GetString("PopUpInfoPart1", resourceCulture); } }

        internal static string PopUpInfoPart2 { get { return ResourceManager.GetString("PopUpInfoPart2", resourceCulture); } }

        internal static string PopUpInformation { get { return ResourceManager.GetString("PopUpInformation", resourceCulture); } }

        internal static string Property_AccessRights { get { return ResourceManager.GetString("Property_AccessRights", resourceCulture); } }

        internal static string Property_BitTextList { get { return ResourceManager.GetString("Property_BitTextList", resourceCulture); } }

        internal static string Property_CinhDependent { get { return ResourceManager.GetString("Property_CinhDependent", resourceCulture); } }

        internal static string Property_DataType { get { return ResourceManager.GetString("Property_DataType", resourceCulture); } }

        internal static string Property_Error { get { return ResourceManager.GetString("Property_Error", resourceCulture); } }

        internal static string Property_ErrorText { get { return ResourceManager.GetString("Property_ErrorText", resourceCulture); } }

        internal static string Property_Id { get { return ResourceManager.GetString("Property_Id", resourceCulture); } }

        internal static string Property_LastValue { get { return ResourceManager.GetString("Property_LastValue", resourceCulture); } }

        internal static string Property_Name { get { return ResourceManager.GetString("Property_Name", resourceCulture); } }

        internal static string Property_Option { get { return ResourceManager.GetString("Property_Option", resourceCulture); } }

        internal static string Property_PlcStopDependent { get { return ResourceManager.GetString("Property_PlcStopDependent", resourceCulture); } }

        internal static string Property_SelectList { get { return ResourceManager.GetString("Property_SelectList", resourceCulture); } }

        internal static string Property_Unit { get { return ResourceManager.GetString("Property_Unit", resourceCulture); } }

        internal static string Property_Values { get { return ResourceManager.GetString("Property_Values", resourceCulture); } }

        internal static string PropertyRange { get { return ResourceManager.GetString("PropertyRange", resourceCulture); } }

        internal static string PropertyValueNotAccessed { get { return ResourceManager.GetString("PropertyValueNotAccessed", resourceCulture); } }

        internal static string ReconfiguringFailed { get { return ResourceManager.GetString("ReconfiguringFailed", resourceCulture); } }

        internal static string SafeDataNeedsToBeActivated { get { return ResourceManager.GetString("SafeDataNeedsToBeActivated", resourceCulture); } }

        internal static string SafeDataTransferFailed { get { return ResourceManager.GetString("SafeDataTransferFailed", resourceCulture); } }

        internal static string SafeDataTransferSuccess { get { return ResourceManager.GetString("SafeDataTransferSuccess", resourceCulture); } }

        internal static string StaticPropertiesFolder { get { return ResourceManager.GetString("StaticPropertiesFolder", resourceCulture); } }

        internal static string Status_Ready { get { return ResourceManager.GetString("Status_Ready", resourceCulture); } }

        internal static string Status_Searching { get { return ResourceManager.GetString("Status_Searching", resourceCulture); } }

        internal static string TextFor_DisplayData00010 { get { return ResourceManager.GetString("TextFor_DisplayData00010", resourceCulture); } }

        internal static string TextFor_DisplayData00011 { get { return ResourceManager.GetString("TextFor_DisplayData00011", resourceCulture); } }

        internal static string TextFor_DisplayData00012 { get { return ResourceManager.GetString("TextFor_DisplayData00012", resourceCulture); } }

        internal static string TextFor_DisplayData00110 { get { return ResourceManager.GetString("TextFor_DisplayData00110", resourceCulture); } }

        internal static string TextFor_DisplayData00111 { get { return ResourceManager.GetString("TextFor_DisplayData00111", resourceCulture); } }

        internal static string TextFor_DisplayData00112 { get { return ResourceManager.GetString("TextFor_DisplayData00112", resourceCulture); } }

        internal static string TextFor_DisplayData00113 { get { return ResourceManager.GetString("TextFor_DisplayData00113", resourceCulture); } }

        internal static string TextFor_DisplayData00200 { get { return ResourceManager.GetString("TextFor_DisplayData00200", resourceCulture); } }

        internal static string TextFor_DisplayData00201 { get { return ResourceManager.GetString("TextFor_DisplayData00201", resourceCulture); } }

        internal static string TextFor_DisplayData00202 { get { return ResourceManager.GetString("TextFor_DisplayData00202", resourceCulture); } }

        internal static string TextFor_DisplayData00203 { get { return ResourceManager.GetString("TextFor_DisplayData00203", resourceCulture); } }

        internal static string TextFor_DisplayData00204 { get { return ResourceManager.GetString("TextFor_DisplayData00204", resourceCulture); } }

        internal static string TextFor_DisplayData00205 { get { return ResourceManager.GetString("TextFor_DisplayData00205", resourceCulture); } }

        internal static string TextFor_DisplayData00502 { get { return ResourceManager.GetString("TextFor_DisplayData00502", resourceCulture); } }

        internal static string TextFor_DisplayData00503 { get { return ResourceManager.GetString("TextFor_DisplayData00503", resourceCulture); } }

        internal static string TextFor_DisplayData00504 { get { return ResourceManager.GetString("TextFor_DisplayData00504", resourceCulture); } }

        internal static string TextFor_DisplayData00505 { get { return ResourceManager.GetString("TextFor_DisplayData00505", resourceCulture); } }

        internal static string TextFor_DisplayData00506 { get { return ResourceManager.GetString("TextFor_DisplayData00506", resourceCulture); } }

        internal static string TextFor_DisplayData00507 { get { return ResourceManager.GetString("TextFor_DisplayData00507", resourceCulture); } }

        internal static string TextFor_DisplayData00601 { get { return ResourceManager.GetString("TextFor_DisplayData00601", resourceCulture); } }

        internal static string TextFor_DisplayData00602 { get { return ResourceManager.GetString("TextFor_DisplayData00602", resourceCulture); } }

        internal static string TextFor_DisplayData00603 { get { return ResourceManager.GetString("TextFor_DisplayData00603", resourceCulture); } }

        internal static string TextFor_DisplayData00604 { get { return ResourceManager.GetString("TextFor_DisplayData00604", resourceCulture); } }

        internal static string TextFor_DisplayData00605 { get { return ResourceManager.GetString("TextFor_DisplayData00605", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning00001 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning00001", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning00002 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning00002", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning00003 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning00003", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning00004 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning00004", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning00005 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning00005", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning00006 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning00006", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning00007 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning00007", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning00012 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning00012", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning00013 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning00013", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning01001 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning01001", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning01002 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning01002", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning01003 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning01003", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning05002 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning05002", resourceCulture); } }

        internal static string TextFor_FileMismatchWarning05003 { get { return ResourceManager.GetString("TextFor_FileMismatchWarning05003", resourceCulture); } }

        internal static string ToolTipInsertFromClipboard { get { return ResourceManager.GetString("ToolTipInsertFromClipboard", resourceCulture); } }

        internal static string TrayIcon_Logging { get { return ResourceManager.GetString("TrayIcon_Logging", resourceCulture); } }

        internal static string UnkownParameterValue { get { return ResourceManager.GetString("UnkownParameterValue", resourceCulture); } }
    }
}
