using System;
using System.Windows.Forms;
using System.Globalization;
using Lanrovel.Engineering;
using Lanrovel.Services.Parameter;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Gui.SignalflowToolbox;
using System.Diagnostics.CodeAnalysis;

namespace Lanrovel.AddIn.I700ControllerSettings
{
    /// <summary>
    /// Manager for all i700 controller settings dialogs
    /// </summary>
    public static class ControllerSettingsManager
    {
        /// <summary>
        /// Changes the tool tips of the online controls.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="device">The device</param>
        /// <param name="offset">the offset</param>
        public static void ChangeToolTipsOnlineControls(Control control, IDevice device, int offset)
        {
            // With no parameter manager the lines keep their current hints.
            var parameterManager = SystemManager.GetService<IParameterManager>();
            if (parameterManager == null)
                return;

            ChangeToolTipsOnlineControls(control, parameterManager, device, offset);
        }

        /// <summary>
        /// Changes the tool tips of the online controls.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="parameterManager">The parameter manager.</param>
        /// <param name="device">The device.</param>
        /// <param name="offset">The offset.</param>
        private static void ChangeToolTipsOnlineControls(Control control, IParameterManager parameterManager, IDevice device, int offset)
        {
            // Walks the control tree depth-first. Each LineControl gets its hint, and any other
            // control is searched for nested lines.
            if ((control == null) || (control.Controls.Count == 0))
            {
                return;
            }
            for (int i = 0; i < control.Controls.Count; i++)
            {
                if (control.Controls[i] is LineControl)
                {
                    // Errors are caught for each line, so one bad parameter ID or lookup only
                    // loses that line's hint.
                    try
                    {
                        var lineControl = (LineControl)control.Controls[i];
                        IndexId indexId;
                        if (PrepareIndexId(lineControl, offset, out indexId))
                        {
                            if (indexId == null)
                                continue;

                            IParameter result = parameterManager.GetParameter(device, indexId);

                            // The hint shows the shifted ID, so axis 2 lines name the index
                            // actually read.
                            lineControl.HintText = indexId.IdString + " " + result.DisplayName;
                        }
                    }
                    catch (Exception ex)
                    {
                        ITracing trace = SystemManager.GetTracing(typeof (ControllerSettingsManager));
                        trace.Error(ex.Message, ex);
                    }
                }
                else
                {
                    // Children of a LineControl are not searched.
                    ChangeToolTipsOnlineControls(control.Controls[i], parameterManager, device, offset);
                }
            }
        }

        /// <summary>
        /// Prepares for online controls the indexId.
        /// </summary>
        /// <param name="lineControl">The line control.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="indexId">The out index id.</param>
        /// <returns>True if the specified IndexId initialize correctly.</returns>
        private static bool PrepareIndexId(LineControl lineControl, int offset, out IndexId indexId)
        {
            indexId = null;
            // A line that already has a hint is skipped, so running this again never adds the
            // offset twice.
            if(( lineControl == null ) || (!string.IsNullOrEmpty( lineControl.HintText )) || (string.IsNullOrEmpty( lineControl.ParameterId)) )
            {
                return false;
            }
            try
            {
                // The leading 'I' gives an empty first element. "I2C00:3" splits to "", "2C00",
                // "3", so the index is element 1 and the subindex is element 2.
                string[] parIdArray = lineControl.ParameterId.Split( new char[] { 'I', ':' } );
                // Accepts "0x2C00" as well as "2C00"; the prefix is removed after lower-casing.
                string index = parIdArray[1].ToLowerInvariant().Replace( "0x", "" );
                // Index is hex and subindex is decimal. With offset 2048, "I2C00:3" gives
                // IndexId(0x3400, 3).
                int idx = Int32.Parse( index, NumberStyles.HexNumber, CultureInfo.InvariantCulture );
                int sx = 0;
                if (parIdArray.Length > 2)
                {
                    // Without a ':' part the subindex stays 0.
                    sx = Int32.Parse( parIdArray[2], CultureInfo.InvariantCulture );
                }

                indexId = new IndexId( idx + offset, sx );
            }
            catch
            {
                var trace = SystemManager.GetTracing( typeof( ControllerSettingsManager ) );
                trace.Error( lineControl.Name + ": could not add offset at " + lineControl.ParameterId);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Displays the control in a new dialog. The specified offset is added to the indexes.
        /// </summary>
        /// <param name="symbolControl">The symbol control.</param>
        /// <param name="ctrl">The control.</param>       
        /// <param name="device">The device.</param>
        /// <param name="offset">The index offset</param>
        /// <param name="motorControlMode">The motor control mode.</param>
        public static void SymbolControlClick(SymbolControl symbolControl, Control ctrl, IDevice device, int offset, int motorControlMode)
        {
            try
            {
                if (( symbolControl == null ) || (ctrl == null) || ( device == null ))
                {
                    var trace = SystemManager.GetTracing( typeof( ControllerSettingsManager ) );
                    trace.Warn("Not all controls have instances  or device is null!");
                    return;
                }
                II700Control i700Ctrl =  ctrl as II700Control;
                if (i700Ctrl != null)
                {
                    // The detail control is initialized for this axis and motor control mode
                    // before the dialog hosts it and sizes itself to it.
                    i700Ctrl.Initialize( device, offset, motorControlMode);
                }

                var symbolMainForm = new SymbolMainForm();
                symbolMainForm.Initialize(symbolControl, ctrl);

                // These are set after Initialize, which makes the form Sizable, so the dialog ends
                // up fixed size.
                symbolMainForm.SizeGripStyle = SizeGripStyle.Hide;
                symbolMainForm.FormBorderStyle = FormBorderStyle.FixedDialog;
                // Modal; returns only after the dialog is closed.
                symbolMainForm.ShowDialog( symbolControl.ParentForm );
            }
            catch (Exception ex)
            {
                var trace = SystemManager.GetTracing( typeof( ControllerSettingsManager ) );
                trace.Exception("Could not open new dialog, control not created ", ex);
            }
        }
        
    }
}
