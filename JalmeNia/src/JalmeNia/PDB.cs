using System;
using System.IO;
using System.Text.RegularExpressions;

namespace JalmeNia
{
	/// <summary>
	/// The root of a parsed PDB: its top-level segments, each a name line followed by a block in
	/// braces, for example
	/// <code>
	/// Drive
	/// {
	///   SWID_B=93CAI.E.12.01.00
	/// }
	/// </code>
	/// </summary>
	public class PDB : PDBSegment
	{
		/// <summary>Shared by all FBB reads, created by the first FBB.</summary>
		public static PDBCorrigendum Corrigendum;

		public LogWriter logWriter;
		private readonly FileInfo fileInfo;

		private PDBSegment_Header header;
		private PDBSegment_Drive drive;
		private PDBSegment_Params parameters;
		private PDBSegment_DefaultParamTypes defaultParamTypes;
		private PDBSegment_SelTxtGroups selTxtGroups;
		private PDBSegment_IndexParameters indexParameters;
		private PDBSegment_Redefine redefine;
		private PDBSegment_Menue menue;
		private PDBSegment_Dll dll;
		private PDBSegment_WriteFirst writeFirst;
		private PDBSegment_Slots slots;
		private PDBSegment_Help help;
		private PDBSegment_MonitorData monitorData;

		public PDB(LogWriter logWriter, FileInfo fileInfo)
		{
			this.logWriter = logWriter;
			this.fileInfo = fileInfo;
			enclosingPDBVar = this;
			labelVar = "PDB";
		}

		/// <summary>
		/// Reads top-level segments until the end of the file; a name that is no PDB segment
		/// stops reading.
		/// </summary>
		public override void ReadFrom(PDBLineScanner pdbLineScanner)
		{
			pdbLineScannerVar = pdbLineScanner;
			for (string line = pdbLineScanner.ReadLine(true); line != null; line = pdbLineScanner.ReadLine(true))
			{
				PDBSegment segment;
				switch (line)
				{
					case "Header": segment = header = new PDBSegment_Header(this); break;
					case "Drive": segment = drive = new PDBSegment_Drive(this); break;
					case "Params": segment = parameters = new PDBSegment_Params(this); break;
					case "DefaultParamTypes": segment = defaultParamTypes = new PDBSegment_DefaultParamTypes(this); break;
					case "SelTxtGroups": segment = selTxtGroups = new PDBSegment_SelTxtGroups(this); break;
					case "IndexParameters": segment = indexParameters = new PDBSegment_IndexParameters(this); break;
					case "Redefine": segment = redefine = new PDBSegment_Redefine(this); break;
					case "Menue": segment = menue = new PDBSegment_Menue(this); break;
					case "Dll": segment = dll = new PDBSegment_Dll(this); break;
					case "WriteFirst": segment = writeFirst = new PDBSegment_WriteFirst(this); break;
					case "Slots": segment = slots = new PDBSegment_Slots(this); break;
					case "Help": segment = help = new PDBSegment_Help(this); break;
					case "MonitorData": segment = monitorData = new PDBSegment_MonitorData(this); break;
					case "Tools": segment = new PDBSegment_Tools(this); break;
					case "Add": segment = new PDBSegment_Add(this); break;
					default:
						throw new ApplicationException("Unexpected content in line " + pdbLineScanner.CurrentLineNumber.ToString() + " (missing name of a PDB segment?)");
				}
				segment.ReadFrom(pdbLineScanner);
				AddChildSegment(line, segment);
			}
		}

		/// <summary>
		/// True for a line that opens a conditioned block: "IF (...)".
		/// </summary>
		public static bool IFSegmentOpenedBy(string line)
		{
			return Regex.IsMatch(line, @"^IF\s*\(");
		}

		public static bool IsPDBPairOfNumbers(string text)
		{
			return Regex.IsMatch(text, @"^#?\s*-?\d+\s*/\s*-?\d+$");
		}

		public static bool IsPDBHexStringNumberPair(string text)
		{
			return Regex.IsMatch(text, @"^0[xX][0-9A-Fa-f]+\s*/\s*\d+$");
		}

		public static bool IsPDBNumberStringPair(string text)
		{
			return Regex.IsMatch(text, @"^\s*-?\d+\s*;");
		}

		public string FullFileName
		{
			get { return fileInfo.FullName; }
		}

		/// <summary>
		/// A module identifies itself by SWID_F, a device by SWID_B only.
		/// </summary>
		public bool IsModule
		{
			get { return drive != null && drive.SWIdF != null; }
		}

		/// <summary>
		/// The Drive entry "ParamSets"; one set where it is missing.
		/// </summary>
		public int ParameterSetCount
		{
			get
			{
				if (drive != null && drive.HasEntry("ParamSets"))
				{
					return Convert.ToInt32(drive.GetEntry("ParamSets").AsString);
				}
				return 1;
			}
		}

		public PDBSegment_Header PDBHeader { get { return header; } }
		public PDBSegment_Drive Drive { get { return drive; } }
		public PDBSegment_Params Params { get { return parameters; } }
		public PDBSegment_DefaultParamTypes DefaultParamTypes { get { return defaultParamTypes; } }
		public PDBSegment_SelTxtGroups SelTxtGroups { get { return selTxtGroups; } }
		public PDBSegment_IndexParameters IndexParameters { get { return indexParameters; } }
		public PDBSegment_Redefine Redefine { get { return redefine; } }
		public PDBSegment_Menue Menue { get { return menue; } }
		public PDBSegment_Dll Dll { get { return dll; } }
		public PDBSegment_WriteFirst WriteFirst { get { return writeFirst; } }
		public PDBSegment_Slots Slots { get { return slots; } }
		public PDBSegment_Help Help { get { return help; } }
		public PDBSegment_MonitorData MonitorData { get { return monitorData; } }
	}
}
