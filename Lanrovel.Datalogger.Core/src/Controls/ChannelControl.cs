namespace Lanrovel.Datalogger.Core.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Threading;
    using System.Windows.Forms;
    using Xceed.Editors;
    using Xceed.Grid;
    using Xceed.Grid.Editors;
    using Xceed.Grid.Viewers;
    using Xceed.Utils.Collections;

    using Datalogger.Contracts.Model;
    using Datalogger.Contracts.Model.DomainModel;
    using Datalogger.Contracts.Services;
    using Datalogger.Contracts.Session;
    using Lanrovel.Datalogger.Core.Dialogs;
    using Lanrovel.Datalogger.Core.HelperClasses;
    using Lanrovel.Engineering;

    public partial class ChannelControl : UserControl
    {
        #region MEMBER
        private ToolTip toolTip = new ToolTip();

        private const string COLUMN_COLOR = "COLUMNCOLOR";
        private const string COLUMN_CHANNEL = "COLUMNCHANNEL";
        private const string COLUMN_ENABLED = "COLUMNVISIBLE";
        private const string COLUMN_INV = "COLUMNINVERT";
        private const string COLUMN_CODE = "COLUMNCODE";
        private const string COLUMN_SUBCODE = "COLUMNSUBCODE";
        private const string COLUMN_DEVICE = "COLUMNDEVICE";
        private const string COLUMN_VARIABLE = "COLUMNNAME";
        private const string COLUMN_UNIT = "COLUMNUNIT";
        private const string COLUMN_RESOLUTION= "COLUMNRESOLUTION";
        private const string COLUMN_OFFSET = "COLUMNOFFSET";
        private const string COLOUMN_POSITION = "COLUMNPOSITION";

        private int MAX_CHANNELS;

        private Dictionary<int, Color> defaultColor;

        private ISession currentSession = null;
        private IDataSet dataSet = null;

        #region Member for AddChannel
        private bool showDeviceColumn = false;
        private bool lockDeviceColumnOnSingleDeviceDatalogger = false;
        private bool ignoreValueChangedEvent = false;
        private Cell activeCell = null;
        private Control nextControl;
        #endregion

        #endregion
        #region MAIN

        #region EVENTS

        /// <summary>
        /// This event is risen when the user change a property in the channel view.
        /// The arguments contain the change property.
        /// </summary>
        public event EventHandler<ChannelPropertyChangedEventArgs> ChannelPropertyChanged;

        /// <summary>
        /// This event is risen when the user clickes 'InsertMergeChannel' action in one of the channel controls.
        /// </summary>
        public event EventHandler<HelperClasses.MergeChannelClickedEventArgs> InsertMergeChannelClicked;

        /// <summary>
        /// This event is risen when the user clickes 'TakeChannelOnline' action in one of the channel controls.
        /// </summary>
        public event EventHandler<TakeChannelOnlineEventArgs> TakeChannelOnlineClick;
        #endregion

        #region METHODS
        /// <summary>
        /// Initializing control with the default constructor.
        /// </summary>
        public ChannelControl()        {
            InitializeComponent();
            this.channelGrid.Resize += new EventHandler(OnChannelGrid_Resize);

            // Keep the menu texts as format templates for the channel number
            this.toolStripMenuItemChooseChannel.Tag = this.toolStripMenuItemChooseChannel.Text;
            this.toolStripMenuItemDeleteChannel.Tag = this.toolStripMenuItemDeleteChannel.Text;
            this.toolStripMenuItemTakeOverOnline.Tag = this.toolStripMenuItemTakeOverOnline.Text;
        }           

        /// <summary>
        /// Fills row channelIndex (1-based) with empty defaults. An existing row at index
        /// channelIndex - 1 is reused; otherwise a row is appended. That append lands at the right
        /// position only when rows are created in ascending order, as the 1..MAX_CHANNELS loops do.
        /// Each call gives the resolution cell its own combo editor, so every channel can list its
        /// own possible divisions.
        /// </summary>
        private void InitRow(int channelIndex)     {
            DataRow row = null;

            if (this.channelGrid.DataRows.Count >= channelIndex)
            {
                row = (DataRow)this.channelGrid.DataRows[channelIndex - 1];
            }
            else
            {
                row = (DataRow)this.channelGrid.DataRows.AddNew();
            }

            if (row != null)
            {
                row.BeginEdit();

                row.Cells[COLUMN_COLOR].Value = this.GetChannelColorBitmap(channelIndex);
                row.Cells[COLUMN_COLOR].Tag = Strings.ChColumn;
                row.Cells[COLUMN_COLOR].CanBeCurrent = false;

                row.Cells[COLUMN_CHANNEL].Value = channelIndex;
                row.Cells[COLUMN_CHANNEL].CanBeCurrent = false;

                row.Cells[COLUMN_ENABLED].Value = false;
                row.Cells[COLUMN_ENABLED].CanBeCurrent = true;
                row.Cells[COLUMN_ENABLED].Visible = true;

                row.Cells[COLUMN_INV].Value = false;
                row.Cells[COLUMN_INV].CanBeCurrent = true;
                row.Cells[COLUMN_INV].Visible = true;

                row.Cells[COLUMN_CODE].Value = null;
                row.Cells[COLUMN_CODE].CanBeCurrent = false;
                row.Cells[COLUMN_CODE].Visible = true;

                row.Cells[COLUMN_SUBCODE].Value = null;
                row.Cells[COLUMN_SUBCODE].CanBeCurrent = false;
                row.Cells[COLUMN_SUBCODE].Visible = true;

                row.Cells[COLUMN_DEVICE].Value = null;
                row.Cells[COLUMN_DEVICE].CanBeCurrent = false;
                row.Cells[COLUMN_DEVICE].Visible = true;

                row.Cells[COLUMN_VARIABLE].Value = null;
                row.Cells[COLUMN_VARIABLE].CanBeCurrent = false;
                row.Cells[COLUMN_VARIABLE].Visible = true;

                row.Cells[COLUMN_UNIT].Value = null;
                row.Cells[COLUMN_UNIT].CanBeCurrent = false;
                row.Cells[COLUMN_UNIT].Visible = true;

                row.Cells[COLUMN_RESOLUTION].Value = string.Empty;
                row.Cells[COLUMN_RESOLUTION].CanBeCurrent = true;
                row.Cells[COLUMN_RESOLUTION].Visible = true;

                // Prevent free text editing of the resolution combobox.
                ComboBoxEditor comboBoxEditor = new ComboBoxEditor();
                ((System.ComponentModel.ISupportInitialize)(comboBoxEditor.TemplateControl)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(comboBoxEditor.TemplateControl.DropDownControl)).BeginInit();

                row.Cells[COLUMN_RESOLUTION].CellEditorManager = (CellEditorManager)comboBoxEditor;
                                
                comboBoxEditor.TemplateControl.AllowFreeText = false;
                comboBoxEditor.TemplateControl.BorderStyle = EnhancedBorderStyle.None;
                comboBoxEditor.TemplateControl.Columns.AddRange(new ColumnInfo[] {
            new ColumnInfo("Column1", typeof(string), 78, -1, ColumnSortDirection.Ascending, true)});

                comboBoxEditor.TemplateControl.Controls.Add(comboBoxEditor.TemplateControl.TextBoxArea);
                comboBoxEditor.TemplateControl.DropDownControl.Size = comboBoxEditor1.TemplateControl.DropDownControl.Size;
                comboBoxEditor.TemplateControl.ImagePadding = new Margins(0, 1, 0, 0);
                comboBoxEditor.TemplateControl.Location = comboBoxEditor1.TemplateControl.Location;
                comboBoxEditor.TemplateControl.Name = "";
                comboBoxEditor.TemplateControl.TextPadding = new Margins(2, 2, 0, 0);

                // The row editor has its own activating and deactivating hooks. Subscribing only
                // to the column editor would not reach rows that carry this editor.
                row.Cells[COLUMN_RESOLUTION].CellEditorManager.ActivatingControl += new CellEditorEventHandler(this.OnRatioCellActivating);
                row.Cells[COLUMN_RESOLUTION].CellEditorManager.DeactivatingControl += new CellEditorEventHandler(this.OnRatioCellDeactivating);

                ((System.ComponentModel.ISupportInitialize)(comboBoxEditor.TemplateControl.DropDownControl)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(comboBoxEditor.TemplateControl)).EndInit();

                row.Cells[COLUMN_OFFSET].Value = null;
                row.Cells[COLUMN_OFFSET].CanBeCurrent = true;
                row.Cells[COLUMN_OFFSET].Visible = true;

                row.Cells[COLOUMN_POSITION].Value = null;
                row.Cells[COLOUMN_POSITION].CanBeCurrent = true;
                row.Cells[COLOUMN_POSITION].Visible = true;

                row.EndEdit();
            }
        }
              
        /// <summary>
        /// Initialize the datalogger channel grid with sorting, formatting and custom editing functionality.
        /// </summary>
        private void InitGrid()
        {            
            if (channelGrid != null)
                {

                // Column titles are switched by device type. Other device types keep the designer
                // titles.
                if (this.currentSession.GetSystemService<IEngineerService>().GetDeviceType == DeviceType.LustSDrive)
                {
                    this.columnCode.Title = Strings.CodeIndex;
                    this.columnSubCode.Title = Strings.SubCodeIndex;
                                               
                }
                else if(this.currentSession.GetSystemService<IEngineerService>().GetDeviceType == DeviceType.FunctionModul)
                {
                    this.columnCode.Title = Strings.Index;
                    this.columnSubCode.Title = Strings.Subindex;
                }
                
                // Rows are cleared and rebuilt with ignoreValueChangedEvent set, so the initial
                // cell values raise no dataset changes. RegisterEvents runs afterwards, so it
                // hooks exactly the rows created here.
                channelGrid.DataRows.Clear();

                // Set the default visibility value for the device column
                columnDevice.Visible = this.showDeviceColumn;

                this.ignoreValueChangedEvent = true;

                for (int i = 1; i <= MAX_CHANNELS; i++)
                {
                    InitRow(i);
                }
                this.ignoreValueChangedEvent = false;

                RegisterEvents();
            }
        }
        
        /// <summary>
        /// Register all events of the channel grid.
        /// </summary>
        private void RegisterEvents()
        {

            foreach (DataRow row in this.channelGrid.DataRows)
            {
                foreach (DataCell dc in row.Cells)
                {
                    dc.MouseDown += new MouseEventHandler(OnChannelCellMouseDown);
                    dc.KeyDown += new KeyEventHandler(OnChannelCellKeyDown);
                    dc.DoubleClick += new EventHandler(OnChannelGridCellDoubleClick);
                    dc.ValueChanged += new System.EventHandler(this.OnChannelGridCellValueChanged);

                    
                    // Tooltip handling for the device and variable name columns
                    if (dc.ParentColumn == columnDevice || dc.ParentColumn == columnName)
                    {
                        dc.MouseEnter += new EventHandler(this.ShowToolTip);
                        dc.MouseLeave += new EventHandler(this.HideToolTip);
                    }

                }
            }
                                
            this.columnVisible.CellEditorManager.ActivatingControl += new CellEditorEventHandler(this.OnVisibleCellActivating);
            this.columnVisible.CellEditorManager.DeactivatingControl += new CellEditorEventHandler(this.OnVisibleCellDeactivating);

            this.columnInvert.CellEditorManager.ActivatingControl += new CellEditorEventHandler(this.OnInvertCellActivating);
            this.columnInvert.CellEditorManager.DeactivatingControl += new CellEditorEventHandler(this.OnInvertCellDeactivating);

            this.columnRatio.CellEditorManager.ActivatingControl += new CellEditorEventHandler(this.OnRatioCellActivating);
            this.columnRatio.CellEditorManager.DeactivatingControl += new CellEditorEventHandler(this.OnRatioCellDeactivating);

            TextBox textBox = new TextBox();
            textBox.TextAlign = HorizontalAlignment.Right;
            textBox.KeyDown += new KeyEventHandler(this.OnPositionTextBoxKeyDown);
            textBox.KeyPress += new KeyPressEventHandler(this.OnPositionTextBoxKeyPress);

            CellEditorManager cem = new CellEditorManager(textBox, "Text", true, true);
            cem.ActivatingControl += new CellEditorEventHandler(OnPositionCellActivating);
            cem.DeactivatingControl += new CellEditorEventHandler(OnPositionCellDeactivating);

            this.columnPosition.CellEditorManager = cem;
        }
        
        /// <summary>
        /// Unregister all events of the channel grid.
        /// </summary>
        private void UnRegisterEvents()
        {
            if (channelGrid != null)
            {
                if (channelGrid.DataRows != null && channelGrid.DataRows.Count > 0)
                {
                    foreach (DataRow row in this.channelGrid.DataRows)
                    {
                        if (row.Cells[COLUMN_RESOLUTION].CellEditorManager != null)
                        {
                            row.Cells[COLUMN_RESOLUTION].CellEditorManager.ActivatingControl -= new CellEditorEventHandler(this.OnRatioCellActivating);
                            row.Cells[COLUMN_RESOLUTION].CellEditorManager.DeactivatingControl -= new CellEditorEventHandler(this.OnRatioCellDeactivating);
                        }

                        foreach (DataCell dc in row.Cells)
                        {
                            dc.MouseDown -= new MouseEventHandler(OnChannelCellMouseDown);
                            dc.KeyDown -= new KeyEventHandler(OnChannelCellKeyDown);
                            dc.DoubleClick -= new EventHandler(OnChannelGridCellDoubleClick);
                            dc.ValueChanged -= new System.EventHandler(this.OnChannelGridCellValueChanged);

                            // Tooltip handling for the device and variable name columns
                            if (dc != null)
                            {
                                if (dc.ParentColumn == columnDevice || dc.ParentColumn == columnName)
                                {
                                    dc.MouseEnter -= new EventHandler(this.ShowToolTip);
                                    dc.MouseLeave -= new EventHandler(this.HideToolTip);
                                }
                            }
                            
                        }

                    }
                }

                channelGrid = null;
            }
                        
            if (columnVisible != null && columnVisible.CellEditorManager != null)
            {                
                this.columnVisible.CellEditorManager.ActivatingControl -= new CellEditorEventHandler(this.OnInvertCellActivating);
                this.columnVisible.CellEditorManager.DeactivatingControl -= new CellEditorEventHandler(this.OnInvertCellDeactivating);

                columnVisible = null;
            }

            if (columnInvert != null && columnInvert.CellEditorManager != null)
            {                
                this.columnInvert.CellEditorManager.ActivatingControl -= new CellEditorEventHandler(this.OnInvertCellActivating);
                this.columnInvert.CellEditorManager.DeactivatingControl -= new CellEditorEventHandler(this.OnInvertCellDeactivating);

                columnInvert = null;
            }
            
            if (columnRatio != null && columnRatio.CellEditorManager != null)
            {                
                this.columnRatio.CellEditorManager.ActivatingControl -= new CellEditorEventHandler(this.OnRatioCellActivating);
                this.columnRatio.CellEditorManager.DeactivatingControl -= new CellEditorEventHandler(this.OnRatioCellDeactivating);

                columnRatio = null;
            }
        }
        
        private void OnChannelCellKeyDown(object sender, KeyEventArgs e)
        {
            DataCell cell = sender as DataCell;

            if (cell != null)
            {
                // Key 32 is the space bar. It opens the position cell for editing.
                if (cell.FieldName == COLOUMN_POSITION && e.KeyValue == 32)
                {
                    cell.EnterEdit();
                }
            }
        }

        /// <summary>
        /// Returns a bitmap filled with the given color
        /// </summary>
        /// <param name="color">Color which should fill the bitmap</param>
        /// <returns>Bitmap</returns>
        private static Bitmap GetChannelColorBitmap(Color color)
        {
            Bitmap bitmap = new Bitmap(10, 18);
            Graphics.FromImage(bitmap).FillRectangle(new SolidBrush(color), 0, 0, bitmap.Width, bitmap.Height);

            return bitmap;
        }

        /// <summary>
        /// Returns the default color at the index
        /// </summary>
        /// <param name="channelIndex">Index for the color</param>
        /// <returns>Bitmap</returns>
        private Bitmap GetChannelColorBitmap(int channelIndex)
        {
            // Get the channel Color for default
            Color standardColor = Color.Black;
                       
            // Iterate channels to get color
            for (int i = 1; i <= MAX_CHANNELS; i++)
            {
                // if channel is in channelDictionary use it as start color
                if (this.defaultColor.ContainsKey(channelIndex))
                {
                    standardColor = this.defaultColor[channelIndex];
                    break;
                }

            }
                        
            return GetChannelColorBitmap(standardColor);
        }

        /// <summary>
        /// Resizes columns device and column name with the grid fill factor.
        /// </summary>
        private void ResizeChannelGrid(object sender, EventArgs e)
        {

            if (this.channelGrid != null)
            {
                // Get the width of the grid.
                int channelViewWidth = this.channelGrid.Width;

                int colWidth = 0;

                foreach (Column col in this.channelGrid.Columns)
                {
                    if (col != this.columnName && col != this.columnDevice)
                    {
                        colWidth += col.Width;
                    }
                }

                // The device column is shown
                if (this.showDeviceColumn == true)
                {
                    // Calculate the avarage remining width of device and variablename
                    int remainder = (channelViewWidth - colWidth - 5) / 2;

                    // Correcting value when there is no space
                    if (remainder < 0)
                    {
                        remainder = 100;
                    }

                    // Size the two remaining cols the same width
                    this.columnDevice.Width = remainder;
                    this.columnName.Width = remainder;
                }
                else  // The device column is hidden
                {
                    // Calculate the remaining width for the columnName
                    int remainder = channelViewWidth - colWidth - 5;

                    if (remainder < 0)
                    {
                        remainder = 100;
                    }

                    // Give the remaining width to the variable name column
                    this.columnDevice.Width = 0;
                    this.columnName.Width = remainder;
                }
            }
        }
        #endregion
        #region PUBLIC

        /// <summary>
        /// Sets the session for this control
        /// </summary>
        /// <param name="session">Datalogger session for datalogger operations.</param>
        public void SetSession(ISession session)
        {
            if (session != null)
            {
                this.currentSession = session;
            }
        }
        
        /// <summary>
        /// Sets the dataset and initializes the channel grid.
        /// </summary>
        /// <param name="dataSet">Dataset for channel editing.</param>
        /// <param name="isDeviceSpecific">If true the device column is hidden.</param>
        public void InitializeControl(IDataSet dataSet, bool isDeviceSpecific)
        {
            // ShowDeviceColumn may override this with false when the single-device lock is set.
            this.ShowDeviceColumn = !isDeviceSpecific;

            MAX_CHANNELS = this.currentSession.GetSystemService<IDeviceOperations>().MaximumChannels;
            InitializeDefaultColors();

            if (dataSet != null)
            {
                this.dataSet = dataSet;

                InitGrid();
            }
        }
        
        /// <summary>
        /// Initializes empty channel grid without channels
        /// </summary>
        public void InitializeEmptyGrid()
        {
            if (channelGrid != null)
            {
                MAX_CHANNELS = this.currentSession.GetSystemService<IDeviceOperations>().MaximumChannels;

                InitializeDefaultColors();
                
                // initialize rows
                for (int i = 1; i <= MAX_CHANNELS; i++)
                {
                    InitRow(i);
                }
                                
                Enable(false);
            }
        }

        /// <summary>
        /// Channels 1 to 4 use fixed colours. Channels from 5 up to MAX_CHANNELS get a colour from
        /// the Win32 value i * colorIndex, where colorIndex starts at -100 and grows by 800 per
        /// channel. For example, channel 5 uses -500, channel 6 uses 4200 and channel 7 uses 10500.
        /// MAX_CHANNELS must already be set, or only the four fixed colours exist. The
        /// defaultColor[...] lookups elsewhere would then throw for higher channels.
        /// </summary>
        private void InitializeDefaultColors()
        {
            //Initialize all Colors
            defaultColor = new Dictionary<int, Color>();
            defaultColor.Add(1, Color.FromArgb(0, 128, 0xff));
            defaultColor.Add(2, Color.FromArgb(0xff, 0, 0));
            defaultColor.Add(3, Color.FromArgb(0, 0x80, 0));
            defaultColor.Add(4, Color.FromArgb(0xff, 0x80, 0));

            if (defaultColor.Count < MAX_CHANNELS)
            {
                int colorIndex = -100;

                for (int i = defaultColor.Count + 1; i <= MAX_CHANNELS; i++)
                {
                    Color col = ColorTranslator.FromWin32(i * colorIndex);
                    defaultColor.Add(i, col);

                    colorIndex += 800;
                }
            }
        }

        /// <summary>
        /// Updates all channels in the channel grid with the given dataset.
        /// </summary>
        public void UpdateGuiChannels()
        {
            for (int i = 1; i <= MAX_CHANNELS;i++)
            {
                UpdateGuiChannel(i);
            }
        }
        
        /// <summary>
        /// Enables or disables channel grid with back color.
        /// </summary>
        /// <param name="toEnable">If true the channel grid is enabled with white background.
        /// If false the channel grid is disabled with control background color.</param>
        public void Enable(bool toEnable)
        {
            this.Enabled = toEnable;

            Color backColor = Color.White;
            if (!toEnable)
            {
                backColor = SystemColors.Control;
                channelGrid.SelectedRows.Clear();
            }

            this.channelGrid.BackColor = backColor;
        }
        
        /// <summary>
        /// Updates one channel in the channel grid with the given dataset.
        /// </summary>
        /// <param name="channelNumber"></param>
        public void UpdateGuiChannel(int channelNumber)
        {
            try
            {
                // If there are no data at all
                if (dataSet.Channels == null)
                {
                    Enable(false);
                    return;
                }

                Enable(true);

                
                this.ignoreValueChangedEvent = true;
                channelGrid.BeginInit();

                IEngineerService service = currentSession.GetSystemService<IEngineerService>();

                // Get the channel
                IChannel channel = dataSet.Channels.GetChannel(channelNumber);                

                // A channel number with no channel in the dataset gets an empty row. The return
                // still passes through finally, which ends the grid update.
                if (channel == null)
                {
                    // Initialize the row
                    InitRow(channelNumber);

                    return;
                }

                // Check if the variable is implemented for non special devices
                bool showInvisibleParameter = true;
                if (dataSet is OnlineDataSet)
                {
                    showInvisibleParameter = service.ShowInvisibleParameter(channel);
                }
                else if (dataSet is OfflineDataSet)
                {
                    if (service.IsParameterExistsIncurrentContext(channel.Variable))
                    {
                        // The fallback below sets the channel's division to the first entry and
                        // raises a Division event for this channel. The
                        // flag set on the next line is cleared again by the finally block, so it
                        // only covers the rest of this call.
                        showInvisibleParameter = service.ShowInvisibleParameter(channel);
                    }
                }
                else if (dataSet is MergeDataSet)
                {
                    if (service.IsParameterExistsIncurrentContext(channel.Variable))
                    {
                        showInvisibleParameter = service.ShowInvisibleParameter(channel);
                    }
                }

                // Check the index and device specific visibility
                if (channelNumber < 1 || channelNumber > MAX_CHANNELS || !showInvisibleParameter)
                {
                    // Initialize the row
                    InitRow(channelNumber);

                    if (ChannelPropertyChanged != null)
                    {
                        ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Visibility, (short)channelNumber, false));
                    }
                }
                else
                {
                    // Set the column color value
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_COLOR].Value = GetChannelColorBitmap(channel.CurveColor);
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_COLOR].Visible = true;

                    // Set the column channel value
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_CHANNEL].Value = channelNumber;
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_CHANNEL].Visible = true;

                    // Set the column visibility value
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_ENABLED].Value = channel.Visible && showInvisibleParameter;
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_ENABLED].Visible = true;

                    // This Visibility event is raised on every refresh, not only on user edits.
                    // Listeners see the combined visible state.
                    if (ChannelPropertyChanged != null)
                    {
                        ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Visibility, (short)channelNumber, channel.Visible && showInvisibleParameter));
                    }

                    // Set the column inv value
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_INV].Value = channel.CurveInverse;
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_INV].Visible = true;

                    // Set the column code value
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_CODE].Value = channel.Variable.VariableAddress.DisplayAddress1;
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_CODE].Visible = true;

                    // Set the column subcode value
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_SUBCODE].Value = (int)channel.Variable.VariableAddress.Address2;
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_SUBCODE].Visible = true;

                    // Set the column device name value
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_DEVICE].Value = channel.Variable.DeviceName;
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_DEVICE].Visible = true;

                    // Check if the channel is a merge channel with a returned dataset index
                    MergeChannel mergeChannel = channel as MergeChannel;
                    if (mergeChannel != null)
                    {
                        // Set the column channel name
                        this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_VARIABLE].Value = mergeChannel.MergeSourceDataSetIndex.ToString(CultureSettings.RegionalSettings) + ": " + channel.Variable.DisplayName;
                    }
                    else
                    {
                        // Set the column channel name
                        this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_VARIABLE].Value = channel.Variable.DisplayName;
                    }

                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_VARIABLE].Visible = true;

                    // Set the column user unit
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_UNIT].Value = channel.Variable.UserUnit;
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_UNIT].Visible = true;

                    // Set the column ratio
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_RESOLUTION].Value = Utility.GetValueWithUnit(channel.DivYUserValue);
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_RESOLUTION].Visible = true;

                    // Get the round value of current user div value
                    string currentPossibleDivYSliderValue = Utility.GetEng(Utility.GetRoundedValue(Utility.TransformInternInUser(channel.Variable.DataTypeMaxValue, channel.Variable.DataTypeMinValue,
                        channel.Variable.UserMaxValue, channel.Variable.UserMinValue, Convert.ToDouble(channel.DivYInternValue)), channel.UserDecimalPosition));

                    ComboBoxEditor cbEditor = this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_RESOLUTION].CellEditorManager as ComboBoxEditor;

                    if (cbEditor != null)
                    {
                        cbEditor.Items.Clear();

                        // Add possible divisions to combo
                        foreach (double value in channel.PossibleDivYSliderValues)
                        {
                            cbEditor.Items.Add(new object[] { Utility.GetEng(value) });
                        }

                        // Check if the current combo value exists in the list
                        if (!cbEditor.Items.Contains(new object[] { currentPossibleDivYSliderValue }))
                        {
                            // Fall back to the first possible division
                            if (cbEditor.TemplateControl != null)
                            {
                                this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_RESOLUTION].Value = ((object[])cbEditor.Items[0].Values)[0].ToString();
                                cbEditor.TemplateControl.SelectedItem = cbEditor.Items[0];

                                channel.SetDivYSliderInternValue(0);

                                if (ChannelPropertyChanged != null)
                                {
                                    ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Division, (short)channelNumber, channel.DivYInternValue));
                                }

                                // Setting of default division value should result in no offline-dataset modification!
                                ignoreValueChangedEvent = true;
                            }
                        }
                        else
                        {
                            this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_RESOLUTION].Value = currentPossibleDivYSliderValue;
                        }
                    }

                    // Set the column offset
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_OFFSET].Value = Utility.GetRoundedValue(channel.OffsetYUserValue, channel.UserDecimalPosition);
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLUMN_OFFSET].Visible = true;

                    // Position is shown rounded to two places, midpoint away from zero. For
                    // example, 1.005 shows as 1.01 and -1.005 as -1.01.
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLOUMN_POSITION].Value = Math.Round(channel.YScalePosition, 2, MidpointRounding.AwayFromZero);
                    this.channelGrid.DataRows[channelNumber - 1].Cells[COLOUMN_POSITION].Visible = true;
                }
            }
            finally
            {                
                ignoreValueChangedEvent = false;
                channelGrid.EndInit();
            }
        }
        #endregion
        #endregion
        #region PROPERTIES

        public bool LockDeviceColumnOnSingleDeviceDatalogger
        {
            get { return lockDeviceColumnOnSingleDeviceDatalogger; }
            set { lockDeviceColumnOnSingleDeviceDatalogger = value; }
        }
        
        /// <summary>
        /// Gets or sets the boolean value for visibility of the device column (only important for online dataset with multi device)
        /// </summary>
        public bool ShowDeviceColumn
        {
            get 
            {
                return this.showDeviceColumn;
            }

            // With the single-device lock set, the device column is always hidden whatever value
            // is assigned. Changing visibility re-runs the width split.
            set 
            {
                if (!lockDeviceColumnOnSingleDeviceDatalogger)
                {
                    this.showDeviceColumn = value;
                }
                else
                {
                    this.showDeviceColumn = false;
                }

                this.columnDevice.Visible = this.showDeviceColumn;
                this.ResizeChannelGrid(null, new System.EventArgs());
            }
        }

        /// <summary>
        /// Gets or sets the following control (only important for device new - add channel dialog).
        /// Conatins the okButton bevor showing the add channel dialog.
        /// </summary>
        public Control NextTabControl
        {
            get
            {
                return this.nextControl;
            }

            set
            {
                nextControl = value;
            }
        }
        #endregion
        #region EH

        #region CONTROLS

        private void OnChannelGrid_Resize(object sender, EventArgs e)
        {
            ResizeChannelGrid(sender,e);
        }
        
        /// <summary>
        /// Double-click actions depend on the column. The colour column opens a colour dialog. The
        /// device and variable columns open variable selection for online datasets, or raise
        /// InsertMergeChannelClicked for merge datasets. The unit column opens unit editing for
        /// online datasets only. Offline datasets allow only the colour change.
        /// </summary>
        private void OnChannelGridCellDoubleClick(object sender, EventArgs e)
        {
            DataCell cell = sender as DataCell;
            if (cell != null)
            {
                short channelNumber = Convert.ToInt16(cell.ParentRow.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);

                // Double-Click on Color-Cell: show color-dialog
                if (cell.ParentColumn == columnColor)
                {
                    IChannel ch = dataSet.Channels.GetChannel(channelNumber);
                    if (ch == null)
                    {
                        return;
                    }

                    ColorDialog dialog = new ColorDialog();
                    dialog.Color = ch.CurveColor;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        dataSet.Channels.GetChannel(channelNumber).CurveColor = dialog.Color;

                        UpdateGuiChannel(channelNumber);

                        if (ChannelPropertyChanged != null)
                        {
                            ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Color, channelNumber, ch.CurveColor));
                        }
                    }
                }
                else if (cell.ParentColumn == columnDevice || cell.ParentColumn == columnName) // Call the insert channel dialog
                {
                    // If the dataset is online, show the insert channel dialog
                    if (dataSet is OnlineDataSet)
                    {
                        InsertChannelDialog dialog = new InsertChannelDialog(currentSession, this.showDeviceColumn);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            if (dialog.Variable != null)
                            {
                                // The old channel is removed before a new one is created at the
                                // same number, which then gets that number's default colour.
                                dataSet.Channels.Remove(channelNumber);

                                dataSet.Channels.CreateChannel(channelNumber, dialog.Variable);
                                dataSet.Channels.GetChannel(channelNumber).CurveColor = this.defaultColor[(channelNumber)];
                                UpdateGuiChannel(channelNumber);

                                if (ChannelPropertyChanged != null)
                                {
                                    ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.VariableName, channelNumber, dialog.Variable));
                                }
                            }
                        }
                    }
                    else if (dataSet is MergeDataSet)
                    {
                        if (InsertMergeChannelClicked != null)
                        {
                            InsertMergeChannelClicked(this, new MergeChannelClickedEventArgs()
                            {
                                ChannelNumber = channelNumber,
                            });
                        }
                    }
                }
                else if (cell.ParentColumn == columnUnit)
                {
                    // Show Unit dialog for calibration of channels "user unit"
                    if (this.dataSet is OnlineDataSet)
                    {
                        if (dataSet.Channels.Contains(channelNumber))
                        {
                            if (new EditUnitDialog(dataSet.Channels.GetChannel(channelNumber).Variable).ShowDialog() == DialogResult.OK)
                            {
                                UpdateGuiChannel(channelNumber);

                                if (ChannelPropertyChanged != null)
                                {
                                    ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Unit, channelNumber, dataSet.Channels.GetChannel(channelNumber).Variable.UserUnit));
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Reacts only to user edits, while ignoreValueChangedEvent is clear. Offset and position
        /// are read from the editor text, not from the cell value.
        /// </summary>
        private void OnChannelGridCellValueChanged(object sender, EventArgs e)
        {
            if (!this.ignoreValueChangedEvent)
            {
                DataCell cell = (DataCell)sender;

                if (cell != null)
                {
                    int channelNumber = Convert.ToInt32(cell.ParentRow.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);
                    IChannel channel = dataSet.Channels.GetChannel(channelNumber);
                    
                    switch (cell.ParentColumn.FieldName)
                    {
                        case COLUMN_OFFSET:
                            if (channel != null)
                            {
                                // The current offset is rendered with the invariant culture and
                                // compared with the editor text. An unchanged value returns
                                // without touching the channel or raising an event.
                                string userValue = Convert.ToString(Utility.GetRoundedValue(Utility.TransformInternInUser(channel.Variable.DataTypeMaxValue, channel.Variable.DataTypeMinValue,
                                    channel.Variable.UserMaxValue, channel.Variable.UserMinValue, Convert.ToDouble(channel.OffsetYInternValue)), channel.UserDecimalPosition), System.Globalization.CultureInfo.InvariantCulture);

                                if (Convert.ToString(cell.CellEditorControl.Text, CultureSettings.RegionalSettings) == userValue)
                                {
                                    return;
                                }

                                if (!Utility.IsDouble(cell.CellEditorControl.Text))
                                {
                                    return;
                                }

                                // The user value is converted back to an intern value. The refresh
                                // that follows shows it rounded to the channel's decimal places.
                                channel.OffsetYInternValue = channel.Variable.TransformUserInIntern(Convert.ToDouble(cell.CellEditorControl.Text, CultureSettings.RegionalSettings), false);                               

                                UpdateGuiChannel(channelNumber);

                                if (ChannelPropertyChanged != null)
                                {
                                    ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Offset, (short)channelNumber, channel.OffsetYInternValue));
                                }
                            }
                            break;

                        case COLOUMN_POSITION:
                            if (channel != null)
                            {
                                // Text that is not a number makes a beep, keeps focus in the
                                // editor and restores the last stored position with up to three
                                // decimals. No event is raised.
                                if (!Utility.IsDouble(cell.CellEditorControl.Text))
                                {
                                    Console.Beep();
                                    cell.CellEditorControl.Focus();
                                    cell.CellEditorControl.Text = channel.YScalePosition.ToString("0.###", CultureSettings.RegionalSettings);
                                }
                                else
                                {
                                    channel.YScalePosition = Convert.ToDouble(cell.CellEditorControl.Text, CultureSettings.RegionalSettings);

                                    UpdateGuiChannel(channelNumber);

                                    if (ChannelPropertyChanged != null)
                                    {
                                        ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Position, (short)channelNumber, channel.YScalePosition));
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }
        
        /// <summary>
        /// A right click selects the clicked row and builds the menu for it. Choose is disabled for
        /// offline datasets. Delete is enabled only for a row with a variable outside offline
        /// datasets. Take-online is enabled only for non-online datasets and rows with a variable.
        /// Item text is the stored template formatted with the channel number.
        /// </summary>
        private void OnChannelCellMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataCell dataCell = sender as DataCell;

                if (dataCell != null)
                {
                    CellRow row = dataCell.ParentRow;
                    if (row != null)
                    {
                        // Select the row
                        this.channelGrid.SelectedRows.Clear();
                        this.channelGrid.SelectedRows.Add(row);

                        // Get the channelnumber
                        int channelNumber = Convert.ToInt32(row.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);

                        // Ceck which dataset is given to set channel names / vailability in context menu
                        this.toolStripMenuItemChooseChannel.Text = string.Format(CultureSettings.RegionalSettings, toolStripMenuItemChooseChannel.Tag.ToString(), channelNumber);
                        this.toolStripMenuItemDeleteChannel.Text = string.Format(CultureSettings.RegionalSettings, toolStripMenuItemDeleteChannel.Tag.ToString(), channelNumber);
                        this.toolStripMenuItemTakeOverOnline.Text = string.Format(CultureSettings.RegionalSettings, toolStripMenuItemTakeOverOnline.Tag.ToString(), channelNumber);

                        if (this.dataSet is OfflineDataSet)
                        {
                            toolStripMenuItemChooseChannel.Enabled = false;
                            toolStripMenuItemDeleteChannel.Enabled = false;
                        }
                        else
                        {
                            toolStripMenuItemChooseChannel.Enabled = true;
                            toolStripMenuItemDeleteChannel.Enabled = true;
                        }

                        if (!(this.dataSet is OnlineDataSet))
                        {
                            toolStripMenuItemTakeOverOnline.Enabled = true;
                        }
                        else
                        {
                            toolStripMenuItemTakeOverOnline.Enabled = false;
                        }

                        if (row.Cells[COLUMN_VARIABLE].Value != null && !(this.dataSet is OfflineDataSet))
                        {
                            toolStripMenuItemDeleteChannel.Enabled = true;
                        }
                        else
                        {
                            toolStripMenuItemDeleteChannel.Enabled = false;
                        }

                        if (row.Cells[COLUMN_VARIABLE].Value == null)
                        {
                            this.toolStripMenuItemTakeOverOnline.Enabled = false;
                        }

                        this.contextMenuStripEditChannels.Show(dataCell.PointToScreen(e.Location));
                    }
                }
            }
        }

        /// <summary>
        /// Acts on the first selected row, which the right click selected. Merge datasets delegate
        /// selection to the InsertMergeChannelClicked listener. Online datasets pick a variable in
        /// place. Other datasets do nothing.
        /// </summary>
        private void OnChooseChannelClick(object sender, EventArgs e)
        {
            if (channelGrid.SelectedRows.Count > 0)
            {
                DataRow row = channelGrid.SelectedRows[0] as DataRow;

                if (row != null)
                {
                    short channelIndex = Convert.ToInt16(row.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);

                    if (dataSet is MergeDataSet)
                    {
                        if (InsertMergeChannelClicked != null)
                        {
                            InsertMergeChannelClicked(this,
                                new MergeChannelClickedEventArgs
                                {
                                    ChannelNumber = channelIndex,
                                });
                        }
                    }
                    else if (dataSet is OnlineDataSet)
                    {
                        InsertChannelDialog dialog = new InsertChannelDialog(currentSession, this.ShowDeviceColumn);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            if (dialog.Variable != null)
                            {
                                dataSet.Channels.Remove(channelIndex);

                                dataSet.Channels.CreateChannel(channelIndex, dialog.Variable);
                                dataSet.Channels.GetChannel(channelIndex).CurveColor = this.defaultColor[channelIndex];
                                UpdateGuiChannel(channelIndex);

                                if (ChannelPropertyChanged != null)
                                {
                                    ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.VariableName, channelIndex, dialog.Variable));
                                }
                            }
                        }
                    }
                }
            }
        }

        private void OnDeleteChannelClick(object sender, EventArgs e)
        {
            if (channelGrid.SelectedRows.Count > 0)
            {
                DataRow row = channelGrid.SelectedRows[0] as DataRow;

                if (row != null)
                {
                    int channelIndex = Convert.ToInt32(row.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);

                    // Channel 0 is never removed. The row is refreshed in all cases, and a removed
                    // channel shows as an empty row.
                    if (channelIndex != 0)
                    {
                        this.dataSet.Channels.Remove(channelIndex);
                    }
                    UpdateGuiChannel(channelIndex);
                }
            }
        }
        
        /// <summary>
        /// Creates a channel at the same number with the same variable and that number's default
        /// colour. It is handed to TakeChannelOnlineClick listeners. The menu is enabled only for
        /// non-online datasets with a variable in the row.
        /// </summary>
        private void OnUseChannelAsOnlineDataSetClick(object sender, EventArgs e)
        {
            if (channelGrid.SelectedRows.Count > 0)
            {
                DataRow row = channelGrid.SelectedRows[0] as DataRow;

                if (row != null)
                {
                    int channelNumber = Convert.ToInt32(row.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);

                    IChannel channel = dataSet.Channels.CreateChannel((short)channelNumber, dataSet.Channels.GetChannel(channelNumber).Variable);
                    channel.CurveColor = this.defaultColor[channelNumber];

                    if (TakeChannelOnlineClick != null)
                    {
                        TakeChannelOnlineClick(this, new TakeChannelOnlineEventArgs
                        {
                            ChannelObject = channel,
                        });
                    }


                }
            }
        }

        #region CHECK CELLS

        /// <summary>
        /// Associates the visible column event with the check change event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnVisibleCellActivating(object sender, CellEditorEventArgs e)
        {
            WinCheckBox control = (WinCheckBox)e.Control;

            control.CheckedChanged -= new System.EventHandler(this.OnVisibilityCheckChanged);
            control.CheckedChanged += new System.EventHandler(this.OnVisibilityCheckChanged);
        }

        /// <summary>
        /// Dissociates the visible column event with the check change event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnVisibleCellDeactivating(object sender, CellEditorEventArgs e)
        {
            WinCheckBox control = (WinCheckBox)e.Control;

            control.CheckedChanged -= new System.EventHandler(this.OnVisibilityCheckChanged);
        }

        /// <summary>
        /// Handles the change event for the visibility checkbox and changes the value of the channel(internally) representing the checkbox
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event argument</param>
        private void OnVisibilityCheckChanged(object sender, EventArgs e)
        {
            if (channelGrid.SelectedRows.Count > 0)
            {
                // Get the selected row
                DataRow row = channelGrid.SelectedRows[0] as DataRow;

                // Get the current inserted visibility value
                bool currentValue = Convert.ToBoolean(row.Cells[COLUMN_ENABLED].Value, CultureSettings.RegionalSettings);

                this.ignoreValueChangedEvent = true;

                // Change the visibility value 
                row.Cells[COLUMN_ENABLED].Value = !currentValue;

                // Get the channel number of the row
                int channelNumber = Convert.ToInt32(row.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);

                // Get the corresponding channel of the dataset
                IChannel channel = dataSet.Channels.GetChannel(channelNumber);

                // If the channel is not null, update the channel
                if (channel != null)
                {
                    channel.Visible = !currentValue;
                    UpdateGuiChannel(channelNumber);
                }

                this.ignoreValueChangedEvent = false;
            }
        }

        /// <summary>
        /// Associates the check invert column event with the check change event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnInvertCellActivating(object sender, CellEditorEventArgs e)
        {
            WinCheckBox control = (WinCheckBox)e.Control;                              

            control.CheckedChanged -= new System.EventHandler(this.OnInvertCheckChanged);
            control.CheckedChanged += new System.EventHandler(this.OnInvertCheckChanged);
        }

        /// <summary>
        /// Dissociates the check invert column event with the check change event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnInvertCellDeactivating(object sender, CellEditorEventArgs e)
        {
            WinCheckBox control = (WinCheckBox)e.Control;

            control.CheckedChanged -= new System.EventHandler(this.OnInvertCheckChanged);
        }

        /// <summary>
        /// Handles the change event for the invert checkbox by changing the value of the channel(internally) representing the checkbox.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event argument</param>
        private void OnInvertCheckChanged(object sender, EventArgs e)
        {
            if (channelGrid.SelectedRows.Count > 0)
            {
                // Get the selected row
                DataRow row = channelGrid.SelectedRows[0] as DataRow;

                // Get the current inserted inverted value
                bool currentValue = Convert.ToBoolean(row.Cells[COLUMN_INV].Value, CultureSettings.RegionalSettings);

                this.ignoreValueChangedEvent = true;
                // Change the inverted value 
                row.Cells[COLUMN_INV].Value = !currentValue;

                // Get the channel number of the row
                int channelNumber = Convert.ToInt32(row.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);

                // Get the corresponding channel of the dataset
                IChannel channel = dataSet.Channels.GetChannel(channelNumber);

                // If the channel is not null, update the channel
                if (channel != null)
                {
                    channel.CurveInverse = !currentValue;
                    UpdateGuiChannel(channelNumber);

                    if (ChannelPropertyChanged != null)
                    {
                        ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Invert, (short)channelNumber, !currentValue));
                    }
                }

                this.ignoreValueChangedEvent = false;
            }
        }
        #endregion

        #region DROPDOWN CELLS

        /// <summary>
        /// Associates the ratio selected index changed event with the selected index event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnRatioCellActivating(object sender, CellEditorEventArgs e)
        {
            WinComboBox control = (WinComboBox)e.Control;

            control.SelectedValueChanged += new System.EventHandler(this.OnRatioComboBoxSelectedIndexChanged);
        }

        /// <summary>
        /// Dissociates the ratio selected index change event with the selected index changed event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnRatioCellDeactivating(object sender, CellEditorEventArgs e)
        {
            WinComboBox control = (WinComboBox)e.Control;

            control.SelectedValueChanged -= new System.EventHandler(this.OnRatioComboBoxSelectedIndexChanged);
        }
       
        /// <summary>
        /// Handles the selected index changed event for the ratio combobox by changing the index value of the channel(internally) representing the selected ratio.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event argument</param>
        private void OnRatioComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            if (channelGrid.SelectedRows.Count > 0)
            {
                // Get the selected row
                DataRow row = channelGrid.SelectedRows[0] as DataRow;

                // Ignore all dataset value changed events
                this.ignoreValueChangedEvent = true;

                if (row.Cells[COLUMN_RESOLUTION] != null)
                {
                    WinComboBox winComboBoxRatio = sender as WinComboBox;
                    if (winComboBoxRatio != null)
                    {
                        // Get the channel number of the row
                        int channelNumber = Convert.ToInt32(row.Cells[COLUMN_CHANNEL].Value, CultureSettings.RegionalSettings);

                        // Get the corresponding channel of the dataset
                        IChannel channel = dataSet.Channels.GetChannel(channelNumber);

                        // If the channel is not null, update the channel
                        if (channel != null)
                        {
                            int selectedIndex = winComboBoxRatio.SelectedIndex;
                            channel.SetDivYSliderInternValue(selectedIndex);
                            
                            if (ChannelPropertyChanged != null)
                            {
                                ChannelPropertyChanged(this, new ChannelPropertyChangedEventArgs(ChannelProperty.Division, (short)channelNumber, channel.DivYInternValue));
                            }

                        }
                    }
                }

                this.ignoreValueChangedEvent = false;
            }
        }
        #endregion

        /// <summary>
        /// Shows tooltip for device and variable name column cell.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event  arguments</param>
        private void ShowToolTip(object sender, EventArgs e)
        {
            // Only for merge datasets
            if (dataSet is MergeDataSet)
            {
                DataCell cell = sender as DataCell;
                if (cell == null || cell.Value == null)
                {
                    this.toolTip.Active = false;
                }
            }
        }

        /// <summary>
        /// Hides tooltip for device and variable name column cell.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void HideToolTip(object sender, EventArgs e)
        {   
            if (toolTip != null)
            {
                toolTip.Active = false;
            }
        }
        #endregion
        #region POSITIONING

        #region CELL

        /// <summary>
        /// Associates the position cell with the origin activated cell
        /// The project trend gets all informations about the current activated cell and we do not need to get an additional cell parameter from the sender.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnPositionCellActivating(object sender, CellEditorEventArgs e)
        {
            this.activeCell = e.Cell;
        }


        /// <summary>
        /// Releases the association of the position cell with the activated cell.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void OnPositionCellDeactivating(object sender, CellEditorEventArgs e)
        {
            this.activeCell = null;
        }

        /// <summary>
        /// Increases or decreases the position value of the text box with the up and down keys.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e"></param>
        private void OnPositionTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            if (textBox != null)
            {
                double result = 0;

                if (e.KeyCode == Keys.Up)
                {
                    // Check text property; only values are correct
                    if (Double.TryParse(textBox.Text, out result))
                    {
                        result = result + 0.01;
                        textBox.Text = result.ToString(CultureSettings.RegionalSettings);
                        textBox.SelectAll();

                        if (this.activeCell != null)
                        {
                            this.activeCell.Value = result;
                        }
                    }

                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Down)
                {
                    // Check text property; only values are correct
                    if (Double.TryParse(textBox.Text, out result))
                    {
                        result = result - 0.01;
                        textBox.Text = result.ToString(CultureSettings.RegionalSettings);
                        textBox.SelectAll();

                        if (this.activeCell != null)
                        {
                            this.activeCell.Value = result;
                        }
                    }

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Determines if the keydown event came from only valid keys.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e"></param>
        private void OnPositionTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, minus, backspace and the current culture's decimal separator are
            // accepted. Pasted text is not filtered by this handler.
            if (!("1234567890" + "-" + "\b" + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator).Contains(e.KeyChar.ToString()))
            {
                // Ignore the event
                e.Handled = true;
            }
        }
        #endregion

        #region GRID

        /// <summary>
        /// The grids default "SelectingRows" / "EnterEdit" behaviour has been replaced an the user be able to click the column header.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event argument</param>
        private void OnChannelGridKeyDown(object sender, KeyEventArgs e)
        {
            // Stop grid selection on tab pressing
            if (e.KeyValue == (char)Keys.Tab)
            {
                if (channelGrid.CurrentCell != null)
                {
                    // Checks if the tab pressing reaches the last column
                    if (channelGrid.CurrentColumn.Index == channelGrid.Columns.Count - 1)
                    {
                        int row = ((DataRow)channelGrid.CurrentRow).Index;

                        if (row == MAX_CHANNELS - 1)
                        {
                            // Ends all edits for all fields
                            for (int i = 0; i < channelGrid.DataRows.Count; i++)
                            {
                                for (int j = 0; j < channelGrid.Columns.Count; j++)
                                {
                                    if (channelGrid.DataRows[i].Cells[j].IsBeingEdited)
                                    {
                                        channelGrid.DataRows[i].Cells[j].LeaveEdit(true);
                                    }
                                }
                            }

                            channelGrid.CurrentCell = null;

                            // Give back the focus go to next control
                            nextControl.Focus();
                        }
                        else
                        {
                            // Deselect all row
                            for (int i = 0; i < channelGrid.DataRows.Count; i++)
                            {
                                channelGrid.DataRows[i].IsSelected = false;
                            }

                            // Select next row                            
                            channelGrid.DataRows[row + 1].IsSelected = true;

                            // Set the first element behind the color column active
                            channelGrid.CurrentCell = channelGrid.DataRows[row + 1].Cells[2];
                            channelGrid.DataRows[row + 1].Cells[2].EnterEdit();
                        }

                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Select the first element if there is none active when the cursor returns to the datalogger channel control.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event argument</param>
        private void OnChannelGridGotFocus(object sender, EventArgs e)
        {
            // On entering with no current cell, row 0 and its visibility cell (index 2) become
            // current and editable. At least one row must exist.
            if (channelGrid.CurrentCell == null)
            {
                // Deselect all row
                for (int i = 0; i < channelGrid.DataRows.Count; i++)
                {
                    channelGrid.DataRows[i].IsSelected = false;
                }

                // Select row                            
                channelGrid.DataRows[0].IsSelected = true;

                // Set the first element behind the color column active
                channelGrid.CurrentCell = channelGrid.DataRows[0].Cells[2];
                channelGrid.DataRows[0].Cells[2].EnterEdit();
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Overriden dispose method.
        /// Unregister events and Dispose all ressources.
        /// </summary>
        /// <param name="disposing">If true the managed ressources will be disposed as well.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                UnRegisterEvents();
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
