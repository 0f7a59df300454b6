using System;
using System.Collections;

namespace JalmeNia
{
	/// <summary>
	/// Common part of codes, index objects and parameter templates. Lines "Txt=n;text",
	/// "Val=n;value", "SelTxt=n;text" and "BitTxt=n;text" fill the numbered lists (n is the
	/// subcode, the selection value or the bit); any other "Key=Value" line is an entry. Entries not
	/// given here are taken from the template named by ParamType (GetOwnOrReferencedEntry); the
	/// typed properties give the own entries only.
	/// </summary>
	public class PDBParameter : PDBSegment
	{
		private readonly SortedList txtList = new SortedList();
		private readonly SortedList valList = new SortedList();
		private readonly SortedList selTxtList = new SortedList();
		private readonly SortedList bitTxtList = new SortedList();
		private PDBSegment_ParamType referencedDefaultParamType;
		private PDBSegment_TxtGroup referencedSelTxtGroup;

		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			if (!targetSegment.Equals(this))
			{
				throw new ApplicationException("Can not read conditioned elements within '" + labelVar + "' segment!");
			}
			PDBAssignment assignment = new PDBAssignment(line);
			SortedList numberedList = null;
			switch (assignment.LeftSide)
			{
				case "Txt": numberedList = txtList; break;
				case "Val": numberedList = valList; break;
				case "SelTxt": numberedList = selTxtList; break;
				case "BitTxt": numberedList = bitTxtList; break;
			}
			if (numberedList == null)
			{
				if (PDB.IsPDBPairOfNumbers(assignment.RightSide))
				{
					AddEntry(assignment.LeftSide, new PDBPairOfNumbers(assignment.RightSide));
				}
				else
				{
					AddEntry(assignment.LeftSide, new PDBEntry(assignment.RightSide));
				}
			}
			else
			{
				if (!PDB.IsPDBNumberStringPair(assignment.RightSide))
				{
					throw new ApplicationException("Expected 'number;text' after '" + assignment.LeftSide + "=' in line " + pdbLineScannerVar.CurrentLineNumber);
				}
				PDBNumberStringPair pair = new PDBNumberStringPair(assignment.RightSide);
				// A repeated number replaces the earlier text.
				numberedList[pair.Number] = pair.String;
			}
		}

		/// <summary>
		/// Links the template named by ParamType and the selection text group named by SelTxtRef;
		/// the group learns which parameters use it.
		/// </summary>
		public override void EvaluateReferences()
		{
			base.EvaluateReferences();
			if (ParamType != null && enclosingPDBVar.DefaultParamTypes != null)
			{
				referencedDefaultParamType = enclosingPDBVar.DefaultParamTypes.GetChildSegment(ParamType.AsString) as PDBSegment_ParamType;
			}
			if (SelTxtRef != null && enclosingPDBVar.SelTxtGroups != null)
			{
				referencedSelTxtGroup = enclosingPDBVar.SelTxtGroups.GetChildSegment(SelTxtRef.AsString) as PDBSegment_TxtGroup;
				if (referencedSelTxtGroup != null)
				{
					referencedSelTxtGroup.AddRelatedParameter(this);
				}
			}
		}

		/// <summary>
		/// A code or index object needs a ParamType that names an existing template; a SelTxtRef
		/// must name an existing group.
		/// </summary>
		protected override void SpecificValidation()
		{
			if (!(this is PDBSegment_ParamType))
			{
				if (ParamType == null)
				{
					ValidationErrorDetected(LabelPath + " has no ParamType");
				}
				else if (referencedDefaultParamType == null)
				{
					ValidationErrorDetected(LabelPath + " references the unknown ParamType '" + ParamType.AsString + "'");
				}
			}
			if (SelTxtRef != null && referencedSelTxtGroup == null)
			{
				ValidationErrorDetected(LabelPath + " references the unknown SelTxtGroup '" + SelTxtRef.AsString + "'");
			}
		}

		public PDBEntry GetOwnOrReferencedEntry(string key)
		{
			if (HasEntry(key))
			{
				return GetEntry(key);
			}
			if (referencedDefaultParamType != null)
			{
				return referencedDefaultParamType.GetEntry(key);
			}
			return null;
		}

		public bool HasOwnOrReferencedEntry(string key)
		{
			return GetOwnOrReferencedEntry(key) != null;
		}

		public bool HasText(int subcode) { return txtList.ContainsKey(subcode); }

		/// <summary>The text of the subcode, null where it has none.</summary>
		public string GetText(int subcode) { return txtList[subcode] as string; }

