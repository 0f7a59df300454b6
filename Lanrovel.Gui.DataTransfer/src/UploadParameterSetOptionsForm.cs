/*
 * Dialog that collects the options for saving parameters taken from one or more devices: which
 * parameter subset, which axis and, for several devices, which file format. Its public getters
 * read the radio buttons and the combo box as they currently stand, so their values depend on the
 * designer defaults and on what Load left visible and filled. Load resizes the form: it hides the
 * axis panel when any device is a basic device, and it hides the format panel when only one device
 * is given. The two service properties look themselves up through SystemManager on first read if
 * nothing was injected.
 */
using System.Linq;
using Lanrovel.Engineering;
using JetBrains.Annotations;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Lanrovel.Services.ParameterFileManager;
using Unity;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using static Lanrovel.Services.ParameterFileManager.SaveParameterSetProvider;
using Lanrovel.Model.ParameterFileManager;
using Lanrovel.Engineering.OEMManagement;

namespace Lanrovel.Gui.DataTransfer
{
    /// <summary>
    /// The file save dialog for selecting file formats and axis ranges to upload a parameter file.
    /// </summary>
    public class UploadParameterSetOptionsForm : Form
    {
        /// <summary>
        /// Set once by the constructor; Load uses it to decide which panels stay visible and which
        /// file formats are offered.
        /// </summary>
        [NotNull]
        private readonly
            ReadOnlyCollection<IDevice> devices;

        /// <summary>
        /// Backing field for DescriptionManager; it stays null until injection or the first getter
        /// call fills it.
        /// </summary>
        private IDescriptionManager descriptionManager;
        private IParameterFileManager parameterFileManager;
        private IContainer components;
        private Label selectParametersLabel;
        private Panel pnlParameterSet;
        private Panel pnlAxis;
        private RadioButton radioBtnSettingsDifferentFromFactorySetting;
        private RadioButton radioBtnAllParameters;
        private RadioButton radioBtnAxisRight;
        private RadioButton radioBtnAxisLeft;
        private RadioButton radioBtnAllAxis;
        private SaveFileDialog saveFileDialog;
        private RadioButton radioBtnSettings;
        private Panel panelFileFormat;
        private ComboBox comboBoxFileFormats;
        private Label label1;

        public UploadParameterSetOptionsForm([NotNull] ReadOnlyCollection<IDevice> devices)
        {
            this.devices = devices;
            InitializeComponent();
            FormLayout.InitializeOkCancelDialog(this);
        }

        /// <summary>
        /// LastExportPath below is static, so one value is shared by every instance of this form.
        /// </summary>
        public string FileSavingStatus { get; set; }

        public static string LastExportPath { get; set; }

