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
using Lanrovel.Oscilloscope2.Tool.D8400.Device;

namespace Lanrovel.Oscilloscope2.Tool.D8400
{
  /// <summary>
  /// Base class of the 8400 Tool.
  /// Responsible for handling the 8400 tool specific environment.
  /// </summary>
  public class ToolBase : IToolBase, INotifyPropertyChanged
  {
    #region private fields
    private IOscilloscopeView _oscilloscopeView;
    private IDeviceFacade _deviceFacade;
    private WeakReference _contextObject = new WeakReference(null);
    /// <summary>
    /// This table is static, so it is shared by every ToolBase instance. The key is the context
    /// object's hash code, so tools with the same context read and write the same flag.
    /// </summary>
    private static readonly Dictionary<int, bool> IsOscillogramAutoLoadActiveTable = new Dictionary<int, bool>();
    private bool _isAutoStartRecordingActive;
    private IAutoScaler _autoScaler;
    private readonly IDictionary<string, INumberSet> _numbersets = new Dictionary<string, INumberSet>();
    private const string MotorControlVariablesCollectionName = "MotorControlVariables";
    private const string ApplicationVariablesCollectionName = "ApplicationVariables";
    #endregion
    #region constructor/destructor
    /// <summary>
    /// Constrcutor.
    /// </summary>
    /// <param name="contextObject">Context object of the oscilloscope editor.</param>
    /// <param name="toolImplementationsContainer">Container that provides the tool implementations.</param>
    public ToolBase(object contextObject, IToolImplementationsContainer toolImplementationsContainer)
    {
      // Only a weak reference is held, so the tool does not keep the editor context alive.
      ContextObject = contextObject;
      var viewFactory = toolImplementationsContainer?.GetToolImplementation<IViewFactory>();
      // This one exception covers both a null container and a container without a view factory.
      if (viewFactory == null)
        throw new ArgumentNullException("toolImplementationsContainer");

      ViewFactory = viewFactory;
      // The second-level factories delegate to the base factories set on them, so BaseFactory must
      // be assigned before either is used.
      ModelFactory = toolImplementationsContainer.GetToolImplementation<IModelFactory>("SecondLevelModelFactory");
      ModelFactory.BaseFactory = toolImplementationsContainer.GetToolImplementation<IModelFactory>("BaseModelFactory");
      PresenterFactory = toolImplementationsContainer.GetToolImplementation<IPresenterFactory>("SecondLevelPresenterFactory");
      PresenterFactory.BaseFactory = toolImplementationsContainer.GetToolImplementation<IPresenterFactory>("BasePresenterFactory");
      FrameAdapterFactory = toolImplementationsContainer.GetToolImplementation<IAdapterFactory>();
      // The environment adapter is global and is set only if none exists yet. The first tool
      // created supplies it.
      if (GlobalToolSettings.Instance.EnvironmentAdapter == null)
        GlobalToolSettings.Instance.EnvironmentAdapter = FrameAdapterFactory.CreateFrameEnvironmentAdapter();
      _autoScaler = ViewFactory.CreateAutoScaler(this);

      string[] setNames = new[] { "DOUBLE", "BOOL", "BYTE", "INT16", "UINT16", "INT32", "UINT32" };
      foreach (string setName in setNames)
      {
        // A number set that fails to load is reported quietly and skipped, so construction
        // continues. A null result is skipped without any report.
        try
        {
          INumberSet numberSet = toolImplementationsContainer.GetDataImplementation<INumberSet>(setName);
          if (numberSet == null)
            continue;

          _numbersets.Add(numberSet.ToString(), numberSet);
        }
        catch (Exception ex)
        {
          FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError("Number set not found.", ex);
        }
      }

      Oscillograms = ModelFactory.CreateOscillogramList();

      IsManufacturerViewModeActive = false;
      IsGuiActive = false;
    }
    #endregion

    #region public properties

    /// <summary>
    /// Factory that creates GUI adapters for user interface elements like a dialog.
    /// </summary>
    public IAdapterFactory FrameAdapterFactory { get; private set; }

    /// <summary>
    /// Context object of the oscilloscope editor.
    /// </summary>
    public object ContextObject
    {
      get
      {
        // Returns null once the context has been collected or after Cleanup.
        if (!_contextObject.IsAlive)
          return null;

        return _contextObject.Target;
      }
      private set
      {
        _contextObject = new WeakReference(value);
      }
    }

    /// <summary>
    /// Device facade for the 8400 device.
    /// </summary>
    public IDeviceFacade DeviceFacade
    {
      get
      {
        // Created on first access and bound to the context object that is current at that time.
        return _deviceFacade ?? (_deviceFacade = new DeviceFacade8400(this, ContextObject));
      }
    }

