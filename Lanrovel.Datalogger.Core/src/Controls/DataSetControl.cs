using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Core.HelperClasses;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanrovel.Datalogger.Core.Controls
{
  /// <summary>
  /// This control is added for DataSetsList in Signalyzer main window. 
  /// It displays the Available DataSets and allows the user to switch between them
  /// </summary>
  public class DataSetControl : UserControl
  {
    #region Fields

    private DataSets dataSetCollection;
    private EventHandler<DataSetCollectionUpdatedEventArgs> dataSetCollectionUpdatedHandler;
    private EventHandler<ActiveDataSetChangedEventArgs> activeDataSetChangedHandler;
    private ISession currentSession;
    private IContainer components;
    private ComboBox cmbBxDataSets;
    private Label lblDataSet;
    private Panel pnlMain;
    private ToolTip toolTipActiveDataSet = new ToolTip();
    #endregion

    #region Construction     
    /// <summary>
    /// Constructor
    /// </summary>
    public DataSetControl()
    {
      InitializeComponent();

      // The handlers are kept in fields so the same delegate instances can be unsubscribed later
      // when the collection is replaced.
      dataSetCollectionUpdatedHandler = new EventHandler<DataSetCollectionUpdatedEventArgs>(OnDataSetCollectionChangedEvent);
      activeDataSetChangedHandler = new EventHandler<ActiveDataSetChangedEventArgs>(OnActiveDataSetChangedEvent);
    }

    /// <summary>
    /// Initializes the control with the specified dataset collection.
    /// </summary>
    /// <param name="dataSetCollection">The data set collection.</param>
    public void InitializeControl(DataSets dataSetCollection)
    {
      try
      {
        // On re-initialization, detach from the previous collection so its events no longer
        // rebuild or reselect this list.
        if (this.dataSetCollection != null)
        {
          this.dataSetCollection.DataSetCollectionChangedEvent -= dataSetCollectionUpdatedHandler;
          this.dataSetCollection.ActiveDataSetChangedEvent -= activeDataSetChangedHandler;
        }

        this.dataSetCollection = dataSetCollection;
        this.dataSetCollection.DataSetCollectionChangedEvent += dataSetCollectionUpdatedHandler;
        this.dataSetCollection.ActiveDataSetChangedEvent += activeDataSetChangedHandler;
      }
      catch (Exception)
      {
        currentSession.GetSystemService<IExceptionService>().ShowDataloggerError("Error in initializing dataset collection UI.");
      }
    }

    /// <summary>
    /// Sets the Current session to control
    /// </summary>
    /// <param name="session">The session</param>
    public void SetSession(ISession session)
    {
      // A null session is ignored and any earlier session is kept.
      if (session != null)
      {
        currentSession = session;
      }
    }

    #endregion

    #region Events Handling

    /// <summary>
    /// Called whenever DataSet in IDataSetCollection has been adder/removed. 
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">DataSetCollectionUpdatedEventArgs event args</param>
    private void OnDataSetCollectionChangedEvent(object sender, DataSetCollectionUpdatedEventArgs e)
    {
      try
      {
        // The list is rebuilt from scratch on every change, so the previous selection is lost
        // until the active dataset is matched again.
        cmbBxDataSets.Items.Clear();

        // Adding the OnlineDataSet first.
        if (dataSetCollection.OnlineDataSet != null)
        {
          // The online dataset always takes number 1 and an upper-case name between dashes, e.g.
          // "abc" gives "1:-ABC-".
          cmbBxDataSets.Items.Add(new ComboBoxItem(dataSetCollection.OnlineDataSet, string.Format(Engineering.CultureSettings.RegionalSettings, "{0}:-{1}-", 1,
          dataSetCollection.OnlineDataSet.DisplayName.ToUpper(Engineering.CultureSettings.RegionalSettings))));
        }

        int index = 0;
        // Starts at 1 and is incremented before use, so file entries are numbered from 2 even when
        // there is no online dataset.
        int count = 1;
        IDataSet dataSet = null;

        // Indices are read until GetDataSet returns null; the index only advances on a non-null
        // result.
        do
        {
          dataSet = dataSetCollection.GetDataSet(index);

          if (dataSet != null)
          {
            // MergeList DataSet and OnlineDataset will be added while adding Merge and Online DataSet.
            if (!(dataSet is MergeDataSet) && !(dataSet is OnlineDataSet))
            {
              count++;
              cmbBxDataSets.Items.Add(new ComboBoxItem(dataSet, count+": "+dataSet.DisplayName));
            }

            index++;
          }
        }
        while (dataSet != null);

        // If the MergeDataset is not null then add it
        if (dataSetCollection.MergeDataSet != null)
        {
          // The merge dataset goes last, without a number, e.g. "xy" gives "-XY-".
          cmbBxDataSets.Items.Add(new ComboBoxItem(dataSetCollection.MergeDataSet, string.Format(Engineering.CultureSettings.RegionalSettings, "-{0}-", dataSetCollection.MergeDataSet.DisplayName.ToUpper(Engineering.CultureSettings.RegionalSettings))));
        }

        // If there are no dataset avaialble then clear the dataset control list else make control enable.
        if (dataSetCollection.Count == 0)
        {
          cmbBxDataSets.Items.Clear();
          cmbBxDataSets.Enabled = false;
        }
        else
        {
          cmbBxDataSets.Enabled = true;
        }
      }
      catch (Exception)
      {
        currentSession.GetSystemService<IExceptionService>().ShowDataloggerError("Error occured in add/remove dataset.");
      }
    }

    /// <summary>
    /// Called whenever ActiveDataSet has been changed.
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">ActiveDataSetChangedEventArgs event args</param>
    private void OnActiveDataSetChangedEvent(object sender, ActiveDataSetChangedEventArgs e)
    {
      try
      {
        // Items are matched by reference; if none matches, the current selection stays as it is.
        foreach (ComboBoxItem item in cmbBxDataSets.Items)
        {
          IDataSet ds = (IDataSet)item.Value;

          if (ds == dataSetCollection.ActiveDataSet)
          {
            // Setting SelectedItem raises SelectedIndexChanged; the equality check there stops the
            // active dataset from being assigned again.
            cmbBxDataSets.SelectedItem = item;

            //Set Tool tip for ActiveDataSet as control is not fully visible
            if (ds is MergeDataSet)
            {
              // The merge dataset gets no tooltip.
              toolTipActiveDataSet.SetToolTip(cmbBxDataSets, string.Empty);
            }
            else
            {
              toolTipActiveDataSet.SetToolTip(cmbBxDataSets, ds.DisplayName);
            }
            return;
          }
        }
      }
      catch (Exception)
      {
        currentSession.GetSystemService<IExceptionService>().ShowDataloggerError(Strings.ActiveDataSetError);
      }
    }

    /// <summary>
    /// Set the ActiveDataSet for the Dataloggoer On the basis of selecetd data set.
    /// </summary>
    /// <param name="sender">The sender object</param>
    /// <param name="e">EventArgs event args</param>
    private void cmbBxDataSets_SelectedIndexChanged(object sender, EventArgs e)
    {
      ComboBoxItem item = (ComboBoxItem)cmbBxDataSets.SelectedItem;
      // SelectedItem is null after the list is cleared.
      if (item == null)
      {
        return;
      }

      if (dataSetCollection.ActiveDataSet == item.Value)
      {
        return;
      }

      dataSetCollection.ActiveDataSet = (IDataSet)item.Value;
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.dataSetCollection != null)
      {
        this.dataSetCollection.DataSetCollectionChangedEvent -= dataSetCollectionUpdatedHandler;
        this.dataSetCollection.ActiveDataSetChangedEvent -= activeDataSetChangedHandler;
      }
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(DataSetControl));
      cmbBxDataSets = new ComboBox();
      lblDataSet = new Label();
      pnlMain = new Panel();
      pnlMain.SuspendLayout();
      SuspendLayout();
      // 
      // cmbBxDataSets
      // 
      resources.ApplyResources(cmbBxDataSets, "cmbBxDataSets");
      cmbBxDataSets.DropDownStyle = ComboBoxStyle.DropDownList;
      cmbBxDataSets.FormattingEnabled = true;
      cmbBxDataSets.Name = "cmbBxDataSets";
      cmbBxDataSets.SelectedIndexChanged += new EventHandler(cmbBxDataSets_SelectedIndexChanged);
      // 
      // lblDataSet
      // 
      resources.ApplyResources(lblDataSet, "lblDataSet");
      lblDataSet.ForeColor = Color.Black;
      lblDataSet.Name = "lblDataSet";
      // 
      // pnlMain
      // 
      pnlMain.Controls.Add(cmbBxDataSets);
      pnlMain.Controls.Add(lblDataSet);
      resources.ApplyResources(pnlMain, "pnlMain");
      pnlMain.Name = "pnlMain";
      // 
      // DataSetControl
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Inherit;
      Controls.Add(pnlMain);
      Name = "DataSetControl";
      pnlMain.ResumeLayout(false);
      pnlMain.PerformLayout();
      ResumeLayout(false);
    }

    #endregion
  }
}
