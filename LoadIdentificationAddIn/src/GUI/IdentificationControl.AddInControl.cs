#region Using Directives

using LoadIdentificationAddIn.Devices;
using LoadIdentificationAddIn.Exceptions;
using LoadIdentificationAddIn.Manager;
using LoadIdentificationAddIn.Properties;
using LoadIdentificationAddIn.Tools;
using Lanrovel.Engineering;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.AddInManagement;
using Lanrovel.Model.Device;
using Lanrovel.Model.GciManager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Device;
using Lanrovel.Services.Parameter;
using ZedGraph;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

#endregion

namespace LoadIdentificationAddIn.GUI
{
	/// <summary>
	/// Main Control of the Addin
	/// </summary>
	/// <remarks>
	/// Dieser Control wird beim Start des Add-In angezeigt
	/// </remarks>
	///
	public partial class IdentificationControl : UserControl, IAddInControl
	{

		#region Addin initialize / reset
		/// <summary>
		/// Show the Addin software. Initialize all tags
		/// </summary>
		public void OnShowAddInControl()
		{
			if (this.Device == null) return;

			if (this.Enabled == false )
			{
				ShowFirmWareWarning();
			}
			else
			{
				IDescriptionManager DescriptionManager = Lanrovel.Engineering.SystemManager.GetService<IDescriptionManager>();
				DeviceDescription = DescriptionManager.GetDescription(Device);

				Geraetename = Device.DisplayName;

				// All device objects, manager, event handlers and the ini file are set up only
				// once per control; later shows only refresh the process-data status and restart
				// the monitors.
				if (IdentManager == null)
				{
					// The device-family checks are ordered and exclusive; a device matching none
					// of them leaves IdentManager null, so the code after this chain will fail on
					// it.
					if (DeviceCheck.Is8400TopLine(DeviceDescription))
					{
#if MISSING_DEVICES
						IdentificationDevice8400 Device = new IdentificationDevice8400(this.Device);

						Control8400.IdentificationDevice = Device;
						IdentManager = new IdentificationManager();
						IdentManager.Device = Device;
#endif
#if MISSING_DEVICES
						Control8400.Visible = true;
#endif
						Results8400.Visible = true;
						Control9400.Visible = false;
						Results9400.Visible = false;
#if MISSING_DEVICES
						Controli700.Visible = false;
						Resultsi700.Visible = false;
						Controli900.Visible = false;
						Resultsi900.Visible = false;
						Control8400.ParamMonitor.Initialize(this.Device);
#endif
						Results8400.ParameterMonitor.Initialize(this.Device);
						cbUnitInertia.Enabled = true;
						cbUnitCurrent.Enabled = true;
						cbUnitStep.Enabled = true;
						
						// Speed and position checkboxes stay disabled on 8400 and 9400; only i700
						// with new firmware and i900 enable them.
						checkRA_Speed.Enabled = false;
						checkRA_Position.Enabled = false;

						auswahlAchseA.Visible = false;
						auswahlAchseB.Visible = false;
						grpManJog.Enabled = true;

						btIdentStart.Enabled = true;

						pictureBox1.Visible = false;
						PdoCheckBox.Visible = false;

						// On 8400 and 9400 the excitation choice is fixed to PRBS by checking the
						// hidden radio buttons, so logic reading them still sees a valid
						// selection.
						radioBtnDo_PRBS.Visible = false;
						radioBtnDo_PRBS.Enabled = true;
						radioBtnDo_PRBS.Checked = true;

						radioBtnDo_MFE.Enabled = false;
						radioBtnDo_MFE.Visible = false;
						radioBtnDo_MFE.Checked = false;

						radioBtnDo_LowMFE.Enabled = false;
						radioBtnDo_LowMFE.Visible = false;
						radioBtnDo_LowMFE.Checked = false;

						radioBtnRa_PRBS.Enabled = false;
						radioBtnRa_PRBS.Visible = false;
						radioBtnRa_PRBS.Checked = true;

						radioBtnRa_MFE.Enabled = false;
						radioBtnRa_MFE.Visible = false;
						radioBtnRa_MFE.Checked = false;

						radioBtnRa_LowMFE.Enabled = false;
						radioBtnRa_LowMFE.Visible = false;
						radioBtnRa_LowMFE.Checked = false;

						checkDoStage_PRBS.Text = Resources.Ueberschrift_DO_lang;
					}

					else if (DeviceCheck.Is9400HighLine(DeviceDescription))
					{
						IdentificationDevice9400 Device9400 = new IdentificationDevice9400(this.Device);
						Control9400.IdentificationDevice = Device9400;
						IdentManager = new IdentificationManager();
						IdentManager.Device = Device9400;
#if MISSING_DEVICES
						Control8400.Visible = false;
#endif
						Results8400.Visible = false;
						Control9400.Visible = true;
						Results9400.Visible = true;
#if MISSING_DEVICES
						Controli700.Visible = false;
						Resultsi700.Visible = false;
						Controli900.Visible = false;
						Resultsi900.Visible = false;
#endif
						Control9400.ParamMonitor.Initialize(this.Device);
						Results9400.ParameterMonitor.Initialize(this.Device);
						label70.Text = Resources.C57_2;
						cbUnitInertia.Enabled = true;
						cbUnitCurrent.Enabled = true;
						cbUnitStep.Enabled = true;

						checkRA_Speed.Enabled = false;
						checkRA_Position.Enabled = false;

						auswahlAchseA.Visible = false;
						auswahlAchseB.Visible = false;
						grpManJog.Enabled = true;

						btIdentStart.Enabled = true;

						pictureBox1.Visible = false;
						PdoCheckBox.Visible = false;

						radioBtnDo_PRBS.Visible = false;
						radioBtnDo_PRBS.Enabled = true;
						radioBtnDo_PRBS.Checked = true;

						radioBtnDo_MFE.Enabled = false;
						radioBtnDo_MFE.Visible = false;
						radioBtnDo_MFE.Checked = false;

						radioBtnDo_LowMFE.Enabled = false;
						radioBtnDo_LowMFE.Visible = false;
						radioBtnDo_LowMFE.Checked = false;

						radioBtnRa_PRBS.Enabled = false;
						radioBtnRa_PRBS.Visible = false;
						radioBtnRa_PRBS.Checked = true;

						radioBtnRa_MFE.Enabled = false;
						radioBtnRa_MFE.Visible = false;
						radioBtnRa_MFE.Checked = false;

						radioBtnRa_LowMFE.Enabled = false;
						radioBtnRa_LowMFE.Visible = false;
						radioBtnRa_LowMFE.Checked = false;

						checkDoStage_PRBS.Text = Resources.Ueberschrift_DO_lang;
					}

					else if (DeviceCheck.Isi700(DeviceDescription))
					{
#if MISSING_DEVICES
						IdentificationDevicei700 Devicei700 = new IdentificationDevicei700(this.Device);
						Controli700.IdentificationDevice = Devicei700;
#endif
						IdentManager = new IdentificationManager();
#if MISSING_DEVICES
						IdentManager.Device = Devicei700;
						Control8400.Visible = false;
#endif
						Results8400.Visible = false;
						Control9400.Visible = false;
						Results9400.Visible = false;
#if MISSING_DEVICES
						Controli700.Visible = true;
						Resultsi700.Visible = true;
						Controli900.Visible = false;
						Resultsi900.Visible = false;
						Controli700.ParamMonitor.Initialize(this.Device);
						Resultsi700.ParameterMonitor.Initialize(this.Device);
#endif
						label70.Text = Resources.C6076;
						cbUnitInertia.Enabled = false;
						cbUnitCurrent.Enabled = false;
						cbUnitStep.Enabled = false;

						checkRA_Speed.Enabled = false;
						checkRA_Position.Enabled = false;


						auswahlAchseA.Visible = true;
						auswahlAchseB.Visible = true;
						grpManJog.Enabled = true;

						// i700 and i900 start with identification blocked until the process-data
						// status below reads 0.
						btIdentStart.Enabled = false;

						pictureBox1.Visible = true;
						PdoCheckBox.Visible = true;

						radioBtnDo_PRBS.Visible = true;
						radioBtnDo_PRBS.Enabled = true;
						radioBtnDo_PRBS.Checked = true;

						radioBtnDo_MFE.Visible = true;
						radioBtnDo_MFE.Enabled = false;
						radioBtnDo_MFE.Checked = false;

						radioBtnDo_LowMFE.Visible = true;
						radioBtnDo_LowMFE.Enabled = false;
						radioBtnDo_LowMFE.Checked = false;

						radioBtnRa_PRBS.Visible = true;
						radioBtnRa_PRBS.Enabled = true;
						radioBtnRa_PRBS.Checked = true;

						radioBtnRa_MFE.Visible = true;
						radioBtnRa_MFE.Enabled = false;
						radioBtnRa_MFE.Checked = false;

						radioBtnRa_LowMFE.Visible = true;
						radioBtnRa_LowMFE.Enabled = false;
						radioBtnRa_LowMFE.Checked = false;


						// Parameter 4106 holds the application string; one without four
						// dot-separated parts is read as a string without digits below.
						String Application = Convert.ToString(IdentManager.GetParam(4106, 0, true).ParameterValue.Value);   //Applikation auslesen 
						String[] values = Application.Split(new Char[] { '.' }, 4);  //Applikation nach Trennzeichen '.' zerteilen. Sollte die Struktur xx.xx.xxxxx.xxx haben  
																					 //[3] sollte die gesamte Versionsnummer enthalten.

						String Versonsnummer_str = "";
						double Versonsnummer = 0;
						// This first pass only tests whether the string holds any digit before the
						// first space; the digits themselves are discarded.
						foreach (char c in Application)
						{
							if (c == ' ')
								break;

							if (Convert.ToInt32(c) >= 48 && Convert.ToInt32(c) <= 57)
								Versonsnummer_str = Versonsnummer_str + c.ToString();
						}

						if (Versonsnummer_str == "" || values.Length < 4)
						{
							// With no digits at all, or fewer than four parts, the version is forced
							// to 100000, which lies below every threshold, so only the older feature
							// set is enabled.
							Versonsnummer = 100000;
						}
						else
						{
							Versonsnummer_str = "";
							// Only digits before the first space in the last part count, so a
							// suffix like " beta" or letters inside the patch field are ignored.
							foreach (char c in values[3])
							{
								if (c == ' ')
									break;

								if (Convert.ToInt32(c) >= 48 && Convert.ToInt32(c) <= 57)
									Versonsnummer_str = Versonsnummer_str + c.ToString();
							}
							try
							{
								Versonsnummer = Convert.ToDouble(Versonsnummer_str);
								// Parts are weighted so major.minor.build.patch fold into one
								// comparable number: "2.1.30000.5" gives 5 + 30000*100000 + 1*10000000
								// + 2*1000000000 = 5010000005, so thresholds below compare whole
								// versions.
								Versonsnummer = Versonsnummer + 100000 * Convert.ToDouble(values[2]);
								Versonsnummer = Versonsnummer + 10000000 * Convert.ToDouble(values[1]);
								Versonsnummer = Versonsnummer + 1000000000 * Convert.ToDouble(values[0]);
							}
							catch (FormatException)
							{
								// A part that is no number is read as a string without digits.
								Versonsnummer = 100000;
							}
						}

						byte SW_Version = 1;
						// Above this value the newer firmware path is taken: SW_Version 0 and the
						// MFE and LowMFE excitation choices become available.
						if (Versonsnummer > 2130000000)
						{
							SW_Version = 0;
#if MISSING_DEVICES
							Controli700.ActivateMFESettingsPosDrz(true);
#endif
							radioBtnRa_MFE.Enabled = true;
							radioBtnDo_MFE.Enabled = true;
							radioBtnRa_LowMFE.Enabled = true;
							radioBtnDo_LowMFE.Enabled = true;
							checkRA_Speed.Enabled = true;
							checkRA_Position.Enabled = true;
							grpPRBSSettings.Text = Resources.DO_Parameter_lang;
							checkDoStage_PRBS.Text = Resources.Ueberschrift_DO_kurz;
							chartBodeDrz.MasterPane.Title.Text = Resources.Bild_PRBS_lang;
						}
						else
						{
#if MISSING_DEVICES
							Controli700.ActivateMFESettingsPosDrz(false);
#endif
							grpPRBSSettings.Text = Resources.DO_Parameter_kurz;
							checkDoStage_PRBS.Text = Resources.Ueberschrift_DO_kurz;
							chartBodeDrz.MasterPane.Title.Text = Resources.Bild_PRBS_kurz;
						}
						// SW_Version stays 1 for older firmware and for an unreadable version
						// string; the device must learn it before any identification starts.
						IdentManager.Device.SetSW_Version(SW_Version);

						// Process-data status 0 is the only value that enables the start button;
						// any other value leaves it disabled as set above, but the warning image
						// is not set on this first pass.
						int PDO_Status = Convert.ToInt32((IdentManager.GetParam(10276, 0, true)).ParameterValue.Value);
						if (PDO_Status == 0)
						{
							btIdentStart.Enabled = true;
							PdoCheckBox.Checked = true;
							pictureBox1.Image = Resources.Ok;

						}

						//Achse B (Modular Drive Add On) auswÃ¤hlen
						if (DeviceCheck.Isi700DA(DeviceDescription))
						{
							// Axis A is always preselected; axis B can only be chosen on the
							// dual-axis variant.
							auswahlAchseA.Checked = true;
							auswahlAchseA.Enabled = true;
							auswahlAchseB.Enabled = true;
#if MISSING_DEVICES
							Controli700.InfoAchseB(true);
#endif
						}
						else
						{
							auswahlAchseA.Checked = true;
							auswahlAchseA.Enabled = false;
							auswahlAchseB.Enabled = false;
#if MISSING_DEVICES
							Controli700.InfoAchseB(false);
#endif
						}
					}
					else if (DeviceCheck.Isi900(DeviceDescription))
					{
						// Device here is the outer property, since no local of that name is
						// declared in this branch.
#if MISSING_DEVICES
						IdentificationDevicei900 Devicei900 = new IdentificationDevicei900(Device);
						Controli900.IdentificationDevice = Devicei900;
#endif
						IdentManager = new IdentificationManager();
#if MISSING_DEVICES
						IdentManager.Device = Devicei900;
						Control8400.Visible = false;
#endif
						Results8400.Visible = false;
						Control9400.Visible = false;
						Results9400.Visible = false;
#if MISSING_DEVICES
						Controli700.Visible = false;
						Resultsi700.Visible = false;
						Controli900.Visible = true;
						Resultsi900.Visible = true;
						Controli900.ParamMonitor.Initialize(this.Device);
						Resultsi900.ParameterMonitor.Initialize(this.Device);
#endif
						label70.Text = Resources.C6076_i900;
						cbUnitInertia.Enabled = false;
						cbUnitCurrent.Enabled = false;
						cbUnitStep.Enabled = false;
						checkRA_Speed.Enabled = true;
						checkRA_Position.Enabled = true;
						auswahlAchseA.Visible = false;
						auswahlAchseB.Visible = false;
						grpManJog.Enabled = true;

						btIdentStart.Enabled = false;

						pictureBox1.Visible = true;
						PdoCheckBox.Visible = true;

						radioBtnDo_PRBS.Visible = true;
						radioBtnDo_PRBS.Enabled = true;
						radioBtnDo_PRBS.Checked = true;

						radioBtnDo_MFE.Visible = true;
						radioBtnDo_MFE.Enabled = false;
						radioBtnDo_MFE.Checked = false;

						radioBtnDo_LowMFE.Visible = true;
						radioBtnDo_LowMFE.Enabled = false;
						radioBtnDo_LowMFE.Checked = false;

						radioBtnRa_PRBS.Visible = true;
						radioBtnRa_PRBS.Enabled = true;
						radioBtnRa_PRBS.Checked = true;

						radioBtnRa_MFE.Visible = true;
						radioBtnRa_MFE.Enabled = false;
						radioBtnRa_MFE.Checked = false;

						radioBtnRa_LowMFE.Visible = true;
						radioBtnRa_LowMFE.Enabled = false;
						radioBtnRa_LowMFE.Checked = false;

						grpPRBSSettings.Text = Resources.DO_Parameter_lang;
						checkDoStage_PRBS.Text = Resources.Ueberschrift_DO_kurz;
						chartBodeDrz.MasterPane.Title.Text = Resources.Bild_PRBS_lang;

						int PDO_Status = Convert.ToInt32((IdentManager.GetParam(10276, 0, true)).ParameterValue.Value);
						if (PDO_Status == 0)
						{
							btIdentStart.Enabled = true;
							PdoCheckBox.Checked = true;
							pictureBox1.Image = Resources.Ok;

						}

						/*Ab FW V3.D.9.0 StepSaveAs_Enables*/
						String Application = Convert.ToString(IdentManager.GetParam(4106, 0, true).ParameterValue.Value);   //Applikation auslesen 
						String[] values = Application.Split(new Char[] { '.' }, 4);  //Applikation nach Trennzeichen '.' zerteilen. Sollte die Struktur xx.xx.xxxxx.xxx haben  
																					 //[3] sollte die gesamte Versionsnummer enthalten.

						String Versonsnummer_str = "";
						double Versonsnummer = 0;
						foreach (char c in Application)
						{
							if (c == ' ')
								break;

							if (Convert.ToInt32(c) >= 48 && Convert.ToInt32(c) <= 57)
								Versonsnummer_str = Versonsnummer_str + c.ToString();
						}


						if (Versonsnummer_str == "" || values.Length < 4)
						{
							Versonsnummer = 100000;
						}
						else
						{
							Versonsnummer_str = "";
							foreach (char c in values[3])
							{
								if (c == ' ')
									break;

								if (Convert.ToInt32(c) >= 48 && Convert.ToInt32(c) <= 57)
									Versonsnummer_str = Versonsnummer_str + c.ToString();
							}
							try
							{
								Versonsnummer = Convert.ToDouble(Versonsnummer_str);
								Versonsnummer = Versonsnummer + 100000 * Convert.ToDouble(values[2]);
								Versonsnummer = Versonsnummer + 10000000 * Convert.ToDouble(values[1]);
								Versonsnummer = Versonsnummer + 1000000000 * Convert.ToDouble(values[0]);
							}
							catch (FormatException)
							{
								Versonsnummer = 100000;
							}

						}

						// The i900 gates features in steps: MFE above the first threshold, LowMFE
						// above the second, and the newer SW_Version only above the third, so each
						// check is independent rather than exclusive.
						if (Versonsnummer > 1000500999)
						{
							radioBtnRa_MFE.Enabled = true;
							radioBtnDo_MFE.Enabled = true;
						}

						if (Versonsnummer > 1010300753)
						{
							radioBtnRa_LowMFE.Enabled = true;
							radioBtnDo_LowMFE.Enabled = true;
						}

						byte SW_Version = 1;
						if (Versonsnummer > 1030199999)
						{
							SW_Version = 0;

						}
						// Must run after all threshold checks, since SW_Version is decided by the
						// last one.
						IdentManager.Device.SetSW_Version(SW_Version);  //default = 1
						/*Ab FW V3.D.9.0 StepSaveAs_Enables*/
					}

					// btnStepSave.Tag "0" marks the initial state before any scope data exists.
					Versionslabel.Text = "23.01.2020";
					btnStepSave.Tag = "0";   //nach Scope = 0:

					Results8400.Manager = IdentManager;
					Results9400.Manager = IdentManager;
#if MISSING_DEVICES
					Resultsi700.Manager = IdentManager;
					Resultsi900.Manager = IdentManager;
#endif

					parameterMonitor.Initialize(Device);

					// Handlers are attached only inside this one-time block, so repeated shows do
					// not subscribe twice.
					IdentManager.ProgressChanged += OnIdentProgressChanged;
					IdentManager.Finished += OnIdentFinished;

					// The ini file holds a version line and then the autosave path; only "V01" and
					// "V02" are read, any other first line leaves the path box unchanged.
					if (File.Exists(GetIniFilePath))
					{
						StreamReader sr = new StreamReader(GetIniFilePath);

						string iniFileVersion = sr.ReadLine();
						if (iniFileVersion == "V01" || iniFileVersion == "V02")
						{
							AutosavePfad.Text = sr.ReadLine();
						}



						sr.Close();
					}
					else
					{
						//Pfad der Eingestellt werden soll
						AutosavePfad.Text = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);  //CommonDocuments
						// A missing ini file is created with the common documents folder as
						// default, so the next show reads it back.
						StreamWriter sw = new StreamWriter(GetIniFilePath);
						sw.WriteLine("V02");
						sw.WriteLine(AutosavePfad.Text);
						sw.Close();
					}

					// Defaults are applied only on first setup, so user changes survive hiding and
					// reshowing the control.
					SetDefaultSettings();
					Reset_toolTip.SetToolTip(btReset, Resources.Reset_Marker);
				}
				else
				{

					// On later shows the status is reread each time because it can change while
					// hidden; the result also resets the button and image to the blocked state
					// when non-zero.
					if (DeviceCheck.Isi700(DeviceDescription))
					{
						int PDO_Index = 10276;
						// Axis B parameters sit 2048 indices above axis A: 10276 + 2048 = 12324.
						if (auswahlAchseB.Checked) PDO_Index = 12324;

						int PDO_Status = Convert.ToInt32((IdentManager.GetParam(PDO_Index, 0, true)).ParameterValue.Value);
						if (PDO_Status == 0)
						{
							btIdentStart.Enabled = true;
							PdoCheckBox.Checked = true;
							pictureBox1.Image = Resources.Ok;

						}
						else
						{
							btIdentStart.Enabled = false;
							PdoCheckBox.Checked = false;
							pictureBox1.Image = Resources.Achtung;
						}

					}
					else if (DeviceCheck.Isi900(DeviceDescription))
					{

						int PDO_Status = Convert.ToInt32((IdentManager.GetParam(10276, 0, true)).ParameterValue.Value);
						if (PDO_Status == 0)
						{
							btIdentStart.Enabled = true;
							PdoCheckBox.Checked = true;
							pictureBox1.Image = Resources.Ok;

						}
						else
						{
							btIdentStart.Enabled = false;
							PdoCheckBox.Checked = false;
							pictureBox1.Image = Resources.Achtung;
						}
					}
				}


			   
				// Monitors start on every show, matching the stops in OnHideAddInControl.
				if (DeviceCheck.Is8400TopLine(DeviceDescription))
				{
#if MISSING_DEVICES
					Control8400.ParamMonitor.Start();
#endif
					Results8400.ParameterMonitor.Start();
				}
				else if (DeviceCheck.Is9400HighLine(DeviceDescription))
				{
					Control9400.ParamMonitor.Start();
					Results9400.ParameterMonitor.Start();
				}
				else if (DeviceCheck.Isi700(DeviceDescription))
				{
#if MISSING_DEVICES
					Controli700.ParamMonitor.Start();
					Resultsi700.ParameterMonitor.Start();
#endif
				}
				else if (DeviceCheck.Isi900(DeviceDescription))
				{
#if MISSING_DEVICES
					Controli900.ParamMonitor.Start();
					Resultsi900.ParameterMonitor.Start();
#endif
				}

				// Runs after the monitors start and after IdentManager exists, since the limit
				// reads go through it.
				GrenzwertCheck();


				parameterMonitor.Start();
			}
		}

