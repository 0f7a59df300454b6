/*
 * Holds the width factor passed with the InsufficientTextSpace callback. The multicaster reads
 * nothing back from it after the handlers run.
 */
using System;
namespace AxTrView20Lib
{
	
	public class _DTrendEvents_InsufficientTextSpaceEvent
	{
		
		public double newVerticalScaleWidthFactor;
		
		public _DTrendEvents_InsufficientTextSpaceEvent(System.Double newVerticalScaleWidthFactor)
		{
			this.newVerticalScaleWidthFactor = newVerticalScaleWidthFactor;
		}
	}
}
