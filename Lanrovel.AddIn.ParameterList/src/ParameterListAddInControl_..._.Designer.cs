using Lanrovel.Common.Resources;

namespace Lanrovel.AddIn.ParameterList
{
    partial class ParameterListAddInControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        /// 
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterListAddInControl));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.parameterMenuTree = new Lanrovel.Gui.ParameterList.ParameterMenuTreeControl();
            this.parameterMenuJalousie = new Lanrovel.Gui.ParameterList.ParameterMenuControl();
            this.parameterList = new Lanrovel.Gui.ParameterList.ParameterListControl();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbWriteValueFromLinkedOfflineDeviceToDevice = new System.Windows.Forms.ToolStripButton();
            this.tsbWriteValueFromDeviceToLinkedOfflineDevice = new System.Windows.Forms.ToolStripButton();
            this.tsbApplyFactorySetting = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.tsCopy = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiCopyParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCopyAllParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbConfigUserMenu = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBoxKeypadView = new System.Windows.Forms.ToolStripComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.parameterMenuTree);
            this.splitContainer.Panel1.Controls.Add(this.parameterMenuJalousie);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.parameterList);
            // 
            // parameterMenuTree
            // 
            resources.ApplyResources(this.parameterMenuTree, "parameterMenuTree");
            this.parameterMenuTree.BackColor = System.Drawing.Color.Gray;
            this.parameterMenuTree.Name = "parameterMenuTree";
            this.parameterMenuTree.SelectedItemChanging += new System.EventHandler(this.parameterMenuTree_SelectedItemChanging);
            this.parameterMenuTree.SelectedItemChanged += new System.EventHandler(this.parameterMenuTree_SelectedItemChanged);
            // 
            // parameterMenuJalousie
            // 
            resources.ApplyResources(this.parameterMenuJalousie, "parameterMenuJalousie");
            this.parameterMenuJalousie.BackColor = System.Drawing.Color.Gray;
            this.parameterMenuJalousie.Name = "parameterMenuJalousie";
            this.parameterMenuJalousie.SelectedItemChanging += new System.EventHandler(this.parameterMenuJalousie_SelectedItemChanging);
            this.parameterMenuJalousie.SelectedItemChanged += new System.EventHandler(this.parameterMenuJalousie_SelectedItemChanged);
            // 
            // parameterList
            // 
            this.parameterList.AllowEdit = false;
            resources.ApplyResources(this.parameterList, "parameterList");
			this.parameterList.IsInfoVisible = true;
			this.parameterList.Name = "parameterList";
            this.parameterList.ViewContext = null;
            this.parameterList.SelectedParametersChanged += new System.EventHandler(this.parameterList_SelectedParametersChanged);
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbWriteValueFromLinkedOfflineDeviceToDevice,
            this.tsbWriteValueFromDeviceToLinkedOfflineDevice,
            this.tsbApplyFactorySetting,
            this.tsbPrint,
            this.tsCopy,
            this.tsbConfigUserMenu,
            this.toolStripComboBoxKeypadView});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            resources.ApplyResources(this.toolStrip, "toolStrip");
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsbWriteValueFromLinkedOfflineDeviceToDevice
            // 
            this.tsbWriteValueFromLinkedOfflineDeviceToDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbWriteValueFromLinkedOfflineDeviceToDevice, "tsbWriteValueFromLinkedOfflineDeviceToDevice");
            this.tsbWriteValueFromLinkedOfflineDeviceToDevice.Name = "tsbWriteValueFromLinkedOfflineDeviceToDevice";
            this.tsbWriteValueFromLinkedOfflineDeviceToDevice.Click += new System.EventHandler(this.tsbWriteValueFromLinkedOfflineDeviceToDevice_Click);
            // 
            // tsbWriteValueFromDeviceToLinkedOfflineDevice
            // 
            this.tsbWriteValueFromDeviceToLinkedOfflineDevice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbWriteValueFromDeviceToLinkedOfflineDevice, "tsbWriteValueFromDeviceToLinkedOfflineDevice");
            this.tsbWriteValueFromDeviceToLinkedOfflineDevice.Name = "tsbWriteValueFromDeviceToLinkedOfflineDevice";
            this.tsbWriteValueFromDeviceToLinkedOfflineDevice.Click += new System.EventHandler(this.tsbWriteValueFromDeviceToLinkedOfflineDevice_Click);
            // 
            // tsbApplyFactorySetting
            // 
            this.tsbApplyFactorySetting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbApplyFactorySetting, "tsbApplyFactorySetting");
            this.tsbApplyFactorySetting.Name = "tsbApplyFactorySetting";
            this.tsbApplyFactorySetting.Click += new System.EventHandler(this.tsbApplyFactorySetting_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbPrint, "tsbPrint");
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Click += new System.EventHandler(this.tsbPrint_Click);
            // 
            // tsCopy
            // 
            this.tsCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsCopy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopyParameter,
            this.tsmiCopyAllParameters});
            this.tsCopy.Image = ResourcesStrings.copy_32x32;
            resources.ApplyResources(this.tsCopy, "tsCopy");
            this.tsCopy.Name = "tsCopy";
            // 
            // tsmiCopyParameter
            // 
            this.tsmiCopyParameter.Name = "tsmiCopyParameter";
            resources.ApplyResources(this.tsmiCopyParameter, "tsmiCopyParameter");
            this.tsmiCopyParameter.Tag = "CopyParameter";
            this.tsmiCopyParameter.Click += new System.EventHandler(this.tsmiCopyParameter_Click);
            // 
            // tsmiCopyAllParameters
            // 
            this.tsmiCopyAllParameters.Name = "tsmiCopyAllParameters";
            resources.ApplyResources(this.tsmiCopyAllParameters, "tsmiCopyAllParameters");
            this.tsmiCopyAllParameters.Tag = "CopyAllParameters";
            this.tsmiCopyAllParameters.Click += new System.EventHandler(this.tsmiCopyAllParameters_Click);
            // 
            // tsbConfigUserMenu
            // 
            this.tsbConfigUserMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbConfigUserMenu, "tsbConfigUserMenu");
            this.tsbConfigUserMenu.Name = "tsbConfigUserMenu";
            this.tsbConfigUserMenu.Click += new System.EventHandler(this.tsbConfigUserMenu_Click);
            // 
            // toolStripComboBoxKeypadView
            // 
            this.toolStripComboBoxKeypadView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripComboBoxKeypadView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.toolStripComboBoxKeypadView, "toolStripComboBoxKeypadView");
            this.toolStripComboBoxKeypadView.Items.AddRange(new object[] {
            resources.GetString("toolStripComboBoxKeypadView.Items"),
            resources.GetString("toolStripComboBoxKeypadView.Items1")});
            this.toolStripComboBoxKeypadView.Name = "toolStripComboBoxKeypadView";
            this.toolStripComboBoxKeypadView.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxKeypadView_SelectedIndexChanged);
            // 
            // ParameterListAddInControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Name = "ParameterListAddInControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(ParameterListAddInControl_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.SplitContainer splitContainer;
        private Lanrovel.Gui.ParameterList.ParameterMenuControl parameterMenuJalousie;
        private Lanrovel.Gui.ParameterList.ParameterListControl parameterList;
        private Lanrovel.Gui.ParameterList.ParameterMenuTreeControl parameterMenuTree;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton tsbApplyFactorySetting;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStripButton tsbConfigUserMenu;
        private System.Windows.Forms.ToolStripDropDownButton tsCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyParameter;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopyAllParameters;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxKeypadView;
        private System.Windows.Forms.ToolStripButton tsbWriteValueFromLinkedOfflineDeviceToDevice;
        private System.Windows.Forms.ToolStripButton tsbWriteValueFromDeviceToLinkedOfflineDevice;
    }
}
