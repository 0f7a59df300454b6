namespace Lanrovel.Gui.MonitorViewTab
{
    partial class MonitorViewTabControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorViewTabControl));
            this.parameterListControl1 = new Lanrovel.Gui.ParameterList.ParameterListControl();
            this.parameterListControl2 = new Lanrovel.Gui.ParameterList.ParameterListControl();
            this.parameterListTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.monitorViewControl = new Lanrovel.Gui.MonitorView.MonitorViewControl();
            this.tabControl1 = new Lanrovel.Gui.MonitorViewTab.CustomTabControl();
            this.tabPageMonitorWindow = new System.Windows.Forms.TabPage();
            this.tabPageFavoriteLists = new System.Windows.Forms.TabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.parameterListTablePanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageMonitorWindow.SuspendLayout();
            this.tabPageFavoriteLists.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterListControl1
            // 
            this.parameterListControl1.AllowEdit = false;
            resources.ApplyResources(this.parameterListControl1, "parameterListControl1");
            this.parameterListControl1.IsInfoVisible = false;
            this.parameterListControl1.Name = "parameterListControl1";
            this.parameterListControl1.ViewContext = null;
            // 
            // parameterListControl2
            // 
            this.parameterListControl2.AllowEdit = false;
            resources.ApplyResources(this.parameterListControl2, "parameterListControl2");
            this.parameterListControl2.IsInfoVisible = false;
            this.parameterListControl2.Name = "parameterListControl2";
            this.parameterListControl2.ViewContext = null;
            // 
            // parameterListTablePanel
            // 
            resources.ApplyResources(this.parameterListTablePanel, "parameterListTablePanel");
            this.parameterListTablePanel.Controls.Add(this.parameterListControl1, 0, 0);
            this.parameterListTablePanel.Controls.Add(this.parameterListControl2, 1, 0);
            this.parameterListTablePanel.Name = "parameterListTablePanel";
            // 
            // monitorViewControl
            // 
            this.monitorViewControl.AllowDrop = true;
            this.monitorViewControl.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.monitorViewControl, "monitorViewControl");
            this.monitorViewControl.MonitorWindowManager = null;
            this.monitorViewControl.Name = "monitorViewControl";
            this.monitorViewControl.Navigator = null;
            this.monitorViewControl.ParameterManager = null;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPageMonitorWindow);
            this.tabControl1.Controls.Add(this.tabPageFavoriteLists);
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl1_DrawItem);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageMonitorWindow
            // 
            this.tabPageMonitorWindow.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMonitorWindow.Controls.Add(this.monitorViewControl);
            resources.ApplyResources(this.tabPageMonitorWindow, "tabPageMonitorWindow");
            this.tabPageMonitorWindow.Name = "tabPageMonitorWindow";
            // 
            // tabPageFavoriteLists
            // 
            this.tabPageFavoriteLists.Controls.Add(this.parameterListTablePanel);
            resources.ApplyResources(this.tabPageFavoriteLists, "tabPageFavoriteLists");
            this.tabPageFavoriteLists.Name = "tabPageFavoriteLists";
            this.tabPageFavoriteLists.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ic_monitor_32x32.png");
            this.imageList1.Images.SetKeyName(1, "ic_favorites_32x32.png");
            this.imageList1.Images.SetKeyName(2, "ic_monitor_selected_32x32.png");
            this.imageList1.Images.SetKeyName(3, "ic_favorites_selected_32x32.png");
            // 
            // MonitorViewTabControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.tabControl1);
            this.Name = "MonitorViewTabControl";
            this.parameterListTablePanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageMonitorWindow.ResumeLayout(false);
            this.tabPageFavoriteLists.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Lanrovel.Gui.MonitorView.MonitorViewControl monitorViewControl;
        private System.Windows.Forms.TableLayoutPanel parameterListTablePanel;
        private Lanrovel.Gui.ParameterList.ParameterListControl parameterListControl1;
        private Lanrovel.Gui.ParameterList.ParameterListControl parameterListControl2;
        private CustomTabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageMonitorWindow;
        private System.Windows.Forms.TabPage tabPageFavoriteLists;
        private System.Windows.Forms.ImageList imageList1;
    }
}
