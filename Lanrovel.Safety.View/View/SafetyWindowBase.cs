namespace Lanrovel.Safety.View
{
    using System;
    using System.Windows;
    using Lanrovel.Safety.Common;

    /// <summary>
    /// Base of the safety editor's windows: a window owned by the host program's window, so it
    /// stays in front of it.
    /// </summary>
    public class SafetyWindowBase : Window
    {
        /// <summary>The window itself, for callers that hold it by one of its interfaces.</summary>
        public Window Window => this;

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            this.SetOwner();
        }
    }

    /// <summary>A window the dialog service looks up by its exported interface.</summary>
    public interface IWindow
    {
        bool? ShowDialog();
    }

    /// <summary>The window that lists a safety module's errors.</summary>
    public interface IErrorTextWindow : IWindow
    {
        void AddErrorList(System.Collections.Generic.IEnumerable<Lanrovel.Safety.Model.SafetyError> errorList);
    }

    /// <summary>The window in which the user confirms safety addresses or releases parameter sets.</summary>
    public interface IVerificationWindow : IWindow
    {
        Window Window { get; }

        VerificationType VerificationType { get; set; }

        void AddAddressVerificationSet(object engineeringDevice, string deviceType, string deviceName, Lanrovel.Safety.Model.IVerificationParameters parameters);
    }

    /// <summary>What the verification window verifies; the editor and the window name each kind in two ways.</summary>
    public enum VerificationType
    {
        SafetyAddressConfirmation,
        ParameterReleaseWithChecksum,
        AddressVerification = SafetyAddressConfirmation,
        SafetyAddress = SafetyAddressConfirmation,
        ParametersetRelease = ParameterReleaseWithChecksum,
    }

    /// <summary>File dialogs, message boxes and window lookup for the safety editor.</summary>
    public interface IDialogService
    {
        string OpenSaveDialog(string filter);

        string OpenSaveDialog(string filter, string defaultExtension, string defaultFileName);

        string OpenLoadDialog(string filter);

        MessageBoxResult ShowMessage(string message, string title, MessageBoxButton buttonTypes, MessageBoxImage imageType);

        int FilterIndex { get; }

        string Filter { get; }

        T GetWindow<T>() where T : IWindow;
    }

    /// <summary>The names of the regions of the editor's shell that the modules fill.</summary>
    public static class RegionNames
    {
        public const string ParameterGroupsRegion = "ParameterGroupsRegion";
        public const string ParameterListRegion = "ParameterListRegion";
        public const string EditorRegion = "EditorRegion";
        public const string PlausibilityCheckRegion = "PlausibilityCheckRegion";
        public const string ValidationRegion = "ValidationRegion";
        public const string DeviceInformationRegion = "DeviceInformationRegion";
        public const string StatusBarRegion = "StatusBarRegion";
    }
}
