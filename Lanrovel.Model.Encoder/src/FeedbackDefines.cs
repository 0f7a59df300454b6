/*
 * Holds string constants: item keys for rows of an encoder description, and encoder interface
 * names. Being const, their values are copied into the code that uses them at compile time.
 */
namespace Lanrovel.Model.Encoder
{
	public class FeedbackDefines
	{
		public class EncoderDescription
		{
			public const string ItemKeyEncoderInterface   = "Encoder Interface";
			public const string ItemKeyIncrementsPerRevolution = "Increments / revolution";
			public const string ItemKeyHiperfaceTypeId    = "Hiperface Type ID";
			public const string ItemKeyAbsoluteRevolutions = "Absolute revolutions";
			public const string ItemKeySupplyVoltage = "Supply voltage";
		}
	}

	public class EncoderInterface
	{
		public const string EnDat = "EnDat";
		public const string Hiperface = "Hiperface";
		public const string Htl = "HTL";
		public const string SinCos = "SinCos";
		public const string Ssi = "SSI";
		public const string Ttl = "TTL";
	}
}
