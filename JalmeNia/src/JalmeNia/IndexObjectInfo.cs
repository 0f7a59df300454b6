namespace JalmeNia
{
	using System;
	using System.Collections;

	/// <summary>
	/// Collects every Index segment seen for one Index so that references to a SubIndex can be
	/// checked against it.
	/// </summary>
	public class IndexObjectInfo
	{
		public IndexObjectInfo()
		{
            this.NonZeroSubIndexSegments = new SortedList();
        }

		//Query Interface

		/// <summary>
		/// True if a segment with an explicit Index_SubIndex of 0 was encountered for the
		/// current Index.
		/// </summary>
		public bool HasSubIndexZeroSegment
		{
			get { return this.hasSubIndexZeroSegment; }
		}

		/// <summary>
		/// True if a segment without any explicit SubIndex reference was encountered for the
		/// current Index.
		/// </summary>
		public bool HasSingleSegment
		{
			get { return this.hasSingleSegment; }
		}

		/// <summary>
		/// Returns the Index-Segment with SubIndex == 0.
		/// Must only be called if HasSubIndexZero is true
		/// (unpredictable result otherwise!)
		/// </summary>
		public PDBSegment_Index SubIndexZeroSegment
		{
			get { return this.subIndexZeroSegment; }
		}

		/// <summary>
		/// Returns the single segment encountered for current index.
		/// Must only be called if HasSingleSegment is true 
		/// (unpredictable result otherwise!)
		/// </summary>
		public PDBSegment_Index SingleSegment
		{
			get { return this.singleSegment; }
		}
	
		/// <summary>
		/// Called for each Index segment to inform the instance about occurence
		/// of this Index.
		/// </summary>
		public void AddIndex(PDBSegment_Index newIndexSegment)
		{
			// Three cases: explicit SubIndex 0, explicit non-zero SubIndex, or no SubIndex at all.
			// A later segment of the first or last kind replaces the earlier one.
			if (newIndexSegment.DefinesSubIndex)
			{
				if (newIndexSegment.SubIndexAsDecimal == 0)
				{
					this.subIndexZeroSegment = newIndexSegment;
					this.hasSubIndexZeroSegment = true;
				}
				else
				{
					// SortedList.Add throws ArgumentException if the same non-zero SubIndex is
					// added twice for this Index.
					this.NonZeroSubIndexSegments.Add(newIndexSegment.SubIndexAsDecimal, newIndexSegment);
				}
			}
			else
			{
				this.singleSegment = newIndexSegment;
				this.hasSingleSegment = true;
			}
		}

		/// <summary>
		/// True if an Index_Segment with this SubIndex exists.
		/// 
		/// This function takes the special structure of SimpleVar, FIFO, FB and CoE Indices
		/// into account.
		/// </summary>
		public bool CoversSubIndex(int candidate)
		{
			bool coversSubIndex = false;

			// SubIndex 0 is covered either explicitly or by a single segment whose StructureType
			// is SimpleVar, compared without regard to case.
			if (candidate==0)
			{
				//Index_SubIndex = 0 is explicit -> true
				coversSubIndex = this.hasSubIndexZeroSegment;
				// If no Index_Subindex = 0 exists, need to check for SimpleVar:
				// In case of SimpleVar, Index_Array/StructureType = SimpleVar makes Index_SubIndex 1:1 = 0!!! (not clear but likely the intright behavior)
				if (this.hasSingleSegment 
					&& this.SingleSegment.GetOwnOrReferencedEntry("StructureType").AsString.ToUpper().Equals("SIMPLEVAR"))
				{
					coversSubIndex = true;
				}
			}
			else
			{
				//Index_SubIndex matches a segment from dictionary?-> true
				if (this.NonZeroSubIndexSegments.ContainsKey(candidate))
				{
					coversSubIndex = true;
				}
				else
				{
					//Array? -> true if entry in meta description encodes. Arraysize >= candidate<
					//Note: Simple Var structure can not be array! Therefore need not to check StructureType==SimpleVar!
					//
					if (this.hasSingleSegment && this.IsArray)
					{
						if (this.SingleSegment.HasOwnOrReferencedEntry("ArrayElementCount"))
						{
							// Throws FormatException if ArrayElementCount is not an integer. With
							// a count of 4, SubIndices 1 to 4 are covered; 0 and 5 are not.
							int arraySize = Convert.ToInt32(this.SingleSegment.GetOwnOrReferencedEntry("ArrayElementCount").AsString);
							if (1 <= candidate && candidate <= arraySize)
							{ 
								coversSubIndex = true;
							}
						}
					}
				}
			}
			
			return coversSubIndex;
		}

		//Member Data
		/// <summary>
		/// True if a segment with an explicit Index_SubIndex of 0 was encountered for the
		/// current Index.
		/// </summary>
		private bool hasSubIndexZeroSegment;

		/// <summary>
		/// True if a segment without any explicit SubIndex reference was encountered for the
		/// current Index.
		/// </summary>
		private bool hasSingleSegment;

		/// <summary>
		/// True if 'ArrayElementCount' is defined. This might mean, that the Index describes an
		/// Array (actual ArrayType can be found in the 'ObjectList').
		/// </summary>
		public bool IsArray;

		/// <summary>
		/// List of SubIndex - Index_Segment pairs with SubIndex != 0.
		/// Key is the numeric value of the Index_SubIndex entry/tag/keyword.
		/// </summary>
		public SortedList NonZeroSubIndexSegments;

		/// <summary>
		/// Reference to the Index_Segment with SubIndex 0 (if any).
		/// </summary>
		private PDBSegment_Index subIndexZeroSegment;

		/// <summary>
		/// Reference to the Index_Segment of the only Index occurence without any explicit SubIndex.
		/// </summary>
		private PDBSegment_Index singleSegment;
	}
}
