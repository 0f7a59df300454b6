using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lanrovel.Gui.ParameterToolbox;
using LoadIdentificationAddIn.ContainerClasses;
using LoadIdentificationAddIn.Manager;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;

namespace LoadIdentificationAddIn.GUI
{
    public class ResultsControl8400 : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.GroupBox grpResults;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl4;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl3;
        private System.Windows.Forms.Button btPhaseMarginDefault;
        private System.Windows.Forms.Button btPhaseMarginSmaller;
        private System.Windows.Forms.Button btPhaseMarginLarger;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl2;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl1;
        private System.Windows.Forms.Label lblAcceleration;
        private System.Windows.Forms.Label lblSTime;
        private System.Windows.Forms.Label lblInertiaTotal;
        private System.Windows.Forms.Label lblPhaseMargin;
        public System.Windows.Forms.Label lblAccelerationResult;
        public System.Windows.Forms.Label lblSTimeResult;
        public System.Windows.Forms.Label lblInertiaTotalResult;
        private System.Windows.Forms.Label lblPhaseMarginResult;
        private System.Windows.Forms.Label lblResetTimeResult;
        private System.Windows.Forms.Label lblGainResult;
        private System.Windows.Forms.Label lblGain;

        public Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent ParameterMonitor;
        private Label label2;
        private Label label1;
        private Button uebernehmen;
        private Label label3;
        public Button uebernehmen_J;
        private Label label5;
        private Label label6;
        private Button btCrossOverFreqDefault;
        private Button btCrossOverFreqLower;
        private Button btCrossOverFreqLarger;
        private Label label7;
        private Label lblCrossOverFreqResult;
        private Button uebernehmen_i;
        private Label lblIResetTimeResult;
        private Label lblIGainResult;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl6;
        private Lanrovel.Gui.ParameterToolbox.ParameterControl parameterControl5;
        private Label label4;
        private Label label8;
        private Label label10;
        private Label label9;
        private Label lbHinweisFd;
        public IdentificationManager Manager;
        AnalysisResultPrbs PrbsData;
        int CurrentPhaseMargin = 60;
        int CurrentCrossOverFreq = 30;
        /// <summary>The subindex of C497 holding the speed feedback filter time.</summary>
        protected int FeedbackFilterSubIndex = 4;

