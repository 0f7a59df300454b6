namespace Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram
{
	/// <summary>
	/// The quality of a recorded value: 0 marks a value that was not recorded validly.
	/// </summary>
	public static class RecordedValueQuality
	{
		public const int Invalid = 0;
	}
}
