/*
 * Decides which logbook rows are shown: a row passes when its raw severity byte falls in an
 * enabled severity category and its layer matches the selected layer. The check-box properties all
 * edit one shared severity flag set, and ShowAll acts as a tri-state master box kept in step with
 * it. Every change calls the refresh action supplied by the owner so the view re-applies Filter.
 * UpdateLayers must run before any row can pass, because a null SelectedLayer rejects every row.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Engineering.WpfInfrastructure;

namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.ViewModel
{
	// Inside the namespace: the core's ControllerPlatform.Gui.Resources would be found first otherwise.
	using Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.Properties;

	public class LogbookFilter : BindableObject
	{
		private readonly System.Action refreshAction;

		private LogbookItemSeverity severityFilter;

		/// <summary>
		/// Raw severity bytes per category; a byte that appears in none of these lists counts as
		/// Unknown.
		/// </summary>
		private readonly Dictionary<LogbookItemSeverity, IEnumerable<byte>> severityValues = new Dictionary<LogbookItemSeverity, IEnumerable<byte>>
		{
			{LogbookItemSeverity.Information, new byte[] {11}},
			{LogbookItemSeverity.Warning, new byte[] {2, 13}},
			{LogbookItemSeverity.Trouble, new byte[] {15, 16}},
			{LogbookItemSeverity.Fault, new byte[] {1, 18, 19, 20, 21, 23}}
		};

		private LayerFilterItem selectedLayer;

		private readonly LayerFilterItem allLayers;

		/// <summary>
		/// Null means that some, but not all, severities are enabled.
		/// </summary>
		private bool? showAll = true;

		public ObservableCollection<LayerFilterItem> Layers { get; } = new ObservableCollection<LayerFilterItem>();

		public LogbookFilter(System.Action refreshAction)
		{
			this.refreshAction = refreshAction;
			severityFilter = LogbookItemSeverity.Information |
			                 LogbookItemSeverity.Warning |
			                 LogbookItemSeverity.Trouble |
			                 LogbookItemSeverity.Fault |
			                 LogbookItemSeverity.Unknown;
			allLayers = new LayerFilterItem(-1, Resources.FilterAll);
			ResetFilterCommand = new DelegateCommand(ResetFilter);
		}

		/// <summary>
		/// Objects that are not LogbookItemViewModel are always hidden.
		/// </summary>
		public bool Filter(object item)
		{
			if (item is LogbookItemViewModel viewModel)
			{
				if (!FilterSeverity(viewModel.Item))
				{
					return false;
				}

				if (!FilterLayer(viewModel.Item))
				{
					return false;
				}

				return true;
			}

			return false;
		}

		public bool? ShowAll
		{
			get => showAll;
			// Clicking the indeterminate state always selects all, whatever value arrives.
			// Otherwise, true enables all five categories and false or null clears them. All six
			// check-box properties are notified because each getter reads the shared flags.
			set
			{
				if (showAll == null)
				{
					showAll = true;
				}
				else
				{
					showAll = value == true;
				}

				if (showAll == true)
				{
					severityFilter = LogbookItemSeverity.Information |
					                 LogbookItemSeverity.Warning |
					                 LogbookItemSeverity.Trouble |
					                 LogbookItemSeverity.Fault |
					                 LogbookItemSeverity.Unknown;
				}
				else
				{
					severityFilter = LogbookItemSeverity.None;
				}

				OnPropertyChanged(nameof(ShowAll));
				OnPropertyChanged(nameof(ShowInformation));
				OnPropertyChanged(nameof(ShowWarning));
				OnPropertyChanged(nameof(ShowTrouble));
				OnPropertyChanged(nameof(ShowFault));
				OnPropertyChanged(nameof(ShowUnknown));

				refreshAction();
			}
		}

		public bool ShowInformation
		{
			get => severityFilter.HasFlag(LogbookItemSeverity.Information);
			set
			{
				SetSeverity(LogbookItemSeverity.Information, value);
				OnPropertyChanged(nameof(ShowInformation));
				// Recomputes the master box; clearing Warning from the full set, for example,
				// leaves it null.
				UpdateShowAll();
				refreshAction();
			}
		}

		public bool ShowWarning
		{
			get => severityFilter.HasFlag(LogbookItemSeverity.Warning);
			set
			{
				SetSeverity(LogbookItemSeverity.Warning, value);
				OnPropertyChanged(nameof(ShowWarning));
				UpdateShowAll();
				refreshAction();
			}
		}

		public bool ShowTrouble
		{
			get => severityFilter.HasFlag(LogbookItemSeverity.Trouble);
			set
			{
				SetSeverity(LogbookItemSeverity.Trouble, value);
				OnPropertyChanged(nameof(ShowTrouble));
				UpdateShowAll();
				refreshAction();
			}
		}

		public bool ShowFault
		{
			get => severityFilter.HasFlag(LogbookItemSeverity.Fault);
			set
			{
				SetSeverity(LogbookItemSeverity.Fault, value);
				OnPropertyChanged(nameof(ShowFault));
				UpdateShowAll();
				refreshAction();
			}
		}

		public bool ShowUnknown
		{
			get => severityFilter.HasFlag(LogbookItemSeverity.Unknown);
			set
			{
				SetSeverity(LogbookItemSeverity.Unknown, value);
				OnPropertyChanged(nameof(ShowUnknown));
				UpdateShowAll();
				refreshAction();
			}
		}

		public LayerFilterItem SelectedLayer
		{
			get => selectedLayer;
			set
			{
				selectedLayer = value;
				OnPropertyChanged(nameof(SelectedLayer));
				refreshAction();
			}
		}

		public System.Windows.Input.ICommand ResetFilterCommand { get; }

		/// <summary>
		/// The all-layers entry is always placed first, and selecting it resets the layer filter
		/// and triggers a refresh.
		/// </summary>
		internal void UpdateLayers(IEnumerable<LayerFilterItem> layers)
		{
			Layers.Clear();
			Layers.Add(allLayers);
			foreach (var item in layers)
			{
				Layers.Add(item);
			}
			SelectedLayer = allLayers;
		}

		private void SetSeverity(LogbookItemSeverity severity, bool value)
		{
			if (value)
			{
				severityFilter |= severity;
			}
			else
			{
				severityFilter = severityFilter & ~severity;
			}
		}

		/// <summary>
		/// Passes when the byte appears under an enabled category, for example 13 with Warning
		/// enabled. A known byte under a disabled category fails, because IsKnownSeverity then
		/// blocks the Unknown fallback. An unlisted byte such as 5 passes only when Unknown is
		/// enabled.
		/// </summary>
		private bool FilterSeverity(LogbookItem item)
		{
			if (item == null)
			{
				return false;
			}

			foreach (var values in severityValues)
			{
				if ((values.Key & severityFilter) != 0)
				{
					foreach (byte value in values.Value)
					{
						if (value == item.Severity)
						{
							return true;
						}
					}
				}
			}

			if (!IsKnownSeverity(item.Severity))
			{
				if (severityFilter.HasFlag(LogbookItemSeverity.Unknown))
				{
					return true;
				}
			}

			return false;
		}

		private bool FilterLayer(LogbookItem item)
		{
			if (item == null)
			{
				return false;
			}
            
			if (SelectedLayer == null)
			{
				return false;
			}

			// The all-layers entry carries -1, so any negative value turns layer filtering off.
			if (SelectedLayer.Value < 0)
			{
				return true;
			}

			return item.Layer == SelectedLayer.Value;
		}

		private bool IsKnownSeverity(byte severity)
		{
			foreach (var values in severityValues.Values)
			{
				if (values.Contains(severity))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Writes the field directly rather than through the ShowAll setter, which would overwrite
		/// the individual flags.
		/// </summary>
		private void UpdateShowAll()
		{
			if (severityFilter ==
			    (LogbookItemSeverity.Information |
			     LogbookItemSeverity.Warning |
			     LogbookItemSeverity.Trouble |
			     LogbookItemSeverity.Fault |
			     LogbookItemSeverity.Unknown))
			{
				showAll = true;
			}
			else if (severityFilter == LogbookItemSeverity.None)
			{
				showAll = false;
			}
			else
			{
				showAll = null;
			}

			OnPropertyChanged(nameof(ShowAll));
		}

		/// <summary>
		/// Restores all severities and the all-layers entry. Setting SelectedLayer already
		/// refreshes once, and the call at the end refreshes again after the flags are notified.
		/// </summary>
		private void ResetFilter()
		{
			severityFilter = LogbookItemSeverity.Information |
			                 LogbookItemSeverity.Warning |
			                 LogbookItemSeverity.Trouble |
			                 LogbookItemSeverity.Fault |
			                 LogbookItemSeverity.Unknown;
			showAll = true;
			SelectedLayer = allLayers;

			OnPropertyChanged(nameof(ShowAll));
			OnPropertyChanged(nameof(ShowInformation));
			OnPropertyChanged(nameof(ShowWarning));
			OnPropertyChanged(nameof(ShowTrouble));
			OnPropertyChanged(nameof(ShowFault));
			OnPropertyChanged(nameof(ShowUnknown));

			refreshAction();
		}
	}
}