		public bool HasValue(int subcode) { return valList.ContainsKey(subcode); }

		public string GetValue(int subcode) { return valList[subcode] as string; }

		public int SelTxtCount { get { return selTxtList.Count; } }
		public int GetSelTxtKey(int index) { return (int)selTxtList.GetKey(index); }
		public string GetSelTxtByIndex(int index) { return (string)selTxtList.GetByIndex(index); }

		public int BitTxtCount { get { return bitTxtList.Count; } }
		public int GetBitTxtKey(int index) { return (int)bitTxtList.GetKey(index); }
		public string GetBitTxtByIndex(int index) { return (string)bitTxtList.GetByIndex(index); }

		public bool HasSelTxtRef { get { return SelTxtRef != null; } }

		/// <summary>An array when ArrayElementCount is given, here or in the template.</summary>
		public bool IsArray { get { return ArrayElementCount != null; } }

		public PDBEntry ArrayElementCount { get { return GetOwnOrReferencedEntry("ArrayElementCount"); } }

		public PDBEntry ParamType { get { return GetEntry("ParamType"); } }
		public PDBEntry SelTxtRef { get { return GetEntry("SelTxtRef"); } }
		public PDBEntry DataType { get { return GetEntry("DataType"); } }
		public PDBEntry DataTypeLen { get { return GetEntry("DataTypeLen"); } }
		public PDBEntry Access { get { return GetEntry("Access"); } }
		public PDBEntry RSPDependent { get { return GetEntry("RSP_dependent"); } }
		public PDBEntry WriteAll { get { return GetEntry("WriteAll"); } }
		public PDBEntry ParamSet2 { get { return GetEntry("ParamSet2"); } }
		public PDBEntry AfterCommaMax { get { return GetEntry("AfterCommaMax"); } }
		public PDBEntry Step { get { return GetEntry("Step"); } }
		public PDBEntry DisplayFactorNumerator { get { return GetEntry("DisplayFactorNum"); } }
		public PDBEntry DisplayFactorDenominator { get { return GetEntry("DisplayFactorDenom"); } }
		public PDBEntry LOLimit { get { return GetEntry("LoLimit"); } }
		public PDBEntry HILimit { get { return GetEntry("HiLimit"); } }
		public PDBEntry BitCoded { get { return GetEntry("BitCoded"); } }
		public PDBEntry PostChangeFunction { get { return GetEntry("PostChangeFunction"); } }

		public PDBSegment_ParamType ReferencedDefaultParamType { get { return referencedDefaultParamType; } }
		public PDBSegment_TxtGroup ReferencedSelTxtGroup { get { return referencedSelTxtGroup; } }

		protected override bool IsAllowedChildSegmentType(PDBSegment candidate)
		{
			return false;
		}
	}

	/// <summary>
	/// A 'Code n' segment in Params.
	/// </summary>
	public class PDBSegment_Code : PDBParameter
	{
		public readonly int Code;

		public PDBSegment_Code(PDB enclosingPDB, int code)
		{
			enclosingPDBVar = enclosingPDB;
			Code = code;
			labelVar = "Code " + code;
		}
	}

	/// <summary>
	/// A template 'ParamType id' in DefaultParamTypes, named by the ParamType entry of codes.
	/// </summary>
	public class PDBSegment_ParamType : PDBParameter
	{
		public readonly string IdName;

		public PDBSegment_ParamType(PDB enclosingPDB, string idName)
		{
			enclosingPDBVar = enclosingPDB;
			IdName = idName;
			labelVar = "ParamType " + idName;
		}
	}

	/// <summary>
	/// An 'Index hex' segment in IndexParameters; the entry Index_SubIndex (hexadecimal) makes it
	/// describe one subindex of the object.
	/// </summary>
	public class PDBSegment_Index : PDBParameter
	{
		public readonly string Index;

		public PDBSegment_Index(PDB enclosingPDB, string index)
		{
			enclosingPDBVar = enclosingPDB;
			Index = index;
			labelVar = "Index " + index;
		}

		public int IndexAsDecimal { get { return HexToDecimal(Index); } }

		public bool DefinesSubIndex { get { return HasEntry("Index_SubIndex"); } }

		public string SubIndex { get { return DefinesSubIndex ? GetEntry("Index_SubIndex").AsString : null; } }

		public int SubIndexAsDecimal { get { return HexToDecimal(SubIndex); } }

		private static int HexToDecimal(string hex)
		{
			if (hex.StartsWith("0x") || hex.StartsWith("0X"))
			{
				hex = hex.Substring(2);
			}
			return Convert.ToInt32(hex, 16);
		}
	}
}
