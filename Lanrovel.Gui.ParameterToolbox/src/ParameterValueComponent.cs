using System;
using System.ComponentModel;

using Lanrovel.Model.Parameter;

#pragma warning disable

namespace Lanrovel.Gui.ParameterToolbox {

    /// <summary>
    /// Component to monitor a parameter via IParameterMonitorClient
    /// </summary>
    public class ParameterValueComponent : Component, IParameterMonitorClient {

        #region Fields

        /// <summary>
        /// At most one monitor at a time. This component is registered with it while it is
        /// non-null.
        /// </summary>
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
        public ParameterValueComponent() {
            // The parameterless constructor leaves the component outside any container, so it is
            // disposed only when disposed directly.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ParameterValueComponent(IContainer container) {
            // Adding to the container lets the container dispose this component together with its
            // owner.
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region IParameterMonitorClient

        /// <summary>
        /// Sets the parameter monitor.
        /// </summary>
        public IParameterMonitor ParameterMonitor {
            get {
                return parameterMonitor;
            }
            set {
                // Unregister before replacing, so the previous monitor stops notifying. Null
                // detaches without registering again.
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
        /// Sets or gets the parameter id as a string value.
        /// </summary>
        public string ParameterId { get; set; }

        /// <summary>
        /// <see cref="IParameterMonitorClient.Initialize(Lanrovel.Model.Parameter.IParameter)"/>
        /// </summary>
        public void Initialize(IParameter parameter) {
            // notify initializing
            if (Initialized != null) {
                // Initialization only raises the event. Subscribers do any setup, since this
                // component keeps no parameter state of its own.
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
        /// <see cref="IParameterMonitorClient.Notify(IParameterResult)"/>
        /// </summary>
        public void Notify(IParameterResult parameterResult) {
            // notify feedback
            if (ParameterResultNotified != null) {
                // Results are only forwarded. Nothing is filtered by parameter and nothing is
                // displayed here.
                ParameterResultNotified(this, new ParameterResultEventArgs(parameterResult));
            }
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
