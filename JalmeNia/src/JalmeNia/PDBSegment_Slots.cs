using System;

namespace JalmeNia
{ // start of namespace JalmeNia

  // SegmentSlots	:= '[EEA reference:] Slots {' Slot* '}'
  //              Each slot is a container for the parameters being installed into
  //              equivalently numbered slot of the device. 
  public class PDBSegment_Slots : PDBSegment
{ // start of class PDBSegment_Slots

  public PDBSegment_Slots(PDB enclosingPDB)
      : base()
    {
      enclosingPDBVar = enclosingPDB;
      labelVar = "Slots";
    }

  internal override void 
    ReadSubLines(string line,
                 PDBSegment targetSegment)
  { // This PDB segment has child segments of type PDBSegment_SingleSlot only
    // Lines of the Slots segment itself must each open a slot; lines for any other target come
    // from a conditioned child and must be slot assignments.
    if (targetSegment == this)
    { // start of reading specific Slot lines for addition to this segment
      // The slot number is everything after the five characters of "Slot ", trimmed; for "Slot 3"
      // the key becomes "3".
      if (line.StartsWith("Slot "))
      { // as expected
        // store slot number given in this line
        string slotNoString 
          = line.Substring(5).Trim();

        // determine child segment to put lines into
        PDBSegment_SingleSlot slot
          = new PDBSegment_SingleSlot(enclosingPDBVar);
        slot.labelVar = "Slot "
                        + slotNoString;
        // The single slot reads its own lines from the shared scanner before it is registered, so
        // the scanner is past its closing brace when the next line arrives here.
        slot.ReadFrom(pdbLineScannerVar);
        // The slot number string is the child key, so two slots with the same number share one
        // key.
        AddChildSegment(slotNoString,slot);
      }
      else 
        throw new ApplicationException("Unexpected line '"
                                     + line
                                     + "' in PDB line "
                                     + pdbLineScannerVar.CurrentLineNumber);
    } // end of reading specific Slot lines for addition to this segment
    
    else
    { // This line has to declare a slot assignment within a 
      // subsegment
      // Slots.Slot [25] = "SpecificReader | AnyReader";
      // "\"" has to remain within the right side
      if (line.StartsWith("Slots."))
      { // as expected
        // The right side still carries its quotes; the substring keeps only the text between the
        // first character and the last quote, e.g. "\"A | B\";" gives "A | B".
        PDBAssignment assignment
          = new PDBAssignment(line);
        // remove the enclosing quotation marks as we want to add a
        // pure string assignment
        string textPart
          = assignment.RightSide.Substring(1,
                                           assignment.RightSide.LastIndexOf("\"")
                                           - 1);
        // The text is split at '|' into the list of classes this slot may hold.
        PDBSlotClasses entry
          = new PDBSlotClasses(textPart);
        targetSegment.AddEntry(assignment.LeftSide,entry);
      }
      else 
        throw new ApplicationException("Unexpected line '"
                                     + line
                                     + "' in PDB line "
                                     + pdbLineScannerVar.CurrentLineNumber);
    }

  } // end of ReadSubLines
  

  protected override bool 
    IsAllowedChildSegmentType(PDBSegment candidate)
  {
    // Besides single slots, conditional segments may nest here; their lines come back through the
    // branch for other targets.
    if (candidate is PDBSegment_SingleSlot
        || candidate is PDBSegment_IF)
      return true;
    else
      return false;
  }

} // end of class PDBSegment_Slots

} // end of namespace JalmeNia
