/*
 * Opens the safety parameter editor for one device and keeps the editor's parameter set in step
 * with the project. The constructor looks for the first module in a safety slot and builds the
 * device information and adapters from it, or from the device alone when there is none.
 * CreateSafetyEditorControl must run before the editor exists: it hooks the editor's events, loads
 * any stored parameter set and registers with the safety manager. The parameter set goes back to
 * the safety manager on StoreSafetyData and on the editor's Closing event, and any change marks
 * the device as modified.
 */
#region --- using directives ---

using System;
using System.Linq;

using Lanrovel.Engineering;
using Lanrovel.Implementations.SafetyEditorController.Adapters;
using Lanrovel.Model.Device;
using Lanrovel.Safety.Adapters;
using Lanrovel.SafetyParameterEditor;
using Lanrovel.Services.Device;
using Lanrovel.Services.Safety;

#endregion

namespace Lanrovel.Implementations.SafetyEditorController
{
    /// <summary>
    /// Starts the safety editor for one device with the engineering program's adapters, keeps the
    /// editor's parameter set in the project through the safety manager and closes the editor.
    /// </summary>
    public class SafetyEditorController : ISafetyEditorController, ISafetyEditor
    {
        #region --- fields ---

        /// <summary>
        /// The slot types of the plugged safety modules; a device without one has integrated safety.
        /// </summary>
        private static readonly string[] SafetySlotTypes = { "MSI8400", "MSI9400" };

        private readonly IDevice device;
        private readonly ISafetyManager safetyManager;
        private readonly ITracing tracing;
        private SafetyEditor editor;

        #endregion

        #region --- constructors ---

        public SafetyEditorController(IDevice device)
        {
            this.device = device;
            this.tracing = SystemManager.GetTracing(this);
            this.safetyManager = SystemManager.GetService<ISafetyManager>();

            var descriptionManager = SystemManager.GetService<IDescriptionManager>();
            var deviceModuleManager = SystemManager.GetService<IDeviceModuleManager>();
            // FirstOrDefault takes the first module whose slot type is in SafetySlotTypes and
            // yields null when none matches; HostAdapter is then given null.
            IDeviceModule safetyModule = deviceModuleManager.GetDeviceModules(device)
                .FirstOrDefault(module => SafetySlotTypes.Contains(deviceModuleManager.GetSlot(module).Type));

            IDeviceDescription description = descriptionManager.GetDescription(device);
            // Encoded type, version and product name always come from the device description. Name
            // and description file come from the module when there is one: a module in an
            // "MSI9400" slot supplies its own name and file, while a device without one uses its
            // own.
            IDeviceModuleDescription moduleDescription = safetyModule != null ? descriptionManager.GetDescription(safetyModule) : null;
            this.DeviceInformation = new SafetyDeviceInformation(
                device,
                description.Identity.EncodedType,
                description.Identity.Version,
                moduleDescription?.Name ?? description.Name,
                description.ProductName,
                descriptionManager.GetDescriptionFile((IDescription)moduleDescription ?? description));

            this.CommunicationAdapter = new CommunicationAdapter(device);
            this.HostAdapter = new HostAdapter(device, safetyModule);
        }

        #endregion

        #region --- properties ---

        public ISafetyDeviceInformation DeviceInformation { get; }

        public CommunicationAdapter CommunicationAdapter { get; }

        public HostAdapter HostAdapter { get; }

        #endregion

        #region --- methods ---

        /// <summary>
        /// Creates the editor with the device's parameter set from the project; without one the
        /// editor starts with the description's defaults.
        /// </summary>
        public void CreateSafetyEditorControl()
        {
            var information = new SafetyEditorInformation(
                this.DeviceInformation,
                this.DeviceInformation.DescriptionFile,
                new ISafetyAdapter[] { this.CommunicationAdapter, this.HostAdapter });
            var properties = new SafetyEditorProperties { UseLargeIcons = true, DeviceDescriptionLanguage = CultureSettings.Language };

            FactoryResult result = SafetyParameterEditorFactory.CreateSafetyEditor(information, properties);
            // On this early return the editor stays null and nothing is registered, so
            // StoreSafetyData does nothing and closing only disposes the communication adapter.
            if (result.SafetyEditor == null)
            {
                // Another editor that may not close yet (muting), or an error.
                this.tracing.Error(result.Message);
                return;
            }

            this.editor = result.SafetyEditor;
            this.editor.Closing += this.OnEditorClosing;
            this.editor.SafetyParametersetChanged += this.OnSafetyParametersetChanged;

            // When the project holds no parameter set, Initialize is skipped and the editor keeps
            // what the factory gave it.
            byte[] parameterset = this.safetyManager.GetSafetyParameterset(this.device);
            if (parameterset != null)
            {
                this.editor.Initialize(parameterset, this.safetyManager.GetSafetyParametersetCrc(this.device), null);
            }

            // Registration happens only after the editor was created successfully.
            this.safetyManager.RegisterSafetyEditor(this.device, this);
        }

        /// <summary>
        /// Closes the editor; its parameter set is stored in the project on closing.
        /// </summary>
        public void CloseSafetyEditor()
        {
            // Close runs before Dispose so the Closing handler can still store the parameter set.
            // Setting the field to null makes later calls skip the editor and makes
            // StoreSafetyData do nothing.
            if (this.editor != null)
            {
                this.editor.Close();
                this.editor.Dispose();
                this.editor = null;
            }

            this.CommunicationAdapter.Dispose();
        }

        /// <inheritdoc />
        public void Close()
        {
            this.CloseSafetyEditor();
        }

        /// <inheritdoc />
        public void StoreSafetyData()
        {
            // Only a successful result is written, together with its own checksum; without an
            // editor the data is null and the project stays unchanged.
            var data = this.editor?.ParametersetData;
            if (data != null && data.Success)
            {
                this.safetyManager.SetSafetyParameterset(this.device, data.ResultObject.GetParametersetData(), data.ResultObject.Checksum);
            }
        }

        private void OnEditorClosing(object sender, SafetyEditorClosingEventArgs e)
        {
            // A null parameter set leaves the project's copy unchanged, but the editor is
            // unregistered in either case.
            byte[] parameterset = e.GetParametersetData();
            if (parameterset != null)
            {
                this.safetyManager.SetSafetyParameterset(this.device, parameterset, e.ParametersetChecksum);
            }

            this.safetyManager.UnregisterSafetyEditor(this);
        }

        private void OnSafetyParametersetChanged(object sender, EventArgs e)
        {
            // This only flags the device as modified; the parameter set itself is written on store
            // or on closing.
            this.safetyManager.SetModified(this.device);
        }

        #endregion
    }
}
