/*
 * Shows the data set's channels as a fixed grid with one row per channel slot, numbered 1 up to
 * the device service's channel maximum. Each row holds a color swatch, edit and delete buttons, a
 * visibility checkbox, names, address, ruler readings, unit and Y-scaling cells.
 * InitializeControl, called after SetSession, reads the maximum, builds the default color table
 * and the rows, then wires the grid's mouse and value events. UpdateGuiChannel, UpdateGuiChannels
 * and UpdateRulerValues then copy channel state into the rows. User edits go the other way: a
 * handler changes the channel in the data set, refreshes its row and raises
 * ChannelPropertyChanged, or InsertMergeChannelClicked for merge data sets. The
 * isChannelRowUpdating flag marks code-driven row writes so the value-changed handler ignores
 * them, and updateLock serializes row refreshes with the error coloring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Lanrovel.Datalogger.Contracts.Model;
using Lanrovel.Datalogger.Contracts.Model.DomainModel;
using Lanrovel.Datalogger.Contracts.Services;
using Lanrovel.Datalogger.Contracts.Session;
using Lanrovel.Datalogger.Core.Dialogs;
using Lanrovel.Datalogger.Core.HelperClasses;
using Lanrovel.Datalogger.Core.Properties;
using Lanrovel.Engineering;

namespace Lanrovel.Datalogger.Core.Controls
{
    /// <summary>
    /// User control for channel grid
    /// </summary>
    public partial class WinChannelControl : UserControl
    {
        /// <summary>
        /// Store the session
        /// </summary>
        private ISession currentSession;
        #region Private Fields

        #region Channel Selection

        /// <summary>
        /// Column for color channel selection
        /// </summary>
        private const string COLUMN_COLOR = "colColor";

        /// <summary>
        /// Column for edit channel
        /// </summary>
        private const string COLUMN_EDITCHANNEL = "colEdit";

        /// <summary>
        /// Column for delete channel
        /// </summary>
        private const string COLUMN_DELETECHANNEL = "colDelete";

        /// <summary>
        /// Column for channel enabled or disabled to display
        /// </summary>
        private const string COLUMN_ENABLED = "colVisible";

        /// <summary>
        /// Column for the device name
        /// </summary>
        private const string COLUMN_DEVICE = "colDeviceName";

        /// <summary>
        /// Column for the channel name of the device 
        /// </summary>
        private const string COLUMN_VARIABLE = "colChannelName";

        /// <summary>
        /// Column for the code and the index of the device 
        /// </summary>
        private const string COLUMN_CODE = "colCodeIndex";

        /// <summary>
        /// Column for the channel value
        /// </summary>
        private const string COLUMN_VALUE = "colValue";

        /// <summary>
        /// Column for the display code
        /// </summary>
        private const string COLUMN_DISPLAYCODE = "colDisplayCode";

        /// <summary>
        /// Column for the value of line ruler 
        /// </summary>
        private const string COLUMN_RULERVALUE = "colRuler";

        /// <summary>
        /// Column for the ruler and line ruler difference 
        /// </summary>
        private const string COLUMN_RULERDIFFERENCE = "colDifference";

        /// <summary>
        /// Column for unit 
        /// </summary>
        private const string COLUMN_UNIT = "colUnit";

        /// <summary>
        /// Column for the channel number
        /// </summary>
        private const string COLUMN_CHANNEL = "colNo";

        /// <summary>
        /// Blank value to display
        /// </summary>
        private const string BLANK_VALUE = "-";

        #endregion

        #region Y Scaling

        /// <summary>
        /// Column for Offset
        /// </summary>
        private const string COLUMN_OFFSET = "colOffset";

        /// <summary>
        /// Column for Position
        /// </summary>
        private const string COLUMN_POSITION = "colPosition";

        /// <summary>
        /// Column for Division
        /// </summary>
        private const string COLUMN_DIVISION = "colDivision";

        #endregion

        /// <summary>
        /// Define the maxchannel
        /// </summary>
        private int MAX_CHANNELS;

        /// <summary>
        /// Define the default color 
        /// </summary>
        private Dictionary<int, Color> defaultColor;

        /// <summary>
        /// Dataset
        /// </summary>
        private IDataSet dataSet;

        /// <summary>
        /// for flag, if the device is showing in the channellist of the main window.
        /// </summary>
        private bool showDeviceColumn;

        /// <summary>
        /// For creating the lock
        /// </summary>
        private object updateLock = new object();

        /// <summary>
        /// To check the device is single or not
        /// </summary>
        private bool lockDeviceColumnOnSingleDeviceDatalogger;

        /// <summary>
        /// Insert channel dialog
        /// </summary>
        private InsertChannelDialog insertChannelDialog;

        /// <summary>
        /// colordialog to choose the channel color
        /// </summary>
        private ColorDialog colorDialog = new ColorDialog();

        /// <summary>
        /// For flag, which logger is in/not in paused state
        /// </summary>
        private bool isInPausedState;

        /// <summary>
        /// flag whether the select channel dialog initialize or not
        /// </summary>
        private bool isChannelDialogInitializing;

        /// <summary>
        /// flag whether the ruler or linemarker is initialize or not
        /// </summary>
        private bool isChannelRulerInitializing;

        /// <summary>
        /// flag whether the channel row is updating
        /// </summary>
        private bool isChannelRowUpdating;

        #endregion
        /// <summary>
        /// A channel property has changed
        /// </summary>
        public event EventHandler<ChannelPropertyChangedEventArgs> ChannelPropertyChanged;

        /// <summary>
        /// Click on the empty channel column
        /// </summary>
        public event EventHandler<MergeChannelClickedEventArgs> InsertMergeChannelClicked;

        #region Public Properties

        /// <summary>
        /// To get and set true/false in the channelcontrol.cs under Device folder
        /// </summary>
        public bool LockDeviceColumnOnSingleDeviceDatalogger
        {
            get
            {
                return this.lockDeviceColumnOnSingleDeviceDatalogger;
            }

            // Only stores the flag. It takes effect the next time ShowDeviceColumn is assigned, so
            // it has to be set before that assignment.
            set
            {
                this.lockDeviceColumnOnSingleDeviceDatalogger = value;
            }
        }

        /// <summary>
        /// To get and set true/false in the channelcontrol.cs under Device folder
        /// </summary>
        public bool ShowDeviceColumn
        {
            get
            {
                return this.showDeviceColumn;
            }

            set
            {
                // When the lock flag is set, the device column stays hidden whatever value is
                // passed. For example, assigning true with the lock on stores false.
                if (!this.lockDeviceColumnOnSingleDeviceDatalogger)
                {
                    this.showDeviceColumn = value;
                }
                else
                {
                    this.showDeviceColumn = false;
                }

                // The column's visibility is applied at once, so the grid reflects the stored flag
                // without waiting for InitGrid.
                this.colDeviceName.Visible = this.showDeviceColumn;
            }
        }

        /// <summary> 
        /// To get and set boolean isInPausedState flag
        /// </summary>
        public bool IsInPausedState
        {
            get { return this.isInPausedState; }
            // UpdateRulerValues fills the ruler cells of an online data set only while this is
            // true or the data set is not measuring. Setting it has no other effect in this
            // control.
            set { this.isInPausedState = value; }
        }

        /// <summary>
        /// ColDivision Public Property
        /// </summary>
        public DataGridViewComboBoxColumn ColDivision
        {
            get 
            { 
                return this.colDivision; 
            }
            // The editing hooks and the double-click handler compare columns by reference with
            // this field, while row cells are looked up by column name. A replacement column must
            // therefore be in the grid under the name COLUMN_DIVISION.
            set 
            { 
                this.colDivision = value; 
            }
        }

        /// <summary>
        /// ColOffset Public Property
        /// </summary>
        public DataGridViewTextBoxColumn ColOffset
        {
            get 
            { 
                return this.colOffset; 
            }
            set 
            { 
                this.colOffset = value; 
            }
        }

        /// <summary>
        /// ColPosition Public Property
        /// </summary>
        public DataGridViewTextBoxColumn ColPosition
        {
            get 
            { 
                return this.colPosition; 
            }
            set 
            { 
                this.colPosition = value; 
            }
        }

        #endregion

        #region Contructor

        /// <summary>
        /// Constructor
        /// </summary>
        public WinChannelControl()
        {
            // InitializeComponent sets NavigateNonReadOnlyCell to false. The assignment after it
            // overrides that, so true is the value in effect.
            this.InitializeComponent();
            ////Allow to navigate through the non readonly field
            this.channelGrid.NavigateNonReadOnlyCell = true;
            // This handler is attached once for the control's lifetime, unlike the mouse and value
            // handlers that InitGrid re-registers. Dispose detaches it.
            this.channelGrid.EditingControlShowing +=new DataGridViewEditingControlShowingEventHandler(channelGrid_EditingControlShowing);
        }

        /// <summary>
        /// For apply the changes for the combobox when combobox is showing in the edit mode
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event args</param>
        private void channelGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Runs each time the grid shows an editing control. The grid reuses editing controls
            // between cells, so each handler is removed before it is added, which keeps exactly
            // one subscription however often editing starts.
            DataGridView dgv = (DataGridView)sender;

            if (dgv.CurrentCell.OwningColumn == this.colDivision)
            {
                ComboBox cb = e.Control as ComboBox;
                if (cb != null)
                {
                    cb.SelectedIndexChanged -= this.OnRatioComboBoxSelectedIndexChanged;
                    cb.SelectedIndexChanged += this.OnRatioComboBoxSelectedIndexChanged;
                }
            }
            else if (dgv.CurrentCell.OwningColumn == this.colOffset || dgv.CurrentCell.OwningColumn == this.colPosition)
            {
                // Offset and position cells get the key filter. The division combo gets the
                // selection handler instead.
                TextBox tx = e.Control as TextBox;
                if (tx != null)
                {
                    tx.KeyPress -= this.OnPositionTextBoxKeyPress;
                    tx.KeyPress += this.OnPositionTextBoxKeyPress;
                }
            }
        }

        /// <summary>
        /// Position text box key press event for only allowing number and minus symbol
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Key Press event args</param>
        private void OnPositionTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepted keys are digits, minus, backspace and the current culture's decimal
            // separator, for example ',' under a German culture. Any other key is marked handled,
            // so the text box never receives it. The minus sign is accepted at any position;
            // double.TryParse in channelGrid_CellValueChanged decides whether the final text is
            // used.
            if (("1234567890-\b" + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator).Contains(e.KeyChar.ToString()) == false)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handler for SelectedIndexValueChanged event of RatioComboBox
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        private void OnRatioComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // The channel comes from the first selected row. With full-row selection, that is the
            // row holding the edited cell.
            if (this.channelGrid.SelectedRows.Count > 0)
            {
                DataGridViewRow dgr = this.channelGrid.SelectedRows[0];
                if (dgr.Cells[COLUMN_DIVISION] != null)
                {
                   // The slot number is read from the colNo cell, which InitRow and
                   // UpdateGuiChannel fill with the 1-based channel number.
                   int index = Convert.ToInt32(dgr.Cells[COLUMN_CHANNEL].Value, CultureInfo.InvariantCulture);
                   IChannel chan = this.dataSet.Channels.GetChannel(index);
                   DataGridViewComboBoxEditingControl cb = (DataGridViewComboBoxEditingControl)sender;
                   // DropDown and GotFocus both lead to combo_DropDown, which turns the editing
                   // box white and removes both subscriptions again. After it has run once, these
                   // additions do not pile up.
                   cb.DropDown += combo_DropDown;
                   cb.GotFocus += combo_DropDown;
                   if (chan != null)
                   {
                       // The combo's SelectedIndex, not its text, is passed to the channel, so the
                       // item order must match channel.PossibleDivYSliderValues. UpdateGuiChannel
                       // adds the items in that order. The event then carries the channel's
                       // resulting DivYInternValue.
                       int selectedIndex = cb.SelectedIndex;
                       chan.SetDivYSliderInternValue(selectedIndex);
                       if (this.ChannelPropertyChanged != null)
                       {
                           this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Division, (short)index, chan.DivYInternValue));
                       }
                   }
                }
            }
        }

        private void combo_DropDown(object sender, EventArgs e)
        {
            // Paints the editing combo white and detaches itself from both events it was hooked to
            // in OnRatioComboBoxSelectedIndexChanged, so it acts once per hookup.
            DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl = (DataGridViewComboBoxEditingControl) sender;
            dataGridViewComboBoxEditingControl.BackColor = Color.White;
            dataGridViewComboBoxEditingControl.DropDown -= combo_DropDown;
            dataGridViewComboBoxEditingControl.GotFocus -= combo_DropDown;
        }
        #endregion

        #region Initialize Channel Row and Grid

        /// <summary>
        /// Initialize a channel row
        /// </summary>
        /// <param name="channelIndex">The channel index</param>
        private void InitRow(int channelIndex)
        {
            try
            {
                // While this flag is set, channelGrid_CellValueChanged ignores cell changes, so
                // resetting the checkbox and edit cells here does not turn into channel edits. The
                // finally block clears the flag even if a cell lookup throws.
                this.isChannelRowUpdating = true;
                DataGridViewRow dgvRow = null;
                // An existing row is reused when the grid already has at least channelIndex rows;
                // otherwise a new row is appended. InitGrid clears the grid and calls this for 1,
                // 2, 3 and so on in turn, so each call appends the row for that number. For
                // example, with 0 rows, channel 1 becomes row 0.
                if (this.channelGrid.Rows.Count >= channelIndex)
                {
                    dgvRow = this.channelGrid.Rows[channelIndex - 1];
                }
                else
                {
                    this.channelGrid.Rows.Add(new DataGridViewRow());
                    dgvRow = this.channelGrid.Rows[this.channelGrid.Rows.Count - 1];
                }

                if (dgvRow != null)
                {
                    // The swatch uses the slot's default color, not a channel's curve color,
                    // because the row is being reset to the empty state.
                    dgvRow.Cells[COLUMN_COLOR].Value = this.GetChannelColorBitmap(channelIndex);
                    dgvRow.Cells[COLUMN_COLOR].Tag = Strings.ChColumn;
                    dgvRow.Cells[COLUMN_DELETECHANNEL].ReadOnly = true;
                    dgvRow.Cells[COLUMN_CHANNEL].Value = channelIndex;
                    // Every content cell is reset, including the visibility checkbox and the unit.
                    // A slot whose channel was removed therefore shows no stale data.
                    dgvRow.Cells[COLUMN_ENABLED].Value = false;
                    dgvRow.Cells[COLUMN_CODE].Value = string.Empty;
                    dgvRow.Cells[COLUMN_DEVICE].Value = string.Empty;
                    dgvRow.Cells[COLUMN_VARIABLE].Value = string.Empty;
                    dgvRow.Cells[COLUMN_DISPLAYCODE].Value = string.Empty;
                    //// Y Scaling
                    dgvRow.Cells[COLUMN_VALUE].Value = string.Empty;
                    dgvRow.Cells[COLUMN_RULERVALUE].Value = string.Empty;
                    dgvRow.Cells[COLUMN_RULERDIFFERENCE].Value = string.Empty;
                    dgvRow.Cells[COLUMN_UNIT].Value = null;
                    DataGridViewComboBoxCell comboboxCell = dgvRow.Cells[COLUMN_DIVISION] as DataGridViewComboBoxCell;
                    if (comboboxCell != null)
                    {
                        // Items are cleared only when present. The value is set to null first, so
                        // the cell never holds a value that is missing from its item list.
                        if (comboboxCell.Items.Count > 0)
                        {
                            comboboxCell.Value = null;
                            comboboxCell.Items.Clear();
                        }
                    }

                    dgvRow.Cells[COLUMN_POSITION].Value = string.Empty;
                    dgvRow.Cells[COLUMN_VARIABLE].ToolTipText = string.Empty;
                    dgvRow.Cells[COLUMN_OFFSET].Value = string.Empty;
                    // Error text and colors return to the same no-error look that ChangeBackColor
                    // applies to healthy channels.
                    dgvRow.ErrorText = string.Empty;
                    dgvRow.DefaultCellStyle.BackColor = Color.White;
                    dgvRow.DefaultCellStyle.ForeColor = Color.Black;
                  
                }
            }
            finally
            {
                this.isChannelRowUpdating = false;
            }
        }

        /// <summary>
        /// Initializes control GUI
        /// </summary>
        private void InitGrid()
        {

            // Rebuilds all MAX_CHANNELS rows from scratch. MAX_CHANNELS and defaultColor must
            // already be set, which InitializeControl does before calling here.
            if (this.channelGrid != null)
            {
                this.colCodeIndex.HeaderText = Strings.Address;
                this.channelGrid.Rows.Clear();
                this.colDeviceName.Visible = this.showDeviceColumn;

                for (int i = 1; i <= this.MAX_CHANNELS; i++)
                {
                    this.InitRow(i);
                }

              // Events are detached before being attached again, so calling InitializeControl
              // more than once with a dataset keeps a single subscription for every handler.
              this.UnRegisterEvents();
              this.RegisterEvents();                
            }
        }

        /// <summary>
        /// Registers the events.
        /// </summary>
        private void RegisterEvents()
        {
            // The handlers split the work this way. MouseClick handles the edit and delete
            // buttons. MouseDoubleClick handles the color, name and unit cells. CellValueChanged
            // handles the checkbox, offset and position edits. CurrentCellDirtyStateChanged
            // commits checkbox clicks at once.
            this.channelGrid.MouseClick += this.OnChannelCellMouseClick;
            this.channelGrid.MouseDoubleClick += this.OnChannelGridCellDoubleClick;
            this.channelGrid.CellValueChanged += this.channelGrid_CellValueChanged;
            this.channelGrid.CurrentCellDirtyStateChanged += this.channelGrid_CurrentCellDirtyStateChanged;
        }

        /// <summary>
        /// Unregisters the events.
        /// </summary>
        private void UnRegisterEvents()
        {
            // Removing a handler that was never added does nothing for .NET events, so InitGrid
            // can call this before the first registration.
            this.channelGrid.MouseClick -= this.OnChannelCellMouseClick;
            this.channelGrid.MouseDoubleClick -= this.OnChannelGridCellDoubleClick;
            this.channelGrid.CellValueChanged -= this.channelGrid_CellValueChanged;
            this.channelGrid.CurrentCellDirtyStateChanged -= this.channelGrid_CurrentCellDirtyStateChanged;
        }
        #endregion       

        #region Generating Color Bitmap And Channel  Color Sequence

        /// <summary>
        /// Get one square color bitmap used in channel row
        /// </summary>
        /// <param name="color">Specifies the color</param>
        /// <returns>Multi-color bitmap</returns>
        private static Bitmap GetChannelColorBitmap(Color color)
        {
            // Draws a 16 by 16 solid square. The color column's Stretch layout scales it to the
            // cell.
            Bitmap bitmap = new Bitmap(16, 16);
            Graphics gr = Graphics.FromImage(bitmap);
            gr.FillRectangle(new SolidBrush(color), 0, 0, bitmap.Width, bitmap.Height);
            return bitmap;
        }

        /// <summary>
        /// Get one square color bitmap used in channel row
        /// </summary>
        /// <param name="channelIndex">The channel index</param>
        /// <returns>Multi-color bitmap</returns>
        private Bitmap GetChannelColorBitmap(int channelIndex)
        {
            // The lookup runs inside a loop over 1..MAX_CHANNELS that does not use the loop
            // counter. It yields the table entry for channelIndex, such as (0,128,255) for channel
            // 1. It falls back to black when the key is absent or MAX_CHANNELS is 0.
            Color color = Color.Black;
            for (int i = 1; i <= MAX_CHANNELS; i++)
            {
                if (this.defaultColor.ContainsKey(channelIndex))
                {
                    color = this.defaultColor[channelIndex];
                    break;
                }
            }

            Bitmap bitmap = new Bitmap(16, 16);
            Graphics gr = Graphics.FromImage(bitmap);
            gr.FillRectangle(new SolidBrush(color), 0, 0, bitmap.Width, bitmap.Height);
            return bitmap;
        }

        /// <summary>
        /// Initialize Default Channel Color sequence
        /// </summary>
        private void InitializeDefaultColors()
        {
            // Builds a new table on each call, keyed from 1. The four fixed entries are added even
            // when MAX_CHANNELS is below four.
            defaultColor = new Dictionary<int, Color>();
            defaultColor.Add(1, Color.FromArgb(0, 128, 255));
            defaultColor.Add(2, Color.FromArgb(255, 0, 0)); // Red
            defaultColor.Add(3, Color.FromArgb(0, 128, 0));
            defaultColor.Add(4, Color.FromArgb(255, 128, 0)); // 255, 128, 00 Orange
            if (defaultColor.Count < MAX_CHANNELS)
            {
                // Each remaining slot i gets ColorTranslator.FromWin32(i * step), which takes red,
                // green and blue from the low three bytes. The step starts at -100 and grows by
                // 800 per slot. Channel 5 gets 5 × -100 = -500. Channel 6 gets 6 × 700 = 4200 =
                // 0x1068, which is red 104, green 16, blue 0.
                int step = -100;
                for (int i = defaultColor.Count + 1; i <= this.MAX_CHANNELS; i++)
                {
                    Color color = ColorTranslator.FromWin32(i * step);
                    defaultColor.Add(i, color);
                    step += 800;
                }
            }
        }

        #endregion
        /// <summary>
        /// Enable or disable the delete button on a channel row
        /// </summary>
        /// <param name="channelIndex">The channel index</param>
        /// <param name="enable">The status of button. True-Enable, False-Disable</param>
        private void EnableDeleteButton(int channelIndex, bool enable)
        {
            // The row index is channelIndex - 1, so channel 1 is row 0. The delete cell stays
            // read-only and only swaps its image; the actual deletion is done in
            // OnChannelCellMouseClick, which acts only when the slot holds a channel.
            if (enable)
            {
                this.channelGrid.Rows[channelIndex - 1].Cells[COLUMN_DELETECHANNEL].Value = Resources.ChannelGrid_Delete;
            }
            else
            {
                this.channelGrid.Rows[channelIndex - 1].Cells[COLUMN_DELETECHANNEL].Value = Resources.ChannelGrid_DeleteDisable;
            }
        }

        #region Public Void

        /// <summary>
        /// To set the session
        /// </summary>
        /// <param name="session">ISession</param>
        public void SetSession(ISession session)
        {
            // A null session is ignored and the earlier session stays in place. A session must be
            // set before InitializeControl, InitializeEmptyGrid or any row update, because they
            // read services from it.
            if (session != null)
            {
                this.currentSession = session;
            }
        }

        /// <summary>
        /// Initializes the control
        /// </summary>
        /// <param name="dataSet">Defines the dataset</param>
        /// <param name="isDeviceSpecific">Whether the control is shown for a single device</param>
        public void InitializeControl(IDataSet dataSet, bool isDeviceSpecific)
        {
            // Assigned through the property, so LockDeviceColumnOnSingleDeviceDatalogger can still
            // force the device column off.
            this.ShowDeviceColumn = !isDeviceSpecific;

            //// Initialize the maxchannel
            MAX_CHANNELS = this.currentSession.GetSystemService<IDeviceOperations>().MaximumChannels;

            // The color table is sized by MAX_CHANNELS, so it is rebuilt after the maximum has
            // just been read.
            this.InitializeDefaultColors();

            ////Set the header text     
            this.channelGrid.Columns[COLUMN_VARIABLE].HeaderText = Strings.Name;            
            this.channelGrid.Dock = DockStyle.Fill;

            // With a null dataSet, the columns are configured but no rows are built, and the data
            // set stored earlier is kept.
            if (dataSet != null)
            {
                this.dataSet = dataSet;
                this.InitGrid();
            }
        }

        /// <summary>
        /// Initializes the empty grid
        /// </summary>
        public void InitializeEmptyGrid()
        {
            // Builds blank rows without a data set and without registering grid events, then
            // disables the control. InitRow reuses rows that already exist instead of clearing
            // them, so calling this after InitGrid resets those rows in place.
            if (this.channelGrid != null)
            {
                // Initialize the maxchannel
                MAX_CHANNELS = this.currentSession.GetSystemService<IDeviceOperations>().MaximumChannels;

                this.InitializeDefaultColors();

                for (int i = 1; i <= MAX_CHANNELS; i++)
                {
                    this.InitRow(i);
                }

                this.Enable(false);
            }
        }

        /// <summary>
        /// Enables the channel grid, if enable is true else disables channelGrid controls.
        /// </summary>
        /// <param name="toEnable">Defines grid Enable status</param>
        public void Enable(bool toEnable)
        {
            // Disabling also greys the grid background and drops the selection.
            // OnChooseChannelClick and the division handler, which read the first selected row,
            // then find none.
            this.Enabled = toEnable;

            Color gridBackColor = Color.White;

            if (!toEnable)
            {
                gridBackColor = SystemColors.Control;

                if (this.channelGrid.SelectedRows.Count > 0)
                {
                    this.channelGrid.SelectedRows.Clear();
                }
            }

            this.channelGrid.BackColor = gridBackColor;
            this.channelGrid.ForeColor = Color.Black;
        }

        /// <summary>
        /// Update channel gui from channel list
        /// </summary>
        public void UpdateGuiChannels()
        {
            // Refreshes every slot from 1 to MAX_CHANNELS in order. Slots without a channel are
            // reset to blank rows.
            for (int i = 1; i <= this.MAX_CHANNELS; i++)
            {
                this.UpdateGuiChannel(i);
            }
        }

        /// <summary>
        /// Update one channel grid row
        /// </summary>
        /// <param name="channelNumber">Specifies the channel number</param>
        public void UpdateGuiChannel(int channelNumber)
        {
            try
            {
                // dataSet must be set before this runs. A data set with no channel collection
                // disables the whole control instead of touching any row.
                this.isChannelRowUpdating = true;
                if (this.dataSet.Channels == null)
                {
                    this.Enable(false);
                    return;
                }

                // ChangeBackColor takes the same lock on the same thread further down. Monitor
                // allows re-entry, so that nested call does not block.
                lock (this.updateLock)
                {
                    this.Enable(true);
                    IEngineerService engs = this.currentSession.GetSystemService<IEngineerService>();

                    IChannel channel = this.dataSet.Channels.GetChannel(channelNumber);
                    if (channel == null)
                    {
                        // An empty slot gets a blank row and a greyed delete button.
                        this.InitRow(channelNumber);
                        this.EnableDeleteButton(channelNumber, false);
                        return;
                    }

                    // showInvisible starts as true. Online data sets always ask the engineer
                    // service. Offline and merge data sets ask only when the variable exists in
                    // the current context, and otherwise keep the channel shown. Other data set
                    // types keep true.
                    bool showInvisible = true;
                    if (this.dataSet is OnlineDataSet)
                    {                        
                        showInvisible = engs.ShowInvisibleParameter(channel);
                    }
                    else if (this.dataSet is OfflineDataSet || this.dataSet is MergeDataSet)
                    {
                        if (engs.IsParameterExistsIncurrentContext(channel.Variable))
                        {
                            showInvisible = engs.ShowInvisibleParameter(channel);
                        }
                    }

                    // Channels the engineer service hides are shown as a blank row, and listeners
                    // receive Visibility false. The channel itself stays in the data set.
                    if (channelNumber < 1 || channelNumber > this.MAX_CHANNELS || !showInvisible)
                    {
                        this.InitRow(channelNumber);
                        this.EnableDeleteButton(channelNumber, false);

                        if (this.ChannelPropertyChanged != null)
                        {
                            this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Visibility, (short)channelNumber, false));
                        }
                    }
                    else
                    {
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_COLOR].Value = this.GetChannelColorBitmap(channel.CurveColor);
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_CHANNEL].Value = channelNumber;
                        // Both the checkbox value and its editing value are set, and
                        // EditingCellValueChanged is flagged, so the shown state follows Visible
                        // even when this is the current cell.
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_ENABLED].Value = channel.Visible && showInvisible;
                     ((DataGridViewCheckBoxCell)this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_ENABLED]).EditingCellFormattedValue = channel.Visible
                                                                                                                        && showInvisible;
                        ((DataGridViewCheckBoxCell)this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_ENABLED]).EditingCellValueChanged = true;
                        // Bit variables show the address and the bit joined by a dash; for
                        // example, address A with bit 3 gives A-3. Other variables show the
                        // address alone.
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_CODE].Value = channel.Variable.VariableAddress
                                                                                            + (channel.Variable.IsBitMeaning ? "-" + channel.Variable.BitNumber : string.Empty);
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_DEVICE].Value = channel.Variable.DeviceName;
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_DISPLAYCODE].Value = channel.Variable.DisplayCode;
                        // The offset is shown on the user scale, rounded to the channel's decimal
                        // places. The position is rounded to two places with halves away from
                        // zero, so 0.125 becomes 0.13.
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_OFFSET].Value = Utility.GetRoundedValue(channel.OffsetYUserValue, channel.UserDecimalPosition);
                        //// Y-Scaling Contents.
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_POSITION].Value = Math.Round(channel.YScalePosition, 2, MidpointRounding.AwayFromZero);
                        // The delete button becomes active. ChangeBackColor then applies the error
                        // coloring for this row.
                        this.EnableDeleteButton(channelNumber, true);
                        this.ChangeBackColor(channelNumber);

                        ////Set the Division Y user value
                        string divisionUser = Utility.GetEng(Utility.GetRoundedValue(
                                                Utility.TransformInternInUser(channel.Variable.DataTypeMinValue, channel.Variable.DataTypeMaxValue,
                                                channel.Variable.UserMinValue, channel.Variable.UserMaxValue, Convert.ToDouble(channel.DivYInternValue)),
                                                channel.UserDecimalPosition));
                   
                        //// To remove the item in the combobox of divison.
                        DataGridViewComboBoxCell comboboxCell = (DataGridViewComboBoxCell)this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_DIVISION];
                        // divisionUser is DivYInternValue mapped from the data-type range to the
                        // user range, rounded to UserDecimalPosition and formatted by
                        // Utility.GetEng. Items use the same formatter, so the text comparison
                        // below can match. The item list is rebuilt from PossibleDivYSliderValues
                        // on every refresh.
                        if (comboboxCell != null)
                        {
                            if (comboboxCell.Items.Count > 0)
                            {
                                comboboxCell.Value = null;
                                comboboxCell.Items.Clear();
                            }

                            List<string> formattedPossbleDivYSliderValue = new List<string>();

                            foreach (double value in channel.PossibleDivYSliderValues)
                            {
                                if (!comboboxCell.Items.Contains(value))
                                {
                                    comboboxCell.Items.Add(Utility.GetEng(value));
                                    formattedPossbleDivYSliderValue.Add(Utility.GetEng(value));
                                }
                            }

                            // If the current division text is among the items, it is selected.
                            // Otherwise the first formatted item is chosen, but only when the
                            // cell's edited value is non-null.
                            if (!comboboxCell.Items.Contains(divisionUser))
                            {
                                if (comboboxCell.EditedFormattedValue != null)
                                {
                                    this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_DIVISION].Value = formattedPossbleDivYSliderValue[0];
                                }
                            }
                            else
                            {
                                this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_DIVISION].Value = divisionUser;
                            }
                        }

                        MergeChannel mergeChannel = channel as MergeChannel;

                        if (mergeChannel != null)
                        {
                            // Merge channels prefix the name with their source data set index. For
                            // example, index 2 and name Speed give "2: Speed".
                            this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_VARIABLE].Value = mergeChannel.MergeSourceDataSetIndex.ToString(CultureSettings.RegionalSettings) + ": " + channel.Variable.DisplayName;
                        }
                        else
                        {
                           this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_VARIABLE].Value = channel.Variable.DisplayName;                            
                        }

                        // The unit cell shows '-' when the unit is empty, or when, after trimming,
                        // it equals Strings.DefaultUnit in any letter case.
                        string displayUnit = "-";

                        if (!string.IsNullOrEmpty(channel.Variable.UserUnit) && 
                            !channel.Variable.UserUnit.Trim().Equals(Strings.DefaultUnit, StringComparison.OrdinalIgnoreCase))
                        {
                            displayUnit = channel.Variable.UserUnit;
                        }

                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_UNIT].Value = displayUnit;

                        if (this.ChannelPropertyChanged != null)
                        {
                            // A Color notification is raised on every refresh of a shown channel,
                            // so listeners are re-synced even when the color did not change.
                            this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Color, (short)channelNumber, channel.CurveColor));
                        }
                    }
                }
            }
            finally
            {
                this.isChannelRowUpdating = false;
            }
        }

        /// <summary>
        /// Update Ruler and Line marker Values
        /// </summary>
        public void UpdateRulerValues()
        {
            // isChannelRulerInitializing blocks re-entry: a nested call during an update returns
            // without doing anything. The finally block clears the flag.
            if (!this.isChannelRulerInitializing)
            {
                try
                {
                    this.isChannelRulerInitializing = true;
                    IChannel channel = null;                    
                    
                    // check if the ruler and linemarker are enabled before updating
                    if (this.dataSet.RulerLineLatchChannelEnumerable != null && this.dataSet.RulerLineLatchChannelEnumerable.Any() && 
                        this.dataSet.RulerLatchChannelEnumerable != null && this.dataSet.RulerLatchChannelEnumerable.Any())
                    {
                        // Nothing is done unless both the line-marker list and the ruler list are
                        // non-empty. Then every channel's three ruler cells are first reset to
                        // '-', so rows that are no longer latched drop their old readings.
                        this.SetChannelRulerBlankValue();
                        
                        //// Get the all the common rulerline and ruler latched channels
                        IEnumerable<int> commonChannels = this.dataSet.RulerLineLatchChannelEnumerable.Intersect(this.dataSet.RulerLatchChannelEnumerable);

                        //// Get the diff between ruler latched channels and ruler linelatched channels
                        IEnumerable<int> rulerChannels = this.dataSet.RulerLatchChannelEnumerable.Except(this.dataSet.RulerLineLatchChannelEnumerable);

                        //// Get the diff between ruler linelatched channels and ruler latched channels
                        IEnumerable<int> linerulerChannels = this.dataSet.RulerLineLatchChannelEnumerable.Except(this.dataSet.RulerLatchChannelEnumerable);

                        // The two lists are split with set operations. For example, with line
                        // {1,2,3} and ruler {2,3,4}: channels 2 and 3 are in both and get value,
                        // ruler and difference; channel 4 gets only the ruler cell; channel 1 gets
                        // only the value cell. Channel number n maps to row n - 1.
                        foreach (int item in commonChannels)
                        {
                            channel = this.dataSet.Channels.GetChannel(item);
                            
                            // Cells are filled only for visible channels of an online data set
                            // that is paused or not measuring. In every other case the '-'
                            // placeholders stay.
                            if (channel != null && channel.Visible)
                            {
                                OnlineDataSet onlineData = this.dataSet as OnlineDataSet;
                                if (onlineData != null)
                                {
                                   if ( this.IsInPausedState || !onlineData.IsMeasuring)
                                   {
                                       this.SetRulerLineGridValue(channel, item - 1);
                                       this.SetRulerGridValue(channel, item - 1);
                                       this.SetRulerDifferenceGridValue(channel, item - 1);
                                   }
                                }
                            }
                        }

                        // Channels only in the ruler list get just the ruler cell; their value and
                        // difference stay '-'.
                        foreach (int item in rulerChannels)
                        {
                           channel = this.dataSet.Channels.GetChannel(item);
                                                       
                            if (channel != null && channel.Visible)
                            {
                                OnlineDataSet onlineData = this.dataSet as OnlineDataSet;
                                if (onlineData != null)
                                {
                                    if ( this.IsInPausedState || !onlineData.IsMeasuring)
                                    {
                                        this.SetRulerGridValue(channel, item - 1);
                                    }
                                }
                            }
                        }

                        // Channels only in the line-marker list get just the value cell.
                        foreach (int item in linerulerChannels)
                        {
                             channel = this.dataSet.Channels.GetChannel(item);
                                                            
                            if (channel != null && channel.Visible)
                            {
                                OnlineDataSet onlineData = this.dataSet as OnlineDataSet;
                                if (onlineData != null)
                                {
                                    if ( this.IsInPausedState || !onlineData.IsMeasuring)
                                    {
                                        this.SetRulerLineGridValue(channel, item - 1);
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    this.isChannelRulerInitializing = false;
                }
            }  
        }

        /// <summary>
        /// Set Ruler Value
        /// </summary>
        /// <param name="channel">Instance of IChannel object</param>
        /// <param name="channelIndex">Index of the channel</param>
        public void SetRulerGridValue(IChannel channel, int channelIndex)
        {
            // channelIndex here is already the 0-based row index. A missing reading shows '-', and
            // a present one is formatted with the regional culture.
            if (channel.RulerValue.HasValue)
            {
                this.channelGrid.Rows[channelIndex].Cells[COLUMN_RULERVALUE].Value = channel.RulerValue.Value.ToString(CultureSettings.RegionalSettings);
            }
            else
            {
                this.channelGrid.Rows[channelIndex].Cells[COLUMN_RULERVALUE].Value = BLANK_VALUE;
            }
        }

        /// <summary>
        /// Set Ruler Line Value
        /// </summary>
        /// <param name="channel">Instance of IChannel object</param>
        /// <param name="channelIndex">Index of the channel</param>
        public void SetRulerLineGridValue(IChannel channel, int channelIndex)
        {
            // Same rule as the ruler cell, but this writes the line-marker reading into the value
            // column.
            if (channel.LineValue.HasValue)
            {
                this.channelGrid.Rows[channelIndex].Cells[COLUMN_VALUE].Value = channel.LineValue.Value.ToString(CultureSettings.RegionalSettings);
            }
            else
            {
                this.channelGrid.Rows[channelIndex].Cells[COLUMN_VALUE].Value = BLANK_VALUE;
            }
        }

        /// <summary>
        /// Set Ruler difference Value
        /// </summary>
        /// <param name="channel">Instance of IChannel object</param>
        /// <param name="channelIndex">Index of the channel</param>
        public void SetRulerDifferenceGridValue(IChannel channel, int channelIndex)
        {
            if (channel.LineValue.HasValue && channel.RulerValue.HasValue)
            {
                this.channelGrid.Rows[channelIndex].Cells[COLUMN_RULERDIFFERENCE].Value = Utility.GetRoundedValue((channel.LineValue.Value - channel.RulerValue.Value), channel.UserDecimalPosition).ToString(CultureSettings.RegionalSettings);
            }
            else
            {
                this.channelGrid.Rows[channelIndex].Cells[COLUMN_RULERDIFFERENCE].Value = BLANK_VALUE;
            }
        }

        /// <summary>
        /// Set Blank values for ruler and line marker
        /// </summary>
        public void SetChannelRulerBlankValue()
        {
            if (this.dataSet != null)
            {
                if (this.dataSet.Channels.Count > 0)
                {
                    // Only channels present in the data set are cleared. The collection is copied
                    // with ToList first, so the loop works on a snapshot.
                    foreach (IChannel channel in this.dataSet.Channels.ToList())
                    {
                        this.SetChannelRulerBlankValue((int)channel.ChannelNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Set Blank values for ruler and line marker for a given channel index
        /// </summary>
        /// <param name="channelIndex">Index of the channel</param>
        public void SetChannelRulerBlankValue(int channelIndex)
        {
            // Converts the 1-based channel number to a row index and skips numbers beyond the row
            // count. For example, channel 17 on a 16-row grid does nothing.
            int ichennelIndex = channelIndex - 1;
            if (this.channelGrid.RowCount > ichennelIndex)
            {
                this.channelGrid.Rows[ichennelIndex].Cells[COLUMN_VALUE].Value = BLANK_VALUE;
                this.channelGrid.Rows[ichennelIndex].Cells[COLUMN_RULERVALUE].Value = BLANK_VALUE;
                this.channelGrid.Rows[ichennelIndex].Cells[COLUMN_RULERDIFFERENCE].Value = BLANK_VALUE;
            }
        }

        /// <summary>
        /// window flag changed
        /// </summary>
        /// <param name="channel">The idchanel</param>
        public void VisiblePropertyChanged(IChannel channel)
        {
            // Only raises the event, with the effective visibility Visible && showInvisible. The
            // grid row itself is not updated here.
            bool showInvisible = this.currentSession.GetSystemService<IEngineerService>().ShowInvisibleParameter(channel);
            if (this.ChannelPropertyChanged != null)
            {
                this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Visibility, channel.ChannelNumber, channel.Visible && showInvisible));
            }
        }

        /// <summary>
        /// To change the back color of the selected channel
        /// </summary>
        /// <param name="channelNumber">The channelnumber</param>
        public void ChangeBackColor(int channelNumber)
        {
            lock (updateLock)
            {
                IEngineerService engs = this.currentSession.GetSystemService<IEngineerService>();
                IChannel channel = this.dataSet.Channels.GetChannel(channelNumber);
                if (channel != null && this.channelGrid != null)
                {
                    DLConnectionState deviceStatus = engs.GetDeviceConnectionState(channel.Variable.DeviceReferenceId);
                    // A row turns red with white text only when the channel reports an error and
                    // its device is not connected. NotPresent, NotInTopology and ErrorReading each
                    // set their own message; other error values keep the previous row error text.
                    if (channel.Error != DeviceStatus.Ok && deviceStatus != DLConnectionState.Connected)
                    {
                        if (channel.Error == DeviceStatus.NotPresent)
                        {
                            this.channelGrid.Rows[channelNumber - 1].ErrorText = Strings.DeviceDeleted;
                        }
                        else if (channel.Error == DeviceStatus.NotInTopology)
                        {
                            this.channelGrid.Rows[channelNumber - 1].ErrorText = Strings.DeviceConnectionLost;
                        }
                        else if (channel.Error == DeviceStatus.ErrorReading)
                        {
                            this.channelGrid.Rows[channelNumber - 1].ErrorText = Strings.ErrorInReading;
                        }

                        this.channelGrid.Rows[channelNumber - 1].DefaultCellStyle.BackColor = Color.Red;
                        this.channelGrid.Rows[channelNumber - 1].DefaultCellStyle.ForeColor = Color.White;
                        // ShowCellToolTips applies to the whole grid, so its final state follows
                        // the last channel passed to this method.
                        this.channelGrid.ShowCellToolTips = true;
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_VARIABLE].ToolTipText = 
                            this.channelGrid.Rows[channelNumber - 1].ErrorText;
                    }
                    else 
                    {
                        this.channelGrid.Rows[channelNumber - 1].ErrorText = string.Empty;
                        this.channelGrid.Rows[channelNumber - 1].DefaultCellStyle.BackColor = Color.White;
                        this.channelGrid.Rows[channelNumber - 1].DefaultCellStyle.ForeColor = Color.Black; 
                        this.channelGrid.ShowCellToolTips = false;
                        this.channelGrid.Rows[channelNumber - 1].Cells[COLUMN_VARIABLE].ToolTipText = string.Empty;
                    }
                    ////To avoid the exclamary icon in the channelcolumn row
                    bool errorOccurred = false;
                    // Row error icons are switched on for the whole grid when any channel in
                    // 1..MaximumChannels has a non-Ok error. This happens even if that channel's
                    // device is connected and its row is not red.
                    int cnt = this.currentSession.GetSystemService<IDeviceOperations>().MaximumChannels;
                    for (int i = 1; i <= cnt; i++)
                    {
                        IChannel channel1 = this.dataSet.Channels.GetChannel(i);
                        if (channel1 != null)
                        {
                            if (channel1.Error != DeviceStatus.Ok)
                            {
                                errorOccurred = true;
                            }
                        }
                    }

                    if (errorOccurred)
                    {
                        this.channelGrid.ShowRowErrors = true;
                    }
                    else
                    {
                        this.channelGrid.ShowRowErrors = false;
                    }
                }
            }
        }

        #endregion

        #region Private Void

        /// <summary>
        /// Event handler for Channel grid double click event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">The mouse event of OnChannelGridCellDoubleClick</param>
        private void OnChannelGridCellDoubleClick(object sender, MouseEventArgs e)
        {
            // Hit-testing returns -1 for headers and empty area, and those clicks are ignored. The
            // channel number comes from the row's number cell, which is the row index plus one.
            int currentMouseOverColumn = this.channelGrid.HitTest(e.X, e.Y).ColumnIndex;
            int currentMouseOverRow = this.channelGrid.HitTest(e.X, e.Y).RowIndex;
            if (currentMouseOverColumn >= 0 && currentMouseOverRow >= 0)
            {
                DataGridViewCell dgvCell = this.channelGrid[currentMouseOverColumn, currentMouseOverRow];
                if (dgvCell != null)
                {
                    //// Get the channel index
                    short index = Convert.ToInt16(dgvCell.OwningRow.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);
                    ////If double clicked on color
                    if (dgvCell.OwningColumn == this.colColor)
                    {
                        IChannel currentDisplayChannel = this.dataSet.Channels.GetChannel(index);
                        // A color click on an empty slot does nothing. The dialog starts at the
                        // channel's curve color. After OK, the new color is stored and the row
                        // refreshed; the refresh already raises Color, so listeners receive Color
                        // twice.
                        if (currentDisplayChannel == null)
                        {
                            return;
                        }

                        if (this.colorDialog == null)
                        {
                            this.colorDialog = new ColorDialog();
                        }

                        this.colorDialog.Color = currentDisplayChannel.CurveColor;

                        DialogResult result = this.colorDialog.ShowDialog();

                        if (result != DialogResult.OK)
                        {
                            return;
                        }

                        this.dataSet.Channels.GetChannel(index).CurveColor = this.colorDialog.Color;
                        this.UpdateGuiChannel(index);

                        if (this.ChannelPropertyChanged != null)
                        {
                            this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Color, index, currentDisplayChannel.CurveColor));
                        }
                    }
                    //// Handle double click on device name or channel name 
                    else if (dgvCell.OwningColumn == this.colDeviceName || dgvCell.OwningColumn == this.colChannelName)
                    {
                        // Name cells open the channel chooser only for online data sets. Merge
                        // data sets raise InsertMergeChannelClicked instead, and offline data sets
                        // do nothing.
                        OnlineDataSet onlineData = this.dataSet as OnlineDataSet;
                        if (onlineData != null)
                        {
                            // While measuring, the user must confirm with OK before the chooser
                            // opens.
                            if (onlineData.IsMeasuring && MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, 
                                                                       Strings.InsertNewChannelWhileRunning, Strings.InsertChannel, 
                                                                       MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                            {
                                return;
                            }

                            // isChannelDialogInitializing stops a second chooser from opening
                            // while one is open or being built. The finally block resets it even
                            // after an error.
                            if (this.isChannelDialogInitializing)
                            {
                                return;
                            }

                            this.isChannelDialogInitializing = true;

                            try
                            {
                                // The chooser is reused only while the device column is hidden.
                                // With the device column shown, a new dialog is built on every
                                // call.
                                if (this.insertChannelDialog == null || this.ShowDeviceColumn)
                                {
                                    this.insertChannelDialog = new InsertChannelDialog(this.currentSession, this.showDeviceColumn);
                                }

                                DialogResult result = this.insertChannelDialog.ShowDialog();
                                if (result == DialogResult.OK && this.insertChannelDialog.Variable != null)
                                {
                                    // The slot's old channel is removed before the new one is
                                    // created, so the slot ends up holding one channel. The new
                                    // channel gets the slot's default color, not the color of the
                                    // channel it replaced.
                                    this.dataSet.Channels.Remove(index);
                                    this.dataSet.Channels.CreateChannel(index, this.insertChannelDialog.Variable);
                                    this.dataSet.Channels.GetChannel(index).CurveColor = this.defaultColor[index];

                                    this.UpdateGuiChannel(index);
                                    if (this.ChannelPropertyChanged != null)
                                    {
                                        this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Color, index, this.dataSet.Channels.GetChannel(index).CurveColor));
                                        this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.VariableName, index, this.insertChannelDialog.Variable));
                                    }
                                }

                             }
                            catch (Exception ex)
                            {
                                // Failures in the dialog or in channel creation are reported
                                // through the exception service and are not passed on to the grid
                                // event.
                                this.currentSession.GetSystemService<IExceptionService>().ShowDataloggerError(ex.Message, ex);
                            }
                            finally
                            {
                                this.isChannelDialogInitializing = false;
                            }
                        }
                        else if (this.dataSet is MergeDataSet)
                        {
                            if (this.InsertMergeChannelClicked != null)
                            {
                                this.InsertMergeChannelClicked.Invoke(this, new MergeChannelClickedEventArgs() { ChannelNumber = index });
                            }
                        }
                    }
                    else if (dgvCell.OwningColumn == this.colUnit)
                    {
                      ////If it is online data set and channel y scaling is collapsed
                        if (this.colDivision.Visible && this.dataSet is OnlineDataSet && this.dataSet.Channels.Contains(index))
                        {
                            // Unit editing is offered only for online data sets, while the
                            // division column is visible and the slot holds a channel. After OK,
                            // both the row and the listeners receive the variable's new UserUnit.
                            var editDlg = new EditUnitDialog(this.dataSet.Channels.GetChannel(index).Variable);

                            if (editDlg.ShowDialog() == DialogResult.OK)
                            {
                                //// Update the channel grid
                                this.UpdateGuiChannel(index);

                                if (this.ChannelPropertyChanged != null)
                                {
                                    ////Update the channel grid in channel Y scaling
                                    this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(
                                        ChannelProperty.Unit, index, this.dataSet.Channels.GetChannel(index).Variable.UserUnit));
                                }
                            }
                        }
                    }
                }
            }  
        }

        /// <summary>
        /// Event handler for Channel grid click event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">The mouse event of OnChannelGridCellClick</param>
        private void OnChannelCellMouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks on cells are handled. The edit column hands off to
            // OnChooseChannelClick, which works on the selected row rather than on the hit-tested
            // one.
            int currentMouseOverColumn = this.channelGrid.HitTest(e.X, e.Y).ColumnIndex;
            int currentMouseOverRow = this.channelGrid.HitTest(e.X, e.Y).RowIndex;
            if (currentMouseOverColumn >= 0 && currentMouseOverRow >= 0)
            {
                DataGridViewCell dgvCell = this.channelGrid[currentMouseOverColumn, currentMouseOverRow];
                if (e.Button == MouseButtons.Left && dgvCell != null)
                {
                    //// Check if colEdit column is clicked
                    if (dgvCell.OwningColumn == this.colEdit)
                    {
                        this.OnChooseChannelClick(null, null);
                    }
                    else if (dgvCell.OwningColumn == this.colDelete)
                    {
                        //// Get the channel for delete
                        var channel = this.dataSet.Channels.GetChannel(Convert.ToInt32(dgvCell.OwningRow.Cells[COLUMN_CHANNEL].Value, CultureInfo.InvariantCulture));
                        if (channel != null)
                        {
                            // Deletion needs OK in the confirmation box. For a measuring online
                            // data set, listeners first receive Visibility false; then the channel
                            // is removed and UpdateGuiChannel blanks the row.
                            if (MessageBox.Show(string.Format(CultureInfo.InvariantCulture, Strings.DataSetDeleteConfirm, channel.Variable.DisplayName), Strings.Warnung, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                OnlineDataSet onlineData = this.dataSet as OnlineDataSet;
                                if (onlineData != null && onlineData.IsMeasuring)
                                {
                                    if (this.ChannelPropertyChanged != null)
                                    {
                                        this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Visibility, channel.ChannelNumber, false));
                                    }
                                }

                                this.dataSet.Channels.Remove(channel.ChannelNumber);
                                this.UpdateGuiChannel(channel.ChannelNumber);
                            }
                        }
                    }
                }
            } 
        }

        /// <summary>
        /// Handler for Select Channel button click event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        private void OnChooseChannelClick(object sender, EventArgs e)
        {
            // Follows the same flow as the name double-click, but uses the first selected row. The
            // notifications come in the order VariableName then Color, while the double-click path
            // raises Color first.
            if (this.channelGrid.SelectedRows.Count > 0)
            {
                DataGridViewRow dgvSelectedRow = this.channelGrid.SelectedRows[0];
                if (dgvSelectedRow != null)
                {
                    short index = Convert.ToInt16(dgvSelectedRow.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);
                    // Merge data sets leave channel selection to the InsertMergeChannelClicked
                    // listener and return without opening the chooser.
                    if (this.dataSet is MergeDataSet)
                    {
                        if (this.InsertMergeChannelClicked != null)
                        {
                            this.InsertMergeChannelClicked.Invoke(this, new MergeChannelClickedEventArgs() { ChannelNumber = index });
                        }

                        return;
                    }

                    OnlineDataSet onlineData = this.dataSet as OnlineDataSet;
                    if (onlineData != null)
                    {
                        if (onlineData.IsMeasuring && MessageBox.Show(this.currentSession.GetSystemService<IEngineerService>().ParentForm, Strings.InsertNewChannelWhileRunning, Strings.InsertChannel, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                        {
                            return;
                        }

                        if (this.isChannelDialogInitializing)
                        {
                            return;
                        }

                        this.isChannelDialogInitializing = true;

                        try
                        {
                            if (this.insertChannelDialog == null || this.ShowDeviceColumn)
                            {
                                this.insertChannelDialog = new InsertChannelDialog(this.currentSession, this.ShowDeviceColumn);
                            }

                            DialogResult result = this.insertChannelDialog.ShowDialog();
                            // A cancelled dialog, or one that returns no variable, leaves the slot
                            // unchanged.
                            if (result == DialogResult.OK && this.insertChannelDialog.Variable != null)
                            {
                                this.dataSet.Channels.Remove(index);
                                this.dataSet.Channels.CreateChannel(index, this.insertChannelDialog.Variable);
                                this.dataSet.Channels.GetChannel(index).CurveColor = this.defaultColor[index];
                                this.UpdateGuiChannel(index);

                                if (this.ChannelPropertyChanged != null)
                                {
                                    this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.VariableName, index, this.insertChannelDialog.Variable));
                                    this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Color, index, this.defaultColor[index]));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            this.currentSession.GetSystemService<IExceptionService>().ShowDataloggerError(ex.Message, ex);
                        }
                        finally
                        {
                            this.isChannelDialogInitializing = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handler for Delete selected channel button click event
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event parameters</param>
        private void OnDeleteChannelClick(object sender, EventArgs e)
        {
            if (this.channelGrid.SelectedRows.Count > 0)
            {
                DataGridViewRow dgvSelectedRow = this.channelGrid.SelectedRows[0];
                if (dgvSelectedRow != null)
                {
                    int index = Convert.ToInt32(dgvSelectedRow.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);
                    // A channel number of 0 skips the removal, while the row refresh below runs in
                    // either case.
                    if (index != 0)
                    {
                        this.dataSet.Channels.Remove(index);
                    }

                    this.UpdateGuiChannel(index);
                }
            }
        }
        #endregion  
      
        /// <summary>
        /// To handle the changes to the cell values, while they are being edited.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Event args</param>
        private void channelGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Code-driven writes from InitRow and UpdateGuiChannel are ignored through
            // isChannelRowUpdating, so only user edits reach the branches below. Without it,
            // refreshing a row would re-enter this handler.
            if (!this.isChannelRowUpdating)
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    DataGridViewCell dgvCell = this.channelGrid[e.ColumnIndex, e.RowIndex];
                    if (dgvCell != null)
                    {
                        // The checkbox value is already committed by
                        // channelGrid_CurrentCellDirtyStateChanged when this runs. Unchecking
                        // blanks the row's ruler cells at once.
                        if (dgvCell.OwningColumn == this.colVisible)
                        {
                            //// Get the channel index
                            int index = Convert.ToInt32(dgvCell.OwningRow.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);
                            if (this.dataSet != null)
                            {
                                IChannel channel = this.dataSet.Channels.GetChannel(index);
                                if (channel != null)
                                {
                                    //// if visible not enable
                                    bool visibility = Convert.ToBoolean(dgvCell.Value, CultureSettings.RegionalSettings);
                                    bool showInvisible = this.currentSession.GetSystemService<IEngineerService>().ShowInvisibleParameter(channel);

                                    //// Remove line on unchecking the check box
                                    if (!visibility)
                                    {
                                        SetChannelRulerBlankValue((int)channel.ChannelNumber);
                                    }

                                    // With a listener attached, only the event is raised, and
                                    // setting channel.Visible is left to the listener. With none,
                                    // the channel is changed and its row refreshed directly.
                                    if (this.ChannelPropertyChanged != null)
                                    {
                                        this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Visibility, channel.ChannelNumber, visibility && showInvisible));
                                    }
                                    else
                                    {
                                            channel.Visible = visibility;
                                            this.UpdateGuiChannel(channel.ChannelNumber);
                                    }
                                    
                                    return;
                                }
                            }
                        }
                        else if (dgvCell.OwningColumn == this.colOffset)
                       {
                            //// Get the channel index
                            int index = Convert.ToInt32(dgvCell.OwningRow.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);
                            if (this.dataSet != null)
                            {
                                IChannel channel = this.dataSet.Channels.GetChannel(index);
                                if (channel != null)
                                {
                                    // oldValue is the current offset on the user scale, rounded
                                    // and formatted with the invariant culture. An edit that
                                    // matches it returns early without notifying.
                                    string oldValue = Convert.ToString(Utility.GetRoundedValue(Utility.TransformInternInUser(channel.Variable.DataTypeMinValue, channel.Variable.DataTypeMaxValue,
                                                                 channel.Variable.UserMinValue, channel.Variable.UserMaxValue, Convert.ToDouble(channel.OffsetYInternValue)), channel.UserDecimalPosition),
                                                                 CultureInfo.InvariantCulture);
                                    if (Convert.ToString(dgvCell.EditedFormattedValue, CultureInfo.InvariantCulture) == oldValue)
                                    {
                                        return;
                                    }
                                    
                                    var position = 0.0;
                                    
                                    // The text is parsed with the current culture. If parsing
                                    // fails, the offset keeps its value, but the row refresh puts
                                    // the stored value back in the cell and Offset is still
                                    // raised.
                                    if (double.TryParse(dgvCell.EditedFormattedValue.ToString(), out position))
                                    {
                                        // TransformUserInIntern converts the user value back to
                                        // the intern range before it is stored.
                                        channel.OffsetYInternValue = channel.Variable.TransformUserInIntern(position, false);                                        
                                    }
                                    
                                    ////Update the channel grid
                                    this.UpdateGuiChannel(index);

                                    if (this.ChannelPropertyChanged != null)
                                    {
                                        this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Offset, (short)index, channel.OffsetYInternValue));
                                    }
                                }
                            }
                        }
                       else if (dgvCell.OwningColumn == this.colPosition)
                       {
                           //// Get the channel index
                           int index = Convert.ToInt32(dgvCell.OwningRow.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);
                           if (this.dataSet != null)
                           {
                               IChannel channel = this.dataSet.Channels.GetChannel(index);
                               if (channel != null)
                               {
                                   double changePosition = 0.0;

                                   // The position is stored as typed, with no range conversion.
                                   // The refresh then shows it rounded to two places, and Position
                                   // is raised even when parsing failed.
                                   if (double.TryParse(dgvCell.EditedFormattedValue.ToString(), out changePosition))
                                   {
                                       channel.YScalePosition = changePosition;
                                   }
                                  
                                   ////Update the channel grid
                                   this.UpdateGuiChannel(index);
                                   if (this.ChannelPropertyChanged != null)
                                   {
                                      this.ChannelPropertyChanged.Invoke(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Position, (short)index, channel.YScalePosition));
                                   }
                               }
                           }
                       }
                    }
                }
            }
        }


        /// <summary>
        /// OnCurrentCellDirtyStateChanged event handler also commits value edits of "Show invisible Parameters" from editing controls in this grid
        /// </summary>
        /// <param name="sender">Object instance</param>
        /// <param name="e">Event arguments for OnCurrentCellDirtyStateChanged</param>
        private void channelGrid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox click only marks the cell dirty. Committing here raises CellValueChanged
            // at once instead of waiting until the cell loses focus.
            if (this.channelGrid.CurrentCell is DataGridViewCheckBoxCell)
            {
                this.channelGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
    }
}
