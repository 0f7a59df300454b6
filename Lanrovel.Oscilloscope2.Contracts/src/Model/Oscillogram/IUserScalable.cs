/*
 * Scaling with user-editable limits and unit, alongside default and original limit values and a
 * ResetScaling method.
 */
namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	public interface IUserScalable : IScaled
	{
		Data.INumber LowerLimit { get; set; }
		Data.INumber UpperLimit { get; set; }
		Data.INumber DefaultLowerLimit { get; set; }
		Data.INumber DefaultUpperLimit { get; set; }
		string DefaultUnit { get; set; }
		Data.INumber OriginalLowerLimit { get; set; }
		Data.INumber OriginalUpperLimit { get; set; }
		void ResetScaling();
	}
}
