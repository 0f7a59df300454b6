/*
 * A popup dialog view that lists sample rates in a list box and reports the one the user picks.
 * Assigning SampleRates rebuilds the list, formatting each rate with the frame environment's
 * regional culture and pairing the text with its numeric value in a ListItem. SelectedSampleRate
 * reads or selects items by that value. A double-click commits the parent dialog, so a pick can be
 * confirmed directly from the list.
 */
using Common = Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Command;
using Lanrovel.Oscilloscope2.Contracts.Model;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
  public class SampleRateSelectionView : UserControl, ISampleRateSelectionView
  {
    #region Constructors

    public SampleRateSelectionView(IToolBase toolBase)
    {

      ToolBase = toolBase;
      InitializeComponent();
      // Empties any items placed by the designer or resources, so the list holds only what
      // SampleRates supplies.
      SampleRateListBox.Items.Clear();
    }

    #endregion



    #region IView implementation

    public IToolBase ToolBase { get; private set; }

    public IPresenter Presenter { get; set; }

    /// <summary>
    /// Always reports read-only; values written to it are discarded.
    /// </summary>
    public bool IsReadOnly { get { return true; } set { } }

    public void RefreshView()
    { }
    #endregion

    #region IPopupDialogView implementation

    public IViewContainerPopupDialog ParentDialog { get; set; }

    public bool IsReloadable
    {
      get
      {
        return false;
      }
    }


    public void Reload()
    { }

    public void SetDefaultFocus()
    { }

    public void Close()
    { }
    #endregion


    #region ISampleRateSelectionView implementation

    private IEnumerable<ulong> _sampleRates;
    public IEnumerable<ulong> SampleRates
    {
      get
      {
        return _sampleRates;
      }
      set
      {
        _sampleRates = value;

        // The list is cleared before the null check, so assigning null empties it and leaves the
        // backing field null.
        SampleRateListBox.Items.Clear();
        if (_sampleRates == null)
          return;

        // The culture is fetched once per assignment. ToolBase and its factory chain must be
        // non-null here, since no null-conditional access is used.
        var culture = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture;

        foreach (var rate in _sampleRates)
        {
          SampleRateListBox.Items.Add(new ListItem(global::Lanrovel.Oscilloscope2.Common.Converter.ToString(culture, rate).Trim(), rate));
        }
      }
    }

    public ulong SelectedSampleRate
    {
      get
      {
       // Returns 0 when nothing is selected, so 0 also means no selection.
       var selectedItem = SampleRateListBox.SelectedItem as ListItem;
        return selectedItem != null ? selectedItem.Value : 0uL;
      }
      set
      {
        // Selects the first item whose value equals the given rate. With 1000 and 2000 listed,
        // setting 2000 selects the second item, and setting 1500 clears the selection.
        foreach (ListItem item in SampleRateListBox.Items)
        {
          if (item.Value == value)
          {
            SampleRateListBox.SelectedItem = item;
            return;
          }
        }
        SampleRateListBox.SelectedItem = null;
      }
    }

    #endregion

    private void SampleRateListBox_DoubleClick(object sender, EventArgs e)
    {
      // A double-click with no ParentDialog attached does nothing.
      if (ParentDialog != null)
      {
         ParentDialog.Commit();
      }
    }
    #region Nested types
    /// <summary>
    /// Pairs a rate with its display text. ToString returns the text because the list box displays
    /// items through their ToString.
    /// </summary>
    private class ListItem
    {
      public ListItem(string text, ulong value)
      {
        _text = text;
        _value = value;
      }

      public string Text => _text;

      public ulong Value
      {
        get { return _value; }
      }

      public override string ToString()
      {
        return _text;
      }

      private readonly ulong _value;
      private readonly string _text;
    }
    #endregion
    #region Non public services

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ListBox SampleRateListBox;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label1;

    public void CleanUp()
    {
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SampleRateSelectionView));
      SampleRateListBox = new System.Windows.Forms.ListBox();
      panel1 = new System.Windows.Forms.Panel();
      label1 = new System.Windows.Forms.Label();
      panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // SampleRateListBox
      // 
      resources.ApplyResources(SampleRateListBox, "SampleRateListBox");
      SampleRateListBox.FormattingEnabled = true;
      SampleRateListBox.Name = "SampleRateListBox";
      SampleRateListBox.DoubleClick += new EventHandler(SampleRateListBox_DoubleClick);
      // 
      // panel1
      // 
      panel1.Controls.Add(label1);
      resources.ApplyResources(panel1, "panel1");
      panel1.Name = "panel1";
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // SampleRateSelectionView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Inherit;
      this.Controls.Add(SampleRateListBox);
      this.Controls.Add(panel1);
      this.Name = "SampleRateSelectionView";
      panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    #region IPopupDialogView members

    int IPopupDialogView.Width
    {
      get
      {
        return this.Width;
      }
    }

    int IPopupDialogView.Height
    {
      get
      {
        return this.Height;
      }
    }
    #endregion
  }
}
