/*
 * Hosts the parameter set changeover page: a grid of up to 32 configured parameters, each with
 * values for four parameter sets, plus buttons that switch the device to one of those sets.
 * Initialize must run first, because it creates the ParameterSetChangeoverController and the
 * ParameterSetGridControl that every later handler and SetButtonState use without a null check.
 * Controller security and connection events, the grid's refresh-complete event, OnShow and the
 * toolbar handlers all end in SetButtonState. SetButtonState enables controls from three inputs:
 * the security flags, the grid's loading state and the online state. Edit goes through
 * ReadChangeoverParameter, then a selection form, then WriteChangeoverParameter on the 32
 * subindexes of 0x4041. Copy and import write through the controller, and export writes the
 * controller's configuration to XML in the layout that import reads back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Lanrovel.Common.Resources;
using Lanrovel.Engineering;
using Lanrovel.Gui.CommonDialogs;
using Lanrovel.Gui.ParameterDialogs;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Services.Action;
using Lanrovel.Services.Communication;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterGuiManager;
using Resources = Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.Resources;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
    /// <summary>
    /// User control of the Deviceixxx parameter edit dialog Parameter Set Changeover.
    /// </summary>
    public class ParameterSetChangeoverControl : ParameterDialogBase
    {
        /// <summary>
        /// These buttons stay null until the ToolStripItems getter creates them, which is why
        /// SetButtonState checks each one for null before touching it.
        /// </summary>
        private ToolStripButton toolStripButtonRefresh;
        private ToolStripButton toolStripButtonEdit;
        private ToolStripButton toolStripButtonCopy;
        private ToolStripButton toolStripButtonImport;
        private ToolStripButton toolStripButtonExport;

        /// <summary>
        /// Created in Initialize and null before it. Dispose unsubscribes from it and disposes it.
        /// </summary>
        private Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco.ParameterSetChangeoverController controller;

        /// <summary>
        /// Stays null when SystemManager is not initialized at Initialize time. The edit handler
        /// reads it directly.
        /// </summary>
        private Lanrovel.Services.Parameter.IParameterManager ParameterManager;

        private System.ComponentModel.IContainer components;

        #region Properties

        /// <summary>
        /// Created in Initialize, docked into panelGrid, and refreshed after every change this
        /// control writes.
        /// </summary>
        private ParameterSetGridControl GridControl { get; set; }


        #endregion

        #region Constructor

        public ParameterSetChangeoverControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region IParameterDialog members

        /// <summary>
        /// The grid must be created before SetButtonState runs, because SetButtonState reads
        /// GridControl.IsDataLoading. The controller must exist before the grid is initialized with
        /// it.
        /// </summary>
        public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
        {
            base.Initialize(device, description, container);

            if (SystemManager.IsInitialized)
            {
                this.ParameterManager = SystemManager.GetService<IParameterManager>();
            }

            this.GridControl = new ParameterSetGridControl();
            // The controller covers 32 positions. Its selector is index 0x4041 subindex 1, and the
            // four ids 0x4042 to 0x4045 match the 0x4042 + i indexes that WriteChangeoverParameter
            // addresses for each value column.
            this.controller = new ParameterSetChangeoverController(device, 32, new IndexId(0x4041, 1), new ParameterId[] { new IndexId(0x4042, 1), new IndexId(0x4043, 1), new IndexId(0x4044, 1), new IndexId(0x4045, 1) });
            this.controller.SecurityChanged += this.controller_SecurityChanged;
            this.SetButtonState();

            this.GridControl.Initialize(this.controller);
            this.controller.ConnectionStateChanged += this.controller_ConnectionStateChanged;

            this.panelGrid.Controls.Add(this.GridControl);
            this.GridControl.Dock = DockStyle.Fill;
            this.GridControl.RefreshGridDataComplete += this.GridControlRefreshGridDataComplete;

            // This first pass enables the activate buttons from the online state alone. Later
            // SetButtonState calls can narrow that again by security and loading state.
            this.SetControlInOnlineMode(this.controller.IsOnline);
        }

        /// <summary>
        /// Maps the container's write protection onto one controller flag. Only the UnProtected
        /// state clears WriteAccessPortection, and every other state sets it, so the ReadOnly flag
        /// is never touched here.
        /// </summary>
        public override void OnUpdateWriteProtectionState()
        {
            base.OnUpdateWriteProtectionState();

            if (this.controller != null)
            {
                // The controller null check covers a call that arrives before Initialize has
                // created it.
                if (this.ParameterDialogContainer.WriteProtectionState == Model.WriteAccessProtection.WriteProtectionState.UnProtected)
                {
                    this.controller.SecurityState &= ~ParameterSetChangeoverController.SecurityStates.WriteAccessPortection;
                }
                else
                {
                    this.controller.SecurityState |= ParameterSetChangeoverController.SecurityStates.WriteAccessPortection;
                }
            }
        }



        #endregion

        #region Event handler

        /// <summary>
        /// Security state from the controller has changed handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void controller_SecurityChanged(object sender, System.EventArgs e)
        {
            // Security changes can lock or unlock the activate buttons and the edit, copy and
            // import buttons.
            this.SetButtonState();
        }

        /// <summary>
        /// Connection state from the controller has changed handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void controller_ConnectionStateChanged(object sender, System.EventArgs e)
        {
            // Reloads the grid before recomputing buttons, so the buttons see both the new
            // IsOnline value and the grid's loading state.
            this.GridControl.RefreshGridData();
            this.SetButtonState();
        }

        /// <summary>
        /// Set the control in online / offline mode
        /// </summary>
        /// <param name="online"></param>
        private void SetControlInOnlineMode(bool online)
        {
            // Looks only at the online flag and ignores the security and loading checks that
            // SetButtonState applies. It is called only at the end of Initialize.
            this.buttonActivateCol1.Enabled = online;
            this.buttonActivateCol2.Enabled = online;
            this.buttonActivateCol3.Enabled = online;
            this.buttonActivateCol4.Enabled = online;
        }
        #endregion

        #region Toolstrip button events

        /// <summary>
        /// Toolbar button click handler - Refresh data.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> Event information to send to registered event handlers. </param>
        private void toolStripButtonRefresh_Click(object sender, System.EventArgs e)
        {
            // Refresh also re-evaluates the buttons at once, since the grid reports loading while
            // it reads.
            this.GridControl.RefreshGridData();
            this.SetButtonState();
        }

        /// <summary>
        /// Toolbar button click handler - Edit parameter set changeover
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> Event information to send to registered event handlers. </param>
        private void toolStripButtonEdit_Click(object sender, System.EventArgs e)
        {
            // Builds the list of parameters the user may assign to a position. A parameter is kept
            // only if it passes every check below.
            ParameterSelectionForm parameterSelectionForm = new ParameterSelectionForm();
            var parameters = new List<IParameter>();

            foreach (var param in this.ParameterManager.GetParameters(this.Device))
            {
                // Write access is the starting point, and each later check can only clear it,
                // never grant it again.
                bool hasAccess = param.Attributes.HasWriteAccess();

                if (!param.Attributes.IsDownloadable())
                {
                    hasAccess = false;
                }

                // Octet string and bit string parameters are never offered.
                if (param.ItemDataType == Model.Communication.ItemDataType.OctetString || param.ItemDataType == Model.Communication.ItemDataType.OctetString2 || param.ItemDataType == Model.Communication.ItemDataType.BitString)
                {
                    hasAccess = false;
                }

                var indexparam = param as IIndexParameter;

                if (indexparam != null)
                {
                    // don't allow the parameter set changeover parameters themselves
                    if (indexparam.Index >= 0x4041 && indexparam.Index <= 0x4045)
                    {
                        hasAccess = false;
                    }

                    // Index parameters in 0x1000 to 0x1FFF are excluded.
                    if (indexparam.Index >= 0x1000 && indexparam.Index <= 0x1FFF)
                    {
                        hasAccess = false;
                    }

                    // Index parameters in 0x2300 to 0x24FF are excluded as well.
                    if (indexparam.Index >= 0x2300 && indexparam.Index <= 0x24FF)
                    {
                        hasAccess = false;
                    }
                }

                if (hasAccess)
                {
                    parameters.Add(param);
                }
            }

            // The form gets 32 slots, matching the 32 subindexes of 0x4041 that are read and
            // written below.
            parameterSelectionForm.Initialize(this.Device, 32, parameters, Resources.Title);
            // This is null when the read failed, or when any position reported an error or threw.
            parameterSelectionForm.ParameterConfiguration = this.ReadChangeoverParameter(this.Device);

            // Open dialog
            if (parameterSelectionForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Only the positions whose value differs from the device are written.
            this.WriteChangeoverParameter(this.Device, parameterSelectionForm.ParameterConfiguration);

            parameterSelectionForm.Dispose();
            parameterSelectionForm = null;

            // Reloads the grid so it shows the new assignment.
            this.GridControl.RefreshGridData();
        }

        /// <summary>
        /// Toolbar button click handler - Copy Values to and from columns.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> Event information to send to registered event handlers. </param>
        private void tsbStripButtonCopy_Click(object sender, EventArgs e)
        {
            // The dialog supplies the source and target selections that the controller's
            // CopyValues uses.
            var commonCopyValuesFrom = new CopyValuesFrom();

            if (commonCopyValuesFrom.ShowDialog(this) == System.Windows.Forms.DialogResult.OK && this.controller != null)
            {
                // Both the copy and the grid refresh run only after OK and only when a controller
                // exists.
                this.controller.CopyValues(commonCopyValuesFrom.SourceSelection, commonCopyValuesFrom.TargetSelection);
                this.GridControl.RefreshGridData();
            }
        }

        /// <summary>
        /// Toolbar button click handler - Import from xml file.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> Event information to send to registered event handlers. </param>
        private void tsbStripButtonImport_Click(object sender, EventArgs e)
        {
            // Nothing is read when the file dialog is cancelled.
            if (this.openFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            try
            {
                var parameterManager = SystemManager.GetService<IParameterManager>();
                List<ParameterConfiguration> parameterConfigurations = new List<ParameterConfiguration>();

                // read all configured parameter from xml document
                XmlDocument xmlDocument = new XmlDocument();
                // Clearing the resolver stops Load from fetching external DTDs or entities that
                // the file references.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(this.openFileDialog.FileName);
                // "//Parameter" matches Parameter elements at any depth, so the
                // Templates/Template/Parameters layout written by export is found, and so is a
                // flatter file.
                foreach (XmlElement parameterNode in xmlDocument.SelectNodes("//Parameter"))
                {
                    ParameterId parameterId = null;
                    // Code and SubCode give a CodeId, and SubCode defaults to 0 when it is
                    // missing. All numbers are parsed as invariant decimal, matching how export
                    // writes them.
                    XmlElement codeNode = parameterNode["Code"];
                    if (codeNode != null)
                    {
                        int code = int.Parse(codeNode.InnerText, CultureInfo.InvariantCulture);
                        int subCode = 0;
                        XmlElement subCodeNode = parameterNode["SubCode"];
                        if (subCodeNode != null)
                        {
                            subCode = int.Parse(subCodeNode.InnerText, CultureInfo.InvariantCulture);
                        }

                        parameterId = new CodeId(code, subCode);
                    }

                    // When both Code and Index are present, Index wins because it is assigned
                    // last. For example, <Index>16449</Index> with no SubIndex gives
                    // IndexId(16449, 0).
                    XmlElement indexNode = parameterNode["Index"];
                    if (indexNode != null)
                    {
                        int index = int.Parse(indexNode.InnerText, CultureInfo.InvariantCulture);
                        int subIndex = 0;
                        XmlElement subIndexNode = parameterNode["SubIndex"];
                        if (subIndexNode != null)
                        {
                            subIndex = int.Parse(subIndexNode.InnerText, CultureInfo.InvariantCulture);
                        }

                        parameterId = new IndexId(index, subIndex);
                    }

                    // Entries with neither Code nor Index are skipped.
                    if (parameterId == null)
                    {
                        continue;
                    }

                    XmlElement displayPositionNode = parameterNode["DisplayPosition"];
                    // Entries without DisplayPosition, and entries whose id the device does not
                    // know, are dropped without notice.
                    if (displayPositionNode != null)
                    {
                        int displayPosition = int.Parse(displayPositionNode.InnerText, CultureInfo.InvariantCulture);
                        IParameter parameter = parameterManager.GetParameter(this.Device, parameterId);

                        if (parameter != null)
                        {
                            var config = new ParameterConfiguration();
                            config.Parameter = parameter;
                            config.Position = displayPosition;

                            // Reads Value0, Value1 and so on, and stops at the first missing name.
                            // For example, Value0, Value1 and Value3 give two values, and Value3
                            // is ignored.
                            for (int i = 0; parameterNode[string.Format(CultureInfo.InvariantCulture, "Value{0}", i)] != null; i++)
                            {
                                XmlElement valueNode = parameterNode[string.Format(CultureInfo.InvariantCulture, "Value{0}", i)];
                                if (valueNode != null)
                                {
                                    config.ParameterValues.Add(int.Parse(valueNode.InnerText, CultureInfo.InvariantCulture));
                                }
                            }

                            parameterConfigurations.Add(config);
                        }
                    }

                }

                // The whole list is written in one controller call and only after the file has
                // been parsed completely. A parse error partway through therefore writes nothing.
                this.controller.ParameterConfigurationWrite(parameterConfigurations);
                this.GridControl.RefreshGridData();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Toolbar button click handler - Export to xml file.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> Event information to send to registered event handlers. </param>
        private void tsbStripButtonExport_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // The layout is Templates/Template[Name] holding DateTime, Device and Parameters.
                // Import depends only on the Parameter elements under it.
                XmlElement templates = xmlDocument.CreateElement("Templates");
                xmlDocument.AppendChild(templates);
                XmlElement template = xmlDocument.CreateElement("Template");
                templates.AppendChild(template);
                template.SetAttribute("Name", "Parameter set changeover");

                XmlElement dateTimeNode = xmlDocument.CreateElement("DateTime");
                template.AppendChild(dateTimeNode);
                // The timestamp uses local time in yyyyMMddHHmmss form. For example, 14:05:09 on 3
                // March 2021 gives 20210303140509.
                dateTimeNode.InnerText = DateTime.Now.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);

                XmlElement deviceNode = xmlDocument.CreateElement("Device");
                template.AppendChild(deviceNode);
                // The product name, type and version written below come from the device's
                // description.
                var description = SystemManager.GetService<IDescriptionManager>().GetDescription(this.Device);

                XmlElement deviceSubNode = xmlDocument.CreateElement("ProductName");
                deviceNode.AppendChild(deviceSubNode);
                deviceSubNode.InnerText = description.ProductName;

                deviceSubNode = xmlDocument.CreateElement("Type");
                deviceNode.AppendChild(deviceSubNode);
                deviceSubNode.InnerText = description.Identity.EncodedType;

                deviceSubNode = xmlDocument.CreateElement("DisplayName");
                deviceNode.AppendChild(deviceSubNode);
                deviceSubNode.InnerText = this.Device.DisplayName;

                deviceSubNode = xmlDocument.CreateElement("Version");
                deviceNode.AppendChild(deviceSubNode);
                deviceSubNode.InnerText = description.Identity.Version.ToString();

                XmlElement parametersNode = xmlDocument.CreateElement("Parameters");
                template.AppendChild(parametersNode);

                // One Parameter element is written per configuration entry that has a parameter,
                // and entries without one are skipped.
                foreach (var parameterConfiguration in this.controller.ParameterConfigurationRead())
                {
                    IParameter parameter = parameterConfiguration.Parameter;

                    if (parameter != null)
                    {
                        XmlElement parameterNode = xmlDocument.CreateElement("Parameter");
                        parametersNode.AppendChild(parameterNode);

                        XmlElement childnode = xmlDocument.CreateElement("Name");
                        parameterNode.AppendChild(childnode);
                        childnode.InnerText = parameter.DisplayName;

                        // A parameter that implements both interfaces gets both the Code and the
                        // Index pairs, and import then uses the Index pair.
                        var codeParam = parameter as ICodeParameter;

                        if (codeParam != null)
                        {
                            childnode = xmlDocument.CreateElement("Code");
                            parameterNode.AppendChild(childnode);
                            childnode.InnerText = codeParam.Code.ToString(CultureInfo.InvariantCulture);

                            childnode = xmlDocument.CreateElement("SubCode");
                            parameterNode.AppendChild(childnode);
                            childnode.InnerText = codeParam.SubCode.ToString(CultureInfo.InvariantCulture);
                        }

                        var indexParam = parameter as IIndexParameter;

                        if (indexParam != null)
                        {
                            childnode = xmlDocument.CreateElement("Index");
                            parameterNode.AppendChild(childnode);
                            childnode.InnerText = indexParam.Index.ToString(CultureInfo.InvariantCulture);

                            childnode = xmlDocument.CreateElement("SubIndex");
                            parameterNode.AppendChild(childnode);
                            childnode.InnerText = indexParam.SubIndex.ToString(CultureInfo.InvariantCulture);
                        }

                        childnode = xmlDocument.CreateElement("DisplayPosition");
                        parameterNode.AppendChild(childnode);
                        childnode.InnerText = parameterConfiguration.Position.ToString(CultureInfo.InvariantCulture);

                        // Value elements are numbered from 0 without gaps, which the import loop
                        // needs because it stops at the first missing number.
                        for (int i = 0; i < parameterConfiguration.ParameterValues.Count; i++)
                        {
                            childnode = xmlDocument.CreateElement(string.Format(CultureInfo.InvariantCulture, "Value{0}", i));
                            parameterNode.AppendChild(childnode);
                            childnode.InnerText = parameterConfiguration.ParameterValues[i].ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }

                // The file is written only after the whole document has been built, so a failure
                // leaves no partial file from this document.
                xmlDocument.Save(this.saveFileDialog.FileName);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        #endregion

        /// <summary>
        /// Writes the default changeover configuration.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="config">The configuration.</param>
        private void WriteChangeoverParameter(IDevice device, Dictionary<int, IParameter> config)
        {
            // Compares the requested selection against the 32 stored positions and writes only the
            // differences. A failed read, conversion or write is shown to the user.
            try
            {
                // Positions are addressed through the index manager as subindexes 1 to 32 of
                // 0x4041.
                var parameterManager = SystemManager.GetService<IIndexParameterManager>();

                List<IParameterValue> changedParameters = new List<IParameterValue>(32);

                var paramList = new List<IParameter>();

                // read current config
                for (int position = 1; position <= 32; position++)
                {
                    IIndexParameter parameter = parameterManager.GetIndexParameter(device, 0x4041, position);
                    paramList.Add(parameter);
                }

                var results = parameterManager.Read(paramList);
                // Any read error is shown, and the method returns before anything is written.
                if (this.ShowError(results))
                {
                    return;
                }

                // The list index is 0-based, while config keys and subindexes are 1-based, hence
                // position + 1.
                for (int position = 0; position < paramList.Count; position++)
                {
                    IParameter parameter = paramList[position];

                    // get uint value for parameter
                    uint intValue = 0;

                    IParameter configParam;
                    // A position missing from config is written as 0. For example, config {1: A,
                    // 3: B} sends 0 to position 2 if the device holds anything other than 0 there.
                    if (config.TryGetValue(position + 1, out configParam))
                    {
                        intValue = ParameterSetChangeoverController.GetValueFromParameter(configParam);
                    }

                    // Only positions whose stored value differs from the requested one are queued.
                    if ((uint)results[position].ParameterValue.Value != intValue)
                    {
                        changedParameters.Add(parameterManager.CreateParameterValue(parameter, intValue, null));

                        // If device is offline, we have to write the parameter values for the four parameter
                        // sets stored in device.
                        if (!this.controller.IsOnline)
                        {
                            object parameterValue = 0;
                            if (configParam != null)
                            {
                                // The value copied into every set is the selected parameter's
                                // current device value. A cleared position keeps the integer 0.
                                parameterValue = parameterManager.Read(configParam).ParameterValue.DeviceValue;
                            }

                            for (int i = 0; i < this.controller.CountValueColumnsInList; i++)
                            {
                                // Addresses index 0x4042 + i at subindex position + 1. For
                                // example, list position 0 and column 2 give 0x4044:1.
                                IIndexParameter indexParameter = parameterManager.GetIndexParameter(device, 0x4042 + i, position + 1);
                                // Convert.ChangeType fits the device value to the storage type of
                                // the set parameter. A value that does not fit throws, and the
                                // whole batch is then dropped by the catch below, which shows the
                                // error, so nothing is written.
                                object data = Convert.ChangeType(parameterValue, indexParameter.ValueDataType, CultureInfo.InvariantCulture);
                                changedParameters.Add(parameterManager.CreateParameterValue(indexParameter, null, data));
                            }
                        }
                    }
                }

                // write new configuration to device
                this.ShowError(parameterManager.Write(changedParameters));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shows the first failed read or write among the results, with its error.
        /// </summary>
        /// <returns><c>true</c> if one failed.</returns>
        private bool ShowError(IEnumerable<IParameterResult> results)
        {
            // Only the first failed result is shown, even when several failed. An empty sequence
            // returns false and shows nothing.
            var failed = results.FirstOrDefault(result => result.HasError);
            if (failed != null)
            {
                MessageBox.Show(this, string.Format(CultureInfo.InvariantCulture, "{0}: {1}", failed.Parameter.Id, failed.Error), Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return failed != null;
        }

        /// <summary>
        /// Reads the default configuration from the device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>Dictionary&lt;System.Int32, Lanrovel.Model.Parameter.IParameter&gt;.</returns>
        private Dictionary<int, IParameter> ReadChangeoverParameter(IDevice device)
        {
            // Returns a map from position to assigned parameter, or null when the read returns
            // null, when any position reports an error, or when anything throws.
            try
            {
                var parameterManager = SystemManager.GetService<IIndexParameterManager>();

                List<IParameter> parameters = new List<IParameter>(32);
                var readParameters = new Dictionary<int, IParameter>();

                // read current config
                for (int access = 1; access <= 32; access++)
                {
                    parameters.Add(parameterManager.GetIndexParameter(device, 0x4041, access));
                }

                var results = parameterManager.Read(parameters);
                if (results == null)
                {
                    return null;
                }

                foreach (var result in results)
                {
                    if (result.HasError)
                    {
                        return null;
                    }

                    // The key is the result's subindex (1 to 32), and the cast requires an
                    // IndexId. A duplicate subindex makes Add throw, and the catch then turns that
                    // into null.
                    int position = ((IndexId)result.Parameter.Id).SubIndex;
                    // The controller turns each stored value back into the parameter it stands
                    // for.
                    var param = this.controller.GetParameterFromValue(result.ParameterValue);
                    readParameters.Add(position, param);
                }

                return readParameters;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the individual toolbar items.
        /// </summary>
        /// <value>All the toolbuttons.</value>
        public override IEnumerable<ToolStripItem> ToolStripItems
        {
            // Each read of this property creates five new buttons with their click handlers and
            // stores them in the fields that SetButtonState updates.
            get
            {
                this.toolStripButtonRefresh = CreateToolStripButton(Resources.ReloadData, Lanrovel.Common.Resources.Icons_32x32.ic_refresh_32x32, this.toolStripButtonRefresh_Click);
                // Refresh is right-aligned. The returned list puts edit first, then refresh, copy,
                // import and export.
                this.toolStripButtonRefresh.Alignment = ToolStripItemAlignment.Right;

                this.toolStripButtonEdit = CreateToolStripButton(Resources.ToolTipEdit, Lanrovel.Common.Resources.Icons_32x32.ic_edit_32x32, this.toolStripButtonEdit_Click);
                this.toolStripButtonCopy = CreateToolStripButton(Resources.ToolTipCopy, Lanrovel.Common.Resources.Icons_32x32.ic_copy_32x32, this.tsbStripButtonCopy_Click);
                this.toolStripButtonImport = CreateToolStripButton(Resources.ToolTipImport, Lanrovel.Common.Resources.Icons_32x32.ic_import_32x32, this.tsbStripButtonImport_Click);
                this.toolStripButtonExport = CreateToolStripButton(Resources.ToolTipExport, Lanrovel.Common.Resources.Icons_32x32.ic_export_32x32, this.tsbStripButtonExport_Click);


                // Edit, copy and import start disabled under ReadOnly or write protection. Refresh
                // and export are not checked here.
                if (this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.ReadOnly)
                    || this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.WriteAccessPortection))
                {
                    this.toolStripButtonEdit.Enabled = false;
                    this.toolStripButtonCopy.Enabled = false;
                    this.toolStripButtonImport.Enabled = false;
                }

                return new List<ToolStripItem> { this.toolStripButtonEdit, this.toolStripButtonRefresh, this.toolStripButtonCopy, this.toolStripButtonImport, this.toolStripButtonExport };
            }
        }

        /// <summary>
        /// Grid control refresh complete handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public void GridControlRefreshGridDataComplete(object sender, System.EventArgs e)
        {
            // Raised when a grid reload finishes, so buttons disabled during loading are enabled
            // again.
            this.SetButtonState();
        }

        public override void OnShow()
        {
            base.OnShow();
            // The grid is reloaded each time the page is shown.
            this.GridControl.RefreshGridData();
            this.SetButtonState();
        }

        public override void OnHide()
        {
            if (this.GridControl != null)
            {
                // Pending reads are stopped before the base hide runs. The null check covers a
                // hide that arrives before Initialize.
                this.GridControl.AbortReadParameterValues();
            }

            base.OnHide();
        }

        /// <summary>
        /// Switches to the selected parameter set.
        /// </summary>
        /// <param name="parameterSet">The parameter set.</param>
        private void ActivateParameterSet(ParameterSetChangeoverController.ParameterSets parameterSet)
        {
            // Does nothing without a controller. A false result from LoadParameterSet is reported
            // with a generic load error.
            if (this.controller != null && !this.controller.LoadParameterSet(parameterSet))
            {
                MessageBox.Show(this, Resources.ErrorParameterSetLoad, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Each activate button selects the matching set: column 1 selects ParameterSet1, and so on
        /// up to column 4.
        /// </summary>
        private void buttonActivateCol1_Click(object sender, EventArgs e)
        {
            this.ActivateParameterSet(ParameterSetChangeoverController.ParameterSets.ParameterSet1);
        }

        private void buttonActivateCol2_Click(object sender, EventArgs e)
        {
            this.ActivateParameterSet(ParameterSetChangeoverController.ParameterSets.ParameterSet2);
        }

        private void buttonActivateCol3_Click(object sender, EventArgs e)
        {
            this.ActivateParameterSet(ParameterSetChangeoverController.ParameterSets.ParameterSet3);
        }

        private void buttonActivateCol4_Click(object sender, EventArgs e)
        {
            this.ActivateParameterSet(ParameterSetChangeoverController.ParameterSets.ParameterSet4);
        }

        /// <summary>
        /// Sets the button state.
        /// </summary>
        private void SetButtonState()
        {
            // The activate buttons are enabled only when neither ReadOnly nor write protection is
            // set, the grid is not loading, and the device is online. The checks run in that
            // order.
            if (this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.ReadOnly)
                || this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.WriteAccessPortection))
            {
                this.buttonActivateCol1.Enabled = false;
                this.buttonActivateCol2.Enabled = false;
                this.buttonActivateCol3.Enabled = false;
                this.buttonActivateCol4.Enabled = false;
            }
            else if (this.GridControl.IsDataLoading)
            {
                this.buttonActivateCol1.Enabled = false;
                this.buttonActivateCol2.Enabled = false;
                this.buttonActivateCol3.Enabled = false;
                this.buttonActivateCol4.Enabled = false;
            }
            else if (!this.controller.IsOnline)
            {
                this.buttonActivateCol1.Enabled = false;
                this.buttonActivateCol2.Enabled = false;
                this.buttonActivateCol3.Enabled = false;
                this.buttonActivateCol4.Enabled = false;
            }
            else
            {
                this.buttonActivateCol1.Enabled = true;
                this.buttonActivateCol2.Enabled = true;
                this.buttonActivateCol3.Enabled = true;
                this.buttonActivateCol4.Enabled = true;
            }

            // Refresh depends only on loading state and ignores security.
            if (this.toolStripButtonRefresh != null)
            {
                if (this.GridControl.IsDataLoading)
                {
                    this.toolStripButtonRefresh.Enabled = false;
                }
                else
                {
                    this.toolStripButtonRefresh.Enabled = true;
                }
            }

            // Edit, copy and import share one rule: disabled under ReadOnly or write protection,
            // otherwise disabled only while the grid loads.
            if (this.toolStripButtonEdit != null)
            {
                if (this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.ReadOnly)
                    || this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.WriteAccessPortection))
                {
                    this.toolStripButtonEdit.Enabled = false;
                }
                else if (this.GridControl.IsDataLoading)
                {
                    this.toolStripButtonEdit.Enabled = false;
                }
                else
                {
                    this.toolStripButtonEdit.Enabled = true;
                }
            }

            if (this.toolStripButtonCopy != null)
            {
                if (this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.ReadOnly)
                    || this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.WriteAccessPortection))
                {
                    this.toolStripButtonCopy.Enabled = false;
                }
                else if (this.GridControl.IsDataLoading)
                {
                    this.toolStripButtonCopy.Enabled = false;
                }
                else
                {
                    this.toolStripButtonCopy.Enabled = true;
                }
            }

            if (this.toolStripButtonImport != null)
            {
                if (this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.ReadOnly)
                    || this.controller.SecurityState.HasFlag(ParameterSetChangeoverController.SecurityStates.WriteAccessPortection))
                {
                    this.toolStripButtonImport.Enabled = false;
                }
                else if (this.GridControl.IsDataLoading)
                {
                    this.toolStripButtonImport.Enabled = false;
                }
                else
                {
                    this.toolStripButtonImport.Enabled = true;
                }
            }

            // Export is read-only, so it is disabled only during loading. The return ends the
            // method, which has no further steps anyway.
            if (this.toolStripButtonExport != null)
            {
                if (this.GridControl.IsDataLoading)
                {
                    this.toolStripButtonExport.Enabled = false;
                    return;
                }

                this.toolStripButtonExport.Enabled = true;
            }
        }

        /// <summary>
        /// All three linked parameter controls (I2631:40, :41 and :42) navigate to the same page.
        /// </summary>
        private void parameterControlI2631S40_LinkClicked(object sender, EventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
        }

        private void parameterControlI2631S41_LinkClicked(object sender, EventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
        }

        private void parameterControlI2631S42_LinkClicked(object sender, EventArgs e)
        {
            this.ParameterDialogContainer.NavigateTo("PdIdFunctionAndIoSetup");
        }

        /// <summary>
        /// Handlers are detached before the controller is disposed, so a late controller event does
        /// not reach this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.GridControl != null)
                {
                    this.GridControl.RefreshGridDataComplete -= this.GridControlRefreshGridDataComplete;
                }

                if (this.controller != null)
                {
                    this.controller.ConnectionStateChanged -= this.controller_ConnectionStateChanged;
                    this.controller.SecurityChanged -= this.controller_SecurityChanged;
                    this.controller.Dispose();
                }

                if (this.components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout from resources. The parameter and LED controls bind to device
        /// parameters through ParameterId strings and the base class's parameterMonitorComponent.
        /// The three LEDs show bits 7, 8 and 9 of I2DB8:2. Each SetChildIndex(..., 0) call moves a
        /// control to the front, so the last one called ends frontmost and panelGrid ends furthest
        /// back.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterSetChangeoverControl));
            this.panelGrid = new System.Windows.Forms.Panel();
            this.parameterControlI4046 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControlI2631S40 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControlI2631S41 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControlI2631S42 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.buttonActivateCol1 = new System.Windows.Forms.Button();
            this.buttonActivateCol2 = new System.Windows.Forms.Button();
            this.buttonActivateCol3 = new System.Windows.Forms.Button();
            this.buttonActivateCol4 = new System.Windows.Forms.Button();
            this.panelActive = new System.Windows.Forms.Panel();
            this.panelActivateCol4Row2 = new System.Windows.Forms.Panel();
            this.labelActivateCol4Row2 = new System.Windows.Forms.Label();
            this.panelActivateCol4Row1 = new System.Windows.Forms.Panel();
            this.labelActivateCol4Row1 = new System.Windows.Forms.Label();
            this.panelActivateCol3Row2 = new System.Windows.Forms.Panel();
            this.labelActivateCol3Row2 = new System.Windows.Forms.Label();
            this.panelActivateCol3Row1 = new System.Windows.Forms.Panel();
            this.labelActivateCol3Row1 = new System.Windows.Forms.Label();
            this.panelActivateCol2Row2 = new System.Windows.Forms.Panel();
            this.labelActivateCol2Row2 = new System.Windows.Forms.Label();
            this.panelActivateCol2Row1 = new System.Windows.Forms.Panel();
            this.labelActivateCol2Row1 = new System.Windows.Forms.Label();
            this.panelActivateCol1Row2 = new System.Windows.Forms.Panel();
            this.labelActivateCol1Row2 = new System.Windows.Forms.Label();
            this.panelActiveCol1Row1 = new System.Windows.Forms.Panel();
            this.labelActivateCol1Row1 = new System.Windows.Forms.Label();
            this.parameterControlI4047S1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControlI4047S2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.ledControlI0x2DB8_2_7 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_2_8 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.ledControlI0x2DB8_2_9 = new Lanrovel.Gui.ParameterToolbox.LedControl();
            this.panelActive.SuspendLayout();
            this.panelActivateCol4Row2.SuspendLayout();
            this.panelActivateCol4Row1.SuspendLayout();
            this.panelActivateCol3Row2.SuspendLayout();
            this.panelActivateCol3Row1.SuspendLayout();
            this.panelActivateCol2Row2.SuspendLayout();
            this.panelActivateCol2Row1.SuspendLayout();
            this.panelActivateCol1Row2.SuspendLayout();
            this.panelActiveCol1Row1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // parameterControlI4046
            // 
            this.parameterControlI4046.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayouts.Layout2;
            resources.ApplyResources(this.parameterControlI4046, "parameterControlI4046");
            this.parameterControlI4046.Name = "parameterControlI4046";
            this.parameterControlI4046.ParameterId = "I4046";
            this.parameterControlI4046.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI2631S40
            // 
            this.parameterControlI2631S40.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayouts.Layout2;
            this.parameterControlI2631S40.LinkEnabled = true;
            resources.ApplyResources(this.parameterControlI2631S40, "parameterControlI2631S40");
            this.parameterControlI2631S40.Name = "parameterControlI2631S40";
            this.parameterControlI2631S40.ParameterId = "I2631:40";
            this.parameterControlI2631S40.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControlI2631S40.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControlI2631S40_LinkClicked);
            // 
            // parameterControlI2631S41
            // 
            this.parameterControlI2631S41.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayouts.Layout2;
            this.parameterControlI2631S41.LinkEnabled = true;
            resources.ApplyResources(this.parameterControlI2631S41, "parameterControlI2631S41");
            this.parameterControlI2631S41.Name = "parameterControlI2631S41";
            this.parameterControlI2631S41.ParameterId = "I2631:41";
            this.parameterControlI2631S41.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControlI2631S41.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControlI2631S41_LinkClicked);
            // 
            // parameterControlI2631S42
            // 
            this.parameterControlI2631S42.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayouts.Layout2;
            this.parameterControlI2631S42.LinkEnabled = true;
            resources.ApplyResources(this.parameterControlI2631S42, "parameterControlI2631S42");
            this.parameterControlI2631S42.Name = "parameterControlI2631S42";
            this.parameterControlI2631S42.ParameterId = "I2631:42";
            this.parameterControlI2631S42.ParameterMonitor = this.parameterMonitorComponent;
            this.parameterControlI2631S42.LinkClicked += new System.EventHandler<System.EventArgs>(this.parameterControlI2631S42_LinkClicked);
            // 
            // buttonActivateCol1
            // 
            resources.ApplyResources(this.buttonActivateCol1, "buttonActivateCol1");
            this.buttonActivateCol1.Name = "buttonActivateCol1";
            this.buttonActivateCol1.UseVisualStyleBackColor = true;
            this.buttonActivateCol1.Click += new System.EventHandler(this.buttonActivateCol1_Click);
            // 
            // buttonActivateCol2
            // 
            resources.ApplyResources(this.buttonActivateCol2, "buttonActivateCol2");
            this.buttonActivateCol2.Name = "buttonActivateCol2";
            this.buttonActivateCol2.UseVisualStyleBackColor = true;
            this.buttonActivateCol2.Click += new System.EventHandler(this.buttonActivateCol2_Click);
            // 
            // buttonActivateCol3
            // 
            resources.ApplyResources(this.buttonActivateCol3, "buttonActivateCol3");
            this.buttonActivateCol3.Name = "buttonActivateCol3";
            this.buttonActivateCol3.UseVisualStyleBackColor = true;
            this.buttonActivateCol3.Click += new System.EventHandler(this.buttonActivateCol3_Click);
            // 
            // buttonActivateCol4
            // 
            resources.ApplyResources(this.buttonActivateCol4, "buttonActivateCol4");
            this.buttonActivateCol4.Name = "buttonActivateCol4";
            this.buttonActivateCol4.UseVisualStyleBackColor = true;
            this.buttonActivateCol4.Click += new System.EventHandler(this.buttonActivateCol4_Click);
            // 
            // panelActive
            // 
            this.panelActive.Controls.Add(this.panelActivateCol4Row2);
            this.panelActive.Controls.Add(this.panelActivateCol4Row1);
            this.panelActive.Controls.Add(this.panelActivateCol3Row2);
            this.panelActive.Controls.Add(this.panelActivateCol3Row1);
            this.panelActive.Controls.Add(this.panelActivateCol2Row2);
            this.panelActive.Controls.Add(this.panelActivateCol2Row1);
            this.panelActive.Controls.Add(this.panelActivateCol1Row2);
            this.panelActive.Controls.Add(this.panelActiveCol1Row1);
            this.panelActive.Controls.Add(this.buttonActivateCol4);
            this.panelActive.Controls.Add(this.buttonActivateCol1);
            this.panelActive.Controls.Add(this.buttonActivateCol3);
            this.panelActive.Controls.Add(this.buttonActivateCol2);
            resources.ApplyResources(this.panelActive, "panelActive");
            this.panelActive.Name = "panelActive";
            // 
            // panelActivateCol4Row2
            // 
            this.panelActivateCol4Row2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelActivateCol4Row2.Controls.Add(this.labelActivateCol4Row2);
            resources.ApplyResources(this.panelActivateCol4Row2, "panelActivateCol4Row2");
            this.panelActivateCol4Row2.Name = "panelActivateCol4Row2";
            // 
            // labelActivateCol4Row2
            // 
            resources.ApplyResources(this.labelActivateCol4Row2, "labelActivateCol4Row2");
            this.labelActivateCol4Row2.Name = "labelActivateCol4Row2";
            // 
            // panelActivateCol4Row1
            // 
            this.panelActivateCol4Row1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelActivateCol4Row1.Controls.Add(this.labelActivateCol4Row1);
            resources.ApplyResources(this.panelActivateCol4Row1, "panelActivateCol4Row1");
            this.panelActivateCol4Row1.Name = "panelActivateCol4Row1";
            // 
            // labelActivateCol4Row1
            // 
            resources.ApplyResources(this.labelActivateCol4Row1, "labelActivateCol4Row1");
            this.labelActivateCol4Row1.Name = "labelActivateCol4Row1";
            // 
            // panelActivateCol3Row2
            // 
            this.panelActivateCol3Row2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelActivateCol3Row2.Controls.Add(this.labelActivateCol3Row2);
            resources.ApplyResources(this.panelActivateCol3Row2, "panelActivateCol3Row2");
            this.panelActivateCol3Row2.Name = "panelActivateCol3Row2";
            // 
            // labelActivateCol3Row2
            // 
            resources.ApplyResources(this.labelActivateCol3Row2, "labelActivateCol3Row2");
            this.labelActivateCol3Row2.Name = "labelActivateCol3Row2";
            // 
            // panelActivateCol3Row1
            // 
            this.panelActivateCol3Row1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelActivateCol3Row1.Controls.Add(this.labelActivateCol3Row1);
            resources.ApplyResources(this.panelActivateCol3Row1, "panelActivateCol3Row1");
            this.panelActivateCol3Row1.Name = "panelActivateCol3Row1";
            // 
            // labelActivateCol3Row1
            // 
            resources.ApplyResources(this.labelActivateCol3Row1, "labelActivateCol3Row1");
            this.labelActivateCol3Row1.Name = "labelActivateCol3Row1";
            // 
            // panelActivateCol2Row2
            // 
            this.panelActivateCol2Row2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelActivateCol2Row2.Controls.Add(this.labelActivateCol2Row2);
            resources.ApplyResources(this.panelActivateCol2Row2, "panelActivateCol2Row2");
            this.panelActivateCol2Row2.Name = "panelActivateCol2Row2";
            // 
            // labelActivateCol2Row2
            // 
            resources.ApplyResources(this.labelActivateCol2Row2, "labelActivateCol2Row2");
            this.labelActivateCol2Row2.Name = "labelActivateCol2Row2";
            // 
            // panelActivateCol2Row1
            // 
            this.panelActivateCol2Row1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelActivateCol2Row1.Controls.Add(this.labelActivateCol2Row1);
            resources.ApplyResources(this.panelActivateCol2Row1, "panelActivateCol2Row1");
            this.panelActivateCol2Row1.Name = "panelActivateCol2Row1";
            // 
            // labelActivateCol2Row1
            // 
            resources.ApplyResources(this.labelActivateCol2Row1, "labelActivateCol2Row1");
            this.labelActivateCol2Row1.Name = "labelActivateCol2Row1";
            // 
            // panelActivateCol1Row2
            // 
            this.panelActivateCol1Row2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelActivateCol1Row2.Controls.Add(this.labelActivateCol1Row2);
            resources.ApplyResources(this.panelActivateCol1Row2, "panelActivateCol1Row2");
            this.panelActivateCol1Row2.Name = "panelActivateCol1Row2";
            // 
            // labelActivateCol1Row2
            // 
            resources.ApplyResources(this.labelActivateCol1Row2, "labelActivateCol1Row2");
            this.labelActivateCol1Row2.Name = "labelActivateCol1Row2";
            // 
            // panelActiveCol1Row1
            // 
            this.panelActiveCol1Row1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelActiveCol1Row1.Controls.Add(this.labelActivateCol1Row1);
            resources.ApplyResources(this.panelActiveCol1Row1, "panelActiveCol1Row1");
            this.panelActiveCol1Row1.Name = "panelActiveCol1Row1";
            // 
            // labelActivateCol1Row1
            // 
            resources.ApplyResources(this.labelActivateCol1Row1, "labelActivateCol1Row1");
            this.labelActivateCol1Row1.Name = "labelActivateCol1Row1";
            // 
            // parameterControlI4047S1
            // 
            resources.ApplyResources(this.parameterControlI4047S1, "parameterControlI4047S1");
            this.parameterControlI4047S1.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayouts.Layout2;
            this.parameterControlI4047S1.Name = "parameterControlI4047S1";
            this.parameterControlI4047S1.ParameterId = "I4047:1";
            this.parameterControlI4047S1.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // parameterControlI4047S2
            // 
            resources.ApplyResources(this.parameterControlI4047S2, "parameterControlI4047S2");
            this.parameterControlI4047S2.LanrovelLayout = Lanrovel.Gui.ParameterToolbox.LanrovelLayouts.Layout2;
            this.parameterControlI4047S2.Name = "parameterControlI4047S2";
            this.parameterControlI4047S2.ParameterId = "I4047:2";
            this.parameterControlI4047S2.ParameterMonitor = this.parameterMonitorComponent;
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // ledControlI0x2DB8_2_7
            // 
            this.ledControlI0x2DB8_2_7.BitExpression = null;
            this.ledControlI0x2DB8_2_7.BitIndex = 7;
            resources.ApplyResources(this.ledControlI0x2DB8_2_7, "ledControlI0x2DB8_2_7");
            this.ledControlI0x2DB8_2_7.Name = "ledControlI0x2DB8_2_7";
            this.ledControlI0x2DB8_2_7.ParameterId = "I2DB8:2";
            this.ledControlI0x2DB8_2_7.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_2_7.TextRequired = false;
            // 
            // ledControlI0x2DB8_2_8
            // 
            this.ledControlI0x2DB8_2_8.BitExpression = null;
            this.ledControlI0x2DB8_2_8.BitIndex = 8;
            resources.ApplyResources(this.ledControlI0x2DB8_2_8, "ledControlI0x2DB8_2_8");
            this.ledControlI0x2DB8_2_8.Name = "ledControlI0x2DB8_2_8";
            this.ledControlI0x2DB8_2_8.ParameterId = "I2DB8:2";
            this.ledControlI0x2DB8_2_8.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_2_8.TextRequired = false;
            // 
            // ledControlI0x2DB8_2_9
            // 
            this.ledControlI0x2DB8_2_9.BitExpression = null;
            this.ledControlI0x2DB8_2_9.BitIndex = 9;
            resources.ApplyResources(this.ledControlI0x2DB8_2_9, "ledControlI0x2DB8_2_9");
            this.ledControlI0x2DB8_2_9.Name = "ledControlI0x2DB8_2_9";
            this.ledControlI0x2DB8_2_9.ParameterId = "I2DB8:2";
            this.ledControlI0x2DB8_2_9.ParameterMonitor = this.parameterMonitorComponent;
            this.ledControlI0x2DB8_2_9.TextRequired = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ledControlI0x2DB8_2_9);
            this.Controls.Add(this.ledControlI0x2DB8_2_8);
            this.Controls.Add(this.ledControlI0x2DB8_2_7);
            this.Controls.Add(this.parameterControlI4047S2);
            this.Controls.Add(this.parameterControlI4047S1);
            this.Controls.Add(this.panelActive);
            this.Controls.Add(this.parameterControlI2631S42);
            this.Controls.Add(this.parameterControlI2631S41);
            this.Controls.Add(this.parameterControlI2631S40);
            this.Controls.Add(this.parameterControlI4046);
            this.Controls.Add(this.panelGrid);
            this.MinimumSize = new System.Drawing.Size(936, 250);
            this.Name = "ParameterSetChangeoverControl";
            this.Controls.SetChildIndex(this.panelGrid, 0);
            this.Controls.SetChildIndex(this.parameterControlI4046, 0);
            this.Controls.SetChildIndex(this.parameterControlI2631S40, 0);
            this.Controls.SetChildIndex(this.parameterControlI2631S41, 0);
            this.Controls.SetChildIndex(this.parameterControlI2631S42, 0);
            this.Controls.SetChildIndex(this.panelActive, 0);
            this.Controls.SetChildIndex(this.parameterControlI4047S1, 0);
            this.Controls.SetChildIndex(this.parameterControlI4047S2, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_2_7, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_2_8, 0);
            this.Controls.SetChildIndex(this.ledControlI0x2DB8_2_9, 0);
            this.panelActive.ResumeLayout(false);
            this.panelActivateCol4Row2.ResumeLayout(false);
            this.panelActivateCol4Row1.ResumeLayout(false);
            this.panelActivateCol3Row2.ResumeLayout(false);
            this.panelActivateCol3Row1.ResumeLayout(false);
            this.panelActivateCol2Row2.ResumeLayout(false);
            this.panelActivateCol2Row1.ResumeLayout(false);
            this.panelActivateCol1Row2.ResumeLayout(false);
            this.panelActiveCol1Row1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Empty at design time. Initialize adds the grid to it.
        /// </summary>
        private Panel panelGrid;
        private ParameterControl parameterControlI4046;
        private ParameterControl parameterControlI2631S40;
        private ParameterControl parameterControlI2631S41;
        private ParameterControl parameterControlI2631S42;
        /// <summary>
        /// Enabled by SetControlInOnlineMode and SetButtonState, and each one activates one
        /// parameter set.
        /// </summary>
        private Button buttonActivateCol1;
        private Button buttonActivateCol2;
        private Button buttonActivateCol3;
        private Button buttonActivateCol4;
        /// <summary>
        /// Holds the four activate buttons and the bordered label cells laid out in two rows per
        /// column.
        /// </summary>
        private Panel panelActive;
        private Panel panelActivateCol4Row2;
        private Label labelActivateCol4Row2;
        private Panel panelActivateCol4Row1;
        private Label labelActivateCol4Row1;
        private Panel panelActivateCol3Row2;
        private Label labelActivateCol3Row2;
        private Panel panelActivateCol3Row1;
        private Label labelActivateCol3Row1;
        private Panel panelActivateCol2Row2;
        private Label labelActivateCol2Row2;
        private Panel panelActivateCol2Row1;
        private Label labelActivateCol2Row1;
        private Panel panelActivateCol1Row2;
        private Label labelActivateCol1Row2;
        private Panel panelActiveCol1Row1;
        private Label labelActivateCol1Row1;
        private ParameterControl parameterControlI4047S1;
        private ParameterControl parameterControlI4047S2;
        /// <summary>
        /// The dialogs whose file names the import and export handlers use.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Each LED shows one bit of the same parameter, and text is turned off.
        /// </summary>
        private LedControl ledControlI0x2DB8_2_7;
        private LedControl ledControlI0x2DB8_2_8;
        private LedControl ledControlI0x2DB8_2_9;
    }
}