    /// <summary>
    /// Oscilloscope control in 8400 environment.
    /// </summary>
    public IOscilloscopeView OscilloscopeControl
    {
      get
      {
        if (_oscilloscopeView != null)
          return _oscilloscopeView;

        // The presenters are attached right after creation. The toolbar presenter also gets a
        // back-reference to the oscilloscope view.
        _oscilloscopeView = ViewFactory.CreateView<IOscilloscopeView>(this);
        _oscilloscopeView.Presenter = PresenterFactory.CreatePresenter<IOscilloscopePresenter>();
        _oscilloscopeView.ToolBarView.Presenter = PresenterFactory.CreatePresenter<IToolBarPresenter>();
        ((IToolBarPresenter)_oscilloscopeView.ToolBarView.Presenter).OscilloscopeView = _oscilloscopeView;

        return _oscilloscopeView;
      }
    }

    /// <summary>
    /// Factory that creates model instances.
    /// </summary>
    public IModelFactory ModelFactory { get; private set; }

    /// <summary>
    /// Factory that creates presenter instances.
    /// </summary>
    public IPresenterFactory PresenterFactory { get; private set; }

    /// <summary>
    /// Factory that creates view instances.
    /// </summary>
    public IViewFactory ViewFactory { get; private set; }

    /// <summary>
    /// Oscillogram manager.
    /// </summary>
    public IOscillogramList Oscillograms { get; private set; }

    /// <summary>
    /// Creates an instance of the number set with the given name.
    /// </summary>
    /// <param name="name">Name of the set.</param>
    /// <returns>A number set.</returns>
    public INumberSet GetNumberSet(string name)
    {
      // Keys are the number sets' ToString() names. A requested name that is not a key is tried
      // under an alternate name, for example "INT32" as "DINT". If that alternate key is missing,
      // the indexer throws KeyNotFoundException. Any other unknown name returns null.
      if (_numbersets.ContainsKey(name))
        return _numbersets[name];
      if (name == "BYTE")
        return _numbersets["USINT"];
      if (name == "INT32")
        return _numbersets["DINT"];
      if (name == "UINT32")
        return _numbersets["UDINT"];
      if (name == "INT16")
        return _numbersets["INT"];
      if (name == "UINT16")
        return _numbersets["UINT"];

      return null;
    }

    /// <summary>
    /// Gets an instance of the number set that fits to the given instance of a number.
    /// </summary>
    /// <param name="number">A number.</param>
    /// <returns>Number set.</returns>
    public INumberSet GetFittingNumberSet(object number)
    {
      // The match is on the exact runtime type, with no widening. Values such as long, float or
      // decimal return null.
      if (number is sbyte)
        return _numbersets["SINT"];
      if (number is byte)
        return _numbersets["USINT"];
      if (number is int)
        return _numbersets["DINT"];
      if (number is uint)
        return _numbersets["UDINT"];
      if (number is short)
        return _numbersets["INT"];
      if (number is ushort)
        return _numbersets["UINT"];
      if (number is double)
        return _numbersets["DOUBLE"];
      if (number is bool)
        return _numbersets["BOOL"];

      return null;
    }
    /// <summary>
    /// Creates an instance of an even number corresponding to the given instance of an arbitrary number.
    /// </summary>
    /// <param name="number">A number (like byte, double, ...).</param>
    /// <returns>A number.</returns>
    public INumber CreateNumber(object number)
    {
      INumberSet numberSet = GetFittingNumberSet(number);
      if (numberSet != null)
        return numberSet.CreateNumber(number);

      // A null number has no type, so "NULL" is put into the message.
      string type = number != null ? number.GetType().ToString() : "NULL";
      throw new NumberException(string.Format(CultureInfo.InvariantCulture, "Number type <{0}> not supported.", type), number);
    }

    /// <summary>
    /// Creates a number by the given number set and number (only if invariant number format is convenient).
    /// </summary>
    /// <param name="numberSetName">Name of the number set in which the new number should be created.</param>
    /// <param name="number">Number description that should be created.</param>
    /// <returns>A number.</returns>
    public INumber CreateNumber(string numberSetName, string number)
    {
      // This overload parses with the environment's regional culture, not the invariant culture.
      return CreateNumber(numberSetName, number, FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture);
    }

    /// <summary>
    /// Creates a number by the given number set and number (only if invariant number format is convenient).
    /// </summary>
    /// <param name="numberSetName">Name of the number set in which the new number should be created.</param>
    /// <param name="number">Number description that should be created.</param>
    /// <param name="formatProvider">Number format provider.</param>
    /// <returns>A number.</returns>
    public INumber CreateNumber(string numberSetName, string number, IFormatProvider formatProvider)
    {
      var numberSet = GetNumberSet(numberSetName);
      // Returns null when no number set matches the name.
      return numberSet?.CreateNumber(number, formatProvider);
    }

