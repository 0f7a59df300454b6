/*
 * Resets a fault on the single selected online device, optionally limited to one axis. When the
 * selection becomes exactly one online device, AvailableAxes is rebuilt from that device's axis
 * count. Both flag properties are then re-announced, so the view can show either a plain button or
 * an axis menu. Execute turns the clicked control's text back into an axis index and reports a
 * failed reset in an error message box.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using Lanrovel.Engineering.WpfInfrastructure;
using Lanrovel.Model.Device;
using Lanrovel.Services.Device;
using Microsoft.Practices ;

namespace Lanrovel.EASYStarter.Commands
{
    public class ResetErrorCommand : CommandBase
    {
        public override string Text
        {
            get { return Properties.Resources.ResetFault; }
        }

        public override string Tooltip
        {
            get { return Properties.Resources.ResetFaultInDevice; }
        }

        /// <summary>
        /// Empty for single-axis devices; three Axis entries otherwise.
        /// </summary>
        public ObservableCollection<Axis> AvailableAxes { get; set; }

        [Unity.Dependency]
        public IResetError ResetErrorComponent { get; set; }

        public ResetErrorCommand()
        {
            AvailableAxes = new ObservableCollection<Axis>();
        }

        public override bool CanExecute(object parameter)
        {
            var result = false;
            // Needs exactly one selected online device; zero or several disable the command, and
            // view-only mode disables it in any case.
            if (!IsViewOnly && Navigator.SelectedOnlineDevices.Count == 1)
            {
                var device = Navigator.SelectedOnlineDevices.First();
                result = ResetErrorComponent.CanResetError(device);
            }
            return result;
        }

        public bool IsMultiAxesDevice
        {
            get { return AvailableAxes.Count > 1; }
        }

        public bool IsSingleAxisDevice
        {
            get { return !IsMultiAxesDevice; }
        }

        protected override void NavigatorOnSelectionChanged(object sender, EventArgs eventArgs)
        {
            if (!IsViewOnly)
            {
                // With zero or several devices selected, the list keeps the axes of the previously
                // selected device.
                if (Navigator.SelectedOnlineDevices.Count == 1)
                {
                    var device = Navigator.SelectedOnlineDevices.First();
                    InitializeAvailableAxes(device);
                }

                OnPropertyChanged("IsMultiAxesDevice");
                OnPropertyChanged("IsSingleAxisDevice");
            }
            base.NavigatorOnSelectionChanged(sender, eventArgs);
        }

        private void InitializeAvailableAxes(IDevice device)
        {
            var numberOfAxes = ResetErrorComponent.GetAxis(device);
            AvailableAxes.Clear();
            // An axis count of 0 or 1 leaves the list empty, so IsMultiAxesDevice reports false.
            if (numberOfAxes > 1)
            {
                AvailableAxes.Add(new Axis(this, Properties.Resources.BothAxes));
                AvailableAxes.Add(new Axis(this, Properties.Resources.AxisAOnly));
                AvailableAxes.Add(new Axis(this, Properties.Resources.AxisBOnly));
            }
        }

        public override void Execute(object parameter)
        {
            // First() throws when nothing is selected, so this relies on CanExecute having passed;
            // a non-string parameter makes the cast throw.
            var device = Navigator.SelectedOnlineDevices.First();
            var axis = GetAxis((string)parameter);
            if (!ResetErrorComponent.ResetError(device, axis))
            {
                MessageBox.Show(MainForm, Properties.Resources.ErrorOccursWhenResettingFaultAtTheDevice, Properties.Resources.Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps label text to an axis index. Null, the plain reset label, AxisA or BothAxes give 0;
        /// AxisAOnly gives 1; any other text, for example AxisBOnly, gives 2.
        /// </summary>
        private static int GetAxis(string clickedControlContent)
        {
            if (clickedControlContent == null ||
                IsResetFaultButtonClicked(clickedControlContent) ||
                    IsAxisAOrBothAxesMenuItemClicked(clickedControlContent))
                return 0;
            if (IsAxisAOnlyMenuItemClicked(clickedControlContent))
                return 1;
            return 2;
        }

        private static bool IsResetFaultButtonClicked(string clickedControlContent)
        {
            return clickedControlContent.Equals(Properties.Resources.ResetFault);
        }

        private static bool  IsAxisAOrBothAxesMenuItemClicked(string clickedControlContent)
        {
            return clickedControlContent.Equals(Properties.Resources.AxisA) ||
                    clickedControlContent.Equals(Properties.Resources.BothAxes);
        }

        private static  bool IsAxisAOnlyMenuItemClicked(string clickedControlContent)
        {
           return clickedControlContent.Equals(Properties.Resources.AxisAOnly);
        }
    }



    /// <summary>
    /// Menu entry for one axis choice. It stores only its label and owning command, and the axis
    /// index is derived later by GetAxis matching the label text.
    /// </summary>
    public class Axis : BindableObject
    {
        public ResetErrorCommand Command { get; set; }
        public string Text { get; set; }

        public Axis(ResetErrorCommand command, string text)
        {
            Command = command;
            Text = text;
        }
    }
}
