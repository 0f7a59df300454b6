/*
 * Names the 'Signal Types' segment; everything else comes from PDBSegment_Dummy.
 */
namespace JalmeNia
{
	public class FBBSegment_Signal_Types : PDBSegment_Dummy
	{			
		public FBBSegment_Signal_Types()
		{
			this.labelVar = "Signal Types";
		}
	}
}
