namespace BusserverLogCtrl
{
    partial class MainDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDialog));
            this.ServerSettings = new System.Windows.Forms.TabControl();
            this.CAN = new System.Windows.Forms.TabPage();
            this.label_LogDirCAN = new System.Windows.Forms.Label();
            this.radioButton_userCan = new System.Windows.Forms.RadioButton();
            this.radioButton_publicCan = new System.Windows.Forms.RadioButton();
            this.radioButton_privateCan = new System.Windows.Forms.RadioButton();
            this.btnRefreshCAN = new System.Windows.Forms.Button();
            this.txtLogFileCAN = new System.Windows.Forms.TextBox();
            this.EnableLoggingCAN = new System.Windows.Forms.CheckBox();
            this.EnableLogCAN = new System.Windows.Forms.Button();
            this.Diagnosis = new System.Windows.Forms.TabPage();
            this.label_LogDirDiag = new System.Windows.Forms.Label();
            this.radioButton_userDiag = new System.Windows.Forms.RadioButton();
            this.radioButton_publicDiag = new System.Windows.Forms.RadioButton();
            this.radioButton_privateDiag = new System.Windows.Forms.RadioButton();
            this.btnRefreshDiag = new System.Windows.Forms.Button();
            this.txtLogFileDiag = new System.Windows.Forms.TextBox();
            this.EnableLoggingDiag = new System.Windows.Forms.CheckBox();
            this.SetLogFileDiag = new System.Windows.Forms.Button();
            this.Ethernet = new System.Windows.Forms.TabPage();
            this.label_LogDirEth = new System.Windows.Forms.Label();
            this.radioButton_userEth = new System.Windows.Forms.RadioButton();
            this.radioButton_publicEth = new System.Windows.Forms.RadioButton();
            this.radioButton_privateEth = new System.Windows.Forms.RadioButton();
            this.btnRefreshEth = new System.Windows.Forms.Button();
            this.EnableLoggingEth = new System.Windows.Forms.CheckBox();
            this.SetLogFileEth = new System.Windows.Forms.Button();
            this.txtLogFileEth = new System.Windows.Forms.TextBox();
            this.ADS_EtherCAT = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton_userEthCatAds = new System.Windows.Forms.RadioButton();
            this.radioButton_publicEthCatAds = new System.Windows.Forms.RadioButton();
            this.radioButton_privateEthCatAds = new System.Windows.Forms.RadioButton();
            this.btnRefreshEthCatAds = new System.Windows.Forms.Button();
            this.EnableLoggingEthCatAds = new System.Windows.Forms.CheckBox();
            this.SetLogFileEthCatAds = new System.Windows.Forms.Button();
            this.txtLogFileEthCatAds = new System.Windows.Forms.TextBox();
            this.DriveServer = new System.Windows.Forms.TabPage();
            this.label_LogDirDS = new System.Windows.Forms.Label();
            this.radioButton_userDS = new System.Windows.Forms.RadioButton();
            this.radioButton_publicDS = new System.Windows.Forms.RadioButton();
            this.radioButton_privateDS = new System.Windows.Forms.RadioButton();
            this.btnRefreshDS = new System.Windows.Forms.Button();
            this.EnableLoggingDS = new System.Windows.Forms.CheckBox();
            this.SetLogFileDS = new System.Windows.Forms.Button();
            this.txtLogFileDS = new System.Windows.Forms.TextBox();
            this.IP_Config = new System.Windows.Forms.TabPage();
            this.label_LogDirIpConfig = new System.Windows.Forms.Label();
            this.radioButton_userIpConfig = new System.Windows.Forms.RadioButton();
            this.radioButton_publicIpConfig = new System.Windows.Forms.RadioButton();
            this.radioButton_privateIpConfig = new System.Windows.Forms.RadioButton();
            this.btnRefreshIpConfig = new System.Windows.Forms.Button();
            this.EnableLoggingIpConfig = new System.Windows.Forms.CheckBox();
            this.SetLogFileIpConfig = new System.Windows.Forms.Button();
            this.txtLogFileIpConfig = new System.Windows.Forms.TextBox();
            this.Soltano = new System.Windows.Forms.TabPage();
            this.label_LogDirSoltano = new System.Windows.Forms.Label();
            this.radioButton_userSoltano = new System.Windows.Forms.RadioButton();
            this.radioButton_publicSoltano = new System.Windows.Forms.RadioButton();
            this.radioButton_privateSoltano = new System.Windows.Forms.RadioButton();
            this.btnRefreshSoltano = new System.Windows.Forms.Button();
            this.EnableLoggingSoltano = new System.Windows.Forms.CheckBox();
            this.SetLogFileSoltano = new System.Windows.Forms.Button();
            this.txtLogFileSoltano = new System.Windows.Forms.TextBox();
            this.LogFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this._btnCancel = new System.Windows.Forms.Button();
            this.button_OpenLogDir = new System.Windows.Forms.Button();
            this.label_Version = new System.Windows.Forms.Label();
            this.ServerSettings.SuspendLayout();
            this.CAN.SuspendLayout();
            this.Diagnosis.SuspendLayout();
            this.Ethernet.SuspendLayout();
            this.ADS_EtherCAT.SuspendLayout();
            this.DriveServer.SuspendLayout();
            this.IP_Config.SuspendLayout();
            this.Soltano.SuspendLayout();
            this.SuspendLayout();
            // 
            // ServerSettings
            // 
            this.ServerSettings.Controls.Add(this.CAN);
            this.ServerSettings.Controls.Add(this.Diagnosis);
            this.ServerSettings.Controls.Add(this.Ethernet);
            this.ServerSettings.Controls.Add(this.ADS_EtherCAT);
            this.ServerSettings.Controls.Add(this.DriveServer);
            this.ServerSettings.Controls.Add(this.IP_Config);
            this.ServerSettings.Controls.Add(this.Soltano);
            this.ServerSettings.Location = new System.Drawing.Point(12, 21);
            this.ServerSettings.Name = "ServerSettings";
            this.ServerSettings.SelectedIndex = 0;
            this.ServerSettings.Size = new System.Drawing.Size(480, 163);
            this.ServerSettings.TabIndex = 0;
            this.ServerSettings.Selected += new System.Windows.Forms.TabControlEventHandler(this.ServerSettingsSelected);
            // 
            // CAN
            // 
            this.CAN.Controls.Add(this.label_LogDirCAN);
            this.CAN.Controls.Add(this.radioButton_userCan);
            this.CAN.Controls.Add(this.radioButton_publicCan);
            this.CAN.Controls.Add(this.radioButton_privateCan);
            this.CAN.Controls.Add(this.btnRefreshCAN);
            this.CAN.Controls.Add(this.txtLogFileCAN);
            this.CAN.Controls.Add(this.EnableLoggingCAN);
            this.CAN.Controls.Add(this.EnableLogCAN);
            this.CAN.Location = new System.Drawing.Point(4, 22);
            this.CAN.Name = "CAN";
            this.CAN.Padding = new System.Windows.Forms.Padding(3);
            this.CAN.Size = new System.Drawing.Size(472, 137);
            this.CAN.TabIndex = 0;
            this.CAN.Text = "CAN";
            this.CAN.UseVisualStyleBackColor = true;
            // 
            // label_LogDirCAN
            // 
            this.label_LogDirCAN.AutoSize = true;
            this.label_LogDirCAN.Location = new System.Drawing.Point(3, 5);
            this.label_LogDirCAN.Name = "label_LogDirCAN";
            this.label_LogDirCAN.Size = new System.Drawing.Size(71, 13);
            this.label_LogDirCAN.TabIndex = 17;
            this.label_LogDirCAN.Text = "Log directory:";
            // 
            // radioButton_userCan
            // 
            this.radioButton_userCan.AutoSize = true;
            this.radioButton_userCan.Location = new System.Drawing.Point(291, 100);
            this.radioButton_userCan.Name = "radioButton_userCan";
            this.radioButton_userCan.Size = new System.Drawing.Size(45, 17);
            this.radioButton_userCan.TabIndex = 16;
            this.radioButton_userCan.TabStop = true;
            this.radioButton_userCan.Text = "user";
            this.radioButton_userCan.UseVisualStyleBackColor = true;
            this.radioButton_userCan.CheckedChanged += new System.EventHandler(this.RadioButtonUserCanCheckedChanged);
            // 
            // radioButton_publicCan
            // 
            this.radioButton_publicCan.AutoSize = true;
            this.radioButton_publicCan.Location = new System.Drawing.Point(291, 77);
            this.radioButton_publicCan.Name = "radioButton_publicCan";
            this.radioButton_publicCan.Size = new System.Drawing.Size(53, 17);
            this.radioButton_publicCan.TabIndex = 15;
            this.radioButton_publicCan.TabStop = true;
            this.radioButton_publicCan.Text = "public";
            this.radioButton_publicCan.UseVisualStyleBackColor = true;
            this.radioButton_publicCan.CheckedChanged += new System.EventHandler(this.RadioButtonPublicCanCheckedChanged);
            // 
            // radioButton_privateCan
            // 
            this.radioButton_privateCan.AutoSize = true;
            this.radioButton_privateCan.Location = new System.Drawing.Point(291, 54);
            this.radioButton_privateCan.Name = "radioButton_privateCan";
            this.radioButton_privateCan.Size = new System.Drawing.Size(57, 17);
            this.radioButton_privateCan.TabIndex = 14;
            this.radioButton_privateCan.TabStop = true;
            this.radioButton_privateCan.Text = "private";
            this.radioButton_privateCan.UseVisualStyleBackColor = true;
            this.radioButton_privateCan.CheckedChanged += new System.EventHandler(this.RadioButtonPrivateCanCheckedChanged);
            // 
            // btnRefreshCAN
            // 
            this.btnRefreshCAN.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshCAN.Image")));
            this.btnRefreshCAN.Location = new System.Drawing.Point(6, 48);
            this.btnRefreshCAN.Name = "btnRefreshCAN";
            this.btnRefreshCAN.Size = new System.Drawing.Size(30, 30);
            this.btnRefreshCAN.TabIndex = 3;
            this.btnRefreshCAN.UseVisualStyleBackColor = true;
            this.btnRefreshCAN.Click += new System.EventHandler(this.BtnRefreshCanClick);
            // 
            // txtLogFileCAN
            // 
            this.txtLogFileCAN.Location = new System.Drawing.Point(1, 22);
            this.txtLogFileCAN.Name = "txtLogFileCAN";
            this.txtLogFileCAN.Size = new System.Drawing.Size(469, 20);
            this.txtLogFileCAN.TabIndex = 2;
            // 
            // EnableLoggingCAN
            // 
            this.EnableLoggingCAN.AutoSize = true;
            this.EnableLoggingCAN.Location = new System.Drawing.Point(9, 106);
            this.EnableLoggingCAN.Name = "EnableLoggingCAN";
            this.EnableLoggingCAN.Size = new System.Drawing.Size(100, 17);
            this.EnableLoggingCAN.TabIndex = 1;
            this.EnableLoggingCAN.Text = "Enable Logging";
            this.EnableLoggingCAN.UseVisualStyleBackColor = true;
            this.EnableLoggingCAN.CheckedChanged += new System.EventHandler(this.EnableLoggingCanCheckedChanged);
            // 
            // EnableLogCAN
            // 
            this.EnableLogCAN.Location = new System.Drawing.Point(370, 100);
            this.EnableLogCAN.Name = "EnableLogCAN";
            this.EnableLogCAN.Size = new System.Drawing.Size(96, 23);
            this.EnableLogCAN.TabIndex = 0;
            this.EnableLogCAN.Text = "Select Directory";
            this.EnableLogCAN.UseVisualStyleBackColor = true;
            this.EnableLogCAN.Click += new System.EventHandler(this.EnableLogCanClick);
            // 
            // Diagnosis
            // 
            this.Diagnosis.Controls.Add(this.label_LogDirDiag);
            this.Diagnosis.Controls.Add(this.radioButton_userDiag);
            this.Diagnosis.Controls.Add(this.radioButton_publicDiag);
            this.Diagnosis.Controls.Add(this.radioButton_privateDiag);
            this.Diagnosis.Controls.Add(this.btnRefreshDiag);
            this.Diagnosis.Controls.Add(this.txtLogFileDiag);
            this.Diagnosis.Controls.Add(this.EnableLoggingDiag);
            this.Diagnosis.Controls.Add(this.SetLogFileDiag);
            this.Diagnosis.Location = new System.Drawing.Point(4, 22);
            this.Diagnosis.Name = "Diagnosis";
            this.Diagnosis.Padding = new System.Windows.Forms.Padding(3);
            this.Diagnosis.Size = new System.Drawing.Size(472, 137);
            this.Diagnosis.TabIndex = 1;
            this.Diagnosis.Text = "Diagnosis";
            this.Diagnosis.UseVisualStyleBackColor = true;
            // 
            // label_LogDirDiag
            // 
            this.label_LogDirDiag.AutoSize = true;
            this.label_LogDirDiag.Location = new System.Drawing.Point(3, 5);
            this.label_LogDirDiag.Name = "label_LogDirDiag";
            this.label_LogDirDiag.Size = new System.Drawing.Size(71, 13);
            this.label_LogDirDiag.TabIndex = 16;
            this.label_LogDirDiag.Text = "Log directory:";
            // 
            // radioButton_userDiag
            // 
            this.radioButton_userDiag.AutoSize = true;
            this.radioButton_userDiag.Location = new System.Drawing.Point(291, 100);
            this.radioButton_userDiag.Name = "radioButton_userDiag";
            this.radioButton_userDiag.Size = new System.Drawing.Size(45, 17);
            this.radioButton_userDiag.TabIndex = 15;
            this.radioButton_userDiag.TabStop = true;
            this.radioButton_userDiag.Text = "user";
            this.radioButton_userDiag.UseVisualStyleBackColor = true;
            this.radioButton_userDiag.CheckedChanged += new System.EventHandler(this.RadioButtonUserDiagCheckedChanged);
            // 
            // radioButton_publicDiag
            // 
            this.radioButton_publicDiag.AutoSize = true;
            this.radioButton_publicDiag.Location = new System.Drawing.Point(291, 77);
            this.radioButton_publicDiag.Name = "radioButton_publicDiag";
            this.radioButton_publicDiag.Size = new System.Drawing.Size(53, 17);
            this.radioButton_publicDiag.TabIndex = 14;
            this.radioButton_publicDiag.TabStop = true;
            this.radioButton_publicDiag.Text = "public";
            this.radioButton_publicDiag.UseVisualStyleBackColor = true;
            this.radioButton_publicDiag.CheckedChanged += new System.EventHandler(this.RadioButtonPublicDiagCheckedChanged);
            // 
            // radioButton_privateDiag
            // 
            this.radioButton_privateDiag.AutoSize = true;
            this.radioButton_privateDiag.Location = new System.Drawing.Point(291, 54);
            this.radioButton_privateDiag.Name = "radioButton_privateDiag";
            this.radioButton_privateDiag.Size = new System.Drawing.Size(57, 17);
            this.radioButton_privateDiag.TabIndex = 13;
            this.radioButton_privateDiag.TabStop = true;
            this.radioButton_privateDiag.Text = "private";
            this.radioButton_privateDiag.UseVisualStyleBackColor = true;
            this.radioButton_privateDiag.CheckedChanged += new System.EventHandler(this.RadioButtonPrivateDiagCheckedChanged);
            // 
            // btnRefreshDiag
            // 
            this.btnRefreshDiag.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshDiag.Image")));
            this.btnRefreshDiag.Location = new System.Drawing.Point(6, 48);
            this.btnRefreshDiag.Name = "btnRefreshDiag";
            this.btnRefreshDiag.Size = new System.Drawing.Size(30, 30);
            this.btnRefreshDiag.TabIndex = 6;
            this.btnRefreshDiag.UseVisualStyleBackColor = true;
            this.btnRefreshDiag.Click += new System.EventHandler(this.BtnRefreshDiagClick);
            // 
            // txtLogFileDiag
            // 
            this.txtLogFileDiag.Location = new System.Drawing.Point(1, 22);
            this.txtLogFileDiag.Name = "txtLogFileDiag";
            this.txtLogFileDiag.Size = new System.Drawing.Size(469, 20);
            this.txtLogFileDiag.TabIndex = 5;
            // 
            // EnableLoggingDiag
            // 
            this.EnableLoggingDiag.AutoSize = true;
            this.EnableLoggingDiag.Location = new System.Drawing.Point(9, 106);
            this.EnableLoggingDiag.Name = "EnableLoggingDiag";
            this.EnableLoggingDiag.Size = new System.Drawing.Size(100, 17);
            this.EnableLoggingDiag.TabIndex = 3;
            this.EnableLoggingDiag.Text = "Enable Logging";
            this.EnableLoggingDiag.UseVisualStyleBackColor = true;
            this.EnableLoggingDiag.CheckedChanged += new System.EventHandler(this.EnableLoggingDiagCheckedChanged);
            // 
            // SetLogFileDiag
            // 
            this.SetLogFileDiag.Location = new System.Drawing.Point(370, 100);
            this.SetLogFileDiag.Name = "SetLogFileDiag";
            this.SetLogFileDiag.Size = new System.Drawing.Size(96, 23);
            this.SetLogFileDiag.TabIndex = 2;
            this.SetLogFileDiag.Text = "Select Directory";
            this.SetLogFileDiag.UseVisualStyleBackColor = true;
            this.SetLogFileDiag.Click += new System.EventHandler(this.SetLogFileDiagClick);
            // 
            // Ethernet
            // 
            this.Ethernet.Controls.Add(this.label_LogDirEth);
            this.Ethernet.Controls.Add(this.radioButton_userEth);
            this.Ethernet.Controls.Add(this.radioButton_publicEth);
            this.Ethernet.Controls.Add(this.radioButton_privateEth);
            this.Ethernet.Controls.Add(this.btnRefreshEth);
            this.Ethernet.Controls.Add(this.EnableLoggingEth);
            this.Ethernet.Controls.Add(this.SetLogFileEth);
            this.Ethernet.Controls.Add(this.txtLogFileEth);
            this.Ethernet.Location = new System.Drawing.Point(4, 22);
            this.Ethernet.Name = "Ethernet";
            this.Ethernet.Padding = new System.Windows.Forms.Padding(3);
            this.Ethernet.Size = new System.Drawing.Size(472, 137);
            this.Ethernet.TabIndex = 2;
            this.Ethernet.Text = "Ethernet";
            this.Ethernet.UseVisualStyleBackColor = true;
            // 
            // label_LogDirEth
            // 
            this.label_LogDirEth.AutoSize = true;
            this.label_LogDirEth.Location = new System.Drawing.Point(3, 5);
            this.label_LogDirEth.Name = "label_LogDirEth";
            this.label_LogDirEth.Size = new System.Drawing.Size(71, 13);
            this.label_LogDirEth.TabIndex = 15;
            this.label_LogDirEth.Text = "Log directory:";
            // 
            // radioButton_userEth
            // 
            this.radioButton_userEth.AutoSize = true;
            this.radioButton_userEth.Location = new System.Drawing.Point(291, 100);
            this.radioButton_userEth.Name = "radioButton_userEth";
            this.radioButton_userEth.Size = new System.Drawing.Size(45, 17);
            this.radioButton_userEth.TabIndex = 14;
            this.radioButton_userEth.TabStop = true;
            this.radioButton_userEth.Text = "user";
            this.radioButton_userEth.UseVisualStyleBackColor = true;
            this.radioButton_userEth.CheckedChanged += new System.EventHandler(this.RadioButtonUserEthCheckedChanged);
            // 
            // radioButton_publicEth
            // 
            this.radioButton_publicEth.AutoSize = true;
            this.radioButton_publicEth.Location = new System.Drawing.Point(291, 77);
            this.radioButton_publicEth.Name = "radioButton_publicEth";
            this.radioButton_publicEth.Size = new System.Drawing.Size(53, 17);
            this.radioButton_publicEth.TabIndex = 13;
            this.radioButton_publicEth.TabStop = true;
            this.radioButton_publicEth.Text = "public";
            this.radioButton_publicEth.UseVisualStyleBackColor = true;
            this.radioButton_publicEth.CheckedChanged += new System.EventHandler(this.RadioButtonPublicEthCheckedChanged);
            // 
            // radioButton_privateEth
            // 
            this.radioButton_privateEth.AutoSize = true;
            this.radioButton_privateEth.Location = new System.Drawing.Point(291, 54);
            this.radioButton_privateEth.Name = "radioButton_privateEth";
            this.radioButton_privateEth.Size = new System.Drawing.Size(57, 17);
            this.radioButton_privateEth.TabIndex = 12;
            this.radioButton_privateEth.TabStop = true;
            this.radioButton_privateEth.Text = "private";
            this.radioButton_privateEth.UseVisualStyleBackColor = true;
            this.radioButton_privateEth.CheckedChanged += new System.EventHandler(this.RadioButtonPrivateEthCheckedChanged);
            // 
            // btnRefreshEth
            // 
            this.btnRefreshEth.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshEth.Image")));
            this.btnRefreshEth.Location = new System.Drawing.Point(6, 48);
            this.btnRefreshEth.Name = "btnRefreshEth";
            this.btnRefreshEth.Size = new System.Drawing.Size(30, 30);
            this.btnRefreshEth.TabIndex = 9;
            this.btnRefreshEth.UseVisualStyleBackColor = true;
            this.btnRefreshEth.Click += new System.EventHandler(this.BtnRefreshEthClick);
            // 
            // EnableLoggingEth
            // 
            this.EnableLoggingEth.AutoSize = true;
            this.EnableLoggingEth.Location = new System.Drawing.Point(9, 106);
            this.EnableLoggingEth.Name = "EnableLoggingEth";
            this.EnableLoggingEth.Size = new System.Drawing.Size(100, 17);
            this.EnableLoggingEth.TabIndex = 8;
            this.EnableLoggingEth.Text = "Enable Logging";
            this.EnableLoggingEth.UseVisualStyleBackColor = true;
            this.EnableLoggingEth.CheckedChanged += new System.EventHandler(this.EnableLoggingEthCheckedChanged);
            // 
            // SetLogFileEth
            // 
            this.SetLogFileEth.Location = new System.Drawing.Point(370, 100);
            this.SetLogFileEth.Name = "SetLogFileEth";
            this.SetLogFileEth.Size = new System.Drawing.Size(96, 23);
            this.SetLogFileEth.TabIndex = 7;
            this.SetLogFileEth.Text = "Select Directory";
            this.SetLogFileEth.UseVisualStyleBackColor = true;
            this.SetLogFileEth.Click += new System.EventHandler(this.SetLogFileEthClick);
            // 
            // txtLogFileEth
            // 
            this.txtLogFileEth.Location = new System.Drawing.Point(1, 22);
            this.txtLogFileEth.Name = "txtLogFileEth";
            this.txtLogFileEth.Size = new System.Drawing.Size(469, 20);
            this.txtLogFileEth.TabIndex = 6;
            // 
            // ADS_EtherCAT
            // 
            this.ADS_EtherCAT.Controls.Add(this.label1);
            this.ADS_EtherCAT.Controls.Add(this.radioButton_userEthCatAds);
            this.ADS_EtherCAT.Controls.Add(this.radioButton_publicEthCatAds);
            this.ADS_EtherCAT.Controls.Add(this.radioButton_privateEthCatAds);
            this.ADS_EtherCAT.Controls.Add(this.btnRefreshEthCatAds);
            this.ADS_EtherCAT.Controls.Add(this.EnableLoggingEthCatAds);
            this.ADS_EtherCAT.Controls.Add(this.SetLogFileEthCatAds);
            this.ADS_EtherCAT.Controls.Add(this.txtLogFileEthCatAds);
            this.ADS_EtherCAT.Location = new System.Drawing.Point(4, 22);
            this.ADS_EtherCAT.Name = "ADS_EtherCAT";
            this.ADS_EtherCAT.Padding = new System.Windows.Forms.Padding(3);
            this.ADS_EtherCAT.Size = new System.Drawing.Size(472, 137);
            this.ADS_EtherCAT.TabIndex = 4;
            this.ADS_EtherCAT.Text = "ADS EtherCAT";
            this.ADS_EtherCAT.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Log directory:";
            // 
            // radioButton_userEthCatAds
            // 
            this.radioButton_userEthCatAds.AutoSize = true;
            this.radioButton_userEthCatAds.Location = new System.Drawing.Point(291, 100);
            this.radioButton_userEthCatAds.Name = "radioButton_userEthCatAds";
            this.radioButton_userEthCatAds.Size = new System.Drawing.Size(45, 17);
            this.radioButton_userEthCatAds.TabIndex = 22;
            this.radioButton_userEthCatAds.TabStop = true;
            this.radioButton_userEthCatAds.Text = "user";
            this.radioButton_userEthCatAds.UseVisualStyleBackColor = true;
            this.radioButton_userEthCatAds.CheckedChanged += new System.EventHandler(this.RadioButtonUserEthCatAdsCheckedChanged);
            // 
            // radioButton_publicEthCatAds
            // 
            this.radioButton_publicEthCatAds.AutoSize = true;
            this.radioButton_publicEthCatAds.Location = new System.Drawing.Point(291, 77);
            this.radioButton_publicEthCatAds.Name = "radioButton_publicEthCatAds";
            this.radioButton_publicEthCatAds.Size = new System.Drawing.Size(53, 17);
            this.radioButton_publicEthCatAds.TabIndex = 21;
            this.radioButton_publicEthCatAds.TabStop = true;
            this.radioButton_publicEthCatAds.Text = "public";
            this.radioButton_publicEthCatAds.UseVisualStyleBackColor = true;
            this.radioButton_publicEthCatAds.CheckedChanged += new System.EventHandler(this.RadioButtonPublicEthCatAdsCheckedChanged);
            // 
            // radioButton_privateEthCatAds
            // 
            this.radioButton_privateEthCatAds.AutoSize = true;
            this.radioButton_privateEthCatAds.Location = new System.Drawing.Point(291, 54);
            this.radioButton_privateEthCatAds.Name = "radioButton_privateEthCatAds";
            this.radioButton_privateEthCatAds.Size = new System.Drawing.Size(57, 17);
            this.radioButton_privateEthCatAds.TabIndex = 20;
            this.radioButton_privateEthCatAds.TabStop = true;
            this.radioButton_privateEthCatAds.Text = "private";
            this.radioButton_privateEthCatAds.UseVisualStyleBackColor = true;
            this.radioButton_privateEthCatAds.CheckedChanged += new System.EventHandler(this.RadioButtonPrivateEthCatAdsCheckedChanged);
            // 
            // btnRefreshEthCatAds
            // 
            this.btnRefreshEthCatAds.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshEthCatAds.Image")));
            this.btnRefreshEthCatAds.Location = new System.Drawing.Point(6, 48);
            this.btnRefreshEthCatAds.Name = "btnRefreshEthCatAds";
            this.btnRefreshEthCatAds.Size = new System.Drawing.Size(30, 30);
            this.btnRefreshEthCatAds.TabIndex = 19;
            this.btnRefreshEthCatAds.UseVisualStyleBackColor = true;
            this.btnRefreshEthCatAds.Click += new System.EventHandler(this.BtnRefreshEthCatAdsClick);
            // 
            // EnableLoggingEthCatAds
            // 
            this.EnableLoggingEthCatAds.AutoSize = true;
            this.EnableLoggingEthCatAds.Location = new System.Drawing.Point(9, 106);
            this.EnableLoggingEthCatAds.Name = "EnableLoggingEthCatAds";
            this.EnableLoggingEthCatAds.Size = new System.Drawing.Size(100, 17);
            this.EnableLoggingEthCatAds.TabIndex = 18;
            this.EnableLoggingEthCatAds.Text = "Enable Logging";
            this.EnableLoggingEthCatAds.UseVisualStyleBackColor = true;
            this.EnableLoggingEthCatAds.CheckedChanged += new System.EventHandler(this.EnableLoggingEthCatAdsCheckedChanged);
            // 
            // SetLogFileEthCatAds
            // 
            this.SetLogFileEthCatAds.Location = new System.Drawing.Point(370, 100);
            this.SetLogFileEthCatAds.Name = "SetLogFileEthCatAds";
            this.SetLogFileEthCatAds.Size = new System.Drawing.Size(96, 23);
            this.SetLogFileEthCatAds.TabIndex = 17;
            this.SetLogFileEthCatAds.Text = "Select Directory";
            this.SetLogFileEthCatAds.UseVisualStyleBackColor = true;
            this.SetLogFileEthCatAds.Click += new System.EventHandler(this.SetLogFileEthCatAdsClick);
            // 
            // txtLogFileEthCatAds
            // 
            this.txtLogFileEthCatAds.Location = new System.Drawing.Point(1, 22);
            this.txtLogFileEthCatAds.Name = "txtLogFileEthCatAds";
            this.txtLogFileEthCatAds.Size = new System.Drawing.Size(469, 20);
            this.txtLogFileEthCatAds.TabIndex = 16;
            // 
            // DriveServer
            // 
            this.DriveServer.Controls.Add(this.label_LogDirDS);
            this.DriveServer.Controls.Add(this.radioButton_userDS);
            this.DriveServer.Controls.Add(this.radioButton_publicDS);
            this.DriveServer.Controls.Add(this.radioButton_privateDS);
            this.DriveServer.Controls.Add(this.btnRefreshDS);
            this.DriveServer.Controls.Add(this.EnableLoggingDS);
            this.DriveServer.Controls.Add(this.SetLogFileDS);
            this.DriveServer.Controls.Add(this.txtLogFileDS);
            this.DriveServer.Location = new System.Drawing.Point(4, 22);
            this.DriveServer.Name = "DriveServer";
            this.DriveServer.Padding = new System.Windows.Forms.Padding(3);
            this.DriveServer.Size = new System.Drawing.Size(472, 137);
            this.DriveServer.TabIndex = 3;
            this.DriveServer.Text = "DriveServer";
            this.DriveServer.UseVisualStyleBackColor = true;
            // 
            // label_LogDirDS
            // 
            this.label_LogDirDS.AutoSize = true;
            this.label_LogDirDS.Location = new System.Drawing.Point(3, 5);
            this.label_LogDirDS.Name = "label_LogDirDS";
            this.label_LogDirDS.Size = new System.Drawing.Size(71, 13);
            this.label_LogDirDS.TabIndex = 14;
            this.label_LogDirDS.Text = "Log directory:";
            // 
            // radioButton_userDS
            // 
            this.radioButton_userDS.AutoSize = true;
            this.radioButton_userDS.Location = new System.Drawing.Point(291, 100);
            this.radioButton_userDS.Name = "radioButton_userDS";
            this.radioButton_userDS.Size = new System.Drawing.Size(45, 17);
            this.radioButton_userDS.TabIndex = 13;
            this.radioButton_userDS.TabStop = true;
            this.radioButton_userDS.Text = "user";
            this.radioButton_userDS.UseVisualStyleBackColor = true;
            this.radioButton_userDS.CheckedChanged += new System.EventHandler(this.RadioButtonUserDsCheckedChanged);
            // 
            // radioButton_publicDS
            // 
            this.radioButton_publicDS.AutoSize = true;
            this.radioButton_publicDS.Location = new System.Drawing.Point(291, 77);
            this.radioButton_publicDS.Name = "radioButton_publicDS";
            this.radioButton_publicDS.Size = new System.Drawing.Size(53, 17);
            this.radioButton_publicDS.TabIndex = 12;
            this.radioButton_publicDS.TabStop = true;
            this.radioButton_publicDS.Text = "public";
            this.radioButton_publicDS.UseVisualStyleBackColor = true;
            this.radioButton_publicDS.CheckedChanged += new System.EventHandler(this.RadioButtonPublicDsCheckedChanged);
            // 
            // radioButton_privateDS
            // 
            this.radioButton_privateDS.AutoSize = true;
            this.radioButton_privateDS.Location = new System.Drawing.Point(291, 54);
            this.radioButton_privateDS.Name = "radioButton_privateDS";
            this.radioButton_privateDS.Size = new System.Drawing.Size(57, 17);
            this.radioButton_privateDS.TabIndex = 11;
            this.radioButton_privateDS.TabStop = true;
            this.radioButton_privateDS.Text = "private";
            this.radioButton_privateDS.UseVisualStyleBackColor = true;
            this.radioButton_privateDS.CheckedChanged += new System.EventHandler(this.RadioButtonPrivateDsCheckedChanged);
            // 
            // btnRefreshDS
            // 
            this.btnRefreshDS.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshDS.Image")));
            this.btnRefreshDS.Location = new System.Drawing.Point(6, 48);
            this.btnRefreshDS.Name = "btnRefreshDS";
            this.btnRefreshDS.Size = new System.Drawing.Size(30, 30);
            this.btnRefreshDS.TabIndex = 10;
            this.btnRefreshDS.UseVisualStyleBackColor = true;
            this.btnRefreshDS.Click += new System.EventHandler(this.BtnRefreshDsClick);
            // 
            // EnableLoggingDS
            // 
            this.EnableLoggingDS.AutoSize = true;
            this.EnableLoggingDS.Location = new System.Drawing.Point(9, 106);
            this.EnableLoggingDS.Name = "EnableLoggingDS";
            this.EnableLoggingDS.Size = new System.Drawing.Size(100, 17);
            this.EnableLoggingDS.TabIndex = 9;
            this.EnableLoggingDS.Text = "Enable Logging";
            this.EnableLoggingDS.UseVisualStyleBackColor = true;
            this.EnableLoggingDS.CheckedChanged += new System.EventHandler(this.EnableLoggingDsCheckedChanged);
            // 
            // SetLogFileDS
            // 
            this.SetLogFileDS.Location = new System.Drawing.Point(370, 100);
            this.SetLogFileDS.Name = "SetLogFileDS";
            this.SetLogFileDS.Size = new System.Drawing.Size(96, 23);
            this.SetLogFileDS.TabIndex = 8;
            this.SetLogFileDS.Text = "Select Directory";
            this.SetLogFileDS.UseVisualStyleBackColor = true;
            this.SetLogFileDS.Click += new System.EventHandler(this.SetLogFileDsClick);
            // 
            // txtLogFileDS
            // 
            this.txtLogFileDS.Location = new System.Drawing.Point(1, 22);
            this.txtLogFileDS.Name = "txtLogFileDS";
            this.txtLogFileDS.Size = new System.Drawing.Size(469, 20);
            this.txtLogFileDS.TabIndex = 7;
            // 
            // IP_Config
            // 
            this.IP_Config.Controls.Add(this.label_LogDirIpConfig);
            this.IP_Config.Controls.Add(this.radioButton_userIpConfig);
            this.IP_Config.Controls.Add(this.radioButton_publicIpConfig);
            this.IP_Config.Controls.Add(this.radioButton_privateIpConfig);
            this.IP_Config.Controls.Add(this.btnRefreshIpConfig);
            this.IP_Config.Controls.Add(this.EnableLoggingIpConfig);
            this.IP_Config.Controls.Add(this.SetLogFileIpConfig);
            this.IP_Config.Controls.Add(this.txtLogFileIpConfig);
            this.IP_Config.Location = new System.Drawing.Point(4, 22);
            this.IP_Config.Name = "IP_Config";
            this.IP_Config.Padding = new System.Windows.Forms.Padding(3);
            this.IP_Config.Size = new System.Drawing.Size(472, 137);
            this.IP_Config.TabIndex = 6;
            this.IP_Config.Text = "IPConnectMgr";
            this.IP_Config.UseVisualStyleBackColor = true;
            // 
            // label_LogDirIpConfig
            // 
            this.label_LogDirIpConfig.AutoSize = true;
            this.label_LogDirIpConfig.Location = new System.Drawing.Point(3, 5);
            this.label_LogDirIpConfig.Name = "label_LogDirIpConfig";
            this.label_LogDirIpConfig.Size = new System.Drawing.Size(71, 13);
            this.label_LogDirIpConfig.TabIndex = 14;
            this.label_LogDirIpConfig.Text = "Log directory:";
            // 
            // radioButton_userIpConfig
            // 
            this.radioButton_userIpConfig.AutoSize = true;
            this.radioButton_userIpConfig.Location = new System.Drawing.Point(291, 100);
            this.radioButton_userIpConfig.Name = "radioButton_userIpConfig";
            this.radioButton_userIpConfig.Size = new System.Drawing.Size(45, 17);
            this.radioButton_userIpConfig.TabIndex = 13;
            this.radioButton_userIpConfig.TabStop = true;
            this.radioButton_userIpConfig.Text = "user";
            this.radioButton_userIpConfig.UseVisualStyleBackColor = true;
            this.radioButton_userIpConfig.CheckedChanged += new System.EventHandler(this.RadioButtonUserIpConfigCheckedChanged);
            // 
            // radioButton_publicIpConfig
            // 
            this.radioButton_publicIpConfig.AutoSize = true;
            this.radioButton_publicIpConfig.Location = new System.Drawing.Point(291, 77);
            this.radioButton_publicIpConfig.Name = "radioButton_publicIpConfig";
            this.radioButton_publicIpConfig.Size = new System.Drawing.Size(53, 17);
            this.radioButton_publicIpConfig.TabIndex = 12;
            this.radioButton_publicIpConfig.TabStop = true;
            this.radioButton_publicIpConfig.Text = "public";
            this.radioButton_publicIpConfig.UseVisualStyleBackColor = true;
            this.radioButton_publicIpConfig.CheckedChanged += new System.EventHandler(this.RadioButtonPublicIpConfigCheckedChanged);
            // 
            // radioButton_privateIpConfig
            // 
            this.radioButton_privateIpConfig.AutoSize = true;
            this.radioButton_privateIpConfig.Location = new System.Drawing.Point(291, 54);
            this.radioButton_privateIpConfig.Name = "radioButton_privateIpConfig";
            this.radioButton_privateIpConfig.Size = new System.Drawing.Size(57, 17);
            this.radioButton_privateIpConfig.TabIndex = 11;
            this.radioButton_privateIpConfig.TabStop = true;
            this.radioButton_privateIpConfig.Text = "private";
            this.radioButton_privateIpConfig.UseVisualStyleBackColor = true;
            this.radioButton_privateIpConfig.CheckedChanged += new System.EventHandler(this.RadioButtonPrivateIpConfigCheckedChanged);
            // 
            // btnRefreshIpConfig
            // 
            this.btnRefreshIpConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshIpConfig.Image")));
            this.btnRefreshIpConfig.Location = new System.Drawing.Point(6, 48);
            this.btnRefreshIpConfig.Name = "btnRefreshIpConfig";
            this.btnRefreshIpConfig.Size = new System.Drawing.Size(30, 30);
            this.btnRefreshIpConfig.TabIndex = 10;
            this.btnRefreshIpConfig.UseVisualStyleBackColor = true;
            this.btnRefreshIpConfig.Click += new System.EventHandler(this.BtnRefreshIpConfigClick);
            // 
            // EnableLoggingIpConfig
            // 
            this.EnableLoggingIpConfig.AutoSize = true;
            this.EnableLoggingIpConfig.Location = new System.Drawing.Point(9, 106);
            this.EnableLoggingIpConfig.Name = "EnableLoggingIpConfig";
            this.EnableLoggingIpConfig.Size = new System.Drawing.Size(100, 17);
            this.EnableLoggingIpConfig.TabIndex = 9;
            this.EnableLoggingIpConfig.Text = "Enable Logging";
            this.EnableLoggingIpConfig.UseVisualStyleBackColor = true;
            this.EnableLoggingIpConfig.CheckedChanged += new System.EventHandler(this.EnableLoggingIpConfigCheckedChanged);
            // 
            // SetLogFileIpConfig
            // 
            this.SetLogFileIpConfig.Location = new System.Drawing.Point(370, 100);
            this.SetLogFileIpConfig.Name = "SetLogFileIpConfig";
            this.SetLogFileIpConfig.Size = new System.Drawing.Size(96, 23);
            this.SetLogFileIpConfig.TabIndex = 8;
            this.SetLogFileIpConfig.Text = "Select Directory";
            this.SetLogFileIpConfig.UseVisualStyleBackColor = true;
            this.SetLogFileIpConfig.Click += new System.EventHandler(this.SetLogFileIpConfigClick);
            // 
            // txtLogFileIpConfig
            // 
            this.txtLogFileIpConfig.Location = new System.Drawing.Point(1, 22);
            this.txtLogFileIpConfig.Name = "txtLogFileIpConfig";
            this.txtLogFileIpConfig.Size = new System.Drawing.Size(469, 20);
            this.txtLogFileIpConfig.TabIndex = 7;
            // 
            // Soltano
            // 
            this.Soltano.Controls.Add(this.label_LogDirSoltano);
            this.Soltano.Controls.Add(this.radioButton_userSoltano);
            this.Soltano.Controls.Add(this.radioButton_publicSoltano);
            this.Soltano.Controls.Add(this.radioButton_privateSoltano);
            this.Soltano.Controls.Add(this.btnRefreshSoltano);
            this.Soltano.Controls.Add(this.EnableLoggingSoltano);
            this.Soltano.Controls.Add(this.SetLogFileSoltano);
            this.Soltano.Controls.Add(this.txtLogFileSoltano);
            this.Soltano.Location = new System.Drawing.Point(4, 22);
            this.Soltano.Name = "Soltano";
            this.Soltano.Padding = new System.Windows.Forms.Padding(3);
            this.Soltano.Size = new System.Drawing.Size(472, 137);
            this.Soltano.TabIndex = 7;
            this.Soltano.Text = "SOLTANO";
            this.Soltano.UseVisualStyleBackColor = true;
            // 
            // label_LogDirSoltano
            // 
            this.label_LogDirSoltano.AutoSize = true;
            this.label_LogDirSoltano.Location = new System.Drawing.Point(3, 5);
            this.label_LogDirSoltano.Name = "label_LogDirSoltano";
            this.label_LogDirSoltano.Size = new System.Drawing.Size(71, 13);
            this.label_LogDirSoltano.TabIndex = 18;
            this.label_LogDirSoltano.Text = "Log directory:";
            // 
            // radioButton_userSoltano
            // 
            this.radioButton_userSoltano.AutoSize = true;
            this.radioButton_userSoltano.Location = new System.Drawing.Point(291, 100);
            this.radioButton_userSoltano.Name = "radioButton_userSoltano";
            this.radioButton_userSoltano.Size = new System.Drawing.Size(45, 17);
            this.radioButton_userSoltano.TabIndex = 24;
            this.radioButton_userSoltano.TabStop = true;
            this.radioButton_userSoltano.Text = "user";
            this.radioButton_userSoltano.UseVisualStyleBackColor = true;
            // 
            // radioButton_publicSoltano
            // 
            this.radioButton_publicSoltano.AutoSize = true;
            this.radioButton_publicSoltano.Location = new System.Drawing.Point(291, 77);
            this.radioButton_publicSoltano.Name = "radioButton_publicSoltano";
            this.radioButton_publicSoltano.Size = new System.Drawing.Size(53, 17);
            this.radioButton_publicSoltano.TabIndex = 23;
            this.radioButton_publicSoltano.TabStop = true;
            this.radioButton_publicSoltano.Text = "public";
            this.radioButton_publicSoltano.UseVisualStyleBackColor = true;
            // 
            // radioButton_privateSoltano
            // 
            this.radioButton_privateSoltano.AutoSize = true;
            this.radioButton_privateSoltano.Location = new System.Drawing.Point(291, 54);
            this.radioButton_privateSoltano.Name = "radioButton_privateSoltano";
            this.radioButton_privateSoltano.Size = new System.Drawing.Size(57, 17);
            this.radioButton_privateSoltano.TabIndex = 22;
            this.radioButton_privateSoltano.TabStop = true;
            this.radioButton_privateSoltano.Text = "private";
            this.radioButton_privateSoltano.UseVisualStyleBackColor = true;
            // 
            // btnRefreshSoltano
            // 
            this.btnRefreshSoltano.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshSoltano.Image")));
            this.btnRefreshSoltano.Location = new System.Drawing.Point(6, 48);
            this.btnRefreshSoltano.Name = "btnRefreshSoltano";
            this.btnRefreshSoltano.Size = new System.Drawing.Size(30, 30);
            this.btnRefreshSoltano.TabIndex = 19;
            this.btnRefreshSoltano.UseVisualStyleBackColor = true;
            this.btnRefreshSoltano.Click += new System.EventHandler(this.btnRefreshSoltanoClick);
            // 
            // EnableLoggingSoltano
            // 
            this.EnableLoggingSoltano.AutoSize = true;
            this.EnableLoggingSoltano.Location = new System.Drawing.Point(9, 106);
            this.EnableLoggingSoltano.Name = "EnableLoggingSoltano";
            this.EnableLoggingSoltano.Size = new System.Drawing.Size(100, 17);
            this.EnableLoggingSoltano.TabIndex = 20;
            this.EnableLoggingSoltano.Text = "Enable Logging";
            this.EnableLoggingSoltano.UseVisualStyleBackColor = true;
            this.EnableLoggingSoltano.CheckedChanged += new System.EventHandler(this.EnableLoggingSoltanoCheckedChanged);
            // 
            // SetLogFileSoltano
            // 
            this.SetLogFileSoltano.Location = new System.Drawing.Point(370, 100);
            this.SetLogFileSoltano.Name = "SetLogFileSoltano";
            this.SetLogFileSoltano.Size = new System.Drawing.Size(96, 23);
            this.SetLogFileSoltano.TabIndex = 21;
            this.SetLogFileSoltano.Text = "Select Directory";
            this.SetLogFileSoltano.UseVisualStyleBackColor = true;
            // 
            // txtLogFileSoltano
            // 
            this.txtLogFileSoltano.Location = new System.Drawing.Point(1, 22);
            this.txtLogFileSoltano.Name = "txtLogFileSoltano";
            this.txtLogFileSoltano.Size = new System.Drawing.Size(469, 20);
            this.txtLogFileSoltano.TabIndex = 6;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(446, 189);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 1;
            this._btnCancel.Text = "Close";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
            // 
            // button_OpenLogDir
            // 
            this.button_OpenLogDir.Location = new System.Drawing.Point(12, 190);
            this.button_OpenLogDir.Name = "button_OpenLogDir";
            this.button_OpenLogDir.Size = new System.Drawing.Size(75, 23);
            this.button_OpenLogDir.TabIndex = 15;
            this.button_OpenLogDir.Text = "Go to Log";
            this.button_OpenLogDir.UseVisualStyleBackColor = true;
            this.button_OpenLogDir.Click += new System.EventHandler(this.ButtonOpenLogDirClick);
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Location = new System.Drawing.Point(411, 5);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(105, 13);
            this.label_Version.TabIndex = 16;
            this.label_Version.Text = "Version                     ";
            // 
            // MainDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(533, 224);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.button_OpenLogDir);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this.ServerSettings);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(512, 258);
            this.Name = "MainDialog";
            this.Text = "Lanrovel Server Log Activator";
            this.ServerSettings.ResumeLayout(false);
            this.CAN.ResumeLayout(false);
            this.CAN.PerformLayout();
            this.Diagnosis.ResumeLayout(false);
            this.Diagnosis.PerformLayout();
            this.Ethernet.ResumeLayout(false);
            this.Ethernet.PerformLayout();
            this.ADS_EtherCAT.ResumeLayout(false);
            this.ADS_EtherCAT.PerformLayout();
            this.DriveServer.ResumeLayout(false);
            this.DriveServer.PerformLayout();
            this.IP_Config.ResumeLayout(false);
            this.IP_Config.PerformLayout();
            this.Soltano.ResumeLayout(false);
            this.Soltano.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl ServerSettings;
        private System.Windows.Forms.TabPage CAN;
        private System.Windows.Forms.TabPage Diagnosis;
        private System.Windows.Forms.TabPage Ethernet;
        private System.Windows.Forms.TabPage DriveServer;
        private System.Windows.Forms.Button EnableLogCAN;
        private System.Windows.Forms.CheckBox EnableLoggingCAN;
        private System.Windows.Forms.CheckBox EnableLoggingDiag;
        private System.Windows.Forms.Button SetLogFileDiag;
        private System.Windows.Forms.TextBox txtLogFileCAN;
        private System.Windows.Forms.TextBox txtLogFileDiag;
        private System.Windows.Forms.TextBox txtLogFileEth;
        private System.Windows.Forms.TextBox txtLogFileDS;
        private System.Windows.Forms.FolderBrowserDialog LogFolder;
        private System.Windows.Forms.Button SetLogFileEth;
        private System.Windows.Forms.Button SetLogFileDS;
        private System.Windows.Forms.CheckBox EnableLoggingEth;
        private System.Windows.Forms.CheckBox EnableLoggingDS;
        private System.Windows.Forms.Button btnRefreshCAN;
        private System.Windows.Forms.Button btnRefreshDiag;
        private System.Windows.Forms.Button btnRefreshEth;
        private System.Windows.Forms.Button btnRefreshDS;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.RadioButton radioButton_userDS;
        private System.Windows.Forms.RadioButton radioButton_publicDS;
        private System.Windows.Forms.RadioButton radioButton_privateDS;
        private System.Windows.Forms.RadioButton radioButton_userEth;
        private System.Windows.Forms.RadioButton radioButton_publicEth;
        private System.Windows.Forms.RadioButton radioButton_privateEth;
        private System.Windows.Forms.RadioButton radioButton_privateDiag;
        private System.Windows.Forms.RadioButton radioButton_userDiag;
        private System.Windows.Forms.RadioButton radioButton_publicDiag;
        private System.Windows.Forms.RadioButton radioButton_userCan;
        private System.Windows.Forms.RadioButton radioButton_publicCan;
        private System.Windows.Forms.RadioButton radioButton_privateCan;
        private System.Windows.Forms.Label label_LogDirDS;
        private System.Windows.Forms.Label label_LogDirCAN;
        private System.Windows.Forms.Label label_LogDirDiag;
        private System.Windows.Forms.Label label_LogDirEth;
        private System.Windows.Forms.Button button_OpenLogDir;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.TabPage ADS_EtherCAT;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButton_userEthCatAds;
        private System.Windows.Forms.RadioButton radioButton_publicEthCatAds;
        private System.Windows.Forms.RadioButton radioButton_privateEthCatAds;
        private System.Windows.Forms.Button btnRefreshEthCatAds;
        private System.Windows.Forms.CheckBox EnableLoggingEthCatAds;
        private System.Windows.Forms.Button SetLogFileEthCatAds;
        private System.Windows.Forms.TextBox txtLogFileEthCatAds;
        private System.Windows.Forms.TabPage IP_Config;
        private System.Windows.Forms.Label label_LogDirIpConfig;
        private System.Windows.Forms.RadioButton radioButton_userIpConfig;
        private System.Windows.Forms.RadioButton radioButton_publicIpConfig;
        private System.Windows.Forms.RadioButton radioButton_privateIpConfig;
        private System.Windows.Forms.Button btnRefreshIpConfig;
        private System.Windows.Forms.CheckBox EnableLoggingIpConfig;
        private System.Windows.Forms.Button SetLogFileIpConfig;
        private System.Windows.Forms.TextBox txtLogFileIpConfig;
        private System.Windows.Forms.TabPage Soltano;
        private System.Windows.Forms.RadioButton radioButton_userSoltano;
        private System.Windows.Forms.RadioButton radioButton_publicSoltano;
        private System.Windows.Forms.RadioButton radioButton_privateSoltano;
        private System.Windows.Forms.Button SetLogFileSoltano;
        private System.Windows.Forms.CheckBox EnableLoggingSoltano;
        private System.Windows.Forms.Button btnRefreshSoltano;
        private System.Windows.Forms.Label label_LogDirSoltano;
        private System.Windows.Forms.TextBox txtLogFileSoltano;
    }
}
