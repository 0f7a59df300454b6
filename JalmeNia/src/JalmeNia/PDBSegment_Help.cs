/*
 * Reads the 'Help' segment of a PDB, storing each help file name under its number so that
 * GetHelpEntry can look it up.
 */
namespace JalmeNia
{
	/// <summary>
	/// The 'Help' segment: lines "File=n;name" give the help files by their number.
	/// </summary>
	public class PDBSegment_Help : PDBSegment
	{
		public PDBSegment_Help(PDB enclosingPDB)
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = "Help";
		}

		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			PDBAssignment assignment = new PDBAssignment(line);
			// A right side that is not a number-string pair aborts reading, with the scanner's
			// current line number in the message.
			if (!PDB.IsPDBNumberStringPair(assignment.RightSide))
			{
				throw new System.ApplicationException("Unexpected line '" + line + "' in PDB line " + pdbLineScannerVar.CurrentLineNumber);
			}
			PDBNumberStringPair file = new PDBNumberStringPair(assignment.RightSide);
			targetSegment.AddEntry(file.Number, new PDBEntry(file.String.Trim()));
		}

		public PDBEntry GetHelpEntry(int number)
		{
			return GetEntry(number);
		}
	}
}
