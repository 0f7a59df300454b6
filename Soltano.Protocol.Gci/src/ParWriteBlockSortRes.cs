using System.Collections.Generic;
using Soltano.Driver.Contracts;

namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Result of sorting a list of block parameters for writing into block and single access
	/// </summary>
	public class ParWriteBlockSortRes : DriverResult
	{
		/// <summary>
		/// Dictionary of parameters to be accessed blockwise
		/// </summary>
		public IDictionary<Parameter, object> BlockAccessParameters { get; }

		/// <summary>
		/// Dictionary of parameters to be accessed single
		/// </summary>
		public IDictionary<Parameter, object> SingleAccessParameters { get; }

		public ParWriteBlockSortRes()
		{
			BlockAccessParameters = new Dictionary<Parameter, object>();
			SingleAccessParameters = new Dictionary<Parameter, object>();
		}

		/// <summary>
		/// Dictionary.Add throws if the same parameter is added twice, so each parameter can hold
		/// only one write value.
		/// </summary>
		public int AddBlockAccessParameter(Parameter parameter, object value)
		{
			BlockAccessParameters.Add(parameter, value);
			return BlockAccessParameters.Count;
		}

		/// <summary>
		/// Same rule: a duplicate parameter throws instead of replacing the value.
		/// </summary>
		public int AddSingleAccessParameter(Parameter parameter, object value)
		{
			SingleAccessParameters.Add(parameter, value);
			return SingleAccessParameters.Count;
		}
	}
}
