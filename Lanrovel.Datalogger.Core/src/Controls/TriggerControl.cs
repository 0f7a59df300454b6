/*
 * Shows and edits trigger source 1 of a data set in a WinForms user control: where the trigger
 * comes from (a channel, a variable or a forced trigger), its edge, its level and its delay.
 * InitializeControl binds a data set, subscribes to its ChannelsUpdated event and fills the edge
 * list. UpdateControl then copies the trigger specification into the fields; it runs again after
 * each validated edit and on every channel update. Edits go the other way through the Validating,
 * SelectedIndexChanged and button handlers, which write into the data set's trigger specification,
 * first stopping an online data set that is measuring. The initComponent flag mutes the edit
 * handlers while the control is being filled, and updateActive stops UpdateControl and the level
 * Enter handler from running during a refresh or a level validation; SetSession must be called
 * before errors or dialogs can be shown.
 */
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Core.HelperClasses;
using Lanrovel.Engineering;
using System;
using System.Windows.Forms;

namespace Lanrovel.Datalogger.Core.Controls
{
    /// <summary>
    /// Summary description for TriggerControl.
    /// </summary>
    public class TriggerControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Container handed to Dispose; it is only disposed when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtForcetrigger;
        private System.Windows.Forms.ComboBox cmbEdge;
        private System.Windows.Forms.Label lblEdge;
        private System.Windows.Forms.TextBox txtBxDelay;
        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.TextBox txtBxTriggerValue;
        private System.Windows.Forms.Label lblTriggerValue;
        private System.Windows.Forms.Button btnChangeForceTrigger;
        private System.Windows.Forms.Label lblSourceType;
        private System.Windows.Forms.Label lblDelayUnit;
        private System.Windows.Forms.Label lblTriggerValueUnit;
        private System.Windows.Forms.Label Label2;
        /// <summary>
        /// Data set whose trigger source 1 is shown; it stays null until InitializeControl or the
        /// DataSet setter assigns it, and UpdateControl and the level Enter handler return early
        /// while it is null.
        /// </summary>
        private IDataSet dataSet;
        /// <summary>
        /// Kept as a field so the same delegate can be removed again from the previous data set in
        /// InitializeControl and from the current one in Dispose.
        /// </summary>
        private System.EventHandler<Contracts.Model.PropertyChangedEventArgs> channelsUpdatedHandler;
        /// <summary>
        /// Assigned only through SetSession; it supplies the exception, engineer and
        /// device-operations services used for dialogs and error reports.
        /// </summary>
        private ISession currentSession;
        /// <summary>
        /// UpdateControl sets this tooltip to repeat the text of the source field.
        /// </summary>
        private ToolTip triggerToolTip;

        /// <summary>
        /// True while the constructor or InitializeControl fills the controls; the edge, delay,
        /// level and button handlers return at once while it is set, so filling the fields does not
        /// write back into the trigger specification.
        /// </summary>
        private bool initComponent;

        /// <summary>
        /// Some devices support more than 1 trigger, therefore this is some hard coded number.
        /// </summary>
        public const int TriggerSource1 = 1;

        public TriggerControl()
        {
            // Set before InitializeComponent so that events raised while the designer code builds
            // the child controls are ignored by the handlers.
            initComponent = true;
            InitializeComponent();
            this.channelsUpdatedHandler = new EventHandler<Contracts.Model.PropertyChangedEventArgs>(this.Channels_ChannelsUpdated);
            this.triggerToolTip = new ToolTip();
            initComponent = false;

        }

        /// <summary>
        /// The setter only stores the reference; unlike InitializeControl it neither subscribes to
        /// ChannelsUpdated nor refreshes the fields.
        /// </summary>
        public IDataSet DataSet
        {
            get { return this.dataSet; }
            set { this.dataSet = value; }
        }

        /// <summary>
        /// Inclusive delay bounds used by both the delay handler and ValidateTriggerControl: -100
        /// and 400 are accepted, while -101 and 401 are rejected.
        /// </summary>
        private const int TriggerDelayMinimum = -100;

        private const int TriggerDelayMaximum = 400;

