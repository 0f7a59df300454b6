namespace JalmeNia
{
	/// <summary>
	/// The 'MonitorData' segment: the codes shown in monitor windows, 'MonitorPos n' segments.
	/// </summary>
	public class PDBSegment_MonitorData : PDBSegment_List
	{
		public PDBSegment_MonitorData(PDB enclosingPDB) : base(enclosingPDB, "MonitorData", "MonitorPos ")
		{
		}

		protected override PDBSegment CreateChild(string name)
		{
			return new PDBSegment_MonitorPos(enclosingPDBVar, name);
		}
	}
}
