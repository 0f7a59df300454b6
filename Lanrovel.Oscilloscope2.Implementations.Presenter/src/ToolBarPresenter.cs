/*
 * Runs the oscilloscope toolbar: it turns command names from the toolbar into actions on the graph
 * view, the device presenters, popup dialogs and oscillogram file storage, and keeps each
 * command's enabled and checked state in line with the selected oscillogram, the device connection
 * and read-only mode. Initialize binds the toolbar view and subscribes to channel, tool-base and
 * connection events, while the OscilloscopeView setter subscribes to oscillogram selection. Each
 * of these events, UpdateView, and most state-changing commands end in RefreshCommandStates, which
 * is the single place that recomputes toolbar state. Cleanup reads OscilloscopeView, so that
 * property must still be set when Cleanup runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Lanrovel.Oscilloscope2.Common;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Adapter;
using Lanrovel.Oscilloscope2.Contracts.Exceptions;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.Presenter
{
  internal sealed class ToolBarPresenter : IToolBarPresenter
  {
    #region fields
    /// <summary>
    /// The oscillogram whose Channels.ChannelSignalSourceChanged event is currently subscribed; it
    /// is kept so the handler can be detached again when the selection changes or on Cleanup.
    /// </summary>
    private IOscillogram _selectedOscillogram;
    private IOscilloscopeView _oscilloscopeView;
    /// <summary>
    /// Opaque state returned by the project save view's CreateMemento and handed back through
    /// SetMemento the next time the dialog opens; it is null before the first save.
    /// </summary>
    private object _fileSaveViewMemento;
    /// <summary>
    /// Same round trip as the save memento, but for the project file selection view used by Load.
    /// </summary>
    private object _fileSelectionViewMemento;
    /// <summary>
    /// Accepted in the open-file filter next to the current extension; saving only ever appends
    /// FileExtension.
    /// </summary>
    private const string FileExtensionLegacy = "los_xml";
    private const string FileExtension = "los";
    #endregion

    /// <summary>
    /// Set only from a committed project save dialog, and only while it is still false, so once
    /// true it stays true for the life of this presenter and every later Save skips the project
    /// dialog.
    /// </summary>
    private bool saveAsExternalFileUntilRestart;

    #region IView implementation
    /// <summary>
    /// The `as` cast gives null for both a null view and a view of another type, so both cases
    /// throw InvalidCastException before any event is subscribed.
    /// </summary>
    public void Initialize(IView view) {
      ToolBarView = view as IToolBarView;
      if (ToolBarView == null) {
        throw new InvalidCastException("View instance is of wrong type.");
      }

      _selectedOscillogram = ToolBarView.Oscillograms.SelectedOscillogram;
      if (_selectedOscillogram != null) {
        // Subscribing here covers an oscillogram that was already selected before this presenter
        // existed; later selections are moved by Oscillograms_OscillogramSelected.
        _selectedOscillogram.Channels.ChannelSignalSourceChanged += Channels_ChannelSignalSourceChanged;
      }

      ToolBarView.ToolBase.PropertyChanged += ToolBase_PropertyChanged;
      ToolBarView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged += DeviceAdapter_ConnectionStateChanged;
      // Passing null puts the toolbar into the "no usable oscillogram" state even if one is
      // selected; the real state arrives with the next selection event, connection change or
      // UpdateView.
      RefreshCommandStates(null);
    }

    public void Cleanup() {
      // Runs first because RefreshCommandStates does nothing once ToolBarView is null, so this is
      // the last chance to reset the toolbar to its empty state.
      RefreshCommandStates(null);

      OscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected -= Oscillograms_OscillogramSelected;
      if (_selectedOscillogram != null) {
        _selectedOscillogram.Channels.ChannelSignalSourceChanged -= Channels_ChannelSignalSourceChanged;
      }
      if (ToolBarView != null) {
        ToolBarView.ToolBase.PropertyChanged -= ToolBase_PropertyChanged;
        ToolBarView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionStateChanged -= DeviceAdapter_ConnectionStateChanged;
      }
      _selectedOscillogram = null;
      ToolBarView = null;
    }

    /// <summary>
    /// Recomputes command states for the oscillogram this presenter is tracking, not for whatever
    /// the view reports as selected.
    /// </summary>
    public void UpdateView() {
      RefreshCommandStates(_selectedOscillogram);
    }

    public IToolBarView ToolBarView { get; private set; }

    public IOscilloscopeView OscilloscopeView {
      get { return _oscilloscopeView; }
      // Moves the OscillogramSelected subscription from the old view to the new one, so at most
      // one view drives selection updates; assigning the same view again unsubscribes and
      // resubscribes, leaving one subscription.
      set {
        if (_oscilloscopeView != null) {
          _oscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected -= Oscillograms_OscillogramSelected;
        }
        _oscilloscopeView = value;
        if (_oscilloscopeView != null) {
          _oscilloscopeView.ToolBarView.Oscillograms.OscillogramSelected += Oscillograms_OscillogramSelected;
        }
      }
    }

    /// <summary>
    /// Returns false only for an unknown name and for the few handlers that report failure; most
    /// handlers return true even when they end up doing nothing.
    /// </summary>
    public bool CommandClicked(string name) {
      switch (name) {
        case "StartRecording2":
        case "StartRecording":
          return ExecuteStartRecording();
        case "StartConfiguredRecording":
          return ExecuteStartConfiguredRecording();
        case "StopRecording":
          return ExecuteStopRecording();
        case "StartCharging":
          return ExecuteStartCharging();
        // Both checked states are read before either is written. When the write option is off and
        // the trigger option is on, clicking turns the trigger off and the write option on, so
        // clicking never leaves both unchecked. Example: trigger on, write off, click gives
        // trigger off, write on.
        case "ActivateTriggerOption": {
          bool activateTriggerOption = ToolBarView.GetCommandChecked("ActivateTriggerOption");
          bool writeSettingsToDeviceOption = ToolBarView.GetCommandChecked("WriteSettingsToDeviceOption");
          ToolBarView.SetCommandChecked(name, !activateTriggerOption);
          if (!writeSettingsToDeviceOption) {
            if (activateTriggerOption) {
              ToolBarView.SetCommandChecked("WriteSettingsToDeviceOption", true);
            }

          }
          return true;
        }
        // Mirror of the trigger case: turning off the write option while the trigger option is off
        // turns the trigger option on.
        case "WriteSettingsToDeviceOption": {
            bool activateTriggerOption = ToolBarView.GetCommandChecked("ActivateTriggerOption");
            bool writeSettingsToDeviceOption = ToolBarView.GetCommandChecked("WriteSettingsToDeviceOption");
            ToolBarView.SetCommandChecked(name, !writeSettingsToDeviceOption);
            if (!activateTriggerOption) {
              if (writeSettingsToDeviceOption) {
                ToolBarView.SetCommandChecked("ActivateTriggerOption", true);
              }
            }
            return true;
        }
        case "Load":
          return ExecuteLoad();
        case "Save":
          return ExecuteSave();
        case "Close":
          return ExecuteClose();
        case "CopyAsText":
          return ExecuteCopyAsText();
        case "CopyAsTable":
          return ExecuteCopyAsTable();
        case "CopyAsImage":
          return ExecuteCopyAsImage();
        case "CopyAsRawValues":
          return ExecuteCopyAsRawValues();
        case "Print":
          return ExecutePrint();
        case "Zoom":
          return ExecuteZoom();
        case "ShowCursor":
          return ExecuteShowCursor();
        case "CenterCursor1":
          return ExecuteCenterCursor1();
        case "CenterCursor2":
          return ExecuteCenterCursor2();
        case "LoadOscillogram":
          return ExecuteLoadOscillogram();
        case "Autoscale":
          return ExecuteAutoscale();
        case "SetAllToZeroLevel":
          return ExecuteSetAllToZeroLevel();
        case "ResetRecordingSetup":
          return ExecuteResetRecordingSetup();
        case "ToolSettings":
          return ExecuteToolSettings();

      }
      return false;
    }

    /// <summary>
    /// The view shows the summarization choice as 1 for StaticValues and 2 for any other value; on
    /// commit 1 maps back to StaticValues and any other number to Accumulated. Cancelling leaves
    /// all three settings unchanged.
    /// </summary>
    private bool ExecuteToolSettings() {
      IViewContainerPopupDialog popupDialog = OscilloscopeView.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(OscilloscopeView.ToolBase);
      IToolSettingsView toolSettingsView = OscilloscopeView.ToolBase.ViewFactory.CreateView<IToolSettingsView>(OscilloscopeView.ToolBase);
      toolSettingsView.LoadAlwaysWithoutRequest = OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive;
      toolSettingsView.StartRecordingAlwaysAfterStop = OscilloscopeView.ToolBase.IsAutoStartRecordingActive;
      toolSettingsView.SummarizationMethod = GlobalToolSettings.Instance.CursorValuesSummarizationSelection == SummarizationMethod.StaticValues ? 1 : 2;
      popupDialog.Title = Resources.ToolSettings;
      popupDialog.View = toolSettingsView;
      popupDialog.ShowPopupDialog();
      if (!popupDialog.IsCommitted){
        return true;
      }

      OscilloscopeView.ToolBase.IsOscillogramAutoLoadActive = toolSettingsView.LoadAlwaysWithoutRequest;
      OscilloscopeView.ToolBase.IsAutoStartRecordingActive = toolSettingsView.StartRecordingAlwaysAfterStop;
      GlobalToolSettings.Instance.CursorValuesSummarizationSelection = toolSettingsView.SummarizationMethod == 1 ? SummarizationMethod.StaticValues : SummarizationMethod.Accumulated;

      return true;
    }

    private  bool ExecuteResetRecordingSetup()
    {
      // The merged check comes first, so an object that is both merged and online is treated as
      // merged; an oscillogram of neither kind is left untouched.
      var mergedOscillogram = OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram as IMergedOscillogram;
      var onlineOscillogram = OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram as IOnlineOscillogram;
      if (mergedOscillogram != null)
      {
        foreach (var containedOscillogram in mergedOscillogram.MergedOscillograms)
        {
          // Shifts every contained oscillogram back to position 0 inside the merged view.
          mergedOscillogram.SetPosition(containedOscillogram, 0);
        }
      }
      else if (onlineOscillogram != null)
      {
        onlineOscillogram.RestoreSetup();
      }
      return true;
    }

    private bool ExecuteSetAllToZeroLevel()
    {
      OscilloscopeView.GraphView.SetAllToZero();
      return true;
    }

    private bool ExecuteAutoscale()
    {
      OscilloscopeView.GraphView.AutoScale();
      return true;
    }
    

    private bool ExecuteLoadOscillogram() {
      // Uses the first online oscillogram in the collection, which need not be the selected one;
      // without one the command reports false.
      IOnlineOscillogram onlineOscillogram = OscilloscopeView.ToolBarView.Oscillograms.Find<IOnlineOscillogram>();
      if (onlineOscillogram == null) {
        return false;
      }
      // When the device reports that no oscillogram is available, the user is asked, and a
      // confirmation uploads only the settings, with no autoscale. Otherwise the recorded data are
      // uploaded and autoscaled.
      if (!OscilloscopeView.ToolBase.DeviceFacade.CheckIfOscillogramIsAvailable()) {
        IViewContainerPopupDialog popupDialog = OscilloscopeView.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(OscilloscopeView.ToolBase);
        ISimpleRequestView requestView = OscilloscopeView.ToolBase.ViewFactory.CreateView<ISimpleRequestView>(OscilloscopeView.ToolBase);
        requestView.RequestText = Resources.OszillogramNotAvailable;
        popupDialog.Title = Resources.LoadOscillogramFile;
        popupDialog.View = requestView;

        popupDialog.ShowPopupDialog();
        if (!popupDialog.IsCommitted){
          return true;
        }
        try {
          OscilloscopeView.StatusView.SetMessage(Resources.Loading, true);
          OscilloscopeView.ToolBase.DeviceFacade.UploadOscillogramSettings(onlineOscillogram);
          RefreshCommandStates(onlineOscillogram);
          OscilloscopeView.StatusView.Message = string.Empty;
          // The settings-changed hint is cleared only after a successful upload; on any exception
          // the status shows the failure text and the hint stays as it was.
          ToolBarView.SettingsChangedHintActive = false;
        } catch (Exception) {
          OscilloscopeView.StatusView.Message = Resources.LoadingFailed;
        }
        return true;
      }

      try {
        OscilloscopeView.StatusView.SetMessage(Resources.Loading, true);
        OscilloscopeView.ToolBase.DeviceFacade.UploadOscillogramData(onlineOscillogram);
        OscilloscopeView.ToolBase.AutoScale(onlineOscillogram);
        RefreshCommandStates(onlineOscillogram);
        OscilloscopeView.StatusView.Message = string.Empty;
        ToolBarView.SettingsChangedHintActive = false;
      } catch (Exception) {
        OscilloscopeView.StatusView.Message = Resources.LoadingFailed;
      }
      return true;
    }

    private bool ExecuteCenterCursor2()
    {
      OscilloscopeView.GraphView.CenterCursor2();
      return true;
    }

    private bool ExecuteCenterCursor1()
    {
      OscilloscopeView.GraphView.CenterCursor1();
      return true;
    }

    private bool ExecuteShowCursor()
    {
      IOscillogram selectedOscillogram = OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram;

        if (selectedOscillogram != null){
          if (selectedOscillogram.CursorChannel != null) {
            // Both indices at 0 are taken as cursors that were never placed, so both are centered.
            if (selectedOscillogram.Cursor1Index == 0 && selectedOscillogram.Cursor2Index == 0)
            {
              OscilloscopeView.GraphView.CenterCursor1();
              OscilloscopeView.GraphView.CenterCursor2();
            }
            else
            {
              // Only an index strictly above the cursor channel's value count is re-centered.
              // Example: with 500 recorded values, Cursor1Index 700 and Cursor2Index 120, only
              // cursor 1 is centered; an index of exactly 500 is left alone.
              if (selectedOscillogram.Cursor1Index > selectedOscillogram.CursorChannel.RecordedValues.Count)
              {
                OscilloscopeView.GraphView.CenterCursor1();
              }
              if (selectedOscillogram.Cursor2Index > selectedOscillogram.CursorChannel.RecordedValues.Count) {
                OscilloscopeView.GraphView.CenterCursor2();
              }
            }
          } else {
            // Without a cursor channel both indices are reset to 0, so the next time a channel
            // exists the "both zero" branch centers both cursors.
            selectedOscillogram.Cursor1Index = 0;
            selectedOscillogram.Cursor2Index = 0;
          }

            // Cursor visibility follows the toolbar's ShowCursor checked state, and CenterCursor
            // is enabled only while the cursor is visible.
            selectedOscillogram.IsCursorVisible = OscilloscopeView.ToolBarView.GetCommandChecked("ShowCursor");
            OscilloscopeView.ToolBarView.SetCommandEnabled("CenterCursor", selectedOscillogram.IsCursorVisible);
        } else {
            // With nothing selected the toggle is forced off, so the toolbar cannot show a cursor
            // state that belongs to no oscillogram.
            OscilloscopeView.ToolBarView.SetCommandChecked("ShowCursor", false);
            OscilloscopeView.ToolBarView.SetCommandEnabled("CenterCursor", false);
        }

      return true;
    }

    private bool ExecuteZoom()
    {
      // Zooming on the graph simply mirrors the Zoom toggle's checked state.
      OscilloscopeView.GraphView.IsZoomingActive = OscilloscopeView.ToolBarView.GetCommandChecked("Zoom");
      return true;
    }

    private bool ExecutePrint()
    {
      // A new printer view is created on every click; when no printer is available the command
      // does nothing and still reports success.
      var printer = OscilloscopeView.ToolBase.ViewFactory.CreateView<IPrinterView>(OscilloscopeView.ToolBase);
      if (printer.IsPrinterAvailable()) {
        printer.Print();
      }
      return true;
    }

    private bool ExecuteCopyAsRawValues()
    {
      // Each copy command creates a fresh clipboard operator and gives it the graph view, which
      // supplies the data in the chosen format.
      ToolBarView.ToolBase.ViewFactory.CreateClipboardOperator().CopyAsRawValues(OscilloscopeView.GraphView);
      return true;
    }

    private bool ExecuteCopyAsImage()
    {
      ToolBarView.ToolBase.ViewFactory.CreateClipboardOperator().CopyAsImage(OscilloscopeView.GraphView);
      return true;
    }

    private bool ExecuteCopyAsTable()
    {
      ToolBarView.ToolBase.ViewFactory.CreateClipboardOperator().CopyAsTable(OscilloscopeView.GraphView);
      return true;
    }

    private bool ExecuteCopyAsText()
    {
      ToolBarView.ToolBase.ViewFactory.CreateClipboardOperator().CopyAsText(OscilloscopeView.GraphView);
      return true;
    }

    private bool ExecuteClose()
    {
      // Removes whatever the collection reports as selected; this method does not refresh command
      // states itself.
      OscilloscopeView.ToolBarView.Oscillograms.Remove(OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram);
      return true;
    }
    
    private bool ExecuteSave()
    {
      // The frame adapter decides the route: with grouped project storage the user can save into
      // the project or to an external file, and without it only the external save dialog is
      // offered.
      IGroupedProjectFileStorageFrameAdapter projectFileEnvironment = ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter() as IGroupedProjectFileStorageFrameAdapter;
      IOscillogram selectedOscillogram = OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram;
      // The default name comes from the selected oscillogram's ToString, so Save relies on a
      // selection existing; RefreshCommandStates disables Save when there is none. Example:
      // "Record 1" becomes "Record 1.los", while a name already ending in "LOS" in any case is
      // kept.
      string filename = selectedOscillogram.ToString();
      if (!string.IsNullOrWhiteSpace(filename)
      && !filename.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase)) {
        filename += "."+FileExtension;
      }
      if (projectFileEnvironment != null)
      {
        bool saveInExternalFile = false;
        if (this.saveAsExternalFileUntilRestart)
        {
          saveInExternalFile = true;
        }
        else
        {
          IViewContainerPopupDialog popupDialog = ToolBarView.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(ToolBarView.ToolBase);
          popupDialog.Title = Resources.SaveOscillogramFile;

          IGroupedProjectFileSaveView fileSaveView = ToolBarView.ToolBase.ViewFactory.CreateView<IGroupedProjectFileSaveView>(ToolBarView.ToolBase);
          // The memento is restored before showing and captured right after closing, even on
          // cancel, so the dialog reopens with the user's last settings.
          fileSaveView.SetMemento(_fileSaveViewMemento);

          popupDialog.View = fileSaveView;
          fileSaveView.FileName = filename;
          popupDialog.ShowPopupDialog();
          _fileSaveViewMemento = fileSaveView.CreateMemento();

          if (!popupDialog.IsCommitted){
            return true;
          }

          filename = fileSaveView.FileName;
          this.saveAsExternalFileUntilRestart = fileSaveView.SaveAsExternalFileUntilRestart;
          // The external route is taken either by the per-save choice or by the sticky flag that
          // was just read from the dialog.
          saveInExternalFile = fileSaveView.IsExternalFileSaveSelected || this.saveAsExternalFileUntilRestart;
        }
        if (saveInExternalFile) {
          // The name may have been edited in the dialog, so the extension check is repeated before
          // the external dialog opens.
          if (!string.IsNullOrWhiteSpace(filename)
          && !filename.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase)) {
            filename += "." + FileExtension;
          }
          SaveOscillogramToExternalFile(selectedOscillogram, filename);

          return true;
        }

        // An empty name from the project dialog ends the save without writing anything.
        if (string.IsNullOrWhiteSpace(filename)) {
          return true;
        }
        
        if (!filename.EndsWith(FileExtension, StringComparison.OrdinalIgnoreCase)) {
          filename += "." + FileExtension;
        }

        IOscillogramFileWriter oscillogramFileWriter = OscilloscopeView.ToolBase.ModelFactory.GetOscillogramFileWriter(OscilloscopeView.ToolBase);
        // The writer serializes into memory, and the bytes are stored in the project under the
        // device facade's oscillogram group name with the chosen file name.
        using (var stream = new System.IO.MemoryStream()) {
          oscillogramFileWriter.Write(OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram, stream);

          projectFileEnvironment.SaveFileToProject(ToolBarView.ToolBase, ToolBarView.ToolBase.DeviceFacade.OscillogramGroupName, filename, stream.ToArray());
        }
      }
      else {
        SaveOscillogramToExternalFile(selectedOscillogram, filename);
      }
      return true;
    }
    
    private bool ExecuteLoad()
    {
      IGroupedProjectFileStorageFrameAdapter projectFileEnvironment = ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter() as IGroupedProjectFileStorageFrameAdapter;
      if (projectFileEnvironment != null)
      {
        IGroupedProjectFilesSelectionView selectionView = ToolBarView.ToolBase.ViewFactory.CreateView<IGroupedProjectFilesSelectionView>(ToolBarView.ToolBase);
        // As with saving, the selection view's memento is restored before the dialog opens and
        // captured even when it is cancelled.
        selectionView.SetMemento(_fileSelectionViewMemento);
      
        IViewContainerPopupDialog popupDialog = ToolBarView.ToolBase.ViewFactory.CreatePopupDialog<IViewContainerPopupDialog>(ToolBarView.ToolBase);
        popupDialog.Title = Resources.LoadOscillogramFile;
        popupDialog.View = selectionView;

        popupDialog.ShowPopupDialog();

        _fileSelectionViewMemento = selectionView.CreateMemento();
        if (!popupDialog.IsCommitted){
          return true;
        }

        // The user may choose an external file inside the project dialog, which hands over to the
        // plain file-open path.
        if (selectionView.IsExternalFileLoadSelected) {
          return LoadOscillogramFromFile();
        }

        IGroupedFileInfo fileToLoad = selectionView.SelectedFileInfo;
        if (fileToLoad == null){
          return true;
        }

        try {
          IArchivedOscillogram archivedOscillogram = null;
          byte[] oscillogramFileContent = projectFileEnvironment.GetFileFromProject(ToolBarView.ToolBase, fileToLoad);
          // An empty project entry is silently ignored.
          if (oscillogramFileContent.Length == 0) {
            return true;
          }
          using (var stream = new System.IO.MemoryStream(oscillogramFileContent)){
            // All readers share one stream, but the loop breaks after the first reader that
            // accepts the name, so the stream is read at most once.
            foreach (var oscillogramFileReader in OscilloscopeView.ToolBase.ModelFactory.GetOscillogramFileReaders(OscilloscopeView.ToolBase)) {
                    if (!string.IsNullOrWhiteSpace(fileToLoad.FileName)) {
                        // CanRead is given a name with an extension. Names ending in .los or
                        // .los_xml (any case) are passed unchanged, and any other name gets
                        // ".los_xml" appended, so extensionless project entries are offered to
                        // readers as the legacy format. Example: "Run3" becomes "Run3.los_xml".
                        string fileNameToCheck = fileToLoad.FileName.EndsWith(".LOS", System.StringComparison.OrdinalIgnoreCase) || fileToLoad.FileName.EndsWith(".LOS_XML", System.StringComparison.OrdinalIgnoreCase) ? fileToLoad.FileName : fileToLoad.FileName + ".los_xml";

                        if (oscillogramFileReader.CanRead(fileNameToCheck)) {
                            archivedOscillogram = oscillogramFileReader.Read(stream);
                            break;
                        }
                    }
            }
          }

          // When no reader accepts the name, nothing is added and the command still reports
          // success.
          if (archivedOscillogram == null) {
            return true;
          }
          // The project entry's name replaces whatever name the reader assigned, so the loaded
          // oscillogram shows the name it has in the project.
          archivedOscillogram.FileName = fileToLoad.FileName;
          OscilloscopeView.ToolBarView.Oscillograms.Add(archivedOscillogram);
          OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram = archivedOscillogram;
          RefreshCommandStates(archivedOscillogram);
        }
        catch (OscillogramDocumentLoadException exc){
          ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorOscillogramFileLoad, exc);
        }
      }
      else
      {
        return LoadOscillogramFromFile();
      }
      return true;
    }

    private bool ExecuteStartCharging() {
      try {
        // The busy cursor is reset in the finally block, so it returns to normal on early returns
        // and on exceptions as well.
        ToolBarView.ToolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Busy;
        var oscillogram = ToolBarView.Oscillograms.SelectedOscillogram as IOnlineOscillogram;
        if (oscillogram == null) {
          return true;
        }

        var chargeableOscilloscopePresenter = ToolBarView.ToolBase.OscilloscopeControl.Presenter as IChargeableOscilloscopePresenter;
        if (chargeableOscilloscopePresenter == null) {
          return true;
        }
        // Charging transfers the configuration for the selected online oscillogram; afterwards the
        // settings hint is cleared and both start commands are enabled directly.
        chargeableOscilloscopePresenter.ChargeOscilloscope(oscillogram);

        ToolBarView.SettingsChangedHintActive = false;
        ToolBarView.SetCommandEnabled("StartRecording", true);
        ToolBarView.SetCommandEnabled("StartConfiguredRecording", true);
      }
      finally {
        ToolBarView.ToolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Standard;
      }

      return true;
    }

    private bool ExecuteStopRecording() {
      // Unlike the start commands, stopping shows no busy cursor and only needs the plain
      // presenter interface.
      var oscilloscopePresenter = ToolBarView.ToolBase.OscilloscopeControl.Presenter as IOscilloscopePresenter;
      if (oscilloscopePresenter == null) {
        return true;
      }
      oscilloscopePresenter.StopOscilloscope();
      
      // The command states are set here directly rather than by querying the device through
      // RefreshCommandStates.
      ToolBarView.SetCommandEnabled("StartRecording", true);
      ToolBarView.SetCommandEnabled("StartConfiguredRecording", true);
      ToolBarView.SetCommandEnabled("StopRecording", false);

      return true;
    }

    private bool ExecuteStartConfiguredRecording() {
      try {
        ToolBarView.ToolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Busy;
        bool withTrigger = ToolBarView.GetCommandChecked("ActivateTriggerOption");
        bool transferConfig = ToolBarView.GetCommandChecked("WriteSettingsToDeviceOption");
        var oscillogram = ToolBarView.Oscillograms.SelectedOscillogram as IOnlineOscillogram;
        if (oscillogram == null) {
          return true;
        }

        var chargeableOscilloscopePresenter = ToolBarView.ToolBase.OscilloscopeControl.Presenter as IChargeableOscilloscopePresenter;
        if (chargeableOscilloscopePresenter == null) {
          return true;
        }

        // Both options set charges and starts; write-only charges; trigger-only starts. With both
        // unchecked no device call runs, but the settings hint is still cleared below. The option
        // toggles in CommandClicked keep at least one of the two checked.
        if (transferConfig && withTrigger) {
          chargeableOscilloscopePresenter.ChargeAndStartOscilloscope(oscillogram);
        }
        else if (transferConfig) {
          chargeableOscilloscopePresenter.ChargeOscilloscope(oscillogram);
        }
        else if (withTrigger) {
          chargeableOscilloscopePresenter.StartOscilloscope(oscillogram);
        }

        ToolBarView.SettingsChangedHintActive = false;
      }
      finally {
        ToolBarView.ToolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Standard;
      }

      return true;
    }

    private bool ExecuteStartRecording() {
      try {
        ToolBarView.ToolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Busy;
        var oscillogram = ToolBarView.Oscillograms.SelectedOscillogram as IOnlineOscillogram;
        if (oscillogram == null) {
          return true;
        }
        var oscilloscopePresenter = ToolBarView.ToolBase.OscilloscopeControl.Presenter as IOscilloscopePresenter;
        if (oscilloscopePresenter == null) {
          return true;
        }
        // This starts with the settings already on the device; no configuration is transferred,
        // and command states are not updated here.
        oscilloscopePresenter.StartOscilloscope(oscillogram);

      }
      finally {
        ToolBarView.ToolBase.OscilloscopeControl.MouseCursorShape = MouseCursorShape.Standard;
      }
      return true;
    }

    private bool LoadOscillogramFromFile()
    {
      IFileOpenPopupDialog popupDialog = ToolBarView.ToolBase.ViewFactory.CreatePopupDialog<IFileOpenPopupDialog>(OscilloscopeView.ToolBase);
      popupDialog.Title = Resources.LoadOscillogramFile;
      // The filter offers current and legacy extensions together plus an all-files entry; with
      // placeholders it reads "<label> (*.los;*.los_xml)|*.los;*.los_xml|<all> (*.*)|*.*",
      // formatted with the frame's regional culture.
      popupDialog.Filter = string.Format(ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture, "{0} (*.{1};*.{2})|*.{1};*.{2}|{3} (*.*)|*.*", Resources.OscillogramFile, FileExtension, FileExtensionLegacy, Resources.AllFiles);

      popupDialog.ShowPopupDialog();
      if (!popupDialog.IsCommitted){
        return true;
      }
      
      // A path that does not exist ends the command quietly, without an error message.
      if (!System.IO.File.Exists(popupDialog.FileName)) {
        return true;
      }

      try {
        IArchivedOscillogram archivedOscillogram = null;
        foreach (var oscillogramFileReader in OscilloscopeView.ToolBase.ModelFactory.GetOscillogramFileReaders(OscilloscopeView.ToolBase)) {
          if (oscillogramFileReader.CanRead(popupDialog.FileName)) {
            archivedOscillogram = oscillogramFileReader.Read(popupDialog.FileName);
            break;
          }
        }

        // This is the only outcome of the file path that reports false: no reader accepted the
        // chosen file.
        if (archivedOscillogram == null) {
          return false;
        }


        // The cursor channel read from the file is saved before Add and selection and written back
        // afterwards, so what those calls do to it does not replace the loaded value.
        var currentCursorChannel = archivedOscillogram.CursorChannel;

        // In settings mode the file only supplies settings to the tool base and is not added to
        // the oscillogram list.
        if (popupDialog.OpenFileAsSettings) {
            OscilloscopeView.ToolBase.ImportOscillogramSettings(archivedOscillogram);
        }
        else {
            OscilloscopeView.ToolBarView.Oscillograms.Add(archivedOscillogram);
            OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram = archivedOscillogram;
            archivedOscillogram.CursorChannel = currentCursorChannel;
            RefreshCommandStates(archivedOscillogram);
        }
      }
      catch (OscillogramDocumentHasWrongTargetException exc){
        ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(string.Format(ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture, Resources.ErrorLoadingOscillogramWithWrongTarget, exc.Target), exc);
      }
      catch (OscillogramDocumentLoadException exc){
        ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorOscillogramFileLoad, exc);
      }
      catch (System.IO.FileLoadException exc) {
        ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ShowError(Resources.ErrorOscillogramFileLoad, exc);
      }
      return true;
    }

    private void SaveOscillogramToExternalFile(IOscillogram oscillogram, string filename)
    {
      IFileSavePopupDialog dlg = ToolBarView.ToolBase.ViewFactory.CreatePopupDialog<IFileSavePopupDialog>(OscilloscopeView.ToolBase);
      // The save filter lists only the current extension, so new files are never written in the
      // legacy format.
      dlg.Filter = string.Format(ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().RegionalCulture, "{0} (*.{1})|*.{1}|{2} (*.*)|*.*", Resources.OscillogramFile, FileExtension, Resources.AllFiles);
      dlg.FileName = filename;
      dlg.Title = Resources.SaveOscillogramFile;
      dlg.ShowPopupDialog();
      // Cancelling the dialog writes nothing; otherwise the writer writes directly to the chosen
      // path.
      if (!dlg.IsCommitted){
        return;
      }
      IOscillogramFileWriter oscillogramFileWriter = OscilloscopeView.ToolBase.ModelFactory.GetOscillogramFileWriter(OscilloscopeView.ToolBase);
      oscillogramFileWriter.Write(oscillogram, dlg.FileName);
    }


    private void RefreshCommandStates(IOscillogram oscillogram)
    {
      // After Cleanup has cleared ToolBarView, every later refresh triggered by an event is
      // ignored.
      if (ToolBarView == null)
        return;

      // Connected also requires OscilloscopeView to be set, so before the setter runs the toolbar
      // always treats the device as disconnected.
      bool connected = _oscilloscopeView != null && _oscilloscopeView.ToolBase.DeviceFacade.DeviceAdapter.ConnectionState == ConnectionState.Connected;
      bool isReadOnly = ToolBarView.ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly;
      // Read-only is true when either the device adapter is read-only or the frame is in view-only
      // mode.
      isReadOnly = isReadOnly || ToolBarView.ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;

      var archivedOscillogram = oscillogram as IArchivedOscillogram;
      // With no oscillogram, or one without any signal source, only LoadOscillogram (when
      // connected and writable), Close (for archived ones) and ShowCursor can be enabled. The
      // recording commands are not touched on this path and keep their previous states.
      if (oscillogram == null || oscillogram.Channels.SignalSourcesCount == 0) {
        ToolBarView.SetCommandEnabled("LoadOscillogram", connected && !isReadOnly);
        ToolBarView.SetCommandEnabled("Save", false);
        ToolBarView.SetCommandEnabled("Close", archivedOscillogram != null);
        ToolBarView.SetCommandEnabled("Copy", false);
        ToolBarView.SetCommandEnabled("Print", false);
        ToolBarView.SetCommandEnabled("Zoom", false);
        ToolBarView.SetCommandEnabled("ShowCursor", true);
        ToolBarView.SetCommandEnabled("Autoscale", false);
        ToolBarView.SetCommandEnabled("SetAllToZeroLevel", false);
        ToolBarView.SetCommandEnabled("AutoLoad", false);
        ToolBarView.SetCommandEnabled("ResetRecordingSetup", false);
        ToolBarView.SetCommandEnabled("ApplySetup", false);

        ToolBarView.RefreshView();
        return;
      }

      // A refresh requested for an oscillogram that is no longer selected changes nothing, so a
      // late event cannot overwrite the state of the current selection.
      if (OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram != oscillogram){
        return;
      }

      if (oscillogram is IOnlineOscillogram) {
        ToolBarView.SetCommandEnabled("LoadOscillogram", connected && !isReadOnly);
        ToolBarView.SetCommandEnabled("Save", true);
        ToolBarView.SetCommandEnabled("Close", false);
        ToolBarView.SetCommandEnabled("Zoom", true);
        ToolBarView.SetCommandEnabled("ResetRecordingSetup", true);
        ToolBarView.SetCommandEnabled("ApplySetup", false);
        ToolBarView.SetCommandEnabled("AutoLoad", true);
        if (isReadOnly) {
          ToolBarView.SetCommandEnabled("StartRecording", false);
          ToolBarView.SetCommandEnabled("StartConfiguredRecording", false);
          ToolBarView.SetCommandEnabled("StartCharging", false);
          ToolBarView.SetCommandEnabled("StopRecording", false);
        }
        else {
          // The device is asked whether it is recording only when writes are allowed. Example:
          // connected and recording disables the three start commands and enables StopRecording;
          // when disconnected all four are disabled.
          bool deviceIsRecording = ToolBarView.ToolBase.DeviceFacade.CheckIfDeviceIsRecording();

          ToolBarView.SetCommandEnabled("StartRecording", connected && !deviceIsRecording);
          ToolBarView.SetCommandEnabled("StartConfiguredRecording", connected && !deviceIsRecording);
          ToolBarView.SetCommandEnabled("StartCharging", connected && !deviceIsRecording);
          ToolBarView.SetCommandEnabled("StopRecording", connected && deviceIsRecording);
        }
      }
      else {
        // Any oscillogram that is not online gets no recording commands. Save requires an archived
        // one, and merged oscillograms cannot be closed or applied but can be reset.
        ToolBarView.SetCommandEnabled("LoadOscillogram", false);
        ToolBarView.SetCommandEnabled("Save", archivedOscillogram != null);
        ToolBarView.SetCommandEnabled("Zoom", true);
        ToolBarView.SetCommandEnabled("AutoLoad", true);
        var mergedOscillogram = oscillogram as IMergedOscillogram;
        ToolBarView.SetCommandEnabled("Close", mergedOscillogram == null);
        ToolBarView.SetCommandEnabled("ResetRecordingSetup", mergedOscillogram != null);
        ToolBarView.SetCommandEnabled("ApplySetup", mergedOscillogram == null);
        ToolBarView.SetCommandEnabled("StartRecording", false);
        ToolBarView.SetCommandEnabled("StartConfiguredRecording", false);
        ToolBarView.SetCommandEnabled("StartCharging", false);
        ToolBarView.SetCommandEnabled("StopRecording", false);
      }


      // These enable states are shared by online, archived and merged oscillograms once they have
      // signal sources.
      ToolBarView.SetCommandEnabled("Copy", true);
      ToolBarView.SetCommandEnabled("CopyAsImage", true);
      ToolBarView.SetCommandEnabled("CopyAsText", true);
      ToolBarView.SetCommandEnabled("CopyAsTable", true);

      ToolBarView.SetCommandEnabled("Print", true);
      ToolBarView.SetCommandEnabled("Zoom", true);
      ToolBarView.SetCommandEnabled("ShowCursor", true);
      ToolBarView.SetCommandEnabled("Autoscale", true);
      ToolBarView.SetCommandEnabled("SetAllToZeroLevel", true);
      
      // The checked states mirror the oscillogram's own cursor and zoom flags, so switching
      // selection restores each oscillogram's toggles.
      ToolBarView.SetCommandChecked("ShowCursor", oscillogram.IsCursorVisible);
      ToolBarView.SetCommandChecked("Zoom", oscillogram.IsZoomingActive);
      ToolBarView.SetCommandChecked("AutoLoad", ToolBarView.ToolBase.IsOscillogramAutoLoadActive);
    }
    #endregion

    #region event handling

    /// <summary>
    /// Moves the signal-source subscription to the newly selected oscillogram, so at most one
    /// oscillogram's channels are watched at a time; a null selection leaves none subscribed.
    /// </summary>
    private void Oscillograms_OscillogramSelected(object sender, OscillogramEventArgs args)
    {
      if (_selectedOscillogram != null) {
        _selectedOscillogram.Channels.ChannelSignalSourceChanged -= Channels_ChannelSignalSourceChanged;
      }
      _selectedOscillogram = args.Oscillogram;
      if (_selectedOscillogram != null) {
        _selectedOscillogram.Channels.ChannelSignalSourceChanged += Channels_ChannelSignalSourceChanged;
      }
      RefreshCommandStates(_selectedOscillogram);
    }

    private void Channels_ChannelSignalSourceChanged(object sender, ChannelEventArgs args)
    {
      // Refreshes with the selection reported by the view rather than the tracked field.
      RefreshCommandStates(OscilloscopeView.ToolBarView.Oscillograms.SelectedOscillogram);
    }
    
    private void ToolBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only the auto-load flag is mirrored here; other tool-base property changes do not update
      // the toolbar.
      if (e.PropertyName == "IsOscillogramAutoLoadActive") {
        ToolBarView.SetCommandChecked("AutoLoad", ToolBarView.ToolBase.IsOscillogramAutoLoadActive);
      }
      
    }

    private void DeviceAdapter_ConnectionStateChanged(object sender, ConnectionStateEventArgs args)
    {
      // A connection change affects LoadOscillogram and the recording commands, so the full
      // refresh runs for the tracked oscillogram.
      RefreshCommandStates(_selectedOscillogram);
    }

    #endregion
  }
}
