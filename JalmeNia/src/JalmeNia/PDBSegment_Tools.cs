namespace JalmeNia
{ // start of namespace JalmeNia


// SegmentTools    := '[EEA reference:] Tools {' toolAssignment+ '}'
//                 
public class PDBSegment_Tools : PDBSegment_Dummy
{ // start of class PDBSegment_Tools

  /// <summary>
  /// Tools has no own parsing; the dummy base handles its content.
  /// </summary>
  public PDBSegment_Tools(PDB enclosingPDB)
      : base()
   { 
     enclosingPDBVar = enclosingPDB;
     labelVar = "Tools";
   }

} // end of class PDBSegment_Tools

} // end of namespace JalmeNia
