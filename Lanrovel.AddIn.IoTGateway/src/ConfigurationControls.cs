/*
 * Edits one device's IoT gateway configuration in a WinForms user control: a parameter picker, a
 * tree of device, topic list, topics and topic parameters, and a detail panel chosen by the
 * selected node. Initialize fetches the shared configuration and calls LoadConfig, which chooses
 * or creates the device's entry and builds the tree. Edit handlers then write straight into the
 * entry returned by DeviceConfiguration. They find topics by node text and parameters by the id
 * string in the node Tag, so tree and model must stay in step. Explicit saves, and the prompts
 * shown on closing or removing the device, write the file through Save.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Model.ProjectManager;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using System.Collections.Generic;
using Lanrovel.Model.Parameter;
using Lanrovel.Engineering;
using Lanrovel.Model.Communication;
using Lanrovel.Services.ApplicationLogic;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.IoTGateway.Contracts.ConfigurationModel;
using System.IO;
using Lanrovel.Model.Configuration;
using Lanrovel.Services.Configuration;
using System.Drawing;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using Lanrovel.IoTGateway.Contracts;
using Lanrovel.Implementations.IoTGateway;
using System.Globalization;
using System.Text.RegularExpressions;
using ParameterAccess = Lanrovel.Model.Parameter.ParameterAttributes;

namespace Lanrovel.AddIn.IoTGateway
{
    public partial class ConfigurationControl : UserControl, IAddInControl
    {
        /// <summary>
        /// The device whose configuration is edited. It is set once in Initialize and is the key
        /// for DeviceConfiguration and for every service lookup below.
        /// </summary>
        private IDevice Device { get; set; }
        /// <summary>
        /// Shared configuration obtained from IoTConfigurationData for the device.
        /// CheckModifiedAndSave and the closing handler clear it and set it to null, after which
        /// DeviceConfiguration returns null.
        /// </summary>
        private IIoTConfiguration IoTConfiguration { get; set; }

        /// <summary>
        /// Reads and replaces this device's entry in IoTConfiguration by Device.Id. The getter
        /// yields null once IoTConfiguration is null, so handlers test it before writing.
        /// </summary>
        private IDeviceConfiguration DeviceConfiguration
        {
            get
            {
                if (IoTConfiguration == null) return null;
                return IoTConfiguration.DeviceConfiguration(Device.Id);
            }
            set { IoTConfiguration.DeviceConfiguration(Device.Id, value); }
        }

        private IApplicationLogic ApplicationLogic { get; set; }
        private IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// The device and topic panels start hidden until treeViewConfiguration_AfterSelect shows
        /// the one matching the selected node. The designer turns the selection control's buttons
        /// off; they are switched on here so its open and save clicks reach this control.
        /// </summary>
        public ConfigurationControl()
        {
            InitializeComponent();

            panelConfigrationDevice.Visible = false;
            panelConfigrationTopic.Visible = false;

            parameterSelectionControl.ShowButtons = true;
            parameterSelectionControl.OpenClick += ParameterSelectionControl_OpenClick;
            parameterSelectionControl.SaveClick += ParameterSelectionControl_SaveClick;
        }

        #region IAddInControl Members

        /// <summary>
        /// The add-in host gets this control itself as its visible surface.
        /// </summary>
        public Control AddInControl => this;

        public IAddInControlDescription AddInControlDescription { get; set; }

        /// <summary>
        /// Each time the control is shown, the load-IP button is re-evaluated against the device's
        /// current cached connection.
        /// </summary>
        public void OnShowAddInControl()
        {
            RefreshConnectionButtonState(Device);
        }

        public void OnHideAddInControl()
        {
        }

        /// <summary>
        /// Must run before user interaction. It subscribes to the application events, stores the
        /// device, hands the parameter list to the picker, loads the configuration and builds the
        /// tree. Without an initialized SystemManager only the device is stored and the tree stays
        /// empty.
        /// </summary>
        public void Initialize(IDevice device)
        {
            ApplicationLogic = SystemManager.GetService<IApplicationLogic>();
            if (ApplicationLogic != null)
            {
                // Both closing and project element removal lead to the unsaved-changes prompt.
                // Dispose detaches the same two handlers.
                ApplicationLogic.ApplicationClosing += ApplicationLogicOnApplicationClosing;
                ApplicationLogic.RemovingProjectElements += ApplicationLogic_RemovingProjectElements;
            }

            Device = device;

            if (SystemManager.IsInitialized)
            {
                // IoTConfiguration must be set before LoadConfig, which reads its Devices list and
                // Type.
                IoTConfiguration = IoTConfigurationData.GetInstance(Device).IoTConfiguration;

                ParameterManager = SystemManager.GetService<IParameterManager>();
                // The full parameter list of the device goes to the selection control, which later
                // supplies SelectedParameters to buttonRight_Click and RefreshButtonRightState.
                List<IParameter> parameters = ParameterManager.GetParameters(device).ToList();

                parameterSelectionControl.Initialize(device, parameters);
            }

            if (SystemManager.IsInitialized)
            {
                // LoadConfig selects or creates the device entry, so the identification on the
                // next line is written into whichever entry ended up in place.
                LoadConfig(device);

                DeviceConfiguration.Device.Description.Device.LanrovelSoftwareIdentification = GetLanrovelSoftwareIdentificationNode(Device);

                // Resets the modified state after loading and the identification write, so
                // IsModified checks in the save prompts start from this point.
                IoTConfiguration.ResetModified();
            }

            // Nothing has been chosen for transfer yet. AfterSelect and RefreshButtonRightState
            // enable the arrow button later.
            buttonRight.Enabled = false;
        }

        /// <summary>
        /// Fetches the application logic service again instead of reusing the property. It then
        /// detaches the two handlers subscribed in Initialize, so the service no longer calls into
        /// this control after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();

                ApplicationLogic = SystemManager.GetService<IApplicationLogic>();
                if (ApplicationLogic != null)
                {
                    ApplicationLogic.ApplicationClosing -= ApplicationLogicOnApplicationClosing;
                    ApplicationLogic.RemovingProjectElements -= ApplicationLogic_RemovingProjectElements;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Returns true only when the user cancels the save prompt, telling the caller to abort. On
        /// Yes it runs Save and on No it discards. In both cases, and when nothing was modified,
        /// the configuration is cleared and dropped. Returns false when IoTConfiguration is already
        /// null.
        /// </summary>
        private bool CheckModifiedAndSave()
        {
            if (IoTConfiguration == null) return false;
            if (IoTConfiguration.IsModified())
            {
                // Falls back to the Unknown resource text when no display info provider is
                // registered.
                string displayName = Resources.Unknown;
                IDeviceDisplayInfoProvider displayInfoProvider = SystemManager.GetService<IDeviceDisplayInfoProvider>();
                if (displayInfoProvider != null)
                {
                    displayName = displayInfoProvider.GetDeviceDisplayInfo(Device).DisplayText;
                }
                DialogResult dr = MessageBox.Show(string.Format(Resources.SaveChangesText, displayName), Resources.SaveChangesHeadline, MessageBoxButtons.YesNoCancel);
                // Cancel returns before the clearing below, so the configuration and its pending
                // changes stay in place.
                if (dr == DialogResult.Cancel) return true;
                if (dr == DialogResult.Yes)
                {
                    // Save shows its own file dialog and writes only if a file is chosen there.
                    Save();
                }
            }
            IoTConfiguration.Clear();
            IoTConfiguration = null;
            return false;
        }

        /// <summary>
        /// Same prompt as CheckModifiedAndSave, but Cancel is passed back through eventArgs.Cancel
        /// so the application stays open.
        /// </summary>
        private void ApplicationLogicOnApplicationClosing(object sender, CancelEventArgs eventArgs)
        {
            if (IoTConfiguration == null) return;
            if (IoTConfiguration.IsModified())
            {
                string displayName = Resources.Unknown;
                IDeviceDisplayInfoProvider displayInfoProvider = SystemManager.GetService<IDeviceDisplayInfoProvider>();
                if (displayInfoProvider != null)
                {
                    displayName = displayInfoProvider.GetDeviceDisplayInfo(Device).DisplayText;
                }
                DialogResult dr = MessageBox.Show(string.Format(Resources.SaveChangesText, displayName), Resources.SaveChangesHeadline, MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.Cancel)
                {
                    eventArgs.Cancel = true;
                    return;
                }
                if (dr == DialogResult.Yes)
                {
                    Save();
                }
            }
            IoTConfiguration.Clear();
            IoTConfiguration = null;
        }

        /// <summary>
        /// Reacts only when this control's device is among the removed elements. A cancel from the
        /// prompt is OR-ed into args.Cancel so a cancel set earlier is never reset, and the handler
        /// then stops at once.
        /// </summary>
        private void ApplicationLogic_RemovingProjectElements(object sender, RemovingProjectElementsEventArgs args)
        {
            foreach (IProjectElement pe in args.RemovingElements)
            {
                IDevice device = pe as IDevice;
                if (device == null) continue;
                if (device.Id != Device.Id) continue;

                bool cancel = CheckModifiedAndSave();
                args.Cancel = args.Cancel || cancel;
                if (cancel) return;
            }
        }

        /// <summary>
        /// Chooses the configuration entry for the device, then rebuilds the tree from it. An entry
        /// already carrying the device's id is used directly. Otherwise each stored entry is
        /// compared with the device's identification and may be adopted, sometimes after a
        /// question. If none is adopted, the configuration is cleared and a fresh entry is seeded
        /// with the device name as client id.
        /// </summary>
        private void LoadConfig(IDevice device)
        {
            // Identification of the current device, compared below with the identification saved
            // in each loaded entry.
            LanrovelSoftwareIdentificationNode deviceLanrovelSoftwareIdentification = GetLanrovelSoftwareIdentificationNode(device);


            // An entry keyed by this device's id needs no matching and asks no questions.
            if (IoTConfiguration.Devices.Any(o => o.Id == device.Id))
            {
                IoTConfiguration.GetConfig(device.Id);
            }
            else
            {
                // Set when any entry was adopted. It stays false if every entry was declined or
                // skipped.
                bool Loaded = false;
                // Every entry is checked, so a later accepted entry replaces an earlier one, a declined
                // one leaves it, and more than one question may be shown.
                foreach (GatewayDeviceNode node in IoTConfiguration.Devices.ToList())
                {
                    // Loads the stored entry so its saved software identification can be compared
                    // with the device's.
                    IDeviceConfiguration deviceConfiguration = IoTConfiguration.GetConfig(node.Id);
                    // With the same encoded type the versions decide. A different encoded type
                    // always leads to the question in the else branch.
                    if(deviceConfiguration.Device.Description.Device.LanrovelSoftwareIdentification.EncodedType == deviceLanrovelSoftwareIdentification.EncodedType)
                    {
                        Version loadVersion;
                        Version deviceVersion;
                        // deviceVersion is parsed from the stored entry and loadVersion from the
                        // current device. If either string fails to parse, this entry is neither
                        // adopted nor asked about.
                        if (Version.TryParse(deviceConfiguration.Device.Description.Device.LanrovelSoftwareIdentification.Version, out deviceVersion) && Version.TryParse(deviceLanrovelSoftwareIdentification.Version, out loadVersion)) 
                        {
                            // A current device that is the same or newer is adopted silently.
                            // Stored 1.2 against device 1.3 gives CompareTo 1 and is taken. Stored
                            // 1.3 against device 1.2 gives -1 and leads to the question.
                            if (loadVersion.CompareTo(deviceVersion) >= 0)
                            {
                                // The setter stores the entry under this device's id through
                                // IoTConfiguration.DeviceConfiguration.
                                DeviceConfiguration = deviceConfiguration;
                                Loaded = true;
                            }
                            else
                            {
                                var dr = MessageBox.Show(this, Resources.DifferentDeviceWarningText, Resources.DifferentDeviceWarningHeadline, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (dr == DialogResult.Yes)
                                {
                                    DeviceConfiguration = deviceConfiguration;
                                    Loaded = true;
                                }
                            }

                        }
                    }
                    else
                    {
                        var dr = MessageBox.Show(this, Resources.DifferentDeviceWarningText, Resources.DifferentDeviceWarningHeadline, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if(dr == DialogResult.Yes)
                        {
                            DeviceConfiguration = deviceConfiguration;
                            Loaded = true;
                        }
                    }                    
                }

                // Nothing adopted: every loaded entry is dropped and a new entry is requested for
                // the device id.
                if (!Loaded)
                {
                    IoTConfiguration.Clear();
                    IoTConfiguration.GetConfig(device.Id);
                    IDeviceDisplayInfoProvider displayInfoProvider = SystemManager.GetService<IDeviceDisplayInfoProvider>();
                    // Without the display info provider, the client id text box keeps its previous
                    // text.
                    if (displayInfoProvider!= null)
                    {
                        // The device name becomes the default client id of the new entry.
                        DeviceConfiguration.ClientId = displayInfoProvider.GetDeviceDisplayInfo(Device).DeviceName;
                        textBoxDeviceClientId.Text = DeviceConfiguration.ClientId;
                    }
                }
            }

            // Checking this radio runs radioButtonMqtt_CheckedChanged, which sets the type again
            // and switches the visible fields. An MQTT type leaves the radios untouched.
            if (IoTConfiguration.Type == ConfigTypes.OpcUa) radioButtonOpcUa.Checked = true;

            // The tree is rebuilt from scratch: a device root, one topic list node under it, then
            // one node per topic and per topic parameter.
            treeViewConfiguration.Nodes.Clear();

            TreeNode deviceNode = new TreeNode { AppliedNodeType = NodeType.Device };
            // The root caption shows the client id in brackets. A client id of Press1 gives the
            // Device resource text followed by (Press1).
            deviceNode.Text = string.Format("{0} ({1})", Resources.Device, textBoxDeviceClientId.Text);
            treeViewConfiguration.Nodes.Add(deviceNode);

            TreeNode topicListNode = new TreeNode { AppliedNodeType = NodeType.TopicList };
            topicListNode.Text = Resources.TopicList;
            deviceNode.Nodes.Add(topicListNode);
            deviceNode.Expand();

            foreach (GatewayTopicNode topic in DeviceConfiguration.Topics)
            {
                TreeNode topicNode = new TreeNode { AppliedNodeType = NodeType.Topic };
                topicNode.Text = topic.Name;
                // Topic nodes carry the model topic in Tag, but every lookup in this control
                // matches topics by node Text instead.
                topicNode.Tag = topic;
                topicListNode.Nodes.Add(topicNode);
                topicListNode.Expand();
                List<TopicParameterNode> parametersToRemove = new List<TopicParameterNode>();
                foreach (TopicParameterNode topicParameter in topic.Parameters)
                {
                    // The stored id string is tried first as an index id and then as a code id. If
                    // both fail, or the device has no such parameter, the entry is queued for
                    // removal.
                    ParameterId paramId = Lanrovel.Model.Parameter.IndexId.FromIdString(topicParameter.ParameterId);
                    if (paramId == null) paramId = Lanrovel.Model.Parameter.CodeId.FromIdString(topicParameter.ParameterId);
                    if (paramId == null || ParameterManager.GetParameter(device, paramId) == null)
                    {
                        parametersToRemove.Add(topicParameter);
                    }
                    else
                    {
                        TreeNode parameterNode = new TreeNode { AppliedNodeType = NodeType.Parameter };
                        parameterNode.Text = topicParameter.Name;
                        // Parameter nodes keep the id string in Tag. The parameter handlers and
                        // the duplicate check in buttonRight_Click use it as the key.
                        parameterNode.Tag = topicParameter.ParameterId;
                        topicNode.Nodes.Add(parameterNode);
                    }
                }

                // Removal happens in this second loop because topic.Parameters is being enumerated
                // in the loop above.
                foreach (TopicParameterNode node in parametersToRemove)
                {
                    topic.Parameters.Remove(node);
                }
                // One message per topic that lost entries, with the count, e.g. 2 when two stored
                // ids no longer resolve.
                if (parametersToRemove.Count > 0) MessageBox.Show(string.Format(Resources.RemovedParameterText, parametersToRemove.Count), Resources.RemovedParameterHeadline, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Selecting the root runs AfterSelect, which shows the device panel and fills the
            // client id and IP address.
            treeViewConfiguration.SelectedNode = deviceNode;
        }

        /// <summary>
        /// Client id committed from the text box on Leave or Return. buttonRootTopicAdd_Click
        /// copies it into each new topic.
        /// </summary>
        private string ClientId { get; set; }

        #region Device Events

        /// <summary>
        /// Transfers the parameter selection to the selected tree node. On the device node, a
        /// single selected parameter becomes the client id template. On a topic node, every
        /// selected parameter not yet under the topic is added to both tree and model. Other node
        /// types do nothing.
        /// </summary>
        private void buttonRight_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;

            switch (node.AppliedNodeType)
            {
                case NodeType.Device:
                    if (parameterSelectionControl.SelectedParameters.Count == 1)
                    {
                        // The client id becomes a placeholder such as %X% for a parameter whose id
                        // string is X; see GetParameterTemplate.
                        textBoxDeviceClientId.Text = GetParameterTemplate(parameterSelectionControl.SelectedParameters[0]);
                        DeviceConfiguration.ClientId = textBoxDeviceClientId.Text;
                        treeViewConfiguration.Nodes[0].Text = string.Format("{0} ({1})", Resources.Device, textBoxDeviceClientId.Text);
                        // Disabled because the client id now equals the template, the same
                        // condition RefreshButtonRightState uses.
                        buttonRight.Enabled = false;
                    }
                    break;
                case NodeType.Topic:
                    if (parameterSelectionControl.SelectedParameters.Count > 0)
                    {
                        // The topic is found by name. A tree node without a model topic of that
                        // name gets nothing added.
                        if (DeviceConfiguration.Topics.Any(o => o.Name == node.Text))
                        {
                            GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == node.Text);
                            foreach (IParameter selectedParameter in parameterSelectionControl.SelectedParameters)
                            {
                                bool isAdded = false;
                                // Duplicates are detected against the tree node Tags, not against
                                // the model list.
                                foreach (TreeNode nodeParameter in node.Nodes)
                                {
                                    if (nodeParameter.Tag.ToString() == selectedParameter.Id.IdString)
                                    {
                                        isAdded = true;
                                        break;
                                    }
                                }

                                if (!isAdded)
                                {
                                    TreeNode parameterNode = new TreeNode();
                                    parameterNode.AppliedNodeType = NodeType.Parameter;
                                    // The default caption is the id string and display name
                                    // separated by a space. It also becomes the model name a few
                                    // lines below.
                                    parameterNode.Text = string.Format("{0} {1}", selectedParameter.Id.IdString, selectedParameter.DisplayName);
                                    parameterNode.Tag = selectedParameter.Id.IdString;
                                    node.Nodes.Add(parameterNode);
                                    node.Expand();

                                    TopicParameterNode topicParameter;
                                    // An existing model entry with the same id is reused and
                                    // overwritten instead of being added a second time.
                                    if (topic.Parameters.Any(o => o.ParameterId == selectedParameter.Id.IdString))
                                    {
                                        topicParameter = topic.Parameters.First(o => o.ParameterId == selectedParameter.Id.IdString);
                                    }
                                    else
                                    {
                                        topicParameter = new TopicParameterNode();
                                        topicParameter.ParameterId = selectedParameter.Id.IdString;
                                        topic.Parameters.Add(topicParameter);
                                    }
                                    topicParameter.Name = parameterNode.Text;

                                    // On failure both the model entry and the tree node are
                                    // removed again, and the user is told which parameter was
                                    // skipped.
                                    bool fail = !SetParameterInformation(selectedParameter, ref topicParameter);
                                    if (fail)
                                    {
                                        topic.Parameters.Remove(topicParameter);
                                        node.Nodes.Remove(parameterNode);
                                        MessageBox.Show(string.Format(Resources.ParameterNotUsed, selectedParameter.FullName));
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies data type, unit, access flags and option details of a parameter into a topic
        /// parameter entry. Returns false when an allowed value key is not an integer; entries
        /// added before that point stay, and the caller removes the whole entry. Each option check
        /// is independent, so an option matching several interfaces runs each block, and the last
        /// one that sets DataType.Length wins.
        /// </summary>
        private bool SetParameterInformation(IParameter selectedParameter, ref TopicParameterNode topicParameterNode)
        {
            topicParameterNode.DataType.Value = selectedParameter.ItemDataType.ToString();
            topicParameterNode.Unit = selectedParameter.Unit;
            // Each flag is true only if every bit of its mask is set in Attributes.
            topicParameterNode.Attributes.AccessRead = (selectedParameter.Attributes & ParameterAccess.ReadAccess) == ParameterAccess.ReadAccess;
            topicParameterNode.Attributes.AccessWrite = (selectedParameter.Attributes & ParameterAccess.WriteAccess) == ParameterAccess.WriteAccess;
            topicParameterNode.Attributes.CinhDependend = (selectedParameter.Attributes & ParameterAccess.RequiresCInhibitBeforeWrite) == ParameterAccess.RequiresCInhibitBeforeWrite;
            topicParameterNode.Attributes.Invisible = (selectedParameter.Attributes & ParameterAccess.Invisible) == ParameterAccess.Invisible;
            topicParameterNode.Attributes.ExcludeFromDownload = (selectedParameter.Attributes & ParameterAccess.ExcludeFromDownload) == ParameterAccess.ExcludeFromDownload;
            topicParameterNode.Attributes.PDOMapping = (selectedParameter.Attributes & ParameterAccess.PdoMapping) == ParameterAccess.PdoMapping;

            if (selectedParameter.Option is ILinearValue)
            {
                ILinearValue linearValue = (ILinearValue)selectedParameter.Option;

                // The display factor is copied as the numerator and denominator pair of the linear
                // option.
                topicParameterNode.DisplayFactor.Denominator = linearValue.Denominator;
                topicParameterNode.DisplayFactor.Numerator = linearValue.Numerator;
                if (linearValue.LowLimit != null && linearValue.LowLimit.Value != null)
                {
                    // Limits are written with the invariant culture, so 1.5 is stored as 1.5
                    // whatever the UI culture. A missing limit leaves the field unchanged.
                    topicParameterNode.Limits.LowLimit = string.Format(CultureInfo.InvariantCulture,"{0}", linearValue.LowLimit.Value);
                }
                if (linearValue.HighLimit != null && linearValue.HighLimit.Value != null)
                {
                    topicParameterNode.Limits.HighLimit = string.Format(CultureInfo.InvariantCulture, "{0}", linearValue.HighLimit.Value);
                }
            }

            if (selectedParameter.Option is IAllowedValueList)
            {
                foreach (var item in ((IAllowedValueList)selectedParameter.Option).AllowedValues)
                {
                    SelectTextNode selectNode = new SelectTextNode();
                    int val;
                    // Keys are turned into text and parsed as int. A key of 3 gives value 3, while
                    // a key of 2.5 makes the whole parameter fail.
                    if (int.TryParse(item.Key.Value.ToString(), out val))
                    {
                        selectNode.Value = val;
                        selectNode.Text = item.Value;
                        topicParameterNode.SelectList.SelectList.Add(selectNode);
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            if (selectedParameter.Option is IArrayOption)
            {
                IArrayOption arrayOption = (IArrayOption)selectedParameter.Option;
                topicParameterNode.DataType.Length = arrayOption.Length;
            }

            if (selectedParameter.Option is IBitField)
            {
                IBitField bitFieldOption = (IBitField)selectedParameter.Option;
                // For a bit field the length is the bit count, and one text entry is added per
                // bit; BitCount 3 gives entries for bits 0, 1 and 2.
                topicParameterNode.DataType.Length = bitFieldOption.BitCount;
                for (int i = 0; i < bitFieldOption.BitCount; i++)
                {
                    BitTextNode node = new BitTextNode();
                    node.BitPos = i;
                    node.Text = bitFieldOption.GetBitText(i);
                    topicParameterNode.BitList.BitTextList.Add(node);
                }
            }

            if (selectedParameter.Option is Lanrovel.Model.Parameter.IStringOption)
            {
                Lanrovel.Model.Parameter.IStringOption stringOption = (Lanrovel.Model.Parameter.IStringOption)selectedParameter.Option;
                // String options report their length as the data type length.
                topicParameterNode.DataType.Length = stringOption.Length;
            }
            return true;
        }

        /// <summary>
        /// The topic panel's add button is disabled in AfterSelect whenever a topic is selected.
        /// Topics are created through buttonRootTopicAdd_Click.
        /// </summary>
        private void buttonTopicAdd_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Node painted as highlighted by treeViewConfiguration_Validating. AfterSelect restores
        /// its colors before the next node is painted.
        /// </summary>
        public TreeNode PreviousSelectedNode { get; set; }

        /// <summary>
        /// Paints the selected node in highlight colors so the selection stays visible after the
        /// tree loses focus, and remembers it for AfterSelect. It is also called directly, always
        /// with a null sender, from Leave, the device case of AfterSelect and after a topic is
        /// added.
        /// </summary>
        private void treeViewConfiguration_Validating(object sender, CancelEventArgs e)
        {
            treeViewConfiguration.SelectedNode.BackColor = SystemColors.Highlight;
            treeViewConfiguration.SelectedNode.ForeColor = Color.White;
            PreviousSelectedNode = (TreeNode)treeViewConfiguration.SelectedNode;
        }

        private void treeViewConfiguration_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Undoes the manual highlight of the previously painted node by copying the tree's own
            // colors back.
            if (PreviousSelectedNode != null)
            {
                PreviousSelectedNode.BackColor = treeViewConfiguration.BackColor;
                PreviousSelectedNode.ForeColor = treeViewConfiguration.ForeColor;
            }

            TreeNode node = e.Node as TreeNode;
            if (node == null) return;
            // The arrow button's tooltip is cleared here. RefreshButtonRightState sets it again
            // only for device and topic nodes.
            toolTip1.SetToolTip(buttonRight, string.Empty);
            // Exactly one of the four detail panels is shown per node type, and the default case
            // hides all of them.
            switch (node.AppliedNodeType)
            {
                case NodeType.Device:
                    panelConfigrationDevice.Visible = true;
                    panelConfigurationRootTopic.Visible = false;
                    panelConfigrationTopic.Visible = false;
                    panelConfigurationParameter.Visible = false;

                    buttonRight.Enabled = true;

                    if (DeviceConfiguration != null)
                    {
                        textBoxDeviceClientId.Text = DeviceConfiguration.ClientId;
                        // The IP box shows the stored connection value. Setting it runs
                        // textBoxIpAddress_TextChanged, which updates ipAddressValid.
                        textBoxIpAddress.Text = DeviceConfiguration.Device.Connection.Connection.Value;
                    }
                    treeViewConfiguration.Nodes[0].Text = string.Format("{0} ({1})", Resources.Device, textBoxDeviceClientId.Text);

                    // Paints the device node as selected right away and records it as
                    // PreviousSelectedNode.
                    treeViewConfiguration_Validating(null, new System.ComponentModel.CancelEventArgs());

                    RefreshButtonRightState();
                    break;
                case NodeType.TopicList:
                    panelConfigrationDevice.Visible = false;
                    panelConfigurationRootTopic.Visible = true;
                    panelConfigrationTopic.Visible = false;
                    panelConfigurationParameter.Visible = false;

                    // On the topic list only adding is possible; remove and rename are disabled.
                    buttonRootTopicAdd.Enabled = true;
                    buttonRootTopicRemove.Enabled = false;
                    buttonRootTopicRename.Enabled = false;

                    buttonRight.Enabled = false;
                    break;
                case NodeType.Topic:
                    panelConfigrationDevice.Visible = false;
                    panelConfigurationRootTopic.Visible = false;
                    panelConfigrationTopic.Visible = true;
                    panelConfigurationParameter.Visible = false;

                    buttonTopicAdd.Enabled = false;
                    buttonTopicRemove.Enabled = true;
                    buttonTopicRename.Enabled = true;

                    buttonRight.Enabled = true;

                    // GetTopicProperties fills the topic fields with loadProperties raised, so the
                    // change handlers do not write those values back.
                    GetTopicProperties();
                    RefreshButtonRightState();
                    break;
                case NodeType.Parameter:
                    panelConfigrationDevice.Visible = false;
                    panelConfigurationRootTopic.Visible = false;
                    panelConfigrationTopic.Visible = false;
                    panelConfigurationParameter.Visible = true;

                    buttonRight.Enabled = false;

                    // A parameter entry is found through its parent topic's name and its own Tag
                    // id. If either lookup fails, the fields keep their previous text.
                    TreeNode parentNode = node.Parent;
                    if (DeviceConfiguration != null)
                    {
                        if (DeviceConfiguration.Topics.Any(o => o.Name == parentNode.Text))
                        {
                            GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == parentNode.Text);
                            if (topic.Parameters.Any(o => o.ParameterId == node.Tag.ToString()))
                            {
                                TopicParameterNode topicParameter = topic.Parameters.First(o => o.ParameterId == node.Tag.ToString());
                                labelParameterAddress.Text = topicParameter.ParameterId;
                                textBoxParameterName.Text = topicParameter.Name;
                                textBoxParameterIdentifier.Text = topicParameter.Identifier;
                            }
                        }
                    }
                    break;
                default:
                    panelConfigrationDevice.Visible = false;
                    panelConfigurationRootTopic.Visible = false;
                    panelConfigrationTopic.Visible = false;
                    panelConfigurationParameter.Visible = false;

                    buttonRight.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Before removing the node, moves the selection to the previous sibling, or to the parent
        /// when the topic is the first child. The removed node is therefore never left selected.
        /// The model topic with the same name is removed afterwards.
        /// </summary>
        private void buttonTopicRemove_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;
            TreeNode parentNode = node.Parent;
            // The name is kept in a local because the node is already gone when the model is
            // searched.
            string nodeName = node.Text;
            TreeNode previousNode = null;
            foreach (TreeNode child in parentNode.Nodes)
            {
                if (child == node) break;
                previousNode = child;
            }
            if (previousNode != null)
            {
                treeViewConfiguration.SelectedNode = previousNode;
            }
            else
            {
                treeViewConfiguration.SelectedNode = parentNode;
            }
            parentNode.Nodes.Remove(node);
            if (DeviceConfiguration != null)
            {
                if (DeviceConfiguration.Topics.Any(o => o.Name == nodeName))
                {
                    GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == nodeName);
                    DeviceConfiguration.RemoveTopic(topic);
                }
            }
        }

        /// <summary>
        /// Renames the selected topic in tree and model. A name already used by another topic is
        /// rejected. Keeping the same name is allowed because of the nodeName comparison.
        /// </summary>
        private void buttonTopicRename_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;

            using (NewTopicForm dlg = new NewTopicForm(Resources.Rename))
            {
                string nodeName = node.Text;
                dlg.TopicName = node.Text;
                if (dlg.ShowDialog(this) == DialogResult.OK && DeviceConfiguration != null)
                {
                    if (DeviceConfiguration.Topics.Any(o => o.Name == dlg.TopicName) && nodeName != dlg.TopicName)
                    {
                        MessageBox.Show(Resources.TopicExists, Resources.TopicExistsCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    node.Text = dlg.TopicName;

                    // The model topic is searched under the old name, since topics are keyed by
                    // name.
                    if (DeviceConfiguration.Topics.Any(o => o.Name == nodeName))
                    {
                        GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == nodeName);
                        topic.Name = node.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the selected parameter's caption to the id and display name form used when it was
        /// added, resolving the parameter from the Tag id string.
        /// </summary>
        private void buttonParameterDefaultName_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;
            string address = node.Tag.ToString();
            if (address == null) return;


            IParameter parameter = ParameterManager.GetParameter(Device, ParameterId.FromIdString(address));

            node.Text = string.Format("{0} {1}", parameter.Id.IdString, parameter.DisplayName);
            textBoxParameterName.Text = node.Text;
        }

        private void textBoxParameterName_Leave(object sender, EventArgs e)
        {
            SetParameterName();
        }

        /// <summary>
        /// Remembers the name on entry so Escape in textBoxParameterName_KeyUp can restore it.
        /// </summary>
        private void textBoxParameterName_Enter(object sender, EventArgs e)
        {
            lastParameterName = textBoxParameterName.Text;
        }

        private void textBoxParameterName_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape only restores the text box. The model is written on Return or Leave, through
            // SetParameterName.
            if (e.KeyCode == Keys.Escape)
            {
                textBoxParameterName.Text = lastParameterName;
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                SetParameterName();
            }
        }

        /// <summary>
        /// Writes the text box to the selected node's caption and to the matching model entry,
        /// found by parent topic name and Tag id. Skipped while loadProperties is set.
        /// </summary>
        private void SetParameterName()
        {
            if (loadProperties) return;
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;
            node.Text = textBoxParameterName.Text;

            TreeNode parentNode = node.Parent;
            if (DeviceConfiguration != null)
            {
                if (DeviceConfiguration.Topics.Any(o => o.Name == parentNode.Text))
                {
                    GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == parentNode.Text);
                    if (topic.Parameters.Any(o => o.ParameterId == node.Tag.ToString()))
                    {
                        TopicParameterNode topicParameter = topic.Parameters.First(o => o.ParameterId == node.Tag.ToString());
                        topicParameter.Name = textBoxParameterName.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the model entry with the node's Tag id from its parent topic, then removes the
        /// tree node. The node is removed even when no model entry matches.
        /// </summary>
        private void buttonParameterRemove_Click(object sender, EventArgs e)
        {
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;
            TreeNode parentNode = node.Parent;
            string address = node.Tag.ToString();
            if (!string.IsNullOrEmpty(address) && DeviceConfiguration != null)
            {
                if (DeviceConfiguration.Topics.Any(o => o.Name == parentNode.Text))
                {
                    GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == parentNode.Text);
                    if (topic.Parameters.Any(o => o.ParameterId == address))
                    {
                        TopicParameterNode topicParameter = topic.Parameters.First(o => o.ParameterId == address);
                        topic.Parameters.Remove(topicParameter);
                    }
                }
            }
            if (parentNode != null) parentNode.Nodes.Remove(node);
        }

        /// <summary>
        /// Asks for a name, then adds a topic node under the selected topic list node and a model
        /// topic carrying client id, device id and the name. Duplicate names are refused with a
        /// message, since topics are matched by name.
        /// </summary>
        private void buttonRootTopicAdd_Click(object sender, EventArgs e)
        {
            using (NewTopicForm dlg = new NewTopicForm(Resources.Add))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    if (DeviceConfiguration != null)
                    {
                        if (!DeviceConfiguration.Topics.Any(o => o.Name == dlg.TopicName))
                        {
                            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
                            if (node == null) return;
                            TreeNode newNode = new TreeNode { AppliedNodeType = NodeType.Topic };
                            newNode.Text = dlg.TopicName;
                            node.Nodes.Add(newNode);
                            node.Expand();
                            // Selecting the new node runs AfterSelect, which shows the topic
                            // panel. The model topic is only added a few lines later, so
                            // GetTopicProperties does not find it during this selection.
                            treeViewConfiguration.SelectedNode = newNode;
                            treeViewConfiguration_Validating(null, new System.ComponentModel.CancelEventArgs());

                            GatewayTopicNode topic = new GatewayTopicNode();
                            topic.ClientId = ClientId;
                            topic.DeviceId = Device.Id;
                            topic.Name = dlg.TopicName;
                            DeviceConfiguration.AddTopic(topic);
                        }
                        else
                        {
                            MessageBox.Show(Resources.TopicExists, Resources.TopicExistsCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remembers the client id on entry so Escape can restore it.
        /// </summary>
        private void textBoxDeviceClientId_Enter(object sender, EventArgs e)
        {
            lastClientId = textBoxDeviceClientId.Text;
        }

        /// <summary>
        /// Raised by GetTopicProperties while it fills the topic controls. The Set methods and
        /// checkBoxTopicInitial_CheckedChanged return at once while it is set.
        /// </summary>
        bool loadProperties = false;

        /// <summary>
        /// Commits the client id: stores it in ClientId, updates the root caption and writes it to
        /// the model entry when one exists.
        /// </summary>
        private void textBoxDeviceClientId_Leave(object sender, EventArgs e)
        {
            ClientId = textBoxDeviceClientId.Text;
            treeViewConfiguration.Nodes[0].Text = string.Format("{0} ({1})", Resources.Device, textBoxDeviceClientId.Text);
            if (DeviceConfiguration != null)
            {
                DeviceConfiguration.ClientId = ClientId;
            }
        }

        private string lastClientId;

        /// <summary>
        /// Return commits exactly as Leave does. Escape puts back the value remembered on Enter
        /// without committing.
        /// </summary>
        private void textBoxDeviceClientId_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                textBoxDeviceClientId.Text = lastClientId;
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                ClientId = textBoxDeviceClientId.Text;
                treeViewConfiguration.Nodes[0].Text = string.Format("{0} ({1})", Resources.Device, textBoxDeviceClientId.Text);
                if (DeviceConfiguration != null)
                {
                    DeviceConfiguration.ClientId = ClientId;
                }
            }
        }
        #endregion

        #region Topic Events

        /// <summary>
        /// Checking adds an AfterConfigChanged publish event to the topic; unchecking removes the
        /// first such event. Ignored while loadProperties is set.
        /// </summary>
        private void checkBoxTopicInitial_CheckedChanged(object sender, EventArgs e)
        {
            if (loadProperties) return;
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;

            if (DeviceConfiguration != null)
            {
                if (DeviceConfiguration.Topics.Any(o => o.Name == node.Text))
                {
                    GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == node.Text);
                    if (checkBoxTopicInitial.Checked)
                    {
                        PublishEventNode eventInt = new PublishEventNode();
                        eventInt.Type = EventType.AfterConfigChanged;
                        topic.PublishEvents.Events.Add(eventInt);
                    }
                    else
                    {
                        PublishEventNode eventInt = topic.PublishEvents.Events.FirstOrDefault(o => o.Type == EventType.AfterConfigChanged);
                        if (eventInt != null) topic.PublishEvents.Events.Remove(eventInt);
                    }
                }
            }
        }

        /// <summary>
        /// The interval checkbox and the interval text both end in SetInterval.
        /// </summary>
        private void checkBoxTopicInterval_CheckedChanged(object sender, EventArgs e)
        {
            SetInterval();
        }

        /// <summary>
        /// Invalid text is replaced by the last accepted interval before SetInterval parses it.
        /// Afterwards the box shows lastTopicInterval again in the UI culture's format. Typing abc
        /// when 2.5 was last accepted brings back 2.5.
        /// </summary>
        private void textBoxTopicInterval_Leave(object sender, EventArgs e)
        {
            if (!topicIntervalValid) textBoxTopicInterval.Text = lastTopicInterval.ToString(CultureInfo.CurrentUICulture);
            SetInterval();
            textBoxTopicInterval.Text = lastTopicInterval.ToString(CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Return behaves like leaving the box; other keys are ignored.
        /// </summary>
        private void textBoxTopicInterval_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!topicIntervalValid) textBoxTopicInterval.Text = lastTopicInterval.ToString(CultureInfo.CurrentUICulture);
                SetInterval();
                textBoxTopicInterval.Text = lastTopicInterval.ToString(CultureInfo.CurrentUICulture);
            }
        }

        /// <summary>
        /// With the interval box checked, reuses the topic's Timer event or adds one, and stores
        /// the parsed seconds as milliseconds. Unchecked, it disables the box and removes the first
        /// Timer event. The topic is found by the selected node's text.
        /// </summary>
        private void SetInterval()
        {
            if (loadProperties) return;
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;

            if (DeviceConfiguration == null) return;
            if (DeviceConfiguration.Topics.Any(o => o.Name == node.Text))
            {
                GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == node.Text);
                if (checkBoxTopicInterval.Checked)
                {
                    textBoxTopicInterval.Enabled = true;
                    PublishEventNode eventInt = new PublishEventNode();
                    if (topic.PublishEvents.Events.Any(o => o.Type == EventType.Timer))
                    {
                        eventInt = topic.PublishEvents.Events.First(o => o.Type == EventType.Timer);
                    }
                    else
                    {
                        topic.PublishEvents.Events.Add(eventInt);
                    }
                    eventInt.Type = EventType.Timer;
                    double time = 0;
                    // Only a decimal point is allowed, so signs, thousands separators and
                    // surrounding spaces fail the parse. The separator comes from the UI culture.
                    if (double.TryParse(textBoxTopicInterval.Text, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentUICulture.NumberFormat, out time))
                    {
                        // Seconds become rounded milliseconds: 1.5 gives 1500, and 0.0004 gives 0,
                        // which is rejected below.
                        int timeInMs = Convert.ToInt32(time * 1000);
                        if (timeInMs > 0)
                        {
                            eventInt.Interval = Convert.ToUInt32(timeInMs);
                            // lastTopicInterval is kept in seconds, 1500 becoming 1.5. Leave and
                            // Return put this value back into the box.
                            lastTopicInterval = eventInt.Interval / 1000.0;
                        }
                        else
                        {
                            MessageBox.Show(Resources.CorrectInveralTime, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.CorrectInveralTime, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    textBoxTopicInterval.Enabled = false;
                    PublishEventNode eventInt = topic.PublishEvents.Events.FirstOrDefault(o => o.Type == EventType.Timer);
                    if (eventInt != null) topic.PublishEvents.Events.Remove(eventInt);
                }
            }
        }

        /// <summary>
        /// Fills the topic panel from the selected topic with loadProperties raised. For MQTT, the
        /// controls are reset to unchecked with a 5 second default and then overlaid from the
        /// topic's publish events. For OPC UA, a 500 ms Timer event is added to the model topic
        /// when missing, and every topic control is disabled.
        /// </summary>
        private void GetTopicProperties()
        {
            loadProperties = true;
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;
            if (IoTConfiguration.Type == ConfigTypes.Mqtt)
            {
                checkBoxTopicInitial.Checked = false;
                checkBoxTopicInterval.Checked = false;
                // Default shown when the topic has no Timer event. It is not written to the model
                // until the interval box is checked.
                textBoxTopicInterval.Text = "5";

                checkBoxTopicInitial.Enabled = true;
                checkBoxTopicInterval.Enabled = true;
                textBoxTopicInterval.Enabled = false;
            }
            else
            {

                if (DeviceConfiguration.Topics.Any(o => o.Name == node.Text))
                {
                    GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == node.Text);
                    if (!topic.PublishEvents.Events.Any(o => o.Type == EventType.Timer))
                    {
                        PublishEventNode eventInt = new PublishEventNode();
                        eventInt.Type = EventType.Timer;
                        // 500 ms corresponds to the 0.5 seconds the overlay below then displays.
                        eventInt.Interval = 500;
                        topic.PublishEvents.Events.Add(eventInt);

                    }
                }
                else
                {
                    checkBoxTopicInterval.Checked = true;
                    textBoxTopicInterval.Text = 0.5.ToString(CultureInfo.CurrentUICulture);
                }
                checkBoxTopicInitial.Enabled = false;
                checkBoxTopicInterval.Enabled = false;
                textBoxTopicInterval.Enabled = false;
            }


            // Overlay from the model: an AfterConfigChanged event checks the initial box, and a
            // Timer event checks the interval box and shows its interval, e.g. 2500 ms as 2.5.
            if (DeviceConfiguration.Topics.Any(o => o.Name == node.Text))
            {
                GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == node.Text);
                foreach (PublishEventNode publish in topic.PublishEvents.Events)
                {
                    if (publish.Type == EventType.AfterConfigChanged)
                    {
                        checkBoxTopicInitial.Checked = true;
                    }
                    else if (publish.Type == EventType.Timer)
                    {
                        lastTopicInterval = publish.Interval / 1000.0;
                        textBoxTopicInterval.Text = (publish.Interval / 1000.0).ToString(CultureInfo.CurrentUICulture);
                        checkBoxTopicInterval.Checked = true;
                        textBoxTopicInterval.Enabled = true;
                    }
                }
            }

            // Cleared only at the end, so every control change made above is ignored by the change
            // handlers.
            loadProperties = false;
        }
        #endregion

        #region Parameter Events

        private void textBoxParameterIdentifier_Leave(object sender, EventArgs e)
        {
            SetParameterIdentifier();
        }

        /// <summary>
        /// Return commits the identifier. Escape restores the value remembered on Enter.
        /// </summary>
        private void textBoxParameterIdentifier_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                textBoxParameterIdentifier.Text = lastIdentifier;
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                SetParameterIdentifier();
            }
        }

        private void textBoxParameterIdentifier_Enter(object sender, EventArgs e)
        {
            lastIdentifier = textBoxParameterIdentifier.Text;
        }

        /// <summary>
        /// Writes the identifier text to the selected parameter's model entry, found by parent
        /// topic name and Tag id. Skipped while loadProperties is set.
        /// </summary>
        private void SetParameterIdentifier()
        {
            if (loadProperties) return;
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;

            TreeNode parentNode = node.Parent;
            if (DeviceConfiguration.Topics.Any(o => o.Name == parentNode.Text))
            {
                GatewayTopicNode topic = DeviceConfiguration.Topics.First(o => o.Name == parentNode.Text);
                if (topic.Parameters.Any(o => o.ParameterId == node.Tag.ToString()))
                {
                    TopicParameterNode topicParameter = topic.Parameters.First(o => o.ParameterId == node.Tag.ToString());
                    topicParameter.Identifier = textBoxParameterIdentifier.Text;
                }
            }

        }
        #endregion

        #region Save/Load

        /// <summary>
        /// Shows the save dialog. It starts in the folder of the previously chosen file if that
        /// file still exists, otherwise in the folder stored under IoTConfigurationDirectory. On OK
        /// it remembers the folder, marks template or not by extension, stamps the document info
        /// and writes the configuration. Nothing is written when the dialog is cancelled.
        /// </summary>
        private void Save()
        {
            IConfiguration configuration = SystemManager.GetService<IConfiguration>();
            
            string path = saveFileDialog.FileName;

            if(!string.IsNullOrEmpty(path))
            {
                try
                {
                    // FileInfo can throw on a malformed path; the catch then falls back to the
                    // stored directory.
                    FileInfo fi = new FileInfo(path);
                    if(fi.Exists)
                    {
                        saveFileDialog.FileName = fi.Name;
                        saveFileDialog.InitialDirectory = fi.DirectoryName;
                    }
                    else
                    {
                        saveFileDialog.InitialDirectory = configuration.GetValue("IoTConfigurationDirectory", "");
                    }
                }
                catch (Exception)
                {
                    saveFileDialog.InitialDirectory = configuration.GetValue("IoTConfigurationDirectory", "");
                }
            } 
            else
            {
                saveFileDialog.InitialDirectory = configuration.GetValue("IoTConfigurationDirectory", "");
            }

            if(saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen folder is stored globally for the next Save.
                configuration.SetValue(StorageOption.Global, "IoTConfigurationDirectory", Path.GetDirectoryName(saveFileDialog.FileName));

                // Only a file name ending exactly in .lit marks a template. The comparison is case
                // sensitive, so .LIT does not.
                if (saveFileDialog.FileName.EndsWith(".lit"))
                {
                    DeviceConfiguration.CreateTemplate = true;
                }
                else
                {
                    DeviceConfiguration.CreateTemplate = false;
                }
                DeviceConfiguration.Device.Name = Device.DisplayName;
                IoTConfiguration.DocumentInfo.Creation.TimeStamp = DateTime.Now;
                IoTConfiguration.DocumentInfo.Version = "1.0";
                // The format tag follows Device.IsTemplate: lit for templates, lia otherwise.
                if (DeviceConfiguration.Device.IsTemplate)
                {
                    IoTConfiguration.DocumentInfo.Format = "lit";
                }
                else
                {
                    IoTConfiguration.DocumentInfo.Format = "lia";
                }

                // For non-template OPC UA saves, a small XML file in a fixed program data folder
                // records the directory of the saved file. The folder is created first if needed.
                string pathToEasyOpcUaFolder = @"C:\ProgramData\Lanrovel\Easy OPC UA Server\";
                string pathToOpcUaConfigurationFile = pathToEasyOpcUaFolder + @"EasyOpcUaConfig.xml";

                if (IoTConfiguration.Type == ConfigTypes.OpcUa && !DeviceConfiguration.Device.IsTemplate)
                {
                    DirectoryInfo di = new DirectoryInfo(pathToEasyOpcUaFolder);
                    if (di.Exists == false)
                    {
                        di.Create();
                    }

                    FileInfo f = new FileInfo(saveFileDialog.FileName);
                    // The directory is XML-escaped, e.g. an ampersand becomes &amp;, so the
                    // attribute stays well formed.
                    string content = " <EasyOpcUaConfig>" + "<LiaConfigFolder Path=\"" + System.Security.SecurityElement.Escape(f.DirectoryName) + "\" />" + "</EasyOpcUaConfig>";
                    File.WriteAllText(pathToOpcUaConfigurationFile, content);
                }

                // The configuration file itself is written last, after the pointer file.
                IoTConfiguration.Save(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Runs up to three confirmations before Save, each aborting on Cancel. They cover a
        /// missing client id for non-OPC UA types, an incomplete connection, and any MQTT topic
        /// without publish events. Identification and connection are refreshed into the entry
        /// first, so the connection check sees the current state.
        /// </summary>
        private void ParameterSelectionControl_SaveClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(DeviceConfiguration.ClientId) && IoTConfiguration.Type != ConfigTypes.OpcUa)
            {
                DialogResult dr = MessageBox.Show(Resources.NoClientId, Resources.Info, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Cancel) return;
            }
            DeviceConfiguration.Device.Description.Device.LanrovelSoftwareIdentification = GetLanrovelSoftwareIdentificationNode(Device);
            DeviceConfiguration.Device.Connection = GetConnectionNode();
            if (string.IsNullOrEmpty(DeviceConfiguration.Device.Connection.Channel.Value) || string.IsNullOrEmpty(DeviceConfiguration.Device.Connection.Connection.Value))
            {
                DialogResult dr = MessageBox.Show(Resources.NoConnection, Resources.Info, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Cancel) return;
            }
            if (IoTConfiguration.Type == ConfigTypes.Mqtt)
            {
                foreach (GatewayTopicNode topic in DeviceConfiguration.Topics)
                {
                    if (topic.PublishEvents.Events == null || topic.PublishEvents.Events.Count == 0)
                    {
                        DialogResult dr = MessageBox.Show(string.Format(Resources.NoEvent, topic.Name), Resources.Info, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (dr == DialogResult.Cancel) return;
                    }
                }
            }

            Save();
        }

        private void ParameterSelectionControl_OpenClick(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // After a file is loaded, the entry and the tree are rebuilt through LoadConfig,
                // including its matching questions.
                IoTConfiguration.Load(openFileDialog.FileName);
                LoadConfig(Device);
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds the identification from the device description's encoded type and version.
        /// Without the description service, a description or an identity, the fields keep their
        /// defaults.
        /// </summary>
        private LanrovelSoftwareIdentificationNode GetLanrovelSoftwareIdentificationNode(IDevice device)
        {
            LanrovelSoftwareIdentificationNode node = new LanrovelSoftwareIdentificationNode();
            IDescriptionManager descriptionManager = SystemManager.GetService<IDescriptionManager>();
            if (descriptionManager != null)
            {
                IDeviceDescription desc = descriptionManager.GetDescription(device);
                if (desc != null)
                {
                    if (desc.Identity != null)
                    {
                        node.EncodedType = desc.Identity.EncodedType;
                        node.Version = desc.Identity.Version.ToString();
                    }
                }
            }
            return node;
        }

        /// <summary>
        /// The load-IP button is enabled only when the cached connection id starts with a digit or
        /// with EPL:, the two forms buttonLoadIp_Click parses. Without the frame facade service,
        /// the button keeps its current state.
        /// </summary>
        private void RefreshConnectionButtonState(IDevice device)
        {
            IOfflineFrameFacade frameFacade = SystemManager.GetService<IOfflineFrameFacade>();

            if (frameFacade != null)
            {
                ConnectionInformation connection = frameFacade.GetConnectionInformation(device);
                if (connection != null)
                {
                    if (!string.IsNullOrEmpty(connection.ConnectionId) && (char.IsDigit(connection.ConnectionId[0]) || connection.ConnectionId.StartsWith("EPL:")))
                    {
                        buttonLoadIp.Enabled = true;
                    }
                    else
                    {
                        buttonLoadIp.Enabled = false;
                    }
                }
                else
                {
                    buttonLoadIp.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Builds the connection node stored in the device entry. For OPC UA it comes from the
        /// connection manager: the live connection when online, the cached connection information
        /// when offline. Other states, or no cache entry, leave it empty. For other types it holds
        /// a fixed channel and the IP text, but only while ipAddressValid is true. An empty node is
        /// reported as no connection when saving.
        /// </summary>
        private ConnectionNode GetConnectionNode()
        {
            ConnectionNode connectionNode = new ConnectionNode();
            if (IoTConfiguration == null) return connectionNode;
            if (IoTConfiguration.Type == ConfigTypes.OpcUa)
            {
                IOfflineFrameFacade frameFacade = SystemManager.GetService<IOfflineFrameFacade>();

                IConnectionManager iConnectionManager = SystemManager.GetService<IConnectionManager>();
                ConnectionState state = iConnectionManager.GetConnectionState(Device);
                switch (state)
                {
                    case ConnectionState.Online:
                        IConnection connection = iConnectionManager.GetConnection(Device);
                        connectionNode.Channel.Value = connection.Channel.Id;
                        connectionNode.Channel.DisplayName = iConnectionManager.GetDisplayChannelName(connection);
                        connectionNode.Connection.Value = connection.Id;
                        connectionNode.Connection.DisplayName = iConnectionManager.GetDisplayAddressPath(connection);
                        break;

                    case ConnectionState.OfflineCached:
                    case ConnectionState.OfflineUncached:
                        ConnectionInformation connectionInformation = frameFacade.GetConnectionInformation(Device);
                        if (connectionInformation == null) break;
                        connectionNode.Channel.Value = connectionInformation.ChannelId;
                        connectionNode.Channel.DisplayName = iConnectionManager.GetDisplayChannelName(connectionInformation);
                        connectionNode.Connection.Value = connectionInformation.ConnectionId;
                        connectionNode.Connection.DisplayName = iConnectionManager.GetDisplayAddressPath(connectionInformation);
                        break;
                }           
            }
            else
            {
                if(ipAddressValid)
                {
                    connectionNode.Channel.Value = "EASY TCP/IP";
                    connectionNode.Channel.DisplayName = "EASY TCP/IP";
                    connectionNode.Connection.Value = textBoxIpAddress.Text;
                    connectionNode.Connection.DisplayName = textBoxIpAddress.Text;
                }
            }
            return connectionNode;
        }

        /// <summary>
        /// Delete on a topic or parameter node removes it as the matching remove button would.
        /// Other nodes ignore the key.
        /// </summary>
        private void treeViewConfiguration_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
                if (node == null) return;
                switch (node.AppliedNodeType)
                {
                    case NodeType.Topic:
                        buttonTopicRemove_Click(sender, e);
                        e.Handled = true;
                        break;
                    case NodeType.Parameter:
                        buttonParameterRemove_Click(sender, e);
                        e.Handled = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps the selected node visibly highlighted after focus moves elsewhere.
        /// </summary>
        private void treeViewConfiguration_Leave(object sender, EventArgs e)
        {
            treeViewConfiguration_Validating(null, new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>
        /// Client id placeholder: the parameter id string wrapped in percent signs.
        /// RefreshButtonRightState compares against the same form.
        /// </summary>
        private string GetParameterTemplate(IParameter parameter)
        {
            return string.Format("%{0}%", parameter.Id.IdString);
        }

        private void parameterSelectionControl_SelectionChanged(object sender, EventArgs e)
        {
            RefreshButtonRightState();
        }

        /// <summary>
        /// For the device node, the arrow is enabled only when exactly one parameter is selected
        /// and its template differs from the current client id; the tooltip names that parameter.
        /// For a topic node only the tooltip changes, singular for one parameter and plural for
        /// more, and the enabled state set by AfterSelect stays. Other node types are left alone.
        /// </summary>
        private void RefreshButtonRightState()
        {
            TreeNode node = treeViewConfiguration.SelectedNode as TreeNode;
            if (node == null) return;

            if (node.AppliedNodeType == NodeType.Device)
            {
                if (parameterSelectionControl.SelectedParameters.Count == 1)
                {
                    IParameter parameter = parameterSelectionControl.SelectedParameters.First();
                    if (GetParameterTemplate(parameter) == textBoxDeviceClientId.Text)
                    {
                        buttonRight.Enabled = false;
                    }
                    else
                    {
                        buttonRight.Enabled = true;
                    }
                    toolTip1.SetToolTip(buttonRight, string.Format(Resources.SetParameterAsClientId, parameterSelectionControl.SelectedParameters[0].Id.IdString));
                }
                else
                {
                    buttonRight.Enabled = false;
                }
            }
            else if (node.AppliedNodeType == NodeType.Topic)
            {
                if (parameterSelectionControl.SelectedParameters.Count > 1)
                {
                    toolTip1.SetToolTip(buttonRight, string.Format(Resources.AddParametersToTopic, node.Text));
                }
                else if (parameterSelectionControl.SelectedParameters.Count == 1)
                {
                    toolTip1.SetToolTip(buttonRight, string.Format(Resources.AddParameterToTopic, parameterSelectionControl.SelectedParameters[0].Id.IdString, node.Text));
                }
            }
        }

        private bool IsIpAddress(string address)
        {
            Regex reg = new Regex(@"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}$");
            return reg.IsMatch(address);
        }

        /// <summary>
        /// Set by textBoxIpAddress_TextChanged and buttonLoadIp_Click. GetConnectionNode writes the
        /// IP only while it is true.
        /// </summary>
        private bool ipAddressValid = false;

        /// <summary>
        /// Valid text is shown regular and black, invalid text italic and red. An empty box returns
        /// early, leaving both the style and ipAddressValid as they were.
        /// </summary>
        private void textBoxIpAddress_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBoxIpAddress.Text)) return;
            if (IsIpAddress(textBoxIpAddress.Text))
            {
                textBoxIpAddress.Font = new Font(textBoxIpAddress.Font.FontFamily, textBoxIpAddress.Font.Size, FontStyle.Regular);
                textBoxIpAddress.ForeColor = Color.Black;
                ipAddressValid = true;
            }
            else
            {
                textBoxIpAddress.Font = new Font(textBoxIpAddress.Font.FontFamily, textBoxIpAddress.Font.Size, FontStyle.Italic);
                textBoxIpAddress.ForeColor = Color.Red;
                ipAddressValid = false;
            }
        }

        /// <summary>
        /// Copies the address from the device's cached connection id into the text box and the
        /// entry. Accepted forms are EPL:/a_b_c_d/ with underscores and a plain four-group form;
        /// EPL:/1_2_3_4/ yields 1.2.3.4. An id matching neither form leaves everything unchanged.
        /// </summary>
        private void buttonLoadIp_Click(object sender, EventArgs e)
        {
            IOfflineFrameFacade frameFacade = SystemManager.GetService<IOfflineFrameFacade>();

            if (frameFacade != null)
            {
                ConnectionInformation connection = frameFacade.GetConnectionInformation(Device);
                if (connection != null)
                {
                    string path = connection.ConnectionId;
                    if (string.IsNullOrEmpty(path)) return;

                    Regex reg;
                    if (path.StartsWith("EPL:"))
                    {
                        //EPL:/192_168_1_60/
                        reg = new Regex(@"^EPL:/(\d{1,3})_(\d{1,3})_(\d{1,3})_(\d{1,3})/$");
                    }
                    else
                    {
                        //192.168.1.60
                        reg = new Regex(@"^(\d{1,3}).(\d{1,3}).(\d{1,3}).(\d{1,3})$");
                    }

                    Match match = reg.Match(path);

                    if (match.Success)
                    {
                        // Groups 1 to 4 are the four captured numbers, joined with dots. Setting
                        // the text also runs textBoxIpAddress_TextChanged.
                        textBoxIpAddress.Text = string.Format("{0}.{1}.{2}.{3}", match.Groups[1], match.Groups[2], match.Groups[3], match.Groups[4]);
                        if (DeviceConfiguration != null)
                        {
                            DeviceConfiguration.Device.Connection = GetConnectionNode();
                        }
                        ipAddressValid = true;
                    }
                }
            }
        }

        /// <summary>
        /// The entry's connection is rebuilt from the text each time the box loses focus.
        /// </summary>
        private void textBoxIpAddress_Leave(object sender, EventArgs e)
        {
            if (DeviceConfiguration != null)
            {
                DeviceConfiguration.Device.Connection = GetConnectionNode();
            }
        }

        /// <summary>
        /// Values remembered on Enter so Escape can restore them, and the last accepted topic
        /// interval in seconds.
        /// </summary>
        private string lastIdentifier;
        private string lastParameterName;
        private double lastTopicInterval;

        /// <summary>
        /// Shared by both radio buttons, so switching runs it twice, once for the button being
        /// unchecked and once for the one being checked. Both runs read the current checked state
        /// and set the same type.
        /// </summary>
        private void radioButtonMqtt_CheckedChanged(object sender, EventArgs e)
        {
            if(radioButtonMqtt.Checked)
            {
                IoTConfiguration.Type = ConfigTypes.Mqtt;
            }
            else if(radioButtonOpcUa.Checked)
            {
                IoTConfiguration.Type = ConfigTypes.OpcUa;
            }
            SwitchConfigurationType();
        }

        /// <summary>
        /// MQTT shows the client id and IP fields and the parameter identifier, and clears IP text
        /// that does not have address shape. OPC UA hides all of them.
        /// </summary>
        private void SwitchConfigurationType()
        {
            if(IoTConfiguration.Type == ConfigTypes.Mqtt)
            {
                panelClientIdIpAddress.Visible = true;
                if(!IsIpAddress(textBoxIpAddress.Text))
                {
                    textBoxIpAddress.Text = string.Empty;
                }
                textBoxParameterIdentifier.Visible = true;
                labelParameterIdentifier.Visible = true;
            }
            else if (IoTConfiguration.Type == ConfigTypes.OpcUa)
            {
                panelClientIdIpAddress.Visible = false;
                textBoxParameterIdentifier.Visible = false;
                labelParameterIdentifier.Visible = false;
            }
        }
        #endregion

        private void panelClientIdIpAddress_MouseMove(object sender, MouseEventArgs e)
        {
            HandleMouseMoveForDisabledButtonsToolTip(sender, e);
        }

        /// <summary>
        /// Disabled buttons raise no mouse events, so the panel's own MouseMove shows the load-IP
        /// hint over the button, 18 pixels below the cursor. isShown keeps the tooltip from being
        /// shown again on every move. Moving off the button hides it.
        /// </summary>
        private void HandleMouseMoveForDisabledButtonsToolTip(object sender, MouseEventArgs e)
        {
            Panel panel = sender as Panel;
            if (panel == null)
            {
                return;
            }

            Button button = panel.GetChildAtPoint(e.Location) as Button;

            if (button != null && button.Visible)
            {
                if (!isShown)
                {
                    string toolTipText = null;
                    if (button == buttonLoadIp)
                        toolTipText = Resources.ToolTipButtonLoadIpDisable;
                    if(toolTipText != null)
                    {
                        toolTipButtonLoadIp.Show(toolTipText, panel, e.Location.X, e.Location.Y + 18);
                        isShown = true;
                    }
                }
            }
            else
            {
                toolTipButtonLoadIp.Hide(panel);
                isShown = false;
            }
        }

        /// <summary>
        /// True while the disabled-button tooltip is displayed.
        /// </summary>
        private bool isShown;

        /// <summary>
        /// The designer enables the save dialog's help button; pressing it opens the product help.
        /// </summary>
        private void saveFileDialog_HelpRequest(object sender, EventArgs e)
        {
            SystemManager.GetService<Lanrovel.Services.HelpManager.IHelpChmFiles>().ShowProductHelp();
        }

        /// <summary>
        /// Set by textBoxTopicInterval_TextChanged. Leave and Return replace invalid text with
        /// lastTopicInterval before SetInterval runs.
        /// </summary>
        private bool topicIntervalValid = false;

        /// <summary>
        /// Marks the interval text valid when it parses with the UI culture's decimal point, is
        /// above zero, and does not exceed int.MaxValue once converted to milliseconds. For
        /// example, 2.5 is valid, while 0 and -1 are not. Valid text is shown regular and black,
        /// invalid text italic and red.
        /// </summary>
        private void textBoxTopicInterval_TextChanged(object sender, EventArgs e)
        {
            topicIntervalValid = false;
            double time = 0;
            if (double.TryParse(textBoxTopicInterval.Text, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentUICulture.NumberFormat, out time) && ((int.MaxValue) >= (time * 1000)) && time > 0)
            {
                textBoxTopicInterval.Font = new Font(textBoxTopicInterval.Font.FontFamily, textBoxTopicInterval.Font.Size, FontStyle.Regular);
                textBoxTopicInterval.ForeColor = Color.Black;
                topicIntervalValid = true;
            }
            else
            {
                textBoxTopicInterval.Font = new Font(textBoxTopicInterval.Font.FontFamily, textBoxTopicInterval.Font.Size, FontStyle.Italic);
                textBoxTopicInterval.ForeColor = Color.Red;
            }
        }
    }
}
