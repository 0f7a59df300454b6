using System;

namespace JalmeNia
{
	/// <summary>
	/// One value of a segment, kept as the text it was read from.
	/// </summary>
	public class PDBEntry
	{
		protected string asStringVar;

		public PDBEntry()
		{
			asStringVar = "";
		}

		public PDBEntry(string asString)
		{
			asStringVar = asString;
		}

		public virtual bool IsIdenticalWith(PDBEntry toCompare)
		{
			return AsString.Equals(toCompare.AsString);
		}

		public string AsString
		{
			get { return asStringVar; }
		}

		public virtual string DisplayText
		{
			get { return asStringVar; }
		}
	}

	/// <summary>
	/// Two numbers such as a code and subcode: "#12/0" or "12/0".
	/// </summary>
	public class PDBPairOfNumbers : PDBEntry
	{
		public readonly int FirstNumber;
		public readonly int SecondNumber;

		public PDBPairOfNumbers(string text) : base(text.Trim())
		{
			string[] parts = asStringVar.TrimStart('#').Split('/');
			if (parts.Length != 2)
			{
				throw new ApplicationException("'" + text + "' is not a pair of numbers");
			}
			FirstNumber = Convert.ToInt32(parts[0].Trim());
			SecondNumber = Convert.ToInt32(parts[1].Trim());
		}
	}

	/// <summary>
	/// A hexadecimal index and a number, such as an index and subindex: "0x5FFF/3".
	/// </summary>
	public class PDBHexStringNumberPair : PDBEntry
	{
		public readonly string HexString;
		public readonly int DecimalValueOfHexString;
		public readonly int Number;

		public PDBHexStringNumberPair(string text) : base(text.Trim())
		{
			string[] parts = asStringVar.Split('/');
			HexString = parts[0].Trim().Substring(2);
			DecimalValueOfHexString = Convert.ToInt32(HexString, 16);
			Number = Convert.ToInt32(parts[1].Trim());
		}
	}

	/// <summary>
	/// A number and a text separated by the first ';', as in "SelTxt=3;Stop".
	/// </summary>
	public class PDBNumberStringPair : PDBEntry
	{
		public readonly int Number;
		public readonly string String;

		public PDBNumberStringPair(string text) : base(text)
		{
			int separator = text.IndexOf(';');
			Number = Convert.ToInt32(text.Substring(0, separator).Trim());
			String = text.Substring(separator + 1);
		}
	}

	/// <summary>
	/// A software identification of the drive, "ControlUnit.MemoryType.Main.Sub.Variant" as in
	/// "93CAI.E.12.01.00".
	/// </summary>
	public class PDBSoftwareId : PDBEntry
	{
		public readonly string ControlUnit;
		public readonly string MemoryType;
		public readonly string SWRevisionMain;
		public readonly string SWRevisionSub;
		public readonly string DeviceVariant;

		public PDBSoftwareId(string text) : base(text.Trim().Trim('"'))
		{
			string[] parts = asStringVar.Split('.');
			if (parts.Length != 5)
			{
				throw new ApplicationException("'" + text + "' is no software id of the form ControlUnit.MemoryType.Main.Sub.Variant");
			}
			ControlUnit = parts[0];
			MemoryType = parts[1];
			SWRevisionMain = parts[2];
			SWRevisionSub = parts[3];
			DeviceVariant = parts[4];
		}
	}

	/// <summary>
	/// A line "Left = Right", split at the first '='; both sides are trimmed.
	/// </summary>
	public class PDBAssignment
	{
		public readonly string LeftSide;
		public readonly string RightSide;

		public PDBAssignment(string line)
		{
			int equalSign = line.IndexOf('=');
			if (equalSign < 1)
			{
				throw new ApplicationException("'" + line + "' is no assignment");
			}
			LeftSide = line.Substring(0, equalSign).Trim();
			RightSide = line.Substring(equalSign + 1).Trim();
		}
	}
}
