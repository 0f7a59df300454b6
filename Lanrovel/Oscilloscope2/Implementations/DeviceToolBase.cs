/*
 * Base of a device oscilloscope tool. The constructor pulls the view, model, presenter and adapter
 * factories from the container, while the device facade and the oscilloscope view are built lazily
 * on first access and kept until Cleanup. Numbers are created through number sets looked up in the
 * container. The auto-load flag lives in a static table shared by all tools for one context
 * object; the other flags are per instance. ImportOscillogramSettings copies an archived setup
 * into the online oscillogram of the toolbar view. Cleanup releases everything, and lazy members
 * rebuild if used afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Model;
using Lanrovel.Oscilloscope2.Contracts.Model.Data;
using Lanrovel.Oscilloscope2.Contracts.Model.Device;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations
{
    /// <summary>
    /// The tool base of the i-series device tools (i500, i700, i900), whose parts hold no tool
    /// base of their own: each tool's ToolBase names its platform and creates its device facade.
    /// Factories and number sets come from the tool container, as the 8400 and 9400 tools take
    /// them; the device's signal sources are those of its facade.
    /// </summary>
    public abstract class DeviceToolBase : IToolBase
    {
        /// <summary>
        /// The auto-load flag per context object (by its hash code), shared by every tool
        /// opened for the same device.
        /// </summary>
        private static readonly Dictionary<int, bool> IsOscillogramAutoLoadActiveTable = new Dictionary<int, bool>();
        private readonly IToolImplementationsContainer _container;
        /// <summary>
        /// Held weakly so the tool does not keep the context object alive; Cleanup replaces it with
        /// an empty reference.
        /// </summary>
        private WeakReference _contextObject;
        /// <summary>
        /// Created on first use of DeviceFacade and set back to null by Cleanup.
        /// </summary>
        private IDeviceFacade _deviceFacade;
        /// <summary>
        /// Built on first use of OscilloscopeControl and set back to null by Cleanup.
        /// </summary>
        private IOscilloscopeView _oscilloscopeView;
        /// <summary>
        /// Created in the constructor and nulled by Cleanup; AutoScale and SetAllToZero check it
        /// for null.
        /// </summary>
        private IAutoScaler _autoScaler;
        /// <summary>
        /// Kept per tool instance, unlike the auto-load flag, which is shared through the static
        /// table.
        /// </summary>
        private bool _isAutoStartRecordingActive;

        /// <summary>
        /// Order matters here: ViewFactory must be set before the auto scaler is created, and
        /// ModelFactory before the oscillogram list is created.
        /// </summary>
        protected DeviceToolBase(object contextObject, IToolImplementationsContainer toolImplementationsContainer)
        {
            _contextObject = new WeakReference(contextObject);
            // With a null container, ?. yields null and ?? throws ArgumentNullException; a
            // container that returns no view factory throws the same exception.
            ViewFactory = toolImplementationsContainer?.GetToolImplementation<IViewFactory>() ?? throw new ArgumentNullException(nameof(toolImplementationsContainer));
            _container = toolImplementationsContainer;
            // Each second-level factory is fetched by name and must not be null, because the next
            // line sets its BaseFactory to the base factory of the same kind.
            ModelFactory = toolImplementationsContainer.GetToolImplementation<IModelFactory>("SecondLevelModelFactory");
            ModelFactory.BaseFactory = toolImplementationsContainer.GetToolImplementation<IModelFactory>("BaseModelFactory");
            PresenterFactory = toolImplementationsContainer.GetToolImplementation<IPresenterFactory>("SecondLevelPresenterFactory");
            PresenterFactory.BaseFactory = toolImplementationsContainer.GetToolImplementation<IPresenterFactory>("BasePresenterFactory");
            FrameAdapterFactory = toolImplementationsContainer.GetToolImplementation<IAdapterFactory>();
            // The environment adapter is global: only a tool that finds it unset creates one, and
            // later tools reuse it.
            if (GlobalToolSettings.Instance.EnvironmentAdapter == null)
            {
                GlobalToolSettings.Instance.EnvironmentAdapter = FrameAdapterFactory.CreateFrameEnvironmentAdapter();
            }
            _autoScaler = ViewFactory.CreateAutoScaler(this);
            Oscillograms = ModelFactory.CreateOscillogramList();
        }

        /// <summary>
        /// The device facade of the tool's device family.
        /// </summary>
        protected abstract IDeviceFacade CreateDeviceFacade();

        public abstract string TargetPlatformName { get; }

        public object ContextObject
        {
            // Gives null once the context object has been collected or after Cleanup, so callers
            // must handle null.
            get { return _contextObject.IsAlive ? _contextObject.Target : null; }
        }

        public IAdapterFactory FrameAdapterFactory { get; }
        public IModelFactory ModelFactory { get; }
        public IPresenterFactory PresenterFactory { get; }
        public IViewFactory ViewFactory { get; }
        public IOscillogramList Oscillograms { get; }

        public IDeviceFacade DeviceFacade
        {
            // Created by the derived tool on first access and cached; after Cleanup the next
            // access creates a new facade.
            get { return _deviceFacade ?? (_deviceFacade = CreateDeviceFacade()); }
        }

        public IOscilloscopeView OscilloscopeControl
        {
            get
            {
                // Built once: the view comes first, because its ToolBarView receives the toolbar
                // presenter, which is then cast back to be given the view that owns the toolbar.
                if (_oscilloscopeView == null)
                {
                    _oscilloscopeView = ViewFactory.CreateView<IOscilloscopeView>(this);
                    _oscilloscopeView.Presenter = PresenterFactory.CreatePresenter<IOscilloscopePresenter>();
                    _oscilloscopeView.ToolBarView.Presenter = PresenterFactory.CreatePresenter<IToolBarPresenter>();
                    ((IToolBarPresenter)_oscilloscopeView.ToolBarView.Presenter).OscilloscopeView = _oscilloscopeView;
                }
                return _oscilloscopeView;
            }
        }

        /// <summary>
        /// A number set by its IEC name ("DINT") or the name of its type ("INT32", "SBYTE").
        /// </summary>
        public INumberSet GetNumberSet(string name)
        {
            // A null or empty name gives null without asking the container; any other name is
            // resolved by the container alone.
            return string.IsNullOrEmpty(name) ? null : _container.GetDataImplementation<INumberSet>(name);
        }

        /// <summary>
        /// The number set of the value's own type (int: DINT, sbyte: SINT, bool: BOOL, byte[]: BYTEARRAY), or null.
        /// </summary>
        public INumberSet GetFittingNumberSet(object number)
        {
            // bool and byte[] are mapped by hand because their CLR names (Boolean, Byte[]) are not
            // the set names; any other value is looked up by its CLR type name, e.g. an int by
            // "Int32", and null gives a null name and so a null set.
            return number is bool ? GetNumberSet("BOOL") : number is byte[] ? GetNumberSet("BYTEARRAY") : GetNumberSet(number?.GetType().Name);
        }

        public INumber CreateNumber(object number)
        {
            var numberSet = GetFittingNumberSet(number);
            // When no set fits, the exception names the value's type, or NULL for a null value.
            if (numberSet == null)
            {
                throw new NumberException(string.Format(CultureInfo.InvariantCulture, "Number type <{0}> not supported.", number?.GetType().ToString() ?? "NULL"), number);
            }
            return numberSet.CreateNumber(number);
        }

        public INumber CreateNumber(string numberSetName, string number)
        {
            // Parses with the regional culture of a frame environment adapter that is created anew
            // on each call.
            return CreateNumber(numberSetName, number, FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture);
        }

        public INumber CreateNumber(string numberSetName, string number, IFormatProvider formatProvider)
        {
            // Gives null when GetNumberSet gives no set, e.g. for a null or empty name, instead of
            // throwing like CreateNumber(object).
            return GetNumberSet(numberSetName)?.CreateNumber(number, formatProvider);
        }

        /// <summary>
        /// 1, 2 and 5 per decade, from 1e-6 to 5e11.
        /// </summary>
        public ReadOnlyCollection<INumber> DivYSelectionValues
        {
            get
            {
                // The list is built anew on every get: 18 decades times 3 steps makes 54 numbers.
                var numberSet = GetNumberSet("DOUBLE");
                var values = new List<INumber>();
                // The multiplier runs 1, 10, …, 1e17; the next value, 1e18, is above the bound and
                // ends the loop, still within the range of long.
                for (long multiplier = 1; multiplier <= 100000000000000000; multiplier *= 10)
                {
                    // Each step is scaled down to millionths and then up by the decade: at a
                    // multiplier of 1e17, 5 becomes 5 / 1e6 * 1e17 = 5e11.
                    values.AddRange(new[] { 1d, 2d, 5d }.Select(step => numberSet.CreateNumber(step).Div(1000000).Mul(multiplier)));
                }
                return values.AsReadOnly();
            }
        }

        public bool IsManufacturerViewModeActive { get; set; }

        public bool IsOscillogramAutoLoadActive
        {
            get
            {
                bool value;
                // The key is the context object's hash code, so every tool for the same device
                // shares the flag; with no context object the key is 0, which all such tools
                // share. A missing entry reads as false.
                return IsOscillogramAutoLoadActiveTable.TryGetValue(ContextObject?.GetHashCode() ?? 0, out value) && value;
            }
            set
            {
                // Comparing with the current value first keeps PropertyChanged from being raised
                // when nothing changes.
                if (value == IsOscillogramAutoLoadActive)
                {
                    return;
                }
                IsOscillogramAutoLoadActiveTable[ContextObject?.GetHashCode() ?? 0] = value;
                OnPropertyChanged(nameof(IsOscillogramAutoLoadActive));
            }
        }

        public bool IsAutoStartRecordingActive
        {
            get { return _isAutoStartRecordingActive; }
            set
            {
                // Same guard as for the auto-load flag: an event is raised only on a real change.
                if (value == _isAutoStartRecordingActive)
                {
                    return;
                }
                _isAutoStartRecordingActive = value;
                OnPropertyChanged(nameof(IsAutoStartRecordingActive));
            }
        }

        /// <summary>
        /// These capabilities are fixed for these tools: symbolic resolving, bit-field parameters
        /// and the stepped-only curve style are always off.
        /// </summary>
        public bool IsSymbolicResolvingPreferred => false;
        public bool IsBitFieldParameterActive => false;
        public bool IsGuiActive { get; set; }
        public bool IsSteppedCurveDrawStyleOnlyActive => false;

        public void AutoScale(IOscillogram oscillogram)
        {
            // Both calls do nothing once Cleanup has released the auto scaler.
            _autoScaler?.AutoScale(oscillogram);
        }

        public void SetAllToZero(IOscillogram oscillogram)
        {
            _autoScaler?.SetAllToZero(oscillogram);
        }

        /// <summary>
        /// Takes an archived oscillogram's recording settings into the online one: sample rate,
        /// time base, each channel's source (where the device offers it) and display, the math
        /// channels' inputs and the trigger, bound to the online channels of the same numbers.
        /// </summary>
        public void ImportOscillogramSettings(IArchivedOscillogram archivedOscillogram)
        {
            // A null archive, or no online oscillogram in the toolbar's list, ends the import
            // without changes; with a non-null archive this access also builds the oscilloscope
            // view if it is not built yet.
            var onlineOscillogram = archivedOscillogram == null ? null : OscilloscopeControl.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
            if (onlineOscillogram == null)
            {
                return;
            }
            // Fetched once and used below to test whether each archived source address exists on
            // this device.
            var deviceSources = DeviceFacade.GetAllSignalSourceCollections(false);
            onlineOscillogram.SampleRate = archivedOscillogram.SampleRate;
            onlineOscillogram.TimeBase = archivedOscillogram.TimeBase;
            // Comments and position are reset, not taken from the archive.
            onlineOscillogram.Comments = string.Empty;
            onlineOscillogram.Position = 0.0;
            // Only channels present in both are copied: an archive with 8 channels and an online
            // oscillogram with 4 copies channels 0 to 3, and any further online channels keep
            // their settings.
            var count = System.Math.Min(archivedOscillogram.Channels.Count(), onlineOscillogram.Channels.Count());
            for (var number = 0; number < count; number++)
            {
                var archived = archivedOscillogram.Channels[number];
                var signalSource = archived.SignalSource;
                // A non-virtual source is kept only if some device collection has an entry at its
                // address; when every collection gives null, or there are none, All is true and
                // the channel gets no source. Virtual sources are always kept.
                if (signalSource != null && !(signalSource is IVirtualSignalSource) && deviceSources.All(collection => collection[signalSource.Address] == null))
                {
                    signalSource = null;
                }
                var channel = onlineOscillogram.Channels[number];
                // Gets a clone of the kept source, or null when the source was dropped above.
                channel.SignalSource = signalSource?.Clone();
                channel.Color = archived.Color;
                channel.IsInverted = archived.IsInverted;
                channel.Div = archived.Div;
                channel.Offset = archived.Offset;
                channel.Position = archived.Position;
                channel.IsAutoScaled = archived.IsAutoScaled;
                channel.IsVisible = archived.IsVisible;
            }
            // Runs after the copy loop so that every target channel already has its source: math
            // inputs and channel triggers are re-bound to the online channels with the same
            // numbers, and each math source's parent is set to the channel that holds it.
            foreach (var channel in onlineOscillogram.Channels)
            {
                var math = channel.SignalSource as IMathSignalSource;
                if (math == null)
                {
                    continue;
                }
                if (math.ChannelA != null)
                {
                    math.ChannelA = onlineOscillogram.Channels[math.ChannelA.Number];
                }
                if (math.ChannelB != null)
                {
                    math.ChannelB = onlineOscillogram.Channels[math.ChannelB.Number];
                }
                math.ParentChannel = channel;
            }
            // The trigger is cloned and its index reset to -1; a channel trigger's channel is
            // re-bound by number like the math inputs.
            onlineOscillogram.Trigger = archivedOscillogram.Trigger.Clone();
            onlineOscillogram.Trigger.TriggerIndex = -1;
            var channelTrigger = onlineOscillogram.Trigger as IChannelTrigger;
            if (channelTrigger?.TriggerChannel != null)
            {
                channelTrigger.TriggerChannel = onlineOscillogram.Channels[channelTrigger.TriggerChannel.Number];
            }
            // Called only after the whole setup is in place; the oscillogram is then marked as
            // changed by the user.
            onlineOscillogram.BackupSetup();
            onlineOscillogram.IsChangedByUser = true;
        }

        public void Cleanup()
        {
            // Releases the view, the facade and the auto scaler, then drops the references, the
            // context object and all PropertyChanged subscribers; DeviceFacade and
            // OscilloscopeControl build new instances if used afterwards.
            _oscilloscopeView?.CleanUp();
            _deviceFacade?.Cleanup();
            _autoScaler?.CleanUp();
            _autoScaler = null;
            _deviceFacade = null;
            _oscilloscopeView = null;
            _contextObject = new WeakReference(null);
            PropertyChanged = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Raised only from the two flag setters, and only when a value really changes.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
