using System;
using System.Collections;

namespace JalmeNia
{ // start of namespace JalmeNia
  /// <summary>
  /// This kind of entry is only another list variant as the
  /// standard EntryList class; it covers ArrayLists instead
  /// of Strings only.
  /// </summary>

  // SlotClasses  := '[EEA reference:] Slot Classes line'

  public class PDBSlotClasses : PDBEntry
  { // start of class PDBSlotClass
    
    // ArrayList of object, normally Strings
    public ArrayList Classes;
    
    public PDBSlotClasses() : base()
    {
      Classes = new ArrayList();
    }

    /// <summary>
    /// The raw text is kept for output; each part between '|' is trimmed, so "A | B" gives the
    /// classes "A" and "B".
    /// </summary>
    public PDBSlotClasses(string partOfLine) : base()
    {
      asStringVar = partOfLine;
      Classes = new ArrayList();
      // string vector containing all strings read
      string[] strings = partOfLine.Split(new char[]{'|'});
      for (int i = 0;
           i < strings.Length;
           i++)
      {
        Classes.Add(strings[i].Trim());
      }
    }
    
    public override bool
      IsIdenticalWith(PDBEntry toCompare)
    {
      bool result = true;
      
      if (toCompare is PDBSlotClasses)
      {
        PDBSlotClasses compareClasses
          = (PDBSlotClasses)toCompare;
        
        // Comparison ignores order but needs equal counts; with duplicates, ["A","A"] and
        // ["A","B"] differ only through the reverse check.
        if (this.Classes.Count == compareClasses.Classes.Count)
        {
          foreach (string str in this.Classes)
          {
            if (! compareClasses.Classes.Contains(str))
            { 
              result = false;
              break;
            }
          }
          foreach (string str in compareClasses.Classes)
          {
            if (! this.Classes.Contains(str))
            { 
              result = false;
              break;
            }
          }
        }
        else
        {
          result = false;
        }
        return result;
      }
      else
        throw (new ApplicationException
               ("Wrong argument type for comparing PDBSlotClasses"));
    }
    
    public override string DisplayText
    {
      get 
      {
        string theText = "Entry (SlotClasses): ";
      
        // start of compacting of selected texts

        foreach (string str in Classes)
        {
          // Each class is followed by " / ", including the last one.
          theText += str+" / ";
        }
        
        return theText;
      }
    }
    
  } // end of class PDBSlotClasses
  
} // end of namespace JalmeNia
