using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Model;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Tool.D9400.Device;

namespace Lanrovel.Oscilloscope2.Tool.D9400
{
    /// <summary>
    ///     tool base class for the D9400 platform
    /// </summary>
    public class ToolBase : IToolBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Per-context auto-load flags, keyed by the context object's hash code and shared across
        /// all instances.
        /// </summary>
        private static readonly Dictionary<int, bool> IsOscillogramAutoLoadActiveTable = new Dictionary<int, bool>();

        /// <summary>
        ///     The raw oscilloscope view without the manufacturer view
        /// </summary>
        private IOscilloscopeView _oscilloscopeView;

        /// <summary>
        ///     <c>null</c> or the object (NamedNodeMap or SymbolItem) holding the parameterindex and/or instance path.
        /// </summary>
        private WeakReference _contextObject = new WeakReference(null);

        /// <summary>
        ///     device facade
        /// </summary>
        private IDeviceFacade _deviceFacade;

        /// <summary>
        ///     Tells if auto start recording on load is active.
        ///     This property works nearly the same way as <see cref="IsOscillogramAutoLoadActive" />
        ///     but it's just internal and is NOT archived.
        /// </summary>
        private bool _isAutoStartRecordingActive;
        /// <summary>
        /// Keyed by each set's ToString(). Lookups by "DINT", "DOUBLE" and so on rely on that
        /// returning the same names as requested in the constructor.
        /// </summary>
        private readonly IDictionary<string, INumberSet> _numbersets = new Dictionary<string, INumberSet>();
        private IAutoScaler _autoScaler;

        /// <summary>
        ///     initializes a new instance of the <see cref="ToolBase" /> class.
        /// </summary>
        /// <param name="contextObject"><c>null</c> or the object holding the path to the element to display.</param>
        /// <param name="toolImplementationsContainer">
        ///     the container for the tool implementations
        /// </param>
        public ToolBase(object contextObject, IToolImplementationsContainer toolImplementationsContainer)
        {
            // Held only weakly, so this tool never keeps the context object alive.
            ContextObject = contextObject;

            // Initialize ViewFactory
            var viewFactory = toolImplementationsContainer?.GetToolImplementation<IViewFactory>();
            // A null container and a container without a view factory both end here.
            if (viewFactory == null)
            {
                throw new ArgumentNullException(nameof(toolImplementationsContainer));
            }
            ViewFactory = viewFactory;

            // Initialize ModelFactory
            ModelFactory = toolImplementationsContainer.GetToolImplementation<IModelFactory>("SecondLevelModelFactory");
            ModelFactory.BaseFactory = toolImplementationsContainer.GetToolImplementation<IModelFactory>(
                "BaseModelFactory");

            // Initialize PresenterFactory
            PresenterFactory = toolImplementationsContainer.GetToolImplementation<IPresenterFactory>("SecondLevelPresenterFactory");
            PresenterFactory.BaseFactory = toolImplementationsContainer.GetToolImplementation<IPresenterFactory>(
                "BasePresenterFactory");

            FrameAdapterFactory = toolImplementationsContainer.GetToolImplementation<IAdapterFactory>();
            // The environment adapter is global: the first tool instance creates it and later ones
            // reuse it.
            if (GlobalToolSettings.Instance.EnvironmentAdapter == null)
            {
                GlobalToolSettings.Instance.EnvironmentAdapter = FrameAdapterFactory.CreateFrameEnvironmentAdapter();
            }
            _autoScaler = viewFactory.CreateAutoScaler(this);
            // Sets that are absent or fail to load are skipped, so later lookups by indexer for
            // those names throw KeyNotFoundException.
            foreach (var ns in new[] { "BOOL", "USINT", "INT", "DINT", "LINT", "SINT", "UINT", "UDINT", "DOUBLE" })
            {
                try
                {
                    var numberSet = toolImplementationsContainer.GetDataImplementation<INumberSet>(ns);
                    if (numberSet == null)
                    {
                        continue;
                    }
                    _numbersets.Add(numberSet.ToString(), numberSet);
                }
                catch (Exception ex)
                {
                    // A failure is reported quietly and the loop goes on with the next name.
                    FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("Number set not found.", ex);
                }
            }

            Oscillograms = ModelFactory.CreateOscillogramList();

            IsManufacturerViewModeActive = false;
            IsGuiActive = false;
        }