		private void ShowApplicationUnknownWarning()
		{
			MessageBox.Show(Resources.ApplikationWarnung, "Warning");
		}
		private void ShowApplicationWarning(String applicationChecksum)
		{
			MessageBox.Show(Resources.ApplikationNichtErkanntWarnung, "Warning");
		}

		private bool ShowApplicationWarning2()
		{
			MessageBoxButtons Buttons = MessageBoxButtons.YesNo;

			String Caption = "";

			DialogResult Msg = MessageBox.Show(Resources.ApplikationChecksummeWarnung, Caption, Buttons);

			bool Install = false;

			if (Msg == DialogResult.Yes)
				Install = true;

			return Install;
		}

		private void ShowFirmWareWarning()
		{
			MessageBox.Show(Resources.FalscheFirmware1, Resources.FalscheFirmware2);
		}
		private void ShowCtrlWarning()
		{
			MessageBox.Show(Resources.FalscheRegelungsart1, Resources.FalscheRegelungsart2);
		}

		public void OnHideAddInControl()
		{
			// All monitors are stopped regardless of family; the ones never initialized are
			// stopped as well.
#if MISSING_DEVICES
			Control8400.ParamMonitor.Stop();
#endif
			Control9400.ParamMonitor.Stop();
#if MISSING_DEVICES
			Controli700.ParamMonitor.Stop();
			Controli900.ParamMonitor.Stop();
#endif
			parameterMonitor.Stop();
		}