        /// <summary>
        /// Binds the control to a data set. A null data set disables and blanks the fields.
        /// Otherwise the ChannelsUpdated subscription moves to the new data set, the control is
        /// enabled only for an OnlineDataSet, the three edge items are rebuilt and the fields are
        /// refreshed. Exceptions are reported through the exception service instead of being thrown
        /// to the caller.
        /// </summary>
        public void InitializeControl(IDataSet dataSet)
        {
            try
            {
                initComponent = true;

                if (null == dataSet)
                {
                    this.Enabled = false;

                    this.txtBxDelay.Text = string.Empty;
                    this.cmbEdge.Items.Clear();
                    this.txtBxTriggerValue.Text = string.Empty;
                    this.txtForcetrigger.Text = string.Empty;
                    return;
                }

                // Removing the handler from the previous data set stops updates from a data set
                // that is no longer shown; when the same data set is passed again, the remove and
                // add pair leaves exactly one subscription.
                if (null != this.dataSet)
                {
                    this.dataSet.Channels.ChannelsUpdated -= this.channelsUpdatedHandler;
                }

                this.dataSet = dataSet;
                this.dataSet.Channels.ChannelsUpdated += this.channelsUpdatedHandler;

                // Only an online data set is editable; any other is shown with Enabled false,
                // which also greys the fields through TriggerControl_EnabledChanged.
                if (this.dataSet is OnlineDataSet)
                {
                    this.Enabled = true;
                }
                else
                {
                    this.Enabled = false;
                }

                // Each item carries its TriggerEdge as the value: UpdateControl selects the item
                // whose value matches the stored edge, and cmbEdge_SelectedIndexChanged casts it
                // back. Clearing first keeps repeated calls from adding duplicate entries.
                this.cmbEdge.Items.Clear();
                this.cmbEdge.Items.Add(new ComboBoxItem(TriggerEdge.PosEdge, Strings.PosEdge));
                this.cmbEdge.Items.Add(new ComboBoxItem(TriggerEdge.NegEdge, Strings.NegEdge));
                this.cmbEdge.Items.Add(new ComboBoxItem(TriggerEdge.ChangeEdge, Strings.ChangeEdge));
                // Cleared before UpdateControl, so the SelectedIndexChanged raised when
                // UpdateControl selects the current edge does reach the handler, which returns
                // there because the selected edge equals the stored one.
                initComponent = false;

                this.UpdateControl();
            }
            catch ( Exception e )
            {
                this.currentSession.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.TriggerInitError);
            }
        }

        /// <summary>
        /// Opens EditTriggerSourceDialog for source 1. On OK it stops a running online measurement,
        /// asks the device-operations service for a trigger source of the chosen type and channel
        /// or variable, stores it in the data set, and then sets its edge and, for a boolean
        /// source, its internal value. Any exception is shown in a message box owned by the
        /// engineer service's parent form.
        /// </summary>
        private void btnChangeForceTrigger_Click(object sender, System.EventArgs e)
        {
            IDeviceOperations deviceOpsService = null;
            try
            {
                if (initComponent)
                {
                    return;
                }


                Lanrovel.Datalogger.Core.Dialogs.EditTriggerSourceDialog dialog = new Dialogs.EditTriggerSourceDialog(this.currentSession);
                dialog.InitializeControls(this.dataSet, TriggerControl.TriggerSource1);
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    if (this.dataSet is OnlineDataSet)
                    {
                        // A running measurement is stopped before the trigger source is replaced,
                        // the same step the edge, delay and level handlers take before they write.
                        var ds = dataSet as OnlineDataSet;

                        if (ds.IsMeasuring)
                        {
                            ds.StopDatalogger();
                        }
                    }

                    ITriggerSource triggerSourceSpec = null;

                    deviceOpsService = this.currentSession.GetSystemService<IDeviceOperations>();
                    // Manual and any type not listed get a source built with no channel or
                    // variable argument.
                    switch (dialog.SelectedTriggerType)
                    {
                        case TriggerType.Channel:
                            triggerSourceSpec = deviceOpsService.GetTriggerSource(dialog.SelectedTriggerType, dialog.SelectedChannel);
                            break;
                        case TriggerType.Variable:
                            triggerSourceSpec = deviceOpsService.GetTriggerSource(dialog.SelectedTriggerType, dialog.SelectedVariable);
                            break;
                        case TriggerType.Manual:
                        default:
                            triggerSourceSpec = deviceOpsService.GetTriggerSource(dialog.SelectedTriggerType, null);
                            break;
                    }

                    this.dataSet.TriggerSpecifications.UpdateTriggerSource(TriggerControl.TriggerSource1, triggerSourceSpec);

                    // The edge and value are set only for channel and variable sources; a manual
                    // source is stored as the service returned it.
                    if (triggerSourceSpec.TriggerType == TriggerType.Channel || triggerSourceSpec.TriggerType == TriggerType.Variable)
                    {

                        // The edge is taken over from the combo's current selection, with a
                        // positive edge when nothing is selected.
                        if (this.cmbEdge.SelectedItem == null )
                        {
                            triggerSourceSpec.TriggerEdge = TriggerEdge.PosEdge;
                        }
                        else
                        {
                            triggerSourceSpec.TriggerEdge = (TriggerEdge)(((ComboBoxItem)this.cmbEdge.SelectedItem).Value);
                        }

                        // For a boolean source the internal value follows the edge: a negative
                        // edge gives 0, a positive edge gives 1, and a change edge is replaced by
                        // a positive edge with value 1, so this path never leaves a boolean source
                        // on ChangeEdge.
                        if (triggerSourceSpec.SystemMappedDataType == typeof(bool))
						{
							if (triggerSourceSpec.TriggerEdge == TriggerEdge.NegEdge)
							{
								triggerSourceSpec.TriggerValueIntern = 0;
							}
							else if (triggerSourceSpec.TriggerEdge == TriggerEdge.PosEdge)
							{
								triggerSourceSpec.TriggerValueIntern = 1;
							}
							else
							{
								triggerSourceSpec.TriggerValueIntern = 1;
								triggerSourceSpec.TriggerEdge = TriggerEdge.PosEdge;
							}
						}

                        // Focus moves to the delay box only after a channel or variable source was
                        // chosen.
                        this.txtBxDelay.Select();
					}
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, ex.Message, Strings.Datalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refreshes the fields whenever the data set's channel collection reports an update;
        /// exceptions are reported through the exception service rather than passed back to the
        /// code that raised the event.
        /// </summary>
        private void Channels_ChannelsUpdated(object sender, Contracts.Model.PropertyChangedEventArgs e)
        {
            try
            {
                this.UpdateControl();
            }
            catch ( Exception ex )
            {
                this.currentSession.GetSystemService<IExceptionService>().ShowDataloggerError("Error in updating trigger settings.");
            }

        }

        /// <summary>
        /// When disabled, the three text boxes turn ControlLight and the combo turns Control; when
        /// enabled, all four go back to Window. UpdateControl also sets the combo colour for each
        /// trigger type, so whichever of the two runs last decides it.
        /// </summary>
        private void TriggerControl_EnabledChanged(object sender, System.EventArgs e)
        {
            if (!this.Enabled)
            {
                this.txtForcetrigger.BackColor = System.Drawing.SystemColors.ControlLight;
                this.txtBxTriggerValue.BackColor = System.Drawing.SystemColors.ControlLight;
                this.txtBxDelay.BackColor = System.Drawing.SystemColors.ControlLight;
                this.cmbEdge.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                this.txtForcetrigger.BackColor = System.Drawing.SystemColors.Window;
                this.txtBxTriggerValue.BackColor = System.Drawing.SystemColors.Window;
                this.txtBxDelay.BackColor = System.Drawing.SystemColors.Window;
                this.cmbEdge.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// This is used to inject session
        /// </summary>
        public void SetSession(ISession session)
        {
            // A null session is ignored, so any session set earlier stays in place.
            if (null != session)
            {
                this.currentSession = session;
            }
        }

        /// <summary>
        /// Shows the variable's user unit in brackets, so a unit "V" becomes "[V]". The label is
        /// cleared first, so a null variable, a null unit or a unit of only whitespace leaves it
        /// empty; any exception is swallowed.
        /// </summary>
        void SetUserUnit(IVariable variable)
        {
            try
            {
                this.lblTriggerValueUnit.Text = string.Empty;

                if (variable != null && ( variable.UserUnit != null ) && !string.IsNullOrEmpty(variable.UserUnit.Trim()))
                {
                    this.lblTriggerValueUnit.Text = string.Format(CultureSettings.RegionalSettings, "[{0}]", variable.UserUnit);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pressing Enter in the level box runs the same validation as leaving it, passing a fresh
        /// CancelEventArgs so a cancel request has no effect, and then refreshes so the box shows
        /// the value that was actually stored.
        /// </summary>
        private void OnCommanKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.txtBxTriggerValue_Validating(sender, new System.ComponentModel.CancelEventArgs());
                this.UpdateControl();
            }
        }

        /// <summary>
        /// Applies a newly selected edge to source 1, returning when it equals the stored edge. For
        /// variable and channel sources the edge is stored; when the underlying variable is
        /// boolean, the internal value becomes 0 for a negative edge and 1 for a positive edge,
        /// while a change edge leaves the value as it was. A manual source keeps its edge, although
        /// a running online measurement is still stopped first.
        /// </summary>
        private void cmbEdge_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (initComponent)
            {
                return;
            }

            ComboBoxItem selected = null;
            selected = (ComboBoxItem)cmbEdge.SelectedItem;

            ITriggerSource triggerSpec = this.dataSet.TriggerSpecifications.GetTriggerSource(TriggerControl.TriggerSource1);

            if (triggerSpec.TriggerEdge == (TriggerEdge)selected.Value)
            {
                return;
            }

            if (this.dataSet is OnlineDataSet)
            {
                var ds = dataSet as OnlineDataSet;
                if (ds.IsMeasuring)
                {
                    ds.StopDatalogger();
                }
            }

            if (triggerSpec.TriggerType == TriggerType.Variable)
            {
                triggerSpec.TriggerEdge = (TriggerEdge)selected.Value;
				if (((TriggerEdge)selected.Value == TriggerEdge.NegEdge) && ( triggerSpec.Variable.SystemMappedDataType == typeof(bool) ))
				{
                    triggerSpec.TriggerValueIntern = 0;
				}
				else if (((TriggerEdge)selected.Value == TriggerEdge.PosEdge) && ( triggerSpec.Variable.SystemMappedDataType == typeof(bool) ))
				{
                    triggerSpec.TriggerValueIntern = 1;
					
				}
            }
            else if ( triggerSpec.TriggerType == TriggerType.Channel )
            {
				IChannel channel = null;
				triggerSpec.TriggerEdge = (TriggerEdge)selected.Value;
				// If no channel has this number, the edge is still stored but the internal value
				// is not touched.
				channel = this.dataSet.Channels.GetChannel(triggerSpec.ChannelNumber);
				if (channel != null)
				{
					if (((TriggerEdge)selected.Value == TriggerEdge.NegEdge) && ( channel.Variable.SystemMappedDataType == typeof(bool) ))
					{
                        triggerSpec.TriggerValueIntern = 0;
						
					}
					else if (((TriggerEdge)selected.Value == TriggerEdge.PosEdge) && ( channel.Variable.SystemMappedDataType == typeof(bool) ))
					{
                        triggerSpec.TriggerValueIntern = 1;
					}
				}
            }
        }

        /// <summary>
        /// Reads the delay as an int in the regional culture. An unchanged value returns without
        /// stopping anything; a value from -100 to 400 stops a running online measurement and is
        /// stored. An out-of-range value shows the limit warning and non-integer text shows a
        /// format message, but neither sets e.Cancel, so focus can still leave. Only an exception
        /// cancels validation, after it has been reported both through the exception service and in
        /// a message box.
        /// </summary>
        private void txtBxDelay_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (initComponent)
                {
                    return;
                }

                if(Utility.IsInt(this.txtBxDelay.Text))
				{
					int value = Convert.ToInt32(this.txtBxDelay.Text, CultureSettings.RegionalSettings);
					if (this.dataSet.TriggerSpecifications.TriggerDelay == value)
					{
						return;
					}

					// With "450", for example, the number parses but exceeds 400, so the warning
					// is shown and the stored delay is kept; the Validated refresh then writes the
					// old delay back into the box.
					if ((value >= TriggerDelayMinimum) && ( value <= TriggerDelayMaximum ))
					{
						if (this.dataSet is OnlineDataSet)
						{
							var ds = dataSet as OnlineDataSet;
							if (ds.IsMeasuring)
							{
								ds.StopDatalogger();
							}
						}

						this.dataSet.TriggerSpecifications.TriggerDelay = value;
					}
					else
					{
						MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, string.Format(CultureSettings.RegionalSettings, Strings.TrigLimit, (TriggerDelayMinimum).ToString(CultureSettings.RegionalSettings), (TriggerDelayMaximum).ToString(CultureSettings.RegionalSettings)), Strings._410, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else
				{
					MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, "Input string is not in a correct format.");
				}
            }
            catch (Exception ex)
            {
                this.currentSession.GetSystemService<IExceptionService>().ShowDataloggerError("Error validating input.", ex);
                MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, Strings.TrigDelayFaulty, Strings.Datalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }

        }

        /// <summary>
        /// Shared guard set during UpdateControl and during level validation; UpdateControl and the
        /// level Enter handler return at once while it is true.
        /// </summary>
        private bool updateActive;
        /// <summary>
        /// Reads the level as a double in the regional culture and stores it for channel and
        /// variable sources when it lies within the variable's inclusive user range. Non-numeric
        /// text, a value out of range, a missing channel and a manual source are all ignored
        /// without a message. Only an exception shows an error and cancels validation.
        /// </summary>
        private void txtBxTriggerValue_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (initComponent)
                {
                    return;
                }
                // Set before any early return; the finally block clears it on every path,
                // including the returns for an unchanged value or a missing channel.
                this.updateActive = true;

                ITriggerSource triggerSpec = this.dataSet.TriggerSpecifications.GetTriggerSource(TriggerControl.TriggerSource1);
                if (Utility.IsDouble(txtBxTriggerValue.Text))
                {
                    double startLevel = Convert.ToDouble(this.txtBxTriggerValue.Text, CultureSettings.RegionalSettings);
                    // The comparison is exact, so text that parses to the stored number, such as
                    // "5.0" against 5, skips both the stop and the write.
                    if (triggerSpec.TriggerValueUser == startLevel)
                    {
                        return;
                    }
                    if (triggerSpec.TriggerType == TriggerType.Channel)
                    {
                        IChannel channelInfo = null;
                        channelInfo = this.dataSet.Channels.GetChannel(triggerSpec.ChannelNumber);

                        if (null == channelInfo)
                        {
                            return;
                        }

                        // For a channel whose variable has user range 0 to 10, for example, "12"
                        // parses but fails this test; nothing is stored and the Validated refresh
                        // puts the stored level back.
                        if ((startLevel <= channelInfo.Variable.UserMaxValue) && (startLevel >= channelInfo.Variable.UserMinValue))
                        {
                            /*
                             * Device Online 
                             * IsMeasuring- Stop measuring in case of  any changes.
                             * IsMeasuring -On re-start read the latest settings
                             */
                            if (this.dataSet is OnlineDataSet)
                            {
                                var ds = dataSet as OnlineDataSet;

                                if (ds.IsMeasuring)
                                {
                                    ds.StopDatalogger();
                                }
                            }

                            triggerSpec.TriggerValueUser = startLevel;
                        }
                    }
                    else if (triggerSpec.TriggerType == TriggerType.Variable)
                    {
                        if ((startLevel <= triggerSpec.Variable.UserMaxValue) && (startLevel >= triggerSpec.Variable.UserMinValue))
                        {
                            /*
                             * Device Online 
                             * IsMeasuring- Stop measuring in case of  any changes.
                             * IsMeasuring -On re-start read the latest settings
                             */
                            if (this.dataSet is OnlineDataSet)
                            {
                                var ds = dataSet as OnlineDataSet;

                                if (ds.IsMeasuring)
                                {
                                    ds.StopDatalogger();
                                }
                            }

                            triggerSpec.TriggerValueUser = startLevel;
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                this.currentSession.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.InputError, ex);
                MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, ex.Message, Strings.TrigLevel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
            finally
            {
                this.updateActive = false;
            }
        }

        /// <summary>
        /// Validated follows only a Validating pass that did not cancel; the refresh rewrites the
        /// box from the stored specification.
        /// </summary>
        private void txtBxTriggerValue_Validated(object sender, System.EventArgs e)
        {
            this.UpdateControl();
        }

        /// <summary>
        /// When focus enters the level box, its text is replaced by the stored user value rounded
        /// to the channel's or variable's decimal position and written in the regional culture,
        /// instead of the Utility.GetEng text that UpdateControl shows. It does nothing without a
        /// data set, while updateActive is set, or for a manual source.
        /// </summary>
        private void txtBxTriggerValue_Enter(object sender, System.EventArgs e)
        {
            if (null == this.dataSet || this.updateActive)
            {
                return;
            }

            ITriggerSource triggerSpec = this.dataSet.TriggerSpecifications.GetTriggerSource(TriggerControl.TriggerSource1);


            if (null != triggerSpec)
            {
                if (triggerSpec.TriggerType == TriggerType.Channel)
                {
                    IChannel channelInfo = this.dataSet.Channels.GetChannel(triggerSpec.ChannelNumber, false);
                    if (null != channelInfo)
                    {
                        double value = Utility.GetRoundedValue(triggerSpec.TriggerValueUser, channelInfo.UserDecimalPosition);
                        this.txtBxTriggerValue.Text = value.ToString(CultureSettings.RegionalSettings);
                    }
                }
                else if (triggerSpec.TriggerType == TriggerType.Variable)
                {
                    // The factor is the absolute ratio of the user range width to the data-type
                    // range width; a user range of 0 to 100 over a data type of 0 to 65535 gives
                    // about 0.0015. When both bounds equal the data-type bounds, the division is
                    // skipped and the factor is 1.0.
                    double decimalPosition = 1.0;
                    double factor;
                    if (triggerSpec.Variable.UserMaxValue != triggerSpec.Variable.DataTypeMaxValue || triggerSpec.Variable.UserMinValue != triggerSpec.Variable.DataTypeMinValue)
                    {
                        factor = Math.Abs((triggerSpec.Variable.UserMaxValue - triggerSpec.Variable.UserMinValue) / (triggerSpec.Variable.DataTypeMaxValue - triggerSpec.Variable.DataTypeMinValue));
                    }
                    else
                    {
                        factor = 1.0;
                    }

                    // The factor and the variable's DefaultAfterComma together give the number of
                    // decimals used for rounding; UpdateControl derives it the same way.
                    decimalPosition = Utility.GetUserDecimalPosition(factor, triggerSpec.Variable.DefaultAfterComma);
                    double value = Utility.GetRoundedValue(triggerSpec.TriggerValueUser, decimalPosition);
                    this.txtBxTriggerValue.Text = value.ToString(CultureSettings.RegionalSettings);
                }
            }
        }

        /// <summary>
        /// Refreshes after a delay entry passes validation, which also rewrites the box from the
        /// stored delay.
        /// </summary>
        private void txtBxDelay_Validated(object sender, System.EventArgs e)
        {
            this.UpdateControl();
        }

        /// <summary>
        /// Refreshes after the edge combo loses focus without a cancelled validation.
        /// </summary>
        private void cmbEdge_Validated(object sender, System.EventArgs e)
        {
            this.UpdateControl();
        }

        /// <summary>
        /// Pressing Enter in the delay box validates and refreshes at once, using the same pattern
        /// as the level box.
        /// </summary>
        private void txtBxDelay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.txtBxDelay_Validating(sender, new System.ComponentModel.CancelEventArgs());
                this.UpdateControl();
            }
        }

        /// <summary>
        /// Copies trigger source 1 into the fields. It returns without a change when there is no
        /// data set, when a refresh or level validation is already running, or when source 1 is
        /// missing. It sets the source label and text, the level with its unit, and which fields
        /// are enabled for each trigger type, then writes the delay and selects the matching edge.
        /// For single-bit and manual sources it also writes into the specification.
        /// </summary>
        public void UpdateControl()
        {
            if (null == dataSet || this.updateActive)
            {
                return;
            }

            try
            {
                // Set inside the try so that the finally clears it again, including after the
                // return for a missing trigger source.
                this.updateActive = true;
                ITriggerSource triggerSpec = this.dataSet.TriggerSpecifications.GetTriggerSource(TriggerControl.TriggerSource1);

                if (null == triggerSpec)
                {
                    return;
                }

                // The delay box is enabled first; only the manual branch disables it again.
                this.txtBxDelay.Enabled = true;
                switch (triggerSpec.TriggerType)
                {
                    case TriggerType.Channel:
                        IChannel channelInfo = this.dataSet.Channels.GetChannel(triggerSpec.ChannelNumber, false);


                        /*
                         * Variable on the assigned channel might not exist, 
                         * when this dataSet is not online. 
                         */
                        if (channelInfo == null)
                        {
                            // When the channel is not found, the source field shows "0" and the
                            // level is blank, but the level and the edge stay editable; the unit
                            // label is left as it was before.
                            this.lblSourceType.Text = Strings.Channel;
                            this.txtForcetrigger.Text = "0";

                            /*
                             * We still allow the user to enter the trigger level,
                             * because it may be important when the dataset is assigned 
                             * to a device.
                             */
                            this.txtBxTriggerValue.Enabled = true;
                            this.txtBxTriggerValue.Text = string.Empty;
                            this.cmbEdge.Enabled = true;
                            this.cmbEdge.BackColor = System.Drawing.SystemColors.Window;
                        }
                        else
                        {
                            this.lblSourceType.Text = Strings.Channel;
                            this.txtForcetrigger.Text = triggerSpec.ChannelNumber.ToString(CultureSettings.RegionalSettings);
                            this.txtBxTriggerValue.Enabled = true;
                            // The stored user value is rounded to the channel's user decimal
                            // position before Utility.GetEng formats it.
                            string triggerUserValue = Utility.GetEng(Utility.GetRoundedValue(triggerSpec.TriggerValueUser, channelInfo.UserDecimalPosition));
                            this.txtBxTriggerValue.Text = triggerUserValue;

                            this.lblTriggerValueUnit.Visible = true;
                            this.SetUserUnit(channelInfo.Variable);

                            if (channelInfo.Variable.BitNumber >= 0)
                            {
                                /*
                                 * Digital Channel, only 1 or 0 is possible
                                 */
                                this.txtBxTriggerValue.Enabled = false;
                                // Here the level is derived rather than entered: a negative edge
                                // shows and stores 1, while a positive or change edge shows and
                                // stores 0, so a refresh can change TriggerValueIntern.
                                if (triggerSpec.TriggerEdge == TriggerEdge.NegEdge)
                                {
                                    this.txtBxTriggerValue.Text = "1";
                                    triggerSpec.TriggerValueIntern = 1;
                                }
                                else
                                {
                                    this.txtBxTriggerValue.Text = "0";
                                    triggerSpec.TriggerValueIntern = 0;
                                }
                            }
                            else
                            {
                                this.txtBxTriggerValue.Enabled = true;
                            }
                            this.cmbEdge.Enabled = true;
                            this.cmbEdge.BackColor = System.Drawing.SystemColors.Window;
                        }
                        break;
                    case TriggerType.Variable:
                    {
                        // For a variable source, the source field shows the variable's display
                        // name.
                        this.lblSourceType.Text = Strings.Variable;
                        this.txtForcetrigger.Text = triggerSpec.Variable.DisplayName;

                            double decimalPosition = 1.0;
                            double factor;
                            if (triggerSpec.Variable.UserMaxValue != triggerSpec.Variable.DataTypeMaxValue ||
                                triggerSpec.Variable.UserMinValue != triggerSpec.Variable.DataTypeMinValue)
                            {
                                factor = Math.Abs((triggerSpec.Variable.UserMaxValue - triggerSpec.Variable.UserMinValue) /
                                                  (triggerSpec.Variable.DataTypeMaxValue - triggerSpec.Variable.DataTypeMinValue));
                            }
                            else
                            {
                                factor = 1.0;
                            }

                            // The decimal position comes from the same range-ratio factor as in
                            // txtBxTriggerValue_Enter.
                            decimalPosition = Utility.GetUserDecimalPosition(factor, triggerSpec.Variable.DefaultAfterComma);

                            this.txtBxTriggerValue.Enabled = true;
                            string triggerUserValue = Utility.GetEng(Utility.GetRoundedValue(triggerSpec.TriggerValueUser, decimalPosition));
                            this.txtBxTriggerValue.Text = triggerUserValue;

                        this.lblTriggerValueUnit.Visible = true;
                        this.SetUserUnit(triggerSpec.Variable);

                            if (triggerSpec.Variable.BitNumber >= 0)
                            {
                                /*
                                 * Digital Channel, only 1 or 0 is possible
                                 */
                                this.txtBxTriggerValue.Enabled = false;
                                // Same derived level as for a single-bit channel: 1 for a negative
                                // edge, 0 otherwise.
                                if (triggerSpec.TriggerEdge == TriggerEdge.NegEdge)
                                {
                                    this.txtBxTriggerValue.Text = "1";
                                    triggerSpec.TriggerValueIntern = 1;
                                }
                                else
                                {
                                    this.txtBxTriggerValue.Text = "0";
                                    triggerSpec.TriggerValueIntern = 0;
                                }
                            }
                            else
                            {
                                this.txtBxTriggerValue.Enabled = true;
                            }

                        this.cmbEdge.Enabled = true;
                        this.cmbEdge.BackColor = System.Drawing.SystemColors.Window;
                        break;
                    }
                    case TriggerType.Manual:
                    default:
                        // A manual source shows dashes, hides the unit, disables the level, delay
                        // and edge fields, and sets the stored delay to 0, so after a refresh a
                        // manual trigger has zero delay.
                        this.lblSourceType.Text = Strings.ForcedTrigger;
                        this.txtForcetrigger.Text = "-";
                        this.txtBxTriggerValue.Text = "-";
                        this.txtBxTriggerValue.Enabled = false;

                        this.lblTriggerValueUnit.Text = string.Empty;
                        this.lblTriggerValueUnit.Visible = false;

                        this.txtBxDelay.Enabled = false;
                        this.dataSet.TriggerSpecifications.TriggerDelay = 0;
                        this.cmbEdge.Enabled = false;
                        this.cmbEdge.BackColor = System.Drawing.SystemColors.Control;
                        break;
                }

                // The tooltip repeats the source text, whatever branch set it.
                this.triggerToolTip.SetToolTip(this.txtForcetrigger, this.txtForcetrigger.Text);
                // The delay box is always rewritten from the stored delay, which removes any
                // rejected entry once validation is over.
                this.txtBxDelay.Text = dataSet.TriggerSpecifications.TriggerDelay.ToString(CultureSettings.RegionalSettings);
                // Selects the first item whose edge matches the stored one; if the list was never
                // filled, nothing is selected.
                foreach (ComboBoxItem item in this.cmbEdge.Items)
                {
                    if (triggerSpec.TriggerEdge == (TriggerEdge)item.Value)
                    {
                        cmbEdge.SelectedItem = item;
                        break;
                    }
                }
            }
            finally
            {
                this.updateActive = false;
            }
        }

        /// <summary>
        /// Validates the current control input values while the dialog is open/shown on the screen.
        /// </summary>
        public bool ValidateTriggerControl()
        {
            // Checks the stored specification of source 1, not the text in the boxes. It fails on
            // a missing source, a channel that is not found, a variable the engineer service no
            // longer knows, a level outside the user range, or a delay outside -100 to 400. The
            // first failure shows an error and returns false; a manual source passes without any
            // check, including the delay.
            IEngineerService engineeringService = this.currentSession.GetSystemService<IEngineerService>();

            ITriggerSource triggerSpec = this.dataSet.TriggerSpecifications.GetTriggerSource(TriggerControl.TriggerSource1);

            if (null == triggerSpec)
            {
                MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, Strings.InvalidTriggerSource, Strings.EngineerDatalogger
                                 , MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (triggerSpec.TriggerType == TriggerType.Channel)
            {
                IChannel channelInfo = null;
                channelInfo = this.dataSet.Channels.GetChannel(triggerSpec.ChannelNumber);

                if (null == channelInfo)
                {
                    MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, Strings.TrigChanNotAvailable, Strings.EngineerDatalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    if (!engineeringService.IsParameterExists(channelInfo.Variable))
                    {
                        MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, string.Format(CultureSettings.RegionalSettings, Strings.ChannelVarNotAvl, channelInfo.Variable.DisplayName), Strings.EngineerDatalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    double startLevel = triggerSpec.TriggerValueUser;
                    // The level limits are inclusive; the message is filled with the variable's
                    // own user minimum and maximum, while the delay message below uses -100 and
                    // 400.
                    if ((startLevel > channelInfo.Variable.UserMaxValue) || (startLevel < channelInfo.Variable.UserMinValue))
                    {
                        MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, string.Format(CultureSettings.RegionalSettings, Strings.TrigLimit, channelInfo.Variable.UserMinValue, channelInfo.Variable.UserMaxValue), Strings.EngineerDatalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (this.dataSet.TriggerSpecifications.TriggerDelay < TriggerDelayMinimum || this.dataSet.TriggerSpecifications.TriggerDelay > TriggerDelayMaximum)
                    {
                        MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, string.Format(CultureSettings.RegionalSettings, Strings.TrigDelayLimits, TriggerDelayMinimum, TriggerDelayMaximum), Strings.EngineerDatalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            else if (triggerSpec.TriggerType == TriggerType.Variable)
            {
                if (!engineeringService.IsParameterExists(triggerSpec.Variable))
                {
                    MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, string.Format(CultureSettings.RegionalSettings, Strings.TriggerVariableNotAvailable, triggerSpec.Variable.DisplayName), Strings.EngineerDatalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    double startLevel = triggerSpec.TriggerValueUser;
                    if ((startLevel > triggerSpec.Variable.UserMaxValue) || (startLevel < triggerSpec.Variable.UserMinValue))
                    {
                        MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, string.Format(CultureSettings.RegionalSettings, Strings.TrigLimit, triggerSpec.Variable.UserMinValue, triggerSpec.Variable.UserMaxValue), Strings.EngineerDatalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (this.dataSet.TriggerSpecifications.TriggerDelay < TriggerDelayMinimum || this.dataSet.TriggerSpecifications.TriggerDelay > TriggerDelayMaximum)
                    {
                        MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, string.Format(CultureSettings.RegionalSettings, Strings.TrigDelayLimits, TriggerDelayMinimum, TriggerDelayMaximum), Strings.EngineerDatalogger, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Removing the handler means the data set's ChannelsUpdated event no longer refers to this
        /// control once it is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (null != this.dataSet))
            {
                this.dataSet.Channels.ChannelsUpdated -= this.channelsUpdatedHandler;
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies their layout and texts from the resource file, and
        /// wires the events: KeyDown, Validating and Validated on both text boxes, Enter on the
        /// level box, SelectedIndexChanged and Validated on the edge combo, Click on the button and
        /// EnabledChanged on the control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerControl));
            this.txtForcetrigger = new System.Windows.Forms.TextBox();
            this.cmbEdge = new System.Windows.Forms.ComboBox();
            this.lblEdge = new System.Windows.Forms.Label();
            this.txtBxDelay = new System.Windows.Forms.TextBox();
            this.lblDelay = new System.Windows.Forms.Label();
            this.txtBxTriggerValue = new System.Windows.Forms.TextBox();
            this.lblTriggerValue = new System.Windows.Forms.Label();
            this.btnChangeForceTrigger = new System.Windows.Forms.Button();
            this.lblSourceType = new System.Windows.Forms.Label();
            this.lblDelayUnit = new System.Windows.Forms.Label();
            this.lblTriggerValueUnit = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtForcetrigger
            // 
            resources.ApplyResources(this.txtForcetrigger, "txtForcetrigger");
            this.txtForcetrigger.BackColor = System.Drawing.SystemColors.Window;
            this.txtForcetrigger.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtForcetrigger.Name = "txtForcetrigger";
            this.txtForcetrigger.ReadOnly = true;
            // 
            // cmbEdge
            // 
            resources.ApplyResources(this.cmbEdge, "cmbEdge");
            this.cmbEdge.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEdge.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbEdge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEdge.DropDownWidth = 150;
            this.cmbEdge.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbEdge.Name = "cmbEdge";
            this.cmbEdge.SelectedIndexChanged += new System.EventHandler(this.cmbEdge_SelectedIndexChanged);
            this.cmbEdge.Validated += new System.EventHandler(this.cmbEdge_Validated);
            // 
            // lblEdge
            // 
            resources.ApplyResources(this.lblEdge, "lblEdge");
            this.lblEdge.Name = "lblEdge";
            // 
            // txtBxDelay
            // 
            resources.ApplyResources(this.txtBxDelay, "txtBxDelay");
            this.txtBxDelay.BackColor = System.Drawing.SystemColors.Window;
            this.txtBxDelay.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtBxDelay.Name = "txtBxDelay";
            this.txtBxDelay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBxDelay_KeyDown);
            this.txtBxDelay.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxDelay_Validating);
            this.txtBxDelay.Validated += new System.EventHandler(this.txtBxDelay_Validated);
            // 
            // lblDelay
            // 
            resources.ApplyResources(this.lblDelay, "lblDelay");
            this.lblDelay.Name = "lblDelay";
            // 
            // txtBxTriggerValue
            // 
            resources.ApplyResources(this.txtBxTriggerValue, "txtBxTriggerValue");
            this.txtBxTriggerValue.BackColor = System.Drawing.SystemColors.Window;
            this.txtBxTriggerValue.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.txtBxTriggerValue.Name = "txtBxTriggerValue";
            this.txtBxTriggerValue.Enter += new System.EventHandler(this.txtBxTriggerValue_Enter);
            this.txtBxTriggerValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnCommanKeyDown);
            this.txtBxTriggerValue.Validating += new System.ComponentModel.CancelEventHandler(this.txtBxTriggerValue_Validating);
            this.txtBxTriggerValue.Validated += new System.EventHandler(this.txtBxTriggerValue_Validated);
            // 
            // lblTriggerValue
            // 
            resources.ApplyResources(this.lblTriggerValue, "lblTriggerValue");
            this.lblTriggerValue.Name = "lblTriggerValue";
            // 
            // btnChangeForceTrigger
            // 
            resources.ApplyResources(this.btnChangeForceTrigger, "btnChangeForceTrigger");
            this.btnChangeForceTrigger.Name = "btnChangeForceTrigger";
            this.btnChangeForceTrigger.Click += new System.EventHandler(this.btnChangeForceTrigger_Click);
            // 
            // lblSourceType
            // 
            resources.ApplyResources(this.lblSourceType, "lblSourceType");
            this.lblSourceType.Name = "lblSourceType";
            // 
            // lblDelayUnit
            // 
            resources.ApplyResources(this.lblDelayUnit, "lblDelayUnit");
            this.lblDelayUnit.Name = "lblDelayUnit";
            // 
            // lblTriggerValueUnit
            // 
            resources.ApplyResources(this.lblTriggerValueUnit, "lblTriggerValueUnit");
            this.lblTriggerValueUnit.Name = "lblTriggerValueUnit";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // TriggerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblTriggerValueUnit);
            this.Controls.Add(this.lblDelayUnit);
            this.Controls.Add(this.txtForcetrigger);
            this.Controls.Add(this.cmbEdge);
            this.Controls.Add(this.lblEdge);
            this.Controls.Add(this.txtBxDelay);
            this.Controls.Add(this.lblDelay);
            this.Controls.Add(this.txtBxTriggerValue);
            this.Controls.Add(this.lblTriggerValue);
            this.Controls.Add(this.btnChangeForceTrigger);
            this.Controls.Add(this.lblSourceType);
            this.Name = "TriggerControl";
            this.EnabledChanged += new System.EventHandler(this.TriggerControl_EnabledChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
