namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// An <see cref="IScaledFunctionBlockVariableSignalSource"/> is an scaled variable to record on a function block.
	/// </summary>
	public interface IScaledFunctionBlockVariableSignalSource : IScaledVariableSignalSource
	{
		/// <summary>
		/// Gets the addressed name of the function block instance.
		/// </summary>
		string FunctionBlockInstanceName { get; set; }

		/// <summary>
		/// Gets the addressed name of the variable within the function block.
		/// </summary>
		string FunctionBlockVariableName { get; set; }

		/// <summary>
		/// Gets the addressed instance number of the function block, if the name is not given.
		/// </summary>
		int FunctionBlockInstanceNumber { get; set; }
	}
}
