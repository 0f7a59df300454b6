/*
 * Holds the outcome of comparing two parsed structures, sorted into four buckets per kind of
 * element. ComparisonResult_Classification is the building block. Each result class bundles one or
 * more of them and folds their ContainsOnlyIdenticalElements flags into a single yes/no answer.
 * Every constructor creates all its lists up front, so callers can add to them without null
 * checks.
 */
using System.Collections;

namespace JalmeNia
{
	/// <summary>
	/// Summary description for PDBComparisonClasses.
	/// </summary>
	
	public class ComparisonResult_Classification
	{
		/// <summary>
		/// Each bucket is a SortedList, so enumerating it yields keys in sorted order regardless of
		/// insertion order.
		/// </summary>
		public SortedList Additional;
		public SortedList Missed;
		public SortedList Identical;
		public SortedList Different;

		public ComparisonResult_Classification()
		{
            Additional = new SortedList();
			Missed = new SortedList();
			Identical = new SortedList();
			Different = new SortedList();
		}

		/// <summary>
		/// True only when Additional, Missed and Different are all empty. Identical is not
		/// consulted, so a classification with no entries at all also counts as identical.
		/// </summary>
		public bool ContainsOnlyIdenticalElements
		{
			get
			{
				if (this.Additional.Count == 0 && this.Missed.Count == 0 && this.Different.Count == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
	}


	public class ComparisonResult_PDBParameter
	{

		public ComparisonResult_Classification ComparedBitTxts;
		public ComparisonResult_Classification ComparedSelTxts;
		public ComparisonResult_Classification ComparedTxts;
		public ComparisonResult_Classification ComparedVals;

		public ComparisonResult_PDBParameter()
		{
            ComparedBitTxts = new ComparisonResult_Classification();
			ComparedSelTxts = new ComparisonResult_Classification();
			ComparedTxts = new ComparisonResult_Classification();
			ComparedVals = new ComparisonResult_Classification();
		}

		/// <summary>
		/// All four classifications must pass; a single entry in any non-identical bucket of any of
		/// them makes this false.
		/// </summary>
		public bool ParameterSpecificEntriesAreIdentical
		{
			get
			{
				if
					(
					this.ComparedBitTxts.ContainsOnlyIdenticalElements &&
					this.ComparedSelTxts.ContainsOnlyIdenticalElements &&
					this.ComparedTxts.ContainsOnlyIdenticalElements    &&
					this.ComparedVals.ContainsOnlyIdenticalElements
					)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
	}

	public class ComparisonResult_Segment
	{
		public ComparisonResult_Classification ComparedEntries;
		public ComparisonResult_Classification ComparedChildSegments;
		public ComparisonResult_Classification ComparedConditionedChildSegments;

		/// <summary>
		/// Starts true and is read by callers such as FBB.CreatePDBTreeNode. It is independent of
		/// IdenticalCommonElements, which only inspects the three classifications.
		/// </summary>
		public bool Equivalent;
		

		public ComparisonResult_Segment()
		{
            ComparedEntries = new ComparisonResult_Classification();
			ComparedChildSegments = new ComparisonResult_Classification();
			ComparedConditionedChildSegments = new ComparisonResult_Classification();

			Equivalent = true;
		}
		
		public bool IdenticalCommonElements
		{
			get
			{
				if
					(
						this.ComparedEntries.ContainsOnlyIdenticalElements &&
						this.ComparedChildSegments.ContainsOnlyIdenticalElements &&
						this.ComparedConditionedChildSegments.ContainsOnlyIdenticalElements
					)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}


	}


	public class ComparisonResult_TxtGroup 
	{
		public ComparisonResult_Classification ComparedSelTxts;

		public ComparisonResult_TxtGroup()
		{
            ComparedSelTxts = new ComparisonResult_Classification();
		}

		/// <summary>
		/// Same answer as ComparedSelTxts.ContainsOnlyIdenticalElements.
		/// </summary>
		public bool TxtGroupSpecificEntriesAreIdentical
		{
			get
			{
				if (this.ComparedSelTxts.ContainsOnlyIdenticalElements)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
	}

}
