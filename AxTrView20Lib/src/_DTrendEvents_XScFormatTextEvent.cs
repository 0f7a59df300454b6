/*
 * Holds the X scale number, the value being labelled and its text. A handler may replace
 * valueText, which the multicaster then returns by reference.
 */
using System;
namespace AxTrView20Lib
{
	
	public class _DTrendEvents_XScFormatTextEvent
	{
		
		public TrView20Lib.enumXScaleNumber xScaleNumber;
		public double scaleValue;
		public string valueText;
		
		public _DTrendEvents_XScFormatTextEvent(TrView20Lib.enumXScaleNumber xScaleNumber, System.Double scaleValue, System.String valueText)
		{
			this.xScaleNumber = xScaleNumber;
			this.scaleValue = scaleValue;
			this.valueText = valueText;
		}
	}
}
