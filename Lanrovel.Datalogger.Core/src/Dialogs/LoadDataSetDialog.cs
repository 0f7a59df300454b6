/*
 * Lets the user choose a datalogger configuration, either from the project's stored files in the
 * list view or from a file path on disk, shows that configuration's comment, and loads it into the
 * DataSets collection as an offline data set or into the existing online data set. The constructor
 * asks the engineering service whether the project feature is supported and lays out the form to
 * match. SelectedName is the one place that turns the current source choice into a name, and the
 * comment, Open-button and load logic all read it. Open dispatches to LoadFromProject or
 * LoadFromFile, each of which branches on the offline/online choice and validates online
 * configurations first. Warnings from the returned ErrorInfo are gathered into one message box
 * before DialogResult is set to OK.
 */
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Engineering;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Lanrovel.Datalogger.Core.Dialogs
{
  /// <summary>
  /// Summary description for LoadDataSetDialog.
  /// </summary>
  public class LoadDataSetDialog : System.Windows.Forms.Form
  {
    /// <summary>
    /// Left null when the constructor receives no collection; the constructor then returns before
    /// the online option, list view and comment are set up.
    /// </summary>
    private DataSets dataSetCollection;
    private ISession session;
    /// <summary>
    /// Cached once at construction; it decides whether the list view is filled, both at start-up
    /// and after a delete.
    /// </summary>
    private bool projectSupported;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    internal System.Windows.Forms.Label Label2;
    internal System.Windows.Forms.ContextMenu ContextMenu1;
    internal System.Windows.Forms.MenuItem menuItemDeleteDataSet;
    internal System.Windows.Forms.ListView ListView1;
    internal System.Windows.Forms.ColumnHeader ColumnHeader1;
    internal System.Windows.Forms.ColumnHeader ColumnHeader2;
    internal System.Windows.Forms.RadioButton RdBtnProject;
    internal System.Windows.Forms.RadioButton RdBtnPC;
    private System.Windows.Forms.SplitContainer splitContainerProject;
    internal System.Windows.Forms.Button BtnFileSelect;
    internal System.Windows.Forms.TextBox txtFileName;
    internal System.Windows.Forms.Label Label4;
    internal System.Windows.Forms.Label Label3;
    internal System.Windows.Forms.TextBox txtComment;
    internal System.Windows.Forms.Panel Panel1;
    internal System.Windows.Forms.RadioButton rdoOffline;
    internal System.Windows.Forms.RadioButton rdoOnline;
    internal System.Windows.Forms.Button btnCancel;
    internal System.Windows.Forms.Button btnOpen;
    private Label labelPC;
    /// <summary>
    /// Holds the error message of a load whose code was InvalidTriggerSource; OnOpenClick adds the
    /// trigger-source warning whenever this is non-empty.
    /// </summary>
    private string invalidTriggerSource = string.Empty;

    public LoadDataSetDialog(ISession session, DataSets dataSetCollection)
    {
      // Must run first, because UpdateProjectOption and everything after it read or set controls
      // created here.
      this.InitializeComponent();

      this.session = session;
      this.projectSupported = session.GetSystemService<IEngineerService>().IsProjectFeatureSupported;
      // Setting the source radio buttons here already raises OnRadioButtonProjectCheckedChanged,
      // which calls UpdateComment before the collection is stored.
      this.UpdateProjectOption(this.projectSupported);

      if (dataSetCollection == null)
      {
        return;
      }

      this.dataSetCollection = dataSetCollection;

      // The online option can be chosen only when the collection already holds an online data set
      // to load into.
      if (dataSetCollection.OnlineDataSet == null)
      {
        this.rdoOnline.Enabled = false;
      }
      else
      {
        this.rdoOnline.Enabled = true;
      }

      this.rdoOffline.Checked = true;

      if (this.projectSupported)
      {
        this.UpdateListView();
      }

      this.UpdateComment();
    }

    /// <summary>
    /// Checked both by OnOpenClick and inside each loader's online branch, so a measuring logger
    /// blocks the load at either point.
    /// </summary>
    private bool IsOnlineDatasetMeasuring
    {
      get
      {
        return this.dataSetCollection.OnlineDataSet != null && this.dataSetCollection.OnlineDataSet.IsMeasuring;
      }
    }

    /// <summary>
    /// In project mode this is the first column (file name) of the first selected list item. In
    /// file mode it is the path text. It is null when nothing is selected, when the path is empty,
    /// or when neither source is checked.
    /// </summary>
    public string SelectedName
    {
      get
      {
        if (this.RdBtnProject.Checked)
        {
          if (this.ListView1.SelectedItems == null)
          {
            return null;
          }

          if (this.ListView1.SelectedItems.Count > 0)
          {
            return this.ListView1.SelectedItems[0].Text;
          }
        }

        if (this.RdBtnPC.Checked)
        {
          // Both operands are the same test, so this reduces to "path text is not empty".
          if (!string.IsNullOrEmpty(this.txtFileName.Text) & !string.IsNullOrEmpty(this.txtFileName.Text))
          {
            return this.txtFileName.Text;
          }
          else
          {
            return null;
          }
        }
        return null;
      }
    }

    #region GUI EVENTS
    /// <summary>
    /// Rebuilds the list from the project's file info, with the name in the first column and the
    /// date in the current culture's ToString format in the second.
    /// </summary>
    private void UpdateListView()
    {
      bool filesPresent = false;
      System.Collections.ObjectModel.ReadOnlyCollection<DataloggerFileInfo> files = this.session.GetSystemService<IEngineerService>().GetDataloggerFileNamesFromProject;
      this.ListView1.Items.Clear();
      foreach (DataloggerFileInfo file in files)
      {
        var li = new ListViewItem(file.FileName);
        li.SubItems.Add(file.FileDate.ToString());
        this.ListView1.Items.Add(li);
        filesPresent = true;
      }

      // Only disables Open here; it is enabled again by UpdateButtonOpen once an item is selected.
      if (!filesPresent)
      {
        this.btnOpen.Enabled = false;
      }
    }

    /// <summary>
    /// Offline loads create a new data set straight from the path. Online loads reuse the existing
    /// online data set: it is made active, the file is validated, and only then is the
    /// configuration loaded into it.
    /// </summary>
    private ErrorInfo LoadFromFile()
    {
      ErrorInfo info = ErrorInfo.NoError;
      // Cleared so that a trigger-source message from an earlier attempt is not reported again for
      // this load.
      this.invalidTriggerSource = string.Empty;

      string configFilename = this.SelectedName;

      if (this.rdoOffline.Checked)
      {
        info = this.dataSetCollection.CreateOfflineDataSetFromFile(this.session, configFilename,true);
      }
      else if (this.rdoOnline.Checked)
      {
        if (this.IsOnlineDatasetMeasuring)
        {
          info.ErrorCode = (int)DataloggerErrorCode.LoggerIsMeasuring;
          info.ErrorMessage = Strings.CouldNotOpenSetCauseMeasuringActive;
          return info;
        }

        OnlineDataSet dataSet = this.dataSetCollection.OnlineDataSet;
        if (dataSet == null)
        {
          info.ErrorCode = (int)DataloggerErrorCode.DataSetInvalid;
          info.ErrorMessage = Strings.InvalidDataSet;
          return info;
        }

        // The active data set is switched before validation, so it stays switched even when
        // validation ends the load.
        this.dataSetCollection.ActiveDataSet = dataSet;
        info = this.session.GetSystemService<IConfigurationService>().ValidateConfiguration(this.SelectedName);
        // Trigger or monitor configuration errors that carry a message ask Yes/No; No returns the
        // validation result, while Yes, or an empty message, continues to the load below.
        if (info.ErrorCode == (int)DataloggerErrorCode.TriggerConfigError || info.ErrorCode == (int)DataloggerErrorCode.MonitorConfigError)
        {
          if (!string.IsNullOrEmpty(info.ErrorMessage))
          {
            if (MessageBox.Show(this, info.ErrorMessage, Strings.Warnung, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
              return info;
            }
          }
        }
        else if (info.ErrorCode != (int)DataloggerErrorCode.OK)
        {
          MessageBox.Show(this, info.ErrorMessage, Strings.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return info;
        }

        info = this.dataSetCollection.CreateOnlineDataSetFromFile(this.session, configFilename);
        Cursor.Current = Cursors.WaitCursor;
        // The wait cursor covers only the refresh of the newly active data set.
        this.dataSetCollection.ActiveDataSet.Refresh();
        Cursor.Current = Cursors.Default;
      }

      return info;
    }

    /// <summary>
    /// Project mode asks the engineering service for a file path for the selected name; file mode
    /// uses the path as typed. The configuration service reads the comment from that path, and any
    /// exception leaves the comment box empty.
    /// </summary>
    private void UpdateComment()
    {
      if (this.SelectedName == null)
      {
        return;
      }

      string iidFromFile = string.Empty;
      try
      {
        if (this.RdBtnProject.Checked && this.session.GetSystemService<IEngineerService>().IsProjectFeatureSupported)
        {
          iidFromFile = this.session.GetSystemService<IEngineerService>().GetDataloggerFileFromProject(this.SelectedName);
        }

        if (this.RdBtnPC.Checked)
        {
          iidFromFile = this.SelectedName;
        }

        this.txtComment.Text = this.session.GetSystemService<IConfigurationService>().GetComment(iidFromFile);
      }
      catch
      {
        this.txtComment.Text = "";
      }
      finally
      {
        // In project mode the whole directory containing the returned file is deleted recursively,
        // so that path is usable only within this method.
        if (this.RdBtnProject.Checked && Directory.Exists(Path.GetDirectoryName(iidFromFile)))
        {
          Directory.Delete(Path.GetDirectoryName(iidFromFile),true);
        }
      }
    }

    /// <summary>
    /// Project mode enables Open exactly when a list item is selected; file mode enables it exactly
    /// when the path box is not empty.
    /// </summary>
    private void UpdateButtonOpen()
    {
      bool enableOpenButton = false;

      if (this.RdBtnProject.Checked)
      {
        enableOpenButton = this.ListView1.SelectedItems.Count > 0;
      }
      else if (!string.IsNullOrEmpty(this.txtFileName.Text) | !string.IsNullOrEmpty(this.txtFileName.Text))
      {
        enableOpenButton = true;
      }

      this.btnOpen.Enabled = enableOpenButton;
    }

    /// <summary>
    /// Keeps the delete menu item, the comment and the Open button in step with the list selection;
    /// any exception is reported instead of propagating.
    /// </summary>
    private void OnListViewSelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        if (this.ListView1.SelectedItems == null)
        {
          return;
        }

        if (this.ListView1.SelectedItems.Count > 0)
        {
          this.menuItemDeleteDataSet.Enabled = true;
          if (this.RdBtnProject.Checked)
          {
            this.UpdateComment();                        
          }
        }
        else
        {
          this.menuItemDeleteDataSet.Enabled = false;
        }

        this.UpdateButtonOpen();
      }
      catch(Exception exp)
      {
        this.ShowErrorMessage(Strings.UnableToUpdateCommentFromDataset,exp);
      }
    }

    private void OnOpenClick(object sender, EventArgs e)
    {
      // Saved so the finally block restores it on every exit path, including the early return for
      // a measuring logger.
      Cursor currentCursor = this.Cursor;
      this.Cursor = Cursors.WaitCursor;

      System.Collections.ObjectModel.ReadOnlyCollection<XmlVariable> errorDetails = null;
      string message = string.Empty;
      ErrorInfo info = ErrorInfo.NoError;
      try
      {
        if (this.IsOnlineDatasetMeasuring)
        {
          MessageBox.Show(this,Strings.CouldNotOpenSetCauseMeasuringActive,Strings.Datalogger ,MessageBoxButtons.OK ,MessageBoxIcon.Information);
          return;
        }
        if (this.RdBtnProject.Checked)
        {
          info = this.LoadFromProject();
        }
        else
        {
          info = this.LoadFromFile();
        }

        // Yields null when Details is not this collection type, and then no missing-parameter list
        // is built.
        errorDetails = info.Details as System.Collections.ObjectModel.ReadOnlyCollection<XmlVariable>;

        if (info.ErrorCode == (int)DataloggerErrorCode.InvalidTriggerSource)
        {
          this.invalidTriggerSource = info.ErrorMessage;
        }

        if (errorDetails != null && errorDetails.Count > 0)
        {
          StringBuilder sb = new StringBuilder();
          foreach (XmlVariable variable in errorDetails)
          {
            // For example, channel 3 named Temp with code 5 and subcode 1 produces the line
            // "3:Temp (Code:5, SubCode:1)".
            sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}:{1} (Code:{2}, SubCode:{3})", variable.ChannelNumber, variable.Name,variable.Code,variable.SubCode));
          }

          message = string.Format(CultureSettings.RegionalSettings, Strings.WarningMissingCodeParameters, sb.ToString());
        }

        if (!string.IsNullOrEmpty(this.invalidTriggerSource))
        {
          // When there was no missing-parameter text, the resulting message begins with a blank
          // line.
          message = message + Environment.NewLine + Strings.InvalidTriggerSource;
        }

        if (!string.IsNullOrEmpty(message))
        {
          MessageBox.Show(this, message, Strings.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        // Reached whenever no exception was thrown, whatever error code the returned ErrorInfo
        // holds, so the modal dialog closes with OK.
        this.DialogResult = DialogResult.OK;
      }
      catch(Exception exp)
      {
        this.ShowErrorMessage(Strings.DataSetLoad, exp);
      }
      finally
      {
        this.Cursor = currentCursor;
      }
    }

    /// <summary>
    /// Mirrors LoadFromFile, but validation runs on the path resolved from the project name, and
    /// the online load goes through the static DataSets.CreateOnlineDataSetFromProject with the
    /// existing online data set.
    /// </summary>
    private ErrorInfo LoadFromProject()
    {
      ErrorInfo info = ErrorInfo.NoError;

      if (this.rdoOffline.Checked)
      {
        info = this.dataSetCollection.CreateOfflineDataSetFromProject(this.session, this.SelectedName, true);
      }
      else if (this.rdoOnline.Checked)
      {
        if (this.IsOnlineDatasetMeasuring)
        {
          info.ErrorCode = (int)DataloggerErrorCode.LoggerIsMeasuring;
          info.ErrorMessage = Strings.CouldNotOpenSetCauseMeasuringActive;
          return info;
        }

        OnlineDataSet dataSet = this.dataSetCollection.OnlineDataSet;
        if (dataSet == null)
        {
          info.ErrorCode = (int)DataloggerErrorCode.DataSetInvalid;
          info.ErrorMessage = Strings.InvalidDataSet;
          return info;
        }

        this.dataSetCollection.ActiveDataSet = dataSet;

        string iidFromFile = this.RetrieveConfigurationFilePath(this.SelectedName);

        info = this.session.GetSystemService<IConfigurationService>().ValidateConfiguration(iidFromFile);
        if (info.ErrorCode == (int)DataloggerErrorCode.TriggerConfigError || info.ErrorCode == (int)DataloggerErrorCode.MonitorConfigError)
        {
          if (!string.IsNullOrEmpty(info.ErrorMessage))
          {
            if (MessageBox.Show(this, info.ErrorMessage, Strings.Warnung, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
              return info;
            }
          }
        }
        else if (info.ErrorCode != (int)DataloggerErrorCode.OK)
        {
          MessageBox.Show(this, info.ErrorMessage, Strings.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return info;
        }

        info = DataSets.CreateOnlineDataSetFromProject(this.session, dataSet, this.SelectedName);
        Cursor.Current = Cursors.WaitCursor;
        this.dataSetCollection.ActiveDataSet.Refresh();
        Cursor.Current = Cursors.Default;
      }

      return info;
    }

    /// <summary>
    /// Returns an empty string when the project feature is not supported, so validation then
    /// receives no path.
    /// </summary>
    private string RetrieveConfigurationFilePath(string fileName)
    {
      if (this.session.GetSystemService<IEngineerService>().IsProjectFeatureSupported)
      {
        return this.session.GetSystemService<IEngineerService>().GetDataloggerFileFromProject(fileName);
      }
      else
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Double-click behaves like Open only when Open is currently enabled.
    /// </summary>
    private void OnListViewDoubleClick(object sender, EventArgs e)
    {
      if (this.btnOpen.Enabled)
      {
        this.btnOpen.PerformClick();
      }
    }

    private void OnDeleteDataSetClick(object sender, EventArgs e)
    {
      try
      {
        if (this.ListView1.SelectedItems == null || this.ListView1.SelectedItems.Count == 0)
        {
          return;
        }

        // Deletes by the selected item's file name; the list is rebuilt afterwards so the removed
        // entry disappears.
        this.session.GetSystemService<IEngineerService>().DeleteDataloggerFileFromProject(this.ListView1.SelectedItems[0].Text);
        if (this.projectSupported)
        {
          this.UpdateListView();
        }
      }
      catch(Exception exp)
      {
        this.ShowErrorMessage(Strings.UnableToDeleteFileFromProject,exp);
      }
    }

    /// <summary>
    /// When focus leaves the path box, a path that does not exist, or that FileInfo rejects by
    /// throwing, is cleared and the Open state recomputed. An existing path is left as typed.
    /// </summary>
    private void OnTxtFileNameLeave(object sender, EventArgs e)
    {
      try
      {
        if (string.IsNullOrEmpty(this.txtFileName.Text))
        {
          this.UpdateButtonOpen();
          return;
        }

        var xmlFile = new FileInfo(this.txtFileName.Text);
        if (!xmlFile.Exists)
        {
          this.txtFileName.Clear();
          this.UpdateButtonOpen();
        }
      }
      catch
      {
        this.txtFileName.Clear();
        this.UpdateButtonOpen();
      }
    }

    private void OnButtonFileSelectClick(object sender, EventArgs e)
    {
      try
      {
        var dlgFileOpen = new OpenFileDialog();

        var extension = this.session.GetSystemService<IDeviceOperations>().DataloggerFileExtension;
        // With an extension of "xyz", for example, the filter reads "datalogger configuration
        // (*.xyz)|*.xyz|all files (*.*)|*.*".
        dlgFileOpen.Filter = "datalogger configuration (*." + extension + ")|*." + extension + "|all files (*.*)|*.*";
        dlgFileOpen.Multiselect = false;
        dlgFileOpen.AutoUpgradeEnabled = false;

        if (dlgFileOpen.ShowDialog() == DialogResult.OK)
        {
          var xmlFile = new FileInfo(dlgFileOpen.FileName);
          // Only an existing file is accepted, and choosing one switches the source to file mode
          // before the comment is refreshed.
          if (xmlFile.Exists)
          {
            this.txtFileName.Text = dlgFileOpen.FileName;
            this.RdBtnProject.Checked = false;
            this.RdBtnPC.Checked = true;
            this.UpdateComment();
          }
        }

        this.UpdateButtonOpen();
      }
      catch (Exception exp)
      {
        this.ShowErrorMessage(Strings.UnableToSelectFile,exp);
      }
    }
    
    /// <summary>
    /// The two source radio buttons sit in different split-container panels, so WinForms does not
    /// group them, and this handler unchecks the file option by hand. Leaving project mode disables
    /// the list and clears its selection.
    /// </summary>
    private void OnRadioButtonProjectCheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (this.RdBtnProject.Checked)
        {
          this.RdBtnPC.Checked = false;
          this.ListView1.Enabled = true;
        }
        else
        {
          this.ListView1.Enabled = false;
          this.ListView1.SelectedItems.Clear();
        }

        this.UpdateComment();
        this.UpdateButtonOpen();
      }
      catch (Exception exp)
      {
        this.ShowErrorMessage(Strings.DataSetLoad,exp);
      }
    }

    private void ShowErrorMessage(string errorMessage,Exception exp)
    {
      // The box is owned by the engineering service's ParentForm rather than this dialog, and it
      // shows the given text followed by the exception message on a new line.
      MessageBox.Show( this.session.GetSystemService<IEngineerService>().ParentForm, errorMessage + Environment.NewLine + exp.Message, Strings.Error,MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    #endregion GUI EVENTS

    /// <summary>
    /// Without project support the file source is forced, its radio button is replaced by a plain
    /// label, and the list panel is collapsed.
    /// </summary>
    private void UpdateProjectOption(bool isProjectSupported)
    {
      if (isProjectSupported)
      {
        this.RdBtnProject.Checked = true;
        this.RdBtnPC.Checked = false;
        this.RdBtnPC.Visible = true;
        this.labelPC.Visible = false;
        this.splitContainerProject.Panel1Collapsed = false;
      }
      else
      {
        this.RdBtnProject.Checked = false;
        this.RdBtnPC.Checked = true;
        this.RdBtnPC.Visible = false;
        this.labelPC.Visible = true;
        // The height is measured before collapsing, and the form is then shrunk by that amount so
        // no empty space remains where the list was.
        int firstPanelSize = this.splitContainerProject.Panel1.Height;
        this.splitContainerProject.Panel1Collapsed = true;
        this.Height -= firstPanelSize;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region DESIGN

    /// <summary>
    /// The designer checks both source radio buttons, which is possible because they are in
    /// separate containers; UpdateProjectOption then sets the real state, and the CheckedChanged
    /// handler wired here runs during that call.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof(LoadDataSetDialog));
      this.Label2 = new System.Windows.Forms.Label();
      this.ContextMenu1 = new System.Windows.Forms.ContextMenu();
      this.menuItemDeleteDataSet = new System.Windows.Forms.MenuItem();
      this.ListView1 = new System.Windows.Forms.ListView();
      this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.RdBtnProject = new System.Windows.Forms.RadioButton();
      this.RdBtnPC = new System.Windows.Forms.RadioButton();
      this.splitContainerProject = new System.Windows.Forms.SplitContainer();
      this.Label4 = new System.Windows.Forms.Label();
      this.Label3 = new System.Windows.Forms.Label();
      this.txtComment = new System.Windows.Forms.TextBox();
      this.Panel1 = new System.Windows.Forms.Panel();
      this.rdoOffline = new System.Windows.Forms.RadioButton();
      this.rdoOnline = new System.Windows.Forms.RadioButton();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOpen = new System.Windows.Forms.Button();
      this.BtnFileSelect = new System.Windows.Forms.Button();
      this.txtFileName = new System.Windows.Forms.TextBox();
      this.labelPC = new System.Windows.Forms.Label();
      this.splitContainerProject.Panel1.SuspendLayout();
      this.splitContainerProject.Panel2.SuspendLayout();
      this.splitContainerProject.SuspendLayout();
      this.Panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // Label2
      // 
      resources.ApplyResources(this.Label2, "Label2");
      this.Label2.Name = "Label2";
      // 
      // ContextMenu1
      // 
      this.ContextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDeleteDataSet});
      // 
      // menuItemDeleteDataSet
      // 
      resources.ApplyResources(this.menuItemDeleteDataSet, "menuItemDeleteDataSet");
      this.menuItemDeleteDataSet.Index = 0;
      this.menuItemDeleteDataSet.Click += new System.EventHandler(this.OnDeleteDataSetClick);
      // 
      // ListView1
      // 
      this.ListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.ColumnHeader2});
      this.ListView1.ContextMenu = this.ContextMenu1;
      this.ListView1.FullRowSelect = true;
      this.ListView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.ListView1.HideSelection = false;
      resources.ApplyResources(this.ListView1, "ListView1");
      this.ListView1.MultiSelect = false;
      this.ListView1.Name = "ListView1";
      this.ListView1.TabStop = false;
      this.ListView1.UseCompatibleStateImageBehavior = false;
      this.ListView1.View = System.Windows.Forms.View.Details;
      this.ListView1.SelectedIndexChanged += new System.EventHandler(this.OnListViewSelectedIndexChanged);
      this.ListView1.DoubleClick += new System.EventHandler(this.OnListViewDoubleClick);
      // 
      // ColumnHeader1
      // 
      resources.ApplyResources(this.ColumnHeader1, "ColumnHeader1");
      // 
      // ColumnHeader2
      // 
      resources.ApplyResources(this.ColumnHeader2, "ColumnHeader2");
      // 
      // RdBtnProject
      // 
      resources.ApplyResources(this.RdBtnProject, "RdBtnProject");
      this.RdBtnProject.Checked = true;
      this.RdBtnProject.Name = "RdBtnProject";
      this.RdBtnProject.TabStop = true;
      this.RdBtnProject.UseVisualStyleBackColor = true;
      this.RdBtnProject.CheckedChanged += new System.EventHandler(this.OnRadioButtonProjectCheckedChanged);
      // 
      // RdBtnPC
      // 
      resources.ApplyResources(this.RdBtnPC, "RdBtnPC");
      this.RdBtnPC.Checked = true;
      this.RdBtnPC.Name = "RdBtnPC";
      this.RdBtnPC.TabStop = true;
      this.RdBtnPC.UseVisualStyleBackColor = true;
      // 
      // splitContainerProject
      // 
      resources.ApplyResources(this.splitContainerProject, "splitContainerProject");
      this.splitContainerProject.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.splitContainerProject.Name = "splitContainerProject";
      // 
      // splitContainerProject.Panel1
      // 
      this.splitContainerProject.Panel1.Controls.Add(this.ListView1);
      this.splitContainerProject.Panel1.Controls.Add(this.Label2);
      this.splitContainerProject.Panel1.Controls.Add(this.RdBtnProject);
      // 
      // splitContainerProject.Panel2
      // 
      this.splitContainerProject.Panel2.Controls.Add(this.labelPC);
      this.splitContainerProject.Panel2.Controls.Add(this.RdBtnPC);
      this.splitContainerProject.Panel2.Controls.Add(this.BtnFileSelect);
      this.splitContainerProject.Panel2.Controls.Add(this.txtFileName);
      this.splitContainerProject.Panel2.Controls.Add(this.Label4);
      this.splitContainerProject.Panel2.Controls.Add(this.Label3);
      this.splitContainerProject.Panel2.Controls.Add(this.txtComment);
      this.splitContainerProject.Panel2.Controls.Add(this.Panel1);
      this.splitContainerProject.Panel2.Controls.Add(this.btnCancel);
      this.splitContainerProject.Panel2.Controls.Add(this.btnOpen);
      // 
      // Label4
      // 
      resources.ApplyResources(this.Label4, "Label4");
      this.Label4.Name = "Label4";
      // 
      // Label3
      // 
      resources.ApplyResources(this.Label3, "Label3");
      this.Label3.Name = "Label3";
      // 
      // txtComment
      // 
      this.txtComment.AcceptsReturn = true;
      this.txtComment.AcceptsTab = true;
      this.txtComment.AllowDrop = true;
      resources.ApplyResources(this.txtComment, "txtComment");
      this.txtComment.Name = "txtComment";
      this.txtComment.ReadOnly = true;
      this.txtComment.TabStop = false;
      // 
      // Panel1
      // 
      this.Panel1.Controls.Add(this.rdoOffline);
      this.Panel1.Controls.Add(this.rdoOnline);
      resources.ApplyResources(this.Panel1, "Panel1");
      this.Panel1.Name = "Panel1";
      this.Panel1.TabStop = true;
      // 
      // rdoOffline
      // 
      this.rdoOffline.Checked = true;
      resources.ApplyResources(this.rdoOffline, "rdoOffline");
      this.rdoOffline.Name = "rdoOffline";
      this.rdoOffline.TabStop = true;
      // 
      // rdoOnline
      // 
      resources.ApplyResources(this.rdoOnline, "rdoOnline");
      this.rdoOnline.Name = "rdoOnline";
      this.rdoOnline.TabStop = true;
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Name = "btnCancel";
      // 
      // btnOpen
      // 
      resources.ApplyResources(this.btnOpen, "btnOpen");
      this.btnOpen.Name = "btnOpen";
      this.btnOpen.Click += new System.EventHandler(this.OnOpenClick);
      // 
      // BtnFileSelect
      // 
      resources.ApplyResources(this.BtnFileSelect, "BtnFileSelect");
      this.BtnFileSelect.Name = "BtnFileSelect";
      this.BtnFileSelect.TabStop = false;
      this.BtnFileSelect.UseVisualStyleBackColor = true;
      this.BtnFileSelect.Click += new System.EventHandler(this.OnButtonFileSelectClick);
      // 
      // txtFileName
      // 
      resources.ApplyResources(this.txtFileName, "txtFileName");
      this.txtFileName.Name = "txtFileName";
      this.txtFileName.TabStop = false;
      this.txtFileName.Leave += new System.EventHandler(this.OnTxtFileNameLeave);
      // 
      // labelPC
      // 
      resources.ApplyResources(this.labelPC, "labelPC");
      this.labelPC.Name = "labelPC";
      // 
      // LoadDataSetDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.splitContainerProject);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LoadDataSetDialog";
      this.ShowInTaskbar = false;
      this.splitContainerProject.Panel1.ResumeLayout(false);
      this.splitContainerProject.Panel1.PerformLayout();
      this.splitContainerProject.Panel2.ResumeLayout(false);
      this.splitContainerProject.Panel2.PerformLayout();
      this.splitContainerProject.ResumeLayout(false);
      this.Panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion DESIGN
  }
}
