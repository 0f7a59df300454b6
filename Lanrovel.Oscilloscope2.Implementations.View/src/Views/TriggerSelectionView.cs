using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// Lists the triggers the device offers by their display text; a double click commits. A trigger
    /// on a value takes the channel chosen below the list (a channel trigger that channel, a signal
    /// source trigger its signal source) and, without a value yet, the value 0 of its number set.
    /// </summary>
    public class TriggerSelectionView : UserControl, ITriggerSelectionView
    {
        private readonly ListBox _triggerListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = nameof(ITrigger.DisplayText) };

        private readonly ComboBox _channelComboBox = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };

        public TriggerSelectionView(IToolBase toolBase, IEnumerable<ITrigger> triggers)
        {
            ToolBase = toolBase;
            Triggers = (triggers ?? Enumerable.Empty<ITrigger>()).ToList();
            Width = 240;
            Height = 200;
            _triggerListBox.Items.AddRange(Triggers.Cast<object>().ToArray());
            _triggerListBox.DoubleClick += (sender, e) => ParentDialog?.Commit();
            Controls.Add(_triggerListBox);
            var channels = toolBase?.Oscillograms.SelectedOscillogram?.Channels.Where(channel => channel.SignalSource != null) ?? Enumerable.Empty<IChannel>();
            _channelComboBox.Items.AddRange(channels.Select(channel => new ComboBoxColorItem<IChannel>(channel, channel.Number + ": " + channel.SignalSource.Name, Color.FromArgb(channel.Color))).ToArray<object>());
            ComboBoxExtensions.InitializeColorDisplay(_channelComboBox);
            _channelComboBox.SelectedIndexChanged += (sender, e) => TakeChannel();
            _triggerListBox.SelectedIndexChanged += (sender, e) => ShowChannel();
            Controls.Add(_channelComboBox);
        }

        public IToolBase ToolBase { get; }

        public IPresenter Presenter { get; set; }

        public bool IsReadOnly { get; set; }

        public IViewContainerPopupDialog ParentDialog { get; set; }

        public bool IsReloadable
        {
            get { return false; }
        }

        public IEnumerable<ITrigger> Triggers { get; }

        /// <summary>
        /// The trigger chosen; a trigger of the same kind as the one set is preselected.
        /// </summary>
        public ITrigger SelectedTrigger
        {
            get { return _triggerListBox.SelectedItem as ITrigger; }
            set { _triggerListBox.SelectedItem = Triggers.FirstOrDefault(trigger => trigger == value) ?? Triggers.FirstOrDefault(trigger => value != null && trigger.GetType() == value.GetType()); }
        }

        /// <summary>
        /// Shows the channel of the trigger selected (a signal source trigger's: the channel recording its source; none
        /// for a source no channel records), the first for a trigger without one, which takes it; the box is enabled
        /// for a trigger on a value alone.
        /// </summary>
        private void ShowChannel()
        {
            var trigger = SelectedTrigger;
            var signalSource = (trigger as IChannelTrigger)?.TriggerChannel?.SignalSource ?? (trigger as ISignalSourceTrigger)?.SignalSource;
            _channelComboBox.Enabled = trigger is ITriggerWithValue;
            _channelComboBox.SelectedItem = _channelComboBox.Items.Cast<ComboBoxColorItem<IChannel>>().FirstOrDefault(item => item.Value.SignalSource == signalSource) ?? (signalSource == null ? _channelComboBox.Items.Cast<object>().FirstOrDefault() : null);
            TakeChannel();
        }

        private void TakeChannel()
        {
            var channel = (_channelComboBox.SelectedItem as ComboBoxColorItem<IChannel>)?.Value;
            if (!(SelectedTrigger is ITriggerWithValue trigger) || channel == null)
            {
                return;
            }

            if (trigger is IChannelTrigger channelTrigger)
            {
                channelTrigger.TriggerChannel = channel;
            }

            if (trigger is ISignalSourceTrigger signalSourceTrigger)
            {
                signalSourceTrigger.SignalSource = channel.SignalSource;
            }

            trigger.TriggerValue = trigger.TriggerValue ?? channel.SignalSource.NumberSet.CreateNumber(0);
        }

        public void RefreshView()
        {
        }

        public void CleanUp()
        {
            ComboBoxExtensions.CleanUp(_channelComboBox);
        }

        public void Reload()
        {
        }

        public void SetDefaultFocus()
        {
            _triggerListBox.Focus();
        }

        public void Close()
        {
        }
    }
}
