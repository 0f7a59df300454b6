/*
 * Shows and edits the product license in a dialog. On load it reads the installed license and any
 * registered test license from the license manager service, fills the name, company and number
 * boxes, then sets the buttons and the read-only level, type, install date and validity fields.
 * Each text edit builds a candidate license from the three boxes, and the test checkbox creates or
 * drops a candidate test license; both paths end in UpdateForm. Apply removes, registers or
 * activates a license and closes the dialog when it acts. A print button draws a certificate page
 * from the current box contents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Licenses.Properties;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.Licenses;

namespace Lanrovel.Gui.Licenses
{
	// ReSharper disable once UnusedMember.Global
	public class LicenseEditorForm : Form
	{
		/// <summary>
		/// Help service, fetched from SystemManager on first use by the HelpChmFiles property.
		/// </summary>
		private IHelpChmFiles helpChmFiles;
		/// <summary>
		/// Candidate license built from the text boxes. It starts as installedLicense and is
		/// rebuilt on every text change.
		/// </summary>
		private ILicense currentLicense;
		/// <summary>
		/// Candidate test license: the registered one, one created by ticking the checkbox, or
		/// null.
		/// </summary>
		private ITestLicense currentTestLicense;
		/// <summary>
		/// License read at load time. Edits are compared against its number to decide whether there
		/// is anything to save.
		/// </summary>
		private ILicense installedLicense;
		private ITestLicense installedTestLicense;
		private ILicenseManager licenseManager;
		private readonly ITracing tracing;
		/// <summary>
		/// True while UpdateForm writes to controls, so that checkBoxTestLicense_CheckedChanged
		/// ignores Checked changes made by code.
		/// </summary>
		private bool updating;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonLicensingTerms;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxValidity;
		private System.Windows.Forms.TextBox textBoxInstallDate;
		private System.Windows.Forms.TextBox textBoxLicenseType;
		private System.Windows.Forms.TextBox textBoxLicenseLevel;
		private System.Windows.Forms.TextBox textBoxLicenseNumber;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxCompanyName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxUserName;
		private System.Windows.Forms.Label label1;
		private System.Drawing.Printing.PrintDocument printDocumentCertificate;
		private System.Windows.Forms.PrintDialog printDialogCertificate;
		private System.Windows.Forms.CheckBox checkBoxTestLicense;

		private IHelpChmFiles HelpChmFiles
		{
			get { return helpChmFiles ?? (helpChmFiles = SystemManager.GetService<IHelpChmFiles>()); }
		}

		public LicenseEditorForm()
		{
			tracing = SystemManager.GetTracing(this);
			InitializeComponent();
		}

		private void LicenseEditorForm_Load(object sender, EventArgs e)
		{
			ReadLicense();
			buttonApply.Enabled = false;
			// Without a licensing terms file there is nothing to show, so the terms button stays
			// disabled.
			if(LicenseManager.SoftwareLicensingTermsFile == null) { buttonLicensingTerms.Enabled = false; }
			UpdateForm();
		}

		private void ReadLicense()
		{
			installedLicense = LicenseManager.ReadLicense();
			installedTestLicense = LicenseManager.RegisteredTestLicense;
			currentLicense = installedLicense;
			currentTestLicense = installedTestLicense;
			// The installed licenses are assigned before these Text writes because each write
			// raises TextBoxTextChanged, which reads installedLicense through UpdateForm.
			textBoxUserName.Text = installedLicense.UserName;
			textBoxCompanyName.Text = installedLicense.CompanyName;
			textBoxLicenseNumber.Text = installedLicense.LicenseNumber;
		}

		private void UpdateForm()
		{
			try
			{
				updating = true;
				// Apply is enabled when either a changed permanent license or a newly created test
				// license could be saved.
				buttonApply.Enabled = CanSaveLicense || CanSaveTestLicense;
				checkBoxTestLicense.Enabled = CanActivateTestLicense;
				// A registered test license keeps the box ticked even though
				// CanActivateTestLicense then disables it.
				checkBoxTestLicense.Checked = currentTestLicense != null || installedTestLicense != null;
				UpdateLicenseInformation();

				// An empty number also shows red, because IsLicenseNumberValid is false for blank
				// text.
				textBoxLicenseNumber.ForeColor = IsLicenseNumberValid ? Color.Black : Color.Red;
			}
			finally
			{ updating = false; }
		}

		private void UpdateLicenseInformation()
		{
			textBoxLicenseLevel.Text = string.Empty;
			textBoxLicenseType.Text = string.Empty;
			textBoxValidity.Text = string.Empty;
			textBoxInstallDate.Text = string.Empty;

			// Only a non-demo level shows permanent license details; otherwise the fields stay
			// blank unless a test license exists.
			LicenseLevel level = LicenseManager.GetLicenseLevel(currentLicense);
			if(level != LicenseLevel.Demo)
			{
				textBoxLicenseLevel.Text = LicenseManager.GetLicenseLevelName(level);
				textBoxLicenseType.Text = LicenseManager.GetLicenseTypeName(currentLicense);

				// The install date belongs to the installed number only. A newly typed number has
				// no date yet, and the comparison is ordinal and case-sensitive.
				if(string.CompareOrdinal(installedLicense.LicenseNumber, currentLicense.LicenseNumber) == 0)
				{ textBoxInstallDate.Text = installedLicense.InstallationDate.ToString(CultureSettings.RegionalSettings); }
				else
				{ textBoxInstallDate.Text = string.Empty; }
				
				textBoxValidity.Text = Resources.ValidityUnlimited;
			}
			else if(currentTestLicense != null)
			{
				textBoxLicenseLevel.Text = Resources.TestLicense;
				textBoxLicenseType.Text = string.Empty;
				textBoxInstallDate.Text = currentTestLicense.InstallationDate.ToString(CultureSettings.RegionalSettings);

				// Example: with 5 remaining days the field shows today plus 5 days as a short
				// date; with 0 or fewer days it shows the expired text.
				if(LicenseManager.GetRemainingTestDaysFromLicense(currentTestLicense) > 0)
				{
					DateTime validUntil = DateTime.Now + new TimeSpan(LicenseManager.GetRemainingTestDaysFromLicense(currentTestLicense), 0, 0, 0); 
					textBoxValidity.Text = validUntil.ToShortDateString();
				}
				else { textBoxValidity.Text = Resources.ValidityExpired; }
			}
		}

		private bool CanSaveLicense
		{
			get
			{
				// Both name fields are required. A typed number must be valid and differ from the
				// installed one. An empty number counts only when a license is installed, which
				// Save treats as removal.
				if(string.IsNullOrWhiteSpace(textBoxCompanyName.Text) || string.IsNullOrWhiteSpace(textBoxUserName.Text))
				{ return false; }
				if(!string.IsNullOrWhiteSpace(textBoxLicenseNumber.Text))
				{
					if(!LicenseManager.IsLicenseNumberValid(textBoxLicenseNumber.Text))
					{ return false; }
					if(string.CompareOrdinal(installedLicense.LicenseNumber, textBoxLicenseNumber.Text) == 0)
					{ return false; }
				}
				else
				{
					if(!IsLicenseInstalled)
					{ return false; }
				}
				return true;
			}
		}

		private bool CanSaveTestLicense
		{
			get
			{
				if(string.IsNullOrWhiteSpace(textBoxCompanyName.Text) || string.IsNullOrWhiteSpace(textBoxUserName.Text))
				{ return false; }

				if(currentTestLicense == null)
				{ return false; }

				// Reference comparison: only a test license newly created by the checkbox counts
				// as a change.
				if(currentTestLicense == installedTestLicense)
				{ return false; }

				return true;
			}
		}

		private bool IsLicenseNumberValid
		{ get { return !string.IsNullOrWhiteSpace(textBoxLicenseNumber.Text) && LicenseManager.IsLicenseNumberValid(textBoxLicenseNumber.Text); } }

		private bool CanActivateTestLicense
		{
			get
			{
				// Activation is blocked when a test license is registered, a valid number is
				// typed, or a permanent license is installed.
				if(installedTestLicense != null)
				{
					return false;
				}
				if (!string.IsNullOrWhiteSpace(textBoxLicenseNumber.Text)
					&& LicenseManager.IsLicenseNumberValid(textBoxLicenseNumber.Text))
				{ return false; }
				if(IsLicenseInstalled)
				{ return false; }
				return true;
			}
		}

		/// <summary>
		/// A license counts as installed when its number is non-empty.
		/// </summary>
		private bool IsLicenseInstalled
		{ get { return !string.IsNullOrEmpty(installedLicense.LicenseNumber); } }

		private ILicenseManager LicenseManager
		{ get { return licenseManager ?? (licenseManager = SystemManager.GetService<ILicenseManager>()); } }

		private void TextBoxTextChanged(object sender, EventArgs e)
		{
			// Any of the three boxes rebuilds the whole candidate license before the form is
			// refreshed.
			currentLicense = LicenseManager.CreateLicense(textBoxLicenseNumber.Text, textBoxUserName.Text, textBoxCompanyName.Text);
			UpdateForm();
		}

		private void Save()
		{
			// The branch order matters: removal first (empty number with an installed license),
			// then registration of a valid number, then the pending test license. If none applies,
			// the dialog stays open.
			if(string.IsNullOrWhiteSpace(textBoxLicenseNumber.Text) && IsLicenseInstalled)
			{
				if(MessageBox.Show(this, Resources.RemoveLicenseAcknowledge, Resources.RemoveLicense, MessageBoxButtons.OKCancel, 
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK)
				{
					LicenseManager.RemoveLicense();
					Close();
				}
				return;
			}

			if(IsLicenseNumberValid)
			{
				try
				{
					LicenseManager.RegisterLicense(textBoxLicenseNumber.Text, textBoxUserName.Text, textBoxCompanyName.Text);
				}
				catch(Exception ex)
				{
					tracing.Exception(ex);
					MessageBox.Show(this, Resources.LicenseSaveFailed, Resources.LicenseError, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// The dialog closes even after a failed registration; the error has already been
				// traced and shown.
				Close();
				return;
			}

			if(currentTestLicense != null)
			{
				LicenseManager.RegisterTestLicense(currentTestLicense);
				Close();
			}
		}

		private void buttonApply_Click(object sender, EventArgs e)
		{ Save(); }

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			HelpChmFiles.ShowTopicIdHelp(
				1010100,
				HelpTargetContext.NonContextSensitive);
		}

		private void buttonLicensingTerms_Click(object sender, EventArgs e)
		{
			using(SoftwareLicenseForm form = new SoftwareLicenseForm())
			{ form.ShowDialog(this); }
		}

		private void buttonPrintCertificate_Click(object sender, EventArgs e)
		{
			// The page handler is attached before the dialog opens, so Print draws through
			// PrintDocumentCertificateOnPrintPage.
			printDocumentCertificate.PrintPage += PrintDocumentCertificateOnPrintPage;
			printDialogCertificate.Document = printDocumentCertificate;
			if(printDialogCertificate.ShowDialog(this) == DialogResult.OK)
			{ printDocumentCertificate.Print(); }
		}

		/// <summary>
		/// Lays out the page in millimetres. Labels sit at x 45 and values at x 90, on rows 5 mm
		/// apart from y 140. After the seven labels, yPos is 175, so the two resource labels land
		/// at 180 and 185. The seven values fill rows 140 to 170, and the extra 10 mm step puts the
		/// license number at 180, beside its label.
		/// </summary>
		private void PrintDocumentCertificateOnPrintPage(object sender, PrintPageEventArgs printPageEventArgs)
		{
			string[] labelTexts =
			{
				"Type",
				"Description",
				"Software type",
				"License",
				"License description",
				"Validity",
				"Serial number",
			};

			Dictionary<LicenseLevel, string> licenseLevelString = new Dictionary<LicenseLevel, string>
			{
				{LicenseLevel.Admin, "A"},
				{LicenseLevel.Project, "P"},
				{LicenseLevel.Unlimited, "U"},
			};

			Dictionary<LicenseType, string> licenseTypeString = new Dictionary<LicenseType, string>
			{
				{LicenseType.EngineeringWorkstation, "E"},
				{LicenseType.CompanyLicense, "F"},
				{LicenseType.Distribution, "B"},
			};

			Dictionary<LicenseType, string> licenseTypeTermsString = new Dictionary<LicenseType, string>
			{
				{LicenseType.EngineeringWorkstation, "3.1"},
				{LicenseType.CompanyLicense, "3.3"},
				{LicenseType.Distribution, "3.4"},
			};

			Dictionary<LicenseType, string> licenseTypeDescription = new Dictionary<LicenseType, string>
			{
				{LicenseType.EngineeringWorkstation, "for 1 installation"},
				{LicenseType.CompanyLicense, "for all installation of 1 company"},
				{LicenseType.Distribution, "with sublicing rights"},
				{LicenseType.Demo, "no commercial use"},
				{LicenseType.Project, "Project license contract"},
			};

			Graphics graphics = printPageEventArgs.Graphics;
			graphics.PageUnit = GraphicsUnit.Millimeter;
			// The certificate image is drawn first so the text is printed over it.
			graphics.DrawImage(Resources.LicenseCertificate, new Rectangle(30, 10, 148, 210));
			int yPos = 140;

			foreach(string labelText in labelTexts)
			{
				PrintString(graphics, labelText, 45, yPos);
				yPos += 5;
			}

			PrintString(graphics, Resources.LicenseNumber, 45, yPos + 5);
			PrintString(graphics, Resources.ForInstallation, 45, yPos + 10);

			// The certificate uses a license built from the current boxes, so unsaved edits are
			// printed as well.
			ILicense license = LicenseManager.CreateLicense(textBoxLicenseNumber.Text, textBoxUserName.Text,
				textBoxCompanyName.Text);

			LicenseLevel level = LicenseManager.GetLicenseLevel(license);
			LicenseType type = LicenseManager.GetLicenseType(license);

			yPos = 140;

			// The software type code is printed only when both level and type have a letter
			// mapping; otherwise it is a dash.
			if(licenseLevelString.ContainsKey(level)
				&& licenseTypeString.ContainsKey(type))
			{
				string softwareType = $"ESPEL{licenseLevelString[level]}{licenseTypeString[type]}";
				PrintString(graphics, softwareType, 90, yPos);
			}
			else
			{ PrintString(graphics, "-", 90, yPos); }

			yPos += 5;

			PrintString(graphics, "Tool license", 90, yPos);
			yPos += 5;

			PrintString(graphics, LicenseManager.GetLicenseLevelName(level), 90, yPos);
			yPos += 5;

			PrintString(graphics, LicenseManager.GetLicenseTypeName(license), 90, yPos);
			yPos += 5;

			// Three types map to a licensing terms chapter, Project gets its contract text, and
			// every other type gets a dash.
			if(licenseTypeTermsString.ContainsKey(type))
			{ PrintString(graphics, $"Licensing terms chap.{licenseTypeTermsString[type]}", 90, yPos); }
			else
			{ PrintString(graphics, type == LicenseType.Project ? "Project license contract" : "-", 90, yPos); }

			yPos += 5;
				
			PrintString(graphics, licenseTypeDescription.ContainsKey(type)
				? licenseTypeDescription[type] : "-", 90, yPos);
			yPos += 5;

			PrintString(graphics, "-", 90, yPos);
			yPos += 10;

			PrintString(graphics, license.LicenseNumber, 90, yPos);
		}

		/// <summary>
		/// Draws black Arial 9 text at the given position, in the page unit set by the caller.
		/// </summary>
		private void PrintString(Graphics graphics, string text, int xPos, int yPos)
		{ graphics.DrawString(text, new Font("Arial", 9), new SolidBrush(Color.Black), xPos, yPos); }

		private void checkBoxTestLicense_CheckedChanged(object sender, EventArgs e)
		{
			// Ignores Checked changes made by UpdateForm, so only user clicks create or drop a
			// test license.
			if(updating)
			{ return; }

			// Ticking creates a fresh candidate test license and unticking discards it; UpdateForm
			// then re-evaluates Apply and the displayed fields.
			if(checkBoxTestLicense.Checked)
			{ currentTestLicense = LicenseManager.CreateTestLicense(30); }
			else
			{ currentTestLicense = null; }

			UpdateForm();
		}
		/// <summary>
		/// Disposes the designer component container, if one exists, before the base form cleanup.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{ components.Dispose(); }
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. All three input boxes share TextBoxTextChanged, the number box forces
		/// upper case, and Cancel closes the dialog through its DialogResult.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseEditorForm));
			this.buttonLicensingTerms = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxValidity = new System.Windows.Forms.TextBox();
			this.textBoxInstallDate = new System.Windows.Forms.TextBox();
			this.textBoxLicenseType = new System.Windows.Forms.TextBox();
			this.textBoxLicenseLevel = new System.Windows.Forms.TextBox();
			this.textBoxLicenseNumber = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxCompanyName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxUserName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.printDocumentCertificate = new System.Drawing.Printing.PrintDocument();
			this.printDialogCertificate = new System.Windows.Forms.PrintDialog();
			this.checkBoxTestLicense = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// buttonLicensingTerms
			// 
			resources.ApplyResources(this.buttonLicensingTerms, "buttonLicensingTerms");
			this.buttonLicensingTerms.Name = "buttonLicensingTerms";
			this.buttonLicensingTerms.UseVisualStyleBackColor = true;
			this.buttonLicensingTerms.Click += new System.EventHandler(this.buttonLicensingTerms_Click);
			// 
			// buttonApply
			// 
			resources.ApplyResources(this.buttonApply, "buttonApply");
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.UseVisualStyleBackColor = true;
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// textBoxValidity
			// 
			this.textBoxValidity.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxValidity, "textBoxValidity");
			this.textBoxValidity.Name = "textBoxValidity";
			this.textBoxValidity.ReadOnly = true;
			this.textBoxValidity.TabStop = false;
			// 
			// textBoxInstallDate
			// 
			this.textBoxInstallDate.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxInstallDate, "textBoxInstallDate");
			this.textBoxInstallDate.Name = "textBoxInstallDate";
			this.textBoxInstallDate.ReadOnly = true;
			this.textBoxInstallDate.TabStop = false;
			// 
			// textBoxLicenseType
			// 
			this.textBoxLicenseType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxLicenseType, "textBoxLicenseType");
			this.textBoxLicenseType.Name = "textBoxLicenseType";
			this.textBoxLicenseType.ReadOnly = true;
			this.textBoxLicenseType.TabStop = false;
			// 
			// textBoxLicenseLevel
			// 
			this.textBoxLicenseLevel.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textBoxLicenseLevel, "textBoxLicenseLevel");
			this.textBoxLicenseLevel.Name = "textBoxLicenseLevel";
			this.textBoxLicenseLevel.ReadOnly = true;
			this.textBoxLicenseLevel.TabStop = false;
			// 
			// textBoxLicenseNumber
			// 
			this.textBoxLicenseNumber.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			resources.ApplyResources(this.textBoxLicenseNumber, "textBoxLicenseNumber");
			this.textBoxLicenseNumber.Name = "textBoxLicenseNumber";
			this.textBoxLicenseNumber.TextChanged += new System.EventHandler(this.TextBoxTextChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// textBoxCompanyName
			// 
			resources.ApplyResources(this.textBoxCompanyName, "textBoxCompanyName");
			this.textBoxCompanyName.Name = "textBoxCompanyName";
			this.textBoxCompanyName.TextChanged += new System.EventHandler(this.TextBoxTextChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// textBoxUserName
			// 
			resources.ApplyResources(this.textBoxUserName, "textBoxUserName");
			this.textBoxUserName.Name = "textBoxUserName";
			this.textBoxUserName.TextChanged += new System.EventHandler(this.TextBoxTextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// printDialogCertificate
			// 
			this.printDialogCertificate.UseEXDialog = true;
			// 
			// checkBoxTestLicense
			// 
			resources.ApplyResources(this.checkBoxTestLicense, "checkBoxTestLicense");
			this.checkBoxTestLicense.Name = "checkBoxTestLicense";
			this.checkBoxTestLicense.UseVisualStyleBackColor = true;
			this.checkBoxTestLicense.CheckedChanged += new System.EventHandler(this.checkBoxTestLicense_CheckedChanged);
			// 
			// LicenseEditorForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.checkBoxTestLicense);
			this.Controls.Add(this.buttonLicensingTerms);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxValidity);
			this.Controls.Add(this.textBoxInstallDate);
			this.Controls.Add(this.textBoxLicenseType);
			this.Controls.Add(this.textBoxLicenseLevel);
			this.Controls.Add(this.textBoxLicenseNumber);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxCompanyName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseEditorForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.LicenseEditorForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
