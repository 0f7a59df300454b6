/*
 * Reads a function block description from a line scanner into a tree of segments, and turns that
 * tree into a tree view with validation and comparison markings. FBB is the root: its ReadFrom
 * dispatches each top-level line by prefix to an FBE_Data, SignalTypes or FB child. Each FB child
 * in turn parses its own entries and its Inputs, Outputs and Parameters sub-segments through
 * ReadSubLines. Every segment keeps a reference to the enclosing PDB, and FB and FBE_Data segments
 * also reach back to the FBB for its logWriter. The FBB constructors share the static
 * PDB.Corrigendum, creating it on first use, and ReadFrom binds it to the current PDB and scanner
 * before any child is read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Schema;

namespace JalmeNia
{
	/// <summary>
	/// Advancement of PDB with support to provide Corrigendum correctly
	/// </summary>
	public class FBB : PDBSegment
	{
		/// <summary>
		/// Public because child segments log through enclosingFBB.logWriter. Only the
		/// three-argument constructor sets it, so logging from FB or FBE_Data segments needs an FBB
		/// built that way.
		/// </summary>
		public LogWriter logWriter;
		/// <summary>
		/// Used for the tree node caption. The constructor taking only a PDB leaves it null, so
		/// CreatePDBTreeNode then fails when it reads FullName.
		/// </summary>
		private FileInfo fileInfo;

		private FBBSegment_FBE_Data fbe_Data;
		public const string FBEData = "FBE_Data";

		private FBBSegment_Signal_Types signal_Types;
		public const string SignalTypes = "SignalTypes";

		public const string FB = "FB";


		public FBB(PDB pdb)
		{
			this.labelVar = "FBB";
			this.enclosingPDBVar = pdb;

			// PDB.Corrigendum is static, so it is shared by every FBB; it is created only when
			// absent and never replaced here.
			if (PDB.Corrigendum == null)
			{
				PDB.Corrigendum = new PDBCorrigendum();
			}
		}
		
		public FBB(FileInfo fileInfo, PDB pdb)
		{
			this.labelVar = "FBB";
			this.enclosingPDBVar = pdb;
			this.fileInfo = fileInfo;

			if (PDB.Corrigendum == null)
			{
				PDB.Corrigendum = new PDBCorrigendum();
			}
		}

		public FBB(LogWriter logWriter, FileInfo fileInfo, PDB pdb)
		{
			this.labelVar = "FBB";
			this.enclosingPDBVar = pdb;
			this.logWriter = logWriter;
			this.fileInfo = fileInfo;

			if (PDB.Corrigendum == null)
			{
				PDB.Corrigendum = new PDBCorrigendum();
			}
		}

		public PDB EnclosingPDB
		{
			get
			{
				return this.enclosingPDBVar;
			}
		}
		
		/// <summary>
		/// Reads the error count of recentValidateResultVar, the base segment's most recent
		/// validation result, which must be set before this property is read.
		/// </summary>
		public bool ValidatedWithoutErrors
		{
			get
			{
				if (this.recentValidateResultVar.CountOfAllIncludedErrors == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public bool ValidatedWithoutWarnings
		{
			get
			{
				if (this.recentValidateResultVar.CountOfAllIncludedWarnings == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}


		public override void ReadFrom(PDBLineScanner pdbLineScanner)
		{
			// Binds the shared corrigendum to this PDB and scanner before reading, so later use of
			// it refers to the file now being parsed.
			PDB.Corrigendum.AssignPDBAndScanner(enclosingPDBVar, pdbLineScanner);

			// Consumes lines until the scanner returns null. Each top-level line must name a known
			// segment, or an exception stops the read.
			for(string line = pdbLineScanner.ReadLine(true); line != null; line = pdbLineScanner.ReadLine(true))
			{
				// FBEData is tested before FB because "FBE_Data" also starts with "FB"; swapping
				// the branches would read the data block as a function block.
				if(line.StartsWith(FBEData))
				{
					// Only one FBE_Data and one SignalTypes segment are allowed; a second one
					// throws with the current line number.
					if (this.fbe_Data == null)
					{
						this.fbe_Data = new FBBSegment_FBE_Data(this);
						this.fbe_Data.ReadFrom(pdbLineScanner);
						this.AddChildSegment(FBEData, this.fbe_Data);
					}
					else
					{
						throw new ApplicationException("error in FBB-line " + pdbLineScanner.CurrentLineNumber.ToString() + ": more than one FBE_Data segment found");
					}				
				}
				else if(line.StartsWith(SignalTypes))
				{
					if (this.signal_Types == null)
					{
						this.signal_Types = new FBBSegment_Signal_Types();
						this.signal_Types.ReadFrom(pdbLineScanner);
						this.AddChildSegment(SignalTypes, this.signal_Types);
					}
					else
					{
						throw new ApplicationException("error in FBB-line " + pdbLineScanner.CurrentLineNumber.ToString() + ": more than one Signal_types segment found");
					}				
				}

				else if(line.StartsWith(FB))
				{
					FBBSegment_FB fb = new FBBSegment_FB(this);
					// The name is the second space-separated token, so "FB Adder" gives Name
					// "Adder". A line with no space, such as "FB", has no index 1, and this throws
					// IndexOutOfRangeException.
					fb.Name = line.Split(' ')[1];
					fb.ReadFrom(pdbLineScanner);
					// The child is keyed by the whole line, e.g. "FB Adder", not by the bare name.
					this.AddChildSegment(line, fb);
				}

				else
				{
					throw new ApplicationException("Unexpected content in line " + pdbLineScanner.CurrentLineNumber.ToString() + " (missing name of a PDB segment?)");
				}
			}
		}

		public override PDBTreeNode CreatePDBTreeNode(bool interpretComparisonResult)
		{
			pdbTreeNodeVar = new PDBTreeNode(this, labelVar + " : " + this.fileInfo.FullName);
			// Errors outrank warnings. Any error gives image 0 plus an error-count child;
			// otherwise any warning gives image 2 plus a warning-count child; otherwise the node
			// gets image 3.
			if (this.ValidatedWithoutErrors == false)
			{
				pdbTreeNodeVar.ImageIndex = 0;
				pdbTreeNodeVar.SelectedImageIndex = 0;
				this.AddChildTreeNode(pdbTreeNodeVar, recentValidateResultVar.CountOfAllIncludedErrors.ToString() + " error(s) while validation", 5);
			}
			else
			{
				if (this.ValidatedWithoutWarnings == false)
				{
					pdbTreeNodeVar.ImageIndex = 2;
					pdbTreeNodeVar.SelectedImageIndex = 2;
					this.AddChildTreeNode(pdbTreeNodeVar, recentValidateResultVar.CountOfAllIncludedWarnings.ToString() + " warning(s) while validation", 5);
				}
				else
				{
					pdbTreeNodeVar.ImageIndex = 3;
					pdbTreeNodeVar.SelectedImageIndex = 3;
				}
			}
			
			// Colouring is applied only when requested and reads only
			// RecentCompareResult.Equivalent, so that result must be available at this point.
			if (interpretComparisonResult)
			{
				if (! this.RecentCompareResult.Equivalent)
				{
					pdbTreeNodeVar.BackColor = System.Drawing.Color.OrangeRed;
					pdbTreeNodeVar.ForeColor = System.Drawing.Color.White;
				}
				
			}
			
			// Children are added in OrderedChildSegmentKeyList order, and each builds its own
			// subtree recursively with the same flag.
			foreach (object key in OrderedChildSegmentKeyList)
			{
				pdbTreeNodeVar.Nodes.Add(this.GetChildSegment(key).CreatePDBTreeNode(interpretComparisonResult));
			}
			pdbTreeNodeVar.Expand();
			return pdbTreeNodeVar;
		}

		/// <summary>
		/// Restricts FBB children to the three segment types that ReadFrom creates.
		/// </summary>
		protected override bool IsAllowedChildSegmentType(PDBSegment candidate)
		{
			if (candidate is FBBSegment_FBE_Data || candidate is FBBSegment_Signal_Types || candidate is FBBSegment_FB)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}


	public class FBBSegment : PDBSegment
	{
		protected FBB enclosingFBB;
		public FBBSegment()
		{
		}
	}

	public class FBBSegment_FB : FBBSegment
	{
		private string name;

		private FBBSegment_Inputs fbbSegment_Inputs;
		public const string InputsStr = "Inputs";

		private FBBSegment_Outputs fbbSegment_Outputs;
		public const string OutputsStr = "Outputs";

		private FBBSegment_Parameters fbbSegment_Parameters;
		public const string ParametersStr = "Parameters";

		public FBBSegment_FB(FBB enclosingFBB)
		{
			this.enclosingFBB = enclosingFBB;
			this.enclosingPDBVar = this.enclosingFBB.EnclosingPDB;
			this.labelVar = "FB";
		}

		
		public const string BaseNameStr = "BaseName";
		public const string ComputingTimeStr = "ComputingTime";
		public const string DescriptionStr = "Description";
		public const string Description044Str = "DESCRIPTION_044";
		public const string Description049Str = "DESCRIPTION_049";
		public const string HelpStr = "Help";
		public const string FBNumberStr = "FBNumber";

		/// <summary>
		/// Handles one line inside an FB block. Known sub-segment names open nested segments; any
		/// other line is split by PDBAssignment into a key and a value and stored as an entry.
		/// </summary>
		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			// Conditioned elements would target another segment, and FB accepts only lines meant
			// for itself.
			if (targetSegment.Equals(this) == false)
			{
				throw new ApplicationException("Can not read conditioned elements within 'FB' segment!");
			}

			// Checked before dispatch, so a second Inputs, Outputs or Parameters line throws
			// instead of overwriting the first.
			if (this.HasChildSegment(line))
			{
				throw new ApplicationException("ParameterType '" + line + "' already exists (multiply defined ?) - line no. " + pdbLineScannerVar.CurrentLineNumber.ToString() );
			}
			else
			if (line.Equals(InputsStr))
			{
				this.fbbSegment_Inputs = new FBBSegment_Inputs(enclosingPDBVar);
				this.fbbSegment_Inputs.ReadFrom(pdbLineScannerVar);
				this.AddChildSegment(InputsStr, this.fbbSegment_Inputs);
			}
			else
			if (line.Equals(OutputsStr))
			{
				this.fbbSegment_Outputs = new FBBSegment_Outputs(enclosingPDBVar);
				this.fbbSegment_Outputs.ReadFrom(pdbLineScannerVar);
				this.AddChildSegment(OutputsStr, this.fbbSegment_Outputs);
			}
			else
			if (line.Equals(ParametersStr))
			{
				// Parameters receives the FBB itself, while Inputs and Outputs receive only the
				// PDB.
				this.fbbSegment_Parameters = new FBBSegment_Parameters(enclosingFBB);
				this.fbbSegment_Parameters.ReadFrom(pdbLineScannerVar);
				this.AddChildSegment(ParametersStr, this.fbbSegment_Parameters);
			}

			else
			{
				PDBAssignment assignment = new PDBAssignment(line);
				// Only BaseName, ComputingTime, Description, FBNumber and Help pass; any other key
				// throws.
				if (! this.IsAllowedEntryKey(assignment.LeftSide))
				{
					throw new ApplicationException("Unknown attribute name found - line no. " + pdbLineScannerVar.CurrentLineNumber.ToString() );
				}
				// A Description value is stored under a key chosen by its prefix: "|049|..." goes
				// to DESCRIPTION_049 and "|044|..." goes to DESCRIPTION_044. Any other prefix
				// throws.
				if (assignment.LeftSide.StartsWith(DescriptionStr))
				{
					if (assignment.RightSide.StartsWith("|049|"))
					{
						this.AddEntry(Description049Str, new PDBEntry(assignment.RightSide));
					}
					else 
						if (assignment.RightSide.StartsWith("|044|"))
					{
						this.AddEntry(Description044Str, new PDBEntry(assignment.RightSide));
					}
					else
					{
						throw new ApplicationException("Unexpected assignment found - line no. " + pdbLineScannerVar.CurrentLineNumber.ToString() );
					}
				}
				else
					if (PDB.IsPDBPairOfNumbers(assignment.RightSide))
				{
					this.AddEntry(assignment.LeftSide, new PDBPairOfNumbers(assignment.RightSide));
				}
				else
					if (PDB.IsPDBHexStringNumberPair(assignment.RightSide))
				{
					this.AddEntry(assignment.LeftSide, new PDBHexStringNumberPair(assignment.RightSide));
				}
				else
					if (PDB.IsPDBNumberStringPair(assignment.RightSide))
				{
					this.AddEntry(assignment.LeftSide, new PDBNumberStringPair(assignment.RightSide));
				}
				else
				{
					this.AddEntry(assignment.LeftSide, new PDBEntry(assignment.RightSide));
				}
			}
		}
				
		protected override bool IsAllowedEntryKey(string candidate)
		{
			if (candidate.Equals(BaseNameStr) || candidate.Equals(ComputingTimeStr) || candidate.Equals(DescriptionStr) || candidate.Equals(FBNumberStr) || candidate.Equals(HelpStr) )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Logs at level 3 with the line number of the opening or closing brace. Both methods need
		/// enclosingFBB.logWriter to be set.
		/// </summary>
		protected override void LogStartOfSegment()
		{
            string eintrag = labelVar + ": {";
			enclosingFBB.logWriter.Log(3, numberOfLineWithOpeningBraceVar, eintrag);
		}

		protected override void LogEndOfSegment()
		{
            string eintrag = "} " + labelVar;
			enclosingFBB.logWriter.Log(3, numberOfLineWithClosingBraceVar, eintrag);
		}

	


		protected override bool IsAllowedChildSegmentType(PDBSegment candidate)
		{
			if (candidate is FBBSegment_Inputs || candidate is FBBSegment_Outputs || candidate is FBBSegment_Parameters)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// Setting the name also rewrites the label, e.g. "Adder" gives "FB Adder".
		/// </summary>
		public string Name
		{
			set
			{
                this.name = value;
				this.labelVar = "FB " + name;
			}
			get
			{
				return this.name;
			}
		}


		/// <summary>
		/// These getters return the stored entry for their key. Description044 and Description049
		/// use the keys that ReadSubLines derives from Description.
		/// </summary>
		public PDBEntry ComputingTime
		{
			get
			{
				return this.GetEntry(ComputingTimeStr);
			}
		}		
		
		public PDBEntry Description044
		{
			get
			{
				return this.GetEntry(Description044Str);
			}
		}
		
		public PDBEntry Description049
		{
			get
			{
				return this.GetEntry(Description049Str);
			}
		}
		
		public PDBEntry Help
		{
			get
			{
				return this.GetEntry(HelpStr);
			}
		}

		public PDBEntry FBNumber
		{
			get
			{
				return this.GetEntry(FBNumberStr);
			}
		}

		/// <summary>
		/// Null until the matching sub-segment line has been read.
		/// </summary>
		public FBBSegment_Inputs Inputs
		{
			get
			{
				return this.fbbSegment_Inputs;
			}
		}

		
		public FBBSegment_Outputs Outputs
		{
			get
			{
				return this.fbbSegment_Outputs;
			}
		}
	

		

		public FBBSegment_Parameters Parameters
		{
			get
			{
				return this.fbbSegment_Parameters;
			}
		}
	}

	/// <summary>
	/// Holds only the four allowed key/value entries; IsAllowedChildSegmentType rejects every child
	/// segment.
	/// </summary>
	public class FBBSegment_FBE_Data : FBBSegment
	{
		public const string VersionStr = "Version";
		public const string ComputingTimeStr = "ComputingTime";
		public const string ConfigurationCodeStr = "ConfigurationCode";
		public const string WorkingListStr = "WorkingList";

		public FBBSegment_FBE_Data(FBB enclosingFBB)
		{
			this.enclosingFBB = enclosingFBB;
			this.enclosingPDBVar = this.enclosingFBB.EnclosingPDB;
			this.labelVar = "FBE Data";
		}
		
		
		protected override bool IsAllowedEntryKey(string candidate)
		{
			if (candidate.Equals(VersionStr) || candidate.Equals(ComputingTimeStr) || candidate.Equals(ConfigurationCodeStr) || candidate.Equals(WorkingListStr) )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		

		protected override void LogStartOfSegment()
		{
            string eintrag = labelVar + ": {";
			enclosingFBB.logWriter.Log(3, numberOfLineWithOpeningBraceVar, eintrag);
		}

		protected override void LogEndOfSegment()
		{
            string eintrag = "} " + labelVar;
			enclosingFBB.logWriter.Log(3, numberOfLineWithClosingBraceVar, eintrag);
		}


		protected override bool IsAllowedChildSegmentType(PDBSegment candidate)
		{
			return false;
		}
		
	}


	/// <summary>
	/// Inputs and Outputs take their behaviour from PDBSegment_Dummy and only set the PDB and the
	/// label.
	/// </summary>
	public class FBBSegment_Inputs : PDBSegment_Dummy
	{
		public FBBSegment_Inputs(PDB enclosingPDB)
		{
			this.enclosingPDBVar = enclosingPDB;
			this.labelVar = "Inputs";
		}
		
	}

	public class FBBSegment_Outputs : PDBSegment_Dummy
	{
		public FBBSegment_Outputs(PDB enclosingPDB)
		{
			this.enclosingPDBVar = enclosingPDB;
			this.labelVar = "Outputs";
		}
		
	}

};
