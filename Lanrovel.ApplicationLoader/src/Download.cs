/*
 * Hosts the download step of a wizard: showing the page starts a transfer in a DownloadControl,
 * and leaving it either keeps the transferred data or stops the transfer. When the page is shown,
 * Back is offered and Next is hidden while the control works. Going back to the start, cancelling
 * or finishing asks the control to abort. Only if the abort returns true are the existing
 * temporary folders of every ApplicationData entry deleted. Cancel and Finish then exit the
 * application, while going back to the start sets DeviceListForceReset instead.
 */
using Lanrovel.ApplicationLoader.Resources;
using Lanrovel.Gui.Wizard;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanrovel.Model.Device;
using Lanrovel.Engineering;

namespace Lanrovel.ApplicationLoader
{
    /// <summary>
    /// Wizard page <see cref="Download"/> presents the download process.
    /// </summary>
    class Download : IDefaultWizardEntry, IMyWizardEntry, IDisposable
    {
        /// <summary>
        /// Created in the constructor and set to null by Dispose.
        /// </summary>
        private DownloadControl wizardControl;

        /// <inheritdoc/>
        public string NavigationText { get { return this.navigationText; }}
        private readonly string navigationText = Texts.Wizard_Page_Download;

        /// <inheritdoc/>
        /// <summary>
        /// Initializes the wizard page <see cref="Download"/>.
        /// For this, <see cref="DownloadControl"/> is created.
        /// </summary>
        public Download()
        {
            // The control gets a reference to this page.
            this.wizardControl = new DownloadControl(this);
        }

        /// <inheritdoc/>
        public Control WizardControl { get { return this.wizardControl; } }

        /// <inheritdoc/>
        public void BeforeShow()
        {
        }

        /// <inheritdoc/>
        public void AfterShow()
        {
            // Next stays hidden so the user cannot move on while the transfer runs. Back stays
            // available, and leaving that way goes through BeforeHide's abort path.
            this.ShowBackButton = true;
            this.ShowNextButton = false;

            // The transfer starts here, after the page is visible, not in BeforeShow.
            this.wizardControl.StartTransfer();

        }

        /// <inheritdoc/>
        public void BeforeHide()
        {
            // ToStart picks the path: true stops the transfer and discards it, false keeps its
            // result.
            if(this.ToStart)
            {
                // If Abort returns false, no folders are deleted and DeviceListForceReset is left
                // unchanged.
                if (this.wizardControl.Abort()) 
                {
                    this.DeviceListForceReset = true;
                    foreach (var xapplicationDataFile in ApplicationData.Content)
                    {
                        // An entry may have no temporary folder, or one already removed, so both
                        // cases are skipped.
                        if(xapplicationDataFile.TemporaryFolder != null && xapplicationDataFile.TemporaryFolder.Exists)
                        {
                            xapplicationDataFile.TemporaryFolder.Delete();
                        }
                    }
                }
            }
            else
            {
                // Leaving forward keeps the downloaded data instead of aborting it.
                this.wizardControl.PersistDataByNext();
            }
        }

        /// <inheritdoc/>
        public void AfterHide()
        {
        }

        /// <inheritdoc/>
        public void Cancel()
        {
            // If Abort returns false, the application keeps running and nothing is deleted.
            if(this.wizardControl.Abort())
            {
                foreach (var xapplicationDataFile in ApplicationData.Content)
                {
                    if (xapplicationDataFile.TemporaryFolder != null && xapplicationDataFile.TemporaryFolder.Exists)
                    {
                        xapplicationDataFile.TemporaryFolder.Delete();
                    }
                }

                // The folders are deleted before exiting because the exit ends this path.
                System.Windows.Forms.Application.Exit();
            }

        }

        /// <inheritdoc/>
        public void Finish()
        {
            // Finish takes the same abort, cleanup and exit path as Cancel.
            if (this.wizardControl.Abort())
            {
                foreach (var xapplicationDataFile in ApplicationData.Content)
                {
                    if (xapplicationDataFile.TemporaryFolder != null && xapplicationDataFile.TemporaryFolder.Exists)
                    {
                        xapplicationDataFile.TemporaryFolder.Delete();
                    }
                }

                System.Windows.Forms.Application.Exit();
            }
        }

        /// <inheritdoc/>
        public bool ShowBackButton { get; set; }

        /// <inheritdoc/>
        public bool ShowNextButton { get; set; }


        /// <inheritdoc/>
        public bool ShowBackToStartButton { get; set; }

        /// <inheritdoc/>
        public bool ToStart { get; set; }

        public bool Next { get; set; }

        /// <inheritdoc/>
        public Lanrovel.Model.ApplicationData.IApplicationDataSet ApplicationData { get; set; }

        /// <inheritdoc/>
        public Lanrovel.Engineering.IReadOnlyCollection<Model.Communication.IConnection> Connection { get; set; }

        /// <inheritdoc/>
        public IDevice Device { get; set; }

        /// <inheritdoc/>
        public bool ConnectionControlIsInitialized { get; set; }

        /// <inheritdoc/>
        public Lanrovel.Model.LforceFilesTransfer.NonBusServerCommunication UseNonBusServerCommunication  { get; set; }

        /// <inheritdoc/>
        public string FtpUser { get; set; }
        /// <inheritdoc/>
        public string FtpPassword { get; set; }
        /// <inheritdoc/>
        public bool DeviceListForceReset { get; set; }

        /// <inheritdoc/>
        public int? IntrenalNavigationIndex { get; set; }

        /// <inheritdoc/>
        public void InitWizard()
        {
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // The null check makes repeat calls do nothing once the control has been disposed.
            if (this.wizardControl != null)
            {
                this.wizardControl.Dispose();
                this.wizardControl = null;
            }
        }
    }
}
