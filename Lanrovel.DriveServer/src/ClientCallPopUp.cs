/*
 * A popup that shows one client certificate and lets the user trust it. On Load, the name,
 * organization, validity dates and thumbprint are assembled as RTF into a read-only rich text box.
 * Trust adds the certificate to the Trusted store and removes it from the Rejected store, under a
 * lock on the pending-certificates collection. It then drops the certificate from the pending set.
 * Both buttons report their outcome through PopUpClosed before closing, and focus starts on
 * Cancel.
 */
#region Using Directives

using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Lanrovel.DriveServer.Resources;
using Lanrovel.Engineering;
using System.ComponentModel;
using System.Globalization;

#endregion

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// Popup that shows a client certificate and lets the user trust it.
    /// </summary>
    public class ClientCallPopUp : Form
    {
        #region Member Variables

        private IContainer components;
        private Panel panelText;
        private Panel panelButtons;
        private Button buttonCancel;
        private Button buttonTrust;
        private RichTextBox richTextBoxInfo;
        private Label labelInfo;
        /// <summary>
        /// The certificate given to the constructor; Load formats it and Trust moves it between
        /// stores.
        /// </summary>
        private X509Certificate2 Display
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Raised with DialogResult.OK after Trust and DialogResult.Cancel after Cancel; Trust's
        /// early returns skip it.
        /// </summary>
        public event PopUpClosedEventHandler PopUpClosed;
        
        public ClientCallPopUp(X509Certificate2 cert)
        {
            InitializeComponent();
            this.Display = cert;
        }

        private void ClientCallPopUpLoad(object sender, EventArgs e)
        {
            this.Text = Texts.Main_Title;

            StringBuilder certInfo = new StringBuilder();
            // Built as raw RTF so the name can be bold and the rest bulleted; the certificate
            // name and organization are escaped so their characters show as plain text.
            certInfo.Append(@"{\rtf1\ansi ");
            // \b and \b0 turn bold on and off around the certificate name.
            certInfo.AppendFormat(CultureSettings.RegionalSettings, @"\b {0}\b0", EscapeRtf(StoreManagement.GetCertificateInfo(CertificateInfoType.Name, Display)));

            string org = StoreManagement.GetCertificateInfo(CertificateInfoType.Organization, Display);

            // No organization line is written when it is null or empty.
            if (!string.IsNullOrEmpty(org))
            {
                certInfo.Append(@" \line ");
                certInfo.AppendFormat(CultureSettings.RegionalSettings, @" \bullet  {0}: {1}", Texts.CertInfo_Organization, EscapeRtf(org));
            }


            // Each remaining field starts on a new line with a bullet, as "label: value".
            certInfo.Append(@" \line ");
            certInfo.AppendFormat(CultureSettings.RegionalSettings, @" \bullet  {0}: {1}", Texts.CertInfo_NotBefore, StoreManagement.GetCertificateInfo(CertificateInfoType.NotBefore, Display));
            certInfo.Append(@" \line ");
            certInfo.AppendFormat(CultureSettings.RegionalSettings, @" \bullet  {0}: {1}", Texts.CertInfo_NotAfter, StoreManagement.GetCertificateInfo(CertificateInfoType.NotAfter, Display));
            certInfo.Append(@" \line ");
            certInfo.AppendFormat(CultureSettings.RegionalSettings, @" \bullet  {0}: {1}", Texts.CertInfo_Thumbprint, StoreManagement.GetCertificateInfo(CertificateInfoType.Thumbprint, Display));
            // Closes the group opened by {\rtf1 at the start.
            certInfo.Append("}");

            this.richTextBoxInfo.Rtf = certInfo.ToString();
        }

        private void ButtonTrustClick(object sender, EventArgs e)
        {
            // Trusting the server's own certificate does nothing: no event is raised and the form
            // stays open.
            if (StoreManagement.IsOwnCertificate(this.Display))
            {
                return;
            }

            // Re-checks inside the lock whether the certificate is still pending, so a decision
            // made elsewhere in the meantime turns this into a no-op.
            lock (StoreManagement.CertificatesToDecide)
            {
                if (!StoreManagement.CertificatesToDecideExists(this.Display))
                {
                    return;
                }

                // && short-circuits: if adding to Trusted fails, Rejected is not touched. The
                // certificate leaves the pending set only when both steps succeed.
                if (StoreManagement.AddCertificateToStore(StoreType.Trusted, this.Display) && StoreManagement.RemoveCertificateFromStore(StoreType.Rejected, this.Display))
                {
                    StoreManagement.RemoveCertificatesToDecide(this.Display);
                }
            }

            if (this.PopUpClosed != null)
            {
                this.PopUpClosed(DialogResult.OK);
            }

            this.Close();
        }

        private void ButtonCancelClick(object sender, EventArgs e)
        {
            if (this.PopUpClosed != null)
            {
                this.PopUpClosed(DialogResult.Cancel);
            }

            this.Close();
        }

        private void ClientCallPopUpShown(object sender, EventArgs e)
        {
            // Focus starts on Cancel, so an Enter press on a fresh popup does not trust the
            // certificate.
            this.buttonCancel.Focus();
        }

        private static string EscapeRtf(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    escaped.Append('\\').Append(c);
                }
                else if (c < 0x20 || c > 0x7E)
                {
                    escaped.AppendFormat(CultureInfo.InvariantCulture, @"\u{0}?", (int)(short)c);
                }
                else
                {
                    escaped.Append(c);
                }
            }

            return escaped.ToString();
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Should the resources disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientCallPopUp));
            this.panelText = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.richTextBoxInfo = new System.Windows.Forms.RichTextBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonTrust = new System.Windows.Forms.Button();
            this.panelText.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelText
            // 
            resources.ApplyResources(this.panelText, "panelText");
            this.panelText.Controls.Add(this.labelInfo);
            this.panelText.Controls.Add(this.richTextBoxInfo);
            this.panelText.Name = "panelText";
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.Name = "labelInfo";
            // 
            // richTextBoxInfo
            // 
            resources.ApplyResources(this.richTextBoxInfo, "richTextBoxInfo");
            this.richTextBoxInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxInfo.DetectUrls = false;
            this.richTextBoxInfo.Name = "richTextBoxInfo";
            this.richTextBoxInfo.ReadOnly = true;
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonTrust);
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
            // 
            // buttonTrust
            // 
            resources.ApplyResources(this.buttonTrust, "buttonTrust");
            this.buttonTrust.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonTrust.Name = "buttonTrust";
            this.buttonTrust.UseVisualStyleBackColor = true;
            this.buttonTrust.Click += new System.EventHandler(this.ButtonTrustClick);
            // 
            // ClientCallPopUp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClientCallPopUp";
            this.Load += new System.EventHandler(this.ClientCallPopUpLoad);
            this.Shown += new System.EventHandler(this.ClientCallPopUpShown);
            this.panelText.ResumeLayout(false);
            this.panelText.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
