namespace Lanrovel.AddIn.IoTGateway
{
    using System.Windows.Forms;
    partial class ConfigurationControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationControl));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.parameterSelectionControl = new Lanrovel.Gui.ParameterList.ParameterSelectionControl();
            this.panelConfiguration = new System.Windows.Forms.Panel();
            this.panelConfigrationTopic = new System.Windows.Forms.Panel();
            this.panelConfigrationTopicMqttSettings = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxTopicInitial = new System.Windows.Forms.CheckBox();
            this.textBoxTopicInterval = new System.Windows.Forms.TextBox();
            this.checkBoxTopicInterval = new System.Windows.Forms.CheckBox();
            this.buttonTopicAdd = new System.Windows.Forms.Button();
            this.buttonTopicRemove = new System.Windows.Forms.Button();
            this.buttonTopicRename = new System.Windows.Forms.Button();
            this.panelConfigurationRootTopic = new System.Windows.Forms.Panel();
            this.buttonRootTopicAdd = new System.Windows.Forms.Button();
            this.buttonRootTopicRemove = new System.Windows.Forms.Button();
            this.buttonRootTopicRename = new System.Windows.Forms.Button();
            this.panelConfigurationParameter = new System.Windows.Forms.Panel();
            this.labelParameterIdentifier = new System.Windows.Forms.Label();
            this.textBoxParameterIdentifier = new System.Windows.Forms.TextBox();
            this.buttonParameterDefaultName = new System.Windows.Forms.Button();
            this.labelParameterAddress = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxParameterName = new System.Windows.Forms.TextBox();
            this.buttonParameterAdd = new System.Windows.Forms.Button();
            this.buttonParameterRemove = new System.Windows.Forms.Button();
            this.buttonParameterRename = new System.Windows.Forms.Button();
            this.panelConfigrationDevice = new System.Windows.Forms.Panel();
            this.panelClientIdIpAddress = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxDeviceClientId = new System.Windows.Forms.TextBox();
            this.textBoxIpAddress = new System.Windows.Forms.TextBox();
            this.buttonLoadIp = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButtonOpcUa = new System.Windows.Forms.RadioButton();
            this.radioButtonMqtt = new System.Windows.Forms.RadioButton();
            this.buttonDeviceAdd = new System.Windows.Forms.Button();
            this.buttonDeviceAddRemove = new System.Windows.Forms.Button();
            this.buttonDeviceRename = new System.Windows.Forms.Button();
            this.treeViewConfiguration = new System.Windows.Forms.TreeView();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.buttonRight = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelBack = new System.Windows.Forms.Panel();
            this.toolTipButtonLoadIp = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelConfiguration.SuspendLayout();
            this.panelConfigrationTopic.SuspendLayout();
            this.panelConfigrationTopicMqttSettings.SuspendLayout();
            this.panelConfigurationRootTopic.SuspendLayout();
            this.panelConfigurationParameter.SuspendLayout();
            this.panelConfigrationDevice.SuspendLayout();
            this.panelClientIdIpAddress.SuspendLayout();
            this.panelMiddle.SuspendLayout();
            this.panelBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.parameterSelectionControl);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.panelConfiguration);
            this.splitContainer.Panel2.Controls.Add(this.panelMiddle);
            // 
            // parameterSelectionControl
            // 
            resources.ApplyResources(this.parameterSelectionControl, "parameterSelectionControl");
            this.parameterSelectionControl.MultipleSelect = true;
            this.parameterSelectionControl.Name = "parameterSelectionControl";
            this.parameterSelectionControl.ShowButtons = false;
            this.parameterSelectionControl.SelectionChanged += new System.EventHandler(this.parameterSelectionControl_SelectionChanged);
            // 
            // panelConfiguration
            // 
            resources.ApplyResources(this.panelConfiguration, "panelConfiguration");
            this.panelConfiguration.Controls.Add(this.panelConfigrationTopic);
            this.panelConfiguration.Controls.Add(this.panelConfigurationRootTopic);
            this.panelConfiguration.Controls.Add(this.panelConfigurationParameter);
            this.panelConfiguration.Controls.Add(this.panelConfigrationDevice);
            this.panelConfiguration.Controls.Add(this.treeViewConfiguration);
            this.panelConfiguration.Name = "panelConfiguration";
            // 
            // panelConfigrationTopic
            // 
            resources.ApplyResources(this.panelConfigrationTopic, "panelConfigrationTopic");
            this.panelConfigrationTopic.Controls.Add(this.panelConfigrationTopicMqttSettings);
            this.panelConfigrationTopic.Controls.Add(this.buttonTopicAdd);
            this.panelConfigrationTopic.Controls.Add(this.buttonTopicRemove);
            this.panelConfigrationTopic.Controls.Add(this.buttonTopicRename);
            this.panelConfigrationTopic.Name = "panelConfigrationTopic";
            // 
            // panelConfigrationTopicMqttSettings
            // 
            this.panelConfigrationTopicMqttSettings.Controls.Add(this.label1);
            this.panelConfigrationTopicMqttSettings.Controls.Add(this.label8);
            this.panelConfigrationTopicMqttSettings.Controls.Add(this.checkBoxTopicInitial);
            this.panelConfigrationTopicMqttSettings.Controls.Add(this.textBoxTopicInterval);
            this.panelConfigrationTopicMqttSettings.Controls.Add(this.checkBoxTopicInterval);
            resources.ApplyResources(this.panelConfigrationTopicMqttSettings, "panelConfigrationTopicMqttSettings");
            this.panelConfigrationTopicMqttSettings.Name = "panelConfigrationTopicMqttSettings";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // checkBoxTopicInitial
            // 
            resources.ApplyResources(this.checkBoxTopicInitial, "checkBoxTopicInitial");
            this.checkBoxTopicInitial.Name = "checkBoxTopicInitial";
            this.checkBoxTopicInitial.UseVisualStyleBackColor = true;
            this.checkBoxTopicInitial.CheckedChanged += new System.EventHandler(this.checkBoxTopicInitial_CheckedChanged);
            // 
            // textBoxTopicInterval
            // 
            resources.ApplyResources(this.textBoxTopicInterval, "textBoxTopicInterval");
            this.textBoxTopicInterval.Name = "textBoxTopicInterval";
            this.textBoxTopicInterval.TextChanged += new System.EventHandler(this.textBoxTopicInterval_TextChanged);
            this.textBoxTopicInterval.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxTopicInterval_KeyUp);
            this.textBoxTopicInterval.Leave += new System.EventHandler(this.textBoxTopicInterval_Leave);
            // 
            // checkBoxTopicInterval
            // 
            resources.ApplyResources(this.checkBoxTopicInterval, "checkBoxTopicInterval");
            this.checkBoxTopicInterval.Name = "checkBoxTopicInterval";
            this.checkBoxTopicInterval.UseVisualStyleBackColor = true;
            this.checkBoxTopicInterval.CheckedChanged += new System.EventHandler(this.checkBoxTopicInterval_CheckedChanged);
            // 
            // buttonTopicAdd
            // 
            resources.ApplyResources(this.buttonTopicAdd, "buttonTopicAdd");
            this.buttonTopicAdd.Name = "buttonTopicAdd";
            this.buttonTopicAdd.UseVisualStyleBackColor = true;
            this.buttonTopicAdd.Click += new System.EventHandler(this.buttonTopicAdd_Click);
            // 
            // buttonTopicRemove
            // 
            resources.ApplyResources(this.buttonTopicRemove, "buttonTopicRemove");
            this.buttonTopicRemove.Name = "buttonTopicRemove";
            this.buttonTopicRemove.UseVisualStyleBackColor = true;
            this.buttonTopicRemove.Click += new System.EventHandler(this.buttonTopicRemove_Click);
            // 
            // buttonTopicRename
            // 
            resources.ApplyResources(this.buttonTopicRename, "buttonTopicRename");
            this.buttonTopicRename.Name = "buttonTopicRename";
            this.buttonTopicRename.UseVisualStyleBackColor = true;
            this.buttonTopicRename.Click += new System.EventHandler(this.buttonTopicRename_Click);
            // 
            // panelConfigurationRootTopic
            // 
            resources.ApplyResources(this.panelConfigurationRootTopic, "panelConfigurationRootTopic");
            this.panelConfigurationRootTopic.Controls.Add(this.buttonRootTopicAdd);
            this.panelConfigurationRootTopic.Controls.Add(this.buttonRootTopicRemove);
            this.panelConfigurationRootTopic.Controls.Add(this.buttonRootTopicRename);
            this.panelConfigurationRootTopic.Name = "panelConfigurationRootTopic";
            // 
            // buttonRootTopicAdd
            // 
            resources.ApplyResources(this.buttonRootTopicAdd, "buttonRootTopicAdd");
            this.buttonRootTopicAdd.Name = "buttonRootTopicAdd";
            this.buttonRootTopicAdd.UseVisualStyleBackColor = true;
            this.buttonRootTopicAdd.Click += new System.EventHandler(this.buttonRootTopicAdd_Click);
            // 
            // buttonRootTopicRemove
            // 
            resources.ApplyResources(this.buttonRootTopicRemove, "buttonRootTopicRemove");
            this.buttonRootTopicRemove.Name = "buttonRootTopicRemove";
            this.buttonRootTopicRemove.UseVisualStyleBackColor = true;
            // 
            // buttonRootTopicRename
            // 
            resources.ApplyResources(this.buttonRootTopicRename, "buttonRootTopicRename");
            this.buttonRootTopicRename.Name = "buttonRootTopicRename";
            this.buttonRootTopicRename.UseVisualStyleBackColor = true;
            // 
            // panelConfigurationParameter
            // 
            resources.ApplyResources(this.panelConfigurationParameter, "panelConfigurationParameter");
            this.panelConfigurationParameter.Controls.Add(this.labelParameterIdentifier);
            this.panelConfigurationParameter.Controls.Add(this.textBoxParameterIdentifier);
            this.panelConfigurationParameter.Controls.Add(this.buttonParameterDefaultName);
            this.panelConfigurationParameter.Controls.Add(this.labelParameterAddress);
            this.panelConfigurationParameter.Controls.Add(this.label6);
            this.panelConfigurationParameter.Controls.Add(this.label4);
            this.panelConfigurationParameter.Controls.Add(this.label5);
            this.panelConfigurationParameter.Controls.Add(this.textBoxParameterName);
            this.panelConfigurationParameter.Controls.Add(this.buttonParameterAdd);
            this.panelConfigurationParameter.Controls.Add(this.buttonParameterRemove);
            this.panelConfigurationParameter.Controls.Add(this.buttonParameterRename);
            this.panelConfigurationParameter.Name = "panelConfigurationParameter";
            // 
            // labelParameterIdentifier
            // 
            resources.ApplyResources(this.labelParameterIdentifier, "labelParameterIdentifier");
            this.labelParameterIdentifier.Name = "labelParameterIdentifier";
            // 
            // textBoxParameterIdentifier
            // 
            resources.ApplyResources(this.textBoxParameterIdentifier, "textBoxParameterIdentifier");
            this.textBoxParameterIdentifier.Name = "textBoxParameterIdentifier";
            this.textBoxParameterIdentifier.Enter += new System.EventHandler(this.textBoxParameterIdentifier_Enter);
            this.textBoxParameterIdentifier.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxParameterIdentifier_KeyUp);
            this.textBoxParameterIdentifier.Leave += new System.EventHandler(this.textBoxParameterIdentifier_Leave);
            // 
            // buttonParameterDefaultName
            // 
            resources.ApplyResources(this.buttonParameterDefaultName, "buttonParameterDefaultName");
            this.buttonParameterDefaultName.Image = global::Lanrovel.AddIn.IoTGateway.Resources.ic_apply_factory_setting_32x32;
            this.buttonParameterDefaultName.Name = "buttonParameterDefaultName";
            this.toolTip1.SetToolTip(this.buttonParameterDefaultName, resources.GetString("buttonParameterDefaultName.ToolTip"));
            this.buttonParameterDefaultName.UseVisualStyleBackColor = true;
            this.buttonParameterDefaultName.Click += new System.EventHandler(this.buttonParameterDefaultName_Click);
            // 
            // labelParameterAddress
            // 
            resources.ApplyResources(this.labelParameterAddress, "labelParameterAddress");
            this.labelParameterAddress.Name = "labelParameterAddress";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxParameterName
            // 
            resources.ApplyResources(this.textBoxParameterName, "textBoxParameterName");
            this.textBoxParameterName.Name = "textBoxParameterName";
            this.textBoxParameterName.Enter += new System.EventHandler(this.textBoxParameterName_Enter);
            this.textBoxParameterName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxParameterName_KeyUp);
            this.textBoxParameterName.Leave += new System.EventHandler(this.textBoxParameterName_Leave);
            // 
            // buttonParameterAdd
            // 
            resources.ApplyResources(this.buttonParameterAdd, "buttonParameterAdd");
            this.buttonParameterAdd.Name = "buttonParameterAdd";
            this.buttonParameterAdd.UseVisualStyleBackColor = true;
            // 
            // buttonParameterRemove
            // 
            resources.ApplyResources(this.buttonParameterRemove, "buttonParameterRemove");
            this.buttonParameterRemove.Name = "buttonParameterRemove";
            this.buttonParameterRemove.UseVisualStyleBackColor = true;
            this.buttonParameterRemove.Click += new System.EventHandler(this.buttonParameterRemove_Click);
            // 
            // buttonParameterRename
            // 
            resources.ApplyResources(this.buttonParameterRename, "buttonParameterRename");
            this.buttonParameterRename.Name = "buttonParameterRename";
            this.buttonParameterRename.UseVisualStyleBackColor = true;
            // 
            // panelConfigrationDevice
            // 
            resources.ApplyResources(this.panelConfigrationDevice, "panelConfigrationDevice");
            this.panelConfigrationDevice.Controls.Add(this.panelClientIdIpAddress);
            this.panelConfigrationDevice.Controls.Add(this.radioButtonOpcUa);
            this.panelConfigrationDevice.Controls.Add(this.radioButtonMqtt);
            this.panelConfigrationDevice.Controls.Add(this.buttonDeviceAdd);
            this.panelConfigrationDevice.Controls.Add(this.buttonDeviceAddRemove);
            this.panelConfigrationDevice.Controls.Add(this.buttonDeviceRename);
            this.panelConfigrationDevice.Name = "panelConfigrationDevice";
            // 
            // panelClientIdIpAddress
            // 
            this.panelClientIdIpAddress.Controls.Add(this.label3);
            this.panelClientIdIpAddress.Controls.Add(this.textBoxDeviceClientId);
            this.panelClientIdIpAddress.Controls.Add(this.textBoxIpAddress);
            this.panelClientIdIpAddress.Controls.Add(this.buttonLoadIp);
            this.panelClientIdIpAddress.Controls.Add(this.label2);
            resources.ApplyResources(this.panelClientIdIpAddress, "panelClientIdIpAddress");
            this.panelClientIdIpAddress.Name = "panelClientIdIpAddress";
            this.panelClientIdIpAddress.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelClientIdIpAddress_MouseMove);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxDeviceClientId
            // 
            resources.ApplyResources(this.textBoxDeviceClientId, "textBoxDeviceClientId");
            this.textBoxDeviceClientId.Name = "textBoxDeviceClientId";
            this.textBoxDeviceClientId.Enter += new System.EventHandler(this.textBoxDeviceClientId_Enter);
            this.textBoxDeviceClientId.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxDeviceClientId_KeyUp);
            this.textBoxDeviceClientId.Leave += new System.EventHandler(this.textBoxDeviceClientId_Leave);
            // 
            // textBoxIpAddress
            // 
            resources.ApplyResources(this.textBoxIpAddress, "textBoxIpAddress");
            this.textBoxIpAddress.Name = "textBoxIpAddress";
            this.textBoxIpAddress.TextChanged += new System.EventHandler(this.textBoxIpAddress_TextChanged);
            this.textBoxIpAddress.Leave += new System.EventHandler(this.textBoxIpAddress_Leave);
            // 
            // buttonLoadIp
            // 
            resources.ApplyResources(this.buttonLoadIp, "buttonLoadIp");
            this.buttonLoadIp.Name = "buttonLoadIp";
            this.toolTip1.SetToolTip(this.buttonLoadIp, resources.GetString("buttonLoadIp.ToolTip"));
            this.buttonLoadIp.UseVisualStyleBackColor = true;
            this.buttonLoadIp.Click += new System.EventHandler(this.buttonLoadIp_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // radioButtonOpcUa
            // 
            resources.ApplyResources(this.radioButtonOpcUa, "radioButtonOpcUa");
            this.radioButtonOpcUa.Name = "radioButtonOpcUa";
            this.radioButtonOpcUa.UseVisualStyleBackColor = true;
            this.radioButtonOpcUa.CheckedChanged += new System.EventHandler(this.radioButtonMqtt_CheckedChanged);
            // 
            // radioButtonMqtt
            // 
            resources.ApplyResources(this.radioButtonMqtt, "radioButtonMqtt");
            this.radioButtonMqtt.Checked = true;
            this.radioButtonMqtt.Name = "radioButtonMqtt";
            this.radioButtonMqtt.TabStop = true;
            this.radioButtonMqtt.UseVisualStyleBackColor = true;
            this.radioButtonMqtt.CheckedChanged += new System.EventHandler(this.radioButtonMqtt_CheckedChanged);
            // 
            // buttonDeviceAdd
            // 
            resources.ApplyResources(this.buttonDeviceAdd, "buttonDeviceAdd");
            this.buttonDeviceAdd.Name = "buttonDeviceAdd";
            this.buttonDeviceAdd.UseVisualStyleBackColor = true;
            // 
            // buttonDeviceAddRemove
            // 
            resources.ApplyResources(this.buttonDeviceAddRemove, "buttonDeviceAddRemove");
            this.buttonDeviceAddRemove.Name = "buttonDeviceAddRemove";
            this.buttonDeviceAddRemove.UseVisualStyleBackColor = true;
            // 
            // buttonDeviceRename
            // 
            resources.ApplyResources(this.buttonDeviceRename, "buttonDeviceRename");
            this.buttonDeviceRename.Name = "buttonDeviceRename";
            this.buttonDeviceRename.UseVisualStyleBackColor = true;
            // 
            // treeViewConfiguration
            // 
            resources.ApplyResources(this.treeViewConfiguration, "treeViewConfiguration");
            this.treeViewConfiguration.Name = "treeViewConfiguration";
            this.treeViewConfiguration.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewConfiguration_AfterSelect);
            this.treeViewConfiguration.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewConfiguration_KeyUp);
            this.treeViewConfiguration.Leave += new System.EventHandler(this.treeViewConfiguration_Leave);
            this.treeViewConfiguration.Validating += new System.ComponentModel.CancelEventHandler(this.treeViewConfiguration_Validating);
            // 
            // panelMiddle
            // 
            resources.ApplyResources(this.panelMiddle, "panelMiddle");
            this.panelMiddle.Controls.Add(this.buttonRight);
            this.panelMiddle.Name = "panelMiddle";
            // 
            // buttonRight
            // 
            resources.ApplyResources(this.buttonRight, "buttonRight");
            this.buttonRight.Image = global::Lanrovel.AddIn.IoTGateway.Resources.right_32x32;
            this.buttonRight.Name = "buttonRight";
            this.buttonRight.UseVisualStyleBackColor = true;
            this.buttonRight.Click += new System.EventHandler(this.buttonRight_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.CheckFileExists = false;
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            this.openFileDialog.RestoreDirectory = true;
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.RestoreDirectory = true;
            this.saveFileDialog.ShowHelp = true;
            this.saveFileDialog.HelpRequest += new System.EventHandler(this.saveFileDialog_HelpRequest);
            // 
            // panelBack
            // 
            resources.ApplyResources(this.panelBack, "panelBack");
            this.panelBack.Controls.Add(this.splitContainer);
            this.panelBack.Name = "panelBack";
            // 
            // ConfigurationControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBack);
            this.Name = "ConfigurationControl";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.panelConfiguration.ResumeLayout(false);
            this.panelConfigrationTopic.ResumeLayout(false);
            this.panelConfigrationTopicMqttSettings.ResumeLayout(false);
            this.panelConfigrationTopicMqttSettings.PerformLayout();
            this.panelConfigurationRootTopic.ResumeLayout(false);
            this.panelConfigurationParameter.ResumeLayout(false);
            this.panelConfigurationParameter.PerformLayout();
            this.panelConfigrationDevice.ResumeLayout(false);
            this.panelConfigrationDevice.PerformLayout();
            this.panelClientIdIpAddress.ResumeLayout(false);
            this.panelClientIdIpAddress.PerformLayout();
            this.panelMiddle.ResumeLayout(false);
            this.panelMiddle.PerformLayout();
            this.panelBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Lanrovel.Gui.ParameterList.ParameterSelectionControl parameterSelectionControl;
        private SplitContainer splitContainer;
        private Panel panelConfiguration;
        private Panel panelMiddle;
        private Button buttonRight;
        private Panel panelConfigrationTopic;
        private TreeView treeViewConfiguration;
        private TextBox textBoxTopicInterval;
        private CheckBox checkBoxTopicInterval;
        private CheckBox checkBoxTopicInitial;
        private Label label1;
        private Button buttonTopicRename;
        private Button buttonTopicRemove;
        private Button buttonTopicAdd;
        private Panel panelConfigrationDevice;
        private Label label3;
        private TextBox textBoxDeviceClientId;
        private Button buttonDeviceAdd;
        private Button buttonDeviceAddRemove;
        private Button buttonDeviceRename;
        private Panel panelConfigurationParameter;
        private Button buttonParameterDefaultName;
        private Label labelParameterAddress;
        private Label label6;
        private Label label4;
        private Label label5;
        private TextBox textBoxParameterName;
        private Button buttonParameterAdd;
        private Button buttonParameterRemove;
        private Button buttonParameterRename;
        private Panel panelConfigurationRootTopic;
        private Button buttonRootTopicAdd;
        private Button buttonRootTopicRemove;
        private Button buttonRootTopicRename;
        private Label labelParameterIdentifier;
        private TextBox textBoxParameterIdentifier;
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        private Label label8;
        private ToolTip toolTip1;
        private Label label2;
        private TextBox textBoxIpAddress;
        private Button buttonLoadIp;
        private Panel panelClientIdIpAddress;
        private RadioButton radioButtonOpcUa;
        private RadioButton radioButtonMqtt;
        private Panel panelConfigrationTopicMqttSettings;
        private Panel panelBack;
        private ToolTip toolTipButtonLoadIp;
    }
}
