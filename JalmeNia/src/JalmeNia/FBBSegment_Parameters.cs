/*
 * Reads the body of an FBB's 'Parameters' segment, turning each line into a pair-of-numbers entry
 * and appending it in order. Its opening and closing braces are logged as infos with their line
 * numbers, and no child segment of any kind is allowed inside it.
 */
namespace JalmeNia
{
	using System;
	using System.Windows.Forms;

	public class FBBSegment_Parameters : FBBSegment
	{		
		public FBBSegment_Parameters(FBB enclosingFBB)
		{
			this.enclosingFBB = enclosingFBB;
			this.enclosingPDBVar = this.enclosingFBB.EnclosingPDB;
			this.labelVar = "Parameters";
		}

		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			// Lines may only be stored in this segment itself; any other target segment is
			// refused.
			if (!targetSegment.Equals(this))
			{
				throw new ApplicationException("Can not read conditioned elements within 'Parameters' segment!");
			}

			try
			{
				PDBPairOfNumbers newEntry = new PDBPairOfNumbers(line);
				// Keys count up from the current entry count, so the first line gets key 1, the
				// second key 2.
				targetSegment.AddEntry(targetSegment.EntryCount+1, newEntry);
			}
			catch(Exception exception)
			{
				throw new ApplicationException("Could not decode expected Reference to Code and Subcode in line " + this.pdbLineScannerVar.CurrentLineNumber, exception);
			}
		}

		protected override void LogStartOfSegment()
		{
			this.enclosingFBB.logWriter.Log((int)LogWriter.Level.Info, numberOfLineWithOpeningBraceVar, "Parameters : { ");
		}

		protected override void LogEndOfSegment()
		{
			this.enclosingFBB.logWriter.Log((int)LogWriter.Level.Info, numberOfLineWithClosingBraceVar, "} Parameters");
		}

		protected override bool IsAllowedChildSegmentType(PDBSegment candidate)
		{
			return false;
		}
	}
}