        public ResultsControl8400()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            lblGainResult.Text = "";
            lblResetTimeResult.Text = "";
            lblPhaseMarginResult.Text = 60 + " °";
            lblCrossOverFreqResult.Text = 30 + " Hz";
            lblInertiaTotalResult.Text = "";
            lblSTimeResult.Text = "";
            lblAccelerationResult.Text = "";
            lblIGainResult.Text = "";
            lblIResetTimeResult.Text = "";
            lbHinweisFd.Text = "";
            uebernehmen.Enabled = false;
            uebernehmen_J.Enabled = false;
            lblIGainResult.Text = "";
            lblIResetTimeResult.Text = "";
            uebernehmen_i.Enabled = false;
        }

        /// <summary>
        /// Speed controller parameters are calculated depending on the analysis results. 
        /// They are included in the lower part of the Results control.A toggle button, 
        /// above which the phase margin may be adjusted, may be seen, too.
        /// </summary>
        /// <param name="data"></param>
        public void SetPrbsData(AnalysisResultPrbs data)
        {
            PrbsData = data;

            UpdatePrbsResults(PrbsData, 60, 30);

            uebernehmen.Enabled = true;
        }

        /// <summary>
        /// This method calculates the speed controller parameters using the PRBS results. 
        /// They are displayed on the result area.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="desiredPhaseMargin">The phase margin in degrees that will be used to calculate
        /// the speed controller parameters.</param>
        private void UpdatePrbsResults(AnalysisResultPrbs data,
            int desiredPhaseMargin, int desiredCrossOverFreq)
        {
            double Vp;
            double Tn;

            double desiredPhaseMarginDouble = Convert.ToDouble(desiredPhaseMargin);
            double desiredCrossOverFreqDouble = Convert.ToDouble(desiredCrossOverFreq);
            // C497 at FeedbackFilterSubIndex is read on every recalculation, so a changed drive value is
            // picked up on the next button click.
            IParameterResult param = this.Manager.GetParam(497, FeedbackFilterSubIndex, false);
            // The raw value is scaled by 0.001, so a raw value of 2 gives Tfd = 0.002.
            double Tfd = 0.001 * Convert.ToDouble(param.ParameterValue.Value);

            // The reset time must be computed first because the gain calculation takes Tn as an
            // input.
            Tn = Manager.CalculateResetTime(data, desiredPhaseMarginDouble, desiredCrossOverFreqDouble, Tfd);

            Vp = Manager.CalculateGain(data, desiredCrossOverFreqDouble, Tn, Tfd);

            // A negative gain is not shown as negative. The hint text is shown instead, and only
            // the magnitude is displayed and later written.
            if (Vp < 0)
            {
                lbHinweisFd.Text = Properties.Resources.fd_Anpassung;
                Vp = -Vp;
            }
            else
            {
                // Clear the hint so it does not stay from an earlier calculation that had a
                // negative gain.
                lbHinweisFd.Text = "";
            }

            // The gain label holds no unit. GetCalculatedVp and uebernehmen_Click parse this text
            // back with the current culture, the same culture ToString used here.
            lblGainResult.Text = System.Math.Round(Vp, 3).ToString();
            // Tn is shown multiplied by 1000 with a " ms" suffix. For example, Tn = 0.0123456 is
            // shown as "12.346 ms".
            lblResetTimeResult.Text = (System.Math.Round(Tn * 1000, 3)).ToString() + " ms";
            lblPhaseMarginResult.Text = (System.Math.Round(desiredPhaseMarginDouble, 1)).ToString() + " °";
            lblCrossOverFreqResult.Text = (System.Math.Round(desiredCrossOverFreqDouble, 1)).ToString() + " Hz";
#if MISSING_ANALYSIS
            lblSTimeResult.Text = Manager.GetMaxVerschliffzeit(data) + " s";
#endif

            lblSTimeResult.Visible = true;
            lblGainResult.Visible = true;
            lblResetTimeResult.Visible = true;
        }

        /// <summary>
        /// Get the calculated VP value for validation
        /// </summary>
        /// <returns>vp value of type float</returns>
        public float GetCalculatedVp()
        {
            float vp = 0;
            // An empty label means no PRBS result has been shown yet. In that case the value is 0.
            if (lblGainResult.Text.Equals(""))
            {
                vp = 0;
            }
            else
            {
                string tmp = lblGainResult.Text;
                // Searching from index 1 finds the space before a unit suffix. The gain label has
                // no suffix, so the whole text is parsed.
                int index = tmp.IndexOf(" ", 1);
                if (index < 0)
                    index = lblGainResult.Text.Length;
                string str = tmp.Substring(0, index);

                try
                {
                    vp = Convert.ToSingle(str);
                }
                catch
                {
                    // Any text that does not parse gives 0 rather than an exception.
                    vp = 0;
                }
            }
            return vp;
        }

        /// <summary>
        /// Get the calculated TN value for validation
        /// </summary>
        /// <returns>tn value of type float</returns>
        public float GetCalculatedTn()
        {
            float tn = 0;
            if (lblResetTimeResult.Text.Equals(""))
            {
                // With no result shown yet, 6000 is returned as the reset time.
                tn = 6000;
            }
            else
            {
                string tmp = lblResetTimeResult.Text;
                // This takes the number in front of " ms". For example, "12.346 ms" is parsed as
                // 12.346, so the value is in milliseconds.
                int index = tmp.IndexOf(" ", 1);
                string str = tmp.Substring(0, index);
                tn = Convert.ToSingle(str);
            }

            return tn;
        }


        private void btPhaseMarginDefault_Click(object sender, EventArgs e)
        {
            if (PrbsData != null)
            {
                // Resetting only the phase margin keeps the current crossover frequency in the
                // recalculation.
                CurrentPhaseMargin = 60;
                UpdatePrbsResults(PrbsData, CurrentPhaseMargin, CurrentCrossOverFreq);
            }
        }

        private void btPhaseMarginLarger_Click(object sender, EventArgs e)
        {
            if (PrbsData != null)
            {
                // The step is 5 degrees. The value is clamped at -180.
                CurrentPhaseMargin -= 5;
                if (CurrentPhaseMargin <= -180)
                {
                    CurrentPhaseMargin = -180;
                }

                UpdatePrbsResults(PrbsData, CurrentPhaseMargin, CurrentCrossOverFreq);
            }
        }


        private void btPhaseMarginSmaller_Click(object sender, EventArgs e)
        {
            if (PrbsData != null)
            {
                // The step is 5 degrees. The value is clamped at 180.
                CurrentPhaseMargin += 5;
                if (CurrentPhaseMargin >= 180)
                {
                    CurrentPhaseMargin = 180;
                }

                UpdatePrbsResults(PrbsData, CurrentPhaseMargin, CurrentCrossOverFreq);
            }
        }


        #region InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsControl8400));
            this.grpResults = new System.Windows.Forms.GroupBox();
            this.lbHinweisFd = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.uebernehmen_i = new System.Windows.Forms.Button();
            this.lblIResetTimeResult = new System.Windows.Forms.Label();
            this.lblIGainResult = new System.Windows.Forms.Label();
            this.parameterControl6 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.ParameterMonitor = new Lanrovel.Gui.ParameterToolbox.ParameterMonitorComponent(this.components);
            this.parameterControl5 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btCrossOverFreqDefault = new System.Windows.Forms.Button();
            this.btCrossOverFreqLower = new System.Windows.Forms.Button();
            this.btCrossOverFreqLarger = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.lblCrossOverFreqResult = new System.Windows.Forms.Label();
            this.uebernehmen_J = new System.Windows.Forms.Button();
            this.uebernehmen = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.parameterControl4 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl3 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.btPhaseMarginDefault = new System.Windows.Forms.Button();
            this.btPhaseMarginSmaller = new System.Windows.Forms.Button();
            this.btPhaseMarginLarger = new System.Windows.Forms.Button();
            this.parameterControl2 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.parameterControl1 = new Lanrovel.Gui.ParameterToolbox.ParameterControl();
            this.lblAcceleration = new System.Windows.Forms.Label();
            this.lblSTime = new System.Windows.Forms.Label();
            this.lblInertiaTotal = new System.Windows.Forms.Label();
            this.lblPhaseMargin = new System.Windows.Forms.Label();
            this.lblAccelerationResult = new System.Windows.Forms.Label();
            this.lblSTimeResult = new System.Windows.Forms.Label();
            this.lblInertiaTotalResult = new System.Windows.Forms.Label();
            this.lblPhaseMarginResult = new System.Windows.Forms.Label();
            this.lblResetTimeResult = new System.Windows.Forms.Label();
            this.lblGainResult = new System.Windows.Forms.Label();
            this.lblGain = new System.Windows.Forms.Label();
            this.grpResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpResults
            // 
            resources.ApplyResources(this.grpResults, "grpResults");
            this.grpResults.Controls.Add(this.lbHinweisFd);
            this.grpResults.Controls.Add(this.label10);
            this.grpResults.Controls.Add(this.label9);
            this.grpResults.Controls.Add(this.label4);
            this.grpResults.Controls.Add(this.label8);
            this.grpResults.Controls.Add(this.uebernehmen_i);
            this.grpResults.Controls.Add(this.lblIResetTimeResult);
            this.grpResults.Controls.Add(this.lblIGainResult);
            this.grpResults.Controls.Add(this.parameterControl6);
            this.grpResults.Controls.Add(this.parameterControl5);
            this.grpResults.Controls.Add(this.label5);
            this.grpResults.Controls.Add(this.label6);
            this.grpResults.Controls.Add(this.btCrossOverFreqDefault);
            this.grpResults.Controls.Add(this.btCrossOverFreqLower);
            this.grpResults.Controls.Add(this.btCrossOverFreqLarger);
            this.grpResults.Controls.Add(this.label7);
            this.grpResults.Controls.Add(this.lblCrossOverFreqResult);
            this.grpResults.Controls.Add(this.uebernehmen_J);
            this.grpResults.Controls.Add(this.uebernehmen);
            this.grpResults.Controls.Add(this.label3);
            this.grpResults.Controls.Add(this.label2);
            this.grpResults.Controls.Add(this.label1);
            this.grpResults.Controls.Add(this.parameterControl4);
            this.grpResults.Controls.Add(this.parameterControl3);
            this.grpResults.Controls.Add(this.btPhaseMarginDefault);
            this.grpResults.Controls.Add(this.btPhaseMarginSmaller);
            this.grpResults.Controls.Add(this.btPhaseMarginLarger);
            this.grpResults.Controls.Add(this.parameterControl2);
            this.grpResults.Controls.Add(this.parameterControl1);
            this.grpResults.Controls.Add(this.lblAcceleration);
            this.grpResults.Controls.Add(this.lblSTime);
            this.grpResults.Controls.Add(this.lblInertiaTotal);
            this.grpResults.Controls.Add(this.lblPhaseMargin);
            this.grpResults.Controls.Add(this.lblAccelerationResult);
            this.grpResults.Controls.Add(this.lblSTimeResult);
            this.grpResults.Controls.Add(this.lblInertiaTotalResult);
            this.grpResults.Controls.Add(this.lblPhaseMarginResult);
            this.grpResults.Controls.Add(this.lblResetTimeResult);
            this.grpResults.Controls.Add(this.lblGainResult);
            this.grpResults.Controls.Add(this.lblGain);
            this.grpResults.Name = "grpResults";
            this.grpResults.TabStop = false;
            // 
            // lbHinweisFd
            // 
            resources.ApplyResources(this.lbHinweisFd, "lbHinweisFd");
            this.lbHinweisFd.Name = "lbHinweisFd";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // uebernehmen_i
            // 
            resources.ApplyResources(this.uebernehmen_i, "uebernehmen_i");
            this.uebernehmen_i.Name = "uebernehmen_i";
            this.uebernehmen_i.UseVisualStyleBackColor = true;
            this.uebernehmen_i.Click += new System.EventHandler(this.uebernehmen_i_Click);
            // 
            // lblIResetTimeResult
            // 
            resources.ApplyResources(this.lblIResetTimeResult, "lblIResetTimeResult");
            this.lblIResetTimeResult.Name = "lblIResetTimeResult";
            // 
            // lblIGainResult
            // 
            resources.ApplyResources(this.lblIGainResult, "lblIGainResult");
            this.lblIGainResult.Name = "lblIGainResult";
            // 
            // parameterControl6
            // 
            resources.ApplyResources(this.parameterControl6, "parameterControl6");
            this.parameterControl6.Name = "parameterControl6";
            this.parameterControl6.ParameterId = "C76";
            this.parameterControl6.ParameterMonitor = this.ParameterMonitor;
            // 
            // parameterControl5
            // 
            resources.ApplyResources(this.parameterControl5, "parameterControl5");
            this.parameterControl5.Name = "parameterControl5";
            this.parameterControl5.ParameterId = "C75";
            this.parameterControl5.ParameterMonitor = this.ParameterMonitor;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btCrossOverFreqDefault
            // 
            resources.ApplyResources(this.btCrossOverFreqDefault, "btCrossOverFreqDefault");
            this.btCrossOverFreqDefault.Name = "btCrossOverFreqDefault";
            this.btCrossOverFreqDefault.UseVisualStyleBackColor = true;
            this.btCrossOverFreqDefault.Click += new System.EventHandler(this.btCrossOverFreqDefault_Click);
            // 
            // btCrossOverFreqLower
            // 
            resources.ApplyResources(this.btCrossOverFreqLower, "btCrossOverFreqLower");
            this.btCrossOverFreqLower.Name = "btCrossOverFreqLower";
            this.btCrossOverFreqLower.UseVisualStyleBackColor = true;
            this.btCrossOverFreqLower.Click += new System.EventHandler(this.btCrossOverFreqLower_Click);
            // 
            // btCrossOverFreqLarger
            // 
            resources.ApplyResources(this.btCrossOverFreqLarger, "btCrossOverFreqLarger");
            this.btCrossOverFreqLarger.Name = "btCrossOverFreqLarger";
            this.btCrossOverFreqLarger.UseVisualStyleBackColor = true;
            this.btCrossOverFreqLarger.Click += new System.EventHandler(this.btCrossOverFreqLarger_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lblCrossOverFreqResult
            // 
            resources.ApplyResources(this.lblCrossOverFreqResult, "lblCrossOverFreqResult");
            this.lblCrossOverFreqResult.Name = "lblCrossOverFreqResult";
            // 
            // uebernehmen_J
            // 
            resources.ApplyResources(this.uebernehmen_J, "uebernehmen_J");
            this.uebernehmen_J.Name = "uebernehmen_J";
            this.uebernehmen_J.UseVisualStyleBackColor = true;
            this.uebernehmen_J.Click += new System.EventHandler(this.uebernehmen_J_Click);
            // 
            // uebernehmen
            // 
            resources.ApplyResources(this.uebernehmen, "uebernehmen");
            this.uebernehmen.Name = "uebernehmen";
            this.uebernehmen.UseVisualStyleBackColor = true;
            this.uebernehmen.Click += new System.EventHandler(this.uebernehmen_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // parameterControl4
            // 
            resources.ApplyResources(this.parameterControl4, "parameterControl4");
            this.parameterControl4.Name = "parameterControl4";
            this.parameterControl4.ParameterId = "C919:1";
            this.parameterControl4.ParameterMonitor = this.ParameterMonitor;
            // 
            // parameterControl3
            // 
            resources.ApplyResources(this.parameterControl3, "parameterControl3");
            this.parameterControl3.Name = "parameterControl3";
            this.parameterControl3.ParameterId = "C273";
            this.parameterControl3.ParameterMonitor = this.ParameterMonitor;
            // 
            // btPhaseMarginDefault
            // 
            resources.ApplyResources(this.btPhaseMarginDefault, "btPhaseMarginDefault");
            this.btPhaseMarginDefault.Name = "btPhaseMarginDefault";
            this.btPhaseMarginDefault.UseVisualStyleBackColor = true;
            this.btPhaseMarginDefault.Click += new System.EventHandler(this.btPhaseMarginDefault_Click);
            // 
            // btPhaseMarginSmaller
            // 
            resources.ApplyResources(this.btPhaseMarginSmaller, "btPhaseMarginSmaller");
            this.btPhaseMarginSmaller.Name = "btPhaseMarginSmaller";
            this.btPhaseMarginSmaller.UseVisualStyleBackColor = true;
            this.btPhaseMarginSmaller.Click += new System.EventHandler(this.btPhaseMarginLarger_Click);
            // 
            // btPhaseMarginLarger
            // 
            resources.ApplyResources(this.btPhaseMarginLarger, "btPhaseMarginLarger");
            this.btPhaseMarginLarger.Name = "btPhaseMarginLarger";
            this.btPhaseMarginLarger.UseVisualStyleBackColor = true;
            this.btPhaseMarginLarger.Click += new System.EventHandler(this.btPhaseMarginSmaller_Click);
            // 
            // parameterControl2
            // 
            resources.ApplyResources(this.parameterControl2, "parameterControl2");
            this.parameterControl2.Name = "parameterControl2";
            this.parameterControl2.ParameterId = "C71:2";
            this.parameterControl2.ParameterMonitor = this.ParameterMonitor;
            // 
            // parameterControl1
            // 
            resources.ApplyResources(this.parameterControl1, "parameterControl1");
            this.parameterControl1.Name = "parameterControl1";
            this.parameterControl1.ParameterId = "C70:2";
            this.parameterControl1.ParameterMonitor = this.ParameterMonitor;
            // 
            // lblAcceleration
            // 
            resources.ApplyResources(this.lblAcceleration, "lblAcceleration");
            this.lblAcceleration.Name = "lblAcceleration";
            // 
            // lblSTime
            // 
            resources.ApplyResources(this.lblSTime, "lblSTime");
            this.lblSTime.Name = "lblSTime";
            // 
            // lblInertiaTotal
            // 
            resources.ApplyResources(this.lblInertiaTotal, "lblInertiaTotal");
            this.lblInertiaTotal.Name = "lblInertiaTotal";
            // 
            // lblPhaseMargin
            // 
            resources.ApplyResources(this.lblPhaseMargin, "lblPhaseMargin");
            this.lblPhaseMargin.Name = "lblPhaseMargin";
            // 
            // lblAccelerationResult
            // 
            resources.ApplyResources(this.lblAccelerationResult, "lblAccelerationResult");
            this.lblAccelerationResult.Name = "lblAccelerationResult";
            // 
            // lblSTimeResult
            // 
            resources.ApplyResources(this.lblSTimeResult, "lblSTimeResult");
            this.lblSTimeResult.Name = "lblSTimeResult";
            // 
            // lblInertiaTotalResult
            // 
            resources.ApplyResources(this.lblInertiaTotalResult, "lblInertiaTotalResult");
            this.lblInertiaTotalResult.Name = "lblInertiaTotalResult";
            // 
            // lblPhaseMarginResult
            // 
            resources.ApplyResources(this.lblPhaseMarginResult, "lblPhaseMarginResult");
            this.lblPhaseMarginResult.Name = "lblPhaseMarginResult";
            // 
            // lblResetTimeResult
            // 
            resources.ApplyResources(this.lblResetTimeResult, "lblResetTimeResult");
            this.lblResetTimeResult.Name = "lblResetTimeResult";
            // 
            // lblGainResult
            // 
            resources.ApplyResources(this.lblGainResult, "lblGainResult");
            this.lblGainResult.Name = "lblGainResult";
            // 
            // lblGain
            // 
            resources.ApplyResources(this.lblGain, "lblGain");
            this.lblGain.Name = "lblGain";
            // 
            // ResultsControl8400
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpResults);
            this.Name = "ResultsControl8400";
            this.grpResults.ResumeLayout(false);
            this.grpResults.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void uebernehmen_Click(object sender, EventArgs e)
        {
            // lab_vp value.
            string tmp = lblGainResult.Text;
            int index;
            string str;

            // vp value
            double vp = Convert.ToDouble(tmp);

            // lab_tn value. we need to cut the string.
            tmp = lblResetTimeResult.Text;
            // The reset time is written in milliseconds as displayed. For example, "12.346 ms" is
            // passed as 12.346.
            index = tmp.IndexOf(" ", 1);
            str = tmp.Substring(0, index);

            // tn value
            double tn = Convert.ToDouble(str);

            bool ret = Manager.SetSpeedCtrlParam(vp, tn);

        }

        private void uebernehmen_J_Click(object sender, EventArgs e)
        {
            // lab_j value we need to cut the string.
            string tmp = lblInertiaTotalResult.Text;
            // Only the number in front of the first space after index 0 is used. The unit text is
            // dropped.
            int index = tmp.IndexOf(" ", 1);
            string str = tmp.Substring(0, index);

            double j = Convert.ToDouble(str);

            bool ret = Manager.SetJParam(j);

        }

        private void btCrossOverFreqDefault_Click(object sender, EventArgs e)
        {
            if (PrbsData != null)
            {
                // Resetting only the crossover frequency keeps the current phase margin in the
                // recalculation.
                CurrentCrossOverFreq = 30;

                UpdatePrbsResults(PrbsData, CurrentPhaseMargin, CurrentCrossOverFreq);
            }
        }

        private void btCrossOverFreqLarger_Click(object sender, EventArgs e)
        {
            if (PrbsData != null)
            {
                // The step is 1 Hz. The value is clamped at 1, which keeps the crossover frequency
                // positive.
                CurrentCrossOverFreq -= 1;
                if (CurrentCrossOverFreq <= 1)
                {
                    CurrentCrossOverFreq = 1;
                }

                UpdatePrbsResults(PrbsData, CurrentPhaseMargin, CurrentCrossOverFreq);
            }
        }

        private void btCrossOverFreqLower_Click(object sender, EventArgs e)
        {
            if (PrbsData != null)
            {
                // The step is 1 Hz. The value is clamped at 100.
                CurrentCrossOverFreq += 1;
                if (CurrentCrossOverFreq >= 100)
                {
                    CurrentCrossOverFreq = 100;
                }

                UpdatePrbsResults(PrbsData, CurrentPhaseMargin, CurrentCrossOverFreq);
            }
        }

        public void SetICtrlData(AnalysisResultCurrentCtrl data)
        {
            UpdateICtrlResults(data);
        }

        /// <summary>
        /// Update the calculated current controller results.
        /// </summary>
        /// <param name="data"></param>
        private void UpdateICtrlResults(AnalysisResultCurrentCtrl data)
        {
            // Two decimals with a unit suffix. For example, 1.2345 is shown as "1.23 V/A", and
            // uebernehmen_i_Click strips the suffix again.
            lblIGainResult.Text = (System.Math.Round(data.Vp, 2)).ToString() + " V/A";
            // data.Tn is shown as ms with no scaling, unlike the speed controller's Tn, which is
            // multiplied by 1000.
            lblIResetTimeResult.Text = (System.Math.Round((data.Tn), 2)).ToString() + " ms";

            lblIGainResult.Visible = true;
            lblIResetTimeResult.Visible = true;

            // The current controller values can only be written after a result has been displayed
            // here.
            uebernehmen_i.Enabled = true;
        }

        private void uebernehmen_i_Click(object sender, EventArgs e)
        {
            // lab_vp value. we need to cut the string.
            string tmp = lblIGainResult.Text;
            // Only the number in front of " V/A" is used. For example, "1.23 V/A" gives 1.23.
            int index = tmp.IndexOf(" ", 1);
            string stringVal = tmp.Substring(0, index);

            // vp value
            double vp = Convert.ToDouble(stringVal);

            // lab_tn value. we need to cut the string.
            tmp = lblIResetTimeResult.Text;
            // Only the number in front of " ms" is used. It is passed on in the unit shown.
            index = tmp.IndexOf(" ", 1);
            stringVal = tmp.Substring(0, index);

            // tn value
            double tn = Convert.ToDouble(stringVal);

            Manager.SetICtrlParam(vp, tn);
        }
    }
}
