namespace JalmeNia
{
	/// <summary>
	/// The 'Module' block in the Drive segment of a module description: its Type ("AIF" or
	/// "FIF") and the Classes of slots it fits.
	/// </summary>
	public class PDBSegment_Module : PDBSegment_Dummy
	{
		public PDBSegment_Module(PDB enclosingPDB)
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = "Module";
		}

		public string Type
		{
			get { return HasEntry("Type") ? GetEntry("Type").AsString : null; }
		}
	}
}
