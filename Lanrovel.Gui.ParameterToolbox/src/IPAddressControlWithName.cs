/*
 * Shows one IP address built from four separately monitored parameters, one per dotted field,
 * together with a label and an icon. Each of the four ParameterValueComponent instances created in
 * InitializeComponent first raises Initialized, which fills its field from the parameter's default
 * value and records the parameter for the tooltip. Later ParameterResultNotified replaces the
 * field with the read value and recolours the box. Every handler ends in UpdateText, which
 * rebuilds the whole dotted string and the tooltip from the shared field values. ParameterMonitor
 * has to be set before Initialize, which otherwise does nothing, and Initialize hides the control
 * unless every component's parameter exists on the monitor's device.
 */
namespace Lanrovel.Gui.ParameterToolbox
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using Lanrovel.Engineering;
    using Lanrovel.Gui.Common;
    using Lanrovel.Model.Parameter;
    using Lanrovel.Services.Parameter;

    /// <summary>
    /// UserControl for display an IP-Address with additionally LabelText.
    /// </summary>
    public partial class IPAddressControlWithName : UserControl
    {
        // Attribute for the  ParameterID of the IPAddress
        private string parameterId1;
        /// <summary>
        /// Backing fields for ParameterId2 to ParameterId4. Like parameterId1, they hold only what
        /// was last assigned through the property. The IDs assigned in InitializeComponent are
        /// stored on the value components themselves.
        /// </summary>
        private string parameterId2;
        private string parameterId3;
        private string parameterId4;

        // Attribute with the values of the IPAddress subnets
        private string parameterValue1 = string.Empty;
        /// <summary>
        /// Texts for the second to fourth dotted fields. They start empty, so UpdateText yields
        /// "192..." when only the first field has arrived with "192".
        /// </summary>
        private string parameterValue2 = string.Empty;
        private string parameterValue3 = string.Empty;
        private string parameterValue4 = string.Empty;

        // Collection to get the parameters
        private readonly List<IParameter> parameterCollection = new List<IParameter>();

        // Attribute of the parameter Monitor
        private IParameterMonitor parameterMonitor;

        /// <summary>
        /// Initializes a new instance of the <see cref="IPAddressControlWithName"/> class. 
        /// Constructor
        /// </summary>
        public IPAddressControlWithName()
        {
            // Creates the label, the icon, the IP box and the four value components with their
            // designer-assigned parameter IDs and handlers. No monitor is attached at this point.
            this.InitializeComponent();
        }


        /// <summary>
        ///   Gets/sets the ID (Index:Subindex) of the first Subnet from the parameter which should be monitored.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId1
        {
            get
            {
                return this.parameterId1;
            }
            set
            {
                this.parameterId1 = value;
                // Forwarding keeps the value component, which does the actual monitoring, in step
                // with this property.
                this.parameterValueComponent1.ParameterId = this.parameterId1;
            }
        }
        /// <summary>
        ///   Gets/sets the ID (Index:Subindex) of the second Subnet from the parameter which should be monitored.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId2
        {
            get
            {
                return this.parameterId2;
            }
            set
            {
                this.parameterId2 = value;
                // Same forwarding as ParameterId1, for the second dotted field.
                this.parameterValueComponent2.ParameterId = this.parameterId2;
            }
        }
        /// <summary>
        ///   Gets/sets the ID (Index:Subindex) of the third Subnet from the parameter which should be monitored.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId3
        {
            get
            {
                return this.parameterId3;
            }
            set
            {
                this.parameterId3 = value;
                // Same forwarding, for the third dotted field.
                this.parameterValueComponent3.ParameterId = this.parameterId3;
            }
        }
        /// <summary>
        ///   Gets/sets the ID (Index:Subindex) of the fourth Subnet from  the parameter which should be monitored.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue("")]
        public string ParameterId4
        {
            get
            {
                return this.parameterId4;
            }
            set
            {
                this.parameterId4 = value;
                // Same forwarding, for the fourth dotted field.
                this.parameterValueComponent4.ParameterId = this.parameterId4;
            }
        }
        /// <summary>
        ///   Gets or sets the parameter monitor for the parameter subscription.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(null)]
        public IParameterMonitor ParameterMonitor
        {
            get
            {
                return this.parameterMonitor;
            }
            set
            {
                // Kept in this control as well, because Initialize reads it to find the device.
                this.parameterMonitor = value;

                // All four components share one monitor, so every field is read from the same
                // device.
                this.parameterValueComponent1.ParameterMonitor = this.parameterMonitor;
                this.parameterValueComponent2.ParameterMonitor = this.parameterMonitor;
                this.parameterValueComponent3.ParameterMonitor = this.parameterMonitor;
                this.parameterValueComponent4.ParameterMonitor = this.parameterMonitor;
            }
        }
        /// <summary>
        /// Gets or sets the IP Textbox Text.
        /// </summary>
        [Bindable(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string IPText
        {
            get
            {
                // Returns the assembled text, which UpdateText overwrites whenever any field
                // changes.
                return this.ipAddressControl1.Text;
            }
            set
            {
                // A value written here lasts only until the next Initialized or
                // ParameterResultNotified event rebuilds the text from the four fields.
                this.ipAddressControl1.Text = value;
            }
        }
        /// <summary>
        ///   Gets or sets the label text.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue("$DISPLAYNAME$")]
        public string LabelText
        {
            get
            {
                return this.label.Text;
            }

            set
            {
                // If the text is "$DISPLAYNAME$" in any letter case, the first component's
                // Initialized handler replaces it with the parameter's short display name.
                this.label.Text = value;
            }
        }
        /// <summary>
        /// Gets or sets the IP TextBox ReadOnly Mode setting
        /// </summary>
        [Bindable(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsReadOnly
        {
            get
            {
                return this.ipAddressControl1.ReadOnly;
            }
            set
            {
                // Also decides which pair of colours UpdateBackColor uses for results without
                // errors.
                this.ipAddressControl1.ReadOnly = value;
            }
        }

        #region Public Functions

        /// <summary>
        /// Initialize the Edit Control
        /// </summary>
        public void Initialize()
        {
            // Returns without action when no monitor or no device is attached. The cast assumes
            // the monitor is a ParameterMonitorComponent and throws InvalidCastException for any
            // other IParameterMonitor.
            if (this.parameterMonitor != null && ((ParameterMonitorComponent)this.parameterMonitor).Device != null)
            {
                // OfType reduces the container, which also holds the tooltip, to the value
                // components added in InitializeComponent.
                List<ParameterValueComponent> valueComponentsToCheckList = this.components.Components.OfType<ParameterValueComponent>().ToList();
                // The manager is asked for each component's parameter on the monitor's device. The
                // control stays visible only if every lookup returns a parameter and at least one
                // component exists, so finding 3 of 4 hides it.
                IParameterManager manager = SystemManager.GetService<IParameterManager>();

                // Hide this Control if it could not read the Settings
                this.Visible = valueComponentsToCheckList.Where(control => manager.GetParameter(((ParameterMonitorComponent)this.parameterMonitor).Device, ParameterId.FromIdString(control.ParameterId)) != null).Count() == valueComponentsToCheckList.Count && valueComponentsToCheckList.Count > 0;
            }
        }

        #endregion
        #region Control Events

        /// <summary>
        /// Only the first field's handler sets the label and the icon, so both come from the first
        /// parameter.
        /// </summary>
        private void parameterValueComponent1_Initialized(object sender, ParameterEventArgs e)
        {
            // The ordinal ignore-case comparison means a label changed to any other text is kept
            // as it is.
            if (string.Compare(this.LabelText, "$DISPLAYNAME$", StringComparison.OrdinalIgnoreCase) == 0)
            {
                this.LabelText = GetShortDisplayName(e.Parameter);
            }

            this.pbIcon.Image = Lanrovel.Gui.Common.Icons.GetIcon(e.Parameter);
            // Field one shows the default value's text until a read result replaces it.
            this.parameterValue1 = e.Parameter.DefaultValue.ValueText;

            // Contains prevents a repeated Initialized event from adding the same parameter twice,
            // which would repeat its line in the tooltip.
            if (!this.parameterCollection.Contains(e.Parameter))
            {
                this.parameterCollection.Add(e.Parameter);
            }

            // Rebuilds all four fields and the tooltip, not only field one.
            this.UpdateText();
        }

        /// <summary>
        /// Handles read results for field one. A null result leaves both the text and the colour
        /// unchanged.
        /// </summary>
        private void parameterValueComponent1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            // The back colour is shared by all four fields, so it reflects whichever field
            // reported last.
            this.UpdateBackColor(e.ParameterResult);
            this.parameterValue1 = e.ParameterResult.ParameterValue.ValueText;

            this.UpdateText();
        }

        /// <summary>
        /// Unlike field one, fields two to four only fill their text and record their parameter.
        /// The label and the icon are left alone.
        /// </summary>
        private void parameterValueComponent2_Initialized(object sender, ParameterEventArgs e)
        {
            this.parameterValue2 = e.Parameter.DefaultValue.ValueText;

            if (!this.parameterCollection.Contains(e.Parameter))
            {
                this.parameterCollection.Add(e.Parameter);
            }

            this.UpdateText();
        }

        /// <summary>
        /// Same flow as field one: recolour from the result, store its text, rebuild.
        /// </summary>
        private void parameterValueComponent2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            this.UpdateBackColor(e.ParameterResult);
            this.parameterValue2 = e.ParameterResult.ParameterValue.ValueText;

            this.UpdateText();
        }

        /// <summary>
        /// Initial text and tooltip entry for the third field.
        /// </summary>
        private void parameterValueComponent3_Initialized(object sender, ParameterEventArgs e)
        {
            this.parameterValue3 = e.Parameter.DefaultValue.ValueText;

            if (!this.parameterCollection.Contains(e.Parameter))
            {
                this.parameterCollection.Add(e.Parameter);
            }

            this.UpdateText();
        }

        /// <summary>
        /// Read results for the third field, with the same null skip.
        /// </summary>
        private void parameterValueComponent3_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            this.UpdateBackColor(e.ParameterResult);
            this.parameterValue3 = e.ParameterResult.ParameterValue.ValueText;

            this.UpdateText();
        }

        /// <summary>
        /// Initial text and tooltip entry for the fourth field.
        /// </summary>
        private void parameterValueComponent4_Initialized(object sender, ParameterEventArgs e)
        {
            this.parameterValue4 = e.Parameter.DefaultValue.ValueText;

            if (!this.parameterCollection.Contains(e.Parameter))
            {
                this.parameterCollection.Add(e.Parameter);
            }

            this.UpdateText();
        }

        /// <summary>
        /// Read results for the fourth field, with the same null skip.
        /// </summary>
        private void parameterValueComponent4_ParameterResultNotified(object sender, ParameterResultEventArgs e)
        {
            if (e.ParameterResult == null)
            {
                return;
            }

            this.UpdateBackColor(e.ParameterResult);
            this.parameterValue4 = e.ParameterResult.ParameterValue.ValueText;

            this.UpdateText();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Method for extracting the shortened parameter names from the DisplayNames
        /// </summary>
        /// <param name="parameter">Represents the clicked Parameter</param>
        /// <returns>Parameter Name</returns>
        private static string GetShortDisplayName(IParameter parameter)
        {
            string returnedName = parameter.DisplayName;

            // Keeps the part after the first ": ", so "Network: Subnet 1" becomes "Subnet 1".
            int questionIndex = returnedName.IndexOf(": ", StringComparison.OrdinalIgnoreCase);
            // A name without the separator, or one ending in it such as "Network: ", is returned
            // whole rather than as an empty string.
            if (questionIndex < 0 || questionIndex + 2 >= returnedName.Length)
            {
                return returnedName;
            }

            return returnedName.Substring(questionIndex + 2);
        }

        /// <summary>
        /// Updates subnet strings
        /// </summary>
        private void UpdateText()
        {
            this.ipAddressControl1.Text = this.parameterValue1 + "." + this.parameterValue2 + "." + this.parameterValue3 + "." + this.parameterValue4;
            // The tooltip is rebuilt on every call, because the parameter list may have grown
            // since the last one.
            this.SetToolTipText();
        }

        /// <summary>
        /// Sets Tooltip for the DisplayNames
        /// </summary>
        private void SetToolTipText()
        {
            string tooltipText = string.Empty;

            this.parameterCollection.ForEach(parameter =>
            {
                // Adds one line per recorded parameter, in the order the Initialized events
                // arrived.
                tooltipText += parameter.FullName + Environment.NewLine;
            });

            // Removes only the final line break, so two parameters give exactly two lines with no
            // blank line after them.
            tooltipText = tooltipText.TrimEnd(new[] { '\n', '\r' });

            // The tooltip stays open for 32000 ms before it closes by itself.
            this.toolTip.AutoPopDelay = 32000;
            this.toolTip.SetToolTip(this.pbIcon, tooltipText);
            this.toolTip.SetToolTip(this.ipAddressControl1, tooltipText);
            // The same list is attached to the icon, the IP box and the control itself, so
            // hovering over any of them shows it.
            this.toolTip.SetToolTip(this, tooltipText);
        }

        /// <summary>
        ///   Updates the control background color according to read status of the parameter value.
        /// </summary>
        /// <param name="lastParameterResult">Last reading result of the monitored parameter, if there was one.</param>
        private void UpdateBackColor(IParameterResult lastParameterResult)
        {
            // A read error takes precedence over the data source and the read-only state.
            if (lastParameterResult.HasError)
            {
                this.ipAddressControl1.BackColor = Colors.ReadError;
            }
            else if (!this.ipAddressControl1.ReadOnly)
            {
                // In the editable box, offline values and device values get different colours.
                if (lastParameterResult.DataSource == ParameterValueDataSource.Offline)
                {
                    this.ipAddressControl1.BackColor = Colors.OfflineValue;
                }
                else
                {
                    this.ipAddressControl1.BackColor = Colors.DeviceValue;
                }
            }
            else
            {
                // The read-only box uses the read-only variants of the same two colours.
                if (lastParameterResult.DataSource == ParameterValueDataSource.Offline)
                {
                    this.ipAddressControl1.BackColor = Colors.OfflineReadOnlyValue;
                }
                else
                {
                    this.ipAddressControl1.BackColor = Colors.DeviceReadOnlyValue;
                }
            }
        }
        #endregion
    }
}
