using System.Collections.Generic;
using Soltano.Driver.Contracts;

namespace Soltano.Protocol.Gci
{
	/// <summary>
	/// Result of sorting a list of block parameters for reading into block and single access
	/// </summary>
	public class ParReadBlockSortRes : DriverResult
	{
		/// <summary>
		/// List of parameters to be accessed blockwise
		/// </summary>
		public IList<Parameter> BlockAccessParameters { get; }

		/// <summary>
		/// List of parameters to be accessed single
		/// </summary>
		public IList<Parameter> SingleAccessParameters { get; }

		public ParReadBlockSortRes()
		{
			BlockAccessParameters = new List<Parameter>();
			SingleAccessParameters = new List<Parameter>();
		}

		/// <summary>
		/// Returns the list count after adding, so the first parameter returns 1.
		/// </summary>
		public int AddBlockAccessParameter(Parameter parameter)
		{
			BlockAccessParameters.Add(parameter);
			return BlockAccessParameters.Count;
		}

		public int AddSingleAccessParameter(Parameter parameter)
		{
			SingleAccessParameters.Add(parameter);
			return SingleAccessParameters.Count;
		}
	}
}
