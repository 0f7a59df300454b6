/*
 * Runs the preset-values step of the motor and encoder wizard and the finish step that follows it.
 * Each checkbox change recomputes whether Next is enabled, from which preset groups hold data and
 * are ticked. Next logs the choices to the wizard report, switches to the finish panel and starts
 * a background worker. The worker writes each ticked preset value to the device through the
 * parameter manager, in a fixed group order. Its completion handler closes the report and shows a
 * success or warning result.
 */
using Lanrovel.Model.Device;
using Lanrovel.Model.Encoder;
using Lanrovel.Model.Motor;
using Lanrovel.Model.Parameter;
using Lanrovel.ParameterDialogs.Devicei900.Basic.Motor;
using Lanrovel.Services.Device;
using Lanrovel.Services.Encoder;
using Lanrovel.Services.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Gui.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Lanrovel.Gui.MotorAndEncoder {
	public partial class WizardWithPresetValuesForm : Form {
		#region ActiveStep
		/// <summary>
		/// Shows or hides the C6 panel and moves the motor checkbox and grid so that no gap is
		/// left. Hiding the panel shifts both controls up by 54 design units (96 to 42 and 126 to
		/// 72). Each unit is multiplied by currentScaleFactor and rounded, so at a height factor of
		/// 1.5 the checkbox top becomes 144 when visible and 63 when hidden.
		/// </summary>
		private void ShowC6Change(bool visible) {
			this.panelC6Change.Visible = visible;
			if (visible) {
				this.cbxUsePresetValuesMotorParameter.Location = new System.Drawing.Point(System.Convert.ToInt32(System.Math.Round((double)(9.0F * this.currentScaleFactor.Width))), System.Convert.ToInt32(System.Math.Round((double)(96.0F * this.currentScaleFactor.Height))));
				this.dgvMotorParameters.Location = new System.Drawing.Point(System.Convert.ToInt32(System.Math.Round((double)(28.0F * this.currentScaleFactor.Width))), System.Convert.ToInt32(System.Math.Round((double)(126.0F * this.currentScaleFactor.Height))));
			} else {
				this.cbxUsePresetValuesMotorParameter.Location = new System.Drawing.Point(System.Convert.ToInt32(System.Math.Round((double)(9.0F * this.currentScaleFactor.Width))), System.Convert.ToInt32(System.Math.Round((double)(42.0F * this.currentScaleFactor.Height))));
				this.dgvMotorParameters.Location = new System.Drawing.Point(System.Convert.ToInt32(System.Math.Round((double)(28.0F * this.currentScaleFactor.Width))), System.Convert.ToInt32(System.Math.Round((double)(72.0F * this.currentScaleFactor.Height))));
			}
			// This runs after the move because it reads the new Top. It stretches the grid down to
			// 4 pixels above the bottom of the motor parameter panel and keeps its width.
			this.dgvMotorParameters.Size = new System.Drawing.Size(this.dgvMotorParameters.Width, this.panelMotorParameter.Height - this.dgvMotorParameters.Top - 4);
		}
		#endregion ActiveStep

		/// <summary>
		/// Every preset checkbox handler below only re-evaluates the Next button.
		/// </summary>
		private void cbxUseC6_CheckedChanged(object sender, EventArgs e) {
			this.RefreshNextButtonOnPresetValuesPanel();
		}

		private void cbxUseMotorParameters_CheckedChanged(object sender, EventArgs e) {
			this.RefreshNextButtonOnPresetValuesPanel();
		}

		private void cbxUsePresetValuesFeedbackParameter_CheckedChanged(object sender, EventArgs e) {
			this.RefreshNextButtonOnPresetValuesPanel();
		}

		private void cbxUseC11_CheckedChanged(object sender, EventArgs e) {
			this.RefreshNextButtonOnPresetValuesPanel();
		}

		private void cbxUsePlantParameters_CheckedChanged(object sender, EventArgs e) {
			this.RefreshNextButtonOnPresetValuesPanel();
		}

		private void RefreshNextButtonOnPresetValuesPanel() {
			// Next is enabled when at least one group both has something to write and is ticked.
			// The C6 and C11 groups count only when their label Tag holds a value, and a grid
			// counts only when it has rows. If every group is unticked or empty, the step cannot
			// proceed.
			bool next = (
				(!(null == this.lblPresetValueC6.Tag) && this.cbxUsePresetValueC6.Checked) ||
				(!(null == this.dgvMotorParameters || 0 >= this.dgvMotorParameters.RowCount) && this.cbxUsePresetValuesMotorParameter.Checked) ||
				(!(null == this.dgvFeedbackParameters || 0 >= this.dgvFeedbackParameters.RowCount) && this.cbxUsePresetValuesFeedbackParameter.Checked) ||
				(!(null == this.lblPresetValueC11.Tag) && this.cbxUsePresetValueC11.Checked) ||
				(!(null == this.dgvPlantParameters || 0 >= this.dgvPlantParameters.RowCount) && this.cbxUsePresetValuesPlantParameter.Checked));
			this.btnPresetValuesNext.Enabled = next;
		}

		private void btnPresetValuesNext_Click(object sender, EventArgs e) {
			// Only groups that were offered are logged. C6 and C11 are checked through the
			// parameter data derived from the motor, and the grids through their row counts.
			if (null != this.c6ParameterDataResultingFromMotor) {
				this.wizardReport.ReportLine(String.Format("{0} {1}", this.cbxUsePresetValueC6.Text, (this.cbxUsePresetValueC6.Checked ? Resource.Yes : Resource.No)));
			}

			if (0 < this.dgvMotorParameters.Rows.Count) {
				this.wizardReport.ReportLine(String.Format("{0} {1}", Resource.UsePresetValuesForMotorParameters, (this.cbxUsePresetValuesMotorParameter.Checked ? Resource.Yes : Resource.No)));
			}

			if (null != this.c11ParameterDataResultingFromMotor) {
				this.wizardReport.ReportLine(String.Format("{0} {1}", this.cbxUsePresetValueC11.Text, (this.cbxUsePresetValueC11.Checked ? Resource.Yes : Resource.No)));
			}

			if (0 < this.dgvPlantParameters.Rows.Count) {
				this.wizardReport.ReportLine(String.Format("{0} {1}", Resource.UsePresetValuesForPlantParameters, (this.cbxUsePresetValuesPlantParameter.Checked ? Resource.Yes : Resource.No)));
			}

			// The preset step is closed in the report before the finish step opens, so the write
			// messages are logged under the finish step.
			this.wizardReport.FinishStep(WizardReportResult.Finished);
			this.wizardReport.ReportNewStep(Resource.StepTextFinish);
			this.ActiveStep = this.stepIndexFinish;
			this.panelStepPresetValues.Visible = false;
			this.panelStepFinish.Visible = true;
			// The writes run on the worker thread and are not started from the button handler.
			this.bgwFinish.RunWorkerAsync();
		}

		private void bgwFinish_DoWork(object sender, DoWorkEventArgs e) {
			// The worker thread does not inherit the form's cultures, so they are set here for the
			// resource texts and the value formatting in the report.
			Thread.CurrentThread.CurrentCulture = this.myCurrentCulture;
			Thread.CurrentThread.CurrentUICulture = this.myCurrentUiCulture;
			this.wizardReport.ReportLine(Resource.WritingParameterValues);

			// Groups are written in the order C6, motor grid, feedback grid, C11, plant grid. Each
			// group is preceded by a blank report line. Each write is logged before it is sent.
			if ((null != this.lblPresetValueC6.Tag) && this.cbxUsePresetValueC6.Checked) {
				this.wizardReport.ReportLine(String.Empty);
				IParameterValue pvC6 = this.lblPresetValueC6.Tag as IParameterValue;
				if (null != pvC6) {
					this.wizardReport.ReportParameterAccess(String.Empty, pvC6.Parameter, pvC6);
					IParameterResult rslt = this.parameterManager.Write(pvC6);
					// A failed write is reported and the loop moves on, so one error does not stop
					// the remaining writes.
					if (rslt.HasError) {
						this.wizardReport.ReportError(Resource.ErrorWhileWritingParameter, rslt.Error);
					}
					// Progress is signalled once for each value written and always with 0 percent,
					// so the call only serves to trigger the ProgressChanged handler.
					this.bgwFinish.ReportProgress(0);
				}
			}

			if ((null != this.dgvMotorParameters) && (0 < this.dgvMotorParameters.RowCount) && this.cbxUsePresetValuesMotorParameter.Checked) {
				this.wizardReport.ReportLine(String.Empty);
				foreach (DataGridViewRow dgvRow in this.dgvMotorParameters.Rows) {
					// Rows whose Tag is missing or is not a parameter value are skipped silently.
					if (null != dgvRow.Tag) {
						IParameterValue pv = dgvRow.Tag as IParameterValue;
						if (null != pv) {
							this.wizardReport.ReportParameterAccess(String.Empty, pv.Parameter, pv);
							IParameterResult rslt = this.parameterManager.Write(pv);
							if (rslt.HasError) {
								this.wizardReport.ReportError(Resource.ErrorWhileWritingParameter, rslt.Error);
							}
							this.bgwFinish.ReportProgress(0);
						}
					}
				}
			}

			if ((null != this.dgvFeedbackParameters) && (0 < this.dgvFeedbackParameters.RowCount) && this.cbxUsePresetValuesFeedbackParameter.Checked) {
				this.wizardReport.ReportLine(String.Empty);
				foreach (DataGridViewRow dgvRow in this.dgvFeedbackParameters.Rows) {
					if (null != dgvRow.Tag) {
						IParameterValue pv = dgvRow.Tag as IParameterValue;
						if (null != pv) {
							this.wizardReport.ReportParameterAccess(String.Empty, pv.Parameter, pv);
							IParameterResult rslt = this.parameterManager.Write(pv);
							if (rslt.HasError) {
								this.wizardReport.ReportError(Resource.ErrorWhileWritingParameter, rslt.Error);
							}
							this.bgwFinish.ReportProgress(0);
						}
					}
				}
			}

			if ((null != this.lblPresetValueC11.Tag) && this.cbxUsePresetValueC11.Checked) {
				this.wizardReport.ReportLine(String.Empty);
				IParameterValue pvC11 = this.lblPresetValueC11.Tag as IParameterValue;
				if (null != pvC11) {
					this.wizardReport.ReportParameterAccess(String.Empty, pvC11.Parameter, pvC11);
					IParameterResult rslt = this.parameterManager.Write(pvC11);
					if (rslt.HasError) {
						this.wizardReport.ReportError(Resource.ErrorWhileWritingParameter, rslt.Error);
					}
					this.bgwFinish.ReportProgress(0);
				}
			}

			if ((null != this.dgvPlantParameters) && (0 < this.dgvPlantParameters.RowCount) && this.cbxUsePresetValuesPlantParameter.Checked) {
				this.wizardReport.ReportLine(String.Empty);
				foreach (DataGridViewRow dgvRow in this.dgvPlantParameters.Rows) {
					if (null != dgvRow.Tag) {
						IParameterValue pv = dgvRow.Tag as IParameterValue;
						if (null != pv) {
							this.wizardReport.ReportParameterAccess(String.Empty, pv.Parameter, pv);
							IParameterResult rslt = this.parameterManager.Write(pv);
							if (rslt.HasError) {
								this.wizardReport.ReportError(Resource.ErrorWhileWritingParameter, rslt.Error);
							}
							this.bgwFinish.ReportProgress(0);
						}
					}
				}
			}
		}

		private void bgwFinish_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
			// A write that threw ended the worker and skipped the remaining writes; it counts as an error.
			if (null != e.Error) {
				wizardReport.ReportError(Resource.ErrorWhileWritingParameter, e.Error.Message);
			}
			// The finish step is marked as aborted if it logged any error. The panel below uses
			// the overall error count, so an error from an earlier step also produces the warning
			// result.
			wizardReport.FinishStep(wizardReport.RecentStepErrorsCount == 0 ? WizardReportResult.Finished : WizardReportResult.AbortedAfterErrors);
			panelCompleted.Visible = true;
			if (wizardReport.OverallErrorsCount == 0) {
				pbxCompleted.Image = CommonResources.ImageInfo;
				lblCompleted.Text = Resource.OperationCompletedSuccessfully;
				wizardReport.FinishReport(Resource.OperationCompletedSuccessfully);
			} else {
				pbxCompleted.Image = CommonResources.ImageWarning;
				lblCompleted.Text = Resource.OperationFinishedWithErrors;
				rtbxCompleted.Text = Resource.SeeMessagesListedAbove;
				wizardReport.FinishReport(Resource.OperationFinishedWithErrors);
			}
			// The panel and the report are updated before this refresh, so it runs last.
			this.RefreshRtfBox();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (null != this.components)) {
				// The font is released together with the designer components. It is set to null so
				// that a repeated Dispose call skips it.
				if (null != this.invalidInputFont) {
					this.invalidInputFont.Dispose();
					this.invalidInputFont = null;
				}
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
