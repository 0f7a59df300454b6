using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace JalmeNia
{ // start of namespace JalmeNia

// SegmentSelTxtGroup	:= '[EEA reference:] SelTxtGroup' GroupId&& '{' SelTxt+ '}' 
// SelTxt      := 'SelTxt' '=' Number '; ' alphanumericText
public class PDBSegment_TxtGroup : PDBSegment
{ // start of class PDBSegment_TxtGroup

  // attribute to store name of group
  private string idNameVar;
  
  // attribute to store list of select texts
  private SortedList SelTxtList;

  // the parameters pointing to this SelTxtGroup are grouped
  // according to their ParamType (000 / 090 / 265 / ...)
  // The first column is the ParamType's Key, the second one
  // the parameter's list
  
  public SortedList RelatedParameters;
  
  public 
    PDBSegment_TxtGroup(PDB enclosingPDB)
      : base()
  {
    enclosingPDBVar = enclosingPDB;
    idNameVar = "";
    SelTxtList = new SortedList();
    labelVar = "SelTxtGroup";
    RelatedParameters = new SortedList();
  }

  /// <summary>
  /// Adds a parameter referencing this SelTxtGroup to the list
  /// of its ParamType; parameters without ParamType are ignored
  /// </summary>
  public void AddRelatedParameter(PDBParameter pdbParameter)
  {
    // Parameters without a ParamType are left out of the grouping, so they never count towards the
    // mixed-type warning.
    if (pdbParameter.HasEntry("ParamType"))
    {
      string paramType
        = pdbParameter.GetEntry("ParamType").AsString;
      // One list per ParamType; the SortedList keeps ParamTypes ordered by string, which fixes the
      // order of the tree nodes and of the warning text.
      if (RelatedParameters.ContainsKey(paramType))
      { // join existing list of this ParamType
        ((ArrayList) RelatedParameters[paramType]).Add(pdbParameter);
      }
      else
      { // first parameter of this ParamType
        ArrayList parameterList = new ArrayList();
        parameterList.Add(pdbParameter);
        RelatedParameters.Add(paramType,parameterList);
      }
    }
  }

  public override bool RecentComparedSegmentsAreIdentical
  {
    get
    {
      // Identical only if both the generic entries and the select texts match; reading this before
      // a Compare call finds no result object.
      if (base.RecentComparedSegmentsAreIdentical
          && RecentTxtGroupComparisonResult.TxtGroupSpecificEntriesAreIdentical)
        return true;
      else
        return false;
    }
  }

  public ComparisonResult_TxtGroup RecentTxtGroupComparisonResult;
    
  public 
    override void Compare(PDBSegment toCompare,
                          StreamWriter reportWriter)
  {
    base.Compare(toCompare,
                 reportWriter);
    // continue
    RecentTxtGroupComparisonResult
      = new ComparisonResult_TxtGroup();
    // The cast fails if the other segment is not a select-text group, so callers must pair like
    // segments.
    PDBSegment_TxtGroup compareWith
      = (PDBSegment_TxtGroup) toCompare;
    // Both sides get a fresh result so neither keeps numbers from an earlier comparison.
    compareWith.RecentTxtGroupComparisonResult
      = new ComparisonResult_TxtGroup();
        
    CompareSpecificEntries(RecentTxtGroupComparisonResult.ComparedSelTxts,
                           compareWith.RecentTxtGroupComparisonResult.ComparedSelTxts,
                           SelTxtList,
                           compareWith.SelTxtList,
                           reportWriter,
                           LabelPath+".SelTxt");

    // Select texts present on one side only make the pair non-equivalent; differing texts under
    // the same number leave equivalence unchanged here.
    if ((RecentTxtGroupComparisonResult.ComparedSelTxts.Additional.Count > 0)
        || (RecentTxtGroupComparisonResult.ComparedSelTxts.Missed.Count > 0))
    {
      toCompare.RecentCompareResult.Equivalent = false;
      RecentCompareResult.Equivalent = false;
    }
      
  }
  
  internal override void ReadSubLines(string line,
                               PDBSegment targetSegment)
  { 
    // Conditioned blocks are not allowed inside a group; every line must belong to the group
    // itself.
    if (targetSegment.Equals(this) == false)
      throw new ApplicationException("Can not read conditioned "
                                     + "elements within 'SelTxtGroup' segment!");
    
    // expect leftside 'SelTxt'
    PDBAssignment assignment
      = new PDBAssignment(line);
    
    if (assignment.LeftSide.Equals("SelTxt") == false)
      throw new ApplicationException("Unexpected entry in line "
                                     + pdbLineScannerVar.CurrentLineNumber);
    
    // right side shows a number string pair
    if (PDB.IsPDBNumberStringPair(assignment.RightSide))
    {
      try
      {
        PDBNumberStringPair acPair
          = new PDBNumberStringPair(assignment.RightSide);
        
        // A repeated number is logged and the later text wins; SortedList.Add would throw on a
        // duplicate key otherwise.
        if (SelTxtList.ContainsKey(acPair.Number) == true)
        {
          enclosingPDBVar.logWriter.Log(1,
                                        "SelTxt with number "
                                        + acPair.Number.ToString()
                                        + " already added before - replace "
                                        + "with new one from line "
                                        + pdbLineScannerVar.CurrentLineNumber);
          SelTxtList.Remove(acPair.Number);
        }
        
        SelTxtList.Add(acPair.Number,
                       acPair.String);
      }
      catch (Exception e)
      {
        // Any decoding failure is rethrown with the line number, keeping the original as inner
        // exception.
        throw new ApplicationException("Error while decoding select text in line no. "
                                       + pdbLineScannerVar.CurrentLineNumber,e);
      }
    }
    else 
      throw new ApplicationException("Unexpected assignment in line "
                                     + pdbLineScannerVar.CurrentLineNumber);
    
  } // end of ReadSubLines


  public string IdName
  {
    get
    {
      return idNameVar;
    }
    set
    {
      // The label follows the id name so the tree node shows the group name instead of
      // "SelTxtGroup".
      idNameVar = value;
      // the object is used as a node in the tree view
      // for displaying PDB segments
      labelVar = value;
    }
  }

  public override string LabelPath
  {
    get
    {
      // Needs a parent segment; a group without one throws here.
      return ParentSegment.LabelPath
             +"."
             +IdName;
    }
  }


  public int SelTxtCount
  {
    get
    {
      return SelTxtList.Count;
    }
  }
    

  /// <summary>
  /// Gets the select text with the given number,
  /// returns null if the passed key does not exist
  /// </summary>
  public string GetSelTxt(int key)
  {
    if (SelTxtList.ContainsKey(key))
      return (string) SelTxtList[key];
    else
      return null;
  }

  /// <summary>
  /// Gets the select text at the given position in the list,
  /// allowing fast lookup without key
  /// <param name="index"> index of entry to be returned </param>
  /// </summary>
  public string GetSelTxtByIndex(int index)
  {
    // Index order is ascending number order, since the list is sorted by key.
    return (string) SelTxtList.GetByIndex(index);
  }

  /// <summary>
  /// Gets the select text number at the given position in the list,
  /// allowing fast lookup without key
  /// <param name="index"> index of entry key to be returned </param>
  /// </summary>
  public int GetSelTxtKey(int index)
  {
    // The cast to int holds because keys are only added as the pair's number.
    return (int) SelTxtList.GetKey(index);
  }


  /// <summary>
  /// Checks whether a select text with the given number exists
  /// </summary>
  public bool HasSelTxt(int key)
  {
    if (SelTxtList.ContainsKey(key))
      return true;
    else
      return false;
  }

  /// <summary>
  /// Output follows ascending select-text number, not file order, so a rewritten file may reorder
  /// lines.
  /// </summary>
  public override void WriteTo(StreamWriter strWriter,
                               string indentationValue,
                               string currentIndentation)
  {
    // add its ID name
    strWriter.WriteLine(currentIndentation+IdName);
    strWriter.WriteLine(currentIndentation +"{");
    // go for all stored SelTxt assignments
    foreach (int Number in SelTxtList.Keys)
      strWriter.WriteLine(currentIndentation +indentationValue
                          +"SelTxt="+Number.ToString()+";"
                          +(string) SelTxtList[Number]);
    // write trailing brace
    strWriter.WriteLine(currentIndentation +"}");
  } // end of WriteTo


    
  /// <summary> abstract class PDBSegment
		///  Write start marker into PDB log file
		/// </summary>
  protected override void LogStartOfSegment()
  {
    enclosingPDBVar.logWriter.Log(3,
                          numberOfLineWithOpeningBraceVar,
                          IdName+" - SelTxt : {");
  }

  /// <summary> abstract class PDBSegment
  ///  Write end marker into PDB log file 
  /// </summary>
  protected override void LogEndOfSegment()
  {
    enclosingPDBVar.logWriter.Log(3,
                          numberOfLineWithClosingBraceVar,
                          "} "+IdName
                          +" - started in line "
                          +numberOfLineWithOpeningBraceVar);
  }


  protected override void
    SpecificCompletionOfTreeNode(System.Windows.Forms.TreeNode treeNode)
  {
    // add nodes for own select text assignments
    foreach(int Number in SelTxtList.Keys)
    { // start of node for each select text
      System.Windows.Forms.TreeNode acCompositeNode
        = new System.Windows.Forms.TreeNode("Number: "
                                            +Number
                                            +" / String: "
                                            +((string) SelTxtList[Number]));
		  acCompositeNode.ImageIndex = 5;
		  acCompositeNode.SelectedImageIndex = 5;
      treeNode.Nodes.Add(acCompositeNode);
    }
    // add nodes for pointing parameters
		// ParamType = {*}
		PDBTreeNode acCategoryNode 
		  = new PDBTreeNode(null, "Related parameters");
		// More than one ParamType gets the warning image, matching the check in
		// SpecificValidation.
		if (RelatedParameters.Count > 1)
		{ // show warning
			acCategoryNode.ImageIndex = 1;
			acCategoryNode.SelectedImageIndex = 1;
		}
		else
		{ // show common category image
			acCategoryNode.ImageIndex = 4;
			acCategoryNode.SelectedImageIndex = 4;
		}
		treeNode.Nodes.Add(acCategoryNode);
		// add category ParamType's as per encountered case
		foreach(string acParamType in RelatedParameters.Keys)
		{ // there is a least one parameter of this kind

			// generate node for encountered ParamType (000 , 092 , ...)
			PDBTreeNode acParamTypeNode
			  = new PDBTreeNode(null,acParamType);
			acParamTypeNode.ImageIndex = 4;
			acParamTypeNode.SelectedImageIndex = 4;
			acCategoryNode.Nodes.Add(acParamTypeNode);
			// add nodes for parameters themselves
			foreach(object acPDBParameterObj
							in ((ArrayList) RelatedParameters[acParamType]))
			{ // add node for each parameter
				PDBParameter acParam = (PDBParameter) acPDBParameterObj;
				System.Windows.Forms.TreeNode acTreeNode = 
				  new System.Windows.Forms.TreeNode(acParam.labelVar);
				acTreeNode.ImageIndex = 5;
				acTreeNode.SelectedImageIndex = 5;
				acParamTypeNode.Nodes.Add(acTreeNode);
			} // add node for each parameter
		} // add category ParamType's as per encountered case
    
  } // end of SpecificCompletionOfTreeNode	
    

  protected override void SpecificValidation()
  {
    // A group used by parameters of two or more ParamTypes raises one warning listing them, e.g.
    // "000 / 090".
    if (RelatedParameters.Count > 1)
    { 
      // there are pointing parameters of different ParamType's
      string ParamTypesList = "";
      bool first = true;
      foreach (string acParamType in RelatedParameters.Keys)
      { // join all existing ParamType
        if (first)
        { // first item in list
          ParamTypesList = acParamType;
          first = false;
        }
        else
        { // join further items
          ParamTypesList += " / "+acParamType;
        }
      }
      ValidationWarningDetected("SelTxtGroup "+LabelPath
                                + " is referenced from parameters with different "
                                + "ParamTypes: "+ParamTypesList);
    }
      
  }

  protected override bool 
    IsAllowedChildSegmentType(PDBSegment candidate)
  {
    // Groups hold only select texts, never child segments.
    return false;
  }

} // end of class PDBSegment_TxtGroup

} // end of namespace JalmeNia
