namespace Lanrovel.DriveServer.Properties
{
    /// <summary>
    /// A strongly-typed resource class for looking up localized strings and images.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Lanrovel.DriveServer.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all resource lookups using this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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

        public static string CertificateHandling_ButtonCopyOwnCertificateClick_Certificate_could_not_be_copied
        {
            get { return ResourceManager.GetString("CertificateHandling_ButtonCopyOwnCertificateClick_Certificate_could_not_be_copied", resourceCulture); }
        }

        public static string CertificateHandling_ButtonCopyOwnCertificateClick_Please_select_destination_folder_for_the_certificate_file
        {
            get { return ResourceManager.GetString("CertificateHandling_ButtonCopyOwnCertificateClick_Please_select_destination_folder_for_the_certificate_file", resourceCulture); }
        }

        public static string ClientCertificatesControl_ButtonPasteClick_No_valid_certificate_inside_the_clipboard
        {
            get { return ResourceManager.GetString("ClientCertificatesControl_ButtonPasteClick_No_valid_certificate_inside_the_clipboard", resourceCulture); }
        }

        public static string ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_rejected
        {
            get { return ResourceManager.GetString("ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_rejected", resourceCulture); }
        }

        public static string ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_stored
        {
            get { return ResourceManager.GetString("ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_stored", resourceCulture); }
        }

        public static string ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_trusted
        {
            get { return ResourceManager.GetString("ClientCertificatesControl_DataGridViewTrustedDragDrop_Certificate_is_already_trusted", resourceCulture); }
        }

        public static string ClientCertificatesControl_ListViewTrustedMouseDown_Paste
        {
            get { return ResourceManager.GetString("ClientCertificatesControl_ListViewTrustedMouseDown_Paste", resourceCulture); }
        }

        public static string DeviceSelectionControl_listView_DeviceSelectionCheck_MouseClick_Copy_to_clipboard
        {
            get { return ResourceManager.GetString("DeviceSelectionControl_listView_DeviceSelectionCheck_MouseClick_Copy_to_clipboard", resourceCulture); }
        }

        public static string DeviceSelectionControl_ShowContextMenu_Copy_line_s_
        {
            get { return ResourceManager.GetString("DeviceSelectionControl_ShowContextMenu_Copy_line_s_", resourceCulture); }
        }

        public static string DeviceSelectionControl_ShowContextMenu_Copy_list
        {
            get { return ResourceManager.GetString("DeviceSelectionControl_ShowContextMenu_Copy_list", resourceCulture); }
        }

        public static string DownloadControl_LabelPercent
        {
            get { return ResourceManager.GetString("DownloadControl_LabelPercent", resourceCulture); }
        }

        public static global::System.Drawing.Bitmap Information
        {
            get
            {
                object obj = ResourceManager.GetObject("Information", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string Program_DsOnErrorDuringConnection_The_client___0___could_not_connect_to_the_server__1__2_
        {
            get { return ResourceManager.GetString("Program_DsOnErrorDuringConnection_The_client___0___could_not_connect_to_the_server__1__2_", resourceCulture); }
        }

        public static string Program_Main_Server_is_running
        {
            get { return ResourceManager.GetString("Program_Main_Server_is_running", resourceCulture); }
        }

        public static string Program_OnInfo_Endpoint_Urls
        {
            get { return ResourceManager.GetString("Program_OnInfo_Endpoint_Urls", resourceCulture); }
        }

        public static string Program_Program_Endpoint_Url_
        {
            get { return ResourceManager.GetString("Program_Program_Endpoint_Url_", resourceCulture); }
        }

        public static string Program_Program_Endpoint_Url___Certificates
        {
            get { return ResourceManager.GetString("Program_Program_Endpoint_Url___Certificates", resourceCulture); }
        }

        public static string Program_Program_Exit
        {
            get { return ResourceManager.GetString("Program_Program_Exit", resourceCulture); }
        }

        public static string Program_Program_Loading____
        {
            get { return ResourceManager.GetString("Program_Program_Loading____", resourceCulture); }
        }

        public static string Program_Program_Manage_Certificates____
        {
            get { return ResourceManager.GetString("Program_Program_Manage_Certificates____", resourceCulture); }
        }

        public static string Program_Program_No_configuration_available____
        {
            get { return ResourceManager.GetString("Program_Program_No_configuration_available____", resourceCulture); }
        }

        public static string Program_Program_Use_right_mouse_button_to_copy_url_to_clipboard_
        {
            get { return ResourceManager.GetString("Program_Program_Use_right_mouse_button_to_copy_url_to_clipboard_", resourceCulture); }
        }

        public static string StoreManagement_AddCertificate_Not_yet_decided__If_you_trust_this_client_please_choose__Trust___afterwards_the_client_can_connect_
        {
            get { return ResourceManager.GetString("StoreManagement_AddCertificate_Not_yet_decided__If_you_trust_this_client_please_choose__Trust___afterwards_the_client_can_connect_", resourceCulture); }
        }

        public static string UnderlyingSystem_InitializeEnvironment_License_EASY_Advanced_or_higher_required_
        {
            get { return ResourceManager.GetString("UnderlyingSystem_InitializeEnvironment_License_EASY_Advanced_or_higher_required_", resourceCulture); }
        }
    }
}