    /// <summary>
    /// List of numbers that could be selected as value of the y division setting in the trigger menu.
    /// </summary>
    public ReadOnlyCollection<INumber> DivYSelectionValues
    {
      get
      {
        List<INumber> divisions = new List<INumber>();
        INumberSet sourceSet = _numbersets["DOUBLE"];

        // This gives 18 decades with steps 1, 2 and 5, so 54 values from 1e-6 (1/1e6*1) to 5e11
        // (5/1e6*1e17). The multiplier reaches 1e18 at the end, which is below long.MaxValue, so
        // it does not overflow. A new list is built on every get.
        for (long multiplier = 1; multiplier <= 100000000000000000; multiplier *= 10)
        {
          divisions.Add(sourceSet.CreateNumber(1d).Div(1000000).Mul(multiplier));
          divisions.Add(sourceSet.CreateNumber(2d).Div(1000000).Mul(multiplier));
          divisions.Add(sourceSet.CreateNumber(5d).Div(1000000).Mul(multiplier));
        }

        return divisions.AsReadOnly();
      }
    }

    /// <summary>
    /// if this is true, the oscilloscope will show a larger set of signal sources.
    /// </summary>
    public bool IsManufacturerViewModeActive { get; set; }

    /// <summary>
    /// If this is true, offline oscillograms will be loaded immediately, without asking the user for confirmation.
    /// </summary>
    public bool IsOscillogramAutoLoadActive
    {
      get
      {
        // An unknown context counts as false.
        bool returnValue = false;
        int key = ContextObject?.GetHashCode() ?? 0;
        if (IsOscillogramAutoLoadActiveTable.ContainsKey(key))
          returnValue = IsOscillogramAutoLoadActiveTable[key];

        return returnValue;
      }
      set
      {
        bool oldValue = false;
        int key = ContextObject?.GetHashCode() ?? 0;
        if (IsOscillogramAutoLoadActiveTable.ContainsKey(key))
          oldValue = IsOscillogramAutoLoadActiveTable[key];

        if (value == oldValue)
          return;

        // An existing key is removed and added again, which replaces the stored value.
        // PropertyChanged is raised only when the value really changes.
        if (IsOscillogramAutoLoadActiveTable.ContainsKey(key))
          IsOscillogramAutoLoadActiveTable.Remove(key);

        IsOscillogramAutoLoadActiveTable.Add(key, value);

        OnPropertyChanged("IsOscillogramAutoLoadActive");
      }
    }

    /// <summary>
    /// If this is true, the oscilloscope reader of the editor is loaded, it will be recording automatically if the program starts.
    /// </summary>
    public bool IsAutoStartRecordingActive
    {
      get { return _isAutoStartRecordingActive; }
      set
      {
        if (value == _isAutoStartRecordingActive)
          return;

        _isAutoStartRecordingActive = value;
        OnPropertyChanged("IsAutoStartRecordingActive");
      }
    }

    /// <summary>
    /// This is true, if bit field parameters (like Fct_Op_Status) should be treated as signal sources.
    /// </summary>
    public bool IsBitFieldParameterActive
    {
      get { return false; }
    }

    /// <summary>
    /// The oscilloscope control will be set to GUI active if this is true. It is a flag, which can be read by a view or presenter of the editor to determine if GUI work should be done.
    /// </summary>
    public bool IsGuiActive { get; set; }

    /// <summary>
    /// Symbolic address resolving will be used if this is true.
    /// </summary>
    public bool IsSymbolicResolvingPreferred
    {
      get { return false; }
    }

    /// <summary>
    /// Name of the target platform like "Tool 8400".
    /// </summary>
    public string TargetPlatformName
    {
      get { return "D8400"; }
    }

    /// <summary>
    /// if this is true, the view will only allow to set the draw style to stepped curve.
    /// </summary>
    public bool IsSteppedCurveDrawStyleOnlyActive
    {
      get { return false; }
    }
    #endregion

    #region public methods
    /// <summary>
    /// Cleans up this instance.
    /// </summary>
    public void Cleanup()
    {
      // The getters create the view and device facade if they do not exist yet, so these calls
      // always run on an instance. Fields are nulled only after their own cleanup calls.
      OscilloscopeControl?.CleanUp();
      DeviceFacade?.Cleanup();
      _numbersets?.Clear();
      _autoScaler?.CleanUp();
      _autoScaler = null;
      _deviceFacade = null;
      _oscilloscopeView = null;
      ContextObject = null;
      // Removes all subscribers so they are no longer referenced from this instance.
      PropertyChanged = null;
    }

