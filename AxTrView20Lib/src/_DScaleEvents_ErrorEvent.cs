using System;
namespace AxTrView20Lib
{

	/// <summary>
	/// description and cancelDisplay are handed back to the control after the handlers run.
	/// </summary>
	public class _DScaleEvents_ErrorEvent
	{

		public short number;
		public string description;
		public int scode;
		public string source;
		public string helpFile;
		public int helpContext;
		public bool cancelDisplay;

		public _DScaleEvents_ErrorEvent(System.Int16 number, System.String description, System.Int32 scode, System.String source, System.String helpFile, System.Int32 helpContext, System.Boolean cancelDisplay)
		{
			this.number = number;
			this.description = description;
			this.scode = scode;
			this.source = source;
			this.helpFile = helpFile;
			this.helpContext = helpContext;
			this.cancelDisplay = cancelDisplay;
		}
	}
}
