using System;
using System.Collections.ObjectModel;
using Soltano.Driver.Contracts;

namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Result of a segment supported service evaluation
	/// </summary>
	public class EvaluateGetSuppSvcRespRes : DriverResult
	{
		public Collection<UInt32> SuppSvc { get; }

		public EvaluateGetSuppSvcRespRes(DriverError err)
			: base(err)
		{
		}

		/// <summary>
		/// The array is wrapped, not copied, so later changes to it show through SuppSvc. A null
		/// array throws here.
		/// </summary>
		public EvaluateGetSuppSvcRespRes(UInt32[] suppSvc)
		{
			SuppSvc = new Collection<UInt32>(suppSvc);
		}
	}
}
