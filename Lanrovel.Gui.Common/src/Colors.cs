using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Common
{
    /// <summary>
    ///     Colors that are used within the Inverter Commissioning Studio (ICS)
    /// </summary>
    public static class Colors
    {
        /// <summary>
        /// Colour that is used if value read was incorrect
        /// </summary>
        public static Color ReadError
        {
            // ReadError, WriteError, DriveFault and EditInvalid all return Color.Red, so code
            // cannot tell these states apart by comparing colours.
            get{ return Color.Red; }
        }

        /// <summary>
        /// Colour that is used if value sent to the device was incorrect
        /// </summary>
        public static Color WriteError
        {
            get { return Color.Red; }
        }

        /// <summary>
        /// Background-colour used for editable parameters in the device mode
        /// </summary>
        public static Color DeviceValue
        {
            get { return Color.Yellow; }
        }

        /// <summary>
        /// Background-colour used for the parameter DriveFault in the view "Status indications > "
        /// </summary>
        public static Color DriveFault
        {
            get { return Color.Red; }
        }


        /// <summary>
        /// Background-colour used for readonly parameters in the device mode
        /// </summary>
        public static Color DeviceReadOnlyValue
        {
            get { return Color.Khaki; }
        }

        /// <summary>
        /// Background-colour used for editable parameters in the offline mode
        /// </summary>
        public static Color OfflineValue
        {
            get { return Color.White; }
        }

        /// <summary>
        /// Background-colour used for readonly parameters in the offline mode
        /// </summary>
        public static Color OfflineReadOnlyValue
        {
            // SystemColors.Control follows the Windows colour scheme, unlike the fixed colours
            // around it.
            get { return SystemColors.Control; }
        }

        
        /// <summary>
        /// Colour that is used for input setting errors
        /// </summary>
        public static Color EditInvalid
        {
            get { return Color.Red; }
        }

        /// <summary>
        /// Colour that is used for changes that were not yet downloaded
        /// </summary>
        public static Color EditChanged
        {
            get { return Color.Blue; }
        }

        /// <summary>
        /// Colour used for states like digital inputs or motor tab indicating that something is OFF or disabled
        /// </summary>
        public static Color StateDisabled
        {
            // FromArgb with three arguments gives a fully opaque colour from the red, green and
            // blue components.
            get { return Color.FromArgb(255, 165, 0); }
        }

        /// <summary>
        /// Colour used for states like digital inputs or motor tab indicating that something is ON or enabled
        /// </summary>
        public static Color StateEnabled
        {
            get { return Color.FromArgb(0, 255, 0); }
        }

        /// <summary>
        ///  STOConstOut is set /active
        /// </summary>

        public static Color STOActive
        {
            get { return Color.Yellow; }
        }

        /// <summary>
        /// Yellow colour that is used on wizard pages.
        /// </summary>
        public static Color PanelBoxBackground
        {
            get { return Color.FromArgb(241, 239, 226); }
        }

        /// <summary>
        /// Line colour used together with <see cref="PanelBoxBackground"/>.
        /// </summary>
        public static Color PanelBoxLine
        {
            get { return Color.Gray; }
        }

        /// <summary>
        /// Green color which is used for filter buttons when there is an active filter.
        /// </summary>
        public static Color FilterActiveColor
        {
            get { return Color.FromArgb(223, 255, 201); }
        }

        /// <summary>
        /// Background color used for progress bars.
        /// </summary>
        public static Color ProgressBackground 
        {
            // Follows the Windows highlight colour, so it changes with the user's colour scheme.
            get { return SystemColors.Highlight; }
        }

        /// <summary>
        ///     Sets the background-color of the provided control regarding the provided ParameterResult
        ///     The edit mode will be Automatic, i.e. the access rights of the parameter will determine the
        ///     color.
        /// </summary>
        /// <param name="control">The control whos BackColor-Property will be set</param>
        /// <param name="parameterResult">The parameter read or written from/to the device</param>
        public static void SetbackColor(Control control, IParameterResult parameterResult)
        {
            // Passes EditMode.Auto, so the write access in the parameter attributes decides
            // between the editable and read-only colours.
            SetbackColor(control, parameterResult, EditMode.Auto);
        }

        /// <summary>
        ///     Sets the background-color of the provided control regarding the provided ParameterResult
        /// </summary>
        /// <param name="control">The control whos BackColor-Property will be set</param>
        /// <param name="parameterResult">The parameter read or written from/to the device</param>
        /// <param name="editMode">Determines whether the parameter will be displayed as editable in the device-mode.</param>
        public static void SetbackColor(Control control, IParameterResult parameterResult, EditMode editMode)
        {
            // A null result leaves the control's current BackColor untouched. The control is used
            // only after this check, so it must be non-null whenever a result is passed.
            if (parameterResult == null)
            {
                return;
            }
            // An error takes precedence over edit mode and data source. Read and write failures
            // both show ReadError here.
            if (parameterResult.HasError)
            {
                control.BackColor = ReadError;
            }
            else
            {
                // Only ReadWrite forces the editable colours. Auto defers to the parameter's write
                // access, and every other mode is shown as read-only.
                bool editable = (editMode == EditMode.ReadWrite);
                if (editMode == EditMode.Auto)
                {
                    editable = parameterResult.Parameter.Attributes.HasWriteAccess();
                }
                if (editable)
                {
                    // Only the Offline source picks the offline colours; any other data source
                    // gets the device colours.
                    if (parameterResult.DataSource == ParameterValueDataSource.Offline)
                    {
                        control.BackColor = OfflineValue;
                    }
                    else
                    {
                        control.BackColor = DeviceValue;
                    }
                }
                else  //readonly
                {
                    if (parameterResult.DataSource == ParameterValueDataSource.Offline)
                    {
                        control.BackColor = OfflineReadOnlyValue;
                    }
                    else
                    {
                        control.BackColor = DeviceReadOnlyValue;
                    }
                }
            }
        }
    }
}
