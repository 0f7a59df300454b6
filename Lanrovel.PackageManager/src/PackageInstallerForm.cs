/*
 * Shows a dialog that offers downloadable packages and installable engineering tools, and installs
 * the packages the user picks. Initialize checks that no engineering tool is running, may reset
 * the download server address, connects, and can load the package list before the form is shown;
 * TearDown undoes those steps. If nothing was preloaded, the Load handler runs the same load on a
 * BackgroundWorker and shows the result in RunWorkerCompleted. Internal packages found during
 * either load are downloaded and installed at once, one by one, and only the remaining packages
 * are offered for selection. A second tab lists tools from the tools hint manager with links, and
 * tab icons and the stored checksum depend on which tabs the user has visited.
 */
using Lanrovel.Engineering;
using Lanrovel.Engineering.CommonResources;
using Lanrovel.Engineering.OEMManagement;
using Lanrovel.Engineering.Settings.Contracts;
using Lanrovel.GuiToolbox;
using Lanrovel.Model.Packages;
using Lanrovel.PackageManager.Commands;
using Lanrovel.PackageManager.Properties;
using Lanrovel.PackageManager.Utilities;
using Lanrovel.PackageManager.Utilities.Gui;
using Lanrovel.Services.Packages;
using Unity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Lanrovel.PackageManager
{
    public class PackageInstallerForm : Form
    {
        /// <summary>
        /// Set only by the bool constructor. The parameterless constructor leaves it false, so
        /// buttonInstall_Click then records the selection without installing anything.
        /// </summary>
        private readonly bool isMainForm;
        /// <summary>
        /// Null until a load got a dictionary with installable packages. A non-null value makes the
        /// Load handler skip the background load and makes TearDown reset the hash.
        /// </summary>
        private IPackageRepositoryDictionary serverDictionary;
        /// <summary>
        /// The installable packages minus the internal ones, which are installed during the load.
        /// This is what the tree view offers.
        /// </summary>
        private Lanrovel.Engineering.IReadOnlyCollection<IPackageManifest> serverPackages;
        private System.IO.FileInfo viewFile;
        /// <summary>
        /// Non-null only when Initialize replaced the server address, so TearDown restores the
        /// address only in that case.
        /// </summary>
        private string backupServerAddress;
        private LoadContentResult loadContentResult;
        /// <summary>
        /// Written only by the worker. RunWorkerCompleted checks it first and closes the form.
        /// </summary>
        private bool loadingCancelled;
        /// <summary>
        /// Set from Initialize's renameCloseButton argument, and it decides whether
        /// buttonCancel_Click calls Close.
        /// </summary>
        private bool updateMode;
        /// <summary>
        /// Static, so every instance shares the same list. ChangeTabIcon replaces it on each load
        /// and FormClosing disposes it.
        /// </summary>
        private static ImageList tabPageIconList;
        
        private readonly ITracing tracing;
        private IModuleRepository moduleRepository;
        private IPackageManager packageManager;
        private IToolsHintManager toolsHintManager;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private Lanrovel.PackageManager.Utilities.Gui.TreeViewPackageDictionary treeViewDownloadedPackages;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonInstall;
        private System.Windows.Forms.Label labelSelectedSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelServerAddress;
        private System.Windows.Forms.StatusStrip statusStrip;
        private GuiToolbox.ToolStripLabelledProgressBar toolStripLabelledProgressBar;
        private System.ComponentModel.BackgroundWorker backgroundWorkerLoadContent;
        private System.Windows.Forms.TextBox textBoxNoPackages;
        private System.Windows.Forms.TabControl packageManagerUpdateTabControl;
        private System.Windows.Forms.TabPage tab_LanrovelInstallablePackages;
        private System.Windows.Forms.TabPage tab_LanrovelInstallableTools;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridView installableToolsGrid;

        /// <summary>
        /// Static and filled by UpdateInstallableGrid. Grid rows are added in this list's order,
        /// and the click handler uses the row index to pick an entry from it.
        /// </summary>
        private static IList<LanrovelToolHintsTool> InstallableList { get; set; } 
        private System.Windows.Forms.ImageList packageManagerImageList;
        private System.Windows.Forms.TextBox textBoxNoTools;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_EngineeringTool;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_Version;
        private System.Windows.Forms.DataGridViewLinkColumn col_Link;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;


        private static ImageList TabPageIconList
        {
            get
            {
                return tabPageIconList;
            }
            set
            {
                tabPageIconList = value;
            }
        }


        /// <summary>
        /// Created unsignaled, so each wait in InstallPackages blocks until a completion calls Set.
        /// Because it is an auto-reset event, it returns to unsignaled after releasing one wait, so
        /// every package needs its own signal.
        /// </summary>
        private readonly System.Threading.AutoResetEvent autoResetEvent = new System.Threading.AutoResetEvent(false);

        public PackageInstallerForm()
        {
            // Tracing comes first because the environment setup below may need to trace an
            // exception.
            tracing = SystemManager.GetTracing(this);

            // The environment is set up only once per process. A settings error is traced, and the
            // form is still built.
            if (!PackageUtilities.IsInitialized)
            {
                string currentExecutablePath = System.Windows.Forms.Application.ExecutablePath;

                try
                {
                    PackageUtilities.InitializeEnvironment(
                        new System.IO.FileInfo(currentExecutablePath),
                        this);
                }
                catch (CustomSettingsException ex)
                {
                    tracing.Exception(ex);
                }
            }
            // ReadResourceString needs the controls created here, so it must come after
            // InitializeComponent.
            InitializeComponent();
            // It runs before the OEM tab removal below, because it writes to TabPages[1], which
            // exists only until then.
            ReadResourceString();
            // With OEM settings, the tools tab is removed, leaving only the packages tab at index
            // 0.
            if (OEMSettings.HasOEMSettings)
            {
                packageManagerUpdateTabControl.TabPages.RemoveAt(1);
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor, so all of the setup above runs before the flag
        /// is stored.
        /// </summary>
        public PackageInstallerForm(bool isMainForm)
            : this()
        {
            this.isMainForm = isMainForm;
        }

        /// <summary>
        /// Each service property asks the container to inject services the first time it is read
        /// while still null, so it also works when the form was created without Unity.
        /// </summary>
        [Dependency]
        public IModuleRepository ModuleRepository
        {
            get
            {
                if (moduleRepository == null)
                {
                    SystemManager.InjectServices(this);
                }

                return moduleRepository;
            }
            set
            {
                moduleRepository = value;
            }
        }

        /// <summary>
        /// Filled lazily in the same way as ModuleRepository. InstallInternalPackages reads it to
        /// sort out internal packages.
        /// </summary>
        [Dependency]
        public IPackageManager PackageManager
        {
            get
            {
                if (packageManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return packageManager;
            }
            set
            {
                packageManager = value;
            }
        }

        /// <summary>
        /// Filled lazily in the same way. Reading this property also fills the backing field, which
        /// SaveClientChecksum then uses directly.
        /// </summary>
        [Dependency]
        public IToolsHintManager ToolsHintManager
        {
            get
            {
                if (toolsHintManager == null)
                {
                    SystemManager.InjectServices(this);
                }

                return toolsHintManager;
            }
            set
            {
                toolsHintManager = value;
            }
        }

        /// <summary>
        /// Set only in buttonInstall_Click, so it stays null when the form closes in any other way.
        /// </summary>
        internal InstallSelection InstallSelection { get; private set; }

        /// <summary>
        /// For example, 5 installable packages of which 2 are internal leave 3 here, giving true.
        /// If all 5 are internal, the count is 0 and this is false.
        /// </summary>
        public bool NewPackagesAvailable
        {
            get
            {
                return serverPackages != null && serverPackages.Count > 0;
            }
        }

        /// <summary>
        /// This is static, so it is shared by all instances. The tab handler reads it to decide
        /// whether the progress bar stays visible.
        /// </summary>
        public static bool IsProgressBarStopped { get; set; }


        /// <summary>
        /// Returns null on success, or a text for the caller to show. When useDefaultServerAddress
        /// is set, the current server address is saved so that TearDown can restore it.
        /// </summary>
        public string Initialize(bool renameCloseButton, bool useDefaultServerAddress)
        {
            // The result contract is: null means the form may be shown, and any text is a reason
            // not to show it.
            tracing.EnterMethod(renameCloseButton, useDefaultServerAddress);

            // This check runs before any state is changed, so this early return has nothing to
            // undo.
            if (PackageUtilities.IsAnyEngineeringToolRunning())
            {
                string displayText = ExtensionMethods
                                .ReplaceCompanyName(
                                   ExtensionMethods.ReplaceProductNames(
                                       Resources.EngineeringToolRunning
                                       )
                                   ); 
                tracing.LeaveMethod(displayText);
                return displayText;
            }

            updateMode = renameCloseButton;
            // The same download manager service is fetched again in later methods, and the server
            // address, hash and state all live on that service.
            IDownloadManager downloadManager = SystemManager.GetService<IDownloadManager>();
            if (useDefaultServerAddress)
            {
                backupServerAddress = downloadManager.ServerAddress;
                downloadManager.ResetServerAddress();
            }

            // A failed connection undoes the registration and the address change before returning.
            if (!downloadManager.Connected)
            {
                TearDown();
                string result = ExtensionMethods.ReplaceProductNames(Resources.ConnectionFailed);
                tracing.LeaveMethod(result);
                return result;
            }

            // This may download and install internal packages on the calling thread before
            // Initialize returns.
            LoadContent();

            // In update mode the cancel button becomes "Later", and only then does
            // buttonCancel_Click close the form.
            if (renameCloseButton)
            {
                buttonCancel.Text = Resources.Later;
            }

            // Registration happens only on the success path. The matching UnregisterInstallation
            // is in TearDown.
            PackageUtilities.RegisterInstallation();
            tracing.LeaveMethod(null);
            return null;
        }

        /// <summary>
        /// Resets the hash only if a dictionary was loaded, and restores the server address only if
        /// Initialize replaced it.
        /// </summary>
        public void TearDown()
        {
            // TearDown can be called after a failed connection as well as after a normal session,
            // so each step depends on what was actually set.
            IDownloadManager downloadManager = SystemManager.GetService<IDownloadManager>();

            if (serverDictionary != null)
            {
                downloadManager.ResetHash();
            }

            if (backupServerAddress != null)
            {
                downloadManager.ServerAddress = backupServerAddress;
            }

            // This runs every time, even when Initialize returned early.
            PackageUtilities.UnregisterInstallation();
        }

        /// <summary>
        /// Runs on the calling thread before the form is shown. If it leaves serverDictionary null,
        /// PackageInstallerForm_Load repeats the load on the background worker instead.
        /// </summary>
        private void LoadContent()
        {
            tracing.EnterMethod();
            IDownloadManager downloadManager = SystemManager.GetService<IDownloadManager>();
            // With no connection, serverDictionary stays null, so the Load handler will try again
            // in the background.
            if (!downloadManager.Connected)
            {
                return;
            }

            // With automatic installation turned on, no list is built here.
            if (downloadManager.InstallAutomatically)
            {
                return;
            }

            // It is created before InstallInternalPackages, which writes HasInternalPackages into
            // it. The error text that ContentDownload.LoadContent returns is not stored on this
            // path.
            loadContentResult = new LoadContentResult();

            ContentDownload contentDownload = new ContentDownload();
            contentDownload.LoadContent();

            if (contentDownload.ServerPackages == null)
            {
                return;
            }

            // If nothing is installable, the method returns before any field is set.
            // serverDictionary then stays null, and the form's Load handler repeats the whole load
            // on the worker.
            Lanrovel.Engineering.IReadOnlyCollection<IPackageManifest> installablePackages = ModuleRepository.GetInstallablePackages(contentDownload.ServerPackages);
            if (installablePackages.Count == 0)
            {
                return;
            }

            // serverDictionary must be set before InstallInternalPackages, because InstallPackages
            // passes it to DownloadPackage for each internal package.
            serverDictionary = contentDownload.ServerPackages;
            serverPackages = InstallInternalPackages(installablePackages);
            viewFile = contentDownload.ViewFile;
            tracing.LeaveMethod();
        }

        /// <summary>
        /// Called either from the Load handler when Initialize already loaded content, or from
        /// RunWorkerCompleted after the worker is done.
        /// </summary>
        private void ShowDictionary()
        {
            // Both a failed load and a load where every package was internal end up here with the
            // no-packages text and no tree contents.
            if (serverPackages == null || serverPackages.Count == 0)
            {
                textBoxNoPackages.Visible = true;
                return;
            }

            if (viewFile != null && viewFile.Exists)
            {
                treeViewDownloadedPackages.ImportView(viewFile);
            }

            // The tree is filled only after any saved view is imported, and every offered package
            // is checked so that the default selection covers the full list.
            treeViewDownloadedPackages.SetPackages(serverPackages);
            treeViewDownloadedPackages.CheckAll(true);
            IDownloadManager downloadManager = SystemManager.GetService<IDownloadManager>();
            // Shows the address the packages came from, which may be the default address that
            // Initialize set.
            labelServerAddress.Text = downloadManager.ServerAddress;
        }

        /// <summary>
        /// Every caller gets the user's choice through InstallSelection. Only a main form runs the
        /// install itself; otherwise the caller that opened the dialog reads the selection and
        /// installs it.
        /// </summary>
        private void buttonInstall_Click(object sender, EventArgs e)
        {
            // The selection bundles the checked packages with the dictionary they came from and
            // the view file, so an outside caller can run the install later.
            this.InstallSelection = new InstallSelection(
                treeViewDownloadedPackages.SelectedPackages, serverDictionary, viewFile);

            if (isMainForm)
            {
                ProgressForm formInstallProgress = new ProgressForm(
                    new InstallPackagesCommand(ModuleRepository, this.InstallSelection), null);

                // The install runs through the ProgressForm with an InstallPackagesCommand, which
                // is given the same repository and selection.
                formInstallProgress.Start(this);

                if (this.InstallSelection.PackageDictionaryViewFile != null
                    && this.InstallSelection.PackageDictionaryViewFile.Exists)
                {
                    // The dictionary view goes in after the package install has run, so the
                    // imported tree layout matches what is now installed.
                    ModuleRepository.InstallPackageDictionaryView(this.InstallSelection.PackageDictionaryViewFile);
                }
            }

            // buttonInstall has DialogResult OK, so a caller that used ShowDialog gets OK and can
            // then read InstallSelection.
            Close();
        }

        /// <summary>
        /// buttonCancel is the form's CancelButton and has DialogResult Cancel, which ends a modal
        /// dialog by itself. The explicit Close matters when the form is not shown modally.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (updateMode)
            {
                Close();
            }
        }

        private void treeViewDownloadedPackages_SelectedPackagesChanged(object sender, EventArgs e)
        {
            // Install is enabled only while at least one package is checked.
            this.buttonInstall.Enabled = this.treeViewDownloadedPackages.SelectedPackages.Count > 0;

            // Sizes are summed in bytes and shown in KB by integer division. For example,
            // 1,536,000 bytes shows as 1500, and anything under 1024 bytes shows as 0.
            long totalSize = 0;
            foreach (IPackageManifest packageManifest in treeViewDownloadedPackages.SelectedPackages)
            {
                // Each size is looked up in serverDictionary. Selected packages exist only after
                // ShowDictionary filled the tree, and that happens only after serverDictionary was
                // set.
                IPackageFileInfo fileInfo = serverDictionary.GetPackageFileInfo(packageManifest);
                totalSize += fileInfo.Size;
            }

            this.labelSelectedSize.Text = string.Format(
                CultureInfo.CurrentCulture,
                Resources.LabelSelectedSize,
                totalSize / 1024);
        }

        /// <summary>
        /// Runs on the worker thread. Cancellation is checked only between the download and the
        /// installable check, and again before the internal install. Once internal packages start
        /// installing, a cancel no longer stops them. loadingCancelled tells RunWorkerCompleted to
        /// close the form.
        /// </summary>
        private void backgroundWorkerLoadContent_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each run gets a fresh result, so an error or internal-install flag from an earlier
            // load does not carry over.
            this.loadContentResult = new LoadContentResult();

            ContentDownload contentDownload = new ContentDownload();
            // A non-null return counts as a load error, and RunWorkerCompleted shows the generic
            // read error for it.
            loadContentResult.ErrorMessage = contentDownload.LoadContent();

            // A null dictionary leaves serverPackages null. ShowDictionary then shows the
            // no-packages text, and any ErrorMessage set above is still reported.
            if (contentDownload.ServerPackages == null)
            {
                return;
            }

            // This first check skips the installable query once the form has started closing.
            if (backgroundWorkerLoadContent.CancellationPending)
            {
                loadingCancelled = true;
                return;
            }

            Lanrovel.Engineering.IReadOnlyCollection<IPackageManifest> installablePackages = ModuleRepository.GetInstallablePackages(contentDownload.ServerPackages);

            if (backgroundWorkerLoadContent.CancellationPending)
            {
                loadingCancelled = true;
                return;
            }

            // serverDictionary is assigned before InstallInternalPackages for the same reason as
            // in LoadContent. On this path the blocking downloads run on the worker thread, so the
            // UI stays responsive while they run.
            viewFile = contentDownload.ViewFile;
            serverDictionary = contentDownload.ServerPackages;
            serverPackages = InstallInternalPackages(installablePackages);
        }

        /// <summary>
        /// A dictionary already loaded by Initialize is shown at once. Otherwise the load runs in
        /// the background and ShowDictionary is called when it completes.
        /// </summary>
        private void PackageInstallerForm_Load(object sender, EventArgs e)
        {
            // A null dictionary means Initialize was not called, could not connect, or found
            // nothing installable.
            if (serverDictionary == null)
            {
                toolStripLabelledProgressBar.Start();
                // Cleared here and set again in RunWorkerCompleted, so the tab handler hides the
                // bar on the packages tab only after loading ends.
                IsProgressBarStopped = false;
                backgroundWorkerLoadContent.RunWorkerAsync();
            }
            else
            {
                ShowDictionary();
            }

            // These three steps run in both branches, because the tab icons, tab choice and tools
            // grid do not depend on the package load.
            ChangeTabIcon();
            ChangeTabSelection();
            UpdateInstallableGrid();
        }

        /// <summary>
        /// Internal packages are installed right away, without asking. Only the rest are returned
        /// for the user to choose from. loadContentResult must already exist here, because it
        /// records whether anything was installed.
        /// </summary>
        private ReadOnlyCollection<IPackageManifest> InstallInternalPackages(
            IEnumerable<IPackageManifest> installablePackages)
        {
            tracing.EnterMethod(installablePackages);
            // This splits the packages into two lists in one pass, keeping their order. For
            // example, packages A (internal), B and C give internalPackages [A] and the result [B,
            // C].
            List<IPackageManifest> internalPackages = new List<IPackageManifest>();
            List<IPackageManifest> otherPackages = new List<IPackageManifest>();
            foreach (IPackageManifest packageManifest in installablePackages)
            {
                if (PackageManager.IsInternalPackage(packageManifest))
                {
                    internalPackages.Add(packageManifest);
                }
                else
                {
                    otherPackages.Add(packageManifest);
                }
            }

            if (internalPackages.Count > 0)
            {
                // This blocks until every internal package has been downloaded and handled.
                InstallPackages(internalPackages);
                loadContentResult.HasInternalPackages = true;
            }

            // An empty input, or one where every package is internal, gives an empty collection
            // rather than null.
            ReadOnlyCollection<IPackageManifest> result = new ReadOnlyCollection<IPackageManifest>(otherPackages);
            tracing.LeaveMethod(result);
            return result;
        }

        /// <summary>
        /// Downloads one package at a time. After starting each download, the thread blocks until
        /// downloadManager_DownloadCompleted signals autoResetEvent, so this must never run on a
        /// thread that the completion event needs. The handler is detached in the outer finally, so
        /// a later form never gets a stale callback.
        /// </summary>
        private void InstallPackages(IEnumerable<IPackageManifest> packages)
        {
            IDownloadManager downloadManager = SystemManager.GetService<IDownloadManager>();
            // The handler is attached before the first download starts, so no completion can be
            // raised before anyone listens.
            downloadManager.DownloadCompleted += downloadManager_DownloadCompleted;
            try
            {
                try
                {
                    foreach (IPackageManifest packageManifest in packages)
                    {
                        // Every download uses serverDictionary, so the field must be set before
                        // this method is called.
                        downloadManager.DownloadPackage(serverDictionary, packageManifest);
                        // This has no timeout. If DownloadCompleted is never raised for a package,
                        // this loop waits forever.
                        System.Threading.WaitHandle.WaitAll(new System.Threading.WaitHandle[] { autoResetEvent });
                    }
                }
                finally
                {
                    // The dictionary file is updated even if a download throws partway through, so
                    // packages installed before the failure are still recorded.
                    ModuleRepository.UpdatePackageDictionaryFile();
                }
            }
            finally
            {
                downloadManager.DownloadCompleted -= downloadManager_DownloadCompleted;
            }
        }

        /// <summary>
        /// Runs once per download. autoResetEvent.Set is reached on every path, so InstallPackages
        /// always moves on. An install failure is only traced, and the downloaded file is deleted
        /// whether or not the install worked.
        /// </summary>
        private void downloadManager_DownloadCompleted(
            object sender,
            DownloadEventArgs e)
        {
            // When the download reports an error, the install is skipped, but the file cleanup and
            // the signal below still run.
            if (e.Error == null)
            {
                try
                {
                    ModuleRepository.InstallPackage(e.DownloadedFile, false, e.ServerAddress);
                }
                catch (Exception ex)
                {
                    tracing.Exception(ex);
                }
            }

            try
            {
                // The file is checked for existence first, because a failed download may not have
                // left a file behind.
                if (e.DownloadedFile.Exists)
                {
                    e.DownloadedFile.Delete();
                }
            }
            finally
            {
                autoResetEvent.Set();
            }
        }

        /// <summary>
        /// A cancelled load closes the form before anything else. The IsDisposed check covers a
        /// form that closed while the worker was still running.
        /// </summary>
        private void backgroundWorkerLoadContent_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            // The cancel flag comes first, because the worker returned before filling
            // serverPackages.
            if (loadingCancelled)
            {
                Close();
                return;
            }

            if (this.IsDisposed)
            {
                return;
            }

            // The progress bar is stopped before any message box, so it does not keep running
            // behind a modal message.
            toolStripLabelledProgressBar.Stop();
            IsProgressBarStopped = true;

            // A load error takes priority over the internal-only message, so at most one box is
            // shown.
            if (loadContentResult.ErrorMessage != null)
            {
                MessageBox.Show(
                    this,
                    Resources.ErrorReadingContent,
                    Resources.LanrovelUpdateTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else if (serverPackages != null && serverPackages.Count == 0 && loadContentResult.HasInternalPackages == true)
            {
                MessageBox.Show(
                    this,
                    Resources.OnlyInternalPackagesUpdated,
                    Resources.LanrovelUpdateTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            // ShowDictionary runs after whichever box was shown, and also when no box was shown.
            ShowDictionary();
        }

        
        private void UpdateInstallableGrid()
        {                                    
            // The list is fetched again on every Load and replaces the shared static list.
            InstallableList = ToolsHintManager.RetrieveNewToolsList();
            // Clearing first keeps a repeated Load from adding the same rows twice.
            installableToolsGrid.Rows.Clear();

            if (InstallableList == null || InstallableList.Count == 0)
            {
                textBoxNoTools.Visible = true;
                return;
            }
            
            // Only the first three columns are filled, and the fourth column stays empty. For
            // example, Version "2.1" is shown as "V2.1".
            foreach (LanrovelToolHintsTool tool in InstallableList)
            {
                // Cell indexes 0 to 2 follow the column order set in InitializeComponent: tool,
                // version, link.
                int rowIndex = installableToolsGrid.Rows.Add();
                installableToolsGrid.Rows[rowIndex].Cells[0].Value = tool.DisplayName;
                installableToolsGrid.Rows[rowIndex].Cells[1].Value = "V" + tool.Version;
                installableToolsGrid.Rows[rowIndex].Cells[2].Value = tool.LinkDisplayText;
            }
        }
              
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the link column reacts. Row index -1 is the header. Rows were added in
            // InstallableList order, so the row index selects the tool.
            if (e.ColumnIndex == 2 && e.RowIndex != -1)
            {
                // Clicks on the link text of a data row reach here. The row index must still match
                // InstallableList, which holds as long as the grid is not sorted or re-filled in
                // between.
                string folderPath = GetDownloadLink(InstallableList[e.RowIndex]);
                if (string.IsNullOrEmpty(folderPath))
                {
                    MessageBox.Show(Resources.LinkNotPresent, Resources.ServerTitle);
                    return;
                }
                // Any failure to open the link gets the same message as a missing link.
                try
                {
                    System.Diagnostics.Process.Start(folderPath);
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.LinkNotPresent, Resources.ServerTitle);
                }
            }
        }

        /// <summary>
        /// An entry for the exact current culture name, such as "de-DE", wins over an entry with no
        /// language. If several entries match, the last one is used. Returns null when neither kind
        /// exists.
        /// </summary>
        private string GetDownloadLink(LanrovelToolHintsTool tool)
        {
            // The language used is the one from the engineering culture settings, not the thread's
            // UI culture.
            CultureInfo currentLang = CultureSettings.Language;
            LanrovelToolHintsToolDownloadLink invariantValue = null;
            LanrovelToolHintsToolDownloadLink currentLangValue = null;
            // An empty or null Lang marks the invariant entry. The comparison with == is exact and
            // case-sensitive, so "de" does not match "de-DE". For example, with culture "de-DE"
            // and entries {"" → a, "de-DE" → b}, the result is b. With "fr-FR", the result is a.
            foreach (var link in tool.DownloadLink)
            {
                if (string.IsNullOrEmpty(link.Lang))
                {
                    invariantValue = link;
                }
                else if (link.Lang == currentLang.Name)
                {
                    currentLangValue = link;
                }
            }

            // A matched language entry whose Value is null also falls back to the invariant entry.
            string langSpecificDownloadLink = currentLangValue?.Value;
            if (langSpecificDownloadLink == null)
            {
                if (invariantValue == null)
                {
                    return null;
                }
                langSpecificDownloadLink = invariantValue.Value;
            }

            return langSpecificDownloadLink;
        }

        /// <summary>
        /// Visiting a tab sets its visited flag. That flag decides the icon next time and whether
        /// SaveClientChecksum stores the checksum.
        /// </summary>
        private void tabControl1_Selected(object sender, TabControlEventArgs e)
        {
            // The pages are compared by object, and index 0 is the packages tab whether or not the
            // tools tab exists.
            if (packageManagerUpdateTabControl.SelectedTab == packageManagerUpdateTabControl.TabPages[0])
            {
                this.buttonInstall.Visible = true;
                // While the worker is loading, the bar comes back when the user returns to the
                // packages tab.
                if (IsProgressBarStopped)
                {
                    toolStripLabelledProgressBar.Visible = false;
                }
                else
                {
                    toolStripLabelledProgressBar.Visible = true;
                }
                ToolsHintManager.PackagesTabPageVisited = true;
            }
            

            if (packageManagerUpdateTabControl.SelectedTab == packageManagerUpdateTabControl.TabPages[1])
            {
                // The Install button acts only on package selection, so it is hidden on the tools
                // tab.
                this.buttonInstall.Visible = false;
                toolStripLabelledProgressBar.Visible = false;
                ToolsHintManager.ToolsTabPageVisited = true;
            }
            
        }

        /// <summary>
        /// A tab shows the update icon while its state is None and the user has not visited it yet.
        /// The image list is rebuilt on every load, and FormClosing disposes it.
        /// </summary>
        private void ChangeTabIcon()
        {
            // A new list is built on every call. It replaces the designer's
            // packageManagerImageList on the tab control below.
            TabPageIconList = new ImageList();

            // Each image is stored under a resource key, and the tab pages choose their icon by
            // that key.
            TabPageIconList.Images.Add(
                Lanrovel.PackageManager.Properties.Resources.NoUpdatesImageKey,
                EngineeringResources.L_force_Package_Manager);

            TabPageIconList.Images.Add(
                Lanrovel.PackageManager.Properties.Resources.UpdateImageKey,
                EngineeringResources.PackageManagerNewPackages);

            packageManagerUpdateTabControl.ImageList = tabPageIconList;

            var downloadManager = SystemManager.GetService<IDownloadManager>();

            // The update icon shows only when the download state is None and the tab has not been
            // visited. Any other state, or a visited tab, gets the normal icon.
            if (downloadManager.State == DownloadState.None && ToolsHintManager.PackagesTabPageVisited == false)
            {
                packageManagerUpdateTabControl.TabPages[0].ImageKey = Lanrovel.PackageManager.Properties.Resources.UpdateImageKey;
            }
            else
            {
                packageManagerUpdateTabControl.TabPages[0].ImageKey = Lanrovel.PackageManager.Properties.Resources.NoUpdatesImageKey;
            }

            // The Count check covers the OEM case where the tools tab was removed. If the
            // condition is false, the tools tab's ImageKey is not changed here.
            if (downloadManager.ToolState == ToolsState.None && ToolsHintManager.ToolsTabPageVisited == false
                && packageManagerUpdateTabControl.TabPages.Count > 1)
            {

                packageManagerUpdateTabControl.TabPages[1].ImageKey = Lanrovel.PackageManager.Properties.Resources.UpdateImageKey;

            }
        }

        /// <summary>
        /// The packages tab takes priority. The tools tab is selected only when packages have
        /// nothing pending.
        /// </summary>
        private void ChangeTabSelection()
        {
            // This runs after ChangeTabIcon in the Load handler, so selecting a tab here can set a
            // visited flag through tabControl1_Selected only after the icons were chosen.
            var downloadManager = SystemManager.GetService<IDownloadManager>();

            if (downloadManager.State == DownloadState.None)
            {
                packageManagerUpdateTabControl.SelectedTab = packageManagerUpdateTabControl.TabPages[0];
                return;
            }

            // The Count check again covers the removed tools tab. If neither state is None, the
            // designer's default selection of tab 0 remains.
            if (downloadManager.ToolState == ToolsState.None && packageManagerUpdateTabControl.TabPages.Count > 1)
            {
                packageManagerUpdateTabControl.SelectedTab = packageManagerUpdateTabControl.TabPages[1];

            }
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, while both tab pages still exist.
        /// </summary>
        private void ReadResourceString()

        {
            packageManagerUpdateTabControl.TabPages[1].Text = Resources.InstallableTools;
            textBoxNoTools.Text = Resources.AllToolsAlreadyInstalledNewestVersionMessage;
            label3.Text = Resources.FollowingEngineeringToolsNotInstalledMessage;
            label4.Text = Resources.FollowLink;

            // The column indexes follow the order in InitializeComponent: tool, version, link, and
            // then a fourth column that gets no header text here.
            installableToolsGrid.Columns[0].HeaderText = Resources.EngineeringTool;
            installableToolsGrid.Columns[1].HeaderText = Resources.Version;
            installableToolsGrid.Columns[2].HeaderText = Resources.Link;
        }

        /// <summary>
        /// The server checksum is stored only after the user has seen the tools tab. Until then,
        /// the tools stay marked as new.
        /// </summary>
        private void SaveClientChecksum()
        {

            var downloadManager = SystemManager.GetService<IDownloadManager>();

            // Reading ToolsHintManager here fills the field if it was still null, which the direct
            // field access below relies on.
            if (downloadManager.ToolState == ToolsState.None && ToolsHintManager.ToolsTabPageVisited)
            {
                toolsHintManager.SaveServerChecksum();
            }
        }

        private void PackageInstallerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs on every close, in addition to the conditional reset in TearDown.
            SystemManager.GetService<IDownloadManager>().ResetHash();
        }

        /// <summary>
        /// A running worker is only asked to cancel. It finishes later, and RunWorkerCompleted
        /// handles the closed form.
        /// </summary>
        private void PackageInstallerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The checksum is saved during closing, so the visited flags set during this session
            // are taken into account.
            SaveClientChecksum();
            tabPageIconList.Dispose();

            // Cancelling only sets CancellationPending. The worker checks it at its two
            // checkpoints and then sets loadingCancelled.
            if (backgroundWorkerLoadContent.IsBusy)
            {
                backgroundWorkerLoadContent.CancelAsync();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The designer components, such as packageManagerImageList, are disposed only on an
            // explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Closed unconditionally, because InstallPackages may have waited on it.
            autoResetEvent.Close();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler of the form. The column order set here
        /// fixes the indexes used in ReadResourceString, UpdateInstallableGrid and the link click
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageInstallerForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewDownloadedPackages = new Lanrovel.PackageManager.Utilities.Gui.TreeViewPackageDictionary();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonInstall = new System.Windows.Forms.Button();
            this.labelSelectedSize = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelServerAddress = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripLabelledProgressBar = new Lanrovel.GuiToolbox.ToolStripLabelledProgressBar();
            this.backgroundWorkerLoadContent = new System.ComponentModel.BackgroundWorker();
            this.textBoxNoPackages = new System.Windows.Forms.TextBox();
            this.packageManagerUpdateTabControl = new System.Windows.Forms.TabControl();
            this.tab_LanrovelInstallablePackages = new System.Windows.Forms.TabPage();
            this.tab_LanrovelInstallableTools = new System.Windows.Forms.TabPage();
            this.textBoxNoTools = new System.Windows.Forms.TextBox();
            this.installableToolsGrid = new System.Windows.Forms.DataGridView();
            this.col_EngineeringTool = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Version = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_Link = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.packageManagerImageList = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip.SuspendLayout();
            this.packageManagerUpdateTabControl.SuspendLayout();
            this.tab_LanrovelInstallablePackages.SuspendLayout();
            this.tab_LanrovelInstallableTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.installableToolsGrid)).BeginInit();
            this.SuspendLayout();
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // treeViewDownloadedPackages
            resources.ApplyResources(this.treeViewDownloadedPackages, "treeViewDownloadedPackages");
            this.treeViewDownloadedPackages.Name = "treeViewDownloadedPackages";
            this.treeViewDownloadedPackages.ShowNodeToolTips = true;
            this.treeViewDownloadedPackages.Sorted = true;
            this.treeViewDownloadedPackages.SelectedPackagesChanged += new System.EventHandler<System.EventArgs>(this.treeViewDownloadedPackages_SelectedPackagesChanged);
            // buttonCancel
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // buttonInstall
            resources.ApplyResources(this.buttonInstall, "buttonInstall");
            this.buttonInstall.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonInstall.Name = "buttonInstall";
            this.buttonInstall.UseVisualStyleBackColor = true;
            this.buttonInstall.Click += new System.EventHandler(this.buttonInstall_Click);
            // labelSelectedSize
            resources.ApplyResources(this.labelSelectedSize, "labelSelectedSize");
            this.labelSelectedSize.Name = "labelSelectedSize";
            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // labelServerAddress
            resources.ApplyResources(this.labelServerAddress, "labelServerAddress");
            this.labelServerAddress.Name = "labelServerAddress";
            // statusStrip
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabelledProgressBar});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // toolStripLabelledProgressBar
            this.toolStripLabelledProgressBar.Name = "toolStripLabelledProgressBar";
            resources.ApplyResources(this.toolStripLabelledProgressBar, "toolStripLabelledProgressBar");
            this.toolStripLabelledProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // backgroundWorkerLoadContent
            this.backgroundWorkerLoadContent.WorkerSupportsCancellation = true;
            this.backgroundWorkerLoadContent.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerLoadContent_DoWork);
            this.backgroundWorkerLoadContent.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerLoadContent_RunWorkerCompleted);
            // textBoxNoPackages
            resources.ApplyResources(this.textBoxNoPackages, "textBoxNoPackages");
            this.textBoxNoPackages.Name = "textBoxNoPackages";
            this.textBoxNoPackages.ReadOnly = true;
            // packageManagerUpdateTabControl
            resources.ApplyResources(this.packageManagerUpdateTabControl, "packageManagerUpdateTabControl");
            this.packageManagerUpdateTabControl.Controls.Add(this.tab_LanrovelInstallablePackages);
            this.packageManagerUpdateTabControl.Controls.Add(this.tab_LanrovelInstallableTools);
            this.packageManagerUpdateTabControl.ImageList = this.packageManagerImageList;
            this.packageManagerUpdateTabControl.Name = "packageManagerUpdateTabControl";
            this.packageManagerUpdateTabControl.SelectedIndex = 0;
            this.packageManagerUpdateTabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // tab_LanrovelInstallablePackages
            this.tab_LanrovelInstallablePackages.Controls.Add(this.textBoxNoPackages);
            this.tab_LanrovelInstallablePackages.Controls.Add(this.treeViewDownloadedPackages);
            this.tab_LanrovelInstallablePackages.Controls.Add(this.labelServerAddress);
            this.tab_LanrovelInstallablePackages.Controls.Add(this.label2);
            this.tab_LanrovelInstallablePackages.Controls.Add(this.labelSelectedSize);
            this.tab_LanrovelInstallablePackages.Controls.Add(this.label1);
            resources.ApplyResources(this.tab_LanrovelInstallablePackages, "tab_LanrovelInstallablePackages");
            this.tab_LanrovelInstallablePackages.Name = "tab_LanrovelInstallablePackages";
            this.tab_LanrovelInstallablePackages.UseVisualStyleBackColor = true;
            // tab_LanrovelInstallableTools
            this.tab_LanrovelInstallableTools.Controls.Add(this.textBoxNoTools);
            this.tab_LanrovelInstallableTools.Controls.Add(this.installableToolsGrid);
            this.tab_LanrovelInstallableTools.Controls.Add(this.label4);
            this.tab_LanrovelInstallableTools.Controls.Add(this.label3);
            resources.ApplyResources(this.tab_LanrovelInstallableTools, "tab_LanrovelInstallableTools");
            this.tab_LanrovelInstallableTools.Name = "tab_LanrovelInstallableTools";
            this.tab_LanrovelInstallableTools.UseVisualStyleBackColor = true;
            // textBoxNoTools
            this.textBoxNoTools.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.textBoxNoTools, "textBoxNoTools");
            this.textBoxNoTools.Name = "textBoxNoTools";
            this.textBoxNoTools.ReadOnly = true;
            // installableToolsGrid
            this.installableToolsGrid.AllowUserToAddRows = false;
            this.installableToolsGrid.AllowUserToDeleteRows = false;
            this.installableToolsGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.installableToolsGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.installableToolsGrid, "installableToolsGrid");
            this.installableToolsGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.installableToolsGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.installableToolsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.installableToolsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_EngineeringTool,
            this.col_Version,
            this.col_Link,
            this.Column1});
            this.installableToolsGrid.Name = "installableToolsGrid";
            this.installableToolsGrid.ReadOnly = true;
            this.installableToolsGrid.RowHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.installableToolsGrid.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.installableToolsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.installableToolsGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // col_EngineeringTool
            this.col_EngineeringTool.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.col_EngineeringTool.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.col_EngineeringTool, "col_EngineeringTool");
            this.col_EngineeringTool.Name = "col_EngineeringTool";
            this.col_EngineeringTool.ReadOnly = true;
            this.col_EngineeringTool.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_Version
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
            this.col_Version.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.col_Version, "col_Version");
            this.col_Version.Name = "col_Version";
            this.col_Version.ReadOnly = true;
            this.col_Version.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // col_Link
            this.col_Link.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.col_Link.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.col_Link, "col_Link");
            this.col_Link.LinkColor = System.Drawing.Color.RoyalBlue;
            this.col_Link.Name = "col_Link";
            this.col_Link.ReadOnly = true;
            // Column1
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column1.FillWeight = 40F;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // label4
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // label3
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // packageManagerImageList
            this.packageManagerImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("packageManagerImageList.ImageStream")));
            this.packageManagerImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.packageManagerImageList.Images.SetKeyName(0, "L-force Package Manager.ico");
            // PackageInstallerForm
            this.AcceptButton = this.buttonInstall;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonInstall);
            this.Controls.Add(this.packageManagerUpdateTabControl);
            this.Controls.Add(this.statusStrip);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PackageInstallerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PackageInstallerForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PackageInstallerForm_FormClosed);
            this.Load += new System.EventHandler(this.PackageInstallerForm_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.packageManagerUpdateTabControl.ResumeLayout(false);
            this.tab_LanrovelInstallablePackages.ResumeLayout(false);
            this.tab_LanrovelInstallablePackages.PerformLayout();
            this.tab_LanrovelInstallableTools.ResumeLayout(false);
            this.tab_LanrovelInstallableTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.installableToolsGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Carries the outcome of one load from the loader to RunWorkerCompleted. ErrorMessage is
        /// set only by the background path.
        /// </summary>
        private class LoadContentResult
        {
            /// <summary>
            /// Set only in InstallInternalPackages, and only when at least one internal package was
            /// installed.
            /// </summary>
            public bool HasInternalPackages
            {
                get;
                set;
            }

            /// <summary>
            /// Holds the return value of ContentDownload.LoadContent on the worker path. Null
            /// counts as success.
            /// </summary>
            public string ErrorMessage
            {
                get;
                set;
            }
        }
    }
}
