/*
 * Gives a dialog an axis number and lets controls placed inside it rewrite their targets for that
 * axis. Initialize takes the axis from an ApplicationDialogDescription, and any other description
 * gives 0. ApplicationLinkLabel and ApplicationParameterControl walk up their Parent chain to the
 * nearest IApplicationDialog at runtime. The link label appends that dialog's axis to its target.
 * The parameter control maps its index through the dialog's GetAxisDependentIndex, which uses the
 * device's index-calculation strategy when one is registered. In the designer, both controls
 * return their stored value unchanged.
 */
using System;
using System.ComponentModel;
using Engineering.ComponentModel.FunctionStrategies;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.ApplicationDialogs
{
  public class ApplicationDialogBase : ParameterDialogBase, IApplicationDialog
  {
    public override void Initialize ( Model.Device.IDevice device, IParameterDialogDescription description, IParameterDialogContainer container )
    {
      var dialogDescription = description as ApplicationDialogDescription;
      if ( dialogDescription != null )
      {
        AxisNumber = dialogDescription.AxisNumber;
      }
      else
      {
        AxisNumber = 0;
      }
      base.Initialize ( device, description, container );
    }

    public int AxisNumber { get; set; }

    public int GetAxisDependentIndex ( int index )
    {
      // Without a strategy for the current Device the index passes through unchanged, e.g. index
      // 100 stays 100 whatever AxisNumber is.
      var strategy = SystemManager.FunctionStrategyManager.GetFunctionStrategy<IApplicationIndexCalculationFunctionExtension> ( Device );

      if ( strategy != null )
      {
        return strategy.ApplicationIndexCalculation ( index, AxisNumber );
      }
      else
      {
        return index;
      }
    }
  }

  public class ApplicationDialogDescription : ParameterDialogDescription, IApplicationDialogDescription
  {
    public ApplicationDialogDescription ( string id, string displayName, Type parameterDialogType, System.Collections.Generic.IEnumerable<ParameterDialogDescription> subElements, int axisNumber = 0 )
      : base ( id, displayName, parameterDialogType, subElements, true )
    {
      AxisNumber = axisNumber;
    }

    public int AxisNumber { get; set; }
  }

  public class ApplicationLinkLabel : System.Windows.Forms.LinkLabel
  {
    private string linkTarget;

    [Category ( "Behavior" )]
    [DefaultValue ( false )]
    public bool IsAxisLink { get; set; }

    [Category ( "Behavior" )]
    public string LinkTarget
    {
      get
      {
        // In the designer the raw target is returned, so the designer shows and stores the
        // unsuffixed value.
        if ( LicenseManager.UsageMode == LicenseUsageMode.Designtime )
        {
          return linkTarget;
        }

        if ( IsAxisLink )
        {
          // The axis is appended as text, e.g. target "Axis" inside a dialog on axis 2 gives
          // "Axis2"; a result of -1 means no ancestor dialog, and the target stays unsuffixed.
          var axisNumber = AxisNumber ( Parent );
          if ( axisNumber >= 0 )
          {
            return $"{linkTarget}{axisNumber}";
          }
        }

        return linkTarget;
      }
      set
      {
        linkTarget = value;
      }
    }

    /// <summary>
    /// Recurses up the Parent chain to the nearest IApplicationDialog and returns its AxisNumber,
    /// or -1 once the chain ends without one.
    /// </summary>
    private int AxisNumber ( System.Windows.Forms.Control parentControl )
    {
      if ( parentControl == null )
      {
        return -1;
      }

      if ( parentControl is IApplicationDialog )
      {
        return ( parentControl as IApplicationDialog ).AxisNumber;
      }

      return AxisNumber ( parentControl.Parent );
    }
  }

  public class ApplicationParameterControl : ParameterControl
  {
    string parameterId;

    [Category ( "Behavior" )]
    [DefaultValue ( false )]
    [Browsable ( true )]
    public bool IsAxisParameter { get; set; }

    public override string ParameterId
    {
      get
      {
        if ( LicenseManager.UsageMode == LicenseUsageMode.Designtime )
        {
          return parameterId;
        }

        if ( IsAxisParameter )
        {
          // Only ids that parse to an IndexId are rewritten; a failed parse or any other id kind
          // falls through to the stored string.
          Model.Parameter.ParameterId id = ParameterMonitorComponent.ParseParameterId ( parameterId, 0 );
          if ( id != null )
          {
            IndexId indexId = id as IndexId;
            if ( indexId != null )
            {
              // The index is mapped by the nearest dialog while the sub-index is kept, and the
              // result is rebuilt as "I" followed by the new IdString.
              int axisDependentIndex = GetAxisDependentIndex ( indexId.Index, Parent );
              return "I" + new IndexId ( axisDependentIndex, indexId.SubIndex ).IdString;
            }
          }
        }

        return parameterId;
      }
      set
      {
        parameterId = value;
      }
    }

    /// <summary>
    /// Same parent walk as in ApplicationLinkLabel, but the dialog found does the index mapping,
    /// and -1 comes back when none is found.
    /// </summary>
    private int GetAxisDependentIndex ( int index, System.Windows.Forms.Control parentControl )
    {
      if ( parentControl == null )
      {
        return -1;
      }

      IApplicationDialog appDialog = parentControl as IApplicationDialog;

      if ( appDialog != null )
      {
        return appDialog.GetAxisDependentIndex ( index );
      }

      return GetAxisDependentIndex ( index, parentControl.Parent );
    }
  }
}
