/*
 * A fixed-size dialog that shows the server's endpoint URL, the server's own certificate (friendly
 * name, expiry date, folder) and a child control for client certificates. The constructor reads
 * these values once from the static CertificateHandlingBase properties and from StoreManagement.
 * After that, only the child control is refreshed, through UpdateCertificateManagement. Load and
 * FormClosed set and clear the shared CertHandlingFormStarted flag, and the auto-popup checkbox
 * writes straight to CertificateHandlingBase.UseAutoPopUp. Two buttons hand out the own
 * certificate file: one copies it into a chosen folder, the other places it on the clipboard.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Lanrovel.DriveServer.Properties;
using Lanrovel.DriveServer.Resources;
using Lanrovel.Engineering;
using Microsoft.WindowsAPICodePack.Dialogs;
using Opc.Ua;
using Lanrovel.Services.Configuration;
using Lanrovel.Services.HelpManager;

#endregion

namespace Lanrovel.DriveServer
{
    /// <summary>
    /// This class is a surface for OPC certificates handling.
    /// </summary>
    public class CertificateHandling : Form
    {
        #region Member Variables

        private Label labelCertStorePath;
        private IContainer components;
        private Button btCancel;
        private TextBox textBoxCertStorePath;
        private Label labelEndpointUrl;
        private TextBox textBoxEndPointUrl;
        /// <summary>
        /// Lists the client certificates; after construction, UpdateCertificateManagement is this
        /// form's only way to refresh it.
        /// </summary>
        private ClientCertificatesControl clientCertificatesControl1;
        private CheckBox checkBoxAutoPopUp;
        private Label labelServerManagement;
        private Label labelClientCertManagement;
        private Label labelOwnCert;
        private TextBox textBoxOwnCertValidEnd;
        private TextBox textBoxOwnCertName;
        private Label labelValidTil;
        private PictureBox pictureBoxCertInfo;
        /// <summary>
        /// Created on the components container, so Dispose releases it; it carries the info icon
        /// text and the hints of both copy buttons.
        /// </summary>
        private ToolTip toolTipOwnCertInfo;
        private Button buttonCopyClipboard;
        private Button buttonCopyTo;

        #endregion
        /// <summary>
        /// Constructor of the CertificateHandling dialog.
        /// </summary>
        public CertificateHandling()
        {
            InitializeComponent();
            // Title is composed as "{0} - {1}", the main title followed by the dialog's own
            // caption.
            this.Text = string.Format(CultureSettings.RegionalSettings, "{0} - {1}", Texts.Main_Title, Properties.Resources.Program_Program_Endpoint_Url___Certificates);
            this.textBoxEndPointUrl.Text = CertificateHandlingBase.EndpointUrl;

            X509Certificate2 ownCert = StoreManagement.OwnCertificate;

            // With no own certificate, the name and expiry boxes keep whatever the designer
            // resources put there.
            if (ownCert != null)
            {
                this.textBoxOwnCertName.Text = ownCert.FriendlyName;
                this.textBoxOwnCertValidEnd.Text = StoreManagement.GetCertificateInfo(CertificateInfoType.NotAfter, ownCert);
            }

            // Like the own certificate, the certificate file is checked for null here, as the
            // copy handlers do.
            FileInfo ownCertFile = StoreManagement.OwnCertificateFile;

            if (ownCertFile != null)
            {
                // Only the folder is shown; the copy handlers re-read OwnCertificateFile to get
                // the full path and file name.
                this.textBoxCertStorePath.Text = ownCertFile.DirectoryName;
            }

            // The tooltip text comes from ownCert even when it is null, so the icon gets a tooltip
            // in every case.
            this.toolTipOwnCertInfo.SetToolTip(this.pictureBoxCertInfo, ClientCertificatesControl.GetPopUpInfoText(ownCert));
            // Setting Checked raises CheckBoxAutoPopUpCheckedChanged when the value differs, which
            // writes the same value back to UseAutoPopUp.
            checkBoxAutoPopUp.Checked = CertificateHandlingBase.UseAutoPopUp;
        }

        /// <summary>
        /// Passes straight through to Form.Text; being sealed, the assignment in the constructor
        /// always reaches this implementation.
        /// </summary>
        public sealed override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Update the view
        /// </summary>
        public void UpdateCertificateManagement()
        {
            // Delegates to the embedded control; the endpoint and own-certificate fields are not
            // re-read here.
            this.clientCertificatesControl1.UpdateDisplay();
        }

        #region Private Methods

        private void BtCancelClick(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which clears CertHandlingFormStarted.
            this.Close();
        }
        #endregion

        private void ButtonCopyToClick(object sender, EventArgs e)
        {
            FileInfo ownCertFile = StoreManagement.OwnCertificateFile;

            if (ownCertFile != null)
            {
                // Folder picker starting in the certificate's own folder, so the user moves from
                // there to the destination.
                CommonOpenFileDialog dialog = new CommonOpenFileDialog { IsFolderPicker = true };
                dialog.InitialDirectory = ownCertFile.DirectoryName;
                dialog.Title = Properties.Resources.CertificateHandling_ButtonCopyOwnCertificateClick_Please_select_destination_folder_for_the_certificate_file;

                if (dialog.ShowDialog(this.Handle) == CommonFileDialogResult.Ok)
                {
                    try
                    {
                        // The target keeps the source file name, and this File.Copy overload does
                        // not overwrite: picking the certificate's own folder, or any folder
                        // already holding that name, throws and lands in the catch.
                        File.Copy(ownCertFile.FullName, Path.Combine(dialog.FileName, ownCertFile.Name));
                    }
                    catch (System.Exception)
                    {
                        // Every failure (existing file, access denied, bad path) produces the same
                        // error box, and nothing is rethrown.
                        MessageBox.Show(Properties.Resources.CertificateHandling_ButtonCopyOwnCertificateClick_Certificate_could_not_be_copied, Texts.Main_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void ButtonCopyClipboardClick(object sender, EventArgs e)
        {
            FileInfo ownCertFile = StoreManagement.OwnCertificateFile;

            if (ownCertFile != null)
            {
                // Puts a file-drop list with the one full path on the clipboard, so a file
                // manager's paste copies the file itself.
                Clipboard.SetDataObject(new DataObject(DataFormats.FileDrop, new string[] { ownCertFile.FullName }));
            }
        }

        private void CertificateHandlingFormClosed(object sender, FormClosedEventArgs e)
        {
            CertificateHandlingBase.CertHandlingFormStarted = false;
        }

        private void CertificateHandlingLoad(object sender, EventArgs e)
        {
            // Set on Load and cleared on FormClosed, so the static flag is true only while this
            // dialog is open.
            CertificateHandlingBase.CertHandlingFormStarted = true;
        }

        private void CheckBoxAutoPopUpCheckedChanged(object sender, EventArgs e)
        {
            CertificateHandlingBase.UseAutoPopUp = checkBoxAutoPopUp.Checked;
        }

        private void CertificateHandlingHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Assumed handled up front; each early exit below resets it so the request stays
            // unhandled and keeps its default processing.
            hlpevent.Handled = true;

            IHelpChmFiles service = SystemManager.GetService<IHelpChmFiles>();

            if (service == null)
            {
                hlpevent.Handled = false;
                return;
            }

            // Selects which product help the service looks for; ProductHelpFileExists is checked
            // after this call.
            service.SetProductNameForHelp(@"Lanrovel_OPC_UA-Server");

            if (!service.ProductHelpFileExists())
            {
                hlpevent.Handled = false;
                return;
            }

            service.ShowProductHelp();
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Dispose resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases that too.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateHandling));
            this.btCancel = new System.Windows.Forms.Button();
            this.labelServerManagement = new System.Windows.Forms.Label();
            this.labelClientCertManagement = new System.Windows.Forms.Label();
            this.toolTipOwnCertInfo = new System.Windows.Forms.ToolTip(this.components);
            this.buttonCopyClipboard = new System.Windows.Forms.Button();
            this.pictureBoxCertInfo = new System.Windows.Forms.PictureBox();
            this.labelCertStorePath = new System.Windows.Forms.Label();
            this.textBoxOwnCertValidEnd = new System.Windows.Forms.TextBox();
            this.textBoxCertStorePath = new System.Windows.Forms.TextBox();
            this.textBoxOwnCertName = new System.Windows.Forms.TextBox();
            this.labelOwnCert = new System.Windows.Forms.Label();
            this.labelValidTil = new System.Windows.Forms.Label();
            this.textBoxEndPointUrl = new System.Windows.Forms.TextBox();
            this.labelEndpointUrl = new System.Windows.Forms.Label();
            this.checkBoxAutoPopUp = new System.Windows.Forms.CheckBox();
            this.clientCertificatesControl1 = new Lanrovel.DriveServer.ClientCertificatesControl();
            this.buttonCopyTo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCertInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.BtCancelClick);
            // 
            // labelServerManagement
            // 
            resources.ApplyResources(this.labelServerManagement, "labelServerManagement");
            this.labelServerManagement.Name = "labelServerManagement";
            // 
            // labelClientCertManagement
            // 
            resources.ApplyResources(this.labelClientCertManagement, "labelClientCertManagement");
            this.labelClientCertManagement.Name = "labelClientCertManagement";
            // 
            // buttonCopyClipboard
            // 
            resources.ApplyResources(this.buttonCopyClipboard, "buttonCopyClipboard");
            this.buttonCopyClipboard.Name = "buttonCopyClipboard";
            this.toolTipOwnCertInfo.SetToolTip(this.buttonCopyClipboard, resources.GetString("buttonCopyClipboard.ToolTip"));
            this.buttonCopyClipboard.UseVisualStyleBackColor = true;
            this.buttonCopyClipboard.Click += new System.EventHandler(this.ButtonCopyClipboardClick);
            // 
            // pictureBoxCertInfo
            // 
            this.pictureBoxCertInfo.Image = global::Lanrovel.DriveServer.Properties.Resources.Information;
            resources.ApplyResources(this.pictureBoxCertInfo, "pictureBoxCertInfo");
            this.pictureBoxCertInfo.Name = "pictureBoxCertInfo";
            this.pictureBoxCertInfo.TabStop = false;
            // 
            // labelCertStorePath
            // 
            resources.ApplyResources(this.labelCertStorePath, "labelCertStorePath");
            this.labelCertStorePath.Name = "labelCertStorePath";
            // 
            // textBoxOwnCertValidEnd
            // 
            resources.ApplyResources(this.textBoxOwnCertValidEnd, "textBoxOwnCertValidEnd");
            this.textBoxOwnCertValidEnd.Name = "textBoxOwnCertValidEnd";
            this.textBoxOwnCertValidEnd.ReadOnly = true;
            // 
            // textBoxCertStorePath
            // 
            resources.ApplyResources(this.textBoxCertStorePath, "textBoxCertStorePath");
            this.textBoxCertStorePath.Name = "textBoxCertStorePath";
            this.textBoxCertStorePath.ReadOnly = true;
            // 
            // textBoxOwnCertName
            // 
            resources.ApplyResources(this.textBoxOwnCertName, "textBoxOwnCertName");
            this.textBoxOwnCertName.Name = "textBoxOwnCertName";
            this.textBoxOwnCertName.ReadOnly = true;
            // 
            // labelOwnCert
            // 
            resources.ApplyResources(this.labelOwnCert, "labelOwnCert");
            this.labelOwnCert.Name = "labelOwnCert";
            // 
            // labelValidTil
            // 
            resources.ApplyResources(this.labelValidTil, "labelValidTil");
            this.labelValidTil.Name = "labelValidTil";
            // 
            // textBoxEndPointUrl
            // 
            resources.ApplyResources(this.textBoxEndPointUrl, "textBoxEndPointUrl");
            this.textBoxEndPointUrl.Name = "textBoxEndPointUrl";
            this.textBoxEndPointUrl.ReadOnly = true;
            // 
            // labelEndpointUrl
            // 
            resources.ApplyResources(this.labelEndpointUrl, "labelEndpointUrl");
            this.labelEndpointUrl.Name = "labelEndpointUrl";
            // 
            // checkBoxAutoPopUp
            // 
            resources.ApplyResources(this.checkBoxAutoPopUp, "checkBoxAutoPopUp");
            this.checkBoxAutoPopUp.Name = "checkBoxAutoPopUp";
            this.checkBoxAutoPopUp.UseVisualStyleBackColor = true;
            this.checkBoxAutoPopUp.CheckedChanged += new System.EventHandler(this.CheckBoxAutoPopUpCheckedChanged);
            // 
            // clientCertificatesControl1
            // 
            resources.ApplyResources(this.clientCertificatesControl1, "clientCertificatesControl1");
            this.clientCertificatesControl1.Name = "clientCertificatesControl1";
            // 
            // buttonCopyTo
            // 
            resources.ApplyResources(this.buttonCopyTo, "buttonCopyTo");
            this.buttonCopyTo.Name = "buttonCopyTo";
            this.toolTipOwnCertInfo.SetToolTip(this.buttonCopyTo, resources.GetString("buttonCopyTo.ToolTip"));
            this.buttonCopyTo.UseVisualStyleBackColor = true;
            this.buttonCopyTo.Click += new System.EventHandler(this.ButtonCopyToClick);
            // 
            // CertificateHandling
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btCancel;
            this.Controls.Add(this.buttonCopyTo);
            this.Controls.Add(this.buttonCopyClipboard);
            this.Controls.Add(this.labelCertStorePath);
            this.Controls.Add(this.textBoxCertStorePath);
            this.Controls.Add(this.pictureBoxCertInfo);
            this.Controls.Add(this.checkBoxAutoPopUp);
            this.Controls.Add(this.textBoxEndPointUrl);
            this.Controls.Add(this.textBoxOwnCertValidEnd);
            this.Controls.Add(this.labelEndpointUrl);
            this.Controls.Add(this.textBoxOwnCertName);
            this.Controls.Add(this.labelOwnCert);
            this.Controls.Add(this.labelClientCertManagement);
            this.Controls.Add(this.labelValidTil);
            this.Controls.Add(this.labelServerManagement);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.clientCertificatesControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertificateHandling";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CertificateHandlingFormClosed);
            this.Load += new System.EventHandler(this.CertificateHandlingLoad);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CertificateHandlingHelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCertInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