        /// <summary>
        ///     Gets or sets the context object holding the path to the element to display
        /// </summary>
        public object ContextObject
        {
            get
            {
                // Returns null once the context object has been collected.
                return _contextObject.IsAlive ? _contextObject.Target : null;
            }
            private set
            {
                _contextObject = new WeakReference(value);
            }
        }

        /// <summary>
        ///     Gets the toolinteraction implementation
        /// </summary>
        public IAdapterFactory FrameAdapterFactory { get; }

        /// <summary>
        ///     Gets the device implementation
        /// </summary>
        public IDeviceFacade DeviceFacade
        {
            get
            {
                // Created lazily with the context object current at first access. After Cleanup
                // the next access creates a new one.
                return _deviceFacade ?? (_deviceFacade = new DeviceFacade9400(this, this.ContextObject));
            }
        }

        /// <summary>
        ///     Gets the oscilloscope main control, which is created on first access.
        /// </summary>
        public IOscilloscopeView OscilloscopeControl
        {
            get
            {
                if (_oscilloscopeView != null)
                {
                    return _oscilloscopeView;
                }

                // The presenters are attached in this order. The toolbar presenter needs the view
                // set before it can reach the oscilloscope view.
                _oscilloscopeView = ViewFactory.CreateView<IOscilloscopeView>(this);
                _oscilloscopeView.Presenter = PresenterFactory.CreatePresenter<IOscilloscopePresenter>();
                _oscilloscopeView.ToolBarView.Presenter = PresenterFactory.CreatePresenter<IToolBarPresenter>();
                ((IToolBarPresenter)_oscilloscopeView.ToolBarView.Presenter).OscilloscopeView = _oscilloscopeView;
                return _oscilloscopeView;
            }
        }

        /// <summary>
        ///     Gets the model factory
        /// </summary>
        public IModelFactory ModelFactory { get; }

        /// <summary>
        ///     Gets the presenter factory
        /// </summary>
        public IPresenterFactory PresenterFactory { get; }

        /// <summary>
        ///     Gets the view factory for this tool
        /// </summary>
        public IViewFactory ViewFactory { get; }
        public IOscillogramList Oscillograms { get; }

        /// <summary>
        ///     Tries to find the fitting numberset for the number value.
        /// </summary>
        /// <param name="number">number value</param>
        /// <returns>a number set</returns>
        public INumberSet GetFittingNumberSet(object number)
        {
            // Exact runtime types only. long, ulong, decimal, null and other types return null,
            // and so does a string holding a number.
            if (number is int)
            {
                return _numbersets["DINT"];
            }
            if (number is uint)
            {
                return _numbersets["UDINT"];
            }
            if (number is short)
            {
                return _numbersets["INT"];
            }
            if (number is ushort)
            {
                return _numbersets["UINT"];
            }
            if (number is sbyte)
            {
                return _numbersets["SINT"];
            }
            if (number is byte)
            {
                return _numbersets["USINT"];
            }
            if (number is double)
            {
                return _numbersets["DOUBLE"];
            }
            if (number is float)
            {
                return _numbersets.ContainsKey("SINGLE") ? _numbersets["SINGLE"] : null;
            }
            if (number is bool) {
                return _numbersets["BOOL"];
            }

            // None of the number sets above fit to the number value
            return null;
        }