		private void AxisChoiceOnOff(bool OnOff)
		{
			auswahlAchseA.Enabled = OnOff;
			auswahlAchseB.Enabled = OnOff;
		}

		private void ExcitationChoiceOnOff(bool OnOff)
		{
			radioBtnDo_PRBS.Enabled = OnOff;
			radioBtnDo_MFE.Enabled = OnOff;
			radioBtnDo_LowMFE.Enabled = OnOff;

			radioBtnRa_PRBS.Enabled = OnOff;
			radioBtnRa_MFE.Enabled = OnOff;
			radioBtnRa_LowMFE.Enabled = OnOff;
		}

		public bool AxisChoice()
		{
			return auswahlAchseB.Checked;
		}

        #endregion

        #region IAddInControl Members

        /// <summary>
        /// Gets the instance of this control
        /// </summary>
        public Control AddInControl
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Gets or sets the Service for this Add-In
		/// </summary>
		public IAddInControlDescription AddInControlDescription
		{
			get;
			internal set;
		}

		#endregion

		#region Parameter accessors

		/// <summary>
		/// Get the rated motor speed
		/// </summary>
		/// <returns></returns>
		private int GetRatedRPM()
		{
			// Returns -1 for an unknown family or a failed read, so callers must treat negative
			// values as no data.
			Tracer.EnterMethod();

			Int32 ParamRes = 0;

			Lanrovel.Services.Device.IDescriptionManager DescriptionManager = Lanrovel.Engineering.SystemManager.GetService<IDescriptionManager>();
			DeviceDescription = DescriptionManager.GetDescription(Device);

			try
			{
				if (DeviceCheck.Is8400TopLine(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(87, 0, false);

					ParamRes = Convert.ToInt32(res.ParameterValue.Value);
				}
				else if (DeviceCheck.Is9400HighLine(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(87, 0, false);

					ParamRes = Convert.ToInt32(res.ParameterValue.Value);
				}
				else if (DeviceCheck.Isi700(DeviceDescription))
				{
					Int32 Index = 0;
					if(auswahlAchseB.Checked) Index = 1;
					// Axis B offset is 2048 indices: axis A reads 11265 subindex 4, axis B 13313.
					IParameterResult res = IdentManager.GetParam(11265 + Index* 2048, 4, true);
					
					ParamRes = Convert.ToInt32(res.ParameterValue.Value);
				}
				else if (DeviceCheck.Isi900(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(11265, 4, true);

					ParamRes = Convert.ToInt32(res.ParameterValue.Value);
				}
				else
				{
					ParamRes = -1;
				}

				return ParamRes;
			}
			catch (ParamReadException e)
			{
				Tracer.Exception(e);

				// Only ParamReadException is caught; other exceptions, such as a failed
				// conversion, propagate to the caller.
				ParamRes = -1;
				return ParamRes;
			}
			finally
			{
				Tracer.LeaveMethod(ParamRes);
			}
		}

		/// <summary>
		/// Get the max. motor speed
		/// </summary>
		/// <returns></returns>
		private int GetMaxRPM()
		{
			Tracer.EnterMethod();

			Int32 ParamRes = 0;

			Lanrovel.Services.Device.IDescriptionManager DescriptionManager = Lanrovel.Engineering.SystemManager.GetService<IDescriptionManager>();
			DeviceDescription = DescriptionManager.GetDescription(Device);

			try
			{
				if (DeviceCheck.Is8400TopLine(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(11, 0, false);

					ParamRes = Convert.ToInt32(res.ParameterValue.Value);
				}
				else if (DeviceCheck.Is9400HighLine(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(11, 0, false);

					ParamRes = Convert.ToInt32(res.ParameterValue.Value);
				}
				else if (DeviceCheck.Isi700(DeviceDescription))
				{
					Int32 Index = 0;
					if (auswahlAchseB.Checked) Index = 1;
					// Axis B reads 24704 + 2048 = 26752.
					IParameterResult res = IdentManager.GetParam(24704 + Index * 2048, 0, true);
					
					ParamRes = Convert.ToInt32(res.ParameterValue.Value);
				}
				else if (DeviceCheck.Isi900(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(24704, 0, true);

					ParamRes = Convert.ToInt32(res.ParameterValue.Value);
				}
				else
				{
					ParamRes = -1;
				}

				return ParamRes;
			}
			catch (ParamReadException e)
			{
				Tracer.Exception(e);

				ParamRes = -1;
				return ParamRes;
			}
			finally
			{
				Tracer.LeaveMethod(ParamRes);
			}
		}

		/// <summary>
		/// Get the max. speed limit (per second and multiplied by the pole value on 8400/9400)
		/// </summary>
		/// <returns></returns>
		private Int32 GetUPSMax()
		{
			Tracer.EnterMethod();

			Int32 ParamRes = -1;

			Lanrovel.Services.Device.IDescriptionManager DescriptionManager = Lanrovel.Engineering.SystemManager.GetService<IDescriptionManager>();
			DeviceDescription = DescriptionManager.GetDescription(Device);

			try
			{
				if (DeviceCheck.Is8400TopLine(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(1204, 0, false);

					int Poles = Convert.ToInt32(res.ParameterValue.Value);

					// Integer division truncates before multiplying: 3000 rpm with 4 poles gives
					// 50*4 = 200, but 3050 rpm also gives 200. A failed GetMaxRPM returns -1,
					// which divides to 0 and yields 0 rather than -1.
					ParamRes = ((this.GetMaxRPM() / 60) * Poles);

				}
				else if (DeviceCheck.Is9400HighLine(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(2524, 0, false);

					int Poles = Convert.ToInt32(res.ParameterValue.Value);

					ParamRes = ((this.GetMaxRPM() / 60) * Poles);

				}
				else if (DeviceCheck.Isi700(DeviceDescription))
				{

					// i700 and i900 return the maximum speed unconverted, so units differ from the
					// 8400 and 9400 result.
					ParamRes = GetMaxRPM();
				}
				else if (DeviceCheck.Isi900(DeviceDescription))
				{
					ParamRes = GetMaxRPM();
				}
				else
				{
					ParamRes = -1;
				}

				return ParamRes;
			}
			catch (ParamReadException e)
			{
				Tracer.Exception(e);

				ParamRes = -1;
				return ParamRes;
			}
			finally
			{
				Tracer.LeaveMethod(ParamRes);
			}
		}

		/// <summary>
		/// Get the actual speed
		/// </summary>
		/// <returns></returns>
		private float GetActualVpSpeed()
		{
			Tracer.EnterMethod();

			float ParamRes = 0;

			Lanrovel.Services.Device.IDescriptionManager DescriptionManager = Lanrovel.Engineering.SystemManager.GetService<IDescriptionManager>();
			DeviceDescription = DescriptionManager.GetDescription(Device);

			try
			{
				if (DeviceCheck.Is8400TopLine(DeviceDescription))
				{
					// The 8400 reads subindex 2 of parameter 70 while the 9400 reads subindex 0.
					IParameterResult res = IdentManager.GetParam(70, 2, false);

					ParamRes = Convert.ToSingle(res.ParameterValue.Value);
				}
				else if (DeviceCheck.Is9400HighLine(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(70, 0, false);

					ParamRes = Convert.ToSingle(res.ParameterValue.Value);
				}
				else if (DeviceCheck.Isi700(DeviceDescription))
				{
					Int32 Index = 0;
					if (auswahlAchseB.Checked) Index = 1;
					// Axis B reads 10496 + 2048 = 12544, subindex 1.
					IParameterResult res = IdentManager.GetParam(10496 + Index * 2048, 1, true);
					
					ParamRes = Convert.ToSingle(res.ParameterValue.Value);

				}
				else if (DeviceCheck.Isi900(DeviceDescription))
				{
					IParameterResult res = IdentManager.GetParam(10496, 1, true);

					ParamRes = Convert.ToSingle(res.ParameterValue.Value);
				}
				else
				{
					// -1 doubles as the error value, so a genuine speed of -1 cannot be told apart
					// from a failed read.
					ParamRes = -1;
				}

				return ParamRes;
			}
			catch (ParamReadException e)
			{
				Tracer.Exception(e);

				ParamRes = -1;
				return ParamRes;
			}
			finally
			{
				Tracer.LeaveMethod(ParamRes);
			}
		}

		#endregion
	}
}
