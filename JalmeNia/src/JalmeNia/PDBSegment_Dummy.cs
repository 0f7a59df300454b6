namespace JalmeNia
{
	/// <summary>
	/// A segment without parsing of its own: "Key=Value" lines become entries under their key,
	/// any other line is kept as an entry under its running number.
	/// </summary>
	public class PDBSegment_Dummy : PDBSegment
	{
		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			if (line.IndexOf('=') > 0)
			{
				PDBAssignment assignment = new PDBAssignment(line);
				targetSegment.AddEntry(assignment.LeftSide, new PDBEntry(assignment.RightSide));
			}
			else
			{
				targetSegment.AddEntry((targetSegment.EntryCount + 1).ToString(), new PDBEntry(line));
			}
		}
	}

	/// <summary>
	/// The 'Header' segment: Id, Name and LanguageId of the description.
	/// </summary>
	public class PDBSegment_Header : PDBSegment_Dummy
	{
		public PDBSegment_Header(PDB enclosingPDB)
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = "Header";
		}

		public PDBEntry Id { get { return GetEntry("Id"); } }
		public PDBEntry Name { get { return GetEntry("Name"); } }
		public PDBEntry LanguageId { get { return GetEntry("LanguageId"); } }
		public PDBEntry Order { get { return GetEntry("Order"); } }
		public PDBEntry Classification { get { return GetEntry("Classification"); } }
		public PDBEntry DeviceType { get { return GetEntry("DeviceType"); } }
	}

	/// <summary>
	/// The 'Drive' segment: name, software ids SWID_A to SWID_F (SWID_B and SWID_F parsed into
	/// their parts, SWID_E the project name), a 'Module' block (of a module description) and
	/// further entries.
	/// </summary>
	public class PDBSegment_Drive : PDBSegment_Dummy
	{
		public PDBSegment_Drive(PDB enclosingPDB)
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = "Drive";
		}

		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			if (line.StartsWith("SWID_B") || line.StartsWith("SWID_F"))
			{
				PDBAssignment assignment = new PDBAssignment(line);
				targetSegment.AddEntry(assignment.LeftSide, new PDBSoftwareId(assignment.RightSide));
			}
			else if (line.Equals("Module"))
			{
				PDBSegment_Module module = new PDBSegment_Module(enclosingPDBVar);
				module.ReadFrom(pdbLineScannerVar);
				targetSegment.AddChildSegment(line, module);
			}
			else
			{
				base.ReadSubLines(line, targetSegment);
			}
		}

		public PDBEntry Name { get { return GetEntry("Name"); } }
		public PDBSoftwareId SWIdB { get { return GetEntry("SWID_B") as PDBSoftwareId; } }
		public PDBSoftwareId SWIdF { get { return GetEntry("SWID_F") as PDBSoftwareId; } }
		public PDBEntry SubClass { get { return GetEntry("SubClass"); } }
		public PDBEntry VersionValidity { get { return GetEntry("VersionValidity"); } }
		public PDBSegment_Module Module { get { return GetChildSegment("Module") as PDBSegment_Module; } }

		public string SWIdE
		{
			get { return HasEntry("SWID_E") ? GetEntry("SWID_E").AsString : null; }
		}
	}

	/// <summary>
	/// The 'Dll' segment: lines "Lib=Id;File" give the library files by their number.
	/// </summary>
	public class PDBSegment_Dll : PDBSegment
	{
		public PDBSegment_Dll(PDB enclosingPDB)
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = "Dll";
		}

		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			PDBAssignment assignment = new PDBAssignment(line);
			if (!assignment.LeftSide.Equals("Lib") || !PDB.IsPDBNumberStringPair(assignment.RightSide))
			{
				throw new System.ApplicationException("Unexpected line '" + line + "' in PDB line " + pdbLineScannerVar.CurrentLineNumber);
			}
			PDBNumberStringPair library = new PDBNumberStringPair(assignment.RightSide);
			targetSegment.AddEntry(library.Number, new PDBEntry(library.String.Trim()));
		}
	}
}
