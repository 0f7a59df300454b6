/*
 * Fills a grid cell with the unit label for an analog channel by mapping the parameter's raw value
 * to a unit text. UpdateCell chooses between the stored error text, the mapped unit and the null
 * marker, and GetValueString does the mapping.
 */
namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
  using System;
  using System.Windows.Forms;
  using Lanrovel.Model.Parameter;

  class AnalogChannelUnitGridValueProvider : BaseGridValueProvider
  {
    public AnalogChannelUnitGridValueProvider(DataGridViewCell cell, IParameterValue parameter)
      : base(cell,parameter)
    {
    }

    /// <summary>
    /// An error takes precedence over any value, and every branch ends with the offline read-only
    /// background, so the cell colour never reflects online state.
    /// </summary>
    public override void UpdateCell()
    {
      if (this.HasError)
      {
        this.Cell.Value = this.lastErrorText;
      }
      else if (this.ParameterValue != null)
      {
        this.Cell.Value = this.GetValueString(ParameterValue);
      }
      else
      {
        // With no parameter value this shows the literal text "null", the same as a value whose
        // Value is null.
        this.Cell.Value = GetValueString(null);
      }

      this.Cell.Style.BackColor = ModuleGridControl.OfflineReadonlyBackColor;
    }

    protected override string GetValueString(IParameterValue parameterValue)
    {
      if (parameterValue == null || parameterValue.Value == null)
      {
        return "null";
      }
      try
      {
        // Matching is on the value's string form, so a numeric 48 and the string "48" both give
        // "mA", and 200 gives "°C".
        switch (parameterValue.Value.ToString())
        {
          case "16":
          case "32":
            return "V";
          case "48":
          case "49":
          case "64":
          case "65":
            return "mA";
          case "80":
          case "81":
          case "82":
          case "83":
          case "88":
          case "89":
          case "90":
          case "91":
          case "96":
          case "97":
          case "98":
          case "99":
          case "176":
          case "177":
          case "178":
          case "179":
          case "180":
          case "181":
          case "182":
          case "183":
          case "184":
          case "185":
          case "192":
          case "193":
          case "194":
          case "195":
          case "196":
          case "197":
          case "198":
          case "199":
          case "200":
          case "201":
            return "°C";
          case "112":
          case "113":
          case "114":
          case "115":
          case "128":
          case "129":
          case "130":
          case "144":
          case "145":
          case "146":
          case "160":
          case "161":
          case "162":
            return "Ohm";
          // Any unlisted value leaves the unit cell blank instead of showing an error.
          default: //no unit available.
            return "";
        }
      }
      catch (Exception e)
      {
        // A failing ToString is traced and then shown like a missing value.
        Tracing.Exception(e);
        return "null";
      }
    }
  }
}
