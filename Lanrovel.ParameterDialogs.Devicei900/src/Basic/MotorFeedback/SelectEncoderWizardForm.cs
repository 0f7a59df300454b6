#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DorsaVo;
using Lanrovel.Engineering;
using Lanrovel.Engineering.ComponentModel;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.Encoder;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Encoder;
using Lanrovel.Strategies.Motor;
using static DorsaVo.LXD;


#endregion

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.MotorFeedback
{
	public partial class SelectEncoderWizardForm : Form
	{
		#region NestedTypes

		// Description of an encoder that contains all properties relevant for filtering and for displaying in the data grid
		internal class EncoderDataForDataGrid
		{
			internal string Type;
			internal string EncoderInterface;
			internal uint IncrementsPerRevolution;
			internal ushort AbsoluteRevolutions;
			internal IEncoderDescription EncoderDescription;
			internal DataGridViewRow DataGridViewRow;
		}

		#endregion

		#region Private constants

		// Required encoder description items
		private const string ItemKeyProductKey = "Product key";
		private const string ItemKeyManufacturerProductKey = "Manufacturer product key";
		private const string ItemKeyEncoderInterface = "Encoder Interface";
		private const string ItemKeyIncrementsPerRevolution = "Increments / revolution";
		private const string ItemKeyAbsoluteRevolutions = "Absolute revolutions";

		#endregion

		#region Private fields

		// Services
		IIndexParameterManager indexParameterManager;

		// Values given by caller of the GUI component
		IDevice myDevice;
		int myOffset;

		// Tracing
		private readonly ITracing tracing;

		// Encoder data
		private readonly SortedList<string, EncoderDataForDataGrid> dataGridDataOfAllEncoders = new SortedList<string, EncoderDataForDataGrid>();
		private SortedList<string, EncoderDataForDataGrid> dataGridDataOfFilteredEncoders = new SortedList<string, EncoderDataForDataGrid>();
		private readonly SortedList<string, string> allAvailableEncoderInterfaces = new SortedList<string, string>();

		// "Please wait" label is needed when extracting format and default parameterization file from file system  
		private readonly Label lblPleaseWait;

		#region Current culture information

		private readonly Font validInputFont;
		private readonly Color validInputForeColor;
		private Font invalidInputFont;
		private readonly Color invalidInputForeColor;
		CultureInfo myCurrentCulture;
		CultureInfo myCurrentUiCulture;

		#endregion

		#region Panel "Additional info"

		WizardReport wizardReport;

		#endregion

		#region Steps list

		// Steps
		const int StepIndexSelectEncoder = 0;
		const int StepIndexSetEncoderParameters = 1;
		const int StepIndexInitializeControlSettings = 2;
		const int StepIndexFinish = 3;

		// Step list panel layout
		private const int StepListPanelVerticalBorderWidth = 5;
		private const int StepListPanelHorizontalBorderWidth = 3;
		private const int SingleStepPanelHeight = 33;

		private int activeStep;
		private List<Panel> stepListPanelList;

		#endregion

		// Services
		IEncoderCommissioning myEncoderCommissioningStrategy;
		IMotorCommissioning myMotorCommissioningStrategy;

		// Parameter needed for actual speed filter time
		IIndexParameter actualSpeedFilterTimeParameter;

		#endregion

		#region Public constructor

		public SelectEncoderWizardForm()
		{
			InitializeComponent();

			// Create label for waiting phase here because there is a problem with InitializeComponent
			lblPleaseWait = new Label
			{
				BorderStyle = BorderStyle.FixedSingle,
				Name = "lblPleaseWait",
				Text = Resource.PleaseWaitWhileLoadingEncoderData,
				AutoSize = false,
				Size = new Size(458, 124),
				Location = new Point(199, 166),
				TextAlign = ContentAlignment.MiddleCenter
			};
			Controls.Add(lblPleaseWait);

			// Initially for strings with valid encoder description content
			validInputFont = lblIncrementsPerRevolution.Font;
			validInputForeColor = lblIncrementsPerRevolution.ForeColor;

			// For strings showing that encoder description content is invalid
			invalidInputFont = new Font(validInputFont, FontStyle.Italic);
			invalidInputForeColor = Color.Blue;

			// Set icons and message text after "Info" icon
			pictureBoxIndexEmptyInfo.Image = Lanrovel.Gui.Common.CommonResources.ImageInfo;
			richTextBoxIndexEmptyInfo.Text =
			    Resource.EncoderDescriptionIndexIsEmptyText.ReplaceProductNames();
			labelIndexEmptyInfo.Text = Resource.EncoderDescriptionIndexIsEmptyLabel;
			pbxInteraction3.Image = Lanrovel.Gui.Common.CommonResources.ImageQuestion;
			pbxInteraction4.Image = Lanrovel.Gui.Common.CommonResources.ImageInfo;

			// Create tracing object
			tracing = SystemManager.GetTracing(this);
		}

		#endregion

		#region Public methods

		public void Initialize(IDevice device, int offset, IMotorCommissioning motorCommissioningStrategy, IEncoderCommissioning encoderCommissioningStrategy)
		{
			// Set current culture and store current parameter values
			myCurrentCulture = Thread.CurrentThread.CurrentCulture;
			myCurrentUiCulture = Thread.CurrentThread.CurrentUICulture;

			// Store values given by caller
			this.myDevice = device;
			this.myOffset = offset;

			// Store services
			this.myMotorCommissioningStrategy = motorCommissioningStrategy;
			this.myEncoderCommissioningStrategy = encoderCommissioningStrategy;
			this.indexParameterManager = SystemManager.GetService<IIndexParameterManager>();

			// Index is 10500 shifted by myOffset, subindex 0. Its Id is the key under which the
			// calculated filter time is both written and handed on to the controller
			// initialization, so both must use this same parameter.
			actualSpeedFilterTimeParameter = indexParameterManager.GetIndexParameter(myDevice, 10500 + myOffset, 0);

			wizardReport = new WizardReport(Thread.CurrentThread.CurrentCulture, 300, 1400, 6700, 7700);

			// Arrange the order of steps
			// .. step at index 0:
			AddToStepList(Resource.StepTextSelectEncoder);
			// .. step at index 1:
			AddToStepList(Resource.StepTextSetEncoderParameters);
			// .. step at index 2:
			if (myOffset != 0)
			{
				// With a non-zero offset the control-settings step still takes slot 2 but stays
				// hidden, so the step indices 0..3 used by ActiveStep stay the same in both cases.
				AddToStepList(Resource.StepTextInitializeControlSettings, false);
			}
			else
			{
				AddToStepList(Resource.StepTextInitializeControlSettings);
			}
			// .. step at index 3:
			AddToStepList(Resource.StepTextFinish);

			wizardReport.ReportNewStep(Resource.StepTextSelectEncoder);
			// Only valid after the four AddToStepList calls above. The field starts at 0, so the
			// first set resets and recolours panel 0.
			ActiveStep = StepIndexSelectEncoder;

			// GUI contents initialization is postponed:
			// 
			// - Because there is a "maybe" problem with late binding of WorkerReportsProgress
			// - Due to reading the description index file might take some time
		}

		#endregion

		#region Event handler

		private void SelectEncoderWizardForm_Load(object sender, EventArgs e)
		{
			// Loading the catalogue can take some time, so it runs off the UI thread behind the
			// "please wait" label.
			backgroundWorker1.RunWorkerAsync();
		}

		private void SelectEncoderWizardForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Store recent dialog values in configuration

			try
			{
				// .. check if configuration service is available
				var configuration = SystemManager.GetService<IConfiguration>();

				if (configuration == null)
					return;

				// .. assemble stored items path
				var dialogName = this.GetType().Name;

				// .. write back what user inputs at dialog
				configuration.SetValue(StorageOption.User, dialogName + ".Type", tbType.Text ?? string.Empty);

				if (comboBoxEncoderInterface.SelectedItem != null)
				{
					configuration.SetValue(StorageOption.User, dialogName + ".EncoderInterface", comboBoxEncoderInterface.SelectedItem.ToString());
				}

				uint incrementsPerRevolution;
				if (!string.IsNullOrEmpty(tbIncrementsPerRevolution.Text)
				    &&
				    uint.TryParse(tbIncrementsPerRevolution.Text, NumberStyles.Integer, myCurrentCulture, out incrementsPerRevolution))
				{
					// .. normally a string representing an integer will be written hardware-independently to the configuration
					//    and read in another culture, not the current culture (but invariant culture)
					configuration.SetValue(StorageOption.User, dialogName + ".IncrementsPerRevolution", incrementsPerRevolution.ToString(NUMERICFORMATPROVIDER));
				}
				else
				{
					// Unparsable or empty input is stored as empty, so the next start shows no
					// increments filter.
					configuration.SetValue(StorageOption.User, dialogName + ".IncrementsPerRevolution", string.Empty);
				}

				// Stored as a bool and read back with a default of false.
				configuration.SetValue(StorageOption.User, dialogName + ".OnlyAbsoluteEncoders", checkBoxOnlyAbsoluteEncoders.Checked);
			}
			catch (Exception ex)
			{
				tracing.Exception(ex);
			}
		}

		#endregion

		#region Private properties

		// Convenience property
		private IEncoderDescription SelectedEncoderDescription
		{
			get
			{
				// Cast object given by Tag to EncoderDataForDataGrid if the tag is an item of this type...
				if (0 < dgvEncoder.SelectedRows.Count
				    && dgvEncoder.SelectedRows[0].Tag != null
				    && dgvEncoder.SelectedRows[0].Tag is EncoderDataForDataGrid)
				{
					// ... and return the encoder description
					return ((EncoderDataForDataGrid)dgvEncoder.SelectedRows[0].Tag).EncoderDescription;
				}
				return null;
			}
		}

		#endregion 

		#region Private methods

		private void RefreshRtfBox()
		{
			string rtfText;

			// Get Rtf code using StringBuilder
			try
			{
				// .. add closing sequence
				rtfText = wizardReport.RtfStringBuilderText + @"\par }";
			}
			catch (Exception exception)
			{
				tracing.Exception("Converting StringBuilder to string failed.", exception);
				return;
			}

			// Assign Rtf code to RichTextBox
			try
			{
				// .. refresh RtfBox
				rtbxProtocol.Rtf = rtfText;
			}
			catch (Exception exception)
			{
				tracing.Exception("Assigning string to Rtf failed.", exception);
				return;
			}

			// Scroll rich text box to bottom
			try
			{
				// The caret moves to the end first. ScrollToCaret then shows the newest log line.
				rtbxProtocol.Select(rtbxProtocol.Text.Length, 0);
				rtbxProtocol.ScrollToCaret();
			}
			catch (Exception exception)
			{
				tracing.Exception("Refreshing RtfBox failed.", exception);
			}

			// Refresh rich text box
			rtbxProtocol.Refresh();
		}

		private void BackgroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Note: This may be called by either backgroundWorker2 or backgroundWorker3

			// To avoid thread cross exceptions, call RefreshRtfBox() to run the refresh in the GUI thread instead of immediately
			RefreshRtfBox();
		}

		private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Note: This copies selected text entries only
			rtbxProtocol.Copy();
		}

		private void AddToStepList(string text, bool visible = true)
		{
			// Create List on demand
			if (stepListPanelList == null)
			{
				stepListPanelList = new List<Panel>();
			}

			// Create a panel that will contain the label
			var panel = new Panel
			{
				Location = new Point(StepListPanelHorizontalBorderWidth, StepListPanelVerticalBorderWidth + stepListPanelList.Count * SingleStepPanelHeight),
				Name = "panel" + stepListPanelList.Count.ToString(),
				Size = new Size(panelStepList.Width - 2*StepListPanelHorizontalBorderWidth - 1, SingleStepPanelHeight)
			};
			stepListPanelList.Add(panel);
			panelStepList.Controls.Add(panel);

			var label = new Label
			{
				AutoSize = false,
				Dock = DockStyle.Fill,
				Location = new Point(0, 0),
				Name = "label" + Convert.ToString(stepListPanelList.Count - 1, CultureInfo.InvariantCulture),
				TabIndex = 0,
				Text = text,
				TextAlign = ContentAlignment.MiddleLeft,
				ForeColor = Color.White,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0)
			};

			panel.Controls.Add(label);

			if (!visible) panel.Visible = false;
		}

		/// <summary>
		/// The setter resets the previously active panel and then highlights the new one. Value
		/// must lie within 0..3 and the step list must already be filled, or the list index throws.
		/// </summary>
		private int ActiveStep
		{
			set
			{
				// Reset panel of previous active step
				stepListPanelList[activeStep].BackColor = panelStepList.BackColor;
				activeStep = value;
				stepListPanelList[activeStep].BackColor = Color.DodgerBlue;
			}
		}

		#region Background worker: Read description files

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			// Worker threads do not inherit the UI culture. Copying it keeps Resource texts and
			// number formatting in the report identical to those on the UI thread.
			Thread.CurrentThread.CurrentCulture = myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

			// Read description files
			var encoderDescriptionManager = SystemManager.GetService<IEncoderDescriptionManager>();
			encoderDescriptionManager.LoadDescriptionIndex();

			var encoderDescriptions = encoderDescriptionManager.EncoderDescriptions;

			if (myEncoderCommissioningStrategy != null)
			{
				encoderDescriptions = myEncoderCommissioningStrategy.FilterEncoderDescriptions(myDevice, encoderDescriptions);
			}
			FillDataGridDataOfAllEncoders(encoderDescriptions);
		}

		private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Hide "Please wait" content
			lblPleaseWait.Visible = false;

			comboBoxEncoderInterface.Items.Clear();
			comboBoxEncoderInterface.Items.Add(Resource.EncoderInterfaceSelectionAny);

			// Fill combo box with encoder interface list
			foreach (var availableEncoderInterface in allAvailableEncoderInterfaces.Values)
			{
				comboBoxEncoderInterface.Items.Add(availableEncoderInterface);
			}

			// Select first item
			comboBoxEncoderInterface.SelectedItem = comboBoxEncoderInterface.Items[0];

			// Get configuration service
			var configuration = SystemManager.GetService<IConfiguration>();

			if (configuration != null)
			{
				// .. assemble stored items path
				var dialogName = this.GetType().Name;

				tbType.Text = configuration.GetValue(dialogName + ".Type", string.Empty);

				// Selecting pre-defined encoder interface requires a comparison by name
				var preDefinedEncoderInterface = configuration.GetValue(dialogName + ".EncoderInterface", string.Empty);
				// A stored empty value or "any" keeps the first item, the "any" entry, selected.
				if (!string.IsNullOrEmpty(preDefinedEncoderInterface) && !preDefinedEncoderInterface.Equals("any"))
				{
					foreach (var selectEncoderInterfaceItem in comboBoxEncoderInterface.Items)
					{
						if (selectEncoderInterfaceItem.ToString().Equals(preDefinedEncoderInterface))
						{
							comboBoxEncoderInterface.SelectedItem = selectEncoderInterfaceItem;
							break;
						}
					}
				}

				// Extract pre-defined incrementsPerRevolution integer value (written hardware-independently: with cultur Invariant)
				string preDefinedIncrementsPerRevolution = configuration.GetValue(dialogName + ".IncrementsPerRevolution", string.Empty);
				uint incrementsPerRevolution;
				if (!string.IsNullOrEmpty(preDefinedIncrementsPerRevolution)
				    &&
				    uint.TryParse(preDefinedIncrementsPerRevolution, NumberStyles.Integer, NUMERICFORMATPROVIDER, out incrementsPerRevolution))
				{
					// The stored invariant text is shown as is. The parse only decides whether it
					// is accepted. Unparsable values leave the box empty.
					tbIncrementsPerRevolution.Text = preDefinedIncrementsPerRevolution;
				}

				checkBoxOnlyAbsoluteEncoders.Checked = configuration.GetValue(dialogName + ".OnlyAbsoluteEncoders", false);
			}

			// Activate SelectEncoderPanel
			panelSelectEncoder.Visible = true;

			// Fill data grid with filtered encoder descriptions, set button.Visible and enable items
			RefreshSelectEncoderPanel();
		}

		/// <summary>
		/// Runs on the worker thread. It only builds rows and collections and never touches
		/// dgvEncoder.Rows, which are filled later on the UI thread.
		/// </summary>
		private void FillDataGridDataOfAllEncoders(Lanrovel.Engineering.IReadOnlyCollection<IEncoderDescription> encoderDescriptions)
		{
			tracing.Info("Fill data grid using encoder descriptions with {0} entries", encoderDescriptions.Count);

			// Clear available encoder interfaces
			dataGridDataOfAllEncoders.Clear();

			foreach (var encoderDescription in encoderDescriptions)
			{
				// Search data item Type/Product key
				string type = string.Empty;
				var lxdDataItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyProductKey);
				if (lxdDataItem == null)
				{
					tracing.Info(@"Missing entry ""{0}"" in encoder with Id = ""{1}""", ItemKeyProductKey, encoderDescription.EncoderId);
				}
				else if (!string.IsNullOrEmpty(lxdDataItem.Value))
				{
					type = lxdDataItem.Value.Trim();
				}

				// Search second data item of type/product key
				var lxdDataItem2 = encoderDescription.LxdEncoder.GetDataItem(ItemKeyManufacturerProductKey);
				if (lxdDataItem2 == null)
				{
					tracing.Info(@"Missing entry ""{0}"" in encoder with Id = ""{1}""", ItemKeyManufacturerProductKey, encoderDescription.EncoderId);
				}
				else if (!string.IsNullOrEmpty(lxdDataItem2.Value))
				{
					if (string.IsNullOrEmpty(type))
					{
						type = lxdDataItem2.Value.Trim();
					}
					else
					{
						// Both keys present gives e.g. "A100 (X-7)". Only the manufacturer key
						// gives "X-7".
						type = type + " (" + lxdDataItem2.Value.Trim() + ")";
					}
				}

				// Skips the encoder only when both key items are missing. An item that is present
				// but empty still passes, leaving an empty type.
				if (lxdDataItem == null && lxdDataItem2 == null)
				{
					tracing.Error(@"No type key information for encoder with Id = ""{0}""", encoderDescription.EncoderId);
					continue;
				}

				// Search encoder interface data item 
				var encoderInterfaceItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyEncoderInterface);
				if (encoderInterfaceItem == null)
				{
					tracing.Error(@"Missing entry ""{0}"" in encoder with Id = ""{1}""", ItemKeyEncoderInterface, encoderDescription.EncoderId);
					continue;
				}
				var encoderInterface = encoderInterfaceItem.Value.Trim();

				// The interface is collected before increments and revolutions are checked, so an
				// interface can appear in the combo box even when all of its encoders are dropped
				// further down.
				if (!allAvailableEncoderInterfaces.ContainsKey(encoderInterface))
				{
					allAvailableEncoderInterfaces.Add(encoderInterface, encoderInterface);
				}

				// Search number of increments per revolution
				uint incrementsPerRevolution;
				var incrementsPerRevolutionItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyIncrementsPerRevolution);
				if (incrementsPerRevolutionItem == null)
				{
					tracing.Error(@"Missing entry ""{0}"" in encoder with Id = ""{1}""", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
					continue;
				}
				if (string.IsNullOrEmpty(incrementsPerRevolutionItem.Value))
				{
					tracing.Error(@"Invalid entry ""{0}"" in encoder with Id = ""{1}""", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
					continue;
				}
				if (!uint.TryParse(incrementsPerRevolutionItem.Value, NumberStyles.Integer, NUMERICFORMATPROVIDER, out incrementsPerRevolution))
				{
					tracing.Error(@"Error in conversion of entry ""{0}"" in encoder with Id = ""{1}""", ItemKeyIncrementsPerRevolution, encoderDescription.EncoderId);
					continue;
				}

				// Search number of absolute revolutions
				ushort absoluteRevolutions;
				var absoluteRevolutionsItem = encoderDescription.LxdEncoder.GetDataItem(ItemKeyAbsoluteRevolutions);
				if (absoluteRevolutionsItem == null)
				{
					tracing.Error(@"Missing entry ""{0}"" in encoder with Id = ""{1}""", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
					continue;
				}
				if (string.IsNullOrEmpty(absoluteRevolutionsItem.Value))
				{
					tracing.Error(@"Invalid entry ""{0}"" in encoder with Id = ""{1}""", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
					continue;
				}
				if (!ushort.TryParse(absoluteRevolutionsItem.Value, NumberStyles.Integer, NUMERICFORMATPROVIDER, out absoluteRevolutions))
				{
					tracing.Error(@"Error in conversion of entry ""{0}"" in encoder with Id = ""{1}""", ItemKeyAbsoluteRevolutions, encoderDescription.EncoderId);
					continue;
				}

				// prepare the row object in UI variant
				var dataGridViewRow = new DataGridViewRow { Height = 18 };
				// Cell order must match the four grid columns: type, interface, increments,
				// absolute revolutions. Numbers are shown in the current culture.
				dataGridViewRow.CreateCells(dgvEncoder, type, encoderInterface,
					incrementsPerRevolution.ToString(myCurrentCulture), absoluteRevolutions.ToString(myCurrentCulture));

				// Extended object for adding a runtime ressource later to the Tag property of the row
				var typeExt = new EncoderDataForDataGrid
				{
					Type = type,
					EncoderInterface = encoderInterface,
					IncrementsPerRevolution = incrementsPerRevolution,
					AbsoluteRevolutions = absoluteRevolutions,
					EncoderDescription = encoderDescription,
					DataGridViewRow = dataGridViewRow
				};

				// Add row object to Tag property 
				dataGridViewRow.Tag = typeExt;

				// Add row to list: use file name since this is unique and a key item is useful for getting encoder descriptions
				dataGridDataOfAllEncoders.Add(encoderDescription.DescriptionFileName, typeExt);
			}
		}
		private void RefreshSelectEncoderPanel()
		{
			// show info message instead of data grid and filter fields
			if (dataGridDataOfAllEncoders.Count == 0)
			{
				panelDescriptionIndexIsEmpty.Visible = true;

				btnInteraction1Next.Visible = false;
				btnInteraction1Cancel.Visible = false;
				btnInteraction1Close.Visible = true;

				tbType.Enabled = false;
				comboBoxEncoderInterface.Enabled = false;
				tbIncrementsPerRevolution.Enabled = false;
				checkBoxOnlyAbsoluteEncoders.Enabled = false;

				lvDetails.Enabled = false;

				return;
			}

			btnInteraction1Next.Visible = true;
			btnInteraction1Cancel.Visible = true;
			btnInteraction1Close.Visible = false;

			dgvEncoder.Rows.Clear();
			// A fresh list on every refresh, so no entries from a previous filter carry over.
			dataGridDataOfFilteredEncoders = new SortedList<string, EncoderDataForDataGrid>();

			// Note: Using TryParse is also required for indicating invalid strings for pre-defined increments/revolution: These
			//       are converted to text box font color "InvariantItalic".
			//
			//       (This is completely independent from the filtering decision whether or not text boxes are empty)

			// Check whether increments per revolution string may be converted into an unsigned integer 
			uint incrementsPerRevolution = 0;
			if (!string.IsNullOrEmpty(tbIncrementsPerRevolution.Text))
			{
				if (uint.TryParse(tbIncrementsPerRevolution.Text, NumberStyles.Integer, myCurrentCulture, out incrementsPerRevolution))
				{
					tbIncrementsPerRevolution.Font = validInputFont;
					tbIncrementsPerRevolution.ForeColor = validInputForeColor;
				}
				else
				{
					tbIncrementsPerRevolution.Font = invalidInputFont;
					tbIncrementsPerRevolution.ForeColor = invalidInputForeColor;
				}
			}
			else
			{
				tbIncrementsPerRevolution.Font = validInputFont;
				tbIncrementsPerRevolution.ForeColor = validInputForeColor;
			}

			// Filter data grid items
			foreach (var dataGridIten in dataGridDataOfAllEncoders.Values)
			{
				// Filter for Type
				if (!string.IsNullOrEmpty(tbType.Text) && !dataGridIten.Type.ToUpperInvariant().Contains(tbType.Text.ToUpperInvariant()))
					continue;
				
				// Filter for EncoderInterface
				var encoderInterface = comboBoxEncoderInterface.SelectedItem.ToString();
				// SelectedItem is never null here because loading selects item 0 before the first
				// refresh.
				if ( ! encoderInterface.Equals(Resource.EncoderInterfaceSelectionAny) && !dataGridIten.EncoderInterface.Equals(encoderInterface))
					continue;

				// Filter for IncrementsPerRevolution
				if (tbIncrementsPerRevolution.Font.Equals(invalidInputFont) || (!string.IsNullOrEmpty(tbIncrementsPerRevolution.Text) && dataGridIten.IncrementsPerRevolution != incrementsPerRevolution))
					continue;
				
				// Filter for Absolute Revolutions
				if (checkBoxOnlyAbsoluteEncoders.Checked && dataGridIten.AbsoluteRevolutions == 0)
					continue;

				// Add to list of filtered encoder items: Add the EncoderDataForDataGrid item that contains all relevant encoder description items
				dataGridDataOfFilteredEncoders.Add(dataGridIten.EncoderDescription.DescriptionFileName, dataGridIten);
			}

			// Fill data grid using the filtered encoders list
			foreach (var encoderDataForDataGrid in dataGridDataOfFilteredEncoders.Values)
			{
				dgvEncoder.Rows.Add(encoderDataForDataGrid.DataGridViewRow);
			}

			// Note: dgvEncoder.Rows.Count is only >0 after this line, so set the button enabled or disabled gain afterwards
			btnInteraction1Next.Enabled = (0 < dgvEncoder.Rows.Count) && (0 < dgvEncoder.SelectedRows.Count);

			// Refresh data grid
			dgvEncoder.Refresh();
		}

		private void tbType_TextChanged(object sender, EventArgs e)
		{
			// Filter changes arrive while values are being restored from configuration. Skipping
			// them until the panel is shown avoids refreshing before the catalogue is loaded.
			if (!panelSelectEncoder.Visible)
				return;

			RefreshSelectEncoderPanel();
		}

		private void comboBoxEncoderInterface_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!panelSelectEncoder.Visible)
				return;

			RefreshSelectEncoderPanel();
		}

		private void tbIncrementsPerRevolution_TextChanged(object sender, EventArgs e)
		{
			if (!panelSelectEncoder.Visible)
				return;

			RefreshSelectEncoderPanel();
		}

		private void checkBoxOnlyAbsoluteEncoders_CheckedChanged(object sender, EventArgs e)
		{
			if (!panelSelectEncoder.Visible)
				return;

			RefreshSelectEncoderPanel();
		}

		private void dgvEncoder_SelectionChanged(object sender, EventArgs e)
		{
			if (!panelSelectEncoder.Visible)
				return;

			lvDetails.Items.Clear();

			if (dgvEncoder.SelectedRows.Count == 0)
				return;

			// Check whether description is available
			if (SelectedEncoderDescription == null)
				return;

			// Get description items: Form the name of the list of metadata items and set the list's
			// values in the property grid object list. 
			foreach (var dataItem in SelectedEncoderDescription.LxdEncoder.DataItems)
			{
				// Skip empty items
				if (string.IsNullOrEmpty(dataItem.Value) || dataItem.Value.Trim().Equals("-"))
					continue;

				// Get key from data item
				string key = dataItem.Name;

				// Lookup value in localized dictionary list and use as key if not found
				var localizedKey = dataItem.EnclosingLXD.GetLocalizedStringFromDictionary(key + "#Name", myCurrentCulture);

				if (!string.IsNullOrEmpty(localizedKey))
				{
					key = localizedKey;
				}

				if (string.IsNullOrEmpty(dataItem.Unit))
				{
					lvDetails.Items.Add(new ListViewItem(new[] { key, dataItem.Value }));
				}
				else
				{
					var value = dataItem.Value;

					double doubleValue;
					// Values with a unit are stored in invariant form and shown in the UI culture.
					// For example, "0.5" becomes "0,5" under German.
					if (double.TryParse(value, NumberStyles.Float, NUMERICFORMATPROVIDER,
						out doubleValue))
					{
						value = doubleValue.ToString(myCurrentCulture);
					}
					lvDetails.Items.Add(new ListViewItem(new[] { key, value + " " + dataItem.Unit }));
				}
			}

			// Search and show a description text.
			var description = SelectedEncoderDescription.LxdEncoder.GetTextItem("Description");

			labelDescription.Text = description != null ? description.GetLocalizedCDATA(this.myCurrentUiCulture) : string.Empty;
		}

		private void btnInteraction1Next_Click(object sender, EventArgs e)
		{
			// Get model type
			var motorDescription = dgvEncoder.SelectedRows[0].Cells[0].Value.ToString();

			// Report selected motor feedback system
			wizardReport.ReportLine(string.Format(myCurrentCulture, "{0}: {1}", Resource.SelectedMotorFeedbackSystem, motorDescription));

			// Finish step
			wizardReport.FinishStep(WizardReportResult.Finished);

			// Next step: Set encoder parameters
			wizardReport.ReportNewStep(Resource.StepTextSetEncoderParameters);
			ActiveStep = StepIndexSetEncoderParameters;

			// Refresh RTF box
			RefreshRtfBox();

			// Switch visibility to protocol/message info box
			panelSelectEncoder.Visible = false;
			panelWithProtocol.Visible = true;

			// Write back parameter values 
			backgroundWorker2.RunWorkerAsync();
		}
		#endregion

		#region Background worker 2: Write encoder parameters

		private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
		{
			Thread.CurrentThread.CurrentCulture = myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

			wizardReport.ReportLine(Resource.Calculating);

			// Uses the selected row. The grid is hidden but keeps its selection while this runs.
			var setEncoderParameterizationResult = myEncoderCommissioningStrategy.GetFeedbackParameterization(myDevice, myOffset, null, SelectedEncoderDescription, null);

			if (setEncoderParameterizationResult.HasError)
			{
				wizardReport.ReportError(Resource.ErrorWhileCalculatingParameterValues, setEncoderParameterizationResult.ErrorObject);
				return;
			}

			// Write parameter values
			WizardFunctionLibrary.WriteParameterValues(myDevice, backgroundWorker2, wizardReport, indexParameterManager, setEncoderParameterizationResult.ResultObject);

			wizardReport.FinishStep(WizardReportResult.Finished);
		}

		private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				tracing.Exception(e.Error);
				wizardReport.ReportError(Resource.ErrorWhileCalculatingParameterValues);
			}

			// Check if offset is != 0 - no "Control settings" required
			if (myOffset != 0)
			{
				// Close panel and simulate click on no button
				btnInteraction3No_Click(null, new EventArgs());
				return;
			}

			// Next step: Control settings
			wizardReport.ReportNewStep(Resource.StepTextInitializeControlSettings);
			ActiveStep = StepIndexInitializeControlSettings;

			// Refresh RTF box
			RefreshRtfBox();

			// Reveal interaction panel 3
			panelInteraction3.Visible = true;
		}
		#endregion

		#region Background worker 3: Initialize control settings

		private void btnInteraction3Yes_Click(object sender, EventArgs e)
		{
			// Hide interaction panel 3
			this.panelInteraction3.Visible = false;

			// Start calculation/write operation in progress bar dialog using a worker thread
			backgroundWorker3.RunWorkerAsync();

		}

		private void btnInteraction3No_Click(object sender, EventArgs e)
		{
			// Hide interaction panel 3
			this.panelInteraction3.Visible = false;

			if (myOffset == 0)
			    wizardReport.ReportLine(Resource.UserRefusedInitializingControl);

			// Set back successfully, call done dialog and close this dialog
			wizardReport.FinishStep(WizardReportResult.Finished);

			// Next step: Finish
			wizardReport.ReportNewStep(Resource.StepTextFinish);
			ActiveStep = StepIndexFinish;

			// Success needs both no errors and no user abort. Otherwise the warning icon and the
			// reference to the log are shown.
			if ((wizardReport.OverallErrorsCount == 0) && (!wizardReport.AbortedByUserRequest))
			{
				// Show final message without exclamation (all fine)
				pbxInteraction4.Image = Lanrovel.Gui.Common.CommonResources.ImageInfo;
				lblInteraction4.Text = Resource.OperationCompletedSuccessfully;
				wizardReport.FinishReport(Resource.OperationCompletedSuccessfully);
			}
			else
			{
				// Final message shown with exclamation (some errors occurred)
				pbxInteraction4.Image = Lanrovel.Gui.Common.CommonResources.ImageWarning;
				lblInteraction4.Text = Resource.OperationFinishedWithErrors;
				rtbxInteraction4.Text = Resource.SeeMessagesListedAbove;
				wizardReport.FinishReport(Resource.OperationFinishedWithErrors);
			}

			// Refresh RTF box
			RefreshRtfBox();

			// Reveal interaction panel 4
			panelInteraction4.Visible = true;
		}

		private void backgroundWorker3_DoWork(object sender, DoWorkEventArgs e)
		{
			Thread.CurrentThread.CurrentCulture = myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = myCurrentUiCulture;

			wizardReport.ReportLine(Resource.Calculating);

			// Pushes the lines written so far to the UI thread before the longer calculation
			// starts.
			backgroundWorker3.ReportProgress(0, wizardReport);

			IDictionary<ParameterId, IParameterValue> calculatedActualSpeedFilterTimeValue = new Dictionary<ParameterId, IParameterValue>();

			var parameterValueWrapperResult = myEncoderCommissioningStrategy.GetActualSpeedFilterTime(myDevice, myOffset, SelectedEncoderDescription);

			if (parameterValueWrapperResult.HasError)
			{
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileCalculatingParameterValues, parameterValueWrapperResult.ErrorObject, Resource.OperationAborted);
				return;
			}

			// Convert actual speed filter time
			var doubleValue = ConvertSingleDoubleValue(parameterValueWrapperResult);

			// Write parameter
			var writeActualSpeedFilterTimeResult = WizardFunctionLibrary.WriteParameterValues(myDevice, backgroundWorker3, wizardReport, indexParameterManager, doubleValue);

			if (writeActualSpeedFilterTimeResult.HasError)
			{
				wizardReport.ReportErrorAndAbort(Resource.ErrorWhileWritingParameter, writeActualSpeedFilterTimeResult.ErrorObject, Resource.OperationAborted);
				return;
			}

			// Store parameter values for later use
			calculatedActualSpeedFilterTimeValue.Add(actualSpeedFilterTimeParameter.Id, parameterValueWrapperResult.ResultObject);

			wizardReport.FinishStep(WizardReportResult.Finished);

			// Find out which parameters are required for the speed controller setting initialization
			wizardReport.ReportNewStep(Resource.InitializeSpeedControllerSettingsHeadline);

			wizardReport.ReportLine(Resource.IdentifyingInputParameters);
			backgroundWorker3.ReportProgress(0, wizardReport);

			var inputParameterWrapperResult = myMotorCommissioningStrategy.GetInputParametersControllerSettingsInitialization(myDevice, myOffset, InitializationFlags.AutoCalc);

			if (inputParameterWrapperResult.HasError)
			{
				// Report errors from input parameter wrapper that may not be empty
				WizardFunctionLibrary.ReportErrorsAfterGettingInputParameters(inputParameterWrapperResult, wizardReport);

				wizardReport.Abort(Resource.OperationAborted);

				return;
			}

			// Remove parameter values that have been calculated in controller settings initialization and create array of parameter frames
			IList<IParameterValue> alreadyCalculatedParameterValues;
			// alreadyCalculatedParameterValues is filled here and extended by MergeValues. The
			// full set is then passed to InitializeControllerSettings.
			var inputParameters = WizardFunctionLibrary.GetParametersToRead(calculatedActualSpeedFilterTimeValue, inputParameterWrapperResult, out alreadyCalculatedParameterValues);

			// Check if there are still input parameters left
			if (inputParameters != null && inputParameters.Count > 0)
			{
				var inputParameterWrapperResult2 = WizardFunctionLibrary.ReadParameterValues(backgroundWorker3, wizardReport, indexParameterManager, inputParameters);

				if (inputParameterWrapperResult2.HasError)
				{
					wizardReport.Abort(Resource.OperationAborted);
					return;
				}

				// Merge parameter lists to be able to call specified controller settings initialization method
				WizardFunctionLibrary.MergeValues(alreadyCalculatedParameterValues, inputParameterWrapperResult2);
			}

			wizardReport.ReportLine(Resource.Calculating);
			backgroundWorker3.ReportProgress(0, wizardReport);

			// Call general controller settings initialization using all available input parameters
			var controllerSettingsInitializedWrapperResult = myMotorCommissioningStrategy.InitializeControllerSettings(myDevice, myOffset, InitializationFlags.AutoCalc, alreadyCalculatedParameterValues, null);

			if (controllerSettingsInitializedWrapperResult.HasError)
			{
				wizardReport.ReportError(Resource.ErrorWhileCalculatingParameterValues);

				WizardFunctionLibrary.ReportErrorTextFromStrategyMessage(wizardReport, controllerSettingsInitializedWrapperResult.ErrorObject);

				wizardReport.Abort(Resource.OperationAborted);

				return;
			}

			WizardFunctionLibrary.WriteParameterValues(myDevice, backgroundWorker3, wizardReport, indexParameterManager, controllerSettingsInitializedWrapperResult.ResultObject);

			wizardReport.FinishStep(WizardReportResult.Finished);
		}

		private IDictionary<ParameterId, IResult<object, IParameterValue>> ConvertSingleDoubleValue(IResult<double, IParameterValue> doubleValue)
		{
			// Convert double value to IResult<object, IParameterValue> frame: We convert to InvariantCulture string value after completion of calculation

			var doubleValueResult = new Result<object, IParameterValue>(doubleValue.ContextObject.ToString(CultureInfo.InvariantCulture), doubleValue.ResultObject, null);

			// The key must be the Id of the filter time parameter read in Initialize, since
			// WriteParameterValues addresses the target by this key.
			IDictionary<ParameterId, IResult<object, IParameterValue>> convertedResult = new Dictionary<ParameterId, IResult<object, IParameterValue>> { { actualSpeedFilterTimeParameter.Id, doubleValueResult } };

			return convertedResult;
		}

		private void backgroundWorker3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Error != null)
			{
				tracing.Exception(e.Error);
				wizardReport.ReportError(Resource.ErrorWhileCalculatingParameterValues);
				wizardReport.Abort(Resource.OperationAborted);
			}

			// Next step: Finish
			wizardReport.ReportNewStep(Resource.StepTextFinish);
			ActiveStep = StepIndexFinish;

			// Same final evaluation as the No path, reached after the initialization worker ends.
			if ((wizardReport.OverallErrorsCount == 0) && (!wizardReport.AbortedByUserRequest))
			{
				// Show final message without exclamation (all fine)
				pbxInteraction4.Image = Lanrovel.Gui.Common.CommonResources.ImageInfo;
				lblInteraction4.Text = Resource.OperationCompletedSuccessfully;
				wizardReport.FinishReport(Resource.OperationCompletedSuccessfully);
			}
			else
			{
				// Final message shown with exclamation (some errors occurred)
				pbxInteraction4.Image = Lanrovel.Gui.Common.CommonResources.ImageWarning;
				lblInteraction4.Text = Resource.OperationFinishedWithErrors;
				rtbxInteraction4.Text = Resource.SeeMessagesListedAbove;
				wizardReport.FinishReport(Resource.OperationFinishedWithErrors);
			}

			// Refresh RTF box
			RefreshRtfBox();

			// Reveal interaction panel 4
			panelInteraction4.Visible = true;
		}
		#endregion

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// This font is created by the form and must be disposed here. validInputFont
				// belongs to the label and is not disposed.
				if (invalidInputFont != null)
				{
					invalidInputFont.Dispose();
					invalidInputFont = null;
				}
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
