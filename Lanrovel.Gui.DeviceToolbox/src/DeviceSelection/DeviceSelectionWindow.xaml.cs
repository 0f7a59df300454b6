using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Lanrovel.Model.Device;
using Lanrovel.Model.ProjectManager;

namespace Lanrovel.Gui.DeviceToolbox.DeviceSelection
{
    /// <summary>
    /// This class realizes the code behind for the <see cref="DeviceSelectionWindow"/>. The class supplies
    /// the methods to control the <see cref="DeviceSelectionWindow"/>.
    /// </summary>
    public partial class DeviceSelectionWindow : Window
    {
        private readonly DeviceSelectionViewModel viewModel;

        /// <summary>
        /// Creates a new instance of the class <see cref="DeviceSelectionWindow"/>.
        /// </summary>
        /// <param name="onlineFolder">The online folder which content should be shown.</param>
        /// <param name="offlineFolder">The offline folder which content should be shown.</param>
        /// <param name="showCurrentDeviceName">
        /// Allows to display the current device name in the window title. Default is <see langword="false"/>
        /// </param>
        public DeviceSelectionWindow(IOnlineFolder onlineFolder, IOfflineFolder offlineFolder, bool showCurrentDeviceName = false)
        {
            InitializeComponent();

            viewModel = new DeviceSelectionViewModel(onlineFolder, offlineFolder, CloseWindow, showCurrentDeviceName);
            DataContext = viewModel;

            // Runs only after DataContext is set, because the row sizing reads HasOnlineElements
            // and HasOfflineElements from the view model.
            UpdateGridSizes();
        }

        /// <summary>
        /// Creates a new instance of the class <see cref="DeviceSelectionWindow"/>., allowing to disable elements.
        /// </summary>
        /// <param name="onlineFolder">The online folder which content should be shown.</param>
        /// <param name="offlineFolder">The offline folder which content should be shown.</param>
        /// <param name="disabledElements">A dictionary, mapping <see cref="IProjectElement"/>s to texts.
        /// Those elements will be disabled in the selection, the text will be shown as a tooltip explaining
        /// why this element is disabled.</param>
        /// <param name="hideDisabled">Indicates, if the disabled elements should be hidden completely.</param>
        /// <param name="showCurrentDeviceName">
        /// Allows to display the current device name in the window title. Default is <see langword="false"/>
        /// </param>
        public DeviceSelectionWindow(IOnlineFolder onlineFolder, IOfflineFolder offlineFolder, IDictionary<IProjectElement, string> disabledElements, bool hideDisabled, bool showCurrentDeviceName = false)
            : this(onlineFolder, offlineFolder, showCurrentDeviceName)
        {
            // The chained constructor has already built the view model and sized the grid rows
            // before the disabled elements are applied.
            viewModel.SetDisabledElements(disabledElements, hideDisabled);
        }

        /// <summary>
        /// The user selected/connected device.
        /// </summary>
        public IDevice SelectedDevice
        {
            get { return viewModel.SelectedDevice; }
        }

        /// <summary>
        /// Row indexes match the XAML: 1 holds the online tree, 2 is the 3-pixel splitter row and 3
        /// holds the offline tree. Reordering the XAML rows breaks this. An empty side collapses to
        /// zero height, and its 50 pixel minimum is dropped so it cannot keep space.
        /// </summary>
        private void UpdateGridSizes()
        {
            if (!viewModel.HasOnlineElements)
            {
                DeviceTreesGrid.RowDefinitions[1].Height = new System.Windows.GridLength(0);
                DeviceTreesGrid.RowDefinitions[1].MinHeight = 0;
            }
            else
            {
                DeviceTreesGrid.RowDefinitions[1].Height = new System.Windows.GridLength(1, GridUnitType.Star);
                DeviceTreesGrid.RowDefinitions[1].MinHeight = 50d;
            }

            if (!viewModel.HasOfflineElements)
            {
                DeviceTreesGrid.RowDefinitions[3].Height = new System.Windows.GridLength(0);
                DeviceTreesGrid.RowDefinitions[3].MinHeight = 0;
            }
            else
            {
                DeviceTreesGrid.RowDefinitions[3].Height = new System.Windows.GridLength(1, GridUnitType.Star);
                DeviceTreesGrid.RowDefinitions[3].MinHeight = 50d;
            }

            // The splitter row is kept only when both trees are visible. Otherwise it would leave
            // a 3-pixel gap.
            if (viewModel.HasOfflineElements && viewModel.HasOnlineElements)
            {
                DeviceTreesGrid.RowDefinitions[2].Height = new System.Windows.GridLength(3, GridUnitType.Pixel);
            }
            else
            {
                DeviceTreesGrid.RowDefinitions[2].Height = new System.Windows.GridLength(0);
            }
        }

        /// <summary>
        /// Passed to the view model, which calls it to confirm a selection, so ShowDialog returns
        /// true.
        /// </summary>
        private void CloseWindow()
        {
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// The bottom button dismisses the dialog without a selection, so ShowDialog returns false.
        /// </summary>
        private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
