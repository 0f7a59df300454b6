using System;
using System.IO;

namespace JalmeNia
{ // start of namespace JalmeNia

  // SegmentWriteFirst :=  '[EEA reference:}  WriteFirst' Codepair* '}'
  // CodePair          := '#' <EEA code> * * <EEA subcode>
public class PDBSegment_WriteFirst : PDBSegment
{ // start of class PDBSegment_WriteFirst

  public PDBSegment_WriteFirst(PDB enclosingPDB)
      : base()
    {
      enclosingPDBVar = enclosingPDB;
      labelVar = "WriteFirst";
    }

  internal override void ReadSubLines(string line,
                                      PDBSegment targetSegment)
  { // WriteFirst might not contains sub segments
    // WriteFirst rejects conditioned blocks; all code pairs belong to the segment itself.
    if (targetSegment.Equals(this) == false)
      throw new ApplicationException("Can not read conditioned "
                                     + "elements within 'WriteFirst' segment!");
    
    try
    { // Get the pair of numbers
      PDBPairOfNumbers codePair
        = new PDBPairOfNumbers(line);
      // Keys run 1, 2, 3 in read order, so code pairs keep file order and duplicates are kept as
      // separate entries.
      targetSegment.AddEntry(targetSegment.EntryCount+1,codePair);
    }
    catch (Exception e)
    {
      // Any line that is not a code pair stops reading, with the line number and the original
      // error attached.
      throw new ApplicationException("Could not decode expected Reference to Code and Subcode in line "
                                     + pdbLineScannerVar.CurrentLineNumber,e);
    }
  } // end of ReadSubLines   



  protected override void WriteEntriesTo(StreamWriter strWriter,
                                        string indentation)
  { // start of write entries; here: referenc to code and subcode only
    // for all entries
    foreach(object nextKey in this.OrderedEntryKeyList)
    { 
      PDBEntry theEntry 
        = GetEntry(nextKey);
      // Each pair is written back as its stored text, without any label or assignment sign.
      strWriter.WriteLine(indentation+theEntry.AsString);
    }
  }


  /// <summary> abstract class PDBSegment
  ///  Write start marker into PDB log file
  /// </summary>
  protected override void LogStartOfSegment()
  {
    enclosingPDBVar.logWriter.Log(3,
                          numberOfLineWithOpeningBraceVar,
                          "WriteFirst : { ");
  }

  /// <summary> abstract class PDBSegment
  ///  Write end marker into PDB log file 
  /// </summary>
  protected override void LogEndOfSegment()
  {
    enclosingPDBVar.logWriter.Log(3,
                          numberOfLineWithClosingBraceVar,
                          "} WriteFirst");
  }


  protected override bool 
    IsAllowedChildSegmentType(PDBSegment candidate)
  {
    // No child segments are permitted in WriteFirst.
    return false;
  }

} // end of class PDBSegment_WriteFirst

} // end of namespace JalmeNia
