namespace JalmeNia
{
	/// <summary>
	/// A segment representing an 'ADD' section
	/// </summary>
	public class PDBSegment_Add : PDBSegment_Dummy
	{
		/// <summary>
		/// Sets the owning PDB, which reading, validation and logging require to be present.
		/// </summary>
		public PDBSegment_Add(PDB enclosingPDB):base()
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = "Add";
		}
	}
}
