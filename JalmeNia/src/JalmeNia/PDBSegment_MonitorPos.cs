namespace JalmeNia
{
	/// <summary>
	/// A 'MonitorPos n' segment in MonitorData: the code shown (ParDispPos, mostly a code number)
	/// and its SubCode, the optional Min and Max of the scale, the DisplayType (Meter, Bar,
	/// Histogramm, Standard) and the DisplayData (Average, Min, Max, Last).
	/// </summary>
	public class PDBSegment_MonitorPos : PDBSegment_Dummy
	{
		public PDBSegment_MonitorPos(PDB enclosingPDB, string position)
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = "MonitorPos " + position;
		}

		public PDBEntry Code { get { return GetEntry("ParDispPos"); } }
		public PDBEntry SubCode { get { return GetEntry("SubCode"); } }
		public PDBEntry Min { get { return GetEntry("Min"); } }
		public PDBEntry Max { get { return GetEntry("Max"); } }
		public PDBEntry DisplayType { get { return GetEntry("DisplayType"); } }
		public PDBEntry DisplayData { get { return GetEntry("DisplayData"); } }
	}
}
