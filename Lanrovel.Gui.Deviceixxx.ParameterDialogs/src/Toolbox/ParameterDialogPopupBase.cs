/*
 * Base form for parameter popups that owns a ParameterMonitorComponent and ties its lifetime to
 * the form. The constructor creates the component, Initialize binds it to a device and starts it,
 * and OnClosing stops it. Initialize also subscribes to write-access-protection changes, which
 * OnFormClosed unsubscribes. Each change walks the whole control tree to lock or unlock parameter
 * controls. Device and WriteAccessProtectionManager stay null until Initialize runs.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.WriteAccessProtection;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Toolbox
{
    /// <summary>
    /// This control implements the base functionality to manage parameters in a parameter dialog popup.
    /// </summary>
    public class ParameterDialogPopupBase : Form
    {
        /// <summary>
        /// The parameter monitor component contains all necessary functionality to monitor required parameters within the dialog.
        /// </summary>
        protected ParameterMonitorComponent ParameterMonitorComponent { get; set; }

        /// <summary>
        /// Set only by Initialize; hidden from the designer, so it is never serialized into
        /// designer code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected IDevice Device { get; private set; }

        /// <summary>
        /// The <see cref="IWriteAccessProtectionManager"/> is used to determine correct theming of all related controls.
        /// </summary>
        public IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }

        /// <summary>
        /// Cleared by Initialize when view-only mode is active and never set back within this
        /// class; only ParameterControl instances read it.
        /// </summary>
        private bool _allowEdit = true;

        public ParameterDialogPopupBase()
        {
            ParameterMonitorComponent = new ParameterMonitorComponent();
        }

        /// <summary>
        /// Initializes the <see cref="ParameterDialogPopupBase"/>. <br />
        /// Overrides should not contain method logic if <paramref name="device"/> is specified!
        /// </summary>
        /// <param name="device">The device the parameter is assigned to.</param>
        [SuppressMessage("Gendarme.Rules.New", "DoNotOpenGuiInInitializeRule", Justification = "So far this is allowed")]
        public virtual void Initialize(IDevice device)
        {
            Device = device;

            IApplicationLogic applicationLogicService = SystemManager.GetService<IApplicationLogic>();
            if (applicationLogicService != null && applicationLogicService.IsViewOnlyModeActive)
            {
                _allowEdit = false;
            }
            
            WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
            // Subscribed here and removed in OnFormClosed, which checks the manager for null in
            // case Initialize never ran.
            WriteAccessProtectionManager.WriteAccessProtectionStateChanged += WriteAccessProtectionManager_WriteAccessProtectionStateChanged;

            // initialize monitor component
            ParameterMonitorComponent.Initialize(Device);

            // start monitoring
            ParameterMonitorComponent.Start();
            
            // Applies the current state once now, because the event only reports later changes.
            SetWriteProtection(this, WriteAccessProtectionManager.GetWriteAccessProtectionState(Device));
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Monitoring stops as the form closes, after base.OnClosing has raised the Closing
            // event.
            ParameterMonitorComponent.Stop();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (WriteAccessProtectionManager != null)
            {
                WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= WriteAccessProtectionManager_WriteAccessProtectionStateChanged;
            }
            base.OnFormClosed(e);
        }

        private void WriteAccessProtectionManager_WriteAccessProtectionStateChanged(object sender, DeviceEventArgs e)
        {
            // The event arguments aren't inspected; the state is read again for this popup's own
            // device.
            SetWriteProtection(this, WriteAccessProtectionManager.GetWriteAccessProtectionState(Device));
        }

        private void SetWriteProtection(Control control, WriteProtectionState writeProtectionState)
        {
            if (control == null)
            {
                return;
            }

            ParameterControl parameterControl = control as ParameterControl;
            if (parameterControl != null)
            {
                // Parameter controls lock when the device has any protection or when editing is
                // not allowed; e.g. state None in view-only mode still locks them.
                parameterControl.SetWriteProtection(writeProtectionState != WriteProtectionState.None || !_allowEdit);
            }

            InvertBitControl invertBitControl = control as InvertBitControl;
            if (invertBitControl != null)
            {
                // Invert-bit controls follow only the device state; _allowEdit is not applied to
                // them.
                invertBitControl.SetWriteProtection(writeProtectionState != WriteProtectionState.None);
            }

            // Recursing into children reaches controls nested in panels or group boxes; an item
            // that isn't a Control becomes null and returns at the top.
            foreach (var item in control.Controls)
            {
                SetWriteProtection(item as Control, writeProtectionState);
            }
        }
    }
}
