/*
 * Lets the user configure a math channel that either combines two source channels with an operator
 * or applies an FFT with a selectable window function. Assigning MathSignalSource copies its
 * channels, operator and window function into private fields whose setters rebuild the matching
 * combo boxes. The combo box handlers then write user choices straight into those fields,
 * bypassing the setters, and the chosen values are read back through the public getters. The
 * operator is shown both as a combo index and as the selected tab; RefreshOperator and the tab
 * handler call each other, and a guard flag stops the second pass. Channels whose math sources
 * lead back to the edited source are not offered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// Represents a view to configure a math channel
    /// </summary>
    public partial class MathChannelConfigurationView : UserControl, IMathChannelConfigurationView
    {
        /// <summary>
        /// Source being edited; the oscillogram of its ParentChannel supplies the candidate
        /// channels, and IsDependentFrom compares against it.
        /// </summary>
        private IMathSignalSource mathSignalSource;
        private IChannel channelA;
        private IChannel channelB;
        private MathOperator _operator;
        private WindowFunction windowFunction;
        /// <summary>
        /// Last combined operator, restored when the user switches from the FFT tab back to the
        /// combined tab.
        /// </summary>
        private MathOperator backupOperator;
        /// <summary>
        /// Reentrancy guard: selecting a tab inside RefreshOperator raises TabControl_Selected,
        /// which sets Operator and would call RefreshOperator again.
        /// </summary>
        private bool isRefreshingOperator;
        private bool isRefreshingWindowFunction;

        public MathChannelConfigurationView(IToolBase toolBase)
        {
            ToolBase = toolBase;
            InitializeComponent();
            // Prepares both channel boxes for ComboBoxColorItem entries; CleanUp later passes the
            // same two boxes to ComboBoxExtensions.CleanUp.
            ComboBoxExtensions.InitializeColorDisplay(ChannelAComboBox);
            ComboBoxExtensions.InitializeColorDisplay(ChannelBComboBox);
        }

        #region properties

        /// <summary>
        /// Gets the TOOL base object
        /// </summary>
        public IToolBase ToolBase { get; }

        /// <summary>
        /// Gets the <see cref="IPresenter"/> object for this view.
        /// </summary>
        public IPresenter Presenter { get; set; }

        /// <summary>
        /// Gets or sets the flag if the view is read-only or modifiable
        /// </summary>
        public bool IsReadOnly
        {
            // Read-only state is read from channel A's box alone; the setter toggles all four
            // combo boxes together.
            get => !ChannelAComboBox.Enabled;
            set
            {
                ChannelAComboBox.Enabled = !value;
                ChannelBComboBox.Enabled = !value;
                OperatorComboBox.Enabled = !value;
                WindowFunctionComboBox.Enabled = !value;
            }
        }

        /// <summary>
        /// Refreshes all view elements
        /// </summary>
        public void RefreshView()
        {
            // The channel refreshes dereference MathSignalSource.ParentChannel, so a source must
            // be assigned before this is called.
            RefreshChannelA();
            RefreshChannelB();
            RefreshOperator();
            RefreshWindowFunction();
        }

        /// <summary>
        /// Refreshes the channel-a view element
        /// </summary>
        private void RefreshChannelA()
        {
            // Rebuilt on each call because the candidate list depends on the current dependency
            // graph, not just on the selected channel.
            ChannelAComboBox.Items.Clear();
            ComboBoxColorItem<IChannel> selectedItem = null;

            foreach (IChannel channel in MathSignalSource.ParentChannel.ParentOscillogram.Channels)
            {
                if (channel.SignalSource == null)
                {
                    // channel cannot be used for math signal
                    continue;
                }
                // For example, any channel whose signal source is this very math source is skipped
                // here.
                if (IsDependentFrom(channel))
                {
                    // channel would create a loop
                    continue;
                }
                // Text reads "<number>: <source name>", e.g. channel 2 with a source named X gives
                // "2: X"; the colour comes from the channel's ARGB integer.
                ComboBoxColorItem<IChannel> item = new ComboBoxColorItem<IChannel>(channel, channel.Number + ": " + channel.SignalSource.Name, Color.FromArgb(channel.Color));
                // Reference comparison; a previously chosen channel that has been filtered out
                // leaves selectedItem null.
                if (channel == ChannelA)
                {
                    selectedItem = item;
                }
                ChannelAComboBox.Items.Add(item);
            }

            if (selectedItem != null)
            {
                ChannelAComboBox.SelectedItem = selectedItem;
                return;
            }
            // Selecting the first candidate raises SelectedIndexChanged, which overwrites channelA
            // with that channel; with no candidates nothing is selected and channelA keeps its
            // value.
            if (ChannelAComboBox.Items.Count > 0)
            {
                ChannelAComboBox.SelectedItem = ChannelAComboBox.Items[0];
            }
        }

        /// <summary>
        /// Refreshes the channel-b view element
        /// </summary>
        private void RefreshChannelB()
        {
            // Mirrors RefreshChannelA for the second operand, with the same filters.
            ChannelBComboBox.Items.Clear();
            ComboBoxColorItem<IChannel> selectedItem = null;

            foreach (IChannel channel in MathSignalSource.ParentChannel.ParentOscillogram.Channels)
            {
                if (channel.SignalSource == null)
                {
                    // channel cannot be used for math signal
                    continue;
                }
                if (IsDependentFrom(channel))
                {
                    // channel would create a loop
                    continue;
                }
                ComboBoxColorItem<IChannel> item = new ComboBoxColorItem<IChannel>(channel, channel.Number + ": " + channel.SignalSource.Name, Color.FromArgb(channel.Color));
                if (channel == ChannelB)
                {
                    selectedItem = item;
                }
                ChannelBComboBox.Items.Add(item);
            }

            if (selectedItem != null)
            {
                ChannelBComboBox.SelectedItem = selectedItem;
                return;
            }
            if (ChannelAComboBox.Items.Count > 0)
            {
                ChannelBComboBox.SelectedItem = ChannelBComboBox.Items[0];
            }
        }

        /// <summary>
        /// Refreshes the operator view element
        /// </summary>
        private void RefreshOperator()
        {
            if (isRefreshingOperator)
            {
                return;
            }
            isRefreshingOperator = true;
            try
            {
                // Maps MaxAB, MinAB, SumAB and DifferenceAB to combo indices 0 to 3 and shows the
                // combined tab; FFT only switches to the FFT tab and leaves the operator box as it
                // was. Any other value changes nothing.
                switch (Operator)
                {
                        case MathOperator.MaxAB:
                        OperatorComboBox.SelectedIndex = 0;
                        // If the tab changes, TabControl_Selected reassigns Operator, and the
                        // guard makes that inner refresh return at once. Trace: setting SumAB
                        // stores backup SumAB, selects index 2 and the combined tab, and the
                        // handler sets SumAB again.
                        TabControl.SelectedTab = combinedChannelsTabPage;
                        break;

                        case MathOperator.MinAB:
                        OperatorComboBox.SelectedIndex = 1;
                        TabControl.SelectedTab = combinedChannelsTabPage;
                        break;

                        case MathOperator.SumAB:
                        OperatorComboBox.SelectedIndex = 2;
                        TabControl.SelectedTab = combinedChannelsTabPage;
                        break;

                        case MathOperator.DifferenceAB:
                        OperatorComboBox.SelectedIndex = 3;
                        TabControl.SelectedTab = combinedChannelsTabPage;
                        break;

                        case MathOperator.FFT:
                        TabControl.SelectedTab = fftTabPage;
                        break;
                }
            }
            finally
            {
                // Cleared in finally so a throwing selection cannot leave the guard set and block
                // later refreshes.
                isRefreshingOperator = false;
            }
        }

        /// <summary>
        /// Refreshes the window function view element
        /// </summary>
        private void RefreshWindowFunction()
        {
            if (isRefreshingWindowFunction)
            {
                return;
            }
            isRefreshingWindowFunction = true;
            try
            {
                // Selects the item whose value equals the current window function; if none
                // matches, the previous selection stays. Selecting raises the combo handler, which
                // writes the same value back into the field.
                foreach (ComboBoxImageItem<WindowFunction> item in WindowFunctionComboBox.Items)
                {
                    if (item.Value == windowFunction)
                    {
                        WindowFunctionComboBox.SelectedItem = item;
                        // The return inside try still runs finally, so the guard flag is reset.
                        return;
                    }
                }
            }
            finally
            {
                isRefreshingWindowFunction = false;
            }
        }


        /// <summary>
        /// Gets or sets the <see cref="IViewContainerPopupDialog"/>
        /// </summary>
        public IViewContainerPopupDialog ParentDialog { get; set; }

        /// <summary>
        /// Gets the flag if the view element supports a reload
        /// </summary>
        public bool IsReloadable => false;

        /// <summary>
        /// Reloades the view element
        /// </summary>
        public void Reload() { /* not used */ }

        /// <summary>
        /// Sets the default focus to the first control of the view element
        /// </summary>
        public void SetDefaultFocus() { /* not implemented */ }

        /// <summary>
        /// Closes this or related view element.
        /// </summary>
        public void Close() { /* not implemented */ }

        #endregion

        public IMathSignalSource MathSignalSource
        {
            get => mathSignalSource;
            set
            {
                // Stored before the copies below, because the channel setters rebuild lists that
                // read MathSignalSource, and IsDependentFrom reads this field.
                mathSignalSource = value;
                // A null source only clears the field; the combo boxes keep their previous
                // contents.
                if (value != null)
                {
                    ChannelA = mathSignalSource.ChannelA;
                    ChannelB = mathSignalSource.ChannelB;
                    Operator = mathSignalSource.Operator;

                    // Adds one item per integer value from Rectangular through BlackmanHarris
                    // inclusive, named by the source.
                    for (WindowFunction function = WindowFunction.Rectangular; function <= WindowFunction.BlackmanHarris; function++)
                    {
                        WindowFunctionComboBox.Items.Add(new ComboBoxImageItem<WindowFunction>(function, MathSignalSource.GetWindowFunctionName(function)));
                    }
                    // Must follow the loop, since RefreshWindowFunction can only select an item
                    // that already exists.
                    WindowFunction = mathSignalSource.WindowFunction;
                }
            }
        }

        /// <summary>
        /// Only MathSignalSource assigns through this private setter; user choices go to the
        /// backing field, so picking an item does not rebuild the list.
        /// </summary>
        public IChannel ChannelA
        {
            get => channelA;
            private set
            {
                channelA = value;
                RefreshChannelA();
            }
        }

        public IChannel ChannelB
        {
            get => channelB;
            private set
            {
                channelB = value;
                RefreshChannelB();
            }
        }

        public MathOperator Operator
        {
            get => _operator;
            private set
            {
                _operator = value;
                // Keeps the backup in step with combined operators, so that selecting the combined
                // tab via RefreshOperator restores this operator instead of a stale one.
                if (value != MathOperator.FFT)
                {
                    backupOperator = value;
                }
                RefreshOperator();
            }
        }

        public WindowFunction WindowFunction
        {
            get => windowFunction;
            private set
            {
                windowFunction = value;
                RefreshWindowFunction();
            }
        }

        /// <summary>
        /// True when the channel's source is the edited math source, or is a math source whose
        /// channel A or B is dependent, followed recursively. Example: channel 3 combines channels
        /// 1 and 4, and channel 4's source is the edited one, so channel 3 is dependent; a non-math
        /// source ends the walk with false.
        /// </summary>
        private bool IsDependentFrom(IChannel channel)
        {
            if (channel == null)
            {
                return false;
            }
            IMathSignalSource mathSource = channel.SignalSource as IMathSignalSource;
            if (mathSource == mathSignalSource)
            {
                return true;
            }
            if (mathSource == null)
            {
                return false;
            }
            return IsDependentFrom(mathSource.ChannelA) || IsDependentFrom(mathSource.ChannelB);
        }

        /// <summary>
        /// Writes the field, not the property, so the list is not rebuilt; an empty selection sets
        /// the channel to null.
        /// </summary>
        private void ChannelAComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ChannelAComboBox.SelectedItem == null)
            {
                channelA = null;
                return;
            }
            channelA = ((ComboBoxColorItem<IChannel>) ChannelAComboBox.SelectedItem).Value;
        }

        private void ChannelBComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ChannelBComboBox.SelectedItem == null)
            {
                channelB = null;
                return;
            }
            channelB = ((ComboBoxColorItem<IChannel>) ChannelBComboBox.SelectedItem).Value;
        }

        /// <summary>
        /// Updates _operator directly, so backupOperator is not touched here; TabControl_Selected
        /// copies the current operator into it when switching to the FFT tab. Any index outside 0
        /// to 3, including -1, leaves the operator unchanged.
        /// </summary>
        private void OperatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (OperatorComboBox.SelectedIndex)
            {
            case 0:
                _operator = MathOperator.MaxAB;
                break;
                        
            case 1:
                _operator = MathOperator.MinAB;
                break;

            case 2:
                _operator = MathOperator.SumAB;
                break;

            case 3:
                _operator = MathOperator.DifferenceAB;
                break;
            }
        }

        /// <summary>
        /// Example: with SumAB active, choosing the FFT tab stores SumAB and sets FFT; returning to
        /// the combined tab sets SumAB again and selects index 2. A backup holding FFT falls back
        /// to MaxAB.
        /// </summary>
        private void TabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == combinedChannelsTabPage)
            {
                Operator = (backupOperator == MathOperator.FFT) ? MathOperator.MaxAB : backupOperator;
            }
            else
            {
                backupOperator = Operator;
                Operator = MathOperator.FFT;
            }
        }

        /// <summary>
        /// An empty selection falls back to Rectangular, the first value offered.
        /// </summary>
        private void WindowFunctionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (WindowFunctionComboBox.SelectedItem == null)
            {
                windowFunction = WindowFunction.Rectangular;
                return;
            }
            windowFunction = ((ComboBoxImageItem<WindowFunction>) WindowFunctionComboBox.SelectedItem).Value;
        }

        /// <summary>
        /// Only the two channel boxes set up in the constructor are passed on; the operator and
        /// window function boxes are not.
        /// </summary>
        public void CleanUp()
        {
            ComboBoxExtensions.CleanUp(ChannelAComboBox);
            ComboBoxExtensions.CleanUp(ChannelBComboBox);
        }

        /// <summary>
        /// Explicit interface members report the control's current size.
        /// </summary>
        int IPopupDialogView.Width => Width;

        int IPopupDialogView.Height => Height;
    }
}