        /// <summary>
        /// Maps alias names to the registered sets. Any other name is looked up in upper case, so
        /// "dint" finds "DINT". Null, empty or unknown names give null.
        /// </summary>
        public INumberSet GetNumberSet(string name)
        {
            switch (name)
            {
                case "SBYTE":
                    return _numbersets["SINT"];
                case "BYTE":
                    return _numbersets["USINT"];
                case "INT32":
                    return _numbersets["DINT"];
                case "DWORD":
                    return _numbersets["UDINT"];
                case "UINT32":
                    return _numbersets["UDINT"];
                case "INT16":
                    return _numbersets["INT"];
                case "WORD":
                    return _numbersets["UINT"];
                case "UINT16":
                    return _numbersets["UINT"];
                case "INT64":
                    return _numbersets["LINT"];
            }

            if (!String.IsNullOrEmpty(name) && _numbersets.ContainsKey(name.ToUpperInvariant()))
            {
                return _numbersets[name.ToUpperInvariant()];
            }

            return null;
        }

        /// <summary>
        ///     creates a number which fits due to its value
        /// </summary>
        /// <param name="number">number which any runtime type of TypeCode is allowd as value</param>
        /// <returns>created number which will fit to the boundaries of the number</returns>
        /// <exception cref="NumberException">
        ///     <para>no numberset fitting for the number value</para>
        /// </exception>
        public INumber CreateNumber(object number)
        {
            // Throws NumberException rather than returning null when no set fits.
            INumberSet numberSet = GetFittingNumberSet(number);

            // Create number
            if (numberSet != null)
            {
                return numberSet.CreateNumber(number);
            }

            // Exception for possible null reference
            var numberType = number?.GetType().ToString() ?? "NULL";
                
            throw new NumberException(string.Format(CultureInfo.InvariantCulture, "Number type <{0}> not supported.", numberType), number);
        }

        /// <summary>
        /// Parses with the environment's regional culture.
        /// </summary>
        public INumber CreateNumber(string numberSetName, string number)
        {
            return CreateNumber(numberSetName, number, FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture);
        }

        public INumber CreateNumber(string numberSetName, string number, IFormatProvider formatProvider)
        {
            // Exact, case-sensitive key. Unknown names give null instead of an exception.
            if (!_numbersets.ContainsKey(numberSetName))
            {
                return null;
            }
            return _numbersets[numberSetName].CreateNumber(number, formatProvider);
        }

        /// <summary>
        /// A new list is built on each access: 1, 2 and 5 steps from 1e-6 up to 5e11. That is 18
        /// decades times 3, so 54 values in ascending order.
        /// </summary>
        public ReadOnlyCollection<INumber> DivYSelectionValues
        {
            get
            {
                var items = new List<INumber>();
                var numberSet = _numbersets["DOUBLE"];
                // i stops after 1e17; the next step, 1e18, still fits in a long, so the loop ends
                // without overflow.
                for (long i = 1; i <= 100000000000000000L; i *= 10)
                {
                    items.Add(numberSet.CreateNumber(1.0).Div(1000000).Mul(i));
                    items.Add(numberSet.CreateNumber(2.0).Div(1000000).Mul(i));
                    items.Add(numberSet.CreateNumber(5.0).Div(1000000).Mul(i));
                }

                return items.AsReadOnly();
            }
        }

        /// <summary>
        ///     Gets a value indicating whether manufacturer view mode is active
        /// </summary>
        public bool IsManufacturerViewModeActive { get; set; }

