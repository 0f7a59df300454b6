using System;
using System.Collections;

namespace JalmeNia
{
	/// <summary>
	/// A segment whose lines each name a child, "Keyword name", followed by the child's block.
	/// </summary>
	public abstract class PDBSegment_List : PDBSegment
	{
		private readonly string keyword;

		protected PDBSegment_List(PDB enclosingPDB, string label, string keyword)
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = label;
			this.keyword = keyword;
		}

		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			PDBSegment child = null;
			if (line.StartsWith(keyword))
			{
				child = CreateChild(line.Substring(keyword.Length).Trim());
			}
			if (child == null)
			{
				throw new ApplicationException("Unexpected line '" + line + "' in PDB line " + pdbLineScannerVar.CurrentLineNumber);
			}
			child.ReadFrom(pdbLineScannerVar);
			targetSegment.AddChildSegment(KeyOf(child, targetSegment), child);
		}

		/// <summary>The child for the name after the keyword; null if the name is not valid.</summary>
		protected abstract PDBSegment CreateChild(string name);

		/// <summary>The key of a child that has been read; its label unless overridden.</summary>
		protected virtual object KeyOf(PDBSegment child, PDBSegment targetSegment)
		{
			return child.labelVar;
		}
	}

	/// <summary>
	/// The 'Params' segment: 'Code n' segments, keyed by their number, and IF blocks of codes.
	/// </summary>
	public class PDBSegment_Params : PDBSegment_List
	{
		public PDBSegment_Params(PDB enclosingPDB) : base(enclosingPDB, "Params", "Code ")
		{
		}

		protected override PDBSegment CreateChild(string name)
		{
			int code;
			return int.TryParse(name, out code) ? new PDBSegment_Code(enclosingPDBVar, code) : null;
		}

		protected override object KeyOf(PDBSegment child, PDBSegment targetSegment)
		{
			return ((PDBSegment_Code)child).Code;
		}

		protected override bool IsAllowedChildSegmentType(PDBSegment candidate)
		{
			return candidate is PDBSegment_Code || candidate is PDBSegment_IF;
		}

		public bool HasCodeSegmentWithCodeNumber(int code)
		{
			return HasChildSegment(code);
		}

		/// <summary>The 'Code n' segment, null where the PDB has none.</summary>
		public PDBSegment_Code GetCodeSegmentByCodeNumber(int code)
		{
			return GetChildSegment(code) as PDBSegment_Code;
		}
	}

	/// <summary>
	/// The 'DefaultParamTypes' segment: templates 'ParamType id', keyed by id.
	/// </summary>
	public class PDBSegment_DefaultParamTypes : PDBSegment_List
	{
		public PDBSegment_DefaultParamTypes(PDB enclosingPDB) : base(enclosingPDB, "DefaultParamTypes", "ParamType ")
		{
		}

		protected override PDBSegment CreateChild(string name)
		{
			return new PDBSegment_ParamType(enclosingPDBVar, name);
		}

		protected override object KeyOf(PDBSegment child, PDBSegment targetSegment)
		{
			return ((PDBSegment_ParamType)child).IdName;
		}
	}

	/// <summary>
	/// The 'SelTxtGroups' segment: groups 'SelTxtGroup id', keyed by id.
	/// </summary>
	public class PDBSegment_SelTxtGroups : PDBSegment_List
	{
		public PDBSegment_SelTxtGroups(PDB enclosingPDB) : base(enclosingPDB, "SelTxtGroups", "SelTxtGroup ")
		{
		}

		protected override PDBSegment CreateChild(string name)
		{
			PDBSegment_TxtGroup group = new PDBSegment_TxtGroup(enclosingPDBVar);
			group.IdName = name;
			return group;
		}
	}

	/// <summary>
	/// The 'Redefine' segment: 'Params' segments whose codes replace those of the base device,
	/// keyed by their position.
	/// </summary>
	public class PDBSegment_Redefine : PDBSegment_List
	{
		public PDBSegment_Redefine(PDB enclosingPDB) : base(enclosingPDB, "Redefine", "Params")
		{
		}

		protected override PDBSegment CreateChild(string name)
		{
			return name.Length == 0 ? new PDBSegment_Params(enclosingPDBVar) : null;
		}

		protected override object KeyOf(PDBSegment child, PDBSegment targetSegment)
		{
			return targetSegment.ChildSegmentCount;
		}
	}

	/// <summary>
	/// The 'IndexParameters' segment: 'Index hex' segments, one per object or per subindex.
	/// </summary>
	public class PDBSegment_IndexParameters : PDBSegment_List
	{
		/// <summary>
		/// IndexObjectInfo per index string, filled by determineIndexInfoList.
		/// </summary>
		public SortedList IndexObjectInfoList = new SortedList();

		public PDBSegment_IndexParameters(PDB enclosingPDB) : base(enclosingPDB, "IndexParameters", "Index ")
		{
		}

		protected override PDBSegment CreateChild(string name)
		{
			return new PDBSegment_Index(enclosingPDBVar, name);
		}

		/// <summary>
		/// Subindex segments of one index differ only by their Index_SubIndex entry.
		/// </summary>
		protected override object KeyOf(PDBSegment child, PDBSegment targetSegment)
		{
			PDBSegment_Index index = (PDBSegment_Index)child;
			return index.DefinesSubIndex ? index.labelVar + " Sub " + index.SubIndex : index.labelVar;
		}

		/// <summary>
		/// Groups the index segments by index; an index given without subindex and with an
		/// ArrayElementCount is an array.
		/// </summary>
		public void determineIndexInfoList()
		{
			IndexObjectInfoList = new SortedList();
			for (int i = 0; i < ChildSegmentCount; i++)
			{
				PDBSegment_Index index = GetChildSegmentByIndex(i) as PDBSegment_Index;
				if (index == null)
				{
					continue;
				}
				IndexObjectInfo info = IndexObjectInfoList[index.Index] as IndexObjectInfo;
				if (info == null)
				{
					info = new IndexObjectInfo();
					IndexObjectInfoList.Add(index.Index, info);
				}
				info.AddIndex(index);
				if (!index.DefinesSubIndex && index.HasOwnOrReferencedEntry("ArrayElementCount"))
				{
					info.IsArray = true;
				}
			}
		}
	}
}