        [Dependency]
        public IDescriptionManager DescriptionManager
        {
            get
            {
                // Lazy fallback: the first read with no injected value triggers service injection;
                // later reads return the stored field.
                if (descriptionManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return descriptionManager;
            }
            set { descriptionManager = value; }
        }

        [Dependency]
        public IParameterFileManager ParameterFileManager
        {
            get
            {
                if (parameterFileManager == null)
                {
                    SystemManager.InjectServices(this);
                }
                return parameterFileManager;
            }
            set { parameterFileManager = value; }
        }

        /// <summary>
        /// Defaults to AllParameters; the different-from-factory button is checked before the
        /// settings button, and that order only matters if both were ever checked.
        /// </summary>
        public ParameterSetWriteMode ParameterSetWriteMode
        {
            get
            {
                var selectedWriteMode = ParameterSetWriteMode.AllParameters;
                if (radioBtnSettingsDifferentFromFactorySetting.Checked)
                {
                    selectedWriteMode = ParameterSetWriteMode.DifferentFromFactorySetting;
                }
                else if (radioBtnSettings.Checked)
                {
                    selectedWriteMode = ParameterSetWriteMode.OnlySettings;
                }
                return selectedWriteMode;
            }
        }

        /// <summary>
        /// 0 means all axes (the default button), 1 the left axis and 2 the right; these match the
        /// suffixes returned by GetSelectedAxisType.
        /// </summary>
        public int Axis
        {
            get
            {
                var axisNumber = 0;
                if (radioBtnAxisLeft.Checked)
                {
                    axisNumber = 1;
                }
                if (radioBtnAxisRight.Checked)
                {
                    axisNumber = 2;
                }
                return axisNumber;
            }
        }

        /// <summary>
        /// Null when nothing is selected, which is the case with a single device because Load then
        /// adds no formats; the combo is a drop-down list, so any selection is one of the
        /// FileFormat items.
        /// </summary>
        public FileFormat SelectedFileFormat
        {
            get { return comboBoxFileFormats.SelectedItem as FileFormat; }
        }

        private void UploadParameterSetOptionsForm_Load(object sender, EventArgs e)
        {
            //check any device is basic or compound device, axis selection controls will be hidden if any one device is basic device since it will not support axis selection
            if(devices.Any(device => ParameterFileManager.GetAxesDeviceType(device) == AxesDeviceType.BasicDevice))
            {
                // Shrinks the form by the panel height plus a 10-pixel gap and lifts the format
                // panel by the same amount, e.g. a 60-pixel axis panel removes 70 pixels.
                pnlAxis.Visible = false;
                Height -= pnlAxis.Height +10;
                panelFileFormat.Top = panelFileFormat.Location.Y - (pnlAxis.Height + 10);
            }

            // Formats are offered only for several devices; ldaxml, when enabled, comes first and
            // so becomes the default at index 0, otherwise gdc does.
            if (devices.Count > 1)
            {

                //check ldaxml file format is enabled
                if (OEMSettings.Functions.IsFunctionAdded("SaveLdaXml"))
                {
                    comboBoxFileFormats.Items.Add(new FileFormat(Resources.ParametersetFilterLdaxml, ".ldaxml"));
                }
                comboBoxFileFormats.Items.Add(new FileFormat(Resources.ParametersetFilterGdc, ".gdc"));

                //check if all the selected devices support the Beckhoff file format
                if (devices.All(device => ParameterFileManager.IsBeckhoffFileFormatSupported(device)))
                {
                    comboBoxFileFormats.Items.Add(new FileFormat(Resources.ParametersetFilterBeckhoff, ".xml"));
                }
                comboBoxFileFormats.Items.Add(new FileFormat(Resources.ParameterSetFilterCsv, ".csv"));
                comboBoxFileFormats.Items.Add(new FileFormat(Resources.ParametersetFilterTxt, ".txt"));
                comboBoxFileFormats.SelectedIndex = 0;   //by default the first file format will be selected
            }
            else
            {
                panelFileFormat.Visible = false;
                // Only the height shrinks here; the hidden format panel needs no move.
                Height -= panelFileFormat.Height + 10;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2233:OperationsShouldNotOverflow")]
        public static string ExtractExtensionFromFilters([NotNull] string filter, int index)
        {
            var result = string.Empty;
            var filters = filter.Split('|');
            // Index 0 stands for filter names, file extensions start from Index 1.
            // To get the respected values, calculate the extension index.
            for (var i = 1; i < filters.Length; i += 2)
            {
                if (index*2+1 == i)
                {
                    result = filters[i];
                }
            }
            // Drops the leading '*', so "*.txt" becomes ".txt"; the catch-all "*.*" in any letter
            // case yields an empty extension.
            result = result.Equals("*.*", StringComparison.OrdinalIgnoreCase) ? string.Empty : result.Substring(1);

            return result;
        }

        /// <summary>
        /// Returns "_Axis A" for the left axis, "_Axis B" for the right axis and an empty string
        /// for all axes.
        /// </summary>
        public string GetSelectedAxisType()
        {
            if (radioBtnAxisLeft.Checked)
                return "_Axis A";
            if (radioBtnAxisRight.Checked)
                return "_Axis B";
            else
                return string.Empty;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes the designer's component container only on an explicit dispose, then lets
            // the base form release its own resources.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadParameterSetOptionsForm));
            this.selectParametersLabel = new System.Windows.Forms.Label();
            this.pnlParameterSet = new System.Windows.Forms.Panel();
            this.radioBtnSettings = new System.Windows.Forms.RadioButton();
            this.radioBtnSettingsDifferentFromFactorySetting = new System.Windows.Forms.RadioButton();
            this.radioBtnAllParameters = new System.Windows.Forms.RadioButton();
            this.pnlAxis = new System.Windows.Forms.Panel();
            this.radioBtnAxisRight = new System.Windows.Forms.RadioButton();
            this.radioBtnAxisLeft = new System.Windows.Forms.RadioButton();
            this.radioBtnAllAxis = new System.Windows.Forms.RadioButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panelFileFormat = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxFileFormats = new System.Windows.Forms.ComboBox();
            this.pnlParameterSet.SuspendLayout();
            this.pnlAxis.SuspendLayout();
            this.panelFileFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectParametersLabel
            // 
            resources.ApplyResources(this.selectParametersLabel, "selectParametersLabel");
            this.selectParametersLabel.Name = "selectParametersLabel";
            // 
            // pnlParameterSet
            // 
            this.pnlParameterSet.Controls.Add(this.radioBtnSettings);
            this.pnlParameterSet.Controls.Add(this.radioBtnSettingsDifferentFromFactorySetting);
            this.pnlParameterSet.Controls.Add(this.radioBtnAllParameters);
            resources.ApplyResources(this.pnlParameterSet, "pnlParameterSet");
            this.pnlParameterSet.Name = "pnlParameterSet";
            // 
            // radioBtnSettings
            // 
            resources.ApplyResources(this.radioBtnSettings, "radioBtnSettings");
            this.radioBtnSettings.Name = "radioBtnSettings";
            this.radioBtnSettings.TabStop = true;
            this.radioBtnSettings.UseVisualStyleBackColor = true;
            // 
            // radioBtnSettingsDifferentFromFactorySetting
            // 
            resources.ApplyResources(this.radioBtnSettingsDifferentFromFactorySetting, "radioBtnSettingsDifferentFromFactorySetting");
            this.radioBtnSettingsDifferentFromFactorySetting.Name = "radioBtnSettingsDifferentFromFactorySetting";
            this.radioBtnSettingsDifferentFromFactorySetting.UseVisualStyleBackColor = true;
            // 
            // radioBtnAllParameters
            // 
            resources.ApplyResources(this.radioBtnAllParameters, "radioBtnAllParameters");
            this.radioBtnAllParameters.Checked = true;
            this.radioBtnAllParameters.Name = "radioBtnAllParameters";
            this.radioBtnAllParameters.TabStop = true;
            this.radioBtnAllParameters.UseVisualStyleBackColor = true;
            // 
            // pnlAxis
            // 
            this.pnlAxis.Controls.Add(this.radioBtnAxisRight);
            this.pnlAxis.Controls.Add(this.radioBtnAxisLeft);
            this.pnlAxis.Controls.Add(this.radioBtnAllAxis);
            resources.ApplyResources(this.pnlAxis, "pnlAxis");
            this.pnlAxis.Name = "pnlAxis";
            // 
            // radioBtnAxisRight
            // 
            resources.ApplyResources(this.radioBtnAxisRight, "radioBtnAxisRight");
            this.radioBtnAxisRight.Name = "radioBtnAxisRight";
            this.radioBtnAxisRight.UseVisualStyleBackColor = true;
            // 
            // radioBtnAxisLeft
            // 
            resources.ApplyResources(this.radioBtnAxisLeft, "radioBtnAxisLeft");
            this.radioBtnAxisLeft.Name = "radioBtnAxisLeft";
            this.radioBtnAxisLeft.UseVisualStyleBackColor = true;
            // 
            // radioBtnAllAxis
            // 
            resources.ApplyResources(this.radioBtnAllAxis, "radioBtnAllAxis");
            this.radioBtnAllAxis.Checked = true;
            this.radioBtnAllAxis.Name = "radioBtnAllAxis";
            this.radioBtnAllAxis.TabStop = true;
            this.radioBtnAllAxis.UseVisualStyleBackColor = true;
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            this.saveFileDialog.SupportMultiDottedExtensions = true;
            // 
            // panelFileFormat
            // 
            this.panelFileFormat.Controls.Add(this.comboBoxFileFormats);
            this.panelFileFormat.Controls.Add(this.label1);
            resources.ApplyResources(this.panelFileFormat, "panelFileFormat");
            this.panelFileFormat.Name = "panelFileFormat";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxFileFormats
            // 
            resources.ApplyResources(this.comboBoxFileFormats, "comboBoxFileFormats");
            this.comboBoxFileFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFileFormats.FormattingEnabled = true;
            this.comboBoxFileFormats.Name = "comboBoxFileFormats";
            // 
            // UploadParameterSetOptionsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelFileFormat);
            this.Controls.Add(this.pnlAxis);
            this.Controls.Add(this.pnlParameterSet);
            this.Controls.Add(this.selectParametersLabel);
            this.Name = "UploadParameterSetOptionsForm";
            this.Load += new System.EventHandler(this.UploadParameterSetOptionsForm_Load);
            this.pnlParameterSet.ResumeLayout(false);
            this.pnlParameterSet.PerformLayout();
            this.pnlAxis.ResumeLayout(false);
            this.pnlAxis.PerformLayout();
            this.panelFileFormat.ResumeLayout(false);
            this.panelFileFormat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
