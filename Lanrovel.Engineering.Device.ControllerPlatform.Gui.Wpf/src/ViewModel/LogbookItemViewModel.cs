/*
 * Turns one raw logbook entry into display strings once, at construction, using the parser, and
 * the row does not change afterwards. The raw Item stays available for filtering by severity and
 * layer and for the help topic lookup.
 */
using Lanrovel.Engineering.Device.ControllerPlatform.LogbookReader;
using Lanrovel.Engineering.WpfInfrastructure;

namespace Lanrovel.Engineering.Device.ControllerPlatform.Gui.Wpf.ViewModel
{
	public class LogbookItemViewModel : BindableObject
	{
		public LogbookItemViewModel(LogbookItem item, LogbookItemParser logbookItemParser)
		{
			Item = item;

			EntryNumber = item.EntryNumber;
			Time = logbookItemParser.GetTime(item);
			Counter = logbookItemParser.GetCounter(item);
			Severity = logbookItemParser.GetSeverityText(item.Severity);
			EventId = logbookItemParser.GetEventId(item);
			EventText = logbookItemParser.GetEventText(item);
			Layer = logbookItemParser.GetLayerText(System.Convert.ToInt32(item.Layer));
		}

		public LogbookItem Item { get; }

		public uint EntryNumber { get; }

		public string Time { get; }

		public string Counter { get; }

		public string Severity { get; }

		public string EventId { get; }

		public string EventText { get; }

		public string Layer { get; }
	}
}
