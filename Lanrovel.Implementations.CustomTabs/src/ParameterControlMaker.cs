/*
 * Builds one parameter control for a configured element through the preparation steps of the base
 * maker. The element's parameter holds two items. Their element names mark them as an index and
 * subindex pair; in every other case they are treated as a code and subcode pair. From these items
 * the maker forms a textual parameter ID for the control and, separately, looks the parameter up
 * through the code or index parameter manager to choose a layout. The final step attaches the
 * shared monitor component, which LayoutControl later initializes and starts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.CustomTabs;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Implementations.CustomTabs
{
    class ParameterControlMaker : UIElementMaker
    {
        #region Members

        /// <summary>
        /// Instance of the ParameterMonitorComponent.
        /// </summary>
        private ParameterMonitorComponent parameterMonitorComponent;

        /// <summary>
        /// Instance of the ICodeParameterManager.
        /// </summary>
        private ICodeParameterManager codeParameterManager;
        
        /// <summary>
        /// Instance of the IIndexParameterManager.
        /// </summary>
        private IIndexParameterManager indexParameterManager;

        /// <summary>
        /// Instance of the device to which this parameter control belongs.
        /// </summary>
        private IDevice device;

        /// <summary>
        /// Instance of the ITracing interface.
        /// </summary>
        private readonly ITracing tracing;

        /// <summary>
        /// Portion of the parameter ID where code/index number are expected.
        /// </summary>
        private const int codeOrIndexPostion = 0;

        /// <summary>
        /// Portion of the parameter ID where subcode/subindex are expected.
        /// </summary>
        private const int subCodeOrSubIndexPostion = 1;

        #endregion

        #region Construction
        
        /// <summary>
        /// Passes true to the base so that MiscStep runs. The managers and tracing are only fetched
        /// when the system manager is initialized, and stay null otherwise.
        /// </summary>
        public ParameterControlMaker(CustomTabUIElement uiElement, ParameterMonitorComponent pmc, IDevice device)
            : base(uiElement, true)
        {
            this.parameterMonitorComponent = pmc;
            this.device = device;

            if (SystemManager.IsInitialized)
            {            
                this.codeParameterManager = SystemManager.GetService<ICodeParameterManager>();
                this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();
                this.tracing = SystemManager.GetTracing(this);
            }
        }
        
        #endregion

        #region Private Methods

        /// <summary>
        /// Prepares a parameter ID from the given Code or Index parameter.
        /// </summary>
        /// <example>
        /// Parameter ID is in the form of 
        /// ParaID:Arrayindex
        /// Examples: C12:0, I0x007323:0 etc.
        /// </example>
        /// <param name="parameter">Parameter that contains either code or index parameter.</param>
        /// <returns>The parameter ID.</returns>
        private static string GetParameterID(CustomTabUIElementParameter parameter)
        {
            // For example, code 12 with subcode 0 gives C12:0. Index text 29475 with subindex 0
            // becomes I0x7323:0 through GetIndexHexValue, while index text 0x007323 is kept as
            // written and gives I0x007323:0.
            string type = string.Empty;
            string parameterNumber = string.Empty;
            int subIndex;

            // A missing parameter yields an empty ID instead of throwing.
            if (parameter == null)
            {
                return string.Empty;
            }

            try
            {
                if (IsIndexParameter(parameter))
                {
                    type = "I";
                    parameterNumber = GetIndexHexValue(parameter.Items[codeOrIndexPostion]);
                    // The subindex item is cast directly to int, so an item of another type throws
                    // InvalidCastException, which SetParameter catches and traces.
                    subIndex = (int)parameter.Items[subCodeOrSubIndexPostion];
                }
                else
                {
                    type = "C";
                    // Code numbers are written in decimal, as given.
                    parameterNumber = parameter.Items[codeOrIndexPostion].ToString();
                    subIndex = (int)parameter.Items[subCodeOrSubIndexPostion];
                }
            }
            catch
            {
                throw;
            }
            return String.Format(CultureInfo.InvariantCulture, "{0}{1}:{2}", type, parameterNumber, subIndex);
        }
        
        /// <summary>
        /// Returns null for a non-string index, and the format in GetParameterID writes that null
        /// as nothing, giving an ID such as I:0.
        /// </summary>
        private static string GetIndexHexValue(object index)
        {
            string name = index as string;
            if (name == null)
            {
                return null;
            }
            
            string hexValue = string.Empty;
            try
            {
                // Check whether index started with 0x, if not then convert index to hex.
                if (!(name.ToLower(CultureInfo.InvariantCulture).StartsWith("0x", StringComparison.OrdinalIgnoreCase)))
                {
                    // Decimal text is converted to upper-case hex without padding, so 29475
                    // becomes 0x7323. Text that is not a valid Int32 throws FormatException or
                    // OverflowException to the caller.
                    int intIndex = Convert.ToInt32(name, CultureInfo.InvariantCulture);
                    hexValue = String.Format(CultureInfo.InvariantCulture, "0x{0}", intIndex.ToString("X", CultureInfo.InvariantCulture));
                }
                else
                {
                    // Text that already starts with 0x, in either case, is returned unchanged, so
                    // its leading zeros are kept.
                    hexValue = name;
                }
            }
            catch
            {
                throw;
            }
            return hexValue;
        }

        /// <summary>
        /// Chooses layout options from the type of the parameter's option. A bit field gets base
        /// metrics plus height stretch, an allowed-value list gets base metrics alone, and any
        /// other option leaves the control's layout as it is.
        /// </summary>
        private void ApplyLanrovelLayout(ParameterControl c)
        {
            IParameter parameter = GetParameter(UIElement.Parameter);           
            // When no parameter is found for this device, the layout is not changed.
            if (parameter == null)
            {
                return;
            }

            Dictionary<LanrovelLayoutOption, bool> options = null;

            if(parameter.Option is IBitField)
            {
                options = new Dictionary<LanrovelLayoutOption, bool>()
                                   {
                                       {LanrovelLayoutOption.BaseMetrics, true},
                                       {LanrovelLayoutOption.ControlHeightStretch, true}
                                   };
            }
            else if(parameter.Option is IAllowedValueList)
            {
                options = new Dictionary<LanrovelLayoutOption, bool>()
                                   {
                                       {LanrovelLayoutOption.BaseMetrics, true}
                                   };
            }
            
            if(options != null)
            {
                c.LanrovelLayout = LanrovelLayoutValueCalculator.GetLanrovelLayoutValue(options);
            }
        }
        
        /// <summary>
        /// Uses the same index-or-code test as GetParameterID, so the lookup matches the ID written
        /// to the control.
        /// </summary>
        private IParameter GetParameter(CustomTabUIElementParameter parameter)
        {
            if(parameter == null)
            {
                return null;
            }

            IParameter codeParameter;
            if (IsIndexParameter(parameter))
            {
                codeParameter = GetIndexParameter(parameter);
            }
            else
            {
                codeParameter = GetCodeParameter(parameter);
            }
            return codeParameter;
        }

        /// <summary>
        /// Retrieves the IParameter for given code parameter details.
        /// </summary>
        private IParameter GetCodeParameter(CustomTabUIElementParameter parameter)
        {
            if (parameter == null)
            {
                return null;
            }

            // Both items are cast to int here. A cast or manager failure is not caught in this
            // method; it travels up through MiscStep and Prepare to the per-element catch in
            // LayoutControl.Draw, where the control is dropped.
            return codeParameterManager.GetCodeParameter(device, (int)parameter.Items[codeOrIndexPostion], (int)parameter.Items[subCodeOrSubIndexPostion]);
        }

        /// <summary>
        /// Retrieves the IParameter for given index parameter details.
        /// </summary>
        private IParameter GetIndexParameter(CustomTabUIElementParameter parameter)
        {
            if (parameter == null)
            {
                return null;
            }

            IParameter indexParameter = null;
            try
            {
                String index = parameter.Items[codeOrIndexPostion] as String;
                if (index == null)
                {
                    return null;
                }
                int intIndex;

                // Convert the index from hex to decimal.
                if (index.ToLower(CultureInfo.InvariantCulture).StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                {
                    intIndex = Convert.ToInt32(index, 16);
                }
                else
                {
                    intIndex = int.Parse(index, CultureInfo.InvariantCulture);
                }
                indexParameter = indexParameterManager.GetIndexParameter(device, intIndex, (int)parameter.Items[subCodeOrSubIndexPostion]);
            }
            catch (Exception ex)
            {
                // Parse and lookup failures are traced and the method returns null, so
                // ApplyLanrovelLayout leaves the layout unchanged.
                tracing.Exception(ex);
            }
            return indexParameter;
        }

        /// <summary>
        /// Checks whether the given parameter is of type index or not.
        /// </summary>
        /// <param name="parameter">Parameter to be checked.</param>
        /// <returns>True if given parameter is Index Paramter, otherwise False.</returns>
        private static bool IsIndexParameter(CustomTabUIElementParameter parameter)
        {
            // Only the pair Index followed by SubIndex counts as an index parameter; any other
            // combination of element names is handled as code and subcode.
            return (parameter.ItemsElementName[codeOrIndexPostion].Equals(ItemsChoiceType.Index) && parameter.ItemsElementName[subCodeOrSubIndexPostion].Equals(ItemsChoiceType.SubIndex));
        }
        #endregion
        #region UIElementMaker Implementation

        protected override Control CreateControl()
        {
            return new ParameterControl();
        }

        /// <summary>
        /// Failures while building the ID are traced, which leaves the control without a parameter
        /// ID while the remaining steps still run.
        /// </summary>
        protected override void SetParameter(Control c)
        {
            ParameterControl parameterControl = c as ParameterControl;
            if(parameterControl == null)
            {
                return;
            }

            try
            {
                parameterControl.ParameterId = GetParameterID(UIElement.Parameter);
            }
            catch (Exception ex)
            {
                this.tracing.Exception("Error while setting parameter for parameter control.", ex);
            }
        }

        /// <summary>
        /// Sets the read only mode of the parameter control based on the XML.
        /// </summary>
        /// <param name="control">Control of which ready only mode needs to set.</param>
        protected override void SetReadOnlyMode(Control control)
        {
            ParameterControl parameterControl = control as ParameterControl;
            if (parameterControl == null)
            {
                return;
            }
            
            // AllowEdit is only changed when the configuration states ReadOnly explicitly;
            // otherwise the control keeps its own default.
            if(UIElement.ReadOnlySpecified)
            {
                parameterControl.AllowEdit = !UIElement.ReadOnly;
            }
        }

        protected override void MiscStep(Control control)
        {
            ParameterControl parameterControl = control as ParameterControl;
            if(parameterControl == null)
            {
                return;
            }
            // Every parameter control gets the same monitor component, which LayoutControl.Draw
            // initializes with the device after all elements have been added.
            parameterControl.ParameterMonitor = this.parameterMonitorComponent;           
            parameterControl.BringToFront();
            
            ApplyLanrovelLayout(parameterControl);
        }
        
        #endregion
    }
}
