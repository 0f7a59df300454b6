/*
 * Lets the user choose whether a trigger source is a channel, a variable or a forced trigger. The
 * caller builds the dialog with a session and must call InitializeControls before showing it. That
 * call fills the channel list and preselects the stored trigger source for the given number. Each
 * option or selection change runs UpdateGui, which enables OK only when CheckChangeInTriggerSource
 * finds the choice differs from the stored source. On OK, btnOK_Click sets triggerType and
 * channel. The caller then reads SelectedTriggerType, SelectedChannel and SelectedVariable.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lanrovel.Datalogger.Core.Properties;
using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Model.Specification;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Core.HelperClasses;
using Lanrovel.Engineering;

#endregion

namespace Lanrovel.Datalogger.Core.Dialogs
{
    /// <summary>
    /// TriggerSource dialog.
    /// </summary>
    public partial class EditTriggerSourceDialog : Form
    {
        private IDataSet dataSet;
        /// <summary>
        /// Assigned only in btnOK_Click, so before OK it holds the enum's default value.
        /// </summary>
        private TriggerType triggerType;
        private IChannel channel;
        private IVariable variable;
        private ISession session;
        /// <summary>
        /// Stays 1 until InitializeControls replaces it. It picks which stored trigger source the
        /// comparisons use.
        /// </summary>
        private byte triggerSourceNumber = 1;

        /// <summary>
        /// Edit trigger source dialog constructor
        /// </summary>
        /// <param name="session">Session containing context information.</param>
        public EditTriggerSourceDialog(ISession session)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();            
            
            this.session = session;
        }
        
        #region private methods

        /// <summary>
        /// Updates GUIs elements on dialog
        /// </summary>
        public void UpdateGui()
        {
            // UI events can fire before InitializeControls assigns a data set. This guard makes
            // those calls do nothing.
            if (this.dataSet== null)
            {
                return;
            }

            // disable ui-elements
            this.cboChannel.Enabled = false;
            // The variable label is disabled here and nothing below enables it again.
            this.lblVariable.Enabled = false;
            this.btnChangeVar.Enabled = false;
            this.btnOK.Enabled = false;

            // enable ui-elements
            if (this.optChannel.Checked)
            {
                this.cboChannel.Enabled = true;
            }

            if (optVariable.Checked)
            {
                btnChangeVar.Enabled = true;
            }

            // OK stays disabled when the choice matches the stored trigger source, so an unchanged
            // source cannot be confirmed.
            if (CheckChangeInTriggerSource())
            {
                this.btnOK.Enabled = true;
            }
        }

        /// <summary>
        /// Initializes dialog controls.
        /// </summary>
        /// <param name="dataSet">DataSet.</param>
        /// <param name="triggerSourceNumber">Number of the trigger source.</param>
        public bool InitializeControls(IDataSet dataSet, byte triggerSourceNumber)
        {
            // dataSet is assigned before the control changes below. Those changes raise events
            // that run UpdateGui, which needs the data set.
            this.dataSet = dataSet;
            frameTriggerSource.Enabled = true;
            optForceTrigger.Visible = true;
            this.triggerSourceNumber = triggerSourceNumber;

            if (this.dataSet == null)
            {
                throw new DataloggerException(Strings.DatasetSourceNull);
            }

            this.cboChannel.Items.Clear();
            ComboBoxItem comboBoxItem = null;

            foreach (IChannel channel in this.dataSet.Channels.ToList())
            {
                // Each item keeps the channel number as its value and shows "number: name". Every
                // channel therefore needs a non-null Variable here.
                comboBoxItem = new ComboBoxItem(channel.ChannelNumber, string.Format(CultureSettings.RegionalSettings, "{0}: {1}", channel.ChannelNumber, channel.Variable.DisplayName));
                this.cboChannel.Items.Add(comboBoxItem);
            }

            // preselect
            if (this.cboChannel.Items.Count > 0)
            {
                this.cboChannel.SelectedIndex = 0;
            }

            // Checking the channel option raises CheckedChanged when its value changes, which runs
            // UpdateGui.
            this.optChannel.Checked = true;

            // preselect depending on triggersource
            ITriggerSource triggerSource = this.dataSet.TriggerSpecifications.GetTriggerSource(triggerSourceNumber);
            
            if (triggerSource == null)
            {
                // When no source is stored under this number, the channel option and first channel
                // stay preselected and false is returned. UpdateGui has already run through the
                // events above.
                return false;
            }

            switch (triggerSource.TriggerType)
            {
                case TriggerType.Channel:
                    optChannel.Checked = true;
                    foreach (ComboBoxItem item in cboChannel.Items)
                    {
                        // Finds the combo item whose value matches the stored channel number. If
                        // none matches, the first item stays selected and channel is not set.
                        int ch = Convert.ToInt32(item.Value, CultureSettings.RegionalSettings);

                        if (triggerSource.ChannelNumber == ch)
                        {
                            cboChannel.SelectedItem = item;
                            this.channel = this.dataSet.Channels.GetChannel(triggerSource.ChannelNumber);
                            break;
                        }
                    }
                    break;
                case TriggerType.Variable:
                    optVariable.Checked = true;                    
                    lblVariable.Text = triggerSource.Variable.DisplayName;
                    this.variable = triggerSource.Variable;
                    break;
                // Force and any other trigger type both map to the force option.
                case TriggerType.Force:
                default:
                    optForceTrigger.Checked = true;
                    break;
            }
            this.UpdateGui();

            return true;
        }

        /// <summary>
        /// ok button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(Object sender, EventArgs e)
        {
            // Validation failures are thrown and caught below. They are shown as a message,
            // DialogResult is not set, and the dialog stays open.
            try
            {
                if (this.optChannel.Checked)
                {
                    if (this.cboChannel.SelectedItem == null)
                    {
                        throw new DataloggerException(Strings.ChannelSelect);
                    }

                    if (this.cboChannel.Items.Count > 0)
                    {
                        this.triggerType = TriggerType.Channel;
                        // The channel is looked up from the data set by the selected item's
                        // number, not taken from the list.
                        this.channel = dataSet.Channels.GetChannel(Convert.ToInt32(((ComboBoxItem)cboChannel.SelectedItem).Value, CultureSettings.RegionalSettings));
                    }
                }
                else if (this.optVariable.Checked)
                {
                    // The type is set before the null check, so a failed check still leaves
                    // triggerType as Variable.
                    this.triggerType = TriggerType.Variable;
                    if (this.variable == null)
                    {
                        throw new DataloggerException(Strings.SelectVariable);
                    }
                }
                else if (this.optForceTrigger.Checked)
                {
                    this.triggerType = TriggerType.Force;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Strings.Datalogger, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// choose channel radio-button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optChannel_CheckedChanged(Object sender, EventArgs e)
        {
            this.UpdateGui();
        }

        /// <summary>
        /// force trigger radio-button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optForceTrigger_CheckedChanged(Object sender, EventArgs e)
        {
            this.UpdateGui();
        }

        /// <summary>
        /// choose variable radio-button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optVariable_CheckedChanged(Object sender, EventArgs e)
        {
            this.UpdateGui();
        }

        /// <summary>
        /// channel selected ;)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboChannel_SelectedIndexChanged(Object sender, EventArgs e)
        {
            this.UpdateGui();
        }

        /// <summary>
        /// change variable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeVar_Click(Object sender, EventArgs e)
        {
            // A new variable can only be picked for online data sets. For other sets this button
            // does nothing.
            if (dataSet is OnlineDataSet)
            {
                InsertChannelDialog dlg = new InsertChannelDialog(session, true);

                if (dlg.ShowDialog(this) == DialogResult.OK && dlg.Variable != null)
                {
                    this.lblVariable.Text = dlg.Variable.DisplayName;
                    this.variable = dlg.Variable;
                    // Rerun so that OK reflects the newly chosen variable.
                    this.UpdateGui();
                }
            }
        }

        /// <summary>
        /// Checks if ok button should be enabled.
        /// </summary>
        private bool CheckChangeInTriggerSource()
        {
            bool retVal = false;

            ITriggerSource triggerSource = this.dataSet.TriggerSpecifications.GetTriggerSource(triggerSourceNumber);

            // With no stored source, any choice counts as a change.
            if(triggerSource == null)
            {
                retVal = true;
            }
            else if (this.optChannel.Checked)
            {
                if (triggerSource.TriggerType != TriggerType.Channel)
                {
                    retVal = true;
                }
                else
                {
                    ComboBoxItem item = (ComboBoxItem)this.cboChannel.SelectedItem;

                    // Compares the selected combo item's number with the stored channel number.
                    if (triggerSource.ChannelNumber != Convert.ToInt32(item.Value, CultureSettings.RegionalSettings))
                    {
                        retVal = true;
                    }
                }
            }
            else if (this.optVariable.Checked)
            {
                if (triggerSource.TriggerType != TriggerType.Variable)
                {
                    retVal = true;
                }
                else if (
                    this.variable != null && 
                    (
                        this.variable.VariableAddress.Address1 != triggerSource.Variable.VariableAddress.Address1 ||
                        this.variable.VariableAddress.Address2 != triggerSource.Variable.VariableAddress.Address2 ||
                        this.variable.IsBitMeaning && this.variable.BitNumber != triggerSource.Variable.BitNumber
                    )
                )
                {
                    retVal = true;
                }
            }
            else if (this.optForceTrigger.Checked)
            {                
                if (triggerSource.TriggerType != TriggerType.Force)
                {
                    retVal = true;
                }
            }

            return retVal;
        }
        #endregion

        /// <summary>
        /// sets the selected TriggerType
        /// </summary>
        public TriggerType SelectedTriggerType
        {
            // Meaningful only after OK was accepted.
            get { return this.triggerType; }
        }

        /// <summary>
        /// returns selected channel
        /// </summary>
        public IChannel SelectedChannel
        {
            get 
            { 
                // Set from the stored trigger source in InitializeControls, or from the combo box
                // on OK.
                return this.channel;
            }
        }

        /// <summary>
        /// returns selected variable
        /// </summary>
        public IVariable SelectedVariable
        {
            get { return this.variable; }
        }
    }
}
