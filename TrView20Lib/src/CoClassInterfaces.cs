namespace TrView20Lib
{
	/// <summary>
	/// Event interface of the trend control as TrendClass and its event provider implement it;
	/// the events themselves reach .NET through the sink helpers, so it declares no members here.
	/// </summary>
	public interface _DTrendEvents_Event
	{
	}

	/// <summary>
	/// Event interface of the scale control as ScaleClass and _DScaleEvents_EventProvider
	/// implement it; the events reach .NET through the sink helpers.
	/// </summary>
	public interface _DScaleEvents_Event
	{
	}

	/// <summary>
	/// Coclass interface of the trend control: its dispatch interface and its events.
	/// </summary>
	public interface Trend : _DTrend, _DTrendEvents_Event
	{
	}

	/// <summary>
	/// Coclass interface of the scale control: its dispatch interface and its events.
	/// </summary>
	public interface Scale : _DScale, _DScaleEvents_Event
	{
	}
}
