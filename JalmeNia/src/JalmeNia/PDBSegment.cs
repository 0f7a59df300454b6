using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace JalmeNia
{
	/// <summary>
	/// Base class for all PDB segments with the exception of 'PDB'
	/// All properties and methods are virtual; overwriting can be done in any depth
	/// </summary>
	public class PDBSegment
	{
		public string						labelVar;								//  For Reading
		protected PDB						enclosingPDBVar;						//  For Reading
		protected int						numberOfLineWithOpeningBraceVar;		//  For Info
		protected int						numberOfLineWithClosingBraceVar;		//  For Info
		private   PDBSegment				comparedPDBSegment;						//  For Comparison
		public    ComparisonResult_Segment	RecentCompareResult;					//  For Comparison
		private   bool						isCopy;									//  For Internal Usage
		private   PDBSegment				parentSegment;							//  For Segment Management
		private   ArrayList					orderedEntryKeyList;					//  For Segment Access
		private   ArrayList					orderedChildSegmentKeyList;				//  For Segment Access
		private   ArrayList					orderedConditionedChildSegmentKeyList;	//  For Segment Access
		private	  SortedList				EntryList;								//  For Segment Management
		private	  SortedList				ChildSegmentList;						//  For Segment Management
		private	  SortedList				ConditionedChildSegmentList;			//  For Segment Management
		protected PDBTreeNode				pdbTreeNodeVar;							//  For TreeView-Display
		protected ValidationResult			recentValidateResultVar;				//  For Validation
		protected int						treeViewImageIndexVar=1;				//  For TreeView-Display
		protected PDBLineScanner			pdbLineScannerVar;						//  For Reading

		
		public PDBSegment()
		{
			numberOfLineWithOpeningBraceVar = -1;
			numberOfLineWithClosingBraceVar	= -1;
			labelVar						= "PDBSegment";
			EntryList						= new SortedList();
			orderedEntryKeyList				= new ArrayList();
			ChildSegmentList				= new SortedList();
			orderedChildSegmentKeyList		= new ArrayList();
			ConditionedChildSegmentList		= new SortedList();
			orderedConditionedChildSegmentKeyList		= new ArrayList();
			RecentCompareResult				= new ComparisonResult_Segment();
			recentValidateResultVar			= new ValidationResult();
			isCopy							= false;
		}


		/// <summary>
		/// Compare segment's entries with another segment's entries
		/// </summary>
		/// <param name="toCompare">The PDBSegment to compare with</param>
		public virtual void Compare(PDBSegment toCompare, StreamWriter reportWriter)
		{
			// Comparison is symmetric: both segments receive a fresh result and a back-reference
			// to each other, so either side can later be shown with its own markers. A type
			// mismatch at this level throws, whereas mismatched child types below are only
			// recorded as different.
			if (this.GetType() != toCompare.GetType ())
			{
				throw new System.ApplicationException("Comparison requires segments of same type - error in Compare() for " + this.LabelPath);
			}

			comparedPDBSegment = toCompare;
			toCompare.comparedPDBSegment = this;
			// Results are replaced rather than cleared, so a repeated comparison never accumulates
			// keys from an earlier run. The Add calls below would throw on a duplicate key if the
			// old result were kept.
			RecentCompareResult = new ComparisonResult_Segment();
			toCompare.RecentCompareResult = new ComparisonResult_Segment();
			PDBEntry				entry,		compareEntry;
			PDBSegment				childSegment, compareChildSegment;
			ICollection				keyList,	compareKeyList;

			// Keys are taken from the SortedList, so comparison runs in sorted key order rather
			// than file order; report lines therefore follow key order.
			keyList		 = this.EntryList.Keys;
			compareKeyList	= toCompare.EntryList.Keys;

			//	1. Compare all entries keys with the respective other key
			foreach (object key in keyList)
			{
				entry = (PDBEntry)EntryList [key];
				if (toCompare.EntryList.ContainsKey(key))
				{
					// An entry whose key exists on both sides but whose entry class differs is
					// recorded as different without calling IsIdenticalWith and without a report
					// line.
					if (EntryList[key].GetType() == toCompare.EntryList[key].GetType())
					{
						compareEntry   = (PDBEntry)toCompare.EntryList [key];
						if (!entry.IsIdenticalWith(compareEntry))
						{
							RecentCompareResult.ComparedEntries.Different.Add (key, entry);
							toCompare.RecentCompareResult.ComparedEntries.Different.Add (key, compareEntry);
							if (reportWriter != null)
							{
								reportWriter.WriteLine (LabelPath+"#DifferentEntry: "+key.ToString() + " - ('" + entry.AsString + "')  !=  ('" + compareEntry.AsString + "')");
							}
							// A differing entry is still reported and listed as different, but
							// only keys not ignored by the subclass clear the equivalence flag.
							if (!IgnoredInEquivalenceCheck(key.ToString()))
							{
								RecentCompareResult.Equivalent				= false;
								toCompare.RecentCompareResult.Equivalent	= false;
							}
						}
						else
						{
							RecentCompareResult.ComparedEntries.Identical.Add (key, entry);
							toCompare.RecentCompareResult.ComparedEntries.Identical.Add (key, compareEntry);
						}
					}
					else
					{
						RecentCompareResult.ComparedEntries.Different.Add (key, entry);
						toCompare.RecentCompareResult.ComparedEntries.Different.Add (key, toCompare.EntryList[key]);
						if (!IgnoredInEquivalenceCheck(key.ToString()))
						{
							RecentCompareResult.Equivalent				= false;
							toCompare.RecentCompareResult.Equivalent	= false;
						}
					}
				}
				else
				{
					// An entry present only here is stored in this side's Additional list and in
					// the other side's Missed list, both holding this side's entry object. Unlike
					// a differing entry, it always clears equivalence, even for an ignored key.
					RecentCompareResult.ComparedEntries.Additional.Add (key, entry);
					toCompare.RecentCompareResult.ComparedEntries.Missed.Add (key, entry);
					if (reportWriter != null)
					{
						reportWriter.WriteLine (LabelPath+"#AdditionalEntry: "+key.ToString() + " - " + entry.AsString);
					}
					RecentCompareResult.Equivalent				= false;
					toCompare.RecentCompareResult.Equivalent	= false;
				}
			}
			//	2. - Check for missed entries
			foreach (object compareKey in compareKeyList)
			{
				// Only keys absent on this side are handled here; common keys were already
				// classified in step 1, so each key lands in exactly one category.
				compareEntry = (PDBEntry)toCompare.EntryList[compareKey];
				if (!EntryList.ContainsKey(compareKey))
				{
					RecentCompareResult.ComparedEntries.Missed.Add (compareKey, compareEntry);
					toCompare.RecentCompareResult.ComparedEntries.Additional.Add (compareKey, compareEntry);
					if (reportWriter != null)
					{
						reportWriter.WriteLine (LabelPath+"#MissedEntry: "+compareKey.ToString() + " - " + compareEntry.AsString);
					}
					RecentCompareResult.Equivalent				= false;
					toCompare.RecentCompareResult.Equivalent	= false;
				}
			}


			//	3. Compare child segments with the respective counterparts
			keyList			= this.ChildSegmentList.Keys;
			compareKeyList	= toCompare.ChildSegmentList.Keys;
			foreach (object key in keyList)
			{
				childSegment = (PDBSegment)ChildSegmentList[key];
				if (toCompare.HasChildSegment (key))
				{
					compareChildSegment = (PDBSegment)toCompare.ChildSegmentList[key];
					if (childSegment.GetType () == compareChildSegment.GetType ())
					{
						// The recursive Compare resets the child results first, so the
						// identical/equivalent checks that follow read the child's fresh state.
						childSegment.Compare (compareChildSegment, reportWriter);
						if (childSegment.RecentComparedSegmentsAreIdentical)
						{
							RecentCompareResult.ComparedChildSegments.Identical.Add (key, childSegment);
							toCompare.RecentCompareResult.ComparedChildSegments.Identical.Add (key, compareChildSegment);
						}
						else
						{
							RecentCompareResult.ComparedChildSegments.Different.Add (key, childSegment);
							toCompare.RecentCompareResult.ComparedChildSegments.Different.Add (key, compareChildSegment);
							if (reportWriter != null)
							{
								reportWriter.WriteLine (LabelPath+"#DifferentChild: "+key.ToString());
							}
							// A child that differs only in ignored entries stays equivalent, so
							// the parent keeps its equivalence; identity and equivalence are
							// tracked separately.
							if (!childSegment.RecentCompareResult.Equivalent)
							{
								RecentCompareResult.Equivalent				= false;
								toCompare.RecentCompareResult.Equivalent	= false;
							}
						}
					}
					else
					{
						RecentCompareResult.ComparedChildSegments.Different.Add (key, childSegment);
						toCompare.RecentCompareResult.ComparedChildSegments.Different.Add (key, compareChildSegment);
						if (reportWriter != null)
						{
							reportWriter.WriteLine (LabelPath+"#DifferentChild: "+key.ToString());
						}
						// A child of the wrong type is never compared recursively, so its flag is
						// cleared directly here to mark it in the tree view.
						childSegment.RecentCompareResult.Equivalent	= false;
						compareChildSegment.RecentCompareResult.Equivalent	= false;
						RecentCompareResult.Equivalent				= false;
						toCompare.RecentCompareResult.Equivalent	= false;
					}
				}
				else
				{
					RecentCompareResult.ComparedChildSegments.Additional.Add (key,	   childSegment);
					toCompare.RecentCompareResult.ComparedChildSegments.Missed.Add(key, childSegment);
					if (reportWriter != null)
					{
						reportWriter.WriteLine (LabelPath+"#AdditionalChild: "+key.ToString());
					}
					// The unmatched child is marked non-equivalent on its own result, since no
					// recursive Compare sets it.
					childSegment.RecentCompareResult.Equivalent	= false;
					toCompare.RecentCompareResult.Equivalent	= false;
					RecentCompareResult.Equivalent				= false;
				}
			}
			//	4. - Check for missed child segments
			foreach (object compareKey in compareKeyList)
			{
				if (!HasChildSegment(compareKey))
				{
					compareChildSegment = (PDBSegment)toCompare.ChildSegmentList[compareKey];
					RecentCompareResult.ComparedChildSegments.Missed.Add (compareKey, compareChildSegment);
					toCompare.RecentCompareResult.ComparedChildSegments.Additional.Add (compareKey, compareChildSegment);
					if (reportWriter != null)
					{
						reportWriter.WriteLine (LabelPath+"#MissedChild: "+compareKey.ToString() + " - " + compareChildSegment.labelVar);
					}
					// The child existing only on the other side gets its flag cleared so that
					// side's tree highlights it.
					compareChildSegment.RecentCompareResult.Equivalent	= false;
					toCompare.RecentCompareResult.Equivalent			= false;
					RecentCompareResult.Equivalent						= false;
				}
			}

			//	5. Compare child segments with conditions with the respective counterparts
			keyList			= this.ConditionedChildSegmentList.Keys;
			compareKeyList	= toCompare.ConditionedChildSegmentList.Keys;
			foreach (object key in keyList)
			{
				childSegment = (PDBSegment)ConditionedChildSegmentList[key];
				if (toCompare.HasConditionedChildSegment (key))
				{
					compareChildSegment = (PDBSegment)toCompare.ConditionedChildSegmentList[key];
					if (childSegment.GetType() == compareChildSegment.GetType())
					{
						// Conditioned children are matched by key, and keys are insertion counters
						// assigned while reading, so the n-th conditioned child on each side is
						// compared regardless of its condition.
						childSegment.Compare (compareChildSegment, reportWriter);
						if (childSegment.RecentComparedSegmentsAreIdentical)
						{
							RecentCompareResult.ComparedConditionedChildSegments.Identical.Add (key,	  childSegment);
							toCompare.RecentCompareResult.ComparedConditionedChildSegments.Identical.Add (key, compareChildSegment);
						}
						else
						{
							RecentCompareResult.ComparedConditionedChildSegments.Different.Add (key,	   childSegment);
							toCompare.RecentCompareResult.ComparedConditionedChildSegments.Different.Add (key, compareChildSegment);
							if (reportWriter != null)
							{
								reportWriter.WriteLine (LabelPath+"#DifferentChild: "+key.ToString());
							}
							if (!childSegment.RecentCompareResult.Equivalent)
							{
								RecentCompareResult.Equivalent				= false;
								toCompare.RecentCompareResult.Equivalent	= false;
							}
						}
					}
					else
					{
						RecentCompareResult.ComparedConditionedChildSegments.Different.Add (key,	   childSegment);
						toCompare.RecentCompareResult.ComparedConditionedChildSegments.Different.Add (key, compareChildSegment);
						if (reportWriter != null)
						{
							reportWriter.WriteLine (LabelPath+"#DifferentChild: "+key.ToString());
						}
						childSegment.RecentCompareResult.Equivalent			= false;
						compareChildSegment.RecentCompareResult.Equivalent	= false;
						RecentCompareResult.Equivalent				= false;
						toCompare.RecentCompareResult.Equivalent	= false;
					}
				}
				else
				{
					RecentCompareResult.ComparedConditionedChildSegments.Additional.Add (key,	  childSegment);
					toCompare.RecentCompareResult.ComparedConditionedChildSegments.Missed.Add (key, childSegment);
					if (reportWriter != null)
					{
						reportWriter.WriteLine (LabelPath+"#AdditionalChild: "+key.ToString());
					}
					RecentCompareResult.Equivalent				= false;
					childSegment.RecentCompareResult.Equivalent = false;
					toCompare.RecentCompareResult.Equivalent	= false;
				}
			}
			//	6. - Check for missed child segments
			foreach (object compareKey in compareKeyList)
			{
				if (!HasConditionedChildSegment(compareKey))
				{
					compareChildSegment = (PDBSegment)toCompare.ConditionedChildSegmentList[compareKey];
					RecentCompareResult.ComparedConditionedChildSegments.Missed.Add (compareKey, compareChildSegment);
					toCompare.RecentCompareResult.ComparedConditionedChildSegments.Additional.Add (compareKey,	 compareChildSegment);
					if (reportWriter != null)
					{
						reportWriter.WriteLine (LabelPath+"#MissedChild: "+compareKey.ToString() + " - " + compareChildSegment.labelVar);
					}
					RecentCompareResult.Equivalent						= false;
					compareChildSegment.RecentCompareResult.Equivalent	= false;
					toCompare.RecentCompareResult.Equivalent			= false;
				}
			}
		}


		/// <summary>
		/// Comparison of specific entries (without consideration of index) between 2 entries lists
		/// </summary>
		/// <param name="FirstCompareResult">The ComparisonResult_Classification object to store the results in for the first segment</param>
		/// <param name="SecondCompareResult">The ComparisonResult_Classification object to store the results in for the second segment</param>
		/// <param name="FirstList">The entries list (SortedList) of the first segment, for Keys and Values</param>
		/// <param name="SecondList">The entries list (SortedList) of the second segment, for Keys and Values</param>
		/// <param name="ReportWriter">A StreamWriter to write information to that file</param>
		/// <param name="StringForReport">A String containing the location within the network confiiguration in order to make the report more readable</param>
		internal static void CompareSpecificEntries (ComparisonResult_Classification FirstCompareResult, ComparisonResult_Classification SecondCompareResult, SortedList FirstList, SortedList SecondList, StreamWriter ReportWriter, string StringForReport)
		{
			// Values are cast to string, so both lists must hold only strings or an
			// InvalidCastException is thrown. Unlike Compare, this method sets no equivalence
			// flag; callers evaluate the classification themselves.
			string firstEntry, secondEntry;

			//	1. Compare all enties keys with the respective other key
			foreach (object key in FirstList.Keys)
			{
				firstEntry = (string)FirstList[key];
				if (SecondList.ContainsKey(key))
				{
					secondEntry = (string)SecondList[key];
					// The comparison is exact and case-sensitive; a null first value would throw
					// here.
					if (firstEntry.Equals(secondEntry))
					{
						FirstCompareResult.Identical.Add (key, firstEntry);
						SecondCompareResult.Identical.Add (key, secondEntry);
					}
					else
					{
						FirstCompareResult.Different.Add (key, firstEntry);
						SecondCompareResult.Different.Add (key, secondEntry);
						if (ReportWriter != null)
						{
							ReportWriter.WriteLine (StringForReport+"#Different: "+key.ToString() + " - ('" + firstEntry + "')  !=  ('" + secondEntry + "')");
						}
					}
				}
				else
				{
					FirstCompareResult.Additional.Add (key, firstEntry);
					SecondCompareResult.Missed.Add (key, firstEntry);
					if (ReportWriter != null)
					{
						ReportWriter.WriteLine (StringForReport+"#Additional: "+key.ToString() + " - " + firstEntry);
					}
				}
			}
			//	2. - Check for missed entries
			foreach (object key in SecondList.Keys)
			{
				secondEntry = (string)SecondList[key];
				if (!FirstList.ContainsKey(key))
				{
					FirstCompareResult.Missed.Add (key, secondEntry);
					SecondCompareResult.Additional.Add (key, secondEntry);
					if (ReportWriter != null)
					{
						ReportWriter.WriteLine (StringForReport+"#Missed: "+key.ToString() + " - " + (string)SecondList[key]);
					}
				}
			}
		}


		public virtual PDBTreeNode CreatePDBTreeNode (bool interpretComparisonResult)
		{
			// A new node is built on every call and replaces the stored one, so the PDBTreeNode
			// property always refers to the most recently built tree.
			pdbTreeNodeVar = new PDBTreeNode(this, labelVar);

			//  Display image index and colors for error detection purposes:
			if (recentValidateResultVar.CountOfAllIncludedErrors > 0)
			{
				pdbTreeNodeVar.ImageIndex = 0;
				pdbTreeNodeVar.SelectedImageIndex = 0;
			}
			else if (recentValidateResultVar.CountOfAllIncludedWarnings > 0)
			{
				pdbTreeNodeVar.ImageIndex = 2;
				pdbTreeNodeVar.SelectedImageIndex = 2;
			}
			else
			{
				pdbTreeNodeVar.ImageIndex = 3;
				pdbTreeNodeVar.SelectedImageIndex = 3;
			}
			//  Mark nodes if Comparison-Results should be interpreted:
			if (interpretComparisonResult)
			{
				// Highlighting depends on equivalence, not identity, so differences only in
				// ignored entries stay unmarked.
				if (!RecentCompareResult.Equivalent)
				{
					pdbTreeNodeVar.BackColor = Color.OrangeRed;
					pdbTreeNodeVar.ForeColor = Color.White;
				}
			}

			// Children are shown in insertion order from the ordered key lists, not in the sorted
			// order used by Compare.
			foreach (object key in orderedEntryKeyList)
			{
				PDBEntry   entry = EntryList[key] as PDBEntry;
				TreeNode node = new TreeNode("EntryKey: "+key.ToString()+" / Entry: "+entry.DisplayText, 5, 5);
				pdbTreeNodeVar.Nodes.Add (node);
			}
			foreach (object key in orderedChildSegmentKeyList)
			{
				PDBSegment			localChildSegment = ChildSegmentList[key] as PDBSegment;
				pdbTreeNodeVar.Nodes.Add (localChildSegment.CreatePDBTreeNode(interpretComparisonResult));
			}
			foreach (object key in orderedConditionedChildSegmentKeyList)
			{
				PDBSegment			localChildSegment = ConditionedChildSegmentList[key] as PDBSegment;
				pdbTreeNodeVar.Nodes.Add (localChildSegment.CreatePDBTreeNode(interpretComparisonResult));
			}
			// The subclass hook runs last, after all standard children have been attached.
			SpecificCompletionOfTreeNode (pdbTreeNodeVar);
			return pdbTreeNodeVar;
		}

		public virtual void EvaluateReferences()
		{
			foreach (PDBSegment localChildSegment in ChildSegmentList.Values)
			{
				localChildSegment.EvaluateReferences();
			}
			foreach (PDBSegment localChildSegment in ConditionedChildSegmentList.Values)
			{
				localChildSegment.EvaluateReferences();
			}
		}

		/// <summary>
		/// Read Segment from pdbLineScanner
		/// The <list type="bullet">
		/// <item>The opening brace of the segment has already been read by the enclosing segment</item>
		/// <item>The reader exits after the line with the closing brace has been read</item>
		/// </list>
		/// </summary>
		/// <param name="pdbLineScanner">The LineScanner to use for reading</param>
		public virtual void ReadFrom(PDBLineScanner pdbLineScanner)
		{
			// Checked first because every log call below dereferences the log writer.
			if (enclosingPDBVar.logWriter == null)
			{
				throw new System.ApplicationException ("Reading a PDB segment from a file presupposes a LogWriter - error in "+LabelPath);
			}
			pdbLineScannerVar = pdbLineScanner;
			bool  once					= true;
			bool  withdrawClosingBrace	= false;
			string	line				= pdbLineScannerVar.ReadLine (true);
			//  line == null?
			if (line == null)
			{
				throw new System.ApplicationException ("Missing line after line no. "+Convert.ToString(pdbLineScannerVar.CurrentLineNumber));
			}
			//  line not equal to "{"?
			if (!line.Equals("{"))
			{
				throw new System.ApplicationException ("Error while reading expected opening brace in line "+pdbLineScannerVar.CurrentLineNumber.ToString());
			}
			//  line is '{'
			numberOfLineWithOpeningBraceVar	= pdbLineScannerVar.CurrentLineNumber;
			LogStartOfSegment();
			// The loop ends only on a closing brace; a missing brace hits end of input and throws
			// with the line number instead of producing a partial segment.
			while (once)
			{
				line = pdbLineScannerVar.ReadLine (true);
				//  line == null?
				if (line == null)
				{
					throw new System.ApplicationException ("Missing expected line after line no. "+Convert.ToString(pdbLineScannerVar.CurrentLineNumber));
				}
				//  line is '}'?
				if (line.Equals("}"))
				{
					// The closing-brace line is consumed here, satisfying the contract that the
					// reader exits after that line.
					withdrawClosingBrace		 = true;
					numberOfLineWithClosingBraceVar	 = pdbLineScannerVar.CurrentLineNumber;
					LogEndOfSegment();
				}
				//  line compatible with to Start of 'IF...' segment?
				else if (PDB.IFSegmentOpenedBy (line))
				{
					// The IF child reads its own braces recursively. It is added only after it has
					// been fully read, and keyed by the current count, giving keys 0, 1, 2 in file
					// order.
					PDBSegment_IF childSegment = new PDBSegment_IF (enclosingPDBVar, this);
					childSegment.AssignBaseSegment (this);
					childSegment.ParseCondition (line);
					childSegment.ReadFrom (pdbLineScannerVar);
					AddConditionedChildSegment (ConditionedChildSegmentCount, childSegment);
				}
				//  line is a simple entry or SEGMENT 'NAME?'
				else
				{
					// The base implementation ignores plain lines, so subclasses must override
					// ReadSubLines to keep entries and named segments.
					this.ReadSubLines (line, this);
				}
				if (withdrawClosingBrace)
				{
					once = false;
				}
			}
		}

		internal virtual void ReadSubLines (string Line, PDBSegment TargetSegment)
		{
		}


		/// <summary>
		/// Validation of segment's entries and children
		/// </summary>
		/// <returns>The ValidationResult object with the result</returns>
		public virtual ValidationResult Validate()
		{
			if (enclosingPDBVar.logWriter == null)
			{
				throw new System.ApplicationException ("Validating a PDBSegment presupposes a LogWriter - error in "+LabelPath);
			}
			// Results are cleared first so that repeated validation does not duplicate errors.
			// Conditioned children are not validated in this method.
			recentValidateResultVar.Clear();
			foreach (object key in orderedChildSegmentKeyList)
			{
				PDBSegment childSegment = GetChildSegment(key);
				if (IsAllowedChildSegmentType (childSegment))
				{
					childSegment.Validate();
					recentValidateResultVar.MergeWith (childSegment.RecentValidateResult);
				}
				else
				{
					ValidationErrorDetected ("'"+labelVar+"' is not allowed "+
						"to contain a child segment of type '"+childSegment.GetType().Name+"' : "+childSegment.LabelPath);
				}
			}
			//  ==> We skip the specific validation in case any errors have been detected already, because the number of lines
			//		read with a 'faulty' segment tree may deviate considerably.
			if (recentValidateResultVar.CountOfAllIncludedErrors == 0)
			{
				SpecificValidation();
			}
			return recentValidateResultVar;
		}

		/// <summary>
		/// Each error is recorded in the result and logged at once, so a log writer must be
		/// present.
		/// </summary>
		public void ValidationErrorDetected (string errorValue)
		{
			recentValidateResultVar.AddError(errorValue);
			enclosingPDBVar.logWriter.Log (LogWriter.ERROR, errorValue);
		}

		public void ValidationWarningDetected (string warningValue)
		{
			recentValidateResultVar.AddWarning(warningValue);
			enclosingPDBVar.logWriter.Log (LogWriter.WARNING, warningValue);
		}


		/// <summary>
		/// Write Segment to textWriter
		/// </summary>
		/// <param name="strWriter">The StreamWriter to use for writing</param>
		/// <param name="indentationValue">The String used for an indentation level, for example a tab</param>
		/// <param name="currentIndentation">The indentation from the left to be used for the label of the segment</param>
		public virtual void WriteTo (StreamWriter strWriter, string indentationValue, string currentIndentation)
		{
			//  Top level segment, so start normally on the left, without any indentation
			if (this.ParentSegment is PDB)
			{
				// Direct children of the PDB root always start at column zero, whatever
				// indentation was passed in.
				currentIndentation = "";
			}
			strWriter.WriteLine (currentIndentation+this.labelVar);
			strWriter.WriteLine (currentIndentation+"{");
			// Order is entries, then named children, then conditioned children, each one level
			// deeper. The original interleaving of lines in the file is therefore not kept.
			WriteEntriesTo (strWriter, currentIndentation+indentationValue);
			WriteChildSegmentsTo (strWriter, indentationValue, currentIndentation+indentationValue);
			WriteConditionedChildSegmentsTo (strWriter, indentationValue, currentIndentation+indentationValue);
			strWriter.WriteLine (currentIndentation+"}");
		}


		/// <summary>
		/// Add a new entry to the segment
		/// </summary>
		/// <param name="key">The key for the new entry</param>
		/// <param name="entry">The entry to add</param>
		public void AddEntry (object key, PDBEntry entry)
		{
			// A duplicate key replaces the old entry but moves it to the end of the insertion
			// order, because removal also drops it from the ordered key list. CurrentLineNumber
			// requires a scanner, so this path fails for segments built without reading.
			if ( EntryList.ContainsKey (key))
			{
				enclosingPDBVar.logWriter.Log (LogWriter.WARNING, CurrentLineNumber,
								"Entry with the key '" + key.ToString() + "' already exists in this segment - overwrite with new one");
				RemoveEntry(key);
			}
			EntryList.Add (key, entry);
			orderedEntryKeyList.Add (key);
		}

		/// <summary>
		/// Return a specific entry referenced by its key
		/// </summary>
		/// <param name="key">The key referencing the entry to get</param>
		/// <returns>The entry to get, referenced by its key</returns>
		public PDBEntry GetEntry (object key)
		{
			return EntryList [key] as PDBEntry;
		}

		/// <summary>
		/// Return a specific entry referenced by its index
		/// </summary>
		/// <param name="index">The index referencing the entry to get</param>
		/// <returns>The entry to get, referenced by its index</returns>
		public PDBEntry GetEntryByIndex(int index)
		{
			return EntryList [ orderedEntryKeyList[index]] as PDBEntry;
		}

		/// <summary>
		/// Return the entry key
		/// </summary>
		/// <param name="index">The index to the entry</param>
		/// <returns>The key of the entry</returns>
		public object GetEntryKey (int index)
		{
			return orderedEntryKeyList [index];
		}

		/// <summary>
		/// Is there an entry for this key?
		/// </summary>
		/// <param name="key">The key to look at</param>
		/// <returns>true if there is an entry specified by this key</returns>
		public bool HasEntry (object key)
		{
			return EntryList.ContainsKey (key);
		}


		/// <summary>
		/// Remove the entry referenced by its key
		/// </summary>
		/// <param name="key">The key referencing the entry to remove</param>
		public void RemoveEntry (object key)
		{
			OrderedEntryKeyList.Remove (key);
			EntryList.Remove (key);
		}


		/// <summary>
		/// Add a new child segment to the segment
		/// </summary>
		/// <param name="key">The key for the new segment</param>
		/// <param name="segment">The segment to add</param>
		public virtual void AddChildSegment (object key, PDBSegment segment)
		{
			if (ChildSegmentList.ContainsKey (key))
			{
				// Overwriting a child is logged as an error, while a duplicate entry is only a
				// warning. The old child is removed before the type check, so a rejected
				// replacement still loses the old child.
				enclosingPDBVar.logWriter.Log (LogWriter.ERROR,
								"Child Segment with the key '" + key.ToString() + "' already exists in this segment - overwrite with '" + segment.labelVar + "'");
				RemoveChildSegment(key);
			}
			if (IsAllowedChildSegmentType (segment))
			{
				ChildSegmentList.Add (key, segment);
				orderedChildSegmentKeyList.Add (key);
				// The parent is set only on a successful add; LabelPath and WriteTo depend on it.
				segment.parentSegment = this;
			}
			else
			{
				// Throws rather than logging, so a disallowed type stops reading. Validate can
				// still report disallowed children only if the subclass rule changes after they
				// were added.
				throw new System.ApplicationException ("It is not allowed to append an instance of type '"+segment.GetType().Name+"' as a child to an instance of type '"+this.GetType().Name+"'");
			}
		}

		/// <summary>
		/// Return a specific child segment referenced by its key
		/// </summary>
		/// <param name="key">The key referencing the child segment to get</param>
		/// <returns>The child segment to get, referenced by its key</returns>
		public PDBSegment GetChildSegment (object key)
		{
			return ChildSegmentList[key] as PDBSegment;
		}

		/// <summary>
		/// Return a specific child segment referenced by its index
		/// </summary>
		/// <param name="index">The index referencing the child segment to get</param>
		/// <returns>The child segment to get, referenced by its index</returns>
		public PDBSegment GetChildSegmentByIndex (int index)
		{
			return ChildSegmentList [orderedChildSegmentKeyList[index] ] as PDBSegment;
		}

		/// <summary>
		/// Return the segment key
		/// </summary>
		/// <param name="index">The index to the segment</param>
		/// <returns>The key of the segment</returns>
		public object GetChildSegmentKey (int index)
		{
			return orderedChildSegmentKeyList [index];
		}

		/// <summary>
		/// Is there a child segment for this key?
		/// </summary>
		/// <param name="key">The key to look at</param>
		/// <returns>true if there is an child segment specified by this key</returns>
		public bool HasChildSegment (object key)
		{
			return ChildSegmentList.ContainsKey (key);
		}

		/// <summary>
		/// Remove the child segment referenced by its key
		/// </summary>
		/// <param name="key">The key referencing the segment to remove</param>
		public virtual void RemoveChildSegment (object key)
		{
			// Removing from the ArrayList is a linear search, O(n) per call.
			orderedChildSegmentKeyList.Remove (key);
			ChildSegmentList.Remove (key);
		}


		/// <summary>
		/// Add a new child segment with condition to the segment
		/// </summary>
		/// <param name="key">The key for the new segment</param>
		/// <param name="segment">The segment to add</param>
		public void AddConditionedChildSegment (object key, PDBSegment segment)
		{
			if (ConditionedChildSegmentList.ContainsKey (key))
			{
				enclosingPDBVar.logWriter.Log (LogWriter.ERROR,
								"Conditioned child segment with the key '" + key.ToString() + "' already exists in this segment - overwrite with '" + segment.labelVar + "'");
				RemoveConditionedChildSegment(key);
			}
			if (IsAllowedChildSegmentType (segment))
			{
				ConditionedChildSegmentList.Add (key, segment);
				orderedConditionedChildSegmentKeyList.Add (key);
				segment.parentSegment = this;
			}
			else
			{
				throw new System.ApplicationException ("It is not allowed to append an instance of type '"+segment.GetType().Name+"' as a conditioned child to an instance of type '"+this.GetType().Name+"'");
			}
		}

		/// <summary>
		/// Return a specific child segment with condition referenced by its key
		/// </summary>
		/// <param name="key">The key referencing the conditioned child segment to get</param>
		/// <returns>The conditioned child segment to get, referenced by its key</returns>
		public PDBSegment GetConditionedChildSegment (object key)
		{
			return ConditionedChildSegmentList[key] as PDBSegment;
		}

		/// <summary>
		/// Return a specific child segment with condition referenced by its index
		/// </summary>
		/// <param name="index">The index referencing the conditioned child segment to get</param>
		/// <returns>The conditioned child segment to get, referenced by its index</returns>
		public PDBSegment GetConditionedChildSegmentByIndex (int index)
		{
			return ConditionedChildSegmentList [orderedConditionedChildSegmentKeyList[index] ] as PDBSegment;
		}

		/// <summary>
		/// Return the segment key
		/// </summary>
		/// <param name="index">The index to the segment</param>
		/// <returns>The key of the segment</returns>
		public object GetConditionedChildSegmentKey (int index)
		{
			return orderedConditionedChildSegmentKeyList [index];
		}

		/// <summary>
		/// Is there a conditioned child segment for this key?
		/// </summary>
		/// <param name="key">The key to look at</param>
		/// <returns>true if there is an conditioned child segment specified by this key</returns>
		public bool HasConditionedChildSegment (object key)
		{
			return ConditionedChildSegmentList.ContainsKey (key);
		}

		/// <summary>
		/// Remove the conditioned child segment referenced by its key
		/// </summary>
		/// <param name="key">The key referencing the segment to remove</param>
		public void RemoveConditionedChildSegment(object key)
		{
			orderedConditionedChildSegmentKeyList.Remove (key);
			ConditionedChildSegmentList.Remove (key);
		}

		/// <summary>
		/// Add a child node to parent TreeView Node
		/// </summary>
		/// <param name="parent">The parent node the new node is to be added</param>
		/// <param name="label">The label for the child node</param>
		/// <param name="imageIndex">The image index for the child node</param>
		/// <returns>The child node that has been added</returns>
		protected TreeNode AddChildTreeNode(TreeNode parent, string label, int imageIndex)
		{
			TreeNode appendThis = new TreeNode (label);
			appendThis.ImageIndex		= imageIndex;	
			appendThis.SelectedImageIndex= imageIndex;	
			parent.Nodes.Add (appendThis);
			return appendThis;
		}

		/// <summary>
		/// Return true if an entry is not to be considered in comparison result evaluation between single entries,
		/// for example, when semantically derived entries are ignored
		/// </summary>
		/// <param name="entryKey">The key of entry in question</param>
		/// <returns>Boolean True of the entry specified is not to be considered in comparison</returns>
		protected virtual bool IgnoredInEquivalenceCheck (string entryKey)
		{
			return false;
		}

		/// <summary>
		/// Is it allowed to append the specified segment instance to the current instance
		/// as a child (regular or conditioned)?
		/// </summary>
		/// <param name="candidate">The PDBSegment instance to be appended as a child</param>
		/// <returns>Boolean - true if the child segment is allowed</returns>
		protected virtual bool IsAllowedChildSegmentType (PDBSegment candidate)
		{
			return true;
		}

		/// <summary>
		/// Check if specified entry key is allowed in entry list
		/// </summary>
		/// <param name="candidate">The key to check</param>
		/// <returns>Boolean - true if entry key is allowed</returns>
		protected virtual bool IsAllowedEntryKey (string candidate)
		{
			return true;
		}

		/// <summary>
		/// Log the fact that the beginning of a new segment has been detected in the file just read
		/// Virtual: Classification_CP is to overwrite this with an emply method, because there the opening line signals the end of a segment 
		/// and the beginning of a new one
		/// </summary>
		protected virtual void LogStartOfSegment()
		{
			enclosingPDBVar.logWriter.Log (LogWriter.PHASE, this.numberOfLineWithOpeningBraceVar, "Start of a new segment detected in line "+numberOfLineWithOpeningBraceVar.ToString ());
		}

		/// <summary>
		/// Log the fact that the end of a segment has just be detected in the file being read
		/// Virtual: Classification_CP is to overwrite this with an emply method, because there the closing line is the former opening line of the successor segment
		/// </summary>
		protected virtual void LogEndOfSegment()
		{
			enclosingPDBVar.logWriter.Log (LogWriter.PHASE, this.numberOfLineWithClosingBraceVar, "End of segment detected in line "+numberOfLineWithClosingBraceVar.ToString ()+" (segment was started in line "+numberOfLineWithOpeningBraceVar.ToString ()+")");
		}

		
		/// <summary>
		/// Complete the tree node with specific data
		/// </summary>
		/// <param name="treeNode">The tree node</param>
		protected virtual void SpecificCompletionOfTreeNode (TreeNode treeNode)
		{
		}

		protected virtual void SpecificValidation(){}

		
		/// <summary>
		/// Write all child segments to textWriter
		/// </summary>
		/// <param name="strWriter">The StreamWriter to use for writing</param>
		/// <param name="indentationValue">The String used for an indentation level, for example a tab</param>
		/// <param name="currentIndentation">The indentation from the left to be used for the labels of the segments</param>
		protected virtual void WriteChildSegmentsTo (StreamWriter strWriter, string indentationValue, string currentIndentation)
		{
			foreach (object key in orderedChildSegmentKeyList)
			{
				(ChildSegmentList[key] as PDBSegment).WriteTo (strWriter, indentationValue, currentIndentation);
			}
		}

		/// <summary>
		/// Write all child segments with condition to textWriter
		/// </summary>
		/// <param name="strWriter">The StreamWriter to use for writing</param>
		/// <param name="indentationValue">The String used for an indentation level, for example a tab</param>
		/// <param name="currentIndentation">The indentation from the left to be used for the labels of the segments</param>
		protected virtual void WriteConditionedChildSegmentsTo (StreamWriter strWriter, string indentationValue, string currentIndentation)
		{
			//  Process conditioned child segments:
			foreach (object key in orderedConditionedChildSegmentKeyList)
			{
				(ConditionedChildSegmentList[key] as PDBSegment).WriteTo (strWriter, indentationValue, currentIndentation);
			}
		}

		/// <summary>
		/// Write all entries to textWriter
		/// </summary>
		/// <param name="strWriter">The StreamWriter to use for writing</param>
		/// <param name="indentation">The indentation from the left to be used for the entries</param>
		protected virtual void WriteEntriesTo (StreamWriter strWriter, string indentation)
		{
			PDBEntry   entry;
			foreach (object key in orderedEntryKeyList)
			{
				entry = EntryList [key] as PDBEntry;
				strWriter.WriteLine (indentation+key.ToString()+"="+entry.AsString);
			}
		}

		/// <summary>
		/// Getter for ChildSegmentCount
		/// </summary>
		public int ChildSegmentCount
		{
			get
			{
				return ChildSegmentList.Count;
			}
		}

		/// <summary>
		/// Getter for the ICollection object containing all keys of child segments in this segment
		/// </summary>
		public System.Collections.ICollection ChildSegmentKeyList
		{
			get
			{
				return ChildSegmentList.Keys;
			}
		}

		/// <summary>
		/// Getter for ComparedPDBSegment
		/// </summary>
		public PDBSegment ComparedPDBSegment
		{
			get
			{
				return comparedPDBSegment;
			}
		}

		/// <summary>
		/// Getter for ConditionedChildSegmentCount
		/// </summary>
		public int ConditionedChildSegmentCount
		{
			get
			{
				return ConditionedChildSegmentList.Count;
			}
		}

		/// <summary>
		/// Getter for the current line number in the PDB - delegates to PDBLineScanner.CurrentLineNumber
		/// </summary>
		public int CurrentLineNumber
		{
			get
			{
				return pdbLineScannerVar.CurrentLineNumber;
			}
		}

		
		/// <summary>
		/// Getter for EntryCount
		/// </summary>
		public int EntryCount
		{
			get{ return EntryList.Count; }
		}

		
		/// <summary>
		/// Getter for IsCopy
		/// </summary>
		public bool IsCopy
		{
			get{ return isCopy; }
		}

		/// <summary>
		/// Getter for the label path, consisting of the segment's label and all labels of the enclosing segments
		/// Facilitates reading log file messages
		/// </summary>
		public virtual string LabelPath
		{
			get
			{
				string parentLabelPath;
				// The root repeats its own label, so a segment with no parent yields
				// "label.label". Each level adds ".label"; for example a child "Add" under a root
				// "PDB" yields "PDB.PDB.Add".
				if (parentSegment != null)
				{
					parentLabelPath = parentSegment.LabelPath;
				}
				else
				{
					parentLabelPath = this.labelVar;
				}
				return parentLabelPath + "." + this.labelVar;
			}
		}

		
		/// <summary>
		/// Getter for NumberOfLineWithOpeningBrace
		/// </summary>
		public int NumberOfLineWithOpeningBrace
		{
			get{ return numberOfLineWithOpeningBraceVar; }
		}

		
		/// <summary>
		/// Getter for NumberOfLineWithClosingBrace
		/// </summary>
		public int NumberOfLineWithClosingBrace
		{
			get{ return numberOfLineWithClosingBraceVar; }
		}

		/// <summary>
		/// The live list is returned, so callers that change it break the pairing with EntryList
		/// that GetEntryByIndex and WriteTo rely on.
		/// </summary>
		public System.Collections.ArrayList OrderedEntryKeyList
		{
			get
			{
				return orderedEntryKeyList;
			}
		}

		public System.Collections.ArrayList OrderedChildSegmentKeyList
		{
			get
			{
				return orderedChildSegmentKeyList;
			}
		}

		
		public System.Collections.ArrayList OrderedConditionedChildSegmentKeyList
		{
			get
			{
				return orderedConditionedChildSegmentKeyList;
			}
		}

		public PDBSegment ParentSegment
		{
			get
			{
				return parentSegment;
			}
		}

		
		public PDBTreeNode PDBTreeNode
		{
			get
			{
				return pdbTreeNodeVar;
			}
		}

		virtual public bool RecentComparedSegmentsAreIdentical
		{
			get
			{
				// Identity covers only common elements; missing or additional items are reflected
				// through Equivalent instead.
				return RecentCompareResult.IdenticalCommonElements;
			}
		}

		
		public ValidationResult RecentValidateResult
		{
			get
			{
				return recentValidateResultVar;
			}
		}

	}
}