        /// <summary>
        ///     Gets a value indicating whether the auto loading of oscillograms on startup of the oscilloscope tool is active.
        /// </summary>
        public bool IsOscillogramAutoLoadActive
        {
            get
            {
                bool bVal = false;
                // The flag is keyed by the context object's hash code (0 without one) in a static
                // table. It is therefore shared by every tool instance whose context object has
                // the same hash and outlives this instance.
                int contextObjectHash = ContextObject?.GetHashCode() ?? 0;
                if (IsOscillogramAutoLoadActiveTable.ContainsKey(contextObjectHash))
                {
                    bVal = IsOscillogramAutoLoadActiveTable[contextObjectHash];
                }
                return bVal;
            }
            set
            {
                bool bVal = false;
                int contextObjectHash = this.ContextObject?.GetHashCode() ?? 0;
                if (IsOscillogramAutoLoadActiveTable.ContainsKey(contextObjectHash))
                {
                    bVal = IsOscillogramAutoLoadActiveTable[contextObjectHash];
                }
                // Stores and raises PropertyChanged only on a real change. An unset key reads as
                // false, so setting false first adds nothing.
                if (value != bVal)
                {
                    if (IsOscillogramAutoLoadActiveTable.ContainsKey(contextObjectHash))
                        IsOscillogramAutoLoadActiveTable.Remove(contextObjectHash);
                    IsOscillogramAutoLoadActiveTable.Add(contextObjectHash, value);
                    OnPropertyChanged("IsOscillogramAutoLoadActive");
                }
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the auto start recording on load function is active.
        /// </summary>
        public bool IsAutoStartRecordingActive
        {
            get
            {
                return _isAutoStartRecordingActive;
            }
            set
            {
                if (value != _isAutoStartRecordingActive)
                {
                    _isAutoStartRecordingActive = value;
                    OnPropertyChanged("IsAutoStartRecordingActive");
                }
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the bit field parameters are active or not
        /// </summary>
        public bool IsBitFieldParameterActive
        {
            get { return false; }
        }

        /// <summary>
        ///     Gets a value indicating whether symbolic parameter resolving is preferred or not
        /// </summary>
        public bool IsSymbolicResolvingPreferred
        {
            get { return true; }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether GUI interaction is active or not
        /// </summary>
        public bool IsGuiActive { get; set; }

        /// <summary>
        ///     Gets a value indicating whether the stepped curve draw style only mode is active or not.
        /// </summary>
        public bool IsSteppedCurveDrawStyleOnlyActive
        {
            get { return false; }
        }

        public string TargetPlatformName => "D9400";

        /// <summary>
        ///     Cleans up used resources
        /// </summary>
        public void Cleanup()
        {
            // Releases the view, device facade, number sets and auto-scaler, then drops all
            // references so they can be rebuilt. The getters used here create the view or facade
            // if none exists yet.
            OscilloscopeControl?.CleanUp();
            DeviceFacade?.Cleanup();
            _numbersets.Clear();
            _autoScaler?.CleanUp();
            _autoScaler = null;
            _deviceFacade = null;
            _oscilloscopeView = null;
            ContextObject = null;
            if (PropertyChanged == null)
            {
                return;
            }
            // Drops all subscribers so they are not kept alive by this tool.
            PropertyChanged = null;
        }

        /// <summary>
        /// Does nothing after Cleanup, since the auto-scaler is null then.
        /// </summary>
        public void SetAllToZero(IOscillogram oscillogram)
        {
            _autoScaler?.SetAllToZero(oscillogram);
        }

        public void AutoScale(IOscillogram oscillogram)
        {
            _autoScaler?.AutoScale(oscillogram);
        }

        /// <summary>
        /// Applies archived settings to the online oscillogram in the toolbar's list and returns
        /// silently if there is none or the archive is null. Signals are matched by name, so the
        /// result depends on what the current device offers.
        /// </summary>
        public void ImportOscillogramSettings(IArchivedOscillogram archivedOscillogram)
        {
            var newOscillogram = OscilloscopeControl.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
            var sourceOscillogram = archivedOscillogram;

            if (newOscillogram == null)
            {
                return;
            }
            if (sourceOscillogram == null)
            {
                return;
            }
            newOscillogram.SampleRate = sourceOscillogram.SampleRate;
            newOscillogram.TimeBase = sourceOscillogram.TimeBase;
            newOscillogram.Comments = string.Empty;
            newOscillogram.Position = 0;

            // Every channel is emptied first, so channels the archive does not fill end up with no
            // signal source and no task context.
            foreach (var newOscillogramChannel in newOscillogram.Channels)
            {
                newOscillogramChannel.SignalSource = null;

                IPlcChannel newOscillogramPlcChannel = newOscillogramChannel as IPlcChannel;

                if (newOscillogramPlcChannel != null)
                {
                    newOscillogramPlcChannel.TaskContext = null;
                    newOscillogramPlcChannel.LoadedTaskContext = null;
                }
            }

            // Copy all signal sources of the archived oscillogram to the new oscillogram.
            // This would copy also all Math signal source, but with a wrong channel reference. This
            // will be handled later.
            for (int i = 0; i < sourceOscillogram.Channels.Count(); i++)
            {
                if (i >= newOscillogram.Channels.Count())
                {
                    break;
                }

                ISignalSource sourceSignalSource = sourceOscillogram.Channels[i].SignalSource;
                if (sourceSignalSource != null)
                {
                    // Resolve parameter with the help of parameter name
                    ISignalSource targetSignalSource = ResolveSignalSource(sourceSignalSource.Name, String.Format(CultureInfo.CurrentCulture, Resources.PickOutMatchingSignalSource, sourceSignalSource.Name, sourceOscillogram.Channels[i].Number));
                    if (targetSignalSource != null)
                    {
                        ISignalSource oldSourceSignalSource = sourceSignalSource;
                        // The device's source is cloned and gets the archived user scaling, so the
                        // device's own object is never changed.
                        sourceSignalSource = targetSignalSource.Clone();
                        CopyProperties(oldSourceSignalSource, sourceSignalSource, targetSignalSource);
                    }
                    else
                    {
                        sourceSignalSource = null;
                    }
                }

                // Clone signal source (null Pattern)
                sourceSignalSource = sourceSignalSource?.Clone();

                IPlcChannel sourcePlcChannel = sourceOscillogram.Channels[i] as IPlcChannel;
                IPlcChannel newPlcChannel = null;

                if (sourcePlcChannel != null)
                {
                    // Indexed by the archived channel's Number, not by i. The guard above only
                    // bounds i.
                    newPlcChannel = newOscillogram.Channels[sourcePlcChannel.Number] as IPlcChannel;

                    if (newPlcChannel != null)
                    {
                        newPlcChannel.SignalSource = sourceSignalSource;

                        if (sourceSignalSource != null)
                        {
                            newPlcChannel.Color = sourceOscillogram.Channels[i].Color;
                            newPlcChannel.IsInverted = sourceOscillogram.Channels[i].IsInverted;
                            newPlcChannel.Div = sourceOscillogram.Channels[i].Div;
                            newPlcChannel.Offset = sourceOscillogram.Channels[i].Offset;
                            newPlcChannel.Position = sourceOscillogram.Channels[i].Position;
                            newPlcChannel.IsAutoScaled = sourceOscillogram.Channels[i].IsAutoScaled;
                            newPlcChannel.IsVisible = sourceOscillogram.Channels[i].IsVisible;
                            newPlcChannel.SignalSource = sourceSignalSource;

                            var plcSsc = sourceSignalSource.Parent as IPlcSignalSourceCollection;
                            if (plcSsc != null)
                            {
                                // There are sometimes tasks wich are not available on the device.
                                // But we want to keep the signal. So we create new tasks with the information exported from the device
                                newPlcChannel.TaskContext = plcSsc.Tasks.FirstOrDefault(x => x.Index == sourcePlcChannel.TaskContext.Index) ?? plcSsc.UndefinedTask;
                                // Loaded and current task context start out equal after import.
                                newPlcChannel.LoadedTaskContext = newPlcChannel.TaskContext;
                            }
                        }
                    }
                }
            }

            // Get back all math signal sources 
            foreach (var archivedChannel in sourceOscillogram.Channels)
            {
                var math = archivedChannel.SignalSource as IMathSignalSource;
                if (math != null)
                {
                    if (math.ChannelA != null)
                    {
                        // Channels are looked up by their Number, which is taken as the index into
                        // the new oscillogram's channel list.
                        math.ChannelA = newOscillogram.Channels[math.ChannelA.Number];
                    }
                    if (math.ChannelB != null)
                    {
                        math.ChannelB = newOscillogram.Channels[math.ChannelB.Number];
                    }

                    if (archivedChannel != null)
                    {
                        IPlcChannel newPlcChannel = newOscillogram.Channels[archivedChannel.Number] as IPlcChannel;
                        if (newPlcChannel != null)
                        {
                            newPlcChannel.Color = sourceOscillogram.Channels[archivedChannel.Number].Color;
                            newPlcChannel.IsInverted = sourceOscillogram.Channels[archivedChannel.Number].IsInverted;
                            newPlcChannel.Div = sourceOscillogram.Channels[archivedChannel.Number].Div;
                            newPlcChannel.Offset = sourceOscillogram.Channels[archivedChannel.Number].Offset;
                            newPlcChannel.Position = sourceOscillogram.Channels[archivedChannel.Number].Position;
                            newPlcChannel.IsAutoScaled = sourceOscillogram.Channels[archivedChannel.Number].IsAutoScaled;
                            newPlcChannel.IsVisible = sourceOscillogram.Channels[archivedChannel.Number].IsVisible;
                            newPlcChannel.SignalSource = math;
                            math.ParentChannel = newPlcChannel;
                        }
                    }
                }
            }

            // Trigger
            ITrigger newTrigger = sourceOscillogram.Trigger.Clone();
            // -1 detaches the cloned trigger from the index it had in the archive.
            newTrigger.TriggerIndex = -1;

            var channelTrigger = newTrigger as IChannelTrigger;
            if (channelTrigger != null)
            {
                if (channelTrigger.TriggerChannel != null)
                {
                    // Rebinds the trigger to the channel with the same Number. A trigger on an
                    // empty channel is replaced by a forced trigger.
                    channelTrigger.TriggerChannel = newOscillogram.Channels[channelTrigger.TriggerChannel.Number];
                    if (channelTrigger.TriggerChannel?.SignalSource == null) // Prevent non functional channel triggers
                    {
                        newTrigger = ModelFactory.CreateTrigger<IForcedTrigger>();
                    }
                }
                else
                {
                    // Create an undefined channel trigger
                    newTrigger = ModelFactory.CreateTrigger<IForcedTrigger>();
                }
            }

            ISignalSourceTrigger signalSourceTrigger = newTrigger as ISignalSourceTrigger;

            if (signalSourceTrigger?.SignalSource != null)
            {
                // Resolve parameter with the help of parameter name
                string signalSourceName = signalSourceTrigger.SignalSource.Name;
                ISignalSource targetSignalSource = ResolveSignalSource(signalSourceName, String.Format(FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture, Resources.PickOutMatchingTriggerSignalSource, signalSourceName));
                if (targetSignalSource != null)
                {
                    ISignalSource newSignalSource = targetSignalSource.Clone();
                    CopyProperties(signalSourceTrigger.SignalSource, newSignalSource, targetSignalSource);
                    targetSignalSource = newSignalSource;
                }

                // Reset signal source
                if (targetSignalSource != null)
                {
                    signalSourceTrigger.SignalSource = targetSignalSource;
                }
                else
                {
                    // Only the delay is carried over to the forced trigger. The user is told by a
                    // dialog that cannot be cancelled.
                    int delay = newTrigger.Delay;
                    newTrigger = ModelFactory.CreateTrigger<IForcedTrigger>();
                    newTrigger.Delay = delay;
                    IViewContainerPopupDialog viewContainer = ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(this);
                    ISimpleRequestView view = ViewFactory.CreateView<ISimpleRequestView>(this);
                    view.RequestText = String.Format(FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture,
                        Resources.RequestSignalSourceNotFound, signalSourceName);
                    viewContainer.View = view;
                    viewContainer.IsCancelable = false;
                    viewContainer.ShowPopupDialog();
                }
            }

            newOscillogram.Trigger = newTrigger;

            // Runs last so the backup sees the final channels and trigger. The import is then
            // marked as a user change.
            newOscillogram.BackupSetup();
            newOscillogram.IsChangedByUser = true;
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns null when nothing matches or the user cancels the pick-out dialog. The dialog
        /// text is shown only when more than one candidate is found.
        /// </summary>
        private ISignalSource ResolveSignalSource(string signalSourceName, string dialogInfoText)
        {
            ReadOnlyCollection<ISignalSourceCollection> signalSources = DeviceFacade.GetAllSignalSourceCollections(false);

            ISignalSource signalSource = null;

            // For the sake of efficiency the first way tries to call each signal source collection's method to find the exact match
            // as it was exported.
            // Example: ssc.FindSource("eruptor"); // Not efficient
            //          ssc.FindSource("emModules.cyclicDat.dat1[0].block[0].eruptor"); // Efficient
            if (signalSourceName.Contains("."))
            {
                foreach (ISignalSourceCollection signalSourceCollection in signalSources)
                {
                    signalSource = signalSourceCollection[signalSourceName];
                    if (signalSource != null)
                    {
                        break;
                    }
                }
            }
            else // In this case the first way would not be efficient, because it would iterate through the full collections
            {
                // Search all signal sources of the collections for the end of their path
                List<ISignalSource> possibleSignalSouces = new List<ISignalSource>();
                // The leading dot makes this a whole-segment match, ignoring case. For example
                // "eruptor" matches "a.b.eruptor" but neither "a.b.xeruptor" nor a bare "eruptor"
                // with no path.
                var endOfPath = String.Concat(".", signalSourceName);

                // Fills possibleSignalSouces with signalsources which path ends with endOfPath
                foreach (var signalSourceCollection in signalSources)
                {
                    foreach (ISignalSource targetSignalSource in signalSourceCollection)
                    {
                        if (targetSignalSource.Name.EndsWith(endOfPath, StringComparison.OrdinalIgnoreCase))
                        {
                            possibleSignalSouces.Add(targetSignalSource);
                        }
                    }
                }

                // Used to return 0 or 1 
                if (possibleSignalSouces.Count == 1)
                {
                    signalSource = possibleSignalSouces[0];
                }

                //If more than 1 possibleSignalSouces where found, return selected or was "committed" with a dialog
                else if (possibleSignalSouces.Count > 1)
                {
                    IViewContainerPopupDialog viewContainer = ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(this);
                    ISignalSourcePickOutView view = ViewFactory.CreateView<ISignalSourcePickOutView>(this);
                    view.InfoText = dialogInfoText;
                    view.SignalSources = possibleSignalSouces;
                    viewContainer.View = view;
                    viewContainer.ShowPopupDialog();
                    if (viewContainer.IsCommitted)
                    {
                        signalSource = view.SelectedSignalSource;
                    }
                }
            }

            return signalSource;
        }

        /// <summary>
        /// Copies user scaling only when both sources are IUserScalable. validSignalSource supplies
        /// just a default unit when the copied one is empty; null becomes an empty string.
        /// </summary>
        private static void CopyProperties(ISignalSource fromSignalSource, ISignalSource toSignalSource, ISignalSource validSignalSource = null)
        {
            var fromScalable = fromSignalSource as IUserScalable;
            var toScalable = toSignalSource as IUserScalable;
            if (fromScalable != null && toScalable != null)
            {
                toScalable.DefaultLowerLimit = fromScalable.DefaultLowerLimit;
                toScalable.DefaultUnit = fromScalable.DefaultUnit;
                toScalable.DefaultUpperLimit = fromScalable.DefaultUpperLimit;
                toScalable.OriginalLowerLimit = fromScalable.OriginalLowerLimit;
                toScalable.OriginalUpperLimit = fromScalable.OriginalUpperLimit;
                toScalable.LowerLimit = fromScalable.LowerLimit;
                toScalable.UpperLimit = fromScalable.UpperLimit;
                toScalable.Unit = fromScalable.Unit;
            }

            var validScalable = validSignalSource as IUserScalable;
            if (toScalable != null && validScalable != null && string.IsNullOrEmpty(toScalable.DefaultUnit))
            {
                // At least add a default unit if defined
                toScalable.DefaultUnit = validScalable.DefaultUnit ?? string.Empty;
            }
        }
    }
}
