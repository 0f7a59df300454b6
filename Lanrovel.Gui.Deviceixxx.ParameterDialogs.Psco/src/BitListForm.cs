using System;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
  public partial class BitListForm : Form, IParameterEditor, IParameterSubscriber, Lanrovel.Model.ParameterGuiManager.IParameterEditor
  {
    /// <summary>
    /// Must be set before Initialize, which reads it.
    /// </summary>
    private bool isReadonly;
    private IParameterManager parameterManager;

    public BitListForm()
    {
      InitializeComponent();
    }

    #region Properties
    public bool IsReadOnly
    {
      get
      {
        return isReadonly;
      }
      set
      {
        isReadonly = value;
      }
    }

    /// <summary>
    /// Service for manipulating with parameters.
    /// </summary>
    [Dependency]
    [System.ComponentModel.Browsable(false)]
    public IParameterManager ParameterManager
    {
      get
      {
        // Services are injected lazily on first access.
        if (parameterManager == null)
        {
          SystemManager.InjectServices(this);
        }
        return parameterManager;
      }
      set
      {
        parameterManager = value;
      }
    }
    #endregion Properties

    #region Member functions
    /// <param name="parameter"> Parameter to be edited. </param>
    /// <param name="parameterValue"> Parameter value instance, which is used as template to create a new parameter value. </param>
    /// <param name="initialValue"> Initial parameter value. </param>
    public void Initialize(IParameter parameter, IParameter parameterValue, IParameterValue initialValue)
    {
      EditedParameter = parameter;
      // No pending edit yet, so Notify passes device and repository values to the child controls.
      EditedParameterValue = null;

      bitListControl.Initialize(parameter, parameterValue, initialValue);
      valueDec.Initialize(parameter, parameterValue, initialValue);
      valueHex.Initialize(parameter, parameterValue, initialValue);

      Text = parameter.FullName;

      if (IsReadOnly)
      {
        FormLayout.InitializeCloseDialog(this);
        // Set after bitListControl.Initialize, which recomputes read-only from the parameter and
        // would otherwise override this.
        bitListControl.IsReadOnly = isReadonly;
        valueDec.EditMode = EditMode.ActivatedNoEdit;
        valueHex.EditMode = EditMode.ActivatedNoEdit;
      }
      else if ((parameter.Attributes & ParameterAttributes.Online) == ParameterAttributes.Online)
      {
        // Only Online parameters get Apply and OK. Offline parameters and read-only mode get a
        // close-only dialog.
        FormLayout.InitializeApplyOkCancelDialog(this, ApplyButtonClicked);
      }
      else
      {
        FormLayout.InitializeCloseDialog(this);
      }

      // Subscribes only after the child controls are initialized, so the first notification finds
      // them ready. Unsubscribed in BitListForm_FormClosed.
      ParameterManager.Subscribe(this, parameterValue);
    }

    /// <summary>
    /// Contains (unconfirmed) changes of value in parameter.
    /// </summary>
    public IParameterValue EditedParameterValue { get; private set; }

    /// <summary>
    /// Contains (unconfirmed) parameter to be edited.
    /// </summary>
    public IParameter EditedParameter { get; private set; }

    /// <summary>
    /// Result notification implementation instance
    /// </summary>
    public IParameterResultNotification ParameterResultNotification { get; set; }

    /// <summary>
    /// Notify parameter changes
    /// </summary>
    /// <param name="parameterResult"> Parameter change notification related to some parameter value(s). </param>
    public void Notify(IParameterResult parameterResult)
    {
      // Once the user has edited a value, notifications are ignored so they cannot overwrite the
      // pending edit. The value stays set after Apply.
      if (EditedParameterValue != null)
      {
        return;
      }

      bitListControl.Notify(parameterResult);
      valueDec.Notify(parameterResult);
      valueHex.Notify(parameterResult);
    }

    /// <summary>
    /// Apply edited value.
    /// </summary>
    private void ApplyButtonClicked(object sender, EventArgs e)
    {
      // With no edit, nothing is written, including on OK.
      if (EditedParameterValue == null)
      {
        return;
      }

      if (ParameterResultNotification != null)
      {
        // An asynchronous write is used when a notification target exists; otherwise the write is
        // synchronous.
        ParameterManager.StartWrite(ParameterResultNotification, EditedParameterValue);
      }
      else
      {
        ParameterManager.Write(EditedParameterValue);
      }

      // Only the text boxes are reinitialized with the written value. The bit list keeps its
      // state.
      valueDec.Initialize(EditedParameter, EditedParameterValue.Parameter, EditedParameterValue);
      valueHex.Initialize(EditedParameter, EditedParameterValue.Parameter, EditedParameterValue);
    }

    private void BitListForm_FormClosed(object sender, FormClosedEventArgs e)
    {
      ParameterManager.Unsubscribe(this);
      // Closing with OK writes the pending edit, the same as Apply.
      if (DialogResult == DialogResult.OK)
      {
        ApplyButtonClicked(null, e); // write a value
      }
    }
    #region User interface
    /// <summary>
    /// Forwards current changes. Synchronizes current values in bitListControl, valueDec, valueHex controls.
    /// </summary>
    private void valueDec_TextChanged(object sender, EventArgs e)
    {
      // Setting ParameterValue on the other controls raises their change events. The lock stops
      // them from feeding back, for example dec sets hex, and hex's TextChanged then returns here
      // without acting.
      if (eventsLocked)
      {
        return;
      }
      eventsLocked = true;

      EditedParameterValue = valueDec.ParameterValue;
      bitListControl.ParameterValue = EditedParameterValue;
      valueHex.ParameterValue = EditedParameterValue;

      eventsLocked = false;
    }

    /// <summary>
    /// Forwards current changes. Synchronizes current values in bitListControl, valueDec, valueHex controls.
    /// </summary>
    private void valueHex_TextChanged(object sender, EventArgs e)
    {
      if (eventsLocked)
      {
        return;
      }
      eventsLocked = true;

      EditedParameterValue = valueHex.ParameterValue;
      bitListControl.ParameterValue = EditedParameterValue;
      valueDec.ParameterValue = EditedParameterValue;

      eventsLocked = false;
    }

    /// <summary>
    /// Forwards current changes. Synchronizes current values in bitListControl, valueDec, valueHex controls.
    /// </summary>
    private void bitListControl_ValueChanged(object sender, EventArgs e)
    {
      if (eventsLocked)
      {
        return;
      }
      eventsLocked = true;

      EditedParameterValue = bitListControl.ParameterValue;
      valueDec.ParameterValue = EditedParameterValue;
      valueHex.ParameterValue = EditedParameterValue;

      eventsLocked = false;
    }
    #endregion User interface

    private bool eventsLocked;
    #endregion Member functions

    #region IParameterEditor Member

    DialogResult IParameterEditor.ShowDialog(IWin32Window owner)
    {
      return ShowDialog(owner);
    }

    void Lanrovel.Model.ParameterGuiManager.IParameterEditor.Initialize(IParameter parameter, IParameterValue initialValue)
    {
      Initialize(parameter, parameter, initialValue);
    }
    #endregion
  }
}
