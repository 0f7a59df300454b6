using System;

namespace JalmeNia
{
	/// <summary>
	/// A 'Menue' segment: each line names a menu item whose block follows; "-" names a
	/// separator. Items are keyed by name, separators by "-" and a running number.
	/// </summary>
	public class PDBSegment_Menue : PDBSegment_List
	{
		public PDBSegment_Menue(PDB enclosingPDB) : base(enclosingPDB, "Menue", "")
		{
		}

		protected override PDBSegment CreateChild(string name)
		{
			return new PDBSegment_MenueItem(enclosingPDBVar, name);
		}

		protected override object KeyOf(PDBSegment child, PDBSegment targetSegment)
		{
			if (child.labelVar.Equals("-"))
			{
				PDBSegment_MenueItem.HyphenatedMenueItemCounter++;
				return "-" + PDBSegment_MenueItem.HyphenatedMenueItemCounter;
			}
			return child.labelVar;
		}

		protected override bool IsAllowedChildSegmentType(PDBSegment candidate)
		{
			return candidate is PDBSegment_MenueItem || candidate is PDBSegment_IF;
		}
	}

	/// <summary>
	/// One menu item. Its lines are parameter references "code/subcode" or "0xIndex/subindex"
	/// (entries in order), "All=1" for all parameters, "Range=min/max" for a range of codes,
	/// or "Menue" followed by the block of a submenu.
	/// </summary>
	public class PDBSegment_MenueItem : PDBSegment
	{
		/// <summary>Numbers the "-" separators of one PDB; reset before each PDB read.</summary>
		public static int HyphenatedMenueItemCounter;

		public readonly string Name;
		private bool all;
		private PDBPairOfNumbers range;
		private PDBSegment_Menue menue;

		public PDBSegment_MenueItem(PDB enclosingPDB, string name)
		{
			enclosingPDBVar = enclosingPDB;
			Name = name;
			labelVar = name;
		}

		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			if (!targetSegment.Equals(this))
			{
				throw new ApplicationException("Can not read conditioned elements within menu item '" + Name + "'!");
			}
			if (line.Equals("Menue"))
			{
				menue = new PDBSegment_Menue(enclosingPDBVar);
				menue.ReadFrom(pdbLineScannerVar);
				AddChildSegment(line, menue);
			}
			else if (line.Replace(" ", "").Equals("All=1"))
			{
				all = true;
			}
			else if (line.StartsWith("Range"))
			{
				range = new PDBPairOfNumbers(new PDBAssignment(line).RightSide);
			}
			else if (PDB.IsPDBPairOfNumbers(line))
			{
				AddEntry(EntryCount + 1, new PDBPairOfNumbers(line));
			}
			else if (PDB.IsPDBHexStringNumberPair(line))
			{
				AddEntry(EntryCount + 1, new PDBHexStringNumberPair(line));
			}
			else
			{
				throw new ApplicationException("Unexpected line '" + line + "' in PDB line " + pdbLineScannerVar.CurrentLineNumber);
			}
		}

		protected override bool IsAllowedChildSegmentType(PDBSegment candidate)
		{
			return candidate is PDBSegment_Menue;
		}

		public bool HasParameterReferences { get { return EntryCount > 0; } }
		public bool All { get { return all; } }
		public PDBPairOfNumbers Range { get { return range; } }
		public bool HasSubMenue { get { return menue != null; } }
		public PDBSegment_Menue Menue { get { return menue; } }
	}

	/// <summary>
	/// One 'Slot n' in Slots; its lines "Slots.Slot [n] = \"Class | Class\";" are read by the
	/// Slots segment of the PDB.
	/// </summary>
	public class PDBSegment_SingleSlot : PDBSegment
	{
		public PDBSegment_SingleSlot(PDB enclosingPDB)
		{
			enclosingPDBVar = enclosingPDB;
			labelVar = "Slot";
		}

		internal override void ReadSubLines(string line, PDBSegment targetSegment)
		{
			enclosingPDBVar.Slots.ReadSubLines(line, targetSegment);
		}

		/// <summary>The module classes the slot takes, as written ("AIF"), empty for a slot without.</summary>
		public string Type
		{
			get { return EntryCount > 0 ? GetEntryByIndex(0).AsString : string.Empty; }
		}
	}
}
