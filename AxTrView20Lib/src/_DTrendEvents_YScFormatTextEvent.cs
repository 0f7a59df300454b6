/*
 * Holds the Y scale number, the value being labelled and its text. A handler may replace
 * valueText, which the multicaster then returns by reference.
 */
using System;
namespace AxTrView20Lib
{
	
	public class _DTrendEvents_YScFormatTextEvent
	{
		
		public TrView20Lib.enumYScaleNumber yScaleNumber;
		public double scaleValue;
		public string valueText;
		
		public _DTrendEvents_YScFormatTextEvent(TrView20Lib.enumYScaleNumber yScaleNumber, System.Double scaleValue, System.String valueText)
		{
			this.yScaleNumber = yScaleNumber;
			this.scaleValue = scaleValue;
			this.valueText = valueText;
		}
	}
}
