#region used Namespaces
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.View;
#endregion

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// This class represents the implementation of the <see cref="IOscillogramSelectionView"/> interface.
    /// This view implements the usercontrol which allows the user to select an oscillogram.
    /// </summary>
    internal class OscillogramSelectionView : UserControl, IOscillogramSelectionView
    {
        /// <summary>
        /// The file extension legacy for old style oscillogram file
        /// </summary>
        private const string fileExtensionLegacy = "los_xml";
        /// <summary>
        /// The file extension
        /// </summary>
        private const string fileExtension = "los";
        /// <summary>
        /// The project adapter
        /// </summary>
        private readonly IGroupedProjectFileStorageFrameAdapter _projectFrame;
        /// <summary>
        /// The list of oscillograms
        /// </summary>
        private IEnumerable<IOscillogram> _oscillogramList;
        /// <summary>
        /// The parent dialog reference
        /// </summary>
        private IViewContainerPopupDialog _parentDialog;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel OscillogramSelectionPanel;
        private ListBox OscillogramsListBox;
        private Panel LoadFromFilePanel;
        private Button SelectFilenameButton;
        private TextBox OscillogramFilenameTextBox;
        private RadioButton SelectOscillogramRadioButton;
        private RadioButton LoadFromFileRadioButton;
        private Panel MainPanel;
        private Panel ProjectOscillogramSelectionPanel;
        private RadioButton SelectOscillogramFromProjectRadioButton;
        private ListView FilesListView;
        private ColumnHeader NameColumnHeader;
        private ColumnHeader TimeStampColumnHeader;

        /// <summary>
        /// Initializes a new instance of the <see cref="OscillogramSelectionView" /> class.
        /// </summary>
        /// <param name="toolBase">The tool base.</param>
        internal OscillogramSelectionView(IToolBase toolBase)
        {
            this.ToolBase = toolBase;
            // The cast yields null when the frame adapter has no grouped project file storage. In
            // that case the project option is hidden below.
            this._projectFrame = this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter() as IGroupedProjectFileStorageFrameAdapter;
            InitializeComponent();
            // This must run after InitializeComponent, because the panels and radio buttons are
            // created there.
            if (this._projectFrame == null)
            {
                this.ProjectOscillogramSelectionPanel.Visible = false;
                this.SelectOscillogramFromProjectRadioButton.Visible = false;
                // The list panel takes over the space left by the hidden project panel.
                this.OscillogramSelectionPanel.Dock = DockStyle.Fill;
            }
        }

        #region IOscillogramSelectionView member

        /// <summary>
        /// Gets or sets the parent dialog.
        /// </summary>
        /// <value>
        /// The parent dialog.
        /// </value>
        public IViewContainerPopupDialog ParentDialog
        {
            get
            {
                return this._parentDialog;
            }
            set
            {
                this._parentDialog = value;
                if (this._parentDialog != null)
                {
                    // When the dialog is attached, commit is enabled only if a list entry is
                    // already selected.
                    this._parentDialog.IsCommitAllowed = this.SelectedOscillogram != null;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is reloadable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is reloadable; otherwise, <c>false</c>.
        /// </value>
        public bool IsReloadable
        {
            get { return false; }
        }

        /// <summary>
        /// Reloads this instance.
        /// </summary>
        public void Reload()
        {
        }

        /// <summary>
        /// Sets the focus on the default control of the view.
        /// </summary>
        public void SetDefaultFocus()
        {
        }

        /// <summary>
        /// Gets or sets the oscillograms.
        /// </summary>
        /// <value>
        /// The oscillograms.
        /// </value>
        public IEnumerable<IOscillogram> Oscillograms
        {
            get
            {
                return this._oscillogramList;
            }
            set
            {
                // Assigning the list rebuilds both lists, so any earlier selection is lost.
                this._oscillogramList = value;
                this.RefreshView();
            }
        }

        /// <summary>
        /// Gets or sets the selected oscillogram.
        /// </summary>
        /// <value>
        /// The selected oscillogram.
        /// </value>
        public IOscillogram SelectedOscillogram
        {
            get
            {
                // Entries are ComboBoxImageItem wrappers. With no selection, or a foreign item,
                // the result is null.
                if (this.OscillogramsListBox.SelectedItem is ComboBoxImageItem<IOscillogram> item)
                {
                    return item.Value;
                }
                return null;

            }
            set
            {
                // ParentDialog must be set before this setter is used, because both branches write
                // IsCommitAllowed.
                if (value == null)
                {
                    this.OscillogramsListBox.SelectedItem = null;
                    this.ParentDialog.IsCommitAllowed = false;
                    return;
                }
                // Matching uses reference equality on the interface. If no entry matches, the
                // selection and the commit state stay unchanged.
                foreach (object selectableItem in this.OscillogramsListBox.Items)
                {
                    // The cast relies on every list entry being a ComboBoxImageItem, which
                    // RefreshView ensures.
                    if (((ComboBoxImageItem<IOscillogram>)selectableItem).Value == value)
                    {
                        this.OscillogramsListBox.SelectedItem = selectableItem;
                        this.ParentDialog.IsCommitAllowed = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is oscillogram wanted from file.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is oscillogram wanted from file; otherwise, <c>false</c>.
        /// </value>
        public bool IsOscillogramWantedFromFile
        {
            get
            {
                return this.LoadFromFileRadioButton.Checked;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is oscillogram wanted from project file.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is oscillogram wanted from project file; otherwise, <c>false</c>.
        /// </value>
        public bool IsOscillogramWantedFromProjectFile
        {
            get
            {
                return this.SelectOscillogramFromProjectRadioButton.Checked;
            }
        }

        /// <summary>
        /// Gets the oscillogram file path.
        /// </summary>
        /// <value>
        /// The oscillogram file path.
        /// </value>
        public string OscillogramFilePath
        {
            get
            {
                return this.OscillogramFilenameTextBox.Text;
            }
        }

        /// <summary>
        /// Gets the oscillogram project file information.
        /// </summary>
        /// <value>
        /// The oscillogram project file information.
        /// </value>
        public IGroupedFileInfo OscillogramProjectFileInfo
        {
            get
            {
                // MultiSelect is off, so at most one item is selected. Its Tag is set in
                // RefreshProjectFiles.
                if (this.FilesListView.SelectedItems.Count <= 0)
                {
                    return null;
                }
                return this.FilesListView.SelectedItems[0].Tag as IGroupedFileInfo;
            }
        }

        /// <summary>
        /// Gets the tool base.
        /// </summary>
        /// <value>
        /// The tool base.
        /// </value>
        public IToolBase ToolBase
        {
            get; private set;
        }

        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        /// <value>
        /// The presenter.
        /// </value>
        public Contracts.Presenter.IPresenter Presenter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is read only.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is read only; otherwise, <c>false</c>.
        /// </value>
        public bool IsReadOnly
        {
            get
            {
                // Read-only simply means disabled, which also disables every child control.
                return !this.Enabled;
            }
            set
            {
                this.Enabled = !value;
            }
        }

        /// <summary>
        /// Refreshes the view and starts Presenter methods which changes the view properties.
        /// </summary>
        public void RefreshView()
        {
            // The list is cleared before the null check, so a null list leaves it empty. It also
            // returns before the project files are refreshed.
            this.OscillogramsListBox.Items.Clear();
            CultureInfo culture = this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
            if (this._oscillogramList == null)
            {
                return;
            }
            foreach (IOscillogram osc in this._oscillogramList)
            {
                // Null entries are skipped and do not appear in the list.
                if (osc == null)
                { continue; }
                // Online oscillograms are shown as "<name>/<ActualSettings text>". All others use
                // their ToString.
                string itemDisplayText = osc is IOnlineOscillogram ?
                        String.Format(culture, "{0}/{1}", osc, ViewResources.ActualSettings) : osc.ToString();
                var item = new ComboBoxImageItem<IOscillogram>(osc, itemDisplayText);

                this.OscillogramsListBox.Items.Add(item);
            }
            this.RefreshProjectFiles();
        }

        /// <summary>
        /// This fills the project file list with one row per stored file of the device's
        /// oscillogram group. The last-settings file is left out. Each row shows the file name and
        /// a date, and its Tag holds the file info.
        /// </summary>
        private void RefreshProjectFiles()
        {
            this.FilesListView.Items.Clear();
            if (this.ToolBase == null)
            { return; }
            if (this._projectFrame == null)
            { return; }
            var files = this._projectFrame.GetFileInfoFromProject(this.ToolBase, this.ToolBase.DeviceFacade.OscillogramGroupName);
            var culture = this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
            foreach (var fileInfo in files)
            {
                if (fileInfo.FileName == this.ToolBase.DeviceFacade.OscilloscopeLastSettingsFileName)
                { continue; }
                var item = new ListViewItem(fileInfo.FileName);
                // The default date is the storage time stamp. It is replaced below when the file
                // content carries its own date.
                var dateString = fileInfo.TimeStamp.ToString(culture);
                // The file is read outside the try block. Only loading, lookup and parsing below
                // are reported quietly.
                var fileData = this._projectFrame.GetFileFromProject(this.ToolBase, fileInfo);
                try
                {
                    var doc = new XmlDocument();
                    // Without a resolver, no external DTDs or entities are fetched while loading.
                    doc.XmlResolver = null;
                    using (var memStream = new MemoryStream(fileData))
                    {
                        doc.Load(memStream);
                    }
                    // Three root layouts are checked in order: Oscillogram/UploadDateTime, then
                    // GDO/RecordingDateTime, then Trend/RecordingDateTime. The first non-empty
                    // value wins.
                    var parsedDateString = String.Empty;
                    var node = doc.SelectSingleNode("/Oscillogram/UploadDateTime");
                    if (node != null)
                    {
                        parsedDateString = node.InnerText;
                    }
                    if (String.IsNullOrEmpty(parsedDateString))
                    {
                        node = doc.SelectSingleNode("/GDO/RecordingDateTime");
                        if (node != null)
                        {
                            parsedDateString = node.InnerText;
                        }
                    }
                    if (String.IsNullOrEmpty(parsedDateString))
                    {
                        node = doc.SelectSingleNode("/Trend/RecordingDateTime");
                        if (node != null)
                        {
                            parsedDateString = node.InnerText;
                        }
                    }
                    if (!String.IsNullOrEmpty(parsedDateString))
                    {
                        // Stored dates are parsed with the invariant culture and shown in the
                        // regional culture. A value that cannot be parsed throws and is caught
                        // below, and the storage time stamp stays.
                        var date = DateTime.Parse(parsedDateString, CultureInfo.InvariantCulture);
                        dateString = date.ToString(culture);
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown quietly and the loop goes on. The row is still added with
                    // the fallback date.
                    this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowQuietError(ex.Message, ex);
                }
                item.SubItems.Add(dateString);
                item.Tag = fileInfo;
                this.FilesListView.Items.Add(item);
            }
        }
        #endregion

        /// <summary>
        /// Checks if commit is allowed.
        /// </summary>
        private void CheckIfCommitIsAllowed()
        {
            // The order sets precedence: the file panel first, then the project panel, then the
            // oscillogram list. Each panel's Enabled follows its radio button.
            if (this.LoadFromFilePanel.Enabled)
            {
                // Commit needs a path to a file that currently exists.
                this.ParentDialog.IsCommitAllowed = File.Exists(this.OscillogramFilePath) && !String.IsNullOrEmpty(this.OscillogramFilePath);
                return;
            }
            if (this.ProjectOscillogramSelectionPanel.Enabled)
            {
                this.ParentDialog.IsCommitAllowed = this.FilesListView.SelectedItems.Count > 0;
                return;
            }
            // Otherwise commit depends only on a list selection.
            var item = this.OscillogramsListBox.SelectedItem as ComboBoxImageItem<IOscillogram>;
            this.ParentDialog.IsCommitAllowed = item != null;
        }

        #region Events

        /// <summary>
        /// Handles the SelectedIndexChanged event of the OscillogramsListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OscillogramsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckIfCommitIsAllowed();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the FilesListView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void FilesListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CheckIfCommitIsAllowed();
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the OscillogramsListBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void OscillogramsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click re-evaluates commit from the list and commits at once when an entry
            // is selected.
            var item = this.OscillogramsListBox.SelectedItem as ComboBoxImageItem<IOscillogram>;
            this.ParentDialog.IsCommitAllowed = item != null;
            if (this.ParentDialog.IsCommitAllowed)
            {
                this.ParentDialog.Commit();
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the OscillogramFilenameTextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OscillogramFilenameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.CheckIfCommitIsAllowed();
        }

        /// <summary>
        /// Handles the Click event of the SelectFilenameButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void SelectFilenameButton_Click(object sender, EventArgs e)
        {
            var dlg = this.ToolBase.ViewFactory.CreatePopupDialog<IFileOpenPopupDialog>(this.ToolBase);
            var culture = this.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;
            // The filter becomes "<OscillogramFile> (*.los;*.los_xml)|*.los;*.los_xml|<AllFiles>
            // (*.*)|*.*".
            dlg.Filter = String.Format(culture, "{0} (*.{1};*.{2})|*.{1};*.{2}|{3} (*.*)|*.*", ViewResources.OscillogramFile, fileExtension, fileExtensionLegacy, ViewResources.AllFiles);
            dlg.IsOptionVisible = false;
            dlg.ShowPopupDialog();
            if (!dlg.IsCommitted)
            {
                return;
            }
            // The text box only takes a file that still exists. Setting the text raises
            // TextChanged, which re-checks commit.
            if (!File.Exists(dlg.FileName))
            {
                return;
            }
            this.OscillogramFilenameTextBox.Text = dlg.FileName;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the SelectOscillogramRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void SelectOscillogramRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.OscillogramSelectionPanel.Enabled = this.SelectOscillogramRadioButton.Checked;
            if (!this.OscillogramSelectionPanel.Enabled)
            {
                // Leaving list mode clears the selection, so SelectedOscillogram returns null. It
                // also raises SelectedIndexChanged, which runs another commit check.
                this.OscillogramsListBox.ClearSelected();
            }
            this.CheckIfCommitIsAllowed();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the SelectOscillogramFromProjectRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void SelectOscillogramFromProjectRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being unchecked and the one being checked,
            // so each panel's Enabled tracks its own radio button.
            this.ProjectOscillogramSelectionPanel.Enabled = this.SelectOscillogramFromProjectRadioButton.Checked;
            this.CheckIfCommitIsAllowed();
        }

        /// <summary>
        /// Handles the CheckedChanged event of the LoadFromFileRadioButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void LoadFromFileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            this.LoadFromFilePanel.Enabled = this.LoadFromFileRadioButton.Checked;
            this.CheckIfCommitIsAllowed();
        }

        /// <summary>
        /// Handles the MouseDoubleClick event of the FilesListView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void FilesListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click commits at once when a project file is selected. Otherwise it only
            // disables commit.
            this.ParentDialog.IsCommitAllowed = this.FilesListView.SelectedItems.Count > 0;
            if (this.ParentDialog.IsCommitAllowed)
            {
                this.ParentDialog.Commit();
            }
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Cleans all events of the view.
        /// </summary>
        public void CleanUp()
        {
        }

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OscillogramSelectionView));
            this.OscillogramSelectionPanel = new System.Windows.Forms.Panel();
            this.OscillogramsListBox = new System.Windows.Forms.ListBox();
            this.LoadFromFilePanel = new System.Windows.Forms.Panel();
            this.SelectFilenameButton = new System.Windows.Forms.Button();
            this.OscillogramFilenameTextBox = new System.Windows.Forms.TextBox();
            this.SelectOscillogramRadioButton = new System.Windows.Forms.RadioButton();
            this.LoadFromFileRadioButton = new System.Windows.Forms.RadioButton();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ProjectOscillogramSelectionPanel = new System.Windows.Forms.Panel();
            this.FilesListView = new System.Windows.Forms.ListView();
            this.NameColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.TimeStampColumnHeader = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SelectOscillogramFromProjectRadioButton = new System.Windows.Forms.RadioButton();
            this.OscillogramSelectionPanel.SuspendLayout();
            this.LoadFromFilePanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.ProjectOscillogramSelectionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OscillogramSelectionPanel
            // 
            this.OscillogramSelectionPanel.Controls.Add(this.OscillogramsListBox);
            resources.ApplyResources(this.OscillogramSelectionPanel, "OscillogramSelectionPanel");
            this.OscillogramSelectionPanel.Name = "OscillogramSelectionPanel";
            // 
            // OscillogramsListBox
            // 
            resources.ApplyResources(this.OscillogramsListBox, "OscillogramsListBox");
            this.OscillogramsListBox.FormattingEnabled = true;
            this.OscillogramsListBox.Name = "OscillogramsListBox";
            this.OscillogramsListBox.SelectedIndexChanged += new System.EventHandler(this.OscillogramsListBox_SelectedIndexChanged);
            this.OscillogramsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OscillogramsListBox_MouseDoubleClick);
            // 
            // LoadFromFilePanel
            // 
            this.LoadFromFilePanel.Controls.Add(this.SelectFilenameButton);
            this.LoadFromFilePanel.Controls.Add(this.OscillogramFilenameTextBox);
            resources.ApplyResources(this.LoadFromFilePanel, "LoadFromFilePanel");
            this.LoadFromFilePanel.Name = "LoadFromFilePanel";
            // 
            // SelectFilenameButton
            // 
            resources.ApplyResources(this.SelectFilenameButton, "SelectFilenameButton");
            this.SelectFilenameButton.Name = "SelectFilenameButton";
            this.SelectFilenameButton.UseVisualStyleBackColor = true;
            this.SelectFilenameButton.Click += new System.EventHandler(this.SelectFilenameButton_Click);
            // 
            // OscillogramFilenameTextBox
            // 
            resources.ApplyResources(this.OscillogramFilenameTextBox, "OscillogramFilenameTextBox");
            this.OscillogramFilenameTextBox.Name = "OscillogramFilenameTextBox";
            this.OscillogramFilenameTextBox.TextChanged += new System.EventHandler(this.OscillogramFilenameTextBox_TextChanged);
            // 
            // SelectOscillogramRadioButton
            // 
            resources.ApplyResources(this.SelectOscillogramRadioButton, "SelectOscillogramRadioButton");
            this.SelectOscillogramRadioButton.Checked = true;
            this.SelectOscillogramRadioButton.Name = "SelectOscillogramRadioButton";
            this.SelectOscillogramRadioButton.TabStop = true;
            this.SelectOscillogramRadioButton.UseVisualStyleBackColor = true;
            this.SelectOscillogramRadioButton.CheckedChanged += new System.EventHandler(this.SelectOscillogramRadioButton_CheckedChanged);
            // 
            // LoadFromFileRadioButton
            // 
            resources.ApplyResources(this.LoadFromFileRadioButton, "LoadFromFileRadioButton");
            this.LoadFromFileRadioButton.Name = "LoadFromFileRadioButton";
            this.LoadFromFileRadioButton.UseVisualStyleBackColor = true;
            this.LoadFromFileRadioButton.CheckedChanged += new System.EventHandler(this.LoadFromFileRadioButton_CheckedChanged);
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.ProjectOscillogramSelectionPanel);
            this.MainPanel.Controls.Add(this.SelectOscillogramFromProjectRadioButton);
            this.MainPanel.Controls.Add(this.OscillogramSelectionPanel);
            this.MainPanel.Controls.Add(this.LoadFromFileRadioButton);
            this.MainPanel.Controls.Add(this.SelectOscillogramRadioButton);
            this.MainPanel.Controls.Add(this.LoadFromFilePanel);
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.Name = "MainPanel";
            // 
            // ProjectOscillogramSelectionPanel
            // 
            this.ProjectOscillogramSelectionPanel.Controls.Add(this.FilesListView);
            resources.ApplyResources(this.ProjectOscillogramSelectionPanel, "ProjectOscillogramSelectionPanel");
            this.ProjectOscillogramSelectionPanel.Name = "ProjectOscillogramSelectionPanel";
            // 
            // FilesListView
            // 
            this.FilesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.NameColumnHeader,
            this.TimeStampColumnHeader});
            resources.ApplyResources(this.FilesListView, "FilesListView");
            this.FilesListView.FullRowSelect = true;
            this.FilesListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.FilesListView.MultiSelect = false;
            this.FilesListView.Name = "FilesListView";
            this.FilesListView.UseCompatibleStateImageBehavior = false;
            this.FilesListView.View = System.Windows.Forms.View.Details;
            this.FilesListView.SelectedIndexChanged += new System.EventHandler(this.FilesListView_SelectedIndexChanged);
            this.FilesListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.FilesListView_MouseDoubleClick);
            // 
            // NameColumnHeader
            // 
            resources.ApplyResources(this.NameColumnHeader, "NameColumnHeader");
            // 
            // TimeStampColumnHeader
            // 
            resources.ApplyResources(this.TimeStampColumnHeader, "TimeStampColumnHeader");
            // 
            // SelectOscillogramFromProjectRadioButton
            // 
            resources.ApplyResources(this.SelectOscillogramFromProjectRadioButton, "SelectOscillogramFromProjectRadioButton");
            this.SelectOscillogramFromProjectRadioButton.Name = "SelectOscillogramFromProjectRadioButton";
            this.SelectOscillogramFromProjectRadioButton.UseVisualStyleBackColor = true;
            this.SelectOscillogramFromProjectRadioButton.CheckedChanged += new System.EventHandler(this.SelectOscillogramFromProjectRadioButton_CheckedChanged);
            // 
            // OscillogramSelectionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.MainPanel);
            this.Name = "OscillogramSelectionView";
            this.OscillogramSelectionPanel.ResumeLayout(false);
            this.LoadFromFilePanel.ResumeLayout(false);
            this.LoadFromFilePanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.ProjectOscillogramSelectionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region IPopup Member

        /// <summary>
        /// Closes this popup dialog.
        /// </summary>
        public void Close()
        { 
        }

        /// <summary>
        /// Gets the width of the dialog.
        /// </summary>
        /// <value>
        /// The width of the dialog.
        /// </value>
        int IPopupDialogView.Width
        {
            get { return this.Width; }
        }

        /// <summary>
        /// Gets the height of the dialog.
        /// </summary>
        /// <value>
        /// The height of the dialog.
        /// </value>
        int IPopupDialogView.Height
        {
            get { return this.Height; }
        }

        #endregion
    }
}
