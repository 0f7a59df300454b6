/*
 * Shows a device's sequencer parameters in a grid with a description column and 8 sequence
 * columns. Row 0 holds each sequence's cycle-count parameter and rows 1–16 hold its step
 * parameters. Initialize must be called with a device before anything else: it stores the device,
 * starts monitoring, subscribes to write-protection changes, builds the rows and reads all values
 * in one batch. In-cell edits are written in grid_CellParsing, while bit-field parameters open a
 * dialog instead. RefreshGridData rebuilds everything through a BackgroundWorker that marshals the
 * rebuild back onto the UI thread, and two monitored values mark the active sequence and step in
 * green.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco;
using Lanrovel.Gui.ParameterList;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Model.ConnectionManager;
using Lanrovel.Model.Device;
using Lanrovel.Model.Parameter;
using Lanrovel.Model.WriteAccessProtection;
using Lanrovel.Services.Action;
using Lanrovel.Services.ApplicationController;
using Lanrovel.Services.ConnectionManager;
using Lanrovel.Services.Parameter;
using Lanrovel.Services.ParameterGuiManager;
using Lanrovel.Services.WriteAccessProtection;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
	/// <summary>
	/// A class that is responsible to build the sequence grid.
	/// </summary>
	public class SequencesGridControl : UserControl, ISequencerGrid
	{
		/// <summary>
		/// Index that Columns.Add returned for the description column; it is 0 because
		/// CreateColumns clears the columns before adding this one first.
		/// </summary>
		int columnDescription;
		/// <summary>
		/// Index of the first sequence column (1). InitializeRow adds offsets 0–7 to it, and every
		/// ParameterValueCell receives it as FirstEditableColumnIndex.
		/// </summary>
		int columnSequence1;

		/// <summary>
		/// True from construction until ShowWaitingHint(false). grid_CellBeginEdit cancels every
		/// edit while it is set.
		/// </summary>
		public bool IsDataLoading { get; private set; }

		/// <summary>
		/// Set only when SystemManager was already initialized at construction, so it can be null;
		/// grid_CellBeginEdit checks for that.
		/// </summary>
		IActionManager ActionManager { get; set; }
		IParameterGuiManager ParameterGuiManager { get; set; }
		IParameterManager ParameterManager { get; set; }
		IDevice Device { get; set; }
		IApplicationController ApplicationController { get; set; }
		IWriteAccessProtectionManager WriteAccessProtectionManager { get; set; }
		IConnectionManager ConnectionManager { get; set; }
		CultureInfo CurrentCulture { get; set; }
		/// <summary>
		/// Last known write-protection state. The change handler compares against it so the grid
		/// reloads only when the state really changes.
		/// </summary>
		WriteProtectionState WapState { get; set; }
		/// <summary>
		/// Last values from the two monitored components. SetActiveSequenceAndStep compares them
		/// directly with column and row indices, so sequence n is matched to column n and step n to
		/// row n.
		/// </summary>
		int activeSequence;
		int activeStep;

		public SequencesGridControl()
		{
			InitializeComponent();
			// Captured on the UI thread so that backgroundWorker_DoWork can give the worker thread
			// the same culture for its resource strings.
			CurrentCulture = Thread.CurrentThread.CurrentUICulture;

			if (SystemManager.IsInitialized)
			{
				ActionManager = SystemManager.GetService<IActionManager>();
				ParameterGuiManager = SystemManager.GetService<IParameterGuiManager>();
				ParameterManager = SystemManager.GetService<IParameterManager>();
			}

			// Starts in the loading state so no edit is accepted before Initialize has finished.
			IsDataLoading = true;
		}

		/// <summary>
		/// Intializes the component with the parent dialog and device.
		/// </summary>
		/// <param name="device"></param>
		public void Initialize(IDevice device)
		{
			// Device must be set first, because the monitor, the write-protection state and every
			// parameter lookup in CreateRows use it.
			Device = device;
			parameterMonitorComponent.Initialize(Device);
			parameterMonitorComponent.Start();

			ApplicationController = SystemManager.GetService<IApplicationController>();
			ConnectionManager = SystemManager.GetService<IConnectionManager>();
			WriteAccessProtectionManager = SystemManager.GetService<IWriteAccessProtectionManager>();
			WapState = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device);

			// Removed again in Dispose.
			WriteAccessProtectionManager.WriteAccessProtectionStateChanged += WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;

			CreateColumns(grid);
			InsertRows();
			// Clears the loading flag so edits become possible, and raises RefreshGridDataComplete
			// for the first time.
			ShowWaitingHint(false);
		}

		/// <summary>
		/// WAP state was changed.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="deviceEventArgs"></param>
		void WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged(object sender, DeviceEventArgs deviceEventArgs)
		{
			// A state change that arrives while a reload is running has no effect, because
			// RefreshGridData returns early when the worker is busy.
			var newWapState = WriteAccessProtectionManager.GetWriteAccessProtectionState(Device);
			if (newWapState != WapState)
			{
				WapState = newWapState;
				RefreshGridData();
			}
		}

		/// <summary>
		/// Creates the sequence parameter rows.
		/// </summary>
		void InsertRows()
		{
			// Rebuilds the grid under a lock on the grid, with BeginInit/EndInit around the whole
			// rebuild. The order is columns, then the rows from CreateRows, then parameter cells,
			// then default values, then values read from the device. Any exception is written to
			// the console and swallowed, so EndInit still runs.
			lock (grid)
			{
				ISupportInitialize iSupportInitialize = grid;
				iSupportInitialize.BeginInit();

				grid.Columns.Clear();
				grid.Rows.Clear();
				try
				{
					CreateColumns(grid);

					var rows = CreateRows();
					grid.Rows.AddRange(rows.ToArray());

					// Column 0 keeps its text cell. Each of the other 8 columns in all 17 rows
					// gets a ParameterValueCell, which makes 136 cells.
					for (var rowIndex = 0; rowIndex < grid.RowCount; ++rowIndex)
					{
						for (var columnIndex = 1; columnIndex < grid.ColumnCount; columnIndex++)
						{
							grid[columnIndex, rowIndex] = new ParameterValueCell
							{
								FirstEditableColumnIndex = columnSequence1
							};
						}
					}

					foreach (DataGridViewRow row in grid.Rows)
					{
						// The Tag is the SequencesGridRow that CreateRows attached.
						InitializeRow(row, row.Tag as SequencesGridRow);
					}

					// Replaces the default values that InitializeRow wrote with values read in one
					// batch.
					InitializeValues(grid);
				}
				catch (Exception ex)
				{
					Console.WriteLine(@"Exception init grid: {0}", ex);
				}
				iSupportInitialize.EndInit();
			}
		}

		void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Four conditions cancel the edit: a running action, offline mode, write protection,
			// or a load still in progress.
			if ((ActionManager != null && ActionManager.ExecutionLevel != ActionManagerExecutionLevel.Default)
				|| ApplicationController.IsSwitchSet(ApplicationSwitches.OfflineMode)
				|| WriteAccessProtectionManager.IsWriteProtected(Device)
				|| IsDataLoading)
			{
				// This should not be executable during an action is running.
				e.Cancel = true;
				return;
			}

			var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

			// don't allow edit for provide rw parameter
			var parameter = GetParameter(cell);
			if (parameter != null)
			{
				// Parameters that are not writable or that hold strings get the read-only colour
				// and can never be edited.
				if (!parameter.Attributes.HasWriteAccess() || parameter.ValueDataType == typeof(string))
				{
					cell.Style.BackColor = Colors.OfflineReadOnlyValue;
					e.Cancel = true;
					return;
				}
			}

			// The DeviceValue colour marks a cell that is being edited on a connected device.
			// grid_CellEndEdit sets it back to OfflineValue.
			if (ConnectionManager.GetConnectionState(Device) == ConnectionState.Connected)
			{
				cell.Style.BackColor = Colors.DeviceValue;
			}

			// A true result means a dialog was shown and has already started any write, so the
			// in-cell editor is cancelled. Otherwise the in-cell editor opens and grid_CellParsing
			// writes the value.
			if (ShowParameterEditor(cell))
			{
				cell.Style.BackColor = Colors.OfflineValue;
				e.Cancel = true;
			}

		}

		void grid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			// A single click opens the editor, except on the header row (-1) and the description
			// column. The edit still passes through grid_CellBeginEdit's checks.
			if (e.RowIndex < 0)
			{
				return;
			}

			if (e.ColumnIndex < 1)
			{
				return;
			}

			var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			if (cell == null)
			{
				return;
			}

			grid.CurrentCell = cell;
			grid.BeginEdit(true);
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "1")]
		static IParameter GetParameter(DataGridViewCell cell)
		{
			IParameter parameter = null;

			if (cell != null && cell.OwningRow != null)
			{
				var gridRow = cell.OwningRow.Tag as SequencesGridRow;
				if (gridRow != null)
				{
					parameter = gridRow.ParameterSequences[cell.ColumnIndex - 1];
				}
			}

			return parameter;
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
		IParameter GetParameterValue(DataGridViewCell cell)
		{
			IParameter parameter = null;

			if (cell != null && cell.OwningRow != null)
			{
				var gridRow = cell.OwningRow.Tag as SequencesGridRow;
				if (gridRow != null)
				{
					parameter = gridRow.ParameterSequences[cell.ColumnIndex - 1];
				}
			}

			return parameter;
		}

		/// <summary>
		/// Returns null for columns outside 1–8. For example, (3, 5) asks for sequence index 2 and
		/// step index 4, which GetSequenceStepParameter turns into IndexId(16436, 5).
		/// </summary>
		public IParameter GetParameter(int colIndex, int rowIndex)
		{
			IParameter parameter = null;

			// dont show editor for sequence description or when device wap are shown
			if (colIndex >= 1 && colIndex <= 8)
			{
				// Row index = 0 gives the number of cycle parameter, other rows give the step parameters of all 8 sequences
				if (rowIndex == 0)
				{
					parameter = GetSequenceNumberOfCyclesParameter(colIndex - 1);
				}
				else
				{
					parameter = GetSequenceStepParameter(colIndex - 1, rowIndex - 1);
				}
				
			}
			return parameter;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Want to avoid crashes.")]
		bool ShowParameterEditor(DataGridViewCell cell)
		{
			var parameter = GetParameter(cell);
			if (parameter == null)
			{
				return false;
			}

			var parameterValue = GetParameterValue(cell);
			if (parameterValue == null)
			{
				return false;
			}

			var parameterEditor = GetParameterEditor(parameter);
			if (parameterEditor == null)
			{
				return false;
			}

			parameterEditor.Initialize(parameter, parameterValue, ParameterManager.Read(parameterValue).ParameterValue);
			var pNoti = new WriteParameterResultNotification(this, cell);
			parameterEditor.ParameterResultNotification = pNoti;

			if (parameterEditor.ShowDialog(this) == DialogResult.OK)
			{
				var parameterValueNew = parameterEditor.EditedParameterValue;
				// The write starts only on OK, with a non-null edited value and a cell that is not
				// read-only.
				if (parameterValueNew != null && !cell.ReadOnly)
				{
					ParameterManager.StartWrite(pNoti, parameterValueNew);
				}
			}

			return true;
		}

		void grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Clears the DeviceValue colour that grid_CellBeginEdit set.
			grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Colors.OfflineValue;

			// on edit end refresh the value again
			RefreshSingleValue(e.ColumnIndex, e.RowIndex);
			grid.Refresh();
		}

		#region grid events

		/// <summary>
		/// Takes effect only when the editing control is a CellEditControl. A valid, confirmed
		/// value starts an asynchronous write and stays in the cell; anything else is replaced by
		/// the value read from ParameterManager. ParsingApplied is set in both branches so the grid
		/// does not parse the text itself.
		/// </summary>
		void grid_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			var parameter = GetParameterValue(cell);
			if (parameter == null)
			{
				return;
			}

			var cellEditControl = grid.EditingControl as CellEditControl;
			if (cellEditControl == null)
			{
				return;
			}

			var parameterValue = e.Value as IParameterValue;
			if (parameterValue != null && parameterValue.IsValid && cellEditControl.IsValueConfirmed)
			{
				e.ParsingApplied = true;

				ParameterManager.StartWrite(new WriteParameterResultNotification(this, cell), parameterValue);
				e.Value = parameterValue;
			}
			else
			{
				e.ParsingApplied = true;
				var parameterValueFromController = ParameterManager.Read(parameter).ParameterValue;
				e.Value = parameterValueFromController;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", MessageId = "0")]
		static IParameterEditor GetParameterEditor(IParameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}

			IParameterEditor parameterEditor = null;
			if (parameter.Option is IBitField)
			{
				parameterEditor = new BitListForm();
			}
			return parameterEditor;
		}

		#endregion

		/// <summary>
		/// Refreshes all data in the grid
		/// </summary>
		public void RefreshGridData()
		{
			// Does nothing when the worker is missing or already running.
			if (backgroundWorker == null)
			{
				return;
			}

			if (backgroundWorker.IsBusy)
			{
				return;
			}

			// Showing the hint sets IsDataLoading, which blocks edits. The monitor is stopped so
			// its notifications cannot repaint cells during the rebuild;
			// backgroundWorker_RunWorkerCompleted starts it again.
			ShowWaitingHint(true);
			AbortReadParameterValues();
			parameterMonitorComponent.Stop();
			backgroundWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Raised from ShowWaitingHint(false): once after Initialize and again after each
		/// background refresh completes.
		/// </summary>
		public event EventHandler RefreshGridDataComplete;

		void ShowWaitingHint(bool show)
		{
			if (show)
			{
				IsDataLoading = true;
				// Centres the panel in the control. For example, a width of 800 and a panel width
				// of 200 give left = 300.
				int left = (Width - panelLoading.Width) / 2;
				int top = (Height - panelLoading.Height) / 2;
				panelLoading.Location = new Point(left, top);
				panelLoading.Visible = true;
			}
			else
			{
				IsDataLoading = false;
				panelLoading.Visible = false;

				if (RefreshGridDataComplete != null)
				{
					RefreshGridDataComplete(this, new EventArgs());
				}
			}
		}

		void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// start monitoring again
			parameterMonitorComponent.Start();

			ShowWaitingHint(false);
		}

		void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// InsertRows touches controls, so it is invoked on the UI thread, and the worker waits
			// until it returns.
			Thread.CurrentThread.CurrentUICulture = CurrentCulture;

			if (InvokeRequired)
				Invoke(new MethodInvoker(InsertRows));
			else
				InsertRows();
		}

		public void AbortReadParameterValues()
		{
			if (backgroundWorker != null)
			{
				// Only requests cancellation. WorkerSupportsCancellation is enabled in
				// InitializeComponent.
				backgroundWorker.CancelAsync();
			}
		}

		[ExcludeFromCodeCoverage]
		void CreateColumns(DataGridView dataGridView)
		{
			// Adds a read-only description column 145 px wide, then 8 ParameterValueColumns 138 px
			// wide named from Resource.SequenceNumber with 1–8. Only the first two indices are
			// stored; the others follow at 2–8.
			dataGridView.Columns.Clear();

			columnDescription = dataGridView.Columns.Add(new DataGridViewTextBoxColumn
			{
				Name = string.Empty,
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = true,
				Width = 145
			});

			columnSequence1 = dataGridView.Columns.Add(new ParameterValueColumn
			{
				Name = string.Format(Resource.SequenceNumber, 1),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false,
				Width = 138
			});

			dataGridView.Columns.Add(new ParameterValueColumn
			{
				Name = string.Format(Resource.SequenceNumber, 2),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false,
				Width = 138
			});

			dataGridView.Columns.Add(new ParameterValueColumn
			{
				Name = string.Format(Resource.SequenceNumber, 3),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false,
				Width = 138
			});

			dataGridView.Columns.Add(new ParameterValueColumn
			{
				Name = string.Format(Resource.SequenceNumber, 4),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false,
				Width = 138
			});

			dataGridView.Columns.Add(new ParameterValueColumn
			{
				Name = string.Format(Resource.SequenceNumber, 5),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false,
				Width = 138
			});

			dataGridView.Columns.Add(new ParameterValueColumn
			{
				Name = string.Format(Resource.SequenceNumber, 6),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false,
				Width = 138
			});

			dataGridView.Columns.Add(new ParameterValueColumn
			{
				Name = string.Format(Resource.SequenceNumber, 7),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false,
				Width = 138
			});

			dataGridView.Columns.Add(new ParameterValueColumn
			{
				Name = string.Format(Resource.SequenceNumber, 8),
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false,
				Width = 138
			});
		}

		[ExcludeFromCodeCoverage]
		IParameter GetSequenceStepParameter(int sequenceIndex, int stepIndex)
		{
			// One Sequence consists always of two parameters so the indices multiped by 2
			return ParameterManager.GetParameter(Device, new IndexId(16432 + sequenceIndex * 2 , stepIndex+1));
		}

		[ExcludeFromCodeCoverage]
		IParameter GetSequenceNumberOfCyclesParameter(int sequenceIndex)
		{
			// For example, sequence 7 gives 16432 + 14 + 1 = 16447 with subindex 0.
			return ParameterManager.GetParameter(Device, new IndexId(16432 + sequenceIndex * 2 + 1, 0));
		}

		[ExcludeFromCodeCoverage]
		IEnumerable<DataGridViewRow> CreateRows()
		{
			// Builds 17 rows in grid order, each tagged with a SequencesGridRow whose Index equals
			// its row position. Slots 0–7 of ParameterSequences are filled, one per sequence
			// column.
			var rows = new List<DataGridViewRow>();
			// First row are the cycles parameters
			var gridRowRepeatCycleCount = new SequencesGridRow
			{
				Index = 0,
				Description = Resource.NumberOfCycles
			};

			for (var parameterIndex = 0; parameterIndex < 8; parameterIndex++)
			{
				var parameter = GetSequenceNumberOfCyclesParameter(parameterIndex);
				gridRowRepeatCycleCount.ParameterSequences[parameterIndex] = parameter;
			}

			var rowRepeatCycleCount = new DataGridViewRow
			{
				Tag = gridRowRepeatCycleCount
			};

			rows.Add(rowRepeatCycleCount);

			// 16 Step rows follow
			for (var parameterIndex = 0; parameterIndex < 16; parameterIndex++)
			{
				var gridRow = new SequencesGridRow
				{
					Index = parameterIndex + 1,
					Description = string.Format(Resource.Step, parameterIndex + 1)
				};

				for (var colIndex = 0; colIndex < 8; colIndex++)
				{
					gridRow.ParameterSequences[colIndex] = GetSequenceStepParameter(colIndex, parameterIndex);
				}

				var row = new DataGridViewRow
				{
					Tag = gridRow
				};

				rows.Add(row);
			}

			return rows;
		}

		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Lanrovel.Model.Parameter.ParameterValue", Justification = "Parameter value is not used in this case.")]
		public void InitializeRow(DataGridViewRow row, SequencesGridRow sequencesGridRow)
		{
			// Writes the description, then for each parameter a value built from its
			// DefaultValue.DeviceValue. A default that is not valid leaves the cell empty. Each
			// entry of ParameterSequences is dereferenced here.
			row.Cells[columnDescription].Value = sequencesGridRow.Description;
			row.ReadOnly = false;

			for (var i = 0; i < sequencesGridRow.ParameterSequences.Length; i++)
			{
				// default parameter values are shown at the beginning.
				var parameterValue = ParameterManager.CreateParameterValue(
					sequencesGridRow.ParameterSequences[i], null, sequencesGridRow.ParameterSequences[i].DefaultValue.DeviceValue);

				if (parameterValue.IsValid)
				{
					row.Cells[columnSequence1 + i].Value = parameterValue;
				}
			}
		}

		public void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult)
		{
			// Counts the value as online unless its data source is OfflineController.
			ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.OfflineController);
		}

		/// <summary>
		/// Writes the values into the cell.
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="parameterValue"></param>
		/// <param name="isOnlineValue"></param>
		void ShowValue(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
		{
			if (cell == null)
			{
				return;
			}

			// without marshal handling
			UpdateValueCell(cell, parameterValue, isOnlineValue);
		}

		/// <summary>
		/// Virtual, so derived controls can change how a value is written into a cell.
		/// </summary>
		protected virtual void UpdateValueCell(DataGridViewCell cell, IParameterValue parameterValue, bool isOnlineValue)
		{
			if (cell == null)
			{
				return;
			}

			cell.Value = parameterValue;
		}

		public void NotifyOnlineResult(DataGridViewCell cell, IParameterResult parameterResult)
		{
			// On error the cell gets the ReadError colour and shows the error object instead of a
			// value.
			if (parameterResult.HasError)
			{
				cell.Style.BackColor = Colors.ReadError;
				cell.Value = parameterResult.Error;
				return;
			}

			// show value
			ShowValue(cell, parameterResult.ParameterValue, parameterResult.DataSource != ParameterValueDataSource.OfflineController);
		}

		public void NotifyOfflineValue(DataGridViewCell cell, IParameterValue parameterValue)
		{
			ShowValue(cell, parameterValue, false);
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Want to avoid app-crashes.")]
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Ownership of ParameterValues are transferred to DataGridView. DataGridView is responsible for disposing the ParameterValues.")]
		[SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "ex", Justification = "Generated by R#. Not possible to rename variable here.")]
		public void InitializeValues(DataGridView dataGridView)
		{
			// Get all parameters and read it in one go improves execution time.
			var parameters = new List<IParameter>();
			for (var rowIndex = 0; rowIndex < grid.RowCount; ++rowIndex)
			{
				if (dataGridView.Rows[rowIndex].ReadOnly)
				{
					continue;
				}

				var gridRow = dataGridView.Rows[rowIndex].Tag as SequencesGridRow;
				if (gridRow != null)
				{
					foreach (var parameter in gridRow.ParameterSequences)
					{
						if (parameter != null)
						{
							parameters.Add(parameter);
						}
					}
				}
			}

			var parameterResults = ParameterManager.Read(parameters);

			for (var rowIndex = 0; rowIndex < grid.RowCount; ++rowIndex)
			{
				if (dataGridView.Rows[rowIndex].ReadOnly)
				{
					continue;
				}

				var gridRow = dataGridView.Rows[rowIndex].Tag as SequencesGridRow;
				if (gridRow == null)
				{
					continue;
				}

				// Note: 0 is first sequence number column. The Value will be used for data transfer between dialog
				// and table and backwards
				for (var parameterIndex = 0; parameterIndex < gridRow.ParameterSequences.Length; parameterIndex++)
				{
					if (gridRow.ParameterSequences[parameterIndex] == null)
					{
						continue;
					}
					var parameter = gridRow.ParameterSequences[parameterIndex];
					//Only string parameter and read only parameter cannot be support. So continue.
					if (parameter.ValueDataType == typeof(string) || !parameter.Attributes.HasWriteAccess())
					{
						dataGridView.Rows[rowIndex].Cells[parameterIndex + 1].Value = String.Empty;
						dataGridView.Rows[rowIndex].Cells[parameterIndex + 1].Style.BackColor = Colors.OfflineReadOnlyValue;
						continue;
					}

					//Check if current parameter has an instance to operate the value
					var parameterResult = parameterResults.FirstOrDefault(o => o.Parameter.Id.IdString == parameter.Id.IdString);
					if (parameterResult == null || parameterResult.HasError)
					{
						continue;
					}

					// Keeps the read value in the row model as well, next to the cell value.
					gridRow.ParameterValuesSequences[parameterIndex] = parameterResult.ParameterValue;
					dataGridView.Rows[rowIndex].Cells[parameterIndex + 1].Value = parameterResult.ParameterValue;
					// Offline mode or write protection colours the cell read-only; otherwise it
					// gets the normal offline colour.
					if (ApplicationController.IsSwitchSet(ApplicationSwitches.OfflineMode) ||
					    WriteAccessProtectionManager.IsWriteProtected(Device))
					{
						dataGridView.Rows[rowIndex].Cells[parameterIndex + 1].Style.BackColor =
							Colors.OfflineReadOnlyValue;
					}
					else
					{
						dataGridView.Rows[rowIndex].Cells[parameterIndex + 1].Style.BackColor =
							Colors.OfflineValue;
					}
				}
			}
		}

		void parameterValueComponentI2DAES1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// Results that are null, have no value or have an error are ignored. Otherwise the
			// value of the component bound to I2DAE:1 becomes activeStep.
			if (e == null || 
				e.ParameterResult == null || 
				e.ParameterResult.ParameterValue == null || 
				e.ParameterResult.ParameterValue.Value == null)
			{
				return;
			}
			if (e.ParameterResult.HasError)
			{
				return;
			}

			activeStep = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			SetActiveSequenceAndStep();
		}

		private void parameterValueComponentI2DAES6_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			// Same checks as the other handler. The value of the component bound to I2DAE:6
			// becomes activeSequence.
			if (e == null ||
				e.ParameterResult == null ||
				e.ParameterResult.ParameterValue == null ||
				e.ParameterResult.ParameterValue.Value == null)
			{
				return;
			}
			
			if (e.ParameterResult.HasError)
			{
				return;
			}
			activeSequence = Convert.ToInt32(e.ParameterResult.ParameterValue.Value, CultureInfo.InvariantCulture);
			SetActiveSequenceAndStep();
		}

		private void SetActiveSequenceAndStep()
		{
			// Repaints every cell. Only the cell at column activeSequence and row activeStep turns
			// green, and only when both are above 0. For example, sequence 3 and step 2 give
			// column 3, row 2. Other cells are coloured as in InitializeValues, and column 0 is
			// coloured read-only.
			foreach (DataGridViewRow row in grid.Rows)
			{
				foreach (DataGridViewCell cell in row.Cells)
				{
					if (cell.ColumnIndex > 0 && 
						cell.RowIndex > 0 && 
						cell.ColumnIndex == activeSequence && 
						cell.RowIndex == activeStep)
					{
						cell.Style.BackColor = Color.Green;
					}
					else if (cell.ColumnIndex == 0)
					{
						cell.Style.BackColor = Colors.OfflineReadOnlyValue;
					}
					else if (ApplicationController.IsSwitchSet(ApplicationSwitches.OfflineMode) || WriteAccessProtectionManager.IsWriteProtected(Device))
					{
						cell.Style.BackColor = Colors.OfflineReadOnlyValue;
					}
					else
					{
						cell.Style.BackColor = Colors.OfflineValue;
					}
				}
			}
		}

		void RefreshSingleValue(int columnIndex, int rowIndex)
		{
			// Reads a single parameter and converts its DeviceValue to the parameter's
			// ValueDataType using the invariant culture. It then builds a fresh value and stores
			// it in both the row model and the cell. A failed read leaves the cell unchanged.
			var gridRow = grid.Rows[rowIndex].Tag as SequencesGridRow;

			if (gridRow == null)
			{
				return;
			}

			// grid row can also be the sequence number title.
			if (gridRow.ParameterSequences.Length < columnIndex - 1)
			{
				return;
			}

			// Note: each valid row has 8 sequence parameters. The Value will be used for data transfer between dialog
			// and table and backwards
			var parameter = gridRow.ParameterSequences[columnIndex - 1];

			var parameterResult = ParameterManager.Read(parameter);
			if (parameterResult != null && !parameterResult.HasError) //if Read parameter occuring error, no need to perform the value changing.
			{
				var deviceValue = Convert.ChangeType(parameterResult.ParameterValue.DeviceValue, parameter.ValueDataType, CultureInfo.InvariantCulture);

				var parameterValueNew = ParameterManager.CreateParameterValue(parameter, null, deviceValue);
				gridRow.ParameterValuesSequences[columnIndex - 1] = parameterValueNew;
				grid.Rows[rowIndex].Cells[columnIndex].Value = parameterValueNew;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// Unsubscribing stops the write-protection manager from keeping this control alive
				// through its event. Disposing components also disposes the monitor and the two
				// value components, which were created with that container.
				if (WriteAccessProtectionManager != null)
				{
					WriteAccessProtectionManager.WriteAccessProtectionStateChanged -= WriteAccessProtectionManagerOnWriteAccessProtectionStateChanged;
				}
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		[ExcludeFromCodeCoverage]
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SequencesGridControl));
			this.grid = new ParameterDataGridView();
			this.parameterMonitorComponent = new ParameterMonitorComponent(this.components);
			this.panelLoading = new System.Windows.Forms.Panel();
			this.labelLoading = new System.Windows.Forms.Label();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.parameterValueComponentI2DAES6 = new ParameterValueComponent(this.components);
			this.parameterValueComponentI2DAES1 = new ParameterValueComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.panelLoading.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			resources.ApplyResources(this.grid, "grid");
			this.grid.AllowUserToAddRows = false;
			this.grid.AllowUserToDeleteRows = false;
			this.grid.AllowUserToResizeColumns = false;
			this.grid.AllowUserToResizeRows = false;
			this.grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.grid.MultiSelect = false;
			this.grid.Name = "grid";
			this.grid.RowHeadersVisible = false;
			this.grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.grid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grid_CellBeginEdit);
			this.grid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellClick);
			this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
			this.grid.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.grid_CellParsing);
			// 
			// panelLoading
			// 
			resources.ApplyResources(this.panelLoading, "panelLoading");
			this.panelLoading.BackColor = System.Drawing.Color.White;
			this.panelLoading.Controls.Add(this.labelLoading);
			this.panelLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLoading.Name = "panelLoading";
			// 
			// labelLoading
			// 
			resources.ApplyResources(this.labelLoading, "labelLoading");
			this.labelLoading.Name = "labelLoading";
			// 
			// dataGridViewTextBoxColumn1
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			//
			// dataGridViewTextBoxColumn2
			//
			resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn3
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			//
			// dataGridViewTextBoxColumn4
			//
			resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn5
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			//
			// dataGridViewTextBoxColumn6
			//
			resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn7
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
			this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			//
			// dataGridViewTextBoxColumn8
			//
			resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
			this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn9
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
			this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTextBoxColumn10
			// 
			resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
			this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
			this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			//
			// backgroundWorker
			//
			this.backgroundWorker.WorkerSupportsCancellation = true;
			this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			// 
			// parameterValueComponentI2DAES6
			// 
			this.parameterValueComponentI2DAES6.ParameterId = "I2DAE:6";
			this.parameterValueComponentI2DAES6.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponentI2DAES6.ParameterResultNotified += this.parameterValueComponentI2DAES6_ParameterResultNotified;
			// 
			// parameterValueComponentI2DAES1
			// 
			this.parameterValueComponentI2DAES1.ParameterId = "I2DAE:1";
			this.parameterValueComponentI2DAES1.ParameterMonitor = this.parameterMonitorComponent;
			this.parameterValueComponentI2DAES1.ParameterResultNotified += this.parameterValueComponentI2DAES1_ParameterResultNotified;
			// 
			// SequencesGridControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.panelLoading);
			this.Controls.Add(this.grid);
			this.Name = "SequencesGridControl";
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.panelLoading.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		System.ComponentModel.IContainer components;
		/// <summary>
		/// Grid holding the description column and 8 sequence columns; InsertRows locks on it while
		/// rebuilding.
		/// </summary>
		ParameterDataGridView grid;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		/// <summary>
		/// Supplies the monitored values to both value components. It is stopped during
		/// RefreshGridData and started again when the rebuild completes.
		/// </summary>
		ParameterMonitorComponent parameterMonitorComponent;
		System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		/// <summary>
		/// Loading hint that ShowWaitingHint centres and shows or hides.
		/// </summary>
		System.Windows.Forms.Panel panelLoading;
		System.Windows.Forms.Label labelLoading;
		/// <summary>
		/// Runs the rebuild for RefreshGridData and supports cancellation.
		/// </summary>
		System.ComponentModel.BackgroundWorker backgroundWorker;
		/// <summary>
		/// Its notifications set activeSequence.
		/// </summary>
		ParameterValueComponent parameterValueComponentI2DAES6;
		/// <summary>
		/// Its notifications set activeStep.
		/// </summary>
		ParameterValueComponent parameterValueComponentI2DAES1;

		#endregion
	}
}