    /// <summary>
    /// Sets the device source zero.
    /// </summary>
    /// <param name="oscillogram">The created oscillogram.</param>
    public void SetAllToZero(IOscillogram oscillogram)
    {
      _autoScaler?.SetAllToZero(oscillogram);
    }

    /// <summary>
    /// Automatic scales the device sources.
    /// </summary>
    /// <param name="oscillogram">The created oscillogram.</param>
    public void AutoScale(IOscillogram oscillogram)
    {
      _autoScaler?.AutoScale(oscillogram);
    }

    /// <summary>
    /// Imports the oscillogram settings (online oscillogram only).
    /// </summary>
    /// <param name="archivedOscillogram">archived oscillogram.</param>
    public void ImportOscillogramSettings(IArchivedOscillogram archivedOscillogram)
    {
      if (archivedOscillogram == null)
        return;

      // Settings go only into the online oscillogram on the toolbar. If there is none, or the
      // archived oscillogram is null, nothing changes.
      var onlineOscillogram = OscilloscopeControl.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
      if (onlineOscillogram == null)
        return;

      ISignalSourceCollection applicationVariables = DeviceFacade.GetSignalSourceCollection(ApplicationVariablesCollectionName);
      ISignalSourceCollection motorControlVariables = DeviceFacade.GetSignalSourceCollection(MotorControlVariablesCollectionName);

      onlineOscillogram.SampleRate = archivedOscillogram.SampleRate;
      onlineOscillogram.TimeBase = archivedOscillogram.TimeBase;
      onlineOscillogram.Comments = string.Empty;
      onlineOscillogram.Position = 0.0;

      for (var number = 0; number < archivedOscillogram.Channels.Count(); number++)
      {
        // Only min(archived, online) channels are copied. For example, 8 archived channels into 4
        // online ones copies channels 0 to 3.
        if (number >= onlineOscillogram.Channels.Count())
          break;
        if (number >= archivedOscillogram.Channels.Count())
          break;

        ISignalSource signalSource = archivedOscillogram.Channels[number].SignalSource;
        if (signalSource != null && !(signalSource is IVirtualSignalSource))
        {
          // Check if source is valid for online oscilloscope
          if ((applicationVariables[signalSource.Address] ?? motorControlVariables[signalSource.Address]) == null)
            signalSource = null;
        }

        // The cloned source is what the online channel gets, so later edits on the live side are
        // not made to the archived source object.
        signalSource = signalSource?.Clone();
        onlineOscillogram.Channels[number].SignalSource = signalSource;
        onlineOscillogram.Channels[number].Color = archivedOscillogram.Channels[number].Color;
        onlineOscillogram.Channels[number].IsInverted = archivedOscillogram.Channels[number].IsInverted;
        onlineOscillogram.Channels[number].Div = archivedOscillogram.Channels[number].Div;
        onlineOscillogram.Channels[number].Offset = archivedOscillogram.Channels[number].Offset;
        onlineOscillogram.Channels[number].Position = archivedOscillogram.Channels[number].Position;
        onlineOscillogram.Channels[number].IsAutoScaled = archivedOscillogram.Channels[number].IsAutoScaled;
        onlineOscillogram.Channels[number].IsVisible = archivedOscillogram.Channels[number].IsVisible;
        onlineOscillogram.Channels[number].SignalSource = signalSource;
      }

      // if there are mathematical sources, assign correct channel references
      foreach (IChannel channel in onlineOscillogram.Channels)
      {
        var mathematicalSource = channel.SignalSource as IMathSignalSource;
        if (mathematicalSource != null)
        {
          if(mathematicalSource.ChannelA != null)
            mathematicalSource.ChannelA = onlineOscillogram.Channels[mathematicalSource.ChannelA.Number];
          if (mathematicalSource.ChannelB != null)
            mathematicalSource.ChannelB = onlineOscillogram.Channels[mathematicalSource.ChannelB.Number];
          mathematicalSource.ParentChannel = channel;
        }
      }

      // TriggerIndex -1 is applied to the trigger clone, and the trigger channel is pointed at the
      // online channel with the same number.
      onlineOscillogram.Trigger = archivedOscillogram.Trigger.Clone();
      onlineOscillogram.Trigger.TriggerIndex = -1;
      var channelTrigger = onlineOscillogram.Trigger as IChannelTrigger;
      if (channelTrigger != null && channelTrigger.TriggerChannel != null)
      {
        channelTrigger.TriggerChannel = onlineOscillogram.Channels[channelTrigger.TriggerChannel.Number];
      }

      // The imported state becomes the backed-up setup before the oscillogram is flagged as
      // changed by the user.
      onlineOscillogram.BackupSetup();
      onlineOscillogram.IsChangedByUser = true;
    }
    #endregion
    #region INotifyPropertyChanged Members
    /// <summary>
    /// Event that is launched if a property was changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
  }
}
