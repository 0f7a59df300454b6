using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Oscilloscope2.Contracts;
using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;
using Lanrovel.Oscilloscope2.Contracts.Presenter;
using Lanrovel.Oscilloscope2.Contracts.View;

namespace Lanrovel.Oscilloscope2.Implementations.View.Views
{
    /// <summary>
    /// Lists the triggers the device offers by their display text; a double click commits.
    /// </summary>
    public class TriggerSelectionView : UserControl, ITriggerSelectionView
    {
        private readonly ListBox _triggerListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = nameof(ITrigger.DisplayText) };

        public TriggerSelectionView(IToolBase toolBase, IEnumerable<ITrigger> triggers)
        {
            ToolBase = toolBase;
            Triggers = (triggers ?? Enumerable.Empty<ITrigger>()).ToList();
            Width = 240;
            Height = 200;
            _triggerListBox.Items.AddRange(Triggers.Cast<object>().ToArray());
            _triggerListBox.DoubleClick += (sender, e) => ParentDialog?.Commit();
            Controls.Add(_triggerListBox);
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

        public void RefreshView()
        {
        }

        public void CleanUp()
        {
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
