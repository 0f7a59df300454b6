using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.Gui.ParameterToolbox
{
    /// <summary>
    /// This component acts as a mediator between parameters (received and notified by the parameter manager)
    /// and <see cref="IParameterMonitorClient"/> clients.
    /// </summary>
    public partial class ParameterMonitorComponent : Component, IParameterSubscriber, IParameterMonitor
    {
        #region members

        /// <summary>
        /// Each registered client maps to the parameter resolved for it on the current device, or
        /// to null while unresolved. Null entries are skipped when subscribing, releasing and
        /// dispatching results.
        /// </summary>
        private readonly Dictionary<IParameterMonitorClient, IParameter> parameters = new Dictionary<IParameterMonitorClient, IParameter>();

        private ITracing tracing;

        private IDevice device;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterMonitorComponent"/> class.
        /// </summary>
        public ParameterMonitorComponent()
        {
            this.InitializeComponent();
            this.InitializeDependencies();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterMonitorComponent"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public ParameterMonitorComponent(IContainer container)
        {
            // ReSharper disable SuspiciousTypeConversion.Global

            container.Add(this);

            // ReSharper restore SuspiciousTypeConversion.Global

            this.InitializeComponent();
            this.InitializeDependencies();
        }

        /// <summary>
        /// Without an initialized SystemManager, for example in the designer, tracing and
        /// ParameterManager stay null. Members that use them then must not be called.
        /// </summary>
        private void InitializeDependencies()
        {
            if (!SystemManager.IsInitialized)
            {
                return;
            }

            this.tracing = SystemManager.GetTracing(this);
            this.ParameterManager = SystemManager.GetService<IParameterManager>();
        }

        private IParameterManager ParameterManager { get; set; }

        #region events

        /// <summary>
        /// Occurs when result for a known parameter was received.
        /// </summary>
        public event EventHandler<ParameterResultEventArgs> ParameterNotified;

        #endregion

        #region parameters

        /// <summary>
        /// Gets or sets the offset.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        [Browsable(true)]
        [Category("Settings")]
        [DefaultValue(0)]
        public int Offset { get; set; }

        /// <summary>
        /// Gets or sets whether a selection extends to the other parameters with the same attributes.
        /// </summary>
        [DefaultValue(false)]
        public bool ExtendedSelectSameAttributesEnabled { get; set; }

        /// <summary>
        /// Only resolved parameters are included. This is the set handed to the manager on Start.
        /// </summary>
        private IEnumerable<IParameter> AllParameters
        {
            get
            {
                var result = new List<IParameter>();

                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (var item in this.parameters)
                {
                    if (item.Value != null)
                    {
                        result.Add(item.Value);
                    }
                }

                return result;
            }
        }

        #endregion

        #region methods

        private void UnsubscribeParameters()
        {
            this.ParameterManager.Unsubscribe(this);
        }

        /// <summary>
        /// Covers only the parameters resolved at this moment, so Initialize must run first.
        /// Clients registered or resolved afterwards are not subscribed by this call.
        /// </summary>
        private void SubscribeParameters()
        {
            this.ParameterManager.Subscribe(this, this.AllParameters);
        }

        /// <summary>
        /// Releases every resolved parameter through its own client. The keys are copied first
        /// because assigning to the dictionary while enumerating it invalidates the enumerator.
        /// </summary>
        private void ClearParameters()
        {
            // Offline parameters do not belong to the device
            // but still need to be released to avoid memory leaks
            var keys = new List<IParameterMonitorClient>(this.parameters.Keys);

            foreach (var key in keys)
            {
                var parameter = this.parameters[key];

                if (parameter == null)
                {
                    continue;
                }

                key.Release(parameter);
                // Resetting to null keeps the client registered, so the next CollectParameters can
                // resolve it again for another device.
                this.parameters[key] = null;
            }
        }

        /// <summary>
        /// Resolves each client's id against the current device and hands the result to the client.
        /// The keys are copied for the same reason as in ClearParameters.
        /// </summary>
        private void CollectParameters()
        {
            var keys = new List<IParameterMonitorClient>(this.parameters.Keys);

            foreach (var key in keys)
            {
                var parameter = this.GetParameter(Gui.MotionControlBase.MotionBaseControl.GetParameterId(key));

                if (parameter == null)
                {
                    // The entry is left unchanged, so after ClearParameters it stays null and the
                    // client receives no results.
                    key.NotifyParameterNotFound();
                    continue;
                }

                key.Initialize(parameter);
                this.parameters[key] = parameter;
            }
        }

        private IParameter GetParameter(string parameterIdText)
        {
            this.tracing.EnterMethod(parameterIdText);

            if (string.IsNullOrEmpty(parameterIdText))
            {
                return null;
            }

            // Offset is added to the number parsed from the id text, for both id kinds.
            var parameterId = ParseParameterId(parameterIdText, this.Offset);

            if (parameterId == null)
            {
                this.tracing.LeaveMethod(null);
                return null;
            }

            var result = this.ParameterManager.GetParameter(this.Device, parameterId);
            this.tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Accepts "C&lt;decimal&gt;[:&lt;sub&gt;]" and "I&lt;hex, optional 0x&gt;[:&lt;sub&gt;]"
        /// in any case; surrounding whitespace is ignored and the sub-index defaults to 0. Empty
        /// text, an unknown prefix or a parse failure yields null. Example: " c43012:1 " with
        /// offset 10 gives CodeId(43022, 1).
        /// </summary>
        public static ParameterId ParseParameterId(string text, int offset)
        {
            var tracing = SystemManager.GetTracing(typeof(ParameterMonitorComponent));
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            text = text.Trim().ToUpperInvariant();
            if (text.StartsWith("C", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // C43012:1
                    // C1234
                    var tokens = text.Split('C', ':');
                    // tokens[0] is always the empty string before the leading prefix, so the
                    // number is tokens[1].
                    var codeNumber = int.Parse(tokens[1], CultureInfo.InvariantCulture);
                    var subIndex = 0;
                    if (tokens.Length > 2)
                    {
                        subIndex = int.Parse(tokens[2], CultureInfo.InvariantCulture);
                    }

                    return new CodeId(codeNumber + offset, subIndex);
                }
                catch (Exception exc)
                {
                    tracing.Exception("Error parsing parameter id!", exc);
                    return null;
                }
            }

            if (text.StartsWith("I", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // I0x6040:0
                    // I0x6040
                    var tokens = text.Split('I', ':');
                    // ToUpperInvariant above turned "0x" into "0X", so lower-casing is needed
                    // before the prefix can be removed. Example: "I0x6040" with offset 1 gives
                    // IndexId(0x6041, 0).
                    var index = int.Parse(
                        tokens[1].ToLowerInvariant().Replace("0x", string.Empty),
                        NumberStyles.HexNumber,
                        CultureInfo.InvariantCulture);
                    var subIndex = 0;
                    if (tokens.Length > 2)
                    {
                        subIndex = int.Parse(tokens[2], CultureInfo.InvariantCulture);
                    }

                    return new IndexId(index + offset, subIndex);
                }
                catch (Exception exc)
                {
                    tracing.Exception("Error parsing parameter id!", exc);
                    return null;
                }
            }

            tracing.Warn("Unknown parameter id.");
            return null;
        }

        /// <summary>
        /// == on an interface compares references, so only clients holding this exact parameter
        /// instance match.
        /// </summary>
        private IEnumerable<IParameterMonitorClient> GetParameterControls(IParameter parameter)
        {
            var result = new List<IParameterMonitorClient>();

            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var item in this.parameters)
            {
                if (item.Value == parameter)
                {
                    result.Add(item.Key);
                }
            }

            return result;
        }

        #endregion

        #region implementation of IParameterSubscriber

        /// <summary>
        /// Notifies a parameter result.
        /// </summary>
        /// <param name="parameterResult">The parameter result.</param>
        public void Notify(IParameterResult parameterResult)
        {
            this.tracing.EnterMethod(parameterResult);

            // A failing control is traced and skipped, so the remaining controls and
            // ParameterNotified still receive the result.
            foreach (var control in this.GetParameterControls(parameterResult.Parameter))
            {
                try
                {
                    control.Notify(parameterResult);
                }
                catch (Exception exc)
                {
                    this.tracing.Exception("Error in ParameterControl!", exc);
                }
            }

            // Raised after all clients, also when no client matched.
            this.RaiseParameterNotifiedEvent(parameterResult);

            this.tracing.LeaveMethod();
        }

        #endregion

        #region implementation of IParameterMonitor

        /// <summary>
        /// Gets the device.
        /// </summary>
        /// <value>The device.</value>
        public IDevice Device
        {
            get
            {
                return this.device;
            }
        }

        /// <summary>
        /// Initializes the specified context device.
        /// </summary>
        /// <param name="contextDevice">The context device.</param>
        public void Initialize(IDevice contextDevice)
        {
            // Updates for the old device stop before its parameters are released. Start is not
            // called here; callers start monitoring after Initialize.
            if (this.device != null)
            {
                // Stop old device updates
                this.Stop();
                // Release all parameters (Unsubscribe)
                this.ClearParameters();
            }

            // Initialize with new device
            this.device = contextDevice;
            if (this.device != null)
            {
                // Refresh parameters with new device
                this.CollectParameters();
            }
        }

        /// <summary>
        /// Starts the parameter monitoring.
        /// </summary>
        public void Start()
        {
            this.SubscribeParameters();
        }

        /// <summary>
        /// Stops the parameter monitoring.
        /// </summary>
        public void Stop()
        {
            this.UnsubscribeParameters();
        }

        /// <summary>
        /// Registers the specified parameter monitor client.
        /// </summary>
        /// <param name="parameterMonitorClient">The parameter monitor client.</param>
        public void Register(IParameterMonitorClient parameterMonitorClient)
        {
            // The client starts out unresolved. Registering the same client twice throws
            // ArgumentException.
            this.parameters.Add(parameterMonitorClient, null);
        }

        /// <summary>
        /// Unregisters the specified parameter monitor client.
        /// </summary>
        /// <param name="parameterMonitorClient">The parameter monitor client.</param>
        public void Unregister(IParameterMonitorClient parameterMonitorClient)
        {
            this.parameters.Remove(parameterMonitorClient);
        }

        /// <summary>
        /// Refreshes the specified parameter (issues a parameter read).
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public void Refresh(IParameter parameter)
        {
            if (parameter == null)
            {
                return;
            }

            // The read runs on a thread pool thread so the caller is not blocked.
            ThreadPool.QueueUserWorkItem(this.ReadCallback, parameter);
        }

        private void ReadCallback(object state)
        {
            var parameter = state as IParameter;
            if (parameter == null)
            {
                return;
            }

            var parameterResult = this.ParameterManager.Read(parameter);

            // The notification has to be on the UI thread
            var main = SystemManager.Main;
            // Without a main control, or when already on its thread, Notify runs on the current
            // thread.
            if (main != null && main.InvokeRequired)
            {
                main.BeginInvoke(new NotifyDelegate(this.Notify), new object[] { parameterResult });
            }
            else
            {
                this.Notify(parameterResult);
            }
        }

        private void RaiseParameterNotifiedEvent(IParameterResult parameterResult)
        {
            if (this.ParameterNotified != null)
            {
                this.ParameterNotified(this, new ParameterResultEventArgs(parameterResult));
            }
        }

        private delegate void NotifyDelegate(IParameterResult parameterResult);
        #endregion

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Device is cleared so a repeated Dispose does not release the parameters again.
            if (this.device != null)
            {
                this.Stop();
                this.ClearParameters();
                this.device = null;
            }

            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
