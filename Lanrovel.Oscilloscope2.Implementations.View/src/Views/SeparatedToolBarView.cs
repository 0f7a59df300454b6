/*
 * A small recording toolbar: it shows start, charge-and-start and stop buttons and forwards their
 * clicks by command name to the presenter of an owning view. The constructor keeps only one of the
 * two start buttons, chosen by whether the device facade is chargeable. RefreshView enables or
 * disables the commands from the device's read-only state, the frame's view-only mode, the
 * selected online oscillogram and the recording state. Commands are found by matching the string
 * in each item's Tag. The view listens to property changes on the list's online oscillogram and,
 * when the settings change, swaps the start button's icon and tooltip to a marked variant.
 */
namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;

    using Contracts;
    using Contracts.Model.Device;
    using Contracts.Model.Oscillogram;
    using Contracts.View;
    using Contracts.Presenter;
    using Properties;

    /// <summary>
    /// UserControl for a ToolBar device. This class should not be inherited from.
    /// </summary>
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Cannot be avoided." )]
    public sealed class SeparatedToolBarView : UserControl, ISeparatedToolBarView
    {
        /// <summary>
        /// This is the list whose online oscillogram is subscribed to; it is swapped only through
        /// the Oscillograms setter so the event handler moves with it.
        /// </summary>
        private IOscillogramList _oscillograms;
        /// <summary>
        /// This is the presenter set through Presenter and cleaned up on replacement or in CleanUp;
        /// it is not the one that clicks go to.
        /// </summary>
        private IToolBarPresenter _presenter;
        /// <summary>
        /// This is the last state passed in; RefreshView uses it to ask the device facade whether
        /// it is recording.
        /// </summary>
        private OscilloscopeStates _oscilloscopeState;
        /// <summary>
        /// This is stored only as the requested value ANDed with IsUserHintReactive.
        /// </summary>
        private bool _settingsChangedHintActive;

        private IContainer components;
        /// <summary>
        /// The strip holds the three top-level items; the constructor removes one start button, so
        /// lookups only see the items that remain.
        /// </summary>
        private ToolStrip osciToolBar;
        private ToolStripButton tsStartRecording;
        private ToolStripButton tsStopRecording;
        /// <summary>
        /// The button's main part sends "StartConfiguredRecording", and its two menu items send
        /// their own option commands.
        /// </summary>
        private ToolStripSplitButton tsChargeAndStartRecording;
        private ToolStripMenuItem writeSettingsToDeviceToolStripMenuItem;
        private ToolStripMenuItem activateTriggerToolStripMenuItem1;

        #region Constructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="toolBase">The <see cref="ToolBase" />.</param>
        /// <exception cref="ArgumentNullException"><paramref name="toolBase" /> is <see langword="null" />.</exception>
        public SeparatedToolBarView( IToolBase toolBase )
        {
            // Null is rejected up front because the constructor reads the oscillograms, the device
            // facade and the frame adapter from it straight away.
            if ( toolBase == null )
            {
                throw new ArgumentNullException( "toolBase" );
            }
            
            InitializeComponent();

            ToolBase = toolBase;
            // _oscillograms is still null here, so the setter's unsubscribe step returns at once
            // and only the subscribe step takes effect.
            Oscillograms = toolBase.Oscillograms;

            // A chargeable facade keeps the split button, with its option menu, and drops the
            // plain start button; any other facade keeps the plain button instead, so exactly one
            // start item stays on the strip.
            if ( toolBase.DeviceFacade is IChargeableDeviceFacade )
            {
                osciToolBar.Items.Remove(tsStartRecording);
            }
            else
            {
                osciToolBar.Items.Remove( tsChargeAndStartRecording );
            }

            // With large icons preferred but no resource provider, the buttons keep the 32x32
            // images set in InitializeComponent.
            if ( ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsLargeIconSetPreferred )
            {
                var provider = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ResourceProvider;
                if ( provider != null )
                {
                    tsChargeAndStartRecording.Image = provider.StartImage32X32;
                    tsStartRecording.Image = provider.StartImage32X32;
                    tsStopRecording.Image = provider.StopImage;
                }
            }
            else
            {
                tsChargeAndStartRecording.Image = ViewResources.start_16x16;
                tsStartRecording.Image = ViewResources.start_16x16;
                tsStopRecording.Image = ViewResources.stop_16x16;
            }
        }

        #endregion

        #region IToolBarView Defaults

        /// <summary>
        /// Gets the ToolBase.
        /// </summary>
        /// <value>
        /// The ToolBase.
        /// </value>
        public IToolBase ToolBase { get; private set; }

        /// <summary>
        /// Gets or sets the presenter.
        /// </summary>
        /// <value>The presenter.</value>
        public IPresenter Presenter
        {
            get
            {
                return _presenter;
            }
            set
            {
                // The old presenter is cleaned up before the cast is checked, so a wrong-typed or
                // null value leaves the view with no presenter and throws.
                if ( _presenter != null )
                {
                    _presenter.Cleanup();
                }

                _presenter = value as IToolBarPresenter;
                if ( _presenter == null )
                {
                    throw new InvalidCastException( "Presenter instance is of wrong type." );
                }

                // Initialize receives this view, so the presenter can call back into the command
                // methods below.
                _presenter.Initialize( this );
            }
        }

        /// <summary>
        /// Returns if the ToolBarView should be in read only mode.
        /// </summary>
        /// <value><c>true</c> if view is read only; otherwise, <c>false</c>.</value>
        public bool IsReadOnly
        {
            get
            {
                // Read-only is the inverse of the control's Enabled flag, which also disables
                // every child item.
                return !this.Enabled;
            }
            set
            {
                this.Enabled = !value;
            }
        }

        private IToolBarPresenter ToolBarPresenter
        {
            get
            {
                // This is null when there is no owner view or its presenter is not an
                // IToolBarPresenter; clicks are then ignored.
                return ( OwnerView?.Presenter ) as IToolBarPresenter;
            }
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public void RefreshView()
        {
            // Commands are blocked when either the device adapter is read-only or the frame is in
            // view-only mode.
            var isControlled = ToolBase.DeviceFacade.DeviceAdapter.IsReadOnly;
            isControlled |= ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsViewOnlyModeActive;

            if ( isControlled || Oscillograms == null )
            {
                SetCommandEnabled( "StartRecording", false );
                SetCommandEnabled( "StartConfiguredRecording", false );
                SetCommandEnabled( "StartCharging", false );
                SetCommandEnabled( "StopRecording", false );

                // LoadOscillogram is only ever disabled here; if no item on this strip carries
                // that tag, the call has no effect.
                if ( isControlled )
                {
                    SetCommandEnabled( "LoadOscillogram", false );
                }
                return;
            }

            // Only an online oscillogram can be recorded, so any other selection, or none,
            // disables all four recording commands.
            IOnlineOscillogram selectedOscillogram = Oscillograms.SelectedOscillogram as IOnlineOscillogram;

            if ( selectedOscillogram == null )
            {
                SetCommandEnabled( "StartRecording", false );
                SetCommandEnabled( "StartConfiguredRecording", false );
                SetCommandEnabled( "StartCharging", false );
                SetCommandEnabled( "StopRecording", false );

                return;
            }

            // Start commands need at least one signal source and an idle device, and stop needs a
            // recording device. For example, a source count of 0 while recording disables all
            // three starts and enables stop.
            var isDeviceRecording = ToolBase.DeviceFacade.CheckIfDeviceIsRecording( OscilloscopeState );
            bool atLeastOneChannelHasSignalSources = selectedOscillogram.Channels.SignalSourcesCount > 0;

            SetCommandEnabled( "StartRecording", atLeastOneChannelHasSignalSources && !isDeviceRecording );
            SetCommandEnabled( "StartConfiguredRecording", atLeastOneChannelHasSignalSources && !isDeviceRecording );
            SetCommandEnabled( "StartCharging", atLeastOneChannelHasSignalSources && !isDeviceRecording );
            SetCommandEnabled( "StopRecording", isDeviceRecording );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Gets or sets the associated oscillogram list.
        /// </summary>
        /// <value>The oscillogram list.</value>
        public IOscillogramList Oscillograms
        {
            get
            {
                return _oscillograms;
            }
            set
            {
                // The handler is detached from the current list before the field changes and
                // attached to the new one afterwards; in the other order, the old oscillogram
                // would keep calling this view.
                UnregisterEvents();

                _oscillograms = value;

                RegisterEvents();
            }
        }

        /// <summary>
        /// Gets an entire item referenced by its name.
        /// </summary>
        /// <param name="name">The name of the item.</param>
        /// <returns>IToolStripItem object.</returns>
        private ToolStripItem GetItem( string name )
        {
            // The loop runs at most twice: once for the given name, and once more with
            // "StartChargingAndRecording" if the name was "StartRecording" and nothing matched.
            do
            {
                // Search toolbar buttons
                foreach ( object item in osciToolBar.Items )
                {
                    ToolStripItem toolStripItem = item as ToolStripItem;
                    if ( toolStripItem != null )
                    {
                        // name.Equals(object) matches only a string Tag with exactly the same
                        // characters (case-sensitive); a null name throws here.
                        if ( name.Equals( toolStripItem.Tag ) )
                        {
                            return toolStripItem;
                        }
                        else
                        {
                            // Möglicherweise Druckknopf mit Drop-Down-Liste, dann hier weitersuchen
                            ToolStripDropDownButton dropDownButton = item as ToolStripDropDownButton;
                            // This catches drop-down buttons; the split button is a different type
                            // and is searched in the next branch.
                            if ( dropDownButton != null )
                            {
                                foreach ( object ddItem in dropDownButton.DropDownItems )
                                {
                                    ToolStripMenuItem ddMenuItem = ddItem as ToolStripMenuItem;
                                    if ( ddMenuItem != null )
                                    {
                                        // Only ToolStripMenuItem children are compared; other
                                        // drop-down entries such as separators are skipped.
                                        if ( name.Equals( ddMenuItem.Tag ) )
                                        {
                                            return ddMenuItem;
                                        }
                                    }
                                }
                            }

                            // Möglicherweise geteilter Knopf mit Drop-Down-Liste, dann hier weitersuchen
                            ToolStripSplitButton splitButton = item as ToolStripSplitButton;
                            if ( splitButton != null )
                            {
                                foreach ( object ddItem in splitButton.DropDownItems )
                                {
                                    ToolStripMenuItem ddMenuItem = ddItem as ToolStripMenuItem;
                                    if ( ddMenuItem != null )
                                    {
                                        if ( name.Equals( ddMenuItem.Tag ) )
                                        {
                                            return ddMenuItem;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if ( name == "StartRecording" )
                {
                    name = "StartChargingAndRecording";
                    continue;
                }

                break;
            }
            while ( true );

            // Null means no item, top-level or in a drop-down, carries the tag; the callers treat
            // that as a no-op or as false.
            return null;
        }

        /// <summary>
        /// Unlike GetItem, this looks only at top-level ToolStripButton items, with no drop-down
        /// search and no fallback name, so it never returns the split button or its menu entries.
        /// </summary>
        private ToolStripButton GetButton( string name )
        {
            // Nur toolbar buttons suchen
            foreach ( object item in osciToolBar.Items )
            {
                ToolStripButton toolStripItem = item as ToolStripButton;
                if ( toolStripItem != null )
                {
                    if ( name.Equals( toolStripItem.Tag ) )
                    {
                        return toolStripItem;
                    }
                }
            }

            return null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets a ToolBarButton's enabled state.
        /// </summary>
        /// <param name="name">The name of the command.</param>
        /// <param name="enabled">if set to <c>true</c> [enable command].</param>
        public void SetCommandEnabled( string name, bool enabled )
        {
            // An unknown or removed command is silently ignored.
            var item = GetItem( name );
            if ( item != null )
            {
                item.Enabled = enabled;
            }
        }

        /// <summary>
        /// Gets a ToolBarButton's enabled state.
        /// </summary>
        /// <param name="name">The name of the command.</param>
        /// <returns>Returns if the command is enabled.</returns>
        public bool GetCommandEnabled( string name )
        {
            var item = GetItem( name );
            // This returns false both for a disabled item and for a tag that is not found.
            return ( item != null ) && item.Enabled;
        }

        /// <summary>
        /// Sets a ToolBarButton's check state.
        /// </summary>
        /// <param name="name">The name of the command.</param>
        /// <param name="isChecked">if set to <c>true</c> [enable command].</param>
        public void SetCommandChecked( string name, bool isChecked )
        {
            ToolStripItem item = GetItem( name );

            // Only plain buttons and menu items take a check state; the split button itself and
            // unknown names are left unchanged.
            ToolStripButton button = item as ToolStripButton;
            if ( button != null )
            {
                button.Checked = isChecked;
            }

            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if ( menuItem != null )
            {
                menuItem.Checked = isChecked;
            }
        }

        /// <summary>
        /// Gets a ToolBarButton's check state.
        /// </summary>
        /// <param name="name">The name of the command.</param>
        public bool GetCommandChecked( string name )
        {
            ToolStripItem item = GetItem( name );

            ToolStripButton button = item as ToolStripButton;
            if ( button != null )
            {
                return button.Checked;
            }

            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if ( menuItem != null )
            {
                return menuItem.Checked;
            }

            // The result is false when the item is not found or is neither a button nor a menu
            // item.
            return false;
        }

        /// <summary>
        /// Gets or sets the state of the oscilloscope.
        /// </summary>
        /// <value>The state.</value>
        public OscilloscopeStates OscilloscopeState
        {
            get
            {
                return _oscilloscopeState;
            }
            set
            {
                _oscilloscopeState = value;
                // Every assignment refreshes the command states, even when the value is unchanged.
                RefreshView();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Unregister for all registered events.
        /// </summary>
        private void UnregisterEvents()
        {
            if ( _oscillograms == null )
            {
                return;
            }

            // The subscription targets whichever online oscillogram the list returns at the moment
            // of the call.
            IOnlineOscillogram onlineOscillogram = _oscillograms.Find<IOnlineOscillogram>();

            if ( onlineOscillogram != null )
            {
                onlineOscillogram.PropertyChanged -= onlineOscillogram_PropertyChanged;
            }
        }

        /// <summary>
        /// Register for events.
        /// </summary>
        private void RegisterEvents()
        {
            if ( _oscillograms == null )
            {
                return;
            }

            IOnlineOscillogram onlineOscillogram = _oscillograms.Find<IOnlineOscillogram>();

            if ( onlineOscillogram != null )
            {
                onlineOscillogram.PropertyChanged += onlineOscillogram_PropertyChanged;
            }
        }

        /// <summary>
        /// Online Oscillogram has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void onlineOscillogram_PropertyChanged( object sender, PropertyChangedEventArgs e )
        {
            // Any property whose name starts with "Trigger" raises the hint; the switch below
            // covers the other settings names. Whether the hint actually shows depends on
            // IsUserHintReactive in the setter.
            if ( e.PropertyName.StartsWith( "Trigger" ) )
            {
                SettingsChangedHintActive = true;
            }

            switch ( e.PropertyName )
            {
                case "Channels":
                case "SampleRate":
                case "Delay":
                case "Trigger":
                case "TimeBase":
                    SettingsChangedHintActive = true;
                break;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [Hint active] is enabled.
        /// </summary>
        /// <value><c>true</c> if [Hint active]; otherwise, <c>false</c>.</value>
        public bool SettingsChangedHintActive
        {
            get
            {
                return _settingsChangedHintActive;
            }
            set
            {
                // While IsUserHintReactive is false, the stored value stays false, so a request
                // for true shows the plain icon and tooltip instead.
                _settingsChangedHintActive = value && IsUserHintReactive;

                if ( _settingsChangedHintActive )
                {
                    var provider = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ResourceProvider;
                    if ( provider != null )
                    {
                        // The marked icon comes from the frame's resource provider when there is
                        // one, and from ViewResources otherwise, in 32x32 or 16x16 according to
                        // the large-icon preference.
                        tsChargeAndStartRecording.Image = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsLargeIconSetPreferred ? provider.StartMarkedImage32X32 : provider.StartMarkedImage16X16;
                    }
                    else
                    {
                        tsChargeAndStartRecording.Image = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsLargeIconSetPreferred ? ViewResources.start_marked_32x32 : ViewResources.start_marked_16x16;
                    }
                    // The tooltip is the button text, a line break, then the SettingsChanged
                    // resource text; the else branch restores the text alone.
                    tsChargeAndStartRecording.ToolTipText = tsChargeAndStartRecording.Text + Environment.NewLine +
                                                            ViewResources.SettingsChanged;
                }
                else
                {
                    var provider = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().ResourceProvider;
                    if (provider != null)
                    {
                        tsChargeAndStartRecording.Image = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsLargeIconSetPreferred ? provider.StartImage32X32 : provider.StartImage16X16;
                    }
                    else
                    {
                        tsChargeAndStartRecording.Image = ToolBase.FrameAdapterFactory.CreateFrameEnvironmentAdapter().IsLargeIconSetPreferred ? ViewResources.start_32x32 : ViewResources.start_16x16;
                    }
                    tsChargeAndStartRecording.ToolTipText = tsChargeAndStartRecording.Text;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the hint is reactive.
        /// </summary>
        /// <value><c>true</c> if hint is reactive; otherwise, <c>false</c>.</value>
        public bool IsUserHintReactive { get; set; }

        /// <summary>
        /// The toolbar button click event handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event args.</param>
        private void ToolBarButton_Click( object sender, EventArgs e )
        {
            // Clicks go to the owner view's presenter, not to the one stored in _presenter.
            if ( ToolBarPresenter == null )
            {
                return;
            }

            // Every item, including the split button's main part and its menu items, carries its
            // command name as a string Tag; an item without one does nothing.
            var commandName = ( sender as ToolStripItem )?.Tag as string;
            if ( String.IsNullOrEmpty( commandName ) )
            {
                return;
            }

            // Focus moves to this control before the presenter runs the command.
            Focus();
            ToolBarPresenter.CommandClicked( commandName );
        }

        #endregion

        #region ISeparatedToolBarView Defaults

        public void AssignSeparatedToolBarView(ISeparatedToolBarView toolBarView)
        {
        }

        public void RemoveSeparatedToolBarView(ISeparatedToolBarView toolBarView)
        {
        }

        /// <summary>
        /// Gets or sets a ToolBarView which this SeparatedToolBarView refers to.
        /// </summary>
        /// <value>
        /// The current <see cref="IToolBarView"/>.
        /// </value>
        public IToolBarView OwnerView { get; set; }

        /// <summary>
        /// Cleans up the ToolBarView's unmanaged resources.
        /// </summary>
        [SuppressMessage("IDisposableAnalyzers.Correctness", "IDISP007:Don't dispose injected.", Justification = "This has to be done at this point.")]
        public void CleanUp()
        {
            // After this, ToolBase is null, so RefreshView, OscilloscopeState or
            // SettingsChangedHintActive would throw; nothing should call them after CleanUp.
            UnregisterEvents();
            OwnerView = null;
            ToolBase = null;

            if (_presenter == null)
            {
                return;
            }

            // Clearing the field after Cleanup stops a later Presenter assignment from cleaning
            // the same presenter up a second time.
            _presenter.Cleanup();
            _presenter = null;
        }

        #endregion

        #region Class Overrides

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on the disposing path.
            if ( disposing && this.components != null )
            {
                this.components.Dispose();
            }

            // The event handler is detached on both paths, so the online oscillogram drops its
            // reference to this control before the base disposal.
            UnregisterEvents();

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates and arranges the controls of the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( SeparatedToolBarView ) );
            this.osciToolBar = new ToolStrip();
            this.tsStartRecording = new ToolStripButton();
            this.tsChargeAndStartRecording = new ToolStripSplitButton();
            this.writeSettingsToDeviceToolStripMenuItem = new ToolStripMenuItem();
            this.activateTriggerToolStripMenuItem1 = new ToolStripMenuItem();
            this.tsStopRecording = new ToolStripButton();
            this.osciToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // osciToolBar
            // 
            resources.ApplyResources( this.osciToolBar, "osciToolBar" );
            this.osciToolBar.CanOverflow = false;
            this.osciToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.osciToolBar.Items.AddRange( new ToolStripItem[] { this.tsStartRecording, this.tsChargeAndStartRecording, this.tsStopRecording } );
            this.osciToolBar.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.osciToolBar.Name = "osciToolBar";
            this.osciToolBar.RenderMode = ToolStripRenderMode.System;
            // 
            // tsStartRecording
            // 
            this.tsStartRecording.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsStartRecording.Image = ViewResources.start_32x32;
            resources.ApplyResources( this.tsStartRecording, "tsStartRecording" );
            this.tsStartRecording.Name = "tsStartRecording";
            this.tsStartRecording.Tag = "StartRecording";
            this.tsStartRecording.Click += new EventHandler( this.ToolBarButton_Click );
            // 
            // tsChargeAndStartRecording
            // 
            this.tsChargeAndStartRecording.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsChargeAndStartRecording.DropDownItems.AddRange( new ToolStripItem[] { this.writeSettingsToDeviceToolStripMenuItem, this.activateTriggerToolStripMenuItem1 } );
            this.tsChargeAndStartRecording.Image = ViewResources.start_32x32;
            resources.ApplyResources( this.tsChargeAndStartRecording, "tsChargeAndStartRecording" );
            this.tsChargeAndStartRecording.Name = "tsChargeAndStartRecording";
            this.tsChargeAndStartRecording.Tag = "StartConfiguredRecording";
            this.tsChargeAndStartRecording.ButtonClick += new EventHandler( this.ToolBarButton_Click );
            // 
            // writeSettingsToDeviceToolStripMenuItem
            // 
            this.writeSettingsToDeviceToolStripMenuItem.Checked = true;
            this.writeSettingsToDeviceToolStripMenuItem.CheckState = CheckState.Checked;
            this.writeSettingsToDeviceToolStripMenuItem.Name = "writeSettingsToDeviceToolStripMenuItem";
            resources.ApplyResources( this.writeSettingsToDeviceToolStripMenuItem, "writeSettingsToDeviceToolStripMenuItem" );
            this.writeSettingsToDeviceToolStripMenuItem.Tag = "WriteSettingsToDeviceOption";
            this.writeSettingsToDeviceToolStripMenuItem.Click += new EventHandler( this.ToolBarButton_Click );
            // 
            // activateTriggerToolStripMenuItem1
            // 
            this.activateTriggerToolStripMenuItem1.Checked = true;
            this.activateTriggerToolStripMenuItem1.CheckState = CheckState.Checked;
            this.activateTriggerToolStripMenuItem1.Name = "activateTriggerToolStripMenuItem1";
            resources.ApplyResources( this.activateTriggerToolStripMenuItem1, "activateTriggerToolStripMenuItem1" );
            this.activateTriggerToolStripMenuItem1.Tag = "ActivateTriggerOption";
            this.activateTriggerToolStripMenuItem1.Click += new EventHandler( this.ToolBarButton_Click );
            // 
            // tsStopRecording
            // 
            this.tsStopRecording.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsStopRecording.Image = ViewResources.stop_32x32;
            resources.ApplyResources( this.tsStopRecording, "tsStopRecording" );
            this.tsStopRecording.Name = "tsStopRecording";
            this.tsStopRecording.Tag = "StopRecording";
            this.tsStopRecording.Click += new EventHandler( this.ToolBarButton_Click );
            // 
            // SeparatedToolBarView
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.osciToolBar );
            this.Name = "SeparatedToolBarView";
            this.osciToolBar.ResumeLayout( false );
            this.osciToolBar.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion
    }
}
