/*
 * Extends DataGrid with two bindable properties: SelectedItemsList, refreshed from the grid's
 * SelectedItems on every selection change so a view model can bind the multi-selection, and
 * CanUpdateEventColumnWidth, whose change turns the sixth column's width into a star width.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.View
{
	public class LogbookDataGrid : DataGrid
	{
		public static readonly DependencyProperty SelectedItemsListProperty =
			DependencyProperty.Register("SelectedItemsList", typeof(IList), typeof(LogbookDataGrid), new PropertyMetadata(null));

		public static readonly DependencyProperty CanUpdateEventColumnWidthProperty =
			DependencyProperty.Register("CanUpdateEventColumnWidth", typeof(bool), typeof(LogbookDataGrid),
				new PropertyMetadata(CanUpdateEventColumnWidthPropertyChanged));

		public LogbookDataGrid()
		{
			SelectionChanged += CustomDataGrid_SelectionChanged;
		}

		private void CustomDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			SelectedItemsList = SelectedItems;
		}

		public IList SelectedItemsList
		{
			get { return (IList)GetValue(SelectedItemsListProperty); }
			set { SetValue(SelectedItemsListProperty, value); }
		}

		public bool CanUpdateEventColumnWidth
		{
			get { return (bool)GetValue(CanUpdateEventColumnWidthProperty); }
			set { SetValue(CanUpdateEventColumnWidthProperty, value); }
		}

		/// <summary>
		/// Any change triggers the update, and the new value is not read. Background priority lets
		/// pending layout run first so ActualWidth is current, and a width of, for example, 320
		/// pixels becomes 320*. Requires at least six columns.
		/// </summary>
		private static void CanUpdateEventColumnWidthPropertyChanged(DependencyObject d,
			DependencyPropertyChangedEventArgs e)
		{
			Dispatcher.CurrentDispatcher.Invoke(() =>
				{
					var dataGrid = (LogbookDataGrid)d;
					dataGrid.Columns[5].Width = new DataGridLength(dataGrid.Columns[5].ActualWidth, DataGridLengthUnitType.Star);
				},
				DispatcherPriority.Background);
		}
	}
}
