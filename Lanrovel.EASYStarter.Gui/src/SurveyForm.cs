/*
 * Decides whether to offer a survey, shows a dialog for it, and stores the user's answer in
 * system-wide configuration. ShowSurveyForm reads two flags, builds a survey link ending in the UI
 * language, and preloads the checkbox before the caller shows the form. Participating marks the
 * survey as answered, while declining stores the checkbox state, so later automatic calls can stop
 * offering the link. Services are injected in the constructor before any configuration access.
 */
using OEMManagement = Lanrovel.Engineering.OEMManagement;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.GUI.HelpManager;
using Lanrovel.Model.Configuration;
using Lanrovel.Model.Licenses;
using Lanrovel.Services.Configuration;
using Unity;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Lanrovel.EASYStarter.Gui
{
	public class SurveyForm : BasicDialogHelpForm
	{
		/// <summary>
		/// Configuration key acting as a master switch; it defaults to true when absent.
		/// </summary>
		private const string AskForSurvey = "AskForSurvey";
		/// <summary>
		/// Configuration key set when the user participates, or when they tick the checkbox while
		/// declining; a toolbar invocation ignores it.
		/// </summary>
		private const string DoNotAskForSurvey = "DoNotAskForSurvey";

		#region  Components --------------------------------------------------------------------------------

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.CheckBox doNotAskAgain;
		private System.Windows.Forms.Button participate;
		private System.Windows.Forms.Button noParticipate;
		private System.Windows.Forms.PictureBox pictureBox1;

		#endregion

		#region Services --------------------------------------------------------------------------

		[Dependency] public IConfiguration Configuration { get; set; }

		#endregion

		#region Fields -----------------------------------------------------------------------------

		/// <summary>
		/// Returned by ShowSurveyForm and never reset, so a call that skips building the link
		/// returns whatever an earlier call on this instance stored.
		/// </summary>
		private String navigateToLink = String.Empty;

		#endregion

		#region Constructors ----------------------------------------------------------------------
		public SurveyForm()
		{
			// Inject needed services
			InjectServices();

			// Necessary for Visual Studio designer
			InitializeComponent();

			FormLayout.InitializeCommonDialog(this, false);
			this.ShowInTaskbar = true;
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		public String ShowSurveyForm(LicenseType licenseType, bool invokedFromToolBar)
		{
			// The survey is offered only without OEM settings and up to a fixed cutoff date;
			// otherwise no configuration is read or written.
			if (!OEMManagement.OEMSettings.HasOEMSettings && DateTime.Now <= new DateTime(2021, 05, 01))
			{
				// Read every time if we should offer the survey or not
				if (Configuration.GetValue(AskForSurvey, true))
				{
					// Write this every time - do this at least once, if there is no such entry in the configuration yet
					this.Configuration.SetValue(StorageOption.SystemWide, AskForSurvey, true);
					// A toolbar call builds the link even after the user opted out, while
					// automatic calls respect the stored opt-out.
					if (invokedFromToolBar || (!Configuration.GetValue(DoNotAskForSurvey, false)))
					{
						navigateToLink = @"https://survey.vendor.example/index.php/679764?lang=";
						// Energy licenses get a separate survey link; every other license type
						// keeps the default one.
						if (licenseType == LicenseType.EASYStarterEnergy)
						{
							navigateToLink = @"https://survey.vendor.example/index.php/399451?lang=";
						}
						// Example: with a German UI culture the link ends in "lang=de".
						navigateToLink += CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
						// Reflects the stored opt-out so a toolbar-invoked dialog shows the user's
						// earlier choice.
						this.doNotAskAgain.Checked = Configuration.GetValue(DoNotAskForSurvey, false);
					}
				}
			}
			return navigateToLink;
		}

		/// <summary>
		/// This is needed to inject multiple parent services.
		/// </summary>
		private void InjectServices()
		{
			// Registering all services for the unity container to access them and start the instances of each service
			SystemManager.StartServices();

			// Inject services to this form
			SystemManager.InjectServices(this);
		}
		#endregion
		#region eventhandler form
		private void Participate_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			// Participating counts as answered, so the automatic prompt is suppressed whatever the
			// checkbox says.
			this.Configuration.SetValue(StorageOption.SystemWide, DoNotAskForSurvey, true);
			this.Close();
		}

		private void NoParticipate_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			// Declining stores the checkbox as it is, so an unticked box clears an earlier
			// opt-out.
			this.Configuration.SetValue(StorageOption.SystemWide, DoNotAskForSurvey, this.doNotAskAgain.Checked);
			this.Close();
		}

		private void SurveyForm_Shown(object sender, EventArgs e)
		{
			// Brings the topmost dialog to the foreground when it first appears.
			this.Activate();
		}

		private void SurveyForm_KeyDown(object sender, KeyEventArgs e)
		{
			// If escape has been pressed the form will be closed.
			if (e.KeyCode == Keys.Escape)
			{
				// Escape closes the dialog without writing any configuration value.
				this.Close();
			}
		}
		#endregion
		#region miscellaneous
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SurveyForm));
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblInfo = new System.Windows.Forms.Label();
			this.doNotAskAgain = new System.Windows.Forms.CheckBox();
			this.participate = new System.Windows.Forms.Button();
			this.noParticipate = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// lblInfo
			// 
			resources.ApplyResources(this.lblInfo, "lblInfo");
			this.lblInfo.Name = "lblInfo";
			// 
			// doNotAskAgain
			// 
			resources.ApplyResources(this.doNotAskAgain, "doNotAskAgain");
			this.doNotAskAgain.Name = "doNotAskAgain";
			this.doNotAskAgain.UseVisualStyleBackColor = true;
			// 
			// participate
			// 
			resources.ApplyResources(this.participate, "participate");
			this.participate.Name = "participate";
			this.participate.UseVisualStyleBackColor = true;
			this.participate.Click += new System.EventHandler(this.Participate_Click);
			// 
			// noParticipate
			// 
			this.noParticipate.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.noParticipate, "noParticipate");
			this.noParticipate.Name = "noParticipate";
			this.noParticipate.UseVisualStyleBackColor = true;
			this.noParticipate.Click += new System.EventHandler(this.NoParticipate_Click);
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// SurveyForm
			// 
			this.AcceptButton = this.participate;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.noParticipate);
			this.Controls.Add(this.participate);
			this.Controls.Add(this.doNotAskAgain);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblTitle);
			this.KeyPreview = true;
			this.Name = "SurveyForm";
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.SurveyForm_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SurveyForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
