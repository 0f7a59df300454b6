using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lanrovel.Engineering;

using Lanrovel.Model.Parameter;

#pragma warning disable

namespace Lanrovel.Gui.ParameterToolbox {

    /// <summary>
    /// Parameter panel monitoring a parameter and setting background color depending on data source.
    /// </summary>
    public class ParameterPanel : Panel, IParameterMonitorClient {

        #region Fields

        /// <summary>
        /// Background colour captured in Initialize and restored whenever a result is not an online
        /// device value.
        /// </summary>
        private Color InitialBackColor { get; set; }

        private IParameterMonitor parameterMonitor;

        private IContainer components;

        #endregion

        #region Events

        /// <summary>
        /// Event which fired if the parameter is initialized.
        /// </summary>
        public event EventHandler<ParameterEventArgs> Initialized;

        /// <summary>
        /// Event which fired if the parameter is released.
        /// </summary>
        public event EventHandler<ParameterEventArgs> Released;

        /// <summary>
        /// Event which fired if a parameter result must be notified.
        /// </summary>
        public event EventHandler<ParameterResultEventArgs> ParameterResultNotified;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ParameterPanel() {
            InitializeComponent();
        }

        #endregion

        #region IParameterMonitorClient

        /// <summary>
        /// Sets the parameter monitor
        /// </summary>
        public IParameterMonitor ParameterMonitor {
            get {
                return parameterMonitor;
            }
            set {
                // The old monitor is unregistered before the new one is stored, so only one
                // monitor ever notifies this panel. Assigning the same monitor again unregisters
                // and re-registers it. Null detaches the panel without registering.
                if (parameterMonitor != null) {
                    parameterMonitor.Unregister(this);
                }
                parameterMonitor = value;
                if (parameterMonitor != null) {
                    parameterMonitor.Register(this);
                }
            }
        }

        /// <summary>
        /// Sets the Parameter Id.
        /// </summary>
        public string ParameterId { get; set; }

        /// <summary>
        /// <see cref="IParameterMonitorClient.Initialize(Lanrovel.Model.Parameter.IParameter)"/>
        /// </summary>
        public void Initialize(IParameter parameter) {
            // Snapshots whatever colour the panel has at this moment. Non-online results later
            // fall back to it, so a colour set before initialization becomes the offline colour.
            InitialBackColor = BackColor;
            // notify initializing
            if (Initialized != null) {
                Initialized(this, new ParameterEventArgs(parameter));
            }
        }

        /// <summary>
        /// <see cref="IParameterMonitorClient.Release(Lanrovel.Model.Parameter.IParameter)"/>
        /// </summary>
        public void Release(IParameter parameter) {
            // notify releasing
            if (Released != null) {
                Released(this, new ParameterEventArgs(parameter));
            }
        }

        /// <summary>
        /// <see cref="IParameterMonitorClient.NotifyParameterNotFound"/>
        /// </summary>
        public void NotifyParameterNotFound() {
        }

        /// <summary>
        /// Notifier: background color is displayed for device value.
        /// </summary>
        public void Notify(IParameterResult parameterResult) {
            // notify feedback
            if (ParameterResultNotified != null) {
                // Subscribers are raised before the colour changes, so handlers still see the
                // previous BackColor.
                ParameterResultNotified(this, new ParameterResultEventArgs(parameterResult));
            }
            // display from device?
            if (parameterResult.DataSource == ParameterValueDataSource.OnlineValue) {
                // device error?
                if (parameterResult.HasError) {
                    BackColor = Common.Colors.ReadError;
                    return;
                }
                // is a writable parameter value?
                if (parameterResult.Parameter.Attributes.HasWriteAccess()) {
                    BackColor = Common.Colors.DeviceValue;
                    return;
                }
                BackColor = Common.Colors.DeviceReadOnlyValue;
                return;
            }
            // display initial background
            BackColor = InitialBackColor;
        }
        #endregion

        #region Component Designer

        /// <summary>
        /// Releases the used resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
    
}
