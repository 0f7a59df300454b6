/*
 * Shows an 8400 device's logbook in a grid and keeps it current as a LogReader reports changes.
 * Init hands the device to the reader, fills the filter combos from the reader's error list and
 * draws the first grid. StartLogbook then starts reading, but only while the device is online.
 * Every reader event ends in UpdateDataGrid, which sets each entry's TimeBase for the chosen time
 * mode, turns the entries that pass the type, subject and active filters into rows, and passes
 * them to DoUpdateDataGrid on the UI thread. The filter fields, timeBase and the lockProcessing
 * flag are shared by the filter handlers, and the entry kept in the selected row's Tag drives the
 * trace labels, the bit display, the relative-time base and help.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;
using System.Text;
using System.Timers;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Engineering.Infrastructure.DateAndTime;
using Lanrovel.Gui.Action;
using Lanrovel.Gui.Common;
using Lanrovel.Gui.Common.Dialogs;
using Lanrovel.FunctionExtensions.ServiceDataUpload;
using Lanrovel.Model.Device;
using Lanrovel.Services.Action;
using Lanrovel.Services.Device;
using Lanrovel.Services.HelpManager;
using Lanrovel.Services.HelpManager.Utilities;
using Lanrovel.Model.ProjectManager;
using Lanrovel.AddIn.Device8400.LogBook;

namespace Lanrovel.AddIn.Device8400.Logbook
{
    [CLSCompliant(false)]
	public class LogBookControl : UserControl
	{
		#region Constants
		/// <summary>
		/// Number of pixels the grid gives up when the detail group is shown and takes back when it
		/// is hidden, through newOutface and oldOutface.
		/// </summary>
		private const int MAX_FORM_VALUE = 74;
		#endregion

		#region Variables

		/// <summary>
		/// Set while a checkbox handler is changing other checkboxes, so the CheckedChanged events
		/// this causes return at once instead of rebuilding the grid once per box.
		/// </summary>
		private bool lockProcessing;

		/// <summary>
		/// ErrorType values whose checkbox is checked, rebuilt from scratch by ReadFilter.
		/// DoesFilterMatch shows an entry only if its type is in this list.
		/// </summary>
		private ArrayList filterErrorType = new ArrayList();
		/// <summary>
		/// Text of the subject combo as ReadFilter last read it. It is compared with each entry's
		/// ErrorSubjectText, and the match-all text lets every subject through.
		/// </summary>
		private string filterSubject = "";
		/// <summary>
		/// Text of the active combo as ReadFilter last read it. It is one of the three combo texts
		/// added in Init, which DoesFilterMatch compares it against.
		/// </summary>
		private string filterActive = "";

		/// <summary>
		/// Device passed to Init. It is used for connection checks, the export header and the help
		/// providers, and stays null until Init runs.
		/// </summary>
		private IDevice deviceLanrovel;
        private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.Button btnConfig;
		private System.Windows.Forms.Button btnClearEntries;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblSignalName1;
		private System.Windows.Forms.Label lblValue1;
		private System.Windows.Forms.Label lblValue2;
		private System.Windows.Forms.Label lblValue3;
		private System.Windows.Forms.Label lblSignalName2;
		private System.Windows.Forms.Label lblSignalName3;
		private System.Windows.Forms.Label lblTraceItem3;
		private System.Windows.Forms.Label lblTraceItem2;
		private System.Windows.Forms.Label lblTraceItem1;
		private System.Windows.Forms.DataGridView dataGrid;
	
		// Localized strings of logbook state label
		private string logbookStateReadEntriesStart = Strings.LogbookStateReadEntriesStart;
		/// <summary>
		/// This string and the next are format strings that take the entry count as their one
		/// argument. UpdateStateLabel fills them while reading and after reading.
		/// </summary>
		private string logbookStateReadEntries = Strings.LogbookStateReadEntries;
		private string logbookStateUpdateEntries = Strings.LogbookStateUpdateEntries;

		/// <summary>
		/// True while the detail view is shown. It starts false, so the first click on
		/// btnMoreDetails calls newOutface.
		/// </summary>
		private bool bNewOutface;

		/// <summary>
		/// Set in Init. Caught exceptions from UpdateDataGrid and the export are traced here, so
		/// those paths need Init to have run first.
		/// </summary>
		private ITracing tracing;
        /// <summary>
        /// Created in the constructor and owned by this control. Dispose disposes it and the close
        /// button closes it.
        /// </summary>
        private LogReader logReader;
        /// <summary>
        /// Device time of the entry chosen through the relative-to-base menu item. In that mode
        /// UpdateTimeBase copies it into every entry.
        /// </summary>
        private uint timeBase;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuGrid;
        private System.Windows.Forms.ToolStripMenuItem tsmShowTimeRelativeToPrevRow;
        private System.Windows.Forms.ToolStripMenuItem tsmShowTimeRelativeToBase;
        private System.Windows.Forms.ToolStripMenuItem tsmShowTimeAbsolute;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripStatusLabel toolStripStatus;
        private ToolStripStatusLabel toolStripStatusLabelOpTime;
        private ToolStripStatusLabel toolStripOperationTime;
        private Panel panel1;
        private CheckBox cbAll;
        private ComboBox comboSubject;
        private ComboBox comboActive;
        private Button btnClearFilter;
        private Label labelLogType;
        private CheckBox cbUnknown;
        private Label label3;
        private CheckBox cbErrorPulseLock;
        private CheckBox cbTrouble;
        private Label label11;
        private CheckBox cbErrorFastStop;
        private CheckBox cbArretWarning;
        private CheckBox cbWarning;
        private CheckBox cbInfo;
        private PictureBox pictureBox1;
        private Label label2;
        private Button buttonClose;
        private Button btnMoreDetails;
        private ProgressBar progressBar1;
        private Label label30;
        private Label label29;
        private Label label28;
        private Label label26;
        private Label label27;
        private Label label24;
        private Label label25;
        private Label label21;
        private Label label22;
        private Label label23;
        private Label lbl_16bit_CD;
        private Label lbl_16bit_CD_dec;
        private Label lbl_16Bit_CD_hex;
        private Label lbl_32bit_CD;
        private Label lbl_32bit_CD_dec;
        private Label lbl_32bit_CD_hex;
        private Label lbl_32bit_BCD_hex;
        private Label lbl_32bit_BCD_dec;
        private Label lbl_32bit_BCD;
        private GroupBox groupBox1;
        private ToolStripSeparator toolStripSeparator1;
        private DataGridViewImageColumn colIcon;
        private DataGridViewTextBoxColumn colPosition;
        private DataGridViewTextBoxColumn colActive;
        private DataGridViewTextBoxColumn colCounter;
        private DataGridViewTextBoxColumn colErrorType;
        private DataGridViewTextBoxColumn colErrorSubject;
        private DataGridViewTextBoxColumn colErrorText;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewTextBoxColumn colTimeRelative;
        private DataGridViewTextBoxColumn colErrorNumber;
        private DataGridViewTextBoxColumn colTraceName1;
        private DataGridViewTextBoxColumn colTraceVal1;
        private DataGridViewTextBoxColumn colTraceName2;
        private DataGridViewTextBoxColumn colTraceVal2;
        private DataGridViewTextBoxColumn colTraceName3;
        private DataGridViewTextBoxColumn colTraceVal3;
        private ActionButton actionButtonDelete;
        private ActionButton actionButtonResetError;
        private ToolStripMenuItem tsmShowHelpForEntry;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private Button btnHelpErrorDetails;

		#endregion

		#region Constructor

		public LogBookControl()
		{
			// NOTE: This call is required by the Windows Forms Designer.
			InitializeComponent();

			// The reader's four events are hooked up here, before Init, so every update the reader
			// raises after Init reaches the grid, the state label, the operation time and the
			// colours.
			this.logReader = new LogReader();
			logReader.UpdateBackColor += lbFunctionExtn_UpdateBackColor;
			logReader.UpdateDataGrid += lbFunctionExtn_UpdateDataGrid;
			logReader.UpdateOperationTime += lbFunctionExtn_UpdateOperationTime;
			logReader.UpdateStatusLabel += lbFunctionExtn_UpdateStatusLabel;
		}

		#endregion

		#region LogReader Events

		private void lbFunctionExtn_UpdateStatusLabel(object sender, EventArgs e)
		{
			UpdateStateLabel();
		}

		/// <summary>
		/// Puts the reader's operation-time text into the status strip as given.
		/// </summary>
		private void lbFunctionExtn_UpdateOperationTime(object sender, LogbookDataEventArgs e)
		{
			this.toolStripOperationTime.Text = e.OperationTimeText;
		}

		private void lbFunctionExtn_UpdateDataGrid(object sender, EventArgs e)
		{
			UpdateDataGrid();
		}
		private void lbFunctionExtn_UpdateBackColor(object sender, EventArgs e)
		{
			UpdateBackColor();
		}

		#endregion

		#region Overridden Methods
		protected override void Dispose(bool disposing)
		{
            // Application.ThreadException is a static event. Unsubscribing here stops the
            // application from keeping a reference to this control after it is disposed.
            Application.ThreadException -= Application_ThreadException;
			
			// The reader is disposed on every call, not only when disposing is true. The designer
			// components are disposed only when it is.
			this.logReader.Dispose();

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Methoden

		/// <summary>
		/// Must run before StartLogbook and before any filter or grid event. It sets tracing and
		/// deviceLanrovel, which later handlers use without checks. The reader is initialised
		/// before the combos are filled because the subject list comes from its error list.
		/// </summary>
		public void Init(IDevice actDeviceLanrovel)
		{
			tracing = SystemManager.GetTracing(typeof(Lanrovel.Model.Parameter.IParameter));

            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(this.Application_ThreadException);
            logReader.Init(actDeviceLanrovel);
            // Clears an internal state flag of the grid by calling the non-public Control.SetState
            // through reflection. This needs member-access reflection permission.
            ResetExceptionState(dataGrid);
            
            // Store reference to actual device for later usage
			this.deviceLanrovel = actDeviceLanrovel;

			// ClearFilter is called again after the combos are filled, so that their Text can
			// match an item that now exists.
			ClearFilter();

			// At this point the grid has no rows yet, so the bit display shows 0 and the
			// relative-to-base menu item is disabled.
			UpdateControls();

			// Populate Active-Combobox
			comboActive.Items.Clear();
			// DoesFilterMatch compares filterActive with these three texts, so the combo items and
			// those comparisons must use the same strings.
			comboActive.Items.Add(Strings.ComboEntryMatchingAll);
			comboActive.Items.Add(Strings.ComboEntryActive);
			comboActive.Items.Add(Strings.ComboEntryInactive);

			// Populate Subject-Combobox
			comboSubject.Items.Clear();
			comboSubject.Items.Add(Strings.ComboEntryMatchingAll);
			// Only error numbers from 0 to 1023 become subject entries. comboSubject is sorted, so
			// the order of insertion does not matter.
			foreach (DorsaVo.LXDError e in logReader.LXDErrorList.Errors)
			{
				// The localized text added here is what the user selects. The subject filter
				// compares it with each entry's ErrorSubjectText by plain string equality.
				if ((e.Number >= 0) && (e.Number < 1024))
				{
					comboSubject.Items.Add(e.GetLocalizedCDATA(CultureSettings.Language));
				}
			}

			// Clear Filter
			ClearFilter();

			// Update Logbook
			UpdateDataGrid();
		}

		/// <summary>
		/// Calls Control.SetState on the given control with one state bit and the value false.
		/// InvokeMember throws if no such non-public method is found, and nothing here catches
		/// that, so Init would stop before the combos are filled.
		/// </summary>
		[ReflectionPermission(SecurityAction.Demand, MemberAccess = true)]
		private static void ResetExceptionState(Control control)
		{
			typeof(Control).InvokeMember("SetState",
				BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
				null,
				control,
				new object[] {0x400000,
								false},
				CultureSettings.InvariantSettings);
		}

		/// <summary>
		/// Subscribed for the whole application in Init. An unhandled exception on the UI thread
		/// from any window therefore triggers this repaint while the control is alive.
		/// </summary>
		private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			// Hiding and showing the grid again makes it repaint after an unhandled exception on
			// the UI thread.
			dataGrid.Visible = false;
			dataGrid.Visible = true;
		}

		/// <summary>
		/// Read Logbook entries of the device and update logbook display.
		/// Updates automatically until manually stopped.
		/// </summary>
		public void StartLogbook()
		{
			// When the device is offline, no reading starts and the device-related controls are
			// disabled.
			if (logReader.ConnectionManager.GetConnectionState(deviceLanrovel) == Lanrovel.Model.ConnectionManager.ConnectionState.Online)
				logReader.StartLogbook();
			else
			{
				// When offline, the reader is not started. The reset and clear buttons are
				// disabled, the operation-time fields are hidden, and the grid is drawn in the
				// plain control colour.
				btnClearEntries.Enabled = false;
				toolStripStatusLabelOpTime.Visible = false;
				toolStripOperationTime.Visible = false;
				actionButtonResetError.Enabled = false;
				dataGrid.DefaultCellStyle.BackColor = SystemColors.Control;
			}
		}

		/// <summary>
		/// Create a DataGridRow for a logbook entry
		/// </summary>
		/// <param name="entry"></param>
		/// <returns></returns>
		private DataGridViewRow CreateDataGridRow(LogBookEntry8400 entry)
		{
			// Cells are created against dataGrid's columns, so each column's Index addresses the
			// right cell. The row is not added to the grid here, which lets the export build rows
			// for entries the grid never shows.
			DataGridViewRow row = new DataGridViewRow();
			row.CreateCells(dataGrid);

			int imageTag;
			Image image;
			// The checks run in order, so an entry flagged as both an error and a warning is shown
			// as an error.
			if (entry.IsError)
			{
				image = Images.Critical;
				imageTag = 0;
			}
			else if (entry.IsWarning)
			{
				image = Images.WarningHS;
				imageTag = 1;
			}
			else if (entry.IsInfo)
			{
				image = Images.Info;
				imageTag = 2;
			}
			else
			{
				image = Images.Unknown;
				imageTag = 3;
			}
			// The Tag holds a numeric rank for dataGrid_SortCompare, because images themselves
			// cannot be compared.
			row.Cells[colIcon.Index].Value = image;
			row.Cells[colIcon.Index].Tag = imageTag;
			// Position, counter and the other values are stored as text. The sort handler parses
			// position and counter back into numbers.
			row.Cells[colPosition.Index].Value = entry.Position.ToString((IFormatProvider)CultureSettings.RegionalSettings);
			// The filter reads entry.Active directly, so this marker text is only for display.
			row.Cells[colActive.Index].Value = entry.Active ? "  X " : "";
			row.Cells[colCounter.Index].Value = entry.Counter.ToString((IFormatProvider)CultureSettings.RegionalSettings);
			row.Cells[colErrorType.Index].Value = entry.ErrorTypeText;
			row.Cells[colErrorSubject.Index].Value = entry.ErrorSubjectText;
			row.Cells[colErrorText.Index].Value = entry.ErrorText;
			row.Cells[colTime.Index].Value = entry.TimeAsString;
			// GetRelativeTime reads the entry's TimeBase, so UpdateTimeBase must have run for the
			// current mode before rows are built. UpdateDataGrid calls it first for that reason.
			row.Cells[colTimeRelative.Index].Value = GetRelativeTime(entry);
			row.Cells[colErrorNumber.Index].Value = entry.ErrorNumberDecimal;

			DataGridViewColumn[] valueCols = new DataGridViewColumn[] { colTraceVal1, colTraceVal2, colTraceVal3 };
			DataGridViewColumn[] nameCols = new DataGridViewColumn[] { colTraceName1, colTraceName2, colTraceName3 };
            // At most three trace items are shown, one for each pair of name and value columns.
            // Pairs beyond the entry's trace item count stay empty.
            for (int i = 0; i < Math.Min(entry.TraceItemCount, valueCols.Length); i++)
            {
                // When an item has no recorded source, both its name and its value cell show " - "
                // instead of the code name.
                row.Cells[nameCols[i].Index].Value = entry.TraceItemExist(i) ? entry.TraceItemName(i) : " - ";
                row.Cells[valueCols[i].Index].Value = entry.TraceItemExist(i) ? entry.TraceItemValue(i) : " - ";
            }

			// The entry itself is stored on the row, so selection, help and time-base handlers
			// read it back from Tag without searching the reader's list.
			row.Tag = entry;
			return row;
		}

		/// <summary>
		/// determine which is appropriate status message and update control with delegate method;
		/// </summary>
		private void UpdateStateLabel()
		{
			// When called from another thread, the method runs itself again on the UI thread and
			// returns. Everything below therefore touches controls only on the UI thread.
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(UpdateStateLabel));
				return;
			}

			string stateLabelText = "";

			// There are three cases: still reading with no entries, still reading with some
			// entries, or fully read. Example: while reading, after 7 entries the label is
			// logbookStateReadEntries filled with 7.
			if (!logReader.LogbookFullyRead)
			{
				if (logReader.LogbookEntries.Count == 0)
				{
					stateLabelText = logbookStateReadEntriesStart;
				}
				else
				{
					stateLabelText = String.Format(CultureSettings.Language, logbookStateReadEntries, logReader.LogbookEntries.Count);
				}
			}
			else if (logReader.LogbookFullyRead && logReader.LogbookEntries.Count == 0)
			{
				// The empty-log text is loaded by resource name in the current language instead of
				// through the Strings class.
				ResourceManager resMan = new ResourceManager("Lanrovel.AddIn.Device8400.Strings", typeof(LogBookControl).Assembly);
				stateLabelText = resMan.GetString("LogbookIsEmpty", CultureSettings.Language);
			}
			else if ((logReader.LogbookFullyRead) && (logReader.LogbookEntries.Count > 0))
			{
				stateLabelText = String.Format(CultureSettings.Language, logbookStateUpdateEntries, logReader.LogbookEntries.Count);
				// Once the logbook is fully read, the progress bar shows the reader's current
				// index against the entry count. Example: with 50 entries and CurrentLogIndex 9,
				// Maximum is 50 and Value becomes 10.
				progressBar1.Maximum = logReader.LogbookEntries.Count;
				// The value is only set when it lies within 1 to Maximum. Setting a value above
				// Maximum would make ProgressBar throw.
				if ((logReader.CurrentLogIndex > 0) &&
					(logReader.CurrentLogIndex + 1 <= progressBar1.Maximum))
				{
					progressBar1.Value = (logReader.CurrentLogIndex + 1);
				}
			}

			// The text is only set when it has changed, so repeated reader events do not keep
			// repainting the status strip.
			if (toolStripStatus.Text != stateLabelText)
			{
				//It control must execute UpdateStateLabel() on itīs 'main' thread update it (non-thread-safe operations)
				ControlTextUpdater ctu = new ControlTextUpdater(UpdateControlText);
				// The method runs on the UI thread (see its start), so Invoke sets the text at once.
				this.Invoke(ctu, new object[] { toolStripStatus, stateLabelText });
			}
		}

		/// <summary>
		/// Target of the ControlTextUpdater delegate that UpdateStateLabel invokes. It sets the
		/// item's text and nothing else.
		/// </summary>
		void UpdateControlText(ToolStripItem item, string text)
		{
			item.Text = text;
		}

		/// <summary>
		/// Colour priority: a reader error comes first, then online gives the read-only colour and
		/// offline the light control colour. The same colour goes to the grid, the operation-time
		/// field and the status field, and each is set only when it differs.
		/// </summary>
		void UpdateBackColor()
		{
			Color newBackColor;
			if (logReader.IsStatus(LogReader.Status.Error))
			{
				newBackColor = Colors.ReadError;
			}
			else if (logReader.ConnectionManager.GetConnectionState(deviceLanrovel) == Lanrovel.Model.ConnectionManager.ConnectionState.Online)
			{
				newBackColor = Colors.DeviceReadOnlyValue;
			}
			else
			{
				newBackColor = SystemColors.ControlLight;
			}

			if (dataGrid.DefaultCellStyle.BackColor != newBackColor)
			{
				dataGrid.DefaultCellStyle.BackColor = newBackColor;
			}

			if (toolStripOperationTime.BackColor != newBackColor)
			{
				toolStripOperationTime.BackColor = newBackColor;
			}

			if (this.toolStripStatus.BackColor != newBackColor)
			{
				this.toolStripStatus.BackColor = newBackColor;
			}	
		}

		/// <summary>
		/// Update the signal trace fields
		/// </summary>
		private void UpdateTraceItems()
		{
            // Fills the three trace label rows from the single selected entry. With no row or
            // several rows selected, all six labels are blanked. Only the first value also shows
            // its hex form.
            if (this.dataGrid.SelectedRows.Count == 1)
            {
                LogBookEntry8400 entry = this.dataGrid.SelectedRows[0].Tag as LogBookEntry8400;

                // TraceItemName returns " - " for an index beyond the entry's trace values, so an
                // entry with fewer than three values still fills all three name labels.
                lblSignalName1.Text = entry.TraceItemName(0);
                lblSignalName2.Text = entry.TraceItemName(1);
                lblSignalName3.Text = entry.TraceItemName(2);

                if (entry.TraceItemExist(0))
                    lblValue1.Text = entry.TraceItemValue(0) + "  (" + entry.TraceItemValueHex(0) + ")";
                else
                    lblValue1.Text = "-";

                if (entry.TraceItemExist(1))
                    lblValue2.Text = entry.TraceItemValue(1);
                else
                    lblValue2.Text = "-";

                if (entry.TraceItemExist(2))
                    lblValue3.Text = entry.TraceItemValue(2);
                else
                    lblValue3.Text = "-";
            }
            else
            {
                lblSignalName1.Text = "";
                lblSignalName2.Text = "";
                lblSignalName3.Text = "";
                lblValue1.Text = "";
                lblValue2.Text = "";
                lblValue3.Text = "";
            }

			// The header labels depend only on the logbook setting, not on the selection, so they
			// are refreshed in both branches.
			lblTraceItem1.Text = this.TraceItemValueHeader(0) + ":";
			lblTraceItem2.Text = this.TraceItemValueHeader(1) + ":";
			lblTraceItem3.Text = this.TraceItemValueHeader(2) + ":";

		}

		/// <summary>
		/// Return the label of the first column header relating to trace item n,
		/// try to get a resource string.
		/// </summary>
		/// <param name="n"></param>
		/// <returns></returns>
		private string TraceItemValueHeader(int n)
		{
			// "???" is returned while no logbook setting is loaded, and also when n lies beyond
			// all types.
			if (this.logReader.LogbookSetting == null)
				return "???";

            int traceItemTypeIndex = 0;
            int traceItemIndex = 0;

            foreach (LogBookSetting.TraceItemType traceItemType in this.logReader.LogbookSetting.TraceItemTypes)
            {
                // The trace item types are laid out one after another, each covering Count item
                // numbers. n is mapped into the block it falls in and numbered from 1 within that
                // block. Example: with types of counts 2 and 1, n = 2 gives the second type,
                // number 1.
                if (n < traceItemTypeIndex + traceItemType.Count)
                {
                    traceItemIndex = n - traceItemTypeIndex;
                    string type = "";

                    
                    // GetType here is the trace item type's own method, which returns its type
                    // name such as "Normed100" or "Bool", not object.GetType.
                    switch (traceItemType.GetType())
                    {
                        case "Normed100":
                            type = Strings.TraceItemHeaderNormed100;
                            break;

                        case "Bool":
                            type = Strings.TraceItemHeaderBool;
                            break;

                        default:
                            type = "???";
                            break;
                    }
                    // Example with the setting's Normed100 x1 followed by Bool x2: n = 0 gives the
                    // normed header with 1, and n = 1 and n = 2 give the bool header with 1 and 2.
                    return (string.Format(CultureSettings.RegionalSettings, "{0} {1}", type, traceItemIndex + 1));
                }
                traceItemTypeIndex += traceItemType.Count;
            }
            return "???";
		}

		/// <summary>
		/// Return the label of the second column header relating to trace item n,
		/// try to get a resource string.
		/// </summary>
		/// <param name="n"></param>
		/// <returns></returns>
		private string TraceItemSourceHeader(int n)
		{
			// Puts the source header text in front of the value header for item n, joined by one
			// space.
			return Strings.TraceItemHeaderSource + " " + this.TraceItemValueHeader(n);
		}
		
		/// <summary>
		/// Lets DoUpdateDataGrid send itself, together with its row list, through Invoke.
		/// </summary>
		private delegate void DoUpdateDataGridCallback(ArrayList items);
		private void DoUpdateDataGrid(ArrayList items)
		{
			// LogReader events may arrive off the UI thread. The call is sent back to the UI
			// thread so that the grid is only changed there.
			if (this.dataGrid.InvokeRequired)
			{
				DoUpdateDataGridCallback ddgc = new DoUpdateDataGridCallback(DoUpdateDataGrid);
				// Invoke waits until the UI thread has replaced the rows, so the caller continues
				// only after the grid has been updated.
				this.Invoke(ddgc, items);
				return;
			}

			// Keeps the selected row index and the scroll position across the full rebuild of the
			// rows. When nothing was selected, selInd is 0, so the first row becomes selected
			// whenever the grid has any rows.
			int selInd = 0;
			if (dataGrid.SelectedRows.Count == 1)
				selInd = dataGrid.SelectedRows[0].Index;

			int tempDisplayedScrollingRowIndex = this.dataGrid.FirstDisplayedScrollingRowIndex;
			int tempDisplayedScrollingColumnIndex = this.dataGrid.FirstDisplayedScrollingColumnIndex;

			this.dataGrid.Rows.Clear();
			// Every element of items must be a DataGridViewRow, otherwise ToArray throws.
			this.dataGrid.Rows.AddRange((DataGridViewRow[])items.ToArray(typeof(DataGridViewRow)));

			// Guards against the new, filtered row set being shorter than the old selection index.
			if (selInd < this.dataGrid.Rows.Count)
			{
				// Removes any selection that AddRange left before selecting the old index, so
				// exactly one row ends up selected.
				foreach (object o in this.dataGrid.SelectedRows)
				{
					((DataGridViewRow)o).Selected = false;
				}

				dataGrid.Rows[selInd].Selected = true;
			}

			// The saved indices are applied after AddRange. Applying them before would be lost
			// when the rows are cleared.
			this.dataGrid.FirstDisplayedScrollingRowIndex = tempDisplayedScrollingRowIndex;
			this.dataGrid.FirstDisplayedScrollingColumnIndex = tempDisplayedScrollingColumnIndex;
		}

		/// <summary>
		/// Rebuilds the grid from all of the reader's entries: time bases first, then the filtered
		/// rows, then the swap on the UI thread. Any exception is caught and only traced, so a
		/// failed refresh is never shown to the user.
		/// </summary>
		private void UpdateDataGrid()
		{
			try
			{
				ArrayList items = new ArrayList();

                UpdateTimeBase();
				
				// Rows are created in the reader's entry order. DoesFilterMatch reads the filter
				// fields as ReadFilter last set them.
				foreach (LogBookEntry8400 e in logReader.LogbookEntries)
				{
					if (DoesFilterMatch(e))
					{
						items.Add(CreateDataGridRow(e));
					}
				}

				DoUpdateDataGrid(items);

				// The state label is only refreshed while the device is online, so offline it
				// keeps its last text.
				if (logReader.ConnectionManager.GetConnectionState(deviceLanrovel) == Lanrovel.Model.ConnectionManager.ConnectionState.Online)
				{
					UpdateStateLabel();
				}
			}
			catch (Exception ex)
			{
				tracing.Debug(ex.Message);
			}
		}

		private static int IndexToPosition(int index)
		{
			return index + 1;
		}

		#endregion

		#region Event-Behandlung

		/// <summary>
		/// Closes the reader with true, then the hosting form if there is one, and then disposes
		/// this control.
		/// </summary>
		private void buttonClose_Click(object sender, EventArgs e)
		{
			Cursor oldCursor = this.Cursor;
			Cursor = Cursors.WaitCursor;
			try
			{
                this.logReader.Close(true);

                if (this.ParentForm != null)
                {
                    this.ParentForm.Close();
                }
                this.Dispose();
				Cursor = oldCursor;
			}
			finally
			{
				Cursor = oldCursor;
			}
		}

		/// <summary>
		/// Shows the reader's current setting in a modal dialog. The dialog builds its list once,
		/// so it shows the setting as it was at the moment of the click.
		/// </summary>
		internal void btnConfig_Click(object sender, EventArgs e)
		{
			ConfigLogBook configDlg = new ConfigLogBook(this.logReader.LogbookSetting);

			configDlg.ShowDialog();

			configDlg.Dispose();
		}

		/// <summary>
		/// Writes a semicolon-separated text file: four header lines, one line of column headers,
		/// then one line per entry. An existing start folder is offered in the save dialog first,
		/// and Cancel ends the export before any file is created.
		/// </summary>
		internal void btnExport_Click(object sender, EventArgs e)
		{
			DirectoryInfo di = new DirectoryInfo("C://Lanrovel");
			if (di.Exists)
			{
				saveFileDialog.InitialDirectory = di.FullName;
			}
			if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			try
			{
				// If a write fails, the catch below reports it and the writer is not closed.
				StreamWriter sw = File.CreateText(saveFileDialog.FileName);
				// Each of these resource strings is a format string with one placeholder, filled
				// through WriteLine's format overload.
				sw.WriteLine(Strings.DeviceName, deviceLanrovel.DisplayName);
				if (!String.IsNullOrEmpty(toolStripOperationTime.Text))
				{
					sw.WriteLine(Strings.CurrentDeviceTime, toolStripOperationTime.Text);
				}
				sw.WriteLine(Strings.CurrentTime, DateTime.Now.ToString(DateTimeFormatInfo.CurrentInfo));
				sw.WriteLine(Strings.CurrentTimeZone, LocalizedTimeZoneName.GetLocalizedName(TimeZone.CurrentTimeZone, CultureSettings.Language));

				ArrayList columns = new ArrayList();
				
				// Starts at 1 to leave out the icon column. Hidden columns are still exported.
				for (int i = 1; i < dataGrid.Columns.Count; i++)
				{
					columns.Add(dataGrid.Columns[i]);
				}

				foreach (DataGridViewColumn dgc in columns)
				{
					sw.Write(dgc.HeaderText + ";");
				}

				// Every field, the last one included, ends in a semicolon, and each line is closed
				// by an empty WriteLine.
				sw.WriteLine("");

				// The export writes every entry in the logbook, not only the rows that pass the
				// current filter.
				foreach (LogBookEntry8400 entry in logReader.LogbookEntries)
				{
					// Rows are built fresh for the export, so the relative-time field uses each
					// entry's TimeBase as the last grid refresh left it.
					DataGridViewRow dgr = this.CreateDataGridRow(entry);

					foreach (DataGridViewColumn dgc in columns)
					{
						// Cells whose value is not a string are written as empty fields.
						string cellVal = dgr.Cells[dgc.Index].Value as string;
						sw.Write(cellVal + ";");
					}
					sw.WriteLine("");
				}

				sw.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(Strings.ExportLogbookFailed, "", MessageBoxButtons.OK,
				    MessageBoxIcon.Error);
				tracing.Debug(ex.Message);
			}
		}

		private void dataGrid_Leave(object sender, EventArgs e)
		{
			UpdateControls();
		}

		/// <summary>
		/// A selection change drives the help button, the trace labels and the bit display
		/// together. Each of them reads the same single selected row.
		/// </summary>
		private void dataGrid_SelectionChanged(object sender, EventArgs e)
		{
			UpdateHelpButton();
			UpdateTraceItems();
			UpdateControls();
		}

		private void UpdateHelpButton()
		{
			btnHelpErrorDetails.Enabled = dataGrid.SelectedRows.Count == 1;
		}

		/// <summary>
		/// Runs once the control is placed on a form. KeyPreview lets the form see Escape before
		/// its child controls do. The two fill columns are switched off auto-size after the
		/// designer set them to Fill.
		/// </summary>
		private void LogBook_Load(object sender, EventArgs e)
		{
			ParentForm.KeyPreview = true;
			ParentForm.KeyDown += new KeyEventHandler(this.ParentForm_KeyDown);
			colErrorSubject.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			colErrorText.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
		}

		/// <summary>
		/// Escape closes the hosting form. Marking the key handled keeps the focused control from
		/// acting on it as well.
		/// </summary>
		private void ParentForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				e.Handled = true;
				ParentForm.Close();
			}
		}

		#endregion

		#region Event handler for filtering

		/// <summary>
		/// Copies the checkbox and combo state into the filter fields. DoesFilterMatch reads only
		/// those fields, so this must run after a control changes and before UpdateDataGrid.
		/// </summary>
		private void ReadFilter()
		{
			filterErrorType.Clear();
			if (cbErrorPulseLock.Checked)
				filterErrorType.Add(ErrorType.PulseLock);
			if (cbTrouble.Checked)
				filterErrorType.Add(ErrorType.Trouble);
			if (cbErrorFastStop.Checked)
				filterErrorType.Add(ErrorType.FastStop);
			if (cbArretWarning.Checked)
				filterErrorType.Add(ErrorType.ArretWarning);
			if (cbWarning.Checked)
				filterErrorType.Add(ErrorType.Warning);
			if (cbInfo.Checked)
				filterErrorType.Add(ErrorType.Information);
			// One checkbox stands for all six unknown type values.
			if (cbUnknown.Checked)
			{
				filterErrorType.Add(ErrorType.Unknown);
				filterErrorType.Add(ErrorType.Unknown1);
				filterErrorType.Add(ErrorType.Unknown2);
				filterErrorType.Add(ErrorType.Unknown3);
				filterErrorType.Add(ErrorType.Unknown4);
				filterErrorType.Add(ErrorType.Unknown5);
			}
			filterActive = comboActive.Text;
			filterSubject = comboSubject.Text;
		}

		/// <summary>
		/// Resets both combos to the match-all text and checks every type box. Changing a box's
		/// state raises cbFilter_CheckedChanged, so the grid may already be rebuilt before the
		/// caller rebuilds it.
		/// </summary>
		private void ClearFilter()
		{
			Cursor oldCursor = this.Cursor;
			Cursor = Cursors.WaitCursor;
			try
			{
				comboActive.Text = Strings.ComboEntryMatchingAll;
				comboSubject.Text = Strings.ComboEntryMatchingAll;
				foreach (CheckBox cb in new CheckBox[] { cbErrorPulseLock, cbTrouble, cbErrorFastStop, cbArretWarning, cbWarning, cbInfo, cbUnknown })
				{
					cb.Checked = true;
				}
				cbAll.Checked = true;
			}
			finally
			{
				Cursor = oldCursor;
			}
		}

		private void cbFilter_CheckedChanged(object sender, EventArgs e)
		{
			Cursor oldCursor = this.Cursor;
			Cursor = Cursors.WaitCursor;
			try
			{
				// Setting cbAll below raises cbAll_CheckedChanged, which changes every type box,
				// which raises this handler again. The flag stops that loop. The early return
				// still runs the finally block, so the cursor is restored.
				if (lockProcessing)
				{
					return;
				}
				lockProcessing = true;

				//Update other check boxes
				ReadFilter();

				// The all-checked and all-unchecked flags give the three states of cbAll. Example:
				// with 3 of the 7 boxes checked, both flags end up false and cbAll becomes
				// Indeterminate.
				bool bAllChecked = true;
				bool bAllUnChecked = true;

				foreach (CheckBox cb in new CheckBox[] { cbErrorPulseLock, cbTrouble, cbErrorFastStop, cbArretWarning, cbWarning, cbInfo, cbUnknown })
				{
					bAllChecked &= cb.Checked;
					bAllUnChecked &= !cb.Checked;
				}

				if (bAllChecked)
				{
					cbAll.CheckState = CheckState.Checked;
				}
				else if (bAllUnChecked)
				{
					cbAll.CheckState = CheckState.Unchecked;
				}
				else
				{
					cbAll.CheckState = CheckState.Indeterminate;
				}

				//Update Filter
				UpdateDataGrid();

				lockProcessing = false;
			}
			finally
			{
				Cursor = oldCursor;
			}
		}

		private void cbAll_CheckedChanged(object sender, EventArgs e)
		{
			Cursor oldCursor = this.Cursor;
			Cursor = Cursors.WaitCursor;
			try
			{
				if (lockProcessing)
				{
					return;
				}
				lockProcessing = true;

				// Each assignment raises cbFilter_CheckedChanged. While the flag is set, those
				// handlers return at once, so the grid is rebuilt only once, below.
				foreach (CheckBox cb in new CheckBox[] { cbErrorPulseLock, cbTrouble, cbErrorFastStop, cbArretWarning, cbWarning, cbInfo, cbUnknown })
				{
					cb.Checked = cbAll.Checked;
				}
				ReadFilter();
				UpdateDataGrid();

				lockProcessing = false;
			}
			finally
			{
				Cursor = oldCursor;
			}
		}

		/// <summary>
		/// All three filters must pass. Example: an active Warning entry with subject S passes when
		/// Warning is checked, the subject combo shows S or match-all, and the active combo shows
		/// the active text or match-all.
		/// </summary>
		bool DoesFilterMatch(LogBookEntry8400 entry)
		{
			//erorrType filter
			bool b = true;
			bool match = false;
			// An entry matches only if its type is one of the checked types. With every type box
			// unchecked, the list is empty and no row is shown.
			foreach (object o in filterErrorType)
			{
				if ((ErrorType)o == entry.ErrorType)
				{
					match |= b;
				}
			}
			//subject filter
			match &= ((entry.ErrorSubjectText == filterSubject) || (filterSubject == Strings.ComboEntryMatchingAll));
			//active filter
			match &= (entry.Active && filterActive == Strings.ComboEntryActive) || (!entry.Active && filterActive == Strings.ComboEntryInactive) || (filterActive == Strings.ComboEntryMatchingAll);
			return match;
		}

		/// <summary>
		/// Enter or Tab applies the active combo's choice at once. Every other key passes through
		/// unhandled.
		/// </summary>
		private void filterCombo_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' || e.KeyChar == '\t')
			{
				e.Handled = true;
				ReadFilter();
				UpdateDataGrid();
			}
		}

		/// <summary>
		/// Wired to the selection change of both combos and to the active combo losing focus. Each
		/// of these reads the filter again and rebuilds the grid.
		/// </summary>
		private void comboFilter_Changed(object sender, EventArgs e)
		{
			Cursor oldCursor = this.Cursor;
			Cursor = Cursors.WaitCursor;
			try
			{
				ReadFilter();
				UpdateDataGrid();
			}
			finally
			{
				Cursor = oldCursor;
			}
		}

		/// <summary>
		/// Restores the default filter, then rebuilds the grid once more so that it shows the
		/// cleared filter's result.
		/// </summary>
		private void btnClearFilter_Click(object sender, EventArgs e)
		{
			Cursor oldCursor = this.Cursor;
			Cursor = Cursors.WaitCursor;
			try
			{
				ClearFilter();
				UpdateDataGrid();
			}
			finally
			{
				Cursor = oldCursor;
			}
		}
		#endregion
		#region Properties

		/// <summary>
		/// Localized title of the logbook view, read from the resources.
		/// </summary>
		public static string Title
		{
			get { return Strings.TitleLogBook; }
		}

		/// <summary>
		/// This property and the three after it give the rest of this assembly access to buttons
		/// the designer creates.
		/// </summary>
		internal Button BtnExport
		{
			get { return btnExport; }
		}
		internal Button BtnConfig
		{
			get { return btnConfig; }
		}
		internal Button BtnClearEntries
		{
			get { return btnClearEntries; }
		}
		internal Button BtnResetError
		{
			get { return actionButtonResetError; }
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanrovel.AddIn.Device8400.Logbook.LogBookControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.btnExport = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnConfig = new System.Windows.Forms.Button();
            this.btnClearEntries = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lbl_16bit_CD_dec = new System.Windows.Forms.Label();
            this.lbl_16Bit_CD_hex = new System.Windows.Forms.Label();
            this.lbl_32bit_CD_dec = new System.Windows.Forms.Label();
            this.lbl_32bit_CD_hex = new System.Windows.Forms.Label();
            this.lbl_32bit_BCD_hex = new System.Windows.Forms.Label();
            this.lbl_32bit_BCD_dec = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblTraceItem3 = new System.Windows.Forms.Label();
            this.lblTraceItem2 = new System.Windows.Forms.Label();
            this.lblValue3 = new System.Windows.Forms.Label();
            this.lblValue2 = new System.Windows.Forms.Label();
            this.lblSignalName3 = new System.Windows.Forms.Label();
            this.lblSignalName2 = new System.Windows.Forms.Label();
            this.lblValue1 = new System.Windows.Forms.Label();
            this.lblSignalName1 = new System.Windows.Forms.Label();
            this.lblTraceItem1 = new System.Windows.Forms.Label();
            this.dataGrid = new System.Windows.Forms.DataGridView();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActive = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCounter = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErrorType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErrorSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErrorText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTimeRelative = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErrorNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTraceName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTraceVal1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTraceName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTraceVal2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTraceName3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTraceVal3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmShowTimeRelativeToBase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShowTimeRelativeToPrevRow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmShowTimeAbsolute = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmShowHelpForEntry = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelOpTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripOperationTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cbAll = new System.Windows.Forms.CheckBox();
            this.comboSubject = new System.Windows.Forms.ComboBox();
            this.comboActive = new System.Windows.Forms.ComboBox();
            this.btnClearFilter = new System.Windows.Forms.Button();
            this.labelLogType = new System.Windows.Forms.Label();
            this.cbUnknown = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbErrorPulseLock = new System.Windows.Forms.CheckBox();
            this.cbTrouble = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cbErrorFastStop = new System.Windows.Forms.CheckBox();
            this.cbArretWarning = new System.Windows.Forms.CheckBox();
            this.cbWarning = new System.Windows.Forms.CheckBox();
            this.cbInfo = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.btnMoreDetails = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lbl_16bit_CD = new System.Windows.Forms.Label();
            this.lbl_32bit_CD = new System.Windows.Forms.Label();
            this.lbl_32bit_BCD = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.actionButtonDelete = new Lanrovel.Gui.Action.ActionButton();
            this.actionButtonResetError = new Lanrovel.Gui.Action.ActionButton();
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
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnHelpErrorDetails = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            this.contextMenuGrid.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // btnConfig
            // 
            resources.ApplyResources(this.btnConfig, "btnConfig");
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnClearEntries
            // 
            resources.ApplyResources(this.btnClearEntries, "btnClearEntries");
            this.btnClearEntries.Name = "btnClearEntries";
            // 
            // lbl_16bit_CD_dec
            // 
            this.lbl_16bit_CD_dec.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_16bit_CD_dec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_16bit_CD_dec, "lbl_16bit_CD_dec");
            this.lbl_16bit_CD_dec.Name = "lbl_16bit_CD_dec";
            this.toolTip.SetToolTip(this.lbl_16bit_CD_dec, resources.GetString("lbl_16bit_CD_dec.ToolTip"));
            // 
            // lbl_16Bit_CD_hex
            // 
            this.lbl_16Bit_CD_hex.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_16Bit_CD_hex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_16Bit_CD_hex, "lbl_16Bit_CD_hex");
            this.lbl_16Bit_CD_hex.Name = "lbl_16Bit_CD_hex";
            this.toolTip.SetToolTip(this.lbl_16Bit_CD_hex, resources.GetString("lbl_16Bit_CD_hex.ToolTip"));
            // 
            // lbl_32bit_CD_dec
            // 
            this.lbl_32bit_CD_dec.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_32bit_CD_dec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_32bit_CD_dec, "lbl_32bit_CD_dec");
            this.lbl_32bit_CD_dec.Name = "lbl_32bit_CD_dec";
            this.toolTip.SetToolTip(this.lbl_32bit_CD_dec, resources.GetString("lbl_32bit_CD_dec.ToolTip"));
            // 
            // lbl_32bit_CD_hex
            // 
            this.lbl_32bit_CD_hex.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_32bit_CD_hex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_32bit_CD_hex, "lbl_32bit_CD_hex");
            this.lbl_32bit_CD_hex.Name = "lbl_32bit_CD_hex";
            this.toolTip.SetToolTip(this.lbl_32bit_CD_hex, resources.GetString("lbl_32bit_CD_hex.ToolTip"));
            // 
            // lbl_32bit_BCD_hex
            // 
            this.lbl_32bit_BCD_hex.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_32bit_BCD_hex.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_32bit_BCD_hex, "lbl_32bit_BCD_hex");
            this.lbl_32bit_BCD_hex.Name = "lbl_32bit_BCD_hex";
            this.toolTip.SetToolTip(this.lbl_32bit_BCD_hex, resources.GetString("lbl_32bit_BCD_hex.ToolTip"));
            // 
            // lbl_32bit_BCD_dec
            // 
            this.lbl_32bit_BCD_dec.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_32bit_BCD_dec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_32bit_BCD_dec, "lbl_32bit_BCD_dec");
            this.lbl_32bit_BCD_dec.Name = "lbl_32bit_BCD_dec";
            this.toolTip.SetToolTip(this.lbl_32bit_BCD_dec, resources.GetString("lbl_32bit_BCD_dec.ToolTip"));
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.lblTraceItem3);
            this.groupBox2.Controls.Add(this.lblTraceItem2);
            this.groupBox2.Controls.Add(this.lblValue3);
            this.groupBox2.Controls.Add(this.lblValue2);
            this.groupBox2.Controls.Add(this.lblSignalName3);
            this.groupBox2.Controls.Add(this.lblSignalName2);
            this.groupBox2.Controls.Add(this.lblValue1);
            this.groupBox2.Controls.Add(this.lblSignalName1);
            this.groupBox2.Controls.Add(this.lblTraceItem1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblTraceItem3
            // 
            resources.ApplyResources(this.lblTraceItem3, "lblTraceItem3");
            this.lblTraceItem3.Name = "lblTraceItem3";
            // 
            // lblTraceItem2
            // 
            resources.ApplyResources(this.lblTraceItem2, "lblTraceItem2");
            this.lblTraceItem2.Name = "lblTraceItem2";
            // 
            // lblValue3
            // 
            resources.ApplyResources(this.lblValue3, "lblValue3");
            this.lblValue3.Name = "lblValue3";
            // 
            // lblValue2
            // 
            resources.ApplyResources(this.lblValue2, "lblValue2");
            this.lblValue2.Name = "lblValue2";
            // 
            // lblSignalName3
            // 
            resources.ApplyResources(this.lblSignalName3, "lblSignalName3");
            this.lblSignalName3.Name = "lblSignalName3";
            // 
            // lblSignalName2
            // 
            resources.ApplyResources(this.lblSignalName2, "lblSignalName2");
            this.lblSignalName2.Name = "lblSignalName2";
            // 
            // lblValue1
            // 
            resources.ApplyResources(this.lblValue1, "lblValue1");
            this.lblValue1.Name = "lblValue1";
            // 
            // lblSignalName1
            // 
            resources.ApplyResources(this.lblSignalName1, "lblSignalName1");
            this.lblSignalName1.Name = "lblSignalName1";
            // 
            // lblTraceItem1
            // 
            resources.ApplyResources(this.lblTraceItem1, "lblTraceItem1");
            this.lblTraceItem1.Name = "lblTraceItem1";
            // 
            // dataGrid
            // 
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGrid, "dataGrid");
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.colPosition,
            this.colActive,
            this.colCounter,
            this.colErrorType,
            this.colErrorSubject,
            this.colErrorText,
            this.colTime,
            this.colTimeRelative,
            this.colErrorNumber,
            this.colTraceName1,
            this.colTraceVal1,
            this.colTraceName2,
            this.colTraceVal2,
            this.colTraceName3,
            this.colTraceVal3});
            this.dataGrid.ContextMenuStrip = this.contextMenuGrid;
            this.dataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.ReadOnly = true;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowTemplate.Height = 19;
            this.dataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGrid_DataError);
            this.dataGrid.SelectionChanged += new System.EventHandler(this.dataGrid_SelectionChanged);
            this.dataGrid.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGrid_SortCompare);
            this.dataGrid.Leave += new System.EventHandler(this.dataGrid_Leave);
            // 
            // colIcon
            // 
            resources.ApplyResources(this.colIcon, "colIcon");
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colPosition
            // 
            resources.ApplyResources(this.colPosition, "colPosition");
            this.colPosition.Name = "colPosition";
            this.colPosition.ReadOnly = true;
            // 
            // colActive
            // 
            resources.ApplyResources(this.colActive, "colActive");
            this.colActive.Name = "colActive";
            this.colActive.ReadOnly = true;
            // 
            // colCounter
            // 
            resources.ApplyResources(this.colCounter, "colCounter");
            this.colCounter.Name = "colCounter";
            this.colCounter.ReadOnly = true;
            // 
            // colErrorType
            // 
            resources.ApplyResources(this.colErrorType, "colErrorType");
            this.colErrorType.Name = "colErrorType";
            this.colErrorType.ReadOnly = true;
            // 
            // colErrorSubject
            // 
            this.colErrorSubject.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colErrorSubject.FillWeight = 40F;
            resources.ApplyResources(this.colErrorSubject, "colErrorSubject");
            this.colErrorSubject.Name = "colErrorSubject";
            this.colErrorSubject.ReadOnly = true;
            // 
            // colErrorText
            // 
            this.colErrorText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colErrorText.FillWeight = 60F;
            resources.ApplyResources(this.colErrorText, "colErrorText");
            this.colErrorText.Name = "colErrorText";
            this.colErrorText.ReadOnly = true;
            // 
            // colTime
            // 
            resources.ApplyResources(this.colTime, "colTime");
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            // 
            // colTimeRelative
            // 
            resources.ApplyResources(this.colTimeRelative, "colTimeRelative");
            this.colTimeRelative.Name = "colTimeRelative";
            this.colTimeRelative.ReadOnly = true;
            this.colTimeRelative.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colErrorNumber
            // 
            resources.ApplyResources(this.colErrorNumber, "colErrorNumber");
            this.colErrorNumber.Name = "colErrorNumber";
            this.colErrorNumber.ReadOnly = true;
            // 
            // colTraceName1
            // 
            resources.ApplyResources(this.colTraceName1, "colTraceName1");
            this.colTraceName1.Name = "colTraceName1";
            this.colTraceName1.ReadOnly = true;
            // 
            // colTraceVal1
            // 
            resources.ApplyResources(this.colTraceVal1, "colTraceVal1");
            this.colTraceVal1.Name = "colTraceVal1";
            this.colTraceVal1.ReadOnly = true;
            // 
            // colTraceName2
            // 
            resources.ApplyResources(this.colTraceName2, "colTraceName2");
            this.colTraceName2.Name = "colTraceName2";
            this.colTraceName2.ReadOnly = true;
            // 
            // colTraceVal2
            // 
            resources.ApplyResources(this.colTraceVal2, "colTraceVal2");
            this.colTraceVal2.Name = "colTraceVal2";
            this.colTraceVal2.ReadOnly = true;
            // 
            // colTraceName3
            // 
            resources.ApplyResources(this.colTraceName3, "colTraceName3");
            this.colTraceName3.Name = "colTraceName3";
            this.colTraceName3.ReadOnly = true;
            // 
            // colTraceVal3
            // 
            resources.ApplyResources(this.colTraceVal3, "colTraceVal3");
            this.colTraceVal3.Name = "colTraceVal3";
            this.colTraceVal3.ReadOnly = true;
            // 
            // contextMenuGrid
            // 
            this.contextMenuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmShowTimeRelativeToBase,
            this.tsmShowTimeRelativeToPrevRow,
            this.tsmShowTimeAbsolute,
            this.toolStripSeparator1,
            this.tsmShowHelpForEntry});
            this.contextMenuGrid.Name = "contextMenuGrid";
            resources.ApplyResources(this.contextMenuGrid, "contextMenuGrid");
            // 
            // tsmShowTimeRelativeToBase
            // 
            this.tsmShowTimeRelativeToBase.Name = "tsmShowTimeRelativeToBase";
            resources.ApplyResources(this.tsmShowTimeRelativeToBase, "tsmShowTimeRelativeToBase");
            this.tsmShowTimeRelativeToBase.Click += new System.EventHandler(this.tsmShowTimeRelativeToBase_Click);
            // 
            // tsmShowTimeRelativeToPrevRow
            // 
            this.tsmShowTimeRelativeToPrevRow.Name = "tsmShowTimeRelativeToPrevRow";
            resources.ApplyResources(this.tsmShowTimeRelativeToPrevRow, "tsmShowTimeRelativeToPrevRow");
            this.tsmShowTimeRelativeToPrevRow.Click += new System.EventHandler(this.tsmShowTimeRelativeToPrevRow_Click);
            // 
            // tsmShowTimeAbsolute
            // 
            this.tsmShowTimeAbsolute.Name = "tsmShowTimeAbsolute";
            resources.ApplyResources(this.tsmShowTimeAbsolute, "tsmShowTimeAbsolute");
            this.tsmShowTimeAbsolute.Click += new System.EventHandler(this.tsmShowTimeAbsolute_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsmShowHelpForEntry
            // 
            this.tsmShowHelpForEntry.Name = "tsmShowHelpForEntry";
            resources.ApplyResources(this.tsmShowHelpForEntry, "tsmShowHelpForEntry");
            this.tsmShowHelpForEntry.Click += new System.EventHandler(this.tsmShowHelpForEntry_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripStatus,
            this.toolStripStatusLabelOpTime,
            this.toolStripOperationTime});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            resources.ApplyResources(this.toolStripStatusLabel, "toolStripStatusLabel");
            // 
            // toolStripStatus
            // 
            resources.ApplyResources(this.toolStripStatus, "toolStripStatus");
            this.toolStripStatus.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatus.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.toolStripStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatus.Name = "toolStripStatus";
            // 
            // toolStripStatusLabelOpTime
            // 
            this.toolStripStatusLabelOpTime.Name = "toolStripStatusLabelOpTime";
            resources.ApplyResources(this.toolStripStatusLabelOpTime, "toolStripStatusLabelOpTime");
            // 
            // toolStripOperationTime
            // 
            this.toolStripOperationTime.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripOperationTime.BorderStyle = System.Windows.Forms.Border3DStyle.Sunken;
            this.toolStripOperationTime.Name = "toolStripOperationTime";
            resources.ApplyResources(this.toolStripOperationTime, "toolStripOperationTime");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbAll);
            this.panel1.Controls.Add(this.comboSubject);
            this.panel1.Controls.Add(this.comboActive);
            this.panel1.Controls.Add(this.btnClearFilter);
            this.panel1.Controls.Add(this.labelLogType);
            this.panel1.Controls.Add(this.cbUnknown);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbErrorPulseLock);
            this.panel1.Controls.Add(this.cbTrouble);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.cbErrorFastStop);
            this.panel1.Controls.Add(this.cbArretWarning);
            this.panel1.Controls.Add(this.cbWarning);
            this.panel1.Controls.Add(this.cbInfo);
            this.panel1.Name = "panel1";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbAll
            // 
            resources.ApplyResources(this.cbAll, "cbAll");
            this.cbAll.Name = "cbAll";
            this.cbAll.CheckedChanged += new System.EventHandler(this.cbAll_CheckedChanged);
            // 
            // comboSubject
            // 
            this.comboSubject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboSubject, "comboSubject");
            this.comboSubject.Name = "comboSubject";
            this.comboSubject.Sorted = true;
            this.comboSubject.SelectedIndexChanged += new System.EventHandler(this.comboFilter_Changed);
            // 
            // comboActive
            // 
            this.comboActive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboActive, "comboActive");
            this.comboActive.Name = "comboActive";
            this.comboActive.SelectedIndexChanged += new System.EventHandler(this.comboFilter_Changed);
            this.comboActive.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.filterCombo_KeyPress);
            this.comboActive.Leave += new System.EventHandler(this.comboFilter_Changed);
            // 
            // btnClearFilter
            // 
            resources.ApplyResources(this.btnClearFilter, "btnClearFilter");
            this.btnClearFilter.Name = "btnClearFilter";
            this.btnClearFilter.Click += new System.EventHandler(this.btnClearFilter_Click);
            // 
            // labelLogType
            // 
            resources.ApplyResources(this.labelLogType, "labelLogType");
            this.labelLogType.Name = "labelLogType";
            // 
            // cbUnknown
            // 
            resources.ApplyResources(this.cbUnknown, "cbUnknown");
            this.cbUnknown.Name = "cbUnknown";
            this.cbUnknown.CheckedChanged += new System.EventHandler(this.cbFilter_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbErrorPulseLock
            // 
            resources.ApplyResources(this.cbErrorPulseLock, "cbErrorPulseLock");
            this.cbErrorPulseLock.Name = "cbErrorPulseLock";
            this.cbErrorPulseLock.CheckedChanged += new System.EventHandler(this.cbFilter_CheckedChanged);
            // 
            // cbTrouble
            // 
            resources.ApplyResources(this.cbTrouble, "cbTrouble");
            this.cbTrouble.Name = "cbTrouble";
            this.cbTrouble.CheckedChanged += new System.EventHandler(this.cbFilter_CheckedChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // cbErrorFastStop
            // 
            resources.ApplyResources(this.cbErrorFastStop, "cbErrorFastStop");
            this.cbErrorFastStop.Name = "cbErrorFastStop";
            this.cbErrorFastStop.CheckedChanged += new System.EventHandler(this.cbFilter_CheckedChanged);
            // 
            // cbArretWarning
            // 
            resources.ApplyResources(this.cbArretWarning, "cbArretWarning");
            this.cbArretWarning.Name = "cbArretWarning";
            this.cbArretWarning.CheckedChanged += new System.EventHandler(this.cbFilter_CheckedChanged);
            // 
            // cbWarning
            // 
            resources.ApplyResources(this.cbWarning, "cbWarning");
            this.cbWarning.Name = "cbWarning";
            this.cbWarning.CheckedChanged += new System.EventHandler(this.cbFilter_CheckedChanged);
            // 
            // cbInfo
            // 
            resources.ApplyResources(this.cbInfo, "cbInfo");
            this.cbInfo.Name = "cbInfo";
            this.cbInfo.CheckedChanged += new System.EventHandler(this.cbFilter_CheckedChanged);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Gainsboro;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // btnMoreDetails
            // 
            resources.ApplyResources(this.btnMoreDetails, "btnMoreDetails");
            this.btnMoreDetails.Name = "btnMoreDetails";
            this.btnMoreDetails.UseVisualStyleBackColor = true;
            this.btnMoreDetails.Click += new System.EventHandler(this.btnMoreDetails_Click);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // label30
            // 
            this.label30.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            this.label28.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // label26
            // 
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label27
            // 
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label24
            // 
            this.label24.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label25
            // 
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label21
            // 
            this.label21.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            this.label22.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label23
            // 
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // lbl_16bit_CD
            // 
            this.lbl_16bit_CD.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_16bit_CD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_16bit_CD, "lbl_16bit_CD");
            this.lbl_16bit_CD.Name = "lbl_16bit_CD";
            // 
            // lbl_32bit_CD
            // 
            this.lbl_32bit_CD.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_32bit_CD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_32bit_CD, "lbl_32bit_CD");
            this.lbl_32bit_CD.Name = "lbl_32bit_CD";
            // 
            // lbl_32bit_BCD
            // 
            this.lbl_32bit_BCD.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbl_32bit_BCD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbl_32bit_BCD, "lbl_32bit_BCD");
            this.lbl_32bit_BCD.Name = "lbl_32bit_BCD";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.lbl_32bit_BCD);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.lbl_32bit_BCD_dec);
            this.groupBox1.Controls.Add(this.lbl_32bit_BCD_hex);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.lbl_32bit_CD_hex);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.lbl_32bit_CD_dec);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.lbl_32bit_CD);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.lbl_16Bit_CD_hex);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.lbl_16bit_CD_dec);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.lbl_16bit_CD);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // actionButtonDelete
            // 
            this.actionButtonDelete.ActionName = null;
            resources.ApplyResources(this.actionButtonDelete, "actionButtonDelete");
            this.actionButtonDelete.Name = "actionButtonDelete";
            this.actionButtonDelete.UseVisualStyleBackColor = true;
            this.actionButtonDelete.Click += new System.EventHandler(this.actionButtonDelete_Click);
            // 
            // actionButtonResetError
            // 
            this.actionButtonResetError.ActionName = null;
            resources.ApplyResources(this.actionButtonResetError, "actionButtonResetError");
            this.actionButtonResetError.Name = "actionButtonResetError";
            this.actionButtonResetError.UseVisualStyleBackColor = true;
            this.actionButtonResetError.Click += new System.EventHandler(this.actionButtonResetError_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.FillWeight = 40F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn6.FillWeight = 60F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn7
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // dataGridViewTextBoxColumn8
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn9
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn9, "dataGridViewTextBoxColumn9");
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            // 
            // dataGridViewTextBoxColumn10
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            // 
            // dataGridViewTextBoxColumn11
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn11, "dataGridViewTextBoxColumn11");
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            // 
            // dataGridViewTextBoxColumn12
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn12, "dataGridViewTextBoxColumn12");
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            // 
            // dataGridViewTextBoxColumn13
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn13, "dataGridViewTextBoxColumn13");
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            // 
            // dataGridViewTextBoxColumn14
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn14, "dataGridViewTextBoxColumn14");
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            // 
            // dataGridViewTextBoxColumn15
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn15, "dataGridViewTextBoxColumn15");
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            // 
            // btnHelpErrorDetails
            // 
            resources.ApplyResources(this.btnHelpErrorDetails, "btnHelpErrorDetails");
            this.btnHelpErrorDetails.Name = "btnHelpErrorDetails";
            this.btnHelpErrorDetails.UseVisualStyleBackColor = true;
            this.btnHelpErrorDetails.Click += new System.EventHandler(this.btnHelpErrorDetails_Click);
            // 
            // LogBookControl
            // 
            this.Controls.Add(this.btnHelpErrorDetails);
            this.Controls.Add(this.actionButtonResetError);
            this.Controls.Add(this.actionButtonDelete);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnMoreDetails);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnClearEntries);
            this.Controls.Add(this.btnConfig);
            this.Name = "LogBookControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.LogBook_Load);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            this.contextMenuGrid.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Sorting of DataGrid
		/// <summary>
		/// Signature UpdateStateLabel uses to pass UpdateControlText and its two arguments through
		/// Invoke.
		/// </summary>
		private delegate void ControlTextUpdater(ToolStripItem item, string text);

		/// <summary>
		/// A missing value on either side compares as equal. Otherwise the result is -1, 0 or 1.
		/// Example: Compare(1, 3) is -1, and Compare(null, 3) is 0.
		/// </summary>
		static int Compare(int? a, int? b)
		{
			if (a == null || b == null)
				return 0;

			return a > b ? 1 : a < b ? -1 : 0;
		}

        /// <summary>
        /// Only the icon, counter and position columns get custom comparisons. Every other column,
        /// and any case left unhandled, uses the grid's default comparison of cell values.
        /// </summary>
        private void dataGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            DataGridViewRow r1 = dataGrid.Rows[e.RowIndex1];
            DataGridViewRow r2 = dataGrid.Rows[e.RowIndex2];

            if (r1 == null || r2 == null)
                return;

            if (e.Column == colIcon)
            {
                // The icon tag holds the severity rank: 0 error, 1 warning, 2 info, 3 unknown.
                // Sorting the icon column therefore sorts by severity. A missing tag counts as
                // equal to any other.
                int? i1 = r1.Cells[e.Column.Index].Tag as int?;
                int? i2 = r2.Cells[e.Column.Index].Tag as int?;

                e.SortResult = Compare(i1, i2);
                e.Handled = true;
                return;
            }

            if ((e.Column == colCounter) || (e.Column == colPosition))
            {
                int i1 = 0;
                int i2 = 0;
                // Position and counter are stored as text. They are compared as numbers so that
                // "10" sorts after "9". If either cell does not parse, the event stays unhandled
                // and the grid falls back to its default comparison.
                bool p1 = Int32.TryParse(r1.Cells[e.Column.Index].Value as string, out i1);
                bool p2 = Int32.TryParse(r2.Cells[e.Column.Index].Value as string, out i2);

                if (p1 && p2)
                {
                    e.SortResult = Compare(i1, i2);
                    e.Handled = true;
                }
            }
        }

		#endregion

		#region Update GUI controls

		/// <summary>
		/// Matches the menu checks and the time columns to the reader's time mode, then shows the
		/// selected entry's error number split into its parts and as bits.
		/// </summary>
		void UpdateControls()
		{
			// A time base can only be picked when exactly one row is selected.
			tsmShowTimeRelativeToBase.Enabled = dataGrid.SelectedRows.Count == 1;
			tsmShowTimeRelativeToPrevRow.Checked = logReader.LogTimeMode == TimeMode.RelativeToPreviousRow;
			tsmShowTimeAbsolute.Checked = logReader.LogTimeMode == TimeMode.Absolute;

			// Exactly one of the two time columns is visible: the absolute column in absolute
			// mode, the relative column otherwise.
			colTime.Visible = logReader.LogTimeMode == TimeMode.Absolute;
			colTimeRelative.Visible = logReader.LogTimeMode != TimeMode.Absolute;

			// The reset and delete buttons are only switched off here, never switched back on.
			// Below the Advanced level they stay disabled.
			if (SystemManager.GetService<IActionManager>().ExecutionLevel != ActionManagerExecutionLevel.Advanced)
			{
				actionButtonResetError.Enabled = false;
				actionButtonDelete.Enabled = false;
			}

			// When there is no single selection or the parse fails, bcd stays 0 and every bit
			// control shows 0.
			uint bcd = 0;
			uint bin_fix = 0;

			if (dataGrid.SelectedRows.Count == 1)
			{
				LogBookEntry8400 entry = dataGrid.SelectedRows[0].Tag as LogBookEntry8400;
				try
				{
					// ErrorNumberDecimal has the form type.subject.id with two, four and five
					// digits, for example 05.0123.00045. Packing it gives (5 << 26) + (123 << 16)
					// + 45 = 343605293, or 0x147b002d. This rebuilds the entry's raw error number,
					// because the entry took type, subject and id from bits 26 to 29, 16 to 25 and
					// 0 to 15.
					string dec = entry.ErrorNumberDecimal;
					if (dec != null)
					{
						// Every label is preset to "-1" so a parse failure further down still
						// leaves a defined display.
						lbl_32bit_BCD.Text = "-1";
						lbl_32bit_BCD_dec.Text = "-1";
						lbl_32bit_BCD_hex.Text = "-1";
						lbl_32bit_CD.Text = "-1";
						lbl_32bit_CD_dec.Text = "-1";
						lbl_32bit_CD_hex.Text = "-1";
						lbl_16bit_CD.Text = "-1";
						lbl_16bit_CD_dec.Text = "-1";
						lbl_16Bit_CD_hex.Text = "-1";

						string[] strings = dec.Split('.');
						// Packs the three dot-separated parts of the error number into one value:
						// the first part shifted left by 26 bits, the second by 16, the third
						// unshifted. Example: "1.2.3" gives (1 << 26) + (2 << 16) + 3 = 67239939,
						// which is 0x4020003. A string without three numeric parts throws here.
						// The catch below then leaves every label at "-1" and bcd at 0.
						bcd = ((UInt32.Parse(strings[0], CultureSettings.InvariantSettings) << 26) + (UInt32.Parse(strings[1], CultureSettings.InvariantSettings) << 16) + UInt32.Parse(strings[2], CultureSettings.InvariantSettings));

						if (!String.IsNullOrEmpty(dec) && dec != "-1")
						{
							lbl_32bit_BCD.Text = dec;
							lbl_32bit_BCD_dec.Text = bcd.ToString(CultureSettings.InvariantSettings);
							lbl_32bit_BCD_hex.Text = "0x" + bcd.ToString("x", CultureSettings.InvariantSettings);
							// The CD labels leave out the response part and show subject and id
							// only. As a packed value this equals the entry's ErrorResourceId,
							// which the help lookup uses.
							lbl_32bit_CD.Text = strings[1] + "." + strings[2];
							// Same packing without the first part: second part shifted left by 16
							// plus the third. Example: "2.3" gives 131075, which is 0x20003.
							lbl_32bit_CD_dec.Text = (((UInt32.Parse(strings[1], CultureSettings.InvariantSettings) << 16) + UInt32.Parse(strings[2], System.Globalization.CultureInfo.InvariantCulture))).ToString(System.Globalization.CultureInfo.InvariantCulture);
							lbl_32bit_CD_hex.Text = "0x" + (((UInt32.Parse(strings[1], CultureSettings.InvariantSettings) << 16) + UInt32.Parse(strings[2], System.Globalization.CultureInfo.InvariantCulture)))
								.ToString("x", System.Globalization.CultureInfo.InvariantCulture);
						}
					}
				}
				catch(Exception)
				{

					bcd = 0;
				}
			}

			// Every bit control gets the same control colour. A set bit is marked only by its bold
			// font.
			Color bitColor = SystemColors.Control;
		
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl.Name.StartsWith("bit32_", StringComparison.OrdinalIgnoreCase))
				{

					// Takes the bit index from the control name after the 6-character prefix.
					// Example: "bit32_5" shows bit 5 of bcd. Only direct children of this control
					// are scanned. A suffix that is not a number throws here.
					int ind = Int32.Parse(ctrl.Name.Substring(6), CultureSettings.InvariantSettings);
					ctrl.Text = ((int)(bcd >> ind) & 1).ToString(CultureSettings.RegionalSettings);
					ctrl.BackColor = bitColor;

					if (ctrl.Text == "1")
						ctrl.Font = new Font(ctrl.Font, FontStyle.Bold);
					else
						ctrl.Font = new Font(ctrl.Font, FontStyle.Regular);
				}
			}

			foreach (Control ctrl in this.Controls)
			{
				if (ctrl.Name.StartsWith("bit16_", StringComparison.OrdinalIgnoreCase))
				{
					int ind = Int32.Parse(ctrl.Name.Substring(6), CultureSettings.InvariantSettings);
					// bin_fix stays 0 in this method, so these bits always show 0.
					ctrl.Text = ((int)(bin_fix >> ind) & 1).ToString(CultureSettings.RegionalSettings);
					ctrl.BackColor = bitColor;

					if (ctrl.Text == "1")
						ctrl.Font = new Font(ctrl.Font, FontStyle.Bold);
					else
						ctrl.Font = new Font(ctrl.Font, FontStyle.Regular);
				}
			}
		}

		#endregion

		#region Update DataGrid time format
		/// <summary>
		/// Clicking the menu item switches between showing the time relative to the previous row
		/// and showing absolute time.
		/// </summary>
		private void tsmShowTimeRelativeToPrevRow_Click(object sender, EventArgs e)
		{
			// The menu item toggles: a second click returns to absolute time.
			if (logReader.LogTimeMode != TimeMode.RelativeToPreviousRow)
				logReader.LogTimeMode = TimeMode.RelativeToPreviousRow;
			else
				logReader.LogTimeMode = TimeMode.Absolute;

			UpdateControls();
			UpdateDataGrid();
		}

		/// <summary>
		/// Without exactly one selected row, the mode and the base stay as they were, and only the
		/// display is refreshed.
		/// </summary>
		private void tsmShowTimeRelativeToBase_Click(object sender, EventArgs e)
		{
			if (dataGrid.SelectedRows.Count == 1)
			{
				logReader.LogTimeMode = TimeMode.RelativeToTimeBase;
				LogBookEntry8400 entry = dataGrid.SelectedRows[0].Tag as LogBookEntry8400;
				// The selected entry's device time becomes the zero point for every row.
				timeBase = entry.Time;
			}

			UpdateControls();
			UpdateDataGrid();
		}

		/// <summary>
		/// Switching to absolute time needs no selection. The next UpdateTimeBase sets each entry's
		/// base to its own time.
		/// </summary>
		private void tsmShowTimeAbsolute_Click(object sender, EventArgs e)
		{
			logReader.LogTimeMode = TimeMode.Absolute;
			
			UpdateControls();
			UpdateDataGrid();
		}
		#endregion

		#region Context help
		/// <summary>
		/// The entry's ErrorResourceId holds subject and id without the response bits, so entries
		/// that differ only in their response open the same help topic.
		/// </summary>
		internal void tsmShowHelpForEntry_Click(object sender, EventArgs e)
		{
			IHelpChmFiles helpChmFilesIf = SystemManager.GetService<IHelpChmFiles>();
			IHelpProviderFactory helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();

			// Without the help services or a device, nothing is shown.
			if (helpChmFilesIf == null || helpProviderFactory == null || deviceLanrovel == null)
			{
				return;
			}

			IHelpProvider hp = helpProviderFactory.GetDeviceHelpProvider(deviceLanrovel);
			if (dataGrid.SelectedRows.Count > 0)
			{
				LogBookEntry8400 entry = dataGrid.SelectedRows[0].Tag as LogBookEntry8400;

				if (entry != null)
				{
					// Opens the help topic for the selected entry's error. Without an entry, the
					// general device help is shown.
					IHelpProvider hpEntry = helpProviderFactory.GetDeviceHelpProvider(deviceLanrovel, entry.ErrorResourceId);
					helpChmFilesIf.ShowHelp(hpEntry);
				}
				else
				{
					helpChmFilesIf.ShowHelp(hp);
				}
			}
			else
			{	
				helpChmFilesIf.ShowHelp(hp);
			}
		}
		#endregion

        /// <summary>
        /// Fills each entry's TimeBase for the current mode before rows are built. The base is the
        /// previous visible row's time, the chosen base, or the entry's own time in absolute mode.
        /// </summary>
        private void UpdateTimeBase()
        {
            if (logReader.LogTimeMode == TimeMode.RelativeToPreviousRow)
            {
                int i = 0;

                // Only entries that pass the current filter take part, so each delta is measured
                // to the previous visible row, not the previous stored entry.
                for (int j = logReader.LogbookEntries.Count - 1; j >= 0; j--)
                {
                    if (DoesFilterMatch(logReader.LogbookEntries[j]))
                    {
                        // Walks the entries from last to first, so i always holds the index of the
                        // nearest matching entry after j. That entry's Time becomes the base for
                        // entry j. The first match found (the highest index) gets base 0. Example:
                        // if entries 5, 3 and 1 match, entry 5 gets base 0, entry 3 gets Time[5],
                        // and entry 1 gets Time[3]. Entries that do not match keep the base they
                        // had before.
                        logReader.LogbookEntries[j].TimeBase = (i==0) ? 0 : logReader.LogbookEntries[i].Time;
                        i = j;
                    }
                }
            }
            else if (logReader.LogTimeMode == TimeMode.RelativeToTimeBase)
            {
                // Every entry gets the same base, the chosen entry's time. Any entry with exactly
                // that time then has TimeBase equal to Time and shows its absolute time.
                for (int i = 0; i < logReader.LogbookEntries.Count; i++)
                {
                    logReader.LogbookEntries[i].TimeBase = this.timeBase;
                }
            }
            else
            {
                for (int i = 0; i < logReader.LogbookEntries.Count; i++)
                {
                    // In absolute mode each base equals the entry's own time, so the stored base
                    // adds no offset.
                    logReader.LogbookEntries[i].TimeBase = logReader.LogbookEntries[i].Time;
                }
            }
        }

        /// <summary>
        /// Builds the text of the time cell from the entry's Time and the TimeBase that
        /// UpdateTimeBase set, in the reader's current time mode.
        /// </summary>
        private string GetRelativeTime(LogBookEntry8400 entry)
        {
            string time;

            if (logReader.LogTimeMode == TimeMode.RelativeToTimeBase)
            {
                // The entry that is itself the time base is shown with its absolute time, indented
                // by two spaces instead of a sign.
                if (entry.TimeBase == entry.Time)
                {
                    time = "  " + LogBookEntry8400.GetTimeAsString(entry.Time);
                }
                else
                {
                    // Both values are widened to long so the difference can be negative. The sign
                    // goes into the prefix and only the magnitude is formatted. Example: Time 500
                    // with base 800 gives l = -300, shown as "-" followed by 300 formatted.
                    long l = (long)entry.Time - (long)entry.TimeBase;
                    time = (l > 0 ? "+" : "-") +
                        LogBookEntry8400.GetTimeAsString((uint)Math.Abs(l));
                }
            }
            else if (logReader.LogTimeMode == TimeMode.RelativeToPreviousRow)
            {
                // TimeBase was set by UpdateTimeBase, so this is the distance to the neighbouring
                // visible row. An entry whose base is 0 shows its full time.
                time = "Δ " + LogBookEntry8400.GetTimeAsString(entry.Time - entry.TimeBase);
            }
            else
            {
                // In absolute mode colTimeRelative is hidden, but the cell still gets the plain
                // time, so the export shows it in that column.
                time = LogBookEntry8400.GetTimeAsString(entry.Time);
            }
            return time;
        }

		#region New/Old Outface

		private void oldOutface()
		{
			// The height shifts by MAX_FORM_VALUE in opposite directions. oldOutface and
			// newOutface must alternate, as btnMoreDetails_Click does, so the grid returns to its
			// original height.
			dataGrid.Height = dataGrid.Height + MAX_FORM_VALUE;
			btnMoreDetails.Text = Strings.btnMoreDetails_intern_OldOutface;
			// groupBox1 is hidden here, but newOutface shows only groupBox2 again.
			groupBox1.Visible = false;
			groupBox2.Visible = false;
		}

		/// <summary>
		/// Shows the trace details group and gives the grid's lost height to it. The text of
		/// btnMoreDetails changes to match the new view.
		/// </summary>
		private void newOutface()
		{
			dataGrid.Height = dataGrid.Height - MAX_FORM_VALUE;
			btnMoreDetails.Text = Strings.btnMoreDetails_intern_NewOutface;
			groupBox2.Visible = true;
		}

		/// <summary>
		/// Each click switches to the other view and flips the flag, so the grid height moves back
		/// and forth by the same amount.
		/// </summary>
		internal void btnMoreDetails_Click(object sender, EventArgs e)
		{
			if (!bNewOutface)
			{
				newOutface();
				bNewOutface = true;
			}
			else
			{
				oldOutface();
				bNewOutface = false;
			}
		}
		#endregion

		private void dataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Grid data errors are swallowed, so a bad cell value does not raise the default error
			// dialog.
			e.ThrowException = false;
			e.Cancel = true;
		}

		#region Buttons

		/// <summary>
		/// Asks for confirmation first. Only Yes clears the entries; No and Cancel do nothing.
		/// </summary>
		private void actionButtonDelete_Click(object sender, EventArgs e)
		{
			ResourceManager resourceManager = null;
			try
			{
				resourceManager = new ResourceManager("Lanrovel.AddIn.Device8400.Strings", this.GetType().Assembly);

				if (DialogResult.Yes == MessageBox.Show(Strings.QueryResetLogBook, Strings.TitleResetLogBook, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					// The clear request is recorded even when the device is offline. The parameter
					// is only written while the device is online.
					logReader.CmdClearEntries = true;

					if (logReader.ConnectionManager.GetConnectionState(deviceLanrovel) == Lanrovel.Model.ConnectionManager.ConnectionState.Online)
					{
						// Writes 1 to the reader's clear-entries parameter by its id.
						logReader.WriteValueToDevice(logReader.ParameterCommandClearEntries.Id, 1);
					}
				}
			}
			catch (Exception ex)
			{
				// The resource manager is created first in the try block, so it is available in
				// this handler once the dialog has been shown.
				ErrorForm.Show(this, resourceManager.GetString("ErrorForOperation"), ex);
			}
		}

		/// <summary>
		/// StartLogbook disables this button when the device is offline, and UpdateControls
		/// disables it below the Advanced level.
		/// </summary>
		private void actionButtonResetError_Click(object sender, EventArgs e)
		{
			IResetError resetError = SystemManager.GetService<IResetError>();
			// The device's faults are reset through the IResetError service, called with 0. A
			// false result is reported to the user.
			bool success = resetError.ResetError(deviceLanrovel, 0);
			if (!success)
			{
				ErrorForm.Show(this, Strings.ResetError, Strings.ErrorOccursWhenResettingFaultAtTheDevice);
			}
		}

		/// <summary>
		/// Does the same as the context menu's help item. UpdateHelpButton enables this button only
		/// while exactly one row is selected.
		/// </summary>
		private void btnHelpErrorDetails_Click(object sender, EventArgs e)
		{
			IHelpChmFiles helpChmFilesIf = SystemManager.GetService<IHelpChmFiles>();
			IHelpProviderFactory helpProviderFactory = SystemManager.GetService<IHelpProviderFactory>();

			if (helpChmFilesIf == null || helpProviderFactory == null || deviceLanrovel == null)
			{
				return;
			}

			IHelpProvider hp = helpProviderFactory.GetDeviceHelpProvider(deviceLanrovel);
			if (dataGrid.SelectedRows.Count > 0)
			{
				LogBookEntry8400 entry = dataGrid.SelectedRows[0].Tag as LogBookEntry8400;

				if (entry != null)
				{
					IHelpProvider hpEntry = helpProviderFactory.GetDeviceHelpProvider(deviceLanrovel, entry.ErrorResourceId);
					helpChmFilesIf.ShowHelp(hpEntry);
				}
				else
				{
					helpChmFilesIf.ShowHelp(hp);
				}
			}
			else
			{
				helpChmFilesIf.ShowHelp(hp);
			}
		}

		#endregion
	}
}
